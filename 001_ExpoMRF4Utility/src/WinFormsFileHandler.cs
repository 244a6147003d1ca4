using Newtonsoft.Json;
using System;
using System.IO;
using System.Windows.Forms;


namespace ExpoMRF4Utility
{
    /// <summary>
    /// Methods to work with saving and loading files
    /// </summary>

    public static class WinFormsFileHandler
    {
        /// <summary>Generic method to desearialize json string to object</summary>        
        public static T DeserializeObject<T>(string jsonFileContent)
        {
            return JsonConvert.DeserializeObject<T>(jsonFileContent);
        }

        /// <summary>Loads a file with FileExtentionFilter based on the fileDestension inlucing the file extension i.e. *.txt</summary>
        public static string LoadFileWithDialog(string fileExtention, string fileExtensionFilter, string title, string initialDirectory = null)
        {            
            using OpenFileDialog openFileDialog = new OpenFileDialog() { Filter = fileExtensionFilter + "| All files (*.*)|*.*", Title = title };
            if (initialDirectory != null)
                openFileDialog.InitialDirectory = initialDirectory;

            // Cancel is reported as an exception, so callers must catch
            // LoadSaveFileCancel_Exception to tell a user abort from a failed load.
            if (openFileDialog.ShowDialog() == DialogResult.Cancel)
                throw new LoadSaveFileCancel_Exception();

            // The dialog filter includes "All files", so the extension is checked again here; the
            // check compares only the end of the name and is case-sensitive.
            if (!openFileDialog.SafeFileName.EndsWith(fileExtention))
                throw new LoadSaveFile_Exception("This is not a " + fileExtention + " file " + "\n\n" + "Loading file cancelled.");

            Cursor.Current = Cursors.WaitCursor;

            return LoadFile(openFileDialog.FileName);
        }

        /// <summary>Loads the given file path </summary>
        public static string LoadFile(string filePath)
        {
            string fileContentString;

            try
            {
                using (var fileReader = new StreamReader(filePath))
                    fileContentString = fileReader.ReadToEnd();
            }
            catch (Exception e)
            {
                // Every read failure is rewrapped as a plain Exception carrying the path and the
                // original message.
                throw new Exception("ERROR LOADING " + "\n\n" + filePath + "\n\nFile might be used by any other program" + "\n\n" + e.Message);
            }

            return fileContentString;
        }

        /// <summary>Saves the fileContent  to the specified file path and file name, name given the file extension i.e. ".json"</summary>
        public static void SaveFile(string fileContent, string filePathAndName, string fileExtention)
        {
            // The writer creates or overwrites the file at the joined path, and is closed even when
            // writing fails.
            using (var fileWriter = new StreamWriter(filePathAndName + fileExtention))
                fileWriter.Write(fileContent);
        }

        /// <summary>Serializes an object to Json, the indented means the object is a nice looking object with line breaks etc</summary>
        public static string SerializeObjectToJson(object input)
        {
            return JsonConvert.SerializeObject(input, Formatting.Indented);
        }

        /// <summary>Gets the file path and file name for a file with the specified file extension i.e. ".txt"</summary>
        public static string GetFilePathAndName(string fileName, string fileExtentionFilter)
        {
            using var fileBrowserDialog = new SaveFileDialog() { AddExtension = true, FileName = fileName, Filter = fileExtentionFilter + "| All files (*.*)|*.*", Title = "Where should the file be saved?" };

            // An empty string signals cancel here, unlike the load and folder dialogs, which
            // throw.
            if (fileBrowserDialog.ShowDialog() == DialogResult.Cancel)
                return "";
            else
                return Path.GetDirectoryName(fileBrowserDialog.FileName) + @"\" + Path.GetFileNameWithoutExtension(fileBrowserDialog.FileName);

        }

        /// <summary>
        /// Show a windows form dialog where the user can browse toa  folder, returns a string with the path to the selected folder
        /// </summary>
        public static string OpenFolderPathWithDialog()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                // A blank selected path is treated the same as cancel.
                if (dialog.ShowDialog() != DialogResult.OK || string.IsNullOrWhiteSpace(dialog.SelectedPath))
                    throw new LoadSaveFileCancel_Exception();

                return dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Checks if a folder is writable by testing if a random file could be written to that folder
        /// </summary>
        public static bool IsDirectoryWritable(string folderPath)
        {
            try
            {
                // File.Create with a one-byte buffer and DeleteOnClose makes a randomly named file
                // that is removed when the stream closes, so a successful create proves write
                // access without leaving anything behind.
                using (FileStream fs = File.Create(
                    Path.Combine(folderPath, 
                    Path.GetRandomFileName()), 
                    1, 
                    FileOptions.DeleteOnClose)
                    ) 
                    return true;
            }
            catch
            { 
                // Any failure, such as a missing folder, denied access or an invalid path, counts
                // as not writable instead of being thrown.
                return false;
            }
        }

        /// <summary>
        /// Generates a file name that can be sued to save files with
        /// </summary>
        public static string GenerateFileNameDate(int deviceId, DateTime dateTime)
        {
            // Fixed-width parts keep names sortable by time, e.g. device 7 at 2021-03-05 09:04:02
            // gives Export_ID7_2021-03-05_090402.
            return "Export_ID" + deviceId.ToString() + "_" + dateTime.Year.ToString("0000") + "-" + dateTime.Month.ToString("00") + "-" + dateTime.Day.ToString("00") + "_" + dateTime.Hour.ToString("00") + dateTime.Minute.ToString("00") + dateTime.Second.ToString("00");
        }
    }

    public class LoadSaveFileCancel_Exception : Exception
    {
        public LoadSaveFileCancel_Exception()
        {
        }
    }

}
