/*
 * Holds every calibration table of one device, with each table stored at the list position equal
 * to its TableId. The constructor creates the tables with ids 0..n-1 and, when exactly twelve are
 * requested, labels each one with a bandwidth, data type and LNA state.
 * GetCalibrationDataFromDevice fills the tables one request at a time. SaveToCalibrationDataSet
 * places a table, for example one parsed from text, into the slot that matches its properties. Two
 * static helpers convert the applied flag to and from YES/NO.
 */
using System;
using System.Collections.Generic;
using SyriroUtilities;

namespace EvteLin
{
    public class CalibrationDataSet
    {
        private readonly IExpomPacketHandler _packetHandler;

        // Definition of Identifier for calibration tables - used for initialization

        private const int _cIdForRmsAt35_MHz = 0;
        /// <summary>
        /// Ids 0-5 cover LNA disabled and ids 6-11 cover LNA enabled. Within each group, Rms takes
        /// the even ids and Peak the odd ids, running through 35, 75 and 100 MHz. This gives id =
        /// 2*bandwidth row + data type + 6*LNA; for example, Peak at 75 MHz without LNA is 2*1 + 1
        /// + 0 = 3.
        /// </summary>
        private const int _cIdForPeakAt35_MHz = 1;
        private const int _cIdForRmsAt75_MHz = 2;
        private const int _cIdForPeakAt75_MHz = 3;
        private const int _cIdForRmsAt100_MHz = 4;
        private const int _cIdForPeakAt100_MHz = 5;
        private const int _cIdForRmsAndLnaAt35_MHz = 6;
        private const int _cIdForPeakAndLnaAt35_MHz = 7;
        private const int _cIdForRmsAndLnaAt75_MHz = 8;
        private const int _cIdForPeakAndLnaAt75_MHz = 9;
        private const int _cIdForRmsAndLnaAt100_MHz = 10;
        private const int _cIdForPeakAndLnaAt100_MHz = 11;

        // Constants used for requesting and responding to handler

        private const string _cCalibrationDataAppliedText = "YES";
        private const string _cCalibrationDataNotAppliedText = "NO";

        /// <summary>
        /// Only this exact count triggers the property labelling in the constructor. Any other
        /// count creates unlabelled tables.
        /// </summary>
        private const int _cNumberOfCalibrationTables = 12;


        // Generate a 3 dimensional array of type int with the dimensions (3,2,2) 
        // an then generate and populate a collection over an initializer

        public readonly int[,,] calibTableIdArray =
            {
                {
                    {_cIdForRmsAt35_MHz, _cIdForRmsAndLnaAt35_MHz}, {_cIdForPeakAt35_MHz, _cIdForPeakAndLnaAt35_MHz}
                },
                {
                    {_cIdForRmsAt75_MHz, _cIdForRmsAndLnaAt75_MHz}, {_cIdForPeakAt75_MHz, _cIdForPeakAndLnaAt75_MHz}
                },
                {
                    {_cIdForRmsAt100_MHz, _cIdForRmsAndLnaAt100_MHz}, {_cIdForPeakAt100_MHz, _cIdForPeakAndLnaAt100_MHz}
                },
            }; // size [3,2,2] 3x2x2,; 3 bandwidths, 2 DataTypes, 2 LNA enabled states,
        // helps to save and restore all data into a collection of calibration tables, using tableId


        public int DeviceId { get; set; }

        /// <summary>
        /// Set to false when a device read starts and set to true only after every table has been
        /// parsed, so a failed read leaves it false.
        /// </summary>
        public bool CalibrationDataValid { get; set; }

        /// <summary>
        /// The index in this list doubles as TableId; SaveToCalibrationDataSet and
        /// GetCalibrationDataFromDevice both rely on that.
        /// </summary>
        public List<CalibrationTable> CalibrationTables { get; }

