/*
 * Defines an exception type whose constructors pass any message and inner exception straight to
 * Exception.
 */
using System;

namespace EvteLin
{
 public  class MeasurementDataLogFileHandler_Exception : Exception
    {
        public MeasurementDataLogFileHandler_Exception() { }
        public MeasurementDataLogFileHandler_Exception(string message) : base(message) { }
        /// <summary>
        /// Wraps a causing exception so it remains reachable through InnerException.
        /// </summary>
        public MeasurementDataLogFileHandler_Exception(string message, Exception inner) : base(message, inner) { }

    }


}
