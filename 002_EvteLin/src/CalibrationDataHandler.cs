/*
 * Moves calibration tables in both directions. One path serializes a CalibrationTable into a
 * packet and sends it to the device. The other builds a CalibrationTable from a tab-separated text
 * file. The parser expects four "key:value" header lines in a fixed order (device id, bandwidth,
 * preamplifier, type), then one row of frequencies, then one row per power level. Every number is
 * parsed with the culture supplied at construction.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;
using SyriroUtilities;

namespace EvteLin
{
    public class CalibrationDataHandler
    {
        private readonly IExpomPacketHandler _packetHandler;
        /// <summary>
        /// Every Convert/Parse call in the text parser uses this culture, so the decimal separator
        /// of the power levels in the file must match it.
        /// </summary>
        private readonly CultureInfo _dataFormat;

        public CalibrationDataHandler(IExpomPacketHandler packetHandler, CultureInfo cultureInfo)
        {
            _packetHandler = packetHandler;
            _dataFormat = cultureInfo;
        }

        /// <summary>
        /// Any failure in concatenating or sending, including the handler's own exceptions, is
        /// wrapped in a DisplayMessage_Exception with the message and stack trace.
        /// </summary>
        public void DownloadCalibrationTableToDevice(CalibrationTable calibTab)
        {
            try
            {
                // concatenate calibration data to write packet
                var result = _packetHandler.ConcatenatePacket(calibTab);

                // create packet and update table
                _packetHandler.SendPacket(PacketIds.SetCalibrationData.Id, result);
            }
            catch (Exception ex)
            {
                string error = "Exception occurred while trying to store calibration data on the device: \n\n" + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace;
                throw new DisplayMessage_Exception(error);
            }
        }



        public CalibrationTable ExtractCalibrationTableFromText(string FileData)
        {
            char[] SplitKeyValueChars = { ':' };
            char[] SplitNewlineChars = { '\r', '\n' };
            char[] SplitTabChars = { '\t' };
            int count = 0;
            string[] Fields;
            string[] FileLines;
            // Splitting on both '\r' and '\n' with RemoveEmptyEntries parses CRLF and LF files the
            // same way and drops blank lines, so a blank line never counts as a power level.
            FileLines = FileData.Split(SplitNewlineChars, StringSplitOptions.RemoveEmptyEntries);
            CalibrationTable calibrationTable = new CalibrationTable();

            // Only a file with no non-empty lines is rejected here; a file shorter than the header
            // fails later with an IndexOutOfRangeException when a missing line is read.
            if (FileLines.Length <= 0)
            {
                throw new Exception("Calibration Manager - Error: Table is empty");
            }
            else
            {
                //read header and load it to device settings
                Fields = FileLines[count++].Split(SplitKeyValueChars, StringSplitOptions.RemoveEmptyEntries);
                // The key must match exactly, and only Fields[1] is used, so any text after a
                // second ':' is ignored. Convert.ToInt32 with a format provider tolerates
                // surrounding whitespace in the value.
                if (Fields[0] == CalibrationTable.CDeviceIdString)
                {
                    calibrationTable.DeviceId = Convert.ToInt32(Fields[1], _dataFormat);
                }
                else
                {
                    throw new Exception("Calibration Table Header: Device ID not found.");
                }
                Fields = FileLines[count++].Split(SplitKeyValueChars, StringSplitOptions.RemoveEmptyEntries);
                if (Fields[0] == CalibrationTable.CBandWidthString)
                {
                    // Tabs are stripped from the value before parsing because the header lines may
                    // carry tab padding after the colon.
                    calibrationTable.Bandwidth = Bandwidths.Parse(Regex.Replace(Fields[1], @"\t", ""));
                }
                else
                {
                    throw new Exception("Calibration Table Header: Band width not found.");
                }
                Fields = FileLines[count++].Split(SplitKeyValueChars, StringSplitOptions.RemoveEmptyEntries);
                // Only this key has its spaces removed before the comparison, so spacing in the
                // preamplifier key is tolerated while the other keys must match exactly.
                if (Fields[0].Replace(" ", "") == CalibrationTable.CPreamplifierString)
                {
                    calibrationTable.LnaEnabledState = LnaEnabledStates.Parse(Regex.Replace(Fields[1], @"\t", ""));
                }
                else
                {
                    throw new Exception("Calibration Table Header: Preamp parameter not found.");
                }
                Fields = FileLines[count++].Split(SplitKeyValueChars, StringSplitOptions.RemoveEmptyEntries);
                if (Fields[0] == CalibrationTable.CTypeString)
                {
                    calibrationTable.DataType = DataTypes.Parse(Regex.Replace(Fields[1], @"\t", ""));
                }
                else
                {
                    throw new Exception("Calibration Table Header: type parameter not found.");
                }

                // After the four header lines count is 4, and one remaining line is the frequency
                // row, so the rest are power levels. Example: 10 non-empty lines give 10 - 4 - 1 =
                // 5 power levels.
                calibrationTable.NumberOfPowerLevels = FileLines.Length - count - 1;
                if (calibrationTable.NumberOfPowerLevels > CalibrationTable.CMaximumNumberOfPowerLevels)
                {
                    throw new ArgumentOutOfRangeException("Calibration Manager - Error: Too many power levels found");
                }


                // Read frequencies
                Fields = FileLines[count++]
                    .Split(SplitTabChars, StringSplitOptions.RemoveEmptyEntries);
                // The number of tab-separated fields in the frequency row sets NumberOfBands, and
                // that value governs how many entries are read from each later row.
                if (Fields.Length > CalibrationTable.CMaximumNumberOfBands)
                {
                    throw new ArgumentOutOfRangeException("Calibration Manager - Error: Too many bands found.");
                }
                calibrationTable.NumberOfBands = Fields.Length;
                for (int i = 0; i < Fields.Length; i++)
                {
                    calibrationTable.CalibrationFrequencies_kHz[i] = Convert.ToInt32(Fields[i], _dataFormat);
                }

                // Read entries and power levels	
                for (int j = 0; j < calibrationTable.NumberOfPowerLevels; j++)
                {
                    // Each row holds the power level in field 0 (a double) followed by one
                    // unsigned entry per band, stored as Entries[band, level]. A row with fewer
                    // than NumberOfBands + 1 fields throws IndexOutOfRangeException, and extra
                    // fields are ignored.
                    Fields = FileLines[count++]
                        .Split(SplitTabChars, StringSplitOptions.RemoveEmptyEntries);
                    calibrationTable.PowerLevels_Vm[j] =
                        double.Parse(Fields[0], _dataFormat);
                    for (int i = 0; i < calibrationTable.NumberOfBands; i++)
                    {
                        calibrationTable.Entries[i, j] = Convert.ToUInt32(Fields[i + 1], _dataFormat);
                    }
                }
            }
            return calibrationTable;
        }
    }
}
