using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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

    /// <summary>
    /// Runs a step and closes every message box it opens, on whichever thread, once it is up, as a
    /// user would. Returns how many there were.
    /// </summary>
    public static int CloseMessageBoxes(Action step)
    {
        var closed = new HashSet<Form>();
        void CloseTop(object state)
        {
            try
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.GetType().Name == "MessageBoxForm" && !closed.Contains(form));
                if (box == null || !box.Visible)
                    return;
                lock (closed)
                    closed.Add(box);
                box.Invoke((Action)box.Close);
            }
            catch (InvalidOperationException) { }   // the list changed meanwhile: the next tick looks again
        }
        using (new System.Threading.Timer(CloseTop, null, 300, 300))
            step();
        Thread.Sleep(400);
        lock (closed)
            return closed.Count;
    }
}

/// <summary>
/// A bootloader written here from FirmwareForm's protocol, on a pseudo-terminal linked as
/// /dev/ttyUSB&lt;n&gt;, that fails one way: it stops answering after a command, or hands a page back
/// changed when it is verified.
/// </summary>
class FaultyBootloader : IDisposable
{
    public readonly string PortName;
    readonly System.Diagnostics.Process _socat;
    readonly char _silentAfter;
    readonly Func<byte[], byte[]> _verifiedPage;
    readonly Dictionary<int, byte[]> _pages = new Dictionary<int, byte[]>();

