/*
 * Holds one set of measurement parameters (validity flag, sample interval, band count and per-band
 * settings), tagged with a settings-type id and a logger mode. The two ParseMeasurementType
 * overloads convert between the three settings-type names and their numeric ids in both
 * directions.
 */
using System.Collections.Generic;
using System;
using EvteLin;

namespace ExpoMRF4Utility
{
    public class MeasurementSettings
    {
        public const string LOGGER_SETTINGS = "Logger Settings";
        public const string LOGGER_DEFAULT_SETTINGS = "Logger Default Settings";
        public const string SCAN_SETTINGS = "Scan Settings";
        public const uint LOGGER_SETTINGS_ID = 0;
        public const uint LOGGER_DEFAULT_SETTINGS_ID = 1;
        public const uint SCAN_SETTINGS_ID = 2;
        /// <summary>
        /// Equals the count of settings-type ids 0 to 2, so it is not itself a valid type id.
        /// </summary>
        public const uint N_SETTINGS_ID = 3;
        public const uint NORMAL = 0;
        public const uint CALIBRATION = 1;
        /// <summary>
        /// Equals the count of logger modes NORMAL and CALIBRATION.
        /// </summary>
        public const uint N_LOGGER_MODES = 2;
        public bool isDataValid;
        public uint sample_interval_ms;
        /// <summary>
        /// Nothing here keeps this in step with bandSettings.Count.
        /// </summary>
        public uint numberOfbands;
        public List<IBandSettings> bandSettings;

        public uint measurementSettingsTypeId;
        public uint loggerMode;
        
        /// <summary>
        /// A new instance starts invalid, with an empty band list, typed as logger settings in
        /// normal mode.
        /// </summary>
        public MeasurementSettings()
        {
            isDataValid = false;
            bandSettings = new List<IBandSettings>();
            measurementSettingsTypeId = LOGGER_SETTINGS_ID;
            loggerMode = NORMAL;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "Scan Settings" gives 2. Any other string,
        /// including null, throws ArgumentException.
        /// </summary>
        public uint ParseMeasurementType(string measurementType)
        {
            if(measurementType == LOGGER_SETTINGS)
            {
                return LOGGER_SETTINGS_ID;
            }
            else if(measurementType == LOGGER_DEFAULT_SETTINGS)
            {
                return LOGGER_DEFAULT_SETTINGS_ID;
            }
            else if(measurementType == SCAN_SETTINGS)
            {
                return SCAN_SETTINGS_ID;
            }
            else
            {
                throw new ArgumentException("Signal Sensitivity: Unknown preamp state");
            }
        }

        /// <summary>
        /// This is the inverse mapping, so 2 gives "Scan Settings". Ids 3 and above throw.
        /// </summary>
        public string ParseMeasurementType(uint measurementType)
        {
            if(measurementType == LOGGER_SETTINGS_ID)
            {
                return LOGGER_SETTINGS;
            }
            else if(measurementType == LOGGER_DEFAULT_SETTINGS_ID)
            {
                return LOGGER_DEFAULT_SETTINGS;
            }
            else if(measurementType == SCAN_SETTINGS_ID)
            {
                return SCAN_SETTINGS;
            }
            else
            {
                throw new ArgumentException("Signal Sensitivity: Unknown preamp state");
            }
        }
    }
}
