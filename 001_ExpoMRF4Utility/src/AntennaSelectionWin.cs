using EvteLin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ExpoMRF4Utility
{
    /// <summary>
    /// A windows form that lets the user choose which antennas
    /// are active for the bands selected in a band list.
    /// </summary>
    public partial class AntennaSelectionWin : Form, IAntennaSelectionWin
    {
        private readonly ILoggerSettings _loggerSettings;

        /// <summary>
        /// Holds the antenna states shown and edited by this window.
        /// </summary>
        public IAntennaSelector AntennaSelectorModel { get; private set; }

        /// <summary>
        /// Indices of the bands whose antenna states are being edited.
        /// </summary>
        private List<int> _selectedIndices = new List<int>();

        public AntennaSelectionWin(ILoggerSettings loggerSettings)
        {
            AntennaSelectorModel = new AntennaSelector();
            _loggerSettings = loggerSettings;
            InitializeComponent();
        }

        private void AntennaSelectWin_Load(object sender, EventArgs e)
        {
            // Each box shows the inverse of its Value, so a ticked box means a false Value.
            // OkButton_Click applies the same inversion, so change both together.
            Antenna1_CheckBox.Checked = !AntennaSelectorModel.Antenna1.Value;
            Antenna2_CheckBox.Checked = !AntennaSelectorModel.Antenna2.Value;
            Antenna3_CheckBox.Checked = !AntennaSelectorModel.Antenna3.Value;
            Antenna4_CheckBox.Checked = !AntennaSelectorModel.Antenna4.Value;
        }

        /// <summary>
        /// Shows the window for the bands selected in the given list view.
        /// Nothing is shown if no band is selected.
        /// </summary>
        /// <param name="bandListView">List of bands.</param>
        public void ShowDialog(ListView bandListView)
        {
            // Copied into a new list so later selection changes do not alter which bands OK
            // updates.
            _selectedIndices = bandListView.SelectedIndices.Cast<int>().ToList();
            // With no band selected the dialog is not shown and the settings stay unchanged.
            if (_selectedIndices.Count == 0)
                return;

            // Must run before base.ShowDialog, which raises Load, so the boxes start from this
            // band's values. Only the focused item is read, but OK writes to every selected band.
            ReadAntennaActivationValues(bandListView.FocusedItem);
            base.ShowDialog();
        }

        private void ReadAntennaActivationValues(ListViewItem focusedItem)
        {
            // Sub-items 5 to 8 hold the four antenna states, so at least nine are needed.
            if (focusedItem.SubItems.Count < 9)
                throw new AntennaSelectWin_InvalidInput("Currently selected item does not have enough entries.");

            AntennaSelectorModel.Antenna1 = AntennaStates.Parse(focusedItem.SubItems[5].Text);
            AntennaSelectorModel.Antenna2 = AntennaStates.Parse(focusedItem.SubItems[6].Text);
            AntennaSelectorModel.Antenna3 = AntennaStates.Parse(focusedItem.SubItems[7].Text);
            AntennaSelectorModel.Antenna4 = AntennaStates.Parse(focusedItem.SubItems[8].Text);
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            AntennaSelectorModel.Antenna1 = AntennaStates.Parse(!Antenna1_CheckBox.Checked);
            AntennaSelectorModel.Antenna2 = AntennaStates.Parse(!Antenna2_CheckBox.Checked);
            AntennaSelectorModel.Antenna3 = AntennaStates.Parse(!Antenna3_CheckBox.Checked);
            AntennaSelectorModel.Antenna4 = AntennaStates.Parse(!Antenna4_CheckBox.Checked);
            _loggerSettings.UpdateAntennaStates(_selectedIndices, AntennaSelectorModel);
            Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes like Cancel and leaves the settings untouched. Returning true marks
            // the key as handled.
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
