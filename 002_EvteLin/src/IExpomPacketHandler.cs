/*
 * Defines the application-packet layer in three groups. SendPacket, ReceivePacket and the Request
 * overloads move raw payload bytes. The ParsePacket overloads decode received bytes into the
 * object passed in and return nothing, so the caller creates that object first and reads the
 * result from it. The ConcatenatePacket overloads turn an object into a payload for sending.
 */
namespace EvteLin
{
   /// <summary>
   /// Builds, sends, receives and parses the application packets of the EXPOM-RF4.
   /// </summary>
   public interface IExpomPacketHandler
   {
      void SendPacket( int packetId, byte[] payload );
      byte[] ReceivePacket( int timeout_ms );
      /// <summary>
      /// The longer overloads add a timeout and then a retry count; the shorter ones leave those
      /// values to the implementation.
      /// </summary>
      byte[] Request( int Packet_ID, byte[] payload );
      byte[] Request( int Packet_ID, byte[] payload, int timeout_ms );
      byte[] Request( int packetId, byte[] payload, int timeout_ms, int numberOfRetries );
      /// <summary>
      /// DeviceConnector's watchdog calls this once per second while a device is connected.
      /// </summary>
      bool DeviceIsConnected();
      void TerminateConnection();

      void ParsePacket( byte[] rxData, ExpomRF4_FwRelease firmwareRelease );
      void ParsePacket( byte[] rxData, ExpomRf4SystemStatus systemStatus );
      void ParsePacket( byte[] rxData, ExpomRf4SystemSettings systemSettings );
      void ParsePacket( byte[] rxData, ILoggerSettings loggerSettings );
      void ParsePacket( byte[] rxData, CalibrationTable calibrationTable );
      /// <summary>
      /// Besides the target datum point, this overload also takes the calibration data set.
      /// </summary>
      void ParsePacket( byte[] rxData, MeasurementDatumPoint measurementDatumPoint, CalibrationDataSet calibrationDataSet );
      void ParsePacket( byte[] rxData, MeasurementSummaryPacket measurementSummary );
      void ParsePacket( byte[] rxData, ListOfBandNamesPacket bandNamesList );
      void ParsePacket( byte[] rxData, ErrorLogReport elr );
      void ParsePacket( byte[] rxData, ErrorLog errorLog );
      void ParsePacket( byte[] rxData, ApplicationStatus appState );
      /// <summary>
      /// Has no target object, unlike every other parse overload.
      /// </summary>
      void ParsePacketScanRequestAck( byte[] rxData );

      byte[] ConcatenatePacket( ExpomRf4SystemSettings systemSettings );
      byte[] ConcatenatePacket( ILoggerSettings loggerSettings );
      byte[] ConcatenatePacket( ListOfBandNamesPacket bandNamesPacket );
      byte[] ConcatenatePacket( CalibrationTable calibrationTable );
      byte[] ConcatenatePacket( CalibrationDataRequest calibrationDataRequest );
      byte[] ConcatenatePacket( MeasurementType measurementType );
      byte[] ConcatenatePacket( RequestSpecificDataSet requestSpecificDataSet );
      byte[] ConcatenatePacket( RequestSample requestSample );
      byte[] ConcatenatePacket( ErrorLogRequestCmd errorLogRequestCmd );
   }
}
