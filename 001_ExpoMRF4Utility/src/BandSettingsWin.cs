/*
 * Edits one entry of the logger's band list in a dialog. In modify mode the stored band is loaded
 * into the fields, and on confirm the fields are parsed and written back; in add mode a new entry
 * is appended first. The Leave and DropDownClosed handlers keep bottom, center and top frequency
 * consistent with the band width, all shown in MHz while the store holds kHz. The add/modify
 * choice comes from the button text passed to the constructor, which Load copies onto the button
 * and which ApplyDataLoggerSettings and the confirm handler compare. Outside developer mode the
 * edges are read-only, the LNA, attenuation and antenna controls are hidden, and LNA and
 * attenuation are derived from the sensitivity label instead.
 */
using EvteLin;
using System;
using System.Windows.Forms;

namespace ExpoMRF4Utility
{
    public partial class BandSettingsWin : Form
    {
        #region: Constants
        /// <summary>
        /// The button text doubles as the mode flag: AddApplyButton_Click appends a band only when
        /// the text equals this, and ApplyDataLoggerSettings loads stored values only when it
        /// equals CModifyText.
        /// </summary>
        public const string CAddText = "Add";
        public const string CModifyText = "Modify";
        /// <summary>
        /// Default band width in MHz, placed in the combo box list and shown both by the designer
        /// and again by Load.
        /// </summary>
        private const string _cBandWidthExampleText = "100";
        private const int _cHighestProcessableFrequecy_kHz = 7500000; // = 7.5 GHz (ExpoM-RF4 device has highest frequency of 6 GHz, but we provide for some "theoretical gain")
        private const int _cLowestProcessableFrequency_kHz = 50000; // = 50 MHz (ExpoM-RF4 device has lowest frequency of 400 MHz, but we provide for some "theoretical gain")

        /// <summary>
        /// Read only in Load; when it is null the name fields stay enabled, because the lifted
        /// comparison with 3 yields false.
        /// </summary>
        private readonly ExpomRF4_FwRelease _firmwareRelease;
        #endregion

        #region: Properties
        /// <summary>
        /// The Normal initializer is always replaced by the constructor argument.
        /// </summary>
        public SignalSensitivityLabel SignalSensitivityLabel { get; } = SignalSensitivityLabels.Normal;
        public bool DeveloperMode { get; }
        public ILoggerSettings LoggerSettings { get; }
        /// <summary>
        /// Index into LoggerSettings.BandSettings. In add mode it must equal the list count before
        /// the click, since the new entry is appended and then reached through this index.
        /// </summary>
        public int BandId { get; }
        public string AddApplyButtonDisplayedTextControl { get; }
        #endregion



        #region: Constructor
        public BandSettingsWin(ExpomRF4_FwRelease firmwareRelease, SignalSensitivityLabel signalSensitivityLabel, bool developerMode, ILoggerSettings loggerSettings, int bandId, string addApplyButtonDisplayTextControl)
        {
            _firmwareRelease = firmwareRelease;
            SignalSensitivityLabel = signalSensitivityLabel;
            DeveloperMode = developerMode;
            LoggerSettings = loggerSettings;
            BandId = bandId;
            AddApplyButtonDisplayedTextControl = addApplyButtonDisplayTextControl;

            // The designer sets the button to CAddText here; Load later replaces it with the text
            // passed in.
            InitializeComponent();
        }
        #endregion



