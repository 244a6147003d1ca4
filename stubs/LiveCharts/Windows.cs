// Stand-in for the few WPF types (PresentationCore/PresentationFramework, which Mono lacks) that the
// program uses next to LiveCharts: brushes, dash arrays, point geometry, font weight, visibility and
// the primary screen width. Each maps onto System.Drawing / Windows Forms.
using System.Collections.Generic;

namespace System.Windows
{
    public struct FontWeight
    {
        private readonly int _openTypeWeight;

        private FontWeight(int openTypeWeight)
        {
            _openTypeWeight = openTypeWeight;
        }

        public static FontWeight FromOpenTypeWeight(int weightValue) => new FontWeight(weightValue);

        // GDI+ knows only regular and bold: semi-bold (600) and heavier draw bold.
        internal bool IsBold => _openTypeWeight >= 600;
    }

    public enum Visibility
    {
        Visible,
        Hidden,
    }

    public static class SystemParameters
    {
        // WPF measures in device-independent units of 1/96 inch.
        public static double PrimaryScreenWidth
        {
            get
            {
                using (var graphics = Drawing.Graphics.FromHwnd(IntPtr.Zero))
                {
                    return Forms.Screen.PrimaryScreen.Bounds.Width * 96.0 / graphics.DpiX;
                }
            }
        }
    }
}

namespace System.Windows.Media
{
    public class Brush
    {
        internal Brush(Drawing.Color color)
        {
            Color = color;
        }

        internal Drawing.Color Color { get; }
    }

    public static class Brushes
    {
        public static Brush Transparent { get; } = new Brush(Drawing.Color.Transparent);
        public static Brush Black { get; } = new Brush(Drawing.Color.Black);
    }

    // Dash and gap lengths in multiples of the stroke thickness, as GDI+ dash patterns are.
    public class DoubleCollection : List<double>
    {
        public DoubleCollection()
        {
        }

        public DoubleCollection(IEnumerable<double> collection) : base(collection)
        {
        }
    }

    // A series draws a marker at each point while it has a point geometry.
    public sealed class Geometry
    {
        internal static readonly Geometry Circle = new Geometry();

        private Geometry()
        {
        }
    }
}

namespace System.Windows.Controls
{
    // The type of a chart's DataTooltip; the stand-in chart draws no tooltip of its own.
    public class UserControl
    {
    }
}
