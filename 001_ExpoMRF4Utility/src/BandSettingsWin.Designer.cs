namespace ExpoMRF4Utility
{
    partial class BandSettingsWin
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BandSettingsWin));
            this.centerFreqLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.topFrequency_TextBox = new System.Windows.Forms.TextBox();
            this.Antenna1_CheckBox = new System.Windows.Forms.CheckBox();
            this.Antenna2_CheckBox = new System.Windows.Forms.CheckBox();
            this.Antenna3_CheckBox = new System.Windows.Forms.CheckBox();
            this.Antenna4_CheckBox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.enableLna_CheckBox = new System.Windows.Forms.CheckBox();
            this.attenuation_ComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.bandWidthComboBox = new System.Windows.Forms.ComboBox();
            this.bottomFreqLabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.centerFrequency_TextBox = new System.Windows.Forms.TextBox();
            this.topFreqLabel = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.bottomFrequency_TextBox = new System.Windows.Forms.TextBox();
            this.AddApplyButton = new System.Windows.Forms.Button();
            this.bandNameLabel = new System.Windows.Forms.Label();
            this.bandNameTextBox = new System.Windows.Forms.TextBox();
            this.CancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // centerFreqLabel
            // 
            this.centerFreqLabel.AutoSize = true;
            this.centerFreqLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.centerFreqLabel.Location = new System.Drawing.Point(31, 97);
            this.centerFreqLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.centerFreqLabel.Name = "centerFreqLabel";
            this.centerFreqLabel.Size = new System.Drawing.Size(100, 15);
            this.centerFreqLabel.TabIndex = 203;
            this.centerFreqLabel.Text = "Center Frequency";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label2.Location = new System.Drawing.Point(294, 97);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 15);
            this.label2.TabIndex = 194;
            this.label2.Text = "MHz";
            // 
            // topFrequency_TextBox
            // 
            this.topFrequency_TextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.topFrequency_TextBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.topFrequency_TextBox.Location = new System.Drawing.Point(175, 121);
            this.topFrequency_TextBox.Margin = new System.Windows.Forms.Padding(4);
            this.topFrequency_TextBox.Name = "topFrequency_TextBox";
            this.topFrequency_TextBox.Size = new System.Drawing.Size(113, 23);
            this.topFrequency_TextBox.TabIndex = 30;
            this.topFrequency_TextBox.Text = "2450";
            this.topFrequency_TextBox.Leave += new System.EventHandler(this.TopFreq_TextBox_Leave);
            // 
            // Antenna1_CheckBox
            // 
            this.Antenna1_CheckBox.AutoSize = true;
            this.Antenna1_CheckBox.Checked = true;
            this.Antenna1_CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Antenna1_CheckBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Antenna1_CheckBox.Location = new System.Drawing.Point(52, 371);
            this.Antenna1_CheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.Antenna1_CheckBox.Name = "Antenna1_CheckBox";
            this.Antenna1_CheckBox.Size = new System.Drawing.Size(80, 19);
            this.Antenna1_CheckBox.TabIndex = 90;
            this.Antenna1_CheckBox.Text = "Antenna 1";
            this.Antenna1_CheckBox.UseVisualStyleBackColor = true;
            // 
            // Antenna2_CheckBox
            // 
            this.Antenna2_CheckBox.AutoSize = true;
            this.Antenna2_CheckBox.Checked = true;
            this.Antenna2_CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Antenna2_CheckBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Antenna2_CheckBox.Location = new System.Drawing.Point(52, 398);
            this.Antenna2_CheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.Antenna2_CheckBox.Name = "Antenna2_CheckBox";
            this.Antenna2_CheckBox.Size = new System.Drawing.Size(80, 19);
            this.Antenna2_CheckBox.TabIndex = 91;
            this.Antenna2_CheckBox.Text = "Antenna 2";
            this.Antenna2_CheckBox.UseVisualStyleBackColor = true;
            // 
            // Antenna3_CheckBox
            // 
            this.Antenna3_CheckBox.AutoSize = true;
            this.Antenna3_CheckBox.Checked = true;
            this.Antenna3_CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Antenna3_CheckBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Antenna3_CheckBox.Location = new System.Drawing.Point(52, 427);
            this.Antenna3_CheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.Antenna3_CheckBox.Name = "Antenna3_CheckBox";
            this.Antenna3_CheckBox.Size = new System.Drawing.Size(80, 19);
            this.Antenna3_CheckBox.TabIndex = 92;
            this.Antenna3_CheckBox.Text = "Antenna 3";
            this.Antenna3_CheckBox.UseVisualStyleBackColor = true;
            // 
            // Antenna4_CheckBox
            // 
            this.Antenna4_CheckBox.AutoSize = true;
            this.Antenna4_CheckBox.Checked = true;
            this.Antenna4_CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Antenna4_CheckBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Antenna4_CheckBox.Location = new System.Drawing.Point(52, 455);
            this.Antenna4_CheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.Antenna4_CheckBox.Name = "Antenna4_CheckBox";
            this.Antenna4_CheckBox.Size = new System.Drawing.Size(80, 19);
            this.Antenna4_CheckBox.TabIndex = 93;
            this.Antenna4_CheckBox.Text = "Antenna 4";
            this.Antenna4_CheckBox.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label3.Location = new System.Drawing.Point(294, 172);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 15);
            this.label3.TabIndex = 202;
            this.label3.Text = "MHz";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label4.Location = new System.Drawing.Point(31, 172);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 15);
            this.label4.TabIndex = 204;
            this.label4.Text = "Band Width";
            // 
            // enableLna_CheckBox
            // 
            this.enableLna_CheckBox.AutoSize = true;
            this.enableLna_CheckBox.Checked = true;
            this.enableLna_CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.enableLna_CheckBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.enableLna_CheckBox.Location = new System.Drawing.Point(52, 272);
            this.enableLna_CheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.enableLna_CheckBox.Name = "enableLna_CheckBox";
            this.enableLna_CheckBox.Size = new System.Drawing.Size(87, 19);
            this.enableLna_CheckBox.TabIndex = 50;
            this.enableLna_CheckBox.Text = "Enable LNA";
            this.enableLna_CheckBox.UseVisualStyleBackColor = true;
            // 
            // attenuation_ComboBox
            // 
            this.attenuation_ComboBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.attenuation_ComboBox.FormattingEnabled = true;
            this.attenuation_ComboBox.Items.AddRange(new object[] {
            "0 dB",
            "6 dB",
            "12 dB",
            "18 dB"});
            this.attenuation_ComboBox.Location = new System.Drawing.Point(175, 305);
            this.attenuation_ComboBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.attenuation_ComboBox.Name = "attenuation_ComboBox";
            this.attenuation_ComboBox.Size = new System.Drawing.Size(98, 23);
            this.attenuation_ComboBox.TabIndex = 60;
            this.attenuation_ComboBox.Text = "0 dB";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label5.Location = new System.Drawing.Point(52, 308);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 15);
            this.label5.TabIndex = 209;
            this.label5.Text = "Attenuation";
            // 
            // bandWidthComboBox
            // 
            this.bandWidthComboBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bandWidthComboBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bandWidthComboBox.FormattingEnabled = true;
            this.bandWidthComboBox.Items.AddRange(new object[] {
            "35",
            "75",
            _cBandWidthExampleText});
            this.bandWidthComboBox.Location = new System.Drawing.Point(175, 168);
            this.bandWidthComboBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.bandWidthComboBox.Name = "bandWidthComboBox";
            this.bandWidthComboBox.Size = new System.Drawing.Size(113, 23);
            this.bandWidthComboBox.TabIndex = 40;
            this.bandWidthComboBox.Text = _cBandWidthExampleText;
            this.bandWidthComboBox.DropDownClosed += new System.EventHandler(this.BandWidthComboBox_DropDownClosed);
            this.bandWidthComboBox.Leave += new System.EventHandler(this.BandWidthComboBox_Leave);
            // 
            // bottomFreqLabel
            // 
            this.bottomFreqLabel.AutoSize = true;
            this.bottomFreqLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bottomFreqLabel.Location = new System.Drawing.Point(31, 68);
            this.bottomFreqLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.bottomFreqLabel.Name = "bottomFreqLabel";
            this.bottomFreqLabel.Size = new System.Drawing.Size(105, 15);
            this.bottomFreqLabel.TabIndex = 212;
            this.bottomFreqLabel.Text = "Bottom Frequency";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label7.Location = new System.Drawing.Point(294, 68);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 15);
            this.label7.TabIndex = 211;
            this.label7.Text = "MHz";
            // 
            // centerFrequency_TextBox
            // 
            this.centerFrequency_TextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.centerFrequency_TextBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.centerFrequency_TextBox.Location = new System.Drawing.Point(175, 93);
            this.centerFrequency_TextBox.Margin = new System.Windows.Forms.Padding(4);
            this.centerFrequency_TextBox.Name = "centerFrequency_TextBox";
            this.centerFrequency_TextBox.Size = new System.Drawing.Size(113, 23);
            this.centerFrequency_TextBox.TabIndex = 20;
            this.centerFrequency_TextBox.Text = "2450";
            this.centerFrequency_TextBox.Leave += new System.EventHandler(this.CenterFreqTextBox_Leave);
            // 
            // topFreqLabel
            // 
            this.topFreqLabel.AutoSize = true;
            this.topFreqLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.topFreqLabel.Location = new System.Drawing.Point(31, 125);
            this.topFreqLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.topFreqLabel.Name = "topFreqLabel";
            this.topFreqLabel.Size = new System.Drawing.Size(84, 15);
            this.topFreqLabel.TabIndex = 215;
            this.topFreqLabel.Text = "Top Frequency";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label9.Location = new System.Drawing.Point(294, 125);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(32, 15);
            this.label9.TabIndex = 214;
            this.label9.Text = "MHz";
            // 
            // bottomFrequency_TextBox
            // 
            this.bottomFrequency_TextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bottomFrequency_TextBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bottomFrequency_TextBox.Location = new System.Drawing.Point(175, 64);
            this.bottomFrequency_TextBox.Margin = new System.Windows.Forms.Padding(4);
            this.bottomFrequency_TextBox.Name = "bottomFrequency_TextBox";
            this.bottomFrequency_TextBox.Size = new System.Drawing.Size(113, 23);
            this.bottomFrequency_TextBox.TabIndex = 10;
            this.bottomFrequency_TextBox.Text = "2450";
            this.bottomFrequency_TextBox.Leave += new System.EventHandler(this.BottomFreqTextBox_Leave);
            // 
            // AddApplyButton
            // 
            this.AddApplyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.AddApplyButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.AddApplyButton.Location = new System.Drawing.Point(88, 542);
            this.AddApplyButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.AddApplyButton.Name = "AddApplyButton";
            this.AddApplyButton.Size = new System.Drawing.Size(101, 28);
            this.AddApplyButton.TabIndex = 200;
            this.AddApplyButton.Text = CAddText;
            this.AddApplyButton.UseVisualStyleBackColor = true;
            this.AddApplyButton.Click += new System.EventHandler(this.AddApplyButton_Click);
            // 
            // bandNameLabel
            // 
            this.bandNameLabel.AutoSize = true;
            this.bandNameLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bandNameLabel.Location = new System.Drawing.Point(29, 29);
            this.bandNameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.bandNameLabel.Name = "bandNameLabel";
            this.bandNameLabel.Size = new System.Drawing.Size(69, 15);
            this.bandNameLabel.TabIndex = 301;
            this.bandNameLabel.Text = "Band Name";
            // 
            // bandNameTextBox
            // 
            this.bandNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bandNameTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bandNameTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bandNameTextBox.Location = new System.Drawing.Point(175, 23);
            this.bandNameTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.bandNameTextBox.Name = "bandNameTextBox";
            this.bandNameTextBox.Size = new System.Drawing.Size(232, 23);
            this.bandNameTextBox.TabIndex = 302;
            this.bandNameTextBox.Text = "-";
            this.bandNameTextBox.TextChanged += new System.EventHandler(this.BandNameTextBox_TextChanged);
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CancelButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CancelButton.Location = new System.Drawing.Point(241, 542);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(110, 28);
            this.CancelButton.TabIndex = 303;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // BandSettingsWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 602);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.bandNameTextBox);
            this.Controls.Add(this.bandNameLabel);
            this.Controls.Add(this.AddApplyButton);
            this.Controls.Add(this.topFreqLabel);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.bottomFrequency_TextBox);
            this.Controls.Add(this.bottomFreqLabel);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.centerFrequency_TextBox);
            this.Controls.Add(this.centerFreqLabel);
            this.Controls.Add(this.bandWidthComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.topFrequency_TextBox);
            this.Controls.Add(this.attenuation_ComboBox);
            this.Controls.Add(this.Antenna1_CheckBox);
            this.Controls.Add(this.enableLna_CheckBox);
            this.Controls.Add(this.Antenna2_CheckBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.Antenna3_CheckBox);
            this.Controls.Add(this.Antenna4_CheckBox);
            this.Controls.Add(this.label3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BandSettingsWin";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Text = "Band Settings";
            this.Load += new System.EventHandler(this.BandSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label centerFreqLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox topFrequency_TextBox;
        private System.Windows.Forms.CheckBox Antenna1_CheckBox;
        private System.Windows.Forms.CheckBox Antenna2_CheckBox;
        private System.Windows.Forms.CheckBox Antenna3_CheckBox;
        private System.Windows.Forms.CheckBox Antenna4_CheckBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox enableLna_CheckBox;
        private System.Windows.Forms.ComboBox attenuation_ComboBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox bandWidthComboBox;
        private System.Windows.Forms.Label bottomFreqLabel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox centerFrequency_TextBox;
        private System.Windows.Forms.Label topFreqLabel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox bottomFrequency_TextBox;
        private System.Windows.Forms.Button AddApplyButton;
        private System.Windows.Forms.Label bandNameLabel;
        private System.Windows.Forms.TextBox bandNameTextBox;
        private System.Windows.Forms.Button CancelButton;
    }
}
