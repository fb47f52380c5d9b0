/*
 * Shows a full-window chart of summed note values per tree entry for one listing type. It reads an
 * Access database in the executable's folder and draws the result through a DataWindow graph. The
 * constructor stores the period mode, year, month, day and listing type in fields that loadGraph
 * reads. loadGraph builds a date range, runs a grouped query, copies each result row into the
 * DataWindow and sorts it. Form Load and a change of the listing-type combo both rerun loadGraph,
 * while the graph-type combo only restyles the existing chart.
 */
namespace valteRen {
        using System;
		using System.Drawing;
		using System.ComponentModel;
		using System.Windows.Forms;
		using System.Data.OleDb;
        using Sybase.DataWindow;
		
        public class FormGraphZoom : System.Windows.Forms.Form {
                private Sybase.DataWindow.DataWindowControl dw_list;
                private System.Windows.Forms.PictureBox pictureBoxClose;
                private System.Windows.Forms.ComboBox comboBoxGraphType;
                private System.Windows.Forms.ComboBox comboBoxListType;
                /// <summary>
                /// Period mode chosen by the caller: 0 selects a single day, 1 a whole month, and
                /// any other value the full range.
                /// </summary>
                private int ii_radioDay;
                private string is_year = "";
				private string is_month = "";
				private string is_day = "";
				private string is_listType = "";
                private System.Data.OleDb.OleDbConnection oleDbConnection1;
				private System.Data.OleDb.OleDbCommand oleDbCommand1;
				private System.ComponentModel.Container components = null;

				public FormGraphZoom() {
					InitializeComponent();
				}

				public FormGraphZoom(int ai_radioDay, string as_year, string as_month, string as_day, string as_listType) {
					//
					// Windows Form 디자이너 지원에 필요합니다.
					//
					InitializeComponent();
					
					//
					// 경로 설정
					//
					string	as_currPath = Application.StartupPath;
					// The database file is resolved against Application.StartupPath, so it must
					// sit beside the executable.
					oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + as_currPath + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
					dw_list.LibraryList      = as_currPath + @"\yuritdw.pbl";			// 파워빌더 라이브러리
					dw_list.DataWindowObject = "dw_valteren_graph_zoom";					// 그래프 출력에 사용할 파워빌더 데이타 윈도우 객체

					//
					// 전역 데이터 복사
					//
					ii_radioDay = ai_radioDay;
					is_year  = as_year;
					is_month = as_month;
					is_day   = as_day;
					is_listType = as_listType;

					//
					// 지출, 수입 여부
					//
					if (is_listType == "수입") {
						// Assigning SelectedIndex here raises
						// comboBoxListType_SelectedIndexChanged, which copies the chosen item text
						// back into is_listType and calls loadGraph. Any value other than "수입"
						// selects the second item.
						comboBoxListType.SelectedIndex = 0;
					} else {
						comboBoxListType.SelectedIndex = 1;
					}
				}

				//
				// 사용하고 있는 모든 리소스를 정리합니다.
				//
				protected override void Dispose( bool disposing )
				{
					if( disposing )
					{
						if( components != null )
							components.Dispose();
					}
					base.Dispose( disposing );
				}

