// Stand-in for LiveCharts.Wpf: axes, axis sections, separators, series and the label converter the
// program uses, and the WPF chart that LiveCharts.WinForms.CartesianChart exposes as Base. The
// drawing itself is done by the stand-in LiveCharts.WinForms.CartesianChart.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using LiveCharts.Events;
using LiveCharts.Helpers;

namespace LiveCharts.Wpf
{
    public class CartesianChart
    {
        private readonly Action _scheduleUpdate;

        internal CartesianChart(Action scheduleUpdate)
        {
            _scheduleUpdate = scheduleUpdate;
        }

        public event EventHandler MouseLeave;
        public event System.Windows.Forms.MouseEventHandler MouseLeftButtonDown;

        // Redraws once the current UI work is done; the stand-in has no animations and no view to restart.
        public void Update(bool restartView = false, bool force = false) => _scheduleUpdate();

        internal void OnMouseLeave(EventArgs e) => MouseLeave?.Invoke(this, e);

        internal void OnMouseLeftButtonDown(System.Windows.Forms.MouseEventArgs e) => MouseLeftButtonDown?.Invoke(this, e);
    }

    public class AxesCollection : NoisyCollection<Axis>
    {
    }

    public class SectionsCollection : NoisyCollection<AxisSection>
    {
    }

    public class Axis
    {
        private double _minValue = double.NaN;
        private double _maxValue = double.NaN;

        public Axis()
        {
            Sections.CollectionChanged += () => Changed?.Invoke();
        }

        // NaN lets the chart take the limit from the data.
        public double MinValue
        {
            get => _minValue;
            set => SetLimit(ref _minValue, value);
        }

        public double MaxValue
        {
            get => _maxValue;
            set => SetLimit(ref _maxValue, value);
        }

        // The range the chart shows: the limits set, or else zero up to the data's highest value.
        public double ActualMinValue => double.IsNaN(MinValue) ? Math.Min(0, DataLimits().Min) : MinValue;

        public double ActualMaxValue
        {
            get
            {
                if (!double.IsNaN(MaxValue))
                {
                    return MaxValue;
                }
                double dataMax = DataLimits().Max;
                return dataMax > ActualMinValue ? dataMax : ActualMinValue + 1;
            }
        }

        public Func<double, string> LabelFormatter { get; set; }
        // When set, the label at a separator is the one at that index.
        public IList<string> Labels { get; set; }
        public Separator Separator { get; set; } = new Separator();
        public string Title { get; set; }
        // Labels are always drawn outside the plot area, which is what false means.
        public bool IsMerged { get; set; }
        public FontWeight FontWeight { get; set; }
        public double FontSize { get; set; } = 11;
        public SectionsCollection Sections { get; } = new SectionsCollection();

        public event PreviewRangeChangedEventHandler PreviewRangeChanged;
        public event RangeChangedEventHandler RangeChanged;

        internal event Action Changed;

        // The lowest and highest data value along this axis, given by the chart the axis is on.
        internal Func<(double Min, double Max)> DataLimits = () => (0, 0);

        // A zoom or pan step by the user, in the order of LiveCharts: preview, set, redraw, notify.
        internal void SetRange(double minValue, double maxValue)
        {
            PreviewRangeChanged?.Invoke(new PreviewRangeChangedEventArgs(minValue, maxValue));
            MaxValue = maxValue;
            MinValue = minValue;
            RangeChanged?.Invoke(new RangeChangedEventArgs(this));
        }

        private void SetLimit(ref double limit, double value)
        {
            // Equals counts NaN as equal to NaN, so re-setting the same limit redraws nothing.
            if (limit.Equals(value))
            {
                return;
            }
            limit = value;
            Changed?.Invoke();
        }
    }

    public class Separator
    {
        // NaN lets the chart choose the distance between separators.
        public double Step { get; set; } = double.NaN;
    }

    // A line across the plot at Value of its axis.
    public class AxisSection
    {
        public double Value { get; set; }
        public Brush Stroke { get; set; }
        public double StrokeThickness { get; set; } = 1;
        public DoubleCollection StrokeDashArray { get; set; }
    }

    public abstract class Series : ISeriesView
    {
        public IChartValues Values { get; set; }
        public string Title { get; set; }
        public Func<ChartPoint, string> LabelPoint { get; set; }
        // Left null, the chart gives the series a colour of its own at the next update.
        public Brush Stroke { get; set; }
        public Brush Fill { get; set; }
        public double StrokeThickness { get; set; } = 2;
        public DoubleCollection StrokeDashArray { get; set; }
        public Visibility Visibility { get; set; }
        public object Tag { get; set; }
    }

    // Draws a bar from zero to each value, filled with Fill.
    public class ColumnSeries : Series
    {
    }

    public class ChartPointLabelConverter
    {
        // The label of a point is what its series' LabelPoint makes of it.
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var chartPoint = (ChartPoint)value;
            return chartPoint.SeriesView.LabelPoint(chartPoint);
        }
    }
}
