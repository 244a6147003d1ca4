/*
 * Checks the DataLink layer against a meter double in MeterComInterface's static table: the bytes
 * of each sent frame, how an answer is unpacked, and which exception each broken answer, silence
 * or vanished port raises.
 */
using System.Linq;
using System.Text;
using NorviVex.DataLinkLayer;
using Xunit;

/// <summary>
/// Both tests change MeterComInterface's static state, so xUnit runs this collection's classes one
/// after another.
/// </summary>
[Collection("MeterComInterface")]
public class DataLinkTests
{
    readonly MeterDouble _meter = new MeterDouble();
    readonly DataLink _dataLink = new DataLink();

    /// <summary>
    /// xUnit builds a new instance per test, so each test starts from a cleared table holding only
    /// this double, attached and selected.
    /// </summary>
    public DataLinkTests()
    {
        MeterComInterface.Meters.Clear();
        MeterComInterface.EnumerationError = null;
        MeterComInterface.Meters["ttyT1"] = _meter;
        MeterComInterface.Attach(_dataLink);
        _dataLink.SelectComLink(_dataLink.GetListOfConnectedSyriroDevices("ExpoM-RF4").Single());
    }

    [Fact]
    public void FramesCarryPreambleLengthPayloadZeroedCrcAndPostamble()
    {
        _dataLink.SayHello();
        // An empty payload gives the 20-byte frame: preamble, four zero length bytes, eight zero
        // reserved and CRC bytes, postamble.
        Assert.Equal(Encoding.ASCII.GetBytes("ERF4").Concat(new byte[12]).Concat(Encoding.ASCII.GetBytes("4FRE")), _meter.SentFrames[0]);

        _dataLink.SendMessage(new byte[300]);
        byte[] frame = _meter.SentFrames[1];
        // 300 + 20 = 320; big-endian 300 is 0x0000012C, and the postamble starts at 8 + 300 + 8 =
        // 316.
        Assert.Equal(320, frame.Length);
        Assert.Equal(new byte[] { 0, 0, 1, 0x2C }, frame.Skip(4).Take(4));
        Assert.Equal("4FRE", Encoding.ASCII.GetString(frame, 316, 4));

        _meter.AnswerRaw(MeterDouble.Frame(new byte[] { 1, 2, 3 }));
        Assert.Equal(new byte[] { 1, 2, 3 }, _dataLink.ReceiveMessage(100));
    }

    [Fact]
    public void BrokenFramesAndSilenceRaiseDataLinkErrors()
    {
        _meter.AnswerRaw(MeterDouble.Frame(new byte[] { 7 }, preamble: "ERF5"));
        Assert.Throws<DataLink_PacketIntegrity_Exception>(() => _dataLink.ReceiveMessage(100));

        _meter.Output.Clear();
        _meter.AnswerRaw(MeterDouble.Frame(new byte[] { 7 }, postamble: "4FRA"));
        Assert.Throws<DataLink_PacketIntegrity_Exception>(() => _dataLink.ReceiveMessage(100));

        Assert.Throws<DataLink_WaitingForPacketTimeout_Exception>(() => _dataLink.ReceiveMessage(100));
        // Only ten of the frame's 21 bytes arrive, so the wait ends in a timeout.
        _meter.AnswerRaw(MeterDouble.Frame(new byte[] { 7 }).Take(10).ToArray());
        Assert.Throws<DataLink_WaitingForPacketTimeout_Exception>(() => _dataLink.ReceiveMessage(100));

        // A hello answered with payload is a protocol mismatch; a port that has gone is rewrapped.
        _meter.HelloAnswer = new byte[] { 1 };
        Assert.Throws<DataLink_Exception>(() => _dataLink.SayHello());
        MeterComInterface.Meters.Clear();
        Assert.Throws<DataLink_Exception>(() => _dataLink.SelectComLink("ttyT1"));
    }
}
