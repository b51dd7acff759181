/*
 * Encodes pump commands as Modbus RTU frames and decodes the device's replies for three pump
 * series, GD, GF and GS, through one shared object obtained from instance(). Recipes live in a
 * register block that starts at 96: run control at 96, direction at 97, run mode at 98, then a
 * layout that depends on the mode. setRecipeCommand, readRecipeCommand and parseRecipeCommand must
 * agree on that layout's length through the RegNums constants. Write-multiple frames are built by
 * hand as a 7-byte header plus 2 bytes per register and handed to Checksum.GetCrc16Full; single
 * writes and reads go through inherited helpers. The methods that take series and mode strings
 * first call isSeries_RunMode_ControlModeValid, which stores flags in instance fields that the
 * rest of the method branches on.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Text;

namespace TorsaZa
{
    /// <summary>
    /// Builds on ModbusRtuCommon and supplies this family's register map and value encodings. The
    /// private constructor and instance() mean every caller shares one object, so the mode and
    /// series flags below are shared as well.
    /// </summary>
    class GxSeries: ModbusRtuCommon
    {
        #region private members
        /// <summary>
        /// Guards only the creation of _instance inside instance(); no other member locks on it.
        /// </summary>
        private static readonly System.Object lockedValue = new System.Object();
        /// <summary>
        /// Created on the first call to instance() and null until then.
        /// </summary>
        private static GxSeries _instance;
        /// <summary>
        /// Run-mode codes written to and read from register 98. Numbering starts at 1, so
        /// ContinuousSpeed is 1 and Quantitative is 5. These are the same literal values
        /// setRecipeCommand appends, and the on-the-fly table is indexed with runMode - 1 because
        /// of this.
        /// </summary>
        private enum RecipeRunMode : int
        {
            ContinuousSpeed = 1,
            ContinuousFlowRate,
            TimedSpeed,
            TimedFlowRate,
            Quantitative
        };
        private enum SystemRunControl : int
        {
            Stop, Start, Pause, Resume
        };
        /// <summary>
        /// State codes from the run-information reply. Codes 0 through 6 are sequential, while
        /// Filling and Withdrawing are 0x10 and 0x20. Codes such as 7 or 0x11 match no member and
        /// fall through to the Unknown or Null results of the mapping methods.
        /// </summary>
        private enum SystemRunState : int
        {
            Stop, StartWaiting, Dispensing, AntidripPreDelay, Antidripping, DelayComplete, Pausing,
            Filling = 0x10, Withdrawing = 0x20
        };
        /// <summary>
        /// Register counts for each recipe layout, counted from the run-control register at 96.
        /// Continuous speed, for example, is control, direction, mode, two speed registers and the
        /// anti-drip angle: 6 in all. For GD, gdScheduleRunRegNums is added on top of every layout.
        /// </summary>
        private const int gdContSpeedCtrlRecipeRegNums = 6;
        private const int gdContFlowRateCtrlRecipeRegNums = 8;
        private const int gdTimedSpeedCtrlRecipeRegNums = 11;
        private const int gdTimedFlowRateCtrlRecipeRegNums = 13;
        /// <summary>
        /// The GD quantitative layout is these 20 registers, plus two 6-register name blocks, plus
        /// 3 schedule registers: 35 in total.
        /// </summary>
        private const int gdQuantModeRecipeRegNums = 20;
        /// <summary>
        /// Three start-time registers (hour, minute, second) that setRecipeCommand writes as zeros
        /// and parseRecipeCommand skips.
        /// </summary>
        private const int gdScheduleRunRegNums = 3;
        private const int gdRecipeNameRegNums = 6;
        private const int gdFluidNameRegNums = 6;        
        
        /// <summary>
        /// GF and GS quantitative layout: control, direction, mode, pump head, tubing, two
        /// flow-rate registers, two volume registers and the angle. That is 10 in all, with no name
        /// or schedule blocks.
        /// </summary>
        private const int gfGsQuantModeRecipeRegNums = 10;
        
        private const int recipeRegisterSizeMin = 6;
        /// <summary>
        /// Sent in both registers of a GD quantitative field that the chosen paramSetMode leaves
        /// out, in place of a converted value.
        /// </summary>
        private const ushort CalculatedRegisterValue = 0xffff;
        private const String _runParamSetCmd = "";
        /// <summary>
        /// Register count returned by systemStateCommandSize; parseSystemState needs at least twice
        /// this many bytes.
        /// </summary>
        private const int systemStateRegNumDefault = 16;
        #endregion

        #region public members

        //Modbus registers
        public const int DEVICE_ADDRESS_MAX = 247;
        /// <summary>
        /// Range that setQuantModeRecipeId checks before it writes a recipe id.
        /// </summary>
        public const int RECIPE_NUMBER_MIN = 1;
        public const int RECIPE_NUMBER_MAX = 100;
        /// <summary>
        /// Register toggled by setFullSpeedRunCommand and read back by readFullSpeedRunCommand.
        /// </summary>
        public const int SYSTEM_FULL_SPEED_RUN_REG = 6;
        /// <summary>
        /// Start of the recipe block. Register 96 holds the run-control value and is also the
        /// target of setRunControlCommand.
        /// </summary>
        public const int RECIPE_PARAM_BASE_REG = 96;
        /// <summary>
        /// Register 97 holds the direction, encoded as mModbusRegValueDirCW (1) or
        /// mModbusRegValueDirCCW (2).
        /// </summary>
        public const int RECIPE_PARAM_RUN_DIR_REG = RECIPE_PARAM_BASE_REG + 1;
        /// <summary>
        /// Register 98. The on-the-fly writers add a mode-dependent offset to it to reach the speed
        /// or flow-rate pair, e.g. 98 + 3 = 101 for a flow-rate layout.
        /// </summary>
        public const int RECIPE_PARAM_START_REG = RECIPE_PARAM_BASE_REG + 2;
        /// <summary>
        /// Same register 98 as RECIPE_PARAM_START_REG and SCHEME_RUN__MODE; setQuantModeRecipeId
        /// writes the mode code and then the recipe id starting here.
        /// </summary>
        public const int RECIPE_PARAM_RUN_MODE_REG = RECIPE_PARAM_BASE_REG + 2;        
        /// <summary>
        /// A register address written by setLcdProgramUpdateEnable, not an enable value.
        /// </summary>
        public const int LCD_PROG_UPDATE_ENABLE = 0xEE;

        /// <summary>
        /// Maps a numeric run-control index to a BasePump.RunControl entry, in Stop, Start, Pause,
        /// Resume order. setRunControlCommand and parsePauseResumeState use 4 for any index past
        /// the end of this table.
        /// </summary>
        private BasePump.RunControl[] _runControl =
        {
            BasePump.RunControl.Stop,
            BasePump.RunControl.Start,
            BasePump.RunControl.Pause,
            BasePump.RunControl.Resume
        };       

        /// <summary>
        /// Register 98 again. setRunMode writes the mode code here, and readRecipeRunMode reads
        /// starting here.
        /// </summary>
        public const int SCHEME_RUN__MODE = 98;

        /// <summary>
        /// A single sample command string, returned as-is by getTestCmdList.
        /// </summary>
        private String[] testCmdList = {
                    "Step; Type:ConstSpeedRpm, Mode:Clockwise, ConstSpeedValue:150, ConstSpeedUnit:rpm, ConstTimeValue:10.0, ConstTimeUnit:second"
        };
        /// <summary>
        /// One entry per bit of the 16-bit system test error word, from 0x1 up to 0x8000. Every set
        /// bit in the low 16 bits therefore yields a message in getSystemTestError.
        /// </summary>
        private BasePump.SystemErrorStruct[] systemTestErrorList =
        {
            new BasePump.SystemErrorStruct(){mask=0x1, info=Properties.Resources.GxSeriesErrorFootSwitch},
            new BasePump.SystemErrorStruct(){mask=0x2, info=Properties.Resources.GxSeriesErrorExtInputDir},
            new BasePump.SystemErrorStruct(){mask=0x4, info=Properties.Resources.GxSeriesErrorExtInputRunStop},
            new BasePump.SystemErrorStruct(){mask=0x8, info=Properties.Resources.GxSeriesErrorMotorDriveDir},
            new BasePump.SystemErrorStruct(){mask=0x10, info=Properties.Resources.GxSeriesErrorExtOutputState},
            new BasePump.SystemErrorStruct(){mask=0x20, info=Properties.Resources.GxSeriesErrorExtOutputFreq},
            new BasePump.SystemErrorStruct(){mask=0x40, info=Properties.Resources.GxSeriesErrorExtOutputDir},
            new BasePump.SystemErrorStruct(){mask=0x80, info=Properties.Resources.GxSeriesErrorExtOutputRunStop},
            new BasePump.SystemErrorStruct(){mask=0x100, info=Properties.Resources.GxSeriesErrorExtFrequency},
            new BasePump.SystemErrorStruct(){mask=0x200, info=Properties.Resources.GxSeriesErrorExtCurrent20mA},
            new BasePump.SystemErrorStruct(){mask=0x400, info=Properties.Resources.GxSeriesErrorExtVoltage10V},
            new BasePump.SystemErrorStruct(){mask=0x800, info=Properties.Resources.GxSeriesErrorExtVoltage5V},
            new BasePump.SystemErrorStruct(){mask=0x1000, info=Properties.Resources.GxSeriesErrorRealTimeClock},
            new BasePump.SystemErrorStruct(){mask=0x2000, info=Properties.Resources.GxSeriesErrorAudioInput},
            new BasePump.SystemErrorStruct(){mask=0x4000, info=Properties.Resources.GxSeriesErrorDC24V},
            new BasePump.SystemErrorStruct(){mask=0x8000, info=Properties.Resources.GxSeriesErrorExtFlash}                                                            
        };

        /// <summary>
        /// Run-error bits that have a message. Bits 0x1 to 0x8, 0x100 to 0x400 and 0x8000 have no
        /// entry. A code made only of those bits is reported as no error, with a count of 0.
        /// </summary>
        private BasePump.SystemErrorStruct[] runErrorList =
        {
            new BasePump.SystemErrorStruct(){mask=0x10, info=Properties.Resources.SpeedOverLowerLimit},
            new BasePump.SystemErrorStruct(){mask=0x20, info=Properties.Resources.SpeedOverUpperLimit},
            new BasePump.SystemErrorStruct(){mask=0x40, info=Properties.Resources.StepOverLowerLimit},
            new BasePump.SystemErrorStruct(){mask=0x80, info=Properties.Resources.StepOverUpperLimit},
            new BasePump.SystemErrorStruct(){mask=0x800, info=Properties.Resources.BusVoltageOverLimit},
            new BasePump.SystemErrorStruct(){mask=0x1000, info=Properties.Resources.TemperatureOver55DegC},
            new BasePump.SystemErrorStruct(){mask=0x2000, info=Properties.Resources.TemperatureOver65DegC},
            new BasePump.SystemErrorStruct(){mask=0x4000, info=Properties.Resources.TemperatureOver70DegC}
        };

        /// <summary>
        /// Series flags set by updateSeriesFlag and overwritten by the runMode overload of
        /// setOnTheFlyFlowRate. At most one is true, because each compares the same name with a
        /// different series id.
        /// </summary>
        private bool gdSeries = false;
        private bool gfSeries = false;
        private bool gsSeries = false;

        /// <summary>
        /// Run-mode flags set by updateRunModeFlag. At most one is true after each call, and they
        /// keep their values until the next validation call.
        /// </summary>
        private bool continuousMode = false;
        private bool timedMode = false;
        private bool quantativeMode = false;

        /// <summary>
        /// Control-type flags set by updateControlModeFlag. Both are false when the string matches
        /// neither speed nor flow rate, and they cannot both be true.
        /// </summary>
        private bool runSpeedCtrl = false;
        private bool flowRateCtrl = false;

        #endregion

        /// <summary>
        /// Private, so instance() is the only way to get an object. Sets the communication and
        /// register-encoding defaults that the frame builders read, then loads the default recipe.
        /// </summary>
        private GxSeries()
        {
            // Upper bound for the device-address checks in setRecipeCommand and the on-the-fly
            // writers; 247 is the highest single-device address Modbus allows.
            maxDeviceAddresss = DEVICE_ADDRESS_MAX;

            mPumpTypeId = PumpTypeID.GD_Series;

            //communication
            mCommBaudrate = 115200;
            mCommParity = Parity.Even;

            // settings
            mPumpTypeStr = "GDxxx";
            mSpeedMaxRpm = 300;
            mRunParamSetCmd = _runParamSetCmd;
            // basic info
            mInformation = "GDxxx";

            // monitoring
            mRunState = BasePump.RunState.Idle;

            // Length in registers of the run-information block. parseSystemRunInformation expects
            // a byte count of 2 * 28 = 56 and a reply of at least 61 bytes.
            mSystemRunStateLen = 28;
            // Direction encodings used when writing register 97 and when turning the direction
            // register of a run-information reply into text.
            mModbusRegValueDirCW = 1;
            mModbusRegValueDirCCW = 2;
            // Called last, so the recipe defaults are in place as soon as instance() returns.
            initializeRecipeParameter();
        }

        #region public methods

        public static GxSeries instance()
        {
            // Double-checked creation. The unlocked test skips the lock once the object exists.
            // The second test, inside the lock, stops two threads that both saw null from each
            // creating an object.
            if (_instance == null)
                lock (lockedValue) {
                    if (_instance == null) {
                        _instance = new GxSeries();
                    }
                }
            return _instance;
        }

        /// <summary>
        /// Assigns the default external start/stop, direction-signal, current, speed-profile,
        /// power-on and storage values through a local variable taken from mSystemConfig; nothing
        /// is sent to the pump here.
        /// </summary>
        public override void initializeSystemConfiguration()
        {
            // local configuration
            BasePump.SystemConfiguration config = mSystemConfig;

            // start stop
            config.extStartStopConfig.mode = 0;
            config.extStartStopConfig.enable = 0;
            config.extStartStopConfig.poweronActive = 0;

            // dir
            config.extRunDirectionSignalMode = 0;
            config.workingCurrentPct = 100;

            // acceleration
            config.speedProfile.accelerationRate = 1875;
            config.speedProfile.decelerationRate = 1875;
            config.speedProfile.startSpeed = 45;
            config.speedProfile.endSpeed = 60;

            // poweron
            config.poweronRunStateRecovery = 0;

            // parameters storage
            config.runParamStorage = true;
        }

        public override void initializeRecipeParameter()
        {
            // The series, run-mode and control-type strings start empty and match no series, mode
            // or control type. setRecipeCommand and the string-based on-the-fly writers therefore
            // return null for this default recipe until a caller fills them in.
            mRecipeParam.seriesName = "";
            mRecipeParam.runModeStr = "";
            mRecipeParam.paramSetMode = BasePump.ParamSetMode.Ignored;            
            mRecipeParam.ctrlTypeStr = "";
            mRecipeParam.runCtrlCmd = 0;
            mRecipeParam.runCtrlActive = false;
            mRecipeParam.runDirection = BasePump.RunDirection.Clockwise;
            // Default recipe id 1, which lies inside the RECIPE_NUMBER_MIN to RECIPE_NUMBER_MAX
            // range that setQuantModeRecipeId checks.
            mRecipeParam.recipeId = 1;
            mRecipeParam.recipeName = "Recipe01";            
            mRecipeParam.pumpHeadType = GxSeriesSettings.PumpHeadType.YZ1515x;
            mRecipeParam.tubingType = GxSeriesSettings.TubingType.Size_13;
            mRecipeParam.fluidName = "Water";
            
            mRecipeParam.targetVolumeValue = 1;
            mRecipeParam.targetVolumeUnit = "ml";
            mRecipeParam.fluidDensityValue = 1;
            mRecipeParam.fluidDensityUnit = "g/ml";
            mRecipeParam.flowRateValue = 1;
            mRecipeParam.flowRateUnit = "ml/min";
            mRecipeParam.runTimeValue = 1;
            mRecipeParam.runTimeUnit = "min";
            mRecipeParam.runSpeedValue = 100;
            mRecipeParam.runSpeedUnit = "rpm";
            mRecipeParam.intervalTimeValue = 0;
            mRecipeParam.intervalTimeUnit = "sec";
            mRecipeParam.runCycles = 1;
            mRecipeParam.antidripPreDelayValue = 0;
            mRecipeParam.antidripPreDelayUnit = "sec";
            mRecipeParam.antidripAngle = 0;
            // Taken when this method runs, so it holds construction time unless the method is
            // called again.
            mRecipeParam.scheduleTime = DateTime.Now;
        }

        public override int modelId(string modelName)
        {
            // Searches every model of every series for an exact, case-sensitive name match and
            // returns that model's id. Returns 0 when nothing matches.
            int id = 0;

            foreach (GxSeriesSettings.PumpSeriesConfig config in GxSeriesSettings.pumpSeriesConfigList)
            {
                foreach (GxSeriesSettings.PumpConfig pump in config.pumpConfigList)
                {
                    if (String.Compare(modelName, pump.modelName) == 0)
                    {
                        id = pump.modelId;
                        // Leaves only the inner loop, and the outer loop keeps scanning. If the
                        // same name appears in several series, the last match wins.
                        break;
                    }
                }
            }

            return id;
        }

        /*
            Gets disabled pump head on the pump model
         * return true if defined or false otherwise
         */
        public override bool getDisabledPumpHeadList(int pumpId, String modelName, ref List<GxSeriesSettings.PumpHeadType> list)
        {
            // The caller's list is cleared first, so it is empty on a false return. Only the first
            // table entry whose series equals pumpId cast to SerieslId is searched. Within it,
            // every entry with the exact model name adds its heads, so repeated model entries
            // combine their lists.
            bool defined = false;
            list.Clear();
            foreach (GxSeriesSettings.DisabledPumpHeadPairs pairs in GxSeriesSettings.disabledPumpHeadPairsTable)
            {
                if (pairs.series == (GxSeriesSettings.SerieslId)pumpId)
                {
                    foreach (GxSeriesSettings.DisabledPumpHead head in pairs.pumpHeadList)
                    {
                        if (String.Compare(modelName, head.modelName) == 0)
                        {
                            list.AddRange(head.pumpHeadList);
                            defined = true;
                        }
                    }

                    // Stops after the first matching series, whether or not any model in it
                    // matched.
                    break;
                }
            }

            return defined;
        }

        // Gets maximum rpm speed for the specified model name
        public override uint maxRunSpeed(String modelName)
        {
            // Same scan as modelId. Returns the model's maxSpeed, the last match if a name repeats
            // across series, or 0 for an unknown name.
            uint speed = 0;

            foreach (GxSeriesSettings.PumpSeriesConfig config in GxSeriesSettings.pumpSeriesConfigList)
            {
                foreach (GxSeriesSettings.PumpConfig pump in config.pumpConfigList)
                {
                    if (String.Compare(modelName, pump.modelName) == 0)
                    {
                        speed = pump.maxSpeed;
                        break;
                    }
                }
            }

            return speed;
        }

        public override byte[] setRunDirectionCommand(int address, int direction)
        {          
            // Direction 0 selects the clockwise value 1; any other number, including negatives,
            // selects the counter-clockwise value 2. The value is written to register 97.
            return writeModbusSingleRegisterCommand(address, RECIPE_PARAM_RUN_DIR_REG, direction == 0 ? mModbusRegValueDirCW : mModbusRegValueDirCCW);
        }

        public override void parseRegisterAddressBytes(int deviceAddress, int registerAddress, out byte byte1, out byte byte2)
        {            
            // Splits the register number into high and low bytes, high first as Modbus requires.
            // For example, 96 gives 0x00 and 0x60, and 0xEE gives 0x00 and 0xEE. deviceAddress is
            // not used, and no base offset is added.
            int registerAddressWithBase = registerAddress;
            byte1 = (byte)((registerAddressWithBase / 256) & 0xFF);
            byte2 = (byte)((registerAddressWithBase % 256) & 0xFF);

        }

        public override void setCommandString()
        {
            // Restores mRunParamSetCmd to the class constant, the same value the constructor
            // assigns.
            mRunParamSetCmd = _runParamSetCmd;
        }

        public override String[] getTestCmdList()
        {
            // Returns the shared array itself, so a caller that changes an element changes it for
            // every later call.
            return testCmdList;
        }
        public override byte[] runParamReadCommand(int address)
        {
            // Defers to the ModbusRtuCommon implementation unchanged.
            return base.runParamReadCommand(address);
        }
        
        public override byte[] stopRunCommand(int address)
        {
            // Builds the stop frame through the inherited runParamSetCommand. It passes the stored
            // clockwise setpoint and rpm, with false as the last argument.
            return base.runParamSetCommand(address, mSetptRotClockwise, mSetptRunSpeedRpm, false);
        }

        public override int systemStateCommandSize()
        {
            // Tells callers to request 16 registers for the system state.
            return systemStateRegNumDefault;
        }

        public override void parseSystemState(List<byte> replyList)
        {
            // A reply shorter than 32 bytes returns at once and leaves the five fields from the
            // previous read as they were.
            if (replyList.Count < 2 * systemStateRegNumDefault) return;
            // offset advances by one per field, and only the first five of the sixteen requested
            // registers are stored.
            int offset = 0;
            mErrorCode = getRegisterValue(replyList, offset++);                                                          
            mSystemState = getRegisterValue(replyList, offset++);
            mRunDirection = getRegisterValue(replyList, offset++);
            mRunSpeedValueRead = getRegisterValue(replyList, offset++);
            mRunSpeedUnitRead = getRegisterValue(replyList, offset++);                    
        }

        public override string getSystemTestError(uint errCode)
        {
            // Zero returns the no-error text at once. Otherwise each set bit that has a table
            // entry adds its message, and the messages are joined by CRLF. Example: 0x0005 sets
            // bits 0x1 and 0x4 and gives the foot-switch and external run/stop input messages on
            // two lines. Bits above 0x8000 have no entry, so 0x10000 alone still returns the
            // no-error text.
            if (errCode == 0) return Properties.Resources.NoRunError;

            List<String> errMsgList = new List<string>();
            foreach(BasePump.SystemErrorStruct error in systemTestErrorList)
            {
                if ((errCode & error.mask) > 0)
                {
                    errMsgList.Add(error.info);
                }
            }
            return (errMsgList.Count == 0) ? Properties.Resources.NoRunError : String.Join("\r\n", errMsgList);
        }


        private string getRunError(UInt16 errCode, ref int errCount)
        {
            // parse error code
            errCount = 0;
            if (errCode == 0) return Properties.Resources.NoRunError;

            List<String> errMsgList = new List<string>();
            foreach (BasePump.SystemErrorStruct error in runErrorList)
            {
                if ((errCode & error.mask) > 0)
                {
                    errMsgList.Add(error.info);
                }
            }
            errCount = errMsgList.Count;
            return (errMsgList.Count == 0) ? Properties.Resources.NoRunError : String.Join("\r\n", errMsgList);
        }

        private string getRunStateString(UInt16 stateCode)
		{
            // Casting any 16-bit code to the enum succeeds, and codes that name no member fall
            // through the switch to the Unknown text. All active states, including waiting,
            // anti-drip, filling and withdrawing, map to the same Running text; only Stop and
            // Pausing differ.
            SystemRunState state = (SystemRunState)stateCode;
            switch (state)
			{
                case SystemRunState.Stop:
                    return Properties.Resources.Stop;
                case SystemRunState.StartWaiting:
                    return Properties.Resources.Running;
                case SystemRunState.Dispensing:
                    return Properties.Resources.Running;
                case SystemRunState.AntidripPreDelay:
                    return Properties.Resources.Running;
                case SystemRunState.Antidripping:
                    return Properties.Resources.Running;
                case SystemRunState.DelayComplete:
                    return Properties.Resources.Running;
                case SystemRunState.Pausing:
                    return Properties.Resources.RunPausing;
                case SystemRunState.Filling:
                    return Properties.Resources.Running;
                case SystemRunState.Withdrawing:
                    return Properties.Resources.Running;
            }

            return Properties.Resources.Unknown;
        }

        private BasePump.RunState getRunState(UInt16 stateCode)
		{
            // Same grouping as getRunStateString, but returns the BasePump.RunState that
            // parseSystemRunInformation stores in mRunState. Unmatched codes give RunState.Null.
            SystemRunState state = (SystemRunState)stateCode;
            switch (state)
            {
                case SystemRunState.Stop:
                    return BasePump.RunState.Idle;
                case SystemRunState.StartWaiting:
                case SystemRunState.Dispensing:
                case SystemRunState.AntidripPreDelay:
                case SystemRunState.Antidripping:
                case SystemRunState.DelayComplete:
                    return BasePump.RunState.Running;
                case SystemRunState.Pausing:
                    return BasePump.RunState.Pausing;
                case SystemRunState.Filling:
                case SystemRunState.Withdrawing:
                    return BasePump.RunState.Running;
            }

            return BasePump.RunState.Null;
        }
        public override bool parseSystemRunInformation(ref BasePump.SystemRunInfo runInfo, List<byte> replyList)
        {
            // Requires 3 header bytes, 56 data bytes and 2 CRC bytes, 61 in all. Byte 2 must
            // report exactly 56 data bytes, and the CRC must check out before any field is
            // touched. A rejected reply therefore leaves runInfo unchanged.
            if (replyList.Count < (2 * mSystemRunStateLen + 3) + 2) return false;
            if (replyList[2] != 2 * mSystemRunStateLen) return false;
            if (!isCrc16CheckValid(replyList)) return false;

            UInt32 double16Register = 0;

            // The whole raw reply is copied into runInfo.data before the fields are decoded.
            runInfo.data.Clear();
            runInfo.data.AddRange(replyList);
            // Data starts after the address, function-code and byte-count bytes. Each register is
            // read at a byte offset that advances by 2, and the fields follow in the device's
            // fixed order, so inserting or removing a read shifts every later field.
            int offset = 3;
            // error code
            runInfo.runErrorCode = registerValue(replyList, offset);
            runInfo.runErrorStr = getRunError(runInfo.runErrorCode, ref runInfo.runErrorCount);
            offset += 2;
            // run state
            runInfo.runState = registerValue(replyList, offset);
            runInfo.runStateStr = getRunStateString(runInfo.runState);
            // Besides filling runInfo, this updates the pump's own state: mRunState from the
            // mapping above, and mRunningState, which is true for any nonzero code, including
            // codes that map to Unknown.
            mRunState = getRunState(runInfo.runState);
            mRunningState = (runInfo.runState != 0);
            offset += 2;
            // run direction
            runInfo.direction = registerValue(replyList, offset);
            // A direction register that is neither 1 nor 2 is shown as unknown.
            runInfo.directionStr = runInfo.direction == mModbusRegValueDirCW ? Properties.Resources.DirectionClockwise :
                            runInfo.direction == mModbusRegValueDirCCW ? Properties.Resources.DirectionCounterClockwise : Properties.Resources.DirectionUnknown;
            offset += 2;
            // run speed
            runInfo.runSpeedValue = registerValue(replyList, offset);
            offset += 2;
            // Speed, flow-rate, volume and time fields each take a value register followed by a
            // unit register, and the matching converter turns the pair into display text.
            runInfo.runSpeedUnit = registerValue(replyList, offset);
            convertSpeedRegisterDataToString(runInfo.runSpeedValue, runInfo.runSpeedUnit, out runInfo.runSpeedStr);
            offset += 2;
            // flow rate
            runInfo.flowRateValue = registerValue(replyList, offset);
            offset += 2;
            runInfo.flowRateUnit = registerValue(replyList, offset);
            convertFlowRateRegisterDataToString(runInfo.flowRateValue, runInfo.flowRateUnit, out runInfo.flowRateStr);
            offset += 2;
            // single run value
            runInfo.singleRunAccumVolumeValue = registerValue(replyList, offset);
            offset += 2;
            runInfo.singleRunAccumVolumeUnit = registerValue(replyList, offset);
            convertVolumeRegisterDataToString(runInfo.singleRunAccumVolumeValue, runInfo.singleRunAccumVolumeUnit, out runInfo.singleRunAccumVolumeStr);
            
            offset += 2;
            // single run remaining time
            runInfo.remainingTimeValue = registerValue(replyList, offset);
            offset += 2;
            runInfo.remainingTimeUnit = registerValue(replyList, offset);
            // The remaining-time and interval fields pass false and 60 as the last converter
            // arguments; the accumulated run time below passes true.
            convertRunTimeRegisterDataToString(runInfo.remainingTimeValue, runInfo.remainingTimeUnit, out runInfo.remainingTimeStr, false, 60);

            offset += 2;
            // interval left
            runInfo.intervalRemainTimeValue = registerValue(replyList, offset);
            offset += 2;
            runInfo.intervalRemainTimeUnit = registerValue(replyList, offset);
            convertRunTimeRegisterDataToString(runInfo.intervalRemainTimeValue, runInfo.intervalRemainTimeUnit, out runInfo.intervalRemainTimeStr, false, 60);
            
            offset += 2;
            // accumulated run count
            double16Register = registerValue(replyList, offset);
            offset += 2;
            // The run count is a 32-bit value split across two registers, high register first.
            // Example: high 1 and low 5 give 1 * 65536 + 5 = 65541.
            runInfo.runCount = double16Register * 65536 + registerValue(replyList, offset);

            offset += 2;
            // accumulated run time
            runInfo.accumRunTimeValue = registerValue(replyList, offset);
            offset += 2;
            runInfo.accumRunTimeUnit = registerValue(replyList, offset);
            convertRunTimeRegisterDataToString(runInfo.accumRunTimeValue, runInfo.accumRunTimeUnit, out runInfo.accumRunTimeStr, true, 60);
            
            offset += 2;
            // total run time
            runInfo.totalRunTimeValue = registerValue(replyList, offset);
            offset += 2;
            runInfo.totalRunTimeUnit = registerValue(replyList, offset);
            int hours, minity, second;
            // Total run time puts hours in the value register, and minutes and seconds in the unit
            // register: minutes in the low byte, seconds in the high byte. Example: value 12 and
            // unit 0x1E0A give minutes 10 and seconds 30, formatted as 0012:10:30. More than 9999
            // hours prints with more digits.
            hours = runInfo.totalRunTimeValue;
            minity = runInfo.totalRunTimeUnit % 256;
            second = runInfo.totalRunTimeUnit / 256;
            runInfo.totalRunTimeStr = String.Format("{0}:{1}:{2}", hours.ToString("0000"), minity.ToString("00"), second.ToString("00"));

            offset += 2;
            // accumulated volume
            runInfo.accumVolumeValue = registerValue(replyList, offset);
            offset += 2;            
            runInfo.accumVolumeUnit = registerValue(replyList, offset);
            convertVolumeRegisterDataToString(runInfo.accumVolumeValue, runInfo.accumVolumeUnit, out runInfo.accumVolumeStr);

            offset += 2;
            // accumulated run count
            double16Register = registerValue(replyList, offset);
            offset += 2;
            // Same high/low combination as the run count above.
            runInfo.accumRunCount = double16Register * 65536 + registerValue(replyList, offset);

            offset += 2;
            // sensor velocity
            runInfo.sensorFlowRateValue = registerValue(replyList, offset);
            offset += 2;            
            runInfo.sensorFlowRateUnit = registerValue(replyList, offset);
            convertFlowRateRegisterDataToString(runInfo.sensorFlowRateValue, runInfo.sensorFlowRateUnit, out runInfo.sensorFlowRateStr);

            bool supported = true;
            offset += 2; 
            ushort pumpHeadValue = registerValue(replyList, offset);
           

            // One pump-head register sits between the sensor flow rate and this maximum-speed
            // pair, which is the last two of the 28 registers.
            offset += 2;
            runInfo.maxSpeedValue = registerValue(replyList, offset);
            offset += 2;            
            runInfo.maxSpeedUnit = registerValue(replyList, offset);
            convertSpeedRegisterDataToString(runInfo.maxSpeedValue, runInfo.maxSpeedUnit, out runInfo.maxSpeedStr);

            return true;
        }

        private void updateSeriesFlag(String seriesName)
        {
            // Case-insensitive match against the enum names, so "gd", "Gd" and "GD" all set
            // gdSeries. A name that matches none, including null, clears all three flags.
            gdSeries = (String.Compare(seriesName, GxSeriesSettings.SerieslId.GD.ToString(), true) == 0);
            gfSeries = (String.Compare(seriesName, GxSeriesSettings.SerieslId.GF.ToString(), true) == 0);
            gsSeries = (String.Compare(seriesName, GxSeriesSettings.SerieslId.GS.ToString(), true) == 0);            
        }

        private void updateRunModeFlag(String runModeStr)
        {
            // Same case-insensitive matching against the AppSettings.RunMode names; every call
            // overwrites all three flags.
            continuousMode = (String.Compare(runModeStr, AppSettings.RunMode.Continuous.ToString(), true) == 0);
            timedMode = (String.Compare(runModeStr, AppSettings.RunMode.Timed.ToString(), true) == 0);
            quantativeMode = (String.Compare(runModeStr, AppSettings.RunMode.Quantitative.ToString(), true) == 0);            
        }

        private void updateControlModeFlag(String ctrlModeStr)
        {
            // Speed and flow-rate names are distinct, so at most one of these becomes true.
            runSpeedCtrl = (String.Compare(ctrlModeStr, AppSettings.VelocityType.Speed.ToString(), true) == 0);
            flowRateCtrl = (String.Compare(ctrlModeStr, AppSettings.VelocityType.FlowRate.ToString(), true) == 0);            
        }

        private bool isSeries_RunMode_ControlModeValid(String seriesName, String runModeStr, String ctrlModeStr)
        {            
            // The three update calls write instance fields that callers read after this returns,
            // so each method that branches on those flags must call this first. A false result can
            // still leave some flags set from partial matches.
            updateSeriesFlag(seriesName);
            updateRunModeFlag(runModeStr);
            updateControlModeFlag(ctrlModeStr);

            if (!gdSeries && !gfSeries && !gsSeries)            
                return false;            

            if (!continuousMode && !timedMode && !quantativeMode)            
                return false;            

            if (!runSpeedCtrl && !flowRateCtrl)            
                return false;            

            return true;
        }

        public override byte[] setRecipeCommand(int deviceAddress, ref BasePump.RecipeParameter param)
        {
            // Addresses 0 through maxDeviceAddresss are accepted. The validity call also sets the
            // series, mode and control flags that the rest of this method depends on.
            if (deviceAddress < 0 || deviceAddress > maxDeviceAddresss) return null;
            if (!isSeries_RunMode_ControlModeValid(param.seriesName, param.runModeStr,  param.ctrlTypeStr)) return null;

            // Despite its name, this holds the starting register address: 96 unless the
            // run-control register is left out.
            int sizeOfRegister = RECIPE_PARAM_BASE_REG;
            // Register count for the selected layout. For example, GD quantitative is 20 + 6 + 6 =
            // 32 here and 35 once the schedule registers are added below; GF/GS quantitative stays
            // 10.
            int registerNums = continuousMode ? (runSpeedCtrl ? gdContSpeedCtrlRecipeRegNums : gdContFlowRateCtrlRecipeRegNums) :
                timedMode ? (runSpeedCtrl ? gdTimedSpeedCtrlRecipeRegNums : gdTimedFlowRateCtrlRecipeRegNums) :
                gdSeries ? gdQuantModeRecipeRegNums + gdFluidNameRegNums + gdRecipeNameRegNums : gfGsQuantModeRecipeRegNums;                

            // For GD this is added in every mode, matching the count that
            // getRecipeParameterRegisterNums gives readRecipeCommand and parseRecipeCommand.
            if (gdSeries)
                registerNums += gdScheduleRunRegNums;

            if (!param.runCtrlActive)
            {
                // Without an active run control, the write starts one register later, at 97, and
                // covers one fewer register, so register 96 on the device is not touched. Example:
                // GF continuous speed with runCtrlActive false writes 5 registers starting at 97.
                sizeOfRegister += 1;
                registerNums -= 1;
            }
                
            // Seven header bytes (address, function code, two start-address bytes, two count bytes
            // and a byte count) plus two bytes per register. For example, 35 registers give 77
            // bytes before the CRC step.
            int byteNums = 2 * registerNums + 7;
            byte[] commandData = new byte[byteNums];

            // Building the frame also records the target address and reply length in inherited
            // fields, so the most recently built frame decides them.
            mDeviceAddress = deviceAddress;
            mRxdDataLength = 2; // maximum size of the reply

            int byteIndex = 0;
            // In group-address mode the frame goes to mGroupAddress instead of deviceAddress,
            // although the range check above tested deviceAddress.
            commandData[byteIndex++] = (byte)((groupAddrMode) ? mGroupAddress : deviceAddress);
            commandData[byteIndex++] = WRITE_MULTI_REGISTERS;
            byte register1, register2;
            parseRegisterAddressBytes(deviceAddress, sizeOfRegister, out register1, out register2);
            commandData[byteIndex++] = register1;
            commandData[byteIndex++] = register2;
            // The register quantity is sent as two bytes, high first, followed by the data byte
            // count in one byte. That byte holds up to 127 registers, and the largest layout here
            // is 35.
            commandData[byteIndex++] = (byte)(registerNums / 256);
            commandData[byteIndex++] = (byte)(registerNums % 256);
            commandData[byteIndex++] = (byte)(2 * registerNums);

            UInt16 _parseData1 = 0, _parseData2 = 0;

            if (param.runCtrlActive)
            {
                // Register 96 is included only here, which must agree with the start register and
                // count chosen above.
                appendRegisterDataToFrame(ref commandData, ref byteIndex, (UInt16)param.runCtrlCmd);
            }
                
            // Direction is always the first or second register written, at register 97.
            _parseData1 = (UInt16)(param.runDirection == BasePump.RunDirection.Clockwise ? mModbusRegValueDirCW : mModbusRegValueDirCCW);
            appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData1);

            if (continuousMode)
            {
                // Each branch appends the mode code matching RecipeRunMode and then that mode's
                // fields in the order parseRecipeCommand reads them back. Value/unit quantities go
                // through a converter that yields two registers.
                if (runSpeedCtrl)
                {
                    // run mode                    
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, 1);
                    
                    // run speed                    
                    convertSpeedValueUnitToRegisterData(param.runSpeedValue, param.runSpeedUnit, out _parseData1, out _parseData2);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData2);

                    // anti-drip angle                    
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, (UInt16)param.antidripAngle);
                }
                else
                {
                    // run mode                    
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, 2);
                    
                    // pumphead
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, (UInt16)param.pumpHeadValue);

                    // tubing
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, (UInt16)param.tubingValue);

                    // flow rate value
                    convertFlowRateValueUnitToRegisterData(param.flowRateValue, param.flowRateUnit, out _parseData1, out _parseData2);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData2);

                    // anti-drip angle                    
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, (UInt16)param.antidripAngle);
                }
            }
            else if (timedMode)
            {
                if (runSpeedCtrl)
                {
                    // run mode                    
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, 3);

                    // speed value
                    convertSpeedValueUnitToRegisterData(param.runSpeedValue, param.runSpeedUnit, out _parseData1, out _parseData2);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData2);

                    // dispense time value
                    convertRunTimeValueUnitToRegisterData(param.runTimeValue, param.runTimeUnit, out _parseData1, out _parseData2);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData2);

                    // waiting time value
                    convertRunTimeValueUnitToRegisterData(param.intervalTimeValue, param.intervalTimeUnit, out _parseData1, out _parseData2);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData2);

                    // anti-drip angle                    
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, (UInt16)param.antidripAngle);

                    // dispense cycles                    
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, (UInt16)param.runCycles);
                }
                else
                {
                    // run mode                    
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, 4);

                    // pumphead
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, (UInt16)param.pumpHeadValue);

                    // tubing
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, (UInt16)param.tubingValue);

                    // flow rate
                    convertFlowRateValueUnitToRegisterData(param.flowRateValue, param.flowRateUnit, out _parseData1, out _parseData2);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData2);

                    // dispense time value
                    convertRunTimeValueUnitToRegisterData(param.runTimeValue, param.runTimeUnit, out _parseData1, out _parseData2);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData2);

                    // waiting time value
                    convertRunTimeValueUnitToRegisterData(param.intervalTimeValue, param.intervalTimeUnit, out _parseData1, out _parseData2);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData2);

                    // anti-drip angle                    
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, (UInt16)param.antidripAngle);

                    // dispense cycles                    
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, (UInt16)param.runCycles);
                }
            }
            else
            {
                // run mode                
                appendRegisterDataToFrame(ref commandData, ref byteIndex, 5);

                // GD quantitative layout in register order: id, pump head, tubing, flow rate,
                // volume, density, run time, interval, pre-delay, angle, cycles, three start-time
                // registers, then the two name blocks.
                if (gdSeries)
                {
                    // schedule ID
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, (UInt16)param.recipeId);


                    // pumphead
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, (UInt16)param.pumpHeadValue);

                    //tubing
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, (UInt16)param.tubingValue);

                    // flow rate, 0xFFFF when volume&runtime
                    if (param.paramSetMode == BasePump.ParamSetMode.Ignored || param.paramSetMode == BasePump.ParamSetMode.Volume_FlowRate
                        || param.paramSetMode == BasePump.ParamSetMode.FlowRate_RunTime)
                    {
                        // Flow rate is sent for Ignored, Volume_FlowRate and FlowRate_RunTime; any
                        // other mode, such as Volume_RunTime, gets 0xFFFF in both registers.
                        // Volume and run time below follow the same rule, so a paired mode sends
                        // its two given quantities and marks the third. For example,
                        // Volume_FlowRate sends flow rate and volume and marks run time.
                        convertFlowRateValueUnitToRegisterData(param.flowRateValue, param.flowRateUnit, out _parseData1, out _parseData2);
                    }
                    else
                    {
                        _parseData1 = CalculatedRegisterValue;
                        _parseData2 = CalculatedRegisterValue;
                    }
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData2);

                    //volume, 0xFFFF when flowRate&runtime
                    if (param.paramSetMode == BasePump.ParamSetMode.Ignored || param.paramSetMode == BasePump.ParamSetMode.Volume_FlowRate
                        || param.paramSetMode == BasePump.ParamSetMode.Volume_RunTime)
                    {
                        // Volume is sent for Ignored, Volume_FlowRate and Volume_RunTime;
                        // otherwise both registers carry 0xFFFF.
                        convertVolumeValueUnitToRegisterData(param.targetVolumeValue, param.targetVolumeUnit, out _parseData1, out _parseData2);
                    }
                    else
                    {
                        _parseData1 = CalculatedRegisterValue;
                        _parseData2 = CalculatedRegisterValue;
                    }
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData2);

                    //density
                    convertDensityValueUnitToRegisterData(param.fluidDensityValue, param.fluidDensityUnit, out _parseData1, out _parseData2);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData2);

                    // dispense time value, 0xFFFF when volume&flowRate
                    if (param.paramSetMode == BasePump.ParamSetMode.Ignored || param.paramSetMode == BasePump.ParamSetMode.Volume_RunTime
                        || param.paramSetMode == BasePump.ParamSetMode.FlowRate_RunTime)
                    {
                        // Run time is sent for Ignored, Volume_RunTime and FlowRate_RunTime;
                        // otherwise both registers carry 0xFFFF.
                        convertRunTimeValueUnitToRegisterData(param.runTimeValue, param.runTimeUnit, out _parseData1, out _parseData2);
                    }
                    else
                    {
                        _parseData1 = CalculatedRegisterValue;
                        _parseData2 = CalculatedRegisterValue;
                    }
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData2);

                    // waiting time value
                    convertRunTimeValueUnitToRegisterData(param.intervalTimeValue, param.intervalTimeUnit, out _parseData1, out _parseData2);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData2);

                    // anti-dip preDelay time value
                    convertRunTimeValueUnitToRegisterData(param.antidripPreDelayValue, param.antidripPreDelayUnit, out _parseData1, out _parseData2);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData2);

                    // anti-drip angle                    
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, (UInt16)param.antidripAngle);

                    // delivery cycles                    
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, (UInt16)param.runCycles);

                    //start hour, min, sec
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, 0);
                    // Start hour, minute and second are always sent as zero; scheduleTime is not
                    // used here.
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, 0);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, 0);


                    // Each name is packed into exactly six registers, truncated or zero-padded,
                    // which keeps the frame length computed above correct.
                    appendStringToFrame(ref commandData, ref byteIndex, gdFluidNameRegNums, param.fluidName);
                    appendStringToFrame(ref commandData, ref byteIndex, gdRecipeNameRegNums, param.recipeName);
                }
                else
                {                    
                    // pumphead
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, (UInt16)param.pumpHeadValue);

                    // tubing
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, (UInt16)param.tubingValue);

                    // flow rate
                    convertFlowRateValueUnitToRegisterData(param.flowRateValue, param.flowRateUnit, out _parseData1, out _parseData2);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData2);

                    // target volume
                    convertVolumeValueUnitToRegisterData(param.targetVolumeValue, param.targetVolumeUnit, out _parseData1, out _parseData2);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, _parseData2);

                    // anti-drip angle                    
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, (UInt16)param.antidripAngle);
                }
            }

            // The finished frame is passed to Checksum.GetCrc16Full with true, and its result is
            // what callers receive.
            return Checksum.GetCrc16Full(commandData, true);
        }

        // runMode: continuous: 0, timed: 1, quant: 2, controlType: speed: 0, flowRate: 1
        private int getRunMode(int runMode, int controlType)
        {
            // Turns the 0-based run mode (continuous, timed, quantitative) and control type
            // (speed, flow rate) into the device's 1-based code. Example: mode 1 with control 1
            // gives TimedFlowRate, 4. An unknown control type or run mode gives -1, and
            // quantitative ignores the control type once it is valid.
            bool speedMode = (controlType == 0);
            bool flowRateMode = (controlType == 1);

            if (!speedMode && !flowRateMode) return -1;

            int retMode = -1;
            switch (runMode)
            {
                case 0:
                    {
                        retMode = speedMode ? (int)RecipeRunMode.ContinuousSpeed : (int)RecipeRunMode.ContinuousFlowRate;
                        break;
                    }
                case 1:
                    {
                        retMode = speedMode ? (int)RecipeRunMode.TimedSpeed : (int)RecipeRunMode.TimedFlowRate;
                        break;
                    }
                case 2:
                    {
                        retMode = (int)RecipeRunMode.Quantitative;
                        break;
                    }
            }

            return retMode;
        }

        private int getRecipeParameterRegisterNums(String modelName, int runMode)
        {
            // Here the series comes from comparing the model name with the AppSettings series
            // model names. The results go into locals that hide the instance flags, so no shared
            // state changes.
            bool gdSeries = (String.Compare(modelName, AppSettings.gdSerialModelName, true) == 0);
            bool gfSeries = (String.Compare(modelName, AppSettings.gfSerialModelName, true) == 0);
            bool gsSeries = (String.Compare(modelName, AppSettings.gsSerialModelName, true) == 0);

            if (!gdSeries && !gfSeries && !gsSeries) return -1;
            
            int regNums = -1;
            // Counts match the layouts setRecipeCommand writes when run control is active. For
            // example, GD timed flow rate is 13 + 3 = 16 registers.
            switch ((RecipeRunMode)runMode)
            {
                case RecipeRunMode.ContinuousSpeed:
                    {
                        regNums = gdContSpeedCtrlRecipeRegNums;
                        break;
                    }
                case RecipeRunMode.ContinuousFlowRate:
                    {
                        regNums = gdContFlowRateCtrlRecipeRegNums;
                        break;
                    }
                case RecipeRunMode.TimedSpeed:
                    {
                        regNums = gdTimedSpeedCtrlRecipeRegNums;
                        break;
                    }
                case RecipeRunMode.TimedFlowRate:
                    {
                        regNums = gdTimedFlowRateCtrlRecipeRegNums;
                        break;
                    }
                case RecipeRunMode.Quantitative:
                    {
                        regNums = gdSeries ? gdQuantModeRecipeRegNums + gdFluidNameRegNums + gdRecipeNameRegNums : gfGsQuantModeRecipeRegNums;                        
                        break;
                    }
            }

            if(gdSeries)
            {
                regNums += gdScheduleRunRegNums;
            }

            return regNums;
        }

        // set run mode for the next recipe or speed run, mode: 0: continuous, 1: timed, 2: quantitative, controlType: 0: speed, 1: flow rate
        public override byte[] setRunMode(int deviceAddress, int mode, int controlType)
        {                                         
            // Null means the mode and control combination was rejected; otherwise the device code
            // is written to register 98.
            int runMode = getRunMode(mode, controlType);

            if (runMode < 0) return null;

            return writeModbusSingleRegisterCommand(deviceAddress, SCHEME_RUN__MODE, runMode);                                                
        }

        public override byte[] setQuantModeRecipeId(int deviceAddress, int recipeId)
        {
            // Ids outside 1 to 100 return null before any inherited field is set.
            if (recipeId < RECIPE_NUMBER_MIN || recipeId > RECIPE_NUMBER_MAX)
                return null;

            // Two registers starting at 98: the quantitative mode code 5, then the recipe id, each
            // high byte first. Example: id 42 gives the data bytes 00 05 00 2A.
            int registerNums = 2;
            int byteNums = 2 * registerNums + 7;
            byte[] commandData = new byte[byteNums];            

            mDeviceAddress = deviceAddress;
            mRxdDataLength = 2;

            int byteIndex = 0;
            commandData[byteIndex++] = (byte)((groupAddrMode) ? mGroupAddress : deviceAddress);
            commandData[byteIndex++] = WRITE_MULTI_REGISTERS;
            byte register1, register2;
            parseRegisterAddressBytes(deviceAddress, RECIPE_PARAM_RUN_MODE_REG, out register1, out register2);
            commandData[byteIndex++] = register1;
            commandData[byteIndex++] = register2;
            commandData[byteIndex++] = (byte)(registerNums / 256);
            commandData[byteIndex++] = (byte)(registerNums % 256);
            commandData[byteIndex++] = (byte)(2 * registerNums);

            commandData[byteIndex++] = 0;
            commandData[byteIndex++] = 5;
            commandData[byteIndex++] = (byte)(recipeId / 256);
            commandData[byteIndex++] = (byte)(recipeId % 256);

            return Checksum.GetCrc16Full(commandData, true);
        }

        public override byte[] readRecipeCommand(int deviceAddress, String modelName, int mode, int controlType)
        {
            // run mode
            int runMode = getRunMode(mode, controlType);

            if (runMode < 0) return null;

            // mode
            int regNums = getRecipeParameterRegisterNums(modelName, runMode);

            // Reading starts at 96, so the reply begins with the run-control and direction
            // registers, as parseRecipeCommand expects. A negative count from an unknown model
            // gives null.
            return (regNums < 0) ? null : readRegisterCommand(deviceAddress, RECIPE_PARAM_BASE_REG, regNums);
        }

        public override bool parseRecipeCommand(List<byte> replyList, String modelName, ref BasePump.RecipeParameter parameter)
        {
            // Uses the same model-name comparison as getRecipeParameterRegisterNums, with local
            // flags that leave the shared ones alone.
            bool gdSeries = (String.Compare(modelName, AppSettings.gdSerialModelName, true) == 0);
            bool gfSeries = (String.Compare(modelName, AppSettings.gfSerialModelName, true) == 0);
            bool gsSeries = (String.Compare(modelName, AppSettings.gsSerialModelName, true) == 0);

            if (!gdSeries && !gfSeries && !gsSeries)
                return false;

            // 17 bytes is 3 header bytes, 6 registers and 2 CRC bytes: the size of the smallest
            // layout, continuous speed.
            if (replyList.Count < 17) return false;

            if (!isCrc16CheckValid(replyList)) return false;

            UInt16 value1 = 0, value2 = 0;
            // The raw reply is stored in parameter.data once the CRC passes, even if the
            // byte-count check below rejects it.
            parameter.data.Clear();
            parameter.data.AddRange(replyList);

            bool supported = true;

            int offset = 3;
            value1 = registerValue(replyList, offset);
            // Any nonzero run-control register counts as active.
            parameter.runCtrlActive = (value1 != 0);

            offset += 2;
            parameter.runDirection = (BasePump.RunDirection)registerValue(replyList, offset);

            offset += 2;
            int runMode = registerValue(replyList, offset);
            int regNums = getRecipeParameterRegisterNums(modelName, runMode);
            // The header's byte count must equal twice the register count for the mode the device
            // reports, e.g. 18 for a GD continuous-speed recipe (6 + 3 registers). A reply for
            // another mode or model is rejected here.
            if (replyList[2] != 2 * regNums) return false;
            // Each branch reads the fields in the order setRecipeCommand writes them for that
            // mode, and passes each value/unit register pair to the matching converter.
            if (runMode == (int)RecipeRunMode.ContinuousSpeed)
            {
                //  run speed
                offset += 2;
                value1 = registerValue(replyList, offset);
                offset += 2;
                value2 = registerValue(replyList, offset);
                convertSpeedRegisterDataToValueUnit(value1, value2, out parameter.runSpeedValue, out parameter.runSpeedUnit);

                // anti-drip angle 
                offset += 2;
                parameter.antidripAngle = registerValue(replyList, offset);
            }
            else if (runMode == (int)RecipeRunMode.ContinuousFlowRate)
            {
                // pump head
                offset += 2;
                parameter.pumpHeadType = (GxSeriesSettings.PumpHeadType)registerValue(replyList, offset);

                //tubing
                offset += 2;
                parameter.tubingType = (GxSeriesSettings.TubingType)registerValue(replyList, offset);

                // flow rate
                offset += 2;
                value1 = registerValue(replyList, offset);
                offset += 2;
                value2 = registerValue(replyList, offset);
                convertFlowRateRegisterDataToValueUnit(value1, value2, out parameter.flowRateValue, out parameter.flowRateUnit);

                // anti-drip angle  
                offset += 2;
                parameter.antidripAngle = registerValue(replyList, offset);
            }
            else if (runMode == (int)RecipeRunMode.TimedSpeed)
            {
                //  run speed
                offset += 2;
                value1 = registerValue(replyList, offset);
                offset += 2;
                value2 = registerValue(replyList, offset);
                convertSpeedRegisterDataToValueUnit(value1, value2, out parameter.runSpeedValue, out parameter.runSpeedUnit);

                // on time
                offset += 2;
                value1 = registerValue(replyList, offset);
                offset += 2;
                value2 = registerValue(replyList, offset);
                convertRunTimeRegisterDataToValueUnit(value1, value2, out parameter.runTimeValue, out parameter.runTimeUnit);

                // off time
                offset += 2;
                value1 = registerValue(replyList, offset);
                offset += 2;
                value2 = registerValue(replyList, offset);
                convertRunTimeRegisterDataToValueUnit(value1, value2, out parameter.intervalTimeValue, out parameter.intervalTimeUnit);

                // anti-drip angle 
                offset += 2;
                parameter.antidripAngle = registerValue(replyList, offset);

                // run cycles 
                offset += 2;
                parameter.runCycles = registerValue(replyList, offset);
            }
            else if (runMode == (int)RecipeRunMode.TimedFlowRate)
            {
                // pump head
                offset += 2;
                parameter.pumpHeadType = (GxSeriesSettings.PumpHeadType)registerValue(replyList, offset);

                //tubing
                offset += 2;
                parameter.tubingType = (GxSeriesSettings.TubingType)registerValue(replyList, offset);

                // flow rate
                offset += 2;
                value1 = registerValue(replyList, offset);
                offset += 2;
                value2 = registerValue(replyList, offset);
                convertFlowRateRegisterDataToValueUnit(value1, value2, out parameter.flowRateValue, out parameter.flowRateUnit);

                // on time
                offset += 2;
                value1 = registerValue(replyList, offset);
                offset += 2;
                value2 = registerValue(replyList, offset);
                convertRunTimeRegisterDataToValueUnit(value1, value2, out parameter.runTimeValue, out parameter.runTimeUnit);

                // off time
                offset += 2;
                value1 = registerValue(replyList, offset);
                offset += 2;
                value2 = registerValue(replyList, offset);
                convertRunTimeRegisterDataToValueUnit(value1, value2, out parameter.intervalTimeValue, out parameter.intervalTimeUnit);

                // anti-drip angle 
                offset += 2;
                parameter.antidripAngle = registerValue(replyList, offset);

                // run cycles 
                offset += 2;
                parameter.runCycles = registerValue(replyList, offset);
            }
            else if (runMode == (int)RecipeRunMode.Quantitative)
            {
                // GF and GS read the short layout; GD reads the long one with id, density, the
                // times and the names.
                if(!gdSeries)
                {
                    // pump head
                    offset += 2;
                    parameter.pumpHeadType = (GxSeriesSettings.PumpHeadType)registerValue(replyList, offset);

                    //tubing
                    offset += 2;
                    parameter.tubingType = (GxSeriesSettings.TubingType)registerValue(replyList, offset);

                    // flow rate
                    offset += 2;
                    value1 = registerValue(replyList, offset);
                    offset += 2;
                    value2 = registerValue(replyList, offset);
                    convertFlowRateRegisterDataToValueUnit(value1, value2, out parameter.flowRateValue, out parameter.flowRateUnit);

                    // volume
                    offset += 2;
                    value1 = registerValue(replyList, offset);
                    offset += 2;
                    value2 = registerValue(replyList, offset);
                    convertVolumeRegisterDataToValueUnit(value1, value2, out parameter.targetVolumeValue, out parameter.targetVolumeUnit);

                    // anti-drip angle  
                    offset += 2;
                    parameter.antidripAngle = registerValue(replyList, offset);
                }
                else
                {
                    // recipe id
                    offset += 2;
                    parameter.recipeId = registerValue(replyList, offset);

                    // pump head
                    offset += 2;
                    parameter.pumpHeadType = (GxSeriesSettings.PumpHeadType)registerValue(replyList, offset);

                    //tubing
                    offset += 2;
                    parameter.tubingType = (GxSeriesSettings.TubingType)registerValue(replyList, offset);

                    // flow rate
                    offset += 2;
                    value1 = registerValue(replyList, offset);
                    offset += 2;
                    value2 = registerValue(replyList, offset);
                    convertFlowRateRegisterDataToValueUnit(value1, value2, out parameter.flowRateValue, out parameter.flowRateUnit);

                    // volume: qty * volume
                    offset += 2;
                    value1 = registerValue(replyList, offset);
                    offset += 2;
                    value2 = registerValue(replyList, offset);
                    convertVolumeRegisterDataToValueUnit(value1, value2, out parameter.targetVolumeValue, out parameter.targetVolumeUnit);

                    // density
                    offset += 2;
                    value1 = registerValue(replyList, offset);
                    offset += 2;
                    value2 = registerValue(replyList, offset);
                    convertFluidDensityRegisterDataToValueUnit(value1, value2, out parameter.fluidDensityValue, out parameter.fluidDensityUnit);

                    // on time
                    offset += 2;
                    value1 = registerValue(replyList, offset);
                    offset += 2;
                    value2 = registerValue(replyList, offset);
                    convertRunTimeRegisterDataToValueUnit(value1, value2, out parameter.runTimeValue, out parameter.runTimeUnit);

                    // off time
                    offset += 2;
                    value1 = registerValue(replyList, offset);
                    offset += 2;
                    value2 = registerValue(replyList, offset);
                    convertRunTimeRegisterDataToValueUnit(value1, value2, out parameter.intervalTimeValue, out parameter.intervalTimeUnit);

                    // dispense pre-delay time
                    offset += 2;
                    value1 = registerValue(replyList, offset);
                    offset += 2;
                    value2 = registerValue(replyList, offset);
                    convertRunTimeRegisterDataToValueUnit(value1, value2, out parameter.antidripPreDelayValue, out parameter.antidripPreDelayUnit);

                    // anti-drip angle  
                    offset += 2;
                    parameter.antidripAngle = registerValue(replyList, offset);

                    // run cycles 
                    offset += 2;
                    parameter.runCycles = registerValue(replyList, offset);

                    // start time
                    for (int i = 0; i < 3; ++i)
                    {
                        // Steps over the three start-time registers without storing them.
                        offset += 2;
                    }

                    // offset now points at the last start-time register. parseStringFromByteList
                    // steps forward before each read, so it starts at the first name register and
                    // leaves offset on the last one, ready for the second call.
                    parseStringFromByteList(replyList, ref offset, gdFluidNameRegNums, out parameter.fluidName);
                    parseStringFromByteList(replyList, ref offset, gdRecipeNameRegNums, out parameter.recipeName);
                }
            }
            else
            {
                // An unrecognised mode code gives false.
                return false;
            }

            return supported;
        }

        public override byte[] readRecipeRunMode(int deviceAddress)
        {
            // Reads 28 registers starting at 98; parseRecipeRunMode uses only the first.
            return readRegisterCommand(deviceAddress, SCHEME_RUN__MODE, 28);
        }

        public override bool parseRecipeRunMode(List<byte> replyList, ref UInt16 runMode)
        {
            if (replyList.Count < 5) return false;

            // Takes the first data register, high byte first. Only the length is checked, not the
            // CRC or the byte count.
            runMode = (UInt16)(replyList[3] * 256 + replyList[4]);

            return true;
        }

        public override bool isSpeedSettingAcceptable(int runMode)
        {
            // Speed can be changed during a run only in modes 1 and 3; flow rate only in modes 2,
            // 4 and 5.
            return runMode == (int)RecipeRunMode.ContinuousSpeed || runMode == (int)RecipeRunMode.TimedSpeed;
        }

        public override bool isFlowRateSettingAcceptable(int runMode)
        {
            return runMode == (int)RecipeRunMode.ContinuousFlowRate || runMode == (int)RecipeRunMode.TimedFlowRate 
                || runMode == (int)RecipeRunMode.Quantitative;
        }

        public override byte[] setOnTheFlyRunSpeed(int deviceAddress, double value, String unit, String seriesName, String runModeStr, String ctrlModeStr)
        {
            if (deviceAddress < 0 || deviceAddress > maxDeviceAddresss) return null;
            if (!isSeries_RunMode_ControlModeValid(seriesName, runModeStr, ctrlModeStr)) return null;

            // Rejected unless speed control is selected and the mode is not quantitative, so only
            // the speed branches below append data.
            if (!runSpeedCtrl || quantativeMode) return null;
            
            double speedVal = value;
            string speedUnit = unit;            
            int registerCount = 2;
            int byteCount = 2 * registerCount + 7;
            byte[] commandData = new byte[byteCount];

            mDeviceAddress = deviceAddress;
            mRxdDataLength = 2; // maximum size of the reply

            // Offset from register 98 to the two-register value. It is 1 for speed layouts
            // (99-100) and 3 for flow-rate layouts, where pump head and tubing come first
            // (101-102). It is 4 for GD quantitative, where the recipe id also comes first
            // (102-103).
            int address;
            if (continuousMode)
                address = runSpeedCtrl ? 1 : 3;
            else if (timedMode)
                address = runSpeedCtrl ? 1 : 3;
            else
                address = gdSeries ? 4 : 3;

            int byteIndex = 0;
            commandData[byteIndex++] = (byte)((groupAddrMode) ? mGroupAddress : deviceAddress);
            commandData[byteIndex++] = WRITE_MULTI_REGISTERS;
            byte register1, register2;
            parseRegisterAddressBytes(deviceAddress, RECIPE_PARAM_START_REG + address, out register1, out register2);
            commandData[byteIndex++] = register1;
            commandData[byteIndex++] = register2;
            commandData[byteIndex++] = (byte)(registerCount / 256);
            commandData[byteIndex++] = (byte)(registerCount % 256);
            commandData[byteIndex++] = (byte)(2 * registerCount);

            UInt16 speedVal1, speedVal2;
            if (continuousMode)
            {
                if (runSpeedCtrl)
                {                        
                    //speed                    
                    convertSpeedValueUnitToRegisterData(speedVal, speedUnit, out speedVal1, out speedVal2);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, speedVal1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, speedVal2);
                }
                else
                {
                }
            }
            else if (timedMode)
            {
                if (runSpeedCtrl)
                {
                    //speed
                    convertSpeedValueUnitToRegisterData(speedVal, speedUnit, out speedVal1, out speedVal2);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, speedVal1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, speedVal2);
                }
                else
                {
                }
            }
            else
            {
                if (gdSeries)
                {
                }
                else
                {
                }
            }
            

            return Checksum.GetCrc16Full(commandData, true);
        }

        public override byte[] setOnTheFlyFlowRate(int deviceAddress, double value, String unit, String seriesName, String runModeStr, String ctrlModeStr)
        {
            if (deviceAddress < 0 || deviceAddress > maxDeviceAddresss) return null;
            if (!isSeries_RunMode_ControlModeValid(seriesName, runModeStr, ctrlModeStr)) return null;

            // Allowed when flow-rate control is selected or the mode is quantitative. Because
            // runSpeedCtrl and flowRateCtrl cannot both be true, continuous and timed requests
            // that get past this check use offset 3.
            if (!flowRateCtrl && !quantativeMode) return null;

            double flowRateVal = value;
            string flowRateUnit = unit;            
            int registerCount = 2;
            int byteCount = 2 * registerCount + 7;
            byte[] commandData = new byte[byteCount];

            mDeviceAddress = deviceAddress;
            mRxdDataLength = 2; // maximum size of the reply

            int address;
            if (continuousMode)
                address = runSpeedCtrl ? 1 : 3;
            else if (timedMode)
                address = runSpeedCtrl ? 1 : 3;
            else
                address = gdSeries ? 4 : 3;

            int byteIndex = 0;
            commandData[byteIndex++] = (byte)((groupAddrMode) ? mGroupAddress : deviceAddress);
            commandData[byteIndex++] = WRITE_MULTI_REGISTERS;
            byte register1, register2;
            parseRegisterAddressBytes(deviceAddress, RECIPE_PARAM_START_REG + address, out register1, out register2);
            commandData[byteIndex++] = register1;
            commandData[byteIndex++] = register2;
            commandData[byteIndex++] = (byte)(registerCount / 256);
            commandData[byteIndex++] = (byte)(registerCount % 256);
            commandData[byteIndex++] = (byte)(2 * registerCount);

            UInt16 flowRateVal1, flowRateVal2;
            if (continuousMode)
            {
                if (runSpeedCtrl)
                {
                }
                else
                {
                    //flow rate                    
                    convertFlowRateValueUnitToRegisterData(flowRateVal, flowRateUnit, out flowRateVal1, out flowRateVal2);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, flowRateVal1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, flowRateVal2);
                }
            }
            else if (timedMode)
            {                
                if (runSpeedCtrl)
                {
                }
                else
                {
                    //flow rate                                        
                    convertFlowRateValueUnitToRegisterData(flowRateVal, flowRateUnit, out flowRateVal1, out flowRateVal2);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, flowRateVal1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, flowRateVal2);
                }                
            }
            else
            {
                // In quantitative mode flow rate is written whatever the control type: at offset 4
                // for GD, 3 otherwise.
                if (gdSeries)
                {                    
                    convertFlowRateValueUnitToRegisterData(flowRateVal, flowRateUnit, out flowRateVal1, out flowRateVal2);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, flowRateVal1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, flowRateVal2);
                }
                else
                {                    
                    // flow rate value
                    convertFlowRateValueUnitToRegisterData(flowRateVal, flowRateUnit, out flowRateVal1, out flowRateVal2);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, flowRateVal1);
                    appendRegisterDataToFrame(ref commandData, ref byteIndex, flowRateVal2);
                }                
            }

            return Checksum.GetCrc16Full(commandData, true);
        }

        public override byte[] setOnTheFlyRunSpeed(int deviceAddress, double value, String unit, String seriesName, int runMode)
        {
            if (deviceAddress < 0 || deviceAddress > maxDeviceAddresss) return null;
            // Only modes 1 and 3 get through. The table, indexed by runMode - 1, then always
            // yields offset 1, so the speed pair goes to register 99.
            if (!isSpeedSettingAcceptable(runMode)) return null;

            double speedVal = value;
            string speedUnit = unit;            
            int registerCount = 2;
            int byteCount = 2 * registerCount + 7;
            byte[] commandData = new byte[byteCount];

            mDeviceAddress = deviceAddress;
            mRxdDataLength = 2; // maximum size of the reply

            // 1: 1, 2: 3, 3: 1, 4: 3, 5: scheme
            int[] schMapTable = {1, 3, 1, 3, 4};
            int address = schMapTable[runMode - 1];

            int byteIndex = 0;
            commandData[byteIndex++] = (byte)((groupAddrMode) ? mGroupAddress : deviceAddress);
            commandData[byteIndex++] = WRITE_MULTI_REGISTERS;
            byte register1, register2;
            parseRegisterAddressBytes(deviceAddress, RECIPE_PARAM_START_REG + address, out register1, out register2);
            commandData[byteIndex++] = register1;
            commandData[byteIndex++] = register2;
            commandData[byteIndex++] = (byte)(registerCount / 256);
            commandData[byteIndex++] = (byte)(registerCount % 256);
            commandData[byteIndex++] = (byte)(2 * registerCount);

            UInt16 speedVal1, speedVal2;

            //speed
            convertSpeedValueUnitToRegisterData(speedVal, speedUnit, out speedVal1, out speedVal2);
            appendRegisterDataToFrame(ref commandData, ref byteIndex, speedVal1);
            appendRegisterDataToFrame(ref commandData, ref byteIndex, speedVal2);            

            return Checksum.GetCrc16Full(commandData, true);
        }

        public override byte[] setOnTheFlyFlowRate(int deviceAddress, double value, String unit, String seriesName, int runMode)
        {
            if (deviceAddress < 0 || deviceAddress > maxDeviceAddresss) return null;
            if (!isFlowRateSettingAcceptable(runMode)) return null;

            double flowRateVal = value;
            string flowRateUnit = unit;
            int registerCount = 2;
            int byteCount = 2 * registerCount + 7;
            byte[] commandData = new byte[byteCount];

            mDeviceAddress = deviceAddress;
            mRxdDataLength = 2; // maximum size of the reply

            // Overwrites the shared gdSeries flag from seriesName; later calls that read gdSeries
            // without validating again see this value.
            gdSeries = (String.Compare(seriesName, GxSeriesSettings.SerieslId.GD.ToString(), true) == 0);
            // 1: 1, 2: 3, 3: 1, 4: 3, 5: scheme
            int[] schMapTable = {1, 3, 1, 3, 4};            
            // Quantitative uses 4 for GD and 3 otherwise, and the other accepted modes, 2 and 4,
            // get 3 from the table. Example: runMode 4 writes the flow-rate pair at 98 + 3 = 101.
            int address = (runMode == (int)RecipeRunMode.Quantitative) ? (gdSeries ? 4 : 3) : schMapTable[runMode - 1];

            int byteIndex = 0;
            commandData[byteIndex++] = (byte)((groupAddrMode) ? mGroupAddress : deviceAddress);
            commandData[byteIndex++] = WRITE_MULTI_REGISTERS;
            byte register1, register2;
            parseRegisterAddressBytes(deviceAddress, RECIPE_PARAM_START_REG + address, out register1, out register2);
            commandData[byteIndex++] = register1;
            commandData[byteIndex++] = register2;
            commandData[byteIndex++] = (byte)(registerCount / 256);
            commandData[byteIndex++] = (byte)(registerCount % 256);
            commandData[byteIndex++] = (byte)(2 * registerCount);

            UInt16 flowRateVal1, flowRateVal2;
            // flow rate value
            convertFlowRateValueUnitToRegisterData(flowRateVal, flowRateUnit, out flowRateVal1, out flowRateVal2);
            appendRegisterDataToFrame(ref commandData, ref byteIndex, flowRateVal1);
            appendRegisterDataToFrame(ref commandData, ref byteIndex, flowRateVal2);

            return Checksum.GetCrc16Full(commandData, true);
        }        

        public override byte[] setLcdProgramUpdateEnable(int deviceAddress, Boolean enable)
        {
            // Writes 1 or 0 to register 0xEE.
            return writeModbusSingleRegisterCommand(deviceAddress, LCD_PROG_UPDATE_ENABLE, enable ? 1 : 0);
        }        

        public override void appendStringToFrame(ref byte[] frame, ref int offset, int registerSize, String str)
        {
            // Characters are encoded as ASCII, so any non-ASCII character becomes '?'. The bytes
            // are then truncated or zero-padded to 2 * registerSize.
            byte[] utf8StrBytes = System.Text.Encoding.ASCII.GetBytes(str);
            int byteNums = 2 * registerSize;
            byte[] strBytes = new byte[byteNums];

            for (int i = 0, cnt = Math.Min(byteNums, utf8StrBytes.Length); i < cnt; ++i) strBytes[i] = utf8StrBytes[i];

            for (int i = 0; i < byteNums / 2; ++i)
            {
                // Packs each pair of characters with the first in the low byte. For example, 'W'
                // and 'a' (0x57, 0x61) become 0x6157.
                UInt16 value = (UInt16)(strBytes[2 * i + 1] * 256 + strBytes[2 * i]);
                appendRegisterDataToFrame(ref frame, ref offset, value);
            }
        }

        public override void parseStringFromByteList(List<byte> replyList, ref int offset, int registerSize, out String str)
        {
            str = "";
            UInt16 value = 0;
            // Reads six registers, 2 * gdFluidNameRegNums bytes. offset is advanced before each
            // read, so on entry it must point at the register just before the string, and on
            // return it points at the string's last register.
            int byteNums = 2 * gdFluidNameRegNums;
            
            byte[] strBytes = new byte[byteNums];
            for (int i = 0; i < byteNums; i += 2)
            {
                offset += 2;
                value = registerValue(replyList, offset);
                // The low byte becomes the earlier character, undoing the packing in
                // appendStringToFrame.
                strBytes[i] = (byte)(value % 256);
                strBytes[i + 1] = (byte)(value / 256);                
            }

            // Decoded as UTF-8; zero padding stays in the result as '\0' characters.
            str = System.Text.Encoding.UTF8.GetString(strBytes);
        }

        // Sets stop or pause or resume run for the next-run scheme on the specific pump
        public override byte[] setRunControlCommand(int deviceAddress, BasePump.RunControl control)
        {            
            // Looks up the index in _runControl and writes that entry's numeric value to register
            // 96. Indices past the end of the table write 4.
            int controlCmd = (int)control;
            int setRunControlCmd = controlCmd < _runControl.Length ? (int)_runControl[controlCmd] : 4;
            return writeModbusSingleRegisterCommand(deviceAddress, RECIPE_PARAM_BASE_REG, setRunControlCmd);            
        }

        // Gets stop or pause or resume run command for the scheme on the specific pump
        public override byte[] readRunControlCommand(int deviceAddress)
        {
            //just for compatibility
            return null;
        }

        /*
         * Sets pause and resume for single run
         * bool pauseResume: true to pause, false to resume
         * return the command array    
         */
        public override byte[] setPauseResumeCommand(int deviceAddress, bool pauseResume)
        {
            // Writes register 1: 2 when pauseResume is true, 3 when it is false.
            return writeModbusSingleRegisterCommand(deviceAddress, 1, pauseResume ? 2 : 3);
        }

        /*
         * Reads pause and resume state
         * return the command array    
         */
        public override byte[] readPauseResumeCommand(int deviceAddress)
        {
            // Reads the single register 1 that setPauseResumeCommand writes.
            return readRegisterCommand(deviceAddress, 1, 1);
        }

        public override bool parsePauseResumeState(List<byte> replyList, ref Int32 runCtrl)
        {
            // Needs 7 bytes: header, one register and CRC, though the CRC is not checked. A
            // register value from 0 to 3 maps through _runControl; any larger value is reported as
            // 4.
            if (replyList.Count < 7) return false;

            int run_ctrl = (UInt16)(replyList[3] * 256 + replyList[4]);
            runCtrl = run_ctrl < _runControl.Length ? (int)_runControl[run_ctrl] : 4;

            return true;
        }

        // Sets make pump full speed motor run
        public override byte[] setFullSpeedRunCommand(int deviceAddress, Boolean set)
        {                                                
            // Writes 1 or 0 to register 6.
            return writeModbusSingleRegisterCommand(deviceAddress, SYSTEM_FULL_SPEED_RUN_REG, set ? 1 :0);
        }

        // Reads full speed motor run state
        public override byte[] readFullSpeedRunCommand(int deviceAddress)
        {
            // Reads the single register 6 that setFullSpeedRunCommand writes.
            return readRegisterCommand(deviceAddress, SYSTEM_FULL_SPEED_RUN_REG, 1);
        }       
        #endregion
    }
}
