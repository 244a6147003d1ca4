/*
 * Exception type for failed file loads or saves; its three constructors pass an optional message
 * and inner exception to Exception.
 */
using System;

namespace ExpoMRF4Utility
{
    public class LoadSaveFile_Exception : Exception
    {
        public LoadSaveFile_Exception()
        {
        }

        public LoadSaveFile_Exception(string message)
            : base(message)
        {
        }

        public LoadSaveFile_Exception(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
