// Stand-in for LiveCharts.Defaults and LiveCharts.Configurations: the default series colours and
// the default mapping of chart values to points.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace LiveCharts.Defaults
{
    internal static class Palette
    {
        private static readonly Color[] _colors =
        {
            Color.FromArgb(33, 150, 243),
            Color.FromArgb(244, 67, 54),
            Color.FromArgb(255, 193, 7),
            Color.FromArgb(96, 125, 139),
            Color.FromArgb(0, 188, 212),
            Color.FromArgb(233, 30, 99),
            Color.FromArgb(255, 87, 34),
            Color.FromArgb(63, 81, 181),
            Color.FromArgb(205, 220, 57),
            Color.FromArgb(0, 150, 136),
            Color.FromArgb(76, 175, 80),
            Color.FromArgb(156, 39, 176),
        };

        internal static Color ForSeries(int seriesIndex) => _colors[seriesIndex % _colors.Length];
    }
}

namespace LiveCharts.Configurations
{
    // The value at index i is the point (X = i, Y = value).
    internal static class Mappers
    {
        internal static IReadOnlyList<double> Ys(IChartValues values) =>
            values as IReadOnlyList<double> ?? values.Cast<object>().Select(System.Convert.ToDouble).ToList();
    }
}
