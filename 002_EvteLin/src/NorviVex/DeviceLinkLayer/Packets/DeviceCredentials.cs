/*
 * Decodes an 8-byte payload: a big-endian device id, then a big-endian integer passed to
 * DeviceType.Parse. Bytes past the eighth are ignored, and a payload shorter than 8 bytes throws
 * IndexOutOfRangeException.
 */
namespace NorviVex.DeviceLinkLayer.Packets
{
    public class DeviceCredentials : IDeviceCredentials
    {
        public int DeviceId { get; set; }
        public DeviceType DeviceType { get; set; }


        public DeviceCredentials() { }

        public void ExtractPayload(byte[] deviceLinkPayload)
        {
            int index = 0;

            DeviceId = 0x01000000 * deviceLinkPayload[index++] + 0x00010000 * deviceLinkPayload[index++] + 0x00000100 * deviceLinkPayload[index++] + deviceLinkPayload[index++];
            DeviceType = DeviceType.Parse(0x01000000 * deviceLinkPayload[index++] + 0x00010000 * deviceLinkPayload[index++] + 0x00000100 * deviceLinkPayload[index++] + deviceLinkPayload[index++]);
        }
    }
}
