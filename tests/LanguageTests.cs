/*
 * Checks the window's language handling: control captions come from the form's layout resources
 * and code-set texts from Properties resources, per culture; the chosen language is stored under
 * [System] Language in system.ini in the program folder; and a start without that file comes up in
 * Chinese. The last test compares resource keys only, without the window.
 */
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TorsaZa.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void SwitchChangesTheTextsAndIsStored()
        {
            using (var ui = new FormHarness())
            {
                // The same system.ini the harness writes, in the folder it makes the working
                // folder.
                var ini = new IniFile(Path.Combine(FormHarness.ProgramFolder, "system.ini"));
                ComponentResourceManager layout = new ComponentResourceManager(typeof(MainForm));
                Label portLabel = ui.Field<Label>("labelComPort");
                Button openButton = ui.Field<Button>("btnOpenComPort");
                string english = portLabel.Text;
                // The harness stores English by default, so the label matches the en-US layout
                // text.
                Assert.Equal(layout.GetString("labelComPort.Text", CultureInfo.GetCultureInfo("en-US")), english);

                // From English the toggle goes to Chinese, changing layout captions and texts set
                // from Properties resources alike.
                ui.Call("toolStripButtonChineseEnglish_Click");
                Assert.Equal(layout.GetString("labelComPort.Text", CultureInfo.GetCultureInfo("zh-CN")), portLabel.Text);
                Assert.NotEqual(english, portLabel.Text);
                Assert.Equal(Properties.Resources.ResourceManager.GetString("OpenCommPort", CultureInfo.GetCultureInfo("zh-CN")), openButton.Text);
                Assert.Equal("Chinese", ini.readString("System", "Language", ""));

                ui.Call("englishToolStripMenuItem_Click");
                Assert.Equal(english, portLabel.Text);
                Assert.Equal("English", ini.readString("System", "Language", ""));
            }
        }

        [Fact]
        public void ProgramStartsInTheStoredLanguageChineseByDefault()
        {
            string ini = Path.Combine(FormHarness.ProgramFolder, "system.ini");
            // No file and a null language, so nothing is stored and the program falls back to its
            // default.
            File.Delete(ini);
            using (var ui = new FormHarness(null))
            {
                Assert.Equal("zh-CN", Thread.CurrentThread.CurrentUICulture.Name);
                Assert.Equal(new ComponentResourceManager(typeof(MainForm)).GetString("labelComPort.Text", CultureInfo.GetCultureInfo("zh-CN")),
                    ui.Field<Label>("labelComPort").Text);
            }
        }

        [Fact]
        public void EveryNeutralTextHasItsChineseTwin()
        {
            foreach (ResourceManager manager in new[] { Properties.Resources.ResourceManager, new ComponentResourceManager(typeof(MainForm)) })
            {
                // Only strings that are shown: keys without a dot (Properties texts) or ending in
                // .Text (control captions).
                var neutral = manager.GetResourceSet(CultureInfo.InvariantCulture, true, false).Cast<DictionaryEntry>()
                    .Where(e => e.Value is string).Select(e => (string)e.Key)
                    .Where(k => !k.Contains(".") || k.EndsWith(".Text")).ToList();
                // tryParents is false, so only keys present in the zh-CN resources count, not ones
                // falling back to neutral.
                var chinese = manager.GetResourceSet(CultureInfo.GetCultureInfo("zh-CN"), true, false).Cast<DictionaryEntry>()
                    .Select(e => (string)e.Key).ToList();
                Assert.NotEmpty(neutral);
                Assert.Empty(neutral.Except(chinese));
            }
        }
    }
}
