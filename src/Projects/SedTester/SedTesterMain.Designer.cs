namespace SedTester
{
	partial class SedTesterMain
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.cbQuiet = new System.Windows.Forms.CheckBox();
			this.toolTips = new System.Windows.Forms.ToolTip(this.components);
			this.cbExtRegex = new System.Windows.Forms.CheckBox();
			this.cbText = new System.Windows.Forms.CheckBox();
			this.butCheck = new System.Windows.Forms.Button();
			this.addItem = new System.Windows.Forms.Button();
			this.delItem = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.cbSedScript = new System.Windows.Forms.CheckBox();
			this.cbAutoCheck = new System.Windows.Forms.CheckBox();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.sedExpression = new System.Windows.Forms.ComboBox();
			this.idleTimer = new System.Windows.Forms.Timer(this.components);
			this.splitMain = new System.Windows.Forms.SplitContainer();
			this.splitSed = new System.Windows.Forms.SplitContainer();
			this.sedScript = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.splitCnt = new System.Windows.Forms.SplitContainer();
			this.sourceText = new System.Windows.Forms.TextBox();
			this.cbSaveText = new System.Windows.Forms.CheckBox();
			this.resultText = new System.Windows.Forms.RichTextBox();
			this.explainText = new System.Windows.Forms.RichTextBox();
			((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
			this.splitMain.Panel1.SuspendLayout();
			this.splitMain.Panel2.SuspendLayout();
			this.splitMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitSed)).BeginInit();
			this.splitSed.Panel1.SuspendLayout();
			this.splitSed.Panel2.SuspendLayout();
			this.splitSed.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitCnt)).BeginInit();
			this.splitCnt.Panel1.SuspendLayout();
			this.splitCnt.Panel2.SuspendLayout();
			this.splitCnt.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 11);
			this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(85, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "SED &expression:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(7, 39);
			this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(46, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Options:";
			// 
			// cbQuiet
			// 
			this.cbQuiet.AutoSize = true;
			this.cbQuiet.Location = new System.Drawing.Point(57, 38);
			this.cbQuiet.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cbQuiet.Name = "cbQuiet";
			this.cbQuiet.Size = new System.Drawing.Size(35, 17);
			this.cbQuiet.TabIndex = 2;
			this.cbQuiet.Text = "-&n";
			this.toolTips.SetToolTip(this.cbQuiet, "-n, --quiet, --silent\r\n               suppress automatic printing of pattern space");
			this.cbQuiet.UseVisualStyleBackColor = true;
			this.cbQuiet.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
			// 
			// cbExtRegex
			// 
			this.cbExtRegex.AutoSize = true;
			this.cbExtRegex.Location = new System.Drawing.Point(95, 38);
			this.cbExtRegex.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cbExtRegex.Name = "cbExtRegex";
			this.cbExtRegex.Size = new System.Drawing.Size(32, 17);
			this.cbExtRegex.TabIndex = 3;
			this.cbExtRegex.Text = "-&r";
			this.toolTips.SetToolTip(this.cbExtRegex, "-r, --regexp-extended\r\n               use extended regular expressions");
			this.cbExtRegex.UseVisualStyleBackColor = true;
			this.cbExtRegex.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
			// 
			// cbText
			// 
			this.cbText.AutoSize = true;
			this.cbText.Location = new System.Drawing.Point(130, 38);
			this.cbText.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cbText.Name = "cbText";
			this.cbText.Size = new System.Drawing.Size(49, 17);
			this.cbText.TabIndex = 4;
			this.cbText.Text = "--&text";
			this.toolTips.SetToolTip(this.cbText, "--text     switch to text mode");
			this.cbText.UseVisualStyleBackColor = true;
			this.cbText.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
			// 
			// butCheck
			// 
			this.butCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butCheck.Location = new System.Drawing.Point(538, 8);
			this.butCheck.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.butCheck.Name = "butCheck";
			this.butCheck.Size = new System.Drawing.Size(60, 20);
			this.butCheck.TabIndex = 7;
			this.butCheck.Text = "&Check";
			this.toolTips.SetToolTip(this.butCheck, "Check expression/script against input text");
			this.butCheck.UseVisualStyleBackColor = true;
			this.butCheck.Click += new System.EventHandler(this.butCheck_Click);
			// 
			// addItem
			// 
			this.addItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addItem.Location = new System.Drawing.Point(476, 36);
			this.addItem.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.addItem.Name = "addItem";
			this.addItem.Size = new System.Drawing.Size(40, 20);
			this.addItem.TabIndex = 8;
			this.addItem.Text = "&Add";
			this.toolTips.SetToolTip(this.addItem, "Add current expression to the combobox");
			this.addItem.UseVisualStyleBackColor = true;
			this.addItem.Click += new System.EventHandler(this.addItem_Click);
			// 
			// delItem
			// 
			this.delItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.delItem.Location = new System.Drawing.Point(429, 36);
			this.delItem.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.delItem.Name = "delItem";
			this.delItem.Size = new System.Drawing.Size(40, 20);
			this.delItem.TabIndex = 9;
			this.delItem.Text = "&Del";
			this.toolTips.SetToolTip(this.delItem, "Delete current expression from the combobox");
			this.delItem.UseVisualStyleBackColor = true;
			this.delItem.Click += new System.EventHandler(this.delItem_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(3, 4);
			this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 13);
			this.label5.TabIndex = 0;
			this.label5.Text = "E&xplained:";
			this.toolTips.SetToolTip(this.label5, "Explanation only, no Syntax validation!");
			// 
			// cbSedScript
			// 
			this.cbSedScript.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cbSedScript.AutoSize = true;
			this.cbSedScript.Location = new System.Drawing.Point(348, 38);
			this.cbSedScript.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cbSedScript.Name = "cbSedScript";
			this.cbSedScript.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbSedScript.Size = new System.Drawing.Size(76, 17);
			this.cbSedScript.TabIndex = 5;
			this.cbSedScript.Text = "SED scri&pt";
			this.toolTips.SetToolTip(this.cbSedScript, "Switch between 'SED expression' and 'SED script' mode");
			this.cbSedScript.UseVisualStyleBackColor = true;
			this.cbSedScript.CheckedChanged += new System.EventHandler(this.cbSedScript_CheckedChanged);
			// 
			// cbAutoCheck
			// 
			this.cbAutoCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cbAutoCheck.AutoSize = true;
			this.cbAutoCheck.Location = new System.Drawing.Point(520, 38);
			this.cbAutoCheck.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cbAutoCheck.Name = "cbAutoCheck";
			this.cbAutoCheck.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbAutoCheck.Size = new System.Drawing.Size(78, 17);
			this.cbAutoCheck.TabIndex = 10;
			this.cbAutoCheck.Text = "Autochec&k";
			this.toolTips.SetToolTip(this.cbAutoCheck, "If checked automatically Check the expression/script 1 sec. after something changed");
			this.cbAutoCheck.UseVisualStyleBackColor = true;
			this.cbAutoCheck.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
			// 
			// linkLabel1
			// 
			this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(9, 375);
			this.linkLabel1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(95, 13);
			this.linkLabel1.TabIndex = 12;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "sed manual on-line";
			this.toolTips.SetToolTip(this.linkLabel1, "Open webbrowser at https://www.gnu.org/software/sed/manual/sed.html");
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(-2, 3);
			this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(54, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "&Input text:";
			this.toolTips.SetToolTip(this.label2, "The text to be used as input by sed...");
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(-2, 3);
			this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Res&ult text:";
			this.toolTips.SetToolTip(this.label3, "The output from sed after processing. Or displays any errors that occur during processing.");
			// 
			// linkLabel2
			// 
			this.linkLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.linkLabel2.AutoSize = true;
			this.linkLabel2.Location = new System.Drawing.Point(486, 375);
			this.linkLabel2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(112, 13);
			this.linkLabel2.TabIndex = 13;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Text = "SedTester home-page";
			this.toolTips.SetToolTip(this.linkLabel2, "Open webbrowser at http://sedtester-home.example/wb/pages/software/sedtester.php");
			this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
			// 
			// sedExpression
			// 
			this.sedExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.sedExpression.Font = new System.Drawing.Font("Lucida Console", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sedExpression.FormattingEnabled = true;
			this.sedExpression.Location = new System.Drawing.Point(92, 11);
			this.sedExpression.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.sedExpression.Name = "sedExpression";
			this.sedExpression.Size = new System.Drawing.Size(443, 18);
			this.sedExpression.TabIndex = 1;
			this.sedExpression.Text = "s/test/try/g";
			this.sedExpression.TextChanged += new System.EventHandler(this.sedExpression_TextChanged);
			this.sedExpression.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SedTesterMain_KeyDown);
			// 
			// idleTimer
			// 
			this.idleTimer.Interval = 1000;
			this.idleTimer.Tick += new System.EventHandler(this.idleTimer_Tick);
			// 
			// splitMain
			// 
			this.splitMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.splitMain.BackColor = System.Drawing.SystemColors.ControlDark;
			this.splitMain.Location = new System.Drawing.Point(9, 61);
			this.splitMain.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.splitMain.Name = "splitMain";
			// 
			// splitMain.Panel1
			// 
			this.splitMain.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.splitMain.Panel1.Controls.Add(this.splitSed);
			this.splitMain.Panel1MinSize = 285;
			// 
			// splitMain.Panel2
			// 
			this.splitMain.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.splitMain.Panel2.Controls.Add(this.label5);
			this.splitMain.Panel2.Controls.Add(this.explainText);
			this.splitMain.Panel2MinSize = 100;
			this.splitMain.Size = new System.Drawing.Size(590, 312);
			this.splitMain.SplitterDistance = 441;
			this.splitMain.SplitterWidth = 3;
			this.splitMain.TabIndex = 11;
			// 
			// splitSed
			// 
			this.splitSed.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.splitSed.BackColor = System.Drawing.SystemColors.ControlDark;
			this.splitSed.Location = new System.Drawing.Point(0, 0);
			this.splitSed.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.splitSed.Name = "splitSed";
			this.splitSed.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitSed.Panel1
			// 
			this.splitSed.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.splitSed.Panel1.Controls.Add(this.sedScript);
			this.splitSed.Panel1.Controls.Add(this.label6);
			this.splitSed.Panel1MinSize = 75;
			// 
			// splitSed.Panel2
			// 
			this.splitSed.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.splitSed.Panel2.Controls.Add(this.splitCnt);
			this.splitSed.Panel2MinSize = 160;
			this.splitSed.Size = new System.Drawing.Size(439, 311);
			this.splitSed.SplitterDistance = 92;
			this.splitSed.TabIndex = 6;
			// 
			// sedScript
			// 
			this.sedScript.AcceptsReturn = true;
			this.sedScript.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.sedScript.Font = new System.Drawing.Font("Lucida Console", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sedScript.Location = new System.Drawing.Point(0, 20);
			this.sedScript.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.sedScript.Multiline = true;
			this.sedScript.Name = "sedScript";
			this.sedScript.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.sedScript.Size = new System.Drawing.Size(439, 73);
			this.sedScript.TabIndex = 1;
			this.sedScript.WordWrap = false;
			this.sedScript.TextChanged += new System.EventHandler(this.sourceText_TextChanged);
			this.sedScript.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SedTesterMain_KeyDown);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(3, 3);
			this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(60, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = "SED scr&ipt:";
			// 
			// splitCnt
			// 
			this.splitCnt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.splitCnt.BackColor = System.Drawing.SystemColors.ControlDark;
			this.splitCnt.Location = new System.Drawing.Point(0, 0);
			this.splitCnt.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.splitCnt.Name = "splitCnt";
			this.splitCnt.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitCnt.Panel1
			// 
			this.splitCnt.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.splitCnt.Panel1.Controls.Add(this.sourceText);
			this.splitCnt.Panel1.Controls.Add(this.cbSaveText);
			this.splitCnt.Panel1.Controls.Add(this.label2);
			this.splitCnt.Panel1MinSize = 75;
			// 
			// splitCnt.Panel2
			// 
			this.splitCnt.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.splitCnt.Panel2.Controls.Add(this.label3);
			this.splitCnt.Panel2.Controls.Add(this.resultText);
			this.splitCnt.Panel2MinSize = 75;
			this.splitCnt.Size = new System.Drawing.Size(439, 215);
			this.splitCnt.SplitterDistance = 100;
			this.splitCnt.TabIndex = 7;
			// 
			// sourceText
			// 
			this.sourceText.AcceptsReturn = true;
			this.sourceText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.sourceText.Font = new System.Drawing.Font("Lucida Console", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sourceText.Location = new System.Drawing.Point(0, 20);
			this.sourceText.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.sourceText.Multiline = true;
			this.sourceText.Name = "sourceText";
			this.sourceText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.sourceText.Size = new System.Drawing.Size(439, 78);
			this.sourceText.TabIndex = 1;
			this.sourceText.Text = "this is a test for testing";
			this.sourceText.WordWrap = false;
			this.sourceText.TextChanged += new System.EventHandler(this.sourceText_TextChanged);
			this.sourceText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SedTesterMain_KeyDown);
			// 
			// cbSaveText
			// 
			this.cbSaveText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cbSaveText.AutoSize = true;
			this.cbSaveText.Location = new System.Drawing.Point(296, 2);
			this.cbSaveText.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cbSaveText.Name = "cbSaveText";
			this.cbSaveText.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbSaveText.Size = new System.Drawing.Size(142, 17);
			this.cbSaveText.TabIndex = 2;
			this.cbSaveText.Text = "&Save && restore Input text";
			this.cbSaveText.UseVisualStyleBackColor = true;
			// 
			// resultText
			// 
			this.resultText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.resultText.DetectUrls = false;
			this.resultText.Font = new System.Drawing.Font("Lucida Console", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.resultText.Location = new System.Drawing.Point(0, 20);
			this.resultText.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.resultText.Name = "resultText";
			this.resultText.ReadOnly = true;
			this.resultText.Size = new System.Drawing.Size(439, 91);
			this.resultText.TabIndex = 1;
			this.resultText.Text = "";
			this.resultText.WordWrap = false;
			this.resultText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SedTesterMain_KeyDown);
			// 
			// explainText
			// 
			this.explainText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.explainText.DetectUrls = false;
			this.explainText.Font = new System.Drawing.Font("Lucida Console", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.explainText.Location = new System.Drawing.Point(0, 20);
			this.explainText.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.explainText.Name = "explainText";
			this.explainText.ReadOnly = true;
			this.explainText.Size = new System.Drawing.Size(148, 292);
			this.explainText.TabIndex = 1;
			this.explainText.Text = "";
			this.explainText.WordWrap = false;
			this.explainText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SedTesterMain_KeyDown);
			// 
			// SedTesterMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(608, 391);
			this.Controls.Add(this.linkLabel2);
			this.Controls.Add(this.cbSedScript);
			this.Controls.Add(this.splitMain);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.cbAutoCheck);
			this.Controls.Add(this.delItem);
			this.Controls.Add(this.addItem);
			this.Controls.Add(this.sedExpression);
			this.Controls.Add(this.butCheck);
			this.Controls.Add(this.cbText);
			this.Controls.Add(this.cbExtRegex);
			this.Controls.Add(this.cbQuiet);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label1);
			this.KeyPreview = true;
			this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.MinimumSize = new System.Drawing.Size(446, 356);
			this.Name = "SedTesterMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "SedTester by Sam Sample for N.A.N.Y. 2015 on www.DonationCoder.com";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SedTesterMain_FormClosed);
			this.Load += new System.EventHandler(this.SedTesterMain_Load);
			this.splitMain.Panel1.ResumeLayout(false);
			this.splitMain.Panel2.ResumeLayout(false);
			this.splitMain.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
			this.splitMain.ResumeLayout(false);
			this.splitSed.Panel1.ResumeLayout(false);
			this.splitSed.Panel1.PerformLayout();
			this.splitSed.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitSed)).EndInit();
			this.splitSed.ResumeLayout(false);
			this.splitCnt.Panel1.ResumeLayout(false);
			this.splitCnt.Panel1.PerformLayout();
			this.splitCnt.Panel2.ResumeLayout(false);
			this.splitCnt.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitCnt)).EndInit();
			this.splitCnt.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox cbQuiet;
		private System.Windows.Forms.ToolTip toolTips;
		private System.Windows.Forms.CheckBox cbExtRegex;
		private System.Windows.Forms.CheckBox cbText;
		private System.Windows.Forms.Button butCheck;
		private System.Windows.Forms.ComboBox sedExpression;
		private System.Windows.Forms.Button addItem;
		private System.Windows.Forms.Button delItem;
		private System.Windows.Forms.Timer idleTimer;
		private System.Windows.Forms.CheckBox cbAutoCheck;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.SplitContainer splitMain;
		private System.Windows.Forms.SplitContainer splitSed;
		private System.Windows.Forms.SplitContainer splitCnt;
		private System.Windows.Forms.TextBox sourceText;
		private System.Windows.Forms.CheckBox cbSaveText;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.RichTextBox resultText;
		private System.Windows.Forms.RichTextBox explainText;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox sedScript;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox cbSedScript;
		private System.Windows.Forms.LinkLabel linkLabel2;
	}
}
