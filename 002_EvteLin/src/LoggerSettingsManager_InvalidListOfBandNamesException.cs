/*
 * A separate exception type, derived straight from System.Exception, that lets a catch block
 * filter on it; it overrides nothing and adds no properties.
 */
using System;

namespace EvteLin
{
    public class LoggerSettingsManager_InvalidListOfBandNamesException : System.Exception
    {
        public LoggerSettingsManager_InvalidListOfBandNamesException()
        {

        }
        public LoggerSettingsManager_InvalidListOfBandNamesException(string message)
            : base(message)
        {

        }
        /// <summary>
        /// Wraps a lower-level exception as InnerException while setting this exception's own
        /// message.
        /// </summary>
        public LoggerSettingsManager_InvalidListOfBandNamesException(string message, System.Exception inner)
            : base(message, inner)
        {

        }
    }
}
