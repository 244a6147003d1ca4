/*
 * Holds one sample: per-band raw and calibrated RMS and peak values, GPS text in fixed-size char
 * arrays, time, sequence number, temperature, battery readings and a marker flag. Every per-band
 * array has CMaxNumberOfBands (200) entries whatever NumberOfBands is. MeasurementDataSet reads
 * only the indices below its band count.
 */
using System;

namespace EvteLin
{
    public class MeasurementDatumPoint
    {
        public MeasurementType MeasurementType;

        public int NumberOfBands;
        public BandSettings[] BandSettings;

        public uint[] RawDataRms;

        public uint[] RawDataPeak;

        public double[] CalibratedDataPeak;

        public double[] CalibratedDataRms;

        public char[] GpsLatitude = new char[10];
        public char[] GpsLongitude = new char[11];
        public char[] GpsAltitude = new char[5];
        public char[] GpsHdop = new char[5];
        public char[] GpsNumberOfSatellites = new char[2];
        public char[] GpsSpeed = new char[5];
        
        public DateTime DateTime;
        public int SequenceNumber;
        
        public char GpsFixQuality;
        public char GpsFixMode;
        
        /// <summary>
        /// This value stays until the temperature is assigned.
        /// </summary>
        public double Temperature = -99.0;
        
        public int BatteryStateOfCharge;
        public int BatteryVoltage_mV;
        
        public bool MarkerFlag;

        public const int CCalibDataPrecision = 4;

        public const string CMarkerSymbol = "x";
        public const string CNoMarkerSymbol = " ";

        public const int CMaxNumberOfBands = 200;
        public const int CSampleDataStructureSize = 16;
        public const int CGpsFixQualityShift = 0;
        /// <summary>
        /// Fix quality is the low four bits and fix mode is two bits starting at bit 4. For
        /// example, byte 0x23 gives quality 3 and mode 2.
        /// </summary>
        public const byte CGpsFixQualityMask = 0x0F;
        public const int CGpsFixModeShift = 4;
        public const byte CGpsFixModeMask = 0x03;


        public MeasurementDatumPoint()
        {
            BandSettings = new BandSettings[CMaxNumberOfBands];
            RawDataPeak = new uint[CMaxNumberOfBands];
            RawDataRms = new uint[CMaxNumberOfBands];
            CalibratedDataPeak = new double[CMaxNumberOfBands];
            CalibratedDataRms = new double[CMaxNumberOfBands];
        }
    }
}
