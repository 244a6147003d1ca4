namespace ExpoMRF4Utility
{
    partial class RecordForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordForm));
            this.RecordingButton = new System.Windows.Forms.Button();
            this.LocalPathTextBox = new System.Windows.Forms.TextBox();
            this.DataIntervalDailyButton = new System.Windows.Forms.Button();
            this.DataIntervalWeeklyButton = new System.Windows.Forms.Button();
            this.DataIntervalLabel = new System.Windows.Forms.Label();
            this.DataSetDestinationTabControl = new System.Windows.Forms.TabControl();
            this.LocalPathTabPage = new System.Windows.Forms.TabPage();
            this.LocalDestinationInfoTab = new System.Windows.Forms.PictureBox();
            this.LocalPathBrowseButton = new System.Windows.Forms.Button();
            this.FtpTabPage = new System.Windows.Forms.TabPage();
            this.FtpInfoTab = new System.Windows.Forms.PictureBox();
            this.FtpDestinationFolderTextBox = new System.Windows.Forms.TextBox();
            this.FtpDestinationFolderLabel = new System.Windows.Forms.Label();
            this.FtpPasswordTextBox = new System.Windows.Forms.TextBox();
            this.FtpPasswordLabel = new System.Windows.Forms.Label();
            this.FtpUsernameTextBox = new System.Windows.Forms.TextBox();
            this.FtpUsernameLabel = new System.Windows.Forms.Label();
            this.FtpPortTextBox = new System.Windows.Forms.TextBox();
            this.FtpHostTextBox = new System.Windows.Forms.TextBox();
            this.FtpHostLabel = new System.Windows.Forms.Label();
            this.FtpEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.FtpPortLabel = new System.Windows.Forms.Label();
            this.FileNamePrefixTextBox = new System.Windows.Forms.TextBox();
            this.FileNameSuffixTextBox = new System.Windows.Forms.TextBox();
            this.FileNamePrefixLabel = new System.Windows.Forms.Label();
            this.FileNameSuffixLabel = new System.Windows.Forms.Label();
            this.LoggerFileDestinationGroupBox = new System.Windows.Forms.GroupBox();
            this.FileNameGeneratorGroupBox = new System.Windows.Forms.GroupBox();
            this.FileNamePreviewTitelLabel = new System.Windows.Forms.Label();
            this.WordSeparatorGroupBox = new System.Windows.Forms.GroupBox();
            this.WordSeparatorInfoTab = new System.Windows.Forms.PictureBox();
            this.WordSeparatorSpaceRadioButton = new System.Windows.Forms.RadioButton();
            this.WordSeparatorUnderscoreRadioButton = new System.Windows.Forms.RadioButton();
            this.TimeSeparatorGroupBox = new System.Windows.Forms.GroupBox();
            this.TimeSeparatorInfoTab = new System.Windows.Forms.PictureBox();
            this.TimeSeparatorNoneRadioButton = new System.Windows.Forms.RadioButton();
            this.TimeSeparatorDashRadioButton = new System.Windows.Forms.RadioButton();
            this.FileNameInterfixTextBox = new System.Windows.Forms.TextBox();
            this.FileNamePreviewLabel = new System.Windows.Forms.Label();
            this.InterfixInfoTag = new System.Windows.Forms.PictureBox();
            this.FileNameInterfixLabel = new System.Windows.Forms.Label();
            this.ExitButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.CollectionIntervalInfoTab = new System.Windows.Forms.PictureBox();
            this.DataIntervalUpDown = new System.Windows.Forms.NumericUpDown();
            this.AppInstructionsLabel = new System.Windows.Forms.Label();
            this.EmailGroup = new System.Windows.Forms.GroupBox();
            this.EmailAddressTextBox = new System.Windows.Forms.TextBox();
            this.EmailCheckbox = new System.Windows.Forms.CheckBox();
            this.ErrorReportsInfoTab = new System.Windows.Forms.PictureBox();
            this.RecordingLightPictureBox = new System.Windows.Forms.PictureBox();
            this.StatusProgressInfoTab = new System.Windows.Forms.PictureBox();
            this.DataPowerSwitchStatusLabel = new System.Windows.Forms.Label();
            this.LoadConfigButton = new System.Windows.Forms.Button();
            this.SaveConfigButton = new System.Windows.Forms.Button();
            this.DataSetDestinationTabControl.SuspendLayout();
            this.LocalPathTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LocalDestinationInfoTab)).BeginInit();
            this.FtpTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FtpInfoTab)).BeginInit();
            this.LoggerFileDestinationGroupBox.SuspendLayout();
            this.FileNameGeneratorGroupBox.SuspendLayout();
            this.WordSeparatorGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WordSeparatorInfoTab)).BeginInit();
            this.TimeSeparatorGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TimeSeparatorInfoTab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InterfixInfoTag)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CollectionIntervalInfoTab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataIntervalUpDown)).BeginInit();
            this.EmailGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorReportsInfoTab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecordingLightPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusProgressInfoTab)).BeginInit();
            this.SuspendLayout();
            // 
            // RecordingButton
            // 
            this.RecordingButton.BackColor = System.Drawing.SystemColors.Control;
            this.RecordingButton.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.RecordingButton.ForeColor = System.Drawing.Color.Crimson;
            this.RecordingButton.Location = new System.Drawing.Point(465, 17);
            this.RecordingButton.Name = "RecordingButton";
            this.RecordingButton.Size = new System.Drawing.Size(162, 29);
            this.RecordingButton.TabIndex = 0;
            this.RecordingButton.Text = "Start Recording";
            this.RecordingButton.UseVisualStyleBackColor = false;
            this.RecordingButton.Click += new System.EventHandler(this.RecordingButton_Click);
            // 
            // LocalPathTextBox
            // 
            this.LocalPathTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LocalPathTextBox.Location = new System.Drawing.Point(16, 24);
            this.LocalPathTextBox.Name = "LocalPathTextBox";
            this.LocalPathTextBox.Size = new System.Drawing.Size(323, 23);
            this.LocalPathTextBox.TabIndex = 2;
            this.LocalPathTextBox.Text = "C:\\";
            // 
            // DataIntervalDailyButton
            // 
            this.DataIntervalDailyButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.DataIntervalDailyButton.Location = new System.Drawing.Point(231, 23);
            this.DataIntervalDailyButton.Name = "DataIntervalDailyButton";
            this.DataIntervalDailyButton.Size = new System.Drawing.Size(54, 22);
            this.DataIntervalDailyButton.TabIndex = 3;
            this.DataIntervalDailyButton.Text = "Daily";
            this.DataIntervalDailyButton.UseVisualStyleBackColor = true;
            this.DataIntervalDailyButton.Click += new System.EventHandler(this.DailyButton_Click);
            // 
            // DataIntervalWeeklyButton
            // 
            this.DataIntervalWeeklyButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.DataIntervalWeeklyButton.Location = new System.Drawing.Point(298, 23);
            this.DataIntervalWeeklyButton.Name = "DataIntervalWeeklyButton";
            this.DataIntervalWeeklyButton.Size = new System.Drawing.Size(63, 22);
            this.DataIntervalWeeklyButton.TabIndex = 4;
            this.DataIntervalWeeklyButton.Text = "Weekly";
            this.DataIntervalWeeklyButton.UseVisualStyleBackColor = true;
            this.DataIntervalWeeklyButton.Click += new System.EventHandler(this.WeeklyButton_Click);
            // 
            // DataIntervalLabel
            // 
            this.DataIntervalLabel.AutoSize = true;
            this.DataIntervalLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.DataIntervalLabel.Location = new System.Drawing.Point(26, 26);
            this.DataIntervalLabel.Name = "DataIntervalLabel";
            this.DataIntervalLabel.Size = new System.Drawing.Size(70, 15);
            this.DataIntervalLabel.TabIndex = 5;
            this.DataIntervalLabel.Text = "Interval [ h ]";
            // 
            // DataSetDestinationTabControl
            // 
            this.DataSetDestinationTabControl.Controls.Add(this.LocalPathTabPage);
            this.DataSetDestinationTabControl.Controls.Add(this.FtpTabPage);
            this.DataSetDestinationTabControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.DataSetDestinationTabControl.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.DataSetDestinationTabControl.ItemSize = new System.Drawing.Size(63, 25);
            this.DataSetDestinationTabControl.Location = new System.Drawing.Point(10, 22);
            this.DataSetDestinationTabControl.Multiline = true;
            this.DataSetDestinationTabControl.Name = "DataSetDestinationTabControl";
            this.DataSetDestinationTabControl.SelectedIndex = 0;
            this.DataSetDestinationTabControl.Size = new System.Drawing.Size(415, 199);
            this.DataSetDestinationTabControl.TabIndex = 10;
            // 
            // LocalPathTabPage
            // 
            this.LocalPathTabPage.Controls.Add(this.LocalDestinationInfoTab);
            this.LocalPathTabPage.Controls.Add(this.LocalPathBrowseButton);
            this.LocalPathTabPage.Controls.Add(this.LocalPathTextBox);
            this.LocalPathTabPage.Location = new System.Drawing.Point(4, 29);
            this.LocalPathTabPage.Name = "LocalPathTabPage";
            this.LocalPathTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.LocalPathTabPage.Size = new System.Drawing.Size(407, 166);
            this.LocalPathTabPage.TabIndex = 0;
            this.LocalPathTabPage.Text = "Local";
            this.LocalPathTabPage.ToolTipText = "Define a destination on your PC.";
            // 
            // LocalDestinationInfoTab
            // 
            this.LocalDestinationInfoTab.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.LocalDestinationInfoTab.Cursor = System.Windows.Forms.Cursors.Help;
            this.LocalDestinationInfoTab.Image = global::ExpoMRF4Utility.Properties.Resources.question_mark_no_background;
            this.LocalDestinationInfoTab.InitialImage = global::ExpoMRF4Utility.Properties.Resources.question_mark_no_background;
            this.LocalDestinationInfoTab.Location = new System.Drawing.Point(389, 3);
            this.LocalDestinationInfoTab.Margin = new System.Windows.Forms.Padding(2);
            this.LocalDestinationInfoTab.Name = "LocalDestinationInfoTab";
            this.LocalDestinationInfoTab.Size = new System.Drawing.Size(17, 15);
            this.LocalDestinationInfoTab.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.LocalDestinationInfoTab.TabIndex = 26;
            this.LocalDestinationInfoTab.TabStop = false;
            this.LocalDestinationInfoTab.MouseHover += new System.EventHandler(this.LocalDestinationInfoTab_MouseHover);
            // 
            // LocalPathBrowseButton
            // 
            this.LocalPathBrowseButton.Image = ((System.Drawing.Image)(resources.GetObject("LocalPathBrowseButton.Image")));
            this.LocalPathBrowseButton.Location = new System.Drawing.Point(352, 20);
            this.LocalPathBrowseButton.Name = "LocalPathBrowseButton";
            this.LocalPathBrowseButton.Size = new System.Drawing.Size(32, 30);
            this.LocalPathBrowseButton.TabIndex = 10;
            this.LocalPathBrowseButton.UseVisualStyleBackColor = true;
            this.LocalPathBrowseButton.Click += new System.EventHandler(this.LocalPathBrowseButton_Click);
            // 
            // FtpTabPage
            // 
            this.FtpTabPage.Controls.Add(this.FtpInfoTab);
            this.FtpTabPage.Controls.Add(this.FtpDestinationFolderTextBox);
            this.FtpTabPage.Controls.Add(this.FtpDestinationFolderLabel);
            this.FtpTabPage.Controls.Add(this.FtpPasswordTextBox);
            this.FtpTabPage.Controls.Add(this.FtpPasswordLabel);
            this.FtpTabPage.Controls.Add(this.FtpUsernameTextBox);
            this.FtpTabPage.Controls.Add(this.FtpUsernameLabel);
            this.FtpTabPage.Controls.Add(this.FtpPortTextBox);
            this.FtpTabPage.Controls.Add(this.FtpHostTextBox);
            this.FtpTabPage.Controls.Add(this.FtpHostLabel);
            this.FtpTabPage.Controls.Add(this.FtpEnabledCheckBox);
            this.FtpTabPage.Controls.Add(this.FtpPortLabel);
            this.FtpTabPage.Location = new System.Drawing.Point(4, 29);
            this.FtpTabPage.Name = "FtpTabPage";
            this.FtpTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.FtpTabPage.Size = new System.Drawing.Size(407, 166);
            this.FtpTabPage.TabIndex = 1;
            this.FtpTabPage.Text = "FTP";
            this.FtpTabPage.ToolTipText = "Use FTP to save to a remote location.";
            this.FtpTabPage.UseVisualStyleBackColor = true;
            // 
            // FtpInfoTab
            // 
            this.FtpInfoTab.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.FtpInfoTab.Image = global::ExpoMRF4Utility.Properties.Resources.question_mark_no_background;
            this.FtpInfoTab.InitialImage = global::ExpoMRF4Utility.Properties.Resources.question_mark_no_background;
            this.FtpInfoTab.Location = new System.Drawing.Point(386, 6);
            this.FtpInfoTab.Margin = new System.Windows.Forms.Padding(2);
            this.FtpInfoTab.Name = "FtpInfoTab";
            this.FtpInfoTab.Size = new System.Drawing.Size(17, 15);
            this.FtpInfoTab.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.FtpInfoTab.TabIndex = 27;
            this.FtpInfoTab.TabStop = false;
            this.FtpInfoTab.MouseHover += new System.EventHandler(this.FtpInfoTab_MouseHover);
            // 
            // FtpDestinationFolderTextBox
            // 
            this.FtpDestinationFolderTextBox.Enabled = false;
            this.FtpDestinationFolderTextBox.Location = new System.Drawing.Point(16, 142);
            this.FtpDestinationFolderTextBox.Name = "FtpDestinationFolderTextBox";
            this.FtpDestinationFolderTextBox.Size = new System.Drawing.Size(368, 23);
            this.FtpDestinationFolderTextBox.TabIndex = 17;
            this.FtpDestinationFolderTextBox.Text = "/DestinationFolder/";
            // 
            // FtpDestinationFolderLabel
            // 
            this.FtpDestinationFolderLabel.AutoSize = true;
            this.FtpDestinationFolderLabel.Enabled = false;
            this.FtpDestinationFolderLabel.Location = new System.Drawing.Point(14, 127);
            this.FtpDestinationFolderLabel.Name = "FtpDestinationFolderLabel";
            this.FtpDestinationFolderLabel.Size = new System.Drawing.Size(177, 15);
            this.FtpDestinationFolderLabel.TabIndex = 18;
            this.FtpDestinationFolderLabel.Text = "Destination Folder on FTP Server";
            // 
            // FtpPasswordTextBox
            // 
            this.FtpPasswordTextBox.Enabled = false;
            this.FtpPasswordTextBox.Location = new System.Drawing.Point(218, 98);
            this.FtpPasswordTextBox.Name = "FtpPasswordTextBox";
            this.FtpPasswordTextBox.Size = new System.Drawing.Size(166, 23);
            this.FtpPasswordTextBox.TabIndex = 13;
            this.FtpPasswordTextBox.Text = "1234";
            this.FtpPasswordTextBox.UseSystemPasswordChar = true;
            this.FtpPasswordTextBox.Leave += new System.EventHandler(this.FtpPasswordTextBox_Leave);
            // 
            // FtpPasswordLabel
            // 
            this.FtpPasswordLabel.AutoSize = true;
            this.FtpPasswordLabel.Enabled = false;
            this.FtpPasswordLabel.Location = new System.Drawing.Point(215, 82);
            this.FtpPasswordLabel.Name = "FtpPasswordLabel";
            this.FtpPasswordLabel.Size = new System.Drawing.Size(57, 15);
            this.FtpPasswordLabel.TabIndex = 14;
            this.FtpPasswordLabel.Text = "Password";
            // 
            // FtpUsernameTextBox
            // 
            this.FtpUsernameTextBox.Enabled = false;
            this.FtpUsernameTextBox.Location = new System.Drawing.Point(16, 98);
            this.FtpUsernameTextBox.Name = "FtpUsernameTextBox";
            this.FtpUsernameTextBox.Size = new System.Drawing.Size(171, 23);
            this.FtpUsernameTextBox.TabIndex = 11;
            this.FtpUsernameTextBox.Leave += new System.EventHandler(this.FtpUsernameTextBox_Leave);
            // 
            // FtpUsernameLabel
            // 
            this.FtpUsernameLabel.AutoSize = true;
            this.FtpUsernameLabel.Enabled = false;
            this.FtpUsernameLabel.Location = new System.Drawing.Point(14, 83);
            this.FtpUsernameLabel.Name = "FtpUsernameLabel";
            this.FtpUsernameLabel.Size = new System.Drawing.Size(60, 15);
            this.FtpUsernameLabel.TabIndex = 12;
            this.FtpUsernameLabel.Text = "Username";
            // 
            // FtpPortTextBox
            // 
            this.FtpPortTextBox.Enabled = false;
            this.FtpPortTextBox.Location = new System.Drawing.Point(267, 52);
            this.FtpPortTextBox.Name = "FtpPortTextBox";
            this.FtpPortTextBox.Size = new System.Drawing.Size(118, 23);
            this.FtpPortTextBox.TabIndex = 9;
            this.FtpPortTextBox.Leave += new System.EventHandler(this.FtpPortTextBox_Leave);
            // 
            // FtpHostTextBox
            // 
            this.FtpHostTextBox.Enabled = false;
            this.FtpHostTextBox.Location = new System.Drawing.Point(16, 52);
            this.FtpHostTextBox.Name = "FtpHostTextBox";
            this.FtpHostTextBox.Size = new System.Drawing.Size(230, 23);
            this.FtpHostTextBox.TabIndex = 7;
            this.FtpHostTextBox.Text = "ftp://";
            // 
            // FtpHostLabel
            // 
            this.FtpHostLabel.AutoSize = true;
            this.FtpHostLabel.Enabled = false;
            this.FtpHostLabel.Location = new System.Drawing.Point(14, 38);
            this.FtpHostLabel.Name = "FtpHostLabel";
            this.FtpHostLabel.Size = new System.Drawing.Size(77, 15);
            this.FtpHostLabel.TabIndex = 8;
            this.FtpHostLabel.Text = "Host Address";
            // 
            // FtpEnabledCheckBox
            // 
            this.FtpEnabledCheckBox.AutoSize = true;
            this.FtpEnabledCheckBox.Enabled = false;
            this.FtpEnabledCheckBox.Location = new System.Drawing.Point(17, 12);
            this.FtpEnabledCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.FtpEnabledCheckBox.Name = "FtpEnabledCheckBox";
            this.FtpEnabledCheckBox.Size = new System.Drawing.Size(127, 19);
            this.FtpEnabledCheckBox.TabIndex = 15;
            this.FtpEnabledCheckBox.Text = "Enable FTP Transfer";
            this.FtpEnabledCheckBox.UseVisualStyleBackColor = true;
            this.FtpEnabledCheckBox.CheckedChanged += new System.EventHandler(this.FtpEnabledCheckBox_CheckedChanged);
            // 
            // FtpPortLabel
            // 
            this.FtpPortLabel.AutoSize = true;
            this.FtpPortLabel.Enabled = false;
            this.FtpPortLabel.Location = new System.Drawing.Point(264, 38);
            this.FtpPortLabel.Name = "FtpPortLabel";
            this.FtpPortLabel.Size = new System.Drawing.Size(84, 15);
            this.FtpPortLabel.TabIndex = 16;
            this.FtpPortLabel.Text = "Port (optional)";
            // 
            // FileNamePrefixTextBox
            // 
            this.FileNamePrefixTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FileNamePrefixTextBox.Location = new System.Drawing.Point(98, 34);
            this.FileNamePrefixTextBox.Name = "FileNamePrefixTextBox";
            this.FileNamePrefixTextBox.Size = new System.Drawing.Size(162, 23);
            this.FileNamePrefixTextBox.TabIndex = 10;
            this.FileNamePrefixTextBox.TextChanged += new System.EventHandler(this.FileNamePrefixTextBox_TextChanged);
            this.FileNamePrefixTextBox.Leave += new System.EventHandler(this.FileNamePrefixTextBox_Leave);
            // 
            // FileNameSuffixTextBox
            // 
            this.FileNameSuffixTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FileNameSuffixTextBox.Location = new System.Drawing.Point(98, 84);
            this.FileNameSuffixTextBox.Name = "FileNameSuffixTextBox";
            this.FileNameSuffixTextBox.Size = new System.Drawing.Size(162, 23);
            this.FileNameSuffixTextBox.TabIndex = 11;
            this.FileNameSuffixTextBox.TextChanged += new System.EventHandler(this.FileNameSuffixTextBox_TextChanged);
            this.FileNameSuffixTextBox.Leave += new System.EventHandler(this.FileNameSuffixTextBox_Leave);
            // 
            // FileNamePrefixLabel
            // 
            this.FileNamePrefixLabel.AutoSize = true;
            this.FileNamePrefixLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FileNamePrefixLabel.Location = new System.Drawing.Point(22, 37);
            this.FileNamePrefixLabel.Name = "FileNamePrefixLabel";
            this.FileNamePrefixLabel.Size = new System.Drawing.Size(37, 15);
            this.FileNamePrefixLabel.TabIndex = 12;
            this.FileNamePrefixLabel.Text = "Prefix";
            // 
            // FileNameSuffixLabel
            // 
            this.FileNameSuffixLabel.AutoSize = true;
            this.FileNameSuffixLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FileNameSuffixLabel.Location = new System.Drawing.Point(22, 86);
            this.FileNameSuffixLabel.Name = "FileNameSuffixLabel";
            this.FileNameSuffixLabel.Size = new System.Drawing.Size(37, 15);
            this.FileNameSuffixLabel.TabIndex = 13;
            this.FileNameSuffixLabel.Text = "Suffix";
            // 
            // LoggerFileDestinationGroupBox
            // 
            this.LoggerFileDestinationGroupBox.Controls.Add(this.DataSetDestinationTabControl);
            this.LoggerFileDestinationGroupBox.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.LoggerFileDestinationGroupBox.Location = new System.Drawing.Point(13, 76);
            this.LoggerFileDestinationGroupBox.Name = "LoggerFileDestinationGroupBox";
            this.LoggerFileDestinationGroupBox.Size = new System.Drawing.Size(432, 227);
            this.LoggerFileDestinationGroupBox.TabIndex = 14;
            this.LoggerFileDestinationGroupBox.TabStop = false;
            this.LoggerFileDestinationGroupBox.Text = "Logger File Destination";
            // 
            // FileNameGeneratorGroupBox
            // 
            this.FileNameGeneratorGroupBox.Controls.Add(this.FileNamePreviewTitelLabel);
            this.FileNameGeneratorGroupBox.Controls.Add(this.WordSeparatorGroupBox);
            this.FileNameGeneratorGroupBox.Controls.Add(this.TimeSeparatorGroupBox);
            this.FileNameGeneratorGroupBox.Controls.Add(this.FileNameInterfixTextBox);
            this.FileNameGeneratorGroupBox.Controls.Add(this.FileNamePreviewLabel);
            this.FileNameGeneratorGroupBox.Controls.Add(this.InterfixInfoTag);
            this.FileNameGeneratorGroupBox.Controls.Add(this.FileNamePrefixTextBox);
            this.FileNameGeneratorGroupBox.Controls.Add(this.FileNameSuffixTextBox);
            this.FileNameGeneratorGroupBox.Controls.Add(this.FileNameSuffixLabel);
            this.FileNameGeneratorGroupBox.Controls.Add(this.FileNamePrefixLabel);
            this.FileNameGeneratorGroupBox.Controls.Add(this.FileNameInterfixLabel);
            this.FileNameGeneratorGroupBox.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.FileNameGeneratorGroupBox.Location = new System.Drawing.Point(12, 310);
            this.FileNameGeneratorGroupBox.Name = "FileNameGeneratorGroupBox";
            this.FileNameGeneratorGroupBox.Size = new System.Drawing.Size(432, 174);
            this.FileNameGeneratorGroupBox.TabIndex = 15;
            this.FileNameGeneratorGroupBox.TabStop = false;
            this.FileNameGeneratorGroupBox.Text = "File Name Generator";
            // 
            // FileNamePreviewTitelLabel
            // 
            this.FileNamePreviewTitelLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.FileNamePreviewTitelLabel.Location = new System.Drawing.Point(22, 130);
            this.FileNamePreviewTitelLabel.Name = "FileNamePreviewTitelLabel";
            this.FileNamePreviewTitelLabel.Size = new System.Drawing.Size(402, 16);
            this.FileNamePreviewTitelLabel.TabIndex = 28;
            this.FileNamePreviewTitelLabel.Text = "File Name Preview:";
            // 
            // WordSeparatorGroupBox
            // 
            this.WordSeparatorGroupBox.Controls.Add(this.WordSeparatorInfoTab);
            this.WordSeparatorGroupBox.Controls.Add(this.WordSeparatorSpaceRadioButton);
            this.WordSeparatorGroupBox.Controls.Add(this.WordSeparatorUnderscoreRadioButton);
            this.WordSeparatorGroupBox.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.WordSeparatorGroupBox.Location = new System.Drawing.Point(282, 79);
            this.WordSeparatorGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.WordSeparatorGroupBox.Name = "WordSeparatorGroupBox";
            this.WordSeparatorGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.WordSeparatorGroupBox.Size = new System.Drawing.Size(142, 49);
            this.WordSeparatorGroupBox.TabIndex = 27;
            this.WordSeparatorGroupBox.TabStop = false;
            this.WordSeparatorGroupBox.Text = "Word Separator";
            // 
            // WordSeparatorInfoTab
            // 
            this.WordSeparatorInfoTab.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.WordSeparatorInfoTab.Cursor = System.Windows.Forms.Cursors.Help;
            this.WordSeparatorInfoTab.Image = global::ExpoMRF4Utility.Properties.Resources.question_mark_no_background;
            this.WordSeparatorInfoTab.InitialImage = global::ExpoMRF4Utility.Properties.Resources.question_mark_no_background;
            this.WordSeparatorInfoTab.Location = new System.Drawing.Point(120, 10);
            this.WordSeparatorInfoTab.Margin = new System.Windows.Forms.Padding(2);
            this.WordSeparatorInfoTab.Name = "WordSeparatorInfoTab";
            this.WordSeparatorInfoTab.Size = new System.Drawing.Size(17, 15);
            this.WordSeparatorInfoTab.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.WordSeparatorInfoTab.TabIndex = 27;
            this.WordSeparatorInfoTab.TabStop = false;
            this.WordSeparatorInfoTab.MouseHover += new System.EventHandler(this.WordSeparatorInfoTab_MouseHover);
            // 
            // WordSeparatorSpaceRadioButton
            // 
            this.WordSeparatorSpaceRadioButton.AutoSize = true;
            this.WordSeparatorSpaceRadioButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.WordSeparatorSpaceRadioButton.Location = new System.Drawing.Point(56, 18);
            this.WordSeparatorSpaceRadioButton.Margin = new System.Windows.Forms.Padding(2);
            this.WordSeparatorSpaceRadioButton.Name = "WordSeparatorSpaceRadioButton";
            this.WordSeparatorSpaceRadioButton.Size = new System.Drawing.Size(56, 19);
            this.WordSeparatorSpaceRadioButton.TabIndex = 25;
            this.WordSeparatorSpaceRadioButton.Text = "Space";
            this.WordSeparatorSpaceRadioButton.UseVisualStyleBackColor = true;
            this.WordSeparatorSpaceRadioButton.CheckedChanged += new System.EventHandler(this.WordSeparatorSpaceRadioButton_CheckedChanged);
            // 
            // WordSeparatorUnderscoreRadioButton
            // 
            this.WordSeparatorUnderscoreRadioButton.AutoSize = true;
            this.WordSeparatorUnderscoreRadioButton.Checked = true;
            this.WordSeparatorUnderscoreRadioButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.WordSeparatorUnderscoreRadioButton.Location = new System.Drawing.Point(11, 18);
            this.WordSeparatorUnderscoreRadioButton.Margin = new System.Windows.Forms.Padding(2);
            this.WordSeparatorUnderscoreRadioButton.Name = "WordSeparatorUnderscoreRadioButton";
            this.WordSeparatorUnderscoreRadioButton.Size = new System.Drawing.Size(30, 19);
            this.WordSeparatorUnderscoreRadioButton.TabIndex = 24;
            this.WordSeparatorUnderscoreRadioButton.TabStop = true;
            this.WordSeparatorUnderscoreRadioButton.Text = "_";
            this.WordSeparatorUnderscoreRadioButton.UseVisualStyleBackColor = true;
            this.WordSeparatorUnderscoreRadioButton.CheckedChanged += new System.EventHandler(this.WordSeparatorUnderscoreRadioButton_CheckedChanged);
            // 
            // TimeSeparatorGroupBox
            // 
            this.TimeSeparatorGroupBox.Controls.Add(this.TimeSeparatorInfoTab);
            this.TimeSeparatorGroupBox.Controls.Add(this.TimeSeparatorNoneRadioButton);
            this.TimeSeparatorGroupBox.Controls.Add(this.TimeSeparatorDashRadioButton);
            this.TimeSeparatorGroupBox.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.TimeSeparatorGroupBox.Location = new System.Drawing.Point(282, 21);
            this.TimeSeparatorGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.TimeSeparatorGroupBox.Name = "TimeSeparatorGroupBox";
            this.TimeSeparatorGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.TimeSeparatorGroupBox.Size = new System.Drawing.Size(142, 54);
            this.TimeSeparatorGroupBox.TabIndex = 26;
            this.TimeSeparatorGroupBox.TabStop = false;
            this.TimeSeparatorGroupBox.Text = "Time Separator";
            // 
            // TimeSeparatorInfoTab
            // 
            this.TimeSeparatorInfoTab.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.TimeSeparatorInfoTab.Cursor = System.Windows.Forms.Cursors.Help;
            this.TimeSeparatorInfoTab.Image = global::ExpoMRF4Utility.Properties.Resources.question_mark_no_background;
            this.TimeSeparatorInfoTab.InitialImage = global::ExpoMRF4Utility.Properties.Resources.question_mark_no_background;
            this.TimeSeparatorInfoTab.Location = new System.Drawing.Point(120, 11);
            this.TimeSeparatorInfoTab.Margin = new System.Windows.Forms.Padding(2);
            this.TimeSeparatorInfoTab.Name = "TimeSeparatorInfoTab";
            this.TimeSeparatorInfoTab.Size = new System.Drawing.Size(17, 15);
            this.TimeSeparatorInfoTab.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.TimeSeparatorInfoTab.TabIndex = 26;
            this.TimeSeparatorInfoTab.TabStop = false;
            this.TimeSeparatorInfoTab.MouseHover += new System.EventHandler(this.TimeSeparatorInfoTab_MouseHover);
            // 
            // TimeSeparatorNoneRadioButton
            // 
            this.TimeSeparatorNoneRadioButton.AutoSize = true;
            this.TimeSeparatorNoneRadioButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.TimeSeparatorNoneRadioButton.Location = new System.Drawing.Point(56, 21);
            this.TimeSeparatorNoneRadioButton.Margin = new System.Windows.Forms.Padding(2);
            this.TimeSeparatorNoneRadioButton.Name = "TimeSeparatorNoneRadioButton";
            this.TimeSeparatorNoneRadioButton.Size = new System.Drawing.Size(54, 19);
            this.TimeSeparatorNoneRadioButton.TabIndex = 25;
            this.TimeSeparatorNoneRadioButton.TabStop = true;
            this.TimeSeparatorNoneRadioButton.Text = "None";
            this.TimeSeparatorNoneRadioButton.UseVisualStyleBackColor = true;
            this.TimeSeparatorNoneRadioButton.CheckedChanged += new System.EventHandler(this.TimeSeparatorNoneRadioButton_CheckedChanged);
            // 
            // TimeSeparatorDashRadioButton
            // 
            this.TimeSeparatorDashRadioButton.AutoSize = true;
            this.TimeSeparatorDashRadioButton.Checked = true;
            this.TimeSeparatorDashRadioButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.TimeSeparatorDashRadioButton.Location = new System.Drawing.Point(11, 21);
            this.TimeSeparatorDashRadioButton.Margin = new System.Windows.Forms.Padding(2);
            this.TimeSeparatorDashRadioButton.Name = "TimeSeparatorDashRadioButton";
            this.TimeSeparatorDashRadioButton.Size = new System.Drawing.Size(30, 19);
            this.TimeSeparatorDashRadioButton.TabIndex = 24;
            this.TimeSeparatorDashRadioButton.TabStop = true;
            this.TimeSeparatorDashRadioButton.Text = "-";
            this.TimeSeparatorDashRadioButton.UseVisualStyleBackColor = true;
            this.TimeSeparatorDashRadioButton.CheckedChanged += new System.EventHandler(this.TimeSeparatorDashRadioButton_CheckedChanged);
            // 
            // FileNameInterfixTextBox
            // 
            this.FileNameInterfixTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FileNameInterfixTextBox.Location = new System.Drawing.Point(98, 59);
            this.FileNameInterfixTextBox.Name = "FileNameInterfixTextBox";
            this.FileNameInterfixTextBox.Size = new System.Drawing.Size(162, 23);
            this.FileNameInterfixTextBox.TabIndex = 22;
            this.FileNameInterfixTextBox.TextChanged += new System.EventHandler(this.FileNameInterfixTextBox_TextChanged);
            this.FileNameInterfixTextBox.Leave += new System.EventHandler(this.FileNameInterfixTextBox_Leave);
            // 
            // FileNamePreviewLabel
            // 
            this.FileNamePreviewLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FileNamePreviewLabel.Location = new System.Drawing.Point(22, 146);
            this.FileNamePreviewLabel.Name = "FileNamePreviewLabel";
            this.FileNamePreviewLabel.Size = new System.Drawing.Size(402, 16);
            this.FileNamePreviewLabel.TabIndex = 14;
            this.FileNamePreviewLabel.Text = "Preview";
            // 
            // InterfixInfoTag
            // 
            this.InterfixInfoTag.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.InterfixInfoTag.Cursor = System.Windows.Forms.Cursors.Help;
            this.InterfixInfoTag.Image = global::ExpoMRF4Utility.Properties.Resources.question_mark_no_background;
            this.InterfixInfoTag.InitialImage = global::ExpoMRF4Utility.Properties.Resources.question_mark_no_background;
            this.InterfixInfoTag.Location = new System.Drawing.Point(66, 61);
            this.InterfixInfoTag.Margin = new System.Windows.Forms.Padding(2);
            this.InterfixInfoTag.Name = "InterfixInfoTag";
            this.InterfixInfoTag.Size = new System.Drawing.Size(17, 15);
            this.InterfixInfoTag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.InterfixInfoTag.TabIndex = 21;
            this.InterfixInfoTag.TabStop = false;
            this.InterfixInfoTag.MouseHover += new System.EventHandler(this.InterfixInfoTag_MouseHover);
            // 
            // FileNameInterfixLabel
            // 
            this.FileNameInterfixLabel.AutoSize = true;
            this.FileNameInterfixLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FileNameInterfixLabel.Location = new System.Drawing.Point(22, 62);
            this.FileNameInterfixLabel.Name = "FileNameInterfixLabel";
            this.FileNameInterfixLabel.Size = new System.Drawing.Size(44, 15);
            this.FileNameInterfixLabel.TabIndex = 23;
            this.FileNameInterfixLabel.Text = "Interfix";
            // 
            // ExitButton
            // 
            this.ExitButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ExitButton.Location = new System.Drawing.Point(633, 17);
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.Size = new System.Drawing.Size(74, 29);
            this.ExitButton.TabIndex = 16;
            this.ExitButton.Text = "Exit";
            this.ExitButton.UseVisualStyleBackColor = true;
            this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.CollectionIntervalInfoTab);
            this.groupBox1.Controls.Add(this.DataIntervalUpDown);
            this.groupBox1.Controls.Add(this.DataIntervalLabel);
            this.groupBox1.Controls.Add(this.DataIntervalWeeklyButton);
            this.groupBox1.Controls.Add(this.DataIntervalDailyButton);
            this.groupBox1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.groupBox1.Location = new System.Drawing.Point(13, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(432, 59);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Data Collection Interval";
            // 
            // CollectionIntervalInfoTab
            // 
            this.CollectionIntervalInfoTab.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CollectionIntervalInfoTab.Cursor = System.Windows.Forms.Cursors.Help;
            this.CollectionIntervalInfoTab.Image = global::ExpoMRF4Utility.Properties.Resources.question_mark_no_background;
            this.CollectionIntervalInfoTab.InitialImage = global::ExpoMRF4Utility.Properties.Resources.question_mark_no_background;
            this.CollectionIntervalInfoTab.Location = new System.Drawing.Point(410, 12);
            this.CollectionIntervalInfoTab.Margin = new System.Windows.Forms.Padding(2);
            this.CollectionIntervalInfoTab.Name = "CollectionIntervalInfoTab";
            this.CollectionIntervalInfoTab.Size = new System.Drawing.Size(17, 15);
            this.CollectionIntervalInfoTab.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.CollectionIntervalInfoTab.TabIndex = 24;
            this.CollectionIntervalInfoTab.TabStop = false;
            this.CollectionIntervalInfoTab.MouseHover += new System.EventHandler(this.CollectionIntervalInfoTab_MouseHover);
            // 
            // DataIntervalUpDown
            // 
            this.DataIntervalUpDown.DecimalPlaces = 3;
            this.DataIntervalUpDown.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.DataIntervalUpDown.Location = new System.Drawing.Point(118, 25);
            this.DataIntervalUpDown.Margin = new System.Windows.Forms.Padding(2);
            this.DataIntervalUpDown.Maximum = new decimal(new int[] {
            168,
            0,
            0,
            0});
            this.DataIntervalUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            196608});
            this.DataIntervalUpDown.Name = "DataIntervalUpDown";
            this.DataIntervalUpDown.Size = new System.Drawing.Size(82, 23);
            this.DataIntervalUpDown.TabIndex = 6;
            this.DataIntervalUpDown.Value = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.DataIntervalUpDown.ValueChanged += new System.EventHandler(this.RecordingIntervalUpDown_ValueChanged);
            // 
            // AppInstructionsLabel
            // 
            this.AppInstructionsLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.AppInstructionsLabel.Location = new System.Drawing.Point(465, 58);
            this.AppInstructionsLabel.Name = "AppInstructionsLabel";
            this.AppInstructionsLabel.Size = new System.Drawing.Size(264, 380);
            this.AppInstructionsLabel.TabIndex = 19;
            this.AppInstructionsLabel.Text = "Record App";
            // 
            // EmailGroup
            // 
            this.EmailGroup.Controls.Add(this.EmailAddressTextBox);
            this.EmailGroup.Controls.Add(this.EmailCheckbox);
            this.EmailGroup.Controls.Add(this.ErrorReportsInfoTab);
            this.EmailGroup.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.EmailGroup.Location = new System.Drawing.Point(12, 491);
            this.EmailGroup.Name = "EmailGroup";
            this.EmailGroup.Size = new System.Drawing.Size(432, 66);
            this.EmailGroup.TabIndex = 20;
            this.EmailGroup.TabStop = false;
            this.EmailGroup.Text = "Error Reports";
            // 
            // EmailAddressTextBox
            // 
            this.EmailAddressTextBox.Enabled = false;
            this.EmailAddressTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.EmailAddressTextBox.Location = new System.Drawing.Point(174, 30);
            this.EmailAddressTextBox.Name = "EmailAddressTextBox";
            this.EmailAddressTextBox.Size = new System.Drawing.Size(225, 23);
            this.EmailAddressTextBox.TabIndex = 28;
            this.EmailAddressTextBox.Leave += new System.EventHandler(this.EmailAddressTextBox_Leave);
            // 
            // EmailCheckbox
            // 
            this.EmailCheckbox.AutoSize = true;
            this.EmailCheckbox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.EmailCheckbox.Location = new System.Drawing.Point(24, 31);
            this.EmailCheckbox.Margin = new System.Windows.Forms.Padding(2);
            this.EmailCheckbox.Name = "EmailCheckbox";
            this.EmailCheckbox.Size = new System.Drawing.Size(133, 19);
            this.EmailCheckbox.TabIndex = 25;
            this.EmailCheckbox.Text = "Enable Status Emails";
            this.EmailCheckbox.UseVisualStyleBackColor = true;
            this.EmailCheckbox.CheckedChanged += new System.EventHandler(this.EmailCheckbox_CheckedChanged);
            // 
            // ErrorReportsInfoTab
            // 
            this.ErrorReportsInfoTab.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ErrorReportsInfoTab.Cursor = System.Windows.Forms.Cursors.Help;
            this.ErrorReportsInfoTab.Image = global::ExpoMRF4Utility.Properties.Resources.question_mark_no_background;
            this.ErrorReportsInfoTab.InitialImage = global::ExpoMRF4Utility.Properties.Resources.question_mark_no_background;
            this.ErrorReportsInfoTab.Location = new System.Drawing.Point(410, 12);
            this.ErrorReportsInfoTab.Margin = new System.Windows.Forms.Padding(2);
            this.ErrorReportsInfoTab.Name = "ErrorReportsInfoTab";
            this.ErrorReportsInfoTab.Size = new System.Drawing.Size(17, 15);
            this.ErrorReportsInfoTab.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ErrorReportsInfoTab.TabIndex = 24;
            this.ErrorReportsInfoTab.TabStop = false;
            this.ErrorReportsInfoTab.MouseHover += new System.EventHandler(this.ErrorReportsInfoTab_MouseHover);
            // 
            // RecordingLightPictureBox
            // 
            this.RecordingLightPictureBox.Image = global::ExpoMRF4Utility.Properties.Resources.clipart_simple_glossy_circle_button_red;
            this.RecordingLightPictureBox.Location = new System.Drawing.Point(722, 21);
            this.RecordingLightPictureBox.Margin = new System.Windows.Forms.Padding(2);
            this.RecordingLightPictureBox.Name = "RecordingLightPictureBox";
            this.RecordingLightPictureBox.Size = new System.Drawing.Size(20, 20);
            this.RecordingLightPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.RecordingLightPictureBox.TabIndex = 21;
            this.RecordingLightPictureBox.TabStop = false;
            this.RecordingLightPictureBox.Visible = false;
            // 
            // StatusProgressInfoTab
            // 
            this.StatusProgressInfoTab.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.StatusProgressInfoTab.Cursor = System.Windows.Forms.Cursors.Help;
            this.StatusProgressInfoTab.Image = global::ExpoMRF4Utility.Properties.Resources.question_mark_no_background;
            this.StatusProgressInfoTab.InitialImage = global::ExpoMRF4Utility.Properties.Resources.question_mark_no_background;
            this.StatusProgressInfoTab.Location = new System.Drawing.Point(712, 58);
            this.StatusProgressInfoTab.Margin = new System.Windows.Forms.Padding(2);
            this.StatusProgressInfoTab.Name = "StatusProgressInfoTab";
            this.StatusProgressInfoTab.Size = new System.Drawing.Size(17, 15);
            this.StatusProgressInfoTab.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.StatusProgressInfoTab.TabIndex = 25;
            this.StatusProgressInfoTab.TabStop = false;
            this.StatusProgressInfoTab.Visible = false;
            this.StatusProgressInfoTab.MouseHover += new System.EventHandler(this.StatusProgressInfoTab_MouseHover);
            // 
            // DataPowerSwitchStatusLabel
            // 
            this.DataPowerSwitchStatusLabel.Location = new System.Drawing.Point(465, 456);
            this.DataPowerSwitchStatusLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.DataPowerSwitchStatusLabel.Name = "DataPowerSwitchStatusLabel";
            this.DataPowerSwitchStatusLabel.Size = new System.Drawing.Size(264, 51);
            this.DataPowerSwitchStatusLabel.TabIndex = 26;
            this.DataPowerSwitchStatusLabel.Text = "DataPowerSwitchStatusLabel";
            // 
            // LoadConfigButton
            // 
            this.LoadConfigButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LoadConfigButton.Location = new System.Drawing.Point(534, 532);
            this.LoadConfigButton.Name = "LoadConfigButton";
            this.LoadConfigButton.Size = new System.Drawing.Size(101, 25);
            this.LoadConfigButton.TabIndex = 27;
            this.LoadConfigButton.Text = "Load Config";
            this.LoadConfigButton.UseVisualStyleBackColor = true;
            this.LoadConfigButton.Click += new System.EventHandler(this.LoadConfigButton_Click);
            // 
            // SaveConfigButton
            // 
            this.SaveConfigButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.SaveConfigButton.Location = new System.Drawing.Point(641, 532);
            this.SaveConfigButton.Name = "SaveConfigButton";
            this.SaveConfigButton.Size = new System.Drawing.Size(101, 25);
            this.SaveConfigButton.TabIndex = 28;
            this.SaveConfigButton.Text = "Save Config";
            this.SaveConfigButton.UseVisualStyleBackColor = true;
            this.SaveConfigButton.Click += new System.EventHandler(this.SaveConfigButton_Click);
            // 
            // RecordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(753, 567);
            this.ControlBox = false;
            this.Controls.Add(this.SaveConfigButton);
            this.Controls.Add(this.LoadConfigButton);
            this.Controls.Add(this.DataPowerSwitchStatusLabel);
            this.Controls.Add(this.StatusProgressInfoTab);
            this.Controls.Add(this.RecordingLightPictureBox);
            this.Controls.Add(this.EmailGroup);
            this.Controls.Add(this.AppInstructionsLabel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ExitButton);
            this.Controls.Add(this.FileNameGeneratorGroupBox);
            this.Controls.Add(this.LoggerFileDestinationGroupBox);
            this.Controls.Add(this.RecordingButton);
            this.MaximumSize = new System.Drawing.Size(769, 606);
            this.MinimumSize = new System.Drawing.Size(769, 606);
            this.Name = "RecordForm";
            this.Text = "Long Term Records";
            this.DataSetDestinationTabControl.ResumeLayout(false);
            this.LocalPathTabPage.ResumeLayout(false);
            this.LocalPathTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LocalDestinationInfoTab)).EndInit();
            this.FtpTabPage.ResumeLayout(false);
            this.FtpTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FtpInfoTab)).EndInit();
            this.LoggerFileDestinationGroupBox.ResumeLayout(false);
            this.FileNameGeneratorGroupBox.ResumeLayout(false);
            this.FileNameGeneratorGroupBox.PerformLayout();
            this.WordSeparatorGroupBox.ResumeLayout(false);
            this.WordSeparatorGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WordSeparatorInfoTab)).EndInit();
            this.TimeSeparatorGroupBox.ResumeLayout(false);
            this.TimeSeparatorGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TimeSeparatorInfoTab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InterfixInfoTag)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CollectionIntervalInfoTab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataIntervalUpDown)).EndInit();
            this.EmailGroup.ResumeLayout(false);
            this.EmailGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorReportsInfoTab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecordingLightPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusProgressInfoTab)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button RecordingButton;
        private System.Windows.Forms.TextBox LocalPathTextBox;
        private System.Windows.Forms.Button DataIntervalDailyButton;
        private System.Windows.Forms.Button DataIntervalWeeklyButton;
        private System.Windows.Forms.Label DataIntervalLabel;
        private System.Windows.Forms.TabControl DataSetDestinationTabControl;
        private System.Windows.Forms.TabPage LocalPathTabPage;
        private System.Windows.Forms.TabPage FtpTabPage;
        private System.Windows.Forms.Button LocalPathBrowseButton;
        private System.Windows.Forms.Label FtpHostLabel;
        private System.Windows.Forms.TextBox FtpHostTextBox;
        private System.Windows.Forms.TextBox FileNamePrefixTextBox;
        private System.Windows.Forms.TextBox FileNameSuffixTextBox;
        private System.Windows.Forms.Label FileNamePrefixLabel;
        private System.Windows.Forms.Label FileNameSuffixLabel;
        private System.Windows.Forms.GroupBox LoggerFileDestinationGroupBox;
        private System.Windows.Forms.GroupBox FileNameGeneratorGroupBox;
        private System.Windows.Forms.Label FileNamePreviewLabel;
        private System.Windows.Forms.Button ExitButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label AppInstructionsLabel;
        private System.Windows.Forms.PictureBox InterfixInfoTag;
        private System.Windows.Forms.NumericUpDown DataIntervalUpDown;
        private System.Windows.Forms.TextBox FileNameInterfixTextBox;
        private System.Windows.Forms.Label FileNameInterfixLabel;
        private System.Windows.Forms.PictureBox CollectionIntervalInfoTab;
        private System.Windows.Forms.GroupBox EmailGroup;
        private System.Windows.Forms.PictureBox ErrorReportsInfoTab;
        private System.Windows.Forms.CheckBox EmailCheckbox;
        private System.Windows.Forms.GroupBox TimeSeparatorGroupBox;
        private System.Windows.Forms.RadioButton TimeSeparatorNoneRadioButton;
        private System.Windows.Forms.RadioButton TimeSeparatorDashRadioButton;
        private System.Windows.Forms.GroupBox WordSeparatorGroupBox;
        private System.Windows.Forms.PictureBox WordSeparatorInfoTab;
        private System.Windows.Forms.RadioButton WordSeparatorSpaceRadioButton;
        private System.Windows.Forms.RadioButton WordSeparatorUnderscoreRadioButton;
        private System.Windows.Forms.PictureBox TimeSeparatorInfoTab;
        private System.Windows.Forms.TextBox EmailAddressTextBox;
        private System.Windows.Forms.PictureBox LocalDestinationInfoTab;
        private System.Windows.Forms.PictureBox RecordingLightPictureBox;
        private System.Windows.Forms.PictureBox StatusProgressInfoTab;
        private System.Windows.Forms.TextBox FtpPortTextBox;
        private System.Windows.Forms.TextBox FtpPasswordTextBox;
        private System.Windows.Forms.Label FtpPasswordLabel;
        private System.Windows.Forms.TextBox FtpUsernameTextBox;
        private System.Windows.Forms.Label FtpUsernameLabel;
        private System.Windows.Forms.CheckBox FtpEnabledCheckBox;
        private System.Windows.Forms.Label FtpPortLabel;
        private System.Windows.Forms.TextBox FtpDestinationFolderTextBox;
        private System.Windows.Forms.Label FtpDestinationFolderLabel;
        private System.Windows.Forms.PictureBox FtpInfoTab;
        private System.Windows.Forms.Label FileNamePreviewTitelLabel;
        private System.Windows.Forms.Label DataPowerSwitchStatusLabel;
        private System.Windows.Forms.Button LoadConfigButton;
        private System.Windows.Forms.Button SaveConfigButton;
    }
}
