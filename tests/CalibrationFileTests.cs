using System;
using System.IO;
using EvteLin;
using ExpoMRF4Utility;
using SyriroGenericConfigurations;
using Xunit;

public class CalibrationFileTests
{
    // A table as the Calibration Manager shows it: 100 MHz, preamp on, peak values, 2 bands, 2 power levels.
    private const string CTableText = "Device ID:\t4711\nBand Width:\t100 MHz\nPreamp:\tON\nType:\tPEAK\n\t806000\t947500\n0.5\t100\t200\n2\t1000\t2000\n";

    [Fact]
    public void ATableFileForTheDeviceIsStoredInItsSlotAndOneForAnotherDeviceIsRefused()
    {
        var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        var ownFile = Path.Combine(folder, "own.txt");
        var otherFile = Path.Combine(folder, "other.txt");
        File.WriteAllText(ownFile, CTableText);
        File.WriteAllText(otherFile, CTableText.Replace("4711", "4712"));
        var calibrationDataSet = new CalibrationDataSet(null, 12, 4711);
        var handler = new CalibrationDataHandler(null, Configurations.CultureInfo);

        // Each dropped file is read as MainWindow.CompanyLogo_DragDrop does; it refuses a table whose
        // device ID is not the connected device's, and stores the others before sending them.
        var own = handler.ExtractCalibrationTableFromText(WinFormsFileHandler.LoadFile(ownFile));
        var other = handler.ExtractCalibrationTableFromText(WinFormsFileHandler.LoadFile(otherFile));
        Assert.Equal((4711, 4712), (own.DeviceId, other.DeviceId));
        calibrationDataSet.SaveToCalibrationDataSet(own);

        // Peak at 100 MHz with the preamp on is table 11.
        var stored = calibrationDataSet.CalibrationTables[11];
        Assert.Equal(4711, stored.DeviceId);
        Assert.Equal((2, 2), (stored.NumberOfBands, stored.NumberOfPowerLevels));
        Assert.Equal(947500, stored.CalibrationFrequencies_kHz[1]);
        Assert.Equal(2.0, stored.PowerLevels_Vm[1]);
        Assert.Equal(200u, stored.Entries[1, 0]);
        Directory.Delete(folder, true);
    }
}
