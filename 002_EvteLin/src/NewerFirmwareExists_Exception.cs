/*
 * A plain System.Exception subclass whose constructors mirror the three standard Exception
 * constructors and pass their arguments to the base class unchanged.
 */
using System;

namespace EvteLin
{
    public class NewerFirmwareExists_Exception : System.Exception
    {
        public NewerFirmwareExists_Exception()
        {

        }
        /// <summary>
        /// The message string becomes the Message property as given.
        /// </summary>
        public NewerFirmwareExists_Exception(string message)
            : base(message)
        {

        }
        public NewerFirmwareExists_Exception(string message, System.Exception inner)
            : base(message, inner)
        {

        }
    }
}
