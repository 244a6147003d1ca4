/*
 * Defines the long-term recorder. Reset supplies the recorder, exporter and mail settings,
 * InitializeFtp sets the upload target, and StartRecordingAsync runs the recordings, reporting
 * progress through the three events.
 */
using System;
using System.Net;
using SyriroUtilities;

namespace EvteLin
{
   /// <summary>
   /// Back-to-back recordings with export, optional FTP upload and status mails.
   /// </summary>
   public interface ILongTermRecorder
   {
      bool IsDataPowerSwitcherAvailable { get; }
      IRecordingProperties RecordingProperties { get; set; }
      string StatusMailRecipient { get; set; }

      event EventHandler<string> DisplayStatusMessageRequested;
      event EventHandler NewRecordingStarted;
      event EventHandler RecordingComplete;

      /// <summary>
      /// The mail client and recipient default to null, so status mails are optional.
      /// </summary>
      void Reset( IDataRecorder dataRecorder, IDataExporter dataExporter, IEmailClient emailClient = null, string statusEmailRecipient = null );
      void InitializeFtp( string host, NetworkCredential credentials, int? port, IRecordingProperties recordingProperties );
      /// <summary>
      /// Returns void despite its name, so callers cannot await it.
      /// </summary>
      void StartRecordingAsync();
      void CancelRecording();
      IMeasurementDataSet DownloadLatestDataSetAndClearDevice();
      void SaveSingleDataSet( IMeasurementDataSet measurementDataSet );
   }
}
