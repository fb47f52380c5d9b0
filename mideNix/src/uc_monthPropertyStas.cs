/*
 * Shows a year of monthly spending as a series graph and a detail list, split into cash, bank and
 * card totals read from an Access database through Jet OLE DB. The constructor points the three
 * DataWindow controls at a library beside the executable, fills the year combo and selects the
 * settlement start day stored in the setup table. Changing the year, the start day or the checkbox
 * calls readData, which clears both displays and lets readYear run three queries per period and
 * fill rows. The print label shares the list's rows with a separate print DataWindow before
 * opening the print dialog.
 */
namespace mideNix {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.OleDb;
	using System.IO;
	using System.Text;

	public class uc_monthPropertyStas : System.Windows.Forms.UserControl {
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private int ii_type = 0;

		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// A new command is created for every query in this control and disposed right after it
		/// runs, so this field holds no live command between calls.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private Sybase.DataWindow.DataWindowControl dw_graph;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBoxMonth;
		private System.Windows.Forms.CheckBox checkBoxIncludeProperty1;
		private System.Windows.Forms.Label labelPrint;
		/// <summary>
		/// Gets dw_list's rows through ShareData in labelPrint_Click and uses its own print layout
		/// object, set in the constructor.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button button6;

		private System.ComponentModel.Container components = null;

		public uc_monthPropertyStas() {
			InitializeComponent();

			string currentDir = System.Windows.Forms.Application.StartupPath;
			// The database file is looked up in the executable's startup folder, overriding
			// whatever connection the designer set.
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + currentDir + @"\lanrerelData.mdb"";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

			// Library paths are rebuilt from the startup folder at run time, replacing the paths
			// written in InitializeComponent.
			dw_graph.LibraryList = currentDir + @"\yuritdw.pbl";
			dw_graph.DataWindowObject = "dw_compare_series_graph";
			dw_list.LibraryList = currentDir + @"\yuritdw.pbl";
			dw_list.DataWindowObject = "dw_output_property_status";
			dw_print.LibraryList = currentDir + @"\yuritdw.pbl";
			dw_print.DataWindowObject = "dw_output_property_status_print";

			dw_graph.SetRedrawOn();
			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();

			///////	년도 콤보 채우기	///////
			comboBoxYear.Items.Clear();
			// Items run from 2000 to 2100, 101 entries, so an item's index is its year minus 2000;
			// readYear and labelPrint_Click recover the year as SelectedIndex + 2000 and never
			// parse the padded text.
			for (int i=2000; i<2101; i++){
				string item1 = "   " + i.ToString() + " 년 ";
				comboBoxYear.Items.Add((object)item1);
			}
			comboBoxYear.SelectedIndex = DateTime.Now.Year - 2000;

			///////	기준일 콤보 채우기	///////
			string strQuery = "", stringTemp;
			int nSettingSatartDay;
			if (oleDbConnection1.State == ConnectionState.Closed){
				oleDbConnection1.Open();
			}

			strQuery  = " select ";
			strQuery += "		settleStartDay ";
			strQuery += "	from ";
			strQuery += "		lanrerelSetUpTable ";
			oleDbCommand1 = new OleDbCommand(strQuery, oleDbConnection1);

			// Reads the first column of the first row of lanrerelSetUpTable as text; the
			// connection is closed again right after, and readYear reopens it when needed.
			stringTemp = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			// The stored value '말' is treated as day 31, the last entry of the start-day combo.
			if (stringTemp == "말"){
				stringTemp = "31";
			}

			nSettingSatartDay = System.Convert.ToInt32(stringTemp);
			// Start days 1 to 31 map to indexes 0 to 30, matching the 31 designer items; a stored
			// 25 selects index 24. This combo's SelectedIndexChanged handler calls readData.
			comboBoxMonth.SelectedIndex = nSettingSatartDay - 1;
		}

