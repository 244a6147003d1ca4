/*
 * Reads a device link payload into a device's id and DeviceType.
 */
namespace NorviVex.DeviceLinkLayer.Packets
{
    public interface IDeviceCredentials
    {
        int DeviceId { get; }
        DeviceType DeviceType { get; }
        void ExtractPayload(byte[] deviceLinkPayload);
    }
}
