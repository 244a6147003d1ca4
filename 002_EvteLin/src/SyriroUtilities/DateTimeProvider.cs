using System;

namespace SyriroUtilities
{
    /// <summary>
    /// The device time stamp: 8 bytes, year (2 bytes, big-endian), month, day, hour, minute,
    /// second and one spare byte.
    /// </summary>
    public static class DateTimeProvider
    {
        private const int _cTimeStampSize = 8;

        /// <summary>
        /// Advances index by 8 before the date is built, so a caller that skips an impossible date
        /// (ArgumentOutOfRangeException) reads on at the next field.
        /// </summary>
        public static DateTime Parse(byte[] data, ref int index)
        {
            int year = (data[index] << 8) + data[index + 1];
            int month = data[index + 2];
            int day = data[index + 3];
            int hour = data[index + 4];
            int minute = data[index + 5];
            int second = data[index + 6];
            index += _cTimeStampSize;

            return new DateTime(year, month, day, hour, minute, second);
        }

        public static void Concatenate(DateTime dateTime, byte[] data, ref int index)
        {
            data[index++] = (byte)((dateTime.Year >> 8) & 0xff);
            data[index++] = (byte)(dateTime.Year & 0xff);
            data[index++] = (byte)dateTime.Month;
            data[index++] = (byte)dateTime.Day;
            data[index++] = (byte)dateTime.Hour;
            data[index++] = (byte)dateTime.Minute;
            data[index++] = (byte)dateTime.Second;
            data[index++] = 0;
        }

        /// <summary>
        /// Returns an element of the sorted array: with ceiling the earliest one at or after target,
        /// otherwise the latest one at or before target. Where none lies on that side, the nearest
        /// end of the array is returned.
        /// </summary>
        public static DateTime FindClosestMatch(DateTime[] sortedDateTimes, DateTime target, bool ceiling)
        {
            int index = Array.BinarySearch(sortedDateTimes, target);
            if (index < 0)
            {
                // ~index is the first element after target
                index = ceiling ? ~index : ~index - 1;
            }

            index = Math.Max(0, Math.Min(index, sortedDateTimes.Length - 1));
            return sortedDateTimes[index];
        }
    }
}
