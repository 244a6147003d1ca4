/*
 * Decodes a 4-byte access-specifier payload: a flag from the first byte, then three reserved bytes
 * that must be zero or a DataLink_Exception is thrown.
 */
using NorviVex.DataLinkLayer;


namespace NorviVex.DeviceLinkLayer.Packets
{
    // DEVICE LINK AccessSpecifier = Bit7 + Reserved (3Byte)
    internal class AccessSpecifier : IAccessSpecifier
    {
        /// <summary>
        /// Named constants to compare AccessFlag against.
        /// </summary>
        public bool AccessDenied { get; } = false;
        public bool AccessGranted { get; } = true;

        public bool AccessFlag { get; set; }

        private int Reserved { get; set; }


        public AccessSpecifier() { }

        public void ExtractPayload(byte[] deviceLinkPayload)
        {
            int index = 0;

            // Mask 0xFE tests bits 1 to 7, so a first byte of 0x01 gives false and 0x80 gives
            // true.
            if ((deviceLinkPayload[index++] & 0xFE) > 0)
            {
                AccessFlag = true;
            }
            else
            {
                AccessFlag = false;
            }

            Reserved = 0x00010000 * deviceLinkPayload[index++] + 0x00000100 * deviceLinkPayload[index++] + deviceLinkPayload[index++];

            ValidatePayload();
        }

        private void ValidatePayload()
        {
            if (Reserved != 0) { throw new DataLink_Exception("Access specifier exception!\n\nPayload validation failed: reserved bytes are not '0'."); }
        }
    }
}
