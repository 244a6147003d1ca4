/*
 * Draws logger field-strength data over time on a LiveCharts WinForms chart and keeps the chart's
 * visible X range in step with a horizontal scroll bar. PlotData must run first: it sets the
 * logger data and the index-to-DateTime labels that most other members read, builds one line
 * series per band plus optional total lines, and rebuilds both axes. The X axis runs over point
 * indices from 0 to the label count, and each index maps back to a label for display. A chart
 * redraw tick and the scroll bar's ValueChanged each move the other side, and two flags stop each
 * side from feeding its own change back. Each tick also reports the current Y maximum, restores
 * band colours and raises ChartsAreReady.
 */
using EvteLin;
using SyriroGenericConfigurations;
using SyriroUtilities;
using LiveCharts;
using LiveCharts.Geared;
using LiveCharts.Wpf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using CartesianChart = LiveCharts.WinForms.CartesianChart;
using Separator = LiveCharts.Wpf.Separator;

namespace ExpoMRF4Utility
{
    public class TimePlot : ITimePlot
    {
        /// <summary>
        /// Computed on every read: 1.0 while the chart has no Y axis, otherwise the axis' actual
        /// maximum, raised to at least 0.01.
        /// </summary>
        public double ActualMaxY => CalculateActualMaxY();
        /// <summary>
        /// Both DateTime properties read _loggerData, which is assigned only in PlotData.
        /// </summary>
        public DateTime MinStartDateTime => _loggerData.StartTime;
        public DateTime MaxStopDateTime => _loggerData.StopTime;

        /// <summary>
        /// Raised at the end of each redraw tick, but only after PlotData has set the labels.
        /// </summary>
        public event EventHandler ChartsAreReady;
        public event EventHandler<double> ChartMaxValueUpdated;
        /// <summary>
        /// Carries the hovered series' position, taken from its Tag, and a three-line text with its
        /// title, value and time.
        /// </summary>
        public event EventHandler<(int SeriesIndex, string Info)> CurrentDatumPointInfo;
        public event EventHandler MouseLeavesChartArea;
        /// <summary>
        /// Raised when the hovered point's time text cannot be parsed again; the unparsed text is
        /// shown instead.
        /// </summary>
        public event EventHandler<string> ShowMessageBox;

        /// <summary>
        /// Stroke brushes captured from the chart's series; each tick copies them back onto the
        /// band series by position.
        /// </summary>
        private List<Brush> _chartSeriesColors = new List<Brush>();
        private readonly CartesianChart _cartesianChart;
        private readonly HScrollBar _hScrollBar;
        private LoggerData _loggerData;
        /// <summary>
        /// Maps an X index to its DateTime. It stays null until PlotData runs, and the tick and
        /// scroll handlers return early while it is null.
        /// </summary>
        private DateTime[] _chartLabels;
        /// <summary>
        /// Per-point maxima over all bands, built and cached by FillMaxValuesForPreview.
        /// </summary>
        private ChartValues<double> _maxPeakChartValues;
        private ChartValues<double> _maxRmsChartValues;
        private ChartValues<double> _maxSixMinuteAverageChartValues;
        /// <summary>
        /// Decides whether a left mouse press switches panning on and whether X zooming is set.
        /// </summary>
        private bool _chartPanningEnabled = true;
        /// <summary>
        /// Set in the preview handler and applied in the RangeChanged handler for X.
        /// </summary>
        private bool _shouldLimitChartMinX;
        private bool _shouldLimitChartMaxX;
        /// <summary>
        /// The data bounds of the X axis in point indices: 0 and the label count.
        /// </summary>
        private double _minValueX;
        private double _maxValueX;
        /// <summary>
        /// Set when the scroll bar moved the axis, so the next tick does not treat that change as
        /// one made on the chart.
        /// </summary>
        private bool _scrollBarTriggeredUpdate;
        /// <summary>
        /// Set when a tick is about to move the scroll bar, so the ValueChanged this raises is not
        /// applied back to the axis.
        /// </summary>
        private bool _chartTriggeredUpdate;

