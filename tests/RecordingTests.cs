using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using EvteLin;
using ExpoMRF4Utility;
using SyriroGenericConfigurations;
using SyriroUtilities;
using Xunit;

public class RecordingTests
{
    /// <summary>
    /// Stands in for the meter side of a recording cycle (DataRecorder): each recording hands over the given set.
    /// </summary>
    private class OneSetRecorder : IDataRecorder
    {
        private readonly IMeasurementDataSet _dataSet;
        /// <summary>
        /// When set, StartCancellableRecordingAsync returns a faulted task and raises no
        /// DataSetAvailable.
        /// </summary>
        public Exception Failure;
        public OneSetRecorder(IMeasurementDataSet dataSet) { _dataSet = dataSet; }
        public bool IsDataPowerSwitcherAvailable => false;
        public event EventHandler<IMeasurementDataSet> DataSetAvailable;
        /// <summary>
        /// Ignores the duration and the token. It raises DataSetAvailable on the caller's thread
        /// before it returns the completed task.
        /// </summary>
        public Task StartCancellableRecordingAsync(int recordingDuration_s, CancellationToken cancellationToken)
        {
            if (Failure != null)
                return Task.FromException(Failure);
            DataSetAvailable?.Invoke(this, _dataSet);
            return Task.CompletedTask;
        }
        /// <summary>
        /// Returns the same set each time; nothing is cleared.
        /// </summary>
        public IMeasurementDataSet DownloadLatestDataSetAndClearDevice() => _dataSet;
    }

    private static string NewFolder()
    {
        // The trailing slash matters because the tests build file paths by plain concatenation, as
        // in folder + "Roof_...csv".
        var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "/";
        Directory.CreateDirectory(folder);
        return folder;
    }

    private static LongTermRecorder Recorder(RecordingProperties recordingProperties, Exception failure = null)
    {
        var start = new DateTime(2024, 3, 7, 14, 5, 9);
        // Start and end are the same instant, so the set holds exactly the one sample added below.
        var dataSet = new MeasurementDataSet(4711, "Roof", start, start, 1000) { CalibrationHasBeenComputed = true };
        dataSet.AddBandSettings(new List<IBandSettings> { new BandSettings { BandName = "GSM 900", CenterFrequency_kHz = 947500 } }, MeasurementTypes.Logger);
        var point = new MeasurementDatumPoint { MeasurementType = MeasurementTypes.Logger, NumberOfBands = 1, DateTime = start };
        point.BandSettings[0] = new BandSettings();
        dataSet.AddSample(point);

        // As MainWindow.InitializeRecordFormPresenter joins them, with the meter's side replaced.
        return new LongTermRecorder(new OneSetRecorder(dataSet) { Failure = failure }, new LocalDataExporter(new MeasurementDataSetParser(Configurations.CultureInfo)), new EmailClient())
        {
            RecordingProperties = recordingProperties,
        };
    }

    [Fact]
    public void ASavedConfigLoadsAgainAndNamesFilesAsBefore()
    {
        var folder = NewFolder();
        var time = new DateTime(2024, 3, 7, 14, 5, 9);
        // With Space between words and Dash in date and time, the expected name is Roof 2024-03-07
        // X 14-05-09 ERF4711 North.
        var recordingProperties = new RecordingProperties(3600, folder, "ERF4711", StringSeparatorWords.Space, StringSeparatorDateTime.Dash, "Roof", "X", "North", "upload");
        recordingProperties.UpdateFileNameForCurrentTime(time);

        // "Save Config", then "Load Config" as RecordFormPresenter builds the recording properties from it.
        RecordingPropertiesConfigFileHandler.SaveFile(folder, new RecordingPropertiesConfig(recordingProperties));
        var config = RecordingPropertiesConfigFileHandler.LoadFile(folder);
        // The device name is passed in again rather than read from the loaded config.
        var loaded = new RecordingProperties(config.CurrentRecordingDuration_s, config.LocalDestinationFolder, "ERF4711",
            config.StringSeparatorWords, config.StringSeparatorDateTime, config.FileNamePrefix, config.FileNameInterfix, config.FileNameSuffix, config.FtpDestinationFolder);
        loaded.UpdateFileNameForCurrentTime(time);

        // "upload" is saved bare but comes back as "/upload/".
        Assert.Equal((3600, folder, "/upload/"), (loaded.CurrentRecordingDuration_s, loaded.LocalDestinationFolder, loaded.FtpDestinationFolder));
        Assert.Equal(recordingProperties.FileName, loaded.FileName);
        Assert.Equal("Roof 2024-03-07 X 14-05-09 ERF4711 North", loaded.FileName);
        Directory.Delete(folder, true);
    }

