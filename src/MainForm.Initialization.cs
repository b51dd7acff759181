/*
 * Holds the form-wide state shared by the serial link, firmware upload, system log view, system
 * tests and GX-series run panels, and carries out the form's start-up and shutdown. The
 * constructor applies the saved language before building controls, forces en-US formatting, tries
 * to start a hidden Excel instance and binds the UI update delegates last. Load then fills the
 * widgets, syncs the device address, writes the first log lines through those delegates and reads
 * the configuration list before refreshing tabs and the log view. The log view keeps a counter of
 * entries already shown, and each update starts from it. Closing is refused while a firmware
 * update flag is set.
 */
using System;
using System.IO.Ports;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Linq;
using TorsaZa.Properties;

#region COM Interop
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;
#endregion

namespace TorsaZa
{
    public partial class MainForm : Form
    {
        private GxSeriesSettings.SerieslId gxSeriesId
        {
            set;
            get;
        }

        /// <summary>
        /// Starts with a single entry, the GD serial model name taken from AppSettings.
        /// </summary>
        private string[] permittedModelName = new string[] { AppSettings.gdSerialModelName };

        #region configure condition setup before debugging
        /// <summary>
        /// Sets enableModelConfig, which InitilializeWidgets later reads to attach or detach the
        /// device configuration tab; the constructor calls this before Load runs, so the value is
        /// in place when the widgets are built.
        /// </summary>
        public void conditonCompileSetting()
        {
            enableModelConfig = true;
        }
        #endregion

        // feature-enabling data
        bool validReplySimEnable = false;           // to test reply valid check
        bool commLogRecordEnable = false;           // to record serial communication
        /// <summary>
        /// MainForm_FormClosing clears this before the serial port is closed.
        /// </summary>
        bool debugInfoEnable = false;               // to display debugging info
        bool systemTestFuncEnable = false;          // to enable system test for LSP1x
        bool commDataVisibleInHmiLog = false;       // to record the device communication data in log list
        bool gdx00ExportPdfLogFuncOnly = false;     // to activate debugging function only

        #region device communication settings
        bool modelChanged = true;                   // flag if model name changed

        int serialCommPackageDelay = 20;            // serial communication interval time in milliseconds
        #endregion

        #region record and read GDX00 system log
        int gdx00SystemLogUpperLimit = 4000;        // upper limit of GDX00 system log article
        int gdx00SystemLogIndex = 0;                // current log data index of GDX00 auto reading
        bool gdx00SystemReadCancelled = false;      // if the user cancelled the GDX00 system log read
        int sysLogViewUpdateFrequency = 20;         // how frequently the system log view is updated
        int logReadMaxRetries = 5;                  // maximum retry in case log fails in serial communication

        // flag the system log record shown steps, used by the read system log function
        // to differentiate between new log data and already shown log data
        int systemLogShownSteps = 0;

        /// <summary>
        /// Each entry is a comma-separated record; updateSystemLogListView splits it into view
        /// columns and only shows entries at or beyond systemLogShownSteps.
        /// </summary>
        List<string> systemLogOriginalList = new List<string>();    // keep the original log list
        List<string> systemLogExportList = new List<string>();      // export to excel list

        /// <summary>
        /// new DateTime() is DateTime.MinValue; the constructor replaces both dates through
        /// updateSystemLogSearchStartDate and updateSystemLogSearchEndDate.
        /// </summary>
        DateTime logSearchStartDate = new DateTime();       // log time range: start date
        DateTime logSearchEndDate = new DateTime();         // log time range: end date
        #endregion

        #region serial communication and firmware update related variables
        BackgroundWorker _worker = new BackgroundWorker();  // firmware uploading in the background thread

        bool forcedBroadcastingFirmwareUpdate = true;             // when the firmware update via broadcasting, there should be no sync
        #endregion

        //serial communication setup
        IniFile systemIniFilePath = new IniFile(".\\" + TorsaZa.AppSettings.systemIniFile);
        
        /// <summary>
        /// A relative path, so it is resolved against the process working directory, which can
        /// differ from the executable's folder.
        /// </summary>
        string databaseFilename = "./sqlite.db";
        /// <summary>
        /// Stays null when the constructor's attempt to create Excel throws, for example when Excel
        /// is not installed.
        /// </summary>
        Excel.Application excelApp = null;

        /// <summary>
        /// Environment.NewLine is "\r\n" on Windows.
        /// </summary>
        string strLineEnd = Environment.NewLine;

        //operation setting flags
        bool comPortListening = false;
        bool comPortClosing = false;
        bool comPortOpened = false;
        /// <summary>
        /// While true, MainForm_FormClosing cancels any close request.
        /// </summary>
        bool firmwareUpdating = false;
        bool deviceCommunicating = false;
        bool commResponed = false;          // closeSelectedSerialPort() will also flag this variable

        //GDX00
        bool responseValid = false;
        public int serialPortCommTimeout = 200;      //default 200 milliseconds
        public int scommMaxWaitTime = 0;            // max serial waiting time window
        int currentModelCode = 1552;

        //internal data transfer variables
        bool isDataPackage = false;
        int nCountPackages = 0;
        long updateFirmwareTotalLength = 0;
        int currentPackageCount = 0;
        DateTime fwUpdateStartTime = new DateTime();
        DateTime fwUpdateEndTime = new DateTime();
        bool firmwareUpdateCancelled = false;

