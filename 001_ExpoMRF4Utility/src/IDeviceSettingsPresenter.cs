using System.Windows.Forms;
using EvteLin;

namespace ExpoMRF4Utility
{
   /// <summary>
   /// Fills the band list of the device settings window.
   /// </summary>
   public interface IDeviceSettingsPresenter
   {
      void FillBandListView( ILoggerSettings loggerSettings, bool developerMode, ListView BandListView );
   }
}
