namespace ExpoMRF4Utility
{
    partial class LockCodeRequesterForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LockCodeRequesterForm));
            this.EnterLockCodeTitelLabel = new System.Windows.Forms.Label();
            this.LockCodeTextBox = new System.Windows.Forms.TextBox();
            this.EnterLockCodeSubTextLabel = new System.Windows.Forms.Label();
            this.OkButton = new System.Windows.Forms.Button();
            this.PukCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // EnterLockCodeTitelLabel
            // 
            this.EnterLockCodeTitelLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.EnterLockCodeTitelLabel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.EnterLockCodeTitelLabel.Location = new System.Drawing.Point(0, 15);
            this.EnterLockCodeTitelLabel.Margin = new System.Windows.Forms.Padding(0);
            this.EnterLockCodeTitelLabel.Name = "EnterLockCodeTitelLabel";
            this.EnterLockCodeTitelLabel.Size = new System.Drawing.Size(391, 41);
            this.EnterLockCodeTitelLabel.TabIndex = 0;
            this.EnterLockCodeTitelLabel.Text = "Device is PIN protected!";
            this.EnterLockCodeTitelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LockCodeTextBox
            // 
            this.LockCodeTextBox.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LockCodeTextBox.ForeColor = System.Drawing.SystemColors.GrayText;
            this.LockCodeTextBox.Location = new System.Drawing.Point(87, 105);
            this.LockCodeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.LockCodeTextBox.Name = "LockCodeTextBox";
            this.LockCodeTextBox.Size = new System.Drawing.Size(219, 29);
            this.LockCodeTextBox.TabIndex = 1;
            this.LockCodeTextBox.Text = "Enter PIN";
            this.LockCodeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.LockCodeTextBox.Click += new System.EventHandler(this.LockCodeTextBox_Click);
            this.LockCodeTextBox.Enter += new System.EventHandler(this.LockCodeTextBox_Enter);
            this.LockCodeTextBox.Leave += new System.EventHandler(this.LockCodeTextBox_Leave);
            // 
            // EnterLockCodeSubTextLabel
            // 
            this.EnterLockCodeSubTextLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.EnterLockCodeSubTextLabel.Location = new System.Drawing.Point(9, 52);
            this.EnterLockCodeSubTextLabel.Margin = new System.Windows.Forms.Padding(0);
            this.EnterLockCodeSubTextLabel.Name = "EnterLockCodeSubTextLabel";
            this.EnterLockCodeSubTextLabel.Size = new System.Drawing.Size(375, 49);
            this.EnterLockCodeSubTextLabel.TabIndex = 2;
            this.EnterLockCodeSubTextLabel.Text = "infos";
            this.EnterLockCodeSubTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(87, 142);
            this.OkButton.Margin = new System.Windows.Forms.Padding(4);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(220, 37);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // PukCheckBox
            // 
            this.PukCheckBox.AutoSize = true;
            this.PukCheckBox.Location = new System.Drawing.Point(327, 111);
            this.PukCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.PukCheckBox.Name = "PukCheckBox";
            this.PukCheckBox.Size = new System.Drawing.Size(48, 19);
            this.PukCheckBox.TabIndex = 3;
            this.PukCheckBox.Text = "PUK";
            this.PukCheckBox.UseVisualStyleBackColor = true;
            this.PukCheckBox.CheckedChanged += new System.EventHandler(this.PukCheckBox_CheckedChanged);
            // 
            // LockCodeRequesterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(399, 209);
            this.Controls.Add(this.PukCheckBox);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.EnterLockCodeSubTextLabel);
            this.Controls.Add(this.LockCodeTextBox);
            this.Controls.Add(this.EnterLockCodeTitelLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(415, 248);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(415, 248);
            this.Name = "LockCodeRequesterForm";
            this.ShowInTaskbar = false;
            this.Text = "Device PIN";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label EnterLockCodeTitelLabel;
        private System.Windows.Forms.TextBox LockCodeTextBox;
        private System.Windows.Forms.Label EnterLockCodeSubTextLabel;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.CheckBox PukCheckBox;
    }
}
