/*
 * Shows one bank account's deposits and withdrawals for a chosen date range in a DataWindow grid,
 * and lets the user edit, delete and print them. Load sets the range to the current month up to
 * today and calls readData. readData fills dw_detail from the bankDetail table of a Jet database
 * and builds a running balance; picking a date in either text box reruns it. Edits mark rows with
 * a row_status flag that saveBankDetail turns into UPDATE statements, while deleteBankDetail
 * removes entries at once, including the paired entry of an account transfer and its fee when the
 * user confirms. Both raise saveAndLoad, and each database method opens the shared connection and
 * closes it when it finishes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace mideNix
{
	/// <summary>
	/// Borderless dialog for one bank account. Only the parameterized constructor sets the
	/// connection string, library paths and bank id, so it must be the one used for the form to
	/// reach data.
	/// </summary>
	public class FormAPBankDetail : System.Windows.Forms.Form
	{
		/// <summary>
		/// Grid the user edits. Its rows are filled by hand from OleDb readers rather than by a
		/// DataWindow retrieve, and each carries a row_status column ("I", "U", "N") that
		/// saveBankDetail reads.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_detail;
		/// <summary>
		/// Print-only DataWindow, created in the parameterized constructor and never added to
		/// Controls; labelPrint_Click points it at dw_detail's data through ShareData.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Windows.Forms.PictureBox pictureBoxClose;
		/// <summary>
		/// One connection shared by every query method. Each method opens it and closes it again,
		/// so none expects it to stay open between calls.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Replaced by a new command for every statement and disposed after use; no state carries
		/// from one statement to the next.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private bool ib_saved = false;
		/// <summary>
		/// Bank whose entries are shown; set once by the constructor and used in every bankDetail
		/// where clause.
		/// </summary>
		private int ii_bankID = 0;
		private int ii_cardID = 0;
		private int ii_rechargeID = 0;
		/// <summary>
		/// True after a key press in the grid and false after a mouse click;
		/// dw_detail_ItemFocusChanged uses it to decide whether entering bankdate opens the
		/// calendar.
		/// </summary>
		private bool ib_focusChk = false;
		/// <summary>
		/// True while readData fills and trims the grid, so the focus-change handlers ignore the
		/// row and column changes the fill causes.
		/// </summary>
		private bool ib_retrieve = false;
		/// <summary>
		/// Copied into the accountType column of every loaded row; this form only stores it.
		/// </summary>
		private int ii_accountType = 0;
		/// <summary>
		/// Cursor offset inside the clicked control at mouse-down; the MouseMove handlers use it to
		/// drag the borderless form.
		/// </summary>
		private Point ipt_mousePoint;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.Label labelUpdate;
		private System.Windows.Forms.TextBox textBoxDateTo;
		private System.Windows.Forms.TextBox textBoxDateFrom;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelPrint;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Raised with null event args after a save or delete reaches the database, so the owner
		/// can refresh its own view.
		/// </summary>
		public event System.EventHandler saveAndLoad;
		/// <summary>
		/// Range end as yyyyMMdd text. readData compares bankDate+bankDateDay against it as a
		/// string, so it must keep the 8-digit zero-padded form.
		/// </summary>
		private string is_dateTo = "";
		/// <summary>
		/// Bank name used in the title, the print heading and the transfer and fee memo texts that
		/// deleteBankDetail matches.
		/// </summary>
		private string is_bankName = "";
		/// <summary>
		/// Range start as yyyyMMdd. readData takes its first six characters as year and month, and
		/// compares the whole value as an integer with each row's bankDate.
		/// </summary>
		private string is_dateFrom = "";

		/// <summary>
		/// Only builds the controls. It leaves ii_bankID at 0, sets no connection string, and keeps
		/// the library path InitializeComponent assigns.
		/// </summary>
		public FormAPBankDetail()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Builds the connection to lanrerelData.mdb and the DataWindow libraries next to the
		/// executable, replacing the design-time paths.
		/// </summary>
		public FormAPBankDetail(int ai_bank, int ai_accountType, string as_bankName)
		{
			InitializeComponent();

			// Both the database and the DataWindow library are looked up in the executable's
			// folder, so they must be deployed beside it.
			String appPath = System.Windows.Forms.Application.StartupPath;
			// The Jet provider opens the database in shared mode as user Admin. The Data Source
			// path is quoted so folders containing spaces still work.
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + appPath + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			dw_detail.LibraryList = appPath + "\\yuritdw.pbl";
			dw_detail.DataWindowObject = "dw_ap_bankdetail";
			// dw_print is never shown. It only needs a library and an object so that ShareData and
			// PrintDialog have a layout to use.
			dw_print = new Sybase.DataWindow.DataWindowControl();
			dw_print.LibraryList = appPath + "\\yuritdw.pbl";
			dw_print.DataWindowObject = "dw_ap_bankdetail_print";
			dw_detail.SetRedrawOn();
			dw_print.SetRedrawOn();

			ii_bankID = ai_bank;
			ii_accountType = ai_accountType;
			is_bankName = as_bankName;

			labelTitle.Text = "[" + as_bankName + "] 통장의 입출금 거래 현황";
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormAPBankDetail));
			this.dw_detail = new Sybase.DataWindow.DataWindowControl();
			this.labelDelete = new System.Windows.Forms.Label();
			this.labelUpdate = new System.Windows.Forms.Label();
			this.pictureBoxClose = new System.Windows.Forms.PictureBox();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.textBoxDateTo = new System.Windows.Forms.TextBox();
			this.textBoxDateFrom = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelPrint = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// dw_detail
			// 
			this.dw_detail.DataWindowObject = "dw_ap_bankdetail";
			this.dw_detail.LibraryList = @"C:\Project\2. Code\Lanrerel\bin\Debug\yuritdw.pbl";
			this.dw_detail.Location = new System.Drawing.Point(1, 82);
			this.dw_detail.Name = "dw_detail";
			this.dw_detail.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_detail.Size = new System.Drawing.Size(588, 406);
			this.dw_detail.TabIndex = 16;
			this.dw_detail.Text = "dataWindowControl2";
			this.dw_detail.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_detail_ItemFocusChanged);
			this.dw_detail.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_detail_DataWindowKeyDown);
			this.dw_detail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_detail_MouseDown);
			this.dw_detail.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_detail_RowFocusChanging);
			this.dw_detail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_detail_KeyDown);
			this.dw_detail.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_detail_ItemChanged);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(420, 47);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 130;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// labelUpdate
			// 
			this.labelUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelUpdate.Image = ((System.Drawing.Image)(resources.GetObject("labelUpdate.Image")));
			this.labelUpdate.Location = new System.Drawing.Point(499, 47);
			this.labelUpdate.Name = "labelUpdate";
			this.labelUpdate.Size = new System.Drawing.Size(76, 20);
			this.labelUpdate.TabIndex = 131;
			this.labelUpdate.Text = "저  장";
			this.labelUpdate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelUpdate.Click += new System.EventHandler(this.labelUpdate_Click);
			// 
			// pictureBoxClose
			// 
			this.pictureBoxClose.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxClose.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.Image")));
			this.pictureBoxClose.Location = new System.Drawing.Point(569, 7);
			this.pictureBoxClose.Name = "pictureBoxClose";
			this.pictureBoxClose.Size = new System.Drawing.Size(13, 13);
			this.pictureBoxClose.TabIndex = 132;
			this.pictureBoxClose.TabStop = false;
			this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
			// 
			// textBoxDateTo
			// 
			this.textBoxDateTo.Location = new System.Drawing.Point(179, 49);
			this.textBoxDateTo.Name = "textBoxDateTo";
			this.textBoxDateTo.ReadOnly = true;
			this.textBoxDateTo.Size = new System.Drawing.Size(96, 21);
			this.textBoxDateTo.TabIndex = 135;
			this.textBoxDateTo.Text = "최대일자";
			this.textBoxDateTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxDateTo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxDateTo_MouseDown);
			this.textBoxDateTo.TextChanged += new System.EventHandler(this.textBoxDateTo_TextChanged);
			// 
			// textBoxDateFrom
			// 
			this.textBoxDateFrom.Location = new System.Drawing.Point(69, 49);
			this.textBoxDateFrom.Name = "textBoxDateFrom";
			this.textBoxDateFrom.ReadOnly = true;
			this.textBoxDateFrom.Size = new System.Drawing.Size(91, 21);
			this.textBoxDateFrom.TabIndex = 134;
			this.textBoxDateFrom.Text = "최소일자";
			this.textBoxDateFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxDateFrom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxDateFrom_MouseDown);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(163, 54);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(15, 13);
			this.label1.TabIndex = 136;
			this.label1.Text = "~";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(10, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(57, 12);
			this.label2.TabIndex = 137;
			this.label2.Text = "거래일자";
			// 
			// labelTitle
			// 
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.ForeColor = System.Drawing.Color.White;
			this.labelTitle.Location = new System.Drawing.Point(10, 10);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(506, 23);
			this.labelTitle.TabIndex = 138;
			this.labelTitle.Text = "[우리은행] 의 입출금 거래 현황";
			this.labelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelTitle_MouseMove);
			this.labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelTitle_MouseDown);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(333, 47);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 139;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// FormAPBankDetail
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(590, 530);
			this.Controls.Add(this.labelPrint);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxDateTo);
			this.Controls.Add(this.textBoxDateFrom);
			this.Controls.Add(this.pictureBoxClose);
			this.Controls.Add(this.labelUpdate);
			this.Controls.Add(this.labelDelete);
			this.Controls.Add(this.dw_detail);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormAPBankDetail";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormAPBankDetail";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormAPBankDetail_MouseDown);
			this.Load += new System.EventHandler(this.FormAPBankDetail_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormAPBankDetail_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Sets the default range and loads the grid. is_dateFrom becomes the first day of the
		/// current month and is_dateTo today, both zero-padded: month 3 and day 5 give year+"0301"
		/// and year+"0305".
		/// </summary>
		private void FormAPBankDetail_Load(object sender, System.EventArgs e)
		{
			is_dateFrom = System.DateTime.Now.Year.ToString();

			if (System.DateTime.Now.Month < 10)
			{
				is_dateFrom += "0" + System.DateTime.Now.Month.ToString();
			}
			else
			{
				is_dateFrom += System.DateTime.Now.Month.ToString();
			}
			// The yyyyMM prefix is copied before "01" is appended, so the end date can take
			// today's day instead.
			is_dateTo = is_dateFrom;

			is_dateFrom += "01";

			if (System.DateTime.Now.Day < 10)
			{
				is_dateTo += "0" + System.DateTime.Now.Day.ToString();
			}
			else
			{
				is_dateTo += System.DateTime.Now.Day.ToString();
			}

			// The Substring offsets 0, 4 and 6 rely on the 8-character form built above.
			textBoxDateFrom.Text = is_dateFrom.Substring(0, 4) + "/" + is_dateFrom.Substring(4, 2) + "/" + is_dateFrom.Substring(6, 2);
			textBoxDateTo.Text = is_dateTo.Substring(0, 4) + "/" + is_dateTo.Substring(4, 2) + "/" + is_dateTo.Substring(6, 2);

			readData();
		}

		private void pictureBoxClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Records where inside the form the button went down; MouseMove keeps that point under the
		/// cursor.
		/// </summary>
		private void FormAPBankDetail_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void FormAPBankDetail_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only a left-button drag moves the form. The new top-left is the screen cursor minus
			// the stored offset: cursor (500,300) with offset (40,12) puts the form at (460,288).
			if (e.Button == MouseButtons.Left)
			{
				int x, y;
				x = Control.MousePosition.X - ipt_mousePoint.X;
				y = Control.MousePosition.Y - ipt_mousePoint.Y;
				this.SetDesktopLocation(x, y);
			}
		}

		/// <summary>
		/// Opens the calendar modally, and the start changes only when the user applies a date. The
		/// grid is reloaded either way, so closing without a choice just re-reads the same range.
		/// </summary>
		private void textBoxDateFrom_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Lanrerel.FormCalendar lo_cal = new Lanrerel.FormCalendar("C");
			lo_cal.ShowDialog();
			if (lo_cal.getApplyChecked() == true)
			{
				// getSelectedDateShortForm is treated as yyyyMMdd text: it is split for display
				// and kept whole in is_dateFrom.
				textBoxDateFrom.Text = lo_cal.getSelectedDateShortForm().Substring(0, 4) + "/" + lo_cal.getSelectedDateShortForm().Substring(4, 2) + "/" + lo_cal.getSelectedDateShortForm().Substring(6, 2);
				is_dateFrom = lo_cal.getSelectedDateShortForm();
			}
			dw_detail.Focus();
			readData();
		}

		private void textBoxDateTo_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Same flow for the end date. A new end changes which rows the query returns; a new start
		/// only changes which rows remain after trimming.
		/// </summary>
		private void textBoxDateTo_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Lanrerel.FormCalendar lo_cal = new Lanrerel.FormCalendar("C");
			lo_cal.ShowDialog();
			if (lo_cal.getApplyChecked() == true)
			{
				textBoxDateTo.Text = lo_cal.getSelectedDateShortForm().Substring(0, 4) + "/" + lo_cal.getSelectedDateShortForm().Substring(4, 2) + "/" + lo_cal.getSelectedDateShortForm().Substring(6, 2);
				is_dateTo = lo_cal.getSelectedDateShortForm();
			}
			dw_detail.Focus();
			readData();
		}

		/// <summary>
		/// Sums the bank's balance up to the end of month as_toDate, given as yyyyMM. Type 1
		/// entries add bankMoney and every other type subtracts it. The method opens and closes the
		/// shared connection itself, so callers must not hold an open reader on it.
		/// </summary>
		private long getRemainedMoney(int ai_bank, string as_toDate)
		{
			string sql_text = "";
			string ls_thisYear;
			long ll_remainedMoney = 0;

			oleDbConnection1.Open();

			System.Data.OleDb.OleDbDataReader dr;
			// Builds the current yyyyMM to decide how far into as_toDate's month to count.
			ls_thisYear = System.DateTime.Now.Year.ToString();

			if (System.DateTime.Now.Month < 10)
			{
				ls_thisYear = ls_thisYear + "0" + System.DateTime.Now.Month.ToString();
			}
			else
			{
				ls_thisYear = ls_thisYear + System.DateTime.Now.Month.ToString();
			}

			// For the current month the cut-off is today. For any other month "32" is appended,
			// which sorts after every two-digit day, so yyyyMM+"32" takes in days "01" through
			// "31".
			if (as_toDate == ls_thisYear)
			{
				if (System.DateTime.Now.Day < 10)
				{
					as_toDate = as_toDate + "0" + System.DateTime.Now.Day.ToString();
				}
				else
				{
					as_toDate = as_toDate + System.DateTime.Now.Day.ToString();
				}
			}
			else
			{
				as_toDate = as_toDate + "32";
			}

			ll_remainedMoney = 0;
			sql_text = " select ";
			sql_text = sql_text + "		bankMoney, bankType ";
			sql_text = sql_text + "	from ";
			sql_text = sql_text + "		bankDetail ";
			sql_text = sql_text + "	where ";
			sql_text = sql_text + "		bankID = " + ai_bank.ToString();
			// Dates are stored split into bankDate (yyyyMM) and bankDateDay (dd). Their joined
			// text sorts correctly only because both parts are zero-padded, and the '00000000'
			// lower bound pulls in all earlier history.
			sql_text = sql_text + "		and bankDate+bankDateDay between '00000000' and '" + as_toDate + "'";
			sql_text = sql_text + "	order by bankDate+bankDateDay asc";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
			dr = oleDbCommand1.ExecuteReader();
			while (dr.Read())
			{
				// bankType 1 counts as money in and any other value as money out; readData applies
				// the same rule.
				if (dr.GetInt32(1) == 1)
				{
					ll_remainedMoney = ll_remainedMoney + dr.GetInt32(0);
				}
				else
				{
					ll_remainedMoney = ll_remainedMoney - dr.GetInt32(0);
				}
			}
			dr.Close();

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			return ll_remainedMoney;
		}

		/// <summary>
		/// Reloads dw_detail for is_dateFrom..is_dateTo. It reads every entry of the bank up to
		/// is_dateTo, builds a running balance over all of them, then removes rows before
		/// is_dateFrom. The first visible balance therefore already includes all earlier history.
		/// </summary>
		private void readData()
		{
			string sql_text = "";
			string ls_year_customed;
			long ll_remained = 0;

			// Derives the month before the start as yyyyMM, wrapping January to December of the
			// prior year. Start month 01 gives 0, which becomes year-1 and 12; start month 11
			// gives month "10".
			int li_year_customed = Convert.ToInt32(is_dateFrom.Substring(0, 4));
			int li_month_customed = Convert.ToInt32(is_dateFrom.Substring(4, 2)) - (1) - (0);

			if (li_month_customed == 0)
			{
				li_year_customed = li_year_customed - 1;
				li_month_customed = 12;
			}

			ls_year_customed = li_year_customed.ToString();

			if (li_month_customed < 10)
			{
				ls_year_customed = ls_year_customed + "0" + li_month_customed.ToString();
			}
			else
			{
				ls_year_customed = ls_year_customed + li_month_customed.ToString();
			}

			ll_remained = getRemainedMoney(ii_bankID, ls_year_customed);

			// getRemainedMoney closes the connection before returning, so it is reopened here.
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			sql_text = " select ";
			sql_text = sql_text + "		bankMemo, bankWeek, bankMoney, bankDate, bankDateDay, bankType, bankDetailID, treeid ";
			sql_text = sql_text + "	from ";
			sql_text = sql_text + "		bankDetail ";
			sql_text = sql_text + "	where ";
			sql_text = sql_text + "		bankID = " + ii_bankID.ToString();
			sql_text = sql_text + "		and bankDate+bankDateDay between '00000000' and '" + is_dateTo + "'";
			// Within one day, rows are ordered by bankType, which fixes the order in which the
			// running balance steps through them.
			sql_text = sql_text + "	order by bankDate+bankDateDay asc, bankType asc ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);

			System.Data.OleDb.OleDbDataReader dr;
			int ll_rowCount;

			dr = oleDbCommand1.ExecuteReader();
			// Set before Reset and the inserts, so the focus-change handlers return early while
			// rows are added; redraw is paused so the grid is not repainted for each row.
			ib_retrieve = true;
			this.dw_detail.SetRedrawOff();
			dw_detail.Reset();

			while (dr.Read())
			{
				// InsertRow(0) appends a row at the end and returns its 1-based number, which the
				// setters below use.
				ll_rowCount = dw_detail.InsertRow(0);
				// bankMemo goes into the grid column noteMemo, and treeid into noteID; the save
				// and delete code read these grid names.
				dw_detail.SetItemString(ll_rowCount, "noteMemo", dr.GetString(0));
				dw_detail.SetItemDouble(ll_rowCount, "bankWeek", dr.GetInt32(1));
				dw_detail.SetItemDouble(ll_rowCount, "bankMoney", dr.GetInt32(2));
				// The grid's bankDate holds the joined 8-character yyyyMMdd; save and delete split
				// it back with Substring(0,6) and Substring(6,2).
				dw_detail.SetItemString(ll_rowCount, "bankDate", dr.GetString(3) + dr.GetString(4));
				dw_detail.SetItemDouble(ll_rowCount, "bankType", dr.GetInt32(5));
				dw_detail.SetItemDouble(ll_rowCount, "bankDetailID", dr.GetInt32(6));
				dw_detail.SetItemDouble(ll_rowCount, "noteID", dr.GetInt32(7));
				dw_detail.SetItemDouble(ll_rowCount, "accountType", ii_accountType);
			}

			// The running balance starts at zero and covers every loaded row from the earliest.
			// Rows +1000 (type 1), 300 (other type) and +200 (type 1) get bankRemained 1000, 700
			// and 900.
			ll_remained = 0;
			if (dw_detail.RowCount > 0)
			{
				for (ll_rowCount = 1; ll_rowCount < dw_detail.RowCount + 1; ll_rowCount++)
				{
					if (dw_detail.GetItemDouble(ll_rowCount, "bankType") == 1)
					{
						ll_remained = ll_remained + Convert.ToInt64(dw_detail.GetItemDouble(ll_rowCount, "bankMoney")); 
					}
					else
					{
						ll_remained = ll_remained - Convert.ToInt64(dw_detail.GetItemDouble(ll_rowCount, "bankMoney")); 
					}
					dw_detail.SetItemDouble(ll_rowCount, "bankRemained", ll_remained);
				}
			}

			if (dw_detail.RowCount > 0)
			{
				for (ll_rowCount = 1; ll_rowCount < dw_detail.RowCount + 1; ll_rowCount++)
				{
					// Rows before the start date are dropped only after their amounts have fed the
					// balance. After DeleteRow the next row moves up into the same index, so the
					// counter steps back to examine it.
					if (Convert.ToInt32(dw_detail.GetItemString(ll_rowCount, "bankDate")) < Convert.ToInt32(is_dateFrom))
					{
						dw_detail.DeleteRow(ll_rowCount);
						ll_rowCount = ll_rowCount - 1;
					}
				}
			}

			// The focus handlers are re-enabled and the grid redrawn only once all rows are in
			// place; the reader is closed after that, before the connection.
			ib_retrieve = false;
			this.dw_detail.SetRedrawOn();
			dw_detail.Refresh();

			dr.Close();

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		/// <summary>
		/// Any key in the grid counts as keyboard navigation for the bankdate rule in
		/// dw_detail_ItemFocusChanged.
		/// </summary>
		private void dw_detail_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ib_focusChk = true;
		}

		/// <summary>
		/// Any edit flags the current row for saveBankDetail by setting row_status to "U".
		/// </summary>
		private void dw_detail_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			dw_detail.SetItemString(dw_detail.CurrentRow, "row_status", "U");
		}

		/// <summary>
		/// Steers focus away from columns that should not be typed in: bankremained jumps to
		/// bankmoney and bankweek jumps to banktype. Skipped while readData is filling the grid.
		/// </summary>
		private void dw_detail_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			if (ib_retrieve == true)
			{
				return;
			}

			if (e.ColumnName == "bankremained")
			{
				dw_detail.SetColumn("bankmoney");
			}

			if (e.ColumnName == "bankweek")
			{
				dw_detail.SetColumn("banktype");
			}

			// Reaching bankdate by keyboard skips on to notememo. Reaching it by mouse opens the
			// calendar; an applied date replaces bankDate with yyyyMMdd text and marks the row "U"
			// unless it is "I".
			if (e.ColumnName == "bankdate")
			{
				if (ib_focusChk == true)
				{
					this.dw_detail.SetColumn("notememo");
				}
				else
				{
					Lanrerel.FormCalendar lo_cal = new Lanrerel.FormCalendar("C");
					lo_cal.ShowDialog();
					if (lo_cal.getApplyChecked() == true)
					{
						dw_detail.SetItemString(this.dw_detail.CurrentRow, "bankDate", lo_cal.getSelectedDateShortForm());

						if (dw_detail.GetItemString(this.dw_detail.CurrentRow, "row_status") != "I")
						{
							dw_detail.SetItemString(dw_detail.CurrentRow, "row_status", "U");
						}
					}
					// Focus returns to the grid and moves to the memo column whether or not a date
					// was applied.
					dw_detail.Focus();
					this.dw_detail.SetColumn("noteMemo");
				}
			}
		}

		/// <summary>
		/// While the user navigates by keys, bankdate is protected, so its value can change only
		/// through the calendar that a mouse click opens.
		/// </summary>
		private void dw_detail_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.dw_detail.Modify("bankdate.protect = '1'");
			ib_focusChk = true;
		}

		/// <summary>
		/// A click unprotects bankdate and clears the keyboard flag, so the next focus on bankdate
		/// opens the calendar.
		/// </summary>
		private void dw_detail_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.dw_detail.Modify("bankdate.protect = '0'");
			ib_focusChk = false;
		}

		/// <summary>
		/// Moves the highlight to the row gaining focus. The old row is unselected only if its
		/// number is within RowCount, because after a delete it can point past the last row.
		/// </summary>
		private void dw_detail_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if (ib_retrieve == true)
			{
				return;
			}

			if (e.CurrentRowNumber < dw_detail.RowCount + 1)
			{
				dw_detail.SelectRow(e.CurrentRowNumber, false);
			}
			dw_detail.SelectRow(e.NewRowNumber, true);
		}

		private void labelUpdate_Click(object sender, System.EventArgs e)
		{
			saveBankDetail();
		}

		/// <summary>
		/// Writes rows marked "U" back to the database. AcceptText runs first to commit an edit
		/// still open in the grid, so its value and the "U" flag from ItemChanged are seen.
		/// </summary>
		private void saveBankDetail()
		{
			dw_detail.AcceptText();

			// Nothing is sent when no row is "I" or "U" and the deleted buffer is empty; the user
			// gets a warning instead.
			if (this.dw_detail.FindRow("row_status = 'I'", 1, this.dw_detail.RowCount) < 1 && 
				this.dw_detail.FindRow("row_status = 'U'", 1, this.dw_detail.RowCount) < 1 &&
				dw_detail.DeletedCount < 1)
			{
				MessageBox.Show("저장할 내용이 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			oleDbConnection1.Open();

			string sql_text;
			int ll_rowCount;

			// In this loop, only rows whose row_status is "U" produce statements.
			for (ll_rowCount = 1; ll_rowCount < this.dw_detail.RowCount + 1; ll_rowCount++)
			{
				if (dw_detail.GetItemString(ll_rowCount, "row_status") == "U")
				{
					// A row linked to a noteDetail entry (a positive noteID, loaded from treeid)
					// also has that entry updated with the same date, memo, amount and type.
					long ll_noteID = (long)dw_detail.GetItemDouble(ll_rowCount, "noteid");
					if (ll_noteID > 0)
					{
						sql_text =	" update ";
						sql_text = sql_text	+ "		noteDetail ";
						sql_text = sql_text + " set ";
						// OleDb binds parameters by position, not by name, so the Add calls below
						// must follow the order of the @ placeholders in the text. noteValue and
						// payType are written into the text directly, leaving three parameters.
						sql_text = sql_text + "		noteDate = @noteDate, ";
						sql_text = sql_text + "		noteDateDay = @noteDateDay, ";
						sql_text = sql_text + "		noteMemo = @noteMemo, ";
						sql_text = sql_text + "		noteValue = " + dw_detail.GetItemDouble(ll_rowCount, "bankMoney").ToString() + ", ";
						sql_text = sql_text + "		payType = " + dw_detail.GetItemDouble(ll_rowCount, "bankType").ToString();
						sql_text = sql_text + "	where ";
						sql_text = sql_text + "		noteID = " + ll_noteID.ToString();

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@noteDate", dw_detail.GetItemString(ll_rowCount, "bankDate").Substring(0, 6));
						oleDbCommand1.Parameters.Add("@noteDateDay", dw_detail.GetItemString(ll_rowCount, "bankDate").Substring(6, 2));
						// A blank memo is stored as a single space.
						if (dw_detail.GetItemString(ll_rowCount, "noteMemo").Trim() != "")
						{
							oleDbCommand1.Parameters.Add("@noteMemo", dw_detail.GetItemString(ll_rowCount, "noteMemo"));
						}
						else
						{
							oleDbCommand1.Parameters.Add("@noteMemo", " ");
						}
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}

					// The bankDetail update is fully parameterized: its five set values and then
					// the key are added in placeholder order.
					sql_text = " update ";
					sql_text = sql_text + "		bankDetail ";
					sql_text = sql_text + "	set ";
					sql_text = sql_text + "		bankDate = @bankDate, ";
					sql_text = sql_text + "		bankDateDay = @bankDateDay, ";
					sql_text = sql_text + "		bankMemo = @bankMemo, ";
					sql_text = sql_text + "		bankMoney = @bankMoney, ";
					sql_text = sql_text + "		bankType = @bankType ";
					sql_text = sql_text + "	where ";
					sql_text = sql_text + "		bankdetailID = @bankdetailID ";
					
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@bankDate", dw_detail.GetItemString(ll_rowCount, "bankDate").Substring(0, 6));
					oleDbCommand1.Parameters.Add("@bankDateDay", dw_detail.GetItemString(ll_rowCount, "bankDate").Substring(6, 2));
					if (dw_detail.GetItemString(ll_rowCount, "noteMemo").Trim() == "")
					{
						oleDbCommand1.Parameters.Add("@bankMemo", " ");
					}
					else
					{
						oleDbCommand1.Parameters.Add("@bankMemo", dw_detail.GetItemString(ll_rowCount, "noteMemo"));
					}
					oleDbCommand1.Parameters.Add("@bankMoney", dw_detail.GetItemDouble(ll_rowCount, "bankMoney"));
					oleDbCommand1.Parameters.Add("@bankType", dw_detail.GetItemDouble(ll_rowCount, "bankType"));
					oleDbCommand1.Parameters.Add("@bankdetailID", dw_detail.GetItemDouble(ll_rowCount, "bankdetailID"));
					
					// A failed bankDetail update shows the error and the loop moves on to the next
					// row; the noteDetail update above is not guarded this way.
					try
					{
						oleDbCommand1.ExecuteNonQuery();
					}
					catch(Exception e)
					{
						System.Windows.Forms.MessageBox.Show(e.Message);
					}
					oleDbCommand1.Dispose();
				}

			}

			oleDbConnection1.Close();

			// Every row is reset to "N" afterwards, so the next save does not write the same rows
			// again.
			for (ll_rowCount = 1; ll_rowCount < this.dw_detail.RowCount + 1; ll_rowCount++)
			{
				dw_detail.SetItemString(ll_rowCount, "row_status", "N");
			}

			// The owner is notified before the confirmation box appears.
			if (this.saveAndLoad != null)
			{
				saveAndLoad(this, null);
			}
			MessageBox.Show("통장 내역이 저장되었습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void labelDelete_Click(object sender, System.EventArgs e)
		{
			deleteBankDetail();
		}

		/// <summary>
		/// Deletes the focused entry straight from the database, with no save step. Transfer
		/// entries, recognized by memo suffix, trigger a lookup of the matching entry in the other
		/// account and an optional fee, removed after confirmation. Anything else, including a
		/// declined or unmatched transfer, falls to the single-entry delete at the end.
		/// </summary>
		private void deleteBankDetail()
		{
			// A CurrentRow below 1 means no row has focus, for example in an empty grid.
			if (dw_detail.CurrentRow < 1)
			{
				MessageBox.Show("삭제할 내역을 선택해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}

			string sql_text = "";
			string ls_minBankDetailID = "";

			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			// The smallest bankDetailID among this bank's type-1 entries with treeid 0 and cardid
			// -1 is treated as the opening balance. Deleting that entry is refused, with advice to
			// set its amount to 0 and save instead.
			sql_text = " select ";
			sql_text = sql_text + "		min (bankDetailID) ";
			sql_text = sql_text + "	from ";
			sql_text = sql_text + "		bankDetail ";
			sql_text = sql_text + "	where ";
			sql_text = sql_text + "		bankid = " + ii_bankID.ToString();
			sql_text = sql_text + "		and treeid = 0 ";
			sql_text = sql_text + "		and cardid = -1 ";
			sql_text = sql_text + "		and banktype = 1 ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
			ls_minBankDetailID = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();

			// Both sides are compared as text. A double holding a whole number prints without
			// decimals, so 57 from the grid matches "57" from the query.
			if (ls_minBankDetailID == dw_detail.GetItemDouble(dw_detail.CurrentRow, "bankdetailid").ToString())
			{
				MessageBox.Show("삭제하시려는 내역이 통장 생성시의 최초 잔액입니다.\r\n\r\n통장 최초 잔액 삭제는 권장하지 않습니다.\r\n\r\n최초 잔액을 꼭 삭제하고 싶으시다면 금액을 0 으로 정정후 저장하시면 됩니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
				oleDbConnection1.Close();
				return;
			}
			
			string ls_theOtherBankName = "";
			string ls_theOtherBankID = "";
			string ls_keyID = "";
			long ll_money = 0;
			
			// The amount comes from the database, not the grid, so unsaved edits to bankMoney do
			// not affect the transfer match. A failed read leaves it 0.
			sql_text = " select ";
			sql_text = sql_text + "		bankMoney ";
			sql_text = sql_text + "	from ";
			sql_text = sql_text + "		bankDetail ";
			sql_text = sql_text + "	where ";
			sql_text = sql_text + "		bankDetailID = " + dw_detail.GetItemDouble(dw_detail.CurrentRow, "bankdetailid").ToString();

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
			try
			{
				ll_money = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch(Exception e)
			{
				string ls_err = e.Message;
				ll_money = 0;
			}
			oleDbCommand1.Dispose();
			
			// Incoming transfer. The paired outgoing entry in the sending account carries the memo
			// "<this bank name> 계좌로 이체" with the same amount and date, and the queries below
			// search for it.
			if (dw_detail.GetItemString(dw_detail.CurrentRow, "noteMemo").EndsWith("> 계좌에서 입금") == true)
			{
				ls_theOtherBankName = "<" + is_bankName + "> 계좌로 이체";

				sql_text = " select ";
				sql_text = sql_text + "		bankid ";
				sql_text = sql_text + "	from ";
				sql_text = sql_text + "		bankDetail ";
				sql_text = sql_text + "	where ";
				sql_text = sql_text + "		bankMemo = @bankMemo ";
				sql_text = sql_text + "		and bankMoney = " + ll_money.ToString();
				sql_text = sql_text + "		and bankDate = @bankDate ";
				sql_text = sql_text + "		and bankDateDay = @bankDateDay ";
				
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@bankMemo", ls_theOtherBankName);
				oleDbCommand1.Parameters.Add("@bankDate", dw_detail.GetItemString(this.dw_detail.CurrentRow, "bankdate").Substring(0, 6));
				oleDbCommand1.Parameters.Add("@bankDateDay", dw_detail.GetItemString(dw_detail.CurrentRow, "bankDate").Substring(6, 2));

				// ExecuteScalar returns null when no row matches, so ToString throws and the catch
				// turns "not found" into an empty id.
				try
				{
					ls_theOtherBankID = oleDbCommand1.ExecuteScalar().ToString();
				}
				catch(Exception e)
				{
					string ls_err = e.Message;
					ls_theOtherBankID = "";
				}
				oleDbCommand1.Dispose();

				// ls_theOtherBankID is reused: it first holds the other account's bankID, then is
				// overwritten with that account's bankName for the prompts and the fee memo.
				if (ls_theOtherBankID != "")
				{
					sql_text = " select ";
					sql_text = sql_text + "		bankName ";
					sql_text = sql_text + "	from ";
					sql_text = sql_text + "		bankTable ";
					sql_text = sql_text + "	where ";
					sql_text = sql_text + "		bankID = " + ls_theOtherBankID;
					
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
					ls_theOtherBankID = oleDbCommand1.ExecuteScalar().ToString();
					oleDbCommand1.Dispose();
				}

				sql_text = " select ";
				sql_text = sql_text + "		bankDetailID ";
				sql_text = sql_text + "	from ";
				sql_text = sql_text + "		bankDetail ";
				sql_text = sql_text + "	where ";
				sql_text = sql_text + "		bankMemo = @bankMemo ";
				sql_text = sql_text + "		and bankMoney = " + ll_money.ToString();
				sql_text = sql_text + "		and bankDate = @bankDate ";
				sql_text = sql_text + "		and bankDateDay = @bankDateDay ";
				
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@bankMemo", ls_theOtherBankName);
				oleDbCommand1.Parameters.Add("@bankDate", dw_detail.GetItemString(this.dw_detail.CurrentRow, "bankdate").Substring(0, 6));
				oleDbCommand1.Parameters.Add("@bankDateDay", dw_detail.GetItemString(dw_detail.CurrentRow, "bankDate").Substring(6, 2));

				// The paired entry's own key, needed to delete it; "0" when not found.
				try
				{
					ls_keyID = oleDbCommand1.ExecuteScalar().ToString();
				}
				catch(Exception e)
				{
					string ls_err = e.Message;
					ls_keyID = "0";
				}
				oleDbCommand1.Dispose();

				// The paired deletion is offered only when the other account was found. Declining
				// shows a notice and execution continues to the single-entry delete below.
				if (ls_theOtherBankID != "")
				{
					if (MessageBox.Show("계좌 이체로 발생한 적금 입금을 삭제시 이체한 예금 통장의 출금 내역도 함께 삭제됩니다.\r\n\r\n삭제할 예금 통장의 출금 내역이 \r\n\r\n[" + ls_theOtherBankID + "] 의 [" + ls_theOtherBankName + "] (금액 : " + ll_money.ToString() + " 원) 맞습니까 ?\r\n\r\n'예' 를 클릭하시면 적금 입금 자료와 함께 예금 통장의 출금 자료가 즉시 삭제됩니다.", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						MessageBox.Show("예금 통장의 출금 내역은 삭제하지 않습니다.\r\n\r\n저장 버튼을 클릭하시면 적금 통장의 입금 내역만 삭제됩니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else
					{
						// 은행간 대체 금액 처리.
						sql_text = " delete ";
						sql_text = sql_text + "		from bankDetail ";
						sql_text = sql_text + " where ";
						sql_text = sql_text + "		bankDetailID = " + ls_keyID;

						// Deletes the paired entry first, then this one. Failures are swallowed,
						// so the second delete runs even if the first fails.
						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
						try
						{
							oleDbCommand1.ExecuteNonQuery();
						}
						catch(Exception e)
						{
							string ls_err = e.Message;
						}
						oleDbCommand1.Dispose();

						sql_text = " delete ";
						sql_text = sql_text + "		from bankDetail ";
						sql_text = sql_text + " where ";
						sql_text = sql_text + "		bankDetailID = " + dw_detail.GetItemDouble(dw_detail.CurrentRow, "bankdetailid").ToString();

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
						try
						{
							oleDbCommand1.ExecuteNonQuery();
						}
						catch(Exception e)
						{
							string ls_err = e.Message;
						}
						oleDbCommand1.Dispose();

						// 수수료 정정 처리
						int li_treeid = 0;
						// The fee is named after the sending account, here the other bank, and is
						// looked up in noteDetail by that memo and the same date.
						ls_theOtherBankName = "<" + ls_theOtherBankID + "> 계좌이체수수료";

						sql_text = " select ";
						sql_text = sql_text + "		noteid ";
						sql_text = sql_text + "	from ";
						sql_text = sql_text + "		noteDetail ";
						sql_text = sql_text + "	where ";
						sql_text = sql_text + "		noteMemo = @noteMemo ";
						sql_text = sql_text + "		and noteDate = @noteDate ";
						sql_text = sql_text + "		and noteDateDay = @noteDateDay ";
				
						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@noteMemo", ls_theOtherBankName);
						oleDbCommand1.Parameters.Add("@noteDate", dw_detail.GetItemString(dw_detail.CurrentRow, "bankdate").Substring(0, 6));
						oleDbCommand1.Parameters.Add("@noteDateDay", dw_detail.GetItemString(dw_detail.CurrentRow, "bankDate").Substring(6, 2));
						try
						{
							// The noteid found is the treeid that links the fee's bankDetail row;
							// it stays 0 when nothing matches.
							li_treeid = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						}
						catch(Exception e)
						{
							string ls_err = e.Message;
							li_treeid = 0;
						}
						oleDbCommand1.Dispose();
				
						if (li_treeid > 0)
						{
							sql_text = " select ";
							sql_text = sql_text + "		bankDetailID, bankMemo, bankID, bankMoney ";
							sql_text = sql_text + "	from ";
							sql_text = sql_text + "		bankDetail ";
							sql_text = sql_text + "	where ";
							sql_text = sql_text + "		treeid = " + li_treeid.ToString();

							oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
							System.Data.OleDb.OleDbDataReader sqlcmdBank;
							sqlcmdBank = oleDbCommand1.ExecuteReader();

							string ls_bankDetailID = "";
							string ls_bankMoney = "";
							int li_bankid2 = 0;
							// If several bankDetail rows share the treeid, only the last one read
							// is kept.
							while (sqlcmdBank.Read())
							{
								ls_bankDetailID = sqlcmdBank.GetInt32(0).ToString();
								string ls_bankMemo = sqlcmdBank.GetString(1);
								li_bankid2 = sqlcmdBank.GetInt32(2);
								ls_bankMoney = sqlcmdBank.GetInt32(3).ToString();
							}
							oleDbCommand1.Dispose();
							sqlcmdBank.Close();

							// The fee is removed only after its own confirmation, which deletes
							// both its bankDetail row and its noteDetail entry.
							if (li_bankid2 > 0)
							{
								if (MessageBox.Show("계좌이체시에 발생했던 수수료가 " + ls_bankMoney + " 원 [" + ls_theOtherBankName + "] 맞습니까 ?\r\n\r\n'예' 를 클릭하시면 수수료가 즉시 삭제됩니다.", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
								{
									sql_text = " delete ";
									sql_text = sql_text + "		from bankDetail ";
									sql_text = sql_text + " where ";
									sql_text = sql_text + "		bankDetailID = " + ls_bankDetailID;

									oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
									try
									{
										oleDbCommand1.ExecuteNonQuery();
									}
									catch(Exception e)
									{
										string ls_err = e.Message;
									}
									oleDbCommand1.Dispose();

									sql_text = " delete ";
									sql_text = sql_text + "		from noteDetail ";
									sql_text = sql_text + " where ";
									sql_text = sql_text + "		noteID = " + li_treeid.ToString();

									oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
									try
									{
										oleDbCommand1.ExecuteNonQuery();
									}
									catch(Exception e)
									{
										string ls_err = e.Message;
									}
									oleDbCommand1.Dispose();
								}
							}
						}

						// The grid row is removed locally and the first remaining row is selected;
						// the grid itself is not reloaded here.
						oleDbConnection1.Close();
						this.dw_detail.DeleteRow(dw_detail.CurrentRow);
						if (this.dw_detail.RowCount > 0)
						{
							this.dw_detail.SetRow(1);
							this.dw_detail.SelectRow(1, true);
						}

						if (this.saveAndLoad != null)
						{
							saveAndLoad(this, null);
						}
						// Returning here keeps the single-entry delete below from running a second
						// time for this row.
						return;
					}
				}
			}
			else if (dw_detail.GetItemString(dw_detail.CurrentRow, "noteMemo").EndsWith("> 계좌로 이체") == true) 
			{
				// Outgoing transfer, mirroring the branch above: it looks for the receiving
				// account's entry with the memo "<this bank name> 계좌에서 입금".
				ls_theOtherBankName = "<" + is_bankName + "> 계좌에서 입금";

				sql_text = " select ";
				sql_text = sql_text + "		bankID ";
				sql_text = sql_text + "	from ";
				sql_text = sql_text + "		bankDetail ";
				sql_text = sql_text + "	where ";
				sql_text = sql_text + "		bankMemo = @bankMemo ";
				sql_text = sql_text + "		and bankMoney = " + ll_money.ToString();
				sql_text = sql_text + "		and bankDate = @bankDate ";
				sql_text = sql_text + "		and bankDateDay = @bankDateDay ";
				
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@bankMemo", ls_theOtherBankName);
				oleDbCommand1.Parameters.Add("@bankDate", dw_detail.GetItemString(this.dw_detail.CurrentRow, "bankdate").Substring(0, 6));
				oleDbCommand1.Parameters.Add("@bankDateDay", dw_detail.GetItemString(dw_detail.CurrentRow, "bankDate").Substring(6, 2));

				try
				{
					ls_theOtherBankID = oleDbCommand1.ExecuteScalar().ToString();
				}
				catch(Exception e)
				{
					string ls_err = e.Message;
					ls_theOtherBankID = "";
				}
				oleDbCommand1.Dispose();

				if (ls_theOtherBankID != "")
				{
					sql_text = " select ";
					sql_text = sql_text + "		bankName ";
					sql_text = sql_text + "	from ";
					sql_text = sql_text + "		bankTable ";
					sql_text = sql_text + "	where ";
					sql_text = sql_text + "		bankID = " + ls_theOtherBankID;
					
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
					ls_theOtherBankID = oleDbCommand1.ExecuteScalar().ToString();
					oleDbCommand1.Dispose();
				}

				sql_text = " select ";
				sql_text = sql_text + "		bankDetailID ";
				sql_text = sql_text + "	from ";
				sql_text = sql_text + "		bankDetail ";
				sql_text = sql_text + "	where ";
				sql_text = sql_text + "		bankMemo = @bankMemo ";
				sql_text = sql_text + "		and bankMoney = " + ll_money.ToString();
				sql_text = sql_text + "		and bankDate = @bankDate ";
				sql_text = sql_text + "		and bankDateDay = @bankDateDay ";
				
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@bankMemo", ls_theOtherBankName);
				oleDbCommand1.Parameters.Add("@bankDate", dw_detail.GetItemString(this.dw_detail.CurrentRow, "bankdate").Substring(0, 6));
				oleDbCommand1.Parameters.Add("@bankDateDay", dw_detail.GetItemString(dw_detail.CurrentRow, "bankDate").Substring(6, 2));

				try
				{
					ls_keyID = oleDbCommand1.ExecuteScalar().ToString();
				}
				catch(Exception e)
				{
					string ls_err = e.Message;
					ls_keyID = "0";
				}
				oleDbCommand1.Dispose();

				// Same confirmation rule as in the incoming branch; declining continues to the
				// single-entry delete.
				if (ls_theOtherBankID != "")
				{
					if (MessageBox.Show("계좌 이체로 발생한 예금 출금을 삭제시 이체한 적금 통장의 입금 내역도 함께 삭제됩니다.\r\n\r\n삭제할 적금 통장의 입금 내역이\r\n\r\n [" + ls_theOtherBankID + "] 의 [" + ls_theOtherBankName + "] (금액 : " + ll_money.ToString() + " 원) 맞습니까 ?\r\n\r\n'예' 를 클릭하시면 예금 출금 자료와 함께 적금 통장의 입금 자료가 즉시 삭제됩니다.", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						MessageBox.Show("적금 통장의 입금 내역은 삭제하지 않습니다.\r\n\r\n저장 버튼을 클릭하시면 예금 통장의 출금 내역만 삭제됩니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else
					{
						// 은행간 대체 금액 처리.
						sql_text = " delete ";
						sql_text = sql_text + "		from bankDetail ";
						sql_text = sql_text + " where ";
						sql_text = sql_text + "		bankDetailID = " + ls_keyID;

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
						try
						{
							oleDbCommand1.ExecuteNonQuery();
						}
						catch(Exception e)
						{
							string ls_err = e.Message;
						}
						oleDbCommand1.Dispose();

						sql_text = " delete ";
						sql_text = sql_text + "		from bankDetail ";
						sql_text = sql_text + " where ";
						sql_text = sql_text + "		bankDetailID = " + dw_detail.GetItemDouble(dw_detail.CurrentRow, "bankdetailid").ToString();

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
						try
						{
							oleDbCommand1.ExecuteNonQuery();
						}
						catch(Exception e)
						{
							string ls_err = e.Message;
						}
						oleDbCommand1.Dispose();

						// 수수료 정정 처리
						int li_treeid = 0;
						// Here this account was the sender, so the fee memo is built from this
						// bank's name rather than the other account's.
						ls_theOtherBankID = is_bankName;
						ls_theOtherBankName = "<" + ls_theOtherBankID + "> 계좌이체수수료";

						sql_text = " select ";
						sql_text = sql_text + "		noteid ";
						sql_text = sql_text + "	from ";
						sql_text = sql_text + "		noteDetail ";
						sql_text = sql_text + "	where ";
						sql_text = sql_text + "		noteMemo = @noteMemo ";
						sql_text = sql_text + "		and noteDate = @noteDate ";
						sql_text = sql_text + "		and noteDateDay = @noteDateDay ";
				
						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@noteMemo", ls_theOtherBankName);
						oleDbCommand1.Parameters.Add("@noteDate", dw_detail.GetItemString(dw_detail.CurrentRow, "bankdate").Substring(0, 6));
						oleDbCommand1.Parameters.Add("@noteDateDay", dw_detail.GetItemString(dw_detail.CurrentRow, "bankDate").Substring(6, 2));
						try
						{
							li_treeid = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						}
						catch(Exception e)
						{
							string ls_err = e.Message;
							li_treeid = 0;
						}
						oleDbCommand1.Dispose();
				
						if (li_treeid > 0)
						{
							sql_text = " select ";
							sql_text = sql_text + "		bankDetailID, bankMemo, bankID, bankMoney ";
							sql_text = sql_text + "	from ";
							sql_text = sql_text + "		bankDetail ";
							sql_text = sql_text + "	where ";
							sql_text = sql_text + "		treeid = " + li_treeid.ToString();

							oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
							System.Data.OleDb.OleDbDataReader sqlcmdBank;
							sqlcmdBank = oleDbCommand1.ExecuteReader();

							string ls_bankDetailID = "";
							string ls_bankMoney = "";
							int li_bankid2 = 0;
							while (sqlcmdBank.Read())
							{
								ls_bankDetailID = sqlcmdBank.GetInt32(0).ToString();
								string ls_bankMemo = sqlcmdBank.GetString(1);
								li_bankid2 = sqlcmdBank.GetInt32(2);
								ls_bankMoney = sqlcmdBank.GetInt32(3).ToString();
							}
							oleDbCommand1.Dispose();
							sqlcmdBank.Close();

							if (li_bankid2 > 0)
							{
								if (MessageBox.Show("계좌이체시에 발생했던 수수료가 " + ls_bankMoney + " 원 [" + ls_theOtherBankName + "] 맞습니까 ?\r\n\r\n'예' 를 클릭하시면 수수료가 즉시 삭제됩니다.", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
								{
									sql_text = " delete ";
									sql_text = sql_text + "		from bankDetail ";
									sql_text = sql_text + " where ";
									sql_text = sql_text + "		bankDetailID = " + ls_bankDetailID;

									oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
									try
									{
										oleDbCommand1.ExecuteNonQuery();
									}
									catch(Exception e)
									{
										string ls_err = e.Message;
									}
									oleDbCommand1.Dispose();

									sql_text = " delete ";
									sql_text = sql_text + "		from noteDetail ";
									sql_text = sql_text + " where ";
									sql_text = sql_text + "		noteID = " + li_treeid.ToString();

									oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
									try
									{
										oleDbCommand1.ExecuteNonQuery();
									}
									catch(Exception e)
									{
										string ls_err = e.Message;
									}
									oleDbCommand1.Dispose();
								}
							}
						}
						
						oleDbConnection1.Close();
						this.dw_detail.DeleteRow(dw_detail.CurrentRow);
						if (this.dw_detail.RowCount > 0)
						{
							this.dw_detail.SetRow(1);
							this.dw_detail.SelectRow(1, true);
						}

						if (this.saveAndLoad != null)
						{
							saveAndLoad(this, null);
						}
						return;
					}
				}
			}
			
			// Single-entry delete. A linked noteDetail entry (noteID > 0) is removed first, then
			// the bankDetail row; unlike the transfer branches, these statements are not wrapped
			// in try/catch.
			long ll_keyID = (long)dw_detail.GetItemDouble(dw_detail.CurrentRow, "noteID");
			if (ll_keyID > 0)
			{
				sql_text = " delete ";
				sql_text = sql_text + "		from noteDetail ";
				sql_text = sql_text + "	where ";
				sql_text = sql_text + "		noteID = " + ll_keyID.ToString();

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}

			sql_text = " delete ";
			sql_text = sql_text + "		from bankDetail ";
			sql_text = sql_text + "	where ";
			sql_text = sql_text + "		bankdetailID = " + dw_detail.GetItemDouble(dw_detail.CurrentRow, "bankdetailid").ToString();

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql_text, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();
			// The grid row is deleted after the connection closes, and the owner is notified
			// afterwards.
			this.dw_detail.DeleteRow(dw_detail.CurrentRow);

			if (this.saveAndLoad != null)
			{
				saveAndLoad(this, null);
			}
		}

		/// <summary>
		/// Same drag start as the form's MouseDown, for presses on the title label across the top
		/// of the form.
		/// </summary>
		private void labelTitle_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void labelTitle_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				int x, y;
				x = Control.MousePosition.X - ipt_mousePoint.X;
				y = Control.MousePosition.Y - ipt_mousePoint.Y;
				this.SetDesktopLocation(x, y);
			}
		}

		/// <summary>
		/// Through ShareData, dw_print shows dw_detail's current rows, so the printout matches the
		/// grid, including the range trimming and balances. The title text object gets the bank
		/// name before the print dialog opens.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			dw_detail.ShareData(dw_print);
			dw_print.Modify("t_title.text = '▶" + is_bankName + "'");
			dw_print.PrintDialog();
		}
	}
}
