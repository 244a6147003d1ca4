/*
 * Reads a device link payload and exposes whether the device requires a lock code.
 */
namespace NorviVex.DeviceLinkLayer.Packets
{
    public interface IConnectionAck
    {
        bool LockCodeRequired { get; }
        bool LockCodeFlag { get; }
        void ExtractPayload(byte[] deviceLinkPayload);
    }
}
