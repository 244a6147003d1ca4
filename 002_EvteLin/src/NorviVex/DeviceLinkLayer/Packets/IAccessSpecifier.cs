/*
 * Reads a device link payload and exposes its access grant and access flag.
 */
namespace NorviVex.DeviceLinkLayer.Packets
{
    public interface IAccessSpecifier
    {
        bool AccessGranted { get; }
        bool AccessFlag { get; }
        void ExtractPayload(byte[] deviceLinkPayload);
    }
}
