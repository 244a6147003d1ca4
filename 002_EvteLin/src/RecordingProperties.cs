/*
 * Holds a recording's settings and builds the file name used for local export and FTP upload from
 * the device name, start time and optional prefix, interfix and suffix. Folder paths are
 * normalised once in the constructor to forward slashes with a trailing slash, and the FTP path
 * also gets a leading slash. FileName stays empty until UpdateFileNameForCurrentTime runs, which
 * also sets CurrentStartTime. The separator objects are read on each call, so changing them
 * affects only later names.
 */
using System;

namespace EvteLin
{
    public class RecordingProperties : IRecordingProperties
    {
        const string _cFolderPathSeparator = "/";
        const string _cAlternativeFolderSeparator = "\\";

        public DateTime CurrentStartTime { get; private set; }
        public int CurrentRecordingDuration_s { get; private set; }
        public string DeviceName { get; private set; } 
        public string FtpDestinationFolder  { get; private set; }
        public string FileNamePrefix { get; private set; }
        public string FileNameInterfix { get; private set; } 
        public string FileNameSuffix { get; private set; }
        public string FileName { get; private set; } = "";
        public string LocalDestinationFolder { get; private set; }

        public StringSeparatorWords StringSeparatorWords { get; set; }
        public StringSeparatorDateTime StringSeparatorDateTime { get; set; }
      

        public RecordingProperties(   
            int currentRecordingDuration_s, 
            string destinationFolder, 
            string deviceName, 
            StringSeparatorWords stringSeparatorWords,
            StringSeparatorDateTime stringSeparatorDateTime, 
            string fileNamePrefix = null, 
            string fileNameInterfix = null, 
            string fileNameSuffix = null, 
            string ftpDestinationFolder = null
            )
        {
            CurrentRecordingDuration_s = currentRecordingDuration_s;
            DeviceName = deviceName;
            StringSeparatorWords = stringSeparatorWords;
            StringSeparatorDateTime = stringSeparatorDateTime;
            // A null FTP folder stays null instead of becoming a path.
            FtpDestinationFolder = FormatFtpFolderPath(ftpDestinationFolder);
            LocalDestinationFolder = FormatFolderPath(destinationFolder);
            FileNamePrefix = fileNamePrefix ?? "";
            FileNameInterfix = fileNameInterfix ?? "";
            FileNameSuffix = fileNameSuffix ?? "";
        }

        private string FormatFtpFolderPath(string ftpFolderPath)
        {
            if(ftpFolderPath == null)
            {
                return ftpFolderPath;
            }
            if(!ftpFolderPath.StartsWith(_cFolderPathSeparator))
            {
                ftpFolderPath = _cFolderPathSeparator + ftpFolderPath;
            }
            return FormatFolderPath(ftpFolderPath);
        }

        private string FormatFolderPath(string folderPath)
        {
            if(folderPath == null)
            {
                return folderPath;
            }
            // Example: data\logs becomes data/logs/, and an FTP folder up becomes /up/ after the
            // leading slash is added.
            folderPath = folderPath.Replace(_cAlternativeFolderSeparator, _cFolderPathSeparator);
            if(!folderPath.EndsWith(_cFolderPathSeparator))
            {
                folderPath += _cFolderPathSeparator;
            }
            return folderPath;
        }

        public void UpdateFileNameForCurrentTime(DateTime now)
        {
            CurrentStartTime = now;
            // HH gives 24-hour time. With colons as the time separator, 14:05:09 and the dash give
            // 14-05-09, and None gives 140509.
            string timeString = CurrentStartTime.ToString("HH:mm:ss").Replace(":", StringSeparatorDateTime.Value);
            // The prefix and its word separator are added only when the prefix is non-empty, so no
            // leading separator appears.
            FileName = FileNamePrefix == "" ? "" : FileNamePrefix + StringSeparatorWords.Value;
            AddBodyToFileName(timeString);
            // The suffix is preceded by the word separator only when present. Example: prefix P
            // and suffix S give P_M1_2024-03-07_14-05-09_S.
            FileName += (FileNameSuffix == "" ? "" : StringSeparatorWords.Value + FileNameSuffix);
        }

        private void AddBodyToFileName(string timeString)
        {
            // Without an interfix the device name comes first; with one, the date leads and the
            // device name goes last.
            if (FileNameInterfix == "")
            {
                AddBodyWithoutInterfix(timeString);
                return;
            }
            AddBodyWithInterfix(timeString);
        }

        private void AddBodyWithoutInterfix(string timeString)
        {
            // Example: device M1 with underscore and dash gives M1_2024-03-07_14-05-09. The year
            // is not padded.
            var dateString = $"{CurrentStartTime.Year}" + StringSeparatorDateTime.Value + DoubleDigit(CurrentStartTime.Month) + StringSeparatorDateTime.Value + DoubleDigit(CurrentStartTime.Day) + StringSeparatorWords.Value + timeString;
            FileName += DeviceName + StringSeparatorWords.Value + dateString;
        }

        private void AddBodyWithInterfix(string timeString)
        {
            var dateString = $"{CurrentStartTime.Year}" + StringSeparatorDateTime.Value + DoubleDigit(CurrentStartTime.Month) + StringSeparatorDateTime.Value + DoubleDigit(CurrentStartTime.Day);
            // Example: device M1, interfix X, underscore and dash give 2024-03-07_X_14-05-09_M1.
            FileName += dateString + StringSeparatorWords.Value + FileNameInterfix + StringSeparatorWords.Value + timeString + StringSeparatorWords.Value + DeviceName;
        }

        private string DoubleDigit(int value)
        {
            // A single-digit value gets a leading zero. Example: month 3 becomes 03, while 12
            // stays 12.
            if(value >= 10)
            {
                return value.ToString();
            }
            return $"0{value}";
        }
    }

    public class StringSeparatorDateTime
    {
        /// <summary>
        /// Each property access builds a new instance, so two reads of Dash are different objects
        /// even though they hold the same Value.
        /// </summary>
        public static StringSeparatorDateTime Dash => new StringSeparatorDateTime("-");
        public static StringSeparatorDateTime None => new StringSeparatorDateTime("");
        public string Value { get; }

        public StringSeparatorDateTime(string value)
        {
            Value = value;
        }

    }

    public class StringSeparatorWords
    {
        /// <summary>
        /// As with the date-time separator, each access returns a new instance, and only Value is
        /// used when building names.
        /// </summary>
        public static StringSeparatorWords Underscore => new StringSeparatorWords("_");
        public static StringSeparatorWords Space => new StringSeparatorWords(" ");
        public string Value { get; }

        public StringSeparatorWords(string value)
        {
            Value = value;
        }
    }
}
