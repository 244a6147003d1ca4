// Stand-in for FTDI's FTD2XX_NET wrapper of the D2XX driver. The USB devices it lists are the
// meter stand-ins that are running: the environment variable FTDI_STANDIN_DIR names a folder in
// which each running meter stand-in keeps a file "<SerialNumber>.device" of three lines:
// description, serial number and port name (e.g. /dev/ttyUSB0). No folder, no devices.
using System;
using System.IO;
using System.Linq;

namespace FTD2XX_NET
{
    public class FTDI
    {
        private const string _cDeviceFolderVariable = "FTDI_STANDIN_DIR";

        private FT_DEVICE_INFO_NODE[] _devices = new FT_DEVICE_INFO_NODE[0];
        private FT_DEVICE_INFO_NODE _openDevice;

        public enum FT_STATUS
        {
            FT_OK,
            FT_DEVICE_NOT_FOUND = 2,
            FT_DEVICE_NOT_OPENED = 3,
        }

        public class FT_DEVICE_INFO_NODE
        {
            public string SerialNumber;
            public string Description;
            internal string PortName;
        }

        // Resets the open device, which for a stand-in is nothing to do.
        public FT_STATUS ResetPort() => _openDevice == null ? FT_STATUS.FT_DEVICE_NOT_OPENED : FT_STATUS.FT_OK;

        // Like the driver, takes a new list of the attached devices, which GetDeviceList then returns.
        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            string folder = Environment.GetEnvironmentVariable(_cDeviceFolderVariable);
            _devices = string.IsNullOrEmpty(folder) || !Directory.Exists(folder)
                ? new FT_DEVICE_INFO_NODE[0]
                : Directory.GetFiles(folder, "*.device")
                    .OrderBy(file => file, StringComparer.Ordinal)
                    .Select(File.ReadAllLines)
                    .Where(lines => lines.Length >= 3)
                    .Select(lines => new FT_DEVICE_INFO_NODE { Description = lines[0], SerialNumber = lines[1], PortName = lines[2] })
                    .ToArray();
            devcount = (uint)_devices.Length;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            Array.Copy(_devices, devicelist, Math.Min(_devices.Length, devicelist.Length));
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            _openDevice = _devices.FirstOrDefault(device => device.SerialNumber == serialnumber);
            return _openDevice == null ? FT_STATUS.FT_DEVICE_NOT_FOUND : FT_STATUS.FT_OK;
        }

        public FT_STATUS GetCOMPort(out string ComPortName)
        {
            ComPortName = _openDevice?.PortName ?? string.Empty;
            return _openDevice == null ? FT_STATUS.FT_DEVICE_NOT_OPENED : FT_STATUS.FT_OK;
        }

        public FT_STATUS Close()
        {
            _openDevice = null;
            return FT_STATUS.FT_OK;
        }
    }
}