        Dictionary<string, List<string>> deviceConfigDict = new Dictionary<string, List<string>>();
        List<List<string>> deviceConfigList = new List<List<string>>();

        /// <summary>
        /// 256 is only the initial capacity; the list grows if more bytes are added.
        /// </summary>
        List<byte> serialCommRxdBuf = new List<byte>(256);

        // flash firmware upgrade: XCX00
        uint drvProgBytesPerOp = 0x1000;
        /// <summary>
        /// Paired with drvProgBytesPerOp, whose 0x1000 equals 4096 bytes per operation.
        /// </summary>
        uint drvProgTimeDelay = 950;

        // modle name GD
        int pumpModelIndex = 0;
        string pumpModelName = "";
        /// <summary>
        /// A bare object instance with no data of its own, the shape used as a target for lock
        /// statements.
        /// </summary>
        private object syncState = new object();

        // system test
        BasePump selectedPump = new BasePump();
        string currentDateStr = "";                 // to mark the current date to string
        /// <summary>
        /// InitilializeWidgets takes the last element, not the largest, and adds one for the
        /// default serial number, so the order in which loadSerialNumberFromDatabase fills it
        /// matters.
        /// </summary>
        List<long> snListInDefinedDate = new List<long>();
        string testReportFilePath = "";

        // board test
        /* since we've got no mercy to endure through a continous 6-hour run test, so here we need to interrupt the process */
        bool boardTestStopped = false;

        // external led/beeper test
        int systemTestStepIndex = 0;
        bool systemTestInProgress = false;
        bool systemTestComplete = false;
        bool systemTestStopped = false;
        bool systemTestPassed = false;
        int functionTabIndex = 0;
        string systemTestModel = "";
        string systemTestDevSN = "";
        string systemTestHwVer = "";
        string systemTestFwVer = "";
        uint systemTestAutoTestState;
        /// <summary>
        /// Fifty slots are created without assigning any element.
        /// </summary>
        AppSettings.SystemTestResult[] systemTestResultList = new AppSettings.SystemTestResult[50];
        //LSP1x setting expected range
        int motorEncoderValue1 = 0;
        int motorEncoderValue2 = 0;
        int motorEncoderUnchangedCnt = 0;

        /// <summary>
        /// Read by position 0 to 4 in initializeSystemLogListView, one width per column in the
        /// order index, date/time, user, operation and result, information; the five widths total
        /// 857 pixels. With fewer than five entries that method throws inside its try, logs a
        /// warning and returns false.
        /// </summary>
        int[] sysLogViewColumnWidth = new int[] { 50, 150, 125, 300, 232 };     // log information column width

        // system test answer:
        DateTime systemTestStartTime = new DateTime();
        uint systemAutoTestResult = 0;
        /// <summary>
        /// Sixteen entries in table order with bit values 0x00 to 0x0F, so entry i carries i; since
        /// 0x00 cannot serve as a mask, these read as bit positions 0 to 15, each paired with its
        /// fault text from Resources.
        /// </summary>
        AppSettings.SystemAutoTestResult[] gxSeriesSystemAutoTestResult = new AppSettings.SystemAutoTestResult[] {
            new AppSettings.SystemAutoTestResult() {bit = 0x00, errorInfo = Resources.FootSwitchFault},
            new AppSettings.SystemAutoTestResult() {bit = 0x01, errorInfo = Resources.ExternalInputDirectionFault},
            new AppSettings.SystemAutoTestResult() {bit = 0x02, errorInfo = Resources.ExternalInputRunStopFault},
            new AppSettings.SystemAutoTestResult() {bit = 0x03, errorInfo = Resources.MotorDriveDirectionFault},
            new AppSettings.SystemAutoTestResult() {bit = 0x04, errorInfo = Resources.ExternalOutputStateFault},
            new AppSettings.SystemAutoTestResult() {bit = 0x05, errorInfo = Resources.ExternalOutputFrequencyFalut},
            new AppSettings.SystemAutoTestResult() {bit = 0x06, errorInfo = Resources.ExternalOutputDirectionFault},
            new AppSettings.SystemAutoTestResult() {bit = 0x07, errorInfo = Resources.ExternalOutputMalfunctional},
            new AppSettings.SystemAutoTestResult() {bit = 0x08, errorInfo = Resources.ExternalFrequencyFault},
            new AppSettings.SystemAutoTestResult() {bit = 0x09, errorInfo = Resources.External20mACurrentFault},
            new AppSettings.SystemAutoTestResult() {bit = 0x0A, errorInfo = Resources.External10VVoltageFault},
            new AppSettings.SystemAutoTestResult() {bit = 0x0B, errorInfo = Resources.External5VOutputFault},
            new AppSettings.SystemAutoTestResult() {bit = 0x0C, errorInfo = Resources.RtctMalfunctional},
            new AppSettings.SystemAutoTestResult() {bit = 0x0D, errorInfo = Resources.AISoundFault},
            new AppSettings.SystemAutoTestResult() {bit = 0x0E, errorInfo = Resources.DC24VPowerFault},
            new AppSettings.SystemAutoTestResult() {bit = 0x0F, errorInfo = Resources.ExternalFlashFault},
        };
        uint gxSeriesAutoTestMask = 0;

        bool isGxSeriesModel = false;
        int gx00ModelIndex = 0;

