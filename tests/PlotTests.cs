using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using EvteLin;
using ExpoMRF4Utility;
using LiveCharts.Wpf;
using SyriroUtilities;
using Xunit;
using CartesianChart = LiveCharts.WinForms.CartesianChart;

/// <summary>
/// Jobs 9 to 11: the time-line and spectrum-scan charts, built over their controls as the MainWindow
/// constructor and its Load handler build them, and fed as "Plot Selected Data" feeds them.
/// </summary>
public class PlotTests
{
    static readonly DateTime Start = new DateTime(2024, 3, 7, 14, 5, 0);
    readonly List<string> _messages = new List<string>();
    TimePlotPresenter _presenter;
    TimePlotControls _controls;

    /// <summary>
    /// Band b of sample (or scan) s reads (b + 3)(s + 1) / 10 V/m RMS, twice that peak; bands 1 and 2
    /// of a logger sample therefore total 0.5 (s + 1).
    /// </summary>
    static double Rms(int band, int sample) => (band + 3) * (sample + 1) / 10.0;

    /// <summary>
    /// A loaded set of two logger bands (sample 2 marked) and scans over 0.8, 1 and 2.4 GHz.
    /// </summary>
    static MeasurementDataSet DataSet(int samples, double interval_ms, int scans)
    {
        var dataSet = new MeasurementDataSet(4711, "Roof", Start, Start.AddMilliseconds(interval_ms * (samples - 1)), interval_ms) { CalibrationHasBeenComputed = true };
        var loggerBands = new List<IBandSettings> { new BandSettings { BandName = "GSM 900", CenterFrequency_kHz = 942000 }, new BandSettings { BandName = "LTE 800", CenterFrequency_kHz = 806000 } };
        var scanBands = new List<IBandSettings> { new BandSettings { CenterFrequency_kHz = 800000 }, new BandSettings { CenterFrequency_kHz = 1000000 }, new BandSettings { CenterFrequency_kHz = 2400000 } };
        dataSet.AddBandSettings(loggerBands, MeasurementTypes.Logger);
        dataSet.AddBandSettings(scanBands, MeasurementTypes.Scanner);
        for (var s = 0; s < samples + scans; s++)
        {
            var bands = s < samples ? loggerBands : scanBands;
            var point = new MeasurementDatumPoint
            {
                MeasurementType = s < samples ? MeasurementTypes.Logger : MeasurementTypes.Scanner,
                DateTime = Start.AddMilliseconds(interval_ms * s), NumberOfBands = bands.Count, MarkerFlag = s == 1,
            };
            for (var b = 0; b < bands.Count; b++)
            {
                point.BandSettings[b] = (BandSettings)bands[b];
                point.CalibratedDataRms[b] = Rms(b, s < samples ? s : s - samples);
                point.CalibratedDataPeak[b] = 2 * Rms(b, s < samples ? s : s - samples);
            }
            dataSet.AddSample(point);
        }
        return dataSet;
    }

    /// <summary>
    /// The Time Line tab: its controls with the items and limits MainWindow.Designer.cs gives them,
    /// the presenter as the MainWindow constructor makes it, the data type as Load selects it, and
    /// the set loaded (DataManager.AddData) and plotted (SetMeasurementDataSets, DisplayPlot).
    /// </summary>
    CartesianChart PlotTimeLine(IMeasurementDataSet dataSet)
    {
        var dataManager = new DataManager();
        var displayQuality = new ComboBox();
        displayQuality.Items.AddRange(new object[] { "Low", "Medium", "High", "Highest" });
        displayQuality.SelectedIndex = displayQuality.Items.Count - 2;
        var dataType = new ComboBox();
        dataType.Items.AddRange(new object[] { "RMS Values", "Peak Values", "6min Average" });
        _controls = new TimePlotControls(new CartesianChart(), new HScrollBar(), new Label(), new Label(), new ListView(), new CheckBox(), new CheckBox(),
            displayQuality, new Label(), dataType, new Label(), new CheckBox(), new NumericUpDown { DecimalPlaces = 2, Maximum = 100000000000 }, new CheckBox(),
            new DateTimePicker(), new DateTimePicker(), new DateTimePicker(), new DateTimePicker(), new Label(), new Label(), new PictureBox(), new PictureBox(), new PictureBox(), new Button());
        _presenter = new TimePlotPresenter(dataManager, _controls);
        _presenter.ShowMessageBox += (sender, message) => _messages.Add(message);
        dataType.SelectedIndex = DataTypes.Rms.Index;

        dataManager.AddData(dataSet);
        _presenter.MeasurementDataSet = dataSet;
        _presenter.DisplayPlot();
        return _controls.CartesianChart;
    }

