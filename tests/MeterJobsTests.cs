using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using EvteLin;
using ExpoMRF4Utility;
using NorviVex.DeviceLinkLayer;
using SyriroGenericConfigurations;
using Xunit;

/// <summary>
/// Hands every call on to the program's packet handler, unless Fault answers it with an exception
/// first, as a meter that stops answering would (a step of the test may run there too).
/// </summary>
class PacketHandlerTap : RealProxy
{
    readonly IExpomPacketHandler _packetHandler;
    public Func<IMethodCallMessage, Exception> Fault = call => null;

    public PacketHandlerTap(IExpomPacketHandler packetHandler) : base(typeof(IExpomPacketHandler)) => _packetHandler = packetHandler;

    public override IMessage Invoke(IMessage message)
    {
        var call = (IMethodCallMessage)message;
        try
        {
            Exception fault = Fault(call);
            if (fault != null)
                return new ReturnMessage(fault, call);
            return new ReturnMessage(call.MethodBase.Invoke(_packetHandler, call.Args), call.Args, call.ArgCount, call.LogicalCallContext, call);
        }
        catch (TargetInvocationException exception)
        {
            return new ReturnMessage(exception.InnerException, call);
        }
    }

    public static bool IsRequest(IMethodCallMessage call, PacketId packetId) => (int)call.Args[0] == packetId.Id;
}

/// <summary>
/// Jobs of the program against the meter stand-in, each through the library calls its window makes,
/// in the window's order.
/// </summary>
[Collection("MeterStandIn")]
public class MeterJobsTests : MeterConnection, IClassFixture<MeterStandInFixture>
{

    /// <summary>
    /// Job 5, the Sync button (MainWindow.SyncButton_Click) on a meter whose clock is an hour behind.
    /// </summary>
    [Fact]
    public void SyncSetsTheDeviceClockToPcTime()
    {
        IExpomRf4 expomRf4 = Connect();
        ExpomRf4SystemSettings lateClock = expomRf4.SystemSettingsManager.GetSystemSettings();
        lateClock.DeviceSystemTime = DateTime.Now.AddHours(-1);
        lateClock.TimeOptions = ExpomRf4SystemSettings.CTimeOptionsSyncTimeMask;
        _packetHandler.SendPacket(PacketIds.SetSystemSettings.Id, _packetHandler.ConcatenatePacket(lateClock));
        expomRf4.UpdateSystemStatus();

        expomRf4.SyncTime();

        Assert.InRange((expomRf4.SystemStatus.DeviceSystemTime - DateTime.Now).TotalSeconds, -3, 3);
    }

    /// <summary>
    /// Job 6 in the Device Data Manager, as MainWindow opens it, both sets ticked each time: a set whose
    /// request is refused, whose sample goes unanswered, or whose download is stopped is not kept, and
    /// the set stored before stays whole. Stop leaves the button stopping until the download has ended.
    /// </summary>
    [Fact]
    public void TheDeviceDataManagerKeepsOnlyWholeSets()
    {
        IExpomRf4 expomRf4 = Connect();
        var dataManager = new DataManager();
        var tap = new PacketHandlerTap(_packetHandler);
        UiThread.Run(() =>
        {
            using (var window = new DeviceDataManagerWin((IExpomPacketHandler)tap.GetTransparentProxy(), dataManager, expomRf4.CalibrationDataSet, expomRf4.DeviceId, expomRf4.SystemStatus.deviceName))
            {
                var downloadButton = (Button)window.Controls.Find("DownloadButton", true)[0];
                string downloadText = downloadButton.Text;
                void Download(Func<IMethodCallMessage, Exception> fault)
                {
                    tap.Fault = fault;
                    foreach (ListViewItem item in ((ListView)window.Controls.Find("DataSetSummaryListView", true)[0]).Items)
                        item.Checked = true;
                    downloadButton.PerformClick();
                    while (downloadButton.Text != downloadText)
                        Application.DoEvents();
                    Assert.Equal(new[] { MeterStandInFixture.CSamplesPerDataSet }, dataManager.MeasurementDataSets.Select(set => set.LoggerDataSet.Count));
                }
                window.Shown += (s, e) =>
                {
                    int setRequests = 0, sampleRequests = 0;
                    string buttonTextAfterStop = null;
                    // The download's messages come up on its worker thread.
                    Assert.Equal(2, UiThread.CloseMessageBoxes(() =>
                    {
                        Download(call => call.MethodName == "SendPacket" && PacketHandlerTap.IsRequest(call, PacketIds.RequestSpecificDataSet) && ++setRequests == 2 ? new IOException("The port is gone.") : null);
                        Download(call => call.MethodName == "Request" && PacketHandlerTap.IsRequest(call, PacketIds.RequestSample) && ++sampleRequests == 5 ? new TimeoutException() : null);
                        sampleRequests = 0;
                        Download(call =>
                        {
                            if (call.MethodName == "Request" && PacketHandlerTap.IsRequest(call, PacketIds.RequestSample) && ++sampleRequests == 5)
                                window.Invoke((Action)(() => { downloadButton.PerformClick(); buttonTextAfterStop = downloadButton.Text; }));
                            return null;
                        });
                    }));
                    Assert.NotEqual(downloadText, buttonTextAfterStop);
                    window.Close();
                };
                window.ShowDialog();
            }
        }, 60000, "The Device Data Manager hangs.");
    }

