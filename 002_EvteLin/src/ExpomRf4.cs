/*
 * Represents one device reached through a packet handler and a device link. It keeps the most
 * recently fetched calibration tables, status, settings and measurement summary as properties.
 * Update methods fetch fresh values, mostly through manager objects that all share the single
 * packet handler, and replace the stored property; some then raise label events for a display.
 * Measurement data moves in stages: UpdateMeasurementSummary lists the sessions, one session is
 * picked (for example LatestMeasurementSessionPacket), and DownloadSpecificDataSet pulls its
 * samples using the calibration tables that CollectCalibrationTables filled earlier.
 */
using System;
using NorviVex.DeviceLinkLayer;
using System.Linq;


namespace EvteLin
{
    public class ExpomRf4 : IExpomRf4
    {
        public const int CMaxNumberOfTableEntriesSummary = 500;
        public const int CMaxNumberOfMeasurementsUntilWarning = 400;
        /// <summary>
        /// Passed to the CalibrationDataSet constructor as the number of calibration tables it
        /// handles for this device.
        /// </summary>
        private const int _cNumberOfCalibrationTables = 12;

        /// <summary>
        /// Sent as the argument of UpdateSerialStatusLabel once UpdateSystemStatusAndSettings has
        /// refreshed both status and settings.
        /// </summary>
        private const string _cComStateConnected = "Connected";

        private readonly SystemStatusManager _systemStatusManager;
        private readonly ApplicationStatusManager _applicationStatusManager;
        private readonly IExpomPacketHandler _expomPacketHandler;
        private readonly IDeviceLink _deviceLink;

        public CalibrationDataSet CalibrationDataSet { get; private set; }
        public ExpomRf4SystemStatus SystemStatus{ get; private set; }
        public ExpomRf4SystemSettings SystemSettings { get; private set; }
        public ApplicationStatus ApplicationStatus { get; private set; }
        public ILoggerSettings LoggerSettings { get; set; }

        public SystemSettingsManager SystemSettingsManager { get; }

        public ILoggerSettingsManager LoggerSettingsManager { get; }
        public ExpomRF4_FwRelease FirmwareRelease { get; }

        public event EventHandler UpdateDeviceInfoLabel;
        public event EventHandler<string> UpdateSerialStatusLabel;

        public MeasurementSummaryPacket MeasurementSummary { get; private set; }
        /// <summary>
        /// Throws when the summary holds zero sessions, since the index would be -1.
        /// UpdateMeasurementSummary never leaves a summary like that behind, because it nulls it
        /// whenever the request fails or finds no sessions.
        /// </summary>
        public MeasurementSessionPacket LatestMeasurementSessionPacket => MeasurementSummary?.MeasurementSessions[MeasurementSummary.NumberOfMeasurementSessions - 1];

        /// <summary>
        /// Reads and writes go straight to the device link, so this object keeps no lock state of
        /// its own.
        /// </summary>
        public bool DeviceIsLocked
        {
            get => _deviceLink.IsLocked;
            set => _deviceLink.IsLocked = value;
        }

        public int DeviceId => _deviceLink.DeviceCredentials.DeviceId;

        /// <summary>
        /// The order of assignments matters: _deviceLink must be set before DeviceId is read for
        /// the CalibrationDataSet. LoggerSettingsManager receives this object before its
        /// construction has finished.
        /// </summary>
        public ExpomRf4(IExpomPacketHandler packetHandler, IDeviceLink deviceLink)
        {
            _expomPacketHandler = packetHandler;
            _deviceLink = deviceLink;

            FirmwareRelease = ExpomRF4_FwRelease.GetInstance();

            CalibrationDataSet = new CalibrationDataSet(_expomPacketHandler, _cNumberOfCalibrationTables, DeviceId);

            SystemSettingsManager = new SystemSettingsManager(_expomPacketHandler);
            LoggerSettingsManager = new LoggerSettingsManager(this, _expomPacketHandler);

            _systemStatusManager = new SystemStatusManager(_expomPacketHandler);
            _applicationStatusManager = new ApplicationStatusManager(_expomPacketHandler);
        }

        /// <summary>
        /// Used as a liveness probe. The request is retried up to twice; a failure in Request or
        /// ParsePacket propagates to the caller.
        /// </summary>
        public void CheckIfDeviceIsReady(int timeout_ms)
        {
            var numberOfRetries = 2;

            var receivedData = _expomPacketHandler.Request(PacketIds.RequestFirmwareRelease.Id, null, timeout_ms, numberOfRetries);
            _expomPacketHandler.ParsePacket(receivedData, FirmwareRelease);
        }

        public void CheckFirmwareReleaseCompatibility()
        {
            FirmwareRelease.CheckFwReleaseCompatibility(_expomPacketHandler);
        }

