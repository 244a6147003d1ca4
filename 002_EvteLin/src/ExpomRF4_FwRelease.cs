using System;
using SyriroGenericConfigurations;
using SyriroUtilities;

namespace EvteLin
{
    /// <summary>
    /// Single shared instance; a failed or concurrent check updates the same release fields that
    /// every caller sees.
    /// </summary>
    public class ExpomRF4_FwRelease
    {
        // minimal and highest firmware release supported by the expom rf utility
        public const int _cHighestSupportedFirmwareReleaseCode = 4400;
        // For the new Firmware release Code 1000 * Majorrelease + minorrelease
        public const int _cMinimalSuggestedFirmwareReleaseCode = 4000;
        // For the new Firmware release Code 1000 * Majorrelease + minorrelease
        public const int _cLowestSupportedFirmwareReleaseCode = 4000;
        // For the new Firmware release Code 1000 * Majorrelease + minorrelease
        public int MajorRelease { get; set; }

        public int MinorRelease { get; set; }
        public int ReleaseCode { get; set; }
         
        // using singleton pattern

        private static readonly ExpomRF4_FwRelease firmwareRelease = new ExpomRF4_FwRelease();


        // Three different message
        // a) newer Firmware avaialble, but still supported -> no country message
        // b) Firmware version >4.0 not yet supported -> update firmware message
        // c) Firmware version <4.0-> legacy -> update firmware message, also activate the country message
        // Set Messages for taskbar notifier
        private string UserTextForUnsopportedFirmwareRelease =>
            "Error: The firmware of the device (i.e. " + $"{MajorRelease}.{MinorRelease}) is not supported by the current software. Please " + "visit our webpage " + Configurations.SyriroWebAdress + " and download the latest ExpoM-RF4 Utility";

        private string UserTextForLegacyFirmwareRlease => "We are sorry but the current firmware of the device is not supported anymore. But don't worry, the data are not lost and this issue is solved in no time. Simply follow the instructions bellow:\n\n1. Visit our webpage (" + Configurations.SyriroWebAdress + ") and download the latest firmware for the ExpoM-RF 4.\n2. Inside the " + Configurations.UtilityName + " go to \"Device Settings\" and then \"Firmware Update\" and follow the instructions.\n\n Enjoy the latest greatest.";

        private ExpomRF4_FwRelease()
        {
            // -1 marks a release that has not been read yet.
            MajorRelease = -1;
            MinorRelease = -1;
            // error state
        }

        public static ExpomRF4_FwRelease GetInstance()
        {
            return firmwareRelease;
        }
        

        


        


        /// <summary>
        /// Reads the device release with a 1000 timeout and classifies it. The checks run in order:
        /// too new, then too old, then older than suggested. With the current constants the minimal
        /// suggested and lowest supported codes are equal, so the third check never fires.
        /// </summary>
        public void CheckFwReleaseCompatibility(IExpomPacketHandler erf4PacketHandler)
        {
            try
            {
                // 1) create request
                var response = erf4PacketHandler.Request(PacketIds.RequestFirmwareRelease.Id, null, 1000);
                // 2) fill data structures
                erf4PacketHandler.ParsePacket(response, firmwareRelease);

                ReleaseCode = MajorRelease * 1000 + MinorRelease;

                // a) check for "to high" release code -> the device has a firmwareRelease that is noch validated and supported
                if (ReleaseCode > _cHighestSupportedFirmwareReleaseCode)
                {
                    throw new IncompatibleFirmwareRelease_Exceptions(UserTextForUnsopportedFirmwareRelease);
                }
                // b) check for "too low" release code -> the device firmware release is to low and no longer supported
                if (ReleaseCode < _cLowestSupportedFirmwareReleaseCode)
                {
                    throw new IncompatibleFirmwareRelease_Exceptions(UserTextForLegacyFirmwareRlease);
                }

                // c) check for newer release code -> the device firmware release code is supported but a newer firmware release is already available online
                if (ReleaseCode < _cMinimalSuggestedFirmwareReleaseCode)
                {
                    throw new NewerFirmwareExists_Exception();
                }
                
                // d) otherwise: release code is newer and fully supported -> 
                // no further notification, since everything is okay !!
            }
            // Invalid pattern -> In Comparison to SystemExceptions -> just call a message box with the error, because if the fwRelease is invalid, the next
            // actions will throw further errors, too
            catch (ReceivedInvalidPattern_Exceptions invalidPatternException)
            {
                throw new ReceivedInvalidPattern_Exceptions("Received message pattern is invalid: " + invalidPatternException.Message);
            }
            // Timeout -> MSG: Firmware release is not the latest and to update go to web page
            catch (TimeoutException)
            {
                // A timeout is treated as legacy firmware and produces the update-firmware
                // message.
                throw new IncompatibleFirmwareRelease_Exceptions(UserTextForLegacyFirmwareRlease);
            }
            //Other exceptions
            catch (Exception)
            {
                throw;
            }
            
        }

        public int EncodeFwReleaseNumber(int majorRelease, int minorRelease)
        {
            return majorRelease * 1000 + minorRelease;
        }
    }
}
