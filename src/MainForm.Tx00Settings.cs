/*
 * Turns the Tx00 settings tab of the main form into device commands. Each Set handler reads values
 * from its widgets and asks selectedPump to build a command byte array for
 * AppSettings.deviceAddress. It sends the array through serialPortCommunicateWithRetry, passing
 * true and 3. On failure it shows a warning; on success it re-reads the Tx00 system configuration
 * so the widgets reflect the device. Some handlers first pass handleDeviceConfigPassword, and the
 * two-button toggles only change selectedPump.mSystemConfig until their matching Set button sends
 * the cached value.
 */
namespace TorsaZa {
    using iTextSharp.text.pdf;
    using TorsaZa.Properties;
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO.Ports;
    using System.Windows.Forms;

    public partial class MainForm : Form {
        private void btnTx00ExtStartStopSignalSet_Click(object sender, EventArgs e) {
            // The combo box SelectedIndex values are passed straight to the command builder as the
            // mode, enable and power-on settings, so the item order in each combo box must match
            // what the builder expects; with no selection WinForms reports -1, and that value is
            // passed on unchanged.
            byte[] cmd = selectedPump.setExternalStartStopSignalConfigCommand(AppSettings.deviceAddress, comboBoxTx00ExtStartStopSigMode.SelectedIndex, comboBoxTx00ExtStartStopSigEnable.SelectedIndex, comboBoxTx00ExtStartStopSigPoweronActive.SelectedIndex);
            // When the exchange reports false, only a warning is shown and the widgets keep what
            // the user chose. On success the configuration is read back, so the widgets show what
            // the device now holds rather than the user's selection.
            bool res = serialPortCommunicateWithRetry(cmd, true, 3);
            cmd = null;
            if (!res) {
                MessageBoxEx.Show(this, Resources.Tx00ExternalStartStopSignalSetFailed, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            } else {
                readTx00SystemConfigAndUpdateWidgets();
            }
        }

        private void btnTx00ExtRunDirectionSignalSet_Click(object sender, EventArgs e) {
            // Only the mode index is sent for the run direction signal, in the same
            // order-dependent way as the start/stop combo boxes above.
            byte[] cmd = selectedPump.setExternalRunDirectionSignalConfigCommand(AppSettings.deviceAddress, comboBoxTx00ExtRunDirSigMode.SelectedIndex);
            bool res = serialPortCommunicateWithRetry(cmd, true, 3);
            cmd = null;
            if (!res) {
                MessageBoxEx.Show(this, Resources.Tx00ExternalDirectionSetFailed, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            } else {
                readTx00SystemConfigAndUpdateWidgets();
            }
        }

        private void btnTx00WorkingCurrentPctSet_Click(object sender, EventArgs e) {
            // The password step runs before any value is read or sent; if it returns false the
            // handler stops and nothing is transmitted.
            bool res = handleDeviceConfigPassword(AppSettings.deviceAddress);
            if (!res) {
                MessageBoxEx.Show(this, Resources.Tx00WorkingCurrentSetFailed, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int tmp = 0;
            // NumericUpDown.Value is a decimal, so its string must look like a whole number for
            // Int32.TryParse to succeed. For example, 80 gives "80" and parses to 80, while 80.5
            // gives "80.5" and fails, which sends the user to the reset branch below.
            if (!Int32.TryParse(numTx00WorkingCurrentPct.Value.ToString(), out tmp)) {
                // The control is put back to the last cached workingCurrentPct from mSystemConfig,
                // so the field never keeps a value that could not be sent.
                numTx00WorkingCurrentPct.Value = Convert.ToDecimal(selectedPump.mSystemConfig.workingCurrentPct);
                MessageBoxEx.Show(this, Resources.Tx00WorkingCurrentFormatError, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only parsed, whole values reach the builder; any range check on the percentage is
            // left to setWorkingCurrentPercentageConfigCommand, since none is done here.
            byte[] cmd = selectedPump.setWorkingCurrentPercentageConfigCommand(AppSettings.deviceAddress, tmp);
            res = serialPortCommunicateWithRetry(cmd, true, 3);
            cmd = null;
            if (!res) {
                MessageBoxEx.Show(this, Resources.Tx00WorkingCurrentSetFailed, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            } else {
                readTx00SystemConfigAndUpdateWidgets();
            }
        }

        private void btnTx00AccelRateSet_Click(object sender, EventArgs e) {
            int tmp = 0;
            // Same whole-number check as the working current field. On failure the field reverts
            // to the cached acceleration rate from speedProfile, and no command is built.
            if (!Int32.TryParse(numTx00AccelRate.Value.ToString(), out tmp)) {
                numTx00AccelRate.Value = Convert.ToDecimal(selectedPump.mSystemConfig.speedProfile.accelerationRate);
                MessageBoxEx.Show(this, Resources.Tx00AccelerationRateFormatError, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Unlike the working current handler, no password step runs before the speed profile
            // values are sent.
            byte[] cmd = selectedPump.setSpeedProfileAccelRateCommand(AppSettings.deviceAddress, tmp);
            bool res = serialPortCommunicateWithRetry(cmd, true, 3);
            cmd = null;
            if (!res) {
                MessageBoxEx.Show(this, Resources.Tx00SpeedProfileAccelRateSetFailed, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            } else {
                readTx00SystemConfigAndUpdateWidgets();
            }
        }

        private void btnTx00DecelRateSet_Click(object sender, EventArgs e) {
            int tmp = 0;
            // On a parse failure the field reverts to the cached deceleration rate, mirroring the
            // acceleration handler.
            if (!Int32.TryParse(numTx00DecelRate.Value.ToString(), out tmp)) {
                numTx00DecelRate.Value = Convert.ToDecimal(selectedPump.mSystemConfig.speedProfile.decelerationRate);
                MessageBoxEx.Show(this, Resources.Tx00DecelerationRateFormatError, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            byte[] cmd = selectedPump.setSpeedProfileDecelRateCommand(AppSettings.deviceAddress, tmp);
            bool res = serialPortCommunicateWithRetry(cmd, true, 3);
            cmd = null;
            if (!res) {
                MessageBoxEx.Show(this, Resources.Tx00SpeedProfileDecelRateSetFailed, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            } else {
                readTx00SystemConfigAndUpdateWidgets();
            }
        }

        private void btnTx00StartSpeedSet_Click(object sender, EventArgs e) {
            int tmp = 0;
            // On a parse failure the field reverts to the cached start speed; nothing is sent in
            // that case.
            if (!Int32.TryParse(numTx00StartSpeed.Value.ToString(), out tmp)) {
                numTx00StartSpeed.Value = Convert.ToDecimal(selectedPump.mSystemConfig.speedProfile.startSpeed);
                MessageBoxEx.Show(this, Resources.Tx00StartSpeedFormatError, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            byte[] cmd = selectedPump.setSpeedProfileStartSpeedCommand(AppSettings.deviceAddress, tmp);
            bool res = serialPortCommunicateWithRetry(cmd, true, 3);
            cmd = null;
            if (!res) {
                MessageBoxEx.Show(this, Resources.Tx00SpeedProfileStartSpeedSetFailed, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            } else {
                readTx00SystemConfigAndUpdateWidgets();
            }
        }

        private void btnTx00EndSpeedSet_Click(object sender, EventArgs e) {
            int tmp = 0;
            // On a parse failure the field reverts to the cached end speed, following the same
            // pattern as the other speed profile fields.
            if (!Int32.TryParse(numTx00EndSpeed.Value.ToString(), out tmp)) {
                numTx00EndSpeed.Value = Convert.ToDecimal(selectedPump.mSystemConfig.speedProfile.endSpeed);
                MessageBoxEx.Show(this, Resources.Tx00EndSpeedFormatError, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            byte[] cmd = selectedPump.setSpeedProfileEndSpeedCommand(AppSettings.deviceAddress, tmp);
            bool res = serialPortCommunicateWithRetry(cmd, true, 3);
            cmd = null;
            if (!res) {
                MessageBoxEx.Show(this, Resources.Tx00SpeedProfileEndSpeedSetFailed, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            } else {
                readTx00SystemConfigAndUpdateWidgets();
            }
        }

        private void btnTx00MaxSpeedRangeSet_Click(object sender, EventArgs e) {
            // The lower and upper limits are parsed as doubles. This handler has no try block, so
            // an exception from parsing, building or the serial exchange is not caught here,
            // unlike the input range handlers below.
            double tmp0 = Double.Parse(numTx00MaxSpeedLowerLimit.Value.ToString());
            double tmp1 = Double.Parse(numTx00MaxSpeedUpperLimit.Value.ToString());
            byte[] cmd = selectedPump.setExternalControlMaxSpeedRangeCommand(AppSettings.deviceAddress, tmp0, tmp1);
            // A null array from the builder means it rejected the pair of limits; a warning is
            // shown and nothing is sent.
            if (cmd == null) {
                MessageBoxEx.Show(this, Resources.Tx00MaxSpeedRangeConfigError, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            bool res = serialPortCommunicateWithRetry(cmd, true, 3);
            cmd = null;
            if (!res) {
                MessageBoxEx.Show(this, Resources.Tx00SpeedProfileEndSpeedSetFailed, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            } else {
                readTx00SystemConfigAndUpdateWidgets();
            }
        }

        private void btnTx00Ext5VInputRangeSet_Click(object sender, EventArgs e) {
            // All steps sit in one try block. Any exception from parsing, command building or the
            // serial exchange is written to the error log with a 0-5V prefix and the handler
            // returns without a message box.
            try {
                double tmp0 = Double.Parse(numTx00Ext5VInputLowerLimit.Value.ToString());
                double tmp1 = Double.Parse(numTx00Ext5VInputUpperLimit.Value.ToString());
                byte[] cmd = selectedPump.setExternalVin0to5VRangeCommand(AppSettings.deviceAddress, tmp0, tmp1);
                // A null array means the 0-5V limits were refused by the builder, so the user is
                // warned and no command is sent.
                if (cmd == null) {
                    MessageBoxEx.Show(this, Resources.Tx00Vin0to5VInputConfigError, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                bool res = serialPortCommunicateWithRetry(cmd, true, 3);
                cmd = null;
                if (!res) {
                    MessageBoxEx.Show(this, Resources.Tx00Vin0to5VInputSetFailed, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                } else {
                    readTx00SystemConfigAndUpdateWidgets();
                }
            } catch (Exception ex) {
                AppSettings.writeErrorLogToFile("Warning: Tx00 0-5V input setting error:" + ex.Message);
                return;
            }
        }

        private void btnTx00Ext10VInputRangeSet_Click(object sender, EventArgs e) {
            try {
                // The same null-check-then-send flow as the 0-5V handler, using the 0-10V builder,
                // messages and log prefix.
                double tmp0 = Double.Parse(numTx00Ext10VInputLowerLimit.Value.ToString());
                double tmp1 = Double.Parse(numTx00Ext10VInputUpperLimit.Value.ToString());
                byte[] cmd = selectedPump.setExternalVin0to10VRangeCommand(AppSettings.deviceAddress, tmp0, tmp1);
                if (cmd == null) {
                    MessageBoxEx.Show(this, Resources.Tx00Vin0to10VInputConfigError, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                bool res = serialPortCommunicateWithRetry(cmd, true, 3);
                cmd = null;
                if (!res) {
                    MessageBoxEx.Show(this, Resources.Tx00Vin0to10VInputSetFailed, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                } else {
                    readTx00SystemConfigAndUpdateWidgets();
                }
            } catch (Exception ex) {
                AppSettings.writeErrorLogToFile("Warning: Tx00 0-10V input setting error:" + ex.Message);
                return;
            }
        }

        private void btnTx00Ext20mAInputSet_Click(object sender, EventArgs e) {
            try {
                // The same flow again, with the 4-20mA builder; exceptions are logged under a
                // 4-20mA prefix.
                double tmp0 = Double.Parse(numTx00Ext20mAInputLowerLimit.Value.ToString());
                double tmp1 = Double.Parse(numTx00Ext20mAInputUpperLimit.Value.ToString());
                byte[] cmd = selectedPump.setExternalIin4to20mARangeCommand(AppSettings.deviceAddress, tmp0, tmp1);
                if (cmd == null) {
                    MessageBoxEx.Show(this, Resources.Tx00Iin4to20mAInputConfigError, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                bool res = serialPortCommunicateWithRetry(cmd, true, 3);
                cmd = null;
                if (!res) {
                    MessageBoxEx.Show(this, Resources.Tx00Iin4to20mAInputSetFailed, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                } else {
                    readTx00SystemConfigAndUpdateWidgets();
                }
            } catch (Exception ex) {
                AppSettings.writeErrorLogToFile("Warning: Tx00 4-20mA input setting error:" + ex.Message);
                return;
            }
        }

        private void btnTx00Ext10KHzInputSet_Click(object sender, EventArgs e) {
            try {
                // Int32.Parse is used here instead of Double.Parse, so a fractional limit such as
                // 2.5 throws a FormatException. The catch below logs it and nothing is sent.
                int tmp0 = Int32.Parse(numTx00Ext10KHzInputLowerLimit.Value.ToString());
                int tmp1 = Int32.Parse(numTx00Ext10KHzInputUpperLimit.Value.ToString());
                byte[] cmd = selectedPump.setExternalFin0to10KHzRangeCommand(AppSettings.deviceAddress, tmp0, tmp1);
                if (cmd == null) {
                    MessageBoxEx.Show(this, Resources.Tx00Fin0to10KHzInputConfigError, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                bool res = serialPortCommunicateWithRetry(cmd, true, 3);
                cmd = null;
                if (!res) {
                    MessageBoxEx.Show(this, Resources.Tx00Fin0to10KHzInputSetFailed, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                } else {
                    readTx00SystemConfigAndUpdateWidgets();
                }
            } catch (Exception ex) {
                AppSettings.writeErrorLogToFile("Warning: Tx00 0-10KHz input setting error:" + ex.Message);
                return;
            }
        }

        private void btnTx00PowerOnStateRecoverySet_Click(object sender, EventArgs e) {
            // A password step guards this setting; if it fails, the handler returns before the
            // cached value is read.
            bool res = handleDeviceConfigPassword(AppSettings.deviceAddress);
            if (!res) {
                MessageBoxEx.Show(this, Resources.Tx00WorkingCurrentSetFailed, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The cached integer maps to a flag, 0 to false and any other value to true. That
            // value is set by the two power-on buttons below or by the last configuration read.
            bool enable = (selectedPump.mSystemConfig.poweronRunStateRecovery == 0) ? false : true;
            byte[] cmd = selectedPump.setPoweronRunStateRecoveryConfigCommand(AppSettings.deviceAddress, enable);
            // If this exchange fails, the cached poweronRunStateRecovery keeps the user's choice
            // even though the device was not changed, until the next configuration read replaces
            // it.
            res = serialPortCommunicateWithRetry(cmd, true, 3);
            cmd = null;
            if (!res) {
                MessageBoxEx.Show(this, Resources.Tx00PowerOnStateRecoverySetFailed, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            } else {
                readTx00SystemConfigAndUpdateWidgets();
            }
        }

        private void btnTx00RunParamSaveSet_Click(object sender, EventArgs e) {
            // Same password guard as the power-on recovery setting; nothing is sent unless it
            // returns true.
            bool res = handleDeviceConfigPassword(AppSettings.deviceAddress);
            if (!res) {
                MessageBoxEx.Show(this, Resources.Tx00WorkingCurrentSetFailed, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The flag sent is whatever the save and not-save buttons last cached in
            // mSystemConfig, or the value from the last read.
            bool enable = selectedPump.mSystemConfig.runParamStorage;
            byte[] cmd = selectedPump.setRunParameterStorageConfigCommand(AppSettings.deviceAddress, enable);
            res = serialPortCommunicateWithRetry(cmd, true, 3);
            cmd = null;
            if (!res) {
                MessageBoxEx.Show(this, Resources.Tx00RunParameterSavingSetFailed, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            } else {
                readTx00SystemConfigAndUpdateWidgets();
            }
        }

        /// <summary>
        /// Only the cached value and the button highlight change here; the device is not contacted
        /// until the matching Set button is clicked.
        /// </summary>
        private void btnTx00PowerOnStopState_Click(object sender, EventArgs e) {
            selectedPump.mSystemConfig.poweronRunStateRecovery = 0;
            updateTx00PoweronRecoveryWidget();
        }

        private void btnTx00PowerOnRecovery_Click(object sender, EventArgs e) {
            // A value of 1 selects recovery; the Set handler above turns it into true when it
            // builds the command.
            selectedPump.mSystemConfig.poweronRunStateRecovery = 1;
            updateTx00PoweronRecoveryWidget();
        }

        /// <summary>
        /// The button whose state matches the cached value is drawn DodgerBlue and the other
        /// transparent. A value other than 0 or 1, for example 2 from a read, leaves both buttons
        /// transparent.
        /// </summary>
        private void updateTx00PoweronRecoveryWidget() {
            int poweronRunState = selectedPump.mSystemConfig.poweronRunStateRecovery;
            btnTx00PowerOnStopState.BackColor = ((poweronRunState == 0) ? Color.DodgerBlue : Color.Transparent);
            btnTx00PowerOnRecovery.BackColor = ((poweronRunState == 1) ? Color.DodgerBlue : Color.Transparent);
        }

        private void btnTx00RunParamSave_Click(object sender, EventArgs e) {
            // Caches the choice only; btnTx00RunParamSaveSet_Click is what sends it to the device.
            selectedPump.mSystemConfig.runParamStorage = true;
            updateTx00RunParameterStorageWidget();
        }

        private void btnTx00RunParamNotSave_Click(object sender, EventArgs e) {
            selectedPump.mSystemConfig.runParamStorage = false;
            updateTx00RunParameterStorageWidget();
        }

        /// <summary>
        /// Because the cached value is a bool, exactly one of the two buttons is highlighted at any
        /// time.
        /// </summary>
        private void updateTx00RunParameterStorageWidget() {
            bool runParamStorage = selectedPump.mSystemConfig.runParamStorage;
            btnTx00RunParamSave.BackColor = ((runParamStorage == true) ? Color.DodgerBlue : Color.Transparent);
            btnTx00RunParamNotSave.BackColor = ((runParamStorage == false) ? Color.DodgerBlue : Color.Transparent);
        }

        /// <summary>
        /// Refreshes the tab from the device on demand, using the same read that the Set handlers
        /// call after a successful exchange.
        /// </summary>
        private void btnTx00ReadSystemConfig_Click(object sender, EventArgs e) {
            readTx00SystemConfigAndUpdateWidgets();
        }

        /// <summary>
        /// The components container is disposed only when disposing is true, that is, when called
        /// from Dispose() rather than from a finalizer. The base form then releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if ((disposing && (components != null))) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
