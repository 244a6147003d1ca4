// Stand-in for the meter's firmware (see README): its end of the device-link protocol, as the table at
// the top of 002_EvteLin/src/NorviVex/DeviceLinkLayer/DeviceLink.cs defines it.
using System;
using System.Linq;

namespace Meter
{
    /// <summary>
    /// Takes the data-link payloads (u32 link type + device-link payload): answers the hello,
    /// credentials and connect, checks the PIN it holds, refuses every PUK, and passes application
    /// data to the firmware only while a session is open.
    /// </summary>
    public class DeviceLinkEndpoint
    {
        // Device link types
        const int _cGetCredentials = 0x01;
        const int _cConnect = 0x02;
        const int _cVerifyPin = 0x03;
        const int _cVerifyPuk = 0x04;
        const int _cSetPin = 0x05;
        const int _cDisablePin = 0x06;
        const int _cDisconnect = 0x07;
        const int _cAppData = 0x10;
        const int _cCredentials = 0x81;
        const int _cConnectionAck = 0x82;
        const int _cAccessSpecifier = 0x83;

        const int _cDeviceTypeCode = 4;
        const int _cMaximumPin = 999999;
        const int _cAllowedPinAttempts = 3;
        /// <summary>
        /// The program must enter the PIN within 3 minutes of connecting.
        /// </summary>
        static readonly TimeSpan _pinTimeout = TimeSpan.FromMinutes(3);

        enum Session { Idle, AwaitingPin, Open }

        readonly Action<byte[]> _sendPayload;
        readonly Firmware _firmware;

        Session _session = Session.Idle;
        DateTime _connectTime;
        bool _pinIsEnabled;
        int _pin;
        int _failedPinAttempts;


        public DeviceLinkEndpoint(MeterOptions options, Action<byte[]> sendPayload)
        {
            _sendPayload = sendPayload;
            _pinIsEnabled = options.Pin.HasValue;
            _pin = options.Pin ?? 0;
            _firmware = new Firmware(options, SendAppMessage);
        }

        bool IsBlocked => _failedPinAttempts >= _cAllowedPinAttempts;


        /// <summary>
        /// Handles one data-link payload; an empty one is the hello and gets an empty one back.
        /// </summary>
        public void Receive(byte[] payload)
        {
            if (payload.Length == 0)
            {
                _sendPayload(payload);
                return;
            }

            if (payload.Length < 4)
                return;

            if (_session == Session.AwaitingPin && DateTime.Now - _connectTime > _pinTimeout)
                EndSession("PIN not entered in time");

            int linkType = PacketReader.U32(payload, 0);
            byte[] devicePayload = payload.Skip(4).ToArray();

            switch (linkType)
            {
                case _cGetCredentials:
                    Send(_cCredentials, new PacketWriter().U32(_firmware.DeviceId).U32(_cDeviceTypeCode).ToArray());
                    break;

                case _cConnect:
                    if (PacketReader.U32(devicePayload, 0) != _firmware.DeviceId)
                        break;
                    Connect();
                    break;

                case _cVerifyPin:
                    SendAccessSpecifier(VerifyPin(PacketReader.U32(devicePayload, 0)));
                    break;

                case _cVerifyPuk:
                    // No PUK is ever made for the stand-in: every PUK is refused.
                    Program.Trace("PUK refused");
                    SendAccessSpecifier(false);
                    break;

                case _cSetPin:
                    SendAccessSpecifier(SetPin(PacketReader.U32(devicePayload, 0)));
                    break;

                case _cDisablePin:
                    SendAccessSpecifier(DisablePin());
                    break;

                case _cDisconnect:
                    EndSession("disconnected");
                    break;

                case _cAppData:
                    // While the PIN is pending (or no session is open) the meter sends no data.
                    if (_session == Session.Open && !_firmware.Answer(devicePayload))
                        EndSession("left the session");
                    break;
            }
        }

        void Connect()
        {
            if (_session != Session.Idle)
                EndSession("connected again");

            _firmware.SessionStarted();
            _connectTime = DateTime.Now;
            _session = _pinIsEnabled ? Session.AwaitingPin : Session.Open;
            Program.Trace("connected" + (_pinIsEnabled ? ", PIN required" : ""));

            Send(_cConnectionAck, new byte[] { (byte)(_pinIsEnabled ? 0x01 : 0x00), 0, 0, 0 });
        }

        /// <summary>
        /// A wrong PIN counts as a failed attempt; after three the meter is blocked and takes no PIN
        /// any more (only a PUK would unblock it).
        /// </summary>
        bool VerifyPin(int pin)
        {
            if (IsBlocked)
            {
                Program.Trace("PIN refused: blocked");
                return false;
            }

            if (pin != _pin)
            {
                _failedPinAttempts++;
                Program.Trace("wrong PIN (" + _failedPinAttempts + " of " + _cAllowedPinAttempts + ")");
                return false;
            }

            _failedPinAttempts = 0;
            if (_session == Session.AwaitingPin)
                _session = Session.Open;
            Program.Trace("PIN verified");
            return true;
        }

        bool SetPin(int pin)
        {
            if (_session != Session.Open || pin < 0 || pin > _cMaximumPin)
                return false;

            _pin = pin;
            _pinIsEnabled = true;
            Program.Trace("PIN set");
            return true;
        }

        bool DisablePin()
        {
            if (_session != Session.Open)
                return false;

            _pinIsEnabled = false;
            Program.Trace("PIN disabled");
            return true;
        }

        void EndSession(string reason)
        {
            if (_session == Session.Idle)
                return;

            _session = Session.Idle;
            _firmware.SessionEnded();
            Program.Trace("session ended: " + reason);
        }

        /// <summary>
        /// Application data goes out only within an open session (a late scan result after a
        /// disconnect is dropped).
        /// </summary>
        void SendAppMessage(byte[] appMessage)
        {
            if (_session == Session.Open)
                Send(_cAppData, appMessage);
        }

        void SendAccessSpecifier(bool accessGranted)
        {
            Send(_cAccessSpecifier, new byte[] { (byte)(accessGranted ? 0x80 : 0x00), 0, 0, 0 });
        }

        void Send(int linkType, byte[] devicePayload)
        {
            _sendPayload(new PacketWriter().U32(linkType).Bytes(devicePayload).ToArray());
        }
    }
}
