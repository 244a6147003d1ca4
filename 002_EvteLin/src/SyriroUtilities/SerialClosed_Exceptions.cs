using System;

namespace SyriroUtilities
{
    /// <summary>
    /// The serial connection to the device is closed.
    /// </summary>
    public class SerialClosed_Exceptions : Exception
    {
        public SerialClosed_Exceptions(string message)
            : base(message)
        {
        }
    }
}
