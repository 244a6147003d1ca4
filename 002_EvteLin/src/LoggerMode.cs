namespace EvteLin
{
   /// <summary>
   /// Mode the logger records in; sent to the device as one byte of the measurement settings.
   /// </summary>
   public enum LoggerMode
   {
      Regular = 0,
      Calibration = 1
   }
}
