using System.Collections.Generic;

namespace EvteLin
{
   /// <summary>
   /// Класс "PacketId" является безопасной обёрткой для перечисления, связанного с определёнными идентификаторами пакетов.
   /// Этот класс необходим, что бы обеспечить явную буквенную привязку идентификаторов в таких случаях, например,
   /// процесс присвоения: "packet.Id = PacketIds.SystemSettings" однозначно отражает, какое идентификционное
   /// буквенное соответствие предоставлено.
   /// </summary>
   public struct PacketId
   {
      /// <summary>
      /// The numeric identifier sent on the wire.
      /// </summary>
      public int Id { get; }
      /// <summary>
      /// The textual tag; it takes part in equality and hashing, so two values with the same Id but
      /// different tags are unequal.
      /// </summary>
      public string Tag { get; }


      // Construction
      internal PacketId( int id, string tag )
      {
         Id = id;
         Tag = tag;
      }


      // Equality
      public static bool operator ==( PacketId lhs, PacketId rhs ) { return lhs.Equals( rhs ); }
      public static bool operator !=( PacketId lhs, PacketId rhs ) { return !lhs.Equals( rhs ); }

      /// <summary>
      /// A boxed value of any other type, and null, compare unequal.
      /// </summary>
      public override bool Equals( object obj )
      {
         if( obj is PacketId )
         {
            var other = (PacketId)obj;
            return Id == other.Id &&
                   Tag == other.Tag;
         }
         return false;
      }

      /// <summary>
      /// Combines Id and Tag, the same two fields Equals uses, so equal values always hash alike.
      /// </summary>
      public override int GetHashCode()
      {
         var hashCode = 1983247667;
         hashCode = hashCode * -1521134295 + Id.GetHashCode();
         hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode( Tag );
         return hashCode;
      }
   }
}
