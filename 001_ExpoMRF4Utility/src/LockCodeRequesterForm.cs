using NorviVex.DeviceLinkLayer;
using SyriroUtilities;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExpoMRF4Utility
{
    public partial class LockCodeRequesterForm : Form, ILockCodeRequester
    {
        private VoidDelegate _executeCommand;
        private bool _lockCodeIsCorrect;
        private bool _lockCodeIsSet;
        private readonly ILockCodeProcessor _lockCodeProcessor;

        // Text that are used in this form.
        private readonly string _lockCodeVerificationTitle = "Device is PIN protected!";

        private readonly string _lockCodeVerificationSubTextLabel = "Enter PIN:";

        private readonly string _lockCodeModificationTitle = "Set new PIN.";
        private readonly string _lockCodeModificationSubTextLabel = "Enter up to 6 digits.";
        private readonly string _lockCodeSubTextLabelPuk = "For retrieving access to a blocked device, please contact our office to request your device specific PUK.";

        private readonly string _lockCodePukText = "Enter PUK";
        private readonly string _lockCodeDefaultText = "Enter PIN";
        private readonly string _invalidLockCode = "Invalid PIN!";

        // Color when the entered text is invalid.
        private readonly Color _invalidLockCodeDefaultTextColor = Color.Red;

        /// <summary>
        /// Assigned only after a successful PIN or PUK check. Stays null otherwise.
        /// </summary>
        public int? LockCode { get; private set; }

        public LockCodeRequesterForm(ILockCodeProcessor lockCodeProcessor)
        {
            _lockCodeProcessor = lockCodeProcessor;
            _lockCodeIsCorrect = false;
            _lockCodeIsSet = false;

            InitializeComponent();
        }

        /// <summary>
        /// Must be executed before every attempt to connect to ExpoM-RF. If device is PIN protected, then device doesn't sends any data without specified
        /// lockCode. Connecting with wrong PIN leads to disconnection of ExpoM-RF.
        /// </summary>
        public void DisableLockCode()
        {
            _lockCodeProcessor.DisableLockCode();
        }

        /// <summary>
        /// User is asked to enter a correct PIN. Must be executed directly after establishment of connection of device with this App. User has "3 minutes" to enter
        /// correct PIN otherwise device gets disconnected. Each connection attempt to device resets the time. Default PIN ist "0".
        /// </summary>
        /// <returns> Returns "_lockCodeIsCorrect", after user entered PIN. => "_lockCodeIsCorrect" == true: Success and access to device is granted. => "_lockCodeIsCorrect" == false:
        /// Error. </returns>
        public bool OpenLockCodeVerificationUserInterface()
        {
            // Must be set before ShowDialog, because Enter and OK both run the command through
            // this delegate.
            _executeCommand = VerifyLockCode;
            _lockCodeIsCorrect = false;
            PukCheckBox.Checked = false;
            InitializeTitleAndSubTextLabel(_lockCodeVerificationTitle, _lockCodeVerificationSubTextLabel);
            EnablePukCheckBox(true);
            InitializeLockCodeTextBox();
            // Blocks until a command or Escape calls Close, so the result is read only after the
            // user is done.
            ShowDialog();
            return _lockCodeIsCorrect;
        }

        /// <summary>
        /// User has the possibility to modify PIN.
        /// </summary>
        /// <param name="lockCodeIsSet"> Indicates if a PIN is already specified. "lockCodeIsSet" == true: PIN set. => "lockCodeIsSet" == false: No PIN set.</param>
        /// <returns> Returns "_lockCodeIsSet", after user tried to modify PIN. => "_lockCodeIsSet" == true: Success, PIN was modified. => "_lockCodeIsSet" == false: No PIN
        /// modification.</returns>
        public bool OpenLockCodeModificationUserInterface(bool lockCodeIsSet)
        {
            _lockCodeIsSet = lockCodeIsSet;
            _executeCommand = SetLockCode;
            InitializeTitleAndSubTextLabel(_lockCodeModificationTitle, _lockCodeModificationSubTextLabel);
            EnablePukCheckBox(false);
            InitializeLockCodeTextBox();
            ShowDialog();
            return _lockCodeIsSet;
        }

        /// <summary>
        /// Verifies the entered PIN, or the PUK if the PUK check box is checked.
        /// </summary>
        private void VerifyLockCode()
        {
            // Placeholder texts such as "Enter PIN" or "Invalid PIN!" fail here. The
            // ArgumentException is shown by HandleCommandExecution. int.TryParse also accepts a
            // leading sign and surrounding whitespace.
            if (!int.TryParse(LockCodeTextBox.Text, out int lockCode))
                throw new ArgumentException("Entered PIN contains invalid characters. Use numbers only i.e. [0, 1 ... 9].");

            try
            {
                // The PUK box picks which check runs. Only a true result closes the dialog; false
                // falls through to the "Invalid PIN!" marking below.
                _lockCodeIsCorrect = PukCheckBox.Checked ? _lockCodeProcessor.VerifyPuk(lockCode) : _lockCodeProcessor.VerifyLockCode(lockCode);
            }
            catch (LockCodeHandler_Exception lockCodeHandler_Exception)
            {
                // A processor error leaves the dialog open for another try. _lockCodeIsCorrect
                // keeps its earlier value because the assignment never ran.
                MessageBox.Show(lockCodeHandler_Exception.Message);
                return;
            }
            catch (Exception exception)
            {
                // Any other error closes the dialog, so OpenLockCodeVerificationUserInterface
                // returns false.
                MessageBox.Show("Error occurred while verifying PIN!\n\n" + exception.Message);
                Close();
                return;
            }

            if (_lockCodeIsCorrect)
            {
                LockCode = lockCode;
                Close();
                return;
            }

            // The error text doubles as a placeholder. The Enter and Click handlers clear it when
            // the user returns to the box.
            LockCodeTextBox.Text = _invalidLockCode;
            LockCodeTextBox.ForeColor = Color.Red;
        }

        /// <summary>
        /// Sets the new PIN. The upper limit for the PIN is 999999. Forgotten PINs can be reset using the device-specific PUKs. For requesting the
        /// PUKs of the device, please contact our office.
        /// </summary>
        private void SetLockCode()
        {
            if (!int.TryParse(LockCodeTextBox.Text, out int lockCode))
                throw new ArgumentException("Entered PIN contains invalid characters. Use numbers only i.e. [0, 1 ... 9].");

            try
            {
                _lockCodeProcessor.SetLockCode(lockCode);
            }
            catch (LockCodeHandler_Exception lockCodeHandler_Exception)
            {
                MessageBox.Show(lockCodeHandler_Exception.Message);
                // Unlike verification, a failed set never closes the dialog. Only processor errors
                // mark the box invalid.
                LockCodeTextBox.Text = _invalidLockCode;
                LockCodeTextBox.ForeColor = _invalidLockCodeDefaultTextColor;
                return;
            }
            catch (Exception exception)
            {
                MessageBox.Show("Error occurred while setting PIN!\n\n" + exception.Message);
                return;
            }

            // Only reached on success. If the dialog is closed any other way, the caller gets back
            // the lockCodeIsSet it passed in.
            _lockCodeIsSet = true;
            Close();
        }

        /// <summary>
        /// Initializes the title and the sub text label.
        /// </summary>
        /// <param name="titel"> Titel text.</param>
        /// <param name="subTextLabel"> Sub text label.</param>
        private void InitializeTitleAndSubTextLabel(string titel, string subTextLabel)
        {
            EnterLockCodeTitelLabel.Text = titel;
            EnterLockCodeSubTextLabel.Text = subTextLabel;
        }

        /// <summary>
        /// Sets the visibility of the PUK check box.
        /// </summary>
        /// <param name="enabled"> Indicates the visibility of the check box. => "enabled" == true: PUK check box is visible. => "enabled" == false: PUK check box is not
        /// visible.</param>
        private void EnablePukCheckBox(bool enabled)
        {
            PukCheckBox.Visible = enabled;
            PukCheckBox.Enabled = enabled;
        }

        /// <summary>
        /// Inserts the default text in the PIN text box.
        /// </summary>
        private void InitializeLockCodeTextBox()
        {
            LockCodeTextBox.Text = _lockCodeDefaultText;
            LockCodeTextBox.ForeColor = Color.Black;
        }

        /// <summary>
        /// Close this form if the "ESC" key is pressed and usage of "Enter" key to verify or set the PIN.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"> Pressed key.</param>
        /// <returns> Returns true if the key was processed.</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                // Returning true keeps the base class from also handling Escape.
                case (Keys.Escape):
                    Close();
                    return true;
                // Enter is not marked as handled, so base processing still runs after the command.
                case (Keys.Enter):
                    HandleCommandExecution();
                    break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Only parse failures arrive here as ArgumentException. Processor errors are handled
        /// inside the command itself.
        /// </summary>
        private void HandleCommandExecution()
        {
            try
            {
                _executeCommand();
            }
            catch (ArgumentException argumentException)
            {
                MessageBox.Show(argumentException.Message);
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            HandleCommandExecution();
        }

        private void LockCodeTextBox_Enter(object sender, EventArgs e)
        {
            // Focus also clears the PUK placeholder. Click does not need to, since the box already
            // has focus by then.
            if (LockCodeTextBox.Text == _lockCodeDefaultText || LockCodeTextBox.Text == _lockCodePukText || LockCodeTextBox.Text == _invalidLockCode)
            {
                LockCodeTextBox.Text = "";
                LockCodeTextBox.ForeColor = Color.Black;
            }
        }

        private void LockCodeTextBox_Click(object sender, EventArgs e)
        {
            if (LockCodeTextBox.Text == _lockCodeDefaultText || LockCodeTextBox.Text == _invalidLockCode)
            {
                LockCodeTextBox.Text = "";
                LockCodeTextBox.ForeColor = Color.Black;
            }
        }

        private void LockCodeTextBox_Leave(object sender, EventArgs e)
        {
            if (LockCodeTextBox.Text == "")
            {
                LockCodeTextBox.Text = _lockCodeDefaultText;
                // An empty box gets the placeholder back in gray, while InitializeLockCodeTextBox
                // uses black.
                LockCodeTextBox.ForeColor = Color.Gray;
            }
        }

        private void PukCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling replaces whatever was typed with the matching placeholder.
            LockCodeTextBox.Text = PukCheckBox.Checked ? _lockCodePukText : _lockCodeDefaultText;
            EnterLockCodeSubTextLabel.Text = PukCheckBox.Checked ? _lockCodeSubTextLabelPuk : _lockCodeVerificationSubTextLabel;
        }
    }
}
