// Stand-in for the core of the LiveCharts library (namespace LiveCharts): chart values, series
// collection, chart points and the zoom/pan options the program sets on its charts.
using System;
using System.Collections;
using System.Collections.Generic;
using LiveCharts.Helpers;

namespace LiveCharts
{
    public interface IChartValues : IEnumerable
    {
    }

    public class ChartValues<T> : List<T>, IChartValues
    {
        public ChartValues(IEnumerable<T> collection) : base(collection)
        {
        }
    }

    public interface ISeriesView
    {
        IChartValues Values { get; }
        string Title { get; }
        Func<ChartPoint, string> LabelPoint { get; }
    }

    public class SeriesCollection : NoisyCollection<ISeriesView>
    {
    }

    public class ChartPoint
    {
        internal ChartPoint(double x, double y, ISeriesView seriesView)
        {
            X = x;
            Y = y;
            SeriesView = seriesView;
        }

        // X is the index of the value in its series, Y the value.
        public double X { get; }
        public double Y { get; }
        public ISeriesView SeriesView { get; }
    }

    public enum ZoomingOptions
    {
        None,
        X,
    }

    public enum PanningOptions
    {
        None,
        X,
    }
}
