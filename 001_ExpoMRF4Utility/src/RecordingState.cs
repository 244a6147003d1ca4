namespace ExpoMRF4Utility
{
   /// <summary>
   /// State of the long-term recording shown by the record form.
   /// </summary>
   public enum RecordingState
   {
      IsReady,
      IsRecording,
      IsWaitingForDevice
   }
}
