/*
 * Reads and writes tab-separated ExpoM-RF4 measurement logs in both directions. ParseFile walks
 * the lines in a fixed order with one counter: key/value header lines, then a band header that
 * depends on the mode (user mode has one sensitivity line, developer mode has preamp, attenuation
 * and antenna lines), then one row per sample. The release tuple from GetRelease decides which
 * optional lines and columns exist. ConcatenateFileContent writes the same layout: file header,
 * band header, rows with RMS, PEAK and six-minute-average groups, totals, GPS, marker and battery
 * cells, then a footer with file structure release 4.0. Every split drops empty entries, so the
 * writer puts a placeholder into any cell that would otherwise be empty, which keeps column
 * positions stable.
 */
using System;
using System.Globalization;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SyriroUtilities;

namespace EvteLin
{
    public class MeasurementDataSetParser : IMeasurementDataSetParser, IFileExtensions
    {

        /// <summary>
        /// All values are written with this culture, and parsing tries it first; ParseFile may fall
        /// back to the current culture for one file without changing this field.
        /// </summary>
        private readonly CultureInfo _dataFormat;

        /// <summary>
        /// Only user-mode files contain this first cell; ParseFile uses it to choose between the
        /// user-mode and developer-mode layouts.
        /// </summary>
        private const string _cHeaderSensitivityText = "Sensitivity:";

        /// <summary>
        /// Counts the Date&amp;Time and SEQ cells that come before the first band column in the
        /// data description line, and sets the number of tabs written before the first band value
        /// on the other band header lines.
        /// </summary>
        private const int _cDataHeaderBandOffset = 2;

        private const string _cAntenna1Text = "ANT1";
        private const string _cAntenna2Text = "ANT2";
        private const string _cAntenna3Text = "ANT3";
        private const string _cAntenna4Text = "ANT4";

        private const string _tab = "\t";

        /// <summary>
        /// 14 = Date&amp;Time, SEQ, the two total columns and the ten GPS, marker and battery
        /// columns; subtracting it from the data description cell count leaves 3 × band count.
        /// </summary>
        private const int _cNumberOfMetaDataColumns = 14;
        private const int _cNumberOfMetaDataColumnsBeforeV3 = 12; // bevore attenuation antennas
        /// <summary>
        /// There is one column group each for RMS, PEAK and six-minute average, and the band header
        /// lines repeat their per-band values this many times.
        /// </summary>
        private const int _cNumberOfDataTypes = 3;
        /// <summary>
        /// Files older than release 3 have only the RMS and PEAK groups.
        /// </summary>
        private const int _cNumberOfDataTypesBeforeV3 = 2;
        private const string _cDeviceType = "ExpoM-RF4";
        private const string _cFileType = "Measurement Data Log";
        /// <summary>
        /// The footer writes this as "4.0"; parse branches compare the major release against 2, 3
        /// and 4.
        /// </summary>
        private readonly int[] FILE_STRUCTURE_RELEASE = new int[] { 4, 0 };


        /// <summary>
        /// it was chosen to expand the precision of the data to 4 decimals (in 12/2023).
        /// This known precision must be communicated to the Parser() otherwise it would overwrite the format of the input file's measurements data, on next save.
        /// also see: CalibratedPeakRmsDataPrecision
        /// </summary>
        private const int _cDecimalsPrecision = 4; 
        
        /// <summary>
        /// Written into the cells that hold no value (six-minute averages before enough samples,
        /// totals in a scan, the selected antennas of a band with none). Because of this, such
        /// cells are not empty when split with RemoveEmptyEntries.
        /// </summary>
        private const string _cNullChar = "\0";

        /// <summary>
        /// The object which inherits this interface is assumed to have the capability parse measurement data.
        /// This definition belongs to the IParser interface and is constant in the context of this class here: 
        /// at compile time an objects ToString function may be not known (interfaces dont give this guarantee)
        /// https://stackoverflow.com/a/23718776
        /// 
        /// </summary>
        public string FileExtensionFilter
        {
            get { return "ExpoM RF4 Measurement Data(*" + FileExtension + ") | *" + FileExtension; }
        }

        public string FileExtension { get => ".csv"; }

        /// <summary>
        /// Splitting on both characters with RemoveEmptyEntries treats "\r\n" and "\n" endings the
        /// same and drops blank lines, such as the one after the file header, so the line counter
        /// only counts non-blank lines.
        /// </summary>
        private readonly char[] _lineDelimiters = new char[] { '\r', '\n' };

        private readonly char[] _inlineDelimiters = new char[] { _tab.ToCharArray()[0] };

        public MeasurementDataSetParser(CultureInfo cultureInfo)
        {
            _dataFormat = cultureInfo;
        }

