/*
 * Downloads a device's error log through the packet handler, lists each entry, counts how often
 * each error flag bit occurs across all entries, and lets the user inspect one entry's flags or
 * erase the log. On load, DownloadErrorLog first asks for the entry count with cmd 0, then sends
 * cmd 1 that many times and parses each reply into an ErrorLog. The load handler adds one row per
 * entry and, if there is at least one row, GenerateStatistics tallies the set bits. Selecting a
 * row rebuilds the flag list, which feeds the label, and clearing sends an erase packet and then
 * re-reads the count to confirm it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvteLin;

namespace ExpoMRF4Utility
{
    public partial class ErrorLogWin : Form
    {
        /// <summary>
        /// Filled with the entry count by ParsePacket; both the download and ClearErrorLog reuse
        /// this one object.
        /// </summary>
        private readonly ErrorLogReport _errorLogReport = new ErrorLogReport();
        /// <summary>
        /// Kept in download order, so an index here matches the row index in ErrorLogsListView; the
        /// selection handler depends on that.
        /// </summary>
        private readonly List<ErrorLog> _errorLogs = new List<ErrorLog>();
        /// <summary>
        /// Each element is a flag number followed by a newline; it keeps growing unless cleared
        /// before each ParseErrorLogFlags call.
        /// </summary>
        private readonly List<string> _listOfSetErrorFlags = new List<string>();

        /// <summary>
        /// One statistics row: a flag bit number and the number of entries that have that bit set.
        /// </summary>
        private class ErrorStatistic {
            public int errorId;
            public int quantityOfOccurrence;
        }

        private readonly List<ErrorStatistic> _errorLogStatistics = new List<ErrorStatistic>();

        private readonly IExpomPacketHandler _packetHandler;

        public ErrorLogWin(IExpomPacketHandler packetHandler) {
            _packetHandler = packetHandler;
            
            InitializeComponent();

            // Setup the results list
            ErrorLogsListView.View = View.Details;
            // Column order matches the order of the subitems that ErrorLogWin_Load adds.
            ErrorLogsListView.Columns.Add("Date/Time", 140, HorizontalAlignment.Center);
            ErrorLogsListView.Columns.Add("FW Release", 80, HorizontalAlignment.Center);
            ErrorLogsListView.Columns.Add("ErrorLog - Seq#", 101, HorizontalAlignment.Center);
            

            // Setup statistics list
            ErrorStatisticListView.View = View.Details;
            ErrorStatisticListView.Columns.Add("Error ID", 55, HorizontalAlignment.Center);
            ErrorStatisticListView.Columns.Add("Quantity of occurrence", 135, HorizontalAlignment.Center);
        }

        /// <summary>
        /// Any exception from the download or the statistics is shown in a message box rather than
        /// passed on, and rows added before the failure stay.
        /// </summary>
        private void ErrorLogWin_Load(object sender, EventArgs e) {
            try {
                // Get the error log
                DownloadErrorLog();
                // Populate the error log
                for (var i = 0; i < _errorLogs.Count; i++) {
                    // The firmware column joins version and revision with a dot, so version 3 and
                    // revision 12 show as "3.12".
                    var item = new ListViewItem(_errorLogs[i].dateTime.ToString());
                    // Populate firmware release column
                    item.SubItems.Add(
                        $"{_errorLogs[i].firmwareVersion}.{_errorLogs[i].firmwareRevision}");

                    // Populate sequence number column
                    item.SubItems.Add(_errorLogs[i].sequenceNumber.ToString());

                    //Add the row
                    ErrorLogsListView.Items.Add(item);
                }

                // Only generate statistics if there is at least one entry in the list view
                if (ErrorLogsListView.Items.Count > 0) GenerateStatistics();

            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }

        }

        private void DownloadErrorLog() {

            // The same request object is reused, and only its cmd changes between the count query
            // and the entry requests.
            var request = new ErrorLogRequestCmd();
            try {
                //-----------------------------------------------------------------------------
                //                      load the Quantity data object
                //-----------------------------------------------------------------------------
                request.cmd = 0;
                var buffer = _packetHandler.ConcatenatePacket(request);
                //-----------------------------------------------------------------------------
                //                       send the request for Quantity Error Log
                //-----------------------------------------------------------------------------
                var serialResponse = _packetHandler.Request(PacketIds.RequestErrorLog.Id, buffer);

                _packetHandler.ParsePacket(serialResponse, _errorLogReport);
                //-----------------------------------------------------------------------------
                //                       check if any error log is available
                //-----------------------------------------------------------------------------
                if (_errorLogReport.nErrorLogs == 0) {
                    MessageBox.Show("No error log available");
                    // With no entries the window closes, no entry requests are sent, and
                    // _errorLogs stays empty.
                    Close();
                }
                else {
                    //download the error log
                    request.cmd = 1;
                    // The loop always makes nErrorLogs requests, so after parse failures
                    // _errorLogs can hold fewer entries than the reported count.
                    for (var i = 0; i < _errorLogReport.nErrorLogs; i++) {
                        try {
                            buffer = _packetHandler.ConcatenatePacket(request);
                            serialResponse = _packetHandler.Request(PacketIds.RequestErrorLog.Id, buffer); //send request
                            // The entry is added once parsed, so a ReceivedInvalidData_Exceptions
                            // from parsing leaves it out and the loop moves on to the next entry.
                            var errorLog = new ErrorLog();
                            _packetHandler.ParsePacket(serialResponse, errorLog);
                            _errorLogs.Add(errorLog);
                        }
                        catch (ReceivedInvalidData_Exceptions ee) {
                            MessageBox.Show(
                                ee.Message + "\n\n Exception trace: \n" + ee.StackTrace);
                            //we continue to get next error log
                        }
                        catch (TimeoutException te) {
                            // This throw happens inside the outer try, so the outer catch
                            // (Exception) below wraps it again before it reaches the load handler.
                            throw new Exception("Timeout occurred requesting error log:\n\n" + te.Message);
                        }
                        catch (Exception ex) {
                            MessageBox.Show(
                                "Error Log: Terminated downloading the error log because unknown exception occurred while requesting measurement summary': \n\n" +
                                ex.Message + "\n\nStack Trace:\n" + ex.StackTrace);
                            // Returns instead of throwing, so the entries already downloaded are
                            // still shown.
                            return;
                        }


                    }
                }
            }
            catch (InvalidOperationException invalidOp) {
                // Each outer catch turns the failure into a plain Exception, whose message
                // ErrorLogWin_Load displays.
                throw new Exception(invalidOp.Message);
            }
            catch (ReceivedInvalidData_Exceptions ree) {
                throw new Exception(ree.Message);
            }
            catch (TimeoutException te) {
                throw new Exception("Timeout occurred requesting error log:\n\n" + te.Message);

            }
            catch (Exception ex) {
                throw new Exception(
                    "Error Log: Terminated downloading the measurement because unknown exception occurred while requesting measurement summary': \n\n" +
                    ex.Message);
            }
        }

        /// <summary>
        /// Each byte holds eight flags, and bit j of byte i is flag i*8+j; for example, byte 1
        /// equal to 0x05 adds flags 8 and 10. Bytes equal to zero are skipped.
        /// </summary>
        public void ParseErrorLogFlags(ErrorLog errorLog) {
            // Go through each error flag
            for (var i = 0; i < errorLog.errorFlags.Count; i++) {
                if (errorLog.errorFlags[i] > 0) {
                    for (var j = 0; j < 8; j++) {
                        if (((errorLog.errorFlags[i] >> j) & 1) != 0)
                            _listOfSetErrorFlags.Add((i * 8 + j) + "\n");
                    }
                }
            }
        }

        public void GenerateStatistics() {

            // Takes the size from the first entry, so at least one entry is required; the load
            // handler checks for that. Four flag bytes give 32 counters.
            var arraySize = _errorLogs[0].nErrorFlagBytes * 8;

            // Create error flags array based off how many flags there are.
            int[] errorLogStatisticFlags = new int[arraySize];
            // A first entry with zero flag bytes throws here, and the load handler shows the
            // message.
            if (errorLogStatisticFlags.Length == 0)
                throw new Exception($"Invalid error log!");

            // For every entry, each set bit increments its counter; three entries with bit 0 of
            // byte 0 set leave counter 0 at 3.
            foreach (var errLog in _errorLogs)
            {
                // go through each error flag
                for (var i = 0; i < errLog.nErrorFlagBytes; i++)
                {
                    for (var j = 0; j < 8; j++)
                    {
                        if (((errLog.errorFlags[i] >> j) & 1) != 0)
                        {
                            var index = i * 8 + j;
                            errorLogStatisticFlags[index]++;
                        }
                    }
                }
            }
            // Only counters above zero become statistics, in ascending error ID order.
            for (var i = 0; i < errorLogStatisticFlags.Length; i++)
            {
                if (errorLogStatisticFlags[i] != 0)
                    _errorLogStatistics.Add(new ErrorStatistic
                    {
                        errorId = i, quantityOfOccurrence = errorLogStatisticFlags[i]
                    });
            }

            // Rows are appended without clearing the view or _errorLogStatistics, so each call
            // adds to what is already there; the load handler calls it once.
            for (var i = 0; i < _errorLogStatistics.Count; i++)
            {
                //Add the error id to list box
                var item = new ListViewItem(_errorLogStatistics[i].errorId.ToString());
                item.SubItems.Add(_errorLogStatistics[i].quantityOfOccurrence.ToString());

                ErrorStatisticListView.Items.Add(item);
            }
        }

        /// <summary>
        /// Verifies the erase by asking for the count again with cmd 0; any count other than zero
        /// is reported as a failure.
        /// </summary>
        public void ClearErrorLog() {
            try {
                // First send erase error log command
                _packetHandler.SendPacket(PacketIds.EraseErrorLog.Id, null);
                
                var request = new ErrorLogRequestCmd {cmd = 0};
                var buffer = _packetHandler.ConcatenatePacket(request);

                var serialResponse = _packetHandler.Request(PacketIds.RequestErrorLog.Id, buffer);
                _packetHandler.ParsePacket(serialResponse, _errorLogReport);

                if (_errorLogReport.nErrorLogs != 0) {
                    MessageBox.Show("Error Log: Erasing error log failed!");
                    // Send error log request end command
                    request.cmd = 2;
                    buffer = _packetHandler.ConcatenatePacket(request);
                    _packetHandler.SendPacket(PacketIds.RequestErrorLog.Id, buffer);
                }
                else {
                    MessageBox.Show("Error Log has sucessfully been cleared.");
                    // remove all statistics and error log entries from list
                    ErrorLogsListView.Items.Clear();
                    ErrorStatisticListView.Items.Clear();
                }
            }
            catch (TimeoutException te) {
                // A timeout is rewrapped with a message, and any other exception is rethrown
                // unchanged; the button handler shows either one.
                throw new Exception("Timeout occurred requesting error log:\n\n" + te.Message);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This event fires for both deselection and selection. When the selection moves from row A
        /// to row B, A's event comes first, so the label ends up showing B's flags.
        /// </summary>
        private void ErrorLogsListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e) {

            _listOfSetErrorFlags.Clear();

            ParseErrorLogFlags(_errorLogs[e.ItemIndex]);
            
            // Clear the error ID label
            var errorIDLabel = "";

            // Each ID already ends in a newline, so the label shows one ID per line, or nothing
            // when no bit is set.
            foreach (var errorID in _listOfSetErrorFlags) {
                errorIDLabel += errorID;
            }

            // Add the error ID to the error ID label
            ErrorIdLabel.Text = errorIDLabel;
            
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the window whichever control has focus; returning true marks the key
            // as handled.
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void ClearErrorLogButton_Click(object sender, EventArgs e) {
            try {
                // Exceptions from ClearErrorLog end up in a message box, so the window stays open.
                ClearErrorLog();
            }
            catch (Exception ex) {               
                MessageBox.Show(ex.Message);
            }
        }
    }
}
