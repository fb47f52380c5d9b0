/*
 * Shows, for a date range, totals per acquaintance and the note rows behind them, read from a Jet
 * (Access) database into Sybase DataWindow controls. loadList turns the two date pickers into
 * yyyyMMdd bounds, groups noteDetail rows by acquaintance for the tree type picked with the radio
 * buttons, and fills dw_list. It then selects the first row and calls readDetail, which re-queries
 * the notes of dw_list's current acquaintance into dw_detail. readDetail names banks and cards
 * from lookup tables it reads first. The ib_retrieve flag, shared with dw_list's row-focus
 * handlers, keeps them idle while loadList inserts rows.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using Sybase.DataWindow;

namespace mideNix
{
	/// <summary>
	/// User control with a summary grid (dw_list) above a detail grid (dw_detail). Two hidden
	/// DataWindows (dw_print, dw_printDetail) take over their data only for printing.
	/// </summary>
	public class uc_acquaintanceStatus : System.Windows.Forms.UserControl
	{
		#region 본문
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// True only while loadList is refilling dw_list. The row-focus handlers check it so that
		/// inserting rows does not start a readDetail for each one.
		/// </summary>
		private bool ib_retrieve = false;
		private int ii_bankCount;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private DataWindowControl dw_list;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private DataWindowControl dw_print;
		private DataWindowControl dw_detail;
		private Label label2;
		private Label labelDetailPrint;
		private Label labelDetailExcel;
		private Label labelListPrint;
		private Label labelListExcel;
		private DataWindowControl dw_printDetail;
		private RadioButton radioButtonIncome;
		private RadioButton radioButtonOutput;
		private DateTimePicker dateTimePicker1;
		private DateTimePicker dateTimePicker2;
		private Label label3;
	
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Sets runtime paths after InitializeComponent. Both connections and all four DataWindow
		/// library lists point at files in the application's startup folder, replacing the absolute
		/// paths set by the designer code.
		/// </summary>
		public uc_acquaintanceStatus()
		{
			InitializeComponent();

			//경로 설정
			String localPath= System.Windows.Forms.Application.StartupPath;

			//DB 연결정보 설정
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + localPath + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + localPath + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";


			// Each DataWindowObject is set after its LibraryList, so the object is looked up in
			// the library at the startup path. dw_print gets a different object here than the one
			// named in the designer code.
			dw_list.LibraryList = localPath + "\\yuritdw.pbl";
			dw_list.DataWindowObject = "dw_acquaintance_status_list";
			dw_detail.LibraryList = localPath + "\\yuritdw.pbl";
			dw_detail.DataWindowObject = "dw_acquaintance_status_detail";
			dw_print.LibraryList = localPath + "\\yuritdw.pbl";
			dw_print.DataWindowObject = "dw_acquaintance_status_list_print";

			dw_printDetail.LibraryList = localPath + "\\yuritdw.pbl";
			dw_printDetail.DataWindowObject = "dw_acquaintance_status_detail_print";
			dw_list.SetRedrawOn();
			dw_detail.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_printDetail.SetRedrawOn();

		}

		/// <summary>
		/// Standard control disposal: the designer container is released only on an explicit
		/// Dispose, then the base class cleans up.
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

		#region Form 디자이너에서 생성한 코드
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_acquaintanceStatus));
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBoxBg = new System.Windows.Forms.PictureBox();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.labelDetailPrint = new System.Windows.Forms.Label();
			this.labelDetailExcel = new System.Windows.Forms.Label();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.dw_print = new Sybase.DataWindow.DataWindowControl();
			this.dw_detail = new Sybase.DataWindow.DataWindowControl();
			this.label2 = new System.Windows.Forms.Label();
			this.labelListPrint = new System.Windows.Forms.Label();
			this.labelListExcel = new System.Windows.Forms.Label();
			this.dw_printDetail = new Sybase.DataWindow.DataWindowControl();
			this.radioButtonIncome = new System.Windows.Forms.RadioButton();
			this.radioButtonOutput = new System.Windows.Forms.RadioButton();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_acquaintance_status_list";
			this.dw_list.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_list.Location = new System.Drawing.Point(23, 43);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(776, 149);
			this.dw_list.TabIndex = 76;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_list_RowFocusChanged);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_listBank_RowFocusChanging);
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_listBank_ItemChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.label1.Location = new System.Drawing.Point(25, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 14);
			this.label1.TabIndex = 71;
			this.label1.Text = "▶ 거래처 현황";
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
			// labelDetailPrint
			// 
			this.labelDetailPrint.BackColor = System.Drawing.Color.White;
			this.labelDetailPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDetailPrint.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.labelDetailPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelDetailPrint.Image")));
			this.labelDetailPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelDetailPrint.Location = new System.Drawing.Point(725, 207);
			this.labelDetailPrint.Name = "labelDetailPrint";
			this.labelDetailPrint.Size = new System.Drawing.Size(84, 20);
			this.labelDetailPrint.TabIndex = 103;
			this.labelDetailPrint.Text = "프린트 ";
			this.labelDetailPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDetailPrint.Click += new System.EventHandler(this.labelDetailPrint_Click);
			// 
			// labelDetailExcel
			// 
			this.labelDetailExcel.BackColor = System.Drawing.Color.White;
			this.labelDetailExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDetailExcel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.labelDetailExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelDetailExcel.Image")));
			this.labelDetailExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelDetailExcel.Location = new System.Drawing.Point(636, 207);
			this.labelDetailExcel.Name = "labelDetailExcel";
			this.labelDetailExcel.Size = new System.Drawing.Size(98, 20);
			this.labelDetailExcel.TabIndex = 106;
			this.labelDetailExcel.Text = "엑셀저장";
			this.labelDetailExcel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelDetailExcel.Click += new System.EventHandler(this.labelDetailExcel_Click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "obsatec_거래처";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// dw_print
			// 
			this.dw_print.DataWindowObject = "dw_acquaintance_manager";
			this.dw_print.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_print.Location = new System.Drawing.Point(185, 262);
			this.dw_print.Name = "dw_print";
			this.dw_print.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_print.Size = new System.Drawing.Size(318, 187);
			this.dw_print.TabIndex = 107;
			this.dw_print.Text = "dataWindowControl1";
			this.dw_print.Visible = false;
			// 
			// dw_detail
			// 
			this.dw_detail.DataWindowObject = "dw_acquaintance_status_detail";
			this.dw_detail.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_detail.Location = new System.Drawing.Point(23, 231);
			this.dw_detail.Name = "dw_detail";
			this.dw_detail.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_detail.Size = new System.Drawing.Size(776, 294);
			this.dw_detail.TabIndex = 108;
			this.dw_detail.Text = "dataWindowControl1";
			this.dw_detail.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_detail_RowFocusChanging);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.label2.Location = new System.Drawing.Point(25, 211);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(121, 14);
			this.label2.TabIndex = 109;
			this.label2.Text = "▶ 상세 거래 현황";
			// 
			// labelListPrint
			// 
			this.labelListPrint.BackColor = System.Drawing.Color.White;
			this.labelListPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelListPrint.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.labelListPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelListPrint.Image")));
			this.labelListPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelListPrint.Location = new System.Drawing.Point(725, 19);
			this.labelListPrint.Name = "labelListPrint";
			this.labelListPrint.Size = new System.Drawing.Size(84, 20);
			this.labelListPrint.TabIndex = 110;
			this.labelListPrint.Text = "프린트 ";
			this.labelListPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelListPrint.Click += new System.EventHandler(this.labelListPrint_Click);
			// 
			// labelListExcel
			// 
			this.labelListExcel.BackColor = System.Drawing.Color.White;
			this.labelListExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelListExcel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.labelListExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelListExcel.Image")));
			this.labelListExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelListExcel.Location = new System.Drawing.Point(636, 18);
			this.labelListExcel.Name = "labelListExcel";
			this.labelListExcel.Size = new System.Drawing.Size(98, 20);
			this.labelListExcel.TabIndex = 111;
			this.labelListExcel.Text = "엑셀저장";
			this.labelListExcel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelListExcel.Click += new System.EventHandler(this.labelListExcel_Click);
			// 
			// dw_printDetail
			// 
			this.dw_printDetail.DataWindowObject = "dw_acquaintance_status_detail";
			this.dw_printDetail.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_printDetail.Location = new System.Drawing.Point(375, 280);
			this.dw_printDetail.Name = "dw_printDetail";
			this.dw_printDetail.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_printDetail.Size = new System.Drawing.Size(233, 161);
			this.dw_printDetail.TabIndex = 112;
			this.dw_printDetail.Text = "dataWindowControl1";
			this.dw_printDetail.Visible = false;
			// 
			// radioButtonIncome
			// 
			this.radioButtonIncome.BackColor = System.Drawing.Color.White;
			this.radioButtonIncome.Cursor = System.Windows.Forms.Cursors.Hand;
			this.radioButtonIncome.Location = new System.Drawing.Point(476, 21);
			this.radioButtonIncome.Name = "radioButtonIncome";
			this.radioButtonIncome.Size = new System.Drawing.Size(49, 18);
			this.radioButtonIncome.TabIndex = 113;
			this.radioButtonIncome.Text = "수입";
			this.radioButtonIncome.CheckedChanged += new System.EventHandler(this.radioButtonIncome_CheckedChanged);
			// 
			// radioButtonOutput
			// 
			this.radioButtonOutput.BackColor = System.Drawing.Color.White;
			this.radioButtonOutput.Checked = true;
			this.radioButtonOutput.Cursor = System.Windows.Forms.Cursors.Hand;
			this.radioButtonOutput.Location = new System.Drawing.Point(527, 21);
			this.radioButtonOutput.Name = "radioButtonOutput";
			this.radioButtonOutput.Size = new System.Drawing.Size(48, 18);
			this.radioButtonOutput.TabIndex = 114;
			this.radioButtonOutput.TabStop = true;
			this.radioButtonOutput.Text = "지출";
			this.radioButtonOutput.CheckedChanged += new System.EventHandler(this.radioButtonOutput_CheckedChanged);
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Location = new System.Drawing.Point(126, 19);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(159, 21);
			this.dateTimePicker1.TabIndex = 115;
			this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
			// 
			// dateTimePicker2
			// 
			this.dateTimePicker2.Location = new System.Drawing.Point(306, 19);
			this.dateTimePicker2.Name = "dateTimePicker2";
			this.dateTimePicker2.Size = new System.Drawing.Size(159, 21);
			this.dateTimePicker2.TabIndex = 116;
			this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(288, 23);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(17, 13);
			this.label3.TabIndex = 117;
			this.label3.Text = "~";
			// 
			// uc_acquaintanceStatus
			// 
			this.Controls.Add(this.dateTimePicker2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.radioButtonOutput);
			this.Controls.Add(this.radioButtonIncome);
			this.Controls.Add(this.labelListPrint);
			this.Controls.Add(this.labelListExcel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dw_detail);
			this.Controls.Add(this.labelDetailPrint);
			this.Controls.Add(this.labelDetailExcel);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBoxBg);
			this.Controls.Add(this.dw_print);
			this.Controls.Add(this.dw_printDetail);
			this.Name = "uc_acquaintanceStatus";
			this.Size = new System.Drawing.Size(820, 550);
			this.Load += new System.EventHandler(this.uc_acquaintanceStatus_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Rebuilds dw_list from the database. Both date bounds are written as yyyyMMdd text so
		/// they can be compared as strings against noteDate + noteDateDay. For example 2024-03-07
		/// gives "20243", which has length 5 and so becomes "202403", then "07" is appended for
		/// "20240307".
		/// </summary>
		public void loadList()
		{

			string ls_sql;
			int li_rowcount;
			string ls_yearmonth;
			String ls_day;
			String ls_yearmonth2;
			String ls_day2;

			ls_yearmonth = dateTimePicker1.Value.Year.ToString() + dateTimePicker1.Value.Month.ToString();
			// Length 5 means a four-digit year with a one-digit month, so the month is rebuilt
			// with a leading zero.
			if (ls_yearmonth.Length == 5)
			{
				ls_yearmonth = dateTimePicker1.Value.Year.ToString() + "0" + dateTimePicker1.Value.Month.ToString();
			}
			if (dateTimePicker1.Value.Day < 10)
			{
				ls_day = "0" + dateTimePicker1.Value.Day.ToString();
				ls_yearmonth += ls_day;
			}
			else
			{
				ls_day = dateTimePicker1.Value.Day.ToString();
				ls_yearmonth += ls_day;
			}

			ls_yearmonth2 = dateTimePicker2.Value.Year.ToString() + dateTimePicker2.Value.Month.ToString();
			if (ls_yearmonth2.Length == 5)
			{
				ls_yearmonth2 = dateTimePicker2.Value.Year.ToString() + "0" + dateTimePicker2.Value.Month.ToString();
			}
			if (dateTimePicker2.Value.Day < 10)
			{
				ls_day2 = "0" + dateTimePicker2.Value.Day.ToString();
				ls_yearmonth2 += ls_day2;
			}
			else
			{
				ls_day2 = dateTimePicker2.Value.Day.ToString();
				ls_yearmonth2 += ls_day2;
			}

			// The connection is opened here only if it is closed, and it is always closed again
			// after the query, whether or not the query failed.
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			// Raise the flag before Reset and the inserts, which move row focus. The flag is
			// cleared at the end of the method.
			ib_retrieve = true;
			dw_list.Reset();


			try
			{
				ls_sql  = " select ";
				// Per acquaintance the row gives: name, memo, number of notes, sum of note values,
				// and the latest date as the largest yyyyMMdd string.
				ls_sql += "		act.acquaintance, act.a_memo, count(*), sum(nd.notevalue), max(nd.noteDate + nd.noteDateDay) " + " ";
				ls_sql += "	from ";
				ls_sql += "		acquaintanceTable act, noteDetail nd, treeTable tt";
				ls_sql += "	where ";
				ls_sql += "		nd.acquaintance = act.acquaintance ";
				ls_sql += "		and act.acquaintance <> ' ' ";
				ls_sql += "		and nd.nodeid = tt.treeid ";
				String ls_type;
				// The tree type filter uses the same text as the label of the chosen radio button.
				// When Income is not checked, the other type is used.
				if (radioButtonIncome.Checked)
				{
					ls_type = "수입";
					ls_sql += "		and tt.treetype = '" + ls_type + "' ";
				}
				else
				{
					ls_type = "지출";
					ls_sql += "		and tt.treetype = '" + ls_type + "' ";
				}
				// Between is inclusive at both ends, and the comparison is on the joined text. It
				// only works because both sides are fixed-width yyyyMMdd strings.
				ls_sql += "		and nd.noteDate + nd.noteDateDay between '" + ls_yearmonth + "' and '" + ls_yearmonth2 + "'";
				ls_sql += " group by ";
				ls_sql += "		act.acquaintance, act.a_memo ";
				ls_sql += " order by ";
				ls_sql += "		act.acquaintance asc";

				oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
				OleDbDataReader reader = oleDbCommand1.ExecuteReader();

				while(reader.Read())
				{

					// InsertRow(0) appends a row and returns its row number, which is then used
					// for every SetItem call on that row.
					li_rowcount = dw_list.InsertRow(0);
					// A blank name is shown as a placeholder label instead of an empty cell.
					if (reader.GetString(0).Trim() == "")
					{
						dw_list.SetItemString(li_rowcount,"acquaintance", "[없음]");
					}
					else
					{
						dw_list.SetItemString(li_rowcount,"acquaintance",		reader.GetString(0));
					}
					dw_list.SetItemString(li_rowcount,"a_memo",				reader.GetString(1));
					// The count and the sum are read as Int32 and Double by position, so the
					// columns of the select list must keep this order.
					dw_list.SetItemDouble(li_rowcount,"a_count",			reader.GetInt32(2));
					dw_list.SetItemDouble(li_rowcount,"a_amount",			reader.GetDouble(3));
					dw_list.SetItemString(li_rowcount,"a_last",				reader.GetString(4));

				}

				reader.Close();
				oleDbCommand1.Dispose();

			}
			catch(Exception e2)
			{
				// A query error is only reported. The connection is still closed below, and
				// whatever rows were already inserted stay in dw_list.
				MessageBox.Show(e2.Message, "[거래처별 현황 MSG_01]");
			}

			oleDbConnection1.Close();

			// Focus events were suppressed during the fill, so the first row is selected and
			// highlighted here and its detail is loaded explicitly.
			if(dw_list.RowCount > 0)
			{
				dw_list.SetRow(1);
				dw_list.SelectRow(1,true);
				readDetail();
			}

			ib_retrieve = false;

		}

		/// <summary>
		/// Maps an English DayOfWeek name to 0–6 with Sunday as 0, the value stored in the noteweek
		/// column. Any other text gives -1.
		/// </summary>
		private Int32 getWeek(String as_str)
		{
			switch (as_str)
			{
				case "Sunday":
					return 0;
				case "Monday":
					return 1;
				case "Tuesday":
					return 2;
				case "Wednesday":
					return 3;
				case "Thursday":
					return 4;
				case "Friday":
					return 5;
				case "Saturday":
					return 6;
				default:
					return -1;

			}
		}
		/// <summary>
		/// Fills dw_detail with the notes of the acquaintance in dw_list's current row. It uses the
		/// same date range and tree-type filter as loadList, newest first. It reopens
		/// oleDbConnection1, which loadList has just closed.
		/// </summary>
		private void readDetail()
		{
			string ls_cardname = "";
			int li_cardrow = -1;
			string ls_bankname = "";
			int li_bankrow = -1;
			// Parallel lists: a name is at the same index as its id. The bank and card ids in each
			// note row are resolved through them below.
			ArrayList al_bankid = new ArrayList();
			ArrayList al_bankname = new ArrayList();
			ArrayList al_cardid = new ArrayList();
			ArrayList al_cardname = new ArrayList();

			String ls_yearmonth;
			String ls_day;
			String ls_yearmonth2;
			String ls_day2;

			// Same yyyyMMdd bound building as in loadList, so both grids filter on the same range.
			ls_yearmonth = dateTimePicker1.Value.Year.ToString() + dateTimePicker1.Value.Month.ToString();
			if (ls_yearmonth.Length == 5)
			{
				ls_yearmonth = dateTimePicker1.Value.Year.ToString() + "0" + dateTimePicker1.Value.Month.ToString();
			}
			if (dateTimePicker1.Value.Day < 10)
			{
				ls_day = "0" + dateTimePicker1.Value.Day.ToString();
				ls_yearmonth += ls_day;
			}
			else
			{
				ls_day = dateTimePicker1.Value.Day.ToString();
				ls_yearmonth += ls_day;
			}

			ls_yearmonth2 = dateTimePicker2.Value.Year.ToString() + dateTimePicker2.Value.Month.ToString();
			if (ls_yearmonth2.Length == 5)
			{
				ls_yearmonth2 = dateTimePicker2.Value.Year.ToString() + "0" + dateTimePicker2.Value.Month.ToString();
			}
			if (dateTimePicker2.Value.Day < 10)
			{
				ls_day2 = "0" + dateTimePicker2.Value.Day.ToString();
				ls_yearmonth2 += ls_day2;
			}
			else
			{
				ls_day2 = dateTimePicker2.Value.Day.ToString();
				ls_yearmonth2 += ls_day2;
			}

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
				oleDbConnection1.Open();

			// The card and bank lookups are read before the detail query. Their readers are closed
			// first because the command and the connection are reused.
			String ls_sql  = " select ";
			ls_sql += "		cardID, cardMemo ";
			ls_sql += " from ";
			ls_sql += "		cardTable ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader reader = oleDbCommand1.ExecuteReader();

			while(reader.Read())
			{
				al_cardid.Add(reader.GetInt32(0));
				al_cardname.Add(reader.GetString(1));
			}
			reader.Close();
			oleDbCommand1.Dispose();

			ls_sql  = " select ";
			ls_sql += "		bankID, bankName ";
			ls_sql += " from ";
			ls_sql += "		bankTable ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			reader = oleDbCommand1.ExecuteReader();

			while (reader.Read())
			{
				al_bankid.Add(reader.GetInt32(0));
				al_bankname.Add(reader.GetString(1));
			}
			reader.Close();
			oleDbCommand1.Dispose();

			ls_sql  = " select ";
			ls_sql += "		noteData.noteID, treeData.treeName, noteData.noteMemo, ";
			ls_sql += "		noteData.noteDate, noteData.noteDateDay, noteData.noteValue, ";
			ls_sql += "		noteData.payType, noteData.payID, noteData.noteEval, noteData.payDate, ";
			ls_sql += "		noteData.payDateDay, treeData.treeType, noteData.payMonth, noteData.payposition, ";
			ls_sql += "		noteData.bankID, noteData.cardID, treeData.treeParent, treeData.treePath  ";
			ls_sql += " from ";
			ls_sql += "		noteDetail noteData, treeTable treeData ";
			ls_sql += "	where ";
			ls_sql += "		noteData.nodeID = treeData.treeID";
			if (radioButtonIncome.Checked)
			{
				ls_sql += "		and treeData.treetype = '수입' ";
			}
			else
			{
				ls_sql += "		and treeData.treetype = '지출' ";
			}
			
			// OleDb binds "?" by position, not by name. The only parameter added below fills this
			// placeholder. A null current value is sent as DBNull.
			ls_sql += "		and noteData.acquaintance = ? ";
			ls_sql += "		and noteData.noteDate + noteData.noteDateDay between '" + ls_yearmonth + "' and '" + ls_yearmonth2 + "'";
			ls_sql += " order by ";
			ls_sql += "		noteData.noteDate + noteData.noteDateDay desc ";

			// Redraw stays off during the inserts, and the grid is repainted once at the end.
			dw_detail.SetRedrawOff();
			dw_detail.Reset();

			try
			{
				oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
				oleDbCommand1.Parameters.AddWithValue("acquaintance", (object)dw_list.GetItemString(dw_list.CurrentRow,"acquaintance") ?? DBNull.Value);
				reader = oleDbCommand1.ExecuteReader();

				while(reader.Read())
				{

					int li_newRow = dw_detail.InsertRow(0);
					// noteDate holds yyyyMM and noteDateDay holds the day. Together they form
					// yyyyMMdd, and the short form keeps only MMdd, e.g. "202403" + "07" gives
					// "20240307" and "0307".
					dw_detail.SetItemString(li_newRow,"notedate",			reader.GetString(3) + reader.GetString(4));
					dw_detail.SetItemString(li_newRow,"notedate_short",		reader.GetString(3).Substring(4,2) + reader.GetString(4));
					int year = Convert.ToInt32(reader.GetString(3).Substring(0, 4));
					int month = Convert.ToInt32(reader.GetString(3).Substring(4,2));
					int day = Convert.ToInt32(reader.GetString(4));
					// Builds a real date from the parts only to get the weekday number. A date
					// that is not valid throws, and the catch below reports it.
					DateTime dt = new DateTime(year, month, day);
					dw_detail.SetItemDouble(li_newRow, "noteweek", getWeek(dt.DayOfWeek.ToString()));
					dw_detail.SetItemString(li_newRow,"paydate",			reader.GetString(9) + reader.GetString(10));
					dw_detail.SetItemString(li_newRow,"paydate_short",		reader.GetString(9).Substring(4,2) + reader.GetString(10));
					dw_detail.SetItemString(li_newRow,"notetype",			reader.GetString(11));
					dw_detail.SetItemString(li_newRow,"treefullpath",		reader.GetString(1));
					dw_detail.SetItemString(li_newRow,"notememo",			reader.GetString(2));
					// The value in column 6 (payType) feeds both notepay and o_notepay. Likewise
					// bankid/o_bankid and cardid/o_cardid get the same value twice, keeping a copy
					// of the value as it was loaded.
					dw_detail.SetItemDouble(li_newRow,"notevalue",			reader.GetInt32(5));
					dw_detail.SetItemDouble(li_newRow,"notepay",			reader.GetInt32(6));
					dw_detail.SetItemDouble(li_newRow,"o_notepay",			reader.GetInt32(6));
					dw_detail.SetItemDouble(li_newRow,"noteeval",			reader.GetInt32(8));

					dw_detail.SetItemDouble(li_newRow,"bankid",	            reader.GetInt32(14));
					dw_detail.SetItemDouble(li_newRow,"o_bankid",			reader.GetInt32(14));
					// Ids of zero or below get no name. A positive id that is not in the lookup
					// gives index -1, and the indexer then throws into the catch below.
					if(reader.GetInt32(14)>0)
					{
						li_bankrow = al_bankid.IndexOf(reader.GetInt32(14),0);
						ls_bankname = al_bankname[li_bankrow].ToString();
						dw_detail.SetItemString(li_newRow,"bankname", ls_bankname);
					}

					dw_detail.SetItemDouble(li_newRow,"cardid",	            reader.GetInt32(15));
					dw_detail.SetItemDouble(li_newRow,"o_cardid",			reader.GetInt32(15));

					if(reader.GetInt32(15)>0)
					{
						li_cardrow = al_cardid.IndexOf(reader.GetInt32(15),0);
						ls_cardname = al_cardname[li_cardrow].ToString();
						dw_detail.SetItemString(li_newRow,"cardname", ls_cardname);
					}
						
					dw_detail.SetItemDouble(li_newRow,"treeParent",			reader.GetInt32(16));

					// For payType values other than 1 and 2, any bank name set above is cleared
					// and bankid is set to -1.
					if(reader.GetInt32(6) != 1 && reader.GetInt32(6) != 2 )
					{
						dw_detail.SetItemNull(li_newRow,"bankname");
						dw_detail.SetItemDouble(li_newRow,"bankid",		-1);
					}
					// For payType above 2, paymonthtext comes from payMonth: a few fixed codes map
					// to labels, and other values show as "payposition / payMonth". For lower
					// types the card columns are cleared instead.
					if(reader.GetInt32(6) > 2)
					{
						if(reader.GetInt32(12) == -1)
						{
							dw_detail.SetItemString(li_newRow,"paymonthtext", "직불");
						}
						else if(reader.GetInt32(12) == -2)
						{
							dw_detail.SetItemString(li_newRow,"paymonthtext", "체크");
						}
						else if(reader.GetInt32(12) == 1)
						{
							dw_detail.SetItemString(li_newRow,"paymonthtext", "일시불");
						}
						else if(reader.GetInt32(12) == -3)
						{
							dw_detail.SetItemString(li_newRow,"paymonthtext", "충전");
						}
						else
						{
							dw_detail.SetItemString(li_newRow,"paymonthtext", reader.GetInt32(13).ToString() + " / " + reader.GetInt32(12).ToString());
						}

						dw_detail.SetItemDouble(li_newRow,"payposition",		Convert.ToDouble(reader.GetInt32(13)));
						dw_detail.SetItemDouble(li_newRow,"paytype",			Convert.ToDouble(reader.GetInt32(12)));
																	
					}
					else
					{
						dw_detail.SetItemNull(li_newRow,"cardname");
						dw_detail.SetItemDouble(li_newRow,"cardid",		-1);
					}
					// These two checks run after the block above and overwrite paymonthtext for
					// payType 5 and 6.
					if (reader.GetInt32(6) == 5)
					{
						dw_detail.SetItemString(li_newRow, "paymonthtext", "카드현금");
					}
					if (reader.GetInt32(6) == 6)
					{
						dw_detail.SetItemString(li_newRow, "paymonthtext", "충전");
					}

					dw_detail.SetItemDouble(li_newRow,"noteid",				reader.GetInt32(0));

				}

				reader.Close();
				oleDbCommand1.Dispose();

			}
			catch(Exception e2)
			{
				// On a failure the method shows the message and returns at once, so the close and
				// redraw steps below are skipped.
				MessageBox.Show(e2.Message,"obsatec 가계부 검색 문제 발생 [usMsg:001] - 고객센터에 알려주세요.",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}

			oleDbConnection1.Close();

			dw_detail.SetRedrawOn();
			dw_detail.Refresh();

		}

		/// <summary>
		/// Setting the start date raises dateTimePicker1_ValueChanged whenever the value actually
		/// changes, which runs the first loadList.
		/// </summary>
		private void uc_acquaintanceStatus_Load(object sender, System.EventArgs e)
		{
			// 시작 날짜를 현재 년도 1월1일로 시작.
			dateTimePicker1.Value = new DateTime(DateTime.Now.Year, 1, 1);
		}

		/// <summary>
		/// Moves the highlight from the old row to the new one. The old row is unselected only if
		/// its number lies in 1..RowCount. Nothing happens while loadList is filling the grid.
		/// </summary>
		private void dw_listBank_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if (ib_retrieve)
			{
				return;
			}
			if(dw_list.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_list.RowCount + 1)
				dw_list.SelectRow(e.CurrentRowNumber, false);
			if(e.NewRowNumber > 0 )
				dw_list.SelectRow(e.NewRowNumber, true);
		}

		/// <summary>
		/// Marks an edited row "U" unless it is already "I", so a row that already carries "I"
		/// keeps that mark.
		/// </summary>
		private void dw_listBank_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I")
			{
				return;
			}
			dw_list.SetItemString(dw_list.CurrentRow,"row_status", "U");
		}

		/// <summary>
		/// Copies pending edits into dw_list, shows its rows through dw_print's print layout via
		/// ShareData, then opens the print dialog. Any exception is reported as a printer problem.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			dw_list.AcceptText();
			dw_list.ShareData(dw_print);

			try
			{
				dw_print.PrintDialog();
			}
			catch(Exception)
			{
				MessageBox.Show("프린터 연결에 문제가 있습니다.\r\n\r\n연결 상태 또는 전원을 확인해주십시오.","알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}

		/// <summary>
		/// Reloads the detail for the newly focused acquaintance. It is skipped during loadList,
		/// which calls readDetail itself after the fill.
		/// </summary>
		private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
		{

			if (ib_retrieve)
			{
				return;
			}

			dw_detail.Reset();
			if(dw_list.RowCount > 0)
				readDetail();

		}

		/// <summary>
		/// Same highlight handling as for dw_list, without the ib_retrieve check.
		/// </summary>
		private void dw_detail_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{

			if(dw_detail.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_detail.RowCount + 1 )
				dw_detail.SelectRow(e.CurrentRowNumber, false);
			if(e.NewRowNumber > 0 )
				dw_detail.SelectRow(e.NewRowNumber, true);

		}

		/// <summary>
		/// Saves dw_list as an Excel file with column headings, in UTF8. Canceling the dialog or
		/// leaving a blank file name writes nothing.
		/// </summary>
		private void labelListExcel_Click(object sender, System.EventArgs e)
		{
			dw_list.AcceptText();
			if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			String fileName = saveFileDialog1.FileName;
			if (fileName.Trim() == "")
			{
				return;
			}
			dw_list.SaveAs(fileName,Sybase.DataWindow.FileSaveAsType.Excel9,true, Sybase.DataWindow.FileSaveAsEncoding.UTF8);

			MessageBox.Show("[" + fileName + "] 파일을 생성하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

		}

		/// <summary>
		/// Same as the list export, but for dw_detail and in ANSI. The two exports share
		/// saveFileDialog1, so its last file name carries over.
		/// </summary>
		private void labelDetailExcel_Click(object sender, System.EventArgs e)
		{
			dw_detail.AcceptText();
			if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			String fileName = saveFileDialog1.FileName;
			if (fileName.Trim() == "")
			{
				return;
			}
			dw_detail.SaveAs(fileName, Sybase.DataWindow.FileSaveAsType.Excel9, true, Sybase.DataWindow.FileSaveAsEncoding.ANSI);

			MessageBox.Show("[" + fileName + "] 파일을 생성하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

		}

		private void labelListPrint_Click(object sender, System.EventArgs e)
		{
			dw_list.AcceptText();
			dw_list.ShareData(dw_print);

			try
			{
				dw_print.PrintDialog();
			}
			catch(Exception)
			{
				MessageBox.Show("프린터 연결에 문제가 있습니다.\r\n\r\n연결 상태 또는 전원을 확인해주십시오.","알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}

		/// <summary>
		/// The zoom is set on the hidden print DataWindow before it takes dw_detail's data. The
		/// on-screen grid keeps its own zoom.
		/// </summary>
		private void labelDetailPrint_Click(object sender, System.EventArgs e)
		{
			dw_detail.AcceptText();
			dw_printDetail.Modify("datawindow.zoom = '83'");
			dw_detail.ShareData(dw_printDetail);

			try
			{
				dw_printDetail.PrintDialog();
			}
			catch(Exception)
			{
				MessageBox.Show("프린터 연결에 문제가 있습니다.\r\n\r\n연결 상태 또는 전원을 확인해주십시오.","알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// CheckedChanged fires on both the button being checked and being unchecked. Switching
		/// between the two radio buttons therefore always reloads through this handler, which is
		/// why the other handler can stay empty.
		/// </summary>
		private void radioButtonIncome_CheckedChanged(object sender, EventArgs e)
		{
			dw_detail.Reset();
			loadList();
		}

		private void radioButtonOutput_CheckedChanged(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Any change to either date bound clears the detail and rebuilds the list, which then
		/// loads the detail of its first row.
		/// </summary>
		private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
		{
			dw_detail.Reset();
			loadList();
		}

		private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
		{
			dw_detail.Reset();
			loadList();
		}
	}
}
	

	#endregion
