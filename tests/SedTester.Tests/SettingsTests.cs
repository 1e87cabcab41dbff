/*
 * Tests SedTesterSettings directly, without a window. The first test covers the expression list
 * and its dirty flag, the second covers storing and restoring window bounds, and the third covers
 * a Save and Load round trip through a temporary folder. A real change sets IsDirty. Setting a
 * value it already holds leaves IsDirty unchanged, and Cleanup clears it and reports whether it
 * was set.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SedTester.Classes;
using Xunit;

namespace SedTester.Tests
{
    /// <summary>The rules of SedTesterSettings that the expression list, the window and Settings.xml rest on.</summary>
    public class SettingsTests
    {
        [Fact]
        public void ExpressionList_IgnoresEmpty_MovesEqualEntries_AndFollowsTheTopOnRemove()
        {
            SedTesterSettings settings = new SedTesterSettings();
            // An empty expression is rejected with false and does not mark the settings dirty.
            Assert.False(settings.AddSedExpression(""));
            Assert.False(settings.IsDirty);

            settings.AddSedExpression("s/a/b/");
            settings.AddSedExpression("p");
            settings.Cleanup();
            // Adding the entry that is already at the top returns true but changes nothing, so the
            // settings stay clean after the Cleanup.
            Assert.True(settings.AddSedExpression("p"));
            Assert.False(settings.IsDirty);

            // This entry counts as equal to "s/a/b/" despite its case and spaces. It replaces that
            // entry at the top and marks the settings dirty.
            settings.AddSedExpression(" S/A/B/ ");
            Assert.True(settings.IsDirty);
            Assert.Equal(new[] { " S/A/B/ ", "p" }, settings.SedExpressions);

            settings.RemoveSedExpression(" S/A/B/ ");
            Assert.Equal(new[] { "p" }, settings.SedExpressions);
            // Removing the top entry moves LastSedExpression to the new top entry.
            Assert.Equal("p", settings.LastSedExpression);
        }

        [Fact]
        public void StoreWindow_KeepsTheNormalBoundsOfAMaximizedWindow_RestoreWindowMaximizes()
        {
            SedTesterSettings settings = new SedTesterSettings();
            using (Form window = new Form { Name = "Probe" })
            {
                window.SetBounds(20, 30, 400, 300);
                // The first store of a form name creates an entry and returns true. Storing the
                // same bounds again returns false.
                Assert.True(settings.StoreWindow(window));
                Assert.False(settings.StoreWindow(window));

                window.WindowState = FormWindowState.Maximized;
                window.SetBounds(0, 0, 800, 600);
                // While the form is maximized, its normal bounds 20, 30, 400, 300 are kept, and
                // only the Maximized flag is added.
                Assert.True(settings.StoreWindow(window));
            }
            SedTesterWindow stored = settings.WindowCoordinates[0];
            Assert.Equal(new[] { 20, 30, 400, 300 }, new[] { stored.Left, stored.Top, stored.Width, stored.Height });
            Assert.True(stored.Maximized);

            using (Form other = new Form { Name = "Other" })
            {
                // A form name with no stored entry is not restored.
                Assert.False(settings.RestoreWindow(other, false));
            }
            using (Form again = new Form { Name = "Probe" })
            {
                // The stored Maximized flag is applied to a new form with the same name.
                Assert.True(settings.RestoreWindow(again));
                Assert.Equal(FormWindowState.Maximized, again.WindowState);
            }
        }

        [Fact]
        public void SaveThenLoad_RoundTripsAndStartsClean_ADamagedFileThrows()
        {
            // The file gets its own Guid-named folder, so the finally block can remove everything
            // the test wrote.
            String file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + Path.DirectorySeparatorChar.ToString() + "Settings.xml");
            try
            {
                SedTesterSettings saved = new SedTesterSettings();
                saved.SedOpt_ExtRegex = true;
                saved.ScriptText = "1d\np";
                saved.AddSedExpression("s/x/y/");
                saved.WindowCoordinates.Add(new SedTesterWindow("SedTesterMain") { Left = 5, Maximized = true });
                SedTesterSettings.Save(saved, file);

                SedTesterSettings loaded = SedTesterSettings.Load(file);
                // A freshly loaded settings object starts clean even though every value was just
                // set from the file.
                Assert.False(loaded.IsDirty);
                Assert.True(loaded.SedOpt_ExtRegex);
                Assert.Equal("1d\np", loaded.ScriptText);
                Assert.Equal("s/x/y/", loaded.LastSedExpression);
                Assert.Equal(new[] { "s/x/y/" }, loaded.SedExpressions);
                Assert.Equal(5, loaded.WindowCoordinates[0].Left);
                Assert.True(loaded.WindowCoordinates[0].Maximized);

                loaded.SedOpt_ExtRegex = true;
                Assert.False(loaded.IsDirty);
                loaded.SedOpt_ExtRegex = false;
                // Changing the value back to false marks the settings dirty, so Cleanup returns
                // true and then leaves them clean.
                Assert.True(loaded.Cleanup());
                Assert.False(loaded.IsDirty);

                // The file is cut off and SplitLeft is not a number. Load is expected to throw an
                // InvalidOperationException or a subclass of it.
                File.WriteAllText(file, "<SedTesterSettings><SplitLeft>wide</SplitLeft>");
                Assert.ThrowsAny<InvalidOperationException>(() => SedTesterSettings.Load(file));
                SedTesterSettings.Save(saved, file); // the failed load left the file free to write
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(file), true);
            }
        }
    }
}
