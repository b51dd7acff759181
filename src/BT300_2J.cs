using System;

namespace TorsaZa
{
    /// <summary>
    /// BT300-2J peristaltic pump implementation.
    /// Derived from ModbusProtocolPump for Modbus RTU communication.
    /// @note BT300-2J uses custom command protocol (WJ header).
    /// </summary>
    internal class BT300_2J : ModbusProtocolPump
    {
        /// <summary>
        /// Singleton instance using double-checked locking pattern.
        /// </summary>
        private static BT300_2J _instance = null;
        private static readonly Object lockedValue = new Object();

        /// <summary>Command string for run parameter set for BT300-2J.</summary>
        private const string _runParamSetCmd = "WJ";

        /// <summary>Test command prompt list for BT300-2J.</summary>
        private string[] testCmdList = {
                "Step; Type:ConstSpeedRpm, Mode:Clockwise, ConstSpeedValue:150, ConstSpeedUnit:rpm, ConstTimeValue:10.0, ConstTimeUnit:second",
            };

        /// <summary>
        /// Private constructor to initialize BT300-2J specific parameters.
        /// </summary>
        private BT300_2J() : base()
        {
            mPumpTypeId = PumpTypeID.BT300_2J;
            // BT300-2J links at 1200 baud with even parity, unlike the 115200 Modbus pumps, so the
            // port must be reopened with these values when switching pump type.
            mCommBaudrate = 1200;
            mCommParity = System.IO.Ports.Parity.Even;
            mPumpTypeStr = "BT300-2J";
            // Only the top of the range is kept; the 0.1 rpm floor is not enforced here.
            mSpeedMaxRpm = 300;   // The rotation speed ranges from 0.1-300rpm
            // Set here and again in setCommandString, so the WJ header comes back even after a
            // caller changes mRunParamSetCmd.
            mRunParamSetCmd = _runParamSetCmd;
            mInformation = "BT300-2J";
		}

        /// <summary>
        /// Gets the singleton instance of BT300_2J pump.
        /// Thread-safe lazy initialization with double-checked locking.
        /// </summary>
        /// <returns>BT300_2J instance.</returns>
        public static BT300_2J instance()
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
                        // Creation runs at most once per process; every caller shares this one
                        // object and its setpoints.
                        _instance = new BT300_2J();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Restores the WJ header for run parameter frames after another command string has
        /// replaced it.
        /// </summary>
        public override void setCommandString()
        {           mRunParamSetCmd = _runParamSetCmd;        }

        public override string[] getTestCmdList()
        {           return testCmdList;        }

        // Read run parameters
        override public byte[] runParamReadCommand(int address)
        {
            return base.runParamReadCommand(address);
        }

        // Stop running: resend the current run parameters without start
        override public byte[] stopRunCommand(int address)
        {
            // This pump has no stop frame of its own. Stopping resends the stored direction and
            // speed setpoints with start set to false, so those setpoints must hold the last
            // values sent.
            return runParamSetCommand(address, mSetptRotClockwise, mSetptRunSpeedRpm, false);
        }
    }
}
