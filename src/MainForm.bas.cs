/*
 * Saves and prints the GD/GF/GS series system test report through Excel, and keeps the pump head
 * and tubing selections of the continuous, timed and quantitative run modes in step. To save,
 * saveGxSeriesReport builds a per-series folder and a report path, then saveGDSystemTestReport
 * copies the product's template, fills the second sheet from form fields and test results, and
 * saves it. The pump head and tubing handlers share per-mode sync flags, so a change made in one
 * mode is copied to the other two modes without each copy repeating the propagation. The last
 * method fills a recipe parameter with defaults.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;
using System.Reflection;
using System.Drawing.Imaging;
using System.Threading;
using System.Runtime.InteropServices;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Resources;    //for ResourceManager
using System.Globalization;//for CultureInfo
using System.Data.SQLite;
using TorsaZa;

namespace TorsaZa
{
    public partial class MainForm : Form
    {
      #region GD
      /// <summary>
      /// save system test report
      /// </summary>
      private void saveGxSeriesReport()
      {
        // GD and GF map to their own folder names; any other series id, not only GS, falls through
        // to "GS_Series".
        string gxSeriesFolderName = (gxSeriesId == GxSeriesSettings.SerieslId.GD) ? "GD_Series" :
                                    (gxSeriesId == GxSeriesSettings.SerieslId.GF) ? "GF_Series" : "GS_Series";

        // Reports go under the application folder, one subfolder per series, which is created on
        // first use.
        string appFolderPath = string.Format("{0}\\{1}", AppSettings.getApplicationFolder(), gxSeriesFolderName);
        // create folder if not existed
        if (!Directory.Exists(appFolderPath))
        {
          Directory.CreateDirectory(appFolderPath);
          Console.WriteLine("Test report directory created: " + appFolderPath);
        }

        // The time stamp comes from systemTestStartTime, not from the save moment, so the name
        // reflects when the test began; the file name is <model>_SN<serial>_<time>.xlsx with
        // trailing blanks trimmed from both text boxes.
        string timeStr = systemTestStartTime.ToString("yyyyMMdd_hhmmss", CultureInfo.CreateSpecificCulture("en-US"));
        testReportFilePath = string.Format("{0}\\{1}_SN{2}_{3}.xlsx", appFolderPath, txtGDSysTestModelNum.Text.TrimEnd(), txtGDSysTestSerialNum.Text.TrimEnd(), timeStr);
        // The template is looked up by product id in a "template" folder under the current working
        // directory, so it depends on where the process was started.
        string templateFilePath = string.Format("{0}\\{1}\\{2}.xlsx", Directory.GetCurrentDirectory(), "template", AppSettings.deviceConfig.productId);

        // A blank line goes into the run log before the save message is shown; the handler is run
        // through Invoke.
        appendBlankLineToHmiRunLogRecord();
        this.Invoke(updateHmiLogTextHandler, false, true, string.Format("{0} {1}", Properties.Resources.SaveSystemTestReport, testReportFilePath));
        saveGDSystemTestReport(testReportFilePath, templateFilePath);
      }

      private void saveGDSystemTestReport(string reportFilePath, string templateFilePath)
      {
        // With no template there is nothing to copy, so the user is told and no report file is
        // created.
        if (!File.Exists(templateFilePath))
        {
          MessageBox.Show(string.Format(Properties.Resources.SystemTestTemplateNotExisted, templateFilePath),
            Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        // The copy overwrites any file already at the report path; on failure the method stops
        // before Excel is touched.
        try
        {
          // copy template file to report file
          File.Copy(templateFilePath, reportFilePath, true);
          // Waits one second after the copy before Excel opens the file.
          Thread.Sleep(1000);
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        // Any workbooks already open in the shared excelApp are closed first, so Workbooks[1]
        // below is the report just opened.
        Worksheet worksheet = null;
        try
        {
          // Open a Workbook
          excelApp.Workbooks.Close();
          excelApp.Workbooks.Add(reportFilePath);
          if (excelApp == null)
          {
            MessageBox.Show(Properties.Resources.ExcelNotStarted); 
            return;
          }
        }
        catch (Exception ex)
        {
          if (excelApp != null) excelApp.Quit();
          MessageBox.Show(string.Format("{0} {1}", Properties.Resources.LSP1xSystemTestReportSaveError, ex.Message));
          return;
        }
        
        // Excel collections are 1-based; the report data goes to the template's second sheet.
        Workbook workbook = excelApp.Workbooks[1];
        worksheet = (Worksheet)workbook.Worksheets[2];//get the specific sheet
        // Every "xxx" in the configured model name is removed before the localized "Series" word
        // is appended.
        worksheet.Range["B3"].Value2 = string.Format("{0} {1}", AppSettings.deviceConfig.modelName.Replace("xxx", ""), Properties.Resources.Series);
        worksheet.Range["B4"].Value2 = systemTestModel;
        // The leading apostrophe makes Excel store the serial number as text, so leading zeros or
        // long digit runs are not turned into a number.
        worksheet.Range["B5"].Value2 = string.Format("'{0}", systemTestDevSN);
        // The round trip through double drops trailing zeros from the numeric control, e.g. 25.50
        // becomes "25.5".
        worksheet.Range["B6"].Value2 = Double.Parse(numGDSystemTestTemperature.Value.ToString()).ToString();
        worksheet.Range["D6"].Value2 = Double.Parse(numGDSystemTestHumidity.Value.ToString()).ToString();
        worksheet.Range["B7"].Value2 = txtGDSystemTestOperator.Text;
        DateTime operateTime = DateTime.Now;
        // Chinese UI gets a numeric zh-CN date; every other language gets the en-US month-name
        // form.
        string operateTimeStr = AppSettings.languageSetting == AppSettings.Language.Chinese ? operateTime.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("zh-CN")) :
                                                                                              operateTime.ToString("MMM dd, yyyy HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
        worksheet.Range["B8"].Value2 = operateTimeStr;
        worksheet.Range["B12"].Value2 = systemTestHwVer;
        worksheet.Range["B13"].Value2 = systemTestFwVer;
        // A four-part assembly version whose last part is "0" is shortened to three parts, so
        // a.b.c.0 becomes a.b.c, while a.b.c.d with d not 0 is kept whole.
        string appVerMain = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        string[] appVer4 = appVerMain.Split('.');
        if ((appVer4.Length > 3) && (string.Compare(appVer4[3], "0") == 0))
        {
          appVerMain = string.Format("{0}.{1}.{2}", appVer4[0], appVer4[1], appVer4[2]);
        }
        worksheet.Range["B14"].Value2 = appVerMain;

        // Manual results are written in a fixed index-to-cell order: indexes 3, 4, 5 fill E18 to
        // E20, index 2 fills E24, index 0 fills E28 and index 1 fills E42, which sits between the
        // auto-test rows.
        worksheet.Range["E18"].Value2 = getSystemTestResultString(systemTestResultList[3]);
        worksheet.Range["E19"].Value2 = getSystemTestResultString(systemTestResultList[4]);
        worksheet.Range["E20"].Value2 = getSystemTestResultString(systemTestResultList[5]);
        worksheet.Range["E24"].Value2 = getSystemTestResultString(systemTestResultList[2]);
        worksheet.Range["E28"].Value2 = getSystemTestResultString(systemTestResultList[0]);
        worksheet.Range["E42"].Value2 = getSystemTestResultString(systemTestResultList[1]);

        //auto test result
        UInt32 testMask = AppSettings.deviceConfig.autoTestMaskEnable ? AppSettings.deviceConfig.autoTestMaskValue : CONFIG_PASSWORD_DISABLED;
        // Each row from E29 tests one bit of the auto-test result, doubling from 1; E43 and E44
        // use 16384 and 32768, and no row here uses 8192.
        worksheet.Range["E29"].Value2 = getGxSeriesSystemAutoTestResultString(systemAutoTestResult, testMask, 1u);
        worksheet.Range["E30"].Value2 = getGxSeriesSystemAutoTestResultString(systemAutoTestResult, testMask, 2u);
        worksheet.Range["E31"].Value2 = getGxSeriesSystemAutoTestResultString(systemAutoTestResult, testMask, 4u);
        worksheet.Range["E32"].Value2 = getGxSeriesSystemAutoTestResultString(systemAutoTestResult, testMask, 8u);
        worksheet.Range["E33"].Value2 = getGxSeriesSystemAutoTestResultString(systemAutoTestResult, testMask, 16u);
        worksheet.Range["E34"].Value2 = getGxSeriesSystemAutoTestResultString(systemAutoTestResult, testMask, 32u);
        worksheet.Range["E35"].Value2 = getGxSeriesSystemAutoTestResultString(systemAutoTestResult, testMask, 64u);
        worksheet.Range["E36"].Value2 = getGxSeriesSystemAutoTestResultString(systemAutoTestResult, testMask, 128u);
        worksheet.Range["E37"].Value2 = getGxSeriesSystemAutoTestResultString(systemAutoTestResult, testMask, 256u);
        worksheet.Range["E38"].Value2 = getGxSeriesSystemAutoTestResultString(systemAutoTestResult, testMask, 512u);
        worksheet.Range["E39"].Value2 = getGxSeriesSystemAutoTestResultString(systemAutoTestResult, testMask, 1024u);
        worksheet.Range["E40"].Value2 = getGxSeriesSystemAutoTestResultString(systemAutoTestResult, testMask, 2048u);
        worksheet.Range["E41"].Value2 = getGxSeriesSystemAutoTestResultString(systemAutoTestResult, testMask, 4096u);
        worksheet.Range["E43"].Value2 = getGxSeriesSystemAutoTestResultString(systemAutoTestResult, testMask, 16384u);
        worksheet.Range["E44"].Value2 = getGxSeriesSystemAutoTestResultString(systemAutoTestResult, testMask, 32768u);

        try
        {
          // SaveAs writes the filled workbook back over the copied template file at the same path.
          workbook.SaveAs(reportFilePath);//save as a file
          string reportSavedInfoStr = string.Format("{0} {1}", Properties.Resources.TestReportSaved, testReportFilePath);
          MessageBox.Show(reportSavedInfoStr, Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.None);
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message);
        }
        // The workbooks are closed and Excel quits whether or not the save succeeded.
        excelApp.Workbooks.Close();
        excelApp.Quit();
      }

      /// <summary>
      /// The outcome is Unknown whenever result index 0 was not tested, whatever flag is passed;
      /// otherwise false maps to Failed and true to Passed.
      /// </summary>
      private string getSystemAutoTestResultString(bool flag)
      {
        if (systemTestResultList[0] == AppSettings.SystemTestResult.NotTested) return Properties.Resources.Unknown;
        else return flag == false ? Properties.Resources.Failed : Properties.Resources.Passed;
      }

      /// <summary>
      /// A bit absent from testMask reads NotTested; otherwise it is Passed when set in testResult
      /// and Failed when clear. With mask 6 and result 2: bit 1 gives NotTested, bit 2 Passed, bit
      /// 4 Failed.
      /// </summary>
      private string getGxSeriesSystemAutoTestResultString(UInt32 testResult, UInt32 testMask, UInt32 bitMask)
      {
        if ((testMask & bitMask) == 0) return Properties.Resources.NotTested; 
        else return ((testResult & bitMask) == 0) ? Properties.Resources.Failed : Properties.Resources.Passed;
      }

      private void btnGDSystemPrintReport_Click(object sender, EventArgs e)
      {
        // Prints the report at the path last built by saveGxSeriesReport.
        printSystemTestReport(testReportFilePath);
      }

      /// <summary>
      /// Opens the report in the shared Excel instance and sends its first sheet to the printer.
      /// </summary>
      private void printGDReport(string reportFilePath)
      {
        if (File.Exists(reportFilePath))
        {
          Worksheet worksheet = null;
          try
          {
            // Open a Workbook
            excelApp.Workbooks.Close();
            excelApp.Workbooks.Add(reportFilePath);
            if (excelApp == null)
            {
              MessageBox.Show(Properties.Resources.ExcelNotStarted);
              return;
            }
            Workbook workbook = excelApp.Workbooks[1];
            worksheet = (Worksheet)workbook.Worksheets[1];//get the specific sheet
            // Excel is made visible because Preview is true in the call below, which shows Excel's
            // print preview before printing.
            excelApp.Visible = true;
            // Prints from page 1 to page 1, one copy; Excel quits once PrintOut returns.
            worksheet.PrintOut(1, 1, 1, true, true, false, true, false);//print
            excelApp.Quit();
          }
          catch (Exception ex)
          {
            MessageBox.Show("Warning: Report print error:" + ex.Message);
            if (excelApp != null) excelApp.Quit();
          }
        }
        else
        {
          // Shown when no report file exists at the path, for example before any report has been
          // saved.
          MessageBox.Show(Properties.Resources.NoTestReportForPrint, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }

      private void pictureBoxGDSysTestHelp_Click(object sender, EventArgs e)
      {
        // Shows the localized operation guide as a help box owned by this form.
        string message = string.Format("{0}", Properties.Resources.GxSystemTestOperationGuide);
        MessageBoxEx.Show(this, message, Properties.Resources.HelpInfo,
            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      #endregion

      private void comboBoxContModePumpHead_SelectedIndexChanged(object sender, EventArgs e)
      {
        try
        {
          // Runs the full update only when neither the timed nor the quantitative pump head
          // handler is mid-propagation; otherwise this call was set off by one of them and only
          // refreshes this mode's tubing box and flow rate.
          if (!(gxSeriesPumpHeadTimedModeSync || gxSeriesPumpHeadQuantModeSync))
          {
            // Set before the other two combos are updated, so their handlers take the light branch
            // instead of propagating back here.
            gxSeriesPumpHeadContModeSync = true;
            pumpHeadSelectedIndex = comboBoxContModePumpHead.SelectedIndex;
            maxPumpHeadSpeedValue = GxSeriesSettings.pumpHeadConfigTable[pumpHeadSelectedIndex].speedUpperLimit;
            // The run speed limit is the lower of the model and pump head limits, e.g. model 600
            // and head 350 give 350.
            maxRunSpeedValue = Math.Min(maxModelSpeedValue, maxPumpHeadSpeedValue);
            // A new pump head has its own tubing list, so the selection is reset to the first
            // tubing before the list and widget are rebuilt.
            gxSeriesTubingSelectedIndex = 0;
            updateGxSeriesTubingList(gxSeriesPumpHeadList[comboBoxContModePumpHead.SelectedIndex]);
            updateGxSeriesRunControlTubingWidget(ref comboBoxContModeTubing, gxSeriesTubingList, gx00ModelIndex, gxSeriesTubingSelectedIndex);
            gxSeriesUpdateContinuousModeFlowRateIuValue(gxSeriesTubingSelectedIndex);
            // The new index is copied to the other modes through the delegate on the UI thread;
            // while the flag is set their handlers do not propagate again.
            this.Invoke(updateComboBoxSelectedIndexHandler, comboBoxTimedModePumpHead, pumpHeadSelectedIndex);
            this.Invoke(updateComboBoxSelectedIndexHandler, comboBoxQuantModePumpHead, pumpHeadSelectedIndex);
            gxSeriesPumpHeadContModeSync = false;
          }
          else
          {
            updateGxSeriesRunControlTubingWidget(ref comboBoxContModeTubing, gxSeriesTubingList, gx00ModelIndex, gxSeriesTubingSelectedIndex);
            gxSeriesUpdateContinuousModeFlowRateIuValue(gxSeriesTubingSelectedIndex);
          }
        }
        catch (Exception ex)
        {
          this.Invoke(updateHmiLogTextHandler, false, true, "Warning: Gx series pump head change in continuous mode. Error: " + ex.Message);
        }
        finally
        {
          // Cleared in finally too, so an exception cannot leave the flag set and block later
          // propagation from the other modes.
          gxSeriesPumpHeadContModeSync = false;
        }
      }

      private void comboBoxContModeTubing_SelectedIndexChanged(object sender, EventArgs e)
      {
        try
        {
          // Full update only when the tubing change did not come from the timed or quantitative
          // handler.
          if (!(gxSeriesTubingTimedModeSync || gxSeriesTubingQuantModeSync))
          {
            gxSeriesTubingContModeSync = true;
            gxSeriesTubingSelectedIndex = comboBoxContModeTubing.SelectedIndex;
            gxSeriesUpdateContinuousModeFlowRateIuValue(comboBoxContModeTubing.SelectedIndex);
            // Setting SelectedIndex raises the other combos' change events at once when the value
            // differs; they see this flag and only refresh their own flow rate.
            comboBoxTimedModeTubing.SelectedIndex = gxSeriesTubingSelectedIndex;
            comboBoxQuantModeTubing.SelectedIndex = gxSeriesTubingSelectedIndex;
            // Tooltips are refreshed only when continuous is the active run mode, since that is
            // the mode this combo belongs to.
            if (AppSettings.mRunMode == AppSettings.RunMode.Continuous)
            {
              updateToolTips();
            }
            gxSeriesTubingContModeSync = false;
          }
          else
          {
            gxSeriesUpdateContinuousModeFlowRateIuValue(comboBoxContModeTubing.SelectedIndex);
          }
        }
        catch (Exception ex)
        {
          this.Invoke(updateHmiLogTextHandler, false, true, "Warning: Gx series tubing change in continuous mode. Error: " + ex.Message);
        }
      }

      /// <summary>
      /// An index outside the parameter list, such as -1 with no selection, leaves the previous
      /// continuous-mode limit and unit unchanged.
      /// </summary>
      private void gxSeriesUpdateContinuousModeFlowRateIuValue(int tubingIndex)
      {
        if ((tubingIndex >= 0) && (tubingIndex < gxSeriesTubingParamList.Count))
        {
          gxSeriesContModeMaxFlowRateIuValue = gxSeriesTubingParamList[tubingIndex].maxFlowRateIuValue;
          gxSeriesContModeMaxFlowRateUnit = gxSeriesTubingParamList[tubingIndex].maxFlowRateUnit;
        }
      }

      private void comboBoxTimedModePumpHead_SelectedIndexChanged(object sender, EventArgs e)
      {
        try
        {
          // Same scheme as the continuous handler, with this mode's own flag guarding the copy to
          // the continuous and quantitative boxes.
          if (!(gxSeriesPumpHeadContModeSync || gxSeriesPumpHeadQuantModeSync))
          {
            gxSeriesPumpHeadTimedModeSync = true;
            pumpHeadSelectedIndex = comboBoxTimedModePumpHead.SelectedIndex;
            maxPumpHeadSpeedValue = GxSeriesSettings.pumpHeadConfigTable[pumpHeadSelectedIndex].speedUpperLimit;
            maxRunSpeedValue = Math.Min(maxModelSpeedValue, maxPumpHeadSpeedValue);
            gxSeriesTubingSelectedIndex = 0;
            updateGxSeriesTubingList(gxSeriesPumpHeadList[comboBoxTimedModePumpHead.SelectedIndex]);
            updateGxSeriesRunControlTubingWidget(ref comboBoxTimedModeTubing, gxSeriesTubingList, gx00ModelIndex, gxSeriesTubingSelectedIndex);
            gxSeriesUpdateTimedModeFlowRateIuValue(gxSeriesTubingSelectedIndex);
            this.Invoke(updateComboBoxSelectedIndexHandler, comboBoxContModePumpHead, pumpHeadSelectedIndex);
            this.Invoke(updateComboBoxSelectedIndexHandler, comboBoxQuantModePumpHead, pumpHeadSelectedIndex);
            gxSeriesPumpHeadTimedModeSync = false;
          }
          else
          {
            updateGxSeriesRunControlTubingWidget(ref comboBoxTimedModeTubing, gxSeriesTubingList, gx00ModelIndex, gxSeriesTubingSelectedIndex);
            gxSeriesUpdateTimedModeFlowRateIuValue(gxSeriesTubingSelectedIndex);
          }
        }
        catch (Exception ex)
        {
          this.Invoke(updateHmiLogTextHandler, false, true, "Warning: Gx series pump head change in timed mode. Error: " + ex.Message);
        }
        finally
        {
          gxSeriesPumpHeadTimedModeSync = false;
        }
      }

      private void comboBoxTimedModeTubing_SelectedIndexChanged(object sender, EventArgs e)
      {
        try
        {
          // Full update only when the change did not come from the continuous or quantitative
          // tubing handler.
          if (!(gxSeriesTubingContModeSync || gxSeriesTubingQuantModeSync))
          {
            gxSeriesTubingTimedModeSync = true;
            gxSeriesTubingSelectedIndex = comboBoxTimedModeTubing.SelectedIndex;
            gxSeriesUpdateTimedModeFlowRateIuValue(comboBoxTimedModeTubing.SelectedIndex);
            comboBoxContModeTubing.SelectedIndex = gxSeriesTubingSelectedIndex;
            comboBoxQuantModeTubing.SelectedIndex = gxSeriesTubingSelectedIndex;
            // Tooltips are refreshed only when timed is the active run mode.
            if (AppSettings.mRunMode == AppSettings.RunMode.Timed)
            {
              updateToolTips();
            }
            gxSeriesTubingTimedModeSync = false;
          }
          else
          {
            gxSeriesUpdateTimedModeFlowRateIuValue(comboBoxTimedModeTubing.SelectedIndex);
          }
        }
        catch (Exception ex)
        {
          this.Invoke(updateHmiLogTextHandler, false, true, "Warning: Gx series tubing change in timed mode. Error: " + ex.Message);
        }
      }

      /// <summary>
      /// Out-of-range indexes leave the timed-mode limit and unit as they were.
      /// </summary>
      private void gxSeriesUpdateTimedModeFlowRateIuValue(int tubingIndex)
      {
        if ((tubingIndex >= 0) && (tubingIndex < gxSeriesTubingParamList.Count))
        {
          gxSeriesTimedModeMaxFlowRateIuValue = gxSeriesTubingParamList[tubingIndex].maxFlowRateIuValue;
          gxSeriesTimedModeMaxFlowRateUnit = gxSeriesTubingParamList[tubingIndex].maxFlowRateUnit;
        }
      }

      private void comboBoxQuantModePumpHead_SelectedIndexChanged(object sender, EventArgs e)
      {
        try
        {
          // Same scheme as the other pump head handlers, guarded by the continuous and timed
          // flags.
          if (!(gxSeriesPumpHeadContModeSync || gxSeriesPumpHeadTimedModeSync))
          {
            gxSeriesPumpHeadQuantModeSync = true;
            pumpHeadSelectedIndex = comboBoxQuantModePumpHead.SelectedIndex;
            maxPumpHeadSpeedValue = GxSeriesSettings.pumpHeadConfigTable[pumpHeadSelectedIndex].speedUpperLimit;
            maxRunSpeedValue = Math.Min(maxModelSpeedValue, maxPumpHeadSpeedValue);
            gxSeriesTubingSelectedIndex = 0;
            updateGxSeriesTubingList(gxSeriesPumpHeadList[comboBoxQuantModePumpHead.SelectedIndex]);
            updateGxSeriesRunControlTubingWidget(ref comboBoxQuantModeTubing, gxSeriesTubingList, gx00ModelIndex, gxSeriesTubingSelectedIndex);
            gxSeriesUpdateQuantitativeModeFlowRateIuValue(gxSeriesTubingSelectedIndex);
            this.Invoke(updateComboBoxSelectedIndexHandler, comboBoxContModePumpHead, pumpHeadSelectedIndex);
            this.Invoke(updateComboBoxSelectedIndexHandler, comboBoxTimedModePumpHead, pumpHeadSelectedIndex);
            gxSeriesPumpHeadQuantModeSync = false;
          }
          else
          {
            // In the light branch the combo is set back to the shared pumpHeadSelectedIndex before
            // its tubing widget and flow rate are refreshed.
            comboBoxQuantModePumpHead.SelectedIndex = pumpHeadSelectedIndex;
            updateGxSeriesRunControlTubingWidget(ref comboBoxQuantModeTubing, gxSeriesTubingList, gx00ModelIndex, gxSeriesTubingSelectedIndex);
            gxSeriesUpdateQuantitativeModeFlowRateIuValue(gxSeriesTubingSelectedIndex);
          }
        }
        catch (Exception ex)
        {
          this.Invoke(updateHmiLogTextHandler, false, true, "Warning: Gx series pump head change in quantative mode. error: " + ex.Message);
        }
        finally
        {
          gxSeriesPumpHeadQuantModeSync = false;
        }
      }

      private void comboBoxQuantModeTubing_SelectedIndexChanged(object sender, EventArgs e)
      {
        try
        {
          // Full update only when the change did not come from the continuous or timed tubing
          // handler.
          if (!(gxSeriesTubingContModeSync || gxSeriesTubingTimedModeSync))
          {
            gxSeriesTubingQuantModeSync = true;
            gxSeriesTubingSelectedIndex = comboBoxQuantModeTubing.SelectedIndex;
            gxSeriesUpdateQuantitativeModeFlowRateIuValue(comboBoxQuantModeTubing.SelectedIndex);
            comboBoxContModeTubing.SelectedIndex = gxSeriesTubingSelectedIndex;
            comboBoxTimedModeTubing.SelectedIndex = gxSeriesTubingSelectedIndex;
            // Tooltips are refreshed only when quantitative is the active run mode.
            if (AppSettings.mRunMode == AppSettings.RunMode.Quantitative)
            {
              updateToolTips();
            }
          }
          else
          {
            gxSeriesUpdateQuantitativeModeFlowRateIuValue(comboBoxQuantModeTubing.SelectedIndex);
          }
        }
        catch (Exception ex)
        {
          this.Invoke(updateHmiLogTextHandler, false, true, "Warning: Gx series tubing change in quantative mode. Error: " + ex.Message);
        }
        finally
        {
          // Unlike the continuous and timed tubing handlers, this flag is cleared in finally, on
          // both branches and after exceptions.
          gxSeriesTubingQuantModeSync = false;
        }
      }

      /// <summary>
      /// Out-of-range indexes leave the quantitative-mode limit and unit as they were.
      /// </summary>
      private void gxSeriesUpdateQuantitativeModeFlowRateIuValue(int tubingIndex)
      {
        if ((tubingIndex >= 0) && (tubingIndex < gxSeriesTubingParamList.Count))
        {
          gxSeriesQuantModeMaxFlowRateIuValue = gxSeriesTubingParamList[tubingIndex].maxFlowRateIuValue;
          gxSeriesQuantModeMaxFlowRateUnit = gxSeriesTubingParamList[tubingIndex].maxFlowRateUnit;
        }
      }

      /// <summary>
      /// Resets a recipe to neutral defaults: inactive, clockwise, recipe id 1, empty names, NULL
      /// pump head and tubing, one unit each of volume (ml), flow (ml/min), run and interval time
      /// (sec), one cycle, no anti-drip angle, and scheduling off with the time set to now.
      /// </summary>
      private void initGxRecipeParameter(ref BasePump.RecipeParameter parameter)
      {
        parameter.runCtrlActive = false;
        parameter.runCtrlCmd = 0;
        parameter.runDirection = BasePump.RunDirection.Clockwise;
        parameter.recipeId = 1;
        parameter.seriesName = "";
        parameter.runModeStr = "";
        parameter.ctrlTypeStr = "";
        parameter.recipeName = "";
        parameter.pumpHeadType = GxSeriesSettings.PumpHeadType.NULL;
        parameter.tubingType = GxSeriesSettings.TubingType.NULL;
        parameter.fluidName = "";
        parameter.targetVolumeValue = 1.0; 
        parameter.targetVolumeUnit = "ml";
        parameter.flowRateValue = 1.0;
        parameter.flowRateUnit = "ml/min";
        parameter.runTimeValue = 1.0;
        parameter.runTimeUnit = "sec";
        parameter.intervalTimeValue = 1.0;
        parameter.intervalTimeUnit = "sec";
        parameter.runCycles = 1;
        parameter.antidripAngle = 0;
        parameter.scheduleEnable = false;
        parameter.scheduleTime = DateTime.Now; 
      }
    }
}
