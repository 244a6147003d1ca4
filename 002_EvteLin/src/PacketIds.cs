/*
 * Lists packet identifiers as static properties, each pairing a numeric Id with a text Tag, and
 * maps an incoming number or tag back to one of them. Every getter builds a new PacketId, so
 * callers compare entries with ==, which checks both Id and Tag. Both Parse overloads walk the
 * entries that AllProperties() yields, return the first one whose field matches, and throw
 * Packet_Exceptions when none matches. Ids in the first group lie in the 1100 and 2000 ranges, and
 * ids in the second group lie in the 11000, 12000 and 19900 ranges.
 */
using SyriroUtilities;

namespace EvteLin
{
   /// <summary>
   /// This class provides all packet ids that are defined in the EXPOM RF-4 Packet Specification.
   /// In addition, it supports parsing of packet ids based on the packet ids themselves, as well as
   /// based on the Tag that is given in the specification. Thus, new packet id instances are constructed from an integer value (the packet id)
   /// and a tag via the "internal constructor". New Id instances are not allowed to be constructed externally, except through
   /// the parsing functions that are provided in this class.
   /// </summary>
   public class PacketIds : ValueEnumerator<PacketId, PacketIds>
   {
      // FW -> HOST
      public static PacketId SystemStatus => new PacketId(1101, "SYSTEM_STATUS");
      /// <summary>
      /// Id and Tag are both part of equality, so a PacketId built with the same Id but a different
      /// Tag does not compare equal to this entry.
      /// </summary>
      public static PacketId SystemSettings => new PacketId(1102, "SYSTEM_SETTINGS");
      
      public static PacketId ErrorLogReport => new PacketId(1103, "ERROR_LOG_REPORT");
      public static PacketId ErrorLog => new PacketId(1104, "ERROR_LOG");

      public static PacketId FirmwareRelease => new PacketId(1105, "FW_RELEASE");

      /// <summary>
      /// Calibration readout ids start a 2000 block, and the matching host-side ids, 12001 and
      /// 12002, sit in the 12000 block.
      /// </summary>
      public static PacketId CalibrationDataReadout => new PacketId(2001, "CALIBRATION_DATA_READ_OUT");
      public static PacketId CalibrationDataCrc => new PacketId(2002, "CALIBRATION_DATA_CRC");

      public static PacketId MeasurementSettingsReadout => new PacketId(2101, "MEASUREMENT_SETTINGS_READ_OUT");
      public static PacketId MeasurementSummary => new PacketId(2102, "MEASUREMENT_SUMMARY");
      public static PacketId MeasurementData => new PacketId(2103, "MEASUREMENT_DATA");
      public static PacketId NoMoreData => new PacketId(2104, "NO_MORE_DATA");
      public static PacketId DataPointerRelocated => new PacketId(2105, "DATA_POINTER_RELOCATED");
      /// <summary>
      /// Parse(string) matches tags character for character, so changing the spelling of any tag
      /// here stops the old text from parsing.
      /// </summary>
      public static PacketId StartingContinuousTransmission => new PacketId(2106, "STARTING_CONTINUOUS_TRANSMSSION");
      public static PacketId ApplicationStatus => new PacketId(2107, "APPLICATION_STATUS");
      public static PacketId ScanRequestAcknoledged => new PacketId(2108, "SCAN_REQUEST_ACK");
      public static PacketId ListOfBandNames => new PacketId(2109, "LIST_OF_BAND_NAMES");


      // HOST -> FW
      public static PacketId SetHardwareVersion => new PacketId(11002, "SET_HW_RELEASE");

