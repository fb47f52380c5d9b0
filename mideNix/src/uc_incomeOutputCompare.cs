/*
 * Charts income against expenses, either for each day of one month or for each month of one year,
 * and lists the top spending or income categories for each period. Sums come from a Jet (Access)
 * database through OLE DB and go into two DataWindow controls: a series graph (dw_graph) and a
 * detail list (dw_list). The constructor points the connection and both DataWindows at files
 * beside the executable and fills the date combos. setDate picks the mode, and every change to
 * year, month, count or the income radio runs readData. readData clears both DataWindows and calls
 * readMonth or readYear, which open the shared connection, run one query per period for each
 * series plus a grouped query for the details, then close it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mideNix
{
	/// <summary>
	/// uc_incomeOutputCompare에 대한 요약 설명입니다.
	/// </summary>
	public class uc_incomeOutputCompare : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox pictureBoxBg;
		
		/// <summary>
		/// Mode switch written by setDate and read by readData: 0 (the default) means one row per
		/// day of the selected month, and any other value means one row per month of the selected
		/// year.
		/// </summary>
		private int ii_type ;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.ComboBox comboBoxMonth;
		/// <summary>
		/// Shared by readMonth and readYear, which open it only when it is closed and close it when
		/// they finish.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Replaced by a new command for every query and disposed after each one.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private Sybase.DataWindow.DataWindowControl dw_graph;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.RadioButton radioButtonIncome;
		private System.Windows.Forms.RadioButton radioButtonOutput;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Its SelectedIndex + 1 is how many top categories each detail row shows; while it is -1,
		/// readData does nothing.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxCount;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public uc_incomeOutputCompare()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			
			// The database file and the DataWindow library are both looked up in the folder that
			// holds the executable.
			string ls_appName = System.Windows.Forms.Application.StartupPath; 
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" +
				ls_appName + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
				
			// Overrides the absolute library path set in InitializeComponent, so the .pbl file
			// beside the executable is used.
			this.dw_graph.LibraryList = ls_appName + "\\yuritdw.pbl" ;
			this.dw_graph.DataWindowObject = "dw_compare_series_graph" ;
			
			this.dw_list.LibraryList = ls_appName + "\\yuritdw.pbl" ;
			this.dw_list.DataWindowObject = "dw_month_graph_detail" ;
						
			dw_graph.SetRedrawOn(  );
			dw_list.SetRedrawOn(  );

			// 날자콤보 설정
			comboBoxYear.Items.Clear(  );
			comboBoxMonth.Items.Clear(  );

			// Years 2000 to 2100 give 101 items, and item index = year - 2000; the readers reverse
			// this with SelectedIndex + 2000 and never parse the item text. For example, 2024 is
			// index 24.
			for ( int ll_i = 2000 ; ll_i < 2101 ; ll_i++ )
				comboBoxYear.Items.Add( "   " + ll_i.ToString( ) + " 년 " );

			// Months 1 to 12 sit at indexes 0 to 11, so month = SelectedIndex + 1.
			for ( int ll_i = 1 ; ll_i < 13 ; ll_i++ )
				comboBoxMonth.Items.Add( "   " + ll_i.ToString( ) + " 월 " );

			// 인덱스 설정
			comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2000 ;
			// These assignments raise SelectedIndexChanged, which calls readData. That returns at
			// once here because comboBoxCount has no selection yet. The indexes assume the current
			// year lies in 2000–2100.
			comboBoxMonth.SelectedIndex = System.DateTime.Now.Month - 1 ;

			// Index 2 is the third item, top 3. Setting it last raises
			// comboBoxCount_SelectedIndexChanged, and that gives the first real load.
			comboBoxCount.SelectedIndex = 2 ;

		}
		/// <summary>
		/// Chooses the detail layout and month combo visibility for the mode (1 hides the month
		/// combo). It does not reload by itself: data is refreshed only if restoring an empty
		/// selection below fires a change event, or when readData is called later.
		/// </summary>
		public void setDate( int ai_type )
		{
			ii_type = ai_type ;
			if ( ii_type == 1 )
			{
				this.dw_list.DataWindowObject = "dw_month_graph_detail2" ;
				comboBoxMonth.Visible = false ;
			}
			else
			{
				this.dw_list.DataWindowObject = "dw_month_graph_detail" ;
				comboBoxMonth.Visible = true ;
			}

			// Restores empty selections with the same year - 2000 and month - 1 mapping the
			// constructor uses.
			if ( comboBoxYear.SelectedIndex < 0 )
				comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2000 ;
			if ( comboBoxMonth.SelectedIndex < 0 )
				comboBoxMonth.SelectedIndex = System.DateTime.Now.Month - 1 ;
		}
		/// <summary> 
		/// 사용 중인 모든 리소스를 정리합니다.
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

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary> 
		/// 디자이너 지원에 필요한 메서드입니다.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_incomeOutputCompare));
			this.dw_graph = new Sybase.DataWindow.DataWindowControl();
			this.pictureBoxBg = new System.Windows.Forms.PictureBox();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.comboBoxMonth = new System.Windows.Forms.ComboBox();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.panel1 = new System.Windows.Forms.Panel();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.radioButtonIncome = new System.Windows.Forms.RadioButton();
			this.radioButtonOutput = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxCount = new System.Windows.Forms.ComboBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dw_graph
			// 
			this.dw_graph.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_graph.DataWindowObject = "dw_compare_series_graph";
			this.dw_graph.LibraryList = "E:\\Project\\가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_graph.Location = new System.Drawing.Point(-20, -9);
			this.dw_graph.Name = "dw_graph";
			this.dw_graph.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_graph.Size = new System.Drawing.Size(828, 207);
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
			this.comboBoxYear.Location = new System.Drawing.Point(18, 11);
			this.comboBoxYear.MaxDropDownItems = 12;
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(78, 20);
			this.comboBoxYear.TabIndex = 101;
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			// 
			// comboBoxMonth
			// 
			this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMonth.Location = new System.Drawing.Point(101, 11);
			this.comboBoxMonth.MaxDropDownItems = 12;
			this.comboBoxMonth.Name = "comboBoxMonth";
			this.comboBoxMonth.Size = new System.Drawing.Size(78, 20);
			this.comboBoxMonth.TabIndex = 102;
			this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Controls.Add(this.dw_graph);
			this.panel1.Location = new System.Drawing.Point(11, 40);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(800, 501);
			this.panel1.TabIndex = 103;
			// 
			// dw_list
			// 
			this.dw_list.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_list.DataWindowObject = "dw_month_graph_detail";
			this.dw_list.LibraryList = "E:\\Project\\가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_list.Location = new System.Drawing.Point(-1, 190);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_list.Size = new System.Drawing.Size(802, 311);
			this.dw_list.TabIndex = 100;
			this.dw_list.Text = "dataWindowControl1";
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.Lime;
			this.button1.Enabled = false;
			this.button1.Location = new System.Drawing.Point(736, 11);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(57, 22);
			this.button1.TabIndex = 104;
			this.button1.Text = "지출";
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.Color.Red;
			this.button2.Enabled = false;
			this.button2.Location = new System.Drawing.Point(676, 11);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(57, 22);
			this.button2.TabIndex = 105;
			this.button2.Text = "수입";
			// 
			// radioButtonIncome
			// 
			this.radioButtonIncome.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonIncome.BackgroundImage")));
			this.radioButtonIncome.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonIncome.Image")));
			this.radioButtonIncome.Location = new System.Drawing.Point(350, 13);
			this.radioButtonIncome.Name = "radioButtonIncome";
			this.radioButtonIncome.Size = new System.Drawing.Size(49, 18);
			this.radioButtonIncome.TabIndex = 106;
			this.radioButtonIncome.Text = "수입";
			this.radioButtonIncome.CheckedChanged += new System.EventHandler(this.radioButtonIncome_CheckedChanged);
			// 
			// radioButtonOutput
			// 
			this.radioButtonOutput.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonOutput.BackgroundImage")));
			this.radioButtonOutput.Checked = true;
			this.radioButtonOutput.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonOutput.Image")));
			this.radioButtonOutput.Location = new System.Drawing.Point(405, 13);
			this.radioButtonOutput.Name = "radioButtonOutput";
			this.radioButtonOutput.Size = new System.Drawing.Size(51, 18);
			this.radioButtonOutput.TabIndex = 107;
			this.radioButtonOutput.TabStop = true;
			this.radioButtonOutput.Text = "지출";
			// 
			// label1
			// 
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.Location = new System.Drawing.Point(194, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(159, 14);
			this.label1.TabIndex = 108;
			this.label1.Text = "주요 분류 항목 통계 기준 :";
			// 
			// comboBoxCount
			// 
			this.comboBoxCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCount.Items.AddRange(new object[] {
															   "상위 1 개",
															   "상위 2 개",
															   "상위 3 개",
															   "상위 4 개",
															   "상위 5 개"});
			this.comboBoxCount.Location = new System.Drawing.Point(463, 11);
			this.comboBoxCount.Name = "comboBoxCount";
			this.comboBoxCount.Size = new System.Drawing.Size(89, 20);
			this.comboBoxCount.TabIndex = 109;
			this.comboBoxCount.SelectedIndexChanged += new System.EventHandler(this.comboBoxCount_SelectedIndexChanged);
			// 
			// uc_incomeOutputCompare
			// 
			this.Controls.Add(this.comboBoxCount);
			this.Controls.Add(this.radioButtonIncome);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.radioButtonOutput);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.comboBoxMonth);
			this.Controls.Add(this.comboBoxYear);
			this.Controls.Add(this.pictureBoxBg);
			this.Name = "uc_incomeOutputCompare";
			this.Size = new System.Drawing.Size(820, 550);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Rebuilds both DataWindows for the current mode and selections. Both are reset first, so
		/// each call replaces the old rows instead of appending to them.
		/// </summary>
		public void readData( )
		{
			// 항목을 선택하지 않은 상태라면 무시
			if ( comboBoxCount.SelectedIndex == -1 )
				return ;

			// Redraw stays off while dozens of rows are inserted, so the graph repaints once, at
			// the end.
			dw_graph.SetRedrawOff();
			dw_graph.Reset( );
			dw_list.Reset( );

			if ( ii_type == 0 )
			{// 월별 
				readMonth( );
			}
			else
			{	// 년별
				readYear( );
			}
			dw_graph.SetRedrawOn();
			dw_graph.Invalidate(false);
			dw_graph.Refresh();
		}
		/// <summary>
		/// Yearly mode: one graph point per month for each series and twelve list rows, row n being
		/// month n of the selected year.
		/// </summary>
		private void readYear( )
		{
			string ls_sql  = "" ;
			string ls_details = "";
			double ld_money = 0 ;	// 변경된 금액
			string ls_startDate = "" ;
			string ls_currentDate = "" ;
			string ls_endDate = "" ;
			string ls_graphLabel = "" ;

			// The month combo is still read here even though yearly mode hides it.
			int ll_selectedYear = comboBoxYear.SelectedIndex + 2000 ;
			int ll_selectedMonth = comboBoxMonth.SelectedIndex + 1 ;

			int ll_row;

			if ( oleDbConnection1.State == System.Data.ConnectionState.Closed )
				oleDbConnection1.Open( ) ;

			// 지출 읽기
			for ( int ll_i = 1 ; ll_i < 13 ; ll_i++ )
			{
				ls_currentDate = ll_i.ToString( );
				if ( ls_currentDate.Length == 1 )
					ls_currentDate = "0" + ls_currentDate ;
											
				// Bounds run from day 00 to day 99 of the month, so a text compare of the joined
				// noteDate and noteDateDay matches every day key in that month. For example, year
				// 2024, month 3 gives '20240300' to '20240399'.
				ls_startDate= ll_selectedYear.ToString( ) + ls_currentDate + "00" ;
				ls_endDate = ll_selectedYear.ToString( ) + ls_currentDate + "99" ;
				ls_graphLabel = ll_selectedYear.ToString( ) + "/" + ls_currentDate ;
				ls_sql  = " select " ;
				ls_sql += "		sum(t1.noteValue) " ;
				ls_sql += "	from " ;
				ls_sql += "		noteDetail t1, treeTable t2";
				ls_sql += "	where " ;
				ls_sql += "		t2.treeType = '지출' " ;
				ls_sql += "		and t1.nodeID = t2.treeID " ;
				ls_sql += "		and t1.noteDate + t1.noteDateDay between '" + ls_startDate + "' and '" + ls_endDate + "'" ;
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 ) ;

				try
				{
					ld_money = System.Convert.ToDouble( oleDbCommand1.ExecuteScalar( ).ToString( ) ) ;
				}
				catch( Exception le_e )
				{
					ld_money = 0;
				}
				oleDbCommand1.Dispose( ) ;
				
				// 그래프 작성
				ll_row = dw_graph.InsertRow(0);
				dw_graph.SetItemString(ll_row, "title1", ls_graphLabel );
				dw_graph.SetItemDouble(ll_row, "data1", ld_money);
				dw_graph.SetItemString(ll_row, "datatype", "2지출" );

				// 필드에 출력
				dw_list.InsertRow( ll_i ) ;
				// List rows are created only in this expense pass; the income pass below writes
				// iMoney into these same row numbers, so this loop must run first.
				dw_list.SetItemString( ll_i, "notedateday", ll_i.ToString( )  + " 월" );
				dw_list.SetItemDouble( ll_i, "oMoney", ld_money ) ;
				System.DateTime ldt_tmpDt = new System.DateTime( ll_selectedYear, ll_selectedMonth, ll_i ) ;
				dw_list.SetItemString( ll_i, "week", getWeek( ldt_tmpDt.DayOfWeek.ToString()) ) ;
				
			}
			// 수입 읽기
			for ( int ll_i = 1 ; ll_i < 13 ; ll_i++ )
			{
				// The income pass repeats the same month ranges and labels, adding a second graph
				// series.
				ls_currentDate = ll_i.ToString( );
				if ( ls_currentDate.Length == 1 )
					ls_currentDate = "0" + ls_currentDate ;
											
				ls_startDate= ll_selectedYear.ToString( ) + ls_currentDate + "00" ;
				ls_endDate = ll_selectedYear.ToString( ) + ls_currentDate + "99" ;
				ls_graphLabel = ll_selectedYear.ToString( ) + "/" + ls_currentDate ;
				ls_sql  = " select " ;
				ls_sql += "		sum(t1.noteValue) " ;
				ls_sql += "	from " ;
				ls_sql += "		noteDetail t1, treeTable t2";
				ls_sql += "	where " ;
				ls_sql += "		t2.treeType = '수입' " ;
				ls_sql += "		and t1.nodeID = t2.treeID " ;
				ls_sql += "		and t1.noteDate + t1.noteDateDay between '" + ls_startDate + "' and '" + ls_endDate + "'" ;
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 ) ;

				try
				{
					ld_money = System.Convert.ToDouble( oleDbCommand1.ExecuteScalar( ).ToString( ) ) ;
				}
				catch( Exception le_e )
				{
					ld_money = 0;
				}
				oleDbCommand1.Dispose( ) ;
				// 그래프에 표현
				ll_row = dw_graph.InsertRow(0);
				dw_graph.SetItemString(ll_row, "title1", ls_graphLabel);
				dw_graph.SetItemDouble(ll_row, "data1", ld_money);
				dw_graph.SetItemString(ll_row, "datatype", "1수입" );

				// 필드에 출력
				dw_list.SetItemDouble( ll_i, "iMoney", ld_money ) ;
			}
			
			// 상세 항목 설정
			int ll_do, ll_count ;
			string ls_tmpDetails = "" ;
			ll_do = 0 ;
			ls_details ="";
			// The count comes from the combo. For example, index 2 keeps the 3 largest categories
			// per period.
			ll_count= comboBoxCount.SelectedIndex + 1 ;
			for ( int ll_i = 1 ; ll_i < 13 ; ll_i++ )
			{
				ls_currentDate = ll_i.ToString( );
				if ( ls_currentDate.Length == 1 )
					ls_currentDate = "0" + ls_currentDate ;
											
				ls_startDate= ll_selectedYear.ToString( ) + ls_currentDate + "00" ;
				ls_endDate = ll_selectedYear.ToString( ) + ls_currentDate + "99" ;
				ls_graphLabel = ll_selectedYear.ToString( ) + "/" + ls_currentDate ;

				ls_sql  = " select " ;
				ls_sql += "		sum(t1.noteValue), t2.treeName " ;
				ls_sql += "	from " ;
				ls_sql += "		noteDetail t1, treeTable t2";
				ls_sql += "	where " ;
				if ( this.radioButtonIncome.Checked )
					ls_sql += "		t2.treeType = '수입' " ;
				else
					ls_sql += "		t2.treeType = '지출' " ;
				ls_sql += "		and t1.nodeID = t2.treeID " ;
				ls_sql += "		and t1.noteDate + t1.noteDateDay between '" + ls_startDate + "' and '" + ls_endDate + "'" ;
				ls_sql += "	group by " ;
				ls_sql += "		t2.treeName " ;
				ls_sql += "	order by " ;
				ls_sql += "		sum(t1.noteValue) desc " ;

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 ) ;
				// One reader per period: category totals, largest first, for the type picked by
				// the radio buttons.
				System.Data.OleDb.OleDbDataReader reader = oleDbCommand1.ExecuteReader( ) ;

				// The leading space keeps any appended '|' at an index above 0. With no rows,
				// LastIndexOf returns -1 and the text becomes empty.
				ls_details = " " ;
				ll_do = 0 ;
				while( reader.Read( ) )
				{
					ll_do ++ ;
					// Stops after ll_count categories; the rest of the result set is left unread
					// before Close.
					if ( ll_do > ll_count )
						break ;
					
					// The "n" format adds group separators and the culture's decimal digits. When
					// the culture uses two digits, cutting 3 characters drops the separator and
					// decimals, so 12,345.00 becomes 12,345.
					ls_tmpDetails = reader.GetDouble( 0 ).ToString("n" );
					ls_tmpDetails = ls_tmpDetails.Substring( 0 , ls_tmpDetails.Length - 3 ) ;
					ls_details = ls_details + reader.GetString( 1 ) + "(" + ls_tmpDetails + ") | " ;
					
				}
				reader.Close( ) ;
				oleDbCommand1.Dispose( ) ;

				// Cuts at the final '|', so " A(12,000) | B(3,000) | " becomes " A(12,000) |
				// B(3,000) ".
				int ll_tmp = ls_details.LastIndexOf( "|" );
				if ( ll_tmp > 0 )
				{
					ls_details  = ls_details.Substring( 0 , ll_tmp );
				}
				else
				{
					ls_details = "";
				}
				// 상세 항목 출력
				dw_list.SetItemString( ll_i, "details", ls_details ) ;
			}
			oleDbConnection1.Close( ) ;

		}
		/// <summary>
		/// Monthly mode: one graph point per day of the selected month for each series, and one
		/// list row per day.
		/// </summary>
		private void readMonth( )
		{
			string ls_sql  = "" ;
			string ls_details = "";
			double ld_money = 0 ;	// 변경된 금액
			string ls_startDate = "" ;
			string ls_currentDate = "" ;
			string ls_endDate = "" ;
			string ls_graphLabel = "" ;

			int ll_selectedYear = comboBoxYear.SelectedIndex + 2000 ;
			// Falls back to the current month when nothing is selected, which also raises the
			// month change event.
			if ( comboBoxMonth.SelectedIndex < 0 )
				comboBoxMonth.SelectedIndex = System.DateTime.Now.Month - 1 ;
			int ll_selectedMonth = comboBoxMonth.SelectedIndex + 1 ;

			int ll_row;

			if ( oleDbConnection1.State == System.Data.ConnectionState.Closed )
				oleDbConnection1.Open( ) ;

			// The month is zero-padded to two digits so the date keys keep a fixed width.
			ls_currentDate = ll_selectedMonth.ToString( );
			if ( ls_currentDate.Length == 1 )
				ls_currentDate = "0" + ls_currentDate ;

			// 지출 읽기
			for ( int ll_i = 1 ; ll_i < System.DateTime.DaysInMonth( ll_selectedYear,ll_selectedMonth) +1 ; ll_i++ )
			{
				// Start and end are the same full key, for example '20240305', so each query
				// covers exactly one day. The graph label is the two-digit day.
				if ( ll_i < 10 )
				{
					ls_startDate= ll_selectedYear.ToString( ) +  ls_currentDate + "0" + ll_i.ToString( ) ;
					ls_endDate = ll_selectedYear.ToString( ) +ls_currentDate + "0" + ll_i.ToString( ) ;
					ls_graphLabel = "0" + ll_i.ToString( );
				}
				else
				{
					ls_startDate= ll_selectedYear.ToString( ) +  ls_currentDate + ll_i.ToString( );
					ls_endDate = ll_selectedYear.ToString( ) +  ls_currentDate + ll_i.ToString( ) ;
					ls_graphLabel = ll_i.ToString( );
				}
				
				ls_sql  = " select " ;
				ls_sql += "		sum(t1.noteValue) " ;
				ls_sql += "	from " ;
				ls_sql += "		noteDetail t1, treeTable t2";
				ls_sql += "	where " ;
				ls_sql += "		t2.treeType = '지출' " ;
				ls_sql += "		and t1.nodeID = t2.treeID " ;
				ls_sql += "		and t1.noteDate + t1.noteDateDay between '" + ls_startDate + "' and '" + ls_endDate + "'" ;
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 ) ;

				try
				{
					ld_money = System.Convert.ToDouble( oleDbCommand1.ExecuteScalar( ).ToString( ) ) ;
				}
				catch( Exception le_e )
				{
					ld_money = 0;
				}
				oleDbCommand1.Dispose( ) ;
				
				// 그래프 작성
				ll_row = dw_graph.InsertRow(0);
				dw_graph.SetItemString(ll_row, "title1", ls_graphLabel );
				dw_graph.SetItemDouble(ll_row, "data1", ld_money);
				dw_graph.SetItemString(ll_row, "datatype", "2지출" );

				// 필드에 출력
				dw_list.InsertRow( ll_i ) ;
				// Row numbers match day numbers, so a 29-day February gives rows 1 to 29.
				dw_list.SetItemString( ll_i, "notedateday", ll_i.ToString( )  + " 일" );
				dw_list.SetItemDouble( ll_i, "oMoney", ld_money ) ;
				System.DateTime ldt_tmpDt = new System.DateTime( ll_selectedYear, ll_selectedMonth, ll_i ) ;
				dw_list.SetItemString( ll_i, "week", getWeek( ldt_tmpDt.DayOfWeek.ToString()) ) ;
				
			}
			// 수입 읽기
			for ( int ll_i = 1 ; ll_i < System.DateTime.DaysInMonth( ll_selectedYear,ll_selectedMonth) +1 ; ll_i++ )
			{
				// The income pass uses the same one-day keys and fills iMoney in the rows the
				// expense pass created.
				if ( ll_i < 10 )
				{
					ls_startDate= ll_selectedYear.ToString( ) +  ls_currentDate + "0" + ll_i.ToString( ) ;
					ls_endDate = ll_selectedYear.ToString( ) +ls_currentDate + "0" + ll_i.ToString( ) ;
					ls_graphLabel = "0" + ll_i.ToString( );
				}
				else
				{
					ls_startDate= ll_selectedYear.ToString( ) +  ls_currentDate + ll_i.ToString( );
					ls_endDate = ll_selectedYear.ToString( ) +  ls_currentDate + ll_i.ToString( ) ;
					ls_graphLabel = ll_i.ToString( );
				}
				
				ls_sql  = " select " ;
				ls_sql += "		sum(t1.noteValue) " ;
				ls_sql += "	from " ;
				ls_sql += "		noteDetail t1, treeTable t2";
				ls_sql += "	where " ;
				ls_sql += "		t2.treeType = '수입' " ;
				ls_sql += "		and t1.nodeID = t2.treeID " ;
				ls_sql += "		and t1.noteDate + t1.noteDateDay between '" + ls_startDate + "' and '" + ls_endDate + "'" ;
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 ) ;

				try
				{
					ld_money = System.Convert.ToDouble( oleDbCommand1.ExecuteScalar( ).ToString( ) ) ;
				}
				catch( Exception le_e )
				{
					ld_money = 0;
				}
				oleDbCommand1.Dispose( ) ;
				// 그래프에 표현
				ll_row = dw_graph.InsertRow(0);
				dw_graph.SetItemString(ll_row, "title1", ls_graphLabel);
				dw_graph.SetItemDouble(ll_row, "data1", ld_money);
				dw_graph.SetItemString(ll_row, "datatype", "1수입" );

				// 필드에 출력
				dw_list.SetItemDouble( ll_i, "iMoney", ld_money ) ;
			}
			
			// 상세 항목 설정
			int ll_do, ll_count ;
			string ls_tmpDetails = "";
			ll_do = 0 ;
			ls_details ="" ;
			ll_count = comboBoxCount.SelectedIndex + 1 ;
			// The detail query is built per day, like the yearly version, but with single-day
			// bounds.
			for ( int ll_i = 1 ; ll_i < System.DateTime.DaysInMonth( ll_selectedYear,ll_selectedMonth) +1 ; ll_i++ )
			{
				if ( ll_i < 10 )
				{
					ls_startDate= ll_selectedYear.ToString( ) +  ls_currentDate + "0" + ll_i.ToString( ) ;
					ls_endDate = ll_selectedYear.ToString( ) +ls_currentDate + "0" + ll_i.ToString( ) ;
					ls_graphLabel = "0" + ll_i.ToString( );
				}
				else
				{
					ls_startDate= ll_selectedYear.ToString( ) +  ls_currentDate + ll_i.ToString( );
					ls_endDate = ll_selectedYear.ToString( ) +  ls_currentDate + ll_i.ToString( ) ;
					ls_graphLabel = ll_i.ToString( );
				}

				ls_sql  = " select " ;
				ls_sql += "		sum(t1.noteValue), t2.treeName " ;
				ls_sql += "	from " ;
				ls_sql += "		noteDetail t1, treeTable t2";
				ls_sql += "	where " ;
				if ( this.radioButtonIncome.Checked )
					ls_sql += "		t2.treeType = '수입' " ;
				else
					ls_sql += "		t2.treeType = '지출' " ;
				ls_sql += "		and t1.nodeID = t2.treeID " ;
				ls_sql += "		and t1.noteDate + t1.noteDateDay between '" + ls_startDate + "' and '" + ls_endDate + "'" ;
				ls_sql += "	group by " ;
				ls_sql += "		t2.treeName " ;
				ls_sql += "	order by " ;
				ls_sql += "		sum(t1.noteValue) desc " ;

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 ) ;
				System.Data.OleDb.OleDbDataReader reader = oleDbCommand1.ExecuteReader( ) ;

				ls_details = " " ;
				ll_do = 0 ;
				while( reader.Read( ) )
				{
					ll_do ++ ;
					if ( ll_do > ll_count )
						break ;
					
					ls_tmpDetails = reader.GetDouble( 0 ).ToString("n" );
					ls_tmpDetails = ls_tmpDetails.Substring( 0 , ls_tmpDetails.Length - 3 ) ;
					// Each entry ends with ") |  ", two trailing spaces included.
					ls_details = ls_details + reader.GetString( 1 ) + "(" + ls_tmpDetails + ") |  " ;
					
				}
				reader.Close( ) ;
				oleDbCommand1.Dispose( ) ;

				// Searching for " | " finds the last separator's leading space, so the trim leaves
				// " A(1,000) | B(500)"; with no rows the result is -1 and the text becomes empty.
				int ll_tmp = ls_details.LastIndexOf( " | " );
				if ( ll_tmp > 0 )
				{
					ls_details  = ls_details.Substring( 0 , ll_tmp );
				}
				else
				{
					ls_details = "";
				}
				// 상세 항목 출력
				dw_list.SetItemString( ll_i, "details", ls_details ) ;
			}
			// The connection is closed again; the next read opens it as needed.
			oleDbConnection1.Close( ) ;

		}
		/// <summary>
		/// DayOfWeek.ToString gives the English enum name whatever the culture, so these cases map
		/// every weekday to its one-character Korean label; anything else gives an empty string.
		/// </summary>
		private string getWeek( string as_str )
		{
			switch ( as_str )
			{
				case "Sunday":
					return "일" ;
				case "Monday":
					return "월" ;
				case "Tuesday":
					return "화" ;
				case "Wednesday":
					return "수" ;
				case "Thursday":
					return "목" ;
				case "Friday":
					return "금" ;
				case "Saturday":
					return "토" ;
				default:
					return "" ;
			}
		}

		/// <summary>
		/// Fires on user picks and on code that sets SelectedIndex, so each one reloads.
		/// </summary>
		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			readData( ) ;		
		}

		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			readData( ) ;		
		}

		/// <summary>
		/// CheckedChanged on the income radio fires both when it is checked and when it is
		/// unchecked, so toggling either radio runs this once. The list title is rewritten with the
		/// current count before the reload.
		/// </summary>
		private void radioButtonIncome_CheckedChanged(object sender, System.EventArgs e)
		{
			int ll_count = comboBoxCount.SelectedIndex + 1 ;

			if ( radioButtonIncome.Checked )
			{
				dw_list.Modify( "t_title.text = '주요 수입 분류 항목 (상위 " + ll_count.ToString( ) + " 개)'")  ;
			}
			else
			{
				dw_list.Modify( "t_title.text = '주요 지출 분류 항목 (상위 " + ll_count.ToString( ) + " 개)'")  ;
			}
			readData( ) ;		
		}

		/// <summary>
		/// Keeps the list title's count in step with the new selection, then reloads with that
		/// count.
		/// </summary>
		private void comboBoxCount_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int ll_count = comboBoxCount.SelectedIndex + 1 ;

			if ( radioButtonIncome.Checked )
			{
				dw_list.Modify( "t_title.text = '주요 수입 분류 항목 (상위 " + ll_count.ToString( ) + " 개)'")  ;
			}
			else
			{
				dw_list.Modify( "t_title.text = '주요 지출 분류 항목 (상위 " + ll_count.ToString( ) + " 개)'")  ;
			}
			readData( ) ;		
		}
	}
}
