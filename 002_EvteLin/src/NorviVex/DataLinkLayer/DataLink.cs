/*
 * Frames messages over one selected communication interface. A packet is the 4-character preamble,
 * a 4-byte big-endian payload length, the payload, four zero flag and reserved bytes, a 4-byte CRC
 * field written as zero, and the preamble reversed as a postamble. SelectComLink must succeed
 * before SendMessage or ReceiveMessage is called. SayHello sends an empty packet and expects an
 * empty reply.
 */
using System;
using System.Collections.Generic;

using NorviVex.CommunicationInterfaces;


namespace NorviVex.DataLinkLayer
{
    public class DataLink : IDataLink
    {
        // P R I V A T E   F I E L D S    ///////////////////////////////////////////////////////////////////////////////////

        IComInterface _comInterface;
        readonly IComInterfaceHandler _comInterfaceHandler;


        // Data Link Layer constants
        const string _cPreamble = "ERF4";
        const int _cDataLinkHeaderSize = 8;
        /// <summary>
        /// The end block is the 4 flag and reserved bytes, the 4 CRC bytes and the 4 postamble
        /// bytes.
        /// </summary>
        const int _cDataLinkEndSize = 12;


        // P U B L I C   M E T H O D S    ///////////////////////////////////////////////////////////////////////////////////

        #region Constructor
        public DataLink()
        {
            _comInterfaceHandler = new ComInterfaceHandler();
        }
        #endregion

        public List<string> GetListOfConnectedSyriroDevices(string deviceType)
        {
            return _comInterfaceHandler.GetComLinks(deviceType);
        }

        public bool IsConnected()
        {
            if(_comInterface == null) 
                return false;

            return _comInterface.IsConnected;
        }

        public void SayHello()
        {
            SayHello(3000);
        }

        public void SayHello(int timeout_ms)
        {
            byte[] response;

            try
            {
                // A null payload produces a 20-byte packet with a length field of zero.
                SendMessage(null);
                response = ReceiveMessage(timeout_ms);
            }

            catch (DataLink_WaitingForPacketTimeout_Exception)
            {
                throw;
            }

            // Any payload in the reply is treated as a protocol error.
            if (response.Length != 0)
                throw new DataLink_Exception("Received unexpected message after saying hello to data link!");
        }

        public void SelectComLink(string comLinkId)
        {
            // The current link is released first, so at most one link is held at a time. Only
            // ComInterface_Exception is rewrapped as DataLink_Exception; other exceptions pass
            // through unchanged.
            if (_comInterface != null) 
                UnselectComLink();
            
            try
            {
                _comInterface = _comInterfaceHandler.AssignComLink(comLinkId);
            }
            catch (ComInterface_Exception e)
            {
                throw new DataLink_Exception(e.Message);
            }
        }

        public void UnselectComLink()
        {
            if (_comInterface == null)
                return;

            _comInterfaceHandler.UnassignComLink(_comInterface);
            _comInterface = null;
        }

        public void SendMessage(byte[] payload)
        {
            byte[] packet;
            int payloadLength;

            // Calculate length of the packet
            if (payload == null)
            {
                payloadLength = 0;
                packet = new byte[_cDataLinkHeaderSize + _cDataLinkEndSize];
            }
            else
            {
                payloadLength = payload.Length;
                packet = new byte[_cDataLinkHeaderSize + _cDataLinkEndSize + payloadLength];
            }

            int index = 0;

            // Header
            foreach (char chr in _cPreamble) { packet[index++] = (byte)chr; }

            // The length is written most significant byte first, so 300 becomes 00 00 01 2C.
            packet[index++] = (byte)(payloadLength >> 24);
            packet[index++] = (byte)(payloadLength >> 16);
            packet[index++] = (byte)(payloadLength >> 8);
            packet[index++] = (byte)(payloadLength);

            // Payload
            if (payload != null) { foreach (byte dat in payload) { packet[index++] = dat; } }

            // End: CRC -> CrcFlag & res(3Byte)
            packet[index++] = 0x00;
            packet[index++] = 0x00;
            packet[index++] = 0x00;
            packet[index++] = 0x00;

            uint crc = 0;
            packet[index++] = (byte)(crc >> 24);
            packet[index++] = (byte)(crc >> 16);
            packet[index++] = (byte)(crc >> 8);
            packet[index++] = (byte)(crc);

            // The postamble is the preamble's characters in reverse order.
            foreach (char chr in ReverseString(_cPreamble)) { packet[index++] = (byte)chr; }

            _comInterface.SendData(packet);
        }

        public byte[] ReceiveMessage(int timeout_ms)
        {
            // Receive header and check with _cPreamble
            byte[] buffer;

            try
            {
                // Only the header read uses the caller's timeout; the payload and end reads use a
                // fixed 1000 ms.
                buffer = _comInterface.ReceiveData(timeout_ms, _cDataLinkHeaderSize);
            }
            catch (ComInterface_WaitingForPacketTimeout_Exception e)
            {
                throw new DataLink_WaitingForPacketTimeout_Exception("Read and Verify DataLink Header: \n\n" + e.Message);
            }

            for (int index = 0; index < _cPreamble.Length; index++)
            {
                if (buffer[index] != _cPreamble[index])
                    throw new DataLink_PacketIntegrity_Exception("Preamble of data link header didn't match!");
            }

            // Get DataLink packet length
            int payloadLength = 0x01000000 * buffer[4] + 0x00010000 * buffer[5] + 0x00000100 * buffer[6] + buffer[7];
            byte[] receivedPayload = new byte[0];

            // Read Payload
            if (payloadLength > 0)
            {
                try
                {
                    buffer = _comInterface.ReceiveData(1000, payloadLength);
                }
                catch (ComInterface_WaitingForPacketTimeout_Exception e)
                {
                    throw new DataLink_WaitingForPacketTimeout_Exception("DataLink Exception while trying to read payload: \n\n" + e.Message);
                }

                receivedPayload = new byte[payloadLength];

                // The buffer from the last read is exactly payloadLength bytes long, so the copy
                // reproduces it in full.
                for (int index = 0; index < payloadLength; index++)
                    receivedPayload[index] = buffer[index];
            }

            // Read DataLink End (CRC & Reserved + Postamble)
            try
            {
                // Of the end block, only the postamble is checked; the flag, reserved and CRC
                // bytes are read but not examined.
                buffer = _comInterface.ReceiveData(1000, _cDataLinkEndSize);
            }
            catch (ComInterface_WaitingForPacketTimeout_Exception e)
            {
                throw new DataLink_WaitingForPacketTimeout_Exception("DataLink Exception while trying to read and verify Footer:\n\n" + e.Message);
            }

            // Check if postamble is valid
            string reversedPreamble = ReverseString(_cPreamble);

            for (int index = 0; index < _cPreamble.Length; index++)
            {
                // Offset 8 skips the four flag and reserved bytes and the four CRC bytes, landing
                // on the postamble.
                if (buffer[_cDataLinkHeaderSize + index] != reversedPreamble[index])
                    throw new DataLink_PacketIntegrity_Exception("Postamble of data link footer didn't match!");
            }

            // Return payload
            return receivedPayload;
        }

        string ReverseString(string s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }
    }
}