        /// <summary>
        /// Fills CalibrationDataSet, which DownloadSpecificDataSet hands to ParsePacket for every
        /// sample and whose CalibrationDataValid it copies onto the result. The data set therefore
        /// records the calibration state as it stands when the download runs.
        /// </summary>
        public void CollectCalibrationTables()
        {
            CalibrationDataSet.GetCalibrationDataFromDevice();
        }

        public void DeleteMeasurementDataOnDevice()
        {
            // Uses SendPacket rather than Request, so no reply is awaited or checked before the
            // pause.
            _expomPacketHandler.SendPacket(PacketIds.DeleteLog.Id, null);
            System.Threading.Thread.Sleep(100);
        }

        public ListOfBandNamesPacket DownloadListOfActiveBandNames()
        {
            // A failure in Request propagates to the caller. Only a parse failure is caught, and
            // the packet is then returned in whatever state parsing left it.
            var receivedData = _expomPacketHandler.Request(PacketIds.RequestActiveListOfBandNames.Id, null);

            ListOfBandNamesPacket packet = new ListOfBandNamesPacket();

            try
            {
                _expomPacketHandler.ParsePacket(receivedData, packet);
            }
            catch (Exception)
            {
                return packet;
            }
            return packet;
        }

        public void UpdateSystemSettings()
        {
            SystemSettings = SystemSettingsManager.GetSystemSettings();
        }

        public void UpdateSystemStatus()
        {
            // On success SystemStatus is replaced, and on any exception the previous value stays.
            // DisplayMessage_Exception passes through, an invalid time stamp is wrapped in
            // ExpomRf4_SystemStatusException, and any other exception propagates unwrapped.
            try
            {
                SystemStatus = _systemStatusManager.GetSystemStatus();
            }
            catch (SyriroUtilities.DisplayMessage_Exception ex)
            {
                throw ex;
            }
            catch (SystemStatusManager_InvalidTimeStampExceptions ex)
            {
                throw new ExpomRf4_SystemStatusException("Error retreiving System Status: \n\n" + ex.Message);
            }
        }

        public void UpdateLoggerSettings(MeasurementType measurementType)
        {
            LoggerSettings = LoggerSettingsManager.GetLoggerSettings(measurementType);
        }

        /// <summary>
        /// The steps run as status, device-info event, settings, serial-status event. If the status
        /// request throws, neither event fires and SystemSettings keeps its old value.
        /// </summary>
        public void UpdateSystemStatusAndSettings()
        {
            UpdateSystemStatus();

            UpdateDeviceInfoLabel?.Invoke(this, null);
            System.Threading.Thread.Sleep(50);

            SystemSettings = SystemSettingsManager.GetSystemSettings();

            UpdateSerialStatusLabel?.Invoke(this, _cComStateConnected);
            System.Threading.Thread.Sleep(50);
        }

        /// <summary>
        /// Uses SystemSettings as last stored, so it depends on an earlier UpdateSystemSettings or
        /// UpdateSystemStatusAndSettings call. Afterwards the status is read again so that
        /// SystemStatus is refreshed after synchronizing and before the info label is raised.
        /// </summary>
        public void SyncTime()
        {
            var syncTimeManager = new SyncTimeManager(_expomPacketHandler);

            syncTimeManager.SyncTime(SystemSettings);

            System.Threading.Thread.Sleep(100);

            UpdateSystemStatus();
            UpdateDeviceInfoLabel?.Invoke(this, null);
        }

        public void UpdateApplicationStatus()
        {
            // The device-info event fires only when the request succeeds. DisplayMessage_Exception
            // passes through unchanged, and ApplicationStatusManager_Exceptions are wrapped.
            try
            {
                ApplicationStatus = _applicationStatusManager.GetApplicationStatus();
                UpdateDeviceInfoLabel?.Invoke(this, null);
            }
            catch (SyriroUtilities.DisplayMessage_Exception ex)
            {
                throw ex;
            }
            catch (ApplicationStatusManager_Exceptions ex)
            {
                throw new ExpomRf4_ApplicationStatusException("Error retreiving application status: \n\n" + ex.Message);
            }

            // ApplicationStatus is already stored when these checks throw, so callers can still
            // read it. The logger check runs first, so when both flags are set only the logger
            // warning is raised.
            if (ApplicationStatus.NoLoggerSettingsAvailable)
            {
                throw new ExpomRf4_ApplicationStatusException("WARNING: Logger function is not available!\n\nThe logger settings might be corrupted. Please proceed the following steps:\n1. Go to \"Device Settings\". \n2. Load a \"default logger settings\" file. \n   If you don't have such a file please request it by e-mail at Northbeam Instruments.\n3. Apply settings.\n4. Restart device.\n");
            }

            if (ApplicationStatus.NoScanSettingsAvailable)
            {
                throw new ExpomRf4_ApplicationStatusException("WARNING: Scan function is not available!\n\nThe scan settings might be corrupted. Pleace proceed the following steps:\n1. Go to \"Device Settings\". \n2. Load a \"scan settings\" file. \n   If you don't have such a file please request it by e-mail at Northbeam Instruments.\n3. Apply settings.\n4. Restart device.\n");
            }
        }

