namespace NorviVex.DeviceLinkLayer
{
    /// <summary>
    /// Lock code requests answered by the device; each returns true when the device grants access.
    /// </summary>
    public interface IDeviceLinkVerification
    {
        bool VerifyLockCode(int lockCode);
        bool VerifyPuk(int puk);
        bool SetLockCode(int lockCode);
        bool DisableLockCode();
    }
}
