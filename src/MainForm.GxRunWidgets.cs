/*
 * Drives the run-mode widgets on the main form. They choose a run mode and a velocity control
 * type, send that choice to the pump over the serial port, read back the recipe for that mode and
 * copy it into the matching tab's inputs. Most command handlers follow one pattern: check the
 * port, write a line to the HMI log, build a frame with selectedPump, send it with
 * serialPortCommunicateWithRetry and a retry count of 3, then refresh widgets or show a warning.
 * AppSettings.mRunMode and AppSettings.mVelCtrlType hold the shared state, and they must be set
 * before updateGxRunParameterWidgets runs, because that method sends both values to the pump. A
 * successful on-the-fly speed or flow-rate change starts timerRunPeriodTask, so the run state is
 * read back on its next tick. The Validating handlers at the end trim or restore what users type
 * into the numeric boxes.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Concurrent;
using System.Data.SQLite;

namespace TorsaZa
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Timer tick that reads the pump's run state and re-enables the start button. The timer
        /// keeps running only while runPeriodTaskEnable is set, so with that flag cleared, each
        /// Start() from the on-the-fly handlers gives exactly one refresh.
        /// </summary>
        private void timerRunPeriodTask_Tick(object sender, EventArgs e)
        {
            // A closed port returns before the stop check below, so the timer keeps ticking and
            // returning here until the port is open.
            if (!comPortOpened)
                return;

            readGxSeriesRunInfoAndUpdateUi(2, false);
            btnGxRunStart.Enabled = true;
            if (!runPeriodTaskEnable)
            {
                timerRunPeriodTask.Stop();
            }
        }

        /*--------------------------------------------------------------------------
        **--> GX series widget callback function
        **--------------------------------------------------------------------------
        */ 
        private void tabControlGxSeriesRunMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // currentGxSeriesRunMode holds the last tab index that was handled; when it matches
            // the current index, nothing is sent to the pump again.
            if (currentGxSeriesRunMode == tabControlGxSeriesRunMode.SelectedIndex)
                return;

            int selectIndex = tabControlGxSeriesRunMode.SelectedIndex;
            // Index 0 is always Continuous. When the timed tab has been taken off the control (its
            // Parent is null), the quantitative tab moves to index 1, so any nonzero index means
            // Quantitative. With all tabs present, 1 is Timed and anything else is Quantitative.
            if (0 == selectIndex) {
                AppSettings.mRunMode = AppSettings.RunMode.Continuous;
            } else if (tabGxTimedMode.Parent == null) { // tabGxTimedMode hidden
                AppSettings.mRunMode = AppSettings.RunMode.Quantitative;
            } else {
                AppSettings.mRunMode = (1 == selectIndex) ? AppSettings.RunMode.Timed : AppSettings.RunMode.Quantitative;
            }
            
            // The order below matters: the mode is stored first, then the button colors, direction
            // and on-the-fly widgets are refreshed, and last updateGxRunParameterWidgets sends the
            // stored mode to the pump.
            currentGxSeriesRunMode = tabControlGxSeriesRunMode.SelectedIndex;
            updateGxRunControlWidget();

            updateGxRunParamDirectionWidgets();
            updateGxOnTheFlyControlWidgets();
            updateGxRunParameterWidgets();
        }

        /// <summary>
        /// Recolors the speed and flow-rate buttons, and enables the matching inputs, on both the
        /// continuous and the timed tab from the one stored velocity type.
        /// </summary>
        private void updateGxRunControlWidget()
        {
            updateGxContinuousModeVecolityButtonBackgroundColor(AppSettings.mVelCtrlType);
            updateGxTimedModeVecolityButtonBackgroundColor(AppSettings.mVelCtrlType);
        }

        /// <summary>
        /// Each of the three tabs keeps its own direction field, and each pair of buttons is
        /// colored from its own field. DodgerBlue marks the chosen direction and the other button
        /// goes transparent; any value other than Clockwise lights the CCW button.
        /// </summary>
        private void updateGxRunParamDirectionWidgets()
        {
            bool isClockwise = (gxContModeRunDir == BasePump.RunDirection.Clockwise);
            btnContModeRunDirCW.BackColor = isClockwise ? System.Drawing.Color.DodgerBlue : System.Drawing.Color.Transparent;
            btnContModeRunDirCCW.BackColor = isClockwise ? System.Drawing.Color.Transparent : System.Drawing.Color.DodgerBlue;

            isClockwise = (gxTimedModeRunDir == BasePump.RunDirection.Clockwise);
            btnTimedModeRunDirCW.BackColor = isClockwise ? System.Drawing.Color.DodgerBlue : System.Drawing.Color.Transparent;
            btnTimedModeRunDirCCW.BackColor = isClockwise ? System.Drawing.Color.Transparent : System.Drawing.Color.DodgerBlue;

            isClockwise = (gxQuantModeRunDir == BasePump.RunDirection.Clockwise);
            btnQuantModeRunDirCW.BackColor = isClockwise ? System.Drawing.Color.DodgerBlue : System.Drawing.Color.Transparent;
            btnQuantModeRunDirCCW.BackColor = isClockwise ? System.Drawing.Color.Transparent : System.Drawing.Color.DodgerBlue;
        }

        /// <summary>
        /// Sends the current run mode and velocity type to the pump, then reads back that mode's
        /// recipe and fills the widgets. Each step runs only when the one before it succeeded. A
        /// failure at any step stops quietly, leaving the widgets as they were and showing no
        /// message box. Nothing is sent while the port is closed.
        /// </summary>
        private void updateGxRunParameterWidgets()
        {
            if (!comPortOpened)
                return;

            appendBlankLineToHmiRunLogRecord();
            this.Invoke(updateHmiLogTextHandler, false, true, TorsaZa.Properties.Resources.UpdateRunModeAndReadRunParameters);
            commDataVisibleInHmiLog = false;
            commDataVisibleInHmiLog = true; // for showing current communication details
            // setRunMode carries both enums as ints, so AppSettings.mRunMode and mVelCtrlType must
            // already hold the new choice when this line runs.
            byte[] selectRunModeCmdFrame = selectedPump.setRunMode(AppSettings.deviceAddress, (int)AppSettings.mRunMode, (int)AppSettings.mVelCtrlType);
            bool isCommSuccessful = serialPortCommunicateWithRetry(selectRunModeCmdFrame, true, 3);
            selectRunModeCmdFrame = null;

            if (isCommSuccessful)
            {
                selectRunModeCmdFrame = selectedPump.readRecipeCommand(AppSettings.deviceAddress, AppSettings.deviceConfig.modelName, (int)AppSettings.mRunMode, (int)AppSettings.mVelCtrlType);
                isCommSuccessful = serialPortCommunicateWithRetry(selectRunModeCmdFrame, true, 3);
                selectRunModeCmdFrame = null;

                if (isCommSuccessful)
                {
                    // Parses the receive buffer left by the read request just sent and fills
                    // selectedPump.mRecipeParam in place; numQuantModeSchemeNum_Leave later falls
                    // back on the recipeId stored here.
                    isCommSuccessful = selectedPump.parseRecipeCommand(serialCommRxdBuf, AppSettings.deviceConfig.modelName, ref selectedPump.mRecipeParam);
                    if (isCommSuccessful)
                    {
                        updateGxRecipeParameterWidgets(ref selectedPump.mRecipeParam);
                        // After the recipe is shown, the run state is read as well, so the status
                        // widgets match the newly selected mode.
                        readGxSeriesRunInfoAndUpdateUi(2, false);
                    }
                }
            }
            commDataVisibleInHmiLog = true;
        }

        /// <summary>
        /// Picks how many decimal places a numeric box shows for a value. It tests whether the
        /// value is whole as it is, then after multiplying by 10, then after multiplying by
        /// minRunSpeedDivisor, and returns 3 if none of these is whole. For example, 12 gives 0,
        /// and 2.5 gives 1 because 25 is whole. How close to whole counts is decided by
        /// AppSettings.isInteger.
        /// </summary>
        private int getValueDecimalPosition(double value)
        {
            if (AppSettings.isInteger(value))
                return 0;
            else if (AppSettings.isInteger(value*10.0))
                return 1;
            else if (AppSettings.isInteger(value * minRunSpeedDivisor))
                return 2;
            else
                return 3;
        }

        /// <summary>
        /// Copies a parsed recipe into the widgets of the current run mode's tab only; the other
        /// tabs are left as they are. Any exception is caught and logged as a warning, such as a
        /// value outside a NumericUpDown's Minimum to Maximum range or a combo index out of range.
        /// Widgets set before the failing line keep their new values, and the rest keep their old
        /// ones.
        /// </summary>
        private void updateGxRecipeParameterWidgets(ref BasePump.RecipeParameter parameter)
        {
            try
            {
                // A register value equal to the pump's clockwise register value maps to direction
                // 0, and any other value maps to 1. That int is what the update...RunDirection
                // helpers receive below.
                BasePump.RunDirection runDir = (BasePump.RunDirection)(((int)parameter.runDirection == selectedPump.mModbusRegValueDirCW) ? 0 : 1);
                if (AppSettings.mRunMode == AppSettings.RunMode.Continuous) 
                {
                    // Combo indexes are register values minus a fixed offset from
                    // GxSeriesSettings, so a register value of offset+2 selects the third entry. A
                    // value one below the offset gives -1, which clears the selection; lower
                    // values throw and land in the catch.
                    comboBoxContModePumpHead.SelectedIndex = (int)parameter.pumpHeadType - GxSeriesSettings.mPumpHeadModbusRegValOffset;
                    comboBoxContModeTubing.SelectedIndex = (int)parameter.tubingType - GxSeriesSettings.mTubingModbusRegValOffset;

                    if (AppSettings.mVelCtrlType == AppSettings.VelocityType.FlowRate) {
                        // Flow rate value, unit
                        numContModeFlowRateValue.DecimalPlaces = getValueDecimalPosition(parameter.flowRateValue);
                        // DecimalPlaces is set on the line before Value, so the box can show the
                        // new value's fractional digits instead of the precision left from an
                        // earlier value.
                        numContModeFlowRateValue.Value = Convert.ToDecimal(parameter.flowRateValue);
                        comboBoxContModeFlowRateUnit.SelectedIndex = AppSettings.getFlowRateUnitComboBoxIndex(parameter.flowRateUnit);
                    } else {
                        // Speed value, unit
                        numContModeRunSpeedValue.DecimalPlaces = getValueDecimalPosition(parameter.runSpeedValue);
                        // Speed values get the same treatment as flow rate. Only the branch for
                        // the current control type runs, so the other velocity box keeps whatever
                        // it held before.
                        numContModeRunSpeedValue.Value = Convert.ToDecimal(parameter.runSpeedValue);
                        comboBoxContModeRunSpeedUnit.SelectedIndex = AppSettings.getSpeedUnitComboBoxIndex(parameter.runSpeedUnit);
                    }

                    // The antidrip angle is not passed through getValueDecimalPosition, so it is
                    // shown with the DecimalPlaces the box already has.
                    numContModeAntidripAngleValue.Value = Convert.ToDecimal(parameter.antidripAngle);

                    updateContModeRunDirection((int)runDir);
                } else if (AppSettings.mRunMode == AppSettings.RunMode.Timed) {
                    // The timed branch fills the same head, tubing and velocity inputs as
                    // continuous mode, plus the run time, interval, cycles and angle inputs.
                    comboBoxTimedModePumpHead.SelectedIndex = (int)parameter.pumpHeadType - GxSeriesSettings.mPumpHeadModbusRegValOffset;
                    comboBoxTimedModeTubing.SelectedIndex = (int)parameter.tubingType - GxSeriesSettings.mTubingModbusRegValOffset;

                    if (AppSettings.mVelCtrlType == AppSettings.VelocityType.FlowRate) {
                        numTimedModeFlowRateValue.DecimalPlaces = getValueDecimalPosition(parameter.flowRateValue);
                        numTimedModeFlowRateValue.Value = Convert.ToDecimal(parameter.flowRateValue);
                        comboBoxTimedModeFlowRateUnit.SelectedIndex = AppSettings.getFlowRateUnitComboBoxIndex(parameter.flowRateUnit);
                    } else {
                        numTimedModeRunSpeedValue.DecimalPlaces = getValueDecimalPosition(parameter.runSpeedValue);
                        numTimedModeRunSpeedValue.Value = Convert.ToDecimal(parameter.runSpeedValue);
                        comboBoxTimedModeRunSpeedUnit.SelectedIndex = AppSettings.getSpeedUnitComboBoxIndex(parameter.runSpeedUnit);
                    }

                    // Run time and interval each get their own decimal places and unit index, and
                    // both use the run-time unit mapping.
                    numTimedModeRunTimeValue.DecimalPlaces = getValueDecimalPosition(parameter.runTimeValue);
                    numTimedModeRunTimeValue.Value = Convert.ToDecimal(parameter.runTimeValue);
                    comboBoxTimedModeRunTimeUnit.SelectedIndex = AppSettings.getRunTimeUnitComboBoxIndex(parameter.runTimeUnit);

                    numTimedModeIntervalTimeValue.DecimalPlaces = getValueDecimalPosition(parameter.intervalTimeValue);
                    numTimedModeIntervalTimeValue.Value = Convert.ToDecimal(parameter.intervalTimeValue);
                    comboBoxTimedModeIntervalTimeUnit.SelectedIndex = AppSettings.getRunTimeUnitComboBoxIndex(parameter.intervalTimeUnit);

                    numTimedModeRunCycles.Value = Convert.ToDecimal(parameter.runCycles);
                    numTimedModeAntidripAngleValue.Value = Convert.ToDecimal(parameter.antidripAngle);

                    updateTimedModeRunDirection((int)runDir);
                } else if (AppSettings.mRunMode == AppSettings.RunMode.Quantitative) {
                    // Setting this box's Value raises numQuantModeSchemeNum_ValueChanged only when
                    // the ID differs from what the box already holds. In that case a set-recipe
                    // command is sent and the parameters are read again.
                    numQuantModeSchemeNum.Value = Convert.ToDecimal(parameter.recipeId);  // Recipe ID
                    textQuantModeRecipeName.Text = parameter.recipeName;  // Recipe name
                    comboBoxQuantModePumpHead.SelectedIndex = (int)parameter.pumpHeadType - GxSeriesSettings.mPumpHeadModbusRegValOffset;
                    comboBoxQuantModeTubing.SelectedIndex = (int)parameter.tubingType - GxSeriesSettings.mTubingModbusRegValOffset;

                    numQuantModeTargetVolumeValue.DecimalPlaces = getValueDecimalPosition(parameter.targetVolumeValue);
                    numQuantModeTargetVolumeValue.Value = Convert.ToDecimal(parameter.targetVolumeValue);
                    comboBoxQuantModeTargetVolumeUnit.SelectedIndex = AppSettings.getVolumeUnitComboBoxIndex(parameter.targetVolumeUnit);

                    // Density follows the same pattern: decimal places from the value, then the
                    // value, then the unit index from its own mapping.
                    numQuantModeFluidDensityValue.DecimalPlaces = getValueDecimalPosition(parameter.fluidDensityValue);
                    numQuantModeFluidDensityValue.Value = Convert.ToDecimal(parameter.fluidDensityValue);
                    comboBoxQuantModeFluidDensityUnit.SelectedIndex = AppSettings.getDensityUnitComboBoxIndex(parameter.fluidDensityUnit);

                    numQuantModeRunTimeValue.DecimalPlaces = getValueDecimalPosition(parameter.runTimeValue);
                    numQuantModeRunTimeValue.Value = Convert.ToDecimal(parameter.runTimeValue);
                    comboBoxQuantModeRunTimeUnit.SelectedIndex = AppSettings.getRunTimeUnitComboBoxIndex(parameter.runTimeUnit);

                    numQuantModeIntervalTimeValue.DecimalPlaces = getValueDecimalPosition(parameter.intervalTimeValue);
                    numQuantModeIntervalTimeValue.Value = Convert.ToDecimal(parameter.intervalTimeValue);
                    comboBoxQuantModeIntervalTimeUnit.SelectedIndex = AppSettings.getRunTimeUnitComboBoxIndex(parameter.intervalTimeUnit);

                    numQuantModeRunCycles.Value = Convert.ToDecimal(parameter.runCycles);

                    // The antidrip pre-delay value uses the run-time unit mapping, the same as the
                    // run time and interval boxes.
                    numQuantModeAntidripPreDelayValue.DecimalPlaces = getValueDecimalPosition(parameter.antidripPreDelayValue);
                    numQuantModeAntidripPreDelayValue.Value = Convert.ToDecimal(parameter.antidripPreDelayValue);
                    comboBoxQuantModeAntidripPreDelayUnit.SelectedIndex = AppSettings.getRunTimeUnitComboBoxIndex(parameter.antidripPreDelayUnit);

                    numQuantModeAntidripAngleValue.Value = Convert.ToDecimal(parameter.antidripAngle);

                    updateQuantModeRunDirection((int)runDir);
                    textQuantModeFluidName.Text = parameter.fluidName;  // Fluid name
                }
            }
            catch (Exception e)
            {
                // Errors only reach the HMI log, so a partly filled tab gives the user no message
                // box.
                this.Invoke(updateHmiLogTextHandler, false, true, "Warning: update recipe parameter widgets error: " + e.Message);
            }
        }

        /// <summary>
        /// Enables the on-the-fly speed inputs only under speed control, and the flow-rate inputs
        /// only under flow-rate control. In quantitative mode both groups are disabled whatever the
        /// control type. The two set handlers below run their own checks before sending.
        /// </summary>
        private void updateGxOnTheFlyControlWidgets()
        {
            bool isSpeedControl = (AppSettings.mVelCtrlType == AppSettings.VelocityType.Speed);
            bool isFlowrateControl = !isSpeedControl;
            bool isQuantitativeMode = (AppSettings.mRunMode == AppSettings.RunMode.Quantitative);

            bool enable = isSpeedControl && !isQuantitativeMode;
            numOnTheFlyRunSpeedValue.Enabled = enable;
            comboBoxOnTheFlyRunSpeedUnit.Enabled = enable;
            btnOnTheFlySpeedSet.Enabled = enable;

            enable = isFlowrateControl && !isQuantitativeMode;
            numOnTheFlyFlowRateValue.Enabled = enable;
            comboBoxOnTheFlyFlowRateUnit.Enabled = enable;
            btnOnTheFlyFlowRateSet.Enabled = enable;
        }

        private void btnContModeSpeedCtrl_Click(object sender, EventArgs e)
        {
            // The velocity type is stored before the refresh because updateGxRunParameterWidgets
            // sends it to the pump. The on-the-fly widgets are refreshed last from the same stored
            // value.
            AppSettings.mVelCtrlType = AppSettings.VelocityType.Speed;
            updateGxContinuousModeVecolityButtonBackgroundColor(AppSettings.VelocityType.Speed);
            updateGxRunParameterWidgets();
            updateGxOnTheFlyControlWidgets();
        }

        private void btnContModeFlowRateCtrl_Click(object sender, EventArgs e)
        {
            // Same order as the speed button: store the flow-rate type, recolor, send and reload,
            // then refresh the on-the-fly widgets.
            AppSettings.mVelCtrlType = AppSettings.VelocityType.FlowRate;
            updateGxContinuousModeVecolityButtonBackgroundColor(AppSettings.VelocityType.FlowRate);
            updateGxRunParameterWidgets();
            updateGxOnTheFlyControlWidgets();
        }

        /// <summary>
        /// On the continuous tab, flow-rate control enables the pump head, tubing, flow value and
        /// flow unit inputs, while speed control enables only the speed value. The speed unit box
        /// is disabled under both types, unlike on the timed tab.
        /// </summary>
        private void updateGxContinuousModeVecolityButtonBackgroundColor(AppSettings.VelocityType type)
        {
            bool isFlowRate = (type == AppSettings.VelocityType.FlowRate);
            btnContModeSpeedCtrl.BackColor = isFlowRate ? System.Drawing.Color.Transparent : System.Drawing.Color.DodgerBlue;
            btnContModeFlowRateCtrl.BackColor = isFlowRate ? System.Drawing.Color.DodgerBlue : System.Drawing.Color.Transparent;

            comboBoxContModePumpHead.Enabled = isFlowRate;
            comboBoxContModeTubing.Enabled = isFlowRate;
            numContModeFlowRateValue.Enabled = isFlowRate;
            comboBoxContModeFlowRateUnit.Enabled = isFlowRate;

            numContModeRunSpeedValue.Enabled = !isFlowRate;
            comboBoxContModeRunSpeedUnit.Enabled = false;
        }

        private void btnTimedModeSpeedCtrl_Click(object sender, EventArgs e)
        {
            // Timed-tab counterpart of the continuous buttons, with the same store, recolor, send
            // and refresh order.
            AppSettings.mVelCtrlType = AppSettings.VelocityType.Speed;
            updateGxTimedModeVecolityButtonBackgroundColor(AppSettings.VelocityType.Speed);
            updateGxRunParameterWidgets();
            updateGxOnTheFlyControlWidgets();
        }

        private void btnTimedModeFlowRateCtrl_Click(object sender, EventArgs e)
        {
            AppSettings.mVelCtrlType = AppSettings.VelocityType.FlowRate;
            updateGxTimedModeVecolityButtonBackgroundColor(AppSettings.VelocityType.FlowRate);
            updateGxRunParameterWidgets();
            updateGxOnTheFlyControlWidgets();
        }

        /// <summary>
        /// Under speed control, the timed tab enables both the speed value and its unit box. Under
        /// flow-rate control it enables the head, tubing, flow value and flow unit inputs instead.
        /// </summary>
        private void updateGxTimedModeVecolityButtonBackgroundColor(AppSettings.VelocityType type)
        {
            bool isSpeed = (type == AppSettings.VelocityType.Speed);
            btnTimedModeSpeedCtrl.BackColor = isSpeed ? System.Drawing.Color.DodgerBlue : System.Drawing.Color.Transparent;
            btnTimedModeFlowRateCtrl.BackColor = isSpeed ? System.Drawing.Color.Transparent : System.Drawing.Color.DodgerBlue;

            comboBoxTimedModePumpHead.Enabled = !isSpeed;
            comboBoxTimedModeTubing.Enabled = !isSpeed;
            numTimedModeFlowRateValue.Enabled = !isSpeed;
            comboBoxTimedModeFlowRateUnit.Enabled = !isSpeed;

            numTimedModeRunSpeedValue.Enabled = isSpeed;
            comboBoxTimedModeRunSpeedUnit.Enabled = isSpeed;
        }

        /// <summary>
        /// Sends a new run speed while the pump runs. The entered number is multiplied by the
        /// factor for its unit text and range-checked, but the frame carries the raw number and the
        /// unit text, and selectedPump handles them. On success the periodic timer starts, so the
        /// next tick reads back the run state.
        /// </summary>
        private void btnOnTheFlySpeedSet_Click(object sender, EventArgs e)
        {
            if (!isSerialCommPortOpened()) { return; }

            // note: 2017.03.30, Only allow set run speed parameter at speed control and none quantitative run mode ...
            if (AppSettings.mVelCtrlType != AppSettings.VelocityType.Speed || (AppSettings.mRunMode == AppSettings.RunMode.Quantitative))
            {
                MessageBoxEx.Show(this, TorsaZa.Properties.Resources.CannotSetSpeedUnderFlowRateControlMode, TorsaZa.Properties.Resources.Warning, MessageBoxButtons.OK);
                return;
            }

            // Converting decimal to text and back to double keeps the number, since both
            // conversions use the current culture. getFlowRateFactor is applied here to the speed
            // unit text as well.
            double speedValue = double.Parse(numOnTheFlyRunSpeedValue.Value.ToString()) * AppSettings.getFlowRateFactor(comboBoxOnTheFlyRunSpeedUnit.Text);
            double minSpeedLimit = gxSeriesMinSpeedValue();
            // Both bounds are inclusive: a value exactly equal to either limit passes. The warning
            // shows the two limits followed by "rpm".
            if (speedValue < minSpeedLimit || speedValue > maxRunSpeedValue)
            {
                MessageBoxEx.Show(this, string.Format("{0} {1} - {2} rpm", TorsaZa.Properties.Resources.RunSpeedOverLimit, minSpeedLimit, maxRunSpeedValue), TorsaZa.Properties.Resources.Warning, MessageBoxButtons.OK);
                return;
            }

            commDataVisibleInHmiLog = true;

            appendBlankLineToHmiRunLogRecord();
            this.Invoke(updateHmiLogTextHandler, false, true, TorsaZa.Properties.Resources.SetOnTheFlyRunSpeed);
            // The frame also carries the series ID, the run mode and the Speed type as strings.
            byte[] sendRecipeParamCmdFrame = selectedPump.setOnTheFlyRunSpeed(AppSettings.deviceAddress, double.Parse(numOnTheFlyRunSpeedValue.Value.ToString()), comboBoxOnTheFlyRunSpeedUnit.Text, gxSeriesId.ToString(), AppSettings.mRunMode.ToString(), AppSettings.VelocityType.Speed.ToString());

            bool isCommSuccessful = serialPortCommunicateWithRetry(sendRecipeParamCmdFrame, true, 3);
            sendRecipeParamCmdFrame = null;

            if (!isCommSuccessful)
            {
                MessageBoxEx.Show(this, TorsaZa.Properties.Resources.GxSeriesOnTheFlyRunSpeedSettingFailed, TorsaZa.Properties.Resources.Warning, MessageBoxButtons.OK);
            } else {
                // Nothing else refreshes the widgets after a successful set; the readback depends
                // on this timer's next tick.
                timerRunPeriodTask.Start(); // update run parameter widget with current speed
            }
        }
        /// <summary>
        /// Allowed in quantitative mode or under flow-rate control. Both limits are derived from
        /// the device's continuous-mode maximum flow value, which is given in
        /// gxSeriesContModeMaxFlowRateUnit. The limits and the entered value are each multiplied by
        /// their own unit's factor, so an entry in one unit can be compared with limits in another.
        /// The warning shows the limits in the device's unit.
        /// </summary>
        private void btnOnTheFlyFlowRateSet_Click(object sender, EventArgs e)
        {
            if (!isSerialCommPortOpened()) { return; }

            // note: Only allow set flow rate parameter at flow rate control or quantitative run mode ...
            if (AppSettings.mRunMode != AppSettings.RunMode.Quantitative && (int)AppSettings.mVelCtrlType != (int)AppSettings.VelocityType.FlowRate)
            {
                MessageBoxEx.Show(this, TorsaZa.Properties.Resources.CannotSetFlowRateUnderSpeedControlMode, TorsaZa.Properties.Resources.Warning, MessageBoxButtons.OK);
                return;
            }

            // note: Check flow rate value is valid or not ...
            commDataVisibleInHmiLog = true;

            double minFlowRateValue = gxSeriesMinFlowRateValue(gxSeriesContModeMaxFlowRateIuValue);
            double minFlowRateValueMl = minFlowRateValue * AppSettings.getFlowRateFactor(gxSeriesContModeMaxFlowRateUnit);
            double maxFlowRateValue = gxSeriesMaxFlowRateValue(gxSeriesContModeMaxFlowRateIuValue);
            double maxFlowRateValueMl = maxFlowRateValue * AppSettings.getFlowRateFactor(gxSeriesContModeMaxFlowRateUnit);
            double flowRateValue = double.Parse(numOnTheFlyFlowRateValue.Value.ToString()) * AppSettings.getFlowRateFactor(comboBoxOnTheFlyFlowRateUnit.Text);
            // Inclusive bounds again: a value equal to either converted limit is accepted.
            if (flowRateValue < minFlowRateValueMl || flowRateValue > maxFlowRateValueMl)
            {
                string flowRateRange = AppSettings.formatFlowRateRangeString(minFlowRateValue, gxSeriesContModeMaxFlowRateUnit, maxFlowRateValue, gxSeriesContModeMaxFlowRateUnit);
                string strInfo = string.Format("{0}{1} {2} {3}", TorsaZa.Properties.Resources.FlowRateOverLimit, strLineEnd, TorsaZa.Properties.Resources.FlowRateRange, flowRateRange);
                MessageBoxEx.Show(this, strInfo, TorsaZa.Properties.Resources.Warning, MessageBoxButtons.OK);
                return;
            }

            appendBlankLineToHmiRunLogRecord();
            this.Invoke(updateHmiLogTextHandler, false, true, TorsaZa.Properties.Resources.SetOnTheFlyFlowRate);
            // As with speed, the raw entered number and its unit text go into the frame; the
            // conversion above is used only for the range check.
            byte[] sendRecipeParamCmdFrame = selectedPump.setOnTheFlyFlowRate(AppSettings.deviceAddress, double.Parse(numOnTheFlyFlowRateValue.Value.ToString()), comboBoxOnTheFlyFlowRateUnit.Text, gxSeriesId.ToString(), AppSettings.mRunMode.ToString(), AppSettings.VelocityType.FlowRate.ToString());

            bool isCommSuccessful = serialPortCommunicateWithRetry(sendRecipeParamCmdFrame, true, 3);
            sendRecipeParamCmdFrame = null;

            if (!isCommSuccessful)
            {
                MessageBoxEx.Show(this, TorsaZa.Properties.Resources.GxSeriesOnTheFlyFlowRateSettingFailed, TorsaZa.Properties.Resources.Warning, MessageBoxButtons.OK);
            } else {
                timerRunPeriodTask.Start();
            }
        }

        /// <summary>
        /// Sends the LCD program update setting each time the box changes, including changes made
        /// from code. Only the Checked state means enabled, so Indeterminate is sent as disabled.
        /// This uses serialPortCommunicate rather than the retry wrapper, so a failed send is not
        /// retried here. The checkbox keeps its new state after the warning.
        /// </summary>
        private void checkBoxGxLcdProgramUpdate_CheckedChanged(object sender, EventArgs e)
        {
            byte[] enableLcdProgCommFrame = selectedPump.setLcdProgramUpdateEnable(AppSettings.deviceAddress, (checkBoxGxLcdProgramUpdate.CheckState == CheckState.Checked));
            bool isCommSuccessful = serialPortCommunicate(enableLcdProgCommFrame, true, false, true);
            enableLcdProgCommFrame = null;

            if (!isCommSuccessful)
            {
                MessageBoxEx.Show(this, TorsaZa.Properties.Resources.CannotSetFlowRateUnderSpeedControlMode, TorsaZa.Properties.Resources.Warning, MessageBoxButtons.OK);
            }
        }

        private void tabGxContinuousMode_Click(object sender, EventArgs e)
        {
        }

        /*--------------------------------------------------------------------------
        **--> Setup Gx pump serial port parameter widget callback function
        **--------------------------------------------------------------------------
        */
        private void comboBoxStopBits_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnGxRunError_Click(object sender, EventArgs e)
        {
            // Shows selectedPump.mSystemRunInfo.runErrorStr as it stands; no read from the pump
            // happens here.
            MessageBoxEx.Show(this, selectedPump.mSystemRunInfo.runErrorStr, TorsaZa.Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        // GD series quantitative mode: set recipe number ...
        private void numQuantModeSchemeNum_ValueChanged(object sender, EventArgs e)
        {
            // int.Parse on the decimal's text throws for a value with fractional digits, such as
            // 3.5, and the catch writes that to the error log file rather than the HMI log. A null
            // frame from setQuantModeRecipeId skips sending. On success, the recipe for the new ID
            // is read back and shown.
            try
            {
                int recipeNum = int.Parse(numQuantModeSchemeNum.Value.ToString());
                byte[] setQuantRecipeCmdFrame = selectedPump.setQuantModeRecipeId(AppSettings.deviceAddress, recipeNum);
                bool isCommSuccessful = ((setQuantRecipeCmdFrame != null) && (serialPortCommunicateWithRetry(setQuantRecipeCmdFrame, true, 3)));
                setQuantRecipeCmdFrame = null;

                if (isCommSuccessful)
                {
                    updateGxRunParameterWidgets();
                }
            }
            catch (Exception exception)
            {
                AppSettings.writeErrorLogToFile("Warning: GD series recipe number format error:" + exception.Message);
            }
        }

        /// <summary>
        /// Runs DataOperate.operating on a BackgroundWorker and shows a modal ProcessForm bound to
        /// that worker. ShowDialog blocks this handler until the dialog closes. The worker goes
        /// into the shared worker field before RunWorkerAsync because backgroundwork reads that
        /// field, not its sender. Each click replaces the field with a new worker.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(backgroundwork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerComplete);
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            worker.RunWorkerAsync();

            // Show process dialog ...
            ProcessForm wait = new ProcessForm(worker);
            //做个异常的捕捉
            try
            {
                wait.ShowDialog(this);
            }
            catch (Exception m)
            {
                this.Invoke(updateHmiLogTextHandler, false, true, "Warning: error: " + m.Message);
            }
            wait.Close();
        }

        private void backgroundwork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so touching form controls from here would need Invoke.
            // codeUpdateMaxRetries is passed to DataOperate's constructor.
            DataOperate dataOp = new DataOperate(codeUpdateMaxRetries);
            dataOp.operating(worker);
        }

        private void backgroundWorker1_RunWorkerComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown in backgroundwork arrives here as e.Error and is shown in a
            // plain message box; a normal finish does nothing.
            if (e.Error != null)
                MessageBox.Show(e.Error.Message);
            else if (e.Cancelled)
                worker.CancelAsync();
            else{
            }
        }
        /// <summary>
        /// When the user leaves the recipe box with its text cleared, both Value and the text are
        /// restored from the last recipe read from the pump. If that ID differs from the box's
        /// current Value, the assignment raises ValueChanged, which sends the set-recipe command.
        /// </summary>
        private void numQuantModeSchemeNum_Leave(object sender, EventArgs e)
        {
            NumericUpDown numbericSchemeNumWidget = numQuantModeSchemeNum;
            if (string.IsNullOrEmpty(numbericSchemeNumWidget.Text))
            {
                numQuantModeSchemeNum.Value = Convert.ToDecimal(selectedPump.mRecipeParam.recipeId);
                numbericSchemeNumWidget.Text = string.Format("{0}", selectedPump.mRecipeParam.recipeId);
            }
        }

        /// <summary>
        /// Turns full-speed run on. The flag is set before the command goes out. On success the
        /// full-speed widgets are enabled, delayMillisecondNonBlocking waits 30 ms, and the run
        /// state is read back. A failure only shows a warning.
        /// </summary>
        private void btnGxSetFullSpeedRun_Click(object sender, EventArgs e)
        {
            if (!isSerialCommPortOpened()) { return; }

            fullSpeedRunInProgress = true;

            appendBlankLineToHmiRunLogRecord();
            this.Invoke(updateHmiLogTextHandler, false, true, TorsaZa.Properties.Resources.SetFullSpeedRun);
            byte[] sendCmdFrame = selectedPump.setFullSpeedRunCommand(AppSettings.deviceAddress, true);

            bool isCommSuccessful = serialPortCommunicateWithRetry(sendCmdFrame, true, 3);
            sendCmdFrame = null;

            if (!isCommSuccessful)
            {
                MessageBoxEx.Show(this, TorsaZa.Properties.Resources.SetFullSpeedRunningFailed, TorsaZa.Properties.Resources.Warning, MessageBoxButtons.OK);
            }
            else
            {
                setGxFullSpeedRunWidgetsEnable(true);
                delayMillisecondNonBlocking(30);
                readGxSeriesRunInfoAndUpdateUi(2, false);
            }
        }

        /// <summary>
        /// Mirror of the full-speed handler with false: it clears the flag, sends the cancel frame,
        /// and on success disables the full-speed widgets and reads back the state after the same
        /// 30 ms wait.
        /// </summary>
        private void btnGxCancelFullSpeedRun_Click(object sender, EventArgs e)
        {
            if (!isSerialCommPortOpened()) { return; }

            fullSpeedRunInProgress = false;

            appendBlankLineToHmiRunLogRecord();
            this.Invoke(updateHmiLogTextHandler, false, true, TorsaZa.Properties.Resources.ClearFullSpeedRun);
            byte[] sendCmdFrame = selectedPump.setFullSpeedRunCommand(AppSettings.deviceAddress, false);
            
            bool isCommSuccessful = serialPortCommunicateWithRetry(sendCmdFrame, true, 3);
            sendCmdFrame = null;

            if (!isCommSuccessful)
            {
                MessageBoxEx.Show(this, TorsaZa.Properties.Resources.CancelFullSpeedRunningFailed, TorsaZa.Properties.Resources.Warning, MessageBoxButtons.OK);
            }
            else
            {
                setGxFullSpeedRunWidgetsEnable(false);
                delayMillisecondNonBlocking(30);
                readGxSeriesRunInfoAndUpdateUi(2, false);
            }
        }

        /// <summary>
        /// When the user has cleared a NumericUpDown's text, puts its current Value back as text so
        /// the box does not stay blank; non-empty text is left alone. Used for run cycles and
        /// antidrip angles, which need no digit trimming.
        /// </summary>
        private void handleNumericUpDownValueNullOrEmpty(ref NumericUpDown widget)
        {
            string defaultValue = Convert.ToString(widget.Value);
            UpDownBase upDownWidget = widget;
            if (string.IsNullOrEmpty(upDownWidget.Text))
            {
                upDownWidget.Text = defaultValue;
            }
        }

        /// <summary>
        /// Trims a NumericUpDown's value to at most maxLength digits by cutting its text. It then
        /// sets DecimalPlaces to the number of fractional digits kept, capped at maxDecimalPlaces;
        /// a negative cap means no cap. Digits are cut, not rounded. Empty text is restored from
        /// Value, the same as in handleNumericUpDownValueNullOrEmpty. The text that is trimmed is
        /// Value's string, not the raw typed text.
        /// </summary>
        private void formatNumericUpDownValueLength(ref NumericUpDown widget, int maxLength, int maxDecimalPlaces = 3)
        {
            string strValue = Convert.ToString(widget.Value);
            UpDownBase upDownBaseWidget = widget;
            if (string.IsNullOrEmpty(upDownBaseWidget.Text))
            {
                upDownBaseWidget.Text = strValue;
            }
            else
            {
                if (strValue.StartsWith("."))
                {
                    if (strValue.Length >= (maxLength - 1))  // example: .12345 -> reset to .12
                    {
                        strValue = strValue.Substring(0, maxLength - 1);
                    }

                    // Here the point takes one character of the kept text, so the decimal places
                    // are the length minus that one point.
                    int decimalPlaces = strValue.Length - 1;
                    widget.DecimalPlaces = (maxDecimalPlaces < 0) ? decimalPlaces : Math.Min(decimalPlaces, maxDecimalPlaces);
                }
                else if (strValue.Contains("."))
                {
                    // With a point inside, maxLength+1 characters are kept, which is maxLength
                    // digits plus the point.
                    if (strValue.Length >= (maxLength + 1)) // example: 12.3456 -> reset to 12.34
                    {
                        strValue = strValue.Substring(0, maxLength + 1);
                    }

                    int decimalPointPosition = strValue.IndexOf('.');
                    // Trace with a cap of 2, as the run speed boxes use: "1.234" is already 5
                    // characters long, so it stays the same; the point is at index 2, giving
                    // 5-1-1=3 decimals, and the cap lowers the display to 2 places.
                    int decimalPlaces = (decimalPointPosition < 0) ? 0 : (strValue.Length - 1 - decimalPointPosition);
                    widget.DecimalPlaces = (maxDecimalPlaces < 0) ? decimalPlaces : Math.Min(decimalPlaces, maxDecimalPlaces);
                }
                else
                {
                    if (strValue.Length >= maxLength) // example: 12345 -> reset to 1234
                    {
                        // Cutting digits from the right shrinks the number: 12345 becomes 1234,
                        // not a capped 9999.
                        strValue = strValue.Substring(0, maxLength);
                    }

                    widget.DecimalPlaces = 0;
                }

                // This assignment raises ValueChanged when the trimmed number differs, and throws
                // if the number falls outside the box's Minimum to Maximum range.
                widget.Value = Convert.ToDecimal(strValue);
            }
        }

        private void numQuantModeTargetVolumeValue_Validating(object sender, CancelEventArgs e)
        {
            // Flow, volume, density, time and pre-delay boxes all allow 4 digits with up to 3
            // decimal places.
            formatNumericUpDownValueLength(ref numQuantModeTargetVolumeValue, 4, 3);
        }

        private void numQuantModeTargetVolumeValue_MouseClick(object sender, MouseEventArgs e)
        {
       
        }

        private void numQuantModeFluidDensityValue_Validating(object sender, CancelEventArgs e)
        {
            formatNumericUpDownValueLength(ref numQuantModeFluidDensityValue, 4, 3);
        }

        private void numQuantModeRunTimeValue_Validating(object sender, CancelEventArgs e)
        {
            formatNumericUpDownValueLength(ref numQuantModeRunTimeValue, 4, 3);
        }

        private void numQuantModeIntervalTimeValue_Validating(object sender, CancelEventArgs e)
        {
            formatNumericUpDownValueLength(ref numQuantModeIntervalTimeValue, 4, 3);
        }

        private void numQuantModeRunCycles_Validating(object sender, CancelEventArgs e)
        {
            // Run cycles only get empty text restored; their value is not trimmed.
            handleNumericUpDownValueNullOrEmpty(ref numQuantModeRunCycles);
        }

        private void numQuantModeAntidripPreDelayValue_Validating(object sender, CancelEventArgs e)
        {
            formatNumericUpDownValueLength(ref numQuantModeAntidripPreDelayValue, 4, 3);
        }

        private void numQuantModeAntidripAngleValue_Validating(object sender, CancelEventArgs e)
        {
            handleNumericUpDownValueNullOrEmpty(ref numQuantModeAntidripAngleValue);
        }

        private void numTimedModeFlowRateValue_Validating(object sender, CancelEventArgs e)
        {
            formatNumericUpDownValueLength(ref numTimedModeFlowRateValue, 4, 3);
        }

        private void numTimedModeRunSpeedValue_Validating(object sender, CancelEventArgs e)
        {
            // Run speed boxes allow only 2 decimal places, unlike the 3 allowed for flow and time
            // boxes.
            formatNumericUpDownValueLength(ref numTimedModeRunSpeedValue, 4, 2);
        }

        private void numTimedModeRunTimeValue_Validating(object sender, CancelEventArgs e)
        {
            formatNumericUpDownValueLength(ref numTimedModeRunTimeValue, 4, 3);
        }

        private void numTimedModeIntervalTimeValue_Validating(object sender, CancelEventArgs e)
        {
            formatNumericUpDownValueLength(ref numTimedModeIntervalTimeValue, 4, 3);
        }

        private void numTimedModeRunCycles_Validating(object sender, CancelEventArgs e)
        {
            handleNumericUpDownValueNullOrEmpty(ref numTimedModeRunCycles);
        }

        private void numTimedModeAntidripAngleValue_Validating(object sender, CancelEventArgs e)
        {
            // Antidrip angles, like cycles, only get empty text restored.
            handleNumericUpDownValueNullOrEmpty(ref numTimedModeAntidripAngleValue);
        }

        private void numContModeFlowRateValue_Validating(object sender, CancelEventArgs e)
        {
            formatNumericUpDownValueLength(ref numContModeFlowRateValue, 4, 3);
        }

        private void numContModeRunSpeedValue_Validating(object sender, CancelEventArgs e)
        {
            formatNumericUpDownValueLength(ref numContModeRunSpeedValue, 4, 2);
        }

        private void numContModeAntidripAngleValue_Validating(object sender, CancelEventArgs e)
        {
            handleNumericUpDownValueNullOrEmpty(ref numContModeAntidripAngleValue);
        }

        private void numOnTheFlyRunSpeedValue_Validating(object sender, CancelEventArgs e)
        {
            // The on-the-fly speed box uses the same 4-digit, 2-decimal trim as the tab speed
            // boxes, before btnOnTheFlySpeedSet_Click reads its Value.
            formatNumericUpDownValueLength(ref numOnTheFlyRunSpeedValue, 4, 2);
        }

        private void numOnTheFlyFlowRateValue_Validating(object sender, CancelEventArgs e)
        {
            // The on-the-fly flow box is trimmed to 4 digits with 3 decimals before
            // btnOnTheFlyFlowRateSet_Click range-checks it.
            formatNumericUpDownValueLength(ref numOnTheFlyFlowRateValue, 4, 3);
        }
    }
}
