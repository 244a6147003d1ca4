/*
 * Drives one timed recording on the device. It closes the device link socket and, when the data
 * power switcher reports available, switches the device to power. It then waits out the duration,
 * switches back to data, reopens the socket, and downloads and deletes the latest measurement data
 * set. Each device stage is wrapped in Redundance.Retry with _cNumberOfRetries and
 * _cDelayBetweenRetries_ms. In the cancellable path, failures are raised through ErrorOccured
 * instead of being thrown. Band names are read once and attached to every downloaded data set.
 */
using NorviVex.DeviceLinkLayer;
using SyriroUtilities;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvteLin
{
    public class DataRecorder : IDataRecorder, IErrorReportable
    {
        private readonly IDeviceLink _deviceLink;
        private readonly IExpomRf4 _expomRf4;
        private readonly IDataPowerSwitcher _dataPowerSwitcher;
        private readonly List<string> _activeBandNames;

        private const int _cNumberOfRetries = 2;        // The recorder will retry to connect a total of three times
        private const int _cDelayBetweenRetries_ms = 200;
        private const int _cWaitTimeDelay_ms = 1000;
        private const int _cTimeDelayForWindowsUsbDeviceEnumeration_ms = 10000;      // 10 s time delay required in order Windows can enumerate the USB device


        public bool IsDataPowerSwitcherAvailable { get { return _dataPowerSwitcher.IsAvailable; } }

        public event EventHandler<IMeasurementDataSet> DataSetAvailable;
        public event EventHandler<Exception> ErrorOccured;



        public DataRecorder(IDeviceLink deviceLink, IExpomRf4 expomRf4, IDataPowerSwitcher dataPowerSwitcher)
        {
            _deviceLink = deviceLink;
            _expomRf4 = expomRf4;
            _dataPowerSwitcher = dataPowerSwitcher;
            // The constructor already talks to the device, and the band name list it fetches is
            // reused for all later downloads.
            _activeBandNames = _expomRf4.DownloadListOfActiveBandNames().BandNamesList;
        }

        public async Task StartCancellableRecordingAsync(int recordingDuration_s, CancellationToken cancellationToken)
        {
            try
            {
                // Cancellation only shortens the wait; stop and download still run afterwards, so
                // the device is switched back to data and its data collected.
                Redundance.Retry(() => StartRecording(), _cNumberOfRetries, _cDelayBetweenRetries_ms);
                await AwaitRecordingDuration(recordingDuration_s, cancellationToken);
                Redundance.Retry(() => StopRecording(_expomRf4.DeviceId), _cNumberOfRetries, _cDelayBetweenRetries_ms);
                var dataSet = Redundance.Retry(() => DownloadLatestDataSet(_expomRf4), _cNumberOfRetries, _cDelayBetweenRetries_ms);
                // Deletion runs only after a data set has been returned, so data is not removed
                // from the device before it is downloaded.
                _expomRf4.DeleteMeasurementDataOnDevice();
                DataSetAvailable?.Invoke(this, dataSet);
            }
            catch(Exception ex)
            {
                // Errors from any stage are reported here instead of being rethrown, so the
                // returned Task completes normally even after a failure.
                ErrorOccured?.Invoke(this, ex);
            }
        }


        public IMeasurementDataSet DownloadLatestDataSetAndClearDevice()
        {
            var dataSet = Redundance.Retry(() => DownloadLatestDataSet(_expomRf4), _cNumberOfRetries, _cDelayBetweenRetries_ms);
            _expomRf4.DeleteMeasurementDataOnDevice();
            return dataSet;
        }

        private void StartRecording()
        {
            try
            {
                _deviceLink.CloseSocket();
                // InitializeConnection opens the switcher, checks the part number and reads the
                // current latch before SwitchToPower writes it.
                if (_dataPowerSwitcher.IsAvailable)
                {
                    _dataPowerSwitcher.InitializeConnection();
                    _dataPowerSwitcher.SwitchToPower();
                }
            }
            catch (Exception ex)
            {
                // Only the inner exception's message is kept; its type and stack trace are not
                // carried into the wrapper.
                throw new LongTermRecords_Exceptions("Error while disconnecting from device:\n\n" + ex.Message);
            }
        }

        private static async Task AwaitRecordingDuration(int recordingDuration_s, CancellationToken cancellationToken)
        {
            var startTime = DateTime.UtcNow;
            // The elapsed time is checked once per second, so a cancel is noticed within about a
            // second, and a duration of zero or less returns at once. Example: 3600 s gives about
            // 3600 passes.
            while ((DateTime.UtcNow - startTime).TotalSeconds < recordingDuration_s && !cancellationToken.IsCancellationRequested)
            {
                await Task.Delay(_cWaitTimeDelay_ms);
            }
        }

        private void StopRecording(int deviceId)
        {
            try
            {
                if (_dataPowerSwitcher.IsAvailable)
                {
                    SwitchToData();
                }
                _deviceLink.OpenSocket(deviceId);
            }
            catch (Exception ex)
            {
                throw new LongTermRecords_Exceptions("Error while connecting to device:\n\n" + ex.Message);
            }
        }

        private void SwitchToData()
        {
            _dataPowerSwitcher.InitializeConnection();
            _dataPowerSwitcher.SwitchToData();
            // After switching to data, the code waits 10 s so the operating system can enumerate
            // the device again before it is searched for.
            Thread.Sleep(_cTimeDelayForWindowsUsbDeviceEnumeration_ms);
            Redundance.Retry(() =>
            {
                // An empty search result is turned into an exception, so the Retry with count 3
                // and delay 0 repeats the search.
                if (_deviceLink.SearchDevices(DeviceType.SyriroExpomRf4).Count == 0)
                {
                    throw new LongTermRecords_Exceptions("Device Link: no devices found.");
                }
            },
            3, 0);
        }

        private IMeasurementDataSet DownloadLatestDataSet(IExpomRf4 expomRf4)
        {
            try
            {
                expomRf4.UpdateMeasurementSummary();
                var sessionPacket = expomRf4.LatestMeasurementSessionPacket;
                if (sessionPacket == null)
                {
                    // A missing session packet lands in the general handler below, so the wrapped
                    // message carries only the default Exception text.
                    throw new Exception();
                }
                var dataSet = expomRf4.DownloadSpecificDataSet(sessionPacket);
                dataSet.AddBandNamesToLoggerData(_activeBandNames);
                return dataSet;
            }
            catch (ExpomRf4_NoDataSetsException)
            {
                // The no-data case gets its own readable message instead of the inner exception
                // text.
                throw new LongTermRecords_Exceptions("Error while downloading data from the device: no data available");
            }
            catch (Exception ex)
            {
                throw new LongTermRecords_Exceptions("Error while downloading data from the device: \n\n" + ex.Message);
            }
        }
    }
}
