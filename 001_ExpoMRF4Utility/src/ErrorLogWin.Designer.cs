namespace ExpoMRF4Utility
{
    partial class ErrorLogWin
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ListView ErrorLogsListView;
        private System.Windows.Forms.Label ErrorLogLabel;
        private System.Windows.Forms.GroupBox ErrorIdGroupBox;
        private System.Windows.Forms.Label ErrorIdLabel;
        private System.Windows.Forms.ListView ErrorStatisticListView;
        private System.Windows.Forms.Label ErrOccurStatLabel;
        private System.Windows.Forms.Button ClearErrorLogButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorLogWin));
            this.ErrorLogsListView = new System.Windows.Forms.ListView();
            this.ErrorLogLabel = new System.Windows.Forms.Label();
            this.ErrorIdGroupBox = new System.Windows.Forms.GroupBox();
            this.ErrorIdLabel = new System.Windows.Forms.Label();
            this.ErrorStatisticListView = new System.Windows.Forms.ListView();
            this.ErrOccurStatLabel = new System.Windows.Forms.Label();
            this.ClearErrorLogButton = new System.Windows.Forms.Button();
            this.ErrorIdGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ErrorLogsListView
            // 
            this.ErrorLogsListView.HideSelection = false;
            this.ErrorLogsListView.Location = new System.Drawing.Point(25, 55);
            this.ErrorLogsListView.Name = "ErrorLogsListView";
            this.ErrorLogsListView.Size = new System.Drawing.Size(357, 495);
            this.ErrorLogsListView.TabIndex = 0;
            this.ErrorLogsListView.UseCompatibleStateImageBehavior = false;
            this.ErrorLogsListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ErrorLogsListView_ItemSelectionChanged);
            // 
            // ErrorLogLabel
            // 
            this.ErrorLogLabel.AutoSize = true;
            this.ErrorLogLabel.Location = new System.Drawing.Point(25, 30);
            this.ErrorLogLabel.Name = "ErrorLogLabel";
            this.ErrorLogLabel.Size = new System.Drawing.Size(60, 15);
            this.ErrorLogLabel.TabIndex = 1;
            this.ErrorLogLabel.Text = "Error Logs";
            // 
            // ErrorIdGroupBox
            // 
            this.ErrorIdGroupBox.Controls.Add(this.ErrorIdLabel);
            this.ErrorIdGroupBox.Location = new System.Drawing.Point(391, 36);
            this.ErrorIdGroupBox.Margin = new System.Windows.Forms.Padding(6);
            this.ErrorIdGroupBox.Name = "ErrorIdGroupBox";
            this.ErrorIdGroupBox.Size = new System.Drawing.Size(195, 515);
            this.ErrorIdGroupBox.TabIndex = 8;
            this.ErrorIdGroupBox.TabStop = false;
            this.ErrorIdGroupBox.Text = "List of occurred Errors";
            // 
            // ErrorIdLabel
            // 
            this.ErrorIdLabel.AutoSize = true;
            this.ErrorIdLabel.Location = new System.Drawing.Point(15, 30);
            this.ErrorIdLabel.Name = "ErrorIdLabel";
            this.ErrorIdLabel.Size = new System.Drawing.Size(135, 15);
            this.ErrorIdLabel.TabIndex = 7;
            this.ErrorIdLabel.Text = "Select an error log entry.";
            // 
            // ErrorStatisticListView
            // 
            this.ErrorStatisticListView.HideSelection = false;
            this.ErrorStatisticListView.Location = new System.Drawing.Point(595, 60);
            this.ErrorStatisticListView.Name = "ErrorStatisticListView";
            this.ErrorStatisticListView.Size = new System.Drawing.Size(200, 490);
            this.ErrorStatisticListView.TabIndex = 10;
            this.ErrorStatisticListView.UseCompatibleStateImageBehavior = false;
            // 
            // ErrOccurStatLabel
            // 
            this.ErrOccurStatLabel.AutoSize = true;
            this.ErrOccurStatLabel.Location = new System.Drawing.Point(595, 35);
            this.ErrOccurStatLabel.Name = "ErrOccurStatLabel";
            this.ErrOccurStatLabel.Size = new System.Drawing.Size(140, 15);
            this.ErrOccurStatLabel.TabIndex = 11;
            this.ErrOccurStatLabel.Text = "Error Occurrence Statistic";
            // 
            // ClearErrorLogButton
            // 
            this.ClearErrorLogButton.Location = new System.Drawing.Point(25, 560);
            this.ClearErrorLogButton.Name = "ClearErrorLogButton";
            this.ClearErrorLogButton.Size = new System.Drawing.Size(770, 45);
            this.ClearErrorLogButton.TabIndex = 12;
            this.ClearErrorLogButton.Text = "Clear Error Log";
            this.ClearErrorLogButton.UseVisualStyleBackColor = true;
            this.ClearErrorLogButton.Click += new System.EventHandler(this.ClearErrorLogButton_Click);
            // 
            // ErrorLogWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(818, 613);
            this.Controls.Add(this.ClearErrorLogButton);
            this.Controls.Add(this.ErrOccurStatLabel);
            this.Controls.Add(this.ErrorStatisticListView);
            this.Controls.Add(this.ErrorIdGroupBox);
            this.Controls.Add(this.ErrorLogLabel);
            this.Controls.Add(this.ErrorLogsListView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ErrorLogWin";
            this.Text = "Error Log";
            this.Load += new System.EventHandler(this.ErrorLogWin_Load);
            this.ErrorIdGroupBox.ResumeLayout(false);
            this.ErrorIdGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
