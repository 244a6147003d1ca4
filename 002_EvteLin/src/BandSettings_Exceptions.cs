using System;

namespace EvteLin
{
    /// <summary>
    /// Thrown for an invalid band setting: an unknown index or text, or a band name that is too
    /// long.
    /// </summary>
    public class BandSettings_Exceptions : Exception
    {
        public BandSettings_Exceptions()
        {
        }

        public BandSettings_Exceptions(string message)
            : base(message)
        {
        }

        public BandSettings_Exceptions(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
