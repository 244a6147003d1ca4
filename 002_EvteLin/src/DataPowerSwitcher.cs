using System;

namespace EvteLin
{
    public partial class DataPowerSwitcher : IDataPowerSwitcher
    {
        public bool IsAvailable { get; private set; }
        public bool IsOpen { get; private set; }

        private IntPtr _switcherDeviceHandle;
        private ushort[] _gpioLatchValue;
        private readonly ICP210x _cp210x;

        const int _cGpioLatchDataValue = 0;
        const int _cGpioLatchPowerValue = 12;
        const int _cGpioLatchUnplugValue = 3;


        /// <summary>
        /// The latch buffer starts at zero and is only meaningful after InitializeConnection has
        /// read the device latch.
        /// </summary>
        public DataPowerSwitcher(ICP210xFactory cp210xFactory)
        {
            _cp210x = cp210xFactory.GetCP210x();
            IsAvailable = false;
            _gpioLatchValue = new ushort[8];
        }

        /// <summary>
        /// Confirms a CP2102 is attached, then leaves the connection closed; IsAvailable stays
        /// false when no CP210x is found, and no exception is raised in that case.
        /// </summary>
        public void InitializeConnection()
        {
            int numDevices = 0;

            // The return status is ignored here; only the device count decides availability.
            _cp210x.GetNumDevices(ref numDevices);           // Get the number of devices (Number of CP210x connected to PC)
            if (numDevices == 0)
            {
                IsAvailable = false;
                return;
            }
            // Returns early when a connection is already open, so availability is not rechecked
            // then.
            if(IsOpen)
            {
                return;
            }

            byte[] PartNumber = new byte[1];                                        // PartNumber will contain the device Part number
            OpenCP210xConnection();
            if (_cp210x.GetPartNumber(_switcherDeviceHandle, PartNumber) != (int)CP210xRuntimeDLL.Result.CP210x_SUCCESS)  // Get the device PartNumber
            {
                IsAvailable = false;
                CloseCP210xConnection();
                throw new DataPowerSwitcher_Exception("Data Power Switcher: Error reading part number");
            }
            // Any other part number is rejected, since the latch layout written below is assumed
            // for this part only.
            if (PartNumber[0] != 0x22)                                              // Check if PartNumber == CP2102
            {
                IsAvailable = false;
                CloseCP210xConnection();
                throw new DataPowerSwitcher_Exception("Data Power Switcher: Incompatible part number detected (Part No. = " + PartNumber[0] + ")");
            }

            // Successfully initialized CP210x GPIO controller on the device:
            IsAvailable = true;
            // Seeds the cached latch so later writes keep the pins outside the switched value as
            // read.
            ReadGpioLatchValue();
            CloseCP210xConnection();
        }

        public void SwitchToData()
        {
            OpenCP210xConnection();
            UnplugDevice();
            // The meter stays unplugged for one second before the new mode is set, so it sees a
            // clean disconnect.
            System.Threading.Thread.Sleep(1000);
            _gpioLatchValue[0] = _cGpioLatchDataValue;
            WriteGpioLatch();
            CloseCP210xConnection();
        }

        public void SwitchToPower()
        {
            OpenCP210xConnection();
            UnplugDevice();
            System.Threading.Thread.Sleep(1000);
            _gpioLatchValue[0] = _cGpioLatchPowerValue;
            WriteGpioLatch();
            CloseCP210xConnection();
        }


        /// <summary>
        /// Sets the two low latch bits on top of the current value to detach the meter; the
        /// connection must already be open.
        /// </summary>
        public void UnplugDevice()
        {
            _gpioLatchValue[0] |= _cGpioLatchUnplugValue;
            WriteGpioLatch();
        }

        /// <summary>
        /// Always uses device index 0, so only the first CP210x found is driven.
        /// </summary>
        public void OpenCP210xConnection()
        {
            if (_cp210x.Open(0, ref _switcherDeviceHandle) == (int)CP210xRuntimeDLL.Result.CP210x_SUCCESS)		// Open the connection with the CP210x
            {
                IsOpen = true;
            }
            else
            {
                // we have to try again one more time, since this is a little more flaky
                CloseCP210xConnection();
                // Closes and waits briefly before the single retry; a second failure marks the
                // switcher unavailable and throws.
                System.Threading.Thread.Sleep(50);
                if (_cp210x.Open(0, ref _switcherDeviceHandle) == (int)CP210xRuntimeDLL.Result.CP210x_SUCCESS)		// Open the connection with the CP210x
                {
                    IsOpen = true;
                }
                else
                {
                    IsAvailable = false;
                    IsOpen = false;
                    throw new DataPowerSwitcher_Exception("Data Power Switcher: Access to CP210x failed");
                }
            }
        }

        private void ReadGpioLatchValue()
        {
            if (_cp210x.ReadLatch(_switcherDeviceHandle, _gpioLatchValue) != (int)CP210xRuntimeDLL.Result.CP210x_SUCCESS)       // Read the GPIO latch value
            {
                IsAvailable = false;
                CloseCP210xConnection();
                throw new DataPowerSwitcher_Exception("Data Power Switcher: CP2102 cannot be accessed (ReadLatch error)");
            }
        }

        private void WriteGpioLatch()
        {
            // The mask covers the four low pins and only the first cached latch word is written.
            if (_cp210x.WriteLatch(_switcherDeviceHandle, 0x0F, _gpioLatchValue[0]) != (int)CP210xRuntimeDLL.Result.CP210x_SUCCESS)      // Write the new GPIO latch value defined at latchValue: all four pins have to be written at once (0x0F in mask bitmap)
            {
                IsAvailable = false;
                CloseCP210xConnection();
                throw new DataPowerSwitcher_Exception("Data Power Switcher: CP2102 cannot be accessed (WriteLatch error)");
            }
        }

    }
}
