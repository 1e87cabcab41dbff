/*
 * Runs sed expressions through the main window's Check and compares the text of its explanation
 * panel against expected fragments. The Explain helper builds a fresh window for each expression
 * and disposes it afterwards, which also removes the Settings.xml beside the runner. The theories
 * match only the part of the explanation a row is about. Addresses and regex selects are checked
 * with Contains, commands with EndsWith, and error reports with EndsWith. The group fact compares
 * the whole text.
 */
using System;
using Xunit;

namespace SedTester.Tests
{
    /// <summary>The Explained panel's parser, one row a branch.</summary>
    public class ExplainTests
    {
        /// <summary>
        /// Returns the explanation the window shows after one Check. Nothing is read from the
        /// result panel, so a sed failure does not affect what is compared.
        /// </summary>
        private static String Explain(String expression)
        {
            using (MainWindow w = new MainWindow())
            {
                // A newline means a multi-line script, so script mode is ticked first. Check then
                // writes into the script box instead of the expression combo. For example,
                // "i\\\nfirst\\\nsecond" goes to the script box and "3p" goes to the combo.
                w.Find<System.Windows.Forms.CheckBox>("cbSedScript").Checked = expression.Contains("\n");
                w.Check(expression);
                return w.Explained;
            }
        }

        /// <summary>
        /// Each row names one address or regex form and the label the explanation gives it. In the
        /// verbatim rows, escaped separators such as \/ are expected to stay in the shown regex as
        /// typed.
        /// </summary>
        [Theory]
        [InlineData("3p", "Line-Address:\n  3\ncmd: p ")]
        [InlineData("$d", "  $ (last-line)\n")]
        [InlineData("2,4p", "  2,4 (line-range)\n")]
        [InlineData("1~2d", "  1~2 (step)\n")]
        [InlineData("2,+1d", "  2,+1 (line-range) (+)\n")]
        [InlineData("3,$!d", "  3,$ (range-to-last) [Negated!]\n")]
        [InlineData("0,/re/d", "  0,/<regex>: re/\n")]
        [InlineData("/abc/Id", "Line-Select:\n  <regex> : abc\n  regex-flag : I\n")]
        [InlineData(@"\%x%d", "  <regex> : x\n")]
        [InlineData(@"/a\/b/d", @"  <regex> : a\/b")]
        [InlineData(@"/a\/\//d", "  <regex> : a\\/\\/\n")]
        [InlineData("/x/!p", "  regex-flag : ! [Negated!]\n")]
        public void Explain_AddressesAndRegexSelects(String expression, String expected)
        {
            // Contains is used because the panel also lists the command that follows the address.
            Assert.Contains(expected, Explain(expression));
        }

        /// <summary>
        /// Each row checks the tail of the explanation for one command with its arguments. In the
        /// fourth row, sed sees s/a\\/\\/g. The doubled backslash is an escaped backslash and does
        /// not escape the separator, so the regex is a\\, the replacement is \\ and the flags are
        /// g.
        /// </summary>
        [Theory]
        [InlineData("s|a|b|2g", "cmd: s/<regex>/<replace>/<flags> : substitute <regex> by <replace>, applying optional flags, separator set on first use\n"
            + "  separator : |\n  <regex>   : a\n  <replace> : b\n  <flags>   : 2g")]
        [InlineData(@"s/a\/\//\/\//", "  <regex>   : a\\/\\/\n  <replace> : \\/\\/\n  <flags>   : ")]
        [InlineData(@"y/\/\//\/\//", "  <src-chars> : \\/\\/\n  <dst-chars> : \\/\\/")]
        [InlineData(@"s/a\\/\\/g", "  <regex>   : a\\\\\n  <replace> : \\\\\n  <flags>   : g")]
        [InlineData("y/abc/xy/", "  separator   : / (default)\n  <src-chars> : abc\n  <dst-chars> : xy\n  source-length != dest-length!")]
        [InlineData("a foo", "  text :  foo")]
        [InlineData("i\\\nfirst\\\nsecond", "cmd: i\\<text>[\\<moretext>] : insert text immediately, opt. multi-line text\n  text : first\n         second")]
        [InlineData("q 5", "  exit-code : 5")]
        [InlineData("l 0", "  wrap-column : 0 (not wrapped)")]
        [InlineData("r in.txt", "  filename : in.txt")]
        [InlineData("r \"a b\";p", "  filename : a b\n; <cmd-separator>\ncmd: p : print pattern space to stdout (usually combined with -n option)")]
        [InlineData("e echo hi", "  command : echo hi")]
        [InlineData("b end", "cmd: b [label] : branch to label or start next cycle\n  label : end")]
        [InlineData("v 4.2", "cmd: v <version> : require sed to have version <version> or newer, breaks otherwise\n  version : 4.2")]
        public void Explain_CommandsAndTheirArguments(String expression, String expected)
        {
            // EndsWith pins the arguments as the last thing written, with no trailing newline.
            Assert.EndsWith(expected, Explain(expression));
        }

        /// <summary>
        /// Several comment lines are gathered under one Comment heading. Each nested group indents
        /// its lines by two more spaces, and the closing brace returns to the indent of its opening
        /// brace.
        /// </summary>
        [Fact]
        public void Explain_IndentsGroupsAndGathersCommentLines()
        {
            Assert.Equal("Comment:\n  # one\n  # two\n"
                + "Line-Address:\n  1\n"
                + "{ <begin cmd-group>\n"
                + "  cmd: p : print pattern space to stdout (usually combined with -n option)\n"
                + "  ; <cmd-separator>\n"
                + "  { <begin cmd-group>\n"
                + "    cmd: d : delete pattern space, start next cycle\n"
                + "  } <end cmd-group>\n"
                + "} <end cmd-group>",
                Explain("# one\n# two\n1{p;{d}}"));
        }

        /// <summary>
        /// Three malformed inputs are checked: an unmatched close brace, an unclosed group and an
        /// unterminated substitute. The expected texts are compared exactly as the panel words
        /// them.
        /// </summary>
        [Theory]
        [InlineData("}", "} <end cmd-group>\nerror : to many end-groups")]
        [InlineData("{p", "  error : less closing braces than opening braces")]
        [InlineData("s/a", "Error during parsing, ignored.")]
        public void Explain_ReportsTheErrorsItNotices(String expression, String expected)
        {
            Assert.EndsWith(expected, Explain(expression));
        }
    }
}
