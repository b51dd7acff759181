/*
 * Tx00Series builds and decodes Modbus RTU frames for the GDxxx pumps, adding system-configuration
 * registers (external signal setup, input calibration, speed profile, working current, power-on
 * recovery and parameter storage) on top of ModbusRtuCommon. Each setting has a command builder
 * that returns a frame, or null when the value is out of range, and one or two parsers that read
 * big-endian register values from a reply. One parser overload writes into caller variables; the
 * other stores into the shared mSystemConfig. Several setters check against limits held in
 * mSystemConfig, so initializeSystemConfiguration must run before them or they compare against
 * whatever mSystemConfig holds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorsaZa
{
    /// <summary>
    /// Tx00 series pump implementation, Tx00 series pumps are Modbus RTU devices.
    /// Uses CRC16 checksum and Modbus RTU frame format.
    /// </summary>
    internal class Tx00Series : ModbusRtuCommon
    {
        /// <summary>
        /// Singleton instance using double-checked locking pattern.
        /// </summary>
        private static Tx00Series _instance = null;
        /// <summary>
        /// A lock object separate from the one in ModbusRtuCommon, since each class keeps its own
        /// private static _instance.
        /// </summary>
        private static readonly Object lockedValue = new Object();

        /// <summary>Base string for run parameter set (empty for Modbus devices).</summary>
        private const string _runParamSetCmd = "";

        /// <summary>Maximum device address for Modbus RTU (247).</summary>
        public const int DEVICE_ADDRESS_MAX = 247;
        /// <summary>
        /// Inclusive bounds of 1 to 100 for recipe numbers.
        /// </summary>
        public const int RECIPE_NUMBER_MIN = 1;
        public const int RECIPE_NUMBER_MAX = 100;

        /// <summary>
        /// Calibrated register value (0xFFFF) indicating a parameter has been calibrated.
        /// </summary>
        const ushort CalculatedRegisterValue = 0xFFFF;

        #region Private enumerations
        /// <summary>
        /// System run control commands for Tx00 series pumps.
        /// </summary>
        enum SystemRunControl
        {
            /// <summary>
            /// Numeric values written for each run-control action, 0 for Stop through 3 for Resume.
            /// </summary>
            Stop = 0,
            Start = 1,
            Pause = 2,
            Resume = 3,
        };
        #endregion

        #region Const members

        /// <summary>System pump full speed run register address (speed max).</summary>
        public const int SYSTEM_FULL_SPEED_RUN_REG = 0x0006;    // Speed max

        /// <summary>Power-on run state recovery configuration register (0=not recover, 1=recover).</summary>
        public const int POWERON_RUN_STATE_RECOVERY_REG = 0x0020;

        /// <summary>Run parameter storage configuration register (1=not save, 0=save).</summary>
        public const int RUN_PARAMETER_STORAGE_REG = 0x0021;

        /// <summary>External control signal configuration base register address.</summary>
        public const int EXT_CTRL_SIG_CONFIG_BASE_REG = 0x0031;

        /// <summary>External start/stop signal configuration register address.</summary>
        public const int EXT_START_STOP_SIG_CONFIG_REG = 0x0031;

        /// <summary>External run direction signal configuration register address.</summary>
        public const int EXT_RUN_DIRECTION_SIG_CONFIG_REG = 0x0032;
        /// <summary>
        /// Start/stop is at 0x31 and direction at 0x32, so a two-register read starting at the base
        /// covers both.
        /// </summary>
        public const int EXT_CTRL_SIG_CONFIG_END_REG = EXT_RUN_DIRECTION_SIG_CONFIG_REG;
        public const int EXT_CTRL_SIG_CONFIG_REG_SIZE = 2;

        /// <summary>External input calibration parameter base register address.</summary>
        public const int EXTERNAL_INPUT_CALIB_BASE_REG = 0x0034;

        /// <summary>External maximum speed upper limit configuration register.</summary>
        public const int EXT_MAX_SPEED_UPPER_LIM_CONFIG_REG = 0x0034;

        /// <summary>External maximum speed lower limit configuration register.</summary>
        public const int EXT_MAX_SPEED_LOWER_LIM_CONFIG_REG = 0x0035;

        /// <summary>External 0-5V input lower limit configuration register.</summary>
        public const int EXT_VIN_0to5V_LOWER_LIM_CONFIG_REG = 0x0036;

        /// <summary>External 0-5V input upper limit configuration register.</summary>
        public const int EXT_VIN_0to5V_UPPER_LIM_CONFIG_REG = 0x0037;

        /// <summary>External 0-10V input lower limit configuration register.</summary>
        public const int EXT_VIN_0to10V_LOWER_LIM_CONFIG_REG = 0x0038;

        /// <summary>External 0-10V input upper limit configuration register.</summary>
        public const int EXT_VIN_0to10V_UPPER_LIM_CONFIG_REG = 0x0039;

        /// <summary>External 4-20mA input lower limit configuration register.</summary>
        public const int EXT_IIN_4to20mA_LOWER_LIM_CONFIG_REG = 0x003A;

        /// <summary>External 4-20mA input upper limit configuration register.</summary>
        public const int EXT_IIN_4to20mA_UPPER_LIM_CONFIG_REG = 0x003B;

        /// <summary>External 0-10kHz input lower limit configuration register.</summary>
        public const int EXT_FIN_0to10KHz_LOWER_LIM_CONFIG_REG = 0x003C;

        /// <summary>External 0-10kHz input upper limit configuration register.</summary>
        public const int EXT_FIN_0to10KHz_UPPER_LIM_CONFIG_REG = 0x003D;
        /// <summary>
        /// Inclusive span 0x34 to 0x3D, so the size works out to 0x3D - 0x34 + 1 = 10 registers.
        /// </summary>
        public const int EXTERNAL_INPUT_CALIB_END_REG = EXT_FIN_0to10KHz_UPPER_LIM_CONFIG_REG;
        public const int EXTERNAL_INPUT_CALIB_REG_SIZE = (EXTERNAL_INPUT_CALIB_END_REG - EXTERNAL_INPUT_CALIB_BASE_REG) + 1;

        /// <summary>Speed profile base register address.</summary>
        public const int SPEED_PROFILE_BASE_REG = 0x0040;

        /// <summary>Speed profile acceleration rate configuration register.</summary>
        public const int SPEED_PROFILE_ACCEL_RATE_CONFIG_REG = 0x0040;

        /// <summary>Speed profile deceleration rate configuration register.</summary>
        public const int SPEED_PROFILE_DECEL_RATE_CONFIG_REG = 0x0041;

        /// <summary>Speed profile start speed configuration register.</summary>
        public const int SPEED_PROFILE_START_SPEED_CONFIG_REG = 0x0042;

        /// <summary>Speed profile end speed configuration register.</summary>
        public const int SPEED_PROFILE_END_SPEED_CONFIG_REG = 0x0043;
        /// <summary>
        /// Inclusive span 0x40 to 0x43, giving 4 registers: acceleration, deceleration, start
        /// speed, end speed.
        /// </summary>
        public const int SPEED_PROFILE_END_REG = SPEED_PROFILE_END_SPEED_CONFIG_REG;
        public const int SPEED_PROFILE_REG_SIZE = (SPEED_PROFILE_END_REG - SPEED_PROFILE_BASE_REG) + 1;

        /// <summary>Working current percentage configuration register.</summary>
        public const int WORKING_CURRENT_PCT_CONFIG_REG = 0x0050;

        #endregion

        /// <summary>
        /// Test command prompt list for Tx00 series.
        /// </summary>
        private string[] testCmdList = {
                "Step; Type:ConstSpeedRpm, Mode:Clockwise, ConstSpeedValue:150, ConstSpeedUnit:rpm, ConstTimeValue:10.0, ConstTimeUnit:second",
            };

        /// <summary>
        /// Private constructor to initialize Tx00Series specific parameters.
        /// Configures system configuration registers and device state.
        /// </summary>
        private Tx00Series() : base()
        {
            // The base ModbusRtuCommon constructor has already run. Only the fields set here
            // differ; firmware-update, device-config and HMI settings keep the base values.
            maxDeviceAddresss = DEVICE_ADDRESS_MAX;
            mPumpTypeId = PumpTypeID.GD_Series;
            mCommBaudrate = 115200;
            mCommParity = System.IO.Ports.Parity.Even;
            mPumpTypeStr = "GDxxx";
            mSpeedMaxRpm = 300;
            mRunParamSetCmd = _runParamSetCmd;
            mInformation = "GDxxx";
            // Overrides the 2-byte run-state length set by ModbusRtuCommon with this series'
            // 28-byte pump state.
            mRunState = RunState.Idle;          
            mSystemRunStateLen = 28;   // System pump state 28 bytes
            // Register values used for the two run directions on this series: 1 for clockwise and
            // 2 for counter-clockwise.
            mModbusRegValueDirCW = 1;
            mModbusRegValueDirCCW = 2;
        }

        /// <summary>
        /// Gets the singleton instance of Tx00Series pump.
        /// Thread-safe lazy initialization with double-checked locking.
        /// </summary>
        /// <returns>Tx00Series instance.</returns>
        public static Tx00Series instance()
        {
            // Check if instance is null (double-checked locking pattern)
            if (_instance == null)
            {
                // Lock to ensure only one thread creates the instance
                lock (lockedValue)
                {
                    // Check again inside lock to prevent multiple instances
                    if (_instance == null)
                    {
                        // Creates a Tx00Series distinct from any ModbusRtuCommon singleton,
                        // because _instance here is this class's own static field.
                        _instance = new Tx00Series();
                    }
                }
            }
            // Every call after the first returns the same object, so configuration stored in
            // mSystemConfig is shared by all callers.
            return _instance;
        }

        #region System configuration
        /// <summary>
        /// Resets mSystemConfig to local defaults without contacting the device. The speed-profile
        /// min/max pairs set here are the bounds that the setSpeedProfile*Command builders check
        /// against.
        /// </summary>
        public override void initializeSystemConfiguration()
        {
            //-----------------------------------------------------------------
            // External start/stop signal configuration parameter
            // Note: external operation will be enabled when poweron active mode activated
            // External start stop 
            mSystemConfig.extStartStopConfig.mode = 0;
            // Disabled by default, with mode 0 and power-on activation off.
            mSystemConfig.extStartStopConfig.enable = 0;
            mSystemConfig.extStartStopConfig.poweronActive = 0;

            // External run direction
            mSystemConfig.extRunDirectionSignalMode = 0;

            //-----------------------------------------------------------------
            // Other parameters configuration
            mSystemConfig.workingCurrentPct = 100;
           
            //-----------------------------------------------------------------
            // Speed profile parameter configuration
            mSystemConfig.speedProfile.accelRateMin = 100;
            // The acceleration default of 1875 lies inside the 100 to 7500 range that
            // setSpeedProfileAccelRateCommand enforces.
            mSystemConfig.speedProfile.accelRateMax = 7500;
            mSystemConfig.speedProfile.accelerationRate = 1875;

            // The deceleration range and default match the acceleration settings above.
            mSystemConfig.speedProfile.decelRateMin = 100;
            mSystemConfig.speedProfile.decelRateMax = 7500;
            mSystemConfig.speedProfile.decelerationRate = 1875;

            // In decimal: start speed range 10 to 150, default 30.
            mSystemConfig.speedProfile.startSpeedMin = 0xA;
            mSystemConfig.speedProfile.startSpeedMax = 0x96;
            mSystemConfig.speedProfile.startSpeed = 0x1E;

            // In decimal: end speed range 10 to 450, default 30.
            mSystemConfig.speedProfile.endSpeedMin = 0xA;
            mSystemConfig.speedProfile.endSpeedMax = 0x1C2;
            mSystemConfig.speedProfile.endSpeed = 0x1E;

            //-----------------------------------------------------------------
            // External input calibration parameter configuration
            writeParameterLimit(ref mSystemConfig.extCtrlParam.maxSpeedLimit, 0, 600, 1, 100, 0, 100);
            // Each call fills one ParameterLimit in place through ref.
            // setExternalSignalRangeCommand and the calibration read/write later use the maximum,
            // limitMinDiff and factor members of that limit.
            writeParameterLimit(ref mSystemConfig.extCtrlParam.Vin0to5VLimit, 0, 5, 1, 100, 0, 5);
            writeParameterLimit(ref mSystemConfig.extCtrlParam.Vin0to10VLimit, 0, 10, 1, 100, 0, 10);
            writeParameterLimit(ref mSystemConfig.extCtrlParam.Iin4to20mALimit, 4, 20, 1.6, 100, 4, 20);
            writeParameterLimit(ref mSystemConfig.extCtrlParam.Fin0to10KHzLimit, 0, 10000, 1000, 1, 0, 10000);

            //-----------------------------------------------------------------
            // Poweron recover run state, the run command will executed immeditately after poweron if active
            mSystemConfig.poweronRunStateRecovery = 0;

            //-----------------------------------------------------------------
            // Save parameter configuration
            mSystemConfig.runParamStorage = true;

         }        

        /// <summary>
        /// A single register write of 1 to recover or 0 not to recover.
        /// </summary>
        public override byte[] setPoweronRunStateRecoveryConfigCommand(int deviceAddress, bool recovery)
        {
            return writeSingleRegisterCommand(deviceAddress, POWERON_RUN_STATE_RECOVERY_REG, (recovery ? 1 : 0));
        }
        /// <summary>
        /// Reads one register. The reply holds address, function and byte count, then two data
        /// bytes and a two-byte CRC.
        /// </summary>
        public override byte[] readPoweronRunStateRecoveryConfigCommand(int deviceAddress)
        {
            return readRegisterCommand(deviceAddress, POWERON_RUN_STATE_RECOVERY_REG, 1);
        }

        /// <summary>
        /// Five bytes is the smallest count that still contains indices 3 and 4, the high and low
        /// bytes of the register. Any nonzero value counts as recovery enabled.
        /// </summary>
        public override bool parsePoweronRunStateRecoveryConfig(List<byte> replyList, ref bool recovery)
        {
            const int fixed_bytes = 5;
            if (replyList.Count < fixed_bytes)
                return false;

            ushort v = (ushort)((replyList[3 + 0] * 256) + replyList[4 + 0]);
            recovery = (v != 0);

            return true;
        }

        /// <summary>
        /// Decodes the same reply as the overload above but stores 1 or 0 into mSystemConfig
        /// instead of returning a bool.
        /// </summary>
        public override bool parsePoweronRunStateRecoveryConfig(List<byte> replyList)
        {
            const int fixed_bytes = 5;
            if (replyList.Count < fixed_bytes)
                return false;

            ushort v = (ushort)((replyList[3 + 0] * 256) + replyList[4 + 0]);
            mSystemConfig.poweronRunStateRecovery = (v != 0) ? 1 : 0;

            return true;
        }

        /// <summary>
        /// The register meaning is inverted (0 means save), so save=true writes 0 and save=false
        /// writes 1.
        /// </summary>
        public override byte[] setRunParameterStorageConfigCommand(int deviceAddress, bool save)
        {
            // Note: need to transform
            return writeSingleRegisterCommand(deviceAddress, RUN_PARAMETER_STORAGE_REG, (save ? 0 : 1));
        }
        public override byte[] readRunParameterStorageConfigCommand(int deviceAddress)
        {
            return readRegisterCommand(deviceAddress, RUN_PARAMETER_STORAGE_REG, 1);
        }

        /// <summary>
        /// Requires 7 bytes: 3 header bytes, 2 data bytes and 2 CRC bytes.
        /// </summary>
        public override bool parseRunParameterStorageConfig(List<byte> replyList, ref bool save)
        {
            const int fixed_bytes = 5;
            if (replyList.Count < (fixed_bytes + 2))
                return false;

            ushort v = (ushort)((replyList[3 + 0] * 256) + replyList[4 + 0]);

            // v==0:save,save true; v!=0:not save,save false
            save = (v == 0);

            return true;
        }

        /// <summary>
        /// Same inverse decode as above: a raw 0 gives runParamStorage true, and any other value
        /// gives false.
        /// </summary>
        public override bool parseRunParameterStorageConfig(List<byte> replyList)
        {
            const int fixed_bytes = 5;
            if (replyList.Count < (fixed_bytes + 2))
                return false;

            ushort v = (ushort)((replyList[3 + 0] * 256) + replyList[4 + 0]);

            // v==0:save,save true; v!=0:not save,save false
            mSystemConfig.runParamStorage = (v == 0);

            return true;
        }

        /// <summary>
        /// Every argument is range-checked before packing. A bad mode, or an enable or
        /// poweronActive other than 0 or 1, returns null and no frame is built.
        /// </summary>
        public override byte[] setExternalStartStopSignalConfigCommand(int deviceAddress, int mode, int enable, int poweronActive)
        {
            // mode 0:Pulse, 1:Level, 2:VoltageComparision, 3:None
            if ((mode < 0) || (mode >= 4))
                return null;
            // enable 0 or 1
            if ((enable != 0) && (enable != 1))
                return null;
            // poweronActive 0 or 1
            if ((poweronActive != 0) && (poweronActive != 1))
                return null;

            // Packs poweronActive into bit 9, enable into bit 8 and mode into bits 1-0. Example:
            // mode 1, enable 1, poweronActive 1 gives 512 + 256 + 1 = 769 (0x0301).
            ushort v = (ushort)((poweronActive << 9) | (enable << 8) | (mode));
            return writeSingleRegisterCommand(deviceAddress, EXT_START_STOP_SIG_CONFIG_REG, v);
        }

        public override byte[] readExternalStartStopSignalConfigCommand(int deviceAddress)
        {
            return readRegisterCommand(deviceAddress, EXT_START_STOP_SIG_CONFIG_REG, 1);
        }

        /// <summary>
        /// Reverses the packing in the setter. A reply with bytes 0x03, 0x01 at indices 3-4 gives v
        /// = 0x0301, which yields poweronActive 1, enable 1 and mode 1.
        /// </summary>
        public override bool parseExternalStartStopSignalConfig(List<byte> replyList, ref int mode, ref int enable, ref int poweronActive)
        {
            const int fixed_bytes = 5;
            if (replyList.Count < (fixed_bytes + 2))
                return false;

            ushort v = (ushort)((replyList[3 + 0] * 256) + replyList[4 + 0]);
            poweronActive = (v >> 9) & 0x1; // v bit [9] Power on active
            enable = (v >> 8) & 0x1;        // v bit [8] Enable
            mode = v & 0x3;                 // v bit [7-2] Reserved, bit [1-0] Run

            return true;
        }

        /// <summary>
        /// Writes the same three fields into mSystemConfig.extStartStopConfig instead of ref
        /// arguments.
        /// </summary>
        public override bool parseExternalStartStopSignalConfig(List<byte> replyList)
        {
            const int fixed_bytes = 5;
            if (replyList.Count < (fixed_bytes + 2))
                return false;

            ushort v = (ushort)((replyList[3 + 0] * 256) + replyList[4 + 0]);
            
            // v bit [9] Power on active
            mSystemConfig.extStartStopConfig.poweronActive = (v >> 9) & 0x1;
            // v bit [8] Enable
            mSystemConfig.extStartStopConfig.enable = (v >> 8) & 0x1;
            // v bit [7-2] Reserved, bit [1-0] Run
            mSystemConfig.extStartStopConfig.mode = v & 0x3;

            return true;
        }

        /// <summary>
        /// The mode must be 0 to 3. It is written unchanged as the whole register value.
        /// </summary>
        public override byte[] setExternalRunDirectionSignalConfigCommand(int deviceAddress, int mode)
        {
            if ((mode < 0) || (mode >= 4))
                return null;

            ushort v = (ushort)(mode);
            return writeSingleRegisterCommand(deviceAddress, EXT_RUN_DIRECTION_SIG_CONFIG_REG, v);
        }

        public override byte[] readExternalRunDirectionSignalConfigCommand(int deviceAddress)
        {
            return readRegisterCommand(deviceAddress, EXT_RUN_DIRECTION_SIG_CONFIG_REG, 1);
        }

        /// <summary>
        /// Only the low two bits of register 0x32 are kept, so reserved higher bits never reach
        /// mode.
        /// </summary>
        public override bool parseExternalRunDirectionSignalConfig(List<byte> replyList, ref int mode)
        {
            const int fixed_bytes = 5;
            if (replyList.Count < (fixed_bytes + 2))
                return false;

            ushort v = (ushort)((replyList[3 + 0] * 256) + replyList[4 + 0]);

            // 0x32 bit [7-2] Reserved, bit [1-0] Run
            mode = v & 0x3;

            return true;
        }

        public override bool parseExternalRunDirectionSignalConfig(List<byte> replyList)
        {
            const int fixed_bytes = 5;
            if (replyList.Count < (fixed_bytes + 2))
                return false;

            ushort v = (ushort)((replyList[3 + 0] * 256) + replyList[4 + 0]);

            // 0x32 bit [7-2] Reserved, bit [1-0] Run
            mSystemConfig.extRunDirectionSignalMode = v & 0x3;

            return true;
        }

        /// <summary>
        /// Reads registers 0x31 and 0x32 in one request so that parseExternalControlSignalConfig
        /// can decode both.
        /// </summary>
        public override byte[] readExternalControlSignalConfigCommand(int deviceAddress)
        {
            return readRegisterCommand(deviceAddress, EXT_CTRL_SIG_CONFIG_BASE_REG, EXT_CTRL_SIG_CONFIG_REG_SIZE);
        }

        /// <summary>
        /// Needs 9 bytes, meaning two registers plus header and CRC. Register 0x31 is at indices
        /// 3-4 and 0x32 at indices 5-6.
        /// </summary>
        public override bool parseExternalControlSignalConfig(List<byte> replyList, ref int startStopMode, ref int startStopEnable, ref int startStopPoweronActive, ref int runDirMode)
        {
            const int fixed_bytes = 5;
            if (replyList.Count < (fixed_bytes + 4))
                return false;

            ushort v = (ushort)((replyList[3 + 0] * 256) + replyList[4 + 0]);
            startStopPoweronActive = ((v >> 9) & 0x1); // bit [9] Power on active
            startStopEnable = ((v >> 8) & 0x1);        // bit [8] Enable
            startStopMode = (v & 0x3);                 // v bit [7-2] Reserved, bit [1-0] Run

            // The second register starts two bytes further on, at index 5.
            v = (ushort)((replyList[3 + 2] * 256) + replyList[4 + 2]);
            runDirMode = (v & 0x3);

            return true;
        }

        /// <summary>
        /// Out-of-range values return null. The accepted range is 20 to 200 inclusive.
        /// </summary>
        public override byte[] setWorkingCurrentPercentageConfigCommand(int deviceAddress, int currentPercentage)
        {
            // currentPercentage 20-200
            if((currentPercentage < 20) || (currentPercentage > 200))
                return null;

            return writeSingleRegisterCommand(deviceAddress, WORKING_CURRENT_PCT_CONFIG_REG, currentPercentage);
        }

        public override byte[] readWorkingCurrentPercentageConfigCommand(int deviceAddress)
        {
            return readRegisterCommand(deviceAddress, WORKING_CURRENT_PCT_CONFIG_REG, 1);
        }

        /// <summary>
        /// The raw register value is returned as the percentage, with no scaling.
        /// </summary>
        public override bool parseWorkingCurrentPercentageConfig(List<byte> replyList, ref int currentPercentage)
        {
            const int fixed_bytes = 5;

            if (replyList.Count < (fixed_bytes + 2))
                return false;

            ushort v = (ushort)((replyList[3 + 0] * 256) + replyList[4 + 0]);
            currentPercentage = v;

            return true;
        }

        public override bool parseWorkingCurrentPercentageConfig(List<byte> replyList)
        {
            const int fixed_bytes = 5;

            if (replyList.Count < (fixed_bytes + 2))
                return false;

            ushort v = (ushort)((replyList[3 + 0] * 256) + replyList[4 + 0]);
            mSystemConfig.workingCurrentPct = v;

            return true;
        }

        /// <summary>
        /// The max-speed pair is written upper first, because upper sits at 0x34 and lower at 0x35.
        /// This is the reverse of the other input ranges.
        /// </summary>
        public override byte[] setExternalControlMaxSpeedRangeCommand(int deviceAddress, double lowerLimit, double upperLimit)
        {
            BasePump.ParameterLimit paramLimit = mSystemConfig.extCtrlParam.maxSpeedLimit;
            int regAddr = EXT_MAX_SPEED_UPPER_LIM_CONFIG_REG;

            // Rejects a negative lower limit or an upper limit above the stored maximum. It also
            // rejects pairs closer together than limitMinDiff.
            if ((lowerLimit < 0) || (upperLimit > paramLimit.maximum))
                return null;

            if ((lowerLimit + paramLimit.limitMinDiff) > upperLimit)
                return null;

            List<ushort> rval = new List<ushort>();
            // Scales by factor and adds 0.005 before truncating to ushort, so float error cannot
            // drop a unit. Example with factor 100: 2.29 gives 228.9999…, plus 0.005 gives
            // 229.0049…, which becomes 229.
            rval.Add((ushort)((upperLimit * paramLimit.factor) + 0.005)); // upper limit
            rval.Add((ushort)((lowerLimit * paramLimit.factor) + 0.005)); // lower limit

            return writeMultipleRegisterCommand(deviceAddress, regAddr, rval);
        }

        public override byte[] readExternalControlMaxSpeedRangeCommand(int deviceAddress)
        {
            return readRegisterCommand(deviceAddress, EXT_MAX_SPEED_UPPER_LIM_CONFIG_REG, (EXT_MAX_SPEED_LOWER_LIM_CONFIG_REG - EXT_MAX_SPEED_UPPER_LIM_CONFIG_REG + 1));
        }

        /// <summary>
        /// Needs 9 bytes for two registers. Each raw value is divided by a fixed 100.0, so a raw
        /// 6000 becomes 60.0.
        /// </summary>
        public override bool parseExternalControlMaxSpeedRange(List<byte> replyList, ref double lowerLimit, ref double upperLimit)
        {
            const int fixed_bytes = 5;

            // Actual read length => fixed_bytes + 2 registers * 2 bytes
            if (replyList.Count < (fixed_bytes + 4))
                return false;

            ushort v;
            
            v = (ushort)((replyList[3 + 0] * 256) + replyList[4 + 0]);
            upperLimit = v / 100.0;
            v = (ushort)((replyList[3 + 2] * 256) + replyList[4 + 2]);
            lowerLimit = v / 100.0;
            return true;
        }

        /// <summary>
        /// Shared by the four input-range setters. Lower is written at registerAddress and upper at
        /// registerAddress + 1, which matches the lower/upper register pairs 0x36 through 0x3D.
        /// </summary>
        private byte[] setExternalSignalRangeCommand(int deviceAddress, int registerAddress, BasePump.ParameterLimit paramLimit, double lowerLimit, double upperLimit)
        {
            if ((lowerLimit < 0) || (upperLimit > paramLimit.maximum))
                return null;

            // Requires upperLimit - lowerLimit >= limitMinDiff. Example: with limitMinDiff 1,
            // lower 2 and upper 2.5, the sum 3 exceeds 2.5 and the method returns null.
            if ((lowerLimit + paramLimit.limitMinDiff) > upperLimit)
                return null;

            List<ushort> rval = new List<ushort>();
            rval.Add((ushort)((lowerLimit * paramLimit.factor) + 0.005));
            rval.Add((ushort)((upperLimit * paramLimit.factor) + 0.005));

            return writeMultipleRegisterCommand(deviceAddress, registerAddress, rval);
        }

        /// <summary>
        /// Takes its bounds from mSystemConfig, so each change made to that limit changes what this
        /// setter accepts.
        /// </summary>
        public override byte[] setExternalVin0to5VRangeCommand(int deviceAddress, double lowerLimit, double upperLimit)
        {
            return setExternalSignalRangeCommand(deviceAddress, EXT_VIN_0to5V_LOWER_LIM_CONFIG_REG,
                mSystemConfig.extCtrlParam.Vin0to5VLimit, lowerLimit, upperLimit);

        }

        public override byte[] setExternalVin0to10VRangeCommand(int deviceAddress, double lowerLimit, double upperLimit)
        {
            return setExternalSignalRangeCommand(deviceAddress, EXT_VIN_0to10V_LOWER_LIM_CONFIG_REG,
                mSystemConfig.extCtrlParam.Vin0to10VLimit, lowerLimit, upperLimit);
        }

        public override byte[] setExternalIin4to20mARangeCommand(int deviceAddress, double lowerLimit, double upperLimit)
        {
            return setExternalSignalRangeCommand(deviceAddress, EXT_IIN_4to20mA_LOWER_LIM_CONFIG_REG,
                mSystemConfig.extCtrlParam.Iin4to20mALimit, lowerLimit, upperLimit);
        }

        public override byte[] setExternalFin0to10KHzRangeCommand(int deviceAddress, double lowerLimit, double upperLimit)
        {
            return setExternalSignalRangeCommand(deviceAddress, EXT_FIN_0to10KHz_LOWER_LIM_CONFIG_REG,
                mSystemConfig.extCtrlParam.Fin0to10KHzLimit, lowerLimit, upperLimit);
        }

        /// <summary>
        /// Writes all ten calibration registers (0x34 to 0x3D) in one multi-register write from the
        /// passed systemConfig, not from mSystemConfig. It does not apply the maximum or
        /// limitMinDiff checks used by the single-range setters.
        /// </summary>
        public byte [] writeExternalInputCalibrationParameterCommand(int deviceAddress, BasePump.SystemConfiguration systemConfig)
        {
            BasePump.ExternalControlParam extCtrlParam = systemConfig.extCtrlParam;
            List<ushort> rval = new List<ushort>();
            BasePump.ParameterLimit paramLimit;

            paramLimit = systemConfig.extCtrlParam.maxSpeedLimit;
            // Order must follow the register map from 0x34 to 0x3D: max speed upper then lower,
            // then lower/upper for each input. Values get the same 0.005 rounding as the
            // single-range setters before truncation.
            rval.Add((ushort)((paramLimit.upperLimit * paramLimit.factor) + 0.005));
            rval.Add((ushort)((paramLimit.lowerLimit * paramLimit.factor) + 0.005));

            paramLimit = systemConfig.extCtrlParam.Vin0to5VLimit;
            rval.Add((ushort)((paramLimit.lowerLimit * paramLimit.factor) + 0.005));
            rval.Add((ushort)((paramLimit.upperLimit * paramLimit.factor) + 0.005));

            paramLimit = systemConfig.extCtrlParam.Vin0to10VLimit;
            rval.Add((ushort)((paramLimit.lowerLimit * paramLimit.factor) + 0.005));
            rval.Add((ushort)((paramLimit.upperLimit * paramLimit.factor) + 0.005));

            paramLimit = systemConfig.extCtrlParam.Iin4to20mALimit;
            rval.Add((ushort)((paramLimit.lowerLimit * paramLimit.factor) + 0.005));
            rval.Add((ushort)((paramLimit.upperLimit * paramLimit.factor) + 0.005));

            paramLimit = systemConfig.extCtrlParam.Fin0to10KHzLimit;
            rval.Add((ushort)((paramLimit.lowerLimit * paramLimit.factor) + 0.005));
            rval.Add((ushort)((paramLimit.upperLimit * paramLimit.factor) + 0.005));

            return writeMultipleRegisterCommand(deviceAddress, EXTERNAL_INPUT_CALIB_BASE_REG, rval);
        }

        /// <summary>
        /// Reads the whole 10-register calibration block, which
        /// parseExternalInputCalibrationParameter expects in this order.
        /// </summary>
        public override byte[] readExternalInputCalibrationParameterCommand(int deviceAddress)
        {
            return readRegisterCommand(deviceAddress, EXTERNAL_INPUT_CALIB_BASE_REG, EXTERNAL_INPUT_CALIB_REG_SIZE);
        }

        /// <summary>
        /// Needs 25 bytes: 3 header bytes, 20 data bytes and 2 CRC bytes. Each register is divided
        /// by its limit's own factor, which reverses the scaling in
        /// writeExternalInputCalibrationParameterCommand apart from the 0.005 rounding.
        /// </summary>
        public override bool parseExternalInputCalibrationParameter(List<byte> replyList, ref BasePump.SystemConfiguration systemConfig)
        {
            const int fixed_bytes = 5;

            // Actual read length => fixed_bytes + 10 registers * 2 bytes
            if (replyList.Count < ((fixed_bytes + 20)))
                return false;

            // Data starts after the address, function and byte-count bytes. The index advances two
            // bytes per register in register-map order.
            int index = 3;
            ushort v = (ushort)((replyList[index + 0] * 256) + replyList[index + 1]);
            systemConfig.extCtrlParam.maxSpeedLimit.upperLimit = v / systemConfig.extCtrlParam.maxSpeedLimit.factor;
            index += 2;
            v = (ushort)((replyList[index + 0] * 256) + replyList[index + 1]);
            systemConfig.extCtrlParam.maxSpeedLimit.lowerLimit = v / systemConfig.extCtrlParam.maxSpeedLimit.factor;
            index += 2;

            v = (ushort)((replyList[index + 0] * 256) + replyList[index + 1]);
            systemConfig.extCtrlParam.Vin0to5VLimit.lowerLimit = v / systemConfig.extCtrlParam.Vin0to5VLimit.factor;
            index += 2;
            v = (ushort)((replyList[index + 0] * 256) + replyList[index + 1]);
            systemConfig.extCtrlParam.Vin0to5VLimit.upperLimit = v / systemConfig.extCtrlParam.Vin0to5VLimit.factor;
            index += 2;

            v = (ushort)((replyList[index + 0] * 256) + replyList[index + 1]);
            systemConfig.extCtrlParam.Vin0to10VLimit.lowerLimit = v / systemConfig.extCtrlParam.Vin0to10VLimit.factor;
            index += 2;
            v = (ushort)((replyList[index + 0] * 256) + replyList[index + 1]);
            systemConfig.extCtrlParam.Vin0to10VLimit.upperLimit = v / systemConfig.extCtrlParam.Vin0to10VLimit.factor;
            index += 2;

            v = (ushort)((replyList[index + 0] * 256) + replyList[index + 1]);
            systemConfig.extCtrlParam.Iin4to20mALimit.lowerLimit = v / systemConfig.extCtrlParam.Iin4to20mALimit.factor;
            index += 2;
            v = (ushort)((replyList[index + 0] * 256) + replyList[index + 1]);
            systemConfig.extCtrlParam.Iin4to20mALimit.upperLimit = v / systemConfig.extCtrlParam.Iin4to20mALimit.factor;
            index += 2;

            v = (ushort)((replyList[index + 0] * 256) + replyList[index + 1]);
            systemConfig.extCtrlParam.Fin0to10KHzLimit.lowerLimit = v / systemConfig.extCtrlParam.Fin0to10KHzLimit.factor;
            index += 2;
            v = (ushort)((replyList[index + 0] * 256) + replyList[index + 1]);
            systemConfig.extCtrlParam.Fin0to10KHzLimit.upperLimit = v / systemConfig.extCtrlParam.Fin0to10KHzLimit.factor;

            return true;
        }

        /// <summary>
        /// Decodes the same block into the pump's own mSystemConfig.
        /// </summary>
        public override bool parseExternalInputCalibrationParameter(List<byte> replyList)
        {
            return parseExternalInputCalibrationParameter(replyList, ref mSystemConfig);
        }


        /// <summary>
        /// The bounds come from mSystemConfig.speedProfile. After initializeSystemConfiguration the
        /// accepted range is 100 to 7500, and anything outside it returns null.
        /// </summary>
        public override byte[] setSpeedProfileAccelRateCommand(int deviceAddress, int val)
        {
            if ((val < mSystemConfig.speedProfile.accelRateMin) || (val > mSystemConfig.speedProfile.accelRateMax))
                return null;
            return writeSingleRegisterCommand(deviceAddress, SPEED_PROFILE_ACCEL_RATE_CONFIG_REG, val);
        }
        public override byte[] setSpeedProfileDecelRateCommand(int deviceAddress, int val)
        {
            if ((val < mSystemConfig.speedProfile.decelRateMin) || (val > mSystemConfig.speedProfile.decelRateMax))
                return null;
            return writeSingleRegisterCommand(deviceAddress, SPEED_PROFILE_DECEL_RATE_CONFIG_REG, val);
        }
        /// <summary>
        /// Example with the default bounds: 30 passes, but 200 exceeds startSpeedMax 150 and
        /// returns null.
        /// </summary>
        public override byte[] setSpeedProfileStartSpeedCommand(int deviceAddress, int val)
        {
            if ((val < mSystemConfig.speedProfile.startSpeedMin) || (val > mSystemConfig.speedProfile.startSpeedMax))
                return null;
            return writeSingleRegisterCommand(deviceAddress, SPEED_PROFILE_START_SPEED_CONFIG_REG, val);
        }
        public override byte[] setSpeedProfileEndSpeedCommand(int deviceAddress, int val)
        {
            if ((val < mSystemConfig.speedProfile.endSpeedMin) || (val > mSystemConfig.speedProfile.endSpeedMax))
                return null;
            return writeSingleRegisterCommand(deviceAddress, SPEED_PROFILE_END_SPEED_CONFIG_REG, val);
        }

        /// <summary>
        /// Reads the four consecutive speed-profile registers, 0x40 to 0x43.
        /// </summary>
        public override byte[] readSpeedProfileCommand(int deviceAddress)
        {
            return readRegisterCommand(deviceAddress, SPEED_PROFILE_ACCEL_RATE_CONFIG_REG, SPEED_PROFILE_REG_SIZE);
        }

        /// <summary>
        /// Needs 13 bytes for four registers. The raw values are stored unscaled in the order
        /// acceleration, deceleration, start speed, end speed.
        /// </summary>
        public override bool parseSpeedProfile(List<byte> replyList, ref BasePump.SystemConfiguration systemConfig)
        {
            const int fixed_bytes = 5;

            // Actual read length => fixed_bytes + 4 registers * 2 bytes
            if (replyList.Count < ((fixed_bytes + 8)))
                return false;

            int index = 3;
            ushort v = (ushort)((replyList[index + 0] * 256) + replyList[index + 1]);
            systemConfig.speedProfile.accelerationRate = v;
            index += 2;
            v = (ushort)((replyList[index + 0] * 256) + replyList[index + 1]);
            systemConfig.speedProfile.decelerationRate = v;
            index += 2;
            v = (ushort)((replyList[index + 0] * 256) + replyList[index + 1]);
            systemConfig.speedProfile.startSpeed = v;
            index += 2;
            v = (ushort)((replyList[index + 0] * 256) + replyList[index + 1]);
            systemConfig.speedProfile.endSpeed = v;

            return true;

        }
        /// <summary>
        /// Decodes into mSystemConfig through the ref overload, leaving the min/max bounds as they
        /// were.
        /// </summary>
        public override bool parseSpeedProfile(List<byte> replyList)
        {
            return parseSpeedProfile(replyList, ref mSystemConfig);
        }
        #endregion
    }
}
