/*
 * Edits LNA and attenuation for one band. In developer mode the constructor copies the band's
 * LnaEnabledState and Attenuation, and Load pushes them into the checkbox and combo box. Otherwise
 * only the given text is kept, and the controls keep their designer defaults. OK parses the
 * control values back into SensitivitySettings through LnaEnabledStates.Parse and
 * Attenuations.Parse.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvteLin;

namespace ExpoMRF4Utility
{
    /// <summary>
    /// Callers read SensitivitySettings after the dialog closes. Only OK fills it and answers
    /// DialogResult.OK, so Cancel and Escape leave it as newly constructed.
    /// </summary>
    public class SignalSensitivityWin : Form
    {
        private System.ComponentModel.IContainer components;
        private Label label5;
        private ComboBox attenuation_ComboBox;
        private CheckBox enableLna_CheckBox;
        private Button CancelButton;
        private Button OkButton;

        public bool DeveloperMode { get; }
        public SignalSensitivitySettings SensitivitySettings { get; } = new SignalSensitivitySettings();

        public LnaEnabledState               LnaEnabledState { get; }
        public Attenuation                   Attenuation     { get; }
        public string                        SensitivityText { get; }

        /// <summary>
        /// bandSetting is read only when developerMode is true, so outside developer mode it is
        /// never dereferenced.
        /// </summary>
        public SignalSensitivityWin(bool developerMode, IBandSettings bandSetting, string sensitivityText)
        {
            DeveloperMode = developerMode;
            if(developerMode)
            {
                LnaEnabledState = bandSetting.LnaEnabledState;
                Attenuation     = bandSetting.Attenuation;
            }
            else
            {
                SensitivityText = sensitivityText;
            }
            InitializeComponent();
            // The items are added after InitializeComponent because the combo box is only created
            // there.
            attenuation_ComboBox.Items.AddRange(new object[] 
            {
                Attenuations.Attenuation_0dB.Text,
                Attenuations.Attenuation_6dB.Text,
                Attenuations.Attenuation_12dB.Text,
                Attenuations.Attenuation_18dB.Text,
            });
        }

        private void SignalSensitivity_Load(object sender, EventArgs e)
        {
            // Without developer mode the checkbox stays checked and the attenuation text stays "0
            // dB", as set in InitializeComponent.
            if (!DeveloperMode)
                return;

            enableLna_CheckBox.Checked = LnaEnabledState.Value;
            attenuation_ComboBox.Text = Attenuation.Text;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // The LNA state is taken in both modes but attenuation only in developer mode, so
            // otherwise Attenuation keeps the value of a new SignalSensitivitySettings.
            SensitivitySettings.LnaEnabledState = LnaEnabledStates.Parse(enableLna_CheckBox.Checked);
            if(DeveloperMode)
                SensitivitySettings.Attenuation = Attenuations.Parse(attenuation_ComboBox.Text);

            // Setting DialogResult before Close lets the caller tell OK apart from Cancel and
            // Escape, which close without setting it.
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignalSensitivityWin));
            this.label5 = new Label();
            this.attenuation_ComboBox = new ComboBox();
            this.enableLna_CheckBox = new CheckBox();
            this.CancelButton = new Button();
            this.OkButton = new Button();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            this.label5.Location = new Point(40, 73);
            this.label5.Margin = new Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(70, 15);
            this.label5.TabIndex = 311;
            this.label5.Text = "Attenuation";
            // 
            // attenuation_ComboBox
            // 
            this.attenuation_ComboBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            this.attenuation_ComboBox.FormattingEnabled = true;
            this.attenuation_ComboBox.Location = new Point(122, 69);
            this.attenuation_ComboBox.Margin = new Padding(2);
            this.attenuation_ComboBox.Name = "attenuation_ComboBox";
            this.attenuation_ComboBox.Size = new Size(97, 23);
            this.attenuation_ComboBox.TabIndex = 120;
            this.attenuation_ComboBox.Text = "0 dB";
            // 
            // enableLna_CheckBox
            // 
            this.enableLna_CheckBox.AutoSize = true;
            this.enableLna_CheckBox.Checked = true;
            this.enableLna_CheckBox.CheckState = CheckState.Checked;
            this.enableLna_CheckBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            this.enableLna_CheckBox.Location = new Point(40, 36);
            this.enableLna_CheckBox.Margin = new Padding(4, 3, 4, 3);
            this.enableLna_CheckBox.Name = "enableLna_CheckBox";
            this.enableLna_CheckBox.Size = new Size(87, 19);
            this.enableLna_CheckBox.TabIndex = 110;
            this.enableLna_CheckBox.Text = "Enable LNA";
            this.enableLna_CheckBox.UseVisualStyleBackColor = true;
            // 
            // CancelButton
            // 
            this.CancelButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            this.CancelButton.Location = new Point(135, 127);
            this.CancelButton.Margin = new Padding(2);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new Size(100, 28);
            this.CancelButton.TabIndex = 210;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new EventHandler(this.CancelButton_Click);
            // 
            // OkButton
            // 
            this.OkButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            this.OkButton.Location = new Point(18, 127);
            this.OkButton.Margin = new Padding(2);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new Size(100, 28);
            this.OkButton.TabIndex = 200;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new EventHandler(this.OkButton_Click);
            // 
            // SignalSensitivityWin
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(255, 168);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.attenuation_ComboBox);
            this.Controls.Add(this.enableLna_CheckBox);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SignalSensitivityWin";
            this.RightToLeft = RightToLeft.No;
            this.Text = "Signal Sensitivity";
            this.Load += new EventHandler(this.SignalSensitivity_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
