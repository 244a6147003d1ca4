using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteLin
{
    /// <summary>
    /// Turns per-band measurement series into totals and six-minute averages. Rounding, when
    /// requested, happens per value after the root-sum-square or mean, never before.
    /// </summary>
    public static class DataInterpreter
    {
        #region Web App

        /// <summary>
        /// Computes the device's total (rounded) RMS values over all bands (1 through n).
        /// </summary>
        /// <param name="valuesPerBand"> List of band-wise emissions value. </param>
        /// <param name="decimalsPrecision"> Number of digits for rounding. </param>
        /// <returns> Total RMS values rounded to the specified number of digits. </returns>
        public static double[] ComputeTotalForBands(List<double[]> valuesPerBand, int? decimalsPrecision = null)
        {
            if (decimalsPrecision != null)
            {
                // Math.Round only accepts 0 to 15 digits, so the range is checked up front to
                // throw a library exception instead of ArgumentOutOfRangeException.
                if (decimalsPrecision < 0 || decimalsPrecision > 15)
                {
                    throw new DataInterpreterException("Rounding digits must be between 0 and 15, inclusive.");
                }
            }

            // The first band's length sets the output length. An empty list throws from First(),
            // and a shorter band throws IndexOutOfRange at values[i].
            var totalRootSquareSumOverAllBands = new double[valuesPerBand.First().Length];

            for (var i = 0; i < totalRootSquareSumOverAllBands.Length; i++)
            {
                double valuesForView;

                // Combines the i-th value of every band as sqrt(sum of squares). For example,
                // bands of 3 and 4 give a total of 5.
                valuesForView = RootSquareSum(valuesPerBand.Select(values => values[i]).ToArray());

                if (decimalsPrecision != null)
                {
                    valuesForView = Math.Round(valuesForView, decimalsPrecision.Value);
                }

                totalRootSquareSumOverAllBands[i] = valuesForView;
            }

            return totalRootSquareSumOverAllBands;
        }

        /// <summary>
        /// An empty input yields 0, since the sum of nothing is 0.
        /// </summary>
        private static double RootSquareSum(double[] valuesToSumUp)
        {
            return Math.Sqrt(valuesToSumUp.Select(x => Math.Pow(x, 2)).Sum());
        }

        /// <summary>
        /// Computes the six-minute average for the provided measurement data set and band.
        /// </summary>
        /// <param name="measurementDataSet"> Four-antenna measurement data. </param>
        /// <param name="bandIndex"> Index of the band for which the average should be computed. </param>
        /// <param name="decimalsPrecision"> Number of digits computed values should be rounded to. Optional. </param>
        /// <returns> List of six-minute average values. Result will be 0 if the measurement data set does not contain 
        ///     data of at least six minutes. </returns>
        public static double[] ComputeSixMinuteAverageForBand(IMeasurementDataSet measurementDataSet, int bandIndex, int? decimalsPrecision = null)
        {
            // A null result covers sessions under six minutes and sessions with no logger sample
            // six minutes in. Both return a single zero value.
            var firstDatumIndex = FirstValidDatumIndex(measurementDataSet);
            if (firstDatumIndex == null)
            {
                return new double[1];
            }

            // The rounding check follows the early return, so a bad digit count is not reported
            // for sessions that are too short.
            if (decimalsPrecision != null)
            {
                if (decimalsPrecision < 0 || decimalsPrecision > 15)
                {
                    throw new DataInterpreterException("Rounding digits must be between 0 and 15, inclusive.");
                }
            }

            // Length is based on the logger samples alone, not on TotalNumberOfSamples, which
            // includes scan samples; so the last window ends at the last logger sample.
            var sixMinuteAverageResult = new double[measurementDataSet.LoggerDataSet.Count - (int)firstDatumIndex];

            for (var i = 0; i < sixMinuteAverageResult.Length; i++)
            {
                // Window i starts at sample i, not at firstDatumIndex, so result[0] covers the
                // first six minutes of data.
                var sixMinuteAvgPerDatumPoint = SixMinuteAverage(measurementDataSet, i, bandIndex);
                if (decimalsPrecision != null)
                {
                    sixMinuteAvgPerDatumPoint = Math.Round(sixMinuteAvgPerDatumPoint, decimalsPrecision.Value);
                }

                sixMinuteAverageResult[i] = sixMinuteAvgPerDatumPoint;
            }

            return sixMinuteAverageResult;
        }

        /// <summary>
        /// Returns the index of the first logger sample at least six minutes after StartTime, or
        /// null if none exists.
        /// </summary>
        private static int? FirstValidDatumIndex(IMeasurementDataSet measurementDataSet)
        {
            var startTime = measurementDataSet.StartTime;
            var duration = measurementDataSet.StopTime - startTime;

            if (duration < TimeSpan.FromMinutes(6))
            {
                return null;
            }

            var sixMinutesInSeconds = TimeSpan.FromMinutes(6).TotalSeconds;

            for (var i = 0; i < measurementDataSet.TotalNumberOfSamples; i++)
            {
                // The loop runs over TotalNumberOfSamples but indexes only logger data. This check
                // stops it from running past the logger list.
                if (i == measurementDataSet.LoggerDataSet.Count)
                {
                    return null;
                }

                var currentElapsedTime = (measurementDataSet.LoggerDataSet[i].DateTime - startTime).TotalSeconds;
                // Rounding to whole seconds lets a sample at 359.6 s count as six minutes.
                currentElapsedTime = Math.Round(currentElapsedTime);

                if (currentElapsedTime >= sixMinutesInSeconds)
                {
                    return i;
                }
            }

            return null;
        }

        private static double SixMinuteAverage(IMeasurementDataSet measurementDataSet, int startIndex, int bandIndex)
        {
            var rootMeanSquareTotal = 0.0;
            var numberOfSamplesSixMinuteAverage = NumberOfSamplesSixMinuteAverage(measurementDataSet);

            // The window may run past the end of the logger data. The break below then ends it
            // early, but the divisor still counts the full window size.
            for (var i = startIndex; i < startIndex + numberOfSamplesSixMinuteAverage; i++)
            {
                if (i == measurementDataSet.LoggerDataSet.Count)
                {
                    break;
                }

                // Calibrated values are used once calibration exists, raw RMS values otherwise.
                // This must match RmsValuesPerBand so totals and averages stay comparable.
                rootMeanSquareTotal += measurementDataSet.CalibrationHasBeenComputed
                    ? Math.Pow(measurementDataSet.LoggerDataSet[i].CalibratedDataRms[bandIndex], 2)
                    : Math.Pow(measurementDataSet.LoggerDataSet[i].RawDataRms[bandIndex], 2);
            }

            // This is an RMS over the window: sqrt(mean of squares).
            return Math.Sqrt(rootMeanSquareTotal / numberOfSamplesSixMinuteAverage);
        }

        /// <summary>
        /// Window size in samples, counting both endpoints. For example, a 1000 ms interval gives
        /// 360 + 1 = 361 samples, and a 7000 ms interval gives floor(51.4) = 51, plus 2, for 53.
        /// </summary>
        private static int NumberOfSamplesSixMinuteAverage(IMeasurementDataSet measurementDataSet)
        {
            var wholeSamples = (int)Math.Floor(TimeSpan.FromMinutes(6).Ticks / (double)TimeSpan.FromMilliseconds(measurementDataSet.SampleInterval_ms).Ticks);
            var isDivisible = TimeSpan.FromMinutes(6).TotalMilliseconds % measurementDataSet.SampleInterval_ms == 0;

            // When the window does not divide evenly, one extra sample is added so the window
            // still spans the full six minutes.
            return wholeSamples + (isDivisible ? 1 : 2);
        }
        #endregion
    }
    public class DataInterpreterException : Exception
    {
        public DataInterpreterException() { }

        public DataInterpreterException(string message) : base(message) { }
    }
}
