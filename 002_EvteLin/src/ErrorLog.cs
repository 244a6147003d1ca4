/*
 * Models an error log entry with header fields, a flat list of error flag bytes, and one
 * Interrupts record for each interrupt level, each record holding two 16-bit flag words.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace EvteLin
{
   [ExcludeFromCodeCoverage]
   public class Interrupts
   {
      public List<UInt16> flags;
      public Interrupts()
      {
         // The two slots start at zero, so indexes 0 and 1 are valid from construction; these
         // match the values of INT_GROUP and INT_REQUEST.
         flags = new List<UInt16>() { 0, 0};
      }
   }

   [ExcludeFromCodeCoverage]
   public class ErrorLog
   {
      public const int LEVEL_0 = 0;
      public const int LEVEL_1 = 1;
      public const int LEVEL_2 = 2;
      public const int LEVEL_3 = 3;
      public const int INT_GROUP = 0;
      public const int INT_REQUEST = 1;
      public const int N_INT_LEVELS = 4;

      public int sequenceNumber;
      public DateTime dateTime;
      public string firmwareVersion;
      public string firmwareRevision;
      public List<Interrupts> interrupts;

      public int nErrorFlagBytes;
      public List<byte> errorFlags;

      public ErrorLog()
      {
         errorFlags = new List<byte>();
         interrupts = new List<Interrupts>();
         // Adds N_INT_LEVELS (4) entries so that LEVEL_0 to LEVEL_3 can index interrupts at once,
         // while errorFlags starts empty.
         for( int i = 0; i < N_INT_LEVELS; i++ )
         {
            interrupts.Add( new Interrupts() );
         }
      }
   }
}
