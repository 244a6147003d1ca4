/*
 * A distinct exception type that derives directly from System.Exception, so callers can catch it
 * apart from other errors; it adds no members.
 */
using System;

namespace EvteLin
{
    public class ApplicationStatusManager_Exceptions : System.Exception
    {
        public ApplicationStatusManager_Exceptions()
        {

        }
        public ApplicationStatusManager_Exceptions(string message)
            : base(message)
        {

        }
        /// <summary>
        /// Stores the causing exception as InnerException, so its stack trace survives the rethrow.
        /// </summary>
        public ApplicationStatusManager_Exceptions(string message, System.Exception inner)
            : base(message, inner)
        {

        }
    }
}
