/*
 * Connects a WinForms time-series chart of logger measurements to the controls around it.
 * DisplayPlot builds a checkable band list with an ALL BANDS row, one row per band and a Marker
 * row. It then plots every band and fills the time pickers. After that, control events update
 * shared state (the selected band indices and the two total flags) and most of them call
 * PlotTimeData. PlotTimeData fetches logger data from the data manager, builds optional totals and
 * passes everything to TimePlot. The chart reports back through events for the wait cursor, the Y
 * maximum and the hovered datum, and messages and tooltips go out as events for the hosting view
 * to display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvteLin;
using SyriroUtilities;

namespace ExpoMRF4Utility
{
    public class TimePlotPresenter : ITimePlotPresenter
    {
        

        /// <summary>
        /// Zero-based indices of the bands whose rows are checked, kept in ascending order. It
        /// stays null until SetUpFrequencyList runs, so DisplayPlot must run before any path that
        /// plots or edits the selection.
        /// </summary>
        private List<int> _selectedBandIndices;
        /// <summary>
        /// Mirrors ShowTotalCheckBox and is read by CreateTotalSumData to decide whether a total
        /// over all bands is computed.
        /// </summary>
        private bool _shouldDisplayTotalForAllBands = false;
        /// <summary>
        /// Mirrors ShowTotalSelectedCheckBox; while true, a change to the band selection forces a
        /// full replot instead of a visibility toggle.
        /// </summary>
        private bool _shouldDisplayTotalForSelectedBands = false;

        private readonly IDataManager _dataManager;
        private readonly TimePlotControls _controls;
        private readonly TimePlot _timePlot;
        private const int _cDecimalsPrecision = 3;
        /// <summary>
        /// 36000 ms is 36 seconds; a longer sample interval makes the six-minute-average warning
        /// label visible.
        /// </summary>
        private const double _cMaxToleratedSampleInterval_ms = 36000;

        public DateTime MinStartDateTime => _timePlot.MinStartDateTime;
        public DateTime MaxStopDateTime => _timePlot.MaxStopDateTime;

        public IMeasurementDataSet MeasurementDataSet { get; set; }

        /// <summary>
        /// Sets the band list to detail view with checkboxes and creates the chart. Event wiring
        /// comes last, so no handler runs during this setup.
        /// </summary>
        public TimePlotPresenter(IDataManager dataManager, TimePlotControls timePlotControls)
        {
            _dataManager = dataManager;
            _controls = timePlotControls;
            _timePlot = new TimePlot(_controls.CartesianChart, _controls.HScrollBar);

            _controls.FrequencyListView.View = View.Details;
            _controls.FrequencyListView.CheckBoxes = true;
            _timePlot.InitDefaultAxis();

            InitializeEvents();
        }

        private void InitializeEvents()
        {
            // The wait cursor is switched on in PlotTimeData just before plotting and switched off
            // only when the chart reports it is ready.
            _timePlot.ChartsAreReady += (s, e) => { UseWaitCursor?.Invoke(this, false); };
            _timePlot.CurrentDatumPointInfo += TimePlot_CurrentDatumPointInfo;
            _timePlot.ChartMaxValueUpdated += TimePlot_ChartMaxValueUpdated;
            _timePlot.MouseLeavesChartArea += (s, e) => { MouseLeavesChartArea?.Invoke(s, e); };
            _timePlot.ShowMessageBox += (sender, message) => { ShowMessageBox?.Invoke(sender, message); };

            // From here on, each control change either updates the presenter's state and replots,
            // or forwards a request straight to the chart.
            _controls.ShowTotalCheckBox.CheckedChanged += DisplayTotalCheckBox_CheckedChanged;
            _controls.ShowTotalSelectedCheckBox.CheckedChanged += DisplayTotalSelectedCheckBox_CheckedChanged;
            _controls.TimeSelectionOverrideCheckBox.CheckedChanged += TimeSelectionOverrideCheckBox_CheckedChanged;
            _controls.TimeSelectionStartDatePicker.ValueChanged += ApplyTimeSelection;
            _controls.TimeSelectionStartTimePicker.ValueChanged += ApplyTimeSelection;
            _controls.TimeSelectionStopDatePicker.ValueChanged += ApplyTimeSelection;
            _controls.TimeSelectionStopTimePicker.ValueChanged += ApplyTimeSelection;
            _controls.DisplayQualityComboBox.SelectedIndexChanged += PlotQualityComboBox_SelectedIndexChanged;
            _controls.DataTypeComboBox.SelectedValueChanged += DataTypeComboBox_SelectedValueChanged;
            _controls.ManualMaxYCheckBox.CheckedChanged += ManualMaxYCheckBox_CheckedChanged;
            _controls.ManualMaxYNumericUpDown.ValueChanged += ManualMaxYNumericUpDown_ValueChanged;
            _controls.ResetButton.Click += ResetButton_Click;

            _controls.RawDataWarningLabel.MouseHover += RawDataWarningLabel_MouseHover;
            _controls.IntervalLengthWarningLabel.MouseHover += IntervalLengthWarningLabel_MouseHover;
            _controls.ShowTotalsInfoTab.MouseHover += DisplayTotalsInfoTab_MouseHover;
            _controls.ManualAxisYInfoTab.MouseHover += YAxisAutoscaleInfoTab_MouseHover;
            _controls.TimeSelectionInfoTab.MouseHover += TimeSelectionInfoTab_MouseHover;
        }

        /// <summary>
        /// In autoscale mode the chart's new maximum is copied into the numeric box; that box's own
        /// handler returns early because the checkbox is unchecked. In manual mode the user's value
        /// is re-applied, so a fresh plot keeps the chosen Y limit.
        /// </summary>
        private void TimePlot_ChartMaxValueUpdated(object sender, double timePlotMaxValue)
        {
            if (!_controls.ManualMaxYCheckBox.Checked)
            {
                _controls.ManualMaxYNumericUpDown.Value = (decimal)timePlotMaxValue;
            }
            else
            {
                _timePlot.RescalePlot((double)_controls.ManualMaxYNumericUpDown.Value);
            }
        }

        /// <summary>
        /// Drops the data set, empties the band list and chart, and greys out the controls;
        /// DisplayPlot also calls this before throwing on empty data.
        /// </summary>
        public void ClearPlot()
        {
            MeasurementDataSet = null;
            _controls.FrequencyListView.Clear();
            _timePlot.ClearPlots();
            EnableControls(false);
        }

        public void EnableControls(bool enabled)
        {
            _timePlot.EnableControls(enabled);
            _controls.FrequencyListView.Enabled = enabled;
            _controls.DataTypeLabel.Enabled = enabled;
            _controls.DisplayQualityLabel.Enabled = enabled;
            _controls.ManualMaxYCheckBox.Enabled = enabled;
            _controls.DataTypeComboBox.Enabled = enabled;
            _controls.ResetButton.Enabled = enabled;
            _controls.DisplayQualityComboBox.Enabled = enabled;
            _controls.TimeSelectionOverrideCheckBox.Enabled = enabled;
            _controls.ShowTotalCheckBox.Enabled = enabled;
            _controls.ShowTotalSelectedCheckBox.Enabled = enabled;
        }

        /// <summary>
        /// Throws after clearing when there is no data set or it has no logger samples. The band
        /// list must be rebuilt first because that resets _selectedBandIndices to every band before
        /// PlotTimeData reads it.
        /// </summary>
        public void DisplayPlot()
        {
            if (MeasurementDataSet is null || MeasurementDataSet.LoggerDataSet.Count == 0)
            {
                ClearPlot();
                throw new NoDataAvailable_Exceptions("No logger samples available to be plotted on the timeline chart!");
            }
            SetUpFrequencyList(MeasurementDataSet);
            PlotTimeData(MeasurementDataSet, _selectedBandIndices);
            UpdateTimeSelectionBox(MeasurementDataSet.StartTime, MeasurementDataSet.StopTime);
            EnableControls(true);
        }

        /// <summary>
        /// Puts the pickers back to the chart's full range and replots with the current band
        /// selection; the pickers' handlers stay detached while their values are set.
        /// </summary>
        public void ResetTimeSelectionControls()
        {
            UpdateTimeSelectionBox(MinStartDateTime, MaxStopDateTime);
            PlotTimeData(MeasurementDataSet, _selectedBandIndices);
        }

        /// <summary>
        /// List layout: row 0 is ALL BANDS, rows 1 to N are bands 0 to N-1, and row N+1 is Marker.
        /// For example, 3 bands give rows 0 to 4, with Marker at row 4. ItemCheck is detached while
        /// rebuilding and reattached at the end, so building the list does not run the selection
        /// logic. Every band starts out checked.
        /// </summary>
        private void SetUpFrequencyList(IMeasurementDataSet measurementDataSet)
        {
            _controls.FrequencyListView.Clear();
            _controls.FrequencyListView.Columns.Add("#", 45, HorizontalAlignment.Left);
            _controls.FrequencyListView.Columns.Add("Band Name", 100, HorizontalAlignment.Left);
            _controls.FrequencyListView.Columns.Add("Frequency [MHz]", 130, HorizontalAlignment.Left);
            _controls.FrequencyListView.ItemCheck -= TimePlotFrequencyListView_ItemCheck;

            // Resets the selection to all bands, e.g. 3 bands give [0, 1, 2], matching the rows
            // checked below.
            _selectedBandIndices = Enumerable.Range(0, measurementDataSet.AllLoggerBands.Count).ToList();
            var totalBandItem = new ListViewItem("-");
            totalBandItem.SubItems.Add("ALL BANDS");
            totalBandItem.SubItems.Add("---");
            AddItemToTimePlotFrequencyListView(totalBandItem);

            for (int index = 0; index < measurementDataSet.AllLoggerBands.Count; index++)
            {
                var bandName = BandName(measurementDataSet.AllLoggerBands.Select(band => band.BandName).ToList(), index);
                var item = new ListViewItem((index + 1).ToString());
                item.SubItems.Add(bandName);
                // Converts kHz to MHz, e.g. 947500 kHz is shown as "947.5 MHz".
                item.SubItems.Add((measurementDataSet.AllLoggerBands[index].CenterFrequency_kHz / 1000f).ToString() + " MHz");
                AddItemToTimePlotFrequencyListView(item);
            }

            // The Marker row is added directly rather than through
            // AddItemToTimePlotFrequencyListView, so it is not pre-checked.
            var markerItem = new ListViewItem("---");
            markerItem.SubItems.Add("Marker");
            _controls.FrequencyListView.Items.Add(markerItem);
            _controls.FrequencyListView.Items[_controls.FrequencyListView.Items.Count - 1].Selected = false;
            _controls.FrequencyListView.ItemCheck += TimePlotFrequencyListView_ItemCheck;
        }

        private void AddItemToTimePlotFrequencyListView(ListViewItem listViewItem)
        {
            listViewItem.Selected = false;
            listViewItem.Checked = true;
            _controls.FrequencyListView.Items.Add(listViewItem);
        }

        private string BandName(List<string> bandNames, int bandIndex)
        {
            if (bandNames.Count == 0 || bandNames.Count < bandIndex) return "-";
            return bandNames[bandIndex];
        }

        /// <summary>
        /// Maps a row to its action. Row 0 toggles every other row, rows past the last band drive
        /// the marker flags, and the rest map to band index row - 1. Errors while updating a band
        /// are shown as a message, and the check change still goes ahead.
        /// </summary>
        private void TimePlotFrequencyListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.Index == 0)
            {
                ToggleAllBands(ref e);
                return;
            }

            // Example: with 3 bands, row 2 is band 1 and row 4 gives band index 3, which is at
            // least the band count, so it is the Marker row.
            var bandIndex = e.Index - 1;
            if (bandIndex >= MeasurementDataSet.AllLoggerBands.Count)
            {
                DisplayMarkerFlags(ref e);
                return;
            }

            try
            {
                UpdateSelectedBandIndices(bandIndex, e.NewValue == CheckState.Checked);
                UpdatePlotForNewSelectedBandIndices(bandIndex, e.NewValue == CheckState.Checked);
            }
            catch (Exception ex)
            {
                ShowMessageBox?.Invoke(this, ex.Message);
            }
        }

        /// <summary>
        /// Acts only on a real state change. If toggling fails, setting NewValue back to
        /// CurrentValue cancels the check on the ALL BANDS row.
        /// </summary>
        private void ToggleAllBands(ref ItemCheckEventArgs e)
        {
            try
            {
                if (e.NewValue != e.CurrentValue)
                {
                    ToggleAllBandsSelection(e.NewValue == CheckState.Checked);
                }
            }
            catch (Exception ex)
            {
                ShowMessageBox?.Invoke(this, ex.Message);
                e.NewValue = e.CurrentValue;
            }
        }

        /// <summary>
        /// As with ALL BANDS, a failure reverts the Marker row's check by restoring CurrentValue.
        /// </summary>
        private void DisplayMarkerFlags(ref ItemCheckEventArgs e)
        {
            try
            {
                _timePlot.DisplayMarkerFlags(e.NewValue == CheckState.Checked);
            }
            catch (Exception ex)
            {
                ShowMessageBox?.Invoke(this, ex.Message);
                e.NewValue = e.CurrentValue;
            }
        }

        /// <summary>
        /// Starts at row 1 and runs to the last row, so the Marker row is toggled along with the
        /// bands. Only rows whose state differs are set, and each set raises ItemCheck again, which
        /// updates that band individually.
        /// </summary>
        private void ToggleAllBandsSelection(bool isNewValueChecked)
        {
            for (int index = 1; index < _controls.FrequencyListView.Items.Count; index++)
            {
                if (_controls.FrequencyListView.Items[index].Checked != isNewValueChecked)
                    _controls.FrequencyListView.Items[index].Checked = isNewValueChecked;
            }
        }

        /// <summary>
        /// Adding re-sorts the list so it stays in ascending order, e.g. adding 1 to [0, 2] gives
        /// [0, 1, 2]. Removing takes out the first matching entry.
        /// </summary>
        private void UpdateSelectedBandIndices(int zeroBasedIndex, bool isVisible)
        {
            if (isVisible)
            {
                _selectedBandIndices.Add(zeroBasedIndex);
                _selectedBandIndices.Sort();
            }
            else
            {
                _selectedBandIndices.Remove(zeroBasedIndex);
            }
        }

        /// <summary>
        /// The selected-total checkbox is enabled only when some band is selected and the data type
        /// is not Peak. Without a selected-band total, only the series visibility changes and
        /// nothing is replotted. With it, the total depends on the selection, so the plot is
        /// redrawn. When the selection becomes empty, the total checkbox is unchecked instead, and
        /// its handler replots.
        /// </summary>
        private void UpdatePlotForNewSelectedBandIndices(int zeroBasedIndex, bool isVisible)
        {
            if (DataTypes.Parse(_controls.DataTypeComboBox.SelectedIndex) != DataTypes.Peak)
                _controls.ShowTotalSelectedCheckBox.Enabled = _selectedBandIndices.Count > 0;

            if (!_shouldDisplayTotalForSelectedBands)
                _timePlot.ChangeVisibilityForSeries(zeroBasedIndex, isVisible);
            else
            {
                if (_selectedBandIndices.Count == 0)
                    _controls.ShowTotalSelectedCheckBox.Checked = false;
                else
                    PlotTimeData(MeasurementDataSet, _selectedBandIndices);
            }
        }

        /// <summary>
        /// Returns without plotting when the data manager has no logger data for the set.
        /// Resolution and data type come from the combo boxes on every call, so each caller gets
        /// the current settings.
        /// </summary>
        private void PlotTimeData(EvteLin.IMeasurementDataSet measurementDataSet, List<int> selectedBandIndices)
        {
            var loggerDataOrNull = _dataManager.FindLoggerDataFor(measurementDataSet);
            if (loggerDataOrNull == null) return;

            var chartResolution = ChartResolutions.Parse(_controls.DisplayQualityComboBox.SelectedItem.ToString());
            var dataType = DataTypes.Parse(_controls.DataTypeComboBox.SelectedIndex);

            // A six-minute average needs more than one value in the first band's array; otherwise
            // the user is told and the data type falls back to index 0.
            if (dataType == DataTypes.SixMinuteAverage)
            {
                if (loggerDataOrNull.Value.SixMinuteAveragePerBand == null ||
                    loggerDataOrNull.Value.SixMinuteAveragePerBand.First().Length <= 1)
                {
                    HandleSixMinuteAverageError();
                    return;
                }
            }

            var totalSumData = CreateTotalSumData(loggerDataOrNull.Value, selectedBandIndices, dataType, _shouldDisplayTotalForAllBands, _shouldDisplayTotalForSelectedBands);

            UseWaitCursor?.Invoke(this, true);
            // TimePlot receives the raw per-band data, the optional totals and the selected
            // indices, and draws the chart.
            _timePlot.PlotData(loggerDataOrNull.Value, totalSumData, selectedBandIndices, dataType, chartResolution);

            UpdateWarningTextBoxes(loggerDataOrNull.Value.IsCalibrated, measurementDataSet.SampleInterval_ms, dataType);
        }

        /// <summary>
        /// Setting SelectedIndex raises the combo box's change handler, which replots using the
        /// first data type.
        /// </summary>
        private void HandleSixMinuteAverageError()
        {
            ShowMessageBox?.Invoke(this, "Not enough datum points to compute six minute average.");
            _controls.DataTypeComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Picks the per-band series for the data type and keeps those whose position is in the
        /// selection. For example, with 4 bands and selection [0, 2], bands 0 and 2 feed the
        /// selected total. Each requested total is computed with 3 decimals, and a total that is
        /// not requested stays null.
        /// </summary>
        private TotalSumData CreateTotalSumData(LoggerData loggerData, List<int> selectedBandIndices, DataType dataType, bool shouldDisplayTotalForAllBands, bool shouldDisplayTotalForSelectedBands)
        {
            var dataForAllBands = loggerData.ValuesForDataType(dataType);
            var dataForSelectedBands = dataForAllBands
                .Where((_, index) => selectedBandIndices.Contains(index))
                .ToList();

            var totalForSelectedBands = _shouldDisplayTotalForSelectedBands ? DataInterpreter.ComputeTotalForBands(dataForSelectedBands, _cDecimalsPrecision) : null;
            var totalForAllBands = _shouldDisplayTotalForAllBands ? DataInterpreter.ComputeTotalForBands(dataForAllBands, _cDecimalsPrecision) : null;
            return new TotalSumData(totalForAllBands, totalForSelectedBands, shouldDisplayTotalForAllBands, shouldDisplayTotalForSelectedBands);

        }

        /// <summary>
        /// Example: with six-minute average selected, a 60000 ms interval shows the interval
        /// warning and 30000 ms does not; the raw-data label follows the calibration flag.
        /// </summary>
        private void UpdateWarningTextBoxes(bool dataIsCalibrated, double sampleInterval_ms, DataType dataType)
        {
            _controls.RawDataWarningLabel.Visible = !dataIsCalibrated;
            _controls.IntervalLengthWarningLabel.Visible = dataType == DataTypes.SixMinuteAverage && sampleInterval_ms > _cMaxToleratedSampleInterval_ms;
        }

        /// <summary>
        /// The four pickers' ApplyTimeSelection handlers are removed while their values are set, so
        /// filling them does not validate and apply a half-updated range four times; they are
        /// re-added afterwards. A new delegate for the same method and target matches the attached
        /// one, so removal works.
        /// </summary>
        private void UpdateTimeSelectionBox(DateTime startTime, DateTime stopTime)
        {
            var eventHandler = new EventHandler(ApplyTimeSelection);
            _controls.TimeSelectionStartDatePicker.ValueChanged -= eventHandler;
            _controls.TimeSelectionStartTimePicker.ValueChanged -= eventHandler;
            _controls.TimeSelectionStopDatePicker.ValueChanged -= eventHandler;
            _controls.TimeSelectionStopTimePicker.ValueChanged -= eventHandler;

            _controls.TimeSelectionStartDatePicker.Value = startTime;
            _controls.TimeSelectionStartTimePicker.Value = startTime;
            _controls.TimeSelectionStopDatePicker.Value = stopTime;
            _controls.TimeSelectionStopTimePicker.Value = stopTime;

            _controls.TimeSelectionStartDatePicker.ValueChanged += eventHandler;
            _controls.TimeSelectionStartTimePicker.ValueChanged += eventHandler;
            _controls.TimeSelectionStopDatePicker.ValueChanged += eventHandler;
            _controls.TimeSelectionStopTimePicker.ValueChanged += eventHandler;
        }

        /// <summary>
        /// Throws when the start is before the data set's start, the stop is after its stop, or the
        /// stop is before the start. Equal boundaries pass; for example, a 10:00 to 12:00 set
        /// accepts 10:00 to 10:00 but rejects 09:59 to 11:00.
        /// </summary>
        private void ValidateRequestedDateTimeRange(IMeasurementDataSet measurementDataSet, DateTime requestedStartTime, DateTime requestedStopTime)
        {
            var startDiff = requestedStartTime - measurementDataSet.StartTime;
            var stopDiff = measurementDataSet.StopTime - requestedStopTime;
            var totalDiff = requestedStopTime - requestedStartTime;

            if (startDiff.TotalSeconds < 0 ||
               stopDiff.TotalSeconds < 0 ||
               totalDiff.TotalSeconds < 0)
                throw new ArgumentOutOfRangeException("Manual Start/End Time", "Requested date/time is out of range! Start and end time will be reset to default values.");
        }

        /// <summary>
        /// The selected-total box is only touched when bands are selected. Disabling also unchecks
        /// both total boxes, and their handlers then clear the flags and replot.
        /// </summary>
        private void EnableDisplayTotalControls(bool enabled)
        {
            _controls.ShowTotalCheckBox.Enabled = enabled;
            if (_selectedBandIndices.Count > 0)
                _controls.ShowTotalSelectedCheckBox.Enabled = enabled;

            if (!enabled)
            {
                _controls.ShowTotalCheckBox.Checked = false;
                _controls.ShowTotalSelectedCheckBox.Checked = false;
            }
        }

        //----------------------------------------------------------------
        // Events
        //----------------------------------------------------------------

        public event EventHandler<string> DisplayCurrentDatumPointInfo;
        /// <summary>
        /// These events let the hosting view show datum info, tooltips, messages and the wait
        /// cursor, and react when the mouse leaves the chart.
        /// </summary>
        public event EventHandler<ToolTipEventArgs> DisplayTooltipAtControl;
        public event EventHandler MouseLeavesChartArea;
        public event EventHandler<string> ShowMessageBox;
        public event EventHandler<bool> UseWaitCursor;

        //----------------------------------------------------------------
        // Eventhandlers
        //----------------------------------------------------------------

        private void TimePlot_CurrentDatumPointInfo(object sender, (int seriesIndex, string message) values)
        {
            var bandIndex = values.seriesIndex;
            if (bandIndex > MeasurementDataSet.AllLoggerBands.Count)
                return;

            BandListView_SetAllSelectionsToValue(false);
            _controls.FrequencyListView.Items[bandIndex + 1].Selected = true;
            DisplayCurrentDatumPointInfo?.Invoke(this, values.message);
        }

        private void BandListView_SetAllSelectionsToValue(bool newValue)
        {
            for (int index = 1; index < _controls.FrequencyListView.Items.Count; index++)
                _controls.FrequencyListView.Items[index].Selected = newValue;
        }

        /// <summary>
        /// Enables or disables the pickers to match the checkbox, resets them to the chart's full
        /// range and replots. Mouse zoom on the X axis is turned off while the manual selection is
        /// active.
        /// </summary>
        private void TimeSelectionOverrideCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            var newValue = _controls.TimeSelectionOverrideCheckBox.Checked;
            _controls.TimeSelectionStartDatePicker.Enabled = newValue;
            _controls.TimeSelectionStartTimePicker.Enabled = newValue;
            _controls.TimeSelectionStopDatePicker.Enabled = newValue;
            _controls.TimeSelectionStopTimePicker.Enabled = newValue;
            _controls.TimeSelectionStartLabel.Enabled = newValue;
            _controls.TimeSelectionStopLabel.Enabled = newValue;

            UpdateTimeSelectionBox(_timePlot.MinStartDateTime, _timePlot.MaxStopDateTime);
            PlotTimeData(MeasurementDataSet, _selectedBandIndices);

            _timePlot.EnableZoomAxisX(!newValue);
        }

        /// <summary>
        /// Combines the date of each date picker with the time of its time picker, truncated to
        /// whole seconds. A range outside the data set is reported and the pickers are reset to the
        /// set's range, with their handlers detached so no loop occurs. Any other error is shown
        /// with its stack trace.
        /// </summary>
        private void ApplyTimeSelection(object sender, EventArgs e)
        {
            if (!(MeasurementDataSet is null))
            {
                var startTime = new DateTime(
                    _controls.TimeSelectionStartDatePicker.Value.Year,
                    _controls.TimeSelectionStartDatePicker.Value.Month,
                    _controls.TimeSelectionStartDatePicker.Value.Day,
                    _controls.TimeSelectionStartTimePicker.Value.Hour,
                    _controls.TimeSelectionStartTimePicker.Value.Minute,
                    _controls.TimeSelectionStartTimePicker.Value.Second
                    );
                var stopTime = new DateTime(
                    _controls.TimeSelectionStopDatePicker.Value.Year,
                    _controls.TimeSelectionStopDatePicker.Value.Month,
                    _controls.TimeSelectionStopDatePicker.Value.Day,
                    _controls.TimeSelectionStopTimePicker.Value.Hour,
                    _controls.TimeSelectionStopTimePicker.Value.Minute,
                    _controls.TimeSelectionStopTimePicker.Value.Second
                    );

                try
                {
                    ValidateRequestedDateTimeRange(MeasurementDataSet, startTime, stopTime);
                    _timePlot.SetStartAndStopDateTime(startTime, stopTime);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    ShowMessageBox?.Invoke(this, ex.Message);
                    UpdateTimeSelectionBox(MeasurementDataSet.StartTime, MeasurementDataSet.StopTime);
                }
                catch (Exception ex)
                {
                    ShowMessageBox?.Invoke(this, ex.Message + "\n\n" + ex.StackTrace);
                }
            }
            else
            {
                ShowMessageBox?.Invoke(this, "No data set added to plot yet!");
            }
        }

        /// <summary>
        /// Both total checkboxes store their state and replot, because totals are only built inside
        /// PlotTimeData.
        /// </summary>
        private void DisplayTotalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _shouldDisplayTotalForAllBands = _controls.ShowTotalCheckBox.Checked;
            PlotTimeData(MeasurementDataSet, _selectedBandIndices);
        }

        private void DisplayTotalSelectedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _shouldDisplayTotalForSelectedBands = _controls.ShowTotalSelectedCheckBox.Checked;
            PlotTimeData(MeasurementDataSet, _selectedBandIndices);
        }

        /// <summary>
        /// Writing the chart's current maximum into the box when switching to manual raises the
        /// box's ValueChanged handler, so the plot is rescaled to that same value first.
        /// </summary>
        private void ManualMaxYCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            var newValue = _controls.ManualMaxYCheckBox.Checked;
            _controls.ManualMaxYNumericUpDown.Enabled = newValue;
            _timePlot.SetManualAxisYScaling(newValue);
            _controls.ManualMaxYNumericUpDown.Value = (decimal)_timePlot.ActualMaxY;
        }

        /// <summary>
        /// Ignored in autoscale mode; errors here are shown directly in a message box rather than
        /// through ShowMessageBox.
        /// </summary>
        private void ManualMaxYNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!_controls.ManualMaxYCheckBox.Checked)
                return;
            try
            {
                _timePlot.RescalePlot((double)_controls.ManualMaxYNumericUpDown.Value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilding the list reselects every band. Unchecking the Y and time-override boxes runs
        /// their handlers, and the override handler already replots once before zoom is reset and
        /// the final replot runs.
        /// </summary>
        private void ResetButton_Click(object sender, EventArgs e)
        {
            SetUpFrequencyList(MeasurementDataSet);
            _controls.ManualMaxYCheckBox.Checked = false;
            _controls.TimeSelectionOverrideCheckBox.Checked = false;

            _timePlot.ResetZoom();
            PlotTimeData(MeasurementDataSet, _selectedBandIndices);
        }

        /// <summary>
        /// Only the chart's resolution is changed here; no data is refetched through PlotTimeData.
        /// </summary>
        private void PlotQualityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_timePlot is null) return;

            _timePlot.UpdateChartResolution(ChartResolutions.Parse(_controls.DisplayQualityComboBox.SelectedItem.ToString()));
        }

        /// <summary>
        /// Totals are offered only for data types other than Peak; leaving a non-Peak type unchecks
        /// both totals before the replot.
        /// </summary>
        private void DataTypeComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (MeasurementDataSet is null) return;

            var dataTypeComputesTotal = DataTypes.Parse(_controls.DataTypeComboBox.SelectedIndex) != DataTypes.Peak;

            EnableDisplayTotalControls(dataTypeComputesTotal);
            PlotTimeData(MeasurementDataSet, _selectedBandIndices);
        }

        private void IntervalLengthWarningLabel_MouseHover(object sender, EventArgs e)
        {
            DisplayTooltipAtControl?.Invoke(
                this,
                new ToolTipEventArgs(
                    "While it is allowed to calculate the six minute average for any measurement interval,accuracy, validity and significance of the displayed data is very low with too large\nmeasurement intervals. We thus advice shortening the measurment interval as much as possible, but certainly below 36 seconds.",
                    _controls.IntervalLengthWarningLabel
                )
            );
        }

        private void RawDataWarningLabel_MouseHover(object sender, EventArgs e)
        {
            DisplayTooltipAtControl?.Invoke(
                this,
                new ToolTipEventArgs(
                    "The plot currently displays uncalibrated (\"raw\") data. While this data is still proportional to the measured field strengths, no direct conclusions can be drawn from\nthese measurements and we strongly advise against interpreting them.\n\nIn case this was unintentionaly, please contact the manufacturer for help on calibratingyour device.",
                    _controls.RawDataWarningLabel
                )
            );
        }

        private void YAxisAutoscaleInfoTab_MouseHover(object sender, EventArgs e)
        {
            DisplayTooltipAtControl?.Invoke(
                this,
                new ToolTipEventArgs(
                    "When auto scale is activated, the maximum Y-value in the plot is always automaticall adjusted to the current data points visible.\n\nWhen auto scale is deactivated, use the slider on the left of the main plot to adjust the maximum Y-value manually.",
                    _controls.ManualAxisYInfoTab
                    )
                );
        }

        private void DisplayTotalsInfoTab_MouseHover(object sender, EventArgs e)
        {
            DisplayTooltipAtControl?.Invoke(
                this,
                new ToolTipEventArgs(
                    "These options will superimpose a separate \"Band\" with the values summed up across all (selected) bands - using a root mean sum.\n\nThis option is however not applicable for Peak values, since these would be statistically not representable and the Total would lose any physical relevance.",
                    _controls.ShowTotalsInfoTab
                    )
                );
        }

        private void TimeSelectionInfoTab_MouseHover(object sender, EventArgs e)
        {
            DisplayTooltipAtControl?.Invoke(
                this,
                new ToolTipEventArgs(
                    "The manual time selection will override the mouse controls witin the plot and insteadapply whatever values were chosen within these controls.\n\nPressing 'ESC' will reset the date and time selection boxes to their default values.\n\nIf values outside the data set's range are selected, the default values will be applied.",
                    _controls.TimeSelectionInfoTab
                    )
                );
        }
    }

    /// <summary>
    /// Carries tooltip text together with the control it should be shown at.
    /// </summary>
    public class ToolTipEventArgs : EventArgs
    {
        public string Message { get; }
        public Control Control { get; }

        public ToolTipEventArgs(string message, Control control)
        {
            Message = message;
            Control = control;
        }
    }

    /// <summary>
    /// Passed to TimePlot.PlotData. Each total array is null unless the matching display flag was
    /// set when it was built.
    /// </summary>
    public struct TotalSumData
    {
        public double[] TotalForAllBands { get; }
        public double[] TotalForSelectedBands { get; }
        public bool ShouldDisplayTotalForAllBands { get; }
        public bool ShouldDisplayTotalForSelectedBands { get; }

        public TotalSumData(double[] totalForAllBands, double[] totalForSelectedBands, bool shouldDisplayTotalForAllBands, bool shouldDisplayTotalForSelectedBands)
        {
            TotalForAllBands = totalForAllBands;
            TotalForSelectedBands = totalForSelectedBands;
            ShouldDisplayTotalForAllBands = shouldDisplayTotalForAllBands;
            ShouldDisplayTotalForSelectedBands = shouldDisplayTotalForSelectedBands;
        }
    }
}
