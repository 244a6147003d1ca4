using System;
using System.Threading.Tasks;

namespace EvteLin
{
   /// <summary>
   /// Интерфейс "IDataExporter" определяет универсальный экспорт для данных записи. Класс экспорта по умолчанию
   /// предназначен для ... по умолчанию ... для экспорта в Comma-Separated-Value (csv) данных, все же, после того
   /// как спецификация для фактического формата вывода должна быть зафиксирована, может быть расширена, или даже
   /// добавлены новые классы, чтобы лучше поддерживать потребности пользователя.
   /// </summary>
   public interface IDataExporter
   {
      /// <summary>
      /// Raised once an export finishes.
      /// </summary>
      event EventHandler ExportCompleted;
      /// <summary>
      /// Asynchronous counterpart of WriteSingleDataSetToCsv.
      /// </summary>
      Task SaveDataAsync( IMeasurementDataSet measurementDataSet, IRecordingProperties recordingProperties, string utlityReleaseVersionNumber );
      void WriteSingleDataSetToCsv( IMeasurementDataSet measurementDataSet, IRecordingProperties recordingProperties, string utlityReleaseVersionNumber );
   }
}
