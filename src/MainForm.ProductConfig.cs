/*
 * Reads each product model's device-configuration row into the shared AppSettings.deviceConfig and
 * a pump object made by SimplePumpFactory, then applies that model's serial settings to the form's
 * SerialPort, reopening the port if it is open. Choosing a product in the combo box runs
 * parseDeviceConfiguration, which sets the serial parameters, the address range and the register
 * address:length layouts on selectedPump. The same fields later gate the firmware workflow. The
 * file-select handler loads the image into memory and derives its version from the file name. The
 * update handler checks the preconditions, asks for confirmation, locks the UI and dispatches to
 * one of two update routines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Data.SQLite;
using System.Globalization;

namespace TorsaZa
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Builds a hex dump such as "TX: 01 A5 " from a header of "TX" and the bytes 0x01, 0xA5,
        /// with a trailing space after each byte. A null buffer writes nothing anywhere.
        /// </summary>
        private void OutputCommandInfo(string hdrInfo, byte[] buffer, bool uiVisible = false)
        {
            if (buffer == null)
                return;
            string Info = string.Format("{0}: ", hdrInfo);
            for (int i = 0; i < buffer.Length; i++)
            {
                Info += string.Format("{0} ", buffer[i].ToString("X02"));
            }
            // uiVisible only controls the on-screen log, which is written through Invoke so it can
            // be called off the UI thread. File logging is decided separately by
            // commLogRecordEnable.
            if (uiVisible)
                this.Invoke(updateHmiLogTextHandler, new object[] { false, true, Info });
            if (commLogRecordEnable)
                AppSettings.writeCommLogToFile(Info);
            return;
        }


        /// Event Handlers
        //
        void toolStripButtonNewFile_Click(object sender, EventArgs e)
        {
        }

        void toolStripButtonOpen_Click(object sender, EventArgs e)
        {
        }

        void toolStripButtonSave_Click(object sender, EventArgs e)
        {
        }

        void toolStripButtonDeleteItem_Click(object sender, EventArgs e)
        {
        }

        #region serial communication config.

        /// <summary>
        /// Applies the selected pump's baud rate, parity and stop bits in that order. Each step
        /// closes and reopens an open port on its own, so a single call can cycle the port up to
        /// three times.
        /// </summary>
        private void updateSerialCommConfig()
        {
            updateSerialCommBaudrate();
            updateSerialCommParity();
            updateSerialCommStopBits();
        }

        /// <summary>
        /// Finds the pump's baud rate in commBaudrateList. A rate missing from the list falls back
        /// to index 0, and that first entry is written back into the pump, so the pump, the combo
        /// box and the port always agree.
        /// </summary>
        private void updateSerialCommBaudrate()
        {
            if (selectedPump == null)
                return;

            int sel = 0;
            for (int i = 0; i < commBaudrateList.Length; i++)
            {
                if (commBaudrateList[i] == selectedPump.mCommBaudrate)
                {
                    sel = i;
                    break;
                }
            }
            this.comboBoxCommBaudrate.SelectedIndex = sel;
            selectedPump.mCommBaudrate = commBaudrateList[sel];
            // A closed SerialPort accepts the new rate directly. An open one is closed, changed
            // and reopened with the argument -1.
            if (!comPortOpened)
            {
                this.serialPort.BaudRate = selectedPump.mCommBaudrate;
                return;
            }
            closeSelectedSerialPort();
            this.serialPort.BaudRate = selectedPump.mCommBaudrate;
            openSelectedSerialPort(-1);
        }

        /// <summary>
        /// Maps the pump's parity to a name, finds that name case-insensitively in CommParityList,
        /// and turns the found position back into a Parity through getCommParity(int).
        /// </summary>
        private void updateSerialCommParity()
        {
            // If the port is open, it is closed for the parity change and then reopened below.
            if (selectedPump == null)
                return;
            comboBoxCommParity.SelectedIndex = 0;
            this.serialPort.Parity = selectedPump.mCommParity;
            int index = 0;
            for (int i = 0; i < CommParityList.Length; i++)
            {
                // Parity values other than Odd and Even, such as Mark or Space, are named "None"
                // here, so they match the None entry or fall to index 0.
                if (string.Compare(CommParityList[i], getCommParityIdString(selectedPump.mCommParity), true) == 0)
                {
                    index = i;
                    break;
                }
            }
            this.comboBoxCommParity.SelectedIndex = index;
            // getCommParity(int) maps positions 0, 1 and 2 to None, Odd and Even. The pump
            // therefore ends up with whatever parity its list position maps to.
            selectedPump.mCommParity = getCommParity(index);
            if (!comPortOpened)
            {
                this.serialPort.Parity = selectedPump.mCommParity;
                return;
            }
            closeSelectedSerialPort();
            this.serialPort.Parity = selectedPump.mCommParity;
            openSelectedSerialPort(-1);
        }

        /// <summary>
        /// Unlike baud rate and parity, stop bits are copied straight from the pump without any
        /// lookup or combo-box update.
        /// </summary>
        private void updateSerialCommStopBits()
        {
            if (!comPortOpened)
            {
                this.serialPort.StopBits = selectedPump.mCommStopBits;
                return;
            }
            closeSelectedSerialPort();
            this.serialPort.StopBits = selectedPump.mCommStopBits;
            openSelectedSerialPort(-1);
        }

        /// <summary>
        /// Gives the names compared against CommParityList. Any value other than None, Odd or Even,
        /// for example Mark, is named "None".
        /// </summary>
        private string getCommParityIdString(System.IO.Ports.Parity parity)
        {
            switch (parity)
            {
                case System.IO.Ports.Parity.None:
                    return "None";
                case System.IO.Ports.Parity.Odd:
                    return "Odd";
                case System.IO.Ports.Parity.Even:
                    return "Even";
                default:
                    break;
            }
            return "None";
        }

        /// <summary>
        /// Case-insensitive: "odd" and "EVEN" are accepted. Any other text, including null, gives
        /// None.
        /// </summary>
        private System.IO.Ports.Parity getCommParity(string s)
        {
            if (string.Compare(s, "Odd", true) == 0)
                return System.IO.Ports.Parity.Odd;
            else if (string.Compare(s, "Even", true) == 0)
                return System.IO.Ports.Parity.Even;
            return System.IO.Ports.Parity.None;
        }

        /// <summary>
        /// Position-based inverse of the parity list: 0 gives None, 1 Odd, 2 Even. Any other index,
        /// including negative ones, gives None.
        /// </summary>
        private System.IO.Ports.Parity getCommParity(int index)
        {
            switch (index)
            {
                case 0:
                    return System.IO.Ports.Parity.None;
                case 1:
                    return System.IO.Ports.Parity.Odd;
                case 2:
                    return System.IO.Ports.Parity.Even;
                default:
                    break;
            }
            return System.IO.Ports.Parity.None;
        }


        /// <summary>
        /// Maps 0, 1 and 2 to One, OnePointFive and Two. Any other index gives One.
        /// </summary>
        private System.IO.Ports.StopBits getStopBits(int index)
        {
            switch (index)
            {
                case 0:
                    return System.IO.Ports.StopBits.One;
                case 1:
                    return System.IO.Ports.StopBits.OnePointFive;
                case 2:
                    return System.IO.Ports.StopBits.Two;
                default:
                    break;
            }
            return System.IO.Ports.StopBits.One;
        }

        /// <summary>
        /// Guard for commands that need the port. It warns and returns false when comPortOpened is
        /// clear.
        /// </summary>
        private bool isSerialCommPortOpened()
        {
            // While reply simulation (validReplySimEnable) is on, the port counts as open without
            // any check, so callers can proceed without a real port.
            if (validReplySimEnable)
                return true;
            if (!comPortOpened)
            {
                MessageBoxEx.Show(
                    this,
                    Properties.Resources.OpenComPortFirst,
                    Properties.Resources.Warning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
        

        #endregion


        /// <summary>
        /// Loads the whole chosen firmware image into updateFirmwareFileStream and records its
        /// length, its path and a version string parsed from the file name. A cancelled dialog
        /// leaves all of these as they were.
        /// </summary>
        private void btnSelectFirmwareFile_Click(object sender, EventArgs e)
        {
            // Models that do not allow firmware update get a warning here before any file dialog
            // opens.
            if (!firmwareUpdateEnableCheckAndPrompt())
                return;

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = Properties.Resources.SelectUpdateFirmware;
            ofd.Filter = Properties.Resources.BinaryFileFilter;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                FileStream fs = new System.IO.FileStream(ofd.FileName, FileMode.Open, FileAccess.Read);
                long stream_length = fs.Length;
                // A nonzero updateFirmwareTotalLength is what btnUpdateFirmware_Click later checks
                // to know that a file has been chosen.
                updateFirmwareTotalLength = fs.Length;
                updateFirmwareFilePath = ofd.FileName;
                byte[] buffer = new byte[stream_length];
                fs.Read(buffer, 0, (int)stream_length);
                fs.Close();
                updateFirmwareFileStream = buffer;

                // update count of upgrade packages
                int packSize = MainForm.fwUpdateDataLength;
                // Rounds up so that a partial last packet still counts. For example, with 1000
                // bytes and a packet size of 256, 1000/256 = 3.906, which gives 4 packages.
                int countPackages = (int)Math.Ceiling(stream_length * 1.0/packSize);
                nCountPackages = countPackages;

                textUpdateFirmware.Text = updateFirmwareFilePath;

                FileInfo fileInfo = new FileInfo(updateFirmwareFilePath);
                // The version is taken from the last '_' or '-' separated part of the file name
                // without its extension. For example, "Pump_V010203.bin" gives the part "V010203",
                // and a leading 'V' is then stripped.
                string[] nameBuf = fileInfo.Name.Replace(fileInfo.Extension, "").Split(new char[]{'_', '-'});
                this.updateFirmwareFilename = fileInfo.Name;
                string ver = nameBuf[ nameBuf.Length - 1].Trim();
                if (ver.StartsWith("V"))
                {
                    ver = ver.Remove(0, 1);
                }
                // A part that already contains a dot is used as is, so "V1.2.3" gives "1.2.3".
                if (ver.Contains("."))// Version string direct
                {
                    updateFirmwareVersion = ver;
                }
                else
                {
                    // Four or more digits are read as AATTVV and left-padded to six. "010203"
                    // becomes 1.2.3, "10203" is padded to "010203" and also gives 1.2.3, and
                    // "1203" is padded to "001203" and gives 0.12.3.
                    if (ver.Length > 3)//AATTVV
                    {
                        // version only has AA, add 00 or 0
                        if (ver.Length < 6)
                        {
                            if (ver.Length == 4)
                                ver = ver.Insert(0, "00");
                            else
                                ver = ver.Insert(0, "0");
                        }

                        int aa, tt, vv;
                        aa = tt = vv = 0;
                        // TryParse leaves a part that is not numeric at 0, so a name like
                        // "Vabcdef" gives "0.0.0" instead of throwing.
                        int.TryParse(ver.Substring(0, 2), out aa);
                        int.TryParse(ver.Substring(2, 2), out tt);
                        int.TryParse(ver.Substring(4, 2), out vv);

                        updateFirmwareVersion = string.Format("{0}.{1}.{2}", aa, tt, vv);
                    }
                    else//AATTVV; AA=ver00-99, TT=type00-99+10, VV=ver00-99
                    {
                        // Short parts get a dot before their last two digits: "123" gives "1.23",
                        // "12" gives "0.12" and "5" gives "0.5".
                        updateFirmwareVersion = ver.Length <= 2 ? ver.Insert(0, "0.") : ver.Insert(ver.Length - 2, ".");
                    }
                }
            }
            unfocusPressedButton();
        }

        /// <summary>
        /// Returns false without a prompt when no model ID is set. For the two model IDs listed
        /// below, it shows a not-available message and returns false. Any other ID, including the
        /// empty string that parseDeviceConfiguration resets to, returns true.
        /// </summary>
        private bool firmwareUpdateEnableCheckAndPrompt()
        {
            if (AppSettings.deviceConfig.modelId == null)
                return false;
            if (AppSettings.deviceConfig.modelId.CompareTo("dPOFLEX_mP01") == 0)
            {
                MessageBoxEx.Show(
                    this,
                    Properties.Resources.dPOFLEX_mP01FwUpdateFuncNotAvailable,
                    Properties.Resources.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }
            if (AppSettings.deviceConfig.modelId.CompareTo("dPOFLEX_mP02") == 0)
            {
                MessageBoxEx.Show(
                    this,
                    Properties.Resources.dPOFLEX_mP02FwUpdateFuncNotAvailable,
                    Properties.Resources.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same pattern as the firmware check, for the device-configuration tab and the single
        /// model ID that blocks it.
        /// </summary>
        private bool deviceConfigEnableCheckAndPrompt()
        {
            if (AppSettings.deviceConfig.modelId == null)
                return false;
            if (AppSettings.deviceConfig.modelId.CompareTo("MSP1_CX") == 0)
            {
                MessageBoxEx.Show(
                    this,
                    Properties.Resources.DeviceConfigFuncNotAvailable,
                    Properties.Resources.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Marks the model as changed and reloads every model-dependent setting: configuration
        /// parsing, then function tabs and widgets, then the serial-control info.
        /// </summary>
        private void comboBoxProductID_SelectedIndexChanged(object sender, EventArgs e)
        {
            modelChanged = true;
            // The combo box stays disabled while the selection is parsed, so fast typing cannot
            // start a second change event partway through, and it is re-enabled afterwards.
            comboBoxProductID.Enabled = false;// To disable multi event for quick input

            parseDeviceConfiguration(comboBoxProductID.SelectedIndex);
            updateFunctionTabAndWidget();
            checkScommAndUpdateInfo();
            comboBoxProductID.Enabled = true;

            // The address limits are applied again from deviceConfig after the other updates, and
            // the tooltip shows them, for example "1 - 247".
            numDeviceAddress.Minimum = AppSettings.deviceConfig.modelAddressMin;
            numDeviceAddress.Maximum = AppSettings.deviceConfig.modelAddressMax;
            toolTip.SetToolTip(numDeviceAddress, 
                               string.Format("{0} - {1}", numDeviceAddress.Minimum, numDeviceAddress.Maximum));

            // If the current tab is firmware update or device config and the new model does not
            // support it, the user only gets a warning here. Nothing follows these checks.
            if (tabFunctions.SelectedTab == tabFirmwareUpdate)
            {
                if (!firmwareUpdateEnableCheckAndPrompt())
                    return;
            }
            else if (tabFunctions.SelectedTab == tabDeviceConfig)
            {
                if (!deviceConfigEnableCheckAndPrompt())
                    return;
            }
        }

        /// <summary>
        /// Reads one row of deviceConfigList by fixed position into AppSettings.deviceConfig and a
        /// new selectedPump. The fields are: name, ID, address mode, product ID, firmware ID,
        /// product string, serial config, address range, default address, three flags, two
        /// timeouts, two more flags, the password, the password address, six address:length
        /// register specs and the HMI model options. An optional extra key:value field follows.
        /// </summary>
        private void parseDeviceConfiguration(int selectedIndex)
        {
            // Defaults are set first, so an early return leaves a known single-address state with
            // an empty model ID and factory reset hidden.
            AppSettings.deviceConfig.addressMode = "SINGLE";
            AppSettings.deviceConfig.modelId = "";
            AppSettings.deviceConfig.modelAddressDef = 1;
            AppSettings.deviceConfig.modelAddressMin = 1;
            AppSettings.deviceConfig.modelAddressMax = 1;
            AppSettings.deviceConfig.factoryResetEnable = false;

            if (selectedIndex >= deviceConfigList.Count)
            {
                this.Invoke(updateHmiLogTextHandler, 
                    new object[] {
                        false,
                        true,
                        strLineEnd + "Error: Selected index over-limit! " + selectedIndex});
                return;
            }
            List<string> deviceItems = deviceConfigList[selectedIndex];
            // Rows shorter than DEVICE_CONFIG_MIN_FIELDS are logged and rejected before any
            // indexed read, so none of the fixed-position reads below can go past the end of the
            // row.
            if (deviceItems.Count < DEVICE_CONFIG_MIN_FIELDS)
            {
                this.Invoke(updateHmiLogTextHandler,
                    new object[] {
                        false,
                        true,
                        strLineEnd + "Error: Not enough fields in device config! " + 
                           String.Join(", ", deviceItems.ToArray())});
                return;
            }

            // note: index increment while reading CSV field
            int idx = 0;
            // Model Name
            AppSettings.deviceConfig.modelName = deviceItems[idx++];
            // Model ID (and it's the device type string)
            AppSettings.deviceConfig.modelId = deviceItems[idx++];
            // The address mode is lower-cased before it is stored and later handed to
            // selectedPump.setCommAddressMode.
            AppSettings.deviceConfig.addressMode = deviceItems[idx++].ToLower();

            // The pump type comes from the model ID with '-' replaced by '_', so "AB-12" is looked
            // up as "AB_12". With no matching pump the parse stops here, and the later fields, the
            // serial settings and pumpModelIndex stay unchanged.
            selectedPump = SimplePumpFactory.create(AppSettings.deviceConfig.modelId.Replace("-", "_"));
            if (selectedPump == null)
            {
                return;
            }

            // The local flag starts true and is only copied into deviceConfig at the end. Until
            // then, deviceConfig holds true even if the parse stops early.
            bool devConfigSingleRead = true;

            AppSettings.deviceConfig.devConfigSingleRead = true;

            // Product ID
            int pid = 0;
            try
            {
                // idx advances before parsing, so a bad product ID is logged, leaves pid at 0, and
                // the following fields are still read from the right columns. For example,
                // "0x1A2B" becomes "1a2b" and is parsed as hex, giving 6699, while "100" is parsed
                // as decimal.
                string strPId = deviceItems[idx++].ToLower();
                if (strPId.Contains("0x"))
                    pid = int.Parse(strPId.Replace("0x", ""), NumberStyles.HexNumber);
                else
                    pid = int.Parse(strPId, NumberStyles.Integer);
            }
            catch (System.Exception ex)
            {
                this.Invoke(updateHmiLogTextHandler,
                    new object[] { false,
                    true,
                    Properties.Resources.ProductIdError + ex.Message});
            }
            // The value 0xFFFF is special later: btnUpdateFirmware_Click then requires the
            // firmware file name to contain firmwareId.
            AppSettings.deviceConfig.modelCode = pid;   // product id
            // firmware ID
            AppSettings.deviceConfig.firmwareId = deviceItems[idx++];

            
            AppSettings.deviceConfig.productId = deviceItems[idx++];

            // SCOMM Config.
            AppSettings.deviceConfig.scommConfigStr = deviceItems[idx++];//"9600-N-1"
            int nBaudrate = 115200;
            System.IO.Ports.Parity parity = System.IO.Ports.Parity.None;
            System.IO.Ports.StopBits stopbits = System.IO.Ports.StopBits.One;
            // The format is baud-parity-stop. "19200-E-2" gives 19200, Even and Two stop bits.
            // With fewer than three parts the defaults of 115200, None and One stay.
            string[] scomConfigs = AppSettings.deviceConfig.scommConfigStr.Trim().Split(new char[] { '-' });
            if (scomConfigs.Length >= 3)
            {
                nBaudrate = int.Parse(scomConfigs[0]);
                string tempStr = scomConfigs[1].Trim();
                // The parity letter is matched case-sensitively: only "O" and "E" count, and
                // anything else, including lowercase letters, gives None.
                parity = tempStr.CompareTo("O") == 0
                            ? System.IO.Ports.Parity.Odd
                            : (tempStr.CompareTo("E") == 0
                                ? System.IO.Ports.Parity.Even
                                : System.IO.Ports.Parity.None);
                tempStr = scomConfigs[2].Trim();
                // Only "2" and "1.5" are recognised. Every other value gives one stop bit.
                stopbits = string.Compare(tempStr, "2") == 0
                            ? System.IO.Ports.StopBits.Two
                            : (string.Compare(tempStr, "1.5") == 0
                                ? System.IO.Ports.StopBits.OnePointFive
                                : System.IO.Ports.StopBits.One);
            }
            AppSettings.deviceConfig.scommBaudrate = nBaudrate;
            AppSettings.deviceConfig.scommParity = parity;
            AppSettings.deviceConfig.scommStopBits = stopbits;

            // device address
            string[] tmpStrAddresses = deviceItems[idx++].Trim().Split(new char[] { '-' });
            // A range such as "1-247" sets the minimum and maximum. Without exactly one '-', both
            // stay at the default of 1.
            if (tmpStrAddresses.Length == 2)
            {
                AppSettings.deviceConfig.modelAddressMin = int.Parse(tmpStrAddresses[0]);
                AppSettings.deviceConfig.modelAddressMax = int.Parse(tmpStrAddresses[1]);
            }
            // The default address is stored as is and only applied to numDeviceAddress at the end,
            // after the range is set.
            AppSettings.deviceConfig.modelAddressDef = int.Parse(deviceItems[idx++]);

            // Each flag is true only when the trimmed field equals "TRUE" in any case. Any other
            // text is false.
            AppSettings.deviceConfig.scommControlEnable = string.Compare(deviceItems[idx++].Trim().ToUpper(), "TRUE") == 0;

            AppSettings.deviceConfig.modbusStdFwUpdateProcess = string.Compare(deviceItems[idx++].Trim().ToUpper(), "TRUE") == 0;
            AppSettings.deviceConfig.ptpFirmwareUpdate = string.Compare(deviceItems[idx++].Trim().ToUpper(), "TRUE") == 0;

            // Debug-only check that the twelve fields before the timeouts have been read.
            System.Diagnostics.Debug.Assert(idx == 12);
            AppSettings.deviceConfig.scommFwUpdateFrame1Timeout = int.Parse(deviceItems[idx++], NumberStyles.Integer);
            AppSettings.deviceConfig.scommFwUpdateFramexTimeout = int.Parse(deviceItems[idx++], NumberStyles.Integer);
            // The default timeout is fixed by FW_UPDATE_NEXT_FRAME_DELAY, not read from the row.
            AppSettings.deviceConfig.scommTimeoutDefault = FW_UPDATE_NEXT_FRAME_DELAY;

            // serial number update or configurable
            AppSettings.deviceConfig.serialNumberConfigurable = string.Compare(deviceItems[idx++].Trim().ToUpper(), "TRUE") == 0;

            AppSettings.deviceConfig.factoryResetEnable = string.Compare(deviceItems[idx++].Trim().ToUpper(), "TRUE") == 0;

            // Configuration password
            string str;
            str = deviceItems[idx++];
            int tmp = 0;
            AppSettings.convertStringToValue(str, out tmp);
            AppSettings.deviceConfig.devConfigPassword = tmp;
            // The password counts as enabled only when the value is nonzero and differs from
            // CONFIG_PASSWORD_DISABLED.
            AppSettings.deviceConfig.deviceCfgPwdEnable = tmp != 0 && tmp != CONFIG_PASSWORD_DISABLED;

            int addressSysCfgPwd = 0;
            int typeSysCfgPwd = 1;
            bool rtSysCfgPwd = false;
            bool rtSysCfgPwd1 = false;
            str = deviceItems[idx++];
            rtSysCfgPwd = AppSettings.convertStringToValue(str, out addressSysCfgPwd);
            // The password register length is passed as a fixed 1. Only the address comes from the
            // row.
            selectedPump.setSysCfgPasswordAddrAndLength(addressSysCfgPwd, typeSysCfgPwd);

            str = deviceItems[idx++];// Model number
            AppSettings.deviceConfig.modelNumConfigKeyVal = str;
            // init value = HiByteVal:0xFFFF; LowByteVal: 0xXX
            if (devConfigSingleRead)
            {
                // Single-read mode stays on only while the model number, serial number, hardware
                // version and firmware version fields are each "0xFFFF:0" or "Default", ignoring
                // case. Once one field differs, the guard above keeps it off.
                devConfigSingleRead = string.Compare(str, "0xFFFF:0", true) == 0
                                   || string.Compare(str, "Default", true) == 0;
            }
            // Register specs are written as "address:length". For example, "0x0100:8" gives
            // address 0x0100 and length 8, and a spec without ':' gets length 0.
            string[] strs = str.Split(new char[] { ':' });
            int tmpAddress = 0;
            int tmpContentLength = 1;
            rtSysCfgPwd = AppSettings.convertStringToValue(strs[0], out tmpAddress);
            rtSysCfgPwd1 = AppSettings.convertStringToValue(strs.Length >= 2 ? strs[1] : "0", out tmpContentLength);
            selectedPump.setModelNumberAddrAndLength(tmpAddress, tmpContentLength);

            str = deviceItems[idx++];// Serial number
            AppSettings.deviceConfig.serialNumConfigKeyVal = str;
            if (devConfigSingleRead)
            {
                devConfigSingleRead = string.Compare(str, "0xFFFF:0", true) == 0
                                   || string.Compare(str, "Default", true) == 0;
            }
            strs = str.Split(new char[] { ':' });
            rtSysCfgPwd = AppSettings.convertStringToValue(strs[0], out tmpAddress);
            rtSysCfgPwd1 = AppSettings.convertStringToValue(strs.Length >= 2 ? strs[1] : "0", out tmpContentLength);
            selectedPump.setSerialNumberAddressAndLength(tmpAddress, tmpContentLength);

            str = deviceItems[idx++];// H/W Version
            AppSettings.deviceConfig.hwVerConfigKeyVal = str;
            if (devConfigSingleRead)
            {
                devConfigSingleRead = string.Compare(str, "0xFFFF:0", true) == 0
                                   || string.Compare(str, "Default", true) == 0;
            }
            strs = str.Split(new char[] { ':' });
            rtSysCfgPwd = AppSettings.convertStringToValue(strs[0], out tmpAddress);
            rtSysCfgPwd1 = AppSettings.convertStringToValue(strs.Length >= 2 ? strs[1] : "0", out tmpContentLength);
            selectedPump.setHardwareVersionAddrAndLength(tmpAddress, tmpContentLength);// no hmi control for this item

            // firmware version readable on the utility
            str = deviceItems[idx++];// F/W version
            AppSettings.deviceConfig.fwVerConfigKeyVal = str;
            if (devConfigSingleRead)
            {
                devConfigSingleRead = string.Compare(str, "0xFFFF:0", true) == 0
                                   || string.Compare(str, "Default", true) == 0;
            }
            strs = str.Split(new char[] { ':' });
            rtSysCfgPwd = AppSettings.convertStringToValue(strs[0], out tmpAddress);
            rtSysCfgPwd1 = AppSettings.convertStringToValue(strs.Length >= 2 ? strs[1] : "0", out tmpContentLength);
            selectedPump.setFirmwareVersionAddrAndLength(tmpAddress, tmpContentLength);

            // The code-size and code-content specs are stored and applied to the pump like the
            // others, but they do not affect single-read mode.
            str = deviceItems[idx++];// Firmware Code Length (512 bytes per-block)
            AppSettings.deviceConfig.fwCodeSizeKeyVal = str;
            strs = str.Split(new char[] { ':' });
            rtSysCfgPwd = AppSettings.convertStringToValue(strs[0], out tmpAddress);
            rtSysCfgPwd1 = AppSettings.convertStringToValue(strs.Length >= 2 ? strs[1] : "0", out tmpContentLength);
            selectedPump.setUpdateCodeSizeAddrAndLength(tmpAddress, tmpContentLength);

            str = deviceItems[idx++];// FirmwareCode
            AppSettings.deviceConfig.fwCodeConfigKeyVal = str;
            strs = str.Split(new char[] { ':' });
            rtSysCfgPwd = AppSettings.convertStringToValue(strs[0], out tmpAddress);
            rtSysCfgPwd1 = AppSettings.convertStringToValue(strs.Length >= 2 ? strs[1] : "0", out tmpContentLength);
            selectedPump.setUpdateCodeContentAddrAndLength(tmpAddress, tmpContentLength);

            // Cleared first so options from a previously selected model never carry over,
            // including when this model has none.
            AppSettings.deviceConfig.modelOptionList.Clear();
            str = deviceItems[idx++].Trim();
            // An empty field or "NULL" in any case means the HMI has no model control.
            if (String.Compare(str, "NULL", true) == 0 || str.Length == 0)
            {
                selectedPump.setHmiModelType(BasePump.HmiModelType.Null);
            }
            else
            {
                // The format is a type flag followed by options separated by ';', for example
                // "OPT-ASCII;A;B:2".
                string[] strOptArr = str.Trim().Split(new char[] { ';' });
                string strOptTypeFlag = strOptArr[0].Trim().ToUpper();
                // The OPT and OPTION flags are compared after upper-casing. The TEXT flags are
                // compared case-insensitively. An unknown flag gives Null and no options.
                BasePump.HmiModelType optType = (strOptTypeFlag.CompareTo("OPT-ASCII") == 0
                                                 || strOptTypeFlag.CompareTo("OPTION-ASCII") == 0)
                                                 ? BasePump.HmiModelType.AsciiOption
                                                 : (strOptTypeFlag.CompareTo("OPT-VALUE") == 0
                                                     || strOptTypeFlag.CompareTo("OPTION-VALUE") == 0)
                                                     ? BasePump.HmiModelType.ValueOption
                                                     : (String.Compare(strOptTypeFlag, "TEXT-ASCII", true) == 0)
                                                         ? BasePump.HmiModelType.AsciiText
                                                         : (String.Compare(strOptTypeFlag, "TEXT-VALUE", true) == 0)
                                                             ? BasePump.HmiModelType.ValueText
                                                             : BasePump.HmiModelType.Null;
                selectedPump.setHmiModelType(optType);
                if (optType == BasePump.HmiModelType.AsciiOption
                    || optType == BasePump.HmiModelType.ValueOption
                    || optType == BasePump.HmiModelType.AsciiText
                    || optType == BasePump.HmiModelType.ValueText)
                {
                    // Options without ':' are stored trimmed as "X:X", so "A" becomes "A:A".
                    // Options that contain ':' are stored exactly as written, untrimmed.
                    for (int j = 1; j < strOptArr.Length; ++j)
                    {
                        // if has no : item, add the : item to give value for it as ascii, low Hi byte
                        if (strOptArr[j].Contains(":"))
                            AppSettings.deviceConfig.modelOptionList.Add(strOptArr[j]);
                        else
                        {
                            AppSettings.deviceConfig.modelOptionList.Add(
                                string.Format("{0}:{1}", strOptArr[j].Trim(), strOptArr[j].Trim()));
                        }
                    }
                }
            }

            // Ensure the last field located at the MIN_FIELD number
            System.Diagnostics.Debug.Assert(idx == DEVICE_CONFIG_MIN_FIELDS);

            // Default no extra info: 0xFFFF Reg Mask Enable
            AppSettings.deviceConfig.autoTestMaskEnable = false;
            // val: 0xFFFF mean no use
            AppSettings.deviceConfig.autoTestMaskValue = 0xFFFFu;


            // parse extra info
            if (deviceItems.Count >= (DEVICE_CONFIG_MIN_FIELDS + 1))
            {
                // k1:v1; k2:v2
                string extraInfos = str = deviceItems[idx++].Trim();
                // Only the one field after the fixed fields is read. Its "k1:v1; k2:v2" pairs are
                // passed to parseConfigExtraInfo, and any columns after it are ignored. If the
                // field is absent, the auto-test mask stays at its disabled default set above.
                string[] strKVs = extraInfos.Trim().Split(new char[] { ';' });
                foreach (string k_v in strKVs)
                {
                    parseConfigExtraInfo(k_v.Trim());
                }
            }

            // The model index and name are recorded only when the whole row was read.
            pumpModelIndex = selectedIndex;
            pumpModelName = AppSettings.deviceConfig.modelId;
            selectedPump.mCommBaudrate = AppSettings.deviceConfig.scommBaudrate;
            selectedPump.mCommParity = AppSettings.deviceConfig.scommParity;
            selectedPump.mCommStopBits = AppSettings.deviceConfig.scommStopBits;

            // The serial settings are copied into the pump first, because updateSerialCommConfig
            // reads them from selectedPump and may reopen the port with them.
            updateSerialCommConfig();

            numDeviceAddress.Minimum = AppSettings.deviceConfig.modelAddressMin;
            numDeviceAddress.Maximum = AppSettings.deviceConfig.modelAddressMax;
            // Minimum and Maximum are set before Value, because NumericUpDown rejects a value
            // outside its current range.
            numDeviceAddress.Value = Convert.ToDecimal(AppSettings.deviceConfig.modelAddressDef);
            btnFactoryReset.Visible = AppSettings.deviceConfig.factoryResetEnable;

            selectedPump.setCommAddressMode(AppSettings.deviceConfig.addressMode);
            
            AppSettings.deviceConfig.devConfigSingleRead = devConfigSingleRead;

            // GxSeries model selection
            isGxSeriesModel = false;
            // The model name is compared case-insensitively with the three series names in
            // AppSettings. When none matches, isGxSeriesModel is false and gxSeriesId keeps its
            // previous value.
            if (string.Compare(AppSettings.deviceConfig.modelName, AppSettings.gdSerialModelName, true) == 0)
            {
                gxSeriesId = GxSeriesSettings.SerieslId.GD;
                isGxSeriesModel = true;
            }
            else if (string.Compare(AppSettings.deviceConfig.modelName, AppSettings.gfSerialModelName, true) == 0)
            {
                gxSeriesId = GxSeriesSettings.SerieslId.GF;
                isGxSeriesModel = true;
            }
            else if (string.Compare(AppSettings.deviceConfig.modelName, AppSettings.gsSerialModelName, true) == 0)
            {
                gxSeriesId = GxSeriesSettings.SerieslId.GS;
                isGxSeriesModel = true;
            }
        }

        /// <summary>
        /// Recognises only the key equal to AppSettings.autoTestMaskStr, matched case-sensitively
        /// after trimming. Other keys, and pairs without ':', are ignored.
        /// </summary>
        private void parseConfigExtraInfo(string kvStr)
        {
            string[] tmpStrs = kvStr.Trim().Split(new char[] { ':' });
            if (tmpStrs.Length >= 2)
            {
                if (string.Compare(tmpStrs[0].Trim(), AppSettings.autoTestMaskStr) == 0)
                {
                    int value = 0;
                    bool valRet = AppSettings.convertStringToValue(tmpStrs[1], out value);
                    // The mask is enabled only if the value converts. The int is then cast to
                    // uint, so a negative value wraps around.
                    if (valRet)
                    {
                        AppSettings.deviceConfig.autoTestMaskEnable = true;
                        AppSettings.deviceConfig.autoTestMaskValue = (uint)value;
                    }
                }
            }
        }

        /// <summary>
        /// Moves keyboard focus off the clicked button onto the run-log group box and keeps the log
        /// text read-only.
        /// </summary>
        private void unfocusPressedButton()
        {
            txtRunLog.ReadOnly = true;
            groupBoxRunLog.Focus();
        }

        /// <summary>
        /// Firmware Update sub-functions
        /// </summary>
        ///

        void btnUpdateFirmware_Click(object sender, EventArgs e)
        {
            unfocusPressedButton();

            // The checks run in order: model allows update, pump selected, port open, file chosen,
            // and a firmware-ID match in the file name. Each failing check returns before any
            // device traffic except the version read.
            if (!firmwareUpdateEnableCheckAndPrompt())
                return;

            if (selectedPump == null)
                return;

            // This checks serialPort.IsOpen directly, so reply simulation does not get past it the
            // way it does in isSerialCommPortOpened.
            if (!serialPort.IsOpen)
            {
                MessageBoxEx.Show(
                    this, 
                    Properties.Resources.OpenCommPortFirst,
                    Properties.Resources.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            if (updateFirmwareTotalLength == 0)
            {
                MessageBoxEx.Show(
                    this, 
                    Properties.Resources.SelectUpdateFirmware,
                    Properties.Resources.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // For the product ID 0xFFFF, the chosen file name must contain the model's firmwareId.
            // For example, firmwareId "FW12" accepts "Pump_FW12_V010203.bin".
            if (AppSettings.deviceConfig.modelCode == 0xFFFF)
            {
                if (!updateFirmwareFilename.Contains(AppSettings.deviceConfig.firmwareId))
                {
                    MessageBoxEx.Show(
                        this, 
                        Properties.Resources.UpdateFirmwareFileMismatchedModel,
                        Properties.Resources.Information,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
            }
            
            int deviceAddress = AppSettings.deviceAddress;
            string strDeviceFwVer = "";
            readDeviceFirmwareVersion(deviceAddress, out strDeviceFwVer);
            // Address 0 is shown as a broadcast update. Any other address is shown as a number in
            // the confirmation text.
            string strDeviceAddress = (deviceAddress == 0) ? Properties.Resources.BroadcastingUpdate
                                                          : Properties.Resources.DeviceAddress + ":        " + deviceAddress;
            string msg = Properties.Resources.ModelName + ":        " + AppSettings.deviceConfig.modelName + strLineEnd
                       + strDeviceAddress + strLineEnd
                       + Properties.Resources.FirmwareCurrentVersion + ":  " + strDeviceFwVer + strLineEnd
                       + Properties.Resources.FirmwareUpdateVersion + ":  " + updateFirmwareVersion;
            if (MessageBoxEx.Show(
                msg,
                Properties.Resources.FirmwareUpdatePrompt,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Information) != System.Windows.Forms.DialogResult.Yes)
                return;

            // Debug output and the firmwareUpdating flag stay switched for the whole update and
            // are restored only at the end of this method.
            debugInfoEnable = false;

            firmwareUpdating = true; // Firmware updating start
            firmwareUpdateCancelled = false;
            btnCancelFirmwareUpdating.Visible = true;
            setWidgetControlAtFirmwareUpdate(false);

            bool ret;
            // Two pump types use the power-on update routine. Every other type uses the Modbus RTU
            // routine.
            switch (selectedPump.mPumpTypeId)
            {
                case PumpTypeID.MSP1_CX:
                case PumpTypeID.Legacy:
                    ret = handlePowerOnCommFirmwareUpdate();
                    break;
                default:
                    ret = handleModbusRtuCommFirmwareUpdate();
                    break;
            }

            // After either routine returns, the controls come back, the cancel button is hidden
            // and the cancel flag is cleared, before the version is read again.
            setWidgetControlAtFirmwareUpdate(true);
            btnCancelFirmwareUpdating.Visible = false;
            firmwareUpdateCancelled = false;

            string strFwVer = "";
            readDeviceFirmwareVersion(deviceAddress, out strFwVer);
            // An empty or blank version reply is shown as the firmware-undefined text.
            textDeviceFirmwareVersion.Text = strFwVer.Trim().Length > 0 ? strFwVer : Properties.Resources.FirmwareVersionUndefined;
            tabFunctions.SelectedIndex = 0;// reset to first tab for user friendly

            unfocusPressedButton();

            firmwareUpdating = false; // Firmware updating end
            debugInfoEnable = true;
        }

        /// <summary>
        /// Enables or disables the controls that could start another action during an update.
        /// btnCancelFirmwareUpdating is not in this set, so it stays usable while the others are
        /// locked.
        /// </summary>
        private void setWidgetControlAtFirmwareUpdate(bool enable)
        {
            btnReadFirmwareVersion.Enabled = enable;
            btnSelectFirmwareFile.Enabled = enable;
            btnUpdateFirmware.Enabled = enable;
            groupDevice.Enabled = enable;
            groupCommSettings.Enabled = enable;
            menuStrip.Enabled = enable;
            toolStripShortcut.Enabled = enable;
            tabDeviceConfig.Enabled = enable;
        }

        /// <summary>
        /// Logs one summary line: the model name, the result, the target version, the address and
        /// the time used.
        /// </summary>
        private void showFirmwareUpdateResult(bool ok, int deviceAddress)
        {
            // A failed result reads as cancelled only while firmwareUpdateCancelled is set.
            // btnUpdateFirmware_Click clears that flag after the update routine returns.
            string strUpdateResult = ok ? Properties.Resources.FirmwareUpdateComplete : firmwareUpdateCancelled
                                      ? Properties.Resources.FirmwareUpdateCancelled : Properties.Resources.FirmwareUpdateFailed;
            string strDeviceAddress = (deviceAddress == 0)
                                      ? Properties.Resources.BroadcastingUpdate
                                      : Properties.Resources.DeviceAddress + ": " + deviceAddress;

            string strFwUpdateVersion = Properties.Resources.FirmwareUpdateVersion + " " + updateFirmwareVersion + ".";
            // Uses fwUpdateStartTime and fwUpdateEndTime, which must be set before this is called.
            // Seconds are rounded up, so 12.3 s is shown as 13. Unsuccessful updates show "---"
            // instead.
            TimeSpan timeSpan = fwUpdateEndTime - fwUpdateStartTime;
            string strTimeUsed = ok ? string.Format("{0}: {1} {2}.", Properties.Resources.TimeUsed, Math.Ceiling(timeSpan.TotalSeconds), Properties.Resources.second) :
                                      string.Format("{0}: ---.", Properties.Resources.TimeUsed);
            string msg = AppSettings.deviceConfig.modelName + " " + strUpdateResult + ", "
                       + strFwUpdateVersion
                       + "   " + strDeviceAddress + "  "
                       + strTimeUsed;
            this.Invoke(updateHmiLogTextHandler, 
                        new object[] {
                           false,
                           true,
                           strLineEnd + msg});
        }
    }
}
