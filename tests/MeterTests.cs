using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using EvteLin;
using NorviVex.DeviceLinkLayer;
using Xunit;

// One collection at a time: the test classes' forms share Mono's one X display connection and
// Application.OpenForms, which the developer mode test's timer reads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the meter stand-in (stubs/Meter) on a socat pseudo-terminal whose program side is linked as
/// /dev/ttyUSB&lt;n&gt;, registered in a folder of its own for the FTD2XX_NET stand-in. The test process
/// needs the ioctl library stubs/serialshim in LD_PRELOAD (Mono's SerialPort cannot open a
/// pseudo-terminal without it) and must be root (socat links into /dev).
/// </summary>
public class MeterStandInFixture : IDisposable
{
    public const int CDeviceId = 4711;
    public const int CNumberOfDataSets = 2;
    public const int CSamplesPerDataSet = 12;

    readonly string _folder = Path.Combine(Path.GetTempPath(), "meter-tests-" + Guid.NewGuid().ToString("N"));
    readonly string _portName;
    Process _socat;
    Process _meter;

    public MeterStandInFixture() : this("") { }

    /// <summary>
    /// Starts the meter with further options of its own (see README).
    /// </summary>
    protected MeterStandInFixture(string options)
    {
        if (!(Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "").Contains("serialshim"))
            throw new InvalidOperationException("The meter tests need LD_PRELOAD=<repo>/stubs/serialshim/libserialshim.so (see README).");

        string root = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "ExpoMRF4Utility.slnx")))
            root = Path.GetDirectoryName(root.TrimEnd('/'));
        string configuration = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name;
        string meterExe = Path.Combine(root, "stubs", "Meter", "bin", configuration, "net48", "Meter.exe");

        string pty = Path.Combine(_folder, "meter");
        var usedPorts = Directory.GetFileSystemEntries("/dev", "ttyUSB*");
        _portName = Enumerable.Range(40, 100).Select(n => "/dev/ttyUSB" + n).First(p => !usedPorts.Contains(p));

        try
        {
            Directory.CreateDirectory(_folder);
            _socat = Start("socat", $"pty,raw,echo=0,link={_portName} pty,raw,echo=0,link={pty}");
            WaitFor(() => File.Exists(_portName) && File.Exists(pty));

            Environment.SetEnvironmentVariable("FTDI_STANDIN_DIR", _folder);
            _meter = Start("mono", $"\"{meterExe}\" --pty {pty} --port {_portName} --id {CDeviceId} --data-sets {CNumberOfDataSets} --samples {CSamplesPerDataSet} {options}");
            WaitFor(() => Directory.GetFiles(_folder, "*.device").Length > 0);
        }
        catch
        {
            Dispose();
            throw;
        }
    }

    static Process Start(string fileName, string arguments)
    {
        return Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
    }

    void WaitFor(Func<bool> condition)
    {
        for (int i = 0; i < 100 && !condition(); i++)
        {
            if (_socat.HasExited || (_meter?.HasExited ?? false))
                break;
            Thread.Sleep(100);
        }
        if (!condition())
            throw new InvalidOperationException("The meter stand-in did not start (it needs socat, mono, the solution built, and root).");
    }

    /// <summary>
    /// SIGTERM lets the meter remove its registration and socat its link; the meter goes first.
    /// </summary>
    public void Dispose()
    {
        foreach (Process process in new[] { _meter, _socat })
        {
            if (process == null || process.HasExited)
                continue;
            Process.Start("kill", "-TERM " + process.Id).WaitForExit();
            process.WaitForExit(5000);
        }
        File.Delete(_portName);
        Environment.SetEnvironmentVariable("FTDI_STANDIN_DIR", null);
        if (Directory.Exists(_folder))
            Directory.Delete(_folder, true);
    }
}

/// <summary>
/// Alone, so that no other test's load delays an answer beyond the program's short timeouts.
/// </summary>
[CollectionDefinition("MeterStandIn", DisableParallelization = true)]
public class MeterStandInCollection { }

/// <summary>
/// The program's own DeviceLink, ExpomPacketHandler, DeviceConnector and ExpomRf4, joined as MainWindow
/// joins them, against the meter stand-in on a serial port.
/// </summary>
public abstract class MeterConnection : ILockCodeRequestRelay, IDisposable
{
    protected readonly DeviceLink _deviceLink;
    protected readonly IExpomPacketHandler _packetHandler;
    protected readonly DeviceConnector _deviceConnector;

