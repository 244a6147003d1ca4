namespace EvteLin
{
   /// <summary>
   /// Интерфейс "IDataPowerSwitcher" определяет все соединения, необходимые для перемещения режима системы EXPOM-RF4
   /// между режимом данных (благодаря порту USB II) и режимом мощности (для зарядки аккумулятора, которая способствует
   /// автономной работе).
   /// </summary>
   public interface IDataPowerSwitcher
   {
      /// <summary>
      /// Callers should check this before switching modes.
      /// </summary>
      bool IsAvailable { get; }
      /// <summary>
      /// Intended to be called before SwitchToData or SwitchToPower.
      /// </summary>
      void InitializeConnection();
      void SwitchToData();
      void SwitchToPower();
   }
}
