using System;
using EvteLin;

namespace ExpoMRF4Utility
{
   /// <summary>
   /// Bar chart of the scan data of a measurement data set.
   /// </summary>
   public interface IScanPlot
   {
      double ActualMaxY { get; }

      event EventHandler<double> BarChartMaxValueUpdated;
      event EventHandler<string> CurrentDatumPointInfo;
      event EventHandler MouseLeavesChartArea;

      void ClearPlots();
      void PlotData( IMeasurementDataSet measurementDataSet, DataType dataType, int? selectedScanIndex = null );
      void SetManualAxisYScaling( bool enabled );
      void RescalePlot( double maxValue );
      void ResetZoom();
   }
}
