/*
 * Writes one measurement data set to a local file on a worker thread and reports the outcome
 * through events rather than by throwing. SaveDataAsync runs WriteSingleDataSetToCsv through
 * Task.Run, then raises ExportCompleted on success or passes any exception to ErrorOccured.
 */
using EvteLin;
using System;
using System.Threading.Tasks;

namespace ExpoMRF4Utility
{
    public class LocalDataExporter : IDataExporter, IErrorReportable
    {
        private readonly IMeasurementDataSetParser _measurementDataSetParser;

        public event EventHandler ExportCompleted;
        public event EventHandler<Exception> ErrorOccured;

        public LocalDataExporter(IMeasurementDataSetParser measurementDataSetParser)
        {
            _measurementDataSetParser = measurementDataSetParser;
        }

        public async Task SaveDataAsync(IMeasurementDataSet measurementDataSet, IRecordingProperties recordingProperties, string utlityReleaseVersionNumber)
        {
            try
            {
                await Task.Run(() => WriteSingleDataSetToCsv(measurementDataSet, recordingProperties, utlityReleaseVersionNumber));

                // Raised with null event args, and only once the awaited write has returned
                // without throwing.
                ExportCompleted?.Invoke(this, null);
            }
            catch (Exception ex)
            {
                ErrorOccured?.Invoke(this, ex);
            }
        }

        public void WriteSingleDataSetToCsv(IMeasurementDataSet measurementDataSet,
            IRecordingProperties recordingProperties,
            string utlityReleaseVersionNumber)
        {
            // No separator is inserted, so the folder string must end with its own separator for
            // the file to land inside it.
            var fileName = recordingProperties.LocalDestinationFolder + recordingProperties.FileName;

            try
            {
                // The cast throws InvalidCastException if the parser lacks IFileExtensions; the
                // catch below does not handle it, so it reaches SaveDataAsync's handler.
                WinFormsFileHandler.SaveFile(_measurementDataSetParser.ConcatenateFileContent(MeasurementTypes.Logger, measurementDataSet, true, false, utlityReleaseVersionNumber), fileName, ((IFileExtensions)_measurementDataSetParser).FileExtension);
            }
            catch (MeasurementDataLogFileHandler_Exception)
            {
                // The file-handler exception is replaced by a message meant for the user.
                throw new LongTermRecords_Exceptions("Error while exporting the .csv file. Please check any file issues and retry.");
            }
        }

    }
}
