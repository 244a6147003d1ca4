/*
 * Tests ExpomPacketHandler's system-settings packing and parsing, and PacketIds' lookup from its
 * tag. The handler is built with no link because these tests only pack and parse bytes and never
 * talk to a device.
 */
using System;
using System.Linq;
using EvteLin;
using SyriroUtilities.NumberProvider;
using Xunit;

public class PacketHandlerTests
{
    /// <summary>
    /// Builds the bytes ParsePacket takes by putting the packet id, as four bytes from
    /// ByteProvider, in front of the payload that ConcatenatePacket returns.
    /// </summary>
    internal static byte[] WithPacketId(PacketId packetId, byte[] payload)
    {
        return ByteProvider.Parse(packetId.Id, 4).Value.Concat(payload).ToArray();
    }

    // Time sync reads the system settings and writes them back: only the time may change.
    [Fact]
    public void SystemSettingsReadFromTheMeterAreWrittenBackUnchanged()
    {
        var handler = new ExpomPacketHandler(null);
        var settings = new ExpomRf4SystemSettings
        {
            DeviceName = "Meter 7",
            DeviceSystemTime = new DateTime(2024, 3, 7, 14, 5, 9),
            GpsIsEnabled = true,
            Ssid = "field-net",
            Password = "secret"
        };
        var packet = handler.ConcatenatePacket(settings);

        var read = new ExpomRf4SystemSettings();
        handler.ParsePacket(WithPacketId(PacketIds.SystemSettings, packet), read);

        Assert.Equal("Meter 7", read.DeviceName);
        // SsidSize is 9 because "field-net" has nine characters.
        Assert.Equal(9, read.SsidSize);
        Assert.Equal(packet, handler.ConcatenatePacket(read));
    }

    [Fact]
    public void TheSpecificDataSetRequestParsesFromItsSpecificationTag()
    {
        Assert.Equal(PacketIds.RequestSpecificDataSet, PacketIds.Parse("REQUEST_SPECIFIC_DATA_SET"));
    }
}
