using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.IO.Ports;
using System.Drawing;

namespace ExpoMRF4Utility
{
    /// <summary>
    /// Main class for firmware update process.
    /// </summary>
    public class FirmwareForm : Form
    {
        /// <summary>
        /// private variable for storing firmware-binary.
        /// </summary>
        private byte[] firmwareBinary;

        /// <summary>
        /// variable for the size of binary.
        /// </summary>
        private int binarySize;

        /// <summary>
        /// variable for the number of bin file page.
        /// </summary>
        private int binarySizePages;

        /// <summary>
        /// const value for flash memory size.
        /// </summary>
        const int _cFlashSizeOfMicroController = 262144;

        /// <summary>
        /// const value for page size of microcontroller.
        /// </summary>
        const int _cPageSizeOfMicroController = 512;

        /// <summary>
        /// Const value for user-program start address.
        /// </summary>
        const int _cUserProgramStartAddress = 8192;

        /// <summary>
        /// const value for page number reserved for bootloader.
        /// </summary>
        const int _cNumberOfPagesReservedForBootloader = 16;

        /// <summary>
        /// const value for bootloader data transfer rate in bits per second.
        /// </summary>
        const int _cBootloaderBaudrate = 3000000;

        /// <summary>
        /// private variable for Serial Port.
        /// </summary>
        private readonly SerialPort _serialPort;

        /// <summary>
        /// container for firmware form's components.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// step-1 label.
        /// </summary>
        private Label Step1Label;

        /// <summary>
        /// exit button.
        /// </summary>
        private Button ExitButt;

        /// <summary>
        /// file-info label.
        /// </summary>
        private Label FileInfoLabel;

        /// <summary>
        /// form-title label.
        /// </summary>
        private Label FormTitleLabel;

        /// <summary>
        /// open-file button.
        /// </summary>
        private Button OpenFileButton;

        /// <summary>
        /// progress-bar for firmware updating process.
        /// </summary>
        private ProgressBar UpdateProgressBar;

        /// <summary>
        /// firmware-update status label.
        /// </summary>
        private Label FWstatusLabel;

        /// <summary>
        /// perform-update button.
        /// </summary>
        private Button UpdateButton;

        /// <summary>
        /// step-4 label.
        /// </summary>
        private Label Step4Label;

        /// <summary>
        /// step-1 title label.
        /// </summary>
        private Label Step1TitleLabel;

        /// <summary>
        /// step-4 title label.
        /// </summary>
        private Label Step4TitleLabel;

        /// <summary>
        /// step-3 label.
        /// </summary>
        private Label Step3Label;

        /// <summary>
        /// step-3 title label.
        /// </summary>
        private Label Step3TitleLabel;

        /// <summary>
        /// Combo-box that shows list of available COM ports.
        /// </summary>
        private ComboBox ComInterfaceComboBox;

        /// <summary>
        /// refresh button.
        /// </summary>
        private Button RefreshButton;

        /// <summary>
        /// step-2 label.
        /// </summary>
        private Label Step2Label;

        /// <summary>
        /// step-2 title label.
        /// </summary>
        private Label Step2TitleLabel;

        /// <summary>
        /// step-2 description label.
        /// </summary>
        private Label Step2DiscriptionLabel;

        /// <summary>
        /// class constructor.
        /// </summary>
        public FirmwareForm()
        {
            InitializeComponent();
            FileInfoLabel.Text = "";
            // A single SerialPort instance is reused. It is configured only when an update opens
            // it.
            _serialPort = new SerialPort();
            UpdateComList();
        }

        /// <summary>
        /// This method updates COM-list.
        /// </summary>
        private void UpdateComList()
        {
            ArrayList comPortItems = new ArrayList();
            foreach (string s in SerialPort.GetPortNames())
            {
                comPortItems.Add(s);
            }

            // Sorting is by string, so "COM10" comes before "COM2".
            comPortItems.Sort();

            ComInterfaceComboBox.DataSource = comPortItems;
        }

