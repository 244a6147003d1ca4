/*
 * Runs DeviceLink, DeviceConnector, ExpomPacketHandler and LockCodeProcessor against in-memory
 * meters. MeterComInterface replaces the data link's port types by reflection, so each port the
 * link opens is a MeterDouble looked up by name in a static dictionary. SendData drops the meter's
 * unread output and hands it the frame, and ReceiveData takes bytes from that output or throws a
 * timeout. Each test's constructor refills the dictionary with a PIN-free meter and a meter with
 * PIN 2468. The tests cover search, connecting with and without a PIN, PIN changes, refused access
 * and a lost link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EvteLin;
using ExpoMRF4Utility;
using NorviVex.CommunicationInterfaces;
using NorviVex.DataLinkLayer;
using NorviVex.DeviceLinkLayer;
using SyriroUtilities;
using Xunit;

/// <summary>
/// Test double of one meter behind a port: it answers data-link frames and the device-link types
/// defined at the top of DeviceLink.cs (written here from that table, not from DeviceLink's code).
/// </summary>
public class MeterDouble
{
    public int DeviceId;
    /// <summary>
    /// Sent back in the answer to command 0x01. The meter with code 5 in the search test is not
    /// listed.
    /// </summary>
    public int TypeCode = 4;
    public string Description = "ExpoM-RF4";
    /// <summary>
    /// Null means no PIN, so a session request opens the session at once.
    /// </summary>
    public int? Pin;
    /// <summary>
    /// Makes AssignDevice throw UnauthorizedAccessException and leaves the port closed.
    /// </summary>
    public bool PortBusy;
    public bool PortOpen;
    /// <summary>
    /// The payload answered to a frame with an empty payload. By default this is an empty payload,
    /// framed.
    /// </summary>
    public byte[] HelloAnswer = new byte[0];
    /// <summary>
    /// Every frame received, so tests can check the command bytes of the last one.
    /// </summary>
    public readonly List<byte[]> SentFrames = new List<byte[]>();
    /// <summary>
    /// Bytes waiting for MeterComInterface.ReceiveData.
    /// </summary>
    public readonly Queue<byte> Output = new Queue<byte>();

    /// <summary>
    /// Counts wrong PINs. From the third on, even the right PIN is refused, because a grant needs
    /// fewer than 3.
    /// </summary>
    int _failedPins;
    /// <summary>
    /// Decides whether app data (0x10) is echoed. A PIN-free open or a granted PIN sets it, and
    /// 0x07 clears it.
    /// </summary>
    bool _sessionOpen;

    public void Receive(byte[] frame)
    {
        SentFrames.Add(frame);
        // The payload length is the big-endian word at offset 4, after the 4-byte preamble, and
        // the payload starts at offset 8. The trailing zeros and the postamble are not read.
        byte[] payload = frame.Skip(8).Take(U32(frame, 4)).ToArray();
        if (payload.Length == 0) { Answer(HelloAnswer); return; }

        // A payload is a 32-bit command word, optionally followed by a 32-bit value. With fewer
        // than 8 bytes the value reads as 0.
        int value = payload.Length >= 8 ? U32(payload, 4) : 0;
        switch (U32(payload, 0))
        {
            // Identity answer: 0x81, the device id and the type code, for example 0x81, 4711, 4
            // for the PIN-free meter.
            case 0x01: Answer(Bytes(0x81, DeviceId, TypeCode)); break;
            case 0x02:
                // A request for another id gets no answer, so ReceiveData finds too few bytes and
                // throws its timeout.
                if (value != DeviceId) break;
                _sessionOpen = Pin == null;
                // 0x01000000 in the answer signals that a PIN is needed. The session stays closed
                // until 0x03 grants one.
                Answer(Bytes(0x82, Pin == null ? 0 : 0x01000000));
                break;
            case 0x03:
                // With PIN 2468 and tries 1111 then 2468, the first fails (count 1) and the second
                // is granted. With tries 1, 2, 3 the count reaches 3, so 2468 is refused as well.
                bool granted = _failedPins < 3 && value == Pin;
                if (!granted) _failedPins++;
                _sessionOpen |= granted;
                AnswerAccess(granted);
                break;
            // 0x04 is always refused.
            case 0x04: AnswerAccess(false); break;
            // 0x05 stores the value as the PIN and 0x06 removes it. Both are granted without
            // checking the session.
            case 0x05: Pin = value; AnswerAccess(true); break;
            case 0x06: Pin = null; AnswerAccess(true); break;
            // Closing the session gets no answer.
            case 0x07: _sessionOpen = false; break;
            case 0x10: if (_sessionOpen) Answer(payload); break;   // app data is echoed back
        }
    }

    public void AnswerRaw(byte[] bytes) { foreach (byte b in bytes) Output.Enqueue(b); }

    /// <summary>
    /// Builds the layout parsed in Receive: preamble, 4-byte length, payload, 8 zero bytes,
    /// postamble.
    /// </summary>
    public static byte[] Frame(byte[] payload, string preamble = "ERF4", string postamble = "4FRE") =>
        Encoding.ASCII.GetBytes(preamble).Concat(Bytes(payload.Length)).Concat(payload)
            .Concat(new byte[8]).Concat(Encoding.ASCII.GetBytes(postamble)).ToArray();

    /// <summary>
    /// Big-endian, 4 bytes per int: Bytes(0x10) is 00 00 00 10.
    /// </summary>
    public static byte[] Bytes(params int[] values) =>
        values.SelectMany(v => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }).ToArray();

    static int U32(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
    void Answer(byte[] payload) => AnswerRaw(Frame(payload));
    /// <summary>
    /// An access answer is 0x83 followed by 0x80000000 when granted, or 0 when refused.
    /// </summary>
    void AnswerAccess(bool granted) => Answer(Bytes(0x83, granted ? unchecked((int)0x80000000) : 0));
}

/// <summary>
/// Stands in for Serial: reaches the meter doubles registered under port names.
/// </summary>
public class MeterComInterface : IComInterface
{
    /// <summary>
    /// Static, so every instance sees the same port names. The test constructor clears and refills
    /// it.
    /// </summary>
    public static readonly Dictionary<string, MeterDouble> Meters = new Dictionary<string, MeterDouble>();
    /// <summary>
    /// When set, listing ports throws this exception, as in the failed-search case.
    /// </summary>
    public static Exception EnumerationError;

    MeterDouble _meter;

    public string ComLinkName { get; private set; }
    public bool IsConnected => _meter.PortOpen;

    public List<string> GetListOfComLinkIds(string deviceType)
    {
        if (EnumerationError != null) throw EnumerationError;
        // Only meters whose Description equals the requested device type are listed, so the
        // "Other" meter is never offered.
        return Meters.Where(m => m.Value.Description == deviceType).Select(m => m.Key).ToList();
    }

    public void AssignDevice(string comLinkName)
    {
        // An unknown name throws ComInterface_Exception, and a busy meter throws before its port
        // is marked open.
        if (!Meters.TryGetValue(comLinkName, out _meter)) throw new ComInterface_Exception("Requested serial port not found.");
        if (_meter.PortBusy) throw new UnauthorizedAccessException("Access to the port '" + comLinkName + "' is denied.");
        _meter.PortOpen = true;
        ComLinkName = comLinkName;
    }

    public void UnassignDevice() { _meter.PortOpen = false; }

    public void SendData(byte[] txData)
    {
        // Unread bytes are dropped before each send, so what is read next answers the frame just
        // sent.
        _meter.Output.Clear();
        _meter.Receive(txData);
    }

    public byte[] ReceiveData(int timeout_ms, int dataLength)
    {
        // Too little output throws at once; timeout_ms is never waited for.
        if (_meter.Output.Count < dataLength)
            throw new ComInterface_WaitingForPacketTimeout_Exception("Timeout occurred while waiting for receiving data!");
        return Enumerable.Range(0, dataLength).Select(i => _meter.Output.Dequeue()).ToArray();
    }

    /// <summary>
    /// Points the data link's port handler at this double instead of Serial.
    /// </summary>
    public static void Attach(DataLink dataLink)
    {
        // Reaches DataLink's private handler and that handler's list of port types. Replacing the
        // list's content leaves this class as the only port type.
        var handler = Field(dataLink, "_comInterfaceHandler");
        var types = (List<Type>)Field(handler, "_listOfComInterfaceTypes");
        types.Clear();
        types.Add(typeof(MeterComInterface));
    }

    /// <summary>
    /// The field must be declared on the object's runtime type, or GetField returns null and
    /// GetValue throws.
    /// </summary>
    public static object Field(object o, string name) =>
        o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
}

/// <summary>
/// The dialog stand-in: tries the PINs in turn through the LockCodeProcessor, as the PIN dialog does
/// until a PIN is accepted or the user gives up.
/// </summary>
class PinEntry : ILockCodeRequestRelay
{
    public ILockCodeProcessor LockCodeProcessor;
    readonly int[] _pins;
    public PinEntry(params int[] pins) { _pins = pins; }
    /// <summary>
    /// Any stops at the first PIN that VerifyLockCode accepts. With 1111, 2468 the meter sees two
    /// attempts.
    /// </summary>
    public bool RequestLockCode() => _pins.Any(pin => LockCodeProcessor.VerifyLockCode(pin));
}

/// <summary>
/// MainWindow's answer to the link: its one PIN dialog, opened for every PIN request.
/// </summary>
class PinDialog : ILockCodeRequestRelay
{
    public LockCodeRequesterForm Form;
    /// <summary>
    /// Returns what the form's open reports, so a dialog closed without a PIN refuses access.
    /// </summary>
    public bool RequestLockCode() => Form.OpenLockCodeVerificationUserInterface();
}

/// <summary>
/// Tests in one collection do not run in parallel, which keeps MeterComInterface's static meters
/// and error unshared between running tests.
/// </summary>
[Collection("MeterComInterface")]
public class DeviceLinkTests
{
    readonly MeterDouble _meter = new MeterDouble { DeviceId = 4711 };
    readonly MeterDouble _pinMeter = new MeterDouble { DeviceId = 815, Pin = 2468 };
    /// <summary>
    /// The default PIN source: a wrong PIN, then the PIN meter's right one.
    /// </summary>
    readonly PinEntry _pinEntry = new PinEntry(1111, 2468);
    readonly DeviceLink _deviceLink;
    readonly DeviceConnector _deviceConnector;
    readonly IExpomPacketHandler _packetHandler;

    public DeviceLinkTests()
    {
        MeterComInterface.Meters.Clear();
        MeterComInterface.EnumerationError = null;
        MeterComInterface.Meters["ttyT1"] = _meter;
        MeterComInterface.Meters["ttyT2"] = _pinMeter;

        _deviceLink = new DeviceLink(_pinEntry);
        // The port types are replaced right after construction, before any search opens a port.
        MeterComInterface.Attach((DataLink)MeterComInterface.Field(_deviceLink, "_dataLink"));
        // The processor needs the finished link, so the relay is handed to the link first and gets
        // its processor afterwards.
        _pinEntry.LockCodeProcessor = new LockCodeProcessor(_deviceLink);
        _packetHandler = new ExpomPacketHandler(_deviceLink);
        _deviceConnector = new DeviceConnector(_deviceLink, _packetHandler);
    }

    List<int> Search()
    {
        List<int> ids = null;
        // The test relies on the ids event having been raised by the time the search task
        // completes.
        _deviceConnector.ElleLixDeviceIdsReceived += (s, e) => ids = e.Value;
        _deviceConnector.InitiateSearchForDevicesAsync(DeviceType.SyriroExpomRf4).Wait();
        return ids;
    }

    [Fact]
    public void SearchListsTheMetersThatAnswerAndSkipsOthers()
    {
        // A busy port, a wrong type code and a wrong description: each of these meters must be
        // left out of the ids.
        MeterComInterface.Meters["ttyT3"] = new MeterDouble { DeviceId = 9, PortBusy = true };
        MeterComInterface.Meters["ttyT4"] = new MeterDouble { DeviceId = 10, TypeCode = 5 };
        MeterComInterface.Meters["ttyUSB0"] = new MeterDouble { DeviceId = 11, Description = "Other" };

        // The order of ids is not relied on, hence the sort. Searching leaves no device connected.
        Assert.Equal(new[] { 815, 4711 }, Search().OrderBy(id => id));
        Assert.False(_deviceLink.DeviceIsConnected());

        // A failed search still delivers a (empty) list, so the window stops waiting.
        string message = null;
        _deviceConnector.DisplayMessage += (s, m) => message = m;
        MeterComInterface.EnumerationError = new Exception("FTDI Status is not OK");
        // A failed search still delivers a list, here an empty one, and its message carries the
        // enumeration error's text.
        Assert.Empty(Search());
        Assert.Contains("FTDI Status is not OK", message);
    }

    [Fact]
    public void ConnectWithoutPinCarriesAppMessagesUntilDisconnected()
    {
        Search();
        _deviceConnector.ConnectToDevice(4711);

        Assert.Equal(4711, _deviceLink.DeviceCredentials.DeviceId);
        Assert.False(_deviceLink.IsLocked);
        byte[] appMessage = MeterDouble.Bytes(11105, 42);
        Assert.Equal(appMessage, _packetHandler.Request(11105, MeterDouble.Bytes(42)));
        // Frame bytes 8 to 19 are command 0x10 followed by the app message 11105, 42. The meter
        // echoes that message as the reply.
        Assert.Equal(MeterDouble.Bytes(0x10).Concat(appMessage), _meter.SentFrames.Last().Skip(8).Take(12));

        _deviceConnector.DisconnectDevice();
        // Disconnecting sends the close command 0x07 last, and a second disconnect afterwards must
        // not throw.
        Assert.Equal(MeterDouble.Bytes(0x07), _meter.SentFrames.Last().Skip(8).Take(4));
        Assert.False(_deviceLink.IsConnected);
        Assert.Throws<SerialClosed_Exceptions>(() => _packetHandler.SendPacket(11105, null));
        _deviceConnector.DisconnectDevice();
    }

    [Fact]
    public void PinProtectedMeterOpensAfterTheRightPinAndPinCanBeChanged()
    {
        Search();
        _deviceConnector.ConnectToDevice(815);

        // The default relay unlocks on its second try. IsLocked follows whether the meter has a
        // PIN: it turns false after DisableLockCode and true again after SetLockCode.
        Assert.True(_deviceLink.IsLocked);
        Assert.NotNull(_packetHandler.Request(11105, null));

        var lockCodeProcessor = new LockCodeProcessor(_deviceLink);
        // 1000000 throws LockCodeHandler_Exception, while 999999 is accepted below and reaches the
        // meter.
        Assert.Throws<LockCodeHandler_Exception>(() => lockCodeProcessor.SetLockCode(1000000));
        lockCodeProcessor.DisableLockCode();
        Assert.False(_deviceLink.IsLocked);
        Assert.Null(_pinMeter.Pin);
        lockCodeProcessor.SetLockCode(999999);
        Assert.True(_deviceLink.IsLocked);
        Assert.Equal(999999, _pinMeter.Pin);
    }

    /// <summary>
    /// The PIN dialog as MainWindow keeps it, one form for every connect: closed without a PIN it
    /// grants no access after an earlier unlock, and each open starts with the PUK box unticked.
    /// </summary>
    [Fact]
    public void EveryOpenOfThePinDialogStartsAfresh()
    {
        Search();
        using (var form = new LockCodeRequesterForm(new LockCodeProcessor(_deviceLink)))
        {
            var pukCheckBox = (CheckBox)form.Controls.Find("PukCheckBox", true)[0];
            var pukTicked = new List<bool>();
            void EnterPin()
            {
                form.Controls.Find("LockCodeTextBox", true)[0].Text = "2468";
                ((Button)form.Controls.Find("OkButton", true)[0]).PerformClick();
                // A refused code leaves the dialog open, and the user gives up.
                form.Close();
            }
            // One answer per dialog open, in turn: the right PIN; the PUK box ticked, then closed
            // without a PIN; the right PIN again.
            var answers = new Queue<Action>(new Action[] { EnterPin, () => { pukCheckBox.Checked = true; form.Close(); }, EnterPin });
            // Shown comes with the first open only.
            form.VisibleChanged += (s, e) =>
            {
                // Visible turning true marks each open. BeginInvoke queues the answer, so it runs
                // once the dialog is processing its messages.
                if (form.Visible)
                    form.BeginInvoke((Action)(() => { pukTicked.Add(pukCheckBox.Checked); answers.Dequeue()(); }));
            };
            _deviceLink.OverrideLockCodeRequestRelay(new PinDialog { Form = form });

            // The first connect unlocks. The second is refused because the dialog was closed
            // without a PIN, and the third unlocks again. Each open must show the PUK box
            // unticked, though the second open left it ticked.
            _deviceConnector.ConnectToDevice(815);
            _deviceConnector.DisconnectDevice();
            Assert.Throws<DeviceConnector_Exception_UnableToAccessDevice>(() => _deviceConnector.ConnectToDevice(815));
            _deviceConnector.ConnectToDevice(815);

            Assert.Equal(new[] { false, false, false }, pukTicked);
            Assert.True(_deviceLink.DeviceIsConnected());
        }
    }

    [Fact]
    public void RefusedPinOrBusyPortLeavesNoConnection()
    {
        Search();
        // Shares the default relay's processor. PINs 1, 2, 3 use up the three tries, so 2468 is
        // refused.
        var giveUp = new PinEntry(1, 2, 3, 2468) { LockCodeProcessor = _pinEntry.LockCodeProcessor };
        _deviceLink.OverrideLockCodeRequestRelay(giveUp);

        // Three wrong PINs block the meter, so even the right one is refused then.
        Assert.Throws<DeviceConnector_Exception_UnableToAccessDevice>(() => _deviceConnector.ConnectToDevice(815));
        Assert.False(_deviceLink.DeviceIsConnected());
        // The refused connect also releases the meter's port.
        Assert.False(_pinMeter.PortOpen);

        _meter.PortBusy = true;
        // A busy port is reported through the same access exception. With nothing connected,
        // OpenSocket throws DataLink_Exception.
        Assert.Throws<DeviceConnector_Exception_UnableToAccessDevice>(() => _deviceConnector.ConnectToDevice(4711));
        Assert.Throws<DataLink_Exception>(() => _deviceLink.OpenSocket(12345));
    }

    [Fact]
    public void LostLinkIsReportedOnceButNotAfterDisconnect()
    {
        int terminations = 0;
        // Interlocked, since the event may be raised from another thread.
        _deviceConnector.ConnectionUnexpectedlyTerminated += (s, e) => Interlocked.Increment(ref terminations);
        Search();

        _deviceConnector.ConnectToDevice(4711);
        // The waits give any termination report time to arrive. A normal disconnect must not count
        // as one.
        Thread.Sleep(1500);
        _deviceConnector.DisconnectDevice();
        Thread.Sleep(2500);
        Assert.Equal(0, terminations);

        _deviceConnector.ConnectToDevice(4711);
        // Ending the connection from the packet handler, rather than through the connector, is
        // reported exactly once.
        _packetHandler.TerminateConnection();   // as after a reboot request
        Thread.Sleep(3500);
        Assert.Equal(1, terminations);
    }
}
