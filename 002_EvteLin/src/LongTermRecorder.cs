/*
 * Runs long-term recording as a chain of consecutive recordings. StartRecordingAsync sends an
 * optional start email and launches the first recording on a pool thread. Each finished data set
 * then passes from the recorder's DataSetAvailable to the exporter's SaveDataAsync. The exporter's
 * ExportCompleted triggers an FTP upload and then either the next recording or, after
 * cancellation, RecordingComplete. Errors from the recorder, the exporter and the start task all
 * go to ProcessError, which sends error mails and raises ErrorOccured. The cancellation token
 * source is shared between CancelRecording, the running recording and the decision whether to
 * continue.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using SyriroUtilities;

namespace EvteLin
{
    public class LongTermRecorder : ILongTermRecorder, IErrorReportable
    {

        private IDataRecorder _dataRecorder;
        private IDataExporter _dataExporter;
        private IEmailClient _emailClient;
        private FtpClient _ftpClient;
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Every error is mailed here, with its stack trace, whether or not a status recipient is
        /// set.
        /// </summary>
        private const string _cDebugEmailAddress = "iot@vendor.example";


        public bool IsDataPowerSwitcherAvailable { get { return _dataRecorder.IsDataPowerSwitcherAvailable; } }
        public IRecordingProperties RecordingProperties { get; set; }
        public string UtiliyReleaseVersionNumber { get; set; } = "";
        /// <summary>
        /// When null, no start mail and no status error mail are sent; the debug mail is still
        /// attempted.
        /// </summary>
        public string StatusMailRecipient { get; set; }


        public event EventHandler<string> DisplayStatusMessageRequested;
        public event EventHandler<Exception> ErrorOccured;
        public event EventHandler NewRecordingStarted;
        public event EventHandler RecordingComplete;



        public LongTermRecorder(IDataRecorder dataRecorder, IDataExporter dataExporter, IEmailClient emailClient = null, string statusEmailRecipient = null)
        {
            Reset(dataRecorder, dataExporter, emailClient, statusEmailRecipient);
        }

        public void Reset(IDataRecorder dataRecorder, IDataExporter dataExporter, IEmailClient emailClient = null, string statusEmailRecipient = null)
        {
            StatusMailRecipient = statusEmailRecipient;
            _dataRecorder = dataRecorder;
            _dataExporter = dataExporter;
            _emailClient = emailClient;
            // A fresh token source drops any cancel that was pending before Reset.
            _cancellationTokenSource = new CancellationTokenSource();
            InitializeEvents();
        }

        private void InitializeEvents()
        {
            _dataRecorder.DataSetAvailable += ProcessDataSet;
            _dataExporter.ExportCompleted += ProceedWithMeasurement;

            // Errors are routed to ProcessError only from collaborators that implement
            // IErrorReportable.
            if (_dataRecorder is IErrorReportable dataRecorderErrorReportable)
            {
                dataRecorderErrorReportable.ErrorOccured += ProcessError;
            }
            if (_dataExporter is IErrorReportable dataExporterErrorReportable)
            {
                dataExporterErrorReportable.ErrorOccured += ProcessError;
            }
        }



        /// <summary>
        /// Uploads happen only after this call; it also sets RecordingProperties, which
        /// StartRecordingAsync reads.
        /// </summary>
        public void InitializeFtp(string host, NetworkCredential credentials, int? port, IRecordingProperties recordingProperties)
        {
            _ftpClient = new FtpClient(host, credentials, port);
            RecordingProperties = recordingProperties;
        }

        public void StartRecordingAsync()
        {
            // The file name is updated before the email is sent, so CurrentStartTime in the first
            // email is this start. A cancel of an earlier recording is cleared here, before the
            // task runs, so a cancel that follows this start is kept.
            RecordingProperties.UpdateFileNameForCurrentTime(DateTime.Now);
            // A failed start mail is only shown as a status message and does not stop the
            // recording from starting.
            SendInitialEmail(RecordingProperties.CurrentRecordingDuration_s);
            ResetCancellationToken();
            // The task is not awaited, so this returns before the recording begins; failures
            // surface through ProcessError.
            Task.Run(() => StartRecordingAsyncTask());
        }

        private void SendInitialEmail(int recordingDuration_s)
        {
            if(StatusMailRecipient == null)
            {
                return;
            }
            var emailMessage = LongTermRecordingEmails.InitialConfirmation(RecordingProperties.DeviceName, RecordingProperties.CurrentStartTime, TimeSpan.FromSeconds(recordingDuration_s));
            try
            {
                _emailClient.SendEmail(StatusMailRecipient, "ExpoM RF4 IoT - Recording Start", emailMessage, true);
            }
            catch (Exception ex)
            {
                DisplayStatusMessageRequested?.Invoke(this, EmailErrorStatusMessage(ex));
            }
        }

        /// <summary>
        /// A failure of the recording is reported as the recorder's own errors are.
        /// </summary>
        private async Task StartRecordingAsyncTask()
        {
            try
            {
                await _dataRecorder.StartCancellableRecordingAsync(RecordingProperties.CurrentRecordingDuration_s, _cancellationTokenSource.Token);
            }
            catch (Exception ex)
            {
                ProcessError(this, ex);
            }
        }

        private void ResetCancellationToken()
        {
            // The source is only replaced once it has been cancelled, so a running recording keeps
            // its token otherwise.
            if (!_cancellationTokenSource.IsCancellationRequested)
            {
                return;
            }
            _cancellationTokenSource.Dispose();
            _cancellationTokenSource = new CancellationTokenSource();
        }

        public void CancelRecording()
        {
            // The current cycle still finishes its stop, download and export.
            // ProceedWithMeasurement then sees the cancel and raises RecordingComplete instead of
            // starting another recording.
            _cancellationTokenSource.Cancel();
        }

        public IMeasurementDataSet DownloadLatestDataSetAndClearDevice()
        {
            // This download goes straight to the recorder and bypasses the export and upload
            // chain.
            return _dataRecorder.DownloadLatestDataSetAndClearDevice();
        }

        public void SaveSingleDataSet(IMeasurementDataSet measurementDataSet)
        {
            _dataExporter.WriteSingleDataSetToCsv(measurementDataSet, RecordingProperties, UtiliyReleaseVersionNumber);
        }

        private void ProcessDataSet(object sender, IMeasurementDataSet e)
        {
            // Saving is asynchronous; the next step is driven by the exporter's ExportCompleted
            // event, not by this call returning.
            _dataExporter.SaveDataAsync(e, RecordingProperties, UtiliyReleaseVersionNumber);
        }

        private void ProceedWithMeasurement(object sender, EventArgs e)
        {
            UploadDataToFtpServer();
            // The cancel is checked after the upload, so the last recording is still uploaded.
            if (_cancellationTokenSource.IsCancellationRequested)
            {
                RecordingComplete?.Invoke(this, null);
                return;
            }
            // The new start time and file name must be set before the next task starts, because
            // the exporter and the error mails read them.
            RecordingProperties.UpdateFileNameForCurrentTime(DateTime.Now);
            Task.Run(() => StartRecordingAsyncTask());
            // The event is raised right after scheduling, not when the device has actually started
            // recording.
            NewRecordingStarted?.Invoke(this, null);
        }


        private void UploadDataToFtpServer()
        {
            if (_ftpClient == null)
            {
                return;
            }
            // The remote file name is the current FileName plus .csv, so this must run before
            // FileName is updated for the next recording. A failed upload is reported and the
            // recordings go on; the file stays in the local folder.
            try
            {
                _ftpClient.UploadFile(RecordingProperties.LocalDestinationFolder, RecordingProperties.FtpDestinationFolder, RecordingProperties.FileName + ".csv");
            }
            catch (Exception ex)
            {
                DisplayStatusMessageRequested?.Invoke(this, "Long-Term Recorder: FTP Error\n\n" + ex.Message);
            }
        }

        private void ProcessError(object sender, Exception e)
        {
            SendErrorEmail(e);
            ErrorOccured?.Invoke(this, e);
        }

        private void SendErrorEmail(Exception exception)
        {
            // The mail reports the start time of the recording that was current when the error
            // occurred.
            var emailMessage = LongTermRecordingEmails.ErrorMessage(RecordingProperties.DeviceName, RecordingProperties.CurrentStartTime, exception.Message);
            try
            {
                // A failed debug mail is reported, and the status recipient is still mailed.
                try
                {
                    _emailClient.SendEmail(_cDebugEmailAddress, "ExpoM RF4 IoT - Error Occured", emailMessage + "\n\n" + exception.StackTrace, false);
                }
                catch (Exception ex)
                {
                    DisplayStatusMessageRequested?.Invoke(this, EmailErrorStatusMessage(ex));
                }
                if(StatusMailRecipient == null)
                {
                    return;
                }
                // A failure of this status mail is caught by the outer handler and shown as a
                // status message.
                _emailClient.SendEmail(StatusMailRecipient, "ExpoM RF4 IoT - Error Occured", emailMessage, false);
            }
            catch (Exception ex)
            {
                DisplayStatusMessageRequested?.Invoke(this, EmailErrorStatusMessage(ex));
            }
        }

        private string EmailErrorStatusMessage(Exception ex)
        {
            return "Long-Term Recorder: Email Error\n\n" + ex.Message;
        }
    }
}