		/// <summary>
		/// Disposes the designer container when called from Dispose(); the base class then disposes
		/// the child controls.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) components.Dispose();
                
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_monthPropertyStas));
			this.dw_graph = new Sybase.DataWindow.DataWindowControl();
			this.pictureBoxBg = new System.Windows.Forms.PictureBox();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.panel1 = new System.Windows.Forms.Panel();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.button3 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxMonth = new System.Windows.Forms.ComboBox();
			this.checkBoxIncludeProperty1 = new System.Windows.Forms.CheckBox();
			this.labelPrint = new System.Windows.Forms.Label();
			this.dw_print = new Sybase.DataWindow.DataWindowControl();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.button6 = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dw_graph
			// 
			this.dw_graph.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_graph.DataWindowObject = "dw_compare_series_graph";
			this.dw_graph.LibraryList = "E:\\Project\\샘플 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_graph.Location = new System.Drawing.Point(-20, -4);
			this.dw_graph.Name = "dw_graph";
			this.dw_graph.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Horizontal;
			this.dw_graph.Size = new System.Drawing.Size(828, 108);
			this.dw_graph.TabIndex = 99;
			this.dw_graph.Text = "dataWindowControl1";
			// 
			// pictureBoxBg
			// 
			this.pictureBoxBg.AccessibleDescription = "";
			this.pictureBoxBg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.BackgroundImage")));
			this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxBg.Name = "pictureBoxBg";
			this.pictureBoxBg.Size = new System.Drawing.Size(820, 550);
			this.pictureBoxBg.TabIndex = 100;
			this.pictureBoxBg.TabStop = false;
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Items.AddRange(new object[] {
															  "2000 년"});
			this.comboBoxYear.Location = new System.Drawing.Point(59, 11);
			this.comboBoxYear.MaxDropDownItems = 12;
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(87, 20);
			this.comboBoxYear.TabIndex = 101;
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.button6);
			this.panel1.Controls.Add(this.button5);
			this.panel1.Controls.Add(this.button4);
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Controls.Add(this.dw_graph);
			this.panel1.Controls.Add(this.dw_print);
			this.panel1.Location = new System.Drawing.Point(11, 40);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(800, 501);
			this.panel1.TabIndex = 103;
			// 
			// dw_list
			// 
			this.dw_list.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_list.DataWindowObject = "dw_output_property_status";
			this.dw_list.LibraryList = "D:\\Project\\샘플 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_list.Location = new System.Drawing.Point(-1, 97);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Horizontal;
			this.dw_list.Size = new System.Drawing.Size(802, 405);
			this.dw_list.TabIndex = 100;
			this.dw_list.Text = "dataWindowControl1";
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.Lime;
			this.button1.Enabled = false;
			this.button1.Location = new System.Drawing.Point(680, 11);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(63, 22);
			this.button1.TabIndex = 104;
			this.button1.Text = "통장";
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.Color.Red;
			this.button2.Enabled = false;
			this.button2.Location = new System.Drawing.Point(614, 11);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(63, 22);
			this.button2.TabIndex = 105;
			this.button2.Text = "현금";
			// 
			// label1
			// 
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.Location = new System.Drawing.Point(560, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(58, 14);
			this.label1.TabIndex = 108;
			this.label1.Text = "그래프 :";
			// 
			// button3
			// 
			this.button3.BackColor = System.Drawing.Color.RoyalBlue;
			this.button3.Enabled = false;
			this.button3.Location = new System.Drawing.Point(745, 11);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(63, 22);
			this.button3.TabIndex = 109;
			this.button3.Text = "카드";
			// 
			// label2
			// 
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.Location = new System.Drawing.Point(15, 17);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(73, 14);
			this.label2.TabIndex = 110;
			this.label2.Text = "통계 :";
			// 
			// comboBoxMonth
			// 
			this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMonth.Items.AddRange(new object[] {
															   " 매달 1 일 기준",
															   " 매달 2 일 기준",
															   " 매달 3 일 기준",
															   " 매달 4 일 기준",
															   " 매달 5 일 기준",
															   " 매달 6 일 기준",
															   " 매달 7 일 기준",
															   " 매달 8 일 기준",
															   " 매달 9 일 기준",
															   " 매달 10 일 기준",
															   " 매달 11 일 기준",
															   " 매달 12 일 기준",
															   " 매달 13 일 기준",
															   " 매달 14 일 기준",
															   " 매달 15 일 기준",
															   " 매달 16 일 기준",
															   " 매달 17 일 기준",
															   " 매달 18 일 기준",
															   " 매달 19 일 기준",
															   " 매달 20 일 기준",
															   " 매달 21 일 기준",
															   " 매달 22 일 기준",
															   " 매달 23 일 기준",
															   " 매달 24 일 기준",
															   " 매달 25 일 기준",
															   " 매달 26 일 기준",
															   " 매달 27 일 기준",
															   " 매달 28 일 기준",
															   " 매달 29 일 기준",
															   " 매달 30 일 기준",
															   " 매달 31 일 기준"});
			this.comboBoxMonth.Location = new System.Drawing.Point(148, 10);
			this.comboBoxMonth.MaxDropDownItems = 15;
			this.comboBoxMonth.Name = "comboBoxMonth";
			this.comboBoxMonth.Size = new System.Drawing.Size(115, 20);
			this.comboBoxMonth.TabIndex = 111;
			this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
			// 
			// checkBoxIncludeProperty1
			// 
			this.checkBoxIncludeProperty1.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxIncludeProperty1.Image")));
			this.checkBoxIncludeProperty1.Location = new System.Drawing.Point(349, 9);
			this.checkBoxIncludeProperty1.Name = "checkBoxIncludeProperty1";
			this.checkBoxIncludeProperty1.Size = new System.Drawing.Size(190, 24);
			this.checkBoxIncludeProperty1.TabIndex = 112;
			this.checkBoxIncludeProperty1.Text = "자산 분류에 속한 자료도 포함";
			this.checkBoxIncludeProperty1.CheckedChanged += new System.EventHandler(this.checkBoxIncludeProperty1_CheckedChanged);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(268, 10);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 113;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// dw_print
			// 
			this.dw_print.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_print.DataWindowObject = "dw_output_property_status";
			this.dw_print.LibraryList = "D:\\Project\\샘플 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_print.Location = new System.Drawing.Point(270, 211);
			this.dw_print.Name = "dw_print";
			this.dw_print.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Horizontal;
			this.dw_print.Size = new System.Drawing.Size(400, 203);
			this.dw_print.TabIndex = 101;
			this.dw_print.Text = "dataWindowControl1";
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(555, 6);
			this.button4.Name = "button4";
			this.button4.TabIndex = 102;
			this.button4.Text = "+";
			this.button4.Visible = false;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(664, 4);
			this.button5.Name = "button5";
			this.button5.TabIndex = 103;
			this.button5.Text = "-";
			this.button5.Visible = false;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(645, 46);
			this.button6.Name = "button6";
			this.button6.TabIndex = 104;
			this.button6.Text = "height";
			this.button6.Visible = false;
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// uc_monthPropertyStas
			// 
			this.Controls.Add(this.labelPrint);
			this.Controls.Add(this.checkBoxIncludeProperty1);
			this.Controls.Add(this.comboBoxMonth);
			this.Controls.Add(this.comboBoxYear);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pictureBoxBg);
			this.Name = "uc_monthPropertyStas";
			this.Size = new System.Drawing.Size(820, 550);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Redraw is turned off while rows are rebuilt so the controls are not repainted row by
		/// row, and both DataWindows are reset so rows never pile up across reloads. dw_print is
		/// left alone; it only sees data when printing shares dw_list's rows.
		/// </summary>
		public void readData(){

			dw_graph.SetRedrawOff();
			dw_list.SetRedrawOff();

			dw_graph.Reset();
			dw_list.Reset();

			readYear();

			dw_graph.SetRedrawOn();
			dw_graph.Invalidate(false);
			dw_graph.Refresh();

			dw_list.SetRedrawOn();
			dw_list.Refresh();
		}

		/// <summary>
		/// Builds twelve periods for the selected year, each starting on the chosen start day of
		/// month i, and runs a cash sum, a per-bank grouped sum and a per-card grouped sum for
		/// each. InsertRow(0) appends at the end of a DataWindow, so a month's list rows are
		/// contiguous from insertRow to the last row.
		/// </summary>
		private void readYear(){

			string strQuery = "";
			double totalSum = 0.00d;
			string fromDate = "";
			string toDate = "";
			string tempStr = "";
			string displayDate = "";

			int nYear = comboBoxYear.SelectedIndex + 2000;

			int nListRow = 0;
			int tempInt1 = 0;
			int tempInt2 = 0;
			int settingMonthStartDay = comboBoxMonth.SelectedIndex + 1;
			int settingMonthStartDayBefore = settingMonthStartDay - 1;
			if (settingMonthStartDayBefore == 0){
				settingMonthStartDayBefore = 31;
			}
			int insertRow = 0;

			// One connection stays open across all 36 queries and is closed after the loop.
			if (oleDbConnection1.State == ConnectionState.Closed){
				oleDbConnection1.Open();
			}

			// 날짜 리스트

			for (int i=1; i<13; i++){

				// Each period ends the day before the start day. A start day of 1 wraps to 31, and
				// the end day is cut down to the days in the month the period ends in (month i for
				// start 1, else the next month). Example: start 1 in Feb 2023 gives 31, cut to 28,
				// so the period is 20230201 to 20230228; start 31 in Feb 2023 ends on 20230330.
				settingMonthStartDayBefore = settingMonthStartDay - 1;
				if (settingMonthStartDayBefore == 0){
					settingMonthStartDayBefore = 31;
				}
				// i % 12 + 1 maps December to January; January has 31 days in any year, so
				// checking it against nYear rather than the following year gives the same cap.
				int endMonth = settingMonthStartDay == 1 ? i : i % 12 + 1;
				if (DateTime.DaysInMonth(nYear, endMonth) < settingMonthStartDayBefore){
					settingMonthStartDayBefore = DateTime.DaysInMonth(nYear, endMonth);		// 설정일 없는 달은 그 달의 일수에 맞춤
				}

				tempStr = i.ToString();
				if (tempStr.Length == 1){
					tempStr = "0" + tempStr;
				}

				// fromDate is yyyyMMdd text with zero-padded month and day, e.g. year 2023, month
				// 3, start 5 gives 20230305. The start day is not capped to the month, so start 31
				// in February yields 20230231.
				fromDate = nYear.ToString() + tempStr;
				if (settingMonthStartDay < 10){
					fromDate = fromDate + "0" + settingMonthStartDay.ToString();
				}else{
					fromDate = fromDate + settingMonthStartDay.ToString();
				}

				if (settingMonthStartDay == 1){
					// 기준일이 1일이면 같은 달 안에서 끝남
					toDate = nYear.ToString() + tempStr;
					if (settingMonthStartDayBefore < 10){
						toDate = toDate + "0" + settingMonthStartDayBefore.ToString();
					}else{
						toDate = toDate + settingMonthStartDayBefore.ToString();
					}
				}else{
					// 그 외에는 다음 달에서 끝남
					tempInt1 = i + 1;
					tempInt2 = nYear;
					// A December period ends in January of the next year, e.g. 20231210 to
					// 20240109.
					if (tempInt1 == 13){
						tempInt1 = 1;
						tempInt2++;
					}

					tempStr = tempInt1.ToString();
					if (tempStr.Length == 1){
						tempStr = "0" + tempStr;
					}

					toDate = tempInt2.ToString() + tempStr;
					if (settingMonthStartDayBefore < 10){
						toDate = toDate + "0" + settingMonthStartDayBefore.ToString();
					}else{
						toDate = toDate + settingMonthStartDayBefore.ToString();
					}
				}

				// Graph label such as 2023/03, shared by all three series rows of this period.
				displayDate = nYear.ToString() + "/" + fromDate.Substring(4, 2);

				// 현금
				strQuery =  " select ";
				strQuery += "		sum(t1.noteValue) ";
				strQuery += "	from ";
				strQuery += "		noteDetail t1, treeTable t2";
				strQuery += "	where ";
				if (checkBoxIncludeProperty1.Checked){
					strQuery += "		(t2.treeType = '지출' or t2.treeType = '자산') ";
				}else{
					strQuery += "		t2.treeType = '지출' ";
				}
				strQuery += "		and t1.nodeID = t2.treeID ";
				strQuery += "		and t1.payType = 0 ";
				// BETWEEN includes both bounds. Only tree rows of type '지출' count, plus '자산' when
				// the checkbox is checked; the bank and card queries below apply the same filter.
				strQuery += "		and t1.noteDate + t1.noteDateDay between '" + fromDate + "' and '" + toDate + "'";
				oleDbCommand1 = new OleDbCommand(strQuery, oleDbConnection1);
				try{
					totalSum = System.Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
				}catch(Exception){
					totalSum = 0.00d;
				}
				oleDbCommand1.Dispose();

				// Each period adds one graph row per series, in the order 1현금, 2통장, 3카드, all with
				// the same title1 label.
				nListRow = dw_graph.InsertRow(0);
				dw_graph.SetItemString(nListRow, "title1", displayDate);
				dw_graph.SetItemDouble(nListRow, "data1", totalSum);
				dw_graph.SetItemString(nListRow, "datatype", "1현금");

				// This is the month's first list row; the bank and card loops below fill it before
				// appending more rows.
				insertRow = dw_list.InsertRow(0);
				dw_list.SetItemString(insertRow, "notedateday", i.ToString() + " 월");
				dw_list.SetItemDouble(insertRow, "cash", totalSum);

				// Text like '02/01~02/28 합계' is written onto every list row of the month, so each
				// row carries its period.
				string tempString = fromDate.Substring(4, 2) + "/" + fromDate.Substring(6, 2) + "~" + toDate.Substring(4, 2) + "/" + toDate.Substring(6, 2) + " 합계";

				dw_list.SetItemString(insertRow, "datememo", tempString);

				string dataNameTemp = "";
				double totalSumTemp = 0.00d;
				int forIndex = 0;
				string strTemp = "";

				// 통장
				strQuery  = " select * from ( ";
				// Bank rows come from payType 2 joined to bankTable, one sum per bank name,
				// largest first.
				strQuery += " select ";
				strQuery += "		sum(t1.noteValue) as totalSum, bt.bankName as dataName";
				strQuery += "	from ";
				strQuery += "		noteDetail t1, treeTable t2, bankTable bt";
				strQuery += "	where ";
				if (checkBoxIncludeProperty1.Checked){
					strQuery += "		(t2.treeType = '지출' or t2.treeType = '자산') ";
				}else{
					strQuery += "		t2.treeType = '지출' ";
				}
				strQuery += "		and t1.nodeID = t2.treeID ";
				strQuery += "		and t1.bankID = bt.bankID ";
				strQuery += "		and t1.payType = 2 ";
				strQuery += "		and t1.noteDate + t1.noteDateDay between '" + fromDate + "' and '" + toDate + "'";
				strQuery += "	group by ";
				strQuery += "		bt.bankName ";
				strQuery += "	) ";
				strQuery += " order by ";
				strQuery += "		totalSum desc ";
				oleDbCommand1 = new OleDbCommand(strQuery, oleDbConnection1);
				OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();
				while(oleDbDataReader1.Read()){
					totalSum = oleDbDataReader1.GetDouble(0);
					dataNameTemp = oleDbDataReader1.GetString(1);

					// totalSumTemp collects the bank sums for the graph's bank series; it starts
					// at 0 each month because it is declared inside the loop.
					totalSumTemp += totalSum;
					// Names longer than 17 characters keep only their first 17.
					if (dataNameTemp.Length > 17){
						dataNameTemp = dataNameTemp.Substring(0, 17);
					}
					// The first bank fills the month's first row while its bank value is still 0;
					// each further bank appends a row. Banks A then B put A in insertRow and B in
					// a new row after it.
					if (dw_list.GetItemDouble(insertRow, "bank") == 0){
						forIndex = insertRow;
					}else{
						forIndex = dw_list.InsertRow(0);
						dw_list.SetItemString(forIndex, "datememo", tempString);
					}
					dw_list.SetItemString(forIndex, "notedateday", i.ToString() + " 월");
					dw_list.SetItemDouble(forIndex, "bank", totalSum);

					// With the N format, 12345.67 becomes 12,345.67 under a culture with a
					// one-character decimal separator; dropping the last three characters leaves
					// 12,345, truncating the fraction rather than rounding it.
					strTemp = totalSum.ToString("n");
					strTemp = strTemp.Substring(0, strTemp.Length - 3);

					dw_list.SetItemString(forIndex, "bankdata", dataNameTemp + " : " + strTemp);
				}
				oleDbDataReader1.Close();
				oleDbCommand1.Dispose();

				nListRow = dw_graph.InsertRow(0);
				dw_graph.SetItemString(nListRow, "title1", displayDate);
				dw_graph.SetItemDouble(nListRow, "data1", totalSumTemp);
				dw_graph.SetItemString(nListRow, "datatype", "2통장");

				// 카드
				strQuery  = " select * from ( ";
				// Card rows come from payType above 2 joined to cardTable, one sum per card memo,
				// largest first.
				strQuery += " select ";
				strQuery += "		sum(t1.noteValue) as totalSum, ct.cardMemo as dataName";
				strQuery += "	from ";
				strQuery += "		noteDetail t1, treeTable t2, cardTable ct";
				strQuery += "	where ";
				if (checkBoxIncludeProperty1.Checked){
					strQuery += "		(t2.treeType = '지출' or t2.treeType = '자산') ";
				}else{
					strQuery += "		t2.treeType = '지출' ";
				}
				strQuery += "		and t1.nodeID = t2.treeID ";
				strQuery += "		and t1.cardID = ct.cardID ";
				strQuery += "		and t1.payType > 2 ";
				strQuery += "		and t1.noteDate + t1.noteDateDay between '" + fromDate + "' and '" + toDate + "'";
				strQuery += "	group by ";
				strQuery += "		ct.cardMemo ";
				strQuery += "	) ";
				strQuery += " order by ";
				strQuery += "		totalSum desc ";
				oleDbCommand1 = new OleDbCommand(strQuery, oleDbConnection1);
				oleDbDataReader1 = oleDbCommand1.ExecuteReader();
				// Reset because the bank loop left the bank total in it.
				totalSumTemp = 0.00d;
				while(oleDbDataReader1.Read()){
					totalSum = oleDbDataReader1.GetDouble(0);
					dataNameTemp = oleDbDataReader1.GetString(1);

					totalSumTemp += totalSum;
					if (dataNameTemp.Length > 17){
						dataNameTemp = dataNameTemp.Substring(0, 17);
					}
					// Walks the month's rows from insertRow and takes the first with no card
					// value, appending a row once it passes the last one. With cash in row r and
					// banks in r and r+1, cards X, Y and Z land in r, r+1 and a new r+2.
					forIndex = insertRow;
					while(true){
						if (forIndex > dw_list.RowCount){
							forIndex = dw_list.InsertRow(0);
							dw_list.SetItemString(forIndex, "datememo", tempString);
							break;
						}
						// A row belonging to another month also ends the walk with a new row.
						if (dw_list.GetItemString(forIndex, "notedateday") != i.ToString() + " 월"){
							forIndex = dw_list.InsertRow(0);
							dw_list.SetItemString(forIndex, "datememo", tempString);
							break;
						}
						if (dw_list.GetItemDouble(forIndex, "card") == 0){
							break;
						}
						forIndex++;
					}
					dw_list.SetItemString(forIndex, "notedateday", i.ToString() + " 월");
					dw_list.SetItemDouble(forIndex, "card", totalSum);

					strTemp = totalSum.ToString("n");
					strTemp = strTemp.Substring(0, strTemp.Length - 3);

					dw_list.SetItemString(forIndex, "carddata", dataNameTemp + " : " + strTemp);
				}
				oleDbDataReader1.Close();
				oleDbCommand1.Dispose();

				nListRow = dw_graph.InsertRow(0);
				dw_graph.SetItemString(nListRow, "title1", displayDate);
				dw_graph.SetItemDouble(nListRow, "data1", totalSumTemp);
				dw_graph.SetItemString(nListRow, "datatype", "3카드");
			}

			oleDbConnection1.Close();

			// Recomputes the list's group breaks now that all twelve months of rows are in place.
			dw_list.CalculateGroups();
		}

		/// <summary>
		/// Maps an English day name to a one-character Korean name, e.g. "Monday" gives "월"; any
		/// other input gives an empty string.
		/// </summary>
		private string getWeek(string as_str){
			switch(as_str){
				case "Sunday":
					return "일";
				case "Monday":
					return "월";
				case "Tuesday":
					return "화";
				case "Wednesday":
					return "수";
				case "Thursday":
					return "목";
				case "Friday":
					return "금";
				case "Saturday":
					return "토";
				default:
					return "";
			}
		}

		/// <summary>
		/// Each of these three handlers reloads the whole year through readData.
		/// </summary>
		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e) {
			readData();
		}

		private void checkBoxIncludeProperty1_CheckedChanged(object sender, System.EventArgs e) {
			readData();
		}

		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e) {
			readData();
		}

		private void labelPrint_Click(object sender, System.EventArgs e) {
			int nYear = comboBoxYear.SelectedIndex + 2000;

			// ShareData makes dw_print show dw_list's rows without copying them, so the printout
			// matches the list as last loaded.
			dw_list.ShareData(dw_print);
			// The 86 percent zoom and the title with the selected year apply only to the print
			// DataWindow.
			dw_print.Modify("datawindow.zoom = '86'");
			dw_print.Modify("t_title.text = '<" + nYear.ToString() + " 년 - 현금/통장/카드별 월 지출 현황>'");
			try{
				// Any exception from the print dialog, such as a printer problem, is reported in a
				// message box instead of leaving the handler.
				dw_print.PrintDialog();
			}catch(Exception){
				MessageBox.Show("프린터 연결에 문제가 있습니다.\r\n\r\n전원, 연결 케이블 등을 확인 후 다시 프린트해주십시오.", "샘플", MessageBoxButtons.OK , MessageBoxIcon.Exclamation );
			}
		}

		/// <summary>
		/// button4, button5 and button6 are invisible; they change dw_list's height by one pixel or
		/// show the current height.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e) {
			dw_list.Height = dw_list.Height + 1;
		}

		private void button5_Click(object sender, System.EventArgs e) {
			dw_list.Height = dw_list.Height - 1;
		}

		private void button6_Click(object sender, System.EventArgs e) {
			MessageBox.Show(dw_list.Height.ToString());
		}
	}
}
