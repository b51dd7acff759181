/*
 * Declares the shared state of the main window. Public delegate handler fields and a background
 * worker start out null until assigned, and a private serial port reference sits alongside them.
 * The remaining constants cover serial timeouts, message delimiters, firmware-update framing and
 * delays, system-test timing, numeric display precision and serial model names. Because the class
 * is partial, these members are visible to every other part of MainForm.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Security.Cryptography;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.SQLite;
using System.Media;


namespace TorsaZa
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Each handler starts null, so a caller has to assign it or check it before invoking it,
        /// since invoking a null delegate throws NullReferenceException.
        /// </summary>
        public updateHmiRunInfoDelegate updateHmiRunInfoHandler = null;
        public updateHmiLogTextDelegate updateHmiLogTextHandler = null;
        public updateMessageBoxDelegate updateMessageBoxHandler = null;
        public updateGDSeriesSysLogDelegate updateGDSeriesSysLogHandler = null;
        public updateComboBoxSelectedIndexDelegate updateComboBoxSelectedIndexHandler = null;

        public BackgroundWorker worker = null;

        private SerialPort serialPort = null;
        private const bool userControlUtility = true;

        private const string strSystemTestId = "System_Test";
        private const int DEVICE_CONFIG_MIN_FIELDS = 25;
        private const int SCOMM_TIMEOUT_DEF = 500;
        private const int SCOMM_TIMEOUT_LS_DEF = 1000;
        private const int SCOMM_TIMEOUT_115200bps = 50;
        private const int DEV_BROADCASTING_ADDR = 0;
        /// <summary>
        /// 0xFFFF sets all 16 low bits, giving 65535, the largest unsigned 16-bit value.
        /// </summary>
        private const int CONFIG_PASSWORD_DISABLED = 0xFFFF;
        private const int SCOMM_MAX_WAIT_DELAY = 15;
        private const int logRecordFileds = 5;
        private const int scommRetriesDef = 3;
        private string updateFirmwareFilePath = null;
        private byte[] updateFirmwareFileStream = null;
        private string updateFirmwareFilename = null;
        private string updateFirmwareVersion = null;
        private const int codeUpdateMaxRetries = 20;
        private const int fwUpdateDataLength = 2048;
        /// <summary>
        /// msgFieldDelimiter and fieldDelimiterStr hold the same '#', once as a char and once as a
        /// string, so changing one needs the matching change to the other.
        /// </summary>
        private const char msgFieldDelimiter = '#';
        private const char msgEolDelimiter = '$';
        private const string fieldDelimiterStr = "#";
        private const int SERIAL_COMM_BUF_LEN = 256;    /* byte */
        private const int COMM_BAUDRATE_INDEX_DEF = 0;
        private const int COMM_PARITY_INDEX_DEF = 0;
        private const int FW_UPDATE_FIRST_FRAME_DELAY = 1000;   /* ms */
        private const int FW_UPDATE_NEXT_FRAME_DELAY = 100;     /* ms */
        private const int PWR_ON_FW_UPDATE_TIMEOUT_DEF = 500;    /* ms */
        private const int MODBUS_RTU_MAX_FW_UPDATE_BYTES = 232;
        /* driver programming delay factor */
        private const int DRIVER_PROG_BYTES_DEF = 4096;
        private const int DRIVER_PROG_TIME_DELAY = 950;

        /* system test */
        private const int maxSystemTestSteps = 50;
        private const int LSP1x_AUTO_TEST_DEF_TIME = 6;
        private const int GDxxx_AUTO_TEST_DEF_TIME = 10;

        /* log viewer */
        private const int systemLogViewFields = logRecordFileds;
        private const int commonNumericUpDownValueLength = 4;
        private const int volumeNumericUpDownValueLength = 4;
        private const int commonMaxDecimalPlaces = 3;
        private const int speedMaxDecimalPlaces = 2;

        /* Serial port model name */
        private const string tx00SerialModelName = "TX00";
        private const string lsp100SerialModelName = "LSP100";
        /// <summary>
        /// Being a double, it makes any division by it floating-point, so an int speed of 1250
        /// divided by it gives 12.5 rather than 12.
        /// </summary>
        private const double minRunSpeedDivisor = 100.0;
    }
}
