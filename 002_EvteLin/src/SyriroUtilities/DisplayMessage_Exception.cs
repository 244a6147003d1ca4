using System;

namespace SyriroUtilities
{
    /// <summary>
    /// Its message is meant to be shown to the user as it is.
    /// </summary>
    public class DisplayMessage_Exception : Exception
    {
        public DisplayMessage_Exception(string message)
            : base(message)
        {
        }
    }
}
