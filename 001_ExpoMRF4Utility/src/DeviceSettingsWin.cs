/*
 * A Windows Forms window that reads a device's system and logger settings, lets the user edit
 * them, and writes them back. On load it checks the packet handler for a connection, pulls system
 * settings, status and logger settings through IExpomRf4, then fills the UI. The logger-related
 * update methods all read the shared _loggerSettings object. Band edits, file loading and the
 * sensitivity and antenna dialogs change that object in place. Apply validates the inputs, shows a
 * timed progress dialog and runs the device write on a task whose continuation cancels the
 * progress bar. The developerMode flag, fixed at construction, decides the extra columns, visible
 * controls and context menu items, and whether the user picks measurement type and calibration
 * mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using EvteLin;

using NorviVex.DeviceLinkLayer;

using SyriroUtilities;

using SyriroGenericConfigurations;

namespace ExpoMRF4Utility
{
    [Guid("F5844FC3-230D-4E61-A481-434EAE3F5B1E")]
    public class DeviceSettingsWin
        : Form
    {
        /// <summary>
        /// Replaced on each Apply: StartRunningProgressBar disposes the previous source and creates
        /// a new one, and the write continuation cancels it to end the progress bar run.
        /// </summary>
        CancellationTokenSource _progressBarCancellationTokenSource;
        TimeElapseProgressBarForm _progressBarForm;
        /// <summary>
        /// The logger settings currently shown and edited. They come from the device, from a loaded
        /// file, or from a fresh LoggerSettings when no device object is passed, and are handed to
        /// _expomRf4 just before a write.
        /// </summary>
        ILoggerSettings _loggerSettings;
        readonly IExpomRf4 _expomRf4;
        /// <summary>
        /// Sets and disables the lock code; built in the constructor around the given link
        /// verification object.
        /// </summary>
        readonly ILockCodeRequester _lockCodeRequesterForm;
        readonly IExpomPacketHandler _packetHandler;
        /// <summary>
        /// Fixed for the window's lifetime. It decides the extra band columns, the visible
        /// developer controls and the context menu items. On Apply it also decides whether
        /// measurement type and logger mode come from the UI or are forced to Logger/Regular.
        /// </summary>
        readonly bool _developerMode;
        readonly ILoggerSettingsParser _loggerSetingsParser;

        ToolTip _toolTip = new ToolTip();

        /// <summary>
        /// UpdatePinUi pairs these colours with the ENABLED/DISABLED texts below.
        /// SetLockCodeButton_Click reads the label text back to learn the current lock state, so
        /// the two texts must stay distinct.
        /// </summary>
        Color _accessControlStatusLabelColorEnable = Color.LightGreen;
        Color _accessControlStatusLabelColorDisable = Color.Bisque;

        const string _cAccessControlStatusLabelTextEnable = "ENABLED";
        const string _cAccessControlStatusLabelTextDisable = "DISABLED";

        /// <summary>
        /// Used both as the threshold in InitializeWindowSize and as the scroll minimum when the
        /// working area is too small.
        /// </summary>
        Size _cDefaultWindowSize = new Size(1129, 853);

        IDeviceSettingsPresenter _deviceSettingsPresenter;

        const string _cArrowIconsBackColor = "#E2E2E2";

        /// <summary>
        /// Enforced by DeviceNameTextBox_TextChanged, which cuts longer input down to this many
        /// characters.
        /// </summary>
        const int _cDeviceNameMaxCharacterCount = 64;

        public DeviceSettingsWin(IExpomRf4 expomRf4,
                                 IDeviceLinkVerification deviceLinkVerification,
                                 IExpomPacketHandler packetHandler,
                                 bool developerMode)
        {
            // When this is null, UpdateBandListUi and UpdateFirwmareAndHardwareReleaseLabels skip
            // their device-dependent parts.
            _expomRf4 = expomRf4;

            if (_expomRf4 == null)
            {
                // This allows DeviceSettingsWin in user design mode
                _loggerSettings = new LoggerSettings();
            }
            _lockCodeRequesterForm = new LockCodeRequesterForm(new LockCodeProcessor(deviceLinkVerification));
            _packetHandler = packetHandler;
            _deviceSettingsPresenter = new DeviceSettingsPresenter();
            _developerMode = developerMode;
            // The parser builds file names and file text and parses loaded files, using the
            // configured culture.
            _loggerSetingsParser = new LoggerSettingsParser(Configurations.CultureInfo);

            // Must run before any control is touched; every call below relies on the controls it
            // creates.
            InitializeComponent();
            InitializeWindowSize();
            // Right after construction the band list is empty, so both arrow buttons start
            // disabled with the grey back colour.
            UpdateAccessabilityOfBandListViewItemMoveButtons();

            // Note: if further modes are implemented the number of statements
            //       below should smartly increased
            SignalSensitivityComboBox.Items.
                AddRange(new object[] { SignalSensitivityLabels.Sensitive.Text,
                    SignalSensitivityLabels.Normal.Text,
                    SignalSensitivityLabels.Insensitive.Text });
            // These item texts must be ones MeasurementTypes.Parse accepts, since
            // GetLoggerSettings and WriteToDeviceAction parse the selected text back into a
            // measurement type.
            MeasurementTypeComboBox.Items.
                AddRange(new object[] { MeasurementTypes.Logger.Text,
                    MeasurementTypes.LoggerDefault.Text,
                    MeasurementTypes.Scanner.Text });
        }

        /// <summary>
        /// Example: a 1920x1080 working area exceeds 1129x853 in both directions, so the designed
        /// size is kept. A 1366x768 area fails on height, so the window moves to the top-left
        /// corner and scrolls with a minimum of 1129x853.
        /// </summary>
        void InitializeWindowSize()
        {
            Rectangle workingScreenBounds = Screen.GetWorkingArea(this);

            // If working Screen is bigger than the default window size, stay in default size.
            // otherwise: set minimumWindowsize to default size (to prevent corrupt Layout)
            // and place window in top-left corner to prevent controls of 
            // disappearing in window (due to automatic layout control reducing 
            // layout when enlarging the window)  
            if (workingScreenBounds.Width > _cDefaultWindowSize.Width &&
                workingScreenBounds.Height > _cDefaultWindowSize.Height)
            {
                return;
            }

            // AutoSize is turned off and scrolling on, so the layout keeps its designed size
            // instead of squeezing the anchored controls.
            this.AutoSize = false;
            Location = new Point(0, 0);
            this.AutoScroll = true;
            this.AutoScrollMinSize = _cDefaultWindowSize;
        }

        /// <summary>
        /// Reads from the device first, then fills the UI. The two phases have separate error
        /// handling: a read failure leaves the window open, while a failure during UI setup closes
        /// it.
        /// </summary>
        void DeviceSettingsWin_Load(object sender, EventArgs e)
        {
            // The connection state is read once; this one value decides both whether the device is
            // queried and which buttons get enabled below.
            var deviceIsConnected = _packetHandler.DeviceIsConnected();

            try
            {
                if (deviceIsConnected == true)
                {
                    GetSystemSettings();
                    // When the device reports no logger settings, _loggerSettings stays null (it
                    // is only preset when no device object was given). UpdateLoggerSettingsUi
                    // below then returns early, and the logger controls keep their designed
                    // values.
                    if (_expomRf4.ApplicationStatus.NoLoggerSettingsAvailable)
                    {
                        MessageBox.Show("Currently no logger settings available!");
                    }
                    else
                    {
                        GetLoggerSettings();
                    }
                }
            }
            catch (Exception ex)
            {
                // A device read failure shows the message and skips every UI update; the window
                // stays open with its designed defaults.
                MessageBox.Show(ex.Message);
                return;
            }


            try
            {
                // Developer controls are set first. EnableSampleIntervalAndCalibrationBox, called
                // inside UpdateLoggerSettingsUi, then overrides the sensitivity box state set
                // here.
                LoadDeveloperModeDependantUi(_developerMode);
                UpdateSystemSettingsUi(deviceIsConnected, _expomRf4);
                UpdateLoggerSettingsUi(_developerMode);
                UpdateFirwmareAndHardwareReleaseLabels(_expomRf4);
                UpdateFirmwareUpdateButton(deviceIsConnected);
                // Runs last, so its Enabled value for the calibration check box wins over the one
                // set during the logger UI update.
                UpdateDeviceInteractionButtons(deviceIsConnected);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception occurred while loading device settings window!" +
                    "\n\n" + ex.Message + "\n\n Stack Trace:\n" + ex.StackTrace);
                // The window is closed after the message, because the UI may be only partly
                // filled.
                Close();
            }
        }

        /// <summary>
        /// Called on load and again whenever the measurement type selection changes, so it checks
        /// the connection itself before asking the device object to reload settings.
        /// </summary>
        void GetLoggerSettings()
        {
            if (_packetHandler.DeviceIsConnected() == false)
            {
                return;
            }

            // In user mode the settings are always requested as Logger. In developer mode the
            // combo box text picks the type, for example Scanner.
            var measurementType = _developerMode == true ?
                MeasurementTypes.Parse(MeasurementTypeComboBox.Text) :
                MeasurementTypes.Logger;

            try
            {
                _expomRf4.UpdateLoggerSettings(measurementType);
            }
            catch (DisplayMessage_Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // The settings are taken even after a DisplayMessage_Exception was shown, so
            // _loggerSettings then holds whatever the device object kept.
            _loggerSettings = _expomRf4.LoggerSettings;
        }

        /// <summary>
        /// Three known exception types are shown and swallowed, so loading goes on with whatever
        /// the device object holds. Any other exception goes up to the caller's try block in
        /// DeviceSettingsWin_Load.
        /// </summary>
        void GetSystemSettings()
        {
            try
            {
                _expomRf4.UpdateSystemSettings();
                _expomRf4.UpdateSystemStatus();
            }
            catch (ExpomRf4_SystemStatusException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (ReceivedInvalidPattern_Exceptions)
            {
                MessageBox.Show(
                    "Currently no valid system settings loaded on the device.");
            }
            catch (DisplayMessage_Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        void LoadDeveloperModeDependantUi(bool developerMode)
        {
            // In developer mode the global sensitivity box is disabled, and sensitivity is set per
            // band through the context menu instead.
            SignalSensitivityComboBox.Enabled = developerMode == false;
            MeasurementTypeLabel.Visible = developerMode;
            MeasurementTypeComboBox.Visible = developerMode;
            EnterWiFiSetupModeButton.Visible = developerMode;
            RebootDeviceButton.Visible = developerMode;
            CalibrationModeCheckBox.Visible = developerMode;
        }

        void UpdateSystemSettingsUi(bool isConnected, IExpomRf4 expomRf4)
        {
            // Without a connection the whole system group is disabled, and the PIN, GPS and field
            // updates are skipped, since they read device data.
            if (isConnected == false)
            {
                SystemSettingsGroupBox.Enabled = false;
                return;
            }
            SystemSettingsGroupBox.Enabled = true;
            UpdatePinUi(expomRf4.DeviceIsLocked, expomRf4.FirmwareRelease);
            UpdateGpsUi(expomRf4.SystemSettings.GpsIsEnabled);
            UpdateWindowParameterForSystemSettings(expomRf4);
        }

        void UpdatePinUi(bool lockCodeEnabled, ExpomRF4_FwRelease firmwareRelease)
        {
            // Example: firmware 2.x gives MajorRelease 2 < 3, so setting a PIN and the access
            // labels are disabled, but DisablePinButton still follows the lock state.
            if (firmwareRelease.MajorRelease < 3)
            {
                SetPinButton.Enabled = false;
                AccessControlLobel.Enabled = false;
                AccessControlStatusLabel.Enabled = false;
            }
            // DisablePinButton is only usable while a lock code is enabled.
            DisablePinButton.Enabled = lockCodeEnabled;

            AccessControlStatusLabel.BackColor =
                lockCodeEnabled ? _accessControlStatusLabelColorEnable :
                _accessControlStatusLabelColorDisable;
            AccessControlStatusLabel.Text = lockCodeEnabled ?
                _cAccessControlStatusLabelTextEnable : _cAccessControlStatusLabelTextDisable;
        }

        void UpdateGpsUi(bool gpsIsEnabled)
        {
            GpsCheckBox.Checked = gpsIsEnabled;
        }

        void UpdateLoggerSettingsUi(bool developerMode)
        {
            // With no settings or an empty band list nothing is updated. This also guards
            // UpdateSensitivityComboBox, which reads BandSettings[0].
            if (_loggerSettings == null || _loggerSettings.BandSettings.Count == 0)
            {
                return;
            }

            if (developerMode)
            {
                // Shown only in developer mode, where the combo box is visible.
                UpdateMeasurmentTypeComboBox();
            }
            UpdateSensitivityComboBox(); 
            UpdateMeasurementIntervalTextBox(_loggerSettings.SampleInterval_ms);
            UpdateBandListUi();
            UpdateCalibrationModeUi();
            // Runs last so its Enabled states override those set earlier, such as the sensitivity
            // box state from UpdateSensitivityComboBox.
            EnableSampleIntervalAndCalibrationBox(_loggerSettings.MeasurementType);
        }

        void UpdateCalibrationModeUi()
        {
            // Setting Checked to a new value fires CalibrationModeCheckBox_CheckedChanged. That
            // rewrites the interval text and GPS/WiFi boxes, and in user mode shows a calibration
            // message.
            CalibrationModeCheckBox.Checked = _loggerSettings.LoggerMode == LoggerMode.Calibration;
        }

        void UpdateFirmwareUpdateButton(bool isConnected)
        {
            // Firmware update is offered only while no device is connected.
            FirmwareUpdateButton.Enabled = !isConnected;
        }

        void UpdateDeviceInteractionButtons(bool isConnected)
        {
            RebootDeviceButton.Enabled = isConnected;
            ApplySettingsButton.Enabled = isConnected;
            EnterWiFiSetupModeButton.Enabled = isConnected;
            CalibrationModeCheckBox.Enabled = isConnected;
        }

        void UpdateFirwmareAndHardwareReleaseLabels(IExpomRf4 expomRf4)
        {
            // Set up device settings window in user design mode, in this case `_expomRf4==null`
            if (expomRf4 == null)
            {
                return;
            }
            FirmwareInfoLabel.Text = "Release v" + expomRf4.SystemStatus.MajorRelease + "." + expomRf4.SystemStatus.MinorRelease;
            // Two big-endian 16-bit values are built from four bytes. Example: HWrelease {1, 2, 0,
            // 5} gives high = 256*1+2 = 258 and low = 0*256+5 = 5, shown as "Release v258.5".
            int hardwareReleaseHigh = 256 * expomRf4.SystemStatus.HWrelease[0]
                                      + expomRf4.SystemStatus.HWrelease[1];
            int hardwareReleaseLow = 256 * expomRf4.SystemStatus.HWrelease[2]
                                     + expomRf4.SystemStatus.HWrelease[3];
            HardwareInfoLabel.Text = "Release v" + hardwareReleaseHigh + "." + hardwareReleaseLow;
        }

        void UpdateSensitivityComboBox()
        {
            if (_developerMode == false)
            {
                // In user mode the sensitivity can only be changed for Logger settings.
                SignalSensitivityComboBox.Enabled =
                    _loggerSettings.MeasurementType == MeasurementTypes.Logger;
            }
            // The shown sensitivity is derived from the first band's LNA state and attenuation
            // only; other bands may differ.
            SignalSensitivityComboBox.Text =
                SignalSensitivitySettings.
                SensitivityEncoder(_loggerSettings.BandSettings[0].LnaEnabledState,
                    _loggerSettings.BandSettings[0].Attenuation).Text;
        }

        void UpdateMeasurementIntervalTextBox(Int32 sampleInterval_ms)
        {
            // Integer division drops fractions: 2500 ms shows "2", and 500 ms shows "0".
            MeasurementIntervalTextBox.Text = (sampleInterval_ms / 1000).ToString();
        }

        void UpdateBandListUi()
        {
            // The list is rebuilt from _loggerSettings on every call, so any selection is lost.
            // Callers that need a selection set it again afterwards.
            BandListView.Items.Clear();
            BandListView.View = View.Details;

            SetUpBandListViewColumns();
            FillBandListView();

            // Adding is allowed only while fewer than CMaxNumberOfBands bands exist; modify and
            // remove need at least one band.
            AddBandButton.Enabled = BandListView.Items.Count < MeasurementDatumPoint.CMaxNumberOfBands;
            ModifyBandButton.Enabled = BandListView.Items.Count > 0;
            RemoveFrequencyButton.Enabled = BandListView.Items.Count > 0;
            if (_developerMode == false)
            {
                // In user mode, non-Logger settings are read-only: the indicator names the loaded
                // type, and all three band edit buttons are disabled.
                if (_loggerSettings.MeasurementType == MeasurementTypes.Logger)
                {
                    MeasurementTypeIndicatorLabel.Visible = false;
                }
                else
                {
                    MeasurementTypeIndicatorLabel.Visible = true;
                    MeasurementTypeIndicatorLabel.Text = "!!! \" " + _loggerSettings.MeasurementType.Text + " \" loaded !!!";

                    AddBandButton.Enabled = false;
                    ModifyBandButton.Enabled = false;
                    RemoveFrequencyButton.Enabled = false;
                }
            }

            // The list can exceed the limit, for example after loading a file. The warning then
            // shows, and BandCountIsValid blocks Apply and Save.
            BandListWarningLabel.Visible = BandListView.Items.Count > MeasurementDatumPoint.CMaxNumberOfBands;

            if (_expomRf4 == null)
            {
                return;
            }

            // Uses the GPS state stored on the device, not the current check box value.
            UpdateMinTimeIntervalInfo(_expomRf4.SystemSettings.GpsIsEnabled);
        }

        void SetUpBandListViewColumns()
        {
            // Columns are added only once per window, so the developer columns depend on the mode
            // at the first fill.
            if (BandListView.Columns.Count != 0)
            {
                return;
            }
            BandListView.Columns.Add("Band Name", 100, HorizontalAlignment.Left);
            BandListView.Columns.Add("Center Frequency [MHz]", 170, HorizontalAlignment.Left);
            BandListView.Columns.Add("Band Width [MHz]", 140, HorizontalAlignment.Left);
            if (_developerMode == false)
            {
                return;
            }
            BandListView.Columns.Add("LNA", 80, HorizontalAlignment.Left);
            BandListView.Columns.Add("Attenuation", 80, HorizontalAlignment.Left);
            BandListView.Columns.Add("Ant1", 80, HorizontalAlignment.Left);
            BandListView.Columns.Add("Ant2", 80, HorizontalAlignment.Left);
            BandListView.Columns.Add("Ant3", 80, HorizontalAlignment.Left);
            BandListView.Columns.Add("Ant4", 80, HorizontalAlignment.Left);
        }

        void FillBandListView()
        {
            // The presenter creates one row per band, with developer columns filled only in
            // developer mode.
            _deviceSettingsPresenter.FillBandListView(_loggerSettings, _developerMode, BandListView);
        }

        void UpdateWindowParameterForSystemSettings(IExpomRf4 expomRf4)
        {
            DeviceNameTextBox.Text = expomRf4.SystemSettings.DeviceName;
            // Shown as, for example, "2024-01-31, 14:05:09"; HH gives 24-hour time.
            RtcDeviceClockLabel.Text = expomRf4.SystemSettings.DeviceSystemTime.ToString("yyyy-MM-dd, HH:mm:ss");
            GpsCheckBox.Checked = expomRf4.SystemSettings.GpsIsEnabled;
            WifiCheckBox.Checked = expomRf4.SystemSettings.WifiIsEnabled;
            // The SSID and password boxes are filled with fixed texts rather than values from
            // SystemSettings, and the password is shown unmasked.
            SsidTextBox.Text = "expom-wifi";
            WifiPasswordTextBox.PasswordChar = '\0';
            WifiPasswordTextBox.Text = "wifi-password-placeholder";
        }

        void UpdateMeasurmentTypeComboBox()
        {
            // Setting Text can select an item and fire SelectedIndexChanged. That handler would
            // reload settings from the device and refresh this UI again, so it is detached around
            // the assignment.
            MeasurementTypeComboBox.SelectedIndexChanged -= MeasurementTypeComboBox_SelectedIndexChanged;
            MeasurementTypeComboBox.Text = _loggerSettings.MeasurementType.Text;
            MeasurementTypeComboBox.SelectedIndexChanged += MeasurementTypeComboBox_SelectedIndexChanged;
            return;
        }

        void UpdateMinTimeIntervalInfo(bool gpsEnabled)
        {
            // Without logger settings (none on the device) there is no minimum to show.
            if (_loggerSettings == null)
            {
                return;
            }
            // see SPMEM-798, logging mode is not used anymore => 3 = ScannerLoggerMode.Logger
            var minTimeInterval = _loggerSettings.CalculateMinInterval_ms(gpsEnabled, 3);
            // The value is rounded up to whole seconds: 1500 ms becomes 1.5, shown as "2 seconds".
            MeasurementIntervalLabel.Text = "Min. interval time: " +
                Convert.ToString(Math.Ceiling(minTimeInterval / 1000.0)) + " seconds.";
        }

        void RequestDeviceReboot()
        {
            // After the reboot request the connection is ended, and the window stays open with its
            // current UI.
            _packetHandler.SendPacket(PacketIds.RequestReboot.Id, null);
            _packetHandler.TerminateConnection();
        }

        void RequestWifiSetupMode()
        {
            _packetHandler.SendPacket(PacketIds.RequestWifiSetupMode.Id, null);
            _packetHandler.TerminateConnection();
        }

        void RequestAntennaDisabledStates()
        {
            // The antenna dialog edits _loggerSettings directly; BandListView is its owner, and
            // the using statement disposes it afterwards.
            using var antennaSelectionWin = new AntennaSelectionWin(_loggerSettings);

            try
            {
                antennaSelectionWin.ShowDialog(BandListView);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error when opening antenna states.\n\n" + ex.Message + "\n" + ex.StackTrace);
            }
        }

        void EnableSampleIntervalAndCalibrationBox(MeasurementType measurementType)
        {
            // The interval box is disabled only for Scanner in developer mode; in user mode it
            // stays enabled for every type.
            MeasurementIntervalTextBox.Enabled = ((_developerMode == false) ||
                                                  (measurementType != MeasurementTypes.Scanner));
            SignalSensitivityComboBox.Enabled = measurementType != MeasurementTypes.Scanner;
            CalibrationModeCheckBox.Enabled = measurementType == MeasurementTypes.Logger;
            if (measurementType != MeasurementTypes.Logger)
            {
                // Unchecking fires CalibrationModeCheckBox_CheckedChanged, which re-enables the
                // GPS and WiFi boxes and recomputes the interval label.
                CalibrationModeCheckBox.Checked = false;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                // Returning true marks Escape as handled, so it does not go on to any focused
                // control.
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        void MoveItemInBandList(int step)
        {
            if (BandListView.SelectedItems.Count <= 0)
            {
                MessageBox.Show("Select item!");
                return;
            }

            // The top visible row is read before the rebuild, since UpdateBandListUi clears and
            // refills the list.
            int topIndex = BandListView.TopItem.Index;
            int oldIndex = BandListView.Items.IndexOf(BandListView.SelectedItems[0]);
            // step is -1 to move up and +1 to move down. The returned index is where the band
            // ended up, so it is used to select it again.
            int newIndex = _loggerSettings.ChangeBandSettingsIndex(oldIndex, step);
            UpdateBandListUi();
            // newIndex is used because ChangeBandSettingsIndex decides where the band lands; the
            // rebuild had cleared the selection.
            BandListView.Items[newIndex].Selected = true;

            // The view is scrolled by the same step the band moved. At the top or bottom of the
            // list topIndex + step is out of range; the exception is swallowed and the scroll
            // stays where the rebuild left it.
            try
            {
                BandListView.TopItem = BandListView.Items[topIndex + step];
            }
            catch (ArgumentOutOfRangeException) { }
        }

        void UpdateAccessabilityOfBandListViewItemMoveButtons()
        {
            // With an empty list both arrows are disabled, whatever the selection state.
            if (BandListView.Items.Count == 0)
            {
                ChangeUpButtonAvailability(false);
                ChangeDownButtonAvailability(false);
                return;

            }

            // With no selection, the arrows keep their previous state.
            if (BandListView.SelectedItems.Count <= 0)
            {
                return;
            }


            int selectedIndex = BandListView.Items.IndexOf(BandListView.SelectedItems[0]);

            // Example: with 3 bands and index 2 selected, up is enabled (2 != 0) and down is
            // disabled (2 is not < 2).
            ChangeUpButtonAvailability(selectedIndex != 0);
            ChangeDownButtonAvailability(selectedIndex < BandListView.Items.Count - 1);
        }

        void ChangeDownButtonAvailability(bool enabled)
        {
            SimpleDownButton.Enabled = enabled;
            // Disabled arrows get the grey back colour so they match the arrow icons' background.
            SimpleDownButton.BackColor = enabled ? Color.White :
                ColorTranslator.FromHtml(_cArrowIconsBackColor);
        }

        void ChangeUpButtonAvailability(bool enabled)
        {
            SimpleUpButton.Enabled = enabled;
            SimpleUpButton.BackColor = enabled ? Color.White :
                ColorTranslator.FromHtml(_cArrowIconsBackColor);
        }

        bool BandCountIsValid()
        {
            // The message names the excess. Example: one band over the limit asks the user to
            // remove 1.
            if (BandListView.Items.Count > MeasurementDatumPoint.CMaxNumberOfBands)
            {
                MessageBox.Show($"The number of bands is limited to {MeasurementDatumPoint.CMaxNumberOfBands}." +
                    $" Please remove {BandListView.Items.Count - MeasurementDatumPoint.CMaxNumberOfBands} " +
                    "bands before applying the settings.");
                return false;
            }
            return true;
        }

        void WifiCheckBox_CheckedChanged(object sender, EventArgs e)
        {

        }

        void GpsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The minimum interval depends on GPS, so it is recomputed from the new check state.
            UpdateMinTimeIntervalInfo(GpsCheckBox.Checked);
        }

        void ShowPasswordCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            // A PasswordChar of '\0' shows the text in plain form, and '*' masks it.
            WifiPasswordTextBox.PasswordChar = ShowPasswordCheckBox.Checked ? '\0' : '*';
        }

        void CalibrationModeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateViewForCalibrationMode(CalibrationModeCheckBox.Checked);
        }

        void UpdateViewForCalibrationMode(bool calibrationModeIsSet)
        {
            if (calibrationModeIsSet)
            {
                // Calibration mode uses a fixed 0.5 second interval, and GPS and WiFi are turned
                // off and locked.
                MeasurementIntervalTextBox.Text = "0.5";
                MeasurementIntervalLabel.Text = "Min. 0.5 seconds";
                // The GPS handler is detached so that unchecking does not call
                // UpdateMinTimeIntervalInfo, which would overwrite the "Min. 0.5 seconds" label
                // just set.
                GpsCheckBox.CheckedChanged -= GpsCheckBox_CheckedChanged;
                GpsCheckBox.Checked = false;
                GpsCheckBox.CheckedChanged += GpsCheckBox_CheckedChanged;
                GpsCheckBox.Enabled = false;
                WifiCheckBox.Checked = false;
                WifiCheckBox.Enabled = false;

                // In user mode the box is normally enabled only for Logger types, so reaching this
                // point means the device's settings are in calibration mode.
                if (_developerMode == false)
                {
                    MessageBox.Show("The device is currently in calibration mode."
                        + " Enter developer mode to disable it.\n\n"
                        + " Alternatively clear band list, press \"Apply\" and restart the device."
                        + " The default settings will then be loaded."
                        + " Then you may add your own logger settings.");
                }

            }
            else // Calibration not enabled
            {
                GpsCheckBox.Enabled = true; ;
                WifiCheckBox.Enabled = true; ;
                // Leaving calibration restores the computed minimum for the current GPS state; the
                // interval text itself is not reset.
                UpdateMinTimeIntervalInfo(GpsCheckBox.Checked);
            }
        }

        void FirmwareUpdateButton_Click(object sender, EventArgs e)
        {
            using var firmwareForm = new FirmwareForm();
            // The firmware form is modal; this button is enabled only while disconnected.
            firmwareForm.ShowDialog();
        }

        void RtcSyncButton_Click(object sender, EventArgs e)
        {
            try
            {
                _expomRf4.SyncTime();
                // The label shows the device time held by SystemSettings after SyncTime returns.
                RtcDeviceClockLabel.Text = "Sync Successful: " + _expomRf4.SystemSettings.DeviceSystemTime.ToString("yyyy-MM-dd, HH:mm:ss");
            }
            catch (ExpomRf4_SystemStatusException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace);
            }
        }

        void ApplySettingsButton_Click(object sender, EventArgs e)
        {
            // The texts are read here, on the UI thread, before the write moves onto a task.
            var deviceNameText = DeviceNameTextBox.Text;
            var ssidText = SsidTextBox.Text;
            var wifiPasswordText = WifiPasswordTextBox.Text;


            // The checks short-circuit in order, and each one shows its own message, so only the
            // first failure is reported.
            if (BandCountIsValid() == false || InputStringIsValid(deviceNameText, "Device Name") == false
                || InputStringIsValid(ssidText, "SSID") == false
                || InputStringIsValid(wifiPasswordText, "Wifi Password") == false)
            {
                return;
            }

            // The edited settings object is handed to the device object before the time estimate,
            // which uses its band count.
            _expomRf4.LoggerSettings = _loggerSettings;

            // The progress bar's duration is the estimated system settings write time plus the
            // logger settings estimate for the current number of bands.
            StartRunningProgressBar(_expomRf4.SystemSettingsManager.WriteToDeviceTimeEstimation_ms
                                    + _expomRf4.LoggerSettingsManager.WriteToDeviceTimeEstimation_ms
                                         (_expomRf4.LoggerSettings.BandSettings.Count));


            // The continuation hands on a failure the write itself does not report, to be shown
            // once the progress bar has ended.
            var writeToDeviceTask = Task.Run(WriteToDeviceAction(deviceNameText, ssidText, wifiPasswordText))
                .ContinueWith(delegate (Task writeTask)
                {
                    // Cancelling the token that was passed to RunProgressBar ends the progress
                    // bar's run once the write has finished or failed.
                    _progressBarCancellationTokenSource?.Cancel();
                    // Null when the write completed without an exception, so writeToDeviceTask
                    // yields an AggregateException or null.
                    return writeTask.Exception;
                }
                );

            _progressBarForm.ShowDialog(); // this statement hinders the main thread form being blocked 
                                           // on subsequent call of `ApplySettingsButton_Click`, while the first 
                                           // call is still uncompleted.
            _progressBarForm.Dispose();

            // By now the continuation has normally finished, because the progress dialog ends only
            // after the cancel.
            Task.WaitAll(writeToDeviceTask);
            if (writeToDeviceTask.Result != null)
            {
                // The AggregateException wraps the exception thrown by the write action; its inner
                // message is shown.
                MessageBox.Show("Writing the settings to the device failed.\n\n" + writeToDeviceTask.Result.InnerException.Message);
            }
        }

        Action WriteToDeviceAction(string deviceNameText, string ssidText, string wifiPasswordText)
        {
            // Measurement type and interval text are captured when the action is built, before
            // Task.Run, and then closed over by the delegate.
            var measurementType = MeasurementTypes.Parse(MeasurementTypeComboBox.Text);
            var measurementIntervalText = MeasurementIntervalTextBox.Text;
            return delegate
            {
                try
                {
                    // A DisplayMessage_Exception from the system write is shown, and the logger
                    // write still goes ahead.
                    _expomRf4.SystemSettingsManager.WriteSystemSettings(deviceNameText, GpsCheckBox.Checked, WifiCheckBox.Checked, ssidText, wifiPasswordText);
                }
                catch (DisplayMessage_Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                // Firmware at 1.9 or above is polled for readiness with a 6000 ms timeout; older
                // firmware gets a fixed 2000 ms pause.
                if (FirwareVersionIsAbove1v9(_expomRf4.SystemStatus))
                {
                    try
                    {
                        CheckIfDeviceIsReady(6000);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Timeout occurred checking devices readyness. " +
                            "Please make sure that the device is set up properly (neither errors nore warnings shall occur when connecting to the device).\n\n" + e.Message + "\n\n" + e.StackTrace);
                        // Returning here skips the logger write without throwing, so the
                        // continuation sees a completed task and shows no failure message.
                        return;
                    }
                }
                else
                {
                    Thread.Sleep(2000);
                }

                if (_developerMode == true)
                {
                    _loggerSettings.MeasurementType = measurementType;
                    // In developer mode, calibration is chosen only for Logger type with the box
                    // checked; any other combination gives Regular. User mode always writes
                    // Regular.
                    _loggerSettings.LoggerMode = measurementType == MeasurementTypes.Logger &&
                        CalibrationModeCheckBox.Checked ?
                        LoggerMode.Calibration :
                        LoggerMode.Regular;
                }
                else
                {
                    _loggerSettings.LoggerMode = LoggerMode.Regular;
                }

                try
                {
                    // Non-critical validation problems are shown and the write continues.
                    // InvalidLoggerSettings_Exceptions stop the write before any logger settings
                    // are sent.
                    _loggerSettings.ValidateIntervalTime(measurementIntervalText, CalibrationModeCheckBox.Checked, _expomRf4.SystemSettings.GpsIsEnabled);
                }
                catch (InvalidLoggerSettings_NonCriticalExceptions e)
                {
                    MessageBox.Show(e.Message);
                }
                catch (InvalidLoggerSettings_Exceptions e)
                {
                    MessageBox.Show(e.Message, "Bad Input", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                try
                {
                    _expomRf4.LoggerSettingsManager.WriteLoggerSettings(_expomRf4);
                }
                catch (DisplayMessage_Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                // After the logger write the device is polled, using the same per-band estimate
                // that sized the progress bar as the timeout.
                var timeoutUntilReady = _expomRf4.LoggerSettingsManager.
                    WriteToDeviceTimeEstimation_ms(_expomRf4.LoggerSettings.BandSettings.Count);

                CheckIfDeviceIsReady(timeoutUntilReady);
            };
        }

        void CheckIfDeviceIsReady(Int32 timeout)
        {
            // A wait cursor shows while the blocking readiness check runs.
            Cursor.Current = Cursors.WaitCursor;
            _expomRf4.CheckIfDeviceIsReady(timeout);
            Cursor.Current = Cursors.Default;
        }

        static Boolean FirwareVersionIsAbove1v9(ExpomRf4SystemStatus systemStatus)
        {
            // Both releases are encoded into comparable numbers, so the result is true for 1.9
            // itself and any later release.
            var conversionTool = ExpomRF4_FwRelease.GetInstance();

            var deviceFwRelease =
                conversionTool.EncodeFwReleaseNumber(systemStatus.MajorRelease, systemStatus.MinorRelease);

            return deviceFwRelease >=
                   conversionTool.EncodeFwReleaseNumber(1, 9);
        }


        /// <summary>
        /// This method restricts the dropped down tranfer and thereby
        /// also crashes and hacks when corrputed characters (non-ASCII) are
        /// reading in from the device.
        /// </summary>
        bool InputStringIsValid(String input, String nameOfInput)
        {
            // Characters below 32 (control characters) or above 255 are rejected. 'é' (233)
            // passes, '€' (8364) fails, and an empty string passes.
            foreach (var c in input.ToCharArray())
            {
                if (c < 32 || c > 255)
                {
                    MessageBox.Show((nameOfInput + ": please only use extended ASCII characters. \n\n") +
                        $"Erroneous character: {c}");
                    return false;
                }
            }
            return true;
        }

        void StartRunningProgressBar(Int32 delay_ms)
        {
            // The previous source is disposed, and a fresh token is used for each write, since the
            // old one may already be cancelled.
            _progressBarCancellationTokenSource?.Dispose();
            _progressBarCancellationTokenSource = new CancellationTokenSource();

            var cancellationToken = _progressBarCancellationTokenSource.Token;

            _progressBarForm = new TimeElapseProgressBarForm(delay_ms);
            // The bar is started before ApplySettingsButton_Click shows the form modally and
            // launches the write.
            _progressBarForm.RunProgressBar(cancellationToken);

        }

        void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void AddBandButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Disposed here: ShowDialog does not dispose the form, and Mono lays out an undisposed
                // dialog that owned a message box when it is finalized, after its fonts are gone.
                using (var bandDefintionWin = new BandSettingsWin(_expomRf4?.FirmwareRelease,
                    SignalSensitivityLabels.Parse(SignalSensitivityComboBox.Text),
                    _developerMode, _loggerSettings, BandListView.Items.Count, "Add"))
                {
                    bandDefintionWin.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace);
            }
            // The list is refreshed and the last band selected whether the dialog added a band,
            // was cancelled or threw.
            UpdateBandListUi();
            SelectLastBandListViewItem();
            UpdateAccessabilityOfBandListViewItemMoveButtons();
        }

        void SelectLastBandListViewItem()
        {
            // With no bands there is nothing to select.
            if (_loggerSettings.NumberOfBands <= 0)
            {
                return;
            }
            BandListView.Items[_loggerSettings.NumberOfBands - 1].Selected = true;
        }

        void ModifyButton_Click(object sender, EventArgs e)
        {
            if (BandListView.SelectedIndices.Count != 1)
            {
                MessageBox.Show("Please select (only) one frequency band.");
                return;
            }
            // The index is captured first, because UpdateBandListUi later clears the list; the
            // same row is selected again afterwards.
            var selectedItemIndex = BandListView.SelectedIndices[0];
            try
            {
                // The dialog always starts from the Normal sensitivity here, unlike Add, which
                // passes the combo box value.
                using (var bandDefintionWin = new BandSettingsWin(_expomRf4?.FirmwareRelease,
                    SignalSensitivityLabels.Normal,
                    _developerMode, _loggerSettings, selectedItemIndex, "Modify"))
                {
                    bandDefintionWin.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace);
            }
            UpdateBandListUi();
            BandListView.Items[selectedItemIndex].Selected = true;
        }

        void RemoveFrequencyButton_Click(object sender, EventArgs e)
        {
            if (BandListView.SelectedIndices.Count == 0)
            {
                MessageBox.Show("Please select at least one row from the list");
                return;
            }
            // Each selected band is removed, the last first, so the indices of the others stay
            // valid. Afterwards the last remaining band is selected.
            foreach (int selectedIndex in BandListView.SelectedIndices.Cast<int>().OrderByDescending(index => index))
                _loggerSettings.RemoveSelectedBands(selectedIndex, 1);
            // After removal, the last remaining band is selected, or none when the list is empty.
            UpdateBandListUi();
            if (_loggerSettings.NumberOfBands > 0)
            {
                BandListView.Items[_loggerSettings.NumberOfBands - 1].Selected = true;
            }
            UpdateAccessabilityOfBandListViewItemMoveButtons();

        }

        void SaveToFileButton_Click(object sender, EventArgs e)
        {
            // Saving an over-long band list is refused, with the same message as Apply.
            if (BandCountIsValid() == false)
            {
                return;
            }
            // The interval and measurement type from the UI are stored into the settings, so the
            // file name and file content reflect them.
            _loggerSettings.SaveIntervalAndMeasurementType(MeasurementTypeComboBox.Text, MeasurementIntervalTextBox.Text); ;
            var filePath = WinFormsFileHandler.
                GetFilePathAndName(_loggerSetingsParser.GenerateFileName(_loggerSettings.MeasurementType),
                _loggerSetingsParser.FileExtensionFilter);

            // An empty path means the save dialog was cancelled.
            if (filePath == "")
            {
                return;
            }

            WinFormsFileHandler.SaveFile(_loggerSetingsParser.ConcatenateFile(_loggerSettings, _developerMode), filePath, _loggerSetingsParser.FileExtension);
        }

        void LoadSettingsButton_Click(object sender, EventArgs e)
        {
            string rawString;
            try
            {
                rawString = WinFormsFileHandler.LoadFileWithDialog(_loggerSetingsParser.FileExtension, _loggerSetingsParser.FileExtensionFilter, title: "Open Settings?");
            }
            catch (LoadSaveFile_Exception ex)
            {
                MessageBox.Show("Logger Settings File could not be loaded.\n\n" + ex.Message);
                return;
            }
            catch (LoadSaveFileCancel_Exception)
            {
                // Cancelling the open dialog ends quietly, with no message.
                return;
            }

            ILoggerSettings loggerSettings;
            try
            {
                loggerSettings = _loggerSetingsParser.ParseFile(rawString);
            }
            catch (MeasurementSettings_Exception ex)
            {
                MessageBox.Show("Logger Settings File could not be parsed.\n\n" + ex.Message + "\n\n" + ex.StackTrace);
                return;
            }
            // A file with no bands is rejected, and the current settings stay in place.
            if (loggerSettings.BandSettings.Count == 0)
            {
                MessageBox.Show("Selected file doesn't contain any band settings");
                return;
            }

            // The loaded settings replace the current ones only after parsing and the band check
            // succeed; the device is not written until Apply.
            _loggerSettings = loggerSettings;

            UpdateLoggerSettingsUi(_developerMode);
        }

        void RebootDeviceButton_Click(object sender, EventArgs e)
        {
            try
            {
                RequestDeviceReboot();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
        }

        void EnterWiFiSetupModeButton_Click(object sender, EventArgs e)
        {
            try
            {
                RequestWifiSetupMode();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
        }

        void ClearBandListButton_Click(object sender, EventArgs e)
        {
            _loggerSettings.ClearBandList();
            UpdateBandListUi();
            UpdateAccessabilityOfBandListViewItemMoveButtons();
        }

        void AddBandButton_MouseHover(object sender, EventArgs e)
        {
            _toolTip.Show("Enter center frequency and band width", AddBandButton);
        }

        void ModifyButton_MouseHover(object sender, EventArgs e)
        {
            _toolTip.Show("Select band and enter center frequency and band width", ModifyBandButton);
        }

        void SetLockCodeButton_Click(object sender, EventArgs e)
        {
            // The current lock state is read from the status label text, which UpdatePinUi keeps
            // in step.
            var lockCodeEnabled = AccessControlStatusLabel.Text == _cAccessControlStatusLabelTextEnable;
            var newLockCodeEnabled = _lockCodeRequesterForm.
                OpenLockCodeModificationUserInterface(lockCodeEnabled);

            // The status label and Disable button follow the state returned by the lock code form.
            UpdatePinUi(newLockCodeEnabled, _expomRf4.FirmwareRelease);
        }

        void DisableLockCodeButton_Click(object sender, EventArgs e)
        {
            _lockCodeRequesterForm.DisableLockCode();
            // The UI is shown as unlocked after the call, without reading the state back from the
            // device.
            UpdatePinUi(false, _expomRf4.FirmwareRelease);
        }

        void SimpleUpButton_Click(object sender, EventArgs e)
        {
            MoveItemInBandList(-1);
        }

        void SimpleDownButton_Click(object sender, EventArgs e)
        {
            MoveItemInBandList(1);
        }

        void SignalSensitivityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while the box is disabled, for example in developer mode or for non-Logger
            // types in user mode, so those bands are not rewritten.
            if (SignalSensitivityComboBox.Enabled == false)
            {
                return;
            }

            var sensitivitySettingsTool = new SignalSensitivitySettings();
            // The chosen sensitivity is applied to the bands in _loggerSettings; the list view is
            // not refreshed here.
            sensitivitySettingsTool.UpdateBandSettingsForSensitivity(SignalSensitivityComboBox.Text, _loggerSettings);
        }

        void MeasurementTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the type reloads logger settings of that type from the device and
                // refreshes the logger UI.
                GetLoggerSettings();
                UpdateLoggerSettingsUi(_developerMode);
            }
            catch (ArgumentException)
            {
                MessageBox.Show("Requested settings are corrupted! Please load a valid logger settings file and add it to the device.");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception occurred while reading measurement settings from the device.\n\n" + ex.Message);
            }
        }

        void BandSettingsContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // The menu is rebuilt on each opening. Clearing also removes the two designer items,
            // so in user mode the menu has no items.
            BandSettingsContextMenuStrip.Items.Clear();

            if (_developerMode == false)
            {
                return;
            }

            // Fresh items are created each time with their Click handlers attached, so handlers do
            // not pile up across openings.
            BandSettingsContextMenuStrip.Items.Add("Set Signal Sesitivity");
            BandSettingsContextMenuStrip.Items[BandSettingsContextMenuStrip.Items.Count - 1].Name =
                "setSignalSesitivityToolStripMenuItem";
            BandSettingsContextMenuStrip.Items[BandSettingsContextMenuStrip.Items.Count - 1].Size =
                new System.Drawing.Size(206, 24);
            BandSettingsContextMenuStrip.Items[BandSettingsContextMenuStrip.Items.Count - 1].Click +=
                    SetSignalSesitivityToolStripMenuItem_Click;

            BandSettingsContextMenuStrip.Items.Add("Select Antennas");
            BandSettingsContextMenuStrip.Items[BandSettingsContextMenuStrip.Items.Count - 1].Name =
                "selectAntennaToolStripMenuItem";
            BandSettingsContextMenuStrip.Items[BandSettingsContextMenuStrip.Items.Count - 1].Size =
                new System.Drawing.Size(206, 24);
            BandSettingsContextMenuStrip.Items[BandSettingsContextMenuStrip.Items.Count - 1].Click +=
                    SelectAntennaToolStripMenuItem_Click;

        }

        void SetSignalSesitivityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both checks come before any index access into BandSettings.
            if (BandListView.Items.Count == 0)
            {
                MessageBox.Show("No band defined yet. \"Add Band\" first.");
                return;
            }
            if (BandListView.SelectedItems.Count == 0)
            {
                MessageBox.Show("No band selected. Please select one or more bands \n for that you want to change the signal sensitivity.");
                return;
            }

            // The first selected band gives the dialog its starting LNA and attenuation.
            using var signalSensitivity = new SignalSensitivityWin(_developerMode, _loggerSettings.BandSettings[BandListView.SelectedIndices[0]], SignalSensitivityComboBox.Text);
            // Only OK fills SensitivitySettings; Cancel and Escape leave the bands as they were.
            if (signalSensitivity.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Every selected band gets the same LNA state and attenuation from the dialog.
            foreach (int selectedIndex in BandListView.SelectedIndices)
            {
                _loggerSettings.BandSettings[selectedIndex].LnaEnabledState = signalSensitivity.SensitivitySettings.LnaEnabledState;
                _loggerSettings.BandSettings[selectedIndex].Attenuation = signalSensitivity.SensitivitySettings.Attenuation;
            }
            UpdateBandListUi();
            return;
        }

        void SelectAntennaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (BandListView.Items.Count == 0)
            {
                MessageBox.Show("No band defined yet. \"Add Band\" first.");
                return;
            }
            if (BandListView.SelectedItems.Count == 0)
            {
                MessageBox.Show("No band selected. Please select one or more bands \n for that you want to change the signal sensitivity.");
                return;
            }

            // The antenna dialog edits _loggerSettings directly, so the list is rebuilt afterwards
            // to show the new states.
            RequestAntennaDisabledStates();
            UpdateBandListUi();
            return;
        }

        void BandListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (BandListView.SelectedIndices.Count != 1)
            {
                MessageBox.Show("Please select (only) one Frequency band");
                return;
            }
            // Double-click reuses the Modify path; null arguments are fine because
            // ModifyButton_Click ignores them.
            ModifyButton_Click(null, null);
        }

        void BandListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The arrow buttons follow every selection change.
            UpdateAccessabilityOfBandListViewItemMoveButtons();
        }

        void DeviceNameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (DeviceNameTextBox.Text.Length <= _cDeviceNameMaxCharacterCount)
            {
                return;
            }
            // Example: pasting 70 characters keeps the first 64. Setting Text fires this handler
            // again, which returns at once since the length now equals the limit.
            DeviceNameTextBox.Text = DeviceNameTextBox.Text.Substring(0, _cDeviceNameMaxCharacterCount);
            // The caret is moved to the end, since replacing Text resets it.
            DeviceNameTextBox.SelectionStart = DeviceNameTextBox.Text.Length;
            DeviceNameTextBox.SelectionLength = 0;
        }

        protected override void Dispose(bool disposing)
        {
            // components holds BandSettingsContextMenuStrip, which was created with the container,
            // so disposing it releases the menu as well.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, nests them into group boxes, panels and table layouts, and wires
        /// all event handlers. The texts set here stay visible whenever the device reads or UI
        /// updates above are skipped.
        /// </summary>
        void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(DeviceSettingsWin));
            ApplySettingsButton = new Button();
            GpsCheckBox = new CheckBox();
            WifiCheckBox = new CheckBox();
            SubTitleLineLabel = new Label();
            FirmwareUpdateButton = new Button();
            DeviceFirmwareLabel = new Label();
            WindowTitleLabel = new Label();
            FirmwareInfoLabel = new Label();
            DeviceClockLabel = new Label();
            RtcSyncButton = new Button();
            RtcDeviceClockLabel = new Label();
            DeviceNameTextBox = new TextBox();
            DeviceNameLabel = new Label();
            MaxCharacterLabel = new Label();
            WifiSettingsLabel = new Label();
            GpsSettingsLabel = new Label();
            WifiPasswordTextBox = new TextBox();
            WifiPasswordLabel = new Label();
            WifiSsidLabel = new Label();
            SsidTextBox = new TextBox();
            label1 = new Label();
            HardwareInfoLabel = new Label();
            DeviceHardwareConfigurationLabel = new Label();
            ShowPasswordCheckBox = new CheckBox();
            SystemSettingsGroupBox = new GroupBox();
            SystemSettingsPanel = new Panel();
            AccessControlStatusLabel = new Label();
            AccessControlLobel = new Label();
            DisablePinButton = new Button();
            SetPinButton = new Button();
            DataLoggerGroupBox = new GroupBox();
            DataLoggerPanel = new Panel();
            SpacerPanel = new Panel();
            BandListControlsTableLayoutPanel = new TableLayoutPanel();
            BandListView = new ListView();
            BandSettingsContextMenuStrip = new ContextMenuStrip(components);
            SetSignalSesitivityToolStripMenuItem = new ToolStripMenuItem();
            SelectAntennaToolStripMenuItem = new ToolStripMenuItem();
            DataLoggerAllButtonsTableLayoutPanel = new TableLayoutPanel();
            DataLoggerUpperRightButtonsTableLayoutPanel = new TableLayoutPanel();
            ClearBandListButton = new Button();
            RemoveFrequencyButton = new Button();
            DataLoggerUpperLeftButtonsTableLayoutPanel = new TableLayoutPanel();
            AddBandButton = new Button();
            ModifyBandButton = new Button();
            SaveToFileButton = new Button();
            LoadLogSettButton = new Button();
            MeasurementTypeComboBox = new ComboBox();
            SignalSensitivityComboBox = new ComboBox();
            MeasurementIntervalTextBox = new TextBox();
            BandListWarningLabel = new Label();
            SimpleUpButton = new Button();
            SimpleDownButton = new Button();
            MeasurementIntervalUnitLabel = new Label();
            MeasurementTypeIndicatorLabel = new Label();
            MeasurementTypeLabel = new Label();
            label2 = new Label();
            BandsLabel = new Label();
            MeasurementIntervalLabel = new Label();
            label16 = new Label();
            RebootDeviceButton = new Button();
            EnterWiFiSetupModeButton = new Button();
            CalibrationModeCheckBox = new CheckBox();
            CloseButton = new Button();
            SystemSettingsGroupBox.SuspendLayout();
            SystemSettingsPanel.SuspendLayout();
            DataLoggerGroupBox.SuspendLayout();
            DataLoggerPanel.SuspendLayout();
            BandListControlsTableLayoutPanel.SuspendLayout();
            BandSettingsContextMenuStrip.SuspendLayout();
            DataLoggerAllButtonsTableLayoutPanel.SuspendLayout();
            DataLoggerUpperRightButtonsTableLayoutPanel.SuspendLayout();
            DataLoggerUpperLeftButtonsTableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // ApplySettingsButton
            // 
            ApplySettingsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ApplySettingsButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            ApplySettingsButton.Location = new Point(776, 594);
            ApplySettingsButton.Margin = new Padding(4);
            ApplySettingsButton.MaximumSize = new Size(180, 28);
            ApplySettingsButton.MinimumSize = new Size(180, 28);
            ApplySettingsButton.Name = "ApplySettingsButton";
            ApplySettingsButton.Size = new Size(180, 28);
            ApplySettingsButton.TabIndex = 110;
            ApplySettingsButton.Text = "Apply Settings";
            ApplySettingsButton.UseVisualStyleBackColor = true;
            ApplySettingsButton.Click += ApplySettingsButton_Click;
            // 
            // GpsCheckBox
            // 
            GpsCheckBox.AutoSize = true;
            GpsCheckBox.Checked = true;
            GpsCheckBox.CheckState = CheckState.Checked;
            GpsCheckBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            GpsCheckBox.Location = new Point(20, 332);
            GpsCheckBox.Margin = new Padding(4);
            GpsCheckBox.Name = "GpsCheckBox";
            GpsCheckBox.Size = new Size(85, 19);
            GpsCheckBox.TabIndex = 20;
            GpsCheckBox.Text = "Enable GPS";
            GpsCheckBox.UseVisualStyleBackColor = true;
            GpsCheckBox.CheckedChanged += GpsCheckBox_CheckedChanged;
            // 
            // WifiCheckBox
            // 
            WifiCheckBox.AutoSize = true;
            WifiCheckBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            WifiCheckBox.Location = new Point(20, 394);
            WifiCheckBox.Margin = new Padding(4);
            WifiCheckBox.Name = "WifiCheckBox";
            WifiCheckBox.Size = new Size(87, 19);
            WifiCheckBox.TabIndex = 30;
            WifiCheckBox.Text = "Enable WiFi";
            WifiCheckBox.UseVisualStyleBackColor = true;
            WifiCheckBox.CheckedChanged += WifiCheckBox_CheckedChanged;
            // 
            // SubTitleLineLabel
            // 
            SubTitleLineLabel.AutoSize = true;
            SubTitleLineLabel.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point);
            SubTitleLineLabel.Location = new Point(13, 277);
            SubTitleLineLabel.Margin = new Padding(4, 0, 4, 0);
            SubTitleLineLabel.Name = "SubTitleLineLabel";
            SubTitleLineLabel.Size = new Size(85, 17);
            SubTitleLineLabel.TabIndex = 160;
            SubTitleLineLabel.Text = "Connectivity";
            // 
            // FirmwareUpdateButton
            // 
            FirmwareUpdateButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            FirmwareUpdateButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            FirmwareUpdateButton.Location = new Point(37, 750);
            FirmwareUpdateButton.Margin = new Padding(4);
            FirmwareUpdateButton.Name = "FirmwareUpdateButton";
            FirmwareUpdateButton.Size = new Size(165, 28);
            FirmwareUpdateButton.TabIndex = 130;
            FirmwareUpdateButton.Text = "Firmware Update...";
            FirmwareUpdateButton.UseVisualStyleBackColor = true;
            FirmwareUpdateButton.Click += FirmwareUpdateButton_Click;
            // 
            // DeviceFirmwareLabel
            // 
            DeviceFirmwareLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            DeviceFirmwareLabel.AutoSize = true;
            DeviceFirmwareLabel.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point);
            DeviceFirmwareLabel.Location = new Point(36, 693);
            DeviceFirmwareLabel.Margin = new Padding(4, 0, 4, 0);
            DeviceFirmwareLabel.Name = "DeviceFirmwareLabel";
            DeviceFirmwareLabel.Size = new Size(110, 17);
            DeviceFirmwareLabel.TabIndex = 164;
            DeviceFirmwareLabel.Text = "Device Firmware";
            // 
            // WindowTitleLabel
            // 
            WindowTitleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            WindowTitleLabel.Font = new Font("Segoe UI", 20.25F, FontStyle.Bold, GraphicsUnit.Point);
            WindowTitleLabel.Location = new Point(14, 21);
            WindowTitleLabel.Margin = new Padding(4, 0, 4, 0);
            WindowTitleLabel.Name = "WindowTitleLabel";
            WindowTitleLabel.Size = new Size(1078, 63);
            WindowTitleLabel.TabIndex = 165;
            WindowTitleLabel.Text = "Device Settings";
            WindowTitleLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FirmwareInfoLabel
            // 
            FirmwareInfoLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            FirmwareInfoLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            FirmwareInfoLabel.Location = new Point(39, 717);
            FirmwareInfoLabel.Margin = new Padding(4, 0, 4, 0);
            FirmwareInfoLabel.Name = "FirmwareInfoLabel";
            FirmwareInfoLabel.Size = new Size(281, 22);
            FirmwareInfoLabel.TabIndex = 166;
            FirmwareInfoLabel.Text = "Version: n.a.";
            FirmwareInfoLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // DeviceClockLabel
            // 
            DeviceClockLabel.AutoSize = true;
            DeviceClockLabel.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point);
            DeviceClockLabel.Location = new Point(13, 166);
            DeviceClockLabel.Margin = new Padding(4, 0, 4, 0);
            DeviceClockLabel.Name = "DeviceClockLabel";
            DeviceClockLabel.Size = new Size(86, 17);
            DeviceClockLabel.TabIndex = 170;
            DeviceClockLabel.Text = "Device Clock";
            // 
            // RtcSyncButton
            // 
            RtcSyncButton.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            RtcSyncButton.Location = new Point(13, 226);
            RtcSyncButton.Margin = new Padding(4);
            RtcSyncButton.Name = "RtcSyncButton";
            RtcSyncButton.Size = new Size(165, 28);
            RtcSyncButton.TabIndex = 10;
            RtcSyncButton.Text = "Sync with PC";
            RtcSyncButton.UseVisualStyleBackColor = true;
            RtcSyncButton.Click += RtcSyncButton_Click;
            // 
            // RtcDeviceClockLabel
            // 
            RtcDeviceClockLabel.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            RtcDeviceClockLabel.Location = new Point(13, 196);
            RtcDeviceClockLabel.Margin = new Padding(4, 0, 4, 0);
            RtcDeviceClockLabel.Name = "RtcDeviceClockLabel";
            RtcDeviceClockLabel.Size = new Size(281, 22);
            RtcDeviceClockLabel.TabIndex = 3;
            RtcDeviceClockLabel.Text = "device clock: n.a.";
            RtcDeviceClockLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // DeviceNameTextBox
            // 
            DeviceNameTextBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            DeviceNameTextBox.ForeColor = SystemColors.InfoText;
            DeviceNameTextBox.Location = new Point(13, 42);
            DeviceNameTextBox.Margin = new Padding(3, 2, 3, 2);
            DeviceNameTextBox.Name = "DeviceNameTextBox";
            DeviceNameTextBox.Size = new Size(472, 23);
            DeviceNameTextBox.TabIndex = 0;
            DeviceNameTextBox.TextChanged += DeviceNameTextBox_TextChanged;
            // 
            // DeviceNameLabel
            // 
            DeviceNameLabel.AutoSize = true;
            DeviceNameLabel.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point);
            DeviceNameLabel.Location = new Point(13, 12);
            DeviceNameLabel.Margin = new Padding(4, 0, 4, 0);
            DeviceNameLabel.Name = "DeviceNameLabel";
            DeviceNameLabel.Size = new Size(89, 17);
            DeviceNameLabel.TabIndex = 174;
            DeviceNameLabel.Text = "Device Name";
            // 
            // MaxCharacterLabel
            // 
            MaxCharacterLabel.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            MaxCharacterLabel.Location = new Point(150, 12);
            MaxCharacterLabel.Margin = new Padding(4, 0, 4, 0);
            MaxCharacterLabel.Name = "MaxCharacterLabel";
            MaxCharacterLabel.Size = new Size(243, 22);
            MaxCharacterLabel.TabIndex = 175;
            MaxCharacterLabel.Text = "max. 64 characters";
            MaxCharacterLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // WifiSettingsLabel
            // 
            WifiSettingsLabel.AutoSize = true;
            WifiSettingsLabel.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point);
            WifiSettingsLabel.Location = new Point(13, 369);
            WifiSettingsLabel.Margin = new Padding(4, 0, 4, 0);
            WifiSettingsLabel.Name = "WifiSettingsLabel";
            WifiSettingsLabel.Size = new Size(75, 13);
            WifiSettingsLabel.TabIndex = 177;
            WifiSettingsLabel.Text = "WiFi Settings";
            // 
            // GpsSettingsLabel
            // 
            GpsSettingsLabel.AutoSize = true;
            GpsSettingsLabel.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point);
            GpsSettingsLabel.Location = new Point(13, 308);
            GpsSettingsLabel.Margin = new Padding(4, 0, 4, 0);
            GpsSettingsLabel.Name = "GpsSettingsLabel";
            GpsSettingsLabel.Size = new Size(73, 13);
            GpsSettingsLabel.TabIndex = 178;
            GpsSettingsLabel.Text = "GPS Settings";
            // 
            // WifiPasswordTextBox
            // 
            WifiPasswordTextBox.Enabled = false;
            WifiPasswordTextBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            WifiPasswordTextBox.Location = new Point(13, 521);
            WifiPasswordTextBox.Margin = new Padding(3, 2, 3, 2);
            WifiPasswordTextBox.MaxLength = 63;
            WifiPasswordTextBox.Name = "WifiPasswordTextBox";
            WifiPasswordTextBox.PasswordChar = '*';
            WifiPasswordTextBox.Size = new Size(469, 23);
            WifiPasswordTextBox.TabIndex = 50;
            // 
            // WifiPasswordLabel
            // 
            WifiPasswordLabel.Enabled = false;
            WifiPasswordLabel.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            WifiPasswordLabel.Location = new Point(13, 490);
            WifiPasswordLabel.Margin = new Padding(4, 0, 4, 0);
            WifiPasswordLabel.Name = "WifiPasswordLabel";
            WifiPasswordLabel.Size = new Size(243, 22);
            WifiPasswordLabel.TabIndex = 180;
            WifiPasswordLabel.Text = "WiFi Password (8-63 characters)";
            WifiPasswordLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // WifiSsidLabel
            // 
            WifiSsidLabel.Enabled = false;
            WifiSsidLabel.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            WifiSsidLabel.Location = new Point(13, 425);
            WifiSsidLabel.Margin = new Padding(4, 0, 4, 0);
            WifiSsidLabel.Name = "WifiSsidLabel";
            WifiSsidLabel.Size = new Size(243, 22);
            WifiSsidLabel.TabIndex = 181;
            WifiSsidLabel.Text = "SSID (WiFi Name)";
            WifiSsidLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // SsidTextBox
            // 
            SsidTextBox.Enabled = false;
            SsidTextBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            SsidTextBox.Location = new Point(13, 449);
            SsidTextBox.Margin = new Padding(3, 2, 3, 2);
            SsidTextBox.Name = "SsidTextBox";
            SsidTextBox.Size = new Size(469, 23);
            SsidTextBox.TabIndex = 40;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label1.BorderStyle = BorderStyle.Fixed3D;
            label1.Location = new Point(-9, 657);
            label1.Name = "label1";
            label1.Size = new Size(1134, 13);
            label1.TabIndex = 183;
            // 
            // HardwareInfoLabel
            // 
            HardwareInfoLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            HardwareInfoLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            HardwareInfoLabel.Location = new Point(523, 717);
            HardwareInfoLabel.Margin = new Padding(4, 0, 4, 0);
            HardwareInfoLabel.Name = "HardwareInfoLabel";
            HardwareInfoLabel.Size = new Size(281, 22);
            HardwareInfoLabel.TabIndex = 186;
            HardwareInfoLabel.Text = "Version: n.a.";
            HardwareInfoLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // DeviceHardwareConfigurationLabel
            // 
            DeviceHardwareConfigurationLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            DeviceHardwareConfigurationLabel.AutoSize = true;
            DeviceHardwareConfigurationLabel.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point);
            DeviceHardwareConfigurationLabel.Location = new Point(522, 693);
            DeviceHardwareConfigurationLabel.Margin = new Padding(4, 0, 4, 0);
            DeviceHardwareConfigurationLabel.Name = "DeviceHardwareConfigurationLabel";
            DeviceHardwareConfigurationLabel.Size = new Size(112, 17);
            DeviceHardwareConfigurationLabel.TabIndex = 185;
            DeviceHardwareConfigurationLabel.Text = "Device Hardware";
            // 
            // ShowPasswordCheckBox
            // 
            ShowPasswordCheckBox.AutoSize = true;
            ShowPasswordCheckBox.Checked = true;
            ShowPasswordCheckBox.CheckState = CheckState.Checked;
            ShowPasswordCheckBox.Enabled = false;
            ShowPasswordCheckBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            ShowPasswordCheckBox.Location = new Point(20, 554);
            ShowPasswordCheckBox.Margin = new Padding(4);
            ShowPasswordCheckBox.Name = "ShowPasswordCheckBox";
            ShowPasswordCheckBox.Size = new Size(108, 19);
            ShowPasswordCheckBox.TabIndex = 60;
            ShowPasswordCheckBox.Text = "Show Password";
            ShowPasswordCheckBox.UseVisualStyleBackColor = true;
            ShowPasswordCheckBox.CheckedChanged += ShowPasswordCheckBox1_CheckedChanged;
            // 
            // SystemSettingsGroupBox
            // 
            SystemSettingsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            SystemSettingsGroupBox.Controls.Add(SystemSettingsPanel);
            SystemSettingsGroupBox.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point);
            SystemSettingsGroupBox.Location = new Point(30, 97);
            SystemSettingsGroupBox.Margin = new Padding(3, 2, 3, 2);
            SystemSettingsGroupBox.MaximumSize = new Size(525, 625);
            SystemSettingsGroupBox.Name = "SystemSettingsGroupBox";
            SystemSettingsGroupBox.Padding = new Padding(3, 2, 3, 2);
            SystemSettingsGroupBox.Size = new Size(525, 450);
            SystemSettingsGroupBox.TabIndex = 10;
            SystemSettingsGroupBox.TabStop = false;
            SystemSettingsGroupBox.Text = "System";
            // 
            // SystemSettingsPanel
            // 
            SystemSettingsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            SystemSettingsPanel.AutoScroll = true;
            SystemSettingsPanel.Controls.Add(AccessControlStatusLabel);
            SystemSettingsPanel.Controls.Add(AccessControlLobel);
            SystemSettingsPanel.Controls.Add(DisablePinButton);
            SystemSettingsPanel.Controls.Add(SetPinButton);
            SystemSettingsPanel.Controls.Add(DeviceNameLabel);
            SystemSettingsPanel.Controls.Add(GpsSettingsLabel);
            SystemSettingsPanel.Controls.Add(WifiPasswordTextBox);
            SystemSettingsPanel.Controls.Add(GpsCheckBox);
            SystemSettingsPanel.Controls.Add(WifiSettingsLabel);
            SystemSettingsPanel.Controls.Add(WifiCheckBox);
            SystemSettingsPanel.Controls.Add(WifiPasswordLabel);
            SystemSettingsPanel.Controls.Add(SubTitleLineLabel);
            SystemSettingsPanel.Controls.Add(MaxCharacterLabel);
            SystemSettingsPanel.Controls.Add(DeviceClockLabel);
            SystemSettingsPanel.Controls.Add(WifiSsidLabel);
            SystemSettingsPanel.Controls.Add(RtcSyncButton);
            SystemSettingsPanel.Controls.Add(DeviceNameTextBox);
            SystemSettingsPanel.Controls.Add(RtcDeviceClockLabel);
            SystemSettingsPanel.Controls.Add(SsidTextBox);
            SystemSettingsPanel.Controls.Add(ShowPasswordCheckBox);
            SystemSettingsPanel.Location = new Point(6, 26);
            SystemSettingsPanel.Margin = new Padding(4);
            SystemSettingsPanel.Name = "SystemSettingsPanel";
            SystemSettingsPanel.Size = new Size(512, 416);
            SystemSettingsPanel.TabIndex = 182;
            // 
            // AccessControlStatusLabel
            // 
            AccessControlStatusLabel.AutoSize = true;
            AccessControlStatusLabel.BackColor = Color.Bisque;
            AccessControlStatusLabel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            AccessControlStatusLabel.Location = new Point(33, 123);
            AccessControlStatusLabel.Margin = new Padding(4, 0, 4, 0);
            AccessControlStatusLabel.Name = "AccessControlStatusLabel";
            AccessControlStatusLabel.Size = new Size(64, 15);
            AccessControlStatusLabel.TabIndex = 185;
            AccessControlStatusLabel.Text = "DISABLED";
            // 
            // AccessControlLobel
            // 
            AccessControlLobel.AutoSize = true;
            AccessControlLobel.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point);
            AccessControlLobel.Location = new Point(13, 86);
            AccessControlLobel.Margin = new Padding(4, 0, 4, 0);
            AccessControlLobel.Name = "AccessControlLobel";
            AccessControlLobel.Size = new Size(98, 17);
            AccessControlLobel.TabIndex = 184;
            AccessControlLobel.Text = "Access Control";
            // 
            // DisablePinButton
            // 
            DisablePinButton.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            DisablePinButton.Location = new Point(307, 117);
            DisablePinButton.Margin = new Padding(4);
            DisablePinButton.Name = "DisablePinButton";
            DisablePinButton.Size = new Size(147, 28);
            DisablePinButton.TabIndex = 183;
            DisablePinButton.Text = "Disable PIN";
            DisablePinButton.UseVisualStyleBackColor = true;
            DisablePinButton.Click += DisableLockCodeButton_Click;
            // 
            // SetPinButton
            // 
            SetPinButton.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            SetPinButton.Location = new Point(147, 117);
            SetPinButton.Margin = new Padding(4);
            SetPinButton.Name = "SetPinButton";
            SetPinButton.Size = new Size(153, 28);
            SetPinButton.TabIndex = 182;
            SetPinButton.Text = "Set New PIN";
            SetPinButton.UseVisualStyleBackColor = true;
            SetPinButton.Click += SetLockCodeButton_Click;
            // 
            // DataLoggerGroupBox
            // 
            DataLoggerGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            DataLoggerGroupBox.Controls.Add(DataLoggerPanel);
            DataLoggerGroupBox.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point);
            DataLoggerGroupBox.Location = new Point(562, 97);
            DataLoggerGroupBox.Margin = new Padding(3, 2, 3, 2);
            DataLoggerGroupBox.MaximumSize = new Size(1500, 12308);
            DataLoggerGroupBox.Name = "DataLoggerGroupBox";
            DataLoggerGroupBox.Padding = new Padding(3, 2, 3, 2);
            DataLoggerGroupBox.Size = new Size(515, 450);
            DataLoggerGroupBox.TabIndex = 20;
            DataLoggerGroupBox.TabStop = false;
            DataLoggerGroupBox.Text = "Data Logger";
            // 
            // DataLoggerPanel
            // 
            DataLoggerPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            DataLoggerPanel.AutoScroll = true;
            DataLoggerPanel.AutoScrollMinSize = new Size(490, 410);
            DataLoggerPanel.Controls.Add(SpacerPanel);
            DataLoggerPanel.Controls.Add(BandListControlsTableLayoutPanel);
            DataLoggerPanel.Controls.Add(MeasurementTypeComboBox);
            DataLoggerPanel.Controls.Add(SignalSensitivityComboBox);
            DataLoggerPanel.Controls.Add(MeasurementIntervalTextBox);
            DataLoggerPanel.Controls.Add(BandListWarningLabel);
            DataLoggerPanel.Controls.Add(SimpleUpButton);
            DataLoggerPanel.Controls.Add(SimpleDownButton);
            DataLoggerPanel.Controls.Add(MeasurementIntervalUnitLabel);
            DataLoggerPanel.Controls.Add(MeasurementTypeIndicatorLabel);
            DataLoggerPanel.Controls.Add(MeasurementTypeLabel);
            DataLoggerPanel.Controls.Add(label2);
            DataLoggerPanel.Controls.Add(BandsLabel);
            DataLoggerPanel.Controls.Add(MeasurementIntervalLabel);
            DataLoggerPanel.Controls.Add(label16);
            DataLoggerPanel.Location = new Point(10, 27);
            DataLoggerPanel.Name = "DataLoggerPanel";
            DataLoggerPanel.Size = new Size(499, 414);
            DataLoggerPanel.TabIndex = 312;
            // 
            // SpacerPanel
            // 
            SpacerPanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            SpacerPanel.BackColor = Color.Transparent;
            SpacerPanel.Location = new Point(465, 382);
            SpacerPanel.Name = "SpacerPanel";
            SpacerPanel.Size = new Size(24, 25);
            SpacerPanel.TabIndex = 313;
            // 
            // BandListControlsTableLayoutPanel
            // 
            BandListControlsTableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            BandListControlsTableLayoutPanel.ColumnCount = 1;
            BandListControlsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            BandListControlsTableLayoutPanel.Controls.Add(BandListView, 0, 0);
            BandListControlsTableLayoutPanel.Controls.Add(DataLoggerAllButtonsTableLayoutPanel, 0, 1);
            BandListControlsTableLayoutPanel.Location = new Point(6, 126);
            BandListControlsTableLayoutPanel.Margin = new Padding(6);
            BandListControlsTableLayoutPanel.MinimumSize = new Size(430, 270);
            BandListControlsTableLayoutPanel.Name = "BandListControlsTableLayoutPanel";
            BandListControlsTableLayoutPanel.RowCount = 2;
            BandListControlsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            BandListControlsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 95F));
            BandListControlsTableLayoutPanel.Size = new Size(450, 282);
            BandListControlsTableLayoutPanel.TabIndex = 312;
            // 
            // BandListView
            // 
            BandListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            BandListView.ContextMenuStrip = BandSettingsContextMenuStrip;
            BandListView.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            BandListView.FullRowSelect = true;
            BandListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            BandListView.HideSelection = false;
            BandListView.Location = new Point(4, 4);
            BandListView.Margin = new Padding(4);
            BandListView.Name = "BandListView";
            BandListView.Size = new Size(442, 179);
            BandListView.TabIndex = 10;
            BandListView.UseCompatibleStateImageBehavior = false;
            BandListView.SelectedIndexChanged += BandListView_SelectedIndexChanged;
            BandListView.MouseDoubleClick += BandListView_MouseDoubleClick;
            // 
            // BandSettingsContextMenuStrip
            // 
            BandSettingsContextMenuStrip.ImageScalingSize = new Size(20, 20);
            BandSettingsContextMenuStrip.Items.AddRange(new ToolStripItem[] {
                SetSignalSesitivityToolStripMenuItem,
                SelectAntennaToolStripMenuItem });
            BandSettingsContextMenuStrip.Name = "BandSettingsContextMenuStrip";
            BandSettingsContextMenuStrip.Size = new Size(175, 48);
            BandSettingsContextMenuStrip.Opening += BandSettingsContextMenuStrip_Opening;
            // 
            // SetSignalSesitivityToolStripMenuItem
            // 
            SetSignalSesitivityToolStripMenuItem.Name = "SetSignalSesitivityToolStripMenuItem";
            SetSignalSesitivityToolStripMenuItem.Size = new Size(174, 22);
            SetSignalSesitivityToolStripMenuItem.Text = "Set Signal Sesitivity";
            SetSignalSesitivityToolStripMenuItem.Click += SetSignalSesitivityToolStripMenuItem_Click;
            // 
            // SelectAntennaToolStripMenuItem
            // 
            SelectAntennaToolStripMenuItem.Name = "SelectAntennaToolStripMenuItem";
            SelectAntennaToolStripMenuItem.Size = new Size(174, 22);
            SelectAntennaToolStripMenuItem.Text = "Select Antenna";
            SelectAntennaToolStripMenuItem.Click += SelectAntennaToolStripMenuItem_Click;
            // 
            // DataLoggerAllButtonsTableLayoutPanel
            // 
            DataLoggerAllButtonsTableLayoutPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            DataLoggerAllButtonsTableLayoutPanel.ColumnCount = 2;
            DataLoggerAllButtonsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            DataLoggerAllButtonsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            DataLoggerAllButtonsTableLayoutPanel.Controls.Add(DataLoggerUpperRightButtonsTableLayoutPanel, 1, 0);
            DataLoggerAllButtonsTableLayoutPanel.Controls.Add(DataLoggerUpperLeftButtonsTableLayoutPanel, 0, 0);
            DataLoggerAllButtonsTableLayoutPanel.Controls.Add(SaveToFileButton, 0, 1);
            DataLoggerAllButtonsTableLayoutPanel.Controls.Add(LoadLogSettButton, 1, 1);
            DataLoggerAllButtonsTableLayoutPanel.Location = new Point(4, 192);
            DataLoggerAllButtonsTableLayoutPanel.Margin = new Padding(4);
            DataLoggerAllButtonsTableLayoutPanel.MaximumSize = new Size(607, 86);
            DataLoggerAllButtonsTableLayoutPanel.MinimumSize = new Size(444, 86);
            DataLoggerAllButtonsTableLayoutPanel.Name = "DataLoggerAllButtonsTableLayoutPanel";
            DataLoggerAllButtonsTableLayoutPanel.RowCount = 2;
            DataLoggerAllButtonsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 57.14286F));
            DataLoggerAllButtonsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 42.85714F));
            DataLoggerAllButtonsTableLayoutPanel.Size = new Size(444, 86);
            DataLoggerAllButtonsTableLayoutPanel.TabIndex = 189;
            // 
            // DataLoggerUpperRightButtonsTableLayoutPanel
            // 
            DataLoggerUpperRightButtonsTableLayoutPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            DataLoggerUpperRightButtonsTableLayoutPanel.ColumnCount = 2;
            DataLoggerUpperRightButtonsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            DataLoggerUpperRightButtonsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            DataLoggerUpperRightButtonsTableLayoutPanel.Controls.Add(ClearBandListButton, 1, 0);
            DataLoggerUpperRightButtonsTableLayoutPanel.Controls.Add(RemoveFrequencyButton, 0, 0);
            DataLoggerUpperRightButtonsTableLayoutPanel.Location = new Point(226, 6);
            DataLoggerUpperRightButtonsTableLayoutPanel.Margin = new Padding(4);
            DataLoggerUpperRightButtonsTableLayoutPanel.MinimumSize = new Size(150, 39);
            DataLoggerUpperRightButtonsTableLayoutPanel.Name = "DataLoggerUpperRightButtonsTableLayoutPanel";
            DataLoggerUpperRightButtonsTableLayoutPanel.RowCount = 1;
            DataLoggerUpperRightButtonsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            DataLoggerUpperRightButtonsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 39F));
            DataLoggerUpperRightButtonsTableLayoutPanel.Size = new Size(214, 39);
            DataLoggerUpperRightButtonsTableLayoutPanel.TabIndex = 1;
            // 
            // ClearBandListButton
            // 
            ClearBandListButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ClearBandListButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            ClearBandListButton.Location = new Point(111, 4);
            ClearBandListButton.Margin = new Padding(4);
            ClearBandListButton.MinimumSize = new Size(0, 33);
            ClearBandListButton.Name = "ClearBandListButton";
            ClearBandListButton.Size = new Size(99, 33);
            ClearBandListButton.TabIndex = 307;
            ClearBandListButton.Text = "Clear Bands";
            ClearBandListButton.UseVisualStyleBackColor = true;
            ClearBandListButton.Click += ClearBandListButton_Click;
            // 
            // RemoveFrequencyButton
            // 
            RemoveFrequencyButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            RemoveFrequencyButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            RemoveFrequencyButton.Location = new Point(4, 4);
            RemoveFrequencyButton.Margin = new Padding(4);
            RemoveFrequencyButton.MinimumSize = new Size(50, 33);
            RemoveFrequencyButton.Name = "RemoveFrequencyButton";
            RemoveFrequencyButton.Size = new Size(99, 33);
            RemoveFrequencyButton.TabIndex = 60;
            RemoveFrequencyButton.Text = "Remove";
            RemoveFrequencyButton.UseVisualStyleBackColor = true;
            RemoveFrequencyButton.Click += RemoveFrequencyButton_Click;
            // 
            // DataLoggerUpperLeftButtonsTableLayoutPanel
            // 
            DataLoggerUpperLeftButtonsTableLayoutPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            DataLoggerUpperLeftButtonsTableLayoutPanel.ColumnCount = 2;
            DataLoggerUpperLeftButtonsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            DataLoggerUpperLeftButtonsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            DataLoggerUpperLeftButtonsTableLayoutPanel.Controls.Add(AddBandButton, 0, 0);
            DataLoggerUpperLeftButtonsTableLayoutPanel.Controls.Add(ModifyBandButton, 1, 0);
            DataLoggerUpperLeftButtonsTableLayoutPanel.Location = new Point(4, 6);
            DataLoggerUpperLeftButtonsTableLayoutPanel.Margin = new Padding(4);
            DataLoggerUpperLeftButtonsTableLayoutPanel.MinimumSize = new Size(150, 39);
            DataLoggerUpperLeftButtonsTableLayoutPanel.Name = "DataLoggerUpperLeftButtonsTableLayoutPanel";
            DataLoggerUpperLeftButtonsTableLayoutPanel.RowCount = 1;
            DataLoggerUpperLeftButtonsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            DataLoggerUpperLeftButtonsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 39F));
            DataLoggerUpperLeftButtonsTableLayoutPanel.Size = new Size(214, 39);
            DataLoggerUpperLeftButtonsTableLayoutPanel.TabIndex = 0;
            // 
            // AddBandButton
            // 
            AddBandButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            AddBandButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            AddBandButton.Location = new Point(4, 4);
            AddBandButton.Margin = new Padding(4);
            AddBandButton.MinimumSize = new Size(50, 33);
            AddBandButton.Name = "AddBandButton";
            AddBandButton.Size = new Size(99, 33);
            AddBandButton.TabIndex = 40;
            AddBandButton.Text = "Add Band";
            AddBandButton.UseVisualStyleBackColor = true;
            AddBandButton.Click += AddBandButton_Click;
            AddBandButton.MouseHover += AddBandButton_MouseHover;
            // 
            // ModifyBandButton
            // 
            ModifyBandButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ModifyBandButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            ModifyBandButton.Location = new Point(111, 4);
            ModifyBandButton.Margin = new Padding(4);
            ModifyBandButton.MinimumSize = new Size(50, 33);
            ModifyBandButton.Name = "ModifyBandButton";
            ModifyBandButton.Size = new Size(99, 33);
            ModifyBandButton.TabIndex = 50;
            ModifyBandButton.Text = "Modify";
            ModifyBandButton.UseVisualStyleBackColor = true;
            ModifyBandButton.Click += ModifyButton_Click;
            ModifyBandButton.MouseHover += ModifyButton_MouseHover;
            // 
            // SaveToFileButton
            // 
            SaveToFileButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            SaveToFileButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            SaveToFileButton.Location = new Point(4, 53);
            SaveToFileButton.Margin = new Padding(4);
            SaveToFileButton.MinimumSize = new Size(100, 33);
            SaveToFileButton.Name = "SaveToFileButton";
            SaveToFileButton.Size = new Size(214, 33);
            SaveToFileButton.TabIndex = 188;
            SaveToFileButton.Text = "Save to File";
            SaveToFileButton.UseVisualStyleBackColor = true;
            SaveToFileButton.Click += SaveToFileButton_Click;
            // 
            // LoadLogSettButton
            // 
            LoadLogSettButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            LoadLogSettButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            LoadLogSettButton.Location = new Point(226, 53);
            LoadLogSettButton.Margin = new Padding(4);
            LoadLogSettButton.MinimumSize = new Size(100, 33);
            LoadLogSettButton.Name = "LoadLogSettButton";
            LoadLogSettButton.Size = new Size(214, 33);
            LoadLogSettButton.TabIndex = 187;
            LoadLogSettButton.Text = "Load from File";
            LoadLogSettButton.UseVisualStyleBackColor = true;
            LoadLogSettButton.Click += LoadSettingsButton_Click;
            // 
            // MeasurementTypeComboBox
            // 
            MeasurementTypeComboBox.BackColor = Color.White;
            MeasurementTypeComboBox.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            MeasurementTypeComboBox.FormattingEnabled = true;
            MeasurementTypeComboBox.Location = new Point(173, 76);
            MeasurementTypeComboBox.Margin = new Padding(3, 2, 3, 2);
            MeasurementTypeComboBox.Name = "MeasurementTypeComboBox";
            MeasurementTypeComboBox.Size = new Size(172, 21);
            MeasurementTypeComboBox.TabIndex = 303;
            MeasurementTypeComboBox.Text = "Logger Settings";
            MeasurementTypeComboBox.SelectedIndexChanged += MeasurementTypeComboBox_SelectedIndexChanged;
            // 
            // SignalSensitivityComboBox
            // 
            SignalSensitivityComboBox.BackColor = Color.White;
            SignalSensitivityComboBox.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            SignalSensitivityComboBox.FormattingEnabled = true;
            SignalSensitivityComboBox.Location = new Point(173, 45);
            SignalSensitivityComboBox.Margin = new Padding(3, 2, 3, 2);
            SignalSensitivityComboBox.Name = "SignalSensitivityComboBox";
            SignalSensitivityComboBox.Size = new Size(129, 21);
            SignalSensitivityComboBox.TabIndex = 301;
            SignalSensitivityComboBox.Text = "Up to 20 V/m";
            SignalSensitivityComboBox.SelectedIndexChanged += SignalSensitivityComboBox_SelectedIndexChanged;
            // 
            // MeasurementIntervalTextBox
            // 
            MeasurementIntervalTextBox.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            MeasurementIntervalTextBox.Location = new Point(173, 14);
            MeasurementIntervalTextBox.Margin = new Padding(4);
            MeasurementIntervalTextBox.Name = "MeasurementIntervalTextBox";
            MeasurementIntervalTextBox.Size = new Size(59, 22);
            MeasurementIntervalTextBox.TabIndex = 70;
            MeasurementIntervalTextBox.Text = "10";
            // 
            // BandListWarningLabel
            // 
            BandListWarningLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BandListWarningLabel.AutoSize = true;
            BandListWarningLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            BandListWarningLabel.ForeColor = Color.Red;
            BandListWarningLabel.Location = new Point(260, 109);
            BandListWarningLabel.Margin = new Padding(4, 0, 4, 0);
            BandListWarningLabel.Name = "BandListWarningLabel";
            BandListWarningLabel.Size = new Size(179, 15);
            BandListWarningLabel.TabIndex = 311;
            BandListWarningLabel.Text = "Too many band settings defined.";
            BandListWarningLabel.Visible = false;
            // 
            // SimpleUpButton
            // 
            SimpleUpButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            SimpleUpButton.BackColor = Color.White;
            SimpleUpButton.Image = (Image)resources.GetObject("SimpleUpButton.Image");
            SimpleUpButton.Location = new Point(463, 165);
            SimpleUpButton.Margin = new Padding(4);
            SimpleUpButton.Name = "SimpleUpButton";
            SimpleUpButton.Size = new Size(27, 62);
            SimpleUpButton.TabIndex = 310;
            SimpleUpButton.UseVisualStyleBackColor = false;
            SimpleUpButton.Click += SimpleUpButton_Click;
            // 
            // SimpleDownButton
            // 
            SimpleDownButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            SimpleDownButton.BackColor = Color.White;
            SimpleDownButton.Image = (Image)resources.GetObject("SimpleDownButton.Image");
            SimpleDownButton.Location = new Point(463, 235);
            SimpleDownButton.Margin = new Padding(4);
            SimpleDownButton.Name = "SimpleDownButton";
            SimpleDownButton.Size = new Size(27, 62);
            SimpleDownButton.TabIndex = 308;
            SimpleDownButton.UseVisualStyleBackColor = false;
            SimpleDownButton.Click += SimpleDownButton_Click;
            // 
            // MeasurementIntervalUnitLabel
            // 
            MeasurementIntervalUnitLabel.AutoSize = true;
            MeasurementIntervalUnitLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            MeasurementIntervalUnitLabel.Location = new Point(240, 15);
            MeasurementIntervalUnitLabel.Margin = new Padding(4, 0, 4, 0);
            MeasurementIntervalUnitLabel.Name = "MeasurementIntervalUnitLabel";
            MeasurementIntervalUnitLabel.Size = new Size(24, 15);
            MeasurementIntervalUnitLabel.TabIndex = 306;
            MeasurementIntervalUnitLabel.Text = "sec";
            // 
            // MeasurementTypeIndicatorLabel
            // 
            MeasurementTypeIndicatorLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            MeasurementTypeIndicatorLabel.AutoSize = true;
            MeasurementTypeIndicatorLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            MeasurementTypeIndicatorLabel.ForeColor = Color.Red;
            MeasurementTypeIndicatorLabel.Location = new Point(103, 109);
            MeasurementTypeIndicatorLabel.Margin = new Padding(4, 0, 4, 0);
            MeasurementTypeIndicatorLabel.Name = "MeasurementTypeIndicatorLabel";
            MeasurementTypeIndicatorLabel.Size = new Size(153, 15);
            MeasurementTypeIndicatorLabel.TabIndex = 305;
            MeasurementTypeIndicatorLabel.Text = "loaded default data settings";
            MeasurementTypeIndicatorLabel.Visible = false;
            // 
            // MeasurementTypeLabel
            // 
            MeasurementTypeLabel.AutoSize = true;
            MeasurementTypeLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            MeasurementTypeLabel.Location = new Point(3, 78);
            MeasurementTypeLabel.Name = "MeasurementTypeLabel";
            MeasurementTypeLabel.Size = new Size(107, 15);
            MeasurementTypeLabel.TabIndex = 304;
            MeasurementTypeLabel.Text = "Measurement Type";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            label2.Location = new Point(3, 47);
            label2.Name = "label2";
            label2.Size = new Size(116, 15);
            label2.TabIndex = 302;
            label2.Text = "Measurement Range";
            // 
            // BandsLabel
            // 
            BandsLabel.AutoSize = true;
            BandsLabel.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point);
            BandsLabel.Location = new Point(3, 107);
            BandsLabel.Margin = new Padding(4, 0, 4, 0);
            BandsLabel.Name = "BandsLabel";
            BandsLabel.Size = new Size(45, 17);
            BandsLabel.TabIndex = 210;
            BandsLabel.Text = "Bands";
            // 
            // MeasurementIntervalLabel
            // 
            MeasurementIntervalLabel.AutoSize = true;
            MeasurementIntervalLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            MeasurementIntervalLabel.Location = new Point(286, 16);
            MeasurementIntervalLabel.Margin = new Padding(4, 0, 4, 0);
            MeasurementIntervalLabel.Name = "MeasurementIntervalLabel";
            MeasurementIntervalLabel.Size = new Size(122, 15);
            MeasurementIntervalLabel.TabIndex = 187;
            MeasurementIntervalLabel.Text = "(min Interval time: 1s)";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            label16.Location = new Point(3, 16);
            label16.Margin = new Padding(4, 0, 4, 0);
            label16.Name = "label16";
            label16.Size = new Size(125, 15);
            label16.TabIndex = 6;
            label16.Text = "Measurement Interval:";
            // 
            // RebootDeviceButton
            // 
            RebootDeviceButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            RebootDeviceButton.Enabled = false;
            RebootDeviceButton.Location = new Point(864, 693);
            RebootDeviceButton.Margin = new Padding(4);
            RebootDeviceButton.Name = "RebootDeviceButton";
            RebootDeviceButton.Size = new Size(213, 28);
            RebootDeviceButton.TabIndex = 187;
            RebootDeviceButton.Text = "Reboot Device";
            RebootDeviceButton.UseVisualStyleBackColor = true;
            RebootDeviceButton.Visible = false;
            RebootDeviceButton.Click += RebootDeviceButton_Click;
            // 
            // EnterWiFiSetupModeButton
            // 
            EnterWiFiSetupModeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            EnterWiFiSetupModeButton.Enabled = false;
            EnterWiFiSetupModeButton.Location = new Point(864, 750);
            EnterWiFiSetupModeButton.Margin = new Padding(4);
            EnterWiFiSetupModeButton.Name = "EnterWiFiSetupModeButton";
            EnterWiFiSetupModeButton.Size = new Size(213, 28);
            EnterWiFiSetupModeButton.TabIndex = 188;
            EnterWiFiSetupModeButton.Text = "Enter WiFi Setup Mode";
            EnterWiFiSetupModeButton.UseVisualStyleBackColor = true;
            EnterWiFiSetupModeButton.Visible = false;
            EnterWiFiSetupModeButton.Click += EnterWiFiSetupModeButton_Click;
            // 
            // CalibrationModeCheckBox
            // 
            CalibrationModeCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CalibrationModeCheckBox.AutoSize = true;
            CalibrationModeCheckBox.Location = new Point(620, 602);
            CalibrationModeCheckBox.Margin = new Padding(4);
            CalibrationModeCheckBox.Name = "CalibrationModeCheckBox";
            CalibrationModeCheckBox.Size = new Size(118, 19);
            CalibrationModeCheckBox.TabIndex = 189;
            CalibrationModeCheckBox.Text = "Calibration Mode";
            CalibrationModeCheckBox.UseVisualStyleBackColor = true;
            CalibrationModeCheckBox.CheckedChanged += CalibrationModeCheckBox_CheckedChanged;
            // 
            // CloseButton
            // 
            CloseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CloseButton.Location = new Point(979, 594);
            CloseButton.Name = "CloseButton";
            CloseButton.Size = new Size(98, 27);
            CloseButton.TabIndex = 190;
            CloseButton.Text = "Close";
            CloseButton.UseVisualStyleBackColor = true;
            CloseButton.Click += CloseButton_Click;
            // 
            // DeviceSettingsWin
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            AutoScrollMinSize = new Size(1000, 750);
            BackColor = Color.White;
            ClientSize = new Size(1111, 806);
            Controls.Add(CloseButton);
            Controls.Add(CalibrationModeCheckBox);
            Controls.Add(EnterWiFiSetupModeButton);
            Controls.Add(RebootDeviceButton);
            Controls.Add(DataLoggerGroupBox);
            Controls.Add(SystemSettingsGroupBox);
            Controls.Add(HardwareInfoLabel);
            Controls.Add(DeviceHardwareConfigurationLabel);
            Controls.Add(label1);
            Controls.Add(FirmwareInfoLabel);
            Controls.Add(WindowTitleLabel);
            Controls.Add(DeviceFirmwareLabel);
            Controls.Add(FirmwareUpdateButton);
            Controls.Add(ApplySettingsButton);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4);
            MinimumSize = new Size(1080, 605);
            Name = "DeviceSettingsWin";
            StartPosition = FormStartPosition.Manual;
            Text = "Device Settings";
            Load += DeviceSettingsWin_Load;
            SystemSettingsGroupBox.ResumeLayout(false);
            SystemSettingsPanel.ResumeLayout(false);
            SystemSettingsPanel.PerformLayout();
            DataLoggerGroupBox.ResumeLayout(false);
            DataLoggerPanel.ResumeLayout(false);
            DataLoggerPanel.PerformLayout();
            BandListControlsTableLayoutPanel.ResumeLayout(false);
            BandSettingsContextMenuStrip.ResumeLayout(false);
            DataLoggerAllButtonsTableLayoutPanel.ResumeLayout(false);
            DataLoggerUpperRightButtonsTableLayoutPanel.ResumeLayout(false);
            DataLoggerUpperLeftButtonsTableLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Container for components that need disposing with the form, filled in
        /// InitializeComponent and released in Dispose.
        /// </summary>
        IContainer components;
        Button ApplySettingsButton;
        CheckBox GpsCheckBox;
        CheckBox WifiCheckBox;
        Label SubTitleLineLabel;
        Button FirmwareUpdateButton;
        Label DeviceFirmwareLabel;
        Label WindowTitleLabel;
        Label FirmwareInfoLabel;
        Label DeviceClockLabel;
        Button RtcSyncButton;
        Label RtcDeviceClockLabel;
        TextBox DeviceNameTextBox;
        Label DeviceNameLabel;
        Label MaxCharacterLabel;
        Label WifiSettingsLabel;
        Label GpsSettingsLabel;
        TextBox WifiPasswordTextBox;
        Label WifiPasswordLabel;
        Label WifiSsidLabel;
        TextBox SsidTextBox;
        Label label1;
        Label HardwareInfoLabel;
        Label DeviceHardwareConfigurationLabel;
        CheckBox ShowPasswordCheckBox;
        GroupBox SystemSettingsGroupBox;
        GroupBox DataLoggerGroupBox;
        Button AddBandButton;
        Button RemoveFrequencyButton;
        Button ModifyBandButton;
        ListView BandListView;
        Label MeasurementIntervalLabel;
        Label label16;
        TextBox MeasurementIntervalTextBox;
        Label BandsLabel;
        ContextMenuStrip BandSettingsContextMenuStrip;
        ToolStripMenuItem SelectAntennaToolStripMenuItem;
        ToolStripMenuItem SetSignalSesitivityToolStripMenuItem;
        Label label2;
        ComboBox SignalSensitivityComboBox;
        Button LoadLogSettButton;
        Button SaveToFileButton;
        Label MeasurementTypeLabel;
        ComboBox MeasurementTypeComboBox;
        Label MeasurementTypeIndicatorLabel;
        Panel SystemSettingsPanel;
        Label MeasurementIntervalUnitLabel;
        Button RebootDeviceButton;
        Button EnterWiFiSetupModeButton;
        Button ClearBandListButton;
        TableLayoutPanel DataLoggerAllButtonsTableLayoutPanel;
        TableLayoutPanel DataLoggerUpperRightButtonsTableLayoutPanel;
        TableLayoutPanel DataLoggerUpperLeftButtonsTableLayoutPanel;
        Button DisablePinButton;
        Button SetPinButton;
        Label AccessControlLobel;
        Label AccessControlStatusLabel;
        Button SimpleUpButton;
        Button SimpleDownButton;
        CheckBox CalibrationModeCheckBox;
        Label BandListWarningLabel;
        Button CloseButton;
        Panel DataLoggerPanel;
        TableLayoutPanel BandListControlsTableLayoutPanel;
        Panel SpacerPanel;
    }
}
