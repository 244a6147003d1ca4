using System.Collections.Generic;

using NorviVex.DeviceLinkLayer.Packets;


namespace NorviVex.DeviceLinkLayer
{
    public interface IDeviceLink
    {
        /// <summary>
        /// True while a PIN is active on the connected device.
        /// </summary>
        bool IsLocked { get; set; }
        /// <summary>
        /// The credentials of the device last opened; kept after CloseSocket.
        /// </summary>
        IDeviceCredentials DeviceCredentials { get; }
        bool IsConnected { get; }

        /// <summary>
        /// Finds the devices of this type and remembers the port of each; returns their ids.
        /// </summary>
        List<int> SearchDevices(DeviceType deviceType);
        /// <summary>
        /// Connects to the device with this id, found by the last search; asks for the PIN through the
        /// lock code request relay when the device requires one.
        /// </summary>
        void OpenSocket(int deviceId);
        void CloseSocket();
        bool DeviceIsConnected();
        void OverrideLockCodeRequestRelay(ILockCodeRequestRelay lockCodeRequestRelay);

        /// <summary>
        /// Sends one application message (packet id + body).
        /// </summary>
        void SendPacket(byte[] appMessage);
        /// <summary>
        /// Returns the next application message (packet id + body).
        /// </summary>
        byte[] ReceivePacket(int timeout_ms);
    }
}
