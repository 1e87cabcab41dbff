/*
 * Runs the external sed program on the input text and shows its output, and separately parses the
 * same expression or script itself to build an indented, line-by-line explanation. The constructor
 * loads persisted settings, restores the window, fills the controls and lays out the three nested
 * split containers; closing the form copies the control state back and saves it. Edits restart a
 * one-second idle timer, and when Autocheck is on its tick runs sed and the explainer.
 * StartProcessing, the Check button, option changes and the script toggle run both at once. In
 * script mode the multi-line script box replaces the single-line expression combo, and multi-line
 * text is handed to sed through a temporary script file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using SedTester.Classes;

namespace SedTester
{
	public partial class SedTesterMain : Form
	{
		/// <summary>
		/// Public constants for use elsewhere; APP_TITLE takes the assembly version as its {0}
		/// placeholder.
		/// </summary>
		public static string APP_MUTEX_NAME = "SedTestermutex";
		public static string APP_NAME = "SedTester";
		public static string APP_TITLE = "SedTester {0} by Sam Sample for N.A.N.Y. 2015 on www.DonationCoder.com";
		
		/// <summary>
		/// Shared settings instance; the constructor replaces it with the loaded file and keeps
		/// this default if loading throws.
		/// </summary>
		public static SedTesterSettings GlobalSedTesterSettings = new SedTesterSettings();

		/// <summary>
		/// Each parameter ends in a space, so buildSedParameterlist can concatenate them and the
		/// script argument follows directly.
		/// </summary>
		private static string SED_COMMAND = "sed";
		private static string SED_PARAM_QUIET = "-n ";
		private static string SED_PARAM_EXTREGEX = "-r ";
		private static string SED_PARAM_TEXT = "--text ";
		private static string SED_PARAM_REGEX = "-e ";
		private static string SED_PARAM_FILE = "-f ";
		
		/// <summary>
		/// Number of spaces added per nesting level in the explanation pane, used for addresses,
		/// command arguments and { } groups.
		/// </summary>
		private static int indentSize = 2;
		
		/// <summary>
		/// Address syntax tokens the explainer recognises: "1~2" is a step, "1,5" a range, "1,+3"
		/// or "1,~4" a relative end, "$" the last line and a trailing "!" negates.
		/// </summary>
		private static string EXPR_ADDR_STEPSEPARATOR = "~";
		private static string EXPR_ADDR_RANGESEPARATOR = ",";
		private static string EXPR_ADDR_STEPUNTILSEPARATOR = "+";
		private static string EXPR_ADDR_LASTLINE = "$";
		private static string EXPR_ADDR_NEGATE = "!";
		private static string EXPR_SEPARATOR = ";";
		private static string EXPR_GROUP_OPEN = "{";
		private static string EXPR_GROUP_CLOSE = "}";
		/// <summary>
		/// Each pattern is anchored with ^, so it only matches at the start of the substring passed
		/// to the Get helpers.
		/// </summary>
		private static string REGEX_NUMERIC_OR_LAST = @"^(\$|\d+)";
		private static string REGEX_NUMERIC_OR_DOT = @"^([\d\.]+)";
		private static string REGEX_NUMERIC = @"^(\d+)";
		private static string REGEX_LABEL = @"^([a-zA-Z_][a-zA-Z_0-9]*)";
		/// <summary>
		/// Single-character class of bytes accepted in an unquoted filename; GetAFilename stops at
		/// the first character outside it.
		/// </summary>
		private static string REGEX_CHARACTERS = @"[a-zA-Z0-9\-\._!@#~$%^&\(\)\+]";
		
		/// <summary>
		/// Holds two characters, slash and backslash; a backslash introduces a custom regex-address
		/// delimiter, as in \%re%.
		/// </summary>
		private static string EXPR_REGEX_DELIMITER = "/\\";
		private static string EXPR_REGEX_FLAGS = "IM!";
		/// <summary>
		/// Every single-character command the explainer knows; a character's index here selects its
		/// description in SED_LONG_COMMANDS, so both must keep the same order and length (35
		/// entries each).
		/// </summary>
		private static string SED_COMMANDS = ";{}qdpnsyaic=lrwDNPhHgGxRWQeF:btTzv";
		/// <summary>
		/// Descriptions get this prefix except for the separator and group braces listed in
		/// SED_LONG_COMMAND_NOPREFIX.
		/// </summary>
		private static string SED_LONG_COMMAND_PREFIX = "cmd: ";
		private static string SED_LONG_COMMAND_NOPREFIX = ";{}";
		
		/// <summary>
		/// Index-aligned with SED_COMMANDS; the leading comment on each entry names the command
		/// character it belongs to.
		/// </summary>
		private static string[] SED_LONG_COMMANDS = new String[] { 
			/* ; */	"; <cmd-separator>",
			/* { */ "{ <begin cmd-group>",
			/* } */ "} <end cmd-group>",
			/* q */ "q [exit-code]: exit script with an optional exit-code",
			/* d */ "d : delete pattern space, start next cycle",
			/* p */ "p : print pattern space to stdout (usually combined with -n option)",
			/* n */ "n : next, print to output unless -n option used and start next cycle",
			/* s */ "s/<regex>/<replace>/<flags> : substitute <regex> by <replace>, applying optional flags, separator set on first use",
			/* y */ "y/<src-chars>/<dst-chars>/ : character replace src-char with corresponding dst-char, separator set on first use",
			/* a */ @"a\<text>[\<moretext>] : append text after current cycle, opt. multi-line text",
			/* i */ @"i\<text>[\<moretext>] : insert text immediately, opt. multi-line text",
			/* c */ @"c\<text>[\<moretext>] : remove addressed line(s) and replace by, opt. multi-line, text",
			/* = */ "= : print linenumber of the input",
			/* l */ "l <wrap-column> : print pattern space formatted, lines wrapped at <wrap-column>, 0 = no wrapping",
			/* r */ "r <filename> : read and insert content of filename after current line",
			/* w */ "w <filename> : write pattern space to filename",
			/* D */ "D : Delete upto new-line, start next cycle",
			/* N */ "N : Add new-line to pattern space, add next input line",
			/* P */ "P : Print pattern space up to first new-line",
			/* h */ "h : Replace hold space with pattern space",
			/* H */ "H : Add new-line to hold space and append pattern space",
			/* g */ "g : Replace pattern space by hold space",
			/* G */ "G : Append new-line to pattern space and append hold space to pattern space",
			/* x */ "x : Exchange contents of pattern space and hold space",
			/* R */ "R <filename> : Read 1 line from file and append to output after current line",
			/* W */ "W <filename> : Write to filename up until first new-line",
			/* Q */ "Q [exit-code] : exit script like q, but without writing current line to output",
			/* e */ "e [<command>] : Execute command, or pattern space if no command specified, and take output from that as next input",
			/* F */ "F : print current filename to output",
			/* : */ ":<label> : define a label",
			/* b */ "b [label] : branch to label or start next cycle",
			/* t */ "t [label] : transfer to label or start next cycle if previous substitute was executed",
			/* T */ "T [label] : transfer to label or start next cycle if previous substitute was not executed",
			/* z */	"z : zap clear out pattern space",
			/* v */ "v <version> : require sed to have version <version> or newer, breaks otherwise"
			};
		
		/// <summary>
		/// A command-position character found in this string starts a comment that runs to the end
		/// of the line.
		/// </summary>
		private static string SED_COMMENTS = "#";


		/// <summary>
		/// Settings path, chosen in the constructor and used again on close for saving.
		/// </summary>
		private string GlobalSettingsFile;

		/// <summary>
		/// Only the value 1 makes runSedProcess add trace lines to the result pane.
		/// </summary>
		private int debugLevel;
		/// <summary>
		/// Set by every text edit and cleared by the idle tick after it runs sed, so the timer only
		/// reruns when something changed.
		/// </summary>
		private bool globalChanged;
		/// <summary>
		/// Set while a timer-driven run is in progress; a tick that sees it set does nothing.
		/// </summary>
		private bool IsTimerUpdating;

		/// <summary>
		/// Path of the script file written for a multi-line run; runSedProcess deletes it and
		/// resets this to empty afterwards.
		/// </summary>
		private string TempFileName = "";
		public SedTesterMain()
		{
			InitializeComponent();

			// Check if the app is installed to PROGRAM FILES and switch to APPDATA if so 
			GlobalSettingsFile = Application.StartupPath + Path.DirectorySeparatorChar + "Settings.xml";
			// Uses Settings.xml next to the executable unless that path lies under a Program Files
			// or common programs folder. Because && binds tighter than ||, each folder test is
			// "folder known and path starts with it"; an empty folder path is skipped, since every
			// path would start with it.
			if( (! System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles).Equals(""))
						&& GlobalSettingsFile.StartsWith(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles))
					||
					(! System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86).Equals(""))
						&& GlobalSettingsFile.StartsWith(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86))
					||
					(! System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonPrograms).Equals(""))
						&& GlobalSettingsFile.StartsWith(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonPrograms)))
			{
				// Redirects to a per-user folder named after APP_NAME under application data.
				GlobalSettingsFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)
					+ Path.DirectorySeparatorChar + APP_NAME + Path.DirectorySeparatorChar + "Settings.xml";
			}
			// A load failure only warns; the default settings object stays in place and is written
			// to this path on close.
			try
			{
				GlobalSedTesterSettings = SedTesterSettings.Load(GlobalSettingsFile);
			}
			catch (Exception)
			{
				MessageBox.Show("Settingsfile '" + GlobalSettingsFile + "'\nseems damaged, using default settings."
					, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			// The entry assembly's version fills the {0} slot of APP_TITLE.
			String ver = Assembly.GetEntryAssembly().GetName().Version.ToString();
			this.Text = String.Format(APP_TITLE, ver);

			// Window position and size are restored before the controls are filled, so the layout
			// below is computed from the restored client size.
			GlobalSedTesterSettings.RestoreWindow(this);

			// Pumps pending messages so the restored window geometry is applied before sizes are
			// read below.
			Application.DoEvents();

			// Setting these check boxes to a value other than their designer default raises
			// CheckedChanged, which runs StartProcessing immediately, so sed can run several times
			// during construction.
			loadExpressionsCombo(GlobalSedTesterSettings.LastSedExpression);
			cbQuiet.Checked = GlobalSedTesterSettings.SedOpt_Quiet;
			cbExtRegex.Checked = GlobalSedTesterSettings.SedOpt_ExtRegex;
			cbText.Checked = GlobalSedTesterSettings.SedOpt_Text;
			
			cbSaveText.Checked = GlobalSedTesterSettings.SaveInputText;
			// Stored text uses "\n" line breaks; Split gives one entry per line and Lines rejoins
			// them with the box's own line breaks.
			sourceText.Text = "";
			sourceText.Lines = GlobalSedTesterSettings.InputText.Split('\n');
			// Setting Lines leaves a trailing break after the last entry, and a stored text that
			// ends in "\n" also yields an empty final line; trimming removes these trailing
			// newlines.
			sourceText.Text = sourceText.Text.TrimEnd('\n');
			
			cbAutoCheck.Checked = GlobalSedTesterSettings.AutoCheck;

			// The script text is restored in the same way as the input text.
			sedScript.Lines = GlobalSedTesterSettings.ScriptText.Split('\n');
			sedScript.Text = sedScript.Text.TrimEnd('\n');

			// Calculate sizes and positions
			if (Program.IsRunningOnWindows())
			{
				// This does NOT work on mono!
				splitMain.Width = ClientSize.Width - splitMain.Left*2;
				// Fills the client area below the option row, leaving the left offset as a margin
				// at the right and bottom.
				splitMain.Height = ClientSize.Height - (splitMain.Top + splitMain.Left*2);
				// A stored distance of zero or less means nothing was saved, so the designer value
				// is kept.
				if (GlobalSedTesterSettings.SplitLeft > 0) { splitMain.SplitterDistance = GlobalSedTesterSettings.SplitLeft; }

				// On Unix the panel sizes are derived from splitter distances instead of reading
				// Panel1 and Panel2 sizes.
				if (Program.IsRunningOnUnix())
				{
					splitSed.Width = splitMain.SplitterDistance;
					splitSed.Height = splitMain.Height;
					explainText.Width = splitMain.Width - (splitMain.SplitterDistance + splitMain.SplitterWidth);
					explainText.Height = splitMain.Height - explainText.Top;
				} else {
					// Each nested splitter is sized to its parent panel before its own distance is
					// restored, because the distance is limited by the container size and the
					// panel minimum sizes.
					splitSed.Width = splitMain.Panel1.Width;
					splitSed.Height = splitMain.Panel1.Height;
					explainText.Width = splitMain.Panel2.Width;
					explainText.Height = splitMain.Panel2.Height;
				}
				// Restored only after splitSed has its final size, so the stored distance fits
				// inside it.
				if (GlobalSedTesterSettings.SplitScript > 0) { splitSed.SplitterDistance = GlobalSedTesterSettings.SplitScript; }

				if (Program.IsRunningOnUnix())
				{
					splitCnt.Width = splitSed.Width;
					// On Unix the lower panel height is the remaining height after the upper panel
					// and the splitter bar.
					splitCnt.Height = splitSed.Height - (splitSed.SplitterDistance + splitSed.SplitterWidth); 
				} else {
					splitCnt.Width = splitSed.Panel2.Width;
					splitCnt.Height = splitSed.Panel2.Height;
				}
				// Restored last so the stored input/result split fits the container just sized.
				if (GlobalSedTesterSettings.SplitHeight > 0) { splitCnt.SplitterDistance = GlobalSedTesterSettings.SplitHeight; }

				if (Program.IsRunningOnUnix())
				{
					sedScript.Width = splitSed.Width;
					// Fits the text boxes to their panels below the 20-pixel label row, given by
					// each box's Top, and keeps the save check box right-aligned 1 pixel from the
					// panel edge.
					sedScript.Height = splitSed.Height - (splitSed.SplitterDistance - sedScript.Top);
					cbSaveText.Left = splitCnt.Width - (cbSaveText.Width + 1);
					sourceText.Width = splitCnt.Width;
					sourceText.Height = splitCnt.Height - (splitCnt.SplitterDistance - sourceText.Top);
					resultText.Width = splitCnt.Width;
					resultText.Height = splitCnt.Height - (splitCnt.SplitterDistance + splitCnt.SplitterWidth + resultText.Top);
				} else {
					sedScript.Width = splitSed.Panel1.Width;
					sedScript.Height = splitSed.Panel1.Height - sedScript.Top;
					cbSaveText.Left = splitCnt.Panel1.Width - (cbSaveText.Width + 1);
					sourceText.Width = splitCnt.Panel1.Width;
					sourceText.Height = splitCnt.Panel1.Height - sourceText.Top;
					resultText.Width = splitCnt.Panel2.Width;
					resultText.Height = splitCnt.Panel2.Height - resultText.Top;
				}
			} else {
				// Moving around these splits doesn't seem to work directly on mono
				if (GlobalSedTesterSettings.SplitLeft > 0) { splitMain.SplitterDistance = GlobalSedTesterSettings.SplitLeft; }

				if (GlobalSedTesterSettings.SplitScript > 0) { splitSed.SplitterDistance = GlobalSedTesterSettings.SplitScript; }
				
				if (GlobalSedTesterSettings.SplitHeight > 0) { splitCnt.SplitterDistance = GlobalSedTesterSettings.SplitHeight; }

				// This can work around any rendering issues (i.e. sneaky gui items appearing on top of eachother)
				// but these calls have no effect on windows
				splitMain.Refresh();
				// Distances are applied without first resizing the containers in this branch, then
				// all three splitters are repainted.
				splitSed.Refresh();
				splitCnt.Refresh();
			}


			// If the check box already shows the stored mode, its event will not fire, so the
			// layout is set directly. With the designer default unchecked, this means the stored
			// mode is expression mode, and false collapses the script panel.
			if( cbSedScript.Checked == GlobalSedTesterSettings.ShowScriptText ) {
				SwitchSedScript(false);
			} else {
				// switch checkbox (triggers switch)
				globalChanged = false;
				// A different value raises cbSedScript_CheckedChanged, which switches the layout,
				// moves focus and runs StartProcessing; globalChanged is cleared first so the idle
				// timer does not run again for the constructor's own text assignments.
				cbSedScript.Checked = GlobalSedTesterSettings.ShowScriptText;
			}
			if ( cbSedScript.Checked ) {
				sedScript.Select();
			}

			// this will update the displayed values AFTER calculating/restoring sizes/positions before; this accounts for any default-value difference and such...
			if (cbAutoCheck.Checked)
			{
				// Runs once after the layout has been restored, so the panes show results matching
				// the restored state.
				StartProcessing();
			}
		}
		/// <summary>
		/// The form icon is taken from the executable's associated icon only on Windows.
		/// </summary>
		private void SedTesterMain_Load(object sender, EventArgs e)
		{
			if (Program.IsRunningOnWindows())
			{
				this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
			}
		}

		/// <summary>
		/// Rebuilds the combo from the stored expression list, selects the entry equal to current
		/// if there is one, and always leaves current as the combo text, even when it is not in the
		/// list.
		/// </summary>
		private void loadExpressionsCombo(string current)
		{
			sedExpression.Items.Clear();
			
			foreach(string e in GlobalSedTesterSettings.SedExpressions)
			{
				sedExpression.Items.Add(e);
			}
			// Then search for index of current Expression to select
			int idx = sedExpression.Items.IndexOf(current);
			// IndexOf returns -1 when current is not stored, so the selection is left unchanged.
			if (idx >= 0)
			{
				sedExpression.SelectedIndex = idx;
			}
			// Assigned last so a selection made above cannot leave different text in the box.
			sedExpression.Text = current;
		}
		/// <summary>
		/// The getter returns a new list of the combo items; the setter only replaces the items and
		/// leaves the stored settings list untouched.
		/// </summary>
		public List<string> SedExpressions
		{
			get {
				List<string> s = new List<string>();
				foreach(string item in sedExpression.Items)
				{
					s.Add(item);
				}
				return s;
			}
			set {
				sedExpression.Items.Clear();
				foreach(string item in value)
				{
					sedExpression.Items.Add(item);
				}
			}
		}

		/// <summary>
		/// Watches for the WM_SHOWME message from NativeMethods and brings this window forward
		/// before normal message handling continues.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == NativeMethods.WM_SHOWME)
			{
				ShowMe();
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Restores a minimized window, then sets TopMost true and back to its previous value,
		/// which raises the window above others without leaving it pinned on top.
		/// </summary>
		private void ShowMe()
		{
			if (WindowState == FormWindowState.Minimized)
				this.WindowState = FormWindowState.Normal;

			// get our current "TopMost" value
			bool top = TopMost;

			// make our form jump to the top of everything
			TopMost = true;

			// set it back to whatever it was
			TopMost = top;
		}

		/// <summary>
		/// Uses the script box in script mode and the expression combo otherwise, runs sed on it,
		/// then clears and rebuilds the explanation.
		/// </summary>
		private void StartProcessing()
		{
			runSedProcess( cbSedScript.Checked ? sedScript.Text : sedExpression.Text );
			explainText.Text = "";
			explainSedExpression( cbSedScript.Checked ? sedScript.Text : sedExpression.Text );
		}

		private void butCheck_Click(object sender, EventArgs e)
		{
			StartProcessing();
		}

		/// <summary>
		/// Builds the option prefix from the three option check boxes; with -n and -r checked the
		/// result is "-n -r ".
		/// </summary>
		private string buildSedParameterlist()
		{
			string args = "";
			if( cbQuiet.Checked ) { args += SED_PARAM_QUIET; }
			if( cbExtRegex.Checked ) { args += SED_PARAM_EXTREGEX; }
			if( cbText.Checked ) { args += SED_PARAM_TEXT; }
			return args;
		}
		/// <summary>
		/// Text containing "\n" is written to a temp file and passed with -f; single-line text is
		/// passed quoted after -e. TempFileName is left set so runSedProcess can delete the file.
		/// </summary>
		private string buildSedCommandline(string intext)
		{
			string args = "";
			// if the script had multiple lines create and use a temp file to store it
			if (intext.Contains("\n")) {
				// GetTempFileName creates an empty unique file, which the writer then overwrites
				// with the script.
				TempFileName = System.IO.Path.GetTempFileName();
				
				StreamWriter sw = new StreamWriter(TempFileName);
				sw.Write(intext);
				sw.Close();
				args += SED_PARAM_FILE + "\"" + TempFileName + "\"";
			} else {
				args += SED_PARAM_REGEX + quoteSedArgument(intext);
			}
			return args;
		}

		/// <summary>Quotes a single command-line argument so embedded quotes and backslashes arrive unchanged.</summary>
		private static string quoteSedArgument(string arg)
		{
			// Builds one quoted argument by counting runs of backslashes and deciding how many to
			// emit when the run ends. Before a quote the run is doubled plus one so the quote
			// stays literal, so a\" becomes a\\\" inside the quotes. On Unix a run before any
			// other character is also doubled, so \n is emitted as \\n; elsewhere it is emitted
			// unchanged.
			StringBuilder sb = new StringBuilder("\"");
			int backslashes = 0;
			foreach (char c in arg)
			{
				// Backslashes are held back until the next character shows how they must be
				// written.
				if (c == '\\') { backslashes++; continue; }
				if (c == '"') {
					sb.Append('\\', backslashes * 2 + 1);
				} else {
					sb.Append('\\', Program.IsRunningOnUnix() ? backslashes * 2 : backslashes);
				}
				backslashes = 0;
				sb.Append(c);
			}
			// A trailing run is doubled so the closing quote added next is not escaped by it.
			sb.Append('\\', backslashes * 2);
			sb.Append('"');
			return sb.ToString();
		}

		/// <summary>
		/// Starts sed with redirected streams, writes the input text to its standard input,
		/// collects standard output and error, and shows the output on exit code 0 and otherwise
		/// the error text with the exit code. Any temp script file is removed at the end.
		/// </summary>
		private void runSedProcess( string intext )
		{
			try
			{
				Process p;
				p = new Process();
				p.StartInfo.UseShellExecute = false;
				p.StartInfo.RedirectStandardOutput = true;
				p.StartInfo.RedirectStandardInput = true;
				p.StartInfo.RedirectStandardError = true;
				p.StartInfo.FileName = SED_COMMAND;
				// The option prefix has a trailing space, so it joins directly to the -e or -f
				// argument.
				p.StartInfo.Arguments = this.buildSedParameterlist() + this.buildSedCommandline(intext);
				// Relative paths used by commands such as r and w resolve against the program
				// directory.
				p.StartInfo.WorkingDirectory = Application.StartupPath;
				p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				p.StartInfo.CreateNoWindow = true;
				p.EnableRaisingEvents = true;
				
				// Standard output is read asynchronously through this event, while standard error
				// is read synchronously below; reading both synchronously could block if sed
				// filled the unread stream.
				var stdOutput = new StringBuilder();
				// Each received line gets "\n" appended, including the final end-of-stream event
				// whose Data is null, so the collected text ends with an extra "\n" that is
				// trimmed later.
				p.OutputDataReceived += (sender, args) => stdOutput.Append(args.Data).Append("\n");
				
				resultText.Text = "";
				String stdError = null;
				// Stays -1 if starting or waiting throws, so the error branch below runs and shows
				// "Error -1" after the OS error text.
				Int32 exitCode = -1;
				
				try
				{
					p.Start();
					if(debugLevel == 1) { resultText.Text += "Started\n"; }
					p.BeginOutputReadLine();

					// Carriage returns are stripped so sed sees "\n" line endings, and WriteLine
					// ends the last line with a newline.
					p.StandardInput.WriteLine(sourceText.Text.Replace("\r", ""));
					p.StandardInput.Flush();
					// Closing standard input signals end of input; sed keeps waiting for more
					// lines until this happens.
					p.StandardInput.Close();
					
					if(debugLevel == 1) { resultText.Text += "Sent input: '" + sourceText.Text + "'\n"; }
					// Blocks until sed closes standard error, which happens once it has finished
					// with the closed input.
					stdError = p.StandardError.ReadToEnd();
					if(debugLevel == 1) { resultText.Text += "Start waiting..."; }
					// The wait without a timeout also lets the asynchronous output handler receive
					// the remaining lines before CancelOutputRead stops it.
					p.WaitForExit();
					if(debugLevel == 1) { resultText.Text += "done waiting\n"; }
					p.CancelOutputRead();

					exitCode = p.ExitCode;
					p.Close();
				}
				catch (System.Exception ex)
				{
					resultText.Text += "OS error while executing : " + ex.Message + "";
					resultText.Text += "\nThis usually means that sed(.exe) can not be found.";
				}
				
				// Trailing "\n" is trimmed from the collected output, which removes the extra
				// newline from the null event as well as any trailing empty lines of real output.
				if (exitCode == 0) {
					resultText.Text += stdOutput.ToString().TrimEnd('\n');

					if(debugLevel == 1) { resultText.Text += "\nDone " + exitCode; }
				} else {
					// stdError is null if the process never started, so only "\nError" and the
					// exit code follow the OS error message.
					resultText.Text += stdError + "\nError " + exitCode;
				}
			}
			catch (Win32Exception ex)
			{
				resultText.Text = ex.Message;
			}
			// Runs whether or not sed succeeded, so a multi-line run leaves no script file behind.
			if(!TempFileName.Equals("")) { File.Delete(TempFileName); TempFileName = ""; }
		}


		/// <summary>
		/// Copies window geometry, splitter positions, options, the last expression and the script
		/// into the shared settings, and writes the file only when the settings object reports
		/// IsDirty. Returns true when it saved.
		/// </summary>
		private bool SaveSettingsIfChanged()
		{
			// StoreWindow is given the form before any other value is copied into the settings.
			GlobalSedTesterSettings.StoreWindow(this);
			
			GlobalSedTesterSettings.SplitHeight = splitCnt.SplitterDistance;
			GlobalSedTesterSettings.SedOpt_Quiet = cbQuiet.Checked;
			GlobalSedTesterSettings.SedOpt_ExtRegex = cbExtRegex.Checked;
			GlobalSedTesterSettings.SedOpt_Text = cbText.Checked;
			GlobalSedTesterSettings.SaveInputText = cbSaveText.Checked;
			GlobalSedTesterSettings.SplitLeft = splitMain.SplitterDistance;
			// Input text is stored only when "Save & restore Input text" is checked; otherwise an
			// empty string is stored, so the constructor restores an empty box.
			string srctextsave = "";
			// Lines are joined with "\n" and trailing newlines trimmed, matching the Split('\n')
			// and TrimEnd used when restoring.
			if(cbSaveText.Checked)
			{
				foreach( string s in sourceText.Lines )
				{
					srctextsave = srctextsave + s + "\n";
				}
				GlobalSedTesterSettings.InputText = srctextsave.TrimEnd('\n');
			} else {
				GlobalSedTesterSettings.InputText = "";
			}
			
			GlobalSedTesterSettings.LastSedExpression = sedExpression.Text;

			GlobalSedTesterSettings.AutoCheck = cbAutoCheck.Checked;

			GlobalSedTesterSettings.ShowScriptText = cbSedScript.Checked;
			GlobalSedTesterSettings.SplitScript = splitSed.SplitterDistance;
			// The script text is always stored, in the same "\n"-joined form.
			string scripttextsave = "";
			foreach( string s in sedScript.Lines )
			{
				scripttextsave = scripttextsave + s + "\n";
			}
			GlobalSedTesterSettings.ScriptText = scripttextsave.TrimEnd('\n');
			
			// The return value tells whether the settings file was written.
			if(GlobalSedTesterSettings.IsDirty)
			{
				SedTesterSettings.Save(GlobalSedTesterSettings, GlobalSettingsFile);
				return true;
			}
			return false;
		}

		private void SedTesterMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			SaveSettingsIfChanged();
		}

		/// <summary>
		/// Add and Del are enabled only while the combo holds non-whitespace text, then the idle
		/// timer is restarted.
		/// </summary>
		private void sedExpression_TextChanged(object sender, EventArgs e)
		{
			this.addItem.Enabled = !string.IsNullOrEmpty(((ComboBox)sender).Text.Trim());
			this.delItem.Enabled = this.addItem.Enabled;
			SetChangedAndResetTimer();
		}

		private void sourceText_TextChanged(object sender, EventArgs e)
		{
			SetChangedAndResetTimer();
		}

		/// <summary>
		/// Shared by the option check boxes and Autocheck; any change reruns sed and the
		/// explanation at once, without waiting for the idle timer.
		/// </summary>
		void cb_CheckedChanged(object sender, EventArgs e)
		{
			StartProcessing();
		}

		private void addItem_Click(object sender, EventArgs e)
		{
			GlobalSedTesterSettings.AddSedExpression(sedExpression.Text);
			loadExpressionsCombo(sedExpression.Text);
		}

		/// <summary>
		/// The combo is rebuilt with the removed text still set as its current text, which is then
		/// cleared.
		/// </summary>
		private void delItem_Click(object sender, EventArgs e)
		{
			GlobalSedTesterSettings.RemoveSedExpression(sedExpression.Text);
			loadExpressionsCombo(sedExpression.Text);
			sedExpression.Text = "";
		}

		/// <summary>
		/// Stopping and restarting resets the countdown, so with the designer's 1000 ms interval
		/// the tick comes one second after the last edit.
		/// </summary>
		private void SetChangedAndResetTimer()
		{
			globalChanged = true;
			
			idleTimer.Stop();
			idleTimer.Start();
		}

		/// <summary>
		/// The timer is never stopped here, so it keeps ticking; it reruns only when globalChanged
		/// is set, no timer run is in progress and Autocheck is checked.
		/// </summary>
		private void idleTimer_Tick(object sender, EventArgs e)
		{
			if (globalChanged && (!this.IsTimerUpdating) && cbAutoCheck.Checked)
			{
				// Set around the run so that a tick seen while it is set does nothing.
				this.IsTimerUpdating = true;
				runSedProcess( cbSedScript.Checked ? sedScript.Text : sedExpression.Text );
				explainText.Text = "";
				// Cleared after sed has run and before the explanation is rebuilt.
				globalChanged = false;
				explainSedExpression( cbSedScript.Checked ? sedScript.Text : sedExpression.Text );
	
				this.IsTimerUpdating = false;
			}
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			openLink("https://www.gnu.org/software/sed/manual/sed.html");
		}
		private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			openLink("http://sedtester-home.example/wb/pages/software/sedtester.php");
		}
		/// <summary>Opens the address in the web browser; mono no longer hands an address to the desktop's opener itself.</summary>
		private static void openLink(string url)
		{
			// On Unix the address is handed to xdg-open; elsewhere Process.Start opens it with the
			// default handler.
			if (Program.IsRunningOnUnix()) {
				Process.Start("xdg-open", url);
			} else {
				Process.Start(url);
			}
		}

		/// <summary>Outputs a description of each item in the expression.</summary>
		private void explainSedExpression(string expression)
		{
			// curline is the explanation line to write next and lastindent the current indent in
			// spaces; both carry across script lines, so { } groups and unclosed braces span
			// several lines.
			int lastindent = 0;
			int curline = 0;
			
			String[] expressions;
			// Scripts are explained line by line; a single-line expression is treated as a
			// one-line script.
			if(expression.Contains("\n")) {
				expressions = expression.Split('\n');
			} else {
				expressions = new String[] { expression };
			}
			
			// textmode is true while an a, i or c text is being continued onto the next line by a
			// trailing backslash; text_cmd collects that text.
			bool textmode = false;
			// Keeps consecutive comment lines under one "Comment:" heading; any address, regex or
			// command clears it.
			bool inmultilinecomment = false;
			
			StringBuilder text_cmd = null;
			
			foreach(string e in expressions)
			{
				// Lines from a Windows text box end in "\r", which is removed before parsing.
				string expr = e.TrimEnd('\r');
				int curpos = 0;
				// A continuation line is taken whole as command text; a trailing backslash means
				// yet another line follows.
				if(textmode)
				{
					string text = expr.Substring(curpos);
					if(text.EndsWith("\\"))
					{
						text = text.Substring(0, text.Length-1);
					} else {
						textmode = false;
					}
					text_cmd.Append(text + (textmode ? "\n" : "") );
					if(!textmode) {
						lastindent += indentSize;
						// The text is written one level deeper with the "text : " prefix;
						// following lines of it are aligned under that prefix, and curline
						// advances by the number of lines written.
						setExplainLine(curline, lastindent, text_cmd.ToString(), "text : ");
						curline += text_cmd.ToString().Split('\n').Length;
						lastindent -= indentSize;
						text_cmd = null;
					}
					continue;
				}
				// Scans one character at a time. Each branch leaves curpos on the last character
				// it consumed, because the curpos += 1 at the bottom of the loop moves past it;
				// branches that stop on an unconsumed character step back by one.
				while(curpos < expr.Length)
				{
					// cc is the current one-character token; branches set it to "" after consuming
					// so later branches in the same pass skip it, or to the next character so a
					// later branch handles it in the same pass.
					string cc = expr.Substring(curpos, 1);
					try
					{
						// handle comment, just grab the rest
						if(IsASedComment(cc))
						{
							// The heading is written only for the first comment line of a run; the
							// comment text itself goes one level deeper.
							const String CMT = "Comment:";
							if(!inmultilinecomment)
							{
								setExplainLine(curline, lastindent, CMT, "");
								curline += 1;
							}
							lastindent += indentSize;
							setExplainLine(curline, lastindent, expr.Substring(curpos), "");
							// The comment consumes the rest of the line.
							curpos = expr.Length;
							cc = "";
							curline += 1;
							lastindent -= indentSize;
							inmultilinecomment = true;
						}

						// process line-addresses and regex line-selects
						if(IsNotASedCommand(cc))
						{
							// Any non-blank character that is not a command lands here: a digit or
							// $ is read as a line address, / or \ as a regex address, and anything
							// else is skipped without output.
							inmultilinecomment = false;
							string addrs = "";
							string range = "";
							// Matches a leading line number or $ at the current position; an empty
							// result means there is no numeric address.
							if(!(addrs = GetANumericOrLast(expr.Substring(curpos))).Equals(""))
							{
								setExplainLine(curline, lastindent, "Line-Address:", "");
								curline += 1;
								lastindent += indentSize;
								curpos += addrs.Length;
								// The "(last-line)" note makes addrs non-numeric, so the
								// zero-address test below does not apply to it.
								if(addrs.Equals(EXPR_ADDR_LASTLINE)){addrs += " (last-line)";}
								
								// strip whitespace before separator since it's optional
								while((curpos < expr.Length) && ("\t ".IndexOf(expr.Substring(curpos, 1).ToCharArray()[0]) > -1)) { curpos++; }
								// The character after the address, with blanks skipped, decides
								// whether a range or step follows or a command is next.
								cc = expr.Substring(curpos, 1);

								// An address of 0 followed by a comma is the "0,/regex/" form: the
								// comma is skipped and the regex branch below prints it, for
								// example "0,/x/" becomes "0,/<regex>: x/".
								int firstAddress = 0;
								// For that case the address line is not written here and
								// lastindent stays raised; the regex branch writes the combined
								// line and lowers the indent.
								if(!addrs.Equals("") && System.Int32.TryParse(addrs, out firstAddress) && firstAddress.Equals(0) && cc.Equals(EXPR_ADDR_RANGESEPARATOR))
								{
									curpos++;
									cc = expr.Substring(curpos, 1);
								}
								else
								{
									// Example "1,5p": cc is ",", range starts as ",", no + or ~
									// follows, and "5" is appended. The output is "1,5
									// (line-range)" and curpos is left on "5" so the loop step
									// lands on p.
									if(cc.Equals(EXPR_ADDR_STEPSEPARATOR) || cc.Equals(EXPR_ADDR_RANGESEPARATOR))
									{
										range += cc;
										curpos++;
										while((curpos < expr.Length) && ("\t ".IndexOf(expr.Substring(curpos, 1).ToCharArray()[0]) > -1)) { curpos++; }

										// A + or ~ right after the separator marks a relative end
										// such as "1,+3"; it is kept in delimit_cc and shown in
										// parentheses.
										string delimit_cc = expr.Substring(curpos, 1);
										if(delimit_cc.Equals(EXPR_ADDR_STEPUNTILSEPARATOR) || delimit_cc.Equals(EXPR_ADDR_STEPSEPARATOR))
										{
											curpos++;
										}
										else {
											delimit_cc = "";
										}
										while((curpos < expr.Length) && ("\t ".IndexOf(expr.Substring(curpos, 1).ToCharArray()[0]) > -1)) { curpos++; }
										// The second address may be empty, for example when a
										// regex follows instead of a number.
										range += delimit_cc + GetANumericOrLast(expr.Substring(curpos));
										// range holds the separator, the optional + or ~ and the
										// second address, so subtracting those one or two
										// characters advances curpos by exactly the length of the
										// number just read.
										curpos += (range.Length - (1 + delimit_cc.Length));

										if(range.Equals(cc + delimit_cc + EXPR_ADDR_LASTLINE)) {
											range += " (range-to-last)";
										} else if(cc.Equals(EXPR_ADDR_STEPSEPARATOR)) {
											range += " (step)";
										} else if(cc.Equals(EXPR_ADDR_RANGESEPARATOR)) {
											range += " (line-range)";
										}
										if(delimit_cc.Equals(EXPR_ADDR_STEPUNTILSEPARATOR) || delimit_cc.Equals(EXPR_ADDR_STEPSEPARATOR) ) {
											range += " (" + delimit_cc + ")";
										}

										// Check for exclamation
										if(expr.Substring(curpos, 1).Equals(EXPR_ADDR_NEGATE)) {
											range += " [Negated!]"; curpos++;
										}
										// Steps back so the bottom-of-loop increment lands on the
										// command after the range or "!".
										curpos -= 1;
									}
									// Writes the address with any range or step notes one level
									// deeper than the "Line-Address:" heading, then returns to the
									// previous indent.
									setExplainLine(curline, lastindent, addrs + range, "");
									lastindent -= indentSize;
									curline += 1;
								}
							}

							// second address or regex start
							if(IsARegexStart(cc))
							{
								// A / or \ starts a regex address; without a numeric address it
								// gets its own "Line-Select:" heading and indent.
								inmultilinecomment = false;
								string delimit_cc = ""; 
								if(addrs.Equals(""))
								{
									setExplainLine(curline, lastindent, "Line-Select:", "");
									curline += 1;
									lastindent += indentSize;
								}
								
								// Get current character as delimiter char for use
								delimit_cc = expr.Substring(curpos, 1);
								// With a leading backslash, the next character becomes the
								// delimiter, as in \%re%.
								curpos++;
								if(delimit_cc.Equals(@"\"))
								{
									delimit_cc = expr.Substring(curpos, 1);
									curpos++;
								}
								
								// find next index of delimit-char on expression, skipping escaped delimiters
								int tmppos = curpos;
								// Finds the closing delimiter, skipping escaped ones. The number
								// of backslashes just before a match is its index minus the length
								// of the prefix with trailing backslashes trimmed, and an odd
								// count means escaped. In "/a\/b/x" the "/" at index 3 has one
								// backslash and is skipped, so the regex is a\/b. The loop also
								// stops when the delimiter follows immediately or is absent.
								int looppos = 0;
								do
								{
									tmppos = expr.IndexOf(delimit_cc, tmppos + looppos);
									looppos = 1;
								} while ((tmppos > curpos) && (tmppos < expr.Length) && ((tmppos - expr.Substring(0, tmppos).TrimEnd('\\').Length) % 2 == 1));
								
								// Use substring of current position upto calculated pos
								string regex = expr.Substring(curpos, tmppos - curpos);
								
								// Output regex part with previously read index
								if( addrs.Equals("") ) {
									// Without a numeric address only the regex is shown; after
									// "0," it is shown as "addrs,/<regex>: regex/".
									setExplainLine(curline, lastindent, "<regex> : " + regex, "");
								} else {
									setExplainLine(curline, lastindent, addrs + ",/<regex>: " + regex + "/", "");
								}
								curline += 1;
								curpos = tmppos;
								// skip the final delimiter
								curpos++;
								cc = expr.Substring(curpos, 1);
								
								tmppos = curpos;
								string flags = "";
								while(IsARegexFlag(cc))
								{
									flags += cc;
									if(cc.Equals(EXPR_ADDR_NEGATE)){flags += " [Negated!]";}
									curpos++;
									cc = expr.Substring(curpos, 1);
								}
								if( tmppos != curpos ) {
									setExplainLine(curline, lastindent, "regex-flag : " + flags, "");
									curline += 1;
								}
								// Steps back onto the last consumed flag or delimiter and lowers
								// the indent raised above, so the next pass starts at the
								// following command.
								curpos--;
								lastindent -= indentSize;
								cc = "";
							}
						}
						// Reached either from a fresh character or from cc left on the command by
						// the address branch in the same pass.
						if( IsASedCommand(cc) )
						{
							inmultilinecomment = false;
							string delimit_cc, text;
							
							delimit_cc = cc;
							text = "";
							
							// If its a close bracket decrease indent of that command ...
							switch (cc)
							{
								// A closing brace is shown at the level of its opening brace, so
								// the indent is lowered before its line is written; if there is no
								// open group the indent stays and an error line follows.
								case "}":
									if(lastindent >= indentSize) {
										lastindent -= indentSize;
									} else {
										text = "error : to many end-groups";
									}
								break;
							}
							
							// The description comes from the SED_LONG_COMMANDS entry at the
							// command's index in SED_COMMANDS.
							setExplainLine(curline, lastindent, GetSedCommandDescription(cc), "");
							curline += 1; if(!"".Equals(text)) {setExplainLine(curline, lastindent, text, ""); curline += 1;}
							curpos += 1;
							
							// The second switch reads command arguments starting just after the
							// command character.
							int tmppos, looppos;
							// process regular commands
							switch (cc)
							{
								/* addr q|Q [exit-code] */
								case "q":
								// An optional exit code after blanks; if none is present nothing
								// more is written.
								case "Q":
									// GRAB (0)
									while((curpos < expr.Length) && ("\t ".IndexOf(expr.Substring(curpos, 1).ToCharArray()[0]) > -1)) { curpos++; }
									if(curpos >= expr.Length) {
										break;
									}
									string qnbr = GetANumeric(expr.Substring(curpos));
									if(qnbr.Length > 0) {
										lastindent += indentSize;
										setExplainLine(curline, lastindent, "exit-code : " + qnbr, "");
										curline += 1;
										curpos += qnbr.Length;
										lastindent -= indentSize;
									}
								break;
								
								/* addr [!] s/regexp/replacement/[igpeM] */
								case "s":
									// Reads separator, regex, replacement and flags. The character
									// right after s is the separator, and both following parts use
									// the same escape-aware search as regex addresses.
									lastindent += indentSize;
									// Any character may serve as separator; only / is marked as
									// the default.
									delimit_cc = expr.Substring(curpos, 1);
									
									// s<SEP1>regexp<SEP2>replacement<SEP3>flags
									setExplainLine(curline, lastindent, "separator : " + delimit_cc + ((delimit_cc.Equals("/")) ? " (default)" : ""), "");
									curline += 1;
									curpos++;
									tmppos = curpos;
									looppos = 0;
									
									do
									{
										tmppos = expr.IndexOf(delimit_cc, tmppos + looppos);
										looppos = 1;
									} while ((tmppos > curpos) && (tmppos < expr.Length) && ((tmppos - expr.Substring(0, tmppos).TrimEnd('\\').Length) % 2 == 1));

									// regex
									string regex = expr.Substring(curpos, tmppos - curpos);
									setExplainLine(curline, lastindent, "<regex>   : " + regex, "");
									curline += 1;
									tmppos++;
									curpos = tmppos;
									looppos = 0;
									
									do
									{
										tmppos = expr.IndexOf(delimit_cc, tmppos + looppos);
										looppos = 1;
									} while ((tmppos > curpos) && (tmppos < expr.Length) && ((tmppos - expr.Substring(0, tmppos).TrimEnd('\\').Length) % 2 == 1));
									
									// replace
									string replace = expr.Substring(curpos, tmppos - curpos);
									setExplainLine(curline, lastindent, "<replace> : " + replace, "");
									curline += 1;
									tmppos++;
									curpos = tmppos;
									
									// Flags end at the nearer of the next ";" or "}", and run to
									// the end of the line when neither is found. For "s/a/b/g;p"
									// the flags are "g" and curpos stops on ";".
									int groupClose = curpos;
									tmppos = expr.IndexOf(EXPR_SEPARATOR, tmppos);
									groupClose = expr.IndexOf(EXPR_GROUP_CLOSE, groupClose);
									if( groupClose > -1 ) {
										if((tmppos > -1 && groupClose < tmppos)
												|| tmppos == -1) {
											tmppos = groupClose;
										}
									}
									// IndexOf returns -1 when neither terminator exists, which is
									// less than curpos, so the flags run to the end of the line.
									if(tmppos < curpos) { tmppos = expr.Length; };
									
									string flags2 = expr.Substring(curpos, tmppos - curpos);
									setExplainLine(curline, lastindent, "<flags>   : " + flags2, "");
									curline += 1;
									
									lastindent -= indentSize;
									curpos = tmppos;
								break;

								/* addr [!] y/src-chars/dst-chars/ */
								case "y":
									// Same separator scan as s, but with exactly two parts and no
									// flags; a length mismatch between source and destination
									// characters is reported.
									lastindent += indentSize;
									delimit_cc = expr.Substring(curpos, 1);
									setExplainLine(curline, lastindent, "separator   : " + delimit_cc + ((delimit_cc.Equals("/")) ? " (default)" : ""), "");
									curline += 1;
									curpos++;
									tmppos = curpos;
									
									looppos = 0;
									do
									{
										tmppos = expr.IndexOf(delimit_cc, tmppos + looppos);
										looppos = 1;
									} while ((tmppos > curpos) && (tmppos < expr.Length) && ((tmppos - expr.Substring(0, tmppos).TrimEnd('\\').Length) % 2 == 1));

									string src = expr.Substring(curpos, tmppos - curpos);
									setExplainLine(curline, lastindent, "<src-chars> : " + src, "");
									curline += 1;
									tmppos++;
									curpos = tmppos;
									
									looppos = 0;
									do
									{
										tmppos = expr.IndexOf(delimit_cc, tmppos + looppos);
										looppos = 1;
									} while ((tmppos > curpos) && (tmppos < expr.Length) && ((tmppos - expr.Substring(0, tmppos).TrimEnd('\\').Length) % 2 == 1));

									string dst = expr.Substring(curpos, tmppos - curpos);
									setExplainLine(curline, lastindent, "<dst-chars> : " + dst, "");
									curline += 1;
									tmppos++;
									curpos = tmppos;
									
									// The two character lists are compared by raw string length,
									// so escape sequences count as written.
									if(src.Length != dst.Length)
									{
										setExplainLine(curline, lastindent, "source-length != dest-length!", "");
										curline += 1;
									}
									lastindent -= indentSize;
								break;
								
								/* addr a|i|c [\]text : \aText, \aMore Text, \aMore Text */
								case "a":
								// a, i and c consume the rest of the line as text; a trailing
								// backslash switches to textmode, so following script lines are
								// appended until a line without one ends it.
								case "i":
								case "c":
									// Cleared again below when the line has no trailing backslash,
									// so textmode stays set only for a continued text.
									textmode = true;
									text_cmd = new StringBuilder();
									// Taken as written right after the command character, without
									// skipping blanks.
									string trimmed = expr.Substring(curpos);
									curpos = expr.Length;
									cc = "";
									
									// don't let trailing escape-slashes ruin the parse
									if(trimmed.EndsWith("\\"))
									{
										// The trailing backslash is removed and a newline
										// appended, so each continued line becomes its own line of
										// the text output.
										trimmed = trimmed.Substring(0, trimmed.Length-1);
									} else {
										textmode = false;
									}
									
									// add to commandtext, if needed add linefeed
									if(!trimmed.Equals("")) {
										text_cmd.Append(trimmed + (textmode ? "\n" : "") );
									}
									// The explanation for a continued text is written when its
									// final line is reached, in the textmode block at the top of
									// the line loop.
									if(textmode) { break; }

									lastindent += indentSize;
									setExplainLine(curline, lastindent, text_cmd.ToString(), "text : ");
									// Advances curline by the number of lines the text occupies,
									// since setExplainLine wrote them all.
									curline += text_cmd.ToString().Split('\n').Length;
									lastindent -= indentSize;
									text_cmd = null;
								break;
								
								/* addr l [wrap-col, 0 = continuous] */
								case "l":
									// GRAB (0)
									while((curpos < expr.Length) && ("\t ".IndexOf(expr.Substring(curpos, 1).ToCharArray()[0]) > -1)) { curpos++; }
									if(curpos >= expr.Length) {
										break;
									}
									// The wrap column is optional; the value 0 is marked as not
									// wrapped.
									string lnbr = GetANumeric(expr.Substring(curpos));
									if(lnbr.Length > 0) {
										lastindent += indentSize;
										// TryParse fails on values too large for an int, and then
										// no note is added.
										int wrapColumn = 0; setExplainLine(curline, lastindent, "wrap-column : " + lnbr + ((System.Int32.TryParse(lnbr, out wrapColumn) && wrapColumn.Equals(0)) ? " (not wrapped)" : ""), "");
										curline += 1;
										curpos += lnbr.Length;
										lastindent -= indentSize;
									}
								break;
								
								/* addr r|w|R|W filename */
								case "r":
								case "w":
								case "R":
								case "W":
									// GRAB (0)
									while((curpos < expr.Length) && ("\t ".IndexOf(expr.Substring(curpos, 1).ToCharArray()[0]) > -1)) { curpos++; }
									if(curpos >= expr.Length) {
										break;
									}
									int ffnameLength;
									// GetAFilename reports the characters it consumed separately
									// from the name, because quote characters are consumed but not
									// part of the name.
									string ffname = GetAFilename(expr.Substring(curpos), out ffnameLength);
									lastindent += indentSize;
									setExplainLine(curline, lastindent, "filename : " + ffname, "");
									curline += 1;
									curpos += ffnameLength;
									lastindent -= indentSize;
								break;

								/* addr e [command] */
								case "e":
									// GRAB
									while((curpos < expr.Length) && ("\t ".IndexOf(expr.Substring(curpos, 1).ToCharArray()[0]) > -1)) { curpos++; }
									string cmd = "";
									if(curpos < expr.Length)
									{
										// The command ends at the nearest ";", "}" or "{", and
										// runs to the end of the line when none of them occurs;
										// "{" and "}" are first merged into the nearer brace,
										// which is then compared with ";".
										int cmdEnd = curpos;
										int nextBrace = curpos;
										int groupOpen = curpos;
										cmdEnd = expr.IndexOf(EXPR_SEPARATOR, cmdEnd);
										nextBrace = expr.IndexOf(EXPR_GROUP_CLOSE, nextBrace);
										groupOpen = expr.IndexOf(EXPR_GROUP_OPEN, groupOpen);
										if( groupOpen > -1 ) {
											if((nextBrace > -1 && groupOpen < nextBrace)
													|| nextBrace == -1) {
												nextBrace = groupOpen;
											}
										}
										if( nextBrace > -1 ) {
											if((cmdEnd > -1 && nextBrace < cmdEnd)
													|| cmdEnd == -1) {
												cmdEnd = nextBrace;
											}
										}
										// All three IndexOf calls returned -1, so the whole rest
										// of the line is the command.
										if(cmdEnd < curpos) { cmdEnd = expr.Length; /* assume cmd */ }
										cmd = expr.Substring(curpos, cmdEnd - curpos).Trim();
										// Advances by the trimmed length; any blanks before the
										// next token are skipped after the switch.
										curpos += cmd.Length;
									}
									lastindent += indentSize;
									setExplainLine(curline, lastindent, "command : " + ((cmd.Equals("")) ? "(current buffer)" : cmd), "");
									curline += 1;
									lastindent -= indentSize;

								break;

								/* :label and addr b|t|T label (branching) */
								case ":":
								case "b":
								case "t":
								case "T":
									// GRAB
									while((curpos < expr.Length) && ("\t ".IndexOf(expr.Substring(curpos, 1).ToCharArray()[0]) > -1)) { curpos++; }
									if(curpos >= expr.Length) {
										break;
									}
									// A label is a letter or underscore followed by letters,
									// digits or underscores; an empty match still writes "label :
									// " with nothing after it.
									string labelid = GetALabel(expr.Substring(curpos));
									lastindent += indentSize;
									setExplainLine(curline, lastindent, "label : " + labelid, "");
									curline += 1;
									curpos += labelid.Length;
									lastindent -= indentSize;
								break;
								
								// v [version]
								case "v":
									// GRAB
									while((curpos < expr.Length) && ("\t ".IndexOf(expr.Substring(curpos, 1).ToCharArray()[0]) > -1)) { curpos++; }
									if(curpos >= expr.Length) {
										break;
									}
									// Accepts digits and dots, so a version such as 4.2 is read
									// whole.
									string verstr = GetANumericOrDot(expr.Substring(curpos));
									lastindent += indentSize;
									setExplainLine(curline, lastindent, "version : " + verstr, "");
									curline += 1;
									curpos += verstr.Length;
									lastindent -= indentSize;
								break;

								// open a command-group
								case "{":
									// Raises the indent after the brace line itself, so the
									// commands inside the group appear one level deeper.
									lastindent += indentSize;
								break;
							}
							
							// Skips blanks after the command and its arguments, then steps back
							// one so the loop increment lands on the next token.
							while((curpos < expr.Length) && ("\t ".IndexOf(expr.Substring(curpos, 1).ToCharArray()[0]) > -1)) { curpos++; }
							cc = "";
							curpos -= 1;
						}
					}
					catch (Exception)
					{
						// Any exception while parsing a line, such as a Substring or IndexOf past
						// the end of the line, abandons the rest of that line and resets the
						// indent to zero.
						curpos = expr.Length;
						lastindent = 0;
						setExplainLine(curline, lastindent, "Error during parsing, ignored.", "");
						curline += 1;
					}
					curpos += 1;
				}
			}

			// An indent left above zero after the last line means a { was never closed.
			if( lastindent > 0 ) {
				setExplainLine(curline, lastindent, "error : less closing braces than opening braces", "");
				curline += 1;
			}
		}

		/// <summary>Ensures a single line of seddy explanation-text occupies its lines and indents it.
		/// Note: assumes each call sets consecutive lines, makes no effort to return to "higher" lines</summary>
		private int setExplainLine(int line, int indent, String text, String prefix = "")
		{
			// Pads the pane with newlines until it has a line at the requested index; the line > 0
			// test skips padding for the very first write.
			if( this.explainText.Lines.Length <= line )
			{
				// add needed empty lines
				for (int l = this.explainText.Lines.Length; line > 0 && l <= line; l++) { this.explainText.Text += "\n"; }
			}
			// Multi-line text is written one piece per line, and every line but the last ends with
			// "\n".
			string[] txt = text.Split('\n');
			for (int i = 0; i < txt.Length; i++)
			{
				// The format puts the indent first, then the prefix, then the text, because
				// argument {2} is the prefix.
				this.explainText.Text += String.Format("{0}{2}{1}", ((indent > 0) ? new string(' ',indent) : ""), txt[i] + ((i != txt.Length-1) ? "\n" : ""), prefix);
				// After the first line the prefix is replaced by spaces of the same width, so
				// later lines align under the first line's text.
				prefix = new String(' ', prefix.Length);
			}
			// Always returns 0; callers track lines themselves through curline.
			return 0;
		}

		/// <summary>
		/// These helpers return the matched leading token or "" when the start of the string does
		/// not match; callers advance by the returned length.
		/// </summary>
		private string GetANumericOrLast(string toparse)
		{
			string match = "";
			Match m = Regex.Match(toparse, REGEX_NUMERIC_OR_LAST);
			if (m.Success) {
				match = m.Value;
			}
			return match;
		}
		private string GetANumericOrDot(string toparse)
		{
			string match = "";
			Match m = Regex.Match(toparse, REGEX_NUMERIC_OR_DOT);
			if (m.Success) {
				match = m.Value;
			}
			return match;
		}
		private string GetANumeric(string toparse)
		{
			string match = "";
			Match m = Regex.Match(toparse, REGEX_NUMERIC);
			if (m.Success) {
				match = m.Value;
			}
			return match;
		}
		private string GetALabel(string toparse)
		{
			string match = "";
			Match m = Regex.Match(toparse, REGEX_LABEL);
			if (m.Success) {
				match = m.Value;
			}
			return match;
		}
		/// <summary>
		/// Reads a filename from the start of toparse and sets consumed to the number of characters
		/// read. Inside single or double quotes any character except the opening quote is kept;
		/// outside, characters are kept while they match REGEX_CHARACTERS. For "out.txt;p" it
		/// returns out.txt with consumed 7, and for "'a b'" it returns a b with consumed 5.
		/// </summary>
		private string GetAFilename(string toparse, out int consumed)
		{
			string match = "";
			int i = 0;
			bool inquote = false;
			string inquotechar = "";
			for(; i < toparse.Length; i++) {
				// A quote character opens a quote when none is open, closes it only when it
				// matches the opening one, and is kept as text when it is the other kind of quote.
				if( "'\"".IndexOf(toparse.Substring(i,1).ToCharArray()[0]) > -1 ) { // special treatment of single/double-quotes
					if( inquote )
					{
						if( toparse.Substring(i,1).Equals(inquotechar) ) {
							inquote = false;
						} else {
							match += toparse.Substring(i,1);
						}
					} else {
						inquotechar = toparse.Substring(i,1);
						inquote = true;
					}
				} else if ( inquote ) { // add char if inside quote
					match += toparse.Substring(i,1);
				} else if(Regex.Match(toparse.Substring(i,1), REGEX_CHARACTERS).Success) {
					match += toparse.Substring(i,1);
				} else {
					break;
				}
			}
			// Counts quote characters too, so the caller skips them along with the name.
			consumed = i;

			return match;
		}

		private bool IsARegexStart(string toparse)
		{
			// True for a one-character string that is / or \; the empty check is needed because
			// IndexOf of "" returns 0.
			return (!String.IsNullOrEmpty(toparse)) && (EXPR_REGEX_DELIMITER.IndexOf(toparse) > -1);
		}
		private bool IsARegexFlag(string toparse)
		{
			// Called only with single characters taken from the line; an empty string would also
			// count as a flag because IndexOf returns 0.
			return (EXPR_REGEX_FLAGS.IndexOf(toparse) > -1);
		}
		/// <summary>
		/// Blank characters are excluded first, since they never start a command.
		/// </summary>
		private bool IsASedCommand(string cmd)
		{
			return (!String.IsNullOrEmpty(cmd.Trim())) && (SED_COMMANDS.IndexOf(cmd) > -1);
		}
		/// <summary>
		/// True for any non-blank character that is not a command, which sends digits, $, / and \
		/// into address parsing.
		/// </summary>
		private bool IsNotASedCommand(string cmd)
		{
			return (!String.IsNullOrEmpty(cmd.Trim())) && (! IsASedCommand(cmd));
		}
		/// <summary>
		/// Maps a command character to its description by its index in SED_COMMANDS; separators and
		/// braces get no "cmd: " prefix, and an unknown character yields "".
		/// </summary>
		private string GetSedCommandDescription(string cmd)
		{
			string desc = "";
			int pos = SED_COMMANDS.IndexOf(cmd);
			if(pos >= 0 && pos < SED_LONG_COMMANDS.Length)
			{
				// The bounds check guards against SED_COMMANDS and SED_LONG_COMMANDS differing in
				// length.
				desc = ((SED_LONG_COMMAND_NOPREFIX.IndexOf(cmd) > -1) ? "" : SED_LONG_COMMAND_PREFIX)
					 + SED_LONG_COMMANDS[pos];
			}
			return desc;
		}
		private bool IsASedComment(string cmd)
		{
			return (SED_COMMENTS.IndexOf(cmd) > -1);
		}
		
		/// <summary>
		/// true shows the script panel and disables the expression combo with its Add and Del
		/// buttons; false collapses the script panel and enables them again.
		/// </summary>
		private void SwitchSedScript(bool state)
		{
			sedExpression.Enabled = !state;
			delItem.Enabled = !state;
			addItem.Enabled = !state;
			// Collapsing Panel1 gives splitSed's whole height to the input/result split.
			splitSed.Panel1Collapsed = !state;
		}
		
		/// <summary>
		/// Switches the layout, then moves focus to the now active editor, then reruns sed and the
		/// explanation on the newly active text.
		/// </summary>
		private void cbSedScript_CheckedChanged(object sender, EventArgs e)
		{
			SwitchSedScript(((CheckBox)sender).Checked);

			// Pumps messages so the enabled and collapsed states are applied before Select is
			// called.
			Application.DoEvents(); // force controls to update before (un)focusing

			// Then correct focus to correct element to invite using par
			if( ((CheckBox)sender).Checked ) {
				sedScript.Select();
			} else {
				sedExpression.Select();
			}
			StartProcessing();
		}

		private void SedTesterMain_KeyDown(object sender, KeyEventArgs e)
		{
			// Handles Ctrl+A only when the sender is a TextBox, which of the controls wired to
			// this handler are the input and script boxes; the combo and the two rich text panes
			// are not TextBox instances.
			if( (sender is TextBox) && (e.Control) && (e.KeyCode == Keys.A)) {
				((TextBox)sender).SelectAll();
				e.Handled = true;
			}
		}
	}
}