    static double[] Values(CartesianChart chart, int series) => chart.Series[series].Values.Cast<double>().ToArray();

    static double[] Expected(int band, int count, double factor = 1) => Enumerable.Range(0, count).Select(s => factor * Rms(band, s)).ToArray();

    /// <summary>
    /// Job 9, "Plot Selected Data" on a set with logger samples and scans: a line per logger band on
    /// the Time Line tab, a bar per scan band of the first scan on the Spectrum Scans tab
    /// (DisplayScanBarPlot selects the first scan); a set without logger samples clears the time
    /// line and is refused, which sends the window to the scan tab.
    /// </summary>
    [Fact]
    public void PlotSelectedDataDrawsTheLoggerBandsAndTheFirstScan()
    {
        var dataSet = DataSet(3, 1000, 2);
        var chart = PlotTimeLine(dataSet);

        Assert.Equal(new[] { "#1: GSM 900 (942 MHz)", "#2: LTE 800 (806 MHz)" }, chart.Series.Select(series => series.Title));
        Assert.Equal(Expected(0, 3), Values(chart, 0));
        Assert.Equal(Expected(1, 3), Values(chart, 1));
        Assert.Equal(3, chart.AxisX[0].Labels.Count);
        Assert.Equal(Start.AddSeconds(2).ToString().Replace(' ', '\n'), chart.AxisX[0].Labels[2]);


        _presenter.MeasurementDataSet = DataSet(0, 1000, 1);
        Assert.Throws<NoDataAvailable_Exceptions>(() => _presenter.DisplayPlot());
        Assert.Empty(chart.Series);
    }

    /// <summary>
    /// Job 10, the Time Line tab's controls: "Peak Values" redraws the bands with their peaks and
    /// offers no totals, an unticked band is hidden, the "Marker" row marks the flagged sample until
    /// it is unticked, and a manual time selection narrows the X axis to its samples; one starting
    /// before the set is refused and the pickers go back to the set's times.
    /// </summary>
    [Fact]
    public void TimeLineShowsPeaksHidesBandsMarksAndZoomsToTheTimeSelection()
    {
        var chart = PlotTimeLine(DataSet(3, 1000, 0));

        _controls.DataTypeComboBox.SelectedIndex = DataTypes.Peak.Index;
        Assert.Equal(Expected(0, 3, 2), Values(chart, 0));
        Assert.Equal(Expected(1, 3, 2), Values(chart, 1));
        Assert.False(_controls.ShowTotalCheckBox.Enabled);

        _controls.FrequencyListView.Items[2].Checked = false;
        Assert.Equal(new[] { true, false }, chart.Series.Cast<Series>().Select(series => series.Visibility == Visibility.Visible));
        _controls.FrequencyListView.Items[3].Checked = true;
        Assert.Equal(new[] { 1.0 }, chart.AxisX[0].Sections.Select(section => section.Value));
        _controls.FrequencyListView.Items[3].Checked = false;
        Assert.Empty(chart.AxisX[0].Sections);

        _controls.TimeSelectionOverrideCheckBox.Checked = true;
        _controls.TimeSelectionStartTimePicker.Value = Start.AddSeconds(1);
        Assert.Equal((1.0, 2.0), (chart.AxisX[0].MinValue, chart.AxisX[0].MaxValue));
        _controls.TimeSelectionStartTimePicker.Value = Start.AddMinutes(-1);
        Assert.Contains("out of range", Assert.Single(_messages));
        Assert.Equal(Start, _controls.TimeSelectionStartTimePicker.Value);
    }

