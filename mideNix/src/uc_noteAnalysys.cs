/*
 * Builds a written financial analysis of a household ledger for one chosen month and shows it as
 * rows of text in a DataWindow report, which can then be printed or saved as Excel, text or HTML.
 * The analysis handler turns the selected year and month, plus the settlement day read from the
 * parent control, into an eight-character yyyyMMdd range. It then runs a series of Jet SQL queries
 * over the note, tree, bank and budget tables on oleDbConnection1 and writes each paragraph as
 * wrapped rows. Two helper pairs fill and rank hidden DataWindows with evaluation-weighted totals
 * and evaluation counts, and the handler reads their sorted rows back. One analysis runs on Load;
 * the print and save handlers only act once a run has left rows in the report.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows;
using System.IO;
using System.Data.OleDb;


namespace mideNix
{
	/// <summary>
	/// The parent must be a uc_main: the analysis handler casts Parent to it to read the settlement
	/// days, so hosting the control anywhere else makes that cast, or the call after it, throw.
	/// </summary>
	public class uc_noteAnalysys : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.TextBox textBoxDateFrom;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBoxDateTo;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.TextBox textBoxPayDateFrom;
		private System.Windows.Forms.TextBox textBoxPayDateTo;
		private System.Windows.Forms.Label label13;
		/// <summary>
		/// Holds the generated report; each paragraph becomes one or more rows in its textRow
		/// column, appended with InsertRow(0), so row order is report order.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_report;
		private System.Windows.Forms.PictureBox pictureBoxPrint;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.PictureBox pictureBoxSetting;
		/// <summary>
		/// Shared by the analysis handler and both set-eval helpers; the helpers run commands on it
		/// without opening it, so they only work between the Open and Close inside
		/// pictureBoxSetting_Click.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		/// <summary>
		/// Used only by getFullTreePath, which opens and closes it on every call.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		/// <summary>
		/// Item index plus 2005 is the year (index 0 is 2005, index 95 is 2100); the handlers use
		/// this offset and never parse the item text.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxYearFrom;
		/// <summary>
		/// Item index plus one is the month number, e.g. index 2 is month 3.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxMonthFrom;
		private System.Windows.Forms.PictureBox pictureBoxFile;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		/// <summary>
		/// Selects the date pair that filters notes: when this is checked, payDate and payDateDay
		/// replace noteDate and noteDateDay in every range condition.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButtonPay;
		/// <summary>
		/// Checked by default, so notes are filtered by their own date unless the pay-date option
		/// is chosen.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButtonNote;
		private System.Windows.Forms.Label label11;
		/// <summary>
		/// Sets N for every TOP N query and for both evaluation lists; the designer gives it a
		/// minimum of 1 and a starting value of 5.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Label label14;
		/// <summary>
		/// Hidden buffer filled by setEvalAmount and ranked by sortEvalAmount; the report reads
		/// item titles back from it in sorted order.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_amountList;
		/// <summary>
		/// Hidden buffer filled by setEvalFrequency and ranked by sortEvalFrequency; the report
		/// reads titles and counts back from it in sorted order.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_frequencyList;
		private System.Windows.Forms.PictureBox pictureBoxGuide;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Points both connections and all three DataWindows at locations resolved at run time,
		/// replacing the fixed paths the designer assigned.
		/// </summary>
		public
			uc_noteAnalysys()
		{
			InitializeComponent();
			string ls_storage;

			// A return value of "C" places the database beside the executable; any other value is
			// used directly as the folder in Data Source.
			ls_storage = mideNix.uc_main.getStorageLocation() ;
			if (ls_storage == "C")
			{
				ls_storage = System.Windows.Forms.Application.StartupPath;
			}
			string ls_starupPath = System.Windows.Forms.Application.StartupPath;

			// Both connections get the same text, so they open the same database file; only the
			// Data Source folder depends on ls_storage.
			oleDbConnection1.ConnectionString = 	@"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=""" + ls_storage + @"\lanrerelData.mdb"";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1"  ;
			oleDbConnection2.ConnectionString = 	@"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=""" + ls_storage + @"\lanrerelData.mdb"";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1"  ;

			// The DataWindow library always comes from the startup folder, even when the database
			// is stored elsewhere.
			dw_report.LibraryList= ls_starupPath +  @"\" + "yuritdw.pbl";
			dw_amountList.LibraryList= ls_starupPath +  @"\" + "yuritdw.pbl";
			dw_frequencyList.LibraryList= ls_starupPath +  @"\" + "yuritdw.pbl";

			dw_report.DataWindowObject = "dw_notealanysys";
			dw_amountList.DataWindowObject = "dw_notestastics";
			dw_frequencyList.DataWindowObject = "dw_notestastics";

			dw_report.SetRedrawOn();
			dw_amountList.SetRedrawOn();
			dw_frequencyList.SetRedrawOn();
			// The two evaluation lists stay hidden, and panel2, which holds the report, stays
			// hidden until an analysis finds data.
			dw_frequencyList.Visible = false;
			dw_amountList.Visible = false;
			panel2.Visible = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_noteAnalysys));
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.textBoxDateFrom = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBoxDateTo = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.textBoxPayDateFrom = new System.Windows.Forms.TextBox();
			this.textBoxPayDateTo = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.dw_report = new Sybase.DataWindow.DataWindowControl();
			this.pictureBoxPrint = new System.Windows.Forms.PictureBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pictureBoxSetting = new System.Windows.Forms.PictureBox();
			this.pictureBoxFile = new System.Windows.Forms.PictureBox();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.comboBoxYearFrom = new System.Windows.Forms.ComboBox();
			this.comboBoxMonthFrom = new System.Windows.Forms.ComboBox();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.radioButtonPay = new System.Windows.Forms.RadioButton();
			this.radioButtonNote = new System.Windows.Forms.RadioButton();
			this.label14 = new System.Windows.Forms.Label();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.dw_amountList = new Sybase.DataWindow.DataWindowControl();
			this.dw_frequencyList = new Sybase.DataWindow.DataWindowControl();
			this.pictureBoxGuide = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.groupBox5.SuspendLayout();
			this.groupBox7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.textBoxDateFrom);
			this.groupBox5.Controls.Add(this.label10);
			this.groupBox5.Controls.Add(this.textBoxDateTo);
			this.groupBox5.Location = new System.Drawing.Point(437, 68);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(32, 16);
			this.groupBox5.TabIndex = 12;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "groupBox5";
			this.groupBox5.Visible = false;
			this.groupBox5.Enter += new System.EventHandler(this.groupBox5_Enter);
			// 
			// textBoxDateFrom
			// 
			this.textBoxDateFrom.Location = new System.Drawing.Point(8, 26);
			this.textBoxDateFrom.Name = "textBoxDateFrom";
			this.textBoxDateFrom.Size = new System.Drawing.Size(72, 21);
			this.textBoxDateFrom.TabIndex = 81;
			this.textBoxDateFrom.Text = "최소 내역일";
			this.textBoxDateFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(84, 29);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(12, 8);
			this.label10.TabIndex = 83;
			this.label10.Text = "~";
			// 
			// textBoxDateTo
			// 
			this.textBoxDateTo.Location = new System.Drawing.Point(97, 26);
			this.textBoxDateTo.Name = "textBoxDateTo";
			this.textBoxDateTo.Size = new System.Drawing.Size(72, 21);
			this.textBoxDateTo.TabIndex = 82;
			this.textBoxDateTo.Text = "최대 내역일";
			this.textBoxDateTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(125)), ((System.Byte)(116)));
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(529, 71);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 21);
			this.label4.TabIndex = 79;
			this.label4.Text = "내역 일자";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label4.Visible = false;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.textBoxPayDateFrom);
			this.groupBox7.Controls.Add(this.textBoxPayDateTo);
			this.groupBox7.Controls.Add(this.label13);
			this.groupBox7.Location = new System.Drawing.Point(177, 77);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(26, 19);
			this.groupBox7.TabIndex = 11;
			this.groupBox7.TabStop = false;
			this.groupBox7.Visible = false;
			// 
			// textBoxPayDateFrom
			// 
			this.textBoxPayDateFrom.Location = new System.Drawing.Point(8, 26);
			this.textBoxPayDateFrom.Name = "textBoxPayDateFrom";
			this.textBoxPayDateFrom.Size = new System.Drawing.Size(72, 21);
			this.textBoxPayDateFrom.TabIndex = 84;
			this.textBoxPayDateFrom.Text = "최소 결제일";
			this.textBoxPayDateFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxPayDateTo
			// 
			this.textBoxPayDateTo.Location = new System.Drawing.Point(101, 26);
			this.textBoxPayDateTo.Name = "textBoxPayDateTo";
			this.textBoxPayDateTo.Size = new System.Drawing.Size(72, 21);
			this.textBoxPayDateTo.TabIndex = 85;
			this.textBoxPayDateTo.Text = "최대 결제일";
			this.textBoxPayDateTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(84, 27);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(16, 8);
			this.label13.TabIndex = 86;
			this.label13.Text = "~";
			// 
			// dw_report
			// 
			this.dw_report.DataWindowObject = "dw_notealanysys";
			this.dw_report.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_report.LibraryList = @"C:\Program Files\CyraRia\lanrerel\yuritdw.pbl";
			this.dw_report.Location = new System.Drawing.Point(0, 0);
			this.dw_report.Name = "dw_report";
			this.dw_report.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_report.Size = new System.Drawing.Size(800, 474);
			this.dw_report.TabIndex = 104;
			this.dw_report.Text = "dataWindowControl1";
			this.dw_report.Visible = false;
			// 
			// pictureBoxPrint
			// 
			this.pictureBoxPrint.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.pictureBoxPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxPrint.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPrint.Image")));
			this.pictureBoxPrint.Location = new System.Drawing.Point(785, 6);
			this.pictureBoxPrint.Name = "pictureBoxPrint";
			this.pictureBoxPrint.Size = new System.Drawing.Size(32, 51);
			this.pictureBoxPrint.TabIndex = 105;
			this.pictureBoxPrint.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxPrint, "출력하기");
			this.pictureBoxPrint.Click += new System.EventHandler(this.pictureBoxPrint_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 50;
			this.toolTip1.ReshowDelay = 100;
			// 
			// pictureBoxSetting
			// 
			this.pictureBoxSetting.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.pictureBoxSetting.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSetting.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSetting.Image")));
			this.pictureBoxSetting.Location = new System.Drawing.Point(703, 6);
			this.pictureBoxSetting.Name = "pictureBoxSetting";
			this.pictureBoxSetting.Size = new System.Drawing.Size(36, 51);
			this.pictureBoxSetting.TabIndex = 107;
			this.pictureBoxSetting.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSetting, "분석하기");
			this.pictureBoxSetting.Click += new System.EventHandler(this.pictureBoxSetting_Click);
			// 
			// pictureBoxFile
			// 
			this.pictureBoxFile.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.pictureBoxFile.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxFile.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFile.Image")));
			this.pictureBoxFile.Location = new System.Drawing.Point(740, 6);
			this.pictureBoxFile.Name = "pictureBoxFile";
			this.pictureBoxFile.Size = new System.Drawing.Size(42, 51);
			this.pictureBoxFile.TabIndex = 116;
			this.pictureBoxFile.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxFile, "엑셀, Text, HTML 파일로 저장");
			this.pictureBoxFile.Click += new System.EventHandler(this.pictureBoxFile_Click);
			// 
			// oleDbConnection1
			// 
			this.oleDbConnection1.ConnectionString = @"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=""C:\Program Files\CyraRia\lanrerel\lanrerelData.mdb"";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			// 
			// oleDbCommand1
			// 
			this.oleDbCommand1.Connection = this.oleDbConnection1;
			// 
			// oleDbConnection2
			// 
			this.oleDbConnection2.ConnectionString = @"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=""C:\Program Files\CyraRia\lanrerel\lanrerelData.mdb"";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			// 
			// comboBoxYearFrom
			// 
			this.comboBoxYearFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYearFrom.Items.AddRange(new object[] {
																  "2005 년",
																  "2006 년",
																  "2007 년",
																  "2008 년",
																  "2009 년",
																  "2010 년",
																  "2011 년",
																  "2012 년",
																  "2013 년",
																  "2014 년",
																  "2015 년",
																  "2016 년",
																  "2017 년",
																  "2018 년",
																  "2019 년",
																  "2020 년",
																  "2021 년",
																  "2022 년",
																  "2023 년",
																  "2024 년",
																  "2025 년",
																  "2026 년",
																  "2027 년",
																  "2028 년",
																  "2029 년",
																  "2030 년",
																  "2031 년",
																  "2032 년",
																  "2033 년",
																  "2034 년",
																  "2035 년",
																  "2036 년",
																  "2037 년",
																  "2038 년",
																  "2039 년",
																  "2040 년",
																  "2041 년",
																  "2042 년",
																  "2043 년",
																  "2044 년",
																  "2045 년",
																  "2046 년",
																  "2047 년",
																  "2048 년",
																  "2049 년",
																  "2050 년",
																  "2051 년",
																  "2052 년",
																  "2053 년",
																  "2054 년",
																  "2055 년",
																  "2056 년",
																  "2057 년",
																  "2058 년",
																  "2059 년",
																  "2060 년",
																  "2061 년",
																  "2062 년",
																  "2063 년",
																  "2064 년",
																  "2065 년",
																  "2066 년",
																  "2067 년",
																  "2068 년",
																  "2069 년",
																  "2070 년",
																  "2071 년",
																  "2072 년",
																  "2073 년",
																  "2074 년",
																  "2075 년",
																  "2076 년",
																  "2077 년",
																  "2078 년",
																  "2079 년",
																  "2080 년",
																  "2081 년",
																  "2082 년",
																  "2083 년",
																  "2084 년",
																  "2085 년",
																  "2086 년",
																  "2087 년",
																  "2088 년",
																  "2089 년",
																  "2090 년",
																  "2091 년",
																  "2092 년",
																  "2093 년",
																  "2094 년",
																  "2095 년",
																  "2096 년",
																  "2097 년",
																  "2098 년",
																  "2099 년",
																  "2100 년"});
			this.comboBoxYearFrom.Location = new System.Drawing.Point(96, 14);
			this.comboBoxYearFrom.Name = "comboBoxYearFrom";
			this.comboBoxYearFrom.Size = new System.Drawing.Size(82, 20);
			this.comboBoxYearFrom.TabIndex = 108;
			// 
			// comboBoxMonthFrom
			// 
			this.comboBoxMonthFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMonthFrom.Items.AddRange(new object[] {
																   "1 월",
																   "2 월",
																   "3 월",
																   "4 월",
																   "5 월",
																   "6 월",
																   "7 월",
																   "8 월",
																   "9 월",
																   "10 월",
																   "11 월",
																   "12 월"});
			this.comboBoxMonthFrom.Location = new System.Drawing.Point(178, 14);
			this.comboBoxMonthFrom.MaxDropDownItems = 12;
			this.comboBoxMonthFrom.Name = "comboBoxMonthFrom";
			this.comboBoxMonthFrom.Size = new System.Drawing.Size(81, 20);
			this.comboBoxMonthFrom.TabIndex = 109;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileName = "유리트분석_0";
			this.saveFileDialog1.Filter = "엑셀 파일 (*.xls)|*.xls|텍스트 파일 (*.txt)|*.txt|HTML 파일 (*.htm)|*.htm";
			// 
			// radioButtonPay
			// 
			this.radioButtonPay.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonPay.Location = new System.Drawing.Point(336, 15);
			this.radioButtonPay.Name = "radioButtonPay";
			this.radioButtonPay.Size = new System.Drawing.Size(60, 20);
			this.radioButtonPay.TabIndex = 117;
			this.radioButtonPay.Text = "결제일";
			this.radioButtonPay.CheckedChanged += new System.EventHandler(this.radioButtonPay_CheckedChanged);
			// 
			// radioButtonNote
			// 
			this.radioButtonNote.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonNote.Checked = true;
			this.radioButtonNote.Location = new System.Drawing.Point(268, 15);
			this.radioButtonNote.Name = "radioButtonNote";
			this.radioButtonNote.Size = new System.Drawing.Size(60, 20);
			this.radioButtonNote.TabIndex = 118;
			this.radioButtonNote.TabStop = true;
			this.radioButtonNote.Text = "내역일";
			this.radioButtonNote.CheckedChanged += new System.EventHandler(this.radioButtonNote_CheckedChanged);
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Silver;
			this.label14.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.label14.Location = new System.Drawing.Point(600, 4);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(1, 38);
			this.label14.TabIndex = 126;
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(643, 14);
			this.numericUpDown1.Minimum = new System.Decimal(new int[] {
																		   1,
																		   0,
																		   0,
																		   0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(39, 21);
			this.numericUpDown1.TabIndex = 125;
			this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDown1.Value = new System.Decimal(new int[] {
																		 5,
																		 0,
																		 0,
																		 0});
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(608, 16);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(39, 16);
			this.label11.TabIndex = 124;
			this.label11.Text = "범위";
			// 
			// dw_amountList
			// 
			this.dw_amountList.DataWindowObject = "dw_notestastics";
			this.dw_amountList.LibraryList = @"C:\Program Files\CyraRia\lanrerel\yuritdw.pbl";
			this.dw_amountList.Location = new System.Drawing.Point(64, 357);
			this.dw_amountList.Name = "dw_amountList";
			this.dw_amountList.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_amountList.Size = new System.Drawing.Size(288, 140);
			this.dw_amountList.TabIndex = 126;
			this.dw_amountList.Text = "dataWindowControl2";
			this.dw_amountList.Visible = false;
			// 
			// dw_frequencyList
			// 
			this.dw_frequencyList.DataWindowObject = "dw_notestastics";
			this.dw_frequencyList.LibraryList = @"C:\Program Files\CyraRia\lanrerel\yuritdw.pbl";
			this.dw_frequencyList.Location = new System.Drawing.Point(131, 377);
			this.dw_frequencyList.Name = "dw_frequencyList";
			this.dw_frequencyList.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_frequencyList.Size = new System.Drawing.Size(288, 140);
			this.dw_frequencyList.TabIndex = 127;
			this.dw_frequencyList.Text = "dataWindowControl3";
			this.dw_frequencyList.Visible = false;
			// 
			// pictureBoxGuide
			// 
			this.pictureBoxGuide.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxGuide.Image")));
			this.pictureBoxGuide.Location = new System.Drawing.Point(214, 125);
			this.pictureBoxGuide.Name = "pictureBoxGuide";
			this.pictureBoxGuide.Size = new System.Drawing.Size(485, 289);
			this.pictureBoxGuide.TabIndex = 128;
			this.pictureBoxGuide.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Controls.Add(this.label14);
			this.panel1.Controls.Add(this.numericUpDown1);
			this.panel1.Controls.Add(this.comboBoxYearFrom);
			this.panel1.Controls.Add(this.comboBoxMonthFrom);
			this.panel1.Controls.Add(this.label11);
			this.panel1.Controls.Add(this.radioButtonPay);
			this.panel1.Controls.Add(this.radioButtonNote);
			this.panel1.Location = new System.Drawing.Point(6, 5);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(697, 51);
			this.panel1.TabIndex = 129;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Location = new System.Drawing.Point(-1, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(87, 51);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.dw_report);
			this.panel2.Location = new System.Drawing.Point(8, 62);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(800, 474);
			this.panel2.TabIndex = 130;
			// 
			// uc_noteAnalysys
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.dw_amountList);
			this.Controls.Add(this.dw_frequencyList);
			this.Controls.Add(this.pictureBoxFile);
			this.Controls.Add(this.pictureBoxSetting);
			this.Controls.Add(this.pictureBoxPrint);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.pictureBoxGuide);
			this.Name = "uc_noteAnalysys";
			this.Size = new System.Drawing.Size(820, 550);
			this.Load += new System.EventHandler(this.uc_noteAnalysys_Load);
			this.groupBox5.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Prints through the DataWindow print dialog. An empty report means no analysis has
		/// produced rows yet, so the handler warns and stops.
		/// </summary>
		private void pictureBoxPrint_Click(object sender, System.EventArgs e)
		{
			if (dw_report.RowCount < 1)
			{
				MessageBox.Show("출력할 내용이 없습니다.\r\n\r\n분석 버튼을 우선 클릭하십시오.", "유리트" , MessageBoxButtons.OK,MessageBoxIcon.Exclamation); 
				return;
			}
			try
			{
				// Passing true shows the dialog first; any exception, not only a printer fault,
				// ends in the same printer-settings warning.
				dw_report.PrintDialog(true);
			}
			catch (Exception ls_exception)
			{
				string ls_error= ls_exception.Message;
				MessageBox.Show("프린터 설정에 문제가 있습니다.\r\n\r\n프린터 전원, 케이블 또는 프린터 연결 설정을 확인하십시오.", "유리트" , MessageBoxButtons.OK,MessageBoxIcon.Exclamation); 
			}
		}

		//setting(분석하기)
		private void pictureBoxSetting_Click(object sender, System.EventArgs e)
		{
			// Rebuilds dw_report from nothing. It computes the date range, checks that notes
			// exist, then appends sections in a fixed order: income use, fixed expenses, spending
			// rankings, budget comparisons, evaluation rankings and a summary. Figures gathered
			// early (income, savings, expenses, fixed expenses and the over- and under-budget
			// lists) feed later sections, so moving a section can leave it reading zeros or empty
			// lists.
			string ls_sql, ls_icomment, ls_main, ls_dateFrom, ls_dateTo, ls_dayDateFrom, ls_dayDateTo;
 			mideNix.uc_main lo_parent;

			int li_row, li_pos, li_total;
			int li_count = 0;
			int li_limit = 0;
			long ll_income = 0, ll_saving = 0, ll_expense = 0, ll_fixedExpense = 0, ll_temp = 0 ;
			long ll_total = 0;
			double ld_temp = 0 ;
			double ld_count = 0 ;
			double ld_temp1 = 0 ;
			double ld_temp2 = 0 ;

			// la_tmp1 and la_tmp2 collect ids and names of over-budget items; la_tmpOver1 and
			// la_tmpUp1 collect ids and names of items with budget left. The summary builds its
			// lists from these.
			System.Collections.ArrayList la_tmp1 = new System.Collections.ArrayList();
			System.Collections.ArrayList la_tmp2 = new System.Collections.ArrayList();
			System.Collections.ArrayList la_tmpOver1 = new System.Collections.ArrayList();
			System.Collections.ArrayList la_tmpUp1 = new System.Collections.ArrayList();

			// Requires the parent to be a uc_main; only characters 6 and 7 of its settlement-day
			// strings are used, as a two-digit day of month.
			lo_parent = (uc_main)(this.Parent);
			string ls_settleDayFrom = lo_parent.getSettleDayFrom();
			string ls_settleDayTo  = lo_parent.getSettleDayTo();

			//문자열 -> 숫자 변환
			int li_intYear = comboBoxYearFrom.SelectedIndex + 2005;
			// Both offsets undo the combo item order, e.g. year index 19 and month index 2 give
			// 2024 and month 3. Load selects both combos before it first calls this handler.
			int li_intMonth = comboBoxMonthFrom.SelectedIndex + 1;

			// Builds yyyyMM. A one-digit month gives a five-character string, which is rebuilt
			// with a zero, e.g. 2024 and 3 give "20243" and then "202403".
			string ls_teyMonth = li_intYear.ToString() + li_intMonth.ToString() ;
			if (ls_teyMonth.Length == 5)
			{
				ls_teyMonth = li_intYear.ToString() + "0" + li_intMonth.ToString() ;
			}
			ls_dateFrom = ls_teyMonth;
			// Only the day part of the settlement strings is used; the year and month come from
			// the combos. Every branch below overwrites ls_dayDateTo.
			ls_dayDateFrom = ls_settleDayFrom.Substring(6, 2);
			ls_dayDateTo = ls_settleDayTo.Substring(6, 2);

			ls_dateTo = ls_teyMonth ;
			int li_intDateFromYear = li_intYear ;
			int li_intDateFromMonth = li_intMonth ;
			int li_intDayDateFrom = System.Convert.ToInt32(ls_dayDateFrom);

			// Settlement day 01 keeps the calendar month. For 2024-02 the range is 20240201 to
			// 20240229, with DaysInMonth supplying the leap-year end.
			if(ls_dayDateFrom == "01")
			{
				ls_dayDateTo = System.DateTime.DaysInMonth(System.Convert.ToInt32(ls_dateFrom.Substring(0, 4)), System.Convert.ToInt32(ls_dateFrom.Substring(4, 2))).ToString();
				if (ls_dayDateTo.Length == 1)
				{
					ls_dayDateTo = "0" + System.DateTime.DaysInMonth(System.Convert.ToInt32(ls_dateFrom.Substring(0, 4)), System.Convert.ToInt32(ls_dateFrom.Substring(4, 2))).ToString();
				}
			}
			else if (System.Convert.ToInt32(ls_dayDateFrom) < 16)
			{
				// A settlement day from 02 to 15 starts in the chosen month and ends the day
				// before it in the next month. Day 10 of 2024-12 gives 20241210 to 20250109,
				// because month 13 rolls over to January of the following year.
				li_intDateFromMonth ++;
				if (li_intDateFromMonth == 13)
				{
					li_intDateFromYear++;
					li_intDateFromMonth = 1;
				}
				li_intDayDateFrom --;

				ls_dateTo = li_intDateFromYear.ToString() + li_intDateFromMonth.ToString() ;
				if (ls_dateTo.Length == 5)
				{
					ls_dateTo = li_intDateFromYear.ToString() + "0" + li_intDateFromMonth.ToString() ;
				}

				if(li_intDayDateFrom < 10)
				{
					ls_dayDateTo = "0" + li_intDayDateFrom.ToString();
				}
				else
				{
					ls_dayDateTo = li_intDayDateFrom.ToString();
				}
			}
			else 
			{
				// A settlement day of 16 or more ends in the chosen month and starts on that day
				// in the previous month. Day 25 of 2024-01 gives 20231225 to 20240124, because
				// month 0 rolls back to December of the year before.
				li_intDateFromMonth --;
				if (li_intDateFromMonth == 0)
				{
					li_intDateFromMonth = 12;
					li_intDateFromYear--;
				}

				ls_dateFrom = li_intDateFromYear.ToString() + li_intDateFromMonth.ToString() ;
				if (ls_dateFrom.Length == 5)
				{
					ls_dateFrom = li_intDateFromYear.ToString() + "0" + li_intDateFromMonth.ToString() ;
				}

				if(li_intDayDateFrom < 10)
				{
					ls_dayDateFrom = "0" + li_intDayDateFrom.ToString();
				}
				else
				{
					ls_dayDateFrom = li_intDayDateFrom.ToString();
				}
			
				li_intDateFromMonth ++;
				if (li_intDateFromMonth == 13)
				{
					li_intDateFromYear++;
					li_intDateFromMonth = 1;
				}
				li_intDayDateFrom --;

				ls_dateTo = li_intDateFromYear.ToString() + li_intDateFromMonth.ToString() ;
				if (ls_dateTo.Length == 5)
				{
					ls_dateTo = li_intDateFromYear.ToString() + "0" + li_intDateFromMonth.ToString() ;
				}

				if(li_intDayDateFrom < 10)
				{
					ls_dayDateTo = "0" + li_intDayDateFrom.ToString();
				}
				else
				{
					ls_dayDateTo = li_intDayDateFrom.ToString();
				}
			}

			try
			{
				// Convert.ToInt32 turns the control's decimal into the TOP count. If it fails, the
				// report panel is hidden and the handler stops before the connection is opened.
				li_limit = System.Convert.ToInt32(numericUpDown1.Value);
			}
			catch (Exception ls_exception)
			{
				string ls_error= ls_exception.Message;
				MessageBox.Show("범위에는 숫자만 입력할 수 있습니다.\r\n\r\n확인 후 재설정하여 분석해주십시오.", "유리트" , MessageBoxButtons.OK,MessageBoxIcon.Exclamation); 
				panel2.Visible = false;
				return;
			}
			// oleDbConnection1 stays open for the whole analysis and is closed at the end, on the
			// early return when there is no data, or here when an earlier run stopped with it open.
			if (oleDbConnection1.State != System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Close();
			}
			oleDbConnection1.Open();
	
			// Counts notes per noteDate in the range. ExecuteScalar returns only the first group's
			// count, or null when no note matches; calling ToString on null throws, and the catch
			// turns that into the empty string tested below as the no-data signal.
			ls_sql  = " select ";
			ls_sql += "\t\tcount (noteData.noteDate) ";
			ls_sql += "\tfrom ";
			ls_sql += "\t\tnoteDetail noteData ";
			ls_sql += "\twhere ";
			if (radioButtonNote.Checked)
			{
				// The range test compares joined text. noteDate holds year and month and
				// noteDateDay holds the day, so both sides are eight-digit strings and string
				// order matches date order, e.g. '20240310' <= '20240409'.
				ls_sql += "\t\t(noteData.noteDate + noteData.noteDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "') "; 
			}
			else
			{
				ls_sql += "\t\t(noteData.payDate + noteData.payDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "') "; 
			}
			ls_sql += "\tgroup by noteData.noteDate ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			string ls_count = "";
			try
			{
				ls_count = oleDbCommand1.ExecuteScalar().ToString();
			}
			catch (Exception ls_exception)
			{
				string ls_error= ls_exception.Message;
				ls_count = "";
			}

			// With no notes the report stays hidden and the connection is closed here, because the
			// handler returns before its final Close.
			if (ls_count == "")
			{
				dw_report.SetRedrawOn() ;
				MessageBox.Show("분석할 기록된 가계 내역이 없습니다.\r\n\r\n가계 내역들을 작성후 분석을 하십시오.", "유리트" , MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
				panel2.Visible = false;
				return;
			}
			panel2.Visible = true;
			dw_report.Visible = true;
			dw_report.Modify("DataWindow.Print.Preview=No") ;
			// Redraw is off while rows are appended and comes back on at the end; Reset drops the
			// previous run's rows, so each run starts with an empty report.
			dw_report.SetRedrawOff() ;
			dw_report.Reset();
			// Builds the analysis-date caption as yyyy/MM/dd, padding a month or day below 10 with
			// a zero, e.g. 2024/03/05.
			ls_icomment = ". 분 석 일  : " + System.DateTime.Now.Year.ToString() + "/";
			if (System.DateTime.Now.Month < 10)
			{
				ls_icomment = ls_icomment + "0" + System.DateTime.Now.Month.ToString() + "/";
			}
			else
			{
				ls_icomment = ls_icomment + System.DateTime.Now.Month.ToString() + "/";
			}
			if (System.DateTime.Now.Day < 10)
			{
				ls_icomment = ls_icomment + "0" + System.DateTime.Now.Day.ToString();
			}
			else
			{
				ls_icomment += System.DateTime.Now.Day.ToString();
			}
			// Modify replaces the text of the report's t_printdate and t_payDate objects; the save
			// handler reads both back with Describe to build the export header.
			dw_report.Modify("t_printdate.text = '" + ls_icomment + "'");			
			// Shows the range as yyyy/MM/dd ~ yyyy/MM/dd by slicing the six-character year-month
			// strings, then appends which date basis was used.
			ls_icomment = ". 분석 대상 : " + ls_dateFrom.Substring(0, 4) + "/" + ls_dateFrom.Substring(4,2) + "/" + ls_dayDateFrom + " ~ " + ls_dateTo.Substring(0, 4) + "/" + ls_dateTo.Substring(4,2) + "/" + ls_dayDateTo;
			if (radioButtonNote.Checked)
			{
				ls_icomment += " (내역일 기준) " ;
			}
			else
			{
				ls_icomment += " (결제일 기준) " ;
			}

			dw_report.Modify("t_payDate.text = '" + ls_icomment + "'");			

			oleDbCommand1.Dispose();

			// Sets the divisor that turns period totals into monthly figures. 1 / 31 is about
			// 0.03, which rounds to 0 and is then raised to 1, so li_count is 1 and every later
			// division by it leaves a total unchanged. ll_expense is only a numerator here; the
			// expense query inside the income branch overwrites it.
			ll_expense = 1;
			ld_count = System.Convert.ToDouble(ll_expense) / 31;
			ld_count = System.Math.Round(ld_count, 0);
			if (ld_count == 0)
			{
				ld_count = 1;
			}
			li_count = System.Convert.ToInt32(ld_count);

			// A blank first row puts an empty line before the first heading; the bare InsertRow
			// calls throughout the handler add blank lines in the same way.
			li_row = dw_report.InsertRow(0);

			li_row = dw_report.InsertRow(0);
			dw_report.SetItemString(li_row, "textRow", "[] 수입 운용 방식 분석" );
			li_row = dw_report.InsertRow(0);

			// Totals the note values of income-type tree items over the range. SUM over no rows
			// yields NULL, which reads as DBNull with empty text, so ll_income stays 0.
			ls_sql  = " select ";
			ls_sql += "\t\tsum(noteData.noteValue) ";
			ls_sql += "\tfrom ";
			ls_sql += "\t\ttreeTable treeData, noteDetail noteData ";
			ls_sql += "\twhere ";
			ls_sql += "\t\ttreeData.treeType <> '자산' and ";
			if (radioButtonNote.Checked)
			{
				ls_sql += "\t\t(noteData.noteDate + noteData.noteDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "') "; 
			}
			else
			{
				ls_sql += "\t\t(noteData.payDate + noteData.payDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "') "; 
			}
			ls_sql += "\t\tand treeData.treeID = noteData.nodeID ";
			ls_sql += "\t\tand treeData.treeType = '수입'";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader oleDataReader123 = oleDbCommand1.ExecuteReader();
			li_pos = -1;
			ll_income = 0;
			while (oleDataReader123.Read())
			{
				if (oleDataReader123.GetValue(0).ToString().Trim() != "")
				{
					ll_income = System.Convert.ToInt64(oleDataReader123.GetDouble(0));
				}
			}
			// With no income, the savings and expense queries are skipped, so ll_saving,
			// ll_expense and ll_fixedExpense keep their starting values for the later sections.
			if (ll_income == 0)
			{
				ls_main = "설정 기간동안 수입이 없습니다.";
			}
			else
			{
				oleDataReader123.Close() ;
				oleDbCommand1.Dispose() ;
				// Converts the total to a monthly figure and formats it with the culture's "n"
				// pattern. Cutting the last three characters removes a two-digit decimal part,
				// e.g. 2000000 becomes "2,000,000.00" and then "2,000,000" in a culture that shows
				// two decimals.
				ll_temp = ll_income / li_count;
				ls_teyMonth = ll_temp.ToString("n", System.Globalization.CultureInfo.CurrentCulture) ;
				li_pos = ls_teyMonth.Length - 3;
				ls_main = "월 수입은 " + ls_teyMonth.Substring(0, li_pos) + "원입니다.";
				li_row = dw_report.InsertRow(0);
				dw_report.SetItemString(li_row, "textRow", ls_main );

				li_row = dw_report.InsertRow(0);
				ls_main = "이 수입을 운용한 방식을 살펴보면 ";

				// Sums bank detail amounts for accounts of accountType 1, filtered by bank date
				// whichever date basis is selected. The NOT IN subquery drops each account's row
				// with the lowest bankDetailID.
				ls_sql  = " select ";
				ls_sql += "\t\tt1.bankMoney, t1.bankType ";
				ls_sql += "\tfrom ";
				ls_sql += "\t\tbankDetail t1, bankTable t2 ";
				ls_sql += "\twhere ";
				ls_sql += "\t\tt1.bankid = t2.bankid ";
				ls_sql += "\t\tand t2.accountType = 1 ";
				ls_sql += "\t\tand t1.bankType = 1 ";
				ls_sql += "\t\tand t1.bankDate + t1.bankDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "'" ;
				ls_sql += "\t\tand t1.bankDetailID not in ( ";
				ls_sql += "\t\t\tselect min (t3.bankDetailID) ";
				ls_sql += "\t\t\tfrom bankDetail t3, bankTable t4 ";
				ls_sql += "\t\t\twhere t3.bankid = t4.bankid ";
				ls_sql += "\t\t\tgroup by t3.bankid ) ";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDataReader123 = oleDbCommand1.ExecuteReader();
				li_pos = -1;
				ll_saving = 0 ;
				while (oleDataReader123.Read())
				{
					if (oleDataReader123.GetInt32(1) == 1)
					{
						ll_saving = ll_saving + oleDataReader123.GetInt32(0);
					}
					else
					{
						ll_saving = ll_saving - oleDataReader123.GetInt32(0);
					}
				}

				// The savings clause is added only when the net amount is positive; e.g. savings
				// of 300000 against income of 2000000 give 15 %, rounded to one decimal.
				if (ll_saving > 0)
				{
					ld_temp = System.Convert.ToDouble(ll_saving) / System.Convert.ToDouble(ll_income) * 100;
					ld_temp1 = System.Math.Round(ld_temp, 1);
					ls_main = ls_main + "적금을 월 수입의 " + ld_temp1.ToString() + " % 인 ";

					ll_temp = ll_saving / li_count;
					ls_teyMonth = ll_temp.ToString("n", System.Globalization.CultureInfo.CurrentCulture) ;
					li_pos = ls_teyMonth.Length - 3;
					ls_main = ls_main + ls_teyMonth.Substring(0, li_pos) + "원을 들고 있으며 ";
				}

				oleDataReader123.Close();
				oleDbCommand1.Dispose();

				// Total expense over the range on the selected date basis; a NULL sum leaves
				// ll_expense at 0.
				ls_sql  = " select ";
				ls_sql += "\t\tsum(t1.noteValue) ";
				ls_sql += "\tfrom ";
				ls_sql += "\t\tnoteDetail t1, treeTable t2 ";
				ls_sql += "\twhere ";
				ls_sql += "\t\tt1.nodeID = t2.treeID ";
				ls_sql += "\t\tand t2.treeType = '지출' ";
				if (radioButtonNote.Checked)
				{
					ls_sql += "\t\tand t1.noteDate + t1.noteDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "'";
				}
				else
				{
					ls_sql += "\t\tand t1.payDate + t1.payDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "'";
				}

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDataReader123 = oleDbCommand1.ExecuteReader();
				ll_expense = 0;
				while (oleDataReader123.Read())
				{
					if (oleDataReader123.GetValue(0).ToString() .Trim() != "")
					{
						ll_expense = System.Convert.ToInt64(oleDataReader123.GetDouble(0));
					}
				}
				oleDataReader123.Close();
				oleDbCommand1.Dispose();

				// The same total limited to notes flagged fixed = 1. When nothing matches,
				// ExecuteScalar gives DBNull, whose empty text makes Convert.ToInt64 throw, and
				// the catch maps that to 0.
				ls_sql  = " select ";
				ls_sql += "\t\tsum(t1.noteValue) ";
				ls_sql += "\tfrom ";
				ls_sql += "\t\tnoteDetail t1, treeTable t2 ";
				ls_sql += "\twhere ";
				ls_sql += "\t\tt1.nodeID = t2.treeID ";
				ls_sql += "\t\tand t2.treeType = '지출' ";
				ls_sql += "\t\tand t1.fixed = 1 ";
				if (radioButtonNote.Checked)
				{
					ls_sql += "\t\tand t1.noteDate + t1.noteDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "'";
				}
				else
				{
					ls_sql += "\t\tand t1.payDate + t1.payDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "'";
				}

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				ll_fixedExpense = 0;

				try
				{
					ll_fixedExpense = System.Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
				}
				catch (Exception ls_exception)
				{
					string ls_error = ls_exception.Message;
					ll_fixedExpense = 0;
				}

				// Expense share of income, e.g. 1500000 of 2000000 gives 75 %. It is computed
				// before the checks but shown only when expenses do not exceed income.
				ld_temp = System.Convert.ToDouble(ll_expense) / System.Convert.ToDouble(ll_income) * 100;
				ld_temp1 = System.Math.Round(ld_temp, 1);
				if (ll_expense > 0)
				{
					if (ll_expense > ll_income)
					{
						ls_main  = ls_main + "지출이 수입을 초과했습니다. ";
					}
					else
					{
						ls_main = ls_main + "지출은 월 수입의 " + ld_temp1.ToString() + " % 인 ";
						ll_temp = ll_expense / li_count;
						ls_teyMonth = ll_temp.ToString("n", System.Globalization.CultureInfo.CurrentCulture) ;
						li_pos = ls_teyMonth.Length - 3;
						// The fixed share is taken of total expense, not of income: 600000 fixed
						// out of 1500000 gives 40 %. ld_temp2 keeps this value for the
						// fixed-expense section and stays 0 when this branch is skipped.
						if (ll_fixedExpense > 0)
						{
							ls_main = ls_main + ls_teyMonth.Substring(0, li_pos) + "원인데, 고정 지출이 ";
							ll_temp = ll_fixedExpense / li_count;
							ls_teyMonth = ll_temp.ToString("n", System.Globalization.CultureInfo.CurrentCulture) ;
							li_pos = ls_teyMonth.Length - 3;
							ls_main = ls_main + ls_teyMonth.Substring(0, li_pos) + "원이며 총 지출의 ";
							ld_temp2 = System.Convert.ToDouble(ll_fixedExpense) / System.Convert.ToDouble(ll_expense) * 100;
							ld_temp2 = System.Math.Round(ld_temp2, 1);
							ls_main = ls_main + ld_temp2.ToString() + " % 를 차지하고 있습니다.";
						}
						else
						{
							ls_main = ls_main + ls_teyMonth.Substring(0, li_pos) + "원입니다. (고정 지출로 설정된 사항이 없습니다.) ";
						}
					}
				}
				else
				{
					ls_main += "지출이 없습니다. ";
				}
			}
			oleDbCommand1.Dispose();
			
			//1.3.4 분석글
			for (li_total=0;(li_total < ls_main.Length);li_total = li_total + 65)
			{								
				// Wraps ls_main into rows of at most 65 characters, trimming each piece. A
				// 150-character text gives pieces starting at 0, 65 and 130, the last holding the
				// remaining 20. The same loop, with a width of 65 or 60, follows every paragraph
				// below.
				li_row = dw_report.InsertRow(0);
				if (li_total + 65 < ls_main.Length)
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, 65).Trim() );
				}
				else
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, (ls_main.Length - li_total)).Trim() );
				}
			}

			// The evaluation paragraph divides by ll_income, so it is written only when income is
			// positive.
			if (ll_income > 0)
			{
				//1.5 분석글
				li_row = dw_report.InsertRow(0);
				li_row = dw_report.InsertRow(0);
				li_row = dw_report.InsertRow(0);
				dw_report.SetItemString(li_row, "textRow", "[] 수입 운용 평가" );
				li_row = dw_report.InsertRow(0);

				// The savings rate, rounded to a whole percent by Convert.ToInt64, picks the
				// advice: 0 or less means no savings, below 32 asks for at least 32 %, and 32 or
				// more adds nothing. For example, 15.0 takes the middle case, while 31.6 rounds to
				// 32 and gets no advice.
				ld_temp = System.Convert.ToDouble(ll_saving) / System.Convert.ToDouble(ll_income) * 100;
				ll_temp = System.Convert.ToInt64(ld_temp);
				ls_main = "";
				if (ll_temp <= 0)
				{
					ls_main += "적금을 전혀 들고 있지 않습니다. 수입의 일정 부분을 적금으로 ";
					ls_main +=  "고려해보시는 것이 좋을듯합니다. ";
					// These advice lines are written as single rows, without the 65-character
					// wrapping, followed by a blank row.
					li_row = dw_report.InsertRow(0);
					dw_report.SetItemString(li_row, "textRow", ls_main );
					ls_main = "";
					li_row = dw_report.InsertRow(0);
				}
				else if (ll_temp < 32)
				{
					ld_temp = System.Math.Round(ld_temp, 1);
					ls_main = ls_main + "현재 수입의 " + ld_temp.ToString() + " % 를 적금으로 들고 있는데 ";
					ls_main += "적금의 비율을 32 % 이상으로 올리시는 것이 좋을듯합니다. ";
					li_row = dw_report.InsertRow(0);
					dw_report.SetItemString(li_row, "textRow", ls_main );
					ls_main = "";
					li_row = dw_report.InsertRow(0);
				}

				// Monthly money left after expenses and savings; a negative value means they
				// exceed income. Income 2000000, expenses 1500000 and savings 300000 leave 200000,
				// which the else branch reports as 10 % (200000 / 2000000 / 1 * 100).
				ld_temp = System.Convert.ToDouble(ll_income - (ll_expense + ll_saving)) / System.Convert.ToDouble(li_count);
				if ( ld_temp < 0)
				{
					ll_temp = ll_expense + ll_saving ;
					ld_temp = System.Convert.ToDouble(ll_temp) / System.Convert.ToDouble(li_count);
					ll_temp = System.Convert.ToInt64(ld_temp);

					ls_teyMonth = ll_temp.ToString("n", System.Globalization.CultureInfo.CurrentCulture) ;
					li_pos = ls_teyMonth.Length - 3;
					ls_main =     ls_main + "적금과 지출의 합이 " + ls_teyMonth.Substring(0, li_pos) + "원으로써 수입 ";

					ld_temp = System.Convert.ToDouble(ll_income) / System.Convert.ToDouble(li_count);
					ll_temp = System.Convert.ToInt64(ld_temp);
					ls_teyMonth = ll_temp.ToString("n", System.Globalization.CultureInfo.CurrentCulture) ;
					li_pos = ls_teyMonth.Length - 3;
					ls_main = ls_main + ls_teyMonth.Substring(0, li_pos) + "원을 초과합니다. 적금과 지출의 양을 수입에 ";
					ls_main += "맞추어서 재조정하시는 것이 좋을듯합니다. ";

					// The suggestion to re-run on the pay-date basis is added only when the
					// note-date basis is active.
					if (radioButtonNote.Checked)
					{
						ls_main += "분석방식을 결제일자로 체크하셔서 실제 결제에 있어서의 ";
						ls_main += "수입 운용에 대해서 재분석해보십시오. ";
					}

				}
				else
				{
					ll_temp = System.Convert.ToInt64(ld_temp);
					ls_teyMonth = ll_temp.ToString("n", System.Globalization.CultureInfo.CurrentCulture) ;
					li_pos = ls_teyMonth.Length - 3;
					ld_temp = ld_temp / System.Convert.ToDouble(ll_income) / System.Convert.ToDouble(li_count) * 100;
					ld_temp = System.Math.Round(ld_temp, 1);
					ls_main = ls_main + "적금, 지출 외에 월 " + ld_temp.ToString() + " % 인 " + ls_teyMonth.Substring(0, li_pos);
					ls_main += " 원을 여유 자금으로 두고 있습니다. 예금 통장이나 ";
					ls_main += "현금 잔액에서 다음 달로 이월되는 여유 자금들을 ";
					ls_main += "적금 등으로 고려해보시는 것이 좋을듯합니다.";
				}
			
				//1.5.3 분석글
				for (li_total=0;(li_total < ls_main.Length);li_total = li_total + 60)
				{								
					// This paragraph wraps at 60 characters instead of 65.
					li_row = dw_report.InsertRow(0);
					if (li_total + 60 < ls_main.Length)
					{
						dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, 60).Trim() );
					}
					else
					{
						dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, (ls_main.Length - li_total)).Trim() );
					}
				}
			}

			//1.6 기타
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			// This footnote is written whether or not there was any income.
			dw_report.SetItemString(li_row, "textRow", "수입, 지출, 적금은 분석 기간 동안의 자료를 바탕으로 합니다. 특히 적금에서 현재 총 적금이 아닌");
			li_row = dw_report.InsertRow(0);
			dw_report.SetItemString(li_row, "textRow", "분석 기간동안 입출금된 적금 내역을 바탕으로 계산하게 됩니다. ");

			//2. 고정 지출 현황
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			dw_report.SetItemString(li_row, "textRow", "[] 고정 지출 현황 분석" );
			li_row = dw_report.InsertRow(0);
			ls_main = "";
			// ll_fixedExpense is only queried inside the income branch, so without income this
			// section always reports that there are no fixed expenses.
			if (ll_fixedExpense == 0)
			{
				ls_main += "고정 지출이 없습니다.";
			}
			else
			{
				// Monthly fixed expense and its share of income, e.g. 600000 of 2000000 gives 30
				// %.
				ld_temp = System.Convert.ToDouble(ll_fixedExpense) / System.Convert.ToDouble(li_count);
				ll_temp = System.Convert.ToInt64(ld_temp);
				ls_teyMonth = ll_temp.ToString("n", System.Globalization.CultureInfo.CurrentCulture) ;
				li_pos = ls_teyMonth.Length - 3;
				ls_main = ls_main + "고정 지출은 매월 " + ls_teyMonth.Substring(0, li_pos) + " 원으로써 수입의 ";
				
				ld_temp = ld_temp / System.Convert.ToDouble(ll_income) / System.Convert.ToDouble(li_count) * 100;
				ld_temp = System.Math.Round(ld_temp, 1);
				ls_main = ls_main + ld_temp.ToString() + " % 를 차지하고 있습니다. ";

				for (li_total=0;(li_total < ls_main.Length);li_total = li_total + 65)
				{								
					li_row = dw_report.InsertRow(0);
					if (li_total + 65 < ls_main.Length)
					{
						dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, 65).Trim() );
					}
					else
					{
						dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, (ls_main.Length - li_total)).Trim() );
					}
				}

				li_row = dw_report.InsertRow(0);
				li_row = dw_report.InsertRow(0);
				// Reuses ld_temp2 from the income section, the fixed share of total expense.
				ls_main = "월 총 지출에서 실제 고정 지출은 " + ld_temp2.ToString() + " % 를 차지합니다. ";
				dw_report.SetItemString(li_row, "textRow", ls_main  );
				li_row = dw_report.InsertRow(0);
				ls_main = "각 고정 지출의 설정된 내역은 ";

				// Lists each fixed expense item with its total, largest first. li_pos starts at -1
				// and turns positive after the first row, so a comma goes before the second and
				// each later item.
				ls_sql  = " select ";
				ls_sql += "\t\tt2.treeName, sum(t1.noteValue) ";
				ls_sql += "\tfrom ";
				ls_sql += "\t\ttreeTable t2, noteDetail t1 ";
				ls_sql += "\twhere ";
				if (radioButtonNote.Checked)
				{
					ls_sql += "\t\t(t1.noteDate + t1.noteDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "') ";
				}
				else
				{
					ls_sql += "\t\t(t1.payDate + t1.payDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "') ";
				}
				ls_sql += "\t\tand t2.treeID = t1.nodeID ";
				ls_sql += "\t\tand t2.treeType = '지출'";
				ls_sql += "\t\tand t1.fixed = 1 ";
				ls_sql += "\tgroup by t2.treeName ";
				ls_sql += "\torder by sum(t1.noteValue) desc";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDataReader123 = oleDbCommand1.ExecuteReader();
				li_pos = -1;
				while (oleDataReader123.Read())
				{
					if (li_pos > 0)
					{
						ls_main = ls_main + ", ";
					}
					ls_teyMonth = oleDataReader123.GetDouble(1).ToString("n", System.Globalization.CultureInfo.CurrentCulture );
					li_pos = ls_teyMonth.Length - 3;
					ls_main = ls_main + oleDataReader123.GetString(0) + "에 " + ls_teyMonth.Substring(0, li_pos) + " 원";
				}
				ls_main += "을 고정적으로 지출중입니다. ";
			}

			oleDataReader123.Close();
			oleDbCommand1.Dispose();
			for (li_total=0;(li_total < ls_main.Length);li_total = li_total + 65)
			{
				li_row = dw_report.InsertRow(0);
				if (li_total + 65 < ls_main.Length)
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, 65).Trim() );
				}
				else
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, (ls_main.Length - li_total)).Trim() );
				}
			}

			//3. 지출통계
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			dw_report.SetItemString(li_row, "textRow", "[] 총 지출 현황 분석" );
			li_row = dw_report.InsertRow(0);

			//3.1 지출분석 1
			ls_sql  = " select ";
			// N comes from numericUpDown1. Jet's TOP also returns rows tied at the cut-off, so
			// ties can yield more than N items.
			ls_sql = ls_sql + "\t\ttop " + li_limit.ToString() + " treeData.treeName, sum(noteData.noteValue) ";
			ls_sql += "\tfrom ";
			ls_sql += "\t\ttreeTable treeData, noteDetail noteData ";
			ls_sql += "\twhere ";
			if (radioButtonNote.Checked)
			{
				ls_sql += "\t\t(noteData.noteDate + noteData.noteDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "') "; 
			}
			else
			{
				ls_sql += "\t\t(noteData.payDate + noteData.payDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "') "; 
			}
			ls_sql += "\t\tand treeData.treeID = noteData.nodeID ";
			ls_sql += "\t\tand treeData.treeType = '지출'";
			ls_sql += "\tgroup by treeData.treeName ";
			ls_sql += "\torder by sum(noteData.noteValue) desc ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDataReader123 = oleDbCommand1.ExecuteReader();
			ls_main = "월 최고 지출 상위 " + li_limit.ToString() + " 개 현황은 ";
			li_pos = -1;
			while (oleDataReader123.Read())
			{
				if (li_pos > 0)
				{
					ls_main = ls_main + ", ";
				}

				// Each item's total is divided by li_count before formatting, so the text shows
				// monthly amounts.
				ld_count = oleDataReader123.GetDouble(1) / System.Convert.ToDouble(li_count);
				ls_teyMonth = ld_count.ToString("n", System.Globalization.CultureInfo.CurrentCulture );
				li_pos = ls_teyMonth.Length - 3;
				ls_main = ls_main + oleDataReader123.GetString(0) + " (금액:" + ls_teyMonth.Substring(0, li_pos) + " 원) ";
			}
			oleDataReader123.Close();
			oleDbCommand1.Dispose();
			// li_pos still at -1 means the reader returned no rows.
			if (li_pos == -1)
			{
				ls_main += "없습니다.";
			}
			else
			{
				ls_main += "입니다.";
			}

			for (li_total=0;(li_total < ls_main.Length);li_total = li_total + 65)
			{
				li_row = dw_report.InsertRow(0);
				if (li_total + 65 < ls_main.Length)
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, 65).Trim() );
				}
				else
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, (ls_main.Length - li_total)).Trim() );
				}
			}

			//3.2 지출분석 2
			ls_main = "";
			li_row = dw_report.InsertRow(0);
			ls_main = "분석 기간동안 최다 지출 상위 " + li_limit.ToString() + " 개 현황은 ";

			ls_sql  = " select ";
			// Ranks items by how many notes they have, not by amount.
			ls_sql = ls_sql + "\t\ttop " + li_limit.ToString() + " treeData.treeName, count(noteData.noteValue) ";
			ls_sql += "\tfrom ";
			ls_sql += "\t\ttreeTable treeData, noteDetail noteData ";
			ls_sql += "\twhere ";
			if (radioButtonNote.Checked)
			{
				ls_sql += "\t\t(noteData.noteDate + noteData.noteDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "') "; 
			}
			else
			{
				ls_sql += "\t\t(noteData.payDate + noteData.payDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "') "; 
			}
			ls_sql += "\t\tand treeData.treeID = noteData.nodeID ";
			ls_sql += "\t\tand treeData.treeType = '지출'";
			ls_sql += "\tgroup by treeData.treeName ";
			ls_sql += "\torder by count(noteData.noteValue) desc ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDataReader123 = oleDbCommand1.ExecuteReader();
			li_pos = -1;
			while (oleDataReader123.Read())
			{
				if (li_pos > 0)
				{
					ls_main = ls_main + ", ";
				}
				// Counts go through the same "n" format and three-character cut as the amounts,
				// e.g. 12 becomes "12.00" and then "12".
				ls_teyMonth = oleDataReader123.GetInt32(1).ToString("n", System.Globalization.CultureInfo.CurrentCulture );
				li_pos = ls_teyMonth.Length - 3;
				ls_main = ls_main + oleDataReader123.GetString(0) + " (기록:" + ls_teyMonth.Substring(0, li_pos) + " 회) ";
			}
			oleDataReader123.Close();
			oleDbCommand1.Dispose();
			if (li_pos == -1)
			{
				ls_main += "없습니다.";
			}
			else
			{
				ls_main += "입니다. ";
			}

			for (li_total=0;(li_total < ls_main.Length);li_total = li_total + 65)
			{								
				li_row = dw_report.InsertRow(0);
				if (li_total + 65 < ls_main.Length)
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, 65).Trim() );
				}
				else
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, (ls_main.Length - li_total)).Trim() );
				}
			}

			//3.3 지출분석 3
			ls_main = "";
			li_row = dw_report.InsertRow(0);
			ls_main = "그리고 분석 기간동안 개별 최고 지출 상위 " + li_limit.ToString() + " 개 현황은 ";

			ls_sql  = " select ";
			// Lists the single largest notes. The selected date columns come back at positions 2
			// and 3, noteDate giving year and month in its first six characters and noteDateDay
			// the day.
			ls_sql = ls_sql + "\t\ttop " + li_limit.ToString() + " treeData.treeName, noteData.noteValue, ";
			if (radioButtonNote.Checked)
			{
				ls_sql += "\t\tnoteData.noteDate, noteData.noteDateDay, noteData.noteMemo ";
			}
			else
			{
				ls_sql += "\t\tnoteData.payDate, noteData.payDateDay, noteData.noteMemo ";
			}
			ls_sql += "\tfrom ";
			ls_sql += "\t\ttreeTable treeData, noteDetail noteData ";
			ls_sql += "\twhere ";
			if (radioButtonNote.Checked)
			{
				ls_sql += "\t\t(noteData.noteDate + noteData.noteDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "') "; 
			}
			else
			{
				ls_sql += "\t\t(noteData.payDate + noteData.payDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "') "; 
			}
			ls_sql += "\t\tand treeData.treeID = noteData.nodeID ";
			ls_sql += "\t\tand treeData.treeType = '지출'";
			ls_sql += "\torder by noteData.noteValue desc ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDataReader123 = oleDbCommand1.ExecuteReader();
			li_pos = -1;
			while (oleDataReader123.Read())
			{
				if (li_pos > 0)
				{
					ls_main = ls_main + ", ";
				}

				ls_main = ls_main + oleDataReader123.GetString(2).Substring(0, 4) + "년 ";
				// Convert.ToInt32 drops the leading zero, so month "03" and day "09" print as 3
				// and 9.
				ls_main = ls_main + System.Convert.ToInt32(oleDataReader123.GetString(2).Substring(4,2)).ToString() + "월 ";
				ls_main = ls_main + System.Convert.ToInt32(oleDataReader123.GetString(3)).ToString() + "일에 ";
				if (oleDataReader123.GetString(4).Trim() != "")
				{
					ls_main = ls_main + oleDataReader123.GetString(0) + " 항목 (" + oleDataReader123.GetString(4) + ") 에서 ";
				}
				else
				{
					ls_main = ls_main + oleDataReader123.GetString(0) + " 항목에서 ";
				}

				ls_teyMonth = oleDataReader123.GetInt32(1).ToString("n", System.Globalization.CultureInfo.CurrentCulture );
				li_pos = ls_teyMonth.Length - 3;
				ls_main = ls_main + ls_teyMonth.Substring(0, li_pos) + " 원";
			}

			oleDataReader123.Close();
			oleDbCommand1.Dispose();
			if (li_pos != -1)
			{
				ls_main += "입니다. ";
			}
			else
			{
				ls_main += "없습니다.";
			}

			for (li_total=0;(li_total < ls_main.Length);li_total = li_total + 65)
			{								
				li_row = dw_report.InsertRow(0);
				if (li_total + 65 < ls_main.Length)
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, 65).Trim() );
				}
				else
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, (ls_main.Length - li_total)).Trim() );
				}
			}
			ls_main = "";


			//4. 예산 분석
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			dw_report.SetItemString(li_row, "textRow", "[] 예산에 대한 지출 현황 분석" );
			li_row = dw_report.InsertRow(0);

			// Counts the rows of the budget query; the summary uses it to decide whether any
			// budget applies.
			int li_budgetCount = 0;

			// The column bmonthN follows the selected month, e.g. month 3 reads bmonth3. The
			// derived table keeps the N largest budgets of the selected year among leaf expense
			// items (treeChild = 0), and the join keeps only those that have notes in the range.
			ls_sql  = " select ";
			ls_sql = ls_sql + "\t\ttreeData.treeName, sum(noteData.noteValue), budgetData.bmonth" + li_intMonth.ToString();
			ls_sql += "\tfrom ";
			ls_sql += "\t\ttreeTable treeData, noteDetail noteData, ";
			ls_sql = ls_sql + "\t\t(select top " + li_limit.ToString() + " budgetTmp.treeID, budgetTmp.bmonth" + li_intMonth.ToString();
			ls_sql += "\t\t from budgetList budgetTmp, treeTable treeData ";
			ls_sql = ls_sql + "\t\t where budgetTmp.byear = " + li_intYear.ToString();
			ls_sql += "\t\t       and treeData.treeID = budgetTmp.treeID ";
			ls_sql += "\t\t\t   and treeData.treeType = '지출' ";
			ls_sql += "\t\t\t   and treeData.treeChild = 0 ";
			ls_sql = ls_sql + "\t\t  order by budgetTmp.bmonth" + li_intMonth.ToString() + " desc) budgetData ";
			ls_sql += "\twhere ";
			if (radioButtonNote.Checked)
			{
				ls_sql += "\t\t(noteData.noteDate + noteData.noteDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "') "; 
			}
			else
			{
				ls_sql += "\t\t(noteData.payDate + noteData.payDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "') "; 
			}
			ls_sql += "\t\tand treeData.treeID = noteData.nodeID ";
			ls_sql += "\t\tand treeData.treeID = budgetData.treeID ";
			ls_sql += "\t\tand treeData.treeType = '지출'";
			ls_sql = ls_sql + "\tgroup by treeData.treeName, budgetData.bmonth" + li_intMonth.ToString();
			ls_sql = ls_sql + "\torder by budgetData.bmonth" + li_intMonth.ToString() + " desc";
	   
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDataReader123 = oleDbCommand1.ExecuteReader();
			li_pos = -1;

			ls_main = "예산 상위 " + li_limit.ToString() + " 개 현황은  ";

			while (oleDataReader123.Read())
			{
				li_budgetCount ++;
				if (li_pos > 0)
				{
					ls_main = ls_main + ", ";
				}

				ls_teyMonth = oleDataReader123.GetInt32(2).ToString("n", System.Globalization.CultureInfo.CurrentCulture );
				li_pos = ls_teyMonth.Length - 3;

				ls_main = ls_main + oleDataReader123.GetString(0);

				try
				{
					// Chooses which of two suffixes follows the item name from its last character,
					// examined through 한글자모. If anything in this step throws, the second suffix is
					// used.
					한글자모 HL = new  한글자모(Convert.ToChar(ls_main.Substring(ls_main.Length - 1, 1))) ;
	  
					if((HL.종 - 4519) != 0)
					{
						ls_main += "이";
					}
					else
					{
						ls_main += "가";
					}
				}
				catch (Exception ls_exception)
				{
					string ls_error= ls_exception.Message;
					ls_main += "가";
				}

				ls_main = ls_main + " 예산 " + ls_teyMonth.Substring(0, li_pos) + " 원이며 월 지출은 ";
				
				// The budget comes from column 2 as an integer; spending comes from column 1 as a
				// double divided by li_count.
				ld_count = oleDataReader123.GetDouble(1) / System.Convert.ToDouble(li_count);
				ls_teyMonth = ld_count.ToString("n", System.Globalization.CultureInfo.CurrentCulture );
				li_pos = ls_teyMonth.Length - 3;
				ls_main = ls_main + ls_teyMonth.Substring(0, li_pos) + " 원";
			}
			if (li_pos == -1)
			{
				ls_main += "없습니다.";
			}
			else
			{
				oleDataReader123.Close();
				oleDbCommand1.Dispose();
				ls_main += "입니다.";
			}

			oleDataReader123.Close();
			oleDbCommand1.Dispose();
			for (li_total=0;(li_total < ls_main.Length);li_total = li_total + 65)
			{
				li_row = dw_report.InsertRow(0);
				if (li_total + 65 < ls_main.Length)
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, 65).Trim() );
				}
				else
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, (ls_main.Length - li_total)).Trim() );
				}
			}

			//4, 예산보다 초과한 지출
			ls_main = "";
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);

			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			dw_report.SetItemString(li_row, "textRow", "[] 예산 초과 지출 분석" );
			li_row = dw_report.InsertRow(0);

			ls_sql  = " select ";
			// Excess is computed in SQL as period spending minus the month's budget times
			// li_count. HAVING keeps only items above budget, largest excess first, limited to
			// budgets of the selected year with a positive value for that month.
			ls_sql = ls_sql + "\t\ttreeData.treeName, sum(noteData.noteValue) - budgetData.bmonth" + li_intMonth.ToString() + " * " + li_count.ToString();
			ls_sql = ls_sql + ", budgetData.treeID, treeData.treePath, treeData.treeChild, budgetData.bmonth" + li_intMonth.ToString();
			ls_sql += "\tfrom ";
			ls_sql += "\t\ttreeTable treeData, noteDetail noteData, budgetList budgetData ";
			ls_sql += "\twhere ";
			if (radioButtonNote.Checked)
			{
				ls_sql += "\t\t(noteData.noteDate + noteData.noteDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "') "; 
			}
			else
			{
				ls_sql += "\t\t(noteData.payDate + noteData.payDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "') "; 
			}
			ls_sql += "\t\tand treeData.treeID = noteData.nodeID ";
			ls_sql += "\t\tand treeData.treeID = budgetData.treeID ";
			ls_sql += "\t\tand treeData.treeType = '지출'";
			ls_sql = ls_sql + "\t\tand budgetData.bmonth" + li_intMonth.ToString() + " > 0 ";
			ls_sql = ls_sql + "\t\tand budgetData.byear = " + li_intYear.ToString();
			ls_sql = ls_sql + "\tgroup by treeData.treeName, budgetData.bmonth" + li_intMonth.ToString() + ", budgetData.treeID, treeData.treeChild, treeData.treePath ";
			ls_sql += "\thaving ";
			ls_sql = ls_sql + "\t\tsum(noteData.noteValue) > budgetData.bmonth" + li_intMonth.ToString() + " * " + li_count.ToString();
			ls_sql = ls_sql + "\torder by sum(noteData.noteValue) - budgetData.bmonth" + li_intMonth.ToString() + " * " + li_count.ToString() + " desc ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDataReader123 = oleDbCommand1.ExecuteReader();
			li_pos = -1;
			ls_main = "예산을 초과한 지출은 ";
			while (oleDataReader123.Read())
			{
				if (li_pos > 0)
				{
					ls_main = ls_main + ", ";
				}

				// Item ids and names are kept for the summary section.
				la_tmp1.Add(oleDataReader123.GetInt32(2));
				la_tmp2.Add(oleDataReader123.GetString(0));

				ld_count = oleDataReader123.GetInt32(5);
				ls_teyMonth = ld_count.ToString("n", System.Globalization.CultureInfo.CurrentCulture );
				li_pos = ls_teyMonth.Length - 3;
				ls_main = ls_main + oleDataReader123.GetString(0) + " 항목에서 설정 한달 예산이 " + ls_teyMonth.Substring(0, li_pos);

				// Monthly spending is rebuilt from the excess as (excess + budget × li_count) /
				// li_count. A budget of 100000 with spending of 130000 gives an excess of 30000,
				// shows spending as 130000 and adds 30000 to ll_total.
				ld_count = (oleDataReader123.GetDouble(1) + (oleDataReader123.GetInt32(5) * li_count)) / li_count;
				ls_teyMonth = ld_count.ToString("n", System.Globalization.CultureInfo.CurrentCulture );
				li_pos = ls_teyMonth.Length - 3;
				ls_main = ls_main + " 원인데 한달 지출이 " + ls_teyMonth.Substring(0, li_pos) + " 원으로써 ";

				ld_count = oleDataReader123.GetDouble(1) / li_count;
				ls_teyMonth = ld_count.ToString("n", System.Globalization.CultureInfo.CurrentCulture );
				li_pos = ls_teyMonth.Length - 3;

				// ll_total sums the rounded monthly excess of every over-budget item for the
				// summary.
				ll_total = ll_total + System.Convert.ToInt64(ld_count);

				ls_main = ls_main + "월 " + ls_teyMonth.Substring(0, li_pos) + " 원 초과";
			}

			if (li_pos == -1)
			{
				ls_main += "없습니다.";
			}
			else
			{
				ls_main += "하였습니다.";
			}

			oleDataReader123.Close();
			oleDbCommand1.Dispose();
			for (li_total=0;(li_total < ls_main.Length);li_total = li_total + 65)
			{								
				li_row = dw_report.InsertRow(0);
				if (li_total + 65 < ls_main.Length)
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, 65).Trim() );
				}
				else
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, (ls_main.Length - li_total)).Trim() );
				}
			}

			//예산에 여유가 있는 지출
			ls_main = "";
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			dw_report.SetItemString(li_row, "textRow", "[] 여유 월 예산 현황 분석 (실제 결제가 있는 월 예산:지출을 대상으로 합니다.)" );
			li_row = dw_report.InsertRow(0);

			ls_sql  = " select ";
			// Mirrors the previous query: budget times li_count minus spending, keeping the N
			// items with the most budget left.
			ls_sql = ls_sql + "\t\ttop " + li_limit.ToString() + " treeData.treeName, budgetData.bmonth" + li_intMonth.ToString() + " * " + li_count.ToString() + " - sum(noteData.noteValue) ";
			ls_sql = ls_sql + ", budgetData.treeID, treeData.treePath, treeData.treeChild, budgetData.bmonth" + li_intMonth.ToString() + " ";
			ls_sql += "\tfrom ";
			ls_sql += "\t\ttreeTable treeData, noteDetail noteData, budgetList budgetData ";
			ls_sql += "\twhere ";
			if (radioButtonNote.Checked)
			{
				ls_sql += "\t\t(noteData.noteDate + noteData.noteDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "') "; 
			}
			else
			{
				ls_sql += "\t\t(noteData.payDate + noteData.payDateDay between '" + ls_dateFrom + ls_dayDateFrom + "' and '" + ls_dateTo + ls_dayDateTo + "') "; 
			}
			ls_sql += "\t\tand treeData.treeID = noteData.nodeID ";
			ls_sql += "\t\tand treeData.treeID = budgetData.treeID ";
			ls_sql += "\t\tand treeData.treeType = '지출'";
			ls_sql = ls_sql + "\t\tand budgetData.byear = " + li_intYear.ToString();
			ls_sql = ls_sql + "\t\tand budgetData.bmonth" + li_intMonth.ToString() + " > 0 ";
			ls_sql = ls_sql + "\tgroup by treeData.treeName, budgetData.bmonth" + li_intMonth.ToString() + ", budgetData.treeID, treeData.treeChild, treeData.treePath ";
			ls_sql += "\thaving ";
			ls_sql = ls_sql + "\t\tsum(noteData.noteValue) < budgetData.bmonth" + li_intMonth.ToString() + " * " + li_count.ToString();
			ls_sql = ls_sql + "\torder by budgetData.bmonth" + li_intMonth.ToString() + " * " + li_count.ToString() + " - sum(noteData.noteValue) desc ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDataReader123 = oleDbCommand1.ExecuteReader();
			li_pos = -1;
			ls_main = "예산에 여유가 있는 항목을 상위 " + li_limit.ToString() + " 개 알아보면 ";

			while (oleDataReader123.Read())
			{
				if (li_pos > 0)
				{
					ls_main = ls_main + ", ";
				}

				la_tmpOver1.Add(oleDataReader123.GetInt32(2));
				la_tmpUp1.Add(oleDataReader123.GetString(0));

				ld_count = oleDataReader123.GetInt32(5);
				ls_teyMonth = ld_count.ToString("n", System.Globalization.CultureInfo.CurrentCulture );
				li_pos = ls_teyMonth.Length - 3;
				ls_main = ls_main + oleDataReader123.GetString(0) + " 항목에서 설정 한달 예산이 " + ls_teyMonth.Substring(0, li_pos);

				// Spending is recovered as -(remaining - budget × li_count) / li_count. A budget
				// of 100000 with spending of 70000 gives 30000 remaining, and spending shows as
				// 70000.
				ld_count = -(oleDataReader123.GetDouble(1) - (oleDataReader123.GetInt32(5) * li_count)) / li_count;
				ls_teyMonth = ld_count.ToString("n", System.Globalization.CultureInfo.CurrentCulture );
				li_pos = ls_teyMonth.Length - 3;
				ls_main = ls_main + " 원인데 한달 지출이 " + ls_teyMonth.Substring(0, li_pos) + " 원으로써 ";

				ld_count = oleDataReader123.GetDouble(1) / li_count;
				ls_teyMonth = ld_count.ToString("n", System.Globalization.CultureInfo.CurrentCulture );
				li_pos = ls_teyMonth.Length - 3;
				ls_main = ls_main + ls_teyMonth.Substring(0, li_pos) + " 원 여유";
			}
			if (li_pos == -1)
			{
				ls_main += "여유 예산이 있는 항목이 없습니다.";
			}
			else
			{
				ls_main += "금액이 있습니다.";
			}

			oleDataReader123.Close();
			oleDbCommand1.Dispose();
			for (li_total=0;(li_total < ls_main.Length);li_total = li_total + 65)
			{
				li_row = dw_report.InsertRow(0);
				if (li_total + 65 < ls_main.Length)
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, 65).Trim() );
				}
				else
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, (ls_main.Length - li_total)).Trim() );
				}
			}

			ls_main = "";

			ls_main = "";
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			dw_report.SetItemString(li_row, "textRow", "[] 줄여야 할 지출" );
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			dw_report.SetItemString(li_row, "textRow", "줄여야 할 지출은 가계부 입력시 설정한 평가 지수들의 계산에 의해 분석됩니다." );
			li_row = dw_report.InsertRow(0);

			// Runs on oleDbConnection1, which is still open here, with the same eight-character
			// bounds as the other queries; N again comes from numericUpDown1.
			setEvalAmount(ls_dateFrom + ls_dayDateFrom, ls_dateTo + ls_dayDateTo, System.Convert.ToInt32(numericUpDown1.Value));

			sortEvalAmount();

			// After sorting, dw_amountList runs from the highest weighted value down, so the names
			// are read in rank order.
			if (dw_amountList.RowCount < 1)
			{
				ls_main += "합산을 분석할 평가 지수를 설정한 가계 내역이 없습니다.";
			}
			else
			{
				ls_main = "평가 지수에 의해 계산된 가계 내역들의 평가 지수합에 의하면 줄여야 할 지출 ";
				ls_main = ls_main + "항목 상위 " + numericUpDown1.Value.ToString() + " 개를 순서대로 살펴보면 ";

				// DataWindow rows are numbered from 1, so the loop runs from 1 to RowCount.
				for (int li_loop = 1;li_loop < dw_amountList.RowCount + 1 ; li_loop ++)
				{
					if (li_loop>1)
					{
						ls_main = ls_main + ", ";
					}
					ls_main = ls_main + dw_amountList.GetItemString(li_loop, "dataTitle");
				}
				ls_main += "입니다.";
			}
			for (li_total=0;(li_total < ls_main.Length);li_total = li_total + 60)
			{
				li_row = dw_report.InsertRow(0);
				if (li_total + 60 < ls_main.Length)
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, 60).Trim() );
				}
				else
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, (ls_main.Length - li_total)).Trim() );
				}
			}

			li_row = dw_report.InsertRow(0);
			setEvalFrequency(ls_dateFrom + ls_dayDateFrom, ls_dateTo + ls_dayDateTo, System.Convert.ToInt32(numericUpDown1.Value));
			sortEvalFrequency();
			if (dw_frequencyList.RowCount < 1)
			{
				ls_main = "빈도를 분석할 평가 지수를 설정한 가계 내역이 없습니다.";
			}
			else
			{
				// Each item is followed by its evaluation count, which is stored as a double in
				// dataValue and prints as a whole number such as 3.
				ls_main = "평가 회수가 많은 지출 ";
				ls_main = ls_main + "상위 항목 " + numericUpDown1.Value.ToString() + " 개를 순서대로 살펴보면 ";

				for (int li_loop = 1;li_loop < dw_frequencyList.RowCount + 1 ; li_loop ++)
				{
					if (li_loop>1)
					{
						ls_main = ls_main + ", ";
					}

					ls_main = ls_main + dw_frequencyList.GetItemString(li_loop, "dataTitle") + " 항목에 ";
					ls_main = ls_main + dw_frequencyList.GetItemDouble(li_loop, "dataValue").ToString() + " 번";
				}
				ls_main += " 평가 하였습니다.";
			}
			for (li_total=0;(li_total < ls_main.Length);li_total = li_total + 60)
			{
				li_row = dw_report.InsertRow(0);
				if (li_total + 60 < ls_main.Length)
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, 60).Trim() );
				}
				else
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, (ls_main.Length - li_total)).Trim() );
				}
			}


			//4.5 예산 운영 종합판단
			
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);
			dw_report.SetItemString(li_row, "textRow", "[] 분석 결과" );
			li_row = dw_report.InsertRow(0);

			// li_budgetCount is positive when the budget query found at least one budgeted item
			// with notes in the range; otherwise the summary recommends setting up a budget.
			if (li_budgetCount > 0)
			{
				if (la_tmp1.Count > 0)
				{
					// ll_total, the summed monthly excess, is formatted like the other amounts and
					// followed by the names in la_tmp2, in the order of the over-budget query,
					// largest excess first.
					ls_main = "설정 예산과 결제일자 기준의 지출 자료들을 토대로 할때 ";
					ls_teyMonth = ll_total.ToString("n", System.Globalization.CultureInfo.CurrentCulture );
					li_pos = ls_teyMonth.Length - 3;

					ls_main = ls_main + "예산 초과분 총 합계는 " + ls_teyMonth.Substring(0, li_pos) + " 원입니다. 초과된 항목들로는 ";

					// li_count is reused here as a loop index, so from this point it no longer
					// holds the monthly divisor; no division by it follows in this handler.
					for (li_count=0;li_count < la_tmp1.Count ; li_count++)
					{
						if (li_count>0)
						{
							ls_main = ls_main + ", ";
						}
						ls_main = ls_main + la_tmp2[li_count];
					}

					ls_main += "입니다. 이 예산 초과 항목들에서 지출을 줄이시거나, 예산을 재조정하셔야합니다.";
				}
				else
				{
					ls_main = "설정 월 예산에 맞추어서 지출이 잘 운용되고 있습니다.";
				}

				for (li_total=0;(li_total < ls_main.Length);li_total = li_total + 60)
				{
					li_row = dw_report.InsertRow(0);
					if (li_total + 60 < ls_main.Length)
					{
						dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, 60).Trim() );
					}
					else
					{
						dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, (ls_main.Length - li_total)).Trim() );
					}
				}

				//예산 여유 항목
				ls_main = "";
				li_row = dw_report.InsertRow(0);
				// Names in la_tmpUp1 follow the remaining-budget query order, most budget left
				// first; with no such items the list part is empty.
				ls_main = "설정 월 예산과 지출에 비추어볼때 여유가 있는 ";
				for (li_count=0;li_count < la_tmpUp1.Count ; li_count++)
				{
					if (li_count>0)
					{
						ls_main = ls_main + ", ";
					}
					ls_main = ls_main + la_tmpUp1[li_count];
				}
				ls_main += " 항목";
				// The plural suffix is added only when more than one item has budget left.
				if (la_tmpUp1.Count > 1)
				{
					ls_main += "들";
				}
				ls_main += "을 참고하셔서 ";
				if (la_tmp1.Count > 0)
				{
					ls_main += "초과 지출이 발생한 항들의 예산으로 재조정하시거나 다른 자금들을 재조정하시는 것이 좋을듯합니다.";
				}
				else
				{
					ls_main += "적금 등의 저축을 좀 더 늘리시거나, 여유 자금을 모아두시는 것이 좋을듯합니다.";
				}
			}
			else
			{
				for (li_total=0;(li_total < ls_main.Length);li_total = li_total + 60)
				{
					li_row = dw_report.InsertRow(0);
					if (li_total + 60 < ls_main.Length)
					{
						dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, 60).Trim() );
					}
					else
					{
						dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, (ls_main.Length - li_total)).Trim() );
					}
				}

				ls_main = "";
				li_row = dw_report.InsertRow(0);
				ls_main += "예산없이 가계 운용이 되고 있습니다. 매월 예산을 작성하시는 것을 권장합니다.";
			}

			// Writes whichever summary text the branches above left in ls_main.
			for (li_total=0;(li_total < ls_main.Length);li_total = li_total + 60)
			{
				li_row = dw_report.InsertRow(0);
				if (li_total + 60 < ls_main.Length)
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, 60).Trim() );
				}
				else
				{
					dw_report.SetItemString(li_row, "textRow", ls_main.Substring(li_total, (ls_main.Length - li_total)).Trim() );
				}
			}


			li_row = dw_report.InsertRow(0);
			li_row = dw_report.InsertRow(0);

			// Pads the report with blank rows to at least 44, e.g. 30 rows get 14 more; longer
			// reports are left as they are.
			if (dw_report.RowCount < 44)
			{
				li_pos = 44 - dw_report.RowCount;
				for (int li_loop=0;li_loop < li_pos; li_loop++)
				{
					dw_report.InsertRow(0);
				}
			}
			// Redraw resumes only after every row exists, so the report is drawn once. The
			// connection opened at the start of the analysis is then closed.
			dw_report.SetRedrawOn() ;
			dw_report.Refresh() ;
			oleDbConnection1.Close();
		}

		/// <summary>
		/// Builds the ancestry path of a tree item by reading treeParent and treeName again and
		/// again on oleDbConnection2, putting each name in front with ⇒, so the result reads from
		/// the top ancestor down to the item. For example, item 7 named A whose parent 3 named B
		/// has parent 0 gives "B ⇒ A". oleDbConnection2 must be closed on entry, because Open is
		/// called without checking its state.
		/// </summary>
		private string getFullTreePath(long ai_treeID)
		{
			string ls_sql ;
			string ls_parentInfo ;
 
			ls_parentInfo = "" ;
			// Convert.ToInt32 throws OverflowException for ids outside the int range; an id of 0
			// skips the loop and returns an empty string.
			int li_id = System.Convert.ToInt32(ai_treeID);

			oleDbConnection2.Open();

			ls_parentInfo = "" ;
			// Each step moves to the parent that was just read. This ends when a root with
			// parent 0 is reached, a node is missing or a read fails.
			while (li_id != 0)
			{
				ls_sql  = " select ";
				ls_sql += "\t\ttreeParent, treeName ";
				ls_sql += "\tfrom ";
				ls_sql += "\t\ttreeTable ";
				ls_sql += " where " ;
				ls_sql = ls_sql + "\t\ttreeID = " + li_id.ToString() ;

				oleDbCommand2 = new OleDbCommand(ls_sql, oleDbConnection2);
				try
				{
					OleDbDataReader oleDataReader1752 = oleDbCommand2.ExecuteReader();

					// A missing row replaces the whole path built so far with a deleted-item
					// notice, even when earlier ancestors were found.
					if (!oleDataReader1752.HasRows)
					{
						li_id = 0;
						oleDataReader1752.Close();
						ls_parentInfo = " [삭제된 항목] 항목 정리가 필요합니다!";
						break;
					}

					while (oleDataReader1752.Read())
					{
						if (ls_parentInfo.Trim().Length > 0)
						{
							ls_parentInfo = oleDataReader1752.GetString(1) + " ⇒ " + ls_parentInfo;
						}
						else
						{
							ls_parentInfo = oleDataReader1752.GetString(1);
						}
      
						li_id = oleDataReader1752.GetInt32(0);
					}
					oleDataReader1752.Close();
				}
				catch(Exception e)
				{
					// A failed read is shown to the user and ends the walk, which returns whatever
					// path was built up to that point.
					li_id = 0;
					MessageBox.Show(e.Message);
				}
			} 
			oleDbCommand2.Dispose();
			oleDbConnection2.Close();

			return ls_parentInfo;
		}


		private void button1_Click_1(object sender, System.EventArgs e)
		{
		}

		private void button1_Click_2(object sender, System.EventArgs e)
		{
			MessageBox.Show(dw_report.RowCount.ToString()); 
			dw_report.InsertRow(0);
		}

		/// <summary>
		/// Selects the current year and month, then runs an analysis at once. The year index must
		/// lie in 0..95, so the system clock year must be 2005 to 2100; outside that range the
		/// assignment throws ArgumentOutOfRangeException.
		/// </summary>
		private void uc_noteAnalysys_Load(object sender, System.EventArgs e)
		{
			string ls_starupPath = System.Windows.Forms.Application.StartupPath;
			dw_report.DataWindowObject = "dw_notealanysys";
			dw_amountList.DataWindowObject = "dw_notestastics";
			dw_frequencyList.DataWindowObject = "dw_notestastics";
			comboBoxYearFrom.SelectedIndex = System.DateTime.Now.Year - 2005;
			comboBoxMonthFrom.SelectedIndex = System.DateTime.Now.Month - 1;

			dw_amountList.DataWindowObject = "dw_notestastics";
			// Calls the analysis handler directly with the Load arguments, which that handler does
			// not read.
			pictureBoxSetting_Click(sender, e);
		}

		/// <summary>
		/// Exports the report in two passes. The DataWindow first writes the file in the format its
		/// extension picks; the file is then read back line by line and rewritten, with a header
		/// block for text and Excel, adjusted HTML width values, and a fixed credit string wrapped
		/// in an anchor.
		/// </summary>
		private void pictureBoxFile_Click(object sender, System.EventArgs e)
		{
			string ls_file;
			string ls_temp = "";
			int li_count;
			System.Collections.ArrayList la_temp = new System.Collections.ArrayList();

			if (dw_report.RowCount < 1)
			{
				MessageBox.Show("저장할 자료가 없습니다.\r\n\r\n우선 가계부 분석을 하셔야합니다.", "유리트" , MessageBoxButtons.OK,MessageBoxIcon.Exclamation); 
				return;
			}

			if (saveFileDialog1.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			ls_file = saveFileDialog1.FileName;
			if (ls_file.Trim() == "")
			{
				return;
			}

			//1. 분석문 저장 // xls
			try
			{
				// The extension test looks at the end of the chosen name; a .txt name is written
				// with the same Excel save type as .xls.
				if (ls_file.EndsWith("xls"))
				{
					dw_report.SaveAs (ls_file, Sybase.DataWindow.FileSaveAsType.Excel, false) ;
				}
				if (ls_file.EndsWith("txt"))
				{
					dw_report.SaveAs (ls_file, Sybase.DataWindow.FileSaveAsType.Excel, false) ;
				}
				if (ls_file.EndsWith("htm"))
				{
					dw_report.SaveAs (ls_file, Sybase.DataWindow.FileSaveAsType.HTMLTable, false) ;
				}
			}
			catch (Exception ls_exception)
			{
				// Any exception from SaveAs is reported as the file being open elsewhere and ends
				// the export before the rewrite pass.
				string ls_error = ls_exception.Message;
				MessageBox.Show("저장하려는 파일이 이미 열려있는 상태입니다.\r\n\r\n해당 파일을 닫고 다시 파일 저장을 하십시오.\r\n\r\n또는 저장시 파일 이름을 바꿔서 저장하십시오.", "유리트" , MessageBoxButtons.OK,MessageBoxIcon.Exclamation); 
				return;
			}

			// The whole file is loaded into la_temp with the system default encoding before
			// FileMode.Create reopens and truncates it, so reading first is what keeps its
			// content.
			FileStream aFile = new FileStream(ls_file, FileMode.OpenOrCreate, FileAccess.Read) ;
			StreamReader oFileRead = new StreamReader(aFile, System.Text.Encoding.Default) ;

			//--stream position
			oFileRead.BaseStream.Seek(0, System.IO.SeekOrigin.Begin) ;

			while (oFileRead.Peek() > -1)
			{
				// read a line from file
				la_temp.Add(oFileRead.ReadLine()) ;
			}
			oFileRead.Close() ;
			aFile.Close();

			FileStream aFile1 = new FileStream(ls_file, FileMode.Create) ;
			StreamWriter oFileWrite = new StreamWriter(aFile1 ,System.Text.Encoding.Default) ;

			// Only text and Excel exports get the header block: a title, then the range caption
			// and the analysis-date caption read back from the report with Describe.
			if (ls_file.EndsWith("txt")||ls_file.EndsWith("xls"))
			{
				oFileWrite.WriteLine("");
				oFileWrite.WriteLine("\t[ 유리트 가계부 분석문 ]\t\t\t\t유리트 (http://www.ledger.example)");
				oFileWrite.WriteLine("");
				oFileWrite.WriteLine("\t\t\t" + dw_report.Describe("t_payDate.text"));
				oFileWrite.WriteLine("\t\t\t" + dw_report.Describe("t_printDate.text"));
				oFileWrite.WriteLine("");
			}

			for (li_count=0;li_count <la_temp.Count;li_count++)
			{
				ls_temp = (string)la_temp[li_count] ;

				// Replace works on substrings, so each pattern also changes longer width values
				// that begin with it, and the order of these calls decides which rewrite a value
				// receives.
				ls_temp = ls_temp.Replace("<TABLE BORDER=0 WIDTH=7887>","<TABLE BORDER=0 WIDTH=760>");
				ls_temp = ls_temp.Replace("WIDTH=352","WIDTH=4");
				ls_temp = ls_temp.Replace("WIDTH=44","WIDTH=4");
				ls_temp = ls_temp.Replace("WIDTH=2541","WIDTH=4");
				ls_temp = ls_temp.Replace("WIDTH=1573","WIDTH=20");
				ls_temp = ls_temp.Replace("WIDTH=1782","WIDTH=400");
				ls_temp = ls_temp.Replace("WIDTH=187","WIDTH=50");
				ls_temp = ls_temp.Replace("WIDTH=660","WIDTH=100");
				ls_temp = ls_temp.Replace("WIDTH=561","WIDTH=50");
				ls_temp = ls_temp.Replace("WIDTH=55","WIDTH=4");
				ls_temp = ls_temp.Replace("WIDTH=44","WIDTH=120");
				ls_temp = ls_temp.Replace("유리트 (http://www.ledger.example)","<a href='http://www.ledger.example' target='_blank'>유리트 (http://www.ledger.example)</a>");

				oFileWrite.WriteLine(ls_temp);
			}

			// clenup
			oFileWrite.Close();
			aFile1.Close() ;
			
			//프로그램이 저장한 폴더를 가르키지 않는거 방지
			System.Environment.CurrentDirectory = System.Windows.Forms.Application.StartupPath;
		}

		private void groupBox5_Enter(object sender, System.EventArgs e)
		{
		}

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{

		}
		
		#region evalAmount
		/// <summary>
		/// Fills dw_amountList with the N expense items that have the largest sum of noteEval ×
		/// noteValue × 0.01 in the given range; a 50000 note with noteEval 30 adds 15000. It uses
		/// oleDbConnection1 and expects that connection to be open. Items whose total is below 1
		/// are skipped after TOP has been applied, so fewer than N rows can result.
		/// </summary>
		private void setEvalAmount(string as_dateFrom, string as_dateTo, int ai_count)
		{
			string ls_sql;

			ls_sql  = " select ";
			ls_sql = ls_sql + " top " +  ai_count.ToString();
			ls_sql += "\t\ttreeData.treeID, treeData.treeName, sum(noteData.noteEval * noteData.noteValue * 0.01) ";
			ls_sql += "\tfrom ";
			ls_sql += "\t\ttreeTable treeData, noteDetail noteData ";
			ls_sql += "\twhere ";

			if (radioButtonNote.Checked)
			{
				ls_sql += "\t\t(noteData.noteDate + noteData.noteDateDay between '" + as_dateFrom + "' and '" + as_dateTo + "') "; 
			}
			else
			{
				ls_sql += "\t\t(noteData.payDate + noteData.payDateDay between '" + as_dateFrom + "' and '" + as_dateTo + "') "; 
			}

			ls_sql += "\t\tand treeData.treeType = '지출' ";

			ls_sql += "\t\tand noteData.nodeID = treeData.treeID ";
			ls_sql += "\tgroup by treeData.treeID, treeData.treeName ";
			ls_sql += "\torder by sum(noteData.noteEval * noteData.noteValue * 0.01) desc ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);	

			OleDbDataReader oleDataReader1941 = oleDbCommand1.ExecuteReader();
			int li_row ;
			// Reset clears the previous run's rows before new ones are appended.
			dw_amountList.Reset();
			while (oleDataReader1941.Read())
			{
				//0이 아닌 값으로 된 것에
				if (System.Convert.ToDouble(oleDataReader1941.GetValue(2).ToString()) < 1)
				{
					continue;
				}
				li_row = dw_amountList.InsertRow(0) ;
				dw_amountList.SetItemString(li_row, "datatitle", oleDataReader1941.GetString(1));
				dw_amountList.SetItemDouble(li_row, "datavalue", System.Convert.ToDouble(oleDataReader1941.GetValue(2).ToString())) ;
			}
			oleDataReader1941.Close();
			oleDbCommand1.Dispose();
		}

		/// <summary>
		/// Sorts dw_frequencyList by dataValue in descending order, selects row 1 and writes dense
		/// ranks into dataorder. Values 5, 5, 3 get ranks 1, 1, 2: a tie keeps the rank, and each
		/// new value raises it by one.
		/// </summary>
		private void sortEvalFrequency()
		{

			Int64 li_order = 1 ;
			// sort
			if (dw_frequencyList.RowCount > 0)
			{
				dw_frequencyList.SetSort("datavalue d");
				dw_frequencyList.SelectRow(dw_amountList.CurrentRow, false);
				dw_frequencyList.Sort();
				dw_frequencyList.SetRow(1);
				dw_frequencyList.SelectRow(1, true);
				dw_frequencyList.SetItemDouble(1, "dataorder", (double)li_order);
			}

			if (dw_frequencyList.RowCount > 1)
			{ 
				// Each row is compared with the one above it, so the loop starts at row 2.
				for (int li_count = 2 ; li_count < dw_frequencyList.RowCount + 1;li_count ++)
				{ 
					if (dw_frequencyList.GetItemDouble(li_count-1, "datavalue") != dw_frequencyList.GetItemDouble(li_count, "datavalue"))
					{ 
						li_order ++ ; 
					} 
					dw_frequencyList.SetItemDouble(li_count, "dataorder", (double)li_order);
				}
			}
		}

		/// <summary>
		/// Fills dw_frequencyList with the N expense items that have the most notes with a nonzero
		/// noteEval in the range, using the already open oleDbConnection1. If ExecuteReader throws,
		/// Reset has not run yet, so the list keeps the previous run's rows and the error appears
		/// in a message box.
		/// </summary>
		private void setEvalFrequency(string as_dateFrom, string as_dateTo, int ai_count)
		{
			string ls_sql;

			ls_sql  = " select ";
			ls_sql = ls_sql + " top " +  ai_count.ToString();
			ls_sql += "\t\ttreeData.treeID, treeData.treeName, count(noteData.noteEval) ";
			ls_sql += "\tfrom ";
			ls_sql += "\t\ttreeTable treeData, noteDetail noteData ";
			ls_sql += "\twhere ";
			if (radioButtonNote.Checked)
			{
				ls_sql += "\t\t(noteData.noteDate + noteData.noteDateDay between '" + as_dateFrom + "' and '" + as_dateTo + "') "; 
			}
			else
			{
				ls_sql += "\t\t(noteData.payDate + noteData.payDateDay between '" + as_dateFrom + "' and '" + as_dateTo + "') "; 
			}
			ls_sql += "\t\tand treeData.treeType = '지출' ";
			ls_sql += "\t\tand noteData.noteEval <> 0 ";
			ls_sql += "\t\tand noteData.nodeID = treeData.treeID ";
			ls_sql += "\tgroup by treeData.treeID, treeData.treeName ";
			ls_sql += "\torder by count(noteData.noteEval) desc ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);	
			
			try
			{
				OleDbDataReader oleDataReader194 = oleDbCommand1.ExecuteReader();

				int li_row ;
				dw_frequencyList.Reset();
				while (oleDataReader194.Read())
				{
					li_row = dw_frequencyList.InsertRow(0) ;
					dw_frequencyList.SetItemString(li_row, "datatitle", oleDataReader194.GetString(1));
					dw_frequencyList.SetItemDouble(li_row, "datavalue", (double)oleDataReader194.GetInt32(2)) ;
				}
				oleDataReader194.Close();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
			oleDbCommand1.Dispose();
		}

		/// <summary>
		/// Applies the same ranking as sortEvalFrequency to dw_amountList: descending by weighted
		/// value, row 1 selected, and dense ranks written into dataorder, so equal totals share a
		/// rank.
		/// </summary>
		private void sortEvalAmount()
		{

			Int64 li_order = 1 ;
			// sort
			if (dw_amountList.RowCount > 0)
			{
				dw_amountList.SetSort("datavalue d");
				dw_amountList.SelectRow(dw_amountList.CurrentRow, false);
				dw_amountList.Sort();
				dw_amountList.SetRow(1);
				dw_amountList.SelectRow(1, true);
				dw_amountList.SetItemDouble(1, "dataorder", (double)li_order);
			}

			if (dw_amountList.RowCount > 1)
			{ 
				for (int li_count = 2 ; li_count < dw_amountList.RowCount + 1;li_count ++)
				{ 
					if (dw_amountList.GetItemDouble(li_count-1, "datavalue") != dw_amountList.GetItemDouble(li_count, "datavalue"))
					{ 
						li_order ++ ; 
					} 
					dw_amountList.SetItemDouble(li_count, "dataorder", (double)li_order);
				}
			}
		}
		#endregion

		private void radioButtonPay_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void radioButtonNote_CheckedChanged(object sender, EventArgs e)
		{
		}
	}
}
