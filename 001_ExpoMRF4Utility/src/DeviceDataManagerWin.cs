/*
 * Shows a window listing the measurement sessions stored on a connected device and copies the
 * checked ones into the data manager. On load it requests a summary packet, fills the list, then
 * collects up to one band-name packet per session. A click on the download button switches the
 * form into download mode and starts a worker task. For every checked session, the worker skips
 * sets already stored, requests the samples one by one and adds the finished set to the data
 * manager. The worker reports progress through helpers marshalled with Invoke, and it reads
 * _terminateDownloadThread before each sample; the button or Escape sets that flag to stop it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvteLin;
using System.Threading.Tasks;
using System.Threading;
using System.Linq;

namespace ExpoMRF4Utility
{
    public class DeviceDataManagerWin : Form
    {
        /// <summary>
        /// Null until DownloadSummary parses a summary with at least one session. Load skips the
        /// band-name step while it is null, and the worker looks up sessions here by data set ID
        /// minus one.
        /// </summary>
        private DataSetsOverviewModel? _dataSetsOverviewModel;
        /// <summary>
        /// True between entering and leaving download mode. It is written only inside
        /// SetDownloadMode on the UI thread and read by the Escape handler, which uses it to choose
        /// between stopping the worker and closing the form.
        /// </summary>
        private bool _downloadIsRunning = false;
        /// <summary>
        /// Set on the UI thread by the stop button or Escape and read by the worker before each
        /// sample. The worker clears it again before returning, so a later download does not stop
        /// at once.
        /// </summary>
        private bool _terminateDownloadThread = false;

        private readonly IExpomPacketHandler _packetHandler;
        private readonly IDataManager _dataManager;
        private readonly CalibrationDataSet _calibrationDataSet;
        private readonly int _deviceId;
        private readonly string _deviceName;
        /// <summary>
        /// Button text as set by the designer. While the button shows this text, a click starts a
        /// download; any other text, such as "Stop downloading" in download mode, turns the click
        /// into a stop request.
        /// </summary>
        private readonly string _downloadButtonDefaultText;

        private System.ComponentModel.IContainer components = null;
        private Button DownloadButton;
        private Button ClearDeviceButton;
        private ListView DataSetSummaryListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private Label DownloadBackslashLabel;
        /// <summary>
        /// Holds the running count of downloaded samples as text. The worker parses it, adds to it
        /// and writes it back through UpdateDownloadInfoLabel, and "done" is shown once it matches
        /// NSampleToDownloadLabel's text.
        /// </summary>
        private Label CntLabel;
        private ProgressBar DownloadDataSet_ProgressBar;
        private Label NSampleToDownloadLabel;
        private Button CloseButton;
        private Label StatusLabel;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Signatures that let the update methods call themselves again on the UI thread through
        /// Control.Invoke.
        /// </summary>
        private delegate void DownloadInfoDelegate(int numberOfSamples, bool shouldUpdatePlot);
        private delegate void SetDownloadModeDelegate(bool enterDownloadMode, int totalNumberOfSamples);
        /// <summary>
        /// Dependencies are only stored here; nothing is requested from the device until the Load
        /// event.
        /// </summary>
        public DeviceDataManagerWin(IExpomPacketHandler packetHandler, IDataManager dataManager, CalibrationDataSet calibrationDataSet, int deviceId, string deviceName)
        {
            _packetHandler = packetHandler;
            _dataManager = dataManager;
            _calibrationDataSet = calibrationDataSet;
            _deviceId = deviceId;
            _deviceName = deviceName;

            InitializeComponent();
            // Read right after InitializeComponent so it holds the designer's text, before any
            // mode switch changes it.
            _downloadButtonDefaultText = DownloadButton.Text;

            DataSetSummaryListView.View = View.Details;
            DataSetSummaryListView.CheckBoxes = true;
            // Columns are added in this order because DataSetListWithTotalNumberOfSamples reads
            // the ID from sub-item 0 and the sample count from sub-item 1. A width of -2 sizes the
            // first column to its header.
            DataSetSummaryListView.Columns.Add("Data Set ID", -2, HorizontalAlignment.Right);
            DataSetSummaryListView.Columns.Add("N Samples", 60, HorizontalAlignment.Right);
            DataSetSummaryListView.Columns.Add("Start Time", 150, HorizontalAlignment.Left);
            DataSetSummaryListView.Columns.Add("End Time", 150, HorizontalAlignment.Left);
            DataSetSummaryListView.Columns.Add("Interval (s)", 70, HorizontalAlignment.Left);
            // Overrides the designer's start value of 50 so the bar is empty before any download.
            DownloadDataSet_ProgressBar.Value = 0;
        }

        /// <summary>
        /// Runs once as the form loads. The summary comes first, because the band-name loop needs
        /// the session count that the summary delivers.
        /// </summary>
        private void DeviceDataManagerWin_Load(object sender, EventArgs e)
        {
            try
            {
                DownloadSummary();
            }
            catch (DeviceDataManager_NoDataSetsException ex)
            {
                // With no sessions on the device, the form is closed and the user is told why; the
                // return skips the band-name request.
                DownloadButton.Enabled = false;
                Close();
                MessageBox.Show(ex.Message);
                return;
            }

            // DownloadSummary leaves the model null when it gave up on a timeout or an unknown
            // exception, and then there is nothing to fetch band names for.
            if (_dataSetsOverviewModel == null)
            {
                return;
            }

            DownloadBandNamesLists(_dataSetsOverviewModel.Value.NumberOfMeasurementSessions);
        }

        #region Updating Destin Controls

        /// <summary>
        /// Called from the worker thread; when off the UI thread it calls itself again through
        /// Invoke. A failing Invoke is rethrown as DeviceDataManager_InvokationException, which the
        /// download code treats as a reason to stop. shouldUpdatePlot is only passed along.
        /// </summary>
        private void UpdateDownloadInfoLabel(int numberOfSamples, bool shouldUpdatePlot)
        {
            if (DownloadDataSet_ProgressBar.InvokeRequired)
            {
                DownloadInfoDelegate d = new DownloadInfoDelegate(UpdateDownloadInfoLabel);

                try
                {
                    Invoke(d, new object[] { numberOfSamples, shouldUpdatePlot });
                }
                catch (Exception)
                {
                    throw new DeviceDataManager_InvokationException("This Form seems not available anymore");
                }
            }
            else
            {
                // ProgressBar.Value must lie between Minimum and Maximum, and the setter throws
                // outside that range. SetDownloadMode sets Maximum to the total of the selected
                // sets.
                DownloadDataSet_ProgressBar.Value = numberOfSamples;
                CntLabel.Text = numberOfSamples.ToString();
                DownloadBackslashLabel.Text = "/";

                // A text comparison, e.g. "150" against "150", marks the end of the whole download
                // rather than the end of one set.
                if (CntLabel.Text == NSampleToDownloadLabel.Text)
                {
                    StatusLabel.Text = "done";
                }
            }
        }

        /// <summary>
        /// Same marshalling as UpdateDownloadInfoLabel, but a failed Invoke is not wrapped here and
        /// reaches the caller as it is.
        /// </summary>
        private void UpdateDownloadButtonText(string text)
        {
            if (DownloadDataSet_ProgressBar.InvokeRequired)
            {
                SyriroUtilities.SingleInputDelegate<string> d = new SyriroUtilities.SingleInputDelegate<string>(UpdateDownloadButtonText);
                Invoke(d, new object[] { text });
            }
            else
            {
                DownloadButton.Text = text;
            }
        }

        #endregion

        #region Download Summary Info & Band Names

        /// <summary>
        /// Asks the device for its session summary in one request/response exchange and fills the
        /// list. A timeout or unknown error shows a message and returns with the model still null.
        /// Invalid data or a display-message exception is only shown, and the method carries on
        /// with whatever the packet holds.
        /// </summary>
        private void DownloadSummary()
        {
            MeasurementSummaryPacket measurementSummaryPacket = new MeasurementSummaryPacket();

            try
            {
                byte[] payload = _packetHandler.Request(PacketIds.RequestMeasurementSummary.Id, null);
                _packetHandler.ParsePacket(payload, measurementSummaryPacket);

            }
            catch (ReceivedInvalidData_Exceptions ex)
            {
                MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace);
            }
            catch (TimeoutException ex)
            {
                MessageBox.Show($"Exception occurred requesting measurement summary: \n\n" + ex.Message);
                return;
            }
            catch (SyriroUtilities.DisplayMessage_Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Download Summary: Terminated downloading the measurement because unknown exception occurred while requesting measurement summary': \n\n" + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace);
                return;
            }

            // With no sessions, this exception goes to the Load handler, which closes the form;
            // the button stays disabled.
            if (measurementSummaryPacket.NumberOfMeasurementSessions == 0)
            {
                throw new DeviceDataManager_NoDataSetsException("No data sets available");
            }

            _dataSetsOverviewModel = new DataSetsOverviewModel(measurementSummaryPacket.MeasurementSessions);
            // Only a warning: above 400 stored sessions the user is told the device holds at most
            // 500 and is asked to clear it, and loading continues.
            if (_dataSetsOverviewModel.Value.NumberOfMeasurementSessions > 400)
            {
                MessageBox.Show($"Warning: The device now keeps more than " + Convert.ToString(400) + " data sets! " +
                    "\nBe aware that the device will not take more than " + Convert.ToString(500) + " data sets. " +
                    "\nPlease consider to save the logged data on any other data storage (e.g. PC, external drive,...) and clear the device.");
            }

            // The button is enabled here, once a summary with sessions has been read.
            DownloadButton.Enabled = true;
            DisplayDataSetsSummary();
        }


        /// <summary>
        /// Adds one row per session in summary order, with the interval converted from
        /// milliseconds, e.g. 2500 shows as 2.5. Rows start unchecked, so nothing is downloaded
        /// until the user ticks rows.
        /// </summary>
        private void DisplayDataSetsSummary()
        {
            for (int i = 0; i < _dataSetsOverviewModel.Value.NumberOfMeasurementSessions; i++)
            {
                ListViewItem listViewItem = new ListViewItem(_dataSetsOverviewModel.Value.MeasurementSessions[i].Dataset_ID.ToString());
                listViewItem.SubItems.Add(_dataSetsOverviewModel.Value.MeasurementSessions[i].NumberOfMeasurements.ToString());
                listViewItem.SubItems.Add(_dataSetsOverviewModel.Value.MeasurementSessions[i].StartTime.ToString());
                listViewItem.SubItems.Add(_dataSetsOverviewModel.Value.MeasurementSessions[i].EndTime.ToString());
                listViewItem.SubItems.Add((_dataSetsOverviewModel.Value.MeasurementSessions[i].SampleInterval_ms / 1000.0).ToString());

                DataSetSummaryListView.Items.Add(listViewItem);
            }
        }

        /// <summary>
        /// Sends one request, then reads the replies one at a time, with a timeout argument of 100
        /// for each, up to one reply per expected session.
        /// </summary>
        private void DownloadBandNamesLists(int numberOfExpectedDatasets)
        {
            _packetHandler.SendPacket(PacketIds.RequestListsOfBandNamesPerDataSet.Id, null);

            List<ListOfBandNamesPacket> listOfListOfBandNamesPacket = new List<ListOfBandNamesPacket>();

            for (int i = 0; i < numberOfExpectedDatasets; i++)
            {
                byte[] payload;
                try
                {
                    payload = _packetHandler.ReceivePacket(100);
                }
                catch (TimeoutException)
                {
                    // A reply that does not arrive in time ends the loop; packets read before it
                    // are still imported below.
                    break;
                }

                ListOfBandNamesPacket listOfBandNamesPacket = new ListOfBandNamesPacket();

                try
                {
                    _packetHandler.ParsePacket(payload, listOfBandNamesPacket);
                }
                catch (PacketHandler_ListOfBandNamesIsInvalidException)
                {
                    // An invalid list is dropped, but it still uses up one of the expected
                    // replies.
                    continue;
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Error occurred while parsing list of band names.\n\n" + ex.Message);
                    // Any other parse error shows a message and returns before the import, so this
                    // call keeps no band names.
                    return;
                }

                listOfListOfBandNamesPacket.Add(listOfBandNamesPacket);
            }

            // These band names are looked up later by session start time, when a downloaded set is
            // finished.
            _dataSetsOverviewModel?.ImportBandNames(listOfListOfBandNamesPacket);
        }

        #endregion

        #region Download Data Set

        /// <summary>
        /// Toggle behind the download button: with the default text it starts a download, otherwise
        /// it asks the running worker to stop.
        /// </summary>
        private void DownloadDataSet()
        {
            if (DownloadButton.Text == _downloadButtonDefaultText)
            {
                // Checked rows are read on the UI thread before the worker starts, so later
                // changes to the checks do not affect the running download.
                var (dataSetList, totalNumberOfSamples) = DataSetListWithTotalNumberOfSamples();

                if (dataSetList.Count == 0)
                {
                    MessageBox.Show("No data set selected!");
                    return;
                }

                // Download mode is set before Task.Run, so the button already reads "Stop
                // downloading" and Close and Clear are disabled when the worker begins.
                EnterDownloadMode(totalNumberOfSamples);

                Task.Run(() =>
                {
                    DownloadSelectedDataSets(dataSetList, _calibrationDataSet);
                });
            }
            else
            {
                // The worker sees this flag on its next sample, drops the set it was downloading
                // and exits download mode itself, so the button starts no second download before
                // the worker has ended. The sets stored before stay as they are.
                _terminateDownloadThread = true;
            }
        }

        /// <summary>
        /// Builds one item per checked row from the ID and sample-count columns and sums the
        /// counts. For example, checked rows with 120 and 30 samples give a total of 150 for the
        /// progress bar.
        /// </summary>
        private (List<DataSetListItem>, int) DataSetListWithTotalNumberOfSamples()
        {
            /* Creating list with all selected data sets id and the number of samples */
            var dataSetList = new List<DataSetListItem>();
            int totalNumberOfSamples = 0;
            foreach (ListViewItem item in DataSetSummaryListView.Items)
            {
                if (item.Checked)
                {
                    // The item is added first, and its fields are then filled through out
                    // arguments on the last list element.
                    dataSetList.Add(new DataSetListItem(0, 0));
                    bool dataSetIdParsed = int.TryParse(item.SubItems[0].Text, out dataSetList[^1].dataSetId);
                    bool nSamplesParsed = int.TryParse(item.SubItems[1].Text, out dataSetList[^1].nSamples);

                    // A failed parse is reported, but the item stays in the list with that field
                    // left at 0 by TryParse.
                    if (!dataSetIdParsed || !nSamplesParsed)
                    {
                        MessageBox.Show("String could not be parsed.");
                    }

                    totalNumberOfSamples += dataSetList[^1].nSamples;
                }
            }

            return (dataSetList, totalNumberOfSamples);
        }

        /// <summary>
        /// Drops at most one entry from the end of the logger list and one from the end of the scan
        /// list of the given set.
        /// </summary>
        private void RemoveLastSampleOfDataSet(IMeasurementDataSet measurementDataSet)
        {
            // The set is removed from the store once its logger or scan list becomes empty; a set
            // that is already gone is not removed a second time.
            if (measurementDataSet.LoggerDataSet.Count > 0)
            {
                int loggerIndex = measurementDataSet.LoggerDataSet.Count - 1;
                measurementDataSet.LoggerDataSet.RemoveAt(loggerIndex);

                if (measurementDataSet.LoggerDataSet.Count == 0)
                {
                    _dataManager.MeasurementDataSets.Remove(measurementDataSet);
                }
            }

            if (measurementDataSet.ScanDataSet.Count > 0)
            {
                int scanIndex = measurementDataSet.ScanDataSet.Count - 1;
                measurementDataSet.ScanDataSet.RemoveAt(scanIndex);

                if (measurementDataSet.ScanDataSet.Count == 0)
                {
                    _dataManager.MeasurementDataSets.Remove(measurementDataSet);
                }
            }
        }

        /// <summary>
        /// Runs on the worker task. When a set's download reports a stop, it leaves through
        /// ExitDownloadMode at once: sets added before stay in the data manager, and the set in
        /// progress is dropped.
        /// </summary>
        private void DownloadSelectedDataSets(List<DataSetListItem> dataSetList, CalibrationDataSet calibrationDataSet)
        {
            foreach (DataSetListItem dataSetItem in dataSetList)
            {
                // The session lookup takes the device's data set IDs as starting at 1 and
                // following the order of MeasurementSessions, e.g. ID 3 reads entry 2.
                DateTime measurementStartTime = _dataSetsOverviewModel.Value.MeasurementSessions[dataSetItem.dataSetId - 1].StartTime;
                DateTime measurementEndTime = _dataSetsOverviewModel.Value.MeasurementSessions[dataSetItem.dataSetId - 1].EndTime;

                // A set whose start and end times are already in the data manager is not
                // downloaded again, but ItemAlreadyExists still advances the progress by its
                // sample count.
                if (ItemAlreadyExists(measurementStartTime, measurementEndTime))
                {
                    continue;
                }

                var newMeasurementDataSet = new MeasurementDataSet(_deviceId, _deviceName, measurementStartTime, _dataSetsOverviewModel.Value.MeasurementSessions[dataSetItem.dataSetId - 1].EndTime, _dataSetsOverviewModel.Value.MeasurementSessions[dataSetItem.dataSetId - 1].SampleInterval_ms);

                // True means the download stopped or failed, so this set is neither given band
                // names nor added.
                if (DownloadSamplesOfSpecificDataSets(dataSetItem.dataSetId, dataSetItem.nSamples, newMeasurementDataSet, calibrationDataSet))
                {
                    ExitDownloadMode();
                    return;
                }

                DateTime startTime = _dataSetsOverviewModel.Value.MeasurementSessions[dataSetItem.dataSetId - 1].StartTime;
                newMeasurementDataSet.AddBandNamesToLoggerData(_dataSetsOverviewModel.Value.GetBandNamesForStartTime(startTime));

                _dataManager.AddData(newMeasurementDataSet);
            }

            // The sort is reached only after a full run; a run that stops early leaves its new
            // sets in the order they were added.
            _dataManager.MeasurementDataSets.Sort((x, y) => DateTime.Compare(x.StartTime, y.StartTime));
            UpdateDownloadButtonText(_downloadButtonDefaultText);
            ExitDownloadMode();
        }

        /// <summary>
        /// Matches on both start and stop time. On a match it adds the stored set's sample count to
        /// the progress text, e.g. 40 shown plus a stored set of 60 gives 100, so skipped sets
        /// still count toward the total. It returns true on a match even if the progress update
        /// could not be marshalled.
        /// </summary>
        private bool ItemAlreadyExists(DateTime beginDate, DateTime endDate)
        {
            foreach (MeasurementDataSet dataSet in _dataManager.MeasurementDataSets)
            {
                if (dataSet.StartTime == beginDate && dataSet.StopTime == endDate)
                {
                    int currentSampleNumber;

                    // On a parse failure TryParse leaves 0, so the count restarts from the stored
                    // set's size.
                    if (!int.TryParse(CntLabel.Text, out currentSampleNumber))
                    {
                        MessageBox.Show("String could not be passed.");
                    }

                    currentSampleNumber += dataSet.TotalNumberOfSamples;

                    try
                    {
                        UpdateDownloadInfoLabel(currentSampleNumber, false);
                    }
                    catch (DeviceDataManager_InvokationException)
                    {
                        return true;
                    }

                    return true;
                }
            }

            return false;
        }

        private void EnterDownloadMode(int totalNumberOfSamples)
        {
            SetDownloadMode(true, totalNumberOfSamples);
        }

        /// <summary>
        /// Leaving download mode also restores the default button text, which makes the next click
        /// take the start branch of DownloadDataSet again.
        /// </summary>
        private void ExitDownloadMode()
        {
            SetDownloadMode(false, 0);
        }

        /// <summary>
        /// Called from the UI thread on start and from the worker when it ends. From the worker it
        /// is marshalled with Invoke, and a failure there is only shown in a message box.
        /// </summary>
        private void SetDownloadMode(bool enterDownloadMode, int totalNumberOfSamples)
        {
            if (InvokeRequired)
            {
                SetDownloadModeDelegate d = new SetDownloadModeDelegate(SetDownloadMode);

                try
                {
                    Invoke(d, new object[] { enterDownloadMode, totalNumberOfSamples });
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace);
                }
            }
            else
            {
                if (enterDownloadMode)
                {
                    _downloadIsRunning = true;

                    CloseButton.Enabled = false;
                    ClearDeviceButton.Enabled = false;

                    CntLabel.Text = "0";
                    NSampleToDownloadLabel.Text = totalNumberOfSamples.ToString();
                    // Maximum is the summed sample count of the checked sets, the same number
                    // shown in NSampleToDownloadLabel.
                    DownloadDataSet_ProgressBar.Maximum = totalNumberOfSamples;
                    DownloadDataSet_ProgressBar.Value = 0;
                    StatusLabel.Text = "... collecting samples ...";

                    // This text differs from the default, so the next click goes to the stop
                    // branch of DownloadDataSet.
                    DownloadButton.Text = "Stop downloading";
                }
                else
                {
                    _downloadIsRunning = false;

                    CloseButton.Enabled = true;
                    ClearDeviceButton.Enabled = true;

                    DownloadButton.Text = _downloadButtonDefaultText;
                    StatusLabel.Text = "";
                }
            }
        }

        /// <summary>
        /// Returns true when the download stopped, for one of these reasons: the stop flag, a
        /// timeout, the form no longer reachable, or an unknown exception. It returns false when
        /// the loop ran through and the band settings were copied. One select request is sent for
        /// the set, then samples are fetched one request at a time with the arguments 150 and 1.
        /// </summary>
        private bool DownloadSamplesOfSpecificDataSets(int dataSetId, int nSamples, MeasurementDataSet measurementDataSet, CalibrationDataSet calibrationDataSet)
        {
            RequestSample requestSampleReqPacket = new RequestSample();
            MeasurementDatumPoint? measurementDatumSampleParsed = null;
            int lostSampleCounter = 0;

            try
            {
                byte[] payload;

                var requestSpecificDataSetPacket = new RequestSpecificDataSet(dataSetId, 1);
                payload = _packetHandler.ConcatenatePacket(requestSpecificDataSetPacket);

                _packetHandler.SendPacket(PacketIds.RequestSpecificDataSet.Id, payload);

                for (int i = 0; i < nSamples; i++)
                {
                    try
                    {
                        // Checked before every request, so a stop takes effect between samples;
                        // the progress display is reset to 0 on the way out.
                        if (_terminateDownloadThread)
                        {
                            _terminateDownloadThread = false;
                            UpdateDownloadInfoLabel(0, false);
                            return true;
                        }

                        payload = _packetHandler.ConcatenatePacket(requestSampleReqPacket);
                        payload = _packetHandler.Request(PacketIds.RequestSample.Id, payload, 150, 1);

                        measurementDatumSampleParsed = new MeasurementDatumPoint();
                        _packetHandler.ParsePacket(payload, measurementDatumSampleParsed, calibrationDataSet);
                        measurementDataSet.AddSample(measurementDatumSampleParsed);

                        int currentNumberOfSamples;

                        // The count is read back from the label, so it carries on across sets
                        // rather than restarting for each set.
                        if (!int.TryParse(CntLabel.Text, out currentNumberOfSamples))
                        {
                            MessageBox.Show("String could not be parsed.");
                        }

                        currentNumberOfSamples++;

                        UpdateDownloadInfoLabel(currentNumberOfSamples, false);
                    }
                    catch (ReceivedInvalidData_Exceptions)
                    {
                        if (measurementDatumSampleParsed!.SequenceNumber == 1)
                        {
                            dataSetId++;
                        }
                    }
                    catch (TimeoutException ex)
                    {
                        MessageBox.Show($"Timeout occurred requesting sample: \n\n" + ex.Message);
                        return true;
                    }
                    catch (SyriroUtilities.ReceivedInvalidPattern_Exceptions ex)
                    {
                        // Reported and skipped: the loop moves on without adding this sample or
                        // advancing the count.
                        MessageBox.Show($"Error reading packet!\n\n" + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace);
                    }
                    catch (DeviceDataManager_InvokationException)
                    {
                        MessageBox.Show($"Download Terminated:\nOnly the data sets that finished downloading are kept in the data list.");
                        return true;
                    }
                    catch (SyriroUtilities.DisplayMessage_Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show($"Download Sample: Terminated downloading the measurement because unknown exception occurred while requesting a measurement: \n\n" + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace);
                        return true;
                    }

                    // The device's sequence number wins over the loop counter. For example, if i
                    // is 4 (expecting 5) and sample 8 arrives, lostSampleCounter grows by 3 and i
                    // becomes 7, so the next pass expects 9. A sample whose number was never read
                    // (still 0) leaves the counter as it is.
                    if (measurementDatumSampleParsed != null && measurementDatumSampleParsed.SequenceNumber > 0 && measurementDatumSampleParsed.SequenceNumber != i + 1)
                    {
                        // If a request failed before a new datum was created, the previous datum,
                        // numbered i, is still held. The counter then drops by 1 and i steps back,
                        // so the same sample is asked for again.
                        lostSampleCounter += measurementDatumSampleParsed.SequenceNumber - (i + 1);
                        i = measurementDatumSampleParsed.SequenceNumber - 1;
                    }
                }

                // Records whether the calibration set was valid at the end of this set's download.
                measurementDataSet.CalibrationHasBeenComputed = calibrationDataSet.CalibrationDataValid;

                if (measurementDataSet.LoggerDataSet.Count > 0)
                {
                    // Band settings are copied from the first logger sample only, taking its first
                    // NumberOfBands entries; the scan bands below follow the same rule.
                    for (int bandIndex = 0; bandIndex < measurementDataSet.LoggerDataSet[0].NumberOfBands; bandIndex++)
                    {
                        measurementDataSet.AllLoggerBands.Add(measurementDataSet.LoggerDataSet[0].BandSettings[bandIndex]);
                    }
                }

                if (measurementDataSet.ScanDataSet.Count > 0)
                {
                    for (int bandIndex = 0; bandIndex < measurementDataSet.ScanDataSet[0].NumberOfBands; bandIndex++)
                    {
                        measurementDataSet.AllScanBands.Add(measurementDataSet.ScanDataSet[0].BandSettings[bandIndex]);
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers sending the select request and the steps after the loop; any error there
                // is shown with its stack trace and counts as a stop.
                MessageBox.Show($"Unknown error occurred.\n\n" + ex.StackTrace);
                return true;
            }

            return false;
        }

        #endregion

        #region User Interface Events

        private void DownloadButton_Click(object sender, EventArgs e)
        {
            DownloadDataSet();
        }

        /// <summary>
        /// After confirmation, sends DeleteLog without waiting for a reply and empties the list;
        /// the download button is disabled because no session rows remain.
        /// </summary>
        private void ClearDeviceButton_Click(object sender, EventArgs e)
        {
            var dialogResult = MessageBox.Show("Delete data on the connected device? \n\n(This will delete all data sets!)", "Warning", MessageBoxButtons.YesNo);

            if (dialogResult == DialogResult.Yes)
            {
                _packetHandler.SendPacket(PacketIds.DeleteLog.Id, null);
                DownloadButton.Enabled = false;

                DataSetSummaryListView.Items.Clear();
            }
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// During a download, Escape sets the stop flag, pauses the UI thread for 500 ms and then
        /// passes the key on. Outside a download, it closes the window and marks the key as
        /// handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                if (_downloadIsRunning)
                {
                    _terminateDownloadThread = true;
                    Thread.Sleep(500);
                }
                else
                {
                    Close();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the components container when disposing, then lets the base form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// DownloadButton starts disabled here and is enabled by DownloadSummary. Its Text set here
        /// becomes the default text that the constructor captures.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceDataManagerWin));
            DownloadButton = new Button();
            ClearDeviceButton = new Button();
            StatusLabel = new Label();
            NSampleToDownloadLabel = new Label();
            DownloadBackslashLabel = new Label();
            CntLabel = new Label();
            DownloadDataSet_ProgressBar = new ProgressBar();
            DataSetSummaryListView = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            columnHeader4 = new ColumnHeader();
            columnHeader5 = new ColumnHeader();
            CloseButton = new Button();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // DownloadButton
            // 
            DownloadButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            DownloadButton.Enabled = false;
            DownloadButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            DownloadButton.Location = new System.Drawing.Point(3, 3);
            DownloadButton.Name = "DownloadButton";
            DownloadButton.Size = new System.Drawing.Size(299, 31);
            DownloadButton.TabIndex = 38;
            DownloadButton.Text = "Download selected data sets";
            DownloadButton.UseVisualStyleBackColor = true;
            DownloadButton.Click += new EventHandler(DownloadButton_Click);
            // 
            // ClearDeviceButton
            // 
            ClearDeviceButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ClearDeviceButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            ClearDeviceButton.Location = new System.Drawing.Point(308, 3);
            ClearDeviceButton.Name = "ClearDeviceButton";
            ClearDeviceButton.Size = new System.Drawing.Size(300, 31);
            ClearDeviceButton.TabIndex = 49;
            ClearDeviceButton.Text = "Clear Device";
            ClearDeviceButton.UseVisualStyleBackColor = true;
            ClearDeviceButton.Click += new EventHandler(ClearDeviceButton_Click);
            // 
            // StatusLabel
            // 
            StatusLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            StatusLabel.AutoSize = true;
            StatusLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            StatusLabel.Location = new System.Drawing.Point(449, 408);
            StatusLabel.Margin = new Padding(2, 0, 2, 0);
            StatusLabel.Name = "StatusLabel";
            StatusLabel.Size = new System.Drawing.Size(0, 13);
            StatusLabel.TabIndex = 57;
            // 
            // NSampleToDownloadLabel
            // 
            NSampleToDownloadLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            NSampleToDownloadLabel.AutoSize = true;
            NSampleToDownloadLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            NSampleToDownloadLabel.Location = new System.Drawing.Point(385, 408);
            NSampleToDownloadLabel.Margin = new Padding(2, 0, 2, 0);
            NSampleToDownloadLabel.Name = "NSampleToDownloadLabel";
            NSampleToDownloadLabel.Size = new System.Drawing.Size(0, 13);
            NSampleToDownloadLabel.TabIndex = 56;
            // 
            // DownloadBackslashLabel
            // 
            DownloadBackslashLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            DownloadBackslashLabel.AutoSize = true;
            DownloadBackslashLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            DownloadBackslashLabel.Location = new System.Drawing.Point(372, 408);
            DownloadBackslashLabel.Margin = new Padding(2, 0, 2, 0);
            DownloadBackslashLabel.Name = "DownloadBackslashLabel";
            DownloadBackslashLabel.Size = new System.Drawing.Size(0, 13);
            DownloadBackslashLabel.TabIndex = 55;
            // 
            // CntLabel
            // 
            CntLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            CntLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            CntLabel.Location = new System.Drawing.Point(329, 408);
            CntLabel.Margin = new Padding(2, 0, 2, 0);
            CntLabel.Name = "CntLabel";
            CntLabel.Size = new System.Drawing.Size(45, 14);
            CntLabel.TabIndex = 54;
            CntLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DownloadDataSet_ProgressBar
            // 
            DownloadDataSet_ProgressBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            DownloadDataSet_ProgressBar.Location = new System.Drawing.Point(17, 385);
            DownloadDataSet_ProgressBar.Margin = new Padding(2);
            DownloadDataSet_ProgressBar.Name = "DownloadDataSet_ProgressBar";
            DownloadDataSet_ProgressBar.Size = new System.Drawing.Size(610, 20);
            DownloadDataSet_ProgressBar.Step = 1;
            DownloadDataSet_ProgressBar.TabIndex = 53;
            DownloadDataSet_ProgressBar.Value = 50;
            // 
            // DataSetSummaryListView
            // 
            DataSetSummaryListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            DataSetSummaryListView.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            DataSetSummaryListView.FullRowSelect = true;
            DataSetSummaryListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            DataSetSummaryListView.HideSelection = false;
            DataSetSummaryListView.Location = new System.Drawing.Point(17, 18);
            DataSetSummaryListView.Margin = new Padding(2);
            DataSetSummaryListView.Name = "DataSetSummaryListView";
            DataSetSummaryListView.Size = new System.Drawing.Size(610, 315);
            DataSetSummaryListView.TabIndex = 52;
            DataSetSummaryListView.UseCompatibleStateImageBehavior = false;
            // 
            // CloseButton
            // 
            CloseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CloseButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            CloseButton.Location = new System.Drawing.Point(526, 445);
            CloseButton.Name = "CloseButton";
            CloseButton.Size = new System.Drawing.Size(100, 22);
            CloseButton.TabIndex = 57;
            CloseButton.Text = "Close";
            CloseButton.UseVisualStyleBackColor = true;
            CloseButton.Click += new EventHandler(CloseButton_Click);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(ClearDeviceButton, 1, 0);
            tableLayoutPanel1.Controls.Add(DownloadButton, 0, 0);
            tableLayoutPanel1.Location = new System.Drawing.Point(15, 335);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Size = new System.Drawing.Size(611, 39);
            tableLayoutPanel1.TabIndex = 58;
            // 
            // DeviceDataManagerWin
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(648, 487);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(StatusLabel);
            Controls.Add(CloseButton);
            Controls.Add(NSampleToDownloadLabel);
            Controls.Add(DownloadBackslashLabel);
            Controls.Add(CntLabel);
            Controls.Add(DataSetSummaryListView);
            Controls.Add(DownloadDataSet_ProgressBar);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(2);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(585, 461);
            Name = "DeviceDataManagerWin";
            Text = "Device Data Manager";
            Load += new EventHandler(DeviceDataManagerWin_Load);
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
