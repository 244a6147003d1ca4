/*
 * An exception class with no state of its own; each of its three constructors only forwards its
 * arguments to System.Exception.
 */
using System;

namespace EvteLin
{
    public class IncompatibleFirmwareRelease_Exceptions : System.Exception
    {
        /// <summary>
        /// With no message given, Message falls back to the default text of System.Exception.
        /// </summary>
        public IncompatibleFirmwareRelease_Exceptions()
        {

        }
        public IncompatibleFirmwareRelease_Exceptions(string message)
            : base(message)
        {

        }
        public IncompatibleFirmwareRelease_Exceptions(string message, System.Exception inner)
            : base(message, inner)
        {

        }
    }
}
