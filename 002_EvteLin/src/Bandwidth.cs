using SyriroUtilities;

namespace EvteLin
{
   /// <summary>
   /// Класс "Bandwidths"описывает перечисление ширины полосы; то есть полосы частот, используемые для измерений в диапазонах.
   /// Он также описывает связанные с ними значения индекса и текста. Перечисление включает текстовое представление "35 MHz"
   /// с соответствующим значением целочисленного типа "35", вместе с функцией "int -> String" для перевоода в текст на интерфейсе.
   /// </summary>
   public class Bandwidths : ValueEnumerator<Bandwidth, Bandwidths>
   {
      /// <summary>
      /// The arguments are device index, width in MHz and display text.
      /// </summary>
      public static Bandwidth Bandwidth_35MHz => new Bandwidth( 0, 35, "35 MHz" );
      public static Bandwidth Bandwidth_75MHz => new Bandwidth( 1, 75, "75 MHz" );
      public static Bandwidth Bandwidth_100MHz => new Bandwidth( 2, 100, "100 MHz" );

      /// <summary>
      /// Resolves the device index 0 to 2; any other index throws BandSettings_Exceptions.
      /// </summary>
      public static Bandwidth Parse( int index )
      {
         foreach( var bandwidthItem in AllProperties() )
         {
            if( index == bandwidthItem.Index )
               return bandwidthItem;
         }
         throw new BandSettings_Exceptions( $"Bandwidth Parsing: unknown index: {index}." );
      }

      /// <summary>
      /// Matches the display text exactly, for example "75 MHz"; other spellings throw.
      /// </summary>
      public static Bandwidth Parse( string bandwidthText )
      {
         foreach( var bandwidthItem in AllProperties() )
         {
            if( bandwidthText == bandwidthItem.Text )
               return bandwidthItem;
         }
         throw new BandSettings_Exceptions( $"Bandwidth Parsing: unknown band width text {bandwidthText}." );
      }
   }

   /// <summary>
   /// "Bandwidth" является безопасной оберткой перечисления, связанной с пропускной способнотью.
   /// Этот класс явно существует, чтобы можно было назначить экземпляр "Bandwidth". Таким образом,
   /// любые способы фильтрации становится очевидно, например: "bandSettings.bandwidth = Bandwidths.Bandwidth_35MHz",
   /// однозначно отражают, какой тип полосы пропускания присваивается. Конструктор является внутренним и не должен быть
   /// клонирован экземпляр "Bandwidth" должен быть получен через фабрику "Bandwidths".
   /// </summary>
   public struct Bandwidth
   {
      public int Index { get; }
      public int Value_MHz { get; }
      public string Text { get; }


      // Construction
      internal Bandwidth( int index, int value_Mhz, string text )
      {
         Index = index;
         Value_MHz = value_Mhz;
         Text = text;
      }


      // Equality
      public static bool operator ==( Bandwidth lhs, Bandwidth rhs ) { return lhs.Equals( rhs ); }
      public static bool operator !=( Bandwidth lhs, Bandwidth rhs ) { return !lhs.Equals( rhs ); }

      /// <summary>
      /// All three fields must match; a boxed value of another type, or null, compares unequal.
      /// </summary>
      public override bool Equals( object obj )
      {
         if( obj is Bandwidth )
         {
            var other = (Bandwidth)obj;
            return ( Index == other.Index ) &&
                   ( Value_MHz == other.Value_MHz ) &&
                   ( Text == other.Text );
         }
         return false;
      }

      /// <summary>
      /// Hashes the same fields Equals compares, so equal values always hash alike.
      /// </summary>
      public override int GetHashCode()
      {
         var hashCode = 1456712425;
         hashCode = hashCode * -1521134295 + Index.GetHashCode();
         hashCode = hashCode * -1521134295 + Value_MHz.GetHashCode();
         hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode( Text );
         return hashCode;
      }
   }
}
