namespace NorviVex.DeviceLinkLayer
{
    public interface ILockCodeRequester
    {
        /// <summary>
        /// Lets the user set a new PIN; returns whether a PIN is set afterwards.
        /// </summary>
        bool OpenLockCodeModificationUserInterface(bool lockCodeIsSet);
        void DisableLockCode();
    }
}