        /// <summary>
        /// Lower limit for the Y maximum that ActualMaxY reports.
        /// </summary>
        private const double _cSmallestMaxValueY = 0.01;
        private const double _cChartStrokeThickness = 1.5;
        private const int _cMarkerDashStrokeThickness = 2;
        private const double _cMarkerDashLength = 3.0;
        private const string _cChartAxisYTitle = "Field Strength [V/m]";
        private const string _cChartAxisXTitle = "Date and Time";
        private const PanningOptions _cChartPanningOptions = PanningOptions.X;
        private const int _cAxisLegendFontSize = 16;

        private readonly System.Windows.FontWeight _cAxisLegendFontWeight = FontWeight.FromOpenTypeWeight(800);
        private readonly Brush _cChartFillBrush = Brushes.Transparent;
        private readonly Brush _cMarkerDashBrush = Brushes.Black;

        /// <summary>
        /// Wires the scroll bar, redraw tick and hover events. Panning is switched on at each left
        /// mouse press when allowed, and switched off again when the mouse leaves the chart.
        /// </summary>
        public TimePlot(CartesianChart cartesianChart, HScrollBar hScrollBar)
        {
            _cartesianChart = cartesianChart;
            _hScrollBar = hScrollBar;
            _hScrollBar.ValueChanged += HScrollBar_ValueChanged;
            _cartesianChart.UpdaterTick += ChartUpdaterTick;
            _cartesianChart.DataHover += ChartDataHoverEvent;
            _cartesianChart.Base.MouseLeave += (s, e) =>
            {
                _cartesianChart.Pan = PanningOptions.None;
                MouseLeavesChartArea?.Invoke(this, null);
            };
            _cartesianChart.Base.MouseLeftButtonDown += (s, e) =>
            {
                if (_chartPanningEnabled)
                {
                    _cartesianChart.Pan = _cChartPanningOptions;
                }
            };
        }

        /// <summary>
        /// Placeholder axes from 0 to 1, used when nothing is plotted. Labels are rounded to three
        /// decimals, so 0.12345 shows as 0.123.
        /// </summary>
        public void InitDefaultAxis()
        {
            // Initialize the X axis
            _cartesianChart.AxisX.Clear();
            _cartesianChart.AxisX.Add(new Axis
            {
                MinValue = 0,
                MaxValue = 1,
                LabelFormatter = (value) => (Math.Round(value * 1000) / 1000).ToString(),
                FontWeight = _cAxisLegendFontWeight,
                FontSize = _cAxisLegendFontSize,
            });

            // Initialize the Y axis
            _cartesianChart.AxisY.Clear();
            _cartesianChart.AxisY.Add(new Axis
            {
                MinValue = 0.0,
                MaxValue = 1.0,
                LabelFormatter = (value) => (Math.Round(value * 1000) / 1000).ToString(),
                FontWeight = _cAxisLegendFontWeight,
                FontSize = _cAxisLegendFontSize,
            });
        }

        /// <summary>
        /// The order matters. The labels must exist before the series are built, because their
        /// LabelPoint lambdas index _chartLabels. SetChartAxes replaces the axes, so any marker
        /// sections drawn before are gone. Hiding bands comes last because it indexes the series
        /// already on the chart. With 500 labels the X range is 0..500.
        /// </summary>
        public void PlotData(
            LoggerData loggerData,
            TotalSumData totalSumData,
            IEnumerable<int> selectedBandIndices,
            DataType dataType,
            ChartResolution chartResolution)
        {
            _cartesianChart.Series.Clear();
            _loggerData = loggerData;
            _chartLabels = ChartLabels(loggerData, dataType);

            _minValueX = 0.0;
            _maxValueX = _chartLabels.Count();

            FillMaxValuesForPreview(loggerData, dataType);

            var seriesForLoggerBands = FillSeries(loggerData, totalSumData, dataType, chartResolution.Quality);
            SetChartAxes(_chartLabels);
            SetChart(seriesForLoggerBands);
            SetProperSeriesAsActive(selectedBandIndices);
        }

        /// <summary>
        /// The index is a position in the chart's Series. Band series are added first, so band n
        /// sits at position n. Hidden keeps the series' layout slot, and Update redraws at once.
        /// </summary>
        public void ChangeVisibilityForSeries(int zeroBasedIndex, bool isVisible)
        {
            ((GLineSeries)_cartesianChart.Series[zeroBasedIndex]).Visibility = isVisible ? Visibility.Visible : Visibility.Hidden;
            _cartesianChart.Base.Update(false, false);
        }

