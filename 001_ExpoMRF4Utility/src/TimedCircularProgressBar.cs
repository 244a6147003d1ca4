/*
 * Shows a circular progress bar while a System.Timers timer runs. ToggleRunning makes the bar
 * visible and starts the timer, or hides it and stops the timer. Each tick marshals a call onto
 * the bar's UI thread through Invoke. The timer can be supplied, or created with a 1000 ms default
 * interval.
 */
using CircularProgressBar;
using System.Timers;
using System.Windows.Forms;

namespace ExpoMRF4Utility
{
    public class TimedCircularProgressBar : ITimedCircularProgressBar
    {
        private readonly CircularProgressBar.CircularProgressBar _circularProgressBar;
        private readonly System.Timers.Timer _timer;
        private const int _cDefaultTimerInterval_ms = 1000;

        public TimedCircularProgressBar(CircularProgressBar.CircularProgressBar circularProgressBar, double? timerInterval_ms = null)
        {
            _circularProgressBar = circularProgressBar;
            _timer = new System.Timers.Timer()
            {
                Interval = timerInterval_ms ?? _cDefaultTimerInterval_ms
            };
            InitializeEvents();
        }

        /// <summary>
        /// The supplied timer keeps whatever interval it was given.
        /// </summary>
        public TimedCircularProgressBar(CircularProgressBar.CircularProgressBar circularProgressBar, System.Timers.Timer timer)
        {
            _circularProgressBar = circularProgressBar;
            _timer = timer;
            InitializeEvents();
        }

        private void InitializeEvents()
        {
            _timer.Elapsed += TimerElapsed;
        }

        public void ToggleRunning(bool running)
        {
            _circularProgressBar.Visible = running;
            if (running)
                _timer.Start();
            else
                _timer.Stop();
        }

        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            _circularProgressBar.Invoke(
                new MethodInvoker(() => { }));
        }
    }
}
