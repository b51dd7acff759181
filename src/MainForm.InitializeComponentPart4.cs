/*
 * Sets control limits, resource text and event handlers, then ends the form's batched
 * initialization and layout.
 */
using System;
using System.Windows.Forms;

namespace TorsaZa
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Its final EndInit and ResumeLayout calls close the suspended setup of the form's nested
        /// controls.
        /// </summary>
        private void InitializeComponentPart4()
        {
            this.numTimedModeRunTimeValue.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.numTimedModeRunTimeValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numTimedModeRunTimeValue.Name = "numTimedModeRunTimeValue";
            this.numTimedModeRunTimeValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTimedModeRunTimeValue.Validating += new System.ComponentModel.CancelEventHandler(this.numTimedModeRunTimeValue_Validating);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            resources.ApplyResources(this.labelTimedModeRunTime, "labelTimedModeRunTime");
            this.labelTimedModeRunTime.Name = "labelTimedModeRunTime";
            this.btnTimedModeSpeedCtrl.BackColor = System.Drawing.Color.Cyan;
            resources.ApplyResources(this.btnTimedModeSpeedCtrl, "btnTimedModeSpeedCtrl");
            this.btnTimedModeSpeedCtrl.Name = "btnTimedModeSpeedCtrl";
            this.btnTimedModeSpeedCtrl.UseVisualStyleBackColor = false;
            this.btnTimedModeSpeedCtrl.Click += new System.EventHandler(this.btnTimedModeSpeedCtrl_Click);
            this.btnTimedModeFlowRateCtrl.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnTimedModeFlowRateCtrl, "btnTimedModeFlowRateCtrl");
            this.btnTimedModeFlowRateCtrl.Name = "btnTimedModeFlowRateCtrl";
            this.btnTimedModeFlowRateCtrl.UseVisualStyleBackColor = false;
            this.btnTimedModeFlowRateCtrl.Click += new System.EventHandler(this.btnTimedModeFlowRateCtrl_Click);
            this.comboBoxTimedModePumpHead.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxTimedModePumpHead, "comboBoxTimedModePumpHead");
            this.comboBoxTimedModePumpHead.FormattingEnabled = true;
            this.comboBoxTimedModePumpHead.Name = "comboBoxTimedModePumpHead";
            this.comboBoxTimedModePumpHead.SelectedIndexChanged += new System.EventHandler(this.comboBoxTimedModePumpHead_SelectedIndexChanged);
            resources.ApplyResources(this.labelTimedModePumpHead, "labelTimedModePumpHead");
            this.labelTimedModePumpHead.Name = "labelTimedModePumpHead";
            resources.ApplyResources(this.labelTimedModeTubing, "labelTimedModeTubing");
            this.labelTimedModeTubing.Name = "labelTimedModeTubing";
            this.comboBoxTimedModeTubing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxTimedModeTubing, "comboBoxTimedModeTubing");
            this.comboBoxTimedModeTubing.FormattingEnabled = true;
            this.comboBoxTimedModeTubing.Name = "comboBoxTimedModeTubing";
            this.comboBoxTimedModeTubing.SelectedIndexChanged += new System.EventHandler(this.comboBoxTimedModeTubing_SelectedIndexChanged);
            this.comboBoxTimedModeRunSpeedUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxTimedModeRunSpeedUnit, "comboBoxTimedModeRunSpeedUnit");
            this.comboBoxTimedModeRunSpeedUnit.FormattingEnabled = true;
            this.comboBoxTimedModeRunSpeedUnit.Items.AddRange(new object[] {
            resources.GetString("comboBoxTimedModeRunSpeedUnit.Items")});
            this.comboBoxTimedModeRunSpeedUnit.Name = "comboBoxTimedModeRunSpeedUnit";
            resources.ApplyResources(this.numTimedModeRunSpeedValue, "numTimedModeRunSpeedValue");
            this.numTimedModeRunSpeedValue.Maximum = new decimal(new int[] {
            650,
            0,
            0,
            0});
            this.numTimedModeRunSpeedValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numTimedModeRunSpeedValue.Name = "numTimedModeRunSpeedValue";
            this.numTimedModeRunSpeedValue.Value = new decimal(new int[] {
            FW_UPDATE_NEXT_FRAME_DELAY,
            0,
            0,
            0});
            this.numTimedModeRunSpeedValue.Validating += new System.ComponentModel.CancelEventHandler(this.numTimedModeRunSpeedValue_Validating);
            this.comboBoxTimedModeFlowRateUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxTimedModeFlowRateUnit, "comboBoxTimedModeFlowRateUnit");
            this.comboBoxTimedModeFlowRateUnit.FormattingEnabled = true;
            this.comboBoxTimedModeFlowRateUnit.Items.AddRange(new object[] {
            resources.GetString("comboBoxTimedModeFlowRateUnit.Items"),
            resources.GetString("comboBoxTimedModeFlowRateUnit.Items1"),
            resources.GetString("comboBoxTimedModeFlowRateUnit.Items2"),
            resources.GetString("comboBoxTimedModeFlowRateUnit.Items3")});
            this.comboBoxTimedModeFlowRateUnit.Name = "comboBoxTimedModeFlowRateUnit";
            resources.ApplyResources(this.numTimedModeFlowRateValue, "numTimedModeFlowRateValue");
            this.numTimedModeFlowRateValue.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.numTimedModeFlowRateValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numTimedModeFlowRateValue.Name = "numTimedModeFlowRateValue";
            this.numTimedModeFlowRateValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTimedModeFlowRateValue.Validating += new System.ComponentModel.CancelEventHandler(this.numTimedModeFlowRateValue_Validating);
            resources.ApplyResources(this.labelTimedModeRunSpeed, "labelTimedModeRunSpeed");
            this.labelTimedModeRunSpeed.Name = "labelTimedModeRunSpeed";
            resources.ApplyResources(this.labelTimedModeFlowRate, "labelTimedModeFlowRate");
            this.labelTimedModeFlowRate.Name = "labelTimedModeFlowRate";
            // 定量模式
            this.tabGxQuantativeMode.Controls.Add(this.comboBoxQuantModeAntidripPreDelayUnit);
            this.tabGxQuantativeMode.Controls.Add(this.numQuantModeAntidripPreDelayValue);
            this.tabGxQuantativeMode.Controls.Add(this.labelQuantModeAntidripPreDelay);
            this.tabGxQuantativeMode.Controls.Add(this.btnQuantModeRunDirCCW);
            this.tabGxQuantativeMode.Controls.Add(this.btnQuantModeRunDirCW);
            this.tabGxQuantativeMode.Controls.Add(this.labelQuantModeRunDirection);
            this.tabGxQuantativeMode.Controls.Add(this.numQuantModeSchemeNum);
            this.tabGxQuantativeMode.Controls.Add(this.labelQuantModeSchemeNum);
            this.tabGxQuantativeMode.Controls.Add(this.textQuantModeFluidName);
            this.tabGxQuantativeMode.Controls.Add(this.textQuantModeRecipeName);
            this.tabGxQuantativeMode.Controls.Add(this.dateTimeQuantModeScheduleTime);
            this.tabGxQuantativeMode.Controls.Add(this.labelQuantModeScheduleTime);
            this.tabGxQuantativeMode.Controls.Add(this.labelQuantModeAntidripAngleUnit);
            this.tabGxQuantativeMode.Controls.Add(this.numQuantModeAntidripAngleValue);
            this.tabGxQuantativeMode.Controls.Add(this.labelQuantModeAntidripAngle);
            this.tabGxQuantativeMode.Controls.Add(this.numQuantModeRunCycles);
            this.tabGxQuantativeMode.Controls.Add(this.labelQuantModeRunCycles);
            this.tabGxQuantativeMode.Controls.Add(this.comboBoxQuantModeIntervalTimeUnit);
            this.tabGxQuantativeMode.Controls.Add(this.numQuantModeIntervalTimeValue);
            this.tabGxQuantativeMode.Controls.Add(this.labelQuantModeIntervalTime);
            this.tabGxQuantativeMode.Controls.Add(this.comboBoxQuantModeRunTimeUnit);
            this.tabGxQuantativeMode.Controls.Add(this.numQuantModeRunTimeValue);
            this.tabGxQuantativeMode.Controls.Add(this.labelQuantModeRunTime);
            this.tabGxQuantativeMode.Controls.Add(this.labelQuantModeSchemeName);
            this.tabGxQuantativeMode.Controls.Add(this.labelQuantModeFluidName);
            this.tabGxQuantativeMode.Controls.Add(this.comboBoxQuantModeFluidDensityUnit);
            this.tabGxQuantativeMode.Controls.Add(this.numQuantModeFluidDensityValue);
            this.tabGxQuantativeMode.Controls.Add(this.labelQuantModeFluidDensity);
            this.tabGxQuantativeMode.Controls.Add(this.comboBoxQuantModePumpHead);
            this.tabGxQuantativeMode.Controls.Add(this.labelQuantModePumpHead);
            this.tabGxQuantativeMode.Controls.Add(this.labelQuantModeTubing);
            this.tabGxQuantativeMode.Controls.Add(this.comboBoxQuantModeTubing);
            this.tabGxQuantativeMode.Controls.Add(this.comboBoxQuantModeTargetVolumeUnit);
            this.tabGxQuantativeMode.Controls.Add(this.numQuantModeTargetVolumeValue);
            this.tabGxQuantativeMode.Controls.Add(this.labelQuantModeTargetVolume);
            resources.ApplyResources(this.tabGxQuantativeMode, "tabGxQuantativeMode");
            this.tabGxQuantativeMode.Name = "tabGxQuantativeMode";
            this.tabGxQuantativeMode.UseVisualStyleBackColor = true;
            // 
            // comboBoxQuantModeAntidripPreDelayUnit
            // 
            this.comboBoxQuantModeAntidripPreDelayUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxQuantModeAntidripPreDelayUnit, "comboBoxQuantModeAntidripPreDelayUnit");
            this.comboBoxQuantModeAntidripPreDelayUnit.FormattingEnabled = true;
            this.comboBoxQuantModeAntidripPreDelayUnit.Items.AddRange(new object[] {
            resources.GetString("comboBoxQuantModeAntidripPreDelayUnit.Items"),
            resources.GetString("comboBoxQuantModeAntidripPreDelayUnit.Items1"),
            resources.GetString("comboBoxQuantModeAntidripPreDelayUnit.Items2"),
            resources.GetString("comboBoxQuantModeAntidripPreDelayUnit.Items3")});
            this.comboBoxQuantModeAntidripPreDelayUnit.Name = "comboBoxQuantModeAntidripPreDelayUnit";
            // 
            // numQuantModeAntidripPreDelayValue
            // 
            resources.ApplyResources(this.numQuantModeAntidripPreDelayValue, "numQuantModeAntidripPreDelayValue");
            this.numQuantModeAntidripPreDelayValue.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.numQuantModeAntidripPreDelayValue.Name = "numQuantModeAntidripPreDelayValue";
            this.numQuantModeAntidripPreDelayValue.Validating += new System.ComponentModel.CancelEventHandler(this.numQuantModeAntidripPreDelayValue_Validating);
            // 
            // labelQuantModeAntidripPreDelay
            // 
            resources.ApplyResources(this.labelQuantModeAntidripPreDelay, "labelQuantModeAntidripPreDelay");
            this.labelQuantModeAntidripPreDelay.Name = "labelQuantModeAntidripPreDelay";
            // 
            // btnQuantModeRunDirCCW
            // 
            resources.ApplyResources(this.btnQuantModeRunDirCCW, "btnQuantModeRunDirCCW");
            this.btnQuantModeRunDirCCW.Name = "btnQuantModeRunDirCCW";
            this.btnQuantModeRunDirCCW.UseVisualStyleBackColor = true;
            this.btnQuantModeRunDirCCW.Click += new System.EventHandler(this.btnQuantModeRunDirCCW_Click);
            // 
            // btnQuantModeRunDirCW
            // 
            resources.ApplyResources(this.btnQuantModeRunDirCW, "btnQuantModeRunDirCW");
            this.btnQuantModeRunDirCW.Name = "btnQuantModeRunDirCW";
            this.btnQuantModeRunDirCW.UseVisualStyleBackColor = true;
            this.btnQuantModeRunDirCW.Click += new System.EventHandler(this.btnQuantModeRunDirCW_Click);
            // 
            // labelQuantModeRunDirection
            // 
            resources.ApplyResources(this.labelQuantModeRunDirection, "labelQuantModeRunDirection");
            this.labelQuantModeRunDirection.Name = "labelQuantModeRunDirection";
            // 
            // numQuantModeSchemeNum
            // 
            resources.ApplyResources(this.numQuantModeSchemeNum, "numQuantModeSchemeNum");
            this.numQuantModeSchemeNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numQuantModeSchemeNum.Name = "numQuantModeSchemeNum";
            this.numQuantModeSchemeNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numQuantModeSchemeNum.ValueChanged += new System.EventHandler(this.numQuantModeSchemeNum_ValueChanged);
            this.numQuantModeSchemeNum.Leave += new System.EventHandler(this.numQuantModeSchemeNum_Leave);
            // 
            // labelQuantModeSchemeNum
            // 
            resources.ApplyResources(this.labelQuantModeSchemeNum, "labelQuantModeSchemeNum");
            this.labelQuantModeSchemeNum.Name = "labelQuantModeSchemeNum";
            // 
            // textQuantModeFluidName
            // 
            this.textQuantModeFluidName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textQuantModeFluidName, "textQuantModeFluidName");
            this.textQuantModeFluidName.Name = "textQuantModeFluidName";
            // 
            // textQuantModeRecipeName
            // 
            this.textQuantModeRecipeName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textQuantModeRecipeName.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.textQuantModeRecipeName, "textQuantModeRecipeName");
            this.textQuantModeRecipeName.Name = "textQuantModeRecipeName";
            // 
            // dateTimeQuantModeScheduleTime
            // 
            resources.ApplyResources(this.dateTimeQuantModeScheduleTime, "dateTimeQuantModeScheduleTime");
            this.dateTimeQuantModeScheduleTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeQuantModeScheduleTime.Name = "dateTimeQuantModeScheduleTime";
            // 
            // labelQuantModeScheduleTime
            // 
            resources.ApplyResources(this.labelQuantModeScheduleTime, "labelQuantModeScheduleTime");
            this.labelQuantModeScheduleTime.Name = "labelQuantModeScheduleTime";
            // 
            // labelQuantModeAntidripAngleUnit
            // 
            resources.ApplyResources(this.labelQuantModeAntidripAngleUnit, "labelQuantModeAntidripAngleUnit");
            this.labelQuantModeAntidripAngleUnit.Name = "labelQuantModeAntidripAngleUnit";
            // 
            // numQuantModeAntidripAngleValue
            // 
            resources.ApplyResources(this.numQuantModeAntidripAngleValue, "numQuantModeAntidripAngleValue");
            this.numQuantModeAntidripAngleValue.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numQuantModeAntidripAngleValue.Name = "numQuantModeAntidripAngleValue";
            this.numQuantModeAntidripAngleValue.Validating += new System.ComponentModel.CancelEventHandler(this.numQuantModeAntidripAngleValue_Validating);
            // 
            // labelQuantModeAntidripAngle
            // 
            resources.ApplyResources(this.labelQuantModeAntidripAngle, "labelQuantModeAntidripAngle");
            this.labelQuantModeAntidripAngle.Name = "labelQuantModeAntidripAngle";
            // 
            // numQuantModeRunCycles
            // 
            resources.ApplyResources(this.numQuantModeRunCycles, "numQuantModeRunCycles");
            this.numQuantModeRunCycles.Maximum = new decimal(new int[] {
            CONFIG_PASSWORD_DISABLED,
            0,
            0,
            0});
            this.numQuantModeRunCycles.Name = "numQuantModeRunCycles";
            this.numQuantModeRunCycles.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numQuantModeRunCycles.Validating += new System.ComponentModel.CancelEventHandler(this.numQuantModeRunCycles_Validating);
            // 
            // labelQuantModeRunCycles
            // 
            resources.ApplyResources(this.labelQuantModeRunCycles, "labelQuantModeRunCycles");
            this.labelQuantModeRunCycles.Name = "labelQuantModeRunCycles";
            // 
            // comboBoxQuantModeIntervalTimeUnit
            // 
            this.comboBoxQuantModeIntervalTimeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxQuantModeIntervalTimeUnit, "comboBoxQuantModeIntervalTimeUnit");
            this.comboBoxQuantModeIntervalTimeUnit.FormattingEnabled = true;
            this.comboBoxQuantModeIntervalTimeUnit.Items.AddRange(new object[] {
            resources.GetString("comboBoxQuantModeIntervalTimeUnit.Items"),
            resources.GetString("comboBoxQuantModeIntervalTimeUnit.Items1"),
            resources.GetString("comboBoxQuantModeIntervalTimeUnit.Items2"),
            resources.GetString("comboBoxQuantModeIntervalTimeUnit.Items3")});
            this.comboBoxQuantModeIntervalTimeUnit.Name = "comboBoxQuantModeIntervalTimeUnit";
            // 
            // numQuantModeIntervalTimeValue
            // 
            resources.ApplyResources(this.numQuantModeIntervalTimeValue, "numQuantModeIntervalTimeValue");
            this.numQuantModeIntervalTimeValue.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.numQuantModeIntervalTimeValue.Name = "numQuantModeIntervalTimeValue";
            this.numQuantModeIntervalTimeValue.Validating += new System.ComponentModel.CancelEventHandler(this.numQuantModeIntervalTimeValue_Validating);
            // 
            // labelQuantModeIntervalTime
            // 
            resources.ApplyResources(this.labelQuantModeIntervalTime, "labelQuantModeIntervalTime");
            this.labelQuantModeIntervalTime.Name = "labelQuantModeIntervalTime";
            // 
            // comboBoxQuantModeRunTimeUnit
            // 
            this.comboBoxQuantModeRunTimeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxQuantModeRunTimeUnit, "comboBoxQuantModeRunTimeUnit");
            this.comboBoxQuantModeRunTimeUnit.FormattingEnabled = true;
            this.comboBoxQuantModeRunTimeUnit.Items.AddRange(new object[] {
            resources.GetString("comboBoxQuantModeRunTimeUnit.Items"),
            resources.GetString("comboBoxQuantModeRunTimeUnit.Items1"),
            resources.GetString("comboBoxQuantModeRunTimeUnit.Items2"),
            resources.GetString("comboBoxQuantModeRunTimeUnit.Items3")});
            this.comboBoxQuantModeRunTimeUnit.Name = "comboBoxQuantModeRunTimeUnit";
            // 
            // numQuantModeRunTimeValue
            // 
            this.numQuantModeRunTimeValue.DecimalPlaces = 2;
            resources.ApplyResources(this.numQuantModeRunTimeValue, "numQuantModeRunTimeValue");
            this.numQuantModeRunTimeValue.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numQuantModeRunTimeValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numQuantModeRunTimeValue.Name = "numQuantModeRunTimeValue";
            this.numQuantModeRunTimeValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numQuantModeRunTimeValue.Validating += new System.ComponentModel.CancelEventHandler(this.numQuantModeRunTimeValue_Validating);
            // 
            // labelQuantModeRunTime
            // 
            resources.ApplyResources(this.labelQuantModeRunTime, "labelQuantModeRunTime");
            this.labelQuantModeRunTime.Name = "labelQuantModeRunTime";
            // 
            // labelQuantModeSchemeName
            // 
            resources.ApplyResources(this.labelQuantModeSchemeName, "labelQuantModeSchemeName");
            this.labelQuantModeSchemeName.Name = "labelQuantModeSchemeName";
            // 
            // labelQuantModeFluidName
            // 
            resources.ApplyResources(this.labelQuantModeFluidName, "labelQuantModeFluidName");
            this.labelQuantModeFluidName.Name = "labelQuantModeFluidName";
            // 
            // comboBoxQuantModeFluidDensityUnit
            // 
            this.comboBoxQuantModeFluidDensityUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxQuantModeFluidDensityUnit, "comboBoxQuantModeFluidDensityUnit");
            this.comboBoxQuantModeFluidDensityUnit.FormattingEnabled = true;
            this.comboBoxQuantModeFluidDensityUnit.Items.AddRange(new object[] {
            resources.GetString("comboBoxQuantModeFluidDensityUnit.Items"),
            resources.GetString("comboBoxQuantModeFluidDensityUnit.Items1"),
            resources.GetString("comboBoxQuantModeFluidDensityUnit.Items2"),
            resources.GetString("comboBoxQuantModeFluidDensityUnit.Items3")});
            this.comboBoxQuantModeFluidDensityUnit.Name = "comboBoxQuantModeFluidDensityUnit";
            // 
            // numQuantModeFluidDensityValue
            // 
            this.numQuantModeFluidDensityValue.DecimalPlaces = 2;
            resources.ApplyResources(this.numQuantModeFluidDensityValue, "numQuantModeFluidDensityValue");
            this.numQuantModeFluidDensityValue.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numQuantModeFluidDensityValue.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numQuantModeFluidDensityValue.Name = "numQuantModeFluidDensityValue";
            this.numQuantModeFluidDensityValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numQuantModeFluidDensityValue.Validating += new System.ComponentModel.CancelEventHandler(this.numQuantModeFluidDensityValue_Validating);
            // 
            // labelQuantModeFluidDensity
            // 
            resources.ApplyResources(this.labelQuantModeFluidDensity, "labelQuantModeFluidDensity");
            this.labelQuantModeFluidDensity.Name = "labelQuantModeFluidDensity";
            // 
            // comboBoxQuantModePumpHead
            // 
            this.comboBoxQuantModePumpHead.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxQuantModePumpHead, "comboBoxQuantModePumpHead");
            this.comboBoxQuantModePumpHead.FormattingEnabled = true;
            this.comboBoxQuantModePumpHead.Name = "comboBoxQuantModePumpHead";
            this.comboBoxQuantModePumpHead.SelectedIndexChanged += new System.EventHandler(this.comboBoxQuantModePumpHead_SelectedIndexChanged);
            // 
            // labelQuantModePumpHead
            // 
            resources.ApplyResources(this.labelQuantModePumpHead, "labelQuantModePumpHead");
            this.labelQuantModePumpHead.Name = "labelQuantModePumpHead";
            // 
            // labelQuantModeTubing
            // 
            resources.ApplyResources(this.labelQuantModeTubing, "labelQuantModeTubing");
            this.labelQuantModeTubing.Name = "labelQuantModeTubing";
            // 
            // comboBoxQuantModeTubing
            // 
            this.comboBoxQuantModeTubing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxQuantModeTubing, "comboBoxQuantModeTubing");
            this.comboBoxQuantModeTubing.FormattingEnabled = true;
            this.comboBoxQuantModeTubing.Name = "comboBoxQuantModeTubing";
            this.comboBoxQuantModeTubing.SelectedIndexChanged += new System.EventHandler(this.comboBoxQuantModeTubing_SelectedIndexChanged);
            // 
            // comboBoxQuantModeTargetVolumeUnit
            // 
            this.comboBoxQuantModeTargetVolumeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxQuantModeTargetVolumeUnit, "comboBoxQuantModeTargetVolumeUnit");
            this.comboBoxQuantModeTargetVolumeUnit.FormattingEnabled = true;
            this.comboBoxQuantModeTargetVolumeUnit.Items.AddRange(new object[] {
            resources.GetString("comboBoxQuantModeTargetVolumeUnit.Items"),
            resources.GetString("comboBoxQuantModeTargetVolumeUnit.Items1"),
            resources.GetString("comboBoxQuantModeTargetVolumeUnit.Items2"),
            resources.GetString("comboBoxQuantModeTargetVolumeUnit.Items3")});
            this.comboBoxQuantModeTargetVolumeUnit.Name = "comboBoxQuantModeTargetVolumeUnit";
            // 
            // numQuantModeTargetVolumeValue
            // 
            resources.ApplyResources(this.numQuantModeTargetVolumeValue, "numQuantModeTargetVolumeValue");
            this.numQuantModeTargetVolumeValue.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.numQuantModeTargetVolumeValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numQuantModeTargetVolumeValue.Name = "numQuantModeTargetVolumeValue";
            this.numQuantModeTargetVolumeValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numQuantModeTargetVolumeValue.MouseClick += new System.Windows.Forms.MouseEventHandler(this.numQuantModeTargetVolumeValue_MouseClick);
            this.numQuantModeTargetVolumeValue.Validating += new System.ComponentModel.CancelEventHandler(this.numQuantModeTargetVolumeValue_Validating);
            // 
            // labelQuantModeTargetVolume
            // 
            resources.ApplyResources(this.labelQuantModeTargetVolume, "labelQuantModeTargetVolume");
            this.labelQuantModeTargetVolume.Name = "labelQuantModeTargetVolume";
            // 
            // groupBoxGxRunInfo
            // 
            this.groupBoxGxRunInfo.Controls.Add(this.btnGxSensedFlowRate);
            this.groupBoxGxRunInfo.Controls.Add(this.btnGxIntervalRemainTime);
            this.groupBoxGxRunInfo.Controls.Add(this.labelGxSensedFlowRate);
            this.groupBoxGxRunInfo.Controls.Add(this.labelGxIntervalRemainTime);
            this.groupBoxGxRunInfo.Controls.Add(this.btnGxSingleRunRemainTime);
            this.groupBoxGxRunInfo.Controls.Add(this.labelGxSingleRunRemainTime);
            this.groupBoxGxRunInfo.Controls.Add(this.btnGxTotalRunTime);
            this.groupBoxGxRunInfo.Controls.Add(this.labelGxTotalRunTime);
            this.groupBoxGxRunInfo.Controls.Add(this.btnGxAccumRunCounts);
            this.groupBoxGxRunInfo.Controls.Add(this.labelGxAccumRunCount);
            this.groupBoxGxRunInfo.Controls.Add(this.btnGxRunDirection);
            this.groupBoxGxRunInfo.Controls.Add(this.btnGxRunCount);
            this.groupBoxGxRunInfo.Controls.Add(this.labelGxRunDirection);
            this.groupBoxGxRunInfo.Controls.Add(this.labelGxRunCount);
            this.groupBoxGxRunInfo.Controls.Add(this.btnGxAccumRunTime);
            this.groupBoxGxRunInfo.Controls.Add(this.btnGxAccumVolume);
            this.groupBoxGxRunInfo.Controls.Add(this.labelGxAccumRunTime);
            this.groupBoxGxRunInfo.Controls.Add(this.labelGxAccumVolume);
            this.groupBoxGxRunInfo.Controls.Add(this.btnGxRunSpeed);
            this.groupBoxGxRunInfo.Controls.Add(this.btnGxFlowRateRead);
            this.groupBoxGxRunInfo.Controls.Add(this.labelGxActualSpeed);
            this.groupBoxGxRunInfo.Controls.Add(this.labelGxActualFlowRate);
            this.groupBoxGxRunInfo.Controls.Add(this.btnGxRunError);
            this.groupBoxGxRunInfo.Controls.Add(this.btnGxRunState);
            this.groupBoxGxRunInfo.Controls.Add(this.labelGxRunError);
            this.groupBoxGxRunInfo.Controls.Add(this.labelGxRunState);
            resources.ApplyResources(this.groupBoxGxRunInfo, "groupBoxGxRunInfo");
            this.groupBoxGxRunInfo.Name = "groupBoxGxRunInfo";
            this.groupBoxGxRunInfo.TabStop = false;
            // 
            // btnGxSensedFlowRate
            // 
            resources.ApplyResources(this.btnGxSensedFlowRate, "btnGxSensedFlowRate");
            this.btnGxSensedFlowRate.Name = "btnGxSensedFlowRate";
            this.btnGxSensedFlowRate.UseVisualStyleBackColor = true;
            // 
            // btnGxIntervalRemainTime
            // 
            resources.ApplyResources(this.btnGxIntervalRemainTime, "btnGxIntervalRemainTime");
            this.btnGxIntervalRemainTime.Name = "btnGxIntervalRemainTime";
            this.btnGxIntervalRemainTime.UseVisualStyleBackColor = true;
            // 
            // labelGxSensedFlowRate
            // 
            resources.ApplyResources(this.labelGxSensedFlowRate, "labelGxSensedFlowRate");
            this.labelGxSensedFlowRate.Name = "labelGxSensedFlowRate";
            // 
            // labelGxIntervalRemainTime
            // 
            resources.ApplyResources(this.labelGxIntervalRemainTime, "labelGxIntervalRemainTime");
            this.labelGxIntervalRemainTime.Name = "labelGxIntervalRemainTime";
            // 
            // btnGxSingleRunRemainTime
            // 
            resources.ApplyResources(this.btnGxSingleRunRemainTime, "btnGxSingleRunRemainTime");
            this.btnGxSingleRunRemainTime.Name = "btnGxSingleRunRemainTime";
            this.btnGxSingleRunRemainTime.UseVisualStyleBackColor = true;
            // 
            // labelGxSingleRunRemainTime
            // 
            resources.ApplyResources(this.labelGxSingleRunRemainTime, "labelGxSingleRunRemainTime");
            this.labelGxSingleRunRemainTime.Name = "labelGxSingleRunRemainTime";
            // 
            // btnGxTotalRunTime
            // 
            resources.ApplyResources(this.btnGxTotalRunTime, "btnGxTotalRunTime");
            this.btnGxTotalRunTime.Name = "btnGxTotalRunTime";
            this.btnGxTotalRunTime.UseVisualStyleBackColor = true;
            // 
            // labelGxTotalRunTime
            // 
            resources.ApplyResources(this.labelGxTotalRunTime, "labelGxTotalRunTime");
            this.labelGxTotalRunTime.Name = "labelGxTotalRunTime";
            // 
            // btnGxAccumRunCounts
            // 
            resources.ApplyResources(this.btnGxAccumRunCounts, "btnGxAccumRunCounts");
            this.btnGxAccumRunCounts.Name = "btnGxAccumRunCounts";
            this.btnGxAccumRunCounts.UseVisualStyleBackColor = true;
            // 
            // labelGxAccumRunCount
            // 
            resources.ApplyResources(this.labelGxAccumRunCount, "labelGxAccumRunCount");
            this.labelGxAccumRunCount.Name = "labelGxAccumRunCount";
            // 
            // btnGxRunDirection
            // 
            resources.ApplyResources(this.btnGxRunDirection, "btnGxRunDirection");
            this.btnGxRunDirection.Name = "btnGxRunDirection";
            this.btnGxRunDirection.UseVisualStyleBackColor = true;
            // 
            // btnGxRunCount
            // 
            resources.ApplyResources(this.btnGxRunCount, "btnGxRunCount");
            this.btnGxRunCount.Name = "btnGxRunCount";
            this.btnGxRunCount.UseVisualStyleBackColor = true;
            // 
            // labelGxRunDirection
            // 
            resources.ApplyResources(this.labelGxRunDirection, "labelGxRunDirection");
            this.labelGxRunDirection.Name = "labelGxRunDirection";
            // 
            // labelGxRunCount
            // 
            resources.ApplyResources(this.labelGxRunCount, "labelGxRunCount");
            this.labelGxRunCount.Name = "labelGxRunCount";
            // 
            // btnGxAccumRunTime
            // 
            resources.ApplyResources(this.btnGxAccumRunTime, "btnGxAccumRunTime");
            this.btnGxAccumRunTime.Name = "btnGxAccumRunTime";
            this.btnGxAccumRunTime.UseVisualStyleBackColor = true;
            // 
            // btnGxAccumVolume
            // 
            resources.ApplyResources(this.btnGxAccumVolume, "btnGxAccumVolume");
            this.btnGxAccumVolume.Name = "btnGxAccumVolume";
            this.btnGxAccumVolume.UseVisualStyleBackColor = true;
            // 
            // labelGxAccumRunTime
            // 
            resources.ApplyResources(this.labelGxAccumRunTime, "labelGxAccumRunTime");
            this.labelGxAccumRunTime.Name = "labelGxAccumRunTime";
            // 
            // labelGxAccumVolume
            // 
            resources.ApplyResources(this.labelGxAccumVolume, "labelGxAccumVolume");
            this.labelGxAccumVolume.Name = "labelGxAccumVolume";
            // 
            // btnGxRunSpeed
            // 
            resources.ApplyResources(this.btnGxRunSpeed, "btnGxRunSpeed");
            this.btnGxRunSpeed.Name = "btnGxRunSpeed";
            this.btnGxRunSpeed.UseVisualStyleBackColor = true;
            // 
            // btnGxFlowRateRead
            // 
            resources.ApplyResources(this.btnGxFlowRateRead, "btnGxFlowRateRead");
            this.btnGxFlowRateRead.Name = "btnGxFlowRateRead";
            this.btnGxFlowRateRead.UseVisualStyleBackColor = true;
            // 
            // labelGxActualSpeed
            // 
            resources.ApplyResources(this.labelGxActualSpeed, "labelGxActualSpeed");
            this.labelGxActualSpeed.Name = "labelGxActualSpeed";
            // 
            // labelGxActualFlowRate
            // 
            resources.ApplyResources(this.labelGxActualFlowRate, "labelGxActualFlowRate");
            this.labelGxActualFlowRate.Name = "labelGxActualFlowRate";
            // 
            // btnGxRunError
            // 
            resources.ApplyResources(this.btnGxRunError, "btnGxRunError");
            this.btnGxRunError.Name = "btnGxRunError";
            this.btnGxRunError.UseVisualStyleBackColor = true;
            this.btnGxRunError.Click += new System.EventHandler(this.btnGxRunError_Click);
            // 
            // btnGxRunState
            // 
            resources.ApplyResources(this.btnGxRunState, "btnGxRunState");
            this.btnGxRunState.Name = "btnGxRunState";
            this.btnGxRunState.UseVisualStyleBackColor = true;
            // 
            // labelGxRunError
            // 
            resources.ApplyResources(this.labelGxRunError, "labelGxRunError");
            this.labelGxRunError.Name = "labelGxRunError";
            // 
            // labelGxRunState
            // 
            resources.ApplyResources(this.labelGxRunState, "labelGxRunState");
            this.labelGxRunState.Name = "labelGxRunState";
            // 
            // btnGxReadRunInfo
            // 
            resources.ApplyResources(this.btnGxReadRunInfo, "btnGxReadRunInfo");
            this.btnGxReadRunInfo.Name = "btnGxReadRunInfo";
            this.btnGxReadRunInfo.UseVisualStyleBackColor = true;
            this.btnGxReadRunInfo.Click += new System.EventHandler(this.btnGxReadRunInfo_Click);
            // 
            // btnGxSetRunParam
            // 
            resources.ApplyResources(this.btnGxSetRunParam, "btnGxSetRunParam");
            this.btnGxSetRunParam.Name = "btnGxSetRunParam";
            this.btnGxSetRunParam.UseVisualStyleBackColor = true;
            this.btnGxSetRunParam.Click += new System.EventHandler(this.btnGxDownloadRunParam_Click);
            // 
            // labelActualDateTime
            // 
            resources.ApplyResources(this.labelActualDateTime, "labelActualDateTime");
            this.labelActualDateTime.Name = "labelActualDateTime";
            // 
            // timerTick
            // 
            this.timerTick.Interval = 1000;
            this.timerTick.Tick += new System.EventHandler(this.timerTick_Tick);
            // 
            // timerSysTestTrigger
            // 
            this.timerSysTestTrigger.Tick += new System.EventHandler(this.timerSysTestTrigger_Tick);
            // 
            // timerScheduledRun
            // 
            this.timerScheduledRun.Tick += new System.EventHandler(this.timerSchedule_Tick);
            // 
            // timerRunPeriodTask
            // 
            this.timerRunPeriodTask.Interval = 500;
            this.timerRunPeriodTask.Tick += new System.EventHandler(this.timerRunPeriodTask_Tick);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Controls.Add(this.labelActualDateTime);
            this.Controls.Add(this.tabFunctions);
            this.Controls.Add(this.groupDevice);
            this.Controls.Add(this.pictureLogo);
            this.Controls.Add(this.toolStripShortcut);
            this.Controls.Add(this.groupCommSettings);
            this.Controls.Add(this.Copyright);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.groupBoxRunLog);
            this.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.groupBoxRunLog.ResumeLayout(false);
            this.groupBoxRunLog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).EndInit();
            this.groupCommSettings.ResumeLayout(false);
            this.groupCommSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GreenLight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RedLight)).EndInit();
            this.toolStripShortcut.ResumeLayout(false);
            this.toolStripShortcut.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.groupDevice.ResumeLayout(false);
            this.groupDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDeviceAddress)).EndInit();
            this.tabFunctions.ResumeLayout(false);
            this.tabFirmwareUpdate.ResumeLayout(false);
            this.tabFirmwareUpdate.PerformLayout();
            this.tabDeviceConfig.ResumeLayout(false);
            this.groupDeviceConfigRead.ResumeLayout(false);
            this.groupDeviceConfigRead.PerformLayout();
            this.groupDeviceConfigSet.ResumeLayout(false);
            this.groupDeviceConfigSet.PerformLayout();
            this.tabTx00BoardTest.ResumeLayout(false);
            this.groupBoxBoardTest.ResumeLayout(false);
            this.groupBoxBoardTest.PerformLayout();
            this.tabTx00SystemTest.ResumeLayout(false);
            this.groupBoxSystemTestRead.ResumeLayout(false);
            this.groupBoxSystemTestRead.PerformLayout();
            this.groupBoxSystemTestSet.ResumeLayout(false);
            this.groupBoxSystemTestSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSystemTestRunSpeedSet)).EndInit();
            this.tabTx00SystemConfig.ResumeLayout(false);
            this.groupBoxTx00SystemConfigRead.ResumeLayout(false);
            this.groupBoxTx00SystemConfigRead.PerformLayout();
            this.groupBoxTx00Configuration.ResumeLayout(false);
            this.groupBoxTx00Configuration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00Ext10KHzInputUpperLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00Ext20mAInputUpperLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00Ext10VInputUpperLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00Ext10KHzInputLowerLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00Ext5VInputUpperLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00Ext20mAInputLowerLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00WorkingCurrentPct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00Ext10VInputLowerLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00AccelRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00Ext5VInputLowerLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00DecelRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00MaxSpeedUpperLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00MaxSpeedLowerLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00StartSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTx00EndSpeed)).EndInit();
            this.tabLSP1xBoardTest.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabLSP1xSystemTest.ResumeLayout(false);
            this.tabLSP1xSystemTest.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupSystemTestHeader.ResumeLayout(false);
            this.groupSystemTestHeader.PerformLayout();
            this.groupSystemTestItem4.ResumeLayout(false);
            this.groupSystemTestItem4.PerformLayout();
            this.groupSystemTestItem3.ResumeLayout(false);
            this.groupSystemTestItem3.PerformLayout();
            this.groupSystemTestItem2.ResumeLayout(false);
            this.groupSystemTestItem2.PerformLayout();
            this.groupSystemTestItem1.ResumeLayout(false);
            this.groupSystemTestItem1.PerformLayout();
            this.groupBoxSystemTestCondition.ResumeLayout(false);
            this.groupBoxSystemTestCondition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHumidity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTemperature)).EndInit();
            this.tabGxSystemTest.ResumeLayout(false);
            this.tabGxSystemTest.PerformLayout();
            this.groupGxLcdProgramUpdate.ResumeLayout(false);
            this.groupGxLcdProgramUpdate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGDSysTestHelp)).EndInit();
            this.groupBoxGDSystemTest.ResumeLayout(false);
            this.groupBoxGDSystemTest.PerformLayout();
            this.groupBoxGDTestCondition.ResumeLayout(false);
            this.groupBoxGDTestCondition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGDSystemTestHumidity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGDSystemTestTemperature)).EndInit();
            this.tabGDSystemLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGDSysLogHelp)).EndInit();
            this.groupBoxGxLogExport.ResumeLayout(false);
            this.groupBoxGxLogRead.ResumeLayout(false);
            this.groupBoxGxLogFilter.ResumeLayout(false);
            this.groupBoxGxLogFilter.PerformLayout();
            this.tabGxRunControl.ResumeLayout(false);
            this.groupBoxGxSeriesSetFullSpeed.ResumeLayout(false);
            this.groupBoxGxScheduleRun.ResumeLayout(false);
            this.groupBoxGxScheduleRun.PerformLayout();
            this.groupBoxGxScheduleRunInfo.ResumeLayout(false);
            this.groupBoxGxScheduleRunInfo.PerformLayout();
            this.groupBoxGxSeriesOnTheFlyVelocity.ResumeLayout(false);
            this.groupBoxGxSeriesOnTheFlyVelocity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOnTheFlyFlowRateValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOnTheFlyRunSpeedValue)).EndInit();
            this.groupBoxGxSeriesRunControl.ResumeLayout(false);
            this.groupBoxGxSeriesSetDirection.ResumeLayout(false);
            this.tabControlGxSeriesRunMode.ResumeLayout(false);
            this.tabGxContinuousMode.ResumeLayout(false);
            this.tabGxContinuousMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numContModeAntidripAngleValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numContModeRunSpeedValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numContModeFlowRateValue)).EndInit();
            this.tabGxTimedMode.ResumeLayout(false);
            this.tabGxTimedMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimedModeAntidripAngleValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimedModeRunCycles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimedModeIntervalTimeValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimedModeRunTimeValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimedModeRunSpeedValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimedModeFlowRateValue)).EndInit();
            this.tabGxQuantativeMode.ResumeLayout(false);
            this.tabGxQuantativeMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantModeAntidripPreDelayValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantModeSchemeNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantModeAntidripAngleValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantModeRunCycles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantModeIntervalTimeValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantModeRunTimeValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantModeFluidDensityValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantModeTargetVolumeValue)).EndInit();
            this.groupBoxGxRunInfo.ResumeLayout(false);
            this.groupBoxGxRunInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
