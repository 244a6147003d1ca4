// Stand-in for LiveCharts.Events: the chart's update and hover events and the axis range events
// raised by a user zoom or pan.
namespace LiveCharts.Events
{
    public delegate void UpdaterTickHandler(object sender);

    public delegate void DataHoverHandler(object sender, ChartPoint chartPoint);

    public delegate void PreviewRangeChangedEventHandler(PreviewRangeChangedEventArgs eventArgs);

    public delegate void RangeChangedEventHandler(RangeChangedEventArgs eventArgs);

    public class PreviewRangeChangedEventArgs
    {
        internal PreviewRangeChangedEventArgs(double previewMinValue, double previewMaxValue)
        {
            PreviewMinValue = previewMinValue;
            PreviewMaxValue = previewMaxValue;
        }

        public double PreviewMinValue { get; }
        public double PreviewMaxValue { get; }
    }

    public class RangeChangedEventArgs
    {
        internal RangeChangedEventArgs(object axis)
        {
            Axis = axis;
        }

        public object Axis { get; }
    }
}
