using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ExpoMRF4Utility
{
    /// <summary>
    /// Class for the wait window shown while a background process runs.
    /// </summary>
    public class FrmWaitForm : Form
    {

        /// <summary>
        /// Action instance for the form.
        /// </summary>
        public Action Worker { get; set; }

        /// <summary>
        /// class constructor.
        /// </summary>
        /// <param name="worker">Action</param>
        public FrmWaitForm(Action worker)
        {
            InitializeComponent();
            // A null worker is rejected here, so OnLoad can always start it.
            Worker = worker ?? throw new ArgumentNullException();
        }

        /// <summary>
        /// This function is called when form is loaded.
        /// </summary>
        /// <param name="e">Containes event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Worker runs on a thread-pool thread, so it must not touch controls directly. The
            // continuation runs on the UI thread captured here. It closes the form whether Worker
            // finished or threw, and shows an exception from Worker first.
            Task.Factory
                .StartNew(Worker)
                .ContinueWith(t =>
                {
                    if (t.IsFaulted)
                        MessageBox.Show(t.Exception.InnerException.Message);
                    Close();
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// This function disposes wait form's components.
        /// </summary>
        /// <param name="disposing"><see langword="true" /> if managed resources should be disposed; otherwise, <see langword="false" />.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.label1 = new Label();
            this.progressBar1 = new ProgressBar();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Processing...";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(70, 65);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(295, 23);
            this.progressBar1.Style = ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 1;
            // 
            // FrmWaitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(435, 122);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmWaitForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Calibration Manager";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// container for wait form's components.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// label for processing process.
        /// </summary>
        private Label label1;

        /// <summary>
        /// process bar.
        /// </summary>
        private ProgressBar progressBar1;
    }
}
