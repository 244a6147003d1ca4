namespace EvteLin
{
    public partial class DataPowerSwitcher
    {
        /// <summary>
        /// Closes the handle opened by OpenCP210xConnection. The return status is ignored, as a
        /// failed open is closed the same way before its retry.
        /// </summary>
        public void CloseCP210xConnection()
        {
            _cp210x.Close(_switcherDeviceHandle);
            IsOpen = false;
        }
    }
}
