/*
 * Carries one count, nErrorLogs, as a public field without validation.
 */
using System.Diagnostics.CodeAnalysis;

namespace EvteLin
{
   [ExcludeFromCodeCoverage]
   public class ErrorLogReport
   {
      public int nErrorLogs;
   }
}
