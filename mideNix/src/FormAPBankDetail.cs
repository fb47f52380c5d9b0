/*
 * Shows one account's deposit and withdrawal rows in a borderless popup with a running balance,
 * and lets the user edit, delete and print them. The three-argument constructor points the Jet
 * database file and two DataWindow objects at the executable's folder. Load sets the range from
 * the first of this month to today and calls readData, which each date textbox click also calls.
 * readData loads every row up to the end date, computes balances from the first row, then drops
 * rows before the start date. Edits carry a row_status flag that saveBankDetail turns into
 * UPDATEs, deleteBankDetail writes to the database at once, and both raise saveAndLoad for the
 * owner.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace mideNix
{
    public partial class FormAPBankDetail : Form
    {
        private bool ib_saved = false;
        /// <summary>
        /// Account key put into every bankDetail query. Only the three-argument constructor sets
        /// it; with the parameterless constructor it stays 0.
        /// </summary>
        private int ii_bankID = 0;
        private int ii_cardID;
        private int ii_rechargeID;
        /// <summary>
        /// Held as an eight-character yyyyMMdd string, so it can be sliced for display and compared
        /// as text in SQL against bankDate+bankDateDay.
        /// </summary>
        private string is_dateTo = "";//카드/통장 일자(to)
        /// <summary>
        /// Shown in the title and in the printed title. deleteBankDetail also uses it to build the
        /// memo text that the matching transfer row on the other account carries.
        /// </summary>
        private string is_bankName = "";
        /// <summary>
        /// Same yyyyMMdd form as is_dateTo. Its day part is "01" after Load but can be any day once
        /// the calendar sets it.
        /// </summary>
        private string is_dateFrom = "";//카드/통장 일자(from)
        /// <summary>
        /// True after any key press in the grid and false after a mouse click.
        /// dw_detail_ItemFocusChanged uses it to decide whether entering bankdate opens the
        /// calendar (mouse) or jumps on to the memo (keyboard).
        /// </summary>
        private bool ib_focusChk = false;
        /// <summary>
        /// Set only while readData rebuilds the grid, so the focus handlers ignore the many row and
        /// column changes caused by Reset, InsertRow and DeleteRow.
        /// </summary>
        private bool ib_retrieve = false;
        /// <summary>
        /// Copied unchanged into the accountType column of every row that readData loads.
        /// </summary>
        private int ii_accountType;
        /// <summary>
        /// Client-area point where the left button went down. The form and title drag handlers
        /// subtract it from the screen cursor position, which keeps that grab point under the
        /// cursor.
        /// </summary>
        private Point ipt_mousePoint = new Point();



        //비공개 팝업 화면 생성자
        public FormAPBankDetail()
        {
            // Only builds the designer controls. The connection string, dw_print and the account
            // fields are not set on this path, so dw_print stays null and ii_bankID stays 0.
            InitializeComponent();
        }

        //팝업 화면 생성자
        public FormAPBankDetail(int ai_bank, int ai_accountType, string as_bankName)
        {
            // The database file and the DataWindow library are both looked up in the executable's
            // folder, not in the working directory.
            string ls_path = Application.StartupPath;

            InitializeComponent();

            // The folder path is wrapped in double quotes inside the connection string, so a path
            // with spaces still parses. Mode=Share Deny None lets other connections open the same
            // file.
            this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_path + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

            // Replaces the absolute design-time LibraryList with the copy beside the executable.
            // The DataWindowObject is assigned again afterwards so it is read from that library.
            this.dw_detail.LibraryList = ls_path + "\\yuritdw.pbl";
            this.dw_detail.DataWindowObject = "dw_ap_bankdetail";

            // dw_print is created here and never added to Controls. It exists only as a print
            // target that shares dw_detail's data in labelPrint_Click, using its own print layout.
            dw_print = new Sybase.DataWindow.DataWindowControl();
            this.dw_print.LibraryList = ls_path + "\\yuritdw.pbl";
            this.dw_print.DataWindowObject = "dw_ap_bankdetail_print";

            this.dw_detail.SetRedrawOn();
            this.dw_print.SetRedrawOn();

            // Stored for later queries. The bank name also feeds the title below, the transfer
            // memo matching in deleteBankDetail and the printed title.
            ii_bankID = ai_bank;
            ii_accountType = ai_accountType;
            is_bankName = as_bankName;

            this.labelTitle.Text = "[" + as_bankName + "] 통장의 입출금 거래 현황";

        }


        /// <summary>
        /// Builds the default range as yyyyMMdd strings from the current date and then loads the
        /// grid. For month 3, day 7 of some year, is_dateFrom becomes yyyy0301 and is_dateTo
        /// becomes yyyy0307.
        /// </summary>
        private void FormAPBankDetail_Load(object sender, EventArgs e)
        {
            this.is_dateFrom = System.DateTime.Now.Year.ToString();

            // Months below 10 get a leading zero so the string is always six characters and the
            // fixed Substring positions used later line up.
            if (DateTime.Now.Month < 10)
            {
                this.is_dateFrom = this.is_dateFrom + "0" + System.DateTime.Now.Month.ToString();
            }
            else
            {
                is_dateFrom += System.DateTime.Now.Month.ToString();
            }

            // Copies the yyyyMM prefix before "01" is appended, so the end date is built from the
            // same year and month and only the day differs.
            this.is_dateTo = this.is_dateFrom;

            this.is_dateFrom += "01";

            // Pads the day the same way, so is_dateTo is exactly eight characters.
            if (DateTime.Now.Day < 10)
            {
                this.is_dateTo = this.is_dateTo + "0" + System.DateTime.Now.Day.ToString();
            }
            else
            {
                is_dateTo += System.DateTime.Now.Day.ToString();
            }

            // Slices the yyyyMMdd strings into yyyy/MM/dd for display. Both strings must be at
            // least eight characters or Substring throws.
            this.textBoxDateFrom.Text = this.is_dateFrom.Substring(0, 4) + "/" + this.is_dateFrom.Substring(4, 2) + "/" + this.is_dateFrom.Substring(6, 2);
            this.textBoxDateTo.Text = this.is_dateTo.Substring(0, 4) + "/" + this.is_dateTo.Substring(4, 2) + "/" + this.is_dateTo.Substring(6, 2);

            // Runs only after both range fields are filled, because readData parses is_dateFrom
            // and puts is_dateTo into the query.
            readData();
        }

        private void pictureBoxClose_Click(object sender, EventArgs e)
        {
            // Close is the only way out offered, because the form has no border and therefore no
            // title-bar close button.
            this.Close();
        }

        //창이동 - 마우스 다령한 좌표값 가져오기
        private void FormAPBankDetail_MouseDown(object sender, MouseEventArgs e)
        {
            // e.X and e.Y are relative to the form's client area. They are kept as the drag offset
            // that dw_detail-independent move code in FormAPBankDetail_MouseMove subtracts.
            ipt_mousePoint = new Point(e.X, e.Y);
        }

        //창이동 - 마우스 실제 움직이기는 기능
        private void FormAPBankDetail_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Screen cursor minus the grab offset gives the new top-left corner. With a press
                // at (40, 10) and the cursor now at screen (500, 300), the form moves to (460,
                // 290).
                int li_x = Control.MousePosition.X - this.ipt_mousePoint.X;
                int li_y = Control.MousePosition.Y - this.ipt_mousePoint.Y;

                this.SetDesktopLocation(li_x, li_y);
            }
        }

        /// <summary>
        /// Opens the calendar modally. Only when getApplyChecked is true is the start date
        /// replaced, from the eight-character string that getSelectedDateShortForm returns.
        /// readData runs either way, so a cancelled pick reloads the same range.
        /// </summary>
        private void textBoxDateFrom_MouseDown(object sender, MouseEventArgs e)
        {
            Lanrerel.FormCalendar flagForm = new Lanrerel.FormCalendar("C");
            flagForm.ShowDialog();

            if (flagForm.getApplyChecked() == true)
            {
                // Calls getSelectedDateShortForm three times to cut it into yyyy/MM/dd for
                // display. The unsliced value is what goes into is_dateFrom below.
                this.textBoxDateFrom.Text = flagForm.getSelectedDateShortForm().Substring(0, 4) + "/" + flagForm.getSelectedDateShortForm().Substring(4, 2) + "/" + flagForm.getSelectedDateShortForm().Substring(6, 2);

                this.is_dateFrom = flagForm.getSelectedDateShortForm();
            }

            // Focus goes back to the grid before reloading.
            this.dw_detail.Focus();

            readData();
        }

        private void textBoxDateTo_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Mirror of the start-date handler for is_dateTo. The new end date bounds the SQL in
        /// readData directly, so rows after it are never loaded.
        /// </summary>
        private void textBoxDateTo_MouseDown(object sender, MouseEventArgs e)
        {
            Lanrerel.FormCalendar flagForm = new Lanrerel.FormCalendar("C");
            flagForm.ShowDialog();

            if (flagForm.getApplyChecked() == true)
            {
                this.textBoxDateTo.Text = flagForm.getSelectedDateShortForm().Substring(0, 4) + "/" + flagForm.getSelectedDateShortForm().Substring(4, 2) + "/" + flagForm.getSelectedDateShortForm().Substring(6, 2);

                this.is_dateTo = flagForm.getSelectedDateShortForm();
            }

            this.dw_detail.Focus();

            this.readData();
        }

        //잔액 가져오기
        private long getRemainedMoney(int ai_bank, string as_toDate)
        {
            string ls_Sql, ls_year;
            long ll_money;

            this.oleDbConnection1.Open();

            // Rebuilds the current month as yyyyMM, padded like Load, so it can be compared with
            // the month passed in.
            ls_year = DateTime.Now.Year.ToString();

            if (System.DateTime.Now.Month < 10)
            {
                ls_year = ls_year + "0" + DateTime.Now.Month.ToString();
            }
            else
            {
                ls_year += System.DateTime.Now.Month.ToString();
            }

            // For the current month the bound becomes today's yyyyMMdd. Any other month gets "32"
            // appended, which sorts after every two-digit day: a past month yyyyMM becomes
            // yyyyMM32 and so still includes yyyyMM31.
            if (as_toDate == ls_year)
            {
                if (DateTime.Now.Day < 10)
                {
                    as_toDate = as_toDate + "0" + DateTime.Now.Day.ToString();
                }
                else
                {
                    as_toDate += DateTime.Now.Day.ToString();
                }
            }
            else
            {
                as_toDate += "32";
            }

            ll_money = 0;

            ls_Sql = " select ";
            ls_Sql += "		bankMoney, bankType ";
            ls_Sql += "	from ";
            ls_Sql += "		bankDetail ";
            ls_Sql += "	where ";
            ls_Sql = ls_Sql + "		bankID = " + ai_bank.ToString();
            // bankDate and bankDateDay are concatenated and compared as text. This orders
            // correctly only because both are fixed-width digit strings, and the '00000000' lower
            // bound takes in every earlier row.
            ls_Sql = ls_Sql + "		and bankDate+bankDateDay between '00000000' and '" + as_toDate + "'";
            ls_Sql += "	order by bankDate+bankDateDay asc";

            oleDbCommand1 = new OleDbCommand(ls_Sql, this.oleDbConnection1);

            OleDbDataReader reader = oleDbCommand1.ExecuteReader();

            while (reader.Read()) // there's any data
            {
                // bankType 1 adds the amount. Every other value subtracts it. GetInt32 expects
                // both columns to be stored as 32-bit integers.
                if (reader.GetInt32(1) == 1) //입금
                {
                    ll_money = ll_money + reader.GetInt32(0);
                }
                else
                {
                    ll_money = ll_money - reader.GetInt32(0);
                }
            }

            reader.Close();

            oleDbCommand1.Dispose();

            // Closed again so that readData's state check finds it closed and reopens it for its
            // own query.
            this.oleDbConnection1.Close();

            return ll_money;
        }

        //화면에 item 불러오기
        private void readData()
        {
            string ls_Sql, ls_date;
            long ll_money = 0;
            int li_year, li_month;

            // Takes year and month from is_dateFrom and steps back one month. Month 1 becomes 0,
            // which the check below turns into month 12 of the previous year.
            li_year = System.Convert.ToInt32(this.is_dateFrom.Substring(0, 4));
            li_month = System.Convert.ToInt32(this.is_dateFrom.Substring(4, 2)) - 1;

            if (li_month == 0)
            {
                li_year--;
                li_month = 12;
            }

            // Rebuilds the previous month as zero-padded yyyyMM. From a start of yyyy0101 this
            // gives the year before followed by "12".
            ls_date = li_year.ToString();

            if (li_month < 10)
            {
                ls_date = ls_date + "0" + li_month.ToString();
            }
            else
            {
                ls_date += li_month.ToString();
            }

            // getRemainedMoney opens and closes oleDbConnection1 on its own, which is why this
            // call comes before the state check and open that follow.
            ll_money = this.getRemainedMoney(this.ii_bankID, ls_date);

            if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            ls_Sql = " select ";
            ls_Sql += "		bankMemo, bankWeek, bankMoney, bankDate, bankDateDay, bankType, bankDetailID, treeid ";
            ls_Sql += "	from ";
            ls_Sql += "		bankDetail ";
            ls_Sql += "	where ";
            ls_Sql = ls_Sql + "		bankID = " + this.ii_bankID.ToString();
            // The lower bound is '00000000', not is_dateFrom. Every earlier row is loaded so that
            // the running balance below starts from the account's first entry.
            ls_Sql = ls_Sql + "		and bankDate+bankDateDay between '00000000' and '" + this.is_dateTo + "'";
            // Rows are sorted by full date and then by bankDetailID, so rows on the same day keep
            // a stable order and the balance column follows it.
            ls_Sql += "	order by bankDate+bankDateDay asc, bankDetailID asc";

            oleDbCommand1 = new OleDbCommand(ls_Sql, this.oleDbConnection1);

            OleDbDataReader reader = oleDbCommand1.ExecuteReader();

            // The flag is set before Reset so the focus handlers skip their work during the
            // rebuild. Redraw is turned off so the grid is not repainted for every inserted row.
            ib_retrieve = true;
            dw_detail.SetRedrawOff();
            dw_detail.Reset();

            while (reader.Read()) // there's any data
            {
                // InsertRow(0) appends after the last row, so grid order matches the query order.
                // The returned number is the new row's 1-based index.
                int rowIndex = this.dw_detail.InsertRow(0);

                // Grid column names differ from the table: bankMemo goes to noteMemo and treeid
                // goes to noteID. bankDate holds the joined eight-character date. accountType
                // comes from the field, not the database.
                this.dw_detail.SetItemString(rowIndex, "noteMemo", reader.GetString(0));
                this.dw_detail.SetItemDouble(rowIndex, "bankWeek", reader.GetInt32(1));
                this.dw_detail.SetItemDouble(rowIndex, "bankMoney", reader.GetInt32(2));
                this.dw_detail.SetItemString(rowIndex, "bankDate", reader.GetString(3) + reader.GetString(4));
                this.dw_detail.SetItemDouble(rowIndex, "bankType", reader.GetInt32(5));
                this.dw_detail.SetItemDouble(rowIndex, "bankDetailID", reader.GetInt32(6));
                this.dw_detail.SetItemDouble(rowIndex, "noteID", reader.GetInt32(7));
                this.dw_detail.SetItemDouble(rowIndex, "accountType", this.ii_accountType);
            }

            // The balance starts at zero because the loaded rows go back to the account's first
            // entry. Deposits of 1000 then a withdrawal of 300 give bankRemained 1000 and then
            // 700.
            ll_money = 0;

            if (this.dw_detail.RowCount > 0)
            {
                // DataWindow rows are numbered from 1, hence the bound RowCount + 1.
                for (int i = 1; i < (this.dw_detail.RowCount + 1); i++)
                {
                    if (this.dw_detail.GetItemDouble(i, "bankType") == 1) //입금
                    {
                        ll_money = ll_money + System.Convert.ToInt64(this.dw_detail.GetItemDouble(i, "bankMoney"));
                    }
                    else
                    {
                        ll_money = ll_money - System.Convert.ToInt64((this.dw_detail.GetItemDouble(i, "bankMoney")));
                    }

                    this.dw_detail.SetItemDouble(i, "bankRemained", ll_money);
                }
            }

            // Drops rows dated before is_dateFrom after their balances are set. DeleteRow shifts
            // later rows up, so i-- rechecks the same index: with rows 1 and 2 both too early, row
            // 1 is removed twice in a row before the loop moves on.
            if (this.dw_detail.RowCount > 0)
            {
                for (int i = 1; i < (this.dw_detail.RowCount + 1); i++)
                {
                    // Both sides are parsed as yyyyMMdd integers, which fit in Int32. A blank or
                    // non-numeric bankDate makes Convert throw.
                    if (System.Convert.ToInt32(this.dw_detail.GetItemString(i, "bankDate")) < System.Convert.ToInt32(this.is_dateFrom))
                    {
                        this.dw_detail.DeleteRow(i);

                        i--;
                    }
                }
            }

            // Cleared only after trimming, so the DeleteRow calls above also bypass the focus
            // handlers. Redraw and Refresh then show the final rows at once.
            ib_retrieve = false;
            dw_detail.SetRedrawOn();
            dw_detail.Refresh();

            // The reader stays open through the grid work and is closed here, together with the
            // command and connection.
            reader.Close();

            oleDbCommand1.Dispose();

            this.oleDbConnection1.Close();
        }

        private void dw_detail_KeyDown(object sender, KeyEventArgs e)
        {
            // Records that the last grid input came from the keyboard. ItemFocusChanged reads this
            // when the bankdate column is entered.
            this.ib_focusChk = true;
        }

        private void dw_detail_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            // Any edited value marks the current row "U", which is the flag saveBankDetail looks
            // for when choosing rows to write.
            this.dw_detail.SetItemString(this.dw_detail.CurrentRow, "row_status", "U");
        }

        /// <summary>
        /// Steers focus while the user works in the grid; it does nothing during readData. Column
        /// names are compared in lower case here.
        /// </summary>
        private void dw_detail_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
        {
            if (ib_retrieve == false)
            {
                // Landing on the balance column sends the cursor to the amount, and landing on
                // bankweek sends it to banktype, so those derived columns are stepped over.
                if (e.ColumnName == "bankremained")
                    dw_detail.SetColumn("bankmoney");

                if (e.ColumnName == "bankweek")
                    dw_detail.SetColumn("banktype");

                if (e.ColumnName == "bankdate")
                {
                    // When the keyboard moved the cursor onto bankdate, focus goes straight on to
                    // the memo without opening the calendar.
                    if (this.ib_focusChk == true)
                    {
                        this.dw_detail.SetColumn("notememo");
                    }
                    else
                    {
                        // When the mouse caused the move, a calendar dialog picks the date. A
                        // confirmed pick writes the eight-character date, marks the row, and
                        // recomputes the weekday column from it.
                        Lanrerel.FormCalendar calendar = new Lanrerel.FormCalendar("C");
                        calendar.ShowDialog();

                        if (calendar.getApplyChecked() == true)
                        {
                            this.dw_detail.SetItemString(this.dw_detail.CurrentRow, "bankDate", calendar.getSelectedDateShortForm());

                            // Rows already marked "I" keep that mark. Any other row becomes "U" so
                            // the new date is saved.
                            if (this.dw_detail.GetItemString(this.dw_detail.CurrentRow, "row_status") != "I")
                            {
                                this.dw_detail.SetItemString(this.dw_detail.CurrentRow, "row_status", "U");
                            }

                            string ls_date = calendar.getSelectedDateShortForm();
                            // Builds a DateTime from the picked yyyyMMdd string only to find its
                            // weekday. An impossible date makes the constructor throw.
                            System.DateTime sDate = new DateTime(System.Convert.ToInt32((ls_date.Substring(0, 4))), System.Convert.ToInt32(ls_date.Substring(4, 2)), System.Convert.ToInt32(ls_date.Substring(6, 2)));

                            // DayOfWeek.ToString yields the English enum name, which getWeek turns
                            // into a number stored in bankweek.
                            string ls_day = sDate.DayOfWeek.ToString();
                            int li_week = getWeek(ls_day);

                            // SetItemDouble here does not pass through ItemChanged, which is why
                            // row_status was set explicitly above.
                            this.dw_detail.SetItemDouble(this.dw_detail.CurrentRow, "bankweek", li_week);
                        }

                        // Focus moves to the memo whether or not a date was chosen, so leaving the
                        // calendar never keeps the cursor on bankdate.
                        this.dw_detail.Focus();
                        this.dw_detail.SetColumn("noteMemo");
                    }
                }
            }
        }

        /// <summary>
        /// Maps an English weekday name to 0 for Sunday through 6 for Saturday, the same numbering
        /// as the DayOfWeek enum values. Any other text, such as a localized name, returns -1.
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

        private void dw_detail_DataWindowKeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard use protects bankdate so typed keys cannot edit the date directly. The
            // MouseDown handler lifts the protection, leaving date entry to the calendar path in
            // ItemFocusChanged.
            this.dw_detail.Modify("bankdate.protect = '1'");
            this.ib_focusChk = true;
        }

        private void dw_detail_MouseDown(object sender, MouseEventArgs e)
        {
            // A mouse click unprotects bankdate and clears the keyboard flag, so clicking the date
            // cell opens the calendar.
            this.dw_detail.Modify("bankdate.protect = '0'");
            this.ib_focusChk = false;
        }

        /// <summary>
        /// Moves the highlight to the row gaining focus. It is skipped while readData rebuilds the
        /// grid.
        /// </summary>
        private void dw_detail_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
            if (ib_retrieve == false)
            {
                // The old row is unhighlighted only when its number is still within RowCount.
                // After a delete it can point past the last row.
                if (e.CurrentRowNumber < (dw_detail.RowCount + 1))
                {
                    dw_detail.SelectRow(e.CurrentRowNumber, false);
                }

                dw_detail.SelectRow(e.NewRowNumber, true);
            }
        }

        private void labelUpdate_Click(object sender, EventArgs e)
        {
            // Click on the save label; all of the work is done in saveBankDetail.
            this.saveBankDetail();
        }

        /// <summary>
        /// Writes every row marked "U" back to bankDetail, and to the linked noteDetail row when
        /// there is one. It reports the outcome and raises saveAndLoad.
        /// </summary>
        private void saveBankDetail()
        {
            // AcceptText pushes any value still in the grid's edit box into the row, which fires
            // ItemChanged and marks the row, so the last typed edit is included in the scan below.
            this.dw_detail.AcceptText();

            // FindRow returns 0 when no row matches. With no "I" or "U" rows and nothing in the
            // delete buffer, the method warns and returns before opening the connection.
            if (this.dw_detail.FindRow("row_status = 'I'", 1, dw_detail.RowCount) < 1 && this.dw_detail.FindRow("row_status = 'U'", 1, this.dw_detail.RowCount) < 1 && this.dw_detail.DeletedCount < 1)
            {
                MessageBox.Show("저장할 내용이 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.oleDbConnection1.Open();
            string ls_Sql = "";
            bool lb_failed = false;

            // Only rows marked "U" are written here. Rows with other marks are passed over.
            for (int i = 1; i < (this.dw_detail.RowCount + 1); i++)
            {
                if (this.dw_detail.GetItemString(i, "row_status") == "U")
                {
                    long ll_noteID = System.Convert.ToInt64(this.dw_detail.GetItemDouble(i, "noteid"));

                    // noteid holds the row's treeid. A positive value means a noteDetail row is
                    // linked, and it is updated with the same date, memo, amount and type before
                    // the bankDetail row.
                    if (ll_noteID > 0)
                    {
                        ls_Sql = " update ";
                        ls_Sql += "		noteDetail ";
                        ls_Sql += " set ";
                        // The eight-character bankDate is split back into columns: a date yyyyMMdd
                        // stores yyyyMM in noteDate and dd in noteDateDay.
                        ls_Sql = ls_Sql + "		noteDate = '" + this.dw_detail.GetItemString(i, "bankDate").Substring(0, 6) + "', ";
                        ls_Sql = ls_Sql + "		noteDateDay = '" + this.dw_detail.GetItemString(i, "bankDate").Substring(6, 2) + "', ";

                        if (this.dw_detail.GetItemString(i, "noteMemo").Trim() != "")
                        {
                            // The memo goes in as a parameter only when it has text. A blank memo
                            // is stored as a single space, and then no parameter is added because
                            // the SQL has no placeholder.
                            ls_Sql += "		noteMemo = @noteMemo, ";
                        }
                        else
                        {
                            ls_Sql += "		noteMemo = ' ', ";
                        }

                        // Amount and type are written as literals from GetItemDouble.ToString(),
                        // so whole numbers appear without a decimal part.
                        ls_Sql = ls_Sql + "		noteValue = " + this.dw_detail.GetItemDouble(i, "bankMoney").ToString() + ", ";
                        ls_Sql = ls_Sql + "		payType = " + this.dw_detail.GetItemDouble(i, "bankType").ToString();
                        ls_Sql += "	where ";
                        ls_Sql = ls_Sql + "		noteID = " + ll_noteID.ToString();

                        oleDbCommand1 = new OleDbCommand(ls_Sql, this.oleDbConnection1);

                        if (this.dw_detail.GetItemString(i, "noteMemo").Trim() != "")
                        {
                            oleDbCommand1.Parameters.AddWithValue("@noteMemo", this.dw_detail.GetItemString(i, "noteMemo"));
                        }

                        oleDbCommand1.ExecuteNonQuery();
                        oleDbCommand1.Dispose();
                    }

                    ls_Sql = " update ";
                    ls_Sql += "		bankDetail ";
                    ls_Sql += "	set ";
                    // Every bankDetail row written here also gets n_share set to 'U'.
                    ls_Sql += "		n_share = 'U', ";
                    ls_Sql += "		bankDate = @bankDate, ";
                    ls_Sql += "		bankDateDay = @bankDateDay, ";
                    ls_Sql += "		bankMemo = @bankMemo, ";
                    ls_Sql += "		bankMoney = @bankMoney, ";
                    ls_Sql += "		bankWeek = @bankWeek, ";
                    ls_Sql += "		bankType = @bankType ";
                    ls_Sql += "	where ";
                    ls_Sql += "		bankdetailID = @bankdetailID ";

                    this.oleDbCommand1 = new OleDbCommand(ls_Sql, this.oleDbConnection1);
                    // OLE DB binds parameters by position, not by name. These Add calls must
                    // therefore follow the order of the placeholders in the SET and WHERE clauses.
                    this.oleDbCommand1.Parameters.Add("@bankDate", this.dw_detail.GetItemString(i, "bankDate").Substring(0, 6));
                    this.oleDbCommand1.Parameters.Add("@bankDateDay", this.dw_detail.GetItemString(i, "bankDate").Substring(6, 2));

                    if (this.dw_detail.GetItemString(i, "noteMemo").Trim() == "")
                    {
                        // Blank memos are stored as a single space here too, which matches the
                        // noteDetail update above.
                        this.oleDbCommand1.Parameters.Add("@bankMemo", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@bankMemo", this.dw_detail.GetItemString(i, "noteMemo"));
                    }

                    this.oleDbCommand1.Parameters.Add("@bankMoney", this.dw_detail.GetItemDouble(i, "bankMoney"));
                    this.oleDbCommand1.Parameters.Add("@bankWeek", this.dw_detail.GetItemDouble(i, "bankWeek"));
                    this.oleDbCommand1.Parameters.Add("@bankType", this.dw_detail.GetItemDouble(i, "bankType"));
                    this.oleDbCommand1.Parameters.Add("@bankdetailID", this.dw_detail.GetItemDouble(i, "bankdetailID"));

                    try
                    {
                        // A failed update is reported and flagged, but the loop carries on with
                        // the remaining rows. The noteDetail update above has no catch, so an
                        // error there leaves the method.
                        oleDbCommand1.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                        lb_failed = true;

                    }

                    oleDbCommand1.Dispose();
                }
            }

            this.oleDbConnection1.Close();

            // Every row is reset to "N" after the loop, unless an update ran into the exception
            // shown in the catch above; then the rows keep their marks for the next save.
            for (int i = 1; !lb_failed && i < (this.dw_detail.RowCount + 1); i++)
            {
                this.dw_detail.SetItemString(i, "row_status", "N");
            }

            // saveAndLoad is raised with null EventArgs even when an update failed, so the owner
            // refreshes in both cases.
            if (saveAndLoad != null)
            {
                saveAndLoad(this, null);
            }

            if (!lb_failed)
            {
                // The success message appears only when every bankDetail update went through.
                MessageBox.Show("통장 내역이 저장되었습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void labelDelete_Click(object sender, EventArgs e)
        {
            // Click on the delete label; all of the work is done in deleteBankDetail.
            this.deleteBankDetail();
        }

        /// <summary>
        /// Deletes the current row from the database right away. If its memo marks it as one side
        /// of an account transfer, the user may also remove the matching row on the other account
        /// and any transfer fee. Each deleted bankDetail id is logged in deletedNoteID, and
        /// saveAndLoad is raised.
        /// </summary>
        private void deleteBankDetail()
        {
            // CurrentRow is below 1 when the grid has no current row, so there is nothing to
            // delete.
            if (this.dw_detail.CurrentRow < 1)
            {
                MessageBox.Show("삭제할 내역을 선택해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            string ls_Sql = "";

            // The connection may already be open, so it is opened only when closed.
            if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            // Finds the smallest bankDetailID among this account's deposits with treeid 0 and
            // cardid -1. The code treats that row as the opening balance and refuses to delete it.
            ls_Sql = " select ";
            ls_Sql += "		min (bankDetailID) ";
            ls_Sql += "	from ";
            ls_Sql += "		bankDetail ";
            ls_Sql += "	where ";
            ls_Sql = ls_Sql + "		bankid = " + ii_bankID.ToString();
            ls_Sql += "		and treeid = 0 ";
            ls_Sql += "		and cardid = -1 ";
            ls_Sql += "		and banktype = 1 ";

            oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);

            // With no matching rows, MIN returns a null value whose text is empty, so it cannot
            // equal any row id below.
            string ls_min = oleDbCommand1.ExecuteScalar().ToString();

            oleDbCommand1.Dispose();

            // Both ids are compared as text. The double 15 formats as "15", the same as the
            // database's integer, so equal ids match.
            if (ls_min == this.dw_detail.GetItemDouble(this.dw_detail.CurrentRow, "bankdetailid").ToString())
            {
                MessageBox.Show("삭제하시려는 내역이 통장 생성시의 최초 잔액입니다.\r\n\r\n통장 최초 잔액 삭제는 권장하지 않습니다.\r\n\r\n최초 잔액을 꼭 삭제하고 싶으시다면 금액을 0 으로 정정후 저장하시면 됩니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The connection is closed before the early return, since this path skips the
                // closes further down.
                oleDbConnection1.Close();
                return;
            }

            string ls_preText = "", ls_tempText = "", ls_noteID = "";
            int li_tempMoney = 0;

            // The stored amount is read from the database rather than from the grid, so partner
            // matching uses the saved value even if the row has unsaved edits. If the read fails,
            // the amount stays 0.
            ls_Sql = " select ";
            ls_Sql += "		bankMoney ";
            ls_Sql += "	from ";
            ls_Sql += "		bankDetail ";
            ls_Sql += "	where ";
            ls_Sql += "		bankDetailID = " + this.dw_detail.GetItemDouble(this.dw_detail.CurrentRow, "bankdetailid").ToString();

            oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);

            try
            {
                li_tempMoney = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
            }
            catch (Exception e)
            {
                string as_str = e.Message;
                li_tempMoney = 0;
            }

            oleDbCommand1.Dispose();

            long ll_tree;

            // A memo ending "> 계좌에서 입금" marks a deposit received by transfer. The partner row
            // should carry "<this bank name> 계좌로 이체" with the same amount and date, and the
            // queries below search for exactly that.
            if (this.dw_detail.GetItemString(this.dw_detail.CurrentRow, "noteMemo").EndsWith("> 계좌에서 입금"))
            {
                ls_preText = "<" + is_bankName + "> 계좌로 이체";

                ls_Sql = " select ";
                ls_Sql += "		bankid ";
                ls_Sql += "	from ";
                ls_Sql += "		bankDetail ";
                ls_Sql += "	where ";
                ls_Sql += "		bankMemo = @bankMemo ";
                ls_Sql = ls_Sql + "		and bankMoney = " + li_tempMoney.ToString();
                ls_Sql = ls_Sql + "		and bankDate = '" + this.dw_detail.GetItemString(this.dw_detail.CurrentRow, "bankdate").Substring(0, 6) + "' ";
                ls_Sql = ls_Sql + "		and bankDateDay = '" + this.dw_detail.GetItemString(this.dw_detail.CurrentRow, "bankDate").Substring(6, 2) + "' ";

                oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@bankMemo", ls_preText);

                try
                {
                    // ExecuteScalar returns the first matching row's bankid. When nothing matches
                    // it returns null, ToString throws, and the catch leaves ls_tempText empty,
                    // which means no partner was found.
                    ls_tempText = oleDbCommand1.ExecuteScalar().ToString();
                }
                catch (Exception e)
                {
                    string as_str = e.Message;
                    ls_tempText = "";
                }

                oleDbCommand1.Dispose();

                // Replaces the partner's bankid with that account's name from bankTable, for the
                // confirmation message.
                if (ls_tempText != "")
                {

                    ls_Sql = " select ";
                    ls_Sql += "		bankName ";
                    ls_Sql += "	from ";
                    ls_Sql += "		bankTable ";
                    ls_Sql += "	where ";
                    ls_Sql = ls_Sql + "		bankID = " + ls_tempText;

                    oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);

                    ls_tempText = oleDbCommand1.ExecuteScalar().ToString();

                    oleDbCommand1.Dispose();
                }

                //노트아이디 적기
                ls_Sql = " select ";
                // Fetches the partner row's own bankDetailID so it can be deleted and logged. If
                // the lookup fails, the id falls back to "0".
                ls_Sql += "		bankDetailID ";
                ls_Sql += "	from ";
                ls_Sql += "		bankDetail ";
                ls_Sql += "	where ";
                ls_Sql += "		bankMemo = @bankMemo ";
                ls_Sql = ls_Sql + "		and bankMoney = " + li_tempMoney.ToString();
                ls_Sql = ls_Sql + "		and bankDate = '" + this.dw_detail.GetItemString(this.dw_detail.CurrentRow, "bankdate").Substring(0, 6) + "' ";
                ls_Sql = ls_Sql + "		and bankDateDay = '" + this.dw_detail.GetItemString(this.dw_detail.CurrentRow, "bankDate").Substring(6, 2) + "' ";

                oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@bankMemo", ls_preText);

                try
                {
                    ls_noteID = oleDbCommand1.ExecuteScalar().ToString();
                }
                catch (Exception e)
                {
                    string as_str = e.Message;
                    ls_noteID = "0";
                }

                oleDbCommand1.Dispose();

                // The linked deletion is offered only when a partner account was found. On No, a
                // notice is shown and control falls through to the single-row deletion at the end
                // of the method.
                if (ls_tempText != "")
                {
                    if (MessageBox.Show("계좌 이체로 발생한 적금 입금을 삭제시 이체한 예금 통장의 출금 내역도 함께 삭제됩니다.\r\n\r\n삭제할 예금 통장의 출금 내역이 \r\n\r\n[" + ls_tempText + "] 의 [" + ls_preText + "] (금액 : " + li_tempMoney.ToString() + " 원) 맞습니까 ?" + "\r\n\r\n'예' 를 클릭하시면 적금 입금 자료와 함께 예금 통장의 출금 자료가 즉시 삭제됩니다.", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        MessageBox.Show("예금 통장의 출금 내역은 삭제하지 않습니다.\r\n\r\n저장 버튼을 클릭하시면 적금 통장의 입금 내역만 삭제됩니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // Deletes the partner row first and logs its id in deletedNoteID with chk
                        // 'bankDetail'. A failed delete is swallowed, but the insert into
                        // deletedNoteID still runs.
                        ls_Sql = " delete ";
                        ls_Sql += "		from bankDetail ";
                        ls_Sql += " where ";
                        ls_Sql = ls_Sql + "		bankDetailID = " + ls_noteID;

                        oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);

                        try
                        {
                            oleDbCommand1.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            string as_str = e.Message;
                        }

                        oleDbCommand1.Dispose();

                        ls_Sql = " insert into deletedNoteID ";
                        ls_Sql += "		(noteID, chk) ";
                        ls_Sql += "	values ";
                        ls_Sql = ls_Sql + "		(" + ls_noteID + ", 'bankDetail') ";

                        oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);
                        oleDbCommand1.ExecuteNonQuery();
                        oleDbCommand1.Dispose();

                        // Then removes the current row and logs its id the same way.
                        ls_Sql = " delete ";
                        ls_Sql += "		from bankDetail ";
                        ls_Sql += " where ";
                        ls_Sql = ls_Sql + "		bankDetailID = " + this.dw_detail.GetItemDouble(this.dw_detail.CurrentRow, "bankdetailid").ToString();

                        oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);

                        try
                        {
                            oleDbCommand1.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            string as_str = e.Message;
                        }

                        oleDbCommand1.Dispose();

                        ls_Sql = " insert into deletedNoteID ";
                        ls_Sql += "		(noteID, chk) ";
                        ls_Sql += "	values ";
                        ls_Sql = ls_Sql + "		(" + this.dw_detail.GetItemDouble(this.dw_detail.CurrentRow, "bankdetailid").ToString() + ", 'bankDetail') ";

                        oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);
                        oleDbCommand1.ExecuteNonQuery();
                        oleDbCommand1.Dispose();

                        ll_tree = 0;

                        // The fee memo names the partner account, which sent the money in this
                        // branch. It is looked up in noteDetail by memo and the current row's
                        // date.
                        ls_preText = "<" + ls_tempText + "> 계좌이체수수료";

                        ls_Sql = " select ";
                        ls_Sql += "		noteid ";
                        ls_Sql += "	from ";
                        ls_Sql += "		noteDetail ";
                        ls_Sql += "	where ";
                        ls_Sql += "		noteMemo = @noteMemo ";
                        ls_Sql = ls_Sql + "		and noteDate = '" + this.dw_detail.GetItemString(this.dw_detail.CurrentRow, "bankdate").Substring(0, 6) + "' ";
                        ls_Sql = ls_Sql + "		and noteDateDay = '" + this.dw_detail.GetItemString(this.dw_detail.CurrentRow, "bankDate").Substring(6, 2) + "' ";

                        oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);
                        oleDbCommand1.Parameters.AddWithValue("@noteMemo", ls_preText);

                        try
                        {
                            // A missing fee row makes ExecuteScalar return null. The catch then
                            // sets ll_tree to 0 and the fee step is skipped.
                            ll_tree = System.Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
                        }
                        catch (Exception e)
                        {
                            string as_str = e.Message;
                            ll_tree = 0;
                        }

                        oleDbCommand1.Dispose();

                        if (ll_tree > 0)
                        {
                            // Finds the bankDetail rows linked to the fee entry through treeid.
                            // The loop keeps the last row's id, bank and amount; the memo is read
                            // but not kept.
                            ls_Sql = " select ";
                            ls_Sql += "		bankDetailID, bankMemo, bankID, bankMoney ";
                            ls_Sql += "	from ";
                            ls_Sql += "		bankDetail ";
                            ls_Sql += "	where ";
                            ls_Sql = ls_Sql + "		treeid = " + ll_tree.ToString();

                            oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);

                            OleDbDataReader reader = oleDbCommand1.ExecuteReader(); // read a datasource

                            ls_noteID = "";
                            ls_tempText = "";

                            int li_tempBnk = 0;
                            while (reader.Read()) // there's any data
                            {
                                ls_noteID = reader.GetInt32(0).ToString();
                                reader.GetString(1);
                                li_tempBnk = reader.GetInt32(2);
                                ls_tempText = reader.GetInt32(3).ToString();
                            }

                            oleDbCommand1.Dispose();

                            reader.Close();

                            // li_tempBnk stays 0 when no linked row was read, so the fee prompt is
                            // shown only when a fee row exists. ls_tempText now holds the fee
                            // amount shown in it.
                            if (li_tempBnk > 0)
                            {
                                if (MessageBox.Show("계좌이체시에 발생했던 수수료가 " + ls_tempText + " 원 [" + ls_preText + "] 맞습니까 ?" + "\r\n\r\n'예' 를 클릭하시면 수수료가 즉시 삭제됩니다.", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    // On Yes, deletes the fee's bankDetail row, logs its id, and
                                    // deletes the noteDetail entry it hangs from.
                                    ls_Sql = " delete ";
                                    ls_Sql += "		from bankDetail ";
                                    ls_Sql += " where ";
                                    ls_Sql = ls_Sql + "		bankDetailID = " + ls_noteID;

                                    oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);

                                    try
                                    {
                                        oleDbCommand1.ExecuteNonQuery();
                                    }
                                    catch (Exception e)
                                    {
                                        string as_str = e.Message;
                                    }

                                    oleDbCommand1.Dispose();

                                    ls_Sql = " insert into deletedNoteID ";
                                    ls_Sql += "		(noteID, chk) ";
                                    ls_Sql += "	values ";
                                    ls_Sql = ls_Sql + "		(" + ls_noteID + ", 'bankDetail') ";

                                    oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);
                                    oleDbCommand1.ExecuteNonQuery();
                                    oleDbCommand1.Dispose();

                                    ls_Sql = " delete ";
                                    ls_Sql += "		from noteDetail ";
                                    ls_Sql += " where ";
                                    ls_Sql = ls_Sql + "		noteID = " + ll_tree.ToString();

                                    oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);

                                    try
                                    {
                                        oleDbCommand1.ExecuteNonQuery();
                                    }
                                    catch (Exception e)
                                    {
                                        string as_str = e.Message;
                                    }

                                    oleDbCommand1.Dispose();
                                }
                            }
                        }

                        // The grid row is removed only after all the database work. The first row
                        // is then selected, the owner is notified, and the method returns,
                        // skipping the generic deletion below.
                        oleDbConnection1.Close();

                        this.dw_detail.DeleteRow(this.dw_detail.CurrentRow);

                        if (dw_detail.RowCount > 0)
                        {
                            dw_detail.SetRow(1);
                            dw_detail.SelectRow(1, true);
                        }

                        if (saveAndLoad != null)
                        {
                            saveAndLoad(this, null);
                        }

                        return;
                    }
                }
            }
            else if (this.dw_detail.GetItemString(this.dw_detail.CurrentRow, "noteMemo").EndsWith("> 계좌로 이체"))
            {
                ls_preText = "<" + is_bankName + "> 계좌에서 입금";

                ls_Sql = " select ";
                ls_Sql += "		bankID ";
                ls_Sql += "	from ";
                ls_Sql += "		bankDetail ";
                ls_Sql += "	where ";
                ls_Sql += "		bankMemo = @bankMemo ";
                ls_Sql = ls_Sql + "		and bankMoney = " + li_tempMoney.ToString();
                ls_Sql = ls_Sql + "		and bankDate = '" + this.dw_detail.GetItemString(this.dw_detail.CurrentRow, "bankdate").Substring(0, 6) + "' ";
                ls_Sql = ls_Sql + "		and bankDateDay = '" + this.dw_detail.GetItemString(this.dw_detail.CurrentRow, "bankDate").Substring(6, 2) + "' ";

                oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@bankMemo", ls_preText);

                try
                {
                    // Same lookup as in the deposit branch: a null result throws inside the try,
                    // and an empty ls_tempText means no partner was found.
                    ls_tempText = oleDbCommand1.ExecuteScalar().ToString();
                }
                catch (Exception e)
                {
                    string as_str = e.Message;
                    ls_tempText = "";
                }

                oleDbCommand1.Dispose();

                if (ls_tempText != "")
                {

                    ls_Sql = " select ";
                    ls_Sql += "		bankName ";
                    ls_Sql += "	from ";
                    ls_Sql += "		bankTable ";
                    ls_Sql += "	where ";
                    ls_Sql = ls_Sql + "		bankID = " + ls_tempText;

                    oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);

                    ls_tempText = oleDbCommand1.ExecuteScalar().ToString();

                    oleDbCommand1.Dispose();
                }

                //노트아이디 적기
                ls_Sql = " select ";
                ls_Sql += "		bankDetailID ";
                ls_Sql += "	from ";
                ls_Sql += "		bankDetail ";
                ls_Sql += "	where ";
                ls_Sql += "		bankMemo = @bankMemo ";
                ls_Sql = ls_Sql + "		and bankMoney = " + li_tempMoney.ToString();
                ls_Sql = ls_Sql + "		and bankDate = '" + this.dw_detail.GetItemString(this.dw_detail.CurrentRow, "bankdate").Substring(0, 6) + "' ";
                ls_Sql = ls_Sql + "		and bankDateDay = '" + this.dw_detail.GetItemString(this.dw_detail.CurrentRow, "bankDate").Substring(6, 2) + "' ";

                oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@bankMemo", ls_preText);

                try
                {
                    // Fetches the partner row's bankDetailID, with "0" if the lookup fails,
                    // exactly as in the deposit branch.
                    ls_noteID = oleDbCommand1.ExecuteScalar().ToString();
                }
                catch (Exception e)
                {
                    string as_str = e.Message;
                    ls_noteID = "0";
                }

                oleDbCommand1.Dispose();

                // On No, a notice is shown and control falls through to the single-row deletion
                // below. On Yes, both rows are deleted and logged as in the deposit branch.
                if (ls_tempText != "")
                {
                    if (MessageBox.Show("계좌 이체로 발생한 예금 출금을 삭제시 이체한 적금 통장의 입금 내역도 함께 삭제됩니다.\r\n\r\n삭제할 적금 통장의 입금 내역이\r\n\r\n [" + ls_tempText + "] 의 [" + ls_preText + "] (금액 : " + li_tempMoney.ToString() + " 원) 맞습니까 ?" + "\r\n\r\n'예' 를 클릭하시면 예금 출금 자료와 함께 적금 통장의 입금 자료가 즉시 삭제됩니다.", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        MessageBox.Show("적금 통장의 입금 내역은 삭제하지 않습니다.\r\n\r\n저장 버튼을 클릭하시면 예금 통장의 출금 내역만 삭제됩니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        ls_Sql = " delete ";
                        ls_Sql += "		from bankDetail ";
                        ls_Sql += " where ";
                        ls_Sql = ls_Sql + "		bankDetailID = " + ls_noteID;

                        oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);

                        try
                        {
                            oleDbCommand1.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            string as_str = e.Message;
                        }

                        oleDbCommand1.Dispose();

                        ls_Sql = " insert into deletedNoteID ";
                        ls_Sql += "		(noteID, chk) ";
                        ls_Sql += "	values ";
                        ls_Sql = ls_Sql + "		(" + ls_noteID + ", 'bankDetail') ";

                        oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);
                        oleDbCommand1.ExecuteNonQuery();
                        oleDbCommand1.Dispose();

                        ls_Sql = " delete ";
                        ls_Sql += "		from bankDetail ";
                        ls_Sql += " where ";
                        ls_Sql = ls_Sql + "		bankDetailID = " + this.dw_detail.GetItemDouble(this.dw_detail.CurrentRow, "bankdetailid").ToString();

                        oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);

                        try
                        {
                            oleDbCommand1.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            string as_str = e.Message;
                        }

                        oleDbCommand1.Dispose();

                        ls_Sql = " insert into deletedNoteID ";
                        ls_Sql += "		(noteID, chk) ";
                        ls_Sql += "	values ";
                        ls_Sql = ls_Sql + "		(" + this.dw_detail.GetItemDouble(this.dw_detail.CurrentRow, "bankdetailid").ToString() + ", 'bankDetail') ";

                        oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);
                        oleDbCommand1.ExecuteNonQuery();
                        oleDbCommand1.Dispose();

                        ll_tree = 0;

                        // Here the current account sent the money, so the fee memo is built from
                        // this account's own name rather than the partner's.
                        ls_tempText = is_bankName;
                        ls_preText = "<" + ls_tempText + "> 계좌이체수수료";

                        ls_Sql = " select ";
                        ls_Sql += "		noteid ";
                        ls_Sql += "	from ";
                        ls_Sql += "		noteDetail ";
                        ls_Sql += "	where ";
                        ls_Sql += "		noteMemo = @noteMemo ";
                        ls_Sql = ls_Sql + "		and noteDate = '" + this.dw_detail.GetItemString(this.dw_detail.CurrentRow, "bankdate").Substring(0, 6) + "' ";
                        ls_Sql = ls_Sql + "		and noteDateDay = '" + this.dw_detail.GetItemString(this.dw_detail.CurrentRow, "bankDate").Substring(6, 2) + "' ";

                        oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);
                        oleDbCommand1.Parameters.AddWithValue("@noteMemo", ls_preText);

                        try
                        {
                            // The fee's noteDetail id becomes the treeid to search. A missing
                            // entry leaves it at 0 and the fee step is skipped.
                            ll_tree = System.Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
                        }
                        catch (Exception e)
                        {
                            string as_str = e.Message;
                            ll_tree = 0;
                        }

                        oleDbCommand1.Dispose();

                        if (ll_tree > 0)
                        {
                            ls_Sql = " select ";
                            ls_Sql += "		bankDetailID, bankMemo, bankID, bankMoney ";
                            ls_Sql += "	from ";
                            ls_Sql += "		bankDetail ";
                            ls_Sql += "	where ";
                            ls_Sql = ls_Sql + "		treeid = " + ll_tree.ToString();

                            oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);

                            OleDbDataReader reader = oleDbCommand1.ExecuteReader(); // read a datasource

                            ls_noteID = "";
                            ls_tempText = "";

                            int li_tempBnk = 0;
                            while (reader.Read()) // there's any data
                            {
                                ls_noteID = reader.GetInt32(0).ToString();
                                reader.GetString(1);
                                li_tempBnk = reader.GetInt32(2);
                                ls_tempText = reader.GetInt32(3).ToString();
                            }

                            oleDbCommand1.Dispose();

                            reader.Close();

                            // Same fee confirmation and three-step removal as the deposit branch:
                            // bankDetail row, then the deletedNoteID log, then the noteDetail
                            // entry.
                            if (li_tempBnk > 0)
                            {
                                if (MessageBox.Show("계좌이체시에 발생했던 수수료가 " + ls_tempText + " 원 [" + ls_preText + "] 맞습니까 ?" + "\r\n\r\n'예' 를 클릭하시면 수수료가 즉시 삭제됩니다.", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    ls_Sql = " delete ";
                                    ls_Sql += "		from bankDetail ";
                                    ls_Sql += " where ";
                                    ls_Sql = ls_Sql + "		bankDetailID = " + ls_noteID;

                                    oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);

                                    try
                                    {
                                        oleDbCommand1.ExecuteNonQuery();
                                    }
                                    catch (Exception e)
                                    {
                                        string as_str = e.Message;
                                    }

                                    oleDbCommand1.Dispose();

                                    ls_Sql = " insert into deletedNoteID ";
                                    ls_Sql += "		(noteID, chk) ";
                                    ls_Sql += "	values ";
                                    ls_Sql = ls_Sql + "		(" + ls_noteID + ", 'bankDetail') ";

                                    oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);
                                    oleDbCommand1.ExecuteNonQuery();
                                    oleDbCommand1.Dispose();

                                    ls_Sql = " delete ";
                                    ls_Sql += "		from noteDetail ";
                                    ls_Sql += " where ";
                                    ls_Sql = ls_Sql + "		noteID = " + ll_tree.ToString();

                                    oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);

                                    try
                                    {
                                        oleDbCommand1.ExecuteNonQuery();
                                    }
                                    catch (Exception e)
                                    {
                                        string as_str = e.Message;
                                    }

                                    oleDbCommand1.Dispose();
                                }
                            }
                        }

                        // Closes the connection, removes the grid row, reselects row 1 and
                        // notifies the owner before returning. The generic path below is not
                        // reached.
                        oleDbConnection1.Close();

                        this.dw_detail.DeleteRow(this.dw_detail.CurrentRow);

                        if (dw_detail.RowCount > 0)
                        {
                            dw_detail.SetRow(1);
                            dw_detail.SelectRow(1, true);
                        }

                        if (saveAndLoad != null)
                        {
                            saveAndLoad(this, null);
                        }

                        return;
                    }
                }
            }

            // Generic path, also taken after a declined transfer prompt. The row's noteID holds
            // its treeid, and a positive value means its linked noteDetail entry is deleted first.
            ll_tree = System.Convert.ToInt64(this.dw_detail.GetItemDouble(this.dw_detail.CurrentRow, "noteID"));

            if (ll_tree > 0)
            {
                ls_Sql = " delete ";
                ls_Sql += "		from noteDetail ";
                ls_Sql += "	where ";
                ls_Sql = ls_Sql + "		noteID = " + ll_tree.ToString();

                oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);
                oleDbCommand1.ExecuteNonQuery();
                oleDbCommand1.Dispose();
            }

            // The bankDetail row is deleted by id, and the id is then logged in deletedNoteID with
            // chk 'bankDetail'.
            ls_Sql = " delete ";
            ls_Sql += "		from bankDetail ";
            ls_Sql += "	where ";
            ls_Sql = ls_Sql + "		bankdetailID = " + this.dw_detail.GetItemDouble(this.dw_detail.CurrentRow, "bankdetailid").ToString();

            oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);
            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();

            ls_Sql = " insert into deletedNoteID ";
            ls_Sql += "		(noteID, chk) ";
            ls_Sql += "	values ";
            ls_Sql = ls_Sql + "		(" + this.dw_detail.GetItemDouble(this.dw_detail.CurrentRow, "bankdetailid").ToString() + ", 'bankDetail') ";

            oleDbCommand1 = new OleDbCommand(ls_Sql, oleDbConnection1);
            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();

            oleDbConnection1.Close();

            // The grid row is removed only after the database changes. Unlike the transfer
            // branches, this path does not reselect a row.
            this.dw_detail.DeleteRow(this.dw_detail.CurrentRow);

            if (saveAndLoad != null)
            {
                // Lets the owner reload after the deletion; it is skipped when no handler is
                // attached.
                saveAndLoad(this, null);
            }

        }


        private void labelTitle_MouseDown(object sender, MouseEventArgs e)
        {
            // The title label covers the top of the form and takes the mouse events there, so it
            // records the grab offset the same way the form does.
            ipt_mousePoint = new Point(e.X, e.Y);
        }

        private void labelTitle_MouseMove(object sender, MouseEventArgs e)
        {
            // Same move as FormAPBankDetail_MouseMove. The offset from labelTitle_MouseDown is
            // relative to the label, which sits at (10, 10) inside the form.
            if (e.Button == MouseButtons.Left)
            {
                int li_x = Control.MousePosition.X - this.ipt_mousePoint.X;
                int li_y = Control.MousePosition.Y - this.ipt_mousePoint.Y;

                this.SetDesktopLocation(li_x, li_y);
            }
        }

        private void labelPrint_Click(object sender, EventArgs e)
        {
            // ShareData makes dw_print show dw_detail's current rows, including edits and the date
            // filtering. The print layout then sets its t_title text to the bank name and opens
            // the print dialog.
            this.dw_detail.ShareData(this.dw_print);
            this.dw_print.Modify("t_title.text = '" + "▶" + this.is_bankName + "'");
            this.dw_print.PrintDialog();
        }
    }
}
