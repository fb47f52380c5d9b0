/*
 * Builds a one-month statement of financial position in a Sybase DataWindow from two Jet databases
 * and lets the user print it. A change of year, month or either status checkbox calls readData.
 * readData works out the settlement period into is_dateFrom and is_dateTo from the parent's
 * settlement day, sets the title and period texts, then calls loadData. loadData appends rows
 * group by group: savings and investment accounts, insurance, a computed cash row, loan accounts,
 * loans from the loan database and card charges. Each balance comes from helpers that add or
 * subtract bankDetail amounts up to a yyyyMMdd cutoff. The ib_load flag stops the handlers from
 * rebuilding before Load fires, because readData needs the parent to be a uc_main.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing.Printing;

namespace mideNix
{
	/// <summary>
	/// 재무상태표
	/// </summary>
	public class uc_balanceSheet : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ComboBox comboBoxMonth;
		private System.Windows.Forms.ComboBox comboBoxYear;
		/// <summary>
		/// Report grid; loadData only ever appends rows to it, and readData calls Reset first so
		/// each rebuild starts empty.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Windows.Forms.PictureBox pictureBoxBg;
		/// <summary>
		/// Stays true until the Load event, so the combo box selections made in the constructor do
		/// not trigger readData before the control has a parent.
		/// </summary>
		private bool ib_load = true;
		private bool ib_chk = false;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label label1;
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox checkBoxBankChk;
		private System.Windows.Forms.CheckBox checkBoxCardChk;
		private System.Data.OleDb.OleDbConnection oleDbConnection3;
		private System.Data.OleDb.OleDbCommand oleDbCommand3;

		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Settlement period bounds as yyyyMMdd strings, written by readData and read by loadData;
        /// loadData falls back to is_dateTo as its cutoff, so readData has to run first.
        /// </summary>
        private string is_dateFrom = "";
        private string is_dateTo = "";

		/// <summary>
		/// Points connections and the DataWindow library at files next to the executable, then
		/// preselects the current year and month.
		/// </summary>
		public uc_balanceSheet()
		{
			InitializeComponent();

			string ls_path;

			ls_path = System.Windows.Forms.Application.StartupPath;

			// Connections 1 and 2 open the same data file; loadData keeps a reader open on
			// connection 1 while the balance helpers query through connection 2.
			this.oleDbConnection1.ConnectionString = ("Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:"
				+ ("Database Locking Mode=1;Data Source=\"" + (ls_path + ("\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1"))));
			this.oleDbConnection2.ConnectionString = ("Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:"
				+ ("Database Locking Mode=1;Data Source=\"" + (ls_path + ("\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1"))));
			// Loan records come from a separate file, used only by the loan query in loadData.
			this.oleDbConnection3.ConnectionString = ("Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:"
				+ ("Database Locking Mode=1;Data Source=\"" + (ls_path + ("\\lanrerelLoan.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD; Jet OLEDB:Global Bulk Transactions=1"))));

			// Replaces the design-time library path with one under the startup folder, so the
			// report definition is found wherever the program is installed.
			this.dw_list.LibraryList = (ls_path + "\\yuritdw.pbl");
			this.dw_list.DataWindowObject = "dw_balance_sheet";
			this.dw_list.SetRedrawOn();

			// The year list runs from 2000 to 2100, so the index is year minus 2000 (2024 gives
			// 24); a year outside that list would make the index out of range. These assignments
			// fire SelectedIndexChanged, which ib_load ignores at this point.
			comboBoxYear.SelectedIndex = DateTime.Now.Year - 2000;
			comboBoxMonth.SelectedIndex = DateTime.Now.Month - 1;
		}

		#region Component Designer generated code
		/// <summary>
		/// Releases designer components only on an explicit dispose, then lets the base control
		/// finish.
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

        /// <summary>
        /// Designer layout: the year and month pickers, print label and both checkboxes feed the
        /// handlers below, while dw_print, label1 and label2 start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_balanceSheet));
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.comboBoxMonth = new System.Windows.Forms.ComboBox();
            this.comboBoxYear = new System.Windows.Forms.ComboBox();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.pictureBoxBg = new System.Windows.Forms.PictureBox();
            this.labelPrint = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dw_print = new Sybase.DataWindow.DataWindowControl();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
            this.label2 = new System.Windows.Forms.Label();
            this.oleDbConnection3 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand3 = new System.Data.OleDb.OleDbCommand();
            this.checkBoxBankChk = new System.Windows.Forms.CheckBox();
            this.checkBoxCardChk = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_balance_sheet";
            this.dw_list.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_list.Location = new System.Drawing.Point(126, 33);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_list.Size = new System.Drawing.Size(686, 502);
            this.dw_list.TabIndex = 46;
            this.dw_list.Text = "dataWindowControl1";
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
            this.comboBoxMonth.Location = new System.Drawing.Point(28, 70);
            this.comboBoxMonth.Name = "comboBoxMonth";
            this.comboBoxMonth.Size = new System.Drawing.Size(77, 20);
            this.comboBoxMonth.TabIndex = 53;
            this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
            // 
            // comboBoxYear
            // 
            this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYear.Items.AddRange(new object[] {
            "2000 년",
            "2001 년",
            "2002 년",
            "2003 년",
            "2004 년",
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
            this.comboBoxYear.Location = new System.Drawing.Point(28, 47);
            this.comboBoxYear.Name = "comboBoxYear";
            this.comboBoxYear.Size = new System.Drawing.Size(77, 20);
            this.comboBoxYear.TabIndex = 52;
            this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
            // 
            // pictureBoxBg
            // 
            this.pictureBoxBg.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.Image")));
            this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxBg.Name = "pictureBoxBg";
            this.pictureBoxBg.Size = new System.Drawing.Size(820, 550);
            this.pictureBoxBg.TabIndex = 54;
            this.pictureBoxBg.TabStop = false;
            this.pictureBoxBg.Click += new System.EventHandler(this.pictureBoxBg_Click);
            // 
            // labelPrint
            // 
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
            this.labelPrint.Location = new System.Drawing.Point(28, 100);
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new System.Drawing.Size(77, 21);
            this.labelPrint.TabIndex = 55;
            this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(17, 472);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(139, 24);
            this.label1.TabIndex = 56;
            this.label1.Text = "재무 현황 용어 정의";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Visible = false;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // dw_print
            // 
            this.dw_print.DataWindowObject = "dw_financial_statement";
            this.dw_print.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_print.Location = new System.Drawing.Point(437, 289);
            this.dw_print.Name = "dw_print";
            this.dw_print.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_print.Size = new System.Drawing.Size(152, 85);
            this.dw_print.TabIndex = 57;
            this.dw_print.Text = "dataWindowControl1";
            this.dw_print.Visible = false;
            // 
            // label2
            // 
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
            this.label2.Location = new System.Drawing.Point(29, 397);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 21);
            this.label2.TabIndex = 58;
            this.label2.Visible = false;
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // checkBoxBankChk
            // 
            this.checkBoxBankChk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxBankChk.BackgroundImage")));
            this.checkBoxBankChk.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxBankChk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(254)))), ((int)(((byte)(209)))));
            this.checkBoxBankChk.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxBankChk.Image")));
            this.checkBoxBankChk.Location = new System.Drawing.Point(29, 143);
            this.checkBoxBankChk.Name = "checkBoxBankChk";
            this.checkBoxBankChk.Size = new System.Drawing.Size(80, 33);
            this.checkBoxBankChk.TabIndex = 59;
            this.checkBoxBankChk.Text = "해지/만기 통장 출력";
            this.checkBoxBankChk.CheckedChanged += new System.EventHandler(this.checkBoxBankChk_CheckedChanged);
            // 
            // checkBoxCardChk
            // 
            this.checkBoxCardChk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxCardChk.BackgroundImage")));
            this.checkBoxCardChk.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxCardChk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(254)))), ((int)(((byte)(209)))));
            this.checkBoxCardChk.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxCardChk.Image")));
            this.checkBoxCardChk.Location = new System.Drawing.Point(29, 185);
            this.checkBoxCardChk.Name = "checkBoxCardChk";
            this.checkBoxCardChk.Size = new System.Drawing.Size(80, 33);
            this.checkBoxCardChk.TabIndex = 60;
            this.checkBoxCardChk.Text = "해지 카드 출력";
            this.checkBoxCardChk.CheckedChanged += new System.EventHandler(this.checkBoxCardChk_CheckedChanged);
            // 
            // uc_balanceSheet
            // 
            this.Controls.Add(this.checkBoxCardChk);
            this.Controls.Add(this.checkBoxBankChk);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dw_print);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelPrint);
            this.Controls.Add(this.comboBoxMonth);
            this.Controls.Add(this.comboBoxYear);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.pictureBoxBg);
            this.Name = "uc_balanceSheet";
            this.Size = new System.Drawing.Size(820, 550);
            this.Load += new System.EventHandler(this.uc_financialStatement_Load);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Rebuilds the report for the newly chosen year, unless the control is still being
		/// constructed.
		/// </summary>
		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (ib_load)
			{
				return;
			} // if

			this.readData();
		} // method

		/// <summary>
		/// Same as the year handler, for a new month.
		/// </summary>
		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (ib_load)
			{
				return;
			} // if

			this.readData();
		} // method

		/// <summary>
		/// Returns an account's running balance up to and including as_toDate (yyyyMMdd): rows
		/// whose bankType is 1 add bankMoney and every other type subtracts it. For example,
		/// deposits of 100000 and 50000 and a withdrawal of 30000 give 120000. An account with no
		/// rows gives 0.
		/// </summary>
		private long getRemainedMoney(int ai_bank, string as_toDate)
		{
			string ls_sql;
			long ll_total = 0;
			bool lb_open = false;

			// Opens connection 2 only if it is closed and records that, so the connection is
			// closed at the end only when this call opened it; callers that already hold it open
			// keep it open.
			if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection2.Open();
				lb_open = true;
			} // if

			ll_total = 0;

			ls_sql = " select ";
			ls_sql = ls_sql + "\t\tbankMoney, bankType ";
			ls_sql = ls_sql + "\tfrom ";
			ls_sql = ls_sql + "\t\tbankDetail ";
			ls_sql = ls_sql + "\twhere ";
			ls_sql = ls_sql + "\t\tbankID = ?";
			// Dates are stored as a month part and a day part that are concatenated here and
			// compared as strings, which orders correctly only because both sides are zero-padded
			// yyyyMMdd.
			ls_sql = ls_sql + "\t\tand bankDate+bankDateDay between '00000000' and ?";
			ls_sql = ls_sql + "\torder by bankDate+bankDateDay asc";

			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection2);
			this.oleDbCommand2.Parameters.AddWithValue("@bankID", ai_bank);
			this.oleDbCommand2.Parameters.AddWithValue("@toDate", as_toDate);
			OleDbDataReader lReader = this.oleDbCommand2.ExecuteReader();
			// The values are read as Int32 but summed into a long, so the total can exceed the
			// range of a single entry.
			while (lReader.Read())
			{
				if (lReader.GetInt32(1) == 1)
				{
					ll_total = ll_total + lReader.GetInt32(0);
				}
				else
				{
					ll_total = ll_total - lReader.GetInt32(0);
				} // if
			} // while
			lReader.Close();
			this.oleDbCommand2.Dispose();

			if (lb_open)
			{
				this.oleDbConnection2.Close();
			} // if

			return ll_total;
		} // method

		/// <summary>
		/// Same signed sum as getRemainedMoney, limited to rows with treeid 0 and a negative
		/// cardid, that is, movements tied to no category and no card; loadData uses it to measure
		/// untracked account changes.
		/// </summary>
		private long getRemainedMoney2(int ai_bank, string as_toDate)
		{
			string ls_sql;
			long ll_total = 0;
			bool lb_open = false;

			if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection2.Open();
				lb_open = true;
			} // if

			ll_total = 0;

			ls_sql = " select ";
			ls_sql = ls_sql + "\t\tbankMoney, bankType ";
			ls_sql = ls_sql + "\tfrom ";
			ls_sql = ls_sql + "\t\tbankDetail ";
			ls_sql = ls_sql + "\twhere ";
			ls_sql = ls_sql + "\t\tbankID = ?";
			ls_sql = ls_sql + "\t\tand treeid = 0 ";
			ls_sql = ls_sql + "\t\tand cardid < 0 ";
			ls_sql = ls_sql + "\t\tand bankDate+bankDateDay between '00000000' and ?";
			ls_sql = ls_sql + "\torder by bankDate+bankDateDay asc";

			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection2);
			this.oleDbCommand2.Parameters.AddWithValue("@bankID", ai_bank);
			this.oleDbCommand2.Parameters.AddWithValue("@toDate", as_toDate);
			OleDbDataReader lReader = this.oleDbCommand2.ExecuteReader();
			while (lReader.Read())
			{
				if (lReader.GetInt32(1) == 1)
				{
					ll_total = ll_total + lReader.GetInt32(0);
				}
				else
				{
					ll_total = ll_total - lReader.GetInt32(0);
				} // if
			} // while
			lReader.Close();
			this.oleDbCommand2.Dispose();

			if (lb_open)
			{
				this.oleDbConnection2.Close();
			} // if

			return ll_total;
		} // method

		/// <summary>
		/// Prints the balance sheet through the printer dialog and reports any failure as a printer
		/// connection problem.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			// Commits any value still being edited in the grid, so it is included in the printout.
			this.dw_list.AcceptText();

			try
			{
				this.dw_list.PrintDialog();
			}
			catch (Exception err)
			{
				string errMsg = err.Message;
				MessageBox.Show("프린터 연결 상태를 확인하여주십시오.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} // try
		} // method

		/// <summary>
		/// Derives the settlement period for the chosen month, writes the title, print date and
		/// period texts, then reloads the rows through loadData.
		/// </summary>
		public void readData()
		{
			string ls_today;
			string ls_settleDayFrom;
			string ls_hourDay;

			// Builds today's date as yyyy/MM/dd for display; the month and day are padded by hand,
			// and the same string minus its slashes becomes a number below.
			ls_today = DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString();
			// Assumes the parent is a uc_main whose settlement start is a yyyyMMdd-style string;
			// only characters 6 and 7, the day, are used.
			ls_settleDayFrom = ((uc_main) this.Parent).getSettleDayFrom();
			ls_hourDay = ls_settleDayFrom.Substring(6, 2);
			int li_settleDayFrom = Convert.ToInt32(ls_hourDay);
			if (ls_today.Length == 6)
			{
				ls_today = DateTime.Now.Year.ToString() + "/0" + DateTime.Now.Month.ToString();
			} // if
			if (DateTime.Now.Day < 10)
			{
				ls_today = ls_today + "/0" + DateTime.Now.Day.ToString();
			}
			else
			{
				ls_today = ls_today + "/" + DateTime.Now.Day.ToString();
			} // if
			int i_year                            = this.comboBoxYear.SelectedIndex + 2000;
			int i_month                           = this.comboBoxMonth.SelectedIndex + 1;
		
			// A settlement day of 01 means calendar months, for example February 2024 gives
			// 20240201 to 20240229.
			if (ls_hourDay == "01")
			{
				is_dateFrom = i_year.ToString() + i_month.ToString();
				if (is_dateFrom.Length == 5)
				{
					is_dateFrom = i_year.ToString() + "0" + i_month.ToString();
				} // if
				is_dateTo = is_dateFrom;
				
				is_dateFrom = is_dateFrom + "01";
				
				// DaysInMonth is always 28 to 31, so the day count is appended as two digits.
				if (DateTime.DaysInMonth(i_year, i_month) > 10)
				{
					is_dateTo = is_dateTo + System.DateTime.DaysInMonth(i_year, i_month).ToString();
				}
				else
				{
					is_dateTo = is_dateTo + "0" + System.DateTime.DaysInMonth(i_year, i_month).ToString();
				} // if
			}
			else
			{
				// For settlement days 2 to 15, the period starts in the chosen month and ends the
				// day before the same day of the next month, for example day 5 of March 2024 gives
				// 20240305 to 20240404, and December 2024 with day 10 gives 20241210 to 20250109.
				if (li_settleDayFrom < 16)
				{
					is_dateFrom = i_year.ToString() + i_month.ToString();
					if (is_dateFrom.Length == 5)
					{
						is_dateFrom = i_year.ToString() + "0" + i_month.ToString();
					} // if
					
					if (li_settleDayFrom < 10)
					{
						is_dateFrom = is_dateFrom + "0" + li_settleDayFrom.ToString();
					}
					else
					{
						is_dateFrom = is_dateFrom + li_settleDayFrom.ToString();
					} // if
					
					// Rolls month 13 into January of the next year, which is why i_year and
					// i_month are changed here and restored further down.
					i_month = i_month + 1;
					if (i_month == 13)
					{
						i_year = i_year + 1;
						i_month = 1;
					} // if
					// The end day is one less than the start day; since this branch starts at 2 or
					// more, the end day is at least 1.
					li_settleDayFrom = li_settleDayFrom - 1;

					is_dateTo = i_year.ToString() + i_month.ToString();
					if (is_dateTo.Length == 5)
					{
						is_dateTo = i_year.ToString() + "0" + i_month.ToString();
					} // if
				
					if (li_settleDayFrom < 10)
					{
						is_dateTo = is_dateTo + "0" + li_settleDayFrom.ToString();
					}
					else
					{
						is_dateTo = is_dateTo + li_settleDayFrom.ToString();
					} // if
				}
				else
				{
					// For settlement days 16 and later the period starts in the previous month,
					// for example day 25 of March 2024 gives 20240225 to 20240324, and January
					// steps back to December of the previous year.
					i_month = i_month - 1;
					if (i_month == 0)
					{
						i_month = 12;
						i_year = i_year - 1;
					} // if
					
					is_dateFrom = i_year.ToString() + i_month.ToString();
					if (is_dateFrom.Length == 5)
					{
						is_dateFrom = i_year.ToString() + "0" + i_month.ToString();
					} // if

					if (li_settleDayFrom < 10)
					{
						is_dateFrom = is_dateFrom + "0" + li_settleDayFrom.ToString();
					}
					else
					{
						is_dateFrom = is_dateFrom + li_settleDayFrom.ToString();
					} // if

					i_month = i_month + 1;
					if (i_month == 13)
					{
						i_year = i_year + 1;
						i_month = 1;
					} // if

					li_settleDayFrom = li_settleDayFrom - 1;

					is_dateTo = i_year.ToString() + i_month.ToString();
					if (is_dateTo.Length == 5)
					{
						is_dateTo = i_year.ToString() + "0" + i_month.ToString();
					} // if

					if (li_settleDayFrom < 10)
					{
						is_dateTo = is_dateTo + "0" + li_settleDayFrom.ToString();
					}
					else
					{
						is_dateTo = is_dateTo + li_settleDayFrom.ToString();
					} // if
				} // if
			} // if
		
			// Restores the selected year and month, because the period branches above may have
			// shifted them by a month.
			i_year                            =	this.comboBoxYear.SelectedIndex + 2000;
			i_month                           =	this.comboBoxMonth.SelectedIndex + 1;

			// Clears the previous rows, since loadData only appends.
			this.dw_list.Reset();
			this.dw_list.Modify("t_title.text = '" + i_year.ToString() + " 년 " + i_month.ToString() + " 월 재무상태표'");
			this.dw_list.Modify("t_printdate.text = '출력일자 : " + ls_today + "'");
			// Both sides are yyyyMMdd integers, which stay below the Int32 limit. If the period
			// has not ended yet, for example today is 20240315 and the period ends 20240404, the
			// shown period stops at today instead of its end.
			if (Convert.ToInt32(ls_today.Replace("/", "")) < Convert.ToInt32(is_dateTo))
			{
				this.dw_list.Modify("t_days.text = '결산기간 : " + is_dateFrom.Substring(0, 4) + "/" + 
									is_dateFrom.Substring(4, 2) + "/" + is_dateFrom.Substring(6, 2) +  " ~ " + 
									ls_today + "'");
			}
			else
			{
				this.dw_list.Modify("t_days.text = '결산기간 : " + is_dateFrom.Substring(0, 4) + "/" + 
									is_dateFrom.Substring(4, 2) + "/" + is_dateFrom.Substring(6, 2) + " ~ " + 
									is_dateTo.Substring(0, 4) + "/" + is_dateTo.Substring(4, 2) + "/" + is_dateTo.Substring(6, 2) + "'");
			} // if

			// Must follow the period calculation, because loadData reads is_dateTo.
			this.loadData();
		} // method

		/// <summary>
		/// Returns an insurance product's value as of as_date: its stored total ai_nowTotal minus
		/// the sum of its noteDetail entries dated after as_date. For example, a total of 1000000
		/// with 200000 entered later gives 800000. A failed query or an empty sum counts as 0.
		/// </summary>
		private int getInsureTotal(int ai_iid, int ai_nowTotal, string as_date)
		{
			string ls_sql = "";
			int li_out = 0;

			string ls_temp = "";
			if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection2.Open();
			} // if

			ls_sql = " select ";
			ls_sql = ls_sql + "\t\tsum (noteValue) ";
			ls_sql = ls_sql + "\tfrom ";
			ls_sql = ls_sql + "\t\tnoteDetail ";
			ls_sql = ls_sql + "\twhere ";
			ls_sql = ls_sql + "\t\tinsureID = ?";
			// A strict greater-than, so entries on as_date itself stay in the value.
			ls_sql = ls_sql + "\t\tand noteDate + noteDateDay > ? ";

			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection2);
			this.oleDbCommand2.Parameters.AddWithValue("@insureID", ai_iid);
			this.oleDbCommand2.Parameters.AddWithValue("@date", as_date);

			try
			{
				// An empty sum comes back as DBNull, whose text is empty and is turned into 0
				// below; an exception, such as a null result, is treated the same way.
				ls_temp = this.oleDbCommand2.ExecuteScalar().ToString().Trim();
			}
			catch (Exception err)
			{
				ls_temp = "0";
			} // try

			this.oleDbCommand2.Dispose();
			// Closes connection 2 whether or not this call opened it, so a caller that relies on
			// it staying open has to reopen it.
			this.oleDbConnection2.Close();

			if (ls_temp.Trim() == "")
			{
				ls_temp = "0";
			} // if

			li_out = Convert.ToInt32(ls_temp);
			ai_nowTotal = ai_nowTotal - li_out;
			
			return ai_nowTotal;
		} // method

		/// <summary>
		/// Fills the grid in a fixed order. Savings and insurance rows come first, then investment
		/// accounts and a single cash row whose amount is calculated afterwards. Loan accounts,
		/// loans and card charges follow. notemoney holds the shown amount and realmoney its signed
		/// value for the totals: asset rows keep the sign and debt rows flip it.
		/// </summary>
		public void loadData()
		{
			string ls_sql = "";
			int li_row = 0;

			int i_year                            =	this.comboBoxYear.SelectedIndex + 2000;
			int i_month                           =	this.comboBoxMonth.SelectedIndex + 1;

			// The cutoff for all balances is today (yyyyMMdd) when the chosen month is the current
			// one; otherwise it is the end of the settlement period from readData.
			string ls_today = i_year.ToString() + i_month.ToString();
			if (ls_today.Length == 5)
			{
				ls_today = i_year.ToString() + "0" + i_month.ToString();
			} // if

			// Only the calendar month is compared, so with a late settlement day the current
			// month's cutoff is today even though the period began in the previous month.
			if (i_year == DateTime.Now.Year)
			{
				if (i_month == DateTime.Now.Month)
				{
					if (DateTime.Now.Day < 10)
					{
						ls_today = ls_today + "0" + DateTime.Now.Day.ToString();
					}
					else
					{
						ls_today = ls_today + DateTime.Now.Day.ToString();
					} // if
				}
				else
				{
					ls_today = this.is_dateTo;
				} // if
			}
			else
			{
				ls_today = this.is_dateTo;
			} // if

			//자산(순자산)
			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			} // if

			//재산 - 예적금 (순자산)
			ls_sql = " select ";
			ls_sql = ls_sql + "\t\tbankName, bankdate, bankid ";
			ls_sql = ls_sql + " from ";
			ls_sql = ls_sql + "\t\tbankTable ";
			ls_sql = ls_sql + "\twhere ";
			ls_sql = ls_sql + "\t\t(accountType = 0 or accountType = 1)";
			ls_sql = ls_sql + "\t\tand bankVisible = 1 ";
			// Unless the closed-account checkbox is ticked, only accounts with bankStatus Y are
			// listed.
			if (!this.checkBoxBankChk.Checked)
			{
				ls_sql = ls_sql + "\t\tand bankStatus = 'Y' ";
			} // if

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			OleDbDataReader lReader = this.oleDbCommand1.ExecuteReader();
			
			while (lReader.Read())
			{
				// InsertRow with 0 appends after the last row; DataWindow row numbers start at 1.
				li_row                        =	this.dw_list.InsertRow(0);
				
				this.dw_list.SetItemString(li_row, "group1", "순자산");
				this.dw_list.SetItemString(li_row, "group2", "자산");
				this.dw_list.SetItemString(li_row, "group3", "저축");

				this.dw_list.SetItemString(li_row, "notename", lReader.GetString(0));
				this.dw_list.SetItemString(li_row, "notedate", lReader.GetString(1));
				// The account balance up to the cutoff, read through connection 2 while this
				// reader keeps connection 1 busy.
				this.dw_list.SetItemDouble(li_row, "notemoney", this.getRemainedMoney(lReader.GetInt32(2), ls_today));
				this.dw_list.SetItemDouble(li_row, "realmoney", this.dw_list.GetItemDouble(li_row, "notemoney"));
			} // while
			lReader.Close();
			this.oleDbCommand1.Dispose();

			//가입자산 (자산)
			ls_sql = "";
			ls_sql = " select ";
			// Column 1 is a blank literal, so the column positions line up with the account
			// queries; only the name, id and stored total are used.
			ls_sql = ls_sql + "\t\tit.iname, ' ', it.iid, it.itotal ";
			ls_sql = ls_sql + "\tfrom ";
			ls_sql = ls_sql + "\t\tinsureTable it";
			ls_sql = ls_sql + "\twhere ";
			ls_sql = ls_sql + "\t\tit.insureType = 1 ";
			ls_sql = ls_sql + "     and it.insurestatus = 1 ";

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			lReader = this.oleDbCommand1.ExecuteReader();
			
			while (lReader.Read())
			{
				li_row                        =	this.dw_list.InsertRow(0);
				
				this.dw_list.SetItemString(li_row, "group1", "순자산");
				this.dw_list.SetItemString(li_row, "group2", "자산");
				this.dw_list.SetItemString(li_row, "group3", "저축");

				this.dw_list.SetItemString(li_row, "notename", lReader.GetString(0));
				this.dw_list.SetItemString(li_row, "notedate", " ");
				// Value at the cutoff is the stored total minus contributions entered after the
				// cutoff; getInsureTotal closes connection 2 when it finishes.
				this.dw_list.SetItemDouble(li_row, "notemoney", this.getInsureTotal(lReader.GetInt32(2), lReader.GetInt32(3), ls_today));
				this.dw_list.SetItemDouble(li_row, "realmoney", this.dw_list.GetItemDouble(li_row, "notemoney"));
			} // while
			lReader.Close();
			this.oleDbCommand1.Dispose();

			// 집계 통장 (투자)
			ls_sql = " select ";
			ls_sql = ls_sql + "\t\tbankName, bankdate, bankid ";
			ls_sql = ls_sql + " from ";
			ls_sql = ls_sql + "\t\tbankTable ";
			ls_sql = ls_sql + "\twhere ";
			// Account types 3 and 4 are listed under the investment group with the same balance
			// rule as savings.
			ls_sql = ls_sql + "\t\t(accountType = 3 or accountType = 4)";
			ls_sql = ls_sql + "\t\tand bankVisible = 1 ";
			if (!this.checkBoxBankChk.Checked)
			{
				ls_sql = ls_sql + "\t\tand bankStatus = 'Y' ";
			} // if
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			lReader = this.oleDbCommand1.ExecuteReader();
			
			while (lReader.Read())
			{
				li_row                        =	this.dw_list.InsertRow(0);
				
				this.dw_list.SetItemString(li_row, "group1", "순자산");
				this.dw_list.SetItemString(li_row, "group2", "자산");
				this.dw_list.SetItemString(li_row, "group3", "투자");

				this.dw_list.SetItemString(li_row, "notename", lReader.GetString(0));
				this.dw_list.SetItemString(li_row, "notedate", lReader.GetString(1));
				this.dw_list.SetItemDouble(li_row, "notemoney", this.getRemainedMoney(lReader.GetInt32(2), ls_today));
				this.dw_list.SetItemDouble(li_row, "realmoney", this.dw_list.GetItemDouble(li_row, "notemoney"));
			} // while
			lReader.Close();
			this.oleDbCommand1.Dispose();

			//현금 (순자산)
			li_row = this.dw_list.InsertRow(0);
			
			this.dw_list.SetItemString(li_row, "group1", "순자산");
			this.dw_list.SetItemString(li_row, "group2", "자산");
			this.dw_list.SetItemString(li_row, "group3", "현금");

			//수입
			long ll_total = 0;

			ls_sql = " select ";
			ls_sql = ls_sql + "\t\tsum(t1.noteValue) ";
			ls_sql = ls_sql + "\tfrom ";
			ls_sql = ls_sql + "\t\tnoteDetail t1, treeTable t2";
			ls_sql = ls_sql + "\twhere ";
			ls_sql = ls_sql + "\t\tt2.treeType = '수입' ";
			ls_sql = ls_sql + "\t\tand t1.payType = 0 ";
			ls_sql = ls_sql + "\t\tand t1.nodeID = t2.treeID ";
			ls_sql = ls_sql + "\t\tand t1.payDate + t1.payDateDay <= ?";

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.Parameters.AddWithValue("@today", ls_today);
			ll_total = 0;
			// Sum of income entries with payType 0 up to the cutoff; an empty sum yields empty
			// text and counts as 0.
			string ls_chk = this.oleDbCommand1.ExecuteScalar().ToString();
			this.oleDbCommand1.Dispose();
			// If the result were empty text, Convert.ToInt64 would throw, which is why it is
			// checked first.
			if (ls_chk.Trim() == "")
			{
				ll_total = 0;
			}
			else
			{
				ll_total = Convert.ToInt64(ls_chk);
			} // if

			//지출
			ls_sql = "";
			ls_sql = ls_sql + " select ";
			ls_sql = ls_sql + "\t\tsum(t1.noteValue) ";
			ls_sql = ls_sql + "\tfrom ";
			ls_sql = ls_sql + "\t\tnoteDetail t1, treeTable t2";
			ls_sql = ls_sql + "\twhere ";
			ls_sql = ls_sql + "\t\tt2.treeType = '지출' ";
			ls_sql = ls_sql + "\t\tand t1.payType = 0 ";
			ls_sql = ls_sql + "\t\tand t1.nodeID = t2.treeID ";
			ls_sql = ls_sql + "\t\tand t1.payDate + t1.payDateDay <= ?";

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.Parameters.AddWithValue("@today", ls_today);

			long ll_chk = 0;
			ll_chk = 0;
			ls_chk = this.oleDbCommand1.ExecuteScalar().ToString();
			this.oleDbCommand1.Dispose();
			if (ls_chk.Trim() == "")
			{
				ll_chk = 0;
			}
			else
			{
				ll_chk = Convert.ToInt64(ls_chk);
			} // if

			//통장
			ls_sql = "";
			ls_sql = ls_sql + " select ";
			ls_sql = ls_sql + "\t\tbankID, bankMoney ";
			ls_sql = ls_sql + "\tfrom ";
			ls_sql = ls_sql + "\t\tbankTable ";

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);

			// ll_total2 collects, over every bankTable row regardless of type, visibility or
			// status, each account's untracked movements minus its opening entry.
			long ll_total2 = 0;
			long ll_sub1 = 0;
			long ll_minID = 0;
			
			try
			{
				lReader = this.oleDbCommand1.ExecuteReader();
			
				while (lReader.Read())
				{
					// Kept open for the whole loop so getRemainedMoney2 sees an open connection
					// and leaves it open; it is closed after the loop.
					if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed)
					{
						this.oleDbConnection2.Open();
					} // if

					ls_sql = "";
					ls_sql = ls_sql + " select ";
					ls_sql = ls_sql + "\t\tmin (bankdetailid) ";
					ls_sql = ls_sql + "\tfrom ";
					ls_sql = ls_sql + "\t\tbankDetail ";
					ls_sql = ls_sql + "\twhere ";
					ls_sql = ls_sql + "\t\tbankid = ?";

					this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection2);
					this.oleDbCommand2.Parameters.AddWithValue("@bankID", lReader.GetInt32(0));

					try
					{
						// Earliest detail row of the account; an account with no rows gives empty
						// text, Convert fails and the id becomes -1, which the next query cannot
						// match.
						ll_minID = Convert.ToInt32(this.oleDbCommand2.ExecuteScalar().ToString());
					}
					catch (Exception errMin)
					{
						string errmsg = errMin.Message;
						ll_minID = -1;
					} // try

					this.oleDbCommand2.Dispose();

					ls_sql = "";
					ls_sql = ls_sql + "	select ";
					ls_sql = ls_sql + "\t\tbankMoney ";
					ls_sql = ls_sql + "\tfrom ";
					ls_sql = ls_sql + "\t\tbankDetail ";
					ls_sql = ls_sql + "\twhere ";
					ls_sql = ls_sql + "\t\tbankdetailid = ?";
					ls_sql = ls_sql + "\t\tand treeid = 0 ";
					ls_sql = ls_sql + "\t\tand cardid = -1 ";
					// The earliest row counts as an opening amount only if it has no category,
					// card id -1 and a date on or before the cutoff; otherwise the subtraction is
					// 0.
					ls_sql = ls_sql + "\t\tand bankDate + bankDateDay <= ?";

					try 
					{
						this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection2);
						this.oleDbCommand2.Parameters.AddWithValue("@bankDetailID", Convert.ToInt32(ll_minID));
						this.oleDbCommand2.Parameters.AddWithValue("@today", ls_today);
						// ll_minID is reused to hold the opening amount instead of the id; a
						// missing row gives a null scalar, ToString throws and the catch sets 0.
						ll_minID = Convert.ToInt32(this.oleDbCommand2.ExecuteScalar().ToString());
					}
					catch (Exception errBalance)
					{
						string errmsg = errBalance.Message;
						ll_minID = 0;
					} // try

					this.oleDbCommand2.Dispose();

					// Example: untracked movements of 1500000, of which 1000000 is the opening
					// entry, add 500000 to ll_total2.
					ll_sub1 = this.getRemainedMoney2(lReader.GetInt32(0), ls_today) - ll_minID;

					ll_total2 = ll_total2 + ll_sub1;
				} // while
				lReader.Close();
			}
			catch (Exception err)
			{
				// On any failure the method closes everything, shows the error and returns, so the
				// cash amount, loans and card rows are left out of the report.
				lReader.Close();
				this.oleDbConnection2.Close();
				this.oleDbCommand1.Dispose();
				this.oleDbConnection1.Close();
				MessageBox.Show(err.Message, "알림 [Msg:006]");
				return;
			} // try

			this.oleDbConnection2.Close();
			this.oleDbCommand1.Dispose();
		
			//재산 기타 (순자산)
			long ll_etc = -ll_total2;
			
			// Cash is income minus expenses minus untracked movements plus asset-type entries
			// (added below). For example, 5000000 income, 3000000 expenses, 500000 untracked and
			// 200000 assets give 1700000.
			long ll_total3 = (ll_total - ll_chk) + ll_etc;

			//자산
			ls_sql = "";
			ls_sql = ls_sql + " select ";
			ls_sql = ls_sql + "\t\tsum(t1.noteValue) ";
			ls_sql = ls_sql + "\tfrom ";
			ls_sql = ls_sql + "\t\tnoteDetail t1, treeTable t2";
			ls_sql = ls_sql + "\twhere ";
			ls_sql = ls_sql + "\t\tt2.treeType = '자산' ";
			ls_sql = ls_sql + "\t\tand t1.payType = 0 ";
			ls_sql = ls_sql + "\t\tand t1.nodeID = t2.treeID ";
			ls_sql = ls_sql + "\t\tand t1.payDate + t1.payDateDay <= ?";

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.Parameters.AddWithValue("@today", ls_today);
			long ll_total4 = 0;
			try
			{
				// A failed or empty sum of asset-type entries counts as 0.
				ll_total4 = Convert.ToInt64(this.oleDbCommand1.ExecuteScalar().ToString());
			}
			catch(Exception err2)
			{
				ll_total4 = 0;
				string errMsg = err2.Message;
			} // try

			this.oleDbCommand1.Dispose();
			
			ll_total3 = ll_total3 + ll_total4;
			
			// li_row still points at the cash row inserted earlier, because nothing has been
			// appended since.
			this.dw_list.SetItemDouble(li_row, "notemoney", ll_total3);
			this.dw_list.SetItemDouble(li_row, "realmoney", this.dw_list.GetItemDouble(li_row, "notemoney"));

			//자산 - 마통/입출금통장 (순자산 - 부채)
			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			} // if

			ls_sql = " select ";
			ls_sql = ls_sql + "\t\tbankName, bankdate, bankid ";
			ls_sql = ls_sql + " from ";
			ls_sql = ls_sql + "\t\tbankTable ";
			ls_sql = ls_sql + "\twhere ";
			ls_sql = ls_sql + "\t\taccountType = 2";
			ls_sql = ls_sql + "\t\tand bankVisible = 1 ";
			if (!this.checkBoxBankChk.Checked)
			{
				ls_sql = ls_sql + "\t\tand bankStatus = 'Y' ";
			} // if

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			lReader = this.oleDbCommand1.ExecuteReader();

			while (lReader.Read())
			{
				li_row                        =	this.dw_list.InsertRow(0);
				
				this.dw_list.SetItemString(li_row, "group1", "순자산");
				this.dw_list.SetItemString(li_row, "group2", "부채");
				this.dw_list.SetItemString(li_row, "group3", "대출통장");
				
				this.dw_list.SetItemString(li_row, "notename", lReader.GetString(0));
				this.dw_list.SetItemString(li_row, "notedate", lReader.GetString(1));
				// Type 2 accounts are liabilities: the shown amount is the negated balance, so an
				// overdrawn balance of -300000 appears as 300000 and realmoney becomes -300000.
				this.dw_list.SetItemDouble(li_row, "notemoney", -this.getRemainedMoney(lReader.GetInt32(2), ls_today));
				// Negating a negated value gives realmoney the account's original balance; the
				// other debt groups negate notemoney the same way.
				this.dw_list.SetItemDouble(li_row, "realmoney", -this.dw_list.GetItemDouble(li_row, "notemoney"));
			} // while
			lReader.Close();
			this.oleDbCommand1.Dispose();

			//[대출관리] loanList
			//대출관리 = loanList.테이블
			ls_sql = "";
			ls_sql = ls_sql + " select ";
			ls_sql = ls_sql + "\t\tloanName, loanpaytotal, loanid, loantotal, loandate, loanoriginal ";
			ls_sql = ls_sql + "\tfrom ";
			ls_sql = ls_sql + "\t\tloanList ";
			ls_sql = ls_sql + " where ";
			ls_sql = ls_sql + "\t\tloanstatus = 1 ";

			// Loans live in a separate database, lanrerelLoan.mdb, opened through oleDbConnection3.
			if (this.oleDbConnection3.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection3.Open();
			} // if

			// This query runs on the loan database through connection 3; the repayments later are
			// summed from the main database on connection 1.
			this.oleDbCommand3 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection3);
			lReader = this.oleDbCommand3.ExecuteReader();

			while (lReader.Read())
			{
				li_row                        =	this.dw_list.InsertRow(0);
				
				this.dw_list.SetItemString(li_row, "group1", "순자산");
				this.dw_list.SetItemString(li_row, "group2", "부채");
				this.dw_list.SetItemString(li_row, "group3", "대출");

				this.dw_list.SetItemDouble(li_row, "loanid", lReader.GetInt32(2));
				this.dw_list.SetItemString(li_row, "notename", lReader.GetString(0));
				this.dw_list.SetItemString(li_row, "notedate", lReader.GetString(4));
				// Starting figure is loanpaytotal plus loanoriginal minus loantotal, for example
				// 500000 + 10000000 - 10300000 gives 200000; recorded repayments are subtracted in
				// the next loop.
				this.dw_list.SetItemDouble(li_row, "notemoney", lReader.GetInt32(1) + lReader.GetInt32(5) - lReader.GetInt32(3));
				this.dw_list.SetItemDouble(li_row, "realmoney", -this.dw_list.GetItemDouble(li_row, "notemoney"));
			} // while
			lReader.Close();
			this.oleDbCommand3.Dispose();

			//계산된 상환금액 갱신
			int li_temp = 0;
			int li_pay = 0;
			// Walks every row from 1 to RowCount, and only rows with a nonzero loanid, that is,
			// the loan rows just added, are adjusted.
			for (li_row = 1; li_row < this.dw_list.RowCount + 1; li_row++)
			{
				// Loan rows are found by their stored loanid, so the adjustment does not depend on
				// where they sit in the grid.
				if (this.dw_list.GetItemDouble(li_row, "loanid") != 0)
				{
					li_temp = Convert.ToInt32(this.dw_list.GetItemDouble(li_row, "notemoney"));
					ls_sql = "";
					ls_sql = ls_sql + " select ";
					ls_sql = ls_sql + "\t\tsum (noteValue) ";
					ls_sql = ls_sql + "\tfrom ";
					ls_sql = ls_sql + "\t\tnoteDetail ";
					ls_sql = ls_sql + "\twhere ";
					ls_sql = ls_sql + "\t\tloanID = ?";

					this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
					this.oleDbCommand1.Parameters.AddWithValue("@loanID", Convert.ToInt32(this.dw_list.GetItemDouble(li_row, "loanid")));

					li_pay = 0;
					try
					{
						// Sum of noteDetail entries for the loan; no entries or a failure counts
						// as 0. Continuing the example, 50000 repaid leaves 150000 and realmoney
						// -150000.
						li_pay = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
					}
					catch (Exception err)
					{
						li_pay = 0;
						string errmsg = err.Message;
					} // try

					this.oleDbCommand1.Dispose();

					// Amounts go through int here, so a loan amount beyond the Int32 range would
					// make the conversion fail.
					li_temp = li_temp - li_pay;
					this.dw_list.SetItemDouble(li_row, "notemoney", li_temp);
					this.dw_list.SetItemDouble(li_row, "realmoney", -this.dw_list.GetItemDouble(li_row, "notemoney"));
				} // if
			} // for

			// Connection 3 is closed only after the loop, although the loop itself uses connection
			// 1.
			this.oleDbConnection3.Close();
		
			//카드 명세서
			string ls_cardDate = this.is_dateTo;
			ls_sql = "";
			ls_sql = ls_sql + " select ";
			ls_sql = ls_sql + "\t\tcData.cardMemo, bDetail.bankmoney, bDetail.bankDate, bDetail.bankDateDay";
			ls_sql = ls_sql + "\tfrom ";
			ls_sql = ls_sql + "\t\tcardTable cData, bankTable bData, bankDetail bDetail";
			ls_sql = ls_sql + "\twhere ";
			ls_sql = ls_sql + "\t\tcData.cardid = bDetail.cardid ";
			ls_sql = ls_sql + "\t\tand bDetail.cardid > 0 ";
			ls_sql = ls_sql + "\t\tand cData.cardType = 2 ";
			ls_sql = ls_sql + "\t\tand bDetail.bankid = bdata.bankid ";
			if (!this.checkBoxCardChk.Checked)
			{
				ls_sql = ls_sql + "\t\tand cardStatus = 'Y' ";
			} // if

			// i_year and i_month here are still the selected values, so this picks the cutoff and
			// the comparison for the current month.
			if (i_year == DateTime.Now.Year)
			{
				if (i_month == DateTime.Now.Month)
				{
					ls_sql = ls_sql + "\t\tand bDetail.bankDate + bDetail.bankDateDay >= ?";
					ls_cardDate = ls_today;
				}
				else
				{
					ls_sql = ls_sql + "\t\tand bDetail.bankDate + bDetail.bankDateDay > ?";
				} // if
			}
			else
			{
				ls_sql = ls_sql + "\t\tand bDetail.bankDate + bDetail.bankDateDay > ?";
			} // if
			
			ls_sql = ls_sql + "\torder by ";
			ls_sql = ls_sql + "\t\tbDetail.bankDate + bDetail.bankDateDay asc ";

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.Parameters.AddWithValue("@cardDate", ls_cardDate);

			try
			{
				lReader = this.oleDbCommand1.ExecuteReader();

				while (lReader.Read())
				{
					li_row = this.dw_list.InsertRow(0);
				
					this.dw_list.SetItemString(li_row, "group1", "순자산");
					this.dw_list.SetItemString(li_row, "group2", "부채");
					this.dw_list.SetItemString(li_row, "group3", "신용카드");

					this.dw_list.SetItemString(li_row, "notename", lReader.GetString(0));
					// notedate joins the month part and the day part into one yyyyMMdd string.
					this.dw_list.SetItemString(li_row, "notedate", lReader.GetString(2) + lReader.GetString(3));
					this.dw_list.SetItemDouble(li_row, "notemoney", lReader.GetInt32(1));
					// Card charges are debts, so their signed value is the negated amount.
					this.dw_list.SetItemDouble(li_row, "realmoney", -this.dw_list.GetItemDouble(li_row, "notemoney"));
				} // while
				lReader.Close();
			}
			catch (Exception err4)
			{
				// A failed card query is reported but does not stop the report; the rows added
				// before it stay.
				MessageBox.Show(err4.Message);
			} // try

			this.oleDbCommand1.Dispose();

			this.oleDbConnection1.Close();
		} // method

		/// <summary>
		/// Same signed sum as getRemainedMoney, but only from the start of as_toDate's year:
		/// 20240315 gives the range 20240000 to 20240315, a year-to-date movement.
		/// </summary>
		private long getRemainedMoney3(int ai_bank, string as_toDate)
		{
			string ls_sql;
			long ll_total = 0;
			bool lb_open = false;

			if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection2.Open();
				lb_open = true;
			} // if

			ll_total = 0;

			ls_sql = " select ";
			ls_sql = ls_sql + "\t\tbankMoney, bankType ";
			ls_sql = ls_sql + "\tfrom ";
			ls_sql = ls_sql + "\t\tbankDetail ";
			ls_sql = ls_sql + "\twhere ";
			ls_sql = ls_sql + "\t\tbankID = ?";
			ls_sql = ls_sql + "\t\tand bankDate+bankDateDay between ? and ?";
			ls_sql = ls_sql + "\torder by bankDate+bankDateDay asc";

			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection2);
			this.oleDbCommand2.Parameters.AddWithValue("@bankID", ai_bank);
			// The yyyy0000 lower bound sorts before every real date of that year, so the whole
			// year up to as_toDate is included.
			this.oleDbCommand2.Parameters.AddWithValue("@fromDate", as_toDate.Substring(0, 4) + "0000");
			this.oleDbCommand2.Parameters.AddWithValue("@toDate", as_toDate);
			OleDbDataReader lReader = this.oleDbCommand2.ExecuteReader();
			while (lReader.Read())
			{
				if (lReader.GetInt32(1) == 1)
				{
					ll_total = ll_total + lReader.GetInt32(0);
				}
				else
				{
					ll_total = ll_total - lReader.GetInt32(0);
				} // if
			} // while
			lReader.Close();
			this.oleDbCommand2.Dispose();

			if (lb_open)
			{
				this.oleDbConnection2.Close();
			} // if

			return ll_total;
		} // method

		/// <summary>
		/// From here on, the pickers and checkboxes rebuild the report whenever they change.
		/// </summary>
		private void uc_financialStatement_Load(object sender, System.EventArgs e)
		{
			ib_load = false;
		} // method

		private void label1_Click(object sender, System.EventArgs e)
		{
			
		}

		private void labelLoad_Click(object sender, System.EventArgs e)
		{
		}

		private void pictureBoxBg_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Swaps the DataWindow object away and back, which reloads the dw_balance_sheet
		/// definition. It then makes the grid one pixel taller, shows the new height and rebuilds
		/// the report.
		/// </summary>
		private void label2_Click(object sender, System.EventArgs e)
		{
			string ls_path;
			ls_path = System.Windows.Forms.Application.StartupPath;
			this.dw_list.LibraryList = (ls_path + "\\yuritdw.pbl");
			// Setting DataWindowObject loads that definition into the control, so both
			// assignments, in this order, leave dw_balance_sheet as the one in use.
			this.dw_list.DataWindowObject = "dw_opennote";
			this.dw_list.LibraryList = (ls_path + "\\yuritdw.pbl");
			this.dw_list.DataWindowObject = "dw_balance_sheet";
			
			// Each click adds one pixel to the grid height, so repeated clicks keep enlarging it.
			this.dw_list.Size = new Size(this.dw_list.Width,this.dw_list.Height + 1);
			MessageBox.Show(this.dw_list.Size.Height.ToString());
			
			this.readData();

		}

		/// <summary>
		/// Toggling whether closed or matured accounts are shown rebuilds the report, because the
		/// account queries add their status filter from this checkbox.
		/// </summary>
		private void checkBoxBankChk_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.ib_load)
			{
				return;
			} // if

			this.readData();
		}

		/// <summary>
		/// Toggling whether closed cards are shown rebuilds the report, because the card query
		/// reads this checkbox.
		/// </summary>
		private void checkBoxCardChk_CheckedChanged(object sender, System.EventArgs e)
		{
            if (this.ib_load)
            {
                return;
            } // if

            this.readData();
        } // method

    } // class
} // namespace
