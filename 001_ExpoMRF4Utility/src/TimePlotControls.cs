/*
 * Bundles one LiveCharts CartesianChart and the WinForms controls around it (scroll bar, warning
 * labels, frequency list, check boxes, combo boxes, pickers, info images and a reset button) into
 * a single object that can be passed around in place of many separate control references. The
 * constructor copies each argument into a get-only property, so the set of controls is fixed once
 * built, while each control itself stays fully changeable.
 */
using LiveCharts.WinForms;
using System.Windows.Forms;

namespace ExpoMRF4Utility {
    public class TimePlotControls {

        /// <summary>
        /// Get-only auto properties can be assigned only in the constructor, so every reference
        /// below keeps the control passed at construction.
        /// </summary>
        public CartesianChart CartesianChart { get; }

        public HScrollBar HScrollBar { get; }

        public Label RawDataWarningLabel { get; }

        public Label IntervalLengthWarningLabel { get; }

        public ListView FrequencyListView { get; }

        public CheckBox ShowTotalCheckBox { get; }

        public CheckBox ShowTotalSelectedCheckBox { get; }

        public ComboBox DisplayQualityComboBox { get; }

        public Label DisplayQualityLabel { get; }

        public ComboBox DataTypeComboBox { get; }

        public Label DataTypeLabel { get; }

        public CheckBox ManualMaxYCheckBox { get; }

        public NumericUpDown ManualMaxYNumericUpDown { get; }

        public CheckBox TimeSelectionOverrideCheckBox { get; }

        /// <summary>
        /// Each end of the time selection is held as two pickers, one named for the date and one
        /// for the time, plus a label.
        /// </summary>
        public DateTimePicker TimeSelectionStartDatePicker { get; }

        public DateTimePicker TimeSelectionStartTimePicker { get; }

        public DateTimePicker TimeSelectionStopDatePicker { get; }

        public DateTimePicker TimeSelectionStopTimePicker { get; }

        public Label TimeSelectionStartLabel { get; }

        public Label TimeSelectionStopLabel { get; }

        /// <summary>
        /// The three info tabs are plain PictureBox references with no behaviour attached here.
        /// </summary>
        public PictureBox ManualAxisYInfoTab { get; }

        public PictureBox ShowTotalsInfoTab { get; }

        public PictureBox TimeSelectionInfoTab { get; }

        public Button ResetButton { get; }

        /// <summary>
        /// Assigns every argument to its matching property in declaration order, with no null
        /// checks, so a null argument leaves a null property. Many parameters share a type, so
        /// swapping two labels, check boxes, combo boxes or pickers still compiles but wires the
        /// wrong control.
        /// </summary>
        public TimePlotControls(CartesianChart cartesianChart, HScrollBar hScrollBar, Label rawDataWarningLabel, Label intervalLengthWarningLabel, ListView frequencyListView, CheckBox showTotalCheckBox, CheckBox showTotalSelectedCheckBox, ComboBox displayQualityComboBox, Label displayQualityLabel, ComboBox dataTypeComboBox, Label dataTypeLabel, CheckBox manualMaxYCheckBox, NumericUpDown manualMaxYNumericUpDown, CheckBox timeSelectionOverrideCheckBox, DateTimePicker timeSelectionStartDatePicker, DateTimePicker timeSelectionStartTimePicker, DateTimePicker timeSelectionStopDatePicker, DateTimePicker timeSelectionStopTimePicker, Label timeSelectionStartLabel, Label timeSelectionStopLabel, PictureBox manualAxisYInfoTab, PictureBox showTotalsInfoTab, PictureBox timeSelectionInfoTab, Button resetButton) {
            CartesianChart = cartesianChart;
            HScrollBar = hScrollBar;
            RawDataWarningLabel = rawDataWarningLabel;
            IntervalLengthWarningLabel = intervalLengthWarningLabel;
            FrequencyListView = frequencyListView;
            ShowTotalCheckBox = showTotalCheckBox;
            ShowTotalSelectedCheckBox = showTotalSelectedCheckBox;
            DisplayQualityComboBox = displayQualityComboBox;
            DisplayQualityLabel = displayQualityLabel;
            DataTypeComboBox = dataTypeComboBox;
            DataTypeLabel = dataTypeLabel;
            ManualMaxYCheckBox = manualMaxYCheckBox;
            ManualMaxYNumericUpDown = manualMaxYNumericUpDown;
            TimeSelectionOverrideCheckBox = timeSelectionOverrideCheckBox;
            TimeSelectionStartDatePicker = timeSelectionStartDatePicker;
            TimeSelectionStartTimePicker = timeSelectionStartTimePicker;
            TimeSelectionStopDatePicker = timeSelectionStopDatePicker;
            TimeSelectionStopTimePicker = timeSelectionStopTimePicker;
            TimeSelectionStartLabel = timeSelectionStartLabel;
            TimeSelectionStopLabel = timeSelectionStopLabel;
            ManualAxisYInfoTab = manualAxisYInfoTab;
            ShowTotalsInfoTab = showTotalsInfoTab;
            TimeSelectionInfoTab = timeSelectionInfoTab;
            ResetButton = resetButton;
        }
    }
}
