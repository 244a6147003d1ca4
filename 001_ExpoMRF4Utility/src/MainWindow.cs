/*
 * Runs the main window of a utility that finds measurement devices on serial ports, connects to
 * one, and loads, plots and saves the data sets they record. The constructor wires a device link,
 * packet handler and connector, then the data manager, scan plot and time-plot presenter, and
 * InitializeEvents subscribes to their events. Control flows from the Load handler into
 * SearchDevice, whose background search reports port IDs back through an event. ConnectDevice then
 * builds the device object, reads its status and calibration tables, and enables the device
 * buttons. Loaded sets live in the data manager, and LoadedDataSetsListView rows are rebuilt from
 * it in the same order, so a row index doubles as a data-manager index; several methods that may
 * be reached from other threads first re-invoke themselves on the UI thread.
 */
using EvteLin;
using NorviVex;
using NorviVex.DeviceLinkLayer;
using SyriroGenericConfigurations;
using SyriroUtilities;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ExpoMRF4Utility
{
    public partial class MainWindow : Form, ILockCodeRequestRelay
    {
        public const string CPasswordDeveloperMode = "asdf";
        /// <summary>
        /// Device object for the current connection. It is null while disconnected and is set back
        /// to null by ResetMainWindow or by a failed automatic connection, which
        /// AttemptAutomatedLongTermRecording tests.
        /// </summary>
        private IExpomRf4 _expomRf4;

        /// <summary>
        /// Data set whose scans feed the Spectrum Scans tab. It is set by SetMeasurementDataSets
        /// and after a scan run, and is null when the selected set has no scans or the list was
        /// cleared.
        /// </summary>
        private IMeasurementDataSet _scanMeasurementDataSet;
        /// <summary>
        /// Row index of the scan chosen in ScanListView, passed to the scan plot; it stays null
        /// until a scan row has been selected.
        /// </summary>
        private int? _selectedScanIndex;
        /// <summary>
        /// Chooses what ConnectButton_Click does: true means the button disconnects, false means it
        /// connects.
        /// </summary>
        private bool _expomConnected;
        private bool _developerMode;
        /// <summary>
        /// Set on the first device-ID report, so the automatic long-term recording attempt happens
        /// once per run rather than after every Refresh.
        /// </summary>
        private bool _automatedLongTermRecordingAttempted;
        /// <summary>
        /// Single tooltip shared by the plots and info tabs; each new tip removes or disposes the
        /// previous one before replacing it.
        /// </summary>
        private ToolTip _plotTooltip;
        private readonly int[] SOFTWARE_RELEASE = { 4, 4, 3, 5 }; //{Version number, SubVersion Number, Firmware Dependancy Number, Deprecated}
        private readonly string _comPresenterText = DeviceType.SyriroExpomRf4.PresentedText + " ";          // needed to display com port device before id
        /// <summary>
        /// Wraps the designer spinner; it is switched on when a search starts and off in
        /// ReceiveDeviceIds.
        /// </summary>
        private readonly TimedCircularProgressBar _searchDeviceProgressBar;
        private readonly IExpomPacketHandler _erf4PacketHandler;
        private readonly DeviceConnector _deviceConnector;
        private readonly IDeviceLink _deviceLink;
        private readonly IMeasurementDataSetParser _measurementDataSetParser;
        private readonly IScanPlot _scanPlot;
        private readonly ITimePlotPresenter _timePlotPresenter;
        private readonly IDataManager _dataManager;
        private readonly IDataPowerSwitcher _dataPowerSwitcher;
        private readonly LockCodeRequesterForm _lockCodeRequesterForm;
        /// <summary>
        /// Number of calibration tables the calibration manager window is opened with.
        /// </summary>
        private const int _cNumberOfCalibrationTables = 12;
        private const string _cDisconnectedLabelText = "Disconnected";
        private const string _cNoDeviceLabelText = "No device found.";
        /// <summary>
        /// Five placeholder lines, one per caption in DeviceInfoTitelLabel, shown whenever no
        /// device info is known.
        /// </summary>
        private const string _cDefaultDeviceInfoLabel = "--- \n--- \n--- \n--- \n---";
        /// <summary>
        /// Added to the cursor position in CursorPositionForTooltip so the tip appears below and
        /// right of the pointer rather than under it.
        /// </summary>
        private readonly Point _cursorTooltipOffset = new Point(15, 5);

        public MainWindow()
        {
            // Controls must exist before anything below runs, because the wrappers and presenters
            // take them as arguments.
            InitializeComponent();
            // The window itself is passed as the lock-code relay, so the link calls
            // RequestLockCode when a device asks for a code.
            _deviceLink = new DeviceLink(this);
            _erf4PacketHandler = new ExpomPacketHandler(_deviceLink);
            // Connector, packet handler and lock-code processor all work on this one link
            // instance, so connecting, requests and lock-code checks share the same port.
            _deviceConnector = new DeviceConnector(_deviceLink, _erf4PacketHandler); 
            _searchDeviceProgressBar = new TimedCircularProgressBar(SearchDeviceCircularProgressBar);
            _measurementDataSetParser = new MeasurementDataSetParser(Configurations.CultureInfo);
            _dataManager = new DataManager();
            _lockCodeRequesterForm = new LockCodeRequesterForm(new LockCodeProcessor((IDeviceLinkVerification)_deviceLink));
            // The switcher is used once at startup by InitializeDataPowerSwitcher and is later
            // handed to the long-term recorder.
            _dataPowerSwitcher = new DataPowerSwitcher(new CP210xFactory(Environment.Is64BitProcess));

            // Warning labels start hidden; GetCalibrationDataFromDevice shows the raw-data ones
            // when the device's calibration is invalid.
            TimePlotRawDataWarningLabel.Visible = false;
            TimePlotIntervalLengthWarningLabel.Visible = false;
            ScanPlotRawDataIndicatorLabel.Visible = false;

            LoadedDataSetsListView.View = View.Details;
            LoadedDataSetsListView.CheckBoxes = false;
            // A width of -2 makes each column size itself to its header text.
            LoadedDataSetsListView.Columns.Add("#", -2, HorizontalAlignment.Right);
            LoadedDataSetsListView.Columns.Add("Device ID", -2, HorizontalAlignment.Right);
            LoadedDataSetsListView.Columns.Add("Name", -2, HorizontalAlignment.Right);
            LoadedDataSetsListView.Columns.Add("# Logs", -2, HorizontalAlignment.Right);
            LoadedDataSetsListView.Columns.Add("# Scans", -2, HorizontalAlignment.Right);
            LoadedDataSetsListView.Columns.Add("Start Time", 112, HorizontalAlignment.Left);
            LoadedDataSetsListView.Columns.Add("End Time", 112, HorizontalAlignment.Left);
            LoadedDataSetsListView.Columns.Add("Interval (s)", 70, HorizontalAlignment.Left);
            // With the designer items Low, Medium, High and Highest, Count - 2 selects index 2,
            // "High".
            TimePlotDisplayQualityComboBox.SelectedIndex = TimePlotDisplayQualityComboBox.Items.Count - 2;

            // Add version for the utility (see also file properties)
            this.Text = Configurations.UtilityName;
            SoftwareNameLabel.Text = Configurations.UtilityName;
            ReleaseLabel.Text = "Release " + string.Format("{0}.{1}.{2}.{3}", SOFTWARE_RELEASE[0], SOFTWARE_RELEASE[1], SOFTWARE_RELEASE[2], SOFTWARE_RELEASE[3]);

            _scanPlot = new ScanPlot(ScanPlotBarChart, ScanPlotHScrollBar);

            var timePlotControls = new TimePlotControls(TimePlotCartesianChart, TimePlotHScrollBar, TimePlotRawDataWarningLabel, TimePlotIntervalLengthWarningLabel, 
                TimePlotFrequencyListView, TimePlotShowTotalCheckBox, TimePlotShowTotalSelectedCheckBox, TimePlotDisplayQualityComboBox, 
                TimePlotDisplayQualityLabel, TimePlotDataTypeSelector, TimePlotDataTypeLabel, TimePlotManualMaxYCheckBox, TimePlotManualMaxYNumericUpDown, 
                TimePlotManualTimeSelectionCheckBox, TimeSelectionStartDatePicker, TimeSelectionStartTimePicker, TimeSelectionStopDatePicker, 
                TimeSelectionStopTimePicker, TimePlotManualTimeSelectionStartLabel, TimePlotManualTimeSelectionStopLabel, 
                TimePlotManualMaxYInfoTab, TimePlotShowTotalsInfoTab, TimeSelectionInfoTab, TimePlotResetButton);

            // The presenter gets the shared data manager and every time-plot control, and from
            // here on it handles enabling and plotting them.
            _timePlotPresenter = new TimePlotPresenter(_dataManager, timePlotControls);
            // Subscriptions come after the connector, scan plot and presenter exist, because they
            // attach to those objects' events.
            InitializeEvents();
            InitializeDataPowerSwitcher();
        }

        private void InitializeEvents()
        {
            // The device-ID event leads to ReceiveDeviceIds. ConnectionUnexpectedlyTerminated
            // resets the window, which also starts a new search.
            _deviceConnector.ElleLixDeviceIdsReceived += ElleLixDeviceIdsReceived;
            _deviceConnector.DisplayMessage += DisplayMessage;
            _deviceConnector.ConnectionUnexpectedlyTerminated += TriggerResetMainWindow;

            _timePlotPresenter.DisplayCurrentDatumPointInfo += SelectedIndexOfTimePlotSeriesChanged;
            _timePlotPresenter.DisplayTooltipAtControl += DisplayTooltipAtControl;
            _timePlotPresenter.MouseLeavesChartArea += MouseLeavesChartArea;
            _timePlotPresenter.ShowMessageBox += DisplayMessage;
            _timePlotPresenter.UseWaitCursor += TimePlotPresenter_UseWaitCursor;

            // Scan plot events keep the manual max-Y box in step with the chart and show datum
            // tooltips.
            _scanPlot.BarChartMaxValueUpdated += ScanPlot_BarChartMaxValueUpdated;
            _scanPlot.CurrentDatumPointInfo += SelectedIndexOfScanPlotChanged;
            _scanPlot.MouseLeavesChartArea += MouseLeavesChartArea;
        }

        private void InitializeDataPowerSwitcher()
        {
            // The connection is initialized before IsAvailable is read; when no switcher is
            // available, startup continues without switching.
            _dataPowerSwitcher.InitializeConnection();
            if (!_dataPowerSwitcher.IsAvailable) return;
            _dataPowerSwitcher.SwitchToData();
        }
        /// <summary>
        /// Called by the device link through ILockCodeRequestRelay; returns the result of the
        /// lock-code dialog.
        /// </summary>
        public bool RequestLockCode()
        {
            return _lockCodeRequesterForm.OpenLockCodeVerificationUserInterface();
        }

        #region Main Window Form Control Events

        /// <summary>
        /// Puts the controls into much the same disconnected state that ResetMainWindow sets, then
        /// starts the first port search.
        /// </summary>
        private void MainWindowReplacement_Load(object sender, EventArgs e)
        {
            // Lets calibration files be dropped on the logo; see CompanyLogo_DragDrop.
            LogoPictureBox.AllowDrop = true;

            DeviceDataManagerButton.Enabled = false;

            DeviceTimeOutOfSyncLabel.Visible = false;
            DeviceTimeDeviationLabel.Visible = false;
            SyncButton.Visible = false;
            SyncButton.Enabled = false;

            LongTermRecorderToolStripMenuItem.Enabled = false;
            ErrorLogToolStripMenuItem.Enabled = false;
            CalibrationManagerToolStripMenuItem.Enabled = false;

            // KeyPreview lets the form see keys before the focused control, so the Ctrl+Shift+D
            // and Escape shortcuts in MainWindowReplacement_KeyDown work from anywhere in the
            // window.
            KeyPreview = true;

            RefreshButton.Enabled = true;
            ConnectButton.Text = "Connect";
            SerialStatusLabel.ForeColor = Color.Black;

            // Setting this index raises the scan combo's SelectedIndexChanged; with no data sets
            // loaded yet, that handler changes nothing.
            TimePlotDataTypeSelector.SelectedIndex = DataTypes.Rms.Index;
            ScanPlotDataTypeComboBox.SelectedIndex = DataTypes.Rms.Index;

            DeviceInfoLabel.Text = _cDefaultDeviceInfoLabel;

            ScanListView.View = View.Details;

            // Start the ExpoM communication
            SearchDevice();
        }

        /// <summary>
        /// Shows a wait cursor while the device readiness check blocks for up to timeout
        /// milliseconds.
        /// </summary>
        private void CheckIfDeviceIsReady(int timeout)
        {
            Cursor = Cursors.WaitCursor;
            _expomRf4.CheckIfDeviceIsReady(timeout);
            Cursor = Cursors.Default;
        }

        #endregion

        #region Device connection

        /// <summary>
        /// The search runs on a worker thread and reports back through ElleLixDeviceIdsReceived.
        /// ReceiveDeviceIds then re-enables Refresh and stops the spinner.
        /// </summary>
        private void SearchDevice()
        {
            // Refresh and Connect stay disabled until ReceiveDeviceIds re-enables Refresh and a
            // combo selection re-enables Connect.
            Cursor.Current = Cursors.WaitCursor;
            RefreshButton.Enabled = false;
            ConnectButton.Enabled = false;

            // The DataSource is cleared first because Items cannot be modified while the combo is
            // data-bound.
            if (ComDevicesComboBox.Items != null)
            {
                ComDevicesComboBox.DataSource = null;
                ComDevicesComboBox.Items.Clear();
            }

            // The call is fire-and-forget: this method returns at once, and the found IDs arrive
            // later through the device-ID event.
            Task.Run(() => _deviceConnector.InitiateSearchForDevicesAsync(DeviceType.SyriroExpomRf4));
            _searchDeviceProgressBar.ToggleRunning(true);
        }

        /// <summary>
        /// Runs once after the first port search. Without a saved recording config it does nothing;
        /// otherwise it connects without message boxes and opens the recorder in automatic mode.
        /// </summary>
        private void AttemptAutomatedLongTermRecording()
        {
            var recordingPropertiesConfigFile = SearchForLongTermRecordingConfig();
            // A missing or unreadable config file yields null, so normal interactive startup
            // continues.
            if (recordingPropertiesConfigFile == null) return;

            AutomaticallyConnectToDevice();
            // AutomaticallyConnectToDevice leaves _expomRf4 null when connecting failed, which
            // stops the attempt here.
            if (_expomRf4 == null) return;

            StartLongTermRecorder(recordingPropertiesConfigFile);
        }

        private RecordingPropertiesConfig SearchForLongTermRecordingConfig()
        {
            try
            {
                // Any failure while loading is mapped to null rather than shown to the user.
                return RecordingPropertiesConfigFileHandler.LoadFile(RecordingPropertiesConfigFileHandler.ConfigFileDirectory);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void AutomaticallyConnectToDevice()
        {
            // ConnectDevice marshals itself to the UI thread and runs synchronously through
            // Invoke, so _expomRf4 is settled when this returns.
            try { ConnectDevice(true); }
            catch (Exception) { _expomRf4 = null; }
        }

        /// <summary>
        /// Returns every device-related control to the disconnected state, drops the device object
        /// and starts a fresh port search. It runs on disconnect, on connection errors and when the
        /// connector reports an unexpected termination.
        /// </summary>
        private void ResetMainWindow()
        {
            // The termination event may arrive off the UI thread, so the call is re-run on it
            // through Invoke.
            if (InvokeRequired)
            {
                VoidDelegate method = ResetMainWindow;
                Invoke(method);
                return;
            }
            ScanPlotRunScanButton.Enabled = false;
            ScanPlotDataTypeComboBox.Enabled = false;
            DeviceDataManagerButton.Enabled = false;

            DeviceTimeOutOfSyncLabel.Visible = false;
            DeviceTimeDeviationLabel.Visible = false;
            SyncButton.Visible = false;
            SyncButton.Enabled = false;

            LongTermRecorderToolStripMenuItem.Enabled = false;
            ErrorLogToolStripMenuItem.Enabled = false;
            CalibrationManagerToolStripMenuItem.Enabled = false;

            ComDevicesComboBox.Enabled = true;
            RefreshButton.Enabled = true;
            SerialStatusLabel.Text = _cDisconnectedLabelText;
            SerialStatusLabel.ForeColor = Color.Black;
            ConnectButton.Text = "Connect";
            _expomConnected = false;
            DeviceInfoLabel.Text = _cDefaultDeviceInfoLabel;
            UpdateRecommendation.Visible = false;
            UpdateRecommendation.Enabled = false;
            _expomRf4 = null;
            // The rescan repopulates the port list, so after a reset the user picks a port again.
            SearchDevice();
        }

        /// <summary>
        /// Connects to the port chosen in ComDevicesComboBox and, if the device is accepted,
        /// switches the window to connected mode. With automatedConnection true, errors are not
        /// shown in message boxes and the keep-data question is skipped.
        /// </summary>
        private void ConnectDevice(bool automatedConnection = false)
        {
            if (InvokeRequired)
            {
                SingleInputDelegate<bool> method = ConnectDevice;
                Invoke(method, automatedConnection);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            ConnectButton.Enabled = false;
            SerialStatusLabel.Text = "Connecting...";
            SerialStatusLabel.Refresh();
            try
            {
                // Items are the prefix text plus a port number; removing the prefix leaves the
                // number, e.g. prefix plus "7" becomes "7" and then port 7. A null selection
                // throws here and is handled by the general catch, which resets the window.
                var portNumberString = ComDevicesComboBox.SelectedItem.ToString().Replace(_comPresenterText, "");
                _deviceConnector.ConnectToDevice(Convert.ToInt32(portNumberString));
            }
            catch (DeviceConnector_Exception_UnableToAccessDevice)
            {
                // if another device is running the utility and accesses the device at the same time
                ResetMainWindow();
                return;
            }
            catch (Exception exception)
            {
                if (!automatedConnection) MessageBox.Show(exception.Message);
                ResetMainWindow();
                return;
            }

            // The port is open from here, so the UI switches to connected before the firmware
            // check; a failed check below undoes this through ResetMainWindow.
            ComDevicesComboBox.Enabled = false;
            RefreshButton.Enabled = false;
            ConnectButton.Text = "Disconnect";
            ConnectButton.Enabled = true;
            _expomConnected = true;
            ErrorLogToolStripMenuItem.Enabled = true;
            CalibrationManagerToolStripMenuItem.Enabled = true;
            ScanPlotRunScanButton.Enabled = true;

            // InitializeExpomRf4 attaches the label events and runs the firmware compatibility
            // check, which reports a mismatch by throwing.
            try { _expomRf4 = InitializeExpomRf4(); }
            catch (IncompatibleFirmwareRelease_Exceptions incompatibleFirmwareReleaseException)
            {
                if (!automatedConnection) MessageBox.Show(incompatibleFirmwareReleaseException.Message);
                ResetMainWindow();
                return;
            }
            catch (NewerFirmwareExists_Exception)
            {
                // The reset comes first because ResetMainWindow hides UpdateRecommendation;
                // showing it afterwards keeps the notice visible.
                ResetMainWindow();
                UpdateRecommendation.Visible = true;
                UpdateRecommendation.Enabled = true;
                return;
            }
            UpdateRecommendation.Visible = false;
            
            try
            {
                // A failed status read is reported but does not abort the connection.
                _expomRf4.UpdateSystemStatusAndSettings();
                _expomRf4.UpdateApplicationStatus();
            }
            catch (Exception exception)
            {
                if(!automatedConnection) MessageBox.Show(exception.Message);
            }
            GetCalibrationDataFromDevice(_expomRf4);

            // Asked only on manual connections; answering No clears all loaded data and plots.
            if (LoadedDataSetsListView.Items.Count > 0 && !automatedConnection)            
            {
                var dialogResult = MessageBox.Show("Do you want to keep the data currently loaded into the" +
                                                   "\"Measurement Data\" list?",
                                                   "What to do with currently loaded data",
                                                   MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.No)
                {
                    ClearList();
                    _timePlotPresenter.EnableControls(false);
                }
            }

            // These are enabled last, so both stay off whenever an earlier step returned through
            // ResetMainWindow.
            DeviceDataManagerButton.Enabled = true;
            LongTermRecorderToolStripMenuItem.Enabled = true;
        }


        /// <summary>
        /// Reads the calibration tables and shows the raw-data labels on both tabs when they are
        /// not valid. Errors are only displayed; the connection stays open.
        /// </summary>
        private void GetCalibrationDataFromDevice(IExpomRf4 expomRf4)
        {
            try
            {
                expomRf4.CollectCalibrationTables();
                var displayCalibrationWarning = !expomRf4.CalibrationDataSet.CalibrationDataValid;
                TimePlotRawDataWarningLabel.Visible = displayCalibrationWarning;
                ScanPlotRawDataIndicatorLabel.Visible = displayCalibrationWarning;
            }
            catch (Exception exception) { MessageBox.Show(exception.Message + "\n\n" + exception.StackTrace); }
        }

        /// <summary>
        /// Builds the device object on the shared packet handler and link. If the firmware check
        /// throws, the object is never returned and ConnectDevice handles the exception.
        /// </summary>
        private IExpomRf4 InitializeExpomRf4()
        {
            IExpomRf4 expomRf4 = new ExpomRf4(_erf4PacketHandler, _deviceLink);
            expomRf4.UpdateDeviceInfoLabel += TriggerUpdateDeviceInfoLabel;
            expomRf4.UpdateSerialStatusLabel += UpdateSerialStatusLabelConnected;
            expomRf4.CheckFirmwareReleaseCompatibility();
            return expomRf4;
        }

        /// <summary>
        /// ListView.Clear removes columns as well as items, so the single date column is re-added
        /// on every rebuild. Rows follow the data set's scan order, which matches the scan index
        /// passed to the plot.
        /// </summary>
        private void UpdateScanList(IMeasurementDataSet measurementDataSet)
        {
            _scanPlot.ClearPlots();

            ScanListView.Clear();
            ScanListView.Columns.Add("Scan Date", 250, HorizontalAlignment.Left);

            foreach (var scanInMeasurementDataSet in measurementDataSet.ScanDataSet)
            {
                var scanDateString = scanInMeasurementDataSet.DateTime.ToString("yyyy-MM-dd HH:mm:ss");
                ScanListView.Items.Add(new ListViewItem(scanDateString));
            }
        }
        /// <summary>
        /// Enables or disables the scan tab's chart, list and controls together; the Run Scan
        /// button is not included, because its state follows the connection.
        /// </summary>
        private void EnableScanPlotControls(bool enabled)
        {
            ScanPlotBarChart.Enabled = enabled;
            ScanPlotManualMaxYCheckBox.Enabled = enabled;
            ScanPlotDataTypeComboBox.Enabled = enabled;
            ScanPlotDisplayTypeLabel.Enabled = enabled;
            ScanPlotResetButton.Enabled = enabled;
            ScanListView.Enabled = enabled;
        }
        /// <summary>
        /// Fills ScanListView from the data set, selects the first scan and plots it. It throws
        /// NoDataAvailable_Exceptions when there is nothing to show, and its callers catch that.
        /// </summary>
        private void DisplayScanBarPlot(IMeasurementDataSet measurmentDataSet)
        {
            if (measurmentDataSet == null || measurmentDataSet.ScanDataSet.Count == 0)
            {
                _scanPlot.ClearPlots();
                throw new NoDataAvailable_Exceptions("No logger samples available to be plotted on the spectrum scan chart!");
            }

            UpdateScanList(measurmentDataSet);

            if (ScanListView.Items.Count > 0)
            {
                // Selecting the row raises ScanListView_SelectedIndexChanged, which stores the
                // index and plots when a loaded data set row is selected.
                ScanListView.Items[0].Selected = true; // Selects the topmost scan
                ScanListView.Select();

                ScanPlotDataTypeComboBox.Enabled = true;
            }

            // A set with scans but no logger samples has nothing for the time line, so the scan
            // tab is brought forward.
            if (measurmentDataSet.LoggerDataSet.Count == 0)
            {
                ChartsAreaTabControl.SelectedIndex = 1;
            }
            EnableScanPlotControls(enabled: true);
            UpdateScanPlot(measurmentDataSet);
        }


        /// <summary>
        /// Requests one scan from the device and stores it as a new data set. It runs inside
        /// FrmWaitForm, and its errors are shown here rather than passed to the caller.
        /// </summary>
        private void RunScan()
        {
            // run scan and read measurements and save to list
            try
            {
                var packet = _erf4PacketHandler.Request(PacketIds.RequestScan.Id, null);
                // The acknowledgement packet is parsed before the scan result is awaited for up to
                // 20000 ms.
                _erf4PacketHandler.ParsePacketScanRequestAck(packet);

                // scan
                packet = _erf4PacketHandler.ReceivePacket(20000);
                var datumPoint = new MeasurementDatumPoint();
                _erf4PacketHandler.ParsePacket(packet, datumPoint, _expomRf4.CalibrationDataSet);
                // Start and stop are both the current time and the interval is 0, because the set
                // holds a single scan.
                IMeasurementDataSet scanDataSet = new MeasurementDataSet(_expomRf4.DeviceId, _expomRf4.SystemStatus.deviceName, DateTime.Now, DateTime.Now, 0)
                { CalibrationHasBeenComputed = _expomRf4.CalibrationDataSet.CalibrationDataValid };
                scanDataSet.AddSample(datumPoint);
                if (scanDataSet.ScanDataSet.Count > 0)
                {
                    // Copies the band settings of the one scan into AllScanBands, one entry per
                    // band.
                    for (var i = 0; i < scanDataSet.ScanDataSet[0].NumberOfBands; i++)
                        scanDataSet.AllScanBands.Add(scanDataSet.ScanDataSet[0].BandSettings[i]);

                    scanDataSet.AllScanBands.OrderBy(p => p.CenterFrequency_kHz);
                }

                // The rebuild below gives the new set a row after the existing ones.
                _dataManager.AddData(scanDataSet);
                UpdateLoadedDataSetsListView();
            }
            catch (TimeoutException) { MessageBox.Show("Timeout occurred requesting scan. Device didn't respond."); }
            catch (SerialClosed_Exceptions) { MessageBox.Show("Cannot run scan because the device is not connected!"); }
            catch (Exception exception) { MessageBox.Show("Unknown exception occurred while requesting scan. \n\n" + exception.Message); }
        }

        #endregion

        #region ScanPlot
        /// <summary>
        /// Plots the scan at _selectedScanIndex from the given set, with RMS or peak values chosen
        /// by the combo's index.
        /// </summary>
        private void UpdateScanPlot(IMeasurementDataSet measurementDataSet)
        {
            _scanPlot.PlotData(measurementDataSet, DataTypes.Parse(ScanPlotDataTypeComboBox.SelectedIndex), _selectedScanIndex);
        }

        /// <summary>
        /// When rows are loaded but none is selected, the last row is selected so that later
        /// ScanListView events pass their selection guard.
        /// </summary>
        private void ScanPlotDisplayTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (LoadedDataSetsListView.Items.Count > 0 && LoadedDataSetsListView.SelectedItems.Count == 0)
            {
                LoadedDataSetsListView.Items[LoadedDataSetsListView.Items.Count - 1].Selected = true;
            }

            if (ScanListView.SelectedItems.Count > 0)
                UpdateScanPlot(_scanMeasurementDataSet);
        }

        #endregion

        #region ScanList

        /// <summary>
        /// Scan selections are ignored while no loaded data set is selected; otherwise the chosen
        /// row index becomes the scan index and the plot is redrawn.
        /// </summary>
        private void ScanListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (LoadedDataSetsListView.SelectedItems.Count <= 0)
                return;

            if (ScanListView.SelectedIndices.Count > 0)
            {
                _selectedScanIndex = ScanListView.SelectedIndices[0];
            }

            UpdateScanPlot(_scanMeasurementDataSet);
        }

        #endregion

        #region Loaded Datasets List

        /// <summary>
        /// Delegate type used to marshal AddItemToLoadedDataSetsList to the UI thread.
        /// </summary>
        private delegate void ListViewItemDelegate(ListViewItem item);
        private void AddItemToLoadedDataSetsList(ListViewItem item)
        {
            if (LoadedDataSetsListView.InvokeRequired)
            {
                ListViewItemDelegate method = AddItemToLoadedDataSetsList;
                LoadedDataSetsListView.Invoke(method, item);
                return;
            }
            LoadedDataSetsListView.Items.Add(item);
        }
        /// <summary>
        /// Rebuilds every row from the data manager in its order, so row n shows
        /// MeasurementDataSets[n]. SetMeasurementDataSets, SaveCsvButton_Click and
        /// SaveKmlButton_Click rely on that mapping.
        /// </summary>
        private void UpdateLoadedDataSetsListView()
        {
            ClearLoadedDataSetsList();
            var j = 0;
            foreach (var measurementDataSet in _dataManager.MeasurementDataSets)
            {
                var item = new ListViewItem((j++).ToString());
                item.SubItems.Add(measurementDataSet.DeviceId.ToString());
                item.SubItems.Add(measurementDataSet.DeviceName);
                item.SubItems.Add(measurementDataSet.LoggerDataSet.Count().ToString());
                item.SubItems.Add(measurementDataSet.ScanDataSet.Count().ToString());
                item.SubItems.Add(measurementDataSet.StartTime.ToString());
                item.SubItems.Add(measurementDataSet.StopTime.ToString());
                // The interval is stored in milliseconds; for example, 2500 ms shows as 2.5.
                item.SubItems.Add((measurementDataSet.SampleInterval_ms / 1000d).ToString());
                AddItemToLoadedDataSetsList(item);
            }
        }

        private void ClearLoadedDataSetsList()
        {
            if (LoadedDataSetsListView.InvokeRequired)
            {
                VoidDelegate method = ClearLoadedDataSetsList;
                LoadedDataSetsListView.Invoke(method);
                return;
            }

            LoadedDataSetsListView.Items.Clear();
        }

        #endregion

        #region Update Labels etc

        /// <summary>
        /// Fills the port combo with the found IDs and ends the search UI; when no ID came back,
        /// the status label shows the no-device text.
        /// </summary>
        private void ReceiveDeviceIds(List<int> deviceIds)
        {
            if (InvokeRequired)
            {
                ListInputDelegate<int> method = ReceiveDeviceIds;
                Invoke(method, deviceIds);
                return;
            }

            if (ComDevicesComboBox.Items.Count > 0)
            {
                ComDevicesComboBox.DataSource = null;
                ComDevicesComboBox.Items.Clear();
            }

            // Each ID becomes prefix text plus the number, the form ConnectDevice parses back.
            // Binding raises SelectedIndexChanged, which enables Connect when an item is selected.
            ComDevicesComboBox.DataSource = deviceIds.Select(id => _comPresenterText + id.ToString()).ToList();
            ComDevicesComboBox.Enabled = true;
            SerialStatusLabel.Text = ComDevicesComboBox.Items.Count == 0 ? _cNoDeviceLabelText : _cDisconnectedLabelText;
            RefreshButton.Enabled = true;
            _searchDeviceProgressBar.ToggleRunning(false);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Rebuilds the five-line info text from the device status; a missing status leaves empty
        /// fields.
        /// </summary>
        private void UpdateDeviceInfoLabel()
        {
            if (InvokeRequired)
            {
                VoidDelegate method = UpdateDeviceInfoLabel;
                Invoke(method);
                return;
            }
            if (_expomRf4 == null) return;
            // The null-conditional comparisons treat a missing status as off or disconnected.
            var gpsState = _expomRf4.SystemStatus?.gps_enabled == true ? "on" : "off";
            var wifiConnectionStatus = _expomRf4.SystemStatus?.wifiConnected == true ? "connected" : "disconnected";
            var logCount = _expomRf4.ApplicationStatus?.NumberOfDatumPoints.ToString() ?? "";
            var batteryVoltageInMilliVolt = _expomRf4.SystemStatus?.BatteryVoltage_mV.ToString() ?? "";
            var percentPerMilliVolt = 0.2d;
            double percentOffset = -3600d * percentPerMilliVolt;
            // Linear map of 0.2 % per mV starting at 3600 mV: 3850 mV gives 0.2 * 3850 - 720 = 50
            // %. With no status, the value is -1.
            int batteryPercentage =
                _expomRf4.SystemStatus == null
                ? -1
                : Convert.ToInt32(percentPerMilliVolt * _expomRf4.SystemStatus.BatteryVoltage_mV + percentOffset);
            string batteryPercentageString;
            // The shown value reads 100 above 4100 mV and 0 below 3600 mV. With no status, both
            // comparisons are false, so the -1 from above is shown.
            if (_expomRf4.SystemStatus?.BatteryVoltage_mV > 4100) batteryPercentageString = "100";
            else if(_expomRf4.SystemStatus?.BatteryVoltage_mV < 3600) batteryPercentageString = "0";
            else batteryPercentageString = batteryPercentage.ToString();

            DeviceInfoLabel.Text = _expomRf4.DeviceId + "\n" +
                                   gpsState + "\n" +
                                   wifiConnectionStatus + "\n" +
                                   logCount + "\n" +
                                   batteryPercentageString + "% (" + batteryVoltageInMilliVolt + " mV)";

            // Without a status, TimeSpan.MinValue makes the deviation huge, so the out-of-sync
            // indicators are shown.
            TimeSpan timeDifference = _expomRf4.SystemStatus == null ? TimeSpan.MinValue : (_expomRf4.SystemStatus.DeviceSystemTime - DateTime.Now);
            // The threshold is 10 minutes in either direction: a device clock 15 minutes ahead or
            // behind shows the sync button.
            UpdateSyncDeviationIndicators(Math.Abs(timeDifference.TotalMinutes) > 10d);
        }

        private void UpdateSyncDeviationIndicators(bool timeDifferenceLargeEnough)
        {
            DeviceTimeOutOfSyncLabel.Visible = timeDifferenceLargeEnough;
            DeviceTimeDeviationLabel.Visible = timeDifferenceLargeEnough;
            SyncButton.Visible = timeDifferenceLargeEnough;
            SyncButton.Enabled = timeDifferenceLargeEnough;
        }

        /// <summary>
        /// Empties the data manager, the list, both plots and the scan list, and disables the scan
        /// controls; ConnectDevice also disables the time-plot controls after calling this.
        /// </summary>
        private void ClearList()
        {
            _dataManager.Clear();
            LoadedDataSetsListView.Items.Clear();
            _timePlotPresenter.ClearPlot();

            // Clear the Expom Scans
            _scanMeasurementDataSet = null;
            _scanPlot.ClearPlots();
            ScanListView.Clear();
            EnableScanPlotControls(false);
        }

        #endregion

        #region Delegate Event Actions

        /// <summary>
        /// Fills the port list first, then tries the automatic long-term recording on the first
        /// report only.
        /// </summary>
        private void ElleLixDeviceIdsReceived(object sender, DeviceIdsEventArgs deviceIds)
        {
            ReceiveDeviceIds(deviceIds.Value);
            if (_automatedLongTermRecordingAttempted) return;
            _automatedLongTermRecordingAttempted = true;
            AttemptAutomatedLongTermRecording();
        }

        private void DisplayMessage(object sender, string message)
        {
            MessageBox.Show(message);
        }

        private void MouseLeavesChartArea(object sender, EventArgs e)
        {
            // Clears the tooltip text when the pointer leaves a chart.
            _plotTooltip?.RemoveAll();
        }

        private void UpdateSerialStatusLabelConnected(object sender, string message)
        {
            UpdateSerialStatusLabel(message);
        }

        /// <summary>
        /// Used for connected-state messages from the device object, hence the green text;
        /// ResetMainWindow sets it back to black.
        /// </summary>
        private void UpdateSerialStatusLabel(string message)
        {
            if (InvokeRequired)
            {
                SingleInputDelegate<string> method = UpdateSerialStatusLabel;
                Invoke(method, message);
                return;
            }

            SerialStatusLabel.Text = message;
            SerialStatusLabel.ForeColor = Color.DarkGreen;
        }

        private void TriggerUpdateDeviceInfoLabel(object sender, EventArgs e) { UpdateDeviceInfoLabel(); }
        private void TriggerResetMainWindow(object sender, EventArgs e) { ResetMainWindow(); }

        private void SelectedIndexOfTimePlotSeriesChanged(object sender, string currentDatumPointInfo)
        {

            DisplayTooltipForMessage(currentDatumPointInfo);
        }

        /// <summary>
        /// Only one tooltip exists at a time. The previous one is disposed before a new one is shown
        /// for 5000 ms.
        /// </summary>
        private void DisplayTooltipForMessage(string tooltipMessage)
        {
            _plotTooltip?.Dispose();
            _plotTooltip = new ToolTip();
            _plotTooltip.Show(tooltipMessage, this, CursorPositionForTooltip(), 5000);
        }

        private void SelectedIndexOfScanPlotChanged(object sender, string message)
        {
            DisplayTooltipForMessage(message);
        }

        /// <summary>
        /// In automatic mode the new chart maximum is copied into the number box, whose handler
        /// ignores it while unchecked. In manual mode the user's value is reapplied, so new data
        /// does not override it.
        /// </summary>
        private void ScanPlot_BarChartMaxValueUpdated(object sender, double scanPlotMaxValue)
        {
            if (!ScanPlotManualMaxYCheckBox.Checked) ScanPlotManualMaxYNumericUpDown.Value = (decimal)scanPlotMaxValue;
            else _scanPlot.RescalePlot((double)ScanPlotManualMaxYNumericUpDown.Value);
        }

        /// <summary>
        /// Converts the screen cursor into a point relative to the form's location: cursor (500,
        /// 300) with the form at (100, 50) gives (400, 250), and the offset makes it (415, 255).
        /// </summary>
        private Point CursorPositionForTooltip()
        {
            var cursorPoint = Cursor.Position;
            var formLocation = Location;
            cursorPoint.Offset(-formLocation.X, -formLocation.Y);
            cursorPoint.Offset(_cursorTooltipOffset);
            return cursorPoint;
        }

        private void TimePlotPresenter_UseWaitCursor(object sender, bool shouldUseWaitCursor)
        {
            Cursor.Current = shouldUseWaitCursor ? Cursors.WaitCursor : Cursors.Default;
        }

        #endregion

        #region Button Event Actions

        /// <summary>
        /// One button toggles: it disconnects and resets when connected, and connects otherwise.
        /// </summary>
        private void ConnectButton_Click(object sender, EventArgs e)
        {
            if (_expomConnected)
            {
                _deviceConnector.DisconnectDevice();
                ResetMainWindow();
            }
            else ConnectDevice();
        }

        private void DeviceDataManagerButton_Click(object sender, EventArgs e)
        {
            // Outside developer mode, opening the data manager is blocked when the device's
            // calibration is invalid.
            if (!_developerMode && !_expomRf4.CalibrationDataSet.CalibrationDataValid)
            {
                MessageBox.Show("Calibration Data is not valid!\n\n" +
                                "Please make sure that the calibration tables are loaded on to the device and/or contact the manufacturer.");
                return;
            }

            try
            {
                // The dialog receives the shared data manager. After it closes, the device status
                // and info label are re-read and the list is rebuilt from the manager.
                new DeviceDataManagerWin(_erf4PacketHandler, _dataManager, _expomRf4.CalibrationDataSet, _expomRf4.DeviceId, _expomRf4.SystemStatus.deviceName).ShowDialog();
                _expomRf4.UpdateSystemStatus();
                _expomRf4.UpdateApplicationStatus();
                UpdateDeviceInfoLabel();
                UpdateLoadedDataSetsListView();

            }
            catch (SystemStatusManager_InvalidTimeStampExceptions exception)
            {
                MessageBox.Show("Error retreiving System Status: \n\n" + exception.Message);
            }
            catch (ArgumentException exception)
            {
                MessageBox.Show("Error: " + exception.Message + "\n\nStack Trace:\n" + exception.StackTrace);
            }
            catch (Exception exception)
            {
                MessageBox.Show("Error: " + exception.Message + "\n\nStack Trace:\n" + exception.StackTrace);
            }
        }

        private void ErrorLogButton_Click(object sender, EventArgs e)
        {
            try { new ErrorLogWin(_erf4PacketHandler).ShowDialog(); }
            catch (ArgumentException exception) { MessageBox.Show("Error: " + exception.Message + "\n\nStack Trace:\n" + exception.StackTrace); }
        }

        /// <summary>
        /// Plots the selected data set on the visible tab. When that tab has nothing to show, it
        /// switches to the other tab, whose SelectedIndexChanged handler then plots there.
        /// </summary>
        private void AddToPlotButton_Click(object obj, EventArgs e)
        {
            if (LoadedDataSetsListView.SelectedItems.Count == 0)
            {
                MessageBox.Show("No data set selected in the \"Sample Data\" list.");
                return;
            }

            SetMeasurementDataSets();

            if (ChartsAreaTabControl.SelectedIndex == 0)
            {
                try  { _timePlotPresenter.DisplayPlot(); }
                catch (NoDataAvailable_Exceptions) { ChartsAreaTabControl.SelectedIndex = 1; }
            }
            else
            {
                try
                {
                    DisplayScanBarPlot(_scanMeasurementDataSet);
                }
                catch (NoDataAvailable_Exceptions)
                {
                    // The scan tab had nothing to show, so it is emptied and the view falls back
                    // to the time line.
                    _scanPlot.ClearPlots();
                    ScanListView.Clear();
                    ChartsAreaTabControl.SelectedIndex = 0;
                    EnableScanPlotControls(enabled: false);
                }
            }
        }

        /// <summary>
        /// Maps the selected row to the data manager by index and hands the set to the scan tab and
        /// the time-plot presenter; either side is cleared when the set lacks that kind of sample.
        /// </summary>
        private void SetMeasurementDataSets()
        {
            var index = LoadedDataSetsListView.Items.IndexOf(LoadedDataSetsListView.SelectedItems[0]);
            var measurementDataSet = _dataManager.MeasurementDataSets[index];

            if (measurementDataSet.ScanDataSet.Count > 0)
                _scanMeasurementDataSet = measurementDataSet;
            else
                _scanMeasurementDataSet = null;

            if (measurementDataSet.LoggerDataSet.Count > 0) _timePlotPresenter.MeasurementDataSet = _dataManager.MeasurementDataSets[index];
            else _timePlotPresenter.ClearPlot();
        }

        #endregion

        #region Button Event Actions: Scan

        /// <summary>
        /// The device must report scan settings. RunScan runs inside a modal wait form, and a plot
        /// is drawn only if it added a data set.
        /// </summary>
        private void ScanPlotRunScanButton_Click(object sender, EventArgs e)
        {
            if (_expomRf4.ApplicationStatus.NoScanSettingsAvailable)
            {
                MessageBox.Show("Error: can't run scan because no scan settings are available!");
                return;
            }

            try
            {
                // Last() relies on RunScan appending the new scan set at the end of the list; a
                // failed scan appends nothing.
                var numberOfDataSets = _dataManager.MeasurementDataSets.Count;
                using (var f = new FrmWaitForm(RunScan)) { f.ShowDialog(this); }
                // An unchanged count means RunScan failed and has already shown its message.
                if (_dataManager.MeasurementDataSets.Count == numberOfDataSets)
                    return;

                _scanMeasurementDataSet = _dataManager.MeasurementDataSets.Last();
                DisplayScanBarPlot(_scanMeasurementDataSet);
            }
            catch (Exception exception) { MessageBox.Show(exception.Message + "\n\n" + exception.StackTrace); }
        }

        #endregion

        #region Button Event Actions: Device Info

        /// <summary>
        /// Sets the device clock, then rebuilds the info label, which re-evaluates the 10-minute
        /// deviation and the sync controls.
        /// </summary>
        private void SyncButton_Click(object sender, EventArgs e)
        {            
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                _expomRf4.SyncTime();
                UpdateDeviceInfoLabel();
            }
            catch (ExpomRf4_SystemStatusException expomRf4SystemStatusException)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(expomRf4SystemStatusException.Message);
            }
            catch (DisplayMessage_Exception displayMessageException)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(displayMessageException.Message);
            }
            catch (Exception exception)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(exception.Message + "\n\n" + exception.StackTrace);
            }
            Cursor.Current = Cursors.Default;
        }

        private void ClearListButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Sure you want to remove \nthe data from the list?", "Clearing All Data", MessageBoxButtons.YesNo) ==
                DialogResult.Yes)
                ClearList();
        }

        /// <summary>
        /// Turns a numeric device ID from the text box into a code shown in the same box;
        /// non-numeric input is replaced by a hint.
        /// </summary>
        private void GetPukButton_Click(object sender, EventArgs e)
        {
            int id;
            if (!int.TryParse(EnterDeviceIdTextBox.Text, out id))
            {
                EnterDeviceIdTextBox.Text = "Use numbers only!";
                return;
            }

            var puk = PukGenerator.GetPuk(id);
            EnterDeviceIdTextBox.Text = Convert.ToString(puk);
        }

        private void DeviceInfoTitelLabel_Click(object sender, EventArgs e) { UpdateDeviceInfoLabel(); }

        #endregion

        #region Button Event Actions : Data Menu

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            SearchDevice();
        }

        /// <summary>
        /// Saves the selected set as calibrated data; in developer mode a second dialog saves the
        /// raw values as well.
        /// </summary>
        private void SaveCsvButton_Click(object sender, EventArgs e)
        {
            if (LoadedDataSetsListView.SelectedIndices.Count == 0)
            {
                MessageBox.Show("Select a data set");
                return;
            }
            var n = LoadedDataSetsListView.SelectedIndices[0];
            if (_dataManager.MeasurementDataSets[n].TotalNumberOfSamples < 1)
            {
                MessageBox.Show("Data set found without any samples to save!");
                return;
            }
            try
            {
                SaveMeasurementDataSetWithDialog(_dataManager.MeasurementDataSets[n], true, _developerMode);
                if(_developerMode) SaveMeasurementDataSetWithDialog(_dataManager.MeasurementDataSets[n], false, _developerMode);
            }
            catch (MeasurementDataLogFileHandler_Exception)
            {
                MessageBox.Show("Error saving csv.");
            }
        }

        /// <summary>
        /// The dialog suggests a name built from device ID and start time plus "_CAL" or "_RAW",
        /// and an empty path means the user cancelled. Scans go to the chosen path plus "_SCANS"
        /// and logger samples to the path itself, so a set with both kinds of sample yields two
        /// files, e.g. "x_CAL" and "x_CAL_SCANS".
        /// </summary>
        private void SaveMeasurementDataSetWithDialog(IMeasurementDataSet measurementDataSet, bool useCalibratedData, bool developerMode)
        {
            var calibrationIdentifier = useCalibratedData ? "_CAL" : "_RAW";
            var filePathAndName = WinFormsFileHandler.GetFilePathAndName(
                                    WinFormsFileHandler.GenerateFileNameDate(measurementDataSet.DeviceId, measurementDataSet.StartTime) + calibrationIdentifier,
                                    _measurementDataSetParser.FileExtensionFilter);
            if (filePathAndName == "") return;

            if (measurementDataSet.ScanDataSet.Count > 0)
                SaveMeasurementDataSet(measurementDataSet, useCalibratedData, developerMode, filePathAndName + "_SCANS", MeasurementTypes.Scanner);
            if (measurementDataSet.LoggerDataSet.Count > 0)
                SaveMeasurementDataSet(measurementDataSet, useCalibratedData, developerMode, filePathAndName, MeasurementTypes.Logger);
        }

        private void SaveMeasurementDataSet(IMeasurementDataSet measurementDataSet, bool useCalibratedData, bool developerMode,
                                            string filePathAndName, MeasurementType measurementType)
        {
            // The parser builds the text for one measurement type and embeds the dotted release
            // string; the file handler is given the parser's extension.
            WinFormsFileHandler.SaveFile(_measurementDataSetParser
                .ConcatenateFileContent(measurementType, measurementDataSet, useCalibratedData, developerMode, string.Format("{0}.{1}.{2}.{3}", SOFTWARE_RELEASE[0], SOFTWARE_RELEASE[1], SOFTWARE_RELEASE[2], SOFTWARE_RELEASE[3])),
                                         filePathAndName, _measurementDataSetParser.FileExtension);
        }

        /// <summary>
        /// Loads one file through a dialog, parses it and adds it unless the manager already
        /// contains an equal set; cancelling returns quietly.
        /// </summary>
        private void LoadFromDriveButton_Click(object sender, EventArgs e)
        {
            IMeasurementDataSet measurementDataSet;

            try
            {
                string fileContent = WinFormsFileHandler.LoadFileWithDialog(_measurementDataSetParser.FileExtension, _measurementDataSetParser.FileExtensionFilter, "Please choose a measurement file.");
                measurementDataSet = _measurementDataSetParser.ParseFile(fileContent);
            }
            catch (MeasurementDataLogFileHandler_Exception exception)
            {
                MessageBox.Show(exception.Message);
                return;
            }
            catch (LoadSaveFile_Exception exception)
            {
                MessageBox.Show("Error while loading file.\n\n" + exception.Message);
                return;
            }
            catch (LoadSaveFileCancel_Exception) { return; }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message + "\n\n" + exception.StackTrace);
                return;
            }
            if (_dataManager.MeasurementDataSets.Contains(measurementDataSet)) return;

            _dataManager.AddData(measurementDataSet);
            // Sorting by start time reorders the manager, and the rebuild below keeps row indices
            // matching that order.
            _dataManager.SortByAscendingStartTime();

            UpdateLoadedDataSetsListView();
        }

        /// <summary>
        /// KML export needs logger samples; a set that holds only scans is rejected.
        /// </summary>
        private void SaveKmlButton_Click(object sender, EventArgs e)
        {
            if (LoadedDataSetsListView.SelectedIndices.Count == 0)
            {
                MessageBox.Show("Select a data set");
                return;
            }
            var index = LoadedDataSetsListView.SelectedIndices[0];
            var measurementDataSet = _dataManager.MeasurementDataSets[index];
            if (measurementDataSet.TotalNumberOfSamples < 1|| measurementDataSet.LoggerDataSet.Count == 0)
            {
                MessageBox.Show("Data set does not contain any samples to save as KML.");
                return;
            }
            new KmlGerenator.KmlExporterForm(measurementDataSet).ShowDialog();
        }
        #endregion

        #region Button Event Actions: Utility Menu

        private void CompanyLogo_Click(object sender, EventArgs e)
        {
            new AboutForm(ReleaseLabel.Text).ShowDialog();
        }

        private void CalManagerButton_Click(object sender, EventArgs e)
        {
            // Reads the connected device's calibration set; the menu item is enabled only after
            // connecting.
            new CalibrationWindow(_expomRf4.CalibrationDataSet, _cNumberOfCalibrationTables, _erf4PacketHandler).ShowDialog();
        }

        private void DeviceSettingsButton_Click(object sender, EventArgs e)
        {
            // After the dialog, settings are re-read only if the packet handler still reports a
            // connection.
            new DeviceSettingsWin(_expomRf4, (IDeviceLinkVerification)_deviceLink, _erf4PacketHandler, _developerMode).ShowDialog();

            if (!_erf4PacketHandler.DeviceIsConnected())
                return;

            try { _expomRf4.UpdateSystemStatusAndSettings(); }
            catch (Exception exception) { MessageBox.Show(exception.Message + "\n\n" + exception.StackTrace); }
        }

        private void LeaveDeveloperModeButton_Click(object sender, EventArgs e) { ChangeDeveloperMode(); }

        private void LongTermRecordingButton_Click(object sender, EventArgs e) { StartLongTermRecorder(); }

        /// <summary>
        /// Opens the long-term recorder, in automatic mode when a config is passed. When it
        /// returns, the window reconnects to the same port and restores itself as the link's
        /// lock-code relay.
        /// </summary>
        private void StartLongTermRecorder(RecordingPropertiesConfig config = null)
        {
            if (InvokeRequired)
            {
                SingleInputDelegate<RecordingPropertiesConfig> method = StartLongTermRecorder;
                Invoke(method, config);
                return;
            }

            // A lock code held by the requester form marks a PIN-locked device, which the recorder
            // refuses.
            if (_lockCodeRequesterForm.LockCode != null)
            {
                MessageBox.Show("The connected device has a PIN set up.\n\n" +
                "For starting a long-term recording PIN-locked devices are not supported. Please deactivate the PIN and try again.");
                return;
            }
            // Remembered before the recorder runs, so the same port entry can be restored and
            // reconnected afterwards.
            var selectedDevice = ComDevicesComboBox.SelectedItem.ToString();
            RecordForm recordForm = null;
            try
            {
                recordForm = new RecordForm();
                InitializeRecordFormPresenter(recordForm, config).ShowForm(config != null);
            }
            catch (RecordFormPresenter_CancelException) { recordForm?.Dispose(); return; }
            recordForm.Dispose();
            ResetComDevicesComboBox(selectedDevice);
            _deviceLink.OverrideLockCodeRequestRelay(this);
            ConnectDevice();
        }

        /// <summary>
        /// Binds the combo to a single entry and selects it, so ConnectDevice reads that port
        /// again.
        /// </summary>
        private void ResetComDevicesComboBox(string previouslySelectedId)
        {
            ComDevicesComboBox.DataSource = new List<string> { previouslySelectedId };
            ComDevicesComboBox.SelectedItem = ComDevicesComboBox.Items[0];

        }

        /// <summary>
        /// Builds the recorder chain: a data recorder on the shared link, device and power
        /// switcher, a local exporter with its own parser, an email client and an FTP client; the
        /// release string goes to the recorder.
        /// </summary>
        private RecordFormPresenter InitializeRecordFormPresenter(RecordForm recordForm, RecordingPropertiesConfig config = null)
        {
            var dataRecorder = new DataRecorder(_deviceLink, _expomRf4, _dataPowerSwitcher);
            var exporter = new LocalDataExporter(new MeasurementDataSetParser(Configurations.CultureInfo));
            var longTermRecorder = new LongTermRecorder(dataRecorder, exporter, new EmailClient());
            var ftpClient = new FtpClient();
            longTermRecorder.UtiliyReleaseVersionNumber = string.Format("{0}.{1}.{2}.{3}", SOFTWARE_RELEASE[0], SOFTWARE_RELEASE[1], SOFTWARE_RELEASE[2], SOFTWARE_RELEASE[3]);
            return new RecordFormPresenter(recordForm, longTermRecorder, _deviceLink, _expomRf4, _dataPowerSwitcher, ftpClient, config);
        }
        #endregion

        #region Button Event Actions : Plots Menu

        /// <summary>
        /// Resetting the zoom also turns manual max-Y off, and that checkbox's handler disables the
        /// number box.
        /// </summary>
        private void ScanPlotResetButton_Click(object sender, EventArgs e)
        {
            _scanPlot.ResetZoom();
            ScanPlotManualMaxYCheckBox.Checked = false;
        }

        #endregion

        #region Button Event Actions: Company Logo

        /// <summary>
        /// Accepts dropped calibration files, or one zip of them, while a device is connected.
        /// </summary>
        private void CompanyLogo_DragDrop(object sender, DragEventArgs e)
        {
            var extractPath = "";
            // Don't allow dragging until device is connected
            if (_expomRf4 == null)
            {
                MessageBox.Show("No ExpoM-RF 4 found to deliver calibration data");
                return;
            }
            var d = e.Data.GetData(DataFormats.FileDrop);
            if (d == null)
            {
                MessageBox.Show("Dropped unknown file! \n\n" +
                                "(Make sure you didn't drag and drop calibration tables directly out from the compressed folder (e.g. .zip)\n\n" +
                                " or\n\n" +
                                " dragged it out of an e-mail (save it first e.g. on your desktop.)");
                return;
            }
            var filesDragged = d as string[];
            // check for packed file
            if (filesDragged[0].Contains(".zip"))
            {
                // Only the first dropped path is checked. A zip is extracted to a sibling folder,
                // e.g. "tables.zip" to "tables extracted"; an old folder of that name is deleted
                // first, and the top-level files found there replace the dropped list.
                var zipPath = filesDragged[0];
                extractPath = zipPath.Replace(".zip", " extracted");
                if (Directory.Exists(extractPath)) Directory.Delete(extractPath, true);
                ZipFile.ExtractToDirectory(zipPath, extractPath);
                filesDragged = Directory.GetFiles(extractPath );
            }

            // Each file is handled on its own: it is checked for readiness (up to 3000 ms), its ID
            // must match the device, and it is stored locally and then sent to the device. A
            // failing file is reported and the loop continues with the next. Success is reported
            // once at least one table was sent.
            var numberOfUpdatedTables = 0;
            for (var i = 0; i < filesDragged.Length; i++)
            {
                CheckIfDeviceIsReady(3000);
                try
                {
                    var calibrationDataHandler = new CalibrationDataHandler(_erf4PacketHandler, Configurations.CultureInfo);
                    var tmpCalTable = calibrationDataHandler.ExtractCalibrationTableFromText(WinFormsFileHandler.LoadFile(filesDragged[i]));
                    if (tmpCalTable.DeviceId != _expomRf4.DeviceId)
                        throw new Exception("ID of calibration table in file ...\n\n" + filesDragged[i] +
                                            " \n\n... doesn't match the device's ID.");
                    _expomRf4.CalibrationDataSet.SaveToCalibrationDataSet(tmpCalTable);
                    calibrationDataHandler.DownloadCalibrationTableToDevice(tmpCalTable);
                    numberOfUpdatedTables++;
                }
                catch (DisplayMessage_Exception displayMessageException)
                {
                    MessageBox.Show(displayMessageException.Message);
                }
                catch (Exception exception)
                {
                    MessageBox.Show("Unknown file! \n\n" + exception.Message + "\n\n" + exception.StackTrace);
                }
            }
            if (numberOfUpdatedTables > 0)
                MessageBox.Show("You successfully updated the calibration tables.");
            // The extraction folder is removed once every file has been handled.
            if (extractPath != "" && Directory.Exists(extractPath)) Directory.Delete(extractPath, true);
        }

        /// <summary>
        /// Ctrl+Shift+D toggles developer mode; Escape in any time-selection picker resets those
        /// pickers through the presenter.
        /// </summary>
        private void MainWindowReplacement_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.D && e.Control && e.Shift)
            {
                ChangeDeveloperMode();
            }
            if (e.KeyCode == Keys.Escape)
            {
                if (TimeSelectionStartDatePicker.Focused ||
                    TimeSelectionStartTimePicker.Focused ||
                    TimeSelectionStopDatePicker.Focused ||
                    TimeSelectionStopTimePicker.Focused) _timePlotPresenter.ResetTimeSelectionControls();
            }
        }

        /// <summary>
        /// Leaving developer mode needs no prompt; entering takes the result of
        /// EnterDeveloperModeWin, so a failed or cancelled entry leaves the mode off.
        /// </summary>
        private void ChangeDeveloperMode()
        {
            if (_developerMode)
            {
                _developerMode = false;
                DisplayDeveloperModeUi(_developerMode);
            }
            else
            {
                var enterDeveloperModeWin = new EnterDeveloperModeWin(_developerMode);
                enterDeveloperModeWin.ShowDialog();
                _developerMode = enterDeveloperModeWin.DeveloperMode;
                DisplayDeveloperModeUi(_developerMode);
            }
        }

        /// <summary>
        /// Developer mode shows the developer menu and the device-ID box with its button.
        /// </summary>
        private void DisplayDeveloperModeUi(bool developerMode)
        {
            DeveloperModeMenuStrip.Visible = developerMode;
            GetPukButton.Visible = developerMode;
            EnterDeviceIdTextBox.Visible = developerMode;
        }

        /// <summary>
        /// Disconnect errors are shown, but closing continues.
        /// </summary>
        private void MainWindowReplacement_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                _deviceConnector.DisconnectDevice();
            }
            catch (Exception exception) { MessageBox.Show(exception.Message + "\n\n" + exception.StackTrace); }
        }

        /// <summary>
        /// Redraws the newly shown tab from the current sets. Nothing happens before a set has been
        /// plotted, and empty-data exceptions are swallowed.
        /// </summary>
        private void ChartsAreaTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_timePlotPresenter.MeasurementDataSet == null && _scanMeasurementDataSet == null) return;
            if (ChartsAreaTabControl.SelectedIndex == 0)
            {
                try { _timePlotPresenter.DisplayPlot(); }
                catch (NoDataAvailable_Exceptions) { return; }
            }
            if (ChartsAreaTabControl.SelectedIndex == 1)
            {
                try { DisplayScanBarPlot(_scanMeasurementDataSet); }
                catch(NoDataAvailable_Exceptions) { }
            }
        }


        private void CompanyLogo_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }
        #endregion

        #region ComboBoxes
        private void ComDevicesCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Connect is enabled only while a port entry is selected.
            ConnectButton.Enabled = !(ComDevicesComboBox.SelectedIndex == -1);
        }

        #endregion


        #region ToolTips and Info tabs
        /// <summary>
        /// Replaces the shared tooltip with help for the manual max-Y box.
        /// </summary>
        private void ScanPlotManualMaxYInfoTab_MouseHover(object sender, EventArgs e)
        {
            _plotTooltip?.RemoveAll();
            _plotTooltip = new ToolTip();
            _plotTooltip.SetToolTip(ScanPlotManualMaxYInfoTab, "When manual scale is deactivated, the maximum Y-value in the plot is always automatically adjusted to " + 
                                                               "the current data points visible." + 
                                                               "\n\nWhen manual scale is activated, use the number box next to it to adjust the maximum Y-value manually.");
        }

        /// <summary>
        /// Attaches presenter-requested help to the given control, replacing any previous tooltip.
        /// </summary>
        private void DisplayTooltipAtControl(object sender, ToolTipEventArgs e)
        {
            _plotTooltip?.RemoveAll();
            _plotTooltip = new ToolTip();
            _plotTooltip.SetToolTip(e.Control, e.Message);
        }
        #endregion

        /// <summary>
        /// Switching mode seeds the box with the chart's current maximum; in manual mode that value
        /// change goes through the ValueChanged handler and rescales to it.
        /// </summary>
        private void ScanPlotManualMaxYCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            var scanMaximumYCheckBoxIsChecked = ScanPlotManualMaxYCheckBox.Checked;
            ScanPlotManualMaxYNumericUpDown.Enabled = scanMaximumYCheckBoxIsChecked;
            _scanPlot.SetManualAxisYScaling(scanMaximumYCheckBoxIsChecked);
            ScanPlotManualMaxYNumericUpDown.Value = (decimal)_scanPlot.ActualMaxY;
        }

        private void ScanPlotManualMaxYNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Ignored in automatic mode, which lets ScanPlot_BarChartMaxValueUpdated set the value
            // without rescaling.
            if (!ScanPlotManualMaxYCheckBox.Checked)
                return;

            try { _scanPlot.RescalePlot((double)ScanPlotManualMaxYNumericUpDown.Value); }
            catch (Exception exception) { MessageBox.Show(exception.Message); }
        }

        private delegate void MeasurementDataSetTimeDelegate(IMeasurementDataSet measurementDataSet, DateTime startTime, DateTime stopTime);
    }
}
