/*
 * Frames requests to a device over an injected device link and decodes the device's binary replies
 * into the program's status, settings, calibration, measurement and log objects. Each outgoing
 * packet is a four-byte big-endian packet ID, added by SendPacket or Request, followed by an
 * optional payload such as those the ConcatenatePacket overloads build. Each ParsePacket overload
 * first reads the reply's packet ID through ParsePacketId and checks it with VerifyPacketId, then
 * walks the rest with a running byte cursor; many layouts also begin with an eight-character ASCII
 * preamble, and every multi-byte number is sent high byte first. A typical exchange calls Request
 * with an ID and payload, then passes the returned bytes to the ParsePacket overload that matches
 * the object to fill. The only state is the device link and the terminator character used when
 * reading fixed-width text fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SyriroUtilities;
using SyriroGenericConfigurations;
using SyriroUtilities.NumberProvider;

namespace EvteLin
{
    /// <summary>
    /// Holds no per-request state, so the same instance serves every exchange on one device link;
    /// callers pick the parse or build overload by the type of object they pass.
    /// </summary>
    public class ExpomPacketHandler : IExpomPacketHandler
    {
        /// <summary>
        /// Timeout used by the two shorter Request overloads, which also pass zero retries, so they
        /// make exactly one send-and-receive attempt.
        /// </summary>
        public const int CDefaultTimeout_ms = 1000;

        /// <summary>
        /// The transport used for every send and receive; it is set only in the constructor and is
        /// not checked for null there, so only TerminateConnection tolerates a missing link.
        /// </summary>
        private readonly NorviVex.DeviceLinkLayer.IDeviceLink _deviceLink;
        /// <summary>
        /// Terminator compared against while copying fixed-width text fields (device name and SSID
        /// in the status and settings layouts); a field stops at its first occurrence and trailing
        /// copies are trimmed where TrimEnd is applied.
        /// </summary>
        private readonly char _terminateChar;

        #region Constructors

        /// <summary>
        /// Takes the link as given; nothing is opened or sent here, so the link must already be
        /// usable before the first SendPacket or Request.
        /// </summary>
        public ExpomPacketHandler(NorviVex.DeviceLinkLayer.IDeviceLink deviceLink)
        {
            _deviceLink = deviceLink;
        }

        #endregion

        #region Public ExpomPacketHandler methods

        /// <summary>
        /// Sends without waiting for a reply. The buffer is sized to exactly four ID bytes plus the
        /// payload, so a null payload yields a bare four-byte packet; packetId 0x01020304 with
        /// payload {0xAA} becomes 01 02 03 04 AA.
        /// </summary>
        public void SendPacket(int packetId, byte[] payload)
        {
            int txpt = 0;

            // Four bytes reserved for the big-endian packet ID that AddPacketId writes first.
            int expectedLength = 4;
            if (payload != null) expectedLength += payload.Length;

            byte[] txData = new byte[expectedLength];

            // The ID must be written before the payload because both helpers share txpt:
            // AddPacketId leaves it at 4, where AddPayload starts copying.
            this.AddPacketId(packetId, txData, ref txpt);
            if (payload != null) this.AddPayload(payload, txData, ref txpt);

            _deviceLink.SendPacket(txData);
        }

        // Note: this method throws an exception when no data is available
        public byte[] ReceivePacket(int timeout_ms)
        {
            try
            {
                // Any failure from the link, including a timeout, is turned into a
                // TimeoutException that keeps the original message, so callers only need to catch
                // one exception type.
                return _deviceLink.ReceivePacket(timeout_ms);
            }
            catch (Exception Ex)
            {
                throw new TimeoutException("Failed to retrieve data from device!\n\n" + Ex.Message);
            }
        }

        /// <summary>
        /// Convenience form: one attempt with the default timeout of CDefaultTimeout_ms.
        /// </summary>
        public byte[] Request(int Packet_ID, byte[] payload)
        {
            return this.Request(Packet_ID, payload, CDefaultTimeout_ms);
        }

        /// <summary>
        /// Same as the full overload with zero retries, so a single failed receive throws
        /// immediately.
        /// </summary>
        public byte[] Request(int Packet_ID, byte[] payload, int timeout_ms)
        {
            int numberOfRetries = 0;
            return this.Request(Packet_ID, payload, timeout_ms, numberOfRetries);
        }

        /// <summary>
        /// Builds the packet once, then loops send-then-receive until a reply arrives or the
        /// retries run out. A failed receive resends the whole packet, not just the read. With
        /// numberOfRetries = 2, the failures drive it to 1, 0 and then -1, and only that third
        /// failure throws, so the device sees at most three identical sends. The reply is returned
        /// raw; the caller chooses the ParsePacket overload.
        /// </summary>
        public byte[] Request(int packetId, byte[] payload, int timeout_ms, int numberOfRetries)
        {
            byte[] rxData;
            int txpt = 0;
            // Same framing as SendPacket: four ID bytes plus the payload length, or just four when
            // the payload is null.
            int expectedLength = 4;

            if (payload != null)
                expectedLength += payload.Length;

            // The buffer is filled before the loop, so every retry sends exactly the same bytes.
            byte[] txData = new byte[expectedLength];

            this.AddPacketId(packetId, txData, ref txpt);
            if (payload != null) this.AddPayload(payload, txData, ref txpt);

            while (true)
            {
                // The send sits inside the loop so that each retry repeats the request and the
                // device can answer anew.
                _deviceLink.SendPacket(txData);

                try
                {
                    rxData = _deviceLink.ReceivePacket(timeout_ms);
                }
                catch (Exception Ex)
                {
                    // Counts down the remaining retries; reaching -1 means the first attempt and
                    // every allowed retry have failed.
                    numberOfRetries--;

                    if (numberOfRetries == -1)
                        throw new TimeoutException("Failed to retrieve data from device!\n\n" + Ex.Message);

                    // Goes back to resend; only a successful receive reaches the break below.
                    continue;
                }

                break;
            }

            return rxData;
        }

        /// <summary>
        /// Delegates straight to the link and, unlike TerminateConnection, does not guard against a
        /// null link.
        /// </summary>
        public bool DeviceIsConnected()
        {
            return _deviceLink.DeviceIsConnected();
        }

        /// <summary>
        /// Closes the socket only when a link exists and reports itself connected, so repeated
        /// calls or calls on a closed link do nothing.
        /// </summary>
        public void TerminateConnection()
        {
            if (_deviceLink != null && _deviceLink.DeviceIsConnected())
                _deviceLink.CloseSocket();
        }
       
        /// <summary>
        /// Writes the ID high byte first at txpt and advances the caller's cursor by four;
        /// 0x00000102 becomes 00 00 01 02.
        /// </summary>
        private void AddPacketId(int packetId, byte[] txData, ref int txpt)
        {
            txData[txpt++] = (byte)((packetId >> 24) & 0xff);
            txData[txpt++] = (byte)((packetId >> 16) & 0xff);
            txData[txpt++] = (byte)((packetId >> 8) & 0xff);
            txData[txpt++] = (byte)(packetId & 0xff);
        }

        /// <summary>
        /// Copies the payload byte by byte from txpt onward; the caller must size txData so the
        /// payload fits after the ID.
        /// </summary>
        private void AddPayload(byte[] payload, byte[] txData, ref int txpt)
        {
            for (int i = 0; i < payload.Length; i++)
                txData[txpt++] = payload[i];
        }

        /// <summary>
        /// Reads a firmware-release reply: 4-byte ID, the 8-byte preamble FWRELEAS, then major and
        /// minor release as 16-bit big-endian values. For example, the bytes 0x01 0x02 give 1 * 256
        /// + 2 = 258. The target object is filled in place and nothing is returned.
        /// </summary>
        public void ParsePacket(byte[] rxData, ExpomRF4_FwRelease firmwareRelease)
        {
            // Cursor shared by the ID read, the preamble check and the field reads; each step
            // relies on the previous one leaving it at the next field.
            int firmwareReleaseRxpt = 0;

            // check if response matches the required packet ID
            this.VerifyPacketId(this.ParsePacketId(rxData, ref firmwareReleaseRxpt), PacketIds.FirmwareRelease);         

            // Verify preamble
            if ((rxData[firmwareReleaseRxpt++] != (byte)'F') || (rxData[firmwareReleaseRxpt++] != (byte)'W') ||
                (rxData[firmwareReleaseRxpt++] != (byte)'R') || (rxData[firmwareReleaseRxpt++] != (byte)'E') ||
                (rxData[firmwareReleaseRxpt++] != (byte)'L') || (rxData[firmwareReleaseRxpt++] != (byte)'E') ||
                (rxData[firmwareReleaseRxpt++] != (byte)'A') || (rxData[firmwareReleaseRxpt++] != (byte)'S'))
            {
                // Thrown as soon as any preamble byte differs; the || chain stops at the first
                // mismatch, so the cursor position after a failure is not meaningful.
                throw new SyriroUtilities.ReceivedInvalidPattern_Exceptions("Invalid preamble detected receiving system status!");
            }
            
            // Firmware release version
            firmwareRelease.MajorRelease = (rxData[firmwareReleaseRxpt++] * 256) + rxData[firmwareReleaseRxpt++];
            // The minor release follows directly after the major one with no padding.
            firmwareRelease.MinorRelease = (rxData[firmwareReleaseRxpt++] * 256) + rxData[firmwareReleaseRxpt++];
        }
        
        /// <summary>
        /// Decodes the system-status reply field by field with one cursor, so every field depends
        /// on the exact byte count of everything before it. After the ID and the SYSSTATE preamble
        /// come reserved, release, hardware and options words, a 64-byte name, counters, a
        /// timestamp, battery, GPS, USB, temperature, WiFi, a 32-byte SSID, the calibration date
        /// and the sample count. The reply must be long enough for all of it, or an index exception
        /// escapes.
        /// </summary>
        public void ParsePacket(byte[] rxData, ExpomRf4SystemStatus systemStatus)
        {
            int systemStatusRxpt = 0;

            // check if response matches the required packet ID
            this.VerifyPacketId(this.ParsePacketId(rxData, ref systemStatusRxpt), PacketIds.SystemStatus);

            // Verify preamble
            if ((rxData[systemStatusRxpt++] != (byte)'S') || (rxData[systemStatusRxpt++] != (byte)'Y')
             || (rxData[systemStatusRxpt++] != (byte)'S') || (rxData[systemStatusRxpt++] != (byte)'S')
             || (rxData[systemStatusRxpt++] != (byte)'T') || (rxData[systemStatusRxpt++] != (byte)'A')
             || (rxData[systemStatusRxpt++] != (byte)'T') || (rxData[systemStatusRxpt++] != (byte)'E'))
            {
                throw new SyriroUtilities.ReceivedInvalidPattern_Exceptions("Invalid preamble detected receiving system status!");
            }

            // Fw/Hw release version
            systemStatus.Reserved = (UInt32)((rxData[systemStatusRxpt++] << 24) + (rxData[systemStatusRxpt++] << 16) + (rxData[systemStatusRxpt++] << 8) + rxData[systemStatusRxpt++]);
            // Release numbers are 16-bit big-endian pairs, the same encoding as the
            // firmware-release reply.
            systemStatus.MajorRelease = (rxData[systemStatusRxpt++] * 256) + rxData[systemStatusRxpt++];
            systemStatus.MinorRelease = (rxData[systemStatusRxpt++] * 256) + rxData[systemStatusRxpt++];
            // The four hardware release bytes are stored individually, not combined into a number;
            // HWrelease must already hold at least four entries.
            systemStatus.HWrelease[0] = rxData[systemStatusRxpt++];
            systemStatus.HWrelease[1] = rxData[systemStatusRxpt++];
            systemStatus.HWrelease[2] = rxData[systemStatusRxpt++];
            systemStatus.HWrelease[3] = rxData[systemStatusRxpt++];

            // Installed device options
            systemStatus.InstalledOptions = (rxData[systemStatusRxpt++] << 24) + (rxData[systemStatusRxpt++] << 16) + (rxData[systemStatusRxpt++] << 8) + rxData[systemStatusRxpt++];

            // Device Name (string)
            const int CSizeDeviceName = 64;
            // New char arrays start filled with '\0', so positions after an early break keep that
            // value before TrimEnd runs.
            char[] deviceName = new char[CSizeDeviceName];

            // Copies at most 64 bytes, stopping after the first terminator; the terminator itself
            // is stored and later trimmed.
            for (int i = 0; i < CSizeDeviceName; i++)
            {
                deviceName[i] = (char)(rxData[systemStatusRxpt + i]);

                if (deviceName[i] == _terminateChar)
                    break;
            }
            systemStatus.deviceName = new string(deviceName).TrimEnd(_terminateChar);
            // The cursor advances by the full 64-byte field width whether or not the name ended
            // early, because the field is fixed-width in the reply.
            systemStatusRxpt += CSizeDeviceName;

            // Hours of operation
            systemStatus.Hrs_of_operation = (rxData[systemStatusRxpt++] << 24) + (rxData[systemStatusRxpt++] << 16) + (rxData[systemStatusRxpt++] << 8) + rxData[systemStatusRxpt++];

            // Marker Button Press Counter
            systemStatus.MarkerButton_PressCounter = (rxData[systemStatusRxpt++] << 24) + (rxData[systemStatusRxpt++] << 16) + (rxData[systemStatusRxpt++] << 8) + rxData[systemStatusRxpt++];

            // Device Date and Time (Time stamp)
            try
            {
                // DateTimeProvider.Parse reads the timestamp at the cursor and moves it by
                // reference. An ArgumentOutOfRangeException is swallowed below so an invalid
                // device clock does not abort the whole status read; DeviceSystemTime then keeps
                // whatever value it had.
                systemStatus.DeviceSystemTime = DateTimeProvider.Parse(rxData, ref systemStatusRxpt);
            }
            catch (ArgumentOutOfRangeException)
            {
                // invalid time stamp provided by device
            }
            catch (Exception Ex)
            {
                // Any other failure is wrapped for display with its message and stack trace, which
                // ends the parse.
                throw new SyriroUtilities.DisplayMessage_Exception(Ex.Message + "\n\n" + Ex.StackTrace);
            }
            
            // Battery state
            systemStatus.Battery_SOC = (rxData[systemStatusRxpt++] * 256) + rxData[systemStatusRxpt++];
            // Both battery values are 16-bit big-endian; SOC comes first, then the voltage in
            // millivolts.
            systemStatus.BatteryVoltage_mV = (rxData[systemStatusRxpt++] * 256) + rxData[systemStatusRxpt++];

            // GPS status
            int gpsState = rxData[systemStatusRxpt++];
            // Only bit 0 of the GPS byte is used: 0x01 or 0x03 mean enabled, 0x02 means disabled.
            systemStatus.gps_enabled = ((gpsState & 0x0001) > 0);

            // USB temperature status
            systemStatus.USB_Status = rxData[systemStatusRxpt++];
            // The temperature byte is an offset in half-degree steps from -10 °C: a raw 70 gives
            // -10 + 35 = 25.0 °C, and raw 0 gives -10.0 °C.
            systemStatus.Temperature_degC = (-10.0) + (rxData[systemStatusRxpt++] * 0.5);

            // Skips one byte that is not decoded, keeping the following GPS fields aligned.
            systemStatusRxpt++;

            systemStatus.GPS_status = rxData[systemStatusRxpt++];
            systemStatus.GPS_fix = rxData[systemStatusRxpt++];
            // The satellite count arrives as two characters rather than a number; each byte is
            // cast straight to a char.
            systemStatus.GPS_Nsat[0] = (char)rxData[systemStatusRxpt++];
            systemStatus.GPS_Nsat[1] = (char)rxData[systemStatusRxpt++];

            int wifiStatus = rxData[systemStatusRxpt++];
            // Only bit 0 of the WiFi byte sets wifiConnected.
            systemStatus.wifiConnected = ((wifiStatus & 0x01) > 0);

            // Skips two undecoded bytes before the SSID length.
            systemStatusRxpt += 2;

            // connected ssid (string)
            systemStatus.WiFI_SSID_size = rxData[systemStatusRxpt++];

            // The SSID field is 32 bytes wide regardless of the length byte just read; that length
            // is stored but not used to bound the copy.
            const int SsidSize = 32;
            char[] ssid = new char[SsidSize];
            for (int i = 0; i < SsidSize; i++)
            {
                ssid[i] = (char)(rxData[systemStatusRxpt + i]);
                if (ssid[i] == _terminateChar) break;
            }
            // Unlike the device name, the SSID is not trimmed, so the stored string keeps the
            // terminator and every unfilled '\0' up to 32 characters.
            systemStatus.WiFi_connected_SSID = new string(ssid);
            // Advances by the full field width, as for the device name.
            systemStatusRxpt += SsidSize;

            // Last calibration state
            int year = rxData[systemStatusRxpt++] * 256 + rxData[systemStatusRxpt++];
            // Year is 16-bit big-endian, then month and day one byte each; time of day is not
            // sent.
            int month = rxData[systemStatusRxpt++];
            int date = rxData[systemStatusRxpt++];

            try
            {
                // The DateTime constructor rejects impossible dates, such as month 0 or day 31 in
                // April, with an ArgumentOutOfRangeException, which the ArgumentException catch
                // also handles.
                systemStatus.LastCalibrationDate = new DateTime(year, month, date, 0, 0, 0);
            }
            catch (ArgumentException)
            {
                // Falls back to 1 January 2000 at midnight so the status object always holds a
                // valid calibration date.
                systemStatus.LastCalibrationDate = new DateTime(2000, 1, 1, 0, 0, 0);
            }

            // number of samples in measurement session log
            systemStatus.n_samples = (rxData[systemStatusRxpt++] << 24) + (rxData[systemStatusRxpt++] << 16) + (rxData[systemStatusRxpt++] << 8) + rxData[systemStatusRxpt++];
        }
       
        /// <summary>
        /// Decodes the system-settings reply; after the ID its byte order follows the layout built
        /// by ConcatenatePacket for ExpomRf4SystemSettings: preamble SYSSETTS, 64-byte name,
        /// timestamp, voltage, current, a flags byte, three padding bytes, a com-options byte, the
        /// SSID length, a 32-byte SSID, the password length and a 63-byte password.
        /// </summary>
        public void ParsePacket(byte[] rxData, ExpomRf4SystemSettings systemSettings)
        {
            int systemSettingsRxpt = 0;

            // check if response matches the required packet ID
            this.VerifyPacketId(this.ParsePacketId(rxData, ref systemSettingsRxpt), PacketIds.SystemSettings);
            
            // Verify preamble
            if ((rxData[systemSettingsRxpt++] != (byte)'S') || (rxData[systemSettingsRxpt++] != (byte)'Y')
             || (rxData[systemSettingsRxpt++] != (byte)'S') || (rxData[systemSettingsRxpt++] != (byte)'S')
             || (rxData[systemSettingsRxpt++] != (byte)'E') || (rxData[systemSettingsRxpt++] != (byte)'T')
             || (rxData[systemSettingsRxpt++] != (byte)'T') || (rxData[systemSettingsRxpt++] != (byte)'S'))
            {
                throw new SyriroUtilities.ReceivedInvalidPattern_Exceptions("Invalid preamble detected receiving system settings!");
            }
            
            // Device Name (string)
            const int CDeviceNameSize = 64;
            char[] deviceName = new char[CDeviceNameSize];
            // Stops at the first terminator like the status parser, and the cursor still moves by
            // all 64 bytes afterwards.
            for (int i = 0; i < CDeviceNameSize; i++)
            {
                deviceName[i] = (char)(rxData[systemSettingsRxpt + i]);

                if (deviceName[i] == _terminateChar)
                    break;
            }
            systemSettings.DeviceName = new string(deviceName).TrimEnd(_terminateChar);
            systemSettingsRxpt += CDeviceNameSize;

            // Device Date and Time (Time stamp)
            try
            {
                // Same timestamp handling as the status parser: an out-of-range time is ignored
                // and any other failure is rethrown for display.
                systemSettings.DeviceSystemTime = DateTimeProvider.Parse(rxData, ref systemSettingsRxpt);
            }
            catch (ArgumentOutOfRangeException)
            {
                // invalid time stamp provided by device
            }
            catch (Exception Ex)
            {
                // unknown error; forward to user
                throw new DisplayMessage_Exception(Ex.Message + "\n\n" + Ex.StackTrace);
            }
            
            // Values
            systemSettings.Voltage_mV = (rxData[systemSettingsRxpt++] * 256) + rxData[systemSettingsRxpt++];
            // Voltage and current are each 16-bit big-endian.
            systemSettings.Current_mA = (rxData[systemSettingsRxpt++] * 256) + rxData[systemSettingsRxpt++];

            // GPS
            int gpsAndWifiState = rxData[systemSettingsRxpt++];
            // One byte carries both switches: bit 0 is GPS and bit 1 is WiFi, so 0x03 enables both
            // and 0x02 enables only WiFi; these are the same bits the settings builder writes.
            systemSettings.GpsIsEnabled = ((gpsAndWifiState & 0x01) > 0 ? true : false);

            // WiFi
            systemSettings.WifiIsEnabled = (((gpsAndWifiState >> 1) & 0x01) > 0 ? true : false);

            // Skips the three padding bytes the settings builder writes as zeros after the flags
            // byte.
            systemSettingsRxpt++;
            systemSettingsRxpt++;
            systemSettingsRxpt++;

            int updateComOptions = rxData[systemSettingsRxpt++];
            // Only bit 0 of the com-options byte is decoded.
            systemSettings.ShouldUpdateComSettings = ((updateComOptions & 0x01) > 0 ? true : false);

            // Skips the SSID length byte; the string below is taken from the whole 32-byte field
            // instead.
            systemSettingsRxpt++;

            // SSID (string)
            const int CSsidSize = 32;
            char[] ssid = new char[CSsidSize];
            // Copies all 32 bytes without stopping at the terminator, then relies on TrimEnd to
            // drop trailing terminators; any embedded terminator followed by other bytes stays in
            // the string.
            for (int i = 0; i < CSsidSize; i++)
                ssid[i] = (char)rxData[systemSettingsRxpt + i];

            systemSettings.Ssid = new string(ssid).TrimEnd(_terminateChar);
            systemSettingsRxpt += CSsidSize;

            // Skips the password length byte that precedes the password field.
            systemSettingsRxpt++;

            // Password (string)
            const int CPasswordSize = 63;
            // The password field is 63 bytes, matching the width the settings builder reserves.
            char[] password = new char[CPasswordSize];
            for (int i = 0; i < CPasswordSize; i++)
                password[i] = (char)rxData[systemSettingsRxpt + i];

            // The cursor is not advanced after the password because nothing further is read from
            // this reply.
            systemSettings.Password = new string(password).TrimEnd(_terminateChar);
        }
        
        /// <summary>
        /// Rebuilds the logger settings from a measurement-settings readout, which has no preamble:
        /// after the ID come a 32-bit sample interval, the band count, measurement type and logger
        /// mode bytes, one padding byte, then eight bytes per band.
        /// </summary>
        public void ParsePacket(byte[] rxData, ILoggerSettings loggerSettings)
        {
            // The list is emptied first, so parsing into an existing object replaces its bands
            // instead of appending to them.
            loggerSettings.BandSettings.Clear();

            int loggerSettingsRxpt = 0;

            this.VerifyPacketId(this.ParsePacketId(rxData, ref loggerSettingsRxpt), PacketIds.MeasurementSettingsReadout);

            loggerSettings.SampleInterval_ms = (rxData[loggerSettingsRxpt++] << 24) + (rxData[loggerSettingsRxpt++] << 16) + (rxData[loggerSettingsRxpt++] << 8) + rxData[loggerSettingsRxpt++];

            // The band count is a single byte, so at most 255 bands are read; the reply must
            // contain eight bytes for each.
            byte numberOfBands = rxData[loggerSettingsRxpt++];

            // Measurement type and logger mode are one byte each; the mode byte is cast straight
            // to the LoggerMode enum without a range check here.
            loggerSettings.MeasurementType = MeasurementTypes.Parse(rxData[loggerSettingsRxpt++]);
            loggerSettings.LoggerMode = (LoggerMode)rxData[loggerSettingsRxpt++];

            // Skips the padding byte that ConcatenatePacket for ILoggerSettings leaves for 16-bit
            // alignment.
            loggerSettingsRxpt++;

            for (int bandIndex = 0; bandIndex < numberOfBands; bandIndex++)
            {
                try
                {
                    // Each band starts with its centre frequency in kHz as a 32-bit big-endian
                    // value, followed by the bandwidth index byte.
                    int centerFrequency_kHz = (rxData[loggerSettingsRxpt++] << 24) + (rxData[loggerSettingsRxpt++] << 16) + (rxData[loggerSettingsRxpt++] << 8) + rxData[loggerSettingsRxpt++];
                    int bandwidthIndex = rxData[loggerSettingsRxpt++];
                    int loggerSetting_0 = rxData[loggerSettingsRxpt++];

                    int antennaSetting = rxData[loggerSettingsRxpt++];
                    int overRangeSetting = rxData[loggerSettingsRxpt++];

                    // Bits 1 and 2 of the settings byte hold the attenuation index and bit 0 the
                    // LNA state: 0x05 gives LNA enabled with attenuation index (5 >> 1) & 3 = 2.
                    Attenuation attenuation = Attenuations.Parse((loggerSetting_0 >> 1) & 0x03);

                    LnaEnabledState lnaEnabled = (loggerSetting_0 & 0x01) > 0 ? LnaEnabledStates.Enabled : LnaEnabledStates.Disabled;

                    // Antenna bits 0 to 3 map to antennas 1 to 4, and a set bit means that antenna
                    // is disabled; 0x0A disables antennas 2 and 4.
                    bool antenna1IsDisabled = ((antennaSetting & 0x01) > 0);
                    bool antenna2IsDisabled = ((antennaSetting & 0x02) > 0);
                    bool antenna3IsDisabled = ((antennaSetting & 0x04) > 0);
                    bool antenna4IsDisabled = ((antennaSetting & 0x08) > 0);
                    // Only bit 0 of the over-range byte is used.
                    bool overRangeIsTriggered = ((overRangeSetting & 0x01) > 0);

                    loggerSettings.BandSettings.Add(new BandSettings()
                    {
                        CenterFrequency_kHz = centerFrequency_kHz,
                        BandWidth = Bandwidths.Parse(bandwidthIndex),
                        Attenuation = attenuation,
                        LnaEnabledState = lnaEnabled,
                        Antenna1 = AntennaStates.Parse(antenna1IsDisabled),
                        Antenna2 = AntennaStates.Parse(antenna2IsDisabled),
                        Antenna3 = AntennaStates.Parse(antenna3IsDisabled),
                        Antenna4 = AntennaStates.Parse(antenna4IsDisabled),
                        OverRangeIsTriggered = overRangeIsTriggered
                    });
                }
                catch (Exception Ex)
                {
                    // Any failure inside a band, such as a lookup rejecting an index or the reply
                    // ending early, aborts the parse with a display exception carrying the message
                    // and stack trace; bands already added stay in the list.
                    throw new SyriroUtilities.DisplayMessage_Exception(Ex.Message + "\n\n" + Ex.StackTrace);
                }
            }
        }
        
        /// <summary>
        /// Reads a calibration table after the ID and the CALIBDAT preamble: table ID, padding,
        /// device ID, data type, bandwidth, LNA state, padding, the two counts, then frequencies,
        /// power levels and the entry grid, all in 4-byte big-endian words. The counts are checked
        /// against the table's arrays and the reply length before any value is copied.
        /// </summary>
        public void ParsePacket(byte[] rxData, CalibrationTable calibrationTable)
        {
            int rxpt = 0;

            this.VerifyPacketId(this.ParsePacketId(rxData, ref rxpt), PacketIds.CalibrationDataReadout);

            // Verify preamble
            if ((rxData[rxpt++] != (byte)'C') || (rxData[rxpt++] != (byte)'A') || (rxData[rxpt++] != (byte)'L') || (rxData[rxpt++] != (byte)'I') ||
                (rxData[rxpt++] != (byte)'B') || (rxData[rxpt++] != (byte)'D') || (rxData[rxpt++] != (byte)'A') || (rxData[rxpt++] != (byte)'T'))
            {
                throw new SyriroUtilities.ReceivedInvalidPattern_Exceptions("Invalid preamble detected receiving calibration data!");
            }

            // Table Id
            calibrationTable.TableId = Convert.ToInt32(rxData[rxpt++]) - 1;

            // Skips three padding bytes after the table ID, matching the zeros the table builder
            // leaves.
            rxpt++;
            rxpt++;
            rxpt++;

            // Device Serial Number
            calibrationTable.DeviceId = (rxData[rxpt++] << 24) + (rxData[rxpt++] << 16) + (rxData[rxpt++] << 8) + rxData[rxpt++];

            // Data Type
            calibrationTable.DataType = DataTypes.Parse(rxData[rxpt++]);

            // Bandwidth
            calibrationTable.Bandwidth = Bandwidths.Parse(rxData[rxpt++]);

            // Antenna Gain
            calibrationTable.LnaEnabledState = LnaEnabledStates.Parse(Convert.ToBoolean(rxData[rxpt++]));

            // Skips one padding byte before the two 16-bit counts.
            rxpt++;

            // Number of data points
            int numberOfBands = rxData[rxpt++] * 256 + rxData[rxpt++];
            int numberOfPowerLevels = rxData[rxpt++] * 256 + rxData[rxpt++];

            // Rejects counts larger than the table's arrays and replies too short to hold four
            // bytes per frequency, per power level and per grid entry. The size is computed in
            // long because two 16-bit counts multiplied can exceed int: 65535 * 65535 is about
            // 4.29 billion. With 3 bands and 2 power levels the reply needs rxpt + 4 * (3 + 2 + 6)
            // = rxpt + 44 bytes.
            if (numberOfBands > calibrationTable.Entries.GetLength(0) ||
                numberOfPowerLevels > calibrationTable.Entries.GetLength(1) ||
                rxData.Length < rxpt + 4L * (numberOfBands + numberOfPowerLevels + (long)numberOfBands * numberOfPowerLevels))
            {
                throw new ReceivedInvalidData_Exceptions("Invalid number of calibration data points.\n\n");
            }

            // The counts are stored only after the check passes, so a rejected reply leaves the
            // earlier counts in the table.
            calibrationTable.NumberOfBands = numberOfBands;
            calibrationTable.NumberOfPowerLevels = numberOfPowerLevels;

            for (int i = 0; i < calibrationTable.NumberOfBands; i++)
                calibrationTable.CalibrationFrequencies_kHz[i] = (rxData[rxpt++] << 24) + (rxData[rxpt++] << 16) + (rxData[rxpt++] << 8) + rxData[rxpt++];

            // Power levels are sent as unsigned integers in units of 1/10000 V/m: a raw 12345
            // becomes 1.2345.
            for (int i = 0; i < calibrationTable.NumberOfPowerLevels; i++)
                calibrationTable.PowerLevels_Vm[i] = (Convert.ToDouble(((UInt32)rxData[rxpt++] << 24) + ((UInt32)rxData[rxpt++] << 16) + ((UInt32)rxData[rxpt++] << 8) + rxData[rxpt++])) / 10000;

            // Entries are sent power-level-major: all bands for the first power level, then all
            // bands for the next. The table builder writes them in the same order, so changing one
            // loop order means changing the other.
            for (int j = 0; j < calibrationTable.NumberOfPowerLevels; j++)
                for (int i = 0; i < calibrationTable.NumberOfBands; i++)
                    calibrationTable.Entries[i, j] = ((UInt32)rxData[rxpt++] << 24) + ((UInt32)rxData[rxpt++] << 16) + ((UInt32)rxData[rxpt++] << 8) + rxData[rxpt++];
        }
        
        /// <summary>
        /// Decodes one measurement sample after the ID and the MEASDATA preamble, then, when the
        /// supplied calibration set is valid, converts each band's raw RMS and peak values into
        /// calibrated values. The GPS fields are copied into the datum point's own char arrays, so
        /// their preset lengths define how many bytes each field takes in the reply.
        /// </summary>
        public void ParsePacket(byte[] rxData, MeasurementDatumPoint measurementDatumPoint, CalibrationDataSet calibrationDataSet)
        {
            int rxpt = 0;

            this.VerifyPacketId(this.ParsePacketId(rxData, ref rxpt), PacketIds.MeasurementData);

            // Verify preamble
            if ((rxData[rxpt++] != 'M') || (rxData[rxpt++] != 'E') || (rxData[rxpt++] != 'A') || (rxData[rxpt++] != 'S') ||
                (rxData[rxpt++] != 'D') || (rxData[rxpt++] != 'A') || (rxData[rxpt++] != 'T') || (rxData[rxpt++] != 'A'))
            {
                throw new SyriroUtilities.ReceivedInvalidPattern_Exceptions("Invalid preamble detected receiving measurement sample!");
            }

            // Sequence Number (Measurement Session ID)
            measurementDatumPoint.SequenceNumber = (rxData[rxpt++] << 24) + (rxData[rxpt++] << 16) + (rxData[rxpt++] << 8) + rxData[rxpt++];

            // Measuremnt Data and Time (Time stamp)
            try
            {
                // Unlike the status and settings parsers, any timestamp failure here is fatal,
                // because a sample without a valid time is rejected outright.
                measurementDatumPoint.DateTime = DateTimeProvider.Parse(rxData, ref rxpt);
            }
            catch (Exception Ex)
            {
                throw new ReceivedInvalidData_Exceptions("Invalid time stamp received in measurement data packet.\n\nStack Trace:\n" + Ex.Message + "\n\n" + Ex.StackTrace);
            }

            // One byte carries both GPS values: the low nibble is the fix quality and bits 4 and 5
            // the fix mode, so 0x21 gives quality 1 and mode 2. The first read does not advance
            // the cursor; the second does.
            measurementDatumPoint.GpsFixQuality = (char)(rxData[rxpt] & 0x0f);
            measurementDatumPoint.GpsFixMode = (char)((rxData[rxpt++] >> 4) & 0x03);

            for (int i = 0; i < measurementDatumPoint.GpsLatitude.Length; i++)
                measurementDatumPoint.GpsLatitude[i] = (char)(rxData[rxpt++]);

            // A latitude starting with '-' resets quality and mode to zero, so the fix values are
            // only kept when the first latitude character is anything else.
            if (measurementDatumPoint.GpsLatitude[0] == '-')
            {
                measurementDatumPoint.GpsFixQuality = (char)0;
                measurementDatumPoint.GpsFixMode = (char)0;
            }

            for (int i = 0; i < measurementDatumPoint.GpsLongitude.Length; i++)
                measurementDatumPoint.GpsLongitude[i] = (char)(rxData[rxpt++]);

            for (int i = 0; i < measurementDatumPoint.GpsAltitude.Length; i++)
                measurementDatumPoint.GpsAltitude[i] = (char)(rxData[rxpt++]);

            for (int i = 0; i < measurementDatumPoint.GpsHdop.Length; i++)
                measurementDatumPoint.GpsHdop[i] = (char)(rxData[rxpt++]);

            for (int i = 0; i < measurementDatumPoint.GpsNumberOfSatellites.Length; i++)
                measurementDatumPoint.GpsNumberOfSatellites[i] = (char)(rxData[rxpt++]);

            for (int i = 0; i < measurementDatumPoint.GpsSpeed.Length; i++)
                measurementDatumPoint.GpsSpeed[i] = (char)(rxData[rxpt++]);

            // The first temperature byte is skipped; a separate temperature byte is read a few
            // fields later.
            rxpt++; // Skip device temperature

            // Battery state of charge and voltage are 16-bit big-endian and narrowed to ushort.
            measurementDatumPoint.BatteryStateOfCharge = (ushort)(((UInt32)rxData[rxpt++] << 8) + (UInt32)rxData[rxpt++]);
            measurementDatumPoint.BatteryVoltage_mV = (ushort)(((UInt32)rxData[rxpt++] << 8) + (UInt32)rxData[rxpt++]);
            measurementDatumPoint.Temperature = rxData[rxpt++];
            // Any non-zero marker byte sets the flag.
            measurementDatumPoint.MarkerFlag = (rxData[rxpt++] > 0);

            // Two padding bytes follow the marker flag before the measurement type.
            rxpt++;

            rxpt++;

            // Measurement Type
            measurementDatumPoint.MeasurementType = MeasurementTypes.Parse((rxData[rxpt++] << 8) + (rxData[rxpt++]));

            // Number of bands
            if ((((UInt32)rxData[rxpt] << 8) + rxData[rxpt + 1]) % 16 > 0)
            {
                throw new ReceivedInvalidData_Exceptions("Invalid payload size of measurement sample packet.\n\n");
            }

            // Reads the same two bytes again, this time advancing, and turns the byte count into a
            // band count.
            measurementDatumPoint.NumberOfBands = ((rxData[rxpt++] << 8) + rxData[rxpt++]) / 16;
            // Caps the band count at 200; BandSettings, RawDataRms and the other per-band arrays
            // must hold at least that many entries for the loop below.
            if (measurementDatumPoint.NumberOfBands > 200)
            {
                // NOTE: prevent super-long loop execution later on in case of invalid device response
                throw new ReceivedInvalidData_Exceptions("Invalid number of bands.\n\n");
            }

            for (int bandIndex = 0; bandIndex < measurementDatumPoint.NumberOfBands; bandIndex++)
            {
                int centerFrequency_kHz = ((rxData[rxpt++] << 24) + (rxData[rxpt++] << 16) + (rxData[rxpt++] << 8) + rxData[rxpt++]);
                Bandwidth bandwidth = Bandwidths.Parse(rxData[rxpt++]);

                byte bandSetting_0 = rxData[rxpt++];
                // Same bit layout as in the logger settings readout: bit 0 is LNA, bits 1 and 2
                // the attenuation index, and set antenna bits mean disabled.
                LnaEnabledState lnaEnabled = (bandSetting_0 & 0x01) > 0 ? LnaEnabledStates.Enabled : LnaEnabledStates.Disabled;
                Attenuation attenuation = Attenuations.Parse((bandSetting_0 >> 1) & 0x03);

                byte bandSettings_1 = rxData[rxpt++];
                bool antenna1IsDisabled = ((bandSettings_1 & 0x01) > 0);
                bool antenna2IsDisabled = ((bandSettings_1 & 0x02) > 0);
                bool antenna3IsDisabled = ((bandSettings_1 & 0x04) > 0);
                bool antenna4IsDisabled = ((bandSettings_1 & 0x08) > 0);

                bool overRangeIsTriggered = ((rxData[rxpt++] & 0x01) > 0);

                measurementDatumPoint.BandSettings[bandIndex] = new BandSettings()
                {
                    CenterFrequency_kHz = centerFrequency_kHz,
                    BandWidth = bandwidth,
                    LnaEnabledState = lnaEnabled,
                    Attenuation = attenuation,
                    Antenna1 = AntennaStates.Parse(antenna1IsDisabled),
                    Antenna2 = AntennaStates.Parse(antenna2IsDisabled),
                    Antenna3 = AntennaStates.Parse(antenna3IsDisabled),
                    Antenna4 = AntennaStates.Parse(antenna4IsDisabled),
                    OverRangeIsTriggered = overRangeIsTriggered
                };

                // Raw RMS and peak are unsigned 32-bit values, kept as read whether or not
                // calibration follows.
                measurementDatumPoint.RawDataRms[bandIndex] = ((UInt32)rxData[rxpt++] << 24) + ((UInt32)rxData[rxpt++] << 16) + ((UInt32)rxData[rxpt++] << 8) + rxData[rxpt++];
                measurementDatumPoint.RawDataPeak[bandIndex] = ((UInt32)rxData[rxpt++] << 24) + ((UInt32)rxData[rxpt++] << 16) + ((UInt32)rxData[rxpt++] << 8) + rxData[rxpt++];

                // Without valid calibration data the calibrated arrays are left untouched for this
                // sample, so callers must check validity before using them.
                if (calibrationDataSet.CalibrationDataValid)
                {
                    try
                    {
                        // The calibrator uses the band's frequency, bandwidth index, LNA state and
                        // attenuation to pick calibration values, so those settings must be fully
                        // decoded before this call.
                        double calibratedRms = DataCalibrator.Calibrate(calibrationDataSet, DataTypes.Rms, measurementDatumPoint.RawDataRms[bandIndex], measurementDatumPoint.BandSettings[bandIndex].CenterFrequency_kHz, measurementDatumPoint.BandSettings[bandIndex].BandWidth.Index, measurementDatumPoint.BandSettings[bandIndex].LnaEnabledState, measurementDatumPoint.BandSettings[bandIndex].Attenuation);
                        double calibratedPeak = DataCalibrator.Calibrate(calibrationDataSet, DataTypes.Peak, measurementDatumPoint.RawDataPeak[bandIndex], measurementDatumPoint.BandSettings[bandIndex].CenterFrequency_kHz, measurementDatumPoint.BandSettings[bandIndex].BandWidth.Index, measurementDatumPoint.BandSettings[bandIndex].LnaEnabledState, measurementDatumPoint.BandSettings[bandIndex].Attenuation);

                        // Rounds to four decimals with banker's rounding, so a value exactly
                        // halfway goes to the even fourth digit rather than always up.
                        measurementDatumPoint.CalibratedDataRms[bandIndex] = Math.Round(calibratedRms, 4, MidpointRounding.ToEven);
                        measurementDatumPoint.CalibratedDataPeak[bandIndex] = Math.Round(calibratedPeak, 4, MidpointRounding.ToEven);
                    }
                    catch (Exception Ex)
                    {
                        // Any calibration failure aborts the whole sample with a display
                        // exception, even though earlier bands already hold calibrated values.
                        throw new SyriroUtilities.DisplayMessage_Exception(Ex.Message + "\n\n" + Ex.StackTrace);
                    }
                }
            }
        }
        
        /// <summary>
        /// Reads the list of stored measurement sessions: a 32-bit count, capped at 500, then per
        /// session a 32-bit ID, a 32-bit point count, start and end timestamps and a 32-bit sample
        /// interval. Sessions are appended to the existing list without clearing it.
        /// </summary>
        public void ParsePacket(byte[] rxData, MeasurementSummaryPacket measurementSummary)
        {
            int rxpt = 0;

            this.VerifyPacketId(this.ParsePacketId(rxData, ref rxpt), PacketIds.MeasurementSummary);

            measurementSummary.NumberOfMeasurementSessions = (rxData[rxpt++] << 24) + (rxData[rxpt++] << 16) + (rxData[rxpt++] << 8) + (rxData[rxpt++]);

            // NOTE: prevent super-long loop execution later on in case of invalid device response
            if (measurementSummary.NumberOfMeasurementSessions > 500)
            {
                // The cap keeps a corrupt count from driving a long loop; values above 500 are
                // rejected before any session is read.
                throw new ReceivedInvalidData_Exceptions("Recevied value is out of range");
            }

            try
            {
                for (int measurementSessionIndex = 0; measurementSessionIndex < measurementSummary.NumberOfMeasurementSessions; measurementSessionIndex++)
                {
                    int id = (rxData[rxpt++] << 24) + (rxData[rxpt++] << 16) + (rxData[rxpt++] << 8) + (rxData[rxpt++]);
                    int n_points = (rxData[rxpt++] << 24) + (rxData[rxpt++] << 16) + (rxData[rxpt++] << 8) + (rxData[rxpt++]);

                    DateTime startTime = DateTime.MinValue;
                    DateTime endTime = DateTime.MinValue;

                    // An unreadable start or end time becomes DateTime.MinValue instead of
                    // failing, so one bad timestamp does not discard the session. The cursor
                    // position after such a failure depends on how far DateTimeProvider.Parse
                    // moved it.
                    try { startTime = DateTimeProvider.Parse(rxData, ref rxpt); }
                    catch { startTime = DateTime.MinValue; }

                    try { endTime = DateTimeProvider.Parse(rxData, ref rxpt); }
                    catch { endTime = DateTime.MinValue; }

                    int sampleInterval_ms = (rxData[rxpt++] << 24) + (rxData[rxpt++] << 16) + (rxData[rxpt++] << 8) + (rxData[rxpt++]);

                    measurementSummary.MeasurementSessions.Add(new MeasurementSessionPacket()
                    {
                        Dataset_ID = id,
                        NumberOfMeasurements = n_points,
                        StartTime = startTime,
                        EndTime = endTime,
                        SampleInterval_ms = sampleInterval_ms
                    });
                }
            }
            catch (Exception Ex)
            {
                // Any other failure, including a reply too short for the stated count, is rethrown
                // for display with the message only; sessions added before the failure remain in
                // the list.
                throw new SyriroUtilities.DisplayMessage_Exception(Ex.Message);
            }
        }
        
        /// <summary>
        /// Reads a band-name list: after the ID, a timestamp, a 4-byte name count and one fixed
        /// 32-byte slot per name. The packet must have exactly the length those sizes imply, so
        /// both trailing and missing bytes are rejected before any name is added.
        /// </summary>
        public void ParsePacket(byte[] rxData, ListOfBandNamesPacket bandNamesList)
        {
            // Four bytes for the packet ID; the layout has no preamble despite the name.
            const int headerPreambleSize = 4;
            const int timestampSize = 8;
            const int numberOfBandNamesSize = 4;
            const int bandNameSize = 32;

            int rxpt = 0;            

            VerifyPacketId(ParsePacketId(rxData, ref rxpt), PacketIds.ListOfBandNames);

            // ensure that packet-size is valid
            if (rxData.Length < headerPreambleSize + timestampSize + numberOfBandNamesSize)
            {
                // Rejects packets too short to hold the ID, timestamp and count: anything under 4
                // + 8 + 4 = 16 bytes.
                throw new PacketHandler_ListOfBandNamesIsInvalidException();
            }

            DateTime timestamp;

            // timestamp
            try
            {
                timestamp = DateTimeProvider.Parse(rxData, ref rxpt);
            }
            catch
            {
                throw new PacketHandler_ListOfBandNamesIsInvalidException();
            }

            // ByteProvider reads the four count bytes at the cursor and advances it by reference.
            int numberOfBandNames = ByteProvider.ConcatenateInt(rxData, ref rxpt, numberOfBandNamesSize);

            // With three names the packet must be exactly 16 + 3 * 32 = 112 bytes long.
            int expectedPacketSize = headerPreambleSize + timestampSize + numberOfBandNamesSize + bandNameSize * numberOfBandNames;
            if (rxData.Length != expectedPacketSize)
            {
                throw new PacketHandler_ListOfBandNamesIsInvalidException();
            }

            // The start time and count are stored only after the size check passes; names are
            // appended to the existing list.
            bandNamesList.StartTime = timestamp;
            bandNamesList.NumberOfBandNames = numberOfBandNames;

            for (int i = 0; i < bandNamesList.NumberOfBandNames; ++i)
            {
                bandNamesList.BandNamesList.Add(ParseSingleBandName(rxData, ref rxpt));
            }
        }

        /// <summary>
        /// Reads one 32-byte slot: characters up to the first '\0' form the name, and the cursor
        /// always moves by the full 32 bytes. A slot holding "ABC" then zeros yields "ABC" and
        /// leaves the cursor at the next slot.
        /// </summary>
        private string ParseSingleBandName(byte[] rxData, ref int rxpt)
        {
            const int MaximumSize = 32;
            var charArray = new List<char>();

            for (int charIndex = 0; charIndex < MaximumSize; charIndex++)
            {
                char c = (char)(rxData[rxpt + charIndex]);

                // Uses a literal '\0' rather than the terminator field used by the status and
                // settings parsers.
                if (c == '\0')
                    break;

                charArray.Add(c);
            }

            rxpt = rxpt + MaximumSize;

            return new string(charArray.ToArray());
        }

        /// <summary>
        /// Reads only the number of stored error logs, a 32-bit big-endian value right after the
        /// ID.
        /// </summary>
        public void ParsePacket(byte[] rxData, ErrorLogReport elr)
        {
            int rxpt = 0;
            this.VerifyPacketId(this.ParsePacketId(rxData, ref rxpt), PacketIds.ErrorLogReport);

            elr.nErrorLogs = (rxData[rxpt++] << 24) + (rxData[rxpt++] << 16) + (rxData[rxpt++] << 8) + rxData[rxpt++];
        }
        
        /// <summary>
        /// Reads one error log after the ID and the ERRORLOG preamble: sequence number, timestamp,
        /// firmware version and revision, four pairs of interrupt flags, then a variable number of
        /// error flag bytes. The target's interrupts must have at least four entries, each with two
        /// flag slots.
        /// </summary>
        public void ParsePacket(byte[] rxData, ErrorLog errorLog)
        {
            int rxpt = 0;
            this.VerifyPacketId(this.ParsePacketId(rxData, ref rxpt), PacketIds.ErrorLog);

            // Verify preamble
            if ((rxData[rxpt++] != (byte)'E') || (rxData[rxpt++] != (byte)'R') || (rxData[rxpt++] != (byte)'R') || (rxData[rxpt++] != (byte)'O') ||
                (rxData[rxpt++] != (byte)'R') || (rxData[rxpt++] != (byte)'L') || (rxData[rxpt++] != (byte)'O') || (rxData[rxpt++] != (byte)'G'))
            {
                throw new SyriroUtilities.ReceivedInvalidPattern_Exceptions("Invalid preamble detected receiving error log!");
            }

            // Error log Sequence Number
            errorLog.sequenceNumber = (rxData[rxpt++] << 24) + (rxData[rxpt++] << 16) + (rxData[rxpt++] << 8) + rxData[rxpt++];

            // Error log Date and Time (Time stamp)
            try
            {
                errorLog.dateTime = DateTimeProvider.Parse(rxData, ref rxpt);
            }
            catch (Exception Ex)
            {
                // As with measurement samples, a bad timestamp rejects the whole log.
                throw new ReceivedInvalidData_Exceptions("Invalid time stamp received in error log packet.\n\nStack Trace:\n" + Ex.Message + "\n\n" + Ex.StackTrace);
            }
            // Firmware version
            errorLog.firmwareVersion = ((rxData[rxpt++] * 256) + rxData[rxpt++]).ToString();
            // Firmware revision
            errorLog.firmwareRevision = ((rxData[rxpt++] * 256) + rxData[rxpt++]).ToString();

            // Custom interrupt flags
            for (int i = 0; i < 4; i++)
            {
                // Each interrupt contributes two 16-bit flag words, so this loop consumes 16 bytes
                // in total.
                errorLog.interrupts[i].flags[0] = (UInt16)((256 * rxData[rxpt++]) + rxData[rxpt++]);
                errorLog.interrupts[i].flags[1] = (UInt16)((256 * rxData[rxpt++]) + rxData[rxpt++]);
            }

            // The error-flag length comes from the packet and is not bounded against the buffer,
            // so the reply must contain that many bytes after it.
            errorLog.nErrorFlagBytes = (rxData[rxpt++] << 24) + (rxData[rxpt++] << 16) + (rxData[rxpt++] << 8) + rxData[rxpt++];

            // Flag bytes are appended to the existing list without clearing it first.
            for (int i = 0; i < errorLog.nErrorFlagBytes; i++)
                errorLog.errorFlags.Add((rxData[rxpt++]));
        }
        
        /// <summary>
        /// Reads the application state after the ID and the APPSTATE preamble: one flags byte
        /// decoded with the shift and mask constants on ApplicationStatus, seven skipped bytes,
        /// then the data-set and datum-point counts as 32-bit values.
        /// </summary>
        public void ParsePacket(byte[] rxData, ApplicationStatus appState)
        {
            int rxpt = 0;

            VerifyPacketId(ParsePacketId(rxData, ref rxpt), PacketIds.ApplicationStatus);

            // Verify preamble
            if ((rxData[rxpt++] != (byte)'A') || (rxData[rxpt++] != (byte)'P') || (rxData[rxpt++] != (byte)'P') || (rxData[rxpt++] != (byte)'S') ||
                (rxData[rxpt++] != (byte)'T') || (rxData[rxpt++] != (byte)'A') || (rxData[rxpt++] != (byte)'T') || (rxData[rxpt++] != (byte)'E'))
            {
                throw new SyriroUtilities.ReceivedInvalidPattern_Exceptions("Invalid preamble detected receiving application state!");
            }

            // Three independent flags share this byte; their bit positions come from the
            // ApplicationStatus constants, so changing those constants changes how every reply is
            // decoded.
            int applicationSettings = rxData[rxpt++];
            appState.NoLoggerSettingsAvailable = ((applicationSettings >> ApplicationStatus.CNoLoggerSettingsAvailableShift) & ApplicationStatus.CNoLoggerSettingsAvailableMask) > 0;
            appState.NoScanSettingsAvailable = ((applicationSettings >> ApplicationStatus.CNoScanSettingsAvailableShift) & ApplicationStatus.CNoScanSettingsAvailableMask) > 0;

            appState.MeasurementIsRunning = (((applicationSettings >> ApplicationStatus.CMeasurementIsRunningShift) & ApplicationStatus.CMeasurementIsRunningMask) > 0);

            // Skips the seven bytes between the flags byte and the first count.
            rxpt += 7;

            appState.NumberOfDataSets = (rxData[rxpt++] << 24) + (rxData[rxpt++] << 16) + (rxData[rxpt++] << 8) + (rxData[rxpt++]);
            appState.NumberOfDatumPoints = (rxData[rxpt++] << 24) + (rxData[rxpt++] << 16) + (rxData[rxpt++] << 8) + (rxData[rxpt++]);
        }

        /// <summary>
        /// An acknowledgement carries no data: the packet ID is the whole message, and a wrong ID
        /// throws.
        /// </summary>
        public void ParsePacketScanRequestAck(byte[] rxData)
        {
            int rxpt = 0;
            this.VerifyPacketId(this.ParsePacketId(rxData, ref rxpt), PacketIds.ScanRequestAcknoledged);
        }

        /// <summary>
        /// Combines four bytes high byte first and looks the value up with PacketIds.Parse; the
        /// cursor moves by four, leaving it on the first payload byte.
        /// </summary>
        private PacketId ParsePacketId(byte[] rxData, ref int rxpt)
        {
            return PacketIds.Parse((rxData[rxpt++] << 24) + (rxData[rxpt++] << 16) + (rxData[rxpt++] << 8) + rxData[rxpt++]);
        }

        /// <summary>
        /// Comparison uses the != operator of PacketId; a mismatch throws with both values in the
        /// message, which stops the calling parser before any field is read.
        /// </summary>
        private void VerifyPacketId(PacketId packetId, PacketId expectedPacketId)
        {
            if (packetId != expectedPacketId)
            {
                throw new PacketHandler_ValidificationException("Received packet ID is invalid: \n\n" +
                    $"Expexted: {expectedPacketId} vs. Received: {packetId} " );
            }
        }
        #endregion

        #region Tx methods

        /// <summary>
        /// Builds the 188-byte system-settings payload in the same order the settings parser reads
        /// it: preamble, 64-byte name, date and time with time options, voltage, current, flags,
        /// padding, com options, SSID length and 32-byte SSID, password length and 63-byte
        /// password, two trailing zeros. The packet ID is not included; SendPacket or Request adds
        /// it.
        /// </summary>
        public byte[] ConcatenatePacket(ExpomRf4SystemSettings systemSettings)
        {
            // 8 + 64 + 8 + 2 + 2 + 1 + 3 + 1 + 1 + 32 + 1 + 63 + 2 = 188 bytes.
            const int txDataBufferSize = 188;
            byte[] txData = new byte[txDataBufferSize];

            int index = 0;

            // Preamble (8 bytes)
            byte[] preamble = System.Text.Encoding.ASCII.GetBytes(systemSettings.Preamble);
            // The preamble is copied at whatever length it encodes to, so everything after it
            // lines up only when it is eight bytes.
            for (int i = 0; i < preamble.Length; i++)
                txData[index++] = preamble[i];

            // Device Name (64 Bytes)
            byte[] deviceName = Configurations.Latin1Encoding.GetBytes(systemSettings.DeviceName);
            // Names longer than 64 bytes are cut off and shorter ones are padded with zero bytes,
            // so the field always takes exactly 64 bytes.
            for (int i = 0; i < 64; i++)
                txData[index++] = (i < deviceName.Length) ? (deviceName[i]) : (byte)0;

            // Time Update Algorithm Options
            { 
                // The year is 16-bit big-endian, then month, day, hour, minute and second one byte
                // each, followed by the time-options byte: eight bytes in total.
                txData[index++] = (byte)((systemSettings.DeviceSystemTime.Year >> 8) & 0xff);
                txData[index++] = (byte)(systemSettings.DeviceSystemTime.Year & 0xff);
                txData[index++] = (byte)(systemSettings.DeviceSystemTime.Month);
                txData[index++] = (byte)(systemSettings.DeviceSystemTime.Day);
                txData[index++] = (byte)(systemSettings.DeviceSystemTime.Hour);
                txData[index++] = (byte)(systemSettings.DeviceSystemTime.Minute);
                txData[index++] = (byte)(systemSettings.DeviceSystemTime.Second);
                txData[index++] = (byte)(systemSettings.TimeOptions);
            }
            
            // Voltage and current
            txData[index++] = (byte)((systemSettings.Voltage_mV >> 8) & 0xff);
            txData[index++] = (byte)(systemSettings.Voltage_mV & 0xff);
            txData[index++] = (byte)((systemSettings.Current_mA >> 8) & 0xff);
            txData[index++] = (byte)(systemSettings.Current_mA & 0xff);

            // GPS and WiFi state
            {
                int gpsState = (systemSettings.GpsIsEnabled) ? (1) : (0);
                int wifiState = (systemSettings.WifiIsEnabled) ? (1) : (0);
                // Packs the two switches into one byte, GPS in bit 0 and WiFi in bit 1: both
                // enabled gives 0x03, only WiFi gives 0x02.
                txData[index++] = (byte)(gpsState | (wifiState << 1));
            }

            // Three zero bytes that the settings parser skips.
            txData[index++] = 0;
            txData[index++] = 0;
            txData[index++] = 0;

            // Individual options
            {
                int updateComOptions = Convert.ToInt32(systemSettings.ShouldUpdateComSettings);
                // Only bit 0 carries the com-update choice; true becomes 0x01.
                txData[index++] = (byte)(updateComOptions & 0x01);
            }

            // SSID Size
            txData[index++] = systemSettings.SsidSize;

            // SSID (32 Bytes)
            byte[] ssidBytes = Configurations.Latin1Encoding.GetBytes(systemSettings.Ssid);
            // The SSID bytes go into the 32-byte field starting at index; unwritten positions stay
            // zero from the new array. index is moved separately afterwards so the next field
            // always starts 32 bytes later.
            for (int i = 0; i < ssidBytes.Length; i++)
                txData[index + i] = ssidBytes[i];

            index += 32;

            // Password size
            txData[index++] = systemSettings.PasswordSize;

            // Password (63 Bytes)
            byte[] PasswordBytes = Configurations.Latin1Encoding.GetBytes(systemSettings.Password);
            // The password is written the same way into its 63-byte field.
            for (int i = 0; i < PasswordBytes.Length; i++)
                txData[index + i] = PasswordBytes[i];

            index += 63;

            // Two trailing zero bytes complete the 188-byte layout.
            txData[index++] = 0;
            txData[index++] = 0;

            return txData;
        }
        
        /// <summary>
        /// Builds the logger-settings payload read back by the measurement-settings parser: an
        /// 8-byte header (interval, band count, measurement type, logger mode, padding) and eight
        /// bytes per band. NumberOfBands sets both the buffer size and the loop, so BandSettings
        /// must hold at least that many entries. With 3 bands the payload is 8 + 24 = 32 bytes.
        /// </summary>
        public byte[] ConcatenatePacket(ILoggerSettings loggerSettings)
        {
            // 32-bit aligned
            byte[] txData = new byte[8 + (loggerSettings.NumberOfBands * 8)];
            int index = 0;

            txData[index++] = (byte)((loggerSettings.SampleInterval_ms >> 24) & 0xff);
            txData[index++] = (byte)((loggerSettings.SampleInterval_ms >> 16) & 0xff);
            txData[index++] = (byte)((loggerSettings.SampleInterval_ms >> 8) & 0xff);
            txData[index++] = (byte)((loggerSettings.SampleInterval_ms) & 0xff);

            // Only the low byte of the band count is sent, so the device sees at most 255 bands.
            txData[index++] = (byte)(loggerSettings.NumberOfBands & 0xff);

            txData[index++] = (byte)loggerSettings.MeasurementType.Index;
            txData[index++] = (byte)loggerSettings.LoggerMode;

            index++; // 16-Bit alignment

            for (int i = 0; i < loggerSettings.NumberOfBands; i++)
            {
                txData[index++] = (byte)((loggerSettings.BandSettings[i].CenterFrequency_kHz >> 24) & 0xff);
                txData[index++] = (byte)((loggerSettings.BandSettings[i].CenterFrequency_kHz >> 16) & 0xff);
                txData[index++] = (byte)((loggerSettings.BandSettings[i].CenterFrequency_kHz >> 8) & 0xff);
                txData[index++] = (byte)((loggerSettings.BandSettings[i].CenterFrequency_kHz) & 0xff);
                txData[index++] = (byte)(loggerSettings.BandSettings[i].BandWidth.Index);

                // Writes the LNA state into bit 0 first and then ORs the attenuation index into
                // bits 1 and 2 of the same byte; index 2 with LNA on gives 0x05. The order matters
                // because the first statement overwrites the byte.
                txData[index] = System.Convert.ToByte(loggerSettings.BandSettings[i].LnaEnabledState.Value);
                txData[index++] |= (byte)(loggerSettings.BandSettings[i].Attenuation.Index << 1);
                
                // Antenna bit values go into bits 0 to 3 for antennas 1 to 4, the same positions
                // the parsers read as disabled flags.
                txData[index++] = (byte)(loggerSettings.BandSettings[i].Antenna1.BitValue | (loggerSettings.BandSettings[i].Antenna2.BitValue << 1)
                                | (loggerSettings.BandSettings[i].Antenna3.BitValue << 2) | (loggerSettings.BandSettings[i].Antenna4.BitValue << 3));

                // The fourth byte of each band is sent as zero; the parser reads that byte as the
                // over-range flag.
                txData[index++] = 0;
            }
            
            return txData;
        }
        
        /// <summary>
        /// Builds a band-name payload without a packet ID: an 8-byte timestamp, a 4-byte count and
        /// one 32-byte slot per name, the same layout the band-name parser expects after the ID.
        /// Two names give 12 + 64 = 76 bytes.
        /// </summary>
        public byte[] ConcatenatePacket(ListOfBandNamesPacket bandNamesPacket)
        {
            const int bandNameSize = 32;
            const int timestampSize = 8;
            const int numberOfBandNamesSize = 4;

            var txData = new byte[timestampSize + numberOfBandNamesSize + bandNamesPacket.NumberOfBandNames * bandNameSize];

            int txpt = 0;
            
            // Writes the timestamp at the start and advances txpt, so the count below is placed
            // right after it.
            DateTimeProvider.Concatenate(bandNamesPacket.StartTime, txData, ref txpt);

            byte[] numberOfBandNames = ByteProvider.Parse(bandNamesPacket.NumberOfBandNames, numberOfBandNamesSize).Value;
            // Insert returns its result through Value, which is assigned back to txData; later
            // inserts must use this returned array.
            txData = ByteProvider.Insert(txData, numberOfBandNames, txpt).Value;

            for (int bandIndex = 0; bandIndex < bandNamesPacket.NumberOfBandNames; ++bandIndex)
            {
                string bandName = bandNamesPacket.BandNamesList[bandIndex];
            
                // Names longer than 32 characters are rejected before encoding; shorter names
                // occupy only the start of their slot.
                if (bandName.Length > bandNameSize)
                {
                    throw new ReceivedInvalidData_Exceptions("Size of band name " + bandName + " exceeds 32 characters!");
                }
            
                byte[] bandNameInBytes = Configurations.Latin1Encoding.GetBytes(bandName);
                // Each name goes at a fixed offset rather than after the previous name: index 2
                // starts at 12 + 2 * 32 = 76, so every name keeps its own 32-byte slot.
                txData = ByteProvider.Insert(txData, bandNameInBytes, timestampSize + numberOfBandNamesSize + bandIndex * bandNameSize).Value;
            }

            return txData;
        }

        /// <summary>
        /// Builds the calibration-table payload in the layout the calibration parser reads: the
        /// preamble, table ID plus one, three padding bytes, device ID, data type, bandwidth, LNA
        /// state, one padding byte, the two 16-bit counts, then frequencies, power levels and the
        /// grid as 4-byte big-endian values. The buffer is always 14640 bytes; unused space at the
        /// end stays zero.
        /// </summary>
        public byte[] ConcatenatePacket(CalibrationTable calibrationTable)
        {
            const int CNumberOfBytes = 14640;
            byte[] txData = new byte[CNumberOfBytes];
            int index = 0;

            // The preamble comes from CalibrationTable.CPreamble; the parser expects the eight
            // characters CALIBDAT.
            byte[] preamble = System.Text.Encoding.ASCII.GetBytes(CalibrationTable.CPreamble);
            for (int i = 0; i < preamble.Length; i++)
                txData[index++] = preamble[i];

            // Converts the zero-based TableId back to the device's one-based numbering;
            // Convert.ToByte throws for values outside 0 to 255 after the addition.
            txData[index++] = System.Convert.ToByte(calibrationTable.TableId + 1);

            index++;
            index++;
            index++;

            txData[index++] = (byte)((calibrationTable.DeviceId >> 24) & 0xff);
            txData[index++] = (byte)((calibrationTable.DeviceId >> 16) & 0xff);
            txData[index++] = (byte)((calibrationTable.DeviceId >> 8) & 0xff);
            txData[index++] = (byte)((calibrationTable.DeviceId) & 0xff);

            txData[index++] = (byte)calibrationTable.DataType.Index;
            txData[index++] = System.Convert.ToByte(calibrationTable.Bandwidth.Index);
            txData[index++] = System.Convert.ToByte(calibrationTable.LnaEnabledState.Value);

            index++;

            // Counts are cast to UInt16 and sent high byte first, matching the parser's 16-bit
            // reads.
            txData[index++] = (byte)(((UInt16)calibrationTable.NumberOfBands >> 8) & 0xff);
            txData[index++] = (byte)(((UInt16)calibrationTable.NumberOfBands) & 0xff);
            txData[index++] = (byte)(((UInt16)calibrationTable.NumberOfPowerLevels >> 8) & 0xff);
            txData[index++] = (byte)(((UInt16)calibrationTable.NumberOfPowerLevels) & 0xff);

            for (int i = 0; i < calibrationTable.NumberOfBands; i++)
            {
                txData[index++] = (byte)((calibrationTable.CalibrationFrequencies_kHz[i] >> 24) & 0xff);
                txData[index++] = (byte)((calibrationTable.CalibrationFrequencies_kHz[i] >> 16) & 0xff);
                txData[index++] = (byte)((calibrationTable.CalibrationFrequencies_kHz[i] >> 8) & 0xff);
                txData[index++] = (byte)((calibrationTable.CalibrationFrequencies_kHz[i]) & 0xff);
            }

            for (int i = 0; i < calibrationTable.NumberOfPowerLevels; i++)
            {
                // Scales V/m to units of 1/10000 and truncates toward zero: 1.23456 becomes 12345.
                // The parser divides by 10000 again.
                int powerLevel = (int)(calibrationTable.PowerLevels_Vm[i] * 10000);
                txData[index++] = (byte)((powerLevel >> 24) & 0xff);
                txData[index++] = (byte)((powerLevel >> 16) & 0xff);
                txData[index++] = (byte)((powerLevel >> 8) & 0xff);
                txData[index++] = (byte)((powerLevel) & 0xff);
            }

            // Power-level-major order, matching the parser: all bands for power level 0 first,
            // then all bands for level 1, and so on.
            for (int j = 0; j < calibrationTable.NumberOfPowerLevels; j++)
            {
                for (int i = 0; i < calibrationTable.NumberOfBands; i++)
                {
                    txData[index++] = (byte)((calibrationTable.Entries[i, j] >> 24) & 0xff);
                    txData[index++] = (byte)((calibrationTable.Entries[i, j] >> 16) & 0xff);
                    txData[index++] = (byte)((calibrationTable.Entries[i, j] >> 8) & 0xff);
                    txData[index++] = (byte)((calibrationTable.Entries[i, j]) & 0xff);
                }
            }

            // Checks that the bytes written end on a 4-byte boundary.
            if (index % 4 != 0) throw new Exception("Packet Handler - Concatenating generic packet: provided data doesn't match 32-bit alignment");

            return txData;
        }

        /// <summary>
        /// A 4-byte request naming one calibration table, converted to the device's one-based
        /// numbering with three zero padding bytes; table 0 is sent as 01 00 00 00.
        /// </summary>
        public byte[] ConcatenatePacket(CalibrationDataRequest calibrationDataRequest)
        {
            const int CNumberOfBytes = 4;
            byte[] txData = new byte[CNumberOfBytes];
            int index = 0;

            txData[index++] = (byte)(calibrationDataRequest.tableID + 1);
            txData[index++] = 0x00;
            txData[index++] = 0x00;
            txData[index++] = 0x00;

            return txData;
        }
        
        /// <summary>
        /// Sends only the low byte of the measurement type index, padded to four bytes.
        /// </summary>
        public byte[] ConcatenatePacket(MeasurementType measurementType)
        {
            const int CNumberOfBytes = 4;
            byte[] txData = new byte[CNumberOfBytes];
            int index = 0;

            txData[index++] = (byte)(measurementType.Index & 0xff);
            txData[index++] = 0x00;
            txData[index++] = 0x00;
            txData[index++] = 0x00;

            return txData;
        }

        /// <summary>
        /// Packs the data-set ID and the number of sets as two 16-bit big-endian values; higher
        /// bits are dropped, so an ID of 300 becomes 0x01 0x2C.
        /// </summary>
        public byte[] ConcatenatePacket(RequestSpecificDataSet requestSpecificDataSet)
        {
            const int CNumberOfBytes = 4;
            byte[] txData = new byte[CNumberOfBytes];
            int index = 0;

            txData[index++] = (byte)((requestSpecificDataSet.data_set_id >> 8) & 0xff);
            txData[index++] = (byte)(requestSpecificDataSet.data_set_id & 0xff);
            txData[index++] = (byte)((requestSpecificDataSet.n_data_sets >> 8) & 0xff);
            txData[index++] = (byte)(requestSpecificDataSet.n_data_sets & 0xff);

            return txData;
        }
        
        /// <summary>
        /// Sends the retry value as a single byte through Convert.ToByte, then three zero padding
        /// bytes.
        /// </summary>
        public byte[] ConcatenatePacket(RequestSample requestSample)
        {
            const int CNumberOfBytes = 4;
            byte[] txData = new byte[CNumberOfBytes];
            int index = 0;

            txData[index++] = System.Convert.ToByte(requestSample.retry);
            txData[index++] = 0;
            txData[index++] = 0;
            txData[index++] = 0;

            return txData;
        }
        
        /// <summary>
        /// Allocates eight bytes but writes only the 32-bit command, high byte first; the last four
        /// bytes stay zero.
        /// </summary>
        public byte[] ConcatenatePacket(ErrorLogRequestCmd errorLogRequestCmd)
        {
            const int CNumberOfBytes = 8;
            byte[] txData = new byte[CNumberOfBytes];
            int index = 0;
          
            txData[index++] = (byte)((errorLogRequestCmd.cmd >> 24) & 0xff);
            txData[index++] = (byte)((errorLogRequestCmd.cmd >> 16) & 0xff);
            txData[index++] = (byte)((errorLogRequestCmd.cmd >> 8) & 0xff);
            txData[index++] = (byte)((errorLogRequestCmd.cmd) & 0xff);

            return txData;
        }
        #endregion
    }
}
