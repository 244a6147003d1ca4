using System.Collections.Generic;
using EvteLin;

namespace ExpoMRF4Utility
{
   /// <summary>
   /// Keeps the loaded measurement data sets and the logger data prepared for plotting.
   /// </summary>
   public interface IDataManager
   {
      List<IMeasurementDataSet> MeasurementDataSets { get; }

      void AddData( IMeasurementDataSet measurementDataSet );
      void Clear();
      void SortByAscendingStartTime();
      LoggerData? FindLoggerDataFor( IMeasurementDataSet measurementDataSet );
   }
}
