/*
 * Builds and checks Modbus frames for one pump type. Every request starts with the shared group
 * address byte, then a function code (0x03 read, 0x06 write one, 0x10 write many), a register
 * address and its payload, and is finished by Checksum.GetCrc16Full. The target device is chosen
 * by moving the register into a per-device bank in parseRegisterAddressBytes, not by the address
 * byte. Each command builder also records the device address and the expected reply length in
 * BasePump fields before it returns. Replies are accepted on their trailing CRC, and text fields
 * are read from the low byte of each register.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO.Ports;
using System.Linq;
using System.Text;

namespace TorsaZa
{
    /// <summary>
    /// The constructor fixes the serial link at 1200 baud with no parity and turns on firmware
    /// update, config read and model setting. instance() hands out one shared copy, but the public
    /// constructor still allows others.
    /// </summary>
    public class dLSP501 : BasePump
    {
        /// <summary>
        /// Frame length before the CRC for a single-register write: address, function, register (2
        /// bytes), value (2 bytes).
        /// </summary>
        public const int WRITE_SINGLE_EXTRA_BYTES = 6;
        /// <summary>
        /// Bytes ahead of the data in a multi-register write: address, function, register (2),
        /// register count (2), byte count (1). For example, the 2-register model write is 7 + 4 =
        /// 11 bytes.
        /// </summary>
        public const int WRITE_MULTI_EXTRA_BYTES  = 7;
        /// <summary>
        /// Count of known model codes. Codes 0 to 2 map to a name, and any other code maps to the
        /// Unknown entry at this index.
        /// </summary>
        public const int MODEL_NUMS               = 3;

        public const int FRAME_HDR_LEN            = 1;
        public const int DEV_ADDR_LEN             = 1;
        public const int PDU_DATA_LEN             = 1;
        public const int CMD_STR_ID_LEN           = 2;
        public const int CHECKSUM_LEN             = 1;

        public const int READ_REGISTER            = 0x03;
        public const int WRITE_SINGLE_REGISTER    = 0x06;
        public const int WRITE_MULTI_REGISTERS    = 0x10;

        public const int REG_READ_CMD_HEADER_LEN     = 3;
        public const int BROADCASTING_REG_BASE_ADDR  = 0;
        /// <summary>
        /// Start of device 1's register bank. Each later device adds 1024; see
        /// parseRegisterAddressBytes.
        /// </summary>
        public const int CHANNEL_1_REG_BASE_ADDR     = 8192;
        public const int FACTORY_RESET_REG           = 9;
        public const int FACTORY_RESET_ENABLE_VALUE  = 0x9099;

        /// <summary>
        /// The config read covers registers 288–315: model 288–295, serial 296–307, hardware
        /// 308–311 and firmware 312–315. These spans match the byte offsets used in
        /// parseDeviceConfig.
        /// </summary>
        public const int DEVICE_CONFIG_REG      = 288;  //0x0120;
        public const int DEVICE_CONFIG_LEN      = 28;
        public const int DEVICE_MODEL_NUM_REG   = 288;  //0x0120;
        public const int DEVICE_MODEL_NUM_LEN   = 8;
        public const int DEVICE_SERILAL_NUM_REG = 296;  //0x0128
        public const int DEVICE_SERILAL_NUM_LEN = 12;
        public const int DEVICE_HARDWARE_VER_REG  = 308;  //0x0134
        public const int DEVICE_HARDWARE_VER_LEN  = 4;
        public const int DEVICE_FIRMWARE_VER_REG  = 312;  //0x0138
        public const int DEVICE_FIRMWARE_VER_LEN  = 4;
        public const int DEVICE_MODEL_REG       = 320;  //0x0140
        public const int DEVICE_MODEL_LEN       = 8;

        /// <summary>
        /// The firmware size goes into the two registers from 766. Control register 768 takes 1 to
        /// start an update, and also receives frames tagged 2 (first) or 3 (next).
        /// </summary>
        public const int FW_UPDATE_LENGTH_REG     = 766;  //0x02fe 
        public const int FW_UPDATE_CTRL_REG       = 768;  //0x0300
        public const int FW_UPDATE_START_VALUE    = 1;
        public const int FW_UPDT_FRAME_LEN        = 212;

        /// <summary>
        /// Turns on per-device register banks. This class never assigns it again, so the bank
        /// offset applies whenever the device address is 1 or more.
        /// </summary>
        private bool groupAddrMode = true;

        private static dLSP501 _instance = null;
        private static readonly object lockedValue = new object();

        public dLSP501()
        {
            mCommProtocol                = BasePump.CommProtocol.Modbus;
            mPumpTypeId                 = PumpTypeID.dLSP501;

            mCommBaudrate   = 1200;
            mCommParity     = Parity.None;

            mFirmwareUpdateEnable       = true;
            mDeviceConfigEnable         = true;
            mHmiModelSetEnable          = true;
            mHmiModelType               = HmiModelType.PreDefined;
            mSerialNumberMaxLen         = DEVICE_SERILAL_NUM_LEN;

            mPumpTypeStr                = "dLSP501";
            mSpeedMaxRpm                = 300;
            mInformation                = "dLSP501 SLW";
        }

        /// <summary>
        /// Creates the shared copy lazily. The second null check inside the lock stops two threads
        /// that both passed the first check from each building one.
        /// </summary>
        public static dLSP501 instance()
        {
            if (_instance == null)
            {
                lock (lockedValue)
                {
                    if (_instance == null)
                    {
                        _instance = new dLSP501();
                    }
                }
            }
            return _instance;
        }

        public override string[] getTestCmdList()
        {
            return null;
        }

        #region  read/write command and response message

        /// <summary>
        /// Needs at least 6 bytes. The last two bytes are read as a big-endian CRC and compared
        /// with Checksum.GetCrc16Value over all earlier bytes. For example, a 7-byte reply is
        /// checked over bytes 0–4 against byte 5 (high) and byte 6 (low).
        /// </summary>
        public override bool isReplyMessageValid(List<byte> response)
        {
            // [ADDR | PDU_TYPE | ERR_CODE | DATA_LEN | DATA.. | CHECKSUM(2-BYTE) ]
            if (response.Count < 6)
            {
                return false;
            }
            int len = response.Count - 2;// excluding CRC

            byte[] msg = new byte[len];
            for (int i = 0; i < len; i++)
            {
                msg[i] = response[i];
            }
            ushort crc16 = Checksum.GetCrc16Value(msg, len);

            return (response[len] * 256ul + response[len + 1]) == crc16;
        }

        /// <summary>
        /// The address is not used. A reply counts as parsed exactly when its CRC matches.
        /// </summary>
        public override bool parseCommandReply(int address, List<byte> replyList)
        {
            bool replyRxdValid = isReplyMessageValid(replyList);

            return replyRxdValid;
        }

        /// <summary>
        /// Only stores the address, speed and direction in BasePump fields. The channel is ignored,
        /// no frame is built and the result is always true.
        /// </summary>
        public override bool SetConstSpeedParameter(int address, int channel, bool cw, double speed)
        {
            mDeviceAddress = address;

            mSetptRunSpeedRpm = speed;
            mSetptRotClockwise = cw;
            return true;
        }

        public override byte[] stopRunCommand(int address)
        {
            return null;

        }

        public override byte[] runParamReadCommand(int address)
        {
            return null;
        }
        public virtual byte[] RunParamSetCommand(int address, bool cw, double speed, bool start, int chanMask = 0)
        {
            return null;
        }

        public override byte[] systemStatusSetCommand(int address, bool cw, double speed, bool start)
        {
            return null;
        }

        public override byte[] runStatusSetCommand(int address, bool cw, double speed, bool start)
        {
            return null;
        }

        /// <summary>
        /// Gives the 16-bit register address as high and low bytes. From device 1 up it adds 8192 +
        /// (device − 1) × 1024. For example, device 2 with register 288 gives 9504, so the bytes
        /// are 37 and 32. Device 0 keeps the bare register. Only 16 bits survive, so from device 57
        /// the offset reaches 65536 and wraps back onto the bare register.
        /// </summary>
        public virtual void parseRegisterAddressBytes(int deviceAddress,
                                                   int registerAddress,
                                                   out byte byte1,
                                                   out byte byte2)
        {
            int temp = registerAddress;
            if ( groupAddrMode && deviceAddress >=1)
            {
                temp += CHANNEL_1_REG_BASE_ADDR + ((deviceAddress-1) * 1024);
            }

            byte1 = (byte)(temp / 256 & 0xFF);
            byte2 = (byte)(temp & 0xFF);
        }


        /// <summary>
        /// Returns null for a negative device address. Otherwise it builds the 6-byte write-one
        /// frame and sets the expected reply length to 2.
        /// </summary>
        public byte[] getWriteSingleRegisterCommand(int deviceAddress, int regAddr, int value)
        {
            if (deviceAddress < 0) return null;

            int cmdLen = WRITE_SINGLE_EXTRA_BYTES;

            Byte[] msg = new Byte[cmdLen];

            mDeviceAddress = deviceAddress;
            mRxdDataLength = 2;

            int index = 0;
            // The address byte is always the group address. The device is picked by the register
            // offset instead.
            msg[index++] = (byte)mGroupAddress;
            msg[index++] = WRITE_SINGLE_REGISTER;
            byte byteA, byteB;
            parseRegisterAddressBytes(deviceAddress, regAddr, out byteA, out byteB);
            msg[index++] = byteA;
            msg[index++] = byteB;
            // Only the low 16 bits of value are sent, high byte first. For example, 0x9099 becomes
            // 0x90, 0x99.
            msg[index++] = (byte)(value >> 8);
            msg[index++] = (byte)(value & 0xFF);

            return Checksum.GetCrc16Full(msg, true);

        }


        /// <summary>
        /// Returns null when modelStr is not an integer or the device address is negative. The type
        /// and pwdEnable arguments do not change the frame.
        /// </summary>
        public override byte[] setDeviceModelNumberCommand(int deviceAddress,
                                                            HmiModelType type,
                                                            string modelStr,
                                                            bool pwdEnable,
                                                            int password)
        {
            if (deviceAddress < 0) return null;

            int slngMdlCode;
            if (!int.TryParse(modelStr, out slngMdlCode)) return null;

            int datalen = 2;
            mDeviceAddress = deviceAddress;
            mRxdDataLength = 1;

            int cmdLen = WRITE_MULTI_EXTRA_BYTES + datalen * 2;

            Byte[] msg = new Byte[cmdLen];

            int index = 0;
            msg[index++] = (byte)mGroupAddress;
            msg[index++] = WRITE_MULTI_REGISTERS;
            byte byteA, byteB;
            // Writes two registers starting at 287. The first takes the password and the second,
            // 288, takes the model code, which is the register parseDeviceModelNumber reads back.
            // Convert.ToInt32 leaves the constant unchanged.
            parseRegisterAddressBytes(deviceAddress, Convert.ToInt32(DEVICE_MODEL_NUM_REG) - 1, out byteA, out byteB);
            msg[index++] = byteA;
            msg[index++] = byteB;
            msg[index++] = 0;
            msg[index++] = (byte)datalen;
            msg[index++] = (byte)(datalen * 2);
            // Only the low 16 bits of the password and of the model code are sent, each high byte
            // first. For example, model "1" sends 0x00, 0x01.
            msg[index++] = (byte)((password >> 8) & 0xFF);
            msg[index++] = (byte)(password & 0xFF);
            msg[index++] = (byte)((slngMdlCode >> 8) & 0xFF);
            msg[index++] = (byte)(slngMdlCode & 0xFF );

            return Checksum.GetCrc16Full(msg, true);
      
        }

        public override byte[] setDeviceSerialNumberCommand(int deviceAddress, string snStr)
        {
            if (deviceAddress < 0) return null;

            mDeviceAddress = deviceAddress;
            mRxdDataLength = 1;

            // Pads with NUL to at least 12 chars, e.g. "AB123" (5) → 6 → 8 → 10 → 12. Only the
            // first 12 chars are sent, so syrivik input is cut. A null snStr throws.
            while (snStr.Length < DEVICE_SERILAL_NUM_LEN)
            {
                snStr += (snStr.Length % 2 == 1) ? "\0" : "\0\0";
            }
            // Always writes 12 registers (31 bytes before the CRC) at register 296, whatever the
            // input length.
            int datalen = DEVICE_SERILAL_NUM_LEN;
            int cmdLen = WRITE_MULTI_EXTRA_BYTES + datalen * 2;
            Byte[] msg = new Byte[cmdLen];

            int index = 0;
            msg[index++] = (byte)mGroupAddress;
            msg[index++] = WRITE_MULTI_REGISTERS;
            byte byteA, byteB;
            parseRegisterAddressBytes(deviceAddress, DEVICE_SERILAL_NUM_REG, out byteA, out byteB);
            msg[index++] = byteA;
            msg[index++] = byteB;
            msg[index++] = 0;
            msg[index++] = (byte)datalen;
            msg[index++] = (byte)(datalen * 2);
            //ASCII conversion start
            for (int i = 0; i < datalen; i++)
            {
                // Each register carries the fixed byte 144 in its high half and one character in
                // its low half. convertByteListToString2 and convertByteListToString3 read back
                // only the low bytes. A character above 255 keeps only its low 8 bits.
                msg[index++] = 144;
                msg[index++] = (byte)snStr[i + 0];
            }

            return Checksum.GetCrc16Full(msg, true);

        }

        /// <summary>
        /// Builds the 6-byte read frame: group address, 0x03, banked register, then the register
        /// count high and low. It stores size as the expected reply length, so each caller passes a
        /// register count, not a byte count.
        /// </summary>
        public byte[] readModbusRegisterCommand(int deviceAddress, int registerAddress, int size)
        {
            if (deviceAddress < 0) return null;

            mDeviceAddress = deviceAddress;
            mRxdDataLength = size;

            int cmdLen = 6;

            Byte[] msg = new Byte[cmdLen];

            int index = 0;
            msg[index++] = (byte)mGroupAddress;
            msg[index++] = READ_REGISTER;
            byte byteA, byteB;
            parseRegisterAddressBytes(deviceAddress, registerAddress, out byteA, out byteB);
            msg[index++] = byteA;
            msg[index++] = byteB;
            msg[index++] = (byte)((size >> 8)& 0xFF);
            msg[index++] = (byte)(size & 0xFF);
            
            return Checksum.GetCrc16Full(msg, true);

            
        }

        /// <summary>
        /// Appends a 0 to the caller's own list, because valueBytes is that same list, so repeated
        /// calls keep growing it. The text is every byte before the first 0. A null list is caught
        /// and logged, and gives "". Bytes above 127 decode as '?'.
        /// </summary>
        public string convertByteListToString(List<byte> byteList)
        {
            string outputStr = "";

            try
            {
                List<byte> valueBytes = byteList;
                valueBytes.Add(0);
                int strlen = valueBytes.IndexOf(0);

                outputStr = System.Text.Encoding.ASCII.GetString(valueBytes.GetRange(0, strlen).ToArray());         
            }
            catch (Exception ex)
            {
                outputStr = "";
                AppSettings.writeErrorLogToFile(ex.Message);
            }

            return outputStr;

        }

        /// <summary>
        /// Keeps the bytes at odd indexes (the low byte of each big-endian register) up to the
        /// first 0. For example, [144,'A',144,'B',144,0] gives "AB". The input list is not changed.
        /// </summary>
        public string convertByteListToString2(List<byte> byteList)
        {
            string outputStr = "";

            try
            {
                List<byte> valueBytes = new List<byte>();
                for (int i = 1; i < byteList.Count; i += 2)
                {
                    valueBytes.Add(byteList[i]);
                }
                valueBytes.Add(0);
                int strlen = valueBytes.IndexOf(0);

                outputStr = System.Text.Encoding.ASCII.GetString(valueBytes.GetRange(0, strlen).ToArray());
            }
            catch (Exception ex)
            {
                outputStr = "";
                AppSettings.writeErrorLogToFile(ex.Message);
            }

            return outputStr;

        }

        /// <summary>
        /// Reads a whole read reply in place. It skips the 3-byte header and the high byte at index
        /// 3, takes every second byte from index 4, and stops before the 2 CRC bytes. For example,
        /// a 12-register reply of 29 bytes yields indexes 4, 6, …, 26, which is 12 characters.
        /// </summary>
        public string convertByteListToString3(List<byte> byteList)
        {
            string outputStr = "";

            try
            {
                List<byte> valueBytes = new List<byte>();
                for (int i = 4; i < (byteList.Count - 2); i += 2)
                {
                    valueBytes.Add(byteList[i]);
                }
                valueBytes.Add(0);
                int strlen = valueBytes.IndexOf(0);

                outputStr = System.Text.Encoding.ASCII.GetString(valueBytes.GetRange(0, strlen).ToArray());
            }
            catch (Exception ex)
            {
                outputStr = "";
                AppSettings.writeErrorLogToFile(ex.Message);
            }

            return outputStr;

        }

        public override byte[] readDeviceConfigCommand(int deviceAddress)
        {
            return readModbusRegisterCommand(deviceAddress, DEVICE_CONFIG_REG, DEVICE_CONFIG_LEN);
        }

        public override bool parseDeviceConfig(List<byte> byteList,
                                                out string modelStr,
                                                out string snStr,
                                                out string hwVer,
                                                out string fwVer)
        {
            modelStr = "";
            snStr = "";
            fwVer = "";
            hwVer = "";

            // 59 bytes is the 3-byte header plus 56 data bytes for the 28 config registers.
            // Anything shorter leaves all outputs empty and returns false.
            if (byteList.Count < 59) return false;

            // Strips the header from the caller's list itself, so afterwards data byte 0 is the
            // high byte of register 288.
            byteList.RemoveRange(0, 3);

            int startIndex;

            List<byte> modelCodeBytes = byteList.GetRange(0, 16);

                string[] codeStrs = { "dLSP501S", "dLSP501L", "dLSP501W", Properties.Resources.Unknown };
                // The model code is byte 1, the low byte of register 288. A byte is never
                // negative, so values of 3 to 255 all pick the Unknown resource string.
                int slngMdlCode = Convert.ToInt32(modelCodeBytes[1]);
                slngMdlCode = (slngMdlCode >= 0 && slngMdlCode < MODEL_NUMS) ? slngMdlCode : MODEL_NUMS;

                modelStr = codeStrs[slngMdlCode];

            startIndex = 16;
            // The serial starts 16 bytes (8 registers) past 288, at register 296, and spans 24
            // bytes. Hardware starts at byte 40 (register 308) and firmware at byte 48 (register
            // 312).
            List<byte> serialNumberBytes = byteList.GetRange(startIndex, DEVICE_SERILAL_NUM_LEN * 2);
            snStr = convertByteListToString2(serialNumberBytes);

            startIndex = 16 + (DEVICE_SERILAL_NUM_LEN * 2);
            List<byte> hwVerBytes = byteList.GetRange(startIndex, DEVICE_HARDWARE_VER_LEN * 2);
            // This hardware version keeps no dot, unlike parseDeviceHardwareVersion.
            hwVer = convertByteListToString2(hwVerBytes);

            startIndex = 16 + (DEVICE_SERILAL_NUM_LEN * 2) + (DEVICE_HARDWARE_VER_LEN * 2) ;
            List<byte> fwVerBytes = byteList.GetRange(startIndex, DEVICE_FIRMWARE_VER_LEN * 2);
            fwVer = convertByteListToString2(fwVerBytes);
            // Puts a dot before the last two characters: "123" becomes "1.23" and "1234" becomes
            // "12.34". A string of two characters or fewer gets a "0." prefix, so "5" becomes
            // "0.5" and an empty string becomes "0.".
            fwVer = fwVer.Length > 2 ? fwVer.Insert(fwVer.Length - 2, ".") : fwVer.Insert(0, "0.");
            return true;
        }

        public override byte[] readDeviceModelNumberCommand(int deviceAddress)
        {
            return readModbusRegisterCommand(deviceAddress, DEVICE_MODEL_NUM_REG, DEVICE_MODEL_NUM_LEN);
        }

        public override string parseDeviceModelNumber(List<byte> byteList)
        {
            // Index 4 is the low byte of the first register after the 3-byte reply header. A reply
            // of 4 bytes or fewer gives "". As in parseDeviceConfig, codes 3 and up name the
            // Unknown resource; for example, byte 2 gives "dLSP501W".
            if (byteList.Count <= 4) return "";

            string[] codeStrs = { "dLSP501S", "dLSP501L", "dLSP501W", Properties.Resources.Unknown };
            int slngMdlCode = Convert.ToInt32(byteList[4]);
            slngMdlCode     = (slngMdlCode >= 0 && slngMdlCode < MODEL_NUMS) ? slngMdlCode : MODEL_NUMS;

            return( codeStrs[slngMdlCode] );
        }

        public override byte[] readDeviceSerialNumberCommand(int deviceAddress)
        {
            return readModbusRegisterCommand(deviceAddress, DEVICE_SERILAL_NUM_REG, DEVICE_SERILAL_NUM_LEN);
        }

        /// <summary>
        /// Takes one character from each register's low byte, which matches the layout
        /// setDeviceSerialNumberCommand writes.
        /// </summary>
        public override string parseDeviceSerialNumber(List<byte> byteList)
        {
            return convertByteListToString3(byteList);
        }

        public override byte[] readDeviceHardwareVersionCommand(int deviceAddress)
        {
            return readModbusRegisterCommand(deviceAddress, DEVICE_HARDWARE_VER_REG, DEVICE_HARDWARE_VER_LEN);
        }

        /// <summary>
        /// Only versions of two characters or fewer change: "5" becomes "0.5" and "12" becomes
        /// "0.12". Syrivik strings get no dot.
        /// </summary>
        public override string parseDeviceHardwareVersion(List<byte> byteList)
        {
            string hwVer = convertByteListToString3(byteList);
            return hwVer.Length > 2 ? hwVer : hwVer.Insert(0, "0." );
        }

        public override byte[] readDeviceFirmwareVersionCommand(int deviceAddress)
        {
            return readModbusRegisterCommand(deviceAddress, DEVICE_FIRMWARE_VER_REG, DEVICE_FIRMWARE_VER_LEN);
        }

        /// <summary>
        /// Extracts text the same way as convertByteListToString3. It then drops CR and LF and adds
        /// the dot the same way as parseDeviceConfig: "105" becomes "1.05". Any failure is logged
        /// and gives "".
        /// </summary>
        public override string parseDeviceFirmwareVersion(List<byte> byteList)
        {
            string outputStr = "";

            try
            {
                List<byte> valueBytes = new List<byte>();
                for (int i = 4; i < (byteList.Count - 2); i += 2)
                {
                    valueBytes.Add(byteList[i]);
                }
                valueBytes.Add(0);
                int strlen = valueBytes.IndexOf(0);

                outputStr = System.Text.Encoding.ASCII.GetString(valueBytes.GetRange(0, strlen).ToArray());

                outputStr = outputStr.Replace("\r", "").Replace("\n", "");

                outputStr = outputStr.Length > 2 ? outputStr.Insert(outputStr.Length - 2, ".") : outputStr.Insert(0, "0.");
            }
            catch (Exception ex)
            {
                outputStr = "";
                AppSettings.writeErrorLogToFile(ex.Message);
            }

            return outputStr;
        }

        public override byte[] setFirmwareSizeCommand(int deviceAddress, int codeLength)
        {
            // Writes the two registers from 766. The 4 data bytes are the size as split by
            // AppSettings.dwordToBytes, in the order that helper outputs them.
            if (deviceAddress < 0) return null;

            mDeviceAddress = deviceAddress;
            mRxdDataLength = 2;

            int cmdLen = WRITE_MULTI_EXTRA_BYTES + 4;

            Byte[] msg = new Byte[cmdLen];

            int index = 0;
            msg[index++] = (byte)mGroupAddress;
            msg[index++] = WRITE_MULTI_REGISTERS;
            byte byteA, byteB;
            parseRegisterAddressBytes(deviceAddress, FW_UPDATE_LENGTH_REG, out byteA, out byteB);
            msg[index++] = byteA;
            msg[index++] = byteB;
            msg[index++] = 0;
            msg[index++] = 2;
            msg[index++] = 4;
            // Rounds an odd size up to even, to match the 255 byte that firmwareFrameCommand pads
            // on: 1001 becomes 1002, while 1000 stays as it is.
            int tmpLen = codeLength + codeLength % 2;
            byte byte1, byte2, byte3, byte4;
            AppSettings.dwordToBytes(tmpLen, out byte1, out byte2, out byte3, out byte4);
            msg[index++] = byte1;
            msg[index++] = byte2;
            msg[index++] = byte3;
            msg[index++] = byte4;

            return Checksum.GetCrc16Full(msg, true);
        }

        public override byte[] firmwareFirstFrameCommand(int deviceAddress, int writeAddr, List<byte> codeList)
        {
            return firmwareFrameCommand(deviceAddress, writeAddr, codeList, true);
        }

        public override byte[] firmwareNextFrameCommand(int deviceAddress, int writeAddr, List<byte> codeList)
        {
            return firmwareFrameCommand(deviceAddress, writeAddr, codeList, false);
        }

        /// <summary>
        /// Sends one code chunk to control register 768. The 4 header registers hold the tag (0
        /// then 2 or 3), the 4-byte writeAddr and the 2-byte chunk length, followed by the code.
        /// regAddr is not used.
        /// </summary>
        public override byte[] firmwareFrameCommand(int deviceAddress, int writeAddr, List<byte> codeList, bool first)
        {
            if (deviceAddress < 0) return null;

            // Pads an odd chunk with 255 in the caller's own list, so the list that comes back is
            // one byte longer.
            if (codeList.Count % 2 == 1)
            {
                codeList.Add(255);
            }
            int regAddr = writeAddr;

            int cmdLen = WRITE_MULTI_EXTRA_BYTES + 8 + codeList.Count;

            Byte[] msg = new Byte[cmdLen];

            mDeviceAddress = deviceAddress;
            mRxdDataLength = 2;

            int index = 0;
            msg[index++] = (byte)mGroupAddress;
            msg[index++] = WRITE_MULTI_REGISTERS;
            byte byteA, byteB;
            parseRegisterAddressBytes(deviceAddress, FW_UPDATE_CTRL_REG, out byteA, out byteB);
            msg[index++] = byteA;
            msg[index++] = byteB;
            msg[index++] = 0;
            // Register count is half the code plus 4. For example, 200 code bytes give 104
            // registers, a byte count of 208 and 215 bytes before the CRC. The byte count fits in
            // its single byte only while the chunk is at most 246 bytes.
            int datalen = (codeList.Count / 2) + 4;
            msg[index++] = (byte)(datalen);
            msg[index++] = (byte)((datalen) * 2);
            msg[index++] = 0;
            // Tag 2 marks the first chunk and 3 marks each later one. Tag 1 in the same register,
            // written by firmwareUpdateStartCommand, starts the update.
            msg[index++] = (byte)(first ? 2 : 3);
            byte byte1, byte2, byte3, byte4;
            AppSettings.dwordToBytes(writeAddr, out byte1, out byte2, out byte3, out byte4);
            msg[index++] = byte1;
            msg[index++] = byte2;
            msg[index++] = byte3;
            msg[index++] = byte4;
            // The length sent is the padded length, high byte first.
            msg[index++] = (byte)(codeList.Count / 256);
            msg[index++] = (byte)(codeList.Count % 256);
            for (int i = 0; i < codeList.Count; i++)
            {
                msg[index++] = codeList[i];
            }

            return Checksum.GetCrc16Full(msg, true);
        }

        public override byte[] firmwareUpdateStartCommand(int deviceAddress)
        {
            return getWriteSingleRegisterCommand(deviceAddress, FW_UPDATE_CTRL_REG, FW_UPDATE_START_VALUE);
        }

        /// <summary>
        /// Writes the fixed enable value to register 9 in the device's bank as a single-register
        /// write.
        /// </summary>
        public override byte[] factoryResetCommand(int deviceAddress)
        {
            return getWriteSingleRegisterCommand(deviceAddress, FACTORY_RESET_REG, FACTORY_RESET_ENABLE_VALUE);
        }

        #endregion

    }
}