        public CalibrationDataSet(IExpomPacketHandler packetHandler, int numberOfCalibrationTables, int deviceId)
        {
            _packetHandler = packetHandler;

            DeviceId = deviceId;

            CalibrationTables = new List<CalibrationTable>();

            // TableId goes through Convert.ToByte, so a count above 256 throws OverflowException
            // when k reaches 256.
            for (var k = 0; k < numberOfCalibrationTables; k++)
            {
                CalibrationTables.Add(new CalibrationTable());
                CalibrationTables[k].TableId = Convert.ToByte(k);
            }

            // Initialization of tables with correct properties
            // Set calibration table according to the tableID, bandwith, lna state, data type

            if (numberOfCalibrationTables == _cNumberOfCalibrationTables)
            {
                CalibrationTables[_cIdForRmsAt35_MHz].SetProperties(Bandwidths.Bandwidth_35MHz, DataTypes.Rms, LnaEnabledStates.Disabled);
                CalibrationTables[_cIdForPeakAt35_MHz].SetProperties(Bandwidths.Bandwidth_35MHz, DataTypes.Peak, LnaEnabledStates.Disabled);
                CalibrationTables[_cIdForRmsAt75_MHz].SetProperties(Bandwidths.Bandwidth_75MHz, DataTypes.Rms, LnaEnabledStates.Disabled);
                CalibrationTables[_cIdForPeakAt75_MHz].SetProperties(Bandwidths.Bandwidth_75MHz, DataTypes.Peak, LnaEnabledStates.Disabled);
                CalibrationTables[_cIdForRmsAt100_MHz].SetProperties(Bandwidths.Bandwidth_100MHz, DataTypes.Rms, LnaEnabledStates.Disabled);
                CalibrationTables[_cIdForPeakAt100_MHz].SetProperties(Bandwidths.Bandwidth_100MHz, DataTypes.Peak, LnaEnabledStates.Disabled);

                CalibrationTables[_cIdForRmsAndLnaAt35_MHz].SetProperties(Bandwidths.Bandwidth_35MHz, DataTypes.Rms, LnaEnabledStates.Enabled);
                CalibrationTables[_cIdForPeakAndLnaAt35_MHz].SetProperties(Bandwidths.Bandwidth_35MHz, DataTypes.Peak, LnaEnabledStates.Enabled);
                CalibrationTables[_cIdForRmsAndLnaAt75_MHz].SetProperties(Bandwidths.Bandwidth_75MHz, DataTypes.Rms, LnaEnabledStates.Enabled);
                CalibrationTables[_cIdForPeakAndLnaAt75_MHz].SetProperties(Bandwidths.Bandwidth_75MHz, DataTypes.Peak, LnaEnabledStates.Enabled);
                CalibrationTables[_cIdForRmsAndLnaAt100_MHz].SetProperties(Bandwidths.Bandwidth_100MHz, DataTypes.Rms, LnaEnabledStates.Enabled);
                CalibrationTables[_cIdForPeakAndLnaAt100_MHz].SetProperties(Bandwidths.Bandwidth_100MHz, DataTypes.Peak, LnaEnabledStates.Enabled);
            }
        }

        public void GetCalibrationDataFromDevice()
        {
            var calibrationDataRequest = new CalibrationDataRequest();

            CalibrationDataValid = false;

            try
            {
                for (var i = 0; i < CalibrationTables.Count; i++)
                {
                    // A single request object is reused with its tableID changed each time, and
                    // the id equals the list index being filled.
                    calibrationDataRequest.tableID = i;
                    var concatenateCalibrationDataRequest =
                        _packetHandler.ConcatenatePacket(calibrationDataRequest);

                    var calibrationResponse = _packetHandler.Request(PacketIds.RequestCalibrationData.Id,
                        concatenateCalibrationDataRequest, 300, 2);

                    // parse calibData and fill the calibrationTables
                    _packetHandler.ParsePacket(calibrationResponse, CalibrationTables[i]);

                }
            }
            // Error while reading calibration data
            catch (TimeoutException)
            {
                // The message names the table that was in progress when the timeout occurred.
                // Every other exception, including a DisplayMessage_Exception from the handler, is
                // wrapped in a plain Exception by the next catch.
                throw new DisplayMessage_Exception("Calibration table " + calibrationDataRequest.tableID + " is missing! Only Raw values will be displayed.");
            }
            catch (Exception ex)
            {
                throw new Exception(
                    "Exception occurred while trying to read calibration data from the device. Only Raw values will be displayed.\nThis error can occur if the battery charge level is very low. Please connect ExpoM-RF to the charger and try again in 15 minutes. \n\n" + ex.Message);
            }

            CalibrationDataValid = true;
        }

        public void SaveToCalibrationDataSet(CalibrationTable calibrationTable)
        {
            // The slot is derived from the table's own properties: the bandwidth index, then the
            // data type index, then the LNA state's Value converted to int. Example: indices
            // [1,1,1] select 9, which is Peak with LNA at 75 MHz. The table's TableId is
            // overwritten and the list element is replaced, so the list must hold at least twelve
            // tables.
            calibrationTable.TableId = calibTableIdArray[calibrationTable.Bandwidth.Index,
                calibrationTable.DataType.Index,
                Convert.ToInt32(calibrationTable.LnaEnabledState.Value)];
            CalibrationTables[calibrationTable.TableId] = calibrationTable;
        }

        // Define Indicator for calibration data/ Exception for writing data
        // Convert
        // Bool to a string (true or false)
        public static string ParseCalibrationIndicator(bool calibrationDataApplied)
        {
            // Produces the same two texts that the string overload accepts, so a round trip
            // returns the original bool.
            if (calibrationDataApplied)
                return _cCalibrationDataAppliedText;                    //true
            else
                return _cCalibrationDataNotAppliedText;                 //false
        }
        // String to bool (only YES or NO, otherwise throw Exception)
        public static bool ParseCalibrationIndicator(string calibrationDataApplied)
        {
            // Matching is exact and case-sensitive: "yes", null or any other text reaches the
            // exception below.
            if (calibrationDataApplied == _cCalibrationDataAppliedText)
            {
                return true;
            }
            if (calibrationDataApplied == _cCalibrationDataNotAppliedText)
            {
                return false;
            }

            throw new Exception("Parsing Calibration Indicator: Unknown text.");
        }



    }


}
