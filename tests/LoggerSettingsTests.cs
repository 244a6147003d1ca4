using System.Linq;
using System.Windows.Forms;
using EvteLin;
using ExpoMRF4Utility;
using Xunit;

public class LoggerSettingsTests
{
    [Fact]
    public void LoggerModeGoesToAndFromTheSettingsPacket()
    {
        var handler = new ExpomPacketHandler(null);
        var written = new LoggerSettings { SampleInterval_ms = 2500, LoggerMode = LoggerMode.Calibration };
        written.BandSettings.Add(new BandSettings { CenterFrequency_kHz = 900000 });

        var packet = handler.ConcatenatePacket(written);
        var read = new LoggerSettings();
        // What the meter sends back: the readout packet id, then the settings laid out as the host writes them.
        handler.ParsePacket(PacketHandlerTests.WithPacketId(PacketIds.MeasurementSettingsReadout, packet), read);

        Assert.Equal(1, packet[6]);
        Assert.Equal(LoggerMode.Calibration, read.LoggerMode);
        Assert.Equal(2500, read.SampleInterval_ms);
        Assert.Equal(900000, read.BandSettings.Single().CenterFrequency_kHz);
        // New settings are regular logging, byte 0 on the wire.
        Assert.Equal(0, handler.ConcatenatePacket(new LoggerSettings())[6]);
    }

    [Fact]
    public void ABandNameLongerThan32CharactersIsRefused()
    {
        var band = new BandSettings();

        Assert.Throws<BandSettings_Exceptions>(() => band.BandName = new string('x', 33));
        Assert.Equal(BandSettings.CDefaultBandName, band.BandName);
    }

    /// <summary>
    /// Band Settings > Add: a band width chosen from the list puts the edges half of it either side
    /// of the center, half megahertz included.
    /// </summary>
    [Fact]
    public void AddPutsTheEdgesHalfAnOddBandWidthFromTheCenter()
    {
        using (var bandSettingsWin = new BandSettingsWin(null, SignalSensitivityLabels.Normal, false, new LoggerSettings(), 0, "Add"))
        {
            Control Find(string name) => bandSettingsWin.Controls.Find(name, true)[0];
            bandSettingsWin.Show();
            Find("centerFrequency_TextBox").Text = "806";
            var bandWidthComboBox = (ComboBox)Find("bandWidthComboBox");
            bandWidthComboBox.Text = "35";
            bandWidthComboBox.DroppedDown = true;
            bandWidthComboBox.DroppedDown = false;

            Assert.Equal((788.5f, 823.5f), (float.Parse(Find("bottomFrequency_TextBox").Text), float.Parse(Find("topFrequency_TextBox").Text)));
        }
    }
}
