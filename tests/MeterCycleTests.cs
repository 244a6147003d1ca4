using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using EvteLin;
using ExpoMRF4Utility;
using NorviVex.DeviceLinkLayer;
using Xunit;

/// <summary>
/// The meter stand-in started in firmware-update mode: its bootloader answers until the update resets it.
/// </summary>
public class MeterInUpdateModeFixture : MeterStandInFixture
{
    public MeterInUpdateModeFixture() : base("--update-mode") { }
}

/// <summary>
/// Runs a form's steps on a UI thread of their own, so that a form that hangs fails the test.
/// </summary>
static class UiThread
{
    public static void Run(Action steps, int timeout_ms, string hangMessage)
    {
        // A failed assertion ends the thread, so it is handed back to fail the test.
        ExceptionDispatchInfo failure = null;
        var thread = new Thread(() =>
        {
            try { steps(); }
            catch (Exception exception) { failure = ExceptionDispatchInfo.Capture(exception); }
        }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        Assert.True(thread.Join(timeout_ms), hangMessage);
        failure?.Throw();
    }

    /// <summary>
    /// Lets the UI thread work its messages and timers for the given time.
    /// </summary>
    public static void Pump(double seconds)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (DateTime.Now < end)
            Application.DoEvents();
    }

    /// <summary>
    /// Runs a step that opens a dialog or a message box, and answers that window once it is on top, as a
    /// user would. Returns the window answered, or null when none opened.
    /// </summary>
    public static Form Answer(Action step, Action<Form> answer)
    {
        Form answered = null;
        int openBefore = Application.OpenForms.Count;
        using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
        {
            timer.Tick += (s, e) =>
            {
                if (Application.OpenForms.Count <= openBefore)
                    return;
                timer.Stop();
                answered = Application.OpenForms[Application.OpenForms.Count - 1];
                answer(answered);
            };
            timer.Start();
            step();
        }
        return answered;
    }
}

/// <summary>
/// Job 21, Device Settings > Firmware Update, through FirmwareForm's own controls against the meter's bootloader.
/// </summary>
[Collection("MeterStandIn")]
public class FirmwareUpdateTests : IClassFixture<MeterInUpdateModeFixture>
{
    /// <summary>
    /// 1040 bytes from the user program's start (0x2000), 16 a record, each record with its checksum.
    /// </summary>
    static string WriteHexFile()
    {
        var hex = new StringBuilder();
        for (int address = 0x2000; address < 0x2000 + 1040; address += 16)
        {
            var record = new List<byte> { 16, (byte)(address >> 8), (byte)address, 0 };
            record.AddRange(Enumerable.Range(address, 16).Select(i => (byte)(i * 7 + 1)));
            record.Add((byte)-record.Sum(b => (int)b));
            hex.AppendLine(":" + string.Concat(record.Select(b => b.ToString("X2"))));
        }
        hex.AppendLine(":00000001FF");
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".hex");
        File.WriteAllText(file, hex.ToString());
        return file;
    }

    static void Click(Form form, string button) => ((Button)form.Controls[button]).PerformClick();

    /// <summary>
    /// Open File (the path typed into the file dialog), the meter's port, Perform Update, as the user
    /// takes the steps. A timer fills in the file dialog and closes (and counts) any message box. On a
    /// thread of its own, so that an update that hangs fails.
    /// </summary>
    static (string fileInfo, string status, int messageBoxes) Update(string hexFile, string portName)
    {
        (string, string, int) result = default;
        UiThread.Run(() =>
        {
            using (var firmwareForm = new FirmwareForm())
            using (var timer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                int messageBoxes = 0;
                timer.Tick += (s, e) =>
                {
                    Form top = Application.OpenForms[Application.OpenForms.Count - 1];
                    if (top.Text == "Please choose a firmware file.")
                    {
                        top.ActiveControl.Text = hexFile;
                        top.AcceptButton.PerformClick();
                        return;
                    }
                    top.Close();
                    messageBoxes++;
                };
                firmwareForm.Shown += (s, e) =>
                {
                    timer.Start();
                    Click(firmwareForm, "OpenFileButton");
                    ((ComboBox)firmwareForm.Controls["ComInterfaceComboBox"]).SelectedItem = portName;
                    Click(firmwareForm, "UpdateButton");
                    timer.Stop();
                    result = (firmwareForm.Controls["FileInfoLabel"].Text, firmwareForm.Controls["FWstatusLabel"].Text, messageBoxes);
                    firmwareForm.Close();
                };
                firmwareForm.ShowDialog();
            }
        }, 10000, "The firmware update hangs.");
        return result;
    }

    /// <summary>
    /// The form verifies every page it wrote by reading it back from the meter, so success means the
    /// image arrived.
    /// </summary>
    [Fact]
    public void FirmwareUpdateWritesAndVerifiesTheImage()
    {
        string hexFile = WriteHexFile();
        // The port the meter registered for the FTD2XX_NET stand-in (description, serial number, port).
        string portName = File.ReadAllLines(Directory.GetFiles(Environment.GetEnvironmentVariable("FTDI_STANDIN_DIR"), "*.device").Single())[2];

        var (fileInfo, status, messageBoxes) = Update(hexFile, portName);
        File.Delete(hexFile);

        Assert.Equal(Path.GetFileName(hexFile) + "\nSize: 9kB (18 Pages)", fileInfo);
        Assert.Equal(("Firmware Update Successful!", 0), (status, messageBoxes));
    }
}

