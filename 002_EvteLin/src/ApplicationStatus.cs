/*
 * Carries the application's status flags and counters; the flags start false and both counts start
 * at -1 until they are set.
 */
namespace EvteLin
{
    public class ApplicationStatus
    {
        public bool NoLoggerSettingsAvailable { get; set; }
        public bool NoScanSettingsAvailable { get; set; }
        public bool MeasurementIsRunning { get; set; }
        public int NumberOfDatumPoints { get; set; }
        public int NumberOfDataSets { get; set; }


        public ApplicationStatus()
        {
            NoLoggerSettingsAvailable = false;
            NoScanSettingsAvailable = false;
            MeasurementIsRunning = false;
            NumberOfDatumPoints = -1;
            NumberOfDataSets = -1;
        }


        /// <summary>
        /// Each shift and mask pair places one flag in a single bit of a status value, so (status
        /// &gt;&gt; 2) &amp; 0x01 gives the running-measurement flag.
        /// </summary>
        public const int CNoLoggerSettingsAvailableShift = 0x00;
        public const int CNoLoggerSettingsAvailableMask = 0x01;

        public const int CNoScanSettingsAvailableShift = 0x01;
        public const int CNoScanSettingsAvailableMask = 0x01;

        public const int CMeasurementIsRunningShift = 0x02;
        public const int CMeasurementIsRunningMask = 0x01;
    }
}
