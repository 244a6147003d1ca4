/*
 * Writes and reads the device's system settings. A write builds a new settings packet from the
 * device name, the GPS and WiFi flags and the WiFi credentials, sets TimeOptions to 0 and
 * ShouldUpdateComSettings to false, and sends it. A read requests the settings and parses them
 * into a new object.
 */
using System;
using SyriroUtilities;

namespace EvteLin
{
    public class SystemSettingsManager
    {
        private readonly IExpomPacketHandler _packetHandler;
        /// <summary>
        /// A fixed estimate, independent of the values being written.
        /// </summary>
        public int WriteToDeviceTimeEstimation_ms => 2000;
        
        public SystemSettingsManager(IExpomPacketHandler packetHandler)
        {
           // reference for packethandler
           _packetHandler = packetHandler;
        }

        /// <summary>
        /// Fields not set here are sent with the new object's initial values. TimeOptions is 0
        /// here, whereas SyncTimeManager sets bit 0. Any concatenation or send failure becomes a
        /// DisplayMessage_Exception.
        /// </summary>
        public void WriteSystemSettings(string deviceName, bool gpsChecked, bool wifiChecked, string ssid, string wifiPassword)
        {
			// set values to be transmitted
            var systemSettingsPacket = new ExpomRf4SystemSettings
            {
                DeviceName = deviceName,
                TimeOptions = 0x00,
                GpsIsEnabled = gpsChecked,
                WifiIsEnabled = wifiChecked,
                // other parameters of system settings are not transmitted. these are not supported in release 1.1
                ShouldUpdateComSettings = false,
                Ssid = ssid,
                Password = wifiPassword
            };

            try
            {
                // concatenate packet
                var result = _packetHandler.ConcatenatePacket(systemSettingsPacket);
                
                // rewrite existing packet
                _packetHandler.SendPacket(PacketIds.SetSystemSettings.Id, result);
                
            }
            catch (Exception ex)
            {
                throw new DisplayMessage_Exception("Unknown exception occurred while concatenating system settings packet: \n\n" + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// An invalid pattern becomes a DisplayMessage_Exception and a timeout becomes a plain
        /// Exception. Every other exception propagates unchanged.
        /// </summary>
        public ExpomRf4SystemSettings GetSystemSettings()
        {
            var systemSettings = new ExpomRf4SystemSettings();

            try
            {
                // create packet
                var response = _packetHandler.Request(PacketIds.RequestSystemSettings.Id, null);
                
                // fill data structures
                _packetHandler.ParsePacket(response, systemSettings);
            }
            catch (ReceivedInvalidPattern_Exceptions invalidPatternException)
            {
                throw new DisplayMessage_Exception("Received system settings pattern is invalid: " + invalidPatternException.Message);
            }
            catch (TimeoutException timeoutException)
            {
                throw new Exception("Timeout occurred requesting system status: \n\n" + timeoutException.Message);
            }
            catch (DisplayMessage_Exception)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }

            return systemSettings;
        }


    }
}
