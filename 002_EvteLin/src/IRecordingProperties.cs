using System;

namespace EvteLin
{
   /// <summary>
   /// Settings of a long-term recording and the file name built from its current start time.
   /// </summary>
   public interface IRecordingProperties
   {
      DateTime CurrentStartTime { get; }
      int CurrentRecordingDuration_s { get; }
      string DeviceName { get; }
      string FtpDestinationFolder { get; }
      string FileNamePrefix { get; }
      string FileNameInterfix { get; }
      string FileNameSuffix { get; }
      string FileName { get; }
      string LocalDestinationFolder { get; }
      StringSeparatorWords StringSeparatorWords { get; }
      StringSeparatorDateTime StringSeparatorDateTime { get; }

      void UpdateFileNameForCurrentTime( DateTime now );
   }
}