    protected MeterConnection()
    {
        _deviceLink = new DeviceLink(this);
        _packetHandler = new ExpomPacketHandler(_deviceLink);
        _deviceConnector = new DeviceConnector(_deviceLink, _packetHandler);
    }

    public bool RequestLockCode() => false;

    public void Dispose() => _deviceConnector.DisconnectDevice();

    /// <summary>
    /// Refresh, Connect and the device information, as MainWindow.ConnectDevice runs them.
    /// </summary>
    protected IExpomRf4 Connect()
    {
        List<int> deviceIds = null;
        _deviceConnector.ElleLixDeviceIdsReceived += (sender, e) => deviceIds = e.Value;
        _deviceConnector.InitiateSearchForDevicesAsync(DeviceType.SyriroExpomRf4).Wait();
        Assert.Equal(new[] { MeterStandInFixture.CDeviceId }, deviceIds);

        _deviceConnector.ConnectToDevice(MeterStandInFixture.CDeviceId);
        IExpomRf4 expomRf4 = new ExpomRf4(_packetHandler, _deviceLink);
        expomRf4.CheckFirmwareReleaseCompatibility();
        expomRf4.UpdateSystemStatusAndSettings();
        try
        {
            expomRf4.UpdateApplicationStatus();
        }
        catch (ExpomRf4_ApplicationStatusException) { }   // a warning, which MainWindow shows and goes on
        expomRf4.CollectCalibrationTables();
        return expomRf4;
    }
}

[Collection("MeterStandIn")]
public class MeterTests : MeterConnection, IClassFixture<MeterStandInFixture>
{

    [Fact]
    public void ConnectFillsTheDeviceInformation()
    {
        IExpomRf4 expomRf4 = Connect();

        Assert.Equal(MeterStandInFixture.CDeviceId, expomRf4.DeviceId);
        Assert.False(expomRf4.DeviceIsLocked);
        Assert.Equal(4003, expomRf4.FirmwareRelease.ReleaseCode);
        Assert.Equal("Meter 4711", expomRf4.SystemStatus.deviceName);
        Assert.InRange((expomRf4.SystemSettings.DeviceSystemTime - DateTime.Now).TotalSeconds, -3, 3);
        Assert.Equal(MeterStandInFixture.CNumberOfDataSets, expomRf4.ApplicationStatus.NumberOfDataSets);
        Assert.Equal(MeterStandInFixture.CNumberOfDataSets * MeterStandInFixture.CSamplesPerDataSet, expomRf4.SystemStatus.n_samples);
        Assert.True(expomRf4.CalibrationDataSet.CalibrationDataValid);
    }

    [Fact]
    public void LatestDataSetDownloadsWithEverySampleCalibrated()
    {
        IExpomRf4 expomRf4 = Connect();

        expomRf4.UpdateMeasurementSummary();
        MeasurementSessionPacket latest = expomRf4.LatestMeasurementSessionPacket;
        IMeasurementDataSet dataSet = expomRf4.DownloadSpecificDataSet(latest);

        Assert.Equal(MeterStandInFixture.CNumberOfDataSets, latest.Dataset_ID);
        Assert.Equal(Enumerable.Range(1, MeterStandInFixture.CSamplesPerDataSet), dataSet.LoggerDataSet.Select(sample => sample.SequenceNumber));
        Assert.Equal(latest.StartTime, dataSet.LoggerDataSet[0].DateTime);
        Assert.Equal(latest.EndTime, dataSet.LoggerDataSet.Last().DateTime);
        Assert.Equal(5, dataSet.AllLoggerBands.Count);
        Assert.True(dataSet.CalibrationHasBeenComputed);
        Assert.All(dataSet.LoggerDataSet, sample => Assert.InRange(sample.CalibratedDataRms[0], 0.005, 20));
    }

    [Fact]
    public void ASummaryThatCannotBeReadLeavesNoLatestDataSet()
    {
        IExpomRf4 expomRf4 = Connect();
        _deviceConnector.DisconnectDevice();

        Assert.ThrowsAny<Exception>(() => expomRf4.UpdateMeasurementSummary());
        Assert.Null(expomRf4.LatestMeasurementSessionPacket);
    }
}
