/*
 * Reads and writes the recording config as JSON in a file named Config.txt, inside a
 * LongTermRecordings folder under the application's base directory. Loading either reads that
 * fixed name from a given folder or lets the user pick a .txt file in a dialog, and then
 * deserializes it. Saving makes sure the folder exists, serializes the config to JSON and writes
 * Config.txt. IsConfigFilePresentInDefaultLocation returns false for an unwritable folder, a
 * failed load or a null result.
 */
using System;
using System.IO;

namespace ExpoMRF4Utility
{
    public static class RecordingPropertiesConfigFileHandler
    {
        private const string _cConfigFileExtensionFilter = "Text files(*.txt) | *.txt";
        private const string _cConfigFileName = "Config";
        private const string _cConfigFileExtension = ".txt";

        /// <summary>
        /// The trailing backslash is needed because LoadFile and SaveRecordingPropertiesConfig
        /// append the file name by plain string concatenation.
        /// </summary>
        public static string ConfigFileDirectory => AppContext.BaseDirectory + @"LongTermRecordings\";

        public static RecordingPropertiesConfig LoadFile(string directoryPath)
        {
            // The file name is a literal here, while saving builds it from the constants; both
            // give Config.txt.
            string file = WinFormsFileHandler.LoadFile(directoryPath + "Config.txt");
            return WinFormsFileHandler.DeserializeObject<RecordingPropertiesConfig>(file);
        }

        public static RecordingPropertiesConfig LoadFileWithDialog(string directoryPath)
        {
            string file = WinFormsFileHandler.LoadFileWithDialog(_cConfigFileExtension,
                _cConfigFileExtensionFilter, "Please choose a 'Config.txt' file.", directoryPath);

            return WinFormsFileHandler.DeserializeObject<RecordingPropertiesConfig>(file);
        }

        public static bool IsConfigFilePresentInDefaultLocation()
        {
            if (!WinFormsFileHandler.IsDirectoryWritable(ConfigFileDirectory))
                return false;

            try
            {
                if (LoadFile(ConfigFileDirectory) == null)
                    return false;
            }
            catch (Exception)
            {
                //If any exception happens, then this is no valid file
                return false;
            }

            return true;
        }

        public static void SaveFile(string directoryPath, RecordingPropertiesConfig config)
        {
            GenerateRecordingsDirectory(directoryPath);
            SaveRecordingPropertiesConfig(directoryPath, config);
        }

        private static void GenerateRecordingsDirectory(string directoryPath)
        {
            // A writable directory is taken as existing. Otherwise CreateDirectory creates it, and
            // it does nothing if the directory already exists.
            if (WinFormsFileHandler.IsDirectoryWritable(directoryPath))
                return;

            Directory.CreateDirectory(directoryPath);
        }

        private static void SaveRecordingPropertiesConfig(string directoryPath, RecordingPropertiesConfig config)
        {
            var serialization = WinFormsFileHandler.SerializeObjectToJson(config);
            WinFormsFileHandler.SaveFile(serialization, directoryPath + _cConfigFileName,
                _cConfigFileExtension);
        }
        
    }
}
