/*
 * Shows a fixed-size about dialog. The constructor stores a release string, and the Load handler
 * later joins it with the process bitness to fill the version label. Clicking the web or e-mail
 * label hands the configured address to the system's default opener.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using EvteLin;

using SyriroGenericConfigurations;

namespace ExpoMRF4Utility
{
    public class AboutForm : Form
    {
        private readonly string _releaseText;
        private IContainer components;
        private Label label3;
        private Label label2;
        private Label WebLinkLabel;
        private Label EmailLinkLabel;
        private Label VersionLabel;

        public AboutForm(string releaseText)
        {
            _releaseText = releaseText;
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the form first loads, after InitializeComponent has created VersionLabel; a
        /// release text of "R" in a 64-bit process shows as "R (64 bit)".
        /// </summary>
        private void AboutForm_Load(object sender, EventArgs e)
        {
            var x64String = Environment.Is64BitProcess ? " (64 bit)" : " (32 bit)";
            VersionLabel.Text = _releaseText + x64String;
        }


        /// <summary>
        ///     Opens website
        /// </summary>
        private void WebLinkLabel_Click(object sender, EventArgs e)
        {
            StartWithShell(Configurations.SyriroWebAdress);
        }

        /// <summary>
        ///     Opens e-mail program and generates new e-mail
        /// </summary>
        private void EmailLinkLabel_Click(object sender, EventArgs e)
        {
            StartWithShell("mailto:" + Configurations.SyriroEmail);
        }

        /// <summary>
        ///     Mono on Linux does not hand an address to the desktop's opener through the shell
        ///     (it throws "Cannot find the specified file"), so there it goes to xdg-open.
        /// </summary>
        private static void StartWithShell(string target)
        {
            // On Unix the address is passed to xdg-open as its argument; elsewhere the shell
            // resolves it, so a mailto: target opens the mail client.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", target);
            else
                Process.Start(new ProcessStartInfo(target) { UseShellExecute = true });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Minimum and maximum size are equal and the maximise and minimise boxes are off, so the
        /// window can be neither resized, maximised nor minimised.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(AboutForm));
            label3 = new Label();
            label2 = new Label();
            WebLinkLabel = new Label();
            EmailLinkLabel = new Label();
            VersionLabel = new Label();
            SuspendLayout();
            // 
            // label3
            // 
            label3.Font = new Font("Segoe UI", 21.75F, FontStyle.Regular, GraphicsUnit.Point);
            label3.Location = new Point(1, 5);
            label3.Name = "label3";
            label3.Size = new Size(394, 38);
            label3.TabIndex = 11;
            label3.Text = "ExpoM-RF 4 Utility";
            label3.TextAlign = ContentAlignment.TopCenter;
            // 
            // label2
            // 
            label2.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point);
            label2.Location = new Point(0, 103);
            label2.Name = "label2";
            label2.Size = new Size(394, 18);
            label2.TabIndex = 14;
            label2.Text = "Sample Devices AG";
            label2.TextAlign = ContentAlignment.TopCenter;
            // 
            // WebLinkLabel
            // 
            WebLinkLabel.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point);
            WebLinkLabel.Location = new Point(0, 126);
            WebLinkLabel.Name = "WebLinkLabel";
            WebLinkLabel.Size = new Size(394, 18);
            WebLinkLabel.TabIndex = 17;
            WebLinkLabel.Text = "www.vendor.example";
            WebLinkLabel.TextAlign = ContentAlignment.TopCenter;
            WebLinkLabel.Click += WebLinkLabel_Click;
            // 
            // EmailLinkLabel
            // 
            EmailLinkLabel.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point);
            EmailLinkLabel.Location = new Point(0, 153);
            EmailLinkLabel.Name = "EmailLinkLabel";
            EmailLinkLabel.Size = new Size(394, 18);
            EmailLinkLabel.TabIndex = 18;
            EmailLinkLabel.Text = "info@vendor.example";
            EmailLinkLabel.TextAlign = ContentAlignment.TopCenter;
            EmailLinkLabel.Click += EmailLinkLabel_Click;
            // 
            // VersionLabel
            // 
            VersionLabel.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point);
            VersionLabel.Location = new Point(0, 50);
            VersionLabel.Name = "VersionLabel";
            VersionLabel.Size = new Size(394, 18);
            VersionLabel.TabIndex = 19;
            VersionLabel.Text = "Version:";
            VersionLabel.TextAlign = ContentAlignment.TopCenter;
            // 
            // AboutForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ControlLightLight;
            ClientSize = new Size(394, 275);
            Controls.Add(VersionLabel);
            Controls.Add(EmailLinkLabel);
            Controls.Add(WebLinkLabel);
            Controls.Add(label2);
            Controls.Add(label3);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MaximumSize = new Size(410, 314);
            MinimizeBox = false;
            MinimumSize = new Size(410, 314);
            Name = "AboutForm";
            Text = "About ExpoM-RF 4 Utility";
            Load += AboutForm_Load;
            ResumeLayout(false);
        }
    }
}
