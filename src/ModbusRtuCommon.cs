using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorsaZa
{
    /// <summary>
    /// ModbusRTU standard communication protocol pump implementation.
    /// Uses CRC16 checksum and Modbus RTU frame format.
    /// </summary>
    internal class ModbusRtuCommon : ModbusProtocolPump
    {
        /// <summary>
        /// Singleton instance using double-checked locking pattern.
        /// </summary>
        private static ModbusRtuCommon _instance = null;
        private static readonly Object lockedValue = new Object();

        /// <summary>Base string for run parameter set (empty for Modbus devices).</summary>
        private const string _runParamSetCmd = "";

        /// <summary>Test command prompt list for ModbusRTU protocol.</summary>
        string[] testCmdList = {
                "Step; Type:ConstFlowRate, Mode:Clockwise, ConstTimeValue:3, ConstTimeUnit:second",
            };

        #region Const members
        /// <summary>Constant rate base address in holding register (uint16, rate unit: 0.1ml/s).</summary>
        public const int CONST_RATE_BASE_ADDR = 320;
        /// <summary>Flow rate register offset (CONST_RATE_BASE_ADDR + 12).</summary>
        public const int FLOWRATE_REG_OFFSET = 12;
        /// <summary>System enable register address.</summary>
        public const int SYSTEM_ENABLE_REG = 0;
        /// <summary>System start/stop control register address.</summary>
        public const int SYSTEM_START_STOP_CONTROL_REG = 1;
        /// <summary>System method start/stop register address.</summary>
        public const int SYSTEM_METHOD_START_STOP_REG = 96;
        #endregion

        /// <summary>
        /// Constructs ModbusRtuCommon with 115200 baud rate.
        /// </summary>
        public ModbusRtuCommon() : base()
        {
            mPumpTypeId = PumpTypeID.ModbusRtu;
            mCommBaudrate = 115200;
            mCommParity = System.IO.Ports.Parity.None;
            // Firmware update and device configuration are turned on for this class, and so for
            // every subclass that keeps these values.
            mFirmwareUpdateEnable = true;
            mDeviceConfigEnable = true;
            mHmiModelType = BasePump.HmiModelType.AsciiOption;
            mHmiModelOptions = new List<string> { };
            mHmiModelSetEnable = false;
            mPumpTypeStr = "ModbusRtu";
            mSpeedMaxRpm = 100;
            mRunParamSetCmd = _runParamSetCmd;
            mInformation = "MODBUS RTU COMM.";
            // Run-state payload length for the plain Modbus device; subclasses with a larger
            // status block override it.
            mSystemRunStateLen = 2;
        }

        /// <summary>
        /// Gets the singleton instance of ModbusRtuCommon pump.
        /// Thread-safe lazy initialization with double-checked locking.
        /// </summary>
        /// <returns>ModbusRtuCommon instance.</returns>
        public static ModbusRtuCommon instance()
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
                        _instance = new ModbusRtuCommon();
                    }
                }
            }
            return _instance;
        }

        public override string[] getTestCmdList()
        {           return testCmdList;        }

        /// <summary>
        /// Validates CRC16-Modbus checksum of Modbus RTU response frame.
        /// Used to verify frame integrity after receiving response from device.
        /// </summary>
        /// <param name="replyList">Response byte list to verify.</param>
        /// <returns>True if CRC check passes (checksum bytes are 0), false otherwise.</returns>
        public bool isCrc16CheckValid(List<byte> replyList)
        {
            byte[] byteArry = replyList.ToArray();
            int dataLen = replyList.Count;

            // The CRC is run over the whole reply, including its two trailing CRC bytes. An intact
            // frame then yields zero in both bytes, so no slicing is needed.
            byte[] checksum = Checksum.GetCrc16(byteArry, true);

            return (checksum[0] == 0) && (checksum[1] == 0);
        }

        /// <summary>
        /// Read status command
        /// </summary>
        /// <param name="address">Device address</param>
        /// <returns>Modbus frame</returns>
        override public byte[] statusReadCommand(int address)
        {
            // Request frame: address, function code, 2-byte register, 2-byte value or count. The
            // CRC is appended afterwards, giving 8 bytes on the wire.
            int len = (1 + 1 + 2 + 2);

            byte[] cmd = new byte[len];

            mDeviceAddress = address;
            // The receiver waits for this many bytes after this request. The figure must be kept
            // in step with the register count in bytes 4-5.
            mRxdDataLength = 19;

            cmd[0] = (byte)address;
            // Function 0x03 reads holding registers; bytes 2-5 ask for 10 registers starting at
            // register 0.
            cmd[1] = (byte)0x3;
            cmd[2] = (byte)0x0;
            cmd[3] = (byte)0x0;
            cmd[4] = (byte)0x0;
            cmd[5] = (byte)0xa;

            return Checksum.GetCrc16Full(cmd, true);
        }
        /// <summary>
        /// Start run
        /// </summary>
        /// <param name="address">Device address</param>
        /// <param name="cw">Direction flag (Non-ModbusRTU devices usage, not support in ModbusRTU device,ON:CW,OFF:CCW)</param>
        /// <returns>Modbus frame</returns>
        override public byte[] startRunCommand(int address, bool cw)
        {
            int len = (1 + 1 + 2 + 2);

            byte[] cmd = new byte[len];

            mDeviceAddress = address;
            // A short reply length is expected for a single-register write.
            mRxdDataLength = 2;

            cmd[0] = (byte)address;
            // Function 0x06 writes a single register: register 0 gets 0x0053 here, and
            // stopRunCommand writes 0x0042 to the same register.
            cmd[1] = (byte)0x06;
            // The direction flag is not encoded anywhere in this frame.
            cmd[2] = (byte)0x0;
            cmd[3] = (byte)0x0;
            cmd[4] = (byte)0x0;
            cmd[5] = (byte)0x53;

            return Checksum.GetCrc16Full(cmd, true);
        }

        /// <summary>
        /// Stop running
        /// </summary>
        /// <param name="address">Device address</param>
        /// <returns>Modbus frame</returns>
        override public byte[] stopRunCommand(int address)
        {
            int len = (1 + 1 + 2 + 2);

            byte[] cmd = new byte[len];

            mDeviceAddress = address;
            mRxdDataLength = 2;

            cmd[0] = (byte)address;
            cmd[1] = (byte)0x06;
            cmd[2] = (byte)0x0;
            cmd[3] = (byte)0x0;
            cmd[4] = (byte)0x0;
            cmd[5] = (byte)0x42;

            return Checksum.GetCrc16Full(cmd, true);
        }

        /// <summary>
        /// Read run parameters
        /// </summary>
        /// <param name="address">Device address</param>
        /// <returns>Modbus frame</returns>
        override public byte[] runParamReadCommand(int address)
        {
            return base.runParamReadCommand(address);
        }

        /// <summary>
        /// Set run parameters (not supported, always returns null)
        /// </summary>
        /// <param name="address">Device address</param>
        /// <param name="cw">Direction flag (ON:CW,OFF:CCW)</param>
        /// <param name="rate">Constant rate flow rate [ml/s]</param>
        /// <param name="volume">Volume for cup work mode, the peristaltic pump will stop when transferred volume reached</param>
        /// <param name="start">Start running immediately start after command process finished</param>
        /// <returns>Modbus frame</returns>
        override public byte[] runParamSetCommand(int address, bool cw, double rate, double volume, bool start)
        {
            // Callers must treat null as "not supported" and send nothing.
            return null;
        }

        /// <summary>
        /// Start or stop control
        /// </summary>
        /// <param name="address">Device address</param>
        /// <param name="start">true: Start, false: Stop</param>
        /// <returns>Modbus frame</returns>
        override public byte[] startStopControlCommand(int address, bool start)
        {
            // Register 1 is SYSTEM_START_STOP_CONTROL_REG; 1 starts and 0 stops.
            return writeModbusSingleRegisterCommand(address, 1, start ? 1 : 0);
        }
    }
}
