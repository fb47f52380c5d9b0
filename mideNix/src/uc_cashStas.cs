/*
 * Builds a day-by-day cash flow table from a household ledger kept in a Jet database, and lets the
 * user export it to Excel or print it. On load it sets the range from the first of the current
 * month to today and reads a setup flag that decides whether notes are matched by note date or pay
 * date. The search label walks every calendar day in the range, appends one grid row per day and
 * has calculDay fill that row's cash columns and running remainder with aggregate queries. Queries
 * nested inside an open reader go to a second connection; the balance helpers close it only if
 * they opened it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data;
using System.Data.OleDb;

namespace mideNix
{
	/// <summary>
	/// Holds the date inputs, the visible grid and a hidden print grid. All database work runs
	/// inside UI event handlers, so a long range blocks the control while the loading form shows
	/// progress.
	/// </summary>
	public class uc_cashStas : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelBank;
		/// <summary>
		/// Main connection to the ledger file. The load handler and calculDay open it when it is
		/// closed and close it when they finish.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Second connection to the same file. It takes the queries issued while a reader on the
		/// main connection is still open, because one OLE DB connection serves one active reader at
		/// a time.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.Data.OleDb.OleDbConnection oleDbConnection3;
		private System.Data.OleDb.OleDbCommand oleDbCommand3;
		/// <summary>
		/// Visible grid with one row per calendar day. readData writes cdate and calculDay writes
		/// cin, cout, casset, ctobank, cfrombank and cremain.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxDateFrom;
		private System.Windows.Forms.TextBox textBoxDateTo;
		private System.Windows.Forms.Label labelFromDate;
		private System.Windows.Forms.Label labelLoadList;
		private System.Windows.Forms.Label labelToDate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelSaveExcel;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Label labelPrint;
		/// <summary>
		/// Hidden grid placed far outside the control. It only shows dw_list's rows through
		/// ShareData when printing.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Windows.Forms.Label labelGuide;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first, because it creates the connection and grid fields
		/// that are configured right after it.
		/// </summary>
		public uc_cashStas()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
						
			// The data files and the DataWindow library are found in the executable's folder. The
			// library path set in InitializeComponent is replaced here.
			string ls_path = System.Windows.Forms.Application.StartupPath;
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_path + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			this.oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_path + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			this.oleDbConnection3.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_path + "\\lanrerelLoan.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD; Jet OLEDB:Global Bulk Transactions=1";
				this.dw_list.LibraryList = ls_path + @"\yuritdw.pbl";
			this.dw_list.DataWindowObject = "dw_cashstat";
			this.dw_print.LibraryList = ls_path + @"\yuritdw.pbl";
			// The print grid gets its own layout object, while its rows come from dw_list at print
			// time.
			this.dw_print.DataWindowObject = "dw_cashstat_print";
			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
		}
						
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_cashStas));
			this.labelBank = new System.Windows.Forms.Label();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection3 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand3 = new System.Data.OleDb.OleDbCommand();
			this.pictureBoxBg = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxDateFrom = new System.Windows.Forms.TextBox();
			this.textBoxDateTo = new System.Windows.Forms.TextBox();
			this.labelFromDate = new System.Windows.Forms.Label();
			this.labelLoadList = new System.Windows.Forms.Label();
			this.labelToDate = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelSaveExcel = new System.Windows.Forms.Label();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.labelPrint = new System.Windows.Forms.Label();
			this.dw_print = new Sybase.DataWindow.DataWindowControl();
			this.labelGuide = new System.Windows.Forms.Label();
			this.SuspendLayout();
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
			// 
			// dw_list
			// 
			this.dw_list.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_list.DataWindowObject = "dw_cashstat";
			this.dw_list.LibraryList = "D:\\Project\\유리트 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_list.Location = new System.Drawing.Point(10, 40);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(801, 500);
			this.dw_list.TabIndex = 67;
			this.dw_list.Text = "dataWindowControl2";
			// 
			// pictureBoxBg
			// 
			this.pictureBoxBg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.BackgroundImage")));
			this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxBg.Name = "pictureBoxBg";
			this.pictureBoxBg.Size = new System.Drawing.Size(820, 550);
			this.pictureBoxBg.TabIndex = 89;
			this.pictureBoxBg.TabStop = false;
			// 
			// label1
			// 
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.Location = new System.Drawing.Point(159, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(16, 23);
			this.label1.TabIndex = 90;
			this.label1.Text = "~";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxDateFrom
			// 
			this.textBoxDateFrom.Location = new System.Drawing.Point(56, 11);
			this.textBoxDateFrom.Name = "textBoxDateFrom";
			this.textBoxDateFrom.Size = new System.Drawing.Size(78, 21);
			this.textBoxDateFrom.TabIndex = 91;
			this.textBoxDateFrom.Text = "0000/00/00";
			this.textBoxDateFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxDateFrom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxDateFrom_MouseDown);
			// 
			// textBoxDateTo
			// 
			this.textBoxDateTo.Location = new System.Drawing.Point(178, 11);
			this.textBoxDateTo.Name = "textBoxDateTo";
			this.textBoxDateTo.Size = new System.Drawing.Size(78, 21);
			this.textBoxDateTo.TabIndex = 92;
			this.textBoxDateTo.Text = "0000/00/00";
			this.textBoxDateTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxDateTo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxDateTo_MouseDown);
			// 
			// labelFromDate
			// 
			this.labelFromDate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelFromDate.Image = ((System.Drawing.Image)(resources.GetObject("labelFromDate.Image")));
			this.labelFromDate.Location = new System.Drawing.Point(136, 11);
			this.labelFromDate.Name = "labelFromDate";
			this.labelFromDate.Size = new System.Drawing.Size(23, 20);
			this.labelFromDate.TabIndex = 93;
			this.labelFromDate.Click += new System.EventHandler(this.labelFromDate_Click);
			// 
			// labelLoadList
			// 
			this.labelLoadList.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelLoadList.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.labelLoadList.ForeColor = System.Drawing.Color.OrangeRed;
			this.labelLoadList.Image = ((System.Drawing.Image)(resources.GetObject("labelLoadList.Image")));
			this.labelLoadList.Location = new System.Drawing.Point(285, 11);
			this.labelLoadList.Name = "labelLoadList";
			this.labelLoadList.Size = new System.Drawing.Size(75, 20);
			this.labelLoadList.TabIndex = 95;
			this.labelLoadList.Text = "검색";
			this.labelLoadList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelLoadList.Click += new System.EventHandler(this.labelLoadList_Click);
			// 
			// labelToDate
			// 
			this.labelToDate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelToDate.Image = ((System.Drawing.Image)(resources.GetObject("labelToDate.Image")));
			this.labelToDate.Location = new System.Drawing.Point(258, 11);
			this.labelToDate.Name = "labelToDate";
			this.labelToDate.Size = new System.Drawing.Size(23, 20);
			this.labelToDate.TabIndex = 96;
			this.labelToDate.Click += new System.EventHandler(this.labelToDate_Click);
			// 
			// label2
			// 
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.Location = new System.Drawing.Point(12, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 23);
			this.label2.TabIndex = 97;
			this.label2.Text = "기간 :";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelSaveExcel
			// 
			this.labelSaveExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSaveExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelSaveExcel.Image")));
			this.labelSaveExcel.Location = new System.Drawing.Point(640, 11);
			this.labelSaveExcel.Name = "labelSaveExcel";
			this.labelSaveExcel.Size = new System.Drawing.Size(75, 20);
			this.labelSaveExcel.TabIndex = 98;
			this.labelSaveExcel.Text = "엑셀 저장";
			this.labelSaveExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSaveExcel.Click += new System.EventHandler(this.labelSaveExcel_Click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileName = "유리트_현금흐름.xls";
			this.saveFileDialog1.Filter = "엑셀 파일 (*.xls)|*.xls";
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(716, 11);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(75, 20);
			this.labelPrint.TabIndex = 99;
			this.labelPrint.Text = "프린트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// dw_print
			// 
			this.dw_print.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_print.DataWindowObject = "dw_cashstat";
			this.dw_print.LibraryList = "D:\\Project\\유리트 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_print.Location = new System.Drawing.Point(5000, 5000);
			this.dw_print.Name = "dw_print";
			this.dw_print.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_print.Size = new System.Drawing.Size(247, 96);
			this.dw_print.TabIndex = 100;
			this.dw_print.Text = "dataWindowControl2";
			this.dw_print.Visible = false;
			// 
			// labelGuide
			// 
			this.labelGuide.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelGuide.Image = ((System.Drawing.Image)(resources.GetObject("labelGuide.Image")));
			this.labelGuide.Location = new System.Drawing.Point(374, 11);
			this.labelGuide.Name = "labelGuide";
			this.labelGuide.Size = new System.Drawing.Size(100, 20);
			this.labelGuide.TabIndex = 101;
			this.labelGuide.Text = "       계산 방식";
			this.labelGuide.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.labelGuide.Click += new System.EventHandler(this.labelGuide_Click);
			// 
			// uc_cashStas
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.labelGuide);
			this.Controls.Add(this.dw_print);
			this.Controls.Add(this.labelPrint);
			this.Controls.Add(this.labelSaveExcel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.labelToDate);
			this.Controls.Add(this.labelLoadList);
			this.Controls.Add(this.labelFromDate);
			this.Controls.Add(this.textBoxDateTo);
			this.Controls.Add(this.textBoxDateFrom);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.labelBank);
			this.Controls.Add(this.pictureBoxBg);
			this.Name = "uc_cashStas";
			this.Size = new System.Drawing.Size(820, 550);
			this.Load += new System.EventHandler(this.uc_propertyAll_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Setup flag read once on load. With 0, calculDay's note queries match
		/// noteDate+noteDateDay, and with 1 they match payDate+payDateDay. Any other value adds no
		/// date condition, so those sums cover every date.
		/// </summary>
		private int ii_mainStatusType;

		/// <summary>
		/// Presets the range to the first of this month through today as yyyy/MM/dd and reads the
		/// setup flag. The grid stays empty until readData runs.
		/// </summary>
		private void uc_propertyAll_Load(object sender, System.EventArgs e)
		{
			string ls_toDay;
			string ls_toDay2;
			// For a month below 10 the text is 'yyyy/M', six characters, so a zero is inserted to
			// keep two month digits. For example, month 3 gives 'yyyy/3', which becomes 'yyyy/03'.
			ls_toDay = System.DateTime.Now.Year.ToString() + "/" +  System.DateTime.Now.Month.ToString();
			if(ls_toDay.Length == 6)
				ls_toDay = System.DateTime.Now.Year.ToString() + "/" +  "0" + System.DateTime.Now.Month.ToString();
			
			ls_toDay2 = ls_toDay;
			ls_toDay = ls_toDay + "/" +  "01";
			// The day is zero-padded the same way, so the to date is always ten characters long.
			if(System.DateTime.Now.Day < 10)
				ls_toDay2 = ls_toDay2 + "/" +  "0" + System.DateTime.Now.Day.ToString();
			else
				ls_toDay2 = ls_toDay2 + "/" +  System.DateTime.Now.Day.ToString();

			this.textBoxDateFrom.Text = ls_toDay;
			this.textBoxDateTo.Text = ls_toDay2;

			//시스템 환경 셋팅값 가져오기
			String ls_sql = "";

			if(oleDbConnection1.State == ConnectionState.Closed)
				oleDbConnection1.Open();

			ls_sql =  " select ";
			ls_sql += "		mainStatusType ";
			ls_sql += "	from ";
			ls_sql += "		lanrerelSetupTable ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			// ExecuteScalar takes the first column of the first row. An empty setup table returns
			// null and ToString throws, so the table must hold a row before this control loads.
			ii_mainStatusType = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		/// <summary>
		/// Clicking into the from box opens the calendar modally. The picked date comes back as
		/// yyyyMMdd and is cut at offsets 4 and 6 into yyyy/MM/dd, the format readData checks.
		/// Closing the dialog without applying leaves the box unchanged.
		/// </summary>
		private void textBoxDateFrom_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Lanrerel.FormCalendar lw_dlg = new Lanrerel.FormCalendar("C");
			lw_dlg.ShowDialog();
				
			if(lw_dlg.getApplyChecked())
			{
				string ls_selectedDate = lw_dlg.getSelectedDateShortForm();
					
				textBoxDateFrom.Text = ls_selectedDate.Substring(0,4) + @"/" + ls_selectedDate.Substring(4,2) + @"/" + ls_selectedDate.Substring(6,2);
			}
		}

		/// <summary>
		/// Same flow as textBoxDateFrom_MouseDown, but it writes the to box.
		/// </summary>
		private void textBoxDateTo_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Lanrerel.FormCalendar lw_dlg = new Lanrerel.FormCalendar("C");
			lw_dlg.ShowDialog();
				
			if(lw_dlg.getApplyChecked())
			{
				string ls_selectedDate = lw_dlg.getSelectedDateShortForm();
					
				textBoxDateTo.Text = ls_selectedDate.Substring(0,4) + @"/" + ls_selectedDate.Substring(4,2) + @"/" + ls_selectedDate.Substring(6,2);
			}
		}

		/// <summary>
		/// The icon next to the from box opens the same picker as a click inside the box.
		/// </summary>
		private void labelFromDate_Click(object sender, System.EventArgs e)
		{
			Lanrerel.FormCalendar lw_dlg = new Lanrerel.FormCalendar("C");
			lw_dlg.ShowDialog();
				
			if(lw_dlg.getApplyChecked())
			{
				string ls_selectedDate = lw_dlg.getSelectedDateShortForm();
					
				textBoxDateFrom.Text = ls_selectedDate.Substring(0,4) + @"/" + ls_selectedDate.Substring(4,2) + @"/" + ls_selectedDate.Substring(6,2);
			}
		}

		/// <summary>
		/// The icon next to the to box opens the same picker as a click inside that box.
		/// </summary>
		private void labelToDate_Click(object sender, System.EventArgs e)
		{
			Lanrerel.FormCalendar lw_dlg = new Lanrerel.FormCalendar("C");
			lw_dlg.ShowDialog();
				
			if(lw_dlg.getApplyChecked())
			{
				string ls_selectedDate = lw_dlg.getSelectedDateShortForm();
					
				textBoxDateTo.Text = ls_selectedDate.Substring(0,4) + @"/" + ls_selectedDate.Substring(4,2) + @"/" + ls_selectedDate.Substring(6,2);
			}
		}

		private void labelLoadList_Click(object sender, System.EventArgs e)
		{
			readData();
		}

		/// <summary>
		/// Rebuilds the grid for the range in the two boxes. The range is walked twice with
		/// identical day-stepping logic. The first pass only counts real days to size the loading
		/// form's progress, and the second appends and fills one row per day. Both passes must stay
		/// in step or the progress count will not match the rows. A from date after the to date
		/// runs neither loop and leaves the grid empty.
		/// </summary>
		public void readData()
		{
			FormLoading lw_loading = new FormLoading();
			lw_loading.Show();

			// Removing the slashes turns yyyy/MM/dd into a yyyyMMdd number that the loops can step
			// with i++.
			string ls_dateFrom = this.textBoxDateFrom.Text.Replace(@"/","");
			string ls_dateTo = this.textBoxDateTo.Text.Replace(@"/","");
			string ls_toDay;

			ls_toDay = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString();
			if(System.DateTime.Now.Month < 10)
				ls_toDay = System.DateTime.Now.Year.ToString() + "0" + System.DateTime.Now.Month.ToString();
	
			if(System.DateTime.Now.Day < 10)
				ls_toDay = ls_toDay + "0" + System.DateTime.Now.Day.ToString();
			else
				ls_toDay = ls_toDay + System.DateTime.Now.Day.ToString();

			// Text typed into a date box that is not yyyy/MM/dd with a month of 01-12 is refused here;
			// the walk below would throw on it with the loading form left open.
			if(!System.Text.RegularExpressions.Regex.IsMatch(ls_dateFrom + ls_dateTo, @"^(\d{4}(0[1-9]|1[0-2])\d{2}){2}$"))
			{
				lw_loading.Close();
				MessageBox.Show("날짜를 yyyy/MM/dd 형식으로 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			int li_dateFrom = Convert.ToInt32(ls_dateFrom);
			int li_dateTo = Convert.ToInt32(ls_dateTo);

			int li_year = 0;
			int li_month = 0;
			int li_day = 0;
			int li_row;

			// Redraw stays off while rows are added and is switched back on after the loading form
			// closes.
			this.dw_list.SetRedrawOff();
			this.dw_list.Reset();
			int li_range = 0;
			
			// Counting pass. i steps as a plain integer, so after a month's last day it reaches
			// days that do not exist; these are caught below and i is moved to the next month.
			for(int i=li_dateFrom; i<=li_dateTo; i++)
			{
				// A day part of 00 can only come from the typed start value, because every month
				// jump lands on day 01.
				if(i.ToString().Substring(6, 2) == "00")
					continue;

				li_year = Convert.ToInt32(i.ToString().Substring(0, 4));
				li_month = Convert.ToInt32(i.ToString().Substring(4, 2));
				li_day = System.DateTime.DaysInMonth(li_year, li_month);		//해당 월의 총 날수

				// Trace: at yyyy0431, April has 30 days, so the month becomes 5, i is set to
				// yyyy0500, and the loop's i++ lands on yyyy0501. For month 12 the month wraps to
				// 1 and the year goes up, so day 32 of December moves i to the next year's 0100.
				if(Convert.ToInt32(i.ToString().Substring(6, 2)) > li_day)
				{
					//달 바뀜
					li_month++;
					if(li_month == 13) {
						li_month = 1;
						li_year++;
					}
					string ls_temp = li_year.ToString() + li_month.ToString();
					if(li_month < 10) {
						ls_temp = li_year.ToString() + "0" + li_month.ToString();
					}

					// Multiplying yyyyMM by 100 puts day 00 in place, and the loop increment turns
					// it into day 01. If that month lies past the to date, the loop ends.
					i = Convert.ToInt32(ls_temp) * 100;
				} else {
					li_range++;
				}
			}
			lw_loading.setRange(li_range);

			for(int i=li_dateFrom; i<=li_dateTo; i++)
			{
				if(i.ToString().Substring(6, 2) == "00")
					continue;

				li_year = Convert.ToInt32(i.ToString().Substring(0, 4));
				li_month = Convert.ToInt32(i.ToString().Substring(4, 2));
				// DaysInMonth throws for a month outside 1..12; the check above lets only months
				// 01-12 reach the loop.
				li_day = System.DateTime.DaysInMonth(li_year, li_month);		//해당 월의 총 날수

				if(Convert.ToInt32(i.ToString().Substring(6, 2)) > li_day)
				{
					//달 바뀜
					li_month++;
					if(li_month == 13) {
						li_month = 1;
						li_year++;
					}
					string ls_temp = li_year.ToString() + li_month.ToString();
					if(li_month < 10) {
						ls_temp = li_year.ToString() + "0" + li_month.ToString();
					}

					// Same month jump as in the counting pass, so the row count matches li_range.
					i = Convert.ToInt32(ls_temp) * 100;
				} else {
					// InsertRow(0) appends after the last row, so rows come out in date order.
					li_row = dw_list.InsertRow(0);
					dw_list.SetItemString(li_row, "cdate", i.ToString());

					// Each call runs a set of queries for this one day and opens and closes the
					// main connection itself.
					calculDay(i.ToString(), li_row);

					lw_loading.stepNext();

				}
			}

			lw_loading.Close();

			this.dw_list.SetRedrawOn();
			this.dw_list.Refresh();
		}

		/// <summary>
		/// Fills one grid row for the day as_dateTo in yyyyMMdd form. It first sums that day's cash
		/// notes per category type and that day's bank transfers. It then computes cremain as a
		/// total up to and including the day: cumulative income minus cumulative expense minus the
		/// net of all bank transfers, plus cumulative asset notes. The date conditions compare
		/// text, which follows date order only when both sides are eight-digit yyyyMMdd strings.
		/// </summary>
		public void calculDay(string as_dateTo, int ai_row)
		{
			string ls_sql;
			string ls_temp;

			long ll_inserted = 0;
			long ll_inserted2 = 0;
			long ll_refund = 0;
			long ll_outsourced = 0;
			long ll_paid = 0;
			long ll_discharged = 0;
			long ll_assetIn = 0;
			long ll_assetOut = 0;
			long ll_assetCash = 0;
			long ll_toBank = 0;
			long ll_redrawBank = 0;

			if(oleDbConnection1.State == ConnectionState.Closed)
				oleDbConnection1.Open();

			//1-1) 지출 계산
			ls_sql =  " select ";
			ls_sql += "		sum(t1.noteValue) ";
			ls_sql += "	from ";
			ls_sql += "		noteDetail t1, treeTable t2";
			ls_sql += "	where ";
			ls_sql += "		t2.treeType = '지출' ";
			ls_sql += "		and t1.nodeID = t2.treeID ";
			// paytype 0 limits the sum to cash-type notes, which the guide message describes for
			// columns A to C.
			ls_sql += "		and t1.paytype = 0 ";

			if(ii_mainStatusType  == 0)
				ls_sql += "		and t1.noteDate + t1.noteDateDay = '" + as_dateTo + "'";
			else if(ii_mainStatusType  == 1)
				ls_sql += "		and t1.payDate + t1.payDateDay = '" + as_dateTo + "'";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			ll_paid = 0;
			// A sum over no rows is DBNull, whose ToString is empty, so the check below turns it
			// into 0.
			ls_temp = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();
			if(ls_temp.Trim() == "")
				ll_paid = 0;
			else
				ll_paid = Convert.ToInt64(ls_temp);

			//1-2) 수입 계산
			ls_sql =  " select ";
			ls_sql += "		sum(t1.noteValue) ";
			ls_sql += "	from ";
			ls_sql += "		noteDetail t1, treeTable t2";
			ls_sql += "	where ";
			ls_sql += "		t2.treeType = '수입' ";
			ls_sql += "		and t1.nodeID = t2.treeID ";
			ls_sql += "		and t1.paytype = 0 ";

			if(ii_mainStatusType == 0)
				ls_sql += "		and t1.noteDate + t1.noteDateDay = '" + as_dateTo + "'";
			else if(ii_mainStatusType == 1)
				ls_sql += "		and t1.payDate + t1.payDateDay = '" + as_dateTo + "'";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			ll_discharged = 0;
			ls_temp = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();
			if(ls_temp.Trim() == "")
				ll_discharged = 0;
			else
				ll_discharged = Convert.ToInt64(ls_temp);

			//1-3) 자산 관련
			ls_sql =  " select ";
			ls_sql += "		sum(t1.noteValue) ";
			ls_sql += "	from ";
			ls_sql += "		noteDetail t1, treeTable t2";
			ls_sql += "	where ";
			ls_sql += "		t2.treeType = '자산' ";
			ls_sql += "		and t1.nodeID = t2.treeID ";
			ls_sql += "		and t1.paytype = 0 ";

			if(ii_mainStatusType == 0)
				ls_sql += "		and t1.noteDate + t1.noteDateDay = '" + as_dateTo + "'";
			else if(ii_mainStatusType == 1)
				ls_sql += "		and t1.payDate + t1.payDateDay = '" + as_dateTo + "'";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			ll_assetCash = 0;
			ls_temp = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();
			if(ls_temp.Trim() == "")
				ll_assetCash = 0;
			else
				ll_assetCash = Convert.ToInt64(ls_temp);


			//2) 현금 인출(통장에는 입금이고 현금은 입금이니까 가계부에서는 현금에 +)

			ls_sql =  " select ";
			ls_sql += "		sum(bd.bankMoney) ";
			ls_sql += " from ";
			ls_sql += "		bankDetail bd, bankTable bt";
			ls_sql += "	where ";
			// treeid 0 selects transfer entries with no ledger category. Rows with bankType 2 feed
			// cfrombank, and the following query's bankType 1 rows feed ctobank.
			ls_sql += "		bd.treeid = 0 ";
			ls_sql += "		and bd.bankType = 2 ";
			ls_sql += "		and bt.bankid = bd.bankid ";
			ls_sql += "		and bd.bankDate + bd.bankDateDay = '" + as_dateTo + "' ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			ll_inserted = 0;
			try {
				ls_temp = oleDbCommand1.ExecuteScalar().ToString();
			} catch (Exception le) {
			}
			if(ls_temp.Trim() == "")
				ll_inserted = 0;
			else
				ll_inserted = Convert.ToInt64(ls_temp);
			oleDbCommand1.Dispose();

			ls_sql =  " select ";
			ls_sql += "		sum(bd.bankMoney) ";
			ls_sql += " from ";
			ls_sql += "		bankDetail bd, bankTable bt";
			ls_sql += "	where ";
			ls_sql += "		bd.treeid = 0 ";
			ls_sql += "		and bd.bankType = 1 ";
			ls_sql += "		and bt.bankid = bd.bankid ";
			ls_sql += "		and bd.bankDate + bd.bankDateDay = '" + as_dateTo + "' ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			ll_refund = 0;
			try {
				ls_temp = oleDbCommand1.ExecuteScalar().ToString();
			} catch (Exception le) {
			}
			if(ls_temp.Trim() == "")
				ll_refund = 0;
			else
				ll_refund = Convert.ToInt64(ls_temp);
			oleDbCommand1.Dispose();
			
			// The sums are whole amounts held as long and written through SetItemDouble; doubles
			// hold them exactly up to 2^53.
			dw_list.SetItemDouble(ai_row, "cin", ll_discharged);
			dw_list.SetItemDouble(ai_row, "cout", ll_paid);
			dw_list.SetItemDouble(ai_row, "casset", ll_assetCash);
			dw_list.SetItemDouble(ai_row, "ctobank", ll_refund);	// 이게 반대다!!!  입력안한거니까.
			dw_list.SetItemDouble(ai_row, "cfrombank", ll_inserted);	// 이게 반대다!!!  입력안한거니까.

			//3) 계좌 잔액 구하기
			int i, ii;
			OleDbDataReader reader;
			string ls_toDay = as_dateTo;
			ls_sql = " select ";
			ls_sql += "		bankID";
			ls_sql += "	from ";
			ls_sql += "		bankTable ";
			ls_sql += " where ";
			ls_sql += "		accountType = 1 ";
			ls_sql += "		and bankVisible = 1 ";
			
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			reader = oleDbCommand1.ExecuteReader();
			ll_redrawBank = 0;
			while(reader.Read())
			{
				ll_redrawBank = ll_redrawBank + getRemainedMoney(reader.GetInt32(0), ls_toDay);
			}
			reader.Close();
			oleDbCommand1.Dispose();

			long ll_cash = ll_redrawBank;

			ls_sql = " select ";
			ls_sql += "		iid, sum (itotal) ";
			ls_sql += " from ";
			ls_sql += "		insureTable ";
			ls_sql += " where ";
			ls_sql += "		insuretype = 1 ";
			ls_sql += "		and insureStatus = 1 ";
			ls_sql += "	group by ";
			ls_sql += "		iid ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			reader = oleDbCommand1.ExecuteReader();
			while(reader.Read())
			{
				if(reader.IsDBNull(1)) break;
				ll_cash = ll_cash + getInsureTotal(reader.GetInt32(0), Convert.ToInt32(reader.GetDouble(1)), ls_toDay);
			}
			reader.Close();
			oleDbCommand1.Dispose();

			//4) 입출금 통장 잔액 구하기

			long ll_bankTemp = 0;
			ls_sql = " select ";
			ls_sql += "		bankID ";
			ls_sql += "	from ";
			ls_sql += "		bankTable ";
			ls_sql += " where ";
			ls_sql += "		accountType = 0";
			ls_sql += "		and bankVisible = 1 ";

			ll_inserted = 0;

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			try {
				reader = oleDbCommand1.ExecuteReader();
			
				ll_inserted = 0;
				while(reader.Read())
				{
					ll_inserted = ll_inserted + getRemainedMoney(reader.GetInt32(0), ls_toDay);
				}
				reader.Close();
			} catch (Exception le) {
				MessageBox.Show(le.Message, "알림 [Msg:007]");
			}

			oleDbCommand1.Dispose();

			//5) 현재때까지의 수입 및 지출 합 구한다.

			ll_refund = 0;
			ll_outsourced = 0;
			ll_paid = 0;

			//5-1) 수입 계산
			ls_sql =  " select ";
			ls_sql += "		sum(t1.noteValue) ";
			ls_sql += "	from ";
			ls_sql += "		noteDetail t1, treeTable t2";
			ls_sql += "	where ";
			ls_sql += "		t2.treeType = '수입' ";
			ls_sql += "		and t1.payType = 0 ";
			ls_sql += "		and t1.nodeID = t2.treeID ";

			// Same note filter as the daily income sum but with <=, so every earlier day counts
			// too.
			if(ii_mainStatusType == 0)
				ls_sql += "		and t1.noteDate + t1.noteDateDay <= '" + ls_toDay + "'";
			else if(ii_mainStatusType == 1)
				ls_sql += "		and t1.payDate + t1.payDateDay <= '" + ls_toDay + "'";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			ll_refund = 0;
			ls_temp = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();
			if(ls_temp.Trim() == "")
				ll_refund = 0;
			else
				ll_refund = Convert.ToInt64(ls_temp);

			//5-2) 지출 계산
			ls_sql =  " select ";
			ls_sql += "		sum(t1.noteValue) ";
			ls_sql += "	from ";
			ls_sql += "		noteDetail t1, treeTable t2";
			ls_sql += "	where ";
			ls_sql += "		t2.treeType = '지출' ";
			ls_sql += "		and t1.payType = 0 ";
			ls_sql += "		and t1.nodeID = t2.treeID ";

			if(ii_mainStatusType == 0)
				ls_sql += "		and t1.noteDate + t1.noteDateDay <= '" + ls_toDay + "'";
			else if(ii_mainStatusType == 1)
				ls_sql += "		and t1.payDate + t1.payDateDay <= '" + ls_toDay + "'";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			ll_paid = 0;
			ls_temp = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();
			if(ls_temp.Trim() == "")
				ll_paid = 0;
			else
				ll_paid = Convert.ToInt64(ls_temp);

			// Every bank row is visited, visible or not, so hidden accounts also affect the
			// remainder.
			ls_sql =  " select ";
			ls_sql += "		bankID, bankMoney ";
			ls_sql += "	from ";
			ls_sql += "		bankTable ";

			ll_inserted2 = 0;

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			try {
				reader = oleDbCommand1.ExecuteReader();
			
				ll_inserted = 0;
				// The reader on the main connection stays open through the loop, so the per-bank
				// queries run on connection 2. It is opened here and closed after the loop, and
				// getRemainedMoney2 finds it open and leaves it open.
				if(oleDbConnection2.State == ConnectionState.Closed)
					oleDbConnection2.Open();
				while(reader.Read())
				{
					// Finds the bank's first detail row by its smallest id. If this fails, ii
					// becomes -1, which matches no row in the next query.
					ls_sql =  " select ";
					ls_sql += "		min (bankdetailid) ";
					ls_sql += "	from ";
					ls_sql += "		bankDetail ";
					ls_sql += "	where ";
					ls_sql += "		bankid = " + reader.GetInt32(0).ToString();

					oleDbCommand2 = new OleDbCommand(ls_sql, oleDbConnection2);
					try {
						ii = Convert.ToInt32(oleDbCommand2.ExecuteScalar().ToString());
					} catch(Exception le) {
						string ls_err = le.Message;
						ii = -1;
					}

					oleDbCommand2.Dispose();

					// Reads that first row's amount only if it is a plain transfer entry (treeid
					// 0, cardid -1) dated on or before the day. If no row matches, ExecuteScalar
					// returns null, ToString throws, and ii falls to 0.
					ls_sql =  "	select ";
					ls_sql += "		bankMoney ";
					ls_sql += "	from ";
					ls_sql += "		bankDetail ";
					ls_sql += "	where ";
					ls_sql += "		bankdetailid = " + ii.ToString();
					ls_sql += "		and treeid = 0 ";
					ls_sql += "		and cardid = -1 ";
					ls_sql += "		and bankDate + bankDateDay <= '" + ls_toDay + "'";

					try {
						oleDbCommand2 = new OleDbCommand(ls_sql, oleDbConnection2);
						ii = Convert.ToInt32(oleDbCommand2.ExecuteScalar().ToString());
					} catch(Exception le) {
						string ls_err = le.Message;
						ii=0;
					}
					oleDbCommand2.Dispose();

					// The first entry is taken out of the bank's signed sum, so it does not count
					// as cash moved into the bank. For example, type 1 entries of 1000 (first),
					// 200 and one type 2 entry of 50 give 1150 - 1000 = 150.
					ll_bankTemp = getRemainedMoney2(reader.GetInt32(0), ls_toDay) - ii;
					ll_inserted = ll_inserted + ll_bankTemp;
				}
				
				reader.Close();

			} catch (Exception le) {
				MessageBox.Show(le.Message, "알림 [Msg:006]");
			}

			oleDbConnection2.Close();
			oleDbCommand1.Dispose();
		
			// Money moved into banks is no longer cash, hence the sign flip.
			ll_outsourced = -ll_inserted;

			// Example: income 500, expense 200 and net bank transfers of 100 give 500 - 200 - 100
			// = 200. Cumulative asset notes of 50, added below, make cremain 250.
			ll_assetIn = ll_refund - ll_paid + ll_outsourced;

			ls_sql =  " select ";
			ls_sql += "		sum(t1.noteValue) ";
			ls_sql += "	from ";
			ls_sql += "		noteDetail t1, treeTable t2";
			ls_sql += "	where ";
			ls_sql += "		t2.treeType = '자산' ";
			ls_sql += "		and t1.payType = 0 ";
			ls_sql += "		and t1.nodeID = t2.treeID ";

			if(ii_mainStatusType == 0)
				ls_sql += "		and t1.noteDate + t1.noteDateDay <= '" + ls_toDay + "'";
			else if(ii_mainStatusType == 1)
				ls_sql += "		and t1.payDate + t1.payDateDay <= '" + ls_toDay + "'";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			long ll_nowAsset;
			try {
				// An empty sum throws and falls to zero in the catch.
				ll_nowAsset = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
			} catch (Exception le) {
				string ls_err = le.Message;
				ll_nowAsset = 0;
			}
	
			oleDbCommand1.Dispose();
			ll_assetIn += ll_nowAsset;	// 자산도 포함시켜주어야 한다.

			dw_list.SetItemDouble(ai_row, "cremain", ll_assetIn);
			oleDbConnection1.Close();
		}

		/// <summary>
		/// Signed balance of one bank up to and including as_toDate. bankType 1 adds the amount and
		/// any other type subtracts it, so type 1 entries of 300 and 50 plus a type 2 entry of 100
		/// give 250. The lower bound sits below any eight-digit date, so the whole history counts.
		/// Connection 2 is closed only if this method opened it, so a caller looping on that
		/// connection keeps it open.
		/// </summary>
		private long getRemainedMoney(int ai_bank, string as_toDate)
		{
			string ls_sql;
			long ll_moneyRemained = 0;
			bool lb_flag = false;

			if(oleDbConnection2.State == ConnectionState.Closed) {
				oleDbConnection2.Open();
				lb_flag = true;
			}

			ll_moneyRemained = 0;

			ls_sql = " select ";
			ls_sql += "		bankMoney, bankType ";
			ls_sql += "	from ";
			ls_sql += "		bankDetail ";
			ls_sql += "	where ";
			ls_sql += "		bankID = " + ai_bank.ToString();
			ls_sql += "		and bankDate+bankDateDay between '00000000' and '" + as_toDate + "'";
			ls_sql += "	order by bankDate+bankDateDay asc";

			oleDbCommand2 = new OleDbCommand(ls_sql, oleDbConnection2);
			OleDbDataReader reader = oleDbCommand2.ExecuteReader();

			while(reader.Read())
			{
				if(reader.GetInt32(1) == 1)
				{
					ll_moneyRemained += reader.GetInt32(0);
				}
				else 
				{
					ll_moneyRemained -= reader.GetInt32(0);
				}
			}
			reader.Close();

			oleDbCommand2.Dispose();
			if(lb_flag)
				oleDbConnection2.Close();

			return ll_moneyRemained;
		}


		/// <summary>
		/// Same signed sum as getRemainedMoney, limited to transfer entries with treeid 0 and a
		/// negative cardid. calculDay calls it while connection 2 is already open, so that
		/// connection stays open.
		/// </summary>
		private long getRemainedMoney2(int ai_bank, string as_toDate)
		{
			string ls_sql;
			long ll_moneyRemained = 0;
			bool lb_flag = false;

			if(oleDbConnection2.State == ConnectionState.Closed) {
				oleDbConnection2.Open();
				lb_flag = true;
			}

			ll_moneyRemained = 0;

			ls_sql = " select ";
			ls_sql += "		bankMoney, bankType ";
			ls_sql += "	from ";
			ls_sql += "		bankDetail ";
			ls_sql += "	where ";
			ls_sql += "		bankID = " + ai_bank.ToString();
			ls_sql += "		and treeid = 0 ";
			ls_sql += "		and cardid < 0 ";
			ls_sql += "		and bankDate+bankDateDay between '00000000' and '" + as_toDate + "'";
			ls_sql += "	order by bankDate+bankDateDay asc";

			oleDbCommand2 = new OleDbCommand(ls_sql, oleDbConnection2);
			OleDbDataReader reader = oleDbCommand2.ExecuteReader();

			while(reader.Read())
			{
				if(reader.GetInt32(1) == 1)
				{
					ll_moneyRemained += reader.GetInt32(0);
				}
				else 
				{
					ll_moneyRemained -= reader.GetInt32(0);
				}
			}
			reader.Close();

			oleDbCommand2.Dispose();
			if(lb_flag)
				oleDbConnection2.Close();

			return ll_moneyRemained;
		}

		/// <summary>
		/// Returns the insurance total as of as_date by removing the notes linked to the policy
		/// that fall after that date. For example, ai_nowTotal 1000 with 300 in later notes returns
		/// 700. It closes connection 2 whether or not it opened it, so no caller may be reading on
		/// that connection.
		/// </summary>
		private int getInsureTotal(int ai_iid, int ai_nowTotal, string as_date)
		{
			string ls_sql = "";
			int li_noteValue = 0;
			string ls_noteValue = "";
			
			if(oleDbConnection2.State == ConnectionState.Closed)
				oleDbConnection2.Open();

			ls_sql =  " select ";
			ls_sql += "		sum (noteValue) ";
			ls_sql += "	from ";
			ls_sql += "		noteDetail ";
			ls_sql += "	where ";
			ls_sql += "		insureID = " + ai_iid.ToString();
			ls_sql += "		and noteDate + noteDateDay > '" + as_date + "' ";

			oleDbCommand2 = new OleDbCommand(ls_sql, oleDbConnection2);
			try {
				// A failed query counts as no later payments.
				ls_noteValue = oleDbCommand2.ExecuteScalar().ToString().Trim();
			} catch (Exception le) {
				ls_noteValue = "0";
			}
			oleDbCommand2.Dispose();
			oleDbConnection2.Close();

			if(ls_noteValue.Trim() == "")
				ls_noteValue = "0";

			li_noteValue = Convert.ToInt32(ls_noteValue);
			ai_nowTotal = ai_nowTotal - li_noteValue;

			return ai_nowTotal;
		}

		/// <summary>
		/// Exports the whole grid in Excel 5 format with column headers. Any error during the save
		/// is reported as the target file already being open.
		/// </summary>
		private void labelSaveExcel_Click(object sender, System.EventArgs e)
		{
			if(saveFileDialog1.ShowDialog() != DialogResult.OK)
				return;
			string ls_path;

			ls_path = saveFileDialog1.FileName;
			if(ls_path.Trim() == "")
				return;

			try {
				this.dw_list.SaveAs(ls_path, Sybase.DataWindow.FileSaveAsType.Excel5, true);
			} catch (Exception le) {
				MessageBox.Show("저장하시려는 이름의 파일이 이미 열려있습니다.\r\n\r\n열려있는 파일을 닫고 새로 저장하시거나 다른 이름으로 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			// ShareData lets the hidden print grid show dw_list's current rows without another
			// database pass. The zoom shrinks the layout to 80 percent before the print dialog
			// opens.
			dw_list.ShareData(this.dw_print);
			dw_print.Modify("datawindow.zoom = '80'");

			try {
				dw_print.PrintDialog();
			} catch (Exception le) {
				MessageBox.Show("프린터 연결 상태에 문제가 있습니다.\r\n\r\n프린터의 상태를 확인 후 다시 프린트해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
		}

		/// <summary>
		/// Shows the formula text for the grid. Its items A to E match cin, cout, casset, ctobank
		/// and cfrombank as filled in calculDay.
		/// </summary>
		private void labelGuide_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("◎ 현금 잔액 = 바로 직전의 현금 잔액 + A - B + C - D + E\r\n\r\nA~E 까지 각 영역은 이렇게 계산됩니다.\r\n\r\n\r\n\r\nA. 현금수입 : 수입 분류 하위로 잡힌 현금 유형의 자료\r\n\r\nB. 현금지출 : 지출 분류 하위로 잡힌 현금 유형의 자료\r\n\r\nC. 자산현금 : 자산 관리 분류 하위로 잡힌 현금 유형의 자료\r\n\r\nD. 통장으로현금입금 : 은행/ATM 등에서 현금을 통장에 넣은 경우 또는 내 계좌간 이체를 위해 통장으로 입금한 경우\r\n\r\nE. 통장에서현금인출 : 은행/ATM 등에서 통장에서 현금을 뺀 경우 또는 내 계좌간 이체를 위해 통장에서 현금을 출금한 경우", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
}
