using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorsaZa.Tests
{
    /// <summary>
    /// The main window as a user starts it: created with the program's output folder as the
    /// working folder, shown (which runs its Load), and driven through its own handlers.
    /// Modal dialogs that a handler pops are answered by a timer on the UI thread.
    /// </summary>
    internal sealed class FormHarness : IDisposable
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static readonly string ProgramFolder = Path.GetFullPath(Path.Combine(
            AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "src", "bin", "Debug"));

        public readonly MainForm Form;

        /// <summary>Texts of the message boxes shown so far.</summary>
        public readonly List<string> Messages = new List<string>();

        /// <summary>The button that closes the next dialogs.</summary>
        public DialogResult Answer = DialogResult.OK;

        /// <summary>The file name typed into the next file dialogs.</summary>
        public string FileDialogPath;

        /// <summary>Other dialogs seen, looked at before they are closed.</summary>
        public readonly List<Form> Dialogs = new List<Form>();
        public Action<Form> Inspect = f => { };

        private readonly Timer dialogTimer = new Timer { Interval = 50 };

        /// <param name="language">stored as [System] Language before the start; null leaves system.ini as it is</param>
        public FormHarness(string language = "English")
        {
            Environment.CurrentDirectory = ProgramFolder;
            if (language != null)
                new IniFile(@".\system.ini").writeString("System", "Language", language);
            dialogTimer.Tick += (s, e) => CloseDialogs();
            dialogTimer.Start();
            // Each start is a new process: no GD driver, with its texts in an earlier start's language, is left over.
            typeof(GxSeries).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            Form = new MainForm();
            Form.Show();
            Pump(200);
        }

        public T Field<T>(string name) => (T)typeof(MainForm).GetField(name, Members).GetValue(Form);

        public void SetField(string name, object value) => typeof(MainForm).GetField(name, Members).SetValue(Form, value);

        /// <summary>Calls a handler (or any method) of the form by name.</summary>
        public object Call(string method, params object[] args)
        {
            MethodInfo info = typeof(MainForm).GetMethods(Members).First(m => m.Name == method && m.GetParameters().Length == (args.Length == 0 ? 2 : args.Length));
            object result = info.Invoke(Form, args.Length == 0 ? new object[] { null, EventArgs.Empty } : args);
            Pump(50);
            return result;
        }

        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            } while (DateTime.Now < end);
        }

        private void CloseDialogs()
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Modal).ToList())
            {
                FieldInfo textField = dialog.GetType().GetField("msgbox_text", Members);
                if (textField != null)
                {
                    Messages.Add((string)textField.GetValue(dialog));
                }
                else if (FileDialogPath != null && dialog.GetType().Namespace == "System.Windows.Forms")
                {
                    Control nameBox = AllControls(dialog).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (nameBox != null)
                    {
                        nameBox.Text = FileDialogPath;
                        Button save = AllControls(dialog).OfType<Button>().First(b => b.DialogResult == DialogResult.None && b.Text.Replace("&", "") is string t && (t == "Save" || t == "Open"));
                        save.PerformClick();
                        continue;
                    }
                }
                else
                {
                    Dialogs.Add(dialog);
                    Inspect(dialog);
                }
                dialog.DialogResult = Answer;
            }
        }

        private static IEnumerable<Control> AllControls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));

        public void Dispose()
        {
            dialogTimer.Stop();
            Form.Close();
            Form.Dispose();
            Pump(50);
        }
    }
}
