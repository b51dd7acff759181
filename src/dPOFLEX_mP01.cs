/*
 * Builds and decodes Modbus RTU frames for one pump model, held as a single shared object that
 * instance() creates on first use. Outgoing requests are built byte by byte: device address,
 * function code, big-endian register address and count, then data. Each frame then goes to
 * Checksum.GetCrc16Full for its trailing CRC. The configuration read covers 20 registers from
 * 0x0120. parseDeviceConfig splits that reply into an 8-register model field and a 12-register
 * serial field, and convertByteListToString decodes each one by swapping the two bytes of every
 * register. The register builders store the target address and an expected data length in
 * inherited fields before they return the frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;

namespace TorsaZa
{
    internal class dPOFLEX_mP01 : BasePump
    {
        private static dPOFLEX_mP01 _instance;
        /// <summary>
        /// Guards the first creation of _instance in instance().
        /// </summary>
        private static readonly object lockedValue = new object();

        public const int WRITE_SINGLE_EXTRA_BYTES = 6;
        /// <summary>
        /// Fixed bytes of a write-multiple request ahead of its data: address, function code, two
        /// register-address bytes, two count bytes and one byte count. The CRC is appended
        /// afterward.
        /// </summary>
        public const int WRITE_MULTI_EXTRA_BYTES = 7;

        public const int READ_REGISTER = 3;
        public const int WRITE_SINGLE_REGISTER = 6;
        public const int WRITE_MULTI_REGISTERS = 16;
        /// <summary>
        /// Bytes ahead of the data in a read reply: device address, function code and byte count.
        /// </summary>
        public const int REG_READ_CMD_HEADER_LEN = 3;

        /// <summary>
        /// The _LEN values count 16-bit registers, so their byte sizes are twice as large. The 20
        /// config registers span the 8 model registers from 0x0120 and the 12 serial registers from
        /// 0x0128.
        /// </summary>
        public const int DEVICE_CONFIG_REG = 0x0120;
        public const int DEVICE_CONFIG_LEN = 20;

        public const int DEVICE_MODEL_NUM_REG = 0x0120;
        public const int DEVICE_MODEL_NUM_LEN = 8;

        public const int DEVICE_SERILAL_NUM_REG = 0x0128;
        public const int DEVICE_SERILAL_NUM_LEN = 12;

        public const int DEVICE_MODEL_REG = 0x0140;
        public const int DEVICE_MODEL_LEN = 8;

        public const int FW_UPDT_FRAME_LEN = 212;

        private const string _runParamSetCmd = "WJ";

        private string[] testCmdList =
        {
            "Step; Type:ConstSpeedRpm, Mode:Clockwise, ConstSpeedValue:150, ConstSpeedUnit:rpm, ConstTimeValue:10.0, ConstTimeUnit:second"
        };

        /// <summary>
        /// Private, so the only object comes from instance().
        /// </summary>
        private dPOFLEX_mP01()
        {
            mCommProtocol = CommProtocol.Modbus;
            mPumpTypeId = PumpTypeID.dPOFLEX_mP01;
            mCommBaudrate = 115200;
            mCommParity = Parity.Even;
            mFirmwareUpdateEnable = false;
            mDeviceConfigEnable = true;

            mHmiModelSetEnable = true;
            mHmiModelType = HmiModelType.PreDefined;

            mPumpTypeStr = "dPOFLEX-mP01";
            mSpeedMaxRpm = 300;

            mRunParamSetCmd = _runParamSetCmd;
            mInformation = "dPOFLEX BP01/GP01";
        }

        /// <summary>
        /// Double-checked creation: the outer test skips the lock once the object exists. The inner
        /// test, made under the lock, stops two threads that both saw null from each building an
        /// object.
        /// </summary>
        public static dPOFLEX_mP01 instance()
        {
            if (_instance == null)
            {
                lock (lockedValue)
                {
                    if (_instance == null)
                    {
                        _instance = new dPOFLEX_mP01();
                    }
                }
            }
            return _instance;
        }

        public override void setCommandString()
        {
            // Restores the same command string the constructor assigns.
            mRunParamSetCmd = _runParamSetCmd;
        }

        public override String[] getTestCmdList()
        {
            // Returns the array itself, not a copy, so a caller's changes to its entries persist.
            return testCmdList;
        }

        public override Byte[] runParamReadCommand(int address)
        {
            return base.runParamReadCommand(address);
        }

        public override Byte[] stopRunCommand(int address)
        {
            // Stop is built through runParamSetCommand with the stored rotation and speed
            // setpoints and false as the last argument.
            return runParamSetCommand(address, mSetptRotClockwise, mSetptRunSpeedRpm, false);
        }

        // Function code: 03 - Read Holding Registers
        // Function code: 06 - Write Single Register
        // Function code: 0x10 - Write Multiple Registers

        public virtual void registerAddressBytes(int deviceAddress, int offset, out byte byte1, out byte byte2)
        {
            // Splits the address into high then low byte, so 0x0128 gives 0x01 and 0x28; any bits
            // above 0xFFFF are dropped.
            int address = offset;

            byte1 = (byte)((address / 256) & 0xff);
            byte2 = (byte)(address & 0xff);
        }


        public override bool isReplyMessageValid(List<byte> response)
        {
            // Replies under six bytes are rejected before any CRC work.
            if (response.Count < 6) return false;

            // The CRC is computed over every byte except the last two. Those two are combined with
            // the first as the high byte before comparing.
            int arrSize = response.Count - 2;
            byte[] msgCrc16 = new byte[arrSize];
            for (int i = 0; i < arrSize; i++)
            {
                msgCrc16[i] = response[i];
            }

            ushort crcValue = Checksum.GetCrc16Value(msgCrc16, arrSize);
            return ((response[arrSize] * 256) + response[arrSize + 1]) == crcValue;
        }


        public override Byte[] setDeviceModelNumberCommand(int deviceAddress, HmiModelType setType, String modelStr, bool pwdEnable, int password)
        {
            if (deviceAddress < 0) return null;

            // Pads to an even length with one NUL for an odd length or two for an even one, so
            // each register holds two characters followed by a NUL. For example, "AB1" becomes
            // "AB1\0", giving 2 registers and an 11-byte frame before the CRC.
            string tempStr = (modelStr.Length % 2 == 1) ? (modelStr + "\0") : (modelStr + "\0\0");
            // At most 8 registers (16 characters) are sent. A 20-character string, padded to 22,
            // is cut to its first 16 characters and carries no NUL.
            int regValueCount = Math.Min(tempStr.Length / 2, DEVICE_MODEL_NUM_LEN);

            mDeviceAddress = deviceAddress;
            mRxdDataLength = 1;

            int byteCount = WRITE_MULTI_EXTRA_BYTES + (2 * regValueCount);

            byte[] buffer = new byte[byteCount];

            int index = 0;
            buffer[index++] = (byte)deviceAddress;
            buffer[index++] = WRITE_MULTI_REGISTERS;

            byte byte1, byte2;
            // DEVICE_CONFIG_REG equals DEVICE_MODEL_NUM_REG, so the model text lands at 0x0120,
            // where parseDeviceConfig reads it back.
            registerAddressBytes(0, DEVICE_CONFIG_REG, out byte1, out byte2);

            buffer[index++] = byte1;
            buffer[index++] = byte2;

            buffer[index++] = 0;    //reg count
            buffer[index++] = (byte)regValueCount;

            buffer[index++] = (byte)(2 * regValueCount);

            // Each register sends the second character of its pair first, mirroring the swap in
            // convertByteListToString. Casting char to byte keeps only the low 8 bits.
            for (int j = 0; j < regValueCount; j++)
            {
                buffer[index++] = (byte)tempStr[2 * j + 1];
                buffer[index++] = (byte)tempStr[2 * j];
            }

            return Checksum.GetCrc16Full(buffer, true);
        }

        public override Byte[] setDeviceSerialNumberCommand(int deviceAddress, String snStr)
        {
            if (deviceAddress < 0) return null;

            mDeviceAddress = deviceAddress;
            mRxdDataLength = 1;

            // A terminator is added only when the string is shorter than 24 characters. Syrivik
            // strings are sent as they are.
            if (snStr.Length < DEVICE_SERILAL_NUM_LEN * 2)
            {
                snStr += (snStr.Length % 2 == 1) ? "\0" : "\0\0";
            }

            // No length cap applies here. "SN12345" becomes 4 registers and a 15-byte frame before
            // the CRC. A 25-character string gets no padding, and integer division drops its last
            // character.
            int regValueCount = snStr.Length / 2;

            int byteCount = WRITE_MULTI_EXTRA_BYTES + (2 * regValueCount);

            byte[] buffer = new byte[byteCount];

            int index = 0;
            buffer[index++] = (byte)deviceAddress;
            buffer[index++] = WRITE_MULTI_REGISTERS;

            byte byte1, byte2;
            registerAddressBytes(0, DEVICE_SERILAL_NUM_REG, out byte1, out byte2);

            buffer[index++] = byte1;
            buffer[index++] = byte2;

            buffer[index++] = 0;    //reg count
            buffer[index++] = (byte)regValueCount;

            buffer[index++] = (byte)(2 * regValueCount);

            for (int j = 0; j < regValueCount; j++)
            {
                buffer[index++] = (byte)snStr[2 * j + 1];
                buffer[index++] = (byte)snStr[2 * j];
            }

            return Checksum.GetCrc16Full(buffer, true);
        }


        public Byte[] readModbusRegisterCommand(int deviceAddress, int registerAddress, int size)
        {
            if (deviceAddress < 0) return null;

            mDeviceAddress = deviceAddress;
            // For reads, mRxdDataLength holds the requested register count, while the write
            // builders set it to 1.
            mRxdDataLength = size;

            int byteCount = 6;
            byte[] buffer = new byte[byteCount];

            int index = 0;
            buffer[index++] = (byte)deviceAddress;
            buffer[index++] = READ_REGISTER;

            byte byte1, byte2;
            registerAddressBytes(0, registerAddress, out byte1, out byte2);
            buffer[index++] = byte1;
            buffer[index++] = byte2;

            // Count is big-endian, so readDeviceConfigCommand for address 1 yields 01 03 01 20 00
            // 14 before the CRC.
            buffer[index++] = (byte)((size / 256) & 0xff);
            buffer[index++] = (byte)(size & 0xff);

            return Checksum.GetCrc16Full(buffer, true);
        }


        public override byte[] readDeviceFirmwareVersionCommand(int deviceAddress)
        {
            return null;
        }


        public string convertByteListToString(List<Byte> byteList)
        {
            string str = "";
            try
            {
                // lst is the caller's list, not a copy, so padding, swapping and the added NUL all
                // change the list passed in. parseDeviceConfig passes lists made by GetRange.
                List<Byte> lst = byteList;
                if ((byteList.Count % 2) == 1)
                {
                    lst.Add(0x0);
                }

                // Swaps each byte pair so a register's low byte comes first: 'B','A','D','C'
                // decodes as "ABCD".
                for (int j = 0; j < lst.Count; j += 2)
                {
                    byte temp = lst[j];
                    lst[j] = lst[j + 1];
                    lst[j + 1] = temp;
                }

                // The appended NUL guarantees that IndexOf finds a terminator, so text without one
                // is read to its end.
                lst.Add(0x0);

                int pos = lst.IndexOf(0x0);
                // Bytes above 127 decode as '?'. If anything throws, the error is logged and the
                // result stays empty.
                str = Encoding.ASCII.GetString(lst.GetRange(0, pos).ToArray<byte>());
            }
            catch (Exception ex)
            {
                AppSettings.writeErrorLogToFile(ex.Message);
            }
            return str;
        }

        public string convertByteListToString2(List<Byte> byteList)
        {
            string str = "";
            try
            {
                // Keeps only the odd-index bytes, the low byte of each register, for text stored
                // one character per register: 00 41 00 42 gives "AB".
                List<Byte> lst2 = new List<byte>();
                for (int i = 1; i < byteList.Count; i += 2)
                {
                    lst2.Add(byteList[i]);
                }
                lst2.Add(0x0);

                int pos = lst2.IndexOf(0x0);
                str = Encoding.ASCII.GetString(lst2.GetRange(0, pos).ToArray<byte>());
            }
            catch (Exception ex)
            {
                str = "";
                AppSettings.writeErrorLogToFile(ex.Message);
            }
            return str;
        }

        public override string parseDeviceFirmwareVersion(List<byte> byteList)
        {
            string str = "";
            try
            {
                List<Byte> lst2 = new List<byte>();
                // Skips the 3-byte header and the 2 trailing CRC bytes, taking bytes in order with
                // no pair swap. With 5 or fewer bytes, nothing is taken and the result is empty.
                for (int i = 3; i < byteList.Count - 2; i++)
                {
                    lst2.Add(byteList[i]);
                }
                lst2.Add(0x0);

                int pos = lst2.IndexOf(0x0);
                str = Encoding.ASCII.GetString(lst2.GetRange(0, pos).ToArray<byte>());
                str = str.Replace("\r", "").Replace("\n", "");
            }
            catch (Exception ex)
            {
                str = "";
                AppSettings.writeErrorLogToFile(ex.Message);
            }
            return str;
        }


        #region device model, serial number and fw version
        public override Byte[] readDeviceConfigCommand(int deviceAddress)
        {
            return readModbusRegisterCommand(deviceAddress, DEVICE_CONFIG_REG, DEVICE_CONFIG_LEN);
        }

        public override bool parseDeviceConfig(List<byte> byteList, out string modelStr, out string snStr, out String hwVer, out String fwVer)
        {
            modelStr = "";
            snStr = "";
            fwVer = "";
            hwVer = "";

            // Needs at least 43 bytes: the 3-byte header plus 40 data bytes. The CRC bytes are not
            // examined here.
            if (byteList.Count < (REG_READ_CMD_HEADER_LEN + (DEVICE_CONFIG_LEN * 2))) return false;

            // This removal changes the caller's list, so after the call it no longer starts with
            // the header.
            byteList.RemoveRange(0, REG_READ_CMD_HEADER_LEN);

            // parse device model string
            int startPos;
            startPos = 0;
            List<Byte> modelBytes = byteList.GetRange(startPos, DEVICE_MODEL_NUM_LEN * 2);
            modelStr = convertByteListToString(modelBytes);

            modelStr = modelStr.Replace("\r", "").Replace("\n", "");
            // An empty model, including one whose first decoded byte is NUL, becomes the
            // NotApplicable resource. An empty serial number is returned as it is.
            if (modelStr.Length == 0)
            {
                modelStr = Properties.Resources.NotApplicable;
            }

            // parse device serial number string
            startPos = DEVICE_MODEL_NUM_LEN * 2;
            // 24 bytes, the 12 serial registers starting at byte 16, so the two fields together
            // cover all 40 data bytes.
            List<Byte> snBytes = byteList.GetRange(startPos, 24);
            snStr = convertByteListToString(snBytes);

            // Every successful parse reports hardware and firmware versions as NotApplicable.
            hwVer = Properties.Resources.NotApplicable;
            fwVer = Properties.Resources.NotApplicable;
            return true;
        }
        #endregion device model, serial number and fw version

    }
}