				#region Windows Form 디자이너에서 생성한 코드 
				/// <summary>
				/// 디자이너 지원에 필요한 메서드입니다. 
				/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
				/// </summary>
				private void InitializeComponent() {
					System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphZoom));
					this.dw_list = new Sybase.DataWindow.DataWindowControl();
					this.pictureBoxClose = new System.Windows.Forms.PictureBox();
					this.comboBoxGraphType = new System.Windows.Forms.ComboBox();
					this.comboBoxListType = new System.Windows.Forms.ComboBox();
					this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
					this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
					this.SuspendLayout();
					// 
					// dw_list
					// 
					this.dw_list.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
					this.dw_list.DataWindowObject = "dw_valteren_graph_zoom";
					this.dw_list.LibraryList = "C:\\Project\\2. Code\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
					this.dw_list.Location = new System.Drawing.Point(1, 1);
					this.dw_list.Name = "dw_list";
					this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
					this.dw_list.Size = new System.Drawing.Size(1022, 728);
					this.dw_list.TabIndex = 45;
					this.dw_list.Text = "dataWindowControl1";
					// 
					// pictureBoxClose
					// 
					this.pictureBoxClose.BackColor = System.Drawing.Color.Transparent;
					this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
					this.pictureBoxClose.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.Image")));
					this.pictureBoxClose.Location = new System.Drawing.Point(1004, 8);
					this.pictureBoxClose.Name = "pictureBoxClose";
					this.pictureBoxClose.Size = new System.Drawing.Size(14, 13);
					this.pictureBoxClose.TabIndex = 46;
					this.pictureBoxClose.TabStop = false;
					this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
					// 
					// comboBoxGraphType
					// 
					this.comboBoxGraphType.Items.AddRange(new object[] {
																		   "가로바",
																		   "가로바 3D",
																		   "세로바",
																		   "세로바 3D",
																		   "원형",
																		   "원형 3D"});
					this.comboBoxGraphType.Location = new System.Drawing.Point(854, 8);
					this.comboBoxGraphType.Name = "comboBoxGraphType";
					this.comboBoxGraphType.Size = new System.Drawing.Size(86, 20);
					this.comboBoxGraphType.TabIndex = 126;
					this.comboBoxGraphType.Text = "그래프 유형";
					this.comboBoxGraphType.SelectedIndexChanged += new System.EventHandler(this.comboBoxGraphType_SelectedIndexChanged);
					// 
					// comboBoxListType
					// 
					this.comboBoxListType.Items.AddRange(new object[] {
																		  "수입",
																		  "지출"});
					this.comboBoxListType.Location = new System.Drawing.Point(940, 8);
					this.comboBoxListType.Name = "comboBoxListType";
					this.comboBoxListType.Size = new System.Drawing.Size(62, 20);
					this.comboBoxListType.TabIndex = 125;
					this.comboBoxListType.Text = "comboBox1";
					this.comboBoxListType.SelectedIndexChanged += new System.EventHandler(this.comboBoxListType_SelectedIndexChanged);
					// 
					// FormGraphZoom
					// 
					this.BackColor = System.Drawing.Color.DimGray;
					this.ClientSize = new System.Drawing.Size(1024, 730);
					this.Controls.Add(this.comboBoxGraphType);
					this.Controls.Add(this.comboBoxListType);
					this.Controls.Add(this.pictureBoxClose);
					this.Controls.Add(this.dw_list);
					this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
					this.Name = "FormGraphZoom";
					this.ShowInTaskbar = false;
					this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
					this.Text = "FormGraphZoom";
					this.Load += new System.EventHandler(this.FormGraphZoom_Load);
					this.ResumeLayout(false);

				}
				#endregion

				//
				// Close 이벤트 처리
				//
				private void pictureBoxClose_Click(object sender, System.EventArgs e) {
					this.Close();
				}

				//
				// 그래프 구성
				//
				private void loadGraph() {
					string	as_sql;
					int		al_row;
					string	as_sFrom = "";
					string	as_sTo   = "";

					//
					// 조회 범위
					//
					if (ii_radioDay == 0) {
						as_sFrom = is_year;
	
						// Month and day are left-padded to two digits so the bound always has
						// eight characters. For example, month "5" and day "7" append "0507".
						if (is_month.Length == 1) {
							as_sFrom = as_sFrom + "0" + is_month;
						} else {
							as_sFrom = as_sFrom + is_month;
						}
	
						if (is_day.Length == 1) {
							as_sFrom = as_sFrom + "0" + is_day;
						} else {
							as_sFrom = as_sFrom + is_day;
						}

						// From and to are equal, so only rows for that exact day match.
						as_sTo = as_sFrom;

					} else if (ii_radioDay == 1) {
						as_sFrom = is_year;
	
						if (is_month.Length == 1) {
							as_sFrom = as_sFrom + "0" + is_month;
						} else {
							as_sFrom = as_sFrom + is_month;
						}

						as_sTo   = as_sFrom;
						// Appending "00" and "99" brackets every two-digit day suffix of the
						// month. A prefix ending in "05" gives a range from "…0500" to "…0599".
						as_sFrom = as_sFrom + "00";
						as_sTo   = as_sTo   + "99";

					} else {
						// Any other mode spans every eight-digit value, so no date restriction
						// applies.
						as_sFrom = "00000000";
						as_sTo   = "99999999";

					}

					//
					// 데이터 베이스 연결
					//
					if (oleDbConnection1.State == System.Data.ConnectionState.Closed) {
						oleDbConnection1.Open();
					}

					//
					// sql 문장 작성
					//
					as_sql = " select ";
					as_sql = as_sql + "		treeData.treeName, sum (noteData.noteValue)";
					as_sql = as_sql + " from ";
					as_sql = as_sql + "		noteDetail noteData, treeTable treeData ";
					as_sql = as_sql + "	where ";
					as_sql = as_sql + "		noteData.nodeID = treeData.treeID";
					// The three ? placeholders are OLE DB positional parameters. They are bound in
					// the order the parameters are added below, and the @ names play no part in
					// matching.
					as_sql = as_sql + "		and	treeData.treeType = ? ";
					as_sql = as_sql + "		and (noteData.noteDate + noteData.noteDateDay between ? and ?) ";
					as_sql = as_sql + "	group by treeData.treeName";
					as_sql = as_sql + " order by sum (noteData.noteValue) desc ";

					//
					// select 문장 수행
					//
					dw_list.Reset();

					try {
						System.Data.OleDb.OleDbDataReader objResult;

						oleDbCommand1 = new OleDbCommand (as_sql, oleDbConnection1);
						oleDbCommand1.Parameters.AddWithValue ("@treeType", is_listType);
						oleDbCommand1.Parameters.AddWithValue ("@dateFrom", as_sFrom);
						oleDbCommand1.Parameters.AddWithValue ("@dateTo",   as_sTo);

						objResult = oleDbCommand1.ExecuteReader();

						while (objResult.Read()) {
							// InsertRow(0) adds a row at the end. Reader column 0 holds the tree
							// name and column 1 holds the sum.
							al_row = dw_list.InsertRow(0);
							dw_list.SetItemString (al_row, "dataName",  objResult.GetString(0));
							dw_list.SetItemDouble (al_row, "dataMoney", objResult.GetDouble(1));
						}

						objResult.Close();
						oleDbCommand1.Dispose ();

					}
					catch (Exception e) {
						// Any failure while querying or filling rows is reported with the
						// exception text and ends the load.
						System.Windows.Forms.MessageBox.Show (
							e.Message, 
							"유리트 가계부 로딩 문제 발생 [usMsg:002] - 고객센터에 알려주세요.", 
							System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Warning);
						return;
					}

					//
					// 데이터 베이스 종료
					//
					oleDbConnection1.Close();

					//
					// 데이터가 없으면 스킵.
					//
					if (dw_list.RowCount > 0) {
						//
						// 그래프 정렬
						//
						dw_list.SetSort ("dataMoney d");
						// Sorting on dataMoney descending keeps the largest totals first, matching
						// the query's own ordering.
						dw_list.Sort();
						dw_list.Modify ("gr_1.Y = '-20'");

						dw_list.Refresh();

					}
				}

				private void FormGraphZoom_Load(object sender, System.EventArgs e) {
					this.loadGraph();					
				}

				private void comboBoxGraphType_SelectedIndexChanged(object sender, System.EventArgs e) {
					// The guard skips the case where nothing is selected, such as while the combo
					// shows only its initial text.
					if (comboBoxGraphType.SelectedIndex > -1) {
						int	bs_graphType = 0;
			
						// Each item text maps to a numeric graph type for gr_1. Text that matches
						// none of the items leaves 0.
						if (comboBoxGraphType.SelectedItem.ToString() == "가로바") {
							bs_graphType = 2;

						} else if (comboBoxGraphType.SelectedItem.ToString() == "가로바 3D") {
							bs_graphType = 4;
				
						} else if (comboBoxGraphType.SelectedItem.ToString() == "세로바") {
							bs_graphType = 7;
				
						} else if (comboBoxGraphType.SelectedItem.ToString() == "세로바 3D") {
							bs_graphType = 9;
				
						} else if (comboBoxGraphType.SelectedItem.ToString() == "원형") {
							bs_graphType = 13;
				
						} else if (comboBoxGraphType.SelectedItem.ToString() == "원형 3D") {
							bs_graphType = 17;
				
						}
						// Only the graph style changes here; no data is reloaded.
						dw_list.Modify ("gr_1.graphtype = '"+ bs_graphType.ToString () + "'");
			
					}
				}

				private void comboBoxListType_SelectedIndexChanged(object sender, System.EventArgs e) {
					// Changing the listing type refetches data with the new treeType filter.
					is_listType = comboBoxListType.SelectedItem.ToString();
					this.loadGraph ();
				}
        }
}
