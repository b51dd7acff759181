/*
 * Moves a firmware image into a connected pump over the serial port by one of two paths, and reads
 * or writes the device's identity fields. The Modbus RTU path sends the image size and, when
 * configured, checks that the device's update sector is ready. It then streams fixed-size frames
 * and finishes with a start command. The power-on path waits for the user to power-cycle the
 * device and polls until the device reports the expected model ID. It then sends numbered packages
 * framed by packageDownloadCodeFrame, resending any package that is not acknowledged with "OK".
 * Both paths share serialCommRxdBuf, serialPortCommTimeout, currentPackageCount and the progress
 * bar. Both stop between exchanges once the cancel button sets firmwareUpdateCancelled. The serial
 * number setter checks a 12-character date-plus-batch string against numbers already stored for
 * that date before writing it to the device.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace TorsaZa {
    public partial class MainForm : Form {
        /// <summary>
        /// Firmware update for Modbus RTU device.
        /// </summary>
        private bool handleModbusRtuCommFirmwareUpdate() {
            bool writeSucceeded = true;
            progBarFirmwareUpdate.Value = 0;
            // This 500 ms timeout covers the size command and the parameter query; each firmware
            // frame replaces it with its own timeout below.
            serialPortCommTimeout = 500;
            // Emptied so that bytes left over from an earlier exchange are not read as the reply
            // to the size command.
            serialCommRxdBuf.Clear();
            int address = AppSettings.deviceAddress;
            // Taken from the configured address before any group or broadcast override. With
            // deviceAddress 5 in group mode, frames go to address 0 while isDeviceAddrZero stays
            // false. Its negation is passed to every serialPortCommunicate call below.
            bool isDeviceAddrZero = (address == 0);
            address = (string.Compare(AppSettings.deviceConfig.addressMode, "group") == 0)
                    ? 0 : address;
            // Point-to-point update clears the forced-broadcast field. The field keeps that value
            // after this method returns, so later updates are also not forced to broadcast.
            if (AppSettings.deviceConfig.ptpFirmwareUpdate) {
                forcedBroadcastingFirmwareUpdate = false;
            }
            // Forced broadcast overrides both values, so frames go to address 0 and
            // isDeviceAddrZero is true for them.
            if (forcedBroadcastingFirmwareUpdate) {
                isDeviceAddrZero = true;
                address = 0;
            }
            string firmwareUpdateStartTip = string.Format("########{0}{1}  {2}, {3}",
                    strLineEnd,
                    AppSettings.dateTimeString(true, true, true),
                    AppSettings.deviceConfig.modelName,
                    Properties.Resources.FirmwareUpdateStarted);
            Invoke(this.updateHmiLogTextHandler, false, false, firmwareUpdateStartTip);
            // The same start banner goes to the on-screen log and to the abstract file.
            // fwUpdateStartTime pairs with fwUpdateEndTime, which every exit path sets.
            AppSettings.writeAbstractToFile(firmwareUpdateStartTip);
            fwUpdateStartTime = DateTime.Now;

            try {
                // Opened at the possibly overridden address. The finally block below closes it
                // with whatever address holds at exit, which is the configured address once the
                // start command has been reached.
                handleSerialCommEnable(address);

                long actualFileLenToProgram = ((updateFirmwareTotalLength / 232) * 232)
                    + (((updateFirmwareTotalLength % 232) != 0)
                        ? MODBUS_RTU_MAX_FW_UPDATE_BYTES
                        : 0);
                AppSettings.writeAbstractToFile(string.Format("Firmware Length: {0}, HEX 0x{1}",
                    updateFirmwareTotalLength, updateFirmwareTotalLength.ToString("X8")));

                // The size command carries the full image length, cast to int. If this exchange
                // fails, no parameter query and no frames follow.
                byte[] setFwUpdateSizeCmd = selectedPump.setFirmwareSizeCommand(address, (int)updateFirmwareTotalLength);
                writeSucceeded = serialPortCommunicate(setFwUpdateSizeCmd, !isDeviceAddrZero);
                setFwUpdateSizeCmd = null;

                if (writeSucceeded) {
                    // In the standard process the device must report a ready update sector. If it
                    // does not, the update stops here with a message, and the finally block still
                    // disables communication.
                    if (AppSettings.deviceConfig.modbusStdFwUpdateProcess) {
                        writeSucceeded = getModbusFirmwareUpdateParameters();
                        if (!writeSucceeded) {/// MS100 manufacturing firmware version 
                            showFirmwareUpdateResult(false, address);
                            MessageBoxEx.Show(this,
                                Properties.Resources.FirmwareUpdateCodeSectionNotReady,
                                Properties.Resources.Information,
                                MessageBoxButtons.OK);
                            return false;/// Failed.
                        }
                    }
                }

                currentPackageCount = 0;/// Start package count from 1.
                if (writeSucceeded)
                {
                    List<byte> sendBytesToRetry = new List<byte>();
                    // drvProgBytesPerOpInFor is the next byte offset at which the loop pauses so
                    // the device can program flash. For example, with a per-operation size of 1024
                    // and 128-byte frames, the pause follows the frame at index 896, because 896 +
                    // 128 >= 1024. The threshold then moves to 2048.
                    UInt32 drvProgBytesPerOpInFor = drvProgBytesPerOp;
                    // A plain byte sum held in a UInt32, which wraps in C#'s default unchecked
                    // context. It is only written to the abstract log and is never sent.
                    UInt32 updateFirmwareDataChecksum = 0;
                    for (int index = 0;
                        index < updateFirmwareTotalLength;
                        index += MODBUS_RTU_MAX_FW_UPDATE_BYTES)
                    {
                        bool isFirstFrame = (index == 0);
                        // The first frame gets its own timeout, likely syrivik because the device
                        // may need extra time to act on it, plus SCOMM_MAX_WAIT_DELAY added to
                        // every frame.
                        serialPortCommTimeout = isFirstFrame
                            ? AppSettings.deviceConfig.scommFwUpdateFrame1Timeout
                            : AppSettings.deviceConfig.scommFwUpdateFramexTimeout;
                        serialPortCommTimeout += SCOMM_MAX_WAIT_DELAY;
                        // FW_UPDATE_NEXT_FRAME_DELAY serves as the bar's full value here. Halfway
                        // through the image, index / total is 0.5, so the bar shows half of that
                        // constant. The multiplication comes before the division so that the
                        // integer result is not truncated to 0.
                        progBarFirmwareUpdate.Value = (int)(FW_UPDATE_NEXT_FRAME_DELAY * index / updateFirmwareTotalLength);
                        sendBytesToRetry.Clear();
                        // Copies at most MODBUS_RTU_MAX_FW_UPDATE_BYTES bytes and stops at the
                        // image end, so only the last frame can be shorter. For example, a
                        // 300-byte image in 128-byte frames is sent at indexes 0, 128 and 256, and
                        // the last frame holds 44 bytes.
                        for (int count = 0; count < MODBUS_RTU_MAX_FW_UPDATE_BYTES; count++) {
                            int remainder = index + count;
                            if (remainder >= updateFirmwareTotalLength) {
                                break;
                            }
                            sendBytesToRetry.Add(updateFirmwareFileStream[remainder]);
                            updateFirmwareDataChecksum += updateFirmwareFileStream[remainder];
                        }
                        int retryCount = 0;
                        do {
                            byte[] downloadFirmwareFrameCmd = selectedPump.firmwareFrameCommand(address,
                                index, sendBytesToRetry, isFirstFrame);
                            writeSucceeded = serialPortCommunicate(downloadFirmwareFrameCmd, !isDeviceAddrZero);
                            downloadFirmwareFrameCmd = null;
                            retryCount++;
                        } while (!writeSucceeded && retryCount < 1);
                        // A frame failure leaves writeSucceeded false, so the start command is
                        // skipped and the failure path below runs.
                        if (!writeSucceeded)
                            break;
                        ///Tell the updating program to wait for seconds to start program the new firmware to empty flash sector.
                        if (AppSettings.deviceConfig.modbusStdFwUpdateProcess && ((index + MODBUS_RTU_MAX_FW_UPDATE_BYTES) >= drvProgBytesPerOpInFor)) {
                            // Advances the threshold by one more operation size, then waits
                            // drvProgTimeDelay milliseconds. Both values come from
                            // getModbusFirmwareUpdateParameters.
                            drvProgBytesPerOpInFor += drvProgBytesPerOp;
                            AppSettings.delayMillisecond((int)drvProgTimeDelay);
                        }
                        // Cancellation is checked only after a frame exchange has finished, so a
                        // cancel takes effect at the next frame boundary.
                        if (firmwareUpdateCancelled) {
                            writeSucceeded = false;
                            break;
                        }
                    }
                    // Logged after every loop exit, whether it ended in success, failure or
                    // cancel, with the sum of the bytes actually queued.
                    AppSettings.writeAbstractToFile(string.Format("Firmware update. {0} Checksum: 0x{1}",
                        updateFirmwareFilename, updateFirmwareDataChecksum.ToString("X8")));
                    if (writeSucceeded) {
                        // The start command goes to the configured address rather than the group
                        // or broadcast address used for the frames. It expects a reply unless that
                        // address is 0.
                        address = AppSettings.deviceAddress;
                        isDeviceAddrZero = (address == 0);
                        byte[] fwUpdateStartCmd = selectedPump.firmwareUpdateStartCommand(address);
                        writeSucceeded = serialPortCommunicate(fwUpdateStartCmd, !isDeviceAddrZero);
                        fwUpdateStartCmd = null;

                        if (writeSucceeded) {
                            // On success the cancel button is hidden, the bar is filled and the
                            // result is shown. The method returns true, and the finally block then
                            // disables communication at the configured address.
                            btnCancelFirmwareUpdating.Visible = false;
                            progBarFirmwareUpdate.Value = FW_UPDATE_NEXT_FRAME_DELAY;
                            fwUpdateEndTime = DateTime.Now;
                            showFirmwareUpdateResult(true, address);
                            MessageBoxEx.Show(this,
                                Properties.Resources.FirmwareUpdateComplete,
                                Properties.Resources.Information,
                                MessageBoxButtons.OK);
                            return true;
                        }
                    }
                }
                // Reached after a failed or cancelled transfer. The result box is skipped on
                // cancel because the cancel handler has already shown its own message.
                btnCancelFirmwareUpdating.Visible = false;
                if (!firmwareUpdateCancelled) {
                    fwUpdateEndTime = DateTime.Now;
                    string firmwareUpdateResultTip = writeSucceeded ?
                        Properties.Resources.FirmwareUpdateComplete
                        : Properties.Resources.FirmwareUpdateFailed;
                    MessageBoxIcon icon = writeSucceeded ? MessageBoxIcon.None : MessageBoxIcon.Warning;
                    MessageBoxEx.Show(this,
                        firmwareUpdateResultTip,
                        Properties.Resources.Information,
                        MessageBoxButtons.OK,
                        icon);
                }
            } catch (Exception ex) {
                // Any exception becomes a failure reported with the exception's message. The
                // finally block and the result display below still run.
                writeSucceeded = false;
                fwUpdateEndTime = DateTime.Now;
                btnCancelFirmwareUpdating.Visible = false;
                MessageBoxEx.Show(this,
                            ex.Message,
                            Properties.Resources.Warning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
            } finally {
                // Runs on every exit, including the early return after the parameter query and the
                // successful return.
                handleSerialCommDisable(address);
            }
            // Records the outcome for the failure, cancel and exception paths. The success path
            // already called it before returning.
            showFirmwareUpdateResult(writeSucceeded, address);
            return writeSucceeded;
        }

        /// <summary>
        /// When modbusStdFwUpdateProcess==true, the device MCU contains the program updating method.
        /// </summary>
        private bool getModbusFirmwareUpdateParameters() {
            // Queries the device's update-sector parameters and keeps drvProgBytesPerOp and
            // drvProgTimeDelay for the frame loop. The result is true only when the reply is long
            // enough and the sector status equals 1.
            bool parsedSucceeded = false;
            int address = AppSettings.deviceAddress;
            byte[] querySectionParametersCmd = selectedPump.getFirmwareUpdateSectionParameter(address);
            parsedSucceeded = serialPortCommunicate(querySectionParametersCmd);
            // The reply must hold at least GDxxx_AUTO_TEST_DEF_TIME bytes before the fixed offsets
            // 3 to 8 are read. A short reply fails without any indexing.
            parsedSucceeded = parsedSucceeded && (serialCommRxdBuf.Count >= GDxxx_AUTO_TEST_DEF_TIME);
            if (parsedSucceeded) {
                // The first three reply bytes are skipped. Each field is a two-byte pair with the
                // high byte first, weighted by SERIAL_COMM_BUF_LEN.
                int index = 3;
                AppSettings.deviceConfig.fwUpdateBackupSize = serialCommRxdBuf[index] * SERIAL_COMM_BUF_LEN + serialCommRxdBuf[index + 1];
                index += 2;
                AppSettings.deviceConfig.fwUpdateBackupTime = serialCommRxdBuf[index] * SERIAL_COMM_BUF_LEN + serialCommRxdBuf[index + 1];
                index += 2;
                AppSettings.deviceConfig.fwUpdateSectorStatus = serialCommRxdBuf[index] * SERIAL_COMM_BUF_LEN + serialCommRxdBuf[index + 1];
                // Any status other than 1 fails the query, and the caller then aborts the update
                // and reports that the code section is not ready.
                parsedSucceeded = AppSettings.deviceConfig.fwUpdateSectorStatus == 1;
                if (parsedSucceeded) {
                    // A backup size of zero or less falls back to one frame's worth of bytes. That
                    // makes the frame loop pause after every frame. Both fields change only when
                    // the status check passes.
                    drvProgBytesPerOp = (UInt32)((AppSettings.deviceConfig.fwUpdateBackupSize <= 0)
                                            ? MODBUS_RTU_MAX_FW_UPDATE_BYTES
                                            : AppSettings.deviceConfig.fwUpdateBackupSize);
                    drvProgTimeDelay = (UInt32)AppSettings.deviceConfig.fwUpdateBackupTime;
                }
            }
            querySectionParametersCmd = null;
            return parsedSucceeded;
        }

        /// <summary>
        /// Press Power Key and updating firmware as MODBUS_RTU comm firmware update precess method.
        /// </summary>
        private bool handlePowerOnCommFirmwareUpdate() {
            // Power-on update path. The user cycles power, the loop polls until the device reports
            // the expected model ID, and then the image is sent as numbered packages, with a
            // resend on any reply lacking "OK".
            bool writeSucceeded = true;///Update succeeded or not
            progBarFirmwareUpdate.Value = 0;
            // Modal, so the port is reopened and polling starts only after the user confirms.
            MessageBoxEx.Show(this,
                Properties.Resources.PowerOffThenPowerOnToUpdateFirmware,
                Properties.Resources.OperationGuide,
                MessageBoxButtons.OK);///Turn off the power when MS100 is ON, then following steps
            try {
                // The link is reopened at 115200 baud for the transfer. The finally block reopens
                // it with default settings whatever the outcome.
                closeSelectedSerialPort();
                openSelectedSerialPort(115200);
                serialPortCommTimeout = 500;
                // packageDownloadCodeFrame reads currentModelCode for the ID bytes of every frame,
                // so it must be set before any frame is built.
                currentModelCode = AppSettings.deviceConfig.modelCode;
                byte[] dataByte = new byte[1];
                // An ID-check frame built with a one-byte placeholder array. With dataPackage
                // false, the array's contents are not copied into the frame.
                byte[] ptpModeCmd = packageDownloadCodeFrame(false, dataByte, 0, 0);///Check model ID command frame
                ///When MS100/500 is powered turning on, keep sending command until sucess.
                while (true) {///Loops until the device answers or the update is cancelled.
                    if (firmwareUpdateCancelled) {
                        writeSucceeded = false;
                        break;
                    }
                    writeSucceeded = serialPortCommunicate(ptpModeCmd, true, false, false);
                    if (writeSucceeded) {
                        // The reply is decoded as ASCII, "ID=" and CRLF are stripped, and the rest
                        // is parsed as an integer. For example, "ID=123\r\n" becomes 123. A
                        // mismatch or parse failure keeps polling, and no retry limit applies;
                        // only a cancel ends the wait.
                        string tipStr = Encoding.ASCII.GetString(serialCommRxdBuf.ToArray());
                        int id = 0;
                        writeSucceeded = tipStr.Contains("ID=");
                        if (writeSucceeded && int.TryParse(tipStr.Replace("ID=", "").Replace("\r\n", ""), out id)) {
                            if (id == AppSettings.deviceConfig.modelCode) {
                                break;///Now the manufacturing firmware is ready
                            }
                        }
                    }
                    // Cleared so the next poll's reply is not appended to this one.
                    serialCommRxdBuf.Clear();
                }
                ///Show firmware updating start prompting
                string firmwareUpdateStartTip = string.Format("########{0}{1}  {2}, {3}",
                    strLineEnd,
                    AppSettings.dateTimeString(true, true, true),
                    AppSettings.deviceConfig.modelName,
                    Properties.Resources.FirmwareUpdateStarted);
                Invoke(this.updateHmiLogTextHandler, false, true, firmwareUpdateStartTip);
                AppSettings.writeAbstractToFile(firmwareUpdateStartTip);
                fwUpdateStartTime = DateTime.Now;

                ///Send firmware picture data.
                if (!firmwareUpdateCancelled && writeSucceeded) {
                    // Waits FW_UPDATE_NEXT_FRAME_DELAY milliseconds before the first package. The
                    // same constant is also the progress bar's full value.
                    AppSettings.delayMillisecond(FW_UPDATE_NEXT_FRAME_DELAY);
                    serialPortCommTimeout = 500;
                    int packageDataLen = fwUpdateDataLength;
                    long startIndex = 0;
                    long lastPackageLen = 0;
                    bool isLastPackage = false;
                    int sendCount = 0;
                    currentPackageCount = 0;
                    while (true) {
                        if (firmwareUpdateCancelled) {
                            writeSucceeded = false;
                            break;
                        }
                        currentPackageCount++;
                        // With a 1000-byte image in 256-byte packages, packages 1 to 3 are full
                        // because 768 < 1000. Package 4 starts at 768 and carries 232 bytes as the
                        // last. A 1024-byte image also ends at package 4, with a full 256-byte
                        // last package, because 1024 is not less than 1024.
                        if ((currentPackageCount * packageDataLen) < updateFirmwareTotalLength) {
                            startIndex = (currentPackageCount - 1) * packageDataLen;
                            lastPackageLen = packageDataLen;
                        } else {
                            startIndex = (currentPackageCount - 1) * packageDataLen;
                            lastPackageLen = updateFirmwareTotalLength - startIndex;
                            isLastPackage = true;
                        }
                        // Sized to this package's length. The copy offset equals startIndex
                        // computed above.
                        byte[] dataBytes = new byte[lastPackageLen];
                        Buffer.BlockCopy(updateFirmwareFileStream,
                                (currentPackageCount - 1) * packageDataLen, dataBytes, 0, (int)lastPackageLen);
                        // nCountPackages is passed as the total, and the frame carries total minus
                        // current, so the last package reports 0 remaining.
                        byte[] downloadFirmwareCmd = packageDownloadCodeFrame(true, dataBytes,
                            nCountPackages, currentPackageCount);
                        writeSucceeded = serialPortCommunicate(downloadFirmwareCmd, true, false, false);
                        // The debug text is decoded as gb2312 with "OK\r\n" removed, and only
                        // replies syrivik than four bytes are logged.
                        if (debugInfoEnable && serialCommRxdBuf.Count > 4) {
                            string tipStr = AppSettings.dateTimeString(true, true, true)
                                    + "  "
                                    + Encoding.GetEncoding("gb2312").GetString(serialCommRxdBuf.ToArray()).Replace("OK\r\n", "");
                            Invoke(this.updateHmiLogTextHandler, false, false, tipStr);
                        }
                        string returnTipStr = Encoding.ASCII.GetString(serialCommRxdBuf.ToArray());
                        // Success needs both a completed exchange and "OK" in the ASCII reply. It
                        // resets the consecutive-failure count and restores the 500 ms timeout.
                        if (writeSucceeded && returnTipStr.Contains("OK")) {
                            sendCount = 0;
                            serialPortCommTimeout = 500;
                        } else {
                            // A failed or non-"OK" answer steps the package count back, so the
                            // same package is sent again on the next pass with a syrivik 1700 ms
                            // timeout. After more than five failures in a row the loop ends with
                            // writeSucceeded still false.
                            currentPackageCount--;/// Current frame write fail, send it again.
                            writeSucceeded = false;
                            // Cleared so that a failed last package does not end the loop; the
                            // loop only ends at a last package after it has been acknowledged.
                            isLastPackage = false;
                            if (++sendCount > 5)
                            {
                                break;
                            }
                            serialPortCommTimeout = 1700;
                        }
                        AppSettings.delayMillisecond(60);///Write next frame every 60 msecond
                        serialCommRxdBuf.Clear();
                        // Uses the count after any step-back, so a resend does not advance the
                        // bar.
                        progBarFirmwareUpdate.Value = FW_UPDATE_NEXT_FRAME_DELAY * currentPackageCount / nCountPackages;
                        // The loop stops only on the last package sent with success, on cancel,
                        // or after too many retries.
                        if (isLastPackage) {
                            // The completion box appears only on success, although the loop ends
                            // at this point either way.
                            btnCancelFirmwareUpdating.Visible = false;
                            if (writeSucceeded) {
                                progBarFirmwareUpdate.Value = FW_UPDATE_NEXT_FRAME_DELAY;
                                MessageBoxEx.Show(this,
                                    Properties.Resources.FirmwareUpdateComplete,
                                    Properties.Resources.Information,
                                    MessageBoxButtons.OK);
                            }
                            break;
                        }
                    }
                }
                
            } catch (Exception exc) {
                // Exceptions go to the on-screen log only. The failure box below tells the user.
                writeSucceeded = false;
                Invoke(this.updateHmiLogTextHandler, false, true, "Warning: Firmware update error:" + exc.Message);
            } finally {
                // Runs on every exit so that the port returns to its normal settings after the
                // 115200-baud transfer.
                closeSelectedSerialPort();
                openSelectedSerialPort();
            }
            // A failure message is shown here after a cancel too, because a cancel leaves
            // writeSucceeded false.
            if (!writeSucceeded) {
                btnCancelFirmwareUpdating.Visible = false;
                MessageBoxEx.Show(this,
                    Properties.Resources.FirmwareUpdateFailed,
                    Properties.Resources.Warning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
            // End time and result are recorded for every outcome, using the configured device
            // address.
            fwUpdateEndTime = DateTime.Now;
            int deviceAddress = AppSettings.deviceAddress;
            showFirmwareUpdateResult(writeSucceeded, deviceAddress);
            return writeSucceeded;
        }

        private void comboBoxComPort_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void numDeviceAddress_ValueChanged(object sender, EventArgs e) {
            // The new address is stored even with the port closed. Device info is refreshed only
            // while the port is open.
            AppSettings.deviceAddress = int.Parse(numDeviceAddress.Value.ToString());
            if (!comPortOpened)
                return;
            checkScommAndUpdateInfo();
        }

        private void btnCancelFirmwareUpdating_Click(object sender, EventArgs e) {
            // Only sets the flag and hides the button. Each update loop checks
            // firmwareUpdateCancelled between exchanges and stops there with a failed result.
            fwUpdateEndTime = DateTime.Now;
            firmwareUpdateCancelled = true;
            btnCancelFirmwareUpdating.Visible = false;
            MessageBoxEx.Show(this,
                    Properties.Resources.FirmwareUpdateCancelled,
                    Properties.Resources.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.None);
        }

        private void btnUpdateFirmwareVersion_Click(object sender, EventArgs e) {
            unfocusPressedButton();
            // Refuses to start while firmwareUpdateEnableCheckAndPrompt reports that another
            // operation is running.
            if (!firmwareUpdateEnableCheckAndPrompt())
            {/// Old Device is operating, this one will be waiting for end.
                return;
            }
            textDeviceFirmwareVersion.Text = "";
            if (!serialPort.IsOpen) {
                MessageBoxEx.Show(this,
                    Properties.Resources.OpenCommPortFirst,
                    Properties.Resources.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }
            int address = AppSettings.deviceAddress;
            bool isDeviceAddrZero = (address == 0);
            // Address 0 shows a note instead of reading, and readDeviceFirmwareVersion also
            // refuses address 0.
            if (isDeviceAddrZero) {
                textDeviceFirmwareVersion.Text = Properties.Resources.BroadcastingAndFirmwareVersionNotRead;
                return;
            }
            string firmwareVersion = "";
            bool readFirmwareVerSucceeded = readDeviceFirmwareVersion(address, out firmwareVersion);
            // An empty version, whether from a failed read or an empty parse, shows the
            // undefined-version text.
            textDeviceFirmwareVersion.Text = firmwareVersion.Length > 0
                ? firmwareVersion : Properties.Resources.FirmwareVersionUndefined;
        }

        private string readDeviceModelNumber(int address) {
            // Address 0 gets an empty string without any exchange. The parse reads the shared
            // serialCommRxdBuf, so it must follow the exchange directly.
            if (address == 0) return "";
            byte[] readModelNumberCmd = selectedPump.readDeviceModelNumberCommand(address);
            bool readSucceeded = serialPortCommunicateWithRetry(readModelNumberCmd);
            readModelNumberCmd = null;
            return !readSucceeded ? "" : selectedPump.parseDeviceModelNumber(serialCommRxdBuf);
        }

        private string readDeviceSerialNumber(int address) {
            // Same pattern as the model read: empty string on address 0 or on a failed exchange.
            if (address == 0) return "";
            byte[] readSerialNumberCmd = selectedPump.readDeviceSerialNumberCommand(address);
            bool readSucceeded = serialPortCommunicateWithRetry(readSerialNumberCmd);
            readSerialNumberCmd = null;
            return !readSucceeded ? "" : selectedPump.parseDeviceSerialNumber(serialCommRxdBuf);
        }

        private string readDeviceHardwareVersion(int address) {
            // Same pattern as the model read: empty string on address 0 or on a failed exchange.
            if (address == 0) return "";
            byte[] readHardwareVerCmd = selectedPump.readDeviceHardwareVersionCommand(address);
            bool readSucceeded = serialPortCommunicateWithRetry(readHardwareVerCmd);
            readHardwareVerCmd = null;
            return !readSucceeded ? "" : selectedPump.parseDeviceHardwareVersion(serialCommRxdBuf);
        }

        private bool readDeviceFirmwareVersion(int address, out string version) {
            version = "";
            // Returns the exchange result. A successful read can still yield an empty version
            // string after parsing and trimming.
            if (address == 0) return false;
            byte[] readFirmwareVerCmd = selectedPump.readDeviceFirmwareVersionCommand(address);
            bool readSucceeded = serialPortCommunicateWithRetry(readFirmwareVerCmd);
            readFirmwareVerCmd = null;
            if (readSucceeded) {
                version = selectedPump.parseDeviceFirmwareVersion(serialCommRxdBuf);
                version = version.Trim();
            }
            return readSucceeded;
        }

        /// <summary>
        /// Assemble firmware programming command frame.
        /// </summary>
        private byte[] packageDownloadCodeFrame(bool dataPackage,
                byte[] sendBytes, int total, int current) {
            // Also records the frame kind in the isDataPackage field as a side effect. A data
            // frame is laid out as: head, two ID bytes, the data separator, current, '#',
            // remaining, '#', length, '#', data, CRC8, then an optional 0x0D. Each number is two
            // bytes with the low byte first.
            isDataPackage = dataPackage;
            UInt16 sendBytesLen = (UInt16)sendBytes.Length;
            int headBytesLen = dataPackage ? firmwareFlashBinCmd.Length : firmwareCheckIdCmd.Length;
            ///EOL = 0x0D
            int eolSize = Convert.ToInt32(firmwareCmdExtraEol);
            // For data frames the middle term must cover the separator and the nine header bytes
            // after the ID, plus the data and the CRC byte. For the ID check with eolSize 0, the
            // single byte holds the separator. With eolSize 1 it holds 0x0D, because the added
            // term is eolSize - 1 = 0.
            int downloadFwRequestLen = headBytesLen                    /// Command length
                + 2                            /// Model ID length  
                + (dataPackage ? (GDxxx_AUTO_TEST_DEF_TIME + sendBytesLen + 1) : 1)/// PID/Current + Total + Length + CheckSum 
                + (eolSize == 0 ? 0 : dataPackage ? eolSize : eolSize - 1);
            byte[] downloadFwRequestByte = new byte[downloadFwRequestLen];

            int index = 0;
            if (dataPackage) {
                for (int i = 0; i < headBytesLen; i++) {
                    downloadFwRequestByte[index++] = (byte)firmwareFlashBinCmd[i];
                }
            } else {
                for (int i = 0; i < headBytesLen; i++) {
                    downloadFwRequestByte[index++] = (byte)firmwareCheckIdCmd[i];
                }
            }
            // Low byte first: remainder, then quotient, by SERIAL_COMM_BUF_LEN.
            downloadFwRequestByte[index++] = (byte)(currentModelCode % SERIAL_COMM_BUF_LEN);///ID1
            downloadFwRequestByte[index++] = (byte)(currentModelCode / SERIAL_COMM_BUF_LEN);///ID2
            /// When receive EOL 0x0D means the previous whole data has been received by device,
            /// and shows this frame's end, otherwise add seperate char '#'.
            if (eolSize == 0 || dataPackage) {/// No 0x0D in previous firmware version at the end of command frame,
                // 0x23 marks a data frame and 0x24 an ID check. An ID check that ends with 0x0D
                // leaves this byte out.
                downloadFwRequestByte[index++] = dataPackage ? (byte)0x23 : (byte)0x24;
            }
            if (dataPackage) {
                downloadFwRequestByte[index++] = (byte)(current % SERIAL_COMM_BUF_LEN);///Current --- the bytes of PID frame filled with 0x00
                downloadFwRequestByte[index++] = (byte)(current / SERIAL_COMM_BUF_LEN);
                // Counts down to 0 at the last package, when current equals total.
                int remain = total - current;
                downloadFwRequestByte[index++] = 0x23; /// Seperate char '#' 35
                downloadFwRequestByte[index++] = (byte)(remain % SERIAL_COMM_BUF_LEN);///Total
                downloadFwRequestByte[index++] = (byte)(remain / SERIAL_COMM_BUF_LEN);
                downloadFwRequestByte[index++] = 0x23; /// Seperate char '#' 35
                downloadFwRequestByte[index++] = (byte)(sendBytesLen % SERIAL_COMM_BUF_LEN);///Valid bytes of the left data, following with seperate char '#'
                downloadFwRequestByte[index++] = (byte)(sendBytesLen / SERIAL_COMM_BUF_LEN);
                downloadFwRequestByte[index++] = 0x23; /// Seperate char '#' 35
                Buffer.BlockCopy(sendBytes, 0, downloadFwRequestByte, index, sendBytesLen);
                // The CRC8 covers only the data bytes and sits just before the EOL byte, or last
                // when there is none. index then jumps to the final position so that the EOL write
                // lands last.
                downloadFwRequestByte[downloadFwRequestLen - 1 - eolSize] = AppSettings.calculateCRC8(sendBytes, sendBytesLen);
                index = downloadFwRequestLen - 1;
            }
            /// Command end with 0x0D.
            if (eolSize > 0) {
                downloadFwRequestByte[index++] = 0x0d;
            }
            return downloadFwRequestByte;
        }

        private bool readDeviceConfig(int address, out string model, out string sn, out string hwVer, out string fwVer,
                bool singleRead = false) {
            // All outputs start empty, so a failed read or address 0 returns blank fields.
            model = "";
            sn = "";
            hwVer = "";
            fwVer = "";
            if (address == 0) return false;
            bool readConfigSucceeded = true;
            // Single-read mode parses all four fields from one reply. Otherwise each field is read
            // in turn, and the first failure skips the rest, leaving them empty.
            if (singleRead) {
                byte[] readConfigCmd = selectedPump.readDeviceConfigCommand(address);
                readConfigSucceeded = serialPortCommunicateWithRetry(readConfigCmd);
                readConfigCmd = null;
                if (readConfigSucceeded) {
                    readConfigSucceeded = selectedPump.parseDeviceConfig(serialCommRxdBuf, out model, out sn, out hwVer, out fwVer);
                }
            } else {
                byte[] readModelNumberCmd = selectedPump.readDeviceModelNumberCommand(address);
                readConfigSucceeded = serialPortCommunicateWithRetry(readModelNumberCmd);
                readModelNumberCmd = null;
                model = !readConfigSucceeded ? "" : selectedPump.parseDeviceModelNumber(serialCommRxdBuf);
                // One model name returned by the device, matched case-insensitively, is replaced
                // with a display name. Any other name passes through unchanged.
                model = string.Compare(model, "Neptune", true) == 0 ? "dPOFLEX PFU/PFS" : model;
                if (readConfigSucceeded) {
                    // When serial numbers are not configurable, the read is skipped but counts as
                    // success, and the hardware and firmware reads still follow.
                    if (!AppSettings.deviceConfig.serialNumberConfigurable) {
                        sn = "";
                    } else {
                        byte[] readSerialNumberCmd = selectedPump.readDeviceSerialNumberCommand(address);
                        readConfigSucceeded = serialPortCommunicateWithRetry(readSerialNumberCmd);
                        readSerialNumberCmd = null;
                        sn = !readConfigSucceeded ? "" : selectedPump.parseDeviceSerialNumber(serialCommRxdBuf);
                    }
                }
                if (readConfigSucceeded) {
                    byte[] readHardwareVerCmd = selectedPump.readDeviceHardwareVersionCommand(address);
                    readConfigSucceeded = serialPortCommunicateWithRetry(readHardwareVerCmd);
                    readHardwareVerCmd = null;
                    hwVer = !readConfigSucceeded ? "" : selectedPump.parseDeviceHardwareVersion(serialCommRxdBuf);
                }
                if (readConfigSucceeded) {
                    byte[] readFirmwareVerCmd = selectedPump.readDeviceFirmwareVersionCommand(address);
                    readConfigSucceeded = serialPortCommunicateWithRetry(readFirmwareVerCmd);
                    readFirmwareVerCmd = null;
                    fwVer = !readConfigSucceeded ? "" : selectedPump.parseDeviceFirmwareVersion(serialCommRxdBuf);
                    ///Show only 3 digits number version: issue at V3.4.0.0 
                    parseFirmwareBuildVersion(ref fwVer);
                }
            }
            // Carriage returns are stripped from the serial number in both read modes.
            sn = sn.Replace("\r", "");
            return readConfigSucceeded;
        }
        /// <summary>
        /// Show the firmware version as we-want: issue at V3.4.0.0 for dPOF
        /// </summary>
        private void parseFirmwareBuildVersion(ref string fwVer) {
            string[] verStrings = fwVer.Replace("\r", "").Trim().Split('.');
            if (verStrings.Length == 4) {
                if (int.Parse(verStrings[3]) == 0) {
                    fwVer = string.Format("{0}.{1}.{2}", verStrings[0], verStrings[1], verStrings[2]);
                }
            }
        }

        private void numDeviceAddr_Click(object sender, EventArgs e) {

        }

        private void updateDeviceConfigWidget(string model, string sn, string hwVer, string fwVer) {
            // Fills both the read panel and the system-test fields, so clearing here clears both.
            textSerialNumRead.Text = sn;
            textModelNumRead.Text = model;
            textHardwareVersionRead.Text = hwVer;
            textFirmwareVersionRead.Text = fwVer;
            txtSystemTestModelNum.Text = model;
            txtSystemTestSerialNum.Text = sn;
        }

        private void btnReadDeviceConfig_Click(object sender, EventArgs e) {
            bool readSucceeded = handleDeviceConfiguration();
            // Warns on any false result, including a closed port, where handleDeviceConfiguration
            // returns without any message.
            if (!readSucceeded) {
                MessageBoxEx.Show(this,
                    Properties.Resources.DeviceConfigReadFailed,
                    Properties.Resources.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        private bool handleDeviceConfiguration() {
            unfocusPressedButton();//Release highlight of the last pressed button.
            if (!serialPort.IsOpen) {
                return false;
            }
            // Clears the fields first, so a failed or refused read leaves nothing stale on screen.
            updateDeviceConfigWidget("", "", "", "");
            int address = AppSettings.deviceAddress;
            string model = "";
            string sn = "";
            string hwVer = "";
            string fwVer = "";
            bool isDeviceAddrZero = (address == 0);
            if (isDeviceAddrZero) {
                updateDeviceConfigWidget(model, sn, hwVer, fwVer);
                MessageBoxEx.Show(this, Properties.Resources.BroadcastingAndDeviceConfigNotRead, Properties.Resources.Information,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            appendBlankLineToHmiRunLogRecord();
            Invoke(this.updateHmiLogTextHandler, false, true, Properties.Resources.ReadDeviceConfiguration);
            // The read button stays disabled during the exchanges and is re-enabled after the log
            // entry.
            btnReadDeviceConfig.Enabled = false;
            bool readSucceeded = readDeviceConfig(address, out model, out sn, out hwVer, out fwVer,
                AppSettings.deviceConfig.devConfigSingleRead);
            if (!readSucceeded) {
                updateDeviceConfigWidget("", "", "", "");
                MessageBoxEx.Show(this,
                    Properties.Resources.DeviceConfigReadFailedWithNote,
                    Properties.Resources.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            } else {
                updateDeviceConfigWidget(model, sn, hwVer, fwVer);
            }
            string readResult = Properties.Resources.DeviceAddress + " " + address.ToString();
            string readResultString = readSucceeded ? Properties.Resources.DeviceConfigReadSucceeded : Properties.Resources.DeviceConfigReadFailed;
            string tipStr2 = string.Format("{0}, S/N: {1}, HW: {2}, FW: {3}.", model, sn, hwVer, fwVer);
            // Device details are appended to the log line only on success. On failure only the
            // result and the address are logged.
            string deviceConfigResultNoteStr = string.Format("{0}  {1} {2}. {3}",
                AppSettings.dateTimeString(true, true, true),
                readResultString,
                readResult,
                readSucceeded ? tipStr2 : "");
            Invoke(this.updateHmiLogTextHandler, false, false, deviceConfigResultNoteStr);
            btnReadDeviceConfig.Enabled = true;
            // The values are copied to selectedPump even after a failure, in which case they are
            // empty strings.
            selectedPump.mModelName = model.Trim();
            selectedPump.mSerialNumber = sn.Trim();
            selectedPump.mHardwareRevision = hwVer.Trim();
            selectedPump.mFirmwareRevision = fwVer.Trim();
            return readSucceeded;
        }

        private void btnSerialNumberSet_Click(object sender, EventArgs e) {
            unfocusPressedButton();
            string serialNumberStr = textSerialNumberSet.Text;
            // Checks run in order: no spaces, no special characters, exactly 12 characters, a
            // valid date, then a positive batch number. Each failure shows a message and stops.
            if (serialNumberStr.Contains(" ")) {
                MessageBoxEx.Show(this,
                    Properties.Resources.SpaceExistedInSerialNumber,
                    Properties.Resources.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }
            if (AppSettings.containSpecialCharacters(serialNumberStr)) {
                MessageBoxEx.Show(this,
                    Properties.Resources.SerialNumberContainsSpecialCharacter,
                    Properties.Resources.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }
            if (serialNumberStr.Length != 12) {
                MessageBoxEx.Show(this,
                    Properties.Resources.SerialNumberIsNot12Digits,
                    Properties.Resources.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }
            bool parsedSucceeded = false;
            // Characters 0 to 3, 4 to 5 and 6 to 7 form year, month and day. DateTime.TryParse
            // rejects impossible dates such as a month of 13.
            string dateStr = string.Format("{0}-{1}-{2} 00:00:00",
                serialNumberStr.Substring(0, 4),
                serialNumberStr.Substring(4, 2),
                serialNumberStr.Substring(6, 2));
            DateTime parsedDateTime;
            parsedSucceeded = DateTime.TryParse(dateStr, out parsedDateTime);
            if (!parsedSucceeded) {
                MessageBoxEx.Show(this,
                    Properties.Resources.InvalidDateInSerialNumber,
                    Properties.Resources.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }
            currentDateStr = serialNumberStr.Substring(0, 8);
            // The stored numbers for this date are loaded ahead of the existence check against
            // snListInDefinedDate below.
            loadSerialNumberFromDatabase(currentDateStr);
            string batchNumberStr = serialNumberStr.Substring(8, 4);
            int batchNumber = 0;
            // A non-numeric or zero batch is rejected, and the box is refilled with a suggested
            // batch padded to four digits; for example, 7 becomes "0007".
            if (!int.TryParse(batchNumberStr, out batchNumber) || batchNumber <= 0) {
                MessageBoxEx.Show(this,
                    Properties.Resources.InvalidBatchNumInSerialNumber,
                    Properties.Resources.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                int number = getNextValidBatchNumber(batchNumber);
                textSerialNumberSet.Text = string.Format("{0}{1}", currentDateStr, number.ToString("0000"));
                return;
            }
            // A batch already stored for the date asks for confirmation. No replaces the box with
            // the next suggestion and stops; Yes writes it anyway.
            bool snValid = snListInDefinedDate.Exists(item => item == batchNumber);
            if (snValid) {
                string warningPrompt = Properties.Resources.SerialNumberExistedInDatabase;
                DialogResult result = MessageBoxEx.Show(warningPrompt, Properties.Resources.Warning,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result != DialogResult.Yes) {
                    int number = getNextValidBatchNumber(batchNumber);
                    textSerialNumberSet.Text = string.Format("{0}{1}", currentDateStr, number.ToString("0000"));
                    return;
                }
            }
            if (!serialPort.IsOpen) {
                MessageBoxEx.Show(this,
                    Properties.Resources.OpenCommPortFirst,
                    Properties.Resources.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            appendBlankLineToHmiRunLogRecord();
            Invoke(this.updateHmiLogTextHandler, false, true, Properties.Resources.SetSerialNumber);
            int deviceAddress = AppSettings.deviceAddress;
            // The password step must succeed before the serial number is written. Communication is
            // disabled afterwards in either case.
            bool serialNumberSucceeded = handleDeviceConfigPassword(deviceAddress);
            if (serialNumberSucceeded) {
                byte[] setSerialNumberCmd = selectedPump.setDeviceSerialNumberCommand(deviceAddress, serialNumberStr);
                serialNumberSucceeded = serialPortCommunicateWithRetry(setSerialNumberCmd);
                setSerialNumberCmd = null;
            }
            handleSerialCommDisable(deviceAddress);
            string resultStr = serialNumberSucceeded ? Properties.Resources.SerialNumberSetSucceeded : Properties.Resources.SerialNumberSetFailed;
            string resultNoteStr = string.Format("{0}  {1}  {2} {3}. {4}",
                    AppSettings.dateTimeString(true, true, true),
                    resultStr,
                    Properties.Resources.SerialNumber,
                    serialNumberStr,
                    Properties.Resources.DeviceAddress + " " + deviceAddress.ToString()
                );
            Invoke(this.updateHmiLogTextHandler, false, false, resultNoteStr);
            if (!serialNumberSucceeded) {
                string tipStr = resultStr + strLineEnd + Properties.Resources.CheckCommAndDeviceAddress;
                MessageBoxEx.Show(this, tipStr, Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                updateDeviceConfigWidget("", "", "", "");
            } else {
                if (!snValid) {
                    // New numbers only are saved, and the list is reloaded so the next suggestion
                    // skips them. The box still holds the number just written.
                    saveSerialNumberToDatabase(currentDateStr, textSerialNumberSet.Text);
                    loadSerialNumberFromDatabase(currentDateStr);
                }
                MessageBoxEx.Show(this, resultStr, Properties.Resources.Information,
                                    MessageBoxButtons.OK, MessageBoxIcon.None);
                // The box advances to the next suggested batch for the same date, and the device
                // configuration is then reread to show the written value.
                int number = getNextValidBatchNumber(batchNumber);
                textSerialNumberSet.Text = string.Format("{0}{1}", serialNumberStr.Substring(0, 8), number.ToString("0000"));
                serialNumberSucceeded = handleDeviceConfiguration();
                if (!serialNumberSucceeded) {
                    MessageBoxEx.Show(this,
                                Properties.Resources.DeviceConfigReadFailed,
                                Properties.Resources.Information,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                }
            }
        }
    }
}
