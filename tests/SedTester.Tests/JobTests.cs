/*
 * Drives the SedTester main window as a user would, through the MainWindow helper. That helper
 * deletes Settings.xml unless asked to keep it, then creates and shows SedTesterMain. Controls are
 * found by name, values are set or buttons are clicked, and the result or explanation panel text
 * is read back. Tests that restore settings first write Settings.xml with SedTesterSettings.Save
 * and then build the helper with keepSettingsFile set to true. Test parallelization is disabled
 * for the assembly because every test shares the one Settings.xml beside the runner, and one test
 * changes the process-wide PATH.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SedTester.Classes;
using Xunit;

namespace SedTester.Tests
{
    /// <summary>One test a job of SedTester, through the main window as Program starts it.</summary>
    public class JobTests
    {
        /// <summary>
        /// With no settings file, the window must fall back to its built-in defaults.
        /// </summary>
        [Fact]
        public void Start_WithoutSettings_UsesDefaultsAndCentresTheWindow()
        {
            using (MainWindow w = new MainWindow())
            {
                // The title is expected to hold a four-part version number followed by " by ".
                Assert.Matches(@"^SedTester \d+\.\d+\.\d+\.\d+ by ", w.Form.Text);
                // Centred means half the spare screen width on each side. For example, on a
                // 1920-pixel-wide screen a 600-pixel form has a Left of 660.
                Assert.Equal((Screen.GetBounds(w.Form).Width - w.Form.Width) / 2, w.Form.Left);
                Assert.Equal((Screen.GetBounds(w.Form).Height - w.Form.Height) / 2, w.Form.Top);
                Assert.True(w.Find<CheckBox>("cbAutoCheck").Checked);
                Assert.False(w.Find<CheckBox>("cbQuiet").Checked);
            }
        }

        [Fact]
        public void Start_RestoresSettingsFile()
        {
            SedTesterSettings saved = new SedTesterSettings();
            // Window bounds are stored per form name, so the entry must be named SedTesterMain to
            // apply to the main form.
            saved.WindowCoordinates.Add(new SedTesterWindow("SedTesterMain") { Left = 40, Top = 30, Width = 616, Height = 418 });
            saved.SplitLeft = 400;
            saved.SedOpt_Quiet = true;
            saved.AutoCheck = false;
            saved.AddSedExpression("s/one/1/p");
            saved.AddSedExpression("2d");
            saved.LastSedExpression = "s/one/1/p";
            saved.ScriptText = "p\nq";
            saved.SaveInputText = true;
            saved.InputText = "one\ntwo";
            // The settings are saved to the same path the helper reads, so that the next window
            // finds them.
            SedTesterSettings.Save(saved, MainWindow.SettingsFile);

            // true keeps the file just written instead of deleting it.
            using (MainWindow w = new MainWindow(true))
            {
                Assert.Equal(new[] { 40, 30, 616, 418 }, new[] { w.Form.Left, w.Form.Top, w.Form.Width, w.Form.Height });
                Assert.Equal(400, w.Find<SplitContainer>("splitMain").SplitterDistance);
                Assert.True(w.Find<CheckBox>("cbQuiet").Checked);
                Assert.False(w.Find<CheckBox>("cbAutoCheck").Checked);
                ComboBox expression = w.Find<ComboBox>("sedExpression");
                Assert.Equal("s/one/1/p", expression.Text);
                // The entry added last, "2d", is listed first because added expressions go to the
                // top. The combo text comes from LastSedExpression, not from the top item.
                Assert.Equal(new[] { "2d", "s/one/1/p" }, expression.Items.Cast<String>());
                Assert.Equal(new[] { "p", "q" }, w.Find<TextBox>("sedScript").Lines);
                Assert.True(w.Find<CheckBox>("cbSaveText").Checked);
                Assert.Equal(new[] { "one", "two" }, w.Find<TextBox>("sourceText").Lines);
            }
        }

        /// <summary>
        /// Only the first result comes from a click. The other two come from ticking an option,
        /// which must trigger a new check by itself.
        /// </summary>
        [Fact]
        public void Check_ShowsSedResult_AndTickedOptionsCheckAgain()
        {
            using (MainWindow w = new MainWindow())
            {
                w.Check("s/(a|c)/X/p", "a\nc");
                // Without the extended-regex option, the parentheses and bar are literal in sed's
                // basic regex, so no line is substituted and each input line is printed once by
                // auto-print.
                Assert.Equal("a\nc", w.Result);
                w.Find<CheckBox>("cbQuiet").Checked = true;
                // With quiet ticked, auto-print is off, and p prints nothing because no
                // substitution succeeded.
                Assert.Equal("", w.Result);
                w.Find<CheckBox>("cbExtRegex").Checked = true;
                // With extended regex ticked, (a|c) is an alternation, so both lines become X and
                // are printed once by p.
                Assert.Equal("X\nX", w.Result);
            }
        }

        [Fact]
        public void Check_ReadsSedsOutputWhileWritingALargeInput()
        {
            // Some 190 KB, more than the pipes to and from sed hold; a sed still running after 20 s is killed
            String input = String.Concat(Enumerable.Repeat(new String('b', 63) + "\n", 3000));
            using (MainWindow w = new MainWindow())
            {
                w.Find<TextBox>("sourceText").Text = input;
                // Every process named sed is killed after 20 s. A check that deadlocks on full
                // pipes therefore ends and fails the assertion instead of hanging the run. The
                // timer is disposed once Check returns.
                using (new System.Threading.Timer(_ => { foreach (Process sed in Process.GetProcessesByName("sed")) { sed.Kill(); } }, null, 20000, System.Threading.Timeout.Infinite))
                {
                    w.Check("y/b/B/");
                }
                // The result panel is expected without the final newline, so it is trimmed from
                // the expected text.
                Assert.Equal(input.Replace('b', 'B').TrimEnd('\n'), w.Result);
            }
        }

        /// <summary>
        /// The verbatim strings are what sed must receive unchanged. For example, s/\\/X/g matches
        /// a single backslash, and "a x\\" appends the text x\ after the line.
        /// </summary>
        [Theory]
        [InlineData(@"s/\\/X/g", @"a\b", "aXb")]
        [InlineData(@"s/""q""/Q/", @"say ""q""", "say Q")]
        [InlineData(@"s/\""/Q/", @"a""b", "aQb")]
        [InlineData(@"a x\\", "ab", "ab\nx\\")]
        public void Check_PassesQuotesAndBackslashesToSedUnchanged(String expression, String input, String expected)
        {
            using (MainWindow w = new MainWindow())
            {
                w.Check(expression, input);
                Assert.Equal(expected, w.Result);
            }
        }

        [Fact]
        public void ScriptMode_RunsScriptFromATemporaryFileAndDeletesIt()
        {
            using (MainWindow w = new MainWindow())
            {
                w.Find<CheckBox>("cbSedScript").Checked = true;
                // Script mode must show the script pane and disable the single-expression combo
                // and its add and delete buttons.
                Assert.False(w.Find<SplitContainer>("splitSed").Panel1Collapsed);
                Assert.False(w.Find<ComboBox>("sedExpression").Enabled);
                Assert.False(w.Find<Button>("addItem").Enabled);
                Assert.False(w.Find<Button>("delItem").Enabled);

                // The tmp* snapshot taken before and compared after the check shows that the
                // script file written for sed was removed again.
                String[] before = Directory.GetFiles(Path.GetTempPath(), "tmp*");
                w.Check("s/o/0/\n2d", "one\ntwo\nthree");
                Assert.Equal("0ne\nthree", w.Result);
                Assert.Equal(before, Directory.GetFiles(Path.GetTempPath(), "tmp*"));
            }
        }

        [Fact]
        public void SedError_ShowsSedsMessageAndExitCode()
        {
            using (MainWindow w = new MainWindow())
            {
                // /dev/full rejects every write, so sed's w command fails when it flushes. The
                // panel is expected to show sed's message followed by the exit code on the last
                // line.
                w.Check("w /dev/full", "abc");
                Assert.Contains("sed: couldn't flush", w.Result);
                Assert.EndsWith("\nError 4", w.Result);
            }
        }

        [Fact]
        public void SedNotFound_ShowsOsErrorAndHint()
        {
            String path = Environment.GetEnvironmentVariable("PATH");
            // PATH is pointed at a directory that does not exist, so starting sed fails at the
            // operating-system level.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Path.GetTempPath(), "no-sed-here"));
            try
            {
                using (MainWindow w = new MainWindow())
                {
                    w.Check("p", "x");
                    Assert.StartsWith("OS error while executing : ", w.Result);
                    Assert.Contains("This usually means that sed(.exe) can not be found.", w.Result);
                }
            }
            finally
            {
                // PATH is process-wide, so it is restored even if an assertion throws, because
                // later tests need sed.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void ExpressionList_AddMovesAnEqualEntryToTheTop_DelRemoves()
        {
            using (MainWindow w = new MainWindow())
            {
                ComboBox expression = w.Find<ComboBox>("sedExpression");
                Button add = w.Find<Button>("addItem");
                Button del = w.Find<Button>("delItem");
                // " S/A/B/ " counts as equal to "s/a/b/" despite the case and spaces. The newer
                // spelling replaces the old entry at the top, leaving two entries.
                foreach (String e in new[] { "s/a/b/", "p", " S/A/B/ " })
                {
                    expression.Text = e;
                    add.PerformClick();
                }
                Assert.Equal(new[] { " S/A/B/ ", "p" }, expression.Items.Cast<String>());

                expression.Text = "p";
                // Delete removes the entry matching the current text, clears the combo, and
                // disables both buttons while the text is empty.
                del.PerformClick();
                Assert.Equal(new[] { " S/A/B/ " }, expression.Items.Cast<String>());
                Assert.Equal("", expression.Text);
                Assert.False(add.Enabled);
                Assert.False(del.Enabled);
            }
        }

        [Fact]
        public void Close_SavesChangedSettings_NextStartRestoresThem()
        {
            using (MainWindow first = new MainWindow())
            {
                // Three options are changed and the input is checked, so the settings become dirty
                // and Close must write them.
                first.Find<CheckBox>("cbText").Checked = true;
                first.Find<CheckBox>("cbSaveText").Checked = true;
                first.Find<CheckBox>("cbSedScript").Checked = true;
                first.Check("1d\np", "kept input");
                first.Form.Close();
                Assert.True(File.Exists(MainWindow.SettingsFile));

                // true keeps the file written by the first window, so this window restores from
                // it.
                using (MainWindow second = new MainWindow(true))
                {
                    Assert.True(second.Find<CheckBox>("cbText").Checked);
                    Assert.True(second.Find<CheckBox>("cbSedScript").Checked);
                    Assert.Equal(new[] { "1d", "p" }, second.Find<TextBox>("sedScript").Lines);
                    Assert.Equal("kept input", second.Find<TextBox>("sourceText").Text);

                    // Nothing changed since the start: nothing is written
                    File.Delete(MainWindow.SettingsFile);
                    second.Form.Close();
                    // Settings.xml is written on close only when something changed. An untouched
                    // session therefore recreates no file.
                    Assert.False(File.Exists(MainWindow.SettingsFile));
                }
            }
        }

        [Fact]
        public void Close_WithoutSaveInputText_KeepsNoInputText()
        {
            using (MainWindow w = new MainWindow())
            {
                w.Check("p", "not kept");
                w.Form.Close();
                // cbSaveText is unticked by default, so the input is not stored and the saved
                // InputText is empty.
                Assert.Equal("", SedTesterSettings.Load(MainWindow.SettingsFile).InputText);
            }
        }

        [Fact]
        public void Autocheck_ChecksAgainAfterTypingStops_OnlyWhileTicked()
        {
            using (MainWindow w = new MainWindow())
            {
                TextBox input = w.Find<TextBox>("sourceText");
                w.Check("s/b/B/", "abc");
                input.Text = "bob";
                // Right after typing, the result is still the old one. The new check runs only
                // after a pause, which PumpUntil waits up to 3 s to see.
                Assert.Equal("aBc", w.Result);
                Assert.True(MainWindow.PumpUntil(() => w.Result == "Bob", 3000));

                w.Find<CheckBox>("cbAutoCheck").Checked = false;
                input.Text = "cab";
                // The message loop is pumped for 1.5 s so that a pending autocheck would have had
                // time to run. The result must stay unchanged.
                MainWindow.PumpUntil(() => false, 1500);
                Assert.Equal("Bob", w.Result);
            }
        }

        [Fact]
        public void CtrlA_SelectsAllTextOfATextBox()
        {
            using (MainWindow w = new MainWindow())
            {
                TextBox input = w.Find<TextBox>("sourceText");
                input.Text = "select all of this";
                // The selection is cleared first, so the full-length selection afterwards can only
                // come from the key handling.
                input.Select(0, 0);
                // OnKeyDown is protected, so reflection is used to deliver Ctrl+A to the text box
                // as a key event without a real keystroke.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(input, new object[] { new KeyEventArgs(Keys.Control | Keys.A) });
                Assert.Equal(input.Text.Length, input.SelectionLength);
            }
        }
    }
}
