/*
 * Password prompt that reports through DeveloperMode whether developer mode should be on once it
 * closes. The constructor seeds DeveloperMode with the caller's current value. Cancel clears it.
 * OK, or Enter in the password box, sets it only when the typed text equals a fixed string. Escape
 * closes without changing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExpoMRF4Utility
{
    public class EnterDeveloperModeWin : Form
    {
        private System.ComponentModel.IContainer components;
        private Button CancelButton;
        private Button OKButton;
        private Label label2;
        private Label label1;
        private TextBox PasswordTextBox;
        private CheckBox ShowPasswCheckBox;

        public bool DeveloperMode { get; private set; }

        public EnterDeveloperModeWin(bool developerMode)
        {
            InitializeComponent();
            this.DeveloperMode = developerMode;
        }

        private void ShowPasswCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // '\0' turns masking off so the typed text shows; unchecking restores the '*' mask the
            // designer starts with.
            if (ShowPasswCheckBox.Checked)
                PasswordTextBox.PasswordChar = '\0';
            else
                PasswordTextBox.PasswordChar = '*';
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.DeveloperMode = false;
            this.Close();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            if (PasswordTextBox.Text == "DEVELOPER_PASSWORD_PLACEHOLDER")
            {
                DeveloperMode = true;
                Close();
            }
            else
            {
                // A mismatch keeps the form open and selects the whole entry so the next typing
                // replaces it.
                MessageBox.Show("Entered password didn't match.");
                PasswordTextBox.SelectAll();
            }
        }

        private void PasswordTextBox_CheckEnter(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter)
            {
                // Enter reuses the OK path; passing null sender and args works because
                // OKButton_Click reads neither.
                OKButton_Click(null, null);
            }
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Catches Escape before the focused control sees it, and returning true marks it
            // handled. DeveloperMode is left as it was.
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnterDeveloperModeWin));
            this.CancelButton = new Button();
            this.OKButton = new Button();
            this.label2 = new Label();
            this.label1 = new Label();
            this.PasswordTextBox = new TextBox();
            this.ShowPasswCheckBox = new CheckBox();
            this.SuspendLayout();
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.CancelButton.Location = new Point(170, 156);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new Size(80, 25);
            this.CancelButton.TabIndex = 30;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new EventHandler(this.CancelButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OKButton.Location = new Point(55, 156);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(80, 25);
            this.OKButton.TabIndex = 20;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(18, 47);
            this.label2.Name = "label2";
            this.label2.Size = new Size(90, 15);
            this.label2.TabIndex = 8;
            this.label2.Text = "Enter password:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(18, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(216, 15);
            this.label1.TabIndex = 7;
            this.label1.Text = "You are going to enter developer mode.";
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.PasswordTextBox.Location = new Point(18, 74);
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.PasswordChar = '*';
            this.PasswordTextBox.Size = new Size(259, 23);
            this.PasswordTextBox.TabIndex = 10;
            this.PasswordTextBox.KeyDown += new KeyEventHandler(this.PasswordTextBox_CheckEnter);
            // 
            // ShowPasswCheckBox
            // 
            this.ShowPasswCheckBox.AutoSize = true;
            this.ShowPasswCheckBox.Location = new Point(18, 109);
            this.ShowPasswCheckBox.Name = "ShowPasswCheckBox";
            this.ShowPasswCheckBox.Size = new Size(108, 19);
            this.ShowPasswCheckBox.TabIndex = 31;
            this.ShowPasswCheckBox.Text = "Show password";
            this.ShowPasswCheckBox.UseVisualStyleBackColor = true;
            this.ShowPasswCheckBox.CheckedChanged += new EventHandler(this.ShowPasswCheckBox_CheckedChanged);
            // 
            // EnterDeveloperModeWin
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(298, 204);
            this.Controls.Add(this.ShowPasswCheckBox);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PasswordTextBox);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnterDeveloperModeWin";
            this.Text = "Developer Mode";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
