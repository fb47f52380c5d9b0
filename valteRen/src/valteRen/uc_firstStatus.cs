/*
 * Builds a spending dashboard from an Access database read through Jet OLE DB, filling DataWindow
 * lists, graphs and summary labels. Load fills the year and month pickers and the start-page
 * checkbox while ib_load is set, then readData works out the selected period, fills the current
 * list, graph and totals, and calls setHopePurpose, setMonthGoal and readPrevData in that order.
 * Nearly every query shares oleDbConnection1 and the oleDbCommand1 field: each step opens the
 * connection if it is closed, replaces the command, and closes the connection at the end. Click
 * handlers open detail forms with the period bounds in the is_ fields, so readData must have run
 * before any of them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace valteRen {
    /// <summary>
    /// Dashboard page for one pay period and the one before it. The period bounds are built by
    /// makeSettleDays as yyyyMMdd strings, and every query compares them against noteDate +
    /// noteDateDay as text. Opening a detail form depends on the parent being a
    /// valteRen.uc_easyNote, because several members cast this.Parent to it.
    /// </summary>
    public class uc_firstStatus : System.Windows.Forms.UserControl {
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelBank;
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        /// <summary>
        /// The second connection and command serve getInsureTotal and getRemainedMoney.
        /// getRemainedMoney runs inside setHopePurpose's loop while oleDbConnection1 is open, so it
        /// uses its own connection rather than oleDbConnection1.
        /// </summary>
        private System.Data.OleDb.OleDbConnection oleDbConnection2;
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
        private System.Data.OleDb.OleDbCommand oleDbCommand2;
        private System.Data.OleDb.OleDbConnection oleDbConnection3;
        private System.Data.OleDb.OleDbCommand oleDbCommand3;
        private System.Windows.Forms.RadioButton radioButtonDate1;
        private System.Windows.Forms.RadioButton radioButtonDate2;
        private System.Windows.Forms.Panel panel1;
        private Sybase.DataWindow.DataWindowControl dw_card;
        private System.Windows.Forms.ComboBox comboBoxYear;
        private System.Windows.Forms.ComboBox comboBoxMonth;
        /// <summary>
        /// Starts true so that events raised while Load builds the pickers are ignored. The
        /// previous-period combo handlers and the start-menu checkbox handler return at once while
        /// it is set. readData also sets it for a moment while it moves the previous-period combos.
        /// </summary>
        private bool ib_load = true;
        /// <summary>
        /// Inclusive yyyyMMdd bounds of the selected period, written by makeSettleDays with type 0.
        /// They stay empty until the first readData, and every detail form opened from a label
        /// receives them.
        /// </summary>
        private string is_thisMonthFrom = "";
        private string is_thisMonthTo = "";
        /// <summary>
        /// Inclusive yyyyMMdd bounds of the comparison period, written by makeSettleDays with a
        /// negative type and read by readPrevData and dw_prevMonthList_Click.
        /// </summary>
        private string is_prevMonthFrom = "";
        private string is_prevMonthTo = "";
        private bool ib_cardCheck;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label labelWriteNote;
        private Sybase.DataWindow.DataWindowControl dw_thisMonth;
        private Sybase.DataWindow.DataWindowControl dw_thisMonthList;
        private System.Windows.Forms.Label labelThisMonthDays;
        private System.Windows.Forms.Label labelSaveMemo;
        private System.Windows.Forms.TextBox textBoxMemo;
        private Sybase.DataWindow.DataWindowControl dw_hopePurpose;
        private System.Windows.Forms.ComboBox comboBoxPrevYear;
        private Sybase.DataWindow.DataWindowControl dw_prevMonthList;
        private System.Windows.Forms.ComboBox comboBoxPrevMonth;
        private System.Windows.Forms.Label labelPrevMonthDays;
        private Sybase.DataWindow.DataWindowControl dw_prevMonth;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button buttonSetHopePurpose;
        private System.Windows.Forms.Label labelOutput;
        private System.Windows.Forms.Label labelFund;
        private System.Windows.Forms.Label labelInsure;
        private System.Windows.Forms.Label labelSave;
        private System.Windows.Forms.Label labelFixed;
        private System.Windows.Forms.Label labelFixedPercent;
        private System.Windows.Forms.Label labelIncome;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelGoToHopePurpose;
        private System.Windows.Forms.Label labelGoToOpenNote;
        private System.Windows.Forms.Label labelIncomeTitle;
        private System.Windows.Forms.Label labelOutputTitle;
        private System.Windows.Forms.Label labelFixedTitle;
        private System.Windows.Forms.Label labelSaveTitle;
        private System.Windows.Forms.Label labelInsureTitle;
        private System.Windows.Forms.Label labelFundTitle;
        private System.Windows.Forms.CheckBox checkBoxSetStartMenu;
        private System.ComponentModel.Container components = null;
        public uc_firstStatus() {
            InitializeComponent();

            String ls_path;

            ls_path = Application.StartupPath;

            // Every database path is built from the executable's folder. The first two connections
            // open the same data file and the third opens a different one.
            this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_path + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
            this.oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_path + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
            this.oleDbConnection3.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_path + "\\lanrerelLoan.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD; Jet OLEDB:Global Bulk Transactions=1";

            // Library and object are set here at run time, replacing the designer values. The two
            // graph controls get a different DataWindow object from the one the designer assigns.
            dw_thisMonth.LibraryList = ls_path + "\\yuritdw.pbl";
            dw_thisMonth.DataWindowObject = "dw_property_all_graph_when_begin"; // 영어, 그래프, 시작할 때
            dw_prevMonth.LibraryList = ls_path + "\\yuritdw.pbl";
            dw_prevMonth.DataWindowObject = "dw_property_all_graph_when_begin";

            dw_thisMonthList.LibraryList = ls_path + "\\yuritdw.pbl";
            dw_thisMonthList.DataWindowObject = "dw_start_status_tree_list";
            dw_prevMonthList.LibraryList = ls_path + "\\yuritdw.pbl";
            dw_prevMonthList.DataWindowObject = "dw_start_status_tree_list2";

            dw_hopePurpose.LibraryList = ls_path + "\\yuritdw.pbl";
            dw_hopePurpose.DataWindowObject = "dw_hope_purpose_status";

            dw_thisMonth.SetRedrawOn();
            dw_prevMonth.SetRedrawOn();
            dw_thisMonthList.SetRedrawOn();
            dw_prevMonthList.SetRedrawOn();
            dw_hopePurpose.SetRedrawOn();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }




        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_firstStatus));
            this.dw_thisMonth = new Sybase.DataWindow.DataWindowControl();
            this.labelIncomeTitle = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelBank = new System.Windows.Forms.Label();
            this.dw_thisMonthList = new Sybase.DataWindow.DataWindowControl();
            this.labelThisMonthDays = new System.Windows.Forms.Label();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
            this.oleDbConnection3 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand3 = new System.Data.OleDb.OleDbCommand();
            this.dw_card = new Sybase.DataWindow.DataWindowControl();
            this.radioButtonDate1 = new System.Windows.Forms.RadioButton();
            this.radioButtonDate2 = new System.Windows.Forms.RadioButton();
            this.comboBoxYear = new System.Windows.Forms.ComboBox();
            this.comboBoxMonth = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelWriteNote = new System.Windows.Forms.Label();
            this.labelSaveMemo = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelGoToOpenNote = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelInsureTitle = new System.Windows.Forms.Label();
            this.labelFixedTitle = new System.Windows.Forms.Label();
            this.labelOutput = new System.Windows.Forms.Label();
            this.labelFund = new System.Windows.Forms.Label();
            this.labelInsure = new System.Windows.Forms.Label();
            this.labelSave = new System.Windows.Forms.Label();
            this.labelFixed = new System.Windows.Forms.Label();
            this.labelFixedPercent = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelIncome = new System.Windows.Forms.Label();
            this.labelFundTitle = new System.Windows.Forms.Label();
            this.labelSaveTitle = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.labelOutputTitle = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.textBoxMemo = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.labelGoToHopePurpose = new System.Windows.Forms.Label();
            this.buttonSetHopePurpose = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.dw_hopePurpose = new Sybase.DataWindow.DataWindowControl();
            this.panel7 = new System.Windows.Forms.Panel();
            this.comboBoxPrevYear = new System.Windows.Forms.ComboBox();
            this.dw_prevMonthList = new Sybase.DataWindow.DataWindowControl();
            this.comboBoxPrevMonth = new System.Windows.Forms.ComboBox();
            this.labelPrevMonthDays = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.dw_prevMonth = new Sybase.DataWindow.DataWindowControl();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.checkBoxSetStartMenu = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // dw_thisMonth
            // 
            this.dw_thisMonth.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_thisMonth.DataWindowObject = "dw_property_all_graph";
            this.dw_thisMonth.LibraryList = @"C:\Project\2. Code\Lanrerel\bin\Debug\yuritdw.pbl";
            this.dw_thisMonth.Location = new System.Drawing.Point(-83, -37);
            this.dw_thisMonth.Name = "dw_thisMonth";
            this.dw_thisMonth.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.None;
            this.dw_thisMonth.Size = new System.Drawing.Size(488, 297);
            this.dw_thisMonth.TabIndex = 56;
            this.dw_thisMonth.Text = "dataWindowControl1";
            this.dw_thisMonth.Click += new System.EventHandler(this.dw_list_Click);
            // 
            // labelIncomeTitle
            // 
            this.labelIncomeTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelIncomeTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelIncomeTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.labelIncomeTitle.Location = new System.Drawing.Point(16, 40);
            this.labelIncomeTitle.Name = "labelIncomeTitle";
            this.labelIncomeTitle.Size = new System.Drawing.Size(63, 14);
            this.labelIncomeTitle.TabIndex = 58;
            this.labelIncomeTitle.Text = "수입 ";
            this.labelIncomeTitle.Click += new System.EventHandler(this.label2_Click);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.label4.Location = new System.Drawing.Point(140, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 14);
            this.label4.TabIndex = 60;
            this.label4.Text = "지출 현황 :";
            // 
            // labelBank
            // 
            this.labelBank.BackColor = System.Drawing.Color.White;
            this.labelBank.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.labelBank.Location = new System.Drawing.Point(693, 623);
            this.labelBank.Name = "labelBank";
            this.labelBank.Size = new System.Drawing.Size(113, 14);
            this.labelBank.TabIndex = 65;
            this.labelBank.Text = "0,000,000,000 원";
            this.labelBank.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.labelBank.Click += new System.EventHandler(label9_Click);
            // 
            // dw_thisMonthList
            // 
            this.dw_thisMonthList.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_thisMonthList.DataWindowObject = "dw_start_status_tree_list";
            this.dw_thisMonthList.LibraryList = @"E:\Project\유리트 가계부\Lanrerel\bin\Debug\yuritdw.pbl";
            this.dw_thisMonthList.Location = new System.Drawing.Point(356, 33);
            this.dw_thisMonthList.Name = "dw_thisMonthList";
            this.dw_thisMonthList.Size = new System.Drawing.Size(273, 259);
            this.dw_thisMonthList.TabIndex = 66;
            this.dw_thisMonthList.Text = "dataWindowControl1";
            this.dw_thisMonthList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_thisMonthList_MouseUp);
            this.dw_thisMonthList.Click += new System.EventHandler(this.dw_thisMonthList_Click);
            // 
            // labelThisMonthDays
            // 
            this.labelThisMonthDays.BackColor = System.Drawing.Color.Transparent;
            this.labelThisMonthDays.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.labelThisMonthDays.Location = new System.Drawing.Point(206, 12);
            this.labelThisMonthDays.Name = "labelThisMonthDays";
            this.labelThisMonthDays.Size = new System.Drawing.Size(164, 14);
            this.labelThisMonthDays.TabIndex = 76;
            this.labelThisMonthDays.Text = "(0000/00/00 ~ 0000/00/00)";
            // 
            // dw_card
            // 
            this.dw_card.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_card.DataWindowObject = "dw_firststatus_list";
            this.dw_card.LibraryList = @"C:\Project\2. Code\Lanrerel\bin\Debug\yuritdw.pbl";
            this.dw_card.Location = new System.Drawing.Point(919, 10);
            this.dw_card.Name = "dw_card";
            this.dw_card.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.VisibleVertical;
            this.dw_card.Size = new System.Drawing.Size(299, 206);
            this.dw_card.TabIndex = 81;
            this.dw_card.Text = "dataWindowControl1";
            // 
            // radioButtonDate1
            // 
            this.radioButtonDate1.Location = new System.Drawing.Point(1, 0);
            this.radioButtonDate1.Name = "radioButtonDate1";
            this.radioButtonDate1.Size = new System.Drawing.Size(101, 24);
            this.radioButtonDate1.TabIndex = 82;
            this.radioButtonDate1.Text = "내역일자 기준";
            this.radioButtonDate1.CheckedChanged += new System.EventHandler(this.radioButtonDate1_CheckedChanged);
            // 
            // radioButtonDate2
            // 
            this.radioButtonDate2.Checked = true;
            this.radioButtonDate2.Location = new System.Drawing.Point(100, 0);
            this.radioButtonDate2.Name = "radioButtonDate2";
            this.radioButtonDate2.TabIndex = 83;
            this.radioButtonDate2.TabStop = true;
            this.radioButtonDate2.Text = "결제일자 기준";
            // 
            // comboBoxYear
            // 
            this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYear.Location = new System.Drawing.Point(12, 7);
            this.comboBoxYear.MaxDropDownItems = 12;
            this.comboBoxYear.Name = "comboBoxYear";
            this.comboBoxYear.Size = new System.Drawing.Size(66, 20);
            this.comboBoxYear.TabIndex = 86;
            this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
            // 
            // comboBoxMonth
            // 
            this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMonth.Items.AddRange(new object[] {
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
            this.comboBoxMonth.Location = new System.Drawing.Point(79, 7);
            this.comboBoxMonth.MaxDropDownItems = 12;
            this.comboBoxMonth.Name = "comboBoxMonth";
            this.comboBoxMonth.Size = new System.Drawing.Size(55, 20);
            this.comboBoxMonth.TabIndex = 87;
            this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButtonDate2);
            this.panel1.Controls.Add(this.radioButtonDate1);
            this.panel1.Location = new System.Drawing.Point(867, 158);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(211, 28);
            this.panel1.TabIndex = 88;
            this.panel1.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dw_thisMonth);
            this.panel2.Location = new System.Drawing.Point(10, 39);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(342, 252);
            this.panel2.TabIndex = 89;
            // 
            // labelWriteNote
            // 
            this.labelWriteNote.BackColor = System.Drawing.Color.Transparent;
            this.labelWriteNote.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelWriteNote.ForeColor = System.Drawing.Color.White;
            this.labelWriteNote.Image = ((System.Drawing.Image)(resources.GetObject("labelWriteNote.Image")));
            this.labelWriteNote.Location = new System.Drawing.Point(637, 0);
            this.labelWriteNote.Name = "labelWriteNote";
            this.labelWriteNote.Size = new System.Drawing.Size(195, 74);
            this.labelWriteNote.TabIndex = 90;
            this.labelWriteNote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelWriteNote.Click += new System.EventHandler(this.labelWriteNote_Click);
            // 
            // labelSaveMemo
            // 
            this.labelSaveMemo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSaveMemo.Image = ((System.Drawing.Image)(resources.GetObject("labelSaveMemo.Image")));
            this.labelSaveMemo.Location = new System.Drawing.Point(140, 6);
            this.labelSaveMemo.Name = "labelSaveMemo";
            this.labelSaveMemo.Size = new System.Drawing.Size(50, 20);
            this.labelSaveMemo.TabIndex = 91;
            this.labelSaveMemo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSaveMemo.Click += new System.EventHandler(this.labelSaveMemo_Click);
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
            this.panel3.Controls.Add(this.labelGoToOpenNote);
            this.panel3.Controls.Add(this.comboBoxYear);
            this.panel3.Controls.Add(this.dw_thisMonthList);
            this.panel3.Controls.Add(this.comboBoxMonth);
            this.panel3.Controls.Add(this.labelThisMonthDays);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(634, 297);
            this.panel3.TabIndex = 92;
            // 
            // labelGoToOpenNote
            // 
            this.labelGoToOpenNote.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelGoToOpenNote.Image = ((System.Drawing.Image)(resources.GetObject("labelGoToOpenNote.Image")));
            this.labelGoToOpenNote.Location = new System.Drawing.Point(423, 5);
            this.labelGoToOpenNote.Name = "labelGoToOpenNote";
            this.labelGoToOpenNote.Size = new System.Drawing.Size(206, 22);
            this.labelGoToOpenNote.TabIndex = 91;
            this.labelGoToOpenNote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelGoToOpenNote.Click += new System.EventHandler(this.labelGoToOpenNote_Click);
            // 
            // label1
            // 
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.Location = new System.Drawing.Point(452, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(177, 23);
            this.label1.TabIndex = 90;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel4
            // 
            this.panel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel4.BackgroundImage")));
            this.panel4.Controls.Add(this.labelInsureTitle);
            this.panel4.Controls.Add(this.labelFixedTitle);
            this.panel4.Controls.Add(this.labelOutput);
            this.panel4.Controls.Add(this.labelFund);
            this.panel4.Controls.Add(this.labelInsure);
            this.panel4.Controls.Add(this.labelSave);
            this.panel4.Controls.Add(this.labelFixed);
            this.panel4.Controls.Add(this.labelFixedPercent);
            this.panel4.Controls.Add(this.label21);
            this.panel4.Controls.Add(this.label19);
            this.panel4.Controls.Add(this.label18);
            this.panel4.Controls.Add(this.label17);
            this.panel4.Controls.Add(this.label16);
            this.panel4.Controls.Add(this.label8);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.labelIncome);
            this.panel4.Controls.Add(this.labelFundTitle);
            this.panel4.Controls.Add(this.labelSaveTitle);
            this.panel4.Controls.Add(this.label9);
            this.panel4.Controls.Add(this.labelOutputTitle);
            this.panel4.Controls.Add(this.labelIncomeTitle);
            this.panel4.Controls.Add(this.label7);
            this.panel4.Location = new System.Drawing.Point(637, 107);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(195, 190);
            this.panel4.TabIndex = 93;
            this.panel4.Paint += new System.Windows.Forms.PaintEventHandler(this.panel4_Paint);
            // 
            // labelInsureTitle
            // 
            this.labelInsureTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelInsureTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelInsureTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.labelInsureTitle.Location = new System.Drawing.Point(16, 143);
            this.labelInsureTitle.Name = "labelInsureTitle";
            this.labelInsureTitle.Size = new System.Drawing.Size(80, 14);
            this.labelInsureTitle.TabIndex = 93;
            this.labelInsureTitle.Text = "보험 (보장형)";
            this.labelInsureTitle.Click += new System.EventHandler(this.labelInsureTitle_Click);
            // 
            // labelFixedTitle
            // 
            this.labelFixedTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelFixedTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelFixedTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.labelFixedTitle.Location = new System.Drawing.Point(16, 82);
            this.labelFixedTitle.Name = "labelFixedTitle";
            this.labelFixedTitle.Size = new System.Drawing.Size(67, 14);
            this.labelFixedTitle.TabIndex = 60;
            this.labelFixedTitle.Text = "고정지출 ";
            this.labelFixedTitle.Click += new System.EventHandler(this.labelFixedTitle_Click);
            // 
            // labelOutput
            // 
            this.labelOutput.BackColor = System.Drawing.Color.Transparent;
            this.labelOutput.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelOutput.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.labelOutput.Location = new System.Drawing.Point(71, 61);
            this.labelOutput.Name = "labelOutput";
            this.labelOutput.Size = new System.Drawing.Size(88, 14);
            this.labelOutput.TabIndex = 108;
            this.labelOutput.Text = "0,000,000,000";
            this.labelOutput.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.labelOutput.Click += new System.EventHandler(this.labelOutput_Click);
            // 
            // labelFund
            // 
            this.labelFund.BackColor = System.Drawing.Color.Transparent;
            this.labelFund.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelFund.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.labelFund.Location = new System.Drawing.Point(71, 164);
            this.labelFund.Name = "labelFund";
            this.labelFund.Size = new System.Drawing.Size(88, 14);
            this.labelFund.TabIndex = 107;
            this.labelFund.Text = "0,000,000,000";
            this.labelFund.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.labelFund.Click += new System.EventHandler(this.labelFund_Click);
            // 
            // labelInsure
            // 
            this.labelInsure.BackColor = System.Drawing.Color.Transparent;
            this.labelInsure.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelInsure.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.labelInsure.Location = new System.Drawing.Point(71, 143);
            this.labelInsure.Name = "labelInsure";
            this.labelInsure.Size = new System.Drawing.Size(88, 14);
            this.labelInsure.TabIndex = 106;
            this.labelInsure.Text = "0,000,000,000";
            this.labelInsure.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.labelInsure.Click += new System.EventHandler(this.labelInsure_Click);
            // 
            // labelSave
            // 
            this.labelSave.BackColor = System.Drawing.Color.Transparent;
            this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSave.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.labelSave.Location = new System.Drawing.Point(71, 123);
            this.labelSave.Name = "labelSave";
            this.labelSave.Size = new System.Drawing.Size(88, 14);
            this.labelSave.TabIndex = 105;
            this.labelSave.Text = "0,000,000,000";
            this.labelSave.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
            // 
            // labelFixed
            // 
            this.labelFixed.BackColor = System.Drawing.Color.Transparent;
            this.labelFixed.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelFixed.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.labelFixed.Location = new System.Drawing.Point(78, 82);
            this.labelFixed.Name = "labelFixed";
            this.labelFixed.Size = new System.Drawing.Size(81, 14);
            this.labelFixed.TabIndex = 104;
            this.labelFixed.Text = "0,000,000,000";
            this.labelFixed.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.labelFixed.Click += new System.EventHandler(this.labelFixed_Click);
            // 
            // labelFixedPercent
            // 
            this.labelFixedPercent.BackColor = System.Drawing.Color.Transparent;
            this.labelFixedPercent.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.labelFixedPercent.Location = new System.Drawing.Point(116, 103);
            this.labelFixedPercent.Name = "labelFixedPercent";
            this.labelFixedPercent.Size = new System.Drawing.Size(43, 14);
            this.labelFixedPercent.TabIndex = 103;
            this.labelFixedPercent.Text = "100.00";
            this.labelFixedPercent.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.label21.Location = new System.Drawing.Point(160, 144);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(16, 14);
            this.label21.TabIndex = 102;
            this.label21.Text = "원";
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.label19.Location = new System.Drawing.Point(160, 124);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(16, 14);
            this.label19.TabIndex = 101;
            this.label19.Text = "원";
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.label18.Location = new System.Drawing.Point(160, 82);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(16, 14);
            this.label18.TabIndex = 100;
            this.label18.Text = "원)";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.label17.Location = new System.Drawing.Point(160, 103);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(16, 14);
            this.label17.TabIndex = 99;
            this.label17.Text = "%";
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.label16.Location = new System.Drawing.Point(160, 164);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(16, 14);
            this.label16.TabIndex = 98;
            this.label16.Text = "원";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.label8.Location = new System.Drawing.Point(160, 61);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(16, 14);
            this.label8.TabIndex = 97;
            this.label8.Text = "원";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.label2.Location = new System.Drawing.Point(160, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 14);
            this.label2.TabIndex = 96;
            this.label2.Text = "원";
            // 
            // labelIncome
            // 
            this.labelIncome.BackColor = System.Drawing.Color.Transparent;
            this.labelIncome.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelIncome.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.labelIncome.Location = new System.Drawing.Point(71, 40);
            this.labelIncome.Name = "labelIncome";
            this.labelIncome.Size = new System.Drawing.Size(88, 14);
            this.labelIncome.TabIndex = 95;
            this.labelIncome.Text = "0,000,000,000";
            this.labelIncome.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.labelIncome.Click += new System.EventHandler(this.labelIncome_Click);
            // 
            // labelFundTitle
            // 
            this.labelFundTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelFundTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelFundTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.labelFundTitle.Location = new System.Drawing.Point(16, 164);
            this.labelFundTitle.Name = "labelFundTitle";
            this.labelFundTitle.Size = new System.Drawing.Size(63, 14);
            this.labelFundTitle.TabIndex = 94;
            this.labelFundTitle.Text = "투자 ";
            this.labelFundTitle.Click += new System.EventHandler(this.labelFundTitle_Click);
            // 
            // labelSaveTitle
            // 
            this.labelSaveTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelSaveTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSaveTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.labelSaveTitle.Location = new System.Drawing.Point(16, 123);
            this.labelSaveTitle.Name = "labelSaveTitle";
            this.labelSaveTitle.Size = new System.Drawing.Size(63, 14);
            this.labelSaveTitle.TabIndex = 92;
            this.labelSaveTitle.Text = "저축";
            this.labelSaveTitle.Click += new System.EventHandler(this.labelSaveTitle_Click);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label9.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.label9.Location = new System.Drawing.Point(16, 103);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(115, 14);
            this.label9.TabIndex = 91;
            this.label9.Text = "지출중 고정지출 ";
            // 
            // labelOutputTitle
            // 
            this.labelOutputTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelOutputTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelOutputTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.labelOutputTitle.Location = new System.Drawing.Point(16, 61);
            this.labelOutputTitle.Name = "labelOutputTitle";
            this.labelOutputTitle.Size = new System.Drawing.Size(63, 14);
            this.labelOutputTitle.TabIndex = 59;
            this.labelOutputTitle.Text = "지출 ";
            this.labelOutputTitle.Click += new System.EventHandler(this.labelOutputTitle_Click);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.label7.Location = new System.Drawing.Point(17, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(126, 14);
            this.label7.TabIndex = 90;
            this.label7.Text = "결산 현황";
            // 
            // panel5
            // 
            this.panel5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel5.BackgroundImage")));
            this.panel5.Controls.Add(this.textBoxMemo);
            this.panel5.Controls.Add(this.labelSaveMemo);
            this.panel5.Controls.Add(this.label20);
            this.panel5.Location = new System.Drawing.Point(637, 300);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(195, 92);
            this.panel5.TabIndex = 95;
            // 
            // textBoxMemo
            // 
            this.textBoxMemo.Location = new System.Drawing.Point(8, 37);
            this.textBoxMemo.MaxLength = 40;
            this.textBoxMemo.Multiline = true;
            this.textBoxMemo.Name = "textBoxMemo";
            this.textBoxMemo.Size = new System.Drawing.Size(179, 48);
            this.textBoxMemo.TabIndex = 92;
            this.textBoxMemo.Text = "";
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.label20.Location = new System.Drawing.Point(17, 11);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(182, 14);
            this.label20.TabIndex = 90;
            this.label20.Text = "이번달 목표";
            // 
            // panel6
            // 
            this.panel6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel6.BackgroundImage")));
            this.panel6.Controls.Add(this.labelGoToHopePurpose);
            this.panel6.Controls.Add(this.buttonSetHopePurpose);
            this.panel6.Controls.Add(this.label14);
            this.panel6.Controls.Add(this.dw_hopePurpose);
            this.panel6.Location = new System.Drawing.Point(637, 395);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(195, 156);
            this.panel6.TabIndex = 96;
            // 
            // labelGoToHopePurpose
            // 
            this.labelGoToHopePurpose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelGoToHopePurpose.Image = ((System.Drawing.Image)(resources.GetObject("labelGoToHopePurpose.Image")));
            this.labelGoToHopePurpose.Location = new System.Drawing.Point(141, 6);
            this.labelGoToHopePurpose.Name = "labelGoToHopePurpose";
            this.labelGoToHopePurpose.Size = new System.Drawing.Size(50, 20);
            this.labelGoToHopePurpose.TabIndex = 93;
            this.labelGoToHopePurpose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelGoToHopePurpose.Click += new System.EventHandler(this.labelGoToHopePurpose_Click);
            // 
            // buttonSetHopePurpose
            // 
            this.buttonSetHopePurpose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonSetHopePurpose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonSetHopePurpose.Location = new System.Drawing.Point(5000, 5000);
            this.buttonSetHopePurpose.Name = "buttonSetHopePurpose";
            this.buttonSetHopePurpose.Size = new System.Drawing.Size(148, 29);
            this.buttonSetHopePurpose.TabIndex = 91;
            this.buttonSetHopePurpose.Text = "목적 자금 등록하러 가기";
            this.buttonSetHopePurpose.Click += new System.EventHandler(this.buttonSetHopePurpose_Click);
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.label14.Location = new System.Drawing.Point(17, 11);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(182, 14);
            this.label14.TabIndex = 90;
            this.label14.Text = "목적 자금";
            // 
            // dw_hopePurpose
            // 
            this.dw_hopePurpose.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_hopePurpose.DataWindowObject = "dw_hope_purpose_status";
            this.dw_hopePurpose.LibraryList = @"E:\Project\유리트 가계부\Lanrerel\bin\Debug\yuritdw.pbl";
            this.dw_hopePurpose.Location = new System.Drawing.Point(5, 33);
            this.dw_hopePurpose.Name = "dw_hopePurpose";
            this.dw_hopePurpose.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.VisibleVertical;
            this.dw_hopePurpose.Size = new System.Drawing.Size(185, 118);
            this.dw_hopePurpose.TabIndex = 90;
            this.dw_hopePurpose.Text = "dataWindowControl1";
            // 
            // panel7
            // 
            this.panel7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel7.BackgroundImage")));
            this.panel7.Controls.Add(this.label1);
            this.panel7.Controls.Add(this.comboBoxPrevYear);
            this.panel7.Controls.Add(this.dw_prevMonthList);
            this.panel7.Controls.Add(this.comboBoxPrevMonth);
            this.panel7.Controls.Add(this.labelPrevMonthDays);
            this.panel7.Controls.Add(this.panel8);
            this.panel7.Controls.Add(this.label13);
            this.panel7.Controls.Add(this.label15);
            this.panel7.Location = new System.Drawing.Point(0, 300);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(634, 251);
            this.panel7.TabIndex = 93;
            // 
            // comboBoxPrevYear
            // 
            this.comboBoxPrevYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPrevYear.Location = new System.Drawing.Point(77, 7);
            this.comboBoxPrevYear.MaxDropDownItems = 12;
            this.comboBoxPrevYear.Name = "comboBoxPrevYear";
            this.comboBoxPrevYear.Size = new System.Drawing.Size(66, 20);
            this.comboBoxPrevYear.TabIndex = 86;
            this.comboBoxPrevYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxPrevYear_SelectedIndexChanged);
            // 
            // dw_prevMonthList
            // 
            this.dw_prevMonthList.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_prevMonthList.DataWindowObject = "dw_start_status_tree_list";
            this.dw_prevMonthList.LibraryList = @"E:\Project\유리트 가계부\Lanrerel\bin\Debug\yuritdw.pbl";
            this.dw_prevMonthList.Location = new System.Drawing.Point(356, 33);
            this.dw_prevMonthList.Name = "dw_prevMonthList";
            this.dw_prevMonthList.Size = new System.Drawing.Size(273, 213);
            this.dw_prevMonthList.TabIndex = 66;
            this.dw_prevMonthList.Text = "dataWindowControl1";
            this.dw_prevMonthList.Click += new System.EventHandler(this.dw_prevMonthList_Click);
            // 
            // comboBoxPrevMonth
            // 
            this.comboBoxPrevMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPrevMonth.Items.AddRange(new object[] {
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
            this.comboBoxPrevMonth.Location = new System.Drawing.Point(144, 7);
            this.comboBoxPrevMonth.MaxDropDownItems = 12;
            this.comboBoxPrevMonth.Name = "comboBoxPrevMonth";
            this.comboBoxPrevMonth.Size = new System.Drawing.Size(55, 20);
            this.comboBoxPrevMonth.TabIndex = 87;
            this.comboBoxPrevMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxPrevMonth_SelectedIndexChanged);
            // 
            // labelPrevMonthDays
            // 
            this.labelPrevMonthDays.BackColor = System.Drawing.Color.Transparent;
            this.labelPrevMonthDays.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.labelPrevMonthDays.Location = new System.Drawing.Point(272, 11);
            this.labelPrevMonthDays.Name = "labelPrevMonthDays";
            this.labelPrevMonthDays.Size = new System.Drawing.Size(167, 14);
            this.labelPrevMonthDays.TabIndex = 76;
            this.labelPrevMonthDays.Text = "(0000/00/00 ~ 0000/00/00)";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.dw_prevMonth);
            this.panel8.Location = new System.Drawing.Point(8, 33);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(344, 213);
            this.panel8.TabIndex = 89;
            // 
            // dw_prevMonth
            // 
            this.dw_prevMonth.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_prevMonth.DataWindowObject = "dw_property_all_graph";
            this.dw_prevMonth.LibraryList = @"C:\Project\2. Code\Lanrerel\bin\Debug\yuritdw.pbl";
            this.dw_prevMonth.Location = new System.Drawing.Point(-85, -34);
            this.dw_prevMonth.Name = "dw_prevMonth";
            this.dw_prevMonth.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.None;
            this.dw_prevMonth.Size = new System.Drawing.Size(482, 258);
            this.dw_prevMonth.TabIndex = 56;
            this.dw_prevMonth.Text = "dataWindowControl1";
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.label13.Location = new System.Drawing.Point(11, 11);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(73, 14);
            this.label13.TabIndex = 77;
            this.label13.Text = "비교자료 :";
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.label15.Location = new System.Drawing.Point(204, 11);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(75, 14);
            this.label15.TabIndex = 60;
            this.label15.Text = "지출 현황 :";
            // 
            // checkBoxSetStartMenu
            // 
            this.checkBoxSetStartMenu.Location = new System.Drawing.Point(638, 82);
            this.checkBoxSetStartMenu.Name = "checkBoxSetStartMenu";
            this.checkBoxSetStartMenu.Size = new System.Drawing.Size(190, 20);
            this.checkBoxSetStartMenu.TabIndex = 97;
            this.checkBoxSetStartMenu.Text = "유리트 시작 화면으로 설정";
            this.checkBoxSetStartMenu.CheckedChanged += new System.EventHandler(this.checkBoxSetStartMenu_CheckedChanged);
            // 
            // uc_firstStatus
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.checkBoxSetStartMenu);
            this.Controls.Add(this.labelWriteNote);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dw_card);
            this.Controls.Add(this.labelBank);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel7);
            this.Name = "uc_firstStatus";
            this.Size = new System.Drawing.Size(834, 555);
            this.Load += new System.EventHandler(this.uc_propertyAll_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void dw_list_Click(object sender, System.EventArgs e) {
        }

        private void label9_Click(object sender, System.EventArgs e) {
        }

        private void label2_Click(object sender, System.EventArgs e) {
            // Wired to labelIncomeTitle. It opens the same detail form, with the same arguments,
            // as labelIncome_Click for the current period.
            mideNix.FormMiniNote fordail = new mideNix.FormMiniNote("C", 1, is_thisMonthFrom, is_thisMonthTo);
            fordail.Show();
        }

        private void pictureBoxBg_Click(object sender, System.EventArgs e) {
        }

        private void uc_propertyAll_Load(object sender, System.EventArgs e) {
            // 콤보박스 생성
            ib_load = true;
            int i;
            // Adds 96 entries, 2005 through 2100, so a year's index is year minus 2005. The
            // current year must fall in that range or setting SelectedIndex throws.
            for (i = 2005; i < 2101; i++) {
                this.comboBoxYear.Items.Add(i.ToString() + " 년");
            }
            // Setting the year fires comboBoxYear_SelectedIndexChanged, and readData returns
            // because no month is selected yet. Setting the month fires readData again, and it
            // returns because comboBoxPrevYear has no items yet. So the real first read is the
            // explicit call at the end.
            this.comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2005;
            this.comboBoxMonth.SelectedIndex = System.DateTime.Now.Month - 1;
            for (i = 2005; i < 2101; i++) {
                this.comboBoxPrevYear.Items.Add(i.ToString() + " 년");
            }

            // 전월 잡기
            int li_prevMonth, li_nowYear;
            System.DateTime ld_temp;
            ld_temp = System.DateTime.Now;
            // The month before January rolls back to December of the previous year. For a January
            // run in 2024 this gives 2023 and 12, and so indexes 18 and 11.
            li_prevMonth = ld_temp.Month - 1;
            li_nowYear = System.DateTime.Now.Year;
            if (li_prevMonth == 0) {
                li_nowYear--;
                li_prevMonth = 12;
            }
            // ib_load is still true here, so the previous-period combo handlers return without
            // reading data.
            this.comboBoxPrevYear.SelectedIndex = li_nowYear - 2005;
            this.comboBoxPrevMonth.SelectedIndex = li_prevMonth - 1;

            // 시작 화면 설정 가져오기
            if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed) {
                this.oleDbConnection1.Open();
            }
            string ls_sql = "";
            
            ls_sql = " select ";
            ls_sql += "\t\tstartMenuIndex ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tlanrerelSetupTable ";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            // ExecuteScalar takes the first row's value, so lanrerelSetupTable needs at least one
            // row. The text "0" unchecks the box and any other value checks it. Because ib_load is
            // true, the checkbox handler does not write the value back.
            if (this.oleDbCommand1.ExecuteScalar().ToString() == "0") {
                this.checkBoxSetStartMenu.Checked = false;
            } else {
                this.checkBoxSetStartMenu.Checked = true;
            }
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();

            // Cleared before the first read, so that later user changes to the combos and checkbox
            // take effect.
            this.ib_load = false;

            // 데이터 읽기
            readData();
        }

        /// <summary>
        /// Turns a selected year and month into inclusive yyyyMMdd bounds, using the settlement
        /// start day from lanrerelSetupTable. ai_year and ai_month always end up as the period's
        /// anchor month. Today's day of the month chooses between the two layouts in the middle
        /// branches. Periods either run from the start day in one month to the day before it in the
        /// next, or cover a calendar month, or in the last-day case run from the previous month's
        /// last day.
        /// </summary>
        public void makeSettleDays(int ai_type, int ai_year, int ai_month) {
            int li_settleStartDay = 1, li_subMonth, li_subDay, li_temp, li_startMonth;
            string ls_subMonth = "", ls_startDate = "", ls_endDate = "", ls_sql = "";
            // Year, month and day are cut from the first eight characters of the parent's
            // getNowDay result, so that string must begin with yyyyMMdd.
            string ls_nowDate = ((valteRen.uc_easyNote)this.Parent).getNowDay();

            // 설정 가져오기
            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) {
                this.oleDbConnection1.Open();
            }
            ls_sql = " select ";
            ls_sql += "\t\tsettleStartDay ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tlanrerelSetUpTable ";
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            // Read as text from the first row of lanrerelSetupTable.
            ls_subMonth = this.oleDbCommand1.ExecuteScalar().ToString();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();

            // The stored text '말' maps to 32, which sends control to the last branch. Any other
            // text must parse as an integer, or Convert.ToInt32 throws.
            if (ls_subMonth == "말") {
                li_settleStartDay = 32;
            } else {
                li_settleStartDay = System.Convert.ToInt32(ls_subMonth);
            }

            // 1일이면 끝일은 말일
            if (li_settleStartDay == 1) {
                // A start day of 1 gives the whole calendar month. February 2024 becomes 20240201
                // to 20240229, with the end day taken from DaysInMonth.
                li_startMonth = System.Convert.ToInt32(ls_nowDate.Substring(0, 4));
                li_subMonth = System.Convert.ToInt32(ls_nowDate.Substring(4, 2));
                // Subtracting the difference reduces this to ai_year, and the next line reduces to
                // ai_month. The values read from today cancel out, and li_startMonth holds a year
                // throughout the method.
                li_startMonth = li_startMonth - (li_startMonth - ai_year);
                li_subMonth = li_subMonth - (li_subMonth - ai_month);
                li_subDay = System.DateTime.DaysInMonth(li_startMonth, li_subMonth);
                ls_startDate = li_startMonth.ToString();
                if (li_subMonth < 10) {
                    ls_startDate += ("0" + li_subMonth + "01");
                } else {
                    ls_startDate += (li_subMonth + "01");
                }
                ls_endDate = li_startMonth.ToString();
                if (li_subMonth < 10) {
                    ls_endDate += ("0" + li_subMonth);
                    if (li_subDay < 10) {
                        ls_endDate += ("0" + li_subDay);
                    } else {
                        ls_endDate += li_subDay;
                    }
                } else {
                    ls_endDate += li_subMonth;
                    if (li_subDay < 10) {
                        ls_endDate += ("0" + li_subDay);
                    } else {
                        ls_endDate += li_subDay;
                    }
                }
            } else if (li_settleStartDay < 16) {
                // 오늘이 시작일 이후이면
                if (System.Convert.ToInt32(ls_nowDate.Substring(6, 2)) >= li_settleStartDay) {
                    // Start days 2 to 15, when today's day is on or after the start day: the
                    // period starts in the selected month. With start day 5, March 2024 selected
                    // and today the 10th, the result is 20240305 to 20240404.
                    li_startMonth = System.Convert.ToInt32(ls_nowDate.Substring(0, 4));
                    li_subMonth = System.Convert.ToInt32(ls_nowDate.Substring(4, 2));
                    li_startMonth = li_startMonth - (li_startMonth - ai_year);
                    li_subMonth = li_subMonth - (li_subMonth - ai_month);
                    ls_startDate = li_startMonth.ToString();
                    if (li_subMonth < 10) {
                        ls_startDate += ("0" + li_subMonth);
                        if (li_settleStartDay < 10) {
                            ls_startDate += ("0" + li_settleStartDay);
                        } else {
                            ls_startDate += li_settleStartDay;
                        }
                    } else {
                        ls_startDate += li_subMonth;
                        if (li_settleStartDay < 10) {
                            ls_startDate += ("0" + li_settleStartDay);
                        } else {
                            ls_startDate += li_settleStartDay;
                        }
                    }
                    // Stepping past December moves to January of the next year, so a December 2024
                    // period with start day 5 ends at 20250104.
                    li_subMonth++;
                    if (li_subMonth > 12) {
                        li_startMonth++;
                        li_subMonth = 1;
                    }
                    // The end day is one before the start day, and in this branch it stays between
                    // 1 and 14.
                    li_settleStartDay--;
                    ls_endDate = li_startMonth.ToString();
                    if (li_subMonth < 10) {
                        ls_endDate += ("0" + li_subMonth);
                        if (li_settleStartDay < 10) {
                            ls_endDate += ("0" + li_settleStartDay);
                        } else {
                            ls_endDate += li_settleStartDay;
                        }
                    } else {
                        ls_endDate += li_subMonth;
                        if (li_settleStartDay < 10) {
                            ls_endDate += ("0" + li_settleStartDay);
                        } else {
                            ls_endDate += li_settleStartDay;
                        }
                    }
                } else {
                    // Start days 2 to 15, when today's day is before the start day: the period
                    // ends in the selected month and starts in the month before. With start day 5,
                    // March 2024 selected and today the 3rd, the result is 20240205 to 20240304.
                    li_startMonth = System.Convert.ToInt32(ls_nowDate.Substring(0, 4));
                    li_subMonth = System.Convert.ToInt32(ls_nowDate.Substring(4, 2));
                    li_startMonth = li_startMonth - (li_startMonth - ai_year);
                    li_subMonth = li_subMonth - (li_subMonth - ai_month);
                    li_settleStartDay--;
                    ls_endDate = li_startMonth.ToString();
                    if (li_subMonth < 10) {
                        ls_endDate += ("0" + li_subMonth);
                        if (li_settleStartDay < 10) {
                            ls_endDate += ("0" + li_settleStartDay);
                        } else {
                            ls_endDate += li_settleStartDay;
                        }
                    } else {
                        ls_endDate += li_subMonth;
                        if (li_settleStartDay < 10) {
                            ls_endDate += ("0" + li_settleStartDay);
                        } else {
                            ls_endDate += li_settleStartDay;
                        }
                    }
                    // Stepping back from January gives December of the previous year. The start
                    // day is then restored by the increment below.
                    li_subMonth--;
                    if (li_subMonth == 0) {
                        li_startMonth--;
                        li_subMonth = 12;
                    }
                    li_settleStartDay++;
                    ls_startDate = li_startMonth.ToString();
                    if (li_subMonth < 10) {
                        ls_startDate += ("0" + li_subMonth);
                        if (li_settleStartDay < 10) {
                            ls_startDate += ("0" + li_settleStartDay);
                        } else {
                            ls_startDate += li_settleStartDay;
                        }
                    } else {
                        ls_startDate += li_subMonth;
                        if (li_settleStartDay < 10) {
                            ls_startDate += ("0" + li_settleStartDay);
                        } else {
                            ls_startDate += li_settleStartDay;
                        }
                    }
                }
            } else if (li_settleStartDay < 32) {
                // 시작일이 말일이 아니면
                if (System.Convert.ToInt32(ls_nowDate.Substring(6, 2)) < li_settleStartDay) {
                    // Start days 16 to 31, when today's day is before the start day: the period
                    // ends in the selected month and starts in the month before. With start day
                    // 25, March 2024 selected and today the 10th, the result is 20240225 to
                    // 20240324.
                    li_startMonth = System.Convert.ToInt32(ls_nowDate.Substring(0, 4));
                    li_subMonth = System.Convert.ToInt32(ls_nowDate.Substring(4, 2));
                    li_startMonth = li_startMonth - (li_startMonth - ai_year);
                    li_subMonth = li_subMonth - (li_subMonth - ai_month);
                    li_temp = li_settleStartDay - 1;
                    // The end day is cut to the month's length. With start day 31 and March 2024,
                    // the end stays 20240330 because March has 31 days.
                    if (System.DateTime.DaysInMonth(li_startMonth, li_subMonth) < li_temp) {
                        li_temp = System.DateTime.DaysInMonth(li_startMonth, li_subMonth);
                    }
                    ls_endDate = li_startMonth.ToString();
                    if (li_subMonth < 10) {
                        ls_endDate += ("0" + li_subMonth);
                        if (li_temp < 10) {
                            ls_endDate += ("0" + li_temp);
                        } else {
                            ls_endDate += li_temp;
                        }
                    } else {
                        ls_endDate += li_subMonth;
                        if (li_temp < 10) {
                            ls_endDate += ("0" + li_temp);
                        } else {
                            ls_endDate += li_temp;
                        }
                    }
                    li_subMonth--;
                    if (li_subMonth == 0) {
                        li_subMonth = 12;
                        li_startMonth--;
                    }
                    // The start day is clamped to the previous month's length. With start day 31
                    // and March 2024 selected, February's 29 days give a start of 20240229.
                    li_subDay = System.DateTime.DaysInMonth(li_startMonth, li_subMonth);
                    if (li_settleStartDay > li_subDay) {
                        li_settleStartDay = li_subDay;
                    }
                    ls_startDate = li_startMonth.ToString();
                    if (li_subMonth < 10) {
                        ls_startDate += ("0" + li_subMonth);
                        if (li_settleStartDay < 10) {
                            ls_startDate += ("0" + li_settleStartDay);
                        } else {
                            ls_startDate += li_settleStartDay;
                        }
                    } else {
                        ls_startDate += li_subMonth;
                        if (li_settleStartDay < 10) {
                            ls_startDate += ("0" + li_settleStartDay);
                        } else {
                            ls_startDate += li_settleStartDay;
                        }
                    }
                } else {
                    // Start days 16 to 31, when today's day is on or after the start day: the
                    // period starts in the selected month and ends in the next. With start day 20,
                    // December 2024 selected and today the 25th, the result is 20241220 to
                    // 20250119.
                    li_startMonth = System.Convert.ToInt32(ls_nowDate.Substring(0, 4));
                    li_subMonth = System.Convert.ToInt32(ls_nowDate.Substring(4, 2));
                    li_startMonth = li_startMonth - (li_startMonth - ai_year);
                    li_subMonth = li_subMonth - (li_subMonth - ai_month);
                    li_subDay = System.DateTime.DaysInMonth(li_startMonth, li_subMonth);

                    if (li_settleStartDay > li_subDay) {
                        li_settleStartDay = li_subDay;
                    }
                    ls_startDate = li_startMonth.ToString();
                    if (li_subMonth < 10) {
                        ls_startDate += ("0" + li_subMonth);
                        if (li_settleStartDay < 10) {
                            ls_startDate += ("0" + li_settleStartDay);
                        } else {
                            ls_startDate += li_settleStartDay;
                        }
                    } else {
                        ls_startDate += li_subMonth;
                        if (li_settleStartDay < 10) {
                            ls_startDate += ("0" + li_settleStartDay);
                        } else {
                            ls_startDate += li_settleStartDay;
                        }
                    }
                    // The end day comes from the start day after clamping. With start day 31 and
                    // April 2024, the start is clamped to 20240430, which makes the end 20240529.
                    li_temp = li_settleStartDay - 1;
                    li_subMonth++;
                    if (li_subMonth > 12) {
                        li_subMonth = 1;
                        li_startMonth++;
                    }
                    if (System.DateTime.DaysInMonth(li_startMonth, li_subMonth) < li_temp) {
                        li_temp = System.DateTime.DaysInMonth(li_startMonth, li_subMonth);
                    }
                    ls_endDate = li_startMonth.ToString();
                    if (li_subMonth < 10) {
                        ls_endDate += ("0" + li_subMonth);
                        if (li_temp < 10) {
                            ls_endDate += ("0" + li_temp);
                        } else {
                            ls_endDate += li_temp;
                        }
                    } else {
                        ls_endDate += li_subMonth;
                        if (li_temp < 10) {
                            ls_endDate += ("0" + li_temp);
                        } else {
                            ls_endDate += li_temp;
                        }
                    }
                }
            } else {
                // 시작일이 말일이면
                li_startMonth = System.Convert.ToInt32(ls_nowDate.Substring(0, 4));
                // Last-day start: the period runs from the previous month's last day to the day
                // before the selected month's last day. March 2024 gives 20240229 to 20240330.
                li_subMonth = System.Convert.ToInt32(ls_nowDate.Substring(4, 2));
                li_startMonth = li_startMonth - (li_startMonth - ai_year);
                li_subMonth = li_subMonth - (li_subMonth - ai_month);
                li_subDay = System.DateTime.DaysInMonth(li_startMonth, li_subMonth);
                li_subMonth--;
                if (li_subMonth == 0) {
                    li_subMonth = 12;
                    li_startMonth--;
                }
                li_subDay = System.DateTime.DaysInMonth(li_startMonth, li_subMonth);
                ls_startDate = li_startMonth.ToString();
                if (li_subMonth < 10) {
                    ls_startDate += ("0" + li_subMonth);
                    if (li_subDay < 10) {
                        ls_startDate += ("0" + li_subDay);
                    } else {
                        ls_startDate += li_subDay;
                    }
                } else {
                    ls_startDate += li_subMonth;
                    if (li_subDay < 10) {
                        ls_startDate += ("0" + li_subDay);
                    } else {
                        ls_startDate += li_subDay;
                    }
                }
                // Year and month are worked out again because the steps above moved them back one
                // month.
                li_startMonth = System.Convert.ToInt32(ls_nowDate.Substring(0, 4));
                li_subMonth = System.Convert.ToInt32(ls_nowDate.Substring(4, 2));
                li_startMonth = li_startMonth - (li_startMonth - ai_year);
                li_subMonth = li_subMonth - (li_subMonth - ai_month);
                li_temp = System.DateTime.DaysInMonth(li_startMonth, li_subMonth) - 1;
                ls_endDate = li_startMonth.ToString();
                if (li_subMonth < 10) {
                    ls_endDate += ("0" + li_subMonth);
                    if (li_temp < 10) {
                        ls_endDate += ("0" + li_temp);
                    } else {
                        ls_endDate += li_temp;
                    }
                } else {
                    ls_endDate += li_subMonth;
                    if (li_temp < 10) {
                        ls_endDate += ("0" + li_temp);
                    } else {
                        ls_endDate += li_temp;
                    }
                }
            }

            // A negative type stores the comparison bounds, and 0 stores the current bounds. A
            // positive type computes bounds but stores neither pair.
            if (ai_type < 0) {
                this.is_prevMonthFrom = ls_startDate;
                this.is_prevMonthTo = ls_endDate;
            } else {
                if (ai_type == 0) {
                    this.is_thisMonthFrom = ls_startDate;
                    this.is_thisMonthTo = ls_endDate;
                }

            }

        }
        /// <summary>
        /// Encodes an amount as text so that sorting the results in ascending order lists the
        /// amounts in descending order. Digits map to letters with 9 becoming A and 0 becoming J,
        /// and the result is left-padded with Z to 11 characters. 120000 becomes ZZZZZIHJJJJ and
        /// 35000 becomes ZZZZZZGEJJJ. 'I' sorts before 'Z', so the larger amount comes first.
        /// </summary>
        private string changeNumberToText(double adb_money) {

            string ls_money = adb_money.ToString();
            int li_len = ls_money.Length;
            // Uses the length of the default ToString form of the double. Text of 11 or more
            // characters gets no padding, because the loop below runs zero times.
            int li_temp = 11 - li_len;

            // Each replacement puts in a letter, never a digit, so later replacements cannot touch
            // earlier results and the order of these calls does not change the output.
            ls_money = ls_money.Replace("9", "A");
            ls_money = ls_money.Replace("8", "B");
            ls_money = ls_money.Replace("7", "C");
            ls_money = ls_money.Replace("6", "D");
            ls_money = ls_money.Replace("5", "E");
            ls_money = ls_money.Replace("4", "F");
            ls_money = ls_money.Replace("3", "G");
            ls_money = ls_money.Replace("2", "H");
            ls_money = ls_money.Replace("1", "I");
            ls_money = ls_money.Replace("0", "J");

            for (int i = 0; i < li_temp; i++) {
                ls_money = "Z" + ls_money;
            }
            return ls_money;
        }

        /// <summary>
        /// Returns ai_nowTotal minus the sum of noteDetail values for one insurance id that are
        /// dated strictly after as_date. With a total of 500000 and later entries of 120000, it
        /// returns 380000.
        /// </summary>
        private int getInsureTotal(int ai_iid, int ai_nowTotal, string as_date) {

            string ls_sql = "";
            int li_result = 0;
            string ls_temp = "";

            if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed) {
                this.oleDbConnection2.Open();
            }

            ls_sql = " select ";
            ls_sql += "\t\tsum (noteValue) ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tnoteDetail ";
            ls_sql += "\twhere ";
            ls_sql += "\t\tinsureID = " + ai_iid;
            // The tab characters at the start of each piece provide the whitespace between the id
            // value and 'and'. The date comparison is on text, so as_date must be yyyyMMdd.
            ls_sql += "\t\tand noteDate + noteDateDay > '" + as_date + "' ";

            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection2);
            try {
                // A failed query counts as 0. An empty sum comes back as DBNull, whose ToString is
                // empty, and the check below turns that into "0" as well.
                ls_temp = this.oleDbCommand2.ExecuteScalar().ToString().Trim();
            } catch (Exception) {
                ls_temp = "0";
            }
            this.oleDbCommand2.Dispose();
            this.oleDbConnection2.Close();

            if (ls_temp.Trim() == "") {
                ls_temp = "0";
            }
            // The sum must be whole-number text that fits in an int, or Convert.ToInt32 throws
            // here, outside the try.
            li_result = System.Convert.ToInt32(ls_temp);
            ai_nowTotal -= li_result;

            return ai_nowTotal;
        }

        /// <summary>
        /// Refreshes the whole dashboard for the chosen year and month. It sets the current bounds,
        /// moves the comparison combos to the month before, fills the current list and graph, and
        /// sets the five summary labels. The goal, memo and comparison sections are then refreshed
        /// through their own methods.
        /// </summary>
        public void readData() {
            // 가게부 데이터 읽기.
            // 콤보박스 선택이 하지 말아야 할 순간은 벗어나게

            if (this.comboBoxYear.SelectedIndex < 0) {
                return;
            }
            if (this.comboBoxMonth.SelectedIndex < 0) {
                return;
            }
            if (this.comboBoxPrevYear.Items.Count < 1) {
                return;
            }
            if (this.comboBoxPrevMonth.Items.Count < 1) {
                return;
            }
            string ls_sql = "", ls_temp;
            int li_row;
            double ldb_money;
            ldb_money = 0;

            System.DateTime ld_temp = System.DateTime.Now;
            int li_year, li_month;
            li_year = ld_temp.Year;
            ls_temp = li_year.ToString();
            li_row = 0;
            // Combo indexes map directly to values: index 0 is 2005 and index 0 of the months is
            // January.
            li_year = this.comboBoxYear.SelectedIndex + 2005;
            li_month = this.comboBoxMonth.SelectedIndex + 1;
            this.makeSettleDays(0, li_year, li_month);

            // The comparison period is the month before the selection. January 2024 becomes
            // December 2023.
            li_month--;
            if (li_month == 0) {
                li_year--;
                li_month = 12;
            }
            // ib_load makes the comparison combo handlers return, so readPrevData runs only once,
            // from the end of this method.
            this.ib_load = true;
            this.comboBoxPrevYear.SelectedIndex = li_year - 2005;
            this.comboBoxPrevMonth.SelectedIndex = li_month - 1;
            this.ib_load = false;

            // Substring needs both bounds to be eight characters long, as makeSettleDays builds
            // them.
            this.labelThisMonthDays.Text = this.is_thisMonthFrom.Substring(0, 4) + "/" + is_thisMonthFrom.Substring(4, 2) + "/" + is_thisMonthFrom.Substring(6, 2) + " ~ " + this.is_thisMonthTo.Substring(0, 4) + "/" + is_thisMonthTo.Substring(4, 2) + "/" + is_thisMonthTo.Substring(6, 2);

            // 이번달.
            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) {
                this.oleDbConnection1.Open();
            }

            // Sums spending per leaf node of the tree (treeChild = 0) within the period, with the
            // largest sum first. The bounds are compared as text against the concatenated date
            // columns.
            ls_sql = " select ";
            ls_sql += "\t\ttreeData.treeName, sum (noteData.noteValue), treeid ";
            ls_sql += " from ";
            ls_sql += "\t\tnoteDetail noteData, treeTable treeData ";
            ls_sql += "\twhere ";
            ls_sql += "\t\tnoteData.nodeID = treeData.treeID";
            ls_sql += "\t\tand treeData.treeType = '지출' ";
            ls_sql += "\t\tand treeData.treeChild = 0 ";
            ls_sql += "\t\tand (noteData.noteDate + noteData.noteDateDay between '" + this.is_thisMonthFrom + "' and '" + this.is_thisMonthTo + "') ";
            ls_sql += "\tgroup by treeData.treeName, treeData.treeID  ";
            ls_sql += "\torder by ";
            ls_sql += "\t\tsum (noteData.noteValue) desc";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            System.Data.OleDb.OleDbDataReader ds_reader = this.oleDbCommand1.ExecuteReader();

            // Redraw stays off while rows are built and is turned back on after the summary labels
            // are filled.
            this.dw_thisMonthList.SetRedrawOff();
            this.dw_thisMonth.SetRedrawOff();
            this.dw_thisMonthList.Reset();
            this.dw_thisMonth.Reset();

            while (ds_reader.Read()) {
                // InsertRow(0) appends after the last row, so the list keeps the query's
                // descending order. The row number also becomes the colour index.
                li_row = this.dw_thisMonthList.InsertRow(0);
                this.dw_thisMonthList.SetItemDouble(li_row, "treecolor", li_row);
                this.dw_thisMonthList.SetItemString(li_row, "treename", ds_reader.GetString(0));
                this.dw_thisMonthList.SetItemDouble(li_row, "treemoney", ds_reader.GetDouble(1));
                this.dw_thisMonthList.SetItemDouble(li_row, "treeid", ds_reader.GetInt32(2));
            }
            ds_reader.Close();
            this.oleDbCommand1.Dispose();

            this.dw_thisMonthList.AcceptText();
            // Every row gets the grand total in totalmoney. The total is taken before rows beyond
            // 12 are folded, so it covers every category.
            for (int i = 1; i < this.dw_thisMonthList.RowCount + 1; i++) {
                ldb_money += this.dw_thisMonthList.GetItemDouble(i, "treemoney");
            }

            for (int i = 1; i < this.dw_thisMonthList.RowCount + 1; i++) {
                this.dw_thisMonthList.SetItemDouble(i, "totalmoney", ldb_money);
            }
            ldb_money = 0;

            // 12개 까지 그외로 묶음
            if (this.dw_thisMonthList.RowCount > 12) {
                // Rows 12 through the last are summed into row 12, which is renamed "[그외]" and
                // gets treeid 0. With 15 rows, row 12 holds the sum of rows 12 to 15, and rows 13
                // to 15 stay in the list.
                for (int i = 12; i < this.dw_thisMonthList.RowCount + 1; i++) {
                    ldb_money += this.dw_thisMonthList.GetItemDouble(i, "treemoney");
                }
                this.dw_thisMonthList.SetItemString(12, "treeName", "[그외]");
                this.dw_thisMonthList.SetItemDouble(12, "treemoney", ldb_money);
                this.dw_thisMonthList.SetItemDouble(12, "treeid", 0);
            }
            this.dw_thisMonthList.CalculateGroups();

            // 12개씩 보여줌.
            for (int i = 1; i < this.dw_thisMonthList.RowCount + 1; i++) {
                // Rows 1 to 11 go to the graph with the encoded amount as title1. When there are
                // more than 12 rows, every row from 12 on gets the all-Z title, which sorts after
                // any encoded amount, and the folded sum. With exactly 12 rows, row 12 is encoded
                // like the others.
                this.dw_thisMonth.InsertRow(i);
                if (i < 12) {
                    this.dw_thisMonth.SetItemString(i, "title1", this.changeNumberToText(this.dw_thisMonthList.GetItemDouble(i, "treemoney")));
                    this.dw_thisMonth.SetItemDouble(i, "data1", this.dw_thisMonthList.GetItemDouble(i, "treemoney"));
                } else if (this.dw_thisMonthList.RowCount > 12) {
                    this.dw_thisMonth.SetItemString(i, "title1", "ZZZZZZZZZZZ");
                    this.dw_thisMonth.SetItemDouble(i, "data1", ldb_money);
                } else {
                    this.dw_thisMonth.SetItemString(i, "title1", this.changeNumberToText(this.dw_thisMonthList.GetItemDouble(i, "treemoney")));
                    this.dw_thisMonth.SetItemDouble(i, "data1", this.dw_thisMonthList.GetItemDouble(i, "treemoney"));
                }
            }

            // 자료가 없을 때
            if (this.dw_thisMonthList.RowCount == 0) {
                // With no spending in the period, both controls get a single placeholder row with
                // the value 1.
                this.dw_thisMonthList.InsertRow(1);
                this.dw_thisMonthList.SetItemString(1, "treeName", "자료없음");
                this.dw_thisMonthList.SetItemDouble(1, "treemoney", 1);
                this.dw_thisMonthList.SetItemDouble(1, "totalmoney", 1);

                this.dw_thisMonth.InsertRow(1);
                this.dw_thisMonth.SetItemDouble(1, "data1", 1);
            }

            double idb_cost = 0, idb_profit = 0, idb_fix = 0, idb_temp = 0;

            // 고정기준 재산정
            idb_profit = 0;
            idb_temp = 0;
            ls_temp = "";
            // Income total over the same period for all '수입' nodes, not only leaves.
            ls_sql = " select ";
            ls_sql += "\t\tsum(nd.notevalue)";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tnoteDetail nD, treeTable tt";
            ls_sql += " where ";
            ls_sql += "\t\tnD.nodeid = tt.treeid ";
            ls_sql += "\t\tand tt.treetype = '수입' ";
            ls_sql += "\t\tand noteDate + noteDateDay between '" + this.is_thisMonthFrom + "' and '" + this.is_thisMonthTo + "'";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            try {
                // An empty sum comes back as DBNull, whose text is empty, so the conversion throws
                // and the catch sets 0.
                idb_temp = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
            } catch (System.Exception le_err) {
                idb_temp = 0;
                string ls_err = le_err.Message;
            }
            idb_profit = idb_temp;
            this.oleDbCommand1.Dispose();
            // The 'n' format adds group separators and decimals, and the Substring drops the last
            // three characters, the decimal separator and two digits. 1234567 shows as
            // "1,234,567".
            ls_temp = idb_profit.ToString("n");
            ls_temp = ls_temp.Substring(0, ls_temp.Length - 3);
            this.labelIncome.Text = ls_temp;

            // 지출
            ls_sql = " select ";
            ls_sql += "\t\tsum(nd.notevalue)";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tnoteDetail nD, treeTable tt";
            ls_sql += " where ";
            ls_sql += "\t\tnD.nodeid = tt.treeid ";
            ls_sql += "\t\tand tt.treetype = '지출' ";
            ls_sql += "\t\tand noteDate + noteDateDay between '" + this.is_thisMonthFrom + "' and '" + this.is_thisMonthTo + "'";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            try {
                idb_temp = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
            } catch (System.Exception le_err) {
                idb_temp = 0;
                string ls_err = le_err.Message;
            }
            idb_cost = idb_temp;
            this.oleDbCommand1.Dispose();

            ls_temp = idb_cost.ToString("n");
            ls_temp = ls_temp.Substring(0, ls_temp.Length - 3);
            this.labelOutput.Text = ls_temp;


            // 고정지출 선택 금액
            ls_temp = "";
            idb_fix = 0;
            // Spending entries whose fixed flag is above 0, limited to '지출' nodes in the period.
            ls_sql = " select ";
            ls_sql += "\t\tsum(noteData.notevalue)";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tnoteDetail noteData, treeTable treeData";
            ls_sql += " where ";
            ls_sql += "\t\tnoteData.fixed > 0 ";
            ls_sql += "\t\tand noteData.nodeID = treeData.treeID ";
            ls_sql += "\t\tand treeData.treeType = '지출' ";
            ls_sql += "\t\tand noteData.noteDate + noteData.noteDateDay between '" + this.is_thisMonthFrom + "' and '" + this.is_thisMonthTo + "'";


            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            try {
                idb_temp = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
            } catch (System.Exception le_err) {
                idb_temp = 0;
                string ls_err = le_err.Message;
            }
            idb_fix = idb_temp;
            this.oleDbCommand1.Dispose();
            ls_temp = idb_fix.ToString("n");
            ls_temp = ls_temp.Substring(0, ls_temp.Length - 3);
            this.labelFixed.Text = ls_temp;

            // 고정 지출 비율
            double ldb_percent = 0;
            // The percentage is left at 0 when there is no spending, which avoids dividing by
            // zero. Fixed spending of 300000 out of 1000000 gives 30.
            if (idb_cost > 0) {
                ldb_percent = (idb_fix / idb_cost * 100);
            }
            ls_temp = ldb_percent.ToString("n");
            // Only the last character is removed, so one decimal place remains: 30 shows as
            // "30.0".
            ls_temp = ls_temp.Substring(0, ls_temp.Length - 1);
            this.labelFixedPercent.Text = ls_temp;

            // 보장형 보험
            ls_sql = " select ";
            // Entries linked to an insurance record of type 0 feed labelInsure. Type 1 is summed
            // separately further down.
            ls_sql += "\t\tsum(nd.notevalue)";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tnoteDetail nd, insureTable it";
            ls_sql += " where ";
            ls_sql += "\t\tnd.insureid > 0 ";
            ls_sql += "\t\tand nd.insureid = it.iid ";
            ls_sql += "\t\tand it.insureType = 0 ";
            ls_sql += "\t\tand nd.noteDate + nd.noteDateDay between '" + this.is_thisMonthFrom + "' and '" + this.is_thisMonthTo + "'";


            ls_temp = "";
            idb_temp = 0;

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            try {
                idb_temp = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
            } catch (System.Exception le_err) {
                idb_temp = 0;
                string ls_err = le_err.Message;
            }

            this.oleDbCommand1.Dispose();
            ls_temp = idb_temp.ToString("n");
            ls_temp = ls_temp.Substring(0, ls_temp.Length - 3);
            this.labelInsure.Text = ls_temp;

            // 잔고 정보
            idb_temp = 0;
            // Type-1 bank detail amounts in the period for visible accounts of type 1. The result
            // starts the sum shown in labelSave.
            ls_sql = " select ";
            ls_sql += "\t\tsum(bD.bankMoney)";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tbankTable bT, bankDetail bD";
            ls_sql += " where ";
            ls_sql += "\t\tbT.accountType = 1 ";
            ls_sql += "\t\tand bT.bankVisible = 1 ";
            ls_sql += "\t\tand bT.bankid = bD.bankid ";
            ls_sql += "\t\tand bD.bankType = 1 ";
            ls_sql += "\t\tand bD.bankDate + bD.bankDateDay between '" + this.is_thisMonthFrom + "' and '" + this.is_thisMonthTo + "'";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);

            try {
                idb_temp = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
            } catch (System.Exception le_err) {
                idb_temp = 0;
                string ls_err = le_err.Message;
            }

            this.oleDbCommand1.Dispose();
            double ldb_saveSum = idb_temp;

            // 적립형 보험/펀드
            ls_sql = " select ";
            // Entries linked to insurance of type 1 are added to the bank total above, so
            // labelSave shows the two combined.
            ls_sql += "\t\tsum(nd.notevalue)";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tnoteDetail nd, insureTable it";
            ls_sql += " where ";
            ls_sql += "\t\tnd.insureid > 0 ";
            ls_sql += "\t\tand nd.insureid = it.iid ";
            ls_sql += "\t\tand it.insureType = 1 ";
            ls_sql += "\t\tand nd.noteDate + nd.noteDateDay between '" + this.is_thisMonthFrom + "' and '" + this.is_thisMonthTo + "'";


            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            // 적립형보험 합계 가져오기
            System.Data.OleDb.OleDbDataReader ds_insure = this.oleDbCommand1.ExecuteReader();
            while (ds_insure.Read()) {

                // A sum over no rows returns one DBNull row, and the break leaves the bank total
                // unchanged.
                if (ds_insure.IsDBNull(0)) {
                    break;
                }
                ldb_saveSum += ds_insure.GetDouble(0);

            }
            ds_insure.Close();
            this.oleDbCommand1.Dispose();
            ls_temp = ldb_saveSum.ToString("n");
            ls_temp = ls_temp.Substring(0, ls_temp.Length - 3);
            this.labelSave.Text = ls_temp;

            long ll_fundSum = 0;

            // 모든 투자상품
            ls_sql = " select ";
            // Type-1 bank detail amounts in the period for visible accounts of type 3 or 4, shown
            // in labelFund.
            ls_sql += "\t\tsum(bD.bankMoney)";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tbankTable bT, bankDetail bD";
            ls_sql += " where ";
            ls_sql += "\t\t(bT.accountType = 3 or bT.accountType = 4) ";
            ls_sql += "\t\tand bT.bankVisible = 1 ";
            ls_sql += "\t\tand bT.bankid = bD.bankid ";
            ls_sql += "\t\tand bD.bankType = 1 ";
            ls_sql += "\t\tand bD.bankDate + bD.bankDateDay between '" + this.is_thisMonthFrom + "' and '" + this.is_thisMonthTo + "'";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);

            try {
                idb_temp = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
            } catch (System.Exception le_err) {
                idb_temp = 0;
                string ls_err = le_err.Message;
            }
            this.oleDbCommand1.Dispose();
            ll_fundSum = (long)idb_temp;
            ls_temp = ll_fundSum.ToString("n");
            ls_temp = ls_temp.Substring(0, ls_temp.Length - 3);
            this.labelFund.Text = ls_temp;


            this.dw_thisMonthList.SetRedrawOn();
            this.dw_thisMonth.SetRedrawOn();
            this.dw_thisMonthList.Refresh();
            this.dw_thisMonth.Refresh();

            // Closed here because each of the three calls below opens the connection again when it
            // finds it closed.
            oleDbConnection1.Close();

            this.setHopePurpose();
            this.setMonthGoal();
            this.readPrevData();
        }

        /// <summary>
        /// The memo is a single value in lanrerelSetupTable and is trimmed, so a memo stored as one
        /// space shows as empty.
        /// </summary>
        private void setMonthGoal() {
            string ls_sql = "";

            ls_sql = " select ";
            ls_sql += "\t\tphotoMemo ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tlanrerelSetupTable ";
            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) {
                this.oleDbConnection1.Open();
            }
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            // Reads the first row's memo, so lanrerelSetupTable needs a row here too.
            this.textBoxMemo.Text = this.oleDbCommand1.ExecuteScalar().ToString().Trim();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();
        }

        /// <summary>
        /// Returns an account's balance up to and including as_toDate: type-1 amounts are added and
        /// every other type is subtracted. Deposits of 100000 and 50000 and a withdrawal of 30000
        /// give 120000.
        /// </summary>
        private long getRemainedMoney(int ai_bank, string as_toDate) {

            string ls_sql;
            long ll_temp = 0;
            bool lb_open = false;

            if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed) {
                this.oleDbConnection2.Open();
                // The connection is closed at the end only if this call opened it, so a caller
                // that already had it open keeps it open.
                lb_open = true;
            }
            ll_temp = 0;
            ls_sql = " select ";
            ls_sql += "\t\tbankMoney, bankType ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tbankDetail ";
            ls_sql += "\twhere ";
            ls_sql += "\t\tbankID = " + ai_bank;
            // '00000000' sorts before any yyyyMMdd text, so every entry up to the bound is
            // counted. The ordering does not affect the sum.
            ls_sql += "\t\tand bankDate+bankDateDay between '00000000' and '" + as_toDate + "'";
            ls_sql += "\torder by bankDate+bankDateDay asc";

            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection2);
            System.Data.OleDb.OleDbDataReader ds_reader = this.oleDbCommand2.ExecuteReader();
            while (ds_reader.Read()) {
                if (ds_reader.GetInt32(1) == 1) {
                    ll_temp += ds_reader.GetInt32(0);
                } else {
                    ll_temp -= ds_reader.GetInt32(0);
                }
            }
            ds_reader.Close();
            this.oleDbCommand2.Dispose();
            if (lb_open) {
                this.oleDbConnection2.Close();
            }

            return ll_temp;
        }

        /// <summary>
        /// Lists goals with status 'P' and computes progress for each one. Progress is the start
        /// amount, plus note entries on the goal's tree node within its date range, plus the linked
        /// account's balance up to the earlier of the goal's end and today. Rows are then sorted by
        /// current amount, largest first.
        /// </summary>
        public void setHopePurpose() {
            // 목적 자금 데이터 읽기.
            string ls_sql = "", ls_temp;
            int li_row;
            // getNowDay supplies today as yyyyMMdd text, used below to cap the balance date.
            string ls_todate = ((valteRen.uc_easyNote)this.Parent).getNowDay();

            this.dw_hopePurpose.SetRedrawOff();
            this.dw_hopePurpose.Reset();
            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) {
                this.oleDbConnection1.Open();
            }


            ls_sql = " select ";
            ls_sql += "\t\thpName, hpMoney, hpStartMoney, hpBank, hpTree, hpFrom, hpTo ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\thopePurposeTable ";
            ls_sql += " where ";
            ls_sql += "\t\thpStatus = 'P' ";
            ls_sql += "\torder by hpName asc ";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            System.Data.OleDb.OleDbDataReader ds_reader = this.oleDbCommand1.ExecuteReader();

            while (ds_reader.Read()) {
                // Rows arrive in name order, but that order is replaced by the sort on hpnow at
                // the end.
                li_row = this.dw_hopePurpose.InsertRow(0);
                this.dw_hopePurpose.SetItemString(li_row, "hpName", ds_reader.GetString(0));
                this.dw_hopePurpose.SetItemDouble(li_row, "hpMoney", ds_reader.GetInt32(1));
                this.dw_hopePurpose.SetItemDouble(li_row, "hpStartMoney", ds_reader.GetInt32(2));
                this.dw_hopePurpose.SetItemDouble(li_row, "hpBank", ds_reader.GetInt32(3));
                this.dw_hopePurpose.SetItemDouble(li_row, "hpTree", ds_reader.GetInt32(4));
                this.dw_hopePurpose.SetItemString(li_row, "hpFrom", ds_reader.GetString(5));
                this.dw_hopePurpose.SetItemString(li_row, "hpTo", ds_reader.GetString(6));
            }
            ds_reader.Close();
            this.oleDbCommand1.Dispose();

            double ldb_sum = 0;
            int li_count = 0;
            double ldb_percent = 0;

            // 진행바 폭 구하기
            int li_maxWidth = 0;

            // Fewer than three goals get a bar width of 185; three or more get 168.
            if (this.dw_hopePurpose.RowCount < 3) {
                li_maxWidth = 185;
            } else {
                li_maxWidth = 168;
            }
            // 자료만큼 돌기
            for (int i = 1; i < this.dw_hopePurpose.RowCount + 1; i++) {

                this.dw_hopePurpose.SetItemDouble(i, "maxwidth", li_maxWidth);
                ldb_sum = this.dw_hopePurpose.GetItemDouble(i, "hpStartMoney");

                ls_sql = " select ";
                ls_sql += "\t\tcount(*) ";
                ls_sql += "\tfrom ";
                ls_sql += "\t\tnoteDetail ";
                ls_sql += "\twhere ";
                ls_sql += "\t\tnodeid = " + (this.dw_hopePurpose.GetItemDouble(i, "hpTree"));
                ls_sql += "\t\tand noteDate + noteDateDay between '" + this.dw_hopePurpose.GetItemString(i, "hpFrom") + "' and '" + this.dw_hopePurpose.GetItemString(i, "hpTo") + "'";
                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);

                li_count = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar());
                this.oleDbCommand1.Dispose();

                if (li_count > 0) {
                    ls_sql = " select ";
                    ls_sql += "\t\tsum(noteValue) ";
                    ls_sql += "\tfrom ";
                    ls_sql += "\t\tnoteDetail ";
                    ls_sql += "\twhere ";
                    ls_sql += "\t\tnodeid = " + (this.dw_hopePurpose.GetItemDouble(i, "hpTree"));
                    ls_sql += "\t\tand noteDate + noteDateDay between '" + this.dw_hopePurpose.GetItemString(i, "hpFrom") + "' and '" + this.dw_hopePurpose.GetItemString(i, "hpTo") + "'";
                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);

                    ldb_sum += System.Convert.ToDouble(this.oleDbCommand1.ExecuteScalar());

                    this.oleDbCommand1.Dispose();

                }
                // The balance date is the goal's end date, or today if that is earlier. Both are
                // compared as integers, so they must be numeric yyyyMMdd text.
                ls_temp = this.dw_hopePurpose.GetItemString(i, "hpTo");

                try {
                    if (System.Convert.ToInt32(ls_todate) < System.Convert.ToInt32(ls_temp)) {
                        ls_temp = ls_todate;
                    }
                } catch (System.Exception le_err) {
                    // If either date is not numeric, the message shows both values and the goal's
                    // end date is kept.
                    System.Windows.Forms.MessageBox.Show(le_err.Message, ls_todate + "_" + ls_temp + "_e22");
                }
                // The balance query runs on oleDbConnection2 while this loop's connection stays
                // open.
                ldb_sum += System.Convert.ToDouble(this.getRemainedMoney(System.Convert.ToInt32(this.dw_hopePurpose.GetItemDouble(i, "hpBank")), ls_temp));
                this.dw_hopePurpose.SetItemDouble(i, "hpnow", ldb_sum);

                // The ratio is capped at 1 and floored at 0. A goal of 1000000 with a start of
                // 200000, notes of 100000 and a balance of 300000 reaches 600000, which gives 0.6.
                if (ldb_sum >= this.dw_hopePurpose.GetItemDouble(i, "hpmoney")) {
                    ldb_percent = 1;
                } else if (ldb_sum <= 0) {
                    ldb_percent = 0;
                } else if (this.dw_hopePurpose.GetItemDouble(i, "hpmoney") == 0) {
                    ldb_percent = 0;
                } else {
                    ldb_percent = ldb_sum / this.dw_hopePurpose.GetItemDouble(i, "hpmoney");
                }

                this.dw_hopePurpose.SetItemDouble(i, "hppercent", ldb_percent);

            }
            oleDbConnection1.Close();

            // 정렬
            if (this.dw_hopePurpose.RowCount > 0) {
                // Sorting by current amount, largest first, happens after every row is computed.
                this.dw_hopePurpose.SetSort("hpnow d");
                this.dw_hopePurpose.Sort();
            }
            this.dw_hopePurpose.SetRedrawOn();
            this.dw_hopePurpose.Refresh();

            // The button appears only when there are no active goals.
            if (this.dw_hopePurpose.RowCount == 0) {
                this.buttonSetHopePurpose.Visible = true;
            } else {
                this.buttonSetHopePurpose.Visible = false;
            }
        }

        /// <summary>
        /// Fills the comparison list and graph for the period picked in the previous-period combos,
        /// following the same steps as the spending part of readData. It is called from the end of
        /// readData and from the comparison combo handlers once ib_load is clear.
        /// </summary>
        private void readPrevData() {
            // 지난달 가게부 데이터 읽기.
            if (this.comboBoxPrevYear.SelectedIndex < 0) {
                return;
            }
            if (this.comboBoxPrevMonth.SelectedIndex < 0) {
                return;
            }

            string ls_sql = "", ls_temp;
            int li_row;
            double ldb_money;
            ldb_money = 0;

            System.DateTime ld_temp = System.DateTime.Now;
            int li_year, li_month;
            li_year = ld_temp.Year;
            ls_temp = li_year.ToString();
            li_row = 0;
            li_year = this.comboBoxPrevYear.SelectedIndex + 2005;
            li_month = this.comboBoxPrevMonth.SelectedIndex + 1;
            // A negative type makes makeSettleDays write is_prevMonthFrom and is_prevMonthTo.
            this.makeSettleDays(-1, li_year, li_month);

            this.labelPrevMonthDays.Text = this.is_prevMonthFrom.Substring(0, 4) + "/" + is_prevMonthFrom.Substring(4, 2) + "/" + is_prevMonthFrom.Substring(6, 2) + " ~ " + this.is_prevMonthTo.Substring(0, 4) + "/" + is_prevMonthTo.Substring(4, 2) + "/" + is_prevMonthTo.Substring(6, 2);

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) {
                this.oleDbConnection1.Open();
            }

            ls_sql = " select ";
            ls_sql += "\t\ttreeData.treeName, sum (noteData.noteValue), treeid ";
            ls_sql += " from ";
            ls_sql += "\t\tnoteDetail noteData, treeTable treeData ";
            ls_sql += "\twhere ";
            ls_sql += "\t\tnoteData.nodeID = treeData.treeID";
            ls_sql += "\t\tand treeData.treeType = '지출' ";
            ls_sql += "\t\tand treeData.treeChild = 0 ";
            ls_sql += "\t\tand (noteData.noteDate + noteData.noteDateDay between '" + this.is_prevMonthFrom + "' and '" + this.is_prevMonthTo + "') ";
            ls_sql += "\tgroup by treeData.treeName, treeData.treeID  ";
            ls_sql += "\torder by ";
            ls_sql += "\t\tsum (noteData.noteValue) desc";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            System.Data.OleDb.OleDbDataReader ds_reader = this.oleDbCommand1.ExecuteReader();

            this.dw_prevMonthList.SetRedrawOff();
            this.dw_prevMonth.SetRedrawOff();
            this.dw_prevMonthList.Reset();
            this.dw_prevMonth.Reset();

            while (ds_reader.Read()) {
                // Appended rows keep the descending order from the query, and the row number also
                // becomes the colour index.
                li_row = this.dw_prevMonthList.InsertRow(0);
                this.dw_prevMonthList.SetItemDouble(li_row, "treecolor", li_row);
                this.dw_prevMonthList.SetItemString(li_row, "treename", ds_reader.GetString(0));
                this.dw_prevMonthList.SetItemDouble(li_row, "treemoney", ds_reader.GetDouble(1));
                this.dw_prevMonthList.SetItemDouble(li_row, "treeid", ds_reader.GetInt32(2));
            }
            ds_reader.Close();
            this.oleDbCommand1.Dispose();

            this.dw_prevMonthList.AcceptText();
            for (int i = 1; i < this.dw_prevMonthList.RowCount + 1; i++) {
                ldb_money += this.dw_prevMonthList.GetItemDouble(i, "treemoney");
            }

            for (int i = 1; i < this.dw_prevMonthList.RowCount + 1; i++) {
                this.dw_prevMonthList.SetItemDouble(i, "totalmoney", ldb_money);
            }
            ldb_money = 0;

            // 12개 까지 그외로 묶음
            if (this.dw_prevMonthList.RowCount > 12) {
                // Rows 12 onward are folded into row 12 with treeid 0, exactly as in readData. 14
                // rows leave row 12 holding the sum of rows 12 to 14.
                for (int i = 12; i < this.dw_prevMonthList.RowCount + 1; i++) {
                    ldb_money += this.dw_prevMonthList.GetItemDouble(i, "treemoney");
                }
                this.dw_prevMonthList.SetItemString(12, "treeName", "[그외]");
                this.dw_prevMonthList.SetItemDouble(12, "treemoney", ldb_money);
                this.dw_prevMonthList.SetItemDouble(12, "treeid", 0);
            }
            this.dw_prevMonthList.CalculateGroups();

            // 12개씩 보여줌.
            for (int i = 1; i < this.dw_prevMonthList.RowCount + 1; i++) {
                // Rows from 12 on take the all-Z title and the folded sum when there are more than
                // 12 rows, as in readData.
                this.dw_prevMonth.InsertRow(i);
                if (i < 12) {
                    this.dw_prevMonth.SetItemString(i, "title1", this.changeNumberToText(this.dw_prevMonthList.GetItemDouble(i, "treemoney")));
                    this.dw_prevMonth.SetItemDouble(i, "data1", this.dw_prevMonthList.GetItemDouble(i, "treemoney"));
                } else if (this.dw_prevMonthList.RowCount > 12) {
                    this.dw_prevMonth.SetItemString(i, "title1", "ZZZZZZZZZZZ");
                    this.dw_prevMonth.SetItemDouble(i, "data1", ldb_money);
                } else {
                    this.dw_prevMonth.SetItemString(i, "title1", this.changeNumberToText(this.dw_prevMonthList.GetItemDouble(i, "treemoney")));
                    this.dw_prevMonth.SetItemDouble(i, "data1", this.dw_prevMonthList.GetItemDouble(i, "treemoney"));
                }
            }

            // 자료가 없을 때
            if (this.dw_prevMonthList.RowCount == 0) {
                // An empty period gets the same single placeholder row with the value 1 as in
                // readData.
                this.dw_prevMonthList.InsertRow(1);
                this.dw_prevMonthList.SetItemString(1, "treeName", "자료없음");
                this.dw_prevMonthList.SetItemDouble(1, "treemoney", 1);
                this.dw_prevMonthList.SetItemDouble(1, "totalmoney", 1);

                this.dw_prevMonth.InsertRow(1);
                this.dw_prevMonth.SetItemDouble(1, "data1", 1);
            }

            oleDbConnection1.Close();

            this.dw_prevMonthList.SetRedrawOn();
            this.dw_prevMonth.SetRedrawOn();
            this.dw_prevMonthList.Refresh();
            this.dw_prevMonth.Refresh();

            return;

        }

        /// <summary>
        /// No ib_load check here. readData's own guards make the calls raised during Load return
        /// early.
        /// </summary>
        private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e) {
            // 데이터 읽기
            this.readData();
        }

        private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e) {
            // 데이터 읽기
            this.readData();
        }

        private void radioButtonDate1_CheckedChanged(object sender, System.EventArgs e) {
            this.readData();
        }

        private void radioButtonCard1_CheckedChanged(object sender, System.EventArgs e) {
            this.ib_cardCheck = true;
            this.readData();
        }

        private void labelWriteNote_Click(object sender, System.EventArgs e) {
            ((valteRen.uc_easyNote)this.Parent).setMenuView(1);
            ((valteRen.uc_easyNote)this.Parent).setTitleEvent();

        }

        /// <summary>
        /// Skipped while ib_load is set, so readData's programmatic move of these combos does not
        /// start a second comparison read.
        /// </summary>
        private void comboBoxPrevYear_SelectedIndexChanged(object sender, System.EventArgs e) {
            // 데이터 읽기
            if (this.ib_load) {
                return;
            }
            this.readPrevData();
        }

        private void comboBoxPrevMonth_SelectedIndexChanged(object sender, System.EventArgs e) {
            // 데이터 읽기
            if (this.ib_load) {
                return;
            }
            this.readPrevData();
        }

        private void buttonSetHopePurpose_Click(object sender, System.EventArgs e) {
            ((valteRen.uc_easyNote)this.Parent).goToHopePurposeEvent();
        }

        private void labelSaveMemo_Click(object sender, System.EventArgs e) {
            this.saveMonthGoal();
        }

        /// <summary>
        /// Writes the memo to every row of lanrerelSetupTable. An empty or blank memo is stored as one
        /// space. Other text goes through a positional parameter and is trimmed first.
        /// </summary>
        private void saveMonthGoal() {
            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) {
                this.oleDbConnection1.Open();
            }
            bool lb_useParam = false;
            string ls_sql = " update ";
            ls_sql += "\t\tlanrerelSetupTable ";
            ls_sql += "\tset ";
            if (this.textBoxMemo.Text.Trim() == "") {
                ls_sql += "\t\tphotoMemo = ' '";
            } else {
                ls_sql += "\t\tphotoMemo = ?";
                lb_useParam = true;
            }
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            if (lb_useParam) {
                this.oleDbCommand1.Parameters.AddWithValue("?", this.textBoxMemo.Text.Trim());
            }
            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();

            MessageBox.Show("저장하였습니다.","유리트",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void dw_thisMonthList_Click(object sender, System.EventArgs e) {
            
        }

        private void dw_prevMonthList_Click(object sender, System.EventArgs e) {
         
                // A click on an empty list, or outside any row, opens nothing.
                if (this.dw_prevMonthList.RowCount == 0) {
                    return;
                }

                // ObjectUnderMouse gives the row under the pointer. The range check drops clicks
                // above the first row or below the last.
                int li_row = this.dw_prevMonthList.ObjectUnderMouse.RowNumber;
                if (li_row < 1 || li_row > this.dw_prevMonthList.RowCount) {
                    return;
                }

                // treeid 0 marks the folded "[그외]" row set by readPrevData.
                int li_idx = System.Convert.ToInt32(this.dw_prevMonthList.GetItemDouble(li_row, "treeid"));
                mideNix.FormMiniNote fordail = new mideNix.FormMiniNote("C", 	this.dw_prevMonthList.GetItemString(li_row, "treename"), System.Convert.ToInt32(this.dw_prevMonthList.GetItemDouble(li_row, "treeid")), this.is_prevMonthFrom, this.is_prevMonthTo);

                // For the folded row, the ids of rows 1 to 11 are passed to deleteTreeID before
                // the form is shown. The loop stops early when the list has fewer rows.
                if (li_idx == 0) {
                    for (int i = 1; i < 12; i++) {
                        if (i > this.dw_prevMonthList.RowCount) {
                            break;
                        }
                        fordail.deleteTreeID(this.dw_prevMonthList.GetItemDouble(i, "treeid"));
                    }
                }
                fordail.Show();
         
        }

        private void labelIncome_Click(object sender, System.EventArgs e) {

            // Opens the same form as label2_Click, which is wired to labelIncomeTitle, for the
            // current period.
            mideNix.FormMiniNote fordail = new mideNix.FormMiniNote("C", 1, is_thisMonthFrom, is_thisMonthTo);
            fordail.Show();

        }

        private void labelOutput_Click(object sender, System.EventArgs e) {
            // labelOutputTitle_Click passes the same arguments, so the title and the amount open
            // the same form.
            mideNix.FormMiniNote fordail = new mideNix.FormMiniNote("C", 10, is_thisMonthFrom, is_thisMonthTo);
            fordail.Show();
        }

        private void labelFixed_Click(object sender, System.EventArgs e) {

            // labelFixedTitle_Click opens the same form with the same arguments.
            mideNix.FormMiniNote fordail = new mideNix.FormMiniNote("C", 19, is_thisMonthFrom, is_thisMonthTo);
            fordail.Show();

        }

        private void labelInsure_Click(object sender, System.EventArgs e) {
            // labelInsureTitle_Click opens the same form with the same arguments.
            mideNix.FormMiniNote fordail = new mideNix.FormMiniNote("C", 20, is_thisMonthFrom, is_thisMonthTo);
            fordail.Show();
        }

        /// <summary>
        /// Current-period list rows open their detail form here on mouse-up, with the same row
        /// check and folded-row handling as dw_prevMonthList_Click.
        /// </summary>
        private void dw_thisMonthList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            if (this.dw_thisMonthList.RowCount == 0) {
                return;
            }

            int li_row = this.dw_thisMonthList.ObjectUnderMouse.RowNumber;
            if (li_row < 1 || li_row > this.dw_thisMonthList.RowCount) {
                return;
            }

            // treeid 0 marks the "[그외]" row built in readData, and its form gets the ids of rows 1
            // to 11 through deleteTreeID.
            int li_idx = System.Convert.ToInt32(this.dw_thisMonthList.GetItemDouble(li_row, "treeid"));
            mideNix.FormMiniNote fordail = new mideNix.FormMiniNote("C", 	this.dw_thisMonthList.GetItemString(li_row, "treename"), System.Convert.ToInt32(this.dw_thisMonthList.GetItemDouble(li_row, "treeid")), this.is_thisMonthFrom, this.is_thisMonthTo);

            if (li_idx == 0) {
                for (int i = 1; i < 12; i++) {
                    if (i > this.dw_thisMonthList.RowCount) {
                        break;
                    }
                    fordail.deleteTreeID(this.dw_thisMonthList.GetItemDouble(i, "treeid"));
                }
            }
            fordail.Show();
        }

        private void labelGoToHopePurpose_Click(object sender, System.EventArgs e) {
            ((valteRen.uc_easyNote)this.Parent).goToHopePurposeEvent();
        }
        private void labelGoToOpenNote_Click(object sender, System.EventArgs e) {
            ((valteRen.uc_easyNote)this.Parent).goToOpenNoteEvent();
        }

        private void labelSave_Click(object sender, System.EventArgs e) {
            // Savings and fund amounts and their titles open FormMiniNoteBank instead of
            // FormMiniNote, with the current period bounds.
            FormMiniNoteBank ls = new FormMiniNoteBank("C", 21, is_thisMonthFrom, is_thisMonthTo);
            ls.Show();
        }

        private void labelFund_Click(object sender, System.EventArgs e) {
            // labelFundTitle_Click passes the same arguments.
            FormMiniNoteBank ls = new FormMiniNoteBank("C", 22, is_thisMonthFrom, is_thisMonthTo);
            ls.Show();
        }

        private void panel4_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {

        }

        private void labelOutputTitle_Click(object sender, System.EventArgs e) {
            mideNix.FormMiniNote fordail = new mideNix.FormMiniNote("C", 10, is_thisMonthFrom, is_thisMonthTo);
            fordail.Show();
        }

        private void labelFixedTitle_Click(object sender, System.EventArgs e) {
            mideNix.FormMiniNote fordail = new mideNix.FormMiniNote("C", 19, is_thisMonthFrom, is_thisMonthTo);
            fordail.Show();
        }

        private void labelSaveTitle_Click(object sender, System.EventArgs e) {
            FormMiniNoteBank ls = new FormMiniNoteBank("C", 21, is_thisMonthFrom, is_thisMonthTo);
            ls.Show();
        }

        private void labelInsureTitle_Click(object sender, System.EventArgs e) {
            mideNix.FormMiniNote fordail = new mideNix.FormMiniNote("C", 20, is_thisMonthFrom, is_thisMonthTo);
            fordail.Show();
        }

        private void labelFundTitle_Click(object sender, System.EventArgs e) {
            FormMiniNoteBank ls = new FormMiniNoteBank("C", 22, is_thisMonthFrom, is_thisMonthTo);
            ls.Show();
        }

        private void checkBoxSetStartMenu_CheckedChanged(object sender, System.EventArgs e) {
            // Skipped while ib_load is set, so the value Load reads is not written straight back.
            if (this.ib_load) {
                return;
            }

            if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed) {
                this.oleDbConnection1.Open();
            }
            // The update has no WHERE clause, so it sets startMenuIndex on every row of
            // lanrerelSetupTable: 1 when checked, 0 when not.
            string ls_sql = " update ";
            ls_sql += "\t\tlanrerelSetupTable ";
            ls_sql += "\tset ";
                if (this.checkBoxSetStartMenu.Checked) {
                    ls_sql += "\t\tstartMenuIndex = 1";
                } else {
                    ls_sql += "\t\tstartMenuIndex = 0";
                }
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();
        }
    }
}
