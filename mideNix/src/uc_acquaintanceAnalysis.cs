/*
 * Shows, for a chosen date range and for either income or expense entries, each acquaintance's
 * entry count, total value and latest entry date from the Access database beside the executable,
 * along with two charts. loadList fills dw_list sorted by total, largest first. readGraph then
 * copies the top five list rows into dw_graph, and readDetailGraph queries per-tree-node totals or
 * counts for the focused acquaintance into dw_detailGraph. The date pickers and the income radio
 * button rebuild everything through loadList, the amount radio button redraws only the detail
 * chart, and moving the list focus reruns readDetailGraph. The ib_retrieve flag keeps the focus
 * handlers out of the way while loadList is filling the list.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;

namespace mideNix
{
    public class uc_acquaintanceAnalysis : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBoxBg;
        /// <summary>
        /// Opened on demand by loadList and readDetailGraph and closed again after each of their
        /// queries.
        /// </summary>
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        /// <summary>
        /// Replaced with a new command for every query, so it only ever holds the most recent one.
        /// </summary>
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
        private bool ib_retrieve;		// 조회중에는 rowfocuschange 에 반응하지 않게하기 위해서 설정	
        private int ii_bankCount;


        /// <summary>
        /// Receives the same connection string as oleDbConnection1 in the constructor.
        /// </summary>
        System.Data.OleDb.OleDbConnection oleDbConnection2;
        System.Data.OleDb.OleDbCommand oleDbCommand2;
        private Sybase.DataWindow.DataWindowControl dw_list;

        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label2;
        private Sybase.DataWindow.DataWindowControl dw_graph;
        private Sybase.DataWindow.DataWindowControl dw_detailGraph;
        private System.Windows.Forms.RadioButton radioButtonAmount;
        private System.Windows.Forms.RadioButton radioButtonCount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton radioButtonIncome;
        private System.Windows.Forms.RadioButton radioButtonOutput;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Builds the designer controls first, then points both connections and all three
        /// DataWindow controls at files in the application's startup folder, replacing the library
        /// path the designer set.
        /// </summary>
        public uc_acquaintanceAnalysis()
        {
            InitializeComponent();

            string ls_appPath = Application.StartupPath;										// 실행화일 패스

            // The database is lanrerelData.mdb in the startup folder, opened through the Jet 4.0
            // provider with Share Deny None, so other connections to the same file are not locked
            // out.
            this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_appPath + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
            this.oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_appPath + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

            // 데이터 윈도우 셋팅
            // 1. 목록
            this.dw_list.LibraryList = ls_appPath + "\\yuritdw.pbl";
            this.dw_list.DataWindowObject = "dw_acquaintance_analysis_list";

            // 2. 검색 리스트 그래프
            this.dw_graph.LibraryList = ls_appPath + "\\yuritdw.pbl";
            this.dw_graph.DataWindowObject = "dw_acquaintance_analysis_list_graph";

            // 3. 검색 상세 그래프
            this.dw_detailGraph.LibraryList = ls_appPath + "\\yuritdw.pbl";
            this.dw_detailGraph.DataWindowObject = "dw_acquaintance_analysis_detail_graph";
            
            // 4. 화면 다시 그리기 설정
            this.dw_list.SetRedrawOn();
            this.dw_graph.SetRedrawOn();
            this.dw_detailGraph.SetRedrawOn();
        }

        /// <summary> 
        /// 사용되고 있는 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_acquaintanceAnalysis));
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxBg = new System.Windows.Forms.PictureBox();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.dw_graph = new Sybase.DataWindow.DataWindowControl();
            this.dw_detailGraph = new Sybase.DataWindow.DataWindowControl();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButtonAmount = new System.Windows.Forms.RadioButton();
            this.radioButtonCount = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.radioButtonIncome = new System.Windows.Forms.RadioButton();
            this.radioButtonOutput = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_acquaintance_analysis_list";
            this.dw_list.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_list.Location = new System.Drawing.Point(23, 78);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_list.Size = new System.Drawing.Size(370, 126);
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
            this.label1.Location = new System.Drawing.Point(25, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 14);
            this.label1.TabIndex = 71;
            this.label1.Text = "▶ 거래처 목록";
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
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xls";
            this.saveFileDialog1.FileName = "obsatec_구입처현황";
            this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
            // 
            // dw_graph
            // 
            this.dw_graph.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_graph.DataWindowObject = "dw_acquaintance_analysis_list_graph";
            this.dw_graph.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_graph.Location = new System.Drawing.Point(394, 9);
            this.dw_graph.Name = "dw_graph";
            this.dw_graph.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_graph.Size = new System.Drawing.Size(416, 226);
            this.dw_graph.TabIndex = 107;
            this.dw_graph.Text = "dataWindowControl1";
            // 
            // dw_detailGraph
            // 
            this.dw_detailGraph.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_detailGraph.DataWindowObject = "dw_acquaintance_analysis_detail_graph";
            this.dw_detailGraph.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_detailGraph.Location = new System.Drawing.Point(11, 210);
            this.dw_detailGraph.Name = "dw_detailGraph";
            this.dw_detailGraph.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_detailGraph.Size = new System.Drawing.Size(799, 330);
            this.dw_detailGraph.TabIndex = 108;
            this.dw_detailGraph.Text = "dataWindowControl1";
            this.dw_detailGraph.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_detail_RowFocusChanging);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label2.Location = new System.Drawing.Point(25, 219);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 14);
            this.label2.TabIndex = 109;
            this.label2.Text = "▶ 분석 그래프";
            // 
            // radioButtonAmount
            // 
            this.radioButtonAmount.BackColor = System.Drawing.Color.White;
            this.radioButtonAmount.Checked = true;
            this.radioButtonAmount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonAmount.Location = new System.Drawing.Point(192, 216);
            this.radioButtonAmount.Name = "radioButtonAmount";
            this.radioButtonAmount.Size = new System.Drawing.Size(126, 20);
            this.radioButtonAmount.TabIndex = 112;
            this.radioButtonAmount.TabStop = true;
            this.radioButtonAmount.Text = "총거래금액별 분석";
            this.radioButtonAmount.CheckedChanged += new System.EventHandler(this.radioButtonAmount_CheckedChanged);
            // 
            // radioButtonCount
            // 
            this.radioButtonCount.BackColor = System.Drawing.Color.White;
            this.radioButtonCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonCount.Location = new System.Drawing.Point(320, 216);
            this.radioButtonCount.Name = "radioButtonCount";
            this.radioButtonCount.Size = new System.Drawing.Size(129, 20);
            this.radioButtonCount.TabIndex = 113;
            this.radioButtonCount.Text = "총거래건수별 분석";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(118, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(165, 17);
            this.label3.TabIndex = 114;
            this.label3.Text = "(그래프는 상위 5 개 출력)";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(116, 219);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 17);
            this.label4.TabIndex = 115;
            this.label4.Text = "(상위 10 개)";
            // 
            // radioButtonIncome
            // 
            this.radioButtonIncome.BackColor = System.Drawing.Color.White;
            this.radioButtonIncome.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonIncome.Location = new System.Drawing.Point(4, 4);
            this.radioButtonIncome.Name = "radioButtonIncome";
            this.radioButtonIncome.Size = new System.Drawing.Size(50, 21);
            this.radioButtonIncome.TabIndex = 116;
            this.radioButtonIncome.Text = "수입";
            this.radioButtonIncome.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButtonOutput
            // 
            this.radioButtonOutput.BackColor = System.Drawing.Color.White;
            this.radioButtonOutput.Checked = true;
            this.radioButtonOutput.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonOutput.Location = new System.Drawing.Point(52, 4);
            this.radioButtonOutput.Name = "radioButtonOutput";
            this.radioButtonOutput.Size = new System.Drawing.Size(54, 21);
            this.radioButtonOutput.TabIndex = 117;
            this.radioButtonOutput.TabStop = true;
            this.radioButtonOutput.Text = "지출";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.radioButtonOutput);
            this.panel1.Controls.Add(this.radioButtonIncome);
            this.panel1.Location = new System.Drawing.Point(264, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(101, 25);
            this.panel1.TabIndex = 118;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(205, 51);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(159, 21);
            this.dateTimePicker2.TabIndex = 120;
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(187, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 13);
            this.label5.TabIndex = 121;
            this.label5.Text = "~";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(25, 51);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(159, 21);
            this.dateTimePicker1.TabIndex = 119;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // uc_acquaintanceAnalysis
            // 
            this.Controls.Add(this.dateTimePicker2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.radioButtonCount);
            this.Controls.Add(this.radioButtonAmount);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dw_graph);
            this.Controls.Add(this.dw_detailGraph);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxBg);
            this.Name = "uc_acquaintanceAnalysis";
            this.Size = new System.Drawing.Size(820, 550);
            this.Load += new System.EventHandler(this.uc_acquaintanceAnalysis_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region 거래처목록 표시
        public void loadList()
        {
            string ls_sql;
            int ll_row;

            // 상단 목록 표시
            string ls_from = dateTimePicker1.Value.Year.ToString() + dateTimePicker1.Value.Month.ToString();
            // Builds ls_from as yyyyMMdd text. A four-digit year plus month 3 gives the
            // five-character 'yyyy3', so it is rebuilt as 'yyyy03'. Day 7 is then appended as
            // '07', while day 15 is appended as is. The fixed width keeps the text comparison in
            // the SQL in date order.
            if (ls_from.Length == 5)
            {
                ls_from = dateTimePicker1.Value.Year.ToString() + "0" + dateTimePicker1.Value.Month.ToString();
            }
            if (dateTimePicker1.Value.Day < 10)
            {
                ls_from = ls_from + "0" + dateTimePicker1.Value.Day.ToString();
            }
            else
            {
                ls_from = ls_from + dateTimePicker1.Value.Day.ToString();
            }
            string ls_to = dateTimePicker2.Value.Year.ToString() + dateTimePicker2.Value.Month.ToString();
            if (ls_to.Length == 5)
            {
                ls_to = dateTimePicker2.Value.Year.ToString() + "0" + dateTimePicker2.Value.Month.ToString();
            }
            if (dateTimePicker2.Value.Day < 10)
            {
                ls_to = ls_to + "0" + dateTimePicker2.Value.Day.ToString();
            }
            else
            {
                ls_to = ls_to + dateTimePicker2.Value.Day.ToString();
            }
            if (oleDbConnection1.State == System.Data.ConnectionState.Closed) { oleDbConnection1.Open(); }
            // Raised before Reset so the focus events fired while rows are cleared and inserted do
            // not redraw the charts halfway through.
            ib_retrieve = true;
            dw_list.Reset();

            try
            {
                // sql 문 작성
                ls_sql = " select ";
                // Per acquaintance it selects the name, memo, row count, sum of notevalue and the
                // largest noteDate + noteDateDay string. The same concatenation is compared with
                // the yyyyMMdd bounds further down.
                ls_sql += "\t\tact.acquaintance, act.a_memo, count(*), sum(nd.notevalue), max(nd.noteDate + nd.noteDateDay)  ";
                ls_sql += "\tfrom ";
                ls_sql += "\t\tacquaintanceTable act, noteDetail nd, treeTable tt";
                ls_sql += "\twhere ";
                ls_sql += "\t\tnd.acquaintance = act.acquaintance ";
                ls_sql += "\t\tand act.acquaintance <> ' ' ";
                ls_sql += "\t\tand nd.nodeid = tt.treeid ";

                // Only entries whose tree node has the treetype of the selected income or expense
                // radio button are counted.
                if (radioButtonIncome.Checked)
                {
                    ls_sql += "\t\tand tt.treetype = '수입' ";
                }
                else
                {
                    ls_sql += "\t\tand tt.treetype = '지출' ";
                }

                ls_sql += "\t\tand nd.noteDate + nd.noteDateDay between '" + ls_from + "' and '" + ls_to + "'";
                ls_sql += " group by ";
                ls_sql += "\t\tact.acquaintance, act.a_memo ";
                ls_sql += " order by ";
                // readGraph relies on this descending total order when it treats the first five
                // list rows as the top five.
                ls_sql += "\t\tsum(nd.notevalue) desc";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();

                while (oleDbDataReader1.Read())
                {
                    // InsertRow(0) appends after the last row, so the list keeps the order
                    // returned by the query.
                    ll_row = dw_list.InsertRow(0);

                    // An acquaintance whose name is only blanks is shown as '[없음]' instead of
                    // empty text.
                    if (oleDbDataReader1.GetString(0).Trim() == "")
                    {
                        dw_list.SetItemString(ll_row, "acquaintance", "[없음]");
                    }
                    else
                    {
                        dw_list.SetItemString(ll_row, "acquaintance", oleDbDataReader1.GetString(0));
                    }

                    // Reader columns map by position: 2 is the count, 3 the sum and 4 the latest
                    // date string. Column 1, the memo, is not copied into the list.
                    dw_list.SetItemDouble(ll_row, "a_count", oleDbDataReader1.GetInt32(2));
                    dw_list.SetItemDouble(ll_row, "a_amount", oleDbDataReader1.GetDouble(3));
                    dw_list.SetItemString(ll_row, "a_last", oleDbDataReader1.GetString(4));
                }
                oleDbDataReader1.Close();
                oleDbCommand1.Dispose();
                
            }
            catch (Exception err)
            {
                // A query failure is reported but does not end the method, so the connection is
                // still closed and any rows already inserted are still charted.
                MessageBox.Show(err.Message, "[거래처별 현황 MSG_01]");
            }

            oleDbConnection1.Close();

            // When rows are present, the first row is focused and highlighted. Both charts are
            // built here directly because ib_retrieve still keeps the focus handlers from doing
            // it.
            if (dw_list.RowCount > 0)
            {
                dw_list.SetRow(1);
                dw_list.SelectRow(1, true);
                readGraph();
                readDetailGraph();
            }

            ib_retrieve = false;			// 조회 완료
        }
        #endregion


        /// <summary>
        /// 요일별로 숫자 부여
        /// </summary>
        private  int getWeek(string as_str)
        {

            // Maps English day names, as DayOfWeek.ToString() gives them, to 0 for Sunday through
            // 6 for Saturday. Any other text returns -1.
            switch (as_str)
            {
                case "Sunday": return 0;
                case "Monday": return 1;
                case "Tuesday": return 2;
                case "Wednesday": return 3;
                case "Thursday": return 4;
                case "Friday": return 5;
                case "Saturday": return 6;
                default: return -1;
            }
        }



        /// <summary>
        /// Copies the first five dw_list rows, which hold the five largest totals, into dw_graph
        /// with names cut to four characters. It sums a_amount of all later rows into a sixth
        /// '[그외]' row. With eight list rows, rows 1-5 are copied and rows 6-8 are summed into row
        /// 6; with five or fewer rows, no extra row is added.
        /// </summary>
        private void readGraph()
        {
            string ls_from = dateTimePicker1.Value.Year.ToString() + dateTimePicker1.Value.Month.ToString();
            if (ls_from.Length == 5)
            {
                ls_from = dateTimePicker1.Value.Year.ToString() + "0" + dateTimePicker1.Value.Month.ToString();
            }
            if (dateTimePicker1.Value.Day < 10)
            {
                ls_from = ls_from + "0" + dateTimePicker1.Value.Day.ToString();
            }
            else
            {
                ls_from = ls_from + dateTimePicker1.Value.Day.ToString();
            }
            string ls_to = dateTimePicker2.Value.Year.ToString() + dateTimePicker2.Value.Month.ToString();
            if (ls_to.Length == 5)
            {
                ls_to = dateTimePicker2.Value.Year.ToString() + "0" + dateTimePicker2.Value.Month.ToString();
            }
            if (dateTimePicker2.Value.Day < 10)
            {
                ls_to = ls_to + "0" + dateTimePicker2.Value.Day.ToString();
            }
            else
            {
                ls_to = ls_to + dateTimePicker2.Value.Day.ToString();
            }
            dw_graph.Reset();

            double ld_other = 0;
            int li_row = 0;
            // DataWindow rows are numbered from 1, so index runs from 1 to RowCount inclusive.
            for (int index = 1; index < dw_list.RowCount + 1; index++)
            {
                li_row++;
                if (li_row > 5)
                {
                    ld_other += dw_list.GetItemDouble(index, "a_amount");
                }
                else
                {
                    dw_graph.InsertRow(index);
                    if (dw_list.GetItemString(index, "acquaintance").Length > 4)
                    {
                        dw_graph.SetItemString(index, "a_name", dw_list.GetItemString(index, "acquaintance").Substring(0,4));
                    }
                    else
                    {
                        dw_graph.SetItemString(index, "a_name", dw_list.GetItemString(index, "acquaintance"));
                    }
                    dw_graph.SetItemDouble(index, "a_amount", dw_list.GetItemDouble(index, "a_amount"));
                }


            }

            if (li_row > 5)
            {
                dw_graph.InsertRow(6);
                dw_graph.SetItemString(6, "a_name", "[그외]");
                dw_graph.SetItemDouble(6, "a_amount",ld_other);
            }
        }



        /// <summary>
        /// For the acquaintance on the current dw_list row, the selected date range and the
        /// selected treetype, it queries a total of noteValue or a row count per tree node name,
        /// depending on radioButtonAmount, and charts the ten largest. Later groups are summed into
        /// one '[그외]' row placed after them. For example, 13 groups give ten named rows plus one
        /// row holding groups 11-13.
        /// </summary>
        private void readDetailGraph()
        {
            // Returns at once on an empty list, since there is then no current row to read the
            // acquaintance from.
            if (dw_list.RowCount == 0) { return; }
            string ls_sql;
            int li_row=0;
            int li_count = 0;
            double ld_other = 0;

            string ls_from = dateTimePicker1.Value.Year.ToString() + dateTimePicker1.Value.Month.ToString();
            if (ls_from.Length == 5)
            {
                ls_from = dateTimePicker1.Value.Year.ToString() + "0" + dateTimePicker1.Value.Month.ToString();
            }
            if (dateTimePicker1.Value.Day < 10)
            {
                ls_from = ls_from + "0" + dateTimePicker1.Value.Day.ToString();
            }
            else
            {
                ls_from = ls_from + dateTimePicker1.Value.Day.ToString();
            }
            string ls_to = dateTimePicker2.Value.Year.ToString() + dateTimePicker2.Value.Month.ToString();
            if (ls_to.Length == 5)
            {
                ls_to = dateTimePicker2.Value.Year.ToString() + "0" + dateTimePicker2.Value.Month.ToString();
            }
            if (dateTimePicker2.Value.Day < 10)
            {
                ls_to = ls_to + "0" + dateTimePicker2.Value.Day.ToString();
            }
            else
            {
                ls_to = ls_to + dateTimePicker2.Value.Day.ToString();
            }


            if (oleDbConnection1.State == System.Data.ConnectionState.Closed) { oleDbConnection1.Open(); }

            
            ls_sql = " select ";
            // The select column and the order by follow the same radio button, so the ranking
            // matches the values that are charted.
            if (radioButtonAmount.Checked)
            {
                ls_sql += "\t\ttreeData.treeName, sum(noteData.noteValue) ";
            }
            else
            {
                ls_sql += "\t\ttreeData.treeName, count(*) ";
            }
          
            ls_sql += " from ";
            ls_sql += "\t\tnoteDetail noteData, treeTable treeData ";
            ls_sql += "\twhere ";
            ls_sql += "\t\tnoteData.nodeID = treeData.treeID";

            if (radioButtonIncome.Checked)
            {
                ls_sql += "\t\tand treeData.treetype = '수입' ";
            }
            else 
            {
                ls_sql += "\t\tand treeData.treetype = '지출' ";
            }

            // Jet's OLE DB provider binds ? placeholders by position, so the parameter name given
            // further down does not have to match anything in this text.
            ls_sql += "\t\tand noteData.acquaintance = ? ";
            ls_sql += "\t\tand noteData.noteDate + noteData.noteDateDay between '" + ls_from + "' and '" + ls_to + "'";
            ls_sql += "\tgroup by ";
            ls_sql += "\t\ttreeData.treeName ";
            ls_sql += "\torder by ";

            if (radioButtonAmount.Checked)
            {
                ls_sql += "\t\tsum(noteData.noteValue) desc ";
            }
            else
            {
                ls_sql += "\t\tcount(*) desc ";
            }


            dw_detailGraph.Reset();
            try
            {
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                // The acquaintance comes from the focused list row, and a null item is sent as an
                // empty string.
                oleDbCommand1.Parameters.AddWithValue("@acquaintance", dw_list.GetItemString(dw_list.CurrentRow, "acquaintance") ?? "");
                OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();
                while (oleDbDataReader1.Read())
                {
                    li_count++;
                    // The reader is sorted largest first, so the first ten rows get their own
                    // chart rows and each later row only adds to ld_other.
                    if (li_count > 10)
                    {
                        if (radioButtonAmount.Checked)
                        {
                            ld_other += oleDbDataReader1.GetDouble(1);
                        }
                        else
                        {
                            // In count mode column 1 is count(*), which is read as Int32 and
                            // widened to double for the chart.
                            ld_other += oleDbDataReader1.GetInt32(1);
                        }
                    }
                    else
                    {
                        li_row = dw_detailGraph.InsertRow(0);

                        // Node names longer than five characters are cut to their first five
                        // characters for the chart label.
                        if (oleDbDataReader1.GetString(0).Length > 5)
                        {
                            dw_detailGraph.SetItemString(li_row, "treeName", oleDbDataReader1.GetString(0).Substring(0, 5));
                        }
                        else
                        {
                            dw_detailGraph.SetItemString(li_row, "treeName", oleDbDataReader1.GetString(0));
                        }

                        if (radioButtonAmount.Checked)
                        {
                            dw_detailGraph.SetItemDouble(li_row, "treeAmount", oleDbDataReader1.GetDouble(1));
                        }
                        else
                        {
                            dw_detailGraph.SetItemDouble(li_row, "treeAmount", oleDbDataReader1.GetInt32(1));
                        }
                    }




                }
                oleDbDataReader1.Close();
                oleDbCommand1.Dispose();
            }
            catch (Exception err)
            {
                // On failure the method returns here, so the connection close and the '[그외]' row
                // below are skipped.
                MessageBox.Show(err.Message, "obsatec 가계부 검색 문제 발생 [usMsg:001] - 고객센터에 알려주세요.",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            oleDbConnection1.Close();

            // li_count counts every group read, so it exceeds 10 only when some groups were folded
            // into ld_other.
            if (li_count > 10)
            {
                li_row = dw_detailGraph.InsertRow(0);
                dw_detailGraph.SetItemString(li_row, "treeName", "[그외]");
                dw_detailGraph.SetItemDouble(li_row, "treeAmount", ld_other);
            }
        }




        #region 이벤트 함수
        //-------------------------------------------
        //  이벤트 함수
        //-------------------------------------------
        private void uc_acquaintanceAnalysis_Load(object sender, System.EventArgs e)
        {
            // Sets the start of the range to January 1 of the current year. When this changes the
            // value, ValueChanged runs loadList and the list and charts are built.
            dateTimePicker1.Value = new DateTime(DateTime.Now.Year, 1, 1);
        }

        /// <summary>
        /// Moves the selection highlight: the old row is deselected when it lies within
        /// 1..RowCount, and the new row is selected. It does nothing while loadList runs, because
        /// loadList makes its own selection.
        /// </summary>
        private void dw_listBank_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
            if (ib_retrieve) { return; }
            if (dw_list.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_list.RowCount + 1)
            {
                dw_list.SelectRow(e.CurrentRowNumber, false);
            }

            if (e.NewRowNumber > 0)
            {
                dw_list.SelectRow(e.NewRowNumber, true);
            }
        }

        private void dw_listBank_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            // Tracks edits in the row_status column. A row marked 'I' keeps that mark, and any
            // other edited row becomes 'U'.
            if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I") { return; }
            else dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
        }

        private void labelPrint_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// When focus moves to another acquaintance, only the detail chart is rebuilt. The top-five
        /// chart stays as it is because the list itself has not changed.
        /// </summary>
        private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
        {
            if (ib_retrieve) { return; }
            dw_detailGraph.Reset();

            if (dw_list.RowCount > 0) {readDetailGraph(); }
        }

        private void dw_detail_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
        }



        // 엑셀파일로 저장
        private void labelListExcel_Click(object sender, System.EventArgs e)
        {
            // AcceptText pushes any pending edit into the list before the list is written out.
            dw_list.AcceptText();
            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel) { return; }

            string fileName = saveFileDialog1.FileName;
            if (fileName.Trim() == "") { return; } // 파일명이 공백이면 종료	
            // Writes the list as an Excel 5 file with column headings, in UTF-16 little-endian.
            dw_list.SaveAs(fileName, Sybase.DataWindow.FileSaveAsType.Excel5, true, Sybase.DataWindow.FileSaveAsEncoding.Utf16LittleEndian);
            MessageBox.Show("[" + fileName + "] 파일을 생성하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void labelListPrint_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// This handler is wired only to radioButtonAmount, but CheckedChanged also fires when
        /// checking radioButtonCount unchecks it, so either choice redraws the detail chart. The
        /// list and the top-five chart do not depend on this choice.
        /// </summary>
        private void radioButtonAmount_CheckedChanged(object sender, System.EventArgs e)
        {
            dw_detailGraph.Reset();
            readDetailGraph();
        }

        /// <summary>
        /// This also fires on both the income and the expense switch. The treetype filter affects
        /// every query, so both charts are cleared and the list is reloaded.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
        {
            dw_graph.Reset();
            dw_detailGraph.Reset();
            loadList();
        }

        /// <summary>
        /// A change to either end of the date range reloads the list and both charts the same way.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, System.EventArgs e)
        {
            dw_graph.Reset();
            dw_detailGraph.Reset();
            loadList();
        }

        private void dateTimePicker2_ValueChanged(object sender, System.EventArgs e)
        {
            dw_graph.Reset();
            dw_detailGraph.Reset();
            loadList();
        }
        #endregion










    }
}
