using System;


namespace EvteLin
{
   /// <summary>
   /// Интерфейс "IErrorableReportable" определяет обобщённое исключение{ExceptionErr}.
   /// Это событие должно быть инициировано для доработки общего подхода любых возникших отклонений
   /// в случае чувствительного обмена подпрограммами (передача буфера USB, применение ... по-умолчанию и прочее).
   /// Обобщённый класс{п/забр>ExceptionErr) описывает мероприятие которое должно быть принято.
   /// </summary>
   public interface IErrorReportable
   {
      /// <summary>
      /// Reports failures as events instead of throwing across asynchronous or transfer code.
      /// </summary>
      event EventHandler<Exception> ErrorOccured;
   }
}
