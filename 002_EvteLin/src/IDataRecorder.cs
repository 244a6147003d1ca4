using System;
using System.Threading;
using System.Threading.Tasks;


namespace EvteLin
{
   /// <summary>
   /// Интерфейс "IDataRecorder" определяет все соединения, необходимые для ... - по умолчанию ... -
   /// создания обобщённых отчетов из системы EXPOM-RF4. Кроме того, ErrorOccured событие
   /// срабатывает после asynchron(ного / ной) записи (ваниля). «IsDataPowerSwitcherAvailable» показывает
   /// работоспособность независимо от применения класса IPostSwitchable.
   /// </summary>
   public interface IDataRecorder
   {
      bool IsDataPowerSwitcherAvailable { get; }

      /// <summary>
      /// Raised with each data set that becomes available during recording.
      /// </summary>
      event EventHandler<IMeasurementDataSet> DataSetAvailable;
      /// <summary>
      /// The duration is in seconds; the token allows the recording to be stopped early.
      /// </summary>
      Task StartCancellableRecordingAsync( int recordingDuration_s, CancellationToken cancellationToken );
      /// <summary>
      /// Downloads the data set and then clears it from the device, so calling it a second time
      /// will not return the same data.
      /// </summary>
      IMeasurementDataSet DownloadLatestDataSetAndClearDevice();
   }
}
