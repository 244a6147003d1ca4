/*
 * Collects measurement data sets and, for those carrying logger samples, precomputes a chart-ready
 * LoggerData keyed by data set Id. AddData appends the set, then AddLoggerData finds the sample
 * indexes nearest StartTime and StopTime. It copies that slice into per-band peak and RMS arrays
 * and stores it with per-band six-minute averages. FindLoggerDataFor reads that dictionary back,
 * and Clear empties both collections together so they stay in step.
 */
using System.Collections.Generic;
using System.Linq;
using EvteLin;

namespace ExpoMRF4Utility
{
  public class DataManager : IDataManager
  {
    public List<IMeasurementDataSet> MeasurementDataSets { get; private set; }
    public Dictionary<MeasurementId, LoggerData> LoggerDataDict { get; private set; }

    public DataManager()
    {
      MeasurementDataSets = new List<IMeasurementDataSet>();
      LoggerDataDict = new Dictionary<MeasurementId, LoggerData>();
    }

    public void AddData(IMeasurementDataSet measurementDataSet)
    {
      MeasurementDataSets.Add(measurementDataSet);
      // Logger data is built only for sets with at least one logger sample, so FindLoggerDataFor
      // returns null for the rest.
      if (measurementDataSet.LoggerDataSet.Count > 0)
      {
        AddLoggerData(measurementDataSet);
      }
    }

    private void AddLoggerData(IMeasurementDataSet measurementDataSet)
    {
      // Returns early on an empty set because GetIndexByTime reads LoggerDataSet[0].
      if (measurementDataSet.LoggerDataSet.Count == 0) return;
      const int decimalsPrecision = 3;

      var startIndex = GetIndexByTime(measurementDataSet, measurementDataSet.StartTime);
      var endIndex = GetIndexByTime(measurementDataSet, measurementDataSet.StopTime);
      // Both bounds are inclusive: a start index of 10 and an end index of 19 give 10 samples.
      var numberOfSamples = endIndex - startIndex + 1;
      var numberOfBands = measurementDataSet.AllLoggerBands.Count;
      // One flag covers the whole set: every band and sample takes calibrated values if
      // calibration was computed, otherwise raw ones.
      var hasCalibration = measurementDataSet.CalibrationHasBeenComputed;

      var dateTimes = new System.DateTime[numberOfSamples];
      var peakPerBand = EmptyDataPerBand(numberOfSamples, numberOfBands);
      var rmsPerBand = EmptyDataPerBand(numberOfSamples, numberOfBands);
      var markerFlags = new bool[numberOfSamples];

      for (var sampleIndex = startIndex; sampleIndex < startIndex + numberOfSamples; sampleIndex++)
      {
        var loggerDataPoint = measurementDataSet.LoggerDataSet[sampleIndex];
        // Rebases the slice so the output arrays start at index 0 whatever startIndex is.
        var targetIndex = sampleIndex - startIndex;
        dateTimes[targetIndex] = loggerDataPoint.DateTime;
        markerFlags[targetIndex] = loggerDataPoint.MarkerFlag;

        for (var bandIndex = 0; bandIndex < numberOfBands; bandIndex++)
        {
          peakPerBand[bandIndex][targetIndex] = hasCalibration ? loggerDataPoint.CalibratedDataPeak[bandIndex] : loggerDataPoint.RawDataPeak[bandIndex];
          rmsPerBand[bandIndex][targetIndex] = hasCalibration ? loggerDataPoint.CalibratedDataRms[bandIndex] : loggerDataPoint.RawDataRms[bandIndex];
        }
      }

      // Each band gets its own six-minute average, rounded to three decimals.
      var listOf6MinuteAverageOfEachBand = Enumerable.Range(0, numberOfBands).Select(bandIndex => DataInterpreter.ComputeSixMinuteAverageForBand(measurementDataSet, bandIndex, decimalsPrecision)).ToList();

      // Band names and center frequencies follow AllLoggerBands order, matching the band index of
      // the arrays. Dictionary.Add throws if a set with the same Id was already added, and by then
      // the set is already in MeasurementDataSets.
      LoggerDataDict.Add(measurementDataSet.Id, new LoggerData(peakPerBand, rmsPerBand, listOf6MinuteAverageOfEachBand, measurementDataSet.AllLoggerBands.Select(x => x.BandName).ToList(), measurementDataSet.AllLoggerBands.Select(x => x.CenterFrequency_kHz).ToList(), markerFlags, dateTimes, hasCalibration, numberOfBands, measurementDataSet.StartTime, measurementDataSet.StopTime));
    }

    private static List<double[]> EmptyDataPerBand(int numberOfSamples, int numberOfBands)
    {
      // Returns one zero-filled array per band, each sized to the sample count.
      return Enumerable.Range(0, numberOfBands).Select(_ => new double[numberOfSamples]).ToList();
    }

    public void Clear()
    {
      MeasurementDataSets.Clear();
      LoggerDataDict.Clear();
    }

    public void SortByAscendingStartTime()
    {
      // List.Sort is not stable, so sets sharing a start time may end up in any order.
      MeasurementDataSets.Sort((x, y) => System.DateTime.Compare(x.StartTime, y.StartTime));
    }

