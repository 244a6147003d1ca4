/*
 * Wraps one integer command; the constants give four defined values, 0 to 3, and nothing restricts
 * cmd to them.
 */
using System.Diagnostics.CodeAnalysis;

namespace EvteLin
{
   [ExcludeFromCodeCoverage]
   public class ErrorLogRequestCmd
   {
      public const int GET_READY_FOR_TRANSMITTING_ERROR_LOG = 0;
      public const int TRANSMIT_ERROR_LOG = 1;
      public const int STOP_TRANSMITTING_ERROR_LOG = 2;
      public const int SEND_LATEST_ERROR_LOG = 3;

      public int cmd;
   }
}
