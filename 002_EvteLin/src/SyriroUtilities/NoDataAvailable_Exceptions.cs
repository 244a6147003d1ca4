using System;

namespace SyriroUtilities
{
    /// <summary>
    /// There are no samples to be shown.
    /// </summary>
    public class NoDataAvailable_Exceptions : Exception
    {
        public NoDataAvailable_Exceptions(string message)
            : base(message)
        {
        }
    }
}