    /// <summary>
    /// After a replot every step on the time line's scroll bar moves the chart: the chart update a
    /// step starts hands the bar back without swallowing the next step. The mouse leaving the chart
    /// is told once, however often it was plotted.
    /// </summary>
    [Fact]
    public void EveryScrollBarStepAfterAReplotMovesTheTimeLine()
    {
        var chart = PlotTimeLine(DataSet(100, 1000, 0));
        _controls.DataTypeComboBox.SelectedIndex = DataTypes.Peak.Index;
        var minima = new List<double>();
        foreach (var step in new[] { 5, 10, 20, 30 })
        {
            // The chart updates once the UI work in hand is done.
            UiThread.Pump(0.1);
            _controls.HScrollBar.Value = step;
            minima.Add(chart.AxisX[0].MinValue);
        }
        Assert.Equal(new[] { 5.0, 10.0, 20.0, 30.0 }, minima);

        int mouseLeaves = 0;
        _presenter.MouseLeavesChartArea += (sender, e) => mouseLeaves++;
        typeof(Control).GetMethod("OnMouseLeave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(chart, new object[] { EventArgs.Empty });
        Assert.Equal(1, mouseLeaves);
    }

    /// <summary>
    /// "Show Total" adds the root-sum-square of all bands as a last line; "Show Total (Selected)"
    /// adds that of the ticked bands only.
    /// </summary>
    [Fact]
    public void ShowTotalAddsTheRootSumOfAllOrOfTheTickedBands()
    {
        var chart = PlotTimeLine(DataSet(3, 1000, 0));

        _controls.ShowTotalCheckBox.Checked = true;
        Assert.Equal("Total (all bands)", chart.Series[2].Title);
        Assert.Equal(new[] { 0.5, 1.0, 1.5 }, Values(chart, 2));

        _controls.FrequencyListView.Items[2].Checked = false;
        _controls.ShowTotalSelectedCheckBox.Checked = true;
        Assert.Equal("Total (selected bands)", chart.Series[3].Title);
        Assert.Equal(Expected(0, 3), Values(chart, 3));
    }

    /// <summary>
    /// "6min Average" draws each band's trailing six-minute RMS from the sample six minutes in, and
    /// warns of an interval over 36 s; a set too short for it is refused and RMS is shown again.
    /// </summary>
    [Fact]
    public void SixMinuteAverageNeedsSixMinutesOfSamples()
    {
        var chart = PlotTimeLine(DataSet(9, 60000, 0));
        _controls.DataTypeComboBox.SelectedIndex = DataTypes.SixMinuteAverage.Index;
        // Windows of seven samples: 0.3 V/m times the root mean square of 1..7, 2..8 and 3..9.
        Assert.Equal(new[] { 1.342, 1.616, 1.897 }, Values(chart, 0));
        Assert.Equal(3, chart.AxisX[0].Labels.Count);
        Assert.True(_controls.IntervalLengthWarningLabel.Visible);

        chart = PlotTimeLine(DataSet(3, 1000, 0));
        _controls.DataTypeComboBox.SelectedIndex = DataTypes.SixMinuteAverage.Index;
        Assert.Equal("Not enough datum points to compute six minute average.", Assert.Single(_messages));
        Assert.Equal(DataTypes.Rms.Index, _controls.DataTypeComboBox.SelectedIndex);
        Assert.Equal(Expected(0, 3), Values(chart, 0));
    }

    /// <summary>
    /// Job 11, the Spectrum Scans tab: the second scan chosen in the scan list with "Peak Values"
    /// draws that scan's peaks; manual max-Y first holds the shown maximum and then takes the
    /// entered one, and Reset shows all bands with an automatic maximum again.
    /// </summary>
    [Fact]
    public void ScanChartShowsTheChosenScansPeaksWithAManualMaximumUntilReset()
    {
        var chart = new CartesianChart();
        var scanPlot = new ScanPlot(chart, new HScrollBar());

        scanPlot.PlotData(DataSet(1, 1000, 2), DataTypes.Peak, 1);
        Assert.Equal(new[] { 0.0, 2 * Rms(0, 1), 2 * Rms(1, 1), 2 * Rms(2, 1) }, Values(chart, 0).Take(4));
        Assert.Equal((0.0, 3.0), (chart.AxisX[0].MinValue, chart.AxisX[0].MaxValue));
        Assert.Equal("1 GHz", chart.AxisX[0].LabelFormatter(2));

        scanPlot.SetManualAxisYScaling(true);
        Assert.Equal(2 * Rms(2, 1), chart.AxisY[0].MaxValue);
        scanPlot.RescalePlot(2.5);
        Assert.Equal(2.5, chart.AxisY[0].MaxValue);

        scanPlot.ResetZoom();
        Assert.Equal((0.0, 3.0, double.NaN), (chart.AxisX[0].MinValue, chart.AxisX[0].MaxValue, chart.AxisY[0].MaxValue));
    }
}
