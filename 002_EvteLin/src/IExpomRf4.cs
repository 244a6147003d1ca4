/*
 * Gathers the connected device's state and the calls that query or change it. Only LoggerSettings
 * can be set through this interface; every other property is read-only here.
 */
using System;

namespace EvteLin
{
   /// <summary>
   /// The connected EXPOM-RF4 with its status, settings and calibration, and the operations on it.
   /// </summary>
   public interface IExpomRf4
   {
      CalibrationDataSet CalibrationDataSet { get; }
      ExpomRf4SystemStatus SystemStatus { get; }
      ExpomRf4SystemSettings SystemSettings { get; }
      ApplicationStatus ApplicationStatus { get; }
      /// <summary>
      /// The only settable property, so callers can swap in settings built outside the device
      /// object.
      /// </summary>
      ILoggerSettings LoggerSettings { get; set; }
      SystemSettingsManager SystemSettingsManager { get; }
      ILoggerSettingsManager LoggerSettingsManager { get; }
      ExpomRF4_FwRelease FirmwareRelease { get; }
      MeasurementSessionPacket LatestMeasurementSessionPacket { get; }
      bool DeviceIsLocked { get; }
      int DeviceId { get; }

      event EventHandler UpdateDeviceInfoLabel;
      /// <summary>
      /// Carries the text for the serial status label.
      /// </summary>
      event EventHandler<string> UpdateSerialStatusLabel;

      void CheckIfDeviceIsReady( int timeout_ms );
      void CheckFirmwareReleaseCompatibility();
      void CollectCalibrationTables();
      void DeleteMeasurementDataOnDevice();
      ListOfBandNamesPacket DownloadListOfActiveBandNames();
      void UpdateSystemSettings();
      void UpdateSystemStatus();
      /// <summary>
      /// Takes the measurement type, because each ILoggerSettings belongs to one measurement type.
      /// </summary>
      void UpdateLoggerSettings( MeasurementType measurementType );
      void UpdateSystemStatusAndSettings();
      void SyncTime();
      void UpdateApplicationStatus();
      void UpdateMeasurementSummary();
      /// <summary>
      /// Takes a session packet, e.g. LatestMeasurementSessionPacket, and returns the downloaded
      /// set.
      /// </summary>
      IMeasurementDataSet DownloadSpecificDataSet( MeasurementSessionPacket measurementSession );
   }
}
