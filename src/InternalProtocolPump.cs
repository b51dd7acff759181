/*
 * Builds and checks byte frames for a pump's internal serial protocol. Each frame is a 0xE9
 * header, the device address, a length byte, a two-letter command, a payload and a trailing
 * checksum byte. SetConstSpeedParameter only stores address, direction and speed, and
 * stopRunCommand later replays those stored values through runParamSetCommand with the start bit
 * cleared. runParamSetCommand needs mRunParamSetCmd filled beforehand (setCommandString sets it to
 * "WJ") and a speed no higher than mSpeedMaxRpm. isReplyMessageValid screens incoming bytes, while
 * the status-setting and reply-parsing overrides produce no frame or result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorsaZa
{
    /// <summary>
    /// Internal Protocol
    /// 内部通讯协议
    /// </summary>
    public class InternalProtocolPump : BasePump
    {
        /// <summary>
        /// 帧头长度
        /// </summary>
        public const int FRAME_HDR_LEN = 1;
        /// <summary>
        /// 设备地址长度
        /// </summary>
        public const int DEV_ADDR_LEN = 1;
        /// <summary>
        /// 长度
        /// </summary>
        public const int PDU_DATA_LEN = 1;
        /// <summary>
        /// 命令字长度
        /// </summary>
        public const int CMD_STR_ID_LEN = 2;
        /// <summary>
        /// 校验和长度
        /// </summary>
        public const int CHECKSUM_LEN = 1;
        /// <summary>
        /// 基帧长度
        /// </summary>
        public const int FRAME_BASE_LEN = 4;
        /// <summary>
        /// 满速度控制BIT
        /// </summary>
        public const byte LP_CMD_FULL_SPEED_BIT = 1;
        /// <summary>
        /// 启动控制BIT
        /// </summary>
        public const byte LP_CMD_START_CTRL_BIT = 0;
        /// <summary>
        /// 方向控制BIT
        /// </summary>
        public const byte LP_CMD_DIRECTION_BIT = 0;
        /// <summary>
        /// 运行参数设置命令字符串 (工程型号 内部协议命令娴熟各有差异)
        /// </summary>
        public const string ipRunParamSetCmd = "WJ";
        /// <summary>
        /// 速度值是否 M10
        /// </summary>
        public bool SpeedFactorM10 { get; set; }

        public InternalProtocolPump()
        {
            // The link runs at 1200 baud with even parity; a reply under 4 bytes cannot hold the
            // header, address, length and checksum.
            mCommProtocol = CommProtocol.Internal;
            mPumpTypeId = PumpTypeID.Null;
            mCommBaudrate = 1200;
            mCommParity = System.IO.Ports.Parity.Even;
            mRxdMinLength = 4;
        }
        /// <summary>
        /// 设置HMI模式 
        /// </summary>
        /// <param name="type">HMI模式</param>
        public override void setHmiModelType(HmiModelType type)
        {
            mHmiModelType = type;
        }
        /// <summary>
        /// 命令字符串设置
        /// </summary>
        public override void setCommandString()
        {
            mRunParamSetCmd = ipRunParamSetCmd;
        }
        /// <summary>
        /// 获取泵测试命令列表--自动调速OEM
        /// </summary>
        public override string[] getTestCmdList()
        {
            return null;
        }
        /// <summary>
        /// 检查应答信息有效性
        /// </summary>
        /// <returns>成功返回真：否则返回假</returns>
        public override bool isReplyMessageValid(List<byte> response)
        {
            if (response.Count < 4)
                return false;
            int rxLen = response.Count;
            // Byte 2 is the declared payload length and may not exceed the count minus the four
            // fixed bytes, so a 10-byte reply allows at most 6.
            if (response[0] != 0xE9 || response[2] > rxLen - 4)
                return false;
            byte[] package = new byte[rxLen];
            for (int i = 0; i < rxLen; i++)
               package[i] = response[i];
            int xor = Checksum.GetXor(package);
            // The builders take the checksum while the header slot is still 0 and write 0xE9 only
            // afterward, so the whole-frame value is compared against 0xE9 rather than 0.
            return xor == 0xE9;
        }
        /// <summary>
        /// 设置恒速泵参数
        /// </summary>
        /// <param name="address">泵地址</param>
        /// <param name="channel">头通道</param>
        /// <param name="cw">方向</param>
        /// <param name="speed">转速</param>
        /// <returns>成功返回真；否则返回假</returns>
        public override bool SetConstSpeedParameter(int address, int channel, bool cw, double speed)
        {
            mDeviceAddress = address;
            // Only stores the setpoints for a later stopRunCommand; no frame is produced here.
            mSetptRunSpeedRpm = speed;
            mSetptRotClockwise = cw;
            return true;
        }
        /// <summary>
        /// 设置停止运转
        /// </summary>
        public override byte[] stopRunCommand(int address)
        {
            mDeviceAddress = address;
            getTestCmdList();
            // Stop is the ordinary set frame with start false, reusing the last stored direction
            // and speed, so it passes the same speed check and can return null.
            return runParamSetCommand(address, mSetptRotClockwise, mSetptRunSpeedRpm, false);
        }
        /// <summary>
        /// 运行参数读取命令 - -返回泵转速
        /// </summary>
        /// <param name="address">地址</param>
        /// <returns>命令</returns>
        public override byte[] runParamReadCommand(int address)
        {
            setCommandString();
            mDeviceAddress = address;
            // The read frame is 1+1+1+2+1 = 6 bytes: header, address, length 2, 'R', 'J',
            // checksum.
            const int iByteLen = FRAME_HDR_LEN + DEV_ADDR_LEN + PDU_DATA_LEN + CMD_STR_ID_LEN + CHECKSUM_LEN;
            byte[] tempCmd = new byte[iByteLen];
            int iLoc = 0;
            tempCmd[iByteLen - 1] = 0;
            // Header and last byte stay 0 until the checksum has been computed; the header is
            // filled in last.
            tempCmd[iLoc++] = (byte)(0);
            tempCmd[iLoc++] = (byte)address;
            tempCmd[iLoc++] = (byte)2;
            tempCmd[iLoc++] = (byte)('R');
            tempCmd[iLoc++] = (byte)('J');
            tempCmd[iLoc] = Checksum.GetXor(tempCmd);
            tempCmd[0] = 0xE9;
            return tempCmd;
        }
        /// <summary>
        /// 运行参数设置命令
        /// </summary>
        /// <param name="address">地址</param>
        ///<param name="cw">方向</param>
        /// <param name="speed">转速</param>
        /// <param name="start">启动</param>
        /// <returns>命令</returns>
        public override byte[] runParamSetCommand(int address, bool cw, double speed, bool start)
        {
            // Returns null when speed exceeds mSpeedMaxRpm or the command string has fewer than
            // two characters.
            if (speed > mSpeedMaxRpm || mRunParamSetCmd.Length < 2)
                return null;
            setCommandString();
            // With SpeedFactorM10 the speed is sent in tenths, so 12.5 becomes 125; without it the
            // fraction is truncated, so 12.5 becomes 12.
            int lowSpeed = SpeedFactorM10?(int)(speed * 10):(int)speed;
            int lowSpeedLow = lowSpeed % 256;
            // A low speed byte of 0xE8 or 0xE9 is escaped as 0xE8 followed by 0 or 1, which adds
            // one byte to the frame.
            bool isLowSpeedTail = (lowSpeedLow == 0xE8 || lowSpeedLow == 0xE9);
            // Payload is command 2 + speed 2 + control 1 + direction 1 = 6, so the frame is 4 + 6
            // = 10 bytes, or 11 when escaped, while the length byte stays 6.
            const byte PDU_LENGTH = (CMD_STR_ID_LEN + 2 /*LOW_SPEED*/ + 1 + 1);
            int iByteLen = FRAME_BASE_LEN + PDU_LENGTH + (isLowSpeedTail ? 1 : 0);
            byte[] tempCmd = new byte[iByteLen];
            int iLoc = 0;
            tempCmd[iByteLen - 1] = 0;
            tempCmd[iLoc++] = (byte)(0);
            tempCmd[iLoc++] = (byte)address;
            tempCmd[iLoc++] = PDU_LENGTH;//标示后面字节长度
            tempCmd[iLoc++] = (byte)mRunParamSetCmd[0];//cmd2
            tempCmd[iLoc++] = (byte)mRunParamSetCmd[1];//cmd1
            // Example: a speed of 1000 gives high byte 3 and low byte 232 (0xE8), so the speed is
            // sent as 0x03, 0xE8, 0x00.
            tempCmd[iLoc++] = (byte)(lowSpeed / 256);//speed high
            int temp = lowSpeed % 256;
            if (!isLowSpeedTail)
            {
                tempCmd[iLoc++] = (byte)temp; //speed low
            }
            else
            {
                tempCmd[iLoc++] = (byte)(232);
                tempCmd[iLoc++] = (byte)((temp - 232));
            }
            // Full speed is always passed false here, so this byte is 1 when starting and 0
            // otherwise.
            tempCmd[iLoc++] = (byte)(GetFullSpeedValue(false) | GetStartControlValue(start));//(BIT1:full speed,BIT0:start stop)
            // Direction has its own byte: 1 for clockwise, 0 otherwise.
            tempCmd[iLoc++] = GetDirectionValue(cw);//(BIT0:Clock wise)
            tempCmd[iLoc] = Checksum.GetXor(tempCmd);
            tempCmd[0] = 0xE9;
            return tempCmd;
        }

        public override byte[] systemStatusSetCommand(int address, bool cw, double speed, bool start)
        {
            setCommandString();

            // Always returns null; no frame is built.
            return null;
        }
        /// <summary>
        /// 操作命令系统状态设置命令 
        /// </summary>
        /// <param name="address">地址</param>
        /// <param name="cw">方向</param>
        /// <param name="speed">速度</param>
        /// <param name="start">启动停止</param>
        public override byte[] runStatusSetCommand(int address, bool cw, double speed, bool start)
        {
            setCommandString();
            // Always returns null; no frame is built.
            return null;
        }
         /// <summary>
        /// 应答解析及指令回应
        /// </summary>
        public override bool parseCommandReply(int address, List<byte> replyList)
        {
            bool optRet =false;

            // Always reports false.
            return optRet;
        }

        public byte GetFullSpeedValue(bool fullSpeed)
        {
            // Gives 2 (bit 1) when true and 0 otherwise.
            return (byte)(fullSpeed ? 1<<LP_CMD_FULL_SPEED_BIT:0);
        }

        public byte GetStartControlValue(bool start)
        {
            // Gives 1 (bit 0) when true and 0 otherwise.
            return (byte)(start ? 1<<LP_CMD_START_CTRL_BIT : 0);
        }

        public byte GetDirectionValue(bool cw)
        {
            // Also uses bit 0, but in the separate direction byte, so it cannot clash with the
            // start bit.
            return (byte)(cw ? 1<<LP_CMD_DIRECTION_BIT: 0);
        }
    }
}
