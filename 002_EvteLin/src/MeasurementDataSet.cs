/*
 * Collects the samples of one session, sorting them by type into logger and scan lists, and keeps
 * the band settings for each type. ComputeLoggerDataTotals builds per-band series of RMS values
 * and of six-minute averages. It combines each series across bands with
 * DataInterpreter.ComputeTotalForBands, rounded to 4 decimals. Calibrated values are used when
 * CalibrationHasBeenComputed is set and raw ones otherwise, so set that flag before computing
 * totals. Identity rests only on device ID and start time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace EvteLin
{
    public class MeasurementDataSet : IMeasurementDataSet
    {
        private const int _cDecimalsPrecision = 4;

        #region Properties

        public int DeviceId { get; }
        public string DeviceName { get; }

        /// <summary>
        /// A new struct is built on each read; it compares equal for the same device and start
        /// time.
        /// </summary>
        public MeasurementId Id => new MeasurementId { DeviceId = DeviceId, StartTime = StartTime };
        public DateTime StartTime { get; }
        public DateTime StopTime { get; }
        public double SampleInterval_ms { get; }
        public List<MeasurementDatumPoint> LoggerDataSet { get; }
        public List<MeasurementDatumPoint> ScanDataSet { get; }
        public List<IBandSettings> AllLoggerBands { get; private set; }
        public List<IBandSettings> AllScanBands { get; private set; }
        public double[] LoggerDataTotalRms { get; private set; }
        public double[] LoggerDataTotalSixMinAvg { get; private set; }
        public bool CalibrationHasBeenComputed { get; set; }
        /// <summary>
        /// Includes scan samples; DataInterpreter uses this count only as a loop bound over logger
        /// samples.
        /// </summary>
        public int TotalNumberOfSamples => LoggerDataSet.Count + ScanDataSet.Count;

        #endregion


        #region C'tors

        public MeasurementDataSet(int deviceId, string deviceName, DateTime startTime, DateTime stopTime, double sampleInterval_ms)
        {
            DeviceId = deviceId;
            DeviceName = deviceName;
            StartTime = startTime;
            StopTime = stopTime;
            SampleInterval_ms = sampleInterval_ms;
            LoggerDataSet = new List<MeasurementDatumPoint>();
            ScanDataSet = new List<MeasurementDatumPoint>();
            LoggerDataTotalRms = null;
            LoggerDataTotalSixMinAvg = null;
            AllLoggerBands = new List<IBandSettings>();
            AllScanBands = new List<IBandSettings>();
            CalibrationHasBeenComputed = false;
        }
        #endregion


        public void AddSample(MeasurementDatumPoint datumPoint)
        {
            // Any type other than Logger, Scanner included, goes into the scan list.
            if (datumPoint.MeasurementType == MeasurementTypes.Logger)
            {
                LoggerDataSet.Add(datumPoint);
            }
            else
            {
                ScanDataSet.Add(datumPoint);
            }
        }
        
        public void AddBandSettings(List<IBandSettings> bandSettings, MeasurementType measurementType)
        {
            // The caller's list is stored itself, not a copy. Types other than Scanner and Logger
            // are ignored.
            if (measurementType == MeasurementTypes.Scanner)
            {
                AllScanBands = bandSettings;
            }
            else if (measurementType == MeasurementTypes.Logger)
            {
                AllLoggerBands = bandSettings;
            }
        }

        public void AddBandNamesToLoggerData(List<string> bandNames)
        {
            // If the counts differ, no band is renamed and nothing reports it.
            if (bandNames.Count != AllLoggerBands.Count)
            {
                return;
            }

            // Select is lazy, so ToList is what forces the assignments; the resulting list is
            // thrown away. The names are written onto the shared band-setting objects.
            _ = AllLoggerBands.Select((band, index) => band.BandName = bandNames[index]).ToList();
        }

        /// <summary>
        /// There must be at least one logger band, since ComputeTotalForBands calls First() on the
        /// per-band list. A session shorter than six minutes gives each band a single zero, so the
        /// six-minute total is [0].
        /// </summary>
        public void ComputeLoggerDataTotals()
        {
            var rmsValuesPerBand = RmsValuesPerBand();
            var sixMinuteAverages = SixMinuteAverages();
            LoggerDataTotalRms = DataInterpreter.ComputeTotalForBands(rmsValuesPerBand, _cDecimalsPrecision);
            LoggerDataTotalSixMinAvg = DataInterpreter.ComputeTotalForBands(sixMinuteAverages, _cDecimalsPrecision);
        }

        private List<double[]> SixMinuteAverages()
        {
            return Enumerable
                .Range(0, AllLoggerBands.Count)
                .Select(index => DataInterpreter.ComputeSixMinuteAverageForBand(this, index, _cDecimalsPrecision))
                .ToList();
        }

        private List<double[]> RmsValuesPerBand()
        {
            // The samples are laid out as [band][sample], so each total is the root of the sum of
            // squares across bands at one sample. For example, band values 3 and 4 give 5.
            var valuesPerBand = Enumerable
                .Range(0, AllLoggerBands.Count)
                .Select(_ => new double[LoggerDataSet.Count])
                .ToList();

            for (var i = 0; i < LoggerDataSet.Count; i++)
            {
                for (var j = 0; j < AllLoggerBands.Count; j++)
                {
                    valuesPerBand[j][i] = CalibrationHasBeenComputed
                        ? LoggerDataSet[i].CalibratedDataRms[j]
                        : LoggerDataSet[i].RawDataRms[j];
                }
            }

            return valuesPerBand;
        }

        #region Debug

        /// <summary>
        /// Samples and other fields are ignored here, to match MeasurementId.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as MeasurementDataSet;
            return other != null &&
                   DeviceId == other.DeviceId &&
                   StartTime == other.StartTime;
        }
        public override int GetHashCode()
        {
            var hashCode = 1100092617;
            hashCode = hashCode * -1521134295 + DeviceId.GetHashCode();
            hashCode = hashCode * -1521134295 + StartTime.GetHashCode();
            return hashCode;
        }
        #endregion
    }
}