    [Fact]
    public void ARecordedSetIsSavedIntoTheFolderUnderTheRecordingsFileName()
    {
        var folder = NewFolder();
        // With no interfix, Underscore and no date-time separator, the expected name is
        // Roof_ERF4711_20240307_140509_North.csv.
        var recordingProperties = new RecordingProperties(3600, folder, "ERF4711", StringSeparatorWords.Underscore, StringSeparatorDateTime.None, "Roof", null, "North");
        recordingProperties.UpdateFileNameForCurrentTime(new DateTime(2024, 3, 7, 14, 5, 9));
        var longTermRecorder = Recorder(recordingProperties);

        // What an automated start does with the data left on the device (RecordFormPresenter.CheckForDataOnDevice).
        longTermRecorder.SaveSingleDataSet(longTermRecorder.DownloadLatestDataSetAndClearDevice());

        Assert.True(File.Exists(folder + "Roof_ERF4711_20240307_140509_North.csv"));
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// Answers one SMTP session and returns what the client sent.
    /// </summary>
    private static string ReceiveOneMail(TcpListener smtpServer)
    {
        using (var client = smtpServer.AcceptTcpClient())
        {
            var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
            var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
            var session = new StringBuilder();
            // An SMTP server speaks first, so the client waits for this 220 greeting before it
            // sends anything.
            writer.WriteLine("220 localhost");
            // The loop ends on QUIT or when the client closes the stream, since ReadLine then
            // returns null.
            for (var line = reader.ReadLine(); line != null && line != "QUIT"; line = reader.ReadLine())
            {
                session.AppendLine(line);
                // After DATA, the 354 reply invites the message, whose lines are collected up to a
                // lone "." line.
                if (line == "DATA")
                {
                    writer.WriteLine("354 End with .");
                    while ((line = reader.ReadLine()) != ".") session.AppendLine(line);
                }
                // Every command, and the end of the message, gets 250 so the client goes on.
                writer.WriteLine("250 OK");
            }
            writer.WriteLine("221 Bye");
            return session.ToString();
        }
    }

    [Fact]
    public void AFailedRecordingIsMailedToTheFixedAddress()
    {
        // Tests.dll.config points the EmailClient at this port.
        var smtpServer = new TcpListener(IPAddress.Loopback, 8026);
        smtpServer.Start();
        try
        {
            // Accepting runs on a pool task so the test thread is free to start the recording; the
            // wait at the assertion below caps it at ten seconds.
            var mail = Task.Run(() => ReceiveOneMail(smtpServer));
            var longTermRecorder = Recorder(new RecordingProperties(3600, Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), "ERF4711",
                StringSeparatorWords.Underscore, StringSeparatorDateTime.None));
            // TrySetResult keeps only the first reported error, and later reports do not throw.
            var reported = new TaskCompletionSource<Exception>();
            longTermRecorder.ErrorOccured += (s, e) => reported.TrySetResult(e);

            // The recording's folder does not exist, so saving the recorded set fails.
            longTermRecorder.StartRecordingAsync();

            Assert.True(mail.Wait(10000));
            // Checks the recipient and subject the mail client used.
            Assert.Contains("RCPT TO:<iot@vendor.example>", mail.Result);
            Assert.Contains("Subject: ExpoM RF4 IoT - Error Occured", mail.Result);
            Assert.True(reported.Task.Wait(10000));
        }
        finally
        {
            // Stopping the listener in finally frees port 8026 for later runs even when an
            // assertion fails.
            smtpServer.Stop();
        }
    }

    [Fact]
    public void ARecordingThatFailsIsReported()
    {
        var longTermRecorder = Recorder(new RecordingProperties(3600, Path.GetTempPath(), "ERF4711", StringSeparatorWords.Underscore, StringSeparatorDateTime.None),
            new TimeoutException("The meter did not answer."));
        var reported = new TaskCompletionSource<Exception>();
        longTermRecorder.ErrorOccured += (s, e) => reported.TrySetResult(e);

        // The returned task is not awaited; the test waits on ErrorOccured instead.
        longTermRecorder.StartRecordingAsync();

        Assert.True(reported.Task.Wait(10000));
        Assert.Equal("The meter did not answer.", reported.Task.Result.Message);
    }

    [Fact]
    public void AFailedUploadIsReportedAndTheNextRecordingStarts()
    {
        var folder = NewFolder();
        var longTermRecorder = Recorder(new RecordingProperties(3600, folder, "ERF4711", StringSeparatorWords.Underscore, StringSeparatorDateTime.None));
        // Starting and stopping a listener on port 0 yields a port number with nothing listening,
        // so the FTP connection is refused.
        var noServer = new TcpListener(IPAddress.Loopback, 0);
        noServer.Start();
        noServer.Stop();
        longTermRecorder.InitializeFtp("ftp://127.0.0.1", new NetworkCredential("user", "password"), ((IPEndPoint)noServer.LocalEndpoint).Port, longTermRecorder.RecordingProperties);
        var messages = new List<string>();
        var next = new TaskCompletionSource<bool>();
        var complete = new TaskCompletionSource<bool>();
        longTermRecorder.DisplayStatusMessageRequested += (s, message) => messages.Add(message);
        // Cancelling as soon as the next recording starts stops the cycle, which lets
        // RecordingComplete fire.
        longTermRecorder.NewRecordingStarted += (s, e) => { longTermRecorder.CancelRecording(); next.TrySetResult(true); };
        longTermRecorder.RecordingComplete += (s, e) => complete.TrySetResult(true);

        longTermRecorder.StartRecordingAsync();

        Assert.True(next.Task.Wait(10000));
        Assert.True(complete.Task.Wait(10000));
        // The failed upload shows up as at least one status message that mentions FTP.
        Assert.Contains(messages, message => message.Contains("FTP"));
        Directory.Delete(folder, true);
    }
}
