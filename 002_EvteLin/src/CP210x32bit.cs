/*
 * Wraps the native entry points of two CP210x libraries behind the ICP210x interface. Each public
 * method passes its arguments unchanged to one DllImport declaration and returns the native int
 * status without checking it. The manufacturing library provides device counting, open, close,
 * part number and configuration access, and the runtime library provides latch read and write. The
 * handle that Open writes back is the value the other calls take, until Close is called with it.
 */
using System;
using System.Runtime.InteropServices;

namespace EvteLin
{
    public class CP210x32bit : ICP210x
    {
        #region External declarations for DLL functions
        /// <summary>
        /// Each declaration binds by its explicit EntryPoint name, so the C# method names only have
        /// to match the wrappers below.
        /// </summary>
        [DllImport(@"DLLs/CP210xManufacturing32bit.dll", EntryPoint = "CP210x_GetNumDevices")]
        static extern int CP210x_GetNumDevices(ref int numOfDevices);

        /// <summary>
        /// The handle is passed by ref so the native side can write the opened device handle into
        /// the caller's variable.
        /// </summary>
        [DllImport(@"DLLs/CP210xManufacturing32bit.dll", EntryPoint = "CP210x_Open")]
        static extern int CP210x_Open(int deviceNum, ref IntPtr handle);

        [DllImport(@"DLLs/CP210xManufacturing32bit.dll", EntryPoint = "CP210x_Close")]
        static extern int CP210x_Close(IntPtr handle);

        [DllImport(@"DLLs/CP210xManufacturing32bit.dll", EntryPoint = "CP210x_GetPartNumber")]
        static extern int CP210x_GetPartNumber(IntPtr handle, byte[] lpbPartNum);

        [DllImport(@"DLLs/CP210xManufacturing32bit.dll", EntryPoint = "CP210x_GetConfig")]
        static extern int CP210x_GetConfig(IntPtr handle, byte[] lpbConfig,
                                          UInt16 bLength);

        [DllImport(@"DLLs/CP210xManufacturing32bit.dll", EntryPoint = "CP210x_SetConfig")]
        static extern int CP210x_SetConfig(IntPtr handle, byte[] lpbConfig,
                                          UInt16 bLength);

        [DllImport(@"DLLs/CP210xRuntime32bit.dll", EntryPoint = "CP210xRT_WriteLatch")]
        static extern int CP210xRT_WriteLatch(IntPtr handle, UInt16 mask,
                                             UInt16 latch);

        /// <summary>
        /// The latch value comes back through the array, which is marshalled to native memory and
        /// copied back after the call.
        /// </summary>
        [DllImport(@"DLLs/CP210xRuntime32bit.dll", EntryPoint = "CP210xRT_ReadLatch")]
        static extern int CP210xRT_ReadLatch(IntPtr handle, UInt16[] lpLatch);
        #endregion External declarations for DLL functions

        #region Public function to interact with the dll
        /// <summary>
        /// The return value is the native status, and the device count arrives through
        /// numOfDevices.
        /// </summary>
        public int GetNumDevices(ref int numOfDevices)
        {
            return CP210x_GetNumDevices(ref numOfDevices);
        }

        /// <summary>
        /// Because the ref parameter is passed straight through, the handle written by the native
        /// call reaches the caller of Open.
        /// </summary>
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

        public int GetConfig(IntPtr handle, byte[] lpbConfig,
                                          UInt16 bLength)
        {
            return CP210x_GetConfig(handle, lpbConfig, bLength);
        }

        public int SetConfig(IntPtr handle, byte[] lpbConfig,
                                          UInt16 bLength)
        {
            return CP210x_SetConfig(handle, lpbConfig, bLength);
        }

        public int WriteLatch(IntPtr handle, UInt16 mask,
                                             UInt16 latch)
        {
            return CP210xRT_WriteLatch(handle, mask, latch);
        }

        public int ReadLatch(IntPtr handle, UInt16[] lpLatch)
        {
            return CP210xRT_ReadLatch(handle, lpLatch);
        }
        #endregion Public function to interact with the dll
    }
}
