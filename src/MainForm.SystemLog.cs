/*
 * Builds, prints and exports device test and system log output for the main form. A system test
 * report is made by copying an Excel template, filling cells on its second sheet from form
 * controls and stored test values, and saving it. Printing reopens a saved report in the shared
 * Excel instance. Reading the system log walks device entries over the serial port from newest
 * backwards. Meanwhile a non-blocking delay pumps UI messages, so the cancel button can set the
 * flag the read loop checks. Search and reset rebuild systemLogExportList from
 * systemLogOriginalList, and PDF export writes systemLogExportList as a table.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using TorsaZa.Properties;
using Microsoft.Office.Interop.Excel;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Application = System.Windows.Forms.Application;
using Font = System.Drawing.Font;
using Timer = System.Timers.Timer;
using Excel = Microsoft.Office.Interop.Excel;


namespace TorsaZa
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Fills a copy of the template with the current system test data and saves it to
        /// reportFilePath. It returns early with a message box, without touching Excel, if the
        /// template is missing or the copy fails. Excel is quit both after saving and when opening
        /// the copy throws.
        /// </summary>
        private void saveLSP1xSystemTestReport(string reportFilePath, string templateFilePath)
        {
            if (!File.Exists(templateFilePath))
            {
                MessageBox.Show(
                    string.Format("测试报告模板文件：{0} 不存在！", templateFilePath),
                    Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Copy the device test report template file and save as test report
            try
            {
                // The third argument overwrites an existing report at the same path, so saving
                // twice to one name replaces the earlier report.
                System.IO.File.Copy(templateFilePath, reportFilePath, true);
                // Wait for file operation complete, otherwise there'll be error
                // in test report saving operation
                Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Excel.Worksheet workSheet = null;

            // Add a new workbook
            try
            {
                // Closing every open workbook first leaves the new workbook as the only one, which
                // is why it can be fetched below as Workbooks[1].
                excelApp.Workbooks.Close();
                // Workbooks.Add with a file name creates a new workbook based on that file rather
                // than opening it, so the filled report is written back later through SaveAs to
                // the same path.
                excelApp.Workbooks.Add(reportFilePath);
                if (excelApp == null)
                {
                    MessageBox.Show(Resources.ExcelNotStarted);
                    return;
                }
            }
            catch (Exception ex)
            {
                if (excelApp != null)
                {
                    excelApp.Quit();
                }

                MessageBox.Show(
                    string.Format("{0} {1}",
                    Resources.LSP1xSystemTestReportSaveError, ex.Message));
                return;
            }

            // Activate the workbook
            Workbook workBook = excelApp.Workbooks[1];

            // Set report content
            workSheet = workBook.Worksheets[2];
            // Cells are addressed by fixed positions in the template's second worksheet, so moving
            // fields in the template requires changing these addresses.
            workSheet.get_Range("B3").Value2 = string.Format("{0} {1}", AppSettings.deviceConfig.modelName, Resources.Series);
            workSheet.get_Range("B4").Value2 = systemTestModel;
            // The leading apostrophe makes Excel store the serial number as text, so leading zeros
            // are kept and long digit strings are not shown in numeric or scientific form.
            workSheet.get_Range("B5").Value2 = String.Format("'{0}", systemTestDevSN);
            // Temperature and humidity are parsed to double so the cells hold numbers rather than
            // text.
            workSheet.get_Range("B6").Value2 = double.Parse(
                numTemperature.Value.ToString());
            workSheet.get_Range("D6").Value2 = double.Parse(
                numHumidity.Value.ToString());
            workSheet.get_Range("B7").Value2 = txtOperatorName.Text;

            DateTime now = DateTime.Now;
            // Chinese UI uses a numeric year/month/day format in zh-CN culture; any other language
            // uses an abbreviated English month name in en-US culture.
            String nowString = (AppSettings.languageSetting == AppSettings.Language.Chinese) ?
                now.ToString("yyyy/MM/dd HH:mm:ss",
                    CultureInfo.CreateSpecificCulture("zh-CN")) :
                now.ToString("MMM dd, yyyy HH:mm:ss",
                    CultureInfo.CreateSpecificCulture("en-US"));

            workSheet.get_Range("B8").Value2 = nowString;
            workSheet.get_Range("B12").Value2 = systemTestHwVer;
            workSheet.get_Range("B13").Value2 = systemTestFwVer;

            // Truncate the version number
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            var versionParts = version.Split('.');
            if (versionParts.Length > 3)
            {
                if (string.Compare(versionParts[3], "0") == 0)
                {
                    version = string.Format("{0}.{1}.{2}", versionParts[0], versionParts[1], versionParts[2]);
                }
            }

            workSheet.get_Range("B14").Value2 = version;

            // Each combo box index goes through the int overload below: index 1 writes Passed, 2
            // writes Failed, and 0, -1 or anything else writes Unknown.
            workSheet.get_Range("E18").Value2 = getSystemTestResultString(this.cbKeyClickTestResult.SelectedIndex);
            workSheet.get_Range("E22").Value2 = getSystemTestResultString(this.cbLedTestResult.SelectedIndex);
            workSheet.get_Range("E26").Value2 = getSystemTestResultString(this.cbBeeperTestResult.SelectedIndex);

            workSheet.get_Range("E30").Value2 = getSystemTestResultString(this.cbAutoTestResult.SelectedIndex);
            uint autoTestState = systemTestAutoTestState;

            // The auto test state is a bit field: 0x8 marks stepper motor stalling, 0x4 a foot
            // switch fault, 0x2 an external input 2 fault and 0x1 an external input 1 fault; for
            // example 0x5 gives foot switch and external input 1 faults with the motor and
            // external input 2 normal.
            String resultString = ((autoTestState & 0x8) != 0) ?
                Resources.MotorStalling : Resources.NormalState;
            workSheet.get_Range("E31").Value2 = string.Format("    {0}: {1}", Resources.StepperMotor, resultString);

            resultString = ((autoTestState & 0x4) != 0) ? Resources.FaultState : Resources.NormalState;
            workSheet.get_Range("E32").Value2 = string.Format("    {0}: {1}", Resources.FootSwitch, resultString);

            resultString = ((autoTestState & 0x2) != 0) ? Resources.FaultState : Resources.NormalState;
            workSheet.get_Range("E33").Value2 = string.Format("    {0}: {1}", Resources.ExternalInput2, resultString);

            resultString = ((autoTestState & 0x1) != 0) ? Resources.FaultState : Resources.NormalState;
            workSheet.get_Range("E34").Value2 = string.Format("    {0}: {1}", Resources.ExternalInput1, resultString);

            try
            {
                // SaveAs writes to the same path the template was copied to, with xlNoChange
                // keeping the access mode; a failure is only shown in a message box and Excel is
                // still closed below.
                workBook.SaveAs(reportFilePath, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    XlSaveAsAccessMode.xlNoChange,
                    Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing);

                string infoMessage = System.String.Format("{0} {1}",
                    TorsaZa.Properties.Resources.TestReportSaved,
                    this.testReportFilePath);

                MessageBox.Show(infoMessage,
                    Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Workbooks are closed and Excel quit whether or not the save succeeded.
            excelApp.Workbooks.Close();
            excelApp.Quit();

        }

        /// <summary>
        /// Maps a result combo box selection to text, so the items in those combo boxes must keep
        /// Passed at index 1 and Failed at index 2.
        /// </summary>
        private string getSystemTestResultString(int index)
        {
            String resultString = Resources.Unknown;

            switch (index)
            {
                case 1:
                    resultString = Resources.Passed;
                    break;

                case 2:
                    resultString = Resources.Failed;
                    break;
            }

            return resultString;
        }

        /// <summary>
        /// Same mapping for the stored enum; any value other than Passed or Failed yields Unknown.
        /// </summary>
        private string getSystemTestResultString(AppSettings.SystemTestResult result)
        {
            String resultString = Resources.Unknown;

            switch (result)
            {
                case AppSettings.SystemTestResult.Passed:
                    resultString = Resources.Passed;
                    break;

                case AppSettings.SystemTestResult.Failed:
                    resultString = Resources.Failed;
                    break;
            }

            return resultString;
        }

        /// <summary>
        /// The boolean form has no Unknown case: false always gives Failed.
        /// </summary>
        private string getSystemTestResultString(bool passed)
        {
            return passed ? Resources.Passed : Resources.Failed;
        }


        /// <summary>
        /// Formats the auto test bit field as four labelled lines, each ending with strLineEnd,
        /// using the same bit layout as the report cells above; for example state 0x8 gives stepper
        /// motor stalling and normal for the other three.
        /// </summary>
        private string parseAutoTestState(int state)
        {
            string resultString;
            resultString = ((state & 0x8) != 0) ? Resources.MotorStalling : Resources.NormalState;
            string autoTestResults = string.Format("{0}: {1}{2}",
                Resources.StepperMotor, resultString, strLineEnd);

            resultString = ((state & 4) != 0) ? Resources.FaultState : Resources.NormalState;
            string footSwitchResults = string.Format("{0}: {1}{2}",
                Resources.FootSwitch, resultString, strLineEnd);

            resultString = ((state & 2) != 0) ? Resources.FaultState : Resources.NormalState;
            string external2Results = string.Format("{0}: {1}{2}",
                Resources.ExternalInput2, resultString, strLineEnd);

            resultString = ((state & 1) != 0) ? Resources.FaultState : Resources.NormalState;
            string external1Results = string.Format("{0}: {1}{2}",
                Resources.ExternalInput1, resultString, strLineEnd);

            return (autoTestResults + footSwitchResults +
                    external2Results + external1Results);
        }

        /// <summary>
        /// Reopens a saved report as a new workbook in the shared Excel instance, shows Excel and
        /// prints the first worksheet; a missing file only shows an error message.
        /// </summary>
        private void printSystemTestReport(string reportFilePath)
        {
            // Load and print a local copy of device test report

            if (File.Exists(reportFilePath))
            {
                // Add empty line to record
                appendBlankLineToHmiRunLogRecord();


                // Show printing in progress
                this.Invoke(updateHmiLogTextHandler,
                    new Object[] {
                        false, true,
                        String.Format("{0} {1}",
                            TorsaZa.Properties.Resources.PrintSystemTestReport,
                            reportFilePath)});

                Excel.Worksheet reportWorksheet = null;
                // Add a new workbook
                try
                {
                    // Closing open workbooks first makes the report the only workbook, so
                    // Workbooks[1] below refers to it.
                    excelApp.Workbooks.Close();
                    excelApp.Workbooks.Add(reportFilePath);
                    if (excelApp == null)
                    {
                        MessageBox.Show(Resources.ExcelNotStarted);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(String.Format("Report print error:{0}", ex.Message));
                    if (excelApp != null)
                    {
                        excelApp.Quit();
                    }

                    return;
                }

                // Activate the workbook
                Workbook workBook = excelApp.Workbooks[1];
                // Activate the worksheet 1
                reportWorksheet = workBook.Worksheets[1];
                // Excel is made visible before printing so the print preview requested below can
                // be seen.
                excelApp.Visible = true;
                // The first three arguments print from page 1 to page 1 in one copy, and the
                // fourth requests a preview before printing.
                reportWorksheet.PrintOut(1, 1, 1, true, true, false, true, false);
                // Quit is called as soon as PrintOut returns.
                excelApp.Quit();
            }
            else
            {
                MessageBox.Show(Resources.NoTestReportForPrint,
                    Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Sets the flag that readSystemLogFromDevice checks after each entry, so the read loop
        /// stops before fetching the next one.
        /// </summary>
        public async Task DoWorkAsync(CancellationToken token)
        {
            this.gdx00SystemReadCancelled = true;
        }

        /// <summary>
        /// This click can run while a log read is in progress because the read loop pumps messages
        /// through Application.DoEvents; awaiting DoWorkAsync sets the cancel flag.
        /// </summary>
        private async void btnCancelSysLogRead_Click(object sender, EventArgs e)
        {
            CancellationTokenSource cts = new CancellationTokenSource();

            await DoWorkAsync(cts.Token);
        }

        /// <summary>
        /// Reads the system log from the device into systemLogOriginalList and shows it. It then
        /// copies the list into systemLogExportList, so search, reset and export start from the
        /// full read.
        /// </summary>
        private void btnReadSystemLog_Click(object sender, EventArgs e)
        {

            unfocusPressedButton();

            // Nothing is sent unless the serial port is already open.
            if (!this.serialPort.IsOpen)
            {
                MessageBoxEx.Show(this, Resources.OpenCommPortFirst,
                    Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            bool result = false;
            // The log buttons are disabled while reading because the read loop processes UI
            // messages. Clicking them mid-read would clear or export lists that are still being
            // filled.
            btnSearchSystemLog.Enabled = false;
            btnResetSystemLog.Enabled = false;
            btnReadSystemLog.Enabled = false;
            btnExportPdfSystmeLog.Enabled = false;
            btnExportCsvSystmeLog.Enabled = false;

            // Start time for the elapsed mm:ss.fff durations reported below.
            DateTime dt = DateTime.Now;

            // Add empty line to record
            appendBlankLineToHmiRunLogRecord();

            // Show system log reading in progress
            this.Invoke(updateHmiLogTextHandler, new Object[] { false, true, Resources.SystemLogReadingStarted });

            // Read system log from pump
            int totalLogs = 0;

            // Clearing the original list and the view first means a new read replaces the previous
            // one rather than appending to it.
            systemLogOriginalList.Clear();
            systemLogShownSteps = 0;
            systemLogListView.Items.Clear();

            systemLogListView.View = View.Details;
            systemLogListView.FullRowSelect = true;
            

            // totalLogs receives the number of entries actually read, which is less than the
            // device total when the read stops early or is cancelled.
            result = readSystemLogFromDevice(AppSettings.deviceAddress, out totalLogs);

            // Zero entries are reported with only the elapsed time, and the list view update is
            // skipped.
            if (totalLogs == 0)
            {
                string infoString = string.Format("{0} {1}: {2}",
                    Resources.NoSystemLogFound,
                    Resources.TimeDuration,
                    (DateTime.Now - dt).ToString(@"mm\:ss\.fff"));

                this.Invoke(updateHmiLogTextHandler, new Object[] { false, true, infoString });
            }
            else
            {
                if (result)
                {
                    // After a complete read the progress bar is set to its maximum.
                    this.Invoke(new Action<int>(UpdateProgressBar),
                            FW_UPDATE_NEXT_FRAME_DELAY);
                }
                // The empty item with true as the last argument marks the end of adding entries
                // for this list.
                this.Invoke(updateGDSeriesSysLogHandler, new Object[] { systemLogOriginalList, "", true });

                // Show log reading progress
                string resutString = string.Format(
                    @"{0}. {1} {2}: {3}, {4}: {5}.",
                    result ? Resources.Succeeded : Resources.Stopped,
                    Resources.SystemLogReadingCompleted,
                    Resources.TimeDuration,
                    (DateTime.Now - dt).ToString(@"mm\:ss\.fff"),
                    Resources.TotalLogsRead, totalLogs.ToString());

                this.Invoke(updateHmiLogTextHandler, new Object[] { false, true, resutString });
            }

            // Backup system log list view for export
            systemLogExportList.Clear();
            // This is a copy rather than the same list, so search and reset can clear and refill
            // the export list while the original read stays intact.
            foreach (string line in systemLogOriginalList)
            {
                systemLogExportList.Add(line);
            }

            // Re-enable UI controls
            btnSearchSystemLog.Enabled = true;
            btnResetSystemLog.Enabled = true;
            btnReadSystemLog.Enabled = true;
            btnExportPdfSystmeLog.Enabled = true;
            btnExportCsvSystmeLog.Enabled = true;

            // A cancelled read is reported as cancelled even though result is then false;
            // otherwise the read result decides between succeeded and failed.
            string successString = this.gdx00SystemReadCancelled ? Resources.SystemLogReadingCancelled :
                            (result ? Resources.Succeeded : Resources.Failed);
            string actionInfo = string.Format(
                @"{0}. {1}{2}: {3}", successString, this.strLineEnd,
                Resources.TotalLogsRead, totalLogs.ToString());

            MessageBoxEx.Show(this, actionInfo,
                Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>
        /// Clears the log list and view the same way the read button does, then reads from the
        /// device address in AppSettings.
        /// </summary>
        private bool readSystemLogFromPump(out int totalLogs)
        {
            systemLogOriginalList.Clear();
            systemLogShownSteps = 0;
            systemLogListView.Items.Clear();

            systemLogListView.View = View.Details;
            systemLogListView.FullRowSelect = true;

            return readSystemLogFromDevice(AppSettings.deviceAddress, out totalLogs);
        }

        /// <summary>
        /// Marshals to the progress bar's thread. Maximum is set before Value so that any value up
        /// to FW_UPDATE_NEXT_FRAME_DELAY is in range when assigned.
        /// </summary>
        private void UpdateProgressBar(int value)
        {

            progressBar.Invoke((MethodInvoker)delegate
            {
                progressBar.Maximum = FW_UPDATE_NEXT_FRAME_DELAY;
                progressBar.Value = value;
            });
        }

        private void btnCancelTask_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Waits about ms milliseconds while processing pending UI messages, so the form keeps
        /// repainting and can handle clicks such as cancel during device communication. It
        /// busy-loops rather than sleeping.
        /// </summary>
        private void delayMillisecondNonBlocking(int ms)
        {
            int t = Environment.TickCount;
            // look after TickCount overflow case
            while (Math.Abs(Environment.TickCount - t) < ms)
            {
                // Handlers for other controls can run here, which is why callers disable buttons
                // before long reads.
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Resets the device log pointer to the newest entry and reads the total count. Then, for
        /// each entry, it reads and parses it and steps the pointer one entry back, so entries
        /// arrive newest first. count ends as the number of entries parsed. The result is false on
        /// a failed reset, a failed parse or a cancellation.
        /// </summary>
        private bool readSystemLogFromDevice(int address, out int count)
        {
            bool result = true;
            count = 0;


            // Reset system log index to pointer at the latest log
            if (result)
            {
                byte[] array;
                array = this.selectedPump.resetSystemLogEntry(AppSettings.deviceAddress);

                // The reset is tried up to three times; a failure here skips the count read and
                // the loop.
                result = this.serialPortCommunicateWithRetry(array, true, 3);
                array = null;
            }
            // Read total system log entries
            int logTotal = 0;
            if (result)
            {
                byte[] array;
                array = this.selectedPump.readSystemLogTotalEntries(AppSettings.deviceAddress);

                this.serialPortCommunicateWithRetry(array, true, this.logReadMaxRetries);

                array = null;

                // Calculate the log count 
                if (result)
                {
                    // The count is parsed from the shared receive buffer serialCommRxdBuf, which
                    // the exchange just above fills.
                    result = this.selectedPump.parseSystemLogTotalEntries(
                        this.serialCommRxdBuf, out logTotal);
                }

            }

            // Return if system has no log, or if the reset or the count failed
            if (logTotal == 0) return result;

            // Adjust the log read count to max log read upper limit
            logTotal = Math.Min(logTotal, this.gdx00SystemLogUpperLimit);

            // Initialize the log reading cancel flag
            gdx00SystemReadCancelled = false;

            // Initialize device system log index
            gdx00SystemLogIndex = 0;

            // The same delay is used after each entry is read and again before the progress
            // update, so each loop pass waits twice this long.
            int autoTestTimeDelayMs = GDxxx_AUTO_TEST_DEF_TIME;

            do
            {
                // Read log
                if (result)
                {
                    string logItem = "";

                    byte[] array;
                    array = this.selectedPump.readSystemLog(AppSettings.deviceAddress);

                    // The reply lands in serialCommRxdBuf, which parseSystemLog reads next; a
                    // failed parse ends the loop.
                    this.serialPortCommunicateWithRetry(array, true, this.logReadMaxRetries);
                    array = null;

                    // Process the received data
                    result = result && this.selectedPump.parseSystemLog(
                        this.serialCommRxdBuf, out logItem);

                    // HMI log view display
                    if (result)
                    {
                        // The parsed entry goes to updateGDSeriesSysLogHandler with
                        // systemLogOriginalList and false, the same call shape that search and
                        // reset use for each entry.
                        this.Invoke(updateGDSeriesSysLogHandler,
                        new Object[] { systemLogOriginalList, logItem, false });
                    }

                    delayMillisecondNonBlocking(autoTestTimeDelayMs);
                }

                // Readjust system log index pointer to previous record
                if (result)
                {
                    byte[] array;
                    // Moving the device pointer back by one makes the next pass read the next
                    // older entry.
                    array = this.selectedPump.jumpToPreviousLog(AppSettings.deviceAddress, 1);

                    this.serialPortCommunicateWithRetry(array, true, logReadMaxRetries);
                    array = null;
                }

                // count rises only after a parsed entry, and the loop ends once it reaches
                // logTotal, which is capped at gdx00SystemLogUpperLimit; for example a device
                // total of 500 with a limit of 200 reads the 200 newest entries.
                if (result)
                {
                    // Check if the log read completed
                    if (++count >= logTotal) break;
                }
                else break;

                // Check if the log reading has been cancelled
                if (gdx00SystemReadCancelled)
                {
                    result = false;
                    break;
                }

                // Time delay for auto test log
                delayMillisecondNonBlocking(autoTestTimeDelayMs);
                // Multiplying before dividing keeps integer precision: after 25 of 50 entries the
                // bar is at half of FW_UPDATE_NEXT_FRAME_DELAY.
                this.Invoke(new Action<int>(UpdateProgressBar),
                    FW_UPDATE_NEXT_FRAME_DELAY * count / logTotal);

            } while (result);

            return result;
        }


        private void dtPickStartDate_ValueChanged(object sender, EventArgs e)
        {
            updateSystemLogSearchStartDate();
        }

        /// <summary>
        /// Update the start time for system log search
        /// </summary>
        private void updateSystemLogSearchStartDate()
        {
            DateTime dateTime = this.dtPickStartDate.Value;
            // Rebuilding from the date and time parts drops any milliseconds the picker value
            // carries, so comparisons work at whole-second resolution.
            logSearchStartDate = new DateTime(
                dateTime.Year, dateTime.Month, dateTime.Day,
                dateTime.Hour, dateTime.Minute, dateTime.Second);
        }

        private void dtPickEndDate_ValueChanged(object sender, EventArgs e)
        {
            updateSystemLogSearchEndDate();
        }

        /// <summary>
        /// Update the end time for system log search
        /// </summary>
        private void updateSystemLogSearchEndDate()
        {
            DateTime dateTime = this.dtPickEndDate.Value;
            // Same truncation for the end of the search range; both bounds are inclusive in the
            // search below.
            logSearchEndDate = new DateTime(
                dateTime.Year, dateTime.Month, dateTime.Day,
                dateTime.Hour, dateTime.Minute, dateTime.Second);
        }

        /// <summary>
        /// Rebuilds systemLogExportList and the list view from systemLogOriginalList, keeping only
        /// entries whose first comma-separated field is a time within the selected range. A later
        /// PDF export therefore writes only the filtered entries.
        /// </summary>
        private void btnSearchLog_Click(object sender, EventArgs e)
        {
            // Check search time range input
            if (logSearchStartDate > logSearchEndDate)
            {
                MessageBoxEx.Show(this, "Info", Resources.SimpleEditor,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Add empty line to record
                appendBlankLineToHmiRunLogRecord();

                // Show system log search in progress
                string infoString = String.Format("{0} {1} - {2}.",
                    Resources.SearchSystemLogInProgress,
                    this.dtPickStartDate.Value.ToString(),
                    this.dtPickEndDate.Value.ToString());
                this.Invoke(updateHmiLogTextHandler, new Object[] { false, true, infoString });

                // Clear removes the columns too, so initializeSystemLogListView must run again
                // before entries are added.
                systemLogListView.Clear();
                initializeSystemLogListView(systemLogListView);

                systemLogListView.View = View.Details;
                systemLogListView.FullRowSelect = true;

                 systemLogExportList.Clear();

                // Add search result
                gdx00SystemLogIndex = 0;
                foreach (string line in systemLogOriginalList)
                {                   

                    // Convert string to log item
                    string[] logItems = line.Trim().Replace("\t", "").Split(',');

                    // Tabs are removed before splitting on commas; Split always yields at least
                    // one element, so logItems[0] exists even for a line without commas.
                    try
                    {
                        // Convert to date time and make comparison
                        DateTime logDateTime = DateTime.Parse(logItems[0]);

                        // Both ends of the range are inclusive.
                        if ((logDateTime >= this.logSearchStartDate) &&
                            (logDateTime <= this.logSearchEndDate))
                        {
                            this.Invoke(updateGDSeriesSysLogHandler,
                            new Object[] { systemLogExportList, line, false });
                        }
                    }
                    catch(Exception ex)
                    {

                        // A line whose time field does not parse is skipped and reported with its
                        // text in the HMI log, rather than stopping the search.
                        this.Invoke(updateHmiLogTextHandler, new Object[] { false, true, "Warning: Date/time error: " +
                            ex.Message + logItems[0] });
                    }
                }

                // Indicate end of adding log
                this.Invoke(updateGDSeriesSysLogHandler,
                            new Object[] { systemLogExportList, "", true });
            }


            
        }

        /// <summary>
        /// Restores the view and export list to every entry from the last device read whose time
        /// field parses; lines that do not parse are dropped without a message.
        /// </summary>
        private void btnResetSystemLog_Click(object sender, EventArgs e)
        {
            systemLogListView.Clear();
            initializeSystemLogListView(systemLogListView);

            systemLogListView.View = View.Details;
            systemLogListView.FullRowSelect = true;

            // Add empty line to record
            appendBlankLineToHmiRunLogRecord();

            // Show system log reset
            this.Invoke(updateHmiLogTextHandler, new Object[] { false, true, Resources.ResetSystemLog });

            systemLogExportList.Clear();

            // Add original record
            gdx00SystemLogIndex = 0;
            foreach (string line in systemLogOriginalList)
            {
                // Convert string to log item
                string[] logItems = line.Trim().Replace("\t", "").Split(',');

                try
                {
                    // Convert to date time and make comparison
                    DateTime logDateTime = DateTime.Parse(logItems[0]);

                    // The parsed time is not compared; parsing only decides whether the line is
                    // kept.
                    this.Invoke(updateGDSeriesSysLogHandler,
                            new Object[] { systemLogExportList, line, false });
                }
                catch (Exception) { };
            }

            // Indicate end of adding log
            this.Invoke(updateGDSeriesSysLogHandler,
                        new Object[] { systemLogExportList, "", true });
        }

        /// <summary>
        /// Reads model and serial number from the device for the export file name, trying up to
        /// three times with an 80 ms non-blocking pause between tries. For example, two failed
        /// reads and a successful third still return true. errorInfo names the first missing piece.
        /// </summary>
        private bool getExportFileName(out string model, out string sn, out string errorInfo)
        {
            string version;
            string hwVer;
            model = "";
            sn = "";
            errorInfo = "";
            bool devReadRes = false;

            int retryConter = 0;

            do
            {
                devReadRes = readDeviceConfig(AppSettings.deviceAddress, out model, out sn, out version, out hwVer,
                    AppSettings.deviceConfig.devConfigSingleRead);
                // retryConter counts failures, so the loop stops after the third failed read.
                if (devReadRes || ++retryConter >= 3)
                    break;
                else delayMillisecondNonBlocking(80);
            } while (true);


            // Checks run in order: read failure first, then empty model, then empty serial number.
            if (!devReadRes)
            {
                errorInfo = Resources.SystemInfoReadingFailed;
                return false;
            }
            else if (string.IsNullOrEmpty(model))
            {
                errorInfo = Resources.NoModelInformation;
                return false;
            }
            else if (string.IsNullOrEmpty(sn))
            {
                errorInfo = Resources.NoSerialNumberInformation;
                return false;
            }


            return true;
        }

        /// <summary>
        /// Writes systemLogExportList, holding either the full read or the last search result, as
        /// an A4 PDF. The PDF has a heading, model, serial number, export time and a five-column
        /// table.
        /// </summary>
        private void btnExportPdfSystemLog_Click(object sender, EventArgs e)
        {
            if (systemLogExportList.Count == 0)
            {
                MessageBoxEx.Show(this, Resources.NoSystemLogForExport,
                    Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Get export file name
            string model;
            string sn;
            string errorInfo;

            bool result = getExportFileName(out model, out sn, out errorInfo);
            if (!result)
            {
                MessageBoxEx.Show(this, Resources.NoSerialNumberInformation,
                    Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = Resources.SelectFileToSave;

            // The suggested name combines two name resources, the model, the serial number and the
            // export time to the second, so exports made in different seconds do not share a name.
            saveFileDialog.FileName = String.Format("{0}_{1}_{2}_SN{3}_@_{4}",
                Resources.SystemLogAsName,
                Resources.CalraNixAsName,
                model, sn, DateTime.Now.ToString("yyyyMMdd_HHmmss"));

            saveFileDialog.Filter = Resources.PdfFileFilter;

            // Only Cancel stops the export; any other dialog result goes on to write the file.
            DialogResult dlgResutl = saveFileDialog.ShowDialog();

            // If user cancelled, then quit
            if (dlgResutl == DialogResult.Cancel)
                return;

            // Add record
            appendBlankLineToHmiRunLogRecord();

            // Show file export in progress
            this.Invoke(updateHmiLogTextHandler, new Object[] { false, true, string.Format("{0} {1}.",
                    TorsaZa.Properties.Resources.ExportPdfFormatSystemLog,
                    saveFileDialog.FileName)
            });

            // Saving system log to PDF
            string fileName = saveFileDialog.FileName;

            // FileMode.Create truncates an existing file, and FileShare.None keeps it locked until
            // the nested writers are disposed.
            using (FileStream fs = new FileStream(fileName, FileMode.Create,
                                             FileAccess.Write, FileShare.None))
            {
                // Page margins are 10 points left and right and 20 points top and bottom.
                using (Document sysLogDocument = new Document(PageSize.A4, 10, 10, 20, 20))
                {
                    using (PdfWriter writer = PdfWriter.GetInstance(sysLogDocument, fs))
                    {
                        // Open the document to enable you to write to the document
                        sysLogDocument.Open();

                        // Add header and logo
                        AddHeaderAndLogo(writer, sysLogDocument);

                        // The font is loaded from the working directory with Identity-H encoding
                        // so Chinese text in resources and log entries can be drawn; creation
                        // fails if the file is missing.
                        BaseFont bfZh = BaseFont.CreateFont(".\\NotoSansSC-Regular.ttf",
                            BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                        iTextSharp.text.Font zhtitleFont = new iTextSharp.text.Font(bfZh, 20, iTextSharp.text.Font.BOLD);
                        iTextSharp.text.Font zhtextFont = new iTextSharp.text.Font(bfZh, 10);

                        // Add title
                        Paragraph title = new Paragraph(string.Format("{0} {1} {2}",
                            strLineEnd + Resources.CalraNix, model,
                            Resources.SystemLog), zhtitleFont);
                        title.Alignment = Element.ALIGN_CENTER;
                        sysLogDocument.Add(title);

                        // Add model, serial number, date and time
                        string dataString = string.Format("{0}{1} {2} {3}{4} {5} {6}{7} {8}",
                            strLineEnd,
                            Resources.ModelName, model,
                            strLineEnd,
                            Resources.SerialNumber, sn,
                            strLineEnd, "",
                            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        Paragraph title2 = new Paragraph(dataString, zhtextFont);
                        title2.Alignment = Element.ALIGN_CENTER;
                        sysLogDocument.Add(title2);


                        // Empty row
                        Paragraph title3 = new Paragraph(" ");
                        sysLogDocument.Add(title3);

                        // Create a table
                        PdfPTable table = new PdfPTable(5);
                        // Relative widths give the columns, in header order, 1, 3, 2, 3 and 3
                        // parts of the table width.
                        table.SetWidths(new float[] { 1f, 3f, 2f, 3f, 3f });
                        // Add headers
                        string[] headers = {Resources.Index,
                                            Resources.DateTime,
                                            Resources.User,
                                            Resources.OperationAndResult,
                                            Resources.Information};

                        foreach (string columnHeader in headers)
                        {
                            PdfPCell headerCell = new PdfPCell(new Phrase(columnHeader, zhtextFont));
                            headerCell.BackgroundColor = new BaseColor(176, 224, 230);
                            // In iTextSharp's Element values, 1 is horizontal centre and 5 is
                            // vertical middle.
                            headerCell.HorizontalAlignment = 1; // Center
                            headerCell.VerticalAlignment = 5;
                            table.AddCell(headerCell);
                        }


                        // Four content columns follow the index column and are filled from five
                        // log fields.
                        int tableItemCount = 4; //time,user,Detail_Info
                        // Add table content
                        int sysLogIndex = 0;
                        foreach (string logInfo in systemLogExportList)
                        {
                            // Convert string to log item
                            string[] logItems = logInfo.Trim().Replace("\t", "").Split(',');
                            // Lines with fewer than five fields are skipped without advancing
                            // sysLogIndex, so row numbers and the reported total count only rows
                            // actually written.
                            if (logItems.Length < 5) continue;
                            // Add item index
                            PdfPCell cell = new PdfPCell(new Phrase((sysLogIndex + 1).ToString(), zhtextFont));
                            cell.HorizontalAlignment = 1; // Center
                            cell.MinimumHeight = 20;
                            table.AddCell(cell);

                            // Add table content
                            for (int i = 0; i < tableItemCount;i++ )
                            {
                                string logItemString ="";

                                // Fields 0 and 1 go to the date/time and user columns, fields 2
                                // and 3 joined with ", " to operation and result, and field 4 to
                                // information. A line "t,u,op,ok,info" gives "t", "u", "op, ok"
                                // and "info", and fields past the fifth are ignored.
                                switch(i)
                                {
                                    case 0:
                                    case 1:
                                        logItemString = logItems[i];
                                        break;

                                    case 2:
                                        logItemString = logItems[i] +", "+ logItems[i + 1];
                                        break;
                                    default:
                                        logItemString = logItems[i + 1];
                                        break;

                                }
                                cell = new PdfPCell(new Phrase(logItemString, zhtextFont));
                                cell.MinimumHeight = 20;
                                table.AddCell(cell);
                            }
                            sysLogIndex += 1;
                        }

                        // Add table to document
                        sysLogDocument.Add(table);                      

                        // Close document
                        sysLogDocument.Close();

                        // Close writer
                        writer.Close();

                        // Show export result
                        string infoString = string.Format("{0}.{1}{2}: {3}",
                            Resources.SystemLogExported, strLineEnd, Resources.Total,
                            sysLogIndex);

                        MessageBoxEx.Show(this, infoString,
                            Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.None);
                    }

                }
            }

        }


    }
}