        public IMeasurementDataSet ParseFile(
            string fileData)
        {
            // A local copy means that a fallback to CurrentCulture on the start time applies to
            // every later date and number in this file, while _dataFormat stays as set.
            CultureInfo dataFormat = _dataFormat;

            string[] fileLines = fileData.Split(
                _lineDelimiters,
                StringSplitOptions.RemoveEmptyEntries);


            (int, int) release = GetRelease(fileLines);

            string[] currentLineCells;

            // This is the index of the next line to read; each header step advances it by one, and
            // the mode branches advance it by a count that depends on the release.
            int i = 0; //counter variable
            SignalSensitivitySettings sigSettings = new SignalSensitivitySettings();

            currentLineCells = fileLines[i++].Split(
                _inlineDelimiters,
                StringSplitOptions.RemoveEmptyEntries);
            // The first line is "Device ID:" followed by the ID, and the padding tabs the writer
            // adds vanish as empty entries.
            int deviceId = Convert.ToInt32(currentLineCells[1]);

            currentLineCells = fileLines[i++].Split(
                _inlineDelimiters,
                StringSplitOptions.RemoveEmptyEntries);
            // An empty device name leaves no second cell after the split, so a one-cell line gives
            // "".
            string deviceName = (currentLineCells.Length == 2) ? currentLineCells[1] : "";



            DateTime startTime;
            DateTime stopTime;
            try
            {
                currentLineCells = fileLines[i++].Split(
                    _inlineDelimiters,
                    StringSplitOptions.RemoveEmptyEntries);
                // The start time is parsed with the configured culture first and, if that fails
                // for any reason, again with the current culture; whichever culture succeeds is
                // used for the rest of the file.
                try
                {
                    startTime = Convert.ToDateTime(currentLineCells[1], dataFormat);
                }
                catch (Exception)
                // Starting 2023 (utility version > 4.2.0.0), all measurement CSV files feature time stamps in InvariantCulture formats.
                // Prior to 2023, technically, the cultureFormat of the data must be assumed, however theoretically, 
                // the data could have bee generated by a utility run on a PC which had a different culture compared to that one of this PC.
                // If that is the case, then the start time and data/time can still be determined, checking the 8th and 9th value of this file.
                {
                    dataFormat = CultureInfo.CurrentCulture;
                    try
                    {
                        startTime = Convert.ToDateTime(currentLineCells[1], dataFormat);
                    }
                    catch (Exception)
                    {
                        throw new Exception(
                            "Error while loading file: date and time could not be read!" +
                            "\n\nPotential cause: The file you are trying to load has an unknown culture format!\n This can be the case, if the file was generated with an utility release older then 4.2.0.0 while its computer was set to a different culture.");
                    }
                }
                currentLineCells = fileLines[i++].Split(
                    _inlineDelimiters,
                    StringSplitOptions.RemoveEmptyEntries);
                // The stop time uses whichever culture the start time succeeded with.
                stopTime = Convert.ToDateTime(currentLineCells[1], dataFormat);
            }
            catch (FormatException e)
            {
                // Only a FormatException from the stop time ends up here; failures of the start
                // time arrive as the plain Exception thrown above and pass through the general
                // catch.
                throw new Exception("Found invalid date/time format.\n\n" + e.Message);
            }
            catch (Exception e)
            {
                throw e;
            }

            currentLineCells = fileLines[i++].Split(
                _inlineDelimiters,
                StringSplitOptions.RemoveEmptyEntries);
            MeasurementType measurementType = MeasurementTypes.Parse(currentLineCells[1].ToString(dataFormat).Trim('\n'));

            currentLineCells = fileLines[i++].Split(
                _inlineDelimiters,
                StringSplitOptions.RemoveEmptyEntries);
            // This many sample rows follow the band header, and exactly this many are read; fewer
            // rows make the row loop fail.
            int numberOfDatumPoints = Convert.ToInt32(currentLineCells[1], dataFormat);

            currentLineCells = fileLines[i++].Split(
                _inlineDelimiters,
                StringSplitOptions.RemoveEmptyEntries);
            double sampleInterval = 0;
            // The file stores the interval in seconds, so multiplying by 1000 gives milliseconds,
            // e.g. "0.5" → 500, which matches the division by 1000 when writing.
            sampleInterval = Convert.ToDouble(currentLineCells[1], dataFormat) * 1000;

            currentLineCells = fileLines[i++].Split(
                _inlineDelimiters,
                StringSplitOptions.RemoveEmptyEntries);
            // Decides below whether sample cells are read as calibrated doubles or as raw unsigned
            // integers.
            bool calibrationHasBeenComputed = CalibrationDataSet.ParseCalibrationIndicator(currentLineCells[1]);


            // In user-mode files this is the "Sensitivity:" line; in developer-mode files written
            // here it is the "ExpoM-RF Utility:" line.
            currentLineCells = fileLines[i++].Split(
                _inlineDelimiters,
                StringSplitOptions.RemoveEmptyEntries);

            string[] bandNamesLine = null;
            string[] dataHeaderLine, bandWidthLine;
            string[] PreampLine = null;
            string[] AttenuationLine = null;
            string[] SelectedAntennaLine = null;

            List<IBandSettings> bands;

            // Only the writer's non-developer path emits the Sensitivity line, so its presence
            // alone selects the layout.
            if (currentLineCells[0] == _cHeaderSensitivityText) // User Mode file
            {
                // The decoded LNA state and attenuation are given to every band, because a
                // user-mode file carries one sensitivity for all bands.
                sigSettings.SensitivityDecoder(SignalSensitivityLabels.Parse(currentLineCells[1]));

                // Skips one line, which in files written here is the "ExpoM-RF Utility:" line.
                if (release.Item1 >= 4) i++; //Set File Structure Version ... not used in this parser decision

                // Files from release 2 on have a band names line; for older files bandNamesLine
                // stays null and every band name becomes "-".
                if (release.Item1 >= 2) bandNamesLine = fileLines[i++].Split(_inlineDelimiters, StringSplitOptions.RemoveEmptyEntries);

                dataHeaderLine = fileLines[i++].Split(_inlineDelimiters, StringSplitOptions.RemoveEmptyEntries);

                bandWidthLine = fileLines[i++].Split(_inlineDelimiters, StringSplitOptions.RemoveEmptyEntries);

                bands = BandSettingsFromDataHeaderUserMode(dataFormat, bandNamesLine, dataHeaderLine, bandWidthLine,
                    sigSettings.LnaEnabledState, sigSettings.Attenuation, release);
            }
            else // Developer Mode file
            {
                // With no sensitivity line, currentLineCells holds the utility version line; from
                // release 4 it is replaced by the next line, which then serves as the band names
                // line.
                if (release.Item1 >= 4) currentLineCells = fileLines[i++].Split(_inlineDelimiters, StringSplitOptions.RemoveEmptyEntries); //Set File Structure Version ... not used in this parser decision

                if (release.Item1 >= 2)
                {
                    bandNamesLine = currentLineCells;
                    dataHeaderLine = fileLines[i++].Split(_inlineDelimiters, StringSplitOptions.RemoveEmptyEntries);
                } 
                else
                {
                    // Before release 2 there is no band names line, so the line already read is
                    // the data description line.
                    dataHeaderLine = currentLineCells;
                }

                bandWidthLine = fileLines[i++].Split(_inlineDelimiters, StringSplitOptions.RemoveEmptyEntries);

                // The preamp, attenuation and antenna lines must come in this order, the same
                // order GetDataHeaderV2Developer writes them.
                PreampLine = fileLines[i++].Split(_inlineDelimiters, StringSplitOptions.RemoveEmptyEntries);

                AttenuationLine = fileLines[i++].Split(_inlineDelimiters, StringSplitOptions.RemoveEmptyEntries);

                SelectedAntennaLine = fileLines[i++].Split(_inlineDelimiters, StringSplitOptions.RemoveEmptyEntries);

                bands = BandSettingsFromHeaderDeveloperMode(dataFormat, bandNamesLine, dataHeaderLine, bandWidthLine, PreampLine, AttenuationLine, SelectedAntennaLine, release);
            }

            // sampleInterval is already in milliseconds at this point.
            IMeasurementDataSet newDataSet =
                new MeasurementDataSet(deviceId, deviceName, startTime, stopTime, sampleInterval)
                {
                    CalibrationHasBeenComputed = calibrationHasBeenComputed
                };


            //list of frequencies in band settings

            newDataSet.AddBandSettings(bands, measurementType);

            try
            {
                for (int dataLine = 0; dataLine < numberOfDatumPoints; dataLine++)
                {
                    MeasurementDatumPoint newPoint = new MeasurementDatumPoint()
                    {
                        MeasurementType = measurementType
                    };
                    int j = 0;

                    // Row layout: Date&Time, SEQ, N RMS, N PEAK, N six-minute averages, two
                    // totals, seven GPS cells, marker, battery percent and battery millivolts.
                    currentLineCells = fileLines[i++].Split(
                        _inlineDelimiters,
                        StringSplitOptions.RemoveEmptyEntries);

                    // Dates and numbers in rows use the same culture that succeeded for the header
                    // dates.
                    newPoint.DateTime = Convert.ToDateTime(currentLineCells[j++], dataFormat);
                    newPoint.SequenceNumber = Convert.ToInt32(currentLineCells[j++], dataFormat);
                    // ignore the antenna state from here on

                    int numberOfBands = bands.Count;

                    newPoint.NumberOfBands = numberOfBands;

                    // j stays on band k's RMS cell while the PEAK cell is read at j + N; e.g. with
                    // N = 3, band 0 reads columns 2 and 5, and band 2 reads columns 4 and 7.
                    for (int k = 0; k < numberOfBands; k++)
                    {
                        // Each point gets new BandSettings objects copied from the header bands,
                        // so one point's settings are separate objects from other points' and from
                        // the header list.
                        newPoint.BandSettings[k] = new BandSettings()
                        {
                            CenterFrequency_kHz = bands[k].CenterFrequency_kHz,
                            LnaEnabledState = bands[k].LnaEnabledState,
                            Attenuation = bands[k].Attenuation,
                            Antenna1 = bands[k].Antenna1,
                            Antenna2 = bands[k].Antenna2,
                            Antenna3 = bands[k].Antenna3,
                            Antenna4 = bands[k].Antenna4,
                        };

                        if (newDataSet.CalibrationHasBeenComputed)
                        {
                            newPoint.CalibratedDataRms[k] = Convert.ToDouble(currentLineCells[j], dataFormat);
                            newPoint.CalibratedDataPeak[k] = Convert.ToDouble(currentLineCells[j + numberOfBands], dataFormat);
                        }
                        else
                        {
                            newPoint.RawDataRms[k] = Convert.ToUInt32(currentLineCells[j], dataFormat);
                            newPoint.RawDataPeak[k] = Convert.ToUInt32(currentLineCells[j + numberOfBands], dataFormat);
                        }
                        j++;
                    }
                    // After the loop j = 2 + N, and skipping the PEAK group moves it to 2 + 2N.
                    j += numberOfBands;

                    // From release 3, N + 2 more cells are skipped; in files written here these
                    // are the six-minute averages and the two totals, which are not read. With N =
                    // 2 the GpsFixMode cell is then at column 10.
                    if (release.Item1 >= 3)
                    {
                        //RF Switch State (Int) and Calibration indicator (char) at end of the RMS and peak measurements, which were initialized with size = numberOfBands
                        j += numberOfBands + 2;
                    }

                    // The writer stores the GpsFixMode character as its numeric code, so the cell
                    // is parsed as an int and turned back into that char; a non-numeric cell gives
                    // '\0'.
                    newPoint.GpsFixMode = Int32.TryParse(currentLineCells[j++], out int integerValue) ? Convert.ToChar(integerValue, _dataFormat) : _cNullChar.ToCharArray()[0];
                    // GPS text cells are kept as character arrays, and GenerateGpsData writes them
                    // back unchanged.
                    newPoint.GpsLatitude = currentLineCells[j++].ToCharArray();
                    newPoint.GpsLongitude = currentLineCells[j++].ToCharArray();
                    newPoint.GpsAltitude = currentLineCells[j++].ToCharArray();
                    newPoint.GpsHdop = currentLineCells[j++].ToCharArray();
                    newPoint.GpsNumberOfSatellites = currentLineCells[j++].ToCharArray();
                    newPoint.GpsSpeed = currentLineCells[j++].ToCharArray();
                    // The writer emits "x" or a single space, and the space survives the split
                    // because only empty cells are dropped; any cell other than "x" means no
                    // marker.
                    newPoint.MarkerFlag = (currentLineCells[j++] == "x");

                    newPoint.BatteryStateOfCharge = Convert.ToInt32(currentLineCells[j++], dataFormat);
                    newPoint.BatteryVoltage_mV = Convert.ToInt32(currentLineCells[j++], dataFormat);

                    newDataSet.AddSample(newPoint);
                }
            }
            catch (Exception ex)
            {
                // Any failure inside a row, including running out of lines before
                // numberOfDatumPoints rows, is reported as corrupted data with the original
                // message appended.
                throw new MeasurementDataLogFileHandler_Exception("Error loading data file: contained data is corrupted!" + "\n\n" + ex.Message);
            }
            return newDataSet;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="fileLines"></param>
        /// <returns>release number (first informaiton point)  + Text File Structure Version (second information point) </returns>
        private (int, int) GetRelease(string[] fileLines)
        {
            return SyriroFileHeaderFooter.GetRelease(fileLines, _cDeviceType);
        }

        /// <summary>
        /// Builds the key/value header lines. LNA state and attenuation come from the first band of
        /// the first datum point, so the chosen data set needs at least one point; an empty list
        /// makes the [0] access throw.
        /// </summary>
        private string ConcatenateFileHeaderContents(MeasurementType measurementType, IMeasurementDataSet measurementDataSet,
            bool useCalibratedData, bool developerMode, string utlityReleaseVersionNumber)
        {
            string logType;
            int numDataColumns;
            LnaEnabledState usedLna;
            Attenuation usedAttenuation;
            int numberOfDataPoints;
            if (measurementType == MeasurementTypes.Scanner)
            {
                logType = MeasurementTypes.Scanner.CsvHeader;
                // The column count 3N + 14 is only used to pad the Device ID line; e.g. N = 4
                // gives 24 padding tabs, which together with the tab after the label span 26
                // cells.
                numDataColumns = measurementDataSet.ScanDataSet[0].NumberOfBands * _cNumberOfDataTypes + _cNumberOfMetaDataColumns;
                usedLna = measurementDataSet.ScanDataSet[0].BandSettings[0].LnaEnabledState;
                usedAttenuation = measurementDataSet.ScanDataSet[0].BandSettings[0].Attenuation;
                numberOfDataPoints = measurementDataSet.ScanDataSet.Count;
            }
            else if (measurementType == MeasurementTypes.Logger)
            {
                logType = MeasurementTypes.Logger.CsvHeader;
                numDataColumns =
                    measurementDataSet.LoggerDataSet[0].NumberOfBands * _cNumberOfDataTypes +
                    _cNumberOfMetaDataColumns;
                usedLna = measurementDataSet.LoggerDataSet[0]
                    .BandSettings[0].LnaEnabledState;
                usedAttenuation = measurementDataSet.LoggerDataSet[0]
                    .BandSettings[0].Attenuation;
                numberOfDataPoints = measurementDataSet.LoggerDataSet.Count;
            }
            else
            {
                throw new Exception("Unknown measurement data type ID.");
            }

            string s = "Device ID:" + _tab + measurementDataSet.DeviceId.ToString(_dataFormat); //starting with Release 4, the device ID is no longer appended to the device name
            for (int i = 0; i < numDataColumns - 2; i++)
            {
                s += _tab;
            }

            // Each value follows a tab so the parser finds it as the second cell; null characters
            // are removed from the device name.
            s +=
                "\nDevice Name:" +
                _tab + measurementDataSet.DeviceName.Replace("\0", "") +
                "\nStart time:" +
                _tab + measurementDataSet.StartTime.ToString(_dataFormat) +
                //more info for reinterpretation
                "\nEnd time:" +
                _tab + measurementDataSet.StopTime.ToString(_dataFormat) +
                "\nMeasurement Type:" +
                _tab + logType +
                "\nNumber of samples:" +
                _tab + numberOfDataPoints.ToString(_dataFormat) +
                "\nSample interval:" +
                _tab + (measurementDataSet.SampleInterval_ms / 1000).ToString(_dataFormat) +
                "\nCalibration data applied:" +
                _tab + CalibrationDataSet.ParseCalibrationIndicator(useCalibratedData) +
                "\n";

            // Only user-mode files get this line, and ParseFile checks for it to choose the
            // layout; the encoder combines LNA state and attenuation into one label.
            if (!developerMode)
            {
                s +=
                    "Sensitivity:" +
                    _tab +
                    SignalSensitivitySettings.SensitivityEncoder(usedLna, usedAttenuation).Text + "\n";
            }

            // In user mode this line follows Sensitivity, and in developer mode it stands where
            // Sensitivity would be; it is the line ParseFile skips from release 4 on.
            s += "ExpoM-RF Utility:" +
                    _tab +
                    utlityReleaseVersionNumber + "\n";

            // The extra newline leaves a blank line, which the parser's split removes.
            return s + "\n";
        }

        private string ConcatenateDataHeader(List<IBandSettings> allBands, bool developerMode)
        {
            if (developerMode)
            {
                return GetDataHeaderV2Developer(allBands);
            } else
            {
                return GetDataHeaderV2(allBands);
            }
        }

        private string GetDataHeaderV2(List<IBandSettings> allBands)
        {
            var DataHeaderBandOffsetTabs = "";
            for (int i = 0; i < _cDataHeaderBandOffset; i++)
            {
                DataHeaderBandOffsetTabs += _tab; // 2 Tabs
            }

            // These are the band names, data description and band width lines, the three header
            // lines the user-mode parse reads.
            return
                ConcatenateListOfBandNamesLine(allBands, DataHeaderBandOffsetTabs) + 
                ConcatenateDataDescriptionLine(allBands) +
                ConcatenateBandWidthLine(allBands, DataHeaderBandOffsetTabs);
        }

        /// <summary>
        /// Writes one tab-separated row per datum point, in the column order ParseFile reads.
        /// sixMinuteAverages must hold one array per band, and totals must hold two arrays (RMS
        /// totals, then six-minute totals); both are null for a scan.
        /// </summary>
        private string ConcatenateDataPoints(List<IBandSettings> allBands, List<MeasurementDatumPoint> datumPoints, bool useCalibratedData, List<double[]> sixMinuteAverages, List<double[]> totals)
        {
            StringBuilder sb = new StringBuilder("");

            for (int i = 0; i < datumPoints.Count; i++)
            {
                MeasurementDatumPoint newPoint = datumPoints[i];

                sb.Append(newPoint.DateTime.ToString(_dataFormat) + _tab);
                sb.Append(newPoint.SequenceNumber.ToString(_dataFormat) + _tab);

                // Builds "0.0000" from _cDecimalsPrecision, so calibrated values are written with
                // four decimals, e.g. 1.23456 → "1.2346".
                var stringFormatString = "0.";

                for (int j = 0; j < _cDecimalsPrecision; j++)
                {
                    stringFormatString += "0";
                }

                //RMS band values
                for (int j = 0; j < allBands.Count; j++)
                {
                    try
                    {
                        if (useCalibratedData)
                        {
                            sb.Append(newPoint.CalibratedDataRms[j].ToString(stringFormatString, _dataFormat));
                        }
                        else
                        {
                            sb.Append(newPoint.RawDataRms[j].ToString(_dataFormat));
                        }
                    }
                    catch (Exception)
                    {
                        // If a value cannot be read or formatted, "-1.000" takes its place, so the
                        // row still has one cell per band.
                        sb.Append("-1.000");
                    }

                    sb.Append(_tab);
                }

                //PEAK band values
                for (int j = 0; j < allBands.Count; j++)
                {
                    try
                    {
                        if (useCalibratedData)
                        {
                            sb.Append(newPoint.CalibratedDataPeak[j].ToString(stringFormatString, _dataFormat));
                        }
                        else
                        {
                            sb.Append(newPoint.RawDataPeak[j].ToString(_dataFormat));
                        }
                    }
                    catch (Exception)
                    {
                        sb.Append("-1.000");
                    }

                    sb.Append(_tab);
                }

                //Six minute averages
                for (int j = 0; j < allBands.Count; j++)
                {
                    string sixMinuteAverageValue;
                    if (sixMinuteAverages != null)
                    {
                        // The current row index selects the matching average, or a placeholder
                        // before the averages begin.
                        sixMinuteAverageValue = InsertSixMinuteAveragePoint(sixMinuteAverages[j], datumPoints.Count, i);
                    }
                    else // if sixMinuteAverages == null, we are in a scan
                    {
                        // Scans have no six-minute averages, so the null character fills the cell
                        // and the split does not drop it.
                        sixMinuteAverageValue = _cNullChar;
                    }

                    sb.Append(sixMinuteAverageValue + _tab);
                }


                //total
                if (totals != null)
                {
                    // totals[0] holds one RMS total per datum point and is indexed by row; the
                    // six-minute total is aligned in the same way as the per-band averages.
                    sb.Append($"{totals[0][i]}{_tab}");
                    sb.Append($"{InsertSixMinuteAveragePoint(totals[1], datumPoints.Count, i)}" + _tab);
                }
                else // if Totals are null, we are in a scan
                {
                    sb.Append(_cNullChar + _tab);
                    sb.Append(_cNullChar + _tab);
                }

                // The GPS block ends with a tab, so the marker cell follows directly.
                sb.Append(GenerateGpsData(newPoint));
                if (newPoint.MarkerFlag)
                {
                    sb.Append("x");
                }
                else
                {
                    // A space instead of an empty cell keeps the marker column present after the
                    // split.
                    sb.Append(" ");
                }
                sb.Append(_tab);
                sb.Append(newPoint.BatteryStateOfCharge.ToString(_dataFormat));
                sb.Append(_tab);
                sb.Append(newPoint.BatteryVoltage_mV.ToString(_dataFormat));
                // Rows end with "\n", and the parser's split also accepts "\r\n".
                sb.Append("\n");
            }

            return sb.ToString();
        }


        /// <summary>
        /// 6MinAvg length : -> all indexes for this array are not asigned from the start of the data set
        ///                     but from a point in the future, until the end of the overall data set size.
        /// </summary>
        /// <param name="sixMinuteAverages"></param>
        /// <param name="numberOfDatumPoints"></param>
        /// <param name="currentIndex"></param>
        private static string InsertSixMinuteAveragePoint(double[] sixMinuteAverages, int numberOfDatumPoints, int currentIndex)
        {
            // The averages array covers only the last samples. E.g. 10 points with 7 averages give
            // clearSpace 3, so rows 0–2 get the null character, row 3 gets element 0 and row 9
            // gets element 6. Values are written with InvariantCulture regardless of _dataFormat.
            int clearSpace = numberOfDatumPoints - sixMinuteAverages.Length;
            if (currentIndex < clearSpace)
            {
                return _cNullChar; // thus, all indexes for this array are really from a point in the future 
            } else
            {
                return sixMinuteAverages[currentIndex - clearSpace].ToString(CultureInfo.InvariantCulture);
            }
        }


        private string GenerateGpsData(MeasurementDatumPoint datumPoint)
        {
            // The char is widened to its numeric code, which ParseFile converts back with
            // Convert.ToChar.
            int gpsModeInt = datumPoint.GpsFixMode;
            StringBuilder sb = new StringBuilder(gpsModeInt.ToString(_dataFormat));
            sb.Append(_tab);
            sb.Append(datumPoint.GpsLatitude);
            sb.Append(_tab);
            sb.Append(datumPoint.GpsLongitude);
            sb.Append(_tab);
            sb.Append(datumPoint.GpsAltitude);
            sb.Append(_tab);
            sb.Append(datumPoint.GpsHdop);
            sb.Append(_tab);
            sb.Append(datumPoint.GpsNumberOfSatellites);
            sb.Append(_tab);
            sb.Append(datumPoint.GpsSpeed);
            sb.Append(_tab);

            return sb.ToString();
        }

        /// <summary>
        /// The object which inherits this interface is assumed to have the capability to assemble a string from the Measurement Data Set object.
        /// This definition belongs to the IParser interface but is defined in the context of this implementing class here: 
        /// https://stackoverflow.com/a/23718776
        /// </summary>
        /// <returns></returns>
        public string ConcatenateFileContent(MeasurementType measurementType, IMeasurementDataSet measurementDataSet, bool useCalibratedData, bool developerMode, string utlityReleaseVersionNumber)
        {
            // Logger and scan data keep separate band lists and point lists, and the measurement
            // type selects both.
            var bandSettings = measurementType == MeasurementTypes.Logger ? measurementDataSet.AllLoggerBands : measurementDataSet.AllScanBands;
            var datumPoints = measurementType == MeasurementTypes.Logger ? measurementDataSet.LoggerDataSet : measurementDataSet.ScanDataSet;

            List<double[]> sixMinuteAverages;
            List<double[]> totals;

            string result = "";
            result += ConcatenateFileHeaderContents(measurementType, measurementDataSet, useCalibratedData, developerMode, utlityReleaseVersionNumber);
            result += ConcatenateDataHeader(bandSettings, developerMode);
            if (measurementType == MeasurementTypes.Logger)
            {
                // Only logger files get six-minute averages and totals; scans pass null and get
                // placeholder cells instead.
                sixMinuteAverages = ComputeSixMinuteAverages(measurementDataSet, bandSettings);
                totals = ComputeTotals(measurementDataSet);
                result += ConcatenateDataPoints(bandSettings, datumPoints, useCalibratedData, sixMinuteAverages, totals);
            } else
            {
                result += ConcatenateDataPoints(bandSettings, datumPoints, useCalibratedData, null, null);
            }

            result += Footer();

            return result;
        }

        private string Footer()
        {
            // Joins the {4, 0} release array as "4.0".
            string fileStructureReleaseString = Convert.ToString(FILE_STRUCTURE_RELEASE[0]) + "." + Convert.ToString(FILE_STRUCTURE_RELEASE[1]);
            string footer = SyriroFileHeaderFooter.GenericFooter(_cDeviceType, _cFileType, fileStructureReleaseString);
            return footer;
        }

        /// <summary>
        /// Returns one array per band, with index i for band i, as ConcatenateDataPoints reads
        /// sixMinuteAverages[j].
        /// </summary>
        private List<double[]> ComputeSixMinuteAverages(IMeasurementDataSet measurementDataSet, List<IBandSettings> bandSettings)
        {
            return Enumerable
                    .Range(0, bandSettings.Count)
                    .Select(index => DataInterpreter.ComputeSixMinuteAverageForBand(measurementDataSet, index, _cDecimalsPrecision))
                    .ToList();
        }

        /// <summary>
        /// When either array is missing, the totals are computed on the data set itself, so this
        /// call can change measurementDataSet. The list order (RMS, then six-minute) is what
        /// ConcatenateDataPoints expects.
        /// </summary>
        private List<double[]> ComputeTotals(IMeasurementDataSet measurementDataSet)
        {
            if (measurementDataSet.LoggerDataTotalRms == null || measurementDataSet.LoggerDataTotalSixMinAvg == null)
            {
                measurementDataSet.ComputeLoggerDataTotals();
            }

            return new List<double[]>() { measurementDataSet.LoggerDataTotalRms, measurementDataSet.LoggerDataTotalSixMinAvg };
        }

        /// <summary>
        /// Adds the preamp, attenuation and antenna lines, in the order ParseFile reads them in
        /// developer mode.
        /// </summary>
        private string GetDataHeaderV2Developer(List<IBandSettings> allBands)
        {
            var DataHeaderBandOffsetTabs = "";
            for (int i = 0; i < _cDataHeaderBandOffset; i++)
            {
                DataHeaderBandOffsetTabs += _tab; // 2 Tabs
            }

            return
                ConcatenateListOfBandNamesLine(allBands, DataHeaderBandOffsetTabs) +
                ConcatenateDataDescriptionLine(allBands) +
                ConcatenateBandWidthLine(allBands, DataHeaderBandOffsetTabs) +
                ConcatenatePreampHeader(allBands, DataHeaderBandOffsetTabs) +
                ConcatenateAttenuationHeader(allBands, DataHeaderBandOffsetTabs) +
                ConcatenateAntennasHeader(allBands, DataHeaderBandOffsetTabs);
        }

        /// <summary>
        /// Repeats each band's name once per column group so the names sit above the RMS, PEAK and
        /// six-minute columns. The parser uses only the first N names, at cells 1 to N, because the
        /// offset tabs become empty entries.
        /// </summary>
        private string ConcatenateListOfBandNamesLine(List<IBandSettings> allBands, string DataHeaderBandOffsetTabs)
        {
            var bandNamesLine = "Band Names" + DataHeaderBandOffsetTabs;

            for (int i = 0; i < _cNumberOfDataTypes; i++)
            {
                foreach (var band in allBands)
                {
                    bandNamesLine += BandName(band);
                }
            }
            return bandNamesLine + "\n";
        }

        /// <summary>
        /// An empty name is written as "-" so its cell is not dropped on parse and later names keep
        /// their positions.
        /// </summary>
        private static string BandName(IBandSettings bandSettings)
        {
            string bandName = bandSettings.BandName.Replace("\0", "");
            if (bandName == "")
            {
                bandName = "-";
            }

            return bandName + _tab;
        }

        /// <summary>
        /// This line has 2 + 3N + 2 + 10 cells, which NumberOfBandsFromDataHeaderLine inverts;
        /// adding or removing a column requires changing the metadata constants to match.
        /// </summary>
        private string ConcatenateDataDescriptionLine(List<IBandSettings> allBands)
        {
            return
                "Date&Time" + _tab + "SEQ" + _tab + ConcatenateFrequencyDescriptionHeader(allBands) +
                TotalDescriptionHeader() + ConcatenateEnvironmetalDataDescriptionHeader() +
                "\n";
        }

        private string ConcatenateFrequencyDescriptionHeader(List<IBandSettings> allBands)
        {
            string concatenatedBands = "";

            for (int i = 0; i < allBands.Count; i++)
            {
                // Each label starts with the frequency in MHz, e.g. 925500 kHz → "925.5 MHz
                // (RMS)", and the parser extracts that number again to restore the kHz value.
                concatenatedBands += CenterFrequencyToString(allBands[i]) + " MHz (RMS)";
                concatenatedBands += _tab;
            }

            for (int i = 0; i < allBands.Count; i++)//PEAK
            {
                concatenatedBands += CenterFrequencyToString(allBands[i]) + " MHz (PEAK)";
                concatenatedBands += _tab;
            }

            for (int i = 0; i < allBands.Count; i++)//six min average
            {
                concatenatedBands += CenterFrequencyToString(allBands[i]) + " MHz (6MIN AVG)";
                concatenatedBands += _tab;
            }

            return concatenatedBands;
        }

        // for header only (no sub-MHz detial necessary)
        private string CenterFrequencyToString(IBandSettings band) => (band.CenterFrequency_kHz/1000.0).ToString(_dataFormat);

        private string TotalDescriptionHeader()
        {
            return "Total (RMS)" + _tab + "Total (6MIN AVG)" + _tab;
        }

        private string ConcatenateEnvironmetalDataDescriptionHeader()
        {
            return "GPS Fix Mode" + _tab +
                    "GPS Lat" + _tab +
                    "GPS Lon" + _tab +
                    "GPS Altitude" + _tab +
                    "GPS HDOP" + _tab +
                    "GPS# Satellites" + _tab +
                    "GPS Speed" + _tab +
                    "Marker" + _tab +
                    "Battery charge (%)" + _tab +
                    "Battery voltage (mV)";
        }

        /// <summary>
        /// Band width labels are repeated per column group like the band names, and the parse reads
        /// cells 1 to N.
        /// </summary>
        private string ConcatenateBandWidthLine(List<IBandSettings> allBands, string DataHeaderBandOffsetTabs)
        {
            var bandWidthLine = "Band Width" + DataHeaderBandOffsetTabs;

            for (int i = 0; i < _cNumberOfDataTypes; i++)
            {
                for (int j = 0; j < allBands.Count; j++)
                {
                    bandWidthLine += allBands[j].BandWidth.Text;
                    bandWidthLine += _tab;
                }
            }

            return bandWidthLine + "\n";
        }

        private string ConcatenatePreampHeader(List<IBandSettings> allBands, string DataHeaderBandOffsetTabs)
        {
            var PreampHeaderLine = "Preamp" + DataHeaderBandOffsetTabs;
            for (int i = 0; i < _cNumberOfDataTypes; i++)
            {
                for (int j = 0; j < allBands.Count; j++)
                {
                    PreampHeaderLine += allBands[j].LnaEnabledState.Text;
                    PreampHeaderLine += _tab;
                }
            }
            return PreampHeaderLine + "\n";
        }

        private string ConcatenateAttenuationHeader(List<IBandSettings> allBands, string offsetTabs)
        {
            var attenuationLine = "Attenuation" + offsetTabs;

            for (int i = 0; i < _cNumberOfDataTypes; i++)
            {
                for (int j = 0; j < allBands.Count; j++)
                {
                    attenuationLine += allBands[j].Attenuation.Text;
                    attenuationLine += _tab;
                }
            }

            return attenuationLine + "\n";
        }

        private string ConcatenateAntennasHeader(List<IBandSettings> allBands, string offsetTabs)
        {
            var selectedAntennasLine = "Selected Antennas" + offsetTabs;

            for (int i = 0; i < _cNumberOfDataTypes; i++)
            {
                for (int j = 0; j < allBands.Count; j++)
                {
                    // An enabled antenna writes its label followed by a space. A band with none
                    // enabled writes _cNullChar, so its cell is not dropped on parse.
                    var cellStart = selectedAntennasLine.Length;
                    // Labels are matched with Contains on parse, so their order and the trailing
                    // spaces do not matter; e.g. ANT1 and ANT3 enabled give "ANT1 ANT3 ".
                    if (allBands[j].Antenna1 == AntennaStates.Enabled)
                        selectedAntennasLine += _cAntenna1Text + " ";

                    if (allBands[j].Antenna2 == AntennaStates.Enabled)
                        selectedAntennasLine += _cAntenna2Text + " ";

                    if (allBands[j].Antenna3 == AntennaStates.Enabled)
                        selectedAntennasLine += _cAntenna3Text + " ";

                    if (allBands[j].Antenna4 == AntennaStates.Enabled)
                        selectedAntennasLine += _cAntenna4Text + " ";

                    if (selectedAntennasLine.Length == cellStart)
                        selectedAntennasLine += _cNullChar;

                    selectedAntennasLine += _tab;
                }
            }

            return selectedAntennasLine + "\n";
        }

        /// <summary>
        /// Works in two passes: first it creates N bands with the shared LNA state and attenuation,
        /// then it fills in frequency, width and name for each band. Any exception is turned into
        /// one generic band-count error.
        /// </summary>
        private List<IBandSettings> BandSettingsFromDataHeaderUserMode(CultureInfo dataFormat, string[] bandNamesLine, string[] dataHeaderLine, string[] bandWidthLine, LnaEnabledState lnaEnabledState, Attenuation attenuation, (int, int) release)
        {
            List<IBandSettings> bands = new List<IBandSettings>();
            try
            {
                var len = NumberOfBandsFromDataHeaderLine(dataHeaderLine, release);
                for (int i = 0; i < len; i++)
                {
                    bands.Add(new BandSettings()
                    {
                        LnaEnabledState = lnaEnabledState,
                        Attenuation = attenuation,
                    });
                }

                string subString = String.Empty;

                for (int i = 0; i < len; i++) // for each band
                {
                    // Takes the leading number of a label such as "925.5 MHz (RMS)" → "925.5", and
                    // × 1000 gives 925500 kHz. Data header cells are offset by 2 for Date&Time and
                    // SEQ, while width and name cells are offset by 1, because only their label
                    // cell survives the split.
                    subString = Regex.Match(dataHeaderLine[_cDataHeaderBandOffset + i], @"[0-9]+[.[0-9]+]?").Value;
                    bands[i].CenterFrequency_kHz = Convert.ToInt32(Convert.ToDouble(subString, dataFormat) * 1000, dataFormat);
                    bands[i].BandWidth = Bandwidths.Parse(bandWidthLine[1 + i]);
                    bands[i].BandName = (bandNamesLine != null ? bandNamesLine[1 + i] : null) ?? "-"; // "??" = if null return right side
                }

            }
            catch (Exception)
            {
                throw new Exception("Error loading data from file: Exception occurred while determining the number of bands");
            }
            return bands;
        }

        /// <summary>
        /// Works like the user-mode variant, except that LNA state, attenuation and antennas come
        /// per band from their own header lines, read at cells 1 to N. Each antenna flag is given
        /// the negation of whether the cell contains that antenna's label.
        /// </summary>
        private List<IBandSettings> BandSettingsFromHeaderDeveloperMode(CultureInfo dataFormat, string[] bandNamesLine, string[] dataHeaderLine, string[] bandWidthLine, string[] preampLine, string[] attenuationLine, string[] selectedAntennaLine, (int, int) release)
        {
            List<IBandSettings> bands = new List<IBandSettings>();
            try
            {
                var len = NumberOfBandsFromDataHeaderLine(dataHeaderLine, release);

                for (int i = 0; i < len; i++)
                {
                    bands.Add(new BandSettings()
                    {
                        Attenuation = Attenuations.Parse(attenuationLine[1 + i]),
                        LnaEnabledState = LnaEnabledStates.Parse(preampLine[1 + i]),
                        Antenna1 = AntennaStates.Parse(!selectedAntennaLine[1 + i].Contains(_cAntenna1Text)),
                        Antenna2 = AntennaStates.Parse(!selectedAntennaLine[1 + i].Contains(_cAntenna2Text)),
                        Antenna3 = AntennaStates.Parse(!selectedAntennaLine[1 + i].Contains(_cAntenna3Text)),
                        Antenna4 = AntennaStates.Parse(!selectedAntennaLine[1 + i].Contains(_cAntenna4Text)),
                    });
                }
                string subString = string.Empty;
                for (int i = 0; i < len; i++) // for each band
                {
                    subString = Regex.Match(dataHeaderLine[_cDataHeaderBandOffset + i], @"[0-9]+[.[0-9]+]?").Value;
                    bands[i].CenterFrequency_kHz = Convert.ToInt32(Convert.ToDouble(subString, dataFormat) * 1000, dataFormat);
                    bands[i].BandWidth = Bandwidths.Parse(bandWidthLine[1+i]);
                    bands[i].BandName = (bandNamesLine != null ? bandNamesLine[1 + i] : null) ?? "-"; // "??" = if null return right side
                }
            }
            catch (Exception e)
            {
                // The original message is put in front of the generic band-count text.
                throw new Exception(e.Message + "Error loading data from file: Exception occurred while determining the number of bands");
            }
            return bands;
        }

        /// <summary>
        /// Inverts the data description layout as (cells − metadata columns) / data types. E.g.
        /// release 4 with 26 cells gives (26 − 14) / 3 = 4 bands, and release 2 with 20 cells gives
        /// (20 − 12) / 2 = 4. Integer division drops any leftover cells.
        /// </summary>
        private int NumberOfBandsFromDataHeaderLine(string[] dataHeaderLine, (int, int) release)
        {
            var dataTypesCount = release.Item1 >= 3 ? _cNumberOfDataTypes : _cNumberOfDataTypesBeforeV3;
            var metaDataColumns = release.Item1 >= 3 ? _cNumberOfMetaDataColumns : _cNumberOfMetaDataColumnsBeforeV3;

            int numberOfBands = (dataHeaderLine.Length - metaDataColumns) / dataTypesCount;
            return numberOfBands;
        }
    }
}
