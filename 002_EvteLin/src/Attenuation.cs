using SyriroUtilities;

namespace EvteLin
{
   /// <summary>
   /// Класс "AntennaStates " описывает перечисление состояния антенны; а именно: активирована / деактивирована.
   /// </summary>
   public class AntennaStates : ValueEnumerator<Antenna, AntennaStates>
   {
      /// <summary>
      /// Value holds the disabled flag, so Enabled carries false and Disabled carries true.
      /// </summary>
      public static Antenna Enabled => new Antenna(false, 0, "Activated");
      public static Antenna Disabled => new Antenna( true, 1, "DEACTIVATED" );

      /// <summary>
      /// The argument is the disabled flag: true resolves to Disabled and false to Enabled.
      /// </summary>
      public static Antenna Parse( bool antennaIsDisabled )
      {
         foreach( var antennaState in AllProperties() )
         {
            if( antennaIsDisabled == antennaState.Value )
               return antennaState;
         }
         throw new System.Exception( $"AntennaState Parsing: no matching value found: {antennaIsDisabled}" );
      }

      /// <summary>
      /// The text match is case-sensitive and must be exact, so only "Activated" and "DEACTIVATED"
      /// resolve.
      /// </summary>
      public static Antenna Parse( string text )
      {
         foreach( var antennaState in AllProperties() )
         {
            if( text == antennaState.Text )
               return antennaState;
         }
         throw new System.Exception( $"AntennaState Parsing: no matching text found: {text}" );
      }
   }

   /// <summary>
   /// Класс "Attenuations" описыват перечисление демпфирующих функций. И включает текстовое представление "0 dB" со связанными
   /// Double значением "0", вместе с функцией "Double -> String" для отображения текста на интерфейсе. Этот класс был
   /// предоставлен, чтобы окончательно реализовать отображение любых значений и текста, которые нужно будет отображать.
   /// Это соотношение затухания, описанное в типе значения Double, является единицей измерения, выраженной в децибелах (dB).
   /// </summary>
   public class Attenuations : ValueEnumerator<Attenuation, Attenuations>
   {
      /// <summary>
      /// The arguments are index, value in dB (negative for attenuation), display text and
      /// calibration factor; the factor doubles with each 6 dB step: 1, 2, 4, 8.
      /// </summary>
      public static Attenuation Attenuation_0dB => new Attenuation( 0, 0, "0 dB" ,1);
      public static Attenuation Attenuation_6dB => new Attenuation( 1, -6, "6 dB", 2 );
      public static Attenuation Attenuation_12dB => new Attenuation( 2, -12, "12 dB", 4 );
      public static Attenuation Attenuation_18dB => new Attenuation( 3, -18, "18 dB", 8 );

      /// <summary>
      /// Resolves the device index 0 to 3; any other index throws BandSettings_Exceptions.
      /// </summary>
      public static Attenuation Parse( int index )
      {
         foreach( var attenuation in AllProperties() )
         {
            if( index == attenuation.Index )
               return attenuation;
         }
         throw new BandSettings_Exceptions( $"Attenuation Parsing: unknown index: {index}." );
      }

      /// <summary>
      /// Matches the display text exactly, for example "12 dB"; other spellings throw.
      /// </summary>
      public static Attenuation Parse( string text )
      {
         foreach( var attenuation in AllProperties() )
         {
            if( text == attenuation.Text )
               return attenuation;
         }
         throw new BandSettings_Exceptions( $"Attenuation Parsing: unknown text: {text}." );
      }
   }

   /// <summary>
   /// "Attenuation" является безопасной оберткой перечисления, связанной с состояниями демпфирования.
   /// Этот класс явно существует, чтобы можно было назначить экземпляр "Attenuation". Таким образом,
   /// любые способы фильтрации станут очевидными, например: "bandSettings.attenuation = Attenuations.Attenuation_0dB",
   /// однозначно отражают, какой тип затухания присваивается. Конструктор является внутренним и не должен быть
   /// клонирован экземпляр "Attenuation" должен быть получен через фабрику "Attenuations".
   /// </summary>
   public struct Attenuation
   {
      public int Index { get; }
      /// <summary>
      /// Negative for any non-zero attenuation, for example -18 for the 18 dB setting.
      /// </summary>
      public int Value_dB { get; }
      public string Text { get; }
      /// <summary>
      /// Коэффициент калибровки для форм волны IPWR
      /// </summary>
      public float CalibrationFactor { get; }


      // Construction
      internal Attenuation( int index, int value_dB, string text, float calibrationFactor )
      {
         Index = index;
         Value_dB = value_dB;
         Text = text;
         CalibrationFactor = calibrationFactor;
      }


      // Equality
      public static bool operator ==( Attenuation lhs, Attenuation rhs ) { return lhs.Equals( rhs ); }
      public static bool operator !=( Attenuation lhs, Attenuation rhs ) { return !lhs.Equals( rhs ); }

      /// <summary>
      /// Compares Index, Value_dB and Text; a boxed value of another type, or null, compares
      /// unequal.
      /// </summary>
      public override bool Equals( object obj )
      {
         if( obj is Attenuation )
         {
            var other = (Attenuation)obj;
            return ( Index == other.Index ) &&
                   ( Value_dB == other.Value_dB ) &&
                   ( Text == other.Text );
         }
         return false;
      }

      /// <summary>
      /// Hashes the same three fields Equals compares, so equal values always hash alike.
      /// </summary>
      public override int GetHashCode()
      {
         var hashCode = -1877887446;
         hashCode = hashCode * -1521134295 + Index.GetHashCode();
         hashCode = hashCode * -1521134295 + Value_dB.GetHashCode();
         hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode( Text );
         return hashCode;
      }
   }
}
