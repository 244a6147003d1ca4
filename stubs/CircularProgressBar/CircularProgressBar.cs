// Stand-in for the CircularProgressBar library (and the WinFormAnimation enum it takes): a
// progress bar with the properties the main window's designer sets. It shows as a plain marquee
// progress bar; the ring colours, widths, margins and texts are kept but not drawn.
using System.Drawing;
using System.Windows.Forms;

namespace CircularProgressBar
{
    public class CircularProgressBar : ProgressBar
    {
        public CircularProgressBar()
        {
            // The designer gives the bar a transparent back colour.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public WinFormAnimation.KnownAnimationFunctions AnimationFunction { get; set; }
        public int AnimationSpeed { get; set; }
        public Color InnerColor { get; set; }
        public int InnerMargin { get; set; }
        public int InnerWidth { get; set; }
        public Color OuterColor { get; set; }
        public int OuterMargin { get; set; }
        public int OuterWidth { get; set; }
        public Color ProgressColor { get; set; }
        public int ProgressWidth { get; set; }
        public Font SecondaryFont { get; set; }
        public int StartAngle { get; set; }
        public Color SubscriptColor { get; set; }
        public Padding SubscriptMargin { get; set; }
        public string SubscriptText { get; set; }
        public Color SuperscriptColor { get; set; }
        public Padding SuperscriptMargin { get; set; }
        public string SuperscriptText { get; set; }
        public Padding TextMargin { get; set; }
    }
}

namespace WinFormAnimation
{
    public enum KnownAnimationFunctions
    {
        Liner,
    }
}
