/*
 * Builds a twelve-month chart of household balances for a chosen year and a chosen day of the
 * month. For each month, calculProperty queries a Jet OLE DB Access database and a separate loan
 * database, then leaves the cash, checking, savings, loan, fund and total figures in shared
 * fields. readYear copies those fields into one DataWindow row and tracks each series' maximum.
 * readData wraps readYear with redraw control, and the combo handlers and the Load event call it.
 * ib_load stops combo changes made during setup from triggering a reload.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Text;


namespace mideNix
{
	public class uc_totalProperty : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox pictureBoxBg;
		/// <summary>
		/// Stored by setDate and read only there, where the value 1 hides the day combo.
		/// </summary>
		private int ii_type;
		/// <summary>
		/// While true, both combo SelectedIndexChanged handlers return at once, so setting indexes
		/// in code does not reload the chart.
		/// </summary>
		private bool ib_load;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.ComboBox comboBoxMonth;
		/// <summary>
		/// oleDbConnection1 carries the outer queries in calculProperty. oleDbConnection2 carries
		/// the per-account and per-insurance queries that run while a reader on connection 1 is
		/// still open.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private Sybase.DataWindow.DataWindowControl dw_graph;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Results of the most recent calculProperty call. readYear reads them right after each
		/// call to fill one month's chart columns.
		/// </summary>
		private long il_saveBank, il_bankRemain, il_cashRemain, il_loan, il_fund, il_saveTotal, il_totalProperty;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Windows.Forms.Label labelBankPrint;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public uc_totalProperty()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			// Both database connections and the DataWindow library are resolved relative to the
			// executable's folder.
			string sAppPath = Application.StartupPath;
			oleDbConnection1.ConnectionString =	@"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=""" + sAppPath + @"\lanrerelData.mdb"";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

			oleDbConnection2.ConnectionString =	@"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=""" + sAppPath + @"\lanrerelData.mdb"";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

			// Replaces the designer's fixed library path with the startup folder.
			dw_graph.LibraryList = sAppPath + @"\yuritdw.pbl";
			dw_graph.DataWindowObject = "dw_total_property";			
			dw_graph.SetRedrawOn();
			
			// Suppresses the SelectedIndexChanged handlers until both combos hold their initial
			// selection.
			ib_load = true;
			comboBoxYear.Items.Clear();

			// Adds 101 entries for the years 2000 to 2100. Entry index = year - 2000, and readYear
			// reverses this with SelectedIndex + 2000.
			for ( int i = 2000; i < 2101; i ++ )
			{
				comboBoxYear.Items.Add(  "   " + i.ToString() + " 년 " );
			}

			comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2000;
			// The second combo lists days 1 to 31, so today's day minus one selects today's day of
			// the month.
			comboBoxMonth.SelectedIndex = System.DateTime.Now.Day - 1;
	
			ib_load = false;
		}

		// 기준 일자 설정 : 날짜형, 월간비교형
		public void setDate( int ai_type )
		{
			// A type of 1 hides the day combo. Any other value shows it.
			ii_type = ai_type;

			if ( ii_type == 1 )
			{
				comboBoxMonth.Visible = false;
			}
			else
			{
				comboBoxMonth.Visible = true;
			}

			// Fills a selection only when none exists. Because ib_load is false here, the
			// assignment raises SelectedIndexChanged and reloads the chart.
			if ( comboBoxYear.SelectedIndex < 0 )
			{
				comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2000;
			}
			
			if ( comboBoxMonth.SelectedIndex < 0 )
			{
				comboBoxMonth.SelectedIndex = System.DateTime.Now.Month - 1;
			}
		}

		/// <summary> 
		/// 사용중인 모든 리소스를 정리합니다.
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

		#region 구성 요소 디자이너에서 생성한 코드
		/// <summary> 
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
   
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof( uc_totalProperty));
			this.dw_graph = new Sybase.DataWindow.DataWindowControl();
			this.pictureBoxBg = new System.Windows.Forms.PictureBox();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.comboBoxMonth = new System.Windows.Forms.ComboBox();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.panel1 = new System.Windows.Forms.Panel();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.labelBankPrint = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dw_graph
			// 
			this.dw_graph.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_graph.DataWindowObject = "dw_total_property";
			this.dw_graph.LibraryList = "E:\\Project\\유리트 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_graph.Location = new System.Drawing.Point(0, 0);
			this.dw_graph.Name = "dw_graph";
			this.dw_graph.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_graph.Size = new System.Drawing.Size(798, 500);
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
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(78, 20);
			this.comboBoxYear.TabIndex = 101;
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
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
			this.comboBoxMonth.Location = new System.Drawing.Point(101, 11);
			this.comboBoxMonth.MaxDropDownItems = 15;
			this.comboBoxMonth.Name = "comboBoxMonth";
			this.comboBoxMonth.Size = new System.Drawing.Size(121, 20);
			this.comboBoxMonth.TabIndex = 102;
			this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.dw_graph);
			this.panel1.Location = new System.Drawing.Point(11, 40);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(798, 500);
			this.panel1.TabIndex = 103;
			// 
			// labelBankPrint
			// 
			this.labelBankPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelBankPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelBankPrint.Image")));
			this.labelBankPrint.Location = new System.Drawing.Point(226, 11);
			this.labelBankPrint.Name = "labelBankPrint";
			this.labelBankPrint.Size = new System.Drawing.Size(76, 20);
			this.labelBankPrint.TabIndex = 108;
			this.labelBankPrint.Text = "프 린 트";
			this.labelBankPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelBankPrint.Click += new System.EventHandler(this.labelBankPrint_Click);
			// 
			// uc_totalProperty
			// 
			this.Controls.Add(this.labelBankPrint);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.comboBoxMonth);
			this.Controls.Add(this.comboBoxYear);
			this.Controls.Add(this.pictureBoxBg);
			this.Name = "uc_totalProperty";
			this.Size = new System.Drawing.Size(820, 550);
			this.Load += new System.EventHandler(this.uc_totalProperty_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public void readData()
		{
			// Redraw stays off while readYear writes up to 78 column values, so the graph repaints
			// once at the end.
			dw_graph.SetRedrawOff();
			readYear();
			dw_graph.SetRedrawOn();
			dw_graph.Invalidate(false);
			dw_graph.Refresh();
		}

		/// <summary>
		/// Returns an account's balance as of as_toDate by running through every bankDetail row for
		/// ai_bank. A bankType of 1 adds bankMoney and any other type subtracts it. For example, a
		/// deposit of 100 followed by a withdrawal of 30 gives 70. It closes oleDbConnection2 at
		/// the end even if the connection was already open.
		/// </summary>
		private long getRemainedMoney( int ai_bank, string as_toDate )
		{
			string sql;
			long il_resultData = 0;

			if ( oleDbConnection2.State == ConnectionState.Closed )
			{
				oleDbConnection2.Open();
			}

			il_resultData = 0;
			
			sql = " select ";
			sql += "		bankMoney, bankType ";
			sql += "	from ";
			sql += "		bankDetail ";
			sql += "	where ";
			sql += "		bankID = ?";
			// The two date columns are concatenated into one key. The bounds include both ends,
			// with as_toDate as the upper limit in the yyyymmdd form that calculProperty builds.
			sql += "		and bankDate+bankDateDay between '00000000' and ?";
			sql += "	order by bankDate+bankDateDay asc";

			oleDbCommand2 = new OleDbCommand(sql, oleDbConnection2 );
			oleDbCommand2.Parameters.AddWithValue( "@bankID", ai_bank );
			oleDbCommand2.Parameters.AddWithValue( "@toDate", as_toDate );
	
			OleDbDataReader DataReader2 = oleDbCommand2.ExecuteReader();
			while (DataReader2.Read())
			{
				if ( DataReader2.GetInt32(1) == 1 )
				{
					il_resultData += DataReader2.GetInt32(0);
				}
				else
				{
					il_resultData -= DataReader2.GetInt32(0);
				}
			}

			DataReader2.Close();
			oleDbCommand2.Dispose();
			oleDbConnection2.Close();

			return il_resultData;
		}

		/// <summary>
		/// Works the same way as getRemainedMoney, but counts only rows with treeid 0 and a
		/// negative cardid.
		/// </summary>
		private long getRemainedMoney2( int ai_bank, string as_toDate )
		{
			string sql;
			long il_resultData = 0;
			// Records whether this call opened the connection, so it closes only what it opened.
			// The refund loop in calculProperty keeps oleDbConnection2 open across iterations and
			// depends on this.
			bool ib_close = false;

			if ( oleDbConnection2.State == ConnectionState.Closed )
			{
				ib_close = true;
				oleDbConnection2.Open();
			}

			il_resultData = 0;
			
			sql = " select ";
			sql += "		bankMoney, bankType ";
			sql += "	from ";
			sql += "		bankDetail ";
			sql += "	where ";
			sql += "		bankID = ?";
			sql += "		and treeid = 0 ";
			sql += "		and cardid < 0 ";
			sql += "		and bankDate+bankDateDay between '00000000' and ?";
			sql += "	order by bankDate+bankDateDay asc";

			oleDbCommand2 = new OleDbCommand(sql, oleDbConnection2 );
			oleDbCommand2.Parameters.AddWithValue( "@bankID", ai_bank );
			oleDbCommand2.Parameters.AddWithValue( "@toDate", as_toDate );
	
			OleDbDataReader DataReader2 = oleDbCommand2.ExecuteReader();

			while (DataReader2.Read())
			{
				if ( DataReader2.GetInt32(1) == 1 )
				{
					il_resultData += DataReader2.GetInt32(0);
				}
				else
				{
					il_resultData -= DataReader2.GetInt32(0);
				}
			}

			DataReader2.Close();
			oleDbCommand2.Dispose();
			
			if ( ib_close )
			{
				oleDbConnection2.Close();
			}

			return il_resultData;
		}

		/// <summary>
		/// Reduces an insurance plan's total by the notes dated after as_date. For example, a total
		/// of 1,200,000 with 200,000 of later notes returns 1,000,000. It always closes
		/// oleDbConnection2 at the end.
		/// </summary>
		private int getInsureTotal( int ai_iid, int ai_nowTotal, string as_date )
		{
			string sql = "";
			int il_resultData = 0;
			string ls_resultData = "";

			if ( oleDbConnection2.State == ConnectionState.Closed )
			{
				oleDbConnection2.Open();
			}

			// 선납금 처리
			sql = " select ";
			sql += "		sum (noteValue) ";
			sql += "	from ";
			sql += "		noteDetail ";
			sql += "	where ";
			sql += "		insureID = ?";
			// The comparison is strict, so a note dated on as_date itself is not subtracted.
			sql += "		and noteDate + noteDateDay > ? ";

			oleDbCommand2 = new OleDbCommand(sql, oleDbConnection2 );
			oleDbCommand2.Parameters.AddWithValue( "@insureID", ai_iid );
			oleDbCommand2.Parameters.AddWithValue( "@date", as_date );

		
			try
			{
				ls_resultData = oleDbCommand2.ExecuteScalar().ToString().Trim();
			}
			catch ( Exception )
			{
				ls_resultData = "0";
			}
			oleDbCommand2.Dispose();
			oleDbConnection2.Close();

			// A sum over no rows comes back as DBNull, whose string is empty, so it is treated as
			// 0.
			if ( ls_resultData.Trim() == "" )
			{
				ls_resultData = "0";
			}

			il_resultData = Convert.ToInt32( ls_resultData );
			ai_nowTotal -= il_resultData;

			return ai_nowTotal;
		}

		/// <summary>
		/// Computes every balance as of one date and stores the results in the shared fields. The
		/// order matters: the cash figure depends on the income, expense and refund totals, and the
		/// final total combines the other figures according to the setup flags.
		/// </summary>
		public void calculProperty(int ai_year, int ai_month, int ai_day )
		{
			string sql;

			long it_total = 0;
			long il_debitTot = 0;
			long il_creditTot = 0;
			long il_bankResultTot = 0;
			long il_moneyResultTot = 0;

			string ls_date;
			// Builds a yyyymmdd key with zero-padded month and day. For example, 2024, 3, 5
			// becomes "20240305".
			ls_date = ai_year.ToString();

			if ( ai_month > 9 )
			{
				ls_date += ai_month.ToString();
			}
			else
			{
				ls_date = ls_date + "0" + ai_month.ToString();
			}

			if ( ai_day > 9 )
			{
				ls_date += ai_day.ToString();
			}
			else
			{
				ls_date = ls_date + "0" + ai_day.ToString();
			}
			
			if ( oleDbConnection1.State == ConnectionState.Closed )
			{
				oleDbConnection1.Open();
			}

			// 자산 처리
			sql = " select ";
			sql += "		bankID";
			sql += "	from ";
			sql += "		bankTable ";
			sql += " where ";
			// Visible accounts of type 3 or 4 are summed into il_fund.
			sql += "		(accountType = 3 or accountType = 4)";
			sql += "		and bankVisible = 1 ";
			
			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1 );
			OleDbDataReader DataReader8;
			try
			{
				DataReader8 = oleDbCommand1.ExecuteReader();

				il_fund = 0;

				while (DataReader8.Read())
				{
					il_fund += getRemainedMoney( DataReader8.GetInt32(0), ls_date );
				}
				DataReader8.Close();
			}
			catch ( Exception e )
			{
				MessageBox.Show( e.Message );
			}
			oleDbCommand1.Dispose();

			// 저축 처리
			sql = " select ";
			sql += "		bankID";
			sql += "	from ";
			sql += "		bankTable ";
			sql += " where ";
			// Active, visible accounts of type 1 form the savings balance before insurance is
			// added.
			sql += "		accountType = 1 ";
			sql += "		and bankStatus = 'Y' ";  // 2004.08.24
			sql += "		and bankVisible = 1 ";

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1 );

			try
			{
				DataReader8 = oleDbCommand1.ExecuteReader();

				il_saveBank = 0;

				while (DataReader8.Read())
				{
					il_saveBank += getRemainedMoney( DataReader8.GetInt32(0), ls_date );
				}
				DataReader8.Close();
			}
			catch ( Exception e )
			{
				MessageBox.Show( e.Message );
			}
			oleDbCommand1.Dispose();

			// 적금 잔고의 목적이 선급금인 것 처리.
			il_saveTotal = il_saveBank;
			// Adds each active type-1 insurance plan's total, less its notes dated after the key
			// date. A null sum ends the loop, so any plans after it are skipped.
			sql = " select ";
			sql += "		iid, sum (itotal) ";
			sql += " from ";
			sql += "		insureTable ";
			sql += " where ";
			sql += "		insuretype = 1 ";
			sql += "		and insureStatus = 1 ";
			sql += "	group by ";
			sql += "		iid ";

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1 );
			DataReader8 = oleDbCommand1.ExecuteReader();

			while ( DataReader8.Read())
			{
				if ( DataReader8.IsDBNull(1) )
				{
					break;
				}

				il_saveTotal += getInsureTotal( DataReader8.GetInt32(0), Convert.ToInt32(DataReader8.GetDouble(1)), ls_date );
			}

			DataReader8.Close();
			oleDbCommand1.Dispose();

			// From here on, il_saveBank and il_saveTotal hold the same savings figure.
			il_saveBank = il_saveTotal;

			long ll_money = 0;
			// 입출금통장 잔고
			sql = " select ";
			sql += "		bankID ";
			sql += "	from ";
			sql += "		bankTable ";
			sql += " where ";
			// Active, visible accounts of type 0 give the checking balance il_bankRemain.
			sql += "		accountType = 0";
			sql += "		and bankStatus = 'Y' ";
			sql += "		and bankVisible = 1 ";
			il_bankRemain = 0;

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1 );
			try
			{
				DataReader8 = oleDbCommand1.ExecuteReader();

				il_bankRemain = 0;

				while (DataReader8.Read())
				{
					il_bankRemain += getRemainedMoney( DataReader8.GetInt32(0), ls_date );
				}
				DataReader8.Close();
			}
			catch ( Exception e )
			{
				MessageBox.Show( e.Message, "알림 [Msg:005]" );
			}
			oleDbCommand1.Dispose();

			il_moneyResultTot = il_bankRemain;

			// 수입 점진
			it_total = 0;
			il_creditTot = 0;
			il_debitTot = 0;

			// Sums income notes with payType 0 up to the key date. An empty result string means no
			// rows and counts as 0.
			sql = " select ";
			sql += "		sum(t1.noteValue) ";
			sql += "	from ";
			sql += "		noteDetail t1, treeTable t2";
			sql += "	where ";
			sql += "		t2.treeType = '수입' ";
			sql += "		and t1.payType = 0 ";
			sql += "		and t1.nodeID = t2.treeID ";
			sql += "		and t1.payDate + t1.payDateDay <= ?";

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1 );
			oleDbCommand1.Parameters.AddWithValue( "@date", ls_date );
			it_total = 0;

			string ls_resultData;
			ls_resultData = oleDbCommand1.ExecuteScalar().ToString();
			
			oleDbCommand1.Dispose();

			if ( ls_resultData.Trim() == "" )
			{
				it_total = 0;
			}
			else
			{
				it_total = Convert.ToInt64( ls_resultData );
			}

			// 지출 점진
			sql = " select ";
			sql += "		sum(t1.noteValue) ";
			sql += "	from ";
			sql += "		noteDetail t1, treeTable t2";
			sql += "	where ";
			sql += "		t2.treeType = '지출' ";
			sql += "		and t1.payType = 0 ";
			sql += "		and t1.nodeID = t2.treeID ";
			sql += "		and t1.payDate + t1.payDateDay <= ?";

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1 );
			oleDbCommand1.Parameters.AddWithValue( "@date", ls_date );
			il_creditTot = 0;

			ls_resultData = oleDbCommand1.ExecuteScalar().ToString();
			
			oleDbCommand1.Dispose();

			if ( ls_resultData.Trim() == "" )
			{
				il_creditTot = 0;
			}
			else
			{
				il_creditTot = Convert.ToInt64( ls_resultData );
			}


			// 적금 환급 처리
			sql = " select ";
			// Runs over every bankTable row, whatever its type, status or visibility.
			sql += "		bankID, bankMoney ";
			sql += "	from ";
			sql += "		bankTable ";
			
			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1 );
			il_bankResultTot = 0;
			try
			{
				DataReader8 = oleDbCommand1.ExecuteReader();

				il_moneyResultTot = 0;
				
				// Opened once for the whole loop. getRemainedMoney2 then leaves it open because it
				// did not open it.
				if ( oleDbConnection2.State == ConnectionState.Closed )
				{
					oleDbConnection2.Open();
				}
				
				while (DataReader8.Read())
				{
					// 기준 이전일의 돈은 모두 0 으로 처리한다.
					sql = " select ";
					// The lowest detail id is treated as the account's opening entry. An account
					// with no rows gives an empty result, the conversion fails, and -1 is used,
					// which matches no row.
					sql += "		min (bankdetailid) ";
					sql += "	from ";
					sql += "		bankDetail ";
					sql += "	where ";
					sql += "		bankid = ?";

					oleDbCommand2 = new OleDbCommand(sql, oleDbConnection2 );
					oleDbCommand2.Parameters.AddWithValue( "@bankID", DataReader8.GetInt32(0) );
					try
					{
						ll_money = Convert.ToInt32(oleDbCommand2.ExecuteScalar().ToString());
					}
					catch ( Exception e )
					{
						string s_a = e.Message;
						ll_money = -1;
					}
					oleDbCommand2.Dispose();

					sql = 	"	select ";
					sql +=	"		bankMoney ";
					sql +=	"	from ";
					sql +=	"		bankDetail ";
					sql +=	"	where ";
					sql +=	"		bankdetailid = ?";
					// The opening amount counts only if that entry has treeid 0 and cardid -1 and
					// is dated on or before the key date. Otherwise the scalar is null, the
					// exception path runs, and 0 is used.
					sql +=	"		and treeid = 0 ";
					sql +=	"		and cardid = -1 ";
					sql +=	"		and bankDate + bankDateDay <= ?";

					try
					{
						oleDbCommand2 = new OleDbCommand(sql, oleDbConnection2 );
						oleDbCommand2.Parameters.AddWithValue( "@bankDetailID", Convert.ToInt32( ll_money ) );
						oleDbCommand2.Parameters.AddWithValue( "@date", ls_date );
						ll_money = Convert.ToInt32(oleDbCommand2.ExecuteScalar().ToString());
					}
					catch ( Exception e )
					{
						string s_a = e.Message;
						ll_money = 0;
					}
					oleDbCommand2.Dispose();

					// The account's untagged, non-card balance minus its opening amount, summed
					// over all accounts into il_moneyResultTot.
					il_bankResultTot = getRemainedMoney2( DataReader8.GetInt32(0), ls_date ) - ll_money;

					il_moneyResultTot += il_bankResultTot;
				}
				DataReader8.Close();
			}
			catch ( Exception e )
			{
				MessageBox.Show( e.Message, "알림 [Msg:006]" );
			}
			
			oleDbConnection2.Close();
			oleDbCommand1.Dispose();

			// The negated refund total feeds the cash figure below. For example, income 5,000,
			// expenses 3,000 and a refund total of 1,500 give cash of 5,000 - 3,000 - 1,500 = 500.
			il_bankResultTot = -il_moneyResultTot;

			// 보유현금
			il_cashRemain = it_total - il_creditTot + il_bankResultTot;
			
			// 자산 점진
			sql = " select ";
			sql += "		sum(t1.noteValue) ";
			sql += "	from ";
			sql += "		noteDetail t1, treeTable t2";
			sql += "	where ";
			sql += "		t2.treeType = '자산' ";
			sql += "		and t1.payType = 0 ";
			sql += "		and t1.nodeID = t2.treeID ";
			sql += "		and t1.payDate + t1.payDateDay <= ?";

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1 );
			oleDbCommand1.Parameters.AddWithValue( "@date", ls_date );
			long ll_asset;
			try
			{
				// A NULL sum fails the conversion and counts as 0.
				ll_asset = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch ( Exception e )
			{
				string s_a = e.Message;
				ll_asset = 0;
			}

			oleDbCommand1.Dispose();
			// Asset-category notes up to the key date are added to cash.
			il_cashRemain += ll_asset;

			// 대출잔고
			il_loan = 0;
			sql = " select ";
			sql += "		bankID ";
			sql += "	from ";
			sql += "		bankTable ";
			sql += " where ";
			// Visible accounts of type 2 are summed as the loan balance.
			sql += "		accountType = 2";
			sql += "		and bankVisible = 1 ";

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1 );
			try
			{
				DataReader8 = oleDbCommand1.ExecuteReader();

				il_loan = 0;

				while (DataReader8.Read())
				{
					il_loan += getRemainedMoney( DataReader8.GetInt32(0), ls_date );
				}
				DataReader8.Close();
			}
			catch ( Exception e )
			{
				MessageBox.Show( e.Message, "알림 [Msg:005]" );
			}
			oleDbCommand1.Dispose();


			// 임시 대출
			long ll_tempLoanPayTot = 0;
			string currentPath;
			
			currentPath = Application.StartupPath;
			// A separate connection to lanrerelLoan.mdb is opened on each call and closed after
			// the loan queries.
			System.Data.OleDb.OleDbConnection oleDbLoanConnection = new System.Data.OleDb.OleDbConnection();

			oleDbLoanConnection.ConnectionString = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source=""" + currentPath + @"\lanrerelLoan.mdb"";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD";

			if ( oleDbLoanConnection.State == ConnectionState.Closed )
			{
				oleDbLoanConnection.Open();
			}

			sql = " select ";
			sql += "		sum (loanpaytotal) + sum (loanoriginal)";
			sql += "	from ";
			sql += "		loanList ";
			sql += " where ";
			sql += "		loanstatus = 1 ";

			oleDbCommand1 = new OleDbCommand(sql, oleDbLoanConnection );

			try
			{
				// If this query fails, for example when a null sum converts from an empty string,
				// the running total is left unchanged. The same applies to the query below.
				ll_tempLoanPayTot += Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString().Trim());
			}
			catch ( Exception e)
			{
				string s_a = e.Message;
			}
			oleDbCommand1.Dispose();

			// ll_tempLoanPayTot becomes sum(loanpaytotal) + sum(loanoriginal) - sum(loantotal)
			// over active loans, before payments are taken off.
			sql = " select ";
			sql += "		sum (loantotal) ";
			sql += "	from ";
			sql += "		loanList ";
			sql += " where ";
			sql += "		loanstatus = 1 ";

			oleDbCommand1 = new OleDbCommand(sql, oleDbLoanConnection );

			try
			{
				ll_tempLoanPayTot -= Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString().Trim());
			}
			catch ( Exception e)
			{
				string s_a = e.Message;
			}
			oleDbCommand1.Dispose();

			// Groups payment notes dated up to the key date by loan id, then subtracts each group
			// from ll_tempLoanPayTot.
			sql = " select ";
			sql += "		sum (noteValue), loanid ";
			sql += "	from ";
			sql += "		noteDetail nData ";
			sql += "	where ";
			sql += "		loanID > 0 ";
			sql += "     and noteDate + noteDateDay <= ?";
			sql += " group by loanid ";

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1 );
			oleDbCommand1.Parameters.AddWithValue( "@date", ls_date );

			DataReader8 = oleDbCommand1.ExecuteReader();

			// A payment total counts against a loan only when lanrerelLoan.mdb holds exactly one
			// active row for its loanid.
			while (DataReader8.Read())
			{
				sql = " select ";
				sql += "		count(*)";
				sql += " from ";
				sql += "		loanList ";
				sql += "	where ";
				sql += "		loanid = ?";
				sql += "		and loanstatus = 1";
				
				oleDbCommand2 = new OleDbCommand(sql, oleDbLoanConnection );
				oleDbCommand2.Parameters.AddWithValue( "@loanID", DataReader8.GetInt32(1) );

				if ( oleDbCommand2.ExecuteScalar().ToString() == "1" )
				{
					ll_tempLoanPayTot -= Convert.ToInt64(DataReader8.GetDouble(0));
				}
				oleDbCommand2.Dispose();
			}
			DataReader8.Close();
			oleDbCommand1.Dispose();
			
			oleDbLoanConnection.Close();

			// The remaining loan amount is subtracted and the result negated. For example, an
			// account sum of -800 with 300 outstanding gives -1,100, which becomes 1,100.
			il_loan -= ll_tempLoanPayTot;

			il_loan = -il_loan;

			// 기금/투자금
			long il_allfund = 0;

			sql = " select ";
			sql += "		propertyChcek1, propertyChcek2, propertyChcek3, propertyChcek4, propertyCheck6  ";
			sql += " from ";
			sql += "		lanrerelSetupTable ";

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1 );
			DataReader8 = oleDbCommand1.ExecuteReader();

			// Each row of the setup table contributes. A "Y" flag adds cash, checking, savings or
			// funds, or subtracts the loan.
			while ( DataReader8.Read() )
			{
				if ( DataReader8.GetString(0) == "Y" )
				{
					il_allfund += il_cashRemain;
				}
				if ( DataReader8.GetString(1) == "Y" )
				{
					il_allfund += il_bankRemain;
				}
				if ( DataReader8.GetString(2) == "Y" )
				{
					il_allfund += il_saveBank;
				}
				if ( DataReader8.GetString(3) == "Y" )
				{
					il_allfund -= il_loan;
				}				
				if ( DataReader8.GetString(4) == "Y" )
				{
					il_allfund += il_fund;
				}				
			}
			DataReader8.Close();
			oleDbCommand1.Dispose();

			il_totalProperty = il_allfund;

			// Only oleDbConnection1 is closed here; the other connections are closed earlier in
			// the method.
			oleDbConnection1.Close();
		}

		/// <summary>
		/// Fills the single DataWindow row with one set of values per month of the selected year,
		/// then the series maxima.
		/// </summary>
		private void readYear()
		{
			int i_year = comboBoxYear.SelectedIndex + 2000;
			// The second combo's position is a day of the month (index 0 means day 1). That day is
			// used both as the cutoff day and as the day of each monthly key.
			int i_month = comboBoxMonth.SelectedIndex + 1;
			int i_day = i_month;

			double d_cash = 0, d_save = 0, d_bank = 0, d_fund = 0, d_total = 0, d_loan = 0;
			int j;

			dw_graph.Reset();
			dw_graph.InsertRow(1);

			// Whole future years are skipped. In the current year, later months are skipped, and
			// so is this month if today comes before the chosen day. For example, with today June
			// 10 and day 15, only January to May are computed.
			for ( j = 1; j < 13; j ++ )
			{
				if ( DateTime.Now.Year >= i_year )
				{
					if ( DateTime.Now.Year == i_year )
					{
						if ( DateTime.Now.Month < j )
						{
							continue;
						}
						else if ( DateTime.Now.Month == j )
						{
							if ( DateTime.Now.Day < i_day )
							{
								continue;
							}
						}
					}

					calculProperty( i_year, j, i_day );

					// The maxima start at 0, so a series with only negative values reports a
					// maximum of 0.
					if ( il_cashRemain > d_cash )
					{
						d_cash = il_cashRemain;
					}
					if ( il_bankRemain > d_bank )
					{
						d_bank = il_bankRemain;
					}
					if ( il_saveTotal > d_save )
					{
						d_save = il_saveTotal;
					}
					if ( il_loan > d_loan )
					{
						d_loan = il_loan;
					}
					if ( il_fund > d_fund )
					{
						d_fund = il_fund;
					}
					if ( il_totalProperty > d_total )
					{
						d_total = il_totalProperty;
					}

					// Columns are named by series plus month number (1 to 12). Skipped months keep
					// whatever the newly inserted row holds.
					dw_graph.SetItemDouble( 1, "cash" + j.ToString(), il_cashRemain );
					dw_graph.SetItemDouble( 1, "bank" + j.ToString(), il_bankRemain );
					dw_graph.SetItemDouble( 1, "save" + j.ToString(), il_saveTotal );
					dw_graph.SetItemDouble( 1, "loan" + j.ToString(), il_loan );
					dw_graph.SetItemDouble( 1, "fund" + j.ToString(), il_fund );
					dw_graph.SetItemDouble( 1, "total" + j.ToString(), il_totalProperty );
				}
			}

			dw_graph.SetItemDouble( 1, "maxcash", d_cash );
			dw_graph.SetItemDouble( 1, "maxbank", d_bank );
			dw_graph.SetItemDouble( 1, "maxsave", d_save );
			dw_graph.SetItemDouble( 1, "maxloan", d_loan );
			dw_graph.SetItemDouble( 1, "maxfund", d_fund );
			dw_graph.SetItemDouble( 1, "maxtotal", d_total );
		}

		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Changes made while ib_load is true, such as the constructor's setup, are ignored.
			if ( ib_load ) return;
		
			readData();
		}

		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( ib_load ) return;
		
			readData();
		}

		private void uc_totalProperty_Load(object sender, System.EventArgs e)
		{
			// Draws the chart once when the control loads.
			readData();
			ib_load = false;
		}

		private void labelBankPrint_Click(object sender, System.EventArgs e)
		{
			// Opens a print dialog for the DataWindow.
			dw_graph.PrintDialog();
		}

	}
}
