/*
 * Shows a budget-versus-actual comparison over one settlement period, using the income or the
 * expense category tree. Rows appear in a DataWindow list, and a second DataWindow prints them.
 * setData picks income (0) or expense (any other value). setStartDay turns the chosen year and
 * month, plus the parent uc_main's settlement day, into yyyyMMdd start and end strings. readData
 * then rebuilds the list from the Jet (.mdb) database: two levels of tree nodes, each node's
 * budget for the month, and its note totals within the period, with optional removal of zero rows.
 * The year and month combo boxes run setStartDay and then readData; the checkboxes and the search
 * mode only rerun readData.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace mideNix
{
	/// <summary>
	/// uc_budget에 대한 요약 설명입니다.
	/// </summary>
	public class uc_budgetCompare : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button buttonData;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Button button1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;

		private System.Windows.Forms.ComboBox comboBoxMonth;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private Sybase.DataWindow.DataWindowControl dw_list;

		/// <summary>
		/// Chooses the income tree and labels when 0, and the expense tree and labels for any other
		/// value; it is set through setData.
		/// </summary>
		private int ii_type = 0;    // 수입 지출 구분
		/// <summary>
		/// While true, the year and month change handlers return at once, so filling the combo
		/// boxes does not trigger a reload.
		/// </summary>
		private bool ib_load = false;

		private string is_startDay = "";
		/// <summary>
		/// Period start and end as yyyyMMdd strings, written by setStartDay and compared as text in
		/// readData's note queries.
		/// </summary>
		private string is_dateStart = "";
		private string is_dateTo = "";
		private System.Windows.Forms.CheckBox checkBoxBudget;
		private System.Windows.Forms.CheckBox checkBoxOutput;
		private System.Windows.Forms.Label labelBudgetTitle;
		private System.Windows.Forms.ComboBox comboBoxSearch;
		private System.Windows.Forms.Label labelPrint;
		private Sybase.DataWindow.DataWindowControl dw_print;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public uc_budgetCompare()
		{
			// 이 호출은 Windows.Forms 폼 디자이너에 필요합니다.
			InitializeComponent();

			// The database and the DataWindow library are both expected in the startup folder;
			// these assignments replace the designer's paths.
			string ls_path = System.Windows.Forms.Application.StartupPath;
			// 데이터 베이스 위치 변경
			oleDbConnection1.ConnectionString = @"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=" + "\"" + ls_path + @"\lanrerelData.mdb" + "\"" +  @";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			dw_list.LibraryList = ls_path + @"\yuritdw.pbl";
			dw_list.DataWindowObject = "dw_budget_output_compare_graph";
			dw_print.LibraryList = ls_path + @"\yuritdw.pbl";
			dw_print.DataWindowObject = "dw_budget_output_compare_graph_print";
			
			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();

			ib_load = true;

			// 날짜 콤보박스 세팅
			comboBoxYear.Items.Clear();
			comboBoxMonth.Items.Clear();
			
			// Year items run from 2000 to 2100, so a year's index is the year minus 2000, and a
			// month's index is the month minus 1; setDate, setStartDay and readData all depend on
			// this mapping.
			for(int i=2000; i<2101; i++)
			{
				comboBoxYear.Items.Add(i.ToString() + " 년");
			}

			for(int i=1; i<13; i++)
			{
				comboBoxMonth.Items.Add(i.ToString() + " 월");
			}
			comboBoxYear.SelectedIndex = DateTime.Now.Year - 2000;
			comboBoxMonth.SelectedIndex = DateTime.Now.Month - 1;

			// Setting this index fires comboBoxSearch_SelectedIndexChanged, which calls readData
			// regardless of ib_load, before setStartDay has filled the period strings.
			comboBoxSearch.SelectedIndex = 1;

			ib_load = false;
		}

		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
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

		#region 구성 요소 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_budgetCompare));
            this.buttonData = new System.Windows.Forms.Button();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.button1 = new System.Windows.Forms.Button();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.comboBoxMonth = new System.Windows.Forms.ComboBox();
            this.comboBoxYear = new System.Windows.Forms.ComboBox();
            this.pictureBoxBg = new System.Windows.Forms.PictureBox();
            this.checkBoxBudget = new System.Windows.Forms.CheckBox();
            this.checkBoxOutput = new System.Windows.Forms.CheckBox();
            this.labelBudgetTitle = new System.Windows.Forms.Label();
            this.comboBoxSearch = new System.Windows.Forms.ComboBox();
            this.labelPrint = new System.Windows.Forms.Label();
            this.dw_print = new Sybase.DataWindow.DataWindowControl();
            this.SuspendLayout();
            // 
            // buttonData
            // 
            this.buttonData.BackColor = System.Drawing.Color.Red;
            this.buttonData.Enabled = false;
            this.buttonData.Location = new System.Drawing.Point(718, 11);
            this.buttonData.Name = "buttonData";
            this.buttonData.Size = new System.Drawing.Size(43, 22);
            this.buttonData.TabIndex = 111;
            this.buttonData.Text = "지출";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Lime;
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(763, 11);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(45, 22);
            this.button1.TabIndex = 110;
            this.button1.Text = "예산";
            // 
            // dw_list
            // 
            this.dw_list.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_list.DataWindowObject = "dw_budget_output_compare_graph";
            this.dw_list.LibraryList = @"C:\Project\2. Code\Lanrerel\bin\Debug\yuritdw.pbl";
            this.dw_list.Location = new System.Drawing.Point(10, 40);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_list.Size = new System.Drawing.Size(801, 499);
            this.dw_list.TabIndex = 99;
            this.dw_list.Text = "dataWindowControl1";
            // 
            // comboBoxMonth
            // 
            this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMonth.Location = new System.Drawing.Point(75, 11);
            this.comboBoxMonth.MaxDropDownItems = 12;
            this.comboBoxMonth.Name = "comboBoxMonth";
            this.comboBoxMonth.Size = new System.Drawing.Size(53, 20);
            this.comboBoxMonth.TabIndex = 108;
            this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
            // 
            // comboBoxYear
            // 
            this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYear.Items.AddRange(new object[] {
            "2000 년"});
            this.comboBoxYear.Location = new System.Drawing.Point(11, 11);
            this.comboBoxYear.MaxDropDownItems = 12;
            this.comboBoxYear.Name = "comboBoxYear";
            this.comboBoxYear.Size = new System.Drawing.Size(64, 20);
            this.comboBoxYear.TabIndex = 107;
            this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
            // 
            // pictureBoxBg
            // 
            this.pictureBoxBg.AccessibleDescription = "";
            this.pictureBoxBg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.BackgroundImage")));
            this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxBg.Name = "pictureBoxBg";
            this.pictureBoxBg.Size = new System.Drawing.Size(820, 550);
            this.pictureBoxBg.TabIndex = 106;
            this.pictureBoxBg.TabStop = false;
            // 
            // checkBoxBudget
            // 
            this.checkBoxBudget.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxBudget.BackgroundImage")));
            this.checkBoxBudget.Location = new System.Drawing.Point(297, 8);
            this.checkBoxBudget.Name = "checkBoxBudget";
            this.checkBoxBudget.Size = new System.Drawing.Size(131, 27);
            this.checkBoxBudget.TabIndex = 112;
            this.checkBoxBudget.Text = "예산 0 항목 미출력";
            this.checkBoxBudget.CheckedChanged += new System.EventHandler(this.checkBoxBudget_CheckedChanged);
            // 
            // checkBoxOutput
            // 
            this.checkBoxOutput.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxOutput.BackgroundImage")));
            this.checkBoxOutput.Location = new System.Drawing.Point(430, 8);
            this.checkBoxOutput.Name = "checkBoxOutput";
            this.checkBoxOutput.Size = new System.Drawing.Size(129, 27);
            this.checkBoxOutput.TabIndex = 113;
            this.checkBoxOutput.Text = "지출 0 항목 미출력";
            this.checkBoxOutput.CheckedChanged += new System.EventHandler(this.checkBoxOutput_CheckedChanged);
            // 
            // labelBudgetTitle
            // 
            this.labelBudgetTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelBudgetTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelBudgetTitle.Image")));
            this.labelBudgetTitle.Location = new System.Drawing.Point(130, 11);
            this.labelBudgetTitle.Name = "labelBudgetTitle";
            this.labelBudgetTitle.Size = new System.Drawing.Size(159, 20);
            this.labelBudgetTitle.TabIndex = 114;
            this.labelBudgetTitle.Text = "0000/00/00 ~ 0000/00/00";
            this.labelBudgetTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxSearch
            // 
            this.comboBoxSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSearch.Items.AddRange(new object[] {
            " AND 검색",
            " OR 검색"});
            this.comboBoxSearch.Location = new System.Drawing.Point(563, 11);
            this.comboBoxSearch.Name = "comboBoxSearch";
            this.comboBoxSearch.Size = new System.Drawing.Size(85, 20);
            this.comboBoxSearch.TabIndex = 115;
            this.comboBoxSearch.SelectedIndexChanged += new System.EventHandler(this.comboBoxSearch_SelectedIndexChanged);
            // 
            // labelPrint
            // 
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
            this.labelPrint.Location = new System.Drawing.Point(660, 11);
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new System.Drawing.Size(50, 20);
            this.labelPrint.TabIndex = 116;
            this.labelPrint.Text = "프린트";
            this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
            // 
            // dw_print
            // 
            this.dw_print.DataWindowObject = "";
            this.dw_print.LibraryList = "";
            this.dw_print.Location = new System.Drawing.Point(150, 148);
            this.dw_print.Name = "dw_print";
            this.dw_print.Size = new System.Drawing.Size(75, 23);
            this.dw_print.TabIndex = 117;
            this.dw_print.Text = "dataWindowControl1";
            // 
            // uc_budgetCompare
            // 
            this.Controls.Add(this.labelPrint);
            this.Controls.Add(this.comboBoxSearch);
            this.Controls.Add(this.checkBoxOutput);
            this.Controls.Add(this.buttonData);
            this.Controls.Add(this.labelBudgetTitle);
            this.Controls.Add(this.checkBoxBudget);
            this.Controls.Add(this.comboBoxMonth);
            this.Controls.Add(this.comboBoxYear);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.pictureBoxBg);
            this.Controls.Add(this.dw_print);
            this.Name = "uc_budgetCompare";
            this.Size = new System.Drawing.Size(820, 550);
            this.Load += new System.EventHandler(this.uc_budgetCompare_Load);
            this.ResumeLayout(false);

		}
		#endregion

		public void setDate(int ai_year, int ai_month)
		{
			// A year outside 2000–2100 or a month outside 1–12 gives an index the combo box
			// rejects with an exception. When ib_load is false, each assignment fires a change
			// handler that recomputes the period and reloads.
			comboBoxYear.SelectedIndex = ai_year - 2000;
			comboBoxMonth.SelectedIndex = ai_month - 1;
		}

		public void setStartDay()
		{
			int year;
			int month;

			// With no year selected, the period falls back to the current year and month.
			if(comboBoxYear.SelectedIndex == -1)
			{
				comboBoxYear.SelectedIndex = DateTime.Now.Year - 2000;
				comboBoxMonth.SelectedIndex = DateTime.Now.Month - 1;
			}

			year = comboBoxYear.SelectedIndex + 2000;		// 시작년도
			month = comboBoxMonth.SelectedIndex + 1;		// 시작월

			// Parent must be a uc_main, or the cast throws. The day is taken from the two
			// characters after the first six of its settle-day string, which therefore needs at
			// least eight characters.
			is_startDay = ((uc_main)Parent).getSettleDayFrom().Substring(6, 2);	// 결산일(시작)

			// 1일인 경우
			if(is_startDay == "01")
			{
				// With a settlement day of 01, the period is the whole calendar month; for month 2
				// of a leap year, DaysInMonth gives 29, so the end string ends in 0229.
				is_dateStart = year.ToString();
				if(month < 10)
				{
					is_dateStart += "0" + month.ToString();
				}
				else
				{
					is_dateStart += month.ToString();
				}

				is_dateTo = is_dateStart;

				is_dateStart = is_dateStart + "01";		// 시작일
				is_dateTo = is_dateTo + DateTime.DaysInMonth( Convert.ToInt32(is_dateTo.Substring(0, 4)), Convert.ToInt32(is_dateTo.Substring(4, 2)) ).ToString();	// 종료일
			}
			else if(Convert.ToInt32(is_startDay) < 16)
			{
				// For days 02–15, the period starts on that day of the chosen month and ends the
				// day before it in the following month. For example, day 10 with month 12 starts
				// at Y1210 and, after the year rollover, ends at (Y+1)0109.
				is_dateStart = year.ToString();
				if(month < 10)
				{
					is_dateStart = is_dateStart + "0" + month.ToString() + is_startDay;
				}
				else
				{
					is_dateStart = is_dateStart + month.ToString() + is_startDay;
				}

				// 월 증가
				month++;
				if(month == 13)
				{
					month = 1;
					year++;
				}

				is_dateTo = year.ToString();
				if(month < 10)
				{
					is_dateTo += "0" + month.ToString();
				}
				else
				{
					is_dateTo += month.ToString();
				}
				int ii_day = Convert.ToInt32(is_startDay) - 1;
				if(ii_day < 10)
				{
					is_dateTo = is_dateTo + "0" + ii_day.ToString();
				}
				else
				{
					is_dateTo = is_dateTo + ii_day.ToString();
				}
			}
			else		// 16~31일
			{
				// For days 16–31, the period starts in the previous month, so most of it falls in
				// the chosen month. For example, day 25 with month 1 starts at (Y−1)1225 and ends
				// at Y0124.
				month--;
				if(month == 0)
				{
					month = 12;
					year--;
				}

				is_dateStart = year.ToString();
				if(month < 10)
				{
					is_dateStart = is_dateStart + "0" + month.ToString() + is_startDay;
				}
				else
				{
					is_dateStart = is_dateStart + month.ToString() + is_startDay;
				}

				// 월 증가
				month++;
				if(month == 13)
				{
					month = 1;
					year++;
				}

				is_dateTo = year.ToString();
				if(month < 10)
				{
					is_dateTo = is_dateTo + "0" + month.ToString();
				}
				else
				{
					is_dateTo = is_dateTo + month.ToString();
				}
				int ii_day = Convert.ToInt32(is_startDay) - 1;
				if(ii_day < 10)
				{
					is_dateTo = is_dateTo + "0" + ii_day.ToString();
				}
				else
				{
					is_dateTo = is_dateTo + ii_day.ToString();
				}
			}

			// Shown as yyyy/MM/dd ~ yyyy/MM/dd; labelPrint_Click copies this text into the
			// printout's range line.
			labelBudgetTitle.Text = is_dateStart.Substring(0, 4) + "/" + is_dateStart.Substring(4, 2) + "/" + is_dateStart.Substring(6, 2) + " ~ " + is_dateTo.Substring(0, 4) + "/" + is_dateTo.Substring(4, 2) + "/" + is_dateTo.Substring(6, 2);
		}

		public void readData()
		{
			// Redraw stays off until the end, so the many inserts, updates and deletes are painted
			// only once.
			dw_list.SetRedrawOff();
			dw_list.Reset();

			if(ii_type == 0)
			{
				dw_list.Modify("datavalue_t.text = '수     입'");
			}
			else
			{
				dw_list.Modify("datavalue_t.text = '지     출'");
			}

			if(comboBoxMonth.SelectedIndex == -1)
			{
				comboBoxMonth.SelectedIndex = DateTime.Now.Month - 1;
			}

			string ls_buff = "";
			int year = comboBoxYear.SelectedIndex + 2000;		// 년도
			int month = comboBoxMonth.SelectedIndex + 1;		// 월

			double data = 0;
			// Starting at 1 keeps maxdata at 1 or more, even when every budget and total is zero.
			double ld_maxData = 1;
			int rowCount = 0;

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			ls_buff = " select ";
			ls_buff += "		treeid ";
			ls_buff += "	from ";
			ls_buff += "		treeTable ";
			ls_buff += "	where ";
			if(ii_type == 0)
			{
				ls_buff += "		treeName = '수입'";
			}
			else
			{
				ls_buff += "		treeName = '지출'";
			}
			ls_buff += "	order by ";
			ls_buff += "		treeOrder asc ";
			
			int pid = 0;
			try
			{
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_buff, oleDbConnection1);
				// ExecuteScalar returns the first node named for the chosen type, by treeOrder,
				// and its id becomes the tree root. If there is no result, the conversion throws,
				// a message is shown, and pid stays 0.
				pid = Convert.ToInt32( oleDbCommand1.ExecuteScalar().ToString() );
				oleDbCommand1.Dispose();
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}

			ls_buff = " select ";
			ls_buff += "		treeid, treename, treetype, treechild, treePath, treeparent ";
			ls_buff += " from ";
			ls_buff += "		treeTable ";
			ls_buff += "	where ";
			// First-level nodes are those whose path is exactly "0_" plus the root id. Each one is
			// appended with InsertRow(0) and marked with treeStep 1.
			ls_buff = ls_buff + "		treePath = '0_" + pid.ToString() + "' ";
			ls_buff += "	order by ";
			ls_buff += "		treeOrder asc, treeChild asc ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_buff, oleDbConnection1);
			System.Data.OleDb.OleDbDataReader objReader = oleDbCommand1.ExecuteReader();
			while(objReader.Read())
			{
				rowCount = dw_list.InsertRow(0);
				dw_list.SetItemDouble(rowCount, "treeid", objReader.GetInt32(0));		// id
				dw_list.SetItemString(rowCount, "treename", objReader.GetString(1));	// name
				dw_list.SetItemDouble(rowCount, "treechild", objReader.GetInt32(3));

				dw_list.SetItemString(rowCount, "treePath", objReader.GetString(4));
				dw_list.SetItemDouble(rowCount, "treeparent", objReader.GetInt32(5));
				dw_list.SetItemDouble(rowCount, "treeStep", 1);
			}
			objReader.Close();
			oleDbCommand1.Dispose();

			int rowCount2 = 0;
			// RowCount is re-read on each pass, so the loop also visits the child rows it inserts.
			// Those rows get no treeStep here, and only rows with a nonzero treestep are expanded,
			// so the list stays two levels deep.
			for(int i=1; i<dw_list.RowCount+1; i++)
			{
				// 자식이 있는 경우
				if(dw_list.GetItemDouble(i, "treestep") != 0)
				{
					ls_buff = " select ";
					ls_buff += "		treeid, treename, treetype, treechild, treePath, treeparent ";
					ls_buff += " from ";
					ls_buff += "		treeTable ";
					ls_buff += "	where ";
					ls_buff = ls_buff + "		treePath = '0_" + pid.ToString() + "_" + dw_list.GetItemDouble(i, "treeid").ToString() + "' ";
					ls_buff += "	order by ";
					ls_buff += "		treeOrder desc ";

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_buff, oleDbConnection1);
					objReader = oleDbCommand1.ExecuteReader();

					rowCount2 = 0;
					while(objReader.Read())
					{
						// InsertRow(i + 1) places each child directly under its parent. The query
						// returns descending treeOrder, and each new row pushes the earlier ones
						// down. For example, orders read as 3, 2, 1 end up in the list as 1, 2, 3.
						rowCount = dw_list.InsertRow(i + 1);
						dw_list.SetItemDouble(rowCount, "treeid", objReader.GetInt32(0));		// id
						dw_list.SetItemString(rowCount, "treename", objReader.GetString(1));	// name
						dw_list.SetItemDouble(rowCount, "treechild", objReader.GetInt32(3));

						dw_list.SetItemString(rowCount, "treePath", objReader.GetString(4));
						dw_list.SetItemDouble(rowCount, "treeparent", objReader.GetInt32(5));

						rowCount2++;
					}
					objReader.Close();
					oleDbCommand1.Dispose();
				}
			}
			objReader.Close();
			oleDbCommand1.Dispose();

			double sum_budget = 0;
			for(int i=1; i<dw_list.RowCount+1; i++)
			{
				ls_buff = " select ";
				// The budget comes from column bmonthN, where N is the selected month, for the
				// selected year. A missing row or a NULL makes the conversion fail, and the value
				// counts as 0.
				ls_buff = ls_buff + "		bmonth" + month.ToString();
				ls_buff += "	from ";
				ls_buff += "		budgetList ";
				ls_buff += "	where ";
				ls_buff = ls_buff + "		treeid = " + dw_list.GetItemDouble(i, "treeid").ToString();
				ls_buff = ls_buff + "		and byear = " + year.ToString();

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_buff, oleDbConnection1);

				try
				{
					data = Convert.ToDouble( oleDbCommand1.ExecuteScalar().ToString() );
				}
				catch(Exception)
				{
					data = 0;
				}

				// sum_budget adds every row's budget, parents and children alike; it decides only
				// the nobudget flag below.
				sum_budget += data;

				dw_list.SetItemDouble(i, "budget", data);			// 예산 값
				// sum_budget and sum_datavalue are filled only on first-level rows.
				if(dw_list.GetItemDouble(i, "treestep") == 1)
				{
					dw_list.SetItemDouble(i, "sum_budget", data);
				}

				if(ld_maxData < data)
				{
					ld_maxData = data;
				}

				oleDbCommand1.Dispose();
			}

			// When the total budget is zero or negative, lb_chk stays true and every remaining row
			// gets nobudget "Y".
			bool lb_chk = true;
			if(sum_budget > 0)
			{
				lb_chk = false;
			}

			for(int i=1; i<dw_list.RowCount+1; i++)
			{
				// leaf의 경우
				if(dw_list.GetItemDouble(i, "treechild") == 0)
				{
					// Leaf rows (treechild 0) sum only their own notes. notedate and notedateday
					// are concatenated and compared as text with the period bounds, so both sides
					// must share the yyyyMMdd layout.
					ls_buff = " select ";
					ls_buff += "		sum (noteValue) ";
					ls_buff += "	from ";
					ls_buff += "		noteDetail ";
					ls_buff += "	where ";
					ls_buff = ls_buff + "		nodeid = " + dw_list.GetItemDouble(i, "treeid").ToString();
					ls_buff += "		and notedate + notedateday between '" + is_dateStart + "' and '" + is_dateTo + "'";
				}
				else
				{
					// Leaf 합계
					if(dw_list.GetItemDouble(i, "treeStep") == 1)
					{
						// A first-level parent sums the notes of every node whose path equals the
						// prefix or starts with the prefix plus "_", which is its whole subtree.
						// The trailing underscore stops id 12 from matching id 123.
						ls_buff = " select ";
						ls_buff += "		sum (nd.noteValue) ";
						ls_buff += "	from ";
						ls_buff += "		noteDetail nd, treeTable tt";
						ls_buff += "	where ";
						ls_buff += "		nd.nodeid = tt.treeid ";
						string ls_prefix = "0_" + pid.ToString() + "_" + dw_list.GetItemDouble(i, "treeid").ToString();
						ls_buff = ls_buff + "		and (tt.treepath = '" + ls_prefix + "' or instr(tt.treepath, '" + ls_prefix + "_') = 1) ";
						ls_buff += "		and nd.notedate + nd.notedateday between '" + is_dateStart + "' and '" + is_dateTo + "'";
					}
					else
					{
						ls_buff = " select ";
						ls_buff += "		sum (nd.noteValue) ";
						ls_buff += "	from ";
						ls_buff += "		noteDetail nd, treeTable tt";
						ls_buff += "	where ";
						ls_buff += "		nd.nodeid = tt.treeid ";
						// A second-level parent puts its parent's id into the prefix, because its
						// descendants' paths run through both ids.
						string ls_prefix = "0_" + pid.ToString() + "_" + dw_list.GetItemDouble(i, "treeparent").ToString() + "_" + dw_list.GetItemDouble(i, "treeid").ToString();
						ls_buff = ls_buff + "		and (tt.treepath = '" + ls_prefix + "' or instr(tt.treepath, '" + ls_prefix + "_') = 1) ";
						ls_buff += "		and nd.notedate + nd.notedateday between '" + is_dateStart + "' and '" + is_dateTo + "'";
					}
				}

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_buff, oleDbConnection1);
				try
				{
					// A NULL sum, when no notes fall in the period, fails conversion and is stored
					// as 0.
					data = Convert.ToDouble( oleDbCommand1.ExecuteScalar().ToString() );
				}
				catch(Exception)
				{
					data = 0;
				}
				dw_list.SetItemDouble(i, "datavalue", data);

				if(dw_list.GetItemDouble(i, "treestep") == 1)
				{
					dw_list.SetItemDouble(i, "sum_datavalue", data);
				}

				if(ld_maxData < data)
				{
					ld_maxData = data;
				}

				oleDbCommand1.Dispose();
			}

			for(int i=1; i<dw_list.RowCount+1; i++)
			{
				// maxdata is written to every row before filtering, so removed rows still count
				// toward the largest value.
				dw_list.SetItemDouble(i, "maxdata", ld_maxData);
			}

			oleDbConnection1.Close();

			// Index 1 (OR) lets each checked box remove rows on its own. Index 0 (AND) removes a
			// row only when both boxes are checked and both values are below 1. Any value below 1,
			// not just 0, counts as empty.
			if(comboBoxSearch.SelectedIndex == 1)
			{
				if(checkBoxBudget.Checked == true)
				{
					for(int i=1; i<dw_list.RowCount+1; i++)
					{
						// 예산이 0인 항목 제거
						if(dw_list.GetItemDouble(i, "budget") < 1)
						{
							// i-- revisits the same index, because the row below shifts up into it
							// after the deletion.
							dw_list.DeleteRow(i--);
						}
					}
				}

				if(checkBoxOutput.Checked == true)
				{
					for(int i=1; i<dw_list.RowCount+1; i++)
					{
						// 출력값이 0인경우 제거
						if(dw_list.GetItemDouble(i, "datavalue") < 1)
						{
							dw_list.DeleteRow(i--);
						}
					}
				}
			}
			else		// AND 검색인 경우 
			{
				if(checkBoxBudget.Checked == true && checkBoxOutput.Checked == true)
				{
					for(int i=1; i<dw_list.RowCount+1; i++)
					{
						if(dw_list.GetItemDouble(i, "budget") < 1 && dw_list.GetItemDouble(i, "datavalue") < 1)
						{
							dw_list.DeleteRow(i--);
						}
					}
				}
			}

			// After filtering, every child row gets treeimage 1. A child row directly above a
			// first-level row gets 2 instead, as does a child in the last row, so the final child
			// of each group carries 2.
			for(int i=1; i<dw_list.RowCount+1; i++)
			{
				if(dw_list.GetItemDouble(i, "treestep") == 1)
				{
					// child does'nt exist
					if(i-1 > 0 && dw_list.GetItemDouble(i-1, "treestep") != 1)
					{
						dw_list.SetItemDouble(i-1, "treeimage", 2);
					}
				}
				else
				{
					dw_list.SetItemDouble(i, "treeimage", 1);
				}
			}

			if(dw_list.RowCount > 0 && dw_list.GetItemDouble(dw_list.RowCount, "treestep") != 1)
			{
				dw_list.SetItemDouble(dw_list.RowCount, "treeimage", 2);
			}

			// 전체예산이 0인 경우 표시
			for(int i=1; i<dw_list.RowCount+1; i++)
			{
				if(lb_chk == true)
				{
					dw_list.SetItemString(i, "nobudget", "Y");
				}
			}

			dw_list.SetRedrawOn();
			dw_list.Invalidate();
			dw_list.Refresh();
		}

		/// <summary>
		/// Sets only the type and the labels, without reloading; buttonData.Text later chooses the
		/// print title, so the title follows the last setData call.
		/// </summary>
		public void setData(int ai_type)
		{
			ii_type = ai_type;

			if(ii_type == 0)			// 수입
			{
				buttonData.Text = "수입";
				checkBoxOutput.Text = "수입 0 항목 미출력";
			}
			else						// 지출
			{
				buttonData.Text = "지출";
				checkBoxOutput.Text = "지출 0 항목 미출력";
			}
		}

		/// <summary>
		/// The year and month handlers recompute the period before reloading; the checkbox and
		/// search handlers keep the current period.
		/// </summary>
		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_load == true)
			{
				return;
			}

			setStartDay();
			readData();
		}

		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_load == true)
			{
				return;
			}

			setStartDay();
			readData();
		}

		/// <summary>
		/// The checkbox handlers do not check ib_load, so every programmatic change to a box
		/// reloads the list.
		/// </summary>
		private void checkBoxOutput_CheckedChanged(object sender, System.EventArgs e)
		{
			readData();
		}

		private void checkBoxBudget_CheckedChanged(object sender, System.EventArgs e)
		{
			readData();
		}

		private void uc_budgetCompare_Load(object sender, System.EventArgs e)
		{
		}

		private void comboBoxSearch_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// ib_load holds back only the year and month handlers. Checking the boxes here fires
			// their handlers, and each one calls readData before the call below.
			ib_load = true;
			if(comboBoxSearch.SelectedIndex == 0)		// AND 검색
			{
				checkBoxBudget.Checked = true;
				checkBoxOutput.Checked = true;
			}
			ib_load = false;
			readData();
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			// Builds today as yyyy/MM/dd. "yyyy/M/" is 7 characters only for a single-digit month,
			// which triggers the zero-padded form.
			string ls_date = DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/";
			if(ls_date.Length == 7)
			{
				ls_date = DateTime.Now.Year.ToString() + "/0" + DateTime.Now.Month.ToString() + "/";
			}
			if(DateTime.Now.Day < 10)
			{
				ls_date = ls_date + "0" + DateTime.Now.Day.ToString();
			}
			else
			{
				ls_date = ls_date + DateTime.Now.Day.ToString();
			}

			// ShareData makes dw_print show the same rows as dw_list after filtering, so the
			// printout matches the screen.
			dw_list.ShareData(dw_print);

			try
			{
				if(buttonData.Text == "지출")
				{
					dw_print.Modify("t_title.text = '예산 / 지출 비교 그래프'");
				}
				else
				{
					dw_print.Modify("t_title.text = '예산 / 수입 비교 그래프'");
				}

				dw_print.Modify("t_range.text = '통계기간 : " + labelBudgetTitle.Text + "'");

				dw_print.Modify("t_date.text = '출력일 : " + ls_date + "'");

				dw_print.Modify("datawindow.zoom = '87'");

				dw_print.PrintDialog();
			}
			catch(Exception)
			{
				// Any exception from the Modify calls or from PrintDialog ends here with the
				// printer-connection message.
				MessageBox.Show("프린터 연결에 문제가 있습니다.\r\n\r\n전원 또는 연결 케이블을 확인해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
	}
}
