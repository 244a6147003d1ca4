/*
 * Abstracts a device driver call set: every method returns an int result code, Open fills a handle
 * passed by ref, and the other calls take that handle until Close.
 */
using System;


namespace EvteLin
{
   public interface ICP210x
   {
      int GetNumDevices( ref Int32 numOfDevices );
      int Open( int deviceNum, ref IntPtr handle );
      int Close( IntPtr handle );
      int GetPartNumber( IntPtr handle, byte[] lpbPartNum );
      int GetConfig( IntPtr handle, byte[] lpbConfig, ushort bLength );
      int SetConfig( IntPtr handle, byte[] lpbConfig, ushort bLength );
      int WriteLatch( IntPtr handle, ushort mask, ushort latch );
      int ReadLatch( IntPtr handle, ushort[] lpLatch );
   }
}