        #region: Methods
        private void BandSettings_Load(object sender, EventArgs e)
        {
            // by the default, the firmware version 2.16 shows no band name at all (and thus there is no name saving), so disable the possibility to change the Band Name
            if (_firmwareRelease?.MajorRelease < 3)
            {
                bandNameLabel.Enabled = false;
                bandNameTextBox.Enabled = false;
            }

            // set default values
            this.bottomFrequency_TextBox.Text = "950.5";
            // The defaults put the center halfway between the edges for the 100 MHz width, 950.5 +
            // 50 = 1000.5. ApplyDataLoggerSettings runs after these, so in modify mode the stored
            // values replace them.
            this.centerFrequency_TextBox.Text = "1000.5";
            this.topFrequency_TextBox.Text = "1050.5";
            this.bandWidthComboBox.Text = _cBandWidthExampleText;
            this.AddApplyButton.Text = AddApplyButtonDisplayedTextControl;





            // Outside developer mode only the center and the width are editable; the edges follow
            // from them through the Leave handlers.
            if (!DeveloperMode)
            {
                bottomFrequency_TextBox.Enabled = false;
                topFrequency_TextBox.Enabled = false;

                // The scale turns the design sizes into physical pixels; at 1.25 the fixed size
                // becomes 500 × 437.
                float scale = (float)WindowsScreenScale();
                // Minimum and maximum are equal, so the user cannot resize the window.
                MinimumSize = new System.Drawing.SizeF(scale * 400, scale * 350).ToSize();
                MaximumSize = new System.Drawing.SizeF(scale * 400, scale * 350).ToSize();

                // set the size of the band settings window
                Width = (int)(scale * 320);
                Height = (int)(scale * 290);

                // hide unused controls
                enableLna_CheckBox.Visible = false;
                attenuation_ComboBox.Visible = false;
                Antenna1_CheckBox.Visible = false;
                Antenna2_CheckBox.Visible = false;
                Antenna3_CheckBox.Visible = false;
                Antenna4_CheckBox.Visible = false;
            }

            ApplyDataLoggerSettings();
        }

        /// <summary>
        /// Divides the primary screen's pixel width by WPF's width in device-independent units,
        /// e.g. 1920 / 1536 = 1.25 at 125 % scaling.
        /// </summary>
        private static double WindowsScreenScale() => Screen.PrimaryScreen.Bounds.Width / System.Windows.SystemParameters.PrimaryScreenWidth;

        private void ApplyDataLoggerSettings()
        {
            // Only modify mode has a stored band at BandId to read; in add mode the Load defaults
            // stay.
            if (this.AddApplyButtonDisplayedTextControl != CModifyText)
            {
                return;
            }

            // The stored width is in whole MHz, so its kHz value is a multiple of 1000 and the
            // integer halving is exact. Example: width 100 gives 100000 kHz; a center of 1000500
            // kHz gives top 1050500 and bottom 950500, shown as 1050.5, 1000.5 and 950.5 MHz.
            int bandWidth_kHz = LoggerSettings.BandSettings[BandId].BandWidth.Value_MHz * 1000;
            float centerFrequency_kHz = LoggerSettings.BandSettings[BandId].CenterFrequency_kHz;
            float topFrequency_kHz = centerFrequency_kHz + bandWidth_kHz / 2;
            float bottomFrequency_kHz = centerFrequency_kHz - bandWidth_kHz / 2;

            bandNameTextBox.Text = LoggerSettings.BandSettings[BandId].BandName;
            topFrequency_TextBox.Text = (topFrequency_kHz / 1000).ToString();
            centerFrequency_TextBox.Text = (centerFrequency_kHz / 1000).ToString();
            bottomFrequency_TextBox.Text = (bottomFrequency_kHz / 1000).ToString();
            bandWidthComboBox.Text = (bandWidth_kHz / 1000).ToString();

            enableLna_CheckBox.Checked = LoggerSettings.BandSettings[BandId].LnaEnabledState.Value;
            attenuation_ComboBox.Text = LoggerSettings.BandSettings[BandId].Attenuation.Text;
            // The check boxes show the inverse of the stored antenna value; AddApplyButton_Click
            // inverts again when writing, so a load and save round trip keeps the value.
            Antenna1_CheckBox.Checked = !LoggerSettings.BandSettings[BandId].Antenna1.Value;
            Antenna2_CheckBox.Checked = !LoggerSettings.BandSettings[BandId].Antenna2.Value;
            Antenna3_CheckBox.Checked = !LoggerSettings.BandSettings[BandId].Antenna3.Value;
            Antenna4_CheckBox.Checked = !LoggerSettings.BandSettings[BandId].Antenna4.Value;
        }