    /// <summary>
    /// Job 7, "Clear Device" in the Device Data Manager, then the summary it shows when opened again.
    /// </summary>
    [Fact]
    public void ClearDeviceLeavesNoDataSets()
    {
        Connect();

        _packetHandler.SendPacket(PacketIds.DeleteLog.Id, null);

        var summary = new MeasurementSummaryPacket();
        _packetHandler.ParsePacket(_packetHandler.Request(PacketIds.RequestMeasurementSummary.Id, null), summary);
        Assert.Equal(0, summary.NumberOfMeasurementSessions);
    }

    /// <summary>
    /// Job 8, "Run Scan" (MainWindow.RunScan): one scan over the meter's scanner bands.
    /// </summary>
    [Fact]
    public void RunScanAddsAScanOverTheScannerBands()
    {
        IExpomRf4 expomRf4 = Connect();
        var dataManager = new DataManager();

        _packetHandler.ParsePacketScanRequestAck(_packetHandler.Request(PacketIds.RequestScan.Id, null));
        var datumPoint = new MeasurementDatumPoint();
        _packetHandler.ParsePacket(_packetHandler.ReceivePacket(20000), datumPoint, expomRf4.CalibrationDataSet);
        IMeasurementDataSet scanDataSet = new MeasurementDataSet(expomRf4.DeviceId, expomRf4.SystemStatus.deviceName, DateTime.Now, DateTime.Now, 0)
        { CalibrationHasBeenComputed = expomRf4.CalibrationDataSet.CalibrationDataValid };
        scanDataSet.AddSample(datumPoint);
        for (var i = 0; i < scanDataSet.ScanDataSet[0].NumberOfBands; i++)
            scanDataSet.AllScanBands.Add(scanDataSet.ScanDataSet[0].BandSettings[i]);
        dataManager.AddData(scanDataSet);

        IMeasurementDataSet scan = dataManager.MeasurementDataSets.Last();
        ILoggerSettings scannerSettings = expomRf4.LoggerSettingsManager.GetLoggerSettings(MeasurementTypes.Scanner);
        Assert.Equal(scannerSettings.BandSettings.Select(band => band.CenterFrequency_kHz), scan.AllScanBands.Select(band => band.CenterFrequency_kHz));
    }

    /// <summary>
    /// Job 16, Device Settings: open, rename a band and change the interval, Apply
    /// (DeviceSettingsWin.WriteToDeviceAction outside developer mode), open again.
    /// </summary>
    [Fact]
    public void AppliedLoggerSettingsReadBack()
    {
        IExpomRf4 expomRf4 = Connect();
        expomRf4.UpdateSystemSettings();
        expomRf4.UpdateSystemStatus();
        expomRf4.UpdateLoggerSettings(MeasurementTypes.Logger);
        ILoggerSettings loggerSettings = expomRf4.LoggerSettings;
        loggerSettings.BandSettings[0].BandName = "Radio Tower North";
        string[] bandNames = loggerSettings.BandSettings.Select(band => band.BandName).ToArray();

        expomRf4.LoggerSettings = loggerSettings;
        ExpomRf4SystemSettings systemSettings = expomRf4.SystemSettings;
        expomRf4.SystemSettingsManager.WriteSystemSettings(systemSettings.DeviceName, systemSettings.GpsIsEnabled, systemSettings.WifiIsEnabled, "expom-wifi", "wifi-password-placeholder");
        expomRf4.CheckIfDeviceIsReady(6000);
        loggerSettings.LoggerMode = LoggerMode.Regular;
        loggerSettings.ValidateIntervalTime("12", false, systemSettings.GpsIsEnabled);
        expomRf4.LoggerSettingsManager.WriteLoggerSettings(expomRf4);
        expomRf4.CheckIfDeviceIsReady(expomRf4.LoggerSettingsManager.WriteToDeviceTimeEstimation_ms(expomRf4.LoggerSettings.BandSettings.Count));

        expomRf4.UpdateLoggerSettings(MeasurementTypes.Logger);
        Assert.Equal(bandNames, expomRf4.LoggerSettings.BandSettings.Select(band => band.BandName));
        Assert.Equal(12000, expomRf4.LoggerSettings.SampleInterval_ms);
    }

