namespace EvteLin
{
   /// <summary>
   /// Reads and writes the logger settings of the device.
   /// </summary>
   public interface ILoggerSettingsManager
   {
      int WriteToDeviceTimeEstimation_ms( int numberOfBands );
      void WriteLoggerSettings( IExpomRf4 expomRf4 );
      ILoggerSettings GetLoggerSettings( MeasurementType measurementType );
   }
}
