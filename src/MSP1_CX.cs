using System;
using System.Collections.Generic;
using System.Text;

namespace TorsaZa
{
    /// <summary>
    /// MSP1-CX industry syringe pump implementation.
    /// Derived from BasePump with custom ASCII command protocol.
    /// </summary>
    internal class MSP1_CX : BasePump
    {
        #region Communication constants

        // Constants for pump protocol
        private const byte hostAddress = 0x30; // When this host sends commands, the frame header is 0x2F+0x30
        /// <summary>
        /// Shortest frame accepted from the device, for example "/0`\r\n", and also the length of
        /// the start frame.
        /// </summary>
        private const int FRAME_BASE_LEN = 5;
        private const string _runParamSetCmd = "ZR";
        private const int MSP1_CX_RTU_MIN_LEN = 4;

        #endregion

        /// <summary>
        /// Singleton instance using double-checked locking pattern.
        /// </summary>
        private static MSP1_CX _instance = null;
        private static readonly Object lockedValue = new Object();

        private string[] testCmdList = {
                "Step; Type:ConstSpeedRpm, Mode:Initialization, ConstSpeedValue:500, ConstSpeedUnit:Hz, ConstTimeValue:8, ConstTimeUnit:second",
                "Step; Type:CommandString, Command:I",
                "Step; Type:TimeDelay, DelayTimeValue:2, DelayTimeUnit:minute",
                "Step; Type:CommandString, Command:O",
                "Step; Type:TimeDelay, DelayTimeValue:4, DelayTimeUnit:minute",
                "Step; Type:Repeated, StartItem:2, Loops:0",
            };

        /// <summary>
        /// Private constructor to set MSP1-CX specific parameters.
        /// Initializes ASCII command protocol with 9600 baud rate and custom receive header.
        /// </summary>
        private MSP1_CX() : base()
        {
            mCommProtocol = CommProtocol.Other;
            mPumpTypeId = PumpTypeID.MSP1_CX;
            mCommBaudrate = 9600;
            mCommParity = System.IO.Ports.Parity.None;
            // Replies shorter than five bytes are rejected before any parsing.
            mRxdMinLength = FRAME_BASE_LEN;
            mFirmwareUpdateEnable = true;
            mDeviceConfigEnable = false;
            mPumpTypeStr = "MSP1-CX";
            mSpeedMaxRpm = 5000;
            mRunParamSetCmd = _runParamSetCmd;
            mInformation = "Industry syringe pump";
            
            mCustomRxdHeaderFlag = true;
            // The receiver looks for "/" as the start of a reply instead of a Modbus address byte.
            mCustomRxdHeaderStr = "/";           
        }

        /// <summary>
        /// Gets the singleton instance of MSP1_CX pump.
        /// Thread-safe lazy initialization with double-checked locking.
        /// </summary>
        /// <returns>MSP1_CX instance.</returns>
        public static MSP1_CX instance()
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
                        _instance = new MSP1_CX();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Sets HMI model type for MSP1-CX device.
        /// </summary>
        /// <param name="type">HMI model type.</param>
        public override void setHmiModelType(HmiModelType type)
        {
            mHmiModelType = type;
        }

        public override string[] getTestCmdList()
        {           return testCmdList;        }

        /// <summary>
        /// Validates ASCII response message from MSP1-CX device.
        /// Checks for "ID=" pattern, "\r\n" terminator, or frame header "/0".
        /// </summary>
        /// <param name="response">Response byte list to validate.</param>
        /// <returns>True if response format is valid, false otherwise.</returns>
        public override bool isReplyMessageValid(List<byte> response)
        {
            // Minimum received string length example: /0`\r\n
            if (response.Count < FRAME_BASE_LEN)
                return false;

            // The reply is decoded as ASCII; bytes above 0x7F become '?' and cannot match the
            // checks below.
            String str = Encoding.ASCII.GetString(response.ToArray());
            // Identity replies are complete only once the CR LF terminator has arrived.
            if (str.Contains("ID="))
            {
                return str.Contains("\r\n");
            }
            else if (str.Contains("\r\n"))
            {
                return true;
            }
            else
            {
                // Fallback for replies without CR LF: the frame must start with "/0" and end in CR
                // or CR LF. The len check always passes, because at least five bytes were already
                // required.
                int len = response.Count;
                return (len >= 2)
                    && (response[0] == 0x2f)
                    && response[1] == 0x30
                    && ((response[len - 1] == 0x0d)
                        || ((response[len - 2] == 0x0d) && (response[len - 1] == 0x0a))
                       );
            }
        }

