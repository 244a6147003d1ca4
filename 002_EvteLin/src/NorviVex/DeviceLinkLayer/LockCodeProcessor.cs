namespace NorviVex.DeviceLinkLayer
{
    /// <summary>
    /// Passes PIN and PUK requests to the device; the device decides, nothing is checked against a
    /// code on this side.
    /// </summary>
    public class LockCodeProcessor : ILockCodeProcessor
    {
        // The PIN has at most six digits.
        const int _cMaxLockCode = 999999;

        readonly IDeviceLinkVerification _deviceLinkVerification;


        public LockCodeProcessor(IDeviceLinkVerification deviceLinkVerification)
        {
            _deviceLinkVerification = deviceLinkVerification;
        }

        public bool VerifyLockCode(int lockCode)
        {
            return _deviceLinkVerification.VerifyLockCode(lockCode);
        }

        public bool VerifyPuk(int puk)
        {
            return _deviceLinkVerification.VerifyPuk(puk);
        }

        public void SetLockCode(int lockCode)
        {
            if (lockCode < 0 || lockCode > _cMaxLockCode)
                throw new LockCodeHandler_Exception("The PIN must have 1 to 6 digits (0 ... " + _cMaxLockCode + ").");

            if (!_deviceLinkVerification.SetLockCode(lockCode))
                throw new LockCodeHandler_Exception("The device refused the new PIN.");
        }

        public void DisableLockCode()
        {
            if (!_deviceLinkVerification.DisableLockCode())
                throw new LockCodeHandler_Exception("The device refused to disable the PIN.");
        }
    }
}
