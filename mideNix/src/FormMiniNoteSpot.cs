/*
 * Shows a borderless pop-up that lists balances for one category of accounts, loans or in-kind
 * holdings, read from Jet/Access databases through OLE DB into a Sybase DataWindow grid. The
 * constructor takes a category code, which picks the DataWindow object, the title and whether
 * editing is allowed. The Load event then calls loadList, which fills dw_list and computes each
 * row's amount up to the date string is_nowDay. For the holdings category, edits are tracked in a
 * row_status column and written to spotTable by labelSave_Click. The two conversion flows write
 * ledger rows, shrink or delete the holding, and reload the list. A caller reads checkSave and
 * isSaved after the form closes to learn whether data changed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Sybase.DataWindow;
using System.Data.OleDb;

namespace mideNix
{
	public class FormMiniNoteSpot : System.Windows.Forms.Form
	{
        /// <summary>
        /// The only grid on the form. Its columns depend on which DataWindow object the constructor
        /// chose, so code for each category reads and writes different column names.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_list;
        private System.Windows.Forms.Label labelNotice;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.PictureBox pictureBoxClose;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Cursor offset inside the clicked control, captured on mouse-down and subtracted on every
        /// drag move so the form keeps the same grab point.
        /// </summary>
        private Point ipt_mousePoint;
        /// <summary>
        /// Category code passed to the constructor: 6, 7 and 10 list account balances, 8 lists
        /// loans, and 9 lists editable holdings plus prepaid cards. Both the constructor and
        /// loadList branch on it.
        /// </summary>
        private int ii_type;
        /// <summary>
        /// Set to true at the end of a successful labelSave_Click and read through checkSave. No
        /// code in this class sets it back to false.
        /// </summary>
        private bool ib_save;
        /// <summary>
        /// Set to true after a save or after either conversion writes to the database. isSaved
        /// exposes it to the caller.
        /// </summary>
        private bool ib_saved;
        /// <summary>
        /// Raised only while labelAdd_Click inserts a row, so dw_list_RowFocusChanging leaves the
        /// selection highlight alone during the insert.
        /// </summary>
        private bool ib_retrieve;
        /// <summary>
        /// Connection to lanrerelData.mdb. Most methods open it only if it is closed and close it
        /// when they finish, so no method can count on it staying open across calls.
        /// </summary>
        private OleDbConnection oleDbConnection1;
        /// <summary>
        /// Shared command slot that each query replaces with a fresh OleDbCommand and disposes once
        /// it has run.
        /// </summary>
        private OleDbCommand oleDbCommand1;
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelAdd;
        private System.Windows.Forms.Label labelDelete;
        private System.Windows.Forms.Label labelSave;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonRefresh;
		private System.Windows.Forms.Button buttonMoveToBank;
		private System.Windows.Forms.Button buttonMoveToCash;
		private System.Windows.Forms.Panel panelBank;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxBank;
		private System.Windows.Forms.Label labelMoveToBank;
		private System.Windows.Forms.Label labelMoveToBankCancel;
		private System.Windows.Forms.ComboBox comboBoxBankID;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxBankMoney;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxCashMoney;
		private System.Windows.Forms.Label labelMoveToCashCancel;
		private System.Windows.Forms.Panel panelCash;
		private System.Windows.Forms.Label labelMoveToCash;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dateTimePickerCash;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DateTimePicker dateTimePickerBank;

        /// <summary>
        /// Upper date bound for balance queries. It is compared as text against concatenated date
        /// columns, which the conversion handlers write as a six-character part and a two-character
        /// day.
        /// </summary>
        private string is_nowDay = "";
        /// <summary>
        /// Folder that holds the database files. The value "C" means the application's startup
        /// folder.
        /// </summary>
        private string is_storageLocation = "";
        
		/// <summary>
		/// Builds the controls only. ii_type stays 0, so loadList matches no category branch and
		/// only the empty-list notice can appear.
		/// </summary>
		public FormMiniNoteSpot()
		{
			InitializeComponent();
		}
        /// <summary>
        /// Main entry point. It must run InitializeComponent first, because every control and
        /// connection field used below is created there.
        /// </summary>
        public FormMiniNoteSpot(string as_storageLocation, int ai_type, string as_nowDay)
        {
            InitializeComponent();

            string ls_temp = "";
            string initPath = Application.StartupPath;

            is_nowDay = as_nowDay;
            is_storageLocation = as_storageLocation;

            // "C" means "next to the executable"; any other value is used as a folder path. The
            // loan database in loadList follows the same rule.
            if (as_storageLocation == "C")
            {
                ls_temp = initPath;
            }
            else
            {
                ls_temp = as_storageLocation;
            }

            // The DataWindow library is always loaded from the startup folder, whatever the
            // storage location is. The library must be set before the DataWindowObject assignments
            // below can resolve their names.
            this.dw_list.LibraryList = initPath + "\\yuritdw.pbl";
            this.dw_list.SetRedrawOn();
            
            this.ii_type = ai_type;
            
            // Types 6, 7 and 10 share the same bank-style DataWindow object and differ only in
            // title and in the accountType filter used by loadList. For an unknown code, the
            // designer's default object and title stay in place.
            if (ai_type == 6)
            {
                this.dw_list.DataWindowObject = "dw_mininote_bank";
                this.labelTitle.Text = "각 예금 통장별 잔액 목록";
            }
            if (ai_type == 7)
            {
                this.dw_list.DataWindowObject = "dw_mininote_bank";
                this.labelTitle.Text = "각 적금 통장별 잔액 목록";
            }
            if (ai_type == 8)
            {
                this.dw_list.DataWindowObject = "dw_mininote_loan";
                this.labelTitle.Text = "각 대출별 현황 목록";
            }
            if (ai_type == 9)
            {
                this.dw_list.DataWindowObject = "dw_mininote_spots";
                this.labelTitle.Text = "현물 목록";
            }
            if (ai_type == 10)
            {
                this.dw_list.DataWindowObject = "dw_mininote_bank";
                this.labelTitle.Text = "펀드/주식 계좌별 잔액 목록";
            }
            
            // Only the holdings category (9) keeps the Add, Delete and Save labels. In every other
            // category the grid is read-only from this form's point of view.
            if (ai_type != 9)
            {
                this.labelAdd.Visible = false;
                this.labelDelete.Visible = false;
                this.labelSave.Visible = false;
            }

            // The Jet 4.0 provider opens lanrerelData.mdb in the folder resolved above. The
            // connection is not opened here; each query opens it when needed.
            this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_temp + "\\lanrerelData.mdb\";User ID=Admin";

            // Places the pop-up near the cursor that opened it: 400 pixels to the left and 20
            // pixels above the mouse position at construction time.
            this.SetDesktopLocation(Control.MousePosition.X - 400, Control.MousePosition.Y - 20); 
        }

        /// <summary>
        /// Standard designer disposal. Only the components container, which owns the tooltip, is
        /// disposed explicitly; the controls go with the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Both conversion panels start hidden, as do the refresh button
        /// and the notice label. pictureBox1 covers the whole client area and, together with
        /// labelTitle, forwards mouse events to the drag handlers. The grid's focus and item-change
        /// events drive selection highlighting and row_status tracking.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMiniNoteSpot));
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.labelNotice = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.labelAdd = new System.Windows.Forms.Label();
            this.labelDelete = new System.Windows.Forms.Label();
            this.labelSave = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.buttonMoveToBank = new System.Windows.Forms.Button();
            this.buttonMoveToCash = new System.Windows.Forms.Button();
            this.panelBank = new System.Windows.Forms.Panel();
            this.textBoxBankMoney = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxBankID = new System.Windows.Forms.ComboBox();
            this.labelMoveToBankCancel = new System.Windows.Forms.Label();
            this.comboBoxBank = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelMoveToBank = new System.Windows.Forms.Label();
            this.panelCash = new System.Windows.Forms.Panel();
            this.textBoxCashMoney = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.labelMoveToCashCancel = new System.Windows.Forms.Label();
            this.labelMoveToCash = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dateTimePickerCash = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerBank = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.panelBank.SuspendLayout();
            this.panelCash.SuspendLayout();
            this.SuspendLayout();
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_mininote_bank";
            this.dw_list.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_list.Location = new System.Drawing.Point(2, 64);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_list.Size = new System.Drawing.Size(272, 266);
            this.dw_list.TabIndex = 19;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_list_RowFocusChanged);
            this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            // 
            // labelNotice
            // 
            this.labelNotice.BackColor = System.Drawing.Color.Lavender;
            this.labelNotice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelNotice.Location = new System.Drawing.Point(26, 188);
            this.labelNotice.Name = "labelNotice";
            this.labelNotice.Size = new System.Drawing.Size(228, 21);
            this.labelNotice.TabIndex = 25;
            this.labelNotice.Text = "검색된 내용이 없습니다";
            this.labelNotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNotice.Visible = false;
            this.labelNotice.Click += new System.EventHandler(this.labelNotice_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelTitle.Image")));
            this.labelTitle.Location = new System.Drawing.Point(10, 5);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(238, 20);
            this.labelTitle.TabIndex = 24;
            this.labelTitle.Text = "예금 잔액 목록";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.BackgroundImage")));
            this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxClose.Location = new System.Drawing.Point(256, 7);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new System.Drawing.Size(13, 13);
            this.pictureBoxClose.TabIndex = 23;
            this.pictureBoxClose.TabStop = false;
            this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(276, 370);
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // labelAdd
            // 
            this.labelAdd.BackColor = System.Drawing.Color.Snow;
            this.labelAdd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.labelAdd.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelAdd.Location = new System.Drawing.Point(5, 337);
            this.labelAdd.Name = "labelAdd";
            this.labelAdd.Size = new System.Drawing.Size(64, 22);
            this.labelAdd.TabIndex = 26;
            this.labelAdd.Text = "추 가";
            this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
            // 
            // labelDelete
            // 
            this.labelDelete.BackColor = System.Drawing.Color.Snow;
            this.labelDelete.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.labelDelete.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelDelete.Location = new System.Drawing.Point(72, 337);
            this.labelDelete.Name = "labelDelete";
            this.labelDelete.Size = new System.Drawing.Size(64, 22);
            this.labelDelete.TabIndex = 27;
            this.labelDelete.Text = "삭 제";
            this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
            // 
            // labelSave
            // 
            this.labelSave.BackColor = System.Drawing.Color.Snow;
            this.labelSave.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.labelSave.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelSave.Location = new System.Drawing.Point(206, 337);
            this.labelSave.Name = "labelSave";
            this.labelSave.Size = new System.Drawing.Size(64, 22);
            this.labelSave.TabIndex = 28;
            this.labelSave.Text = "저 장";
            this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.BackColor = System.Drawing.Color.LightGray;
            this.buttonRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonRefresh.Location = new System.Drawing.Point(149, 339);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(66, 22);
            this.buttonRefresh.TabIndex = 29;
            this.buttonRefresh.Text = "새로 고침";
            this.buttonRefresh.Visible = false;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // buttonMoveToBank
            // 
            this.buttonMoveToBank.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonMoveToBank.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonMoveToBank.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonMoveToBank.Location = new System.Drawing.Point(142, 36);
            this.buttonMoveToBank.Name = "buttonMoveToBank";
            this.buttonMoveToBank.Size = new System.Drawing.Size(129, 22);
            this.buttonMoveToBank.TabIndex = 30;
            this.buttonMoveToBank.Text = "통장으로 전환";
            this.buttonMoveToBank.Click += new System.EventHandler(this.buttonMoveToBank_Click);
            // 
            // buttonMoveToCash
            // 
            this.buttonMoveToCash.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonMoveToCash.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonMoveToCash.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonMoveToCash.Location = new System.Drawing.Point(6, 36);
            this.buttonMoveToCash.Name = "buttonMoveToCash";
            this.buttonMoveToCash.Size = new System.Drawing.Size(133, 22);
            this.buttonMoveToCash.TabIndex = 31;
            this.buttonMoveToCash.Text = "현금으로 전환";
            this.buttonMoveToCash.Click += new System.EventHandler(this.buttonMoveToCash_Click);
            // 
            // panelBank
            // 
            this.panelBank.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelBank.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBank.Controls.Add(this.textBoxBankMoney);
            this.panelBank.Controls.Add(this.label2);
            this.panelBank.Controls.Add(this.comboBoxBankID);
            this.panelBank.Controls.Add(this.labelMoveToBankCancel);
            this.panelBank.Controls.Add(this.comboBoxBank);
            this.panelBank.Controls.Add(this.label1);
            this.panelBank.Controls.Add(this.labelMoveToBank);
            this.panelBank.Controls.Add(this.dateTimePickerBank);
            this.panelBank.Controls.Add(this.label5);
            this.panelBank.Location = new System.Drawing.Point(33, 60);
            this.panelBank.Name = "panelBank";
            this.panelBank.Size = new System.Drawing.Size(237, 112);
            this.panelBank.TabIndex = 32;
            this.panelBank.Visible = false;
            // 
            // textBoxBankMoney
            // 
            this.textBoxBankMoney.Location = new System.Drawing.Point(71, 53);
            this.textBoxBankMoney.Name = "textBoxBankMoney";
            this.textBoxBankMoney.Size = new System.Drawing.Size(156, 21);
            this.textBoxBankMoney.TabIndex = 37;
            this.textBoxBankMoney.Text = "";
            this.textBoxBankMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxBankMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxBankMoney_KeyPress);
            this.textBoxBankMoney.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxBankMoney_KeyUp);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 12);
            this.label2.TabIndex = 36;
            this.label2.Text = "전환금액 :";
            // 
            // comboBoxBankID
            // 
            this.comboBoxBankID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBankID.Location = new System.Drawing.Point(11, 111);
            this.comboBoxBankID.Name = "comboBoxBankID";
            this.comboBoxBankID.Size = new System.Drawing.Size(62, 20);
            this.comboBoxBankID.TabIndex = 35;
            this.comboBoxBankID.Visible = false;
            // 
            // labelMoveToBankCancel
            // 
            this.labelMoveToBankCancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelMoveToBankCancel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMoveToBankCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelMoveToBankCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.labelMoveToBankCancel.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelMoveToBankCancel.Location = new System.Drawing.Point(150, 78);
            this.labelMoveToBankCancel.Name = "labelMoveToBankCancel";
            this.labelMoveToBankCancel.Size = new System.Drawing.Size(77, 22);
            this.labelMoveToBankCancel.TabIndex = 34;
            this.labelMoveToBankCancel.Text = "취 소";
            this.labelMoveToBankCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelMoveToBankCancel.Click += new System.EventHandler(this.labelMoveToBankCancel_Click);
            // 
            // comboBoxBank
            // 
            this.comboBoxBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBank.Location = new System.Drawing.Point(49, 5);
            this.comboBoxBank.Name = "comboBoxBank";
            this.comboBoxBank.Size = new System.Drawing.Size(179, 20);
            this.comboBoxBank.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "통장 :";
            // 
            // labelMoveToBank
            // 
            this.labelMoveToBank.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelMoveToBank.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMoveToBank.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelMoveToBank.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.labelMoveToBank.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelMoveToBank.Location = new System.Drawing.Point(71, 78);
            this.labelMoveToBank.Name = "labelMoveToBank";
            this.labelMoveToBank.Size = new System.Drawing.Size(77, 22);
            this.labelMoveToBank.TabIndex = 33;
            this.labelMoveToBank.Text = "전 환";
            this.labelMoveToBank.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelMoveToBank.Click += new System.EventHandler(this.labelMoveToBank_Click);
            // 
            // panelCash
            // 
            this.panelCash.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelCash.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelCash.Controls.Add(this.dateTimePickerCash);
            this.panelCash.Controls.Add(this.label4);
            this.panelCash.Controls.Add(this.textBoxCashMoney);
            this.panelCash.Controls.Add(this.label3);
            this.panelCash.Controls.Add(this.labelMoveToCashCancel);
            this.panelCash.Controls.Add(this.labelMoveToCash);
            this.panelCash.Location = new System.Drawing.Point(6, 60);
            this.panelCash.Name = "panelCash";
            this.panelCash.Size = new System.Drawing.Size(237, 94);
            this.panelCash.TabIndex = 38;
            this.panelCash.Visible = false;
            // 
            // textBoxCashMoney
            // 
            this.textBoxCashMoney.Location = new System.Drawing.Point(71, 33);
            this.textBoxCashMoney.Name = "textBoxCashMoney";
            this.textBoxCashMoney.Size = new System.Drawing.Size(155, 21);
            this.textBoxCashMoney.TabIndex = 37;
            this.textBoxCashMoney.Text = "";
            this.textBoxCashMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxCashMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCashMoney_KeyPress);
            this.textBoxCashMoney.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxCashMoney_KeyUp);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 12);
            this.label3.TabIndex = 36;
            this.label3.Text = "전환금액 :";
            // 
            // labelMoveToCashCancel
            // 
            this.labelMoveToCashCancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelMoveToCashCancel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMoveToCashCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelMoveToCashCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.labelMoveToCashCancel.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelMoveToCashCancel.Location = new System.Drawing.Point(151, 59);
            this.labelMoveToCashCancel.Name = "labelMoveToCashCancel";
            this.labelMoveToCashCancel.Size = new System.Drawing.Size(75, 22);
            this.labelMoveToCashCancel.TabIndex = 34;
            this.labelMoveToCashCancel.Text = "취 소";
            this.labelMoveToCashCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelMoveToCashCancel.Click += new System.EventHandler(this.labelMoveToCashCancel_Click);
            // 
            // labelMoveToCash
            // 
            this.labelMoveToCash.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelMoveToCash.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMoveToCash.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelMoveToCash.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.labelMoveToCash.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelMoveToCash.Location = new System.Drawing.Point(71, 59);
            this.labelMoveToCash.Name = "labelMoveToCash";
            this.labelMoveToCash.Size = new System.Drawing.Size(78, 22);
            this.labelMoveToCash.TabIndex = 33;
            this.labelMoveToCash.Text = "전 환";
            this.labelMoveToCash.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelMoveToCash.Click += new System.EventHandler(this.labelMoveToCash_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 12);
            this.label4.TabIndex = 38;
            this.label4.Text = "전환날짜 :";
            // 
            // dateTimePickerCash
            // 
            this.dateTimePickerCash.Location = new System.Drawing.Point(71, 8);
            this.dateTimePickerCash.Name = "dateTimePickerCash";
            this.dateTimePickerCash.Size = new System.Drawing.Size(156, 21);
            this.dateTimePickerCash.TabIndex = 39;
            // 
            // dateTimePickerBank
            // 
            this.dateTimePickerBank.Location = new System.Drawing.Point(72, 28);
            this.dateTimePickerBank.Name = "dateTimePickerBank";
            this.dateTimePickerBank.Size = new System.Drawing.Size(156, 21);
            this.dateTimePickerBank.TabIndex = 41;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 30);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 12);
            this.label5.TabIndex = 40;
            this.label5.Text = "전환날짜 :";
            // 
            // FormMiniNoteSpot
            // 
            this.ClientSize = new System.Drawing.Size(276, 370);
            this.Controls.Add(this.panelCash);
            this.Controls.Add(this.panelBank);
            this.Controls.Add(this.labelSave);
            this.Controls.Add(this.buttonMoveToCash);
            this.Controls.Add(this.buttonMoveToBank);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.labelNotice);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.labelDelete);
            this.Controls.Add(this.labelAdd);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.pictureBoxClose);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMiniNoteSpot";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormMiniNoteSpot";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(128)));
            this.Load += new System.EventHandler(this.FormMiniNoteSpot_Load);
            this.Activated += new System.EventHandler(this.FormMiniNoteSpot_Activated);
            this.panelBank.ResumeLayout(false);
            this.panelCash.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		private void labelNotice_Click(object sender, System.EventArgs e)
		{
		
		}
        /// <summary>
        /// Tells the caller whether labelSave_Click completed at least once, so the parent window
        /// can reload its own data.
        /// </summary>
        public bool checkSave() 
        {
            return this.ib_save;
        }

        /// <summary>
        /// Stores the position inside the control that was pressed. Because pictureBox1 sits at the
        /// form's origin and fills it, that offset equals the offset from the form's top-left
        /// corner.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) 
        {
            this.ipt_mousePoint = new Point(e.X, e.Y);
        }

        /// <summary>
        /// While the left button is held, the form's corner is placed at the screen cursor minus
        /// the stored offset. For example, grabbing at (30, 12) and moving the cursor to (500, 300)
        /// puts the form at (470, 288).
        /// </summary>
        private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) 
            {
                int X = Control.MousePosition.X - this.ipt_mousePoint.X;
                int Y = Control.MousePosition.Y - this.ipt_mousePoint.Y;
                this.SetDesktopLocation(X, Y); 
            }
        }
        private void pictureBoxClose_Click(object sender, System.EventArgs e) 
        {
            this.Close();
        }

        /// <summary>
        /// The first fill of the grid happens here rather than in the constructor, so the form's
        /// handle and the DataWindow exist before rows are inserted.
        /// </summary>
        private void FormMiniNoteSpot_Load(object sender, EventArgs e) 
        { 
            this.loadList(); 
        }
        /// <summary>
        /// Returns an account's balance up to as_toDate by adding every bankDetail amount whose
        /// bankType is 1 and subtracting all others. For example, rows of 50000 (type 1) and 20000
        /// (type 2) give 30000. It opens the shared connection if needed and always closes it
        /// before returning.
        /// </summary>
        private long getRemainedMoney(int ai_bank, string as_toDate)
        {
            string ls_sql;
            long ll_bankMoney = 0;

            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            ll_bankMoney = 0;

            ls_sql = " select ";
            ls_sql = ls_sql + "\t\tbankMoney, bankType ";
            ls_sql = ls_sql + "\tfrom ";
            ls_sql = ls_sql + "\t\tbankDetail ";
            ls_sql = ls_sql + "\twhere ";
            ls_sql = ls_sql + "\t\tbankID = " + ai_bank.ToString();
            // The date filter compares eight-character text made from the month part and the day
            // part. String ordering matches date order only because both parts are fixed-width
            // digits.
            ls_sql = ls_sql + "\t\tand bankDate+bankDateDay between '00000000' and @toDate";

            this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            // OLE DB binds parameters by position, not by name. A null date is replaced with an
            // empty string so the parameter always has a value.
            this.oleDbCommand1.Parameters.Add("@toDate", as_toDate ?? "");
            OleDbDataReader dataReader = oleDbCommand1.ExecuteReader();
            while (dataReader.Read())
            {
                // Both columns are read as 32-bit integers, so the running total is a long, but
                // each individual amount must fit in an int.
                if (dataReader.GetInt32(1) == 1)
                {
                    ll_bankMoney = ll_bankMoney + dataReader.GetInt32(0);
                }
                else
                {
                    ll_bankMoney = ll_bankMoney - dataReader.GetInt32(0);
                }
            }

            dataReader.Close();
            this.oleDbCommand1.Dispose();
            // Closing here means a caller that opened the connection earlier finds it closed
            // afterwards. loadList therefore closes it before looping over this method.
            this.oleDbConnection1.Close();
            return ll_bankMoney;
        }
        /// <summary>
        /// Rebuilds dw_list for the current category. Account types read bankTable rows and compute
        /// balances with getRemainedMoney. Loans combine bank rows with a second loan database and
        /// drop loans that are paid off. Holdings list spotTable rows and prepaid cards, then
        /// compute each card's remaining value from noteDetail. Afterwards, the empty-list notice
        /// is shown if no rows were loaded.
        /// </summary>
        private void loadList()
        {
            string ls_sql, ls_date;
            int ll_row, i;
            long ll_money;
            
            bool lb_connection = false;

            if (ii_type == 6 || ii_type == 7 || ii_type == 10) //예금 또는 적금 또는 펀드/주식
            {
                ls_sql = " select ";
                ls_sql = ls_sql + "\t\tbankID, bankName ";
                ls_sql = ls_sql + "\tfrom ";
                ls_sql = ls_sql + "\t\tbankTable ";

                // accountType filter per category: 6 selects 0, 7 selects 1, and 10 selects 3 or
                // 4. The where clause is always opened by exactly one of these branches, because
                // only those three types reach here.
                if (ii_type == 6)
                {
                    ls_sql = ls_sql + " where ";
                    ls_sql = ls_sql + "\t\taccountType = 0 ";
                }
                else if (ii_type == 7)
                {
                    ls_sql = ls_sql + " where ";
                    ls_sql = ls_sql + "\t\taccountType = 1 ";
                }
                else if (ii_type == 10)
                {
                    ls_sql = ls_sql + " where ";
                    ls_sql = ls_sql + "\t\t(accountType = 3 or accountType = 4) ";
                }

                // Only visible, active accounts are listed, in the user's bankOrder sequence.
                ls_sql = ls_sql + "\t\tand bankVisible = 1 ";
                ls_sql = ls_sql + "\t\tand bankStatus = 'Y' ";
                ls_sql = ls_sql + " order by ";
                ls_sql = ls_sql + "\t\tbankOrder asc";

                if (this.oleDbConnection1.State == ConnectionState.Closed)
                {
                    lb_connection = true;
                }

                if (lb_connection)
                {
                    this.oleDbConnection1.Open();
                }
                
                // A failing query is caught and its message discarded. The grid keeps whatever
                // rows were inserted before the failure, and the balance loop below still runs
                // over them.
                try
                {
                    this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                    OleDbDataReader dataReader = oleDbCommand1.ExecuteReader();

                    // Reset empties the grid before refilling. Redraw stays off until the balances
                    // are written, so the user never sees half-filled rows.
                    this.dw_list.Reset();
                    this.dw_list.SetRedrawOff();
                    while (dataReader.Read())
                    {
                        // InsertRow(0) appends after the last row and returns its 1-based row
                        // number, so rows keep the query's bankOrder sequence.
                        ll_row = this.dw_list.InsertRow(0);
                        this.dw_list.SetItemDouble(ll_row, "bankid", dataReader.GetInt32(0));
                        this.dw_list.SetItemString(ll_row, "bankName", dataReader.GetString(1));
                    }
                    dataReader.Close();
                    this.oleDbCommand1.Dispose();
                }
                catch (Exception e)
                {
                    string mes = e.Message;
                }
                // Closed before the loop because getRemainedMoney opens and closes the connection
                // on its own for every row.
                this.oleDbConnection1.Close();
             
                ls_date = this.is_nowDay;
                
                // DataWindow rows are numbered from 1, so the loop runs from 1 through RowCount
                // inclusive.
                for (i = 1; i < this.dw_list.RowCount + 1; i++)
                {
                    // bankid is stored as a double in the grid and converted back to int for the
                    // query.
                    ll_money = this.getRemainedMoney(Convert.ToInt32(this.dw_list.GetItemDouble(i, "bankID")), ls_date);
                    this.dw_list.SetItemDouble(i, "noteMoney", Convert.ToDouble(ll_money));
                }
                this.dw_list.SetRedrawOn();
                this.dw_list.Refresh();
            }
            else if (ii_type == 8) //대출
            {
                ls_sql = " select ";
                ls_sql = ls_sql + "\t\tbankID, bankName ";
                ls_sql = ls_sql + "\tfrom ";
                ls_sql = ls_sql + "\t\tbankTable ";
                ls_sql = ls_sql + " where ";
                ls_sql = ls_sql + "\t\taccountType = 2 ";
                // Unlike the account branch, there is no bankStatus filter here; only visibility
                // is checked.
                ls_sql = ls_sql + "\t\tand bankVisible = 1 ";
                ls_sql = ls_sql + " order by ";
                ls_sql = ls_sql + "\t\tbankOrder asc";

                if (this.oleDbConnection1.State == ConnectionState.Closed)
                {
                    lb_connection = true;
                }

                if (lb_connection)
                {
                    this.oleDbConnection1.Open();
                }

                this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                
                try
                {
                    OleDbDataReader dataReader = oleDbCommand1.ExecuteReader();

                    this.dw_list.Reset();
                    this.dw_list.SetRedrawOff();
                    while (dataReader.Read())
                    {
                        ll_row = this.dw_list.InsertRow(0);
                        this.dw_list.SetItemDouble(ll_row, "bankid", dataReader.GetInt32(0));
                        this.dw_list.SetItemString(ll_row, "loanName", dataReader.GetString(1));
                    }
                    dataReader.Close();
                    this.oleDbCommand1.Dispose();
                }
                catch (Exception e)
                {
                    string mes = e.Message;
                }
                this.oleDbConnection1.Close();

                ls_date = this.is_nowDay;

                for (i = 1; i < this.dw_list.RowCount + 1; i++)
                {
                    ll_money = this.getRemainedMoney(Convert.ToInt32(this.dw_list.GetItemDouble(i, "bankID")), ls_date);
                    // The sign is flipped for display. A bank balance of -300000 from
                    // getRemainedMoney is shown as 300000.
                    this.dw_list.SetItemDouble(i, "noteMoney", Convert.ToDouble(ll_money) * -1);
                }
                this.dw_list.SetRedrawOn();
                this.dw_list.Refresh();


                //대출 쪽 가져오기
                string ls_sPath = Application.StartupPath;
                if (is_storageLocation != "C")
                {
                    ls_sPath = is_storageLocation;
                }

                OleDbConnection loanConnection = new OleDbConnection();
                loanConnection.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_sPath + "\\lanrerelLoan.mdb\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD";

                if (loanConnection.State == ConnectionState.Closed)
                {
                    loanConnection.Open();
                }

                // Only loans with loanstatus 1 are read. Each appended row gets its loanid and a
                // starting amount of loanpaytotal plus loanOriginal; for example, 1000000 and
                // 200000 give 1200000.
                ls_sql = " select ";
                ls_sql = ls_sql + "\t\tloanName, loanpaytotal, loanid, loanOriginal ";
                ls_sql = ls_sql + "\tfrom ";
                ls_sql = ls_sql + "\t\tloanList ";
                ls_sql = ls_sql + " where ";
                ls_sql = ls_sql + "\t\tloanstatus = 1 ";

                this.oleDbCommand1 = new OleDbCommand(ls_sql, loanConnection);
                OleDbDataReader dataReader2 = oleDbCommand1.ExecuteReader();

                while (dataReader2.Read())
                {
                    ll_row = this.dw_list.InsertRow(0);
                    this.dw_list.SetItemDouble(ll_row, "loanid", dataReader2.GetInt32(2));
                    this.dw_list.SetItemString(ll_row, "loanName", dataReader2.GetString(0));
                    this.dw_list.SetItemDouble(ll_row, "notemoney", dataReader2.GetInt32(1) + dataReader2.GetInt32(3));
                }
                dataReader2.Close();
                this.oleDbCommand1.Dispose();

                int li_remainmoney;
                int li_result;
                
                // Only rows that came from loanList carry a nonzero loanid, so the bank rows
                // listed earlier are skipped. Each loan's remainder is its starting amount minus
                // loanTotal minus the sum of its noteDetail values.
                for (i = 1; i < this.dw_list.RowCount + 1; i++)
                {
                    if (this.dw_list.GetItemDouble(i, "loanid") != 0) 
                    {
                        li_remainmoney = Convert.ToInt32(this.dw_list.GetItemDouble(i, "noteMoney"));

                        //해당 대출의 상환금 구하기
                        ls_sql = " select ";
                        ls_sql = ls_sql + "\t\tloanTotal ";
                        ls_sql = ls_sql + "\tfrom ";
                        ls_sql = ls_sql + "\t\tloanList ";
                        ls_sql = ls_sql + " where ";
                        ls_sql = ls_sql + "\t\tloanID = " + this.dw_list.GetItemDouble(i, "loanID").ToString();

                        this.oleDbCommand1 = new OleDbCommand(ls_sql, loanConnection);
                        
                        // If loanTotal is missing, ExecuteScalar returns null or DBNull. The
                        // ToString or Convert call then throws, and the catch treats the repaid
                        // total as 0.
                        try
                        {
                            li_result = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                        }
                        catch (Exception e_1)
                        {
                            string me = e_1.Message;
                            li_result = 0;
                        }
                        this.oleDbCommand1.Dispose();

                        //해당 대출 기록의 합 구하기
                        ls_sql = " select ";
                        ls_sql = ls_sql + "\t\tsum (noteValue) ";
                        ls_sql = ls_sql + "\tfrom ";
                        ls_sql = ls_sql + "\t\tnoteDetail ";
                        ls_sql = ls_sql + "\twhere ";
                        ls_sql = ls_sql + "\t\tloanID = " + this.dw_list.GetItemDouble(i, "loanid").ToString();

                        // This lookup uses the data database rather than the loan database, so the
                        // data connection is reopened for each loan and closed again after the
                        // sum.
                        if (this.oleDbConnection1.State == ConnectionState.Closed)
                        {
                            this.oleDbConnection1.Open();
                        }

                        this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

                        // With no matching notes, the SUM comes back as DBNull. Its empty text
                        // fails conversion, the catch leaves li_result unchanged, and only
                        // loanTotal is subtracted.
                        try
                        {
                            li_result = li_result + Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                        }
                        catch (Exception ex)
                        {
                            string m_x = ex.Message;
                        }
                        this.oleDbCommand1.Dispose();
                        this.oleDbConnection1.Close();

                        // Worked example: starting amount 1200000, loanTotal 100000 and noted
                        // repayments 300000 leave 800000.
                        li_remainmoney = li_remainmoney - li_result;
                        
                        this.dw_list.SetItemDouble(i, "noteMoney", li_remainmoney);
                    }
                }

                // Removes loans whose remainder is below 1. After DeleteRow, later rows shift up
                // by one, so i is stepped back to re-check the same index. If rows 3 and 4 are
                // both paid off, deleting row 3 moves old row 4 into position 3, which is then
                // tested next.
                for (i = 1; i < this.dw_list.RowCount + 1; i++)
                {
                    if (this.dw_list.GetItemDouble(i, "loanid") != 0 && this.dw_list.GetItemDouble(i, "noteMoney") < 1) 
                    {
                        this.dw_list.DeleteRow(i);
                        i = i - 1;
                    }
                }
                
                
                loanConnection.Close();
            }
            else if (ii_type == 9) ////현물
            {
                ls_sql = " select ";
                ls_sql = ls_sql + "\t\tspotName, spotMoney, spotid ";
                ls_sql = ls_sql + "\tfrom ";
                ls_sql = ls_sql + "\t\tspotTable ";
                
                if (this.oleDbConnection1.State == ConnectionState.Closed)
                {
                    lb_connection = true;
                }

                if (lb_connection)
                {
                    this.oleDbConnection1.Open();
                }
                
                // The grid is reset without turning redraw off first; redraw is switched on again
                // only after all card values are filled in.
                this.dw_list.Reset();
                try 
                {
                    this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                    OleDbDataReader dataReader = oleDbCommand1.ExecuteReader();
                    
                    while (dataReader.Read())
                    {
                        ll_row = this.dw_list.InsertRow(0);
                        this.dw_list.SetItemString(ll_row, "bankname", dataReader.GetString(0));
                        this.dw_list.SetItemDouble(ll_row, "noteMoney", dataReader.GetInt32(1));
                        this.dw_list.SetItemDouble(ll_row, "spotid", dataReader.GetInt32(2));
                        // "N" marks a row that matches the database. labelSave_Click writes only
                        // rows marked "I", "U" or "D", so unchanged rows are never rewritten.
                        this.dw_list.SetItemString(ll_row, "row_status", "N");
                    }
                    dataReader.Close();
                }
                catch (Exception ex)
                {
                    string message = ex.Message;
                    // Failure here shows a fixed notice instead of the exception text, and loading
                    // continues with the card query.
                    MessageBox.Show("현물 데이터베이스 관리가 필요합니다.\r\n\r\n고객센터로 문의주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                this.oleDbCommand1.Dispose();
                
                //충전카드 읽어오기
                ls_date = this.is_nowDay;
                ls_sql = " select ";
                ls_sql = ls_sql + "\t\tcardID, cardMemo, cardCompany, cardName, cardOrder, cardStatus ";
                ls_sql = ls_sql + "\tfrom ";
                ls_sql = ls_sql + "\t\tcardTable ";
                ls_sql = ls_sql + "\twhere ";
                ls_sql = ls_sql + "\t\tcardType = 9 ";
                ls_sql = ls_sql + "\t\tand cardVisible = 1 ";
                ls_sql = ls_sql + "\t\tand cardStatus = 'Y' ";
                ls_sql = ls_sql + "\torder by ";
                ls_sql = ls_sql + "\t\tcardOrder asc ";
                
                this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

                try
                {
                    OleDbDataReader dataReader1 = oleDbCommand1.ExecuteReader();
                    
                    while (dataReader1.Read())
                    {
                        ll_row = this.dw_list.InsertRow(0);
                        // Card rows carry a nonzero cardid, which the value loop below relies on.
                        // Holding rows never set this column.
                        this.dw_list.SetItemDouble(ll_row, "cardid", dataReader1.GetInt32(0));
                        this.dw_list.SetItemString(ll_row, "bankname", dataReader1.GetString(1));
                        // The third selected column, cardCompany, is read as an integer and stored
                        // as the card's starting amount before the loop below adjusts it.
                        this.dw_list.SetItemDouble(ll_row, "notemoney", dataReader1.GetInt32(2));
                        // "F" makes the row read-only for tracking purposes: ItemChanged,
                        // validation and both conversion buttons all skip or reject "F" rows.
                        this.dw_list.SetItemString(ll_row, "row_status", "F");
                    }
                    dataReader1.Close();
                }
                catch (Exception ex1)
                {
                    MessageBox.Show(ex1.Message);
                }
                this.oleDbCommand1.Dispose();

                //가져온 충전카드 값 채우기
                int li_cashAmt = 0;

                // Looks up the treeID of the treeTable row with the fixed asset-setting name. Both
                // card sums below filter noteDetail by this node. If no row matches, ExecuteScalar
                // returns null, the ToString call throws, and nothing here catches it.
                ls_sql = " select ";
                ls_sql = ls_sql + "\t\ttreeID ";
                ls_sql = ls_sql + " from ";
                ls_sql = ls_sql + "\t\ttreeTable ";
                ls_sql = ls_sql + "\twhere ";
                ls_sql = ls_sql + "\t\ttreeName = '자산 설정'";
                
                this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                int li_asset = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                this.oleDbCommand1.Dispose();

                // Card value = start − (asset notes paid from the card with cardid < 0) + (asset
                // notes with cardid > 0) − (non-asset notes charged to the card). For example,
                // start 10000, outflow 2000, inflow 5000 and usage 3000 give 10000.
                for (i = 1; i < this.dw_list.RowCount + 1; i++)
                {
                    if (this.dw_list.GetItemDouble(i, "cardid") != 0)
                    {
                        //설정금액으로 시작
                        li_cashAmt = -Convert.ToInt32(this.dw_list.GetItemDouble(i, "notemoney"));
                        
                        //충전카드에서 자산으로 들어온 금액 합
                        ls_sql = " select ";
                        ls_sql = ls_sql + "\t\tsum (noteValue) ";
                        ls_sql = ls_sql + " from ";
                        ls_sql = ls_sql + "\t\tnoteDetail ";
                        ls_sql = ls_sql + "\twhere ";
                        ls_sql = ls_sql + "\t\tpayid = " + this.dw_list.GetItemDouble(i, "cardid").ToString();
                        ls_sql = ls_sql + "\t\tand nodeid = " + li_asset.ToString();
                        ls_sql = ls_sql + "\t\tand cardid < 0 "; //지출은 cardid < 0
                        ls_sql = ls_sql + "\t\tand noteDate + noteDateDay <= @toDate";
                        
                        this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                        this.oleDbCommand1.Parameters.Add("@toDate", ls_date ?? "");
                        OleDbDataReader dataReader1 = oleDbCommand1.ExecuteReader();
                        
                        while (dataReader1.Read())
                        {
                            if (!dataReader1.HasRows)
                                return;
                            // An aggregate over no rows still returns one row holding NULL. Its
                            // text is empty, so the addition is skipped and the running value is
                            // unchanged.
                            if (dataReader1.GetValue(0).ToString().Trim() != "")
                            {
                                li_cashAmt = li_cashAmt + Convert.ToInt32(dataReader1.GetDouble(0));
                            }
                        }
                        li_cashAmt = -li_cashAmt;
                        dataReader1.Close();
                        this.oleDbCommand1.Dispose();

                        //자산에서 충전카드로 들어온 금액 합

                        ls_sql = " select ";
                        ls_sql = ls_sql + "\t\tsum (noteValue), count(noteValue) ";
                        ls_sql = ls_sql + " from ";
                        ls_sql = ls_sql + "\t\tnoteDetail ";
                        ls_sql = ls_sql + "\twhere ";
                        ls_sql = ls_sql + "\t\tpayid = " + this.dw_list.GetItemDouble(i, "cardid").ToString();
                        ls_sql = ls_sql + "\t\tand nodeid = " + li_asset.ToString();
                        ls_sql = ls_sql + "\t\tand cardid > 0 "; //수입은 cardid > 0 
                        ls_sql = ls_sql + "\t\tand noteDate + noteDateDay <= @toDate";
                        
                        this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                        this.oleDbCommand1.Parameters.Add("@toDate", ls_date ?? "");
                        OleDbDataReader dataReader2 = oleDbCommand1.ExecuteReader();

                        while (dataReader2.Read())
                        {
                            if (!dataReader2.HasRows)
                                return;
                            if (dataReader2.GetValue(0).ToString().Trim() != "")
                            {
                                // The inflow sum is added as is, with no sign flip, because the
                                // value was already put back to positive after the first sum.
                                li_cashAmt = li_cashAmt + Convert.ToInt32(dataReader2.GetDouble(0));
                            }
                        }
                        dataReader2.Close(); 
                        this.oleDbCommand1.Dispose();

                        //충전카드에서 사용한 금액
                        ls_sql = " select ";
                        ls_sql = ls_sql + "\t\tsum (noteValue)  ";
                        ls_sql = ls_sql + " from ";
                        ls_sql = ls_sql + "\t\tnoteDetail ";
                        ls_sql = ls_sql + "\twhere ";
                        ls_sql = ls_sql + "\t\tcardid = " + this.dw_list.GetItemDouble(i, "cardid").ToString();
                        ls_sql = ls_sql + "\t\tand nodeid <> " + li_asset.ToString();
                        ls_sql = ls_sql + "\t\tand noteDate + noteDateDay <= @toDate";
                        this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                        this.oleDbCommand1.Parameters.Add("@toDate", ls_date ?? "");

                        string ls_cashAmt = "";
                        
                        // Any error in the usage query is treated as zero usage, and so is a NULL
                        // sum (empty text), so the subtraction below always has a number.
                        try
                        {
                            ls_cashAmt = this.oleDbCommand1.ExecuteScalar().ToString();
                        }
                        catch (Exception ex2)
                        {
                            string message = ex2.Message;
                            ls_cashAmt = "0";
                        }
                        this.oleDbCommand1.Dispose();
                        if (ls_cashAmt.Trim() == "")
                        {
                            ls_cashAmt = "0";
                        }

                        this.dw_list.SetItemDouble(i, "notemoney", li_cashAmt - Convert.ToInt32(ls_cashAmt));
                    }
                }

                this.oleDbConnection1.Close(); 

                ls_date = this.is_nowDay;

                this.dw_list.SetRedrawOn();
                this.dw_list.Refresh();
                // AcceptText commits any pending cell edit so the grid's values match what has
                // just been written.
                this.dw_list.AcceptText();

                
            }
            // Applies to every category. loadList only ever shows the notice; labelAdd_Click is
            // the one place that hides it again.
            if (this.dw_list.RowCount == 0)
            {
                this.labelNotice.Visible = true;
            }
        }
        /// <summary>
        /// Appends a blank row for a new holding, moves the highlight and focus to it, and scrolls
        /// it into view. row_status is not written here; labelSave_Click inserts only rows whose
        /// row_status is "I".
        /// </summary>
        private void labelAdd_Click(object sender, System.EventArgs e)
        {
            this.ib_retrieve = true;

            // Commits any edit in progress before the current row changes, so the edit reaches the
            // row it was made in.
            this.dw_list.AcceptText();
            if (this.dw_list.CurrentRow > 0)
            {
                this.dw_list.SelectRow(this.dw_list.CurrentRow, false);
            }

            int ll_row = this.dw_list.InsertRow(0);
            this.dw_list.SelectRow(ll_row, true);
            this.dw_list.SetRow(ll_row);
            this.dw_list.ScrollToRow(ll_row);

            this.ib_retrieve = false;
            this.labelNotice.Visible = false;
        }

        /// <summary>
        /// Moves the selection highlight from the row being left to the row being entered. The
        /// range checks skip row numbers of 0 or past the end, which occur when the grid is empty
        /// or a row has just been removed.
        /// </summary>
        private void dw_list_RowFocusChanging(object sender, RowFocusChangingEventArgs e)
        {
            if (this.ib_retrieve == true)
                return;

            if (e.CurrentRowNumber < this.dw_list.RowCount + 1 && e.CurrentRowNumber > 0 && this.dw_list.RowCount > 0)
            {
                this.dw_list.SelectRow(e.CurrentRowNumber, false);
            }
            if (e.NewRowNumber > 0 && this.dw_list.RowCount > 0)
            {
                this.dw_list.SelectRow(e.NewRowNumber, true);
            }
        }

        private void dw_list_RowFocusChanged(object sender, RowFocusChangedEventArgs e)
        {
        }

        /// <summary>
        /// Keeps the change state of a holding row: card rows ("F") are ignored, new rows stay "I"
        /// so they are inserted rather than updated, and any other edited row becomes "U".
        /// </summary>
        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            if (this.dw_list.GetItemString(e.RowNumber, "row_status") == "F")
                return;

            if (this.dw_list.GetItemString(e.RowNumber, "row_status") != "I")
                this.dw_list.SetItemString(e.RowNumber, "row_status", "U");
        }

        /// <summary>
        /// Deletes the current row after confirmation. A row still marked "I" has never been
        /// stored, so it is simply discarded. Any other row is marked "D" and moved into the
        /// DataWindow's delete buffer, where labelSave_Click later reads its spotid.
        /// </summary>
        private void labelDelete_Click(object sender, System.EventArgs e)
        {
            if (this.dw_list.RowCount == 0)
            {
                MessageBox.Show("삭제할 자료가 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (System.Windows.Forms.MessageBox.Show("정말로 삭제하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            if (this.dw_list.GetItemString(this.dw_list.CurrentRow, "row_status") == "I")
            {
                this.dw_list.DeleteRow(this.dw_list.CurrentRow);
                if (this.dw_list.RowCount > 0)
                {
                    this.dw_list.SelectRow(this.dw_list.CurrentRow, true);
                }
                 return;
            }

            this.dw_list.SetItemString(this.dw_list.CurrentRow, "row_status", "D");
            // RowsMove within the same DataWindow moves the single current row from the primary
            // buffer to the delete buffer. This takes it out of RowCount and into DeletedCount.
            this.dw_list.RowsMove(this.dw_list.CurrentRow, this.dw_list.CurrentRow, Sybase.DataWindow.DataBuffer.Primary,
                                  this.dw_list, 1, Sybase.DataWindow.DataBuffer.Delete);

            // With one row left, it is highlighted again, because the focus events that normally
            // move the highlight may not fire after a delete.
            if (this.dw_list.RowCount == 1 && this.dw_list.GetItemString(1, "row_status") != "D")
            {
                this.dw_list.SelectRow(1, true);
            }

            MessageBox.Show("화면상으로 삭제가 되었습니다.\r\n\r\n[저장] 버튼 클릭시 실제로 자료에서 삭제됩니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Writes holding changes to spotTable in a fixed order: commit the pending edit, validate
        /// names, confirm there is something to save, reject duplicate names, run deletes, then
        /// inserts and updates, reset every row to "N", set both flags and reload. Any check that
        /// fails returns before a single database write.
        /// </summary>
        private void labelSave_Click(object sender, EventArgs e)
        {
            int i, j;
            bool lb_checkSave = false;

            long ll_spotid;
            string ls_sql;

            this.dw_list.AcceptText();

            // Nothing on screen and nothing waiting for deletion means there is nothing to do, so
            // no message is shown.
            if (this.dw_list.RowCount == 0 && this.dw_list.DeletedCount == 0)
            {
                return;
            }
            //입력된 내역 널 & 공백 체크
            for (i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                if (this.dw_list.GetItemString(i, "row_status") == "F")
                    continue;

                if (this.dw_list.GetItemString(i, "row_status") == "I" || this.dw_list.GetItemString(i, "row_status") == "U")
                {
                    lb_checkSave = true;
                } 

                if (this.dw_list.IsItemNull(i, "bankname"))
                {
                    MessageBox.Show("현물 이름을 적지 않은 내역이 있습니다.\r\n\r\n내역 확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (this.dw_list.GetItemString(i, "bankname").Trim() == "")
                {
                    MessageBox.Show("현물 이름을 적지 않은 내역이 있습니다.\r\n\r\n내역 확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            //지울 데이터 있는지
            for (i = 1; i < this.dw_list.DeletedCount + 1; i++)
            {
                if (this.dw_list.GetItemString(i, "row_status", Sybase.DataWindow.DataBuffer.Delete, true) == "D")
                {
                    lb_checkSave = true;
                }
            }

            // Pressing Save with only unchanged "N" rows and no deletions just reports that there
            // is nothing to save.
            if (!lb_checkSave)
            {
                MessageBox.Show("저장할 자료가 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            
            // Pairwise exact, case-sensitive comparison over all rows, card rows included. A
            // holding that has the same name as a card's memo therefore also blocks the save.
            if (this.dw_list.RowCount > 1)
            {
                for (i = 1; i < this.dw_list.RowCount + 1; i++)
                {
                    for (j = i + 1; j < this.dw_list.RowCount + 1; j++)
                    {
                        if (this.dw_list.GetItemString(i, "bankname") == this.dw_list.GetItemString(j, "bankname"))
                        {
                            MessageBox.Show("중복되는 현물 이름이 있습니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }

            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            // Deletes run first, keyed by the spotid kept on each deleted row. The id is a number
            // and is written into the SQL text directly.
            for (i = 1; i < this.dw_list.DeletedCount + 1; i++)
            {
                ll_spotid = (long)this.dw_list.GetItemDouble(i, "spotid", Sybase.DataWindow.DataBuffer.Delete, true);
                ls_sql = " delete ";
                ls_sql = ls_sql + "\t\tfrom spotTable ";
                ls_sql = ls_sql + "\twhere ";
                ls_sql = ls_sql + "\t\tspotid = " + ll_spotid.ToString();

                this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                this.oleDbCommand1.ExecuteNonQuery();
                this.oleDbCommand1.Dispose();
            }

            // OLE DB binds parameters by position, so the differing case of @spotname and
            // @spotName has no effect. What matters is that the Add calls follow the placeholder
            // order in the SQL.
            for (i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                if (this.dw_list.GetItemString(i, "row_status") == "I")
                {
                    ls_sql = " insert ";
                    ls_sql = ls_sql + " into spotTable ";
                    ls_sql = ls_sql + "\t\t(spotName, spotMoney) ";
                    ls_sql = ls_sql + "\tvalues ";
                    ls_sql = ls_sql + "\t\t(@spotName, @spotMoney) ";

                    this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                    this.oleDbCommand1.Parameters.Add("@spotname", this.dw_list.GetItemString(i, "bankname"));
                    this.oleDbCommand1.Parameters.Add("@spotMoney", this.dw_list.GetItemDouble(i, "notemoney"));
                    this.oleDbCommand1.ExecuteNonQuery();
                    this.oleDbCommand1.Dispose();
                }
                else if (this.dw_list.GetItemString(i, "row_status") == "U")
                {
                    ll_spotid = (long)this.dw_list.GetItemDouble(i, "spotid");
                    ls_sql = " update ";
                    ls_sql = ls_sql + "\t\tspotTable ";
                    ls_sql = ls_sql + " set ";
                    ls_sql = ls_sql + "\t\tspotName = @spotName, ";
                    ls_sql = ls_sql + "\t\tspotMoney = @spotMoney ";
                    ls_sql = ls_sql + "\twhere ";
                    ls_sql = ls_sql + "\t\tspotid = @spotid ";

                    this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                    this.oleDbCommand1.Parameters.Add("@spotname", this.dw_list.GetItemString(i, "bankname"));
                    this.oleDbCommand1.Parameters.Add("@spotMoney", this.dw_list.GetItemDouble(i, "notemoney"));
                    this.oleDbCommand1.Parameters.Add("@spotid", ll_spotid);
                    this.oleDbCommand1.ExecuteNonQuery();
                    this.oleDbCommand1.Dispose();
                }
            }

            // Rows are reset to "N" so a second Save without further edits finds nothing to write.
            // loadList then rebuilds the grid from the database anyway.
            for (i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                this.dw_list.SetItemString(i, "row_status", "N");
            }

            this.ib_saved = true; //저장했다는 표시
            MessageBox.Show("저장하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            // Set after the confirmation box, so checkSave reports true only once every write
            // above has succeeded.
            this.ib_save = true; //상위 윈도우에서 재시작할 수 있도록

            this.loadList();
        }

        private void FormMiniNoteSpot_Activated(object sender, System.EventArgs e)
        {
				
        }

        /// <summary>
        /// The refresh button starts hidden, so this reload is reachable only if other code makes
        /// the button visible.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            this.loadList();
        }

        private void labelMoveToBankCancel_Click(object sender, EventArgs e)
        {
            this.panelBank.Visible = false;
        }

        /// <summary>
        /// Starts the bank conversion for the selected holding. It rejects an empty grid and card
        /// rows, confirms with the user, pre-fills the amount with the full value, shows the panel,
        /// and loads active, visible accounts into two parallel combo boxes: names shown to the
        /// user, IDs hidden at the same index.
        /// </summary>
        private void buttonMoveToBank_Click(object sender, EventArgs e)
        {
            if (this.dw_list.CurrentRow < 1)
            {
                MessageBox.Show("등록된 현물이 없습니다.\r\n\r\n현물 등록은 아래의 [추가] 를 클릭하여 입력 후 [저장] 하시면 됩니다.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (this.dw_list.GetItemString(this.dw_list.CurrentRow, "row_status") == "F")
            {
                MessageBox.Show("충전 카드는 바로 통장으로 전환되지 않습니다.\r\n\r\n[가계부 입력] 에서 입력해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            
            if (MessageBox.Show("[" + this.dw_list.GetItemString(this.dw_list.CurrentRow, "bankname") + "] 을 정말로 통장으로 전환하시겠습니까 ?\r\n\r\n[예] 클릭시 원하시는 금액만큼 통장으로 전환하실 수 있으며, 남은 차액만 현물로 존재하게 됩니다.", "obsatec", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            int ll_moneyToMove = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteMoney"));
            // Formats with group separators and drops the last three characters, the decimal part.
            // For example, 150000 under a culture with comma grouping and two decimals becomes
            // "150,000.00", then "150,000".
            string ls_moneyToMove = ll_moneyToMove.ToString("n");
            ls_moneyToMove = ls_moneyToMove.Substring(0, ls_moneyToMove.Length - 3);
            this.textBoxBankMoney.Text = ls_moneyToMove;

            this.panelBank.Visible = true;

            string ls_sql;
            ls_sql = " select ";
            ls_sql = ls_sql + "\t\tbankID, bankName ";
            ls_sql = ls_sql + "\tfrom ";
            ls_sql = ls_sql + "\t\tbankTable ";
            ls_sql = ls_sql + " where ";
            ls_sql = ls_sql + "\t\tbankVisible = 1 ";
            ls_sql = ls_sql + "\t\tand bankStatus = 'Y' ";
            ls_sql = ls_sql + " order by ";
            ls_sql = ls_sql + "\t\tbankOrder asc ";
            
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            OleDbDataReader dataReader1 = oleDbCommand1.ExecuteReader();
            
            // Both lists are cleared and refilled together so that an index in the visible name
            // list always points at the matching ID in the hidden list.
            this.comboBoxBank.Items.Clear(); 
            this.comboBoxBankID.Items.Clear(); 
            while (dataReader1.Read())
            {
                this.comboBoxBankID.Items.Add(dataReader1.GetInt32(0).ToString());
                this.comboBoxBank.Items.Add(dataReader1.GetString(1));
            }

            dataReader1.Close();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();
        }

        /// <summary>
        /// Converts part or all of a holding into an account deposit. It validates the choice and
        /// amount, builds an eight-character date and a weekday number, inserts a noteDetail entry
        /// under the asset node, and inserts a matching bankDetail row linked by noteID. It then
        /// deletes or shrinks the holding and reloads.
        /// </summary>
        private void labelMoveToBank_Click(object sender, EventArgs e)
        {
            string ls_sql;
            
            if (this.comboBoxBank.SelectedIndex < 0)
            {
                MessageBox.Show("통장을 선택해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.comboBoxBank.Focus();
                return;
            }

            // The chosen name's index selects the account ID from the hidden parallel combo.
            int ll_bank = Convert.ToInt32(this.comboBoxBankID.Items[this.comboBoxBank.SelectedIndex].ToString());
            // Commas added by the KeyUp formatter are removed before parsing. An empty box makes
            // Convert.ToInt32 throw, and nothing here catches it.
            int li_moneyToMove = Convert.ToInt32(this.textBoxBankMoney.Text.Replace(",", ""));
            int li_remained = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "notemoney"));

            // Moving more than the holding's current value is refused. Equal amounts are allowed
            // and lead to deleting the holding further down.
            if (li_moneyToMove > li_remained)
            {
                MessageBox.Show("전환하려는 금액이 현물 원금보다 큽니다.\r\n\r\n해당 현물의 원래 금액과 전환하려는 금액을 확인 후 다시 해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string ls_toDate;
            // int plus string concatenates text. A four-digit year with month 3 gives five
            // characters, so the month is rebuilt with a leading zero to reach six. The day is
            // padded the same way, which yields the eight characters split by Substring(0, 6) and
            // Substring(6, 2) below.
            ls_toDate = this.dateTimePickerBank.Value.Year + this.dateTimePickerBank.Value.Month.ToString();
            if (ls_toDate.Length == 5)
            {
                ls_toDate = this.dateTimePickerBank.Value.Year + "0" + this.dateTimePickerBank.Value.Month.ToString();
            }
            if (this.dateTimePickerBank.Value.Day < 10)
            {
                ls_toDate = ls_toDate + "0" + this.dateTimePickerBank.Value.Day.ToString();
            }
            else
            {
                ls_toDate = ls_toDate + this.dateTimePickerBank.Value.Day.ToString();
            }
            
            // DayOfWeek.ToString() returns English enum names, which is exactly the set that
            // getWeek recognizes. The result is a number from 0 for Sunday to 6 for Saturday.
            string ls_day = this.dateTimePickerBank.Value.DayOfWeek.ToString();
            int li_week = this.getWeek(ls_day);

            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            ls_sql = " select ";
            ls_sql = ls_sql + "\t\ttreeID ";
            ls_sql = ls_sql + " from ";
            ls_sql = ls_sql + "\t\ttreeTable ";
            ls_sql = ls_sql + "\twhere ";
            ls_sql = ls_sql + "\t\ttreeName = '자산 설정'";
            
            this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            int li_asset = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
            this.oleDbCommand1.Dispose();

            ls_sql = " insert ";
            ls_sql = ls_sql + "\tinto noteDetail ";
            ls_sql = ls_sql + "\t\t(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, bankID, noteMemoAuto, cardid) ";
            ls_sql = ls_sql + "\tvalues ";
            ls_sql = ls_sql + "\t\t(@nodeID, @noteMemo, @noteDate, @noteValue, @payType, @payID, @noteDateDay, @noteEval, @payDate, @payDateDay, @noteWeek, @bankID, @noteMemoAuto, cardid) ";
            
            // One double is reused for several parameter values. Each Add boxes the current value,
            // so changing ll_col afterwards does not change parameters that were already added.
            double ll_col = 0;

            this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.Parameters.Add("@nodeID", li_asset); 
            this.oleDbCommand1.Parameters.Add("@noteMemo", "["+this.dw_list.GetItemString(this.dw_list.CurrentRow, "bankName")+"] 현물을 통장 전환"); 
            this.oleDbCommand1.Parameters.Add("@noteDate", ls_toDate.Substring(0, 6)); 
            this.oleDbCommand1.Parameters.Add("@noteValue", li_moneyToMove); 
            ll_col = 1;
            // payType is 1 in this bank path, while the cash path stores 0. payID, noteEval and
            // noteMemoAuto are all 0.
            this.oleDbCommand1.Parameters.Add("@payType", ll_col); 
            ll_col = 0;
            this.oleDbCommand1.Parameters.Add("@payID", ll_col); 
            this.oleDbCommand1.Parameters.Add("@noteDateDay", ls_toDate.Substring(6, 2)); 
            this.oleDbCommand1.Parameters.Add("@noteEval", ll_col); 
            this.oleDbCommand1.Parameters.Add("@payDate", ls_toDate.Substring(0, 6)); 
            this.oleDbCommand1.Parameters.Add("@payDateDay", ls_toDate.Substring(6, 2)); 
            this.oleDbCommand1.Parameters.Add("@noteWeek", li_week.ToString()); 
            this.oleDbCommand1.Parameters.Add("@bankID", ll_bank);
            this.oleDbCommand1.Parameters.Add("@noteMemoAuto", ll_col);
            ll_col = -1;
            this.oleDbCommand1.Parameters.Add("@cardid", ll_col);
            
            
            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();

            // The highest noteID is read right after the insert. The bankDetail row below stores
            // it as treeID, which ties the two records together.
            ls_sql = " select ";
            ls_sql = ls_sql + "\t\tmax(noteID) ";
            ls_sql = ls_sql + "\tfrom ";
            ls_sql = ls_sql + "\t\tnoteDetail";

            this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            long ll_move_noteid = Convert.ToInt64(this.oleDbCommand1.ExecuteScalar().ToString());
            this.oleDbCommand1.Dispose();

            ls_sql = " insert ";
            ls_sql = ls_sql + "\tinto bankDetail ";
            ls_sql = ls_sql + "\t\t(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID) ";
            ls_sql = ls_sql + "\tvalues ";
            ls_sql = ls_sql + "\t\t(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID) ";

            this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.Parameters.Add("@bankID", ll_bank);
            this.oleDbCommand1.Parameters.Add("@bankDate", ls_toDate.Substring(0, 6));
            this.oleDbCommand1.Parameters.Add("@bankWeek", li_week.ToString());
            this.oleDbCommand1.Parameters.Add("@bankMoney", li_moneyToMove);
            ll_col = 1;
            // bankType 1 is the value that getRemainedMoney adds, so this row raises the chosen
            // account's balance by the moved amount.
            this.oleDbCommand1.Parameters.Add("@bankType", ll_col);
            this.oleDbCommand1.Parameters.Add("@bankMemo", "["+this.dw_list.GetItemString(this.dw_list.CurrentRow, "bankName")+"] 현물을 통장 전환");
            this.oleDbCommand1.Parameters.Add("@bankDateDay", ls_toDate.Substring(6, 2));
            this.oleDbCommand1.Parameters.Add("@treeID", ll_move_noteid);
            
            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();

            
            
            // Moving the full value deletes the holding. Otherwise spotMoney is set to what is
            // left; for example, 150000 minus a move of 100000 leaves 50000.
            if (li_moneyToMove == li_remained)
            {
                int li_spotid = (int)this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "spotid");
                ls_sql = " delete ";
                ls_sql = ls_sql + "\t\tfrom spotTable ";
                ls_sql = ls_sql + "\twhere ";
                ls_sql = ls_sql + "\t\tspotid = " + li_spotid.ToString();

                this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                this.oleDbCommand1.ExecuteNonQuery();
                this.oleDbCommand1.Dispose();
                
                this.ib_saved = true;

                MessageBox.Show("선택하신 현물을 현금으로 전환하였으며 남은 현물 차액이 0 원이어서 현물은 삭제되었습니다.\r\n\r\n전환하신 통장 금액은 [가계부 입력] 에서 확인하실 수 있습니다.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                int li_spotid = (int)this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "spotid");
                li_remained = li_remained - li_moneyToMove;
                ls_sql = " update ";
                ls_sql = ls_sql + "\t\tspotTable ";
                ls_sql = ls_sql + "\tset ";
                ls_sql = ls_sql + "\t\tspotMoney = " + li_remained.ToString();
                ls_sql = ls_sql + "\twhere ";
                ls_sql = ls_sql + "\t\tspotid = " + li_spotid.ToString();

                this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                this.oleDbCommand1.ExecuteNonQuery();
                this.oleDbCommand1.Dispose();

                this.ib_saved = true;

                MessageBox.Show("선택하신 현물을 현금으로 전환하였으며 남은 차액만큼 현물의 금액이 조정되었습니다.\r\n\r\n전환하신 현금은 [가계부 입력] 에서 확인하실 수 있습니다.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            this.oleDbConnection1.Close();

            this.panelBank.Visible = false;
            // The panel is hidden and the grid reloaded so the holding shows its new value, or
            // disappears if it was deleted.
            this.loadList();
        }

        /// <summary>
        /// Starts the cash conversion with the same guards as the bank path: there must be a
        /// current row, card rows are refused, and the user must confirm. It then pre-fills the
        /// full value with grouping and shows the cash panel. No account list is needed here.
        /// </summary>
        private void buttonMoveToCash_Click(object sender, EventArgs e)
        {
            if (this.dw_list.CurrentRow < 1)
            {
                MessageBox.Show("등록된 현물이 없습니다.\r\n\r\n현물 등록은 아래의 [추가] 를 클릭하여 입력 후 [저장] 하시면 됩니다.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (this.dw_list.GetItemString(this.dw_list.CurrentRow, "row_status") == "F")
            {
                MessageBox.Show("충전 카드는 바로 현금으로 전환되지 않습니다.\r\n\r\n[가계부 입력] 에서 입력해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (MessageBox.Show("[" + this.dw_list.GetItemString(this.dw_list.CurrentRow, "bankname") + "] 을 정말로 현금으로 전환하시겠습니까 ?\r\n\r\n[예] 클릭시 원하시는 금액만큼 현금으로 전환하실 수 있으며, 남은 차액만 현물로 존재하게 됩니다.", "obsatec", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            int ll_moneyToMove = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteMoney"));
            string ls_moneyToMove = ll_moneyToMove.ToString("n");
            ls_moneyToMove = ls_moneyToMove.Substring(0, ls_moneyToMove.Length - 3);
            this.textBoxCashMoney.Text = ls_moneyToMove;

            this.panelCash.Visible = true;
        }

        private void labelMoveToCashCancel_Click(object sender, EventArgs e)
        {
            this.panelCash.Visible = false; 
        }

        /// <summary>
        /// Accepts only digits and backspace (character 8). Pasted text bypasses this filter, and
        /// the KeyUp handler then turns anything unparsable into 0.
        /// </summary>
        private void textBoxCashMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8) //숫자나 백스페이스가 아니라면
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Reformats the amount with thousands separators after each key and keeps the caret in
        /// place. If the new text is longer, because a comma was added, the caret moves one step
        /// right; for example, "1234" with the caret at 4 becomes "1,234" with the caret at 5. Text
        /// that is empty or beyond the int range parses as 0 and is shown as "0".
        /// </summary>
        private void textBoxCashMoney_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                int ll_money = 0;
                try
                {
                    ll_money = Convert.ToInt32(this.textBoxCashMoney.Text.Replace(",", ""));
                }
                catch (Exception e_1)
                {
                    string mes = e_1.Message;
                    ll_money = 0;
                }

                int ll_cnt = this.textBoxCashMoney.SelectionStart;
                int ll_length = this.textBoxCashMoney.Text.Length;
                this.textBoxCashMoney.Text = string.Format("{0:#,##0}", ll_money);
                if (ll_length < this.textBoxCashMoney.Text.Length)
                {
                    ll_cnt = ll_cnt + 1;
                }
                this.textBoxCashMoney.SelectionStart = ll_cnt;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same reformat-and-caret logic as the cash box, applied to the bank conversion amount.
        /// </summary>
        private void textBoxBankMoney_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                int ll_money = 0;
                try
                {
                    ll_money = Convert.ToInt32(this.textBoxBankMoney.Text.Replace(",", ""));
                }
                catch (Exception e_1)
                {
                    string mes = e_1.Message;
                    ll_money = 0;
                }

                int ll_cnt = this.textBoxBankMoney.SelectionStart;
                int ll_length = this.textBoxBankMoney.Text.Length;
                this.textBoxBankMoney.Text = string.Format("{0:#,##0}", ll_money);
                if (ll_length < this.textBoxBankMoney.Text.Length)
                {
                    ll_cnt = ll_cnt + 1;
                }
                this.textBoxBankMoney.SelectionStart = ll_cnt;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same digit-and-backspace filter as the cash box.
        /// </summary>
        private void textBoxBankMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8) //숫자나 백스페이스가 아니라면
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Maps English weekday names to 0 (Sunday) through 6 (Saturday). Any other text returns
        /// -1.
        /// </summary>
        private int getWeek(string as_str)
        {
            switch (as_str)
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
            }
            return -1;
        }
        
        /// <summary>
        /// Converts part or all of a holding into a cash entry. It checks the amount, builds the
        /// same eight-character date and weekday number as the bank path, and inserts a single
        /// noteDetail row under the asset node with payType, payID and bankID all 0. No bankDetail
        /// row is written. It then deletes or shrinks the holding and reloads.
        /// </summary>
        private void labelMoveToCash_Click(object sender, EventArgs e)
        {
            // The cash box is parsed without a prior selection check, because no account is
            // needed. An empty box throws during conversion.
            int ll_moneyToMove = Convert.ToInt32(this.textBoxCashMoney.Text.Replace(",", ""));
            int ll_remained = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "notemoney"));

            if (ll_moneyToMove > ll_remained)
            {
                MessageBox.Show("전환하려는 금액이 현물 원금보다 큽니다.\r\n\r\n해당 현물의 원래 금액과 전환하려는 금액을 확인 후 다시 해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            
            string ls_toDate;
            ls_toDate = this.dateTimePickerCash.Value.Year + this.dateTimePickerCash.Value.Month.ToString();
            if (ls_toDate.Length == 5)
            {
                ls_toDate = this.dateTimePickerCash.Value.Year + "0" + this.dateTimePickerCash.Value.Month.ToString();
            }
            if (this.dateTimePickerCash.Value.Day < 10)
            {
                ls_toDate = ls_toDate + "0" + this.dateTimePickerCash.Value.Day.ToString();
            }
            else
            {
                ls_toDate = ls_toDate + this.dateTimePickerCash.Value.Day.ToString();
            }

            string ls_day = this.dateTimePickerCash.Value.DayOfWeek.ToString();
            int li_week = this.getWeek(ls_day);

            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            string ls_sql;
            ls_sql = " select ";
            ls_sql = ls_sql + "\t\ttreeID ";
            ls_sql = ls_sql + " from ";
            ls_sql = ls_sql + "\t\ttreeTable ";
            ls_sql = ls_sql + "\twhere ";
            ls_sql = ls_sql + "\t\ttreeName = '자산 설정'";

            this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            int li_asset = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
            this.oleDbCommand1.Dispose();

            ls_sql = " insert ";
            ls_sql = ls_sql + "\tinto noteDetail ";
            ls_sql = ls_sql + "\t\t(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, bankID, noteMemoAuto) ";
            ls_sql = ls_sql + "\tvalues ";
            ls_sql = ls_sql + "\t\t(@nodeID, @noteMemo, @noteDate, @noteValue, @payType, @payID, @noteDateDay, @noteEval, @payDate, @payDateDay, @noteWeek, @bankID, @noteMemoAuto) ";

            double ll_col = 0;

            this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.Parameters.Add("@nodeID", li_asset);
            this.oleDbCommand1.Parameters.Add("@noteMemo", "["+this.dw_list.GetItemString(this.dw_list.CurrentRow, "bankName")+"] 현물을 현금 전환");
            this.oleDbCommand1.Parameters.Add("@noteDate", ls_toDate.Substring(0, 6));
            this.oleDbCommand1.Parameters.Add("@noteValue", ll_moneyToMove);
            ll_col = 0;
            this.oleDbCommand1.Parameters.Add("@payType", ll_col);
            this.oleDbCommand1.Parameters.Add("@payID", ll_col);
            this.oleDbCommand1.Parameters.Add("@noteDateDay", ls_toDate.Substring(6, 2));
            this.oleDbCommand1.Parameters.Add("@noteEval", ll_col);
            this.oleDbCommand1.Parameters.Add("@payDate", ls_toDate.Substring(0, 6));
            this.oleDbCommand1.Parameters.Add("@payDateDay", ls_toDate.Substring(6, 2));
            this.oleDbCommand1.Parameters.Add("@noteWeek", li_week.ToString());
            this.oleDbCommand1.Parameters.Add("@bankID", ll_col);
            this.oleDbCommand1.Parameters.Add("@noteMemoAuto", ll_col);

            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();

            // The same full-or-partial rule as the bank path. A full move deletes the spotTable
            // row, and a partial move stores the remainder as spotMoney.
            if (ll_moneyToMove == ll_remained)
            {
                int li_spotid = (int)this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "spotid");
                ls_sql = " delete ";
                ls_sql = ls_sql + "\t\tfrom spotTable ";
                ls_sql = ls_sql + "\twhere ";
                ls_sql = ls_sql + "\t\tspotid = " + li_spotid.ToString();

                this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                this.oleDbCommand1.ExecuteNonQuery();
                this.oleDbCommand1.Dispose();

                this.ib_saved = true;

                MessageBox.Show("선택하신 현물을 현금으로 전환하였으며 남은 현물 차액이 0 원이어서 현물은 삭제되었습니다.\r\n\r\n전환하신 통장 금액은 [가계부 입력] 에서 확인하실 수 있습니다.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                int li_spotid = (int)this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "spotid");
                ll_remained = ll_remained - ll_moneyToMove;
                ls_sql = " update ";
                ls_sql = ls_sql + "\t\tspotTable ";
                ls_sql = ls_sql + "\tset ";
                ls_sql = ls_sql + "\t\tspotMoney = " + ll_remained.ToString();
                ls_sql = ls_sql + "\twhere ";
                ls_sql = ls_sql + "\t\tspotid = " + li_spotid.ToString();

                this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                this.oleDbCommand1.ExecuteNonQuery();
                this.oleDbCommand1.Dispose();

                this.ib_saved = true;

                MessageBox.Show("선택하신 현물을 현금으로 전환하였으며 남은 차액만큼 현물의 금액이 조정되었습니다.\r\n\r\n전환하신 현금은 [가계부 입력] 에서 확인하실 수 있습니다.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            this.oleDbConnection1.Close();

            this.panelCash.Visible = false;
            this.loadList();
        }

        /// <summary>
        /// Tells the caller whether any save or conversion wrote to the database while the form was
        /// open.
        /// </summary>
        public bool isSaved() { return this.ib_saved; }
	}
}
