/*
 * Defines a serial pump driver base: a large set of virtual command builders and reply parsers,
 * plus shared state, plus unit-conversion helpers. The helpers turn engineering values into 16-bit
 * register value/unit-code pairs and back, then into display strings. Every method here that
 * returns a byte array returns null, and most parsers return false, zero or empty text; protocol
 * subclasses override them to build and decode real frames. The constructor calls the virtual
 * init, which sets defaults, copies the test command list from getTestCmdList and then calls
 * initializeSystemConfiguration. The conversion methods share seven private unit tables, each
 * ordered from the largest factor to the smallest, and rely on that order.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace TorsaZa
{
    public class BasePump
    {
        #region Constant and Enum Types Definitions

        /// <summary>
        /// Tolerance used by isInteger; a value within 1E-8 of the nearest whole number counts as
        /// an integer, so results such as 3.0000000001 take the integer shortcut in
        /// convertValueUnitToRegisterData.
        /// </summary>
        const double EPSILON = 1E-8;
        /// <summary>
        /// These zero strings are what the matching ...RegisterDataToString methods return when the
        /// register value is 0 or the conversion fails.
        /// </summary>
        const string zeroVolumeDefStr = "0 uL";
        const string zeroFlowRateDefStr = "0 uL/min";
        const string zeroSpeedDefStr = "0 rpm";
        /// <summary>
        /// Run-time zero text uses the hours:minutes:seconds layout rather than a value plus unit,
        /// matching the long-duration branch of convertRunTimeRegisterDataToString.
        /// </summary>
        const string zeroRunTimeDefStr = "00:00:00";
        const string zeroDensityDefStr = "0 g/mL";
        const string zeroLengthDefStr = "0 mm";
        const string zeroAreaDefStr = "0 mm^2";
        public const int MODBUS_RTU_MIN_LEN = 0x06;
        public const byte LP_CMD_STX = 0xE9;
        public const byte LP_CMD_ESC_CHAR = 0xE8;
        public const byte LP_CMD_ESC_CHAR_1 = 0xE9;

        /// <summary>
        /// Besides the default set-point speed, the value 100 is used as a unit code: getUnitFactor
        /// returns it as unitVal on a miss, convertRegisterDataToValueUnit searches for it, and
        /// maxRunSpeed returns it. In every unit table the entry with code 0x64 (100) has factor 1,
        /// so it is the table's base unit.
        /// </summary>
        public const int SPEED_RPM_DEF = 100;
        /// <summary>
        /// Default for mSpeedMaxRpm, assigned in init.
        /// </summary>
        public const int SPEED_RPM_MAX_DEF = 600;
        public const int GROUP_ADDRESS_DEF = 1;
        public const int DEVICE_ADDRESS_DEF = 1;
        /// <summary>
        /// Defaults copied into mSpeedDecimalPlaces, mFlowRateDecimalPlaces and
        /// mRunTimeDecimalPlaces by init; only the speed setting is read in this class, by
        /// convertSpeedRegisterDataToString.
        /// </summary>
        public const int SPEED_DECIMAL_PLACES_DEF = 2;
        public const int FLOW_RATE_DECIMAL_PLACES_DEF = 3;
        public const int RUN_TIME_DECIMAL_PLACES_DEF = 3;
        /// <summary>
        /// Three decimals is also what convertValueUnitToString uses for any count other than 0, 1
        /// or 2, so passing this default gives the widest format.
        /// </summary>
        public const int MAX_DECIMAL_PLACES_DEF = 3;

        /// <summary>
        /// Upper bound for device addresses; init sets it to 255.
        /// </summary>
        public int maxDeviceAddresss { get; set; }

        /// <summary>
        /// Values are numbered 0, 1, 2 in declaration order; mCommProtocol holds the selected one.
        /// </summary>
        public enum CommProtocol
        {
            Internal = 0,       /* Internal protocol. */
            Modbus,             /* Channel-Modbus protocol */
            Other               /* Other protocol. e.g. User-defined protocol.  */
        }
        /// <summary>
        /// setHmiModelType stores one of these and sets mHmiModelSetEnable to true for every value
        /// except Null.
        /// </summary>
        public enum HmiModelType
        {
            Null = 0,           /*(key not exit.)  No settings for HMI's Model. */
            AsciiOption,        /* Greek letter model--Key: --, checks if the illegal Unicode characters in the available character string are there*/
            ValueOption,        /* value option type--count the number of options.*/
            AsciiText,          /* ASCII text model---Keywords: ^. */
            ValueText,          /* value text type---Keyword: Length count $. */
            PreDefined          /* Preset type---Key: All---When reading the configuration table and only preset.dat data is allowed, all the specified models are read out. */
        }

        public CommProtocol mCommProtocol { get; set; }
        public string mDeviceAddrMode { get; set; }
        public PumpTypeID mPumpTypeId { get; set; }
        public string mPumpTypeStr { get; protected set; }
        public string mModelName { get; set; }
        public int mModelId { get; set; }
        public int mCommBaudrate { get; set; }
        public Parity mCommParity { get; set; }
        public StopBits mCommStopBits { get; set; }

        /// <summary>
        /// mErrorCode, mSystemState, mRunDirection and mRunSpeedRpm are written by
        /// parseSystemState; the other read-back fields are left for subclasses to fill.
        /// </summary>
        public int mErrorCode { get; set; }         // 故障码
        public int mSystemState { get; set; }       // 系统状态
        public int mRunDirection { get; set; }      // 转向
        public int mFlowRateValueRead { get; set; }
        public int mFlowRateUnitRead { get; set; }
        public int mRunSpeedValueRead { get; set; } // 单程运行速度
        public int mRunSpeedUnitRead { get; set; }
        public int mRunTimeValueRead { get; set; }  // 单程运行时间
        public int mRunTimeUnitRead { get; set; }
        public double mRunSpeedRpm { get; set; }    // 转速
        public int mRunPercentage { get; set; }     // 运行百分比
        public bool mFirmwareUpdateEnable { get; protected set; }

        public bool mDeviceConfigEnable { get; protected set; }
        public string mSerialNumber { get; set; }
        public string mFirmwareRevision { get; set; }
        public string mHardwareRevision { get; set; }
        /// <summary>
        /// Defaults to 8 in init.
        /// </summary>
        public int mSerialNumberMaxLen { get; protected set; }
        public HmiModelType mHmiModelType { get; protected set; }
        // 数字选项标签
        public int mModelValueMin { get; protected set; }
        public int mModelValueMax { get; protected set; }
        /// <summary>
        /// Kept in step with mHmiModelType by setHmiModelType rather than set on its own.
        /// </summary>
        public bool mHmiModelSetEnable { get; protected set; }
        public List<string> mHmiModelOptions { get; set; }
        public List<string> mModelStrSet { get; set; }
        public List<string> mModelValList { get; protected set; }
        public string mInformation { get; protected set; }
        /// <summary>
        /// Defaults to SPEED_RPM_MAX_DEF (600) in init; the setter is protected, so only this class
        /// and subclasses change it.
        /// </summary>
        public int mSpeedMaxRpm { get; protected set; }             // 单程此蠕动泵的最大转速
        public string mRunParamSetCmd { get; set; }                 // 运行参数设置命令
        public int mGroupAddress { get; set; }           // 组地址
        public int mDeviceAddress { get; set; }          // 设备地址
        /// <summary>
        /// Set by init to SPEED_RPM_DEF and by SetConstSpeedParameter; paired with
        /// mSetptRotClockwise and mDeviceAddress there.
        /// </summary>
        public double mSetptRunSpeedRpm { get; set; }    // 设定的运行速度
        public bool mSetptRotClockwise { get; set; }                // 设定的转向   Ture: Clockwise; False: Counter Clockwise
        public int mRxdDataLength { get; set; }                   // 接收的数据包长度， 自动计算
        public int mRxdMinLength { get; set; }                        //最小校验长度
        public bool mCustomRxdHeaderFlag { get; set; }
        public string mCustomRxdHeaderStr { get; set; }
        /// <summary>
        /// Starts as Idle after init.
        /// </summary>
        public RunState mRunState { get; set; }
        public bool mRunningState { get; set; }
        /// <summary>
        /// Built in init as a copy of getTestCmdList's array, or as an empty list when that returns
        /// null, so it is never null after construction.
        /// </summary>
        public List<string> mTestCmdSequence { get; set; }
        /// <summary>
        /// Range record written by writeParameterLimit: minimum and maximum bound the whole range,
        /// lowerLimit and upperLimit a sub-range inside it that must be at least limitMinDiff wide,
        /// and factor must be nonzero.
        /// </summary>
        public struct ParameterLimit
        {
            public double minimum;
            public double maximum;
            public double factor;
            public double limitMinDiff;
            public double lowerLimit;
            public double upperLimit;
        }

        /// <summary>
        /// Clockwise is 0 and CounterClockwise 1, the same codes init stores in
        /// mModbusRegValueDirCW and mModbusRegValueDirCCW.
        /// </summary>
        public enum RunDirection
        {
            Clockwise = 0,      /* 正转 */
            CounterClockwise    /* 反转 */
        }

        /// <summary>
        /// Null is the last value (4), so a zero-initialized RunState reads as Idle, not Null.
        /// </summary>
        public enum RunState
        {
            Idle = 0,
            Running,
            Pausing,
            Stopping,
            Null
        }
        public enum RunControl
        {
            Stop = 0,
            Start,
            Pause,
            Resume,
            Null
        }
        public enum PowerOnRunStateRecovery
        {
            Stop = 0,
            Recovery
        }

        /// <summary>
        /// Ignored is 0, so a default RecipeParameter has paramSetMode Ignored.
        /// </summary>
        public enum ParamSetMode
        {
            //  运行参数组合模式
            Ignored = 0,        // 不使用此参数
            Volume_RunTime,     // 体积-运行时间
            Volume_FlowRate,    // 体积-流速
            FlowRate_RunTime,   // 流速-运行时间
        }

        /// <summary>
        /// Recipe record passed by ref to setRecipeCommand and parseRecipeCommand; its data list is
        /// created in init for the mRecipeParam field.
        /// </summary>
        public struct RecipeParameter
        {
            public List<byte> data;
            // RE0-LD系列分为以下几个相邻单元（后续机器也继续使用此分类参数组合模式）：
            //  1) 配方序列单元
            public string seriesName;
            //  2) 运行模式单元
            public string runModeStr;
            //  3) 运行参数组合单元
            public ParamSetMode paramSetMode;
            //  4) 控制方式单元
            public string ctrlTypeStr;
            //  5) 启动运行指令
            public int runCtrlCmd;
            public bool runCtrlActive;
            //  6) 运行方向单元
            public RunDirection runDirection;
            //  7) 配方标识单元
            public int recipeId;
            public string recipeName;
            //  8) 泵头设置单元
            public GxSeriesSettings.PumpHeadType pumpHeadType;
            public int pumpHeadValue;
            //  9) 软管设置单元
            public GxSeriesSettings.TubingType tubingType;
            public int tubingValue;
            //  10) 流体名称单元
            public string fluidName;
            //  11) 目标体积单元
            public double targetVolumeValue;
            public string targetVolumeUnit;
            //  12) 液体密度单元
            public double fluidDensityValue;
            public string fluidDensityUnit;
            //  13) 流速设置单元
            public double flowRateValue;
            public string flowRateUnit;
            //  14) 转速设置单元
            public double runSpeedValue;
            public string runSpeedUnit;
            //  15) 运行时间单元
            public double runTimeValue;
            public string runTimeUnit;
            //  16) 间隔时间单元
            public double intervalTimeValue;
            public string intervalTimeUnit;
            //  17) 运行周期单元
            public uint runCycles;
            //  18) 防滴功能设置单元
            public double antidripPreDelayValue;
            public string antidripPreDelayUnit;
            public int antidripAngle;
            //  19) 定时启动设置单元
            public bool scheduleEnable;
            public DateTime scheduleTime;
        }

        /// <summary>
        /// This is a field of struct type, not a property, so init can assign mRecipeParam.data in
        /// place; turning it into an auto-property would make such member assignments fail to
        /// compile, because a getter returns a copy.
        /// </summary>
        public RecipeParameter mRecipeParam = new RecipeParameter();

        public enum ExtStartStopSigEnable
        {
            Effective = 0,
            Ineffective
        }

        public enum ExtStartStopSigMode
        {
            LevelTriggering_OpenToStart = 0,
            LevelTriggering_CloseToStart,
            EdgeTriggering_FallingEdge,
            EdgeTriggering_RisingEdge
        }
        public enum ExtStartStopSigPowerOnEffective
        {
            AfterChange = 0,
            Immediately
        }

        public enum ExtRunDirSigMode
        {
            LevelTriggering_OpenForCW = 0,        //多圈模式---低电平正转、高电平反转
            LevelTriggering_CloseToCCW,       //多圈模式---低电平反转、高电平正转
            EdgeTriggering_FallingEdge,       //单圈模式---下降沿有效触发转换方向
            EdgeTriggering_RisingEdge         //单圈模式---上升沿有效触发转换方向
        }

        /// <summary>
        /// The three ints line up with the mode, enable and poweronActive arguments of
        /// setExternalStartStopSignalConfigCommand and parseExternalStartStopSignalConfig.
        /// </summary>
        public struct ExternalStartStopConfig
        {
            public int mode;
            public int enable;
            public int poweronActive;
        }

        /// <summary>
        /// Each rate or speed has its own min/max pair stored next to it; nothing in this class
        /// checks the current value against them.
        /// </summary>
        public struct SpeedProfile
        {
            public int accelRateMin;
            public int accelRateMax;
            public int accelerationRate;              //加速度
            public int decelRateMin;
            public int decelRateMax;
            public int decelerationRate;              //减速度
            public int startSpeedMin;
            public int startSpeedMax;
            public int startSpeed;    //起始速度
            public int endSpeedMin;
            public int endSpeedMax;
            public int endSpeed;      //结束速度
        };

        public struct ExternalControlParam
        {
            
            public ParameterLimit maxSpeedLimit;       //最大运行速度
            public ParameterLimit Vin0to5VLimit;       //外部输入电压模式：0-5V模式速度范围
            public ParameterLimit Vin0to10VLimit;      //外部输入电压模式：0-10V模式速度范围
            public ParameterLimit Iin4to20mALimit;     //外部输入电流模式：4-20mA模式速度范围
            public ParameterLimit Fin0to10KHzLimit;    //外部输入脉冲模式：0-10KHz模式速度范围
        };

        /// <summary>
        /// Aggregates the configuration groups that the parse...(List&lt;byte&gt;, ref
        /// SystemConfiguration) overloads fill; an all-zero instance is assigned to mSystemConfig,
        /// and initializeSystemConfiguration is the hook for setting its defaults.
        /// </summary>
        public struct SystemConfiguration
        {
            public ExternalStartStopConfig extStartStopConfig;
            public int extRunDirectionSignalMode; //外部信号方向电平模式:  0---低电平正转、高电平反转，1---低电平反转，高电平正转(倾倒模式)，2---下降沿有效触发转换方向， 3---上升沿有效触发转换方向
            public int workingCurrentPct;         //正常运行工作百分比--默认80% 范围30-100%
            public SpeedProfile speedProfile;
            public ExternalControlParam extCtrlParam;
            public int poweronRunStateRecovery; //  上电后恢复之前运行状态：
                                                //  1-Recovery, 0-Stop
            public bool runParamStorage;        //  掉电后运行参数设定值的存储：1--设定值保持，0--保存刷新 
        }
        public SystemConfiguration mSystemConfig = new SystemConfiguration();

        /// <summary>
        /// One row of a unit table: unitStr is matched without regard to case, unitVal is the
        /// register unit code, factor converts one unit into the table's base unit (the factor-1
        /// row), and userUnit marks the rows convertRegisterDataToValueUnit may choose for display.
        /// </summary>
        public struct ModbusUnitConfig
        {
            public string unitStr;
            public ushort unitVal;
            public bool userUnit;
            public double factor;
        }

        #endregion




        #region System Running State Definition
        /*
            系统报警分类 = 提示性报警、注意性报警、故障性报警。
            每种类型的报警都可以存在多种状态，多种状态间进行与(and)运算。

        */
        public struct SystemErrorStruct
        {
            /// <summary>
            /// Alarm entry pairing a bit mask with its text.
            /// </summary>
            public uint mask;
            public string info;
        };

        /// <summary>
        /// The ushort value/unit fields are register pairs of the kind the
        /// convert...RegisterDataToValueUnit and ...ToString methods take; the string fields hold
        /// their formatted text.
        /// </summary>
        public struct SystemRunInfo
        {
            public List<byte> data;
            public ushort runErrorCode;         // 运行错误代码
            public string runErrorStr;
            public int runErrorCount;
            public ushort runState;             // 运行状态代码
            public string runStateStr;          // 运行状态字符串
            public ushort direction;            // 转向
            public string directionStr;         // 转向字符串
            public ushort runSpeedValue;        // 运行速度数值:这个速度是换算好的，是RPM
            public ushort runSpeedUnit;         // 运行速度单位: RPM 固定的
            public string runSpeedStr;          // 运行速度字符串:单位是用户单位，有几位小数是用户设置的，后期读取出来时需要按照相应的小数位数来换算
            public ushort flowRateValue;        // 润流速数值: uL/min单位大概是正确的，但可能被用户调整，数值已经是换算好的，需要按照用户设置的小数位数来换算
            public ushort flowRateUnit;         // 润流速单位: uL/min 固定的
            public string flowRateStr;          // 润流速字符串:单位是用户单位，有几位小数是用户设置的，后期读取出来时需要按照相应的小数位数来换算
            public ushort singleRunAccumVolumeValue;    // 单程运行累计体积数值:量纲不确定，数值需换算
            public ushort singleRunAccumVolumeUnit;
            public string singleRunAccumVolumeStr;      // 单程运行累积体积字符串，量纲不确定
            public ushort remainingTimeValue;           // 剩余运行时间数值:分钟 固定的 需要换算
            public ushort remainingTimeUnit;
            public string remainingTimeStr;             // 剩余运行时间字符串
            public ushort intervalRemainTimeValue;      // 剩余间隔时间数值:分钟 固定的 需要换算
            public ushort intervalRemainTimeUnit;
            public string intervalRemainTimeStr;        // 剩余间隔时间字符串
            public uint runCount;                       // 完成运行次数
            public ushort accumRunTimeValue;            // 累计运行时间数值:分钟 固定的 需要换算
            public ushort accumRunTimeUnit;
            public string accumRunTimeStr;          // 累计运行时间字符串
            public ushort totalRunTimeValue;        // 总运行时间数值: 分钟 固定的 需要换算
            public ushort totalRunTimeUnit;
            public string totalRunTimeStr;          // 总运行时间字符串
            public ushort accumVolumeValue;         // 累积体积数值：量纲不确定 需要换算
            public ushort accumVolumeUnit;
            public string accumVolumeStr;               // 累积体积字符串
            public uint accumRunCount;
            public ushort sensorFlowRateValue;          // 带传感器的蠕动泵---实时流速数值：uL/min 固定的 不知是否需要换算?
            public ushort sensorFlowRateUnit;
            public string sensorFlowRateStr;            // 实时流速字符串
            public ushort maxSpeedValue;                // 最大转速数值：rpm 固定的
            public ushort maxSpeedUnit;
            public string maxSpeedStr;                  // 最大转速字符串
        };

        /// <summary>
        /// Like mRecipeParam, kept as a field so init can set mSystemRunInfo.data directly;
        /// parseSystemRunInformation takes a runInfo by ref for subclasses to fill.
        /// </summary>
        public SystemRunInfo mSystemRunInfo = new SystemRunInfo();
        #endregion

        #region block commands
        /***** 独立于通讯协议的命令 *****/
        public BasePump()
        {
            // init is virtual and runs from the base constructor, so an override runs before the
            // derived constructor body; it sees derived field initializers but not values assigned
            // in that body.
            init();
        }

        /// <summary>
        /// Resets all shared defaults; overrides should call base.init() so that the lists, the
        /// direction codes and the decimal places are set, and so that
        /// initializeSystemConfiguration still runs.
        /// </summary>
        public virtual void init()
        {
            mRunningState = false;
            maxDeviceAddresss = 255;
            mCustomRxdHeaderFlag = false;
            mCustomRxdHeaderStr = "";
            mPumpTypeId = PumpTypeID.Null;
            // Default link settings are 1200 baud with even parity; mCommStopBits is not set here
            // and stays at its default enum value.
            mCommBaudrate = 1200;
            mCommParity = Parity.Even;
            mSerialNumberMaxLen = 8;
            mGroupAddress = GROUP_ADDRESS_DEF;
            mDeviceAddress = DEVICE_ADDRESS_DEF;
            mPumpTypeStr = "";
            mSetptRotClockwise = true;
            mSetptRunSpeedRpm = SPEED_RPM_DEF;
            mSpeedMaxRpm = SPEED_RPM_MAX_DEF;
            // The two struct fields are updated in place; without these lines their data lists
            // would be null.
            mRecipeParam.data = new List<byte>();
            mSystemRunInfo.data = new List<byte>();

            // getTestCmdList is virtual, so a subclass supplies the sequence; the base version
            // returns null, which yields an empty list.
            string[] testCmds = getTestCmdList();
            List<string> testList = new List<string>();
            if (testCmds != null)
            {
                foreach (string s in testCmds)
                    testList.Add(s);
            }
            mTestCmdSequence = testList;
            mRunState = RunState.Idle;

            // Register codes for direction: 0 for clockwise, 1 for counter-clockwise.
            mModbusRegValueDirCW = 0;
            mModbusRegValueDirCCW = 1;
            mSpeedDecimalPlaces = SPEED_DECIMAL_PLACES_DEF;
            mFlowRateDecimalPlaces = FLOW_RATE_DECIMAL_PLACES_DEF;
            mRunTimeDecimalPlaces = RUN_TIME_DECIMAL_PLACES_DEF;

            // Called last so an override can read or change any default set above.
            initializeSystemConfiguration();
        }
        /// <summary>
        /// Empty hook; mSystemConfig stays all-zero unless a subclass fills it.
        /// </summary>
        public virtual void initializeSystemConfiguration()
        {

        }

        /// <summary>
        /// Validates all arguments before touching limit, so a rejected call leaves the existing
        /// limit unchanged and reports nothing. For example min 0, max 600, limitMinDiff 10,
        /// lowerLimit 595, upperLimit 600 is rejected, because 595 + 10 = 605 exceeds 600.
        /// </summary>
        public virtual void writeParameterLimit(ref ParameterLimit limit, double min, double max, double limitMinDiff, double factor,
            double lowerLimit, double upperLimit)
        {
            // Rejects an empty or inverted range, a zero factor, a sub-range outside min..max, and
            // a sub-range narrower than limitMinDiff.
            if (min >= max || factor == 0
                || lowerLimit < min || upperLimit > max
                || lowerLimit + limitMinDiff > upperLimit)
                return;
            limit.minimum = min;
            limit.maximum = max;
            limit.limitMinDiff = limitMinDiff;
            limit.factor = factor;
            limit.lowerLimit = lowerLimit;
            limit.upperLimit = upperLimit;
        }

        /// <summary>
        /// Any type other than Null enables model setting.
        /// </summary>
        public virtual void setHmiModelType(HmiModelType type)
        {
            mHmiModelType = type;
            mHmiModelSetEnable = (type != HmiModelType.Null);
        }

        public virtual void setCommAddressMode(string addrMode)
        {
            mDeviceAddrMode = addrMode;
        }

        public virtual void setCommandString()
        {
        }

        /// <summary>
        /// Returning null here is handled by init, which then uses an empty list.
        /// </summary>
        public virtual string[] getTestCmdList()
        {
            return null;
        }

        public virtual void initializeRecipeParameter()
        {
        }

        /// <summary>
        /// -1 means the model name is not recognised; subclasses return real ids.
        /// </summary>
        public virtual int modelId(string model)
        {
            return -1;
        }
        /// <summary>
        /// The base returns the default set-point speed of 100, not SPEED_RPM_MAX_DEF.
        /// </summary>
        public virtual uint maxRunSpeed(string modelName)
        {
            return SPEED_RPM_DEF;
        }
        /// <summary>
        /// From here on the byte-array builders return null in this class, so a caller must check
        /// for null before sending a frame.
        /// </summary>
        public virtual byte[] setRunDirectionCommand(int address, int direction)
        {
            return null;
        }
        /// <summary>
        /// With no protocol, every reply counts as invalid.
        /// </summary>
        public virtual bool isReplyMessageValid(List<byte> response)
        {
            return false;
        }
        /// <summary>
        /// Only records address, speed and direction into the shared set-point fields and reports
        /// success; no frame is built or sent here, and channel is not used.
        /// </summary>
        public virtual bool SetConstSpeedParameter(int address, int channel, bool cw, double speed)
        {
            Console.WriteLine("Set constant speed.");
            mDeviceAddress = address;
            mSetptRunSpeedRpm = speed;
            mSetptRotClockwise = cw;
            return true;
        }
        public virtual byte[] startRunCommand(int address, bool cw)
        {
            Console.WriteLine("Start command.");
            return null;
        }
        public virtual byte[] stopRunCommand(int address)
        {
            Console.WriteLine("Stop command.");
            return null;
        }
        public virtual byte[] startStopControlCommand(int address, bool start)
        {
            return null;
        }
        public virtual byte[] sendCommandString(int address, string command)
        {
            Console.WriteLine("Command: " + command);
            return null;
        }
        public virtual byte[] runParamReadCommand(int address)
        {
            Console.WriteLine("Run parameter read command.");
            return null;
        }
        /// <summary>
        /// Two overloads: one sets by speed, the other by flow rate and volume.
        /// </summary>
        public virtual byte[] runParamSetCommand(int address, bool cw, double speed, bool start)
        {
            Console.WriteLine("Run parameter set command - speed.");
            return null;
        }
        public virtual byte[] runParamSetCommand(int address, bool cw, double rate, double volume, bool start)
        {
            Console.WriteLine("Run parameter set command - flow rate.");
            return null;
        }
        public virtual byte[] systemStatusSetCommand(int address, bool cw, double speed, bool start)
        {
            Console.WriteLine("System status set command.");
            return null;
        }
        public virtual byte[] runStatusSetCommand(int address, bool cw, double speed, bool start)
        {
            Console.WriteLine("Run status set command.");
            return null;
        }
        public virtual byte[] statusReadCommand(int address)
        {
            return null;
        }

        public virtual byte[] factoryResetCommand(int deviceAddress)
        {
            return null;
        }
        /*
         * 命令: 0x25 - Device communication enable
         */
        public virtual byte[] setDeviceCommunicationEnable(int deviceAddress)
        {
            return null;
        }
        /*
         * 命令: 0x26 - Device communication disable
         */
        public virtual byte[] setDeviceCommunicationDisable(int deviceAddress)
        {
            return null;
        }
        /*
         * Auto test command.
         */
        public virtual byte[] SetSystemAutoTestCommand(int deviceAddress)
        {
            return null;
        }

        public virtual byte[] readDigitalInputCommand(int deviceAddress, int size)
        {
            return null;
        }
        /// <summary>
        /// Parsers of this kind return zero here, which cannot be told apart from a real zero
        /// reading; only subclasses decode the reply.
        /// </summary>
        public virtual int parseDigitalInputValue(List<byte> replyList)
        {
            return 0x00;
        }

        public virtual byte[] readAnalogInputCommand(int deviceAddress, int channel)
        {
            return null;
        }
        public virtual double parseAnalogInputValue(List<byte> replyList)
        {
            return 0.0f;
        }
        public virtual byte[] readFrequencyInputCommand(int deviceAddress)
        {
            return null;
        }
        public virtual int parseFrequencyInputValue(List<byte> replyList)
        {
            return 0;
        }
        public virtual byte[] readCurrentLoopInputCommand(int deviceAddress)
        {
            return null;
        }
        public virtual double parseCurrentLoopInputValue(List<byte> replyList)
        {
            return 0.0f;
        }

        /// <summary>
        /// Base size of 2, passed by callers as the size argument of readSystemStateCommand.
        /// </summary>
        public virtual int systemStateCommandSize()
        {
            return 0x02;
        }

        public virtual byte[] readSystemStateCommand(int deviceAddress, int size)
        {
            return null;
        }

        /// <summary>
        /// Decodes the first four reply bytes as two big-endian 16-bit words: bytes 0x01, 0x02 give
        /// 0x0102 = 258 as the error code.
        /// </summary>
        public virtual void parseSystemState(List<byte> replyList)
        {
            // Shorter replies leave all four fields unchanged.
            if (replyList.Count < 0x04) return;
            mErrorCode = replyList[0] * 0x100 + replyList[1];       //故障码
            mSystemState = replyList[2] * 0x100 + replyList[3];     //系统状态
            // Direction and speed are not present in this short layout, so they are reset to 0
            // instead of keeping earlier readings.
            mRunDirection = 0;
            mRunSpeedRpm = 0.0;
        }

        /// <summary>
        /// Empty text means no error description is available at this level.
        /// </summary>
        public virtual string getSystemTestError(uint testResult)    //system test
        {
            return "";
        }

        /// <summary>
        /// Returns false and leaves runInfo untouched.
        /// </summary>
        public virtual bool parseSystemRunInformation(ref SystemRunInfo runInfo, List<byte> replyList)
        {
            return false;
        }
        public virtual byte[] deviceConfigPasswordCommand(int deviceAddress, int password)
        {
            return null;
        }
        public virtual byte[] setDeviceModelNumberCommand(int deviceAddress, HmiModelType setType, string modelStr, bool pwdEnable = false, int password = 0)
        {
            return null;
        }
        public virtual byte[] setDeviceSerialNumberCommand(int deviceAddress, string snStr)
        {
            return null;
        }
        public virtual byte[] readDeviceModelNumberCommand(int deviceAddress)
        {
            return null;
        }
        public virtual string parseDeviceModelNumber(List<byte> replyList)
        {
            return "";
        }
        public virtual byte[] readDeviceSerialNumberCommand(int deviceAddress)
        {
            return null;
        }
        public virtual string parseDeviceSerialNumber(List<byte> replyList)
        {
            return "";
        }
        public virtual byte[] readDeviceHardwareVersionCommand(int deviceAddress)
        {
            return null;
        }
        public virtual string parseDeviceHardwareVersion(List<byte> replyList)
        {
            return "";
        }
        public virtual byte[] readDeviceFirmwareVersionCommand(int deviceAddress)
        {
            return null;
        }
        public virtual string parseDeviceFirmwareVersion(List<byte> replyList)
        {
            return "";
        }
        public virtual byte[] readDeviceConfigCommand(int address)
        {
            return null;
        }
        /// <summary>
        /// All four outputs are set to empty strings, because out parameters must be assigned
        /// before returning false.
        /// </summary>
        public virtual bool parseDeviceConfig(List<byte> replyList, out string modelNum, out string sn, out string hwVer, out string fwVer)
        {
            modelNum = "";
            sn = "";
            hwVer = "";
            fwVer = "";
            return false;
        }

        public virtual void parseFirmwareBuildVersion(ref string fwVer)
        {
            // Carriage returns are removed and whitespace trimmed first, so a trailing line ending
            // does not become part of the last field.
            string[] strVerList = fwVer.Replace("\r", "").Trim().Split('.');
            int arraySize = strVerList.Length;
            if (arraySize == 0x04)
            {
                // Int32.Parse throws FormatException if the fourth field is not a number.
                if (Int32.Parse(strVerList[0x03]) == 0x00)
                {
                    fwVer = string.Format("{0}.{1}.{2}", strVerList[0x00], strVerList[0x01], strVerList[0x02]);
                }
            }
        }

        /// <summary>
        /// The list is always cleared, so a caller sees an empty list together with the false
        /// result.
        /// </summary>
        public virtual bool getDisabledPumpHeadList(int pumpId, string modelName, ref List<GxSeriesSettings.PumpHeadType> list)
        {
            list.Clear();
            return false;
        }
        public virtual byte[] setRunSpeedCommand(int address, double speed)
        {
            return null;
        }
        public virtual byte[] readRunSpeedCommand(int address)
        {
            return null;
        }
        public virtual byte[] setRunMode(int address, int mode, int controlType)
        {
            return null;
        }
        public virtual byte[] setQuantModeRecipeId(int address, int recipeId)
        {
            return null;
        }
        /// <summary>
        /// The recipe is passed by ref because RecipeParameter is a struct; a subclass may write
        /// back into the caller's copy.
        /// </summary>
        public virtual byte[] setRecipeCommand(int address, ref RecipeParameter parameter)
        {
            return null;
        }
        public virtual byte[] readRecipeCommand(int address, string modelName, int mode, int controlType)
        {
            return null;
        }
        /// <summary>
        /// Fills the recipe through ref; false here means nothing was parsed.
        /// </summary>
        public virtual bool parseRecipeCommand(List<byte> replyList, string modelName, ref RecipeParameter parameter)
        {
            return false;
        }
        public virtual byte[] readRecipeRunMode(int address)
        {
            return null;
        }
        public virtual bool parseRecipeRunMode(List<byte> replyList, ref ushort runMode)
        {
            return false;
        }
        /// <summary>
        /// Both acceptability checks return false here, so with no override no run mode accepts
        /// on-the-fly speed or flow changes.
        /// </summary>
        public virtual bool isSpeedSettingAcceptable(int runMode)
        {
            return false;
        }
        public virtual bool isFlowRateSettingAcceptable(int runMode)
        {
            return false;
        }
        /// <summary>
        /// Two overload pairs: one names the run and control modes as strings, the other passes a
        /// numeric run mode.
        /// </summary>
        public virtual byte[] setOnTheFlyRunSpeed(int address, double value, string unit, string seriesName, string runModeStr, string ctrlModeStr)
        {
            return null;
        }
        public virtual byte[] setOnTheFlyFlowRate(int address, double value, string unit, string seriesName, string runModeStr, string ctrlModeStr)
        {
            return null;
        }
        public virtual byte[] setOnTheFlyRunSpeed(int address, double value, string unit, string seriesName, int runMode)
        {
            return null;
        }
        public virtual byte[] setOnTheFlyFlowRate(int address, double value, string unit, string seriesName, int runMode)
        {
            return null;
        }
        public virtual double parseRunSpeedValue(List<byte> replyList)
        {
            return 0.0f;
        }
        public virtual byte[] setRunStopCommand(int address, int state)
        {
            return null;
        }
        public virtual byte[] readRunStopCommand(int address)
        {
            return null;
        }
        public virtual int parseRunStopValue(List<byte> replyList)
        {
            return 0;
        }
        public virtual byte[] setRunControlCommand(int address, RunControl control)
        {
            return null;
        }
        public virtual byte[] readRunControlCommand(int address)
        {
            return null;
        }

        public virtual byte[] setPauseResumeCommand(int address, bool pause)
        {
            return null;
        }
        public virtual byte[] readPauseResumeCommand(int address)
        {
            return null;
        }
        /// <summary>
        /// runCtrlState is reset to 0 before reporting failure.
        /// </summary>
        public virtual bool parsePauseResumeState(List<byte> replyList, ref int runCtrlState)
        {
            runCtrlState = 0;
            return false;
        }

        public virtual byte[] setFullSpeedRunCommand(int address, bool set)
        {
            return null;
        }
        public virtual byte[] readFullSpeedRunCommand(int address)
        {
            return null;
        }

        public virtual byte[] readDipSwitchCommand(int address)
        {
            return null;
        }
        public virtual int parseDipSwitchValue(List<byte> replyList)
        {
            return 0x00;
        }

        public virtual byte[] setLedTestCommand(int address, int action)
        {
            return null;
        }
        public virtual byte[] setBeeperTestCommand(int address, bool on_off)
        {
            return null;
        }
        public virtual byte[] setAutoTestCommand(int address, int action)
        {
            return null;
        }
        public virtual byte[] readAutoTestResultCommand(int address)
        {
            return null;
        }
        public virtual UInt32 parseAutoTestResultValue(List<byte> replyList)
        {
            return 0x00;
        }
        public virtual byte[] setMotorEncoderCommand(int address, int action)
        {
            return null;
        }
        public virtual byte[] readMotorEncoderCommand(int address)
        {
            return null;
        }
        public virtual int parseMotorEncoderValue(List<byte> replyList)
        {
            return 0x00;
        }
        public virtual byte[] readSystemDateTimeCommand(int deviceAddress)
        {
            return null;
        }
        /// <summary>
        /// The outputs are filled with fixed values only because out parameters must be assigned;
        /// the false result means none of them came from the device.
        /// </summary>
        public virtual bool parseSystemDateTimeValue(List<byte> replyList, out int year, out int month, out int day, out int hour, out int minute, out int second)
        {
            year = 2025;
            month = 1;
            day = 1;
            hour = 8;
            minute = 0;
            second = 0;
            return false;
        }
        public virtual byte[] setLcdProgramUpdateEnable(int deviceAddress, bool enable)
        {
            return null;
        }

        public virtual byte[] readSystemLog(int address)
        {
            return null;
        }
        public virtual byte[] jumpToPreviousLog(int address, int items)
        {
            return null;
        }
        public virtual byte[] jumpToNextLog(int address, int items)
        {
            return null;
        }
        public virtual byte[] resetSystemLogEntry(int address)
        {
            return null;
        }
        public virtual byte[] readSystemLogTotalEntries(int address)
        {
            return null;
        }
        /// <summary>
        /// entries is set to 0 and false returned, so the caller should not trust the count.
        /// </summary>
        public virtual bool parseSystemLogTotalEntries(List<byte> replyList, out int entries)
        {
            entries = 0x00;
            return false;
        }
        public virtual byte[] readSystemLogStatus(int address)
        {
            return null;
        }
        public virtual bool parseSystemLog(List<byte> replyList, out string logStr)
        {
            logStr = "";
            return false;
        }
        public virtual bool parseSystemLogState(List<byte> replyList, out int state)
        {
            state = 0x00;
            return false;
        }

        public virtual byte[] readUpdateFirmwareBackupSize(int address)
        {
            return null;
        }
        public virtual byte[] readUpdateFirmwareBackupTime(int address)
        {
            return null;
        }

        /// <summary>
        /// Firmware update steps (erase, size, frames, start) are listed here with no order
        /// enforced; subclasses define the sequence and frame layout.
        /// </summary>
        public virtual byte[] flashEraseCommand(int address, int codeLength)
        {
            return null;
        }
        public virtual byte[] getFlashEraseStatus(int address)
        {
            return null;
        }
        public virtual byte[] getFirmwareUpdateSectionParameter(int deviceAddress)
        {
            return null;
        }
        public virtual byte[] setFirmwareSizeCommand(int address, int codeLength)
        {
            return null;
        }

        public virtual byte[] firmwareFirstFrameCommand(int address, int writeAddr, List<byte> codeList)
        {
            return null;
        }
        public virtual byte[] firmwareNextFrameCommand(int address, int writeAddr, List<byte> codeList)
        {
            return null;
        }
        /// <summary>
        /// The first flag selects first-frame handling, as in the separate first/next frame
        /// builders above.
        /// </summary>
        public virtual byte[] firmwareFrameCommand(int address, int writeAddr, List<byte> codeList, bool first) //first frame
        {
            return null;
        }
        public virtual byte[] firmwareUpdateStartCommand(int address)
        {
            return null;
        }
        /// <summary>
        /// false here means the reply was not recognised as a success.
        /// </summary>
        public virtual bool parseCommandReply(int address, List<byte> replyList)  //解析命令回复成功否
        {
            Console.WriteLine("Parse command reply.");
            return false;
        }
        #endregion
        #region Setting Functions
        /// <summary>
        /// Each setter stores an address and a length into the matching pair of properties below;
        /// the pairs are used by subclasses that build configuration or update frames.
        /// </summary>
        public virtual void setSysCfgPasswordAddrAndLength(int address, int length)
        {
            mSysCfgPasswordAddr = address;
            mSysCfgPasswordLen = length;
        }
        public virtual void setModelNumberAddrAndLength(int address, int length)
        {
            mModelNumConfigAddr = address;
            mModelNumConfigLen = length;
        }
        public virtual void setSerialNumberAddressAndLength(int address, int length)
        {
            mSerialNumConfigAddr = address;
            mSerialNumConfigLen = length;
        }
        public virtual void setHardwareVersionAddrAndLength(int address, int length)
        {
            mHardwareVerConfigAddr = address;
            mHardwareVerConfigLen = length;
        }
        public virtual void setFirmwareVersionAddrAndLength(int address, int length)
        {
            mFirmwareVerConfigAddr = address;
            mFirmwareVerConfigLen = length;
        }
        public virtual void setUpdateCodeSizeAddrAndLength(int address, int length)
        {
            mUpdateCodeSizeAddr = address;
            mUpdateCodeSizeLen = length;
        }
        public virtual void setUpdateCodeContentAddrAndLength(int address, int length)
        {
            mUpdateCodeConfigAddr = address;
            mUpdateCodeConfigLen = length;
        }
        #region         Device Config parameter's address and its length
        /// <summary>
        /// Address/length pairs start at 0 until the setters above are called.
        /// </summary>
        public int mSysCfgPasswordAddr { get; set; }
        public int mSysCfgPasswordLen { get; set; }

        public int mModelNumConfigAddr { get; set; }
        public int mModelNumConfigLen { get; set; }

        public int mSerialNumConfigAddr { get; set; }
        public int mSerialNumConfigLen { get; set; }

        public int mHardwareVerConfigAddr { get; set; }
        public int mHardwareVerConfigLen { get; set; }

        public int mFirmwareVerConfigAddr { get; set; }
        public int mFirmwareVerConfigLen { get; set; }
        #endregion
        #region         Update Code parameters's address and its length
        public int mUpdateCodeSizeAddr { get; set; }
        public int mUpdateCodeSizeLen { get; set; }

        public int mUpdateCodeConfigAddr { get; set; }
        public int mUpdateCodeConfigLen { get; set; }
        #endregion

        #endregion
        /// <summary>
        /// Expected length of the system run-state reply; not set by init.
        /// </summary>
        public int mSystemRunStateLen { get; set; }
        #region ModbusRegister Field Operation
        /// <summary>
        /// Direction register codes, set to 0 and 1 by init.
        /// </summary>
        public int mModbusRegValueDirCW { get; set; }
        public int mModbusRegValueDirCCW { get; set; }
        /// <summary>
        /// Decimal places for speed, flow-rate and run-time display.
        /// </summary>
        public int mSpeedDecimalPlaces { get; set; }
        public int mFlowRateDecimalPlaces { get; set; }
        public int mRunTimeDecimalPlaces { get; set; }

        /// <summary>
        /// Compares the value with its rounded form: 2.000000001 is integer, 2.0001 is not.
        /// </summary>
        public bool isInteger(double value)
        {
            return Math.Abs((value - Math.Round(value))) < BasePump.EPSILON;
        }

        /// <summary>
        /// Looks up a unit name without regard to case and returns its factor and register code; on
        /// a miss it returns false with factor 0 and unitVal 100, which is the base-unit code in
        /// every table here.
        /// </summary>
        protected bool getUnitFactor(string unitStr, ref ModbusUnitConfig[] table, out double factor, out ushort unitVal)
        {
            factor = 0.0f;
            unitVal = SPEED_RPM_DEF;
            int count = table.Count();
            for (int i = 0x00; i < count; i++)
            {
                // string.Compare with ignoreCase true, so "ML" and "ml" match the same row.
                if (string.Compare(unitStr, table[i].unitStr, true) == 0x00)
                {
                    unitVal = table[i].unitVal;
                    factor = table[i].factor;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same name lookup without the unit code; factor 0 on a miss.
        /// </summary>
        protected bool getUnitFactor(string unitStr, ref ModbusUnitConfig[] table, out double factor)
        {
            factor = 0.0f;
            int count = table.Count();
            for (int i = 0x00; i < count; i++)
            {
                if (string.Compare(unitStr, table[i].unitStr, true) == 0x00)
                {
                    factor = table[i].factor;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reverse lookup by register unit code; the codes within one table are distinct, so the
        /// first match is the only one.
        /// </summary>
        protected bool getUnitFactor(ushort regUnit, ref ModbusUnitConfig[] table, out double factor)
        {
            factor = 0.0f;
            int count = table.Count();
            for (int i = 0x00; i < count; i++)
            {
                if (regUnit == table[i].unitVal)
                {
                    factor = table[i].factor;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Turns a value in a named unit into a register value plus unit code. Whole values up to
        /// 9999 are sent in their own unit; other values are rescaled to the coarsest table unit
        /// that gives a four-digit register. Example, flow 16.01 "ml/min": 16010 uL/min, and the
        /// scan gives 0, 0, 1, 16, 160, then 1601 at "10ul/min", so regVal 1601 and regUnit 0x65.
        /// </summary>
        public virtual bool convertValueUnitToRegisterData(double value, string unitStr,
            ref ModbusUnitConfig[] unitConfigTable, out ushort regVal, out ushort regUnit)
        {
            double factor = 0.0f;
            // Pre-set to the truncated value so the integer shortcut can return it directly; it
            // also stays this way when the unit name is unknown.
            regVal = (ushort)value;
            int count = 0x00;
            // regUnit becomes the code of the named unit here, which is what the integer shortcut
            // returns.
            bool isFound = getUnitFactor(unitStr, ref unitConfigTable, out factor, out regUnit);
            if (!isFound)
                return false;
            // Example: 250 "rpm" returns regVal 250 and regUnit 0x64 without rescaling.
            if (isInteger(value) && value <= 9999.0f)
                return true;
            // tempValue is the value in the table's base unit, since factor converts the named
            // unit to it.
            double tempValue = value * factor;
            // Entry 0 has the largest factor, so if the value exceeds 9999 even in that unit it
            // cannot fit; e.g. 10000 l/min fails.
            if ((tempValue / (unitConfigTable[0x00].factor)) > 9999.0f)
            {
                factor = 0.0f;
                return false;
            }
            count = unitConfigTable.Count();
            // Scans from the largest unit to the smallest and stops at the first register value
            // from 1000 to 9999; if none qualifies, the values from the last, smallest-unit row
            // are left in place.
            for (int i = 0x00; i < count; i++)
            {
                // Rounding to six decimals first drops the floating-point noise of the division
                // (16.01 / 0.01 gives 1601.0000000000002), which would otherwise be ceiled to 1602.
                double val = Math.Round(tempValue / (unitConfigTable[i].factor), 6);
                // Rows with factor above 1 round down and the others round up. Example, run time
                // 2.5 "hr": 9000 s gives 2, 25, 150, then 1500 at "0.1min" (factor 6), so 1500 × 6
                // s.
                regVal = (unitConfigTable[i].factor > 1.0) ? (ushort)Math.Floor(val) : (ushort)Math.Ceiling(val);
                regUnit = unitConfigTable[i].unitVal;
                // Stopping at four digits keeps as much precision as a 0–9999 register allows in
                // the coarsest unit that reaches it.
                if (regVal >= 1000 && regVal <= 9999)
                {
                    break;
                }
            }
            return isFound;        //失败时不应返回“真”
        }

        /// <summary>
        /// Turns a register value and unit code into a display value in the largest user unit where
        /// the value is at least 1. Example: regVal 1601 with code 0x65 (factor 10) gives 16010
        /// uL/min; "l/min" gives 0.016, below 1, and "ml/min" gives 16.01, so the result is 16.01
        /// "ml/min".
        /// </summary>
        public virtual bool convertRegisterDataToValueUnit(ushort regVal, ushort regUnit,
            ref ModbusUnitConfig[] unitConfigTable, out double value, out string unitStr)
        {
            value = 0.0f;
            unitStr = "";
            // An empty table returns false with value 0 and empty unitStr.
            if (unitConfigTable.Length == 0x00)
                return false;
            // Pre-selects the base-unit name (code 100) so a zero register or an unknown unit code
            // still yields a unit string.
            foreach (ModbusUnitConfig mu in unitConfigTable)            //进行指定单位Unit = 0x64的处理...
            {
                if (mu.unitVal == SPEED_RPM_DEF)
                {
                    unitStr = mu.unitStr;
                    break;
                }
            }
            // A zero register returns true with value 0 in the base unit, so an unset register is
            // not reported as a failure.
            if (regVal == 0x00)             /* 避免运行前0单位作为初始值将返回false值 */
                return true;
            double factor = 0.0f;
            // If the unit code is not in the table, factor is 0, the loop is skipped, value stays
            // 0 and false is returned.
            bool isFound = getUnitFactor(regUnit, ref unitConfigTable, out factor);
            double tempValue = regVal * factor;
            if (isFound)
            {
                int count = unitConfigTable.Count();
                for (int i = 0; i < count; i++)
                {
                    // Only rows marked userUnit are display candidates; scaled rows such as "10ul"
                    // are skipped.
                    if (!unitConfigTable[i].userUnit) continue;
                    // Truncates, without rounding, to three decimals: 16010 / 1E6 = 0.01601 gives
                    // 0.016.
                    value = (long)(tempValue * 1000 / (unitConfigTable[i].factor)) / 1000.0;
                    unitStr = unitConfigTable[i].unitStr;
                    // Accepts a unit only when the value is at least 1 and converting back matches
                    // within 0.001, so a unit that would drop digits is skipped. When no row
                    // passes, the last user unit tried is kept.
                    if (value >= 1.0 && Math.Abs(tempValue - value * unitConfigTable[i].factor) < 0.001)
                    {
                        break;
                    }
                }
            }
            return isFound;             //失败时不应返回“真”
        }

        /// <summary>
        /// Formats a value with the fewest decimals it needs, capped by maxDecimalPlaces, then
        /// appends the unit after one space.
        /// </summary>
        public string convertValueUnitToString(double value, string unit, int maxDecimalPlaces = MAX_DECIMAL_PLACES_DEF)
        {
            string defFormat;
            // 0, 1 and 2 give that many decimals; any other count, negatives included, gives
            // three.
            switch (maxDecimalPlaces)
            {
                case 0:
                    defFormat = "0";
                    break;
                case 1:
                    defFormat = "0.0";
                    break;
                case 2:
                    defFormat = "0.00";
                    break;
                default:
                    defFormat = "0.000";
                    break;
            }
            string format = defFormat;
            // Finds the smallest number of decimals that represents the value exactly. Example:
            // 2.5 is not whole, but 25 is, so "0.0" is used when maxDecimalPlaces is at least 1,
            // giving "2.5" before the unit. When the cap is lower, defFormat applies.
            if (value == (int)value)
            {
                format = (maxDecimalPlaces >= 0) ? "0" : defFormat;
            }
            else if (value * 10.0 == (int)(value * 10.0))
            {
                format = (maxDecimalPlaces >= 1) ? "0.0" : defFormat;
            }
            else if (value * 100.0 == (int)(value * 100.0))
            {
                format = (maxDecimalPlaces >= 2) ? "0.00" : defFormat;
            }
            // value.ToString uses the current culture, so the decimal separator follows it.
            return string.Format("{0} {1}", value.ToString(format), unit);
        }

        /// <summary>
        /// Volume rows step by a factor of 10 from l down to fl with codes 0x6A down to 0x5B; uL
        /// (0x64) is the base unit. The largest-to-smallest order is required by the conversion
        /// loops.
        /// </summary>
        private ModbusUnitConfig[] volumeModbusUnitConfigTable = new ModbusUnitConfig[]{     //add: factor 2012-7-18
            new ModbusUnitConfig { unitStr = "l", unitVal = 0x6A, userUnit = true, factor = 1E+6},
            new ModbusUnitConfig { unitStr = "100ml", unitVal = 0x69, userUnit = false, factor = 1E+5},
            new ModbusUnitConfig { unitStr = "10ml", unitVal = 0x68, userUnit = false, factor = 1E+4},
            new ModbusUnitConfig { unitStr = "ml", unitVal = 0x67, userUnit = true, factor = 1E+3},
            new ModbusUnitConfig { unitStr = "100ul", unitVal = 0x66, userUnit = false, factor = 1E+2},
            new ModbusUnitConfig { unitStr = "10ul", unitVal = 0x65, userUnit = false, factor = 1E+1},
            new ModbusUnitConfig { unitStr = "ul", unitVal = 0x64, userUnit = true, factor = 1E+0},
            new ModbusUnitConfig { unitStr = "100nl", unitVal = 0x63, userUnit = false, factor = 1E-1},
            new ModbusUnitConfig { unitStr = "10nl", unitVal = 0x62, userUnit = false, factor = 1E-2},
            new ModbusUnitConfig { unitStr = "nl", unitVal = 0x61, userUnit = true, factor = 1E-3},
            new ModbusUnitConfig { unitStr = "100pl", unitVal = 0x60, userUnit = false, factor = 1E-4},
            new ModbusUnitConfig { unitStr = "10pl", unitVal = 0x5F, userUnit = false, factor = 1E-5},
            new ModbusUnitConfig { unitStr = "pl", unitVal = 0x5E, userUnit = true, factor = 1E-6},
            new ModbusUnitConfig { unitStr = "100fl", unitVal = 0x5D, userUnit = false, factor = 1E-7},
            new ModbusUnitConfig { unitStr = "10fl", unitVal = 0x5C, userUnit = false, factor = 1E-8},
            new ModbusUnitConfig { unitStr = "fl", unitVal = 0x5B, userUnit = true, factor = 1E-9}
        };
        /// <summary>
        /// Same layout and codes as the volume table, per minute, with uL/min as the base.
        /// </summary>
        private ModbusUnitConfig[] flowRateModbusUnitConfigTable = new ModbusUnitConfig[]{
            new ModbusUnitConfig { unitStr = "l/min", unitVal = 0x6A, userUnit = true, factor = 1E+6},
            new ModbusUnitConfig { unitStr = "100ml/min", unitVal = 0x69, userUnit = false, factor = 1E+5},
            new ModbusUnitConfig { unitStr = "10ml/min", unitVal = 0x68, userUnit = false, factor = 1E+4},
            new ModbusUnitConfig { unitStr = "ml/min", unitVal = 0x67, userUnit = true, factor = 1E+3},
            new ModbusUnitConfig { unitStr = "100ul/min", unitVal = 0x66, userUnit = false, factor = 1E+2},
            new ModbusUnitConfig { unitStr = "10ul/min", unitVal = 0x65, userUnit = false, factor = 1E+1},
            new ModbusUnitConfig { unitStr = "ul/min", unitVal = 0x64, userUnit = true, factor = 1E+0},
            new ModbusUnitConfig { unitStr = "100nl/min", unitVal = 0x63, userUnit = false, factor = 1E-1},
            new ModbusUnitConfig { unitStr = "10nl/min", unitVal = 0x62, userUnit = false, factor = 1E-2},
            new ModbusUnitConfig { unitStr = "nl/min", unitVal = 0x61, userUnit = true, factor = 1E-3},
            new ModbusUnitConfig { unitStr = "100pl/min", unitVal = 0x60, userUnit = false, factor = 1E-4},
            new ModbusUnitConfig { unitStr = "10pl/min", unitVal = 0x5F, userUnit = false, factor = 1E-5},
            new ModbusUnitConfig { unitStr = "pl/min", unitVal = 0x5E, userUnit = true, factor = 1E-6},
            new ModbusUnitConfig { unitStr = "100fl/min", unitVal = 0x5D, userUnit = false, factor = 1E-7},
            new ModbusUnitConfig { unitStr = "10fl/min", unitVal = 0x5C, userUnit = false, factor = 1E-8},
            new ModbusUnitConfig { unitStr = "fl/min", unitVal = 0x5B, userUnit = true, factor = 1E-9}
        };
        /// <summary>
        /// Base unit is seconds. The "0.1" rows have factors 360 and 6, a tenth of an hour and of a
        /// minute, so run time can be rescaled like the decimal tables.
        /// </summary>
        private ModbusUnitConfig[] runTimeModbusUnitConfigTable = new ModbusUnitConfig[]{
            new ModbusUnitConfig { unitStr = "hr", unitVal = 0x68, userUnit = true, factor = 60*60},
            new ModbusUnitConfig { unitStr = "0.1hr", unitVal = 0x67, userUnit = false, factor = 6*60},
            new ModbusUnitConfig { unitStr = "min", unitVal = 0x66, userUnit = true, factor = 1*60},
            new ModbusUnitConfig { unitStr = "0.1min", unitVal = 0x65, userUnit = false, factor = 6*1},
            new ModbusUnitConfig { unitStr = "sec", unitVal = 0x64, userUnit = true, factor = 1E+0},
            new ModbusUnitConfig { unitStr = "0.1sec", unitVal = 0x63, userUnit = false, factor = 1E-1},
            new ModbusUnitConfig { unitStr = "10ms", unitVal = 0x62, userUnit = false, factor = 1E-2},
            new ModbusUnitConfig { unitStr = "ms", unitVal = 0x61, userUnit = true, factor = 1E-3}
        };
        /// <summary>
        /// Only "rpm" is a user unit, so register values always convert back to rpm for display.
        /// </summary>
        private ModbusUnitConfig[] speedModbusUnitConfigTable = new ModbusUnitConfig[]{
            new ModbusUnitConfig { unitStr = "100rpm", unitVal = 0x66, userUnit = false, factor = 1E+2},
            new ModbusUnitConfig { unitStr = "10rpm", unitVal = 0x65, userUnit = false, factor = 1E+1},
            new ModbusUnitConfig { unitStr = "rpm", unitVal = 0x64, userUnit = true, factor = 1E+0},
            new ModbusUnitConfig { unitStr = "0.1rpm", unitVal = 0x63, userUnit = false, factor = 1E-1},
            new ModbusUnitConfig { unitStr = "10mrpm", unitVal = 0x62, userUnit = false, factor = 1E-2},
            new ModbusUnitConfig { unitStr = "mrpm", unitVal = 0x61, userUnit = false, factor = 1E-3},
            new ModbusUnitConfig { unitStr = "0.1mrpm", unitVal = 0x60, userUnit = false, factor = 1E-4}
        };
        /// <summary>
        /// Base unit is mm (factor 1); "cm" is not a user unit, so lengths display in mm or um.
        /// </summary>
        private ModbusUnitConfig[] lengthModbusUnitConfigTable = new ModbusUnitConfig[]{
            new ModbusUnitConfig { unitStr = "cm", unitVal = 0x65, userUnit = false, factor = 10.0f},
            new ModbusUnitConfig { unitStr = "mm", unitVal = 0x64, userUnit = true, factor = 1.0f},
            new ModbusUnitConfig { unitStr = "100um", unitVal = 0x63, userUnit = false, factor = 0.1},
            new ModbusUnitConfig { unitStr = "10um", unitVal = 0x62, userUnit = false, factor = 0.01},
            new ModbusUnitConfig { unitStr = "um", unitVal = 0x61, userUnit = true, factor = 0.001},
        };
        /// <summary>
        /// Base unit is mm^2; its "um" names are matched as written, since the lookups compare
        /// strings only.
        /// </summary>
        private ModbusUnitConfig[] areaModbusUnitConfigTable = new ModbusUnitConfig[]{
            new ModbusUnitConfig { unitStr = "mm^2", unitVal = 0x64, userUnit = true, factor = 1.0f},
            new ModbusUnitConfig { unitStr = "0.1mm^2", unitVal = 0x63, userUnit = false, factor = 0.1},
            new ModbusUnitConfig { unitStr = "0.01mm^2", unitVal = 0x62, userUnit = false, factor = 0.01},
            new ModbusUnitConfig { unitStr = "1000um", unitVal = 0x61, userUnit = false, factor = 0.001},
            new ModbusUnitConfig { unitStr = "100um", unitVal = 0x60, userUnit = false, factor = 0.0001},
            new ModbusUnitConfig { unitStr = "10um", unitVal = 0x5F, userUnit = false, factor = 0.00001},
            new ModbusUnitConfig { unitStr = "um", unitVal = 0x5E, userUnit = true, factor = 0.000001}
        };
        /// <summary>
        /// Base unit is g/ml; only "g/ml" and "mg/ml" are user units.
        /// </summary>
        private ModbusUnitConfig[] fluidDensityModbusUnitConfigTable = new ModbusUnitConfig[]{
            new ModbusUnitConfig { unitStr = "kg/ml", unitVal = 0x67, userUnit = false, factor = 1E+3},
            new ModbusUnitConfig { unitStr = "100g/ml", unitVal = 0x66, userUnit = false, factor = 1E+2},
            new ModbusUnitConfig { unitStr = "10g/ml", unitVal = 0x65, userUnit = false, factor = 1E+1},
            new ModbusUnitConfig { unitStr = "g/ml", unitVal = 0x64, userUnit = true, factor = 1.0f},
            new ModbusUnitConfig { unitStr = "100mg/ml", unitVal = 0x63, userUnit = false, factor = 0.1},
            new ModbusUnitConfig { unitStr = "10mgl/ml", unitVal = 0x62, userUnit = false, factor = 0.01},
            new ModbusUnitConfig { unitStr = "mg/ml", unitVal = 0x61, userUnit = true, factor = 0.001},
            new ModbusUnitConfig { unitStr = "0.1mg/ml", unitVal = 0x60, userUnit = false, factor = 0.0001}
        };

        #region     Volume Unit---uL,pL,...,L
        /// <summary>
        /// Factor from the unit to uL; false and 0 for an unknown name.
        /// </summary>
        public bool getVolumeUnitFactor(string unitStr, out double factor)
        {
            return getUnitFactor(unitStr, ref volumeModbusUnitConfigTable, out factor);
        }
        public virtual bool convertVolumeValueUnitToRegisterData(double value, string unitStr, out ushort regVal, out ushort regUnit)
        {
            return convertValueUnitToRegisterData(value, unitStr, ref volumeModbusUnitConfigTable, out regVal, out regUnit);
        }
        public virtual bool convertVolumeRegisterDataToValueUnit(ushort regVal, ushort regUnit, out double value, out string unitStr)
        {
            bool ret = convertRegisterDataToValueUnit(regVal, regUnit, ref volumeModbusUnitConfigTable, out value, out unitStr);
            // Maps the table's unit name to its display form through AppSettings after conversion;
            // this happens even when the conversion failed.
            unitStr = AppSettings.getVolumeUnitString(unitStr);
            return ret;
        }

		/// <summary>
		/// Zero registers and failed conversions both produce "0 uL"; the return value tells them
		/// apart, true for zero and false for failure.
		/// </summary>
		public virtual bool convertVolumeRegisterDataToString(ushort regVal, ushort regUnit, out string str)
		{
			str = zeroVolumeDefStr;
			if (regVal == 0x00)
				return true;

			double val = 0.0f;
			string strUnit = "";
			bool ret = convertRegisterDataToValueUnit(regVal, regUnit, ref volumeModbusUnitConfigTable, out val, out strUnit);
			// Formats with up to three decimals using the display unit name.
			str = ret ? convertValueUnitToString(val, AppSettings.getVolumeUnitString(strUnit), MAX_DECIMAL_PLACES_DEF) : zeroVolumeDefStr;
			return ret;
		}

        #endregion

        #region     FlowRate Unit--uL/min, pL/min,...,L/min
        /// <summary>
        /// Flow-rate versions of the volume methods, with uL/min as the base unit.
        /// </summary>
        public bool getFlowRateUnitFactor(string unitStr, out double factor)
        {
            return getUnitFactor(unitStr, ref flowRateModbusUnitConfigTable, out factor);
        }
        public virtual bool convertFlowRateValueUnitToRegisterData(double value, string unitStr, out ushort regVal, out ushort regUnit)
        {
            return convertValueUnitToRegisterData(value, unitStr, ref flowRateModbusUnitConfigTable, out regVal, out regUnit);
        }
        public virtual bool convertFlowRateRegisterDataToValueUnit(ushort regVal, ushort regUnit, out double value, out string unitStr)
        {
            bool ret = convertRegisterDataToValueUnit(regVal, regUnit, ref flowRateModbusUnitConfigTable, out value, out unitStr);
            unitStr = AppSettings.getFlowRateUnitString(unitStr);
            return ret;
        }

		public virtual bool convertFlowRateRegisterDataToString(ushort regVal, ushort regUnit, out string str)
		{
			str = zeroFlowRateDefStr;
			if (regVal == 0x00)
				return true;

			double val = 0.0f;
			string strUnit = "";
			bool ret = convertRegisterDataToValueUnit(regVal, regUnit, ref flowRateModbusUnitConfigTable, out val, out strUnit);
			// Up to three decimals, with the unit name mapped through AppSettings.
			str = ret ? convertValueUnitToString(val, AppSettings.getFlowRateUnitString(strUnit), MAX_DECIMAL_PLACES_DEF) : zeroFlowRateDefStr;
			return ret;
		}

        #endregion

        #region     RunSpeed Unit---rpm,mrpm,...
        /// <summary>
        /// Speed conversions share the same core; display results are always in rpm because it is
        /// the only user unit.
        /// </summary>
        public bool getSpeedUnitFactor(string unitStr, out double factor)
        {
            return getUnitFactor(unitStr, ref speedModbusUnitConfigTable, out factor);
        }
        public virtual bool convertSpeedValueUnitToRegisterData(double value, string unitStr, out ushort regVal, out ushort regUnit)
        {
            return convertValueUnitToRegisterData(value, unitStr, ref speedModbusUnitConfigTable, out regVal, out regUnit);
        }
        public virtual bool convertSpeedRegisterDataToValueUnit(ushort regVal, ushort regUnit, out double value, out string unitStr)
        {
            bool ret = convertRegisterDataToValueUnit(regVal, regUnit, ref speedModbusUnitConfigTable, out value, out unitStr);
            unitStr = AppSettings.getSpeedUnitString(unitStr);
            return ret;
        }

		public virtual bool convertSpeedRegisterDataToString(ushort regVal, ushort regUnit, out string str)
		{
			str = zeroSpeedDefStr;
			if (regVal == 0x00)
				return true;

			double val = 0.0f;
			string strSpeedUnit = "";
			bool ret = convertRegisterDataToValueUnit(regVal, regUnit, ref speedModbusUnitConfigTable, out val, out strSpeedUnit);
            // Truncates, not rounds, to mSpeedDecimalPlaces: 12.349 with two places gives 1234.9,
            // then 1234, then 12.34.
            double factor = Math.Pow(10, mSpeedDecimalPlaces);
            val = (long)(val * factor) / factor;
			// The same decimal count caps the format, so the text cannot show more digits than
			// were kept.
			str = ret ? convertValueUnitToString(val, AppSettings.getSpeedUnitString(strSpeedUnit), mSpeedDecimalPlaces) : zeroSpeedDefStr;
			return ret;
		}

        #endregion

        #region     RunTime Unit---hr, min, s, ms,...
        /// <summary>
        /// Lower-cases the name and maps long forms to table names: "Hour" to "hr", "minute" to
        /// "min", "second" to "sec", "msec" or "millisecond" to "ms". Other names come back only
        /// lower-cased.
        /// </summary>
        public string convertRunTimeUnitStrToIu(string unitStr)
        {
            string iUnitStr = unitStr.ToLower();
            if (string.Compare(iUnitStr, "hour") == 0x00)
            {
                iUnitStr = "hr";
            }
			else if (string.Compare(iUnitStr, "minute") == 0x00)
            {
                iUnitStr = "min";
            }
            else if (string.Compare(iUnitStr, "second") == 0x00)
            {
                iUnitStr = "sec";
            }
			else if ((string.Compare(iUnitStr, "msec") == 0x00) ||
					(string.Compare(iUnitStr, "millisecond") == 0x00))
			{
				iUnitStr = "ms";
			}
            return iUnitStr;
        }

        /// <summary>
        /// Normalises the name first, so "minute" finds the 60-second row.
        /// </summary>
        public bool getRunTimeUnitFactor(string unitStr, out double factor)
        {
            string iUnitStr = convertRunTimeUnitStrToIu(unitStr);
            return getUnitFactor(iUnitStr, ref runTimeModbusUnitConfigTable, out factor);
        }
        /// <summary>
        /// The same normalisation lets callers pass long unit names when building run-time
        /// registers.
        /// </summary>
        public virtual bool convertRunTimeValueUnitToRegisterData(double value, string unitStr, out ushort regVal, out ushort regUnit)
        {
            string iUnitStr = convertRunTimeUnitStrToIu(unitStr);
            return convertValueUnitToRegisterData(value, iUnitStr, ref runTimeModbusUnitConfigTable, out regVal, out regUnit);
        }
        /// <summary>
        /// Unlike the factor and register-building methods, this does not normalise names; it maps
        /// the chosen table name through AppSettings.
        /// </summary>
        public virtual bool convertRunTimeRegisterDataToValueUnit(ushort regVal, ushort regUnit, out double value, out string unitStr)
        {
            bool ret = convertRegisterDataToValueUnit(regVal, regUnit, ref runTimeModbusUnitConfigTable, out value, out unitStr);
            unitStr = AppSettings.getRunTimeUnitString(unitStr);
            return ret;
        }

        /// <summary>
        /// Formats a run-time register as text. Values under hmsFormatLimitIu seconds (default 60)
        /// stay in their unit, e.g. "45 sec". Syrivik values, or any value when forcedHmsFormat is
        /// set, become hours:minutes:seconds.
        /// </summary>
        public virtual bool convertRunTimeRegisterDataToString(ushort regVal, ushort regUnit, out string str,
            bool forcedHmsFormat = false, double hmsFormatLimitIu = 60.0)
        {
            // Returns the "00:00:00" text with true for a zero register and with false when
            // conversion fails.
            str = zeroRunTimeDefStr;
            double valSec = 0.0f;
			if (regVal == 0x00)
				return true;
			double val = 0.0f;
			string strUnit = "";
			bool ret = false;
			// Converts once only to measure the duration in seconds, which picks the format below.
			ret = convertRegisterDataToValueUnit(regVal, regUnit, ref runTimeModbusUnitConfigTable, out val, out strUnit);
            if (ret)
            {
                double factor = 1.0f;
                // strUnit comes from the table, so this lookup only fails if the first conversion
                // did.
                ret = getUnitFactor(strUnit, ref runTimeModbusUnitConfigTable, out factor);
                if (ret)
                {
                    valSec = val * factor;
                }
            }
            if (!ret)                    // 转换时不成功时判断
                return false;
            // Example: regVal 45 with code 0x64 converts to 45 "sec", which is under the 60-second
            // limit, so it is shown as a value with its unit.
            if (!forcedHmsFormat && (valSec < hmsFormatLimitIu))			// 转换时值小于60秒时
            {
                ret = convertRegisterDataToValueUnit(regVal, regUnit, ref runTimeModbusUnitConfigTable, out val, out strUnit);
                str = ret ? convertValueUnitToString(val, AppSettings.getRunTimeUnitString(strUnit), MAX_DECIMAL_PLACES_DEF) : zeroRunTimeDefStr;
                return ret;
            }
            // Example: regVal 90 with code 0x64 becomes 1.5 "min"; that is 90 s, not under 60, so
            // it is split into hours, minutes and seconds below.
            ret = convertRegisterDataToValueUnit(regVal, regUnit, ref runTimeModbusUnitConfigTable, out val, out strUnit);
            if (ret)
            {
                double factor = 1.0f;
                ret = getUnitFactor(strUnit, ref runTimeModbusUnitConfigTable, out factor);
                if (ret)
                {
                    // Back to seconds: 1.5 × 60 = 90.
                    val *= factor;           // 返回到基本单位上;
                    // 90 s gives 0 hours, then 1 minute, then 30 seconds; whole units are removed
                    // at each step so the next division sees only the remainder.
                    int iiii = (int)(val / 3600);
                    val -= iiii * 3600;
                    int ii = (int)(val / 60);
                    val -= ii * 60;
                    int s = (int)val;
                    val -= s;
                    // The fractional second is rounded to milliseconds; the result string shows
                    // only hours, minutes and seconds.
                    int ss = (int)(val * 1E+3 + 0.5);
                    string stri = AppSettings.timeValueFormat(iiii, false);
                    string strii = AppSettings.timeValueFormat(ii, false);
                    string strs = AppSettings.timeValueFormat(s, false);
                    string strss = AppSettings.timeValueFormat(ss, true);
                    // Each part is formatted by AppSettings.timeValueFormat before being joined
                    // with colons.
                    str = string.Format("{0}:{1}:{2}", stri, strii, strs);
                }
            }
            return ret;
        }
        #endregion

        #region     Length Unit
        /// <summary>
        /// Length versions with mm as the base unit.
        /// </summary>
        public bool getLengthUnitFactor(string unitStr, out double factor)
        {
            return getUnitFactor(unitStr, ref lengthModbusUnitConfigTable, out factor);
        }
        public virtual bool convertLengthValueUnitToRegisterData(double value, string unitStr, 
	        out ushort regVal, out ushort regUnit)
        {
            return convertValueUnitToRegisterData(value, unitStr, ref lengthModbusUnitConfigTable, out regVal, out regUnit);
        }
        public virtual bool convertLengthRegisterDataToValueUnit(ushort regVal, ushort regUnit, 
            out double value, out string unitStr)
        {
            bool ret = convertRegisterDataToValueUnit(regVal, regUnit, ref lengthModbusUnitConfigTable, out value, out unitStr);
            // Display name mapped through AppSettings, as for volume and flow rate.
            unitStr = AppSettings.getLengthUnitString(unitStr);
            return ret;
        }

		public virtual bool convertLengthRegisterDataToString(ushort regVal, ushort regUnit, out string str)
		{
			str = zeroLengthDefStr;
			if (regVal == 0x00)
				return true;

			double val = 0.0f;
			string strUnit = "";
			bool ret = convertRegisterDataToValueUnit(regVal, regUnit, ref lengthModbusUnitConfigTable, out val, out strUnit);
			// Zero or failure gives "0 mm".
			str = ret ? convertValueUnitToString(val, AppSettings.getLengthUnitString(strUnit), MAX_DECIMAL_PLACES_DEF) : zeroLengthDefStr;
			return ret;
		}

        #endregion

        #region     Area Unit
        /// <summary>
        /// Area versions with mm^2 as the base unit.
        /// </summary>
        public bool getAreaUnitFactor(string unitStr, out double factor)
        {
            return getUnitFactor(unitStr, ref areaModbusUnitConfigTable, out factor);
        }
        public virtual bool convertAreaValueUnitToRegisterData(double value, string unitStr, out ushort regVal, out ushort regUnit)
        {
            return convertValueUnitToRegisterData(value, unitStr, ref areaModbusUnitConfigTable, out regVal, out regUnit);
        }
        public virtual bool convertAreaRegisterDataToValueUnit(ushort regVal, ushort regUnit, out double value, out string unitStr)
        {
            // No AppSettings mapping here, so the raw table name is returned.
            bool ret = convertRegisterDataToValueUnit(regVal, regUnit, ref areaModbusUnitConfigTable, out value, out unitStr);
            return ret;
        }

		public virtual bool convertAreaRegisterDataToString(ushort regVal, ushort regUnit, out string str)
		{
			str = zeroAreaDefStr;
			if (regVal == 0x00)
				return true;

			double val = 0.0f;
			string strUnit = "";
			bool ret = convertRegisterDataToValueUnit(regVal, regUnit, ref areaModbusUnitConfigTable, out val, out strUnit);
			// Formats with the raw table unit name; zero or failure gives "0 mm^2".
			str = ret ? convertValueUnitToString(val, strUnit, MAX_DECIMAL_PLACES_DEF) : zeroAreaDefStr;
			return ret;
		}

        #endregion

        #region     Density Unit
        /// <summary>
        /// Density versions with g/ml as the base unit.
        /// </summary>
        public bool getDensityUnitFactor(string unitStr, out double factor)
        {
            return getUnitFactor(unitStr, ref fluidDensityModbusUnitConfigTable, out factor);
        }
        public virtual bool convertDensityValueUnitToRegisterData(double value, string unitStr, out ushort regVal, out ushort regUnit)
        {
            return convertValueUnitToRegisterData(value, unitStr, ref fluidDensityModbusUnitConfigTable, out regVal, out regUnit);
        }
        /// <summary>
        /// Like area, the unit name is not mapped through AppSettings.
        /// </summary>
        public virtual bool convertFluidDensityRegisterDataToValueUnit(ushort regVal, ushort regUnit, out double value, out string unitStr)
        {
            bool ret = convertRegisterDataToValueUnit(regVal, regUnit, ref fluidDensityModbusUnitConfigTable, out value, out unitStr);
            return ret;
        }

		public virtual bool convertFluidDensityRegisterDataToString(ushort regVal, ushort regUnit, out string str)
		{
			str = zeroDensityDefStr;
			if (regVal == 0x00)
				return true;

			double val = 0.0f;
			string strUnit = "";
			bool ret = convertRegisterDataToValueUnit(regVal, regUnit, ref fluidDensityModbusUnitConfigTable, out val, out strUnit);
			// Zero or failure gives "0 g/mL"; successful results use the lower-case table name.
			str = ret ? convertValueUnitToString(val, strUnit, MAX_DECIMAL_PLACES_DEF) : zeroDensityDefStr;
			return ret;
		}

        #endregion

        #region     System configuration
        /// <summary>
        /// System configuration commands follow a set/read/parse pattern; the base builders return
        /// null and the parsers return false.
        /// </summary>
        public virtual byte[] setPoweronRunStateRecoveryConfigCommand(int deviceAddress, bool recovery)
        {
            return null;
        }

        public virtual byte[] readPoweronRunStateRecoveryConfigCommand(int deviceAddress)
        {
            return null;
        }

        /// <summary>
        /// Two parse overloads: one returns the value through ref, the other takes only the reply
        /// and is left for subclasses to decide where the result goes.
        /// </summary>
        public virtual bool parsePoweronRunStateRecoveryConfig(List<byte> replyList, ref bool recovery)
        {
            return false;
        }

        public virtual bool parsePoweronRunStateRecoveryConfig(List<byte> replyList)
        {
            return false;
        }

        public virtual byte[] setRunParameterStorageConfigCommand(int deviceAddress, bool save)
        {
            return null;
        }

        public virtual byte[] readRunParameterStorageConfigCommand(int deviceAddress)
        {
            return null;
        }

        public virtual bool parseRunParameterStorageConfig(List<byte> replyList, ref bool save)
        {
            return false;
        }

        public virtual bool parseRunParameterStorageConfig(List<byte> replyList)
        {
            return false;
        }

        /// <summary>
        /// mode, enable and poweronActive match the fields of ExternalStartStopConfig.
        /// </summary>
        public virtual byte[] setExternalStartStopSignalConfigCommand(int deviceAddress, int mode, int enable, int poweronActive)
        {
            return null;
        }

        public virtual byte[] readExternalStartStopSignalConfigCommand(int deviceAddress)
        {
            return null;
        }

        /// <summary>
        /// ref parameters are left unchanged here, so callers keep their prior values on false.
        /// </summary>
        public virtual bool parseExternalStartStopSignalConfig(List<byte> replyList, ref int mode, ref int enable, ref int poweronActive)
        {
            return false;
        }

        public virtual bool parseExternalStartStopSignalConfig(List<byte> replyList)
        {
            return false;
        }

        public virtual byte[] setExternalRunDirectionSignalConfigCommand(int deviceAddress, int mode)
        {
            return null;
        }

        public virtual byte[] readExternalRunDirectionSignalConfigCommand(int deviceAddress)
        {
            return null;
        }

        public virtual bool parseExternalRunDirectionSignalConfig(List<byte> replyList, ref int mode)
        {
            return false;
        }

        public virtual bool parseExternalRunDirectionSignalConfig(List<byte> replyList)
        {
            return false;
        }

        public virtual byte[] readExternalControlSignalConfigCommand(int deviceAddress)
        {
            return null;
        }

        /// <summary>
        /// One combined read covering both the start/stop and the direction signal settings.
        /// </summary>
        public virtual bool parseExternalControlSignalConfig(List<byte> replyList,
            ref int startStopmode, ref int startStopEnable, ref int startStopPoweronActive, ref int runDirMode)
        {
            return false;
        }

        public virtual byte[] setWorkingCurrentPercentageConfigCommand(int deviceAddress, int currentPercentage)
        {
            return null;
        }

        public virtual byte[] readWorkingCurrentPercentageConfigCommand(int deviceAddress)
        {
            return null;
        }

        public virtual bool parseWorkingCurrentPercentageConfig(List<byte> replyList, ref int currentPercentage)
        {
            return false;
        }

        public virtual bool parseWorkingCurrentPercentageConfig(List<byte> replyList)
        {
            return false;
        }

        /// <summary>
        /// Limits are doubles, matching ParameterLimit's lowerLimit and upperLimit.
        /// </summary>
        public virtual byte[] setExternalControlMaxSpeedRangeCommand(int deviceAddress, double lowerLimit, double upperLimit)
        {
            return null;
        }

        public virtual byte[] readExternalControlMaxSpeedRangeCommand(int deviceAddress)
        {
            return null;
        }

        public virtual bool parseExternalControlMaxSpeedRange(List<byte> replyList,
            ref double lowerLimit, ref double upperLimit)
        {
            return false;
        }

        /// <summary>
        /// One setter for each external input range, matching the four input-range ParameterLimit
        /// fields of ExternalControlParam.
        /// </summary>
        public virtual byte[] setExternalVin0to5VRangeCommand(int deviceAddress, double lowerLimit, double upperLimit)
        {
            return null;
        }

        public virtual byte[] setExternalVin0to10VRangeCommand(int deviceAddress, double lowerLimit, double upperLimit)
        {
            return null;
        }

        public virtual byte[] setExternalIin4to20mARangeCommand(int deviceAddress, double lowerLimit, double upperLimit)
        {
            return null;
        }

        public virtual byte[] setExternalFin0to10KHzRangeCommand(int deviceAddress, double lowerLimit, double upperLimit)
        {
            return null;
        }

        public virtual byte[] readExternalInputCalibrationParameterCommand(int deviceAddress)
        {
            return null;
        }

        /// <summary>
        /// Overloads that take a SystemConfiguration by ref let a subclass fill the caller's struct
        /// directly.
        /// </summary>
        public virtual bool parseExternalInputCalibrationParameter(List<byte> replyList, ref SystemConfiguration systemConfig)
        {
            return false;
        }

        public virtual bool parseExternalInputCalibrationParameter(List<byte> replyList)
        {
            return false;
        }

        public virtual byte[] setSpeedProfileAccelRateCommand(int deviceAddress, int val)
        {
            return null;
        }

        public virtual byte[] setSpeedProfileDecelRateCommand(int deviceAddress, int val)
        {
            return null;
        }

        public virtual byte[] setSpeedProfileStartSpeedCommand(int deviceAddress, int val)
        {
            return null;
        }

        public virtual byte[] setSpeedProfileEndSpeedCommand(int deviceAddress, int val)
        {
            return null;
        }

        public virtual byte[] readSpeedProfileCommand(int deviceAddress)
        {
            return null;
        }

        /// <summary>
        /// Speed profile parse overloads follow the same ref and no-argument pattern; both return
        /// false here.
        /// </summary>
        public virtual bool parseSpeedProfile(List<byte> replyList, ref SystemConfiguration systemConfig)
        {
            return false;
        }

        public virtual bool parseSpeedProfile(List<byte> replyList)
        {
            return false;
        }

        #endregion
        #endregion
    }
}