        private void AddApplyButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Only top and bottom are range-checked, not the center. These parses sit outside
                // the inner try: bad text is refused below, and an Int32 overflow reaches the outer
                // handler and is rethrown wrapped.
                if (Convert.ToInt32(float.Parse(topFrequency_TextBox.Text) * 1000) > _cHighestProcessableFrequecy_kHz) { MessageBox.Show("Top frequency is out of measurement range (max 7'500 MHz)"); return; }
                // Texts are taken as MHz and scaled to kHz, with Convert.ToInt32 rounding; e.g.
                // top "7500.5" gives 7500500 and is refused, bottom "49.9" gives 49900 and is
                // refused.
                if (Convert.ToInt32(float.Parse(bottomFrequency_TextBox.Text) * 1000) < _cLowestProcessableFrequency_kHz) { MessageBox.Show("Bottom frequency is out of measurement range (min 50 MHz)"); return; }

                var bandName = bandNameTextBox.Text;

                // An empty name passes; an invalid character stops here, with the message already
                // shown by BandNameIsValid.
                if (!BandNameIsValid(bandName))
                {
                    return;
                }

                try
                {
                    // Everything that can be refused is read before the band is appended or
                    // written, so a refused entry leaves the band list as it was.
                    // Convert to kHz since the unit is used in datalogger configuration
                    int centerFrequency_kHz = Convert.ToInt32(float.Parse(centerFrequency_TextBox.Text) * 1000);
                    // Bandwidths.Parse receives the text with " MHz" appended, e.g. "100 MHz".
                    var bandWidth = Bandwidths.Parse(bandWidthComboBox.Text + " MHz"); // is checked by method itself
                    // The attenuation text is parsed only in developer mode; otherwise the default
                    // stays and is never written, because the sensitivity branch sets attenuation.
                    var attenuation = DeveloperMode ? Attenuations.Parse(attenuation_ComboBox.Text) : default; // is checked by method itself

                    // creation of new Band (if the user wants to add a new one)
                    if (AddApplyButton.Text == CAddText)
                    {
                        // Appended before the writes below, which address it through BandId.
                        LoggerSettings.BandSettings.Add(new BandSettings());
                    }

                    // update stored band settings
                    LoggerSettings.BandSettings[BandId].CenterFrequency_kHz = centerFrequency_kHz;
                    LoggerSettings.BandSettings[BandId].BandName = bandName;
                    LoggerSettings.BandSettings[BandId].BandWidth = bandWidth;

                    if (DeveloperMode)
                    {
                        // The check box state maps straight to the LNA state, unlike the inverted
                        // antenna boxes.
                        LoggerSettings.BandSettings[BandId].LnaEnabledState = LnaEnabledStates.Parse(enableLna_CheckBox.Checked); // is checked by method itself
                        LoggerSettings.BandSettings[BandId].Attenuation = attenuation;

                        // Antennas should be selected *after* filter updates (above), start/stop frequencies (above and below)
                        // because inverted antenna needs settings from the band object
                        LoggerSettings.BandSettings[BandId].Antenna1 = AntennaStates.Parse(!Antenna1_CheckBox.Checked);
                        LoggerSettings.BandSettings[BandId].Antenna2 = AntennaStates.Parse(!Antenna2_CheckBox.Checked);
                        LoggerSettings.BandSettings[BandId].Antenna3 = AntennaStates.Parse(!Antenna3_CheckBox.Checked);
                        LoggerSettings.BandSettings[BandId].Antenna4 = AntennaStates.Parse(!Antenna4_CheckBox.Checked);
                    }
                    else
                    {
                        // Sensitivity Label overrules definition of" LnaEnabledState" and "Attenuation", which are thus not updated
                        SignalSensitivitySettings ss = new SignalSensitivitySettings();
                        // SensitivityDecoder fills LnaEnabledState and Attenuation from the label,
                        // and these are then copied onto the band.
                        ss.SensitivityDecoder(SignalSensitivityLabel);
                        LoggerSettings.BandSettings[BandId].LnaEnabledState = ss.LnaEnabledState;
                        LoggerSettings.BandSettings[BandId].Attenuation = ss.Attenuation;
                    }
                }
                catch (SignalSensitivitySettings_Exception ssException)
                {
                    // There is no return here, so after the message the method goes on to Close().
                    MessageBox.Show(ssException.Message);
                }
                catch (FormatException)
                {
                    // This also catches a FormatException from the center frequency parse, which
                    // then shows this Band Width message.
                    MessageBox.Show("Band Width: Entered value is invalid!");
                    return;
                }
                catch (BandSettings_Exceptions bsException)
                {
                    // this should never be reached, due to the above applied check. However, we keep this for security reasons.
                    MessageBox.Show(bsException.Message);
                    return;
                }
                catch (Exception exception)
                {
                    // The wrapped exception is thrown inside the outer try, so the outer catch
                    // below wraps it once more.
                    throw new Exception("Band Settings: Unknown exception occured\n\nStackTrace" + exception.StackTrace);
                }
            }
            catch (FormatException)
            {
                // Reached when the top or bottom text is not a number; the window stays open.
                MessageBox.Show("Invalid entry. \n\n Valid characters are 0-9 and the decimal separator (i.e. point or comma) \n e.g. 1234.5");
                return;
            }
            catch (Exception exception)
            {
                throw new Exception("Band Settings: Unknown exception occurred while adding new band\n\nStackTrace" + exception.StackTrace);
            }

