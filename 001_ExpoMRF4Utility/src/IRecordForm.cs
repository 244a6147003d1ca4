/*
 * Connects the long-term recording window to its presenter in three ways. The presenter reads the
 * recording and FTP settings from the properties. The window reports user actions through the
 * events, and the presenter drives the window through the methods.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using EvteLin;

namespace ExpoMRF4Utility
{
   /// <summary>
   /// The long-term recording window as its presenter sees it.
   /// </summary>
   public interface IRecordForm
   {
      int DataInterval_s { get; }
      string FileNamePrefix { get; }
      string FileNameInterfix { get; }
      string FileNameSuffix { get; }
      string FtpDestinationFolder { get; }
      NetworkCredential FtpCredentials { get; }
      string FtpHost { get; }
      /// <summary>
      /// Nullable, matching the port parameter of ILongTermRecorder.InitializeFtp.
      /// </summary>
      int? FtpPort { get; }
      bool IsWordSeparatorSpace { get; }
      bool IsTimeSeparatorDash { get; }
      bool IsFtpEnabled { get; }
      string LocalPath { get; }

      event EventHandler ExitButtonClicked;
      event EventHandler FormIsShown;
      event EventHandler LoadConfigButtonClicked;
      event EventHandler RecordingPropertiesUpdateRequired;
      event EventHandler SaveConfigButtonClicked;
      event EventHandler StartStopButtonClicked;
      /// <summary>
      /// Carries the new recipient as text, the same type as ILongTermRecorder.StatusMailRecipient.
      /// </summary>
      event EventHandler<string> StatusEmailRecipientUpdated;

      void ShowForm();
      void CloseForm();
      bool ShowDialogShouldProceedEvenWithPreviousData();
      void UpdateDataPowerSwitcherLabel( bool isDataPowerSwitcherAvailable );
      /// <summary>
      /// Returns a Task and takes a cancellation token, so the caller can await it and also stop
      /// it.
      /// </summary>
      Task UpdateStartTimesAsync( DateTime currentStartTime, DateTime nextStartTime, CancellationToken token );
      /// <summary>
      /// customMessage defaults to null, so callers may pass just the exception.
      /// </summary>
      void ShowMessageForException( Exception exception, string customMessage = null );
      void DisplayClosingProcess();
      /// <summary>
      /// Takes one of IsReady, IsRecording or IsWaitingForDevice.
      /// </summary>
      void UpdateUiForRecordingState( RecordingState currentRecordingState );
      void UpdateUiForRecordingProperties( IRecordingProperties recordingProperties );
      void UpdateFilenamePreview( string fileName );
      void ToggleAppInstructionsLabel( bool isRecording );
      void ShowInvalidFtpCredentialsMessage();
      void ShowInvalidFtpDirectory();
      void ShowMessage( string message );
   }
}
