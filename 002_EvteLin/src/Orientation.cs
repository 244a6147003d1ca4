using SyriroUtilities;
using System;


namespace EvteLin
{
   /// <summary>
   /// Класс «Orientations» описывает перечисление enum ориентации; то есть тип геометрического позиционирования
   /// автоматизированного измерительного полотна для системы EXPOM-RF4. Он также описывает связанные
   /// значения ID и текст. Перечисление включает текстовое представление «Pos 2V», а также «Pos 3H» и текстовое
   /// представление «Pos 6H» с соответствующим целочисленным типом значения «0», «1» и «2» соответственно.
   /// </summary>
   public class Orientations : ValueEnumerator<Orientation, Orientations>
   {
      /// <summary>
      /// The arguments are Id and display text; Ids 0 to 2 follow declaration order.
      /// </summary>
      public static Orientation V2 => new Orientation( 0, "Pos 2V" );
      public static Orientation H3 => new Orientation( 1, "Pos 3H" );
      public static Orientation H6 => new Orientation( 2, "Pos 6H" );

      /// <summary>
      /// Counts the properties on every call, so it tracks additions automatically.
      /// </summary>
      public static int Count => AllProperties().Count;

      /// <summary>
      /// Any Id outside the declared ones throws a plain Exception.
      /// </summary>
      public static Orientation Parse( int id )
      {
         foreach( var orientation in AllProperties() )
         {
            if( id == orientation.Id )
               return orientation;
         }
         throw new Exception( $"Orientation Parsing: no matching orientation ID found: {id}" );
      }

      /// <summary>
      /// Only the exact display texts resolve; the match is case-sensitive.
      /// </summary>
      public static Orientation Parse( string text )
      {
         foreach( var orientation in AllProperties() )
         {
            if( text == orientation.Text )
               return orientation;
         }
         throw new Exception( $"Orientation Parsing: no matching orientation text found: {text}" );
      }
   }
}
