/*
 * A request payload whose single flag, retry, starts false on construction.
 */
using System.Diagnostics.CodeAnalysis;

namespace EvteLin
{
   [ExcludeFromCodeCoverage]
   public class RequestSample
   {
      public bool retry;

      public RequestSample()
      {
         retry = false;
      }
   }
}
