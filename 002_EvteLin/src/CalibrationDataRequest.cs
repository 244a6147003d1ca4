/*
 * Carries one calibration table id as a public field.
 */
using System.Diagnostics.CodeAnalysis;

namespace EvteLin
{
   [ExcludeFromCodeCoverage]
   public class CalibrationDataRequest
   {
      public int tableID;
   }
}
