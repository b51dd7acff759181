/*
 * Runs the GX-series pump tab of the main form. It gathers run parameters from the tab for the
 * current run mode, checks them, and downloads them to the selected pump over the serial port. It
 * also sends start/pause/resume, stop and direction commands, reads the pump's run information
 * back into the status buttons, and drives a scheduled start and stop. Each command follows the
 * same path: check that the port is open, log the action through Invoke(updateHmiLogTextHandler),
 * build the frame with selectedPump, send it with serialPortCommunicateWithRetry, and warn if that
 * fails. Scheduled runs share the scheduleRunStart/StopTimeSet flags and dates among the set/clear
 * buttons, the start button and timerSchedule_Tick.
 */
using TorsaZa.Properties;
using System;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;

namespace TorsaZa
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Builds the recipe from the controls of the active run-mode tab, checks it, and sends it
        /// with setRecipeCommand. param starts from selectedPump.mRecipeParam and is passed by ref
        /// when the frame is built. Any failed check shows a warning and returns before anything is
        /// sent. Only a successful check reaches the serial exchange.
        /// </summary>
        private void btnGxDownloadRunParam_Click(object sender, EventArgs e)
        {
            if (!isSerialCommPortOpened()) { return; }

            string str = "";
            // The text picked here is used only for the log line. It combines the run mode with
            // the velocity control type, except in quantitative mode, which has a single
            // description.
            if (AppSettings.mRunMode == AppSettings.RunMode.Continuous)
            {
                str = AppSettings.mVelCtrlType == AppSettings.VelocityType.Speed ?
                    Resources.ContinuousModeAndSpeedControl : Resources.ContinuousModeAndFlowRateControl;
            }
            else if (AppSettings.mRunMode == AppSettings.RunMode.Timed)
            {
                str = (AppSettings.mVelCtrlType == AppSettings.VelocityType.Speed) ?
                    Resources.TimedModeAndSpeedControl : Resources.TimedModeAndFlowRateControl;
            }
            else if (AppSettings.mRunMode == AppSettings.RunMode.Quantitative)
            {
                str = Resources.QuantitativeMode;
            }
            else
            {
                // An unknown run mode is rejected before the blank log line and the log entry are
                // written. Nothing is logged for it.
                MessageBoxEx.Show(this,
                    string.Format("{0}", Resources.InvalidOperationMode), Resources.Warning, MessageBoxButtons.OK);
                return;
            }

            // 记录下载参数命令信息
            appendBlankLineToHmiRunLogRecord();
            this.Invoke(updateHmiLogTextHandler, false, true, string.Format("{0} {1}", Resources.SetOperationParameter, str));

            // ret stays true unless the quantitative unit and positivity checks fail. It is also
            // set false when the mode matches none of the three branches below.
            bool ret = true;
            BasePump.RecipeParameter param = selectedPump.mRecipeParam;
            // Despite its name, maxSpdValue holds gxSeriesMinSpeedValue(). It serves below as the
            // lower speed bound, and maxRunSpeedValue is the upper bound.
            double maxSpdValue = gxSeriesMinSpeedValue();
            // These fields are set the same way for every mode. Scheduling is switched off, and
            // the series, run mode and control type are stored as strings.
            param.scheduleEnable = false;
            param.seriesName = gxSeriesId.ToString();
            param.runModeStr = AppSettings.mRunMode.ToString();
            param.ctrlTypeStr = AppSettings.mVelCtrlType.ToString();

            if (AppSettings.mRunMode == AppSettings.RunMode.Continuous)
            {
                param.runDirection = gxContModeRunDir;
                // The pump head and tubing each store two things: the list entry at the selected
                // combo index, and that index plus one. For example, the third entry gives index 2
                // and value 3. A combo box with no selection has index -1, which is not a valid
                // list index.
                param.pumpHeadType = gxSeriesPumpHeadList[comboBoxContModePumpHead.SelectedIndex];
                param.pumpHeadValue = comboBoxContModePumpHead.SelectedIndex + 1;
                param.tubingType = gxSeriesTubingList[comboBoxContModeTubing.SelectedIndex];
                param.tubingValue = comboBoxContModeTubing.SelectedIndex + 1;
                param.flowRateValue = double.Parse(numContModeFlowRateValue.Value.ToString());
                param.flowRateUnit = comboBoxContModeFlowRateUnit.Text;
                param.runSpeedValue = double.Parse(numContModeRunSpeedValue.Value.ToString());
                param.runSpeedUnit = comboBoxContModeRunSpeedUnit.Text;
                // The continuous-mode antidrip angle is read as an int. The flow rate and speed
                // are read as doubles through the controls' string form.
                param.antidripAngle = int.Parse(numContModeAntidripAngleValue.Value.ToString());

                // Only the quantity that matches the control type is range-checked. In speed
                // control the rpm must lie in the closed range [minimum, maxRunSpeedValue], so a
                // value equal to either bound passes.
                if (AppSettings.mVelCtrlType == AppSettings.VelocityType.Speed)
                {
                    if (param.runSpeedValue < maxSpdValue || param.runSpeedValue > maxRunSpeedValue)
                    {
                        MessageBoxEx.Show(this,
                            string.Format("{0} {1} - {2} rpm",
                            Resources.RunSpeedOverLimit, maxSpdValue, maxRunSpeedValue),
                            Resources.Warning, MessageBoxButtons.OK);
                        return;
                    }
                }
                else
                {
                    // The flow limits come from the continuous-mode maximum IU value and are
                    // expressed in gxSeriesContModeMaxFlowRateUnit. The limits and the user's
                    // value are each multiplied by getFlowRateFactor for their own unit, so they
                    // are compared on one scale. For example, a maximum of 100 in a unit with
                    // factor 1000 gives 100000. An input of 50000 in a unit with factor 1 also
                    // gives 50000, which passes.
                    double minFlowRate = gxSeriesMinFlowRateValue(gxSeriesContModeMaxFlowRateIuValue);
                    double minFlowRateUnitVal = minFlowRate * AppSettings.getFlowRateFactor(gxSeriesContModeMaxFlowRateUnit);
                    double maxFlowRate = gxSeriesMaxFlowRateValue(gxSeriesContModeMaxFlowRateIuValue);
                    double maxFlowRateUnitVal = maxFlowRate * AppSettings.getFlowRateFactor(gxSeriesContModeMaxFlowRateUnit);
                    double inputFlowRateUnitVal = param.flowRateValue * AppSettings.getFlowRateFactor(param.flowRateUnit);
                    if (inputFlowRateUnitVal < minFlowRateUnitVal || inputFlowRateUnitVal > maxFlowRateUnitVal)
                    {
                        // The warning shows the allowed range in the limit unit, not in the unit
                        // the user picked. strLineEnd puts the range on its own line.
                        string flowRateRange = AppSettings.formatFlowRateRangeString(minFlowRate,
                            gxSeriesContModeMaxFlowRateUnit, maxFlowRate, gxSeriesContModeMaxFlowRateUnit);
                        string flowRateRangeStr = string.Format("{0}{1} {2} {3}",
                            Resources.FlowRateOverLimit, strLineEnd, Resources.FlowRateRange, flowRateRange);

                        MessageBoxEx.Show(this, flowRateRangeStr, Resources.Warning, MessageBoxButtons.OK);
                        return;
                    }
                }
            }

            else if (AppSettings.mRunMode == AppSettings.RunMode.Quantitative)
            {
                // Quantitative mode ignores the parameter-set mode and takes its own direction,
                // recipe number, names, head, tubing, volume and density. The speed is forced to 0
                // rpm because the flow rate is derived from the volume and the run time.
                param.paramSetMode = BasePump.ParamSetMode.Ignored;
                param.runDirection = gxQuantModeRunDir;
                param.recipeId = int.Parse(numQuantModeSchemeNum.Value.ToString());
                param.recipeName = textQuantModeRecipeName.Text;
                param.fluidName = textQuantModeFluidName.Text;
                param.pumpHeadType = gxSeriesPumpHeadList[comboBoxQuantModePumpHead.SelectedIndex];
                param.pumpHeadValue = comboBoxQuantModePumpHead.SelectedIndex + 1;
                param.tubingType = gxSeriesTubingList[comboBoxQuantModeTubing.SelectedIndex];
                param.tubingValue = comboBoxQuantModeTubing.SelectedIndex + 1;
                param.targetVolumeValue = double.Parse(numQuantModeTargetVolumeValue.Value.ToString());
                param.targetVolumeUnit = comboBoxQuantModeTargetVolumeUnit.Text;
                param.fluidDensityValue = double.Parse(numQuantModeFluidDensityValue.Value.ToString());
                param.fluidDensityUnit = comboBoxQuantModeFluidDensityUnit.Text;

                param.runSpeedValue = 0.0;
                param.runSpeedUnit = "rpm";
                param.runTimeValue = double.Parse(numQuantModeRunTimeValue.Value.ToString());
                param.runTimeUnit = comboBoxQuantModeRunTimeUnit.Text;

                double targetVolumeUnitFactor = 1.0, runTimeUnitFactor = 1.0;
                // The && chain runs in order and stops at the first failure. The volume must be
                // positive and its unit known, and the run time must be positive and its unit
                // known. The factors stay 1.0 unless the lookups fill them. Requiring a positive
                // run time keeps the division below from dividing by zero.
                ret = param.targetVolumeValue > 0.0
                    && selectedPump.getVolumeUnitFactor(param.targetVolumeUnit, out targetVolumeUnitFactor)
                    && param.runTimeValue > 0.0
                    && selectedPump.getRunTimeUnitFactor(param.runTimeUnit, out runTimeUnitFactor);

                if (!ret)
                {
                    MessageBoxEx.Show(this,
                        Resources.QuantitativeRunParameterError, Resources.Warning, MessageBoxButtons.OK);
                    return;
                }

                // 根据定量目标体积和运行时间来计算流速
                param.flowRateValue = 60 * param.targetVolumeValue * targetVolumeUnitFactor / (param.runTimeValue * runTimeUnitFactor); // ul/min
                param.flowRateUnit = "ul/min";
                // Only the upper limit is enforced here. The minimum is computed just so the
                // warning can show the full range, so a very small derived rate is still accepted.
                double minFlowRate = gxSeriesMinFlowRateValue(gxSeriesQuantModeMaxFlowRateIuValue);
                double minFlowRateUnitVal = minFlowRate * AppSettings.getFlowRateFactor(gxSeriesQuantModeMaxFlowRateUnit);
                double maxFlowRate = gxSeriesMaxFlowRateValue(gxSeriesQuantModeMaxFlowRateIuValue);
                double maxFlowRateUnitVal = maxFlowRate * AppSettings.getFlowRateFactor(gxSeriesQuantModeMaxFlowRateUnit);
                double inputFlowRateUnitVal = param.flowRateValue * AppSettings.getFlowRateFactor(param.flowRateUnit);
                // A derived rate above the maximum means the target volume is too large for the
                // run time, or the run time too short. The warning names that cause rather than a
                // plain over-limit.
                if (inputFlowRateUnitVal > maxFlowRateUnitVal)
                {
                    string flowRateRange = AppSettings.formatFlowRateRangeString(minFlowRate,
                        gxSeriesQuantModeMaxFlowRateUnit, maxFlowRate, gxSeriesQuantModeMaxFlowRateUnit);
                    string flowRateRangeStr = string.Format("{0}{1} {2} {3}",
                        Resources.TargetVolumeTooLargeOrRunTimeTooShort, strLineEnd, Resources.FlowRateRange, flowRateRange);

                    MessageBoxEx.Show(this, flowRateRangeStr, Resources.Warning, MessageBoxButtons.OK);
                    return;
                }

                // The interval, cycle count and antidrip settings are read only after the flow
                // check has passed.
                param.intervalTimeValue = double.Parse(numQuantModeIntervalTimeValue.Value.ToString());
                param.intervalTimeUnit = comboBoxQuantModeIntervalTimeUnit.Text;
                param.runCycles = uint.Parse(numQuantModeRunCycles.Value.ToString());
                param.antidripPreDelayValue = double.Parse(numQuantModeAntidripPreDelayValue.Value.ToString());
                param.antidripPreDelayUnit = comboBoxQuantModeAntidripPreDelayUnit.Text;
                param.antidripAngle = int.Parse(numQuantModeAntidripAngleValue.Value.ToString());

                // 定量方案名称及液体种类名称校验
                param.recipeName = textQuantModeRecipeName.Text.Trim();
                // The trimmed names overwrite the untrimmed ones assigned earlier in this branch.
                // A name that is blank after trimming, or for which CommonSettings.ContainChinese
                // returns true, is rejected. The recipe name is checked before the fluid name.
                param.fluidName = textQuantModeFluidName.Text.Trim();
                if (string.IsNullOrWhiteSpace(param.recipeName) || CommonSettings.ContainChinese(param.recipeName))
                {
                    MessageBoxEx.Show(this,
                        Resources.RecipeNameEmptyOrContainIllegalCharacter, Resources.Warning, MessageBoxButtons.OK);
                    return;
                }

                if (string.IsNullOrWhiteSpace(param.fluidName) || CommonSettings.ContainChinese(param.fluidName))
                {
                    MessageBoxEx.Show(this,
                        Resources.FluidNameEmptyOrContainIllegalCharacter, Resources.Warning, MessageBoxButtons.OK);
                    return;
                }
            }

            else if (AppSettings.mRunMode == AppSettings.RunMode.Timed)
            {
                // Timed mode reads the continuous-mode fields plus run time, interval and cycle
                // count. Its speed or flow check mirrors continuous mode but uses the timed-mode
                // limits. The run time itself is not range-checked here.
                param.runDirection = gxTimedModeRunDir;
                param.pumpHeadType = gxSeriesPumpHeadList[comboBoxTimedModePumpHead.SelectedIndex];
                param.pumpHeadValue = comboBoxTimedModePumpHead.SelectedIndex + 1;
                param.tubingType = gxSeriesTubingList[comboBoxTimedModeTubing.SelectedIndex];
                param.tubingValue = comboBoxTimedModeTubing.SelectedIndex + 1;
                param.flowRateValue = double.Parse(numTimedModeFlowRateValue.Value.ToString());
                param.flowRateUnit = comboBoxTimedModeFlowRateUnit.Text;
                param.runSpeedValue = double.Parse(numTimedModeRunSpeedValue.Value.ToString());
                param.runSpeedUnit = comboBoxTimedModeRunSpeedUnit.Text;
                param.runTimeValue = double.Parse(numTimedModeRunTimeValue.Value.ToString());
                param.runTimeUnit = comboBoxTimedModeRunTimeUnit.Text;
                param.intervalTimeValue = double.Parse(numTimedModeIntervalTimeValue.Value.ToString());
                param.intervalTimeUnit = comboBoxTimedModeIntervalTimeUnit.Text;
                param.runCycles = uint.Parse(numTimedModeRunCycles.Value.ToString());
                param.antidripAngle = int.Parse(numTimedModeAntidripAngleValue.Value.ToString());

                if (AppSettings.mVelCtrlType == AppSettings.VelocityType.Speed)
                {
                    if (param.runSpeedValue < maxSpdValue || param.runSpeedValue > maxRunSpeedValue)
                    {
                        MessageBoxEx.Show(this,
                            string.Format("{0} {1} - {2} rpm",
                            Resources.RunSpeedOverLimit, maxSpdValue, maxRunSpeedValue),
                            Resources.Warning, MessageBoxButtons.OK);
                        return;
                    }
                }
                else
                {
                    double minFlowRate = gxSeriesMinFlowRateValue(gxSeriesTimedModeMaxFlowRateIuValue);
                    double minFlowRateUnitVal = minFlowRate * AppSettings.getFlowRateFactor(gxSeriesTimedModeMaxFlowRateUnit);
                    double maxFlowRate = gxSeriesMaxFlowRateValue(gxSeriesTimedModeMaxFlowRateIuValue);
                    double maxFlowRateUnitVal = maxFlowRate * AppSettings.getFlowRateFactor(gxSeriesTimedModeMaxFlowRateUnit);
                    double inputFlowRateUnitVal = param.flowRateValue * AppSettings.getFlowRateFactor(param.flowRateUnit);
                    if (inputFlowRateUnitVal < minFlowRateUnitVal || inputFlowRateUnitVal > maxFlowRateUnitVal)
                    {
                        string flowRateRange = AppSettings.formatFlowRateRangeString(minFlowRate,
                            gxSeriesTimedModeMaxFlowRateUnit, maxFlowRate, gxSeriesTimedModeMaxFlowRateUnit);
                        string flowRateRangeStr = string.Format("{0}{1} {2} {3}",
                            Resources.FlowRateOverLimit, strLineEnd, Resources.FlowRateRange, flowRateRange);

                        MessageBoxEx.Show(this, flowRateRangeStr, Resources.Warning, MessageBoxButtons.OK);
                        return;
                    }
                }
            }
            else { ret = false; }

            // Only the fall-through branch for an unmatched mode can arrive here with ret false.
            // Quantitative failures have already returned with their own message.
            if (!ret)
            {
                MessageBoxEx.Show(this,
                    Resources.GxSeriesRunParameterError, Resources.Warning, MessageBoxButtons.OK);
                return;
            }

            // 设置泵运行参数
            byte[] setRecipeCmd = selectedPump.setRecipeCommand(AppSettings.deviceAddress, ref param);
            // The recipe frame is sent with up to 3 retries. A failed exchange is reported, but
            // param has already been filled in.
            ret = serialPortCommunicateWithRetry(setRecipeCmd, true, 3);
            setRecipeCmd = null;

            if (!ret)
            {
                MessageBoxEx.Show(this,
                    Resources.GxSeriesParameterDownloadFailed, Resources.Warning, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The clockwise buttons pass 0 and the counter-clockwise buttons pass 1. These values are
        /// cast straight to BasePump.RunDirection.
        /// </summary>
        private void btnContModeRunDirCW_Click(object sender, EventArgs e)
        {
            updateContModeRunDirection(0);
        }

        private void btnContModeRunDirCCW_Click(object sender, EventArgs e)
        {
            updateContModeRunDirection(1);
        }

        /// <summary>
        /// Stores the direction that the continuous-mode download will send, then refreshes the
        /// direction widgets. Any value other than 0 or 1 returns false and leaves the stored
        /// direction unchanged.
        /// </summary>
        private bool updateContModeRunDirection(int direction)
        {
            if (direction != 0 && direction != 1) { return false; }

            gxContModeRunDir = (BasePump.RunDirection)direction;
            updateGxRunParamDirectionWidgets();

            return true;
        }

        private void btnTimedModeRunDirCW_Click(object sender, EventArgs e)
        {
            updateTimedModeRunDirection(0);
        }

        private void btnTimedModeRunDirCCW_Click(object sender, EventArgs e)
        {
            updateTimedModeRunDirection(1);
        }

        /// <summary>
        /// The same as the continuous version, but it sets the direction used by a timed-mode
        /// download.
        /// </summary>
        private bool updateTimedModeRunDirection(int direction)
        {
            if (direction != 0 && direction != 1) { return false; }

            gxTimedModeRunDir = (BasePump.RunDirection)direction;
            updateGxRunParamDirectionWidgets();

            return true;
        }

        private void btnQuantModeRunDirCW_Click(object sender, EventArgs e)
        {
            updateQuantModeRunDirection(0);
        }

        private void btnQuantModeRunDirCCW_Click(object sender, EventArgs e)
        {
            updateQuantModeRunDirection(1);
        }

        /// <summary>
        /// The same as the continuous version, but it sets the direction used by a
        /// quantitative-mode download.
        /// </summary>
        private bool updateQuantModeRunDirection(int direction)
        {
            if (direction != 0 && direction != 1) { return false; }

            gxQuantModeRunDir = (BasePump.RunDirection)direction;
            updateGxRunParamDirectionWidgets();

            return true;
        }

        /// <summary>
        /// A manual read uses 3 retries and shows the raw serial traffic in the HMI log. A failed
        /// read gives no warning here.
        /// </summary>
        private void btnGxReadRunInfo_Click(object sender, EventArgs e)
        {
            if (!isSerialCommPortOpened()) { return; }

            // 记录下载参数命令信息
            appendBlankLineToHmiRunLogRecord();
            this.Invoke(updateHmiLogTextHandler, false, true, Resources.ReadSystemRunInformation);

            readGxSeriesRunInfoAndUpdateUi(3, true);
        }

        /// <summary>
        /// Builds a read command for mSystemRunStateLen bytes. A null command or a failed exchange
        /// returns false without parsing. On success it parses serialCommRxdBuf, the receive
        /// buffer, into selectedPump.mSystemRunInfo, and the result of that parse becomes the
        /// return value.
        /// </summary>
        private bool gxSeriesReadRunInfo(int retries)
        {
            byte[] readSysStateCmd = selectedPump.readSystemStateCommand(AppSettings.deviceAddress,
                selectedPump.mSystemRunStateLen);
            bool ret = readSysStateCmd != null
                && serialPortCommunicateWithRetry(readSysStateCmd, true, retries);
            readSysStateCmd = null;

            if (ret)
            {
                ret = selectedPump.parseSystemRunInformation(
                    ref selectedPump.mSystemRunInfo, serialCommRxdBuf);
            }

            return ret;
        }

        /// <summary>
        /// Copies the latest run info onto the status buttons. Any field that has no meaning in the
        /// current mode shows uiInvalidValueStr instead. Flow rate and accumulated volume need
        /// quantitative mode or flow-rate control. Counts, interval and remaining time need timed
        /// or quantitative mode. Total run time needs timed mode, and sensed flow rate needs
        /// continuous mode.
        /// </summary>
        private void updateGxSeriesRunInfo()
        {
            bool continuous = AppSettings.mRunMode == AppSettings.RunMode.Continuous;
            bool timed = AppSettings.mRunMode == AppSettings.RunMode.Timed;
            bool quantitative = AppSettings.mRunMode == AppSettings.RunMode.Quantitative;
            bool speedCtrl = AppSettings.mVelCtrlType == AppSettings.VelocityType.Speed;
            bool flowRateCtrl = AppSettings.mVelCtrlType == AppSettings.VelocityType.FlowRate;

            bool flowRateValid = quantitative || flowRateCtrl;
            BasePump.SystemRunInfo info = selectedPump.mSystemRunInfo;

            btnGxRunState.Text = info.runStateStr;
            btnGxRunError.Text = info.runErrorStr;
            // The error button is enabled only when runErrorCount is greater than 1, so a count of
            // exactly 1 leaves it disabled. Its tooltip always shows the error text.
            btnGxRunError.Enabled = info.runErrorCount > 1;
            toolTip.SetToolTip(btnGxRunError, info.runErrorStr);
            btnGxRunDirection.Text = info.directionStr;
            btnGxRunSpeed.Text = info.runSpeedStr;
            btnGxFlowRateRead.Text = flowRateValid ? info.flowRateStr : uiInvalidValueStr;
            btnGxAccumRunTime.Text = info.accumRunTimeStr;
            btnGxAccumVolume.Text = flowRateValid ? info.accumVolumeStr : uiInvalidValueStr;
            btnGxAccumRunCounts.Text = (timed || quantitative) ? string.Format("{0}", info.accumRunCount) : uiInvalidValueStr;
            btnGxRunCount.Text = (timed || quantitative) ? string.Format("{0}", info.runCount) : uiInvalidValueStr;
            btnGxIntervalRemainTime.Text = (timed || quantitative) ? info.intervalRemainTimeStr : uiInvalidValueStr;
            btnGxTotalRunTime.Text = timed ? info.totalRunTimeStr : uiInvalidValueStr;
            btnGxSingleRunRemainTime.Text = (timed || quantitative) ? info.remainingTimeStr : uiInvalidValueStr;

            btnGxSensedFlowRate.Text = continuous ? info.sensorFlowRateStr : uiInvalidValueStr;
        }

        /// <summary>
        /// Sets commDataVisibleInHmiLog for this one read and restores the previous value
        /// afterwards. This means calls with the defaults keep serial traffic out of the log.
        /// </summary>
        private bool readGxSeriesRunInfoAndUpdateUi(int retries = 2, bool showCommData = false)
        {
            bool oldShowCommData = commDataVisibleInHmiLog;
            commDataVisibleInHmiLog = showCommData;

            bool ret = gxSeriesReadRunInfo(retries);

            if (ret)
            {
                // During a full-speed run the start button text is left alone. btnGxRunStop clears
                // that flag, after which reads update the label again.
                if (!fullSpeedRunInProgress)
                {
                    btnGxRunStart.Text = getRunControlString(selectedPump.mRunState);
                }
                this.Invoke(updateHmiRunInfoHandler);

                // Once the pump reports that it is no syrivik running, periodic polling stops and
                // the run-parameter controls are enabled again.
                if (!selectedPump.mRunningState)
                {
                    // The polling timer is stopped, and the normal-run widgets unlocked, only if
                    // the timer was running. A manual read while the pump is idle therefore leaves
                    // the widgets untouched.
                    if (timerRunPeriodTask.Enabled == true)
                    {
                        timerRunPeriodTask.Stop();
                        setGxNormalRunWidgetsEnable(false);
                    }
                }
            }

            commDataVisibleInHmiLog = oldShowCommData;

            return ret;
        }


        /// <summary>
        /// Passing true locks the mode tabs, the read and set-parameter buttons, and both direction
        /// buttons; passing false unlocks them. The start button is not changed here.
        /// </summary>
        private void setGxNormalRunWidgetsEnable(bool running)
        {
            bool isStopped = !running;

            tabControlGxSeriesRunMode.Enabled = isStopped;
            btnGxReadRunInfo.Enabled = isStopped;
            btnGxSetRunParam.Enabled = isStopped;
            btnGxRunDirectionCW.Enabled = isStopped;
            btnGxRunDirectionCCW.Enabled = isStopped;
        }


        /// <summary>
        /// The full-speed variant also toggles the start button. It leaves the read-info button
        /// enabled so status can still be read.
        /// </summary>
        private void setGxFullSpeedRunWidgetsEnable(bool running)
        {
            bool isStopped = !running;

            tabControlGxSeriesRunMode.Enabled = isStopped;
            btnGxSetRunParam.Enabled = isStopped;
            btnGxRunStart.Enabled = isStopped;
            btnGxRunDirectionCW.Enabled = isStopped;
            btnGxRunDirectionCCW.Enabled = isStopped;
        }


        /// <summary>
        /// Gives the label for the next action: Idle gives Start, Running gives Pause, Pausing
        /// gives Resume. Any other state falls back to Start.
        /// </summary>
        private string getRunControlString(BasePump.RunState runState)
        {
            string str;
            switch (runState)
            {
                case BasePump.RunState.Idle:
                    str = Resources.Start;
                    break;
                case BasePump.RunState.Running:
                    str = Resources.Pause;
                    break;
                case BasePump.RunState.Pausing:
                    str = Resources.Resume;
                    break;
                default:
                    str = Resources.Start;
                    break;
            }
            return str;
        }

        /// <summary>
        /// Follows the same state order as getRunControlString. Idle gives 1, Running 2 and Pausing
        /// 3, each cast to BasePump.RunControl, and any other state gives 1.
        /// </summary>
        private BasePump.RunControl getRunControlIndex(BasePump.RunState runState)
        {
            int idx;
            switch (runState)
            {
                case BasePump.RunState.Idle:
                    idx = 1;
                    break;
                case BasePump.RunState.Running:
                    idx = 2;
                    break;
                case BasePump.RunState.Pausing:
                    idx = 3;
                    break;
                default:
                    idx = 1;
                    break;
            }
            return (BasePump.RunControl)idx;
        }

        /// <summary>
        /// Sends the control that matches the current button label, chosen from the last known
        /// mRunState. On success the start button is disabled, polling starts, and the parameter
        /// widgets stay locked until a read finds the pump stopped.
        /// </summary>
        private void btnGxRunStart_Click(object sender, EventArgs e)
        {
            if (!isSerialCommPortOpened()) { return; }

            // 记录下载参数命令信息
            appendBlankLineToHmiRunLogRecord();
            this.Invoke(updateHmiLogTextHandler, false, true, getRunControlString(selectedPump.mRunState));

            BasePump.RunControl ctrlType = getRunControlIndex(selectedPump.mRunState);
            byte[] runStartCmd = selectedPump.setRunControlCommand(AppSettings.deviceAddress, ctrlType);
            bool ret = serialPortCommunicateWithRetry(runStartCmd, true, 3);
            runStartCmd = null;

            if (!ret)
            {
                MessageBoxEx.Show(this,
                    Resources.PumpStartRunFailed, Resources.Warning, MessageBoxButtons.OK);
            }
            else
            {
                btnGxRunStart.Enabled = false;

                timerRunPeriodTask.Start();
                setGxNormalRunWidgetsEnable(true);
            }
        }

        private void btnGxRunStop_Click(object sender, EventArgs e)
        {
            if (!isSerialCommPortOpened()) { return; }

            // Clearing this flag lets later reads restore the start-button label.
            fullSpeedRunInProgress = false;

            // 记录下载参数命令信息
            appendBlankLineToHmiRunLogRecord();
            this.Invoke(updateHmiLogTextHandler, false, true, Resources.StopRun);

            byte[] restoreOrgCmd = selectedPump.startStopControlCommand(AppSettings.deviceAddress, false);
            bool ret = serialPortCommunicateWithRetry(restoreOrgCmd, true, 3);
            restoreOrgCmd = null;
            // Polling restarts whether or not the stop command succeeded. The next read can then
            // see the pump stop and unlock the widgets.
            timerRunPeriodTask.Start();

            if (!ret)
            {
                MessageBoxEx.Show(this,
                    Resources.PumpStopRunFailed, Resources.Warning, MessageBoxButtons.OK);
            }
        }

        private void btnGxDirectionCW_Click(object sender, EventArgs e)
        {
            if (!isSerialCommPortOpened()) { return; }

            // 记录下载参数命令信息
            appendBlankLineToHmiRunLogRecord();
            this.Invoke(updateHmiLogTextHandler, false, true, Resources.SetRunDirectionClockwise);

            // Direction 0 is sent. On success the code waits 160 ms without blocking the UI, then
            // reads the run info with the default 2 retries and no traffic logging.
            byte[] directionCmd = selectedPump.setRunDirectionCommand(AppSettings.deviceAddress, 0);
            bool ret = serialPortCommunicateWithRetry(directionCmd, true, 3);
            directionCmd = null;

            if (!ret)
            {
                MessageBoxEx.Show(this,
                    Resources.SetClockwiseDirectionFailed, Resources.Warning, MessageBoxButtons.OK);
            }
            else
            {
                delayMillisecondNonBlocking(160);
                readGxSeriesRunInfoAndUpdateUi();
            }
        }

        private void btnGxDirectionCCW_Click(object sender, EventArgs e)
        {
            if (!isSerialCommPortOpened()) { return; }

            // 记录下载参数命令信息
            appendBlankLineToHmiRunLogRecord();
            this.Invoke(updateHmiLogTextHandler, false, true, Resources.SetRunDirectionCounterClockwise);

            // Direction 1 is sent, followed by the same 160 ms wait and read-back as the clockwise
            // handler.
            byte[] directionCmd = selectedPump.setRunDirectionCommand(AppSettings.deviceAddress, 1);
            bool ret = serialPortCommunicateWithRetry(directionCmd, true, 3);
            directionCmd = null;

            if (!ret)
            {
                MessageBoxEx.Show(this,
                    Resources.SetCounterClockwiseDirectionFailed, Resources.Warning, MessageBoxButtons.OK);
            }
            else
            {
                delayMillisecondNonBlocking(160);
                readGxSeriesRunInfoAndUpdateUi();
            }
        }

        private void dateTimeGxSeriesScheduleStartTime_ValueChanged(object sender, EventArgs e)
        {

        }

        private void btnGxSeriesSetScheduleStartTime_Click(object sender, EventArgs e)
        {
            // The chosen time is stored before the past-time check. A rejected time still replaces
            // scheduleRunStartDateTime, but the flag is not set.
            scheduleRunStartDateTime = dateTimeGxSeriesScheduleStartTime.Value;

            // A target in the past is rejected.
            if ((DateTime.Now - scheduleRunStartDateTime).TotalMilliseconds > 0)
            {
                MessageBoxEx.Show(this, Resources.DateTimeSetAheadOfCurrentDateTime, Resources.Information, MessageBoxButtons.OK);
                return;
            }

            scheduleRunStartTimeSet = true;
            updateScheduleRunInformation();
        }

        private void btnGxSeriesClearScheduleStartTime_Click(object sender, EventArgs e)
        {
            scheduleRunStartTimeSet = false;
            updateScheduleRunInformation();
        }

        private void dateTimeGxSeriesScheduleStopTime_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stops the schedule timer when neither time is set. The "in progress" header appears only
        /// while the timer is enabled. The listed times are read from the date pickers, not from
        /// the stored fields, so they show whatever the pickers hold now.
        /// </summary>
        private void updateScheduleRunInformation()
        {
            if (scheduleRunStartTimeSet == false && scheduleRunStopTimeSet == false)
            {
                timerScheduledRun.Stop();
            }

            string str = !timerScheduledRun.Enabled ? ""
                : string.Format("{0}{1}", Resources.ScheduledRunInProgress, strLineEnd);
            string timeStr = "";

            if (scheduleRunStartTimeSet)
            {
                timeStr = dateTimeGxSeriesScheduleStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                str += string.Format("{0}: {1}{2}", Resources.StartDateTime, timeStr, strLineEnd);
            }
            if (scheduleRunStopTimeSet)
            {
                timeStr = dateTimeGxSeriesScheduleStopTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                str += string.Format("{0}: {1}{2}", Resources.StopDateTime, timeStr, strLineEnd);
            }

            textGxScheduleRunInfo.Text = str;
        }

        private void btnGxSeriesSetScheduleStopTime_Click(object sender, EventArgs e)
        {
            // As with the start time, the value is stored even when it is in the past and
            // rejected.
            scheduleRunStopDateTime = dateTimeGxSeriesScheduleStopTime.Value;

            if ((DateTime.Now - scheduleRunStopDateTime).TotalMilliseconds > 0)
            {
                MessageBoxEx.Show(this, Resources.DateTimeSetAheadOfCurrentDateTime, Resources.Information, MessageBoxButtons.OK);
                return;
            }

            scheduleRunStopTimeSet = true;
            updateScheduleRunInformation();
        }

        private void btnGxSeriesClearScheduleStopTime_Click(object sender, EventArgs e)
        {
            scheduleRunStopTimeSet = false;
            updateScheduleRunInformation();
        }

        /// <summary>
        /// Needs at least one of the two times set. Both are checked again against the current time
        /// using the picker values, so a time that has passed since it was set is caught here. The
        /// port is checked only after these checks pass.
        /// </summary>
        private void btnGxStartScheduleRun_Click(object sender, EventArgs e)
        {
            if (scheduleRunStartTimeSet == false && scheduleRunStopTimeSet == false)
            {
                MessageBoxEx.Show(this, Resources.NoScheduleTaskDefined, Resources.Information, MessageBoxButtons.OK);
                return;
            }

            TimeSpan startTimeSpan = DateTime.Now - dateTimeGxSeriesScheduleStartTime.Value;
            TimeSpan stopTimeSpan = DateTime.Now - dateTimeGxSeriesScheduleStopTime.Value;

            if ((scheduleRunStartTimeSet && startTimeSpan.TotalMilliseconds > 0)
                || (scheduleRunStopTimeSet && stopTimeSpan.TotalMilliseconds > 0))
            {
                MessageBoxEx.Show(this, Resources.DateTimeSetAheadOfCurrentDateTime, Resources.Information, MessageBoxButtons.OK);
                return;
            }

            if (!isSerialCommPortOpened()) { return; }

            // 记录下载参数命令信息
            appendBlankLineToHmiRunLogRecord();
            this.Invoke(updateHmiLogTextHandler, false, true, Resources.StartScheduledRun);

            // Tab switching stays disabled while a schedule is pending. It is re-enabled by
            // cancelling, or when the tick has fired both events.
            isTabFunctionSelectable = false;
            // 启动定时任务
            startScheduleRunItemTriggerTimer(500);
            updateScheduleRunInformation();
        }

        /// <summary>
        /// Cancelling stops the timer, clears both flags, and refreshes the info text so it is
        /// empty. Tab selection is restored before the cancel is logged.
        /// </summary>
        private void btnGxCancelScheduleRun_Click(object sender, EventArgs e)
        {
            timerScheduledRun.Stop();
            scheduleRunStartTimeSet = false;
            scheduleRunStopTimeSet = false;
            updateScheduleRunInformation();
            isTabFunctionSelectable = true;

            // 记录下载参数命令信息
            appendBlankLineToHmiRunLogRecord();
            this.Invoke(updateHmiLogTextHandler, false, true, Resources.CancelScheduledRun);
        }

        /// <summary>
        /// Stops and then restarts timerScheduledRun, so its next tick is measured from now.
        /// </summary>
        private void startScheduleRunItemTriggerTimer(int interval = 500)
        {
            timerScheduledRun.Stop();
            timerScheduledRun.Enabled = true;
            timerScheduledRun.Start();
        }

        /// <summary>
        /// On each tick, a due start is handled before a due stop, and both can fire on the same
        /// tick. Each flag is cleared before its command is sent, so an event fires only once even
        /// if sending fails. The outcome is logged as succeeded or failed, and polling starts. Once
        /// both flags are clear the timer shuts itself off and tab selection returns.
        /// </summary>
        private void timerSchedule_Tick(object sender, EventArgs e)
        {
            bool haveScheduleItemHandled = false;

            // 保留在定时器中执行
            if (scheduleRunStartTimeSet)
            {
                if ((DateTime.Now - scheduleRunStartDateTime).TotalMilliseconds > 0)
                {
                    scheduleRunStartTimeSet = false;

                    // 记录下载参数命令信息
                    appendBlankLineToHmiRunLogRecord();
                    this.Invoke(updateHmiLogTextHandler, false, true, Resources.ScheduledRunStartEvent);

                    byte[] startPumpCommand = selectedPump.startStopControlCommand(AppSettings.deviceAddress, true);
                    bool ret = serialPortCommunicateWithRetry(startPumpCommand, true, 3);
                    startPumpCommand = null;

                    string s = string.Format("{0} {1}",
                        Resources.ScheduledStartRunTaskExecuted, ret ? Resources.Succeeded : Resources.Failed);
                    this.Invoke(updateHmiLogTextHandler, false, true, s);

                    haveScheduleItemHandled = true;
                    timerRunPeriodTask.Start();
                }
            }

            if (scheduleRunStopTimeSet)
            {
                if ((DateTime.Now - scheduleRunStopDateTime).TotalMilliseconds > 0)
                {
                    scheduleRunStopTimeSet = false;

                    // 记录下载参数命令信息
                    appendBlankLineToHmiRunLogRecord();
                    this.Invoke(updateHmiLogTextHandler, false, true, Resources.ScheduledRunStopEvent);

                    byte[] stopPumpCommand = selectedPump.startStopControlCommand(AppSettings.deviceAddress, false);
                    bool ret = serialPortCommunicateWithRetry(stopPumpCommand, true, 3);
                    stopPumpCommand = null;

                    string s = string.Format("{0} {1}",
                        Resources.ScheduledStopRunTaskExecuted, ret ? Resources.Succeeded : Resources.Failed);
                    this.Invoke(updateHmiLogTextHandler, false, true, s);

                    haveScheduleItemHandled = true;
                    timerRunPeriodTask.Start();
                }
            }

            if (scheduleRunStartTimeSet == false && scheduleRunStopTimeSet == false)
            {
                timerScheduledRun.Enabled = false;
                timerScheduledRun.Stop();
                isTabFunctionSelectable = true;
            }

            // The info text is rebuilt only when an event fired on this tick, which avoids
            // rewriting it on every tick.
            if (haveScheduleItemHandled)
            {
                updateScheduleRunInformation();
            }
        }
    }
}
