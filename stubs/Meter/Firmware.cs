// Stand-in for the meter's firmware (see README): the application packets, each answer computed from
// the state the meter keeps (identity, clock, settings, band names, data sets, error log, calibration).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Meter
{
    /// <summary>
    /// Answers the application messages (u32 packet id + body) the program sends. Commands the
    /// program sends without waiting for a reply are never answered: the program empties its input
    /// before every send, so such an answer would be taken for the reply to its next request.
    /// </summary>
    public class Firmware
    {
        #region Packet ids

        // Meter -> program
        const int _cSystemStatus = 1101;
        const int _cSystemSettings = 1102;
        const int _cErrorLogReport = 1103;
        const int _cErrorLog = 1104;
        const int _cFirmwareRelease = 1105;
        const int _cCalibrationDataReadout = 2001;
        const int _cMeasurementSettingsReadout = 2101;
        const int _cMeasurementSummary = 2102;
        const int _cMeasurementData = 2103;
        const int _cNoMoreData = 2104;
        const int _cApplicationStatus = 2107;
        const int _cScanRequestAck = 2108;
        const int _cListOfBandNames = 2109;

        // Program -> meter
        const int _cSetSystemSettings = 11103;
        const int _cRequestSystemSettings = 11104;
        const int _cRequestSystemStatus = 11105;
        const int _cRequestErrorLog = 11107;
        const int _cEraseErrorLog = 11108;
        const int _cReboot = 11109;
        const int _cRequestFirmwareRelease = 11110;
        const int _cSetCalibrationData = 12001;
        const int _cRequestCalibrationData = 12002;
        const int _cSetMeasurementSettings = 12101;
        const int _cRequestMeasurementSettings = 12102;
        const int _cRequestMeasurementSummary = 12103;
        const int _cRequestSpecificDataSet = 12104;
        const int _cRequestSample = 12106;
        const int _cRequestScan = 12108;
        const int _cDeleteLog = 12109;
        const int _cRequestApplicationStatus = 12110;
        const int _cSetActiveListOfBandNames = 12111;
        const int _cRequestActiveListOfBandNames = 12112;
        const int _cRequestListsOfBandNamesPerDataSet = 12113;
        const int _cEnterWifiSetupMode = 19902;

        #endregion

        // Measurement types, as indexed on the wire
        const int _cLogger = 0;
        const int _cLoggerDefault = 1;
        const int _cScanner = 2;

        const int _cFirmwareMajor = 4;
        const int _cFirmwareMinor = 3;
        static readonly byte[] _hardwareRelease = { 0, 1, 0, 2 };
        const int _cNumberOfCalibrationTables = 12;
        const int _cMaximumNumberOfDataSets = 500;
        const int _cScanDuration_ms = 1500;

        readonly MeterOptions _options;
        readonly Action<byte[]> _sendAppMessage;
        readonly DateTime _powerOnTime = DateTime.Now;
        readonly Random _random = new Random();
        Timer _scanTimer;

        TimeSpan _clockOffset;
        string _deviceName;
        bool _gpsIsEnabled = true;
        bool _wifiIsEnabled;
        int _voltage_mV;
        int _current_mA;
        string _ssid = "";
        string _password = "";

        /// <summary>
        /// Body of the measurement settings per type (u32 interval, n, type, mode, pad, 8 bytes per
        /// band); null where the meter holds none.
        /// </summary>
        readonly byte[][] _measurementSettings = new byte[3][];
        List<string> _activeBandNames;
        DateTime _activeBandNamesTime;

        readonly List<DataSet> _dataSets = new List<DataSet>();
        DataSet _selectedDataSet;
        int _nextSequenceNumber;
        /// <summary>
        /// Set while the program is away: the meter logs a data set with the logger settings.
        /// </summary>
        DateTime? _unattendedRecordingStart;

        readonly List<byte[]> _errorLogs = new List<byte[]>();
        int _errorLogCursor;

        /// <summary>
        /// Body of each calibration table ("CALIBDAT" ... entries), as the 2001 reply carries it.
        /// </summary>
        readonly byte[][] _calibrationTables = new byte[_cNumberOfCalibrationTables][];


        public Firmware(MeterOptions options, Action<byte[]> sendAppMessage)
        {
            _options = options;
            _sendAppMessage = sendAppMessage;
            _clockOffset = options.ClockOffset;
            _deviceName = options.DeviceName;

            byte[] loggerSettings = DefaultLoggerSettings(_cLogger);
            _measurementSettings[_cLogger] = options.NoLoggerSettings ? null : loggerSettings;
            _measurementSettings[_cLoggerDefault] = DefaultLoggerSettings(_cLoggerDefault);
            _measurementSettings[_cScanner] = options.NoScanSettings ? null : DefaultScannerSettings();
            _activeBandNames = new List<string> { "GSM 900 DL", "GSM 1800 DL", "UMTS 2100 DL", "WiFi 2.4 GHz", "WiFi 5 GHz" };
            _activeBandNamesTime = DeviceNow;

            // Stored data sets with an hour between them, the last one ending an hour ago.
            DateTime now = DeviceNow;
            TimeSpan spacing = TimeSpan.FromMilliseconds((double)PacketReader.U32(loggerSettings, 0) * options.SamplesPerDataSet) + TimeSpan.FromHours(1);
            for (int i = 0; i < options.NumberOfDataSets; i++)
            {
                DateTime start = now - TimeSpan.FromTicks(spacing.Ticks * (options.NumberOfDataSets - i));
                _dataSets.Add(new DataSet(WholeSeconds(start), loggerSettings, _activeBandNames, options.SamplesPerDataSet));
            }

            for (int i = 0; i < options.NumberOfErrorLogs; i++)
                _errorLogs.Add(ErrorLogEntry(i + 1, WholeSeconds(now.AddDays(i - options.NumberOfErrorLogs))));

            for (int k = 0; k < _cNumberOfCalibrationTables; k++)
                _calibrationTables[k] = DefaultCalibrationTable(k);
        }

        public int DeviceId => _options.DeviceId;

        DateTime DeviceNow => DateTime.Now + _clockOffset;


        #region Session

        /// <summary>
        /// The program connected: a data set logged while it was away is closed, unless it is
        /// shorter than one interval.
        /// </summary>
        public void SessionStarted()
        {
            if (_unattendedRecordingStart == null)
                return;

            DateTime start = _unattendedRecordingStart.Value;
            _unattendedRecordingStart = null;

            byte[] loggerSettings = _measurementSettings[_cLogger];
            int interval_ms = PacketReader.U32(loggerSettings, 0);
            double elapsed_ms = (DeviceNow - start).TotalMilliseconds;

            if (elapsed_ms < interval_ms || _dataSets.Count >= _cMaximumNumberOfDataSets)
                return;

            var dataSet = new DataSet(start, loggerSettings, _activeBandNames, (int)(elapsed_ms / interval_ms) + 1);
            _dataSets.Add(dataSet);
            Program.Trace("logged data set " + _dataSets.Count + " with " + dataSet.NumberOfSamples + " samples while unattended");
        }

        /// <summary>
        /// The program left (disconnect, reboot, WiFi setup, PIN not entered in time): the meter
        /// logs with its logger settings until the next connect.
        /// </summary>
        public void SessionEnded()
        {
            byte[] loggerSettings = _measurementSettings[_cLogger];
            if (loggerSettings != null && loggerSettings[4] > 0 && PacketReader.U32(loggerSettings, 0) > 0)
                _unattendedRecordingStart = WholeSeconds(DeviceNow);
        }

        #endregion


        /// <summary>
        /// Handles one application message. Returns false when the meter leaves the session (reboot,
        /// WiFi setup mode).
        /// </summary>
        public bool Answer(byte[] appMessage)
        {
            if (appMessage.Length < 4)
                return true;

            int packetId = PacketReader.U32(appMessage, 0);
            byte[] body = appMessage.Skip(4).ToArray();
            Program.Trace("<- " + packetId + (body.Length > 0 ? " (" + body.Length + " bytes)" : ""));

            switch (packetId)
            {
                case _cRequestFirmwareRelease: Send(FirmwareRelease()); break;
                case _cRequestSystemStatus: Send(SystemStatus()); break;
                case _cRequestSystemSettings: Send(SystemSettings()); break;
                case _cSetSystemSettings: ApplySystemSettings(body); break;
                case _cRequestApplicationStatus: Send(ApplicationStatus()); break;
                case _cRequestCalibrationData: SendCalibrationTable(body[0] - 1); break;
                case _cSetCalibrationData: StoreCalibrationTable(body); break;
                case _cRequestMeasurementSettings: Send(MeasurementSettings(body[0])); break;
                case _cSetMeasurementSettings: StoreMeasurementSettings(body); break;
                case _cSetActiveListOfBandNames: StoreActiveBandNames(body); break;
                case _cRequestActiveListOfBandNames: Send(ListOfBandNames(_activeBandNamesTime, _activeBandNames)); break;
                case _cRequestListsOfBandNamesPerDataSet:
                    foreach (DataSet dataSet in _dataSets)
                        Send(ListOfBandNames(dataSet.Start, dataSet.BandNames));
                    break;
                case _cRequestMeasurementSummary: Send(MeasurementSummary()); break;
                case _cRequestSpecificDataSet: SelectDataSet(PacketReader.U16(body, 0)); break;
                case _cRequestSample: SendNextSample(); break;
                case _cRequestScan: StartScan(); break;
                case _cDeleteLog: DeleteDataSets(); break;
                case _cRequestErrorLog: AnswerErrorLogCommand(PacketReader.U32(body, 0)); break;
                case _cEraseErrorLog: _errorLogs.Clear(); break;
                case _cReboot:
                case _cEnterWifiSetupMode:
                    return false;
            }

            return true;
        }

        void Send(byte[] appMessage)
        {
            Program.Trace("-> " + PacketReader.U32(appMessage, 0) + " (" + (appMessage.Length - 4) + " bytes)");
            _sendAppMessage(appMessage);
        }


        #region System

        byte[] FirmwareRelease()
        {
            return new PacketWriter().U32(_cFirmwareRelease).Text("FWRELEAS").U16(_cFirmwareMajor).U16(_cFirmwareMinor).ToArray();
        }

        byte[] SystemStatus()
        {
            var w = new PacketWriter().U32(_cSystemStatus).Text("SYSSTATE")
                .U32(0)
                .U16(_cFirmwareMajor).U16(_cFirmwareMinor)
                .Bytes(_hardwareRelease)
                .U32(0)                                                 // installed options
                .Text(_deviceName, 64)
                .U32(120 + (int)(DateTime.Now - _powerOnTime).TotalHours) // hours of operation
                .U32(17)                                                // marker presses
                .TimeStamp(DeviceNow)
                .U16(80).U16(3950)                                      // battery SOC, mV
                .U8(_gpsIsEnabled ? 1 : 0)
                .U8(1)                                                  // USB status
                .U8(70)                                                 // temperature: -10 + 0.5 * 70 = 25 degC
                .U8(0)
                .U8(_gpsIsEnabled ? 1 : 0).U8(_gpsIsEnabled ? 3 : 0)    // GPS status, fix
                .Text(_gpsIsEnabled ? "07" : "00", 2)
                .U8(0)                                                  // WiFi not connected
                .Zeros(2)
                .U8(0).Text("", 32)                                     // connected SSID
                .U16(2024).U8(3).U8(15)                                 // last calibration
                .U32(_dataSets.Sum(d => d.NumberOfSamples));
            return w.ToArray();
        }

        byte[] SystemSettings()
        {
            return new PacketWriter().U32(_cSystemSettings).Text("SYSSETTS")
                .Text(_deviceName, 64)
                .TimeStamp(DeviceNow)
                .U16(_voltage_mV).U16(_current_mA)
                .U8((_gpsIsEnabled ? 1 : 0) | (_wifiIsEnabled ? 2 : 0))
                .Zeros(3)
                .U8(0)
                .U8(_ssid.Length).Text(_ssid, 32)
                .U8(_password.Length).Text(_password, 63)
                .Zeros(2)
                .ToArray();
        }

        /// <summary>
        /// Name and GPS/WiFi flags always; the clock only with time option bit 0; voltage, current,
        /// SSID and password only with the com-settings flag.
        /// </summary>
        void ApplySystemSettings(byte[] body)
        {
            _deviceName = PacketReader.Text(body, 8, 64);
            _gpsIsEnabled = (body[84] & 0x01) > 0;
            _wifiIsEnabled = (body[84] & 0x02) > 0;

            if ((body[79] & 0x01) > 0)
                _clockOffset = PacketReader.TimeStamp(body, 72) - DateTime.Now;

            if ((body[88] & 0x01) > 0)
            {
                _voltage_mV = PacketReader.U16(body, 80);
                _current_mA = PacketReader.U16(body, 82);
                _ssid = PacketReader.Text(body, 90, 32);
                _password = PacketReader.Text(body, 123, 63);
            }
        }

        byte[] ApplicationStatus()
        {
            int flags = (_measurementSettings[_cLogger] == null ? 0x01 : 0) | (_measurementSettings[_cScanner] == null ? 0x02 : 0);

            return new PacketWriter().U32(_cApplicationStatus).Text("APPSTATE")
                .U8(flags).Zeros(7)
                .U32(_dataSets.Count)
                .U32(_dataSets.Sum(d => d.NumberOfSamples))
                .ToArray();
        }

        #endregion


        #region Measurement settings and band names

        byte[] MeasurementSettings(int measurementType)
        {
            byte[] settings = measurementType < _measurementSettings.Length ? _measurementSettings[measurementType] : null;

            // A type the meter holds no settings for is reported with no bands.
            return new PacketWriter().U32(_cMeasurementSettingsReadout)
                .Bytes(settings ?? new PacketWriter().U32(0).U8(0).U8(measurementType).U8(0).U8(0).ToArray())
                .ToArray();
        }

        void StoreMeasurementSettings(byte[] body)
        {
            int measurementType = body[5];
            if (measurementType < _measurementSettings.Length)
                _measurementSettings[measurementType] = body.Take(8 + 8 * body[4]).ToArray();
        }

        void StoreActiveBandNames(byte[] body)
        {
            int numberOfNames = PacketReader.U32(body, 8);
            _activeBandNames = Enumerable.Range(0, numberOfNames).Select(i => PacketReader.Text(body, 12 + 32 * i, 32)).ToList();
            _activeBandNamesTime = DeviceNow;
        }

        static byte[] ListOfBandNames(DateTime time, List<string> bandNames)
        {
            var w = new PacketWriter().U32(_cListOfBandNames).TimeStamp(time).U32(bandNames.Count);
            foreach (string bandName in bandNames)
                w.Text(bandName, 32);
            return w.ToArray();
        }

        /// <summary>
        /// Five bands at a 5 s interval.
        /// </summary>
        static byte[] DefaultLoggerSettings(int measurementType)
        {
            int[] centerFrequencies_kHz = { 942500, 1842500, 2140000, 2442000, 5500000 };
            var w = new PacketWriter().U32(5000).U8(centerFrequencies_kHz.Length).U8(measurementType).U8(0).U8(0);
            foreach (int centerFrequency_kHz in centerFrequencies_kHz)
                w.Bytes(BandSetting(centerFrequency_kHz, centerFrequency_kHz < 2000000 ? 1 : 2));
            return w.ToArray();
        }

        /// <summary>
        /// 20 bands of 100 MHz from 80 MHz to 6 GHz.
        /// </summary>
        static byte[] DefaultScannerSettings()
        {
            const int numberOfBands = 20;
            var w = new PacketWriter().U32(1000).U8(numberOfBands).U8(_cScanner).U8(0).U8(0);
            for (int i = 0; i < numberOfBands; i++)
                w.Bytes(BandSetting(80000 + i * (6000000 - 80000) / (numberOfBands - 1), 2));
            return w.ToArray();
        }

        /// <summary>
        /// Centre frequency, bandwidth index, LNA off and 0 dB attenuation, all four antennas
        /// enabled, no over-range.
        /// </summary>
        static byte[] BandSetting(int centerFrequency_kHz, int bandwidthIndex)
        {
            return new PacketWriter().U32(centerFrequency_kHz).U8(bandwidthIndex).U8(0).U8(0).U8(0).ToArray();
        }

        #endregion


        #region Data sets

        byte[] MeasurementSummary()
        {
            var w = new PacketWriter().U32(_cMeasurementSummary).U32(_dataSets.Count);
            for (int i = 0; i < _dataSets.Count; i++)
            {
                DataSet dataSet = _dataSets[i];
                w.U32(i + 1).U32(dataSet.NumberOfSamples).TimeStamp(dataSet.Start).TimeStamp(dataSet.End).U32(dataSet.Interval_ms);
            }
            return w.ToArray();
        }

        /// <summary>
        /// Data set ids are their positions, 1 to N; the next sample requested is the first.
        /// </summary>
        void SelectDataSet(int dataSetId)
        {
            _selectedDataSet = dataSetId >= 1 && dataSetId <= _dataSets.Count ? _dataSets[dataSetId - 1] : null;
            _nextSequenceNumber = 1;
        }

        void SendNextSample()
        {
            if (_selectedDataSet == null || _nextSequenceNumber > _selectedDataSet.NumberOfSamples)
            {
                Send(new PacketWriter().U32(_cNoMoreData).ToArray());
                return;
            }

            int dataSetIndex = _dataSets.IndexOf(_selectedDataSet);
            int sequenceNumber = _nextSequenceNumber++;
            DateTime time = _selectedDataSet.Start.AddMilliseconds((double)_selectedDataSet.Interval_ms * (sequenceNumber - 1));

            Send(MeasurementData(sequenceNumber, time, _cLogger, _selectedDataSet.Bands,
                band => (uint)(3000 + 1500 * band + 700 * dataSetIndex + 2000 * Math.Sin(2 * Math.PI * sequenceNumber / 20.0 + band)),
                sequenceNumber % 10 == 0));
        }

        void DeleteDataSets()
        {
            _dataSets.Clear();
            _selectedDataSet = null;
        }

        /// <summary>
        /// The acknowledgement now, the scan over the scanner bands when it is done.
        /// </summary>
        void StartScan()
        {
            byte[] scannerSettings = _measurementSettings[_cScanner];
            if (scannerSettings == null)
                return;

            Send(new PacketWriter().U32(_cScanRequestAck).ToArray());

            byte[] scan = MeasurementData(1, DeviceNow, _cScanner, DataSet.BandsOf(scannerSettings),
                band => (uint)(2000 + _random.Next(12000)), false);
            _scanTimer = new Timer(_ => Program.OnDevice(() => Send(scan)), null, _cScanDuration_ms, Timeout.Infinite);
        }

        /// <summary>
        /// One sample (2103): time, GPS fix, battery, marker, then per band its 8-byte setting and
        /// the raw RMS and peak readings.
        /// </summary>
        byte[] MeasurementData(int sequenceNumber, DateTime time, int measurementType, List<byte[]> bands, Func<int, uint> rawRms, bool marker)
        {
            var w = new PacketWriter().U32(_cMeasurementData).Text("MEASDATA")
                .U32(sequenceNumber)
                .TimeStamp(time);

            if (_gpsIsEnabled)
            {
                double minutes = 23.5 + (sequenceNumber % 600) * 0.001;
                w.U8(1 | 3 << 4)                                        // fix quality 1, 3D fix
                    .Text("47" + minutes.ToString("00.0000", System.Globalization.CultureInfo.InvariantCulture) + "N", 10)
                    .Text("008" + (minutes + 7).ToString("00.0000", System.Globalization.CultureInfo.InvariantCulture) + "E", 11)
                    .Text("450.0", 5).Text("01.20", 5).Text("07", 2).Text("001.5", 5);
            }
            else
            {
                w.U8(0).Text(new string('-', 10), 10).Text(new string('-', 11), 11).Text("-----", 5).Text("-----", 5).Text("00", 2).Text("-----", 5);
            }

            w.U8(0)
                .U16(80).U16(3950 - sequenceNumber % 50)                // battery SOC, mV
                .U8(70)                                                 // temperature
                .U8(marker ? 1 : 0)
                .Zeros(2)
                .U16(measurementType)
                .U16(16 * bands.Count);

            for (int band = 0; band < bands.Count; band++)
            {
                uint rms = rawRms(band);
                w.Bytes(bands[band]).U32(rms).U32(rms * 13 / 10);
            }

            return w.ToArray();
        }

        static DateTime WholeSeconds(DateTime time)
        {
            return new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second);
        }

        #endregion


        #region Error log

        /// <summary>
        /// Command 0 reports the number of entries and rewinds, 1 sends the next entry, 2 (stop)
        /// needs no answer.
        /// </summary>
        void AnswerErrorLogCommand(int command)
        {
            if (command == 0)
            {
                _errorLogCursor = 0;
                Send(new PacketWriter().U32(_cErrorLogReport).U32(_errorLogs.Count).ToArray());
            }
            else if (command == 1 && _errorLogCursor < _errorLogs.Count)
            {
                Send(_errorLogs[_errorLogCursor++]);
            }
        }

        /// <summary>
        /// An entry with four flag bytes, one error flag set.
        /// </summary>
        static byte[] ErrorLogEntry(int sequenceNumber, DateTime time)
        {
            byte[] flags = new byte[4];
            flags[sequenceNumber % 4] = (byte)(1 << (sequenceNumber % 8));

            var w = new PacketWriter().U32(_cErrorLog).Text("ERRORLOG")
                .U32(sequenceNumber)
                .TimeStamp(time)
                .U16(_cFirmwareMajor).U16(_cFirmwareMinor);
            for (int i = 0; i < 4; i++)
                w.U16(i == sequenceNumber % 4 ? 1 << (sequenceNumber % 16) : 0).U16(0);
            return w.U32(flags.Length).Bytes(flags).ToArray();
        }

        #endregion


        #region Calibration

        void SendCalibrationTable(int tableId)
        {
            if (tableId >= 0 && tableId < _cNumberOfCalibrationTables)
                Send(new PacketWriter().U32(_cCalibrationDataReadout).Bytes(_calibrationTables[tableId]).ToArray());
        }

        /// <summary>
        /// The upload (zero padded to 14640 bytes) replaces the table in the slot it names; only the
        /// part its band and level counts cover is kept.
        /// </summary>
        void StoreCalibrationTable(byte[] body)
        {
            int tableId = body[8] - 1;
            if (tableId < 0 || tableId >= _cNumberOfCalibrationTables)
                return;

            int numberOfBands = PacketReader.U16(body, 20);
            int numberOfPowerLevels = PacketReader.U16(body, 22);
            int length = 24 + 4 * (numberOfBands + numberOfPowerLevels + numberOfBands * numberOfPowerLevels);

            _calibrationTables[tableId] = body.Take(length).ToArray();
        }

        /// <summary>
        /// Table k has the slot properties the program expects: RMS/peak alternating, bandwidth
        /// 35/75/100 MHz in pairs, LNA on from table 6. 20 frequencies from 30 MHz to 6 GHz, 10
        /// levels from 0.005 to 20 V/m, entries rising with the level.
        /// </summary>
        byte[] DefaultCalibrationTable(int tableId)
        {
            int[] powerLevels_10000Vm = { 50, 100, 500, 1000, 5000, 10000, 20000, 50000, 100000, 200000 };
            const int numberOfBands = 20;

            var w = new PacketWriter().Text("CALIBDAT").U8(tableId + 1).Zeros(3)
                .U32(_options.DeviceId)
                .U8(tableId % 2).U8(tableId % 6 / 2).U8(tableId / 6).U8(0)
                .U16(numberOfBands).U16(powerLevels_10000Vm.Length);

            for (int i = 0; i < numberOfBands; i++)
                w.U32(30000 + i * (6000000 - 30000) / (numberOfBands - 1));
            foreach (int powerLevel in powerLevels_10000Vm)
                w.U32(powerLevel);
            for (int level = 0; level < powerLevels_10000Vm.Length; level++)
                for (int i = 0; i < numberOfBands; i++)
                    w.U32(1000 + 2500 * level + 5 * i + 3 * tableId);

            return w.ToArray();
        }

        #endregion
    }


    /// <summary>
    /// A stored data set: its start, the logger settings and band names it was recorded with, and its
    /// number of samples (the samples themselves are made when they are read).
    /// </summary>
    public class DataSet
    {
        public DateTime Start { get; }
        public int Interval_ms { get; }
        public List<byte[]> Bands { get; }
        public List<string> BandNames { get; }
        public int NumberOfSamples { get; }

        public DateTime End => Start.AddMilliseconds((double)Interval_ms * (NumberOfSamples - 1));


        public DataSet(DateTime start, byte[] loggerSettings, List<string> bandNames, int numberOfSamples)
        {
            Start = start;
            Interval_ms = PacketReader.U32(loggerSettings, 0);
            Bands = BandsOf(loggerSettings);
            BandNames = bandNames;
            NumberOfSamples = numberOfSamples;
        }

        /// <summary>
        /// The 8-byte band settings of a measurement settings body.
        /// </summary>
        public static List<byte[]> BandsOf(byte[] measurementSettings)
        {
            return Enumerable.Range(0, measurementSettings[4]).Select(i => measurementSettings.Skip(8 + 8 * i).Take(8).ToArray()).ToList();
        }
    }
}
