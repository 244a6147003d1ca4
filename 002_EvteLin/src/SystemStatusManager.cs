/*
 * Requests the device's system status through the packet handler and returns it parsed into a new
 * ExpomRf4SystemStatus, translating each failure into an exception with a descriptive message.
 */
using System;
using SyriroUtilities;

namespace EvteLin
{
	public class SystemStatusManager
	{
		private readonly IExpomPacketHandler _packetHandler;
		
		public SystemStatusManager(IExpomPacketHandler packetHandler)
		{
			_packetHandler = packetHandler;
		}

		public ExpomRf4SystemStatus GetSystemStatus()
		{
			var systemStatus = new ExpomRf4SystemStatus();

			try
			{
                // create packet
                var response = _packetHandler.Request(PacketIds.RequestSystemStatus.Id, null, 5000,0);
                // fill data structures
                _packetHandler.ParsePacket(response, systemStatus);
            }
			catch (ArgumentException)
			{
				// An ArgumentException from the request or the parse is reported as invalid time
				// stamps, and the original message is dropped.
				throw new SystemStatusManager_InvalidTimeStampExceptions("Requesting system status: Packet contained invalid time stamps");
			}
			catch (ReceivedInvalidPattern_Exceptions invalidPatternException)
			{
				throw new Exception("Received system status pattern is invalid: " + invalidPatternException.Message);
			}
			catch (TimeoutException timeoutException)
			{
				// A DisplayMessage_Exception is rethrown as is, and exception types not caught
				// here propagate unchanged.
				throw new Exception("Timeout occurred requesting system status: \n\n" + timeoutException.Message);
			}
			catch (DisplayMessage_Exception)
			{
				throw;
			}
			
			return systemStatus;
		}
	}
}
