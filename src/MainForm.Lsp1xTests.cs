/*
 * Runs the statistics views and the board and system tests of an LSP1x pump over the serial link.
 * The statistics handlers query the database for dates or models and gather the serial numbers
 * under each into AppSettings.statisticsParamList. StatisticsForm then shows that shared list. The
 * test handlers have selectedPump build each command frame, send it through
 * serialPortCommunicateWithRetry with three attempts, and parse the reply from serialCommRxdBuf.
 * The system test is a sequence of steps tracked by systemTestStepIndex:
 * triggerLSP1xSystemTestStep sets up a step, and a non-zero choice in that step's result combo
 * moves the index on and triggers the next step. The auto test waits poll the pump while
 * Application.DoEvents keeps the stop buttons working, and a finished run enables saving and
 * printing an xlsx report.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace TorsaZa
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Builds one statistics row for each usable date key from the database, holding the serial
        /// numbers recorded under it, and opens StatisticsForm. That form reads the list and the
        /// category set here.
        /// </summary>
        private void dateSNToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppSettings.mStatisticsCategory = AppSettings.StatisticsCategory.Date;
            // Cleared first so rows from an earlier date or model view are not mixed into this
            // one.
            AppSettings.statisticsParamList.Clear();
            AppSettings.StatisticsParam statisticsParam = new AppSettings.StatisticsParam();
            List<string> serialNumberListInDb = getDateListFromDatabase();
            // When there are no dates at all, only the message is shown and the form does not
            // open.
            if (serialNumberListInDb.Count == 0)
            {
                MessageBoxEx.Show(Properties.Resources.NoSerialNumberRecordInDatabase, Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            else
            {
                foreach (string dt in serialNumberListInDb)
                {
                    // Keys are read as yyyyMMdd in their first eight characters, so a shorter key
                    // can't be split and is skipped.
                    if (dt.Length < 8) continue;
                    List <string> serialList = new List<string>();
                    getDateBasedSerialNumberFromDatabase(dt, ref serialList);
                    // Rebuilds the key as yyyy-MM-dd 00:00:00 so DateTime.TryParse can read it.
                    // Digits that don't form a real date fail the parse, and that key is skipped.
                    string strTime = string.Format("{0}-{1}-{2} 00:00:00", dt.Substring(0, 4), dt.Substring(4, 2), dt.Substring(6, 2));
                    DateTime date = new DateTime();
                    bool success = DateTime.TryParse(strTime, out date);
                    if (!success) continue;
                    // The row label is yyyy/MM/dd under zh-CN when the UI language is Chinese.
                    // Otherwise it is an abbreviated month name, then the day and the year, under
                    // en-US.
                    string key = AppSettings.languageSetting == AppSettings.Language.Chinese ? date.ToString("yyyy/MM/dd", CultureInfo.CreateSpecificCulture("zh-CN")) : date.ToString("MMM dd, yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                    statisticsParam.itemName = key;
                    statisticsParam.quantity = serialList.Count;
                    statisticsParam.valueList = serialList;
                    // Joins the serials with a semicolon and a space, so serials A, B and C become
                    // "A; B; C". An empty list gives an empty string.
                    statisticsParam.valueStr = string.Join("; ", serialList.ToArray());
                    AppSettings.statisticsParamList.Add(statisticsParam);
                }
                StatisticsForm statsForm = new StatisticsForm();
                statsForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Same flow as the date view, but keyed by model name. No parsing happens, so every model
        /// returned by the database gets a row.
        /// </summary>
        private void modelSNToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppSettings.mStatisticsCategory = AppSettings.StatisticsCategory.Model;
            AppSettings.statisticsParamList.Clear();
            AppSettings.StatisticsParam statisticsParam = new AppSettings.StatisticsParam();
            List<string> modelListInDb = getModelListFromDatabase();
            if (modelListInDb.Count == 0)
            {
                MessageBoxEx.Show(Properties.Resources.NoSerialNumberRecordInDatabase, Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            else 
            {
                foreach (string model in modelListInDb)
                {
                    List <string> serialList = new List<string>();
                    getModelBasedSerialNumberFromDatabase(model, ref serialList);
                    statisticsParam.itemName = model;
                    statisticsParam.quantity = serialList.Count;
                    statisticsParam.valueList = serialList;
                    statisticsParam.valueStr = string.Join("; ", serialList.ToArray());
                    AppSettings.statisticsParamList.Add(statisticsParam);
                }
                StatisticsForm statsForm = new StatisticsForm();
                statsForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Toolbar shortcut that runs the same handler as the date statistics menu item.
        /// </summary>
        private void toolStripButtonDateAndSNStatistics_Click(object sender, EventArgs e)
        {
            dateSNToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Toolbar shortcut that runs the same handler as the model statistics menu item.
        /// </summary>
        private void toolStripButtonModelAndSNStatistics_Click(object sender, EventArgs e)
        {
            modelSNToolStripMenuItem_Click(sender, e);
        }

        private void btnBoardTestParamRead_Click(object sender, EventArgs e)
        {
            readBoardTestItems();
        }

        /// <summary>
        /// Reads the run speed and then the DIP switch settings into the board test boxes. Returns
        /// false if the port isn't open or either exchange fails. Both boxes are cleared first, so
        /// a failed read leaves them empty instead of showing old values.
        /// </summary>
        private bool readBoardTestItems()
        {
            if (!isSerialCommPortOpened()) return false;
            bool success = false;
            unfocusPressedButton();
            textBoardTestRunSpeed.Text = "";           
            textBoardTestDipSwitch.Text = "";        
            // A null frame counts as a failure and the port is not used.
            byte[] cmdData = selectedPump.readRunSpeedCommand(AppSettings.deviceAddress);
            success = cmdData == null ? false : serialPortCommunicateWithRetry(cmdData, true, 3);
            cmdData = null;
            // The reply is parsed from serialCommRxdBuf right after the exchange, before any other
            // command is sent.
            if (success) 
                textBoardTestRunSpeed.Text = selectedPump.parseRunSpeedValue(serialCommRxdBuf).ToString();         
            // The DIP switch read is tried only after the run speed read succeeded.
            if (success)
            {
                cmdData = selectedPump.readDipSwitchCommand(AppSettings.deviceAddress);
                success = cmdData == null ? false : serialPortCommunicateWithRetry(cmdData, true, 3);
                if (success)
                {
                    int dipSwitchValue = selectedPump.parseDipSwitchValue(serialCommRxdBuf);      
                    // The high byte is SW1 and the low byte is SW2, each shown as binary digits.
                    // Convert gives a bit string, long.Parse reads it as a decimal number, and D5
                    // or D3 pads it on the left with zeros. For 0x0A05, high byte 10 gives "1010",
                    // shown as "01010", and low byte 5 gives "101". The padding only sets a
                    // minimum width, so wider values are not cut.
                    string sw1 = long.Parse(Convert.ToString((dipSwitchValue >> 8) & 0xff, 2)).ToString("D5");   
                    string sw2 = long.Parse(Convert.ToString(dipSwitchValue & 0xff, 2)).ToString("D3");
                    textBoardTestDipSwitch.Text = string.Format("SW1 = {0} \t SW2 = {1}", sw1, sw2);
                }
                cmdData = null;
            }
            return success;
        }

        /// <summary>
        /// Refreshes the system test readouts. Only the run speed read decides the return value.
        /// The run/stop status is refreshed too, but its outcome is ignored.
        /// </summary>
        private bool readSystemTestItems()
        {
            bool success = false;
            unfocusPressedButton();
            // Checks serialPort directly instead of calling isSerialCommPortOpened, and shows its
            // own warning before any exchange.
            if (!serialPort.IsOpen)
            {
                MessageBoxEx.Show(this, Properties.Resources.OpenCommPortFirst, Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                //port can't be openned, so abort function
                return false;
            }

            textSystemTestRunSpeedRead.Text = "";
                      
            success = updateSystemTestRunSpeedInfo();
            updateSystemTestRunStopStatus();
            return success;
        }

        /// <summary>
        /// Reads the run speed into textSystemTestRunSpeedRead, and the box stays empty if the read
        /// fails. Also used after a speed is set, to show the value the pump reports back.
        /// </summary>
        private bool updateSystemTestRunSpeedInfo()
        {
            bool success = false;
            textSystemTestRunSpeedRead.Text = "";
            byte[] motorOpsCmdData = selectedPump.readRunSpeedCommand(AppSettings.deviceAddress);
            success = motorOpsCmdData == null ? false : serialPortCommunicateWithRetry(motorOpsCmdData, true, 3);
            if (success)
            {
                textSystemTestRunSpeedRead.Text = selectedPump.parseRunSpeedValue(serialCommRxdBuf).ToString();
            }
            motorOpsCmdData = null;
            return success;
        }

        /// <summary>
        /// Reads the motor run/stop state. A parsed 0 shows the full speed stop text, 1 shows the
        /// full speed run text, and any other value shows the unknown text. On failure the box
        /// stays empty and false is returned.
        /// </summary>
        private bool updateSystemTestRunStopStatus()
        {
            bool success = false;
            textSystemTestRunStopRead.Text = "";
            byte[] motorOpsCmdData = selectedPump.readRunStopCommand(AppSettings.deviceAddress);
            success = motorOpsCmdData == null ? false : serialPortCommunicateWithRetry(motorOpsCmdData, true, 3);
            if (success)
            {    
                int motorRunStopValue = selectedPump.parseRunStopValue(serialCommRxdBuf);      
                switch (motorRunStopValue)
                {
                    case 0:
                        textSystemTestRunStopRead.Text = Properties.Resources.FullSpeedStop;
                        break;
                    case 1:
                        textSystemTestRunStopRead.Text = Properties.Resources.FullSpeedRun;
                        break;
                    default:
                        textSystemTestRunStopRead.Text = Properties.Resources.Unknown;
                        break;
                }
            }
            motorOpsCmdData = null;
            return success;
        }

        /// <summary>
        /// Sends the speed from the numeric box and then reads it back. A null frame, a failed set
        /// or a failed read-back all end in the same warning.
        /// </summary>
        private void btnSystemTestRunSpeedSet_Click(object sender, EventArgs e)
        {
            bool success = false;
            // The control's decimal Value goes through a string to a double. ToString and Parse
            // both use the current culture, so the round trip keeps the value.
            double runSpeedValueSet = double.Parse(numSystemTestRunSpeedSet.Value.ToString());
            byte[] cmdData = selectedPump.setRunSpeedCommand(AppSettings.deviceAddress, runSpeedValueSet);
            if (cmdData != null)
            {
                success = serialPortCommunicateWithRetry(cmdData, true, 3);
            }
            cmdData = null;
            if (success)
            {
                success = updateSystemTestRunSpeedInfo();
            }
            if (!success) MessageBoxEx.Show(this, Properties.Resources.ParameterSetFailed, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void btnSystemTestRunStopSet_Click(object sender, EventArgs e)
        {
        }

        private void btnSystemTestRunCmd_Click(object sender, EventArgs e)
        {
            setRunStopCommandToDriver(1);
        }

        private void btnSystemTestStopCmd_Click(object sender, EventArgs e)
        {
            setRunStopCommandToDriver(0);
        }

        /// <summary>
        /// Sends run (1) or stop (0) to the driver, then reads back the run/stop status. Both
        /// buttons stay disabled during the exchange so a second command can't start in the middle.
        /// They are enabled again whatever the outcome, before any warning is shown.
        /// </summary>
        private bool setRunStopCommandToDriver(int action)
        {
            btnSystemTestRunCmd.Enabled = false;
            btnSystemTestStopCmd.Enabled = false;
            int cmdAction = action;
            byte[] cmdData = selectedPump.setRunStopCommand(AppSettings.deviceAddress, cmdAction);
            bool success = cmdData == null ? false : serialPortCommunicateWithRetry(cmdData, true, 3);
            cmdData = null;
            if (success)
            {
                success = updateSystemTestRunStopStatus();
            }
            btnSystemTestRunCmd.Enabled = true;
            btnSystemTestStopCmd.Enabled = true;
            if (!success) MessageBoxEx.Show(this, Properties.Resources.CommandSetFailed, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return success;
        }

        /// <summary>
        /// Changing either address box refreshes the communication state through
        /// checkScommAndUpdateInfo.
        /// </summary>
        private void numBoardTestAddress_ValueChanged(object sender, EventArgs e)
        {
            checkScommAndUpdateInfo();
        }

        private void numSystemTestAddress_ValueChanged(object sender, EventArgs e)
        {
            checkScommAndUpdateInfo();
        }

        private void btnSystemTestReadParam_Click(object sender, EventArgs e)
        {
            readSystemTestItems();
        }

        /// <summary>
        /// Board motor test: records the encoder position, starts the pump's auto test, then waits
        /// for it. The result combo starts at index 0 and ends at 1 for pass or 2 for fail. A
        /// failed command shows a warning and leaves the combo at 0.
        /// </summary>
        private void btnBoardTestMotorTestStart_Click(object sender, EventArgs e)
        {
            // Cleared so that a stop left over from an earlier run doesn't end this wait at once.
            boardTestStopped = false;
            cbBoardTestMotorTestResult.SelectedIndex = 0;

            //1. Motor auto test
            byte[] cmdData = selectedPump.readMotorEncoderCommand(AppSettings.deviceAddress);
            bool success = cmdData == null ? false : serialPortCommunicateWithRetry(cmdData, true, 3);
            cmdData = null;
            if (!success)
            {
                MessageBoxEx.Show(this, Properties.Resources.CommandSetFailed, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The unchanged counter and the starting encoder value are fields read by
            // waitForBoardTestAutoTestCompletion, so they must be set before it runs.
            motorEncoderUnchangedCnt = 0;
            motorEncoderValue1 = selectedPump.parseMotorEncoderValue(serialCommRxdBuf);  //motor encoder before run   
            // The system test's AutoTest step sends this same command with 1.
            cmdData = selectedPump.setAutoTestCommand(AppSettings.deviceAddress, 1);
            success = cmdData == null ? false : serialPortCommunicateWithRetry(cmdData, true, 3);
            cmdData = null;
            if (!success)
            {
                MessageBoxEx.Show(this, Properties.Resources.CommandSetFailed, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Gives the auto test up to 9 seconds. Index 1 means pass and 2 means fail. A timeout
            // counts as a fail, because the wait returns false when time runs out.
            bool complete = waitForBoardTestAutoTestCompletion(9);      
            if (complete)
                 cbBoardTestMotorTestResult.SelectedIndex = 1;
            else cbBoardTestMotorTestResult.SelectedIndex = 2;
        }

        /// <summary>
        /// Polls every loop pass, first the motor encoder and then the auto test result, until the
        /// test completes, the user stops it, or delayTime seconds pass. Returns false after three
        /// readings whose encoder value matched the reading before it, or when boardTestStopped is
        /// set. It also returns false when time runs out.
        /// </summary>
        public bool waitForBoardTestAutoTestCompletion(int delayTime)      
        {
            // The do-while runs its body at least once, even when delayTime is 0.
            int timeElapsedSec = 0;
            DateTime startTime = DateTime.Now;
            do
            {
                //check if motor encoder value changed during auto test
                byte[] cmdData1 = selectedPump.readMotorEncoderCommand(AppSettings.deviceAddress);   
                bool success = cmdData1 == null ? false : serialPortCommunicateWithRetry(cmdData1, true, 3);
                cmdData1 = null;
                if (success)
                {
                    motorEncoderValue2 = selectedPump.parseMotorEncoderValue(serialCommRxdBuf);   
                    // A reading that matches the previous one counts toward the limit of three.
                    // The counter is never reset inside the loop, so three matches in total end
                    // the wait, not only three in a row.
                    if (motorEncoderValue2 == motorEncoderValue1)
                    {
                        motorEncoderUnchangedCnt++;
                        if (motorEncoderUnchangedCnt >= 3)
                        {
                            return false;
                        }
                    }
                }
                // The current reading becomes the baseline for the next pass. If the read failed,
                // motorEncoderValue2 still holds its last value.
                motorEncoderValue1 = motorEncoderValue2;
                //check auto test result
                byte[] cmdData2 = selectedPump.readAutoTestResultCommand(AppSettings.deviceAddress);  
                success = cmdData2 == null ? false : serialPortCommunicateWithRetry(cmdData2, true, 3);
                cmdData2 = null;
                if (success)       //read result success
                {
                    uint result = selectedPump.parseAutoTestResultValue(serialCommRxdBuf);   
                    // Bit 15 set means the test is still running. For result 0x8000 the loop keeps
                    // polling. For 0x0008 the test is done, and the value, with bit 3 set, is kept
                    // in systemTestAutoTestState.
                    if ((result & (1 << 15)) == 0)  //bit15 cleared: test complete
                    {
                        systemTestAutoTestState = result;   //uint32               
                        return true;     //normal completion
                    }
                }
                // Checked once per pass after the polls, so a stop takes effect at the end of the
                // current pass.
                if (boardTestStopped) return false;    //stopped by user   
                TimeSpan diff = DateTime.Now - startTime;     
                // Seconds is the whole-second part of the span, so with the 9 passed in here the
                // loop ends once nine full seconds have passed.
                timeElapsedSec = diff.Seconds;
                // Lets the form handle clicks while this loop holds the UI thread. This is how the
                // stop flag can change during the wait.
                Application.DoEvents();
            }  while (timeElapsedSec < delayTime);
            return false;         
        }

        /// <summary>
        /// Starts the LSP1x system test after input checks and a confirmation dialog. The operator
        /// name is always required. Model and serial number are required unless enableDeviceOffline
        /// is set.
        /// </summary>
        private void btnLSP1xSystemTestStart_Click(object sender, EventArgs e)
        {
            if (!isSerialCommPortOpened()) return;
            if ( (!enableDeviceOffline && (string.IsNullOrWhiteSpace(txtSystemTestModelNum.Text) || string.IsNullOrWhiteSpace(txtSystemTestSerialNum.Text))) || string.IsNullOrWhiteSpace(txtOperatorName.Text) )
            {
                MessageBoxEx.Show(this, Properties.Resources.SystemTestStartFailed, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string prompt = Properties.Resources.SystemTestStartPrompt;
            DialogResult answer = MessageBoxEx.Show(this, prompt, Properties.Resources.Information, MessageBoxButtons.OKCancel, MessageBoxIcon.None);
            if (answer == DialogResult.OK)
            {
                // Resets the shared state that the step handlers and the auto test wait read. Each
                // result combo goes back to index 0, the unchecked state, which its change handler
                // does not treat as a result.
                systemTestStopped = false;
                systemTestInProgress = true;
                isTabFunctionSelectable = false;
                systemTestStepIndex = 0;
                systemTestStartTime = DateTime.Now;
                cbKeyClickTestResult.SelectedIndex = 0;
                cbLedTestResult.SelectedIndex = 0;
                cbBeeperTestResult.SelectedIndex = 0;
                cbAutoTestResult.SelectedIndex = 0;
                btnLSP1xSystemTestStart.Enabled = false;
                btnLSP1xSystemTestStop.Enabled = true;
                btnLSP1xSaveReport.Enabled = false;
                btnLSP1xPrintReport.Enabled = false;
                // Starts the sequence at step index 0. Each later step is triggered from the
                // result combo handlers.
                triggerLSP1xSystemTestStep(systemTestStepIndex);
                // Writes the start to the log through updateHmiLogTextHandler, called with Invoke
                // on the form's thread.
                this.Invoke(updateHmiLogTextHandler, false, true, Properties.Resources.LSP1xSystemTestStated);
            }

        }

        /// <summary>
        /// Stops the sequence and returns the form to idle. If the auto test step is current, its
        /// result is set to fail (index 2). A running auto test wait sees systemTestStopped during
        /// DoEvents and returns false.
        /// </summary>
        private void btnLSP1xSystemTestStop_Click(object sender, EventArgs e)
        {
            if (systemTestStepIndex == (int)AppSettings.LSP1xSystemTestStep.AutoTest)   //last step
            {
                cbAutoTestResult.SelectedIndex = 2;
            }
            disableLSP1xSystemTestItemsWidgets();
            btnLSP1xSystemTestStop.Enabled = false;
            btnLSP1xSystemTestStart.Enabled = true;
            systemTestInProgress = false;
            isTabFunctionSelectable = true;
            systemTestStopped = true;
        }

        /// <summary>
        /// Sets up one system test step: shows its prompt, enables that step's group box and sends
        /// any command the step needs. Returns the result of the last exchange, or true for a step
        /// that sends nothing.
        /// </summary>
        private bool triggerLSP1xSystemTestStep(int step)
        {
            bool success = true;
            byte[] cmdData = null;
            switch ((AppSettings.LSP1xSystemTestStep)step)
            {
                case AppSettings.LSP1xSystemTestStep.KeyClick:
                    txtLSP1xSystemTestPrompt.Text = Properties.Resources.SystemTestPromptKeyClickTest;
                    // Each step first disables all the item groups, so only the current step's
                    // controls take input.
                    disableLSP1xSystemTestItemsWidgets();
                    groupSystemTestItem1.Enabled = true;
                    break;

                case AppSettings.LSP1xSystemTestStep.LED:
                    txtLSP1xSystemTestPrompt.Text = Properties.Resources.SystemTestPromptLedTest;
                    disableLSP1xSystemTestItemsWidgets();
                    // Sends the LED test command with 1. The beeper step sends it again with 0
                    // before its own command.
                    cmdData = selectedPump.setLedTestCommand(AppSettings.deviceAddress, 1);
                    success = cmdData == null ? false : serialPortCommunicateWithRetry(cmdData, true, 3);
                    groupSystemTestItem2.Enabled = true;
                    break;

                case AppSettings.LSP1xSystemTestStep.Beeper:
                    txtLSP1xSystemTestPrompt.Text = Properties.Resources.SystemTestPromptBeeperTest;
                    disableLSP1xSystemTestItemsWidgets();
                    // The LED test command with 0 goes first, then a 500 ms pause, then the beeper
                    // command.
                    cmdData = selectedPump.setLedTestCommand(AppSettings.deviceAddress, 0);
                    success = cmdData == null ? false : serialPortCommunicateWithRetry(cmdData, true, 3);
                    AppSettings.delayMillisecond(500);
                    cmdData = selectedPump.setBeeperTestCommand(AppSettings.deviceAddress, true);
                    success = cmdData == null ? false : serialPortCommunicateWithRetry(cmdData, true, 3);
                    groupSystemTestItem3.Enabled = true;
                    break;

                case AppSettings.LSP1xSystemTestStep.AutoTest:
                    txtLSP1xSystemTestPrompt.Text = Properties.Resources.SystemTestPromptAutoTest;
                    disableLSP1xSystemTestItemsWidgets();
                    cmdData = selectedPump.setAutoTestCommand(AppSettings.deviceAddress, 1);
                    success = cmdData == null ? false : serialPortCommunicateWithRetry(cmdData, true, 3);
                    // Waits one second after the start command before the first result poll.
                    AppSettings.delayMillisecond(1000);
                    // Whether the user stopped the test is read from systemTestStopped. A timeout
                    // marks the step as failed.
                    bool autoTestFinished = waitForLsp1SystemTestAutoTestCompletion(9);
                    if (!systemTestStopped)   //normal completion
                    {
                        // A finished test with a state of 0 means no fault bits are set, so the
                        // step passes (index 1).
                        // Anything else fails it (index 2). Setting the index raises
                        // cbAutoTestResult_SelectedIndexChanged, which moves the step index past
                        // AutoTest and calls the default case while this case is still running.
                        cbAutoTestResult.SelectedIndex = autoTestFinished && systemTestAutoTestState == 0 ? 1 : 2;
                        txtLSP1xSystemTestPrompt.Text = Properties.Resources.SystemTestCompletePrompt;
                    }
                    // A pass needs index 1 in all four result combos.
                    bool testPassed = isLSP1xSystemPassed();
                    // On a fail, the prompt adds the list built from systemTestAutoTestState and
                    // the combo indices. The log copy has strLineEnd removed so it fits on one
                    // line.
                    string prompt = testPassed ? $"{Properties.Resources.SystemTestPassedPrompt}" : $"{Properties.Resources.SystemTestFailedPrompt}" + strLineEnd + getLSP1xSystemTestFailList(systemTestAutoTestState);
                    MessageBoxIcon msgIcon = testPassed ? MessageBoxIcon.None : MessageBoxIcon.Warning;
                    MessageBoxEx.Show(this, prompt, Properties.Resources.Information, MessageBoxButtons.OK, msgIcon);
                    this.Invoke(updateHmiLogTextHandler, false, true,  prompt.Replace(strLineEnd, ""));
                    // Whether the test finished or was stopped, this case returns the form to idle
                    // and enables saving and printing.
                    systemTestComplete = true;   
                    systemTestInProgress = false;
                    isTabFunctionSelectable = true;
                    txtLSP1xSystemTestPrompt.Enabled = false;
                    btnLSP1xSystemTestStart.Enabled = true;
                    btnLSP1xSystemTestStop.Enabled = false;
                    btnLSP1xSaveReport.Enabled = true;
                    btnLSP1xPrintReport.Enabled = true;
                    break;

                // Reached once the step index moves past AutoTest, as when the auto test result is
                // set. It only marks the test complete and enables the report buttons.
                default:          
                    systemTestComplete = true;      
                    btnLSP1xSaveReport.Enabled = true;
                    btnLSP1xPrintReport.Enabled = true;
                    break;

            }
            cmdData = null;
            return success;
        }

        private void disableLSP1xSystemTestItemsWidgets()
        {
            //disable group panels
            groupSystemTestItem1.Enabled = false;
            // Groups 1 to 3 belong to the key click, LED and beeper steps and are enabled again in
            // triggerLSP1xSystemTestStep.
            groupSystemTestItem2.Enabled = false;
            groupSystemTestItem3.Enabled = false;
            groupSystemTestItem4.Enabled = false;
        }

        /// <summary>
        /// Same polling as the board test wait, but without the encoder check, and it ends on
        /// systemTestStopped. A timeout returns false, and then systemTestAutoTestState keeps
        /// whatever value it held before.
        /// </summary>
        public bool waitForLsp1SystemTestAutoTestCompletion(int delayTime)      
        {
            int timeElapsedSec = 0;
            DateTime startTime = DateTime.Now;
            do
            {
                byte[] cmdData = selectedPump.readAutoTestResultCommand(AppSettings.deviceAddress); 
                bool success = cmdData == null ? false : serialPortCommunicateWithRetry(cmdData, true, 3);
                cmdData = null; 
                if (success)       //read result success
                {
                    uint result = selectedPump.parseAutoTestResultValue(serialCommRxdBuf);   
                    // Bit 15 set means the test is still running. Once it is cleared, the whole
                    // value is stored, and getLSP1xSystemTestFailList decodes its low bits.
                    if ((result & (1 << 15)) == 0)  //bit15 cleared: test complete
                    {
                        systemTestAutoTestState = result;   //uint32               
                        return true;     //normal completion
                    }
                }
                // The stop button sets this flag, and it can only run during the DoEvents call
                // below.
                if (systemTestStopped) return false;    //stopped by user   
                TimeSpan diff = DateTime.Now - startTime;     
                timeElapsedSec = diff.Seconds;
                Application.DoEvents();
            }  while (timeElapsedSec < delayTime);
            return false;         
        }

        /// <summary>
        /// In each result combo, index 1 is pass, 0 is not checked and 2 is fail.
        /// </summary>
        private bool isLSP1xSystemPassed()
        {
            bool passed = ((cbKeyClickTestResult.SelectedIndex == 1) && (cbLedTestResult.SelectedIndex == 1) && (cbBeeperTestResult.SelectedIndex == 1) && (cbAutoTestResult.SelectedIndex == 1));
            return passed;
        }

        //BIT3: motor stalling
        //BIT2: foot switch fault
        //BIT1: external input 2 fault
        //BIT0: external input 1 fault
        private string getLSP1xSystemTestFailList(uint state)
        {
            // Only bits 0 to 3 count. If none is set the list is empty, so the manual checks are
            // listed only when a hardware fault bit is present. For state 0x000C, with the auto
            // test combo set, the list gets a motor stalling line and a foot switch fault line.
            if ((state & 0x000f) == 0x0000) return "";
            string prompt = "";
            // Each manual check adds a not-checked line at index 0 or a fault line at index 2.
            // Index 1 adds nothing.
            if (cbKeyClickTestResult.SelectedIndex == 0)
            {
                prompt += strLineEnd + Properties.Resources.KeyClickSoundNotChecked;
            }
            else if (cbKeyClickTestResult.SelectedIndex == 2)
            {
                prompt += strLineEnd + Properties.Resources.KeyClickSoundFault;
            }
            if (cbLedTestResult.SelectedIndex == 0)
            {
                prompt += strLineEnd + Properties.Resources.LedNotChecked;
            }
            else if (cbLedTestResult.SelectedIndex == 2)
            {
                prompt += strLineEnd + Properties.Resources.LedFault;
            }
            if (cbBeeperTestResult.SelectedIndex == 0)
            {
                prompt += strLineEnd + Properties.Resources.BeeperSoundNotChecked;
            }
            else if (cbBeeperTestResult.SelectedIndex == 2)
            {
                prompt += strLineEnd + Properties.Resources.BeeperSoundFault;
            }
            // Motor stalling is reported only when the auto test combo holds a result, while bits
            // 0 to 2 are reported in any case.
            if (cbAutoTestResult.SelectedIndex == 0)
            {
                prompt += strLineEnd + Properties.Resources.AutoTestNotChecked;
            }
            else if ((state & (1 << 3)) != 0)      
            {
                prompt += strLineEnd + Properties.Resources.MotorStalling;
            }
            if ((state & (1 << 2)) != 0)    
            {
                prompt += strLineEnd + Properties.Resources.FootSwitchFault;
            }
            if ((state & (1 << 1)) != 0)     
            {
                prompt += strLineEnd + Properties.Resources.ExternalInput2Fault;
            }
            if ((state & (1 << 0)) != 0)     
            {
                prompt += strLineEnd + Properties.Resources.ExternalInput1Fault;
            }
           return prompt;
        }

        /// <summary>
        /// Any non-zero choice, pass or fail, moves to the next step, and going back to 0 does
        /// nothing. The LED and beeper handlers below follow the same rule.
        /// </summary>
        private void cbKeyClickTestResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbKeyClickTestResult.SelectedIndex != 0)
            {
                systemTestStepIndex++;
                triggerLSP1xSystemTestStep(systemTestStepIndex);
            }
        }

        private void cbLedTestResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbLedTestResult.SelectedIndex != 0)
            {
                systemTestStepIndex++;
                triggerLSP1xSystemTestStep(systemTestStepIndex);
            }
        }

        private void cbBeeperTestResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbBeeperTestResult.SelectedIndex != 0)
            {
                systemTestStepIndex++;
                triggerLSP1xSystemTestStep(systemTestStepIndex);
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one does nothing once systemTestStopped is set.
        /// Otherwise a non-zero result moves the index past AutoTest into the default case.
        /// </summary>
        private void cbAutoTestResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (systemTestStopped) return;
            if (cbAutoTestResult.SelectedIndex != 0)
            {
                systemTestStepIndex++;
                triggerLSP1xSystemTestStep(systemTestStepIndex);
            }
        }

        private void btnLSP1xKeyClickTestInfo_Click(object sender, EventArgs e)
        {

        }

        private void btnLSP1xLedTestInfo_Click(object sender, EventArgs e)
        {

        }

        private void btnLSP1xBeeperTestInfo_Click(object sender, EventArgs e)
        {

        }

        private void btnLSP1xAutoTestInfo_Click(object sender, EventArgs e)
        {

        }       

        /// <summary>
        /// Saving a failed result needs a confirmation, and Cancel returns without saving. The
        /// start, save and print buttons are disabled during the save and enabled again after it.
        /// </summary>
        private void btnLSP1xSaveReport_Click(object sender, EventArgs e)
        {
            if (!isLSP1xSystemPassed())   
            {
                string prompt = Properties.Resources.SaveFailedSystemTestResult;
                DialogResult answer = MessageBoxEx.Show(this, prompt, Properties.Resources.Information, MessageBoxButtons.OKCancel, MessageBoxIcon.None);
                if (answer == DialogResult.Cancel) return;
            }
            btnLSP1xSystemTestStart.Enabled = false;
            btnLSP1xSaveReport.Enabled = false;
            btnLSP1xPrintReport.Enabled = false;
            unfocusPressedButton();
            saveLSP1xReport();
            btnLSP1xPrintReport.Enabled = true;
            btnLSP1xSaveReport.Enabled = true;
            btnLSP1xSystemTestStart.Enabled = true;
            unfocusPressedButton();
        }

        /// <summary>
        /// Builds the report path and writes the report from the product template. The file goes in
        /// LSP100_Series under the application folder, which is created if missing. It is named
        /// model_serial_starttime, with trailing spaces trimmed from model and serial.
        /// </summary>
        private void saveLSP1xReport()
        {
            string reportPath = $"{AppSettings.getApplicationFolder()}\\{"LSP100_Series"}";
            if (!Directory.Exists(reportPath))
            {
                Directory.CreateDirectory(reportPath);
                Console.WriteLine("Test report directory created: " + reportPath);
            }
            // The start time is formatted as yyyyMMdd_hhmmss under en-US, where hh is the hour on
            // the 12-hour clock.
            string reportStartStr = systemTestStartTime.ToString("yyyyMMdd_hhmmss", CultureInfo.CreateSpecificCulture("en-US"));
            // Kept in testReportFilePath so the print buttons print the file from the last save.
            testReportFilePath = $"{reportPath}\\{txtSystemTestModelNum.Text.TrimEnd()}_{txtSystemTestSerialNum.Text.TrimEnd()}_{reportStartStr}.xlsx";
            // The template comes from a template folder under the current working directory and is
            // named after the device's productId.
            string templateFilePath = $"{Directory.GetCurrentDirectory()}\\{"template"}\\{AppSettings.deviceConfig.productId}.xlsx";
            saveLSP1xSystemTestReport(testReportFilePath, templateFilePath);
        }

        /// <summary>
        /// Prints whatever testReportFilePath holds, which the last save set.
        /// </summary>
        private void btnLSP1xPrintReport_Click(object sender, EventArgs e)
        {
            printSystemTestReport(testReportFilePath);
        }

        /// <summary>
        /// Saves without the pass check and button handling that btnLSP1xSaveReport_Click adds.
        /// </summary>
        private void btnSaveReport_Click(object sender, EventArgs e)
        {
            saveLSP1xReport();
        }

        private void btnPrintReport_Click(object sender, EventArgs e)
        {
            printSystemTestReport(testReportFilePath);
        }

    }
}