/// <summary>
/// Job 27, one long-term recording cycle: DataRecorder joined with the program's own DeviceLink,
/// ExpomPacketHandler and ExpomRf4 as MainWindow joins them, without a data/power switcher.
/// </summary>
[Collection("MeterStandIn")]
public class RecordingCycleTests : MeterConnection, IClassFixture<MeterStandInFixture>
{
    /// <summary>
    /// The meter's logger interval: a shorter recording logs no data set.
    /// </summary>
    const int CRecordingDuration_s = 5;


    /// <summary>
    /// The meter logs while the cycle holds the link closed; the cycle downloads that set with the
    /// active band names and erases the meter.
    /// </summary>
    [Fact]
    public async Task ACycleDownloadsTheSetLoggedMeanwhileAndErasesTheMeter()
    {
        IExpomRf4 expomRf4 = Connect();
        var dataPowerSwitcher = new DataPowerSwitcher(new CP210xFactory(Environment.Is64BitProcess));
        dataPowerSwitcher.InitializeConnection();
        var dataRecorder = new DataRecorder(_deviceLink, expomRf4, dataPowerSwitcher);
        IMeasurementDataSet dataSet = null;
        Exception error = null;
        dataRecorder.DataSetAvailable += (s, e) => dataSet = e;
        dataRecorder.ErrorOccured += (s, e) => error = e;
        DateTime start = DateTime.Now;

        await dataRecorder.StartCancellableRecordingAsync(CRecordingDuration_s, CancellationToken.None);

        Assert.Null(error?.Message);
        Assert.InRange(dataSet.StartTime, start.AddSeconds(-1), start.AddSeconds(1));
        Assert.Equal(expomRf4.DownloadListOfActiveBandNames().BandNamesList, dataSet.AllLoggerBands.Select(band => band.BandName));
        expomRf4.UpdateApplicationStatus();
        Assert.Equal(0, expomRf4.ApplicationStatus.NumberOfDataSets);
    }

    /// <summary>
    /// The record form's presenter with the recorder, exporter and clients, as
    /// MainWindow.InitializeRecordFormPresenter joins them.
    /// </summary>
    internal static RecordFormPresenter Presenter(RecordForm form, DeviceLink deviceLink, IExpomRf4 expomRf4,
        IDataPowerSwitcher dataPowerSwitcher, RecordingPropertiesConfig config) => new RecordFormPresenter(form,
        new LongTermRecorder(new DataRecorder(deviceLink, expomRf4, dataPowerSwitcher), new LocalDataExporter(new MeasurementDataSetParser(
            SyriroGenericConfigurations.Configurations.CultureInfo)), new SyriroUtilities.EmailClient()),
        deviceLink, expomRf4, dataPowerSwitcher, new SyriroUtilities.FtpClient(), config);