        /// <summary>
        /// Also drops the date labels and marker sections, because the axes are replaced with the
        /// placeholder pair.
        /// </summary>
        public void ClearPlots()
        {
            _cartesianChart.Series.Clear();
            InitDefaultAxis();
        }

        /// <summary>
        /// Needs a plotted data set. It throws when no flag is true, or when the flag count differs
        /// from _maxValueX, which is the count of labels actually plotted for the current data
        /// type.
        /// </summary>
        public void DisplayMarkerFlags(bool markerFlagsEnabled)
        {
            if (_loggerData.MarkerFlags == null || !_loggerData.MarkerFlags.Contains(true))
            {
                throw new Exception("Marker Flags: no marker flags found in this data set.");
            }
            if (_loggerData.MarkerFlags.Length != _maxValueX)
            {
                throw new Exception("Marker Flags: number of datum points does not match with time plot data.");
            }

            if (markerFlagsEnabled)
            {
                DisplayMarkerFlags(_loggerData.MarkerFlags);
            }
            else
            {
                HideMarkerFlags();
            }
        }

        /// <summary>
        /// Enabling fixes the Y maximum at the value the chart currently shows. Disabling resets
        /// both axes, which hands the Y maximum back to automatic scaling.
        /// </summary>
        public void SetManualAxisYScaling(bool enabled)
        {
            if (!enabled)
            {
                ResetZoom();
            }
            else
            {
                _cartesianChart.AxisY[0].MaxValue = _cartesianChart.AxisY[0].ActualMaxValue;
            }
        }

        public void EnableControls(bool enabled)
        {
            _cartesianChart.Enabled = enabled;
            _hScrollBar.Enabled = enabled;
        }

        public void EnableZoomAxisX(bool enabled)
        {
            _chartPanningEnabled = enabled;
            _cartesianChart.Zoom = _chartPanningEnabled ? ZoomingOptions.X : ZoomingOptions.None;
            _cartesianChart.Pan = _chartPanningEnabled ? _cChartPanningOptions : PanningOptions.None;
        }

        /// <summary>
        /// Sets a fixed Y maximum. ResetZoom or disabling manual scaling returns it to automatic.
        /// </summary>
        public void RescalePlot(double maxValue)
        {
            _cartesianChart.AxisY[0].MaxValue = maxValue;
        }

        /// <summary>
        /// A NaN MaxValue lets LiveCharts compute the Y maximum from the data again, while Y stays
        /// pinned at 0.
        /// </summary>
        public void ResetZoom()
        {
            _cartesianChart.AxisX[0].MinValue = _minValueX;
            _cartesianChart.AxisX[0].MaxValue = _maxValueX;
            _cartesianChart.AxisY[0].MinValue = 0.0;
            _cartesianChart.AxisY[0].MaxValue = double.NaN;
        }

        /// <summary>
        /// The start is matched against the labels with ceiling: true and the stop with ceiling:
        /// false. The matched labels' positions in _chartLabels become the X axis range.
        /// </summary>
        public void SetStartAndStopDateTime(DateTime startDateTime, DateTime stopDateTime)
        {
            var ceilingDate = DateTimeProvider.FindClosestMatch(_chartLabels, startDateTime, ceiling: true);
            var floorDate = DateTimeProvider.FindClosestMatch(_chartLabels, stopDateTime, ceiling: false);
            int minValue = _chartLabels.ToList().IndexOf(ceilingDate);
            int maxValue = _chartLabels.ToList().IndexOf(floorDate);

            _cartesianChart.AxisX[0].MinValue = minValue;
            _cartesianChart.AxisX[0].MaxValue = maxValue;
        }

        /// <summary>
        /// Every series built here holds GearedValues from AsGearedValues, so the cast holds for
        /// plotted data. Quality controls how many points the geared series draws.
        /// </summary>
        public void UpdateChartResolution(ChartResolution chartResolution)
        {
            for (int i = 0; i < _cartesianChart.Series.Count; i++)
            {
                ((GearedValues<double>)_cartesianChart.Series[i].Values).Quality = chartResolution.Quality;
            }
            _cartesianChart.Base.Update(false, false);
        }

