namespace TorsaZa
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Data;
    using System.Resources;
    using System.IO.Ports;

    public partial class MainForm : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.groupBoxRunLog = new System.Windows.Forms.GroupBox();
            this.txtRunLog = new System.Windows.Forms.TextBox();
            this.btnSaveLog = new System.Windows.Forms.Button();
            this.btnClearLog = new System.Windows.Forms.Button();
            this.txtRunLog2 = new System.Windows.Forms.TextBox();
            this.pictureLogo = new System.Windows.Forms.PictureBox();
            this.groupCommSettings = new System.Windows.Forms.GroupBox();
            this.comboBoxStopBits = new System.Windows.Forms.ComboBox();
            this.labelstopBits = new System.Windows.Forms.Label();
            this.comboBoxCommParity = new System.Windows.Forms.ComboBox();
            this.labelCommParity = new System.Windows.Forms.Label();
            this.GreenLight = new System.Windows.Forms.PictureBox();
            this.RedLight = new System.Windows.Forms.PictureBox();
            this.btnOpenComPort = new System.Windows.Forms.Button();
            this.btnUpdateComPort = new System.Windows.Forms.Button();
            this.comboBoxComPort = new System.Windows.Forms.ComboBox();
            this.comboBoxCommBaudrate = new System.Windows.Forms.ComboBox();
            this.labelComPort = new System.Windows.Forms.Label();
            this.labelCommBaudrate = new System.Windows.Forms.Label();
            this.toolStripShortcut = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNewFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDateAndSNStatistics = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonModelAndSNStatistics = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.Copyright = new System.Windows.Forms.TextBox();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuStatistics = new System.Windows.Forms.ToolStripMenuItem();
            this.dateSNToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modelSNToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuhelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.chineseLanguageSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolEnglishLanage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemClearRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCancelFirmwareUpdating = new System.Windows.Forms.Button();
            this.btnSelectFirmwareFile = new System.Windows.Forms.Button();
            this.btnUpdateFirmware = new System.Windows.Forms.Button();
            this.groupDevice = new System.Windows.Forms.GroupBox();
            this.labelDeviceAddress = new System.Windows.Forms.Label();
            this.numDeviceAddress = new System.Windows.Forms.NumericUpDown();
            this.comboBoxProductID = new System.Windows.Forms.ComboBox();
            this.labelDeviceModel = new System.Windows.Forms.Label();
            this.tabFunctions = new System.Windows.Forms.TabControl();
            this.tabFirmwareUpdate = new System.Windows.Forms.TabPage();
            this.btnReadFirmwareVersion = new System.Windows.Forms.Button();
            this.progBarFirmwareUpdate = new System.Windows.Forms.ProgressBar();
            this.textDeviceFirmwareVersion = new System.Windows.Forms.TextBox();
            this.textUpdateFirmware = new System.Windows.Forms.TextBox();
            this.tabDeviceConfig = new System.Windows.Forms.TabPage();
            this.btnFactoryReset = new System.Windows.Forms.Button();
            this.btnRecordedSN = new System.Windows.Forms.Button();
            this.groupDeviceConfigRead = new System.Windows.Forms.GroupBox();
            this.textHardwareVersionRead = new System.Windows.Forms.TextBox();
            this.labelReadHardwareVersion = new System.Windows.Forms.Label();
            this.btnHardwareVersionRead = new System.Windows.Forms.Button();
            this.textFirmwareVersionRead = new System.Windows.Forms.TextBox();
            this.labelReadFirmwareVersion = new System.Windows.Forms.Label();
            this.btnFirmwareVersionRead = new System.Windows.Forms.Button();
            this.textModelNumRead = new System.Windows.Forms.TextBox();
            this.labelReadModelNumber = new System.Windows.Forms.Label();
            this.btnModelNumRead = new System.Windows.Forms.Button();
            this.textSerialNumRead = new System.Windows.Forms.TextBox();
            this.labelReadSerialNumber = new System.Windows.Forms.Label();
            this.btnReadDeviceConfig = new System.Windows.Forms.Button();
            this.btnSerialNumberRead = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.groupDeviceConfigSet = new System.Windows.Forms.GroupBox();
            this.comboBoxModelNumSet = new System.Windows.Forms.ComboBox();
            this.textModelNumSet = new System.Windows.Forms.TextBox();
            this.labelSetModelNumber = new System.Windows.Forms.Label();
            this.btnModelNumberSet = new System.Windows.Forms.Button();
            this.textSerialNumberSet = new System.Windows.Forms.TextBox();
            this.labelSetSerialNumber = new System.Windows.Forms.Label();
            this.btnSerialNumberSet = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.tabTx00BoardTest = new System.Windows.Forms.TabPage();
            this.groupBoxBoardTest = new System.Windows.Forms.GroupBox();
            this.btnBoardTestParamRead = new System.Windows.Forms.Button();
            this.textBoardTestDipSwitch = new System.Windows.Forms.TextBox();
            this.labelBoardTestDipSwitch = new System.Windows.Forms.Label();
            this.textBoardTestRunSpeed = new System.Windows.Forms.TextBox();
            this.labelBoardTestRunSpeed = new System.Windows.Forms.Label();
            this.tabTx00SystemTest = new System.Windows.Forms.TabPage();
            this.btnPrintReport = new System.Windows.Forms.Button();
            this.btnSaveReport = new System.Windows.Forms.Button();
            this.groupBoxSystemTestRead = new System.Windows.Forms.GroupBox();
            this.textSystemTestRunStopRead = new System.Windows.Forms.TextBox();
            this.btnSystemTestReadParam = new System.Windows.Forms.Button();
            this.labelSystemTestRunStopRead = new System.Windows.Forms.Label();
            this.textSystemTestRunSpeedRead = new System.Windows.Forms.TextBox();
            this.labelSystemTestRunSpeedRead = new System.Windows.Forms.Label();
            this.groupBoxSystemTestSet = new System.Windows.Forms.GroupBox();
            this.btnSystemTestStopCmd = new System.Windows.Forms.Button();
            this.btnSystemTestRunCmd = new System.Windows.Forms.Button();
            this.numSystemTestRunSpeedSet = new System.Windows.Forms.NumericUpDown();
            this.cbSystemTestRunStopSet = new System.Windows.Forms.ComboBox();
            this.labelSystemTestRunStopSet = new System.Windows.Forms.Label();
            this.btnSystemTestRunStopSet = new System.Windows.Forms.Button();
            this.labelSystemTestRunSpeedSet = new System.Windows.Forms.Label();
            this.btnSystemTestRunSpeedSet = new System.Windows.Forms.Button();
            this.tabTx00SystemConfig = new System.Windows.Forms.TabPage();
            this.groupBoxTx00SystemConfigRead = new System.Windows.Forms.GroupBox();
            this.btnTx00ReadSystemConfig = new System.Windows.Forms.Button();
            this.textTx00SpeedProfileConfigInfo = new System.Windows.Forms.TextBox();
            this.labelTx00ExtStartStopConfigInfo = new System.Windows.Forms.Label();
            this.textTx00ExtStartStopConfigInfo = new System.Windows.Forms.TextBox();
            this.labelTx00DirectionSignalConfigInfo = new System.Windows.Forms.Label();
            this.btnTx00WorkingCurrentConfigInfo = new System.Windows.Forms.Button();
            this.labelTx00MaxSpeedConfigInfo = new System.Windows.Forms.Label();
            this.labelTx00WorkingCurrentConfigInfo = new System.Windows.Forms.Label();
            this.btnTx00RunDirectionConfigInfo = new System.Windows.Forms.Button();
            this.labelTx00SpeedProfileConfigInfo = new System.Windows.Forms.Label();
            this.labelTx00Ext0to5VInputConfigInfo = new System.Windows.Forms.Label();
            this.btnTx00RunParamSaveConfigInfo = new System.Windows.Forms.Button();
            this.btnTx00MaxSpeedConfigInfo = new System.Windows.Forms.Button();
            this.btnTx00Ext0to10KHzInputConfigInfo = new System.Windows.Forms.Button();
            this.labelTx00Ext4to20mAInputConfigInfo = new System.Windows.Forms.Label();
            this.btnTx00Ext0to10VInputConfigInfo = new System.Windows.Forms.Button();
            this.labelTx00Ext0to10VInputConfigInfo = new System.Windows.Forms.Label();
            this.btnTx00PoweronRunStateConfigInfo = new System.Windows.Forms.Button();
            this.labelTx00PoweronRunStateConfigInfo = new System.Windows.Forms.Label();
            this.labelTx00RunParamSaveConfigInfo = new System.Windows.Forms.Label();
            this.btnTx00Ext0to5VInputConfigInfo = new System.Windows.Forms.Button();
            this.btnTx00Ext4to20mAInputConfigInfo = new System.Windows.Forms.Button();
            this.labelTx00Ext0to10KHzInputConfigInfo = new System.Windows.Forms.Label();
            this.groupBoxTx00Configuration = new System.Windows.Forms.GroupBox();
            this.progressBar5 = new System.Windows.Forms.ProgressBar();
            this.progressBar4 = new System.Windows.Forms.ProgressBar();
            this.progressBar3 = new System.Windows.Forms.ProgressBar();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnTx00RunParamNotSave = new System.Windows.Forms.Button();
            this.labelTx00ExtStartStopSignalSet = new System.Windows.Forms.Label();
            this.btnTx00PowerOnRecovery = new System.Windows.Forms.Button();
            this.labelTx00Ext5VInputSet = new System.Windows.Forms.Label();
            this.btnTx00ExtRunDirectionSignalSet = new System.Windows.Forms.Button();
            this.labelTx00Ext10VInputSet = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.labelTx00MaxSpeedRangeSet = new System.Windows.Forms.Label();
            this.btnTx00RunParamSave = new System.Windows.Forms.Button();
            this.labelTx00Ext20mAInputSet = new System.Windows.Forms.Label();
            this.comboBoxTx00ExtRunDirSigMode = new System.Windows.Forms.ComboBox();
            this.labelTx00EndSpeedSet = new System.Windows.Forms.Label();
            this.btnTx00PowerOnStopState = new System.Windows.Forms.Button();
            this.labelTx00Ext10KHzInputSet = new System.Windows.Forms.Label();
            this.btnTx00ExtStartStopSignalSet = new System.Windows.Forms.Button();
            this.numTx00Ext10KHzInputUpperLimit = new System.Windows.Forms.NumericUpDown();
            this.labelTx00RunParamSaveSet = new System.Windows.Forms.Label();
            this.labelTx00AccelRateUnit = new System.Windows.Forms.Label();
            this.comboBoxTx00ExtStartStopSigPoweronActive = new System.Windows.Forms.ComboBox();
            this.numTx00Ext20mAInputUpperLimit = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.labelTx00DecelRateUnit = new System.Windows.Forms.Label();
            this.comboBoxTx00ExtStartStopSigEnable = new System.Windows.Forms.ComboBox();
            this.numTx00Ext10VInputUpperLimit = new System.Windows.Forms.NumericUpDown();
            this.labelTx00PowerOnStateRecoverySet = new System.Windows.Forms.Label();
            this.btnTx00AccelRateSet = new System.Windows.Forms.Button();
            this.comboBoxTx00ExtStartStopSigMode = new System.Windows.Forms.ComboBox();
            this.labelTx00StartSpeedSet = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labelTx00StartSpeedUnit = new System.Windows.Forms.Label();
            this.labelTx00ExtRunDirectionSignalSet = new System.Windows.Forms.Label();
            this.numTx00Ext10KHzInputLowerLimit = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.labelTx00EndSpeedUnit = new System.Windows.Forms.Label();
            this.numTx00Ext5VInputUpperLimit = new System.Windows.Forms.NumericUpDown();
            this.btnTx00RunParamSaveSet = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.labelTx00WorkingCurrentPctSet = new System.Windows.Forms.Label();
            this.numTx00Ext20mAInputLowerLimit = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numTx00WorkingCurrentPct = new System.Windows.Forms.NumericUpDown();
            this.numTx00Ext10VInputLowerLimit = new System.Windows.Forms.NumericUpDown();
            this.btnTx00PowerOnStateRecoverySet = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.numTx00AccelRate = new System.Windows.Forms.NumericUpDown();
            this.btnTx00WorkingCurrentPctSet = new System.Windows.Forms.Button();
            this.btnTx00Ext10KHzInputSet = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.labelTx00RunCurrentPctUnit = new System.Windows.Forms.Label();
            this.numTx00Ext5VInputLowerLimit = new System.Windows.Forms.NumericUpDown();
            this.btnTx00Ext20mAInputSet = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.numTx00DecelRate = new System.Windows.Forms.NumericUpDown();
            this.numTx00MaxSpeedUpperLimit = new System.Windows.Forms.NumericUpDown();
            this.btnTx00Ext10VInputRangeSet = new System.Windows.Forms.Button();
            this.btnTx00DecelRateSet = new System.Windows.Forms.Button();
            this.labelTx00AccelRateSet = new System.Windows.Forms.Label();
            this.numTx00MaxSpeedLowerLimit = new System.Windows.Forms.NumericUpDown();
            this.btnTx00Ext5VInputRangeSet = new System.Windows.Forms.Button();
            this.btnTx00StartSpeedSet = new System.Windows.Forms.Button();
            this.numTx00StartSpeed = new System.Windows.Forms.NumericUpDown();
            this.labelTx00DecelRateSet = new System.Windows.Forms.Label();
            this.btnTx00MaxSpeedRangeSet = new System.Windows.Forms.Button();
            this.btnTx00EndSpeedSet = new System.Windows.Forms.Button();
            this.numTx00EndSpeed = new System.Windows.Forms.NumericUpDown();
            this.tabLSP1xBoardTest = new System.Windows.Forms.TabPage();
            this.btnLSP1xMotorTestInfo = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelLSP1xBoardTestIResult = new System.Windows.Forms.Label();
            this.labelLSP1xBoardTestItemName = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbBoardTestMotorTestResult = new System.Windows.Forms.ComboBox();
            this.labelBoardTestMotorTest = new System.Windows.Forms.Label();
            this.btnBoardTestMotorTestStart = new System.Windows.Forms.Button();
            this.tabLSP1xSystemTest = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupSystemTestHeader = new System.Windows.Forms.GroupBox();
            this.labelLSP1xSystemTestInfo = new System.Windows.Forms.Label();
            this.labelLSP1xSystemTestResult = new System.Windows.Forms.Label();
            this.labelLSP1xSystemTestItemName = new System.Windows.Forms.Label();
            this.btnLSP1xAutoTestInfo = new System.Windows.Forms.Button();
            this.groupSystemTestItem4 = new System.Windows.Forms.GroupBox();
            this.cbAutoTestResult = new System.Windows.Forms.ComboBox();
            this.labelAutoTest = new System.Windows.Forms.Label();
            this.btnAutoTestStart = new System.Windows.Forms.Button();
            this.btnLSP1xBeeperTestInfo = new System.Windows.Forms.Button();
            this.groupSystemTestItem3 = new System.Windows.Forms.GroupBox();
            this.cbBeeperTestResult = new System.Windows.Forms.ComboBox();
            this.labelBeeperTest = new System.Windows.Forms.Label();
            this.btnBeeperTestStart = new System.Windows.Forms.Button();
            this.btnLSP1xLedTestInfo = new System.Windows.Forms.Button();
            this.groupSystemTestItem2 = new System.Windows.Forms.GroupBox();
            this.cbLedTestResult = new System.Windows.Forms.ComboBox();
            this.labelLedTest = new System.Windows.Forms.Label();
            this.btnLedTestStart = new System.Windows.Forms.Button();
            this.btnLSP1xKeyClickTestInfo = new System.Windows.Forms.Button();
            this.groupSystemTestItem1 = new System.Windows.Forms.GroupBox();
            this.cbKeyClickTestResult = new System.Windows.Forms.ComboBox();
            this.labelKeyClickTest = new System.Windows.Forms.Label();
            this.groupBoxSystemTestCondition = new System.Windows.Forms.GroupBox();
            this.numHumidity = new System.Windows.Forms.NumericUpDown();
            this.numTemperature = new System.Windows.Forms.NumericUpDown();
            this.txtSystemTestSerialNum = new System.Windows.Forms.TextBox();
            this.txtOperatorName = new System.Windows.Forms.TextBox();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.labelOperator = new System.Windows.Forms.Label();
            this.txtSystemTestModelNum = new System.Windows.Forms.TextBox();
            this.labelModelNumber = new System.Windows.Forms.Label();
            this.labelTemperatureUnit = new System.Windows.Forms.Label();
            this.labelTemperature = new System.Windows.Forms.Label();
            this.labelHumidity = new System.Windows.Forms.Label();
            this.labelHumidityUnit = new System.Windows.Forms.Label();
            this.txtLSP1xSystemTestPrompt = new System.Windows.Forms.TextBox();
            this.btnLSP1xSystemTestStart = new System.Windows.Forms.Button();
            this.btnLSP1xSystemTestStop = new System.Windows.Forms.Button();
            this.btnLSP1xPrintReport = new System.Windows.Forms.Button();
            this.btnLSP1xSaveReport = new System.Windows.Forms.Button();
            this.tabGxSystemTest = new System.Windows.Forms.TabPage();
            this.groupGxLcdProgramUpdate = new System.Windows.Forms.GroupBox();
            this.checkBoxGxLcdProgramUpdate = new System.Windows.Forms.CheckBox();
            this.textGxLcdProgramUpdatePrompt = new System.Windows.Forms.TextBox();
            this.pictureBoxGDSysTestHelp = new System.Windows.Forms.PictureBox();
            this.labelGxWorkingInstruction = new System.Windows.Forms.Label();
            this.labelGDTestItemAndResult = new System.Windows.Forms.Label();
            this.groupBoxGDSystemTest = new System.Windows.Forms.GroupBox();
            this.btnGxKeypadTestFailed = new System.Windows.Forms.Button();
            this.btnGxKeypadTestPassed = new System.Windows.Forms.Button();
            this.btnGxTouchPanelTestFailed = new System.Windows.Forms.Button();
            this.labelGDSysTestTouchPanel = new System.Windows.Forms.Label();
            this.btnGxTouchPanelTestPassed = new System.Windows.Forms.Button();
            this.labelGDSysTestKeypad = new System.Windows.Forms.Label();
            this.btnGxVoiceRecognitionFailed = new System.Windows.Forms.Button();
            this.btnGxVoiceRecognitionPassed = new System.Windows.Forms.Button();
            this.btnGxMotorMoveTestFailed = new System.Windows.Forms.Button();
            this.btnGxMotorMoveTestPassed = new System.Windows.Forms.Button();
            this.labelGDVoiceRecognitionTest = new System.Windows.Forms.Label();
            this.btnGxBeeperTestFailed = new System.Windows.Forms.Button();
            this.labelGDSysTestBeeper = new System.Windows.Forms.Label();
            this.btnGxBeeperTestPassed = new System.Windows.Forms.Button();
            this.cbGDSysTestAutoTestResult = new System.Windows.Forms.ComboBox();
            this.labelGDSysTestAutoTest = new System.Windows.Forms.Label();
            this.labelGDSysTestMotorMove = new System.Windows.Forms.Label();
            this.btnGDSystemPrintReport = new System.Windows.Forms.Button();
            this.groupBoxGDTestCondition = new System.Windows.Forms.GroupBox();
            this.numGDSystemTestHumidity = new System.Windows.Forms.NumericUpDown();
            this.numGDSystemTestTemperature = new System.Windows.Forms.NumericUpDown();
            this.txtGDSysTestSerialNum = new System.Windows.Forms.TextBox();
            this.txtGDSystemTestOperator = new System.Windows.Forms.TextBox();
            this.labelGDSysTestSerialNumber = new System.Windows.Forms.Label();
            this.labelGDSysTestOperator = new System.Windows.Forms.Label();
            this.txtGDSysTestModelNum = new System.Windows.Forms.TextBox();
            this.labelGDSysTestModel = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.labelGDSysTestTemperature = new System.Windows.Forms.Label();
            this.labelGDSysTestHumidity = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.txtGDSystemTestPrompt = new System.Windows.Forms.TextBox();
            this.btnGDSystemSaveReport = new System.Windows.Forms.Button();
            this.btnGDSystemStartTest = new System.Windows.Forms.Button();
            this.btnGDSystemStopTest = new System.Windows.Forms.Button();
            this.tabGDSystemLog = new System.Windows.Forms.TabPage();
            this.pictureBoxGDSysLogHelp = new System.Windows.Forms.PictureBox();
            this.groupBoxGxLogExport = new System.Windows.Forms.GroupBox();
            this.btnExportPdfSystmeLog = new System.Windows.Forms.Button();
            this.btnExportCsvSystmeLog = new System.Windows.Forms.Button();
            this.groupBoxGxLogRead = new System.Windows.Forms.GroupBox();
            this.btnCancelSysLogRead = new System.Windows.Forms.Button();
            this.btnReadSystemLog = new System.Windows.Forms.Button();
            this.groupBoxGxLogFilter = new System.Windows.Forms.GroupBox();
            this.dtPickStartDate = new System.Windows.Forms.DateTimePicker();
            this.btnResetSystemLog = new System.Windows.Forms.Button();
            this.dtPickEndDate = new System.Windows.Forms.DateTimePicker();
            this.btnSearchSystemLog = new System.Windows.Forms.Button();
            this.labelDateTimeTo = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.systemLogListView = new System.Windows.Forms.ListView();
            this.tabGxRunControl = new System.Windows.Forms.TabPage();
            this.groupBoxGxSeriesSetFullSpeed = new System.Windows.Forms.GroupBox();
            this.btnGxSetFullSpeedRun = new System.Windows.Forms.Button();
            this.btnGxCancelFullSpeedRun = new System.Windows.Forms.Button();
            this.groupBoxGxScheduleRun = new System.Windows.Forms.GroupBox();
            this.groupBoxGxScheduleRunInfo = new System.Windows.Forms.GroupBox();
            this.textGxScheduleRunInfo = new System.Windows.Forms.TextBox();
            this.btnGxCancelScheduleRun = new System.Windows.Forms.Button();
            this.btnGxStartScheduleRun = new System.Windows.Forms.Button();
            this.btnGxClearScheduleStopTime = new System.Windows.Forms.Button();
            this.btnGxSetScheduleStopTime = new System.Windows.Forms.Button();
            this.btnGxClearScheduleStartTime = new System.Windows.Forms.Button();
            this.btnGxSetScheduleStartTime = new System.Windows.Forms.Button();
            this.labelGxScheduleStopTime = new System.Windows.Forms.Label();
            this.labelGxScheduleStartTime = new System.Windows.Forms.Label();
            this.dateTimeGxSeriesScheduleStartTime = new System.Windows.Forms.DateTimePicker();
            this.dateTimeGxSeriesScheduleStopTime = new System.Windows.Forms.DateTimePicker();
            this.groupBoxGxSeriesOnTheFlyVelocity = new System.Windows.Forms.GroupBox();
            this.btnOnTheFlyFlowRateSet = new System.Windows.Forms.Button();
            this.labelOnTheFlyRunSpeed = new System.Windows.Forms.Label();
            this.labelOnTheFlyFlowRate = new System.Windows.Forms.Label();
            this.numOnTheFlyFlowRateValue = new System.Windows.Forms.NumericUpDown();
            this.comboBoxOnTheFlyFlowRateUnit = new System.Windows.Forms.ComboBox();
            this.comboBoxOnTheFlyRunSpeedUnit = new System.Windows.Forms.ComboBox();
            this.numOnTheFlyRunSpeedValue = new System.Windows.Forms.NumericUpDown();
            this.btnOnTheFlySpeedSet = new System.Windows.Forms.Button();
            this.groupBoxGxSeriesRunControl = new System.Windows.Forms.GroupBox();
            this.btnGxRunStop = new System.Windows.Forms.Button();
            this.btnGxRunStart = new System.Windows.Forms.Button();
            this.groupBoxGxSeriesSetDirection = new System.Windows.Forms.GroupBox();
            this.btnGxRunDirectionCW = new System.Windows.Forms.Button();
            this.btnGxRunDirectionCCW = new System.Windows.Forms.Button();
            this.tabControlGxSeriesRunMode = new System.Windows.Forms.TabControl();
            this.tabGxContinuousMode = new System.Windows.Forms.TabPage();
            this.btnContModeRunDirCCW = new System.Windows.Forms.Button();
            this.btnContModeRunDirCW = new System.Windows.Forms.Button();
            this.labelContModeRunDirection = new System.Windows.Forms.Label();
            this.dateTimeContModeScheduleTime = new System.Windows.Forms.DateTimePicker();
            this.labelContModeScheduleTime = new System.Windows.Forms.Label();
            this.labelContModeAntidripAngleUnit = new System.Windows.Forms.Label();
            this.numContModeAntidripAngleValue = new System.Windows.Forms.NumericUpDown();
            this.labelContModeAntidripAngle = new System.Windows.Forms.Label();
            this.comboBoxContModeRunSpeedUnit = new System.Windows.Forms.ComboBox();
            this.numContModeRunSpeedValue = new System.Windows.Forms.NumericUpDown();
            this.labelContModeRunSpeed = new System.Windows.Forms.Label();
            this.comboBoxContModePumpHead = new System.Windows.Forms.ComboBox();
            this.labelContModePumpHead = new System.Windows.Forms.Label();
            this.labelContModeTubing = new System.Windows.Forms.Label();
            this.comboBoxContModeTubing = new System.Windows.Forms.ComboBox();
            this.comboBoxContModeFlowRateUnit = new System.Windows.Forms.ComboBox();
            this.numContModeFlowRateValue = new System.Windows.Forms.NumericUpDown();
            this.labelContModeFlowRate = new System.Windows.Forms.Label();
            this.btnContModeSpeedCtrl = new System.Windows.Forms.Button();
            this.btnContModeFlowRateCtrl = new System.Windows.Forms.Button();
            this.tabGxTimedMode = new System.Windows.Forms.TabPage();
            this.btnTimedModeRunDirCCW = new System.Windows.Forms.Button();
            this.btnTimedModeRunDirCW = new System.Windows.Forms.Button();
            this.labelTimedModeRunDirection = new System.Windows.Forms.Label();
            this.dateTimeTimedModeScheduleTime = new System.Windows.Forms.DateTimePicker();
            this.labelTimedModeScheduleTime = new System.Windows.Forms.Label();
            this.labelTimedModeAntidripAngleUnit = new System.Windows.Forms.Label();
            this.numTimedModeAntidripAngleValue = new System.Windows.Forms.NumericUpDown();
            this.labelTimedModeAntidripAngle = new System.Windows.Forms.Label();
            this.numTimedModeRunCycles = new System.Windows.Forms.NumericUpDown();
            this.labelTimedModeTargetCount = new System.Windows.Forms.Label();
            this.comboBoxTimedModeIntervalTimeUnit = new System.Windows.Forms.ComboBox();
            this.numTimedModeIntervalTimeValue = new System.Windows.Forms.NumericUpDown();
            this.labelTimedModeIntervalTime = new System.Windows.Forms.Label();
            this.comboBoxTimedModeRunTimeUnit = new System.Windows.Forms.ComboBox();
            this.numTimedModeRunTimeValue = new System.Windows.Forms.NumericUpDown();
            this.labelTimedModeRunTime = new System.Windows.Forms.Label();
            this.btnTimedModeSpeedCtrl = new System.Windows.Forms.Button();
            this.btnTimedModeFlowRateCtrl = new System.Windows.Forms.Button();
            this.comboBoxTimedModePumpHead = new System.Windows.Forms.ComboBox();
            this.labelTimedModePumpHead = new System.Windows.Forms.Label();
            this.labelTimedModeTubing = new System.Windows.Forms.Label();
            this.comboBoxTimedModeTubing = new System.Windows.Forms.ComboBox();
            this.comboBoxTimedModeRunSpeedUnit = new System.Windows.Forms.ComboBox();
            this.numTimedModeRunSpeedValue = new System.Windows.Forms.NumericUpDown();
            this.comboBoxTimedModeFlowRateUnit = new System.Windows.Forms.ComboBox();
            this.numTimedModeFlowRateValue = new System.Windows.Forms.NumericUpDown();
            this.labelTimedModeRunSpeed = new System.Windows.Forms.Label();
            this.labelTimedModeFlowRate = new System.Windows.Forms.Label();
            this.tabGxQuantativeMode = new System.Windows.Forms.TabPage();
            this.comboBoxQuantModeAntidripPreDelayUnit = new System.Windows.Forms.ComboBox();
            this.numQuantModeAntidripPreDelayValue = new System.Windows.Forms.NumericUpDown();
            this.labelQuantModeAntidripPreDelay = new System.Windows.Forms.Label();
            this.btnQuantModeRunDirCCW = new System.Windows.Forms.Button();
            this.btnQuantModeRunDirCW = new System.Windows.Forms.Button();
            this.labelQuantModeRunDirection = new System.Windows.Forms.Label();
            this.numQuantModeSchemeNum = new System.Windows.Forms.NumericUpDown();
            this.labelQuantModeSchemeNum = new System.Windows.Forms.Label();
            this.textQuantModeFluidName = new System.Windows.Forms.TextBox();
            this.textQuantModeRecipeName = new System.Windows.Forms.TextBox();
            this.dateTimeQuantModeScheduleTime = new System.Windows.Forms.DateTimePicker();
            this.labelQuantModeScheduleTime = new System.Windows.Forms.Label();
            this.labelQuantModeAntidripAngleUnit = new System.Windows.Forms.Label();
            this.numQuantModeAntidripAngleValue = new System.Windows.Forms.NumericUpDown();
            this.labelQuantModeAntidripAngle = new System.Windows.Forms.Label();
            this.numQuantModeRunCycles = new System.Windows.Forms.NumericUpDown();
            this.labelQuantModeRunCycles = new System.Windows.Forms.Label();
            this.comboBoxQuantModeIntervalTimeUnit = new System.Windows.Forms.ComboBox();
            this.numQuantModeIntervalTimeValue = new System.Windows.Forms.NumericUpDown();
            this.labelQuantModeIntervalTime = new System.Windows.Forms.Label();
            this.comboBoxQuantModeRunTimeUnit = new System.Windows.Forms.ComboBox();
            this.numQuantModeRunTimeValue = new System.Windows.Forms.NumericUpDown();
            this.labelQuantModeRunTime = new System.Windows.Forms.Label();
            this.labelQuantModeSchemeName = new System.Windows.Forms.Label();
            this.labelQuantModeFluidName = new System.Windows.Forms.Label();
            this.comboBoxQuantModeFluidDensityUnit = new System.Windows.Forms.ComboBox();
            this.numQuantModeFluidDensityValue = new System.Windows.Forms.NumericUpDown();
            this.labelQuantModeFluidDensity = new System.Windows.Forms.Label();
            this.comboBoxQuantModePumpHead = new System.Windows.Forms.ComboBox();
            this.labelQuantModePumpHead = new System.Windows.Forms.Label();
            this.labelQuantModeTubing = new System.Windows.Forms.Label();
            this.comboBoxQuantModeTubing = new System.Windows.Forms.ComboBox();
            this.comboBoxQuantModeTargetVolumeUnit = new System.Windows.Forms.ComboBox();
            this.numQuantModeTargetVolumeValue = new System.Windows.Forms.NumericUpDown();
            this.labelQuantModeTargetVolume = new System.Windows.Forms.Label();
            this.groupBoxGxRunInfo = new System.Windows.Forms.GroupBox();
            this.btnGxSensedFlowRate = new System.Windows.Forms.Button();
            this.btnGxIntervalRemainTime = new System.Windows.Forms.Button();
            this.labelGxSensedFlowRate = new System.Windows.Forms.Label();
            this.labelGxIntervalRemainTime = new System.Windows.Forms.Label();
            this.btnGxSingleRunRemainTime = new System.Windows.Forms.Button();
            this.labelGxSingleRunRemainTime = new System.Windows.Forms.Label();
            this.btnGxTotalRunTime = new System.Windows.Forms.Button();
            this.labelGxTotalRunTime = new System.Windows.Forms.Label();
            this.btnGxAccumRunCounts = new System.Windows.Forms.Button();
            this.labelGxAccumRunCount = new System.Windows.Forms.Label();
            this.btnGxRunDirection = new System.Windows.Forms.Button();
            this.btnGxRunCount = new System.Windows.Forms.Button();
            this.labelGxRunDirection = new System.Windows.Forms.Label();
            this.labelGxRunCount = new System.Windows.Forms.Label();
            this.btnGxAccumRunTime = new System.Windows.Forms.Button();
            this.btnGxAccumVolume = new System.Windows.Forms.Button();
            this.labelGxAccumRunTime = new System.Windows.Forms.Label();
            this.labelGxAccumVolume = new System.Windows.Forms.Label();
            this.btnGxRunSpeed = new System.Windows.Forms.Button();
            this.btnGxFlowRateRead = new System.Windows.Forms.Button();
            this.labelGxActualSpeed = new System.Windows.Forms.Label();
            this.labelGxActualFlowRate = new System.Windows.Forms.Label();
            this.btnGxRunError = new System.Windows.Forms.Button();
            this.btnGxRunState = new System.Windows.Forms.Button();
            this.labelGxRunError = new System.Windows.Forms.Label();
            this.labelGxRunState = new System.Windows.Forms.Label();
            this.btnGxReadRunInfo = new System.Windows.Forms.Button();
            this.btnGxSetRunParam = new System.Windows.Forms.Button();
            this.labelActualDateTime = new System.Windows.Forms.Label();
            this.timerTick = new System.Windows.Forms.Timer(this.components);
            this.timerSysTestTrigger = new System.Windows.Forms.Timer(this.components);
            this.timerScheduledRun = new System.Windows.Forms.Timer(this.components);
            this.timerRunPeriodTask = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxRunLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).BeginInit();
            this.groupCommSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GreenLight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RedLight)).BeginInit();
            this.toolStripShortcut.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.groupDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDeviceAddress)).BeginInit();
            this.tabFunctions.SuspendLayout();
            this.tabFirmwareUpdate.SuspendLayout();
            this.tabDeviceConfig.SuspendLayout();
            this.groupDeviceConfigRead.SuspendLayout();
            this.groupDeviceConfigSet.SuspendLayout();
            this.tabTx00BoardTest.SuspendLayout();
            this.groupBoxBoardTest.SuspendLayout();
            this.tabTx00SystemTest.SuspendLayout();
            this.groupBoxSystemTestRead.SuspendLayout();
            this.groupBoxSystemTestSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSystemTestRunSpeedSet)).BeginInit();
            this.tabTx00SystemConfig.SuspendLayout();
            this.groupBoxTx00SystemConfigRead.SuspendLayout();
            this.groupBoxTx00Configuration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00Ext10KHzInputUpperLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00Ext20mAInputUpperLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00Ext10VInputUpperLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00Ext10KHzInputLowerLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00Ext5VInputUpperLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00Ext20mAInputLowerLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00WorkingCurrentPct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00Ext10VInputLowerLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00AccelRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00Ext5VInputLowerLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00DecelRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00MaxSpeedUpperLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00MaxSpeedLowerLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00StartSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00EndSpeed)).BeginInit();
            this.tabLSP1xBoardTest.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabLSP1xSystemTest.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupSystemTestHeader.SuspendLayout();
            this.groupSystemTestItem4.SuspendLayout();
            this.groupSystemTestItem3.SuspendLayout();
            this.groupSystemTestItem2.SuspendLayout();
            this.groupSystemTestItem1.SuspendLayout();
            this.groupBoxSystemTestCondition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHumidity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTemperature)).BeginInit();
            this.tabGxSystemTest.SuspendLayout();
            this.groupGxLcdProgramUpdate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGDSysTestHelp)).BeginInit();
            this.groupBoxGDSystemTest.SuspendLayout();
            this.groupBoxGDTestCondition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGDSystemTestHumidity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGDSystemTestTemperature)).BeginInit();
            this.tabGDSystemLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGDSysLogHelp)).BeginInit();
            this.groupBoxGxLogExport.SuspendLayout();
            this.groupBoxGxLogRead.SuspendLayout();
            this.groupBoxGxLogFilter.SuspendLayout();
            this.tabGxRunControl.SuspendLayout();
            this.groupBoxGxSeriesSetFullSpeed.SuspendLayout();
            this.groupBoxGxScheduleRun.SuspendLayout();
            this.groupBoxGxScheduleRunInfo.SuspendLayout();
            this.groupBoxGxSeriesOnTheFlyVelocity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOnTheFlyFlowRateValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOnTheFlyRunSpeedValue)).BeginInit();
            this.groupBoxGxSeriesRunControl.SuspendLayout();
            this.groupBoxGxSeriesSetDirection.SuspendLayout();
            this.tabControlGxSeriesRunMode.SuspendLayout();
            this.tabGxContinuousMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numContModeAntidripAngleValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numContModeRunSpeedValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numContModeFlowRateValue)).BeginInit();
            this.tabGxTimedMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimedModeAntidripAngleValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimedModeRunCycles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimedModeIntervalTimeValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimedModeRunTimeValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimedModeRunSpeedValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimedModeFlowRateValue)).BeginInit();
            this.tabGxQuantativeMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantModeAntidripPreDelayValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantModeSchemeNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantModeAntidripAngleValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantModeRunCycles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantModeIntervalTimeValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantModeRunTimeValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantModeFluidDensityValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantModeTargetVolumeValue)).BeginInit();
            this.groupBoxGxRunInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialPort
            // 
            this.serialPort.BaudRate = 115200;
            // 
            // groupBoxRunLog
            // 
            this.groupBoxRunLog.Controls.Add(this.txtRunLog);
            this.groupBoxRunLog.Controls.Add(this.btnSaveLog);
            this.groupBoxRunLog.Controls.Add(this.btnClearLog);
            this.groupBoxRunLog.Controls.Add(this.txtRunLog2);
            resources.ApplyResources(this.groupBoxRunLog, "groupBoxRunLog");
            this.groupBoxRunLog.Name = "groupBoxRunLog";
            this.groupBoxRunLog.TabStop = false;
            // 
            // txtRunLog
            // 
            this.txtRunLog.BackColor = System.Drawing.SystemColors.Info;
            this.txtRunLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.txtRunLog, "txtRunLog");
            this.txtRunLog.Name = "txtRunLog";
            // 
            // btnSaveLog
            // 
            resources.ApplyResources(this.btnSaveLog, "btnSaveLog");
            this.btnSaveLog.Name = "btnSaveLog";
            this.btnSaveLog.UseVisualStyleBackColor = true;
            this.btnSaveLog.Click += new System.EventHandler(this.btnSaveLog_Click);
            // 
            // btnClearLog
            // 
            resources.ApplyResources(this.btnClearLog, "btnClearLog");
            this.btnClearLog.Name = "btnClearLog";
            this.btnClearLog.UseVisualStyleBackColor = true;
            this.btnClearLog.Click += new System.EventHandler(this.btnClearLog_Click);
            // 
            // txtRunLog2
            // 
            this.txtRunLog2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txtRunLog2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtRunLog2, "txtRunLog2");
            this.txtRunLog2.Name = "txtRunLog2";
            // 
            // pictureLogo
            // 
            this.pictureLogo.Image = global::TorsaZa.Properties.Resources.Logo_100x16;
            resources.ApplyResources(this.pictureLogo, "pictureLogo");
            this.pictureLogo.Name = "pictureLogo";
            this.pictureLogo.TabStop = false;
            // 
            // groupCommSettings
            // 
            this.groupCommSettings.Controls.Add(this.comboBoxStopBits);
            this.groupCommSettings.Controls.Add(this.labelstopBits);
            this.groupCommSettings.Controls.Add(this.comboBoxCommParity);
            this.groupCommSettings.Controls.Add(this.labelCommParity);
            this.groupCommSettings.Controls.Add(this.GreenLight);
            this.groupCommSettings.Controls.Add(this.RedLight);
            this.groupCommSettings.Controls.Add(this.btnOpenComPort);
            this.groupCommSettings.Controls.Add(this.btnUpdateComPort);
            this.groupCommSettings.Controls.Add(this.comboBoxComPort);
            this.groupCommSettings.Controls.Add(this.comboBoxCommBaudrate);
            this.groupCommSettings.Controls.Add(this.labelComPort);
            this.groupCommSettings.Controls.Add(this.labelCommBaudrate);
            resources.ApplyResources(this.groupCommSettings, "groupCommSettings");
            this.groupCommSettings.Name = "groupCommSettings";
            this.groupCommSettings.TabStop = false;
            // 
            // comboBoxStopBits
            // 
            this.comboBoxStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxStopBits, "comboBoxStopBits");
            this.comboBoxStopBits.FormattingEnabled = true;
            this.comboBoxStopBits.Name = "comboBoxStopBits";
            this.comboBoxStopBits.SelectedIndexChanged += new System.EventHandler(this.comboBoxStopBits_SelectedIndexChanged);
            // 
            // labelstopBits
            // 
            resources.ApplyResources(this.labelstopBits, "labelstopBits");
            this.labelstopBits.Name = "labelstopBits";
            // 
            // comboBoxCommParity
            // 
            this.comboBoxCommParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxCommParity, "comboBoxCommParity");
            this.comboBoxCommParity.FormattingEnabled = true;
            this.comboBoxCommParity.Name = "comboBoxCommParity";
            this.comboBoxCommParity.SelectedIndexChanged += new System.EventHandler(this.comboBoxCommParity_SelectedIndexChanged);
            // 
            // labelCommParity
            // 
            resources.ApplyResources(this.labelCommParity, "labelCommParity");
            this.labelCommParity.Name = "labelCommParity";
            // 
            // GreenLight
            // 
            this.GreenLight.Image = global::TorsaZa.Properties.Resources.dot_green_16px;
            resources.ApplyResources(this.GreenLight, "GreenLight");
            this.GreenLight.Name = "GreenLight";
            this.GreenLight.TabStop = false;
            // 
            // RedLight
            // 
            this.RedLight.Image = global::TorsaZa.Properties.Resources.dot_red_16px;
            resources.ApplyResources(this.RedLight, "RedLight");
            this.RedLight.Name = "RedLight";
            this.RedLight.TabStop = false;
            // 
            // btnOpenComPort
            // 
            resources.ApplyResources(this.btnOpenComPort, "btnOpenComPort");
            this.btnOpenComPort.Name = "btnOpenComPort";
            this.btnOpenComPort.UseVisualStyleBackColor = true;
            this.btnOpenComPort.Click += new System.EventHandler(this.btnOpenCommPort_Click);
            // 
            // btnUpdateComPort
            // 
            resources.ApplyResources(this.btnUpdateComPort, "btnUpdateComPort");
            this.btnUpdateComPort.Name = "btnUpdateComPort";
            this.btnUpdateComPort.UseVisualStyleBackColor = true;
            this.btnUpdateComPort.Click += new System.EventHandler(this.btnUpdateCommPort_Click);
            // 
            // comboBoxComPort
            // 
            this.comboBoxComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxComPort, "comboBoxComPort");
            this.comboBoxComPort.FormattingEnabled = true;
            this.comboBoxComPort.Name = "comboBoxComPort";
            this.comboBoxComPort.SelectedIndexChanged += new System.EventHandler(this.comboBoxComPort_SelectedIndexChanged);
            // 
            // comboBoxCommBaudrate
            // 
            this.comboBoxCommBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxCommBaudrate, "comboBoxCommBaudrate");
            this.comboBoxCommBaudrate.FormattingEnabled = true;
            this.comboBoxCommBaudrate.Items.AddRange(new object[] {
            resources.GetString("comboBoxCommBaudrate.Items"),
            resources.GetString("comboBoxCommBaudrate.Items1"),
            resources.GetString("comboBoxCommBaudrate.Items2"),
            resources.GetString("comboBoxCommBaudrate.Items3"),
            resources.GetString("comboBoxCommBaudrate.Items4"),
            resources.GetString("comboBoxCommBaudrate.Items5"),
            resources.GetString("comboBoxCommBaudrate.Items6"),
            resources.GetString("comboBoxCommBaudrate.Items7"),
            resources.GetString("comboBoxCommBaudrate.Items8")});
            this.comboBoxCommBaudrate.Name = "comboBoxCommBaudrate";
            this.comboBoxCommBaudrate.SelectedIndexChanged += new System.EventHandler(this.comboBoxBaudrate_SelectedIndexChanged);
            // 
            // labelComPort
            // 
            resources.ApplyResources(this.labelComPort, "labelComPort");
            this.labelComPort.Name = "labelComPort";
            // 
            // labelCommBaudrate
            // 
            resources.ApplyResources(this.labelCommBaudrate, "labelCommBaudrate");
            this.labelCommBaudrate.Name = "labelCommBaudrate";
            // 
            // toolStripShortcut
            // 
            resources.ApplyResources(this.toolStripShortcut, "toolStripShortcut");
            this.toolStripShortcut.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNewFile,
            this.toolStripButtonOpen,
            this.toolStripButtonSave,
            this.toolStripSeparator1,
            this.toolStripButtonDateAndSNStatistics,
            this.toolStripButtonModelAndSNStatistics,
            this.toolStripSeparator2,
            this.toolStripButton2,
            this.toolStripButton1,
            this.toolStripSeparator3});
            this.toolStripShortcut.Name = "toolStripShortcut";
            // 
            // toolStripButtonNewFile
            // 
            this.toolStripButtonNewFile.CheckOnClick = true;
            this.toolStripButtonNewFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonNewFile, "toolStripButtonNewFile");
            this.toolStripButtonNewFile.Name = "toolStripButtonNewFile";
            this.toolStripButtonNewFile.Click += new System.EventHandler(this.toolStripButtonNewFile_Click);
            // 
            // toolStripButtonOpen
            // 
            this.toolStripButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonOpen, "toolStripButtonOpen");
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.Click += new System.EventHandler(this.toolStripButtonOpen_Click);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonSave, "toolStripButtonSave");
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButtonDateAndSNStatistics
            // 
            this.toolStripButtonDateAndSNStatistics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonDateAndSNStatistics, "toolStripButtonDateAndSNStatistics");
            this.toolStripButtonDateAndSNStatistics.Name = "toolStripButtonDateAndSNStatistics";
            this.toolStripButtonDateAndSNStatistics.Click += new System.EventHandler(this.toolStripButtonDateAndSNStatistics_Click);
            // 
            // toolStripButtonModelAndSNStatistics
            // 
            this.toolStripButtonModelAndSNStatistics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonModelAndSNStatistics, "toolStripButtonModelAndSNStatistics");
            this.toolStripButtonModelAndSNStatistics.Name = "toolStripButtonModelAndSNStatistics";
            this.toolStripButtonModelAndSNStatistics.Click += new System.EventHandler(this.toolStripButtonModelAndSNStatistics_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButtonChineseEnglish_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::TorsaZa.Properties.Resources.information_64px;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButtonAbout_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // Copyright
            // 
            this.Copyright.BackColor = System.Drawing.SystemColors.Menu;
            this.Copyright.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.Copyright, "Copyright");
            this.Copyright.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Copyright.Name = "Copyright";
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStatistics,
            this.menuhelp});
            this.menuStrip.Name = "menuStrip";
            // 
            // menuStatistics
            // 
            this.menuStatistics.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateSNToolStripMenuItem,
            this.modelSNToolStripMenuItem});
            this.menuStatistics.Name = "menuStatistics";
            resources.ApplyResources(this.menuStatistics, "menuStatistics");
            // 
            // dateSNToolStripMenuItem
            // 
            this.dateSNToolStripMenuItem.Name = "dateSNToolStripMenuItem";
            resources.ApplyResources(this.dateSNToolStripMenuItem, "dateSNToolStripMenuItem");
            this.dateSNToolStripMenuItem.Click += new System.EventHandler(this.dateSNToolStripMenuItem_Click);
            // 
            // modelSNToolStripMenuItem
            // 
            this.modelSNToolStripMenuItem.Name = "modelSNToolStripMenuItem";
            resources.ApplyResources(this.modelSNToolStripMenuItem, "modelSNToolStripMenuItem");
            this.modelSNToolStripMenuItem.Click += new System.EventHandler(this.modelSNToolStripMenuItem_Click);
            // 
            // menuhelp
            // 
            this.menuhelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemLanguage,
            this.menuHelpSeparator1,
            this.menuItemClearRecord,
            this.menuHelpSeparator2,
            this.menuItemAbout});
            this.menuhelp.Name = "menuhelp";
            resources.ApplyResources(this.menuhelp, "menuhelp");
            // 
            // menuItemLanguage
            // 
            this.menuItemLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chineseLanguageSelect,
            this.toolEnglishLanage});
            this.menuItemLanguage.Name = "menuItemLanguage";
            resources.ApplyResources(this.menuItemLanguage, "menuItemLanguage");
            // 
            // chineseLanguageSelect
            // 
            this.chineseLanguageSelect.Name = "chineseLanguageSelect";
            resources.ApplyResources(this.chineseLanguageSelect, "chineseLanguageSelect");
            this.chineseLanguageSelect.Click += new System.EventHandler(this.chineseToolStripMenuItem_Click);
            // 
            // toolEnglishLanage
            // 
            this.toolEnglishLanage.Name = "toolEnglishLanage";
            resources.ApplyResources(this.toolEnglishLanage, "toolEnglishLanage");
            this.toolEnglishLanage.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // menuHelpSeparator1
            // 
            this.menuHelpSeparator1.Name = "menuHelpSeparator1";
            resources.ApplyResources(this.menuHelpSeparator1, "menuHelpSeparator1");
            // 
            // menuItemClearRecord
            // 
            this.menuItemClearRecord.Name = "menuItemClearRecord";
            resources.ApplyResources(this.menuItemClearRecord, "menuItemClearRecord");
            this.menuItemClearRecord.Click += new System.EventHandler(this.menuItemClearRecord_Click);
            // 
            // menuHelpSeparator2
            // 
            this.menuHelpSeparator2.Name = "menuHelpSeparator2";
            resources.ApplyResources(this.menuHelpSeparator2, "menuHelpSeparator2");
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Name = "menuItemAbout";
            resources.ApplyResources(this.menuItemAbout, "menuItemAbout");
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // btnCancelFirmwareUpdating
            // 
            resources.ApplyResources(this.btnCancelFirmwareUpdating, "btnCancelFirmwareUpdating");
            this.btnCancelFirmwareUpdating.Name = "btnCancelFirmwareUpdating";
            this.btnCancelFirmwareUpdating.UseVisualStyleBackColor = true;
            this.btnCancelFirmwareUpdating.Click += new System.EventHandler(this.btnCancelFirmwareUpdating_Click);
            // 
            // btnSelectFirmwareFile
            // 
            resources.ApplyResources(this.btnSelectFirmwareFile, "btnSelectFirmwareFile");
            this.btnSelectFirmwareFile.Name = "btnSelectFirmwareFile";
            this.btnSelectFirmwareFile.UseVisualStyleBackColor = true;
            this.btnSelectFirmwareFile.Click += new System.EventHandler(this.btnSelectFirmwareFile_Click);
            // 
            // btnUpdateFirmware
            // 
            resources.ApplyResources(this.btnUpdateFirmware, "btnUpdateFirmware");
            this.btnUpdateFirmware.Name = "btnUpdateFirmware";
            this.btnUpdateFirmware.UseVisualStyleBackColor = true;
            this.btnUpdateFirmware.Click += new System.EventHandler(this.btnUpdateFirmware_Click);
            // 
            // groupDevice
            // 
            this.groupDevice.Controls.Add(this.labelDeviceAddress);
            this.groupDevice.Controls.Add(this.numDeviceAddress);
            this.groupDevice.Controls.Add(this.comboBoxProductID);
            this.groupDevice.Controls.Add(this.labelDeviceModel);
            resources.ApplyResources(this.groupDevice, "groupDevice");
            this.groupDevice.Name = "groupDevice";
            this.groupDevice.TabStop = false;
            // 
            // labelDeviceAddress
            // 
            resources.ApplyResources(this.labelDeviceAddress, "labelDeviceAddress");
            this.labelDeviceAddress.Name = "labelDeviceAddress";
            // 
            // numDeviceAddress
            // 
            resources.ApplyResources(this.numDeviceAddress, "numDeviceAddress");
            this.numDeviceAddress.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numDeviceAddress.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDeviceAddress.Name = "numDeviceAddress";
            this.numDeviceAddress.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDeviceAddress.ValueChanged += new System.EventHandler(this.numDeviceAddress_ValueChanged);
            // 
            // comboBoxProductID
            // 
            this.comboBoxProductID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxProductID, "comboBoxProductID");
            this.comboBoxProductID.FormattingEnabled = true;
            this.comboBoxProductID.Name = "comboBoxProductID";
            this.comboBoxProductID.SelectedIndexChanged += new System.EventHandler(this.comboBoxProductID_SelectedIndexChanged);
            // 
            // labelDeviceModel
            // 
            resources.ApplyResources(this.labelDeviceModel, "labelDeviceModel");
            this.labelDeviceModel.Name = "labelDeviceModel";
            // 
            // tabFunctions
            // 
            this.tabFunctions.Controls.Add(this.tabFirmwareUpdate);
            this.tabFunctions.Controls.Add(this.tabDeviceConfig);
            this.tabFunctions.Controls.Add(this.tabTx00BoardTest);
            this.tabFunctions.Controls.Add(this.tabTx00SystemTest);
            this.tabFunctions.Controls.Add(this.tabTx00SystemConfig);
            this.tabFunctions.Controls.Add(this.tabLSP1xBoardTest);
            this.tabFunctions.Controls.Add(this.tabLSP1xSystemTest);
            this.tabFunctions.Controls.Add(this.tabGxSystemTest);
            this.tabFunctions.Controls.Add(this.tabGDSystemLog);
            this.tabFunctions.Controls.Add(this.tabGxRunControl);
            resources.ApplyResources(this.tabFunctions, "tabFunctions");
            this.tabFunctions.Name = "tabFunctions";
            this.tabFunctions.SelectedIndex = 0;
            this.tabFunctions.SelectedIndexChanged += new System.EventHandler(this.tabFunctions_SelectedIndexChanged);
            // 
            // tabFirmwareUpdate
            // 
            this.tabFirmwareUpdate.Controls.Add(this.btnReadFirmwareVersion);
            this.tabFirmwareUpdate.Controls.Add(this.progBarFirmwareUpdate);
            this.tabFirmwareUpdate.Controls.Add(this.textDeviceFirmwareVersion);
            this.tabFirmwareUpdate.Controls.Add(this.textUpdateFirmware);
            this.tabFirmwareUpdate.Controls.Add(this.btnCancelFirmwareUpdating);
            this.tabFirmwareUpdate.Controls.Add(this.btnSelectFirmwareFile);
            this.tabFirmwareUpdate.Controls.Add(this.btnUpdateFirmware);
            resources.ApplyResources(this.tabFirmwareUpdate, "tabFirmwareUpdate");
            this.tabFirmwareUpdate.Name = "tabFirmwareUpdate";
            this.tabFirmwareUpdate.UseVisualStyleBackColor = true;
            // 
            // btnReadFirmwareVersion
            // 
            this.btnReadFirmwareVersion.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnReadFirmwareVersion, "btnReadFirmwareVersion");
            this.btnReadFirmwareVersion.Name = "btnReadFirmwareVersion";
            this.btnReadFirmwareVersion.UseVisualStyleBackColor = false;
            this.btnReadFirmwareVersion.Click += new System.EventHandler(this.btnUpdateFirmwareVersion_Click);
            // 
            // progBarFirmwareUpdate
            // 
            resources.ApplyResources(this.progBarFirmwareUpdate, "progBarFirmwareUpdate");
            this.progBarFirmwareUpdate.Name = "progBarFirmwareUpdate";
            // 
            // textDeviceFirmwareVersion
            // 
            resources.ApplyResources(this.textDeviceFirmwareVersion, "textDeviceFirmwareVersion");
            this.textDeviceFirmwareVersion.Name = "textDeviceFirmwareVersion";
            this.textDeviceFirmwareVersion.ReadOnly = true;
            // 
            // textUpdateFirmware
            // 
            resources.ApplyResources(this.textUpdateFirmware, "textUpdateFirmware");
            this.textUpdateFirmware.Name = "textUpdateFirmware";
            this.textUpdateFirmware.ReadOnly = true;
            // 
            // tabDeviceConfig
            // 
            this.tabDeviceConfig.Controls.Add(this.btnFactoryReset);
            this.tabDeviceConfig.Controls.Add(this.btnRecordedSN);
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
        }
    }
}
