// DEVICE LINK LAYER
//
// Every data-link payload starts with a 4-byte big-endian link type; the rest is the device-link payload.
// All integers are big-endian.
//
//   type  name             direction  device-link payload                       answer
//   0x01  GET_CREDENTIALS  H -> D     -                                         0x81 CREDENTIALS: u32 deviceId, u32 typeCode
//   0x02  CONNECT          H -> D     u32 deviceId                              0x82 CONNECTION_ACK: byte0 bit0 = PIN required, bytes 1-3 zero
//   0x03  VERIFY_PIN       H -> D     u32 pin                                   0x83 ACCESS_SPECIFIER: byte0 0x80 granted / 0x00 denied, bytes 1-3 zero
//   0x04  VERIFY_PUK       H -> D     u32 puk                                   0x83 ACCESS_SPECIFIER
//   0x05  SET_PIN          H -> D     u32 pin                                   0x83 ACCESS_SPECIFIER (granted = stored and PIN active)
//   0x06  DISABLE_PIN      H -> D     -                                         0x83 ACCESS_SPECIFIER
//   0x07  DISCONNECT       H -> D     -                                         none
//   0x10  APP_DATA         both       app message (u32 packet id + body)        0x10 APP_DATA or none, per packet id
//
// ReceivePacket accepts only APP_DATA and strips the 4 link-type bytes.
// DeviceType codes: 4 = ExpoM-RF4 (FTDI description "ExpoM-RF4").
// The data link's hello (empty frame answered by an empty frame) comes before GET_CREDENTIALS and CONNECT.

using System;
using System.Collections.Generic;
using System.Linq;

using NorviVex.DataLinkLayer;
using NorviVex.DeviceLinkLayer.Packets;
using SyriroUtilities;
using SyriroUtilities.NumberProvider;


namespace NorviVex.DeviceLinkLayer
{
    /// <summary>
    /// Finds devices, opens and closes the session with one of them and carries the application
    /// messages over its one data link.
    /// </summary>
    public class DeviceLink : IDeviceLink, IDeviceLinkVerification
    {
        //P U B L I C   P R O P E R T I E S    ////////////////////////////////////////////////////////////////////////////////////
        #region Public Properties
        public bool IsLocked { get; set; }

        public IDeviceCredentials DeviceCredentials { get; private set; }

        public bool IsConnected
        {
            get { return DeviceIsConnected(); }
        }
        #endregion


        // PRIVATE FIELDS //////////////////////////////////////////////////////////////////////////////////////////////////////

        // Device link types (see the table at the top of this file)
        const int _cGetCredentials = 0x01;
        const int _cConnect = 0x02;
        const int _cVerifyPin = 0x03;
        const int _cVerifyPuk = 0x04;
        const int _cSetPin = 0x05;
        const int _cDisablePin = 0x06;
        const int _cDisconnect = 0x07;
        const int _cAppData = 0x10;

        const int _cCredentials = 0x81;
        const int _cConnectionAck = 0x82;
        const int _cAccessSpecifier = 0x83;

        const int _cDeviceLinkHeaderSize = 4;
        const int _cResponseTimeout_ms = 1000;

        readonly IDataLink _dataLink = new DataLink();
        ILockCodeRequestRelay _lockCodeRequestRelay;

        /// <summary>
        /// Port of each device found by the last search.
        /// </summary>
        readonly Dictionary<int, string> _comLinkIdsOfDevices = new Dictionary<int, string>();


        // P U B L I C   M E T H O D S    ///////////////////////////////////////////////////////////////////////////////////

        #region Constructor
        public DeviceLink(ILockCodeRequestRelay lockCodeRequestRelay)
        {
            _lockCodeRequestRelay = lockCodeRequestRelay;
        }
        #endregion

        public void OverrideLockCodeRequestRelay(ILockCodeRequestRelay lockCodeRequestRelay)
        {
            _lockCodeRequestRelay = lockCodeRequestRelay;
        }

        /// <summary>
        /// Every port of this type is opened in turn and asked for its credentials. Ports that cannot be
        /// opened or do not answer (e.g. held by another program) are skipped. Any open link is closed.
        /// </summary>
        public List<int> SearchDevices(DeviceType deviceType)
        {
            _comLinkIdsOfDevices.Clear();

            foreach (string comLinkId in _dataLink.GetListOfConnectedSyriroDevices(deviceType.FtdiDescription))
            {
                try
                {
                    _dataLink.SelectComLink(comLinkId);
                    _dataLink.SayHello();
                    IDeviceCredentials deviceCredentials = RequestDeviceCredentials();

                    if (deviceCredentials.DeviceType == deviceType)
                        _comLinkIdsOfDevices[deviceCredentials.DeviceId] = comLinkId;
                }
                catch (Exception)
                {
                    // Not a device that can be reached now; the search goes on with the next port.
                }
                finally
                {
                    _dataLink.UnselectComLink();
                }
            }

            return _comLinkIdsOfDevices.Keys.ToList();
        }