    /// <summary>
    /// Job 28 through the record form and its presenter as MainWindow joins them: an interval changed
    /// alone is what Save Config writes and what the form shows after loading. The light blinks from
    /// a worker, as during a recording, and the form still answers the stop.
    /// </summary>
    [Fact]
    public void TheRecordFormSavesAndLoadsTheIntervalAndAnswersAfterTheLightBlinked()
    {
        IExpomRf4 expomRf4 = Connect();
        var dataPowerSwitcher = new DataPowerSwitcher(new CP210xFactory(Environment.Is64BitProcess));
        string folder = Path.GetTempPath();
        UiThread.Run(() =>
        {
            using (var recordForm = new RecordForm())
            using (var timer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                T Find<T>(string name) where T : Control => (T)recordForm.Controls.Find(name, true)[0];
                Find<TextBox>("LocalPathTextBox").Text = folder;
                Presenter(recordForm, _deviceLink, expomRf4, dataPowerSwitcher, null);
                timer.Tick += (s, e) => Application.OpenForms[Application.OpenForms.Count - 1].Close();
                // Mono posts awaited continuations to the first UI thread of the process, so this one pumps itself.
                recordForm.Shown += (s, e) =>
                {
                    Find<NumericUpDown>("DataIntervalUpDown").Value = 0.5m;
                    timer.Start();
                    Find<Button>("SaveConfigButton").PerformClick();
                    timer.Stop();
                    var blinking = new CancellationTokenSource();
                    Task animation = Task.Run(() => recordForm.UpdateStartTimesAsync(DateTime.Now, DateTime.Now, blinking.Token));
                    while (!Find<PictureBox>("RecordingLightPictureBox").Visible)
                        Application.DoEvents();
                    blinking.Cancel();
                    while (!animation.IsCompleted)
                        Application.DoEvents();
                    recordForm.UpdateUiForRecordingState(RecordingState.IsReady);
                    recordForm.Close();
                };
                recordForm.ShowDialog();
            }
        }, 10000, "The record form hangs.");

        var saved = RecordingPropertiesConfigFileHandler.LoadFile(RecordingPropertiesConfigFileHandler.ConfigFileDirectory);
        File.Delete(RecordingPropertiesConfigFileHandler.ConfigFileDirectory + "Config.txt");
        using (var loadedForm = new RecordForm())
        {
            // The start after a restart: MainWindow hands the config found to the presenter.
            Presenter(loadedForm, _deviceLink, expomRf4, dataPowerSwitcher, saved);
            Assert.Equal((1800, 1800, "0.500"), (saved.CurrentRecordingDuration_s, loadedForm.DataInterval_s,
                loadedForm.Controls.Find("DataIntervalUpDown", true)[0].Text));
        }
    }
}

/// <summary>
/// Job 28's automatic resume, as MainWindow starts it after a restart with a saved config.
/// </summary>
[Collection("MeterStandIn")]
public class AutomatedRecordingTests : MeterConnection, IClassFixture<MeterStandInFixture>
{
    /// <summary>
    /// The set left on the meter is saved, under its own start time, beside the first cycle's file.
    /// </summary>
    [Fact]
    public void AnAutomatedStartKeepsTheLeftoverSetBesideTheFirstCyclesFile()
    {
        IExpomRf4 expomRf4 = Connect();
        expomRf4.UpdateMeasurementSummary();
        DateTime leftoverStart = expomRf4.LatestMeasurementSessionPacket.StartTime;
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        var config = new RecordingPropertiesConfig(3600, null, "", "", "", folder, StringSeparatorDateTime.None, StringSeparatorWords.Underscore);
        var dataPowerSwitcher = new DataPowerSwitcher(new CP210xFactory(Environment.Is64BitProcess));
        UiThread.Run(() =>
        {
            using (var recordForm = new RecordForm())
            {
                var presenter = RecordingCycleTests.Presenter(recordForm, _deviceLink, expomRf4, dataPowerSwitcher, config);
                // After the automated start the meter logs a sample; Stop ends the cycle, which saves
                // its set, and the form is ready again once the recorder has been renewed.
                recordForm.Shown += (s, e) =>
                {
                    var exitButton = (Button)recordForm.Controls.Find("ExitButton", true)[0];
                    UiThread.Pump(7);
                    ((Button)recordForm.Controls.Find("RecordingButton", true)[0]).PerformClick();
                    while (!exitButton.Enabled)
                        Application.DoEvents();
                    UiThread.Pump(2);
                    exitButton.PerformClick();
                };
                presenter.ShowForm(automatedStart: true);
            }
        }, 30000, "The record form hangs.");

        string[] files = Directory.GetFiles(folder, "*.csv").Select(Path.GetFileName).ToArray();
        Directory.Delete(folder, true);
        Assert.Equal(2, files.Length);
        Assert.Contains($"ERF{MeterStandInFixture.CDeviceId}_{leftoverStart:yyyyMMdd}_{leftoverStart:HHmmss}.csv", files);
    }
}