    /// <summary>
    /// Job 16 in developer mode, as MainWindow opens Device Settings: Modify on the first band, whose
    /// dialog is disposed once it closes (Mono would otherwise finalize it after its fonts, which ends
    /// the program), then Signal Sensitivity on that band with the LNA box toggled: Cancel leaves the
    /// band, OK sets it.
    /// </summary>
    [Fact]
    public void DeviceSettingsDisposeTheBandDialogAndTakeSignalSensitivityOnlyOnOk()
    {
        IExpomRf4 expomRf4 = Connect();
        UiThread.Run(() =>
        {
            using (var deviceSettingsWin = new DeviceSettingsWin(expomRf4, _deviceLink, _packetHandler, true))
            {
                Control Find(Form form, string name) => form.Controls.Find(name, true)[0];
                deviceSettingsWin.Show();
                var bandListView = (ListView)Find(deviceSettingsWin, "BandListView");
                bandListView.Items[0].Selected = true;
                Form bandSettingsWin = UiThread.Answer(((Button)Find(deviceSettingsWin, "ModifyBandButton")).PerformClick,
                    dialog => ((Button)Find(dialog, "CancelButton")).PerformClick());
                Assert.True(bandSettingsWin.IsDisposed);

                IBandSettings band = expomRf4.LoggerSettings.BandSettings[0];
                string lnaBefore = band.LnaEnabledState.Text;
                void SetSignalSensitivity(string button)
                {
                    bandListView.Items[0].Selected = true;
                    bandListView.ContextMenuStrip.Show(bandListView, 0, 0);
                    UiThread.Answer(bandListView.ContextMenuStrip.Items["setSignalSesitivityToolStripMenuItem"].PerformClick, dialog =>
                    {
                        var lnaCheckBox = (CheckBox)Find(dialog, "enableLna_CheckBox");
                        lnaCheckBox.Checked = !lnaCheckBox.Checked;
                        ((Button)Find(dialog, button)).PerformClick();
                    });
                    bandListView.ContextMenuStrip.Close();
                }
                SetSignalSensitivity("CancelButton");
                Assert.Equal(lnaBefore, band.LnaEnabledState.Text);
                SetSignalSensitivity("OkButton");
                Assert.NotEqual(lnaBefore, band.LnaEnabledState.Text);
            }
        }, 60000, "Device Settings hung.");
    }

    /// <summary>
    /// Job 16 as MainWindow opens Device Settings: Remove takes exactly the bands selected, apart in the
    /// list; Apply with an interval too long for the meter (in milliseconds past Int32) says that the
    /// write failed.
    /// </summary>
    [Fact]
    public void DeviceSettingsRemoveTheSelectedBandsAndReportAFailedApply()
    {
        IExpomRf4 expomRf4 = Connect();
        UiThread.Run(() =>
        {
            using (var deviceSettingsWin = new DeviceSettingsWin(expomRf4, _deviceLink, _packetHandler, false))
            {
                Control Find(string name) => deviceSettingsWin.Controls.Find(name, true)[0];
                deviceSettingsWin.Show();
                var bandListView = (ListView)Find("BandListView");
                string[] BandNames() => bandListView.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
                string[] bandNames = BandNames();
                bandListView.Items[0].Selected = true;
                bandListView.Items[2].Selected = true;
                ((Button)Find("RemoveFrequencyButton")).PerformClick();
                Assert.Equal(bandNames.Where((name, index) => index != 0 && index != 2), BandNames());

                Find("MeasurementIntervalTextBox").Text = "3000000";
                Assert.Equal(1, UiThread.CloseMessageBoxes(((Button)Find("ApplySettingsButton")).PerformClick));
            }
        }, 60000, "Device Settings hung.");
    }

    /// <summary>
    /// Job 20, "Reboot" in Device Settings: the link closes and the main window is told, as it resets
    /// on ConnectionUnexpectedlyTerminated.
    /// </summary>
    [Fact]
    public void RebootClosesTheLinkAndReportsIt()
    {
        Connect();
        var terminated = new ManualResetEventSlim();
        _deviceConnector.ConnectionUnexpectedlyTerminated += (sender, e) => terminated.Set();

        _packetHandler.SendPacket(PacketIds.RequestReboot.Id, null);
        _packetHandler.TerminateConnection();

        Assert.False(_packetHandler.DeviceIsConnected());
        Assert.True(terminated.Wait(3000));
    }

