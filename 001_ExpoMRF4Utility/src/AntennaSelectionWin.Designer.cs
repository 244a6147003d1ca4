namespace ExpoMRF4Utility
{
    partial class AntennaSelectionWin
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AntennaSelectionWin));
            this.OkButton = new System.Windows.Forms.Button();
            this.Antenna1_CheckBox = new System.Windows.Forms.CheckBox();
            this.Antenna2_CheckBox = new System.Windows.Forms.CheckBox();
            this.Antenna3_CheckBox = new System.Windows.Forms.CheckBox();
            this.Antenna4_CheckBox = new System.Windows.Forms.CheckBox();
            this.CancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.OkButton.Location = new System.Drawing.Point(15, 170);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(115, 30);
            this.OkButton.TabIndex = 211;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // Antenna1_CheckBox
            // 
            this.Antenna1_CheckBox.AutoSize = true;
            this.Antenna1_CheckBox.Checked = true;
            this.Antenna1_CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Antenna1_CheckBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Antenna1_CheckBox.Location = new System.Drawing.Point(90, 35);
            this.Antenna1_CheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.Antenna1_CheckBox.Name = "Antenna1_CheckBox";
            this.Antenna1_CheckBox.Size = new System.Drawing.Size(80, 19);
            this.Antenna1_CheckBox.TabIndex = 213;
            this.Antenna1_CheckBox.Text = "Antenna 1";
            this.Antenna1_CheckBox.UseVisualStyleBackColor = true;
            // 
            // Antenna2_CheckBox
            // 
            this.Antenna2_CheckBox.AutoSize = true;
            this.Antenna2_CheckBox.Checked = true;
            this.Antenna2_CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Antenna2_CheckBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Antenna2_CheckBox.Location = new System.Drawing.Point(90, 65);
            this.Antenna2_CheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.Antenna2_CheckBox.Name = "Antenna2_CheckBox";
            this.Antenna2_CheckBox.Size = new System.Drawing.Size(80, 19);
            this.Antenna2_CheckBox.TabIndex = 214;
            this.Antenna2_CheckBox.Text = "Antenna 2";
            this.Antenna2_CheckBox.UseVisualStyleBackColor = true;
            // 
            // Antenna3_CheckBox
            // 
            this.Antenna3_CheckBox.AutoSize = true;
            this.Antenna3_CheckBox.Checked = true;
            this.Antenna3_CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Antenna3_CheckBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Antenna3_CheckBox.Location = new System.Drawing.Point(90, 95);
            this.Antenna3_CheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.Antenna3_CheckBox.Name = "Antenna3_CheckBox";
            this.Antenna3_CheckBox.Size = new System.Drawing.Size(80, 19);
            this.Antenna3_CheckBox.TabIndex = 215;
            this.Antenna3_CheckBox.Text = "Antenna 3";
            this.Antenna3_CheckBox.UseVisualStyleBackColor = true;
            // 
            // Antenna4_CheckBox
            // 
            this.Antenna4_CheckBox.AutoSize = true;
            this.Antenna4_CheckBox.Checked = true;
            this.Antenna4_CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Antenna4_CheckBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Antenna4_CheckBox.Location = new System.Drawing.Point(90, 125);
            this.Antenna4_CheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.Antenna4_CheckBox.Name = "Antenna4_CheckBox";
            this.Antenna4_CheckBox.Size = new System.Drawing.Size(80, 19);
            this.Antenna4_CheckBox.TabIndex = 216;
            this.Antenna4_CheckBox.Text = "Antenna 4";
            this.Antenna4_CheckBox.UseVisualStyleBackColor = true;
            // 
            // CancelButton
            // 
            this.CancelButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CancelButton.Location = new System.Drawing.Point(145, 170);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(125, 30);
            this.CancelButton.TabIndex = 217;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // AntennaSelectionWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(282, 218);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.Antenna1_CheckBox);
            this.Controls.Add(this.Antenna2_CheckBox);
            this.Controls.Add(this.Antenna3_CheckBox);
            this.Controls.Add(this.Antenna4_CheckBox);
            this.Controls.Add(this.OkButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AntennaSelectionWin";
            this.Text = "Antenna Selector";
            this.Load += new System.EventHandler(this.AntennaSelectWin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.CheckBox Antenna1_CheckBox;
        private System.Windows.Forms.CheckBox Antenna2_CheckBox;
        private System.Windows.Forms.CheckBox Antenna3_CheckBox;
        private System.Windows.Forms.CheckBox Antenna4_CheckBox;
        private new System.Windows.Forms.Button CancelButton;
    }
}