        /// <summary>
        /// Each run mode keeps its own direction, all three starting clockwise.
        /// </summary>
        BasePump.RunDirection gxContModeRunDir = BasePump.RunDirection.Clockwise;
        BasePump.RunDirection gxTimedModeRunDir = BasePump.RunDirection.Clockwise;
        BasePump.RunDirection gxQuantModeRunDir = BasePump.RunDirection.Clockwise;
        int currentGxSeriesRunMode = 0;

        int pumpHeadSelectedIndex = 0;
        int gxSeriesTubingSelectedIndex = 0;
        List<GxSeriesSettings.PumpHeadType> gxSeriesPumpHeadList = new List<GxSeriesSettings.PumpHeadType>();
        List<GxSeriesSettings.TubingType> gxSeriesTubingList = new List<GxSeriesSettings.TubingType>();
        List<GxSeriesSettings.TubingParam> gxSeriesTubingParamList = new List<GxSeriesSettings.TubingParam>();

        // the pump head and tubing need to be synchronized according to run mode
        bool gxSeriesPumpHeadContModeSync = false;
        bool gxSeriesTubingContModeSync = false;
        bool gxSeriesPumpHeadTimedModeSync = false;
        bool gxSeriesTubingTimedModeSync = false;
        bool gxSeriesPumpHeadQuantModeSync = false;
        bool gxSeriesTubingQuantModeSync = false;

        // here indicate the up limit setting in the run control panel
        double gxSeriesContModeMaxFlowRateIuValue = 0;
        string gxSeriesContModeMaxFlowRateUnit = "uL/min";
        
        // here indicate the up limit setting in the run control panel
        double gxSeriesTimedModeMaxFlowRateIuValue = 0;
        string gxSeriesTimedModeMaxFlowRateUnit = "uL/min";
        
        // here indicate the up limit setting in the run control panel
        double gxSeriesQuantModeMaxFlowRateIuValue = 0;
        string gxSeriesQuantModeMaxFlowRateUnit = "uL/min";

        // unit information
        string uiInvalidValueStr = "---";

        // full speed setting and adjustment
        double maxModelSpeedValue = 0;
        double maxPumpHeadSpeedValue = 100;
        double maxRunSpeedValue = 0;
        DateTime scheduleRunStartDateTime = new DateTime();
        DateTime scheduleRunStopDateTime = new DateTime();
        /// <summary>
        /// Both flags start false alongside the schedule DateTimes above, which hold
        /// DateTime.MinValue until assigned.
        /// </summary>
        bool scheduleRunStartTimeSet = false;
        bool scheduleRunStopTimeSet = false;

        // flags
        bool runPeriodTaskEnable = true;
        bool isTabFunctionSelectable = true;                // to lock the tab function by colide event
        bool fullSpeedRunInProgress = false;
        /// <summary>
        /// MainForm_Load sets this to true just before calling updateToolTips.
        /// </summary>
        bool toolTipsActive = false;

