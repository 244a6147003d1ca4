/*
 * Writes a two-band logger set as CSV, reads the file back through the parser and exports it to
 * KML. It then checks the folders, placemarks and bar heights in the KML text. Of the three
 * samples, the middle one has dash-filled GPS fields, so only two carry a fix.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using EvteLin;
using ExpoMRF4Utility;
using KmlGerenator;
using Xunit;

public class KmlExporterTests
{
    [Fact]
    public void LoadedCsvSavesOnePlacemarkPerFixedSampleInOneFolderPerBand()
    {
        var parser = new MeasurementDataSetParser(CultureInfo.InvariantCulture);
        var start = new DateTime(2024, 3, 7, 14, 5, 0);
        var dataSet = new MeasurementDataSet(7, "Meter", start, start.AddSeconds(3), 1000) { CalibrationHasBeenComputed = true };
        dataSet.AddBandSettings(new List<IBandSettings>
        {
            new BandSettings { BandName = "GSM 900", CenterFrequency_kHz = 942000 },
            new BandSettings { BandName = "LTE 800", CenterFrequency_kHz = 806000 },
        }, MeasurementTypes.Logger);
        // The middle pair has no digits, a sample without a fix. The other two positions differ by
        // 0.01 minute in each axis.
        var fixes = new[] { ("4723.5000N", "00830.0000E"), ("----------", "-----------"), ("4723.5100N", "00830.0100E") };
        for (var i = 0; i < fixes.Length; i++)
        {
            var point = new MeasurementDatumPoint
            {
                MeasurementType = MeasurementTypes.Logger, NumberOfBands = 2, DateTime = start.AddSeconds(i), SequenceNumber = i,
                GpsLatitude = fixes[i].Item1.ToCharArray(), GpsLongitude = fixes[i].Item2.ToCharArray(),
            };
            point.BandSettings[0] = new BandSettings();
            point.BandSettings[1] = new BandSettings();
            // RMS values 0.05 and 0.5 become bar heights 5 and 50, the value times 100.
            point.CalibratedDataRms[0] = 0.05;
            point.CalibratedDataRms[1] = 0.5;
            dataSet.AddSample(point);
        }
        var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        WinFormsFileHandler.SaveFile(parser.ConcatenateFileContent(MeasurementTypes.Logger, dataSet, true, false, "1.0.0.0"), Path.Combine(folder, "set"), parser.FileExtension);

        var loaded = parser.ParseFile(WinFormsFileHandler.LoadFile(Path.Combine(folder, "set" + parser.FileExtension)));
        new KmlExporterForm(loaded).SaveKml(Path.Combine(folder, "set.kml"));

        var kml = File.ReadAllText(Path.Combine(folder, "set.kml"));
        var folders = kml.Split(new[] { "<Folder>" }, StringSplitOptions.None);
        // Splitting on <Folder> gives the text before the first folder plus one part per band, so
        // 3 parts mean two band folders.
        Assert.Equal(3, folders.Length);
        // Two fixed samples times two bands give four placemarks; the sample without a fix gets
        // none.
        Assert.Equal(4, Regex.Matches(kml, "<Placemark>").Count);
        // Each bar is a ring of five "lon,lat,height" tuples, its height the band's value times 100.
        Assert.Matches("<coordinates>([^ ,<]+,[^ ,<]+,5.0000 ){4}[^ ,<]+,[^ ,<]+,5.0000</coordinates>", folders[1]);
        Assert.Matches("<coordinates>([^ ,<]+,[^ ,<]+,50.0000 ){4}[^ ,<]+,[^ ,<]+,50.0000</coordinates>", folders[2]);
        Directory.Delete(folder, true);
    }
}