    public FaultyBootloader(char silentAfter = ' ', Func<byte[], byte[]> verifiedPage = null)
    {
        _silentAfter = silentAfter;
        _verifiedPage = verifiedPage ?? (page => page);
        var usedPorts = Directory.GetFileSystemEntries("/dev", "ttyUSB*");
        PortName = Enumerable.Range(140, 100).Select(n => "/dev/ttyUSB" + n).First(p => !usedPorts.Contains(p));
        string device = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        _socat = System.Diagnostics.Process.Start("socat", $"pty,raw,echo=0,link={PortName} pty,raw,echo=0,link={device}");
        while (!File.Exists(PortName) || !File.Exists(device))
            Thread.Sleep(50);
        var input = new FileStream(device, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
        var output = new FileStream(device, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
        new Thread(() => Answer(input, output)) { IsBackground = true }.Start();
    }

    void Answer(Stream input, Stream output)
    {
        byte[] Read(int count)
        {
            var bytes = new byte[count];
            for (int received = 0; received < count; )
                received += input.Read(bytes, received, count - received);
            return bytes;
        }
        void Write(byte[] bytes) { output.Write(bytes, 0, bytes.Length); output.Flush(); }
        try
        {
            for (bool silent = false; ; )
            {
                char command = (char)Read(1)[0];
                byte[] page = command == 'P' || command == 'x' ? Read(2 + 512) : command == 'V' ? Read(2) : null;
                if (silent)
                    continue;
                if (command == '?')
                    Write(new[] { (byte)'B' });
                else if (command == 'F' && _silentAfter != 'F')
                    Write(Encoding.ASCII.GetBytes("READY TO FLASH\n"));
                else if ((command == 'P' || command == 'x') && _silentAfter != 'P')
                {
                    _pages[page[0] << 8 | page[1]] = page.Skip(2).ToArray();
                    int sum = page.Skip(2).Sum(b => b);
                    Write(new[] { (byte)(sum >> 8), (byte)sum }.Concat(Encoding.ASCII.GetBytes("ERASE OK\nPAGE WRITE OK\n")).ToArray());
                }
                else if (command == 'V')
                    Write(_verifiedPage(_pages[page[0] << 8 | page[1]]));
                silent = command == _silentAfter || (command == 'x' && _silentAfter == 'P');
            }
        }
        catch (IOException) { }   // socat has ended
    }

    public void Dispose()
    {
        _socat.Kill();
        _socat.WaitForExit();
        File.Delete(PortName);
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
    /// image arrived. Before that, the same image in a file of more than 2.6875 characters per byte of
    /// flash (less the bootloader) is refused, and not flashed.
    /// </summary>
    [Fact]
    public void FirmwareUpdateWritesAndVerifiesTheImage()
    {
        string hexFile = WriteHexFile();
        // The port the meter registered for the FTD2XX_NET stand-in (description, serial number, port).
        string portName = File.ReadAllLines(Directory.GetFiles(Environment.GetEnvironmentVariable("FTDI_STANDIN_DIR"), "*.device").Single())[2];
        string largeFile = hexFile + ".hex";
        File.WriteAllText(largeFile, File.ReadAllText(hexFile) + new string('\n', 700000));

        Assert.Equal(("No file selected", "update progress", 1), Update(largeFile, portName));
        var (fileInfo, status, messageBoxes) = Update(hexFile, portName);
        File.Delete(hexFile);
        File.Delete(largeFile);

        Assert.Equal(Path.GetFileName(hexFile) + "\nSize: 9kB (18 Pages)", fileInfo);
        Assert.Equal(("Firmware Update Successful!", 0), (status, messageBoxes));
    }

    /// <summary>
    /// A device that stops answering the firmware command or a page, or sends a page back short or with
    /// errors that cancel out in a sum, ends the update with one message and no success.
    /// </summary>
    [Fact]
    public void AnUpdateTheDeviceBreaksOffEndsWithAMessage()
    {
        string hexFile = WriteHexFile();
        foreach (Func<FaultyBootloader> faultyBootloader in new Func<FaultyBootloader>[]
        {
            () => new FaultyBootloader(silentAfter: 'F'),
            () => new FaultyBootloader(silentAfter: 'P'),
            () => new FaultyBootloader(verifiedPage: page => page.Take(100).ToArray()),
            () => new FaultyBootloader(verifiedPage: page => { page[0]++; page[1]--; return page; }),
        })
            using (var bootloader = faultyBootloader())
            {
                var (_, status, messageBoxes) = Update(hexFile, bootloader.PortName);
                Assert.NotEqual("Firmware Update Successful!", status);
                Assert.Equal(1, messageBoxes);
            }
        File.Delete(hexFile);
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
    /// a worker, as during a recording, and the form still answers the stop. An info tab shows its tip.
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
            // Hovering an info tab gives it its tip, kept among the form's components.
            Control infoTab = loadedForm.Controls.Find("CollectionIntervalInfoTab", true)[0];
            typeof(Control).GetMethod("OnMouseHover", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(infoTab, new object[] { EventArgs.Empty });
            var components = (System.ComponentModel.IContainer)typeof(RecordForm).GetField("components", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(loadedForm);
            Assert.StartsWith("The recording interval", components.Components.OfType<ToolTip>().Single().GetToolTip(infoTab));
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
        string leftoverFileName = LeftoverFileName(expomRf4);
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

        StartAutomatically(_deviceLink, expomRf4, folder);

        string[] files = Directory.GetFiles(folder, "*.csv").Select(Path.GetFileName).ToArray();
        Directory.Delete(folder, true);
        Assert.Equal(2, files.Length);
        Assert.Contains(leftoverFileName, files);
    }

    /// <summary>
    /// The name the set left on the meter is saved under: its own start time.
    /// </summary>
    internal static string LeftoverFileName(IExpomRf4 expomRf4)
    {
        expomRf4.UpdateMeasurementSummary();
        DateTime leftoverStart = expomRf4.LatestMeasurementSessionPacket.StartTime;
        return $"ERF{MeterStandInFixture.CDeviceId}_{leftoverStart:yyyyMMdd}_{leftoverStart:HHmmss}.csv";
    }

    /// <summary>
    /// The automated start into the given folder, and its first cycle, which Stop ends.
    /// </summary>
    internal static void StartAutomatically(DeviceLink deviceLink, IExpomRf4 expomRf4, string folder)
    {
        var config = new RecordingPropertiesConfig(3600, null, "", "", "", folder, StringSeparatorDateTime.None, StringSeparatorWords.Underscore);
        var dataPowerSwitcher = new DataPowerSwitcher(new CP210xFactory(Environment.Is64BitProcess));
        UiThread.Run(() =>
        {
            using (var recordForm = new RecordForm())
            {
                var presenter = RecordingCycleTests.Presenter(recordForm, deviceLink, expomRf4, dataPowerSwitcher, config);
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
    }
}

/// <summary>
/// Job 28's automatic resume on a meter of its own, where the leftover set cannot be saved.
/// </summary>
[Collection("MeterStandIn")]
public class AutomatedRecordingWithoutRoomForTheLeftoverTests : MeterConnection, IClassFixture<MeterStandInFixture>
{
    /// <summary>
    /// The meter is erased all the same, so the failure is logged beside the recordings.
    /// </summary>
    [Fact]
    public void AnAutomatedStartLogsALeftoverSetItCouldNotSave()
    {
        IExpomRf4 expomRf4 = Connect();
        string leftoverFileName = AutomatedRecordingTests.LeftoverFileName(expomRf4);
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        // A folder in the way of the leftover set's file.
        Directory.CreateDirectory(Path.Combine(folder, leftoverFileName));

        AutomatedRecordingTests.StartAutomatically(_deviceLink, expomRf4, folder);

        string[] errorLogs = Directory.GetFiles(folder, "*_ErrorLog.txt").Select(File.ReadAllText).ToArray();
        Directory.Delete(folder, true);
        Assert.Contains(errorLogs, errorLog => errorLog.Contains(leftoverFileName));
    }
}
