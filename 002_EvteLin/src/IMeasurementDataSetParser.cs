namespace EvteLin
{
   /// <summary>
   /// Writes a measurement data set to the CSV file content and reads it back.
   /// </summary>
   public interface IMeasurementDataSetParser : IFileExtensions
   {
      IMeasurementDataSet ParseFile( string fileData );
      string ConcatenateFileContent( MeasurementType measurementType, IMeasurementDataSet measurementDataSet, bool useCalibratedData, bool developerMode, string utlityReleaseVersionNumber );
   }
}
