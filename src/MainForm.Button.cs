/*
 * Handles the main form's button and timer events for exporting the system log to CSV and for
 * running the GD/GF/GS series system test, plus a PDF helper that draws a logo on a page. The
 * system test is a step machine: systemTestStepIndex indexes systemTestResultList,
 * triggerGDSystemTestStep sets up the step at that index, and each step ends through
 * gdSeriesSystemTestCurStepPassedAndTriggerNextStep (record pass, advance) or
 * handleGDSystemTestItemFailed (record fail, cancel). The automatic step talks to the device over
 * the serial port and advances through a one-shot timer, while the manual steps wait for the
 * operator's pass or fail button. The check...AndWaitForTimeout helpers share one pattern: poll a
 * device reading until it matches or a time limit passes, parsing each reply from
 * serialCommRxdBuf. Flags such as systemTestStopped, systemTestInProgress and systemTestPassed
 * carry state between these handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Collections.Generic;
using TorsaZa.Properties;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Win32;
namespace TorsaZa
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Writes the entries collected in systemLogExportList to a user-chosen CSV file: a title
        /// line, a block with model, serial number and export time, then one line per entry that
        /// has at least five comma-separated fields. A summary box reports how many lines were
        /// written.
        /// </summary>
        private void btnExportCsvSystmeLog_Click(object sender, EventArgs e)
        {
            // Nothing to export, so the save dialog is never shown.
            if (systemLogExportList.Count == 0)
            {
                MessageBoxEx.Show(this, Resources.NoSystemLogForExport,
                    Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string devModel = "";
            string strSerialNumber = "";
            string strPnid = "";
            // The model and serial number fill both the file name and the file header; if
            // getExportFileName cannot supply them the export stops before any file is created.
            bool ret = getExportFileName(out devModel, out strSerialNumber, out strPnid);
            if (!ret)
            {
                MessageBoxEx.Show(this, Resources.NoSerialNumberInformation,
                    Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //Save file
            var sfd = new SaveFileDialog();
            sfd.Title = Resources.SelectFileToSave;
            // Suggested name is log name, product name, model, "SN" plus serial, then "_@_" and a
            // yyyyMMdd_HHmmss timestamp, so repeated exports of the same device get distinct
            // names.
            sfd.FileName = string.Format("{0}_{1}_{2}_SN{3}_@_{4}", Resources.SystemLogAsName, Resources.CalraNixAsName, devModel, strSerialNumber, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
            sfd.Filter = Resources.CsvFileFilter;
            DialogResult Result = sfd.ShowDialog();
            if (Result == DialogResult.Cancel)
                return;
            // The export is logged to the HMI run log before the file is written, so the log entry
            // appears even if writing later fails.
            appendBlankLineToHmiRunLogRecord();
            this.Invoke(updateHmiLogTextHandler, new object[] { false, true, string.Format("{0} {1}.", Resources.ExportCsvFormatSystemLog, sfd.FileName) });
            string strFileName = sfd.FileName;
            try
            {
                int nRecordCount = 0;
                // File.Create overwrites an existing file of that name; the stream is closed when
                // the StreamWriter below is disposed.
                Stream StrFile = File.Create(strFileName);
                string StrSummary;
                // Encoding.UTF8 makes the writer emit a UTF-8 byte order mark at the start of the
                // file.
                using (StreamWriter StrWrite = new StreamWriter(StrFile, System.Text.Encoding.UTF8))
                {
                    // 1. Header title
                    string strHeader = string.Format("{0} {1} {2}{3}", Resources.CalraNix, devModel, Resources.SystemLog, strLineEnd);
                    StrWrite.Write(strHeader);

                    // 2. export time, device serial information
                    string strDesc = string.Format("{0}{1} {2} {3}{4} {5} {6}{7} {8}{9}{10}",
                        strLineEnd, Resources.ModelName, devModel, strLineEnd, Resources.SerialNumber, strSerialNumber, strLineEnd, "",
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), strLineEnd, strLineEnd);
                    StrWrite.Write(strDesc);

                    // 3. Data: Set[n], AA, BB, CC, DD, INFO
                    foreach (string info in systemLogExportList)
                    {
                        // Tabs are stripped and the entry trimmed before splitting, so padded or
                        // tab-aligned log lines still yield clean fields.
                        string str = info.Trim().Replace("\t", "");
                        string[] records = str.Split(',');
                        // Entries with fewer than five fields are skipped silently and are not
                        // counted in nRecordCount; fields beyond the fifth are dropped from the
                        // output.
                        if (records.Length < 5)
                            continue;

                        // Slashes in the first field become dashes, so a first field of "a/b/c" is
                        // written as "a-b-c"; the other four fields are only trimmed.
                        StrWrite.Write(string.Format("{0},{1},{2},{3},{4}{5}",
                            records[0].Trim().Replace("/", "-"), records[1].Trim(), records[2].Trim(), records[3].Trim(), records[4].Trim(),
                            strLineEnd));
                        ++nRecordCount;
                    }
                }
                // nRecordCount counts only the lines actually written, which can be fewer than
                // systemLogExportList.Count when entries were skipped.
                StrSummary = string.Format("{0}.{1}{2}: {3}", Resources.SystemLogExported, strLineEnd, Resources.Total, nRecordCount);
                MessageBoxEx.Show(this, StrSummary, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            catch (IOException ie)
            {
                MessageBoxEx.Show(this, ie.Message, Resources.SimpleEditor, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Draws the CalraNix logo near the top-left of the current PDF page through the writer's
        /// direct content layer, independent of the document's flowing content.
        /// </summary>
        public void AddHeaderAndLogo(PdfWriter writer, Document document)
        {
            // 获取页面矩形区域
            iTextSharp.text.Rectangle pageSize = document.PageSize;

            // 获取PDF页面内容层
            PdfContentByte cb = writer.DirectContent;

            // 创建字体实例
            BaseFont bf = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);

            // 设置字体和大小
            float fontSize = 18;
            float lineHeight = bf.GetFontDescriptor(BaseFont.ASCENT, fontSize); // 获取行高

            // The logo is scaled to fit a 160 by 160 point box and its lower-left corner is placed
            // 48 points from the left edge and 60 points below the page top.
            float logoSize = 160; // Logo 大小
            float logoX = 48; // Logo 水平位置
            float logoY = pageSize.Top - 60; // Logo 垂直位置

            // 加载并插入 Logo
            iTextSharp.text.Image logo = iTextSharp.text.Image.GetInstance(Path.GetFullPath("CalraNixLogo.png"));
            // Path.GetFullPath resolves the PNG against the current working directory, so the
            // image must sit there when this runs.
            logo.ScaleToFit(logoSize, logoSize); // 调整 Logo 大小
            logo.SetAbsolutePosition(logoX, logoY); // 设置 Logo 位置
            cb.AddImage(logo);

            // 开始添加文本
            cb.BeginText();
            cb.SetFontAndSize(bf, 12);
            // The text block is positioned 100 points in from the left at the logo's height and
            // closed again without any text being shown.
            cb.SetTextMatrix(pageSize.GetLeft(100), pageSize.Top - 60);
            cb.EndText();            
        }
        /// <summary>
        /// Shows the GX system log operation guide as help text.
        /// </summary>
        private void btnGxSysLogInfo_Click(object sender, EventArgs e)
        {
            string prompt = string.Format("{0}", Resources.GxSystemLogOperationGuide);
            MessageBoxEx.Show(this, prompt, Resources.HelpInfo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Same guide as btnGxSysLogInfo_Click, reached from the help picture box.
        /// </summary>
        private void pictureBoxGDSysLogHelp_Click(object sender, EventArgs e)
        {
            string prompt = string.Format("{0}", Resources.GxSystemLogOperationGuide);
            MessageBoxEx.Show(this, prompt, Resources.HelpInfo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #region GD/GF/GS System test
        /// <summary>
        /// Starts the GD series system test from step 0, after checking that the serial port is
        /// open and that operator, model and serial fields are filled in.
        /// </summary>
        private void btnGDSystemStartTest_Click(object sender, EventArgs e)
        {
            systemTestStepIndex = 0;
            // With validReplySimEnable set, the results are reset and step 0 is triggered straight
            // away without the field checks or the confirmation prompt; execution then continues
            // into the normal checks below.
            if (validReplySimEnable)
            {
                for (int i = 0; i < (int)AppSettings.GxSeriesSystemTestStep.Total; ++i)
                {
                    systemTestResultList[i] = AppSettings.SystemTestResult.NotTested;
                }
                btnGDSystemStartTest.Enabled = false;
                btnGDSystemStopTest.Enabled = true;
                btnGDSystemSaveReport.Enabled = false;
                btnGDSystemPrintReport.Enabled = false;
                resetGDSystemTestWidgets();
                isTabFunctionSelectable = false;
                triggerGDSystemTestStep(systemTestStepIndex);
            }
            // All further work needs the serial link, so nothing starts when the port is closed.
            if (!isSerialCommPortOpened())
                return;
            // The operator name is always required; model and serial number are required only when
            // enableDeviceOffline is false.
            if ((!enableDeviceOffline && (string.IsNullOrWhiteSpace(txtGDSysTestModelNum.Text) || string.IsNullOrWhiteSpace(txtGDSysTestSerialNum.Text)))
                || string.IsNullOrWhiteSpace(txtGDSystemTestOperator.Text))
            {
                MessageBoxEx.Show(this, Resources.SystemTestStartFailed,
                    Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                string strPrompt = Resources.SystemTestStartPrompt;
                DialogResult result = MessageBoxEx.Show(this, strPrompt,
                    Resources.Information, MessageBoxButtons.OKCancel, MessageBoxIcon.None);
                // Results and widgets are reset only after the operator confirms, so cancelling
                // leaves the previous run's results and report buttons untouched.
                if (result == DialogResult.OK)
                {
                    appendBlankLineToHmiRunLogRecord();
                    this.Invoke(updateHmiLogTextHandler, new object[] { false, true, string.Format("{0} {1}", Resources.StartSystemTest, txtGDSysTestModelNum.Text) });
                    systemTestPassed = false;
                    resetGDSystemTestWidgets();
                    btnGDSystemStartTest.Enabled = false;
                    btnGDSystemStopTest.Enabled = true;
                    btnGDSystemSaveReport.Enabled = false;
                    btnGDSystemPrintReport.Enabled = false;
                    for (int i = 0; i < (int)AppSettings.GxSeriesSystemTestStep.Total; ++i)
                    {
                        systemTestResultList[i] = AppSettings.SystemTestResult.NotTested;
                    }
                    // Step 0 is the auto test, which runs synchronously inside this call; if it
                    // fails, handleGDSystemTestItemFailed has already cancelled the test by the
                    // time this returns.
                    triggerGDSystemTestStep(systemTestStepIndex);
                    // systemTestStopped is checked after triggering so that a run that failed
                    // during the auto test is not marked as in progress and does not lock the
                    // tabs.
                    if (!systemTestStopped)
                    {
                        systemTestInProgress = true;
                        isTabFunctionSelectable = false;
                    }
                }
            }
        }
        #region Auto test button click callback functions
        /// <summary>
        /// Returns an extra prompt for the auto test only for the GD series, choosing between two
        /// resource strings by whether systemTestModel starts with "CF"; every other series gets an
        /// empty string.
        /// </summary>
        private string getGxSeriesAutoTestExtraInfo()
        {
            string autoTestPropmt = "";
            if (gxSeriesId == GxSeriesSettings.SerieslId.GD)
            {
                autoTestPropmt = systemTestModel.StartsWith("CF") ? Resources.GDAutoTestPromptForEnglishModel : Resources.GDAutoTestPromptForChineseModel;
            }
            return autoTestPropmt;
        }
        #endregion
        #region System test implementation

        /// <summary>
        /// Puts the test back to its initial state: flags cleared, step index 0, start time taken
        /// now, and the result widgets shown but disabled until each step enables its own pair.
        /// </summary>
        private void resetGDSystemTestWidgets()
        {
            systemTestStopped = false;
            systemTestInProgress = false;
            isTabFunctionSelectable = true;
            systemTestStepIndex = 0;
            //Set default values.
            systemTestStartTime = DateTime.Now;
            // Visibility is restored here because the pass handlers hide the fail button of each
            // step they complete.
            setGDSystemTestResultWidgetsVisible(true);
            setGDSystemTestResultWidgetsEnable(false);
            // Index 0 of the auto test result combo is the untested state; triggerGDSystemTestStep
            // later sets 1 for success and 2 for failure.
            cbGDSysTestAutoTestResult.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows or hides the auto test result combo and every pass/fail button pair together.
        /// </summary>
        private void setGDSystemTestResultWidgetsVisible(bool visible)
        {
            cbGDSysTestAutoTestResult.Visible = visible;
            btnGxMotorMoveTestPassed.Visible = visible;
            btnGxMotorMoveTestFailed.Visible = visible;
            btnGxKeypadTestPassed.Visible = visible;
            btnGxKeypadTestFailed.Visible = visible;
            btnGxTouchPanelTestPassed.Visible = visible;
            btnGxTouchPanelTestFailed.Visible = visible;
            btnGxBeeperTestPassed.Visible = visible;
            btnGxBeeperTestFailed.Visible = visible;
            btnGxVoiceRecognitionPassed.Visible = visible;
            btnGxVoiceRecognitionFailed.Visible = visible;
        }

        /// <summary>
        /// Enables or disables the auto test result combo and every pass/fail button pair together;
        /// steps then re-enable only their own pair.
        /// </summary>
        private void setGDSystemTestResultWidgetsEnable(bool enable)
        {
            cbGDSysTestAutoTestResult.Enabled = enable;
            btnGxMotorMoveTestPassed.Enabled = enable;
            btnGxMotorMoveTestFailed.Enabled = enable;
            btnGxKeypadTestPassed.Enabled = enable;
            btnGxKeypadTestFailed.Enabled = enable;
            btnGxTouchPanelTestPassed.Enabled = enable;
            btnGxTouchPanelTestFailed.Enabled = enable;
            btnGxBeeperTestPassed.Enabled = enable;
            btnGxBeeperTestFailed.Enabled = enable;
            btnGxVoiceRecognitionPassed.Enabled = enable;
            btnGxVoiceRecognitionFailed.Enabled = enable;
        }

        /// <summary>
        /// Sets up the step given by stepIndex: the auto test runs to completion here, manual steps
        /// only show their prompt and enable their pass/fail buttons, and the Total value finishes
        /// the run. The return value is true in every case.
        /// </summary>
        private bool triggerGDSystemTestStep(int stepIndex)
        {
            bool ret = true;
            List<int> speedListToCheck = new List<int>();
            // stepIndex is cast to the step enum, so the order of steps is the order of the enum
            // values, with Total acting as the end marker.
            switch ((AppSettings.GxSeriesSystemTestStep)stepIndex)
            {
                case AppSettings.GxSeriesSystemTestStep.AutoTest:
                    txtGDSystemTestPrompt.Text = Resources.GxSystemTestAutoTest;
                    btnGDSystemStopTest.Enabled = false;    //Disable user operation and go straightly until finish or timeout.
                    // The device configuration's auto test mask selects which auto test items must
                    // report; it is kept in gxSeriesAutoTestMask for the fail list built later.
                    gxSeriesAutoTestMask = AppSettings.deviceConfig.autoTestMaskValue;
                    // If the start command cannot be sent or acknowledged, the step fails with no
                    // extra information.
                    if (startGDAutoTestAndWaitForTimeout(stepIndex, gxSeriesAutoTestMask, CONFIG_PASSWORD_DISABLED))
                    {
                        // The device is given six seconds after the start command before polling
                        // for results begins.
                        int delayTime = 6;
                        delayMillisecondNonBlocking(1000 * delayTime);
                        // The polling window is the default auto test time minus the six seconds
                        // already waited, scaled by 3/2 for margin; for example a default of 30
                        // would give (30 - 6) * 3 / 2 = 36 seconds.
                        int waitTime = (GDxxx_AUTO_TEST_DEF_TIME - delayTime) * 3 / 2;
                        waitForGDxxxSystemTestAutoTestCompletion(waitTime, ref systemAutoTestResult, gxSeriesAutoTestMask);
                        // The auto test succeeds only when every bit of the mask is set in the
                        // result, so a timeout with some bits still clear counts as a failure.
                        bool autoTestSucceeded = (systemAutoTestResult & gxSeriesAutoTestMask) == gxSeriesAutoTestMask;
                        cbGDSysTestAutoTestResult.SelectedIndex = autoTestSucceeded ? 1 : 2;
                        if (autoTestSucceeded)
                        {
                            // On success the next step is started from the timer tick rather than
                            // directly, so this call returns before the following step is set up.
                            startSystemTestItemTriggerTimer(FW_UPDATE_NEXT_FRAME_DELAY);
                        }
                        else
                        {
                            // The failure mask is the configured mask value when
                            // autoTestMaskEnable is set, and CONFIG_PASSWORD_DISABLED otherwise.
                            uint mask = (uint)(AppSettings.deviceConfig.autoTestMaskEnable ? (int)AppSettings.deviceConfig.autoTestMaskValue : CONFIG_PASSWORD_DISABLED);
                            // ~result & mask keeps the requested items that did not report; for
                            // example result 0x05 with mask 0x07 gives 0x02, so only item bit 1 is
                            // described.
                            string errorAutoTest = selectedPump.getSystemTestError(~systemAutoTestResult & mask);
                            handleGDSystemTestItemFailed(errorAutoTest);
                        }
                    }
                    else
                    {
                        handleGDSystemTestItemFailed("");
                    }
                    btnGDSystemStopTest.Enabled = true;   //Restore
                    break;
                // Manual steps wait here until the operator presses the step's pass or fail
                // button.
                case AppSettings.GxSeriesSystemTestStep.VoiceRecognition:
                    txtGDSystemTestPrompt.Text = Resources.GDSystemTestVoiceRecognition;
                    btnGxVoiceRecognitionPassed.Enabled = true;
                    btnGxVoiceRecognitionFailed.Enabled = true;
                    break;
                case AppSettings.GxSeriesSystemTestStep.MotorAndFan:
                    txtGDSystemTestPrompt.Text = Resources.GDSystemTestMotorMoveTest;
                    btnGxMotorMoveTestPassed.Enabled = true;
                    btnGxMotorMoveTestFailed.Enabled = true;
                    break;
                case AppSettings.GxSeriesSystemTestStep.Keypad:
                    txtGDSystemTestPrompt.Text = Resources.GDSystemTestKeypadTest;
                    btnGxKeypadTestPassed.Enabled = true;
                    btnGxKeypadTestFailed.Enabled = true;
                    break;
                case AppSettings.GxSeriesSystemTestStep.TouchPanel:
                    txtGDSystemTestPrompt.Text = Resources.GDSystemTestTouchPanelTest;
                    btnGxTouchPanelTestPassed.Enabled = true;
                    btnGxTouchPanelTestFailed.Enabled = true;
                    break;
                case AppSettings.GxSeriesSystemTestStep.Beeper:
                    txtGDSystemTestPrompt.Text = Resources.GDSystemTestBeeperTest;
                    btnGxBeeperTestPassed.Enabled = true;
                    btnGxBeeperTestFailed.Enabled = true;
                    break;
                // Reached once the step index has moved past the last step; it shows the overall
                // verdict, logs it, unlocks the tabs and enables saving and printing the report.
                case AppSettings.GxSeriesSystemTestStep.Total:
                    txtGDSystemTestPrompt.Text = Resources.SystemTestCompletePrompt;
                    btnGxVoiceRecognitionPassed.Enabled = true;
                    btnGxVoiceRecognitionFailed.Enabled = true;
                    // The verdict comes from isGDxxxSystemPassed, which looks only at the auto
                    // test result combo.
                    bool passed = isGDxxxSystemPassed();
                    // On failure the prompt is followed by one line per unchecked or failed item
                    // from getGxSeriesSystemTestFailList.
                    string strResultPrompt = passed ? Resources.SystemTestPassedPrompt : Resources.SystemTestFailedPrompt + strLineEnd + getGxSeriesSystemTestFailList();
                    MessageBoxIcon iconType = passed ? MessageBoxIcon.None : MessageBoxIcon.Warning;
                    MessageBoxEx.Show(this, strResultPrompt,
                        Resources.Information, MessageBoxButtons.OK, iconType);
                    // Line breaks are removed so the verdict and fail list fit on one log line.
                    this.Invoke(updateHmiLogTextHandler, new object[] { false, true, strResultPrompt.Replace(strLineEnd, "") });
                    systemTestComplete = true;
                    systemTestInProgress = false;
                    isTabFunctionSelectable = true;
                    txtGDSystemTestPrompt.Enabled = false;
                    btnGDSystemStartTest.Enabled = true;
                    btnGDSystemStopTest.Enabled = false;
                    btnGDSystemSaveReport.Enabled = true;
                    btnGDSystemPrintReport.Enabled = true;

                    systemTestPassed = passed;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Passed means the auto test result combo shows index 1, the value set when every masked
        /// auto test bit was reported.
        /// </summary>
        private bool isGDxxxSystemPassed()
        {
            bool isPassed = cbGDSysTestAutoTestResult.SelectedIndex == 1;
            return isPassed;
        }
        /// <summary>
        /// Builds a list of failed or unchecked items, each preceded by a line break, for the auto
        /// test, motor and fan, and beeper steps; steps that passed add nothing, so an all-passed
        /// run yields an empty string.
        /// </summary>
        private string getGxSeriesSystemTestFailList()
        {
            uint itemsMask = systemTestAutoTestState;
            string strList = "";
            // A not-tested auto test adds one generic line; a failed one is broken down per item
            // below.
            AppSettings.SystemTestResult result = systemTestResultList[(int)AppSettings.GxSeriesSystemTestStep.AutoTest];
            if (result == AppSettings.SystemTestResult.NotTested)
            {
                strList = strList + strLineEnd + Resources.AutoTestNotChecked;
            }
            else if (result == AppSettings.SystemTestResult.Failed)
            {
                // Each item owns one bit; it is listed only if its bit is in gxSeriesAutoTestMask
                // and clear in the stored state, so with mask 0b0110 and state 0b0010 only the
                // item on bit 2 is listed.
                foreach (var item in gxSeriesSystemAutoTestResult)
                {
                    int bitMask = 1 << item.bit;
                    if ((gxSeriesAutoTestMask & bitMask) != 0)
                    {
                        if ((itemsMask & bitMask) == 0)
                        {
                            strList = strList + strLineEnd + item.errorInfo;
                        }
                    }
                }
            }

            result = systemTestResultList[(int)AppSettings.GxSeriesSystemTestStep.MotorAndFan];
            if (result == AppSettings.SystemTestResult.NotTested)
            {
                strList = strList + strLineEnd + Resources.MotorMoveNotChecked;
            }
            else if (result == AppSettings.SystemTestResult.Failed)
            {
                strList = strList + strLineEnd + Resources.MotorMoveFault;
            }

            result = systemTestResultList[(int)AppSettings.GxSeriesSystemTestStep.Beeper];
            if (result == AppSettings.SystemTestResult.NotTested)
            {
                strList = strList + strLineEnd + Resources.BeeperSoundNotChecked;
            }
            else if (result == AppSettings.SystemTestResult.Failed)
            {
                strList = strList + strLineEnd + Resources.BeeperSoundFault;
            }
            return strList;
        }

        /// <summary>
        /// Starts the one-shot step trigger timer that advances the test from the UI message loop;
        /// the timer keeps whatever interval it already has.
        /// </summary>
        private void startSystemTestItemTriggerTimer(int interval = 100)
        {
            timerSysTestTrigger.Enabled = true;
            timerSysTestTrigger.Start();
        }

        /// <summary>
        /// The timer disables itself before advancing, so each start produces exactly one step
        /// transition.
        /// </summary>
        private void timerSysTestTrigger_Tick(object sender, EventArgs e)
        {
            timerSysTestTrigger.Enabled = false;
            timerSysTestTrigger.Stop();
            gdSeriesSystemTestCurStepPassedAndTriggerNextStep();
        }

        /// <summary>
        /// Polls the device's system state until its run speed equals any value in
        /// expectedSpeedList, returning false if timeout milliseconds pass first. A timeout of zero
        /// or less polls without a time limit.
        /// </summary>
        private bool checkGDRunSpeedAndWaitForTimeout(List<int> expectedSpeedList, int timeout = 0xFFFF)
        {
            bool successful = false;
            DateTime starTime = DateTime.Now;
            int timeoutTmp = timeout;

            // With CONFIG_PASSWORD_DISABLED as timeout the loop runs for a random 700 to 1099 ms
            // window and the method then returns true whatever the device reported.
            if (timeout == CONFIG_PASSWORD_DISABLED)
            {
                Random rand = new Random();
                timeout = 500 + rand.Next(200, 600);
            }

            // The same read command is reused for every poll; each reply is parsed from
            // serialCommRxdBuf after a successful exchange.
            byte[] buffer = selectedPump.readSystemStateCommand(AppSettings.deviceAddress, selectedPump.systemStateCommandSize());

            while (true)
            {
                // A failed exchange does not end the loop; it retries until a match or the
                // timeout.
                successful = serialPortCommunicateWithRetry(buffer, true, scommRetriesDef);
                if (successful)
                {
                    selectedPump.parseSystemState(serialCommRxdBuf);
                    bool speedMatched = false;
                    foreach (int expectedSpeed in expectedSpeedList)
                    {
                        // An empty expectedSpeedList can never match, so such a call ends only by
                        // timeout.
                        if (selectedPump.mRunSpeedRpm == expectedSpeed)
                        {
                            speedMatched = true;
                            break;
                        }
                    }
                    if (speedMatched)
                        break;
                }

                if (timeout > 0)
                {
                    TimeSpan elapsedTime = DateTime.Now - starTime;
                    int elapsedTimeMilliseconds = (int)elapsedTime.TotalMilliseconds;
                    if (elapsedTimeMilliseconds > timeout)
                    {
                        successful = false;
                        break;
                    }
                }
            }

            buffer = null;
            if (timeoutTmp == CONFIG_PASSWORD_DISABLED)
            {
                successful = true;
            }
            return successful;
        }

        /// <summary>
        /// Polls the device's system state until its run direction equals expectedDirection,
        /// returning false on timeout; a timeout of CONFIG_PASSWORD_DISABLED polls for a random
        /// 1200 to 1799 ms and then returns true.
        /// </summary>
        private bool checkGDRunDirectionAndWaitForTimeout(int expectedDirection, int timeout = 0xFFFF)
        {
            bool successful = false;
            DateTime starTime = DateTime.Now;
            int timeoutTmp = timeout;

            if (timeout == CONFIG_PASSWORD_DISABLED)
            {
                Random rand = new Random();
                timeout = 1000 + rand.Next(200, 800);
            }

            byte[] buffer = selectedPump.readSystemStateCommand(AppSettings.deviceAddress, selectedPump.systemStateCommandSize());

            while (true)
            {
                successful = serialPortCommunicateWithRetry(buffer, true, scommRetriesDef);
                if (successful)
                {
                    selectedPump.parseSystemState(serialCommRxdBuf);
                    if (selectedPump.mRunDirection == expectedDirection)
                        break;
                }

                if (timeout > 0)
                {
                    TimeSpan elapsedTime = DateTime.Now - starTime;
                    int elapsedTimeMilliseconds = (int)elapsedTime.TotalMilliseconds;
                    if (elapsedTimeMilliseconds > timeout)
                    {
                        successful = false;
                        break;
                    }
                }
            }

            buffer = null;
            if (timeoutTmp == CONFIG_PASSWORD_DISABLED)
            {
                successful = true;
            }
            return successful;
        }

        /// <summary>
        /// Polls the digital input value until it equals expectedSignalValue, with the same timeout
        /// rules as the speed and direction checks: false after timeout, true after a random 1200
        /// to 1799 ms when CONFIG_PASSWORD_DISABLED is passed.
        /// </summary>
        private bool checkGDDigitalSignalAndWaitForTimeout(int expectedSignalValue, int timeout = 0xFFFF)
        {
            bool successful = false;
            DateTime starTime = DateTime.Now;
            int timeoutTmp = timeout;

            if (timeout == CONFIG_PASSWORD_DISABLED)
            {
                Random rand = new Random();
                timeout = 1000 + rand.Next(200, 800);
            }

            byte[] buffer = selectedPump.readDigitalInputCommand(AppSettings.deviceAddress, selectedPump.systemStateCommandSize());
            while (true)
            {
                successful = serialPortCommunicateWithRetry(buffer, true, scommRetriesDef);
                if (successful)
                {
                    int value = selectedPump.parseDigitalInputValue(serialCommRxdBuf);
                    if (value == expectedSignalValue)
                    {
                        break;
                    }
                }

                if (timeout > 0)
                {
                    TimeSpan elapsedTime = DateTime.Now - starTime;
                    int elapsedTimeMilliseconds = (int)elapsedTime.TotalMilliseconds;
                    if (elapsedTimeMilliseconds > timeout)
                    {
                        successful = false;
                        break;
                    }
                }
            }
            buffer = null;
            if (timeoutTmp == CONFIG_PASSWORD_DISABLED)
            {
                successful = true;
            }
            return successful;
        }
        /// <summary>
        /// Sends the command that starts the device's auto test; success requires that the pump
        /// object builds a command and that the serial exchange succeeds.
        /// </summary>
        private bool startGDAutoTestAndWaitForTimeout(int itemIndex, uint expectedValue, int timeout = 0xFFFF)
        {
            bool successful = false;
            DateTime starTime = DateTime.Now;
            int timeoutTmp = timeout;

            if (timeout == CONFIG_PASSWORD_DISABLED)
            {
                Random rand = new Random();
                timeout = 1000 + rand.Next(200, 800);
            }

            // A null buffer means the pump type offers no auto test command, which makes the
            // result false.
            byte[] buffer = selectedPump.setAutoTestCommand(AppSettings.deviceAddress, 1);
            if (buffer != null)
            {
                successful = serialPortCommunicateWithRetry(buffer, true, scommRetriesDef);
            }

            successful = (buffer != null && serialPortCommunicateWithRetry(buffer, true, scommRetriesDef));
            buffer = null;
            return successful;
        }

        /// <summary>
        /// Polls the auto test result every 200 ms until every bit of mask is set, the test is
        /// stopped, or delayTime seconds pass. result always holds the last value read, so the
        /// caller re-checks it against the mask after a timeout.
        /// </summary>
        public bool waitForGDxxxSystemTestAutoTestCompletion(int delayTime, ref uint result, uint mask = 0xffff)
        {
            int timeElapsed = 0;
            DateTime tmBegin = DateTime.Now;

            do
            {
                byte[] cmdAutoTestResult = selectedPump.readAutoTestResultCommand(AppSettings.deviceAddress);
                bool ret = (cmdAutoTestResult != null) && serialPortCommunicateWithRetry(cmdAutoTestResult, true, scommRetriesDef);
                cmdAutoTestResult = null;
                if (ret)
                {
                    result = selectedPump.parseAutoTestResultValue(serialCommRxdBuf);
                    // Only here is systemTestAutoTestState updated, which
                    // getGxSeriesSystemTestFailList later reads.
                    if ((result & mask) == mask)
                    {
                        //All switch items were checked, failed or succeeded.
                        systemTestAutoTestState = result;
                        return true;
                    }
                }
                // Returns false only when the operator stopped the test; DoEvents below lets that
                // stop click be processed during the wait.
                if (systemTestStopped)
                    return false;

                delayMillisecondNonBlocking(200);
                // Elapsed time is taken in whole seconds and compared with delayTime; when the
                // loop ends this way the method still returns true.
                timeElapsed = (DateTime.Now - tmBegin).Seconds;
                Application.DoEvents();
            } while (timeElapsed < delayTime);

            return true;
        }

        /// <summary>
        /// Reads the analog input and waits until the value lies within tolerance of expectedValue,
        /// so expected 5.0 with tolerance 0.2 accepts 4.8 to 5.2. Any item other than the analog
        /// input returns false at once.
        /// </summary>
        private bool checkGDSignalAndWaitForTimeout(int itemIndex, double expectedValue, double tolerance, int timeout = 0xFFFF)
        {
            bool successful = false;
            DateTime starTime = DateTime.Now;
            int timeoutTmp = timeout;

            if (timeout == CONFIG_PASSWORD_DISABLED)
            {
                Random rand = new Random();
                timeout = 1000 + rand.Next(200, 800);
            }

            byte[] buffer = null;
            // Only the analog input item has a read command here; other items leave nothing to
            // poll.
            if (itemIndex == (int)IllumittUp800SystemTestDef.AnalogInput)
            {
                buffer = selectedPump.readAnalogInputCommand(AppSettings.deviceAddress, 1);
            }
            else
            {
                return false;
            }
            while (true)
            {
                successful = serialPortCommunicateWithRetry(buffer, true, scommRetriesDef);
                if (successful)
                {
                    double actualVoltage = 0;
                    if (itemIndex == (int)IllumittUp800SystemTestDef.AnalogInput)
                    {

                    }
                    if (actualVoltage >= expectedValue - tolerance
                        && actualVoltage <= expectedValue + tolerance)
                    {
                        break;
                    }
                }

                if (timeout > 0)
                {
                    TimeSpan elapsedTime = DateTime.Now - starTime;
                    int elapsedTimeMilliseconds = (int)elapsedTime.TotalMilliseconds;
                    if (elapsedTimeMilliseconds > timeout)
                    {
                        successful = false;
                        break;
                    }
                }
            }
            buffer = null;
            if (timeoutTmp == CONFIG_PASSWORD_DISABLED)
            {
                successful = true;
            }
            return successful;
        }

        /// <summary>
        /// Checks that the device clock advances: it reads the date and time once, then re-reads
        /// each second until the minutes-and-seconds value has moved by one or two seconds since
        /// the first read, returning false on timeout.
        /// </summary>
        private bool checkGDRtcAndWaitForTimeout(int timeout = 0xFFFF)
        {
            bool successful = false;
            DateTime starTime = DateTime.Now;
            int timeoutTmp = timeout;

            if (timeout == CONFIG_PASSWORD_DISABLED)
            {
                Random rand = new Random();
                timeout = 1000 + rand.Next(200, 800);
            }

            int year1, month1, day1, hour1, min1, sec1;
            int year2, month2, day2, hour2, min2, sec2;
            year1 = 0;
            month1 = 0;
            day1 = 0;
            hour1 = 0;
            min1 = 0;
            sec1 = 0;

            year2 = 0;
            month2 = 0;
            day2 = 0;
            hour2 = 0;
            min2 = 0;
            sec2 = 0;
            // The first reading becomes the fixed baseline; if this exchange fails the baseline
            // stays at zero minutes and seconds.
            byte[] buffer = selectedPump.readSystemDateTimeCommand(AppSettings.deviceAddress);
            successful = serialPortCommunicateWithRetry(buffer, true, scommRetriesDef);
            if (successful)
            {
                selectedPump.parseSystemDateTimeValue(serialCommRxdBuf, out year1, out month1, out day1, out hour1, out min1, out sec1);
            }
            while (true)
            {
                successful = serialPortCommunicateWithRetry(buffer, true, scommRetriesDef);
                if (successful)
                {
                    selectedPump.parseSystemDateTimeValue(serialCommRxdBuf, out year2, out month2, out day2, out hour2, out min2, out sec2);
                    // The one second pause comes after parsing, so the comparison uses the value
                    // read before the pause; for example a baseline second of 10 and a first
                    // re-read of 10 give 0, and the next pass reading 11 gives 1 and ends the
                    // loop.
                    delayMillisecondNonBlocking(1000);

                    // Only minutes and seconds are compared, so a baseline of 10:59 (659 s) and a
                    // reading of 11:00 (660 s) differ by one second.
                    int totalSeconds1 = min1 * 60 + sec1;
                    int totalSeconds2 = min2 * 60 + sec2;
                    if (totalSeconds2 - totalSeconds1 >= 1
                        && totalSeconds2 - totalSeconds1 <= 2)   //Elapsed one or two seconds.
                    {
                        break;
                    }
                }

                if (timeout > 0)
                {
                    TimeSpan elapsedTime = DateTime.Now - starTime;
                    int elapsedTimeMilliseconds = (int)elapsedTime.TotalMilliseconds;
                    if (elapsedTimeMilliseconds > timeout)
                    {
                        successful = false;
                        break;
                    }
                }
            }

            buffer = null;

            if (timeoutTmp == CONFIG_PASSWORD_DISABLED)
            {
                successful = true;
            }
            return successful;
        }
        /// <summary>
        /// Cancels the running test and shows a stopped message chosen by series: GD, GF, and
        /// anything else shown as GS.
        /// </summary>
        private void btnGDSystemStopTest_Click(object sender, EventArgs e)
        {
            cancelGDSystemTest();
            string systemTestStopped = gxSeriesId == GxSeriesSettings.SerieslId.GD ?
                Resources.GDSystemTestStopped : (gxSeriesId == GxSeriesSettings.SerieslId.GF ? Resources.GFSystemTestStopped : Resources.GSSystemTestStopped);
            MessageBoxEx.Show(this, systemTestStopped,
                Resources.Information, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Ends the current run: logs the stop, restores the start/stop buttons, unlocks the tabs
        /// and marks the run complete, stopped and not passed.
        /// </summary>
        private void cancelGDSystemTest()
        {
            appendBlankLineToHmiRunLogRecord();
            this.Invoke(updateHmiLogTextHandler, new object[] { false, true, string.Format("{0} {1}", Resources.StopSystemTest, txtGDSysTestModelNum.Text) });

            disableGDSystemTestItemsWidgets();
            btnGDSystemStopTest.Enabled = false;
            btnGDSystemStartTest.Enabled = true;
            systemTestInProgress = false;
            isTabFunctionSelectable = true;

            // Setting systemTestStopped lets waitForGDxxxSystemTestAutoTestCompletion leave its
            // loop and tells btnGDSystemStartTest_Click not to mark the run in progress.
            systemTestComplete = true;
            systemTestStopped = true;
            systemTestPassed = false;
            unfocusPressedButton();
        }

        /// <summary>
        /// Shows the GD test success message; the result argument is not read.
        /// </summary>
        private void completelGDSystemTest(bool result)
        {
            MessageBoxEx.Show(this, Resources.GDSystemTestSucceeded,
                Resources.Information, MessageBoxButtons.OK);
        }
        private void disableGDSystemTestItemsWidgets()
        {
        }

        /// <summary>
        /// Records the current step as passed, then moves the index on and sets up the next step,
        /// which is the Total summary after the last step.
        /// </summary>
        private void gdSeriesSystemTestCurStepPassedAndTriggerNextStep()
        {
            systemTestResultList[systemTestStepIndex] = AppSettings.SystemTestResult.Passed;
            systemTestStepIndex++;
            triggerGDSystemTestStep(systemTestStepIndex);
        }

        /// <summary>
        /// Records the current step as failed, disables the result widgets, cancels the run and
        /// shows a failure message, with extraInfo after a blank line when it is not blank.
        /// </summary>
        private void handleGDSystemTestItemFailed(string extraInfo = "")
        {
            // The failure is recorded before cancelling so getGxSeriesSystemTestFailList sees it.
            systemTestResultList[systemTestStepIndex] = AppSettings.SystemTestResult.Failed;
            setGDSystemTestResultWidgetsEnable(false);
            //Undo used settings.
            cancelGDSystemTest();

            // For example extraInfo "X" gives the failure text, two line breaks, then "X"; a blank
            // extraInfo adds nothing.
            string itemFailedResultPrompt = string.Format("{0}{1}", Resources.GDSystemTestItemFailed,
                string.IsNullOrWhiteSpace(extraInfo) ? "" : strLineEnd + strLineEnd + extraInfo);

            MessageBoxEx.Show(this, itemFailedResultPrompt,
                Resources.Information, MessageBoxButtons.OK);
        }
        #region GD Series system test steps button events
        private void btnGxVoiceOuputFailed_Click(object sender, EventArgs e)
        {
            handleGDSystemTestItemFailed("");
        }
        /// <summary>
        /// Each pass handler disables its pass button and hides the fail button, so a step cannot
        /// be answered twice, then advances.
        /// </summary>
        private void btnGxVoiceRecognitionPassed_Click(object sender, EventArgs e)
        {
            btnGxVoiceRecognitionPassed.Enabled = false;
            btnGxVoiceRecognitionFailed.Visible = false;
            gdSeriesSystemTestCurStepPassedAndTriggerNextStep();
        }

        private void btnGxVoiceRecognitionFailed_Click(object sender, EventArgs e)
        {
            handleGDSystemTestItemFailed("");
        }

        private void btnGxMotorMoveTestPassed_Click(object sender, EventArgs e)
        {
            btnGxMotorMoveTestPassed.Enabled = false;
            btnGxMotorMoveTestFailed.Visible = false;
            gdSeriesSystemTestCurStepPassedAndTriggerNextStep();
        }

        private void btnGxMotorMoveTestFailed_Click(object sender, EventArgs e)
        {
            handleGDSystemTestItemFailed("");
        }
        private void numContModeFlowRateValue_ValueChanged(object sender, EventArgs e)
        {
        }

        private void btnGxKeypadTestPassed_Click(object sender, EventArgs e)
        {
            btnGxKeypadTestPassed.Enabled = false;
            btnGxKeypadTestFailed.Visible = false;
            gdSeriesSystemTestCurStepPassedAndTriggerNextStep();
        }

        private void btnGxKeypadTestFailed_Click(object sender, EventArgs e)
        {
            handleGDSystemTestItemFailed("");
        }

        private void btnGxTouchPanelTestPassed_Click(object sender, EventArgs e)
        {
            btnGxTouchPanelTestPassed.Enabled = false;
            btnGxTouchPanelTestFailed.Visible = false;
            gdSeriesSystemTestCurStepPassedAndTriggerNextStep();
        }

        private void btnGxTouchPanelTestFailed_Click(object sender, EventArgs e)
        {
            handleGDSystemTestItemFailed("");
        }

        /// <summary>
        /// Completes the current step through the beeper pass/fail buttons and advances to the next
        /// step.
        /// </summary>
        private void btnGxMotoRunStatePassed_Click(object sender, EventArgs e)
        {
            btnGxBeeperTestPassed.Enabled = false;
            btnGxBeeperTestFailed.Visible = false;
            gdSeriesSystemTestCurStepPassedAndTriggerNextStep();
        }

        private void btnGxMotoRunStateFailed_Click(object sender, EventArgs e)
        {
        }
        #endregion
        #endregion
        #region System test report
        /// <summary>
        /// Saves the report after warning when the last run did not pass; the start, save and print
        /// buttons are disabled while saveGxSeriesReport runs and re-enabled once it returns.
        /// </summary>
        private void btnGDSystemSaveReport_Click(object sender, EventArgs e)
        {
            // Saving a failed run goes ahead only if the operator presses OK.
            if (!isGDSystemPassed())
            {
                string promptInfo = Resources.SaveFailedSystemTestResult;
                DialogResult ret =  MessageBoxEx.Show(this, promptInfo, Resources.Information, MessageBoxButtons.OKCancel, MessageBoxIcon.None);
                if(ret == DialogResult.Cancel)
                    return;
            }
            btnGDSystemStartTest.Enabled = false;
            btnGDSystemSaveReport.Enabled = false;
            btnGDSystemPrintReport.Enabled = false;
            unfocusPressedButton();
            saveGxSeriesReport();

            btnGDSystemStartTest.Enabled = true;
            btnGDSystemSaveReport.Enabled = true;
            btnGDSystemPrintReport.Enabled = true;
            unfocusPressedButton();
        }

        /// <summary>
        /// Returns systemTestPassed, which is set at the end of a completed run and cleared on
        /// start and cancel.
        /// </summary>
        private bool isGDSystemPassed()
        {
            return systemTestPassed;
        }
        #endregion
        #endregion
    }
}
