/*
 * Sets the device clock to the PC's local time and then verifies it. SyncTime reads the current
 * system settings, replaces the time with DateTime.Now, sets bit 0 of TimeOptions and writes the
 * settings back. ReadRTC then reads the clock a second time, and the sync fails if the device and
 * local times differ by more than 3 seconds.
 */
using System;
using System.Threading;
using SyriroUtilities;
using System.Diagnostics;

namespace EvteLin
{
    public class SyncTimeManager : ISyncTimeManager
    {
        private readonly IExpomPacketHandler _packetHandler;
        
        public SyncTimeManager(IExpomPacketHandler packetHandler)
        {          
            _packetHandler = packetHandler;
        }

        public void SyncTime(ExpomRf4SystemSettings systemSettings)
        {
            try
            {
                // fill data structures
                var response = _packetHandler.Request(PacketIds.RequestSystemSettings.Id, null, 1000, 0);
                // Reading first means the write-back carries the device's other current settings;
                // only the time and the flag bit are changed.
                _packetHandler.ParsePacket(response, systemSettings);

                // set time now
                systemSettings.DeviceSystemTime = DateTime.Now;
                // Only bit 0 is set, and the other bits keep the values read from the device.
                systemSettings.TimeOptions |= 0x01;
                
                // concatenate packet
                var packet = _packetHandler.ConcatenatePacket(systemSettings);

                _packetHandler.SendPacket(PacketIds.SetSystemSettings.Id, packet);

                DateTime localTime = DateTime.Now;
                DateTime deviceTime = ReadRTC();

                // Duration makes the difference absolute, so a device clock that is ahead or
                // behind is treated the same way. A difference of 3.5 s fails, while exactly 3 s
                // passes.
                TimeSpan deltaTime = (deviceTime - localTime).Duration();

                // If the time difference is larger than the specified tolerance
                if (deltaTime.TotalSeconds > 3)
                {
                    throw new Exception("Error: Failed to synchronize time!\n" +
                        string.Format("Current time: {0}\n", localTime) +
                        string.Format("Received time: {0}", deviceTime));
                }

            }
            // check if the resonse packet contained invalid time stamps 
            catch (ReceivedInvalidPattern_Exceptions invalidPatternException)
            {
                // The mismatch exception thrown above is caught by the final catch and rethrown
                // unchanged. A DisplayMessage_Exception from ReadRTC, such as a clock reset, also
                // passes through untouched.
                throw new Exception("Received system settings pattern is invalid:\n\n" + invalidPatternException.Message);
            }
            catch (TimeoutException timeoutException)
            {
                throw new Exception("Timeout occurred requesting system settings:\n\n" + timeoutException.Message);
            }
            catch (DisplayMessage_Exception)
            {
                throw;
            }
            // throw all other exceptions
            catch (Exception)
            {
                throw;
            }
        }

        
		/// <summary>
		/// Waits 50 ms, then requests fresh settings into a new object so the object that was just
		/// written is not overwritten. Exceptions other than an invalid pattern, a timeout or a
		/// DisplayMessage_Exception become a DisplayMessage_Exception with the stack trace.
		/// </summary>
		private DateTime ReadRTC()
		{
		    ExpomRf4SystemSettings systemSettings = new ExpomRf4SystemSettings();

            Thread.Sleep(50);
			try
			{
                // create  packet
                var response = _packetHandler.Request(PacketIds.RequestSystemSettings.Id, null, 3000, 0);
                // fill data structures
                _packetHandler.ParsePacket(response, systemSettings);
            }
			catch (ReceivedInvalidPattern_Exceptions invalidPatternException)
			{
				throw new Exception("Received system settings pattern is invalid:\n\n" + invalidPatternException.Message);
			}
			catch (TimeoutException timeoutException)
			{
				throw new Exception("Timeout occurred requesting system settings:\n\n" + timeoutException.Message);
			}
			catch (DisplayMessage_Exception)
			{
				throw;
			}
			catch (Exception exception)
			{
				string error = "Exception occurred while reading the RTC" +
									": \n\n" + exception.Message + "\n\n" + "Stack Trace:\n" + exception.StackTrace;
				throw new DisplayMessage_Exception(error);
			}
	
			// RTC reset year looks like this
			if (systemSettings.DeviceSystemTime.Year == 2000)
			{
				throw new DisplayMessage_Exception(
				    "A reset of he internal clock has been detected. Please update the device's date/time." + "\n\nPlease check the backup battery if the problem persists.");

			}
	
			return systemSettings.DeviceSystemTime;
		}
    }
}
