/*
 * A user control that lists upcoming credit-card payments and the card charges behind each one,
 * reading them from a Jet (Access) database through OLE DB into two DataWindow controls. readDw is
 * the public entry point: readCardList fills the upper list from noteDetail joined to cardTable
 * and bankTable, then readCardDetail fills the lower grid for the list's current row. Row-focus
 * events on the list reload the detail, and the shared ib_retrieve flag mutes those events while
 * the list is being rebuilt. The two header labels open payment-management and bank-account forms,
 * then ask the hosting uc_main to refresh its status.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace mideNix
{
    /// <summary>
    /// Several members cast Parent to uc_main, so the control must sit directly inside a uc_main;
    /// any other parent throws InvalidCastException on those paths.
    /// </summary>
    public class uc_cardPay : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBoxBg;
        private System.Windows.Forms.Label labelPayManager;
        private System.Windows.Forms.Label labelCardTitle;
        private System.Windows.Forms.Label labelBankDetail;
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
        /// <summary>
        /// True while readCardList is rebuilding dw_cardList, so the row-focus handlers return at
        /// once instead of moving selection or reloading detail against half-filled rows.
        /// </summary>
        private bool    ib_retrieve;
        private int    ii_bankCount;

        private System.Data.OleDb.OleDbConnection oleDbConnection2;
        private System.Data.OleDb.OleDbCommand oleDbCommand2;
        Sybase.DataWindow.DataWindowControl dw_cardDetail;
        Sybase.DataWindow.DataWindowControl dw_cardList;

        private System.ComponentModel.Container components = null;

        public uc_cardPay()
        {
            InitializeComponent();

            // Confirm connection to MS-Access DBMS
            string    ls_projectName;
            ls_projectName    = System.Windows.Forms.Application.StartupPath;
            // Both connections point at .mdb files in the executable's folder, so the database
            // files must be deployed beside the program.
            oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_projectName + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
            oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_projectName + "\\soldaNixdInformation.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD; Jet OLEDB:Global Bulk Transactions=1";

            // Replaces the absolute library paths set in InitializeComponent with the .pbl next to
            // the executable, so the DataWindow objects resolve wherever the program is installed.
            dw_cardList.LibraryList = ls_projectName + "\\yuritdw.pbl";
            dw_cardDetail.LibraryList = ls_projectName + "\\yuritdw.pbl";

            dw_cardList.DataWindowObject = "dw_cardpay_cardlist";
            dw_cardDetail.DataWindowObject = "dw_cardpay_carddetail";
            
            dw_cardList.SetRedrawOn();
            dw_cardDetail.SetRedrawOn();



        }

        /// <summary>
        /// Releases used resource.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose call passes true; when disposing is false, no managed
            // components are touched here.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_cardPay));
            this.dw_cardDetail = new Sybase.DataWindow.DataWindowControl();
            this.dw_cardList = new Sybase.DataWindow.DataWindowControl();
            this.labelCardTitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxBg = new System.Windows.Forms.PictureBox();
            this.labelPayManager = new System.Windows.Forms.Label();
            this.labelBankDetail = new System.Windows.Forms.Label();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
            this.SuspendLayout();
            // 
            // dw_cardDetail
            // 
            this.dw_cardDetail.DataWindowObject = "dw_cardpay_carddetail";
            this.dw_cardDetail.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_cardDetail.Location = new System.Drawing.Point(14, 342);
            this.dw_cardDetail.Name = "dw_cardDetail";
            this.dw_cardDetail.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_cardDetail.Size = new System.Drawing.Size(795, 188);
            this.dw_cardDetail.TabIndex = 77;
            this.dw_cardDetail.Text = "dataWindowControl2";
            this.dw_cardDetail.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_listCard_RowFocusChanging);
            // 
            // dw_cardList
            // 
            this.dw_cardList.DataWindowObject = "dw_cardpay_cardlist";
            this.dw_cardList.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_cardList.Location = new System.Drawing.Point(14, 42);
            this.dw_cardList.Name = "dw_cardList";
            this.dw_cardList.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_cardList.Size = new System.Drawing.Size(795, 268);
            this.dw_cardList.TabIndex = 76;
            this.dw_cardList.Text = "dataWindowControl1";
            this.dw_cardList.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_listBank_ItemFocusChanged);
            this.dw_cardList.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_cardList_RowFocusChanged);
            this.dw_cardList.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_listBank_RowFocusChanging);
            this.dw_cardList.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_listBank_ItemChanged);
            // 
            // labelCardTitle
            // 
            this.labelCardTitle.BackColor = System.Drawing.Color.White;
            this.labelCardTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelCardTitle.Location = new System.Drawing.Point(27, 320);
            this.labelCardTitle.Name = "labelCardTitle";
            this.labelCardTitle.Size = new System.Drawing.Size(266, 14);
            this.labelCardTitle.TabIndex = 72;
            this.labelCardTitle.Text = "▶ 선택 결제금의 신용 카드 승인 내역";
            this.labelCardTitle.Click += new System.EventHandler(this.label4_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new System.Drawing.Point(26, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(476, 14);
            this.label1.TabIndex = 71;
            this.label1.Text = "▶ 신용 카드 결제 예정금 (메인현황판의 오늘 일자 기준)";
            // 
            // pictureBoxBg
            // 
            this.pictureBoxBg.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.Image")));
            this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxBg.Name = "pictureBoxBg";
            this.pictureBoxBg.Size = new System.Drawing.Size(820, 550);
            this.pictureBoxBg.TabIndex = 81;
            this.pictureBoxBg.TabStop = false;
            // 
            // labelPayManager
            // 
            this.labelPayManager.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPayManager.Image = ((System.Drawing.Image)(resources.GetObject("labelPayManager.Image")));
            this.labelPayManager.Location = new System.Drawing.Point(642, 15);
            this.labelPayManager.Name = "labelPayManager";
            this.labelPayManager.Size = new System.Drawing.Size(76, 20);
            this.labelPayManager.TabIndex = 92;
            this.labelPayManager.Text = "결제 관리";
            this.labelPayManager.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelPayManager.Click += new System.EventHandler(this.labelPayManager_Click);
            // 
            // labelBankDetail
            // 
            this.labelBankDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelBankDetail.Image = ((System.Drawing.Image)(resources.GetObject("labelBankDetail.Image")));
            this.labelBankDetail.Location = new System.Drawing.Point(721, 15);
            this.labelBankDetail.Name = "labelBankDetail";
            this.labelBankDetail.Size = new System.Drawing.Size(76, 20);
            this.labelBankDetail.TabIndex = 95;
            this.labelBankDetail.Text = "통장 관리";
            this.labelBankDetail.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelBankDetail.Click += new System.EventHandler(this.labelBankDetail_Click);
            // 
            // uc_cardPay
            // 
            this.Controls.Add(this.labelBankDetail);
            this.Controls.Add(this.labelPayManager);
            this.Controls.Add(this.dw_cardDetail);
            this.Controls.Add(this.dw_cardList);
            this.Controls.Add(this.labelCardTitle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxBg);
            this.Name = "uc_cardPay";
            this.Size = new System.Drawing.Size(820, 550);
            this.Load += new System.EventHandler(this.uc_allProperty_Load);
            this.ResumeLayout(false);

        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Computes a running balance for bank ai_bank up to a cutoff built from as_toDate, which
        /// is expected in yyyyMM form. It opens oleDbConnection1 unconditionally, so the connection
        /// must be closed when this is called.
        /// </summary>
        private long getRemainedMoney(int ai_bank, string as_toDate)
        {
            string    ls_sql, ls_nowDate;
            long      ll_remained = 0;

            // Confirm connection.
            oleDbConnection1.Open();

            // Confirm effective period of closing account
            ls_nowDate    = DateTime.Now.Year.ToString();
            // Zero-pads the month so the key compares as a six-character yyyyMM string; month 3
            // gives yyyy03, not yyyy3.
            if (DateTime.Now.Month < 10)
                ls_nowDate    = ls_nowDate + "0" + DateTime.Now.Month.ToString();
            else
                ls_nowDate    += DateTime.Now.Month.ToString();

            // For the current month the cutoff is today's day, so on day 5 it becomes yyyyMM05.
            // For any other month the suffix 32 sorts after every real day string, so the whole
            // month is included.
            if (as_toDate == ls_nowDate)
            {
                if (DateTime.Now.Day < 10)
                    as_toDate    = as_toDate + "0" + DateTime.Now.Day.ToString();
                else
                    as_toDate    += DateTime.Now.Day.ToString();
            }
            else
                as_toDate    += "32";

            // Read bank detail for current closing period
            ll_remained = 0;
            ls_sql    = " select ";
            ls_sql    += "		bankMoney, bankType ";
            ls_sql    += "	from ";
            ls_sql    += "		bankDetail ";
            ls_sql    += "	where ";
            ls_sql    = ls_sql + "		bankID = " + ai_bank.ToString();
            // The dates are stored as strings, so BETWEEN compares text; the string '00000000' is
            // the lower bound and the padded cutoff from above is the upper bound.
            ls_sql    = ls_sql + "		and bankDate+bankDateDay between '00000000' and ?";
            ls_sql    += "	order by bankDate+bankDateDay asc";
            oleDbCommand1    = new OleDbCommand(ls_sql, oleDbConnection1);
            oleDbCommand1.Parameters.AddWithValue("@toDate", as_toDate);
            System.Data.OleDb.OleDbDataReader read1 = oleDbCommand1.ExecuteReader();
            while (read1.Read())
            {
                // A bankType of 1 adds the amount and every other type subtracts it; for example,
                // rows (1000, 1) and (300, 2) give 700.
                if (read1.GetInt32(1) == 1)
                    ll_remained    += read1.GetInt32(0);
                else
                    ll_remained    -= read1.GetInt32(0);
            }
            read1.Close();
            oleDbCommand1.Dispose();

            // Release connection = cancel connection for DB
            oleDbConnection1.Close();

            return ll_remained;
        }


        /// <summary>
        /// Rebuilds dw_cardList with one row per card and payment date that is later than the
        /// hosting uc_main's current day, then fills in per-row subtotals and selects row 1. It
        /// opens the connection only when it is closed, and closes it at the end.
        /// </summary>
        private void readCardList()
        {
            string    ls_sql;

            // Confirm an effective period of cash flow
            string ls_nowDay    = ((uc_main)(this.Parent)).getNowDay();

            int    ll_rowCount    = 0;

            // Confirm connection.
            if (oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();
            
            // Read list on credit card(NoteDetail)
            ls_sql    = " select ";
            // Column order matters: the reader below fetches these by position 0 to 6. The date
            // column is the concatenation payDate + payDateDay, so it reads as one sortable
            // string.
            ls_sql    += "		nd.cardid, bt.bankid, ct.cardMemo, bt.bankName, nd.payDate + nd.payDateDay, sum(nd.noteValue), bt.accountType ";
            ls_sql    += "	from ";
            ls_sql    += "		noteDetail nd, cardTable ct, bankTable bt ";
            ls_sql    += "	where ";
            ls_sql    += "		nd.cardid = ct.cardid ";
            ls_sql    += "		and ct.bankid = bt.bankid ";
            ls_sql    += "		and ct.cardType = 2 ";
            ls_sql    += "		and (nd.paytype = 3 or nd.paytype = 4 or nd.paytype = 5) ";
            ls_sql    += "		and nd.payid > -1 ";
            // The comparison is strictly greater than, so charges due on the current day itself
            // are left out of the list.
            ls_sql    = ls_sql + "		and nd.payDate + nd.payDateDay > ?";
            ls_sql    += "	group by ";
            ls_sql    += "		nd.cardid, bt.bankid, ct.cardMemo, bt.bankName, nd.payDate + nd.payDateDay, bt.accountType ";
            ls_sql    += " order by ";
            ls_sql    += "		nd.payDate + nd.payDateDay asc ";
            oleDbCommand1    = new OleDbCommand(ls_sql, oleDbConnection1);
            // A null day is sent as an empty string, which every non-empty date string compares
            // greater than.
            oleDbCommand1.Parameters.AddWithValue("@nowDay", ls_nowDay ?? "");
            try
            {
                System.Data.OleDb.OleDbDataReader read1 = oleDbCommand1.ExecuteReader();

                // Set before Reset, because Reset and InsertRow can raise row-focus events that
                // would otherwise call readCardDetail on rows that are not filled yet.
                ib_retrieve    = true;
                dw_cardList.Reset();
                while (read1.Read())
                {
                    // Passing 0 to InsertRow appends the row at the end, so the returned number is
                    // the new last row and the list keeps the query's ascending date order.
                    ll_rowCount    = dw_cardList.InsertRow(0);
                    dw_cardList.SetItemDouble(ll_rowCount, "cardid", read1.GetInt32(0));
                    dw_cardList.SetItemDouble(ll_rowCount, "bankID", read1.GetInt32(1));
                    dw_cardList.SetItemString(ll_rowCount, "cardname", read1.GetString(2));
                    dw_cardList.SetItemString(ll_rowCount, "bankname", read1.GetString(3));
                    dw_cardList.SetItemString(ll_rowCount, "paydate", read1.GetString(4));
                    dw_cardList.SetItemDouble(ll_rowCount, "realpay", read1.GetDouble(5));
                    dw_cardList.SetItemDouble(ll_rowCount, "accountType", read1.GetInt32(6));
                }
                read1.Close();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            oleDbCommand1.Dispose();

            // Remove duplicated account from list calculated 
            if (dw_cardList.RowCount > 1)
            {
                // When two rows share both cardid and paydate, the earlier row i is deleted and
                // the inner scan stops; the outer index then moves on against the shortened list.
                for (int i=1; i<dw_cardList.RowCount+1; i++)
                {
                    for (int j=i+1; j<dw_cardList.RowCount+1; j++)
                    {
                        if (dw_cardList.GetItemDouble(i, "cardid") == dw_cardList.GetItemDouble(j, "cardid") && dw_cardList.GetItemString(i, "paydate") == dw_cardList.GetItemString(j, "paydate"))
                        {
                            dw_cardList.DeleteRow(i);
                            break;
                        }
                    }
                }
            }
            
            // Read list about payment for card
            for (int i=1; i<dw_cardList.RowCount+1; i++)
            {
                // case 1 of payment type : card pay + card gift
                ls_sql    = " select ";
                ls_sql    += "		sum(noteValue) ";
                ls_sql    += "	from ";
                ls_sql    += "		noteDetail ";
                ls_sql    += "	where ";
                // The card id comes from a double column and is embedded as text, so it must be a
                // whole number for the SQL to match.
                ls_sql    = ls_sql + "		cardid = " + dw_cardList.GetItemDouble(i, "cardid").ToString();
                ls_sql    += "		and paytype = 3 ";
                ls_sql    += "		and payid > -1 ";
                ls_sql    = ls_sql + "		and payDate + payDateDay = ?";
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@payDate", dw_cardList.GetItemString(i, "paydate") ?? "");
                double ld_temp;
                try
                {
                    ld_temp    = Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
                }
                catch (Exception e)
                {
                    ld_temp    = 0;
                    string s = e.Message;
                }
                dw_cardList.SetItemDouble(i, "pay_a", ld_temp);
                oleDbCommand1.Dispose();

                // case 2 of payment type : card cash service
                ls_sql    = " select ";
                ls_sql    += "		sum(noteValue) ";
                ls_sql    += "	from ";
                ls_sql    += "		noteDetail ";
                ls_sql    += "	where ";
                ls_sql    = ls_sql + "		cardid = " + dw_cardList.GetItemDouble(i, "cardid").ToString();
                ls_sql    += "		and paytype = 4 ";
                ls_sql    += "		and payid > -1 ";
                ls_sql    = ls_sql + "		and payDate + payDateDay = ?";
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@payDate", dw_cardList.GetItemString(i, "paydate") ?? "");
                try
                {
                    ld_temp    = Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
                }
                catch (Exception e)
                {
                    ld_temp    = 0;
                    string s = e.Message;
                }
                dw_cardList.SetItemDouble(i, "pay_b", ld_temp);
                oleDbCommand1.Dispose();
            }

            // Cleared only after the subtotal loop, so the focus handlers stay muted for the whole
            // rebuild.
            ib_retrieve    = false;
            
            // Release connection = cancel connection for DB
            oleDbConnection1.Close();

            // Select first row
            if (dw_cardList.RowCount > 0)
            {
                // Clears the highlight on whatever row was current, then moves focus and the
                // highlight to row 1 so that exactly one row is shown selected.
                dw_cardList.SelectRow(dw_cardList.CurrentRow, false);
                dw_cardList.SetRow(1);
                dw_cardList.SelectRow(1, true);
            }
            
        }

        /// <summary>
        /// Called from outside and by readBankAndStatus. The detail is loaded only when the list
        /// has rows, because readCardDetail reads the list's current row.
        /// </summary>
        public void readDw()
        {
            readCardList();

            if (dw_cardList.RowCount > 0)
            {
                readCardDetail();
            }
        }

        /// <summary>
        /// Fills dw_cardDetail with every noteDetail row for the list's current card and payment
        /// date, ordered by note date. Errors are shown in a message box, and the command and
        /// connection are released on both paths.
        /// </summary>
        private void readCardDetail()
        {
            int     ll_rowCount;

            // Read detail list on selected card
            int    cardValue  = Convert.ToInt32(dw_cardList.GetItemDouble(dw_cardList.CurrentRow, "cardid"));
            string ls_sql;
            ls_sql    = " select ";
            ls_sql    += "		noteDate, noteDateDay, payDate, payDateDay, noteMemo, ";
            ls_sql    += "		noteValue, payType, payPosition, payMonth, noteEval, noteid, nodeID, acquaintance ";
            ls_sql    += "	from ";
            ls_sql    += "		noteDetail ";
            ls_sql    += "	where ";
            ls_sql    = ls_sql + "		cardid = " + cardValue.ToString();
            ls_sql    += "		and payID > -1 ";
            ls_sql    = ls_sql + "		and payDate+payDateDay = ?";
            ls_sql    += "	order by ";
            ls_sql    += "		noteDate + noteDateDay asc";
            try
            {
                // Confirm connection.
                if (oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();

                oleDbCommand1    = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@payDate", dw_cardList.GetItemString(dw_cardList.CurrentRow, "paydate") ?? "");
                System.Data.OleDb.OleDbDataReader read1 = oleDbCommand1.ExecuteReader();
                dw_cardDetail.Reset();
                while (read1.Read())
                {
                    ll_rowCount    = dw_cardDetail.InsertRow(0);
                    // The date and day parts come back as separate string columns and are joined
                    // into one display value.
                    dw_cardDetail.SetItemString(ll_rowCount, "notedate", read1.GetString(0) + read1.GetString(1));
                    dw_cardDetail.SetItemString(ll_rowCount, "paydate", read1.GetString(2) + read1.GetString(3));
                    dw_cardDetail.SetItemString(ll_rowCount, "notememo", read1.GetString(4));
                    dw_cardDetail.SetItemDouble(ll_rowCount, "notevalue", read1.GetInt32(5));
                    dw_cardDetail.SetItemDouble(ll_rowCount, "notepay", read1.GetInt32(6));
                    // Payment type 3 shows a fixed text. Other types show payPosition/payMonth,
                    // for example 2/6 for the second of six payments.
                    if (read1.GetInt32(6) == 3)
                        dw_cardDetail.SetItemString(ll_rowCount, "paymonthtext", "일시불");
                    else
                        dw_cardDetail.SetItemString(ll_rowCount, "paymonthtext", read1.GetInt32(7).ToString() + "/" + read1.GetInt32(8).ToString());
                    // The text 0/1 is replaced by a second fixed label, so that case is recognised
                    // from the composed text rather than from the payment type.
                    if (dw_cardDetail.GetItemString(ll_rowCount, "paymonthtext") == "0/1")
                        dw_cardDetail.SetItemString(ll_rowCount, "paymonthtext", "현금서비스");
                    dw_cardDetail.SetItemDouble(ll_rowCount, "noteeval", read1.GetInt32(9));
                    dw_cardDetail.SetItemDouble(ll_rowCount, "noteid", read1.GetInt32(10));
                    // The nodeID column is stored in the grid's treeid column.
                    dw_cardDetail.SetItemDouble(ll_rowCount, "treeid", read1.GetInt32(11));
                    dw_cardDetail.SetItemString(ll_rowCount, "acquaintance", read1.GetString(12));
                }
                read1.Close();
                oleDbCommand1.Dispose();

                // Release connection
                oleDbConnection1.Close();
            }
            catch (Exception e)
            {
                // Any failure, including a type mismatch in a Get call, leaves the detail grid
                // partly filled up to the failing row.
                System.Windows.Forms.MessageBox.Show(e.Message);
                oleDbCommand1.Dispose();

                oleDbConnection1.Close();
            }
        }

        private void uc_allProperty_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handles dw_cardList focus moves by shifting the selection highlight from the old row to
        /// the new one, so that one row stays highlighted.
        /// </summary>
        private void dw_listBank_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
            // ib_retrieve is true means that it is reading the card list now.
            if (ib_retrieve == true)    return;
            if (dw_cardList.RowCount > 0)
            {
                // The old row number is range-checked because after a Reset or DeleteRow it can
                // point past the last row.
                if (e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_cardList.RowCount+1)
                    dw_cardList.SelectRow(e.CurrentRowNumber, false);
            }
            if (e.NewRowNumber > 0)
                dw_cardList.SelectRow(e.NewRowNumber, true);
        }

        /// <summary>
        /// The same highlight logic as the list handler, applied to dw_cardDetail.
        /// </summary>
        private void dw_listCard_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
            // ib_retrieve is true means that it is reading the card list now.
            if (ib_retrieve == true)    return;
            if (dw_cardDetail.RowCount > 0)
            {
                if (e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_cardDetail.RowCount+1)
                    dw_cardDetail.SelectRow(e.CurrentRowNumber, false);
            }
            if (e.NewRowNumber > 0)
                dw_cardDetail.SelectRow(e.NewRowNumber, true);
        }

        /// <summary>
        /// Maps an English day name to 0 for Sunday through 6 for Saturday, matching the
        /// DayOfWeek.ToString() names; any other text, such as a localized name, gives -1.
        /// </summary>
        private int getWeek(string as_str)
        {
            switch (as_str)
            {
                case "Sunday":      return 0;
                case "Monday":      return 1;
                case "Tuesday":     return 2;
                case "Wednesday":   return 3;
                case "Thursday":    return 4;
                case "Friday":      return 5;
                case "Saturday":    return 6;
                default:            return -1;
            }
        }

        private void dw_listBank_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            
        }

        private void dw_listBank_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
        {
        }

        /// <summary>
        /// Requires a selected card, then opens FormCardPayManager modally for it, using the
        /// current day from uc_main.
        /// </summary>
        private void labelPayManager_Click(object sender, EventArgs e)
        {
            // A card must be selected
            if (dw_cardList.CurrentRow < 1 || dw_cardList.RowCount == 0)
            {
                System.Windows.Forms.MessageBox.Show("결제 관리하려는 카드를 선택해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }
            
            // Open new form with selected card
            int      ii_bankID        = Convert.ToInt32(dw_cardList.GetItemDouble(dw_cardList.CurrentRow, "cardid"));
            string    ls_nowDay        = ((uc_main)(this.Parent)).getNowDay();
            FormCardPayManager    manager    = new FormCardPayManager(ii_bankID, ls_nowDay);
            // ShowDialog blocks until the form closes. Afterwards only the parent's status is
            // refreshed; this control's list is not reloaded here.
            manager.ShowDialog();
            
            ((uc_main)(this.Parent)).setStatus();
        }

        /// <summary>
        /// Used as the handler for FormAPBankDetail.saveAndLoad, so every save in that form
        /// refreshes both the parent's status and this control's grids.
        /// </summary>
        public void readBankAndStatus(object sender, EventArgs e)
        {
            ((uc_main)(this.Parent)).setStatus();
            readDw();
        }

        /// <summary>
        /// Opens the bank-account form for the bank linked to the selected card's row, passing its
        /// bank id, account type and name.
        /// </summary>
        private void labelBankDetail_Click(object sender, EventArgs e)
        {
            // Open new form with selected bank
            if (dw_cardList.CurrentRow < 1)
            {
                System.Windows.Forms.MessageBox.Show("결제 통장을 관리할 신용 카드를 우선 선택해주십시오.", "확인", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }

            int      ii_bankID        = Convert.ToInt32(dw_cardList.GetItemDouble(dw_cardList.CurrentRow, "bankid"));
            int       ii_accountType    = Convert.ToInt32(dw_cardList.GetItemDouble(dw_cardList.CurrentRow, "accountType"));
            string    ls_bankName      = dw_cardList.GetItemString(dw_cardList.CurrentRow, "bankName");
            
            FormAPBankDetail    apDetail = new FormAPBankDetail(ii_bankID, ii_accountType, ls_bankName);

            // Subscribing before Show means saves made while the form is open trigger a reload of
            // this control.
            apDetail.saveAndLoad    += new EventHandler(readBankAndStatus);

            // Show is non-modal, so the user can keep changing the selection here while the bank
            // form stays open.
            apDetail.Show();
        }

        /// <summary>
        /// Once the list has finished rebuilding, each change of current row reloads the detail
        /// grid for the newly focused card and date.
        /// </summary>
        private void dw_cardList_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
        {
            if (ib_retrieve == true)    return;
            readCardDetail();
        }
    }
}
