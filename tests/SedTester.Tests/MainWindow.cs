using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SedTester;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SedTester.Tests
{
    /// <summary>Test helper: SedTesterMain created and shown as Program starts it, beside a Settings.xml
    /// that the test laid or none; the Settings.xml left beside the runner is removed on Dispose.</summary>
    internal sealed class MainWindow : IDisposable
    {
        /// <summary>
        /// Every window shares this file beside the runner, which is why the assembly turns test
        /// parallelization off.
        /// </summary>
        public static readonly String SettingsFile = Path.Combine(Application.StartupPath, "Settings.xml");

        public readonly SedTesterMain Form;

        public MainWindow(Boolean keepSettingsFile = false)
        {
            // File.Delete does not throw when the file is missing, so a first run starts from
            // defaults.
            if (!keepSettingsFile) { File.Delete(SettingsFile); }
            Form = new SedTesterMain();
            // Show raises the form's Load event before any test reads a control.
            Form.Show();
        }

        public T Find<T>(String name) where T : Control
        {
            // Searches nested controls; a wrong name throws on [0] rather than returning null.
            return (T)Form.Controls.Find(name, true)[0];
        }

        public String Result { get { return Find<RichTextBox>("resultText").Text; } }

        public String Explained { get { return Find<RichTextBox>("explainText").Text; } }

        /// <summary>Types the expression (or the script, in script mode) and clicks Check.</summary>
        public void Check(String expression, String input = null)
        {
            // A null input leaves the source text as it is.
            if (input != null) { Find<TextBox>("sourceText").Text = input; }
            if (Find<CheckBox>("cbSedScript").Checked) { Find<TextBox>("sedScript").Text = expression; }
            else { Find<ComboBox>("sedExpression").Text = expression; }
            Find<Button>("butCheck").PerformClick();
        }

        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        public static Boolean PumpUntil(Func<Boolean> condition, Int32 milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
            {
                // DoEvents lets the window's timers, such as autocheck, run on this thread.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // Tested once more, so a condition met during the last pass still counts.
            return condition();
        }

        public void Dispose()
        {
            // A test that already closed the form has disposed it, and closing again would throw.
            if (!Form.IsDisposed) { Form.Close(); }
            // Also removes what closing just wrote.
            File.Delete(SettingsFile);
        }
    }
}
