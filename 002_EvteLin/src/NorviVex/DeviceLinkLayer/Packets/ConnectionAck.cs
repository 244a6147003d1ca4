/*
 * Decodes a 4-byte connection acknowledgement: a lock-code flag from bit 0 of the first byte, then
 * three reserved bytes that must all be zero.
 */
using NorviVex.DataLinkLayer;


namespace NorviVex.DeviceLinkLayer.Packets
{
   //  DEVICE LINK: ConnectionAck = Bit0 + Reserved (3Byte)
   internal class ConnectionAck : IConnectionAck
   {
        public bool LockCodeRequired { get; } = true;
        public bool NoLockCodeRequired { get; } = false;

        public bool LockCodeFlag { get; set; }

        private int Reserved { get; set; }


        public ConnectionAck() { }

        public void ExtractPayload(byte[] deviceLinkPayload)
        {
            int index = 0;

            // Only bit 0 counts, so 0x01 gives true and 0x02 gives false.
            if ((deviceLinkPayload[index++] & 0x01) > 0)
            {
                LockCodeFlag = true;
            }
            else
            {
                LockCodeFlag = false;
            }

            // The three reserved bytes are combined big-endian, so any non-zero byte makes
            // ValidatePayload throw.
            Reserved = 0x00010000 * deviceLinkPayload[index++] + 0x00000100 * deviceLinkPayload[index++] + deviceLinkPayload[index++];

            ValidatePayload();
        }

        private void ValidatePayload()
        {
            if (Reserved != 0) { throw new DataLink_Exception("Access specifier exception!\n\nPayload validation failed: reserved bytes are not '0'."); }
        }
    }
}
