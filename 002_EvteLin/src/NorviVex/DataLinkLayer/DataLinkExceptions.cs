/*
 * Exceptions of the data link. Both the timeout and the integrity exceptions derive from
 * DataLink_Exception, so one catch of that type covers all three. DeviceLink throws
 * DataLink_Exception itself for an unknown device or an unexpected link type.
 */
using System;

namespace NorviVex.DataLinkLayer
{
    public class DataLink_Exception : Exception
    {
        public DataLink_Exception(string message) : base(message) { }
    }

    public class DataLink_WaitingForPacketTimeout_Exception : DataLink_Exception
    {
        public DataLink_WaitingForPacketTimeout_Exception(string message) : base(message) { }
    }

    /// <summary>
    /// A frame whose preamble or postamble is wrong.
    /// </summary>
    public class DataLink_PacketIntegrity_Exception : DataLink_Exception
    {
        public DataLink_PacketIntegrity_Exception(string message) : base(message) { }
    }
}
