/*
 * Shows card spending for a date range: a list of cards with totals and shares, a graph of the
 * largest cards, and a bar chart of the selected card's spending categories. The constructor
 * points the Jet connection and the three DataWindows at files in the startup folder. Load sets
 * the range from the first day of this year through today. Picking a date in either calendar
 * stores it and calls readData, which fills the list and graph and then calls readDetail for the
 * top card. ib_retrieve keeps the row-focus handlers idle while readData rebuilds the list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace mideNix
{
	/// <summary>
	/// uc_cardAnalysis에 대한 요약 설명입니다.
	/// </summary>
	public class uc_cardAnalysis : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox textBoxDateTo;
		private System.Windows.Forms.TextBox textBoxDateFrom;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private Sybase.DataWindow.DataWindowControl dw_cardList;
		private Sybase.DataWindow.DataWindowControl dw_cardDetail;
		private Sybase.DataWindow.DataWindowControl dw_cardGraph;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Stays true while readData resets and refills dw_cardList, so the focus handlers return
		/// at once instead of changing selection or querying details for rows that are only partly
		/// filled.
		/// </summary>
		private bool ib_retrieve = false;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelSetDateTo;
		private System.Windows.Forms.Label labelSetDateFrom;
		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Both hold yyyyMMdd strings that the queries match with BETWEEN against noteDate +
		/// noteDateDay. Until Load replaces them, the defaults cover every eight-digit value.
		/// </summary>
		private string is_dateFrom = "00000000";	// 통계시작일자
		private string is_dateTo = "99999999";		// 통계종료일자

		public uc_cardAnalysis()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			// DB연결 및 DataWindow 객체연결
			string str;
			// The database file and the DataWindow library are both expected next to the
			// executable. This replaces the library paths set in InitializeComponent.
			str = System.Windows.Forms.Application.StartupPath;
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + str + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			dw_cardGraph.LibraryList = str + "\\yuritdw.pbl";
			dw_cardDetail.LibraryList = str + "\\yuritdw.pbl";
			dw_cardList.LibraryList = str + "\\yuritdw.pbl";
			dw_cardGraph.DataWindowObject = "dw_property_all_graph";	// 타원형 그래프 그리기
			dw_cardDetail.DataWindowObject = "dw_compare_graph";	// 값이 포함된 수평막대
			dw_cardList.DataWindowObject = "dw_cardflowlist";	// 카드 목록
			dw_cardGraph.SetRedrawOn();
			dw_cardDetail.SetRedrawOn();
			dw_cardList.SetRedrawOn();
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
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_cardAnalysis));
			this.button1 = new System.Windows.Forms.Button();
			this.textBoxDateTo = new System.Windows.Forms.TextBox();
			this.textBoxDateFrom = new System.Windows.Forms.TextBox();
			this.dw_cardList = new Sybase.DataWindow.DataWindowControl();
			this.label3 = new System.Windows.Forms.Label();
			this.dw_cardDetail = new Sybase.DataWindow.DataWindowControl();
			this.label2 = new System.Windows.Forms.Label();
			this.dw_cardGraph = new Sybase.DataWindow.DataWindowControl();
			this.pictureBoxBg = new System.Windows.Forms.PictureBox();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.label1 = new System.Windows.Forms.Label();
			this.labelSetDateTo = new System.Windows.Forms.Label();
			this.labelSetDateFrom = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(374, 10);
			this.button1.Name = "button1";
			this.button1.TabIndex = 100;
			this.button1.Text = "button1";
			this.button1.Visible = false;
			// 
			// textBoxDateTo
			// 
			this.textBoxDateTo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxDateTo.Location = new System.Drawing.Point(217, 16);
			this.textBoxDateTo.Name = "textBoxDateTo";
			this.textBoxDateTo.Size = new System.Drawing.Size(77, 14);
			this.textBoxDateTo.TabIndex = 99;
			this.textBoxDateTo.Text = "0000/00/00";
			this.textBoxDateTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxDateTo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxDateTo_MouseDown);
			// 
			// textBoxDateFrom
			// 
			this.textBoxDateFrom.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxDateFrom.Location = new System.Drawing.Point(87, 16);
			this.textBoxDateFrom.Name = "textBoxDateFrom";
			this.textBoxDateFrom.Size = new System.Drawing.Size(73, 14);
			this.textBoxDateFrom.TabIndex = 97;
			this.textBoxDateFrom.Text = "0000/00/00";
			this.textBoxDateFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxDateFrom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxDateFrom_MouseDown);
			// 
			// dw_cardList
			// 
			this.dw_cardList.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.FixedSingle;
			this.dw_cardList.DataWindowObject = "dw_cardflowlist";
			this.dw_cardList.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_cardList.Location = new System.Drawing.Point(436, 56);
			this.dw_cardList.Name = "dw_cardList";
			this.dw_cardList.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_cardList.Size = new System.Drawing.Size(376, 256);
			this.dw_cardList.TabIndex = 95;
			this.dw_cardList.Text = "dataWindowControl1";
			this.dw_cardList.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_cardList_RowFocusChanged);
			this.dw_cardList.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_cardList_RowFocusChanging);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label3.Location = new System.Drawing.Point(23, 330);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(184, 14);
			this.label3.TabIndex = 93;
			this.label3.Text = "▶ 선택 카드 주 사용처 분석";
			// 
			// dw_cardDetail
			// 
			this.dw_cardDetail.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_cardDetail.DataWindowObject = "dw_compare_graph";
			this.dw_cardDetail.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_cardDetail.Location = new System.Drawing.Point(16, 328);
			this.dw_cardDetail.Name = "dw_cardDetail";
			this.dw_cardDetail.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_cardDetail.Size = new System.Drawing.Size(808, 208);
			this.dw_cardDetail.TabIndex = 92;
			this.dw_cardDetail.Text = "dataWindowControl1";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label2.Location = new System.Drawing.Point(23, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(305, 14);
			this.label2.TabIndex = 90;
			this.label2.Text = "▶ 신용ㆍ 체크 카드 목록 ";
			// 
			// dw_cardGraph
			// 
			this.dw_cardGraph.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_cardGraph.DataWindowObject = "dw_property_all_graph";
			this.dw_cardGraph.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_cardGraph.Location = new System.Drawing.Point(14, 46);
			this.dw_cardGraph.Name = "dw_cardGraph";
			this.dw_cardGraph.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_cardGraph.Size = new System.Drawing.Size(418, 282);
			this.dw_cardGraph.TabIndex = 89;
			this.dw_cardGraph.Text = "dataWindowControl1";
			// 
			// pictureBoxBg
			// 
			this.pictureBoxBg.AccessibleDescription = "";
			this.pictureBoxBg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.BackgroundImage")));
			this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxBg.Name = "pictureBoxBg";
			this.pictureBoxBg.Size = new System.Drawing.Size(833, 550);
			this.pictureBoxBg.TabIndex = 98;
			this.pictureBoxBg.TabStop = false;
			this.pictureBoxBg.Click += new System.EventHandler(this.pictureBoxBg_Click);
			// 
			// label1
			// 
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.Location = new System.Drawing.Point(13, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(63, 19);
			this.label1.TabIndex = 101;
			this.label1.Text = "통계일자 :";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// labelSetDateTo
			// 
			this.labelSetDateTo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSetDateTo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSetDateTo.Image = ((System.Drawing.Image)(resources.GetObject("labelSetDateTo.Image")));
			this.labelSetDateTo.Location = new System.Drawing.Point(296, 12);
			this.labelSetDateTo.Name = "labelSetDateTo";
			this.labelSetDateTo.Size = new System.Drawing.Size(20, 20);
			this.labelSetDateTo.TabIndex = 102;
			this.labelSetDateTo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxDateTo_MouseDown);
			// 
			// labelSetDateFrom
			// 
			this.labelSetDateFrom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSetDateFrom.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSetDateFrom.Image = ((System.Drawing.Image)(resources.GetObject("labelSetDateFrom.Image")));
			this.labelSetDateFrom.Location = new System.Drawing.Point(164, 13);
			this.labelSetDateFrom.Name = "labelSetDateFrom";
			this.labelSetDateFrom.Size = new System.Drawing.Size(20, 20);
			this.labelSetDateFrom.TabIndex = 103;
			this.labelSetDateFrom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxDateFrom_MouseDown);
			// 
			// uc_cardAnalysis
			// 
			this.Controls.Add(this.labelSetDateFrom);
			this.Controls.Add(this.labelSetDateTo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBoxDateTo);
			this.Controls.Add(this.textBoxDateFrom);
			this.Controls.Add(this.dw_cardList);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dw_cardDetail);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dw_cardGraph);
			this.Controls.Add(this.pictureBoxBg);
			this.Name = "uc_cardAnalysis";
			this.Size = new System.Drawing.Size(833, 550);
			this.Load += new System.EventHandler(this.uc_cardAnalysis_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void textBoxDateFrom_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Lanrerel.FormCalendar myFormCalendar = new Lanrerel.FormCalendar("C");	// 달력 화면 열기

			// ShowDialog blocks until the calendar closes. The date is stored only if the dialog
			// reports apply; otherwise is_dateFrom keeps its value, but readData still runs.
			myFormCalendar.ShowDialog();

			if(myFormCalendar.getApplyChecked())
			{
				// The yyyyMMdd result is split into yyyy/MM/dd for display, while the raw
				// eight-character form goes into the query field.
				textBoxDateFrom.Text = myFormCalendar.getSelectedDateShortForm().Substring(0, 4) + "/" + 
					myFormCalendar.getSelectedDateShortForm().Substring(4, 2) + "/" +
					myFormCalendar.getSelectedDateShortForm().Substring(6, 2);
				
				is_dateFrom = myFormCalendar.getSelectedDateShortForm();
			}

			button1.Focus();
			readData();		
		}

		/// <summary>
		/// Also wired to labelSetDateTo, so the icon and the text box behave the same.
		/// </summary>
		private void textBoxDateTo_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Lanrerel.FormCalendar myFormCalendar = new Lanrerel.FormCalendar("C");	// 달력 화면 열기

			myFormCalendar.ShowDialog();

			if(myFormCalendar.getApplyChecked())
			{
				textBoxDateTo.Text = myFormCalendar.getSelectedDateShortForm().Substring(0, 4) + "/" + 
					myFormCalendar.getSelectedDateShortForm().Substring(4, 2) + "/" +
					myFormCalendar.getSelectedDateShortForm().Substring(6, 2);

				is_dateTo = myFormCalendar.getSelectedDateShortForm();
			}

			button1.Focus();
			readData();			
		}

		public void readData()
		{
			string sql;			// SQL문자열
			int i, j;			// 임시변수
			int li_count = 0;	// 그래프 항목 수
			double ld_value, ld_total = 0;	// 임시금액

			// Set before the Reset calls, because clearing and inserting rows can raise the
			// row-focus events.
			ib_retrieve = true;

			dw_cardDetail.Reset();
			dw_cardGraph.Reset();
			dw_cardList.Reset();

			// DB연결
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}			

			// 카드 원본 가져오기
			sql = " select ";
			sql = sql + "\t\tcardID, cardmemo, cardType ";
			sql = sql + "\tfrom ";
			sql = sql + "\t\tcardTable ";
			sql = sql + "\twhere ";
			sql = sql + "\t\tcardType < 9 ";
			sql = sql + "\t\tand cardVisible = 1 ";
			sql = sql + "\torder by ";
			sql = sql + "\t\tcardOrder asc ";			

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
			OleDbDataReader dataSetCard = oleDbCommand1.ExecuteReader();

			while(dataSetCard.Read())
			{
				// InsertRow(0) appends after the last row, so cards keep the cardOrder sequence
				// from the query.
				i = dw_cardList.InsertRow(0);
				dw_cardList.SetItemDouble(i, "cardid", dataSetCard.GetInt32(0));
				dw_cardList.SetItemString(i, "cardname", dataSetCard.GetString(1));
				dw_cardList.SetItemDouble(i, "cardtype", dataSetCard.GetInt32(2));
			}

			dataSetCard.Close();
			oleDbCommand1.Dispose();

			// 카드별 사용금액 구하기
			for(i = 1; i < dw_cardList.RowCount + 1; i++)
			{
				sql = " select ";
				sql = sql + "\t\tsum(t1.noteValue) ";
				sql = sql + "\tfrom ";
				sql = sql + "\t\tnoteDetail t1, treeTable t2 ";
				sql = sql + "\twhere ";
				sql = sql + "\t\tt2.treeType = " + "'" + "지출" + "'";
				sql = sql + "\t\tand t1.nodeID = t2.treeID ";
				sql = sql + "\t\tand t1.cardid = ? ";
				sql = sql + "\t\tand t1.noteDate + t1.noteDateDay between ? and ?";
			
				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
				oleDbCommand1.Parameters.AddWithValue("@cardid", dw_cardList.GetItemDouble(i, "cardid"));
				oleDbCommand1.Parameters.AddWithValue("@dateFrom", is_dateFrom);
				oleDbCommand1.Parameters.AddWithValue("@dateTo", is_dateTo);

				try
				{
					ld_value = Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
				}
				catch(Exception)
				{
					ld_value = 0;
				}

				oleDbCommand1.Dispose();

				dw_cardList.SetItemDouble(i, "notemoney", ld_value);
				ld_total += ld_value;
			}

			// 분모 0 일때 치환
			if(ld_total == 0) ld_total = 1;

			// 비율 계산
			for(i = 1; i < dw_cardList.RowCount + 1; i++)
			{
				// Each share is a fraction of the total. For example, amounts 300 and 100 give
				// 0.75 and 0.25. If every amount is 0, the divisor 1 leaves every share at 0.
				ld_value = dw_cardList.GetItemDouble(i, "notemoney") / ld_total;
				dw_cardList.SetItemDouble(i, "notepercent", ld_value);		// 카드사용 퍼센트 구하기
			}

			// 사용금액이 큰 카드부터 그래프에
			dw_cardList.SetSort("notemoney d");
			// Sorted by amount so the graph loop below takes the largest cards first.
			dw_cardList.Sort();

			// 그래프 표시
			for(i = 1; i < dw_cardList.RowCount + 1; i++)
			{
				j = dw_cardGraph.InsertRow(i);

				// 항목명
				if(dw_cardList.GetItemString(i, "cardname").Length > 5)
					dw_cardGraph.SetItemString(j, "title1", " " + dw_cardList.GetItemString(i, "cardname").Substring(0, 5) + " ");
				else
					dw_cardGraph.SetItemString(j, "title1", " " + dw_cardList.GetItemString(i, "cardname") + " ");
				
				// 항목별 비율
				dw_cardGraph.SetItemDouble(j, "data1", dw_cardList.GetItemDouble(i, "notemoney"));

				li_count++;

				// 10개짜리 퍼센트 그래프는 기타가 보기 않좋아서`~~~~~~~~
				if(li_count == 8 && dw_cardList.RowCount > 8)
				{
					ld_total = 0;

					for(int k = i + 1; k < dw_cardList.RowCount + 1; k++)
					{
						ld_total += dw_cardList.GetItemDouble(k, "notemoney");
					}

					j = dw_cardGraph.InsertRow(9);
					dw_cardGraph.SetItemString(j, "title1", "[기타]");
					dw_cardGraph.SetItemDouble(j, "data1", ld_total);

					break;
				}
			}

			// Cleared before re-sorting and selecting row 1, so the focus handlers run normally
			// from this point on.
			ib_retrieve = false;

			if(dw_cardList.RowCount > 0)
			{
				// Since every share is amount divided by the same total, this order matches the
				// amount order.
				dw_cardList.SetSort("notepercent d");
				dw_cardList.Sort();

				// Makes the largest card the CurrentRow, which readDetail reads to choose its
				// card.
				dw_cardList.SetRow(1);
				dw_cardList.SelectRow(1, true);

				// 기본 선택된 항목 이용내역 표시
				readDetail();
			}

			// readDetail has already closed the connection when there are rows; closing an already
			// closed connection does nothing.
			oleDbConnection1.Close();
		}

		/// <summary>
		/// Expects dw_cardList to have a current row. Shows that card's spending per category for
		/// the same date range.
		/// </summary>
		public void readDetail()
		{
			string sql;					// SQL문자열	
			int i = 0, j = 0;			// 임시변수
			double ld_total = 0;		// 임시금액			

			dw_cardDetail.Reset();

			// DB연결
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			// 카드 이용내역 가져오기
			sql = " select ";
			sql = sql + "\t\tt2.treeName, sum(t1.noteValue) ";
			sql = sql + "\tfrom ";
			sql = sql + "\t\tnoteDetail t1, treeTable t2";
			sql = sql + "\twhere ";
			sql = sql + "\t\tt2.treeType = " + "'" + "지출" + "'";
			sql = sql + "\t\tand t1.nodeID = t2.treeID ";
			sql = sql + "\t\tand t1.cardid = ? ";
			sql = sql + "\t\tand t1.noteDate + t1.noteDateDay between ? and ?";
			sql = sql + "\tgroup by t2.treeName ";
			// Descending order: the twelve largest categories get bars, the rest go to "[기타]".
			sql = sql + "\torder by sum(t1.noteValue) desc";

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
			// Uses the focused card's cardid, so this must run after SetRow or a focus change.
			oleDbCommand1.Parameters.AddWithValue("@cardid", dw_cardList.GetItemDouble(dw_cardList.CurrentRow, "cardid"));
			oleDbCommand1.Parameters.AddWithValue("@dateFrom", is_dateFrom);
			oleDbCommand1.Parameters.AddWithValue("@dateTo", is_dateTo);
			OleDbDataReader dataSetCard = oleDbCommand1.ExecuteReader();

			j = 0;

			while(dataSetCard.Read())
			{
				// Rows arrive largest first. The first twelve become bars and every later one is
				// added to ld_total.
				if(j < 12)
				{
					i = dw_cardDetail.InsertRow(0);

					// Category names are cut to four characters.
					if(dataSetCard.GetString(0).Length > 4)
						dw_cardDetail.SetItemString(i, "title1", " " + dataSetCard.GetString(0).Substring(0, 4));
					else
						dw_cardDetail.SetItemString(i, "title1", " " + dataSetCard.GetString(0));

					dw_cardDetail.SetItemDouble(i, "data1", dataSetCard.GetDouble(1));

					j++;
				}
				else
				{
					ld_total += dataSetCard.GetDouble(1);
				}
			}

			dataSetCard.Close();
			oleDbCommand1.Dispose();

			// 십이개 넘으면 [기타] 표시
			if(ld_total != 0)
			{
				// Added only when the categories past the twelfth sum to a nonzero amount.
				i = dw_cardDetail.InsertRow(0);
				dw_cardDetail.SetItemString(i, "title1", "[기타]");
				dw_cardDetail.SetItemDouble(i, "data1", ld_total);
			}

			oleDbConnection1.Close();
		}

		/// <summary>
		/// Moves the selection highlight with the focus: the old row is unselected if it is within
		/// range, and the new row is selected. CurrentRowNumber is 0 when no row had focus yet.
		/// </summary>
		private void dw_cardList_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(ib_retrieve)
				return;

			if(e.CurrentRowNumber < dw_cardList.RowCount + 1 && e.CurrentRowNumber > 0 && dw_cardList.RowCount > 0)
				dw_cardList.SelectRow(e.CurrentRowNumber, false);

			if(e.NewRowNumber > 0 && dw_cardList.RowCount > 0)
				dw_cardList.SelectRow(e.NewRowNumber, true);
		}

		/// <summary>
		/// Re-reads the category chart for the newly focused card.
		/// </summary>
		private void dw_cardList_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
		{
			if(ib_retrieve)
				return;

			readDetail();
		}

		private void pictureBoxBg_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Builds today's date as yyyyMMdd for the end of the range.
		/// </summary>
		private void uc_cardAnalysis_Load(object sender, System.EventArgs e)
		{
			// 달력 셋팅 (올해 1월 1일~오늘)
			is_dateFrom = DateTime.Now.Year.ToString() + "0101";
			// Month.ToString has no leading zero, so a single-digit month gives a string of length
			// 5 (four year digits plus one). That case is rebuilt with "0" before the month.
			is_dateTo = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString();
				
			if(is_dateTo.Length == 5)
				is_dateTo = DateTime.Now.Year.ToString() + "0" + DateTime.Now.Month.ToString();

			// The day is zero-padded the same way, so is_dateTo always ends up eight characters
			// long.
			if(DateTime.Now.Day < 10)
				is_dateTo = is_dateTo + "0" + DateTime.Now.Day.ToString();
			else
				is_dateTo = is_dateTo + DateTime.Now.Day.ToString();

			// Shows both range ends as yyyy/MM/dd; the stored fields stay in yyyyMMdd form for the
			// queries.
			textBoxDateFrom.Text = is_dateFrom.Substring(0, 4) + "/" + 
				is_dateFrom.Substring(4, 2) + "/" +
				is_dateFrom.Substring(6, 2);
				
			textBoxDateTo.Text = is_dateTo.Substring(0, 4) + "/" + 
				is_dateTo.Substring(4, 2) + "/" +
				is_dateTo.Substring(6, 2);
		}
	}
}
