// Stand-in for the meter (a device, see README): the state it is given at start.
using System;
using System.Globalization;

namespace Meter
{
    /// <summary>
    /// Command-line options of the meter stand-in; every option has a default except the two paths.
    /// </summary>
    public class MeterOptions
    {
        public const string CUsage =
            "usage: Meter.exe --pty PATH --port /dev/ttyUSB<n> [--id N] [--serial TEXT] [--name TEXT] [--pin N]\n" +
            "                 [--data-sets N] [--samples N] [--clock-offset SECONDS] [--error-logs N]\n" +
            "                 [--no-logger-settings] [--no-scan-settings] [--update-mode] [--verbose]";

        /// <summary>
        /// The most data sets whose summary (8 + 28 bytes each) fits the 4095 bytes a
        /// pseudo-terminal buffers for the program, which waits for a whole frame in its buffer.
        /// </summary>
        public const int CMaximumNumberOfDataSets = 145;

        /// <summary>
        /// The meter's side of the pseudo-terminal pair.
        /// </summary>
        public string PtyPath { get; private set; }
        /// <summary>
        /// The program's side of the pair, registered for the FTDI stand-in.
        /// </summary>
        public string PortName { get; private set; }

        public int DeviceId { get; private set; } = 4711;
        public string SerialNumber { get; private set; }
        public string DeviceName { get; private set; }
        /// <summary>
        /// Null: no PIN is active.
        /// </summary>
        public int? Pin { get; private set; }
        public int NumberOfDataSets { get; private set; } = 3;
        public int SamplesPerDataSet { get; private set; } = 24;
        public TimeSpan ClockOffset { get; private set; } = TimeSpan.Zero;
        public int NumberOfErrorLogs { get; private set; } = 4;
        public bool NoLoggerSettings { get; private set; }
        public bool NoScanSettings { get; private set; }
        /// <summary>
        /// Started in firmware-update mode: the meter speaks its bootloader protocol until reset.
        /// </summary>
        public bool UpdateMode { get; private set; }
        public bool Verbose { get; private set; }


        public static MeterOptions Parse(string[] args)
        {
            var options = new MeterOptions();

            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--pty": options.PtyPath = args[++i]; break;
                    case "--port": options.PortName = args[++i]; break;
                    case "--id": options.DeviceId = ParseNumber(args[++i], 0, int.MaxValue); break;
                    case "--serial": options.SerialNumber = args[++i]; break;
                    case "--name": options.DeviceName = args[++i]; break;
                    case "--pin": options.Pin = ParseNumber(args[++i], 0, 999999); break;
                    case "--data-sets": options.NumberOfDataSets = ParseNumber(args[++i], 0, CMaximumNumberOfDataSets); break;
                    case "--samples": options.SamplesPerDataSet = ParseNumber(args[++i], 1, 100000); break;
                    case "--clock-offset": options.ClockOffset = TimeSpan.FromSeconds(ParseNumber(args[++i], int.MinValue, int.MaxValue)); break;
                    case "--error-logs": options.NumberOfErrorLogs = ParseNumber(args[++i], 0, 10000); break;
                    case "--no-logger-settings": options.NoLoggerSettings = true; break;
                    case "--no-scan-settings": options.NoScanSettings = true; break;
                    case "--update-mode": options.UpdateMode = true; break;
                    case "--verbose": options.Verbose = true; break;
                    default: throw new ArgumentException("unknown option " + args[i]);
                }
            }

            if (options.PtyPath == null || options.PortName == null)
                throw new ArgumentException("--pty and --port are required");

            options.SerialNumber = options.SerialNumber ?? "FT" + options.DeviceId;
            options.DeviceName = options.DeviceName ?? "Meter " + options.DeviceId;
            return options;
        }

        static int ParseNumber(string text, int minimum, int maximum)
        {
            int value = int.Parse(text, CultureInfo.InvariantCulture);
            if (value < minimum || value > maximum)
                throw new ArgumentException(text + " is out of range " + minimum + ".." + maximum);
            return value;
        }
    }
}
