using System.Collections.Generic;


namespace NorviVex.CommunicationInterfaces
{
    /// <summary>
    /// One kind of port the data link can talk through. Implementations need a public parameterless
    /// constructor, since ComInterfaceHandler creates them with Activator.CreateInstance.
    /// </summary>
    public interface IComInterface
    {
        string ComLinkName { get; }
        /// <summary>
        /// True while the assigned port is open.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// Names of the ports whose device description equals deviceType.
        /// </summary>
        List<string> GetListOfComLinkIds(string deviceType);
        void SendData(byte[] txData);
        /// <summary>
        /// Returns exactly dataLength bytes, or throws ComInterface_WaitingForPacketTimeout_Exception
        /// when they have not arrived within timeout_ms.
        /// </summary>
        byte[] ReceiveData(int timeout_ms, int dataLength);
        /// <summary>
        /// Opens the named port; throws ComInterface_Exception when it cannot be found.
        /// </summary>
        void AssignDevice(string comLinkName);
        void UnassignDevice();
    }
}
