/*
 * Windows Forms view for long-term recordings. It collects the interval, the local folder, the FTP
 * settings, the file-name pieces and the status-email recipient, and it validates them. It exposes
 * these values as read-through properties and reports user actions to a listener through the
 * interface events. In the other direction, the listener pushes state back through the public
 * Update/Show methods, and these may be called from worker threads. Most of those methods marshal
 * onto the UI thread with Invoke before touching controls. Almost every edit to a name piece,
 * separator or interval raises RecordingPropertiesUpdateRequired so the listener can rebuild its
 * properties, and it often answers by calling UpdateFilenamePreview or
 * UpdateUiForRecordingProperties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using EvteLin;
using System.Net;

namespace ExpoMRF4Utility
{
    public partial class RecordForm : Form, IRecordForm
    {
        #region Setting Parameters
        /// <summary>
        /// Gate for starting a recording. It starts false, and in this class only SetFolderPath
        /// sets it, to true, and only after the chosen directory passes the writability check.
        /// </summary>
        private bool _isFolderPathCorrect;

        private const string _cFileExtention = ".csv";
        private const string _cStartRecordingText = "Start Recording";
        private const string _cStopRecordingText = "Stop Recording";
        private const string _cWaitingRecordingText = "Processing ...";

        /// <summary>
        /// Hour values written into DataIntervalUpDown by the Daily and Weekly buttons; 168 is 7 ×
        /// 24.
        /// </summary>
        private const int _cDataSetDurationDay = 24;
        private const int _cDataSetDurationWeek = 168;
        /// <summary>
        /// Largest accepted length of a prefix, interfix or suffix; a text of exactly 32 characters
        /// still passes IsAfixValid.
        /// </summary>
        private const int _cMaxNumberOfAfixCharacters = 32;
        /// <summary>
        /// Period of one status refresh in UpdateStartTimesAsync, which is also how long the
        /// recording light stays in each on/off phase.
        /// </summary>
        private const int _cRecordingLightBlinkDuration_ms = 1000;

        /// <summary>
        /// The up-down holds hours as a decimal with three places, and this converts to whole
        /// seconds by truncation: 24 gives 86400, 1.5 gives 5400, 0.001 gives 3.6, which becomes 3.
        /// </summary>
        public int DataInterval_s => (int)(DataIntervalUpDown.Value * 3600);

        /// <summary>
        /// These name pieces are read live from the text boxes, so callers always get the current
        /// text, including text that has not yet passed IsAfixValid.
        /// </summary>
        public string FileNamePrefix => FileNamePrefixTextBox.Text;
        public string FileNameInterfix => FileNameInterfixTextBox.Text;
        public string FileNameSuffix => FileNameSuffixTextBox.Text;
        public string FtpDestinationFolder => FtpDestinationFolderTextBox.Text;
        /// <summary>
        /// Stays null until the username or password box loses focus for the first time, then is
        /// rebuilt from both boxes on each such Leave.
        /// </summary>
        public NetworkCredential FtpCredentials { get; private set; }
        public string FtpHost => FtpHostTextBox.Text;

        /// <summary>
        /// Returns null when the port text is empty or not an integer, so ShowInvalidFtpDirectory
        /// can leave the ":port" part out.
        /// </summary>
        public int? FtpPort
        {
            get
            {
                if (int.TryParse(FtpPortTextBox.Text, out int port))
                {
                    return port;
                }
                // For an int? return type, default is null, not 0.
                return default;
            }
        }

        public bool IsWordSeparatorSpace => WordSeparatorSpaceRadioButton.Checked;
        public bool IsTimeSeparatorDash => TimeSeparatorDashRadioButton.Checked;
        public bool IsFtpEnabled => false;
        public string LocalPath => LocalPathTextBox.Text;
        public string StatusEmailRecipient { get; private set; }
        #endregion

        #region Interface events
        /// <summary>
        /// Listener hooks. All except FormIsShown, LoadConfigButtonClicked and
        /// SaveConfigButtonClicked are raised with this as sender and null EventArgs; those three
        /// forward the original sender and args.
        /// </summary>
        public event EventHandler ExitButtonClicked;
        public event EventHandler FormIsShown;
        public event EventHandler LoadConfigButtonClicked;
        public event EventHandler RecordingPropertiesUpdateRequired;
        public event EventHandler SaveConfigButtonClicked;
        public event EventHandler StartStopButtonClicked;
        /// <summary>
        /// Carries the address text as it was typed, even in the branches where
        /// StatusEmailRecipient is set to null.
        /// </summary>
        public event EventHandler<string> StatusEmailRecipientUpdated;
        #endregion

        // Ref: https://docs.microsoft.com/en-us/windows/win32/fileio/naming-a-file
        private readonly List<char> _forbiddenFilenameCharactersWindows = new List<char>()
        {
            '<', '>', ':', '"', '/', '\\', '|', '?', '*'
        };

        /// <summary>
        /// InitializeComponent must run first because StartupInfoText reads DataIntervalUpDown to
        /// print the default interval.
        /// </summary>
        public RecordForm()
        {
            InitializeComponent();
            AppInstructionsLabel.Text = StartupInfoText();

            // Forwards the built-in Shown event so a listener can begin its work only once the
            // window is actually on screen.
            Shown += (s, e) => { FormIsShown?.Invoke(s, e); };
        }

        #region Public methods

        /// <summary>
        /// ShowDialog blocks the caller until the form closes.
        /// </summary>
        public void ShowForm() => ShowDialog();

        public void CloseForm() => Close();

        /// <summary>
        /// Returns true only when the user answers Yes; closing the box any other way returns
        /// false.
        /// </summary>
        public bool ShowDialogShouldProceedEvenWithPreviousData() =>
            MessageBox.Show("There is already data on your device. Running long-term recordings will clear any previous" +
                $" and current data from your device. If you want to keep the previous measurement data, " +
                $"then you are advised to download them before starting this long-term recording." +
                $"\n\nWould you like to continue?",
                "Long-Term Recording: Previous Data", MessageBoxButtons.YesNo)
                == DialogResult.Yes;

        /// <summary>
        /// Can be called from any thread: off the UI thread it re-invokes itself through Invoke
        /// with the same argument, then returns.
        /// </summary>
        public void UpdateDataPowerSwitcherLabel(bool isDataPowerSwitcherAvailable)
        {
            if (InvokeRequired)
            {
                SyriroUtilities.SingleInputDelegate<bool> function = UpdateDataPowerSwitcherLabel;
                Invoke(function, isDataPowerSwitcherAvailable);
                return;
            }

            DataPowerSwitchStatusLabel.Text =
                isDataPowerSwitcherAvailable ?
                "Using Data / Power Switch" : "Data / Power Switch: n.a.";

            DataPowerSwitchStatusLabel.ForeColor =
                isDataPowerSwitcherAvailable ?
                Color.DarkGreen : Color.Gray;
        }

        public void ShowDevicePinError()
        {
            MessageBox.Show("Device PIN Error:\n there seems to be an issue where the PIN of the device is requested but not available. Please contact the manufacturer.");
        }

        /// <summary>
        /// Runs until the token is cancelled. Each pass rewrites the status text, flips the
        /// recording light and waits one blink period, so the dots cycle 1, 2, 3, 1. Task.Delay is
        /// not given the token, so after cancellation the loop can take up to one more period to
        /// end, and then the startup text comes back.
        /// </summary>
        public async Task UpdateStartTimesAsync(DateTime currentStartTime, DateTime nextStartTime, CancellationToken token)
        {
            int dotCount = 1;

            while (!token.IsCancellationRequested)
            {
                UpdateRecordingStatus(currentStartTime, nextStartTime, dotCount);
                ToggleRecordingLight();

                dotCount = dotCount < 3 ? dotCount + 1 : 1;

                await Task.Delay(_cRecordingLightBlinkDuration_ms);
            }

            ToggleAppInstructionsLabel(false);
        }

        /// <summary>
        /// The optional custom text goes first, followed by a blank line, so the exception text
        /// always follows.
        /// </summary>
        public void ShowMessageForException(Exception exception, string customMessage = null)
        {
            var message = "";
            if (customMessage != null)
            {
                message = customMessage + "\n\n";
            }
            message += exception.Message + "\n\nThe recording is aborted.";
            MessageBox.Show(message);

        }

        /// <summary>
        /// Disables Exit so a second close cannot be requested while the closing work is still
        /// running.
        /// </summary>
        public void DisplayClosingProcess()
        {
            ExitButton.Text = "closing...";
            DataPowerSwitchStatusLabel.Text = "Restoring Data connection...";
            ExitButton.Enabled = false;
        }
        #endregion
        #region Helper methods
        /// <summary>
        /// All three name pieces are checked, not just the first bad one, so each invalid piece
        /// shows its own dialog from IsAfixValid before this returns false.
        /// </summary>
        private bool VerifyAllInputFieldsValid()
        {
            var isFilenamePrefixValid = IsAfixValid(FileNamePrefixTextBox.Text);
            var isFilenameInterfixValid = IsAfixValid(FileNameInterfixTextBox.Text);
            var isFilenameSuffixValid = IsAfixValid(FileNameSuffixTextBox.Text);
            return _isFolderPathCorrect && isFilenamePrefixValid && isFilenameInterfixValid && isFilenameSuffixValid;
        }

        /// <summary>
        /// An empty piece passes. Characters below 32 (control codes) or above 255 are rejected,
        /// along with the forbidden list. For example 'é' (233) passes, '€' (8364) fails and '?'
        /// fails. The first bad character stops the scan.
        /// </summary>
        private bool IsAfixValid(string afix)
        {
            if (afix.Length > _cMaxNumberOfAfixCharacters)
            {
                MessageBox.Show($"The number of characters in prefix/interfix/suffix is limited to " +
                    string.Format("{0}", _cMaxNumberOfAfixCharacters));
                return false;
            }

            foreach (var character in afix)
            {
                if (character < 32 || character > 255 ||
                    _forbiddenFilenameCharactersWindows.Contains(character))
                {
                    var forbiddenFilenamesString = string.Join(" ", _forbiddenFilenameCharactersWindows);
                    MessageBox.Show("Prefix/Interfix/Suffix: please only use regular ASCII characters and avoid characters that are forbidden by windows as filenames. \n\n" +
                        string.Format("\t Erroneous character: {0}\n\n", character) +
                        $"Forbidden characters: {forbiddenFilenamesString}");
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region UI State Updates

        /// <summary>
        /// Each part is run through Invoke, so it is safe from a worker thread. Exit is enabled
        /// only in IsReady, and the recording light is always hidden afterwards; the blinking loop
        /// turns it on again.
        /// </summary>
        public void UpdateUiForRecordingState(RecordingState currentRecordingState)
        {
            InvokeWithRecordingState(UpdateRecordingButton, currentRecordingState);
            InvokeWithRecordingState(UpdateFtpUiElementsForRecordingState, currentRecordingState);
            InvokeWithRecordingState(UpdateIntervalElements, currentRecordingState);
            InvokeWithRecordingState(UpdateFilePathElements, currentRecordingState);
            InvokeWithRecordingState(UpdateFileNameGeneratorElements, currentRecordingState);
            InvokeWithRecordingState(UpdateErrorEmailElements, currentRecordingState);

            ExitButton.Invoke(new MethodInvoker(() =>
            {
                ExitButton.Enabled = currentRecordingState == RecordingState.IsReady;
            }));

            Invoke(new MethodInvoker(() =>
            {
                RecordingLightPictureBox.Visible = false;
            }));
        }

        /// <summary>
        /// Pushes stored properties back into the controls. Each Text or Checked assignment can
        /// raise TextChanged or CheckedChanged, and with them RecordingPropertiesUpdateRequired.
        /// </summary>
        public void UpdateUiForRecordingProperties(IRecordingProperties recordingProperties)
        {
            if (InvokeRequired)
            {
                SyriroUtilities.SingleInputDelegate<IRecordingProperties> function = UpdateUiForRecordingProperties;
                Invoke(function, recordingProperties);
                return;
            }

            // If the stored folder is not writable, a dialog appears, and both the text box and
            // _isFolderPathCorrect keep their previous values.
            SetFolderPath(recordingProperties.LocalDestinationFolder);

            // This converts seconds back to hours for the up-down, as a decimal so that fractions
            // of an hour stay. Assigning a Value outside Minimum..Maximum throws
            // ArgumentOutOfRangeException, and Math.Max enforces the lower bound.
            DataIntervalUpDown.Value = Math.Max(recordingProperties.CurrentRecordingDuration_s / 3600m, DataIntervalUpDown.Minimum);

            FileNamePrefixTextBox.Text = recordingProperties.FileNamePrefix;
            FileNameInterfixTextBox.Text = recordingProperties.FileNameInterfix;
            FileNameSuffixTextBox.Text = recordingProperties.FileNameSuffix;

            FtpDestinationFolderTextBox.Text = recordingProperties.FtpDestinationFolder;

            // Both buttons of each pair are assigned from a comparison with a known separator
            // value, so a value that matches neither leaves both unchecked.
            TimeSeparatorDashRadioButton.Checked =
                recordingProperties.StringSeparatorDateTime.Value == EvteLin.StringSeparatorDateTime.Dash.Value;
            TimeSeparatorNoneRadioButton.Checked =
                recordingProperties.StringSeparatorDateTime.Value == EvteLin.StringSeparatorDateTime.None.Value;

            WordSeparatorSpaceRadioButton.Checked =
                recordingProperties.StringSeparatorWords.Value == EvteLin.StringSeparatorWords.Space.Value;
            WordSeparatorUnderscoreRadioButton.Checked =
                recordingProperties.StringSeparatorWords.Value == EvteLin.StringSeparatorWords.Underscore.Value;

            UpdateFilenamePreview(recordingProperties.FileName);
        }

        /// <summary>
        /// Control.Invoke runs the delegate directly when already on the UI thread, and otherwise
        /// blocks until the UI thread has run it.
        /// </summary>
        private void InvokeWithRecordingState(SyriroUtilities.SingleInputDelegate<RecordingState> actionDelegate,
                                              RecordingState parameter)
        {
            Invoke(actionDelegate, parameter);
        }

        /// <summary>
        /// Colours follow a two-way split, recording versus everything else, while text and Enabled
        /// change only for the three named states; any other state keeps the previous caption.
        /// </summary>
        private void UpdateRecordingButton(RecordingState currentRecordingState)
        {
            RecordingButton.BackColor = currentRecordingState == RecordingState.IsRecording ?
                Color.FromKnownColor(KnownColor.ControlDark) :
                Color.FromKnownColor(KnownColor.Control);

            RecordingButton.ForeColor = currentRecordingState == RecordingState.IsRecording ?
                Color.FromKnownColor(KnownColor.ControlText) :
                Color.FromKnownColor(KnownColor.Crimson);

            if (currentRecordingState == RecordingState.IsRecording)
            {
                RecordingButton.Text = _cStopRecordingText;
                RecordingButton.Enabled = true;
            }
            else if (currentRecordingState == RecordingState.IsReady)
            {
                RecordingButton.Text = _cStartRecordingText;
                RecordingButton.Enabled = true;
            }
            else if (currentRecordingState == RecordingState.IsWaitingForDevice)
            {
                RecordingButton.Text = _cWaitingRecordingText;
                RecordingButton.Enabled = false;
            }
        }

        /// <summary>
        /// The interval can be changed only while idle and ready, so a running recording keeps the
        /// length it started with.
        /// </summary>
        private void UpdateIntervalElements(RecordingState currentRecordingState)
        {
            DataIntervalLabel.Enabled =
                currentRecordingState == RecordingState.IsReady;
            DataIntervalUpDown.Enabled =
                currentRecordingState == RecordingState.IsReady;
            DataIntervalDailyButton.Enabled =
                currentRecordingState == RecordingState.IsReady;
            DataIntervalWeeklyButton.Enabled =
                currentRecordingState == RecordingState.IsReady;
        }

        private void UpdateFilePathElements(RecordingState currentRecordingState)
        {
            LocalPathBrowseButton.Enabled = currentRecordingState == RecordingState.IsReady;
            LocalPathTextBox.Enabled = currentRecordingState == RecordingState.IsReady;
        }

        /// <summary>
        /// The FTP fields are enabled only when the FTP checkbox is ticked and the form is in
        /// IsReady.
        /// </summary>
        private void UpdateFtpUiElementsForRecordingState(RecordingState currentRecordingState)
        {
            var ftpElementsEnabled =
                FtpEnabledCheckBox.Checked &&
                currentRecordingState == RecordingState.IsReady;

            UpdateFtpUiElements(ftpElementsEnabled);
        }

        /// <summary>
        /// Locks every input that feeds the file name while not ready; the preview label is greyed
        /// with them.
        /// </summary>
        private void UpdateFileNameGeneratorElements(RecordingState currentRecordingState)
        {
            FileNamePrefixLabel.Enabled = currentRecordingState == RecordingState.IsReady;
            FileNamePrefixTextBox.Enabled = currentRecordingState == RecordingState.IsReady;
            FileNameInterfixLabel.Enabled = currentRecordingState == RecordingState.IsReady;
            FileNameInterfixTextBox.Enabled = currentRecordingState == RecordingState.IsReady;
            FileNameSuffixLabel.Enabled = currentRecordingState == RecordingState.IsReady;
            FileNameSuffixTextBox.Enabled = currentRecordingState == RecordingState.IsReady;
            FileNamePreviewLabel.Enabled = currentRecordingState == RecordingState.IsReady;
            TimeSeparatorGroupBox.Enabled = currentRecordingState == RecordingState.IsReady;
            WordSeparatorGroupBox.Enabled = currentRecordingState == RecordingState.IsReady;
        }

        private void UpdateErrorEmailElements(RecordingState currentRecordingState)
        {
            EmailCheckbox.Enabled = currentRecordingState == RecordingState.IsReady;
            EmailAddressTextBox.Enabled = currentRecordingState == RecordingState.IsReady;
        }

        private void UpdateFtpUiElements(bool enabled)
        {
            FtpHostLabel.Enabled = enabled;
            FtpHostTextBox.Enabled = enabled;
            FtpPortLabel.Enabled = enabled;
            FtpPortTextBox.Enabled = enabled;
            FtpUsernameLabel.Enabled = enabled;
            FtpUsernameTextBox.Enabled = enabled;
            FtpPasswordLabel.Enabled = enabled;
            FtpPasswordTextBox.Enabled = enabled;
            FtpDestinationFolderLabel.Enabled = enabled;
            FtpDestinationFolderTextBox.Enabled = enabled;
        }

        /// <summary>
        /// Before the window handle exists, Invoke would throw, so early calls are skipped. The
        /// ".csv" extension is appended here, so "Dev_2024" shows as "Dev_2024.csv".
        /// </summary>
        public void UpdateFilenamePreview(string fileName)
        {
            if (!IsHandleCreated)
            {
                return;
            }

            FileNamePreviewLabel.Invoke(new MethodInvoker(() =>
            {
                FileNamePreviewLabel.Text = string.Format("{0}{1}", fileName, _cFileExtention);
            }));
        }

        /// <summary>
        /// The progress info icon is shown only while recording. On stop, the instructions are
        /// rebuilt from the current interval instead of leaving the last status text in place.
        /// </summary>
        public void ToggleAppInstructionsLabel(bool isRecording)
        {
            Invoke(new MethodInvoker(() =>
            {
                StatusProgressInfoTab.Visible = isRecording;
            }));

            if (!isRecording)
            {
                AppInstructionsLabel.Invoke(new MethodInvoker(() =>
                {
                    AppInstructionsLabel.Text = StartupInfoText();
                }));
            }
        }

        /// <summary>
        /// The light starts hidden and so has no handle of its own; the form's Invoke brings the
        /// toggle to the UI thread, where the light's handle is then created.
        /// </summary>
        private void ToggleRecordingLight()
        {
            Invoke(new MethodInvoker(() =>
            {
                RecordingLightPictureBox.Visible = !RecordingLightPictureBox.Visible;
            }));
        }
        #endregion
        #region UI Events

        /// <summary>
        /// The folder check comes first and gets its own message. VerifyAllInputFieldsValid then
        /// shows one dialog per bad name piece, and the summary message lists the folder line only
        /// when the folder is still wrong.
        /// </summary>
        private void RecordingButton_Click(object sender, EventArgs e)
        {
            if (!_isFolderPathCorrect)
            {
                MessageBox.Show(NonWritableDirectoryErrorMessage(LocalPathTextBox.Text));
                return;
            }

            if (!VerifyAllInputFieldsValid())
            {
                MessageBox.Show(InvalidInputFieldsMessage());
                return;
            }

            StartStopButtonClicked?.Invoke(this, null);
        }

        /// <summary>
        /// Any exception from the folder dialog is swallowed, so the current path and flag stay as
        /// they are.
        /// </summary>
        private void LocalPathBrowseButton_Click(object sender, EventArgs e)
        {
            string folderPath;
            try
            {
                folderPath = WinFormsFileHandler.OpenFolderPathWithDialog();
            }
            catch (Exception)
            {
                return;
            }
            SetFolderPath(folderPath);
            RecordingPropertiesUpdateRequired?.Invoke(this, null);
        }

        /// <summary>
        /// Only a writable path is stored, and only then is _isFolderPathCorrect set to true.
        /// </summary>
        private void SetFolderPath(string folderPath)
        {
            if (!WinFormsFileHandler.IsDirectoryWritable(folderPath))
            {
                MessageBox.Show(NonWritableDirectoryErrorMessage(folderPath));
                return;
            }
            LocalPathTextBox.Text = folderPath;
            _isFolderPathCorrect = true;
        }

        /// <summary>
        /// Setting Value raises ValueChanged, so both Daily and Weekly also refresh the
        /// instructions and raise RecordingPropertiesUpdateRequired.
        /// </summary>
        private void DailyButton_Click(object sender, EventArgs e) => DataIntervalUpDown.Value = _cDataSetDurationDay;

        private void WeeklyButton_Click(object sender, EventArgs e) => DataIntervalUpDown.Value = _cDataSetDurationWeek;

        private void ExitButton_Click(object sender, EventArgs e) => ExitButtonClicked?.Invoke(this, null);

        /// <summary>
        /// Fires on every keystroke, so the listener sees unvalidated intermediate text; validation
        /// happens only on Leave.
        /// </summary>
        private void FileNamePrefixTextBox_TextChanged(object sender, EventArgs e) => RecordingPropertiesUpdateRequired?.Invoke(this, null);

        private void FileNameInterfixTextBox_TextChanged(object sender, EventArgs e) => RecordingPropertiesUpdateRequired?.Invoke(this, null);

        private void FileNameSuffixTextBox_TextChanged(object sender, EventArgs e) => RecordingPropertiesUpdateRequired?.Invoke(this, null);

        /// <summary>
        /// Switching a radio pair raises CheckedChanged on both buttons, so one user click produces
        /// two update requests.
        /// </summary>
        private void TimeSeparatorNoneRadioButton_CheckedChanged(object sender, EventArgs e) => RecordingPropertiesUpdateRequired?.Invoke(this, null);

        private void TimeSeparatorDashRadioButton_CheckedChanged(object sender, EventArgs e) => RecordingPropertiesUpdateRequired?.Invoke(this, null);

        private void WordSeparatorUnderscoreRadioButton_CheckedChanged(object sender, EventArgs e) => RecordingPropertiesUpdateRequired?.Invoke(this, null);

        private void WordSeparatorSpaceRadioButton_CheckedChanged(object sender, EventArgs e) => RecordingPropertiesUpdateRequired?.Invoke(this, null);

        /// <summary>
        /// The instructions text embeds the interval, so it is rebuilt here before listeners are
        /// told.
        /// </summary>
        private void RecordingIntervalUpDown_ValueChanged(object sender, EventArgs e)
        {
            AppInstructionsLabel.Text = StartupInfoText();
            RecordingPropertiesUpdateRequired?.Invoke(this, null);
        }

        /// <summary>
        /// Ticking the box moves focus into the address field; unticking only disables the field
        /// and leaves its text and StatusEmailRecipient unchanged.
        /// </summary>
        private void EmailCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            EmailAddressTextBox.Enabled = EmailCheckbox.Checked;
            if (EmailCheckbox.Checked)
            {
                EmailAddressTextBox.Select();
            }
        }

        /// <summary>
        /// Each hover creates a new ToolTip registered in components, so these objects are disposed
        /// together with the form.
        /// </summary>
        private void InterfixInfoTag_MouseHover(object sender, EventArgs e)
        {
            ToolTip toolTip = new ToolTip(components);
            toolTip.SetToolTip(this.InterfixInfoTag, "If you choose an interfix, it will change the\norder of the date, device name and time.");
        }

        private void CollectionIntervalInfoTab_MouseHover(object sender, EventArgs e)
        {
            ToolTip toolTip = new ToolTip(components);
            toolTip.SetToolTip(this.CollectionIntervalInfoTab, "The recording interval can be set in one hour intervals\nbetween 1 and 168 hours (a week).");
        }

        private void TimeSeparatorInfoTab_MouseHover(object sender, EventArgs e)
        {
            ToolTip toolTip = new ToolTip(components);
            toolTip.SetToolTip(this.TimeSeparatorInfoTab, "This defines the character used to separate between time units.");
        }

        private void WordSeparatorInfoTab_MouseHover(object sender, EventArgs e)
        {
            ToolTip toolTip = new ToolTip(components);
            toolTip.SetToolTip(this.WordSeparatorInfoTab, "This defines the character used to separate between different words.");
        }

        private void ErrorReportsInfoTab_MouseHover(object sender, EventArgs e)
        {
            ToolTip toolTip = new ToolTip(components);
            toolTip.SetToolTip(this.ErrorReportsInfoTab, "This email address is used (and only used) to send an email\nin case an error occured and the recording was interupted.");
        }

        private void LocalDestinationInfoTab_MouseHover(object sender, EventArgs e)
        {
            ToolTip toolTip = new ToolTip(components);
            toolTip.SetToolTip(this.LocalDestinationInfoTab, "Choose a file path that Utility has write access to.\nMost document file locations should fit for this purpose.");
        }

        private void StatusProgressInfoTab_MouseHover(object sender, EventArgs e)
        {
            ToolTip toolTip = new ToolTip(components);
            toolTip.SetToolTip(this.StatusProgressInfoTab, "Each time a measurement interval is started, Utility will connect to the device\n" +
                "and download the latest data set. Then the connection is closed and the next\nmeasurement is initiated.");
        }

        private void FtpInfoTab_MouseHover(object sender, EventArgs e)
        {
            ToolTip toolTip = new ToolTip(components);
            toolTip.SetToolTip(this.FtpInfoTab,
                "This tab offers uses the File Transfer Protocol (FTP) for saving your data remotely.\n" +
                "For this to work you need a FTP server set up and be in possession of valid login credentials.\n\n" +
                "These are:\n" +
                "\t- Host: the IP or web address of the server\n" +
                "\t- Port: specifies which channel is used for connection (optional)\n" +
                "\t- Username: your login name\n" +
                "\t- Password: your login password\n" +
                "\t- Destination Folder: the subfolder (if applicable) that should receive the data");
        }

        /// <summary>
        /// An invalid piece is cleared and focus is sent back. Clearing raises TextChanged, so
        /// listeners get the empty value.
        /// </summary>
        private void FileNamePrefixTextBox_Leave(object sender, EventArgs e)
        {
            if (!IsAfixValid(FileNamePrefixTextBox.Text))
            {
                FileNamePrefixTextBox.Text = "";
                FileNamePrefixTextBox.Select();
            }
        }
        private void FileNameInterfixTextBox_Leave(object sender, EventArgs e)
        {
            if (!IsAfixValid(FileNameInterfixTextBox.Text))
            {
                FileNameInterfixTextBox.Text = "";
                FileNameInterfixTextBox.Select();
            }
        }

        private void FileNameSuffixTextBox_Leave(object sender, EventArgs e)
        {
            if (!IsAfixValid(FileNameSuffixTextBox.Text))
            {
                FileNameSuffixTextBox.Text = "";
                FileNameSuffixTextBox.Select();
            }
        }

        private void FtpEnabledCheckBox_CheckedChanged(object sender, EventArgs e) => UpdateFtpUiElements(IsFtpEnabled);

        private void FtpUsernameTextBox_Leave(object sender, EventArgs e) => UpdateFtpCredentials();

        private void FtpPasswordTextBox_Leave(object sender, EventArgs e) => UpdateFtpCredentials();

        /// <summary>
        /// Built from the current text of both boxes, so leaving either box refreshes the pair.
        /// </summary>
        private void UpdateFtpCredentials()
        {
            FtpCredentials = new NetworkCredential(FtpUsernameTextBox.Text, FtpPasswordTextBox.Text);
        }

        /// <summary>
        /// Three outcomes: empty text clears the recipient, invalid text shows a dialog and then
        /// clears and refocuses, and valid text is stored. The event is raised in all three cases.
        /// </summary>
        private void EmailAddressTextBox_Leave(object sender, EventArgs e)
        {
            var recipientEmailAddress = EmailAddressTextBox.Text;
            if (recipientEmailAddress == "")
            {
                StatusEmailRecipient = null;
                StatusEmailRecipientUpdated?.Invoke(this, recipientEmailAddress);
                return;
            }
            if (!SyriroUtilities.EmailClient.IsValidEmail(recipientEmailAddress))
            {
                MessageBox.Show("The provided email address \"" + recipientEmailAddress + "\" was invalid. Please try again.");
                EmailAddressTextBox.Text = "";
                EmailAddressTextBox.Select();
                StatusEmailRecipient = null;
                StatusEmailRecipientUpdated?.Invoke(this, recipientEmailAddress);
                return;
            }
            StatusEmailRecipient = recipientEmailAddress;
            StatusEmailRecipientUpdated?.Invoke(this, recipientEmailAddress);
        }

        /// <summary>
        /// Text that is not an integer, or is zero or negative, is cleared, so FtpPort then returns
        /// null. For example, "abc" and "0" are cleared, while "21" is kept.
        /// </summary>
        private void FtpPortTextBox_Leave(object sender, EventArgs e)
        {
            var portString = FtpPortTextBox.Text;
            if (!int.TryParse(portString, out var portNumber) || portNumber < 1)
            {
                FtpPortTextBox.Text = "";
                MessageBox.Show("FTP Port only allows whole numbers larger than 0.\nPlease try again.");
                return;
            }
        }

        private void LoadConfigButton_Click(object sender, EventArgs e)
        {
            LoadConfigButtonClicked?.Invoke(sender, e);
        }

        private void SaveConfigButton_Click(object sender, EventArgs e)
        {
            SaveConfigButtonClicked?.Invoke(sender, e);
        }

        #endregion UI events

        /// <summary>
        /// Float division keeps fractional hours in the text: 5400 s prints as 1.5, and 86400 s as
        /// 24. Because DataInterval_s truncates to whole seconds first, very small values print
        /// slightly lower than the up-down shows.
        /// </summary>
        private string StartupInfoText()
        {
            var collectionIntervalHours = (float)DataInterval_s / 3600;
            return "Once you press the \"Start Recording\" Button, a long-term recording will be started.\n" +
                   $"\nThe application will trigger the connected device to start measuring and once every {collectionIntervalHours} hours " +
                   "it will download the data and save it to your " +
                   "specified location.\n" +
                   "\nDuring this time please do not turn of the device or the computer. Within this application" +
                   " you will also not be able to leave the recording window. However, you will be free to" +
                   " use your PC otherwise.";
        }

        /// <summary>
        /// dotCount sets how many dots follow the headline (1 to 3), giving the animated look
        /// across successive calls.
        /// </summary>
        private void UpdateRecordingStatus(DateTime currentStartTime, DateTime nextStartTime, int dotCount)
        {
            var textBody = $"Recording in process {new string('.', dotCount)}" +
                $"\n\nCurrent measurement interval was started at:\n{currentStartTime}\n\n" +
                "Next measurement interval is scheduled for:\n" +
                $"{nextStartTime}";

            AppInstructionsLabel.Invoke(new MethodInvoker(() =>
            {
                AppInstructionsLabel.Text = textBody;
            }));
        }

        private string NonWritableDirectoryErrorMessage(string folderPath)
        {
            return "This application does not have write access in the chosen directory:" +
                   $"\n\n\t {folderPath}" +
                   "\n\nPlease choose a directory that is more publicly accessible. For example:" +
                   "\n\n\t C:\\USERNAME\\Documents\\Data Recordings\\";
        }

        /// <summary>
        /// Lists only the folder line; problems with the name pieces have already been reported by
        /// the dialogs from IsAfixValid.
        /// </summary>
        private string InvalidInputFieldsMessage()
        {
            var message = "The following input fields still need to be corrected:\n\n";

            if (!_isFolderPathCorrect)
                message += " - Local Destination";

            return message;
        }

        /// <summary>
        /// The password is shown as one asterisk per character, so only its length is revealed.
        /// </summary>
        public void ShowInvalidFtpCredentialsMessage()
        {
            MessageBox.Show(
                $"The system could not establish a successful FTP connection with the following credentials:" +
                $"\n\n\t Host: {FtpHostTextBox.Text}" +
                $"\n\t Port: {FtpPortTextBox.Text}" +
                $"\n\t Username: {FtpUsernameTextBox.Text}" +
                $"\n\t Password: {new string('*', FtpPasswordTextBox.Text.Length)}");
        }

        public void ShowInvalidFtpDirectory()
        {
            var portSuffix = FtpPort.HasValue ? $":{FtpPort.Value}" : "";
            MessageBox.Show($"The FTP connection could be created but the folder supplied could not be found. Please make sure " +
                $"that the following path is valid:" +
                $"\n\n\t{FtpHostTextBox.Text}{portSuffix}{FtpDestinationFolderTextBox.Text}");
        }

        public void ShowMessage(string message)
        {
            MessageBox.Show(message);
        }
    }
}
