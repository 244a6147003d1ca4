// Stand-in for the meter's bootloader (see README): the raw byte protocol the program's firmware update
// (FirmwareForm) speaks, 512-byte pages, no data-link frames.
using System;
using System.Collections.Generic;
using System.Text;

namespace Meter
{
    /// <summary>
    /// '?' -> 'B'; 'F' -> "READY TO FLASH"; 'P'/'x' + u16 page + 512 bytes -> u16 byte sum, then the
    /// erase and write lines; 'V' + u16 page -> the 512 stored bytes; '0' resets into the firmware.
    /// </summary>
    public class Bootloader
    {
        const int _cPageSize = 512;

        readonly Action<byte[]> _write;
        readonly List<byte> _received = new List<byte>();
        readonly Dictionary<int, byte[]> _flash = new Dictionary<int, byte[]>();

        /// <summary>
        /// False once the reset command came: the meter then runs its firmware.
        /// </summary>
        public bool IsActive { get; private set; } = true;


        public Bootloader(Action<byte[]> write)
        {
            _write = write;
        }

        public void Receive(byte[] data)
        {
            _received.AddRange(data);

            while (IsActive && _received.Count > 0)
            {
                int consumed = HandleCommand();
                if (consumed == 0)
                    return;

                _received.RemoveRange(0, consumed);
            }
        }

        /// <summary>
        /// Returns the number of bytes the command at the start of the buffer took, or 0 while it is
        /// still incomplete.
        /// </summary>
        int HandleCommand()
        {
            switch ((char)_received[0])
            {
                case '?':
                    _write(new[] { (byte)'B' });
                    return 1;

                case 'F':
                    _write(Encoding.ASCII.GetBytes("READY TO FLASH\n"));
                    return 1;

                case 'P':
                case 'x':
                    if (_received.Count < 3 + _cPageSize)
                        return 0;
                    int page = _received[1] << 8 | _received[2];
                    byte[] content = _received.GetRange(3, _cPageSize).ToArray();
                    _flash[page] = content;

                    int checksum = 0;
                    foreach (byte b in content)
                        checksum += b;
                    _write(new[] { (byte)(checksum >> 8), (byte)checksum });
                    _write(Encoding.ASCII.GetBytes("PAGE " + page + " ERASE OK\nPAGE " + page + " PAGE WRITE OK\n"));
                    Program.Trace("page " + page + " written" + (_received[0] == 'x' ? " (last)" : ""));
                    return 3 + _cPageSize;

                case 'V':
                    if (_received.Count < 3)
                        return 0;
                    _flash.TryGetValue(_received[1] << 8 | _received[2], out byte[] stored);
                    _write(stored ?? new byte[_cPageSize]);
                    return 3;

                case '0':
                    IsActive = false;
                    Program.Trace("reset after update: " + _flash.Count + " pages written");
                    return 1;

                default:
                    return 1;
            }
        }
    }
}
