/*
 * Builds Modbus RTU request frames for a pump controller and decodes the replies. Frame builders
 * store the target device and an expected reply length in inherited fields. They then write the
 * slave address, the function code (3, 6 or 16), a big-endian register address and the payload
 * into a byte array, which Checksum.GetCrc16Full finishes with a CRC. In group mode the slave byte
 * is the shared group address, and parseRegisterAddressBytes folds the device number into the
 * register address instead. The model, serial, version and firmware-update commands use register
 * addresses and lengths stored by the setter region. The parsers turn reply bytes back into
 * numbers and strings, and isReplyMessageValid checks the trailing CRC.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

namespace TorsaZa
{
    /// <summary>
    /// Stateful protocol object on top of BasePump. The address mode, the configured register
    /// addresses and the fields written by each builder carry over into the frames and parses that
    /// follow, so call order on one instance matters.
    /// </summary>
    public class ModbusProtocolPump : BasePump
    {
        #region ConstValDefine
        /// <summary>
        /// 3. modbus-sf protocol value definition
        /// </summary>
        public const Int32 MODEL_NUMS = 3;

        /// <summary>
        /// 3. define the bytes in command frame
        /// </summary>
        public const Int32 FRAME_HDR_LEN = 1;
        /// <summary>
        /// FRAME_HDR_LEN, DEV_ADDR_LEN and PDU_DATA_LEN add up to the 3 leading bytes that
        /// parseDeviceConfig strips from a read reply before the register data.
        /// </summary>
        public const Int32 DEV_ADDR_LEN = 1;
        public const Int32 PDU_DATA_LEN = 1;
        public const Int32 CMD_STR_ID_LEN = 2;
        public const Int32 CHECKSUM_LEN = 1;
        /// <summary>
        /// Six bytes: slave address, function code, two register-address bytes and two value bytes.
        /// A read request has the same shape, with a register count in place of the value, so the
        /// read builders size their buffer with this constant too.
        /// </summary>
        public const Int32 WRITE_SINGLE_EXTRA_BYTES = 6;
        /// <summary>
        /// Seven bytes: the six above, with a register count in place of the value, plus the
        /// one-byte data length of function 16. The register payload is added on top of this.
        /// </summary>
        public const Int32 WRITE_MULTI_EXTRA_BYTES = 7;

        /// <summary>
        /// 3. define the modbus-rtu function code
        /// </summary>
        public const Int32 READ_REGISTER = 3;                // read discrete inputs from one to 125
        public const Int32 WRITE_SINGLE_REGISTER = 6;        // write a single register.
        /// <summary>
        /// writeMultipleRegisterCommand accepts at most 100 values.
        /// </summary>
        public const Int32 WRITE_MULTI_REGISTERS = 16;       // write 2 to 120 registers in one frame
        /// <summary>
        /// 3. define the max register byte
        /// </summary>
        public const Int32 REG_READ_CMD_HEADER_LEN = 3;
        /// <summary>
        /// Two CRC bytes. The builders also multiply by it as the two bytes each register takes
        /// when sizing payloads, e.g. 7 + 2 × 3 = 13 bytes for three registers.
        /// </summary>
        public const Int32 REG_CRC16_LEN = 2; 

        /// <summary>
        /// 3. define the base register address
        /// </summary>
        public const Int32 BROADCASTING_REG_BASE_ADDR = 0X0000;
        /// <summary>
        /// Start of the per-device register window in group mode; parseRegisterAddressBytes adds
        /// 0x400 for each device number above 1.
        /// </summary>
        public const Int32 CHANNEL_1_REG_BASE_ADDR = 0X2000;

        /// <summary>
        /// 3.3 system register
        /// </summary>
        public const Int32 SYSTEM_RUN_SPEED_REG = 0;
        /// <summary>
        /// Resolves to register 2, the run/stop word that setRunStopCommand writes with 0 or 1.
        /// </summary>
        public const Int32 SYSTEM_RUN_CONTROL_REG = SYSTEM_RUN_SPEED_REG + 2;
        /// <summary>
        /// Written with 1 by setDeviceCommunicationEnable and with 0 by
        /// setDeviceCommunicationDisable.
        /// </summary>
        public const Int32 SERIAL_COMM_ENABLE_REG = 0X20;
        /// <summary>
        /// factoryResetCommand writes FACTORY_RESET_ENABLE_VALUE (1) here as a single-register
        /// write.
        /// </summary>
        public const Int32 FACTORY_RESET_REG = 0X09;
        public const Int32 FACTORY_RESET_ENABLE_VALUE = 0X01;
        // 3.3.1 debug register
        public const Int32 SYSTEM_ENCODER_AD_TEST_REG = 0XE0;
        public const Int32 SYSTEM_MOTOR_ENCODER_TEST_REG = 0XE1;
        /// <summary>
        /// setLedTestCommand writes its action value here.
        /// </summary>
        public const Int32 SYSTEM_LED_TEST_REG = 0XE2;
        public const Int32 SYSTEM_EXT_OUTPUT_TEST_REG = 0XE3;
        public const Int32 SYSTEM_EXT_INPUT_TEST_REG = 0XE4;
        public const Int32 SYSTEM_ADDR_CODEC_TEST_REG = 0XE5;
        public const Int32 SYSTEM_FAN_TEST_REG = 0XE6;
        /// <summary>
        /// setBeeperTestCommand writes 1 for on and 0 for off.
        /// </summary>
        public const Int32 SYSTEM_BEEPER_TEST_REG = 0XE7;
        /// <summary>
        /// Written by setAutoTestCommand and read back as one register by
        /// readAutoTestResultCommand.
        /// </summary>
        public const Int32 SYSTEM_AUTO_TEST_REG = 0XE8;
        /// <summary>
        /// Same address as ANALOG_SIGNAL_INPUT_1_REG. Together with MOTOR_ENCODER_SIZE it spans two
        /// registers, which parseMotorEncoderValue joins into one 32-bit count.
        /// </summary>
        public const Int32 MOTOR_ENCODER_REG = 0XE9;
        public const Int32 MOTOR_ENCODER_SIZE = 0X2;
        
        public const Int32 SYSTEM_DEBUG_REG_BASE = 0XE0;
        /// <summary>
        /// These two names repeat the addresses of the external output and input test registers
        /// above, so either name reaches the same register.
        /// </summary>
        public const Int32 DIGITAL_SIGNAL_OUTPUT_REG = 0XE3;
        public const Int32 DIGITAL_SIGNAL_INPUT_REG = 0XE4;
        // 3.3.2 signal values
        public const Int32 ANALOG_SIGNAL_INPUT_1_REG = 0XE9;
        public const Int32 ANALOG_SIGNAL_INPUT_2_REG = 0XEA;
        /// <summary>
        /// Read as one register by readFrequencyInputCommand.
        /// </summary>
        public const Int32 FREGENCY_SIGNAL_INPUT_REG = 0XEB;
        public const Int32 CURRENT_LOOP_SIGNAL_INPUT_REG = 0XEC;
        // 3.3.3 system run state register
        public const Int32 SYSTEM_STATE_REG_BASE = 0X100;
        /// <summary>
        /// The error code and run state sit next to each other, so readSystemStateCommand with size
        /// 2 gets both, and the state parsers take them from the first four data bytes.
        /// </summary>
        public const Int32 SYSTEM_ERROR_CODE_REG = 0X100;
        public const Int32 SYSTEM_RUN_STATE_REG = 0X101;

        // 3.4 system configuration register
        public const Int32 DEVICE_CONFIG_PASSWORD_REG = 0X011F;
        /// <summary>
        /// One register. setSysCfgPasswordAddrAndLength also accepts a length of 2.
        /// </summary>
        public const Int32 DEVICE_CONFIG_PASSWORD_LEN = 0X0001;
        public const Int32 DEVICE_CONFIG_REG = 0X0120;
        /// <summary>
        /// 28 registers, 0x120 through 0x13B: 8 for the model, 12 for the serial number, 4 for the
        /// hardware version and 4 for the firmware version, back to back. parseDeviceConfig relies
        /// on this layout when it slices a single reply.
        /// </summary>
        public const Int32 DEVICE_CONFIG_LEN = 0X001C;

        /// <summary>
        /// 3.4.1 model number
        /// </summary>
        public const Int32 DEVICE_MODEL_NUM_REG = 0X0120;
        /// <summary>
        /// Counted in registers, so the model text takes 16 bytes.
        /// </summary>
        public const Int32 DEVICE_MODEL_NUM_LEN = 8;
        /// <summary>
        /// 3.4.2 device serial number
        /// </summary>
        public const Int32 DEVICE_SERILAL_NUM_REG = 0X0128;
        /// <summary>
        /// 12 registers, 24 bytes of serial text.
        /// </summary>
        public const Int32 DEVICE_SERILAL_NUM_LEN = 0X0C;
        /// <summary>
        /// 3.4.3 device hardware version
        /// </summary>
        public const Int32 DEVICE_HARDWARE_VER_REG = 0X0134;
        public const Int32 DEVICE_HARDWARE_VER_LEN = 0X0004;
        /// <summary>
        /// 3.4.4 device firmware version
        /// </summary>
        public const Int32 DEVICE_FIRMWARE_VER_REG = 0X0138;
        public const Int32 DEVICE_FIRMWARE_VER_LEN = 0X0004;

        /// <summary>
        /// 3.4.5 system log register
        /// </summary>
        public const Int32 SYSTEM_LOG_READ_LOG_REG = 0X0140;
        /// <summary>
        /// 60 registers per log read, i.e. 120 bytes of log text.
        /// </summary>
        public const Int32 SYSTEM_LOG_READ_LOG_LEN = 0X003C;
        /// <summary>
        /// jumpToPreviousLog and jumpToNextLog write an item count into these two registers.
        /// </summary>
        public const Int32 SYSTEM_LOG_GOTO_PREV_REG = 0X017C;
        public const Int32 SYSTEM_LOG_GOTO_PREV_LEN = 0X0001;
        public const Int32 SYSTEM_LOG_GOTO_NEXT_REG = 0X017D;
        public const Int32 SYSTEM_LOG_GOTO_NEXT_LEN = 0X0001;
        /// <summary>
        /// resetSystemLogEntry writes 1 here, and readSystemLogTotalEntries reads this same
        /// register.
        /// </summary>
        public const Int32 SYSTEM_LOG_RESET_ENTRY_REG = 0X017E;
        public const Int32 SYSTEM_LOG_RESET_ENTRY_LEN = 0X0001;
        public const Int32 SYSTEM_LOG_READ_STATE_REG = 0X017F;
        public const Int32 SYSTEM_LOG_READ_STATE_LEN = 0X0001;

        /// <summary>
        /// 3.5 firmware update register
        /// </summary>
        public const Int32 FW_UPDATE_PARAM_START_REG = 0X02FB;
        /// <summary>
        /// Three registers from 0x2FB cover the backup size, backup time and flash erase registers,
        /// which getFirmwareUpdateSectionParameter reads in one request.
        /// </summary>
        public const Int32 FW_UPDATE_PARAM_REG_LEN = 0X0003;
        public const Int32 FW_UPDATE_BKUP_SIZE_REG = 0X02FB;
        public const Int32 FW_UPDATE_BKUP_TIME_REG = 0X02FC;
        /// <summary>
        /// flashEraseCommand writes the erase size here, and getFlashEraseStatus reads it back as
        /// one register.
        /// </summary>
        public const Int32 FW_UPDATE_FLASH_ERASE_REG = 0X02FD;
        /// <summary>
        /// Default code-size address. The length spans two registers (4 bytes), filled by
        /// setFirmwareSizeCommand.
        /// </summary>
        public const Int32 FW_UPDATE_LENGTH_REG = 0X02FE;
        public const Int32 FW_UPDATE_LENGTH_LEN = 2;
        /// <summary>
        /// Default start of the firmware data window. Its default length is 120 registers, and
        /// firmwareUpdateStartCommand also writes to its first register.
        /// </summary>
        public const Int32 FW_UPDATE_CTRL_REG = 0X0300;
        public const Int32 FW_UPDATE_CTRL_LEN = 120;
        public const Int32 FW_UPDATE_START_VALUE = 0X01;

        /// <summary>
        /// 3.5 system time
        /// </summary>
        public const Int32 DATE_TIME_REG_BASE = 0x0220;
        /// <summary>
        /// Six registers, year through second. The weekday register at 0x226 lies outside a
        /// standard read.
        /// </summary>
        public const Int32 DATE_TIME_REG_STD_LEN = 0X0006;
        public const Int32 DATE_TIME_YEAR_REG = 0X0220;
        public const Int32 DATE_TIME_MONTH_REG = 0X0221;
        public const Int32 DATE_TIME_DAY_REG = 0X0222;
        public const Int32 DATE_TIME_HOUR_REG = 0X0223;
        public const Int32 DATE_TIME_MINUTE_REG = 0X0224;
        public const Int32 DATE_TIME_SECOND_REG = 0X0225;
        public const Int32 DATE_TIME_WEEKDAY_REG = 0X0226;

        #endregion
 
        /// <summary>
        /// Flag used to control group or connection address.
        /// </summary>
        protected bool groupAddrMode = false;

        /// <summary>
        /// Picks the byte order only for parseRegisterDataToBytes and appendRegisterDataToFrame.
        /// The command builders in this class write their values high byte first whatever this is
        /// set to.
        /// </summary>
        public bool highByteFirst = true;

        /// <summary>
        /// Constructor
        /// </summary>
        public ModbusProtocolPump()
        {
            // Turns on the inherited firmware-update and device-config support and selects the
            // Modbus protocol.
            mFirmwareUpdateEnable = true;
            mDeviceConfigEnable = true;
            mCommProtocol = CommProtocol.Modbus;
            // Group and device addresses both start at 1. mGroupAddress is the slave byte of every
            // frame built here while group mode is on.
            mGroupAddress = 0x01;	// GX-374P ID=0x01
            mDeviceAddress = 0x01;
            // 24 characters, matching the 24 bytes of the default 12-register serial field.
            mSerialNumberMaxLen = 24;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="replyList"></param>
        /// <param name="registerIndex"></param>
        /// <returns></returns>
        public virtual int getRegisterValue(List<byte> replyList, int registerIndex)
        {
            // Needs two bytes per register up to the one asked for. Index 2 needs at least 6 bytes
            // and reads bytes 4 and 5; a shorter list gives 0, which looks the same as a real
            // zero.
            if (replyList.Count < (2 * (registerIndex + 1)))
                return 0;

            // Index 0 is the first byte of the list, so the list must start at the register data;
            // passing a full reply frame would put the header into register 0.
            int idx = 2 * registerIndex;
            // Big-endian: bytes 0x01, 0xF4 give 500.
            return replyList[idx] * 0X100 + replyList[idx + 1];
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="addrMode"></param>
        public override void setCommAddressMode(string addrMode)
        {
            // Trimmed and lower-cased first, so " Group" also turns group mode on. Any other text,
            // including an empty string, turns it off, and a null mode throws on Trim.
            String addrModeStr = addrMode.Trim().ToLower();
            mDeviceAddrMode = addrModeStr;
            groupAddrMode = string.Compare(addrModeStr, "group") == 0;
        }


        #region ConfigAddressSettings
        /// <summary>
        /// set the password register address and length, invalid values fall back to defaults
        /// </summary>
        /// <param name="address"></param>
        /// <param name="length"></param>
        public override void setSysCfgPasswordAddrAndLength(int address, int length)
        {
            // Addresses 1 through 0xFFFE are kept as given. 0, negative values and 0xFFFF fall
            // back to 0x011F, and any length other than 1 or 2 falls back to one register.
            mSysCfgPasswordAddr = ((address > 0) && (address < 0XFFFF)) ? address : DEVICE_CONFIG_PASSWORD_REG;
            mSysCfgPasswordLen = ((length > 0) && (length <= 2)) ? length : DEVICE_CONFIG_PASSWORD_LEN;
        }

        /// <summary>
        /// set the model number register address and length
        /// </summary>
        /// <param name="address"></param>
        /// <param name="length"></param>
        public override void setModelNumberAddrAndLength(int address, int length)
        {
            // Same fallback rule, with lengths from 1 to 128 accepted. For example, (0x0200, 0)
            // keeps the address 0x0200 but resets the length to 8 registers.
            mModelNumConfigAddr = ((address > 0) && (address < 0XFFFF)) ? address : DEVICE_MODEL_NUM_REG;
            mModelNumConfigLen = ((length > 0) && (length <= 128)) ? length : DEVICE_MODEL_NUM_LEN;
        }

        /// <summary>
        /// set the serial number register address and length
        /// </summary>
        /// <param name="address"></param>
        /// <param name="length"></param>
        public override void setSerialNumberAddressAndLength(int address, int length)
        {
            // With the same rule, (0x0128, 200) keeps the address and falls back to 12 registers.
            mSerialNumConfigAddr = ((address > 0) && (address < 0XFFFF)) ? address : DEVICE_SERILAL_NUM_REG;
            mSerialNumConfigLen = ((length > 0) && (length <= 128)) ? length : DEVICE_SERILAL_NUM_LEN;
        }

        /// <summary>
        /// set the hardware version register address and length
        /// </summary>
        /// <param name="address"></param>
        /// <param name="length"></param>
        public override void setHardwareVersionAddrAndLength(int address, int length)
        {
            mHardwareVerConfigAddr = ((address > 0) && (address < 0XFFFF)) ? address : DEVICE_HARDWARE_VER_REG;
            mHardwareVerConfigLen = ((length > 0) && (length <= 128)) ? length : DEVICE_HARDWARE_VER_LEN;
        }

        /// <summary>
        /// set the firmware version register address and length
        /// </summary>
        /// <param name="address"></param>
        /// <param name="length"></param>
        public override void setFirmwareVersionAddrAndLength(int address, int length)
        {
            mFirmwareVerConfigAddr = ((address > 0) && (address < 0XFFFF)) ? address : DEVICE_FIRMWARE_VER_REG;
            mFirmwareVerConfigLen = ((length > 0) && (length <= 128)) ? length : DEVICE_FIRMWARE_VER_LEN;
        }

        /// <summary>
        /// set the firmware update code size register address and length
        /// </summary>
        /// <param name="address"></param>
        /// <param name="length"></param>
        public override void setUpdateCodeSizeAddrAndLength(int address, int length)
        {
            // Default is two registers at 0x2FE, the size that setFirmwareSizeCommand writes.
            mUpdateCodeSizeAddr = ((address > 0) && (address < 0XFFFF)) ? address : FW_UPDATE_LENGTH_REG;
            mUpdateCodeSizeLen = ((length > 0) && (length <= 128)) ? length : FW_UPDATE_LENGTH_LEN;
        }

        /// <summary>
        /// set the firmware update code content register address and length
        /// </summary>
        /// <param name="address"></param>
        /// <param name="length"></param>
        public override void setUpdateCodeContentAddrAndLength(int address, int length)
        {
            // Defaults to 0x0300 for 120 registers. Both firmwareFrameCommand and
            // firmwareUpdateStartCommand send to this address.
            mUpdateCodeConfigAddr = ((address > 0) && (address < 0XFFFF)) ? address : FW_UPDATE_CTRL_REG;
            mUpdateCodeConfigLen = ((length > 0) && (length <= 128)) ? length : FW_UPDATE_CTRL_LEN;
        }
        #endregion


        #region GroupAddressCommand
        /// <summary>
        /// 
        /// </summary>
        /// <param name="address"></param>
        /// <param name="byte1"></param>
        /// <param name="byte2"></param>
        public virtual void parseRegisterAddressBytes(Int32 deviceAddress, Int32 registerAddress, out Byte byte1, out Byte byte2)
        {
            int wAddr = registerAddress;

            // Device numbers below 1 get no offset even in group mode, so the plain register
            // address is used.
            if (groupAddrMode && (deviceAddress >= 1))
            {
                // Device n gets the window 0x2000 + (n − 1) × 0x400. Device 3 with register 0x20
                // gives 0x20 + 0x2000 + 0x800 = 0x2820.
                wAddr += ((CHANNEL_1_REG_BASE_ADDR) + (((deviceAddress - 1) * 0X400)));
            }

            // Only the low 16 bits go out, high byte first. From device 57 up the window start
            // passes 0xFFFF and wraps (device 57, register 0 gives 0x0000).
            byte1 = (Byte)((wAddr >> 8) & 0XFF);
            byte2 = (Byte)(wAddr & 0XFF);
        }
        #endregion


        #region TwoBytesDataOperation
        /// <summary>
        /// 2. this is a common function to Get Register value from 2 bytes data array.
        /// the data format is a big-endian format. that means, the higher byte is before lower byte.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public ushort registerValue(List<byte> data, Int32 offset)
        {
            // Returns 0 unless both offset and offset + 1 exist. Here offset is a byte index,
            // unlike the register index of getRegisterValue, so offset 3 skips a reply header.
            if (data.Count <= (offset + 1))
                return 0;

            // Bytes 0x12, 0x34 give 0x1234.
            return (UInt16)(data[offset] * 0X100 + data[offset + 1]);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="data"></param>
        /// <param name="byte1"></param>
        /// <param name="byte2"></param>
        public virtual void parseRegisterDataToBytes(UInt16 data, out Byte byte1, out Byte byte2)
        {
            // With highByteFirst off, 0x1234 comes out as 0x34 and then 0x12.
            if (highByteFirst)
            {
                byte1 = (byte)(data >> 8);
                byte2 = (byte)(data & 0XFF);
            }
            else
            {
                byte1 = (byte)(data & 0XFF);
                byte2 = (byte)(data >> 8);
            }
        }

        /// <summary>
        /// Writes two bytes at offset and moves offset on by 2. The caller must size frame for
        /// them, or the array index throws.
        /// </summary>
        public virtual void appendRegisterDataToFrame(ref Byte[] frame, ref Int32 offset, UInt16 data)
        {
            Byte byte1, byte2;

            parseRegisterDataToBytes(data, out byte1, out byte2);

            frame[offset++] = byte1;
            frame[offset++] = byte2;
        }

        /// <summary>
        /// Always writes exactly 2 × registerSize bytes, cutting longer strings and padding shorter
        /// ones with zeros. With registerSize 4 and "ABC" the bytes are 'A', 'B', 'C' and five
        /// zeros, and offset moves by 8.
        /// </summary>
        public virtual void appendStringToFrame(ref Byte[] frame, ref Int32 offset, Int32 registerSize, String str)
        {
            // write string
            int wLength = Math.Min((2 * registerSize), str.Length);

            for (int i = 0; i < wLength; i++)
            {
                // Casting a char keeps only its low 8 bits, so characters above 0xFF lose their
                // high byte.
                frame[offset++] = (Byte)str[i];
            }

            if (wLength < 2 * registerSize)
            {
                for (int i = wLength; i < (2 * registerSize); i++)
                {
                    frame[offset++] = 0;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="replyList"></param>
        /// <param name="offset"></param>
        /// <param name="registerSize"></param>
        /// <param name="str"></param>
        public virtual void parseStringFromByteList(List<byte> replyList, ref Int32 offset, Int32 registerSize, out String str)
        {
            str = "";

            UInt16 wTemp = 0;
            // Always decodes a fixed 12 bytes (six registers), whatever registerSize is.
            Int32 wLength = DEVICE_SERILAL_NUM_LEN;
            Byte[] strBytes = new Byte[wLength];
            for (int i = 0; i < wLength; i += 2)
            {
                // offset moves by 2 before each read, so the first register comes from offset + 2.
                // On return, offset points at the last register read, 12 bytes past its start.
                offset += 2;
                // Bytes that are missing read as 0 through registerValue, and UTF-8 decoding turns
                // them into NUL characters in the string.
                wTemp = registerValue(replyList, offset);
                strBytes[i] = (Byte)(wTemp / 0X100);
                strBytes[(i + 1)] = (Byte)(wTemp % 0X100);
            }
            str = Encoding.UTF8.GetString(strBytes);
        }
        #endregion


        #region CommonCommands
        /// <summary>
        /// 6.1 read register/read N registers command, function code = 3
        /// </summary>
        /// <param name="deviceAddress">device address</param>
        /// <param name="registerAddress">start register address </param>
        /// <param name="size">reigster size</param>
        /// <returns>return a list contains the command</returns>
        public Byte[] readRegisterCommand(Int32 deviceAddress, Int32 registerAddress, Int32 size)
        {
            // A negative device address returns null before any state changes; address 0 passes.
            if (deviceAddress < 0)
                return null;
            // mDeviceAddress and mRxdDataLength are stored on the instance as side effects, so the
            // most recently built frame decides them. For reads, mRxdDataLength is the register
            // count.
            mDeviceAddress = deviceAddress;
            mRxdDataLength = size;
            int frameLength = WRITE_SINGLE_EXTRA_BYTES;
            // Device 1 reading 2 registers at 0x100 fills the array with 01 03 01 00 00 02 before
            // the CRC is added.
            Byte[] txBytes = new Byte[frameLength];
            int offset = 0;
            // 1. device address
            txBytes[offset++] = (byte)((groupAddrMode) ? mGroupAddress : deviceAddress);
            // 2. function code reading register
            txBytes[offset++] = (byte)(READ_REGISTER);
            // write register start address
            Byte byte1, byte2;
            // In group mode the device number reaches the pump only through this address offset,
            // because the slave byte holds mGroupAddress.
            parseRegisterAddressBytes(deviceAddress, registerAddress, out byte1, out byte2);
            txBytes[offset++] = byte1;
            txBytes[offset++] = byte2;
            // write register length
            txBytes[offset++] = (Byte)((size >> 8) & 0XFF);
            // Count high byte first: reading 0x1C registers gives 0x00, 0x1C.
            txBytes[offset++] = (Byte)(size & 0XFF);
            // append crc16
            return Checksum.GetCrc16Full(txBytes, true);
        }

        /// <summary>
        /// 6.3 write single register command, function code = 6
        /// </summary>
        /// <param name="address">device address</param>
        /// <param name="registerAddress">register address</param>
        /// <param name="value">register value</param>
        /// <returns>return a list contains the command</returns>
        public Byte[] writeSingleRegisterCommand(Int32 deviceAddress, Int32 registerAddress, Int32 value)
        {
            if (deviceAddress < 0)
                return null;

            int frameLength = WRITE_SINGLE_EXTRA_BYTES;
            Byte[] txBytes = new Byte[frameLength];
            mDeviceAddress = deviceAddress;
            // Stores 2 here, while writeModbusSingleRegisterCommand stores 1; the bytes the two
            // methods build are identical.
            mRxdDataLength = 2;

            int offset = 0;
            // 1. device address
            txBytes[offset++] = (byte)((groupAddrMode) ? mGroupAddress : deviceAddress);
            // 2. function code writing register
            txBytes[offset++] = (byte)(WRITE_SINGLE_REGISTER);
            // write register start address
            Byte byte1, byte2;
            parseRegisterAddressBytes(deviceAddress, registerAddress, out byte1, out byte2);
            txBytes[offset++] = byte1;
            txBytes[offset++] = byte2;
            // write register value
            txBytes[offset++] = (byte)(value >> 8);
            // The byte casts keep only the low 16 bits of value, so 0x12345 goes out as 0x23,
            // 0x45.
            txBytes[offset++] = (byte)(value & 0XFF);

            // append crc16
            return Checksum.GetCrc16Full(txBytes, true);
        }

        /// <summary>
        /// 6.2 write N registers command
        /// </summary>
        /// <param name="deviceAddress">device address</param>
        /// <param name="registerAddress">register address</param>
        /// <param name="list">value list</param>
        /// <returns>return a list contains the command</returns>
        public Byte[] writeMultipleRegisterCommand(Int32 deviceAddress, Int32 registerAddress, List<UInt16> list)
        {
            if (deviceAddress < 0)
                return null;

            // Takes 1 to 100 values. An empty list or more than 100 returns null, and a null list
            // throws on Count.
            if ((list.Count == 0) || (list.Count > 100)) 
                return null;

            // Seven header bytes plus 2 per value: three values make a 13-byte frame before the
            // CRC.
            int frameLength = WRITE_MULTI_EXTRA_BYTES + (2 * list.Count);
            Byte[] txBytes = new Byte[frameLength];
            mDeviceAddress = deviceAddress;
            mRxdDataLength = 2;

            int offset = 0;
            // 1. device address
            txBytes[offset++] = (byte)((groupAddrMode) ? mGroupAddress : deviceAddress);
            // 2. function code writing multiple registers
            txBytes[offset++] = (byte)(WRITE_MULTI_REGISTERS);
            // write register start address
            Byte byte1, byte2;
            parseRegisterAddressBytes(deviceAddress, registerAddress, out byte1, out byte2);
            txBytes[offset++] = byte1;
            txBytes[offset++] = byte2;
            // write register count
            txBytes[offset++] = (byte)(list.Count >> 8);
            // Register count as two bytes, then the one-byte data length 2n. With at most 100
            // values, 2n stays within one byte.
            txBytes[offset++] = (byte)(list.Count);
            txBytes[offset++] = (byte)(2 * list.Count);

            // write register value
            for (int i = 0; i < list.Count; i++)
            {
                // Each value goes high byte first, whatever highByteFirst is set to.
                txBytes[offset++] = (byte)(list[i] >> 8);
                txBytes[offset++] = (byte)(list[i]);
            }

            // append crc16
            return Checksum.GetCrc16Full(txBytes, true);
        }
        #endregion


        #region DebugCommands
        /// <summary>
        /// 
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public override byte[] setDeviceCommunicationEnable(int deviceAddress)
        {
            // Single-register write of 1 to register 0x20.
            return writeSingleRegisterCommand(deviceAddress, SERIAL_COMM_ENABLE_REG, 0X01);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public override byte[] setDeviceCommunicationDisable(int deviceAddress)
        {
            return writeSingleRegisterCommand(deviceAddress, SERIAL_COMM_ENABLE_REG, 0X00);
        }
        #endregion


        #region DeviceConfigurationCommands
        /// <summary>
        /// 
        /// </summary>
        /// <param name="address"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public override byte[] deviceConfigPasswordCommand(int deviceAddress, int password)
        {
            // Single-register write to the configured password address; only the low 16 bits of
            // password are sent.
            return writeSingleRegisterCommand(deviceAddress, mSysCfgPasswordAddr, password);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="address"></param>
        /// <param name="setType"></param>
        /// <param name="modelStr"></param>
        /// <param name="pwdEnable"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public override byte[] setDeviceModelNumberCommand(int deviceAddress, HmiModelType setType, String modelStr, bool pwdEnable, int password)
        {
            if (deviceAddress < 0)
                return null;

            // A Null model type returns null. The two value types need modelStr to parse as an
            // integer, or null is returned.
            if (setType == HmiModelType.Null)
                return null;

            Int32 modelNum = 0;
            Boolean isInt = setType == HmiModelType.ValueOption || setType == HmiModelType.ValueText;
            if (isInt)
            {
                if (!Int32.TryParse(modelStr, out modelNum))
                    return null;
            }

            // string.
            string setStr = modelStr;
            // Odd-length text gets a carriage return, even-length text a carriage return and a 0,
            // so it always fills whole registers: "AB12C" becomes 6 bytes and "ABCD" becomes 6
            // bytes, 3 registers each.
            setStr = (setStr.Length % 2 == 1) ? (setStr + '\r') : (setStr + '\r' + '\0');

            // Numeric model types send a single register and ignore the padded text.
            Int32 regCount = (isInt) ? 1 : (setStr.Length / 2);
            Byte[] txBytes;
            mDeviceAddress = deviceAddress;
            mRxdDataLength = 1;

            // Seven header bytes plus 2 per register.
            Int32 frameLength = WRITE_MULTI_EXTRA_BYTES + (REG_CRC16_LEN * regCount);
            txBytes = new Byte[frameLength];

            int offset = 0;
            // 1. device address
            txBytes[offset++] = (byte)((groupAddrMode) ? mGroupAddress : deviceAddress);
            // 2. function code writing multiple registers
            txBytes[offset++] = (byte)(WRITE_MULTI_REGISTERS);
            // write register start address
            Byte byte1, byte2;
            parseRegisterAddressBytes(deviceAddress, mModelNumConfigAddr, out byte1, out byte2);
            txBytes[offset++] = byte1;
            txBytes[offset++] = byte2;
            // write register count
            txBytes[offset++] = (byte)0X00;
            // The count and the data length are single bytes, so they stay exact only up to 127
            // registers, about 253 characters of text.
            txBytes[offset++] = (byte)regCount;
            txBytes[offset++] = (byte)(2 * regCount);

            // write register value
            if (isInt)
            {
                // modelNum goes high byte first: 300 gives 0x01, 0x2C.
                txBytes[offset++] = (byte)((modelNum >> 8) & 0XFF);
                txBytes[offset++] = (byte)(modelNum & 0XFF);
            }
            else
            {
                for (int i = 0; i < (2 * regCount); i++)
                {
                    // Each character's low 8 bits become one byte, two characters per register.
                    txBytes[offset++] = (byte)setStr[i];
                }
            }

            // append crc16
            return Checksum.GetCrc16Full(txBytes, true);
        }


        /// <summary>
        /// 7.3 set device serial number
        /// </summary>
        /// <param name="address"></param>
        /// <param name="snStr"></param>
        /// <returns></returns>
        public override byte[] setDeviceSerialNumberCommand(int deviceAddress, String snStr)
        {
            if (deviceAddress < 0)
                return null;

            mDeviceAddress = deviceAddress;
            mRxdDataLength = 1;

            // A terminator is added only while the text is shorter than 2 × mSerialNumConfigLen
            // characters. A text of that length or longer goes out unchanged, and when its length
            // is odd, the division below leaves out the last character.
            if (snStr.Length < (2 * mSerialNumConfigLen))
            {
                snStr += ((snStr.Length % 2 == 1) ? "\r" : "\r\0");
            }

            // With the default 12 registers, "SN123" becomes "SN123" plus a carriage return, which
            // is 3 registers. A 24-character text gives 12 registers.
            Int32 regCount = snStr.Length / 2;
            int frameLength = WRITE_MULTI_EXTRA_BYTES + (REG_CRC16_LEN * regCount);
            Byte[] txBytes = new Byte[frameLength];

            int offset = 0;
            // 1. device address
            txBytes[offset++] = (byte)((groupAddrMode) ? mGroupAddress : deviceAddress);
            // 2. function code writing multiple registers
            txBytes[offset++] = (byte)(WRITE_MULTI_REGISTERS);
            // write register start address
            Byte byte1, byte2;
            parseRegisterAddressBytes(deviceAddress, mSerialNumConfigAddr, out byte1, out byte2);
            txBytes[offset++] = byte1;
            txBytes[offset++] = byte2;
            // write register count
            txBytes[offset++] = (byte)0X00;
            // The count's high byte is fixed at 0, and the count and the data length are single
            // bytes.
            txBytes[offset++] = (byte)regCount;
            txBytes[offset++] = (byte)(2 * regCount);

            // write register value
            for (int i = 0; i < regCount; i++)
            {
                txBytes[offset++] = (byte)snStr[2 * i];
                txBytes[offset++] = (byte)snStr[2 * i + 1];
            }

            // append crc16
            return Checksum.GetCrc16Full(txBytes, true);
        }
        #endregion


        #region SignalValueCommands
        /// <summary>
        /// 8.2 read digital input
        /// </summary>
        /// <param name="deviceAddress"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public override byte[] readDigitalInputCommand(int deviceAddress, int size)
        {
            // Reads size registers starting at 0xE4.
            return readRegisterCommand(deviceAddress, DIGITAL_SIGNAL_INPUT_REG, size);
        }

        /// <summary>
        /// The first two bytes of the list as one big-endian value, through getRegisterValue; a
        /// list shorter than 2 bytes gives 0.
        /// </summary>
        public override Int32 parseDigitalInputValue(List<byte> replyList)
        {
            return getRegisterValue(replyList, 0);
        }


        /// <summary>
        /// 8.3 read analog input
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public override byte[] readAnalogInputCommand(int deviceAddress, int channel)
        {
            // Channels 0 to 2 pass the check. Channel 1 selects 0xE9, and channels 0 and 2 both
            // select 0xEA.
            if ((channel < 0) || (channel > 2))
                return null;

            int addr = (channel == 1) ? ANALOG_SIGNAL_INPUT_1_REG : ANALOG_SIGNAL_INPUT_2_REG;
            return readRegisterCommand(deviceAddress, addr, 1);
        }

        /// <summary>
        /// Raw register value divided by 1000: 2500 gives 2.5, and a short list gives 0.0.
        /// </summary>
        public override double parseAnalogInputValue(List<byte> replyList)
        {
            int volt = getRegisterValue(replyList, 0);
            return volt / 1000.0;
        }

        /// <summary>
        /// 8.4 read frequency input
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public override byte[] readFrequencyInputCommand(int deviceAddress)
        {
            return readRegisterCommand(deviceAddress, FREGENCY_SIGNAL_INPUT_REG, 1);
        }

        /// <summary>
        /// Returns the raw register value with no scaling.
        /// </summary>
        public override Int32 parseFrequencyInputValue(List<byte> replyList)
        {
            return getRegisterValue(replyList, 0);
        }

        /// <summary>
        /// 8.5 read current loop
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public override byte[] readCurrentLoopInputCommand(int deviceAddress)
        {
            return readRegisterCommand(deviceAddress, CURRENT_LOOP_SIGNAL_INPUT_REG, 1);
        }

        /// <summary>
        /// Scaled like the analog input: 4000 gives 4.0.
        /// </summary>
        public override double parseCurrentLoopInputValue(List<byte> replyList)
        {
            return getRegisterValue(replyList, 0) / 1000.0;
        }
        #endregion


        #region SystemStateQueryCommands
        /// <summary>
        /// With size 2 the read covers the error code and the run state.
        /// </summary>
        public override byte[] readSystemStateCommand(int deviceAddress, Int32 size)
        {
            return readRegisterCommand(deviceAddress, SYSTEM_STATE_REG_BASE, size);
        }


        /// <summary>
        /// Needs four bytes; with fewer it returns and leaves mErrorCode and mSystemState as they
        /// were.
        /// </summary>
        public override void parseSystemState(List<byte> replyList)
        {
            if (replyList.Count < 4)
                return;

            // Bytes 0–1 hold the error code and bytes 2–3 the run state, both big-endian and read
            // from the start of the list.
            mErrorCode = (replyList[0] * 0X100 + replyList[1]);
            mSystemState = (replyList[2] * 0X100 + replyList[3]);
        }

        /// <summary>
        /// 9.1 read system state (errors and flags)
        /// </summary>
        /// <param name="runInfo"></param>
        /// <param name="replyList"></param>
        /// <returns></returns>
        public override bool parseSystemRunInformation(ref SystemRunInfo runInfo, List<byte> replyList)
        {
            // Fills the same two fields as parseSystemState and reports whether it had enough
            // bytes; runInfo comes back unchanged.
            if (replyList.Count < 4)
                return false;

            mErrorCode = (replyList[0] * 0X100 + replyList[1]);
            mSystemState = (replyList[2] * 0X100 + replyList[3]);

            return true;
        }
        #endregion


        #region DeviceConfigurationCommands
        /// <summary>
        /// 
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public override byte[] readDeviceModelNumberCommand(int deviceAddress)
        {
            // Uses the configured model address and length, not the constants.
            return readRegisterCommand(deviceAddress, mModelNumConfigAddr, mModelNumConfigLen);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="replyList"></param>
        /// <returns></returns>
        public override string parseDeviceModelNumber(List<byte> replyList)
        {
            return parseStringFromNormalModusReply(replyList);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public override byte[] readDeviceSerialNumberCommand(int deviceAddress)
        {
            return readRegisterCommand(deviceAddress, mSerialNumConfigAddr, mSerialNumConfigLen);
        }

        /// <summary>
        /// external get serial number for configuration
        /// </summary>
        /// <param name="replyList"></param>
        /// <returns></returns>
        public override string parseDeviceSerialNumber(List<byte> replyList)
        {
            return parseStringFromNormalModusReply(replyList).Replace("\r", "");
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public override byte[] readDeviceHardwareVersionCommand(int deviceAddress)
        {
            return readRegisterCommand(deviceAddress, mHardwareVerConfigAddr, mHardwareVerConfigLen);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="replyList"></param>
        /// <returns></returns>
        public override string parseDeviceHardwareVersion(List<byte> replyList)
        {
            return parseStringFromNormalModusReply(replyList);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public override byte[] readDeviceFirmwareVersionCommand(int deviceAddress)
        {
            return readRegisterCommand(deviceAddress, mFirmwareVerConfigAddr, mFirmwareVerConfigLen);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="replyList"></param>
        /// <returns></returns>
        public override string parseDeviceFirmwareVersion(List<byte> replyList)
        {
            // The base class's parseFirmwareBuildVersion gets the text by ref and may replace it
            // before it is returned.
            String fwStr = parseStringFromNormalModusReply(replyList);

            // parse firmware build version
            parseFirmwareBuildVersion(ref fwStr);

            return fwStr;
        }

        

        /// <summary>
        /// Takes a complete read reply. Bytes 0–2 (address, function, byte count) and the last two
        /// CRC bytes are skipped, so only the register data is decoded.
        /// </summary>
        public string parseStringFromNormalModusReply(List<byte> replyList)
        {
            // An empty list returns "" at once. A list of five bytes or fewer gives no data bytes
            // and also ends as "".
            if (replyList.Count == 0)
                return "";

            string retStr = "";
            try
            {
                List<byte> retList = new List<byte>();
                for (int i = 3; i < (replyList.Count - 2); i++)
                {
                    retList.Add(replyList[i]);
                }
                // The extra 0 makes sure the last IndexOf always finds a stop, so GetRange always
                // gets a valid count.
                retList.Add(0);

                // The cut goes at the first carriage return if there is one, else at the first
                // line feed, else at the first 0xFF, else at the first 0. A carriage return late
                // in the data wins over an earlier 0; data 'V', '1', 0x0D, 0x00 gives "V1".
                int index = retList.IndexOf(0x0D);
                index = (index < 0) ? retList.IndexOf(0x0A) : index;
                index = (index < 0) ? retList.IndexOf(0XFF) : index;
                index = (index < 0) ? retList.IndexOf(0X00) : index;
                
                // Encoding.ASCII turns bytes above 0x7F into '?'.
                retStr = Encoding.ASCII.GetString(retList.GetRange(0, index).ToArray());
            }
            catch (Exception ex)
            {
                retStr = "";
                // The error is written to the log file and the caller gets "".
                AppSettings.writeErrorLogToFile(ex.Message);
            }

            return retStr;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="replyList"></param>
        /// <returns></returns>
        public string convertByteListToString(List<byte> replyList)
        {
            string retStr = "";

            Int32 invalidIdx;
            // Changes the caller's list: every 0xFF byte becomes a space (0x20), and a 0 is
            // appended below.
            while ((invalidIdx = replyList.FindIndex(o => o == 0XFF)) >= 0)
            {
                replyList[invalidIdx] = 0X20;
            }

            try
            {
                List<byte> retList = replyList;
                retList.Add(0);
                // Stops at the first 0: 'A', 'B', 0xFF, 0x00 gives "AB ".
                int index = retList.IndexOf(0);

                retStr = Encoding.ASCII.GetString(retList.GetRange(0, index).ToArray());
            }
            catch (Exception ex)
            {
                retStr = "";
                AppSettings.writeErrorLogToFile(ex.Message);
            }

            return retStr;
        }

        /// <summary>
        /// Reads only odd positions, the low byte of each big-endian register, which fits data
        /// stored one character per register: 0x00, 'P', 0x00, '1', 0x00, 0x00 gives "P1".
        /// </summary>
        public string convertByteListToString2(List<byte> replyList)
        {
            string retStr = "";
            try
            {
                List<byte> retList = new List<byte>();
                for (int i = 1; i < replyList.Count; i += 2)
                {
                    retList.Add(replyList[i]);
                }
                retList.Add(0);
                int index = retList.IndexOf(0);

                retStr = Encoding.ASCII.GetString(retList.GetRange(0, index).ToArray());
            }
            catch (Exception ex)
            {
                retStr = "";
                AppSettings.writeErrorLogToFile(ex.Message);
            }

            return retStr;
        }
        #endregion


        #region DeviceConfigurationCommands
        /// <summary>
        /// 7.1.2 read all device configuration parameters
        /// </summary>
        /// <param name="deviceAddress"></param>
        /// <returns></returns>
        public override Byte[] readDeviceConfigCommand(Int32 deviceAddress)
        {
            // One read of all 28 configuration registers from 0x120.
            return readRegisterCommand(deviceAddress, DEVICE_CONFIG_REG, DEVICE_CONFIG_LEN);
        }

        /// <summary>
        /// Expects the reply with its 3-byte header in front, at least 3 + 56 = 59 bytes. It
        /// removes those 3 bytes from the caller's list and then slices fixed byte ranges: model
        /// 0–15, serial 16–39, hardware 40–47, firmware 48–55. The ranges come from the constants,
        /// not from the configurable addresses that the single-field commands use.
        /// </summary>
        public override bool parseDeviceConfig(List<Byte> replyList, out String modelStr, out String snStr, out String hwVer, out String fwVer)
        {
            // fill in the output 
            modelStr = "";
            snStr = "";
            fwVer = "";
            hwVer = "";

            if (replyList.Count < (FRAME_HDR_LEN + DEV_ADDR_LEN + PDU_DATA_LEN
                                  + DEVICE_CONFIG_LEN * 2))
            {
                return false;
            }

            // parse device configuration parameters
            replyList.RemoveRange(0, FRAME_HDR_LEN + DEV_ADDR_LEN + PDU_DATA_LEN);

            // 1. parse model name
            Int32 byteIndex = 0;
            // GetRange copies, so the 0xFF-to-space change inside convertByteListToString does not
            // reach replyList.
            List<Byte> retList = replyList.GetRange(byteIndex, DEVICE_MODEL_NUM_LEN * 2);
            modelStr = convertByteListToString(retList);
            modelStr = modelStr.Replace("\r", "").Replace("\n", "");
            // One particular model string, compared without regard to case, is replaced by a fixed
            // display name.
            if (String.Compare(modelStr, "neptune", true) == 0)
            {
                modelStr = "dPOFLEX PFU/PFS";
            }
            else if (modelStr.Length == 0)
            {
                modelStr = "";
            }

            // 2. parse device serial number
            byteIndex = DEVICE_MODEL_NUM_LEN * 2;
            // Starts at byte 16, straight after the 8 model registers.
            List<Byte> snRetList = replyList.GetRange(byteIndex, DEVICE_SERILAL_NUM_LEN * 2);
            snStr = convertByteListToString(snRetList);

            // 3. parse device hardware version
            byteIndex = (DEVICE_HARDWARE_VER_REG * 2) - (DEVICE_CONFIG_REG * 2); // device hardware version register address
            // (0x134 − 0x120) × 2 = 40, the byte offset of the hardware version in the data.
            List <Byte> hardVerList = replyList.GetRange(byteIndex, DEVICE_HARDWARE_VER_LEN * 2);
            hwVer = convertByteListToString(hardVerList);

            // 4. parse device firmware version
            byteIndex = (DEVICE_FIRMWARE_VER_REG * 2) - (DEVICE_CONFIG_REG * 2); // device firmware version register address
            // (0x138 − 0x120) × 2 = 48, the byte offset of the firmware version.
            List<Byte> fwVerList = replyList.GetRange(byteIndex, DEVICE_FIRMWARE_VER_LEN * 2);
            fwVer = convertByteListToString(fwVerList);

            // 5. parse firmware build version
            parseFirmwareBuildVersion(ref fwVer);

            return true;
        }
        #endregion


        #region CommandControlCommands
        /// <summary>
        /// Builds the same bytes as writeSingleRegisterCommand; only the stored mRxdDataLength (1
        /// instead of 2) differs.
        /// </summary>
        public Byte[] writeModbusSingleRegisterCommand(Int32 deviceAddress, Int32 registerAddress, Int32 val)
        {
            if (deviceAddress < 0)
                return null;

            mDeviceAddress = deviceAddress;
            mRxdDataLength = 1;

            int frameLength = WRITE_SINGLE_EXTRA_BYTES;
            Byte[] txBytes = new Byte[frameLength];

            int offset = 0;
            // 1. device address
            txBytes[offset++] = (byte)((groupAddrMode) ? mGroupAddress : deviceAddress);
            // 2. function code writing single register
            txBytes[offset++] = (byte)(WRITE_SINGLE_REGISTER);
            // write register start address
            Byte byte1, byte2;
            parseRegisterAddressBytes(deviceAddress, registerAddress, out byte1, out byte2);
            txBytes[offset++] = byte1;
            txBytes[offset++] = byte2;
            // write register value
            txBytes[offset++] = (byte)((val >> 8) & 0XFF);
            txBytes[offset++] = (byte)(val & 0XFF);

            // append crc16
            return Checksum.GetCrc16Full(txBytes, true);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="address"></param>
        /// <param name="speed"></param>
        /// <returns></returns>
        public override Byte[] setRunSpeedCommand(int address, double speed)
        {
            // Speed is sent in hundredths: 25.5 becomes 2550. Math.Round rounds exact halves to
            // the even neighbour.
            int regVal = (Int32)Math.Round(speed * 100.0);

            // Results below 0 or above 65535, i.e. speeds above 655.35, return null.
            if ((regVal < 0) || (regVal > 0XFFFF))
                return null;

            return writeModbusSingleRegisterCommand(address, SYSTEM_RUN_SPEED_REG, regVal);
        }

        public override Byte[] readRunSpeedCommand(int address)
        {
            return readRegisterCommand(address, SYSTEM_RUN_SPEED_REG, 1);
        }

        /// <summary>
        /// Expects a full one-register read reply: 3 header bytes, 2 data bytes and 2 CRC bytes,
        /// hence 7.
        /// </summary>
        public override double parseRunSpeedValue(List<Byte> replyList)
        {
            if (replyList.Count < 7)
                return 0.0;

            Int32 offset = 3;
            // deal with invalid data
            if (replyList[offset] == 0XFF && replyList[offset + 1] == 0XFF)
                return 0.0;

            return ((replyList[offset] * 0X100 + replyList[offset + 1]) * 0.01);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="address"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public override byte[] setRunStopCommand(int address, int state)
        {
            // Only 0 and 1 are accepted; anything else returns null.
            if ((state < 0) || (state > 1))
                return null;

            return writeModbusSingleRegisterCommand(address, SYSTEM_RUN_CONTROL_REG, state);
        }

        public override Byte[] readRunStopCommand(int address)
        {
            return readRegisterCommand(address, SYSTEM_RUN_CONTROL_REG, 1);
        }

        /// <summary>
        /// Same 7-byte reply layout as parseRunSpeedValue, returned raw with no 0xFFFF check.
        /// </summary>
        public override Int32 parseRunStopValue(List<Byte> replyList)
        {
            if (replyList.Count < 7)
                return 0;

            Int32 offset = 3;
            return (replyList[offset] * 0X100 + replyList[offset + 1]);
        }
        #endregion



        #region UtilityCommands
        /// <summary>
        /// /GET/DpVAL
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public override Byte[] readDipSwitchCommand(int address)
        {
            // One register at 0x1B.
            return readRegisterCommand(address, 0X1B, 1);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="replyList"></param>
        /// <returns></returns>
        public override Int32 parseDipSwitchValue(List<Byte> replyList)
        {
            if (replyList.Count < 7)
                return 0;

            Int32 offset = 3;
            // This parser takes the first data byte as the low byte: 0x01, 0x02 gives 0x0201 =
            // 513.
            return (replyList[offset] + 0X100 * replyList[offset + 1]);
        }

        /// <summary>
        /// /SET/LED
        /// </summary>
        /// <param name="address"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public override Byte[] setLedTestCommand(int address, Int32 action)
        {
            // The action value is written as given, keeping its low 16 bits.
            return writeModbusSingleRegisterCommand(address, SYSTEM_LED_TEST_REG, action);
        }

        /// <summary>
        /// /SET/BUZZER
        /// </summary>
        /// <param name="address"></param>
        /// <param name="on_off"></param>
        /// <returns></returns>
        public override Byte[] setBeeperTestCommand(int address, bool on_off)
        {
            // true is written as 1 and false as 0.
            return writeModbusSingleRegisterCommand(address, SYSTEM_BEEPER_TEST_REG, (on_off ? 1 : 0));
        }

        /// <summary>
        /// /SET/AutoTest
        /// </summary>
        /// <param name="address"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public override byte[] setAutoTestCommand(int address, Int32 action)
        {
            return writeModbusSingleRegisterCommand(address, SYSTEM_AUTO_TEST_REG, action);
        }

        /// <summary>
        /// 10.2 read auto test result
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public override Byte[] readAutoTestResultCommand(int address)
        {
            return readRegisterCommand(address, SYSTEM_AUTO_TEST_REG, 1);
        }

        /// <summary>
        /// The 7-byte reply is read big-endian. A 0xFFFF word counts as invalid and gives 0, so it
        /// cannot be told apart from a real zero result.
        /// </summary>
        public override UInt32 parseAutoTestResultValue(List<Byte> replyList)
        {
            if (replyList.Count < 7)
                return 0;

            Int32 offset = 3;
            // deal with invalid data
            if (replyList[offset] == 0XFF && replyList[offset + 1] == 0XFF)
                return 0;

            return (UInt32)(replyList[offset] * 0X100ul + replyList[offset + 1]);
        }


        /// <summary>
        /// SET MOTOR ENOCDER 'start'
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public override Byte[] setMotorEncoderCommand(int address, Int32 action)
        {
            // regsiter value : 1 = test start
            return writeModbusSingleRegisterCommand(address, MOTOR_ENCODER_REG, action);
        }

        /// <summary>
        /// read register gMotorEncoderPulse
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public override Byte[] readMotorEncoderCommand(int address)
        {
            return readRegisterCommand(address, MOTOR_ENCODER_REG, MOTOR_ENCODER_SIZE);
        }

        public override Int32 parseMotorEncoderValue(List<Byte> replyList)
        {
            // Needs 9 bytes: the 3-byte header, two registers and the CRC. The 0xFFFF check looks
            // only at the first register.
            if (replyList.Count < 9)
                return 0;

            Int32 offset = 3;
            if (replyList[offset] == 0XFF && replyList[offset + 1] == 0XFF)
                return 0;

            Int32 low16bit = (Int32)(replyList[offset] * 0X100ul + replyList[offset + 1]);
            // The sum is an Int32, so a high word of 0x8000 or more makes the result negative.
            Int32 high16bit = (Int32)(replyList[offset + 2] * 0X100ul + replyList[offset + 3]);
            // The second register is the high word, scaled by 65536. With words 0x0001 and
            // 0x0002 the result is 1 + 131072 = 131073.
            return ((low16bit) + (65536 * high16bit));
        }
        #endregion



        #region HmiUpdateFirmwareCommands
        /// <summary>
        /// 
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public override Byte[] readUpdateFirmwareBackupSize(int address)
        {
            return null;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public override Byte[] readUpdateFirmwareBackupTime(int address)
        {
            return null;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="address"></param>
        /// <param name="codeLength"></param>
        /// <returns></returns>
        public override Byte[] flashEraseCommand(Int32 deviceAddress, Int32 codeLength)
        {
            if (deviceAddress < 0)
                return null;

            mDeviceAddress = deviceAddress;
            mRxdDataLength = 2;

            Int32 erase_start_reg = FW_UPDATE_FLASH_ERASE_REG;
            // Code length in KB, divided into blocks of 64 with one extra block, then multiplied
            // by 64: 100000 bytes gives 97 KB, 1 block and (1 + 1) × 64 = 128. Exactly 65536 bytes
            // also gives 128, and 0 gives 64.
            Int32 erase_sectors = ((codeLength / 1024) / 64 + 1) * 64; // 64KB per erasion for p15

            int frameLength = WRITE_SINGLE_EXTRA_BYTES;
            Byte[] txBytes = new Byte[frameLength];

            int offset = 0;
            // 1. device address
            txBytes[offset++] = (byte)((groupAddrMode) ? mGroupAddress : deviceAddress);
            // 2. function code writing register
            txBytes[offset++] = (byte)(WRITE_SINGLE_REGISTER);
            // write register start address
            Byte byte1, byte2;
            parseRegisterAddressBytes(deviceAddress, erase_start_reg, out byte1, out byte2);
            txBytes[offset++] = byte1;
            txBytes[offset++] = byte2;
            // erase size
            txBytes[offset++] = (byte)((erase_sectors >> 8) & 0XFF);
            // Only the low 16 bits of the value are sent.
            txBytes[offset++] = (byte)(erase_sectors & 0XFF);
            // append crc16
            return Checksum.GetCrc16Full(txBytes, true);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="deviceAddress"></param>
        /// <returns></returns>
        public override Byte[] getFlashEraseStatus(Int32 deviceAddress)
        {
            // Builds the same bytes as readRegisterCommand(deviceAddress, 0x2FD, 1), but stores
            // mRxdDataLength as 2 instead of 1.
            if (deviceAddress < 0)
                return null;

            mDeviceAddress = deviceAddress;
            mRxdDataLength = 2;

            Int32 erase_start_reg = FW_UPDATE_FLASH_ERASE_REG;

            int frameLength = WRITE_SINGLE_EXTRA_BYTES;
            Byte[] txBytes = new Byte[frameLength];
            int offset = 0;
            // 1. device address
            txBytes[offset++] = (byte)((groupAddrMode) ? mGroupAddress : deviceAddress);
            // 2. function code reading register
            txBytes[offset++] = (byte)(READ_REGISTER);
            // write register start address
            Byte byte1, byte2;
            parseRegisterAddressBytes(deviceAddress, erase_start_reg, out byte1, out byte2);
            txBytes[offset++] = byte1;
            txBytes[offset++] = byte2;
            // write register length
            txBytes[offset++] = (Byte)0;
            txBytes[offset++] = 1;
            // append crc16
            return Checksum.GetCrc16Full(txBytes, true);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="deviceAddress"></param>
        /// <returns></returns>
        public override byte[] getFirmwareUpdateSectionParameter(Int32 deviceAddress)
        {
            if (deviceAddress < 0)
                return null;

            mDeviceAddress = deviceAddress;
            mRxdDataLength = 2;

            // Three registers from 0x2FB: the backup size, backup time and erase registers.
            int parameter_start_reg = FW_UPDATE_PARAM_START_REG;

            int frameLength = WRITE_SINGLE_EXTRA_BYTES;
            Byte[] txBytes = new Byte[frameLength];

            int offset = 0;
            // 1. device address
            txBytes[offset++] = (byte)((groupAddrMode) ? mGroupAddress : deviceAddress);
            // 2. function code reading register
            txBytes[offset++] = (byte)(READ_REGISTER);
            // write register start address
            Byte byte1, byte2;
            parseRegisterAddressBytes(deviceAddress, parameter_start_reg, out byte1, out byte2);
            txBytes[offset++] = byte1;
            txBytes[offset++] = byte2;
            // write register length
            txBytes[offset++] = (Byte)0;
            txBytes[offset++] = 3;
            // append crc16
            return Checksum.GetCrc16Full(txBytes, true);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="address"></param>
        /// <param name="codeLength"></param>
        /// <returns></returns>
        public override Byte[] setFirmwareSizeCommand(Int32 deviceAddress, Int32 codeLength)
        {
            if (deviceAddress < 0)
                return null;

            mDeviceAddress = deviceAddress;
            mRxdDataLength = 2;

            // 7 + 4 = 11 bytes: two registers carrying a 32-bit length.
            int frameLength = WRITE_MULTI_EXTRA_BYTES + (REG_CRC16_LEN * 2);
            Byte[] txBytes = new Byte[frameLength];

            int offset = 0;
            // 1. device address
            txBytes[offset++] = (byte)((groupAddrMode) ? mGroupAddress : deviceAddress);
            // 2. function code writing multiple registers
            txBytes[offset++] = (byte)(WRITE_MULTI_REGISTERS);
            // write register start address
            Byte byte1, byte2;
            parseRegisterAddressBytes(deviceAddress, mUpdateCodeSizeAddr, out byte1, out byte2);
            txBytes[offset++] = byte1;
            txBytes[offset++] = byte2;
            // write register count
            txBytes[offset++] = (byte)0X00;
            // Two registers and 4 data bytes, sent to the configured code-size address.
            txBytes[offset++] = (byte)2;
            txBytes[offset++] = (byte)(2 * 2);
            // write register value
            // length
            int wLength = codeLength + (codeLength % 2);
            Byte byte_1, byte_2, byte_3, byte_4;
            // The order of the four length bytes is set by AppSettings.dwordToBytes.
            AppSettings.dwordToBytes(wLength, out byte_1, out byte_2, out byte_3, out byte_4);
            txBytes[offset++] = byte_1;
            txBytes[offset++] = byte_2;
            txBytes[offset++] = byte_3;
            txBytes[offset++] = byte_4;

            // append crc16
            return Checksum.GetCrc16Full(txBytes, true);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="address"></param>
        /// <param name="registerAddress"></param>
        /// <param name="codeList"></param>
        /// <returns></returns>
        public override Byte[] firmwareFirstFrameCommand(Int32 deviceAddress, Int32 registerAddress, List<Byte> codeList)
        {
            // First and later chunks differ only in the control word, 0x0002 versus 0x0003.
            return firmwareFrameCommand(deviceAddress, registerAddress, codeList, true);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="address"></param>
        /// <param name="registerAddress"></param>
        /// <param name="codeList"></param>
        /// <returns></returns>
        public override Byte[] firmwareNextFrameCommand(Int32 address, Int32 registerAddress, List<Byte> codeList)
        {
            return firmwareFrameCommand(address, registerAddress, codeList, false);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="address"></param>
        /// <param name="registerAddress"></param>
        /// <param name="codeList"></param>
        /// <param name="first"></param>
        /// <returns></returns>
        public override Byte[] firmwareFrameCommand(Int32 deviceAddress, Int32 registerAddress, List<Byte> codeList, Boolean first)
        {
            // Builds one function-16 write to the configured update-content address. It carries a
            // 4-register preamble (control word, 32-bit target address, data length) and then the
            // code bytes.
            if (deviceAddress < 0)
                return null;

            // append 0xff to the end, length of firmware must be even number
            if ((codeList.Count % 2) == 1)
            {
                // The padding byte is appended to the caller's list, so the caller sees the padded
                // chunk afterwards.
                codeList.Add(0XFF);
            }

            // 7 header bytes, 8 preamble bytes and the code: 200 code bytes give a 215-byte frame
            // before the CRC.
            int frameLength = WRITE_MULTI_EXTRA_BYTES + (REG_CRC16_LEN * 4) + codeList.Count;
            Byte[] txBytes = new Byte[frameLength];
            mDeviceAddress = deviceAddress;
            mRxdDataLength = 2;

            int offset = 0;
            // 1. device address
            txBytes[offset++] = (byte)((groupAddrMode) ? mGroupAddress : deviceAddress);
            // 2. function code writing multiple registers
            // 0x0300 - 0x036B
            txBytes[offset++] = (byte)(WRITE_MULTI_REGISTERS);
            // write register start address
            Byte byte1, byte2;
            parseRegisterAddressBytes(deviceAddress, mUpdateCodeConfigAddr, out byte1, out byte2);
            txBytes[offset++] = byte1;
            txBytes[offset++] = byte2;
            // write register count, "XX XX" / 2 = registers count
            txBytes[offset++] = (byte)0X00;
            // Registers are 4 for the preamble plus one per pair of code bytes: 200 bytes give 104
            // registers and a data length of 208. Both fields are single bytes, so chunks must
            // stay at or below 246 bytes for 2 × registers to fit.
            Int32 bytecount = 4 + (codeList.Count / 2);
            txBytes[offset++] = (byte)bytecount;
            txBytes[offset++] = (byte)(bytecount * 2);

            // error_code = FUNCODE | BL_UPGRADE_INDICATOR (0x8000)
            // 0: normal, 1: error, 2: start of firmware, 3: normal firmware,
            // 4: end of firmware, 5: boot error, 6: erase error, 7: data error
            txBytes[offset++] = (byte)0X00;
            txBytes[offset++] = (byte)((first) ? (0X02) : (0X03));

            // start address
            Byte byte_1, byte_2, byte_3, byte_4;
            // registerAddress here is the firmware target address carried in the payload. The
            // Modbus register address comes from mUpdateCodeConfigAddr.
            AppSettings.dwordToBytes(registerAddress, out byte_1, out byte_2, out byte_3, out byte_4);
            txBytes[offset++] = byte_1;
            txBytes[offset++] = byte_2;
            txBytes[offset++] = byte_3;
            txBytes[offset++] = byte_4;

            // data
            txBytes[offset++] = (Byte)(codeList.Count / 0X100);
            // Code length in bytes, high byte first: 200 gives 0x00, 0xC8.
            txBytes[offset++] = (Byte)(codeList.Count % 0X100);
            for (int i = 0; i < codeList.Count; i++)
            {
                txBytes[offset++] = codeList[i];
            }

            // append crc16
            return Checksum.GetCrc16Full(txBytes, true);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="deviceAddress"></param>
        /// <returns></returns>
        public override Byte[] firmwareUpdateStartCommand(Int32 deviceAddress)
        {
            // Writes 1 to the first update-content register, the same address the data frames go
            // to.
            return writeSingleRegisterCommand(deviceAddress, mUpdateCodeConfigAddr, FW_UPDATE_START_VALUE);
        }

        public override Byte[] factoryResetCommand(int deviceAddress)
        {
            return writeSingleRegisterCommand(deviceAddress, FACTORY_RESET_REG, FACTORY_RESET_ENABLE_VALUE);
        }
        #endregion


        #region ReplyFrameVerification
        public override bool isReplyMessageValid(List<Byte> response)
        {
            // Six bytes is the shortest reply accepted.
            if (response.Count < 6)
                return false;

            // The CRC is computed over every byte except the last two.
            Int32 listLen = response.Count - REG_CRC16_LEN;
            Byte[] dataBytes = new Byte[listLen];
            for (int i = 0; i < listLen; i++)
            {
                dataBytes[i] = response[i];
            }

            UInt16 checkSum = Checksum.GetCrc16Value(dataBytes, listLen);
            // The received CRC is read high byte first (response[n − 2] × 256 + response[n − 1])
            // and must equal the value from Checksum.GetCrc16Value.
            return ((response[listLen] * 256UL + response[listLen + 1]) == checkSum);
        }

        /// <summary>
        /// Only the CRC decides the result; address is not compared with anything in the reply.
        /// </summary>
        public override bool parseCommandReply(Int32 address, List<Byte> replyList)
        {
            bool result = isReplyMessageValid(replyList);
            return result;
        }
        #endregion


        #region SystemLogCommands
        /// <summary>
        /// 12.1 read system log
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public override byte[] readSystemLog(int address)
        {
            // 60 registers of log text in one read.
            return readRegisterCommand(address, SYSTEM_LOG_READ_LOG_REG, SYSTEM_LOG_READ_LOG_LEN);
        }

        /// <summary>
        /// 12.2 jump to target
        /// </summary>
        /// <param name="address"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public override byte[] jumpToPreviousLog(int address, Int32 items)
        {
            // items is written as a single register value.
            return writeModbusSingleRegisterCommand(address, SYSTEM_LOG_GOTO_PREV_REG, items);
        }

        public override byte[] jumpToNextLog(int address, Int32 items)
        {
            return writeModbusSingleRegisterCommand(address, SYSTEM_LOG_GOTO_NEXT_REG, items);
        }

        public override byte[] resetSystemLogEntry(int address)
        {
            return writeModbusSingleRegisterCommand(address, SYSTEM_LOG_RESET_ENTRY_REG, 0x01);
        }

        /// <summary>
        /// Reads one register at the reset-entry address, which parseSystemLogTotalEntries then
        /// decodes.
        /// </summary>
        public override byte[] readSystemLogTotalEntries(int address)
        {
            return readRegisterCommand(address, SYSTEM_LOG_RESET_ENTRY_REG, 1);
        }

        public override bool parseSystemLogTotalEntries(List<byte> replyList, out int entries)
        {
            entries = 0;
            if (replyList.Count < (7))
                return false;

            // Bytes 3 and 4 are the data after the 3-byte header; 7 bytes is a full one-register
            // reply.
            entries = replyList[3] * 0X100 + replyList[4];

            return true;
        }

        public override byte[] readSystemLogStatus(int address)
        {
            return readRegisterCommand(address, SYSTEM_LOG_READ_STATE_REG, 1);
        }

        /// <summary>
        /// Removes the 3-byte header from the caller's list and passes the rest, CRC bytes
        /// included, to AppSettings.convertByteListToString rather than the method of the same name
        /// in this class.
        /// </summary>
        public override bool parseSystemLog(List<byte> replyList, out string logStr)
        {
            logStr = "";
            if (replyList.Count < 3)
                return false;

            replyList.RemoveRange(0, 3);
            logStr = AppSettings.convertByteListToString(replyList);
            // Drops every "%s, " and ends the text with ", ".
            logStr = logStr.Replace("%s, ", "") + ", ";

            return true;
        }
        #endregion



        #region DateTimeCommands
        /// <summary>
        /// 10.4 read time, date
        /// </summary>
        /// <param name="deviceAddress"></param>
        /// <returns></returns>
        public override Byte[] readSystemDateTimeCommand(int deviceAddress)
        {
            // Six registers, year through second, from 0x220.
            return readRegisterCommand(deviceAddress, DATE_TIME_REG_BASE, DATE_TIME_REG_STD_LEN);
        }

        public override bool parseSystemDateTimeValue(List<Byte> replyList, out Int32 year, out Int32 month, out Int32 day, out Int32 hour, out Int32 minute, out Int32 second)
        {
            // Needs 12 bytes, six registers of data starting at index 0, because getRegisterValue
            // counts from the start of the list. Shorter lists let the base implementation fill
            // the outputs and return false.
            if (replyList.Count < DEVICE_SERILAL_NUM_LEN)
            {
                base.parseSystemDateTimeValue(replyList, out year, out month, out day, out hour, out minute, out second);
                
                return false;
            }

            // Each field is one big-endian register: month bytes 0x00, 0x0C give 12.
            year = getRegisterValue(replyList, 0);
            month = getRegisterValue(replyList, 1);
            day = getRegisterValue(replyList, 2);
            hour = getRegisterValue(replyList, 3);
            minute = getRegisterValue(replyList, 4);
            second = getRegisterValue(replyList, 5);

            // This returns true after a full parse.
            return true;
        }
        #endregion
    }
}
