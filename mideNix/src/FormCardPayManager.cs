/*
 * Lets the user view and adjust one card's scheduled bank payments and record a prepayment against
 * one of them, reading and writing the Access database through OleDb. On load, loadCardList first
 * calls loadBankList to fill the grid's bankid child list and two index-matched combo boxes. It
 * then lists the card's bankDetail rows whose date is not before is_today, sorted by date. Edits
 * in the grid or through the calendar mark a row's row_status as "U", and the save button writes
 * every row not marked "N" back and reloads. The prepay button refuses to run while such edits are
 * unsaved; otherwise it inserts a bankDetail row for the prepaid amount, shrinks or deletes the
 * chosen payment row, and reloads, with ib_dwRetrieve muting the grid's focus handlers during each
 * reload.
 */
namespace mideNix
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Windows.Forms;
    using Sybase.DataWindow;
    using Lanrerel;

    /// <summary>
    /// Has no border (FormBorderStyle.None), so MouseDown and MouseMove on the form and on label4
    /// move it in place of a title bar.
    /// </summary>
    public class FormCardPayManager : Form
    {
        private PictureBox pictureBoxClose;
        private PictureBox pictureBoxAdd;
        private PictureBox pictureBoxSave;
        /// <summary>
        /// Rows hold bankdetailid, bankid, paydate (yyyymmdd text), paymoney and row_status;
        /// DataWindow row numbers start at 1.
        /// </summary>
        private DataWindowControl dw_list;
        private TextBox textBoxMoney;
        private TextBox textBoxDate;
        private Label label1;
        private OleDbConnection oleDbConnection1;
        /// <summary>
        /// Replaced by a new command for every statement and disposed after it, so parameters never
        /// carry over from one statement to the next.
        /// </summary>
        private OleDbCommand oleDbCommand1;
        /// <summary>
        /// Card whose payments are listed; used in every cardid filter and stored on new prepayment
        /// rows. It stays 0 with the parameterless constructor.
        /// </summary>
        private int ii_cardid;
        /// <summary>
        /// Reference day: rows whose bankDate + bankDateDay sorts textually before it are not
        /// listed. It is also passed to FormCalendar.
        /// </summary>
        private string is_today = "";
        /// <summary>
        /// True while loadCardList rebuilds the grid, so the focus handlers ignore the row moves
        /// caused by Reset, InsertRow and SetRow.
        /// </summary>
        private bool ib_dwRetrieve;
        private ToolTip toolTip1;
        private IContainer components;
        private Label label3;
        private Label label4;
        private Label label2;
        /// <summary>
        /// Visible bank names; index 0 is the prompt item, and each index i &gt; 0 matches index i
        /// of comboBoxBankID.
        /// </summary>
        private ComboBox comboBoxBank;
        /// <summary>
        /// Hidden list of bank ids as text, kept parallel to comboBoxBank, with "0" at index 0 for
        /// the prompt.
        /// </summary>
        private ComboBox comboBoxBankID;
        /// <summary>
        /// Press point recorded by pictureBoxBg_MouseDown and used as the offset while dragging.
        /// </summary>
        private Point ipt_mousePoint;

        /// <summary>
        /// Sets up the connection and grid only; ii_cardid stays 0 and is_today keeps its
        /// initializer.
        /// </summary>
        public FormCardPayManager()
        {
            this.InitializeComponent();

            var mPath1 = Application.StartupPath;
            var mPath2 = Application.StartupPath;

            // The database is always the lanrerelData.mdb file in the startup folder, whatever
            // folder the program is launched from.
            this.oleDbConnection1.ConnectionString =
                "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database"
                + " Locking Mode=1;Data Source=\"" + mPath1
                + "\\lanrerelData.mdb\";Mode=Share Deny "
                + "None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:Syst"
                + "em database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties"
                + "=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=Fals"
                + "e;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on "
                + "Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

            // Overrides the library path set in InitializeComponent, so the DataWindow object is
            // loaded from yuritdw.pbl beside the executable.
            this.dw_list.LibraryList = mPath2 + "\\yuritdw.pbl";
            this.dw_list.DataWindowObject = "dw_cardpaymanager";
            this.dw_list.SetRedrawOn();
        }

        /// <summary>
        /// Same setup as the parameterless constructor, plus the card id and reference day that
        /// loadCardList, the SQL filters and the calendar use.
        /// </summary>
        public FormCardPayManager(int ai_cardid, string as_today)
        {
            this.InitializeComponent();

            var mPath1 = Application.StartupPath;
            var mPath2 = Application.StartupPath;

            this.oleDbConnection1.ConnectionString =
                "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database"
                + " Locking Mode=1;Data Source=\"" + mPath1
                + "\\lanrerelData.mdb\";Mode=Share Deny "
                + "None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:Syst"
                + "em database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties"
                + "=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=Fals"
                + "e;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on "
                + "Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

            this.dw_list.LibraryList = mPath2 + "\\yuritdw.pbl";
            this.dw_list.DataWindowObject = "dw_cardpaymanager";
            this.dw_list.SetRedrawOn();

            // 카드 코드값
            this.ii_cardid = ai_cardid;

            // 금일자
            this.is_today = as_today;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, lays out and wires the controls; Load triggers loadCardList, and the form and
        /// label4 share the drag handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new System.Resources.ResourceManager(typeof(FormCardPayManager));
            this.pictureBoxClose = new PictureBox();
            this.pictureBoxAdd = new PictureBox();
            this.pictureBoxSave = new PictureBox();
            this.dw_list = new DataWindowControl();
            this.textBoxMoney = new TextBox();
            this.textBoxDate = new TextBox();
            this.label1 = new Label();
            this.oleDbConnection1 = new OleDbConnection();
            this.oleDbCommand1 = new OleDbCommand();
            this.toolTip1 = new ToolTip(this.components);
            this.label3 = new Label();
            this.label4 = new Label();
            this.label2 = new Label();
            this.comboBoxBank = new ComboBox();
            this.comboBoxBankID = new ComboBox();
            this.SuspendLayout();

            // pictureBoxClose
            this.pictureBoxClose.BackgroundImage =
                (Image)resources.GetObject("pictureBoxClose.BackgroundImage");
            this.pictureBoxClose.Cursor = Cursors.Hand;
            this.pictureBoxClose.Location = new Point(329, 9);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new Size(14, 13);
            this.pictureBoxClose.TabIndex = 1;
            this.pictureBoxClose.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxClose, "카드 결제금, 선결제 관리를 닫습니다");
            this.pictureBoxClose.Click += this.pictureBoxClose_Click;

            // pictureBoxAdd
            this.pictureBoxAdd.BackgroundImage =
                (Image)resources.GetObject("pictureBoxAdd.BackgroundImage");
            this.pictureBoxAdd.Cursor = Cursors.Hand;
            this.pictureBoxAdd.Location = new Point(274, 263);
            this.pictureBoxAdd.Name = "pictureBoxAdd";
            this.pictureBoxAdd.Size = new Size(69, 21);
            this.pictureBoxAdd.TabIndex = 2;
            this.pictureBoxAdd.TabStop = false;
            this.pictureBoxAdd.Click += this.pictureBoxAdd_Click;

            // pictureBoxSave
            this.pictureBoxSave.BackColor = SystemColors.ActiveCaption;
            this.pictureBoxSave.Cursor = Cursors.Hand;
            this.pictureBoxSave.Image = (Image)resources.GetObject("pictureBoxSave.Image");
            this.pictureBoxSave.Location = new Point(310, 40);
            this.pictureBoxSave.Name = "pictureBoxSave";
            this.pictureBoxSave.Size = new Size(33, 22);
            this.pictureBoxSave.TabIndex = 22;
            this.pictureBoxSave.TabStop = false;
            this.pictureBoxSave.Click += this.pictureBoxSave_Click;

            // dw_list
            this.dw_list.DataWindowObject = "dw_cardpaymanager";
            this.dw_list.LibraryList = @"E:\Project\obsatec 가계부\Lanrerel\bin\Debug\yuritdw.pbl";
            this.dw_list.Location = new Point(7, 67);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = DataWindowScrollBars.HScrollBar
                                      | DataWindowScrollBars.VScrollBar;
            this.dw_list.Size = new Size(337, 153);
            this.dw_list.TabIndex = 23;
            this.dw_list.Text = "dataWindowControl1";
            this.toolTip1.SetToolTip(this.dw_list, "결제일, 결제은행, 결제금을 관리하실 수 있습니다");
            this.dw_list.ItemFocusChanged += this.dw_list_ItemFocusChanged;
            this.dw_list.RowFocusChanged += this.dw_list_RowFocusChanged;
            this.dw_list.RowFocusChanging += this.dw_list_RowFocusChanging;
            this.dw_list.ItemChanged += this.dw_list_ItemChanged;

            // textBoxMoney
            this.textBoxMoney.Location = new Point(211, 263);
            this.textBoxMoney.Multiline = true;
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.Size = new Size(57, 20);
            this.textBoxMoney.TabIndex = 24;
            this.textBoxMoney.Text = "선결제금";
            this.textBoxMoney.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBoxMoney, "선결제 금액을 입력합니다");
            this.textBoxMoney.KeyPress += this.textBoxMoney_KeyPress;
            this.textBoxMoney.KeyUp += this.textBoxMoney_KeyUp;

            // textBoxDate
            this.textBoxDate.Location = new Point(7, 263);
            this.textBoxDate.Multiline = true;
            this.textBoxDate.Name = "textBoxDate";
            this.textBoxDate.Size = new Size(69, 20);
            this.textBoxDate.TabIndex = 25;
            this.textBoxDate.Text = "선결제일";
            this.textBoxDate.TextAlign = HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.textBoxDate, "선결제를 한 일자를 설정합니다");
            this.textBoxDate.MouseDown += this.textBoxDate_MouseDown;
            this.textBoxDate.Enter += this.textBoxDate_Enter;

            // label1
            this.label1.BackColor = Color.FromArgb(227, 255, 233);
            this.label1.BorderStyle = BorderStyle.FixedSingle;
            this.label1.Location = new Point(7, 231);
            this.label1.Name = "label1";
            this.label1.Size = new Size(44, 22);
            this.label1.TabIndex = 26;
            this.label1.Text = "선결제";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;

            // label3
            this.label3.BackColor = Color.White;
            this.label3.Location = new Point(10, 45);
            this.label3.Name = "label3";
            this.label3.Size = new Size(292, 14);
            this.label3.TabIndex = 28;
            this.label3.Text = "결제일, 통장, 금액 등을 조정하실 수 있습니다.";

            // label4
            this.label4.BackColor = Color.Transparent;
            this.label4.ForeColor = Color.White;
            this.label4.Location = new Point(10, 9);
            this.label4.Name = "label4";
            this.label4.Size = new Size(289, 14);
            this.label4.TabIndex = 29;
            this.label4.Text = "통장에서 결제되는 일자와 금액입니다.";
            this.label4.MouseMove += this.pictureBoxBg_MouseMove;
            this.label4.MouseDown += this.pictureBoxBg_MouseDown;

            // label2
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(55, 235);
            this.label2.Name = "label2";
            this.label2.Size = new Size(295, 15);
            this.label2.TabIndex = 30;
            this.label2.Text = "상단 목록에서 선결제 할 결제금을 선택해주십시오";

            // comboBoxBank
            this.comboBoxBank.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxBank.Location = new Point(77, 263);
            this.comboBoxBank.Name = "comboBoxBank";
            this.comboBoxBank.Size = new Size(133, 20);
            this.comboBoxBank.TabIndex = 31;

            // comboBoxBankID
            this.comboBoxBankID.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxBankID.Location = new Point(172, 232);
            this.comboBoxBankID.Name = "comboBoxBankID";
            this.comboBoxBankID.Size = new Size(133, 20);
            this.comboBoxBankID.TabIndex = 32;
            this.comboBoxBankID.Visible = false;

            // FormCardPayManager
            this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            this.ClientSize = new Size(350, 299);
            this.Controls.Add(this.comboBoxBankID);
            this.Controls.Add(this.comboBoxBank);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxDate);
            this.Controls.Add(this.textBoxMoney);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.pictureBoxSave);
            this.Controls.Add(this.pictureBoxAdd);
            this.Controls.Add(this.pictureBoxClose);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormCardPayManager";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FormCardPayManager";
            this.MouseDown += this.pictureBoxBg_MouseDown;
            this.Load += this.FormCardPayManager_Load;
            this.MouseMove += this.pictureBoxBg_MouseMove;
            this.ResumeLayout(false);
        }

        private void pictureBoxClose_Click(object sender, EventArgs e)
        {
            // 화면을 닫는다
            this.Close();
        }

        private void FormCardPayManager_Load(object sender, EventArgs e)
        {
            // 목록을 조회한다
            this.loadCardList();
        }

        /// <summary>
        /// Fills the bank choices from bankTable in bankOrder. Each row goes into the grid's bankid
        /// child DataWindow and, at the same position, into comboBoxBankID (id) and comboBoxBank
        /// (name), after their index-0 placeholders. Example: banks 3 and 7 give ids ["0","3","7"]
        /// and names [prompt, bank 3, bank 7].
        /// </summary>
        private void loadBankList()
        {
            DataWindowChild mDwc;
            var ms_sql = "";
            int mi_row;
            var mb_openedFirst = false;

            // Child DataWindow attached to the grid's bankid column; it is refilled below with the
            // same rows as the combo boxes.
            mDwc = this.dw_list.GetChild("bankid");

            this.comboBoxBank.Items.Clear();
            this.comboBoxBank.Items.Add("선결제 통장 선택");
            this.comboBoxBankID.Items.Clear();
            this.comboBoxBankID.Items.Add("0");

            // Connection, Reader Open처리
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                // Records that this method had to open the connection itself.
                mb_openedFirst = true;
            }

            if (mb_openedFirst)
            {
                this.oleDbConnection1.Open();
            }

            try
            {
                // 실행할  SQL 작성하기
                ms_sql = " select ";
                ms_sql += "		bankID, bankName ";
                ms_sql += "	from ";
                ms_sql += "		bankTable ";
                ms_sql += " order by ";
                ms_sql += "		bankOrder asc";

                // OleDb용 Command개체 생성
                this.oleDbCommand1 = new OleDbCommand(ms_sql, this.oleDbConnection1);
                var ds_reader = this.oleDbCommand1.ExecuteReader();

                // 브라우저를 리셋한 후 dataReader에서 레코드를 읽어서
                // 브라우저에 insert한다음 dataReader 닫음
                mDwc.Reset();

                while (ds_reader.Read())
                {
                    // InsertRow(0) appends after the last row, so the child list keeps the
                    // bankOrder sort of the query.
                    mi_row = mDwc.InsertRow(0);
                    mDwc.SetItemDouble(mi_row, "bankID", ds_reader.GetInt32(0));
                    mDwc.SetItemString(mi_row, "bankName", ds_reader.GetString(1));

                    // Added in the same step as the name, so both combo lists stay aligned by
                    // index.
                    this.comboBoxBankID.Items.Add(ds_reader.GetInt32(0).ToString());
                    this.comboBoxBank.Items.Add(ds_reader.GetString(1));
                }

                // 첫번째 행에 이동을 시킨다
                if (mDwc.RowCount > 0)
                {
                    mDwc.SetRow(1);
                }

                ds_reader.Close();

                // Command 자원 해제시킴
                this.oleDbCommand1.Dispose();
            }
            catch (Exception)
            {
            }

            if (!mb_openedFirst)
            {
                this.oleDbConnection1.Close();
            }

            this.dw_list.AcceptText();
            this.dw_list.Refresh();
        }

        /// <summary>
        /// Reloads the grid for ii_cardid. It refreshes the bank lists, reads the card's bankDetail
        /// rows dated on or after is_today, sorts them by paydate, and focuses the earliest row's
        /// paymoney with comboBoxBank synced to that row's bank. It opens the connection if needed
        /// and closes it at the end. Because Reset rebuilds every row, pending grid edits and their
        /// row_status marks are dropped.
        /// </summary>
        private void loadCardList()
        {
            var ms_sql = "";
            var mi_row = 0;

            this.loadBankList();

            ms_sql = " select ";
            ms_sql += "		bankdetailid, bankid, bankDate, bankDateDay, bankMoney ";
            ms_sql += "	from ";
            ms_sql += "		bankDetail ";
            ms_sql += "	where ";
            ms_sql += "		cardid = " + this.ii_cardid;
            // bankDate holds yyyymm and bankDateDay holds dd, so the sum is the yyyymmdd text,
            // compared with is_today as a string.
            ms_sql += "		and bankDate + bankDateDay >= @today";

            // Connection, Reader Open처리
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            // OleDb용 Command개체 생성
            this.oleDbCommand1 = new OleDbCommand(ms_sql, this.oleDbConnection1);
            // OleDb binds parameters by position, not by name; @today is the only marker, so this
            // single value fills it.
            this.oleDbCommand1.Parameters.Add("@today", this.is_today ?? "");
            var ds_reader = this.oleDbCommand1.ExecuteReader();

            // 브라우저를 리셋한 후 dataReader에서 레코드를 읽어서
            // 브라우저에 insert한다음 dataReader 닫음
            this.ib_dwRetrieve = true;
            // Rows are cleared only after ib_dwRetrieve is set, because Reset and InsertRow move
            // row focus.
            this.dw_list.Reset();

            while (ds_reader.Read())
            {
                mi_row = this.dw_list.InsertRow(0);
                this.dw_list.SetItemDouble(mi_row, "bankdetailid", ds_reader.GetInt32(0));
                this.dw_list.SetItemDouble(mi_row, "bankid", ds_reader.GetInt32(1));
                // paydate is the 8-character join of bankDate and bankDateDay; the save and prepay
                // code split it back at position 6.
                this.dw_list.SetItemString(mi_row, "paydate", ds_reader.GetString(2) + ds_reader.GetString(3));
                this.dw_list.SetItemDouble(mi_row, "paymoney", ds_reader.GetInt32(4));
            }

            ds_reader.Close();

            // Command 자원 해제시킴
            this.oleDbCommand1.Dispose();

            if (this.dw_list.RowCount > 0)
            {
                // Sorting ascending puts the earliest payment in row 1, which is then selected and
                // focused.
                this.dw_list.SetSort("paydate a");
                this.dw_list.Sort();
                this.dw_list.SetRow(1);
                this.dw_list.SelectRow(1, true);
                this.dw_list.Focus();
                this.dw_list.SetColumn("paymoney");

                // RowFocusChanged is muted while ib_dwRetrieve is true, so the bank combo is
                // synced to row 1 here directly, the same way dw_list_RowFocusChanged does it.
                var li_bankid = Convert.ToInt32(this.dw_list.GetItemDouble(1, "bankid"));
                var li_bankidIndex = this.comboBoxBankID.Items.IndexOf(li_bankid.ToString());

                // IndexOf gives -1 for an unlisted id, and index 0 is the prompt, so both cases
                // fall back to the prompt item.
                if (li_bankidIndex > 0)
                {
                    this.comboBoxBank.SelectedIndex = li_bankidIndex;
                }
                else
                {
                    this.comboBoxBank.SelectedIndex = 0;
                }
            }

            this.ib_dwRetrieve = false;
            this.dw_list.Refresh();
            this.oleDbConnection1.Close();
        }

        /// <summary>
        /// Any user edit in the grid marks the current row "U"; pictureBoxSave_Click writes such
        /// rows, and pictureBoxAdd_Click refuses to run until they are saved.
        /// </summary>
        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            this.dw_list.SetItemString(this.dw_list.CurrentRow, "row_status", "U");
        }

        /// <summary>
        /// Keeps one highlighted row: it unselects the row losing focus and selects the row gaining
        /// it, each only when it lies within 1..RowCount.
        /// </summary>
        private void dw_list_RowFocusChanging(object sender, RowFocusChangingEventArgs e)
        {
            if (this.ib_dwRetrieve)
            {
                return;
            }

            if (this.dw_list.CurrentRow > 0 && this.dw_list.CurrentRow < this.dw_list.RowCount + 1)
            {
                this.dw_list.SelectRow(e.CurrentRowNumber, false);
            }

            if (e.NewRowNumber > 0 && e.NewRowNumber < this.dw_list.RowCount + 1)
            {
                this.dw_list.SelectRow(e.NewRowNumber, true);
            }
        }

        /// <summary>
        /// Shows the focused row's bank in comboBoxBank, using comboBoxBankID to turn the bankid
        /// into a list index. Example: ids ["0","3","7"] and bankid 7 give index 2.
        /// </summary>
        private void dw_list_RowFocusChanged(object sender, RowFocusChangedEventArgs e)
        {
            if (this.ib_dwRetrieve)
            {
                return;
            }

            // Row numbers below 1 name no data row, so there is no bank to show.
            if (e.RowNumber < 1)
            {
                return;
            }

            var li_bankid = Convert.ToInt32(this.dw_list.GetItemDouble(e.RowNumber, "bankid"));
            var li_bankidIndex = this.comboBoxBankID.Items.IndexOf(li_bankid.ToString());

            if (li_bankidIndex > 0)
            {
                this.comboBoxBank.SelectedIndex = li_bankidIndex;
            }
            else
            {
                this.comboBoxBank.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Sends focus to pictureBoxAdd whenever the date box is entered, so its text comes from
        /// the calendar opened by textBoxDate_MouseDown instead of typing.
        /// </summary>
        private void textBoxDate_Enter(object sender, EventArgs e)
        {
            this.pictureBoxAdd.Focus();
        }

        private void pictureBoxBg_MouseLeave(object sender, EventArgs e)
        {
        }

        // 전체화면 이동
        private void pictureBoxBg_MouseMove(object sender, MouseEventArgs e)
        {
            // Only a left-button drag moves the form. The new top-left is the screen cursor minus
            // the press point: with a press at (40,5) and the cursor now at (500,300), the form
            // goes to (460,295), keeping the grabbed point under the cursor.
            if (e.Button == MouseButtons.Left)
            {
                var li_x = MousePosition.X - this.ipt_mousePoint.X;
                var li_y = MousePosition.Y - this.ipt_mousePoint.Y;

                this.SetDesktopLocation(li_x, li_y);
            }
        }

        // 현재 클릭한 지점
        private void pictureBoxBg_MouseDown(object sender, MouseEventArgs e)
        {
            this.ipt_mousePoint = new Point(e.X, e.Y);
        }

        private void textBoxMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            // backspace 키 제외 숫자 이외에는 적용하지 않는다
            if (char.IsDigit(e.KeyChar) == false && e.KeyChar != 8)
            {
                // Setting Handled drops the character; pasted text is not filtered here, and
                // textBoxMoney_KeyUp turns unparsable text into 0.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Reformats the amount with thousand separators after each key release and keeps the caret
        /// at the same digit. Example: "1234" with the caret at 4 becomes "1,234"; the text grew
        /// from 4 to 5 characters, so the caret moves to 5, after the last digit.
        /// </summary>
        private void textBoxMoney_KeyUp(object sender, KeyEventArgs e)
        {
            // 입력값을 확인해서 3자리만 , 를 찍어준다
            try
            {
                int mi_moneyBefore;
                try
                {
                    // Commas are removed before parsing; text that is not a number, such as the
                    // initial box text, or that exceeds the int range gives 0.
                    mi_moneyBefore = Convert.ToInt32(this.textBoxMoney.Text.Replace(",", ""));
                }
                catch (Exception)
                {
                    mi_moneyBefore = 0;
                }

                var li_textLengthBefore = this.textBoxMoney.SelectionStart;
                var li_textLengthAfter = this.textBoxMoney.Text.Length;
                this.textBoxMoney.Text = string.Format("{0:#,##0}", mi_moneyBefore);

                // li_textLengthAfter holds the length before formatting. When formatting adds
                // characters, the caret moves one place; only one added separator is compensated.
                if (li_textLengthAfter < this.textBoxMoney.Text.Length)
                {
                    li_textLengthBefore += 1;
                }

                this.textBoxMoney.SelectionStart = li_textLengthBefore;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens FormCalendar modally and, when a date was applied, writes it as yyyy/mm/dd by
        /// splitting the first eight characters of getSelectedDateShortForm 4/2/2. That
        /// 10-character form is what pictureBoxAdd_Click requires.
        /// </summary>
        private void textBoxDate_MouseDown(object sender, MouseEventArgs e)
        {
            // 달력을 띄운다
            FormCalendar mw_calendar = new FormCalendar("C", this.is_today);

            // 선택되어진 일자
            mw_calendar.ShowDialog();

            // 자료를 리턴해준다
            if (mw_calendar.getApplyChecked())
            {
                var ms_date = mw_calendar.getSelectedDateShortForm();
                this.textBoxDate.Text = ms_date.Substring(0, 4) + "/" + ms_date.Substring(4, 2) + "/" + ms_date.Substring(6, 2);
            }
        }

        /// <summary>
        /// Maps an English DayOfWeek name to 0 (Sunday) through 6 (Saturday), the same numbering as
        /// the DayOfWeek enum; any other text gives -1. pictureBoxAdd_Click passes
        /// DayOfWeek.ToString(), whose enum names do not depend on culture.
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
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Records a prepayment against the focused payment row. After checking the bank, date,
        /// amount, unsaved edits and row selection, it asks for confirmation and inserts a
        /// bankDetail row for the prepaid amount on the prepay date. It then lowers the original
        /// row to the remainder, or deletes it when nothing remains, and reloads. Example: a
        /// 300,000 payment prepaid with 100,000 leaves 200,000 on the original row; prepaying
        /// 300,000 deletes it.
        /// </summary>
        private void pictureBoxAdd_Click(object sender, EventArgs e)
        {
            // Index 0 is the prompt item, so a real bank must be chosen.
            if (this.comboBoxBank.SelectedIndex < 1)
            {
                MessageBox.Show("선결제를 할 결제 통장을 선택해주십시오.", "obsatec", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            var li_prepayBalance = -1;
            var li_prepayMoney = 0;
            var li_remainMoney = 0;
            var li_decimalPoint = 0;
            var li_bankdetailid = 0;
            // The yyyy/mm/dd text from the calendar becomes yyyymmdd; it is split by position only
            // after the length check below.
            var ms_preDate = this.textBoxDate.Text.Replace("/", "");
            var ms_sql = "";
            var ms_date = "";
            var ms_msg = "";
            var ms_strMoney = "";
            // Bank id at the same index as the chosen name; this account is stored on the new
            // prepayment row.
            var li_bankidOriginal = Convert.ToInt32(this.comboBoxBankID.Items[this.comboBoxBank.SelectedIndex].ToString());

            // Pushes any pending cell edit into the grid first, so an edit that marks its row "U"
            // is seen by the FindRow check below.
            this.dw_list.AcceptText();

            // Only the 10-character yyyy/mm/dd text written by textBoxDate_MouseDown passes; the
            // box's placeholder texts do not.
            if (this.textBoxDate.Text.Length != 10)
            {
                MessageBox.Show("선결제가 있었던 일자를 설정해주십시오.", "obsatec", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            try
            {
                li_prepayMoney = Convert.ToInt32(this.textBoxMoney.Text.Replace(",", ""));
            }
            catch (Exception)
            {
                // -1 marks text that does not parse; a parsed negative value fails the same check,
                // while 0 is accepted.
                li_prepayMoney = -1;
            }

            // 선결제액을 입력했는지 확인
            if (li_prepayMoney < 0)
            {
                MessageBox.Show("선결제 금액을 입력해주십시오.", "obsatec", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // 원본 카드 결제금에서 정정된 내용이 있는지 확인한다
            if (this.dw_list.FindRow("row_status = 'U'", 1, this.dw_list.RowCount) > 0)
            {
                MessageBox.Show("선결제를 하려는 원본 카드 결제금에서 정정된 내용이 있습니다.\r\n\r\n"
                    + "상단의 저장을 눌러서 우선 저장 후 다시 선결제를 진행해주십시오.", "obsatec", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // 현재 선택된 카드 결제금을 확인한다
            if (this.dw_list.CurrentRow < 1)
            {
                MessageBox.Show("카드 결제금 목록에서 선결제를 할 내역을 선택해주십시오.", "obsatec", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // 현재 선택된 카드결제금, 선결제금을 확인한다
            li_prepayBalance = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "paymoney"));
            // The prepayment may equal the row's paymoney but must not exceed it.
            if (li_prepayMoney > li_prepayBalance)
            {
                // ToString("n") adds separators and two decimals, so 12345 gives "12,345.00";
                // dropping the last three characters leaves "12,345".
                ms_strMoney = li_prepayBalance.ToString("n");
                li_decimalPoint = ms_strMoney.Length - 3;

                ms_msg = "원래 결제 예정 금액인 " + ms_strMoney.Substring(0, li_decimalPoint) + " 원보다 더 많은 금액인 ";

                ms_strMoney = li_prepayMoney.ToString("n");
                li_decimalPoint = ms_strMoney.Length - 3;

                ms_msg = ms_msg + ms_strMoney.Substring(0, li_decimalPoint) + " 원을 선결제 요청하셨습니다.\r\n\r\n";
                ms_msg += "선결제 금액을 조정후 다시 선결제 추가를 클릭해주십시오.";

                MessageBox.Show(ms_msg, "obsatec", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // Amount left on the original row; 0 means the row is paid off completely.
            li_remainMoney = li_prepayBalance - li_prepayMoney;

            // paydate is yyyymmdd, split 4/2/2 for the confirmation message.
            ms_date = this.dw_list.GetItemString(this.dw_list.CurrentRow, "paydate");

            ms_msg = ms_date.Substring(0, 4) + " 년 " + ms_date.Substring(4, 2) + " 월 " + ms_date.Substring(6, 2);
            ms_msg += " 일의 결제금인 ";

            // 1. 금액의 표시 방법 확인
            ms_strMoney = li_prepayBalance.ToString("n");
            li_decimalPoint = ms_strMoney.Length - 3;
            ms_msg += ms_strMoney.Substring(0, li_decimalPoint) + " 원에 대한 선결제를 설정하려합니다.\r\n\r\n";
            ms_msg += "선결제를 하려는 금액은 ";

            ms_strMoney = li_prepayMoney.ToString("n");
            li_decimalPoint = ms_strMoney.Length - 3;
            ms_msg += ms_strMoney.Substring(0, li_decimalPoint) + " 원으로써 ";

            ms_msg += ms_preDate.Substring(0, 4) + " 년 " + ms_preDate.Substring(4, 2) + " 월 " + ms_preDate.Substring(6, 2) + " 일에 선결제를 설정합니다. \r\n\r\n";
            ms_msg += "선결제를 처리할 출금 은행 계좌는 현재 결제금 목록에 선택된 은행으로 자동 설정됩니다.\r\n\r\n";

            ms_strMoney = li_remainMoney.ToString("n");
            li_decimalPoint = ms_strMoney.Length - 3;
            ms_msg = ms_msg + "선결제 처리후 " + ms_date.Substring(0, 4) + " 년 " + ms_date.Substring(4, 2) + " 월 "
                + ms_date.Substring(6, 2) + " 일에 남는 카드 결제금은 " + ms_strMoney.Substring(0, li_decimalPoint) + " 원입니다.\r\n\r\n\r\n\r\n";

            ms_msg += "선결제를 진행하시겠습니까 ?";

            if (MessageBox.Show(ms_msg, "obsatec", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            // 현재 카드 이름 추출
            var ms_cardName = "";
            ms_sql = " select ";
            ms_sql += "		cardMemo ";
            ms_sql += "	from ";
            ms_sql += "		cardTable ";
            ms_sql += "	where ";
            ms_sql += "		cardid = " + this.ii_cardid;

            this.oleDbCommand1 = new OleDbCommand(ms_sql, this.oleDbConnection1);
            // This card's cardMemo serves as its name in the memo of the new row.
            ms_cardName = this.oleDbCommand1.ExecuteScalar().ToString();
            this.oleDbCommand1.Dispose();

            // 출금 계좌 생성 시작
            var ld_date = new DateTime(Convert.ToInt32(ms_preDate.Substring(0, 4)), Convert.ToInt32(ms_preDate.Substring(4, 2)), Convert.ToInt32(ms_preDate.Substring(6, 2)));

            ms_sql = " insert ";
            ms_sql += "	into bankDetail ";
            ms_sql += "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID, cardid) ";
            ms_sql += "	values ";
            ms_sql += "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID, @cardid) ";

            // OleDb용 Command개체 생성
            this.oleDbCommand1 = new OleDbCommand(ms_sql, this.oleDbConnection1);

            // OleDb matches these by order, not by name, so they are added in the column order of
            // the VALUES list; the names only document the mapping.
            this.oleDbCommand1.Parameters.Add("@bankID", li_bankidOriginal);
            // The prepay date is stored split like other rows, yyyymm in bankDate and dd in
            // bankDateDay, so loadCardList can rebuild the yyyymmdd paydate.
            this.oleDbCommand1.Parameters.Add("@bankDate", ms_preDate.Substring(0, 6));
            this.oleDbCommand1.Parameters.Add("@bankWeek", this.getWeek(ld_date.DayOfWeek.ToString()).ToString());
            this.oleDbCommand1.Parameters.Add("@bankMoney", li_prepayMoney);
            this.oleDbCommand1.Parameters.Add("@bankType", 2);
            this.oleDbCommand1.Parameters.Add("@bankMemo", "[선결제] " + ms_cardName + " 의 " + ms_date.Substring(0, 4) + "/" + ms_date.Substring(4, 2) + "/" + ms_date.Substring(6, 2) + " 일 카드 결제금을 선결제");
            this.oleDbCommand1.Parameters.Add("@bankDateDay", ms_preDate.Substring(6, 2));

            // li_decimalPoint is reused here only to pass -1 as treeID.
            li_decimalPoint = -1;
            this.oleDbCommand1.Parameters.Add("@treeID", li_decimalPoint);
            this.oleDbCommand1.Parameters.Add("@cardID", this.ii_cardid);

            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();
            // 출금 계좌 생성 끝

            li_bankdetailid = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "bankdetailid"));

            // A full prepayment removes the original payment row; a partial one keeps the row with
            // the reduced amount.
            if (li_remainMoney == 0)
            {
                ms_sql = " delete from ";
                ms_sql += "		bankDetail ";
                ms_sql += "	where ";
                ms_sql += "		bankdetailID = @bankdetailID ";

                // OleDb용 Command개체 생성
                this.oleDbCommand1 = new OleDbCommand(ms_sql, this.oleDbConnection1);
                this.oleDbCommand1.Parameters.Add("@bankdetailID", li_bankdetailid);
                this.oleDbCommand1.ExecuteNonQuery();
                this.oleDbCommand1.Dispose();
            }
            else
            {
                ms_sql = " update ";
                ms_sql += "		bankDetail ";
                ms_sql += "	set ";
                ms_sql += "		bankMoney = @bankMoney ";
                ms_sql += "	where ";
                ms_sql += "		bankdetailID = @bankdetailID ";

                // OleDb용 Command개체 생성
                this.oleDbCommand1 = new OleDbCommand(ms_sql, this.oleDbConnection1);

                // Added in marker order, @bankMoney before @bankdetailID, because binding is
                // positional.
                this.oleDbCommand1.Parameters.Add("@bankMoney", li_remainMoney);
                this.oleDbCommand1.Parameters.Add("@bankdetailID", li_bankdetailid);
                this.oleDbCommand1.ExecuteNonQuery();
                this.oleDbCommand1.Dispose();
            }

            this.oleDbConnection1.Close();

            // Reloading resets row_status and reselects the earliest row.
            this.loadCardList();

            MessageBox.Show("선결제 입력이 저장되었습니다.\r\n\r\n[통장 관리] 메뉴에서 확인해주시기 바랍니다.", "obsatec", MessageBoxButtons.OK,
                MessageBoxIcon.Warning);

            this.textBoxDate.Text = "일자 설정";
            this.textBoxMoney.Text = "선결제액";
        }

        /// <summary>
        /// Moving into the paydate cell opens the calendar. An applied date replaces paydate with
        /// the short form, and the row is marked "U" here directly so the save picks it up.
        /// </summary>
        private void dw_list_ItemFocusChanged(object sender, ItemFocusChangedEventArgs e)
        {
            if (this.ib_dwRetrieve)
            {
                return;
            }

            if (e.ColumnName == "paydate")
            {
                FormCalendar mw_calendar = new FormCalendar("C", this.is_today);
                mw_calendar.ShowDialog();

                // 자료를 리턴해준다
                if (mw_calendar.getApplyChecked())
                {
                    this.dw_list.SetItemString(this.dw_list.CurrentRow, "paydate", mw_calendar.getSelectedDateShortForm());
                    this.dw_list.SetItemString(this.dw_list.CurrentRow, "row_status", "U");
                }
            }
        }

        /// <summary>
        /// Writes every listed row whose row_status is not "N" back to bankDetail, then reloads the
        /// list. Nothing is written unless at least one row is marked "U".
        /// </summary>
        private void pictureBoxSave_Click(object sender, EventArgs e)
        {
            var ms_sql = "";
            var ms_paydate = "";

            // Commits a pending cell edit so its "U" marking counts in the check below.
            this.dw_list.AcceptText();

            // 저장할 내용이 있는지 확인한다
            if (this.dw_list.FindRow("row_status = 'U'", 1, this.dw_list.RowCount) < 1)
            {
                MessageBox.Show("저장할 내용이 없습니다.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Connection, Reader Open처리
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            // for문 시작
            for (var mi_row = 1; mi_row < this.dw_list.RowCount + 1; mi_row++)
            {
                // Rows left at "N" are skipped; a row with any other status is written.
                if (this.dw_list.GetItemString(mi_row, "row_status") == "N")
                {
                    continue;
                }

                ms_paydate = this.dw_list.GetItemString(mi_row, "paydate");

                ms_sql = " update ";
                ms_sql += "		bankDetail ";
                ms_sql += "	set ";
                ms_sql += "		bankDate = @bankDate, ";
                ms_sql += "		bankDateDay = @bankDateDay, ";
                ms_sql += "		bankMoney = @bankMoney, ";
                ms_sql += "		bankid = @bankid ";
                ms_sql += "	where ";
                ms_sql += "		bankdetailID = @bankdetailID ";

                // OleDb용 Command개체 생성
                this.oleDbCommand1 = new OleDbCommand(ms_sql, this.oleDbConnection1);

                // The yyyymmdd paydate is split back: the first six characters go to bankDate and
                // the last two to bankDateDay.
                this.oleDbCommand1.Parameters.Add("@bankDate", ms_paydate.Substring(0, 6));
                this.oleDbCommand1.Parameters.Add("@bankDateDay", ms_paydate.Substring(6, 2));
                // Parameters follow the marker order of the SET list and then the WHERE key,
                // because OleDb binds by position.
                this.oleDbCommand1.Parameters.Add("@bankMoney", this.dw_list.GetItemDouble(mi_row, "paymoney"));
                this.oleDbCommand1.Parameters.Add("@bankid", this.dw_list.GetItemDouble(mi_row, "bankid"));
                this.oleDbCommand1.Parameters.Add("@bankdetailID", this.dw_list.GetItemDouble(mi_row, "bankdetailid"));

                this.oleDbCommand1.ExecuteNonQuery();
                this.oleDbCommand1.Dispose();
            }      // for문 끝

            this.oleDbConnection1.Close();

            // 목록 갱신
            this.loadCardList();

            MessageBox.Show("저장이 완료되었습니다.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
