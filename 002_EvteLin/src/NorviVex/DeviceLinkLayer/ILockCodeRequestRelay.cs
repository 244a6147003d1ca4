namespace NorviVex.DeviceLinkLayer
{
    public interface ILockCodeRequestRelay
    {
        /// <summary>
        /// Asks the user for the PIN of the device being connected; true when the device granted access.
        /// </summary>
        bool RequestLockCode();
    }
}
