using System;
using SyriroUtilities;


namespace EvteLin
{
   /// <summary>
   /// Класс "DataTypes" описывает перечисление различных типов данных; в настоящее время этого достаточно, чтобы для начала
   /// иметь представление о типе данных, который будет создан. Помимо фактического типа данных в виде перечисления,
   /// передаваемые объекты класса выполняют и текстовое преобразование для интерфейса пользователя. Включает перечисляемые
   /// действительные типы данных "RMS", "PEAK" и "6min AVG". В функция "int -> String" включена для фактического преобразования
   /// из собственного интервального представления в адекватное текстовое представление.
   /// </summary>
   public class DataTypes : ValueEnumerator<DataType, DataTypes>
   {
      /// <summary>
      /// The index is what the device uses; the text is for display.
      /// </summary>
      public static DataType Rms => new DataType( 0, "RMS" );
      public static DataType Peak => new DataType( 1, "PEAK" );
      public static DataType SixMinuteAverage => new DataType( 2, "6min AVG" );

      /// <summary>
      /// Resolves the device index 0 to 2; any other index throws BandSettings_Exceptions.
      /// </summary>
      public static DataType Parse( int index )
      {
         foreach( var dataType in AllProperties() )
         {
            if( index == dataType.Index )
               return dataType;
         }
         throw new BandSettings_Exceptions( $"DataType Parsing: unknown index: {index}." );
      }

      /// <summary>
      /// The text match is exact, so "6min AVG" must keep its spacing and case.
      /// </summary>
      public static DataType Parse( string text )
      {
         foreach( var dataType in AllProperties() )
         {
            if( text == dataType.Text )
               return dataType;
         }
         throw new BandSettings_Exceptions( $"DataType Parsing: unknown text: {text}." );
      }
   }

   /// <summary>
   /// "DataType" является безопасной оберткой перечисления, связанной с типами данных. Этот класс явно существует,
   /// чтобы можно было назначить экземпляр "DataType". Таким образом, любые способы фильтрации становится очевидно,
   /// например: "bandSettings.dataType? = DataTypes.Rms", однозначно отражают, какое назначается типизация данных.
   /// Конструктор является внутренним и не должен быть клонирован экземпляр "DataType" должен быть получен через фабрику "DataTypes".
   /// </summary>
   public struct DataType
   {
      public int Index { get; }
      public string Text { get; }


      // Construction
      internal DataType( int index, string text )
      {
         Index = index;
         Text = text;
      }

      // Equality
      public static bool operator ==( DataType lhs, DataType rhs ) { return lhs.Equals( rhs ); }
      public static bool operator !=( DataType lhs, DataType rhs ) { return !lhs.Equals( rhs ); }

      /// <summary>
      /// Compares Index and Text; a boxed value of another type, or null, compares unequal.
      /// </summary>
      public override bool Equals( object obj )
      {
         if( obj is DataType )
         {
            var other = (DataType)obj;
            return ( Index == other.Index ) &&
                   ( Text == other.Text );
         }
         return false;
      }

      /// <summary>
      /// Combines the same two fields Equals compares.
      /// </summary>
      public override int GetHashCode() { return HashCode.Combine( Index, Text ); }
   }
}
