// Stand-in for the meter (a device, see README): a console program that owns the meter's side of a
// pseudo-terminal pair (socat) whose other side the program opens as /dev/ttyUSB<n>, and answers there
// as the meter does: data-link frames, the device-link protocol, the application packets, and in
// update mode the bootloader protocol.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

using Mono.Unix;
using Mono.Unix.Native;

namespace Meter
{
    static class Program
    {
        const string _cPreamble = "ERF4";
        const string _cPostamble = "4FRE";
        const int _cFrameOverhead = 20;
        const int _cMaximumPayloadLength = 1 << 20;
        /// <summary>
        /// A frame still incomplete after this long is given up (the program closed the port
        /// mid-frame) and the parser looks for the next preamble.
        /// </summary>
        const int _cIncompleteFrameTimeout_ms = 1000;
        const string _cFtdiDescription = "ExpoM-RF4";

        static readonly object _device = new object();
        static MeterOptions _options;
        static FileStream _output;
        static string _registrationFile;

        static readonly List<byte> _received = new List<byte>();
        static DateTime _frameStart = DateTime.MaxValue;


        static int Main(string[] args)
        {
            try
            {
                _options = MeterOptions.Parse(args);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message + "\n" + MeterOptions.CUsage);
                return 2;
            }

            var input = new FileStream(_options.PtyPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            _output = new FileStream(_options.PtyPath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);

            var endpoint = new DeviceLinkEndpoint(_options, WriteFrame);
            var bootloader = _options.UpdateMode ? new Bootloader(Write) : null;

            Register();
            Console.WriteLine("meter " + _options.DeviceId + " on " + _options.PortName + (_options.UpdateMode ? " (update mode)" : "")
                + (_options.Pin.HasValue ? ", PIN active" : "") + ", " + _options.NumberOfDataSets + " data sets");

            byte[] buffer = new byte[4096];
            while (true)
            {
                int count = ReadPty(input, buffer);
                if (count <= 0)
                {
                    Console.Error.WriteLine("meter: pseudo-terminal closed");
                    Unregister();
                    return 1;
                }

                byte[] data = buffer.Take(count).ToArray();
                OnDevice(() =>
                {
                    if (bootloader != null && bootloader.IsActive)
                        bootloader.Receive(data);
                    else
                        ReceiveFrames(data, endpoint);
                });
            }
        }

        /// <summary>
        /// 0 when the pseudo-terminal is gone (socat stopped).
        /// </summary>
        static int ReadPty(FileStream input, byte[] buffer)
        {
            try
            {
                return input.Read(buffer, 0, buffer.Length);
            }
            catch (IOException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Runs a piece of the meter's work; only one runs at a time (the reader and the scan timer).
        /// </summary>
        public static void OnDevice(Action action)
        {
            lock (_device)
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("meter: " + e.Message);
                }
            }
        }

        public static void Trace(string text)
        {
            if (_options.Verbose)
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + text);
        }


        #region Data-link frames

        /// <summary>
        /// Frame: "ERF4", u32 payload length, payload, 4 reserved and 4 CRC bytes (not checked),
        /// "4FRE". Anything that does not fit is skipped up to the next preamble.
        /// </summary>
        static void ReceiveFrames(byte[] data, DeviceLinkEndpoint endpoint)
        {
            _received.AddRange(data);

            while (true)
            {
                int preamble = IndexOfPreamble();
                if (preamble < 0)
                {
                    // Keep a possible start of a preamble.
                    _received.RemoveRange(0, Math.Max(0, _received.Count - 3));
                    return;
                }
                _received.RemoveRange(0, preamble);

                if (_frameStart == DateTime.MaxValue)
                    _frameStart = DateTime.Now;

                if (_received.Count < 8)
                    return;

                int payloadLength = PacketReader.U32(_received.GetRange(4, 4).ToArray(), 0);
                bool lengthIsValid = payloadLength >= 0 && payloadLength <= _cMaximumPayloadLength;

                if (lengthIsValid && _received.Count < payloadLength + _cFrameOverhead)
                {
                    if ((DateTime.Now - _frameStart).TotalMilliseconds < _cIncompleteFrameTimeout_ms)
                        return;
                    lengthIsValid = false;
                }

                if (!lengthIsValid || Encoding.ASCII.GetString(_received.GetRange(payloadLength + 16, 4).ToArray()) != _cPostamble)
                {
                    _received.RemoveAt(0);
                    _frameStart = DateTime.MaxValue;
                    continue;
                }

                byte[] payload = _received.GetRange(8, payloadLength).ToArray();
                _received.RemoveRange(0, payloadLength + _cFrameOverhead);
                _frameStart = DateTime.MaxValue;

                endpoint.Receive(payload);
            }
        }

        static int IndexOfPreamble()
        {
            for (int i = 0; i + 4 <= _received.Count; i++)
            {
                if (_received[i] == _cPreamble[0] && _received[i + 1] == _cPreamble[1] && _received[i + 2] == _cPreamble[2] && _received[i + 3] == _cPreamble[3])
                    return i;
            }
            return -1;
        }

        static void WriteFrame(byte[] payload)
        {
            Write(new PacketWriter().Text(_cPreamble).U32(payload.Length).Bytes(payload).Zeros(8).Text(_cPostamble).ToArray());
        }

        static void Write(byte[] data)
        {
            _output.Write(data, 0, data.Length);
            _output.Flush();
        }

        #endregion


        #region Registration for the FTD2XX_NET stand-in

        /// <summary>
        /// Writes "SerialNumber.device" (description, serial number, port name) into the folder
        /// FTDI_STANDIN_DIR names, and removes it when the meter is stopped (SIGTERM, SIGINT).
        /// </summary>
        static void Register()
        {
            string folder = Environment.GetEnvironmentVariable("FTDI_STANDIN_DIR");
            if (string.IsNullOrEmpty(folder))
            {
                Console.Error.WriteLine("meter: FTDI_STANDIN_DIR is not set, the program will not find this meter");
                return;
            }

            Directory.CreateDirectory(folder);
            _registrationFile = Path.Combine(folder, _options.SerialNumber + ".device");
            File.WriteAllLines(_registrationFile, new[] { _cFtdiDescription, _options.SerialNumber, _options.PortName });

            new Thread(() =>
            {
                UnixSignal.WaitAny(new[] { new UnixSignal(Signum.SIGTERM), new UnixSignal(Signum.SIGINT) });
                Unregister();
                Environment.Exit(0);
            }) { IsBackground = true }.Start();
        }

        static void Unregister()
        {
            if (_registrationFile != null)
                File.Delete(_registrationFile);
        }

        #endregion
    }
}