        /// <summary>
        /// Series order is fixed: bands 0..n-1, then the all-bands total, then the selected-bands
        /// total. Each total's Tag is series.Count at the moment it is added, which is its own
        /// position.
        /// </summary>
        private SeriesCollection FillSeries(LoggerData loggerData, TotalSumData totalSumData, DataType dataType, Quality displayQuality)
        {
            var series = new SeriesCollection();
            SeriesLoggerBands(loggerData, dataType, displayQuality, series);
            SeriesTotalForAllBands(loggerData, totalSumData, displayQuality, series);
            SeriesTotalForSelectedBands(totalSumData, displayQuality, series);
            return series;
        }

        /// <summary>
        /// One line per band from the values for the chosen data type. The band index is stored in
        /// Tag for hover lookups.
        /// </summary>
        private void SeriesLoggerBands(LoggerData loggerData, DataType dataType, Quality displayQuality, SeriesCollection series)
        {
            foreach (int index in Enumerable.Range(0, loggerData.NumberOfBands))
            {
                var values = loggerData.ValuesForDataType(dataType)[index].AsGearedValues();
                values.Quality = displayQuality;

                var measurements = new GLineSeries
                {
                    Values = values,
                    LabelPoint = (chartPoint) => _chartLabels[(int)chartPoint.X].ToString(),
                    StrokeThickness = _cChartStrokeThickness,
                    Fill = _cChartFillBrush,
                    Tag = index,
                    Title = TitleForBand(loggerData, index),
                    LineSmoothness = 0, //0: straight lines, 1: really smooth lines
                };
                // Point markers are dropped unless there is only a single label, since a lone
                // point has no line segment to show it.
                if (_chartLabels.Count() > 1)
                {
                    measurements.PointGeometry = null;
                }

                series.Add(measurements);
            }
        }

        /// <summary>
        /// Drawn as a thicker black solid line, and only when the total-sum data asks for it.
        /// </summary>
        private void SeriesTotalForAllBands(LoggerData loggerData, TotalSumData totalSumData, Quality displayQuality, SeriesCollection series)
        {
            if (!totalSumData.ShouldDisplayTotalForAllBands)
            {
                return;
            }
            var values = totalSumData.TotalForAllBands.AsGearedValues();
            values.Quality = displayQuality;

            var measurements = new GLineSeries
            {
                Values = values,
                LabelPoint = (chartPoint) => _chartLabels[(int)chartPoint.X].ToString(),
                StrokeThickness = 2.25,
                Fill = _cChartFillBrush,
                Stroke = Brushes.Black,
                Tag = series.Count,
                Title = "Total (all bands)",
                PointGeometry = null,
                LineSmoothness = 0, //0: straight lines, 1: really smooth lines
            };
            series.Add(measurements);
        }

        /// <summary>
        /// Same as the all-bands total, but dashed, so the two black lines can be told apart.
        /// </summary>
        private void SeriesTotalForSelectedBands(TotalSumData totalSumData, Quality displayQuality, SeriesCollection series)
        {
            if (!totalSumData.ShouldDisplayTotalForSelectedBands)
            {
                return;
            }
            var values = totalSumData.TotalForSelectedBands.AsGearedValues();
            values.Quality = displayQuality;

            var measurements = new GLineSeries
            {
                Values = values,
                LabelPoint = (chartPoint) => _chartLabels[(int)chartPoint.X].ToString(),
                StrokeThickness = 2.25,
                Fill = _cChartFillBrush,
                Stroke = Brushes.Black,
                Tag = series.Count,
                Title = "Total (selected bands)",
                PointGeometry = null,
                StrokeDashArray = new DoubleCollection { 2 },
                LineSmoothness = 0, //0: straight lines, 1: really smooth lines
            };
            series.Add(measurements);
        }

