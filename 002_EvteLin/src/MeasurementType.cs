using SyriroUtilities;
using System;

namespace EvteLin
{
   /// <summary>
   /// Класс "MeasurementTypes" описывает перечисление различных типов измерений.
   /// В настоящее время это достаточно, что бы начать с типа измерений, которые в дальнейшем можно рассматривать.
   /// В дополнение к фактическому типу измерения в качестве перечисления, совместно предоставляемые объекты класса Let
   /// выполняют текстовое преобразование для пользовательского интерфейса. Включает перечисляемые типы отредактированных измерений
   /// «Logger» и «Sacnner». Эти различные типы измерений выполняют функции Do с одним ключом / сбором данных, где
   /// «Logger» по словарю описывает типы измерений для анализа изменений. В следующих версиях этого класса ожидается, что тип
   /// измерения будет сокращен до «Logger». В качестве итогового перечисления, помимо самого текстового представления,
   /// существует текст CSV (Comma Separated Values), используемый для таблиц данных.
   /// </summary>
   public class MeasurementTypes : ValueEnumerator<MeasurementType, MeasurementTypes>
   {
      /// <summary>
      /// The arguments are display text, index and CSV header.
      /// </summary>
      public static MeasurementType Logger => new MeasurementType( "Logger Settings", 0, "LOGGER" );
      /// <summary>
      /// LoggerDefault has an empty CSV header, so Parse("") resolves to this entry.
      /// </summary>
      public static MeasurementType LoggerDefault => new MeasurementType( "Logger Default Settings", 1, "" );
      public static MeasurementType Scanner => new MeasurementType( "Scan Settings", 2, "SCAN" );

      /// <summary>
      /// Resolves index 0 to 2; any other index throws a plain Exception.
      /// </summary>
      public static MeasurementType Parse( int index )
      {
         foreach( var measurementType in AllProperties() )
         {
            if( index == measurementType.Index )
               return measurementType;
         }
         throw new Exception( $"MeasurementType Parsing: no matching index found for '{index}'." );
      }

      /// <summary>
      /// Accepts either the display text or the CSV header, so display texts and headers must stay
      /// distinct across all entries.
      /// </summary>
      public static MeasurementType Parse( string text )
      {
         foreach( var measurementType in AllProperties() )
         {
            if( text == measurementType.Text || text == measurementType.CsvHeader )
               return measurementType;
         }
         throw new Exception( "MeasurementType Parsing: no matching text found for '" + text + "'." );
      }
   }

   /// <summary>
   /// «MeasurementType» является безопасной оберткой перечисления, связанной с данными измерений. Этот класс явно существует,
   /// чтобы можно было назначить экземпляр «MeasurementType». Таким образом, любые способы фильтрации станут очевидными,
   /// такими как: «definedMeasurementSettings.measurementType = MeasurementTypes.Logger», однозначно отражают, какой тип
   /// измерения присваивается. Конструктор является внутренним и не должен быть клонирован, экземпляр «MeasurementType»
   /// должен быть получен через фабрику «MeasurementTypes».
   /// </summary>
   public struct MeasurementType
   {
      public string Text { get; }
      public int Index { get; }
      // CsvHeader (Comma Separated Values - таблицы данных) описывает текст, который может быть использован для этого типа измерения
      // в таблице. Текстовое представление не должно работать, так как оно может содержать разделитель таблицы.
      public string CsvHeader { get; }


      // Construction
      internal MeasurementType( string text, int index, string csvHeader )
      {
         Text = text;
         Index = index;
         CsvHeader = csvHeader;
      }


      // Equality
      public static bool operator ==( MeasurementType lhs, MeasurementType rhs ) { return lhs.Equals( rhs ); }
      public static bool operator !=( MeasurementType lhs, MeasurementType rhs ) { return !lhs.Equals( rhs ); }

      /// <summary>
      /// CsvHeader is not compared, so equality rests on Text and Index only.
      /// </summary>
      public override bool Equals( object obj )
      {
         if( obj is MeasurementType )
         {
            var other = (MeasurementType)obj;
            return ( Text == other.Text ) &&
                   ( Index == other.Index );
         }
         return false;
      }

      /// <summary>
      /// Hashes Text and Index, matching Equals.
      /// </summary>
      public override int GetHashCode()
      {
         var hashCode = -112646055;
         hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode( Text );
         hashCode = hashCode * -1521134295 + Index.GetHashCode();
         return hashCode;
      }
   }
}
