/*
 * Drives the main window through a harness and checks five things. It checks the product and tab
 * selected at start, saving and then clearing the run log, and the About message. It also checks
 * that the comm log is deleted only after a Yes answer, and that IniFile keeps the language
 * setting on disk. Handlers are invoked by name, and dialogs and file pickers are answered through
 * values set on the harness before each call.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TorsaZa.Tests
{
    public class StartTests
    {
        [Fact]
        public void WindowOpensWithGdProductAndItsTabs()
        {
            using (var ui = new FormHarness())
            {
                // Compares the combo's displayed text, so the test fails if the window opens on
                // any other product.
                Assert.Equal("GDxxx_CFxxx", ui.Field<ComboBox>("comboBoxProductID").Text);
                TabControl tabs = ui.Field<TabControl>("tabFunctions");
                var pages = tabs.TabPages.Cast<TabPage>().Select(p => p.Name).ToList();
                Assert.Contains("tabDeviceConfig", pages);
                Assert.Contains("tabGxRunControl", pages);
                Assert.Contains("tabGDSystemLog", pages);
                // The device-config page must be the selected tab and actually visible, not merely
                // present among the pages.
                Assert.Same(ui.Field<TabPage>("tabDeviceConfig"), tabs.SelectedTab);
                Assert.True(tabs.SelectedTab.Visible);
            }
        }

        [Fact]
        public void RunLogIsSavedToTheChosenFileAndCleared()
        {
            using (var ui = new FormHarness())
            {
                string path = Path.Combine(Path.GetTempPath(), "torsaza-runlog.txt");
                // Removing any leftover file first means the later read can only see what the save
                // handler wrote in this run.
                File.Delete(path);
                TextBoxBase log = ui.Field<TextBoxBase>("txtRunLog");
                // The log must already hold text, or the save-and-compare check below would pass
                // trivially on an empty file.
                Assert.NotEqual("", log.Text);

                // The harness returns this path as the file the user picked, so it must be set
                // before the save handler runs.
                ui.FileDialogPath = path;
                ui.Call("btnSaveLog_Click");
                Assert.Equal(log.Text, File.ReadAllText(path));

                ui.Call("btnClearLog_Click");
                Assert.Equal("", log.Text);
            }
        }

        [Fact]
        public void AboutShowsNameVersionAndCopyright()
        {
            using (var ui = new FormHarness())
            {
                ui.Call("menuItemAbout_Click");
                // Assert.Single fails unless exactly one message was raised, and returns that
                // message for the checks below.
                string about = Assert.Single(ui.Messages);
                Assert.Contains(Properties.Resources.CalraNixDriverUnitUtility, about);
                Assert.Contains("V" + typeof(MainForm).Assembly.GetName().Version.ToString(3), about);
                Assert.Contains(Properties.Resources.CopyrightInfo, about);
            }
        }

        [Fact]
        public void ClearRecordsDeletesTheCommLogOnlyWhenConfirmed()
        {
            using (var ui = new FormHarness())
            {
                string commLog = Path.Combine(FormHarness.ProgramFolder, "log", "commLog.txt");
                Directory.CreateDirectory(Path.GetDirectoryName(commLog));
                File.WriteAllText(commLog, "TXD 01 03");

                // Answering No first proves the file survives a refusal; only the following Yes
                // answer may delete it.
                ui.Answer = DialogResult.No;
                ui.Call("menuItemClearRecord_Click");
                Assert.True(File.Exists(commLog));

                ui.Answer = DialogResult.Yes;
                ui.Call("menuItemClearRecord_Click");
                Assert.False(File.Exists(commLog));
            }
        }

        [Fact]
        public void LanguageSurvivesInTheIniFile()
        {
            string path = Path.Combine(Path.GetTempPath(), "torsaza-test.ini");
            File.Delete(path);
            var ini = new IniFile(path);
            // The file was just deleted, so readString must fall back to the supplied default.
            Assert.Equal("Chinese", ini.readString("System", "Language", "Chinese"));
            // Writing an unrelated section and then rewriting the same key three times checks that
            // the last write wins and other keys are kept.
            ini.writeString("Other", "Key", "1");
            ini.writeString("System", "Language", "English");
            ini.writeString("System", "Language", "Chinese");
            ini.writeString("System", "Language", "English");
            // A new instance reads back from disk, so the value must have been persisted rather
            // than only held in memory.
            var reopened = new IniFile(path);
            Assert.Equal("English", reopened.readString("System", "Language", "Chinese"));
            Assert.Equal("1", reopened.readString("Other", "Key", ""));
            Assert.StartsWith("#### Ini File ####", File.ReadAllText(path).TrimStart('\uFEFF'));
        }
    }
}
