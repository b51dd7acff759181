/*
 * Lays out the device-config, board-test, system-test and system-config tabs: it nests controls,
 * applies localized resources, sets numeric ranges and wires click handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;

namespace TorsaZa 
{
    public partial class MainForm : Form
    {
        #region Designer Part 2
        
        /// <summary>
        /// An Increment of decimal {1,0,0,131072} puts scale 2 in bits 16–23 of the flags word, so
        /// those spinners step by 0.01.
        /// </summary>
        void InitializeComponentPart2()
        {
            this.tabDeviceConfig.Controls.Add(this.groupDeviceConfigRead);
            this.tabDeviceConfig.Controls.Add(this.groupDeviceConfigSet);
            
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            resources.ApplyResources(this.tabDeviceConfig, "tabDeviceConfig");
            this.tabDeviceConfig.Name = "tabDeviceConfig";
            this.tabDeviceConfig.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.btnFactoryReset, "btnFactoryReset");
            this.btnFactoryReset.Name = "btnFactoryReset";
            this.btnFactoryReset.UseVisualStyleBackColor = true;
            this.btnFactoryReset.Click += new System.EventHandler(this.btnFactoryReset_Click);
            resources.ApplyResources(this.btnRecordedSN, "btnRecordedSN");
            this.btnRecordedSN.Name = "btnRecordedSN";
            this.btnRecordedSN.UseVisualStyleBackColor = true;
            this.btnRecordedSN.Click += new System.EventHandler(this.btnRecordedSN_Click);
            this.groupDeviceConfigRead.Controls.Add(this.textHardwareVersionRead);
            this.groupDeviceConfigRead.Controls.Add(this.labelReadHardwareVersion);
            this.groupDeviceConfigRead.Controls.Add(this.btnHardwareVersionRead);
            this.groupDeviceConfigRead.Controls.Add(this.textFirmwareVersionRead);
            this.groupDeviceConfigRead.Controls.Add(this.labelReadFirmwareVersion);
            this.groupDeviceConfigRead.Controls.Add(this.btnFirmwareVersionRead);
            this.groupDeviceConfigRead.Controls.Add(this.textModelNumRead);
            this.groupDeviceConfigRead.Controls.Add(this.labelReadModelNumber);
            this.groupDeviceConfigRead.Controls.Add(this.btnModelNumRead);
            this.groupDeviceConfigRead.Controls.Add(this.textSerialNumRead);
            this.groupDeviceConfigRead.Controls.Add(this.labelReadSerialNumber);
            this.groupDeviceConfigRead.Controls.Add(this.btnReadDeviceConfig);
            this.groupDeviceConfigRead.Controls.Add(this.btnSerialNumberRead);
            this.groupDeviceConfigRead.Controls.Add(this.button5);
            this.groupDeviceConfigRead.Controls.Add(this.button6);
            resources.ApplyResources(this.groupDeviceConfigRead, "groupDeviceConfigRead");
            this.groupDeviceConfigRead.Name = "groupDeviceConfigRead";
            this.groupDeviceConfigRead.TabStop = false;
            resources.ApplyResources(this.textHardwareVersionRead, "textHardwareVersionRead");
            this.textHardwareVersionRead.Name = "textHardwareVersionRead";
            this.textHardwareVersionRead.ReadOnly = true;
            resources.ApplyResources(this.labelReadHardwareVersion, "labelReadHardwareVersion");
            this.labelReadHardwareVersion.Name = "labelReadHardwareVersion";
            resources.ApplyResources(this.btnHardwareVersionRead, "btnHardwareVersionRead");
            this.btnHardwareVersionRead.Name = "btnHardwareVersionRead";
            this.btnHardwareVersionRead.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.textFirmwareVersionRead, "textFirmwareVersionRead");
            this.textFirmwareVersionRead.Name = "textFirmwareVersionRead";
            this.textFirmwareVersionRead.ReadOnly = true;
            resources.ApplyResources(this.labelReadFirmwareVersion, "labelReadFirmwareVersion");
            this.labelReadFirmwareVersion.Name = "labelReadFirmwareVersion";
            resources.ApplyResources(this.btnFirmwareVersionRead, "btnFirmwareVersionRead");
            this.btnFirmwareVersionRead.Name = "btnFirmwareVersionRead";
            this.btnFirmwareVersionRead.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.textModelNumRead, "textModelNumRead");
            this.textModelNumRead.Name = "textModelNumRead";
            this.textModelNumRead.ReadOnly = true;
            resources.ApplyResources(this.labelReadModelNumber, "labelReadModelNumber");
            this.labelReadModelNumber.Name = "labelReadModelNumber";
            resources.ApplyResources(this.btnModelNumRead, "btnModelNumRead");
            this.btnModelNumRead.Name = "btnModelNumRead";
            this.btnModelNumRead.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.textSerialNumRead, "textSerialNumRead");
            this.textSerialNumRead.Name = "textSerialNumRead";
            this.textSerialNumRead.ReadOnly = true;
            resources.ApplyResources(this.labelReadSerialNumber, "labelReadSerialNumber");
            this.labelReadSerialNumber.Name = "labelReadSerialNumber";
            resources.ApplyResources(this.btnReadDeviceConfig, "btnReadDeviceConfig");
            this.btnReadDeviceConfig.Name = "btnReadDeviceConfig";
            this.btnReadDeviceConfig.UseVisualStyleBackColor = true;
            this.btnReadDeviceConfig.Click += new System.EventHandler(this.btnReadDeviceConfig_Click);
            resources.ApplyResources(this.btnSerialNumberRead, "btnSerialNumberRead");
            this.btnSerialNumberRead.Name = "btnSerialNumberRead";
            this.btnSerialNumberRead.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.button5.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.button6, "button6");
            this.button6.Name = "button6";
            this.button6.UseVisualStyleBackColor = true;
            this.groupDeviceConfigSet.Controls.Add(this.comboBoxModelNumSet);
            this.groupDeviceConfigSet.Controls.Add(this.textModelNumSet);
            this.groupDeviceConfigSet.Controls.Add(this.labelSetModelNumber);
            this.groupDeviceConfigSet.Controls.Add(this.btnModelNumberSet);
            this.groupDeviceConfigSet.Controls.Add(this.textSerialNumberSet);
            this.groupDeviceConfigSet.Controls.Add(this.labelSetSerialNumber);
            this.groupDeviceConfigSet.Controls.Add(this.btnSerialNumberSet);
            this.groupDeviceConfigSet.Controls.Add(this.button1);
            this.groupDeviceConfigSet.Controls.Add(this.button2);
            resources.ApplyResources(this.groupDeviceConfigSet, "groupDeviceConfigSet");
            this.groupDeviceConfigSet.Name = "groupDeviceConfigSet";
            this.groupDeviceConfigSet.TabStop = false;
            this.comboBoxModelNumSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxModelNumSet, "comboBoxModelNumSet");
            this.comboBoxModelNumSet.FormattingEnabled = true;
            this.comboBoxModelNumSet.Name = "comboBoxModelNumSet";
            resources.ApplyResources(this.textModelNumSet, "textModelNumSet");
            this.textModelNumSet.Name = "textModelNumSet";
            resources.ApplyResources(this.labelSetModelNumber, "labelSetModelNumber");
            this.labelSetModelNumber.Name = "labelSetModelNumber";
            resources.ApplyResources(this.btnModelNumberSet, "btnModelNumberSet");
            this.btnModelNumberSet.Name = "btnModelNumberSet";
            this.btnModelNumberSet.UseVisualStyleBackColor = true;
            this.btnModelNumberSet.Click += new System.EventHandler(this.btnModelNumberSet_Click);
            resources.ApplyResources(this.textSerialNumberSet, "textSerialNumberSet");
            this.textSerialNumberSet.Name = "textSerialNumberSet";
            resources.ApplyResources(this.labelSetSerialNumber, "labelSetSerialNumber");
            this.labelSetSerialNumber.Name = "labelSetSerialNumber";
            resources.ApplyResources(this.btnSerialNumberSet, "btnSerialNumberSet");
            this.btnSerialNumberSet.Name = "btnSerialNumberSet";
            this.btnSerialNumberSet.UseVisualStyleBackColor = true;
            this.btnSerialNumberSet.Click += new System.EventHandler(this.btnSerialNumberSet_Click);
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.tabTx00BoardTest.Controls.Add(this.groupBoxBoardTest);
            resources.ApplyResources(this.tabTx00BoardTest, "tabTx00BoardTest");
            this.tabTx00BoardTest.Name = "tabTx00BoardTest";
            this.tabTx00BoardTest.UseVisualStyleBackColor = true;
            this.groupBoxBoardTest.Controls.Add(this.btnBoardTestParamRead);
            this.groupBoxBoardTest.Controls.Add(this.textBoardTestDipSwitch);
            this.groupBoxBoardTest.Controls.Add(this.labelBoardTestDipSwitch);
            this.groupBoxBoardTest.Controls.Add(this.textBoardTestRunSpeed);
            this.groupBoxBoardTest.Controls.Add(this.labelBoardTestRunSpeed);
            resources.ApplyResources(this.groupBoxBoardTest, "groupBoxBoardTest");
            this.groupBoxBoardTest.Name = "groupBoxBoardTest";
            this.groupBoxBoardTest.TabStop = false;
            resources.ApplyResources(this.btnBoardTestParamRead, "btnBoardTestParamRead");
            this.btnBoardTestParamRead.Name = "btnBoardTestParamRead";
            this.btnBoardTestParamRead.UseVisualStyleBackColor = true;
            this.btnBoardTestParamRead.Click += new System.EventHandler(this.btnBoardTestParamRead_Click);
            resources.ApplyResources(this.textBoardTestDipSwitch, "textBoardTestDipSwitch");
            this.textBoardTestDipSwitch.Name = "textBoardTestDipSwitch";
            this.textBoardTestDipSwitch.ReadOnly = true;
            resources.ApplyResources(this.labelBoardTestDipSwitch, "labelBoardTestDipSwitch");
            this.labelBoardTestDipSwitch.Name = "labelBoardTestDipSwitch";
            resources.ApplyResources(this.textBoardTestRunSpeed, "textBoardTestRunSpeed");
            this.textBoardTestRunSpeed.Name = "textBoardTestRunSpeed";
            this.textBoardTestRunSpeed.ReadOnly = true;
            resources.ApplyResources(this.labelBoardTestRunSpeed, "labelBoardTestRunSpeed");
            this.labelBoardTestRunSpeed.Name = "labelBoardTestRunSpeed";
            this.tabTx00SystemTest.Controls.Add(this.btnPrintReport);
            this.tabTx00SystemTest.Controls.Add(this.btnSaveReport);
            this.tabTx00SystemTest.Controls.Add(this.groupBoxSystemTestRead);
            this.tabTx00SystemTest.Controls.Add(this.groupBoxSystemTestSet);
            resources.ApplyResources(this.tabTx00SystemTest, "tabTx00SystemTest");
            this.tabTx00SystemTest.Name = "tabTx00SystemTest";
            this.tabTx00SystemTest.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.btnPrintReport, "btnPrintReport");
            this.btnPrintReport.Name = "btnPrintReport";
            this.btnPrintReport.UseVisualStyleBackColor = true;
            this.btnPrintReport.Click += new System.EventHandler(this.btnPrintReport_Click);
            resources.ApplyResources(this.btnSaveReport, "btnSaveReport");
            this.btnSaveReport.Name = "btnSaveReport";
            this.btnSaveReport.UseVisualStyleBackColor = true;
            this.btnSaveReport.Click += new System.EventHandler(this.btnSaveReport_Click);
            this.groupBoxSystemTestRead.Controls.Add(this.textSystemTestRunStopRead);
            this.groupBoxSystemTestRead.Controls.Add(this.btnSystemTestReadParam);
            this.groupBoxSystemTestRead.Controls.Add(this.labelSystemTestRunStopRead);
            this.groupBoxSystemTestRead.Controls.Add(this.textSystemTestRunSpeedRead);
            this.groupBoxSystemTestRead.Controls.Add(this.labelSystemTestRunSpeedRead);
            resources.ApplyResources(this.groupBoxSystemTestRead, "groupBoxSystemTestRead");
            this.groupBoxSystemTestRead.Name = "groupBoxSystemTestRead";
            this.groupBoxSystemTestRead.TabStop = false;
            resources.ApplyResources(this.textSystemTestRunStopRead, "textSystemTestRunStopRead");
            this.textSystemTestRunStopRead.Name = "textSystemTestRunStopRead";
            this.textSystemTestRunStopRead.ReadOnly = true;
            resources.ApplyResources(this.btnSystemTestReadParam, "btnSystemTestReadParam");
            this.btnSystemTestReadParam.Name = "btnSystemTestReadParam";
            this.btnSystemTestReadParam.UseVisualStyleBackColor = true;
            this.btnSystemTestReadParam.Click += new System.EventHandler(this.btnSystemTestReadParam_Click);
            resources.ApplyResources(this.labelSystemTestRunStopRead, "labelSystemTestRunStopRead");
            this.labelSystemTestRunStopRead.Name = "labelSystemTestRunStopRead";
            resources.ApplyResources(this.textSystemTestRunSpeedRead, "textSystemTestRunSpeedRead");
            this.textSystemTestRunSpeedRead.Name = "textSystemTestRunSpeedRead";
            this.textSystemTestRunSpeedRead.ReadOnly = true;
            resources.ApplyResources(this.labelSystemTestRunSpeedRead, "labelSystemTestRunSpeedRead");
            this.labelSystemTestRunSpeedRead.Name = "labelSystemTestRunSpeedRead";
            this.groupBoxSystemTestSet.Controls.Add(this.btnSystemTestStopCmd);
            this.groupBoxSystemTestSet.Controls.Add(this.btnSystemTestRunCmd);
            this.groupBoxSystemTestSet.Controls.Add(this.numSystemTestRunSpeedSet);
            this.groupBoxSystemTestSet.Controls.Add(this.cbSystemTestRunStopSet);
            this.groupBoxSystemTestSet.Controls.Add(this.labelSystemTestRunStopSet);
            this.groupBoxSystemTestSet.Controls.Add(this.btnSystemTestRunStopSet);
            this.groupBoxSystemTestSet.Controls.Add(this.labelSystemTestRunSpeedSet);
            this.groupBoxSystemTestSet.Controls.Add(this.btnSystemTestRunSpeedSet);
            resources.ApplyResources(this.groupBoxSystemTestSet, "groupBoxSystemTestSet");
            this.groupBoxSystemTestSet.Name = "groupBoxSystemTestSet";
            this.groupBoxSystemTestSet.TabStop = false;
            resources.ApplyResources(this.btnSystemTestStopCmd, "btnSystemTestStopCmd");
            this.btnSystemTestStopCmd.Name = "btnSystemTestStopCmd";
            this.btnSystemTestStopCmd.UseVisualStyleBackColor = true;
            this.btnSystemTestStopCmd.Click += new System.EventHandler(this.btnSystemTestStopCmd_Click);
            resources.ApplyResources(this.btnSystemTestRunCmd, "btnSystemTestRunCmd");
            this.btnSystemTestRunCmd.Name = "btnSystemTestRunCmd";
            this.btnSystemTestRunCmd.UseVisualStyleBackColor = true;
            this.btnSystemTestRunCmd.Click += new System.EventHandler(this.btnSystemTestRunCmd_Click);

            this.numSystemTestRunSpeedSet.DecimalPlaces = 2;
            resources.ApplyResources(this.numSystemTestRunSpeedSet, "numSystemTestRunSpeedSet");
            this.numSystemTestRunSpeedSet.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numSystemTestRunSpeedSet.Name = "numSystemTestRunSpeedSet";
            this.numSystemTestRunSpeedSet.Value = new decimal(new int[] {
            FW_UPDATE_NEXT_FRAME_DELAY,
            0,
            0,
            0});
            this.cbSystemTestRunStopSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbSystemTestRunStopSet, "cbSystemTestRunStopSet");
            this.cbSystemTestRunStopSet.FormattingEnabled = true;
            this.cbSystemTestRunStopSet.Name = "cbSystemTestRunStopSet";
            resources.ApplyResources(this.labelSystemTestRunStopSet, "labelSystemTestRunStopSet");
            this.labelSystemTestRunStopSet.Name = "labelSystemTestRunStopSet";
            resources.ApplyResources(this.btnSystemTestRunStopSet, "btnSystemTestRunStopSet");
            this.btnSystemTestRunStopSet.Name = "btnSystemTestRunStopSet";
            this.btnSystemTestRunStopSet.UseVisualStyleBackColor = true;
            this.btnSystemTestRunStopSet.Click += new System.EventHandler(this.btnSystemTestRunStopSet_Click);
            resources.ApplyResources(this.labelSystemTestRunSpeedSet, "labelSystemTestRunSpeedSet");
            this.labelSystemTestRunSpeedSet.Name = "labelSystemTestRunSpeedSet";
            resources.ApplyResources(this.btnSystemTestRunSpeedSet, "btnSystemTestRunSpeedSet");
            this.btnSystemTestRunSpeedSet.Name = "btnSystemTestRunSpeedSet";
            this.btnSystemTestRunSpeedSet.UseVisualStyleBackColor = true;
            this.btnSystemTestRunSpeedSet.Click += new System.EventHandler(this.btnSystemTestRunSpeedSet_Click);
            this.tabTx00SystemConfig.Controls.Add(this.groupBoxTx00SystemConfigRead);
            this.tabTx00SystemConfig.Controls.Add(this.groupBoxTx00Configuration);
            resources.ApplyResources(this.tabTx00SystemConfig, "tabTx00SystemConfig");
            this.tabTx00SystemConfig.Name = "tabTx00SystemConfig";
            this.tabTx00SystemConfig.UseVisualStyleBackColor = true;
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.btnTx00ReadSystemConfig);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.textTx00SpeedProfileConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.labelTx00ExtStartStopConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.textTx00ExtStartStopConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.labelTx00DirectionSignalConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.btnTx00WorkingCurrentConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.labelTx00MaxSpeedConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.labelTx00WorkingCurrentConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.btnTx00RunDirectionConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.labelTx00SpeedProfileConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.labelTx00Ext0to5VInputConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.btnTx00RunParamSaveConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.btnTx00MaxSpeedConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.btnTx00Ext0to10KHzInputConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.labelTx00Ext4to20mAInputConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.btnTx00Ext0to10VInputConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.labelTx00Ext0to10VInputConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.btnTx00PoweronRunStateConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.labelTx00PoweronRunStateConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.labelTx00RunParamSaveConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.btnTx00Ext0to5VInputConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.btnTx00Ext4to20mAInputConfigInfo);
            this.groupBoxTx00SystemConfigRead.Controls.Add(this.labelTx00Ext0to10KHzInputConfigInfo);
            resources.ApplyResources(this.groupBoxTx00SystemConfigRead, "groupBoxTx00SystemConfigRead");
            this.groupBoxTx00SystemConfigRead.Name = "groupBoxTx00SystemConfigRead";
            this.groupBoxTx00SystemConfigRead.TabStop = false;
            resources.ApplyResources(this.btnTx00ReadSystemConfig, "btnTx00ReadSystemConfig");
            this.btnTx00ReadSystemConfig.Name = "btnTx00ReadSystemConfig";
            this.btnTx00ReadSystemConfig.UseVisualStyleBackColor = true;
            this.btnTx00ReadSystemConfig.Click += new System.EventHandler(this.btnTx00ReadSystemConfig_Click);
            this.textTx00SpeedProfileConfigInfo.BackColor = System.Drawing.SystemColors.Control;
            this.textTx00SpeedProfileConfigInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textTx00SpeedProfileConfigInfo, "textTx00SpeedProfileConfigInfo");
            this.textTx00SpeedProfileConfigInfo.Name = "textTx00SpeedProfileConfigInfo";
            resources.ApplyResources(this.labelTx00ExtStartStopConfigInfo, "labelTx00ExtStartStopConfigInfo");
            this.labelTx00ExtStartStopConfigInfo.Name = "labelTx00ExtStartStopConfigInfo";
            this.textTx00ExtStartStopConfigInfo.BackColor = System.Drawing.SystemColors.Control;
            this.textTx00ExtStartStopConfigInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textTx00ExtStartStopConfigInfo, "textTx00ExtStartStopConfigInfo");
            this.textTx00ExtStartStopConfigInfo.Name = "textTx00ExtStartStopConfigInfo";
            resources.ApplyResources(this.labelTx00DirectionSignalConfigInfo, "labelTx00DirectionSignalConfigInfo");
            this.labelTx00DirectionSignalConfigInfo.Name = "labelTx00DirectionSignalConfigInfo";
            resources.ApplyResources(this.btnTx00WorkingCurrentConfigInfo, "btnTx00WorkingCurrentConfigInfo");
            this.btnTx00WorkingCurrentConfigInfo.Name = "btnTx00WorkingCurrentConfigInfo";
            this.btnTx00WorkingCurrentConfigInfo.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.labelTx00MaxSpeedConfigInfo, "labelTx00MaxSpeedConfigInfo");
            this.labelTx00MaxSpeedConfigInfo.Name = "labelTx00MaxSpeedConfigInfo";
            resources.ApplyResources(this.labelTx00WorkingCurrentConfigInfo, "labelTx00WorkingCurrentConfigInfo");
            this.labelTx00WorkingCurrentConfigInfo.Name = "labelTx00WorkingCurrentConfigInfo";
            resources.ApplyResources(this.btnTx00RunDirectionConfigInfo, "btnTx00RunDirectionConfigInfo");
            this.btnTx00RunDirectionConfigInfo.Name = "btnTx00RunDirectionConfigInfo";
            this.btnTx00RunDirectionConfigInfo.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.labelTx00SpeedProfileConfigInfo, "labelTx00SpeedProfileConfigInfo");
            this.labelTx00SpeedProfileConfigInfo.Name = "labelTx00SpeedProfileConfigInfo";
            resources.ApplyResources(this.labelTx00Ext0to5VInputConfigInfo, "labelTx00Ext0to5VInputConfigInfo");
            this.labelTx00Ext0to5VInputConfigInfo.Name = "labelTx00Ext0to5VInputConfigInfo";
            resources.ApplyResources(this.btnTx00RunParamSaveConfigInfo, "btnTx00RunParamSaveConfigInfo");
            this.btnTx00RunParamSaveConfigInfo.Name = "btnTx00RunParamSaveConfigInfo";
            this.btnTx00RunParamSaveConfigInfo.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.btnTx00MaxSpeedConfigInfo, "btnTx00MaxSpeedConfigInfo");
            this.btnTx00MaxSpeedConfigInfo.Name = "btnTx00MaxSpeedConfigInfo";
            this.btnTx00MaxSpeedConfigInfo.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.btnTx00Ext0to10KHzInputConfigInfo, "btnTx00Ext0to10KHzInputConfigInfo");
            this.btnTx00Ext0to10KHzInputConfigInfo.Name = "btnTx00Ext0to10KHzInputConfigInfo";
            this.btnTx00Ext0to10KHzInputConfigInfo.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.labelTx00Ext4to20mAInputConfigInfo, "labelTx00Ext4to20mAInputConfigInfo");
            this.labelTx00Ext4to20mAInputConfigInfo.Name = "labelTx00Ext4to20mAInputConfigInfo";
            resources.ApplyResources(this.btnTx00Ext0to10VInputConfigInfo, "btnTx00Ext0to10VInputConfigInfo");
            this.btnTx00Ext0to10VInputConfigInfo.Name = "btnTx00Ext0to10VInputConfigInfo";
            this.btnTx00Ext0to10VInputConfigInfo.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.labelTx00Ext0to10VInputConfigInfo, "labelTx00Ext0to10VInputConfigInfo");
            this.labelTx00Ext0to10VInputConfigInfo.Name = "labelTx00Ext0to10VInputConfigInfo";
            resources.ApplyResources(this.btnTx00PoweronRunStateConfigInfo, "btnTx00PoweronRunStateConfigInfo");
            this.btnTx00PoweronRunStateConfigInfo.Name = "btnTx00PoweronRunStateConfigInfo";
            this.btnTx00PoweronRunStateConfigInfo.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.labelTx00PoweronRunStateConfigInfo, "labelTx00PoweronRunStateConfigInfo");
            this.labelTx00PoweronRunStateConfigInfo.Name = "labelTx00PoweronRunStateConfigInfo";
            resources.ApplyResources(this.labelTx00RunParamSaveConfigInfo, "labelTx00RunParamSaveConfigInfo");
            this.labelTx00RunParamSaveConfigInfo.Name = "labelTx00RunParamSaveConfigInfo";
            resources.ApplyResources(this.btnTx00Ext0to5VInputConfigInfo, "btnTx00Ext0to5VInputConfigInfo");
            this.btnTx00Ext0to5VInputConfigInfo.Name = "btnTx00Ext0to5VInputConfigInfo";
            this.btnTx00Ext0to5VInputConfigInfo.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.btnTx00Ext4to20mAInputConfigInfo, "btnTx00Ext4to20mAInputConfigInfo");
            this.btnTx00Ext4to20mAInputConfigInfo.Name = "btnTx00Ext4to20mAInputConfigInfo";
            this.btnTx00Ext4to20mAInputConfigInfo.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.labelTx00Ext0to10KHzInputConfigInfo, "labelTx00Ext0to10KHzInputConfigInfo");
            this.labelTx00Ext0to10KHzInputConfigInfo.Name = "labelTx00Ext0to10KHzInputConfigInfo";
            this.groupBoxTx00Configuration.Controls.Add(this.progressBar5);
            this.groupBoxTx00Configuration.Controls.Add(this.progressBar4);
            this.groupBoxTx00Configuration.Controls.Add(this.progressBar3);
            this.groupBoxTx00Configuration.Controls.Add(this.progressBar2);
            this.groupBoxTx00Configuration.Controls.Add(this.progressBar1);
            this.groupBoxTx00Configuration.Controls.Add(this.btnTx00RunParamNotSave);
            this.groupBoxTx00Configuration.Controls.Add(this.labelTx00ExtStartStopSignalSet);
            this.groupBoxTx00Configuration.Controls.Add(this.btnTx00PowerOnRecovery);
            this.groupBoxTx00Configuration.Controls.Add(this.labelTx00Ext5VInputSet);
            this.groupBoxTx00Configuration.Controls.Add(this.btnTx00ExtRunDirectionSignalSet);
            this.groupBoxTx00Configuration.Controls.Add(this.labelTx00Ext10VInputSet);
            this.groupBoxTx00Configuration.Controls.Add(this.label13);
            this.groupBoxTx00Configuration.Controls.Add(this.labelTx00MaxSpeedRangeSet);
            this.groupBoxTx00Configuration.Controls.Add(this.btnTx00RunParamSave);
            this.groupBoxTx00Configuration.Controls.Add(this.labelTx00Ext20mAInputSet);
            this.groupBoxTx00Configuration.Controls.Add(this.comboBoxTx00ExtRunDirSigMode);
            this.groupBoxTx00Configuration.Controls.Add(this.labelTx00EndSpeedSet);
            this.groupBoxTx00Configuration.Controls.Add(this.btnTx00PowerOnStopState);
            this.groupBoxTx00Configuration.Controls.Add(this.labelTx00Ext10KHzInputSet);
            this.groupBoxTx00Configuration.Controls.Add(this.btnTx00ExtStartStopSignalSet);
            this.groupBoxTx00Configuration.Controls.Add(this.numTx00Ext10KHzInputUpperLimit);
            this.groupBoxTx00Configuration.Controls.Add(this.labelTx00RunParamSaveSet);
            this.groupBoxTx00Configuration.Controls.Add(this.labelTx00AccelRateUnit);
            this.groupBoxTx00Configuration.Controls.Add(this.comboBoxTx00ExtStartStopSigPoweronActive);
            this.groupBoxTx00Configuration.Controls.Add(this.numTx00Ext20mAInputUpperLimit);
            this.groupBoxTx00Configuration.Controls.Add(this.label9);
            this.groupBoxTx00Configuration.Controls.Add(this.labelTx00DecelRateUnit);
            this.groupBoxTx00Configuration.Controls.Add(this.comboBoxTx00ExtStartStopSigEnable);
            this.groupBoxTx00Configuration.Controls.Add(this.numTx00Ext10VInputUpperLimit);
            this.groupBoxTx00Configuration.Controls.Add(this.labelTx00PowerOnStateRecoverySet);
            this.groupBoxTx00Configuration.Controls.Add(this.btnTx00AccelRateSet);
            this.groupBoxTx00Configuration.Controls.Add(this.comboBoxTx00ExtStartStopSigMode);
            this.groupBoxTx00Configuration.Controls.Add(this.labelTx00StartSpeedSet);
            this.groupBoxTx00Configuration.Controls.Add(this.label8);
            this.groupBoxTx00Configuration.Controls.Add(this.labelTx00StartSpeedUnit);
            this.groupBoxTx00Configuration.Controls.Add(this.labelTx00ExtRunDirectionSignalSet);
            this.groupBoxTx00Configuration.Controls.Add(this.numTx00Ext10KHzInputLowerLimit);
            this.groupBoxTx00Configuration.Controls.Add(this.label7);
            this.groupBoxTx00Configuration.Controls.Add(this.labelTx00EndSpeedUnit);
            this.groupBoxTx00Configuration.Controls.Add(this.numTx00Ext5VInputUpperLimit);
            this.groupBoxTx00Configuration.Controls.Add(this.btnTx00RunParamSaveSet);
            this.groupBoxTx00Configuration.Controls.Add(this.label3);
            this.groupBoxTx00Configuration.Controls.Add(this.labelTx00WorkingCurrentPctSet);
            this.groupBoxTx00Configuration.Controls.Add(this.numTx00Ext20mAInputLowerLimit);
            this.groupBoxTx00Configuration.Controls.Add(this.label4);
            this.groupBoxTx00Configuration.Controls.Add(this.label6);
            this.groupBoxTx00Configuration.Controls.Add(this.numTx00WorkingCurrentPct);
            this.groupBoxTx00Configuration.Controls.Add(this.numTx00Ext10VInputLowerLimit);
            this.groupBoxTx00Configuration.Controls.Add(this.btnTx00PowerOnStateRecoverySet);
            this.groupBoxTx00Configuration.Controls.Add(this.label5);
            this.groupBoxTx00Configuration.Controls.Add(this.numTx00AccelRate);
            this.groupBoxTx00Configuration.Controls.Add(this.btnTx00WorkingCurrentPctSet);
            this.groupBoxTx00Configuration.Controls.Add(this.btnTx00Ext10KHzInputSet);
            this.groupBoxTx00Configuration.Controls.Add(this.label2);
            this.groupBoxTx00Configuration.Controls.Add(this.labelTx00RunCurrentPctUnit);
            this.groupBoxTx00Configuration.Controls.Add(this.numTx00Ext5VInputLowerLimit);
            this.groupBoxTx00Configuration.Controls.Add(this.btnTx00Ext20mAInputSet);
            this.groupBoxTx00Configuration.Controls.Add(this.label12);
            this.groupBoxTx00Configuration.Controls.Add(this.numTx00DecelRate);
            this.groupBoxTx00Configuration.Controls.Add(this.numTx00MaxSpeedUpperLimit);
            this.groupBoxTx00Configuration.Controls.Add(this.btnTx00Ext10VInputRangeSet);
            this.groupBoxTx00Configuration.Controls.Add(this.btnTx00DecelRateSet);
            this.groupBoxTx00Configuration.Controls.Add(this.labelTx00AccelRateSet);
            this.groupBoxTx00Configuration.Controls.Add(this.numTx00MaxSpeedLowerLimit);
            this.groupBoxTx00Configuration.Controls.Add(this.btnTx00Ext5VInputRangeSet);
            this.groupBoxTx00Configuration.Controls.Add(this.btnTx00StartSpeedSet);
            this.groupBoxTx00Configuration.Controls.Add(this.numTx00StartSpeed);
            this.groupBoxTx00Configuration.Controls.Add(this.labelTx00DecelRateSet);
            this.groupBoxTx00Configuration.Controls.Add(this.btnTx00MaxSpeedRangeSet);
            this.groupBoxTx00Configuration.Controls.Add(this.btnTx00EndSpeedSet);
            this.groupBoxTx00Configuration.Controls.Add(this.numTx00EndSpeed);
            resources.ApplyResources(this.groupBoxTx00Configuration, "groupBoxTx00Configuration");
            this.groupBoxTx00Configuration.Name = "groupBoxTx00Configuration";
            this.groupBoxTx00Configuration.TabStop = false;
            resources.ApplyResources(this.progressBar5, "progressBar5");
            this.progressBar5.Name = "progressBar5";
            resources.ApplyResources(this.progressBar4, "progressBar4");
            this.progressBar4.Name = "progressBar4";
            resources.ApplyResources(this.progressBar3, "progressBar3");
            this.progressBar3.Name = "progressBar3";
            resources.ApplyResources(this.progressBar2, "progressBar2");
            this.progressBar2.Name = "progressBar2";
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            resources.ApplyResources(this.btnTx00RunParamNotSave, "btnTx00RunParamNotSave");
            this.btnTx00RunParamNotSave.Name = "btnTx00RunParamNotSave";
            this.btnTx00RunParamNotSave.UseVisualStyleBackColor = true;
            this.btnTx00RunParamNotSave.Click += new System.EventHandler(this.btnTx00RunParamNotSave_Click);
            resources.ApplyResources(this.labelTx00ExtStartStopSignalSet, "labelTx00ExtStartStopSignalSet");
            this.labelTx00ExtStartStopSignalSet.Name = "labelTx00ExtStartStopSignalSet";
            resources.ApplyResources(this.btnTx00PowerOnRecovery, "btnTx00PowerOnRecovery");
            this.btnTx00PowerOnRecovery.Name = "btnTx00PowerOnRecovery";
            this.btnTx00PowerOnRecovery.UseVisualStyleBackColor = true;
            this.btnTx00PowerOnRecovery.Click += new System.EventHandler(this.btnTx00PowerOnRecovery_Click);
            resources.ApplyResources(this.labelTx00Ext5VInputSet, "labelTx00Ext5VInputSet");
            this.labelTx00Ext5VInputSet.Name = "labelTx00Ext5VInputSet";
            resources.ApplyResources(this.btnTx00ExtRunDirectionSignalSet, "btnTx00ExtRunDirectionSignalSet");
            this.btnTx00ExtRunDirectionSignalSet.Name = "btnTx00ExtRunDirectionSignalSet";
            this.btnTx00ExtRunDirectionSignalSet.UseVisualStyleBackColor = true;
            this.btnTx00ExtRunDirectionSignalSet.Click += new System.EventHandler(this.btnTx00ExtRunDirectionSignalSet_Click);
            resources.ApplyResources(this.labelTx00Ext10VInputSet, "labelTx00Ext10VInputSet");
            this.labelTx00Ext10VInputSet.Name = "labelTx00Ext10VInputSet";
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            resources.ApplyResources(this.labelTx00MaxSpeedRangeSet, "labelTx00MaxSpeedRangeSet");
            this.labelTx00MaxSpeedRangeSet.Name = "labelTx00MaxSpeedRangeSet";
            this.btnTx00RunParamSave.BackColor = System.Drawing.Color.DodgerBlue;
            resources.ApplyResources(this.btnTx00RunParamSave, "btnTx00RunParamSave");
            this.btnTx00RunParamSave.Name = "btnTx00RunParamSave";
            this.btnTx00RunParamSave.UseVisualStyleBackColor = false;
            this.btnTx00RunParamSave.Click += new System.EventHandler(this.btnTx00RunParamSave_Click);
            resources.ApplyResources(this.labelTx00Ext20mAInputSet, "labelTx00Ext20mAInputSet");
            this.labelTx00Ext20mAInputSet.Name = "labelTx00Ext20mAInputSet";
            this.comboBoxTx00ExtRunDirSigMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxTx00ExtRunDirSigMode, "comboBoxTx00ExtRunDirSigMode");
            this.comboBoxTx00ExtRunDirSigMode.FormattingEnabled = true;
            this.comboBoxTx00ExtRunDirSigMode.Items.AddRange(new object[] {
            resources.GetString("comboBoxTx00ExtRunDirSigMode.Items"),
            resources.GetString("comboBoxTx00ExtRunDirSigMode.Items1"),
            resources.GetString("comboBoxTx00ExtRunDirSigMode.Items2"),
            resources.GetString("comboBoxTx00ExtRunDirSigMode.Items3")});
            this.comboBoxTx00ExtRunDirSigMode.Name = "comboBoxTx00ExtRunDirSigMode";
            resources.ApplyResources(this.labelTx00EndSpeedSet, "labelTx00EndSpeedSet");
            this.labelTx00EndSpeedSet.Name = "labelTx00EndSpeedSet";
            this.btnTx00PowerOnStopState.BackColor = System.Drawing.Color.DodgerBlue;
            resources.ApplyResources(this.btnTx00PowerOnStopState, "btnTx00PowerOnStopState");
            this.btnTx00PowerOnStopState.Name = "btnTx00PowerOnStopState";
            this.btnTx00PowerOnStopState.UseVisualStyleBackColor = false;
            this.btnTx00PowerOnStopState.Click += new System.EventHandler(this.btnTx00PowerOnStopState_Click);
            resources.ApplyResources(this.labelTx00Ext10KHzInputSet, "labelTx00Ext10KHzInputSet");
            this.labelTx00Ext10KHzInputSet.Name = "labelTx00Ext10KHzInputSet";
            resources.ApplyResources(this.btnTx00ExtStartStopSignalSet, "btnTx00ExtStartStopSignalSet");
            this.btnTx00ExtStartStopSignalSet.Name = "btnTx00ExtStartStopSignalSet";
            this.btnTx00ExtStartStopSignalSet.UseVisualStyleBackColor = true;
            this.btnTx00ExtStartStopSignalSet.Click += new System.EventHandler(this.btnTx00ExtStartStopSignalSet_Click);

            resources.ApplyResources(this.numTx00Ext10KHzInputUpperLimit, "numTx00Ext10KHzInputUpperLimit");
            this.numTx00Ext10KHzInputUpperLimit.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numTx00Ext10KHzInputUpperLimit.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numTx00Ext10KHzInputUpperLimit.Name = "numTx00Ext10KHzInputUpperLimit";
            this.numTx00Ext10KHzInputUpperLimit.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            resources.ApplyResources(this.labelTx00RunParamSaveSet, "labelTx00RunParamSaveSet");
            this.labelTx00RunParamSaveSet.Name = "labelTx00RunParamSaveSet";
            resources.ApplyResources(this.labelTx00AccelRateUnit, "labelTx00AccelRateUnit");
            this.labelTx00AccelRateUnit.Name = "labelTx00AccelRateUnit";
            this.comboBoxTx00ExtStartStopSigPoweronActive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxTx00ExtStartStopSigPoweronActive, "comboBoxTx00ExtStartStopSigPoweronActive");
            this.comboBoxTx00ExtStartStopSigPoweronActive.FormattingEnabled = true;
            this.comboBoxTx00ExtStartStopSigPoweronActive.Items.AddRange(new object[] {
            resources.GetString("comboBoxTx00ExtStartStopSigPoweronActive.Items"),
            resources.GetString("comboBoxTx00ExtStartStopSigPoweronActive.Items1")});
            this.comboBoxTx00ExtStartStopSigPoweronActive.Name = "comboBoxTx00ExtStartStopSigPoweronActive";

            this.numTx00Ext20mAInputUpperLimit.DecimalPlaces = 2;
            this.numTx00Ext20mAInputUpperLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numTx00Ext20mAInputUpperLimit, "numTx00Ext20mAInputUpperLimit");
            this.numTx00Ext20mAInputUpperLimit.Maximum = new decimal(new int[] {
            codeUpdateMaxRetries,
            0,
            0,
            0});
            this.numTx00Ext20mAInputUpperLimit.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numTx00Ext20mAInputUpperLimit.Name = "numTx00Ext20mAInputUpperLimit";
            this.numTx00Ext20mAInputUpperLimit.Value = new decimal(new int[] {
            codeUpdateMaxRetries,
            0,
            0,
            0});
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            resources.ApplyResources(this.labelTx00DecelRateUnit, "labelTx00DecelRateUnit");
            this.labelTx00DecelRateUnit.Name = "labelTx00DecelRateUnit";
            this.comboBoxTx00ExtStartStopSigEnable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxTx00ExtStartStopSigEnable, "comboBoxTx00ExtStartStopSigEnable");
            this.comboBoxTx00ExtStartStopSigEnable.FormattingEnabled = true;
            this.comboBoxTx00ExtStartStopSigEnable.Items.AddRange(new object[] {
            resources.GetString("comboBoxTx00ExtStartStopSigEnable.Items"),
            resources.GetString("comboBoxTx00ExtStartStopSigEnable.Items1")});
            this.comboBoxTx00ExtStartStopSigEnable.Name = "comboBoxTx00ExtStartStopSigEnable";

            this.numTx00Ext10VInputUpperLimit.DecimalPlaces = 2;
            this.numTx00Ext10VInputUpperLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numTx00Ext10VInputUpperLimit, "numTx00Ext10VInputUpperLimit");
            this.numTx00Ext10VInputUpperLimit.Maximum = new decimal(new int[] {
            GDxxx_AUTO_TEST_DEF_TIME,
            0,
            0,
            0});
            this.numTx00Ext10VInputUpperLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTx00Ext10VInputUpperLimit.Name = "numTx00Ext10VInputUpperLimit";
            this.numTx00Ext10VInputUpperLimit.Value = new decimal(new int[] {
            GDxxx_AUTO_TEST_DEF_TIME,
            0,
            0,
            0});
            resources.ApplyResources(this.labelTx00PowerOnStateRecoverySet, "labelTx00PowerOnStateRecoverySet");
            this.labelTx00PowerOnStateRecoverySet.Name = "labelTx00PowerOnStateRecoverySet";
            resources.ApplyResources(this.btnTx00AccelRateSet, "btnTx00AccelRateSet");
            this.btnTx00AccelRateSet.Name = "btnTx00AccelRateSet";
            this.btnTx00AccelRateSet.UseVisualStyleBackColor = true;
            this.btnTx00AccelRateSet.Click += new System.EventHandler(this.btnTx00AccelRateSet_Click);
            this.comboBoxTx00ExtStartStopSigMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxTx00ExtStartStopSigMode, "comboBoxTx00ExtStartStopSigMode");
            this.comboBoxTx00ExtStartStopSigMode.FormattingEnabled = true;
            this.comboBoxTx00ExtStartStopSigMode.Items.AddRange(new object[] {
            resources.GetString("comboBoxTx00ExtStartStopSigMode.Items"),
            resources.GetString("comboBoxTx00ExtStartStopSigMode.Items1"),
            resources.GetString("comboBoxTx00ExtStartStopSigMode.Items2"),
            resources.GetString("comboBoxTx00ExtStartStopSigMode.Items3")});
            this.comboBoxTx00ExtStartStopSigMode.Name = "comboBoxTx00ExtStartStopSigMode";
            resources.ApplyResources(this.labelTx00StartSpeedSet, "labelTx00StartSpeedSet");
            this.labelTx00StartSpeedSet.Name = "labelTx00StartSpeedSet";
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            resources.ApplyResources(this.labelTx00StartSpeedUnit, "labelTx00StartSpeedUnit");
            this.labelTx00StartSpeedUnit.Name = "labelTx00StartSpeedUnit";
            resources.ApplyResources(this.labelTx00ExtRunDirectionSignalSet, "labelTx00ExtRunDirectionSignalSet");
            this.labelTx00ExtRunDirectionSignalSet.Name = "labelTx00ExtRunDirectionSignalSet";

            resources.ApplyResources(this.numTx00Ext10KHzInputLowerLimit, "numTx00Ext10KHzInputLowerLimit");
            this.numTx00Ext10KHzInputLowerLimit.Maximum = new decimal(new int[] {
            9000,
            0,
            0,
            0});
            this.numTx00Ext10KHzInputLowerLimit.Name = "numTx00Ext10KHzInputLowerLimit";
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            resources.ApplyResources(this.labelTx00EndSpeedUnit, "labelTx00EndSpeedUnit");
            this.labelTx00EndSpeedUnit.Name = "labelTx00EndSpeedUnit";

            this.numTx00Ext5VInputUpperLimit.DecimalPlaces = 2;
            this.numTx00Ext5VInputUpperLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numTx00Ext5VInputUpperLimit, "numTx00Ext5VInputUpperLimit");
            this.numTx00Ext5VInputUpperLimit.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numTx00Ext5VInputUpperLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTx00Ext5VInputUpperLimit.Name = "numTx00Ext5VInputUpperLimit";
            this.numTx00Ext5VInputUpperLimit.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            resources.ApplyResources(this.btnTx00RunParamSaveSet, "btnTx00RunParamSaveSet");
            this.btnTx00RunParamSaveSet.Name = "btnTx00RunParamSaveSet";
            this.btnTx00RunParamSaveSet.UseVisualStyleBackColor = true;
            this.btnTx00RunParamSaveSet.Click += new System.EventHandler(this.btnTx00RunParamSaveSet_Click);
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.labelTx00WorkingCurrentPctSet, "labelTx00WorkingCurrentPctSet");
            this.labelTx00WorkingCurrentPctSet.Name = "labelTx00WorkingCurrentPctSet";

            this.numTx00Ext20mAInputLowerLimit.DecimalPlaces = 2;
            this.numTx00Ext20mAInputLowerLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numTx00Ext20mAInputLowerLimit, "numTx00Ext20mAInputLowerLimit");
            this.numTx00Ext20mAInputLowerLimit.Maximum = new decimal(new int[] {
            codeUpdateMaxRetries,
            0,
            0,
            0});
            this.numTx00Ext20mAInputLowerLimit.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numTx00Ext20mAInputLowerLimit.Name = "numTx00Ext20mAInputLowerLimit";
            this.numTx00Ext20mAInputLowerLimit.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            resources.ApplyResources(this.numTx00WorkingCurrentPct, "numTx00WorkingCurrentPct");
            this.numTx00WorkingCurrentPct.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numTx00WorkingCurrentPct.Minimum = new decimal(new int[] {
            codeUpdateMaxRetries,
            0,
            0,
            0});
            this.numTx00WorkingCurrentPct.Name = "numTx00WorkingCurrentPct";
            this.numTx00WorkingCurrentPct.Value = new decimal(new int[] {
            FW_UPDATE_NEXT_FRAME_DELAY,
            0,
            0,
            0});
            this.numTx00Ext10VInputLowerLimit.DecimalPlaces = 2;
            this.numTx00Ext10VInputLowerLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numTx00Ext10VInputLowerLimit, "numTx00Ext10VInputLowerLimit");
            this.numTx00Ext10VInputLowerLimit.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numTx00Ext10VInputLowerLimit.Name = "numTx00Ext10VInputLowerLimit";
            resources.ApplyResources(this.btnTx00PowerOnStateRecoverySet, "btnTx00PowerOnStateRecoverySet");
            this.btnTx00PowerOnStateRecoverySet.Name = "btnTx00PowerOnStateRecoverySet";
            this.btnTx00PowerOnStateRecoverySet.UseVisualStyleBackColor = true;
            this.btnTx00PowerOnStateRecoverySet.Click += new System.EventHandler(this.btnTx00PowerOnStateRecoverySet_Click);
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";

            this.numTx00AccelRate.Maximum = new decimal(new int[] {
            7500,
            0,
            0,
            0});
            this.numTx00AccelRate.Minimum = new decimal(new int[] {
            FW_UPDATE_NEXT_FRAME_DELAY,
            0,
            0,
            0});
            resources.ApplyResources(this.numTx00AccelRate, "numTx00AccelRate");
            this.numTx00AccelRate.Name = "numTx00AccelRate";
            this.numTx00AccelRate.Value = new decimal(new int[] {
            1875,
            0,
            0,
            0});
            resources.ApplyResources(this.btnTx00WorkingCurrentPctSet, "btnTx00WorkingCurrentPctSet");
            this.btnTx00WorkingCurrentPctSet.Name = "btnTx00WorkingCurrentPctSet";
            this.btnTx00WorkingCurrentPctSet.UseVisualStyleBackColor = true;
            this.btnTx00WorkingCurrentPctSet.Click += new System.EventHandler(this.btnTx00WorkingCurrentPctSet_Click);
            resources.ApplyResources(this.btnTx00Ext10KHzInputSet, "btnTx00Ext10KHzInputSet");
            this.btnTx00Ext10KHzInputSet.Name = "btnTx00Ext10KHzInputSet";
            this.btnTx00Ext10KHzInputSet.UseVisualStyleBackColor = true;
            this.btnTx00Ext10KHzInputSet.Click += new System.EventHandler(this.btnTx00Ext10KHzInputSet_Click);
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.labelTx00RunCurrentPctUnit, "labelTx00RunCurrentPctUnit");
            this.labelTx00RunCurrentPctUnit.Name = "labelTx00RunCurrentPctUnit";
            this.numTx00Ext5VInputLowerLimit.DecimalPlaces = 2;
            this.numTx00Ext5VInputLowerLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numTx00Ext5VInputLowerLimit, "numTx00Ext5VInputLowerLimit");
            this.numTx00Ext5VInputLowerLimit.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numTx00Ext5VInputLowerLimit.Name = "numTx00Ext5VInputLowerLimit";
            resources.ApplyResources(this.btnTx00Ext20mAInputSet, "btnTx00Ext20mAInputSet");
            this.btnTx00Ext20mAInputSet.Name = "btnTx00Ext20mAInputSet";
            this.btnTx00Ext20mAInputSet.UseVisualStyleBackColor = true;
            this.btnTx00Ext20mAInputSet.Click += new System.EventHandler(this.btnTx00Ext20mAInputSet_Click);
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";

            this.numTx00DecelRate.Maximum = new decimal(new int[] {
            7500,
            0,
            0,
            0});
            this.numTx00DecelRate.Minimum = new decimal(new int[] {
            FW_UPDATE_NEXT_FRAME_DELAY,
            0,
            0,
            0});
            resources.ApplyResources(this.numTx00DecelRate, "numTx00DecelRate");
            this.numTx00DecelRate.Name = "numTx00DecelRate";
            this.numTx00DecelRate.Value = new decimal(new int[] {
            1875,
            0,
            0,
            0});
            this.numTx00MaxSpeedUpperLimit.DecimalPlaces = 2;
            this.numTx00MaxSpeedUpperLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numTx00MaxSpeedUpperLimit, "numTx00MaxSpeedUpperLimit");
            this.numTx00MaxSpeedUpperLimit.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numTx00MaxSpeedUpperLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTx00MaxSpeedUpperLimit.Name = "numTx00MaxSpeedUpperLimit";
            this.numTx00MaxSpeedUpperLimit.Value = new decimal(new int[] {
            600,
            0,
            0,
            0});
            resources.ApplyResources(this.btnTx00Ext10VInputRangeSet, "btnTx00Ext10VInputRangeSet");
            this.btnTx00Ext10VInputRangeSet.Name = "btnTx00Ext10VInputRangeSet";
            this.btnTx00Ext10VInputRangeSet.UseVisualStyleBackColor = true;
            this.btnTx00Ext10VInputRangeSet.Click += new System.EventHandler(this.btnTx00Ext10VInputRangeSet_Click);
            resources.ApplyResources(this.btnTx00DecelRateSet, "btnTx00DecelRateSet");
            this.btnTx00DecelRateSet.Name = "btnTx00DecelRateSet";
            this.btnTx00DecelRateSet.UseVisualStyleBackColor = true;
            this.btnTx00DecelRateSet.Click += new System.EventHandler(this.btnTx00DecelRateSet_Click);
            resources.ApplyResources(this.labelTx00AccelRateSet, "labelTx00AccelRateSet");
            this.labelTx00AccelRateSet.Name = "labelTx00AccelRateSet";
            this.numTx00MaxSpeedLowerLimit.DecimalPlaces = 2;
            this.numTx00MaxSpeedLowerLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numTx00MaxSpeedLowerLimit, "numTx00MaxSpeedLowerLimit");
            this.numTx00MaxSpeedLowerLimit.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numTx00MaxSpeedLowerLimit.Name = "numTx00MaxSpeedLowerLimit";
            resources.ApplyResources(this.btnTx00Ext5VInputRangeSet, "btnTx00Ext5VInputRangeSet");
            this.btnTx00Ext5VInputRangeSet.Name = "btnTx00Ext5VInputRangeSet";
            this.btnTx00Ext5VInputRangeSet.UseVisualStyleBackColor = true;
            this.btnTx00Ext5VInputRangeSet.Click += new System.EventHandler(this.btnTx00Ext5VInputRangeSet_Click);
            resources.ApplyResources(this.btnTx00StartSpeedSet, "btnTx00StartSpeedSet");
            this.btnTx00StartSpeedSet.Name = "btnTx00StartSpeedSet";
            this.btnTx00StartSpeedSet.UseVisualStyleBackColor = true;
            this.btnTx00StartSpeedSet.Click += new System.EventHandler(this.btnTx00StartSpeedSet_Click);
            this.numTx00StartSpeed.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.numTx00StartSpeed.Minimum = new decimal(new int[] {
            GDxxx_AUTO_TEST_DEF_TIME,
            0,
            0,
            0});
            resources.ApplyResources(this.numTx00StartSpeed, "numTx00StartSpeed");
            this.numTx00StartSpeed.Name = "numTx00StartSpeed";
            this.numTx00StartSpeed.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            resources.ApplyResources(this.labelTx00DecelRateSet, "labelTx00DecelRateSet");
            this.labelTx00DecelRateSet.Name = "labelTx00DecelRateSet";
            resources.ApplyResources(this.btnTx00MaxSpeedRangeSet, "btnTx00MaxSpeedRangeSet");
            this.btnTx00MaxSpeedRangeSet.Name = "btnTx00MaxSpeedRangeSet";
            this.btnTx00MaxSpeedRangeSet.UseVisualStyleBackColor = true;
            this.btnTx00MaxSpeedRangeSet.Click += new System.EventHandler(this.btnTx00MaxSpeedRangeSet_Click);
            resources.ApplyResources(this.btnTx00EndSpeedSet, "btnTx00EndSpeedSet");
            this.btnTx00EndSpeedSet.Name = "btnTx00EndSpeedSet";
            this.btnTx00EndSpeedSet.UseVisualStyleBackColor = true;
            this.btnTx00EndSpeedSet.Click += new System.EventHandler(this.btnTx00EndSpeedSet_Click);
            this.numTx00EndSpeed.Maximum = new decimal(new int[] {
            450,
            0,
            0,
            0});
            this.numTx00EndSpeed.Minimum = new decimal(new int[] {
            GDxxx_AUTO_TEST_DEF_TIME,
            0,
            0,
            0});
            resources.ApplyResources(this.numTx00EndSpeed, "numTx00EndSpeed");
            this.numTx00EndSpeed.Name = "numTx00EndSpeed";
            this.numTx00EndSpeed.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.tabLSP1xBoardTest.Controls.Add(this.btnLSP1xMotorTestInfo);
            this.tabLSP1xBoardTest.Controls.Add(this.groupBox1);
            this.tabLSP1xBoardTest.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.tabLSP1xBoardTest, "tabLSP1xBoardTest");
            this.tabLSP1xBoardTest.Name = "tabLSP1xBoardTest";
            this.tabLSP1xBoardTest.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.btnLSP1xMotorTestInfo, "btnLSP1xMotorTestInfo");
            this.btnLSP1xMotorTestInfo.Name = "btnLSP1xMotorTestInfo";
            this.btnLSP1xMotorTestInfo.UseVisualStyleBackColor = true;
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.labelLSP1xBoardTestIResult);
            this.groupBox1.Controls.Add(this.labelLSP1xBoardTestItemName);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.labelLSP1xBoardTestIResult, "labelLSP1xBoardTestIResult");
            this.labelLSP1xBoardTestIResult.Name = "labelLSP1xBoardTestIResult";
            resources.ApplyResources(this.labelLSP1xBoardTestItemName, "labelLSP1xBoardTestItemName");
            this.labelLSP1xBoardTestItemName.Name = "labelLSP1xBoardTestItemName";
            this.groupBox3.Controls.Add(this.cbBoardTestMotorTestResult);
            this.groupBox3.Controls.Add(this.labelBoardTestMotorTest);
            this.groupBox3.Controls.Add(this.btnBoardTestMotorTestStart);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            this.cbBoardTestMotorTestResult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbBoardTestMotorTestResult, "cbBoardTestMotorTestResult");
            this.cbBoardTestMotorTestResult.FormattingEnabled = true;
            this.cbBoardTestMotorTestResult.Name = "cbBoardTestMotorTestResult";
            resources.ApplyResources(this.labelBoardTestMotorTest, "labelBoardTestMotorTest");
            this.labelBoardTestMotorTest.Name = "labelBoardTestMotorTest";
            resources.ApplyResources(this.btnBoardTestMotorTestStart, "btnBoardTestMotorTestStart");
            this.btnBoardTestMotorTestStart.Name = "btnBoardTestMotorTestStart";
            this.btnBoardTestMotorTestStart.UseVisualStyleBackColor = true;
            this.btnBoardTestMotorTestStart.Click += new System.EventHandler(this.btnBoardTestMotorTestStart_Click);
            this.tabLSP1xSystemTest.Controls.Add(this.groupBox2);
            this.tabLSP1xSystemTest.Controls.Add(this.groupBoxSystemTestCondition);
            this.tabLSP1xSystemTest.Controls.Add(this.txtLSP1xSystemTestPrompt);
            this.tabLSP1xSystemTest.Controls.Add(this.btnLSP1xSystemTestStart);
            this.tabLSP1xSystemTest.Controls.Add(this.btnLSP1xSystemTestStop);
            this.tabLSP1xSystemTest.Controls.Add(this.btnLSP1xPrintReport);
            this.tabLSP1xSystemTest.Controls.Add(this.btnLSP1xSaveReport);
            resources.ApplyResources(this.tabLSP1xSystemTest, "tabLSP1xSystemTest");
            this.tabLSP1xSystemTest.Name = "tabLSP1xSystemTest";
            this.tabLSP1xSystemTest.UseVisualStyleBackColor = true;
            this.groupBox2.Controls.Add(this.groupSystemTestHeader);
            this.groupBox2.Controls.Add(this.btnLSP1xAutoTestInfo);
            this.groupBox2.Controls.Add(this.groupSystemTestItem4);
            this.groupBox2.Controls.Add(this.btnLSP1xBeeperTestInfo);
            this.groupBox2.Controls.Add(this.groupSystemTestItem3);
            this.groupBox2.Controls.Add(this.btnLSP1xLedTestInfo);
            this.groupBox2.Controls.Add(this.groupSystemTestItem2);
            this.groupBox2.Controls.Add(this.btnLSP1xKeyClickTestInfo);
            this.groupBox2.Controls.Add(this.groupSystemTestItem1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.groupSystemTestHeader.Controls.Add(this.labelLSP1xSystemTestInfo);
            this.groupSystemTestHeader.Controls.Add(this.labelLSP1xSystemTestResult);
            this.groupSystemTestHeader.Controls.Add(this.labelLSP1xSystemTestItemName);
            resources.ApplyResources(this.groupSystemTestHeader, "groupSystemTestHeader");
            this.groupSystemTestHeader.Name = "groupSystemTestHeader";
            this.groupSystemTestHeader.TabStop = false;
            resources.ApplyResources(this.labelLSP1xSystemTestInfo, "labelLSP1xSystemTestInfo");
            this.labelLSP1xSystemTestInfo.Name = "labelLSP1xSystemTestInfo";
            resources.ApplyResources(this.labelLSP1xSystemTestResult, "labelLSP1xSystemTestResult");
            this.labelLSP1xSystemTestResult.Name = "labelLSP1xSystemTestResult";
            resources.ApplyResources(this.labelLSP1xSystemTestItemName, "labelLSP1xSystemTestItemName");
            this.labelLSP1xSystemTestItemName.Name = "labelLSP1xSystemTestItemName";
            resources.ApplyResources(this.btnLSP1xAutoTestInfo, "btnLSP1xAutoTestInfo");
            this.btnLSP1xAutoTestInfo.Name = "btnLSP1xAutoTestInfo";
            this.btnLSP1xAutoTestInfo.UseVisualStyleBackColor = true;
            this.btnLSP1xAutoTestInfo.Click += new System.EventHandler(this.btnLSP1xAutoTestInfo_Click);
            this.groupSystemTestItem4.Controls.Add(this.cbAutoTestResult);
            this.groupSystemTestItem4.Controls.Add(this.labelAutoTest);
            this.groupSystemTestItem4.Controls.Add(this.btnAutoTestStart);
            resources.ApplyResources(this.groupSystemTestItem4, "groupSystemTestItem4");
            this.groupSystemTestItem4.Name = "groupSystemTestItem4";
            this.groupSystemTestItem4.TabStop = false;
            this.cbAutoTestResult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbAutoTestResult, "cbAutoTestResult");
            this.cbAutoTestResult.FormattingEnabled = true;
            this.cbAutoTestResult.Name = "cbAutoTestResult";
            this.cbAutoTestResult.SelectedIndexChanged += new System.EventHandler(this.cbAutoTestResult_SelectedIndexChanged);
            resources.ApplyResources(this.labelAutoTest, "labelAutoTest");
            this.labelAutoTest.Name = "labelAutoTest";
        }
        #endregion
    }
}