        /// <summary>
        /// This function is called when open-file button is clicked.
        /// </summary>
        /// <param name="sender">Object of the caller.</param>
        /// <param name="e">Containes event data.</param>
        private void OpenFileButton_Click(object sender, EventArgs e)
        {
            // Update stays off until a file has been parsed to the end without a checksum error.
            FileInfoLabel.Text = "No file selected";
            UpdateButton.Enabled = false;
            UpdateProgressBar.Enabled = false;

            using OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.Filter = "ExpoM-ELF Firmware file|*.hex";
            openFileDialog.Title = "Please choose a firmware file.";

            string hexText;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                using (StreamReader sr = new StreamReader(openFileDialog.FileName))
                    hexText = sr.ReadToEnd();
            } else
                try
                {
                    _serialPort.Close();
                    return;
                }
                catch (Exception)
                {
                    throw new Exception("Error occurred while opening file.");
                }

            // The limit is 262144 * 2.6875 - 8192 = 696320. It is compared with the character
            // count of the HEX text, not with binary bytes.
            int maxFirmwareSize = (int)(_cFlashSizeOfMicroController * 2.6875) - _cUserProgramStartAddress;

            // A file over the limit is not parsed, and Update stays off.
            if (hexText.Length > maxFirmwareSize)
            {
                MessageBox.Show("The selected firmware file exceeds the maximum permissible file size");
                return;
            }

            int current_index = 0;  //prepare from start

            binarySize = 0;
            int dataCount, checksum, recordType, address;
            char[] twoAsciiChars = { '0', '0' };

            // The buffer covers the whole flash, so an index into it equals the flash address.
            firmwareBinary = new byte[_cFlashSizeOfMicroController];
            Array.Clear(firmwareBinary, 0, firmwareBinary.Length);

            while (current_index < hexText.Length)
            {
                // Line breaks and the bytes of skipped records are stepped over one character at a
                // time until the next ':'.
                if (hexText[current_index] == ':')
                { //searching for record start sign
                    checksum = 0;//checksum valiable

                    current_index++;
                    twoAsciiChars[0] = hexText[current_index]; //reading record length
                    current_index++;
                    twoAsciiChars[1] = hexText[current_index];
                    dataCount = Hex2Num(twoAsciiChars);
                    checksum += dataCount;

                    current_index++;
                    twoAsciiChars[0] = hexText[current_index]; //address of the first byte
                    current_index++;
                    twoAsciiChars[1] = hexText[current_index];
                    // The address field is big-endian. Example: "1A" "40" gives 0x1A40 = 6720.
                    address = 0x00000100 * Hex2Num(twoAsciiChars);
                    checksum += Hex2Num(twoAsciiChars);

                    current_index++;
                    twoAsciiChars[0] = hexText[current_index];
                    current_index++;
                    twoAsciiChars[1] = hexText[current_index];
                    address += Hex2Num(twoAsciiChars);
                    checksum += Hex2Num(twoAsciiChars);

                    current_index++;
                    twoAsciiChars[0] = hexText[current_index]; //record type
                    current_index++;
                    twoAsciiChars[1] = hexText[current_index];
                    recordType = Hex2Num(twoAsciiChars);
                    checksum += Hex2Num(twoAsciiChars);

                    // A record type whose second digit is '1' ends parsing. For Intel HEX that is
                    // the end-of-file record 01.
                    if (twoAsciiChars[1] == '1')
                        break;

                    // Only data records (type 00) are copied. Other record types are passed over
                    // by the scan for the next ':'.
                    if (recordType == 0x00)
                    {

                        // The low 16 bits of binarySize are advanced until they equal the record
                        // address, and the skipped bytes stay zero. Example: binarySize 0x0010 and
                        // address 0x0020 leave 16 zero bytes. A lower address moves on into the
                        // next 64 KB block, because binarySize only grows.
                        if (binarySize % 65536 != address) //attach 00 to the end of the binary if there is address gap
                            while ((binarySize % 65536) != address) binarySize++;

                        for (int i = 0; i < dataCount; i++)
                        { //reading the bytes of one record
                            current_index++;
                            twoAsciiChars[0] = hexText[current_index];
                            current_index++;
                            twoAsciiChars[1] = hexText[current_index];//2 ASCII characters => 1 byte 
                            firmwareBinary[binarySize] = (byte)Hex2Num(twoAsciiChars);
                            checksum += Hex2Num(twoAsciiChars);
                            binarySize++;
                        }

                        current_index++;
                        twoAsciiChars[0] = hexText[current_index];//checksum test
                        current_index++;
                        twoAsciiChars[1] = hexText[current_index];
                        // The & binds looser than the minus, so this is (0 - checksum) & 0xFF, the
                        // two's complement of the record's byte sum. Example: bytes 03 00 30 00 02
                        // 33 7A sum to 0xE2, so the file must hold 0x1E.
                        if (Hex2Num(twoAsciiChars) != (0 - checksum & 0x00ff))
                        {
                            FileInfoLabel.Text = "Checksum error at B" + current_index + "!\n";
                            // "App" shows the low byte of the running sum before negation, not the
                            // expected checksum.
                            FileInfoLabel.Text += " file: " + Hex2Num(twoAsciiChars) + " App: " + (checksum & 0x00ff);
                            // UpdateButton stays disabled from the start of this handler, so a
                            // file with a bad checksum cannot be flashed.
                            return;
                        }
                    }
                }
                current_index++;
            }

