// Stand-in for the manufacturer's PukGenerator library, which makes the unlock key (PUK) of a
// meter from its id. That key belongs to the manufacturer and is not made here: every call is
// refused.
using System;

public static class PukGenerator
{
    public static int GetPuk(int deviceId)
    {
        throw new InvalidOperationException("PUKs are issued by the manufacturer only: please ask the manufacturer for the PUK of device " + deviceId + ".");
    }
}
