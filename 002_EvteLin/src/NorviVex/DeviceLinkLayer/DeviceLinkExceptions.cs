using System;

namespace NorviVex.DeviceLinkLayer
{
    /// <summary>
    /// The device cannot be accessed: its port is held by another program, or the PIN was not verified.
    /// </summary>
    public class DeviceConnector_Exception_UnableToAccessDevice : Exception
    {
        public DeviceConnector_Exception_UnableToAccessDevice(string message) : base(message) { }
    }

    /// <summary>
    /// A lock code the user may correct and enter again.
    /// </summary>
    public class LockCodeHandler_Exception : Exception
    {
        public LockCodeHandler_Exception(string message) : base(message) { }
    }
}
