// Stand-in for the meter's firmware (see README): the byte encodings its packets use.
using System;
using System.Collections.Generic;
using System.Text;

namespace Meter
{
    /// <summary>
    /// Builds a packet the way the meter lays it out on the wire: every integer big-endian, strings
    /// fixed width, Latin-1 and NUL padded, time stamps as eight bytes (year u16, month, day, hour,
    /// minute, second, one spare byte).
    /// </summary>
    public class PacketWriter
    {
        static readonly Encoding _latin1 = Encoding.GetEncoding("ISO-8859-1");

        readonly List<byte> _bytes = new List<byte>();

        public PacketWriter U8(int value)
        {
            _bytes.Add((byte)value);
            return this;
        }

        public PacketWriter U16(int value)
        {
            _bytes.Add((byte)(value >> 8));
            _bytes.Add((byte)value);
            return this;
        }

        public PacketWriter U32(long value)
        {
            _bytes.Add((byte)(value >> 24));
            _bytes.Add((byte)(value >> 16));
            _bytes.Add((byte)(value >> 8));
            _bytes.Add((byte)value);
            return this;
        }

        public PacketWriter Bytes(byte[] bytes)
        {
            _bytes.AddRange(bytes);
            return this;
        }

        public PacketWriter Zeros(int count)
        {
            return Bytes(new byte[count]);
        }

        /// <summary>
        /// Text without padding, e.g. a preamble such as "SYSSTATE".
        /// </summary>
        public PacketWriter Text(string text)
        {
            return Bytes(_latin1.GetBytes(text));
        }

        /// <summary>
        /// Text cut or NUL padded to exactly size bytes.
        /// </summary>
        public PacketWriter Text(string text, int size)
        {
            byte[] field = new byte[size];
            byte[] textBytes = _latin1.GetBytes(text);
            Array.Copy(textBytes, field, Math.Min(size, textBytes.Length));
            return Bytes(field);
        }

        public PacketWriter TimeStamp(DateTime time)
        {
            return U16(time.Year).U8(time.Month).U8(time.Day).U8(time.Hour).U8(time.Minute).U8(time.Second).U8(0);
        }

        public byte[] ToArray()
        {
            return _bytes.ToArray();
        }
    }

    /// <summary>
    /// Reads the fields of a packet the program sent, with the same encodings as PacketWriter.
    /// </summary>
    public static class PacketReader
    {
        static readonly Encoding _latin1 = Encoding.GetEncoding("ISO-8859-1");

        public static int U16(byte[] data, int index)
        {
            return data[index] << 8 | data[index + 1];
        }

        public static int U32(byte[] data, int index)
        {
            return data[index] << 24 | data[index + 1] << 16 | data[index + 2] << 8 | data[index + 3];
        }

        /// <summary>
        /// A fixed-width text field, ending at its first NUL.
        /// </summary>
        public static string Text(byte[] data, int index, int size)
        {
            int length = 0;
            while (length < size && data[index + length] != 0)
                length++;

            return _latin1.GetString(data, index, length);
        }

        /// <summary>
        /// The seven time bytes (without the spare byte); throws ArgumentOutOfRangeException for an
        /// impossible date.
        /// </summary>
        public static DateTime TimeStamp(byte[] data, int index)
        {
            return new DateTime(U16(data, index), data[index + 2], data[index + 3], data[index + 4], data[index + 5], data[index + 6]);
        }
    }
}
