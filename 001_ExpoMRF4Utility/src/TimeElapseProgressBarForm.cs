/*
 * Shows a borderless progress form that fills over a given total delay or until cancelled, then
 * closes itself. RunProgressBar builds a Progress callback that sets the bar and label on the
 * context it was called from. It then starts a pool-thread loop that reports percentages, sleeps
 * between steps, and finally closes the form through the UI thread.
 */
using SyriroUtilities;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ExpoMRF4Utility
{
    public partial class TimeElapseProgressBarForm : Form
    {

        readonly int _updateInterval_ms;

        public TimeElapseProgressBarForm(int delay_ms)
        {
            InitializeComponent();
            // One hundredth of the total delay, so 100 steps span it: 5000 ms gives 50 ms per
            // step, and anything under 100 ms gives 0.
            _updateInterval_ms = delay_ms / 100;
        }

        public void RunProgressBar(CancellationToken cancellationToken)
        {
            Progress<int> progress = new(percentageValue =>
            {
                TimeElapseProgressBar.Value = percentageValue;
                ProgressLabel.Text = String.Format("Processing...{0}%", percentageValue);
                this.TimeElapseProgressBar.Update();
            });
            // Spawns a new thread so as to not block with the sleeps! The token is not handed to
            // Task.Run: the task must run even when already cancelled, to fill the bar and close.
            Task.Run(() =>
            {
                this.RunProgressBarAsync(progress, _updateInterval_ms, cancellationToken);
            });
        }
        
        private void RunProgressBarAsync(IProgress<int> progress, int updateInterval_ms, CancellationToken cancellationToken)
        {
            int percent = 0;
            while (!cancellationToken.IsCancellationRequested && percent < 100)
            {
                progress?.Report(percent++);
                Thread.Sleep(updateInterval_ms);
            }
            // Reported even after cancellation, so the bar shows full before the form closes.
            progress?.Report(100);

            Thread.Sleep(500);
            this.InvokeClose();
        }

        private void InvokeClose()
        {
            if (this.InvokeRequired)
            {
                SyriroUtilities.VoidDelegate call = new(this.InvokeClose);
                Invoke(call);
            }
            else { this.Close(); }
        }
    }
}