        /// <summary>
        /// The stored frequency divided by 1000 is shown as MHz, and null characters are removed
        /// from the name. For band index 2 with value 900000, this gives "#3: 900 MHz" when the
        /// name is empty, or "#3: Name (900 MHz)" otherwise.
        /// </summary>
        private string TitleForBand(LoggerData loggerData, int bandIndex)
        {
            var frequency = $"{loggerData.FrequencyPerBand[bandIndex] / 1000} MHz";
            var name = loggerData.NamePerBand[bandIndex].Replace("\0", string.Empty);
            var nameAndFrequency = name == "" ? frequency : name + " (" + frequency + ")";
            return $"#{bandIndex + 1}: {nameAndFrequency}";
        }

        /// <summary>
        /// Adds one dashed black vertical section at the X index of each true flag. Existing
        /// sections are not cleared first.
        /// </summary>
        private void DisplayMarkerFlags(bool[] markerFlags)
        {
            for (int i = 0; i < markerFlags.Length; i++)
            {
                if (markerFlags[i])
                {
                    _cartesianChart.AxisX[0].Sections.Add(new AxisSection
                    {
                        Value = i,
                        Stroke = _cMarkerDashBrush,
                        StrokeThickness = _cMarkerDashStrokeThickness,
                        StrokeDashArray = new DoubleCollection(new double[] { _cMarkerDashLength }),
                    });
                }
            }
            _cartesianChart.Base.Update(false, false);
        }

        /// <summary>
        /// Removes every X axis section, marker flags included.
        /// </summary>
        private void HideMarkerFlags()
        {
            _cartesianChart.AxisX[0].Sections.Clear();
            _cartesianChart.Update();
        }

        private void FillMaxValuesForPreview(LoggerData loggerData, DataType dataType)
        {
            if (_maxPeakChartValues != null && _maxRmsChartValues != null && _maxSixMinuteAverageChartValues != null)
            {
                // Cached maxima are reused when both point counts still match the current data.
                // Only peak and six-minute lengths are compared, so a different data set with equal
                // lengths keeps the old maxima.
                if (_maxPeakChartValues.Count == loggerData.PeakPerBand.First().Count()
                    && _maxSixMinuteAverageChartValues.Count == loggerData.SixMinuteAveragePerBand.First().Count())
                {
                    return; // use already stored peak, RMS, and 6min. AVG
                }
            }
            // Rebuilt only when nothing is cached or the cached lengths no longer match the data.
            MaxPeakRmsValues(loggerData, out double[] maxPeakValues, out double[] maxRmsValues);
            _maxPeakChartValues = new ChartValues<double>(maxPeakValues);
            _maxRmsChartValues = new ChartValues<double>(maxRmsValues);

            var maxSixMinuteAverageValues = MaxSixMinuteAverageValues(loggerData);
            _maxSixMinuteAverageChartValues = new ChartValues<double>(maxSixMinuteAverageValues);
        }

        /// <summary>
        /// The point count comes from the first peak band, and RMS bands are indexed with the same
        /// positions. Both arrays start at zero, so a maximum never falls below 0. For example,
        /// peaks of 1.2 and 3.4 at the same point store 3.4.
        /// </summary>
        private void MaxPeakRmsValues(LoggerData loggerData, out double[] maxPeakValues, out double[] maxRmsValues)
        {
            var dataPointCount = loggerData.PeakPerBand.First().Count();
            maxPeakValues = new double[dataPointCount];
            maxRmsValues = new double[dataPointCount];

            for (int i = 0; i < dataPointCount; i++)
            {
                for (int j = 0; j < loggerData.PeakPerBand.Count(); j++)
                {
                    var currentPeak = loggerData.PeakPerBand[j][i];
                    var currentRms = loggerData.RmsPerBand[j][i];

                    if (maxPeakValues[i] < currentPeak)
                    {
                        maxPeakValues[i] = currentPeak;
                    }
                    if (maxRmsValues[i] < currentRms)
                    {
                        maxRmsValues[i] = currentRms;
                    }
                }
            }
        }

        /// <summary>
        /// Same per-point maximum over all bands, for the six-minute averages, also with a floor of
        /// 0.
        /// </summary>
        private double[] MaxSixMinuteAverageValues(LoggerData loggerData)
        {
            var dataPointCount = loggerData.SixMinuteAveragePerBand.First().Count();
            var maxSixMinuteAverageValues = new double[dataPointCount];

            for (int i = 0; i < dataPointCount; i++)
            {
                for (int j = 0; j < loggerData.SixMinuteAveragePerBand.Count(); j++)
                {
                    var currentSixMinuteAverage = loggerData.SixMinuteAveragePerBand[j][i];

                    if (maxSixMinuteAverageValues[i] < currentSixMinuteAverage)
                    {
                        maxSixMinuteAverageValues[i] = currentSixMinuteAverage;
                    }
                }
            }

            return maxSixMinuteAverageValues;
        }