            // Reached only when no handler returned, so a refused entry keeps the dialog open for
            // correction.
            Close();
        }

        /// <summary>
        /// Accepts code points 0x20 to 0xFF inclusive: 'é' (0xE9) passes, while '€' (0x20AC) or a
        /// tab (0x09) is refused. The message names the first bad character.
        /// </summary>
        private bool BandNameIsValid(string bandName)
        {
            // in fw 2.16, only ASCII characters are allowed for the Band Name, as it is stored in the 32Byte EEPROM allocated for this
            foreach (char c in bandName)
            {
                if (c < 0x20 || c > 0xFF)
                {
                    MessageBox.Show("Band Name: please only use extended ASCII characters. \n\n" + $"Erroneous character: {c}");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// When top is empty it is refilled as center + width/2; otherwise center and bottom are
        /// recomputed from top. Example: top 1050.5 with width 100 gives center 1000.5 and bottom
        /// 950.5. Here the width is parsed as a plain number, without Bandwidths.
        /// </summary>
        private void TopFreq_TextBox_Leave(object sender, EventArgs e)
        {
            if (topFrequency_TextBox.Text == "")
            {
                float bandWidth = float.Parse(bandWidthComboBox.Text);
                float centerFrequency = float.Parse(centerFrequency_TextBox.Text);

                topFrequency_TextBox.Text = (centerFrequency + bandWidth / 2).ToString();
            }
            else
            {
                try
                {
                    float bandWidth = float.Parse(bandWidthComboBox.Text);
                    float topFrequency = float.Parse(topFrequency_TextBox.Text);

                    centerFrequency_TextBox.Text = (topFrequency - bandWidth / 2).ToString();
                    bottomFrequency_TextBox.Text = (topFrequency - bandWidth).ToString();
                }
                catch (FormatException)
                {
                    MessageBox.Show("Invalid entry. \n\n Valid characters are 0-9 and the decimal separator (i.e. point or comma) \n e.g. 1234.5");
                    return;
                }
                catch (Exception exception)
                {
                    throw exception;
                }
            }

            // Update repaints the form so the recomputed texts show at once.
            Update();
        }

        /// <summary>
        /// An empty center is rebuilt as top minus half the width; otherwise top and bottom are set
        /// half a width to either side, e.g. center 2450 with width 75 gives top 2487.5 and bottom
        /// 2412.5.
        /// </summary>
        private void CenterFreqTextBox_Leave(object sender, EventArgs e)
        {
            if (centerFrequency_TextBox.Text == "")
            {
                float bandWidth = float.Parse(bandWidthComboBox.Text);
                float topFrequency = float.Parse(topFrequency_TextBox.Text);

                centerFrequency_TextBox.Text = (topFrequency - bandWidth / 2).ToString();
            }
            else
            {
                float centerFrequency;
                try
                {
                    centerFrequency = float.Parse(centerFrequency_TextBox.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("Invalid input for \"Center Frequency\"!");
                    return;
                }
                float bandWidth = float.Parse(bandWidthComboBox.Text);

                topFrequency_TextBox.Text = (centerFrequency + bandWidth / 2).ToString();
                bottomFrequency_TextBox.Text = (centerFrequency - bandWidth / 2).ToString();
            }

            Update();
        }

        /// <summary>
        /// An empty bottom is rebuilt from top minus the full width, not from the center; otherwise
        /// top and center follow from bottom, e.g. bottom 950.5 with width 100 gives top 1050.5 and
        /// center 1000.5.
        /// </summary>
        private void BottomFreqTextBox_Leave(object sender, EventArgs e)
        {
            if (bottomFrequency_TextBox.Text == "")
            {
                float bandWidth = float.Parse(bandWidthComboBox.Text);
                float topFrequency = float.Parse(topFrequency_TextBox.Text);

                bottomFrequency_TextBox.Text = (topFrequency - bandWidth).ToString();
            }
            else
            {
                float bandWidth = float.Parse(bandWidthComboBox.Text);
                float bottomFrequency = float.Parse(bottomFrequency_TextBox.Text);

                topFrequency_TextBox.Text = (bottomFrequency + bandWidth).ToString();
                centerFrequency_TextBox.Text = (bottomFrequency + bandWidth / 2).ToString();
            }

            Update();
        }

        private void BandWidthComboBox_Leave(object sender, EventArgs e)
        {
            // The background color is reset before recomputing; leaving the combo box always
            // re-derives the edges from the center.
            bandWidthComboBox.BackColor = System.Drawing.Color.White;
            UpdateFrequenciesForChangedBandwidth();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BandWidthComboBox_DropDownClosed(object sender, EventArgs e)
        {
            // Picking a list item recomputes at once rather than waiting for Leave.
            UpdateFrequenciesForChangedBandwidth();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes like Cancel and writes nothing; returning true marks the key as
            // handled.
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Keeps the center fixed and moves both edges, using the width validated by
        /// Bandwidths.Parse. Example: center 1000.5 with width 35 gives top 1018 and bottom 983.
        /// </summary>
        private void UpdateFrequenciesForChangedBandwidth()
        {
            EvteLin.Bandwidth bandWidth;
            try
            {
                bandWidth = Bandwidths.Parse(bandWidthComboBox.Text + " MHz");
            }
            catch (Exception)
            {
                MessageBox.Show("Invalid input for \"Band Width\"!");
                return;
            }


            float centerFrequency;
            try
            {
                centerFrequency = float.Parse(centerFrequency_TextBox.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("Invalid input for \"Center Frequency\"!");
                return;
            }

            topFrequency_TextBox.Text = (centerFrequency + bandWidth.Value_MHz / 2f).ToString();
            bottomFrequency_TextBox.Text = (centerFrequency - bandWidth.Value_MHz / 2f).ToString();

            Update();
        }

        // enforce 32 character band name limitation
        private void BandNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // 32 characters matches the 32-byte EEPROM size named in BandNameIsValid; at or under
            // the limit nothing changes.
            if (bandNameTextBox.Text.Length <= 32)
            {
                return;
            }
            else
            {
                // Setting Text raises TextChanged again, and that second call sees 32 characters
                // and returns. The cursor is moved to the end because replacing Text resets it.
                bandNameTextBox.Text = bandNameTextBox.Text.Substring(0, 32);

                // place cursor at end
                bandNameTextBox.SelectionStart = bandNameTextBox.Text.Length;
                bandNameTextBox.SelectionLength = 0;
            }
        }
        #endregion
    }
}
