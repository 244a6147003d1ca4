using System;
using EvteLin;

namespace ExpoMRF4Utility
{
   /// <summary>
   /// Shows the logger data of one measurement data set over time.
   /// </summary>
   public interface ITimePlotPresenter
   {
      IMeasurementDataSet MeasurementDataSet { get; set; }

      event EventHandler<string> DisplayCurrentDatumPointInfo;
      event EventHandler<ToolTipEventArgs> DisplayTooltipAtControl;
      event EventHandler MouseLeavesChartArea;
      event EventHandler<string> ShowMessageBox;
      event EventHandler<bool> UseWaitCursor;

      void ClearPlot();
      void EnableControls( bool enabled );
      void DisplayPlot();
      void ResetTimeSelectionControls();
   }
}
