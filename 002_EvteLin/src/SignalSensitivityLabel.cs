using SyriroUtilities;
using System;


namespace EvteLin
{
   /// <summary>
   /// Класс «SignalSensitivityLabels» описывает перечисление возможных типов обработки чувствительных сигналов.
   /// Все изменения следует выполнять только после того, как новая концепция цветовой схемы будет окончательно разработана.
   /// Эти текстовые представления используются в настоящее время для преобразования из int-значения в текстовое представление.
   /// </summary>
   public class SignalSensitivityLabels : ValueEnumerator<SignalSensitivityLabel, SignalSensitivityLabels>
   {
      /// <summary>
      /// Text is the only field, so it alone identifies the label and takes part in equality.
      /// </summary>
      public static SignalSensitivityLabel Sensitive => new SignalSensitivityLabel( "Up to 6 V/m" );
      public static SignalSensitivityLabel Normal => new SignalSensitivityLabel( "Up to 20 V/m" );
      public static SignalSensitivityLabel Insensitive => new SignalSensitivityLabel( "Up to 50 V/m" );

      /// <summary>
      /// Only the three exact texts resolve; anything else throws.
      /// </summary>
      public static SignalSensitivityLabel Parse( string text )
      {
         foreach( var signalLabel in AllProperties() )
         {
            if( text == signalLabel.Text )
               return signalLabel;
         }
         throw new Exception( $"SignalSensitivityLabel Parsing: no matching text found: {text}" );
      }
   }

   /// <summary>
   /// «SignalSensitivityLabel» является безопасной оберткой перечисления, связанной с метками.
   /// Этот класс явно существует, чтобы можно было назначить экземпляр «SignalSensitivityLabel».
   /// Таким образом, любые способы фильтрации станут очевидными, такими как: «measurementSettings.sensitivityLabels? [i]
   /// = SignalSensitivityLabels.Normal, однозначно отражают, какая метка чувствительности  присваивается.
   /// Конструктор является внутренним, и перечисления не должны быть клонированы, но фабрикуется
   /// экземпляр «SignalSensitivityLabel» должен быть создан или назначен либо на этапе создения конструктора
   /// в качестве значения по умолчаниюили в какой-то точке позднего цикла жизни в качестве нового экземпляра
   /// по умолчанию.
   /// </summary>
   public struct SignalSensitivityLabel
   {
      public string Text { get; }


      // Construction
      internal SignalSensitivityLabel( string text )
      {
         Text = text;
      }


      // Equality
      public static bool operator ==( SignalSensitivityLabel lhs, SignalSensitivityLabel rhs ) { return lhs.Equals( rhs ); }
      public static bool operator !=( SignalSensitivityLabel lhs, SignalSensitivityLabel rhs ) { return !lhs.Equals( rhs ); }

      /// <summary>
      /// Equality rests on Text alone; a boxed value of another type, or null, compares unequal.
      /// </summary>
      public override bool Equals( object obj )
      {
         if( obj is SignalSensitivityLabel )
         {
            var other = (SignalSensitivityLabel)obj;
            return ( Text == other.Text );
         }
         return false;
      }

      /// <summary>
      /// Hashes Text only, matching Equals.
      /// </summary>
      public override int GetHashCode()
      {
         return 1249999374 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode( Text );
      }
   }
}
