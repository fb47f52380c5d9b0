/*
 * Shows, edits and stores goal-fund records from hopePurposeTable in a Jet database through the
 * dw_list DataWindow grid. readData loads the rows that match the checked status radio button,
 * fills in each row's category name, sorts by name and highlights the first row. Adding, editing,
 * deleting and saving work on the grid rows, and a row_status column decides between INSERT and
 * UPDATE. The ib_retrieve flag switches off change tracking while the code itself fills or changes
 * the grid. After every change that is written, the control casts its Parent to uc_main and calls
 * setHopePurpose, so it must be placed directly inside a uc_main.
 */
#pragma warning disable CS0642 // Possible mistaken empty statement
namespace mideNix
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Data.OleDb;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using Sybase.DataWindow;
	using Lanrerel;

	public class uc_hopePurpose : System.Windows.Forms.UserControl
	{
		private Sybase.DataWindow.DataWindowControl dw_list;
		/// <summary>
		/// Used by readData, labelSave_Click, labelDelete_Click and loadBankList; each of them
		/// opens it when it is closed and closes it when finished.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private bool ib_load = true;
		/// <summary>
		/// Only RowFocusChanging reads this; while it is true, moving between rows leaves the
		/// highlight unchanged.
		/// </summary>
		private bool ib_dwReset = false;
		private int ii_selectedDate;
		private double idb_income;
		private double idb_output;
		/// <summary>
		/// While true, ItemChanged and ItemFocusChanged return at once, so rows that code fills or
		/// inserts are not marked as edited and no calendar or tree pop-up opens.
		/// </summary>
		private bool ib_retrieve = false;
		private string is_treePath = "0";
		private bool ib_dwSave = false;
		/// <summary>
		/// Screen position of the pointer when a drag of uc_itemTree1 starts; used together with
		/// ipt_formLocation.
		/// </summary>
		private System.Drawing.Point ipt_mousePoint;
		private System.Drawing.Point ipt_formLocation;
		private long il_treeID;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label labelSaveFile;
		private Sybase.DataWindow.DataWindowControl dw_print;
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox checkBoxGroup;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.ComboBox comboBoxMonth;
		private System.Windows.Forms.TextBox textBoxFrom;
		private System.Windows.Forms.TextBox textBoxTo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox checkBoxDetail;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.RadioButton radioButtonProcessing;
		private System.Windows.Forms.RadioButton radioButtonCancel;
		private System.Windows.Forms.RadioButton radioButtonDone;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// Last pointer position over dw_list, in grid coordinates; dw_list_MouseMove uses it to
		/// tell real movement from repeated events at the same point.
		/// </summary>
		private Point ip_nowMousePosition = System.Windows.Forms.Control.MousePosition;
		/// <summary>
		/// Holds the raw value from uc_main.getStorageLocation, including "C", and not the startup
		/// path it resolves to.
		/// </summary>
		private String is_storageLocation = "";
		private System.Windows.Forms.Label labelHelp;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		private uc_itemTree uc_itemTree1;
		/// <summary>
		/// A second connection to the same database file, used only by getFullTreePath.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		
		/// <summary>
		/// Sets the real connection strings, DataWindow libraries and year list after the designer
		/// values are in place, so anything changed in InitializeComponent for these is overwritten
		/// here.
		/// </summary>
		public uc_hopePurpose()
		{
			this.InitializeComponent();
			String ls_storageLocation = uc_main.getStorageLocation();
			this.is_storageLocation = ls_storageLocation;
			// "C" means the database file lives in the application's startup folder; any other
			// value is used as the folder itself.
			if (ls_storageLocation == "C") {
				ls_storageLocation = System.Windows.Forms.Application.StartupPath;
			}
			String ls_startupPath = System.Windows.Forms.Application.StartupPath;
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;" +
			"Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_storageLocation + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLE" +
			"DB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persi" +
			"st security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:En" +
			"crypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=Fals" +
			"e;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			// Same connection string as oleDbConnection1, so both connections open the same
			// lanrerelData.mdb.
			this.oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;" +
			"Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_storageLocation + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLE" +
			"DB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persi" +
			"st security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:En" +
			"crypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=Fals" +
			"e;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			// The DataWindow library is always read from the startup folder, whatever the database
			// storage location is.
			this.dw_list.LibraryList = ls_startupPath + "\\yuritdw.pbl";
			this.dw_print.LibraryList = ls_startupPath + "\\yuritdw.pbl";
			this.dw_excel.LibraryList = ls_startupPath + "\\yuritdw.pbl";
			dw_list.DataWindowObject = "dw_hope_purpose";
			// dw_print gets its own print layout here; labelPrint_Click later shares dw_list's
			// data into it.
			dw_print.DataWindowObject = "dw_hope_purpose_print";
			dw_excel.DataWindowObject = "dw_opennote_excel";
			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_excel.SetRedrawOn();
			this.comboBoxYear.Items.Clear();
			// Fills the years 2005 through 2100, so a year's index is year minus 2005;
			// uc_hopePurpose_Load depends on this, and 2024, for example, is index 19.
			for (int i = 2005; i < 2101; i++) {
				this.comboBoxYear.Items.Add(i.ToString()+" 년");
			}
		}
		
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Designer-generated layout and event wiring; the constructor then replaces the connection
		/// strings, library paths and dw_print object set here.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uc_hopePurpose));
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.radioButtonProcessing = new System.Windows.Forms.RadioButton();
			this.radioButtonCancel = new System.Windows.Forms.RadioButton();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelSaveFile = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.radioButtonDone = new System.Windows.Forms.RadioButton();
			this.labelAdd = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
			this.labelHelp = new System.Windows.Forms.Label();
			this.dw_print = new Sybase.DataWindow.DataWindowControl();
			this.dw_excel = new Sybase.DataWindow.DataWindowControl();
			this.checkBoxGroup = new System.Windows.Forms.CheckBox();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.comboBoxMonth = new System.Windows.Forms.ComboBox();
			this.textBoxFrom = new System.Windows.Forms.TextBox();
			this.textBoxTo = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBoxBg = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.checkBoxDetail = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.uc_itemTree1 = new uc_itemTree();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.label1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBg)).BeginInit();
			this.SuspendLayout();
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_hope_purpose";
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\유리트 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_list.Location = new System.Drawing.Point(10, 45);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(801, 321);
			this.dw_list.TabIndex = 0;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
			this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
			// 
			// radioButtonProcessing
			// 
			this.radioButtonProcessing.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonProcessing.Checked = true;
			this.radioButtonProcessing.Cursor = System.Windows.Forms.Cursors.Hand;
			this.radioButtonProcessing.Location = new System.Drawing.Point(62, 17);
			this.radioButtonProcessing.Name = "radioButtonProcessing";
			this.radioButtonProcessing.Size = new System.Drawing.Size(62, 18);
			this.radioButtonProcessing.TabIndex = 19;
			this.radioButtonProcessing.TabStop = true;
			this.radioButtonProcessing.Text = "진행중";
			this.toolTip1.SetToolTip(this.radioButtonProcessing, "현재 진행중인 희망 목표들을 나타냅니다");
			this.radioButtonProcessing.UseVisualStyleBackColor = false;
			this.radioButtonProcessing.CheckedChanged += new System.EventHandler(this.radioButtonProcessing_CheckedChanged);
			// 
			// radioButtonCancel
			// 
			this.radioButtonCancel.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.radioButtonCancel.Location = new System.Drawing.Point(126, 17);
			this.radioButtonCancel.Name = "radioButtonCancel";
			this.radioButtonCancel.Size = new System.Drawing.Size(50, 18);
			this.radioButtonCancel.TabIndex = 20;
			this.radioButtonCancel.Text = "중단";
			this.toolTip1.SetToolTip(this.radioButtonCancel, "상태를 중단으로 설정한 희망목표들을 나타냅니다");
			this.radioButtonCancel.UseVisualStyleBackColor = false;
			this.radioButtonCancel.CheckedChanged += new System.EventHandler(this.radioButtonCancel_CheckedChanged);
			// 
			// oleDbConnection1
			// 
			this.oleDbConnection1.ConnectionString = resources.GetString("oleDbConnection1.ConnectionString");
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 10;
			this.toolTip1.ReshowDelay = 100;
			// 
			// labelPrint
			// 
			this.labelPrint.BackColor = System.Drawing.Color.Transparent;
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(420, 25);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(70, 20);
			this.labelPrint.TabIndex = 23;
			this.labelPrint.Text = "프린트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.labelPrint, "화면상의 내용을 출력합니다");
			this.labelPrint.Visible = false;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// labelSaveFile
			// 
			this.labelSaveFile.BackColor = System.Drawing.Color.Transparent;
			this.labelSaveFile.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSaveFile.Image = ((System.Drawing.Image)(resources.GetObject("labelSaveFile.Image")));
			this.labelSaveFile.Location = new System.Drawing.Point(967, 327);
			this.labelSaveFile.Name = "labelSaveFile";
			this.labelSaveFile.Size = new System.Drawing.Size(50, 20);
			this.labelSaveFile.TabIndex = 24;
			this.labelSaveFile.Text = "엑 셀";
			this.labelSaveFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.labelSaveFile, "엑셀 또는 Html 파일로 저장을 합니다");
			// 
			// labelSave
			// 
			this.labelSave.BackColor = System.Drawing.Color.Transparent;
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(737, 14);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(70, 20);
			this.labelSave.TabIndex = 40;
			this.labelSave.Text = "저  장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.labelSave, "희망 목표를 저장합니다");
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// radioButtonDone
			// 
			this.radioButtonDone.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonDone.Cursor = System.Windows.Forms.Cursors.Hand;
			this.radioButtonDone.Location = new System.Drawing.Point(179, 17);
			this.radioButtonDone.Name = "radioButtonDone";
			this.radioButtonDone.Size = new System.Drawing.Size(47, 18);
			this.radioButtonDone.TabIndex = 42;
			this.radioButtonDone.Text = "완료";
			this.toolTip1.SetToolTip(this.radioButtonDone, "진행 일자가 초과되었거나 목표를 달성했거나 상태를 완료로 지정한 희망 목표를 나타냅니다");
			this.radioButtonDone.UseVisualStyleBackColor = false;
			this.radioButtonDone.CheckedChanged += new System.EventHandler(this.radioButtonDone_CheckedChanged);
			// 
			// labelAdd
			// 
			this.labelAdd.BackColor = System.Drawing.Color.Transparent;
			this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
			this.labelAdd.Location = new System.Drawing.Point(593, 14);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(70, 20);
			this.labelAdd.TabIndex = 43;
			this.labelAdd.Text = "등  록";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.labelAdd, "새로운 희망 목표를 등록합니다");
			this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.BackColor = System.Drawing.Color.Transparent;
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(665, 14);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(70, 20);
			this.labelDelete.TabIndex = 44;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.labelDelete, "선택된 희망 목표를 삭제합니다");
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// labelHelp
			// 
			this.labelHelp.BackColor = System.Drawing.Color.Transparent;
			this.labelHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelHelp.Image = ((System.Drawing.Image)(resources.GetObject("labelHelp.Image")));
			this.labelHelp.Location = new System.Drawing.Point(248, 15);
			this.labelHelp.Name = "labelHelp";
			this.labelHelp.Size = new System.Drawing.Size(267, 20);
			this.labelHelp.TabIndex = 46;
			this.labelHelp.Text = "집, 노후비 등 목표로 하는 자금을 관리합니다.";
			this.labelHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dw_print
			// 
			this.dw_print.DataWindowObject = "dw_opennote_print";
			this.dw_print.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_print.Icon")));
			this.dw_print.LibraryList = "C:\\Program Files\\CyraRia\\lanrerel\\yuritdw.pbl";
			this.dw_print.Location = new System.Drawing.Point(375, 298);
			this.dw_print.Name = "dw_print";
			this.dw_print.Size = new System.Drawing.Size(54, 27);
			this.dw_print.TabIndex = 25;
			this.dw_print.Text = "dataWindowControl1";
			// 
			// dw_excel
			// 
			this.dw_excel.DataWindowObject = "dw_opennote_excel";
			this.dw_excel.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_excel.Icon")));
			this.dw_excel.LibraryList = "C:\\Program Files\\CyraRia\\lanrerel\\yuritdw.pbl";
			this.dw_excel.Location = new System.Drawing.Point(265, 177);
			this.dw_excel.Name = "dw_excel";
			this.dw_excel.Size = new System.Drawing.Size(1, 1);
			this.dw_excel.TabIndex = 26;
			this.dw_excel.Text = "dataWindowControl1";
			// 
			// checkBoxGroup
			// 
			this.checkBoxGroup.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxGroup.Location = new System.Drawing.Point(894, 140);
			this.checkBoxGroup.Name = "checkBoxGroup";
			this.checkBoxGroup.Size = new System.Drawing.Size(77, 24);
			this.checkBoxGroup.TabIndex = 28;
			this.checkBoxGroup.Text = "분류 그룹";
			this.checkBoxGroup.UseVisualStyleBackColor = false;
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Location = new System.Drawing.Point(935, 220);
			this.comboBoxYear.MaxDropDownItems = 12;
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(63, 20);
			this.comboBoxYear.TabIndex = 29;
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
			this.comboBoxMonth.Location = new System.Drawing.Point(1010, 218);
			this.comboBoxMonth.MaxDropDownItems = 13;
			this.comboBoxMonth.Name = "comboBoxMonth";
			this.comboBoxMonth.Size = new System.Drawing.Size(51, 20);
			this.comboBoxMonth.TabIndex = 30;
			// 
			// textBoxFrom
			// 
			this.textBoxFrom.BackColor = System.Drawing.Color.White;
			this.textBoxFrom.Location = new System.Drawing.Point(905, 269);
			this.textBoxFrom.Name = "textBoxFrom";
			this.textBoxFrom.ReadOnly = true;
			this.textBoxFrom.Size = new System.Drawing.Size(69, 21);
			this.textBoxFrom.TabIndex = 33;
			this.textBoxFrom.Text = "0000/00/00";
			this.textBoxFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxTo
			// 
			this.textBoxTo.BackColor = System.Drawing.Color.White;
			this.textBoxTo.Location = new System.Drawing.Point(991, 269);
			this.textBoxTo.Name = "textBoxTo";
			this.textBoxTo.ReadOnly = true;
			this.textBoxTo.Size = new System.Drawing.Size(69, 21);
			this.textBoxTo.TabIndex = 34;
			this.textBoxTo.Text = "0000/00/00";
			this.textBoxTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(975, 272);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(14, 13);
			this.label2.TabIndex = 35;
			this.label2.Text = "~";
			// 
			// pictureBoxBg
			// 
			this.pictureBoxBg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.BackgroundImage")));
			this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxBg.Name = "pictureBoxBg";
			this.pictureBoxBg.Size = new System.Drawing.Size(820, 550);
			this.pictureBoxBg.TabIndex = 36;
			this.pictureBoxBg.TabStop = false;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(874, 224);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(55, 13);
			this.label3.TabIndex = 37;
			this.label3.Text = "결산기간";
			// 
			// checkBoxDetail
			// 
			this.checkBoxDetail.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxDetail.Location = new System.Drawing.Point(972, 140);
			this.checkBoxDetail.Name = "checkBoxDetail";
			this.checkBoxDetail.Size = new System.Drawing.Size(77, 24);
			this.checkBoxDetail.TabIndex = 38;
			this.checkBoxDetail.Text = "상세 내역";
			this.checkBoxDetail.UseVisualStyleBackColor = false;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(18, 19);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(55, 13);
			this.label4.TabIndex = 41;
			this.label4.Text = "상태 :";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(908, 36);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(55, 13);
			this.label7.TabIndex = 45;
			this.label7.Text = "결산기간";
			// 
			// uc_itemTree1
			// 
			this.uc_itemTree1.BackColor = System.Drawing.Color.White;
			this.uc_itemTree1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uc_itemTree1.BackgroundImage")));
			this.uc_itemTree1.Location = new System.Drawing.Point(308, 47);
			this.uc_itemTree1.Name = "uc_itemTree1";
			this.uc_itemTree1.Size = new System.Drawing.Size(277, 439);
			this.uc_itemTree1.TabIndex = 47;
			this.uc_itemTree1.Visible = false;
			this.uc_itemTree1.VisibleChanged += new System.EventHandler(this.uc_itemTree1_VisibleChanged);
			this.uc_itemTree1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.uc_itemTree1_MouseMove);
			this.uc_itemTree1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.uc_itemTree1_MouseDown);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Gainsboro;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label1.Location = new System.Drawing.Point(10, 366);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(801, 176);
			this.label1.TabIndex = 48;
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Gainsboro;
			this.label5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label5.Location = new System.Drawing.Point(26, 389);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(755, 18);
			this.label5.TabIndex = 49;
			this.label5.Text = "목적 자금 관리 : 목적 자금을 등록하시면 오른쪽의 [메인 현황판] 에서 목적 자금 달성 현황이 항상 나타납니다.";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Gainsboro;
			this.label6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label6.Location = new System.Drawing.Point(36, 422);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(743, 30);
			this.label6.TabIndex = 50;
			this.label6.Text = "1) 예를 들어 집 구입 자금이 목표일때  목적 자금으로 집 구입 자금을 등록하고 구입 자금을 모을 통장을 [통장/카드 간편 관리] 에서 등록합니다.";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Gainsboro;
			this.label8.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label8.Location = new System.Drawing.Point(35, 461);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(757, 39);
			this.label8.TabIndex = 51;
			this.label8.Text = "2) 가계부에서 해당 통장으로 입금 내역들을 작성하시면 목적 자금의 현재 달성 금액으로 해당 통장의 잔액을 연동하여 시작 금액 + 통장 잔액이 현재 달성 금액으로 설정됩니다.";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Gainsboro;
			this.label9.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label9.Location = new System.Drawing.Point(35, 509);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(761, 15);
			this.label9.TabIndex = 52;
			this.label9.Text = "3) 연동할 통장 또는 분류 항목은 둘 중 하나만 설정하시면 됩니다.";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uc_hopePurpose
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.label9);
			this.Controls.Add(this.uc_itemTree1);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelHelp);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.labelDelete);
			this.Controls.Add(this.labelAdd);
			this.Controls.Add(this.radioButtonDone);
			this.Controls.Add(this.radioButtonCancel);
			this.Controls.Add(this.radioButtonProcessing);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.labelSave);
			this.Controls.Add(this.checkBoxDetail);
			this.Controls.Add(this.comboBoxYear);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxTo);
			this.Controls.Add(this.textBoxFrom);
			this.Controls.Add(this.comboBoxMonth);
			this.Controls.Add(this.checkBoxGroup);
			this.Controls.Add(this.labelSaveFile);
			this.Controls.Add(this.labelPrint);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.dw_excel);
			this.Controls.Add(this.dw_print);
			this.Controls.Add(this.pictureBoxBg);
			this.Name = "uc_hopePurpose";
			this.Size = new System.Drawing.Size(1098, 550);
			this.Load += new System.EventHandler(this.uc_hopePurpose_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBg)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		/// <summary>
		/// ib_load is raised only while the combo boxes are set, and the data load runs after it is
		/// cleared.
		/// </summary>
		private void uc_hopePurpose_Load(object sender, System.EventArgs e) {
			this.ib_load = true;
			comboBoxYear.SelectedIndex = DateTime.Now.Year-2005;
			// Month index and month number line up because index 0 is the "all" entry, so March
			// gives index 3.
			comboBoxMonth.SelectedIndex = DateTime.Now.Month;
			this.ib_load = false;
			this.readData();

		}
		
		/// <summary>
		/// Moves the selection highlight from the old row to the new one; both row numbers are
		/// checked against 1..RowCount because either can be 0 or out of range, for example when no
		/// row had focus yet.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e) {
			if (ib_dwReset) {
				return;
			}
			if ((e.CurrentRowNumber > 0) && (e.CurrentRowNumber < (dw_list.RowCount + 1))) {
				dw_list.SelectRow(e.CurrentRowNumber, false);
			}
			if ((e.NewRowNumber > 0) && (e.NewRowNumber < (dw_list.RowCount + 1))) {
				dw_list.SelectRow(e.NewRowNumber, true);
			}
		}
		
		/// <summary>
		/// Appends an unsaved row with today's start date as yyyyMMdd and row_status "I", so
		/// labelSave_Click will INSERT it.
		/// </summary>
		private void labelAdd_Click(object sender, System.EventArgs e) {
			int li_row;
			DateTime today = DateTime.Now;
			String ls_today = today.Year.ToString() + today.Month.ToString();
			// Year and month run together give 5 characters for a one-digit month, so a zero is
			// added; for 2024-03-07 "20243" becomes "202403", and the day step then gives
			// "20240307".
			if (ls_today.Length == 5) {
				ls_today = today.Year.ToString() + "0" + today.Month.ToString();
			}
			if (today.Day < 10) {
				ls_today = ls_today + "0" + today.Day.ToString();
			} else {
				ls_today = ls_today + today.Day.ToString();
			}
			// Raised so that the SetItemString calls below don't make ItemChanged treat the new
			// row as an edit.
			this.ib_retrieve = true;
			if (dw_list.CurrentRow > 0) {
				dw_list.SelectRow(dw_list.CurrentRow, false);
			}
			// InsertRow(0) adds the row after the last one, and li_row is its 1-based number.
			li_row = dw_list.InsertRow(0);
			dw_list.SetItemString(li_row, "hpFrom", ls_today);
			dw_list.SetItemString(li_row, "row_status", "I");
			dw_list.SetRow(li_row);
			dw_list.ScrollToRow(li_row);
			dw_list.SelectRow(li_row, true);
			this.ib_retrieve = false;
		}
		
		/// <summary>
		/// Works on the current row. A row that was never saved is removed only from the grid,
		/// while a stored row is first deleted in the database by its hpNo.
		/// </summary>
		private void labelDelete_Click(object sender, System.EventArgs e) {
			string ls_sql;
			if (dw_list.RowCount == 0) {
				MessageBox.Show("삭제할 자료가 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
				return;
			}
			// Unsaved rows have no database record, so they are dropped locally and the parent
			// summary is not refreshed.
			if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I") {
				this.ib_retrieve = true;
				dw_list.DeleteRow(dw_list.CurrentRow);
				this.ib_retrieve = false;
				MessageBox.Show("삭제하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			ls_sql = "";
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed) {
				oleDbConnection1.Open();
			}
			ls_sql = " delete ";
			ls_sql = ls_sql + "		from hopePurposeTable ";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		hpNo = @hpNo";
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
			// OleDb parameters are bound by position, not by name, so this single value fills the
			// one placeholder in the statement.
			oleDbCommand1.Parameters.AddWithValue("@hpNo", dw_list.GetItemDouble(dw_list.CurrentRow, "hpNo"));
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			this.ib_retrieve = true;
			// The grid row is removed only after ExecuteNonQuery returns; if the DELETE throws,
			// the row stays on screen.
			dw_list.DeleteRow(dw_list.CurrentRow);
			this.ib_retrieve = false;
			((uc_main)(this.Parent)).setHopePurpose();
			MessageBox.Show("삭제하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		
		/// <summary>
		/// CheckedChanged fires for the button being unchecked as well as the one being checked, so
		/// each handler reloads only when its own button is now checked, and a switch loads the
		/// data once.
		/// </summary>
		private void radioButtonProcessing_CheckedChanged(object sender, System.EventArgs e) {
			if (this.radioButtonProcessing.Checked) {
				this.readData();
			}
		}
		
		private void radioButtonCancel_CheckedChanged(object sender, System.EventArgs e) {
			if (this.radioButtonCancel.Checked) {
				this.readData();
			}
		}
		
		private void radioButtonDone_CheckedChanged(object sender, System.EventArgs e) {
			if (this.radioButtonDone.Checked) {
				this.readData();
			}
		}
		
		/// <summary>
		/// Reloads the grid from hopePurposeTable for the status chosen by the radio buttons ('P',
		/// 'C' or 'D'), then looks up each row's category name, sorts by hpName, and leaves row 1
		/// as the only highlighted row.
		/// </summary>
		private void readData() {
			string ls_sql;
			int li_row;
			ls_sql = "";
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed) {
				oleDbConnection1.Open();
			}
			ls_sql = " select ";
			ls_sql = ls_sql + "		hpNo, hpName, hpMoney, hpStartMoney, hpBank, hpTree, hpFrom, hpTo, hpStatus, hpMemo ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		hopePurposeTable ";
			ls_sql = ls_sql + " where ";
			if (this.radioButtonProcessing.Checked) {
				ls_sql = ls_sql + "		hpStatus = 'P' ";
			} else if (this.radioButtonCancel.Checked) {
				ls_sql = ls_sql + "		hpStatus = 'C' ";
			} else if (this.radioButtonDone.Checked) {
				ls_sql = ls_sql + "		hpStatus = 'D' ";
			}
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			// The readers below fetch columns by position, so their indexes 0 to 9 must keep
			// matching the order of the select list.
			OleDbDataReader dataReader = oleDbCommand1.ExecuteReader();
			this.ib_retrieve = true;
			dw_list.SetRedrawOff();
			// Reset clears every row, so unsaved rows and edits are lost on each reload.
			dw_list.Reset();
			while (dataReader.Read()) {
				li_row = dw_list.InsertRow(0);
				dw_list.SetItemDouble(li_row, "hpno", dataReader.GetInt32(0));
				dw_list.SetItemString(li_row, "hpName", dataReader.GetString(1));
				dw_list.SetItemDouble(li_row, "hpMoney", dataReader.GetInt32(2));
				dw_list.SetItemDouble(li_row, "hpStartMoney", dataReader.GetInt32(3));
				dw_list.SetItemDouble(li_row, "hpBank", dataReader.GetInt32(4));
				dw_list.SetItemDouble(li_row, "hpTree", dataReader.GetInt32(5));
				dw_list.SetItemString(li_row, "hpFrom", dataReader.GetString(6));
				dw_list.SetItemString(li_row, "hpTo", dataReader.GetString(7));
				dw_list.SetItemString(li_row, "hpStatus", dataReader.GetString(8));
				dw_list.SetItemString(li_row, "hpMemo", dataReader.GetString(9));
			}
			dataReader.Close();
			oleDbCommand1.Dispose();
			double ld_notExist = 0;
			// Each row with a category ID above 0 gets a separate query for its name.
			for (int i = 1; i < dw_list.RowCount + 1; i++) {
				if (dw_list.GetItemDouble(i, "hptree") > 0) {
					ls_sql = " select ";
					ls_sql = ls_sql + "		treeName ";
					ls_sql = ls_sql + " from ";
					ls_sql = ls_sql + "		treeTable ";
					ls_sql = ls_sql + "	where ";
					ls_sql = ls_sql + "		treeid = @treeid";
					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.AddWithValue("@treeid", dw_list.GetItemDouble(i, "hptree"));
					try {
						// When no treeTable row matches, ExecuteScalar returns null and ToString
						// throws; the catch then shows a deleted-category text and sets hptree to
						// 0, so the row must be linked again before labelSave_Click accepts it,
						// unless it has a bank.
						dw_list.SetItemString(i, "hptreename", oleDbCommand1.ExecuteScalar().ToString());
					} catch (Exception) {
						dw_list.SetItemString(i, "hptreename", "삭제된 분류항목");
						dw_list.SetItemDouble(i, "hptree", ld_notExist);
					}
					oleDbCommand1.Dispose();
				}
			}
			oleDbConnection1.Close();
			if (dw_list.RowCount > 0) {
				// Sorting happens after all rows are inserted, so the row numbers used in the
				// loops above are the numbers from before sorting.
				dw_list.SetSort("hpName a");
				dw_list.Sort();
			}
			// Clears any highlight left from inserting before row 1 is selected on its own.
			for (int i = 1; i < (dw_list.RowCount + 1); i++) {
				dw_list.SelectRow(i, false);
			}
			if (dw_list.RowCount > 0) {
				dw_list.SetRow(1);
				dw_list.SelectRow(1, true);
			}
			this.ib_retrieve = false;
			dw_list.SetRedrawOn();
			dw_list.Refresh();
		}
		
		/// <summary>
		/// Prints through dw_print, which shares dw_list's rows and shows them in its own print
		/// layout.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e) {
			if (dw_list.RowCount == 0) {
				MessageBox.Show("프린트할 내용이 없습니다.\r\n\r\n[등록] 을 클릭하여 희망 목표를 입력해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			// AcceptText commits the cell being edited so the printout includes it.
			dw_list.AcceptText();
			
			dw_list.ShareData(dw_print);
			try {
				dw_print.PrintDialog();
			} catch (Exception) {
				MessageBox.Show("프린터 전원 또는 연결에 문제가 있습니다.\r\n\r\n전원 또는 연결 케이블, 프린터 상태를 확인해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
		}
		
		/// <summary>
		/// Checks every row first and writes nothing if one fails. Otherwise it sends an INSERT for
		/// each row marked "I" and an UPDATE for each other row, reloads the grid, and refreshes
		/// the parent summary.
		/// </summary>
		private void labelSave_Click(object sender, System.EventArgs e) {
			string ls_sql;
			dw_list.AcceptText();
			if (dw_list.RowCount == 0) {
				MessageBox.Show("저장할 자료가 없습니다.\r\n\r\n[등록] 버튼을 클릭하여 내용을 우선 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// Checks name, start date, end date, a linked bank or category, and a target amount
			// above 0, in that order; the first failure moves focus to that row and column and
			// ends the save.
			for (int i = 1; i < dw_list.RowCount + 1; i++) {
				if (dw_list.IsItemNull(i, "hpname")) {
					MessageBox.Show(i.ToString() + " 번째 자료에서 [희망 목표 이름] 이 입력되지 않았습니다.\r\n\r\n입력 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					dw_list.SelectRow(dw_list.CurrentRow, false);
					dw_list.SetRow(i);
					dw_list.SelectRow(i, true);
					dw_list.ScrollToRow(i);
					dw_list.Focus();
					dw_list.SetColumn("hpname");
					return;
				}
				if (dw_list.IsItemNull(i, "hpfrom")) {
					MessageBox.Show(i.ToString() + " 번째 자료에서 [시작일] 이 지정되지 않았습니다.\r\n\r\n시작일을 지정 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					dw_list.SelectRow(dw_list.CurrentRow, false);
					dw_list.SetRow(i);
					dw_list.SelectRow(i, true);
					dw_list.ScrollToRow(i);
					dw_list.Focus();
					dw_list.SetColumn("hpname");
					return;
				}
				if (dw_list.IsItemNull(i, "hpto")) {
					MessageBox.Show(i.ToString() + " 번째 자료에서 [종료일] 이 지정되지 않았습니다.\r\n\r\n종료일을 지정 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					dw_list.SelectRow(dw_list.CurrentRow, false);
					dw_list.SetRow(i);
					dw_list.SelectRow(i, true);
					dw_list.ScrollToRow(i);
					dw_list.Focus();
					dw_list.SetColumn("hpname");
					return;
				}
				// A row must link at least a bank or a category: bank 0 and category 0 is
				// rejected, while bank 3 with category 0 passes.
				if (dw_list.GetItemDouble(i, "hpbank") == 0 && dw_list.GetItemDouble(i, "hptree") == 0) {
					MessageBox.Show(i.ToString() + " 번째 자료에서 [연동 통장] 또는 [연동 분류항목] 이 지정되지 않았습니다.\r\n\r\n연동을 시킬 통장 또는 분류 항목을 지정 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					dw_list.SelectRow(dw_list.CurrentRow, false);
					dw_list.SetRow(i);
					dw_list.SelectRow(i, true);
					dw_list.ScrollToRow(i);
					dw_list.Focus();
					dw_list.SetColumn("hpbank");
					return;
				}
				if (dw_list.GetItemDouble(i, "hpmoney") <= 0) {
					MessageBox.Show(i.ToString() + " 번째 자료에서 [목표 금액] 을 0 보다 큰 금액으로 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					dw_list.SelectRow(dw_list.CurrentRow, false);
					dw_list.SetRow(i);
					dw_list.SelectRow(i, true);
					dw_list.ScrollToRow(i);
					dw_list.Focus();
					dw_list.SetColumn("hpmoney");
					return;
				}
			}
			ls_sql = "";
			double ld_notExist = 0;
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed) {
				oleDbConnection1.Open();
			}
			// Every row whose row_status is not "I" gets an UPDATE, whether it was edited or not.
			for (int i = 1; i < dw_list.RowCount + 1; i++) {
				if (dw_list.GetItemString(i, "row_status") == "I") {
					ls_sql = " insert into hopePurposeTable ";
					ls_sql = ls_sql + "		(hpName, hpMoney, hpStartMoney, hpBank, hpTree, hpFrom, hpTo, hpStatus, hpMemo) ";
					ls_sql = ls_sql + "	values ";
					ls_sql = ls_sql + "		(@hpName, @hpMoney, @hpStartMoney, @hpBank, @hpTree, @hpFrom, @hpTo, @hpStatus, @hpMemo) ";
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
					// Because OleDb binds parameters by position, the order of these Add calls
					// must match the order of the placeholders in the VALUES list.
					oleDbCommand1.Parameters.Add("@hpName", dw_list.GetItemString(i, "hpName"));
					oleDbCommand1.Parameters.Add("@hpMoney", dw_list.GetItemDouble(i, "hpMoney"));
					oleDbCommand1.Parameters.Add("@hpStartMoney", dw_list.GetItemDouble(i, "hpStartMoney"));
					// A null bank is stored as 0, the value used elsewhere for "no bank".
					if (dw_list.IsItemNull(i, "hpbank")) {
						oleDbCommand1.Parameters.Add("@hpBank", ld_notExist);
					} else {
						oleDbCommand1.Parameters.Add("@hpBank", dw_list.GetItemDouble(i, "hpBank"));
					}
					oleDbCommand1.Parameters.Add("@hpTree", dw_list.GetItemDouble(i, "hpTree"));
					oleDbCommand1.Parameters.Add("@hpFrom", dw_list.GetItemString(i, "hpFrom"));
					oleDbCommand1.Parameters.Add("@hpTo", dw_list.GetItemString(i, "hpTo"));
					oleDbCommand1.Parameters.Add("@hpStatus", dw_list.GetItemString(i, "hpStatus"));
					// A blank or whitespace-only memo is stored as a single space.
					if (dw_list.GetItemString(i, "hpmemo").Trim() == "") {
						oleDbCommand1.Parameters.Add("@hpMemo", " ");
					} else {
						oleDbCommand1.Parameters.Add("@hpMemo", dw_list.GetItemString(i, "hpMemo"));
					}
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				} else {
					ls_sql = " update ";
					ls_sql = ls_sql + "		hopePurposeTable ";
					ls_sql = ls_sql + "	set ";
					ls_sql = ls_sql + "		hpName = @hpName, ";
					ls_sql = ls_sql + "		hpMoney = @hpMoney, ";
					ls_sql = ls_sql + "		hpStartMoney = @hpStartMoney, ";
					ls_sql = ls_sql + "		hpBank = @hpBank, ";
					ls_sql = ls_sql + "		hpTree = @hpTree, ";
					ls_sql = ls_sql + "		hpFrom = @hpFrom, ";
					ls_sql = ls_sql + "		hpTo = @hpTo, ";
					ls_sql = ls_sql + "		hpStatus = @hpStatus, ";
					ls_sql = ls_sql + "		hpMemo = @hpMemo ";
					ls_sql = ls_sql + "	where ";
					ls_sql = ls_sql + "		hpno = @hpno";
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@hpName", dw_list.GetItemString(i, "hpName"));
					oleDbCommand1.Parameters.Add("@hpMoney", dw_list.GetItemDouble(i, "hpMoney"));
					oleDbCommand1.Parameters.Add("@hpStartMoney", dw_list.GetItemDouble(i, "hpStartMoney"));
					oleDbCommand1.Parameters.Add("@hpBank", dw_list.GetItemDouble(i, "hpBank"));
					oleDbCommand1.Parameters.Add("@hpTree", dw_list.GetItemDouble(i, "hpTree"));
					oleDbCommand1.Parameters.Add("@hpFrom", dw_list.GetItemString(i, "hpFrom"));
					oleDbCommand1.Parameters.Add("@hpTo", dw_list.GetItemString(i, "hpTo"));
					oleDbCommand1.Parameters.Add("@hpStatus", dw_list.GetItemString(i, "hpStatus"));
					if (dw_list.GetItemString(i, "hpmemo").Trim() == "") {
						oleDbCommand1.Parameters.Add("@hpMemo", " ");
					} else {
						oleDbCommand1.Parameters.Add("@hpMemo", dw_list.GetItemString(i, "hpMemo"));
					}
					// Added last because @hpno is the last placeholder in the statement, after the
					// SET values.
					oleDbCommand1.Parameters.Add("@hpno", dw_list.GetItemDouble(i, "hpno"));
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
			}
			oleDbConnection1.Close();
			// Reloading gives newly inserted rows their database hpNo and replaces the grid's
			// row_status values with freshly loaded rows.
			this.readData();
			((uc_main)(this.Parent)).setHopePurpose();
			MessageBox.Show("저장하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		
		/// <summary>
		/// Fills the bank drop-down lists of both dw_list and dw_print. The first entry is blank
		/// with ID 0, and visible banks (bankVisible 1) follow in bankOrder order.
		/// </summary>
		public void loadBankList() {
			DataWindowChild dwc;
			DataWindowChild dwcPrint;
			string ls_sql;
			int li_row;
			bool lb_open;
			dwc = dw_list.GetChild("hpbank");
			dwcPrint = dw_print.GetChild("hpbank");
			lb_open = false;
			// lb_open only decides whether to open the connection here; it is closed at the end
			// either way.
			if (oleDbConnection1.State == System.Data.ConnectionState.Open) {
				lb_open = true;
			}
			if (!lb_open) {
				oleDbConnection1.Open();
			}
			try {
				ls_sql = " select ";
				ls_sql = ls_sql + "		bankID, bankName, bankVisible ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		bankTable ";
				ls_sql = ls_sql + " order by ";
				ls_sql = ls_sql + "		bankOrder asc";
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
				OleDbDataReader dataReader = oleDbCommand1.ExecuteReader();
				dwc.Reset();
				dwcPrint.Reset();
				double ld_temp = 0;
				// The blank ID 0 entry lets a row show no bank; labelSave_Click accepts that only
				// when a category is set.
				li_row = dwc.InsertRow(0);
				dwc.SetItemDouble(li_row, "bankID", ld_temp);
				dwc.SetItemString(li_row, "bankName", " ");
				
				li_row = dwcPrint.InsertRow(0);
				dwcPrint.SetItemDouble(li_row, "bankID", ld_temp);
				dwcPrint.SetItemString(li_row, "bankName", " ");
				while (dataReader.Read()) {
					if (dataReader.GetInt32(2) == 1) {
						li_row = dwc.InsertRow(0);
						dwc.SetItemDouble(li_row, "bankID", dataReader.GetInt32(0));
						dwc.SetItemString(li_row, "bankName", dataReader.GetString(1));
						
						li_row = dwcPrint.InsertRow(0);
						dwcPrint.SetItemDouble(li_row, "bankID", dataReader.GetInt32(0));
						dwcPrint.SetItemString(li_row, "bankName", dataReader.GetString(1));
					}
				}
				if (dwc.RowCount > 0) {
					dwc.SetRow(1);
				}
				dataReader.Close();
				oleDbCommand1.Dispose();
			} catch (Exception e1) {
				string ls_err;
				ls_err = e1.Message;
			}
			oleDbConnection1.Close();
			// AcceptText and Refresh redraw the grid so the bank column shows names from the new
			// list.
			dw_list.AcceptText();
			dw_list.Refresh();
		}
		
		/// <summary>
		/// Marks a loaded, unchanged row ("N") as updated ("U") after a user edit; new rows stay
		/// "I" so they are still inserted.
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e) {
			if (ib_retrieve) {
				return;
			}
			if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N") {
				dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
			}
		}
		
		/// <summary>
		/// Starts a drag of the category tree panel by storing the pointer's screen position and
		/// the panel's location at that moment.
		/// </summary>
		private void uc_itemTree1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			this.ipt_mousePoint = new System.Drawing.Point(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y);
			ipt_formLocation = this.uc_itemTree1.Location;
		}
		
		private void uc_itemTree1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			int i;
			if (e.Button == System.Windows.Forms.MouseButtons.Left) {
				// New location is the start location plus how far the pointer has moved; starting
				// at (308,47), a pointer move from (500,300) to (520,310) places the panel at
				// (328,57).
				i = ipt_formLocation.X + System.Windows.Forms.Control.MousePosition.X - ipt_mousePoint.X;
				int j;
				j = ipt_formLocation.Y + System.Windows.Forms.Control.MousePosition.Y - ipt_mousePoint.Y;
				uc_itemTree1.Location = new System.Drawing.Point(i, j);
			}
		}
		
		/// <summary>
		/// Builds a category path by walking treeParent links from the given ID up to a parent of
		/// 0, putting each name in front with "⇒"; a node "Food" whose parent "Expense" has parent
		/// 0 gives "Expense⇒Food".
		/// </summary>
		private String getFullTreePath(long ai_treeID) {
			string ls_sql;
			string ls_path;
			int li_parent;
			ls_path = "";
			li_parent = Convert.ToInt32(ai_treeID);
			if (oleDbConnection2.State == System.Data.ConnectionState.Closed) {
				oleDbConnection2.Open();
			}
			ls_path = "";
			while (li_parent != 0) {
				ls_sql = " select ";
				ls_sql = ls_sql + "		treeParent, treeName ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		treeTable ";
				ls_sql = ls_sql + " where ";
				ls_sql = ls_sql + "		treeID = @treeID";
				oleDbCommand2 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
				oleDbCommand2.Parameters.AddWithValue("@treeID", li_parent);
				try {
					OleDbDataReader dataReader = oleDbCommand2.ExecuteReader();
					// A missing node ends the walk and replaces everything collected so far with a
					// deleted-item notice.
					if (!dataReader.HasRows) {
						li_parent = 0;
						dataReader.Close();
						ls_path = " [삭제된 항목] 항목 정리가 필요합니다!";
					} else {
						while (dataReader.Read()) {
							if (ls_path.Trim().Length != 0) {
								ls_path = dataReader.GetString(1) + "⇒" + ls_path;
							} else {
								ls_path = dataReader.GetString(1);
							}
							li_parent = dataReader.GetInt32(0);
						}
						dataReader.Close();
					}
				} catch (Exception e) {
					li_parent = 0;
					MessageBox.Show(e.Message);
				}
			}
			oleDbCommand2.Dispose();
			oleDbConnection2.Close();
			return ls_path;
		}
		
		/// <summary>
		/// Hiding the tree picker after the user applies a choice writes the chosen category ID and
		/// name into the current row; showing it resets the tree first.
		/// </summary>
		private void uc_itemTree1_VisibleChanged(object sender, System.EventArgs e) {
			long ll_treeID;
			string ls_temp;
			if (!uc_itemTree1.Visible) {
				if (!uc_itemTree1.getApplied()) {
					return;
				}
				ll_treeID = uc_itemTree1.getSelectedNode();
				ls_temp = getFullTreePath(ll_treeID);
				
				string ls_name = uc_itemTree1.getSelecetedNodeName();
				// Categories whose name starts with the cash deposit/withdrawal label are refused,
				// and the row keeps its old category.
				if (ls_name != null && ls_name.StartsWith("현금 입출금")) {
					MessageBox.Show("현금 입출금 항목을 지정할 수 없습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}
				this.ib_dwSave = true;
				dw_list.SetItemDouble(dw_list.CurrentRow, "hptree", ll_treeID);
				dw_list.SetItemString(dw_list.CurrentRow, "hptreename", ls_name);
				return;
			}
			uc_itemTree1.resetTree();
		}
		
		/// <summary>
		/// Entering the start or end date cell opens a calendar dialog, and entering the category
		/// name cell opens the tree picker. Focus then moves to hpmemo, so the pop-up cell is left
		/// straight away and opens again the next time it is entered.
		/// </summary>
		private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e) {
			if (ib_retrieve) {
				return;
			}
			if (((Sybase.DataWindow.ItemEventArgs)(e)).ColumnName == "hpfrom") {
				FormCalendar fc = new FormCalendar("C", ((uc_main)(this.Parent)).getNowDay());
				fc.ShowDialog();
				// The date is written only when the dialog was applied; cancelling leaves the cell
				// and row_status unchanged.
				if (fc.getApplyChecked()) {
					dw_list.SetItemString(dw_list.CurrentRow, "hpFrom", fc.getSelectedDateShortForm());
					if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N") {
						dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
					}
				}
				dw_list.Focus();
				dw_list.SetColumn("hpmemo");
			}
			if (((Sybase.DataWindow.ItemEventArgs)(e)).ColumnName == "hpto") {
				FormCalendar fc = new FormCalendar("C", ((uc_main)(this.Parent)).getNowDay());
				fc.ShowDialog();
				if (fc.getApplyChecked()) {
					dw_list.SetItemString(dw_list.CurrentRow, "hpTo", fc.getSelectedDateShortForm());
					if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N") {
						dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
					}
				}
				dw_list.Focus();
				dw_list.SetColumn("hpmemo");
			}
			if (((Sybase.DataWindow.ItemEventArgs)(e)).ColumnName == "hptreename") {
				dw_list.Focus();
				dw_list.SetColumn("hpmemo");
				uc_itemTree1.Visible = true;
				uc_itemTree1.BringToFront();
				dw_list.Focus();
				dw_list.SetColumn("hpmemo");
				// The row is marked "U" when the picker opens, before any category is chosen.
				if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N") {
					dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
				}
			}
		}
		
		/// <summary>
		/// Recording the click point means the move event that follows at the same point does not
		/// count as movement.
		/// </summary>
		private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			this.ip_nowMousePosition = e.Location;
		}
		
		/// <summary>
		/// Each time the pointer reaches a new point over the grid, an F9 keystroke is sent to
		/// whichever control has focus.
		/// </summary>
		private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (this.ip_nowMousePosition == e.Location) {
				return;
			}
			this.ip_nowMousePosition = e.Location;
			System.Windows.Forms.SendKeys.Send("{F9}");
		}
	}
}
#pragma warning restore CS0642 // Possible mistaken empty statement