        /// <summary>
        /// A device that requires a PIN gets it through the lock code request relay; when access is not
        /// granted the link is closed again and DeviceConnector_Exception_UnableToAccessDevice follows.
        /// </summary>
        public void OpenSocket(int deviceId)
        {
            if (!_comLinkIdsOfDevices.TryGetValue(deviceId, out string comLinkId))
                throw new DataLink_Exception("Device " + deviceId + " was not found by the last device search.");

            _dataLink.SelectComLink(comLinkId);

            try
            {
                _dataLink.SayHello();
                DeviceCredentials = RequestDeviceCredentials();

                IConnectionAck connectionAck = new ConnectionAck();
                connectionAck.ExtractPayload(Request(_cConnect, ByteProvider.Parse(deviceId, 4).Value, _cConnectionAck));
                IsLocked = connectionAck.LockCodeFlag == connectionAck.LockCodeRequired;

                if (IsLocked && !_lockCodeRequestRelay.RequestLockCode())
                    throw new DeviceConnector_Exception_UnableToAccessDevice("Access to device " + deviceId + " denied: PIN not verified.");
            }
            catch (Exception)
            {
                _dataLink.UnselectComLink();
                throw;
            }
        }

        /// <summary>
        /// Ends the session with the device and closes the port; does nothing when no link is open.
        /// </summary>
        public void CloseSocket()
        {
            try
            {
                if (DeviceIsConnected())
                    SendDeviceLinkMessage(_cDisconnect, null);
            }
            finally
            {
                _dataLink.UnselectComLink();
            }
        }

        public bool DeviceIsConnected()
        {
            return _dataLink.IsConnected();
        }

        public void SendPacket(byte[] appMessage)
        {
            if (!DeviceIsConnected())
                throw new SerialClosed_Exceptions("Device link: no device connected.");

            SendDeviceLinkMessage(_cAppData, appMessage);
        }

        /// <summary>
        /// Anything but application data is refused with DataLink_Exception.
        /// </summary>
        public byte[] ReceivePacket(int timeout_ms)
        {
            byte[] message = _dataLink.ReceiveMessage(timeout_ms);

            return StripLinkHeader(message, _cAppData, "Device link: received no application data.");
        }

        public bool VerifyLockCode(int lockCode)
        {
            return RequestAccess(_cVerifyPin, ByteProvider.Parse(lockCode, 4).Value);
        }

        public bool VerifyPuk(int puk)
        {
            return RequestAccess(_cVerifyPuk, ByteProvider.Parse(puk, 4).Value);
        }

        public bool SetLockCode(int lockCode)
        {
            if (!RequestAccess(_cSetPin, ByteProvider.Parse(lockCode, 4).Value))
                return false;

            IsLocked = true;
            return true;
        }

        public bool DisableLockCode()
        {
            if (!RequestAccess(_cDisablePin, null))
                return false;

            IsLocked = false;
            return true;
        }


        // P R I V A T E   M E T H O D S    /////////////////////////////////////////////////////////////////////////////////

        IDeviceCredentials RequestDeviceCredentials()
        {
            IDeviceCredentials deviceCredentials = new DeviceCredentials();
            deviceCredentials.ExtractPayload(Request(_cGetCredentials, null, _cCredentials));
            return deviceCredentials;
        }

        bool RequestAccess(int linkType, byte[] payload)
        {
            IAccessSpecifier accessSpecifier = new AccessSpecifier();
            accessSpecifier.ExtractPayload(Request(linkType, payload, _cAccessSpecifier));
            return accessSpecifier.AccessFlag == accessSpecifier.AccessGranted;
        }

        /// <summary>
        /// One device-link round trip; returns the device-link payload of the answer.
        /// </summary>
        byte[] Request(int linkType, byte[] payload, int responseLinkType)
        {
            SendDeviceLinkMessage(linkType, payload);
            byte[] response = _dataLink.ReceiveMessage(_cResponseTimeout_ms);

            return StripLinkHeader(response, responseLinkType, "Device link: unexpected answer to link type 0x" + linkType.ToString("X2") + ".");
        }

        void SendDeviceLinkMessage(int linkType, byte[] payload)
        {
            byte[] message = new byte[_cDeviceLinkHeaderSize + (payload == null ? 0 : payload.Length)];

            ByteProvider.Parse(linkType, _cDeviceLinkHeaderSize).Value.CopyTo(message, 0);
            if (payload != null) payload.CopyTo(message, _cDeviceLinkHeaderSize);

            _dataLink.SendMessage(message);
        }

        /// <summary>
        /// The device-link payload of a message of the expected link type; any other message is
        /// refused with DataLink_Exception.
        /// </summary>
        static byte[] StripLinkHeader(byte[] message, int expectedLinkType, string error)
        {
            int index = 0;
            if (message.Length < _cDeviceLinkHeaderSize || ByteProvider.ConcatenateInt(message, ref index, _cDeviceLinkHeaderSize) != expectedLinkType)
                throw new DataLink_Exception(error);

            return message.Skip(_cDeviceLinkHeaderSize).ToArray();
        }
    }
}
