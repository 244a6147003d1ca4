/*
 * Drives a LiveCharts bar chart and a horizontal scroll bar that show one scan's field strength
 * per frequency band. PlotData builds labels and values, each with a leading zero entry, then sets
 * the series and rebuilds the axes. Handlers keep the scroll bar thumb and the visible X range in
 * step through two flags, and clamp zoom and pan to the data bounds. Hover text, the Y maximum and
 * mouse leave are passed on as events. The sync handlers do nothing until PlotData has set
 * _barLabels.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using EvteLin;
using LiveCharts;
using LiveCharts.Configurations;
using LiveCharts.Defaults;
using LiveCharts.Events;
using LiveCharts.Helpers;
using LiveCharts.Wpf;

namespace ExpoMRF4Utility
{
  public class ScanPlot : IScanPlot
  {

    #region Publics

    /// <summary>
    /// Returns 1 before any Y axis exists, otherwise the axis's actual maximum but never less than
    /// 0.01.
    /// </summary>
    public double ActualMaxY
    {
      get
      {
        if (_barChart.AxisY.Count < 1) return 1;
        if (_barChart.AxisY[0].ActualMaxValue < _cSmallestMaxValueY) return _cSmallestMaxValueY;//must not be zero
        return _barChart.AxisY[0].ActualMaxValue;
      }
    }

    //Events
    public event EventHandler<double> BarChartMaxValueUpdated;
    public event EventHandler<string> CurrentDatumPointInfo;
    public event EventHandler MouseLeavesChartArea;

    #endregion Publics

    #region Locals

    /// <summary>
    /// Set by Ax_PreviewRangeChanged and read by Ax_RangeChanged, these record whether a pending
    /// zoom or pan goes past the data bounds.
    /// </summary>
    private bool _shouldLimitChartMaxX;
    private bool _shouldLimitChartMinX;
    /// <summary>
    /// Mark which side started a range update, so the other side's handler ignores the echo instead
    /// of feeding it back.
    /// </summary>
    private bool _chartTriggeredUpdate;
    private bool _scrollBarTriggeredUpdate;
    /// <summary>
    /// X range of the data: _maxValueX is the band count, and _minValueX is not assigned in this
    /// class, so it stays 0.
    /// </summary>
    private double _maxValueX;
    private double _minValueX;
    /// <summary>
    /// Index 0 holds "0" and index i holds band i-1's center frequency in GHz, matching the leading
    /// zero bar from ZeroBasedValues.
    /// </summary>
    private string[] _barLabels;

    private readonly LiveCharts.WinForms.CartesianChart _barChart;
    private readonly HScrollBar _hScrollBar;

    private const double _cSmallestMaxValueY = 0.01;
    private const string _cBarChartAxisXTitle = "Frequency [GHz]";
    private const string _cBarChartAxisYTitle = "Field Strength [V/m]";
    private readonly FontWeight _cAxisLegendFontWeight = FontWeight.FromOpenTypeWeight(800);
    private const int _cAxisLegendFontSize = 16;

    #endregion Locals

    public ScanPlot(LiveCharts.WinForms.CartesianChart barChart, HScrollBar horizontalScrollBar)
    {
      _barChart = barChart;
      _hScrollBar = horizontalScrollBar;
      InitDefaultAxis();
      _hScrollBar.ValueChanged += HScrollBar_ValueChanged;
      _barChart.UpdaterTick += BarChart_UpdaterTick;
      _barChart.DataHover += CartesianChartDataHoverEvent;
      // Attached once here, not on every plot.
      _barChart.Base.MouseLeave += (s, e) =>
      {
        _barChart.Pan = PanningOptions.None;
        MouseLeavesChartArea?.Invoke(this, null);
      };

      _barChart.Base.MouseLeftButtonDown += (s, e) =>
      {
        // Panning is on only between a left button press on the chart and the mouse leaving it.
        _barChart.Pan = PanningOptions.X;
      };
    }

    private void InitDefaultAxis()
    {
      _barChart.AxisX.Clear();
      _barChart.AxisX.Add(new Axis()
      {
        MinValue = 0,
        MaxValue = 1,
        LabelFormatter = value => (Math.Round(value * 1000) / 1000).ToString(),
        FontWeight = _cAxisLegendFontWeight,
        FontSize = _cAxisLegendFontSize
      });
      _barChart.AxisY.Clear();
      _barChart.AxisY.Add(new Axis()
      {
        MinValue = 0,
        MaxValue = 1,
        LabelFormatter = value => (Math.Round(value * 1000) / 1000).ToString(),
        FontWeight = _cAxisLegendFontWeight,
        FontSize = _cAxisLegendFontSize
      });
    }

    public void ClearPlots()
    {
      _barChart.Series.Clear();
      _hScrollBar.Value = 0;
      // Moves the thumb to the left end and widens it to the whole track.
      _hScrollBar.LargeChange = _hScrollBar.Maximum;
    }

    public void PlotData(IMeasurementDataSet measurementDataSet, DataType dataType, int? selectedScanIndex = null)
    {
      _barChart.Series.Clear();
      // One X unit per bar: with 40 bands the X axis spans 0 to 40, and bar 0 is the leading zero
      // entry.
      _maxValueX = measurementDataSet.AllScanBands.Count();

      SetZeroBasedBarLabels(measurementDataSet);
      // Without an index the first scan is shown; First throws if ScanDataSet is empty.
      var scanDatumPoint = selectedScanIndex.HasValue ? measurementDataSet.ScanDataSet[(int)selectedScanIndex] : measurementDataSet.ScanDataSet.First();

      SetupBarChart(scanDatumPoint, dataType);
      SetupBarChartAxes();
    }

    private void SetZeroBasedBarLabels(IMeasurementDataSet measurementDataSet)
    {
      var labels = new System.Collections.Generic.List<string>() { "0" };
      // Center frequencies in kHz become GHz: 2400000 kHz gives "2.4".
      labels.AddRange(measurementDataSet.AllScanBands.Select(band => (band.CenterFrequency_kHz / 1e6f).ToString()).ToArray());
      _barLabels = labels.ToArray();
    }

    private void SetupBarChart(MeasurementDatumPoint scanDatumPoint, DataType dataType)
    {
      _barChart.Series = FillSeries(scanDatumPoint, dataType);
      _barChart.Hoverable = true;
      _barChart.Zoom = ZoomingOptions.X;
      // The tooltip is off; hover details go out through CurrentDatumPointInfo instead.
      _barChart.DataTooltip = null;
    }

    private void SetupBarChartAxes()
    {
      _barChart.AxisX.Clear();
      _barChart.AxisX.Add(
        new Axis()
        {
          LabelFormatter = index =>
          {
            // The X value is cast to a label index, so fractional positions show the label of the
            // bar below them.
            return $"{double.Parse(_barLabels[(int)index])} GHz";

          },
          MinValue = _minValueX,
          MaxValue = _maxValueX,
          Separator = new Separator()
          {
            Step = CalculateStepForAxisX()
          },
          Title = _cBarChartAxisXTitle,
          IsMerged = false,
          FontWeight = _cAxisLegendFontWeight,
          FontSize = _cAxisLegendFontSize
        }
      );
      _barChart.AxisY.Clear();
      _barChart.AxisY.Add(new Axis()
      {
        MinValue = 0,
        Title = _cBarChartAxisYTitle,
        LabelFormatter = value => (Math.Round(value * 1000) / 1000).ToString(),
        FontWeight = _cAxisLegendFontWeight,
        FontSize = _cAxisLegendFontSize
      });
      // Handlers go on the new axis built here, since the Clear above removed the previous one.
      _barChart.AxisX[0].PreviewRangeChanged += Ax_PreviewRangeChanged;
      _barChart.AxisX[0].RangeChanged += Ax_RangeChanged;
    }

    private double CalculateStepForAxisX()
    {
      // Returns the index of the first band whose label is a whole number of GHz, so grid steps
      // land on whole-GHz bands. Labels "0", "0.5", "1" give a step of 2. Throws if no band label
      // parses as an integer.
      for (int i = 1; i < _barLabels.Length; i++)
      {
        if (int.TryParse(_barLabels[i], out _))
        {
          return i;
        }
      }

      throw new Exception("Should have found a valid step much earlier.");
    }

    public void SetManualAxisYScaling(bool enabled)
    {
      // Disabling returns both axes to full range and automatic Y; enabling freezes Y at the
      // currently shown maximum.
      if (!enabled)
      {
        ResetZoom();
        return;
      }

      _barChart.AxisY[0].MaxValue = _barChart.AxisY[0].ActualMaxValue;
    }

    public void RescalePlot(double maxValue)
    {
      _barChart.AxisY[0].MaxValue = maxValue;
    }

    public void ResetZoom()
    {
      _barChart.AxisX[0].MinValue = _minValueX;
      _barChart.AxisX[0].MaxValue = _maxValueX;
      _barChart.AxisY[0].MinValue = 0;
      // NaN hands the Y maximum back to automatic scaling.
      _barChart.AxisY[0].MaxValue = double.NaN;
    }

    private SeriesCollection FillSeries(MeasurementDatumPoint scanDatumPoint, DataType dataType, Brush fillBrush = null)
    {
      var values = ZeroBasedValues(scanDatumPoint, dataType);

      ColumnSeries barChartSeries = new ColumnSeries
      {
        Values = new ChartValues<double>(values),
        LabelPoint = (chartPoint) => scanDatumPoint.BandSettings[(int)chartPoint.X].CenterFrequency_kHz.ToString()
      };

      // Without a brush the series keeps the chart's default fill.
      if (fillBrush != null)
      {
        barChartSeries.Fill = fillBrush;
      }

      SeriesCollection seriesCollection = new SeriesCollection();
      seriesCollection.Add(barChartSeries);
      return seriesCollection;
    }

    private static System.Collections.Generic.List<double> ZeroBasedValues(MeasurementDatumPoint scanDatumPoint, DataType dataType)

    {
      var values = new System.Collections.Generic.List<double>() { 0 };
      // Peak selects peak values; any other data type, including the six-minute average, plots
      // RMS. Calibrated values are used in both cases.
      values.AddRange(Enumerable.Range(0, scanDatumPoint.BandSettings.Length).Select(bandIndex => dataType == DataTypes.Peak ? scanDatumPoint.CalibratedDataPeak[bandIndex] : scanDatumPoint.CalibratedDataRms[bandIndex]));
      return values;
    }

    private void UpdateScrollBarPosition()
    {
      // Example with Maximum 100 and 50 bands: a visible range of 10 to 20.4 gives Value 20 and
      // LargeChange round(40.8) - 20 = 21. Truncating the start and rounding the end keeps the
      // thumb covering the range.
      _hScrollBar.Value = ScaleValueFromChartToScrollBar(_barChart.AxisX[0].ActualMinValue, shouldRoundDown: true);
      var largeChange = ScaleValueFromChartToScrollBar(_barChart.AxisX[0].ActualMaxValue, shouldRoundDown: false) - _hScrollBar.Value;

      if (largeChange > 99)
      {
        largeChange = 101;//LargeChange sets its maximum to Maximum - 1, so in order for LargeChange to equal Maximum, we enter a slightly bigger value that can maximally be 101 in our case. 
      }

      _hScrollBar.LargeChange = largeChange;
    }

    private int ScaleValueFromChartToScrollBar(double chartValue, bool shouldRoundDown)
    {
      var scaledValue = (_hScrollBar.Maximum * chartValue) / _maxValueX;
      return shouldRoundDown ? (int)Math.Truncate(scaledValue) : (int)Math.Round(scaledValue, 0, MidpointRounding.AwayFromZero);
    }

    private double ScaleValueFromScrollBarToChart(int value)
    {
      // Inverse of the scaling above: Value 20 with Maximum 100 and 50 bands maps back to X 10.
      return (_maxValueX * value) / _hScrollBar.Maximum;
    }

    private void BarChart_UpdaterTick(object sender)
    {
      //cannot be a counter for _chartTriggeredUpdate and _scrollBarTriggeredUpdate for both cases, because its different to set manually

      if (_barLabels == null)
      {
        return;
      }

      // Reports the clamped Y maximum on each chart tick once data has been plotted.
      BarChartMaxValueUpdated?.Invoke(this, ActualMaxY);

      // A scroll-driven change has already placed the thumb, so the flag is consumed and the
      // scroll bar is left alone.
      if (_scrollBarTriggeredUpdate)
      {
        _scrollBarTriggeredUpdate = false;
        return;
      }

      _chartTriggeredUpdate = true;
      UpdateScrollBarPosition();
      // A position that did not change raised no ValueChanged to consume the flag, and the user's
      // next scroll must not be taken for the chart's.
      _chartTriggeredUpdate = false;
    }

    private void HScrollBar_ValueChanged(object sender, EventArgs e)
    {
      // Nothing is plotted yet, so there is no range to move.
      if (_barLabels == null)
      {
        return;
      }

      // Ignores the ValueChanged raised by UpdateScrollBarPosition, so the chart is not re-ranged
      // from its own rounded thumb position.
      if (_chartTriggeredUpdate)
      {
        _chartTriggeredUpdate = false;
        return;
      }

      _scrollBarTriggeredUpdate = true;
      // Thumb start and end become the visible X range: Value 20 and LargeChange 21 map to 10 and
      // 20.5.
      _barChart.AxisX[0].MinValue = ScaleValueFromScrollBarToChart(_hScrollBar.Value);
      _barChart.AxisX[0].MaxValue = ScaleValueFromScrollBarToChart(_hScrollBar.Value + _hScrollBar.LargeChange);
    }

    private void Ax_PreviewRangeChanged(PreviewRangeChangedEventArgs e)
    {
      // Only records whether the new range would pass the data bounds; clamping waits for
      // RangeChanged.
      _shouldLimitChartMaxX = e.PreviewMaxValue > _maxValueX;
      _shouldLimitChartMinX = e.PreviewMinValue < _minValueX;
    }

    void Ax_RangeChanged(RangeChangedEventArgs eventArgs)
    {
      var axis = (Axis)eventArgs.Axis;
      // Pulls an out-of-range end back to the data bound after the change, for zoom and pan alike.
      if (_shouldLimitChartMaxX)
      {
        axis.MaxValue = _maxValueX;
      }
      if (_shouldLimitChartMinX)
      {
        axis.MinValue = _minValueX;
      }
    }

    private void CartesianChartDataHoverEvent(object sender, ChartPoint chartPoint)
    {
      // X indexes _barLabels, which includes the leading zero, so hovering bar 3 shows the
      // frequency of band index 2.
      var info = $"Frequency: {_barLabels[(int)chartPoint.X]} GHz\n" + $"Value: {chartPoint.Y} V/m";
      CurrentDatumPointInfo?.Invoke(this, info);
    }
  }
}