        /// <summary>
        /// The built-in tooltip is switched off. Hover details reach the caller only through
        /// CurrentDatumPointInfo.
        /// </summary>
        private void SetChart(SeriesCollection series)
        {
            _cartesianChart.Series = series;
            _cartesianChart.Zoom = _chartPanningEnabled ? ZoomingOptions.X : ZoomingOptions.None;
            _cartesianChart.Hoverable = true;
            _cartesianChart.DisableAnimations = true;
            _cartesianChart.DataTooltip = null;
        }

        /// <summary>
        /// Peak and RMS use every label. Other types drop leading labels so the label count matches
        /// the six-minute series, aligned at the end: with 1000 labels and 995 averages, labels
        /// 5..999 are used. Max(0, …) keeps the skip at zero when there are more averages than
        /// labels.
        /// </summary>
        private DateTime[] ChartLabels(LoggerData loggerData, DataType dataType)
        {
            if (dataType == DataTypes.Peak || dataType == DataTypes.Rms)
            {
                return loggerData.Labels;
            }
            else
            {
                int skippedLabelCount = Math.Max(0, loggerData.Labels.Count() - loggerData.SixMinuteAveragePerBand.First().Count());
                return loggerData.Labels.Skip(skippedLabelCount).ToArray();
            }
        }

        /// <summary>
        /// The X step is a sixth of the label count but at least 10, so 600 labels give 100 and 30
        /// labels give 10. The Y maximum is left unset, so it scales automatically. The range
        /// handlers are attached to these new axes.
        /// </summary>
        private void SetChartAxes(DateTime[] labels)
        {
            // Initialize the X axis
            _cartesianChart.AxisX.Clear();
            _cartesianChart.AxisX.Add(new Axis
            {
                Labels = FormattedLabels(labels),
                MinValue = 0,
                MaxValue = labels.Count(),
                Separator = new Separator
                {
                    Step = Math.Max(labels.Count() / 6, 10)
                },
                Title = _cChartAxisXTitle,
                FontWeight = _cAxisLegendFontWeight,
                FontSize = _cAxisLegendFontSize,
                IsMerged = false,
            });

            // Initialize the Y axis
            _cartesianChart.AxisY.Clear();
            _cartesianChart.AxisY.Add(new Axis
            {
                MinValue = 0.0,
                LabelFormatter = (value) => (Math.Round(value * 1000) / 1000).ToString(),
                Title = _cChartAxisYTitle,
                FontWeight = _cAxisLegendFontWeight,
                FontSize = _cAxisLegendFontSize,
            });

            // Add axis event handlers
            _cartesianChart.AxisX[0].PreviewRangeChanged += Ax_PreviewRangeChanged;
            _cartesianChart.AxisX[0].RangeChanged += Ax_RangeChangedX;
            _cartesianChart.AxisY[0].RangeChanged += Ax_RangeChangedY;
        }

        /// <summary>
        /// Spaces in each label's text become line breaks, so date and time stack on the axis.
        /// </summary>
        private static List<string> FormattedLabels(DateTime[] labels)
        {
            return labels.Select(x => x.ToString().Replace(' ', '\n')).ToList();
        }

        /// <summary>
        /// Hides each band series whose index is not selected. The total series are not touched,
        /// and each hide redraws the chart.
        /// </summary>
        private void SetProperSeriesAsActive(IEnumerable<int> selectedBandIndices)
        {
            Enumerable.Range(0, _loggerData.NumberOfBands)
                .Where(x => !selectedBandIndices.Contains(x))
                .ToList()
                .ForEach(index =>
                {
                    ChangeVisibilityForSeries(index, false);
                });
        }

        /// <summary>
        /// Short date and time of day on two lines.
        /// </summary>
        private string FormatDateTimeString(DateTime dateTime)
        {
            return $"{dateTime.ToShortDateString()}\n{dateTime.TimeOfDay}";
        }

