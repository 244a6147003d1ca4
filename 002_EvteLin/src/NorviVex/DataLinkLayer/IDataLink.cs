/*
 * Sends and receives framed messages over one selected port. DeviceLink selects a port, says
 * hello, exchanges messages and unselects the port again.
 */
using System.Collections.Generic;


namespace NorviVex.DataLinkLayer
{
    public interface IDataLink
    {
        List<string> GetListOfConnectedSyriroDevices(string deviceType);
        bool IsConnected();
        void SayHello();
        void SelectComLink(string comLinkId);
        void UnselectComLink();
        void SendMessage(byte[] payload);
        /// <summary>
        /// DeviceLink waits 1000 ms here for each answer to its own link requests.
        /// </summary>
        byte[] ReceiveMessage(int timeout_ms);
    }
}
