using System;
using System.Globalization;

namespace SyriroUtilities
{
    /// <summary>
    /// The footer closing the files the utility saves. It is two lines (blank lines aside):
    /// "Device Type:&lt;TAB&gt;ExpoM-RF4&lt;TAB&gt;File Structure Release:&lt;TAB&gt;4.0" and
    /// "File Type:&lt;TAB&gt;Measurement Data Log"; the file type stays on the last line.
    /// </summary>
    public static class SyriroFileHeaderFooter
    {
        private const string _cDeviceTypeText = "Device Type:";
        private const string _cReleaseText = "File Structure Release:";
        private const string _cFileTypeText = "File Type:";
        private const int _cNumberOfFooterLines = 2;
        private const string _tab = "\t";

        public static string GenericFooter(string deviceType, string fileType, string release)
        {
            return "\n"
                + _cDeviceTypeText + _tab + deviceType + _tab + _cReleaseText + _tab + release + "\n"
                + _cFileTypeText + _tab + fileType + "\n";
        }

        /// <summary>
        /// Reads major and minor release from the footer among the last two non-empty lines. Files
        /// of the first release carry no footer and give (1, 0).
        /// </summary>
        public static (int, int) GetRelease(string[] nonEmptyLines, string deviceType)
        {
            for (int i = Math.Max(0, nonEmptyLines.Length - _cNumberOfFooterLines); i < nonEmptyLines.Length; i++)
            {
                var cells = nonEmptyLines[i].Split(new[] { _tab[0] }, StringSplitOptions.RemoveEmptyEntries);
                if (cells[0].Trim() != _cDeviceTypeText)
                {
                    continue;
                }

                if (cells[1].Trim() != deviceType)
                {
                    throw new Exception($"The file was saved for the device type \"{cells[1].Trim()}\", not for \"{deviceType}\".");
                }

                var release = cells[3].Trim().Split('.');
                return (int.Parse(release[0], CultureInfo.InvariantCulture), int.Parse(release[1], CultureInfo.InvariantCulture));
            }

            return (1, 0);
        }
    }
}