        /// <summary>
        /// Points from a series whose Tag cannot be read as an int are ignored. The converter's
        /// text comes from the series' LabelPoint, which is the label DateTime of the point's X
        /// index.
        /// </summary>
        private void ChartDataHoverEvent(object sender, ChartPoint chartPoint)
        {
            int seriesIndex;
            try
            {
                seriesIndex = (int)((GLineSeries)chartPoint.SeriesView).Tag;
            }
            catch (Exception)
            {
                return;
            }

            var dateTimeValue = (string)new ChartPointLabelConverter().Convert(chartPoint, Type.GetType(""), null, Configurations.CultureInfo);
            dateTimeValue = DateTimeInCorrectFormat(dateTimeValue);
            var toolTip = _cartesianChart.Series[seriesIndex].Title + "\n"
                        + $"Value: {chartPoint.Y} V/m\n"
                        + "Datetime: " + dateTimeValue;
            CurrentDatumPointInfo?.Invoke(this, (seriesIndex, toolTip));
        }

        /// <summary>
        /// Reparses the text and rebuilds it as day/month/year with a 24-hour time, so day 3 of
        /// month 7 starts "03/07/". If parsing fails, the message event is raised and the input is
        /// returned unchanged.
        /// </summary>
        private string DateTimeInCorrectFormat(string dateTimeString)
        {
            try
            {
                // Arrange the seconds, minutes and hour
                DateTime parsedDateTime = DateTime.Parse(dateTimeString);
                string time = string.Format("{0:HH:mm:ss}", parsedDateTime);

                // Arrange the day, month and year
                string date = string.Format("{0}/{1}/{2} ", DoubleDigit(parsedDateTime.Day), DoubleDigit(parsedDateTime.Month), parsedDateTime.Year);
                return date + time;
            }
            catch (Exception)
            {
                ShowMessageBox?.Invoke(this, "Time Plot: could not convert Date Time and fell back to default.");
                return dateTimeString;
            }
        }

        /// <summary>
        /// Pads one-digit values: 7 becomes "07", and 12 stays "12".
        /// </summary>
        private string DoubleDigit(int value)
        {
            return value >= 10 ? value.ToString() : "0" + value;
        }

        /// <summary>
        /// Only records whether the proposed range would pass the data bounds. The RangeChanged
        /// handler does the clamping afterwards.
        /// </summary>
        private void Ax_PreviewRangeChanged(LiveCharts.Events.PreviewRangeChangedEventArgs e)
        {
            _shouldLimitChartMaxX = e.PreviewMaxValue > _maxValueX;
            _shouldLimitChartMinX = e.PreviewMinValue < _minValueX;
        }

        /// <summary>
        /// Clamps each offending edge on its own, without keeping the width. Panning to -20..480
        /// with bounds 0..500 leaves 0..480.
        /// </summary>
        private void Ax_RangeChangedX(LiveCharts.Events.RangeChangedEventArgs eventArgs)
        {
            var axis = (eventArgs.Axis as Axis);
            if (_shouldLimitChartMaxX)
            {
                axis.MaxValue = _maxValueX;
            }
            if (_shouldLimitChartMinX)
            {
                axis.MinValue = _minValueX;
            }
        }

        /// <summary>
        /// After any Y change by zoom or pan, the baseline is put back at 0.
        /// </summary>
        private void Ax_RangeChangedY(LiveCharts.Events.RangeChangedEventArgs eventArgs)
        {
            _cartesianChart.AxisY[0].MinValue = 0.0;
        }

        /// <summary>
        /// The flag handling comes first. If the scroll bar caused this redraw, its flag is only
        /// consumed. Otherwise the chart is marked as the source before the scroll bar is moved, so
        /// the ValueChanged that follows is not fed back into the axis.
        /// </summary>
        private void ChartUpdaterTick(object sender)
        {
            if (_chartLabels == null)
            {
                return;
            }

            ChartMaxValueUpdated?.Invoke(this, ActualMaxY);

            if (_scrollBarTriggeredUpdate)
            {
                _scrollBarTriggeredUpdate = false;
            }
            else
            {
                _chartTriggeredUpdate = true;
            }

            SetColorForEachSeries();
            UpdateScrollBarPosition();
            // A position that did not change raised no ValueChanged to consume the flag, and the
            // user's next scroll must not be taken for the chart's.
            _chartTriggeredUpdate = false;
            ChartsAreReady?.Invoke(this, null);
        }

