/*
 * Requests an application status packet from the device through the injected packet handler,
 * parses the reply into a new ApplicationStatus and returns it. Failures come back to the caller
 * as exceptions whose text describes the step that failed.
 */
using System;
using SyriroUtilities;

namespace EvteLin
{
    public class ApplicationStatusManager
    {
        private readonly IExpomPacketHandler _packetHandler;

        public ApplicationStatusManager(IExpomPacketHandler packetHandler)
        {
            _packetHandler = packetHandler;
        }

        /// <summary>
        /// An ArgumentException from the request or the parse becomes an
        /// ApplicationStatusManager_Exceptions, and the original message is dropped. An invalid
        /// pattern or a timeout becomes a plain Exception with the original message appended. A
        /// DisplayMessage_Exception is rethrown as is, and any other exception type propagates
        /// unchanged.
        /// </summary>
        public ApplicationStatus GetApplicationStatus()
        {
            var applicationStatus = new ApplicationStatus();

            // Try to request the ExpoM-RF4 for an application satus packet
            try
            {
                // 1) request packet
                var response = _packetHandler.Request(PacketIds.RequestApplicationStatus.Id, null);
                // 2) fill data structures
                _packetHandler.ParsePacket(response, applicationStatus);
            }

            // check for errors

            // Value Error
            catch (ArgumentException)
            {
                throw new ApplicationStatusManager_Exceptions("Application Status: Exception occurred.");
            }

            catch (ReceivedInvalidPattern_Exceptions invalidPatternException)
            {
                throw new Exception("Received application status pattern is invalid: " + invalidPatternException.Message);
            }
            catch (TimeoutException ex)
            {
                throw new Exception("Timeout occurred requesting application status: \n\n" + ex.Message);
            }
            catch (DisplayMessage_Exception displayMessageException)
            {
                throw displayMessageException;
            }

            return applicationStatus;
        }




    }
}
