/*
 * Holds the recording settings that are written to and read from the JSON config file.
 * Newtonsoft.Json fills the get-only properties through the constructor marked JsonConstructor,
 * matching parameter names to property names. The other constructor copies the same eight values
 * from live recording properties for saving. The file-name prefix taken from the device and the
 * current start time are not stored here, so the presenter generates them again whenever a config
 * is applied.
 */
using EvteLin;
using Newtonsoft.Json;

namespace ExpoMRF4Utility
{
    public class RecordingPropertiesConfig
    {
        /// <summary>
        /// Recording length in seconds. The presenter adds it to the start time to get the next
        /// start time.
        /// </summary>
        public int CurrentRecordingDuration_s { get; }
        public string FtpDestinationFolder { get; }
        public string FileNamePrefix { get; }
        public string FileNameInterfix { get; }
        public string FileNameSuffix { get; }
        public string LocalDestinationFolder { get; }
        public StringSeparatorDateTime StringSeparatorDateTime { get; }
        public StringSeparatorWords StringSeparatorWords { get; }

        /// <summary>
        /// Parameter names have to keep matching the property names, apart from case; otherwise
        /// Newtonsoft.Json passes default values for the parameters that don't match.
        /// </summary>
        [JsonConstructor]
        public RecordingPropertiesConfig(int currentRecordingDuration_s, string ftpDestinationFolder, string fileNamePrefix, string fileNameInterfix, string fileNameSuffix, string localDestinationFolder, StringSeparatorDateTime stringSeparatorDateTime, StringSeparatorWords stringSeparatorWords)
        {
            CurrentRecordingDuration_s = currentRecordingDuration_s;
            FtpDestinationFolder = ftpDestinationFolder;
            FileNamePrefix = fileNamePrefix;
            FileNameInterfix = fileNameInterfix;
            FileNameSuffix = fileNameSuffix;
            LocalDestinationFolder = localDestinationFolder;
            StringSeparatorDateTime = stringSeparatorDateTime;
            StringSeparatorWords = stringSeparatorWords;
        }

        public RecordingPropertiesConfig(IRecordingProperties recordingProperties)
        {
            CurrentRecordingDuration_s = recordingProperties.CurrentRecordingDuration_s;
            FtpDestinationFolder = recordingProperties.FtpDestinationFolder;
            FileNamePrefix = recordingProperties.FileNamePrefix;
            FileNameInterfix = recordingProperties.FileNameInterfix;
            FileNameSuffix = recordingProperties.FileNameSuffix;
            LocalDestinationFolder = recordingProperties.LocalDestinationFolder;
            StringSeparatorDateTime = recordingProperties.StringSeparatorDateTime;
            StringSeparatorWords = recordingProperties.StringSeparatorWords;
        }
    }
}
