/*
 * Carries the ids found by a device search to ElleLixDeviceIdsReceived; after a failed search the
 * list is empty.
 */
using System;
using System.Collections.Generic;


namespace NorviVex.DeviceLinkLayer
{
    public class DeviceIdsEventArgs : EventArgs
    {
        public List<int> Value { get; }

        public DeviceIdsEventArgs(List<int> value)
        {
            Value = value;
        }
    }
}