        /// <summary>
        /// Start run command
        /// </summary>
        /// <param name="address">Device host address, null is returned if address is outside 0-14</param>
        /// <param name="cw">Direction flag (Non-MSP1-CX usage)</param>
        /// <returns>ASCII command frame for starting pump operation</returns>
        override public byte[] startRunCommand(int address, bool cw)
        {
            // Only host addresses 0-14 are accepted. The frame itself uses the fixed byte 0x5F, so
            // every valid address yields the same bytes.
            if ((address < 0) || (address > 14))
                return null;

            int cmdLen = FRAME_BASE_LEN;
            byte[] cmd = new byte[cmdLen];
            int frameIndex = 0;
            // 0x2F   Header 0 (MSP1-CX specific)
            // 0x5F   Host address adjust (MSP1-CX specific)
            // 0x5A   Run (MSP1-CX specific)
            // 0x52   End 0 (R)
            // 0x0D   End 1 (\r)
            cmd[frameIndex++] = 0x2F;    // The first header
            // Fixed address byte instead of address + 0x30, so this frame is not aimed at the
            // given address.
            cmd[frameIndex++] = 0x5F;    // Host address adjust
            cmd[frameIndex++] = 0x5A;
            // The device needs this byte present even though it has no effect.
            cmd[frameIndex++] = 0x52;    // The second 0x52 end must be sent and it does not take effect
            cmd[frameIndex++] = 0x0D;    // \r, carriage return, this is frame terminator

            return cmd;
        }

        /// <summary>
        /// Stop running command
        /// </summary>
        /// <param name="address">Device host address</param>
        /// <returns>ASCII command frame for stopping pump operation</returns>
        override public byte[] stopRunCommand(int address)
        {
            if ((address < 0) || (address > 14))
                return null;

            // The stop frame is four bytes with no 'R' byte, unlike the start and command-string
            // frames.
            int cmdLen = MSP1_CX_RTU_MIN_LEN;
            byte[] cmd = new byte[cmdLen];
            int frameIndex = 0;
            // 0x2F   Header 0 (MSP1-CX specific)
            // 0x5F   Host address adjust (MSP1-CX specific)
            // 0x54   Stop (MSP1-CX specific)
            // 0x0D   End 1 (\r)
            cmd[frameIndex++] = 0x2F;    // The first header
            cmd[frameIndex++] = 0x5F;    // Host address adjust
            cmd[frameIndex++] = 0x54;
            cmd[frameIndex++] = 0x0D;    // \r, carriage return, this is frame terminator

            return cmd;
        }

        override public byte[] sendCommandString(int address, string command)
        {
            if ((address < 0) || (address > 14))
                return null;

            int cmdLen = 0;
            byte[] cmd;
            int frameIndex = 0;

            // Length is header + address + command + 'R' + CR. For example, "?23" gives 4 + 3 = 7
            // bytes.
            cmdLen = MSP1_CX_RTU_MIN_LEN + command.Length;
            cmd = new byte[cmdLen];
            // 0x2F   Header 0 (MSP1-CX specific)
            cmd[frameIndex++] = 0x2F;    // The first header

            // 0x30~3F Host address (MSP1-CX specific)
            cmd[frameIndex++] = (byte)(address + 0x30);     // Convert to ASCII code

            for (int i = 0; i < command.Length; i++)
            {
                // Each char is narrowed to its low byte, so the command string should contain only
                // ASCII.
                cmd[frameIndex++] = (byte)command[i];
            }

            // Every command string is closed with 'R' then CR. The 'R' is added here, so callers
            // must not add their own.
            cmd[frameIndex++] = 0x52;    // End 0
            cmd[frameIndex++] = 0x0D;    // \r, carriage return, this is frame terminator
            return cmd;
        }

        override public byte[] readDeviceFirmwareVersionCommand(int address)
        {
            return sendCommandString(address, "?23");
        }

        override public string parseDeviceFirmwareVersion(List<byte> byteList)
        {
            string version = "";
            if (byteList.Count > 0)
            {
                // The first three reply bytes are skipped, so a reply must hold at least three
                // bytes; with one or two bytes GetRange throws.
                version = Encoding.ASCII.GetString(byteList.GetRange(3, (byteList.Count - 3)).ToArray());
                // When the text has a space, the second space-separated token is taken as the
                // version. Otherwise the whole text is used with CR and LF removed.
                string[] values = version.Split(' ');

                if(values.Length >= 2)
                    version = values[1];
                else
                    version = version.Replace("\r", "").Replace("\n", "");
            }
            // Returns an empty string when the reply is empty.
            return version;
        }
    }
}
