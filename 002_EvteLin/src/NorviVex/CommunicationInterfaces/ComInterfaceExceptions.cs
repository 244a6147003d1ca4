/*
 * Exceptions of the port layer. The timeout exception derives from the general one, so catching
 * ComInterface_Exception also catches timeouts.
 */
using System;

namespace NorviVex.CommunicationInterfaces
{
    public class ComInterface_Exception : Exception
    {
        public ComInterface_Exception(string message) : base(message) { }
    }

    /// <summary>
    /// Thrown by IComInterface.ReceiveData when the requested bytes have not arrived in time.
    /// </summary>
    public class ComInterface_WaitingForPacketTimeout_Exception : ComInterface_Exception
    {
        public ComInterface_WaitingForPacketTimeout_Exception(string message) : base(message) { }
    }
}
