namespace EvteLin
{
   /// <summary>
   /// Writes logger settings to the settings file content and reads them back.
   /// </summary>
   public interface ILoggerSettingsParser : IFileExtensions
   {
      string ConcatenateFile( ILoggerSettings loggerSettings, bool developerMode );
      string GenerateFileName( MeasurementType measurementType );
      ILoggerSettings ParseFile( string fileData );
   }
}
