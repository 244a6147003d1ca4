using System;

namespace EvteLin
{
    /// <summary>
    /// Snapshot of the device status. The shift and mask pairs below give each flag's bit position.
    /// </summary>
    public class ExpomRf4SystemStatus
    {
        public const int GPS_ENABLE__SHIFT = 0;
        public const int GPS_ENABLE__MASK = 0x01;

        public const int WIFI_CONNECTED_SHIFT = 0;
        public const int WIFI_CONNECTED_MASK = 0x01;

        /// <summary>
        /// Opaque value, kept only so it can be passed through.
        /// </summary>
        public uint Reserved;                       // Device specific data - can not be interpretet 
        
        public string deviceName;                   // Current name of the Device
        public int MinorRelease;                    // Minor Release Number of the device software.
        public int MajorRelease;                    // Major Release Number of the device software
        public byte[] HWrelease;
        public int InstalledOptions;
        
        /// <summary>
        /// Hours of operation under permanent power.
        /// </summary>
        public double Hrs_of_operation;             // Hourse it is under permanent power. 
        /// <summary>
        /// Number of marker button presses.
        /// </summary>
        public int MarkerButton_PressCounter;       // Number of pressed power bottom-presses. 
        public DateTime DeviceSystemTime;           // Current Device System Time

        public int Battery_SOC;                     // Battery state of charge
        public int BatteryVoltage_mV;               // Battery voltage in mV
        
        public bool gps_enabled;                    // True if the GPS of the device is enabled.
        /// <summary>
        /// Currently a placeholder value.
        /// </summary>
        public byte USB_Status;                     // For now a dummary variable 
        public double Temperature_degC;             // Device board temperature 
       
        public int GPS_status;                      // GPS Status
        public int GPS_fix;                         // Number of received GPS fixes
        /// <summary>
        /// Two characters of satellite count as sent by the device, not a number.
        /// </summary>
        public char[] GPS_Nsat;                     // Current Number of GPS satellites
       
        public bool wifiConnected;                  // true if the device is connected to WIFI
        public int WiFI_SSID_size;
        
        public string WiFi_connected_SSID;          // SSID string
        public int n_samples;                       // Number of Logger  samples

        public DateTime LastCalibrationDate;        // Last calibration date 

        public ExpomRf4SystemStatus()
        {
            HWrelease = new byte[4];
            GPS_Nsat = new char[2];
            // -1 means no release has been read yet. Real releases are never negative.
            MinorRelease = -1;
            MajorRelease = -1;
        }
    }
}