        #region Class and Structure definition
        /// <summary>
        /// Order matters here: the language is read from the ini file, with "Chinese" as the
        /// fallback, and applied before InitializeComponent builds the controls. The update
        /// delegates are bound at the very end, and MainForm_Load and initializeSystemLogListView
        /// invoke them after construction.
        /// </summary>
        public MainForm()
        {
            // update language display depending on last setting
            string languageStr = systemIniFilePath.readString("System", "Language", "Chinese");
            // Enum.Parse is case-sensitive and throws ArgumentException when the stored text names
            // no Language member, which aborts construction of the form.
            AppSettings.languageSetting = (AppSettings.Language)Enum.Parse(typeof(AppSettings.Language), languageStr);
            SetupLanguage(AppSettings.languageSetting);

            // Runs after SetupLanguage, so the controls are created once the language setting is
            // in place.
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;

            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 1000;
            toolTip.ReshowDelay = 500;
            toolTip.ShowAlways = true;

            // Only CurrentCulture changes, so number and date formatting and parsing on the UI
            // thread follow en-US (decimal point "."), while CurrentUICulture, which picks
            // localized resources, is not touched by this line.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");//use the US culture setting
            // Runs before Load calls InitilializeWidgets, which reads enableModelConfig.
            conditonCompileSetting();

            #region Excel Instance
            // A failure here does not stop construction: the full exception text is shown as a
            // warning and excelApp stays null.
            try
            {
                //try to init a new excel application, it may not be installed on the system
                excelApp = new Microsoft.Office.Interop.Excel.Application();
                // Hidden instance with alerts off, so Excel windows and prompts do not appear
                // while it is driven from code.
                excelApp.Visible = false;
                excelApp.DisplayAlerts = false;
            }
            catch (Exception e)
            {
                MessageBoxEx.Show(this, e.ToString(), Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
#endregion

            //set log range display to default: from one month ago, to today
            updateSystemLogSearchStartDate();
            updateSystemLogSearchEndDate();

            //scroll to the gdx00 raltime log view caret
            txtRunLog.ScrollToCaret();

            //GDX00 settings
            AppSettings.mRunMode = AppSettings.RunMode.Continuous;
            // These static settings are written before the click handler runs, so it sees
            // continuous mode with speed control.
            AppSettings.mVelCtrlType = AppSettings.VelocityType.Speed;
            // Called directly with null sender and null arguments, so the handler must not depend
            // on either.
            btnContModeSpeedCtrl_Click(null, null);

            // delegate declare
            updateHmiRunInfoHandler = new updateHmiRunInfoDelegate(updateHmiRunInfoFunc);
            // All five handlers are assigned at the end of the constructor; calling Invoke with
            // one of them before this point would pass a null delegate.
            updateHmiLogTextHandler = new updateHmiLogTextDelegate(updateHmiLogTextFunc);
            updateMessageBoxHandler = new updateMessageBoxDelegate(updateMessageBoxFunc);
            updateGDSeriesSysLogHandler = new updateGDSeriesSysLogDelegate(updateGDSeriesSysLogFunc);
            updateComboBoxSelectedIndexHandler = new updateComboBoxSelectedIndexDelegate(updateComboBoxSelectedIndexFunc);
        }

        /// <summary>
        /// Runs after the constructor, once the window handle exists, which the Invoke calls below
        /// need; Invoke from the UI thread runs the delegate synchronously. The widgets are filled
        /// before the device address is synced, and the configuration list is read before the tab
        /// and log views are refreshed.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Empties the model option list before readConfigurationList runs later in this
            // method.
            InitializeVariables();
            InitilializeWidgets();

            updateWidgetLayout();       // basd on language setting
            toolTipsActive = true;
            updateToolTips();

            int addr = 0;
            // Value is a decimal; its text parses as int only if it is whole and within int range.
            // For example, Value 5 gives "5", so AppSettings.deviceAddress becomes 5; Value 2.5
            // gives "2.5", parsing fails and the control is reset from AppSettings.deviceAddress.
            if (!int.TryParse(numDeviceAddress.Value.ToString(), out addr))
            {
                numDeviceAddress.Value = Convert.ToDecimal(AppSettings.deviceAddress);
            }
            else
            {
                AppSettings.deviceAddress = addr;
            }

            // reset all log
            this.Invoke(this.updateHmiLogTextHandler, true, true, String.Empty);

            // print system initialization sign as the first line
            this.Invoke(this.updateHmiLogTextHandler, false, true, Resources.SystemInitialization);

            // read configurations from ports.db file
            readConfigurationList();

            // update tab and function widgets depending on the model
            updateFunctionTabAndWidget();

            // update UI, including system log display
            updateAllWidgets();

            // Mono leaves hidden the page that takes the place of a removed selected tab page:
            // there it is selected again, without the tab-change handler.
            if (Type.GetType("Mono.Runtime") != null) {
                // Remembers the tab shown now; the change handler is detached so the two temporary
                // selections below do not run its logic, then it is reattached.
                int shownTab = tabFunctions.SelectedIndex;
                tabFunctions.SelectedIndexChanged -= tabFunctions_SelectedIndexChanged;
                // Moves to the next tab, wrapping to 0 after the last, then back again, which
                // forces the page to be shown. With three tabs and tab 2 shown it selects 0 then
                // 2; with a single tab (0 + 1) % 1 is 0, so nothing changes.
                tabFunctions.SelectedIndex = (shownTab + 1) % tabFunctions.TabCount;
                tabFunctions.SelectedIndex = shownTab;
                tabFunctions.SelectedIndexChanged += tabFunctions_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// While firmwareUpdating is true the close is cancelled without any message to the user;
        /// otherwise debug output is switched off first and closeSelectedSerialPort then runs.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (firmwareUpdating)
            {
                e.Cancel = true;
            }
            else
            {
                debugInfoEnable = false;
                closeSelectedSerialPort();                  // reset flags and close com port
            }
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Each call replaces the option list with a new empty one, dropping whatever the previous
        /// list held.
        /// </summary>
        private void InitializeVariables()
        {
            // reset the model list
            AppSettings.deviceConfig.modelOptionList = new List<string>();
        }

        /// <summary>
        /// Called from MainForm_Load and relies on state the constructor prepared:
        /// enableModelConfig and the bound log delegate used by initializeSystemLogListView. It
        /// ends by drawing the clock once and starting the timer.
        /// </summary>
        private void InitilializeWidgets()
        {
            #region SERIAL PORT SETUP
            // GetPortNames gives the names in no guaranteed order, so index 0 is simply the first
            // name reported. With no ports the list stays empty, only a warning is shown and
            // SelectedIndex is left untouched.
            string[] availablePorts = SerialPort.GetPortNames();
            if (availablePorts.Length == 0)
            {
                MessageBoxEx.Show(this, Resources.ComPortNotOpen, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                comboBoxComPort.Items.AddRange(availablePorts);
                comboBoxComPort.SelectedIndex = 0;
            }
            
            // Unlike parity and stop bits, this list is not filled here, so an item at index 0
            // must already exist from the designer or the assignment throws
            // ArgumentOutOfRangeException.
            comboBoxCommBaudrate.SelectedIndex = 0;

            // initialize baudrate indicator flag to Red
            showCommPortOnIndicator(false);

            comboBoxCommParity.Items.Clear();
            // Positions 0, 1 and 2 are None, Odd and Even, matching the numeric values of the
            // System.IO.Ports.Parity members of those names.
            comboBoxCommParity.Items.Add(Resources.ParityNone);
            comboBoxCommParity.Items.Add(Resources.ParityOdd);
            comboBoxCommParity.Items.Add(Resources.ParityEven);
            if (comboBoxCommParity.Items.Count > 0)
            {
                comboBoxCommParity.SelectedIndex = 0;
            }
            comboBoxStopBits.Items.Clear();
            // Positions 0, 1 and 2 stand for 1, 1.5 and 2 stop bits, which do not match the
            // StopBits values (One is 1, OnePointFive is 3, Two is 2), so the index cannot be cast
            // to StopBits directly.
            comboBoxStopBits.Items.Add(Resources.StopBits_1Bit);
            comboBoxStopBits.Items.Add(Resources.StopBits_1p5Bit);
            comboBoxStopBits.Items.Add(Resources.StopBits_2Bits);
            if (comboBoxStopBits.Items.Count > 0)
            {
                comboBoxStopBits.SelectedIndex = 0;
            }
            #endregion

            #region DEVICE WIDGETS SETUP
            // firmware update
            btnCancelFirmwareUpdating.Visible = false;
            // to set read device information button to invisible
            btnSerialNumberRead.Visible = false;
            btnModelNumRead.Visible = false;
            btnFirmwareVersionRead.Visible = false;
            btnHardwareVersionRead.Visible = false;

            // device configuration
            tabDeviceConfig.Parent = enableModelConfig ? tabFunctions : null;/* control group for device configuration */

            // system test
            btnRecordedSN.Visible = false;              // for detailed test
            cbBoardTestMotorTestResult.Enabled = false;
            btnLedTestStart.Visible = false;
            btnBeeperTestStart.Visible = false;
            btnAutoTestStart.Visible = false;
            btnLSP1xSystemTestStop.Enabled = false;

            txtSystemTestModelNum.Enabled = false;
            txtSystemTestSerialNum.Enabled = false;

            txtGDSysTestModelNum.Enabled = false;
            txtGDSysTestSerialNum.Enabled = false;

            toolStripButtonNewFile.Visible = false;     // New, Save, Open of system log isn't used.
            toolStripButtonOpen.Visible = false;
            toolStripButtonSave.Visible = false;

            // for detailed test
            toolStripSeparator1.Visible = toolStripButtonDateAndSNStatistics.Visible = toolStripButtonModelAndSNStatistics.Visible = toolStripSeparator3.Visible = false;

            // system test new form
            setDefaultSerialNumber();
            txtOperatorName.Text = Resources.defaultOperator;
            // Uses the local clock; the same yyyyMMdd string is the lookup key for stored serial
            // numbers and the prefix of the default serial number below.
            currentDateStr = DateTime.Now.ToString("yyyyMMdd");
            loadSerialNumberFromDatabase(currentDateStr);
            int snListCount = snListInDefinedDate.Count;
            // Next sequence number: 1 when no serial numbers were found for the date, otherwise
            // the last list element plus 1. The "0000" format pads to four digits, so a last
            // element of 41 yields "0042" after the date prefix, while 12345 would keep all five
            // digits.
            long defaultSN = snListCount == 0 ? 1 : snListInDefinedDate[snListCount - 1] + 1;
            textSerialNumberSet.Text = currentDateStr + defaultSN.ToString("0000");
#endregion

#region waiting for decision

            // The lambda reads the isTabFunctionSelectable field each time the event fires, so
            // later changes to the field take effect without subscribing again; while it is false
            // every Selecting event is cancelled and the current tab stays.
            this.tabFunctions.Selecting +=
                new TabControlCancelEventHandler((_, e) => TabControl_Selecting(isTabFunctionSelectable, e));
            
            // pump head
            updatePumpHeadAndTubingList();

#endregion

#region system log
            //clear all on system log list view
            systemLogListView.Clear();

            // initialize system log list view
            initializeSystemLogListView(systemLogListView);
#endregion
            
#region GDX00 function control panel initialization
            initializeGxRunControlScreen();
#endregion
    
            // widgets needed update function
            updateFunctionDependentWidget();

            // widgets needed update languages
            updateLanguageDependentWidgets();

            // call timer tick handler to initial clock display
            timerTick_Tick(null, null);

            // enable the timer tick
            timerTick.Enabled = true;
            // Setting Enabled to true already starts a WinForms Timer, and Start sets the same
            // property. The tick handler was called once just above with null arguments, so the
            // clock shows before the first interval elapses.
            timerTick.Start();
        }

        /// <summary>
        /// Fills the Tx00 configuration controls from selectedPump.mSystemConfig. The four combo
        /// boxes get their option lists rebuilt with the first option selected, the numeric boxes
        /// take the working current, the speed profile and the external input limits, and the info
        /// boxes are reset to placeholder text. NumericUpDown.Value throws
        /// ArgumentOutOfRangeException for a value outside the control's Minimum and Maximum, which
        /// would stop the method partway.
        /// </summary>
        private void initializeTx00SystemConfigWidgets()
        {
            BasePump.SystemConfiguration gDX00Config = selectedPump.mSystemConfig;

            comboBoxTx00ExtStartStopSigMode.Items.Clear();
            comboBoxTx00ExtStartStopSigMode.Items.Add(Resources.LevelTriggeringAndOpenToStartRun);
            comboBoxTx00ExtStartStopSigMode.Items.Add(Resources.LevelTriggeringAndCloseToStartRun);
            comboBoxTx00ExtStartStopSigMode.Items.Add(Resources.EdgeTriggeringAndFallingEdgeSwitch);
            comboBoxTx00ExtStartStopSigMode.Items.Add(Resources.EdgeTriggeringAndRisingEdgeSwitch);
            comboBoxTx00ExtStartStopSigMode.SelectedIndex = 0;

            comboBoxTx00ExtStartStopSigEnable.Items.Clear();
            comboBoxTx00ExtStartStopSigEnable.Items.Add(Resources.ExternalStartStopSignalEffective);
            comboBoxTx00ExtStartStopSigEnable.Items.Add(Resources.ExternalStartStopSignalIneffective);
            comboBoxTx00ExtStartStopSigEnable.SelectedIndex = 0;

            comboBoxTx00ExtStartStopSigPoweronActive.Items.Clear();
            comboBoxTx00ExtStartStopSigPoweronActive.Items.Add(Resources.ExternalStartStopSignalPowerOnActiveAfterChange);
            comboBoxTx00ExtStartStopSigPoweronActive.Items.Add(Resources.ExternalStartStopSignalPowerOnActiveImmediately);
            comboBoxTx00ExtStartStopSigPoweronActive.SelectedIndex = 0;

            comboBoxTx00ExtRunDirSigMode.Items.Clear();
            comboBoxTx00ExtRunDirSigMode.Items.Add(Resources.LevelTriggeringAndOpenForClockwise);
            comboBoxTx00ExtRunDirSigMode.Items.Add(Resources.LevelTriggeringAndCloseForClockwise);
            // Positions 2 and 3 reuse the same edge-triggering resources as the start/stop mode
            // list above.
            comboBoxTx00ExtRunDirSigMode.Items.Add(Resources.EdgeTriggeringAndFallingEdgeSwitch);
            comboBoxTx00ExtRunDirSigMode.Items.Add(Resources.EdgeTriggeringAndRisingEdgeSwitch);
            comboBoxTx00ExtRunDirSigMode.SelectedIndex = 0;

            numTx00WorkingCurrentPct.Value = Convert.ToDecimal(gDX00Config.workingCurrentPct);
            numTx00AccelRate.Value = Convert.ToDecimal(gDX00Config.speedProfile.accelerationRate);
            numTx00DecelRate.Value = Convert.ToDecimal(gDX00Config.speedProfile.decelerationRate);
            numTx00StartSpeed.Value = Convert.ToDecimal(gDX00Config.speedProfile.startSpeed);
            numTx00EndSpeed.Value = Convert.ToDecimal(gDX00Config.speedProfile.endSpeed);

            // One local is reused for the five external limits (max speed, 0-5 V, 0-10 V, 4-20 mA
            // and 0-10 kHz), and each limit is copied into a lower box and an upper box.
            BasePump.ParameterLimit extLimit = gDX00Config.extCtrlParam.maxSpeedLimit;
            numTx00MaxSpeedLowerLimit.Value = Convert.ToDecimal(extLimit.lowerLimit);
            numTx00MaxSpeedUpperLimit.Value = Convert.ToDecimal(extLimit.upperLimit);

            extLimit = gDX00Config.extCtrlParam.Vin0to5VLimit;
            numTx00Ext5VInputLowerLimit.Value = Convert.ToDecimal(extLimit.lowerLimit);
            numTx00Ext5VInputUpperLimit.Value = Convert.ToDecimal(extLimit.upperLimit);

            extLimit = gDX00Config.extCtrlParam.Vin0to10VLimit;
            numTx00Ext10VInputLowerLimit.Value = Convert.ToDecimal(extLimit.lowerLimit);
            numTx00Ext10VInputUpperLimit.Value = Convert.ToDecimal(extLimit.upperLimit);

            extLimit = gDX00Config.extCtrlParam.Iin4to20mALimit;
            numTx00Ext20mAInputLowerLimit.Value = Convert.ToDecimal(extLimit.lowerLimit);
            numTx00Ext20mAInputUpperLimit.Value = Convert.ToDecimal(extLimit.upperLimit);

            extLimit = gDX00Config.extCtrlParam.Fin0to10KHzLimit;
            numTx00Ext10KHzInputLowerLimit.Value = Convert.ToDecimal(extLimit.lowerLimit);
            numTx00Ext10KHzInputUpperLimit.Value = Convert.ToDecimal(extLimit.upperLimit);

            // The placeholder "---" is written as a literal here. It matches the text of the
            // uiInvalidValueStr field but is not read from it, so changing that field leaves these
            // boxes unchanged.
            textBoardTestRunSpeed.Text = "---";
            textBoardTestDipSwitch.Text = "---";
            textTx00ExtStartStopConfigInfo.Text = "---";
            btnTx00RunDirectionConfigInfo.Text = "---";
            btnTx00WorkingCurrentConfigInfo.Text = "---";
            textTx00SpeedProfileConfigInfo.Text = "---";
            btnTx00MaxSpeedConfigInfo.Text = "---";
            btnTx00Ext0to5VInputConfigInfo.Text = "---";
            btnTx00Ext0to10VInputConfigInfo.Text = "---";
            btnTx00Ext4to20mAInputConfigInfo.Text = "---";
            btnTx00Ext0to10KHzInputConfigInfo.Text = "---";
            btnTx00PoweronRunStateConfigInfo.Text = "---";
            btnTx00RunParamSaveConfigInfo.Text = "---";
        }

        // initializie all GX control screen related widgets
        private void initializeGxRunControlScreen()
        {
            #region WIDGETS INITIALIZATION
            #region unit combobox
            // Each call passes a ComboBox field and an AppSettings unit table field by ref; ref
            // needs assignable variables, so these tables cannot be properties. Tables such as
            // runTimeUnitTable are shared by several boxes, and each box gets its own item
            // entries.
            initializeUnitComboBox(ref comboBoxContModeFlowRateUnit, ref AppSettings.flowRateUnitTable);
            initializeUnitComboBox(ref comboBoxContModeRunSpeedUnit, ref AppSettings.runSpeedUnitTable);
            initializeUnitComboBox(ref comboBoxTimedModeFlowRateUnit, ref AppSettings.flowRateUnitTable);
            initializeUnitComboBox(ref comboBoxTimedModeRunSpeedUnit, ref AppSettings.runSpeedUnitTable);
            initializeUnitComboBox(ref comboBoxTimedModeRunTimeUnit, ref AppSettings.runTimeUnitTable);
            initializeUnitComboBox(ref comboBoxTimedModeIntervalTimeUnit, ref AppSettings.runTimeUnitTable);
            initializeUnitComboBox(ref comboBoxQuantModeTargetVolumeUnit, ref AppSettings.volumeUnitTable);
            initializeUnitComboBox(ref comboBoxQuantModeFluidDensityUnit, ref AppSettings.densityUnitTable);
            initializeUnitComboBox(ref comboBoxQuantModeRunTimeUnit, ref AppSettings.runTimeUnitTable);
            initializeUnitComboBox(ref comboBoxQuantModeIntervalTimeUnit, ref AppSettings.runTimeUnitTable);
            initializeUnitComboBox(ref comboBoxQuantModeAntidripPreDelayUnit, ref AppSettings.runTimeUnitTable);

            labelContModeAntidripAngleUnit.Visible = false;
            labelTimedModeAntidripAngleUnit.Visible = false;
            labelQuantModeAntidripAngleUnit.Visible = false;
            #endregion

            #region hmi view information
            // The total run time label and button are both hidden, though the button still gets
            // the Unknown text below.
            labelGxTotalRunTime.Visible = false;
            btnGxTotalRunTime.Visible = false;
            btnGxRunState.Text = Resources.Unknown;
            btnGxRunError.Text = Resources.Unknown;
            btnGxRunDirection.Text = Resources.Unknown;
            btnGxFlowRateRead.Text = Resources.Unknown;
            btnGxRunSpeed.Text = Resources.Unknown;
            btnGxAccumVolume.Text = Resources.Unknown;
            btnGxAccumRunTime.Text = Resources.Unknown;
            btnGxTotalRunTime.Text = Resources.Unknown;
            btnGxRunCount.Text = Resources.Unknown;
            btnGxAccumRunCounts.Text = Resources.Unknown;
            btnGxSingleRunRemainTime.Text = Resources.Unknown;
            btnGxIntervalRemainTime.Text = Resources.Unknown;
            btnGxSensedFlowRate.Text = Resources.Unknown;
            #endregion

            #region on the fly
            initializeUnitComboBox(ref comboBoxOnTheFlyFlowRateUnit, ref AppSettings.flowRateUnitTable);
            initializeUnitComboBox(ref comboBoxOnTheFlyRunSpeedUnit, ref AppSettings.runSpeedUnitTable);
            // The run speed unit box is filled and set to its first unit but disabled, so the user
            // cannot change it from here.
            comboBoxOnTheFlyRunSpeedUnit.Enabled = false;
            #endregion
#endregion
        }
        #endregion

        #region tab selection handler
        /// <summary>
        /// Selecting fires before the tab changes; setting Cancel keeps the current tab, and when
        /// isSelectable is true the event passes through unchanged.
        /// </summary>
        private void TabControl_Selecting(bool isSelectable, TabControlCancelEventArgs e)
        {
            if (!isSelectable)
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region GDX00 constructor functions
        /// <summary>
        /// Items are rebuilt from unitStrList in order, and selectedIndex is applied only when the
        /// table is longer than it. For a four-unit table the default 0 selects the first unit, 5
        /// leaves no selection, and an empty table leaves the box empty and unselected. A negative
        /// index passes the check: -1 clears the selection and -2 throws. A null table throws in
        /// the foreach, and neither ref parameter is reassigned.
        /// </summary>
        private void initializeUnitComboBox(ref ComboBox comboBox, ref string[] unitStrList, int selectedIndex = 0)
        {
            //SETUP TOTAL RUN TIME UNIT
            comboBox.Items.Clear();
            foreach (string str in unitStrList)
            {
                comboBox.Items.Add(str);
            }
            //set default unit
            if (unitStrList.Length > selectedIndex)
            {
                comboBox.SelectedIndex = selectedIndex;
            }
        }
#endregion

        #region system log related functions
        // This function initialize the system log list view
        public bool initializeSystemLogListView(ListView listView)
        {
            // Sets up a details view with grid lines and full-row, multi-row selection, then
            // appends five columns. Columns.Add appends, so the widths line up with
            // sysLogViewColumnWidth only when the view starts without columns; InitilializeWidgets
            // calls Clear, which removes columns as well as items, just before this. On any
            // exception a warning goes out through updateHmiLogTextHandler, false is returned, and
            // columns added before the failure stay.
            bool operationResult = true;
            listView.GridLines = true;
            listView.FullRowSelect = true;
            listView.MultiSelect = true;

            // Select the item and subitems when selection is made.
            listView.View = System.Windows.Forms.View.Details;

            listView.HoverSelection = false;

            try
            {
                int index = 0;
                // Create columns for the items and subitems.
                listView.Columns.Add(Resources.Index, sysLogViewColumnWidth[index],
                    HorizontalAlignment.Center);
                // Add receives Center for every header; these TextAlign lines then set the index
                // column to center and the other columns to left.
                listView.Columns[index].TextAlign = HorizontalAlignment.Center;

                index++;
                listView.Columns.Add(Resources.DateTime, sysLogViewColumnWidth[index],
                    HorizontalAlignment.Center);
                listView.Columns[index].TextAlign = HorizontalAlignment.Left;

                index++;
                listView.Columns.Add(" " + Resources.User, sysLogViewColumnWidth[index],
                    HorizontalAlignment.Center);
                listView.Columns[index].TextAlign = HorizontalAlignment.Left;

                index++;
                listView.Columns.Add(" " + Resources.OperationAndResult,
                    sysLogViewColumnWidth[index], HorizontalAlignment.Center);
                listView.Columns[index].TextAlign = HorizontalAlignment.Left;
                // ++index raises index from 3 to 4 before the width is read, so this column takes
                // width 232, and the next line aligns column 4.
                listView.Columns.Add(Resources.Information, sysLogViewColumnWidth[++index],
                    HorizontalAlignment.Center);
                listView.Columns[index].TextAlign = HorizontalAlignment.Left;
            }
            catch (Exception e)
            {
                operationResult = false;
                this.Invoke(this.updateHmiLogTextHandler, false, true, "Warning: Initialize system log view error: " + e.Message);
            }

            return operationResult;
        }

        #region update all UI related
        //in order not to interfere serial communication by updating UI, here devide functions
        private void updateAllWidgets()
        {
            // update system log view display
            updateSystemLogListView(systemLogListView, systemLogOriginalList, true);
            // Passes clear as true, so the view is emptied and rows are added from
            // systemLogShownSteps on; at start-up that counter is 0, so the whole list is shown.
            systemLogListView.Scrollable = true;
        }

        #region System log
        // mixte new log list into log view
        private void updateSystemLogListView(ListView view, List<string> list, bool clear = true)
        {
            // Only the clearing step uses view; the rows, styling and striping all go to
            // systemLogListView whatever view is passed. Entries before systemLogShownSteps are
            // skipped, and the counter is set to list.Count at the end, so a second call with an
            // unchanged list adds nothing.
            if (clear)
            {
                view.Items.Clear();
            }

            systemLogListView.View = View.Details;
            systemLogListView.FullRowSelect = true;

            int j = 0;
            int index = 0;
            for (j = systemLogShownSteps; j < list.Count; j++)
            {
                // datetime ex:"20160624 1848", comma added to avoid array index out of range exception
                string s = list[j] + ", Info 1, Info 2";
                // Trim only strips the ends, so fields after a comma keep their leading space. The
                // padding lifts entries with three or more fields to at least five parts: "A,B,C"
                // becomes A, B, C, " Info 1", " Info 2", while "A,B" gives four parts and is
                // skipped. Commas inside a field split it further.
                string[] subItemStr = s.Trim().Replace("\t", "").Split(',');

                // Parts map by position: part 0 goes to the date/time column, part 1 to the user
                // column, parts 2 and 3 joined with ", " to the operation-and-result column, and
                // part 4 to information. A four-field entry shows " Info 1" as its information,
                // while a five-field entry shows its own fifth field. The step label is the
                // 1-based list position j + 1.
                if (subItemStr.Length >= 5)
                {
                    // pass only one string object
                    insertLogItemToListView(systemLogListView, (j + 1).ToString(), subItemStr[0], subItemStr[1], subItemStr[2] + ", " + subItemStr[3], subItemStr[4]);
                    // index counts only the rows added in this call, so the stripes start at 0 and
                    // alternate LightGray for even and DarkGray for odd.
                    systemLogListView.Items[index].BackColor = index % 2 == 0 ? Color.LightGray : Color.DarkGray;
                    index++;
                }
            }

            // new records updated
            systemLogShownSteps = list.Count;
        }

        // insert one log item into the list view
        public ListView insertLogItemToListView(ListView view, string step, string datetime, string operation, string result, string extraInfo)
        {
            // The step text gets a leading space; the first array element becomes the item text
            // shown in the index column and the rest become its subitems. The same view is
            // returned, so calls can be chained.
            string[] subItemStr = { " " + step, datetime, operation, result, extraInfo };
            ListViewItem lvi = new ListViewItem(subItemStr);
            view.Items.Add(lvi);
            return view;
        }

        // view background color change
        private void updateListViewBackgroundColor(ListView listView)
        {
            // Restripes every row by its position in the view, LightGray for even and DarkGray for
            // odd, so the stripes stay regular after rows are added or removed.
            listView.View = System.Windows.Forms.View.Details;
            listView.FullRowSelect = true;

            // change back color to make it stripy
            for (int i = 0; i < listView.Items.Count; i++)
            {
                listView.Items[i].BackColor = i % 2 == 0 ? Color.LightGray : Color.DarkGray;
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
