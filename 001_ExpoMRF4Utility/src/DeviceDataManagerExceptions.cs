/*
 * Declares two exception types, each passing its optional message and inner exception straight to
 * the base Exception constructors and adding no fields or behaviour of its own.
 */
using System;

namespace ExpoMRF4Utility
{
    public class DeviceDataManager_InvokationException : Exception
    {
        public DeviceDataManager_InvokationException()
        {
        }

        public DeviceDataManager_InvokationException(string message) : base(message)
        {
        }

        public DeviceDataManager_InvokationException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    /// <summary>
    /// A separate type from the one above, so callers can catch this case on its own.
    /// </summary>
    public class DeviceDataManager_NoDataSetsException : Exception
    {
        public DeviceDataManager_NoDataSetsException()
        {
        }

        public DeviceDataManager_NoDataSetsException(string message) : base(message)
        {
        }

        public DeviceDataManager_NoDataSetsException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
