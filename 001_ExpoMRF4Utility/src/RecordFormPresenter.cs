/*
 * Runs the recording window: it wires form events and recorder events to handlers, builds
 * recording properties from the form fields or from a loaded config, and drives a start/stop cycle
 * through _currentRecordingState. ShowForm first checks the device for earlier data, exporting it
 * on an automated start or asking the user otherwise. It then shows the form on the UI scheduler,
 * and when automatedStart is set it starts a recording once the form reports it is shown. A
 * completed recording sets the state back to IsReady and calls ResetRecording, which reconnects if
 * needed and rebuilds the recorder. _uiAnimationCancellationTokenSource is shared by the
 * start-time animation, StopRecording, ResetRecording and ProcessError, and its cancelled flag
 * decides whether an error triggers a reset.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using EvteLin;
using NorviVex.DeviceLinkLayer;
using SyriroUtilities;

namespace ExpoMRF4Utility
{
    public class RecordFormPresenter
    {
        /// <summary>
        /// Read only by StartStopRecording: IsReady takes the start branch, and any other value
        /// takes the stop branch. Start sets IsRecording, stop sets IsWaitingForDevice, and
        /// completion or an error sets IsReady again.
        /// </summary>
        private RecordingState _currentRecordingState;
        /// <summary>
        /// The source is replaced rather than reused after a cancel, because a cancelled source
        /// stays cancelled. ProcessError reads its IsCancellationRequested flag to decide whether
        /// to reset the recorder.
        /// </summary>
        private CancellationTokenSource _uiAnimationCancellationTokenSource; //Token is used to cancel UI Animation.
        private readonly IRecordForm _recordForm;
        private readonly ILongTermRecorder _longTermRecorder;
        private readonly IDeviceLink _deviceLink;
        private readonly IExpomRf4 _expomRf4;
        private IDataPowerSwitcher _dataPowerSwitcher;
        private readonly IFtpClient _ftpClient;

        public RecordFormPresenter(IRecordForm recordForm, ILongTermRecorder longTermRecorder, IDeviceLink deviceLink,
            IExpomRf4 expomRf4, IDataPowerSwitcher dataPowerSwitcher, IFtpClient ftpClient, RecordingPropertiesConfig config = null)
        {
            _recordForm = recordForm;
            _longTermRecorder = longTermRecorder;
            _deviceLink = deviceLink;
            _expomRf4 = expomRf4;
            _dataPowerSwitcher = dataPowerSwitcher;
            _ftpClient = ftpClient;
            _currentRecordingState = RecordingState.IsReady;
            _uiAnimationCancellationTokenSource = new CancellationTokenSource();

            // Every field must be assigned before this call, because it builds default properties
            // from the form and from _expomRf4.DeviceId. A config given to the constructor then
            // overwrites those properties and the form fields.
            InitializeLongTermRecorder();
            InitializeEvents();
            if (config == null)
                return;

            InitializeRecordingProperties(config);
        }

        /// <summary>
        /// This is the main entry point! Call this method after the presenter is initialized. All other methods should never be called directly
        /// </summary>
        public void ShowForm(bool automatedStart = false)
        {
            // If the user declines to go on with earlier device data,
            // RecordFormPresenter_CancelException leaves ShowForm here, and the form is never
            // shown.
            CheckForDataOnDevice(automatedStart);
            ShowFormThreadSafe(automatedStart);
        }

        private void ShowFormThreadSafe(bool automatedStart)
        {
            // The handler is subscribed here rather than in InitializeEvents so that it captures
            // the automatedStart value of this call. Each ShowForm call adds another handler.
            _recordForm.FormIsShown += (s, e) => StartRecordingAutomatically(automatedStart);

            // FromCurrentSynchronizationContext needs a synchronization context on the calling
            // thread, so ShowForm has to be called from the UI thread; otherwise it throws
            // InvalidOperationException.
            var uiTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
            var showFormTask = new Task(() => _recordForm.ShowForm());

            showFormTask.Start(uiTaskScheduler);
            showFormTask.Wait();
        }

        private void StartRecordingAutomatically(bool automatedStart)
        {
            if (!automatedStart)
                return;

            // The button handler is reused, so an automated start goes through the same FTP
            // validation and state change as a click.
            StartStopRecording(this, null);
        }

        private void CheckForDataOnDevice(bool automatedStart)
        {
            // If the device holds no data sets, UpdateMeasurementSummary throws
            // ExpomRf4_NoDataSetsException, and neither an export nor a prompt is needed.
            try
            {
                _expomRf4.UpdateMeasurementSummary();
            }
            catch (ExpomRf4_NoDataSetsException)
            {
                return;
            }

            if (automatedStart)
            {
                // On an automated start the latest data set is saved without asking. Its file name
                // is stamped with the data set's own start time rather than the current time.
                try
                {
                    var dataPack = _longTermRecorder.DownloadLatestDataSetAndClearDevice();
                    _longTermRecorder.RecordingProperties.UpdateFileNameForCurrentTime(dataPack.StartTime);
                    _longTermRecorder.SaveSingleDataSet(dataPack);
                }
                catch (Exception exception)
                {
                    //Continue even if data set fails to export for some reason; the error is
                    //logged beside the recordings, as ProcessError logs a recording's error
                    ExportException(exception);
                }

                return;
            }

            // On an interactive start the user decides whether to go on while earlier data is
            // still on the device.
            if (!_recordForm.ShowDialogShouldProceedEvenWithPreviousData())
                throw new RecordFormPresenter_CancelException();
        }

        /// <summary>
        /// Initialize the local recording properties, as well as update the UI
        /// </summary>
        private void InitializeRecordingProperties(RecordingPropertiesConfig config)
        {
            _longTermRecorder.RecordingProperties = GenerateRecordingProperties(config);
            _recordForm.UpdateUiForRecordingProperties(_longTermRecorder.RecordingProperties);
        }

        #region Event Initialization

        private void InitializeEvents()
        {
            //This event bypasses long term recorder as we need to close other presenters if we close the form
            _recordForm.ExitButtonClicked += ExitButtonClicked;

            //Buttons
            _recordForm.LoadConfigButtonClicked += LoadConfigButtonClicked;
            _recordForm.SaveConfigButtonClicked += SaveConfigButtonClicked;
            _recordForm.StartStopButtonClicked += StartStopRecording;

            //Input updated
            _recordForm.StatusEmailRecipientUpdated += UpdateStatusEmailRecipient;
            _recordForm.RecordingPropertiesUpdateRequired += UpdatingRecordingProperties;

            //SubscribeEvents
            _longTermRecorder.DisplayStatusMessageRequested += DisplayStatusMessage;
            _longTermRecorder.RecordingComplete += RecordingCompleted;
            _longTermRecorder.NewRecordingStarted += RunStartTimeUiAnimation;
            


            // ErrorOccured is only subscribed when the recorder also implements IErrorReportable.
            // ResetRecording calls ProcessError directly for reconnection failures.
            if (_longTermRecorder is IErrorReportable recorder)
                recorder.ErrorOccured += ProcessError;
        }

        private void ExitButtonClicked(object sender, EventArgs e)
        {
            // When a data power switcher is present, the closing message stays up for 3000 ms
            // before the form closes. Thread.Sleep blocks the calling thread for that time.
            if (_longTermRecorder.IsDataPowerSwitcherAvailable)
            {
                _recordForm.DisplayClosingProcess();
                Thread.Sleep(3000);
            }
            _recordForm.CloseForm();
        }

        private void LoadConfigButtonClicked(object sender, EventArgs e)
        {
            // LoadConfigFileWithDialog has already applied the config to the recorder and the
            // form. A null result covers both a cancelled dialog and a load error that was already
            // shown.
            var config = LoadConfigFileWithDialog();

            if (config == null)
                return;

            // The config is only copied to ConfigFileDirectory when no loadable config is already
            // there.
            VerifyConfigFilePresentInDefaultLocation(config);
        }

        private RecordingPropertiesConfig LoadConfigFileWithDialog()
        {      
            try
            {
                var config = RecordingPropertiesConfigFileHandler.LoadFileWithDialog(RecordingPropertiesConfigFileHandler.ConfigFileDirectory);
                // The loaded config replaces the recorder's properties.
                // GenerateRecordingProperties stamps the file name with the current time, so the
                // device prefix and the time are never taken from the file.
                _longTermRecorder.RecordingProperties = GenerateRecordingProperties(config);
                _recordForm.UpdateUiForRecordingProperties(_longTermRecorder.RecordingProperties);
                _recordForm.ShowMessage("Recording properties successfully loaded.");

                return config;
            }
            catch (LoadSaveFileCancel_Exception)
            {
                return null;
            }
            catch (Exception exception)
            {
                _recordForm.ShowMessageForException(exception, "Error while loading recording properties config file.");
                return null;
            }
        }


        private void VerifyConfigFilePresentInDefaultLocation(RecordingPropertiesConfig config)
        {
            // An existing loadable config in the default location is kept, even if it differs from
            // the one just loaded.
            if (RecordingPropertiesConfigFileHandler.IsConfigFilePresentInDefaultLocation())
                return;

            _recordForm.ShowMessage("The config file you loaded is not in the default location. For the recording to pick up even if something goes wrong (i.e. Windows restart), the file is saved in the followinglocation:\n\n" +
            RecordingPropertiesConfigFileHandler.ConfigFileDirectory + "\n\n" + "If you do not want the recording to start automatically when Utility is opened, pleaseremove this file again.");
            
            try
            {
                // A failed save is reported but does not undo the config already applied to the
                // recorder.
                RecordingPropertiesConfigFileHandler.SaveFile(RecordingPropertiesConfigFileHandler.ConfigFileDirectory, config);
            }
            catch (Exception exception)
            {
                _recordForm.ShowMessageForException(exception, "Error while loading recording properties config file.");
            }
        }

        private void SaveConfigButtonClicked(object sender, EventArgs e)
        {
            try
            {
                // The snapshot comes from the recorder's current properties, which
                // UpdatingRecordingProperties regenerates on every form edit.
                var recordingPropertiesConfig = new RecordingPropertiesConfig(_longTermRecorder.RecordingProperties);
                RecordingPropertiesConfigFileHandler.SaveFile(RecordingPropertiesConfigFileHandler.ConfigFileDirectory, recordingPropertiesConfig);
                _recordForm.ShowMessage("Recording properties successfully saved at\n\n" + RecordingPropertiesConfigFileHandler.ConfigFileDirectory + ".\n\n" +
                                        "Saving the config file also means that Utility will automatically start/resume therecording on launch of the application. If you do not intend to use this automatedrecording please delete the Config.txt file in the above location.");
            }
            catch (Exception exception)
            {
                _recordForm.ShowMessageForException(exception, "Error while saving recording properties config file.");
            }
        }

        private void StartStopRecording(object sender, EventArgs e)
        {
            // The FTP check runs first. If it fails, the method returns before any state change,
            // so the state stays IsReady.
            if (_currentRecordingState == RecordingState.IsReady)
            {
                if (!ValidateFtpCredentials())
                    return;

                // InitializeFtp gets its own newly generated properties object, separate from the
                // one StartRecording assigns.
                if (_recordForm.IsFtpEnabled)
                    _longTermRecorder.InitializeFtp(_recordForm.FtpHost, _recordForm.FtpCredentials, _recordForm.FtpPort, GenerateRecordingProperties());

                StartRecording();
                _currentRecordingState = RecordingState.IsRecording;
            }
            else
            {
                StopRecording();
                // After a stop the state is IsWaitingForDevice, not IsReady, so another click
                // takes this stop branch again until RecordingCompleted or ProcessError sets
                // IsReady.
                _currentRecordingState = RecordingState.IsWaitingForDevice;
            }
            _recordForm.UpdateUiForRecordingState(_currentRecordingState);
        }

        private void UpdateStatusEmailRecipient(object sender, string statusEmailRecipient)
        {
            _longTermRecorder.StatusMailRecipient = statusEmailRecipient;
        }

        private void UpdatingRecordingProperties(object sender, EventArgs e)
        {
            // Every form edit regenerates the whole properties object, including a new file name
            // for the current time, and then refreshes the preview.
            _longTermRecorder.RecordingProperties = GenerateRecordingProperties();
            _recordForm.UpdateFilenamePreview(_longTermRecorder.RecordingProperties.FileName);
        }
        #endregion

        #region Validation
        /// <summary>
        /// With FTP disabled the check passes. Otherwise the connection and then the destination
        /// folder are checked, and each failure shows its own message.
        /// </summary>
        private bool ValidateFtpCredentials()
        {
            if (!_recordForm.IsFtpEnabled)
                return true;

            if (!IsFtpConnectionSuccessful())
            {
                _recordForm.ShowInvalidFtpCredentialsMessage();
                return false;
            }

            if (!FtpDirectoryExists())
            {
                _recordForm.ShowInvalidFtpDirectory();
                return false;
            }

            return true;
        }

        private bool IsFtpConnectionSuccessful()
        {
            try
            {
                // The shared client is reset from the current form fields before each check, so
                // each check uses the host, credentials and port shown at that moment.
                _ftpClient.Reset(_recordForm.FtpHost, _recordForm.FtpCredentials, _recordForm.FtpPort);
                return _ftpClient.ConnectionSuccessful();
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool FtpDirectoryExists()
        {
            try
            {
                _ftpClient.Reset(_recordForm.FtpHost, _recordForm.FtpCredentials, _recordForm.FtpPort);
                return _ftpClient.DirectoryExists(_recordForm.FtpDestinationFolder);
            }
            catch (Exception)
            {
                return false;
            } 
        }
        #endregion


        #region Generating recording properties
        private IRecordingProperties GenerateRecordingProperties()
        {
            // The device id goes into a fixed prefix; for example, a DeviceId of 42 gives ERF42.
            string fileNamePrefixDeviceId = $"ERF{_expomRf4.DeviceId}";
            // Only the exact empty string becomes null; a field holding only whitespace is passed
            // through unchanged.
            string ftpDestinationFolder = (_recordForm.FtpDestinationFolder == "") ? null : _recordForm.FtpDestinationFolder;
            var separatorWords = (_recordForm.IsWordSeparatorSpace) ? StringSeparatorWords.Space : StringSeparatorWords.Underscore;
            var separatorDateTime = (_recordForm.IsTimeSeparatorDash) ? StringSeparatorDateTime.Dash : StringSeparatorDateTime.None;

            var recordingProperties = new RecordingProperties(_recordForm.DataInterval_s, _recordForm.LocalPath, fileNamePrefixDeviceId,
                separatorWords, separatorDateTime, _recordForm.FileNamePrefix, _recordForm.FileNameInterfix, _recordForm.FileNameSuffix, ftpDestinationFolder);
            // The file name is computed once here from DateTime.Now. It only changes when
            // UpdateFileNameForCurrentTime is called again.
            recordingProperties.UpdateFileNameForCurrentTime(DateTime.Now);

            return recordingProperties;
        }

        private IRecordingProperties GenerateRecordingProperties(RecordingPropertiesConfig config)
        {
            string fileNamePrefixDeviceId = $"ERF{_expomRf4.DeviceId}";

            // Every setting comes from the config here, but the device prefix and the file name
            // for the current time are still produced locally.
            var recordingProperties = new RecordingProperties(config.CurrentRecordingDuration_s, config.LocalDestinationFolder, fileNamePrefixDeviceId,
                config.StringSeparatorWords, config.StringSeparatorDateTime, config.FileNamePrefix, config.FileNameInterfix, config.FileNameSuffix, config.FtpDestinationFolder);
            recordingProperties.UpdateFileNameForCurrentTime(DateTime.Now);

            return recordingProperties;

        }
        #endregion

        #region Long Term Recorder Event Subscription

        private void StartRecording()
        {
            // A disconnected device is reconnected and the recorder rebuilt before starting. When
            // the device is connected, the existing recorder is used as it is.
            if (!_deviceLink.IsConnected)
                ResetRecording();

            //Update the properties to start recording
            _longTermRecorder.RecordingProperties = GenerateRecordingProperties();
            // The returned task is not awaited, so the form is updated without waiting for the
            // start to finish.
            _longTermRecorder.StartRecordingAsync();
            _recordForm.ToggleAppInstructionsLabel(true);

            //Run the UI timer for start times
            RunUiAnimation();
        }

        private void StopRecording()
        {
            _longTermRecorder.CancelRecording();
            // Cancelling stops the start-time animation and leaves the source cancelled, so a
            // later ProcessError resets the recorder.
            _uiAnimationCancellationTokenSource.Cancel();
            
        }

        private void ResetRecording()
        {
            //If the device is still connected the recording should just start again immediately (even after an error)
            if (_deviceLink.IsConnected)
            {
                ResetLongTermRecorder();
                return;
            }

            //Otherwise we need to make sure we are currently connected to the device first, so can skip the device connection in the Presenter and just reset the recording.
            try
            {
                // Device search and socket opening are each retried three times; failure on both
                // paths ends in ProcessError instead of an exception.
                Redundance.Retry(() =>
                {
                    // Finding no devices is turned into an exception so that Retry counts it as a
                    // failed attempt.
                    if (_deviceLink.SearchDevices(DeviceType.SyriroExpomRf4).Count == 0)
                        throw new LongTermRecords_Exceptions("Device Link: no devices found");
                }, 3, 0);

                Redundance.Retry(() => _deviceLink.OpenSocket(_expomRf4.DeviceId), 3, 0);
            }
            catch (Exception e)
            {
                //Exception shouldn't cancel usual processes
                _uiAnimationCancellationTokenSource = new CancellationTokenSource();
                // A fresh, uncancelled source is put in place just before this call.
                // ProcessError's IsCancellationRequested check is therefore false, and it does not
                // call back into ResetRecording.
                ProcessError(this, e);
                return;
            }


            ResetLongTermRecorder();
        }

        //Completely replace old recorder
        private void ResetLongTermRecorder()
        {
            // The power switcher connection is set up again before the new DataRecorder is built
            // with it.
            _dataPowerSwitcher.InitializeConnection();

            //Note: Config done through Initialize & Start Recording
            var dataRecorder = new DataRecorder(_deviceLink, _expomRf4, _dataPowerSwitcher);
            var dataExporter = new LocalDataExporter(new MeasurementDataSetParser(SyriroGenericConfigurations.Configurations.CultureInfo));
            // The status mail recipient is carried over from the old recorder into the reset one.
            _longTermRecorder.Reset(dataRecorder, dataExporter, new EmailClient(),
                _longTermRecorder.StatusMailRecipient);

            // Properties, FTP settings and labels are then reapplied from the current form fields,
            // not from any config loaded earlier.
            InitializeLongTermRecorder();
        }

        /// <summary>
        /// Update all UI animations that need to be updated for a new recording (new start time for start time animation etc)
        /// </summary>
        private void RunUiAnimation()
        {
            //Cancel previous animation
            _uiAnimationCancellationTokenSource.Cancel();
            _uiAnimationCancellationTokenSource = new CancellationTokenSource();
            var currentStartTime = _longTermRecorder.RecordingProperties.CurrentStartTime;
            // The next start is the current start plus the recording duration; for example, a
            // start at 10:00:00 with 3600 s gives 11:00:00.
            var nextStartTime = currentStartTime +
                                TimeSpan.FromSeconds(_longTermRecorder.RecordingProperties.CurrentRecordingDuration_s);

            // The token is taken now, so a later replacement of the field cancels this animation.
            var token = _uiAnimationCancellationTokenSource.Token;
            // The token is captured before Task.Run, and the form method runs on a thread-pool
            // thread.
            Task.Run(() => _recordForm.UpdateStartTimesAsync(currentStartTime, nextStartTime, token));
        }

        private void InitializeLongTermRecorder()
        {
            _longTermRecorder.RecordingProperties = GenerateRecordingProperties();

            // As in StartStopRecording, FTP gets a properties object of its own, separate from the
            // one assigned above.
            if (_recordForm.IsFtpEnabled)
                _longTermRecorder.InitializeFtp(_recordForm.FtpHost, _recordForm.FtpCredentials, _recordForm.FtpPort, GenerateRecordingProperties());

            _recordForm.UpdateDataPowerSwitcherLabel(_longTermRecorder.IsDataPowerSwitcherAvailable);
            _recordForm.UpdateFilenamePreview(_longTermRecorder.RecordingProperties.FileName);
        }

        private void DisplayStatusMessage(object sender, string message)
        {
            _recordForm.ShowMessage(message);
        }

        private void RecordingCompleted(object sender, EventArgs e)
        {
            // The state goes back to IsReady before the reset, so the next click takes the start
            // branch.
            _currentRecordingState = RecordingState.IsReady;
            _recordForm.UpdateUiForRecordingState(_currentRecordingState);

            //Restart the recording
            ResetRecording();
        }

        private void RunStartTimeUiAnimation(object sender, EventArgs e)
        {
            RunUiAnimation();
        }

        private void ProcessError(object sender, Exception exception)
        {
            //Restart the recording
            if (_uiAnimationCancellationTokenSource.IsCancellationRequested)
                ResetRecording();

            //Generate dialog
            ExportException(exception);

            _currentRecordingState = RecordingState.IsReady;
            // Because the source is left cancelled, the next error that reaches ProcessError
            // triggers a reset.
            _uiAnimationCancellationTokenSource.Cancel();

            _recordForm.UpdateUiForRecordingState(_currentRecordingState);
            _recordForm.ShowMessageForException(exception, null);
        }

        private void ExportException(Exception e)
        {
            try
            {
                // The message and the stack trace are separated by a blank line.
                var data = e.Message + "\n\n" + e.StackTrace;
                var dir = _longTermRecorder.RecordingProperties.LocalDestinationFolder;
                // The :, ; and ! placeholders are replaced with h, m and s; for example, 14:05:09
                // ends up as 14h05m09s after the date, followed by _ErrorLog.
                var fileName =
                    DateTime.Now.ToString("yyyyMMdd HH:mm;ss!").Replace(":", "h").Replace(";", "m").Replace("!", "s") +
                    "_ErrorLog";

                // The log goes into the recorder's local destination folder, and any failure is
                // shown rather than rethrown.
                WinFormsFileHandler.SaveFile(data, Path.Combine(dir, fileName), ".txt");
            }
            catch (Exception exception)
            {
                _recordForm.ShowMessageForException(exception, "Error while saving error message");
            }
        }
        #endregion
    }
}
