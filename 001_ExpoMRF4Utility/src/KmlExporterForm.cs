/*
 * The constructor lists the data set's logger bands in a checked list box. The save button needs
 * at least one checked band, asks for a file name through WinFormsFileHandler and calls SaveKml.
 * SaveKml writes all styles first and then one folder per checked band through Kml. An exception
 * while saving is shown in a message box and leaves the form open; only a finished save closes it.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using EvteLin;

using ExpoMRF4Utility;

namespace KmlGerenator
{
    /// <summary>
    /// Saves the logger samples of one data set as a KML file. Every checked band becomes one
    /// folder with its own style, and every sample with a GPS fix one bar whose height is the
    /// band's RMS value.
    /// </summary>
    public class KmlExporterForm : Form
    {
        /// <summary>
        /// Fixed at construction; its AllLoggerBands order sets the list indices that SaveKml uses
        /// to pick RMS values.
        /// </summary>
        private readonly IMeasurementDataSet _measurementDataSet;
        private Label BandsLabel;
        private CheckedListBox BandsCheckedListBox;
        private Button SaveButton;

        public KmlExporterForm(IMeasurementDataSet measurementDataSet)
        {
            _measurementDataSet = measurementDataSet;
            InitializeComponent();

            // Every band starts checked.
            foreach (var band in _measurementDataSet.AllLoggerBands)
            {
                // Items follow AllLoggerBands order, so an item's index is also its band index
                // into the RMS arrays. Null characters are removed from the name, and the kHz
                // centre frequency is shown in MHz with invariant culture, e.g. 947500 kHz becomes
                // "947.5 MHz".
                BandsCheckedListBox.Items.Add(band.BandName.Replace("\0", "") + " (" + (band.CenterFrequency_kHz / 1000.0).ToString(CultureInfo.InvariantCulture) + " MHz)", true);
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            if (BandsCheckedListBox.CheckedIndices.Count == 0)
            {
                MessageBox.Show("Select a band");
                return;
            }

            var filePathAndName = WinFormsFileHandler.GetFilePathAndName(
                                    WinFormsFileHandler.GenerateFileNameDate(_measurementDataSet.DeviceId, _measurementDataSet.StartTime),
                                    "KML (*" + Kml.CFileExtension + ")|*" + Kml.CFileExtension);
            // An empty name ends the click without writing anything.
            if (filePathAndName == "") return;

            try
            {
                // The chosen name has no extension, so it is appended here.
                SaveKml(filePathAndName + Kml.CFileExtension);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return;
            }
            Close();
        }

        /// <summary>
        /// Writes the checked bands to filePath. A sample whose latitude starts with '-' has no GPS
        /// fix and is left out.
        /// </summary>
        public void SaveKml(string filePath)
        {
            // Each checked item index is also the band index used below for the RMS arrays.
            var bandIndices = BandsCheckedListBox.CheckedIndices.Cast<int>().ToList();
            var kml = new Kml(Path.GetDirectoryName(filePath), Path.GetFileName(filePath), CultureInfo.InvariantCulture);

            kml.SetUpXmlFile();
            // One style per folder, in folder order, so the points of folder n use style n.
            foreach (var _ in bandIndices)
            {
                kml.AddStyle();
            }
            foreach (var bandIndex in bandIndices)
            {
                kml.StartDataSet(BandsCheckedListBox.Items[bandIndex].ToString());
                foreach (var point in _measurementDataSet.LoggerDataSet.Where(point => point.GpsLatitude[0] != '-'))
                {
                    // Takes the calibrated RMS once calibration has been computed, otherwise the
                    // raw RMS, for this band's index.
                    kml.AddPoint(point.GpsLongitude, point.GpsLatitude,
                        _measurementDataSet.CalibrationHasBeenComputed ? point.CalibratedDataRms[bandIndex] : point.RawDataRms[bandIndex]);
                }
                kml.EndDataSet();
            }
            // The document is finished before the file is closed.
            kml.EndUpXmlFile();
            kml.CloseXmlFile();
        }

        private void InitializeComponent()
        {
            BandsLabel = new Label();
            BandsCheckedListBox = new CheckedListBox();
            SaveButton = new Button();
            SuspendLayout();
            // 
            // BandsLabel
            // 
            BandsLabel.AutoSize = true;
            BandsLabel.Location = new Point(12, 9);
            BandsLabel.Name = "BandsLabel";
            BandsLabel.Text = "Bands to save:";
            // 
            // BandsCheckedListBox
            // 
            BandsCheckedListBox.CheckOnClick = true;
            BandsCheckedListBox.Location = new Point(12, 30);
            BandsCheckedListBox.Name = "BandsCheckedListBox";
            BandsCheckedListBox.Size = new Size(260, 184);
            BandsCheckedListBox.TabIndex = 0;
            // 
            // SaveButton
            // 
            SaveButton.Location = new Point(172, 226);
            SaveButton.Name = "SaveButton";
            SaveButton.Size = new Size(100, 25);
            SaveButton.TabIndex = 1;
            SaveButton.Text = "Save as KML...";
            SaveButton.Click += SaveButton_Click;
            // 
            // KmlExporterForm
            // 
            ClientSize = new Size(284, 263);
            Controls.Add(BandsLabel);
            Controls.Add(BandsCheckedListBox);
            Controls.Add(SaveButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "KmlExporterForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Save as KML";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
