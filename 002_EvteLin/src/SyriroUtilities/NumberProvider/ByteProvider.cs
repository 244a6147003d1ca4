using System;

namespace SyriroUtilities.NumberProvider
{
    /// <summary>
    /// Integers to and from bytes, most significant byte first (as the device sends them).
    /// </summary>
    public static class ByteProvider
    {
        /// <summary>
        /// Reads size bytes at index as one integer and advances index past them.
        /// </summary>
        public static int ConcatenateInt(byte[] data, ref int index, int size)
        {
            int value = 0;
            for (int i = 0; i < size; i++)
            {
                value = (value << 8) + data[index++];
            }
            return value;
        }

        /// <summary>
        /// The lowest size bytes of value, most significant first.
        /// </summary>
        public static ByteResult Parse(int value, int size)
        {
            var bytes = new byte[size];
            for (int i = size - 1; i >= 0; i--)
            {
                bytes[i] = (byte)(value & 0xff);
                value >>= 8;
            }
            return new ByteResult(bytes);
        }

        /// <summary>
        /// A copy of target with source written over it from position on.
        /// </summary>
        public static ByteResult Insert(byte[] target, byte[] source, int position)
        {
            var bytes = (byte[])target.Clone();
            Array.Copy(source, 0, bytes, position, source.Length);
            return new ByteResult(bytes);
        }
    }
}