        public void UpdateMeasurementSummary()
        {
            MeasurementSummary = new MeasurementSummaryPacket();

            // The two specific exception types are caught before the general one. In every case
            // the exception is rethrown as a plain Exception whose message names the cause:
            // invalid data, timeout or unknown.
            try
            {
                var receivedData = _expomPacketHandler.Request(PacketIds.RequestMeasurementSummary.Id, null);
                _expomPacketHandler.ParsePacket(receivedData, MeasurementSummary);
            }
            catch (ReceivedInvalidData_Exceptions ex)
            {
                // Every failed request clears the summary, so the freshly created empty packet
                // does not stay assigned.
                MeasurementSummary = null;
                throw new Exception("Exception occured requesting measurement summary - invalid data:\n\n" + ex.Message);
            }
            catch (TimeoutException ex)
            {
                MeasurementSummary = null;
                throw new Exception("Exception occurred requesting measurement summary - timeout: \n\n" + ex.Message);
            }
            catch (Exception ex)
            {
                MeasurementSummary = null;
                throw new Exception("Exception occurred requesting measurement summary - unknown: \n\n" + ex.Message);
            }


            // Reached only after a successful parse, so a summary that survives this check holds
            // at least one session.
            if (MeasurementSummary.NumberOfMeasurementSessions == 0)
            {
                MeasurementSummary = null;

                throw new ExpomRf4_NoDataSetsException("Download Summary: no data sets available.");
            }
        }

        /// <summary>
        /// Builds a data set for one session by selecting it on the device and then pulling its
        /// samples one at a time. The device name falls back to "NoName" when SystemStatus or its
        /// deviceName is null.
        /// </summary>
        public IMeasurementDataSet DownloadSpecificDataSet(MeasurementSessionPacket measurementSession)
        {
            IMeasurementDataSet measurementDataSet = new MeasurementDataSet(
                DeviceId,
                SystemStatus?.deviceName ?? "NoName",
                measurementSession.StartTime,
                measurementSession.EndTime,
                measurementSession.SampleInterval_ms);

            // Selects the session on the device by its Dataset_ID before any sample is requested.
            var requestSpecificDataSet = new RequestSpecificDataSet(measurementSession.Dataset_ID, 1);
            var packet = _expomPacketHandler.ConcatenatePacket(requestSpecificDataSet);

            _expomPacketHandler.SendPacket(PacketIds.RequestSpecificDataSet.Id, packet);

            RequestSample requestSample = new RequestSample();

            // Sends one request per measurement, each with a 150 ms timeout and one retry; a
            // session of 3 measurements means 3 request-and-parse cycles. Any failure propagates,
            // and no partial data set is returned.
            for (int k = 0; k < measurementSession.NumberOfMeasurements; k++)
            {
                packet = _expomPacketHandler.ConcatenatePacket(requestSample);

                const int cNumberOfRetries = 1;
                var foundData = _expomPacketHandler.Request(PacketIds.RequestSample.Id, packet, 150, cNumberOfRetries);
                var datum = new MeasurementDatumPoint();

                // add data points
                _expomPacketHandler.ParsePacket(foundData, datum, CalibrationDataSet);
                measurementDataSet.AddSample(datum);
            }

            // Records whether the calibration data was valid at the time of this download.
            measurementDataSet.CalibrationHasBeenComputed = CalibrationDataSet.CalibrationDataValid;

            // The logger band list comes from the first logger sample only. The first
            // NumberOfBands entries of its BandSettings are copied.
            if (measurementDataSet.LoggerDataSet.Count > 0)
            {
                for (int k = 0; k < measurementDataSet.LoggerDataSet[0].NumberOfBands; k++)
                {
                    measurementDataSet.AllLoggerBands.Add(measurementDataSet.LoggerDataSet[0].BandSettings[k]);
                }

                measurementDataSet.AllLoggerBands.OrderBy(p => p.CenterFrequency_kHz);
            }

            // Scan bands follow the same rule and are taken from the first scan sample.
            if (measurementDataSet.ScanDataSet.Count > 0)
            {
                for (int k = 0; k < measurementDataSet.ScanDataSet[0].NumberOfBands; k++)
                {
                    measurementDataSet.AllScanBands.Add(measurementDataSet.ScanDataSet[0].BandSettings[k]);
                }

                measurementDataSet.AllScanBands.OrderBy(p => p.CenterFrequency_kHz);
            }

            return measurementDataSet;
        }
    }
}
