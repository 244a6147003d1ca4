/*
 * Drives DataPowerSwitcher against a fake that serves as both the factory and the device. The fake
 * records every closed handle and every latch value, and can fail a set number of opens or every
 * latch write. Handles are numbered 101, 102 and so on in opening order. The Closed list therefore
 * shows how many connections an operation opened and that each was closed, also after a refused
 * part number, a failed open or a failed write.
 */
using System;
using System.Collections.Generic;
using EvteLin;
using Xunit;

public class DataPowerSwitcherTests
{
    // Answers like one USB GPIO switcher; 0 is the CP210x success code.
    private class FakeCP210x : ICP210x, ICP210xFactory
    {
        /// <summary>
        /// Any other value, such as 0x10 below, makes InitializeConnection throw.
        /// </summary>
        public byte PartNumber = 0x22;
        public int FailingOpens;
        public bool FailingWrites;
        public readonly List<IntPtr> Closed = new List<IntPtr>();
        public readonly List<ushort> Latches = new List<ushort>();
        private int _opened;

        public ICP210x GetCP210x() => this;
        public int GetNumDevices(ref int numOfDevices) { numOfDevices = 1; return 0; }
        public int Open(int deviceNum, ref IntPtr handle)
        {
            // Post-decrement: with FailingOpens at 1 only the first call fails, and with 2 the
            // first two fail. A nonzero return counts as a failure.
            if (FailingOpens-- > 0) return 1;
            // Pre-increment makes the first successful open return 101 and the second 102.
            handle = new IntPtr(100 + ++_opened);
            return 0;
        }
        public int Close(IntPtr handle) { Closed.Add(handle); return 0; }
        public int GetPartNumber(IntPtr handle, byte[] lpbPartNum) { lpbPartNum[0] = PartNumber; return 0; }
        public int GetConfig(IntPtr handle, byte[] lpbConfig, ushort bLength) => 0;
        public int SetConfig(IntPtr handle, byte[] lpbConfig, ushort bLength) => 0;
        public int WriteLatch(IntPtr handle, ushort mask, ushort latch) { Latches.Add(latch); return FailingWrites ? 1 : 0; }
        public int ReadLatch(IntPtr handle, ushort[] lpLatch) { lpLatch[0] = 0; return 0; }
    }

    [Fact]
    public void SwitchingToPowerUnplugsThenSetsThePowerLatchAndClosesEachHandle()
    {
        var cp210x = new FakeCP210x();
        var switcher = new DataPowerSwitcher(cp210x);

        switcher.InitializeConnection();
        switcher.SwitchToPower();

        Assert.True(switcher.IsAvailable);
        Assert.False(switcher.IsOpen);
        // Handle 101 comes from InitializeConnection and 102 from SwitchToPower. Both are closed
        // afterwards, so IsOpen is false while IsAvailable stays true.
        Assert.Equal(new[] { new IntPtr(101), new IntPtr(102) }, cp210x.Closed);
        // The two latch values are written in this order, 3 before 12.
        Assert.Equal(new ushort[] { 3, 12 }, cp210x.Latches);
    }

    [Fact]
    public void AnotherPartNumberIsRefusedAndItsHandleClosed()
    {
        var cp210x = new FakeCP210x { PartNumber = 0x10 };
        var switcher = new DataPowerSwitcher(cp210x);

        Assert.Throws<DataPowerSwitcher_Exception>(() => switcher.InitializeConnection());
        Assert.False(switcher.IsAvailable);
        Assert.False(switcher.IsOpen);
        Assert.Single(cp210x.Closed);
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(2, false)]
    public void AFailedOpenIsClosedAndTriedOnceMore(int failingOpens, bool opens)
    {
        // With one failing open the second attempt succeeds. With two, the second attempt fails as
        // well and the switcher throws. In both cases Closed ends with exactly one entry.
        var cp210x = new FakeCP210x { FailingOpens = failingOpens };
        var switcher = new DataPowerSwitcher(cp210x);

        if (opens)
            switcher.OpenCP210xConnection();
        else
            Assert.Throws<DataPowerSwitcher_Exception>(() => switcher.OpenCP210xConnection());

        Assert.Equal(opens, switcher.IsOpen);
        Assert.Single(cp210x.Closed);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AFailedLatchWriteClosesTheHandle(bool toData)
    {
        var cp210x = new FakeCP210x();
        var switcher = new DataPowerSwitcher(cp210x);
        switcher.InitializeConnection();
        // Writes start failing only after InitializeConnection has opened and closed 101, so 102
        // is the handle the failed switch must still close.
        cp210x.FailingWrites = true;

        Assert.Throws<DataPowerSwitcher_Exception>(() => { if (toData) switcher.SwitchToData(); else switcher.SwitchToPower(); });
        Assert.False(switcher.IsOpen);
        Assert.Equal(new[] { new IntPtr(101), new IntPtr(102) }, cp210x.Closed);
    }
}
