using System;

namespace SyriroUtilities
{
    /// <summary>
    /// The fixed preamble of a reply from the device did not match.
    /// </summary>
    public class ReceivedInvalidPattern_Exceptions : Exception
    {
        public ReceivedInvalidPattern_Exceptions(string message)
            : base(message)
        {
        }
    }
}
