using System.Linq;
using System.Threading;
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

    /// <summary>
    /// Band Settings > Modify and Add with a band width that is not in the list, or Modify with a top
    /// frequency that is no number: the message is closed and the band list is as it was. Corrected,
    /// Add adds one band.
    /// </summary>
    [Fact]
    public void ARefusedAddOrModifyLeavesTheBandListAndACorrectedAddAddsOneBand()
    {
        var loggerSettings = new LoggerSettings();
        loggerSettings.BandSettings.Add(new BandSettings { CenterFrequency_kHz = 942500, BandWidth = Bandwidths.Parse("75 MHz") });
        void Confirm(int bandId, string mode, string bandWidth, string topFrequency = null)
        {
            using (var bandSettingsWin = new BandSettingsWin(null, SignalSensitivityLabels.Normal, false, loggerSettings, bandId, mode))
            {
                Control Find(string name) => bandSettingsWin.Controls.Find(name, true)[0];
                bandSettingsWin.Show();
                Find("centerFrequency_TextBox").Text = "1800";
                Find("bandWidthComboBox").Text = bandWidth;
                if (topFrequency != null)
                    Find("topFrequency_TextBox").Text = topFrequency;
                UiThread.Answer(((Button)Find("AddApplyButton")).PerformClick, messageBox => messageBox.Close());
            }
        }

        Confirm(0, BandSettingsWin.CModifyText, "36");
        Confirm(0, BandSettingsWin.CModifyText, "75", "abc");
        Confirm(1, BandSettingsWin.CAddText, "36");
        Assert.Equal((1, 942500, 75), (loggerSettings.BandSettings.Count, loggerSettings.BandSettings[0].CenterFrequency_kHz, loggerSettings.BandSettings[0].BandWidth.Value_MHz));

        Confirm(1, BandSettingsWin.CAddText, "35");
        Assert.Equal(new[] { 942500, 1800000 }, loggerSettings.BandSettings.Select(band => band.CenterFrequency_kHz));
    }

    /// <summary>
    /// Device Settings > Apply's progress form closes by itself also when the write was over before
    /// the bar's task started.
    /// </summary>
    [Fact]
    public void TheProgressFormClosesWhenTheWriteEndedFirst()
    {
        UiThread.Run(() =>
        {
            using (var progressBarForm = new TimeElapseProgressBarForm(0))
            {
                progressBarForm.RunProgressBar(new CancellationToken(true));
                progressBarForm.ShowDialog();
            }
        }, 10000, "The progress form stays open.");
    }
}
