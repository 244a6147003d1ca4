namespace NorviVex.DeviceLinkLayer
{
    public interface ILockCodeProcessor
    {
        bool VerifyLockCode(int lockCode);
        bool VerifyPuk(int puk);
        /// <summary>
        /// Throws LockCodeHandler_Exception when the PIN is out of range or the device refuses it.
        /// </summary>
        void SetLockCode(int lockCode);
        void DisableLockCode();
    }
}
