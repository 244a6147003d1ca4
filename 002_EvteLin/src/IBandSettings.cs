namespace EvteLin
{
   /// <summary>
   /// "BandSettings" описывает пользовательский интерфейс для отдельных параметров полосы. «BandSettings» является сбором
   /// нескольких параметров полосы. Класс отслеживает активность полосы, состояние LNA, ослабление, ширину полосы и типы данных.
   /// Что используются классы перечисления, а затем «Attenuations», «Bandwidths» и «DataTypes», которые предусмотрены, чтобы
   /// включить создание типа перечисления класса. В дополнение к описанному внутренние перечисления класса, помимо
   /// фактического типа параметров полосы, предоставляющего объекты класса, выполняйте преобразования текста для интерфейса
   /// пользователя. Общая особенность этих объектов класса - функция «Clone ()», которая необходима, чтобы избежать передачи
   /// ссылок объекта как указателя вместо фактической копии объекта. Названия групп и частот диапазонов NV (жесткая версия)
   /// и NH (мягкая версия) доступны от «BandNameCenterFrequencies».
   /// </summary>
   public interface IBandSettings
   {
      /// <summary>
      /// Clone exists so that callers can take an independent copy rather than share one settings
      /// instance.
      /// </summary>
      string BandName { get; set; }
      int CenterFrequency_kHz { get; set; }
      LnaEnabledState LnaEnabledState { get; set; }
      Attenuation Attenuation { get; set; }
      Bandwidth BandWidth { get; set; }
      bool OverRangeIsTriggered { get; set; }
      Antenna Antenna1 { get; set; }
      Antenna Antenna2 { get; set; }
      Antenna Antenna3 { get; set; }
      Antenna Antenna4 { get; set; }
      /// <summary>
      /// Should return a copy that shares no mutable state with the source.
      /// </summary>
      IBandSettings Clone();
   }
}