    public LoggerData? FindLoggerDataFor(IMeasurementDataSet measurementDataSet)
    {
      if (LoggerDataDict.ContainsKey(measurementDataSet.Id))
      {
        return LoggerDataDict[measurementDataSet.Id];
      }

      return null;
    }

    #region Log Measurements

    /// <summary>
    /// Finds the index for a time in two steps: a guess from elapsed time and sample interval, then
    /// a walk toward the matching sample.
    /// </summary>
    private int GetIndexByTime(IMeasurementDataSet measurementDataSet, System.DateTime dateTimeToBeSearched)
    {
      var timeSpan = (dateTimeToBeSearched - measurementDataSet.LoggerDataSet[0].DateTime);
      var indexOffset = ApproximatelyPredictIndexOffset(measurementDataSet, timeSpan);
      return ApproachExactIndex(measurementDataSet, dateTimeToBeSearched, indexOffset);
    }

    private static int ApproximatelyPredictIndexOffset(IMeasurementDataSet measurementDataSet, System.TimeSpan timeSpan)
    {
      // Example: with a 1000 ms interval and a target 10.4 s after the first sample, 10400 / 1000
      // = 10.4 rounds to 10. Convert.ToInt32 rounds halves to even, so 10.5 also gives 10. The
      // result is then clamped to a valid index.
      var predictedIndexOffset = System.Convert.ToInt32(timeSpan.TotalMilliseconds / measurementDataSet.SampleInterval_ms);

      if (predictedIndexOffset < 0) return 0;
      if (predictedIndexOffset >= measurementDataSet.LoggerDataSet.Count) return measurementDataSet.LoggerDataSet.Count - 1;
      return predictedIndexOffset;
    }

    private static int ApproachExactIndex(IMeasurementDataSet measurementDataSet, System.DateTime dateTimeToBeSearched, int indexOffset)
    {
      // Steps backward while the sample at indexOffset is at least one interval later than the
      // target; a smaller or negative gap ends the loop. In the example above, sample 10 at 10.0 s
      // lies 400 ms before the target, so index 10 is returned unchanged.
      while (DeltaTimeAtLeastInterval(measurementDataSet, dateTimeToBeSearched, indexOffset))
      {
        if (measurementDataSet.LoggerDataSet[indexOffset].DateTime > dateTimeToBeSearched)
        {
          // Stops at the first sample when the target precedes the whole log.
          if (indexOffset == 0) { break; }
          indexOffset--;
        }
        else if (measurementDataSet.LoggerDataSet[indexOffset].DateTime < dateTimeToBeSearched)
        {
          if (indexOffset == measurementDataSet.LoggerDataSet.Count - 1) { break; }
          indexOffset++;
        }
        else
        {
          break;
        }
      }
      return indexOffset;
    }

    private static bool DeltaTimeAtLeastInterval(IMeasurementDataSet measurementDataSet, System.DateTime dateTimeToBeSearched, int indexOffset)
    {
      // The difference is signed: sample time minus target time.
      return (measurementDataSet.LoggerDataSet[indexOffset].DateTime - dateTimeToBeSearched).TotalMilliseconds >= measurementDataSet.SampleInterval_ms;
    }

    #endregion Log Measurements
  }

  /// <summary>
  /// Snapshot of one set's logger slice with get-only properties; each list is indexed by band, and
  /// the peak and RMS arrays by sample.
  /// </summary>
  public struct LoggerData
  {
    public List<double[]> PeakPerBand { get; }
    public List<double[]> RmsPerBand { get; }
    public List<double[]> SixMinuteAveragePerBand { get; }
    public List<string> NamePerBand { get; }
    public List<int> FrequencyPerBand { get; }
    public bool[] MarkerFlags { get; }
    public System.DateTime[] Labels { get; }
    public bool IsCalibrated { get; }
    public int NumberOfBands { get; }
    public System.DateTime StartTime { get; }
    public System.DateTime StopTime { get; }

    public LoggerData(List<double[]> peakPerBand, List<double[]> rmsPerBand, List<double[]> sixMinuteAveragePerBand, List<string> namePerBand, List<int> frequencyPerBand, bool[] markerFlags, System.DateTime[] labels, bool isCalibrated, int numberOfBands, System.DateTime startTime, System.DateTime stopTime)
    {
      PeakPerBand = peakPerBand;
      RmsPerBand = rmsPerBand;
      SixMinuteAveragePerBand = sixMinuteAveragePerBand;
      NamePerBand = namePerBand;
      FrequencyPerBand = frequencyPerBand;
      MarkerFlags = markerFlags;
      Labels = labels;
      IsCalibrated = isCalibrated;
      NumberOfBands = numberOfBands;
      StartTime = startTime;
      StopTime = stopTime;
    }

    /// <summary>
    /// Picks the per-band series for a data type by comparing against the DataTypes values; any
    /// other type throws.
    /// </summary>
    public List<double[]> ValuesForDataType(DataType dataType)
    {
      if (dataType == DataTypes.Rms)
      {
        return RmsPerBand;
      }
      else if (dataType == DataTypes.Peak)
      {
        return PeakPerBand;
      }
      else if (dataType == DataTypes.SixMinuteAverage)
      {
        return SixMinuteAveragePerBand;
      }

      throw new System.Exception("LoggerData: no matching data type found.");
    }
  }
}