        /// <summary>
        /// The scroll bar value is the truncated start of the view, and LargeChange is the rounded
        /// end minus that value. With Maximum 100, _maxValueX 2000 and a view of 500..1500, Value
        /// is 25 and LargeChange is 50. Any width above 99 is set to 101.
        /// </summary>
        private void UpdateScrollBarPosition()
        {
            _hScrollBar.Value = (ScaleValueFromChartToScrollBar(_cartesianChart.AxisX[0].ActualMinValue, true));

            int largeChange = ScaleValueFromChartToScrollBar(_cartesianChart.AxisX[0].ActualMaxValue, false) - _hScrollBar.Value;
            if (largeChange > 99)
            {
                largeChange = 101;
            }
            _hScrollBar.LargeChange = largeChange;
        }

        private int ScaleValueFromChartToScrollBar(double chartValue, bool shouldRoundDown)
        {
            var scaledValue = _hScrollBar.Maximum * chartValue / _maxValueX;

            // Maps a chart X position (0.._maxValueX) onto the scroll bar range (0..Maximum).
            // Example: Maximum 100, _maxValueX 2000, chart value 500 gives 25. The left edge uses
            // truncation toward zero so it is never pushed past the visible start; the right edge
            // rounds away from zero.
            return shouldRoundDown ? (int)Math.Truncate(scaledValue) : (int)Math.Round(scaledValue, 0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Only a user scroll reaches the else branch. It turns Value..Value+LargeChange into the
        /// chart's X range. With Maximum 100, _maxValueX 2000, Value 40 and LargeChange 20, the X
        /// range becomes 800..1200.
        /// </summary>
        private void HScrollBar_ValueChanged(object sender, EventArgs e)
        {
            if (_chartLabels == null)
            {
                return;
            }

            if (_chartTriggeredUpdate)
            {
                _chartTriggeredUpdate = false;
            }
            else
            {
                _scrollBarTriggeredUpdate = true;
                _cartesianChart.AxisX[0].MinValue = ScaleValueFromScrollBarToChart(_hScrollBar.Value);
                _cartesianChart.AxisX[0].MaxValue = ScaleValueFromScrollBarToChart(_hScrollBar.Value + _hScrollBar.LargeChange);
            }
        }

        /// <summary>
        /// Inverse of the chart-to-scroll-bar scaling. _maxValueX is a double, so the result keeps
        /// its fraction.
        /// </summary>
        private double ScaleValueFromScrollBarToChart(int value)
        {
            return _maxValueX * value / _hScrollBar.Maximum;
        }

        /// <summary>
        /// Brushes are captured while fewer are stored than there are bands, which includes the
        /// totals' strokes. The captured brushes are then written back to the band series on every
        /// tick, and colours stay stored across PlotData calls that do not add bands.
        /// </summary>
        private void SetColorForEachSeries()
        {
            if (_cartesianChart.Series.Count == 0)
            {
                return;
            }

            if (_chartSeriesColors.Count < _loggerData.NumberOfBands)
            {
                _chartSeriesColors = _cartesianChart.Series.Select(series => ((GLineSeries)series).Stroke).ToList();
            }

            //Use the var chartSeries colors to loop through each series
            for (int i = 0; i < _loggerData.NumberOfBands; i++)
            {
                ((GLineSeries)_cartesianChart.Series[i]).Stroke = _chartSeriesColors[i];
            }
        }

        /// <summary>
        /// Falls back to 1.0 before any Y axis exists, and to 0.01 when the shown maximum is
        /// smaller than that.
        /// </summary>
        private double CalculateActualMaxY()
        {
            if (_cartesianChart.AxisY.Count < 1)
            {
                return 1.0;
            }
            if (_cartesianChart.AxisY[0].ActualMaxValue < _cSmallestMaxValueY)
            {
                return _cSmallestMaxValueY;
            }
            return _cartesianChart.AxisY[0].ActualMaxValue;
        }
    }
}
