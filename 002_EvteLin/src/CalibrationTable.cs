/*
 * Holds one calibration table: for each calibration frequency, the raw reading that matches each
 * of a set of field-strength levels in V/m, tagged with device, bandwidth, data type and LNA
 * state. The arrays are sized to the 173-band and 20-level maxima, and NumberOfBands and
 * NumberOfPowerLevels tell how much of that space is in use.
 */
namespace EvteLin
{
    public class CalibrationTable
    {
        public const string CPreamble = "CALIBDAT";

        public const string CDeviceIdString = "Device ID";
        public const string CBandWidthString = "Band Width";
        public const string CPreamplifierString = "Preamp";
        public const string CTypeString = "Type";

        public const int CMaximumNumberOfBands = 173;
        public const int CMaximumNumberOfPowerLevels = 20;

        public int TableId { get; set; }
        public int DeviceId { get; set; }
        public Bandwidth Bandwidth { get; set; }
        public DataType DataType { get; set; }
        public LnaEnabledState LnaEnabledState { get; set; }
        public int NumberOfBands { get; set; }
        public int NumberOfPowerLevels { get; set; }
        public int[] CalibrationFrequencies_kHz { get; }
        public double[] PowerLevels_Vm { get; }
        /// <summary>
        /// Indexed as [band, power level]; DataCalibrator takes the first entry in a row that is at
        /// or above a raw value, so each row is read as rising with level.
        /// </summary>
        public uint[,] Entries { get; }


        public CalibrationTable()
        {
            CalibrationFrequencies_kHz = new int[CMaximumNumberOfBands];
            PowerLevels_Vm = new double[CMaximumNumberOfPowerLevels];
            Entries = new uint[CMaximumNumberOfBands, CMaximumNumberOfPowerLevels];
        }


        public void SetProperties(Bandwidth bandwidth, DataType dataType, LnaEnabledState lnaEnabledState)
        {
            Bandwidth = bandwidth;
            DataType = dataType;
            LnaEnabledState = lnaEnabledState;
        }
    }
}
