using System;
using System.Collections.Generic;

namespace EvteLin
{
   /// <summary>
   /// One recorded session of the EXPOM-RF4: logger and scan samples with their band settings.
   /// </summary>
   public interface IMeasurementDataSet
   {
      int DeviceId { get; }
      string DeviceName { get; }
      MeasurementId Id { get; }
      DateTime StartTime { get; }
      DateTime StopTime { get; }
      double SampleInterval_ms { get; }
      List<MeasurementDatumPoint> LoggerDataSet { get; }
      List<MeasurementDatumPoint> ScanDataSet { get; }
      List<IBandSettings> AllLoggerBands { get; }
      List<IBandSettings> AllScanBands { get; }
      double[] LoggerDataTotalRms { get; }
      double[] LoggerDataTotalSixMinAvg { get; }
      bool CalibrationHasBeenComputed { get; set; }
      int TotalNumberOfSamples { get; }

      void AddSample( MeasurementDatumPoint datumPoint );
      void AddBandSettings( List<IBandSettings> bandSettings, MeasurementType measurementType );
      void AddBandNamesToLoggerData( List<string> bandNames );
      /// <summary>
      /// Set CalibrationHasBeenComputed before calling this.
      /// </summary>
      void ComputeLoggerDataTotals();
   }
}
