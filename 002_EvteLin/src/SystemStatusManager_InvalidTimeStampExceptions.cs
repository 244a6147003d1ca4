/*
 * Derives directly from System.Exception and adds nothing beyond its own type, so a handler can
 * single it out from other exceptions.
 */
using System;

namespace EvteLin
{
    public class SystemStatusManager_InvalidTimeStampExceptions : System.Exception
    {
        public SystemStatusManager_InvalidTimeStampExceptions()
        {

        }
        public SystemStatusManager_InvalidTimeStampExceptions(string message)
            : base(message)
        {

        }
        /// <summary>
        /// Passes both the message and the causing exception to the base class, which keeps the
        /// cause as InnerException.
        /// </summary>
        public SystemStatusManager_InvalidTimeStampExceptions(string message, System.Exception inner)
            : base(message, inner)
        {

        }
    }
}
