/*
 * Holds static state shared by every MainForm instance: feature switches, firmware command
 * strings, a system-wide named mutex, serial baud rate and parity tables with the current
 * selection indexes, and delegate signatures for UI update callbacks.
 */
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;

namespace TorsaZa
{
    public partial class MainForm : Form
    {
        private static bool enableModelConfig = true;
        private static bool enableDeviceOffline = false;
        private static bool scommCreateNew = true;
        /// <summary>
        /// Static initializers run in textual order, so the true assigned above is overwritten
        /// here: the out argument becomes false when another process already created "ScommMutex".
        /// The mutex starts unowned.
        /// </summary>
        private static Mutex scommMutex = new Mutex(false, "ScommMutex", out scommCreateNew);
        private static string firmwareCmdExtraEol = "0";
        private static string firmwareCheckIdCmd = "#";
        private static string firmwareFlashBinCmd = "#";
        
        // common parameters for both GD Series and GM Series
        public static int[] commBaudrateList = new int[] {1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200, 230400};
        /// <summary>
        /// Indexes into commBaudrateList; 0 selects 1200.
        /// </summary>
        public static int currentCommBaudrateIndex = 0;
        /// <summary>
        /// Indexes into CommParityList; 0 selects "None".
        /// </summary>
        public static int currentCommParityIndex = 0;
        public static string[] CommParityList = new string[] {"None", "Odd", "Even"};

        public delegate void updateComboBoxSelectedIndexDelegate(ComboBox widget /* target comboBox */, int selectedIndex);
        public delegate void updateMessageBoxDelegate(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
        public delegate void updateHmiLogTextDelegate(bool clear, bool noTimeMark, string text);
        public delegate void updateHmiRunInfoDelegate();
        public delegate void updateGDSeriesSysLogDelegate(List<string> logList, string logStr, bool updateOnly);
    }
}
