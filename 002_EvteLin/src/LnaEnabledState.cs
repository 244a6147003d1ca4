using SyriroUtilities;
using System;


namespace EvteLin
{
   /// <summary>
   /// Класс "LnaEnabledStates" описывает перечисление LNA-включенных состояний; а именно: включен / выключен.
   /// Он также описывает соответствующее значение «Text», используемое для восприятия пользователем.
   /// Перечисление включает в себя текстовое представление «ON» с соответствующим логическим значением «true»,
   /// а также текстовое представление «OFF» с соответствующим логическим значением «false». Логическое значение LNA-включенных
   /// состояний является FW-бит: 0x0 для LNA выключен; 0x2 для LNA включен.
   /// </summary>
   public class LnaEnabledStates : ValueEnumerator<LnaEnabledState, LnaEnabledStates>
   {
      /// <summary>
      /// Only two states exist, so Parse(bool) always finds a match.
      /// </summary>
      public static LnaEnabledState Enabled => new LnaEnabledState( true, "ON" );
      public static LnaEnabledState Disabled => new LnaEnabledState( false, "OFF" );

      /// <summary>
      /// Always returns Enabled for true and Disabled for false; the exception below is reached
      /// only if the property set changes.
      /// </summary>
      public static LnaEnabledState Parse( bool lnaIsEnabled )
      {
         foreach( var lnaState in AllProperties() )
         {
            if( lnaIsEnabled == lnaState.Value )
               return lnaState;
         }
         throw new Exception( $"LnaEnabledState Parsing: no matching value found: {lnaIsEnabled}" );
      }

      /// <summary>
      /// Only the exact texts "ON" and "OFF" resolve; the match is case-sensitive.
      /// </summary>
      public static LnaEnabledState Parse( string text )
      {
         foreach( var lnaState in AllProperties() )
         {
            if( text == lnaState.Text )
               return lnaState;
         }
         throw new Exception( $"LnaEnabledState Parsing: no matching text found: {text}" );
      }


   }

   /// <summary>
   /// «LnaEnabledState» является безопасной оберткой перечисления, связанной с состояниями LNA.
   /// Этот класс явно существует, чтобы можно было назначить экземпляр «LnaEnabledState».  Таким образом,
   /// любые способы фильтрации станут очевидными, такие как: «bandSettings.lnaEnabled = LnaEnabledStates.Enabled»,
   /// однозначно отражают, какое состояние LNA назначено. Конструктор является внутренним и не должен быть клонирован,
   /// экземпляр «LnaEnabledState» должен быть получен через завод «LnaEnabledStates».
   /// </summary>
   public struct LnaEnabledState
   {
      public bool Value { get; }
      public string Text { get; }


      // Construction
      internal LnaEnabledState( bool value, string text )
      {
         Value = value;
         Text = text;
      }


      // Equality
      public static bool operator ==( LnaEnabledState lhs, LnaEnabledState rhs ) { return lhs.Equals( rhs ); }
      public static bool operator !=( LnaEnabledState lhs, LnaEnabledState rhs ) { return !lhs.Equals( rhs ); }

      /// <summary>
      /// Compares Value and Text; a boxed value of another type, or null, compares unequal.
      /// </summary>
      public override bool Equals( object obj )
      {
         if( obj is LnaEnabledState )
         {
            var other = (LnaEnabledState)obj;
            return ( Value == other.Value ) &&
                   ( Text == other.Text );
         }
         return false;
      }

      /// <summary>
      /// Hashes the same fields Equals compares.
      /// </summary>
      public override int GetHashCode()
      {
         var hashCode = -895659688;
         hashCode = hashCode * -1521134295 + Value.GetHashCode();
         hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode( Text );
         return hashCode;
      }
   }
}