            // kB and pages are floor divisions of the end address, padding from address 0
            // included.
            FileInfoLabel.Text = openFileDialog.SafeFileName + "\nSize: " + (binarySize / 1024) + "kB (" + (binarySize / _cPageSizeOfMicroController) + " Pages)";
            UpdateButton.Enabled = true;
            UpdateProgressBar.Enabled = true;
        }

        /// <summary>
        /// This function is called when update-button is clicked.
        /// </summary>
        /// <param name="sender">Object of the caller.</param>
        /// <param name="e">Containes event data.</param>
        private void UpdateButton_Click(object sender, EventArgs e)
        {
            // The port is configured only when it is closed, so settings changed here do not apply
            // to a port that is already open.
            if (!_serialPort.IsOpen)
            {
                try
                {
                    _serialPort.PortName = Convert.ToString(ComInterfaceComboBox.SelectedItem);
                    _serialPort.BaudRate = _cBootloaderBaudrate;
                    _serialPort.Parity = Parity.None;
                    _serialPort.DataBits = 8;
                    _serialPort.StopBits = StopBits.Two;
                    _serialPort.Handshake = Handshake.None;
                    // The 2000 ms timeout bounds ReadByte and ReadLine. On expiry they throw
                    // TimeoutException.
                    _serialPort.ReadTimeout = 2000;
                    _serialPort.ReadBufferSize = 100000;
                    _serialPort.WriteBufferSize = 8192;
                    _serialPort.Open();
                }
                catch (Exception)
                {
                    MessageBox.Show("Connection problem! Please make sure the right COM port is selected and not used by other applications");
                    return;
                }
            }

            // Byte 63 is sent and the reply must be 66 within ReadTimeout. A timeout throws and
            // lands in the catch below.
            _serialPort.DiscardInBuffer();
            PutSerialByte(63); //enter to bootloader mode if the microcontroller hase been blanked
            Thread.Sleep(10);

            try
            {
                if (_serialPort.ReadByte() != 66)
                {
                    MessageBox.Show("Please put ExpoM into update mode:\nTurn on Expom while pressing the marker button until The LED starts to pulse slowly");
                    _serialPort.Close();
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Please put ExpoM into update mode:\nTurn on Expom while pressing the marker button until The LED starts to pulse slowly");
                _serialPort.Close();
                return;
            }
            // 16 pages of 512 bytes give 8192, so current_index always equals actual_page * 512
            // while both advance together.
            int current_index = _cUserProgramStartAddress;                                        //start address of the user-program in the memory
            int actual_page = _cNumberOfPagesReservedForBootloader; //bootloader size=16 pages

            // Rounds up to whole 512-byte pages and sends zeros as padding. Example: 36900 becomes
            // 37376, which is 73 pages.
            if (binarySize % _cPageSizeOfMicroController != 0)
                binarySize += _cPageSizeOfMicroController - binarySize % _cPageSizeOfMicroController; //align to 512 byte block
            // binarySize counts from address 0, so this page count includes the 16 bootloader
            // pages. The progress bar starts at 16 of N.
            binarySizePages = binarySize / _cPageSizeOfMicroController;                       //the number of 512 byte pages

            UpdateProgressBar.Value = 0;
            UpdateProgressBar.Maximum = binarySizePages;

            _serialPort.DiscardInBuffer();

            // A device that stops answering makes ReadByte, ReadLine and Read throw
            // TimeoutException after ReadTimeout; the update then ends with a message and the port
            // is closed.
            try
            {
                PutSerialByte(70); //'F' for Firmware update
                Thread.Sleep(50);
                // The reply must match exactly, because ReadLine strips only the NewLine sequence. On
                // failure the port stays open, and the next click reuses it without setting it up
                // again.
                string response = _serialPort.ReadLine();
                if (response != "READY TO FLASH")
                {
                    MessageBox.Show("Device not ready, please retry");
                    return;
                }

                // loop until all pages are written and confirmed
                while (current_index < binarySize)
                { //until not all data written
                    _serialPort.DiscardInBuffer();
                    // The last page is the one that ends at binarySize. Every other page gets the
                    // plain page-write command.
                    if (actual_page == binarySizePages - 1)
                        PutSerialByte(120); //'x' if last page
                    else PutSerialByte(80); //'P' for Page write

                    // The page number goes out high byte first. Example: page 300 (0x12C) is sent as
                    // 0x01, 0x2C.
                    int high_byte = (actual_page >> 8) & 0xFF;
                    int low_byte = actual_page & 0xFF;

                    Thread.Sleep(1);
                    PutSerialByte((byte)high_byte);
                    Thread.Sleep(1);
                    PutSerialByte((byte)low_byte);
                    Thread.Sleep(1);

                    int checksum_c = 0;
                    for (int i = 0; i < _cPageSizeOfMicroController; i++)
                        checksum_c += firmwareBinary[current_index + i];
                    _serialPort.Write(firmwareBinary, current_index, _cPageSizeOfMicroController);

                    // The device returns its 16-bit sum with the high byte first. This read order must
                    // match the device.
                    int checksum_e = _serialPort.ReadByte() * 256;
                    checksum_e += _serialPort.ReadByte();

                    // Two status lines follow the checksum in this order. A wrong text only shows a
                    // message and the write loop goes on.
                    response = _serialPort.ReadLine();
                    if (!response.EndsWith("ERASE OK"))
                        MessageBox.Show(response);

                    response = _serialPort.ReadLine();
                    if (!response.EndsWith("PAGE WRITE OK"))
                        MessageBox.Show(response);

                    // Only the low bytes are compared. On a mismatch neither index moves, so the same
                    // page is sent again on the next pass until they agree.
                    if ((checksum_e & 0x00ff) != (checksum_c & 0x00ff))
                    {
                        MessageBox.Show("checksum error, retrying\nExpom = " + (checksum_e & 0xffff) + "  C# = " + (checksum_c & 0xffff));
                    } else
                    {
                        actual_page++;
                        current_index += _cPageSizeOfMicroController;
                    }

                    UpdateProgressBar.Value = actual_page;
                    FWstatusLabel.Text = (100 * actual_page / binarySizePages) + " %";
                    // The loop holds the UI thread, so the form is repainted here, not later.
                    Refresh();
                    Thread.Sleep(5);
                }

                FWstatusLabel.Text = "Writing Done.";
                FWstatusLabel.Text = "Verifying...";
                Thread.Sleep(100);
                UpdateProgressBar.Value = 0;

                // Verification restarts at the first user page and offset 8192.
                actual_page = _cNumberOfPagesReservedForBootloader;
                current_index = _cUserProgramStartAddress;
                byte[] temp = new byte[_cPageSizeOfMicroController];
                while (current_index < binarySize)
                { //some verification
                    _serialPort.DiscardInBuffer();
                    PutSerialByte(86); //'V' for Verify
                    PutSerialByte((byte)((actual_page >> 8) & 0xFF));
                    PutSerialByte((byte)(actual_page & 0xFF));

                    // Each Read waits at most ReadTimeout for more of the page.
                    for (int received = 0; received < _cPageSizeOfMicroController; )
                        received += _serialPort.Read(temp, received, _cPageSizeOfMicroController - received);

                    // Sums the byte differences, each counted positive. A non-zero total stops
                    // verification at this page.
                    int error = 0;
                    for (int i = 0; i < _cPageSizeOfMicroController; i++)
                        error += Math.Abs(firmwareBinary[current_index + i] - temp[i]);

                    if (error != 0)
                    {
                        // The device gets no reset byte and the port stays open on this path.
                        MessageBox.Show("Verify Error at page #" + actual_page);
                        return;
                    } else
                    {
                        actual_page++;
                        current_index += _cPageSizeOfMicroController;
                        UpdateProgressBar.Value = actual_page;
                        Refresh();
                    }
                }

                Thread.Sleep(50);
                PutSerialByte(48); //'0' for reset
                FWstatusLabel.Text = "Firmware Update Successful!";
                _serialPort.Close();
            }
            catch (TimeoutException)
            {
                MessageBox.Show("The device stopped answering, please retry");
                _serialPort.Close();
            }
        }

        /// <summary>
        /// This function puts one byte into COM.
        /// </summary>
        /// <param name="c">Input byte to put on COM.</param>
        private void PutSerialByte(byte c)
        {
            // Bytes are dropped silently when the port is closed.
            if (!_serialPort.IsOpen) return;
            byte[] writeBuffer = new byte[1];
            writeBuffer[0] = c;
            _serialPort.Write(writeBuffer, 0, 1);

        }

        /// <summary>
        /// This function receives HEX data and converts it to number.
        /// </summary>
        /// <param name="str">Input HEX data.</param>
        /// <returns>Converted number.</returns>
        int Hex2Num(char[] str)
        {
            int seek;
            int result = 0;

            for (seek = 0; seek < 2; seek++)
            {
                int temp = str[seek];

                if (temp >= '0' && temp <= '9') temp -= '0';
                else if (temp >= 'A' && temp <= 'F') temp -= 'A' - 10;
                else if (temp >= 'a' && temp <= 'f') temp -= 'a' - 10;
                // Example: "1F" gives 1 * 16 + 15 = 31.
                result = 16 * result + temp; //hexadecimal to byte(number) conversion
            }

            return result;
        }

        /// <summary>
        /// This function is called when cancel button is clicked.
        /// </summary>
        /// <param name="sender">Object of the caller.</param>
        /// <param name="e">Containes event data.</param>
        private void CancelButt_Click(object sender, EventArgs e)
        {
            // The port is closed before the form so the device's COM port is released.
            if (_serialPort.IsOpen)
                _serialPort.Close();
            Close();
        }

        /// <summary>
        /// This function is called when pressing ESC key.
        /// </summary>
        /// <param name="msg">Referenced message.</param>
        /// <param name="keyData">Selected key.</param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData.Equals(Keys.Escape))
            {
                Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// This function is called when refresh button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RefreshButton_Click(object sender, EventArgs e)
        {
            UpdateComList();
        }

        /// <summary>
        /// This function disposes firmware form's components.
        /// </summary>
        /// <param name="disposing"><see langword="true" /> if managed resources should be disposed; otherwise, <see langword="false" />.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            // Releases the COM port however the form was closed.
            if (disposing)
                _serialPort.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareForm));
            Step1Label = new Label();
            ExitButt = new Button();
            FileInfoLabel = new Label();
            FormTitleLabel = new Label();
            OpenFileButton = new Button();
            UpdateProgressBar = new ProgressBar();
            FWstatusLabel = new Label();
            UpdateButton = new Button();
            Step4Label = new Label();
            Step1TitleLabel = new Label();
            Step4TitleLabel = new Label();
            Step3Label = new Label();
            Step3TitleLabel = new Label();
            ComInterfaceComboBox = new ComboBox();
            RefreshButton = new Button();
            Step2Label = new Label();
            Step2TitleLabel = new Label();
            Step2DiscriptionLabel = new Label();
            SuspendLayout();
            // 
            // Step1Label
            // 
            Step1Label.AutoSize = true;
            Step1Label.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point);
            Step1Label.Location = new Point(22, 73);
            Step1Label.Name = "Step1Label";
            Step1Label.Size = new Size(68, 25);
            Step1Label.TabIndex = 24;
            Step1Label.Text = "Step 1";
            // 
            // ExitButt
            // 
            ExitButt.Location = new Point(26, 423);
            ExitButt.Name = "ExitButt";
            ExitButt.Size = new Size(119, 26);
            ExitButt.TabIndex = 23;
            ExitButt.Text = "Exit";
            ExitButt.UseVisualStyleBackColor = true;
            ExitButt.Click += CancelButt_Click;
            // 
            // FileInfoLabel
            // 
            FileInfoLabel.AutoSize = true;
            FileInfoLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            FileInfoLabel.Location = new Point(154, 108);
            FileInfoLabel.Name = "FileInfoLabel";
            FileInfoLabel.Size = new Size(49, 15);
            FileInfoLabel.TabIndex = 22;
            FileInfoLabel.Text = "File Info";
            // 
            // FormTitleLabel
            // 
            FormTitleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            FormTitleLabel.Font = new Font("Segoe UI", 18F, FontStyle.Bold, GraphicsUnit.Point);
            FormTitleLabel.Location = new Point(-2, 9);
            FormTitleLabel.Name = "FormTitleLabel";
            FormTitleLabel.Size = new Size(462, 33);
            FormTitleLabel.TabIndex = 21;
            FormTitleLabel.Text = "Device Firmware Update";
            FormTitleLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // OpenFileButton
            // 
            OpenFileButton.Location = new Point(26, 103);
            OpenFileButton.Name = "OpenFileButton";
            OpenFileButton.Size = new Size(118, 30);
            OpenFileButton.TabIndex = 20;
            OpenFileButton.Text = "Choose File...";
            OpenFileButton.UseVisualStyleBackColor = true;
            OpenFileButton.Click += OpenFileButton_Click;
            // 
            // UpdateProgressBar
            // 
            UpdateProgressBar.Enabled = false;
            UpdateProgressBar.Location = new Point(157, 342);
            UpdateProgressBar.Name = "UpdateProgressBar";
            UpdateProgressBar.Size = new Size(138, 22);
            UpdateProgressBar.TabIndex = 19;
            // 
            // FWstatusLabel
            // 
            FWstatusLabel.Enabled = false;
            FWstatusLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            FWstatusLabel.Location = new Point(158, 370);
            FWstatusLabel.Name = "FWstatusLabel";
            FWstatusLabel.Size = new Size(269, 25);
            FWstatusLabel.TabIndex = 18;
            FWstatusLabel.Text = "update progress";
            FWstatusLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // UpdateButton
            // 
            UpdateButton.Enabled = false;
            UpdateButton.Location = new Point(26, 338);
            UpdateButton.Name = "UpdateButton";
            UpdateButton.Size = new Size(118, 30);
            UpdateButton.TabIndex = 17;
            UpdateButton.Text = "Perform Update";
            UpdateButton.UseVisualStyleBackColor = true;
            UpdateButton.Click += UpdateButton_Click;
            // 
            // Step4Label
            // 
            Step4Label.AutoSize = true;
            Step4Label.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point);
            Step4Label.Location = new Point(22, 310);
            Step4Label.Name = "Step4Label";
            Step4Label.Size = new Size(68, 25);
            Step4Label.TabIndex = 25;
            Step4Label.Text = "Step 4";
            // 
            // Step1TitleLabel
            // 
            Step1TitleLabel.AutoSize = true;
            Step1TitleLabel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            Step1TitleLabel.Location = new Point(100, 77);
            Step1TitleLabel.Name = "Step1TitleLabel";
            Step1TitleLabel.Size = new Size(149, 21);
            Step1TitleLabel.TabIndex = 26;
            Step1TitleLabel.Text = "Select Firmware File";
            // 
            // Step4TitleLabel
            // 
            Step4TitleLabel.AutoSize = true;
            Step4TitleLabel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            Step4TitleLabel.Location = new Point(99, 314);
            Step4TitleLabel.Name = "Step4TitleLabel";
            Step4TitleLabel.Size = new Size(173, 21);
            Step4TitleLabel.TabIndex = 27;
            Step4TitleLabel.Text = "Transfer to Exposimeter";
            // 
            // Step3Label
            // 
            Step3Label.AutoSize = true;
            Step3Label.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point);
            Step3Label.Location = new Point(22, 231);
            Step3Label.Name = "Step3Label";
            Step3Label.Size = new Size(68, 25);
            Step3Label.TabIndex = 28;
            Step3Label.Text = "Step 3";
            // 
            // Step3TitleLabel
            // 
            Step3TitleLabel.AutoSize = true;
            Step3TitleLabel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            Step3TitleLabel.Location = new Point(96, 235);
            Step3TitleLabel.Name = "Step3TitleLabel";
            Step3TitleLabel.Size = new Size(155, 21);
            Step3TitleLabel.TabIndex = 29;
            Step3TitleLabel.Text = "Select COM Interface";
            // 
            // ComInterfaceComboBox
            // 
            ComInterfaceComboBox.FormattingEnabled = true;
            ComInterfaceComboBox.Location = new Point(26, 266);
            ComInterfaceComboBox.Name = "ComInterfaceComboBox";
            ComInterfaceComboBox.Size = new Size(181, 23);
            ComInterfaceComboBox.TabIndex = 31;
            // 
            // RefreshButton
            // 
            RefreshButton.Location = new Point(224, 266);
            RefreshButton.Name = "RefreshButton";
            RefreshButton.Size = new Size(80, 22);
            RefreshButton.TabIndex = 32;
            RefreshButton.Text = "Refresh";
            RefreshButton.UseVisualStyleBackColor = true;
            RefreshButton.Click += RefreshButton_Click;
            // 
            // Step2Label
            // 
            Step2Label.AutoSize = true;
            Step2Label.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point);
            Step2Label.Location = new Point(22, 153);
            Step2Label.Name = "Step2Label";
            Step2Label.Size = new Size(68, 25);
            Step2Label.TabIndex = 33;
            Step2Label.Text = "Step 2";
            // 
            // Step2TitleLabel
            // 
            Step2TitleLabel.AutoSize = true;
            Step2TitleLabel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            Step2TitleLabel.Location = new Point(96, 157);
            Step2TitleLabel.Name = "Step2TitleLabel";
            Step2TitleLabel.Size = new Size(277, 21);
            Step2TitleLabel.TabIndex = 34;
            Step2TitleLabel.Text = "Put device into firmware-update mode";
            // 
            // Step2DiscriptionLabel
            // 
            Step2DiscriptionLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            Step2DiscriptionLabel.Location = new Point(22, 187);
            Step2DiscriptionLabel.Name = "Step2DiscriptionLabel";
            Step2DiscriptionLabel.Size = new Size(410, 30);
            Step2DiscriptionLabel.TabIndex = 35;
            Step2DiscriptionLabel.Text = "Switch the device ON while pressing the MARKER button.";
            // 
            // FirmwareForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(460, 466);
            Controls.Add(Step2DiscriptionLabel);
            Controls.Add(Step2TitleLabel);
            Controls.Add(Step2Label);
            Controls.Add(RefreshButton);
            Controls.Add(ComInterfaceComboBox);
            Controls.Add(Step3TitleLabel);
            Controls.Add(Step3Label);
            Controls.Add(Step4TitleLabel);
            Controls.Add(Step1TitleLabel);
            Controls.Add(Step4Label);
            Controls.Add(Step1Label);
            Controls.Add(ExitButt);
            Controls.Add(FileInfoLabel);
            Controls.Add(FormTitleLabel);
            Controls.Add(OpenFileButton);
            Controls.Add(UpdateProgressBar);
            Controls.Add(FWstatusLabel);
            Controls.Add(UpdateButton);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FirmwareForm";
            Text = "ExpoM-RF Firmware Update";
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
