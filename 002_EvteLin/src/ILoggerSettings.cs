/*
 * Holds the band list, interval and mode of one measurement type, plus the operations that edit
 * and check them.
 */
using System.Collections.Generic;

namespace EvteLin
{
   /// <summary>
   /// Measurement settings of one measurement type: interval, mode and the list of bands.
   /// </summary>
   public interface ILoggerSettings
   {
      List<IBandSettings> BandSettings { get; set; }
      int SampleInterval_ms { get; set; }
      int NumberOfBands { get; }
      MeasurementType MeasurementType { get; set; }
      LoggerMode LoggerMode { get; set; }

      void ClearBandList();
      /// <summary>
      /// Takes a start index and a count, so the removed bands form one consecutive run.
      /// </summary>
      void RemoveSelectedBands( int indexOfFirstSelectedItem, int numberOfSelectedItems );
      /// <summary>
      /// Without an antenna count the calculation assumes 3 active antennas.
      /// </summary>
      int CalculateMinInterval_ms( bool gpsEnabled, int numberOfActiveAntennas = 3 );
      /// <summary>
      /// Both values arrive as text and are converted inside.
      /// </summary>
      void SaveIntervalAndMeasurementType( string measrurmentType, string sampleInterval );
      void UpdateAntennaStates( IEnumerable<int> selectedIndices, IAntennaSelector antennaSelector );
      /// <summary>
      /// Returns the band index after moving by numberOfSteps.
      /// </summary>
      int ChangeBandSettingsIndex( int currentIndex, int numberOfSteps );
      void ValidateIntervalTime( string interval, bool calibrationModeIsChecked, bool gpsIsEnabled );
   }
}
