/*
 * Builds a settlement report of income, spending, savings and insurance for a chosen period from a
 * local Jet database and shows it in the dw_list DataWindow. The user can print the report, export
 * it to Excel, keep per-row memos in settlementTable, or post it as HTML to a web board. The
 * year/month combos, calendar pickers, date-basis radio buttons and checkboxes all lead into
 * queryDW. queryDW works out the date range, fills the rows, merges budgets and extra account
 * rows, then calls readMemo. Printing and posting reuse the totals idb_income and idb_output that
 * queryDW accumulates, so they must follow a query.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Net;
using System.Text;

namespace mideNix 
{
	/// <summary>
	/// uc_openNote에 대한 요약 설명입니다.
	/// </summary>
	/// 

	public class uc_openNote : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The visible report grid. dw_print and dw_excel borrow its rows through ShareData when
		/// printing or exporting, and several methods read and write its columns by name (treename,
		/// money, budget, memo, dataType, groupName).
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.RadioButton radioButtonNoteDate;
		private System.Windows.Forms.RadioButton radioButtonPayDate;
		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Reassigned to a new command for every statement run on oleDbConnection1, so it only ever
		/// refers to the latest command.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Raised while dw_list is being reset, filled or changing bands, so
		/// dw_list_RowFocusChanging skips its row highlighting during those changes.
		/// </summary>
		private	bool  ib_dwReset = false;
		private	int  ii_selectedDate = 0;
		/// <summary>
		/// Running sums rebuilt by queryDW. idb_income gets every non-expense row of the main
		/// query; idb_output gets expense rows plus all bank and insurance rows. The list header,
		/// the printout and the web post all display them.
		/// </summary>
		private	double  idb_income = 0;
		private	double  idb_output = 0;
		private string is_storageLocation = "";
		/// <summary>
		/// Used by readMemo as a prompt-once flag: true means the user has not yet been asked
		/// whether to load saved memos.
		/// </summary>
		private bool ib_memoExist = false;
		private System.Windows.Forms.ComboBox comboBoxSort;
		/// <summary>
		/// A second connection to the same database file. It runs queries that must execute while a
		/// reader is still open on oleDbConnection1, and getFullTreePath opens and closes it on its
		/// own.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		/// <summary>
		/// Stays true until uc_openNote_Load has set the initial combo indices, so the year, month
		/// and pay-date handlers return without querying during startup.
		/// </summary>
		private bool ib_load = true;
		private System.Windows.Forms.ComboBox comboBoxKind;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelSaveFile;
		private Sybase.DataWindow.DataWindowControl dw_print;
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private System.Windows.Forms.RadioButton radioButtonBothDate;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox checkBoxGroup;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.ComboBox comboBoxMonth;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox textBoxFrom;
		private System.Windows.Forms.TextBox textBoxTo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox checkBoxDetail;
		private System.Windows.Forms.Label labelReadyNote;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelToDay;
		private System.Windows.Forms.Label labelFromDay;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox checkBoxShowBudget;
		private System.Windows.Forms.Panel panelReady;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label labelSendToBBS;
		private System.Windows.Forms.Label labelDeleteLine;
		private System.Windows.Forms.TextBox textBoxTitle;
		private System.Windows.Forms.TextBox textBoxMemo;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		/// <summary>
		/// Used only by getInsureTotal, which opens and closes it around one scalar query.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection3;
		private System.Data.OleDb.OleDbCommand oleDbCommand3;

		/// <summary>
		/// InitializeComponent must run first because it creates the controls and connections. The
		/// constructor then points them at the program folder, replacing the paths the designer
		/// wrote.
		/// </summary>
		public uc_openNote()
		{
			// Windows Form 디자이너에 필요합니다.
			InitializeComponent();

			is_storageLocation = "C";

			string localPath;
			localPath = System.Windows.Forms.Application.StartupPath;
			
			// All three connections get the same connection string, so each opens lanrerelData.mdb
			// from the startup folder; Mode=Share Deny None does not deny other opens of the file.
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + localPath + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			this.oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + localPath + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			this.oleDbConnection3.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + localPath + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			
			// The three DataWindows load their layouts from yuritdw.pbl beside the executable.
			// dw_list holds the data, while dw_print and dw_excel receive it later through
			// ShareData.
			this.dw_list.LibraryList = localPath + @"\yuritdw.pbl";
			dw_print.LibraryList = localPath + @"\yuritdw.pbl";
			dw_excel.LibraryList = localPath + @"\yuritdw.pbl";

			dw_list.DataWindowObject = "dw_opennote";
			dw_print.DataWindowObject = "dw_opennote_print";
			dw_excel.DataWindowObject = "dw_opennote_excel";
			
			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_excel.SetRedrawOn();
			// Items run from 2005 through 2100 (96 entries), so index 0 is 2005. Every place that
			// turns the index into a year adds 2005, so the start year and those conversions must
			// change together.
			this.comboBoxYear.Items.Clear(); 
			for (int i = 2005; i < 2101; i++)
			{
				this.comboBoxYear.Items.Add(i.ToString()+" 년");
			}
		}

		/// <summary> 
		/// 사용하고 있는 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the components container, which holds the tooltip; the base call then
			// disposes the child controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 구성 요소 디자이너에서 생성한 코드 
		/// <summary> 
		/// 디자이너 지원에 필요한 메소드입니다.
		/// 이 메소드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_openNote));
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.radioButtonNoteDate = new System.Windows.Forms.RadioButton();
			this.radioButtonPayDate = new System.Windows.Forms.RadioButton();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.comboBoxSort = new System.Windows.Forms.ComboBox();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.comboBoxKind = new System.Windows.Forms.ComboBox();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.labelSaveFile = new System.Windows.Forms.Label();
			this.dw_print = new Sybase.DataWindow.DataWindowControl();
			this.dw_excel = new Sybase.DataWindow.DataWindowControl();
			this.radioButtonBothDate = new System.Windows.Forms.RadioButton();
			this.checkBoxGroup = new System.Windows.Forms.CheckBox();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.comboBoxMonth = new System.Windows.Forms.ComboBox();
			this.button1 = new System.Windows.Forms.Button();
			this.textBoxFrom = new System.Windows.Forms.TextBox();
			this.textBoxTo = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBoxBg = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.checkBoxDetail = new System.Windows.Forms.CheckBox();
			this.labelReadyNote = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.labelToDay = new System.Windows.Forms.Label();
			this.labelFromDay = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.checkBoxShowBudget = new System.Windows.Forms.CheckBox();
			this.panelReady = new System.Windows.Forms.Panel();
			this.label7 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.textBoxMemo = new System.Windows.Forms.TextBox();
			this.textBoxTitle = new System.Windows.Forms.TextBox();
			this.labelDeleteLine = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.labelSendToBBS = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.oleDbConnection3 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand3 = new System.Data.OleDb.OleDbCommand();
			this.panelReady.SuspendLayout();
			this.SuspendLayout();
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_opennote";
			this.dw_list.LibraryList = @"E:\Project\유리트 가계부\Lanrerel\bin\Debug\yuritdw.pbl";
			this.dw_list.Location = new System.Drawing.Point(5, 65);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = ((Sybase.DataWindow.DataWindowScrollBars)((Sybase.DataWindow.DataWindowScrollBars.Vertical | Sybase.DataWindow.DataWindowScrollBars.Horizontal)));
			this.dw_list.Size = new System.Drawing.Size(829, 490);
			this.dw_list.TabIndex = 0;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_list_RowFocusChanged);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			// 
			// radioButtonNoteDate
			// 
			this.radioButtonNoteDate.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonNoteDate.Checked = true;
			this.radioButtonNoteDate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.radioButtonNoteDate.Location = new System.Drawing.Point(402, 14);
			this.radioButtonNoteDate.Name = "radioButtonNoteDate";
			this.radioButtonNoteDate.Size = new System.Drawing.Size(102, 18);
			this.radioButtonNoteDate.TabIndex = 19;
			this.radioButtonNoteDate.TabStop = true;
			this.radioButtonNoteDate.Text = "내역일자 기준";
			this.toolTip1.SetToolTip(this.radioButtonNoteDate, "내역일을 기준으로 일자를 설정합니다");
			this.radioButtonNoteDate.CheckedChanged += new System.EventHandler(this.radioButtonNoteDate_CheckedChanged);
			// 
			// radioButtonPayDate
			// 
			this.radioButtonPayDate.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonPayDate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.radioButtonPayDate.Location = new System.Drawing.Point(511, 12);
			this.radioButtonPayDate.Name = "radioButtonPayDate";
			this.radioButtonPayDate.Size = new System.Drawing.Size(103, 21);
			this.radioButtonPayDate.TabIndex = 20;
			this.radioButtonPayDate.Text = "결제일자 기준";
			this.toolTip1.SetToolTip(this.radioButtonPayDate, "결제일을 기준으로 일자를 설정합니다");
			this.radioButtonPayDate.CheckedChanged += new System.EventHandler(this.radioButtonPayDate_CheckedChanged);
			// 
			// oleDbConnection1
			// 
			this.oleDbConnection1.ConnectionString = @"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=""C:\Program Files\UR Soft\lanrerel\lanrerelData.mdb"";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			// 
			// comboBoxSort
			// 
			this.comboBoxSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSort.Items.AddRange(new object[] {
															  "분류 항목순",
															  "지출 금액순"});
			this.comboBoxSort.Location = new System.Drawing.Point(877, 151);
			this.comboBoxSort.Name = "comboBoxSort";
			this.comboBoxSort.Size = new System.Drawing.Size(91, 20);
			this.comboBoxSort.TabIndex = 21;
			this.comboBoxSort.Visible = false;
			this.comboBoxSort.SelectedIndexChanged += new System.EventHandler(this.comboBoxSort_SelectedIndexChanged);
			// 
			// oleDbConnection2
			// 
			this.oleDbConnection2.ConnectionString = @"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=""C:\Program Files\UR Soft\lanrerel\lanrerelData.mdb"";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			// 
			// comboBoxKind
			// 
			this.comboBoxKind.Items.AddRange(new object[] {
															  "가계 지출 내역",
															  "분류 항목 구성"});
			this.comboBoxKind.Location = new System.Drawing.Point(875, 85);
			this.comboBoxKind.Name = "comboBoxKind";
			this.comboBoxKind.Size = new System.Drawing.Size(107, 20);
			this.comboBoxKind.TabIndex = 22;
			this.comboBoxKind.Text = "분류 항목 구성";
			this.toolTip1.SetToolTip(this.comboBoxKind, "목록 구성 방식을 설정합니다");
			this.comboBoxKind.Visible = false;
			this.comboBoxKind.SelectedIndexChanged += new System.EventHandler(this.comboBoxKind_SelectedIndexChanged);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileName = "유리트항목결산_0";
			this.saveFileDialog1.Filter = "엑셀 파일 (*.xls)|*.xls|HTML 테이블 파일 (*.htm)|*.htm";
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 10;
			this.toolTip1.ReshowDelay = 100;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.Location = new System.Drawing.Point(777, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 20);
			this.label1.TabIndex = 23;
			this.label1.Text = "프린트";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.label1, "가계 지출 내역을 프린터로 출력합니다");
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// labelSaveFile
			// 
			this.labelSaveFile.BackColor = System.Drawing.Color.Transparent;
			this.labelSaveFile.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSaveFile.Image = ((System.Drawing.Image)(resources.GetObject("labelSaveFile.Image")));
			this.labelSaveFile.Location = new System.Drawing.Point(673, 11);
			this.labelSaveFile.Name = "labelSaveFile";
			this.labelSaveFile.Size = new System.Drawing.Size(50, 20);
			this.labelSaveFile.TabIndex = 24;
			this.labelSaveFile.Text = "엑 셀";
			this.labelSaveFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.labelSaveFile, "엑셀 또는 Html 파일로 저장을 합니다");
			this.labelSaveFile.Click += new System.EventHandler(this.labelSaveFile_Click);
			// 
			// dw_print
			// 
			this.dw_print.DataWindowObject = "dw_opennote_print";
			this.dw_print.LibraryList = @"C:\Program Files\UR Soft\lanrerel\yuritdw.pbl";
			this.dw_print.Location = new System.Drawing.Point(893, 45);
			this.dw_print.Name = "dw_print";
			this.dw_print.Size = new System.Drawing.Size(54, 27);
			this.dw_print.TabIndex = 25;
			this.dw_print.Text = "dataWindowControl1";
			// 
			// dw_excel
			// 
			this.dw_excel.DataWindowObject = "dw_opennote_excel";
			this.dw_excel.LibraryList = @"C:\Program Files\UR Soft\lanrerel\yuritdw.pbl";
			this.dw_excel.Location = new System.Drawing.Point(265, 175);
			this.dw_excel.Name = "dw_excel";
			this.dw_excel.Size = new System.Drawing.Size(1, 1);
			this.dw_excel.TabIndex = 26;
			this.dw_excel.Text = "dataWindowControl1";
			// 
			// radioButtonBothDate
			// 
			this.radioButtonBothDate.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonBothDate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.radioButtonBothDate.Location = new System.Drawing.Point(958, 33);
			this.radioButtonBothDate.Name = "radioButtonBothDate";
			this.radioButtonBothDate.Size = new System.Drawing.Size(94, 21);
			this.radioButtonBothDate.TabIndex = 27;
			this.radioButtonBothDate.Text = "내역+결제일";
			this.toolTip1.SetToolTip(this.radioButtonBothDate, "결제일을 기준으로 일자를 설정합니다");
			this.radioButtonBothDate.CheckedChanged += new System.EventHandler(this.radioButtonBothDate_CheckedChanged);
			// 
			// checkBoxGroup
			// 
			this.checkBoxGroup.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxGroup.Location = new System.Drawing.Point(402, 36);
			this.checkBoxGroup.Name = "checkBoxGroup";
			this.checkBoxGroup.Size = new System.Drawing.Size(77, 21);
			this.checkBoxGroup.TabIndex = 28;
			this.checkBoxGroup.Text = "분류 그룹";
			this.checkBoxGroup.CheckedChanged += new System.EventHandler(this.checkBoxGroup_CheckedChanged);
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Location = new System.Drawing.Point(88, 12);
			this.comboBoxYear.MaxDropDownItems = 12;
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(108, 20);
			this.comboBoxYear.TabIndex = 29;
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			// 
			// comboBoxMonth
			// 
			this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMonth.Items.AddRange(new object[] {
															   "전체",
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
			this.comboBoxMonth.Location = new System.Drawing.Point(198, 12);
			this.comboBoxMonth.MaxDropDownItems = 13;
			this.comboBoxMonth.Name = "comboBoxMonth";
			this.comboBoxMonth.Size = new System.Drawing.Size(102, 20);
			this.comboBoxMonth.TabIndex = 30;
			this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(936, 114);
			this.button1.Name = "button1";
			this.button1.TabIndex = 32;
			this.button1.Text = "button1";
			this.button1.Visible = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// textBoxFrom
			// 
			this.textBoxFrom.BackColor = System.Drawing.Color.White;
			this.textBoxFrom.Location = new System.Drawing.Point(88, 35);
			this.textBoxFrom.Name = "textBoxFrom";
			this.textBoxFrom.ReadOnly = true;
			this.textBoxFrom.Size = new System.Drawing.Size(69, 21);
			this.textBoxFrom.TabIndex = 33;
			this.textBoxFrom.Text = "0000/00/00";
			this.textBoxFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxFrom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBoxFrom_MouseUp);
			// 
			// textBoxTo
			// 
			this.textBoxTo.BackColor = System.Drawing.Color.White;
			this.textBoxTo.Location = new System.Drawing.Point(206, 35);
			this.textBoxTo.Name = "textBoxTo";
			this.textBoxTo.ReadOnly = true;
			this.textBoxTo.Size = new System.Drawing.Size(69, 21);
			this.textBoxTo.TabIndex = 34;
			this.textBoxTo.Text = "0000/00/00";
			this.textBoxTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxTo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxTo_MouseDown);
			this.textBoxTo.TextChanged += new System.EventHandler(this.textBoxTo_TextChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(185, 39);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(14, 13);
			this.label2.TabIndex = 35;
			this.label2.Text = "~";
			// 
			// pictureBoxBg
			// 
			this.pictureBoxBg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.BackgroundImage")));
			this.pictureBoxBg.Location = new System.Drawing.Point(0, -2);
			this.pictureBoxBg.Name = "pictureBoxBg";
			this.pictureBoxBg.Size = new System.Drawing.Size(834, 591);
			this.pictureBoxBg.TabIndex = 36;
			this.pictureBoxBg.TabStop = false;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(17, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 13);
			this.label3.TabIndex = 37;
			this.label3.Text = "결산 년월 :";
			// 
			// checkBoxDetail
			// 
			this.checkBoxDetail.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxDetail.Location = new System.Drawing.Point(489, 36);
			this.checkBoxDetail.Name = "checkBoxDetail";
			this.checkBoxDetail.Size = new System.Drawing.Size(77, 21);
			this.checkBoxDetail.TabIndex = 38;
			this.checkBoxDetail.Text = "상세 내역";
			this.checkBoxDetail.CheckedChanged += new System.EventHandler(this.checkBoxDetail_CheckedChanged);
			// 
			// labelReadyNote
			// 
			this.labelReadyNote.BackColor = System.Drawing.Color.Transparent;
			this.labelReadyNote.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelReadyNote.Image = ((System.Drawing.Image)(resources.GetObject("labelReadyNote.Image")));
			this.labelReadyNote.Location = new System.Drawing.Point(672, 37);
			this.labelReadyNote.Name = "labelReadyNote";
			this.labelReadyNote.Size = new System.Drawing.Size(155, 20);
			this.labelReadyNote.TabIndex = 40;
			this.labelReadyNote.Text = "공개가계부 등록 준비";
			this.labelReadyNote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.labelReadyNote, "공개 가계부 게시판에 현재 내용을 자동으로 익명 등록합니다");
			this.labelReadyNote.Click += new System.EventHandler(this.labelReadyNote_Click);
			// 
			// labelSave
			// 
			this.labelSave.BackColor = System.Drawing.Color.Transparent;
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(725, 11);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(50, 20);
			this.labelSave.TabIndex = 40;
			this.labelSave.Text = "저 장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.labelSave, "엑셀 또는 Html 파일로 저장을 합니다");
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(17, 39);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(70, 13);
			this.label4.TabIndex = 41;
			this.label4.Text = "상세 조정 :";
			// 
			// labelToDay
			// 
			this.labelToDay.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelToDay.Image = ((System.Drawing.Image)(resources.GetObject("labelToDay.Image")));
			this.labelToDay.Location = new System.Drawing.Point(276, 35);
			this.labelToDay.Name = "labelToDay";
			this.labelToDay.Size = new System.Drawing.Size(23, 20);
			this.labelToDay.TabIndex = 42;
			this.labelToDay.Click += new System.EventHandler(this.textBoxTo_TextChanged);
			this.labelToDay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxTo_MouseDown);
			// 
			// labelFromDay
			// 
			this.labelFromDay.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelFromDay.Image = ((System.Drawing.Image)(resources.GetObject("labelFromDay.Image")));
			this.labelFromDay.Location = new System.Drawing.Point(159, 35);
			this.labelFromDay.Name = "labelFromDay";
			this.labelFromDay.Size = new System.Drawing.Size(23, 20);
			this.labelFromDay.TabIndex = 43;
			this.labelFromDay.Click += new System.EventHandler(this.textBoxFrom_MouseUp);
			this.labelFromDay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBoxFrom_MouseUp);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(328, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(70, 13);
			this.label5.TabIndex = 44;
			this.label5.Text = "기준 일자 :";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.White;
			this.label6.Location = new System.Drawing.Point(329, 39);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(70, 13);
			this.label6.TabIndex = 45;
			this.label6.Text = "결산 설정 :";
			// 
			// checkBoxShowBudget
			// 
			this.checkBoxShowBudget.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxShowBudget.Checked = true;
			this.checkBoxShowBudget.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxShowBudget.Location = new System.Drawing.Point(574, 36);
			this.checkBoxShowBudget.Name = "checkBoxShowBudget";
			this.checkBoxShowBudget.Size = new System.Drawing.Size(77, 21);
			this.checkBoxShowBudget.TabIndex = 46;
			this.checkBoxShowBudget.Text = "예산 출력";
			this.checkBoxShowBudget.CheckedChanged += new System.EventHandler(this.checkBoxShowBudget_CheckedChanged);
			// 
			// panelReady
			// 
			this.panelReady.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelReady.Controls.Add(this.label7);
			this.panelReady.Controls.Add(this.label10);
			this.panelReady.Controls.Add(this.textBoxMemo);
			this.panelReady.Controls.Add(this.textBoxTitle);
			this.panelReady.Controls.Add(this.labelDeleteLine);
			this.panelReady.Controls.Add(this.label9);
			this.panelReady.Controls.Add(this.label8);
			this.panelReady.Controls.Add(this.labelSendToBBS);
			this.panelReady.Location = new System.Drawing.Point(12, 68);
			this.panelReady.Name = "panelReady";
			this.panelReady.Size = new System.Drawing.Size(798, 144);
			this.panelReady.TabIndex = 47;
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label7.Location = new System.Drawing.Point(14, 9);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(374, 14);
			this.label7.TabIndex = 0;
			this.label7.Text = "결산 내용과 메모가 [공개 가계부] 게시판에 익명으로 등록됩니다.";
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label10.Location = new System.Drawing.Point(-7, 0);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(816, 29);
			this.label10.TabIndex = 52;
			// 
			// textBoxMemo
			// 
			this.textBoxMemo.Location = new System.Drawing.Point(53, 61);
			this.textBoxMemo.Multiline = true;
			this.textBoxMemo.Name = "textBoxMemo";
			this.textBoxMemo.Size = new System.Drawing.Size(735, 71);
			this.textBoxMemo.TabIndex = 51;
			this.textBoxMemo.Text = "";
			// 
			// textBoxTitle
			// 
			this.textBoxTitle.Location = new System.Drawing.Point(53, 35);
			this.textBoxTitle.MaxLength = 50;
			this.textBoxTitle.Name = "textBoxTitle";
			this.textBoxTitle.Size = new System.Drawing.Size(438, 21);
			this.textBoxTitle.TabIndex = 50;
			this.textBoxTitle.Text = "";
			// 
			// labelDeleteLine
			// 
			this.labelDeleteLine.BackColor = System.Drawing.Color.Transparent;
			this.labelDeleteLine.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDeleteLine.Image = ((System.Drawing.Image)(resources.GetObject("labelDeleteLine.Image")));
			this.labelDeleteLine.Location = new System.Drawing.Point(643, 35);
			this.labelDeleteLine.Name = "labelDeleteLine";
			this.labelDeleteLine.Size = new System.Drawing.Size(144, 20);
			this.labelDeleteLine.TabIndex = 49;
			this.labelDeleteLine.Text = "선택 내용 삭제";
			this.labelDeleteLine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.labelDeleteLine, "결산에서 선택된 줄을 삭제하여 공개가계부에 등록하지 않습니다");
			this.labelDeleteLine.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(11, 61);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(53, 15);
			this.label9.TabIndex = 2;
			this.label9.Text = "내용 :";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(11, 38);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(53, 15);
			this.label8.TabIndex = 1;
			this.label8.Text = "제목 :";
			// 
			// labelSendToBBS
			// 
			this.labelSendToBBS.BackColor = System.Drawing.Color.Transparent;
			this.labelSendToBBS.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSendToBBS.Image = ((System.Drawing.Image)(resources.GetObject("labelSendToBBS.Image")));
			this.labelSendToBBS.Location = new System.Drawing.Point(496, 35);
			this.labelSendToBBS.Name = "labelSendToBBS";
			this.labelSendToBBS.Size = new System.Drawing.Size(144, 20);
			this.labelSendToBBS.TabIndex = 48;
			this.labelSendToBBS.Text = "공개가계부 등록";
			this.labelSendToBBS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.labelSendToBBS, "현재 내용을 공개 가계부에 익명으로 등록합니다");
			this.labelSendToBBS.Click += new System.EventHandler(this.labelRegister_Click);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(901, 303);
			this.textBox1.Name = "textBox1";
			this.textBox1.TabIndex = 48;
			this.textBox1.Text = "textBox1";
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.textBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyUp);
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(901, 244);
			this.textBox2.Name = "textBox2";
			this.textBox2.TabIndex = 49;
			this.textBox2.Text = "textBox2";
			this.textBox2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox2_KeyUp);
			// 
			// uc_openNote
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.checkBoxShowBudget);
			this.Controls.Add(this.radioButtonPayDate);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.labelFromDay);
			this.Controls.Add(this.labelToDay);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.labelReadyNote);
			this.Controls.Add(this.labelSave);
			this.Controls.Add(this.checkBoxDetail);
			this.Controls.Add(this.comboBoxYear);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxTo);
			this.Controls.Add(this.textBoxFrom);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.comboBoxMonth);
			this.Controls.Add(this.comboBoxKind);
			this.Controls.Add(this.checkBoxGroup);
			this.Controls.Add(this.radioButtonBothDate);
			this.Controls.Add(this.labelSaveFile);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBoxSort);
			this.Controls.Add(this.radioButtonNoteDate);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.dw_excel);
			this.Controls.Add(this.dw_print);
			this.Controls.Add(this.pictureBoxBg);
			this.Controls.Add(this.panelReady);
			this.Name = "uc_openNote";
			this.Size = new System.Drawing.Size(1012, 595);
			this.Load += new System.EventHandler(this.uc_openNote_Load);
			this.panelReady.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void textBoxDateFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void textBoxDateTo_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		/// <summary>
		/// Clears the grid with ib_dwReset raised so the row-focus handler ignores the reset. It
		/// then records 1 in ii_selectedDate and calls thisMonthDate.
		/// </summary>
		private void labelThisMonthDate_Click(object sender, System.EventArgs e)
		{
			ib_dwReset = true;
			this.dw_list.Reset();
			ib_dwReset = false;

			ii_selectedDate = 1;
			dw_list.SetRedrawOn();
			
			this.thisMonthDate();
		}
		private void thisMonthDate()
		{
		}

		/// <summary>
		/// Subtracts from ai_nowTotal the sum of noteValue entries tied to insurance ai_iid whose
		/// note date text (noteDate + noteDateDay) is later than as_date, and returns the
		/// difference. Example: a nowTotal of 100000 with 30000 of later entries returns 70000. A
		/// failed query or an empty sum counts as 0, so the total comes back unchanged.
		/// </summary>
		private int getInsureTotal(int ai_iid, int ai_nowTotal, string as_date)
		{
			string ls_sql = "";

			int li_value = 0;
			string ls_value = "";
			
			// The connection is opened only when closed but is closed unconditionally at the end,
			// so it is always closed after this call.
			if (oleDbConnection3.State == ConnectionState.Closed) 
			{
				this.oleDbConnection3.Open();
			}


			ls_sql = " select ";
			ls_sql = ls_sql + "		sum (noteValue) ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		noteDetail ";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		insureID = " + ai_iid.ToString();
			// The single positional placeholder is bound by the parameter added next; OleDb
			// matches parameters by order, not by name.
			ls_sql = ls_sql + "		and noteDate + noteDateDay > ? ";

			oleDbCommand3 = new OleDbCommand(ls_sql, this.oleDbConnection3);
			oleDbCommand3.Parameters.AddWithValue("@date", as_date ?? "");
			try
			{
				ls_value = oleDbCommand3.ExecuteScalar().ToString().Trim();
			}
			catch (System.Exception)
			{
				ls_value = "0";
			}
			oleDbCommand3.Dispose();
			this.oleDbConnection3.Close();

			// SUM over no rows returns DBNull, whose ToString is empty; this turns that case into
			// 0 before the integer conversion.
			if (ls_value.Trim() == "")
			{
				ls_value = "0";
			}

			li_value = System.Convert.ToInt32(ls_value);

			ai_nowTotal = ai_nowTotal - li_value;

			return ai_nowTotal;
		}

		/// <summary>
		/// Rebuilds the whole report. With ab_manual false, the range comes from the year/month
		/// combos and the settle day and is written back to the date boxes; with true, the date
		/// boxes are used as they stand. It then sums notes per leaf category, merges budgets,
		/// optionally builds per-row detail memos, and appends savings, insurance and deposit rows.
		/// Finally it writes the totals into the header and loads saved memos through readMemo.
		/// </summary>
		public void queryDW(bool ab_manual)
		{
			string ls_sql = "";

			string ls_fromDate = "";
			string ls_toDate = "";

			int li_year;	    int li_month;
			int li_row = 0;
			double lb_type = 0.0;
			double lb_total = 0.0;
			double lb_orderNumber = 0.0;
			string ls_accountKind = "";
			int li_budgetValue = 0;
		
			// The year list starts at 2005. Month index 0 means the whole year and 1 to 12 are the
			// months.
			li_year = comboBoxYear.SelectedIndex + 2005;
			li_month = comboBoxMonth.SelectedIndex;

			// DataWindow sort spec where d is descending and a is ascending; the grouped layout
			// sorts by group name before category name.
			string ls_datawindow = "dataType d, treeName a";
			if (checkBoxGroup.Checked == true) ls_datawindow = "dataType d, groupname a, treeName a";
			
			// Only the day digits (characters 6-7 of the settle date from uc_main) are used; they
			// decide the day on which each settlement month starts.
			ls_accountKind = ((uc_main)this.Parent).getSettleDayFrom().Substring(6, 2);
			int li_accountDay = Convert.ToInt32(ls_accountKind);
						
			if (ab_manual == false)  // 월 단위로 결산 일자를 지정하는 경우 
			{
				if ( li_month == 0) // 전체자료
				{
					// For the whole year, the suffixes 0000 and 9999 bracket every month/day of
					// that year in a text comparison, e.g. 20240000 to 20249999.
					ls_fromDate = li_year.ToString() + "0000";
					ls_toDate = li_year.ToString() + "9999";
				} else if (ls_accountKind == "01") {
					ls_fromDate = li_year.ToString() + li_month.ToString();
					// A five-character year+month means a one-digit month, so a zero is inserted:
					// 2024 and 3 give 202403. The same padding recurs below for each range end.
					if (ls_fromDate.Length == 5) {
						ls_fromDate = li_year.ToString() + "0" + li_month.ToString();
					}
					ls_toDate = ls_fromDate;
					ls_fromDate = ls_fromDate + "01";

					if (System.DateTime.DaysInMonth(li_year, li_month) > 10) {
						ls_toDate = ls_toDate + System.DateTime.DaysInMonth(li_year, li_month);
					} else {
						ls_toDate = ls_toDate + "0" + System.DateTime.DaysInMonth(li_year, li_month);
					}
				} else if (li_accountDay < 16) {
					ls_fromDate = li_year.ToString() + li_month.ToString();
					if (ls_fromDate.Length == 5) {
						ls_fromDate = li_year.ToString() + "0" + li_month.ToString();
					}
					if (li_accountDay < 10) {
						ls_fromDate = ls_fromDate + "0" + li_accountDay.ToString();
					} else {
						ls_fromDate = ls_fromDate + li_accountDay.ToString();
					}

					// Rolling past December moves to January of the next year.
					li_month = li_month + 1;
					if (li_month == 13) {
						li_year = li_year + 1;
						li_month = 1;
					}
					// The end day is one before the settle day; day 01 never reaches this branch,
					// so the end day stays at least 1.
					li_accountDay = li_accountDay - 1;
					
					ls_toDate = li_year.ToString() + li_month.ToString();
					if (ls_toDate.Length == 5) {
						ls_toDate = li_year.ToString() + "0" + li_month.ToString();
					}
					if (li_accountDay < 10) {
						ls_toDate = ls_toDate + "0" + li_accountDay.ToString();
					} else {
						ls_toDate = ls_toDate + li_accountDay.ToString();
					}
				} else {
					// For a settle day of 16 or later, the period starts on that day of the
					// previous month and ends the day before it in the selected month. Example:
					// day 25 in January 2024 gives 20231225 to 20240124.
					li_month = li_month - 1;
					if (li_month == 0) {
						li_month = 12;
						li_year = li_year - 1;
					}
					ls_fromDate = li_year.ToString() + li_month.ToString();
					if (ls_fromDate.Length == 5) {
						ls_fromDate = li_year.ToString() + "0" + li_month.ToString();
					}
					if (li_accountDay < 10) {
						ls_fromDate = ls_fromDate + "0" + li_accountDay.ToString();
					} else {
						ls_fromDate = ls_fromDate + li_accountDay.ToString();
					}

					li_month = li_month + 1;
					if (li_month == 13) {
						li_year = li_year + 1;
						li_month = 1;
					}
					li_accountDay = li_accountDay - 1;
					
					ls_toDate = li_year.ToString() + li_month.ToString();
					if (ls_toDate.Length == 5) {
						ls_toDate = li_year.ToString() + "0" + li_month.ToString();
					}
					if (li_accountDay < 10) {
						ls_toDate = ls_toDate + "0" + li_accountDay.ToString();
					} else {
						ls_toDate = ls_toDate + li_accountDay.ToString();
					}
				}
				// Writes the computed range back as yyyy/MM/dd so that later manual queries from
				// the checkbox and calendar handlers reuse it.
				textBoxFrom.Text = ls_fromDate.Substring(0, 4)+"/"+ ls_fromDate.Substring(4, 2)+"/"+ ls_fromDate.Substring(6, 2);
				textBoxTo.Text = ls_toDate.Substring(0, 4)+"/"+ ls_toDate.Substring(4, 2)+"/"+ ls_toDate.Substring(6, 2);
			} else {
				// Manual mode only strips the slashes from the boxes, so the initial text
				// 0000/00/00 becomes 00000000.
				ls_fromDate = textBoxFrom.Text.Replace("/", "");
				ls_toDate = textBoxTo.Text.Replace("/", "");
			}

			// Redraw stays off until the end of the method so the many row inserts and sorts are
			// not painted one by one.
			dw_list.SetRedrawOff();
			dw_list.Modify("t_income.text = '0 원'");
			dw_list.Modify("t_output.text = '0 원'");
			this.idb_output = 0.0;
			this.idb_income = 0.0;

			// Sums noteValue per leaf category (treeChild = 0), joined to the parent category for
			// ordering. Asset categories and entries tied to an insurance (only insureid 0 is
			// kept) are left out; insurance and bank amounts are added as separate rows later.
			ls_sql = " select ";
			ls_sql = ls_sql + "		treeData.treeName, sum (noteData.noteValue), treeParentData.treeOrder, treeData.treeOrder, ";
			ls_sql = ls_sql + "		treeData.treeType, treeData.treeParent, treeData.treePath, treeData.treeID";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		noteDetail noteData, treeTable treeData, treeTable treeParentData";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		noteData.nodeID = treeData.treeID";
			ls_sql = ls_sql + "		and treeData.treeParent = treeParentData.treeID ";
			ls_sql = ls_sql + "		and treeData.treeType <> '자산' ";
			ls_sql = ls_sql + "		and noteData.insureid = 0 ";
			ls_sql = ls_sql + "		and treeData.treeChild = 0 ";

			// Resulting clauses: note-date mode appends the note-date range and then, because the
			// pay-date test below is false, the combined note-or-pay range too, for six
			// placeholders. Pay-date mode gives two placeholders and the both-dates mode gives
			// four. addDateParameters fills whatever count results.
			if (radioButtonNoteDate.Checked == true)
			{
				ls_sql = ls_sql + "		and (noteData.noteDate + noteData.noteDateDay between ? and ?) ";
			}
			
			if (radioButtonPayDate.Checked == true)
			{
				ls_sql = ls_sql + "		and (noteData.payDate + noteData.payDateDay between ? and ?) ";
			}
			else 
			{
				ls_sql = ls_sql + "		and (noteData.noteDate + noteData.noteDateDay between ? and ? ";
				ls_sql = ls_sql + "			 or ";
				ls_sql = ls_sql + "			 noteData.payDate + noteData.payDateDay between ? and ?) ";
			}

			// Every non-aggregated column must be in GROUP BY for the sum to be valid. The ORDER
			// BY is followed by a DataWindow sort once the rows are filled.
			ls_sql = ls_sql + "	group by treeData.treeName, treeParentData.treeOrder, treeData.treeOrder, treeData.treeType, treeData.treeParent, treeData.treePath, treeData.treeID  ";
			ls_sql = ls_sql + "	order by ";
			ls_sql = ls_sql + "		treeData.treeType asc, treeData.treeName asc";
			
			// Prefills the posting memo with the period line. A Substring(4,4) of 0000 marks the
			// whole-year range, and the manual 00000000 range also takes that branch.
			this.textBoxMemo.Text = "";
			if (ls_fromDate.Substring(4, 4) != "0000")
			{
				this.textBoxMemo.Text = ". 결산 기간 : " + ls_fromDate.Substring(0, 4) + " 년 " + ls_fromDate.Substring(4, 2) + " 월 " + ls_fromDate.Substring(6, 2) + " 일 ~ ";
				this.textBoxMemo.Text = this.textBoxMemo.Text + ls_toDate.Substring(0, 4) + " 년 " + ls_toDate.Substring(4, 2) + " 월 " + ls_toDate.Substring(6, 2) + " 일";
			}
			else
			{
				this.textBoxMemo.Text = ". 결산 기간 : " + ls_fromDate.Substring(0, 4) + " 년 전체";
			}
			// Any mode other than note-date, including the both-dates mode, is labelled as
			// pay-date based.
			if (radioButtonNoteDate.Checked == true)
			{
				this.textBoxMemo.Text = this.textBoxMemo.Text + " (내역일 기준)\r\n\r\n";
			}
			else
			{
				this.textBoxMemo.Text = this.textBoxMemo.Text + " (결제일 기준)\r\n\r\n";
			}


			if (oleDbConnection1.State == ConnectionState.Closed) 
			{
				this.oleDbConnection1.Open();
			}

			// A fresh command is made each time; addDateParameters then binds from/to pairs in
			// placeholder order.
			oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			this.addDateParameters(oleDbCommand1, ls_fromDate, ls_toDate);

			OleDbDataReader reader;
			reader = oleDbCommand1.ExecuteReader();
			// ib_dwReset stays raised through the whole fill and is cleared only near the end, so
			// row focus changes caused by inserts and sorts are ignored.
			ib_dwReset = true;
			this.dw_list.Reset();

			li_row = 1;
			while (reader.Read()) 
			{
				try
				{
					// InsertRow(0) appends at the end and returns the new row number, which every
					// SetItem call below uses.
					li_row = this.dw_list.InsertRow(0);
				} 
				catch (System.Exception lext_exception)
				{
					System.Windows.Forms.MessageBox.Show(lext_exception.Message, "확인1-1");
				}
				try
				{
					this.dw_list.SetItemString(li_row, "treename", reader.GetString(0));
					this.dw_list.SetItemDouble(li_row, "treeid", reader.GetInt32(7));
					this.dw_list.SetItemDouble(li_row, "money", reader.GetDouble(1));
				} 
				catch (System.Exception lext_exception)
				{
					System.Windows.Forms.MessageBox.Show(lext_exception.Message, "확인11");
				}
				try
				{
					// A parent or category order that cannot be read as a double (for example a
					// null) falls back to lb_orderNumber, which is 0.
					this.dw_list.SetItemDouble(li_row, "treeParentOrder", reader.GetDouble(2));
				} 
				catch (System.Exception lext_exception)
				{
					string s = lext_exception.Message;

					this.dw_list.SetItemDouble(li_row, "treeParentOrder", lb_orderNumber);
				}
				try
				{
					this.dw_list.SetItemDouble(li_row, "treeOrder", reader.GetDouble(3));
				} 
				catch (System.Exception lext_exception)
				{
					string s = lext_exception.Message;
					this.dw_list.SetItemDouble(li_row, "treeOrder", lb_orderNumber);
				}
				// Category type 지출 (expense) becomes dataType 0 and adds to idb_output; every
				// other type becomes 2 and adds to idb_income. These codes choose the section
				// headings in labelRegister_Click.
				if (reader.GetString(4) == "지출")
				{
					lb_type = 0;
					this.idb_output += reader.GetDouble(1);
				} 
				else
				{
					lb_type = 2;
					this.idb_income += reader.GetDouble(1);
				}
				try
				{
					this.dw_list.SetItemDouble(li_row, "dataType", lb_type);
					this.dw_list.SetItemDouble(li_row, "treeParent", reader.GetInt32(5));
					this.dw_list.SetItemString(li_row, "treePath", reader.GetString(6));
					// getFullTreePath runs one query per ancestor and opens and closes
					// oleDbConnection2 on every call.
					this.dw_list.SetItemString(li_row, "treeFullPath", getFullTreePath(reader.GetInt32(7)));
				} 
				catch (System.Exception lext_exception)
				{
					System.Windows.Forms.MessageBox.Show(lext_exception.Message);
				}
				
				// Derives groupName from the treeFullPath just stored, so it must run after that
				// column is set.
				this.makeGroupData(li_row);
			}
			// Sorting is done only when rows exist; it is repeated after budgets may have added
			// rows.
			if (this.dw_list.RowCount > 0)
			{
				this.dw_list.SetSort(ls_datawindow);
				this.dw_list.Sort();
			}
			reader.Close();
			oleDbCommand1.Dispose();

			// The year and month are re-read because the settle-day arithmetic above may have
			// shifted them. Budgets are always looked up for the selected combo year and month,
			// even in manual mode.
			li_year = comboBoxYear.SelectedIndex + 2005;
			li_month = comboBoxMonth.SelectedIndex;
			li_budgetValue = 0;
			
			// Budgets are merged only when the note query returned rows.
			if (dw_list.RowCount > 0)
			{
				// A specific month reads that month's budget column bmonthN wherever it is
				// positive.
				if (li_month != 0) 
				{
					ls_sql = " select ";
					ls_sql = ls_sql + "		treeData.treeName, budgetData.bmonth" + li_month.ToString() + ", ";
					ls_sql = ls_sql + "		treeData.treeOrder, treeParentData.treeOrder, ";
					ls_sql = ls_sql + "		treeData.treeType, treeData.treeParent, treeData.treePath, treeData.treeID";
					ls_sql = ls_sql + "	from ";
					ls_sql = ls_sql + "		treeTable treeData, budgetList budgetData, treeTable treeParentData ";
					ls_sql = ls_sql + "	where ";
					ls_sql = ls_sql + "		treeData.treeid = budgetData.treeid ";
					ls_sql = ls_sql + "		and treeData.treeParent = treeParentData.treeID ";
					ls_sql = ls_sql + "		and budgetData.byear = " + li_year.ToString();
					ls_sql = ls_sql + "		and treeData.treeType <> '자산' ";
					ls_sql = ls_sql + "		and budgetData.bmonth" + li_month.ToString() + " > 0 ";
					ls_sql = ls_sql + "		and treeData.treeChild = 0 ";

					oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
					reader = oleDbCommand1.ExecuteReader();
					while (reader.Read()) 
					{
						// Budget records are matched to report rows by category name, not ID;
						// FindRow returns the first matching row only.
						li_row = this.dw_list.FindRow("treename = '" + reader.GetString(0) + "'", 1 , this.dw_list.RowCount);
						if (li_row > 0) // 찾은 경우 
						{
							// Adds to any budget already on the row, so two budget records with
							// the same name accumulate.
							this.dw_list.SetItemDouble(li_row, "budget", this.dw_list.GetItemDouble(li_row, "budget") + reader.GetInt32(1));
							li_budgetValue = li_budgetValue + reader.GetInt32(1);
						}
						else
						{
							// A budgeted category with no notes in the period gets its own row
							// carrying the budget, so it still appears in the report.
							li_row = this.dw_list.InsertRow(0);
							try
							{
								this.dw_list.SetItemString(li_row, "treename", reader.GetString(0));
								this.dw_list.SetItemDouble(li_row, "treeid", reader.GetInt32(7));
								this.dw_list.SetItemDouble(li_row, "budget", reader.GetInt32(1));
								// Every budget found counts toward li_budgetValue, which decides
								// the nobudget flag below.
								li_budgetValue = li_budgetValue + reader.GetInt32(1);
							} 
							catch (System.Exception lext_exception)
							{
								System.Windows.Forms.MessageBox.Show(lext_exception.Message, "확인11");
							}
							try
							{
								this.dw_list.SetItemDouble(li_row, "treeParentOrder", reader.GetDouble(3));
							} 
							catch (System.Exception lext_exception)
							{
								string s = lext_exception.Message;
								this.dw_list.SetItemDouble(li_row, "treeParentOrder", lb_orderNumber);
							}
							try
							{
								this.dw_list.SetItemDouble(li_row, "treeOrder", reader.GetDouble(2));
							} 
							catch (System.Exception lext_exception)
							{
								string s = lext_exception.Message;
								this.dw_list.SetItemDouble(li_row, "treeOrder", lb_orderNumber);
							}
							if (reader.GetString(4) == "지출")
							{
								lb_type = 0;
							} 
							else
							{
								lb_type = 2;
							}
							try
							{
								this.dw_list.SetItemDouble(li_row, "dataType", lb_type);
								this.dw_list.SetItemDouble(li_row, "treeParent", reader.GetInt32(5));
								this.dw_list.SetItemString(li_row, "treePath", reader.GetString(6));
								this.dw_list.SetItemString(li_row, "treeFullPath", getFullTreePath(reader.GetInt32(7)));
							}
							catch (System.Exception)
							{
							}								
							this.makeGroupData(li_row);
						}
					}						
					reader.Close();
					oleDbCommand1.Dispose();
				
				} else {
					// For the whole year, bmonth1 to bmonth12 are summed per category and added to
					// rows already present. Categories with no notes get no new row here, though
					// their amounts still count in li_budgetValue.
					li_month = 12;
					ls_sql = " select ";
					ls_sql = ls_sql + "		treeData.treeName";
					
					for (int i = 1; i <= li_month; i++) 
					{
						ls_sql = ls_sql + ", budgetData.bmonth" + i.ToString();
					}
					ls_sql = ls_sql + "	from ";
					ls_sql = ls_sql + "		treeTable treeData, budgetList budgetData ";
					ls_sql = ls_sql + "	where ";
					ls_sql = ls_sql + "		treeData.treeid = budgetData.treeid ";
					ls_sql = ls_sql + "		and treeData.treeType <> '자산' ";
					ls_sql = ls_sql + "		and budgetData.byear = " + li_year.ToString();
					ls_sql = ls_sql + "		and treeData.treeChild = 0 ";

					oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
					reader = oleDbCommand1.ExecuteReader();
					while (reader.Read()) 
					{
						li_row = this.dw_list.FindRow("treename = '" + reader.GetString(0) + "'", 1 , this.dw_list.RowCount);
						lb_total = 0;
						for (int i = 1; i <= li_month; i++) 
						{
							// Reader column i is bmonth i because treeName occupies column 0.
							lb_total = lb_total + reader.GetInt32(i);
							li_budgetValue = li_budgetValue + reader.GetInt32(i);
						}
						if (li_row > 0) // 찾은 경우 
						{
							this.dw_list.SetItemDouble(li_row, "budget", this.dw_list.GetItemDouble(li_row, "budget") + lb_total);
						}
					}
					
					reader.Close();
					oleDbCommand1.Dispose();
				}
			}
			// li_budgetValue stays 0 when the list was empty or no budget was found; every row
			// then gets nobudget = Y.
			if (li_budgetValue == 0) {
				for (int i = 1; i < dw_list.RowCount+1; i++) 
				{
					dw_list.SetItemString(i, "nobudget", "Y");
				}
			}


			// CalculateGroups recomputes the group breaks after the final sort so headers and
			// trailers follow the new order.
			if (this.dw_list.RowCount > 0)
			{
				this.dw_list.SetSort(ls_datawindow);
				this.dw_list.Sort();
				this.dw_list.CalculateGroups();
			}

			// 상세 내역 구하기

			string ls_detail = "";
			string ls_money = "";
			
			ib_memoExist = false;
			// Detail mode builds, for each row whose money is not 0, a memo listing the individual
			// notes in the period; rows with 0 money get no detail.
			if (checkBoxDetail.Checked == true)
			{
				for(int i = 1; i < this.dw_list.RowCount + 1; i++)
				{
					if (this.dw_list.GetItemDouble(i, "money") != 0)
					{
						ls_sql = " select ";
						ls_sql = ls_sql + "		nd.noteDate, nd.noteDateDay, nd.noteMemo, nd.noteValue ";
						ls_sql = ls_sql + "	from ";
						ls_sql = ls_sql + "		noteDetail nd, treeTable tt";
						ls_sql = ls_sql + "	where ";
						ls_sql = ls_sql + "		nd.nodeid = tt.treeid ";
						// The category-name placeholder comes first in the text, so its parameter
						// is added before addDateParameters appends the date pairs; OleDb binds by
						// position.
						ls_sql = ls_sql + "		and tt.treename = ? ";
						ls_sql = ls_sql + "		and nd.noteValue <> 0 ";
						ls_sql = ls_sql + "		and nd.insureid = 0 ";
			
						if (radioButtonNoteDate.Checked == true)
						{
							ls_sql = ls_sql + "		and (nd.noteDate + nd.noteDateDay between ? and ?) ";
						}
			
						if (radioButtonPayDate.Checked == true)
						{
							ls_sql = ls_sql + "		and (nd.payDate + nd.payDateDay between ? and ?) ";
						}
						else 
						{
							ls_sql = ls_sql + "		and (nd.noteDate + nd.noteDateDay between ? and ? ";
							ls_sql = ls_sql + "			 or ";
							ls_sql = ls_sql + "			 nd.payDate + nd.payDateDay between ? and ?) ";
						}

						ls_sql = ls_sql + "	order by ";
						ls_sql = ls_sql + "		nd.noteDate asc, nd.noteDateDay asc ";
				

						oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
						oleDbCommand1.Parameters.AddWithValue("@treeName", this.dw_list.GetItemString(i, "treeName") ?? "");
						// The placeholder count minus the one existing parameter leaves 6, 2 or 4
						// date slots. For example, note-date mode has 7 question marks in total
						// and gets three from/to pairs.
						this.addDateParameters(oleDbCommand1, ls_fromDate, ls_toDate);
						reader = oleDbCommand1.ExecuteReader();

						ls_detail = "";
						while (reader.Read()) 
						{
							ib_memoExist = true;
							
							// ToString("n") adds thousands separators and two decimals, and
							// cutting the last three characters drops the decimal part: 12345
							// becomes 12,345.00 and then 12,345.
							ls_money = reader.GetInt32(3).ToString("n");
							ls_money = ls_money.Substring(0, ls_money.Length - 3);
								
							// Each line reads MM/dd : memo (amount). The month comes from
							// characters 4-5 of noteDate, and line breaks inside the memo are
							// removed.
							ls_detail = ls_detail + reader.GetString(0).Substring(4, 2) + "/" + reader.GetString(1) + " : " + reader.GetString(2).Replace("\r\n", "") + " (" + ls_money + ")\r\n";
						}
						// Removes the final CRLF so the memo ends without an empty trailing line.
						if (ls_detail.Length > 0) 
						{
							ls_detail = ls_detail.Substring(0, ls_detail.Length - 2);
						}
						reader.Close();
						oleDbCommand1.Dispose();
				
						this.dw_list.SetItemString(i, "memo", ls_detail);
					}
				}
			}

			long ll_value;
			ll_value = 0;

			// 은행 계좌
			ls_sql = " select ";
			ls_sql = ls_sql + "		bankID, bankName ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		bankTable ";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		accountType = 1 ";
			ls_sql = ls_sql + "		and bankvisible = 1 ";
			
			// The outer reader stays open on oleDbConnection1 while the per-account sums run on
			// oleDbConnection2, because an open reader occupies its connection.
			oleDbCommand1  = new OleDbCommand(ls_sql, this.oleDbConnection1);
			reader = oleDbCommand1.ExecuteReader();

			if (oleDbConnection2.State == ConnectionState.Closed) 
			{
				this.oleDbConnection2.Open();
			}
			
			lb_total = 0;
			// Savings-account rows get dataType 1, and each row's amount also goes into
			// idb_output.
			lb_type = 1;
			
			while (reader.Read()) 
			{
				// The lowest bankDetailID of each account is looked up so the next sum can leave
				// that first entry out.
				ls_sql = " select ";
				ls_sql = ls_sql + "		min (bankDetailID) ";
				ls_sql = ls_sql + " from ";
				ls_sql = ls_sql + "		bankDetail ";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		bankid = " + reader.GetInt32(0).ToString();
				
				oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection2);
				try 
				{
					// An account with no detail rows yields DBNull; ToInt64 of its empty text
					// throws, and ll_value falls back to 0.
					ll_value = System.Convert.ToInt64(oleDbCommand2.ExecuteScalar().ToString());					
				}
				catch (System.Exception lext_Exception)
				{
					string s = lext_Exception.Message;
					ll_value = 0;
				}
				oleDbCommand2.Dispose();
				
				ls_sql = " select ";
				ls_sql = ls_sql + "		sum (bankMoney) ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		bankDetail ";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		bankid = " + reader.GetInt32(0).ToString();
				ls_sql = ls_sql + "		and bankDetailID <> " + ll_value.ToString();
				ls_sql = ls_sql + "		and bankType = 1 ";
				ls_sql = ls_sql + "     and bankMoney > 0 ";
				// Sums positive bankType 1 amounts dated within the range. An empty sum is DBNull,
				// its conversion throws and the total becomes 0, so no row is added.
				ls_sql = ls_sql + "		and bankDate+bankDateDay between ? and ?";
			
				oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection2);
				this.addDateParameters(oleDbCommand2, ls_fromDate, ls_toDate);
				try 
				{
					lb_total = System.Convert.ToDouble(oleDbCommand2.ExecuteScalar().ToString());					
				}
				catch (System.Exception lext_Exception)
				{
					string s = lext_Exception.Message;
					lb_total = 0;
				}
				oleDbCommand2.Dispose();
				// Only positive totals produce a row. Rows added from here on come after the last
				// sort, so they stay at the end in insertion order without group or budget data.
				if (lb_total > 0)
				{
					li_row = this.dw_list.InsertRow(0);
					this.dw_list.SetItemString(li_row, "treename", reader.GetString(1));
					this.dw_list.SetItemDouble(li_row, "dataType", lb_type);
					this.dw_list.SetItemDouble(li_row, "money", lb_total);
					this.idb_output += lb_total;
				}
			}
			reader.Close();
			oleDbCommand1.Dispose();

			ll_value = 0;

			// 보험 납입금
			ls_sql = " select ";
			ls_sql = ls_sql + "		iID, iName ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		insureTable ";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		insureType = 1 ";
			
			// Insurances with insureType 1 contribute their positive noteValue sums in the range
			// as dataType 1 rows, the same code the savings accounts use.
			oleDbCommand1  = new OleDbCommand(ls_sql, this.oleDbConnection1);
			reader = oleDbCommand1.ExecuteReader();

			lb_total = 0;
			lb_type = 1;
			
			while (reader.Read()) 
			{
				ls_sql = " select ";
				ls_sql = ls_sql + "		sum (notevalue) ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		notedetail ";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		insureID = " + reader.GetInt32(0).ToString();
				ls_sql = ls_sql + "     and notevalue > 0 ";
				ls_sql = ls_sql + "		and noteDate+noteDateDay between ? and ?";
			
				oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection2);
				this.addDateParameters(oleDbCommand2, ls_fromDate, ls_toDate);
				try 
				{
					lb_total = System.Convert.ToDouble(oleDbCommand2.ExecuteScalar().ToString());					
				}
				catch (System.Exception lext_Exception)
				{
					string s = lext_Exception.Message;
					lb_total = 0;
				}
				oleDbCommand2.Dispose();
				if (lb_total > 0)
				{
					li_row = this.dw_list.InsertRow(0);
					this.dw_list.SetItemString(li_row, "treename", reader.GetString(1));
					this.dw_list.SetItemDouble(li_row, "dataType", lb_type);
					this.dw_list.SetItemDouble(li_row, "money", lb_total);
					this.idb_output += lb_total;
				}
			}
			reader.Close();
			oleDbCommand1.Dispose();

			ll_value = 0;

			// 은행 보유금
			ls_sql = " select ";
			// Accounts of type 3 or 4 use the same first-entry exclusion and sum as the savings
			// accounts but are tagged dataType 4.
			ls_sql = ls_sql + "		bankID, bankName ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		bankTable ";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		(accountType = 3 or accountType = 4)";
			ls_sql = ls_sql + "		and bankvisible = 1 ";
			
			oleDbCommand1  = new OleDbCommand(ls_sql, this.oleDbConnection1);
			reader = oleDbCommand1.ExecuteReader();

			lb_total = 0;
			lb_type = 4;
			while (reader.Read()) 
			{
				ls_sql = " select ";
				ls_sql = ls_sql + "		min (bankDetailID) ";
				ls_sql = ls_sql + " from ";
				ls_sql = ls_sql + "		bankDetail ";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		bankid = " + reader.GetInt32(0).ToString();
				
				oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection2);
				try 
				{
					ll_value = System.Convert.ToInt64(oleDbCommand2.ExecuteScalar().ToString());					
				}
				catch (System.Exception lext_Exception)
				{
					string s = lext_Exception.Message;
					ll_value = 0;
				}
				oleDbCommand2.Dispose();
				
				ls_sql = " select ";
				ls_sql = ls_sql + "		sum (bankMoney) ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		bankDetail ";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		bankid = " + reader.GetInt32(0).ToString();
				ls_sql = ls_sql + "		and bankDetailID <> " + ll_value.ToString();
				ls_sql = ls_sql + "		and bankType = 1 ";
				ls_sql = ls_sql + "     and bankMoney > 0 ";
				ls_sql = ls_sql + "		and bankDate+bankDateDay between ? and ?";
			
				oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection2);
				this.addDateParameters(oleDbCommand2, ls_fromDate, ls_toDate);
				try 
				{
					lb_total = System.Convert.ToDouble(oleDbCommand2.ExecuteScalar().ToString());					
				}
				catch (System.Exception lext_Exception)
				{
					string s = lext_Exception.Message;
					lb_total = 0;
				}
				oleDbCommand2.Dispose();
				if (lb_total > 0)
				{
					li_row = this.dw_list.InsertRow(0);
					this.dw_list.SetItemString(li_row, "treename", reader.GetString(1));
					this.dw_list.SetItemDouble(li_row, "dataType", lb_type);
					this.dw_list.SetItemDouble(li_row, "money", lb_total);
					this.idb_output += lb_total;
				}
			}
			reader.Close();
			oleDbCommand1.Dispose();
			
			ll_value = 0;

			// 보험 납입금
			ls_sql = " select ";
			ls_sql = ls_sql + "		iID, iName ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		insureTable ";
			ls_sql = ls_sql + "	where ";
			// Insurances with insureType 0 become dataType 3 rows.
			ls_sql = ls_sql + "		insureType = 0 ";
			
			oleDbCommand1  = new OleDbCommand(ls_sql, this.oleDbConnection1);
			reader = oleDbCommand1.ExecuteReader();

			lb_total = 0;
			lb_type = 3;
			
			while (reader.Read()) 
			{
				ls_sql = " select ";
				ls_sql = ls_sql + "		sum (notevalue) ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		notedetail ";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		insureID = " + reader.GetInt32(0).ToString();
				ls_sql = ls_sql + "     and notevalue > 0 ";
				ls_sql = ls_sql + "		and noteDate + noteDateDay between ? and ?";
			
				oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection2);
				this.addDateParameters(oleDbCommand2, ls_fromDate, ls_toDate);
				try 
				{
					lb_total = System.Convert.ToDouble(oleDbCommand2.ExecuteScalar().ToString());					
				}
				catch (System.Exception lext_Exception)
				{
					string s = lext_Exception.Message;
					lb_total = 0;
				}
				oleDbCommand2.Dispose();

				if (lb_total > 0)
				{
					li_row = this.dw_list.InsertRow(0);
					this.dw_list.SetItemString(li_row, "treename", reader.GetString(1));

					this.dw_list.SetItemDouble(li_row, "dataType", lb_type);
					this.dw_list.SetItemDouble(li_row, "money", lb_total);
					this.idb_output += lb_total;
				}
			}
			reader.Close();
			oleDbCommand1.Dispose();

			// oleDbConnection2 closes after the last nested query, while oleDbConnection1 stays
			// open until the totals are written.
			oleDbConnection2.Close();
			
			// The header totals use the same strip-the-decimals format, e.g. 1500000 shows as
			// 1,500,000 원.
			ls_detail = this.idb_income.ToString("n");
			ls_detail = ls_detail.Substring(0, ls_detail.Length - 3);

			dw_list.Modify("t_income.text = '" + ls_detail + " 원'");

			ls_money = this.idb_output.ToString("n");
			ls_money = ls_money.Substring(0, ls_money.Length - 3);
			dw_list.Modify("t_output.text = '" + ls_money + " 원'");
			
			// ib_dwReset is lowered only now that all inserts and sorts are done.
			ib_dwReset = false;
			dw_list.SetRedrawOn();
			oleDbConnection1.Close();

			
			// readMemo reopens oleDbConnection1 itself and may replace memos with saved ones, so
			// it runs after the connection is closed and every row exists.
			readMemo();

			
			// Reset here because readMemo raises this flag at its start.
			ib_memoExist = false;
			dw_list.Visible = true;
			dw_list.BringToFront();
			this.dw_list.Refresh();

			dw_list.Invalidate(false);
		}

		/// <summary>
		/// Adds from/to pairs for half the unfilled placeholders, counting the question marks in
		/// the command text and subtracting the parameters already bound. Example: a text with five
		/// question marks and one parameter leaves four slots, which gives two pairs. Callers must
		/// add any earlier non-date parameter first, and the date placeholders must come in from-to
		/// pairs.
		/// </summary>
		private void addDateParameters(OleDbCommand ao_command, string as_fromDate, string as_toDate)
		{
			int li_count = ao_command.CommandText.Split('?').Length - 1 - ao_command.Parameters.Count;

			for (int i = 0; i < li_count / 2; i++)
			{
				ao_command.Parameters.AddWithValue("@fromDate" + i.ToString(), as_fromDate ?? "");
				ao_command.Parameters.AddWithValue("@toDate" + i.ToString(), as_toDate ?? "");
			}
		}

		/// <summary>
		/// ib_load keeps the year and month handlers from querying while the indices are set. The
		/// month index equals the current month because index 0 is the whole-year entry.
		/// </summary>
		private void uc_openNote_Load(object sender, System.EventArgs e)
		{
			this.ib_load = true;
			this.comboBoxKind.SelectedIndex = 0;
			
			this.comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2005;
			this.comboBoxMonth.SelectedIndex = System.DateTime.Now.Month;
			this.ib_load = false;
		}

		private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
		{
		}

		/// <summary>
		/// Moves the selection highlight from the old row to the new one. Row numbers outside
		/// 1..RowCount are ignored, and the handler does nothing while ib_dwReset is set.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if (ib_dwReset == true) return;
			if (e.CurrentRowNumber > 0 && e.CurrentRowNumber < this.dw_list.RowCount + 1) dw_list.SelectRow(e.CurrentRowNumber, false);
			if (e.NewRowNumber > 0 && e.NewRowNumber < this.dw_list.RowCount + 1) dw_list.SelectRow(e.NewRowNumber, true);
		}


		/// <summary>
		/// Clears the totals on every change. It queries only for the button being checked, because
		/// CheckedChanged also fires for the one being unchecked, and never during load.
		/// </summary>
		private void radioButtonPayDate_CheckedChanged(object sender, System.EventArgs e)
		{
			this.idb_income = 0;
			idb_output = 0;
		
			if (this.ib_load == true)
				return;
			
			if (this.radioButtonPayDate.Checked == true)
			{
				queryDW(true);
			}
		}

		/// <summary>
		/// Removes the current row from the grid only; nothing is deleted from the database, so the
		/// row is simply left out of the post. The row that takes its place then gets the
		/// highlight.
		/// </summary>
		private void labelDelete_Click(object sender, System.EventArgs e)
		{
			if (dw_list.RowCount == 0) 
			{
				System.Windows.Forms.MessageBox.Show("삭제할 자료가 없습니다.", "유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			dw_list.DeleteRow(dw_list.CurrentRow);
			if (dw_list.CurrentRow > 0 && dw_list.CurrentRow < dw_list.RowCount + 1) dw_list.SelectRow(dw_list.CurrentRow, true);

		}

		/// <summary>
		/// Posts the current grid as an HTML report to the web board after checking the title and
		/// asking for confirmation, then clears the grid on success. It walks rows in their current
		/// order and starts a new section whenever dataType changes, so each type forms one section
		/// only when rows are sorted by dataType.
		/// </summary>
		private void labelRegister_Click(object sender, System.EventArgs e)
		{
			string ls_registryData = "";
			string ls_params = "";

			// AcceptText commits a cell edit still in progress, such as a memo being typed, before
			// the rows are read.
			this.dw_list.AcceptText();
			
			// A title of fewer than two characters stops here; a title made of two or more spaces
			// passes this check and is caught by the Trim check below.
			if (this.textBoxTitle.Text.Length < 2) 
			{
				System.Windows.Forms.MessageBox.Show("제목을 2 자 이상으로 입력해주십시오.", "유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;				
			}
			
			if (this.textBoxTitle.Text.Trim() == "") 
			{
				System.Windows.Forms.MessageBox.Show("제목을 입력해주십시오.", "유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;				
			}
			
			if (dw_list.RowCount == 0) 
			{
				System.Windows.Forms.MessageBox.Show("공개 가계부에 등록할 가계 내역이 없습니다.\r\n\r\n가계 내역을 설정해주십시오.", "유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;
			}
			
			if (System.Windows.Forms.MessageBox.Show("현재 결산 내용을 공개가계부 게시판에 등록하시겠습니까 ?", "유리트", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
				return;
			
			bool lb_first = false;
			string ls_tmp = "";
			double lb_type = -1;
			double lb_totalMoney = 0;

			this.dw_list.AcceptText();
			
			for (int i = 1; i < dw_list.RowCount + 1; i++) 
			{
				// A change in dataType starts a new section heading and resets the section
				// subtotal.
				if (lb_type != this.dw_list.GetItemDouble(i, "datatype"))
				{
					lb_type = this.dw_list.GetItemDouble(i, "datatype");
					lb_first = true;
					lb_totalMoney = 0;
				}
				if (lb_first == true) 
				{
					// The expense section (type 0) is preceded by one break and every other
					// section by three.
					if (lb_type != 0) 
					{
						ls_registryData = ls_registryData + "<BR><BR><BR>";
					} else {
						ls_registryData = ls_registryData + "<BR>";
					}
					ls_registryData = ls_registryData + "<span style='font-size:9pt;'><b>▶ ";
					// Section names by code: 0 expense, 1 savings, 2 income, 3 fund, 4 insurance.
					if (lb_type == 0) 
					{
						ls_registryData = ls_registryData + "지출";
					} else if(lb_type == 1) {
						ls_registryData = ls_registryData + "적금";
					} else if(lb_type == 2) {
						ls_registryData = ls_registryData + "수입";
					} else if(lb_type == 3) {
						ls_registryData = ls_registryData + "펀드";
					} else if(lb_type == 4) {
						ls_registryData = ls_registryData + "보험";
					}
					ls_registryData = ls_registryData + "</b></span>";

					ls_registryData = ls_registryData + "<table border='1' width='600' cellspacing='2' bordercolordark='white' bordercolorlight='#CCCCCC' bordercolor='#666666' cellpadding='4'>";
					ls_registryData = ls_registryData + "<tr bgcolor='#9999FF'><td width='137'><p align='center'><span style='font-size:9pt;'><font color='white'>분 류 항 목</font></span></p>";
					ls_registryData = ls_registryData + "</td><td width='58'><p align='center'><span style='font-size:9pt;'><font color='white'>예    산</font></span></p>";
					ls_registryData = ls_registryData + "</td><td width='81'><p align='center'><span style='font-size:9pt;'><font color='white'>결    산</font></span></p>";
					ls_registryData = ls_registryData + "</td><td width='272'><p align='center'><span style='font-size:9pt;'><font color='white'>메    모</font></span></p>";
					ls_registryData = ls_registryData + "</td></tr>";
					lb_first = false;
				}

				ls_registryData = ls_registryData + "<tr>";
			
				// Category names and memos are HTML-encoded so their text cannot break the
				// surrounding markup.
				ls_registryData = ls_registryData + "<td width='137'><span style='font-size:9pt;'>" + WebUtility.HtmlEncode(this.dw_list.GetItemString(i, "treename")) + "</span></td>";
				
				// Amounts use the strip-the-decimals format; zero formats as 0.00 and is cut to 0
				// the same way.
				ls_tmp = this.dw_list.GetItemDouble(i, "budget").ToString("n");
				if (ls_tmp == "0" || ls_tmp.Trim() == "") 
				{
					ls_tmp = "0";
				} 
				else
				{
					ls_tmp = ls_tmp.Substring(0, ls_tmp.Length - 3);
				}
				ls_registryData = ls_registryData + "<td width='58' align=right><span style='font-size:9pt;'>" + ls_tmp + "</span></td>";
				ls_tmp = this.dw_list.GetItemDouble(i, "money").ToString("n");
				if (ls_tmp == "0" || ls_tmp.Trim() == "") 
				{
					ls_tmp = "0";
				} 
				else
				{
					ls_tmp = ls_tmp.Substring(0, ls_tmp.Length - 3);
				}
				ls_registryData = ls_registryData + "<td width='81' align=right><span style='font-size:9pt;'>" + ls_tmp + "</span></td>";
				if (this.dw_list.GetItemString(i, "memo").Trim() == "") 
				{
					ls_registryData = ls_registryData + "<td width='272'><span style='font-size:9pt;'><font color=#ffffff>.</font></span></td></tr>";
				}
				else
				{
					ls_registryData = ls_registryData + "<td width='272'><span style='font-size:9pt;'>" + WebUtility.HtmlEncode(this.dw_list.GetItemString(i, "memo")) + "</span></td></tr>";
				}

				lb_totalMoney = lb_totalMoney + this.dw_list.GetItemDouble(i, "money");

				// The last row closes the table with the section subtotal; otherwise a subtotal is
				// written when the next row's dataType differs. Example: rows typed 0, 0, 2 give
				// an expense table closed after row 2 and an income table closed after row 3.
				if (i == this.dw_list.RowCount)
				{
					ls_tmp = lb_totalMoney.ToString("n");
					if (ls_tmp == "0" || ls_tmp.Trim() == "") 
					{
						ls_tmp = "0";
					} 
					else
					{
						ls_tmp = ls_tmp.Substring(0, ls_tmp.Length - 3);
					}
				
					ls_registryData = ls_registryData + "</table><span style='font-size:9pt;'><b>" + "<BR>▒ 합계 : " + ls_tmp + " 원";
				}
				else if (lb_type != this.dw_list.GetItemDouble(i + 1, "datatype")) 			// 다음꺼와 다른다면 합계 금액을 출력 
				{
					ls_tmp = lb_totalMoney.ToString("n");
					if (ls_tmp == "0" || ls_tmp.Trim() == "") 
					{
						ls_tmp = "0";
					} 
					else
					{
						ls_tmp = ls_tmp.Substring(0, ls_tmp.Length - 3);
					}
				
					ls_registryData = ls_registryData + "</table><span style='font-size:9pt;'><b>" + "▒ 합계 : " + ls_tmp + " 원";
				}
			}

			// The grand totals come from idb_income and idb_output as the last queryDW left them,
			// so rows removed with labelDelete_Click are still included in them.
			string ls_temp = this.idb_income.ToString("n");
			ls_temp = ls_temp.Substring(0, ls_temp.Length - 3);

			ls_registryData = ls_registryData + "<BR><BR><BR><span style='font-size:9pt;'><b>▶ 결산 합계</b></span><BR><BR>▒ 수입 : " + ls_temp + " 원";

			ls_temp = this.idb_output.ToString("n");
			ls_temp = ls_temp.Substring(0, ls_temp.Length - 3);
			
			ls_registryData = ls_registryData + "<BR><BR>▒ 지출 + 적금 + 펀드 + 보험 : " + ls_temp + " 원</b></span><BR><BR>";
			
			ls_registryData = ls_registryData + "<BR><BR><BR>";
			ls_registryData = ls_registryData + WebUtility.HtmlEncode(this.textBoxMemo.Text);
			
			// After encoding, the escaped arrows are turned back into <- and ->. Every apostrophe
			// is then removed, which also unquotes the attribute values written above, e.g.
			// border='1' becomes border=1.
			ls_registryData = ls_registryData.Replace("&lt;-", "<-");
			ls_registryData = ls_registryData.Replace("-&gt;", "->");
			ls_registryData = ls_registryData.Replace("'", "");

			string ls_userID = "";
			string ls_temptitle = "";
			
			// The user ID comes from the parent cast to uc_main, so this control must sit directly
			// inside a uc_main.
			ls_userID = ((uc_main)this.Parent).getUserID();
			ls_temptitle = "[결산] " + this.textBoxTitle.Text;

			ls_temptitle = ls_temptitle.Replace("'", "");
								
			// Builds a URL-encoded form body; each value passes through encodeFormValue, so only
			// the literal = and & separators stay unescaped.
			ls_params = "id=pain&user_id=" + this.encodeFormValue(ls_userID) + "&listURL=" + this.encodeFormValue("http://household-board.example/story/story04.html") + "&";
			ls_params = ls_params + "nickname=" + this.encodeFormValue("유리트") + "&subject=" + this.encodeFormValue(ls_temptitle) + "&";
			ls_params = ls_params + "no=&sidx=&category=&";
			ls_params = ls_params + "content=" + this.encodeFormValue(ls_registryData);

			// The grid is cleared only when requestWeb reports success; after a failure it keeps
			// its rows for another try.
			if (!this.requestWeb(ls_params)) return;
				
			dw_list.Reset();

			this.textBoxMemo.Text = ". 공개 가계부 게시판에 등록하였습니다.";
			
			return;
		}

		/// <summary>
		/// Percent-encodes a string for a form body using the system default code page. ASCII
		/// letters, digits, hyphen, underscore and period pass through; every other byte becomes
		/// %XX. Example: "a b&amp;c" gives a%20b%26c, and a character that takes two bytes in that
		/// code page gives two %XX groups. Null is treated as empty.
		/// </summary>
		private string encodeFormValue(string as_value)
		{
			StringBuilder sb = new StringBuilder();
			foreach (byte b in Encoding.Default.GetBytes(as_value ?? ""))
			{
				if ((b >= 'a' && b <= 'z') || (b >= 'A' && b <= 'Z') || (b >= '0' && b <= '9') || b == '-' || b == '_' || b == '.')
					sb.Append((char)b);
				else
					sb.Append('%').Append(b.ToString("X2"));
			}
			return sb.ToString();
		}

		/// <summary>
		/// POSTs the form body to the board and returns true on success. On any exception, from
		/// connecting to reading the response, it shows an error message and returns false. The
		/// response is closed in finally in both cases.
		/// </summary>
		private bool requestWeb(string as_parameter)
		{
			WebResponse wr = null;
			try
			{
				string host = "http://www.household-board.example/reinaboard/write_ok2.php";
				WebRequest req = WebRequest.Create(host);
				req.Method = "POST";
				req.ContentType = "application/x-www-form-urlencoded";
				char[] reserved = {'?', '=', '&'};
				byte[] data = null;
				StringBuilder sb = new StringBuilder();
				
				int i = 0;
				// The loop splits at ?, = and & but appends every segment and separator back in
				// order, so sb ends up equal to as_parameter.
				if(as_parameter != null)
				{
					while (i < as_parameter.Length)
					{
						int j = as_parameter.IndexOfAny(reserved, i);
						if (j == -1)
						{
							sb.Append(as_parameter.Substring(i, as_parameter.Length - i));
							break;
						}

						sb.Append(as_parameter.Substring(i, j - i));
						sb.Append(as_parameter.Substring(j, 1));
						i = j + 1;
					}

					// The body is already percent-encoded ASCII, so its default-encoding bytes
					// match its characters one to one; ContentLength is set before the request
					// stream is written.
					data = Encoding.Default.GetBytes(sb.ToString());
					req.ContentLength = data.Length;
					Stream st = req.GetRequestStream();
					
					st.Write(data, 0, data.Length);
					st.Close();
				}
				else
				{
					req.ContentLength = 0;
				}
				
				// GetResponse sends the request and throws on failure, which is how an error
				// reaches the catch.
				wr = req.GetResponse();
				Stream stream = wr.GetResponseStream();
				Encoding enc = System.Text.Encoding.Default;
				StreamReader loResponseStream = new StreamReader(stream, enc);
			}
			catch (System.Exception lext) 
			{
				string s = lext.Message;
				
				System.Windows.Forms.MessageBox.Show("공개 가계부 등록에 문제가 있습니다.", "유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}
			finally
			{
				if (wr != null)
					wr.Close();
			}
			
			System.Windows.Forms.MessageBox.Show("공개 가계부를 등록하였습니다.\r\n\r\n'이야기' 의 '공개 가계부' 게시판을 확인바랍니다.", "유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
			return true;
		}

		private void textBoxMemo_TextChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Re-sorts the grid without querying. Index 0 sorts by type, group and tree order; index 1
		/// sorts by type, group, descending amount and then name. Nothing happens in the
		/// category-layout mode (comboBoxKind index 1) or on an empty grid.
		/// </summary>
		private void comboBoxSort_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string ls_datawindow = "";

			if (comboBoxKind.SelectedIndex == 1) return;

			if (comboBoxSort.SelectedIndex == 0)
			{
				ls_datawindow = "dataType a, groupname a, treeParentOrder a, treeOrder a";
			}
			else
			{
				ls_datawindow = "dataType a, groupname a, money d, treeName a";
			}

			if (this.dw_list.RowCount > 0)
			{
				this.dw_list.SetSort(ls_datawindow);
				this.dw_list.Sort();
			}
		}

		private void comboBoxKind_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Switches dw_list to the tree layout and lists each expense category that sits directly
		/// under a root node as a ▶ row. That row is followed by one showing its children as ┗(a,
		/// b, c) and by a blank separator row. Children are read on oleDbConnection2 while the
		/// outer reader stays open on oleDbConnection1.
		/// </summary>
		private void readTree()
		{
			string ls_sql = "";
			string ls_tv = "";
			int li_row = 0;
			bool lb_open = false;
			bool lb_item = false;

			this.dw_list.DataWindowObject = "dw_opennote_tree";

			ib_dwReset = true;
			this.dw_list.Reset();
			ib_dwReset = false;

			ls_sql = " select ";
			ls_sql = ls_sql + "		treeData.treeName, treeData.treeOrder, treeData.treeid";
			ls_sql = ls_sql + " from ";
			ls_sql = ls_sql + "		treeTable treeData, treeTable treeParentData ";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		treeData.treeParent = treeParentData.treeID ";
			ls_sql = ls_sql + "		and treeParentData.treeParent = 0 ";
			ls_sql = ls_sql + "		and treeData.treeType <> '자산' ";
			ls_sql = ls_sql + "		and treeData.treeType = '지출' ";
			ls_sql = ls_sql + "	order by ";
			ls_sql = ls_sql + "		treeData.treeOrder asc ";
                                               
			// The connection is opened here only if it was closed, yet it is closed at the end
			// regardless.
			if (this.oleDbConnection1.State == ConnectionState.Closed) 
			{
				lb_open = true;
			}

			if (lb_open)
			{
				this.oleDbConnection1.Open();
			}
			oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			OleDbDataReader reader = oleDbCommand1.ExecuteReader();
		
			if (this.oleDbConnection2.State == ConnectionState.Closed) 
			{
				this.oleDbConnection2.Open();
			}

			while (reader.Read())
			{
				ls_sql = " select ";
				ls_sql = ls_sql + "		treeData.treeName, treeData.treeOrder";
				ls_sql = ls_sql + " from ";
				ls_sql = ls_sql + "		treeTable treeData ";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		treeData.treeParent = " + reader.GetInt32(2).ToString();
				ls_sql = ls_sql + "	order by ";
				ls_sql = ls_sql + "		treeData.treeOrder asc ";
                                               
				oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection2);
				OleDbDataReader reader2 = oleDbCommand2.ExecuteReader();

				li_row = dw_list.InsertRow(0);
				dw_list.SetItemString(li_row, "treeName", "▶ " + reader.GetString(0));

				lb_item = false;

				// This row stays empty when the category has no children, because its text is set
				// only when reader2.HasRows.
				li_row = dw_list.InsertRow(0);
				
				while(reader2.Read())
				{
					// The first child restarts ls_tv, so text from the previous category never
					// carries over; later children are appended after a comma.
					if (lb_item == true)
						ls_tv =  ls_tv + ", ";
					else
						ls_tv =  "  ┗(";
					
					lb_item = true;

					ls_tv =  ls_tv + reader2.GetString(0);
				}
				if(reader2.HasRows)
				{
					ls_tv =  ls_tv + ")";
					dw_list.SetItemString(li_row, "treeName", ls_tv);
				}
				reader2.Close();
				
				dw_list.InsertRow(0);
			}

			oleDbConnection2.Close();

			reader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		/// <summary>
		/// Prints only the note layouts, whose object names start with dw_opennote. dw_print shares
		/// dw_list's rows and receives header texts for the print date, date basis, period and
		/// current totals before the print dialog opens.
		/// </summary>
		private void label1_Click(object sender, System.EventArgs e)
		{
			string ls_headerText = "";
			if (this.dw_list.DataWindowObject.StartsWith("dw_opennote") == false)
			{
				System.Windows.Forms.MessageBox.Show("항목별 가계 내역만 출력할수 있습니다.\r\n\r\n분류 항목 구성은 출력하지 않습니다.", "유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;
			}
			// ShareData makes dw_print show dw_list's data buffers, so the printout reflects any
			// edits or deletions made in the grid.
			dw_list.ShareData(dw_print);
			dw_print.Modify("DataWindow.Zoom = '97'");
			
			ls_headerText = "출력일 : ";
			// Dashes in the short date become slashes, e.g. 2024-03-05 prints as 2024/03/05; other
			// separators are left as they are.
			ls_headerText = ls_headerText + System.DateTime.Now.ToShortDateString().Replace("-", "/");
			dw_print.Modify("t_printdate.text = '" + ls_headerText + "'");

			if (this.radioButtonNoteDate.Checked)
			{
				dw_print.Modify("t_standard.text = '기준일 : 내역일자'");
			}
			else
			{
				dw_print.Modify("t_standard.text = '기준일 : 결제일자'");
			}
			dw_print.Modify("t_days.text = '결산기간 : " + this.textBoxFrom.Text + " ~ " + this.textBoxTo.Text + "'");
			
			ls_headerText = this.idb_income.ToString("n");
			ls_headerText = ls_headerText.Substring(0, ls_headerText.Length - 3);

			dw_print.Modify("t_income.text = '" + ls_headerText + " 원'");

			ls_headerText = this.idb_output.ToString("n");
			ls_headerText = ls_headerText.Substring(0, ls_headerText.Length - 3);
			dw_print.Modify("t_output.text = '" + ls_headerText + " 원'");

			try
			{
				dw_print.PrintDialog();
			} 
			catch (System.Exception lext_Exception)
			{
				string s = lext_Exception.Message;
				
				System.Windows.Forms.MessageBox.Show("프린터 연결에 문제가 있습니다.", "유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// The save dialog can leave the process's current directory elsewhere, so it is set back
		/// to the program folder afterwards.
		/// </summary>
		private void labelSaveFile_Click(object sender, System.EventArgs e)
		{
			saveExcel();
			System.Environment.CurrentDirectory = System.Windows.Forms.Application.StartupPath;
		}

		/// <summary>
		/// Exports the grid through dw_excel in Excel 5 format. dw_excel shares dw_list's rows, so
		/// AcceptText first commits any pending edit. An empty grid or a cancelled dialog saves
		/// nothing, and any save error is reported as the file being open elsewhere.
		/// </summary>
		private void saveExcel()
		{
			string ls_fileName = "";

			this.dw_list.AcceptText();
			dw_list.ShareData(dw_excel);

			if (dw_list.RowCount < 1) 
			{
				System.Windows.Forms.MessageBox.Show("파일로 저장할 내용이 없습니다.\r\n\r\n일자 설정 또는 분류 항목 구성을 우선 설정해주십시오.", "유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;
			}

			if (saveFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
			ls_fileName = saveFileDialog1.FileName;

			// An empty file name is not saved.
			if (ls_fileName.Trim() == "")
				return;

			try
			{
				dw_excel.SaveAs(ls_fileName, Sybase.DataWindow.FileSaveAsType.Excel5);
			}
			catch (System.Exception lext_Exception)
			{
				string s = lext_Exception.Message;
				System.Windows.Forms.MessageBox.Show("저장하려는 파일이 이미 열려있는 상태입니다.\r\n\r\n해당 파일을 닫고 다시 파일 저장을 하십시오.\r\n\r\n또는 저장시 파일 이름을 바꿔서 저장하십시오.", "유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
		}

		/// <summary>
		/// Follows the same pattern as the pay-date handler, but without the ib_load check.
		/// </summary>
		private void radioButtonBothDate_CheckedChanged(object sender, System.EventArgs e)
		{
			this.idb_income = 0;
			idb_output = 0;
		
			if (this.radioButtonBothDate.Checked == true)
			{
				queryDW(true);
			}
		}

		private void comboBoxGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Walks up treeTable from ai_treeID until it reaches a node whose parent is 0, putting
		/// each name in front with %&gt; between levels. Example: Lunch under Food under Expense
		/// gives Expense%&gt;Food%&gt;Lunch. A missing ID replaces the whole path with a
		/// deleted-item notice. It opens and closes oleDbConnection2, so callers must not rely on
		/// that connection staying open.
		/// </summary>
		private string getFullTreePath(long ai_treeID) 
		{
			string ls_sql;
			string ls_path = "";
			int li_parent = Convert.ToInt32(ai_treeID);

			if (this.oleDbConnection2.State == ConnectionState.Closed) 
			{
				this.oleDbConnection2.Open();
			}

			ls_path = "";
			while (li_parent != 0)
			{
				ls_sql = " select ";
				ls_sql = ls_sql + "		treeParent, treeName ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		treeTable ";
				ls_sql = ls_sql + " where ";
				ls_sql = ls_sql + "		treeID = " + li_parent.ToString();

				oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection2);
				try 
				{
					// On an error the message is shown and the walk ends with whatever path was
					// built so far.
					OleDbDataReader reader = oleDbCommand2.ExecuteReader();
					if (!reader.HasRows) 
					{
						// 이미 삭제된 자료
						li_parent = 0;
						reader.Close();

						ls_path = " [삭제된 항목] 항목 정리가 필요합니다!";
						break;
					}				
					while (reader.Read())
					{
						if(ls_path.Trim().Length != 0)
						{
							ls_path = reader.GetString(1) + "%>" + ls_path;
						}
						else
						{
							ls_path = reader.GetString(1);
						}
						li_parent = reader.GetInt32(0);
					}
					reader.Close();
				}
				catch (System.Exception lext_Exception)
				{
					li_parent = 0;
					System.Windows.Forms.MessageBox.Show(lext_Exception.Message);
				}
			}
			oleDbCommand2.Dispose();
			this.oleDbConnection2.Close();
			
			return ls_path;
		}
		
		/// <summary>
		/// Sets a row's groupName from its treeFullPath. With one %&gt; separator it is the part
		/// after it; with two or more it is the second level. Example: Expense%&gt;Food gives Food,
		/// and Expense%&gt;Food%&gt;Lunch also gives Food. Rows with a null treeParent get 적금
		/// (savings), and the category-layout mode leaves groupName unset.
		/// </summary>
		private void makeGroupData(int ai_row)
		{
			int li_pos1 = 0;
			int li_len = 0;
			int li_pos2 = 0;
			int li_pos3 = 0;

			string ls_temp = "";

			if (comboBoxKind.SelectedIndex == 1) return;

			if (this.dw_list.IsItemNull(ai_row, "treeParent"))
			{
				this.dw_list.SetItemString(ai_row, "groupName", "적금");
				return;
			}

			int li_parent = Convert.ToInt32(this.dw_list.GetItemDouble(ai_row, "treeParent"));

			ls_temp = this.dw_list.GetItemString(ai_row, "treefullpath");
			li_len = ls_temp.Length;
			// The search starts at index 1, skipping the first character of the path.
			li_pos1 = ls_temp.IndexOf("%>", 1, li_len - 1);

			try 
			{
				// A failure of this second search is treated as having no second separator.
				li_pos2 = ls_temp.IndexOf("%>", li_pos1 + 2, li_len - li_pos1 - 2);
			} catch (System.Exception lext_exception)
			{
				string s = lext_exception.Message;
				li_pos2 = -1;
			}
		
			if (li_pos2 < 0)
			{
				ls_temp = ls_temp.Substring(li_pos1 + 2, li_len - li_pos1 - 2);
				this.dw_list.SetItemString(ai_row, "groupName", ls_temp);
				return;
			}
			li_pos3 = li_pos2;
			li_pos2 = li_pos1;
			if (li_pos3 > 0)
				ls_temp = ls_temp.Substring(li_pos2 + 2, li_pos3 - li_pos2 - 2);
			else
				ls_temp = ls_temp.Substring(li_pos2 + 2, li_len - li_pos2 - 2);

			this.dw_list.SetItemString(ai_row, "groupName", ls_temp);
		}

		/// <summary>
		/// When grouping is checked, shows group trailer band 2 (24 on screen, 30 on print);
		/// otherwise it hides that band on the print layout. ib_dwReset is held while the screen
		/// layout changes so row focus events are ignored.
		/// </summary>
		private void makeGroup() 
		{
			if (checkBoxGroup.Checked)
			{
				if (comboBoxKind.SelectedIndex == 1) return;

				ib_dwReset = true;
				dw_list.Modify("DataWindow.Trailer.2.Height = '24'");
				dw_print.Modify("DataWindow.Trailer.2.Height = '30'");
				ib_dwReset = false;
			}
			else
			{
				if (comboBoxKind.SelectedIndex == 1) ib_dwReset = true;
				dw_print.Modify("DataWindow.Trailer.2.Height = '0'");
				ib_dwReset = false;
			}
		}

		private void sortNoteGroup()
		{
		}

		private void sortNote()
		{
		}

		/// <summary>
		/// The two checkboxes together pick one of four layout pairs for dw_list and dw_print: with
		/// or without budget columns, and with or without group bands. Assigning a DataWindowObject
		/// leaves the grid empty, so the report is rebuilt with queryDW(true) from the dates in the
		/// boxes.
		/// </summary>
		private void checkBoxGroup_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.checkBoxShowBudget.Checked)
			{
				if (checkBoxGroup.Checked == false) 
				{
					this.dw_list.DataWindowObject = "dw_opennote";
					this.dw_print.DataWindowObject = "dw_opennote_print";
				}
				else
				{
					this.dw_list.DataWindowObject = "dw_opennote2";
					this.dw_print.DataWindowObject = "dw_opennote2_print";
				}
			}
			else
			{
				if (checkBoxGroup.Checked == false) 
				{
					this.dw_list.DataWindowObject = "dw_opennote_no_budget";
					this.dw_print.DataWindowObject = "dw_opennote_no_budget_print";
				}
				else
				{
					this.dw_list.DataWindowObject = "dw_opennote2_no_budget";
					this.dw_print.DataWindowObject = "dw_opennote2_no_budget_print";
				}
			}

			queryDW(true);
		}

		/// <summary>
		/// Runs a month-mode query: queryDW(false) recomputes the range from the year, month and
		/// settle day. It is skipped while ib_load is set.
		/// </summary>
		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.idb_income = 0;
			idb_output = 0;
		
			if (this.ib_load == true)
				return;
			
			queryDW(false);
		}

		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.idb_income = 0;
			idb_output = 0;
		
			if (this.ib_load == true)
				return;
			
			queryDW(false);
		}

		/// <summary>
		/// A hidden button that grows dw_list by one pixel and shows its height. It then reassigns
		/// the grid's library and layout twice, ending on dw_opennote2, which leaves the grid
		/// empty.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			string g = System.Windows.Forms.Application.StartupPath;
			dw_list.Size = new System.Drawing.Size(dw_list.Width, dw_list.Height + 1);
			System.Windows.Forms.MessageBox.Show(dw_list.Height.ToString());
			dw_list.LibraryList = g + @"\yuritdw.pbl";
			dw_list.DataWindowObject = "dw_opennote_print";
			
			dw_list.LibraryList = g + @"\yuritdw.pbl";
			dw_list.DataWindowObject = "dw_opennote2";
		}

		private void radioButtonNoteDate_CheckedChanged(object sender, System.EventArgs e)
		{
			this.idb_income = 0;
			idb_output = 0;
		
			if (this.radioButtonNoteDate.Checked == true)
			{
				queryDW(true);
			}
		}

		/// <summary>
		/// Opens the calendar seeded with today's date from uc_main. An applied selection, an
		/// 8-character short form split 4/2/2, is written as yyyy/MM/dd. The report is requeried in
		/// manual mode whether or not a date was applied.
		/// </summary>
		private void textBoxFrom_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Lanrerel.FormCalendar d = new Lanrerel.FormCalendar("C", ((uc_main)this.Parent).getNowDay());
			d.ShowDialog();
			if (d.getApplyChecked() == true)
			{
				this.textBoxFrom.Text = d.getSelectedDateShortForm().Substring(0, 4) + "/" + d.getSelectedDateShortForm().Substring(4, 2) + "/" + d.getSelectedDateShortForm().Substring(6, 2);
			}
			queryDW(true);
		
		}

		/// <summary>
		/// Pressing Enter applies the number typed in this box as dw_list's height.
		/// </summary>
		private void textBox2_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				dw_list.Height = Convert.ToInt32(textBox2.Text);
			
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Pressing Enter writes the typed text into the footer height of dw_list's layout.
		/// </summary>
		private void textBox1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				dw_list.Modify("DataWindow.footer.height = '" + textBox1.Text + "'");
			
		}

		private void checkBoxShowBudget_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.checkBoxShowBudget.Checked == true)
			{
				if (checkBoxGroup.Checked == false) 
				{
					this.dw_list.DataWindowObject = "dw_opennote";
					this.dw_print.DataWindowObject = "dw_opennote_print";
				}
				else
				{
					this.dw_list.DataWindowObject = "dw_opennote2";
					this.dw_print.DataWindowObject = "dw_opennote2_print";
				}
			}
			else
			{
				if (checkBoxGroup.Checked == false) 
				{
					this.dw_list.DataWindowObject = "dw_opennote_no_budget";
					this.dw_print.DataWindowObject = "dw_opennote_no_budget_print";
				}
				else
				{
					this.dw_list.DataWindowObject = "dw_opennote2_no_budget";
					this.dw_print.DataWindowObject = "dw_opennote2_no_budget_print";
				}
			}

			queryDW(true);
		}

		/// <summary>
		/// Works like textBoxFrom_MouseUp for the end date; labelToDay's MouseDown is wired here
		/// too.
		/// </summary>
		private void textBoxTo_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Lanrerel.FormCalendar d = new Lanrerel.FormCalendar("C", ((uc_main)this.Parent).getNowDay());
			d.ShowDialog();
			if (d.getApplyChecked() == true)
			{
				this.textBoxTo.Text = d.getSelectedDateShortForm().Substring(0, 4) + "/" + d.getSelectedDateShortForm().Substring(4, 2) + "/" + d.getSelectedDateShortForm().Substring(6, 2);
			}
			queryDW(true);
		}

		/// <summary>
		/// labelToDay's Click also lands on this handler; the end-date calendar opens from
		/// MouseDown instead.
		/// </summary>
		private void textBoxTo_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Toggling detail memos needs a full requery, because details are built only inside
		/// queryDW.
		/// </summary>
		private void checkBoxDetail_CheckedChanged(object sender, System.EventArgs e)
		{
			queryDW(true);
		}

		/// <summary>
		/// Toggles the posting panel, using the label's own text as its state. Opening brings the
		/// panel forward and moves dw_list below it at a smaller height; closing sends the panel
		/// back and restores the full-height grid.
		/// </summary>
		public void labelReadyNote_Click(object sender, System.EventArgs e)
		{
			if(labelReadyNote.Text == "공개가계부 등록 준비")
			{
				this.panelReady.BringToFront();
				
				this.dw_list.Location = new System.Drawing.Point(10, 215);
				this.dw_list.Size = new System.Drawing.Size(801, 344);
			

				labelReadyNote.Text = "공개가계부 등록 닫기";
			}
			else
			{
				panelReady.SendToBack();
				this.dw_list.Location = new System.Drawing.Point(10, 69);
				this.dw_list.Size = new System.Drawing.Size(801, 490);

				labelReadyNote.Text = "공개가계부 등록 준비";
			}
		}

		/// <summary>
		/// Opens the posting panel unconditionally and sets the toggle label to its open text, so
		/// the next click on it closes the panel.
		/// </summary>
		public void readyNoteOpen()
		{
			panelReady.BringToFront();
			
			this.dw_list.Location = new System.Drawing.Point(10, 215);
			this.dw_list.Size = new System.Drawing.Size(801, 344);
			

			labelReadyNote.Text = "공개가계부 등록 닫기";
		}

		/// <summary>
		/// Replaces row memos with memos saved in settlementTable for the selected combo year and
		/// month (month 0 for the whole year), matched by category name. The first row with a saved
		/// memo triggers a single prompt: Yes loads every saved memo without asking again, No stops
		/// and keeps the memos queryDW built. If detail mode is on and any saved memo was loaded,
		/// the user is warned that the details may differ from the notes.
		/// </summary>
		private void readMemo()
		{
			string ls_sql = "";
			bool lb_check = false;

			// true means the prompt is still pending; it drops to false after the first Yes.
			ib_memoExist = true;

			dw_list.AcceptText();

			int li_year = comboBoxYear.SelectedIndex + 2005;
			int li_month = comboBoxMonth.SelectedIndex;
			
			if (this.oleDbConnection1.State == ConnectionState.Closed) 
			{
				this.oleDbConnection1.Open();
			}

			for (int i = 1; i < dw_list.RowCount + 1; i++) 
			{
				ls_sql = " select ";
				ls_sql = ls_sql + "		count(*) ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		settlementTable ";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		sYear = " + li_year.ToString();
				ls_sql = ls_sql + "		and sMonth = " + li_month.ToString();
				// OleDb binds named placeholders by position; with a single parameter the name
				// only labels it.
				ls_sql = ls_sql + "		and sTreeName = @sTreeName";

				oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
				oleDbCommand1.Parameters.AddWithValue("@sTreeName", dw_list.GetItemString(i, "treename") ?? "");
				int li_count = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
				oleDbCommand1.Dispose();

				if (li_count > 0)
				{
					if (ib_memoExist == true)
					{
						if (System.Windows.Forms.MessageBox.Show("가계부를 바탕으로 상세 내역을 자동 생성하려는데 선택하신 년/월에 이미 '저장된 결산서와 메모'가 있습니다.\r\n\r\n가계부의 내용을 불러오지 않고, 저장된 결산서의 메모를 불러오시겠습니까 ?", "유리트", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
						{
							oleDbCommand1.Dispose();
							oleDbConnection1.Close();
							return;
						}
						ib_memoExist = false;
					}
					
					ls_sql = " select ";
					ls_sql = ls_sql + "		sMemo ";
					ls_sql = ls_sql + "	from ";
					ls_sql = ls_sql + "		settlementTable ";
					ls_sql = ls_sql + "	where ";
					ls_sql = ls_sql + "		sYear = " + li_year.ToString();
					ls_sql = ls_sql + "		and sMonth = " + li_month.ToString();
					ls_sql = ls_sql + "		and sTreeName = @sTreeName";

					oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
					oleDbCommand1.Parameters.AddWithValue("@sTreeName", dw_list.GetItemString(i, "treename") ?? "");
					// The saved sMemo overwrites any detail memo queryDW put on this row.
					this.dw_list.SetItemString(i, "memo", oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();
					lb_check = true;
				}
			}
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			if (checkBoxDetail.Checked == true)
			{
				if (lb_check == true)
				{
					System.Windows.Forms.MessageBox.Show("가계부의 현재 자료를 바탕으로 상세 내역을 생성했지만, 기존에 저장된 결산 메모가 선택되어 상세 내역란에 저장된 결산 메모를 읽어왔습니다.\r\n\r\n실시간으로 상세 내역이 자동 생성하지 않았기 때문에 저장된 결산서 메모와 실제 가계부 내역이 다를 수 있습니다.", "유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				}
			}

		}

		/// <summary>
		/// Saves every row's memo into settlementTable, keyed by year, month (0 for the whole year)
		/// and category name: an existing record is updated, otherwise one is inserted. Records for
		/// categories not in the grid are left as they are.
		/// </summary>
		private void labelSave_Click(object sender, System.EventArgs e)
		{
			string ls_sql = "";

			dw_list.AcceptText();

			int li_year = comboBoxYear.SelectedIndex + 2005;
			int li_month = comboBoxMonth.SelectedIndex;
			
			if (this.oleDbConnection1.State == ConnectionState.Closed) 
			{
				this.oleDbConnection1.Open();
			}

			for (int i = 1; i < dw_list.RowCount + 1; i++) 
			{
				ls_sql = " select ";
				ls_sql = ls_sql + "		count(*) ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		settlementTable ";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		sYear = " + li_year.ToString();
				ls_sql = ls_sql + "		and sMonth = " + li_month.ToString();
				ls_sql = ls_sql + "		and sTreeName = @sTreeName";

				oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
				oleDbCommand1.Parameters.AddWithValue("@sTreeName", dw_list.GetItemString(i, "treename") ?? "");
				int li_count = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
				oleDbCommand1.Dispose();

				if (li_count > 0)
				{
					ls_sql = " update ";
					ls_sql = ls_sql + "		settlementTable ";
					ls_sql = ls_sql + "	set ";
					ls_sql = ls_sql + "		sMemo = @sMemo";
					ls_sql = ls_sql + "	where ";
					ls_sql = ls_sql + "		sYear = " + li_year.ToString();
					ls_sql = ls_sql + "		and sMonth = " + li_month.ToString();
					ls_sql = ls_sql + "		and sTreeName = @sTreeName";

					oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
					// @sMemo is added before @sTreeName because it appears first in the statement
					// and OleDb binds by position; swapping them would write the name into the
					// memo.
					oleDbCommand1.Parameters.Add("@sMemo", dw_list.GetItemString(i, "memo"));
					oleDbCommand1.Parameters.AddWithValue("@sTreeName", dw_list.GetItemString(i, "treename") ?? "");
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				} 
				else
				{
					ls_sql = " insert into settlementTable ";
					ls_sql = ls_sql + "		(sYear, sMonth, sTreeName, sMemo) ";
					ls_sql = ls_sql + "	values ";
					ls_sql = ls_sql + "		(@sYear, @sMonth, @sTreeName, @sMemo) ";

					oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
					// The parameters follow the column order of the VALUES list, for the same
					// positional binding.
					oleDbCommand1.Parameters.Add("@sYear", li_year);
					oleDbCommand1.Parameters.Add("@sMonth", li_month);
					oleDbCommand1.Parameters.Add("@sTreeName", dw_list.GetItemString(i, "treename"));
					oleDbCommand1.Parameters.Add("@sMemo", dw_list.GetItemString(i, "memo"));

					// A failed insert shows its message, and the loop continues with the next row.
					try
					{
						oleDbCommand1.ExecuteNonQuery();
					}
					catch(System.Exception lext)
					{
						System.Windows.Forms.MessageBox.Show(lext.Message);
					}
					oleDbCommand1.Dispose();
				}
			}


			oleDbConnection1.Close();

			System.Windows.Forms.MessageBox.Show("저장하였습니다.\r\n\r\n메모란의 상세 내역을 편집하는 경우에는 결산서의 메모로서만 편집이 되며, 가계부에 저장된 자료는 그대로 유지됩니다.", "유리트", System.Windows.Forms.MessageBoxButtons.OK);
			
		}

		/// <summary>
		/// labelFromDay's Click is wired through an EventHandler, which resolves to this overload
		/// rather than the mouse one; the calendar opens through the label's MouseUp instead.
		/// </summary>
		private void textBoxFrom_MouseUp(object sender, System.EventArgs e)
		{
		}
	}
}
