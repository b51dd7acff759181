namespace TorsaZa
{
    public partial class MainForm
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            resources.ApplyResources(this.btnAutoTestStart, "btnAutoTestStart");
            this.btnAutoTestStart.Name = "btnAutoTestStart";
            this.btnAutoTestStart.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.btnLSP1xBeeperTestInfo, "btnLSP1xBeeperTestInfo");
            this.btnLSP1xBeeperTestInfo.Name = "btnLSP1xBeeperTestInfo";
            this.btnLSP1xBeeperTestInfo.UseVisualStyleBackColor = true;
            this.btnLSP1xBeeperTestInfo.Click += new System.EventHandler(this.btnLSP1xBeeperTestInfo_Click);

            // groupSystemTestItem3
            this.groupSystemTestItem3.Controls.Add(this.cbBeeperTestResult);
            this.groupSystemTestItem3.Controls.Add(this.labelBeeperTest);
            this.groupSystemTestItem3.Controls.Add(this.btnBeeperTestStart);
            resources.ApplyResources(this.groupSystemTestItem3, "groupSystemTestItem3");
            this.groupSystemTestItem3.Name = "groupSystemTestItem3";
            this.groupSystemTestItem3.TabStop = false;

            // cbBeeperTestResult
            this.cbBeeperTestResult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbBeeperTestResult, "cbBeeperTestResult");
            this.cbBeeperTestResult.FormattingEnabled = true;
            this.cbBeeperTestResult.Name = "cbBeeperTestResult";
            this.cbBeeperTestResult.SelectedIndexChanged += new System.EventHandler(this.cbBeeperTestResult_SelectedIndexChanged);

            // labelBeeperTest
            resources.ApplyResources(this.labelBeeperTest, "labelBeeperTest");
            this.labelBeeperTest.Name = "labelBeeperTest";

            // btnBeeperTestStart
            resources.ApplyResources(this.btnBeeperTestStart, "btnBeeperTestStart");
            this.btnBeeperTestStart.Name = "btnBeeperTestStart";
            this.btnBeeperTestStart.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.btnLSP1xLedTestInfo, "btnLSP1xLedTestInfo");
            this.btnLSP1xLedTestInfo.Name = "btnLSP1xLedTestInfo";
            this.btnLSP1xLedTestInfo.UseVisualStyleBackColor = true;
            this.btnLSP1xLedTestInfo.Click += new System.EventHandler(this.btnLSP1xLedTestInfo_Click);

            // groupSystemTestItem2
            this.groupSystemTestItem2.Controls.Add(this.cbLedTestResult);
            this.groupSystemTestItem2.Controls.Add(this.labelLedTest);
            this.groupSystemTestItem2.Controls.Add(this.btnLedTestStart);
            resources.ApplyResources(this.groupSystemTestItem2, "groupSystemTestItem2");
            this.groupSystemTestItem2.Name = "groupSystemTestItem2";
            this.groupSystemTestItem2.TabStop = false;

            // cbLedTestResult
            this.cbLedTestResult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbLedTestResult, "cbLedTestResult");
            this.cbLedTestResult.FormattingEnabled = true;
            this.cbLedTestResult.Name = "cbLedTestResult";
            this.cbLedTestResult.SelectedIndexChanged += new System.EventHandler(this.cbLedTestResult_SelectedIndexChanged);

            // labelLedTest
            resources.ApplyResources(this.labelLedTest, "labelLedTest");
            this.labelLedTest.Name = "labelLedTest";

            // btnLedTestStart
            resources.ApplyResources(this.btnLedTestStart, "btnLedTestStart");
            this.btnLedTestStart.Name = "btnLedTestStart";
            this.btnLedTestStart.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.btnLSP1xKeyClickTestInfo, "btnLSP1xKeyClickTestInfo");
            this.btnLSP1xKeyClickTestInfo.Name = "btnLSP1xKeyClickTestInfo";
            this.btnLSP1xKeyClickTestInfo.UseVisualStyleBackColor = true;
            this.btnLSP1xKeyClickTestInfo.Click += new System.EventHandler(this.btnLSP1xKeyClickTestInfo_Click);

            // groupSystemTestItem1
            this.groupSystemTestItem1.Controls.Add(this.cbKeyClickTestResult);
            this.groupSystemTestItem1.Controls.Add(this.labelKeyClickTest);
            resources.ApplyResources(this.groupSystemTestItem1, "groupSystemTestItem1");
            this.groupSystemTestItem1.Name = "groupSystemTestItem1";
            this.groupSystemTestItem1.TabStop = false;

            // cbKeyClickTestResult
            this.cbKeyClickTestResult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbKeyClickTestResult, "cbKeyClickTestResult");
            this.cbKeyClickTestResult.FormattingEnabled = true;
            this.cbKeyClickTestResult.Name = "cbKeyClickTestResult";
            this.cbKeyClickTestResult.SelectedIndexChanged += new System.EventHandler(this.cbKeyClickTestResult_SelectedIndexChanged);

            // labelKeyClickTest
            resources.ApplyResources(this.labelKeyClickTest, "labelKeyClickTest");
            this.labelKeyClickTest.Name = "labelKeyClickTest";

            // groupBoxSystemTestCondition
            this.groupBoxSystemTestCondition.Controls.Add(this.numHumidity);
            this.groupBoxSystemTestCondition.Controls.Add(this.numTemperature);
            this.groupBoxSystemTestCondition.Controls.Add(this.txtSystemTestSerialNum);
            this.groupBoxSystemTestCondition.Controls.Add(this.txtOperatorName);
            this.groupBoxSystemTestCondition.Controls.Add(this.labelSerialNumber);
            this.groupBoxSystemTestCondition.Controls.Add(this.labelOperator);
            this.groupBoxSystemTestCondition.Controls.Add(this.txtSystemTestModelNum);
            this.groupBoxSystemTestCondition.Controls.Add(this.labelModelNumber);
            this.groupBoxSystemTestCondition.Controls.Add(this.labelTemperatureUnit);
            this.groupBoxSystemTestCondition.Controls.Add(this.labelTemperature);
            this.groupBoxSystemTestCondition.Controls.Add(this.labelHumidity);
            this.groupBoxSystemTestCondition.Controls.Add(this.labelHumidityUnit);
            resources.ApplyResources(this.groupBoxSystemTestCondition, "groupBoxSystemTestCondition");
            this.groupBoxSystemTestCondition.Name = "groupBoxSystemTestCondition";
            this.groupBoxSystemTestCondition.TabStop = false;

            // numHumidity
            resources.ApplyResources(this.numHumidity, "numHumidity");
            this.numHumidity.Name = "numHumidity";
            this.numHumidity.Value = new decimal(new int[] { 50, 0, 0, 0 });

            // numTemperature
            this.numTemperature.DecimalPlaces = 1;
            resources.ApplyResources(this.numTemperature, "numTemperature");
            this.numTemperature.Name = "numTemperature";
            this.numTemperature.Value = new decimal(new int[] { DEVICE_CONFIG_MIN_FIELDS, 0, 0, 0 });

            // txtSystemTestSerialNum
            resources.ApplyResources(this.txtSystemTestSerialNum, "txtSystemTestSerialNum");
            this.txtSystemTestSerialNum.Name = "txtSystemTestSerialNum";

            // txtOperatorName
            resources.ApplyResources(this.txtOperatorName, "txtOperatorName");
            this.txtOperatorName.Name = "txtOperatorName";

            // labelSerialNumber
            resources.ApplyResources(this.labelSerialNumber, "labelSerialNumber");
            this.labelSerialNumber.Name = "labelSerialNumber";

            // labelOperator
            resources.ApplyResources(this.labelOperator, "labelOperator");
            this.labelOperator.Name = "labelOperator";

            // txtSystemTestModelNum
            resources.ApplyResources(this.txtSystemTestModelNum, "txtSystemTestModelNum");
            this.txtSystemTestModelNum.Name = "txtSystemTestModelNum";

            // labelModelNumber
            resources.ApplyResources(this.labelModelNumber, "labelModelNumber");
            this.labelModelNumber.Name = "labelModelNumber";

            // labelTemperatureUnit
            resources.ApplyResources(this.labelTemperatureUnit, "labelTemperatureUnit");
            this.labelTemperatureUnit.Name = "labelTemperatureUnit";

            // labelTemperature
            resources.ApplyResources(this.labelTemperature, "labelTemperature");
            this.labelTemperature.Name = "labelTemperature";

            // labelHumidity
            resources.ApplyResources(this.labelHumidity, "labelHumidity");
            this.labelHumidity.Name = "labelHumidity";

            // labelHumidityUnit
            resources.ApplyResources(this.labelHumidityUnit, "labelHumidityUnit");
            this.labelHumidityUnit.Name = "labelHumidityUnit";

            // txtLSP1xSystemTestPrompt
            this.txtLSP1xSystemTestPrompt.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txtLSP1xSystemTestPrompt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtLSP1xSystemTestPrompt, "txtLSP1xSystemTestPrompt");
            this.txtLSP1xSystemTestPrompt.Name = "txtLSP1xSystemTestPrompt";

            // btnLSP1xSystemTestStart
            resources.ApplyResources(this.btnLSP1xSystemTestStart, "btnLSP1xSystemTestStart");
            this.btnLSP1xSystemTestStart.Name = "btnLSP1xSystemTestStart";
            this.btnLSP1xSystemTestStart.UseVisualStyleBackColor = true;
            this.btnLSP1xSystemTestStart.Click += new System.EventHandler(this.btnLSP1xSystemTestStart_Click);

            // btnLSP1xSystemTestStop
            resources.ApplyResources(this.btnLSP1xSystemTestStop, "btnLSP1xSystemTestStop");
            this.btnLSP1xSystemTestStop.Name = "btnLSP1xSystemTestStop";
            this.btnLSP1xSystemTestStop.UseVisualStyleBackColor = true;
            this.btnLSP1xSystemTestStop.Click += new System.EventHandler(this.btnLSP1xSystemTestStop_Click);

            // btnLSP1xPrintReport
            resources.ApplyResources(this.btnLSP1xPrintReport, "btnLSP1xPrintReport");
            this.btnLSP1xPrintReport.Name = "btnLSP1xPrintReport";
            this.btnLSP1xPrintReport.UseVisualStyleBackColor = true;
            this.btnLSP1xPrintReport.Click += new System.EventHandler(this.btnLSP1xPrintReport_Click);

            // btnLSP1xSaveReport
            resources.ApplyResources(this.btnLSP1xSaveReport, "btnLSP1xSaveReport");
            this.btnLSP1xSaveReport.Name = "btnLSP1xSaveReport";
            this.btnLSP1xSaveReport.UseVisualStyleBackColor = true;
            this.btnLSP1xSaveReport.Click += new System.EventHandler(this.btnLSP1xSaveReport_Click);

            // tabGxSystemTest
            this.tabGxSystemTest.Controls.Add(this.groupGxLcdProgramUpdate);
            this.tabGxSystemTest.Controls.Add(this.pictureBoxGDSysTestHelp);
            this.tabGxSystemTest.Controls.Add(this.labelGxWorkingInstruction);
            this.tabGxSystemTest.Controls.Add(this.labelGDTestItemAndResult);
            this.tabGxSystemTest.Controls.Add(this.groupBoxGDSystemTest);
            this.tabGxSystemTest.Controls.Add(this.btnGDSystemPrintReport);
            this.tabGxSystemTest.Controls.Add(this.groupBoxGDTestCondition);
            this.tabGxSystemTest.Controls.Add(this.txtGDSystemTestPrompt);
            this.tabGxSystemTest.Controls.Add(this.btnGDSystemSaveReport);
            this.tabGxSystemTest.Controls.Add(this.btnGDSystemStartTest);
            this.tabGxSystemTest.Controls.Add(this.btnGDSystemStopTest);
            resources.ApplyResources(this.tabGxSystemTest, "tabGxSystemTest");
            this.tabGxSystemTest.Name = "tabGxSystemTest";
            this.tabGxSystemTest.UseVisualStyleBackColor = true;

            // groupGxLcdProgramUpdate
            this.groupGxLcdProgramUpdate.Controls.Add(this.checkBoxGxLcdProgramUpdate);
            this.groupGxLcdProgramUpdate.Controls.Add(this.textGxLcdProgramUpdatePrompt);
            resources.ApplyResources(this.groupGxLcdProgramUpdate, "groupGxLcdProgramUpdate");
            this.groupGxLcdProgramUpdate.Name = "groupGxLcdProgramUpdate";
            this.groupGxLcdProgramUpdate.TabStop = false;

            // checkBoxGxLcdProgramUpdate
            resources.ApplyResources(this.checkBoxGxLcdProgramUpdate, "checkBoxGxLcdProgramUpdate");
            this.checkBoxGxLcdProgramUpdate.Name = "checkBoxGxLcdProgramUpdate";
            this.checkBoxGxLcdProgramUpdate.UseVisualStyleBackColor = true;
            this.checkBoxGxLcdProgramUpdate.CheckedChanged += new System.EventHandler(this.checkBoxGxLcdProgramUpdate_CheckedChanged);

            // textGxLcdProgramUpdatePrompt
            this.textGxLcdProgramUpdatePrompt.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textGxLcdProgramUpdatePrompt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textGxLcdProgramUpdatePrompt, "textGxLcdProgramUpdatePrompt");
            this.textGxLcdProgramUpdatePrompt.Name = "textGxLcdProgramUpdatePrompt";

            // pictureBoxGDSysTestHelp
            resources.ApplyResources(this.pictureBoxGDSysTestHelp, "pictureBoxGDSysTestHelp");
            this.pictureBoxGDSysTestHelp.Name = "pictureBoxGDSysTestHelp";
            this.pictureBoxGDSysTestHelp.TabStop = false;
            this.pictureBoxGDSysTestHelp.Click += new System.EventHandler(this.pictureBoxGDSysTestHelp_Click);

            // labelGxWorkingInstruction
            resources.ApplyResources(this.labelGxWorkingInstruction, "labelGxWorkingInstruction");
            this.labelGxWorkingInstruction.Name = "labelGxWorkingInstruction";

            // labelGDTestItemAndResult
            resources.ApplyResources(this.labelGDTestItemAndResult, "labelGDTestItemAndResult");
            this.labelGDTestItemAndResult.Name = "labelGDTestItemAndResult";

            // groupBoxGDSystemTest
            this.groupBoxGDSystemTest.Controls.Add(this.btnGxKeypadTestFailed);
            this.groupBoxGDSystemTest.Controls.Add(this.btnGxKeypadTestPassed);
            this.groupBoxGDSystemTest.Controls.Add(this.btnGxTouchPanelTestFailed);
            this.groupBoxGDSystemTest.Controls.Add(this.labelGDSysTestTouchPanel);
            this.groupBoxGDSystemTest.Controls.Add(this.btnGxTouchPanelTestPassed);
            this.groupBoxGDSystemTest.Controls.Add(this.labelGDSysTestKeypad);
            this.groupBoxGDSystemTest.Controls.Add(this.btnGxVoiceRecognitionFailed);
            this.groupBoxGDSystemTest.Controls.Add(this.btnGxVoiceRecognitionPassed);
            this.groupBoxGDSystemTest.Controls.Add(this.btnGxMotorMoveTestFailed);
            this.groupBoxGDSystemTest.Controls.Add(this.btnGxMotorMoveTestPassed);
            this.groupBoxGDSystemTest.Controls.Add(this.labelGDVoiceRecognitionTest);
            this.groupBoxGDSystemTest.Controls.Add(this.btnGxBeeperTestFailed);
            this.groupBoxGDSystemTest.Controls.Add(this.labelGDSysTestBeeper);
            this.groupBoxGDSystemTest.Controls.Add(this.btnGxBeeperTestPassed);
            this.groupBoxGDSystemTest.Controls.Add(this.cbGDSysTestAutoTestResult);
            this.groupBoxGDSystemTest.Controls.Add(this.labelGDSysTestAutoTest);
            this.groupBoxGDSystemTest.Controls.Add(this.labelGDSysTestMotorMove);
            resources.ApplyResources(this.groupBoxGDSystemTest, "groupBoxGDSystemTest");
            this.groupBoxGDSystemTest.Name = "groupBoxGDSystemTest";
            this.groupBoxGDSystemTest.TabStop = false;

            // btnGxKeypadTestFailed
            resources.ApplyResources(this.btnGxKeypadTestFailed, "btnGxKeypadTestFailed");
            this.btnGxKeypadTestFailed.Name = "btnGxKeypadTestFailed";
            this.btnGxKeypadTestFailed.UseVisualStyleBackColor = true;
            this.btnGxKeypadTestFailed.Click += new System.EventHandler(this.btnGxKeypadTestFailed_Click);

            // btnGxKeypadTestPassed
            resources.ApplyResources(this.btnGxKeypadTestPassed, "btnGxKeypadTestPassed");
            this.btnGxKeypadTestPassed.Name = "btnGxKeypadTestPassed";
            this.btnGxKeypadTestPassed.UseVisualStyleBackColor = true;
            this.btnGxKeypadTestPassed.Click += new System.EventHandler(this.btnGxKeypadTestPassed_Click);

            // btnGxTouchPanelTestFailed
            resources.ApplyResources(this.btnGxTouchPanelTestFailed, "btnGxTouchPanelTestFailed");
            this.btnGxTouchPanelTestFailed.Name = "btnGxTouchPanelTestFailed";
            this.btnGxTouchPanelTestFailed.UseVisualStyleBackColor = true;
            this.btnGxTouchPanelTestFailed.Click += new System.EventHandler(this.btnGxTouchPanelTestFailed_Click);

            // labelGDSysTestTouchPanel
            resources.ApplyResources(this.labelGDSysTestTouchPanel, "labelGDSysTestTouchPanel");
            this.labelGDSysTestTouchPanel.Name = "labelGDSysTestTouchPanel";

            // btnGxTouchPanelTestPassed
            resources.ApplyResources(this.btnGxTouchPanelTestPassed, "btnGxTouchPanelTestPassed");
            this.btnGxTouchPanelTestPassed.Name = "btnGxTouchPanelTestPassed";
            this.btnGxTouchPanelTestPassed.UseVisualStyleBackColor = true;
            this.btnGxTouchPanelTestPassed.Click += new System.EventHandler(this.btnGxTouchPanelTestPassed_Click);

            // labelGDSysTestKeypad
            resources.ApplyResources(this.labelGDSysTestKeypad, "labelGDSysTestKeypad");
            this.labelGDSysTestKeypad.Name = "labelGDSysTestKeypad";

            // btnGxVoiceRecognitionFailed
            resources.ApplyResources(this.btnGxVoiceRecognitionFailed, "btnGxVoiceRecognitionFailed");
            this.btnGxVoiceRecognitionFailed.Name = "btnGxVoiceRecognitionFailed";
            this.btnGxVoiceRecognitionFailed.UseVisualStyleBackColor = true;
            this.btnGxVoiceRecognitionFailed.Click += new System.EventHandler(this.btnGxVoiceRecognitionFailed_Click);

            // btnGxVoiceRecognitionPassed
            resources.ApplyResources(this.btnGxVoiceRecognitionPassed, "btnGxVoiceRecognitionPassed");
            this.btnGxVoiceRecognitionPassed.Name = "btnGxVoiceRecognitionPassed";
            this.btnGxVoiceRecognitionPassed.UseVisualStyleBackColor = true;
            this.btnGxVoiceRecognitionPassed.Click += new System.EventHandler(this.btnGxVoiceRecognitionPassed_Click);

            // btnGxMotorMoveTestFailed
            resources.ApplyResources(this.btnGxMotorMoveTestFailed, "btnGxMotorMoveTestFailed");
            this.btnGxMotorMoveTestFailed.Name = "btnGxMotorMoveTestFailed";
            this.btnGxMotorMoveTestFailed.UseVisualStyleBackColor = true;
            this.btnGxMotorMoveTestFailed.Click += new System.EventHandler(this.btnGxMotorMoveTestFailed_Click);

            // btnGxMotorMoveTestPassed
            resources.ApplyResources(this.btnGxMotorMoveTestPassed, "btnGxMotorMoveTestPassed");
            this.btnGxMotorMoveTestPassed.Name = "btnGxMotorMoveTestPassed";
            this.btnGxMotorMoveTestPassed.UseVisualStyleBackColor = true;
            this.btnGxMotorMoveTestPassed.Click += new System.EventHandler(this.btnGxMotorMoveTestPassed_Click);

            // labelGDVoiceRecognitionTest
            resources.ApplyResources(this.labelGDVoiceRecognitionTest, "labelGDVoiceRecognitionTest");
            this.labelGDVoiceRecognitionTest.Name = "labelGDVoiceRecognitionTest";

            // btnGxBeeperTestFailed
            resources.ApplyResources(this.btnGxBeeperTestFailed, "btnGxBeeperTestFailed");
            this.btnGxBeeperTestFailed.Name = "btnGxBeeperTestFailed";
            this.btnGxBeeperTestFailed.UseVisualStyleBackColor = true;
            this.btnGxBeeperTestFailed.Click += new System.EventHandler(this.btnGxMotoRunStateFailed_Click);

            // labelGDSysTestBeeper
            resources.ApplyResources(this.labelGDSysTestBeeper, "labelGDSysTestBeeper");
            this.labelGDSysTestBeeper.Name = "labelGDSysTestBeeper";

            // btnGxBeeperTestPassed
            resources.ApplyResources(this.btnGxBeeperTestPassed, "btnGxBeeperTestPassed");
            this.btnGxBeeperTestPassed.Name = "btnGxBeeperTestPassed";
            this.btnGxBeeperTestPassed.UseVisualStyleBackColor = true;
            this.btnGxBeeperTestPassed.Click += new System.EventHandler(this.btnGxMotoRunStatePassed_Click);

            // cbGDSysTestAutoTestResult
            this.cbGDSysTestAutoTestResult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbGDSysTestAutoTestResult, "cbGDSysTestAutoTestResult");
            this.cbGDSysTestAutoTestResult.FormattingEnabled = true;
            this.cbGDSysTestAutoTestResult.Name = "cbGDSysTestAutoTestResult";

            // labelGDSysTestAutoTest
            resources.ApplyResources(this.labelGDSysTestAutoTest, "labelGDSysTestAutoTest");
            this.labelGDSysTestAutoTest.Name = "labelGDSysTestAutoTest";

            // labelGDSysTestMotorMove
            resources.ApplyResources(this.labelGDSysTestMotorMove, "labelGDSysTestMotorMove");
            this.labelGDSysTestMotorMove.Name = "labelGDSysTestMotorMove";

            // btnGDSystemPrintReport
            resources.ApplyResources(this.btnGDSystemPrintReport, "btnGDSystemPrintReport");
            this.btnGDSystemPrintReport.Name = "btnGDSystemPrintReport";
            this.btnGDSystemPrintReport.UseVisualStyleBackColor = true;
            this.btnGDSystemPrintReport.Click += new System.EventHandler(this.btnGDSystemPrintReport_Click);

            // groupBoxGDTestCondition
            this.groupBoxGDTestCondition.Controls.Add(this.numGDSystemTestHumidity);
            this.groupBoxGDTestCondition.Controls.Add(this.numGDSystemTestTemperature);
            this.groupBoxGDTestCondition.Controls.Add(this.txtGDSysTestSerialNum);
            this.groupBoxGDTestCondition.Controls.Add(this.txtGDSystemTestOperator);
            this.groupBoxGDTestCondition.Controls.Add(this.labelGDSysTestSerialNumber);
            this.groupBoxGDTestCondition.Controls.Add(this.labelGDSysTestOperator);
            this.groupBoxGDTestCondition.Controls.Add(this.txtGDSysTestModelNum);
            this.groupBoxGDTestCondition.Controls.Add(this.labelGDSysTestModel);
            this.groupBoxGDTestCondition.Controls.Add(this.label35);
            this.groupBoxGDTestCondition.Controls.Add(this.labelGDSysTestTemperature);
            this.groupBoxGDTestCondition.Controls.Add(this.labelGDSysTestHumidity);
            this.groupBoxGDTestCondition.Controls.Add(this.label38);
            resources.ApplyResources(this.groupBoxGDTestCondition, "groupBoxGDTestCondition");
            this.groupBoxGDTestCondition.Name = "groupBoxGDTestCondition";
            this.groupBoxGDTestCondition.TabStop = false;

            // numGDSystemTestHumidity
            resources.ApplyResources(this.numGDSystemTestHumidity, "numGDSystemTestHumidity");
            this.numGDSystemTestHumidity.Name = "numGDSystemTestHumidity";
            this.numGDSystemTestHumidity.Value = new decimal(new int[] { 50, 0, 0, 0 });

            // numGDSystemTestTemperature
            this.numGDSystemTestTemperature.DecimalPlaces = 1;
            resources.ApplyResources(this.numGDSystemTestTemperature, "numGDSystemTestTemperature");
            this.numGDSystemTestTemperature.Name = "numGDSystemTestTemperature";
            this.numGDSystemTestTemperature.Value = new decimal(new int[] { DEVICE_CONFIG_MIN_FIELDS, 0, 0, 0 });

            // txtGDSysTestSerialNum
            resources.ApplyResources(this.txtGDSysTestSerialNum, "txtGDSysTestSerialNum");
            this.txtGDSysTestSerialNum.Name = "txtGDSysTestSerialNum";

            // txtGDSystemTestOperator
            resources.ApplyResources(this.txtGDSystemTestOperator, "txtGDSystemTestOperator");
            this.txtGDSystemTestOperator.Name = "txtGDSystemTestOperator";

            // labelGDSysTestSerialNumber
            resources.ApplyResources(this.labelGDSysTestSerialNumber, "labelGDSysTestSerialNumber");
            this.labelGDSysTestSerialNumber.Name = "labelGDSysTestSerialNumber";

            // labelGDSysTestOperator
            resources.ApplyResources(this.labelGDSysTestOperator, "labelGDSysTestOperator");
            this.labelGDSysTestOperator.Name = "labelGDSysTestOperator";

            // txtGDSysTestModelNum
            resources.ApplyResources(this.txtGDSysTestModelNum, "txtGDSysTestModelNum");
            this.txtGDSysTestModelNum.Name = "txtGDSysTestModelNum";

            // labelGDSysTestModel
            resources.ApplyResources(this.labelGDSysTestModel, "labelGDSysTestModel");
            this.labelGDSysTestModel.Name = "labelGDSysTestModel";

            // label35
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";

            // labelGDSysTestTemperature
            resources.ApplyResources(this.labelGDSysTestTemperature, "labelGDSysTestTemperature");
            this.labelGDSysTestTemperature.Name = "labelGDSysTestTemperature";

            // labelGDSysTestHumidity
            resources.ApplyResources(this.labelGDSysTestHumidity, "labelGDSysTestHumidity");
            this.labelGDSysTestHumidity.Name = "labelGDSysTestHumidity";

            // label38
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";

            // txtGDSystemTestPrompt
            this.txtGDSystemTestPrompt.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txtGDSystemTestPrompt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtGDSystemTestPrompt, "txtGDSystemTestPrompt");
            this.txtGDSystemTestPrompt.Name = "txtGDSystemTestPrompt";

            // btnGDSystemSaveReport
            resources.ApplyResources(this.btnGDSystemSaveReport, "btnGDSystemSaveReport");
            this.btnGDSystemSaveReport.Name = "btnGDSystemSaveReport";
            this.btnGDSystemSaveReport.UseVisualStyleBackColor = true;
            this.btnGDSystemSaveReport.Click += new System.EventHandler(this.btnGDSystemSaveReport_Click);

            // btnGDSystemStartTest
            resources.ApplyResources(this.btnGDSystemStartTest, "btnGDSystemStartTest");
            this.btnGDSystemStartTest.Name = "btnGDSystemStartTest";
            this.btnGDSystemStartTest.UseVisualStyleBackColor = true;
            this.btnGDSystemStartTest.Click += new System.EventHandler(this.btnGDSystemStartTest_Click);

            // btnGDSystemStopTest
            resources.ApplyResources(this.btnGDSystemStopTest, "btnGDSystemStopTest");
            this.btnGDSystemStopTest.Name = "btnGDSystemStopTest";
            this.btnGDSystemStopTest.UseVisualStyleBackColor = true;
            this.btnGDSystemStopTest.Click += new System.EventHandler(this.btnGDSystemStopTest_Click);

            // tabGDSystemLog
            this.tabGDSystemLog.Controls.Add(this.pictureBoxGDSysLogHelp);
            this.tabGDSystemLog.Controls.Add(this.groupBoxGxLogExport);
            this.tabGDSystemLog.Controls.Add(this.groupBoxGxLogRead);
            this.tabGDSystemLog.Controls.Add(this.groupBoxGxLogFilter);
            this.tabGDSystemLog.Controls.Add(this.progressBar);
            this.tabGDSystemLog.Controls.Add(this.systemLogListView);
            resources.ApplyResources(this.tabGDSystemLog, "tabGDSystemLog");
            this.tabGDSystemLog.Name = "tabGDSystemLog";
            this.tabGDSystemLog.UseVisualStyleBackColor = true;

            // pictureBoxGDSysLogHelp
            resources.ApplyResources(this.pictureBoxGDSysLogHelp, "pictureBoxGDSysLogHelp");
            this.pictureBoxGDSysLogHelp.Name = "pictureBoxGDSysLogHelp";
            this.pictureBoxGDSysLogHelp.TabStop = false;
            this.pictureBoxGDSysLogHelp.Click += new System.EventHandler(this.pictureBoxGDSysLogHelp_Click);

            // groupBoxGxLogExport
            this.groupBoxGxLogExport.Controls.Add(this.btnExportPdfSystmeLog);
            this.groupBoxGxLogExport.Controls.Add(this.btnExportCsvSystmeLog);
            resources.ApplyResources(this.groupBoxGxLogExport, "groupBoxGxLogExport");
            this.groupBoxGxLogExport.Name = "groupBoxGxLogExport";
            this.groupBoxGxLogExport.TabStop = false;

            // btnExportPdfSystmeLog
            resources.ApplyResources(this.btnExportPdfSystmeLog, "btnExportPdfSystmeLog");
            this.btnExportPdfSystmeLog.Name = "btnExportPdfSystmeLog";
            this.btnExportPdfSystmeLog.UseVisualStyleBackColor = true;
            this.btnExportPdfSystmeLog.Click += new System.EventHandler(this.btnExportPdfSystemLog_Click);

            // btnExportCsvSystmeLog
            resources.ApplyResources(this.btnExportCsvSystmeLog, "btnExportCsvSystmeLog");
            this.btnExportCsvSystmeLog.Name = "btnExportCsvSystmeLog";
            this.btnExportCsvSystmeLog.UseVisualStyleBackColor = true;
            this.btnExportCsvSystmeLog.Click += new System.EventHandler(this.btnExportCsvSystmeLog_Click);

            // groupBoxGxLogRead
            this.groupBoxGxLogRead.Controls.Add(this.btnCancelSysLogRead);
            this.groupBoxGxLogRead.Controls.Add(this.btnReadSystemLog);
            resources.ApplyResources(this.groupBoxGxLogRead, "groupBoxGxLogRead");
            this.groupBoxGxLogRead.Name = "groupBoxGxLogRead";
            this.groupBoxGxLogRead.TabStop = false;

            // btnCancelSysLogRead
            resources.ApplyResources(this.btnCancelSysLogRead, "btnCancelSysLogRead");
            this.btnCancelSysLogRead.Name = "btnCancelSysLogRead";
            this.btnCancelSysLogRead.UseVisualStyleBackColor = true;
            this.btnCancelSysLogRead.Click += new System.EventHandler(this.btnCancelSysLogRead_Click);

            // btnReadSystemLog
            resources.ApplyResources(this.btnReadSystemLog, "btnReadSystemLog");
            this.btnReadSystemLog.Name = "btnReadSystemLog";
            this.btnReadSystemLog.UseVisualStyleBackColor = true;
            this.btnReadSystemLog.Click += new System.EventHandler(this.btnReadSystemLog_Click);

            // groupBoxGxLogFilter
            this.groupBoxGxLogFilter.Controls.Add(this.dtPickStartDate);
            this.groupBoxGxLogFilter.Controls.Add(this.btnResetSystemLog);
            this.groupBoxGxLogFilter.Controls.Add(this.dtPickEndDate);
            this.groupBoxGxLogFilter.Controls.Add(this.btnSearchSystemLog);
            this.groupBoxGxLogFilter.Controls.Add(this.labelDateTimeTo);
            resources.ApplyResources(this.groupBoxGxLogFilter, "groupBoxGxLogFilter");
            this.groupBoxGxLogFilter.Name = "groupBoxGxLogFilter";
            this.groupBoxGxLogFilter.TabStop = false;

            // dtPickStartDate
            resources.ApplyResources(this.dtPickStartDate, "dtPickStartDate");
            this.dtPickStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtPickStartDate.Name = "dtPickStartDate";
            this.dtPickStartDate.Value = new System.DateTime(2025, 8, 14, 0, 0, 0, 0);
            this.dtPickStartDate.ValueChanged += new System.EventHandler(this.dtPickStartDate_ValueChanged);

            // btnResetSystemLog
            resources.ApplyResources(this.btnResetSystemLog, "btnResetSystemLog");
            this.btnResetSystemLog.Name = "btnResetSystemLog";
            this.btnResetSystemLog.UseVisualStyleBackColor = true;
            this.btnResetSystemLog.Click += new System.EventHandler(this.btnResetSystemLog_Click);

            // dtPickEndDate
            resources.ApplyResources(this.dtPickEndDate, "dtPickEndDate");
            this.dtPickEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtPickEndDate.Name = "dtPickEndDate";
            this.dtPickEndDate.Value = new System.DateTime(2025, 8, 14, 23, 59, 59, 0);
            this.dtPickEndDate.ValueChanged += new System.EventHandler(this.dtPickEndDate_ValueChanged);

            // btnSearchSystemLog
            resources.ApplyResources(this.btnSearchSystemLog, "btnSearchSystemLog");
            this.btnSearchSystemLog.Name = "btnSearchSystemLog";
            this.btnSearchSystemLog.UseVisualStyleBackColor = true;
            this.btnSearchSystemLog.Click += new System.EventHandler(this.btnSearchLog_Click);

            // labelDateTimeTo
            resources.ApplyResources(this.labelDateTimeTo, "labelDateTimeTo");
            this.labelDateTimeTo.Name = "labelDateTimeTo";

            // progressBar
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";

            // systemLogListView
            this.systemLogListView.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.systemLogListView, "systemLogListView");
            this.systemLogListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.systemLogListView.MultiSelect = false;
            this.systemLogListView.Name = "systemLogListView";
            this.systemLogListView.UseCompatibleStateImageBehavior = false;

            // tabGxRunControl
            this.tabGxRunControl.Controls.Add(this.groupBoxGxSeriesSetFullSpeed);
            this.tabGxRunControl.Controls.Add(this.groupBoxGxScheduleRun);
            this.tabGxRunControl.Controls.Add(this.groupBoxGxSeriesOnTheFlyVelocity);
            this.tabGxRunControl.Controls.Add(this.groupBoxGxSeriesRunControl);
            this.tabGxRunControl.Controls.Add(this.groupBoxGxSeriesSetDirection);
            this.tabGxRunControl.Controls.Add(this.tabControlGxSeriesRunMode);
            this.tabGxRunControl.Controls.Add(this.groupBoxGxRunInfo);
            this.tabGxRunControl.Controls.Add(this.btnGxReadRunInfo);
            this.tabGxRunControl.Controls.Add(this.btnGxSetRunParam);
            resources.ApplyResources(this.tabGxRunControl, "tabGxRunControl");
            this.tabGxRunControl.Name = "tabGxRunControl";
            this.tabGxRunControl.UseVisualStyleBackColor = true;

            // groupBoxGxSeriesSetFullSpeed
            this.groupBoxGxSeriesSetFullSpeed.Controls.Add(this.btnGxSetFullSpeedRun);
            this.groupBoxGxSeriesSetFullSpeed.Controls.Add(this.btnGxCancelFullSpeedRun);
            resources.ApplyResources(this.groupBoxGxSeriesSetFullSpeed, "groupBoxGxSeriesSetFullSpeed");
            this.groupBoxGxSeriesSetFullSpeed.Name = "groupBoxGxSeriesSetFullSpeed";
            this.groupBoxGxSeriesSetFullSpeed.TabStop = false;

            // btnGxSetFullSpeedRun
            resources.ApplyResources(this.btnGxSetFullSpeedRun, "btnGxSetFullSpeedRun");
            this.btnGxSetFullSpeedRun.Name = "btnGxSetFullSpeedRun";
            this.btnGxSetFullSpeedRun.UseVisualStyleBackColor = true;
            this.btnGxSetFullSpeedRun.Click += new System.EventHandler(this.btnGxSetFullSpeedRun_Click);

            // btnGxCancelFullSpeedRun
            resources.ApplyResources(this.btnGxCancelFullSpeedRun, "btnGxCancelFullSpeedRun");
            this.btnGxCancelFullSpeedRun.Name = "btnGxCancelFullSpeedRun";
            this.btnGxCancelFullSpeedRun.UseVisualStyleBackColor = true;
            this.btnGxCancelFullSpeedRun.Click += new System.EventHandler(this.btnGxCancelFullSpeedRun_Click);

            // groupBoxGxScheduleRun
            this.groupBoxGxScheduleRun.Controls.Add(this.groupBoxGxScheduleRunInfo);
            this.groupBoxGxScheduleRun.Controls.Add(this.btnGxCancelScheduleRun);
            this.groupBoxGxScheduleRun.Controls.Add(this.btnGxStartScheduleRun);
            this.groupBoxGxScheduleRun.Controls.Add(this.btnGxClearScheduleStopTime);
            this.groupBoxGxScheduleRun.Controls.Add(this.btnGxSetScheduleStopTime);
            this.groupBoxGxScheduleRun.Controls.Add(this.btnGxClearScheduleStartTime);
            this.groupBoxGxScheduleRun.Controls.Add(this.btnGxSetScheduleStartTime);
            this.groupBoxGxScheduleRun.Controls.Add(this.labelGxScheduleStopTime);
            this.groupBoxGxScheduleRun.Controls.Add(this.labelGxScheduleStartTime);
            this.groupBoxGxScheduleRun.Controls.Add(this.dateTimeGxSeriesScheduleStartTime);
            this.groupBoxGxScheduleRun.Controls.Add(this.dateTimeGxSeriesScheduleStopTime);
            resources.ApplyResources(this.groupBoxGxScheduleRun, "groupBoxGxScheduleRun");
            this.groupBoxGxScheduleRun.Name = "groupBoxGxScheduleRun";
            this.groupBoxGxScheduleRun.TabStop = false;

            // groupBoxGxScheduleRunInfo
            this.groupBoxGxScheduleRunInfo.Controls.Add(this.textGxScheduleRunInfo);
            resources.ApplyResources(this.groupBoxGxScheduleRunInfo, "groupBoxGxScheduleRunInfo");
            this.groupBoxGxScheduleRunInfo.Name = "groupBoxGxScheduleRunInfo";
            this.groupBoxGxScheduleRunInfo.TabStop = false;

            // textGxScheduleRunInfo
            this.textGxScheduleRunInfo.BackColor = System.Drawing.SystemColors.Info;
            this.textGxScheduleRunInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textGxScheduleRunInfo, "textGxScheduleRunInfo");
            this.textGxScheduleRunInfo.Name = "textGxScheduleRunInfo";

            // btnGxCancelScheduleRun
            resources.ApplyResources(this.btnGxCancelScheduleRun, "btnGxCancelScheduleRun");
            this.btnGxCancelScheduleRun.Name = "btnGxCancelScheduleRun";
            this.btnGxCancelScheduleRun.UseVisualStyleBackColor = true;
            this.btnGxCancelScheduleRun.Click += new System.EventHandler(this.btnGxCancelScheduleRun_Click);

            // btnGxStartScheduleRun
            resources.ApplyResources(this.btnGxStartScheduleRun, "btnGxStartScheduleRun");
            this.btnGxStartScheduleRun.Name = "btnGxStartScheduleRun";
            this.btnGxStartScheduleRun.UseVisualStyleBackColor = true;
            this.btnGxStartScheduleRun.Click += new System.EventHandler(this.btnGxStartScheduleRun_Click);

            // btnGxClearScheduleStopTime
            resources.ApplyResources(this.btnGxClearScheduleStopTime, "btnGxClearScheduleStopTime");
            this.btnGxClearScheduleStopTime.Name = "btnGxClearScheduleStopTime";
            this.btnGxClearScheduleStopTime.UseVisualStyleBackColor = true;
            this.btnGxClearScheduleStopTime.Click += new System.EventHandler(this.btnGxSeriesClearScheduleStopTime_Click);

            // btnGxSetScheduleStopTime
            resources.ApplyResources(this.btnGxSetScheduleStopTime, "btnGxSetScheduleStopTime");
            this.btnGxSetScheduleStopTime.Name = "btnGxSetScheduleStopTime";
            this.btnGxSetScheduleStopTime.UseVisualStyleBackColor = true;
            this.btnGxSetScheduleStopTime.Click += new System.EventHandler(this.btnGxSeriesSetScheduleStopTime_Click);

            // btnGxClearScheduleStartTime
            resources.ApplyResources(this.btnGxClearScheduleStartTime, "btnGxClearScheduleStartTime");
            this.btnGxClearScheduleStartTime.Name = "btnGxClearScheduleStartTime";
            this.btnGxClearScheduleStartTime.UseVisualStyleBackColor = true;
            this.btnGxClearScheduleStartTime.Click += new System.EventHandler(this.btnGxSeriesClearScheduleStartTime_Click);

            // btnGxSetScheduleStartTime
            resources.ApplyResources(this.btnGxSetScheduleStartTime, "btnGxSetScheduleStartTime");
            this.btnGxSetScheduleStartTime.Name = "btnGxSetScheduleStartTime";
            this.btnGxSetScheduleStartTime.UseVisualStyleBackColor = true;
            this.btnGxSetScheduleStartTime.Click += new System.EventHandler(this.btnGxSeriesSetScheduleStartTime_Click);

            // labelGxScheduleStopTime
            resources.ApplyResources(this.labelGxScheduleStopTime, "labelGxScheduleStopTime");
            this.labelGxScheduleStopTime.Name = "labelGxScheduleStopTime";

            // labelGxScheduleStartTime
            resources.ApplyResources(this.labelGxScheduleStartTime, "labelGxScheduleStartTime");
            this.labelGxScheduleStartTime.Name = "labelGxScheduleStartTime";

            // dateTimeGxSeriesScheduleStartTime
            resources.ApplyResources(this.dateTimeGxSeriesScheduleStartTime, "dateTimeGxSeriesScheduleStartTime");
            this.dateTimeGxSeriesScheduleStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeGxSeriesScheduleStartTime.Name = "dateTimeGxSeriesScheduleStartTime";
            this.dateTimeGxSeriesScheduleStartTime.ValueChanged += new System.EventHandler(this.dateTimeGxSeriesScheduleStartTime_ValueChanged);

            // dateTimeGxSeriesScheduleStopTime
            resources.ApplyResources(this.dateTimeGxSeriesScheduleStopTime, "dateTimeGxSeriesScheduleStopTime");
            this.dateTimeGxSeriesScheduleStopTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeGxSeriesScheduleStopTime.Name = "dateTimeGxSeriesScheduleStopTime";
            this.dateTimeGxSeriesScheduleStopTime.ValueChanged += new System.EventHandler(this.dateTimeGxSeriesScheduleStopTime_ValueChanged);

            // groupBoxGxSeriesOnTheFlyVelocity
            this.groupBoxGxSeriesOnTheFlyVelocity.Controls.Add(this.btnOnTheFlyFlowRateSet);
            this.groupBoxGxSeriesOnTheFlyVelocity.Controls.Add(this.labelOnTheFlyRunSpeed);
            this.groupBoxGxSeriesOnTheFlyVelocity.Controls.Add(this.labelOnTheFlyFlowRate);
            this.groupBoxGxSeriesOnTheFlyVelocity.Controls.Add(this.numOnTheFlyFlowRateValue);
            this.groupBoxGxSeriesOnTheFlyVelocity.Controls.Add(this.comboBoxOnTheFlyFlowRateUnit);
            this.groupBoxGxSeriesOnTheFlyVelocity.Controls.Add(this.comboBoxOnTheFlyRunSpeedUnit);
            this.groupBoxGxSeriesOnTheFlyVelocity.Controls.Add(this.numOnTheFlyRunSpeedValue);
            this.groupBoxGxSeriesOnTheFlyVelocity.Controls.Add(this.btnOnTheFlySpeedSet);
            resources.ApplyResources(this.groupBoxGxSeriesOnTheFlyVelocity, "groupBoxGxSeriesOnTheFlyVelocity");
            this.groupBoxGxSeriesOnTheFlyVelocity.Name = "groupBoxGxSeriesOnTheFlyVelocity";
            this.groupBoxGxSeriesOnTheFlyVelocity.TabStop = false;

            // btnOnTheFlyFlowRateSet
            resources.ApplyResources(this.btnOnTheFlyFlowRateSet, "btnOnTheFlyFlowRateSet");
            this.btnOnTheFlyFlowRateSet.Name = "btnOnTheFlyFlowRateSet";
            this.btnOnTheFlyFlowRateSet.UseVisualStyleBackColor = true;
            this.btnOnTheFlyFlowRateSet.Click += new System.EventHandler(this.btnOnTheFlyFlowRateSet_Click);

            // labelOnTheFlyRunSpeed
            resources.ApplyResources(this.labelOnTheFlyRunSpeed, "labelOnTheFlyRunSpeed");
            this.labelOnTheFlyRunSpeed.Name = "labelOnTheFlyRunSpeed";

            // labelOnTheFlyFlowRate
            resources.ApplyResources(this.labelOnTheFlyFlowRate, "labelOnTheFlyFlowRate");
            this.labelOnTheFlyFlowRate.Name = "labelOnTheFlyFlowRate";

            // numOnTheFlyFlowRateValue
            resources.ApplyResources(this.numOnTheFlyFlowRateValue, "numOnTheFlyFlowRateValue");
            this.numOnTheFlyFlowRateValue.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.numOnTheFlyFlowRateValue.Name = "numOnTheFlyFlowRateValue";
            this.numOnTheFlyFlowRateValue.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numOnTheFlyFlowRateValue.Validating += new System.ComponentModel.CancelEventHandler(this.numOnTheFlyFlowRateValue_Validating);

            // comboBoxOnTheFlyFlowRateUnit
            this.comboBoxOnTheFlyFlowRateUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxOnTheFlyFlowRateUnit, "comboBoxOnTheFlyFlowRateUnit");
            this.comboBoxOnTheFlyFlowRateUnit.FormattingEnabled = true;
            this.comboBoxOnTheFlyFlowRateUnit.Items.AddRange(new object[] {
                resources.GetString("comboBoxOnTheFlyFlowRateUnit.Items"),
                resources.GetString("comboBoxOnTheFlyFlowRateUnit.Items1"),
                resources.GetString("comboBoxOnTheFlyFlowRateUnit.Items2"),
                resources.GetString("comboBoxOnTheFlyFlowRateUnit.Items3")});
            this.comboBoxOnTheFlyFlowRateUnit.Name = "comboBoxOnTheFlyFlowRateUnit";

            // comboBoxOnTheFlyRunSpeedUnit
            this.comboBoxOnTheFlyRunSpeedUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxOnTheFlyRunSpeedUnit, "comboBoxOnTheFlyRunSpeedUnit");
            this.comboBoxOnTheFlyRunSpeedUnit.FormattingEnabled = true;
            this.comboBoxOnTheFlyRunSpeedUnit.Items.AddRange(new object[] {
                resources.GetString("comboBoxOnTheFlyRunSpeedUnit.Items")});
            this.comboBoxOnTheFlyRunSpeedUnit.Name = "comboBoxOnTheFlyRunSpeedUnit";

            // numOnTheFlyRunSpeedValue
            resources.ApplyResources(this.numOnTheFlyRunSpeedValue, "numOnTheFlyRunSpeedValue");
            this.numOnTheFlyRunSpeedValue.Maximum = new decimal(new int[] { 650, 0, 0, 0 });
            this.numOnTheFlyRunSpeedValue.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numOnTheFlyRunSpeedValue.Name = "numOnTheFlyRunSpeedValue";
            this.numOnTheFlyRunSpeedValue.Value = new decimal(new int[] { FW_UPDATE_NEXT_FRAME_DELAY, 0, 0, 0 });
            this.numOnTheFlyRunSpeedValue.Validating += new System.ComponentModel.CancelEventHandler(this.numOnTheFlyRunSpeedValue_Validating);

            // btnOnTheFlySpeedSet
            resources.ApplyResources(this.btnOnTheFlySpeedSet, "btnOnTheFlySpeedSet");
            this.btnOnTheFlySpeedSet.Name = "btnOnTheFlySpeedSet";
            this.btnOnTheFlySpeedSet.UseVisualStyleBackColor = true;
            this.btnOnTheFlySpeedSet.Click += new System.EventHandler(this.btnOnTheFlySpeedSet_Click);

            // groupBoxGxSeriesRunControl
            this.groupBoxGxSeriesRunControl.Controls.Add(this.btnGxRunStop);
            this.groupBoxGxSeriesRunControl.Controls.Add(this.btnGxRunStart);
            resources.ApplyResources(this.groupBoxGxSeriesRunControl, "groupBoxGxSeriesRunControl");
            this.groupBoxGxSeriesRunControl.Name = "groupBoxGxSeriesRunControl";
            this.groupBoxGxSeriesRunControl.TabStop = false;

            // btnGxRunStop
            resources.ApplyResources(this.btnGxRunStop, "btnGxRunStop");
            this.btnGxRunStop.Name = "btnGxRunStop";
            this.btnGxRunStop.UseVisualStyleBackColor = true;
            this.btnGxRunStop.Click += new System.EventHandler(this.btnGxRunStop_Click);

            // btnGxRunStart
            resources.ApplyResources(this.btnGxRunStart, "btnGxRunStart");
            this.btnGxRunStart.Name = "btnGxRunStart";
            this.btnGxRunStart.UseVisualStyleBackColor = true;
            this.btnGxRunStart.Click += new System.EventHandler(this.btnGxRunStart_Click);

            // groupBoxGxSeriesSetDirection
            this.groupBoxGxSeriesSetDirection.Controls.Add(this.btnGxRunDirectionCW);
            this.groupBoxGxSeriesSetDirection.Controls.Add(this.btnGxRunDirectionCCW);
            resources.ApplyResources(this.groupBoxGxSeriesSetDirection, "groupBoxGxSeriesSetDirection");
            this.groupBoxGxSeriesSetDirection.Name = "groupBoxGxSeriesSetDirection";
            this.groupBoxGxSeriesSetDirection.TabStop = false;

            // btnGxRunDirectionCW
            resources.ApplyResources(this.btnGxRunDirectionCW, "btnGxRunDirectionCW");
            this.btnGxRunDirectionCW.Name = "btnGxRunDirectionCW";
            this.btnGxRunDirectionCW.UseVisualStyleBackColor = true;
            this.btnGxRunDirectionCW.Click += new System.EventHandler(this.btnGxDirectionCW_Click);

            // btnGxRunDirectionCCW
            resources.ApplyResources(this.btnGxRunDirectionCCW, "btnGxRunDirectionCCW");
            this.btnGxRunDirectionCCW.Name = "btnGxRunDirectionCCW";
            this.btnGxRunDirectionCCW.UseVisualStyleBackColor = true;
            this.btnGxRunDirectionCCW.Click += new System.EventHandler(this.btnGxDirectionCCW_Click);

            // tabControlGxSeriesRunMode
            this.tabControlGxSeriesRunMode.Controls.Add(this.tabGxContinuousMode);
            this.tabControlGxSeriesRunMode.Controls.Add(this.tabGxTimedMode);
            this.tabControlGxSeriesRunMode.Controls.Add(this.tabGxQuantativeMode);
            resources.ApplyResources(this.tabControlGxSeriesRunMode, "tabControlGxSeriesRunMode");
            this.tabControlGxSeriesRunMode.Name = "tabControlGxSeriesRunMode";
            this.tabControlGxSeriesRunMode.SelectedIndex = 0;
            this.tabControlGxSeriesRunMode.SelectedIndexChanged += new System.EventHandler(this.tabControlGxSeriesRunMode_SelectedIndexChanged);

            // tabGxContinuousMode
            this.tabGxContinuousMode.Controls.Add(this.btnContModeRunDirCCW);
            this.tabGxContinuousMode.Controls.Add(this.btnContModeRunDirCW);
            this.tabGxContinuousMode.Controls.Add(this.labelContModeRunDirection);
            this.tabGxContinuousMode.Controls.Add(this.dateTimeContModeScheduleTime);
            this.tabGxContinuousMode.Controls.Add(this.labelContModeScheduleTime);
            this.tabGxContinuousMode.Controls.Add(this.labelContModeAntidripAngleUnit);
            this.tabGxContinuousMode.Controls.Add(this.numContModeAntidripAngleValue);
            this.tabGxContinuousMode.Controls.Add(this.labelContModeAntidripAngle);
            this.tabGxContinuousMode.Controls.Add(this.comboBoxContModeRunSpeedUnit);
            this.tabGxContinuousMode.Controls.Add(this.numContModeRunSpeedValue);
            this.tabGxContinuousMode.Controls.Add(this.labelContModeRunSpeed);
            this.tabGxContinuousMode.Controls.Add(this.comboBoxContModePumpHead);
            this.tabGxContinuousMode.Controls.Add(this.labelContModePumpHead);
            this.tabGxContinuousMode.Controls.Add(this.labelContModeTubing);
            this.tabGxContinuousMode.Controls.Add(this.comboBoxContModeTubing);
            this.tabGxContinuousMode.Controls.Add(this.comboBoxContModeFlowRateUnit);
            this.tabGxContinuousMode.Controls.Add(this.numContModeFlowRateValue);
            this.tabGxContinuousMode.Controls.Add(this.labelContModeFlowRate);
            this.tabGxContinuousMode.Controls.Add(this.btnContModeSpeedCtrl);
            this.tabGxContinuousMode.Controls.Add(this.btnContModeFlowRateCtrl);
            resources.ApplyResources(this.tabGxContinuousMode, "tabGxContinuousMode");
            this.tabGxContinuousMode.Name = "tabGxContinuousMode";
            this.tabGxContinuousMode.UseVisualStyleBackColor = true;
            this.tabGxContinuousMode.Click += new System.EventHandler(this.tabGxContinuousMode_Click);

            // btnContModeRunDirCCW
            resources.ApplyResources(this.btnContModeRunDirCCW, "btnContModeRunDirCCW");
            this.btnContModeRunDirCCW.Name = "btnContModeRunDirCCW";
            this.btnContModeRunDirCCW.UseVisualStyleBackColor = true;
            this.btnContModeRunDirCCW.Click += new System.EventHandler(this.btnContModeRunDirCCW_Click);

            // btnContModeRunDirCW
            this.btnContModeRunDirCW.BackColor = System.Drawing.Color.DodgerBlue;
            resources.ApplyResources(this.btnContModeRunDirCW, "btnContModeRunDirCW");
            this.btnContModeRunDirCW.Name = "btnContModeRunDirCW";
            this.btnContModeRunDirCW.UseVisualStyleBackColor = false;
            this.btnContModeRunDirCW.Click += new System.EventHandler(this.btnContModeRunDirCW_Click);

            // labelContModeRunDirection
            resources.ApplyResources(this.labelContModeRunDirection, "labelContModeRunDirection");
            this.labelContModeRunDirection.Name = "labelContModeRunDirection";

            // dateTimeContModeScheduleTime
            resources.ApplyResources(this.dateTimeContModeScheduleTime, "dateTimeContModeScheduleTime");
            this.dateTimeContModeScheduleTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimeContModeScheduleTime.Name = "dateTimeContModeScheduleTime";

            // labelContModeScheduleTime
            resources.ApplyResources(this.labelContModeScheduleTime, "labelContModeScheduleTime");
            this.labelContModeScheduleTime.Name = "labelContModeScheduleTime";

            // labelContModeAntidripAngleUnit
            resources.ApplyResources(this.labelContModeAntidripAngleUnit, "labelContModeAntidripAngleUnit");
            this.labelContModeAntidripAngleUnit.Name = "labelContModeAntidripAngleUnit";

            // numContModeAntidripAngleValue
            resources.ApplyResources(this.numContModeAntidripAngleValue, "numContModeAntidripAngleValue");
            this.numContModeAntidripAngleValue.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numContModeAntidripAngleValue.Name = "numContModeAntidripAngleValue";
            this.numContModeAntidripAngleValue.Validating += new System.ComponentModel.CancelEventHandler(this.numContModeAntidripAngleValue_Validating);

            // labelContModeAntidripAngle
            resources.ApplyResources(this.labelContModeAntidripAngle, "labelContModeAntidripAngle");
            this.labelContModeAntidripAngle.Name = "labelContModeAntidripAngle";

            // comboBoxContModeRunSpeedUnit
            this.comboBoxContModeRunSpeedUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxContModeRunSpeedUnit, "comboBoxContModeRunSpeedUnit");
            this.comboBoxContModeRunSpeedUnit.FormattingEnabled = true;
            this.comboBoxContModeRunSpeedUnit.Items.AddRange(new object[] {
                resources.GetString("comboBoxContModeRunSpeedUnit.Items")});
            this.comboBoxContModeRunSpeedUnit.Name = "comboBoxContModeRunSpeedUnit";

            // numContModeRunSpeedValue
            resources.ApplyResources(this.numContModeRunSpeedValue, "numContModeRunSpeedValue");
            this.numContModeRunSpeedValue.Maximum = new decimal(new int[] { 650, 0, 0, 0 });
            this.numContModeRunSpeedValue.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numContModeRunSpeedValue.Name = "numContModeRunSpeedValue";
            this.numContModeRunSpeedValue.Value = new decimal(new int[] { FW_UPDATE_NEXT_FRAME_DELAY, 0, 0, 0 });
            this.numContModeRunSpeedValue.Validating += new System.ComponentModel.CancelEventHandler(this.numContModeRunSpeedValue_Validating);

            // labelContModeRunSpeed
            resources.ApplyResources(this.labelContModeRunSpeed, "labelContModeRunSpeed");
            this.labelContModeRunSpeed.Name = "labelContModeRunSpeed";

            // comboBoxContModePumpHead
            this.comboBoxContModePumpHead.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxContModePumpHead, "comboBoxContModePumpHead");
            this.comboBoxContModePumpHead.FormattingEnabled = true;
            this.comboBoxContModePumpHead.Name = "comboBoxContModePumpHead";
            this.comboBoxContModePumpHead.SelectedIndexChanged += new System.EventHandler(this.comboBoxContModePumpHead_SelectedIndexChanged);

            // labelContModePumpHead
            resources.ApplyResources(this.labelContModePumpHead, "labelContModePumpHead");
            this.labelContModePumpHead.Name = "labelContModePumpHead";

            // labelContModeTubing
            resources.ApplyResources(this.labelContModeTubing, "labelContModeTubing");
            this.labelContModeTubing.Name = "labelContModeTubing";

            // comboBoxContModeTubing
            this.comboBoxContModeTubing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxContModeTubing, "comboBoxContModeTubing");
            this.comboBoxContModeTubing.FormattingEnabled = true;
            this.comboBoxContModeTubing.Name = "comboBoxContModeTubing";
            this.comboBoxContModeTubing.SelectedIndexChanged += new System.EventHandler(this.comboBoxContModeTubing_SelectedIndexChanged);

            // comboBoxContModeFlowRateUnit
            this.comboBoxContModeFlowRateUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxContModeFlowRateUnit, "comboBoxContModeFlowRateUnit");
            this.comboBoxContModeFlowRateUnit.FormattingEnabled = true;
            this.comboBoxContModeFlowRateUnit.Items.AddRange(new object[] {
                resources.GetString("comboBoxContModeFlowRateUnit.Items"),
                resources.GetString("comboBoxContModeFlowRateUnit.Items1"),
                resources.GetString("comboBoxContModeFlowRateUnit.Items2"),
                resources.GetString("comboBoxContModeFlowRateUnit.Items3")});
            this.comboBoxContModeFlowRateUnit.Name = "comboBoxContModeFlowRateUnit";

            // numContModeFlowRateValue
            resources.ApplyResources(this.numContModeFlowRateValue, "numContModeFlowRateValue");
            this.numContModeFlowRateValue.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.numContModeFlowRateValue.Minimum = new decimal(new int[] { 1, 0, 0, 196608 });
            this.numContModeFlowRateValue.Name = "numContModeFlowRateValue";
            this.numContModeFlowRateValue.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numContModeFlowRateValue.Validating += new System.ComponentModel.CancelEventHandler(this.numContModeFlowRateValue_Validating);

            // labelContModeFlowRate
            resources.ApplyResources(this.labelContModeFlowRate, "labelContModeFlowRate");
            this.labelContModeFlowRate.Name = "labelContModeFlowRate";

            // btnContModeSpeedCtrl
            this.btnContModeSpeedCtrl.BackColor = System.Drawing.Color.Cyan;
            resources.ApplyResources(this.btnContModeSpeedCtrl, "btnContModeSpeedCtrl");
            this.btnContModeSpeedCtrl.Name = "btnContModeSpeedCtrl";
            this.btnContModeSpeedCtrl.UseVisualStyleBackColor = false;
            this.btnContModeSpeedCtrl.Click += new System.EventHandler(this.btnContModeSpeedCtrl_Click);

            // btnContModeFlowRateCtrl
            this.btnContModeFlowRateCtrl.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnContModeFlowRateCtrl, "btnContModeFlowRateCtrl");
            this.btnContModeFlowRateCtrl.Name = "btnContModeFlowRateCtrl";
            this.btnContModeFlowRateCtrl.UseVisualStyleBackColor = false;
            this.btnContModeFlowRateCtrl.Click += new System.EventHandler(this.btnContModeFlowRateCtrl_Click);

            // tabGxTimedMode
            this.tabGxTimedMode.Controls.Add(this.btnTimedModeRunDirCCW);
            this.tabGxTimedMode.Controls.Add(this.btnTimedModeRunDirCW);
            this.tabGxTimedMode.Controls.Add(this.labelTimedModeRunDirection);
            this.tabGxTimedMode.Controls.Add(this.dateTimeTimedModeScheduleTime);
            this.tabGxTimedMode.Controls.Add(this.labelTimedModeScheduleTime);
            this.tabGxTimedMode.Controls.Add(this.labelTimedModeAntidripAngleUnit);
            this.tabGxTimedMode.Controls.Add(this.numTimedModeAntidripAngleValue);
            this.tabGxTimedMode.Controls.Add(this.labelTimedModeAntidripAngle);
            this.tabGxTimedMode.Controls.Add(this.numTimedModeRunCycles);
            this.tabGxTimedMode.Controls.Add(this.labelTimedModeTargetCount);
            this.tabGxTimedMode.Controls.Add(this.comboBoxTimedModeIntervalTimeUnit);
            this.tabGxTimedMode.Controls.Add(this.numTimedModeIntervalTimeValue);
            this.tabGxTimedMode.Controls.Add(this.labelTimedModeIntervalTime);
            this.tabGxTimedMode.Controls.Add(this.comboBoxTimedModeRunTimeUnit);
            this.tabGxTimedMode.Controls.Add(this.numTimedModeRunTimeValue);
            this.tabGxTimedMode.Controls.Add(this.labelTimedModeRunTime);
            this.tabGxTimedMode.Controls.Add(this.btnTimedModeSpeedCtrl);
            this.tabGxTimedMode.Controls.Add(this.btnTimedModeFlowRateCtrl);
            this.tabGxTimedMode.Controls.Add(this.comboBoxTimedModePumpHead);
            this.tabGxTimedMode.Controls.Add(this.labelTimedModePumpHead);
            this.tabGxTimedMode.Controls.Add(this.labelTimedModeTubing);
            this.tabGxTimedMode.Controls.Add(this.comboBoxTimedModeTubing);
            this.tabGxTimedMode.Controls.Add(this.comboBoxTimedModeRunSpeedUnit);
            this.tabGxTimedMode.Controls.Add(this.numTimedModeRunSpeedValue);
            this.tabGxTimedMode.Controls.Add(this.comboBoxTimedModeFlowRateUnit);
            this.tabGxTimedMode.Controls.Add(this.numTimedModeFlowRateValue);
            this.tabGxTimedMode.Controls.Add(this.labelTimedModeRunSpeed);
            this.tabGxTimedMode.Controls.Add(this.labelTimedModeFlowRate);
            resources.ApplyResources(this.tabGxTimedMode, "tabGxTimedMode");
            this.tabGxTimedMode.Name = "tabGxTimedMode";
            this.tabGxTimedMode.UseVisualStyleBackColor = true;

            // btnTimedModeRunDirCCW
            resources.ApplyResources(this.btnTimedModeRunDirCCW, "btnTimedModeRunDirCCW");
            this.btnTimedModeRunDirCCW.Name = "btnTimedModeRunDirCCW";
            this.btnTimedModeRunDirCCW.UseVisualStyleBackColor = true;
            this.btnTimedModeRunDirCCW.Click += new System.EventHandler(this.btnTimedModeRunDirCCW_Click);

            // btnTimedModeRunDirCW
            resources.ApplyResources(this.btnTimedModeRunDirCW, "btnTimedModeRunDirCW");
            this.btnTimedModeRunDirCW.Name = "btnTimedModeRunDirCW";
            this.btnTimedModeRunDirCW.UseVisualStyleBackColor = true;
            this.btnTimedModeRunDirCW.Click += new System.EventHandler(this.btnTimedModeRunDirCW_Click);

            // labelTimedModeRunDirection
            resources.ApplyResources(this.labelTimedModeRunDirection, "labelTimedModeRunDirection");
            this.labelTimedModeRunDirection.Name = "labelTimedModeRunDirection";

            // dateTimeTimedModeScheduleTime
            resources.ApplyResources(this.dateTimeTimedModeScheduleTime, "dateTimeTimedModeScheduleTime");
            this.dateTimeTimedModeScheduleTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeTimedModeScheduleTime.Name = "dateTimeTimedModeScheduleTime";

            // labelTimedModeScheduleTime
            resources.ApplyResources(this.labelTimedModeScheduleTime, "labelTimedModeScheduleTime");
            this.labelTimedModeScheduleTime.Name = "labelTimedModeScheduleTime";

            // labelTimedModeAntidripAngleUnit
            resources.ApplyResources(this.labelTimedModeAntidripAngleUnit, "labelTimedModeAntidripAngleUnit");
            this.labelTimedModeAntidripAngleUnit.Name = "labelTimedModeAntidripAngleUnit";

            // numTimedModeAntidripAngleValue
            resources.ApplyResources(this.numTimedModeAntidripAngleValue, "numTimedModeAntidripAngleValue");
            this.numTimedModeAntidripAngleValue.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numTimedModeAntidripAngleValue.Name = "numTimedModeAntidripAngleValue";
            this.numTimedModeAntidripAngleValue.Validating += new System.ComponentModel.CancelEventHandler(this.numTimedModeAntidripAngleValue_Validating);

            // labelTimedModeAntidripAngle
            resources.ApplyResources(this.labelTimedModeAntidripAngle, "labelTimedModeAntidripAngle");
            this.labelTimedModeAntidripAngle.Name = "labelTimedModeAntidripAngle";

            // numTimedModeRunCycles
            resources.ApplyResources(this.numTimedModeRunCycles, "numTimedModeRunCycles");
            this.numTimedModeRunCycles.Maximum = new decimal(new int[] { CONFIG_PASSWORD_DISABLED, 0, 0, 0 });
            this.numTimedModeRunCycles.Name = "numTimedModeRunCycles";
            this.numTimedModeRunCycles.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numTimedModeRunCycles.Validating += new System.ComponentModel.CancelEventHandler(this.numTimedModeRunCycles_Validating);

            // labelTimedModeTargetCount
            resources.ApplyResources(this.labelTimedModeTargetCount, "labelTimedModeTargetCount");
            this.labelTimedModeTargetCount.Name = "labelTimedModeTargetCount";

            // comboBoxTimedModeIntervalTimeUnit
            this.comboBoxTimedModeIntervalTimeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxTimedModeIntervalTimeUnit, "comboBoxTimedModeIntervalTimeUnit");
            this.comboBoxTimedModeIntervalTimeUnit.FormattingEnabled = true;
            this.comboBoxTimedModeIntervalTimeUnit.Items.AddRange(new object[] {
                resources.GetString("comboBoxTimedModeIntervalTimeUnit.Items"),
                resources.GetString("comboBoxTimedModeIntervalTimeUnit.Items1"),
                resources.GetString("comboBoxTimedModeIntervalTimeUnit.Items2")});
            this.comboBoxTimedModeIntervalTimeUnit.Name = "comboBoxTimedModeIntervalTimeUnit";

            // numTimedModeIntervalTimeValue
            resources.ApplyResources(this.numTimedModeIntervalTimeValue, "numTimedModeIntervalTimeValue");
            this.numTimedModeIntervalTimeValue.Maximum = new decimal(new int[] { 1410065407, 2, 0, 0 });
            this.numTimedModeIntervalTimeValue.Name = "numTimedModeIntervalTimeValue";
            this.numTimedModeIntervalTimeValue.Validating += new System.ComponentModel.CancelEventHandler(this.numTimedModeIntervalTimeValue_Validating);

            // labelTimedModeIntervalTime
            resources.ApplyResources(this.labelTimedModeIntervalTime, "labelTimedModeIntervalTime");
            this.labelTimedModeIntervalTime.Name = "labelTimedModeIntervalTime";

            // comboBoxTimedModeRunTimeUnit
            this.comboBoxTimedModeRunTimeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxTimedModeRunTimeUnit, "comboBoxTimedModeRunTimeUnit");
            this.comboBoxTimedModeRunTimeUnit.FormattingEnabled = true;
            this.comboBoxTimedModeRunTimeUnit.Items.AddRange(new object[] {
                resources.GetString("comboBoxTimedModeRunTimeUnit.Items"),
                resources.GetString("comboBoxTimedModeRunTimeUnit.Items1"),
                resources.GetString("comboBoxTimedModeRunTimeUnit.Items2")});
            this.comboBoxTimedModeRunTimeUnit.Name = "comboBoxTimedModeRunTimeUnit";

            // numTimedModeRunTimeValue
            this.numTimedModeRunTimeValue.DecimalPlaces = 2;
            resources.ApplyResources(this.numTimedModeRunTimeValue, "numTimedModeRunTimeValue");
        }
    }
}
