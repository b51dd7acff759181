/*
 * Keeps the main form's device-configuration and run-control widgets in step with the selected
 * pump, and drives the model-number, factory-reset and serial-number lookup actions over the
 * serial port and a SQLite table of serial numbers. updateDeviceConfigWidgets shows or hides the
 * model-number controls and always ends by calling updateRunControlWidget. That method copies the
 * pump's recipe parameters into the continuous, timed and dosing tabs. updatePumpHeadAndTubingList
 * fills the pump head combos first, then the tubing list for the chosen head, then the tubing
 * combos. The serial-number helpers share snListInDefinedDate: loadSerialNumberFromDatabase
 * replaces it, and getNextValidBatchNumber and btnRecordedSN_Click read it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

using TorsaZa.Properties;

using System.Data.SQLite;

namespace TorsaZa
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Picks one of five layouts for the model-number controls from the selected pump's flags
        /// and HMI model type, then refreshes the run-control tabs from the pump's recipe.
        /// </summary>
        private void updateDeviceConfigWidgets()
        {
            // device model type
            comboBoxModelNumSet.Items.Clear();
            // With device configuration disabled, the four device fields are blanked and the
            // visibility of the model controls is left as it is.
            if (!selectedPump.mDeviceConfigEnable)
            {
                updateDeviceConfigWidget("", "", "", "");
            }
            else if (!selectedPump.mHmiModelSetEnable)
            {
                // The pump does not allow its model to be set from the HMI, so the label, both
                // inputs and the set button are all hidden.
                textModelNumSet.Visible = false;
                labelSetModelNumber.Visible = false;
                comboBoxModelNumSet.Visible = false;
                btnModelNumberSet.Visible = false;
            }
            else if (selectedPump.mHmiModelType == BasePump.HmiModelType.AsciiOption ||
                selectedPump.mHmiModelType == BasePump.HmiModelType.ValueOption)
            {
                // Option types pick from a list, so the free-text box is hidden and the combo box
                // is used instead.
                textModelNumSet.Visible = false;
                // The pump's option lists are rebuilt only when the settings hold entries; with an
                // empty settings list, whatever the pump already holds is shown.
                if (AppSettings.deviceConfig.modelOptionList.Count > 0)
                {
                    if (selectedPump.mHmiModelOptions == null)
                    {
                        selectedPump.mHmiModelOptions = new List<string>();
                    }
                    if (selectedPump.mModelStrSet == null)
                    {
                        selectedPump.mModelStrSet = new List<string>();
                    }
                    // Both lists are cleared together and filled in the same loop, so index i in
                    // the display list always matches index i in the list of strings sent to the
                    // device.
                    selectedPump.mHmiModelOptions.Clear();
                    selectedPump.mModelStrSet.Clear();

                    foreach (string item in AppSettings.deviceConfig.modelOptionList)
                    {
                        // Each entry has the form "label:value". For example "A100:X1" shows
                        // "A100" in the combo box and sends "X1". If an entry has more than one
                        // colon, only the first two parts are used.
                        string[] pairs = item.Split(':');
                        if (pairs.Length < 2)
                        {
                            // An entry with no colon has no value to send, so it is skipped rather
                            // than added to one list only.
                            continue;
                        }
                        selectedPump.mHmiModelOptions.Add(pairs[0]);
                        selectedPump.mModelStrSet.Add(pairs[1]);

                    }
                }

                foreach (string item in selectedPump.mHmiModelOptions)
                {
                    comboBoxModelNumSet.Items.Add(item);
                }
                if (comboBoxModelNumSet.Items.Count > 0)
                {
                    // The first option is preselected, so the set button has a valid index into
                    // mModelStrSet as soon as the list is not empty.
                    comboBoxModelNumSet.SelectedIndex = 0;
                }
                // With no options, the combo box and button are hidden so that an empty choice
                // cannot be sent.
                bool visible = (selectedPump.mHmiModelOptions != null && selectedPump.mHmiModelOptions.Count > 0);
                labelSetModelNumber.Visible = visible;
                comboBoxModelNumSet.Visible = visible;
                btnModelNumberSet.Visible = visible;
            }
            else if (selectedPump.mHmiModelType == BasePump.HmiModelType.AsciiText)
            {
                // A free-text model uses the text box, whose trimmed contents
                // btnModelNumberSet_Click sends as they are.
                comboBoxModelNumSet.Visible = false;
                textModelNumSet.Visible = true;

                labelSetModelNumber.Visible = true;
                btnModelNumberSet.Visible = true;
            }
            else if (selectedPump.mHmiModelType == BasePump.HmiModelType.PreDefined)
            {
            }
            else
            {
                // Any other model type hides every model-number control.
                textModelNumSet.Visible = false;
                labelSetModelNumber.Visible = false;
                comboBoxModelNumSet.Visible = false;
                btnModelNumberSet.Visible = false;
            }

            // Runs on every branch, so the run-control tabs follow each change of pump or
            // configuration.
            updateRunControlWidget();
        }

        /// <summary>
        /// Copies the recipe parameters of the GX series pump into the widgets of all three run
        /// modes. For any other pump it does nothing. An exception in any step stops the rest of
        /// the copy and is written to the HMI log.
        /// </summary>
        private void updateRunControlWidget()
        {
            try
            {
                // Compares against the GX series singleton, so only that pump's recipe layout is
                // handled here.
                if (selectedPump == GxSeries.instance())
                {
                    BasePump.RecipeParameter recParam = selectedPump.mRecipeParam;
                    #region planetary gear pmp
                    // Setting a NumericUpDown value outside its Minimum and Maximum throws
                    // ArgumentOutOfRangeException, which falls through to the catch block below.
                    numQuantModeSchemeNum.Value = Convert.ToDecimal(recParam.recipeId);
                    textQuantModeRecipeName.Text = recParam.recipeName;
                    textQuantModeFluidName.Text = recParam.fluidName;

                    // gx direction
                    gxContModeRunDir = recParam.runDirection;
                    // The same run direction is stored for all three modes before
                    // updateGxRunParamDirectionWidgets redraws the direction controls from these
                    // fields.
                    gxTimedModeRunDir = recParam.runDirection;
                    gxQuantModeRunDir = recParam.runDirection;
                    updateGxRunParamDirectionWidgets();

                    // Continuous mode
                    int index = 0;
                    // Both indexes stay 0, so each mode's pump head and tubing combo is reset to
                    // its first entry and is not restored from the recipe.
                    int oldIndex = 0;
                    if (comboBoxContModePumpHead.Items.Count > 0)
                    {
                        comboBoxContModePumpHead.SelectedIndex = index;
                        comboBoxContModeTubing.SelectedIndex = oldIndex;
                    }

                    // timed mode
                    if (comboBoxTimedModePumpHead.Items.Count > 0)
                    {
                        comboBoxTimedModePumpHead.SelectedIndex = index;
                        comboBoxTimedModeTubing.SelectedIndex = oldIndex;
                    }

                    // quantified mode
                    if (comboBoxQuantModePumpHead.Items.Count > 0)
                    {
                        comboBoxQuantModePumpHead.SelectedIndex = index;
                        comboBoxQuantModeTubing.SelectedIndex = oldIndex;
                    }

                    #region quantified mode
                    index = 0;
                    numQuantModeTargetVolumeValue.Value = Convert.ToDecimal(recParam.targetVolumeValue);
                    // When the recipe unit is not found in the unit table, the unit combo keeps
                    // its current selection.
                    if (getUnitWidgetIndex(recParam.targetVolumeUnit, out index, ref AppSettings.volumeUnitTable))
                    {
                        comboBoxQuantModeTargetVolumeUnit.SelectedIndex = index;
                    }

                    numQuantModeFluidDensityValue.Value = Convert.ToDecimal(recParam.fluidDensityValue);
                    if (getUnitWidgetIndex(recParam.fluidDensityUnit, out index, ref AppSettings.densityUnitTable))
                    {
                        comboBoxQuantModeFluidDensityUnit.SelectedIndex = index;
                    }
                    #endregion

                    #region Continuous mode
                    numContModeFlowRateValue.Value = Convert.ToDecimal(recParam.flowRateValue);

                    // The continuous and timed modes share one flow rate value and one unit
                    // lookup.
                    numTimedModeFlowRateValue.Value = Convert.ToDecimal(recParam.flowRateValue);

                    if (getUnitWidgetIndex(recParam.flowRateUnit, out index, ref AppSettings.flowRateUnitTable))
                    {
                        comboBoxContModeFlowRateUnit.SelectedIndex = index;
                        comboBoxTimedModeFlowRateUnit.SelectedIndex = index;
                    }

                    // run speed
                    numContModeRunSpeedValue.Value = Convert.ToDecimal(recParam.runSpeedValue);
                    // The run speed unit is always set to the first entry, whatever the recipe
                    // holds.
                    comboBoxContModeRunSpeedUnit.SelectedIndex = 0;

                    numTimedModeRunSpeedValue.Value = Convert.ToDecimal(recParam.runSpeedValue);
                    comboBoxTimedModeRunSpeedUnit.SelectedIndex = 0;
                    #endregion

                    #region timed mode
                    numTimedModeRunTimeValue.Value = Convert.ToDecimal(recParam.runTimeValue);
                    // The timed and dosing modes share the run time, and their unit is looked up
                    // in runTimeUnitTable.
                    numQuantModeRunTimeValue.Value = Convert.ToDecimal(recParam.runTimeValue);
                    if (getUnitWidgetIndex(recParam.runTimeUnit, out index, ref AppSettings.runTimeUnitTable))
                    {
                        comboBoxTimedModeRunTimeUnit.SelectedIndex = index;
                        comboBoxQuantModeRunTimeUnit.SelectedIndex = index;
                    }

                    numTimedModeIntervalTimeValue.Value = Convert.ToDecimal(recParam.intervalTimeValue);
                    numQuantModeIntervalTimeValue.Value = Convert.ToDecimal(recParam.intervalTimeValue);
                    // The interval time and the anti-drip pre-delay below also use
                    // runTimeUnitTable as their unit list.
                    if (getUnitWidgetIndex(recParam.intervalTimeUnit, out index, ref AppSettings.runTimeUnitTable))
                    {
                        comboBoxTimedModeIntervalTimeUnit.SelectedIndex = index;
                        comboBoxQuantModeIntervalTimeUnit.SelectedIndex = index;
                    }
                    #endregion

                    #region quantified
                    numQuantModeAntidripPreDelayValue.Value = Convert.ToDecimal(recParam.antidripPreDelayValue);
                    if (getUnitWidgetIndex(recParam.antidripPreDelayUnit, out index, ref AppSettings.runTimeUnitTable))
                    {
                        comboBoxQuantModeAntidripPreDelayUnit.SelectedIndex = index;
                    }
                    #endregion

                    #region anti drip all modes
                    numContModeAntidripAngleValue.Value = Convert.ToDecimal(recParam.antidripAngle);
                    numTimedModeAntidripAngleValue.Value = Convert.ToDecimal(recParam.antidripAngle);
                    numQuantModeAntidripAngleValue.Value = Convert.ToDecimal(recParam.antidripAngle);
                    #endregion

                    #region run cycles
                    numTimedModeRunCycles.Value = Convert.ToDecimal(recParam.runCycles);
                    numQuantModeRunCycles.Value = Convert.ToDecimal(recParam.runCycles);
                    #endregion
                    #endregion planetary gear pmp
                }
            }
            catch (Exception e)
            {
                // Logs through Invoke with the handler updateHmiLogTextHandler, so the message is
                // written on the UI thread.
                Invoke(updateHmiLogTextHandler, false, true, "Warning: run control widget update error: " + e.Message);
            }
        }

        /// <summary>
        /// Finds a unit string in a table without regard to case and returns its position through
        /// index. Example: with the table {"mL","L"}, the unit "ml" gives index 0 and true. If
        /// nothing matches, index is 0 and the result is false, and callers then skip setting the
        /// combo. The table is passed by ref but never reassigned.
        /// </summary>
        private bool getUnitWidgetIndex(string unit, out int index, ref string[] unitStrList)
        {
            index = 0;
            bool found = false;

            int len = unitStrList.Length;
            for (int i = 0; i < len; ++i)
            {
                if (String.Compare(unit, unitStrList[i], true) == 0)
                {
                    index = i;
                    found = true;
                    // Stops at the first match, so a unit listed twice always maps to its first
                    // position.
                    break;
                }
            }

            return found;
        }

        /// <summary>
        /// Builds the pump head list for the current GX series, minus any heads disabled for this
        /// model, and fills the pump head combos of all three modes with it. It then builds the
        /// tubing list for the first head and fills the three tubing combos. It stops early when
        /// either list comes out empty.
        /// </summary>
        private void updatePumpHeadAndTubingList()
        {
            List<GxSeriesSettings.PumpHeadType> disabledPumpHeadList = new List<GxSeriesSettings.PumpHeadType>();
            // The disabled heads are returned through the ref list, and only that list's contents
            // are used below.
            bool disabled = selectedPump.getDisabledPumpHeadList(
                                                                (int)gxSeriesId,
                                                                selectedPump.mModelName,
                                                                ref disabledPumpHeadList);
            gxSeriesPumpHeadList.Clear();

            foreach (var item in GxSeriesSettings.pumpHeadPairsTable)
            {
                // Only the first table entry for this series is used, because the loop breaks
                // after it.
                if (item.series == gxSeriesId)
                {
                    // An empty disabled list means the model keeps every head the series offers.
                    if (disabledPumpHeadList.Count == 0)
                    {
                        // not disabled model
                        gxSeriesPumpHeadList.AddRange(item.pumpHeadList);
                    }
                    else
                    {
                        // disabled model
                        foreach (var item1 in item.pumpHeadList)
                        {
                            // Removes each disabled head while keeping the series order of the
                            // remaining heads.
                            if (!disabledPumpHeadList.Contains(item1))
                            {
                                gxSeriesPumpHeadList.Add(item1);
                            }
                        }
                    }

                    break;
                }
            }
            
            // The first head is selected whenever one exists. The value -1 marks an empty list,
            // and then the combos are not touched.
            pumpHeadSelectedIndex = gxSeriesPumpHeadList.Count > 0 ? 0 : -1;
            if (pumpHeadSelectedIndex < 0)
            {
                return;
            }

            // update pump head and tubing list
            updateGxx00RunControlPumpHeadWidget(ref comboBoxContModePumpHead, 
                                                gxSeriesPumpHeadList, 
                                                (int)gxSeriesId, 
                                                gx00ModelIndex, 
                                                pumpHeadSelectedIndex);
            updateGxx00RunControlPumpHeadWidget(ref comboBoxTimedModePumpHead, 
                                                gxSeriesPumpHeadList, 
                                                (int)gxSeriesId, 
                                                gx00ModelIndex, 
                                                pumpHeadSelectedIndex);
            updateGxx00RunControlPumpHeadWidget(ref comboBoxQuantModePumpHead, 
                                                gxSeriesPumpHeadList, 
                                                (int)gxSeriesId, 
                                                gx00ModelIndex, 
                                                pumpHeadSelectedIndex);

            // Must run before the tubing combos are filled, because it rebuilds
            // gxSeriesTubingList, which they read. The tubing list always belongs to the first
            // head here.
            updateGxSeriesTubingList(gxSeriesPumpHeadList[pumpHeadSelectedIndex]);
            gxSeriesTubingSelectedIndex = gxSeriesTubingList.Count > 0 ? 0 : -1;
            if (gxSeriesTubingSelectedIndex < 0)
            {
                return;
            }
            // The continuous, timed and dosing tubing combos are all refilled here.
            updateGxSeriesRunControlTubingWidget(ref comboBoxContModeTubing,
                                                gxSeriesTubingList,
                                                gx00ModelIndex,
                                                gxSeriesTubingSelectedIndex);
            updateGxSeriesRunControlTubingWidget(ref comboBoxTimedModeTubing,
                                                gxSeriesTubingList,
                                                gx00ModelIndex,
                                                gxSeriesTubingSelectedIndex);
            updateGxSeriesRunControlTubingWidget(ref comboBoxQuantModeTubing,
                                                gxSeriesTubingList,
                                                gx00ModelIndex,
                                                gxSeriesTubingSelectedIndex);
        }

        /// <summary>
        /// Rebuilds the tubing lists for one pump head from the pump-head-to-tubing configuration.
        /// The first matching entry supplies both the full parameter records and the plain list of
        /// tubing types. An unknown head leaves the type list empty and leaves the parameter list
        /// unchanged.
        /// </summary>
        private void updateGxSeriesTubingList(GxSeriesSettings.PumpHeadType selection)
        {
            gxSeriesTubingList.Clear();
            foreach (var item in GxSeriesSettings.pumpHeadTubingListPairConfig)
            {
                if (item.pumpHead == selection)
                {
                    gxSeriesTubingParamList.Clear(); // all tubing params for the pump head
                    gxSeriesTubingParamList.AddRange(item.tubingList);
                    
                    foreach (var item1 in item.tubingList)
                    {
                        gxSeriesTubingList.Add(item1.type); // tubing type list for the pump head
                    }
                    break;
                }
            }
        }

        // pump head tubing setting
        private void updateGxx00RunControlPumpHeadWidget(ref ComboBox comboBoxPumpHead, List<GxSeriesSettings.PumpHeadType> list, int seriesIndex, int modelId, int selectedIndex)
        {
            // Each call clears the combo first, so repeated refreshes do not duplicate entries.
            comboBoxPumpHead.Items.Clear();

            foreach (var item in list)
            {
                // Each head type is turned into display text through the config table. A type
                // listed there more than once adds one entry per listing, and a type missing from
                // it adds none.
                foreach (var item1 in GxSeriesSettings.pumpHeadConfigTable)
                {
                    if (item1.type == item)
                    {
                        comboBoxPumpHead.Items.Add(item1.str); // combobox widget list
                    }
                }
            }

            // An index past the end falls back to the first entry.
            comboBoxPumpHead.SelectedIndex = selectedIndex < comboBoxPumpHead.Items.Count ? selectedIndex : 0;
        }

        // tubing list setting
        private void updateGxSeriesRunControlTubingWidget(ref ComboBox comboBoxTubing, List<GxSeriesSettings.TubingType> list, int modelId, int selectedIndex)
        {
            // Fills a tubing combo with the display text of each tubing type, looked up in
            // tubingConfgTable, in list order.
            comboBoxTubing.Items.Clear();
            foreach (var item in list)
            {
                // update widget item
                foreach (var item1 in GxSeriesSettings.tubingConfgTable)
                {
                    if (item1.type == item)
                    {
                        comboBoxTubing.Items.Add(item1.str);
                    }
                }
            }

            // The selection is made only when the index exists. An index past the end leaves the
            // combo with no selection.
            if (selectedIndex < comboBoxTubing.Items.Count)
            {
                // cause the widget triggered with this update
                Invoke(updateComboBoxSelectedIndexHandler, comboBoxTubing, selectedIndex);
            }
        }

        /// <summary>
        /// Sends a new model number to the device at the configured address. It checks the input
        /// and the port, handles the configuration password, sends with up to three tries, logs and
        /// shows the result, and on success reads the device configuration back.
        /// </summary>
        private void btnModelNumberSet_Click(object sender, EventArgs e)
        {
            // For option types, the string sent is the value paired with the selected label (see
            // updateDeviceConfigWidgets). Otherwise it is the trimmed text from the text box.
            string modelNumber = selectedPump.mHmiModelType == BasePump.HmiModelType.AsciiOption ||
                                 selectedPump.mHmiModelType == BasePump.HmiModelType.ValueOption ?
                                 selectedPump.mModelStrSet[comboBoxModelNumSet.SelectedIndex] :
                                 textModelNumSet.Text.Trim();
            if (modelNumber.Trim().Length == 0)
            {
                MessageBoxEx.Show(this, Resources.ModelUndefined, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }

            // check serial port status
            if (!serialPort.IsOpen)
            {
                MessageBoxEx.Show(this, Resources.OpenCommPortFirst, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            appendBlankLineToHmiRunLogRecord();
            Invoke(updateHmiLogTextHandler, false, true, Resources.SetModelName);
            int addr = AppSettings.deviceAddress;
            // Any password exchange has to succeed before the set command is built. If it fails,
            // the command is skipped but the port clean-up below still runs.
            bool success = handleDeviceConfigPassword(addr);
            if (success)
            {
                // send command to the pump
                byte[] sendData = selectedPump.setDeviceModelNumberCommand(
                    addr,
                    selectedPump.mHmiModelType,
                    modelNumber,
                    AppSettings.deviceConfig.deviceCfgPwdEnable,
                    AppSettings.deviceConfig.devConfigPassword);
                // A null command means the pump could not build one for this model type and value,
                // which is reported as an unknown error.
                if (sendData != null)
                {
                    success = serialPortCommunicateWithRetry(sendData, true, 3);
                }
                else
                {
                    MessageBoxEx.Show(this, Resources.ModelSetUnknowError, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.None);
                    success = false;
                }
                sendData = null;
            }
            // Called whether or not the set succeeded.
            handleSerialCommDisable(addr);

            string resultStr = success ? Resources.ModelNumberSetSucceeded : Resources.ModelNumberSetFailed;


            // The log line joins a timestamp, the result, the model number and the device address,
            // for example "<time>  <result>  <label> X1. <address label> 1".
            string msg = string.Format("{0}  {1}  {2} {3}. {4}",
                AppSettings.dateTimeString(true, true, true), resultStr,
                Resources.ModelNumber, modelNumber,
                Resources.DeviceAddress + " " + addr.ToString());
            Invoke(updateHmiLogTextHandler, false, false, msg);

            string msgBox = success ? resultStr : resultStr + strLineEnd + Resources.CheckCommAndDeviceAddress;
            MessageBoxEx.Show(this,msgBox, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.None);

            if (success)
            {
                // Reads the device configuration again so the widgets show the value the device
                // now reports.
                success = handleDeviceConfiguration();
                if (!success)
                {
                    // prompt of cannot read the configuration
                    MessageBoxEx.Show(this, Resources.DeviceConfigReadFailed, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Switches the interface to whichever language is not current by calling the matching menu
        /// handler directly, then refreshes the tooltips in the new language.
        /// </summary>
        private void toolStripButtonChineseEnglish_Click(object sender, EventArgs e)
        {
            if (AppSettings.languageSetting == AppSettings.Language.Chinese)
            {
                englishToolStripMenuItem_Click(null, null);
            }
            else
            {
                chineseToolStripMenuItem_Click(null, null);
            }

            updateToolTips();
        }

        /// <summary>
        /// Shows the batch numbers already recorded for the manufacturing date at the start of the
        /// entered serial number. Example: "20180101001" is split into "2018", "01" and "01" and
        /// checked by parsing "2018-01-01 00:00:00". Records are then loaded for "20180101".
        /// </summary>
        private void btnRecordedSN_Click(object sender, EventArgs e)
        {
            unfocusPressedButton();
            
            // check the input text
            string currentSNStr = textSerialNumberSet.Text;
            // Input with spaces or special characters is rejected before the date is checked.
            if (currentSNStr.Contains(" "))
            {
                MessageBoxEx.Show(this, Resources.SpaceExistedInSerialNumber, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (AppSettings.containSpecialCharacters(currentSNStr))
            {
                MessageBoxEx.Show(this, Resources.SerialNumberContainsSpecialCharacter, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The date is taken from the first eight characters, so anything shorter cannot
            // contain one.
            if (currentSNStr.Length < 8)
            {
                MessageBoxEx.Show(this, Resources.InvalidDateInSerialNumber, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string validDateStr = String.Format("{0}-{1}-{2}", currentSNStr.Substring(0, 4), currentSNStr.Substring(4, 2), currentSNStr.Substring(6, 2));
            DateTime dt;
            // TryParse catches impossible dates such as month 13. A date that is not valid stops
            // the method before the database is queried.
            bool isValidDateStr = DateTime.TryParse(String.Format("{0} 00:00:00", validDateStr), out dt);

            if (!isValidDateStr)
            {
                MessageBoxEx.Show(this, Resources.InvalidDateInSerialNumber, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // load today's serial number
            currentDateStr = currentSNStr.Substring(0, 8);
            // Replaces snListInDefinedDate, which is read both here and by
            // getNextValidBatchNumber.
            loadSerialNumberFromDatabase(currentDateStr);

            if (snListInDefinedDate.Count == 0)
            {
                // find no record
                string text1 = Resources.NoRecordSN;
                MessageBoxEx.Show(this, text1, Resources.RecordedSerialNumber, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            else
            {
                // Lists the parsed batch numbers in ascending order, separated by commas.
                string text1 = Resources.ManufacturingDate + ":  " + validDateStr + strLineEnd + 
                               Resources.DeviceNumber + ":  " + string.Join(",  ", snListInDefinedDate);
                MessageBoxEx.Show(this, text1, Resources.RecordedSerialNumber, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }

        /// <summary>
        /// Asks the device at the configured address to return to factory settings. The serial port
        /// must be open, the feature must be enabled in the device configuration, and the user must
        /// confirm.
        /// </summary>
        private void btnFactoryReset_Click(object sender, EventArgs e)
        {
            unfocusPressedButton();

            // check serial port status
            if (!serialPort.IsOpen)
            {
                MessageBoxEx.Show(this, Resources.OpenCommPortFirst, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (!AppSettings.deviceConfig.factoryResetEnable)
            {
                MessageBoxEx.Show(this, Resources.FactoryResetNotAvailable, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (MessageBoxEx.Show(Resources.FactoryResetPrompt, Resources.Prompt, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }
            // reset process
            int addr = AppSettings.deviceAddress;
            string manufacturer = "";
            string modelNumber = "";
            string serialNumber = "";
            string versionNumber = "";
            // Address 0 is treated as broadcasting. No reset command is sent, the device fields
            // are blanked and the user is told the configuration cannot be read.
            bool isBroadcasting = (addr == 0);
            if (isBroadcasting)
            {
                updateDeviceConfigWidget(manufacturer, modelNumber, serialNumber, versionNumber);
                MessageBoxEx.Show(this, Resources.BroadcastingAndDeviceConfigNotRead, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // step-1: send command
                byte[] sendData = selectedPump.factoryResetCommand(addr);

                // step-2: process response
                bool success = serialPortCommunicateWithRetry(sendData, true, 3);

                string resultStr = success ? Resources.FactoryResetSucceeded : Resources.FactoryResetFailed;


                string msg = string.Format("{0}  {1}  {2} {3}.",
                    AppSettings.dateTimeString(true, true, true), resultStr,
                    Resources.FactoryReset,
                    Resources.DeviceAddress + " " + addr.ToString());
                Invoke(updateHmiLogTextHandler, false, false, msg);

                string msgBox = success ? resultStr : resultStr + strLineEnd + Resources.CheckCommAndDeviceAddress;
                MessageBoxEx.Show(this, msgBox, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.None);

            }
        }

        /// <summary>
        /// Shows the current local time, with the hour in 24-hour format, each time the timer
        /// fires.
        /// </summary>
        private void timerTick_Tick(object sender, EventArgs e)
        {
            labelActualDateTime.Text = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
        }

        /// <summary>
        /// Returns the smallest batch number not yet used for the loaded date, starting from val.
        /// Values of zero or less start at 1. Example: with the recorded numbers {1,2,4}, val 0
        /// becomes 1, which is taken, then 2, which is taken, so 3 is returned. The result depends
        /// on loadSerialNumberFromDatabase having been called for the wanted date first.
        /// </summary>
        private int getNextValidBatchNumber(int val)
        {
            val = val <= 0 ? 1 : val;

            if (snListInDefinedDate.Count == 0)
            {
                return val;
            }
            while(true)
            {
                // Each step searches the whole list, so a run of used numbers costs one search per
                // number.
                if (snListInDefinedDate.Exists(item => item == val))
                {
                    val++;
                    continue;
                }

                return val;
            }
        }

        #region serial number related function
        // load all serial number in the designated date
        // manufactureDate example: 20180101
        private bool loadSerialNumberFromDatabase(string dateStr)
        {
            // A new list is created on every call, so a date with no rows leaves the shared list
            // empty instead of holding the previous date's numbers.
            snListInDefinedDate = new List<long>();
            string connStr = string.Format("Data Source={0};", databaseFilename);
            // The date is bound as a parameter and not pasted into the SQL text.
            string queryStr = "SELECT * from tbl_serial_number WHERE manuf_date=@manufDate";

            SQLiteConnection connection = new SQLiteConnection(connStr);
            SQLiteCommand command = new SQLiteCommand(queryStr, connection);
            command.Parameters.AddWithValue("@manufDate", dateStr);
            connection.Open();
            // SELECT * returns columns in table order, so the fixed column indexes used below
            // depend on that order.
            SQLiteDataReader reader = command.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    // column index: manuf_date = 0, batch_number = 1
                    long batchNumber = 0;
                    // A batch value that does not parse as a number is recorded as 0, because
                    // TryParse sets its out value to 0 on failure.
                    long.TryParse(reader.GetString(1), out batchNumber);
                    snListInDefinedDate.Add(batchNumber);
                }
                snListInDefinedDate.Sort((x, y) => x.CompareTo(y));
            }
            connection.Close();
            command = null;
            connection.Dispose();

            // The result is always true. Database errors are not caught here and reach the caller
            // as exceptions.
            return true;
        }

        // save serial number to sqlite database
        // dateStr: 20180101
        // snStr: 20180101001
        private bool saveSerialNumberToDatabase(string dateStr, string snStr)
        {
            // The batch number is what is left of the serial number after the date text is
            // removed. Example: "20180101001" with "20180101" leaves "001".
            string batchNumber = snStr.Replace(dateStr, "");
            string modelName = AppSettings.deviceConfig.modelName;

            string connStr = string.Format("Data Source={0};", databaseFilename);
            // All four values are bound as parameters.
            string insertStr = "INSERT into tbl_serial_number(manuf_date,batch_number,serial_number,model) values(@manufDate,@batchNumber,@serialNumber,@model)";

            SQLiteConnection connection = new SQLiteConnection(connStr);
            SQLiteCommand command = new SQLiteCommand(insertStr, connection);
            command.Parameters.AddWithValue("@manufDate", dateStr);
            command.Parameters.AddWithValue("@batchNumber", batchNumber);
            command.Parameters.AddWithValue("@serialNumber", snStr);
            command.Parameters.AddWithValue("@model", modelName);
            connection.Open();
            command.ExecuteNonQuery();
            connection.Close();
            command = null;
            connection.Dispose();

            return true;
        }

        // read manufacture date record from serial number table
        // used to generate drop list GUI
        // return manufacture date list in ascending order
        private List<string> getDateListFromDatabase()
        {
            List<string> dateList = new List<string>();

            string connStr = string.Format("Data Source={0};", databaseFilename);
            string queryStr = "SELECT * from tbl_serial_number";

            SQLiteConnection connection = new SQLiteConnection(connStr);
            SQLiteCommand command = new SQLiteCommand(queryStr, connection);
            connection.Open();
            SQLiteDataReader reader = command.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    // column index: manuf_date = 0, batch_number = 1, serial_number = 2, model = 3
                    string dateStr = reader.GetString(0);
                    // Contains on a list makes the duplicate check linear per row, and only the
                    // first occurrence of each date is kept.
                    if (!dateList.Contains(dateStr))
                    {
                        dateList.Add(dateStr);
                    }
                }

                // For eight-digit yyyyMMdd strings, string order is the same as date order.
                dateList.Sort((x, y) => x.CompareTo(y));
            }
            connection.Close();
            command = null;
            connection.Dispose();

            return dateList;
        }

        /// <summary>
        /// Fills the caller's list with the full serial numbers recorded on one date, sorted as
        /// strings. The list is cleared first, so a date with no rows returns it empty.
        /// </summary>
        private bool getDateBasedSerialNumberFromDatabase(string dateStr, ref List<string> snList)
        {
            snList.Clear();
            string connStr = string.Format("Data Source={0};", databaseFilename);
            string queryStr = "SELECT * from tbl_serial_number WHERE manuf_date=@manufDate";

            SQLiteConnection connection = new SQLiteConnection(connStr);
            SQLiteCommand command = new SQLiteCommand(queryStr, connection);
            command.Parameters.AddWithValue("@manufDate", dateStr);
            connection.Open();
            SQLiteDataReader reader = command.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    // column index: manuf_date = 0, batch_number = 1, serial_number = 2, model = 3
                    snList.Add(reader.GetString(2));
                }

                // Serial numbers that share a date prefix and have equal-width batch parts sort in
                // batch order.
                snList.Sort((x, y) => x.CompareTo(y));
            }
            connection.Close();
            command = null;
            connection.Dispose();

            return true;
        }

        // read model number record from serial number table
        // used to generate drop list GUI
        // return model number list in ascending order
        private List<string> getModelListFromDatabase()
        {
            List<string> modelList = new List<string>();

            string connStr = string.Format("Data Source={0};", databaseFilename);
            string queryStr = "SELECT * from tbl_serial_number";

            SQLiteConnection connection = new SQLiteConnection(connStr);
            SQLiteCommand command = new SQLiteCommand(queryStr, connection);
            connection.Open();
            SQLiteDataReader reader = command.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    // column index: manuf_date = 0, batch_number = 1, serial_number = 2, model = 3
                    string modelName = reader.GetString(3);
                    if (!modelList.Contains(modelName))
                    {
                        modelList.Add(modelName);
                    }
                }

                modelList.Sort((x, y) => x.CompareTo(y));
            }
            connection.Close();
            command = null;
            connection.Dispose();

            return modelList;
        }

        // get serial number list filtered by designated model name
        private bool getModelBasedSerialNumberFromDatabase(string modelStr, ref List<string> snList)
        {
            snList.Clear();
            string connStr = string.Format("Data Source={0};", databaseFilename);
            string queryStr = "SELECT * from tbl_serial_number WHERE model=@model";

            SQLiteConnection connection = new SQLiteConnection(connStr);
            SQLiteCommand command = new SQLiteCommand(queryStr, connection);
            command.Parameters.AddWithValue("@model", modelStr);
            connection.Open();
            SQLiteDataReader reader = command.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    // column index: manuf_date = 0, batch_number = 1, serial_number = 2, model = 3
                    snList.Add(reader.GetString(2));
                }

                snList.Sort((x, y) => x.CompareTo(y));
            }
            connection.Close();
            command = null;
            connection.Dispose();

            return true;
        }

        private void dateBasedSerialNumberToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void modelBasedSerialNumberToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// After the user confirms, deletes the communication log file. On failure, writes the
        /// error to the HMI log and shows a warning naming the file.
        /// </summary>
        private void menuItemClearRecord_Click(object sender, EventArgs e)
        {
            if (MessageBoxEx.Show(Resources.ClearRecordPrompt, Resources.Prompt, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) !=
                System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            // process here
            bool errorOccurred = false;
            string fileHandlingErrText = "";
            // commlog file
            try
            {
                FileInfo fileInfo = new FileInfo(AppSettings.commLogFilePath);
                // FileInfo.Delete does not throw when the file is already missing, so an absent
                // log counts as cleared.
                fileInfo.Delete();
            }
            catch (Exception error)
            {
                errorOccurred = true;
                fileHandlingErrText +=  error.Message;
                Invoke(updateHmiLogTextHandler, false, true, "Warning: Record clear error:" + error.Message);
            }

            // error handling
            if (errorOccurred)
            {
                // The warning names the file, while the exception text goes only to the HMI log.
                string msg = string.Format("{0}, {1}.", Resources.RecordClearFailed, AppSettings.commLogFile);
                MessageBoxEx.Show(msg, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
