using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using EvteLin;


namespace NorviVex.DeviceLinkLayer
{
    /// <summary>
    /// Searches, connects and disconnects devices for the main window. While a device is connected a
    /// watchdog polls the link state (it sends nothing to the device, so it never comes between a
    /// request and its answer) and raises ConnectionUnexpectedlyTerminated once when the link is gone
    /// without DisconnectDevice, e.g. after a reboot request closed it.
    /// </summary>
    public class DeviceConnector
    {
        public event EventHandler<DeviceIdsEventArgs> ElleLixDeviceIdsReceived;
        public event EventHandler<string> DisplayMessage;
        public event EventHandler ConnectionUnexpectedlyTerminated;


        // PRIVATE FIELDS //////////////////////////////////////////////////////////////////////////////////////////////////////

        const int _cConnectionWatchdogInterval_ms = 1000;

        readonly IDeviceLink _deviceLink;
        readonly IExpomPacketHandler _expomPacketHandler;

        CancellationTokenSource _connectionWatchdogCancellation;


        // P U B L I C   M E T H O D S    ///////////////////////////////////////////////////////////////////////////////////

        #region Constructor
        public DeviceConnector(IDeviceLink deviceLink, IExpomPacketHandler expomPacketHandler)
        {
            _deviceLink = deviceLink;
            _expomPacketHandler = expomPacketHandler;
        }
        #endregion

        /// <summary>
        /// Always ends with ElleLixDeviceIdsReceived; after an error the list is empty and the error
        /// goes out through DisplayMessage first.
        /// </summary>
        public async Task InitiateSearchForDevicesAsync(DeviceType deviceType)
        {
            // The search closes any open link, so the connection is not watched any more.
            StopConnectionWatchdog();

            List<int> deviceIds = new List<int>();

            try
            {
                deviceIds = await Task.Run(() => _deviceLink.SearchDevices(deviceType));
            }
            catch (Exception e)
            {
                DisplayMessage?.Invoke(this, "Error while searching for devices:\n\n" + e.Message);
            }

            ElleLixDeviceIdsReceived?.Invoke(this, new DeviceIdsEventArgs(deviceIds));
        }

        /// <summary>
        /// Throws DeviceConnector_Exception_UnableToAccessDevice when the port is held by another program
        /// or the PIN was not verified.
        /// </summary>
        public void ConnectToDevice(int deviceId)
        {
            StopConnectionWatchdog();

            try
            {
                _deviceLink.OpenSocket(deviceId);
            }
            catch (UnauthorizedAccessException e)
            {
                throw new DeviceConnector_Exception_UnableToAccessDevice(e.Message);
            }

            StartConnectionWatchdog();
        }

        /// <summary>
        /// Harmless when no device is connected.
        /// </summary>
        public void DisconnectDevice()
        {
            StopConnectionWatchdog();
            _deviceLink.CloseSocket();
        }


        // P R I V A T E   M E T H O D S    /////////////////////////////////////////////////////////////////////////////////

        void StartConnectionWatchdog()
        {
            _connectionWatchdogCancellation = new CancellationTokenSource();
            CancellationToken cancellationToken = _connectionWatchdogCancellation.Token;

            Task.Run(async () =>
            {
                while (!cancellationToken.IsCancellationRequested)
                {
                    await Task.Delay(_cConnectionWatchdogInterval_ms);

                    // The link state is read before the cancellation, so a link closed by
                    // DisconnectDevice (which cancels first) is never reported.
                    if (!_expomPacketHandler.DeviceIsConnected() && !cancellationToken.IsCancellationRequested)
                    {
                        ConnectionUnexpectedlyTerminated?.Invoke(this, EventArgs.Empty);
                        return;
                    }
                }
            });
        }

        void StopConnectionWatchdog()
        {
            _connectionWatchdogCancellation?.Cancel();
        }
    }
}
