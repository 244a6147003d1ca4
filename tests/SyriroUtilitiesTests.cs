/*
 * Tests for the device packet handler, the retry helper and the measurement and settings file
 * parsers. The packet tests build device replies by hand: a big-endian four-byte packet id, then
 * the body made of big-endian integers and eight-byte timestamps. Each reply goes to
 * ExpomPacketHandler.ParsePacket together with a fresh packet object, and the test then checks
 * that object's fields. The file tests write a data set or settings with a parser's Concatenate
 * method, read the text back with ParseFile on the same parser, and compare the fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using EvteLin;
using SyriroUtilities;
using Xunit;

public class SyriroUtilitiesTests
{
    /// <summary>
    /// Writes the most significant byte first, so 1000 becomes 00 00 03 E8; each cast to byte keeps
    /// only the low eight bits of the shifted value.
    /// </summary>
    private static byte[] Int32Bytes(int value) =>
        new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };

    /// <summary>
    /// Eight bytes: the year high byte then low byte (2024 gives 0x07, 0xE8), then month, day,
    /// hour, minute and second, and a last byte that is always zero.
    /// </summary>
    private static byte[] DeviceTimeStamp(int year, int month, int day, int hour, int minute, int second) =>
        new[] { (byte)(year >> 8), (byte)year, (byte)month, (byte)day, (byte)hour, (byte)minute, (byte)second, (byte)0 };

    [Fact]
    public void BandNamesPacketKeepsItsTimeStampAndNames()
    {
        var handler = new ExpomPacketHandler(null);
        var sent = new ListOfBandNamesPacket(new List<string> { "GSM 900", "LTE 800" }) { StartTime = new DateTime(2024, 3, 7, 14, 5, 9) };

        // Puts the four-byte packet id in front of the body that ConcatenatePacket builds, which
        // is the same layout as the hand-built replies below.
        var reply = Int32Bytes(PacketIds.ListOfBandNames.Id).Concat(handler.ConcatenatePacket(sent)).ToArray();
        var received = new ListOfBandNamesPacket();
        handler.ParsePacket(reply, received);

        Assert.Equal(sent.StartTime, received.StartTime);
        Assert.Equal(sent.BandNamesList, received.BandNamesList);
    }

    [Fact]
    public void InvalidDeviceTimeStamps()
    {
        var handler = new ExpomPacketHandler(null);

        // A session with an impossible start keeps its end, and the next session stays aligned.
        var summaryReply = Int32Bytes(PacketIds.MeasurementSummary.Id).Concat(Int32Bytes(2))
            .Concat(Int32Bytes(7)).Concat(Int32Bytes(10)).Concat(DeviceTimeStamp(2024, 13, 1, 0, 0, 0))
            .Concat(DeviceTimeStamp(2024, 3, 7, 14, 5, 9)).Concat(Int32Bytes(1000))
            .Concat(Int32Bytes(8)).Concat(Int32Bytes(5)).Concat(DeviceTimeStamp(2024, 3, 8, 8, 0, 0))
            .Concat(DeviceTimeStamp(2024, 3, 8, 9, 0, 0)).Concat(Int32Bytes(500)).ToArray();
        // Each session record is 4 + 4 + 8 + 8 + 4 = 28 bytes, so the whole reply is 4 + 4 + 2 ×
        // 28 = 64 bytes. Reading the invalid start must still use up its eight bytes, or the
        // second session would be read from the wrong offsets.
        var summary = new MeasurementSummaryPacket();
        handler.ParsePacket(summaryReply, summary);

        // Month 13 does not raise an exception here; the start is set to DateTime.MinValue
        // instead.
        Assert.Equal(DateTime.MinValue, summary.MeasurementSessions[0].StartTime);
        Assert.Equal(new DateTime(2024, 3, 7, 14, 5, 9), summary.MeasurementSessions[0].EndTime);
        // The second session's id, start and interval match what was written, so its 28 bytes were
        // read from the right offset.
        Assert.Equal(8, summary.MeasurementSessions[1].Dataset_ID);
        Assert.Equal(new DateTime(2024, 3, 8, 8, 0, 0), summary.MeasurementSessions[1].StartTime);
        Assert.Equal(500, summary.MeasurementSessions[1].SampleInterval_ms);

        // An error log entry with an impossible date raises the exception the error log window skips.
        var errorLogReply = Int32Bytes(PacketIds.ErrorLog.Id).Concat(Encoding.ASCII.GetBytes("ERRORLOG"))
            .Concat(Int32Bytes(1)).Concat(DeviceTimeStamp(2024, 2, 30, 0, 0, 0)).ToArray();
        // The 8 bytes of ASCII text come after the id and before the entry count. February 30 does
        // not exist, but unlike the summary this packet throws instead of substituting a value.
        Assert.Throws<ReceivedInvalidData_Exceptions>(() => handler.ParsePacket(errorLogReply, new ErrorLog()));
    }

    [Fact]
    public void RetryMakesRetriesPlusOneAttemptsThenThrowsOn()
    {
        int attempts = 0;
        // With 2 retries the action runs 3 times, and the exception from the last attempt reaches
        // the caller unchanged.
        Assert.Throws<InvalidOperationException>(() => Redundance.Retry(() => { attempts++; throw new InvalidOperationException(); }, 2, 0));
        Assert.Equal(3, attempts);

        attempts = 0;
        // The first two attempts throw TimeoutException while attempts is 1 and then 2; the third
        // attempt returns 42, which is still within the three allowed.
        Assert.Equal(42, Redundance.Retry(() => ++attempts < 3 ? throw new TimeoutException() : 42, 2, 0));
    }

    [Fact]
    public void SavedMeasurementDataSetLoadsAgain()
    {
        var start = new DateTime(2024, 3, 7, 14, 5, 0);
        var dataSet = new MeasurementDataSet(4711, "Roof", start, start.AddSeconds(2), 1000) { CalibrationHasBeenComputed = true };
        var bands = new List<IBandSettings>
        {
            new BandSettings("GSM 900", 947500, Bandwidths.Bandwidth_35MHz, LnaEnabledStates.Enabled, Attenuations.Attenuation_0dB,
                AntennaStates.Enabled, AntennaStates.Enabled, AntennaStates.Enabled, AntennaStates.Enabled, false),
            new BandSettings("LTE 800", 806000, Bandwidths.Bandwidth_75MHz, LnaEnabledStates.Enabled, Attenuations.Attenuation_0dB,
                AntennaStates.Enabled, AntennaStates.Enabled, AntennaStates.Enabled, AntennaStates.Enabled, false),
        };
        dataSet.AddBandSettings(bands, MeasurementTypes.Logger);
        // Three samples one second apart, with the marker set only on the second. Peak is 0.5678 +
        // i + band, so sample 2 in band 1 gives the 3.5678 checked below.
        for (int i = 0; i < 3; i++)
        {
            var point = new MeasurementDatumPoint
            {
                MeasurementType = MeasurementTypes.Logger, DateTime = start.AddSeconds(i), SequenceNumber = i, NumberOfBands = 2, MarkerFlag = i == 1
            };
            for (int band = 0; band < 2; band++)
            {
                // The list holds IBandSettings, but the point's slots are typed BandSettings.
                point.BandSettings[band] = (BandSettings)bands[band];
                point.CalibratedDataRms[band] = 0.1234 + i + band;
                point.CalibratedDataPeak[band] = 0.5678 + i + band;
            }
            dataSet.AddSample(point);
        }

        // A fixed culture keeps the decimal text the same on any machine.
        var parser = new MeasurementDataSetParser(CultureInfo.InvariantCulture);
        var loaded = parser.ParseFile(parser.ConcatenateFileContent(MeasurementTypes.Logger, dataSet, true, false, "4.2.0.0"));

        Assert.Equal(4711, loaded.DeviceId);
        Assert.Equal(new[] { "GSM 900", "LTE 800" }, loaded.AllLoggerBands.Select(band => band.BandName));
        Assert.Equal(806000, loaded.AllLoggerBands[1].CenterFrequency_kHz);
        Assert.Equal(3, loaded.LoggerDataSet.Count);
        Assert.Equal(start.AddSeconds(2), loaded.LoggerDataSet[2].DateTime);
        Assert.Equal(3.5678, loaded.LoggerDataSet[2].CalibratedDataPeak[1]);
        Assert.True(loaded.LoggerDataSet[1].MarkerFlag);
    }

    [Fact]
    public void ADeveloperModeFileKeepsTheAntennasOfABandWithNoneSelected()
    {
        var start = new DateTime(2024, 3, 7, 14, 5, 0);
        // Start and end are equal, and the data set holds a single sample.
        var dataSet = new MeasurementDataSet(4711, "Roof", start, start, 1000) { CalibrationHasBeenComputed = true };
        var point = new MeasurementDatumPoint { MeasurementType = MeasurementTypes.Logger, DateTime = start, NumberOfBands = 2 };
        point.BandSettings[0] = new BandSettings("GSM 900", 947500, Bandwidths.Bandwidth_35MHz, LnaEnabledStates.Enabled, Attenuations.Attenuation_0dB,
            AntennaStates.Disabled, AntennaStates.Disabled, AntennaStates.Disabled, AntennaStates.Disabled, false);
        point.BandSettings[1] = new BandSettings("LTE 800", 806000, Bandwidths.Bandwidth_75MHz, LnaEnabledStates.Enabled, Attenuations.Attenuation_0dB,
            AntennaStates.Disabled, AntennaStates.Enabled, AntennaStates.Disabled, AntennaStates.Disabled, false);
        // The data set's band list and the sample share the same two BandSettings objects.
        dataSet.AddBandSettings(new List<IBandSettings>(point.BandSettings.Take(2)), MeasurementTypes.Logger);
        dataSet.AddSample(point);

        var parser = new MeasurementDataSetParser(CultureInfo.InvariantCulture);
        // The only difference from the previous round trip is true as the fourth argument.
        var loaded = parser.ParseFile(parser.ConcatenateFileContent(MeasurementTypes.Logger, dataSet, true, true, "4.2.0.0"));

        // The disabled flags of antennas 1 to 4, band after band.
        Assert.Equal(new[] { true, true, true, true, true, false, true, true },
            loaded.AllLoggerBands.SelectMany(band => new[] { band.Antenna1.Value, band.Antenna2.Value, band.Antenna3.Value, band.Antenna4.Value }));
    }

    [Fact]
    public void SavedSettingsFileLoadsAgainAndFilesWithoutFooterStillLoad()
    {
        var band = new BandSettings("GSM 900", 947500, Bandwidths.Bandwidth_75MHz, LnaEnabledStates.Disabled, Attenuations.Attenuation_12dB,
            AntennaStates.Disabled, AntennaStates.Enabled, AntennaStates.Enabled, AntennaStates.Disabled, false);
        var settings = new LoggerSettings { SampleInterval_ms = 1500 };
        settings.BandSettings.Add(band);
        settings.BandSettings.Add(new BandSettings("LTE 800", 806000, Bandwidths.Bandwidth_35MHz, LnaEnabledStates.Enabled, Attenuations.Attenuation_0dB,
            AntennaStates.Enabled, AntennaStates.Enabled, AntennaStates.Enabled, AntennaStates.Enabled, false));
        var parser = new LoggerSettingsParser(CultureInfo.InvariantCulture);

        var loaded = parser.ParseFile(parser.ConcatenateFile(settings, false));

        Assert.Equal(1500, loaded.SampleInterval_ms);
        // The bands read back are new objects built by parsing, so this passes only if
        // BandSettings compares by value.
        Assert.Equal(settings.BandSettings, loaded.BandSettings);

        // The first file structure has no footer and is read by position.
        var releaseOne = parser.ParseFile("Logger Settings\n1.5\n1\n947500\n1\n0\n2\nTrue\nFalse\nFalse\nTrue\n");
        // The old layout has no band name, so the loaded band gets the default name. band is the
        // same object as settings.BandSettings[0], so this change has to come after the comparison
        // above.
        band.BandName = BandSettings.CDefaultBandName;
        Assert.Equal(new[] { band }, releaseOne.BandSettings);
    }
}
