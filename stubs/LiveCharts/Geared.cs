// Stand-in for LiveCharts.Geared (the performance add-on of LiveCharts): geared values, their
// quality and the geared line series.
using System.Collections.Generic;
using System.Windows.Media;
using LiveCharts.Wpf;

namespace LiveCharts.Geared
{
    public enum Quality
    {
        Low,
        Medium,
        High,
        Highest,
    }

    public class GearedValues<T> : List<T>, IChartValues
    {
        public GearedValues(IEnumerable<T> collection) : base(collection)
        {
        }

        // A hint how far points may be thinned out; the stand-in chart always thins a line out to
        // two points per pixel column, whatever the quality.
        public Quality Quality { get; set; }
    }

    public static class GearedValuesExtensions
    {
        public static GearedValues<T> AsGearedValues<T>(this IEnumerable<T> values) => new GearedValues<T>(values);
    }

    // Straight segments between the points; LineSmoothness is accepted, but the stand-in draws no curves.
    public class GLineSeries : Series
    {
        public double LineSmoothness { get; set; }
        // A marker is drawn at each point unless this is null.
        public Geometry PointGeometry { get; set; } = Geometry.Circle;
    }
}