      /// <summary>
      /// No host-to-firmware id repeats a firmware-to-host id, so Parse(int) never has to choose
      /// between a request and a report.
      /// </summary>
      public static PacketId SetDefaultSystemSettings => new PacketId(11101, "SET_DEFAULT_SYSTEM_SETTINGS");
      public static PacketId RestoreDefaultSettings => new PacketId(11102, "RESTORE_DEFAULT_SETTINGS");
      public static PacketId SetSystemSettings => new PacketId(11103, "SET_SYSTEM_SETTINGS");
      public static PacketId RequestSystemSettings => new PacketId(11104, "REQUEST_SYSTEM_SETTINGS");
      public static PacketId RequestSystemStatus => new PacketId(11105, "REQUEST_SYSTEM_STATUS");
      public static PacketId FormatMassStorage => new PacketId(11106, "FORMAT_MASS_STORAGE");
      public static PacketId RequestErrorLog => new PacketId(11107, "REQUEST_ERROR_LOG");
      public static PacketId EraseErrorLog => new PacketId(11108, "ERASE_ERROR_LOG");
      public static PacketId RequestReboot => new PacketId(11109, "REBOOT");
      public static PacketId RequestFirmwareRelease => new PacketId(11110, "REQUEST_FW_RELEASE");

      public static PacketId AddWifiCredentials => new PacketId(11200, "ADD_WIFI_CREDENTIALS");
      public static PacketId RemoveWifiCredentials => new PacketId(11201, "REMOVE_WIFI_CREDENTIALS");

      /// <summary>
      /// The tag "CALIBRATION_DATA" differs from "CALIBRATION_DATA_READ_OUT"; only the exact
      /// comparison in Parse(string) keeps the two apart.
      /// </summary>
      public static PacketId SetCalibrationData => new PacketId(12001, "CALIBRATION_DATA");
      public static PacketId RequestCalibrationData => new PacketId(12002, "REQUEST_CALIBRATION_DATA");

      public static PacketId SetMeasurementSettings => new PacketId(12101, "MEASUREMENT_SETTINGS");
      public static PacketId RequestMeasurementSettings => new PacketId(12102, "REQUEST_MEASUREMENT_SETTINGS");
      public static PacketId RequestMeasurementSummary => new PacketId(12103, "REQUEST_MEASUREMENT_SUMMARY");
      public static PacketId RequestSpecificDataSet => new PacketId(12104, "REQUEST_SPECIFIC_DATA_SET");
      public static PacketId RequestAllDataSets => new PacketId(12105, "REQUEST_ALL_DATA_SETS");
      public static PacketId RequestSample => new PacketId(12106, "REQUEST_SAMPLE");
      public static PacketId RequestSingleSample => new PacketId(12107, "REQUEST_SINGLE_SAMPLE");
      public static PacketId RequestScan => new PacketId(12108, "REQUEST_SCAN");
      public static PacketId DeleteLog => new PacketId(12109, "DELETE_LOG");
      public static PacketId RequestApplicationStatus => new PacketId(12110, "REQUEST_APPLICATION_STATUS");
      public static PacketId SetActiveListOfBandNames => new PacketId(12111, "SET_ACTIVE_LIST_OF_BAND_NAMES");
      public static PacketId RequestActiveListOfBandNames => new PacketId(12112, "REQUEST_ACTIVE_LIST_OF_BAND_NAMES");
      public static PacketId RequestListsOfBandNamesPerDataSet => new PacketId(12113, "REQUEST_LISTS_OF_BAND_NAMES_PER_DATA_SET");

      public static PacketId RequestWifiSetupMode => new PacketId(19902, "ENTER_WIFI_SETUP_MODE");


      /// <summary>
      /// This is a linear search, and because every Id here is distinct, the first match is the
      /// only match. For example, 2104 returns NoMoreData and 9999 throws.
      /// </summary>
      public static PacketId Parse( int id )
      {
         foreach( var packetId in AllProperties() )
         {
            if( id == packetId.Id )
               return packetId;
         }
         throw new Packet_Exceptions( $"Parsing Packet: unknown ID: {id}." );
      }

      /// <summary>
      /// The same search is keyed on Tag, and string == is ordinal and case-sensitive. So
      /// "NO_MORE_DATA" returns NoMoreData, "no_more_data" throws, and a null tag matches nothing
      /// and also throws.
      /// </summary>
      public static PacketId Parse( string tag )
      {
         foreach( var packetId in AllProperties() )
         {
            if( tag == packetId.Tag )
               return packetId;
         }
         throw new Packet_Exceptions( $"Parsing Packet: unknown tag: {tag}." );
      }
   }
}
