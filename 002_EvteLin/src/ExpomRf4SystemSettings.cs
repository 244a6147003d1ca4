/*
 * Holds one device's system settings: name, clock, power readings, GPS and Wi-Fi switches and
 * Wi-Fi credentials. It also fixes field sizes and pairs each flag with a shift and mask.
 */
using System;


namespace EvteLin
{
    public class ExpomRf4SystemSettings
    {
        public const int CPreambleSize = 8;
        public const int CDeviceNameSize = 64;
        public const int CSsidMaxSize = 32;
        public const int CPasswordMaxSize = 63;

        /// <summary>
        /// Every mask is 0x01, so each flag is a single bit at its shift. GPS and Wi-Fi use shifts
        /// 0 and 1, so they can share one byte.
        /// </summary>
        public const byte CTimeOptionsSyncTimeShift = 0;
        public const byte CTimeOptionsSyncTimeMask = 0x01;

        public const byte CGpsIsEnabledShift = 0;
        public const byte CGpsIsEnabledMask = 0x01;

        public const byte CWifiIsEnabledShift = 1;
        public const byte CWifiIsEnabledMask = 0x01;

        public const byte CShouldUpdateComSettingsShift = 0;
        public const byte CShouldUpdateComSettingsMask = 0x01;

        public string Preamble { get; }
        public string DeviceName { get; set; }
        public DateTime DeviceSystemTime { get; set; }

        public byte TimeOptions { get; set; }
        public int Voltage_mV { get; set; }
        public int Current_mA { get; set; }

        public bool GpsIsEnabled { get; set; }
        public bool WifiIsEnabled { get; set; }
        public bool ShouldUpdateComSettings { get; set; }

        public string Ssid { get; set; }
        /// <summary>
        /// Ssid must be set before this is read, because a null Ssid throws here. The cast keeps
        /// only the low byte of the length, and CSsidMaxSize is 32.
        /// </summary>
        public byte SsidSize => (byte)Ssid.Length;

        public string Password { get; set; }
        public byte PasswordSize => (byte)Password.Length;


        public ExpomRf4SystemSettings()
        {
            // The preamble is exactly CPreambleSize (8) characters long.
            Preamble = "SYSSETTS"; // Do not change! 
        }
    }
}
