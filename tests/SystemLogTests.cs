/*
 * Drives the main form through FormHarness against the pump simulator to test the GD system log
 * tab. The tests cover reading, refusal with a closed port or a silent pump, cancelling mid-read,
 * date filtering, CSV and PDF export, and help. OpenLogTab opens the port and selects the tab.
 * ReadLog also reads all six entries and clears the messages. Handlers are then called by name,
 * and the checks look at the list view, the progress bar and the messages the form shows.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TorsaZa.Tests
{
    /// <summary>The GD system log tab on the pump simulator, whose data file holds six entries.</summary>
    [Collection("Pump simulator")]
    public class SystemLogTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit supply the simulator shared by the collection, whose
        /// tests run one at a time; the body needs nothing from it.
        /// </summary>
        public SystemLogTests(PumpSimulatorFixture pump)
        {
        }

        private static FormHarness OpenLogTab()
        {
            var ui = new FormHarness();
            DeviceTests.OpenPumpPort(ui);
            TabControl tabs = ui.Field<TabControl>("tabFunctions");
            tabs.SelectedTab = ui.Field<TabPage>("tabGDSystemLog");
            FormHarness.Pump(50);
            return ui;
        }

        /// <summary>
        /// Column 1 of each row holds the entry's date and time, so this yields dates in display
        /// order.
        /// </summary>
        private static string[] ShownDates(FormHarness ui) =>
            ui.Field<ListView>("systemLogListView").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();

        private static FormHarness ReadLog()
        {
            FormHarness ui = OpenLogTab();
            ui.Call("btnReadSystemLog_Click");
            Assert.Equal(6, ShownDates(ui).Length);
            // Clearing the read's messages lets callers assert only on what their own steps show.
            ui.Messages.Clear();
            return ui;
        }

        [Fact]
        public void ReadShowsEveryEntryNewestFirst()
        {
            using (FormHarness ui = OpenLogTab())
            {
                ui.Call("btnReadSystemLog_Click");
                Assert.Equal(new[] { "2024/06/03 10:05:58", "2024/05/21 16:20:31", "2024/04/09 09:47:03",
                    "2024/04/09 09:15:20", "2024/03/18 14:02:45", "2024/03/04 08:30:12" }, ShownDates(ui));
                ListViewItem newest = ui.Field<ListView>("systemLogListView").Items[0];
                // Columns after the date keep their leading spaces; the second joins two fields as
                // read.
                Assert.Equal(new[] { " Operator", " Run,  Alarm", " Speed over upper limit" },
                    newest.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(2).Select(s => s.Text));
                Assert.Equal(100, ui.Field<ProgressBar>("progressBar").Value);
                // A successful read leaves one message: the success text, a period, and ending
                // with the count read.
                Assert.StartsWith(Properties.Resources.Succeeded + ".", Assert.Single(ui.Messages));
                Assert.EndsWith(": 6", ui.Messages[0]);
            }
        }

        [Fact]
        public void ReadWithThePortClosedOnlyAsksToOpenIt()
        {
            using (var ui = new FormHarness())
            {
                // No port was opened, so the handler must stop at the prompt to open one.
                ui.Call("btnReadSystemLog_Click");
                Assert.Equal(Properties.Resources.OpenCommPortFirst, Assert.Single(ui.Messages));
            }
        }

        [Fact]
        public void ReadThatThePumpDoesNotAnswerSaysItFailed()
        {
            using (FormHarness ui = OpenLogTab())
            {
                // Address 2 gets no answer; the finally block restores address 1 so later tests in
                // the collection still reach the simulator.
                AppSettings.deviceAddress = 2;
                try
                {
                    ui.Call("btnReadSystemLog_Click");
                }
                finally
                {
                    AppSettings.deviceAddress = 1;
                }
                Assert.Empty(ShownDates(ui));
                Assert.StartsWith(Properties.Resources.Failed + ".", Assert.Single(ui.Messages));
            }
        }

        [Fact]
        public void CancelStopsTheReadAndSaysSo()
        {
            using (FormHarness ui = OpenLogTab())
            {
                // Cancel is clicked once the first entry is in.
                var cancel = new Timer { Interval = 10 };
                // A Windows Forms timer ticks on the UI thread, so it fires only while the read
                // lets the form process messages. It waits for the first entry in the unfiltered
                // list, then stops itself so Cancel is clicked once.
                cancel.Tick += (s, e) =>
                {
                    if (ui.Field<System.Collections.Generic.List<string>>("systemLogOriginalList").Count == 0) return;
                    cancel.Stop();
                    ui.Call("btnCancelSysLogRead_Click");
                };
                cancel.Start();
                ui.Call("btnReadSystemLog_Click");
                // Rows read before the cancel stay, so between one and five are shown.
                Assert.InRange(ShownDates(ui).Length, 1, 5);
                Assert.StartsWith(Properties.Resources.SystemLogReadingCancelled, Assert.Single(ui.Messages));
            }
        }

        [Fact]
        public void DateFilterKeepsTheEntriesBetweenAndResetShowsAll()
        {
            using (FormHarness ui = ReadLog())
            {
                // An end date before the start date leaves all six rows and adds exactly one
                // message.
                ui.Field<DateTimePicker>("dtPickEndDate").Value = new DateTime(2024, 3, 1);
                ui.Field<DateTimePicker>("dtPickStartDate").Value = new DateTime(2024, 4, 1);
                ui.Call("btnSearchLog_Click");
                Assert.Equal(6, ShownDates(ui).Length);
                Assert.Single(ui.Messages);

                // Once the end follows the start, only the three entries inside the range remain,
                // newest first.
                ui.Field<DateTimePicker>("dtPickEndDate").Value = new DateTime(2024, 5, 31);
                ui.Call("btnSearchLog_Click");
                Assert.Equal(new[] { "2024/05/21 16:20:31", "2024/04/09 09:47:03", "2024/04/09 09:15:20" }, ShownDates(ui));

                ui.Call("btnResetSystemLog_Click");
                Assert.Equal(6, ShownDates(ui).Length);
            }
        }

        [Fact]
        public void CsvExportHoldsTheHeaderAndOneLinePerEntryShown()
        {
            using (FormHarness ui = ReadLog())
            {
                ui.Field<DateTimePicker>("dtPickStartDate").Value = new DateTime(2024, 4, 1);
                ui.Field<DateTimePicker>("dtPickEndDate").Value = new DateTime(2024, 5, 31);
                ui.Call("btnSearchLog_Click");
                // Deleting any leftover file first means only this export can satisfy the checks;
                // FileDialogPath answers the save dialog.
                string path = Path.Combine(Path.GetTempPath(), "torsaza-syslog.csv");
                File.Delete(path);
                ui.FileDialogPath = path;
                ui.Call("btnExportCsvSystmeLog_Click");

                string[] lines = File.ReadAllLines(path);
                Assert.Contains("GD650-1B", lines[0]);
                Assert.Contains(lines, l => l.Contains("202403150007"));
                // Entry lines use hyphenated dates and commas without spaces, and only the three
                // filtered rows are written.
                Assert.Equal(new[] { "2024-05-21 16:20:31,Admin,Calibration,Done,Tubing 13",
                    "2024-04-09 09:47:03,Operator,Run,Stop,Volume 2375 ml",
                    "2024-04-09 09:15:20,Operator,Run,Start,Continuous 100 rpm" }, lines.Skip(lines.Length - 3));
                Assert.Equal(3, lines.Count(l => l.StartsWith("2024-")));
            }
        }

        [Fact]
        public void PdfExportIsAPdfWithEveryEntry()
        {
            using (FormHarness ui = ReadLog())
            {
                string path = Path.Combine(Path.GetTempPath(), "torsaza-syslog.pdf");
                File.Delete(path);
                ui.FileDialogPath = path;
                ui.Call("btnExportPdfSystemLog_Click");

                // pdftotext writes the text to standard output ("-"), which is read in full before
                // WaitForExit so a full pipe cannot stall the child.
                var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + path + "\" -")
                    { UseShellExecute = false, RedirectStandardOutput = true });
                string text = pdftotext.StandardOutput.ReadToEnd();
                pdftotext.WaitForExit();
                Assert.Equal(0, pdftotext.ExitCode);
                Assert.Contains("GD650-1B", text);
                Assert.Contains("202403150007", text);
                foreach (string entry in new[] { "2024/06/03 10:05:58", "Speed over upper limit", "2024/03/04 08:30:12", "System started" })
                    Assert.Contains(entry, text);
                // Exporting reports its six entries in the only message.
                Assert.EndsWith(": 6", Assert.Single(ui.Messages));
            }
        }

        [Fact]
        public void HelpPictureShowsTheHelpText()
        {
            using (var ui = new FormHarness())
            {
                ui.Call("pictureBoxGDSysLogHelp_Click");
                Assert.Equal(Properties.Resources.GxSystemLogOperationGuide, Assert.Single(ui.Messages));
            }
        }
    }
}
