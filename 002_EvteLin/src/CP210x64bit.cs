/*
 * Binds the ICP210x interface to two native 64-bit CP210x libraries. Enumeration, open, close,
 * part number and configuration come from the manufacturing library; GPIO latch read and write
 * come from the runtime library. Each public method passes its arguments through and returns the
 * native int status unchanged, so callers such as DataPowerSwitcher must compare it with the
 * success code themselves. The other calls take the handle that Open fills in.
 */
using System;
using System.Runtime.InteropServices;

namespace EvteLin
{
    public class CP210x64bit : ICP210x
    {
        /// <summary>
        /// Every library path is relative and points into a DLLs subfolder, so both 64-bit
        /// libraries have to be placed there.
        /// </summary>
        [DllImport("DLLs/CP210xManufacturing64bit.dll")]
        private static extern int CP210x_GetNumDevices(ref int numOfDevices);
        [DllImport("DLLs/CP210xManufacturing64bit.dll")]
        private static extern int CP210x_Open(int deviceNum, ref IntPtr handle);
        [DllImport("DLLs/CP210xManufacturing64bit.dll")]
        private static extern int CP210x_Close(IntPtr handle);
        [DllImport("DLLs/CP210xManufacturing64bit.dll")]
        private static extern int CP210x_GetPartNumber(IntPtr handle, byte[] lpbPartNum);
        [DllImport("DLLs/CP210xManufacturing64bit.dll")]
        private static extern int CP210x_GetConfig(IntPtr handle, byte[] lpbConfig, ushort bLength);
        [DllImport("DLLs/CP210xManufacturing64bit.dll")]
        private static extern int CP210x_SetConfig(IntPtr handle, byte[] lpbConfig, ushort bLength);
        /// <summary>
        /// The latch functions live in a separate runtime library, so it has to be present as well,
        /// even when only the manufacturing calls are used.
        /// </summary>
        [DllImport("DLLs/CP210xRuntime64bit.dll")]
        private static extern int CP210xRT_WriteLatch(IntPtr handle, ushort mask, ushort latch);
        [DllImport("DLLs/CP210xRuntime64bit.dll")]
        private static extern int CP210xRT_ReadLatch(IntPtr handle, ushort[] lpLatch);


        public int GetNumDevices(ref int numOfDevices)
        {
            return CP210x_GetNumDevices(ref numOfDevices);
        }

        public int Open(int deviceNum, ref IntPtr handle)
        {
            return CP210x_Open(deviceNum, ref handle);
        }

        public int Close(IntPtr handle)
        {
            return CP210x_Close(handle);
        }

        public int GetPartNumber(IntPtr handle, byte[] lpbPartNum)
        {
            return CP210x_GetPartNumber(handle, lpbPartNum);
        }

        public int GetConfig(IntPtr handle, byte[] lpbConfig, ushort bLength)
        {
            return CP210x_GetConfig(handle, lpbConfig, bLength);
        }

        public int SetConfig(IntPtr handle, byte[] lpbConfig, ushort bLength)
        {
            return CP210x_SetConfig(handle, lpbConfig, bLength);
        }

        /// <summary>
        /// The mask selects which latch bits the latch value is written to.
        /// </summary>
        public int WriteLatch(IntPtr handle, ushort mask, ushort latch)
        {
            return CP210xRT_WriteLatch(handle, mask, latch);
        }

        /// <summary>
        /// The native call writes the latch into the caller's array, so lpLatch must already be
        /// allocated.
        /// </summary>
        public int ReadLatch(IntPtr handle, ushort[] lpLatch)
        {
            return CP210xRT_ReadLatch(handle, lpLatch);
        }
    }
}
