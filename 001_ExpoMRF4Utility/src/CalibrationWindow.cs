/*
 * Lets the user view, fetch and rewrite the calibration tables of a connected measuring device.
 * Tables read from the device and tables written from edited text both land in one shared
 * calibration data set, and each selection change redraws the text view from that set. Reading
 * goes through the packet handler as a request/response pair. Writing parses the text box, checks
 * the device ID, stores the table locally and then sends it. The text colour marks where the shown
 * content came from: green after a fetch, dark red after a write, black when only browsing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using EvteLin;
using SyriroGenericConfigurations;
using SyriroUtilities;

namespace ExpoMRF4Utility
{
    public class CalibrationWindow : Form
    {
        /// <summary>
        /// Same object the caller passed in; fetches parse into its tables in place and writes
        /// replace a table in it, so the caller's reference sees every change.
        /// </summary>
        private readonly CalibrationDataSet _calibrationDataSet;
        /// <summary>
        /// Exclusive upper bound for table IDs accepted by the fetch button; the selection box
        /// itself lists twelve entries.
        /// </summary>
        private readonly int _numberOfCalibrationTables;
        private readonly IExpomPacketHandler _packetHandler;
        private IContainer components;
        private Label TitelLabel;
        private RichTextBox MainTextBox;
        private Label CalibrationTableSelectionLabel;
        private ComboBox CalibrationTableSelectionComboBox;
        private Button WriteToExpomButton;
        private Label EntryLabel;
        private Label StatusLabel;
        private Button DownloadAllTablesButton;
        private Button DownloadCurrentTableButton;

        public CalibrationWindow(CalibrationDataSet calibrationDataSet, int numberOfCalibrationTables,
                                 IExpomPacketHandler packetHandler)
        {
            _calibrationDataSet = calibrationDataSet;
            _numberOfCalibrationTables = numberOfCalibrationTables;
            _packetHandler = packetHandler;
            InitializeComponent();
        }


        private void CalibrationWindow_Load(object sender, EventArgs e)
        {
            MainTextBox.AllowDrop = true;
            DownloadAllTablesButton.Enabled = false;
        }


        /// <summary>
        /// Renders a table as tab-separated text: four header lines, then a row of band frequencies
        /// each preceded by a tab, then one row per power level holding the level followed by that
        /// level's entry for every band. With 2 bands and 3 levels this gives 4 + 1 + 3 = 8 lines,
        /// each data row holding 3 values.
        /// </summary>
        private void UpdateMainTextBox(CalibrationTable calibrationTable)
        {
            var calibTableStringBuilder = new StringBuilder();

            calibTableStringBuilder.Append("Device ID:\t" + Convert.ToString(calibrationTable.DeviceId) + "\n");
            calibTableStringBuilder.Append("Band Width:\t" + calibrationTable.Bandwidth.Text + "\n");
            calibTableStringBuilder.Append("Preamp:\t" + calibrationTable.LnaEnabledState.Text + "\n");
            calibTableStringBuilder.Append("Type:\t" + calibrationTable.DataType.Text + "\n");

            for (var bandIndex = 0; bandIndex < calibrationTable.NumberOfBands; bandIndex++)
                calibTableStringBuilder.Append("\t" + calibrationTable.CalibrationFrequencies_kHz[bandIndex]);

            calibTableStringBuilder.Append("\n");

            for (var levelIndex = 0; levelIndex < calibrationTable.NumberOfPowerLevels; levelIndex++)
            {
                calibTableStringBuilder.Append(calibrationTable.PowerLevels_Vm[levelIndex]);

                // Entries is indexed band first and level second, so each row walks across all
                // bands at one fixed level.
                for (var bandIndex = 0; bandIndex < calibrationTable.NumberOfBands; bandIndex++)
                    calibTableStringBuilder.Append(
                        "\t" + calibrationTable.Entries[bandIndex, levelIndex]);
                calibTableStringBuilder.Append("\n");
            }

            MainTextBox.Text = calibTableStringBuilder.ToString();
        }


        /// <summary>
        /// The device ID check runs before anything is stored, so a table meant for another device
        /// changes neither the data set nor the device.
        /// </summary>
        private void WriteCalibrationTableTextToDevice(string text)
        {
            var calibrationDataHandler = new CalibrationDataHandler(_packetHandler,
                Configurations.CultureInfo);

            var newCalibrationTable = calibrationDataHandler.ExtractCalibrationTableFromText(text);

            if (newCalibrationTable.DeviceId != _calibrationDataSet.DeviceId)
                throw new Exception("ID of calibration table doesn't macht the device's ID.");

            // The table is stored locally before the send, so it stays in the data set even if the
            // send fails. A DisplayMessage_Exception is only shown; any other exception skips the
            // lines below and reaches StoreButton_Click.
            _calibrationDataSet.SaveToCalibrationDataSet(newCalibrationTable);

            try
            {
                calibrationDataHandler.DownloadCalibrationTableToDevice(newCalibrationTable);
            }
            catch (DisplayMessage_Exception exception)
            {
                MessageBox.Show(exception.Message);
            }

            // Changing the selection fires CalibTable_SelectedIndexChanged, which redraws from the
            // just-stored table and sets black text; dark red is applied afterwards so it wins. If
            // the index is unchanged the event does not fire and the typed text stays.
            CalibrationTableSelectionComboBox.SelectedIndex = newCalibrationTable.TableId;
            MainTextBox.ForeColor = Color.DarkRed;
        }


        /// <summary>
        /// Sends a request carrying the table ID and parses the reply into the table object at that
        /// index of the data set; the fetch button checks the ID against the table count before
        /// calling this.
        /// </summary>
        private void RequestCalibrationDataSetFromDevice(int tableId)
        {
            var requestPacket = new CalibrationDataRequest { tableID = tableId };
            var packet = _packetHandler.ConcatenatePacket(requestPacket);
            var responsePacket = _packetHandler.Request(PacketIds.RequestCalibrationData.Id, packet);

            _packetHandler.ParsePacket(responsePacket,
                _calibrationDataSet.CalibrationTables[tableId]);
        }


        private void DownloadCurrentTableButton_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen, so both ends of the range are checked
            // before the ID is used.
            if (CalibrationTableSelectionComboBox.SelectedIndex < 0
                || CalibrationTableSelectionComboBox.SelectedIndex >= _numberOfCalibrationTables)
            {
                MessageBox.Show("Selected invalid Table ID.");
                return;
            }
            var tableId = CalibrationTableSelectionComboBox.SelectedIndex;

            // Specific exceptions are caught before the general one; a timeout is reported as the
            // table not being installed on the device.
            try
            {
                RequestCalibrationDataSetFromDevice(tableId);
            }
            catch (IndexOutOfRangeException)
            {
                MessageBox.Show("Requested table ID (\"" + tableId + "\") is invalid!");
                return;
            }
            catch (TimeoutException exception)
            {
                MessageBox.Show("Requested table is not installed!" + exception.Message);
                return;
            }
            catch (Exception exception)
            {
                MessageBox.Show("Exception occurred while trying to read calibration data from the device: \n\n" +
                                exception.Message + "\n\nStack Trace:\n" + exception.StackTrace);
                return;
            }

            // Reached only when the fetch succeeded; green text marks content read straight from
            // the device.
            UpdateMainTextBox(_calibrationDataSet.CalibrationTables[tableId]);
            MainTextBox.ForeColor = Color.DarkGreen;
            Thread.Sleep(2);
            StatusLabel.Text = "OK";
        }


        private void CalibTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateMainTextBox(_calibrationDataSet.CalibrationTables[
                              CalibrationTableSelectionComboBox.SelectedIndex]);
            MainTextBox.ForeColor = Color.Black;
        }


        /// <summary>
        /// Catches every exception from the write, including the ID mismatch, and shows its message
        /// with the stack trace.
        /// </summary>
        private void StoreButton_Click(object sender, EventArgs e)
        {
            try
            {
                WriteCalibrationTableTextToDevice(MainTextBox.Text);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message + "\n\n" + exception.StackTrace);
            }
        }


        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true marks Escape as handled, so the form closes without passing the key
            // on.
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        public void DownloadAllTablesButton_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(CalibrationWindow));
            TitelLabel = new Label();
            MainTextBox = new RichTextBox();
            CalibrationTableSelectionLabel = new Label();
            CalibrationTableSelectionComboBox = new ComboBox();
            WriteToExpomButton = new Button();
            EntryLabel = new Label();
            StatusLabel = new Label();
            DownloadAllTablesButton = new Button();
            DownloadCurrentTableButton = new Button();
            SuspendLayout();
            // 
            // TitelLabel
            // 
            TitelLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TitelLabel.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point);
            TitelLabel.Location = new Point(240, 22);
            TitelLabel.Name = "TitelLabel";
            TitelLabel.Size = new Size(399, 32);
            TitelLabel.TabIndex = 0;
            TitelLabel.Text = "Calibration Manager";
            TitelLabel.TextAlign = ContentAlignment.TopCenter;
            // 
            // MainTextBox
            // 
            MainTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            MainTextBox.DetectUrls = false;
            MainTextBox.Font = new Font("Segoe UI", 6.75F, FontStyle.Regular, GraphicsUnit.Point);
            MainTextBox.Location = new Point(26, 57);
            MainTextBox.Name = "MainTextBox";
            MainTextBox.Size = new Size(826, 410);
            MainTextBox.TabIndex = 1;
            MainTextBox.Text = "";
            // 
            // CalibrationTableSelectionLabel
            // 
            CalibrationTableSelectionLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            CalibrationTableSelectionLabel.AutoSize = true;
            CalibrationTableSelectionLabel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            CalibrationTableSelectionLabel.Location = new Point(26, 478);
            CalibrationTableSelectionLabel.Name = "CalibrationTableSelectionLabel";
            CalibrationTableSelectionLabel.Size = new Size(72, 15);
            CalibrationTableSelectionLabel.TabIndex = 84;
            CalibrationTableSelectionLabel.Text = "Show table:";
            // 
            // CalibrationTableSelectionComboBox
            // 
            CalibrationTableSelectionComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            CalibrationTableSelectionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            CalibrationTableSelectionComboBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            CalibrationTableSelectionComboBox.FormattingEnabled = true;
            CalibrationTableSelectionComboBox.ImeMode = ImeMode.NoControl;
            CalibrationTableSelectionComboBox.Items.AddRange(new object[]
            {
                "BW: 35MHz, RMS, LNA off",
                "BW: 35MHz, PEAK, LNA off",
                "BW: 75MHz, RMS, LNA off",
                "BW: 75MHz, PEAK, LNA off",
                "BW: 100MHz, RMS, LNA off",
                "BW: 100MHz, PEAK, LNA off",
                "BW: 35MHz, RMS - LNA on",
                "BW: 35MHz, PEAK - LNA on",
                "BW: 75MHz, RMS - LNA on",
                "BW: 75MHz, PEAK - LNA on",
                "BW: 100MHz, RMS - LNA on",
                "BW: 100MHz,PEAK - LNA on"
            });
            CalibrationTableSelectionComboBox.Location = new Point(132, 478);
            CalibrationTableSelectionComboBox.Name = "CalibrationTableSelectionComboBox";
            CalibrationTableSelectionComboBox.Size = new Size(195, 23);
            CalibrationTableSelectionComboBox.TabIndex = 83;
            CalibrationTableSelectionComboBox.SelectedIndexChanged += CalibTable_SelectedIndexChanged;
            // 
            // WriteToExpomButton
            // 
            WriteToExpomButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            WriteToExpomButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            WriteToExpomButton.Location = new Point(616, 478);
            WriteToExpomButton.Name = "WriteToExpomButton";
            WriteToExpomButton.Size = new Size(244, 23);
            WriteToExpomButton.TabIndex = 86;
            WriteToExpomButton.Text = "Write current table to Exposimeter";
            WriteToExpomButton.UseVisualStyleBackColor = true;
            WriteToExpomButton.Click += StoreButton_Click;
            // 
            // EntryLabel
            // 
            EntryLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            EntryLabel.AutoSize = true;
            EntryLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            EntryLabel.Location = new Point(132, 511);
            EntryLabel.Name = "EntryLabel";
            EntryLabel.Size = new Size(34, 15);
            EntryLabel.TabIndex = 90;
            EntryLabel.Text = "Entry";
            // 
            // StatusLabel
            // 
            StatusLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            StatusLabel.AutoSize = true;
            StatusLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            StatusLabel.Location = new Point(616, 511);
            StatusLabel.Name = "StatusLabel";
            StatusLabel.Size = new Size(38, 15);
            StatusLabel.TabIndex = 93;
            StatusLabel.Text = "status";
            // 
            // DownloadAllTablesButton
            // 
            DownloadAllTablesButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            DownloadAllTablesButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            DownloadAllTablesButton.Location = new Point(382, 507);
            DownloadAllTablesButton.Name = "DownloadAllTablesButton";
            DownloadAllTablesButton.RightToLeft = RightToLeft.Yes;
            DownloadAllTablesButton.Size = new Size(155, 23);
            DownloadAllTablesButton.TabIndex = 94;
            DownloadAllTablesButton.Text = "Download All Tables";
            DownloadAllTablesButton.UseVisualStyleBackColor = true;
            DownloadAllTablesButton.Click += DownloadAllTablesButton_Click;
            // 
            // DownloadCurrentTableButton
            // 
            DownloadCurrentTableButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            DownloadCurrentTableButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            DownloadCurrentTableButton.Location = new Point(382, 478);
            DownloadCurrentTableButton.Name = "DownloadCurrentTableButton";
            DownloadCurrentTableButton.Size = new Size(155, 23);
            DownloadCurrentTableButton.TabIndex = 95;
            DownloadCurrentTableButton.Text = "Download from ExpoM";
            DownloadCurrentTableButton.UseVisualStyleBackColor = true;
            DownloadCurrentTableButton.Click += DownloadCurrentTableButton_Click;
            // 
            // CalibrationWindow
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            AutoScrollMinSize = new Size(800, 500);
            BackColor = Color.White;
            ClientSize = new Size(881, 545);
            Controls.Add(DownloadCurrentTableButton);
            Controls.Add(DownloadAllTablesButton);
            Controls.Add(StatusLabel);
            Controls.Add(EntryLabel);
            Controls.Add(WriteToExpomButton);
            Controls.Add(CalibrationTableSelectionLabel);
            Controls.Add(CalibrationTableSelectionComboBox);
            Controls.Add(MainTextBox);
            Controls.Add(TitelLabel);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(705, 497);
            Name = "CalibrationWindow";
            Text = "Calibration Manager";
            Load += CalibrationWindow_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
