/*
 * Manages loans. Loans live in lanrerelLoan.mdb, reached through oleDbConnection2, and appear in
 * dw_loanList. Their repayment entries, bank postings, fixed-output records and category tree live
 * in lanrerelData.mdb, reached through oleDbConnection1, and appear in dw_detail and the
 * fixed-output panel. When the list has rows, readLoanList fills it, selects row 1 and runs
 * readDetail, readFixedOutput and showStatus, the same chain a loan row focus change runs. Edits
 * set a row's row_status to "I" or "U" and raise ib_saveChk or ib_detailSaveChk, and saveLoan and
 * saveDetail write only rows marked that way. The reset and retrieve flags wrap programmatic
 * Reset, InsertRow and DeleteRow calls so that the DataWindow events these calls raise are
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Lanrerel;
using Sybase.DataWindow;

namespace mideNix
{
    public class uc_loan : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The image labels act as toolbar buttons through their Click handlers. labelLoanAdd,
        /// labelLoanDelete and labelLoanSave work on dw_loanList. labelLoanDetailAdd,
        /// labelLoanDetailDelete and labelLoanDetailSave work on dw_detail. labelFixedOutputSave
        /// saves the fixed-output panel.
        /// </summary>
        private System.Windows.Forms.Label labelLoanSave;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelLoanAdd;
        private System.Windows.Forms.Label labelLoanDetailDelete;
        private System.Windows.Forms.Label labelLoanDetailSave;
        private System.Windows.Forms.Label labelLoanDelete;
        private System.Windows.Forms.Label labelLoanDetailAdd;
        /// <summary>
        /// Loan grid; its DataWindow object and library are set again in the constructor. Row
        /// numbers are 1-based. Besides the loanList fields, it carries row_status ("I" for a row
        /// not yet inserted, "U" for an edited saved row), treefullpath (the display path of
        /// loantree) and loannow (computed in readLoanList).
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_loanList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Repayment entries of the loan in the current dw_loanList row, read from noteDetail by
        /// loanID. The code uses the columns noteid, detaildate (yyyyMMdd text), detailmemo,
        /// detailmoney, bankid, paytype, olddetailmoney and row_status. Its bankID column is a
        /// dropdown that loadBankList fills.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_detail;
        /// <summary>
        /// Index 0 is cash and index 1 is bank account. saveFixedCheck stores notePay 0 for cash
        /// and 2 for bank, and readFixedOutput maps any non-zero notePay back to index 1. Changing
        /// the selection shows or hides the bank combo.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxPayType;
        /// <summary>
        /// Schedule type. The item order (yearly, monthly, weekly, quarterly, biweekly) makes each
        /// index equal to the dateType code saved in fixedOutput, so readFixedOutput puts the
        /// stored code straight into SelectedIndex. Any change resets textBoxDate to its
        /// placeholder.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxDateType;
        /// <summary>
        /// Shows or hides groupBoxFixedOutput. readLoanList and dw_loanList_RowFocusChanged also
        /// set it from the loan's fixed column, which fires the same CheckedChanged handler as a
        /// user click.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxFixedOutput;
        private System.Windows.Forms.TextBox textBoxMemo;
        private System.Windows.Forms.GroupBox groupBoxFixedOutput;
        /// <summary>
        /// Bank names for the fixed-output panel. comboBoxBankID holds the matching bank IDs at the
        /// same indexes, and comboBoxBank_MouseDown refills both together.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxBank;
        /// <summary>
        /// Amount with thousands separators, such as "1,200,000"; commas are stripped before
        /// Convert.ToInt32 in saveFixedCheck.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxMoney;
        /// <summary>
        /// Holds either the placeholder "클릭" or the schedule day written by textBoxDate_Enter. That
        /// is "MM/DD" for yearly, "N 일" or "월말" for monthly, a weekday name for weekly, or the
        /// literal "분기" or "격주". textBoxDate_Enter also parses this text back to preset the picker
        /// dialog.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxDate;
        private System.Windows.Forms.Label labelFixedOutputSave;
        private System.Windows.Forms.Label labelFixed1;
        private System.Windows.Forms.Label labelFixed2;
        private System.Windows.Forms.Label labelFixed3;
        private System.Windows.Forms.Label labelFixed4;
        private System.Windows.Forms.Label labelFixed5;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Items "1" to "12". The selected index plus one is the number of months showStatus looks
        /// back, and the bare index is what loanSetup.recentMonth stores.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxRecentMonth;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// When checked, showStatus sums repayments of every loan in loanList instead of only the
        /// current row's loan. Its state is persisted as allLoan 'Y' or 'N' in loanSetup.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxAllLoan;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Share of income spent on repayments, filled by showStatus; labelOutputPernect is the
        /// same figure for expenses.
        /// </summary>
        private System.Windows.Forms.Label labelIncomePercent;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label labelOutputPernect;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        /// <summary>
        /// labelTotalLoan shows repayments within the showStatus window and labelMonthLoan shows
        /// their monthly average. labelTotalIncome and labelTotalOutput show the window's ledger
        /// income and expense.
        /// </summary>
        private System.Windows.Forms.Label labelTotalLoan;
        private System.Windows.Forms.Label labelMonthLoan;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label labelTotalOutput;
        private System.Windows.Forms.Label labelTotalIncome;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        /// <summary>
        /// Ledger database lanrerelData.mdb; noteDetail, bankDetail, treeTable, bankTable and
        /// fixedOutput are all queried through this connection.
        /// </summary>
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        /// <summary>
        /// Loan database lanrerelLoan.mdb, holding loanList and loanSetup. showStatus keeps a
        /// reader open on this connection while it runs queries on oleDbConnection1.
        /// </summary>
        private System.Data.OleDb.OleDbConnection oleDbConnection2;
        /// <summary>
        /// Both command fields are reassigned to a new OleDbCommand before each statement and
        /// disposed after it runs.
        /// </summary>
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
        private System.Data.OleDb.OleDbCommand oleDbCommand2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components;
        
        // 추가된 내용
        private Point ip_nowMousePosition = System.Windows.Forms.Control.MousePosition;

        //현재 로직상 리셋과 리트리브 당시 changed 이벤트가 발생하여 비정상적인 작동을 하기떄문에 이를 방지하기위함
        private bool ib_resetChk;
        /// <summary>
        /// ib_resetChk, declared just above, and ib_retrieveChk are raised around Reset, InsertRow
        /// and DeleteRow on dw_loanList. The loan grid's ItemChanged, RowFocusChanging and
        /// RowFocusChanged handlers return at once while either one is true. readLoanList keeps
        /// ib_retrieveChk up until its readDetail, readFixedOutput and showStatus calls have
        /// finished.
        /// </summary>
        private bool ib_retrieveChk;
        /// <summary>
        /// Raised by readDetail and the delete handler while dw_detail is reset or filled, so
        /// dw_detail_ItemChanged and dw_detail_RowFocusChanging ignore the events those calls
        /// raise.
        /// </summary>
        private bool ib_detailResetChk;
        /// <summary>
        /// Marks pending loan-list edits. Item changes, the calculator, the tree picker,
        /// labelLoanAdd_Click and deletion of a saved loan set it. saveLoan refuses to run while it
        /// is false and clears it after writing.
        /// </summary>
        private bool ib_saveChk;
        /// <summary>
        /// Marks pending repayment edits. dw_detail item changes, the popups and deletion of a
        /// saved entry set it. Both row focus handlers of dw_loanList prompt to save while it is
        /// true, and saveDetail clears it.
        /// </summary>
        private bool ib_detailSaveChk;

        // 다음 등록일, 다음 등록주
        private string is_nextRegisterDay = "";
        /// <summary>
        /// Holds the weekday code (0 = Sunday) of the next registration date. is_nextRegisterDay,
        /// just above, holds that date as yyyyMMdd text, and textBoxDate_Enter sets both.
        /// readFixedOutput resets them and then loads the stored nextRegister, and saveFixedCheck
        /// writes is_nextRegisterDay.
        /// </summary>
        private int ii_nextRegisterWeek = -1;

        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Hidden twin of comboBoxBank. Item i is the boxed Int32 bankID of bank name i, so a bank
        /// ID is looked up through comboBoxBank.SelectedIndex.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxBankID;

        // 스토리지 장소
        private string is_storeageLocation = "";

        /// <summary>
        /// Raised while loadSetup applies stored settings. While it is true,
        /// comboBoxRecentMonth_SelectedIndexChanged and checkBoxAllLoan_CheckedChanged neither
        /// write the settings back to loanSetup nor run showStatus.
        /// </summary>
        private bool ib_setupChk;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label26;
        /// <summary>
        /// radioButton1 selects loans with loanStatus 1 and radioButton2 selects those with
        /// loanStatus 0. readLoanList reads radioButton1.Checked to build its WHERE clause.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        /// <summary>
        /// Caption of comboBoxBank; both are hidden when the pay type is cash.
        /// </summary>
        private System.Windows.Forms.Label labelBank;
        private System.Windows.Forms.Label label1;
        
        /// <summary>
        /// Reads the storage setting from uc_main, builds both Jet connection strings from it and
        /// rebinds both DataWindows to the library in the startup folder. Nothing is opened here;
        /// the data methods open connections when they need them.
        /// </summary>
        public uc_loan()
        {
            // 윈도우 디자이너에 필요합니다.
            InitializeComponent();

            // 스토리지 장소
            string ls_storageLocation = uc_main.getStorageLocation();
            // The raw setting is kept for the popup forms, which receive it as a constructor
            // argument; only the local copy is turned into a folder. A value of "C" means the
            // startup folder, and any other value is taken as the folder that holds the .mdb
            // files.
            this.is_storeageLocation = ls_storageLocation;
            if (ls_storageLocation == "C") {
                ls_storageLocation = System.Windows.Forms.Application.StartupPath;
            }

            // 시작경로
            string ls_startLocation = System.Windows.Forms.Application.StartupPath;

            // 데이터 베이스 접속
            this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_storageLocation + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
            // The second connection points at a different file, lanrerelLoan.mdb, in the same
            // folder. Apart from the file name, it differs from the first only by its database
            // password entry.
            this.oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_storageLocation + "\\lanrerelLoan.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=1";

            // DW 연결
            this.dw_loanList.DataWindowObject = "dw_loanlist";
            // The library path set in the designer is replaced by yuritdw.pbl in the startup
            // folder. This path does not follow the storage setting used for the databases.
            this.dw_loanList.LibraryList = ls_startLocation + "\\yuritdw.pbl";
            this.dw_detail.DataWindowObject = "dw_loandetail";
            this.dw_detail.LibraryList = ls_startLocation + "\\yuritdw.pbl";
            this.dw_loanList.SetRedrawOn();
            this.dw_detail.SetRedrawOn();
        }

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // toolTip1 was created with components as its container, so disposing the container
            // also disposes the tooltip.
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
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uc_loan));
            this.labelLoanSave = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelLoanAdd = new System.Windows.Forms.Label();
            this.labelLoanDetailDelete = new System.Windows.Forms.Label();
            this.labelLoanDetailSave = new System.Windows.Forms.Label();
            this.labelLoanDelete = new System.Windows.Forms.Label();
            this.labelLoanDetailAdd = new System.Windows.Forms.Label();
            this.dw_loanList = new Sybase.DataWindow.DataWindowControl();
            this.dw_detail = new Sybase.DataWindow.DataWindowControl();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelBank = new System.Windows.Forms.Label();
            this.comboBoxPayType = new System.Windows.Forms.ComboBox();
            this.comboBoxDateType = new System.Windows.Forms.ComboBox();
            this.checkBoxFixedOutput = new System.Windows.Forms.CheckBox();
            this.textBoxMemo = new System.Windows.Forms.TextBox();
            this.groupBoxFixedOutput = new System.Windows.Forms.GroupBox();
            this.comboBoxBankID = new System.Windows.Forms.ComboBox();
            this.comboBoxBank = new System.Windows.Forms.ComboBox();
            this.textBoxMoney = new System.Windows.Forms.TextBox();
            this.textBoxDate = new System.Windows.Forms.TextBox();
            this.labelFixedOutputSave = new System.Windows.Forms.Label();
            this.labelFixed1 = new System.Windows.Forms.Label();
            this.labelFixed2 = new System.Windows.Forms.Label();
            this.labelFixed3 = new System.Windows.Forms.Label();
            this.labelFixed4 = new System.Windows.Forms.Label();
            this.labelFixed5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxRecentMonth = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBoxAllLoan = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.labelIncomePercent = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.labelOutputPernect = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.labelTotalLoan = new System.Windows.Forms.Label();
            this.labelMonthLoan = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.labelTotalOutput = new System.Windows.Forms.Label();
            this.labelTotalIncome = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBoxFixedOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelLoanSave
            // 
            this.labelLoanSave.BackColor = System.Drawing.Color.White;
            this.labelLoanSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelLoanSave.Image = ((System.Drawing.Image)(resources.GetObject("labelLoanSave.Image")));
            this.labelLoanSave.Location = new System.Drawing.Point(738, 5);
            this.labelLoanSave.Name = "labelLoanSave";
            this.labelLoanSave.Size = new System.Drawing.Size(65, 23);
            this.labelLoanSave.TabIndex = 4;
            this.labelLoanSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelLoanSave.Click += new System.EventHandler(this.labelSave_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(820, 550);
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // labelLoanAdd
            // 
            this.labelLoanAdd.BackColor = System.Drawing.Color.White;
            this.labelLoanAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelLoanAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelLoanAdd.Image")));
            this.labelLoanAdd.Location = new System.Drawing.Point(604, 5);
            this.labelLoanAdd.Name = "labelLoanAdd";
            this.labelLoanAdd.Size = new System.Drawing.Size(65, 23);
            this.labelLoanAdd.TabIndex = 10;
            this.labelLoanAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelLoanAdd.Click += new System.EventHandler(this.labelLoanAdd_Click);
            // 
            // labelLoanDetailDelete
            // 
            this.labelLoanDetailDelete.BackColor = System.Drawing.Color.White;
            this.labelLoanDetailDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelLoanDetailDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelLoanDetailDelete.Image")));
            this.labelLoanDetailDelete.Location = new System.Drawing.Point(672, 254);
            this.labelLoanDetailDelete.Name = "labelLoanDetailDelete";
            this.labelLoanDetailDelete.Size = new System.Drawing.Size(65, 23);
            this.labelLoanDetailDelete.TabIndex = 12;
            this.labelLoanDetailDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelLoanDetailDelete.Click += new System.EventHandler(this.labelLoanDetailDelete_Click);
            // 
            // labelLoanDetailSave
            // 
            this.labelLoanDetailSave.BackColor = System.Drawing.Color.White;
            this.labelLoanDetailSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelLoanDetailSave.Image = ((System.Drawing.Image)(resources.GetObject("labelLoanDetailSave.Image")));
            this.labelLoanDetailSave.Location = new System.Drawing.Point(739, 254);
            this.labelLoanDetailSave.Name = "labelLoanDetailSave";
            this.labelLoanDetailSave.Size = new System.Drawing.Size(65, 23);
            this.labelLoanDetailSave.TabIndex = 13;
            this.labelLoanDetailSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelLoanDetailSave.Click += new System.EventHandler(this.labelLoanDetailSave_Click);
            // 
            // labelLoanDelete
            // 
            this.labelLoanDelete.BackColor = System.Drawing.Color.White;
            this.labelLoanDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelLoanDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelLoanDelete.Image")));
            this.labelLoanDelete.Location = new System.Drawing.Point(671, 5);
            this.labelLoanDelete.Name = "labelLoanDelete";
            this.labelLoanDelete.Size = new System.Drawing.Size(65, 23);
            this.labelLoanDelete.TabIndex = 14;
            this.labelLoanDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelLoanDelete.Click += new System.EventHandler(this.labelLoanDelete_Click);
            // 
            // labelLoanDetailAdd
            // 
            this.labelLoanDetailAdd.BackColor = System.Drawing.Color.White;
            this.labelLoanDetailAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelLoanDetailAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelLoanDetailAdd.Image")));
            this.labelLoanDetailAdd.Location = new System.Drawing.Point(605, 254);
            this.labelLoanDetailAdd.Name = "labelLoanDetailAdd";
            this.labelLoanDetailAdd.Size = new System.Drawing.Size(65, 23);
            this.labelLoanDetailAdd.TabIndex = 15;
            this.labelLoanDetailAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelLoanDetailAdd.Click += new System.EventHandler(this.labelLoanDetailAdd_Click);
            // 
            // dw_loanList
            // 
            this.dw_loanList.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_loanList.DataWindowObject = "dw_loanlist";
            this.dw_loanList.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_loanList.Icon")));
            this.dw_loanList.LibraryList = "E:\\Project\\유리트 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_loanList.Location = new System.Drawing.Point(8, 36);
            this.dw_loanList.Name = "dw_loanList";
            this.dw_loanList.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.HorizontalAndVertical;
            this.dw_loanList.Size = new System.Drawing.Size(804, 188);
            this.dw_loanList.TabIndex = 16;
            this.dw_loanList.Text = "dataWindowControl1";
            this.dw_loanList.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_loanList_ItemChanged);
            this.dw_loanList.DoubleClick += new System.EventHandler(this.dw_loanList_DoubleClick);
            this.dw_loanList.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_loanList_ItemFocusChanged);
            this.dw_loanList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_loanList_MouseDown);
            this.dw_loanList.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_loanList_RowFocusChanged);
            this.dw_loanList.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_loanList_RowFocusChanging);
            this.dw_loanList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_loanList_MouseMove);
            // 
            // dw_detail
            // 
            this.dw_detail.DataWindowObject = "dw_loandetail";
            this.dw_detail.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_detail.Icon")));
            this.dw_detail.LibraryList = "C:\\Program Files\\CyraRia\\lanrerel\\yuritdw.pbl";
            this.dw_detail.Location = new System.Drawing.Point(340, 288);
            this.dw_detail.Name = "dw_detail";
            this.dw_detail.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_detail.Size = new System.Drawing.Size(472, 243);
            this.dw_detail.TabIndex = 17;
            this.dw_detail.Text = "dataWindowControl1";
            this.dw_detail.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_detail_ItemChanged);
            this.dw_detail.DoubleClick += new System.EventHandler(this.dw_detail_DoubleClick);
            this.dw_detail.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_detail_ItemFocusChanged);
            this.dw_detail.Click += new System.EventHandler(this.dw_detail_Click);
            this.dw_detail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_detail_MouseDown);
            this.dw_detail.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_detail_RowFocusChanging);
            this.dw_detail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_detail_MouseMove);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(9, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 15);
            this.label2.TabIndex = 19;
            this.label2.Text = "주기";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(103, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 15);
            this.label3.TabIndex = 20;
            this.label3.Text = "일자";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(9, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 15);
            this.label4.TabIndex = 21;
            this.label4.Text = "상세설명";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(9, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 15);
            this.label5.TabIndex = 22;
            this.label5.Text = "금액";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(177, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 15);
            this.label6.TabIndex = 23;
            this.label6.Text = "유형";
            // 
            // labelBank
            // 
            this.labelBank.BackColor = System.Drawing.Color.White;
            this.labelBank.Location = new System.Drawing.Point(121, 55);
            this.labelBank.Name = "labelBank";
            this.labelBank.Size = new System.Drawing.Size(61, 15);
            this.labelBank.TabIndex = 24;
            this.labelBank.Text = "출금은행";
            // 
            // comboBoxPayType
            // 
            this.comboBoxPayType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboBoxPayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPayType.Items.AddRange(new object[] {
            "현금",
            "통장"});
            this.comboBoxPayType.Location = new System.Drawing.Point(215, 24);
            this.comboBoxPayType.Name = "comboBoxPayType";
            this.comboBoxPayType.Size = new System.Drawing.Size(55, 20);
            this.comboBoxPayType.TabIndex = 29;
            this.comboBoxPayType.SelectedIndexChanged += new System.EventHandler(this.comboBoxPayType_SelectedIndexChanged);
            // 
            // comboBoxDateType
            // 
            this.comboBoxDateType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboBoxDateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDateType.Items.AddRange(new object[] {
            "매년",
            "매월",
            "매주",
            "분기",
            "격주"});
            this.comboBoxDateType.Location = new System.Drawing.Point(40, 25);
            this.comboBoxDateType.Name = "comboBoxDateType";
            this.comboBoxDateType.Size = new System.Drawing.Size(49, 20);
            this.comboBoxDateType.TabIndex = 27;
            this.comboBoxDateType.SelectedIndexChanged += new System.EventHandler(this.comboBoxDateType_SelectedIndexChanged);
            // 
            // checkBoxFixedOutput
            // 
            this.checkBoxFixedOutput.BackColor = System.Drawing.Color.White;
            this.checkBoxFixedOutput.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBoxFixedOutput.Location = new System.Drawing.Point(34, 384);
            this.checkBoxFixedOutput.Name = "checkBoxFixedOutput";
            this.checkBoxFixedOutput.Size = new System.Drawing.Size(279, 24);
            this.checkBoxFixedOutput.TabIndex = 28;
            this.checkBoxFixedOutput.Text = "여기를 체크하시면 고정 지출 관리가 됩니다.";
            this.checkBoxFixedOutput.UseVisualStyleBackColor = false;
            this.checkBoxFixedOutput.MouseDown += new System.Windows.Forms.MouseEventHandler(this.checkBoxFixedOutput_MouseDown);
            this.checkBoxFixedOutput.CheckedChanged += new System.EventHandler(this.checkBoxFixedOutput_CheckedChanged);
            // 
            // textBoxMemo
            // 
            this.textBoxMemo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.textBoxMemo.Location = new System.Drawing.Point(70, 80);
            this.textBoxMemo.Name = "textBoxMemo";
            this.textBoxMemo.Size = new System.Drawing.Size(126, 21);
            this.textBoxMemo.TabIndex = 32;
            // 
            // groupBoxFixedOutput
            // 
            this.groupBoxFixedOutput.BackColor = System.Drawing.Color.White;
            this.groupBoxFixedOutput.Controls.Add(this.comboBoxBankID);
            this.groupBoxFixedOutput.Controls.Add(this.comboBoxBank);
            this.groupBoxFixedOutput.Controls.Add(this.textBoxMoney);
            this.groupBoxFixedOutput.Controls.Add(this.comboBoxPayType);
            this.groupBoxFixedOutput.Controls.Add(this.comboBoxDateType);
            this.groupBoxFixedOutput.Controls.Add(this.textBoxDate);
            this.groupBoxFixedOutput.Controls.Add(this.label2);
            this.groupBoxFixedOutput.Controls.Add(this.label3);
            this.groupBoxFixedOutput.Controls.Add(this.label6);
            this.groupBoxFixedOutput.Controls.Add(this.labelBank);
            this.groupBoxFixedOutput.Controls.Add(this.label5);
            this.groupBoxFixedOutput.Controls.Add(this.textBoxMemo);
            this.groupBoxFixedOutput.Controls.Add(this.label4);
            this.groupBoxFixedOutput.Controls.Add(this.labelFixedOutputSave);
            this.groupBoxFixedOutput.Location = new System.Drawing.Point(34, 410);
            this.groupBoxFixedOutput.Name = "groupBoxFixedOutput";
            this.groupBoxFixedOutput.Size = new System.Drawing.Size(280, 112);
            this.groupBoxFixedOutput.TabIndex = 31;
            this.groupBoxFixedOutput.TabStop = false;
            this.groupBoxFixedOutput.Text = "고정 지출 관리";
            this.groupBoxFixedOutput.Visible = false;
            // 
            // comboBoxBankID
            // 
            this.comboBoxBankID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBankID.Location = new System.Drawing.Point(192, 10);
            this.comboBoxBankID.Name = "comboBoxBankID";
            this.comboBoxBankID.Size = new System.Drawing.Size(38, 20);
            this.comboBoxBankID.TabIndex = 34;
            this.comboBoxBankID.Visible = false;
            // 
            // comboBoxBank
            // 
            this.comboBoxBank.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboBoxBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBank.Location = new System.Drawing.Point(178, 51);
            this.comboBoxBank.MaxDropDownItems = 15;
            this.comboBoxBank.Name = "comboBoxBank";
            this.comboBoxBank.Size = new System.Drawing.Size(93, 20);
            this.comboBoxBank.TabIndex = 31;
            this.comboBoxBank.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBoxBank_MouseDown);
            // 
            // textBoxMoney
            // 
            this.textBoxMoney.Cursor = System.Windows.Forms.Cursors.Hand;
            this.textBoxMoney.Location = new System.Drawing.Point(40, 51);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.Size = new System.Drawing.Size(73, 21);
            this.textBoxMoney.TabIndex = 30;
            this.textBoxMoney.Text = "0";
            this.textBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxMoney.Enter += new System.EventHandler(this.textBoxMoney_Enter);
            // 
            // textBoxDate
            // 
            this.textBoxDate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.textBoxDate.Location = new System.Drawing.Point(136, 24);
            this.textBoxDate.Name = "textBoxDate";
            this.textBoxDate.Size = new System.Drawing.Size(36, 21);
            this.textBoxDate.TabIndex = 28;
            this.textBoxDate.Text = "클릭";
            this.textBoxDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxDate.Enter += new System.EventHandler(this.textBoxDate_Enter);
            // 
            // labelFixedOutputSave
            // 
            this.labelFixedOutputSave.BackColor = System.Drawing.Color.White;
            this.labelFixedOutputSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelFixedOutputSave.Image = ((System.Drawing.Image)(resources.GetObject("labelFixedOutputSave.Image")));
            this.labelFixedOutputSave.Location = new System.Drawing.Point(203, 80);
            this.labelFixedOutputSave.Name = "labelFixedOutputSave";
            this.labelFixedOutputSave.Size = new System.Drawing.Size(65, 23);
            this.labelFixedOutputSave.TabIndex = 32;
            this.labelFixedOutputSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelFixedOutputSave.Click += new System.EventHandler(this.labelFixedOutputSave_Click);
            // 
            // labelFixed1
            // 
            this.labelFixed1.BackColor = System.Drawing.Color.White;
            this.labelFixed1.Image = ((System.Drawing.Image)(resources.GetObject("labelFixed1.Image")));
            this.labelFixed1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelFixed1.Location = new System.Drawing.Point(33, 414);
            this.labelFixed1.Name = "labelFixed1";
            this.labelFixed1.Size = new System.Drawing.Size(45, 35);
            this.labelFixed1.TabIndex = 32;
            this.labelFixed1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelFixed2
            // 
            this.labelFixed2.BackColor = System.Drawing.Color.White;
            this.labelFixed2.Location = new System.Drawing.Point(71, 410);
            this.labelFixed2.Name = "labelFixed2";
            this.labelFixed2.Size = new System.Drawing.Size(247, 61);
            this.labelFixed2.TabIndex = 33;
            this.labelFixed2.Text = "등록란을 체크하시면 고정 지출 등록란이 나옵니다. 등록하신 대출의 고정 지출은 \'고" +
    "정 지출 관리\' 메뉴에서 확인하실 수 있습니다.";
            // 
            // labelFixed3
            // 
            this.labelFixed3.BackColor = System.Drawing.Color.White;
            this.labelFixed3.Location = new System.Drawing.Point(37, 460);
            this.labelFixed3.Name = "labelFixed3";
            this.labelFixed3.Size = new System.Drawing.Size(280, 39);
            this.labelFixed3.TabIndex = 34;
            this.labelFixed3.Text = "이자에 따라 매회 납입 금액이 유동적인 대출 역시 고정 지출에서 관리하실 수 있습니" +
    "다.";
            // 
            // labelFixed4
            // 
            this.labelFixed4.BackColor = System.Drawing.Color.White;
            this.labelFixed4.Image = ((System.Drawing.Image)(resources.GetObject("labelFixed4.Image")));
            this.labelFixed4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelFixed4.Location = new System.Drawing.Point(34, 495);
            this.labelFixed4.Name = "labelFixed4";
            this.labelFixed4.Size = new System.Drawing.Size(47, 23);
            this.labelFixed4.TabIndex = 35;
            // 
            // labelFixed5
            // 
            this.labelFixed5.BackColor = System.Drawing.Color.White;
            this.labelFixed5.Location = new System.Drawing.Point(74, 494);
            this.labelFixed5.Name = "labelFixed5";
            this.labelFixed5.Size = new System.Drawing.Size(215, 27);
            this.labelFixed5.TabIndex = 36;
            this.labelFixed5.Text = "도움말과 유리트 초보자 가이드를 꼭 읽어보시기 바랍니다.";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(37, 705);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(71, 12);
            this.label8.TabIndex = 37;
            this.label8.Text = "최근";
            // 
            // comboBoxRecentMonth
            // 
            this.comboBoxRecentMonth.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboBoxRecentMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRecentMonth.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.comboBoxRecentMonth.Location = new System.Drawing.Point(70, 702);
            this.comboBoxRecentMonth.Name = "comboBoxRecentMonth";
            this.comboBoxRecentMonth.Size = new System.Drawing.Size(38, 20);
            this.comboBoxRecentMonth.TabIndex = 38;
            this.comboBoxRecentMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxRecentMonth_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(111, 706);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(162, 12);
            this.label9.TabIndex = 39;
            this.label9.Text = "개월 동안의 대출 상환 기준";
            // 
            // checkBoxAllLoan
            // 
            this.checkBoxAllLoan.BackColor = System.Drawing.Color.White;
            this.checkBoxAllLoan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBoxAllLoan.Location = new System.Drawing.Point(39, 725);
            this.checkBoxAllLoan.Name = "checkBoxAllLoan";
            this.checkBoxAllLoan.Size = new System.Drawing.Size(231, 19);
            this.checkBoxAllLoan.TabIndex = 40;
            this.checkBoxAllLoan.Text = "전체 대출 상환 내역을 기준으로 계산";
            this.checkBoxAllLoan.UseVisualStyleBackColor = false;
            this.checkBoxAllLoan.CheckedChanged += new System.EventHandler(this.checkBoxAllLoan_CheckedChanged);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(36, 757);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(154, 12);
            this.label10.TabIndex = 41;
            this.label10.Text = "설정 기간동안 상환한 금액";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(36, 777);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(120, 12);
            this.label11.TabIndex = 42;
            this.label11.Text = "월 평균 대출 상환금";
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(36, 806);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(114, 12);
            this.label12.TabIndex = 43;
            this.label12.Text = "수입 총합계";
            // 
            // labelIncomePercent
            // 
            this.labelIncomePercent.BackColor = System.Drawing.Color.White;
            this.labelIncomePercent.Location = new System.Drawing.Point(135, 821);
            this.labelIncomePercent.Name = "labelIncomePercent";
            this.labelIncomePercent.Size = new System.Drawing.Size(166, 12);
            this.labelIncomePercent.TabIndex = 44;
            this.labelIncomePercent.Text = "(수입중 00.00 % 대출 상환)";
            this.labelIncomePercent.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(36, 839);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(114, 12);
            this.label14.TabIndex = 45;
            this.label14.Text = "지출 총합계";
            // 
            // labelOutputPernect
            // 
            this.labelOutputPernect.BackColor = System.Drawing.Color.White;
            this.labelOutputPernect.Location = new System.Drawing.Point(132, 854);
            this.labelOutputPernect.Name = "labelOutputPernect";
            this.labelOutputPernect.Size = new System.Drawing.Size(168, 12);
            this.labelOutputPernect.TabIndex = 46;
            this.labelOutputPernect.Text = "(지출중 00.00 % 대출 상환)";
            this.labelOutputPernect.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.White;
            this.label16.Image = ((System.Drawing.Image)(resources.GetObject("label16.Image")));
            this.label16.Location = new System.Drawing.Point(264, 701);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(47, 42);
            this.label16.TabIndex = 47;
            // 
            // label17
            // 
            this.label17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label17.Location = new System.Drawing.Point(37, 746);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(264, 3);
            this.label17.TabIndex = 48;
            // 
            // labelTotalLoan
            // 
            this.labelTotalLoan.BackColor = System.Drawing.Color.White;
            this.labelTotalLoan.Location = new System.Drawing.Point(186, 757);
            this.labelTotalLoan.Name = "labelTotalLoan";
            this.labelTotalLoan.Size = new System.Drawing.Size(100, 14);
            this.labelTotalLoan.TabIndex = 49;
            this.labelTotalLoan.Text = "0";
            this.labelTotalLoan.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelMonthLoan
            // 
            this.labelMonthLoan.BackColor = System.Drawing.Color.White;
            this.labelMonthLoan.Location = new System.Drawing.Point(186, 777);
            this.labelMonthLoan.Name = "labelMonthLoan";
            this.labelMonthLoan.Size = new System.Drawing.Size(100, 14);
            this.labelMonthLoan.TabIndex = 50;
            this.labelMonthLoan.Text = "0";
            this.labelMonthLoan.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.White;
            this.label20.Location = new System.Drawing.Point(286, 757);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(18, 14);
            this.label20.TabIndex = 51;
            this.label20.Text = "원";
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.White;
            this.label21.Location = new System.Drawing.Point(286, 777);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(18, 14);
            this.label21.TabIndex = 52;
            this.label21.Text = "원";
            // 
            // labelTotalOutput
            // 
            this.labelTotalOutput.BackColor = System.Drawing.Color.White;
            this.labelTotalOutput.Location = new System.Drawing.Point(186, 839);
            this.labelTotalOutput.Name = "labelTotalOutput";
            this.labelTotalOutput.Size = new System.Drawing.Size(100, 14);
            this.labelTotalOutput.TabIndex = 53;
            this.labelTotalOutput.Text = "0";
            this.labelTotalOutput.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelTotalIncome
            // 
            this.labelTotalIncome.BackColor = System.Drawing.Color.White;
            this.labelTotalIncome.Location = new System.Drawing.Point(186, 805);
            this.labelTotalIncome.Name = "labelTotalIncome";
            this.labelTotalIncome.Size = new System.Drawing.Size(100, 14);
            this.labelTotalIncome.TabIndex = 54;
            this.labelTotalIncome.Text = "0";
            this.labelTotalIncome.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.White;
            this.label24.Location = new System.Drawing.Point(286, 805);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(18, 14);
            this.label24.TabIndex = 55;
            this.label24.Text = "원";
            this.label24.Click += new System.EventHandler(this.label24_Click);
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.White;
            this.label25.Location = new System.Drawing.Point(286, 838);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(18, 14);
            this.label25.TabIndex = 56;
            this.label25.Text = "원";
            // 
            // oleDbConnection1
            // 
            this.oleDbConnection1.ConnectionString = resources.GetString("oleDbConnection1.ConnectionString");
            // 
            // oleDbConnection2
            // 
            this.oleDbConnection2.ConnectionString = resources.GetString("oleDbConnection2.ConnectionString");
            // 
            // label13
            // 
            this.label13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label13.Location = new System.Drawing.Point(38, 797);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(264, 3);
            this.label13.TabIndex = 57;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.White;
            this.label15.Image = ((System.Drawing.Image)(resources.GetObject("label15.Image")));
            this.label15.Location = new System.Drawing.Point(341, 256);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(169, 22);
            this.label15.TabIndex = 58;
            this.label15.Click += new System.EventHandler(this.label15_Click);
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.SteelBlue;
            this.label18.ForeColor = System.Drawing.Color.White;
            this.label18.Location = new System.Drawing.Point(34, 276);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(83, 16);
            this.label18.TabIndex = 59;
            this.label18.Text = "현재 상환중 = ";
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.SteelBlue;
            this.label19.ForeColor = System.Drawing.Color.White;
            this.label19.Location = new System.Drawing.Point(116, 276);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(206, 16);
            this.label19.TabIndex = 60;
            this.label19.Text = "등록 당시 상환금 + 상환 목록 합계";
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.SteelBlue;
            this.label22.ForeColor = System.Drawing.Color.White;
            this.label22.Location = new System.Drawing.Point(34, 307);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(118, 16);
            this.label22.TabIndex = 61;
            this.label22.Text = "남은 대출금 = ";
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.SteelBlue;
            this.label23.ForeColor = System.Drawing.Color.White;
            this.label23.Location = new System.Drawing.Point(116, 307);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(155, 20);
            this.label23.TabIndex = 62;
            this.label23.Text = "원금 + 이자 - 현재상환중";
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.SteelBlue;
            this.label26.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label26.Location = new System.Drawing.Point(19, 257);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(307, 82);
            this.label26.TabIndex = 63;
            // 
            // radioButton1
            // 
            this.radioButton1.BackColor = System.Drawing.Color.White;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(19, 9);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(95, 20);
            this.radioButton1.TabIndex = 64;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "상환 중 대출";
            this.radioButton1.UseVisualStyleBackColor = false;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.BackColor = System.Drawing.Color.White;
            this.radioButton2.Location = new System.Drawing.Point(119, 9);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(108, 20);
            this.radioButton2.TabIndex = 65;
            this.radioButton2.Text = "상환 만료 대출";
            this.radioButton2.UseVisualStyleBackColor = false;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(227, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(304, 22);
            this.label1.TabIndex = 66;
            this.label1.Text = "남은 대출금은 [오늘 일자] 를 기준으로 계산됩니다.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uc_loan
            // 
            this.BackColor = System.Drawing.Color.Silver;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.labelTotalLoan);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.labelTotalIncome);
            this.Controls.Add(this.labelTotalOutput);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.labelMonthLoan);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.labelOutputPernect);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.labelIncomePercent);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.checkBoxAllLoan);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.comboBoxRecentMonth);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.groupBoxFixedOutput);
            this.Controls.Add(this.labelFixed5);
            this.Controls.Add(this.labelFixed4);
            this.Controls.Add(this.labelFixed3);
            this.Controls.Add(this.labelFixed2);
            this.Controls.Add(this.labelFixed1);
            this.Controls.Add(this.checkBoxFixedOutput);
            this.Controls.Add(this.dw_detail);
            this.Controls.Add(this.dw_loanList);
            this.Controls.Add(this.labelLoanDetailAdd);
            this.Controls.Add(this.labelLoanDelete);
            this.Controls.Add(this.labelLoanDetailSave);
            this.Controls.Add(this.labelLoanDetailDelete);
            this.Controls.Add(this.labelLoanAdd);
            this.Controls.Add(this.labelLoanSave);
            this.Controls.Add(this.pictureBox1);
            this.Name = "uc_loan";
            this.Size = new System.Drawing.Size(820, 550);
            this.Load += new System.EventHandler(this.uc_loan_Load);
            this.VisibleChanged += new System.EventHandler(this.uc_loan_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBoxFixedOutput.ResumeLayout(false);
            this.groupBoxFixedOutput.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Load runs loadSetup before readLoanList, so the stored month window and all-loan choice
        /// are in place when readLoanList ends by calling showStatus. The bank lists are loaded
        /// between the two calls.
        /// </summary>
        private void uc_loan_Load(object sender, System.EventArgs e)
        {
            string ls_startLocation = System.Windows.Forms.Application.StartupPath;

            // 초기 설정 값 로딩 
            this.loadSetup();
            
            // 은행 로딩 ( 을 2번해준다 원인 불명, 처음 로딩을 제대로 되지않음 )
            this.comboBoxBank_MouseDown(sender, null);  // 2번호출
            // This fills a different list from the call above: the bankID dropdown child of
            // dw_detail, not comboBoxBank. comboBoxBank_MouseDown uses neither of its arguments,
            // so passing null to it above is allowed.
            this.loadBankList();

            // 대출 목록 먼저 로딩
            this.readLoanList();
        }

        /// <summary>
        /// Sets the three combos to index 0, then overwrites the recent-month index and the
        /// all-loan box from loanSetup. If loanSetup has several rows, the last one read wins; if
        /// it has none, the defaults stay.
        /// </summary>
        private void loadSetup()
        {
            string ls_sql;
            int li_recentMonth = 0;
            bool lb_dbClosed = false;

            // Raised before the first SelectedIndex change so the month combo's handler skips its
            // write to loanSetup. Setting comboBoxDateType here also resets textBoxDate to its
            // placeholder through that combo's own handler.
            this.ib_setupChk = true;
            this.comboBoxDateType.SelectedIndex = 0;
            this.comboBoxPayType.SelectedIndex = 0;
            this.comboBoxRecentMonth.SelectedIndex = 0;

            // lb_dbClosed records whether the connection was closed, but this method closes the
            // connection at the end in either case.
            if (this.oleDbConnection2.State == ConnectionState.Closed) lb_dbClosed = true;
            if (lb_dbClosed) this.oleDbConnection2.Open();

            ls_sql = " select ";
            ls_sql = ls_sql + "		recentMonth, allLoan ";
            ls_sql = ls_sql + " from ";
            ls_sql = ls_sql + "		loanSetup ";

            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection2 );
            System.Data.OleDb.OleDbDataReader MyReader = this.oleDbCommand2.ExecuteReader();

            this.ib_setupChk = true;
            while (MyReader.Read())
            {
                // recentMonth is stored as the combo index, with 0 meaning one month. A value
                // outside 0 to 11 makes the SelectedIndex setter throw
                // ArgumentOutOfRangeException.
                li_recentMonth = MyReader.GetInt32(0);
                this.comboBoxRecentMonth.SelectedIndex = li_recentMonth;
                // Only "Y" changes the box; any other value leaves it at its designer default of
                // unchecked.
                if (MyReader.GetString(1) == "Y") this.checkBoxAllLoan.Checked = true;
            }
            // Cleared only after the loop, so the CheckedChanged fired by checking the box also
            // returns early.
            this.ib_setupChk = false;
            MyReader.Close();
            this.oleDbCommand2.Dispose();
            this.oleDbConnection2.Close();
        }

        /// <summary>
        /// Fills the summary labels for a window that ends today and starts recentMonth months
        /// back. It shows repayments of the current loan (or of all loans), their monthly average,
        /// and ledger income and expense with the share of each that went to repayments. It does
        /// nothing when the loan list is empty, so the labels keep their last values.
        /// </summary>
        private void showStatus()
        {
            if (this.dw_loanList.RowCount == 0) return;

            string ls_sql;
            bool lb_dbClosed = false;
            // Combo index 0 to 11 becomes 1 to 12 months.
            int li_recentMonth = this.comboBoxRecentMonth.SelectedIndex + 1;
            int li_totalLoan = 0;
            int li_detailLoan = 0;
            int li_i = 0;
            string ls_totLoan = "";
            string ls_tempText = "";
            string ls_tempDate = "";
            string ls_tmpDay = "";
            int li_year = 0;
            int li_month = 0;
            int li_day = 0;
            int li_TotalIncome = 0;
            int li_TotalOutput = 0;
            double lr_calcPercent = 0;

            try
            {
                // Today's date comes from the parent uc_main as yyyyMMdd text. If the parent is
                // not a uc_main, the cast throws and the date is built from the system clock
                // instead. Month and day are zero-padded, so month 3 and day 5 become "03" and
                // "05".
                ls_tempDate = ((uc_main)(this.Parent)).getNowDay();
            }
            catch (Exception e)
            {
                string es = e.Message;
                ls_tempDate = System.DateTime.Now.Year.ToString();

                if (System.DateTime.Now.Month > 9) ls_tempDate = ls_tempDate + System.DateTime.Now.Month.ToString();
                else ls_tempDate = ls_tempDate + "0" + System.DateTime.Now.Month.ToString();

                if (System.DateTime.Now.Day > 9) ls_tempDate = ls_tempDate + System.DateTime.Now.Day.ToString();
                else ls_tempDate = ls_tempDate + "0" + System.DateTime.Now.Day.ToString();
            }
            // An empty string from getNowDay also falls back to the system clock.
            if (ls_tempDate.Trim() == "")
            {
                ls_tempDate = System.DateTime.Now.Year.ToString();

                if (System.DateTime.Now.Month > 9) ls_tempDate = ls_tempDate + System.DateTime.Now.Month.ToString();
                else ls_tempDate = ls_tempDate + "0" + System.DateTime.Now.Month.ToString();

                if (System.DateTime.Now.Day > 9) ls_tempDate = ls_tempDate + System.DateTime.Now.Day.ToString();
                else ls_tempDate = ls_tempDate + "0" + System.DateTime.Now.Day.ToString();
            }

            // The Substring positions assume exactly yyyyMMdd; a string shorter than eight
            // characters makes Substring throw.
            li_year = System.Convert.ToInt32(ls_tempDate.Substring(0, 4));
            li_month = System.Convert.ToInt32(ls_tempDate.Substring(4, 2));
            li_day = System.Convert.ToInt32(ls_tempDate.Substring(6, 2));
            DateTime dt = new DateTime(li_year, li_month, li_day);

            // Computes the start of the window, later kept as yyyyMMdd text in ls_tmpDay. For a
            // one-month window on the last day of a month, the window is that whole month: day 31
            // of month 3 gives day 1 of month 3. Otherwise it starts the day after the same day
            // one month earlier: day 15 of month 4 gives day 16 of month 3. The result is clamped
            // to the month's length: day 30 of month 3 gives day 31 of month 2, clamped to 28 or
            // 29.
            if (li_recentMonth == 1)
            {
                if (System.DateTime.DaysInMonth(li_year, li_month) == li_day)
                {
                    li_day = 1;
                }
                else
                {
                    li_month = li_month - li_recentMonth;
                    if (li_month < 1)
                    {
                        li_year--;
                        li_month = li_month + 12;
                    }
                    li_day = li_day + 1;
                    if (System.DateTime.DaysInMonth(li_year, li_month) < li_day)
                    {
                        li_day = System.DateTime.DaysInMonth(li_year, li_month);
                    }
                }                
            }
            else
            {
                // For two or more months, the start is the day after today's day, N months back.
                // The year wraps once when the month drops below 1: three months from day 10 of
                // month 2 gives day 11 of month 11 of the previous year. Day 31 of month 5 with
                // two months gives day 32 of month 3, clamped to 31.
                li_month = li_month - li_recentMonth;
                if (li_month < 1)
                {
                    li_year--;
                    li_month = li_month + 12;
                }
                li_day = li_day + 1;
                if (System.DateTime.DaysInMonth(li_year, li_month) < li_day)
                {
                    li_day = System.DateTime.DaysInMonth(li_year, li_month);
                }                
            }

            // Zero-padding keeps both bounds eight characters long, so the text comparison in the
            // queries orders them like dates.
            ls_tmpDay = li_year.ToString();
            if (li_month < 10) ls_tmpDay = ls_tmpDay + "0" + li_month.ToString();
            else ls_tmpDay = ls_tmpDay + li_month.ToString();

            if (li_day < 10) ls_tmpDay = ls_tmpDay + "0" + li_day.ToString();
            else ls_tmpDay = ls_tmpDay + li_day.ToString();



            // Both connections are needed at once: loanList is read through oleDbConnection2 while
            // each loan's sum is queried on oleDbConnection1.
            if (this.oleDbConnection1.State == ConnectionState.Closed) lb_dbClosed = true;
            if (lb_dbClosed) this.oleDbConnection1.Open();

            lb_dbClosed = false;
            if (this.oleDbConnection2.State == ConnectionState.Closed) lb_dbClosed = true;
            if (lb_dbClosed) this.oleDbConnection2.Open();


            ls_sql = " select ";
            ls_sql = ls_sql + "		loanID, loanTotal ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		loanList ";
            // Without the all-loan option, only the loan in dw_loanList.CurrentRow is summed.
            if (!(this.checkBoxAllLoan.Checked ))
            {
                ls_sql = ls_sql + "	where ";
                ls_sql = ls_sql + "		loanID = " + this.dw_loanList.GetItemDouble(this.dw_loanList.CurrentRow, "loanID").ToString() ;
            }

            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection2 );
            System.Data.OleDb.OleDbDataReader MyReader = this.oleDbCommand2.ExecuteReader();

            // li_totalLoan accumulates the per-loan sums. With the all-loan option the query has
            // no WHERE, so it covers every loanList row whatever its loanStatus.
            li_totalLoan = 0;
            while (MyReader.Read())
            {
                ls_sql = " select ";
                ls_sql = ls_sql + "		sum (noteValue) ";
                ls_sql = ls_sql + "	from ";
                ls_sql = ls_sql + "		noteDetail ";
                ls_sql = ls_sql + "	where ";
                ls_sql = ls_sql + "		loanID = " + MyReader.GetInt32(0).ToString();
                // payDate (yyyyMM) joined with payDateday (dd) gives yyyyMMdd text. BETWEEN
                // compares it as text, with both bounds included.
                ls_sql = ls_sql + "		and	payDate + payDateday between '" + ls_tmpDay + "' and '" + ls_tempDate + "'" ;

                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );

                try
                {
                    // SUM over no matching rows yields DBNull, whose ToString is an empty string,
                    // so Convert.ToInt32 throws FormatException and the catch turns it into 0. Any
                    // other failure is also counted as 0.
                    li_detailLoan = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString() );
                }
                catch (Exception e)
                {
                    string es = e.Message;
                    li_detailLoan = 0;
                }

                li_totalLoan = li_totalLoan + li_detailLoan;

                this.oleDbCommand1.Dispose();
            }
            MyReader.Close();
            this.oleDbCommand2.Dispose();

            // Format "n" adds group separators and, under the usual culture setting, two decimals.
            // Cutting the last three characters drops the decimal part, so 1234567 shows as
            // "1,234,567". The same pattern formats every amount shown in this control.
            ls_totLoan = System.Convert.ToInt64(li_totalLoan.ToString() ).ToString("n");
            li_i = ls_totLoan.Length - 3;
            this.labelTotalLoan.Text = ls_totLoan.Substring(0, li_i);

            // 월 평균 상환금
            li_TotalOutput = System.Convert.ToInt32(System.Convert.ToDouble(li_totalLoan) / System.Convert.ToDouble(li_recentMonth));

            // li_TotalOutput briefly holds the monthly average: the total divided by the number of
            // months, rounded by Convert.ToInt32 to the nearest integer with ties to even. For
            // example, 100000 over 3 months gives 33333. The variable is overwritten by the
            // expense total further down.
            ls_totLoan = System.Convert.ToInt64(li_TotalOutput.ToString() ).ToString("n");
            li_i = ls_totLoan.Length - 3;
            this.labelMonthLoan.Text = ls_totLoan.Substring(0, li_i);

            // 수입 총합
            ls_sql = " select ";
            // Income is the sum of ledger entries whose category node has treeType '수입', leaving
            // out the node named '자산 설정'. The expense query below has no such exclusion.
            ls_sql = ls_sql + "		sum (noteData.noteValue) ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		noteDetail noteData, treeTable treeData";
            ls_sql = ls_sql + "	where ";
            ls_sql = ls_sql + "		treeData.treeid = noteData.nodeid ";
            ls_sql = ls_sql + "		and treeData.treeType = '수입' ";
            ls_sql = ls_sql + "		and treeData.treeName <> '자산 설정' ";
            ls_sql = ls_sql + "		and	noteData.payDate + noteData.payDateday between '" + ls_tmpDay + "' and '" + ls_tempDate + "'" ;

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );

            try
            {
                li_TotalIncome = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString() );
            }
            catch (Exception e)
            {
                string es = e.Message;
                li_TotalIncome = 0;
            }
            this.oleDbCommand1.Dispose();

            ls_totLoan = System.Convert.ToInt64(li_TotalIncome.ToString() ).ToString("n");
            li_i = ls_totLoan.Length - 3;
            this.labelTotalIncome.Text = ls_totLoan.Substring(0, li_i);

            // 수입 비율 산출
            if (li_TotalIncome == 0) lr_calcPercent = 0;
            else
            {
                // The ratio is rounded to two decimals before scaling, so the percentage moves in
                // whole steps. 300,000 repaid from 1,000,000 income gives 0.3 and shows 30, and
                // 0.12345 shows 12. Zero income shows 0 instead of dividing.
                lr_calcPercent = System.Convert.ToDouble(li_totalLoan) / System.Convert.ToDouble(li_TotalIncome);
                lr_calcPercent = System.Math.Round(lr_calcPercent, 2) * 100;
            }
            this.labelIncomePercent.Text = "(수입중 " + lr_calcPercent.ToString() + " % 대출 상환)";

            // 지출 총합
            ls_sql = " select ";
            // Expense is the sum of entries under nodes whose treeType is '지출', over the same
            // window.
            ls_sql = ls_sql + "		sum (noteData.noteValue) ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		noteDetail noteData, treeTable treeData";
            ls_sql = ls_sql + "	where ";
            ls_sql = ls_sql + "		treeData.treeid = noteData.nodeid ";
            ls_sql = ls_sql + "		and treeData.treeType = '지출' ";
            ls_sql = ls_sql + "		and	noteData.payDate + noteData.payDateday between '" + ls_tmpDay + "' and '" + ls_tempDate + "'" ;

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );

            try
            {
                li_TotalOutput = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString() );
            }
            catch (Exception e)
            {
                string es = e.Message;
                li_TotalOutput = 0;
            }
            this.oleDbCommand1.Dispose();

            ls_totLoan = System.Convert.ToInt64(li_TotalOutput.ToString() ).ToString("n");
            li_i = ls_totLoan.Length - 3;
            this.labelTotalOutput.Text = ls_totLoan.Substring(0, li_i);

            // 지출 비율 산출
            if (li_TotalOutput == 0) lr_calcPercent = 0;
            else
            {
                lr_calcPercent = System.Convert.ToDouble(li_totalLoan) / System.Convert.ToDouble(li_TotalOutput);
                lr_calcPercent = System.Math.Round(lr_calcPercent, 2) * 100;
            }
            this.labelOutputPernect.Text = "(지출중 " + lr_calcPercent.ToString() + " % 대출 상환)";
            // Both connections are closed here whether or not this method opened them.
            this.oleDbConnection1.Close();                                        
            this.oleDbConnection2.Close();
        }

        /// <summary>
        /// Rebuilds dw_loanList from loanList, filtered by the radio buttons, and computes each
        /// row's tree path and loannow. It then selects row 1 and loads that loan's detail,
        /// fixed-output data and status. The Reset discards any loan-list edits not yet saved.
        /// </summary>
        private void readLoanList()
        {
            string ls_sql = "";
            string ls_temp = "";
            // Today as yyyyMMdd from uc_main; it is the upper bound for the repayments counted in
            // loannow.
            string ls_tempDate = ((uc_main)(this.Parent)).getNowDay();
            int li_row = 0;
            int li_total = 0;
            int li_Extotal = 0;
            int li_Detail = 0;
            bool lb_dbClosed = false;
            // Redraw stays off while rows are added and is turned on again after the reader
            // closes.
            this.dw_loanList.SetRedrawOff();
            // ib_retrieveChk stays raised for the whole load, including the SetRow(1) below, so
            // the row focus handlers do not start a second load; ib_resetChk covers only the
            // Reset.
            this.ib_retrieveChk = true;
            this.ib_resetChk = true;
            this.dw_loanList.Reset();
            this.ib_resetChk = false;

            ls_sql = " select ";
            ls_sql = ls_sql + "		loanID, loanName, loanCompany, loanPartnerName, loanPhone, ";
            ls_sql = ls_sql + "		loanOriginal, loanTotal, loanNow, loanTree, fixed, loanpaytotal, loanstatus, loandate  ";
            ls_sql = ls_sql + " from ";
            ls_sql = ls_sql + "		loanList ";
            ls_sql = ls_sql + "	where ";
            if (this.radioButton1.Checked)
            {
                ls_sql = ls_sql + "		loanStatus = 1 ";
            }
            else
            {
                ls_sql = ls_sql + "		loanStatus = 0 ";
            }

            lb_dbClosed = false;
            if (this.oleDbConnection2.State == ConnectionState.Closed) lb_dbClosed = true;
            if (lb_dbClosed) this.oleDbConnection2.Open();

            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection2 );
            System.Data.OleDb.OleDbDataReader MyReader = this.oleDbCommand2.ExecuteReader();

            while (MyReader.Read())
            {
                // InsertRow(0) appends after the last row, so rows keep the reader's order.
                // row_status is not set here, so a loaded row becomes "U" only through an edit
                // handler.
                li_row = this.dw_loanList.InsertRow(0); 
                // Columns are read by ordinal from the SELECT list above, so reordering that list
                // means changing these indexes too.
                this.dw_loanList.SetItemDouble(li_row, "loanid", MyReader.GetInt32(0) );
                this.dw_loanList.SetItemString(li_row, "loancompany", MyReader.GetString(2) );
                this.dw_loanList.SetItemString(li_row, "loanpartnername", MyReader.GetString(3) );
                this.dw_loanList.SetItemString(li_row, "loanphone", MyReader.GetString(4) );
                this.dw_loanList.SetItemDouble(li_row, "loanoriginal", MyReader.GetInt32(5) );
                this.dw_loanList.SetItemDouble(li_row, "loantotal", MyReader.GetInt32(6) );
                this.dw_loanList.SetItemDouble(li_row, "loantree", MyReader.GetInt32(8) );
                this.dw_loanList.SetItemString(li_row, "loanname", MyReader.GetString(1) );
                this.dw_loanList.SetItemString(li_row, "fixed", MyReader.GetString(9) );
                this.dw_loanList.SetItemDouble(li_row, "loanstatus", MyReader.GetInt32(11) );
                this.dw_loanList.SetItemString(li_row, "loandate", MyReader.GetString(12) );

                
                try
                {
                    // loanList.loanpaytotal is shown in the loanremain column, and saveLoan writes
                    // loanremain back to loanpaytotal. A NULL there makes GetInt32 throw; the
                    // message is shown with the startup path as caption and the row keeps loading.
                    this.dw_loanList.SetItemDouble(li_row, "loanremain", MyReader.GetInt32(10) );
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, System.Windows.Forms.Application.StartupPath );
                }
                
                // getFullTreePath opens and closes oleDbConnection1 itself, which is why the
                // connection state is checked again inside this loop before the sum query.
                ls_temp = this.getFullTreePath(MyReader.GetInt32(8));
                this.dw_loanList.SetItemString(li_row, "treefullpath", ls_temp);

                // loannow is the loan's loantotal plus the repayments recorded in noteDetail up to
                // today. For example, loantotal 500,000 with entries of 200,000 and 300,000 gives
                // 1,000,000. No entries, or a NULL sum, adds 0 through the catch below.
                li_total = MyReader.GetInt32(6);
                li_Extotal = 0;

                // 현재 상환금
                ls_sql = " select ";
                ls_sql = ls_sql + "		sum (noteValue) ";
                ls_sql = ls_sql + "	from ";
                ls_sql = ls_sql + "		noteDetail ";
                ls_sql = ls_sql + "	where ";
                ls_sql = ls_sql + "		loanID = " + MyReader.GetInt32(0).ToString() ;
                // This filter uses noteDate and noteDateDay, while showStatus filters on payDate
                // and payDateDay; saveDetail writes the same values into both pairs.
                ls_sql = ls_sql + "		and noteDate + noteDateDay <= '" + ls_tempDate + "' ";

                lb_dbClosed = false;
                if (this.oleDbConnection1.State == ConnectionState.Closed) lb_dbClosed = true;
                if (lb_dbClosed) this.oleDbConnection1.Open();

                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
                try
                {
                    li_Extotal = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString() );
                }
                catch (Exception e)
                {
                    string es = e.Message;
                    li_Extotal = 0;
                }

                li_total = li_total + li_Extotal;
                this.oleDbCommand1.Dispose();

                this.dw_loanList.SetItemDouble(li_row, "loannow", li_total);
            }

            MyReader.Close();
            this.oleDbCommand2.Dispose();
            this.oleDbConnection1.Close();                                        
            this.oleDbConnection2.Close();                                        

            this.dw_loanList.SetRedrawOn();
            // With no rows nothing below runs, so the detail grid, fixed-output panel and status
            // labels are not refreshed here.
            if (this.dw_loanList.RowCount > 0)
            {
                // SetRow(1) runs while ib_retrieveChk is raised, so the focus handlers return
                // early and the calls below do the loading.
                this.dw_loanList.SetRow(1);
                this.dw_loanList.SelectRow(1, true);

                // Changing Checked fires checkBoxFixedOutput_CheckedChanged, which shows the panel
                // and calls readFixedOutput when the box becomes checked; readFixedOutput is
                // called again below either way.
                if (this.dw_loanList.GetItemString(1, "fixed") == "Y") this.checkBoxFixedOutput.Checked = true;
                else this.checkBoxFixedOutput.Checked = false;

                this.checkBoxFixedOutput.Text = "[" + this.dw_loanList.GetItemString(1, "loanName").ToString() + "] 대출의 자동 고정 지출 관리 ";

                // readDetail, readFixedOutput and showStatus all act on dw_loanList.CurrentRow,
                // which SetRow has just made row 1.
                this.readDetail();
                this.readFixedOutput();
                this.showStatus();
            }
            this.ib_retrieveChk = false;
            
            // With exactly one loan, the highlight set above is removed again.
            if (this.dw_loanList.RowCount == 1) 
            {
                this.dw_loanList.SelectRow(1, false);
            }

            this.dw_loanList.SetRedrawOn();
            this.dw_loanList.Refresh();
        }

        // 전체 항목 트리경로 가져오기
        private string getFullTreePath( long ai_treeID )
        {
            // Builds the display path of a treeTable node by walking treeParent links up to 0 and
            // prepending each treeName with "⇒". It then drops the first (top) segment, so nodes
            // A⇒B⇒C give "B⇒C". A node ID of 0 returns an empty string. A missing node anywhere on
            // the way replaces the whole path with the deleted-item notice.
            string ls_sql = "";
            string ls_temp = "";
            string ls_treeTitle = ai_treeID.ToString();
            int li_textPos = -99;
            int li_treePath;
            bool lb_dbClosed = false;

            if (this.oleDbConnection1.State == ConnectionState.Closed) lb_dbClosed = true;
            if (lb_dbClosed) this.oleDbConnection1.Open();

            // The long ID is converted through its text form to an int; an ID above Int32.MaxValue
            // makes Convert.ToInt32 throw OverflowException.
            li_treePath = System.Convert.ToInt32(ls_treeTitle);
            ls_temp = "";
            while (li_treePath != 0)
            {
                ls_sql = " select ";
                ls_sql = ls_sql + "		treeParent, treeName, treeType ";
                ls_sql = ls_sql + "	from ";
                ls_sql = ls_sql + "		treeTable ";
                ls_sql = ls_sql + " where ";
                ls_sql = ls_sql + "		treeID = " + li_treePath.ToString();

                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
                System.Data.OleDb.OleDbDataReader MyReader = this.oleDbCommand1.ExecuteReader();

                if (!MyReader.HasRows)
                {
                    li_treePath = 0;
                    MyReader.Close();
                    ls_temp = " [삭제된 항목] 항목 정리가 필요합니다!";
                    break;
                }
                while (MyReader.Read())
                {
                    // Each step prepends the parent's name, so after the loop the string reads
                    // from the top node down to ai_treeID's own node.
                    if (ls_temp.Trim().Length != 0) ls_temp = MyReader.GetString(1) + "⇒" + ls_temp;
                    else ls_temp = MyReader.GetString(1);
                    // The parent ID becomes the next node to look up. A top node has treeParent 0,
                    // which ends the outer loop.
                    li_treePath = MyReader.GetInt32(0);
                    MyReader.GetString(2);
                }
                MyReader.Close();
            }
            this.oleDbCommand1.Dispose();
            // oleDbConnection1 is closed even if the caller had it open, so a caller that queries
            // it afterwards must reopen it.
            this.oleDbConnection1.Close();                                        

            // The > 0 test leaves single-name paths and the deleted-item notice unchanged, since
            // neither contains the arrow. Substring starts one character after the arrow, which is
            // a single char.
            li_textPos = ls_temp.IndexOf("⇒", 0);

            if (li_textPos > 0)
            {
                ls_temp = ls_temp.Substring(li_textPos + 1, ls_temp.Length - li_textPos - 1);
            }
            return ls_temp;
        }

        private void labelDelete_Click(object sender, System.EventArgs e)
        {
                    
        }

        /// <summary>
        /// Click handler of labelLoanSave.
        /// </summary>
        private void labelSave_Click(object sender, System.EventArgs e)
        {
            this.saveLoan();
        }

        private void labelAdd_Click(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// Appends a new loan row marked "I", selects it, hides the fixed-output panel and presets
        /// the row's category to the treeTable node named '대출상환금', with its display path. If no
        /// such node exists, the row stays without a category and saveLoan refuses it until one is
        /// picked through the treefullpath column.
        /// </summary>
        private void labelLoanAdd_Click(object sender, System.EventArgs e)
        {
            int li_row = 0;
            try
            {
                li_row = this.dw_loanList.InsertRow(0);
                this.groupBoxFixedOutput.Visible = false;

                // row_status must be "I" before SetRow. The focus handlers that SetRow triggers
                // read it, and readDetail and readFixedOutput return early for an "I" row.
                this.dw_loanList.SetItemString(li_row, "row_status", "I");
                if (this.dw_loanList.CurrentRow > 0) this.dw_loanList.SelectRow(this.dw_loanList.CurrentRow, false);
                this.dw_loanList.SetRow(li_row);
                this.dw_loanList.SelectRow(li_row, true);

                // The lookup runs on the ledger connection, which is closed right after.
                if (this.oleDbConnection1.State == ConnectionState.Closed) this.oleDbConnection1.Open();

                string ls_sql = " select ";
                ls_sql = ls_sql + "		treeid ";
                ls_sql = ls_sql + "	from ";
                ls_sql = ls_sql + "		treeTable ";
                ls_sql = ls_sql + "	where ";
                ls_sql = ls_sql + "		treeName = '대출상환금' ";

                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );

                string ls_treeID = "";
                try
                {
                    // ExecuteScalar returns null when no node matches, so ToString throws and the
                    // catch leaves ls_treeID empty.
                    ls_treeID = this.oleDbCommand1.ExecuteScalar().ToString().Trim();
                }
                catch (Exception)
                {
                    ls_treeID = "";
                }
                this.oleDbCommand1.Dispose();
                this.oleDbConnection1.Close();                                        

                if (ls_treeID.Trim() == "")
                {
                    return;
                }

                int li_treeID = System.Convert.ToInt32(ls_treeID);
                string ls_fullPath = this.getFullTreePath(li_treeID);

                this.dw_loanList.SetItemDouble(li_row, "loantree", li_treeID);
                this.dw_loanList.SetItemString(li_row, "treefullpath", ls_fullPath);

                if (this.dw_loanList.GetItemString(li_row, "row_status") != "I" ) this.dw_loanList.SetItemString(li_row, "row_status", "U");
                // Moves the cursor to the loan amount column for entry.
                this.dw_loanList.SetColumn("loanOriginal");
                this.ib_saveChk = true;
            }
            catch (Exception es)
            {
                MessageBox.Show(es.Message);
            }
        }

        /// <summary>
        /// Fires for user clicks and also for the programmatic Checked changes in readLoanList,
        /// dw_loanList_RowFocusChanged and radioButton2_CheckedChanged.
        /// </summary>
        private void checkBoxFixedOutput_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.checkBoxFixedOutput.Checked)
            {
                this.groupBoxFixedOutput.Visible = true;

                this.readFixedOutput();
            }
            else
            {
                this.groupBoxFixedOutput.Visible = false;
            }
        }

        /// <summary>
        /// Loads the current loan's fixedOutput record into the panel. The controls are reset
        /// first. The panel therefore shows placeholders when the list is empty, the row is unsaved
        /// ("I") or its fixed flag is "N". A call for a different loan never leaves the previous
        /// loan's values behind.
        /// </summary>
        private void readFixedOutput()
        {
            string ls_tmpDay = "";

            this.textBoxDate.Text = "클릭";
            this.textBoxMemo.Text = " ";
            this.textBoxMoney.Text = "0";
            this.is_nextRegisterDay = "";
            this.ii_nextRegisterWeek = 0;

            if (this.dw_loanList.RowCount < 1)  return;
            if (this.dw_loanList.GetItemString(this.dw_loanList.CurrentRow, "row_status") == "I") return;
            if (this.dw_loanList.GetItemString(this.dw_loanList.CurrentRow, "fixed") == "N") return;

            string ls_sql;
            bool lb_dbClosed = false;
            int li_detail = 0;
            int li_i = 0;
            string ls_totLoan = "";

            ls_sql = " select ";
            ls_sql = ls_sql + "		dateType, fixedDay, noteMemo, noteValue, notePay, ";
            ls_sql = ls_sql + "		bankID, nextRegister ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		fixedOutput ";
            ls_sql = ls_sql + "	where ";
            ls_sql = ls_sql + "		loanID = " + this.dw_loanList.GetItemDouble(this.dw_loanList.CurrentRow, "loanID").ToString();

            if (this.oleDbConnection1.State == ConnectionState.Closed) lb_dbClosed = true;
            if (lb_dbClosed) this.oleDbConnection1.Open();

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
            try
            {
                System.Data.OleDb.OleDbDataReader MyReader = this.oleDbCommand1.ExecuteReader();
                while (MyReader.Read())
                {
                    // The stored dateType equals the combo index. This line must run before
                    // textBoxDate is filled, because setting SelectedIndex fires
                    // comboBoxDateType_SelectedIndexChanged, which resets textBoxDate to "클릭".
                    this.comboBoxDateType.SelectedIndex = MyReader.GetInt32(0);
                    this.textBoxDate.Text = MyReader.GetString(1);
                    this.textBoxMemo.Text = MyReader.GetString(2);

                    // The amount is shown with separators, like the summary labels; saveFixedCheck
                    // strips the commas again.
                    ls_totLoan = System.Convert.ToInt64(MyReader.GetInt32(3).ToString() ).ToString("n");
                    li_i = ls_totLoan.Length - 3;
                    this.textBoxMoney.Text = ls_totLoan.Substring(0, li_i);

                    // notePay 0 is cash. Any other stored value selects the bank entry, and the
                    // index change shows or hides the bank combo through its handler.
                    if (MyReader.GetInt32(4) == 0) this.comboBoxPayType.SelectedIndex = 0;
                    else this.comboBoxPayType.SelectedIndex = 1;

                    if (this.comboBoxPayType.SelectedIndex == 1)
                    {
                        // comboBoxBankID items are boxed Int32 values, so IndexOf matches the
                        // stored bankID by value. A bank missing from the visible list gives -1,
                        // which clears comboBoxBank's selection.
                        li_i = this.comboBoxBankID.Items.IndexOf(MyReader.GetInt32(5));
                        this.comboBoxBank.SelectedIndex = li_i;
                    }

                    // Kept so that saveFixedCheck writes the stored next date back when the user
                    // does not pick a new day.
                    this.is_nextRegisterDay = MyReader.GetString(6);
                }
                MyReader.Close();
            }
            catch (Exception e)
            {
                // Errors, including a NULL column that makes a Get call throw, are only shown; the
                // command and connection are still cleaned up below.
                MessageBox.Show(e.Message);
            }
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();                                        
        }

        /// <summary>
        /// Runs before the loan row changes. It offers to save pending repayment edits of the loan
        /// being left, then moves the highlight from the old row to the new one. It is skipped
        /// while the list is being reset or reloaded.
        /// </summary>
        private void dw_loanList_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
            if (this.ib_resetChk) return;
            if (this.ib_retrieveChk) return;
            
            // 내역 정리 필요
            if (this.ib_detailSaveChk )
            {
                // Answering No clears ib_detailSaveChk, which discards the edits and prevents a
                // second prompt in RowFocusChanged. Answering Yes saves them while
                // dw_loanList.CurrentRow still points at the loan they belong to.
                if (MessageBox.Show("대출 상환 내역에 추가, 정정, 삭제된 내역이 있습니다.\r\n\r\n저장을 하고 진행하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.saveDetail();
                }
                else
                {
                    this.ib_detailSaveChk = false;
                }
            }

            // The new row is highlighted before the old one is cleared; a NewRowNumber of 0
            // highlights nothing.
            if (this.dw_loanList.RowCount > 0 )
            {
                if (e.NewRowNumber > 0)
                {
                    this.dw_loanList.SelectRow(e.NewRowNumber, true);
                }
            }

            // The old row number is checked against RowCount because that row may no longer exist,
            // for example after a delete.
            if ((e.CurrentRowNumber > 0) && (e.CurrentRowNumber < (this.dw_loanList.RowCount + 1)))
            {
                this.dw_loanList.SelectRow(e.CurrentRowNumber, false);
            }
        }

        /// <summary>
        /// Runs after the loan row has changed. It reloads the detail, fixed-output data and status
        /// for the new row, and sets the fixed-output checkbox from the row's fixed column.
        /// </summary>
        private void dw_loanList_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
        {
            if (this.ib_retrieveChk) return;    
            if (this.ib_resetChk) return;

            // 내역 정리 필요
            if (this.ib_detailSaveChk )
            {
                // This second prompt appears only when the flag survived RowFocusChanging, that
                // is, when the user chose Yes there and saveDetail stopped at a validation
                // message.
                if (MessageBox.Show("대출 상환 내역에 변경된 내용이 있습니다.\r\n\r\n상황 내역 목록을 저장하고 진행하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.saveDetail();
                }
            }

            if (this.dw_loanList.RowCount == 0) return;

            // New rows show the generic checkbox caption; saved rows name the loan.
            if (this.dw_loanList.GetItemString(this.dw_loanList.CurrentRow, "row_status") == "I")
            {
                this.checkBoxFixedOutput.Text = "여기를 체크하시면 고정 지출 관리가 됩니다.";
            }
            else
            {
                this.checkBoxFixedOutput.Text = "[" + this.dw_loanList.GetItemString(this.dw_loanList.CurrentRow, "loanName").ToString() + "] 대출의 자동 고정 지출 관리 ";
            }

            if (this.dw_loanList.GetItemString(e.RowNumber, "fixed") == "Y") this.checkBoxFixedOutput.Checked = true;
            else this.checkBoxFixedOutput.Checked = false;

            this.readDetail();
            this.readFixedOutput();
            this.showStatus();
        }

        /// <summary>
        /// Writes dw_detail's "I" and "U" rows to noteDetail, plus a linked bankDetail row for bank
        /// payments. It then reloads the loan list, restores the selected loan, refreshes the
        /// parent's status and reports completion. Deleted entries are not handled here;
        /// labelLoanDetailDelete_Click removes them from the database at once.
        /// </summary>
        private void saveDetail()
        {
            // AcceptText commits the cell being edited first. Its ItemChanged can set
            // ib_detailSaveChk, so the flag check must come after it.
            this.dw_detail.AcceptText();

            if (!this.ib_detailSaveChk)
            {
                System.Windows.Forms.MessageBox.Show("저장할 자료가 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string ls_sql = "";
            int li_i = 0;
            bool lb_dbClosed = false;
            long li_rc = 0;

            double lr_temp = 0;
            int li_year = 0;
            int li_month = 0;
            int li_day = 0;
            DateTime dt;
            string ls_temp = "";
            string ls_memo = "";
            long li_noteID = 0;

            li_i = 1;
            for (; li_i < (this.dw_detail.RowCount + 1); li_i++)
            {
                // Validation runs over all rows before anything is written. A bank payment
                // (payType 2) needs a bankid, and every row needs a non-blank detailDate. The
                // first failure stops the whole save.
                if (this.dw_detail.GetItemDouble(li_i, "payType") == 2 && (this.dw_detail.IsItemNull(li_i, "bankid")))
                {
                    System.Windows.Forms.MessageBox.Show("유형이 통장(출금) 인데 은행(통장) 을 선택하지 않은 내역이 있습니다.\r\n\r\n확인후 저장을 해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (this.dw_detail.IsItemNull(li_i, "detailDate") || this.dw_detail.GetItemString(li_i, "detailDate").Trim() == "")
                {
                    System.Windows.Forms.MessageBox.Show("납입 일자를 설정하지 않은 대출 상환 내역이 있습니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            if (this.oleDbConnection1.State == ConnectionState.Closed) lb_dbClosed = true;
            if (lb_dbClosed) this.oleDbConnection1.Open();

            int li_loanID = System.Convert.ToInt32(this.dw_loanList.GetItemDouble(this.dw_loanList.CurrentRow, "loanID") );

            // Rows are written from last to first. Rows whose row_status is neither "I" nor "U"
            // are skipped.
            li_i = this.dw_detail.RowCount;
            for (; li_i > 0; li_i--)
            {
                // detailDate is yyyyMMdd text, and dt supplies the weekday for noteWeek and
                // bankWeek. An impossible date makes the DateTime constructor throw, and rows
                // written before it stay in the database.
                li_year = System.Convert.ToInt32(this.dw_detail.GetItemString(li_i, "detailDate").Substring(0, 4));
                li_month = System.Convert.ToInt32(this.dw_detail.GetItemString(li_i, "detailDate").Substring(4, 2));
                li_day = System.Convert.ToInt32(this.dw_detail.GetItemString(li_i, "detailDate").Substring(6, 2));
                dt = new DateTime(li_year, li_month, li_day);


                if (this.dw_detail.GetItemString(li_i, "row_status") == "I")
                {
                    // payType 0 is cash and gets only a noteDetail row; any other type goes to the
                    // else branch, which also posts to bankDetail.
                    if (this.dw_detail.GetItemDouble(li_i, "payType") == 0)
                    {
                        ls_sql = " insert ";
                        ls_sql = ls_sql + "	into noteDetail ";
                        ls_sql = ls_sql + "		(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, noteMemoAuto, loanID) ";
                        ls_sql = ls_sql + "	values ";
                        ls_sql = ls_sql + "		(@nodeID, @noteMemo, @noteDate, @noteValue, @payType, @payID, @noteDateDay, @noteEval, @payDate, @payDateDay, @noteWeek, @noteMemoAuto, @loanID) ";

                        // OleDb binds parameters by position, not by name, so the Add calls must
                        // follow the order of the placeholders in the VALUES list. The entry is
                        // filed under the loan's category (loantree) and tagged with its loanID.
                        // noteDate and payDate take yyyyMM from the same date, and noteDateDay and
                        // payDateDay take dd.
                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@nodeID", this.dw_loanList.GetItemDouble(this.dw_loanList.CurrentRow, "loantree")));
                        if (this.dw_detail.GetItemString(li_i, "detailMemo").Trim() != "")
                        {
                            this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteMemo", this.dw_detail.GetItemString(li_i, "detailMemo")));
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteMemo", ls_temp));
                        }
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteDate", this.dw_detail.GetItemString(li_i, "detailDate").Substring(0, 6)));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteValue", this.dw_detail.GetItemDouble(li_i, "detailmoney")));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@payType", this.dw_detail.GetItemDouble(li_i, "payType")));
                        // lr_temp is 0 here and supplies payID and noteEval. It is set to 1 only
                        // for noteMemoAuto and back to 0 right after, so the next row starts at 0
                        // again.
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@payID", lr_temp));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteDateDay", this.dw_detail.GetItemString(li_i, "detailDate").Substring(6, 2)));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteEval", lr_temp));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@payDate", this.dw_detail.GetItemString(li_i, "detailDate").Substring(0, 6)));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@payDateDay", this.dw_detail.GetItemString(li_i, "detailDate").Substring(6, 2)));
                        // Weekday code from getWeek, 0 for Sunday through 6 for Saturday, passed
                        // as text.
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteWeek", this.getWeek(dt.DayOfWeek.ToString()).ToString() ) );
                        lr_temp = 1;
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteMemoAuto", lr_temp	));
                        lr_temp = 0;
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@loanID", this.dw_loanList.GetItemDouble(this.dw_loanList.CurrentRow, "loanID"))	);

                        this.oleDbCommand1.ExecuteNonQuery();

                        this.oleDbCommand1.Dispose();
                    }
                    else
                    {

                        ls_sql = " insert ";
                        ls_sql = ls_sql + "	into noteDetail ";
                        ls_sql = ls_sql + "		(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, bankID, noteMemoAuto, loanID) ";
                        ls_sql = ls_sql + "	values ";
                        ls_sql = ls_sql + "		(@nodeID, @noteMemo, @noteDate, @noteValue, @payType, @payID, @noteDateDay, @noteEval, @payDate, @payDateDay, @noteWeek, @bankID, @noteMemoAuto, @loanID) ";

                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@nodeID", this.dw_loanList.GetItemDouble(this.dw_loanList.CurrentRow, "loantree")));
                        if (this.dw_detail.GetItemString(li_i, "detailMemo").Trim() != "")
                        {
                            this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteMemo", this.dw_detail.GetItemString(li_i, "detailMemo")));
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteMemo", ls_temp));
                        }
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteDate", this.dw_detail.GetItemString(li_i, "detailDate").Substring(0, 6)));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteValue", this.dw_detail.GetItemDouble(li_i, "detailmoney")));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@payType", this.dw_detail.GetItemDouble(li_i, "payType")));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@payID", lr_temp));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteDateDay", this.dw_detail.GetItemString(li_i, "detailDate").Substring(6, 2)));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteEval", lr_temp));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@payDate", this.dw_detail.GetItemString(li_i, "detailDate").Substring(0, 6)));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@payDateDay", this.dw_detail.GetItemString(li_i, "detailDate").Substring(6, 2)));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteWeek", this.getWeek(dt.DayOfWeek.ToString()).ToString() ) );
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@bankID", this.dw_detail.GetItemDouble(li_i, "bankID").ToString() )	);
                        lr_temp = 1;
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteMemoAuto", lr_temp	));
                        lr_temp = 0;
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@loanID", this.dw_loanList.GetItemDouble(this.dw_loanList.CurrentRow, "loanID"))	);

                        this.oleDbCommand1.ExecuteNonQuery();

                        this.oleDbCommand1.Dispose();

                        // The new entry's ID is taken as the highest noteID in the table. It
                        // becomes bankDetail.treeID, the link that the update and delete code use
                        // to find this bank posting.
                        ls_sql = " select ";
                        ls_sql = ls_sql + "		max(noteID) ";
                        ls_sql = ls_sql + "	from ";
                        ls_sql = ls_sql + "		noteDetail";

                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
                        li_noteID = System.Convert.ToInt64(this.oleDbCommand1.ExecuteScalar().ToString() );
                        this.oleDbCommand1.Dispose();





                        ls_sql = " insert ";
                        ls_sql = ls_sql + "	into bankDetail ";
                        ls_sql = ls_sql + "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID) ";
                        ls_sql = ls_sql + "	values ";
                        ls_sql = ls_sql + "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID) ";

                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
                        // bankType receives the detail row's payType, and bankDate and bankDateDay
                        // split the date the same way as noteDate and noteDateDay. The parameter
                        // order again matches the column list.
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@bankID", this.dw_detail.GetItemDouble(li_i, "bankid")));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@bankDate", this.dw_detail.GetItemString(li_i, "detaildate").Substring(0, 6)));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@bankWeek", this.getWeek(dt.DayOfWeek.ToString()).ToString() ));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@bankMoney", this.dw_detail.GetItemDouble(li_i, "detailmoney")));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@bankType", this.dw_detail.GetItemDouble(li_i, "payType")));

                        if (this.dw_detail.GetItemString(li_i, "detailmemo").Trim() != "")
                        {
                            this.oleDbCommand1.Parameters.Add(new OleDbParameter("@bankMemo", this.dw_detail.GetItemString(li_i, "detailmemo")));
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add(new OleDbParameter("@bankMemo", ls_temp));
                        }
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@bankDateDay", this.dw_detail.GetItemString(li_i, "detaildate").Substring(6, 2)));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@treeID", li_noteID));

                        this.oleDbCommand1.ExecuteNonQuery(); 
                        this.oleDbCommand1.Dispose();
                    }
                }
                else if (this.dw_detail.GetItemString(li_i, "row_status") == "U")
                {
                    // The loaded entry's noteid identifies both its noteDetail row and, through
                    // treeid, any linked bankDetail row.
                    li_noteID = System.Convert.ToInt64(this.dw_detail.GetItemDouble(li_i, "noteid"));

                    // A blank memo is stored as a single space.
                    if (this.dw_detail.GetItemString(li_i, "detailMemo").Trim() != "") ls_memo = this.dw_detail.GetItemString(li_i, "detailMemo");
                    else ls_memo = " ";

                    if (this.dw_detail.GetItemDouble(li_i, "payType") == 0)
                    {
                        // An entry saved earlier as a bank payment still has its bankDetail row,
                        // matched through treeid, and that row is removed here.
                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( " select payType from noteDetail where noteID = ?", this.oleDbConnection1 );
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteID", li_noteID));
                        // The ? placeholder is bound by position to the single parameter.
                        // ExecuteScalar gives null when the entry no longer exists and DBNull for
                        // a NULL payType; either case skips the bankDetail delete.
                        object lo_oldPayType = this.oleDbCommand1.ExecuteScalar();
                        this.oleDbCommand1.Dispose();
                        if (lo_oldPayType != null && lo_oldPayType != DBNull.Value && System.Convert.ToInt32(lo_oldPayType) != 0)
                        {
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( " delete from bankDetail where treeID = ?", this.oleDbConnection1 );
                            this.oleDbCommand1.Parameters.Add(new OleDbParameter("@treeID", li_noteID));
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                        }

                        // Numeric values go straight into the SQL text. Text values go through
                        // parameters, added below in the order their placeholders appear:
                        // noteMemo, noteDate, noteDateDay, payDate, payDateDay. The cash update
                        // leaves the noteDetail.bankID column as it was.
                        ls_sql = " update ";
                        ls_sql = ls_sql + "		noteDetail ";
                        ls_sql = ls_sql + " set ";
                        ls_sql = ls_sql + "		noteMemo = @noteMemo, ";
                        ls_sql = ls_sql + "		noteDate = @noteDate, ";
                        ls_sql = ls_sql + "		noteValue = " + this.dw_detail.GetItemDouble(li_i, "detailMoney").ToString() + ", ";
                        ls_sql = ls_sql + "		payType = " + this.dw_detail.GetItemDouble(li_i, "payType").ToString() + ", ";
                        ls_sql = ls_sql + "		payID = 0 , ";
                        ls_sql = ls_sql + "		noteDateDay = @noteDateDay, ";
                        ls_sql = ls_sql + "		noteEval = 0, ";
                        ls_sql = ls_sql + "		payDate = @payDate, ";
                        ls_sql = ls_sql + "		payDateDay = @payDateDay, ";
                        ls_sql = ls_sql + "		noteWeek = " + this.getWeek(dt.DayOfWeek.ToString()).ToString();
                        ls_sql = ls_sql + "	where ";
                        ls_sql = ls_sql + "		noteID = " + li_noteID.ToString();

                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteMemo", ls_memo));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteDate", this.dw_detail.GetItemString(li_i, "detailDate").Substring(0, 6)));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteDateDay", this.dw_detail.GetItemString(li_i, "detailDate").Substring(6, 2)));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@payDate", this.dw_detail.GetItemString(li_i, "detailDate").Substring(0, 6)));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@payDateDay", this.dw_detail.GetItemString(li_i, "detailDate").Substring(6, 2)));
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                    }
                    else
                    {
                        // Same update as the cash branch, plus the bankID column.
                        ls_sql = " update ";
                        ls_sql = ls_sql + "		noteDetail ";
                        ls_sql = ls_sql + " set ";
                        ls_sql = ls_sql + "		noteMemo = @noteMemo, ";
                        ls_sql = ls_sql + "		noteDate = @noteDate, ";
                        ls_sql = ls_sql + "		noteValue = " + this.dw_detail.GetItemDouble(li_i, "detailMoney").ToString() + ", ";
                        ls_sql = ls_sql + "		payType = " + this.dw_detail.GetItemDouble(li_i, "payType").ToString() + ", ";
                        ls_sql = ls_sql + "		payID = 0 , ";
                        ls_sql = ls_sql + "		noteDateDay = @noteDateDay, ";
                        ls_sql = ls_sql + "		noteEval = 0, ";
                        ls_sql = ls_sql + "		payDate = @payDate, ";
                        ls_sql = ls_sql + "		payDateDay = @payDateDay, ";
                        ls_sql = ls_sql + "		noteWeek = " + this.getWeek(dt.DayOfWeek.ToString()).ToString() + ", ";
                        ls_sql = ls_sql + "		bankID = " + this.dw_detail.GetItemDouble(li_i, "bankid").ToString();
                        ls_sql = ls_sql + "	where ";
                        ls_sql = ls_sql + "		noteID = " + li_noteID.ToString();

                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteMemo", ls_memo));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteDate", this.dw_detail.GetItemString(li_i, "detailDate").Substring(0, 6)));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteDateDay", this.dw_detail.GetItemString(li_i, "detailDate").Substring(6, 2)));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@payDate", this.dw_detail.GetItemString(li_i, "detailDate").Substring(0, 6)));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@payDateDay", this.dw_detail.GetItemString(li_i, "detailDate").Substring(6, 2)));
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();





                        // Updates the bankDetail row linked to this entry by treeid; if no row is
                        // linked, for example for an entry saved earlier as cash, nothing changes.
                        // The placeholders are bankMemo, bankDate and bankDateDay, in that order.
                        ls_sql = " update ";
                        ls_sql = ls_sql + "		bankDetail ";
                        ls_sql = ls_sql + " set ";
                        ls_sql = ls_sql + "		bankMemo = @bankMemo, ";
                        ls_sql = ls_sql + "		bankDate = @bankDate, ";
                        ls_sql = ls_sql + "		bankMoney = " + this.dw_detail.GetItemDouble(li_i, "detailMoney").ToString() + ", ";
                        ls_sql = ls_sql + "		bankType = " + this.dw_detail.GetItemDouble(li_i, "payType").ToString() + ", ";
                        ls_sql = ls_sql + "		bankDateDay = @bankDateDay, ";
                        ls_sql = ls_sql + "		bankWeek = " + this.getWeek(dt.DayOfWeek.ToString()).ToString() + ",";
                        ls_sql = ls_sql + "		bankid = " + this.dw_detail.GetItemDouble(li_i, "bankid").ToString();
                        ls_sql = ls_sql + "	where ";
                        ls_sql = ls_sql + "		treeid = " + li_noteID.ToString();

                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@bankMemo", ls_memo));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@bankDate", this.dw_detail.GetItemString(li_i, "detailDate").Substring(0, 6)));
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@bankDateDay", this.dw_detail.GetItemString(li_i, "detailDate").Substring(6, 2)));
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                    }
                }
            }
            this.oleDbConnection1.Close();                                        
            this.ib_detailSaveChk = false;

            // readLoanList reloads the list and selects row 1, so the current row index is kept
            // and restored afterwards. SetRow to a different row fires the loan focus handlers,
            // which reload that row's data, and readDetail runs once more below.
            li_i = this.dw_loanList.CurrentRow;
            this.readLoanList();
            this.dw_loanList.SelectRow(1, false);
            this.dw_loanList.SetRow(li_i);
            this.dw_loanList.SelectRow(li_i, true);

            this.readDetail();

            // 상황 정보 갱신
            ((uc_main)(this.Parent)).setStatus();


            System.Windows.Forms.MessageBox.Show("저장이 완료되었습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Maps an English DayOfWeek name to 0 (Sunday) through 6 (Saturday), the same numbering as
        /// the DayOfWeek enum; any other text gives -1. Enum names from ToString do not depend on
        /// the culture, so the match does not change with the system language.
        /// </summary>
        private int getWeek(string as_str)
        {
             switch(as_str)
             {
                case "Sunday":
                     return 0;
                case "Monday":
                     return 1;
                case "Tuesday":
                     return 2;
                case "Wednesday":
                     return 3;
                case "Thursday":
                     return 4;
                case "Friday":
                     return 5;
                case "Saturday":
                     return 6;
                default:
                     return -1;
             }
        }

        /// <summary>
        /// Refills dw_detail with the current loan's noteDetail entries, newest first. An unsaved
        /// loan row, or one with loanID 0, leaves the grid empty. ib_detailResetChk stays raised
        /// throughout, so the grid's item and focus handlers ignore the reset and the inserted
        /// values.
        /// </summary>
        private void readDetail()
        {  
            string ls_sql = "";
            bool lb_dbClosed = false;
            int li_loanID = 0;
            int li_i = 0;

            this.ib_detailResetChk = true;

            this.dw_detail.Reset();
            if (this.dw_loanList.GetItemString(this.dw_loanList.CurrentRow, "row_status") == "I" || this.dw_loanList.GetItemDouble(this.dw_loanList.CurrentRow, "loanID") == 0)
            {
                this.ib_detailResetChk = false;
                return;
            }

            if (this.oleDbConnection1.State == ConnectionState.Closed) lb_dbClosed = true;
            if (lb_dbClosed) this.oleDbConnection1.Open();
            li_loanID = System.Convert.ToInt32(this.dw_loanList.GetItemDouble(this.dw_loanList.CurrentRow, "loanid"));
            
            ls_sql = " select ";
            ls_sql = ls_sql + "		noteid, noteDate, noteDateDay, noteMemo, noteValue, bankid, payType ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		noteDetail ";
            ls_sql = ls_sql + "	where ";
            ls_sql = ls_sql + "		loanID = " + li_loanID.ToString();
            // Sorting descending on the joined yyyyMMdd text, with InsertRow(0) appending each
            // row, puts the newest entry in row 1.
            ls_sql = ls_sql + " order by notedate + noteDateDay desc ";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
            try
            {
                System.Data.OleDb.OleDbDataReader MyReader = this.oleDbCommand1.ExecuteReader();

                this.dw_detail.SetRedrawOff();
                while (MyReader.Read())
                {
                    li_i = this.dw_detail.InsertRow(0); 
                    // Loaded rows get no row_status, so saveDetail skips them until an edit marks
                    // them "U".
                    this.dw_detail.SetItemString(li_i, "detaildate", MyReader.GetString(1) + MyReader.GetString(2) );
                    // Ordinals follow the SELECT list: 0 noteid, 1 and 2 the date parts, 3 memo, 4
                    // amount, 5 bankid, 6 payType.
                    this.dw_detail.SetItemDouble(li_i, "noteid", MyReader.GetInt32(0) );
                    this.dw_detail.SetItemString(li_i, "detailmemo", MyReader.GetString(3) );
                    this.dw_detail.SetItemDouble(li_i, "detailmoney", MyReader.GetInt32(4) );
                    // A NULL in any read column makes its Get call throw. The catch shows the SQL
                    // with the error as caption, and the rows read before it remain.
                    this.dw_detail.SetItemDouble(li_i, "bankid", MyReader.GetInt32(5) );
                    this.dw_detail.SetItemDouble(li_i, "paytype", MyReader.GetInt32(6) );
                    // olddetailmoney keeps the amount as loaded, next to the editable detailmoney.
                    this.dw_detail.SetItemDouble(li_i, "olddetailmoney", MyReader.GetInt32(4) );
                }
                this.dw_detail.SetRedrawOn();
                MyReader.Close();
            }
            catch (Exception es)
            {
                System.Windows.Forms.MessageBox.Show(ls_sql, es.Message);
            }
            // Redraw is turned on here as well, for the path where the catch skipped the call
            // inside the try.
            this.dw_detail.SetRedrawOn();
            this.dw_detail.Refresh();
            this.dw_detail.Invalidate();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();                                        

            this.ib_detailResetChk = false;
        }

        /// <summary>
        /// Fills the bankID dropdown child of dw_detail with the visible banks, in bankOrder order.
        /// Errors are caught and ignored.
        /// </summary>
        private void loadBankList()
        {
            DataWindowChild ldwc_bankList;
            string ls_sql;
            int li_row;
            bool lb_dbClosed = false;

            // GetChild returns the dropdown DataWindow bound to dw_detail's bankID column; its
            // rows are the choices for every detail row.
            ldwc_bankList = this.dw_detail.GetChild("bankID");

            if (this.oleDbConnection1.State == ConnectionState.Closed) lb_dbClosed = true;
            if (lb_dbClosed) this.oleDbConnection1.Open();

            try
            {
                ls_sql = " select ";
                ls_sql = ls_sql + "		bankID, bankName ";
                ls_sql = ls_sql + "	from ";
                ls_sql = ls_sql + "		bankTable ";
                ls_sql = ls_sql + " where ";
                ls_sql = ls_sql + "		bankVisible = 1 " ;
                ls_sql = ls_sql + " order by ";
                ls_sql = ls_sql + "		bankOrder asc";

                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1);
                System.Data.OleDb.OleDbDataReader MyReader = this.oleDbCommand1.ExecuteReader();

                ldwc_bankList.Reset();
                while (MyReader.Read())
                {
                    li_row = ldwc_bankList.InsertRow(0);
                    ldwc_bankList.SetItemDouble(li_row, "bankID", MyReader.GetInt32(0));
                    ldwc_bankList.SetItemString(li_row, "bankName", MyReader.GetString(1));
                }

                if (ldwc_bankList.RowCount > 0)
                {
                    // The first bank in bankOrder becomes the child's current row.
                    ldwc_bankList.SetRow(1);
                }
                MyReader.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (Exception e)
            {
                string es = e.Message;
            }
            this.oleDbConnection1.Close();                                        

            this.dw_detail.AcceptText();
            this.dw_detail.Refresh();
        }

        /// <summary>
        /// Marks an edited saved row "U" (new rows stay "I") and raises ib_saveChk. Setting
        /// loanstatus to "0", which puts the loan in the expired list once saved and reloaded,
        /// first shows a warning.
        /// </summary>
        private void dw_loanList_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            if (this.ib_resetChk) return;
            if (this.ib_retrieveChk) return;

            // e.Data is the new value as text.
            if (((Sybase.DataWindow.ItemEventArgs)(e)).ColumnName == "loanstatus" && e.Data == "0")
            {
                System.Windows.Forms.MessageBox.Show("상환 만료로 설정시 현재 대출금은 대출 현황에 통계로 포함되지 않게됩니다.\r\n\r\n결산, 통계시 대출 정보가 포함되지 않기때문에 남은 대출금도 0 원으로 됩니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (this.dw_loanList.GetItemString(((Sybase.DataWindow.ItemEventArgs)(e)).RowNumber , "row_status") != "I") this.dw_loanList.SetItemString(((Sybase.DataWindow.ItemEventArgs)(e)).RowNumber , "row_status", "U");

            this.ib_saveChk = true;
        }

        /// <summary>
        /// Opens pickers when a loan-list column gains focus. The tree picker edits the category:
        /// when applied, it stores the chosen node as loantree with its display path and marks the
        /// row; when cancelled, the cursor moves to loanname. Focus on a bankid column reloads
        /// dw_detail's bank dropdown.
        /// </summary>
        private void dw_loanList_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
        {
            string ls_fullPath = "";
            int li_treeID = 0;

            FormItemTree li_frmTree = new FormItemTree(this.is_storeageLocation);

            if (((Sybase.DataWindow.ItemEventArgs)(e)).ColumnName == "bankid")
            {
                this.loadBankList();
            }

            if (((Sybase.DataWindow.ItemEventArgs)(e)).ColumnName == "treefullpath")
            {
                li_frmTree.ShowDialog();

                if (!(li_frmTree.getApplied()))
                {
                    this.dw_loanList.SetColumn("loanname");
                }
                else
                {
                    li_treeID = System.Convert.ToInt32(li_frmTree.getSelectedNode());

                    ls_fullPath = this.getFullTreePath(li_frmTree.getSelectedNode());

                    this.dw_loanList.SetItemDouble(((Sybase.DataWindow.ItemEventArgs)(e)).RowNumber, "loantree", li_treeID);
                    this.dw_loanList.SetItemString(((Sybase.DataWindow.ItemEventArgs)(e)).RowNumber, "treefullpath", ls_fullPath);
                    if (this.dw_loanList.GetItemString(((Sybase.DataWindow.ItemEventArgs)(e)).RowNumber, "row_status") != "I" ) this.dw_loanList.SetItemString(((Sybase.DataWindow.ItemEventArgs)(e)).RowNumber, "row_status", "U");
                    this.dw_loanList.SetColumn("loanOriginal");

                    this.ib_saveChk = true;
                }
            }
        }

        /// <summary>
        /// Validates all loan rows, then inserts "I" rows and updates "U" rows in loanList, reloads
        /// the list and refreshes the parent's status. Other rows are not written. loanID is not in
        /// the insert column list, so the insert does not supply it.
        /// </summary>
        private void saveLoan()
        {
            // AcceptText runs first, as in saveDetail, so a pending cell edit can raise ib_saveChk
            // before the flag is checked.
            this.dw_loanList.AcceptText();

            if (!this.ib_saveChk)
            {
                System.Windows.Forms.MessageBox.Show("저장할 자료가 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string ls_sql = "";
            int li_i = 0;
            bool lb_dbClosed = false;

            li_i = 1;
            for (; li_i < (this.dw_loanList.RowCount + 1); li_i++)
            {
                // Every row is checked, unchanged ones included. A loan needs a name, a company, a
                // non-NULL and non-zero loanTree, a non-zero loanoriginal (total loan) and a
                // non-NULL loanremain (total interest, per the message). The first failure stops
                // the save with nothing written.
                if (this.dw_loanList.IsItemNull(li_i, "loanname") || this.dw_loanList.GetItemString(li_i, "loanname").Trim() == "")
                {
                    System.Windows.Forms.MessageBox.Show("대출명을 입력하지 않은 대출이 있습니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (this.dw_loanList.GetItemString(li_i, "loancompany").Trim() == "" || this.dw_loanList.IsItemNull(li_i, "loancompany"))
                {
                    System.Windows.Forms.MessageBox.Show("대출 기관을 입력하지 않은 대출이 있습니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (this.dw_loanList.IsItemNull(li_i, "loanTree"))
                {
                    System.Windows.Forms.MessageBox.Show("분류 항목을 설정하지 않은 대출이 있습니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (this.dw_loanList.GetItemDouble(li_i, "loanTree") == 0)
                {
                    System.Windows.Forms.MessageBox.Show("분류 항목을 설정하지 않은 대출이 있습니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (this.dw_loanList.IsItemNull(li_i, "loanoriginal"))
                {
                    System.Windows.Forms.MessageBox.Show("A.총대출금을 입력하지 않은 대출이 있습니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (this.dw_loanList.IsItemNull(li_i, "loanremain"))
                {
                    System.Windows.Forms.MessageBox.Show("B.총이자를 입력하지 않은 대출이 있습니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (this.dw_loanList.GetItemDouble(li_i, "loanoriginal") == 0)
                {
                    System.Windows.Forms.MessageBox.Show("A.총대출금을 입력하지 않은 대출이 있습니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            if (this.oleDbConnection2.State == ConnectionState.Closed) lb_dbClosed = true;
            if (lb_dbClosed) this.oleDbConnection2.Open();

            li_i = this.dw_loanList.RowCount;
            for (; li_i > 0; li_i--)
            {
                if (this.dw_loanList.GetItemString(li_i, "row_status") == "I")
                {
                    ls_sql = " insert ";
                    ls_sql = ls_sql + "	into loanList ";
                    ls_sql = ls_sql + "		(loanName, loanCompany, loanPartnerName, loanPhone, ";
                    ls_sql = ls_sql + "		loanOriginal, loanTotal, loanNow, loanTree, loanpaytotal, loanstatus, loandate ) ";
                    ls_sql = ls_sql + "	values ";
                    ls_sql = ls_sql + "		(@loanName, @loanCompany, @loanPartnerName, @loanPhone, ";
                    ls_sql = ls_sql + "		@loanOriginal, @loanTotal, @loanNow, @loanTree, @loanpaytotal, @loanstatus, @loandate) ";

                    // Parameters are added in the column order of the insert. loanremain feeds
                    // loanpaytotal, mirroring readLoanList, and an empty loandate is stored as a
                    // single space.
                    this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection2 );
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanName", this.dw_loanList.GetItemString(li_i, "loanName")));
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanCompany", this.dw_loanList.GetItemString(li_i, "loancompany")));
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanPartnerName", this.dw_loanList.GetItemString(li_i, "loanpartnername")));
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanPhone", this.dw_loanList.GetItemString(li_i, "loanphone")));
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanOriginal", this.dw_loanList.GetItemDouble(li_i, "loanoriginal")));
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanTotal", this.dw_loanList.GetItemDouble(li_i, "loantotal")));
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanNow", this.dw_loanList.GetItemDouble(li_i, "loannow")));
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanTree", this.dw_loanList.GetItemDouble(li_i, "loantree")));
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanpaytotal", this.dw_loanList.GetItemDouble(li_i, "loanremain")));
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanstatus", this.dw_loanList.GetItemDouble(li_i, "loanstatus")));

                    if (this.dw_loanList.IsItemNull(li_i, "loandate") || this.dw_loanList.GetItemString(li_i, "loandate").Trim() == "") this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loandate", " "));      
                    else this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loandate", this.dw_loanList.GetItemString(li_i, "loandate")));      
                    this.oleDbCommand2.ExecuteNonQuery();
                    this.oleDbCommand2.Dispose();
                }
                else if (this.dw_loanList.GetItemString(li_i, "row_status") == "U")
                {
                    double lr_loanID = this.dw_loanList.GetItemDouble(li_i, "loanID");                    
            
                    ls_sql = " update ";
                    ls_sql = ls_sql + "		loanList ";
                    ls_sql = ls_sql + "	set ";
                    ls_sql = ls_sql + "		loanName = @loanName, ";
                    ls_sql = ls_sql + "		loanCompany = @loanCompany, ";
                    ls_sql = ls_sql + "		loanPartnerName = @loanPartnerName, ";
                    ls_sql = ls_sql + "		loanPhone = @loanPhone, ";
                    ls_sql = ls_sql + "		loanOriginal = @loanOriginal, ";
                    ls_sql = ls_sql + "		loanTotal = @loanTotal, ";
                    ls_sql = ls_sql + "		loanNow = @loanNow, ";
                    ls_sql = ls_sql + "		loanTree = @loanTree, ";
                    ls_sql = ls_sql + "		loanpaytotal = @loanpaytotal, ";
                    ls_sql = ls_sql + "		loanstatus = @loanstatus, ";
                    ls_sql = ls_sql + "		loandate = @loandate ";
                    ls_sql = ls_sql + "	where ";
                    ls_sql = ls_sql + "		loanID = @loanID ";

                    // Same values as the insert, with @loanID added last to match its position in
                    // the WHERE clause.
                    this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection2 );
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanName", this.dw_loanList.GetItemString(li_i, "loanName")));
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanCompany", this.dw_loanList.GetItemString(li_i, "loancompany")));
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanPartnerName", this.dw_loanList.GetItemString(li_i, "loanpartnername")));
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanPhone", this.dw_loanList.GetItemString(li_i, "loanphone")));
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanOriginal", this.dw_loanList.GetItemDouble(li_i, "loanoriginal")));
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanTotal", this.dw_loanList.GetItemDouble(li_i, "loantotal")));
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanNow", this.dw_loanList.GetItemDouble(li_i, "loannow")));
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanTree", this.dw_loanList.GetItemDouble(li_i, "loantree")));
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanpaytotal", this.dw_loanList.GetItemDouble(li_i, "loanremain")));
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanstatus", this.dw_loanList.GetItemDouble(li_i, "loanstatus")));
                    if (this.dw_loanList.GetItemString(li_i, "loandate").Trim() == "") this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loandate", " "));      
                    else this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loandate", this.dw_loanList.GetItemString(li_i, "loandate")));      
                    this.oleDbCommand2.Parameters.Add(new OleDbParameter("@loanID", this.dw_loanList.GetItemDouble(li_i, "loanID")));                    
                    this.oleDbCommand2.ExecuteNonQuery(); 
                    this.oleDbCommand2.Dispose();
                }
            }
            this.oleDbConnection2.Close();
            this.ib_saveChk = false;
            // The reloaded rows carry no row_status, so the reload clears every "I" and "U" mark.
            this.readLoanList();

            // 상황 정보 갱신
            ((uc_main)(this.Parent)).setStatus();

            System.Windows.Forms.MessageBox.Show("저장이 완료되었습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Moves dw_detail's highlight to the row gaining focus, as dw_loanList_RowFocusChanging
        /// does for the loan list. It is skipped while the grid is being reset or filled.
        /// </summary>
        private void dw_detail_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
            if (this.ib_detailResetChk) return;

            if (this.dw_detail.RowCount > 0 )
            {
                if (e.NewRowNumber > 0)
                {
                    this.dw_detail.SelectRow(e.NewRowNumber, true);
                }
            }

            if ((e.CurrentRowNumber > 0) && (e.CurrentRowNumber < (this.dw_detail.RowCount + 1)))
            {
                this.dw_detail.SelectRow(e.CurrentRowNumber, false);
            }
        }

        private void dw_detail_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            if (this.ib_detailResetChk) return;

            // Switching an entry to cash (paytype "0") sets its bankid to NULL, so a cash row
            // carries no bank. Any edit then marks the row and raises ib_detailSaveChk.
            if (((Sybase.DataWindow.ItemEventArgs)(e)).ColumnName == "paytype" && e.Data.ToString() == "0")
            {
                this.dw_detail.SetItemNull(((Sybase.DataWindow.ItemEventArgs)(e)).RowNumber, "bankid");
            }            
            if (this.dw_detail.GetItemString(((Sybase.DataWindow.ItemEventArgs)(e)).RowNumber, "row_status") != "I") this.dw_detail.SetItemString(((Sybase.DataWindow.ItemEventArgs)(e)).RowNumber, "row_status", "U");

            this.ib_detailSaveChk=true;
        }

        /// <summary>
        /// Deletes the current loan. An unsaved "I" row is only removed from the grid. A saved loan
        /// is deleted from loanList at once, without waiting for Save. Its noteDetail entries are
        /// left in place, as the warning says, and fixedOutput is not touched either.
        /// </summary>
        private void labelLoanDelete_Click(object sender, System.EventArgs e)
        {
            if (this.dw_loanList.RowCount == 0 )
            {
                MessageBox.Show("삭제할 자료가 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int li_i = this.dw_loanList.CurrentRow;
            int li_loanID = System.Convert.ToInt32(this.dw_loanList.GetItemDouble(li_i, "loanID"));

            if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

            if (this.dw_loanList.GetItemString(li_i, "row_status") == "I")
            {   
                this.ib_detailResetChk = true;
                this.dw_detail.Reset();
                this.ib_detailResetChk = false;

                try
                {
                    // ib_resetChk keeps the loan-list focus handlers from prompting and reloading
                    // while the row is removed.
                    this.ib_resetChk = true;
                    this.dw_loanList.DeleteRow(li_i);
                    this.ib_resetChk = false;
                }
                catch (Exception e1)
                {
                    MessageBox.Show(e1.Message);
                }

                try
                {
                    if (this.dw_loanList.RowCount > 0)
                    {
                        // After the last row is deleted, the selection steps back one: deleting
                        // row 3 of 3 leaves 2 rows and selects row 2.
                        if (li_i > this.dw_loanList.RowCount) li_i--;

                        try
                        {
                            this.dw_loanList.SetRow(li_i);
                            this.dw_loanList.SelectRow(li_i, true);
                            this.readDetail();
                        }
                        catch (Exception e1)
                        {
                            string es;
                            es = e1.Message;
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure while reselecting clears the whole grid.
                    this.ib_resetChk = true;
                    this.dw_loanList.Reset();
                    this.ib_resetChk = false;
                }
            }
            else
            {
                // The warning only informs; the deletion goes ahead either way.
                if (this.dw_detail.RowCount > 0) MessageBox.Show("삭제하려는 대출에는 상환 내역이 존재합니다.\r\n\r\n삭제시 대출 상환 내역은 함께 지워지지않고, 선택하신 대출 정보만 지워집니다.", "알림");
                if (this.oleDbConnection2.State == ConnectionState.Closed) this.oleDbConnection2.Open();

                long ls_loanID = (long)this.dw_loanList.GetItemDouble(this.dw_loanList.CurrentRow, "loanID");
                string ls_sql;

                ls_sql = " delete ";
                ls_sql = ls_sql + "		from loanList ";
                ls_sql = ls_sql + "	where ";
                ls_sql = ls_sql + "		loanID = " + ls_loanID.ToString();

                this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection2 );
                this.oleDbCommand2.ExecuteNonQuery();
                this.oleDbCommand2.Dispose();
                this.oleDbConnection2.Close();

                // ib_retrieveChk suppresses the focus handlers during DeleteRow. ib_saveChk is
                // then raised even though the delete is already in the database, so a later Save
                // is allowed to run.
                this.ib_retrieveChk = true;
                this.dw_loanList.DeleteRow(this.dw_loanList.CurrentRow);
                this.ib_retrieveChk = false;
                this.ib_detailResetChk = true;
                this.dw_detail.Reset();
                this.ib_detailResetChk = false;
                this.ib_saveChk = true;
            }
        }

        /// <summary>
        /// Appends an empty repayment row marked "I" for the current loan. The loan must exist and
        /// be saved, because saveDetail uses its loanID and loantree. The new row counts as pending
        /// only once a cell edit or a popup raises ib_detailSaveChk.
        /// </summary>
        private void labelLoanDetailAdd_Click(object sender, System.EventArgs e)
        {
            int li_row = this.dw_loanList.CurrentRow;
            int li_treeID = 0;
            string ls_fullPath = "";

            if (this.dw_loanList.RowCount == 0)
            {
                MessageBox.Show("대출 상환 내역을 추가하기전에 우선 대출 정보부터 작성해주십시오.\r\n\r\n위의 목록에서 대출 정보를 기재하신후 꼭 저장을 하시고나서\r\n\r\n대출 상환 내역을 추가해주시기 바랍니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (this.dw_loanList.CurrentRow < 1)
            {
                MessageBox.Show("대출 상환 내역을 추가하기전에 우선 대출 정보부터 선택해주십시오.\r\n\r\n위의 목록에서 대출 정보를 기재하신후 꼭 저장을 하시고나서\r\n\r\n대출 상환 내역을 추가해주시기 바랍니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (this.dw_loanList.GetItemString(li_row, "row_status") == "I")
            {
                MessageBox.Show("대출 상환 내용을 추가하기전에 우선 대출 정보부터 저장을 해주십시오.\r\n\r\n위의 목록에서 대출 정보를 기재하신후 꼭 저장을 하시고나서\r\n\r\n대출 상환 내역을 추가해주시기 바랍니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            li_row = this.dw_detail.InsertRow(0); 

            this.dw_detail.SetItemString(li_row, "row_status", "I");
            if (this.dw_detail.CurrentRow > 0) this.dw_detail.SelectRow(this.dw_detail.CurrentRow, false);
            this.dw_detail.SetRow(li_row);
            this.dw_detail.SelectRow(li_row, true);
        }

        /// <summary>
        /// Deletes the current repayment entry. An unsaved "I" row only leaves the grid. A saved
        /// entry is deleted from the database immediately: for bank payments the bankDetail posting
        /// goes first, then the noteDetail row.
        /// </summary>
        private void labelLoanDetailDelete_Click(object sender, System.EventArgs e)
        {
            if (this.dw_detail.RowCount == 0 )
            {
                MessageBox.Show("삭제할 자료가 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int li_i = this.dw_detail.CurrentRow;
            if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

            if (this.dw_detail.GetItemString(this.dw_detail.CurrentRow, "row_status") == "I") 
            {
                this.dw_detail.DeleteRow(li_i);
            }
            else
            {
                if (this.oleDbConnection1.State == ConnectionState.Closed) this.oleDbConnection1.Open();

                // noteid ties the entry to both its noteDetail row and its bankDetail row.
                long li_noteID = (long)this.dw_detail.GetItemDouble(this.dw_detail.CurrentRow, "noteid");
                int li_money = System.Convert.ToInt32(this.dw_detail.GetItemDouble(this.dw_detail.CurrentRow, "detailMoney"));
                string ls_sql = "";

                // Cash entries have only a noteDetail row; other pay types also have the linked
                // bankDetail posting.
                if (this.dw_detail.GetItemDouble(this.dw_detail.CurrentRow, "payType") == 0)
                {
                    ls_sql = " delete ";
                    ls_sql = ls_sql + "		from noteDetail ";
                    ls_sql = ls_sql + "	where ";
                    ls_sql = ls_sql + "		noteid = " + li_noteID.ToString();

                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
                    this.oleDbCommand1.ExecuteNonQuery();
                    this.oleDbCommand1.Dispose();
                }
                else
                {
                    // bankDetail rows are found through treeID, which holds the entry's noteID as
                    // set by saveDetail.
                    ls_sql = " delete ";
                    ls_sql = ls_sql + "		from bankDetail ";
                    ls_sql = ls_sql + "	where ";
                    ls_sql = ls_sql + "		treeID = " + li_noteID.ToString();

                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
                    this.oleDbCommand1.ExecuteNonQuery();
                    this.oleDbCommand1.Dispose();

                    ls_sql = " delete ";
                    ls_sql = ls_sql + "		from noteDetail ";
                    ls_sql = ls_sql + "	where ";
                    ls_sql = ls_sql + "		noteID = " + li_noteID.ToString();

                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
                    this.oleDbCommand1.ExecuteNonQuery();
                    this.oleDbCommand1.Dispose();
                }                            

                this.oleDbConnection1.Close();                                        
                this.dw_detail.DeleteRow(this.dw_detail.CurrentRow);
                // When one row is left it is highlighted, unless it is marked "D".
                if (this.dw_detail.RowCount == 1 && this.dw_detail.GetItemString(1, "row_status") != "D")
                {
                    this.dw_detail.SelectRow(1, true);
                }
                // Raised even though the delete is already committed, so leaving this loan prompts
                // to save and the Save button does not report that there is nothing to save.
                this.ib_detailSaveChk = true; 
            }

            // The row that received focus after DeleteRow is reselected and highlighted.
            if (this.dw_detail.CurrentRow > 0)
            {
                this.dw_detail.SetRow(this.dw_detail.CurrentRow);
                this.dw_detail.SelectRow(this.dw_detail.CurrentRow, true);
            }
        }

        /// <summary>
        /// Double-clicking loanoriginal or loantotal opens the calculator and writes its result
        /// into the cell. SetItemDouble does not raise ItemChanged, so the row mark and ib_saveChk
        /// are set here directly.
        /// </summary>
        private void dw_loanList_DoubleClick(object sender, System.EventArgs e)
        {
            this.dw_loanList.AcceptText();

            // 대출금
            if (this.dw_loanList.GetColumnName() == "loanoriginal")
            {
                Lanrerel.FormCalculator loanCalc = new Lanrerel.FormCalculator();
                
                loanCalc.ShowDialog();
                if (loanCalc.getApplyChecked())
                {
                    this.dw_loanList.SetItemDouble(this.dw_loanList.CurrentRow, "loanoriginal", loanCalc.getCalculatedData());
                    this.ib_saveChk = true;
                    if (this.dw_loanList.GetItemString(this.dw_loanList.CurrentRow, "row_status") != "I" ) this.dw_loanList.SetItemString(this.dw_loanList.CurrentRow, "row_status", "U");
                }
      
            }

            // 이자
            if  (this.dw_loanList.GetColumnName() == "loantotal")
            {
                Lanrerel.FormCalculator loanCalc = new Lanrerel.FormCalculator();
                
                loanCalc.ShowDialog();
                if (loanCalc.getApplyChecked())
                {
                    this.dw_loanList.SetItemDouble(this.dw_loanList.CurrentRow, "loantotal", loanCalc.getCalculatedData());
                    this.ib_saveChk = true;
                    if (this.dw_loanList.GetItemString(this.dw_loanList.CurrentRow, "row_status") != "I" ) this.dw_loanList.SetItemString(this.dw_loanList.CurrentRow, "row_status", "U");
                }
      
            }
            
        }

        /// <summary>
        /// Calculator for the entry amount. Like the loan-list version, it marks the row and raises
        /// ib_detailSaveChk itself, because SetItemDouble raises no ItemChanged.
        /// </summary>
        private void dw_detail_DoubleClick(object sender, System.EventArgs e)
        {
            // 금액 더블 클릭시 계산기 기능
            this.dw_detail.AcceptText();
            if  (this.dw_detail.GetColumnName() == "detailmoney")
            {
                Lanrerel.FormCalculator loanCalc = new Lanrerel.FormCalculator();
                
                loanCalc.ShowDialog();
                if (loanCalc.getApplyChecked())
                {
                    this.dw_detail.SetItemDouble(this.dw_detail.CurrentRow, "detailMoney", loanCalc.getCalculatedData());
                    this.ib_detailSaveChk = true;
                    if (this.dw_detail.GetItemString(this.dw_detail.CurrentRow, "row_status") != "I" ) this.dw_detail.SetItemString(this.dw_detail.CurrentRow, "row_status", "U");
                }
      
            }
        }

        /// <summary>
        /// Entering the detaildate column opens the calendar popup, and an applied date is stored
        /// in its short form, which saveDetail later reads as yyyyMMdd. Focus then moves to
        /// detailmemo whether or not a date was applied.
        /// </summary>
        private void dw_detail_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
        {
            if  (((Sybase.DataWindow.ItemEventArgs)(e)).ColumnName == "detaildate")
            {
                FormCalendar frmCalendarPop = new FormCalendar(this.is_storeageLocation);
                
                frmCalendarPop.ShowDialog();
                if (frmCalendarPop.getApplyChecked())
                {
                    this.dw_detail.SetItemString(this.dw_detail.CurrentRow, "detailDate", frmCalendarPop.getSelectedDateShortForm());
                    this.ib_detailSaveChk = true;
                    if (this.dw_detail.GetItemString(this.dw_detail.CurrentRow, "row_status") != "I" ) this.dw_detail.SetItemString(this.dw_detail.CurrentRow, "row_status", "U");
                }
                this.dw_detail.Focus();
                this.dw_detail.SetColumn("detailmemo"); 
            }
        }

        /// <summary>
        /// Persists the new month window and refreshes the status labels. The UPDATE has no WHERE
        /// clause, so every loanSetup row receives the index.
        /// </summary>
        private void comboBoxRecentMonth_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string ls_sql;
            bool lb_dbClosed = false;

            // 초기 로딩시 발생하는 이벤트 건너뛰기
            if (this.ib_setupChk) return;

            if (this.oleDbConnection2.State == ConnectionState.Closed) lb_dbClosed = true;
            if (lb_dbClosed) this.oleDbConnection2.Open();

            ls_sql = " update ";
            ls_sql = ls_sql + "		loanSetup ";
            ls_sql = ls_sql + "	set ";
            ls_sql = ls_sql + "		recentMonth = " + this.comboBoxRecentMonth.SelectedIndex.ToString(); 

            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection2 );
            this.oleDbCommand2.ExecuteNonQuery();
            this.oleDbCommand2.Dispose();
            this.oleDbConnection2.Close();
            this.showStatus();
        }

        /// <summary>
        /// Works like the month combo handler: it stores 'Y' or 'N' in every loanSetup row, then
        /// refreshes the status labels.
        /// </summary>
        private void checkBoxAllLoan_CheckedChanged(object sender, System.EventArgs e)
        {
            string ls_sql;
            bool lb_dbClosed = false;

            // 초기 로딩시 발생하는 이벤트 건너뛰기
            if (this.ib_setupChk) return;

            if (this.oleDbConnection2.State == ConnectionState.Closed) lb_dbClosed = true;
            if (lb_dbClosed) this.oleDbConnection2.Open();

            ls_sql = " update ";
            ls_sql = ls_sql + "		loanSetup ";
            ls_sql = ls_sql + "	set ";
            if (this.checkBoxAllLoan.Checked)
            {
                ls_sql = ls_sql + "		allLoan = 'Y'";
            }
            else
            {
                ls_sql = ls_sql + "		allLoan = 'N'";
            }

            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection2 );
            this.oleDbCommand2.ExecuteNonQuery();
            this.oleDbCommand2.Dispose();
            this.oleDbConnection2.Close();
            this.showStatus();
        }

        /// <summary>
        /// Runs on mouse press, before the click toggles the box. With no loans, or with an unsaved
        /// current loan, it shows a notice and hides the panel.
        /// </summary>
        private void checkBoxFixedOutput_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.dw_loanList.RowCount < 1)
            {
                System.Windows.Forms.MessageBox.Show("대출 정보를 우선 입력후에 고정 지출을 체크해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.groupBoxFixedOutput.Visible = false;
                return;
            }
            if (this.dw_loanList.GetItemString(this.dw_loanList.CurrentRow, "row_status") == "I" )
            {
                System.Windows.Forms.MessageBox.Show("현재 작성중인 대출 정보를 우선 저장후에 고정 지출을 체크해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.groupBoxFixedOutput.Visible = false;
                return;
            }
        }

        private void labelLoanDetailSave_Click(object sender, System.EventArgs e)
        {
            this.saveDetail();
        }

        /// <summary>
        /// Runs whenever visibility changes. If a loan row was current, it reloads the list and
        /// restores both grids' row positions by index. An index now past the end falls back to
        /// highlighting row 1. When no row was current, nothing is reloaded.
        /// </summary>
        private void uc_loan_VisibleChanged(object sender, System.EventArgs e)
        {
            int li_row;
            int li_detailRow;


            li_row = this.dw_loanList.CurrentRow;            
            li_detailRow = this.dw_detail.CurrentRow;

            if (li_row > 0)
            {
                // 로딩하면서 보유하고 있던 값
                this.readLoanList();

                if (this.dw_loanList.RowCount > 0)
                {
                    if (li_row < (this.dw_loanList.RowCount + 1))
                    {
                        this.dw_loanList.SelectRow(1, false);
                        this.dw_loanList.SetRow(li_row);
                        this.dw_loanList.SelectRow(li_row, true);
                    }
                    else
                    {
                        this.dw_loanList.SelectRow(1, true);
                    }
                    // readLoanList already read the detail for row 1; this call reads it for the
                    // restored row.
                    this.readDetail();

                    if (this.dw_detail.RowCount > 0)
                    {
                        if (li_detailRow < (this.dw_detail.RowCount + 1))
                        {
                            this.dw_detail.SelectRow(1, false);
                            this.dw_detail.SetRow(li_detailRow);
                            this.dw_detail.SelectRow(li_detailRow, true);
                        }
                        else
                        {
                            this.dw_detail.SelectRow(1, true);
                        }
                    }
                }
            }
        }
        private void dw_detail_Click(object sender, System.EventArgs e)
        {

        }

        private void label24_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Click handler of labelFixedOutputSave.
        /// </summary>
        private void labelFixedOutputSave_Click(object sender, System.EventArgs e)
        {
            this.saveFixedCheck();
        }

        /// <summary>
        /// Saves the fixed-output panel for the current loan. It validates the inputs and sets
        /// loanList.fixed to 'Y' in the loan database. It then inserts or updates the loan's
        /// fixedOutput record in the ledger database, depending on whether one exists. The grid's
        /// fixed column changes only when the list is reloaded.
        /// </summary>
        private void saveFixedCheck()
        {
            if (this.dw_loanList.GetItemString(this.dw_loanList.CurrentRow, "row_status") == "I")
            {
                MessageBox.Show("고정 지출을 저장하기전에 우선 대출 정보부터 저장을 해주십시오.\r\n\r\n위의 목록에서 대출 정보를 기재하신후 꼭 저장을 하시고나서\r\n\r\n고정 지출을 저장해주시기 바랍니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (this.comboBoxPayType.SelectedIndex == 1 && this.comboBoxBank.SelectedIndex < 0)
            {
                MessageBox.Show("유형이 통장인데 은행(통장) 을 선택하지 않으셨습니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (this.comboBoxDateType.SelectedIndex < 0)
            {
                MessageBox.Show("주기를 선택하지 않으셨습니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The placeholder "클릭" means no day has been picked.
            if (this.textBoxDate.Text.Trim() == "" || this.textBoxDate.Text == "클릭")
            {
                MessageBox.Show("일자를 선택하지 않으셨습니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                // This is only a parse check: "1,200,000" becomes 1200000, while letters, decimals
                // or a value beyond Int32 show the format message.
                int li_temp = System.Convert.ToInt32(this.textBoxMoney.Text.Replace(",", ""));
            }
            catch (Exception e)
            {
                string es = e.Message;
                MessageBox.Show("금액의 입력 형식이 올바르지 않습니다.\r\n\r\n금액은 숫자 와 , 로만 구성되어야합니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            double lr_temp = 0;
            string ls_sql;
            bool lb_dbClosed = false;
            int li_i = 0;

            if (this.oleDbConnection2.State == ConnectionState.Closed) lb_dbClosed = true;
            if (lb_dbClosed) this.oleDbConnection2.Open();

            ls_sql = " update ";
            ls_sql = ls_sql + "		loanList ";
            ls_sql = ls_sql + " set ";
            ls_sql = ls_sql + "		fixed = 'Y' ";
            ls_sql = ls_sql + "	where ";
            ls_sql = ls_sql + "		loanID = " + this.dw_loanList.GetItemDouble(this.dw_loanList.CurrentRow, "loanid").ToString();

            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection2 );
            this.oleDbCommand2.ExecuteNonQuery();
            this.oleDbCommand2.Dispose();
            this.oleDbConnection2.Close();


            lb_dbClosed = false;
            if (this.oleDbConnection1.State == ConnectionState.Closed) lb_dbClosed = true;
            if (lb_dbClosed) this.oleDbConnection1.Open();

            // Counting the loan's fixedOutput rows chooses the path: a count of 0 inserts. Any
            // other count updates, and the update applies to every row with this loanID.
            ls_sql = " select ";
            ls_sql = ls_sql + "		count (loanID) ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		fixedOutput ";
            ls_sql = ls_sql + "	where ";
            ls_sql = ls_sql + "		loanID = " + this.dw_loanList.GetItemDouble(this.dw_loanList.CurrentRow, "loanID").ToString();

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
            try
            {
                li_i = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString() );
            }
            catch (Exception es)
            {
                string es1 = es.Message;
                li_i = 0;
            }
            this.oleDbCommand1.Dispose();

            // 신규 생성
            if (li_i == 0)
            {
                try
                {
                    li_i = 0;

                    ls_sql = " insert into fixedOutput ";
                    ls_sql = ls_sql + "		(dateType, fixedDay, treeid, noteMemo, noteValue, notePay, ";
                    ls_sql = ls_sql + "		 bankID, cardID, registerType, nextRegister, t_bankid, loanID, acquaintance) ";
                    ls_sql = ls_sql + "	values ";
                    ls_sql = ls_sql + "		(@dateType, @fixedDay, @treeid, @noteMemo, @noteValue, @notePay, ";
                    ls_sql = ls_sql + "		 @bankID, @cardID, @registerType, @nextRegister, @t_bankid, @loanID, acquaintance) ";

                    // Thirteen columns and thirteen parameters, bound by position. The Add order
                    // below follows the column list, so the last value, the loan company added
                    // under the name @loanID, lines up with acquaintance.
                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );

                    // dateType codes come from the item text: yearly 0, monthly 1, weekly 2,
                    // quarterly 3, biweekly 4, the same numbers as the combo indexes.
                    if (this.comboBoxDateType.SelectedItem.ToString() == "매년") li_i = 0;
                    else if (this.comboBoxDateType.SelectedItem.ToString() == "분기") li_i = 3;
                    else if (this.comboBoxDateType.SelectedItem.ToString() == "매월") li_i = 1;
                    else if (this.comboBoxDateType.SelectedItem.ToString() == "격주") li_i = 4;
                    else if (this.comboBoxDateType.SelectedItem.ToString() == "매주") li_i = 2;

                    this.oleDbCommand1.Parameters.Add(new OleDbParameter("@dateType", li_i));
                    this.oleDbCommand1.Parameters.Add(new OleDbParameter("@fixedDay", this.textBoxDate.Text));
                    this.oleDbCommand1.Parameters.Add(new OleDbParameter("@treeid", this.dw_loanList.GetItemDouble(this.dw_loanList.CurrentRow, "loanTree")));

                    if (this.textBoxMemo.Text.Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteMemo", " "));
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteMemo", this.textBoxMemo.Text));
                    }
                    this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteValue", System.Convert.ToInt32(this.textBoxMoney.Text.Replace(",", ""))));
                    // notePay is 0 for cash and 2 for bank, the value saveDetail's validation also
                    // treats as a bank payment.
                    if (this.comboBoxPayType.SelectedIndex == 0) lr_temp = 0;
                    else lr_temp = 2;
                    this.oleDbCommand1.Parameters.Add(new OleDbParameter("@notePay", lr_temp));
                    lr_temp = 0;

                    if (this.comboBoxBank.SelectedIndex > -1)
                    {
                        // bankID and t_bankid both take the ID at comboBoxBank's index in the
                        // parallel comboBoxBankID; with no bank chosen, both are 0.
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@bankID", System.Convert.ToInt32(this.comboBoxBankID.Items[this.comboBoxBank.SelectedIndex].ToString()  )));
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@bankID", lr_temp));
                    }
                    this.oleDbCommand1.Parameters.Add(new OleDbParameter("@cardID", lr_temp));
                    // cardID is 0 and registerType is 3 for these records.
                    lr_temp = 3;
                    this.oleDbCommand1.Parameters.Add(new OleDbParameter("@registerType", lr_temp) );
                    lr_temp = 0;

                    this.oleDbCommand1.Parameters.Add(new OleDbParameter("@nextRegister", this.is_nextRegisterDay));
            
                    if (this.comboBoxBank.SelectedIndex > -1)
                    {
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@t_bankid", System.Convert.ToInt32(this.comboBoxBankID.Items[this.comboBoxBank.SelectedIndex].ToString()  )));
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@t_bankid", lr_temp));
                    }
                    this.oleDbCommand1.Parameters.Add(new OleDbParameter("@loanID", this.dw_loanList.GetItemDouble(this.dw_loanList.CurrentRow, "loanID")));
                    if (this.dw_loanList.GetItemString(this.dw_loanList.CurrentRow, "loancompany").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@loanID", " "));
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add(new OleDbParameter("@loanID", this.dw_loanList.GetItemString(this.dw_loanList.CurrentRow, "loancompany")));
                    }
                    this.oleDbCommand1.ExecuteNonQuery();
                    this.oleDbCommand1.Dispose();
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(ls_sql, e.Message);
                }
            }
            else
            {
                // Update path: numeric values go straight into the SQL text. Text values use
                // parameters that are added only when their placeholder was written, in the same
                // order: fixedDay, noteMemo, acquaintance, nextRegister. Adding or reordering a
                // clause needs the same change to the Add calls below.
                ls_sql = " update ";
                ls_sql = ls_sql + "		fixedOutput ";
                ls_sql = ls_sql + "	set ";
                if (this.comboBoxDateType.SelectedItem.ToString() == "매년") li_i = 0;
                else if (this.comboBoxDateType.SelectedItem.ToString() == "분기") li_i = 3;
                else if (this.comboBoxDateType.SelectedItem.ToString() == "매월") li_i = 1;
                else if (this.comboBoxDateType.SelectedItem.ToString() == "격주") li_i = 4;
                else if (this.comboBoxDateType.SelectedItem.ToString() == "매주") li_i = 2;
                ls_sql = ls_sql + "		dateType = " + li_i.ToString() + ", ";

                ls_sql = ls_sql + "		fixedDay = @fixedDay, ";
                ls_sql = ls_sql + "		treeid = " + this.dw_loanList.GetItemDouble(this.dw_loanList.CurrentRow, "loanTree").ToString() + ", ";
                if (this.textBoxMemo.Text.Trim() == "")
                {
                    ls_sql = ls_sql + "		 noteMemo = ' ', ";
                }
                else
                {
                    ls_sql = ls_sql + "		noteMemo = @noteMemo, ";
                }
                if (this.dw_loanList.GetItemString(this.dw_loanList.CurrentRow, "loancompany").Trim() == "")
                {
                    ls_sql = ls_sql + "		 acquaintance = ' ', ";
                }
                else
                {
                    ls_sql = ls_sql + "		 acquaintance = @acquaintance, ";
                }

                if (this.textBoxMoney.Text.Trim() == "")
                {
                    ls_sql = ls_sql + "		noteValue = 0,";
                }
                else
                {
                    // Commas are stripped, so "1,200,000" goes into the SQL as 1200000.
                    ls_sql = ls_sql + "		noteValue = " + this.textBoxMoney.Text.Replace(",", "") + ", ";
                }
                if (this.comboBoxPayType.SelectedIndex == 0) lr_temp = 0;
                else lr_temp = 2;
                ls_sql = ls_sql + "		notePay = " + lr_temp.ToString() + ", ";
                lr_temp = 0;

                // With no bank selected, bankID and t_bankid keep their stored values.
                if (this.comboBoxBank.SelectedIndex > -1)
                {
                    ls_sql = ls_sql + "		bankID = " + this.comboBoxBankID.Items[this.comboBoxBank.SelectedIndex].ToString() + ", ";
                }
                if (this.comboBoxBank.SelectedIndex > -1)
                {
                    ls_sql = ls_sql + "		t_bankid = " + this.comboBoxBankID.Items[this.comboBoxBank.SelectedIndex].ToString() + ", ";
                }
                ls_sql = ls_sql + "		cardID = 0 ";


                // 예외 발생으로 고침
                if (this.is_nextRegisterDay.Trim() != "")
                {
                    // nextRegister is written only when a date is known, either picked by the user
                    // or loaded by readFixedOutput; otherwise the stored value stays.
                    ls_sql = ls_sql + "		, nextRegister = @nextRegister";
                }


                ls_sql = ls_sql + "	where ";
                ls_sql = ls_sql + "		loanID = " + this.dw_loanList.GetItemDouble(this.dw_loanList.CurrentRow, "loanID").ToString();

                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
                this.oleDbCommand1.Parameters.Add(new OleDbParameter("@fixedDay", this.textBoxDate.Text));
                if (this.textBoxMemo.Text.Trim() != "") this.oleDbCommand1.Parameters.Add(new OleDbParameter("@noteMemo", this.textBoxMemo.Text));
                if (this.dw_loanList.GetItemString(this.dw_loanList.CurrentRow, "loancompany").Trim() != "") this.oleDbCommand1.Parameters.Add(new OleDbParameter("@acquaintance", this.dw_loanList.GetItemString(this.dw_loanList.CurrentRow, "loancompany")));
                if (this.is_nextRegisterDay.Trim() != "") this.oleDbCommand1.Parameters.Add(new OleDbParameter("@nextRegister", this.is_nextRegisterDay));
                this.oleDbCommand1.ExecuteNonQuery();
                this.oleDbCommand1.Dispose();
            }

            this.oleDbConnection1.Close();                                        

            System.Windows.Forms.MessageBox.Show("선택하신 대출의 고정 지출을 저장하였습니다.\r\n\r\n고정 지출 관리에서 확인해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Refills comboBoxBank and comboBoxBankID together from the visible banks, in bankOrder
        /// order, keeping item i of one matched with item i of the other. Items.Clear runs on every
        /// press, so any earlier selection is lost and must be chosen again.
        /// </summary>
        private void comboBoxBank_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.comboBoxBank.Items.Clear();
            this.comboBoxBankID.Items.Clear();

            string ls_sql;
            bool lb_dbClosed = false;

            if (this.oleDbConnection1.State == ConnectionState.Closed) lb_dbClosed = true;
            if (lb_dbClosed) this.oleDbConnection1.Open();

            ls_sql = " select ";
            ls_sql = ls_sql + "		bankID, bankName ";
            ls_sql = ls_sql + "	from ";
            ls_sql = ls_sql + "		bankTable ";
            ls_sql = ls_sql + " where ";
            ls_sql = ls_sql + "		bankVisible = 1 " ;
            ls_sql = ls_sql + " order by ";
            ls_sql = ls_sql + "		bankOrder asc";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1);
            System.Data.OleDb.OleDbDataReader MyReader = this.oleDbCommand1.ExecuteReader();

            while (MyReader.Read())
            {
                this.comboBoxBank.Items.Add(MyReader.GetString(1) );
                this.comboBoxBankID.Items.Add(MyReader.GetInt32(0) );
            }
            MyReader.Close();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();                                        
        }

        /// <summary>
        /// Opens the fixed-day picker when the day box is entered. The current text is parsed back
        /// into the picker's preset. After the user applies, the display text and
        /// is_nextRegisterDay (yyyyMMdd) are set from the chosen day and the picker's base date,
        /// according to the schedule type.
        /// </summary>
        private void textBoxDate_Enter(object sender, System.EventArgs e)
        {
            string ls_lastDate = "";
            string ls_tmpDay = "";
            int li_reverseMonth = 0;
            int li_reverseDay = 0;
            int li_year = 0;
            int li_month = 0;
            int li_day = 0;
            int li_dateType = 0;
            int li_i = 0;
            int li_weekCount;
            int li_nowWeek;
            DateTime dt;
            FormSetFixedDay calcFixed = new FormSetFixedDay(this.is_storeageLocation );

            ls_lastDate = this.textBoxDate.Text;

            // The placeholder and blank text become "0 ", which reaches the Substring branch
            // below. "0 " parses as 0 because trailing spaces are allowed, giving -1, which is
            // then clamped to 0.
            if (ls_lastDate == "클릭" || ls_lastDate.Trim() == "") ls_lastDate = "0 " ;  
            if (ls_lastDate == "분기") 
            {
                li_reverseMonth = 0;
            }
            else if (ls_lastDate == "격주")
            {
                li_reverseMonth = 0;                
            }
            else
            {
                // Yearly text "MM/DD" yields a zero-based month and day: "03/15" gives 2 and 14.
                if (ls_lastDate.Length == 5)
                {
                    li_reverseMonth = System.Convert.ToInt32(ls_lastDate.Substring(0, 2)) - 1;
                    li_reverseDay = System.Convert.ToInt32(ls_lastDate.Substring(3, 2)) - 1;
                }
                else
                {
                    if (ls_lastDate.EndsWith("요일"))
                    {
                        // Weekday names map to 0 for Monday through 6 for Sunday, the picker's
                        // weekday order, which is used again below.
                        switch(ls_lastDate)
                        {
                            case "월요일":
                                li_reverseMonth = 0;
                                break;
                            case "화요일":
                                li_reverseMonth = 1;
                                break;
                            case "수요일":
                                li_reverseMonth = 2;
                                break;
                            case "목요일":
                                li_reverseMonth = 3;
                                break;
                            case "금요일":
                                li_reverseMonth = 4;
                                break;
                            case "토요일":
                                li_reverseMonth = 5;
                                break;
                            case "일요일":
                                li_reverseMonth = 6;
                                break;
                        }
                    }
                    else
                    {
                        if (ls_lastDate == "월말")
                        {
                            // Month-end is index 31, the 32nd choice; the monthly branch below
                            // maps choice 32 back to "월말".
                            li_reverseMonth = 31;
                        }
                        else
                        {
                            // Monthly text "N 일" keeps its first two characters: "15 일" gives 14,
                            // and "5 일" gives "5 " and then 4.
                            ls_lastDate = ls_lastDate.Substring(0,2);
                            li_reverseMonth = System.Convert.ToInt32(ls_lastDate) - 1;
                        }
                    }
                }
            }

            if (li_reverseMonth < 0) li_reverseMonth = 0;
            // Same dateType codes as saveFixedCheck.
            if (this.comboBoxDateType.SelectedItem.ToString() == "매년") li_dateType = 0;
            else if (this.comboBoxDateType.SelectedItem.ToString() == "분기") li_dateType = 3;
            else if (this.comboBoxDateType.SelectedItem.ToString() == "매월") li_dateType = 1;
            else if (this.comboBoxDateType.SelectedItem.ToString() == "격주") li_dateType = 4;
            else if (this.comboBoxDateType.SelectedItem.ToString() == "매주") li_dateType = 2;

            calcFixed.setUp(li_dateType, li_reverseMonth, li_reverseDay);

            calcFixed.ShowDialog();
            if (!(calcFixed.getApplied())) return;

            // The picker returns its base date as yyyyMMdd, and the next registration date is
            // computed from it.
            string ls_temp = calcFixed.getNowDate();
            li_year = System.Convert.ToInt32(ls_temp.Substring(0, 4));
            li_month = System.Convert.ToInt32(ls_temp.Substring(4, 2));
            li_day = System.Convert.ToInt32(ls_temp.Substring(6, 2));

            // 매년 계산
            if (li_dateType == 0)
            {
                // Yearly: the chosen month and day come from the picker's two combos. A later
                // month, or the same month on or after the base day, stays in the base year. An
                // earlier month, or the same month with an earlier day, moves to the next year.
                // With base day 20 of month 5, 05/10 gives next year and 05/20 gives this year.
                li_reverseMonth = calcFixed.getComboBox1() + 1;
                li_reverseDay = calcFixed.getCOmboBox2() + 1;
                
                if (li_reverseMonth < 10) ls_tmpDay = "0" + li_reverseMonth.ToString() + "/";
                else ls_tmpDay = li_reverseMonth.ToString() + "/";
                if (li_reverseDay < 10) ls_tmpDay = ls_tmpDay + "0" + li_reverseDay.ToString() ;
                else ls_tmpDay = ls_tmpDay + li_reverseDay.ToString();

                this.textBoxDate.Text = ls_tmpDay;

                if (li_reverseMonth > li_month)
                {
                    li_month = li_reverseMonth;
                    li_day = li_reverseDay;
                }
                else if (li_reverseMonth == li_month)
                {
                    if (li_reverseDay < li_day)
                    {
                        li_year++;
                        li_month = li_reverseMonth;
                        li_day = li_reverseDay;
                    }
                    else
                    {
                        li_month = li_reverseMonth;
                        li_day = li_reverseDay;
                    }
                }
                else
                {
                    li_year++;
                    li_month = li_reverseMonth;
                    li_day = li_reverseDay;
                }

                // Clamps to the month's length; for example, day 29 of month 2 in a non-leap year
                // becomes 28.
                if (System.DateTime.DaysInMonth(li_year, li_month) < li_day)
                {
                    li_day = System.DateTime.DaysInMonth(li_year, li_month);
                }

                ls_tmpDay = li_year.ToString();
                if (li_month < 10) ls_tmpDay = ls_tmpDay + "0" + li_month.ToString();
                else ls_tmpDay = ls_tmpDay + li_month.ToString();
                if (li_day < 10) ls_tmpDay = ls_tmpDay + "0" + li_day.ToString();
                else ls_tmpDay = ls_tmpDay + li_day.ToString();

            }
            // 매월 계산
            else if (li_dateType == 1)
            {
                // Monthly: choice N (32 = month-end) falls in the base month unless N is before
                // the base day; then it falls in the next month, with December rolling into
                // January. With base day 20, day 15 goes to next month and day 20 stays. Month-end
                // is then clamped to the month's length, for example 30 in a 30-day month.
                li_reverseMonth = calcFixed.getComboBox1() + 1;
                if (li_reverseMonth == 32) this.textBoxDate.Text = "월말";
                else this.textBoxDate.Text = li_reverseMonth.ToString() + " 일";

                if (li_reverseMonth < li_day)
                {
                    li_month++;
                    if (li_month > 12)
                    {
                        li_month = 1;
                        li_year++;
                    }
                }

                li_day = li_reverseMonth;

				if (System.DateTime.DaysInMonth(li_year, li_month) < li_day)
				{
					li_day = System.DateTime.DaysInMonth(li_year, li_month);
				}

                ls_tmpDay = li_year.ToString();
                if (li_month < 10) ls_tmpDay = ls_tmpDay + "0" + li_month.ToString();
                else ls_tmpDay = ls_tmpDay + li_month.ToString();
                if (li_day < 10) ls_tmpDay = ls_tmpDay + "0" + li_day.ToString();
                else ls_tmpDay = ls_tmpDay + li_day.ToString();

            }
            else if (li_dateType == 3)
            {
                // Quarterly: three months after the base date, with the same day clamped. Day 30
                // of month 11 becomes month 2 of the next year, day 28 or 29.
                this.textBoxDate.Text = "분기";
                li_month = li_month + 3;
                if (li_month > 12)
                {
                    li_month = li_month - 12;
                    li_year++;
                }

				if (System.DateTime.DaysInMonth(li_year, li_month) < li_day)
				{
					li_day = System.DateTime.DaysInMonth(li_year, li_month);
				}
                ls_tmpDay = li_year.ToString();
                if (li_month < 10) ls_tmpDay = ls_tmpDay + "0" + li_month.ToString();
                else ls_tmpDay = ls_tmpDay + li_month.ToString();
                if (li_day < 10) ls_tmpDay = ls_tmpDay + "0" + li_day.ToString();
                else ls_tmpDay = ls_tmpDay + li_day.ToString();

            }
            else if (li_dateType == 2)
            {
                // Weekly: picker index 0 (Monday) to 6 (Sunday) is shifted by one, with wrap, to
                // getWeek's numbering where Sunday is 0.
                li_weekCount = calcFixed.getComboBox1();
                switch(li_weekCount)
                {
                    case 0:
                        this.textBoxDate.Text = "월요일";
                        break;
                    case 1:
                        this.textBoxDate.Text = "화요일";
                        break;
                    case 2:
                        this.textBoxDate.Text = "수요일";
                        break;
                    case 3:
                        this.textBoxDate.Text = "목요일";
                        break;
                    case 4:
                        this.textBoxDate.Text = "금요일";
                        break;
                    case 5:
                        this.textBoxDate.Text = "토요일";
                        break;
                    case 6:
                        this.textBoxDate.Text = "일요일";
                        break;
                }

                li_weekCount++;
                if (li_weekCount == 7) li_weekCount = 0;
                li_nowWeek = this.getWeek(DateTime.Now.DayOfWeek.ToString());

                // Days ahead = target weekday minus today's weekday, modulo 7, with 0 turned into
                // 7. Today's weekday is taken from the system clock rather than the picker's date.
                // Target Friday (5) on a Wednesday (3) gives 2; on a Friday it gives a full week.
                li_i = li_weekCount - li_nowWeek;
                if (li_i < 0) li_i = li_i + 7;
                if ((li_i) == 0) li_i = 7;

				if (System.DateTime.DaysInMonth(li_year, li_month) < li_day)
				{
					li_day = System.DateTime.DaysInMonth(li_year, li_month);
				}
                // The offset is added to the picker's base day. At most seven days are added, so a
                // single roll into the next month, and year, is enough.
                li_day = li_day + li_i;
				
                if (System.DateTime.DaysInMonth(li_year, li_month) < li_day)
                {
                    li_day = li_day - System.DateTime.DaysInMonth(li_year, li_month) ;
                    li_month = li_month + 1;
                    if (li_month > 12)
                    {
                        li_month = 1;
                        li_year++;
                    }
                }

                ls_tmpDay = li_year.ToString();
                if (li_month < 10) ls_tmpDay = ls_tmpDay + "0" + li_month.ToString();
                else ls_tmpDay = ls_tmpDay + li_month.ToString();
                if (li_day < 10) ls_tmpDay = ls_tmpDay + "0" + li_day.ToString();
                else ls_tmpDay = ls_tmpDay + li_day.ToString();

            }
            else if (li_dateType == 4)
            {
                // Biweekly: 14 days after the base date, rolling into the next month when past its
                // end. Day 20 of a 30-day month becomes day 4 of the next month.
                li_day = li_day + 14;
                this.textBoxDate.Text = "격주";

				if (System.DateTime.DaysInMonth(li_year, li_month) < li_day)
				{
					li_day = li_day - System.DateTime.DaysInMonth(li_year, li_month);
					li_month = li_month + 1;
					if (li_month > 12)
					{
						li_month = 1;
						li_year++;
					}
				}

                ls_tmpDay = li_year.ToString();
                if (li_month < 10) ls_tmpDay = ls_tmpDay + "0" + li_month.ToString();
                else ls_tmpDay = ls_tmpDay + li_month.ToString();
                if (li_day < 10) ls_tmpDay = ls_tmpDay + "0" + li_day.ToString();
                else ls_tmpDay = ls_tmpDay + li_day.ToString();
                
            }
            // Stored for saveFixedCheck; the weekday code of that date goes into
            // ii_nextRegisterWeek.
            this.is_nextRegisterDay = ls_tmpDay;
            dt = new DateTime(System.Convert.ToInt32(ls_tmpDay.Substring(0, 4)), System.Convert.ToInt32(ls_tmpDay.Substring(4, 2)), System.Convert.ToInt32(ls_tmpDay.Substring(6, 2)));
            this.ii_nextRegisterWeek = this.getWeek(dt.DayOfWeek.ToString());

            this.textBoxMemo.Focus();
        }

        /// <summary>
        /// Opens the calculator whenever the amount box gains focus and shows the applied result
        /// with separators, so 1200000 appears as "1,200,000". Cancel leaves the text unchanged.
        /// Focus then moves to the memo box.
        /// </summary>
        private void textBoxMoney_Enter(object sender, System.EventArgs e)
        {
            int li_i = 0;
            string ls_temp = "";
            Lanrerel.FormCalculator loanCalc = new Lanrerel.FormCalculator();
    
            loanCalc.ShowDialog();
            if (loanCalc.getApplyChecked())
            {
                ls_temp = System.Convert.ToInt64(loanCalc.getCalculatedData().ToString() ).ToString("n");
                li_i = ls_temp.Length - 3;
                this.textBoxMoney.Text = ls_temp.Substring(0, li_i);
            }
            this.textBoxMemo.Focus();
        }

        private void label15_Click(object sender, System.EventArgs e)
        {
         
        }

        /// <summary>
        /// Any schedule-type change resets the chosen day to the placeholder, which saveFixedCheck
        /// rejects, so a day must be picked again for the new type. is_nextRegisterDay keeps its
        /// previous value until then.
        /// </summary>
        private void comboBoxDateType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.textBoxDate.Text = "클릭";
        }

        private void pictureBox1_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the list for the other loan status. radioButton2's CheckedChanged fires both
        /// when it becomes checked and when it is unchecked, so this handler runs for a switch in
        /// either direction, and readLoanList takes the filter from radioButton1.Checked.
        /// Unchecking the fixed-output box hides the panel through its own handler.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
        {
            this.dw_detail.Reset();
            this.checkBoxFixedOutput.Checked = false;
            this.checkBoxFixedOutput.Text = "등록된 대출 정보 없음";
            this.readLoanList();
        }

        /// <summary>
        /// Cash (index 0) hides the bank selector; bank shows it.
        /// </summary>
        private void comboBoxPayType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.comboBoxPayType.SelectedIndex == 0)
            {
                this.labelBank.Visible = false;
                this.comboBoxBank.Visible = false;
            }
            else
            {
                this.labelBank.Visible = true;
                this.comboBoxBank.Visible = true;
            }
        }
        /// <summary>
        /// The reload for either radio choice is done by radioButton2_CheckedChanged.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
        {
            
        }
        /// <summary>
        /// Records where the press happened, so a MouseMove reported at the same point sends
        /// nothing.
        /// </summary>
        private void dw_loanList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.ip_nowMousePosition = e.Location;
        }
        private void dw_detail_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.ip_nowMousePosition = e.Location;
        }
        /// <summary>
        /// On each MouseMove to a new point over the grid, sends the F9 key to the active window
        /// through SendKeys. The position check skips repeated reports at an unchanged point.
        /// </summary>
        private void dw_loanList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ( this.ip_nowMousePosition == e.Location ) return;
            this.ip_nowMousePosition = e.Location;
            // 단축키 보내기.
            System.Windows.Forms.SendKeys.Send("{F9}");
        }
        /// <summary>
        /// Same as dw_loanList_MouseMove, for the detail grid; both grids share
        /// ip_nowMousePosition.
        /// </summary>
        private void dw_detail_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ( this.ip_nowMousePosition == e.Location ) return;
            this.ip_nowMousePosition = e.Location;
            // 단축키 보내기.
            System.Windows.Forms.SendKeys.Send("{F9}");
        }


    }
}
