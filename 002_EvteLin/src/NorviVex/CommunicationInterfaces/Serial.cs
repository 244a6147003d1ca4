/*
 * Implements the serial-port link. Discovery enumerates FTDI devices through the FTD2XX_NET driver
 * and returns the COM port name of each device whose description matches the requested type.
 * AssignDevice opens that port at 3,000,000 baud, 8 data bits, no parity, one stop bit and no
 * handshake. SendData discards pending input and then writes. ReceiveData waits until enough bytes
 * are buffered, or until the timeout passes, and then reads them. ComLinkName and IsConnected both
 * read the active port, so they need a prior AssignDevice.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;

using FTD2XX_NET;


namespace NorviVex.CommunicationInterfaces
{
    public class Serial : ISerial, IComInterface
    {
        //P U B L I C   P R O P E R T I E S    ////////////////////////////////////////////////////////////////////////////////////
        #region Public Properties

        public string ComLinkName
        {
            get { return _activeSerialPort.PortName; }
        }

        public bool IsConnected
        {
            get { return _activeSerialPort.IsOpen; }
        }
        #endregion


        // PRIVATE FIELDS //////////////////////////////////////////////////////////////////////////////////////////////////////

        // Serial Settings
        const int _cBaudRate = 3000000;
        const Parity _cParity = Parity.None;
        const int _cDataBits = 8;
        const StopBits _cStopBits = StopBits.One;
        const Handshake _cHandshake = Handshake.None;

        // Receive settings
        const int _cReadTimeout = 1000; //1000ms as maximum
        const int _cReadBufferSize = 100000;
        /// <summary>
        /// Sets how many buffered bytes raise SerialPort's DataReceived event.
        /// </summary>
        const int _cReceivedBytesThreshold = 65535;
        
        
        private SerialPort _activeSerialPort;

       
        // P U B L I C   M E T H O D S    ///////////////////////////////////////////////////////////////////////////////////

        // Tested with FTDI devices only!!!
        public List<string> GetListOfComLinkIds(string deviceType)
        {
            List<string> comLinkIdList = new List<string>();

            FTDI ftdiDriver = new FTDI();
            uint deviceCount = 0;

            // This call doesn't behave as its name implies. It should actually is be equivalent to a PowerOff and PowerOn.
            ftdiDriver.ResetPort();

            // A failed device count throws, while a failed device list only yields an empty
            // result.
            if (ftdiDriver.GetNumberOfDevices(ref deviceCount) != FTDI.FT_STATUS.FT_OK)
            {
                throw new Exception("FTDI Status is not OK");
            }

            FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[deviceCount];

            if (ftdiDriver.GetDeviceList(ftdiDeviceList) != FTDI.FT_STATUS.FT_OK)
                return comLinkIdList;

            for (uint ftdiPortIndex = 0; ftdiPortIndex < deviceCount; ftdiPortIndex++)
            {
                // Each matching device is opened briefly, by serial number, only to read its COM
                // port name, and is then closed again.
                if (ftdiDeviceList[ftdiPortIndex].Description == deviceType)
                {
                    ftdiDriver.OpenBySerialNumber(ftdiDeviceList[ftdiPortIndex].SerialNumber);
                    ftdiDriver.GetCOMPort(out string comPortName);
                    comLinkIdList.Add(comPortName);
                    ftdiDriver.Close();
                }
            }
            return comLinkIdList;
        }

        public void SendData(byte[] txData)
        {
            if (_activeSerialPort == null)
            {
                throw new Exception("Serial: no port assigned!");
            }

            // Stale input is dropped before writing, so the next read sees only the reply to this
            // packet.
            _activeSerialPort.DiscardInBuffer();

            _activeSerialPort.Write(txData, 0, txData.Length);
        }

        public byte[] ReceiveData(int timeout_ms, int dataLength)
        {
            byte[] rxData = new byte[dataLength];

            // Ticks count 100 ns units, so dividing by 10000 gives milliseconds. The loop spins
            // without sleeping; with timeout_ms 3000, it throws if fewer than dataLength bytes are
            // buffered after 3000 ms.
            long reference = DateTime.Now.Ticks / 10000;
            while (_activeSerialPort.BytesToRead < dataLength)
            {
                if (DateTime.Now.Ticks / 10000 >= (reference + timeout_ms))
                {
                    throw new ComInterface_WaitingForPacketTimeout_Exception("Timeout occurred while waiting for receiving data!");
                }
            }

            _activeSerialPort.BaseStream.Read(rxData, 0, dataLength);

            return rxData;
        }

        public void AssignDevice(string comLinkName)
        {
            // The name must appear in the system's current port list before a port object is
            // created.
            if (SerialPort.GetPortNames().Contains(comLinkName) != true)
                throw new ComInterface_Exception("Requested serial port not found.");

            _activeSerialPort = new SerialPort(comLinkName)
            {
                BaudRate = _cBaudRate,
                Parity = _cParity,
                DataBits = _cDataBits,
                StopBits = _cStopBits,
                Handshake = _cHandshake,
                ReadTimeout = _cReadTimeout,
                ReadBufferSize = _cReadBufferSize
            };
            // Mono's SerialPort throws NotImplementedException for this setter.
            if (Type.GetType("Mono.Runtime") == null)
                _activeSerialPort.ReceivedBytesThreshold = _cReceivedBytesThreshold;

            if (_activeSerialPort.IsOpen)
                throw new ComInterface_Exception("Serial is already open!");
            
            _activeSerialPort.Open();
            // Bytes already pending on the freshly opened port are discarded, so the first read
            // starts clean.
            _activeSerialPort.DiscardInBuffer();
        }

        public void UnassignDevice()
        {
            if ((_activeSerialPort != null) && _activeSerialPort.IsOpen)
            {
                _activeSerialPort.Close();
            }

            // The reference is cleared even when the port was not open, so a later SendData throws
            // "no port assigned".
            _activeSerialPort = null;
        }
    }
}