    /// <summary>
    /// Job 24, Calibration Manager: "Write current table to Exposimeter" with table text, then
    /// "Download from ExpoM" for that table. The table (35 MHz RMS with preamp) is none the meter's
    /// logger or scanner bands use.
    /// </summary>
    [Fact]
    public void WrittenCalibrationTableReadsBack()
    {
        IExpomRf4 expomRf4 = Connect();
        var calibrationDataHandler = new CalibrationDataHandler(_packetHandler, Configurations.CultureInfo);

        CalibrationTable writtenTable = calibrationDataHandler.ExtractCalibrationTableFromText(
            $"Device ID:\t{MeterStandInFixture.CDeviceId}\nBand Width:\t35 MHz\nPreamp:\tON\nType:\tRMS\n" +
            "\t900000\t1800000\n0.01\t1200\t1300\n10\t21000\t22000\n");
        Assert.Equal(expomRf4.CalibrationDataSet.DeviceId, writtenTable.DeviceId);
        expomRf4.CalibrationDataSet.SaveToCalibrationDataSet(writtenTable);
        calibrationDataHandler.DownloadCalibrationTableToDevice(writtenTable);

        var readTable = new CalibrationTable();
        byte[] request = _packetHandler.ConcatenatePacket(new CalibrationDataRequest { tableID = writtenTable.TableId });
        _packetHandler.ParsePacket(_packetHandler.Request(PacketIds.RequestCalibrationData.Id, request), readTable);
        Assert.Equal(new[] { 900000, 1800000 }, readTable.CalibrationFrequencies_kHz.Take(readTable.NumberOfBands));
        Assert.Equal(new[] { 0.01, 10 }, readTable.PowerLevels_Vm.Take(readTable.NumberOfPowerLevels));
        Assert.Equal(new[] { 1200u, 1300u, 21000u, 22000u }, new[] { readTable.Entries[0, 0], readTable.Entries[1, 0], readTable.Entries[0, 1], readTable.Entries[1, 1] });
    }

    /// <summary>
    /// Job 26, Error Log: the entries as ErrorLogWin downloads them, then "Clear".
    /// </summary>
    [Fact]
    public void ErrorLogDownloadsAndClears()
    {
        Connect();
        var errorLogReport = new ErrorLogReport();
        var errorLogs = new List<ErrorLog>();

        _packetHandler.ParsePacket(_packetHandler.Request(PacketIds.RequestErrorLog.Id, _packetHandler.ConcatenatePacket(new ErrorLogRequestCmd { cmd = 0 })), errorLogReport);
        for (var i = 0; i < errorLogReport.nErrorLogs; i++)
        {
            errorLogs.Add(new ErrorLog());
            _packetHandler.ParsePacket(_packetHandler.Request(PacketIds.RequestErrorLog.Id, _packetHandler.ConcatenatePacket(new ErrorLogRequestCmd { cmd = 1 })), errorLogs[i]);
        }
        // The meter stand-in holds four entries unless told otherwise.
        Assert.Equal(new[] { "1 4.3", "2 4.3", "3 4.3", "4 4.3" }, errorLogs.Select(log => $"{log.sequenceNumber} {log.firmwareVersion}.{log.firmwareRevision}"));

        _packetHandler.SendPacket(PacketIds.EraseErrorLog.Id, null);
        _packetHandler.ParsePacket(_packetHandler.Request(PacketIds.RequestErrorLog.Id, _packetHandler.ConcatenatePacket(new ErrorLogRequestCmd { cmd = 0 })), errorLogReport);
        Assert.Equal(0, errorLogReport.nErrorLogs);
    }
}

public class MeterWithoutLoggerSettingsFixture : MeterStandInFixture
{
    public MeterWithoutLoggerSettingsFixture() : base("--no-logger-settings") { }
}

[Collection("MeterStandIn")]
public class MeterWithoutLoggerSettingsTests : MeterConnection, IClassFixture<MeterWithoutLoggerSettingsFixture>
{
    /// <summary>
    /// Job 16 on a meter that holds no logger settings, GPS off: Device Settings says so and stays open.
    /// </summary>
    [Fact]
    public void DeviceSettingsOpenOnAMeterWithoutLoggerSettings()
    {
        IExpomRf4 expomRf4 = Connect();
        ExpomRf4SystemSettings systemSettings = expomRf4.SystemSettings;
        expomRf4.SystemSettingsManager.WriteSystemSettings(systemSettings.DeviceName, false, systemSettings.WifiIsEnabled, "expom-wifi", "wifi-password-placeholder");
        UiThread.Run(() =>
        {
            using (var deviceSettingsWin = new DeviceSettingsWin(expomRf4, _deviceLink, _packetHandler, false))
            {
                Assert.Equal(1, UiThread.CloseMessageBoxes(deviceSettingsWin.Show));
                Assert.True(deviceSettingsWin.Visible);
            }
        }, 30000, "Device Settings hung.");
    }
}
