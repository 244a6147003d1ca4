/*
 * Reads and writes the device's data logger settings through the packet handler. A write sends the
 * active band-name list first (logger mode only), waits until the device reports ready, and then
 * sends the measurement settings. A read requests the settings for one measurement type and parses
 * them. In logger mode it also fills in band names from the device's active list when the counts
 * agree.
 */
using System;
using System.Linq;
using SyriroUtilities;

namespace EvteLin
{
    public class LoggerSettingsManager : ILoggerSettingsManager
    {
	    public LoggerSettingsManager(IExpomRf4 expomRf4, IExpomPacketHandler packetHandler)
	    {
		    _expomRf4 = expomRf4;
		    _packetHandler = packetHandler;
	    }

	    private readonly IExpomRf4 _expomRf4;
	    private readonly IExpomPacketHandler _packetHandler;
	    private const int _cWriteTimePerBand_ms = 50;
	    private const int _cWriteTimeMinimum_ms = 6000;

	    /// <summary>
	    /// Fixed base plus a per-band term: 20 bands give 6000 + 50 * 20 = 7000 ms.
	    /// </summary>
	    public int WriteToDeviceTimeEstimation_ms(int numberOfBands)
	    {
		    return _cWriteTimeMinimum_ms + _cWriteTimePerBand_ms * numberOfBands;
	    }


        /// <summary>
        /// Uses the expomRf4 argument, not the constructor field, for both the settings and the
        /// readiness check. Band names must go out before the measurement settings, with the
        /// readiness check between them, because the device reloads its measurement settings after
        /// receiving the names. Any failure is wrapped in a DisplayMessage_Exception.
        /// </summary>
        public void WriteLoggerSettings(IExpomRf4 expomRf4)
        {
           // Try-Catch writing magic
           try
           {
		        // Write the active list of bands to the device
		        WriteActiveBandNamesList(expomRf4.LoggerSettings);
				// Device reloads the measurements settings for initialization
				expomRf4.CheckIfDeviceIsReady(600);
				//Write the measurement settings to the device
		        WriteMeasurementSettings(expomRf4.LoggerSettings);
				
           }
           catch (Exception ex)
           {
                throw new DisplayMessage_Exception("Error occurred while writing logger settings to the device.\n\n" + ex.Message + "\n\n" + ex.StackTrace);
           }

        }



        /// <summary>
        /// Concatenating the measurement type happens outside the try, so its exceptions propagate
        /// unwrapped. Exceptions from LoadBandNames pass through the same catch mapping as the
        /// request and the parse.
        /// </summary>
        public ILoggerSettings GetLoggerSettings(MeasurementType measurementType)
        {
            // Concatenate measurement type
            var measurementTypePacket = _packetHandler.ConcatenatePacket(measurementType);

            ILoggerSettings loggerSettings = new LoggerSettings();

            // Try to request the device for the data logger settings
            try
            {
              
            byte[] response = _packetHandler.Request(PacketIds.RequestMeasurementSettings.Id, measurementTypePacket);

            _packetHandler.ParsePacket(response, loggerSettings);
                // In case the device is a DataLogger, load bandnames from the GetListOfActiveNames
                LoadBandNames(loggerSettings);

            }
            catch (ArgumentException parameterException)
            {
                throw new DisplayMessage_Exception("Requesting Data Logger Settings: Packet contained invalid time stamps\n\n"+ parameterException.Message + "\n\n" + parameterException.StackTrace);
            }
            catch (ReceivedInvalidPattern_Exceptions invalidPatternException)
            {
                throw new Exception("Currently no valid system settings loaded on the device.\n\n" + invalidPatternException.Message);
            }
            catch (TimeoutException timeoutException)
            {
                throw new Exception("Timeout occurred requesting measurement settings: \n\n" + timeoutException.Message);
            }
            catch (DisplayMessage_Exception)
            {
                throw;
            }

            return loggerSettings;
        }

        private void LoadBandNames(ILoggerSettings loggerSettings)
        {
            // For other measurement types the band names stay as parsed from the settings packet.
            if (loggerSettings.MeasurementType != MeasurementTypes.Logger)
                return;
            var listOfBandNames = _expomRf4.DownloadListOfActiveBandNames();
            // If the counts differ, the parsed names are kept silently and no error is raised.
            if (listOfBandNames.NumberOfBandNames != loggerSettings.NumberOfBands)
                return;

            for (var i = 0; i < listOfBandNames.NumberOfBandNames; i++)
            {
                loggerSettings.BandSettings[i].BandName = listOfBandNames.BandNamesList[i];
            }
        }

        private void WriteMeasurementSettings(ILoggerSettings loggerSettings)
        {
	        
	        // concatenate the logger settings
            var concLoggerSettings = _packetHandler.ConcatenatePacket(loggerSettings);

			// send packet
			_packetHandler.SendPacket(PacketIds.SetMeasurementSettings.Id, concLoggerSettings);
        }

        
        private void WriteActiveBandNamesList(ILoggerSettings loggerSettings)
        {
            if(loggerSettings.MeasurementType != MeasurementTypes.Logger)
                return;
            // Names are taken in BandSettings order, so band i on the device receives the name of
            // BandSettings[i].
            var listOfBandNames = new ListOfBandNamesPacket(loggerSettings.BandSettings.Select(bandSetting => bandSetting.BandName).ToList());
            var concListOfBandNames = _packetHandler.ConcatenatePacket(listOfBandNames);
            _packetHandler.SendPacket(PacketIds.SetActiveListOfBandNames.Id, concListOfBandNames);

        }



    }

}
