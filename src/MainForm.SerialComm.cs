/*
 * Serial-port handling for this form: it opens and closes the port, frames incoming bytes and runs
 * request/reply exchanges with the selected pump, along with the run log, the device configuration
 * list, language switching and tooltips. openSelectedSerialPort wires serialPortDataReceivedEvent,
 * which is fed by DataReceived or, under Mono, by a polling thread. While deviceCommunicating is
 * set, that handler appends bytes to serialCommRxdBuf, drops leading bytes until a frame start for
 * the current protocol, and sets commResponed once enough bytes have arrived.
 * serialPortCommunicate resets that shared state, writes a request, waits and then judges the
 * reply; serialPortCommunicateWithRetry repeats it under scommMutex. The comPortClosing and
 * comPortListening flags keep a close from cutting into a handler that is still running.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;

namespace TorsaZa {
	public partial class MainForm:Form {
        private void updateToolTips() {
            // When toolTipsActive is false, the existing tooltips stay as they are.
            if (!toolTipsActive) {
                return;
            }
            toolTip.SetToolTip(numDeviceAddress, String.Format("{0} - {1}", AppSettings.deviceConfig.modelAddressMin, AppSettings.deviceConfig.modelAddressMax));
            toolTip.SetToolTip(btnLSP1xMotorTestInfo, Properties.Resources.BoardTestMotorTestInfo);
            toolTip.SetToolTip(btnLSP1xKeyClickTestInfo, Properties.Resources.KeyClickTestInfo);
            toolTip.SetToolTip(btnLSP1xLedTestInfo, Properties.Resources.LedTestInfo);
            toolTip.SetToolTip(btnLSP1xBeeperTestInfo, Properties.Resources.BeeperTestInfo);
            toolTip.SetToolTip(btnLSP1xAutoTestInfo, Properties.Resources.AutoTestInfo);
            toolTip.SetToolTip(textQuantModeRecipeName, Properties.Resources.QuantModeSchemeNameMaxLength);
            toolTip.SetToolTip(textQuantModeFluidName, Properties.Resources.QuantModeFluidNameMaxLength);
            String strToolTipText = "";
            // The flow-rate range comes from the stored per-mode value. The minimum is that value
            // divided twice by minRunSpeedDivisor, and the maximum is that value times
            // maxRunSpeedValue divided once by the divisor. For example, a value of 10 with a
            // divisor of 100 and a maximum speed of 600 gives a range of 0.001 to 60.
            double minFlowRateValue = gxSeriesMinFlowRateValue(gxSeriesContModeMaxFlowRateIuValue);
            double maxFlowRateValue = gxSeriesMaxFlowRateValue(gxSeriesContModeMaxFlowRateIuValue);
            // A non-positive maximum, or a maximum below the minimum, shows uiInvalidValueStr
            // rather than a range.
            strToolTipText = (maxFlowRateValue <= 0 || maxFlowRateValue < minFlowRateValue) ?
                uiInvalidValueStr : AppSettings.formatFlowRateRangeString(minFlowRateValue, gxSeriesContModeMaxFlowRateUnit, maxFlowRateValue, gxSeriesContModeMaxFlowRateUnit);
            // The same text goes on both the value box and the unit combo, in both continuous and
            // on-the-fly modes, because they share one flow-rate limit.
            toolTip.SetToolTip(numContModeFlowRateValue, strToolTipText);
            toolTip.SetToolTip(comboBoxContModeFlowRateUnit, strToolTipText);
            toolTip.SetToolTip(numOnTheFlyFlowRateValue, strToolTipText);
            toolTip.SetToolTip(comboBoxOnTheFlyFlowRateUnit, strToolTipText);
            // The speed range for continuous and on-the-fly modes starts at gxSeriesMinSpeedValue.
            // The timed-mode text further down starts at 0.
            strToolTipText = (maxRunSpeedValue <= 0) ? uiInvalidValueStr : String.Format("{0} - {1} rpm", gxSeriesMinSpeedValue(), maxRunSpeedValue);
            toolTip.SetToolTip(numContModeRunSpeedValue, strToolTipText);
            toolTip.SetToolTip(comboBoxContModeRunSpeedUnit, strToolTipText);
            toolTip.SetToolTip(numOnTheFlyRunSpeedValue, strToolTipText);
            toolTip.SetToolTip(comboBoxOnTheFlyRunSpeedUnit, strToolTipText);
            // Timed mode repeats the flow-rate calculation with its own stored value and unit.
            minFlowRateValue = gxSeriesMinFlowRateValue(gxSeriesTimedModeMaxFlowRateIuValue);
            maxFlowRateValue = gxSeriesMaxFlowRateValue(gxSeriesTimedModeMaxFlowRateIuValue);
            strToolTipText = (maxFlowRateValue <= 0 || maxFlowRateValue < minFlowRateValue) ?
                uiInvalidValueStr : AppSettings.formatFlowRateRangeString(minFlowRateValue, gxSeriesTimedModeMaxFlowRateUnit, maxFlowRateValue, gxSeriesTimedModeMaxFlowRateUnit);
            toolTip.SetToolTip(numTimedModeFlowRateValue, strToolTipText);
            toolTip.SetToolTip(comboBoxTimedModeFlowRateUnit, strToolTipText);
            strToolTipText = (maxRunSpeedValue <= 0) ? uiInvalidValueStr : String.Format("{0} -{1} rpm", 0, maxRunSpeedValue);
            toolTip.SetToolTip(numTimedModeRunSpeedValue, strToolTipText);
            toolTip.SetToolTip(comboBoxTimedModeRunSpeedUnit, strToolTipText);
            toolTip.SetToolTip(numQuantModeRunCycles, "0 - 999999");
            toolTip.SetToolTip(numQuantModeFluidDensityValue, "0.5 - 1.6 g/mL");
            toolTip.SetToolTip(numQuantModeAntidripAngleValue, "0 - 30");
        }

        /// <summary>
        /// This is a fixed lower bound that does not depend on the device configuration.
        /// </summary>
        private double gxSeriesMinSpeedValue() {
            return 0.01;
        }

        private double gxSeriesMaxSpeedValue() {
            return maxRunSpeedValue;
        }

        /// <summary>
        /// Dividing by minRunSpeedDivisor twice gives the flow at the lowest speed step. The
        /// updateToolTips comment shows a worked example.
        /// </summary>
        private double gxSeriesMinFlowRateValue(double flowRateIu) {
            return flowRateIu / minRunSpeedDivisor / minRunSpeedDivisor;
        }

        /// <summary>
        /// The value is scaled up to maxRunSpeedValue, so this limit follows the speed limit.
        /// </summary>
        private double gxSeriesMaxFlowRateValue(double flowRateIu) {
            return flowRateIu * maxRunSpeedValue / minRunSpeedDivisor;
        }

        private void setDefaultSerialNumber() {
            // The default is twelve characters: today's date as eight digits followed by 0001.
            textSerialNumberSet.Text = DateTime.Now.ToString("yyyyMMdd") + "0001";
        }

        public void updateHmiRunInfoFunc() {
            // The run information is only refreshed while the run-control tab is visible, so
            // hidden pages are not redrawn.
            if (tabFunctions.SelectedTab == tabGxRunControl) {
                updateGxSeriesRunInfo();
            }
        }

        public void updateHmiLogTextFunc(bool clear, bool timestamp, string text) {
            // When clear is true, the timestamp and text arguments are ignored.
            if (clear) {
                txtRunLog.Clear();
            } else {
                // Once the log passes about 1000 lines it is wiped completely rather than trimmed,
                // which keeps the TextBox from growing without bound.
                if (txtRunLog.GetLineFromCharIndex(txtRunLog.TextLength) > 1000) {
                    txtRunLog.Clear();
                }
                if (timestamp) {
                    txtRunLog.AppendText(String.Format("{0}  {1}{2}", AppSettings.dateTimeString(true, true, true), text, strLineEnd));
                } else {
                    // A line without a timestamp is dropped only when it is blank and the log does
                    // not yet hold a completed line. This stops blank lines from piling up at the
                    // top of an empty log.
                    if (txtRunLog.GetLineFromCharIndex(txtRunLog.TextLength) > 0 || text.Trim().Length > 0 )
                        txtRunLog.AppendText(String.Format("{0}{1}", text, strLineEnd));
                }
            }
        }

        private void appendBlankLineToHmiRunLogRecord() {
            // The call goes through Invoke, so this can be called from the serial worker threads
            // as well as the UI thread.
            this.Invoke(updateHmiLogTextHandler, new object[] { false, false, "" });
        }

        private void updateGDSeriesSystemLogView(List<string> logList) {
            if (logList.Count < 1)
                return;

            // gdx00SystemLogIndex counts the entries already shown, so each call adds only the new
            // tail of logList. This relies on the ListView holding exactly one item per entry
            // shown so far.
            int listCount = logList.Count;
            for (int fieldIndex = gdx00SystemLogIndex; fieldIndex < listCount; fieldIndex++) {
                // Each entry is split on commas after its tabs are removed. Fields 2 and 3 are
                // joined into one column, so at least five fields are needed, which
                // updateGDSeriesSysLogFunc checks before adding.
                string[] fields = logList[fieldIndex].Trim().Replace("\t", "").Split(',');
                insertLogItemToListView(systemLogListView,
                    (fieldIndex + 1).ToString(), fields[0], fields[1], fields[2] + ", " + fields[3], fields[4]);
                // Rows alternate light and dark gray by their index in the list.
                systemLogListView.Items[fieldIndex].BackColor = (fieldIndex % 2 == 0) ? Color.LightGray : Color.DarkGray;
            }
            systemLogListView.EnsureVisible(listCount - 1);
            // This marks every entry as shown, so the next call starts after the last row added
            // here.
            gdx00SystemLogIndex = listCount;
        }

        /// <summary>
        /// With updateOnly set, logStr is ignored and only the pending entries are drawn. Otherwise
        /// one entry is parsed and stored.
        /// </summary>
        public void updateGDSeriesSysLogFunc(List<string> logList, string logStr, bool updateOnly) {
            if (updateOnly) {
                if (logList.Count > 0) {
                    updateGDSeriesSystemLogView(logList);
                }
            } else {
                string[] fields = logStr.Trim().Replace("\t", "").Split(',');
                // An entry with fewer than five comma fields is discarded without being stored.
                if (fields.Length < 5)
                    return;
                logList.Add(logStr);
                // The view is redrawn only when the count reaches a multiple of
                // sysLogViewUpdateFrequency. With a frequency of 10, for example, it redraws at
                // 10, 20 and so on, and an updateOnly call flushes the rest.
                if (logList.Count % sysLogViewUpdateFrequency == 0) {
                    updateGDSeriesSystemLogView(logList);
                }
            }
        }

        public void updateComboBoxSelectedIndexFunc(ComboBox widget, int selectedIndex) {
            try {
                // An index outside the item range throws. It is logged as a warning instead of
                // being passed on.
                widget.SelectedIndex = selectedIndex;
            } catch (Exception ex) {
                this.Invoke(updateHmiLogTextHandler, new object[] { false, true, "Warning: Combo box selection update failed: " + ex.Message + " Widget: " + widget});
            }
        }

        private void readConfigurationList() {
            // The combo box, dictionary and list are all cleared, so a reload replaces the earlier
            // configuration instead of adding to it.
            comboBoxProductID.Items.Clear();
            deviceConfigDict.Clear();
            deviceConfigList.Clear();
            string[] configLines = new[] {
                "# ========================================================================================================================================================================================================================================================================================",
                "# \t设备,\t\t\t设备,\t\t\t地址,\t设备,\t固件,\t\t产品,\t\t串口配置,\t地址, 缺省,\t通讯,   标准,   1对1, 固件第1帧,下一帧,\tS/N,\t恢复,\t配置,\t密码,\t设备型号,\t序列号,\t\t硬件版本,\t固件版本,\t固件大小,\t固件升级,\t设备型号选择列表配置",
                "#\t名称,\t\t\t类型,\t\t\t类别,\tID号,\tID号,\t\tID号,\t\tbps-NOE-Stp,范围, 地址,\t使能,   升级,   升级, 下载T(ms), T(ms),\t可配置,\t出厂值,\t密码,\t地址,\t地址:长度,\t地址:长度,\t地址:长度,\t地址:长度,\t地址:长度,\t地址:长度,\t[选择项类别; 显示内容:写入内容]",
                "# ========================================================================================================================================================================================================================================================================================",
                "GD Series,\t\t\tModbusRtu,\t\tSINGLE,\t0xFFFF,\t510362A,\t050362A,\t115200-N-1,\t1-30,\t1,\tFALSE,\tTRUE,\tTRUE,\t500,\t35,\t\tTRUE,\tFALSE,\t0xFFFF,\t0xFFFF,\tDEFAULT,\tDEFAULT,\tDEFAULT,\tDEFAULT,\t0x02FE:2,\t0x0300:120,\tOPT-ASCII; GD200-1B;GD400-1B;GD650-1B;GD200-1C;CF200-1B;CF400-1B;CF650-1B;CF200-1C",
                "GF Series,\t\t\tModbusRtu,\t\tSINGLE,\t0xFFFF,\t510362A,\t050362A,\t115200-N-1,\t1-30,\t1,\tFALSE,\tTRUE,\tTRUE,\t500,\t35,\t\tTRUE,\tFALSE,\t0xFFFF,\t0xFFFF,\tDEFAULT,\tDEFAULT,\tDEFAULT,\tDEFAULT,\t0x02FE:2,\t0x0300:120,\tOPT-ASCII; GD200-1B;GD400-1B;GD650-1B;GD200-1C;CF200-1B;CF400-1B;CF650-1B;CF200-1C",
                "GS Series,\t\t\tModbusRtu,\t\tSINGLE,\t0xFFFF,\t510362A,\t050362A,\t115200-N-1,\t1-30,\t1,\tFALSE,\tTRUE,\tTRUE,\t500,\t35,\t\tTRUE,\tFALSE,\t0xFFFF,\t0xFFFF,\tDEFAULT,\tDEFAULT,\tDEFAULT,\tDEFAULT,\t0x02FE:2,\t0x0300:120,\tOPT-ASCII; GD200-1B;GD400-1B;GD650-1B;GD200-1C;CF200-1B;CF400-1B;CF650-1B;CF200-1C"
            };
            // The built-in lines are used only when gdx00ExportPdfLogFuncOnly is set; otherwise
            // the configuration file is read using AppSettings.SystemEncoding. The first four
            // built-in lines are comments and are skipped.
            string[] lines = (gdx00ExportPdfLogFuncOnly) ? configLines : File.ReadAllLines(AppSettings.configFilePath, AppSettings.SystemEncoding);
            foreach (var line in lines) {
                // Tabs are removed before splitting on commas, so tab padding between columns
                // never produces empty fields.
                string[] fields = line.Trim().Replace("\t", "").Split(',');
                // A line counts as a comment only if '#' is its very first character, since the
                // untrimmed line is checked.
                if (line.StartsWith("#") || line.Trim().Length == 0)
                    continue;
                // A line with too few fields is reported in the log with its first 18 characters
                // and then skipped.
                if (fields.Length < DEVICE_CONFIG_MIN_FIELDS) {
                    this.Invoke(updateHmiLogTextHandler, new object[] {
                        false, true, String.Format("{0}ERROR: Config! {1}...", strLineEnd, line.Substring(0, Math.Min(18, line.Length)))
                            });
                    continue;
                }
                // An empty permittedModelName array allows every model. Otherwise the first field
                // must match one of the names exactly, including case.
                if (permittedModelName.Length > 0) {
                    bool isPermitted = false;
                    foreach (var name in permittedModelName) {
                        if (String.Compare(fields[0], name) == 0) {
                            isPermitted = true;
                            break;
                        }
                    }
                    if (!isPermitted)
                        continue;
                }
                List<string> list = new List<string>();
                for (int fieldIndex = 0; fieldIndex < fields.Length; fieldIndex++) {
                    list.Add(fields[fieldIndex].Trim());
                }
                // The model name in field 0 is the dictionary key. The same trimmed field list
                // also goes into deviceConfigList and the combo box, in file order, so all three
                // stay in step.
                deviceConfigDict.Add(fields[0], list);
                deviceConfigList.Add(list);
                comboBoxProductID.Items.Add(fields[0]);
            }
            // The first model is selected and parsed right away. Nothing is selected when no line
            // qualified.
            if (comboBoxProductID.Items.Count > 0) {
                comboBoxProductID.SelectedIndex = 0;
                parseDeviceConfiguration(comboBoxProductID.SelectedIndex);
            }
        }

        private void updateMessageBoxFunc(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) {
            MessageBoxEx.Show(text, caption, buttons, icon);
        }

        private void comboBoxBaudrate_SelectedIndexChanged(object sender, EventArgs e) {
           
        }

        private void comboBoxCommParity_SelectedIndexChanged(object sender, EventArgs e) {
           
        }

        private void SetupLanguage(AppSettings.Language language) {
            // Any language other than English, including Chinese, sets the UI culture to zh-CN.
            switch (language) {
            case AppSettings.Language.English:
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                break;
            case AppSettings.Language.Chinese:
            default:
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
                break;
            }
        }

        private void showCommPortOnIndicator(bool enable) {
            // Exactly one of the two lights is visible at a time.
            GreenLight.Visible = enable;
            RedLight.Visible = !enable;
        }
        private void btnClearLog_Click(object sender, EventArgs e) {
            // This passes clear=true, so the other two arguments have no effect.
            this.Invoke(updateHmiLogTextHandler, new object[] { true, true, "" });
        }

        private void btnOpenCommPort_Click(object sender, EventArgs e) {
            // The button toggles the port. Setup and the device query run only if the open
            // actually succeeded.
            if (comPortOpened) {
                closeCommPort();
                updateWidgetAtComPortClosed();
            } else {
                openSelectedSerialPort();
                if (comPortOpened) {
                    btnUpdateComPort.Enabled = false;
                    setCommConfigWidgetEnable(false);
                    checkScommAndUpdateInfo();
                }
            }
        }

        private void closeCommPort() {
            // The port is closed before the configuration widgets are re-enabled, so the settings
            // cannot be changed while it is still open.
            closeSelectedSerialPort();
            btnUpdateComPort.Enabled = true;
            setCommConfigWidgetEnable(true);
            comPortOpened = false;
            showCommPortOnIndicator(false);
        }

        private void updateWidgetAtComPortClosed() {
            btnLSP1xSystemTestStart.Enabled = false;
            btnLSP1xSystemTestStop.Enabled = false;
            btnLSP1xSaveReport.Enabled = false;
            btnLSP1xPrintReport.Enabled = false;
        }

        private void setCommConfigWidgetEnable(bool enable) {
            comboBoxComPort.Enabled = enable;
            comboBoxCommBaudrate.Enabled = enable;
            comboBoxCommParity.Enabled = enable;
            comboBoxStopBits.Enabled = enable;
        }

        /// <summary>
        /// A positive baudrate overrides the combo box; the default of -1 uses the selected item.
        /// </summary>
        private void openSelectedSerialPort(int baudrate = -1) {
            // This is cleared first, so replies to the new port are not dropped by
            // serialPortDataReceivedEvent.
            comPortClosing = false;
            try {
                serialPort = new SerialPort();
                serialPort.PortName = comboBoxComPort.SelectedItem.ToString();
                serialPort.BaudRate = (baudrate > 0) ? baudrate : Convert.ToInt32(comboBoxCommBaudrate.SelectedItem.ToString());
                serialPort.Parity = getCommParity(comboBoxCommParity.SelectedIndex);
                serialPort.StopBits = getStopBits(comboBoxStopBits.SelectedIndex);
                serialPort.RtsEnable = true;
                serialPort.DtrEnable = true;
                // The 200 ms read timeout applies to Read calls made on this port.
                serialPort.ReadTimeout = 200;
                // Raise DataReceived for every single byte. The handler itself waits for the
                // stream to settle.
                // Mono never raises DataReceived and its threshold setter throws
                // NotImplementedException: there the open port is polled instead, below.
                bool onMono = Type.GetType("Mono.Runtime") != null;
                if (!onMono)
                    serialPort.ReceivedBytesThreshold = 1;
                serialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(serialPortDataReceivedEvent);
                serialPort.Open();
                // Hand waiting bytes to the handler until this port closes.
                if (onMono) {
                    // The thread holds its own reference, so replacing serialPort later does not
                    // redirect it. It stops once that port is no longer open.
                    SerialPort port = serialPort;
                    new Thread(() => {
                        try {
                            while (port.IsOpen) {
                                // No event arguments are passed; the handler only needs the
                                // sender.
                                if (port.BytesToRead > 0)
                                    serialPortDataReceivedEvent(port, null);
                                Thread.Sleep(1);
                            }
                        } catch (Exception) {
                        }
                    }) { IsBackground = true }.Start();
                }
                btnOpenComPort.Text = Properties.Resources.CloseCommPort;
                comPortOpened = true;
            } catch (Exception ex) {
                comPortOpened = false;
                showCommPortOnIndicator(false);
                // A fresh, unopened port replaces the failed one, so later IsOpen checks return
                // false.
                serialPort = new SerialPort();
                MessageBoxEx.Show(this, ex.Message, Properties.Resources.SimpleEditor,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void closeSelectedSerialPort() {
            // This is set first so any new receive event returns at once.
            comPortClosing = true;
            // This waits for a handler already inside handleScommCommandResponse to finish before
            // the port is closed. DoEvents keeps the UI message loop running, which the handler's
            // Invoke calls to the log need in order to complete.
            while (comPortListening) {
                Application.DoEvents();
            }
            try {
                // A close failure is shown to the user, and the button still switches back to
                // Open.
                serialPort.Close();
            } catch (Exception ex) {
                MessageBoxEx.Show(this, ex.Message, Properties.Resources.SimpleEditor,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            btnOpenComPort.Text = Properties.Resources.OpenCommPort;
        }

        private void btnUpdateCommPort_Click(object sender, EventArgs e) {
            comboBoxComPort.Items.Clear();

            // The list is rebuilt from the ports present now, and the first one is selected. An
            // empty result leaves the combo box empty and shows a warning.
            string[] allPortNames = SerialPort.GetPortNames();
            if (allPortNames.Length > 0) {
                comboBoxComPort.Items.AddRange(allPortNames);
                comboBoxComPort.SelectedIndex = 0;
            } else {
                MessageBoxEx.Show(this, Properties.Resources.ComPortNotOpen, Properties.Resources.Warning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void serialPortDataReceivedEvent(Object sender, System.IO.Ports.SerialDataReceivedEventArgs e) {
            // While a close is in progress, incoming data is ignored.
            if (comPortClosing)
                return;
            handleScommCommandResponse(sender, e);
        }

        private void handleScommCommandResponse(Object sender, System.IO.Ports.SerialDataReceivedEventArgs e) {
            // This runs on the serial event thread or the Mono polling thread, never on the UI
            // thread, so log output goes through Invoke.
            System.IO.Ports.SerialPort sp = (System.IO.Ports.SerialPort)sender;
            if (sp == null)
                return;
            int bytesToRead, lastBytesToRead;
            try {
                // This flag is what closeSelectedSerialPort waits on. The finally block always
                // clears it.
                comPortListening = true;
                bytesToRead = sp.BytesToRead;
                // The loop sleeps and re-reads the byte count until two readings match, so a whole
                // burst is collected before it is read.
                do {
                    Thread.Sleep(8);    // 等待 (发送1 Byte需要8.68ms)
                    lastBytesToRead = bytesToRead;
                    bytesToRead = sp.BytesToRead;
                } while (bytesToRead != lastBytesToRead);
                if (bytesToRead == 0) {
                } else if (deviceCommunicating) {
                    byte[] inBytes = new byte[bytesToRead];
                    sp.Read(inBytes, 0, bytesToRead);
                    serialCommRxdBuf.AddRange(inBytes);
                    int reqMsgMinLen = selectedPump.mRxdMinLength;
                    if (selectedPump.mCustomRxdHeaderFlag) {
                        // Custom-header devices answer in ASCII. An "ID=" reply needs 12 bytes.
                        string str = (serialCommRxdBuf.Count == 0) ? "" : Encoding.ASCII.GetString(serialCommRxdBuf.ToArray());
                        if (str.Contains("ID=")) {
                            reqMsgMinLen = 12;
                        } else if (str.Contains("OK\r\n") || str.Contains("ERROR\r\n") || str.Contains("\r\n\r\n")) {
                            reqMsgMinLen = codeUpdateMaxRetries;
                        } else {
                            // Without a recognised reply text, leading bytes are dropped until the
                            // buffer starts with the first character of the custom header.
                            if (selectedPump.mCustomRxdHeaderStr.Length > 0) {
                                while (serialCommRxdBuf.Count > 0 && serialCommRxdBuf[0] != selectedPump.mCustomRxdHeaderStr[0]) {
                                    serialCommRxdBuf.RemoveAt(0);
                                }
                            }
                        }
                    } else if (selectedPump.mCommProtocol == BasePump.CommProtocol.Internal) {
                        // Internal frames start with 0xE9, so anything before it is discarded.
                        while (serialCommRxdBuf.Count > 0 && serialCommRxdBuf[0] != 0xE9) {
                            serialCommRxdBuf.RemoveAt(0);
                        }
                        if (serialCommRxdBuf.Count >= 3) {
                            // Scanning from the end, each adjacent pair of bytes equal to 63 is
                            // removed before the frame length is read.
                            for (int index = serialCommRxdBuf.Count - 1; index > 0; index--) {
                                if ((serialCommRxdBuf[index] == 63) && (serialCommRxdBuf[index - 1] == 63)) {
                                    serialCommRxdBuf.RemoveAt(index);
                                    index--;
                                    serialCommRxdBuf.RemoveAt(index);
                                }
                            }
                            // Byte 2 carries the length. For example, a value of 5 at index 2
                            // means the frame is complete at 9 bytes.
                            reqMsgMinLen = 4 + serialCommRxdBuf[2];
                        }
                    } else if (selectedPump.mCommProtocol == BasePump.CommProtocol.Modbus) {
                        // For example, a reply data length of 4 makes 10 bytes the minimum.
                        reqMsgMinLen = 6 + selectedPump.mRxdDataLength;
                        // A byte is dropped from the front until the buffer starts with the
                        // expected address followed by a Modbus read-holding, write-single or
                        // write-multiple function code. The search stops once fewer than 6 bytes
                        // remain.
                        while (serialCommRxdBuf.Count >= 6) {
                            byte addr = serialCommRxdBuf[0];
                            // Sometimes, 0xFF appears at the beginning.
                            bool addrValid = String.Compare(AppSettings.deviceConfig.addressMode, "GROUP", true) == 0 ||
                                selectedPump.mPumpTypeId == PumpTypeID.dLSP501 ?
                                addr == selectedPump.mGroupAddress : addr == selectedPump.mDeviceAddress;
                            byte function = serialCommRxdBuf[1];
                            bool functionValid = function == 0x03 || function == 0x06 || function == 0x10;
                            if (addrValid && functionValid)
                                break;
                            serialCommRxdBuf.RemoveAt(0);
                        }
                    }
                    // commResponed is set only once the minimum length is reached.
                    // serialPortCommunicate checks it for its result.
                    if (serialCommRxdBuf.Count >= reqMsgMinLen) {
                        commResponed = true;
                        AppSettings.stopCommTimeDelay();
                    }
                }
            } catch (TimeoutException ex) {
                // Read timeouts and other errors are logged as warnings. Neither one ends the
                // listening state early, because the finally block runs in both cases.
                this.Invoke(updateHmiLogTextHandler, new object[] { false, true, "Warning: Serial comm timeout error: " + ex.Message });
            } catch (Exception ex2) {
                this.Invoke(updateHmiLogTextHandler, new object[] { false, true, "Warning: Serial comm response error: " + ex2.Message});
            }  finally {
                comPortListening = false;
            }
        }

        private bool serialPortCommunicate(byte[] buffer, bool needReply = true, bool resetTimeout = true, bool clearRxdBuffer = true) {
            // A closed port fails at once. A null buffer counts as success because there is
            // nothing to send.
            if (!serialPort.IsOpen)
                return false;
            if (buffer == null)
                return true;
            // lock(this) lets only one exchange at a time use the shared receive buffer and flags.
            lock (this) {
                bool status = true;
                try {
                    if (resetTimeout) {
                        int baudrate = serialPort.BaudRate;
                        // Timeout by baud rate: above 38400 gives 50, above 19200 gives 80, above
                        // 9600 gives 150, above 4800 gives 250, and anything else gives 1000. For
                        // example, 115200 gives 50 and 9600 gives 250.
                        serialPortCommTimeout = (baudrate > 4800) ? ((baudrate > 9600) ? ((baudrate > 19200) ? ((baudrate > 38400) ? 50 : 80) : 150) : 250) : 1000;
                    }
                    // The buffer and flags are reset before deviceCommunicating is turned on, so
                    // the handler collects only the reply to this request.
                    serialCommRxdBuf.Clear();
                    commResponed = false;
                    responseValid = true;
                    deviceCommunicating = true;
                    OutputCommandInfo("TXD", buffer, commDataVisibleInHmiLog);
                    // Flush bytes the handler did not consume while deviceCommunicating was false.
                    // Mono's ReadExisting waits ReadTimeout and throws when nothing is waiting.
                    if (serialPort.BytesToRead > 0)
                        serialPort.ReadExisting();
                    serialPort.Write(buffer, 0, buffer.Length);
                    // The wait covers the baud-based timeout plus SCOMM_MAX_WAIT_DELAY. Meanwhile
                    // the receive handler fills serialCommRxdBuf.
                    AppSettings.commPollingDelayMillisecond(serialPortCommTimeout + SCOMM_MAX_WAIT_DELAY);
                    byte[] receivedBytes = serialCommRxdBuf.ToArray();
                    if (needReply) {
                        // Whether the reply is valid is left to the selected pump. The log marks
                        // an invalid reply with "(*)RXD".
                        responseValid = selectedPump.isReplyMessageValid(serialCommRxdBuf);
                        OutputCommandInfo(String.Format("{0}", responseValid ? "RXD" : "(*)RXD"), receivedBytes, commDataVisibleInHmiLog);
                    }
                    if (clearRxdBuffer) {
                    }
                    // Turning this off stops the handler from collecting bytes until the next
                    // request.
                    deviceCommunicating = false;
                    // Without needReply the result is true. Otherwise both a long-enough reply and
                    // a valid one are required.
                    status = (!needReply || (commResponed && responseValid));
                } catch (Exception ex) {
                    Console.WriteLine("Warning: Serial communication error: " + ex.Message);
                    status = false;
                } finally {
                }
                // The package delay always runs after an exchange, even a failed one, to space out
                // consecutive requests.
                AppSettings.delayMillisecond(serialCommPackageDelay);
                // When validReplySimEnable is set, every exchange reports success regardless of
                // the reply.
                return status || validReplySimEnable;
            }
        }

        private bool serialPortCommunicateWithRetry(byte[] buffer, bool needReply = true, int maxRetries = 3) {
            if (!serialPort.IsOpen)
                return false;
            if (buffer == null)
                return true;
            // The early returns above happen before the mutex is taken, so they never hold it.
            scommMutex.WaitOne();
            bool status = false;
            // A retry count of zero or less still allows one attempt.
            if (maxRetries <= 0) {
                maxRetries = 1;
            }
            int retriedTime = 0;
            while (true) {
                // Every attempt asks for a reply only when needReply was passed in as true.
                status = serialPortCommunicate(buffer, needReply);
                // With maxRetries at 3, three failed attempts return false. There are 50 ms pauses
                // after the first and second attempts, and none after the last.
                if ((status == true) || (++retriedTime >= maxRetries)) {
                    break;
                }
                delayMillisecondNonBlocking(50);
            }
            scommMutex.ReleaseMutex();
            return status;
        }

        private void btnSaveLog_Click(object sender, EventArgs e) {
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Title = Properties.Resources.SelectFileToSave;
            fileDialog.Filter = Properties.Resources.TextFileFilter;
            DialogResult result = fileDialog.ShowDialog();
            if (result == DialogResult.OK) {
                string fileName = fileDialog.FileName.Trim();
                if (fileName != "") {
                    saveRunLogToFile(fileName);
                }
            }
        }

        protected void saveRunLogToFile(string fileName) {
            try {
                // File.Create overwrites an existing file. Only IOException is caught here and
                // shown; other exception types propagate.
                System.IO.Stream fileStream = System.IO.File.Create(fileName);
                using (StreamWriter writer = new StreamWriter(fileStream)) {
                    writer.Write(txtRunLog.Text);
                }
            } catch (System.IO.IOException ex) {
                MessageBoxEx.Show(this, ex.Message, Properties.Resources.SimpleEditor,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void updateItemsInForm(AppSettings.Language language) {
            switch (language) {
            case AppSettings.Language.English:
                // The system encoding switches with the language, and the configuration file is
                // read using it.
                AppSettings.SystemEncoding = Encoding.GetEncoding("us-ascii");
                // With no window manager (X under Mono) no window is active: this form is meant.
                SetLanguage.UpdateLanguage("en-US", ActiveForm ?? this, typeof(MainForm));
                break;
            case AppSettings.Language.Chinese:
            default:
                AppSettings.SystemEncoding = Encoding.GetEncoding("gb2312");   // 936
                SetLanguage.UpdateLanguage("zh-CN", ActiveForm ?? this, typeof(MainForm));
                break;
            }
            // The chosen language is saved so it applies at the next start.
            systemIniFilePath.writeString("System", "Language", language.ToString());
            updateFunctionDependentWidget();
            updateLanguageDependentWidgets();
            // The port button text and the indicator are set again from comPortOpened after the
            // language update, to match the real port state.
            if (comPortOpened) {
                btnOpenComPort.Text = Properties.Resources.CloseCommPort;
                showCommPortOnIndicator(true);
            } else {
                btnOpenComPort.Text = Properties.Resources.OpenCommPort;
                showCommPortOnIndicator(false);
            }
        }

        private void initializeTestResultComboBox(ComboBox combobox) {
            combobox.Items.Clear();
            combobox.Items.Add("");
            combobox.Items.Add(Properties.Resources.Passed);
            combobox.Items.Add(Properties.Resources.Failed);
            combobox.SelectedIndex = 0;
        }

        private void updateFunctionDependentWidget() {
            // Setting Parent to null takes the firmware tab off the tab control. The read group
            // then takes the position of the hidden set group.
            tabFirmwareUpdate.Parent = null;
            groupDeviceConfigSet.Visible = false;
            groupDeviceConfigRead.Location = groupDeviceConfigSet.Location;
            btnReadDeviceConfig.Visible = false;
        }

        private void updateLanguageDependentWidgets() {
            // Each result combo is rebuilt with a blank entry, then Passed, then Failed, in the
            // current language, and reset to the blank entry.
            txtGDSystemTestPrompt.Text = "";
            cbBoardTestMotorTestResult.Items.Clear();
            cbBoardTestMotorTestResult.Items.Add("");
            cbBoardTestMotorTestResult.Items.Add(Properties.Resources.Passed);
            cbBoardTestMotorTestResult.Items.Add(Properties.Resources.Failed);
            cbBoardTestMotorTestResult.SelectedIndex = 0;
            cbKeyClickTestResult.Items.Clear();
            cbKeyClickTestResult.Items.Add("");
            cbKeyClickTestResult.Items.Add(Properties.Resources.Passed);
            cbKeyClickTestResult.Items.Add(Properties.Resources.Failed);
            cbKeyClickTestResult.SelectedIndex = 0;
            cbLedTestResult.Items.Clear();
            cbLedTestResult.Items.Add("");
            cbLedTestResult.Items.Add(Properties.Resources.Passed);
            cbLedTestResult.Items.Add(Properties.Resources.Failed);
            cbLedTestResult.SelectedIndex = 0;
            cbBeeperTestResult.Items.Clear();
            cbBeeperTestResult.Items.Add("");
            cbBeeperTestResult.Items.Add(Properties.Resources.Passed);
            cbBeeperTestResult.Items.Add(Properties.Resources.Failed);
            cbBeeperTestResult.SelectedIndex = 0;
            cbAutoTestResult.Items.Clear();
            cbAutoTestResult.Items.Add("");
            cbAutoTestResult.Items.Add(Properties.Resources.Passed);
            cbAutoTestResult.Items.Add(Properties.Resources.Failed);
            cbAutoTestResult.SelectedIndex = 0;
            initializeTestResultComboBox(cbGDSysTestAutoTestResult);
        }

        private void menuItemAbout_Click(object sender, EventArgs e) {
            ShowAboutInformation();
        }

        private void toolStripButtonAbout_Click(object sender, EventArgs e) {
            ShowAboutInformation();
        }

        private void ShowAboutInformation() {
            string versionStr = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            string[] strArray = versionStr.Split('.');
            if (strArray.Length > 3 && String.Compare(strArray[3], "0") == 0) {
                versionStr = String.Format("{0}.{1}.{2}", strArray[0], strArray[1], strArray[2]);
            }
            string strText = String.Format("{0}{1}{2} V{3}{4}{5}",
                Properties.Resources.CalraNixDriverUnitUtility, strLineEnd,
                Properties.Resources.SoftwareVersion, versionStr, strLineEnd,
                Properties.Resources.CopyrightInfo);
            MessageBoxEx.Show(this, strText, Properties.Resources.HelpInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void englishToolStripMenuItem_Click(object sender, EventArgs e) {
            // The form is rebuilt only when the language actually changes. Tooltips are refreshed
            // either way.
            if (AppSettings.languageSetting != AppSettings.Language.English) {
                AppSettings.languageSetting = AppSettings.Language.English;
                updateItemsInForm(AppSettings.languageSetting);
                updateWidgetLayout();
            }
            updateToolTips();
        }

        private void chineseToolStripMenuItem_Click(object sender, EventArgs e) {
            // This mirrors the English handler: the form is rebuilt only on a real change.
            if (AppSettings.languageSetting != AppSettings.Language.Chinese) {
                AppSettings.languageSetting = AppSettings.Language.Chinese;
                updateItemsInForm(AppSettings.languageSetting);
                updateWidgetLayout();
            }
            updateToolTips();
        }

        private void updateWidgetLayout() {
        }

        private void WriteLine(string s) {
            // Debug.WriteLine is compiled only into DEBUG builds, so this prints nothing in
            // release builds.
            System.Diagnostics.Debug.WriteLine(s);
        }


        //写txt文件  
        private void writeTextToFile(string txtPath, string context) {
            FileStream fs;            
            if (Directory.Exists(txtPath)) {
                fs = new FileStream(txtPath, FileMode.Truncate, FileAccess.ReadWrite);
            } else {
                fs = new FileStream(txtPath, FileMode.Create);
            }
            // The whole string is written through a StreamWriter using its default encoding, then
            // flushed and closed before the underlying stream.
            StreamWriter wt = new StreamWriter(fs);
            wt.Write(context);
            wt.Flush();
            wt.Close();
            fs.Close();
        }
	}
}
