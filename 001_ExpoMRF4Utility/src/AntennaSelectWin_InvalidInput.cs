/*
 * Exception thrown by the antenna selection window when the focused band row has fewer than nine
 * sub-items to read antenna states from.
 */
using System;

namespace ExpoMRF4Utility
{
    public class AntennaSelectWin_InvalidInput : Exception
    {
        public AntennaSelectWin_InvalidInput()
        {
        }

        public AntennaSelectWin_InvalidInput(string message) : base(message)
        {
        }

        public AntennaSelectWin_InvalidInput(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
