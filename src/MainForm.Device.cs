/*
 * Refreshes the main form's device-facing tabs over the serial link whenever the user switches
 * function tabs. tabFunctions_SelectedIndexChanged calls switchSystemFunctionTabs, which resets
 * the selected tab's widgets and, when the port is open, usually calls checkScommAndUpdateInfo to
 * read firmware version, device configuration, test items or run state for that tab. Every
 * exchange sends a command built by selectedPump through serialPortCommunicateWithRetry with three
 * attempts. Replies are parsed from serialCommRxdBuf right after the exchange that filled it. The
 * TX-00 configuration path reads settings into selectedPump.mSystemConfig, then renders that
 * structure into editable controls and summary texts. Communication-enable and password helpers
 * depend on AppSettings.deviceConfig flags and return true when nothing has to be sent.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

//
using TorsaZa.Properties;

//

//
namespace TorsaZa
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region Device

		//
		private bool handleDeviceConfigPassword(int deviceAddress)
		{
			// Starts true so that with the password feature off nothing is sent and the caller
			// sees success.
			bool success = true;
			if (AppSettings.deviceConfig.deviceCfgPwdEnable)
			{
				//The Device config Password is enabled
				if (AppSettings.deviceConfig.scommControlEnable)
				{
					//Set device communication enable
					byte[] deviceCommunicationEnable = selectedPump.setDeviceCommunicationEnable(deviceAddress);
					// A null command is skipped without failing, so success stays true and the
					// password step below still runs.
					if(deviceCommunicationEnable != null)
					{
						success = serialPortCommunicateWithRetry(deviceCommunicationEnable, true, 3); 
					}
					deviceCommunicationEnable = null;
				}

				// The password is sent only if the enable step succeeded or was skipped; a failed
				// enable exchange returns false without sending it.
				if(success)
				{
					//Send device configuration password command
					byte[] deviceConfigurationPassword = selectedPump.deviceConfigPasswordCommand(
						deviceAddress, 
						AppSettings.deviceConfig.devConfigPassword);

					if(deviceConfigurationPassword != null)
					{
						// Whatever the retry helper returns becomes the method's result, so a
						// password rejected after three attempts makes the whole call false.
						success = serialPortCommunicateWithRetry(deviceConfigurationPassword, true, 3); 
					}
					deviceConfigurationPassword = null;
				}
			}

			//
			return success;
		}

		//
		private bool handleSerialCommEnable(int deviceAddress)
		{
			//
			if (!AppSettings.deviceConfig.scommControlEnable) { return true; }

			//
			bool success = true;
			// Unlike the password helper, the enable command is sent only when both
			// scommControlEnable and deviceCfgPwdEnable are set; with scommControlEnable alone the
			// method returns true without any traffic.
			if (AppSettings.deviceConfig.deviceCfgPwdEnable)
			{
				//Set device communication enable
				byte[] deviceCommunicationEnable = selectedPump.setDeviceCommunicationEnable(deviceAddress);
				if (deviceCommunicationEnable != null)
				{
					// A null command from selectedPump leaves success true, so only an actual
					// failed exchange yields false.
					success = serialPortCommunicateWithRetry(deviceCommunicationEnable, true, 3);
				}
				deviceCommunicationEnable = null;
			}

			//
			return success;
		}

		//
		private bool handleSerialCommDisable(int deviceAddress)
		{
			//
			if (!AppSettings.deviceConfig.scommControlEnable) { return true; }

			//
			bool success = true;
			// Mirrors handleSerialCommEnable: the disable command goes out only when both flags
			// are set, otherwise true is returned untouched.
			if (AppSettings.deviceConfig.deviceCfgPwdEnable)
			{
				//Set device communication disable
				byte[] deviceCommunicationEnable = selectedPump.setDeviceCommunicationDisable(deviceAddress);
				if (deviceCommunicationEnable != null)
				{
					success = serialPortCommunicateWithRetry(deviceCommunicationEnable, true, 3);
				}
				deviceCommunicationEnable = null;
			}

			//
			return success;
		}

		//
		private void tabFunctions_SelectedIndexChanged(object sender, EventArgs e)
		{
			// While a system test runs, the new index is only recorded; no widgets are reset and
			// no serial traffic is started for the new tab.
			if (systemTestInProgress)
			{
				//If the system test is in progress,
				//the function tab switch is not allowed to change.
				if(tabFunctions.SelectedIndex != functionTabIndex)
				{
					functionTabIndex = tabFunctions.SelectedIndex;
				}
			}
			else
			{
				// Recorded before the switch so code reached from switchSystemFunctionTabs sees
				// the current tab index.
				functionTabIndex = tabFunctions.SelectedIndex;

				//Prevent re-entering the update function
				tabFunctions.Enabled = false;
				// An early return inside switchSystemFunctionTabs still comes back here, so the
				// tab control is re-enabled on those paths as well.
				switchSystemFunctionTabs();
				tabFunctions.Enabled = true;
			}
		}

		//
		private void switchSystemFunctionTabs()
		{
			//
			commDataVisibleInHmiLog = false;

			//Turn the firmware update tab
			if (tabFunctions.SelectedTab == tabFirmwareUpdate)
			{
				// Button enable states are refreshed from selectedPump before the device is
				// queried, so they match the selected model even if the read fails.
				updateFunctionTabAndWidget();

				//Check the correctness of the serial port, and the firmware update token
				if (serialPort.IsOpen)
				{
					checkScommAndUpdateInfo();
				}

				// The enable check runs even with the port closed, so the user is prompted
				// whenever firmware update is not allowed for this model.
				if (!firmwareUpdateEnableCheckAndPrompt())
					return;
			}

			//Turn to the device configuration tab
			else if (tabFunctions.SelectedTab == tabDeviceConfig)
			{
				// This local stays false within the method, so the port check below depends only
				// on serialPort.IsOpen.
				bool singleReadWasChecked = false;
				btnReadDeviceConfig.Enabled = false;

				// The four configuration display fields are blanked first so values from a
				// previous device are not shown if the new read fails.
				updateDeviceConfigWidget("", "", "", "");

				updateFunctionTabAndWidget();

				// The read button is disabled only while the tab widgets are rebuilt, then handed
				// back before the device is queried.
				btnReadDeviceConfig.Enabled = true;

				//Check the correctness of the serial port, and the device config token
				if (serialPort.IsOpen && !singleReadWasChecked)
				{
					checkScommAndUpdateInfo();
				}

				// While firmware is updating, the device-configuration prompt is suppressed.
				if (!firmwareUpdating && !deviceConfigEnableCheckAndPrompt())
					return;
			}

			//TX-00 Board Test
			else if (tabFunctions.SelectedTab == tabTx00BoardTest)
			{
				// Old speed and DIP switch readings are cleared before checkScommAndUpdateInfo
				// reads fresh ones.
				textBoardTestRunSpeed.Text = "";
				textBoardTestDipSwitch.Text = "";

				//Check the correctness of the serial port, and the device config token
				if (serialPort.IsOpen)
				{
					checkScommAndUpdateInfo();
				}
			}

			//TX-00 System Test
			else if (tabFunctions.SelectedTab == tabTx00SystemTest)
			{
				//Check the correctness of the serial port, and the device config token
				if (serialPort.IsOpen)
				{
					checkScommAndUpdateInfo();
				}
			}

			//TX-00 System Config
			else if (tabFunctions.SelectedTab == tabTx00SystemConfig)
			{
				// Widgets are initialized before the read so the later range-checked combo updates
				// keep defaults when a reading is out of range; the read issues its serial
				// exchanges without checking IsOpen here.
				initializeTx00SystemConfigWidgets();
				readTx00SystemConfigAndUpdateWidgets();
			}

			//LSP1x board test tab
			else if (tabFunctions.SelectedTab == tabLSP1xBoardTest)
			{
			}

			//LSP1x system test tab
			else if (tabFunctions.SelectedTab == tabLSP1xSystemTest)
			{
				//
				if (!systemTestInProgress)
				{
					//
					disableLSP1xSystemTestItemsWidgets();

					//
					btnLSP1xSaveReport.Enabled = false;
					// Report buttons stay disabled until a test produces results; they are left as
					// they are while a test is running.
					btnLSP1xPrintReport.Enabled = false;
				}

				//
				if (enableDeviceOffline)
				{
					//
					txtSystemTestModelNum.Text = "LSP11-1A";
					// In offline mode fixed model and serial texts are shown instead of reading
					// the device, and the start and stop buttons are not touched.
					txtSystemTestSerialNum.Text = "202501010002";
				}
				else 
				{ 
					//
					if (serialPort.IsOpen)
					{
						//
						int deviceAddress = int.Parse(numDeviceAddress.Value.ToString());

						//
						bool success = readDeviceConfig(
							deviceAddress,
							out systemTestModel,
							out systemTestDevSN,
							out systemTestHwVer,
							out systemTestFwVer,
							AppSettings.deviceConfig.devConfigSingleRead);

						//
						txtSystemTestModelNum.Text = systemTestModel;
						// The out values are displayed whatever readDeviceConfig returned.
						txtSystemTestSerialNum.Text = systemTestDevSN;

						//
						if (!systemTestInProgress)
						{
							//
							btnLSP1xSystemTestStart.Enabled = true;
							// Only when no test is running are start enabled and stop disabled, so
							// an ongoing test keeps its button states.
							btnLSP1xSystemTestStop.Enabled = false;
						}
					}
				}
			}

			//
			else if (tabFunctions.SelectedTab == tabGxRunControl)
			{
				//
				if (!systemTestInProgress)
				{
					//
					disableLSP1xSystemTestItemsWidgets();

					//
					btnGDSystemSaveReport.Enabled = false;
					// On entry without a running test, the Gx page handler runs its run-info read,
					// configuration update and optional stop before the widget refreshes below.
					btnGDSystemPrintReport.Enabled = false;

					//
					handleGxSeriesRunControlPageEntry();
				}

				//
				serialPortCommTimeout = 50;
				// Set after handleGxSeriesRunControlPageEntry, so the exchanges inside that
				// handler run with logging still off.
				commDataVisibleInHmiLog = true;

				//Hide the TimedMode tab
				tabGxTimedMode.Parent = null;

				//
				comboBoxContModeRunSpeedUnit.SelectedIndex = 0;

				//
				updateGxRunParameterWidgets();
				// Widget refreshes run before the device read so controls reflect local state even
				// if the read fails.
				updateGxOnTheFlyControlWidgets();

				//
				labelContModeScheduleTime.Visible = false;
				// All three mode-specific schedule time pickers are hidden; scheduling uses the
				// series-wide start and stop pickers below.
				dateTimeContModeScheduleTime.Visible = false;

				//
				labelTimedModeScheduleTime.Visible = false;
				dateTimeTimedModeScheduleTime.Visible = false;

				//
				labelQuantModeScheduleTime.Visible = false;
				dateTimeQuantModeScheduleTime.Visible = false;

				//
				if (!scheduleRunStartTimeSet)
				{
					// The start picker is reset to the current time only until the user has set a
					// start time, so a chosen schedule survives tab switches.
					dateTimeGxSeriesScheduleStartTime.Value = DateTime.Now;
				}

				//
				if (!scheduleRunStopTimeSet)
				{
					// Same rule for the stop time, tracked by its own flag.
					dateTimeGxSeriesScheduleStopTime.Value = DateTime.Now;
				}

				//
				readGxSeriesRunInfoAndUpdateUi(2, false);
				updateGxSeriesDeviceConfiguration();
				// Direction widgets are refreshed last so they use the configuration just read.
				updateGxRunParamDirectionWidgets();
			}

			//
			else if (tabFunctions.SelectedTab == tabGxSystemTest)
			{
				// Fills model and serial number from the device, or from fixed texts in offline
				// mode; its result is not used here.
				updateAtGDSystemTestTabEntry();
			}

			//
			else if (tabFunctions.SelectedTab == tabGDSystemLog)
			{
				//
				if (serialPort.IsOpen)
				{
					//
					systemLogOriginalList.Clear();
					// The local list and view are emptied before the device is told to reset its
					// log entry, so no stale entries stay visible.
					updateSystemLogListView(systemLogListView, systemLogOriginalList, true);

					//Send command to reset log entry to device
					byte[] resetSystemLogEntry = selectedPump.resetSystemLogEntry(AppSettings.deviceAddress);
					// The reset is sent to AppSettings.deviceAddress, not the value currently in
					// numDeviceAddress; the outcome is not checked.
					bool success = serialPortCommunicateWithRetry(resetSystemLogEntry, true, 3);
				}
			}
		}

		//
		private void readTx00SystemConfigAndUpdateWidgets()
        {
			//
			parseTx00SystemConfigInformation();

			//setting widgets update
			updateTx00SystemConfigSettingWidgets();

			//information widgets update
			updateTx00SystemConfigInformationWidgets();
		}

		//
		private void parseTx00SystemConfigInformation()
        {
			//
			byte[] extStartStopSignalConfigCommand = selectedPump.readExternalStartStopSignalConfigCommand(AppSettings.deviceAddress);
			// Each setting follows the same pattern: build, send with retry, and parse
			// serialCommRxdBuf only on success, so a failed read leaves the earlier value in
			// mSystemConfig.
			bool success = serialPortCommunicateWithRetry(extStartStopSignalConfigCommand, true, 3);
			extStartStopSignalConfigCommand = null;
			if (success)
			{
				// Parsing immediately after the exchange matters because the next command reuses
				// serialCommRxdBuf.
				selectedPump.parseExternalStartStopSignalConfig(serialCommRxdBuf);
			}

			//
			byte[] extRunDirectionSignalConfigCommand = selectedPump.readExternalRunDirectionSignalConfigCommand(AppSettings.deviceAddress);
			success = serialPortCommunicateWithRetry(extRunDirectionSignalConfigCommand, true, 3);
			extRunDirectionSignalConfigCommand = null;
			if (success)
			{
				selectedPump.parseExternalRunDirectionSignalConfig(serialCommRxdBuf);
			}

			//
			byte[] workingCurrentPercentageConfigCommand = selectedPump.readWorkingCurrentPercentageConfigCommand(AppSettings.deviceAddress);
			success = serialPortCommunicateWithRetry(workingCurrentPercentageConfigCommand, true, 3);
			workingCurrentPercentageConfigCommand = null;
			if (success)
			{
				selectedPump.parseWorkingCurrentPercentageConfig(serialCommRxdBuf);
			}

			//
			byte[] speedProfileCommand = selectedPump.readSpeedProfileCommand(AppSettings.deviceAddress);
			success = serialPortCommunicateWithRetry(speedProfileCommand, true, 3);
			speedProfileCommand = null;

			//
			if (success)
			{
				selectedPump.parseSpeedProfile(serialCommRxdBuf);
			}

			//
			byte[] maxSpeedRangeCommand = selectedPump.readExternalInputCalibrationParameterCommand(AppSettings.deviceAddress);
			// Despite the variable name, this sends the external input calibration read, whose
			// reply goes to parseExternalInputCalibrationParameter.
			success = serialPortCommunicateWithRetry(maxSpeedRangeCommand, true, 3);
			maxSpeedRangeCommand = null;

			//
			if (success)
			{
				selectedPump.parseExternalInputCalibrationParameter(serialCommRxdBuf);
			}

			//
			byte[] workingCurrentSetpointCommand = selectedPump.readWorkingCurrentPercentageConfigCommand(AppSettings.deviceAddress);
			// The same working-current command as earlier is sent again; if both succeed, the
			// later reply is the one left in mSystemConfig.
			success = serialPortCommunicateWithRetry(workingCurrentSetpointCommand, true, 3);
			workingCurrentSetpointCommand = null;

			//
			if (success)
			{
				selectedPump.parseWorkingCurrentPercentageConfig(serialCommRxdBuf);
			}

			//
			byte[] poweronRunStateRecoveryConfigCommand = selectedPump.readPoweronRunStateRecoveryConfigCommand(AppSettings.deviceAddress);
			// Power-on run state recovery is read before run parameter storage; the widgets for
			// both are updated separately after the other settings.
			success = serialPortCommunicateWithRetry(poweronRunStateRecoveryConfigCommand, true, 3);
			poweronRunStateRecoveryConfigCommand = null;

			//
			if (success)
			{
				selectedPump.parsePoweronRunStateRecoveryConfig(serialCommRxdBuf);
			}

			//
			byte[] runParameterStorageConfigCommand = selectedPump.readRunParameterStorageConfigCommand(AppSettings.deviceAddress);
			success = serialPortCommunicateWithRetry(runParameterStorageConfigCommand, true, 3);
			runParameterStorageConfigCommand = null;

			//
			if (success)
			{
				selectedPump.parseRunParameterStorageConfig(serialCommRxdBuf);
			}
		}

		//
		private void updateTx00SystemConfigSettingWidgets()
        {
			//
			BasePump.ExternalStartStopConfig externalStartStopConfig = selectedPump.mSystemConfig.extStartStopConfig; 
			// Each index is applied only when it fits the combo's item count; for example mode 4
			// with four items, or -1, leaves the current selection unchanged.
			int mode = externalStartStopConfig.mode;
			
			//
			if (mode >= 0 && mode < comboBoxTx00ExtStartStopSigMode.Items.Count)
			{
				comboBoxTx00ExtStartStopSigMode.SelectedIndex = mode;
			}

			//
			int enable = externalStartStopConfig.enable;
			if (enable >= 0 && enable < comboBoxTx00ExtStartStopSigEnable.Items.Count)
			{
				// The enable and power-on flags are used directly as item indexes, so their combo
				// item order must match the device's numbering.
				comboBoxTx00ExtStartStopSigEnable.SelectedIndex = enable;
			}

			//
			int poweronActive = externalStartStopConfig.poweronActive;
			if (poweronActive >= 0 && poweronActive < comboBoxTx00ExtStartStopSigPoweronActive.Items.Count)
			{
				comboBoxTx00ExtStartStopSigPoweronActive.SelectedIndex = poweronActive;
			}

			//
			int extRunDirectionSignalMode = selectedPump.mSystemConfig.extRunDirectionSignalMode;
			if (extRunDirectionSignalMode >= 0 && extRunDirectionSignalMode < comboBoxTx00ExtRunDirSigMode.Items.Count)
			{
				comboBoxTx00ExtRunDirSigMode.SelectedIndex = extRunDirectionSignalMode;
			}

			//
			try
			{
				// The value goes through ToString and Convert.ToDecimal; a NumericUpDown throws
				// when the value is outside its Minimum or Maximum, and the catch logs a warning
				// and leaves the control as it was.
				numTx00WorkingCurrentPct.Value = Convert.ToDecimal(selectedPump.mSystemConfig.workingCurrentPct.ToString());
			}
			catch (Exception ex)
			{
				// Invoke on the UI thread runs the handler synchronously; each field has its own
				// try so one bad value does not stop the later widgets.
				this.Invoke(updateHmiLogTextHandler, false, true, "Warning: working current setpoint widget update error: " + ex.Message);
			}

			//
			try
			{
				numTx00AccelRate.Value = Convert.ToDecimal(selectedPump.mSystemConfig.speedProfile.accelerationRate.ToString());
			}
			catch (Exception ex)
			{
				this.Invoke(updateHmiLogTextHandler, false, true, "Warning: acceleration rate setpoint widget update error: " + ex.Message);
			}

			//
			try
			{
				numTx00DecelRate.Value = Convert.ToDecimal(selectedPump.mSystemConfig.speedProfile.decelerationRate.ToString());
			}
			catch (Exception ex)
			{
				this.Invoke(updateHmiLogTextHandler, false, true, "Warning: deceleration rate setpoint widget update error: " + ex.Message);
			}

			//
			try
			{
				numTx00StartSpeed.Value = Convert.ToDecimal(selectedPump.mSystemConfig.speedProfile.startSpeed.ToString());
			}
			catch (Exception ex)
			{
				this.Invoke(updateHmiLogTextHandler, false, true, "Warning: start speed setpoint widget update error: " + ex.Message);
			}

			//
			try
			{
				numTx00EndSpeed.Value = Convert.ToDecimal(selectedPump.mSystemConfig.speedProfile.endSpeed.ToString());
			}
			catch (Exception ex)
			{
				this.Invoke(updateHmiLogTextHandler, false, true, "Warning: end speed setpoint widget update error: " + ex.Message);
			}

			//Max speed range
			try
			{
				// Lower and upper limits share one try, so if the lower limit is rejected the
				// upper one is not set either.
				BasePump.ParameterLimit limit = selectedPump.mSystemConfig.extCtrlParam.maxSpeedLimit;
				numTx00MaxSpeedLowerLimit.Value = Convert.ToDecimal(limit.lowerLimit.ToString());
				numTx00MaxSpeedUpperLimit.Value = Convert.ToDecimal(limit.upperLimit.ToString());
			}
			catch (Exception ex)
			{
				this.Invoke(updateHmiLogTextHandler, false, true, "Warning: max speed range setpoint widget update error: " + ex.Message);
			}

			//Ext 0-5V input range
			try
			{
				BasePump.ParameterLimit limit = selectedPump.mSystemConfig.extCtrlParam.Vin0to5VLimit;
				numTx00Ext5VInputLowerLimit.Value = Convert.ToDecimal(limit.lowerLimit.ToString());
				numTx00Ext5VInputUpperLimit.Value = Convert.ToDecimal(limit.upperLimit.ToString());
			}
			catch (Exception ex)
			{
				this.Invoke(updateHmiLogTextHandler, false, true, "Warning: external input 0-5V range setpoint widget update error: " + ex.Message);
			}

			//Ext 0-10V input range
			try
			{
				BasePump.ParameterLimit limit = selectedPump.mSystemConfig.extCtrlParam.Vin0to10VLimit;
				numTx00Ext10VInputLowerLimit.Value = Convert.ToDecimal(limit.lowerLimit.ToString());
				numTx00Ext10VInputUpperLimit.Value = Convert.ToDecimal(limit.upperLimit.ToString());
			}
			catch (Exception ex)
			{
				this.Invoke(updateHmiLogTextHandler, false, true, "Warning: external input 0-10V range setpoint widget update error: " + ex.Message);
			}

			//
			try
			{
				BasePump.ParameterLimit limit = selectedPump.mSystemConfig.extCtrlParam.Iin4to20mALimit;
				numTx00Ext20mAInputLowerLimit.Value = Convert.ToDecimal(limit.lowerLimit.ToString());
				numTx00Ext20mAInputUpperLimit.Value = Convert.ToDecimal(limit.upperLimit.ToString());
			}
			catch (Exception ex)
			{
				this.Invoke(updateHmiLogTextHandler, false, true, "Warning: external input 4-20mA range setpoint widget update error: " + ex.Message);
			}

			//
			try
			{
				BasePump.ParameterLimit limit = selectedPump.mSystemConfig.extCtrlParam.Fin0to10KHzLimit;
				numTx00Ext10KHzInputLowerLimit.Value = Convert.ToDecimal(limit.lowerLimit.ToString());
				numTx00Ext10KHzInputUpperLimit.Value = Convert.ToDecimal(limit.upperLimit.ToString());
			}
			catch (Exception ex)
			{
				this.Invoke(updateHmiLogTextHandler, false, true, "Warning: external input 0-10KHz range setpoint widget update error: " + ex.Message);
			}

			//
			updateTx00PoweronRecoveryWidget();
			updateTx00RunParameterStorageWidget();
		}

		//
		private void updateTx00SystemConfigInformationWidgets()
        {
			//
			BasePump.SystemConfiguration sysCfg = selectedPump.mSystemConfig;
            
			//
			string extStartStopConfigInfo = getTx00ExternalStartStopSignalModeString(sysCfg.extStartStopConfig.mode);
			// Each integer maps to a resource text, with an "unknown" text for any value outside
			// the known cases.
			string extStartStopEnableConfigInfo = getTx00ExternalStartStopSignalEnableString(sysCfg.extStartStopConfig.enable);
			string extPoweronActiveConfigInfo = getTx00ExternalStartStopSignalPoweronActiveString(sysCfg.extStartStopConfig.poweronActive);

			//
			textTx00ExtStartStopConfigInfo.Text = string.Format("{0}{1}{2}{3}{4}", 
				extStartStopConfigInfo, strLineEnd,
				extStartStopEnableConfigInfo, strLineEnd,
				extPoweronActiveConfigInfo);

			//
			btnTx00RunDirectionConfigInfo.Text = getTx00ExternalDirectionSignalModeString(sysCfg.extRunDirectionSignalMode);

			//
			btnTx00WorkingCurrentConfigInfo.Text = string.Format("{0}%", sysCfg.workingCurrentPct);

			//
			string accelerationRateConfigInfo = string.Format("{0}: {1} rpm/s", Resources.AccelerationRate, sysCfg.speedProfile.accelerationRate);
			// Rates are labelled rpm/s and speeds rpm; the numbers are printed as stored in
			// speedProfile.
			string decelerationRateConfigInfo = string.Format("{0}: {1} rpm/s", Resources.DecelerationRate, sysCfg.speedProfile.decelerationRate);
			string startSpeedConfigInfo = string.Format("{0}: {1} rpm", Resources.StartSpeed, sysCfg.speedProfile.startSpeed);
			string endSpeedConfigInfo = string.Format("{0}: {1} rpm", Resources.EndSpeed, sysCfg.speedProfile.endSpeed);

			//
			textTx00SpeedProfileConfigInfo.Text = string.Format("{0}{1}{2}{3}{4}{5}{6}", 
				accelerationRateConfigInfo, strLineEnd,
				decelerationRateConfigInfo, strLineEnd,
				startSpeedConfigInfo, strLineEnd,
				endSpeedConfigInfo);

			//
			BasePump.ParameterLimit limit;

			//
			limit = sysCfg.extCtrlParam.maxSpeedLimit;
			// Every range renders as "lower - upper unit", e.g. limits 0 and 100 give "0 - 100
			// rpm".
			btnTx00MaxSpeedConfigInfo.Text = string.Format("{0} - {1} rpm", limit.lowerLimit, limit.upperLimit);

			//
			limit = sysCfg.extCtrlParam.Vin0to5VLimit;
			btnTx00Ext0to5VInputConfigInfo.Text = string.Format("{0} - {1} V", limit.lowerLimit, limit.upperLimit);

			//
			limit = sysCfg.extCtrlParam.Vin0to10VLimit;
			btnTx00Ext0to10VInputConfigInfo.Text = string.Format("{0} - {1} V", limit.lowerLimit, limit.upperLimit);

			//
			limit = sysCfg.extCtrlParam.Iin4to20mALimit;
			btnTx00Ext4to20mAInputConfigInfo.Text = string.Format("{0} - {1} mA", limit.lowerLimit, limit.upperLimit);

			//
			limit = sysCfg.extCtrlParam.Fin0to10KHzLimit;
			btnTx00Ext0to10KHzInputConfigInfo.Text = string.Format("{0} - {1} Hz", limit.lowerLimit, limit.upperLimit);

			// Only 0 means stop at power-on; any other value shows the recovery text.
			btnTx00PoweronRunStateConfigInfo.Text = (sysCfg.poweronRunStateRecovery == 0) ? 
				Resources.PowerOnRunStop : Resources.PowerOnRunRecoveryPowerOffState;

			// The storage flag is a bool, so exactly one of two texts is shown.
			btnTx00RunParamSaveConfigInfo.Text = (sysCfg.runParamStorage) ? Resources.Save : Resources.NotSave;
		}

		//
		private string getTx00ExternalStartStopSignalModeString(int index)
        {
			//
			string modeString;

			//
			switch (index)
			{
				// Indexes 0 and 1 are level-triggered (open or close starts the run), 2 and 3
				// edge-triggered; any other value falls to the unknown text.
				case 0:
					modeString = Resources.LevelTriggeringAndOpenToStartRun;
					break;

				case 1:
					modeString = Resources.LevelTriggeringAndCloseToStartRun;
					break;

				case 2:
					modeString = Resources.EdgeTriggeringAndFallingEdgeSwitch;
					break;

				case 3:
					modeString = Resources.EdgeTriggeringAndRisingEdgeSwitch;
					break;

				default:
					modeString = Resources.ExternalStartStopSigModeUnknown;
					break;
			}

			//
			return modeString;
        }

		//
		private string getTx00ExternalStartStopSignalEnableString(int index)
        {
			//
			string enableString;

			//
			switch(index)
            {
				// 0 maps to effective and 1 to ineffective, matching the combo index used in the
				// settings widgets.
				case 0:
					enableString = Resources.ExternalStartStopSignalEffective;
					break;

				case 1:
					enableString = Resources.ExternalStartStopSignalIneffective;
					break;

				default:
					enableString = Resources.ExternalStartStopSigEnableUnknown;
					break;
            }

			//
			return enableString;
        }

		//
		private string getTx00ExternalStartStopSignalPoweronActiveString(int index)
        {
			//
			string poweronActiveString;

			//
			switch(index)
            {
				// 0 selects the after-change text and 1 the immediate text; other values show the
				// unknown text.
				case 0:
					poweronActiveString = Resources.ExternalStartStopSignalPowerOnActiveAfterChange;
					break;

				case 1:
					poweronActiveString = Resources.ExternalStartStopSignalPowerOnActiveImmediately;
					break;

				default:
					poweronActiveString = Resources.ExternalStartStopSigPoweronActiveUnknown;
					break;
			}

			//
			return poweronActiveString;
        }

		//
		private string getTx00ExternalDirectionSignalModeString(int index)
        {
			//
			string modeString;

			//
			switch (index)
			{
				// Levels 0 and 1 select which contact state means clockwise.
				case 0:
					modeString = Resources.LevelTriggeringAndOpenForClockwise;
					break;

				case 1:
					modeString = Resources.LevelTriggeringAndCloseForClockwise;
					break;

				// The edge cases reuse the start/stop edge texts, and the default reuses the
				// start/stop unknown text.
				case 2:
					modeString = Resources.EdgeTriggeringAndFallingEdgeSwitch;
					break;

				case 3:
					modeString = Resources.EdgeTriggeringAndRisingEdgeSwitch;
					break;

				default:
					modeString = Resources.ExternalStartStopSigModeUnknown;
					break;
			}

			//
			return modeString;
		}

		//
		private bool updateAtGDSystemTestTabEntry()
		{
			//
			bool success = true;

			//
			setGDSystemTestResultWidgetsVisible(true);
			// Result widgets are made visible but disabled until a test produces results.
			setGDSystemTestResultWidgetsEnable(false);

			//
			if (enableDeviceOffline)
			{
				//
				txtGDSysTestModelNum.Text = "GD650-1B";
				// Offline mode shows fixed texts and returns true without touching the port.
				txtGDSysTestSerialNum.Text = "202509010002";
			}
			else
			{
				//
				if (serialPort.IsOpen)
				{
					//
					txtGDSystemTestPrompt.Text = "";

					//
					int deviceAddress = int.Parse(numDeviceAddress.Value.ToString());

					//
					success = readDeviceConfig(
						deviceAddress,
						out systemTestModel,
						out systemTestDevSN,
						out systemTestHwVer,
						out systemTestFwVer,
						AppSettings.deviceConfig.devConfigSingleRead);

					//
					txtGDSysTestModelNum.Text = systemTestModel;
					// The out values are shown even if the read failed, in which case success
					// carries false back to checkScommAndUpdateInfo.
					txtGDSysTestSerialNum.Text = systemTestDevSN;

					//
					if (!systemTestInProgress)
					{
						//
						btnGDSystemStartTest.Enabled = true;
						// Button states are reset only when no test is running.
						btnGDSystemStopTest.Enabled = false;
					}
				}
			}

			//
			return success;
		}

		//
		private bool checkScommAndUpdateInfo()
		{
			//
			if (enableDeviceOffline)	{ return true;	}
			// Offline mode and a running firmware update return true before any traffic, so the
			// port is never closed from here in those states.
			if (firmwareUpdating)		{ return true;	}

			//
			bool success = false;
			int deviceAddress = AppSettings.deviceAddress;

			//
			string deviceFirmwareVersion = "";

			//Readback the firmware version
			if (tabFunctions.SelectedTab == tabFirmwareUpdate)
			{
				// Uses AppSettings.deviceAddress, which is only refreshed from numDeviceAddress
				// after this dispatch; a newly typed address takes effect on the next call.
				success = readDeviceFirmwareVersion(deviceAddress, out deviceFirmwareVersion);

				// The version box is cleared on failure rather than keeping an old version.
				textDeviceFirmwareVersion.Text = (!success) ? "" : deviceFirmwareVersion;
			}

			//Turn to the device configuration tab
			else if (tabFunctions.SelectedTab == tabDeviceConfig)
			{
				// Single-read mode lets handleDeviceConfiguration do all reading; otherwise the
				// firmware version is read first.
				if (AppSettings.deviceConfig.devConfigSingleRead)
				{
					//
					success = handleDeviceConfiguration();
				}
				else
				{
					//
					btnReadDeviceConfig.Enabled = false;

					//
					success = readDeviceFirmwareVersion(deviceAddress, out deviceFirmwareVersion);
					
					// The firmware version box is cleared when the read fails.
					textFirmwareVersionRead.Text = (!success) ? "" : deviceFirmwareVersion;

					//
					btnReadDeviceConfig.Enabled = true;

					//
					success = success && handleDeviceConfiguration();
				}
			}

			//
			else if (tabFunctions.SelectedTab == tabTx00BoardTest)
			{
				//
				success = readBoardTestItems();
			}

			//
			else if (tabFunctions.SelectedTab == tabTx00SystemTest)
			{
				//
				success = readSystemTestItems();
			}

			//LSP1x board test tab
			else if (tabFunctions.SelectedTab == tabLSP1xBoardTest)
			{
				//Motor encoder signal test
				byte[] readMotorEncoderCommand = selectedPump.readMotorEncoderCommand(AppSettings.deviceAddress);
				// A null command counts as failure, unlike the enable helpers above where null is
				// skipped as success.
				success = readMotorEncoderCommand == null ? false : serialPortCommunicateWithRetry(readMotorEncoderCommand, true, 3);
				readMotorEncoderCommand = null;
			}

			//LSP1x system test tab
			else if (tabFunctions.SelectedTab == tabLSP1xSystemTest)
			{
				//Read the device actual information from device
				if(!systemTestInProgress) { success = handleDeviceConfiguration(); }
			}

			//
			else if (tabFunctions.SelectedTab == tabGxSystemTest)
			{
				// Shares the tab-entry routine used by switchSystemFunctionTabs, so model and
				// serial fields are refreshed again.
				success = updateAtGDSystemTestTabEntry();
			}

			//
			else if (tabFunctions.SelectedTab == tabGDSystemLog)
            {
				// The log tab only checks that the device answers by reading its firmware version.
				success = readDeviceFirmwareVersion(deviceAddress, out deviceFirmwareVersion);
			}

			//
			else if (tabFunctions.SelectedTab == tabGxRunControl)
			{
				// 
				serialPortCommTimeout = 50;

				//
				updateGxRunParameterWidgets();
				updateGxOnTheFlyControlWidgets();

				//
				success = handleGxSeriesRunControlPageEntry();
			}

			//
			AppSettings.deviceAddress = int.Parse(numDeviceAddress.Value.ToString());

			//Device has no response...
			if (!success)
			{
				//Close the port in case the device has no response
				closeCommPort();

				//
				string errorMessage = string.Format("{0} Product: {1}, Address: {2}.", "Open serial port, but no response from device!", comboBoxProductID.Text, deviceAddress.ToString());
				// The log line names the product chosen in the combo and the address actually used
				// for the reads.
				AppSettings.writeErrorLogToFile(errorMessage);
			}

			//
			showCommPortOnIndicator(comPortOpened);

			//
			return success;
		}

		//
		private bool handleGxSeriesRunControlPageEntry()
        {
			//
			bool success = readGxSeriesRunInfoAndUpdateUi(2, false);

			//
			if (success)
			{
				//
				AppSettings.delayMillisecond(200);

				//
				success = updateGxSeriesDeviceConfiguration();

				//
				if (selectedPump.mRunningState)
				{
					// Comm logging is suspended around the stop command and then restored, so the
					// automatic stop is not echoed to the HMI log.
					bool visibleInHmiLog = commDataVisibleInHmiLog;
					commDataVisibleInHmiLog = false;

					//All the status flags will be reset while stopping
					byte[] startStopControl = selectedPump.startStopControlCommand(AppSettings.deviceAddress, false);

					// If the device reports it is running on page entry, a stop is sent, and
					// StopRun is logged only when that exchange succeeds.
					if (serialPortCommunicateWithRetry(startStopControl, true, 3))
					{
						this.Invoke(updateHmiLogTextHandler, false, true, Resources.StopRun);
					}
					startStopControl = null;
					
					commDataVisibleInHmiLog = visibleInHmiLog;
					// The periodic run timer starts whether or not the stop was acknowledged.
					timerRunPeriodTask.Start(); 
				}
			}

			//
			return success;
        }

		//
		private bool updateGxSeriesDeviceConfiguration()
		{
			//
			bool success = handleDeviceConfiguration();

			//
			if (validReplySimEnable || success)
			{
				//
				AppSettings.delayMillisecond(200);

				//
				updatePumpHeadAndTubingList();

				//
				selectedPump.mModelId = selectedPump.modelId(selectedPump.mModelName);

				//
				maxModelSpeedValue = selectedPump.maxRunSpeed(selectedPump.mModelName);
				// The first pump-head table entry gives the head speed limit used here.
				maxPumpHeadSpeedValue = GxSeriesSettings.pumpHeadConfigTable[0].speedUpperLimit;
				// The usable maximum is the lower of model and head limits; e.g. a model limit of
				// 600 with a head limit of 400 gives 400.
				maxRunSpeedValue = Math.Min(maxModelSpeedValue, maxPumpHeadSpeedValue);

				//
				gxSeriesUpdateContinuousModeFlowRateIuValue(gxSeriesTubingSelectedIndex);
				// Flow-rate values for all three modes are recalculated for the currently selected
				// tubing index, using the speed limits just set.
				gxSeriesUpdateTimedModeFlowRateIuValue(gxSeriesTubingSelectedIndex);
				gxSeriesUpdateQuantitativeModeFlowRateIuValue(gxSeriesTubingSelectedIndex);

				//
				updateToolTips();
			}

			//
			return success;
		}

		//
		private void updateFunctionTabAndWidget()
		{
			//
			bool firmwareUpdateEnable = selectedPump.mFirmwareUpdateEnable;

			//Firmware update relevant widgets update
			btnReadFirmwareVersion.Enabled = firmwareUpdateEnable;
			// All four firmware update buttons follow the single mFirmwareUpdateEnable flag of the
			// selected pump.
			btnSelectFirmwareFile.Enabled = firmwareUpdateEnable;
			btnUpdateFirmware.Enabled = firmwareUpdateEnable;
			btnCancelFirmwareUpdating.Enabled = firmwareUpdateEnable;

			//
			bool deviceConfigEnable = selectedPump.mDeviceConfigEnable;

			//Device configuration relevant widgets update
			groupDeviceConfigSet.Enabled = deviceConfigEnable;
			// Configuration groups and the factory reset button follow mDeviceConfigEnable
			// together.
			btnRecordedSN.Enabled = deviceConfigEnable;
			groupDeviceConfigRead.Enabled = deviceConfigEnable;
			btnFactoryReset.Enabled = deviceConfigEnable;

			//TX-00 board test item tab selection
			string modelName = AppSettings.deviceConfig.modelName;
			// TX-00 tabs appear when the model name contains the TX-00 series name, ignoring case;
			// LSP1x tabs below need a case-insensitive exact match.
			bool enableTx00TestLogic = systemTestFuncEnable && modelName.ToLower().Contains(tx00SerialModelName.ToLower());
			// A null Parent removes the tab page from tabFunctions and assigning tabFunctions adds
			// it back, so tab visibility is driven entirely by these assignments.
			tabTx00BoardTest.Parent = (enableTx00TestLogic) ? tabFunctions : null;
			tabTx00SystemTest.Parent = (enableTx00TestLogic) ? tabFunctions : null;
			tabTx00SystemConfig.Parent = (enableTx00TestLogic) ? tabFunctions : null;

			//
			bool enableLsp1xTestLogic = systemTestFuncEnable && String.Compare(modelName, lsp100SerialModelName, true) == 0;
			// Both LSP1x tabs are shown or hidden together.
			tabLSP1xBoardTest.Parent = (enableLsp1xTestLogic) ? tabFunctions : null;
			tabLSP1xSystemTest.Parent = (enableLsp1xTestLogic) ? tabFunctions : null;

			//
			btnLSP1xKeyClickTestInfo.Visible = false;
			// These info buttons are hidden whenever the tabs are rebuilt.
			btnLSP1xLedTestInfo.Visible = false;
			btnLSP1xBeeperTestInfo.Visible = false;
			btnLSP1xAutoTestInfo.Visible = false;

			//
			tabGxRunControl.Text = (gxSeriesId == GxSeriesSettings.SerieslId.GD) ? Resources.GDSeriesRunControl :
				((gxSeriesId == GxSeriesSettings.SerieslId.GF) ? Resources.GFSeriesRunControl :
				((gxSeriesId == GxSeriesSettings.SerieslId.GS) ? Resources.GSSeriesRunControl : ""));

			//
			tabGxSystemTest.Parent = (systemTestFuncEnable && isGxSeriesModel) ? tabFunctions : null;

			//
			tabGxRunControl.Parent = (!systemTestFuncEnable && isGxSeriesModel) ? tabFunctions : null;

			//
			tabGDSystemLog.Parent = (!systemTestFuncEnable && isGxSeriesModel && (gxSeriesId == GxSeriesSettings.SerieslId.GD)) ? tabFunctions : null;

			//GxSeries exclusive configuration parameters
			groupGxLcdProgramUpdate.Visible = (gxSeriesId != GxSeriesSettings.SerieslId.GD) ? true : false;

			//
			if(gdx00ExportPdfLogFuncOnly)
			{
				// In export-only mode the statistics menu and both statistics toolbar buttons are
				// hidden; otherwise their visibility is not changed here.
				menuStatistics.Visible = false;
				toolStripButtonDateAndSNStatistics.Visible = false;
				toolStripButtonModelAndSNStatistics.Visible = false;
			}

			//
			bool SerialNumberConfigurable = AppSettings.deviceConfig.serialNumberConfigurable;
			// The set button is hidden rather than disabled, while the text box and read button
			// are disabled.
			textSerialNumberSet.Enabled = SerialNumberConfigurable;
			btnSerialNumberSet.Visible = SerialNumberConfigurable;
			btnSerialNumberRead.Enabled = SerialNumberConfigurable;
			//
			if(!SerialNumberConfigurable)
				textSerialNumberSet.Text = "";

			//
			if(modelChanged)
			{
				// Configuration widgets are rebuilt once per model change, and the flag is cleared
				// so later tab switches skip this.
				updateDeviceConfigWidgets();
				modelChanged = false;
			}
		}

		#endregion
	}
}
