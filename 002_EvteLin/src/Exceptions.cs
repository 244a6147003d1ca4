/*
 * Three exception types for settings errors, each deriving directly from System.Exception and
 * adding no state; every constructor only forwards its message and optional inner exception to the
 * base class.
 */
using System;

namespace EvteLin
{
    public class InvalidLoggerSettings_Exceptions : Exception
    {
        public InvalidLoggerSettings_Exceptions() { }
        public InvalidLoggerSettings_Exceptions(string message)
            : base(message) { }
        public InvalidLoggerSettings_Exceptions(string message, Exception inner)
            : base(message, inner) { }
    }

    /// <summary>
    /// Being a separate type from the one above, it can be caught on its own without also catching
    /// that one.
    /// </summary>
    public class InvalidLoggerSettings_NonCriticalExceptions : Exception
    {
        public InvalidLoggerSettings_NonCriticalExceptions() { }
        public InvalidLoggerSettings_NonCriticalExceptions(string message)
            : base(message) { }
        public InvalidLoggerSettings_NonCriticalExceptions(string message, Exception inner)
            : base(message, inner) { }
    }

    /// <summary>
    /// It does not derive from either logger settings exception, so a catch for those never catches
    /// it.
    /// </summary>
    public class SignalSensitivitySettings_Exception : Exception
    {
        public SignalSensitivitySettings_Exception() { }
        public SignalSensitivitySettings_Exception(string message)
            : base(message) { }
        public SignalSensitivitySettings_Exception(string message, Exception inner)
            : base(message, inner) { }
    }
}
