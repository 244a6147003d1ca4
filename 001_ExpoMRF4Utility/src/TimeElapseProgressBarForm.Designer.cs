namespace ExpoMRF4Utility
{
    partial class TimeElapseProgressBarForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.TimeElapseProgressBar = new System.Windows.Forms.ProgressBar();
            this.TimeElapseBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.ProgressLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // TimeElapseProgressBar
            // 
            this.TimeElapseProgressBar.Location = new System.Drawing.Point(58, 69);
            this.TimeElapseProgressBar.Name = "TimeElapseProgressBar";
            this.TimeElapseProgressBar.Size = new System.Drawing.Size(432, 22);
            this.TimeElapseProgressBar.TabIndex = 0;
            // 
            // ProgressLabel
            // 
            this.ProgressLabel.AutoSize = true;
            this.ProgressLabel.Location = new System.Drawing.Point(230, 50);
            this.ProgressLabel.Name = "ProgressLabel";
            this.ProgressLabel.Size = new System.Drawing.Size(95, 15);
            this.ProgressLabel.TabIndex = 1;
            this.ProgressLabel.Text = "Processing ... 0%";
            // 
            // TimeElapseProgressBarForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(545, 144);
            this.Controls.Add(this.ProgressLabel);
            this.Controls.Add(this.TimeElapseProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TimeElapseProgressBarForm";
            this.Text = "Form1";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ProgressBar TimeElapseProgressBar;
        private System.ComponentModel.BackgroundWorker TimeElapseBackgroundWorker;
        private System.Windows.Forms.Label ProgressLabel;
    }
}
