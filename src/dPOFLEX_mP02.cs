/*
 * Builds and parses Modbus frames for a second pump type over a 115200-baud link with even parity.
 * Unlike the banked scheme, each frame starts with the device address itself, and registers are
 * sent unshifted. Text goes out two characters per register with the pair swapped, and
 * convertByteListToString swaps it back on reading. Each builder records the device address and
 * the expected reply length in BasePump fields. The device config read yields the model and serial
 * only; the hardware and firmware versions are reported as not applicable.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TorsaZa
{
    /// <summary>
    /// Reachable only through instance(), because the constructor is private.
    /// </summary>
    internal class dPOFLEX_mP02 : BasePump
    {


        public const int READ_REGISTER = 0x03;
        public const int WRITE_SINGLE_REGISTER = 0x06;
        public const int WRITE_MULTI_REGISTERS = 0x10;
        public const int REG_READ_CMD_HEADER_LEN = 3;

        public const int DEVICE_CONFIG_REG = 288;
        public const int DEVICE_CONFIG_LEN = 20;
        public const int DEVICE_MODEL_NUM_REG = 288;
        public const int DEVICE_MODEL_NUM_LEN = 8;
        public const int DEVICE_SERILAL_NUM_REG = 296;
        public const int DEVICE_SERILAL_NUM_LEN = 12;
        public const int DEVICE_MODEL_REG = 320;
        public const int DEVICE_MODEL_LEN = 8;
        public const int FW_UPDT_FRAME_LEN = 212;

        private const string _runParamSetCmd = "WJ";



        private static dPOFLEX_mP02 _instance = null;
        private static readonly object lockedValue = new object();

        /// <summary>
        /// The single test step this pump offers: constant clockwise 150 rpm for 10 seconds.
        /// </summary>
        private string[] testCmdList = new string[]{
                    "Step; Type:ConstSpeedRpm, Mode:Clockwise, ConstSpeedValue:150, ConstSpeedUnit:rpm, ConstTimeValue:10.0, ConstTimeUnit:second"
                        };

        private dPOFLEX_mP02()
        {
            mCommProtocol                = BasePump.CommProtocol.Modbus;
            mPumpTypeId                 = PumpTypeID.dPOFLEX_mP02;
            mCommBaudrate = 115200;
            mCommParity = Parity.Even;

            
            mFirmwareUpdateEnable       = false;
            mDeviceConfigEnable         = true;
            mHmiModelSetEnable          = true;
            mHmiModelType               = HmiModelType.PreDefined;
            mPumpTypeStr = "dPOFLEX-mP02";

            mSpeedMaxRpm = 300;
            mRunParamSetCmd = _runParamSetCmd;

            mInformation = "dPOFLEX BP02/GP02";
        }

        public static dPOFLEX_mP02 instance()
        {
            if (_instance == null)
            {
                lock (lockedValue)
                {
                    if (_instance == null)
                    {
                        _instance = new dPOFLEX_mP02();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Puts the run-parameter command string back to the same "WJ" the constructor sets.
        /// </summary>
        public override void setCommandString()
        {
            mRunParamSetCmd = _runParamSetCmd;
        }


        public override string[] getTestCmdList()
        {
            return testCmdList;
        }

        public override byte[] runParamReadCommand(int address)
        {
            return base.runParamReadCommand(address);
        }

        /// <summary>
        /// Stops by sending the base run-parameter frame with start set to false. It reuses the
        /// last stored direction and speed rather than taking new ones.
        /// </summary>
        public override byte[] stopRunCommand(int address)
        {
            return base.runParamSetCommand(address, mSetptRotClockwise, mSetptRunSpeedRpm, false);
        }

        #region  read/write command and response message

        /// <summary>
        /// Ignores deviceAddress and splits offset into high and low bytes as it stands; every
        /// caller passes 0. For example, 296 gives 1 and 40.
        /// </summary>
        public virtual void registerAddressBytes(int deviceAddress, 
                                                   int offset, 
                                                   out byte byte1, 
                                                   out byte byte2)
        {
            int temp = offset;

            byte1 = (byte)(temp / 256 & 0xFF);
            byte2 = (byte)(temp & 0xFF);
        }

        /// <summary>
        /// Same check as the other pump type: at least 6 bytes, with the last two bytes being a
        /// big-endian CRC over everything before them.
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

        public override byte[] setDeviceModelNumberCommand(int deviceAddress,
                                                            HmiModelType setType,
                                                            string modelStr,
                                                            bool pwdEnable,
                                                            int password)
        {

            // A null modelStr throws on the Length check below. The setType, pwdEnable and
            // password arguments do not change the frame.
            if (deviceAddress < 0) return null;

            // Always appends at least one NUL to reach an even length. "ABC" becomes "ABC\0" and
            // "AB" becomes "AB\0\0", both 2 registers. At most the 8 model registers are written.
            modelStr += (modelStr.Length % 2 == 1) ? "\0" : "\0\0";
            int datalen = Math.Min(modelStr.Length / 2, DEVICE_MODEL_NUM_LEN);

            mDeviceAddress = deviceAddress;
            mRxdDataLength = 1;

            // For example, "ABC" pads to "ABC\0". That makes 2 registers and 11 bytes before the
            // CRC.
            int cmdLen = 7 + datalen * 2;

            Byte[] msg = new Byte[cmdLen];

            int index = 0;
            msg[index++] = (byte)deviceAddress;
            msg[index++] = WRITE_MULTI_REGISTERS;
            byte byteA, byteB;
            registerAddressBytes(0, DEVICE_MODEL_NUM_REG, out byteA, out byteB);
            msg[index++] = byteA;
            msg[index++] = byteB;
            msg[index++] = 0;
            msg[index++] = (byte)datalen;
            msg[index++] = (byte)(datalen * 2);
            //ASCII conversion start
            for (int i = 0; i < datalen; i++)
            {
                // Each register sends its second character as the high byte and its first as the
                // low byte: "AB" goes out as 'B', 'A'. convertByteListToString undoes this swap.
                msg[index++] = (byte)((modelStr[2 * i + 1]));
                msg[index++] = (byte)(modelStr[2 * i + 0]);
            }

            return Checksum.GetCrc16Full(msg, true);

        }

        public override byte[] setDeviceSerialNumberCommand(int deviceAddress, string snStr)
        {
            if (deviceAddress < 0) return null;

            mDeviceAddress = deviceAddress;
            mRxdDataLength = 1;

            // Padding happens once and only under 12 chars, so the register count follows the
            // string: "SN123" makes 3 registers. At 12 chars or more only an odd length gets one
            // NUL, so its last character still fills a register.
            if (snStr.Length < DEVICE_SERILAL_NUM_LEN)
            {
                snStr += (snStr.Length % 2 == 1) ? "\0" : "\0\0";
            }
            else if (snStr.Length % 2 == 1)
            {
                snStr += "\0";
            }

            // No cap is applied here. A 30-character serial writes 15 registers, running past the
            // 12 that parseDeviceConfig reads.
            int datalen = snStr.Length / 2;

            int cmdLen = 7 + datalen * 2;

            Byte[] msg = new Byte[cmdLen];

            int index = 0;
            msg[index++] = (byte)deviceAddress;
            msg[index++] = WRITE_MULTI_REGISTERS;
            byte byteA, byteB;
            registerAddressBytes(0, DEVICE_SERILAL_NUM_REG, out byteA, out byteB);
            msg[index++] = byteA;
            msg[index++] = byteB;
            msg[index++] = 0;
            msg[index++] = (byte)datalen;
            msg[index++] = (byte)(datalen * 2);
            //ASCII conversion start
            for (int i = 0; i < datalen; i++)
            {
                msg[index++] = (byte)((snStr[2 * i + 1]));
                msg[index++] = (byte)(snStr[2 * i + 0]);
            }

            return Checksum.GetCrc16Full(msg, true);

        }

        /// <summary>
        /// Same read frame as the banked variant, but the address byte is the device address and
        /// the register is not shifted. The expected reply length is set to the register count.
        /// </summary>
        public byte[] readModbusRegisterCommand(int deviceAddress, int registerAddress, int size)
        {
            if (deviceAddress < 0) return null;

            mDeviceAddress = deviceAddress;
            mRxdDataLength = size;

            int cmdLen = 6;

            Byte[] msg = new Byte[cmdLen];

            int index = 0;
            msg[index++] = (byte)deviceAddress;
            msg[index++] = READ_REGISTER;
            byte byteA, byteB;
            registerAddressBytes(0, registerAddress, out byteA, out byteB);
            msg[index++] = byteA;
            msg[index++] = byteB;
            msg[index++] = (byte)((size >> 8) & 0xFF);
            msg[index++] = (byte)(size & 0xFF);

            return Checksum.GetCrc16Full(msg, true);
        }

        public override byte[] readDeviceFirmwareVersionCommand(int address)
        {
            return null;
        }

        /// <summary>
        /// Changes the caller's list. It pads an odd count with 0, swaps each byte pair in place,
        /// then adds a trailing 0 so IndexOf always finds an end. For example, ['B','A',0,'C']
        /// becomes "ABC". Any error is logged and gives "".
        /// </summary>
        public string convertByteListToString(List<byte> byteList)
        {
            string outputStr = "";

            try
            {
                List<byte> valueBytes = byteList;
                if ((byteList.Count % 2) == 1)
                {
                    valueBytes.Add(0);
                }

                for (int i = 0; i < valueBytes.Count; i += 2)
                {
                    byte swapByte = valueBytes[i];
                    valueBytes[i] = valueBytes[i + 1];
                    valueBytes[i + 1] = swapByte;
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
        /// Keeps only the odd-index (low) byte of each register, up to the first 0. The input is
        /// left unchanged.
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
                AppSettings.writeErrorLogToFile("Byte list to string conversion error:" + ex.Message);
            }

            return outputStr;

        }

        
        /// <summary>
        /// Unlike the other pump type, this takes every byte from index 3 up to the CRC, not every
        /// second byte. It stops at the first 0, drops CR and LF, and adds no dot.
        /// </summary>
        public override string parseDeviceFirmwareVersion(List<byte> byteList)
        {
            string outputStr = "";

            try
            {
                List<byte> valueBytes = new List<byte>();
                for (int i = 3; i < (byteList.Count - 2); i += 1)
                {
                    valueBytes.Add(byteList[i]);
                }
                valueBytes.Add(0);
                int strlen = valueBytes.IndexOf(0);

                outputStr = System.Text.Encoding.ASCII.GetString(valueBytes.GetRange(0, strlen).ToArray());

                outputStr = outputStr.Replace("\r", "").Replace("\n", "");
            }
            catch (Exception ex)
            {
                outputStr = "";
                AppSettings.writeErrorLogToFile(ex.Message);
            }

            return outputStr;
        }
        
        #endregion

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
            snStr    = "";
            fwVer    = "";
            hwVer    = "";

            

            // 43 bytes is the 3-byte header plus 40 data bytes for the 20 config registers. After
            // the header is removed from the caller's list, model and serial are read from copies
            // made by GetRange, so the swapping does not touch byteList.
            if (byteList.Count < 43) return false;

            byteList.RemoveRange(0, 3);


            int startIndex;

            List<byte> modelCodeBytes = byteList.GetRange(0, 16);
            modelStr = convertByteListToString(modelCodeBytes);
            // An empty model, once CR and LF are removed, is reported with the NotApplicable
            // resource.
            modelStr = modelStr.Replace("\r", "").Replace("\n", "");
            if (modelStr.Length == 0)
            {
                modelStr = Properties.Resources.NotApplicable;
            }

            startIndex = 16;
            // The serial takes 12 registers starting 8 registers (16 bytes) after 288, which is
            // register 296.
            List<byte> serialNumberBytes = byteList.GetRange(startIndex, 12 * 2);
            snStr = convertByteListToString(serialNumberBytes);

            // These versions are not read here, and readDeviceFirmwareVersionCommand returns null
            // for this pump type.
            hwVer = Properties.Resources.NotApplicable;
            fwVer = Properties.Resources.NotApplicable;


            return true;
            
        }
    }
}
