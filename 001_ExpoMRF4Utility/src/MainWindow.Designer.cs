using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExpoMRF4Utility
{
    public partial class MainWindow
    {
        private System.ComponentModel.IContainer components;
        private TabControl ChartsAreaTabControl;
        private TabPage TimeLinePage;
        private TabPage SpectrumScansPage;
        private GroupBox ExpomRf4DeviceGroupBox;
        private Label SoftwareNameLabel;
        private Label ReleaseLabel;
        private Label AboutLabel;
        private PictureBox LogoPictureBox;
        private GroupBox MeasurementDataGroupBox;
        private ComboBox ComDevicesComboBox;
        private Button ConnectButton;
        private Button GetPukButton;
        private Button RefreshButton;
        private CircularProgressBar.CircularProgressBar SearchDeviceCircularProgressBar;
        private TextBox EnterDeviceIdTextBox;
        private Label DeviceInfoLabel;
        private Label DeviceInfoTitelLabel;
        private Button SyncButton;
        private Label DeviceTimeDeviationLabel;
        private Label DeviceTimeOutOfSyncLabel;
        private Label UpdateRecommendation;
        private Button DeviceSettingsButton;
        private Button LoadFromDriveButton;
        private Button DeviceDataManagerButton;
        private ListView LoadedDataSetsListView;
        private Button ClearListButton;
        private Button SaveToCsvButton;
        private Button AddToPlotButton;
        private Button SaveKmlButton;
        private TableLayoutPanel MeasurementDataTopButtonsLayoutPanel;
        private TableLayoutPanel MeasurementDataBottomButtonsLayoutPanel;
        private Label SerialStatusLabel;
        private MenuStrip DeveloperModeMenuStrip;
        private ToolStripMenuItem DeveloperModeToolStripMenuItem;
        private ToolStripMenuItem CalibrationManagerToolStripMenuItem;
        private ToolStripMenuItem ErrorLogToolStripMenuItem;
        private ToolStripMenuItem LongTermRecorderToolStripMenuItem;
        private ToolStripSeparator DeveloperModeMenuStripSeparator;
        private ToolStripMenuItem LeaveDeveloperModeToolStripMenuItem;
        private NumericUpDown ScanPlotManualMaxYNumericUpDown;
        private CheckBox ScanPlotManualMaxYCheckBox;
        private ListView ScanListView;
        private Button ScanPlotResetButton;
        private HScrollBar ScanPlotHScrollBar;
        private Label ScanPlotDisplayTypeLabel;
        private ComboBox ScanPlotDataTypeComboBox;
        private LiveCharts.WinForms.CartesianChart ScanPlotBarChart;
        private Button ScanPlotRunScanButton;
        private PictureBox ScanPlotManualMaxYInfoTab;
        private CheckBox TimePlotShowTotalSelectedCheckBox;
        private CheckBox TimePlotShowTotalCheckBox;
        private Label TimePlotDisplayQualityLabel;
        private ComboBox TimePlotDisplayQualityComboBox;
        private Button TimePlotResetButton;
        private ComboBox TimePlotDataTypeSelector;
        private Label TimePlotDataTypeLabel;
        private Button TimePlotPrintReportButton;
        private ListView TimePlotFrequencyListView;
        private ColumnHeader TimePlotListViewIndexHeader;
        private ColumnHeader TimePlotListViewNameHeader;
        private ColumnHeader TimePlotListViewFrequencyHeader;
        private CheckBox TimePlotManualMaxYCheckBox;
        private NumericUpDown TimePlotManualMaxYNumericUpDown;
        private DateTimePicker TimeSelectionStopTimePicker;
        private DateTimePicker TimeSelectionStartDatePicker;
        private DateTimePicker TimeSelectionStartTimePicker;
        private DateTimePicker TimeSelectionStopDatePicker;
        private Label TimePlotManualTimeSelectionStopLabel;
        private Label TimePlotManualTimeSelectionStartLabel;
        private CheckBox TimePlotManualTimeSelectionCheckBox;
        private LiveCharts.WinForms.CartesianChart TimePlotCartesianChart;
        private HScrollBar TimePlotHScrollBar;
        private Label TimePlotRawDataWarningLabel;
        private Label TimePlotIntervalLengthWarningLabel;
        private PictureBox TimePlotManualMaxYInfoTab;
        private PictureBox TimePlotShowTotalsInfoTab;
        private Label ScanPlotRawDataIndicatorLabel;
        private PictureBox TimeSelectionInfoTab;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            ChartsAreaTabControl = new TabControl();
            TimeLinePage = new TabPage();
            TimeSelectionInfoTab = new PictureBox();
            TimePlotManualMaxYInfoTab = new PictureBox();
            TimePlotShowTotalsInfoTab = new PictureBox();
            TimePlotRawDataWarningLabel = new Label();
            TimePlotIntervalLengthWarningLabel = new Label();
            TimePlotCartesianChart = new LiveCharts.WinForms.CartesianChart();
            TimePlotHScrollBar = new HScrollBar();
            TimePlotManualTimeSelectionStopLabel = new Label();
            TimePlotManualTimeSelectionStartLabel = new Label();
            TimePlotManualTimeSelectionCheckBox = new CheckBox();
            TimeSelectionStopTimePicker = new DateTimePicker();
            TimeSelectionStartDatePicker = new DateTimePicker();
            TimeSelectionStartTimePicker = new DateTimePicker();
            TimeSelectionStopDatePicker = new DateTimePicker();
            TimePlotManualMaxYNumericUpDown = new NumericUpDown();
            TimePlotManualMaxYCheckBox = new CheckBox();
            TimePlotFrequencyListView = new ListView();
            TimePlotListViewIndexHeader = new ColumnHeader();
            TimePlotListViewNameHeader = new ColumnHeader();
            TimePlotListViewFrequencyHeader = new ColumnHeader();
            TimePlotPrintReportButton = new Button();
            TimePlotShowTotalSelectedCheckBox = new CheckBox();
            TimePlotShowTotalCheckBox = new CheckBox();
            TimePlotDisplayQualityLabel = new Label();
            TimePlotDisplayQualityComboBox = new ComboBox();
            TimePlotResetButton = new Button();
            TimePlotDataTypeSelector = new ComboBox();
            TimePlotDataTypeLabel = new Label();
            SpectrumScansPage = new TabPage();
            ScanPlotRawDataIndicatorLabel = new Label();
            ScanPlotManualMaxYInfoTab = new PictureBox();
            ScanPlotRunScanButton = new Button();
            ScanPlotBarChart = new LiveCharts.WinForms.CartesianChart();
            ScanPlotHScrollBar = new HScrollBar();
            ScanPlotDisplayTypeLabel = new Label();
            ScanPlotDataTypeComboBox = new ComboBox();
            ScanPlotResetButton = new Button();
            ScanPlotManualMaxYNumericUpDown = new NumericUpDown();
            ScanPlotManualMaxYCheckBox = new CheckBox();
            ScanListView = new ListView();
            ExpomRf4DeviceGroupBox = new GroupBox();
            SerialStatusLabel = new Label();
            UpdateRecommendation = new Label();
            DeviceSettingsButton = new Button();
            SyncButton = new Button();
            DeviceTimeDeviationLabel = new Label();
            DeviceTimeOutOfSyncLabel = new Label();
            DeviceInfoLabel = new Label();
            DeviceInfoTitelLabel = new Label();
            EnterDeviceIdTextBox = new TextBox();
            SearchDeviceCircularProgressBar = new CircularProgressBar.CircularProgressBar();
            GetPukButton = new Button();
            RefreshButton = new Button();
            ConnectButton = new Button();
            ComDevicesComboBox = new ComboBox();
            SoftwareNameLabel = new Label();
            ReleaseLabel = new Label();
            AboutLabel = new Label();
            LogoPictureBox = new PictureBox();
            MeasurementDataGroupBox = new GroupBox();
            MeasurementDataBottomButtonsLayoutPanel = new TableLayoutPanel();
            AddToPlotButton = new Button();
            ClearListButton = new Button();
            SaveKmlButton = new Button();
            SaveToCsvButton = new Button();
            MeasurementDataTopButtonsLayoutPanel = new TableLayoutPanel();
            DeviceDataManagerButton = new Button();
            LoadFromDriveButton = new Button();
            LoadedDataSetsListView = new ListView();
            DeveloperModeMenuStrip = new MenuStrip();
            DeveloperModeToolStripMenuItem = new ToolStripMenuItem();
            CalibrationManagerToolStripMenuItem = new ToolStripMenuItem();
            ErrorLogToolStripMenuItem = new ToolStripMenuItem();
            LongTermRecorderToolStripMenuItem = new ToolStripMenuItem();
            DeveloperModeMenuStripSeparator = new ToolStripSeparator();
            LeaveDeveloperModeToolStripMenuItem = new ToolStripMenuItem();
            ChartsAreaTabControl.SuspendLayout();
            TimeLinePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)TimeSelectionInfoTab).BeginInit();
            ((System.ComponentModel.ISupportInitialize)TimePlotManualMaxYInfoTab).BeginInit();
            ((System.ComponentModel.ISupportInitialize)TimePlotShowTotalsInfoTab).BeginInit();
            ((System.ComponentModel.ISupportInitialize)TimePlotManualMaxYNumericUpDown).BeginInit();
            SpectrumScansPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ScanPlotManualMaxYInfoTab).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ScanPlotManualMaxYNumericUpDown).BeginInit();
            ExpomRf4DeviceGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)LogoPictureBox).BeginInit();
            MeasurementDataGroupBox.SuspendLayout();
            MeasurementDataBottomButtonsLayoutPanel.SuspendLayout();
            MeasurementDataTopButtonsLayoutPanel.SuspendLayout();
            DeveloperModeMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // ChartsAreaTabControl
            // 
            ChartsAreaTabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ChartsAreaTabControl.Controls.Add(TimeLinePage);
            ChartsAreaTabControl.Controls.Add(SpectrumScansPage);
            ChartsAreaTabControl.Location = new Point(12, 281);
            ChartsAreaTabControl.Name = "ChartsAreaTabControl";
            ChartsAreaTabControl.SelectedIndex = 0;
            ChartsAreaTabControl.Size = new Size(1351, 526);
            ChartsAreaTabControl.TabIndex = 0;
            ChartsAreaTabControl.SelectedIndexChanged += new EventHandler(ChartsAreaTabControl_SelectedIndexChanged);
            // 
            // TimeLinePage
            // 
            TimeLinePage.Controls.Add(TimeSelectionInfoTab);
            TimeLinePage.Controls.Add(TimePlotManualMaxYInfoTab);
            TimeLinePage.Controls.Add(TimePlotShowTotalsInfoTab);
            TimeLinePage.Controls.Add(TimePlotRawDataWarningLabel);
            TimeLinePage.Controls.Add(TimePlotIntervalLengthWarningLabel);
            TimeLinePage.Controls.Add(TimePlotCartesianChart);
            TimeLinePage.Controls.Add(TimePlotHScrollBar);
            TimeLinePage.Controls.Add(TimePlotManualTimeSelectionStopLabel);
            TimeLinePage.Controls.Add(TimePlotManualTimeSelectionStartLabel);
            TimeLinePage.Controls.Add(TimePlotManualTimeSelectionCheckBox);
            TimeLinePage.Controls.Add(TimeSelectionStopTimePicker);
            TimeLinePage.Controls.Add(TimeSelectionStartDatePicker);
            TimeLinePage.Controls.Add(TimeSelectionStartTimePicker);
            TimeLinePage.Controls.Add(TimeSelectionStopDatePicker);
            TimeLinePage.Controls.Add(TimePlotManualMaxYNumericUpDown);
            TimeLinePage.Controls.Add(TimePlotManualMaxYCheckBox);
            TimeLinePage.Controls.Add(TimePlotFrequencyListView);
            TimeLinePage.Controls.Add(TimePlotPrintReportButton);
            TimeLinePage.Controls.Add(TimePlotShowTotalSelectedCheckBox);
            TimeLinePage.Controls.Add(TimePlotShowTotalCheckBox);
            TimeLinePage.Controls.Add(TimePlotDisplayQualityLabel);
            TimeLinePage.Controls.Add(TimePlotDisplayQualityComboBox);
            TimeLinePage.Controls.Add(TimePlotResetButton);
            TimeLinePage.Controls.Add(TimePlotDataTypeSelector);
            TimeLinePage.Controls.Add(TimePlotDataTypeLabel);
            TimeLinePage.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            TimeLinePage.Location = new Point(4, 24);
            TimeLinePage.Name = "TimeLinePage";
            TimeLinePage.Padding = new Padding(3);
            TimeLinePage.Size = new Size(1343, 498);
            TimeLinePage.TabIndex = 0;
            TimeLinePage.Text = "Time Line";
            TimeLinePage.UseVisualStyleBackColor = true;
            // 
            // TimeSelectionInfoTab
            // 
            TimeSelectionInfoTab.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimeSelectionInfoTab.BackgroundImageLayout = ImageLayout.None;
            TimeSelectionInfoTab.Cursor = Cursors.Help;
            TimeSelectionInfoTab.Image = (Image)resources.GetObject("TimeSelectionInfoTab.Image");
            TimeSelectionInfoTab.InitialImage = (Image)resources.GetObject("TimeSelectionInfoTab.InitialImage");
            TimeSelectionInfoTab.Location = new Point(1316, 398);
            TimeSelectionInfoTab.Name = "TimeSelectionInfoTab";
            TimeSelectionInfoTab.Size = new Size(21, 19);
            TimeSelectionInfoTab.SizeMode = PictureBoxSizeMode.StretchImage;
            TimeSelectionInfoTab.TabIndex = 212;
            TimeSelectionInfoTab.TabStop = false;
            // 
            // TimePlotManualMaxYInfoTab
            // 
            TimePlotManualMaxYInfoTab.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimePlotManualMaxYInfoTab.BackgroundImageLayout = ImageLayout.None;
            TimePlotManualMaxYInfoTab.Cursor = Cursors.Help;
            TimePlotManualMaxYInfoTab.Image = (Image)resources.GetObject("TimePlotManualMaxYInfoTab.Image");
            TimePlotManualMaxYInfoTab.InitialImage = (Image)resources.GetObject("TimePlotManualMaxYInfoTab.InitialImage");
            TimePlotManualMaxYInfoTab.Location = new Point(1185, 371);
            TimePlotManualMaxYInfoTab.Name = "TimePlotManualMaxYInfoTab";
            TimePlotManualMaxYInfoTab.Size = new Size(21, 19);
            TimePlotManualMaxYInfoTab.SizeMode = PictureBoxSizeMode.StretchImage;
            TimePlotManualMaxYInfoTab.TabIndex = 211;
            TimePlotManualMaxYInfoTab.TabStop = false;
            // 
            // TimePlotShowTotalsInfoTab
            // 
            TimePlotShowTotalsInfoTab.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimePlotShowTotalsInfoTab.BackgroundImageLayout = ImageLayout.None;
            TimePlotShowTotalsInfoTab.Cursor = Cursors.Help;
            TimePlotShowTotalsInfoTab.Image = (Image)resources.GetObject("TimePlotShowTotalsInfoTab.Image");
            TimePlotShowTotalsInfoTab.InitialImage = (Image)resources.GetObject("TimePlotShowTotalsInfoTab.InitialImage");
            TimePlotShowTotalsInfoTab.Location = new Point(1226, 345);
            TimePlotShowTotalsInfoTab.Name = "TimePlotShowTotalsInfoTab";
            TimePlotShowTotalsInfoTab.Size = new Size(21, 19);
            TimePlotShowTotalsInfoTab.SizeMode = PictureBoxSizeMode.StretchImage;
            TimePlotShowTotalsInfoTab.TabIndex = 210;
            TimePlotShowTotalsInfoTab.TabStop = false;
            // 
            // TimePlotRawDataWarningLabel
            // 
            TimePlotRawDataWarningLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimePlotRawDataWarningLabel.BackColor = Color.Red;
            TimePlotRawDataWarningLabel.BorderStyle = BorderStyle.Fixed3D;
            TimePlotRawDataWarningLabel.Cursor = Cursors.Help;
            TimePlotRawDataWarningLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            TimePlotRawDataWarningLabel.Location = new Point(856, 9);
            TimePlotRawDataWarningLabel.Name = "TimePlotRawDataWarningLabel";
            TimePlotRawDataWarningLabel.Size = new Size(125, 22);
            TimePlotRawDataWarningLabel.TabIndex = 209;
            TimePlotRawDataWarningLabel.Text = "Raw data plotted!";
            TimePlotRawDataWarningLabel.TextAlign = ContentAlignment.MiddleCenter;
            TimePlotRawDataWarningLabel.Visible = false;
            // 
            // TimePlotIntervalLengthWarningLabel
            // 
            TimePlotIntervalLengthWarningLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimePlotIntervalLengthWarningLabel.BackColor = Color.Red;
            TimePlotIntervalLengthWarningLabel.BorderStyle = BorderStyle.Fixed3D;
            TimePlotIntervalLengthWarningLabel.Cursor = Cursors.Help;
            TimePlotIntervalLengthWarningLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            TimePlotIntervalLengthWarningLabel.Location = new Point(856, 35);
            TimePlotIntervalLengthWarningLabel.Name = "TimePlotIntervalLengthWarningLabel";
            TimePlotIntervalLengthWarningLabel.Size = new Size(125, 22);
            TimePlotIntervalLengthWarningLabel.TabIndex = 208;
            TimePlotIntervalLengthWarningLabel.Text = "Interval too long!";
            TimePlotIntervalLengthWarningLabel.TextAlign = ContentAlignment.MiddleCenter;
            TimePlotIntervalLengthWarningLabel.Visible = false;
            // 
            // TimePlotCartesianChart
            // 
            TimePlotCartesianChart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            TimePlotCartesianChart.Location = new Point(5, 6);
            TimePlotCartesianChart.Margin = new Padding(6);
            TimePlotCartesianChart.Name = "TimePlotCartesianChart";
            TimePlotCartesianChart.Size = new Size(986, 454);
            TimePlotCartesianChart.TabIndex = 207;
            TimePlotCartesianChart.Text = "cartesianChart1";
            // 
            // TimePlotHScrollBar
            // 
            TimePlotHScrollBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            TimePlotHScrollBar.Location = new Point(5, 472);
            TimePlotHScrollBar.Margin = new Padding(6);
            TimePlotHScrollBar.Name = "TimePlotHScrollBar";
            TimePlotHScrollBar.Size = new Size(986, 17);
            TimePlotHScrollBar.TabIndex = 206;
            // 
            // TimePlotManualTimeSelectionStopLabel
            // 
            TimePlotManualTimeSelectionStopLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimePlotManualTimeSelectionStopLabel.AutoSize = true;
            TimePlotManualTimeSelectionStopLabel.Enabled = false;
            TimePlotManualTimeSelectionStopLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            TimePlotManualTimeSelectionStopLabel.Location = new Point(1101, 430);
            TimePlotManualTimeSelectionStopLabel.Name = "TimePlotManualTimeSelectionStopLabel";
            TimePlotManualTimeSelectionStopLabel.Size = new Size(30, 15);
            TimePlotManualTimeSelectionStopLabel.TabIndex = 205;
            TimePlotManualTimeSelectionStopLabel.Text = "End:";
            // 
            // TimePlotManualTimeSelectionStartLabel
            // 
            TimePlotManualTimeSelectionStartLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimePlotManualTimeSelectionStartLabel.AutoSize = true;
            TimePlotManualTimeSelectionStartLabel.Enabled = false;
            TimePlotManualTimeSelectionStartLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            TimePlotManualTimeSelectionStartLabel.Location = new Point(1100, 406);
            TimePlotManualTimeSelectionStartLabel.Name = "TimePlotManualTimeSelectionStartLabel";
            TimePlotManualTimeSelectionStartLabel.Size = new Size(34, 15);
            TimePlotManualTimeSelectionStartLabel.TabIndex = 204;
            TimePlotManualTimeSelectionStartLabel.Text = "Start:";
            // 
            // TimePlotManualTimeSelectionCheckBox
            // 
            TimePlotManualTimeSelectionCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimePlotManualTimeSelectionCheckBox.AutoSize = true;
            TimePlotManualTimeSelectionCheckBox.Enabled = false;
            TimePlotManualTimeSelectionCheckBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            TimePlotManualTimeSelectionCheckBox.Location = new Point(1003, 406);
            TimePlotManualTimeSelectionCheckBox.Margin = new Padding(6);
            TimePlotManualTimeSelectionCheckBox.Name = "TimePlotManualTimeSelectionCheckBox";
            TimePlotManualTimeSelectionCheckBox.Size = new Size(95, 34);
            TimePlotManualTimeSelectionCheckBox.TabIndex = 203;
            TimePlotManualTimeSelectionCheckBox.Text = "Manual Time\r\nSelection";
            TimePlotManualTimeSelectionCheckBox.UseVisualStyleBackColor = true;
            // 
            // TimeSelectionStopTimePicker
            // 
            TimeSelectionStopTimePicker.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimeSelectionStopTimePicker.CustomFormat = "HH:mm:ss";
            TimeSelectionStopTimePicker.Enabled = false;
            TimeSelectionStopTimePicker.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            TimeSelectionStopTimePicker.Format = DateTimePickerFormat.Custom;
            TimeSelectionStopTimePicker.Location = new Point(1232, 427);
            TimeSelectionStopTimePicker.Margin = new Padding(4);
            TimeSelectionStopTimePicker.Name = "TimeSelectionStopTimePicker";
            TimeSelectionStopTimePicker.ShowUpDown = true;
            TimeSelectionStopTimePicker.Size = new Size(79, 22);
            TimeSelectionStopTimePicker.TabIndex = 202;
            TimeSelectionStopTimePicker.Value = new DateTime(2015, 1, 1, 0, 0, 0, 0);
            // 
            // TimeSelectionStartDatePicker
            // 
            TimeSelectionStartDatePicker.AllowDrop = true;
            TimeSelectionStartDatePicker.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimeSelectionStartDatePicker.Enabled = false;
            TimeSelectionStartDatePicker.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            TimeSelectionStartDatePicker.Format = DateTimePickerFormat.Short;
            TimeSelectionStartDatePicker.Location = new Point(1139, 403);
            TimeSelectionStartDatePicker.Margin = new Padding(4);
            TimeSelectionStartDatePicker.Name = "TimeSelectionStartDatePicker";
            TimeSelectionStartDatePicker.ShowUpDown = true;
            TimeSelectionStartDatePicker.Size = new Size(88, 22);
            TimeSelectionStartDatePicker.TabIndex = 199;
            TimeSelectionStartDatePicker.Value = new DateTime(2017, 1, 1, 0, 0, 0, 0);
            // 
            // TimeSelectionStartTimePicker
            // 
            TimeSelectionStartTimePicker.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimeSelectionStartTimePicker.CustomFormat = "HH:mm:ss";
            TimeSelectionStartTimePicker.Enabled = false;
            TimeSelectionStartTimePicker.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            TimeSelectionStartTimePicker.Format = DateTimePickerFormat.Custom;
            TimeSelectionStartTimePicker.Location = new Point(1232, 403);
            TimeSelectionStartTimePicker.Margin = new Padding(4);
            TimeSelectionStartTimePicker.Name = "TimeSelectionStartTimePicker";
            TimeSelectionStartTimePicker.ShowUpDown = true;
            TimeSelectionStartTimePicker.Size = new Size(79, 22);
            TimeSelectionStartTimePicker.TabIndex = 200;
            TimeSelectionStartTimePicker.Value = new DateTime(2015, 1, 1, 0, 0, 0, 0);
            // 
            // TimeSelectionStopDatePicker
            // 
            TimeSelectionStopDatePicker.AllowDrop = true;
            TimeSelectionStopDatePicker.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimeSelectionStopDatePicker.Enabled = false;
            TimeSelectionStopDatePicker.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            TimeSelectionStopDatePicker.Format = DateTimePickerFormat.Short;
            TimeSelectionStopDatePicker.Location = new Point(1139, 427);
            TimeSelectionStopDatePicker.Margin = new Padding(4);
            TimeSelectionStopDatePicker.Name = "TimeSelectionStopDatePicker";
            TimeSelectionStopDatePicker.ShowUpDown = true;
            TimeSelectionStopDatePicker.Size = new Size(88, 22);
            TimeSelectionStopDatePicker.TabIndex = 201;
            TimeSelectionStopDatePicker.Value = new DateTime(2017, 1, 1, 0, 0, 0, 0);
            // 
            // TimePlotManualMaxYNumericUpDown
            // 
            TimePlotManualMaxYNumericUpDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimePlotManualMaxYNumericUpDown.DecimalPlaces = 2;
            TimePlotManualMaxYNumericUpDown.Enabled = false;
            TimePlotManualMaxYNumericUpDown.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            TimePlotManualMaxYNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            TimePlotManualMaxYNumericUpDown.Location = new Point(1121, 376);
            TimePlotManualMaxYNumericUpDown.Margin = new Padding(6);
            TimePlotManualMaxYNumericUpDown.Maximum = new decimal(new int[] { 1215752192, 23, 0, 0 });
            TimePlotManualMaxYNumericUpDown.Name = "TimePlotManualMaxYNumericUpDown";
            TimePlotManualMaxYNumericUpDown.Size = new Size(60, 23);
            TimePlotManualMaxYNumericUpDown.TabIndex = 198;
            TimePlotManualMaxYNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // TimePlotManualMaxYCheckBox
            // 
            TimePlotManualMaxYCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimePlotManualMaxYCheckBox.AutoSize = true;
            TimePlotManualMaxYCheckBox.Enabled = false;
            TimePlotManualMaxYCheckBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            TimePlotManualMaxYCheckBox.Location = new Point(1003, 377);
            TimePlotManualMaxYCheckBox.Margin = new Padding(6);
            TimePlotManualMaxYCheckBox.Name = "TimePlotManualMaxYCheckBox";
            TimePlotManualMaxYCheckBox.Size = new Size(107, 19);
            TimePlotManualMaxYCheckBox.TabIndex = 197;
            TimePlotManualMaxYCheckBox.Text = "Manual Max-Y:";
            TimePlotManualMaxYCheckBox.UseVisualStyleBackColor = true;
            // 
            // TimePlotFrequencyListView
            // 
            TimePlotFrequencyListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            TimePlotFrequencyListView.Columns.AddRange(new ColumnHeader[] { TimePlotListViewIndexHeader, TimePlotListViewNameHeader, TimePlotListViewFrequencyHeader });
            TimePlotFrequencyListView.Enabled = false;
            TimePlotFrequencyListView.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            TimePlotFrequencyListView.FullRowSelect = true;
            TimePlotFrequencyListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            TimePlotFrequencyListView.HideSelection = false;
            TimePlotFrequencyListView.Location = new Point(1003, 9);
            TimePlotFrequencyListView.Margin = new Padding(6);
            TimePlotFrequencyListView.Name = "TimePlotFrequencyListView";
            TimePlotFrequencyListView.Size = new Size(331, 302);
            TimePlotFrequencyListView.TabIndex = 196;
            TimePlotFrequencyListView.UseCompatibleStateImageBehavior = false;
            TimePlotFrequencyListView.View = View.Details;
            // 
            // TimePlotListViewIndexHeader
            // 
            TimePlotListViewIndexHeader.Text = "#";
            TimePlotListViewIndexHeader.Width = 25;
            // 
            // TimePlotListViewNameHeader
            // 
            TimePlotListViewNameHeader.Text = "Band Name";
            TimePlotListViewNameHeader.Width = 100;
            // 
            // TimePlotListViewFrequencyHeader
            // 
            TimePlotListViewFrequencyHeader.Text = "Frequency [MHz]";
            TimePlotListViewFrequencyHeader.Width = 148;
            // 
            // TimePlotPrintReportButton
            // 
            TimePlotPrintReportButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimePlotPrintReportButton.Enabled = false;
            TimePlotPrintReportButton.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            TimePlotPrintReportButton.Location = new Point(1154, 458);
            TimePlotPrintReportButton.Margin = new Padding(6);
            TimePlotPrintReportButton.Name = "TimePlotPrintReportButton";
            TimePlotPrintReportButton.Size = new Size(180, 31);
            TimePlotPrintReportButton.TabIndex = 195;
            TimePlotPrintReportButton.Text = "Print Report";
            TimePlotPrintReportButton.UseVisualStyleBackColor = true;
            TimePlotPrintReportButton.Visible = false;
            // 
            // TimePlotShowTotalSelectedCheckBox
            // 
            TimePlotShowTotalSelectedCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimePlotShowTotalSelectedCheckBox.AutoSize = true;
            TimePlotShowTotalSelectedCheckBox.Enabled = false;
            TimePlotShowTotalSelectedCheckBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            TimePlotShowTotalSelectedCheckBox.Location = new Point(1094, 350);
            TimePlotShowTotalSelectedCheckBox.Margin = new Padding(6);
            TimePlotShowTotalSelectedCheckBox.Name = "TimePlotShowTotalSelectedCheckBox";
            TimePlotShowTotalSelectedCheckBox.Size = new Size(138, 19);
            TimePlotShowTotalSelectedCheckBox.TabIndex = 194;
            TimePlotShowTotalSelectedCheckBox.Text = "Show Total (Selected)";
            TimePlotShowTotalSelectedCheckBox.UseVisualStyleBackColor = true;
            // 
            // TimePlotShowTotalCheckBox
            // 
            TimePlotShowTotalCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimePlotShowTotalCheckBox.AutoSize = true;
            TimePlotShowTotalCheckBox.Enabled = false;
            TimePlotShowTotalCheckBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            TimePlotShowTotalCheckBox.Location = new Point(1003, 350);
            TimePlotShowTotalCheckBox.Margin = new Padding(6);
            TimePlotShowTotalCheckBox.Name = "TimePlotShowTotalCheckBox";
            TimePlotShowTotalCheckBox.Size = new Size(83, 19);
            TimePlotShowTotalCheckBox.TabIndex = 193;
            TimePlotShowTotalCheckBox.Text = "Show Total";
            TimePlotShowTotalCheckBox.UseVisualStyleBackColor = true;
            // 
            // TimePlotDisplayQualityLabel
            // 
            TimePlotDisplayQualityLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimePlotDisplayQualityLabel.AutoSize = true;
            TimePlotDisplayQualityLabel.Enabled = false;
            TimePlotDisplayQualityLabel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            TimePlotDisplayQualityLabel.Location = new Point(1178, 323);
            TimePlotDisplayQualityLabel.Margin = new Padding(6);
            TimePlotDisplayQualityLabel.Name = "TimePlotDisplayQualityLabel";
            TimePlotDisplayQualityLabel.Size = new Size(69, 15);
            TimePlotDisplayQualityLabel.TabIndex = 192;
            TimePlotDisplayQualityLabel.Text = "Resolution:";
            // 
            // TimePlotDisplayQualityComboBox
            // 
            TimePlotDisplayQualityComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimePlotDisplayQualityComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            TimePlotDisplayQualityComboBox.Enabled = false;
            TimePlotDisplayQualityComboBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            TimePlotDisplayQualityComboBox.FormattingEnabled = true;
            TimePlotDisplayQualityComboBox.Items.AddRange(new object[] { "Low", "Medium", "High", "Highest" });
            TimePlotDisplayQualityComboBox.Location = new Point(1254, 319);
            TimePlotDisplayQualityComboBox.Margin = new Padding(6);
            TimePlotDisplayQualityComboBox.Name = "TimePlotDisplayQualityComboBox";
            TimePlotDisplayQualityComboBox.Size = new Size(80, 23);
            TimePlotDisplayQualityComboBox.TabIndex = 191;
            // 
            // TimePlotResetButton
            // 
            TimePlotResetButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimePlotResetButton.Enabled = false;
            TimePlotResetButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            TimePlotResetButton.Location = new Point(1003, 458);
            TimePlotResetButton.Margin = new Padding(6);
            TimePlotResetButton.Name = "TimePlotResetButton";
            TimePlotResetButton.Size = new Size(139, 31);
            TimePlotResetButton.TabIndex = 190;
            TimePlotResetButton.Text = "Reset Plot";
            TimePlotResetButton.UseVisualStyleBackColor = true;
            // 
            // TimePlotDataTypeSelector
            // 
            TimePlotDataTypeSelector.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimePlotDataTypeSelector.AutoCompleteCustomSource.AddRange(new string[] { "0 dB", "ATT 21 dB", "ATT 42 dB", "LNA" });
            TimePlotDataTypeSelector.DropDownStyle = ComboBoxStyle.DropDownList;
            TimePlotDataTypeSelector.Enabled = false;
            TimePlotDataTypeSelector.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            TimePlotDataTypeSelector.FormattingEnabled = true;
            TimePlotDataTypeSelector.ImeMode = ImeMode.NoControl;
            TimePlotDataTypeSelector.Items.AddRange(new object[] { "RMS Values", "Peak Values", "6min Average" });
            TimePlotDataTypeSelector.Location = new Point(1058, 319);
            TimePlotDataTypeSelector.Margin = new Padding(6);
            TimePlotDataTypeSelector.Name = "TimePlotDataTypeSelector";
            TimePlotDataTypeSelector.Size = new Size(108, 23);
            TimePlotDataTypeSelector.TabIndex = 189;
            // 
            // TimePlotDataTypeLabel
            // 
            TimePlotDataTypeLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TimePlotDataTypeLabel.AutoSize = true;
            TimePlotDataTypeLabel.Enabled = false;
            TimePlotDataTypeLabel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            TimePlotDataTypeLabel.Location = new Point(1003, 323);
            TimePlotDataTypeLabel.Margin = new Padding(6);
            TimePlotDataTypeLabel.Name = "TimePlotDataTypeLabel";
            TimePlotDataTypeLabel.Size = new Size(49, 15);
            TimePlotDataTypeLabel.TabIndex = 188;
            TimePlotDataTypeLabel.Text = "Display:";
            // 
            // SpectrumScansPage
            // 
            SpectrumScansPage.Controls.Add(ScanPlotRawDataIndicatorLabel);
            SpectrumScansPage.Controls.Add(ScanPlotManualMaxYInfoTab);
            SpectrumScansPage.Controls.Add(ScanPlotRunScanButton);
            SpectrumScansPage.Controls.Add(ScanPlotBarChart);
            SpectrumScansPage.Controls.Add(ScanPlotHScrollBar);
            SpectrumScansPage.Controls.Add(ScanPlotDisplayTypeLabel);
            SpectrumScansPage.Controls.Add(ScanPlotDataTypeComboBox);
            SpectrumScansPage.Controls.Add(ScanPlotResetButton);
            SpectrumScansPage.Controls.Add(ScanPlotManualMaxYNumericUpDown);
            SpectrumScansPage.Controls.Add(ScanPlotManualMaxYCheckBox);
            SpectrumScansPage.Controls.Add(ScanListView);
            SpectrumScansPage.Location = new Point(4, 24);
            SpectrumScansPage.Name = "SpectrumScansPage";
            SpectrumScansPage.Padding = new Padding(3);
            SpectrumScansPage.Size = new Size(1343, 498);
            SpectrumScansPage.TabIndex = 1;
            SpectrumScansPage.Text = "Spectrum Scans";
            SpectrumScansPage.UseVisualStyleBackColor = true;
            // 
            // ScanPlotRawDataIndicatorLabel
            // 
            ScanPlotRawDataIndicatorLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ScanPlotRawDataIndicatorLabel.BackColor = Color.Red;
            ScanPlotRawDataIndicatorLabel.BorderStyle = BorderStyle.Fixed3D;
            ScanPlotRawDataIndicatorLabel.Cursor = Cursors.Help;
            ScanPlotRawDataIndicatorLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            ScanPlotRawDataIndicatorLabel.Location = new Point(897, 9);
            ScanPlotRawDataIndicatorLabel.Name = "ScanPlotRawDataIndicatorLabel";
            ScanPlotRawDataIndicatorLabel.Size = new Size(125, 22);
            ScanPlotRawDataIndicatorLabel.TabIndex = 210;
            ScanPlotRawDataIndicatorLabel.Text = "Raw data plotted!";
            ScanPlotRawDataIndicatorLabel.TextAlign = ContentAlignment.MiddleCenter;
            ScanPlotRawDataIndicatorLabel.Visible = false;
            // 
            // ScanPlotManualMaxYInfoTab
            // 
            ScanPlotManualMaxYInfoTab.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ScanPlotManualMaxYInfoTab.BackgroundImageLayout = ImageLayout.None;
            ScanPlotManualMaxYInfoTab.Image = Properties.Resources.question_mark_no_background;
            ScanPlotManualMaxYInfoTab.InitialImage = null;
            ScanPlotManualMaxYInfoTab.Location = new Point(1213, 429);
            ScanPlotManualMaxYInfoTab.Name = "ScanPlotManualMaxYInfoTab";
            ScanPlotManualMaxYInfoTab.Size = new Size(21, 19);
            ScanPlotManualMaxYInfoTab.SizeMode = PictureBoxSizeMode.StretchImage;
            ScanPlotManualMaxYInfoTab.TabIndex = 189;
            ScanPlotManualMaxYInfoTab.TabStop = false;
            ScanPlotManualMaxYInfoTab.MouseHover += new EventHandler(ScanPlotManualMaxYInfoTab_MouseHover);
            // 
            // ScanPlotRunScanButton
            // 
            ScanPlotRunScanButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ScanPlotRunScanButton.Enabled = false;
            ScanPlotRunScanButton.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            ScanPlotRunScanButton.Location = new Point(1034, 9);
            ScanPlotRunScanButton.Margin = new Padding(6);
            ScanPlotRunScanButton.Name = "ScanPlotRunScanButton";
            ScanPlotRunScanButton.Size = new Size(300, 30);
            ScanPlotRunScanButton.TabIndex = 9;
            ScanPlotRunScanButton.Text = "Run Scan";
            ScanPlotRunScanButton.UseVisualStyleBackColor = true;
            ScanPlotRunScanButton.Click += new EventHandler(ScanPlotRunScanButton_Click);
            // 
            // ScanPlotBarChart
            // 
            ScanPlotBarChart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ScanPlotBarChart.Location = new Point(5, 6);
            ScanPlotBarChart.Margin = new Padding(6);
            ScanPlotBarChart.Name = "ScanPlotBarChart";
            ScanPlotBarChart.Size = new Size(1013, 454);
            ScanPlotBarChart.TabIndex = 8;
            ScanPlotBarChart.Text = "cartesianChart1";
            // 
            // ScanPlotHScrollBar
            // 
            ScanPlotHScrollBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ScanPlotHScrollBar.Location = new Point(5, 472);
            ScanPlotHScrollBar.Margin = new Padding(6);
            ScanPlotHScrollBar.Name = "ScanPlotHScrollBar";
            ScanPlotHScrollBar.Size = new Size(1013, 17);
            ScanPlotHScrollBar.TabIndex = 7;
            // 
            // ScanPlotDisplayTypeLabel
            // 
            ScanPlotDisplayTypeLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ScanPlotDisplayTypeLabel.AutoSize = true;
            ScanPlotDisplayTypeLabel.Enabled = false;
            ScanPlotDisplayTypeLabel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            ScanPlotDisplayTypeLabel.Location = new Point(1031, 403);
            ScanPlotDisplayTypeLabel.Name = "ScanPlotDisplayTypeLabel";
            ScanPlotDisplayTypeLabel.Size = new Size(49, 15);
            ScanPlotDisplayTypeLabel.TabIndex = 6;
            ScanPlotDisplayTypeLabel.Text = "Display:";
            // 
            // ScanPlotDataTypeComboBox
            // 
            ScanPlotDataTypeComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ScanPlotDataTypeComboBox.Enabled = false;
            ScanPlotDataTypeComboBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            ScanPlotDataTypeComboBox.FormattingEnabled = true;
            ScanPlotDataTypeComboBox.Items.AddRange(new object[] { "RMS Values", "Peak Values" });
            ScanPlotDataTypeComboBox.Location = new Point(1089, 400);
            ScanPlotDataTypeComboBox.Margin = new Padding(6);
            ScanPlotDataTypeComboBox.Name = "ScanPlotDataTypeComboBox";
            ScanPlotDataTypeComboBox.Size = new Size(121, 23);
            ScanPlotDataTypeComboBox.TabIndex = 5;
            ScanPlotDataTypeComboBox.SelectedIndexChanged += new EventHandler(ScanPlotDisplayTypeComboBox_SelectedIndexChanged);
            // 
            // ScanPlotResetButton
            // 
            ScanPlotResetButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ScanPlotResetButton.Enabled = false;
            ScanPlotResetButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            ScanPlotResetButton.Location = new Point(1034, 466);
            ScanPlotResetButton.Margin = new Padding(6);
            ScanPlotResetButton.Name = "ScanPlotResetButton";
            ScanPlotResetButton.Size = new Size(88, 26);
            ScanPlotResetButton.TabIndex = 4;
            ScanPlotResetButton.Text = "Reset Plot";
            ScanPlotResetButton.UseVisualStyleBackColor = true;
            ScanPlotResetButton.Click += new EventHandler(ScanPlotResetButton_Click);
            // 
            // ScanPlotManualMaxYNumericUpDown
            // 
            ScanPlotManualMaxYNumericUpDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ScanPlotManualMaxYNumericUpDown.DecimalPlaces = 2;
            ScanPlotManualMaxYNumericUpDown.Enabled = false;
            ScanPlotManualMaxYNumericUpDown.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            ScanPlotManualMaxYNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            ScanPlotManualMaxYNumericUpDown.Location = new Point(1150, 434);
            ScanPlotManualMaxYNumericUpDown.Margin = new Padding(6);
            ScanPlotManualMaxYNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            ScanPlotManualMaxYNumericUpDown.Name = "ScanPlotManualMaxYNumericUpDown";
            ScanPlotManualMaxYNumericUpDown.Size = new Size(60, 23);
            ScanPlotManualMaxYNumericUpDown.TabIndex = 3;
            ScanPlotManualMaxYNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            ScanPlotManualMaxYNumericUpDown.ValueChanged += new EventHandler(ScanPlotManualMaxYNumericUpDown_ValueChanged);
            // 
            // ScanPlotManualMaxYCheckBox
            // 
            ScanPlotManualMaxYCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ScanPlotManualMaxYCheckBox.AutoSize = true;
            ScanPlotManualMaxYCheckBox.Enabled = false;
            ScanPlotManualMaxYCheckBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            ScanPlotManualMaxYCheckBox.Location = new Point(1034, 435);
            ScanPlotManualMaxYCheckBox.Margin = new Padding(6);
            ScanPlotManualMaxYCheckBox.Name = "ScanPlotManualMaxYCheckBox";
            ScanPlotManualMaxYCheckBox.Size = new Size(107, 19);
            ScanPlotManualMaxYCheckBox.TabIndex = 2;
            ScanPlotManualMaxYCheckBox.Text = "Manual Y-Max:";
            ScanPlotManualMaxYCheckBox.UseVisualStyleBackColor = true;
            ScanPlotManualMaxYCheckBox.CheckedChanged += new EventHandler(ScanPlotManualMaxYCheckBox_CheckedChanged);
            // 
            // ScanListView
            // 
            ScanListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            ScanListView.Enabled = false;
            ScanListView.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            ScanListView.HideSelection = false;
            ScanListView.Location = new Point(1034, 51);
            ScanListView.Margin = new Padding(6);
            ScanListView.Name = "ScanListView";
            ScanListView.Size = new Size(300, 337);
            ScanListView.TabIndex = 1;
            ScanListView.UseCompatibleStateImageBehavior = false;
            ScanListView.SelectedIndexChanged += new EventHandler(ScanListView_SelectedIndexChanged);
            // 
            // ExpomRf4DeviceGroupBox
            // 
            ExpomRf4DeviceGroupBox.Controls.Add(SerialStatusLabel);
            ExpomRf4DeviceGroupBox.Controls.Add(UpdateRecommendation);
            ExpomRf4DeviceGroupBox.Controls.Add(DeviceSettingsButton);
            ExpomRf4DeviceGroupBox.Controls.Add(SyncButton);
            ExpomRf4DeviceGroupBox.Controls.Add(DeviceTimeDeviationLabel);
            ExpomRf4DeviceGroupBox.Controls.Add(DeviceTimeOutOfSyncLabel);
            ExpomRf4DeviceGroupBox.Controls.Add(DeviceInfoLabel);
            ExpomRf4DeviceGroupBox.Controls.Add(DeviceInfoTitelLabel);
            ExpomRf4DeviceGroupBox.Controls.Add(EnterDeviceIdTextBox);
            ExpomRf4DeviceGroupBox.Controls.Add(SearchDeviceCircularProgressBar);
            ExpomRf4DeviceGroupBox.Controls.Add(GetPukButton);
            ExpomRf4DeviceGroupBox.Controls.Add(RefreshButton);
            ExpomRf4DeviceGroupBox.Controls.Add(ConnectButton);
            ExpomRf4DeviceGroupBox.Controls.Add(ComDevicesComboBox);
            ExpomRf4DeviceGroupBox.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point);
            ExpomRf4DeviceGroupBox.Location = new Point(12, 12);
            ExpomRf4DeviceGroupBox.Margin = new Padding(4);
            ExpomRf4DeviceGroupBox.Name = "ExpomRf4DeviceGroupBox";
            ExpomRf4DeviceGroupBox.Size = new Size(496, 260);
            ExpomRf4DeviceGroupBox.TabIndex = 1;
            ExpomRf4DeviceGroupBox.TabStop = false;
            ExpomRf4DeviceGroupBox.Text = "ExpoM RF4 Device";
            // 
            // SerialStatusLabel
            // 
            SerialStatusLabel.AutoSize = true;
            SerialStatusLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            SerialStatusLabel.Location = new Point(110, 72);
            SerialStatusLabel.Name = "SerialStatusLabel";
            SerialStatusLabel.Size = new Size(0, 15);
            SerialStatusLabel.TabIndex = 107;
            // 
            // UpdateRecommendation
            // 
            UpdateRecommendation.AutoSize = true;
            UpdateRecommendation.Enabled = false;
            UpdateRecommendation.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            UpdateRecommendation.ForeColor = Color.FromArgb(192, 0, 0);
            UpdateRecommendation.Location = new Point(34, 220);
            UpdateRecommendation.Margin = new Padding(0);
            UpdateRecommendation.Name = "UpdateRecommendation";
            UpdateRecommendation.Size = new Size(292, 30);
            UpdateRecommendation.TabIndex = 105;
            UpdateRecommendation.Text = "Certain new features seem not accessible. \r\nDownload a newer firmware version from our website.";
            UpdateRecommendation.Visible = false;
            // 
            // DeviceSettingsButton
            // 
            DeviceSettingsButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            DeviceSettingsButton.Location = new Point(332, 222);
            DeviceSettingsButton.Margin = new Padding(6);
            DeviceSettingsButton.MaximumSize = new Size(178, 28);
            DeviceSettingsButton.Name = "DeviceSettingsButton";
            DeviceSettingsButton.Size = new Size(155, 28);
            DeviceSettingsButton.TabIndex = 106;
            DeviceSettingsButton.Text = "Device Settings";
            DeviceSettingsButton.UseVisualStyleBackColor = true;
            DeviceSettingsButton.Click += new EventHandler(DeviceSettingsButton_Click);
            // 
            // SyncButton
            // 
            SyncButton.Enabled = false;
            SyncButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            SyncButton.Location = new Point(435, 147);
            SyncButton.Margin = new Padding(6);
            SyncButton.Name = "SyncButton";
            SyncButton.Size = new Size(52, 28);
            SyncButton.TabIndex = 43;
            SyncButton.Text = "Sync";
            SyncButton.UseVisualStyleBackColor = true;
            SyncButton.Visible = false;
            SyncButton.Click += new EventHandler(SyncButton_Click);
            // 
            // DeviceTimeDeviationLabel
            // 
            DeviceTimeDeviationLabel.AutoSize = true;
            DeviceTimeDeviationLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            DeviceTimeDeviationLabel.ForeColor = Color.FromArgb(192, 0, 0);
            DeviceTimeDeviationLabel.Location = new Point(276, 163);
            DeviceTimeDeviationLabel.Margin = new Padding(4, 0, 4, 0);
            DeviceTimeDeviationLabel.Name = "DeviceTimeDeviationLabel";
            DeviceTimeDeviationLabel.Size = new Size(137, 15);
            DeviceTimeDeviationLabel.TabIndex = 42;
            DeviceTimeDeviationLabel.Text = "(Deviation > 10 minutes)";
            DeviceTimeDeviationLabel.Visible = false;
            // 
            // DeviceTimeOutOfSyncLabel
            // 
            DeviceTimeOutOfSyncLabel.AutoSize = true;
            DeviceTimeOutOfSyncLabel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            DeviceTimeOutOfSyncLabel.ForeColor = Color.FromArgb(192, 0, 0);
            DeviceTimeOutOfSyncLabel.Location = new Point(276, 147);
            DeviceTimeOutOfSyncLabel.Margin = new Padding(4, 0, 4, 0);
            DeviceTimeOutOfSyncLabel.Name = "DeviceTimeOutOfSyncLabel";
            DeviceTimeOutOfSyncLabel.Size = new Size(143, 15);
            DeviceTimeOutOfSyncLabel.TabIndex = 41;
            DeviceTimeOutOfSyncLabel.Text = "Device time out of sync!";
            DeviceTimeOutOfSyncLabel.Visible = false;
            // 
            // DeviceInfoLabel
            // 
            DeviceInfoLabel.AutoSize = true;
            DeviceInfoLabel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            DeviceInfoLabel.Location = new Point(369, 30);
            DeviceInfoLabel.Margin = new Padding(4, 0, 4, 0);
            DeviceInfoLabel.Name = "DeviceInfoLabel";
            DeviceInfoLabel.Size = new Size(28, 85);
            DeviceInfoLabel.TabIndex = 38;
            DeviceInfoLabel.Text = "n.a.\r\nn.a.\r\nn.a.\r\nn.a.\r\nn.a.";
            DeviceInfoLabel.Click += new EventHandler(DeviceInfoTitelLabel_Click);
            // 
            // DeviceInfoTitelLabel
            // 
            DeviceInfoTitelLabel.AutoSize = true;
            DeviceInfoTitelLabel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            DeviceInfoTitelLabel.Location = new Point(276, 30);
            DeviceInfoTitelLabel.Margin = new Padding(4, 0, 4, 0);
            DeviceInfoTitelLabel.Name = "DeviceInfoTitelLabel";
            DeviceInfoTitelLabel.RightToLeft = RightToLeft.No;
            DeviceInfoTitelLabel.Size = new Size(65, 85);
            DeviceInfoTitelLabel.TabIndex = 39;
            DeviceInfoTitelLabel.Text = "Device ID:\r\nGPS:\r\nWiFi:\r\nSamples:\r\nBattery:";
            // 
            // EnterDeviceIdTextBox
            // 
            EnterDeviceIdTextBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            EnterDeviceIdTextBox.ForeColor = SystemColors.InfoText;
            EnterDeviceIdTextBox.Location = new Point(113, 150);
            EnterDeviceIdTextBox.Margin = new Padding(6);
            EnterDeviceIdTextBox.Name = "EnterDeviceIdTextBox";
            EnterDeviceIdTextBox.Size = new Size(117, 23);
            EnterDeviceIdTextBox.TabIndex = 10;
            EnterDeviceIdTextBox.Text = "Enter Device ID";
            EnterDeviceIdTextBox.Visible = false;
            // 
            // SearchDeviceCircularProgressBar
            // 
            SearchDeviceCircularProgressBar.AnimationFunction = WinFormAnimation.KnownAnimationFunctions.Liner;
            SearchDeviceCircularProgressBar.AnimationSpeed = 500;
            SearchDeviceCircularProgressBar.BackColor = Color.Transparent;
            SearchDeviceCircularProgressBar.Font = new Font("Segoe UI", 72F, FontStyle.Bold, GraphicsUnit.Point);
            SearchDeviceCircularProgressBar.ForeColor = Color.FromArgb(64, 64, 64);
            SearchDeviceCircularProgressBar.InnerColor = Color.Transparent;
            SearchDeviceCircularProgressBar.InnerMargin = 2;
            SearchDeviceCircularProgressBar.InnerWidth = -1;
            SearchDeviceCircularProgressBar.Location = new Point(172, 26);
            SearchDeviceCircularProgressBar.Margin = new Padding(4);
            SearchDeviceCircularProgressBar.MarqueeAnimationSpeed = 2000;
            SearchDeviceCircularProgressBar.Name = "SearchDeviceCircularProgressBar";
            SearchDeviceCircularProgressBar.OuterColor = Color.Gainsboro;
            SearchDeviceCircularProgressBar.OuterMargin = -3;
            SearchDeviceCircularProgressBar.OuterWidth = 3;
            SearchDeviceCircularProgressBar.ProgressColor = Color.FromArgb(192, 0, 0);
            SearchDeviceCircularProgressBar.ProgressWidth = 3;
            SearchDeviceCircularProgressBar.SecondaryFont = new Font("Segoe UI", 36F, FontStyle.Regular, GraphicsUnit.Point);
            SearchDeviceCircularProgressBar.Size = new Size(32, 31);
            SearchDeviceCircularProgressBar.StartAngle = 270;
            SearchDeviceCircularProgressBar.Style = ProgressBarStyle.Marquee;
            SearchDeviceCircularProgressBar.SubscriptColor = Color.FromArgb(166, 166, 166);
            SearchDeviceCircularProgressBar.SubscriptMargin = new Padding(10, -35, 0, 0);
            SearchDeviceCircularProgressBar.SubscriptText = ".23";
            SearchDeviceCircularProgressBar.SuperscriptColor = Color.FromArgb(166, 166, 166);
            SearchDeviceCircularProgressBar.SuperscriptMargin = new Padding(10, 35, 0, 0);
            SearchDeviceCircularProgressBar.SuperscriptText = "°C";
            SearchDeviceCircularProgressBar.TabIndex = 9;
            SearchDeviceCircularProgressBar.TextMargin = new Padding(8, 8, 0, 0);
            SearchDeviceCircularProgressBar.Value = 25;
            SearchDeviceCircularProgressBar.Visible = false;
            // 
            // GetPukButton
            // 
            GetPukButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            GetPukButton.Location = new Point(9, 147);
            GetPukButton.Margin = new Padding(6);
            GetPukButton.Name = "GetPukButton";
            GetPukButton.Size = new Size(92, 28);
            GetPukButton.TabIndex = 3;
            GetPukButton.Text = "Get PUK";
            GetPukButton.UseVisualStyleBackColor = true;
            GetPukButton.Visible = false;
            GetPukButton.Click += new EventHandler(GetPukButton_Click);
            // 
            // RefreshButton
            // 
            RefreshButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            RefreshButton.Location = new Point(9, 107);
            RefreshButton.Margin = new Padding(6);
            RefreshButton.Name = "RefreshButton";
            RefreshButton.Size = new Size(92, 28);
            RefreshButton.TabIndex = 2;
            RefreshButton.Text = "Refresh";
            RefreshButton.UseVisualStyleBackColor = true;
            RefreshButton.Click += new EventHandler(RefreshButton_Click);
            // 
            // ConnectButton
            // 
            ConnectButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            ConnectButton.Location = new Point(9, 67);
            ConnectButton.Margin = new Padding(6);
            ConnectButton.Name = "ConnectButton";
            ConnectButton.Size = new Size(92, 28);
            ConnectButton.TabIndex = 1;
            ConnectButton.Text = "Connect";
            ConnectButton.UseVisualStyleBackColor = true;
            ConnectButton.Click += new EventHandler(ConnectButton_Click);
            // 
            // ComDevicesComboBox
            // 
            ComDevicesComboBox.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            ComDevicesComboBox.FormattingEnabled = true;
            ComDevicesComboBox.Location = new Point(9, 30);
            ComDevicesComboBox.Margin = new Padding(6);
            ComDevicesComboBox.Name = "ComDevicesComboBox";
            ComDevicesComboBox.Size = new Size(152, 25);
            ComDevicesComboBox.TabIndex = 0;
            ComDevicesComboBox.SelectedIndexChanged += new EventHandler(ComDevicesCombobox_SelectedIndexChanged);
            // 
            // SoftwareNameLabel
            // 
            SoftwareNameLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            SoftwareNameLabel.AutoSize = true;
            SoftwareNameLabel.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point);
            SoftwareNameLabel.Location = new Point(1134, 12);
            SoftwareNameLabel.Name = "SoftwareNameLabel";
            SoftwareNameLabel.Size = new Size(191, 30);
            SoftwareNameLabel.TabIndex = 2;
            SoftwareNameLabel.Text = "ExpoM RF4 Utility";
            // 
            // ReleaseLabel
            // 
            ReleaseLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ReleaseLabel.AutoSize = true;
            ReleaseLabel.Location = new Point(1137, 47);
            ReleaseLabel.Name = "ReleaseLabel";
            ReleaseLabel.Size = new Size(82, 15);
            ReleaseLabel.TabIndex = 3;
            ReleaseLabel.Text = "Release 4.0.0.0";
            // 
            // AboutLabel
            // 
            AboutLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            AboutLabel.AutoSize = true;
            AboutLabel.Location = new Point(1137, 66);
            AboutLabel.Name = "AboutLabel";
            AboutLabel.Size = new Size(146, 15);
            AboutLabel.TabIndex = 4;
            AboutLabel.Text = "2023 ElleLix GmbH";
            // 
            // LogoPictureBox
            // 
            LogoPictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            LogoPictureBox.Image = Properties.Resources.logo_small;
            LogoPictureBox.Location = new Point(1140, 96);
            LogoPictureBox.Name = "LogoPictureBox";
            LogoPictureBox.Size = new Size(224, 114);
            LogoPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            LogoPictureBox.TabIndex = 5;
            LogoPictureBox.TabStop = false;
            LogoPictureBox.Click += new EventHandler(CompanyLogo_Click);
            LogoPictureBox.DragDrop += new DragEventHandler(CompanyLogo_DragDrop);
            LogoPictureBox.DragEnter += new DragEventHandler(CompanyLogo_DragEnter);
            // 
            // MeasurementDataGroupBox
            // 
            MeasurementDataGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            MeasurementDataGroupBox.Controls.Add(MeasurementDataBottomButtonsLayoutPanel);
            MeasurementDataGroupBox.Controls.Add(MeasurementDataTopButtonsLayoutPanel);
            MeasurementDataGroupBox.Controls.Add(LoadedDataSetsListView);
            MeasurementDataGroupBox.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point);
            MeasurementDataGroupBox.Location = new Point(518, 12);
            MeasurementDataGroupBox.Margin = new Padding(6, 6, 12, 6);
            MeasurementDataGroupBox.Name = "MeasurementDataGroupBox";
            MeasurementDataGroupBox.Size = new Size(601, 260);
            MeasurementDataGroupBox.TabIndex = 2;
            MeasurementDataGroupBox.TabStop = false;
            MeasurementDataGroupBox.Text = "Measurement Data";
            // 
            // MeasurementDataBottomButtonsLayoutPanel
            // 
            MeasurementDataBottomButtonsLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            MeasurementDataBottomButtonsLayoutPanel.ColumnCount = 2;
            MeasurementDataBottomButtonsLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            MeasurementDataBottomButtonsLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            MeasurementDataBottomButtonsLayoutPanel.Controls.Add(AddToPlotButton, 0, 0);
            MeasurementDataBottomButtonsLayoutPanel.Controls.Add(ClearListButton, 0, 1);
            MeasurementDataBottomButtonsLayoutPanel.Controls.Add(SaveKmlButton, 1, 1);
            MeasurementDataBottomButtonsLayoutPanel.Controls.Add(SaveToCsvButton, 1, 0);
            MeasurementDataBottomButtonsLayoutPanel.Location = new Point(9, 185);
            MeasurementDataBottomButtonsLayoutPanel.Margin = new Padding(6);
            MeasurementDataBottomButtonsLayoutPanel.Name = "MeasurementDataBottomButtonsLayoutPanel";
            MeasurementDataBottomButtonsLayoutPanel.RowCount = 2;
            MeasurementDataBottomButtonsLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            MeasurementDataBottomButtonsLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            MeasurementDataBottomButtonsLayoutPanel.Size = new Size(585, 65);
            MeasurementDataBottomButtonsLayoutPanel.TabIndex = 58;
            // 
            // AddToPlotButton
            // 
            AddToPlotButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            AddToPlotButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            AddToPlotButton.Location = new Point(0, 0);
            AddToPlotButton.Margin = new Padding(0, 0, 3, 3);
            AddToPlotButton.Name = "AddToPlotButton";
            AddToPlotButton.Size = new Size(289, 29);
            AddToPlotButton.TabIndex = 55;
            AddToPlotButton.Text = "Plot Selected Data";
            AddToPlotButton.UseVisualStyleBackColor = true;
            AddToPlotButton.Click += new EventHandler(AddToPlotButton_Click);
            // 
            // ClearListButton
            // 
            ClearListButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ClearListButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            ClearListButton.Location = new Point(0, 35);
            ClearListButton.Margin = new Padding(0, 3, 3, 0);
            ClearListButton.Name = "ClearListButton";
            ClearListButton.Size = new Size(289, 30);
            ClearListButton.TabIndex = 53;
            ClearListButton.Text = "Clear List";
            ClearListButton.UseVisualStyleBackColor = true;
            ClearListButton.Click += new EventHandler(ClearListButton_Click);
            // 
            // SaveKmlButton
            // 
            SaveKmlButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            SaveKmlButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            SaveKmlButton.Location = new Point(295, 35);
            SaveKmlButton.Margin = new Padding(3, 3, 0, 0);
            SaveKmlButton.Name = "SaveKmlButton";
            SaveKmlButton.Size = new Size(290, 30);
            SaveKmlButton.TabIndex = 54;
            SaveKmlButton.Text = "Save to KML";
            SaveKmlButton.UseVisualStyleBackColor = true;
            SaveKmlButton.Click += new EventHandler(SaveKmlButton_Click);
            // 
            // SaveToCsvButton
            // 
            SaveToCsvButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            SaveToCsvButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            SaveToCsvButton.Location = new Point(295, 0);
            SaveToCsvButton.Margin = new Padding(3, 0, 0, 3);
            SaveToCsvButton.Name = "SaveToCsvButton";
            SaveToCsvButton.Size = new Size(290, 29);
            SaveToCsvButton.TabIndex = 56;
            SaveToCsvButton.Text = "Save to CSV";
            SaveToCsvButton.UseVisualStyleBackColor = true;
            SaveToCsvButton.Click += new EventHandler(SaveCsvButton_Click);
            // 
            // MeasurementDataTopButtonsLayoutPanel
            // 
            MeasurementDataTopButtonsLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            MeasurementDataTopButtonsLayoutPanel.ColumnCount = 2;
            MeasurementDataTopButtonsLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            MeasurementDataTopButtonsLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            MeasurementDataTopButtonsLayoutPanel.Controls.Add(DeviceDataManagerButton, 0, 0);
            MeasurementDataTopButtonsLayoutPanel.Controls.Add(LoadFromDriveButton, 1, 0);
            MeasurementDataTopButtonsLayoutPanel.Location = new Point(9, 23);
            MeasurementDataTopButtonsLayoutPanel.Margin = new Padding(6);
            MeasurementDataTopButtonsLayoutPanel.Name = "MeasurementDataTopButtonsLayoutPanel";
            MeasurementDataTopButtonsLayoutPanel.RowCount = 1;
            MeasurementDataTopButtonsLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            MeasurementDataTopButtonsLayoutPanel.Size = new Size(585, 29);
            MeasurementDataTopButtonsLayoutPanel.TabIndex = 57;
            // 
            // DeviceDataManagerButton
            // 
            DeviceDataManagerButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            DeviceDataManagerButton.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point);
            DeviceDataManagerButton.Location = new Point(0, 0);
            DeviceDataManagerButton.Margin = new Padding(0, 0, 3, 0);
            DeviceDataManagerButton.Name = "DeviceDataManagerButton";
            DeviceDataManagerButton.Size = new Size(289, 29);
            DeviceDataManagerButton.TabIndex = 0;
            DeviceDataManagerButton.Text = "Device Data Manager";
            DeviceDataManagerButton.UseVisualStyleBackColor = true;
            DeviceDataManagerButton.Click += new EventHandler(DeviceDataManagerButton_Click);
            // 
            // LoadFromDriveButton
            // 
            LoadFromDriveButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            LoadFromDriveButton.Location = new Point(295, 0);
            LoadFromDriveButton.Margin = new Padding(3, 0, 0, 0);
            LoadFromDriveButton.Name = "LoadFromDriveButton";
            LoadFromDriveButton.Size = new Size(290, 29);
            LoadFromDriveButton.TabIndex = 1;
            LoadFromDriveButton.Text = "Load Data From File";
            LoadFromDriveButton.UseVisualStyleBackColor = true;
            LoadFromDriveButton.Click += new EventHandler(LoadFromDriveButton_Click);
            // 
            // LoadedDataSetsListView
            // 
            LoadedDataSetsListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            LoadedDataSetsListView.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            LoadedDataSetsListView.FullRowSelect = true;
            LoadedDataSetsListView.HideSelection = false;
            LoadedDataSetsListView.Location = new Point(9, 56);
            LoadedDataSetsListView.Margin = new Padding(6, 4, 4, 6);
            LoadedDataSetsListView.MultiSelect = false;
            LoadedDataSetsListView.Name = "LoadedDataSetsListView";
            LoadedDataSetsListView.Size = new Size(585, 127);
            LoadedDataSetsListView.TabIndex = 52;
            LoadedDataSetsListView.UseCompatibleStateImageBehavior = false;
            // 
            // DeveloperModeMenuStrip
            // 
            DeveloperModeMenuStrip.BackColor = Color.LightCoral;
            DeveloperModeMenuStrip.Items.AddRange(new ToolStripItem[] { DeveloperModeToolStripMenuItem });
            DeveloperModeMenuStrip.Location = new Point(0, 0);
            DeveloperModeMenuStrip.Name = "DeveloperModeMenuStrip";
            DeveloperModeMenuStrip.Size = new Size(1376, 25);
            DeveloperModeMenuStrip.TabIndex = 6;
            DeveloperModeMenuStrip.Text = "menuStrip1";
            DeveloperModeMenuStrip.Visible = false;
            // 
            // DeveloperModeToolStripMenuItem
            // 
            DeveloperModeToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { CalibrationManagerToolStripMenuItem, ErrorLogToolStripMenuItem, LongTermRecorderToolStripMenuItem, DeveloperModeMenuStripSeparator, LeaveDeveloperModeToolStripMenuItem });
            DeveloperModeToolStripMenuItem.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point);
            DeveloperModeToolStripMenuItem.Name = "DeveloperModeToolStripMenuItem";
            DeveloperModeToolStripMenuItem.Size = new Size(122, 21);
            DeveloperModeToolStripMenuItem.Text = "Developer Mode";
            // 
            // CalibrationManagerToolStripMenuItem
            // 
            CalibrationManagerToolStripMenuItem.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            CalibrationManagerToolStripMenuItem.Name = "CalibrationManagerToolStripMenuItem";
            CalibrationManagerToolStripMenuItem.Size = new Size(212, 22);
            CalibrationManagerToolStripMenuItem.Text = "Calibration Manager";
            CalibrationManagerToolStripMenuItem.Click += new EventHandler(CalManagerButton_Click);
            // 
            // ErrorLogToolStripMenuItem
            // 
            ErrorLogToolStripMenuItem.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            ErrorLogToolStripMenuItem.Name = "ErrorLogToolStripMenuItem";
            ErrorLogToolStripMenuItem.Size = new Size(212, 22);
            ErrorLogToolStripMenuItem.Text = "Error Log";
            ErrorLogToolStripMenuItem.Click += new EventHandler(ErrorLogButton_Click);
            // 
            // LongTermRecorderToolStripMenuItem
            // 
            LongTermRecorderToolStripMenuItem.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            LongTermRecorderToolStripMenuItem.Name = "LongTermRecorderToolStripMenuItem";
            LongTermRecorderToolStripMenuItem.Size = new Size(212, 22);
            LongTermRecorderToolStripMenuItem.Text = "Long-Term Recorder";
            LongTermRecorderToolStripMenuItem.Click += new EventHandler(LongTermRecordingButton_Click);
            // 
            // DeveloperModeMenuStripSeparator
            // 
            DeveloperModeMenuStripSeparator.Name = "DeveloperModeMenuStripSeparator";
            DeveloperModeMenuStripSeparator.Size = new Size(209, 6);
            // 
            // LeaveDeveloperModeToolStripMenuItem
            // 
            LeaveDeveloperModeToolStripMenuItem.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            LeaveDeveloperModeToolStripMenuItem.Name = "LeaveDeveloperModeToolStripMenuItem";
            LeaveDeveloperModeToolStripMenuItem.Size = new Size(212, 22);
            LeaveDeveloperModeToolStripMenuItem.Text = "Leave Developer Mode";
            LeaveDeveloperModeToolStripMenuItem.Click += new EventHandler(LeaveDeveloperModeButton_Click);
            // 
            // MainWindow
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            AutoScrollMinSize = new Size(1350, 800);
            BackColor = Color.White;
            ClientSize = new Size(1376, 819);
            Controls.Add(DeveloperModeMenuStrip);
            Controls.Add(MeasurementDataGroupBox);
            Controls.Add(LogoPictureBox);
            Controls.Add(AboutLabel);
            Controls.Add(ReleaseLabel);
            Controls.Add(SoftwareNameLabel);
            Controls.Add(ExpomRf4DeviceGroupBox);
            Controls.Add(ChartsAreaTabControl);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MainMenuStrip = DeveloperModeMenuStrip;
            MinimumSize = new Size(800, 450);
            Name = "MainWindow";
            Text = "ExpoM-RF 4 Utility";
            FormClosing += new FormClosingEventHandler(MainWindowReplacement_FormClosing);
            Load += new EventHandler(MainWindowReplacement_Load);
            KeyDown += new KeyEventHandler(MainWindowReplacement_KeyDown);
            ChartsAreaTabControl.ResumeLayout(false);
            TimeLinePage.ResumeLayout(false);
            TimeLinePage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)TimeSelectionInfoTab).EndInit();
            ((System.ComponentModel.ISupportInitialize)TimePlotManualMaxYInfoTab).EndInit();
            ((System.ComponentModel.ISupportInitialize)TimePlotShowTotalsInfoTab).EndInit();
            ((System.ComponentModel.ISupportInitialize)TimePlotManualMaxYNumericUpDown).EndInit();
            SpectrumScansPage.ResumeLayout(false);
            SpectrumScansPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)ScanPlotManualMaxYInfoTab).EndInit();
            ((System.ComponentModel.ISupportInitialize)ScanPlotManualMaxYNumericUpDown).EndInit();
            ExpomRf4DeviceGroupBox.ResumeLayout(false);
            ExpomRf4DeviceGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)LogoPictureBox).EndInit();
            MeasurementDataGroupBox.ResumeLayout(false);
            MeasurementDataBottomButtonsLayoutPanel.ResumeLayout(false);
            MeasurementDataTopButtonsLayoutPanel.ResumeLayout(false);
            DeveloperModeMenuStrip.ResumeLayout(false);
            DeveloperModeMenuStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
