/*
 * Builds the calendar form and fills its month grid. The constructors create the controls, point
 * the four OleDb connections at the database file beside the executable, and set up the graph
 * control. InitializeComponent makes the 37 day cells in code, storing each part in its numbered
 * field by reflection and wiring handlers by name through wire. makeCalendar reads daily sums for
 * the two data types checked in checkedListBox1, using the query pieces in is_dataSql, plus the
 * memo dates, and writes them into the cells.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace mideNix
{
	// What neither half of FormNoteCalendar had: the constructors, InitializeComponent, Dispose, the few state
	// fields, the lunar tables (LunarTables.cs) and makeCalendar, which fills the 37 day cells of a month.
	public partial class FormNoteCalendar : System.Windows.Forms.Form
	{
		private int ii_year = 1;				// 1 = 연월을 받지 않음 (오늘의 달을 연다)
		private int ii_month = 1;
		private int ii_oldPoint = -1;			// 선택 표시된 칸 (-1 = 없음)
		private bool ib_comboBoxChk = true;		// 참이면 연/월 콤보를 바꿔도 달력을 다시 그리지 않는다 (Load 가 끝날 때까지)
		private string is_noteName = "";
		/// <summary>
		/// Stays empty unless the string constructor sets it, so the entry button treats the user
		/// as not "P".
		/// </summary>
		private string is_userClass = "";

		// 음력 변환표 (LunarTables.cs)
		static int[,] _info_array = LunarTables._info_array;
		static string[] _info_gan = LunarTables._info_gan, _info_gan2 = LunarTables._info_gan2, _info_gee = LunarTables._info_gee, _info_gee2 = LunarTables._info_gee2;
		static string[] _info_ddi = LunarTables._info_ddi, _info_week = LunarTables._info_week, _info_week2 = LunarTables._info_week2;

		// 칸에 보여줄 자료 8 가지 (checkedListBox1 의 순서): 칸 제목, 테이블, 조건, 날짜(yyyyMMdd), 금액
		static readonly string[] is_dataTitle = { "수입", "지출", "통입", "통출", "카출", "카결", "자산", "고정" };
		/// <summary>
		/// Row index matches is_dataTitle and the checkedListBox1 items. The columns are the from
		/// clause, the where condition, the yyyyMMdd date expression and the amount expression.
		/// Rows 4 and 5 select the same card spending but date it by use and by payment. "1 = 1"
		/// lets the fixed-output row take the appended "and ... between" like the other rows.
		/// </summary>
		static readonly string[,] is_dataSql = {
			{ "noteDetail noteData, treeTable treeData", "noteData.nodeID = treeData.treeID and treeData.treeType = '수입'", "noteData.noteDate + noteData.noteDateDay", "noteData.noteValue" },
			{ "noteDetail noteData, treeTable treeData", "noteData.nodeID = treeData.treeID and treeData.treeType = '지출'", "noteData.noteDate + noteData.noteDateDay", "noteData.noteValue" },
			{ "bankDetail", "bankType = 1", "bankDate + bankDateDay", "bankMoney" },
			{ "bankDetail", "bankType = 2", "bankDate + bankDateDay", "bankMoney" },
			{ "noteDetail noteData, treeTable treeData", "noteData.nodeID = treeData.treeID and treeData.treeType = '지출' and noteData.cardid > 0", "noteData.noteDate + noteData.noteDateDay", "noteData.noteValue" },
			{ "noteDetail noteData, treeTable treeData", "noteData.nodeID = treeData.treeID and treeData.treeType = '지출' and noteData.cardid > 0", "noteData.payDate + noteData.payDateDay", "noteData.noteValue" },
			{ "noteDetail noteData, treeTable treeData", "noteData.nodeID = treeData.treeID and treeData.treeType = '자산'", "noteData.noteDate + noteData.noteDateDay", "noteData.noteValue" },
			{ "fixedOutput", "1 = 1", "nextRegister", "noteValue" } };

		public FormNoteCalendar()
		{
			InitializeComponent();
			string ls_connection = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + Application.StartupPath + "\\lanrerelData.mdb\";User ID=Admin";
			oleDbConnection1.ConnectionString = oleDbConnection2.ConnectionString = oleDbConnection3.ConnectionString = oleDbConnection4.ConnectionString = ls_connection;
			dw_graph.LibraryList = Application.StartupPath + "\\yuritdw.pbl";
			dw_graph.DataWindowObject = "dw_month_stastics";
		}

		/// <summary>
		/// ai_year 년 ai_month 월의 1 일을 연다.
		/// </summary>
		public FormNoteCalendar(int ai_year, int ai_month) : this()
		{
			ii_year = ai_year;
			ii_month = ai_month;
		}

		/// <summary>
		/// 로그인한 사용자의 등급(is_userClass, "P" = 프리미엄)으로 오늘의 달을 연다.
		/// </summary>
		public FormNoteCalendar(string as_userClass) : this()
		{
			is_userClass = as_userClass;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// 달력을 그린다: ai_year 년 ai_month 월, 1 일의 요일 as_week (DayOfWeek 이름).
		/// 칸마다 날짜, 음력, 고른 두 자료(checkedListBox1)의 그날 합계, 메모 표시를 채우고 달의 합계를 아래에 둔다.
		/// </summary>
		private void makeCalendar(int ai_year, int ai_month, string as_week)
		{
			int li_first = getWeek(as_week);
			int li_days = DateTime.DaysInMonth(ai_year, ai_month);
			string ls_month = ai_year.ToString() + ai_month.ToString("00");
			int[] li_type = { 0, 1 };
			// Takes the first two checked items in list order, and unfilled slots keep their
			// defaults: checking only item 1 gives {1, 1}, so both rows show 지출, and checking none
			// gives {0, 1}.
			for (int i = 0, j = 0; i < 8 && j < 2; i++)
				if (checkedListBox1.GetItemChecked(i)) li_type[j++] = i;

			// Sums and memo flags are indexed by day number 1 to 31; index 0 is never filled.
			long[,] ll_sum = new long[2, 32];
			bool[] lb_memo = new bool[32];
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();
			for (int k = 0; k < 2; k++)
			{
				int t = li_type[k];
				// The query is pieced from one is_dataSql row, and only the date bounds are
				// parameters; a 30-day month gives yyyyMM01 to yyyyMM30, with both ends included.
				OleDbCommand lo_command = new OleDbCommand("select " + is_dataSql[t, 2] + ", " + is_dataSql[t, 3] + " from " + is_dataSql[t, 0]
					+ " where " + is_dataSql[t, 1] + " and " + is_dataSql[t, 2] + " between ? and ?", oleDbConnection1);
				lo_command.Parameters.AddWithValue("@dateFrom", ls_month + "01");
				lo_command.Parameters.AddWithValue("@dateTo", ls_month + li_days.ToString());
				OleDbDataReader lo_reader = lo_command.ExecuteReader();
				while (lo_reader.Read())
				{
					string ls_date = lo_reader.GetValue(0).ToString();
					// Rows whose date text is shorter than eight characters, or whose amount is
					// null, are skipped; characters 6-7 give the day.
					if (ls_date.Length >= 8 && !lo_reader.IsDBNull(1)) ll_sum[k, Convert.ToInt32(ls_date.Substring(6, 2))] += Convert.ToInt64(lo_reader.GetValue(1));
				}
				lo_reader.Close();
				lo_command.Dispose();
			}
			OleDbCommand lo_memo = new OleDbCommand("select memoDate from calendarNoteMemoTable where memoDate between ? and ?", oleDbConnection1);
			lo_memo.Parameters.AddWithValue("@dateFrom", ls_month + "01");
			lo_memo.Parameters.AddWithValue("@dateTo", ls_month + li_days.ToString());
			OleDbDataReader lo_memoReader = lo_memo.ExecuteReader();
			while (lo_memoReader.Read())
				lb_memo[Convert.ToInt32(lo_memoReader.GetString(0).Substring(6, 2))] = true;
			lo_memoReader.Close();
			oleDbConnection1.Close();

			long[] ll_total = new long[2];
			for (int i = 0; i < 37; i++)
			{
				// Cell i shows day i - li_first + 1: with li_first 3 in a 31-day month, cells 3 to
				// 33 are shown, while cells 0-2 and 34-36 are hidden.
				int li_day = i - li_first + 1;
				Label lo_bg = (Label)ial_dayBg[i];
				// Every cell goes back to image 0, the white one, and ii_oldPoint becomes -1 after
				// the loop, so no cell counts as selected after a redraw.
				lo_bg.ImageIndex = 0;
				lo_bg.Visible = li_day >= 1 && li_day <= li_days;
				if (!lo_bg.Visible) continue;

				lunar_t lo_lunar = new lunar_t();
				// A failed conversion leaves the lunar text empty; a leap month gets the 윤 prefix,
				// so month 4, day 12 of a leap month gives 윤4.12.
				string ls_lunar = SolarToLunar(ai_year, ai_month, li_day, ref lo_lunar) ? (lo_lunar.isyoondal ? "윤" : "") + lo_lunar.month.ToString() + "." + lo_lunar.day.ToString() : "";
				is_lunarDay[li_day - 1] = ls_lunar;
				((Label)ial_dayDate[i]).Text = li_day.ToString();
				((Label)ial_dayDate[i]).ForeColor = i % 7 == 0 ? Color.Red : (i % 7 == 6 ? Color.Blue : Color.Black);
				((Label)ial_dayLunar[i]).Text = ls_lunar;
				((Label)ial_dayLunar[i]).Visible = checkBoxShowLunar.Checked;
				((PictureBox)ial_dayIcon[i]).Visible = lb_memo[li_day];
				((Label)ial_dayTitleA[i]).Text = is_dataTitle[li_type[0]];
				((Label)ial_dayTitleB[i]).Text = is_dataTitle[li_type[1]];
				((Label)ial_dayDataA[i]).Text = ll_sum[0, li_day].ToString("#,##0");
				((Label)ial_dayDataB[i]).Text = ll_sum[1, li_day].ToString("#,##0");
				ll_total[0] += ll_sum[0, li_day];
				ll_total[1] += ll_sum[1, li_day];
			}
			ii_oldPoint = -1;
			labelTitleATotal.Text = is_dataTitle[li_type[0]];
			labelTitleBTotal.Text = is_dataTitle[li_type[1]];
			labelDataATotal.Text = ll_total[0].ToString("#,##0");
			labelDataBTotal.Text = ll_total[1].ToString("#,##0");
		}

		private Label newLabel(string as_text, int x, int y, int width, int height)
		{
			Label lo_label = new Label();
			lo_label.Text = as_text;
			lo_label.SetBounds(x, y, width, height);
			lo_label.BackColor = Color.Transparent;
			return lo_label;
		}

		// Wires <name>_<event> to the control when this form has such a handler, as the designer did.
		private void wire(Control ao_control, string as_name, params string[] as_events)
		{
			// A found method must have the event's handler signature, or CreateDelegate throws;
			// the event is looked up on Control, so only Control events can be wired.
			foreach (string ls_event in as_events)
			{
				MethodInfo lo_method = GetType().GetMethod(as_name + "_" + ls_event, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (lo_method != null)
				{
					EventInfo lo_event = typeof(Control).GetEvent(ls_event);
					lo_event.AddEventHandler(ao_control, Delegate.CreateDelegate(lo_event.EventHandlerType, this, lo_method));
				}
			}
		}

		/// <summary>
		/// Each day cell is a white background label with seven children at fixed offsets. Each
		/// part is assigned to the field named family plus index, such as dayTitleA5, so those
		/// fields must exist. The month combo is preset before its handler is attached, so that
		/// first selection redraws nothing.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			imageList1 = new ImageList(components);
			imageList1.ImageSize = new Size(84, 62);
			foreach (Color lo_color in new Color[] { Color.White, Color.LightSteelBlue })
			{
				Bitmap lo_image = new Bitmap(84, 62);
				using (Graphics g = Graphics.FromImage(lo_image)) g.Clear(lo_color);
				imageList1.Images.Add(lo_image);
			}

			this.SuspendLayout();
			string[] las_week = { "일", "월", "화", "수", "목", "금", "토" };
			for (int i = 0; i < 7; i++)
				this.Controls.Add(newLabel(las_week[i], 10 + i * 86, 44, 84, 16));

			// The 37 day cells, 7 to a row; the cell's labels sit on its background label dayBg<i>.
			string[] las_family = { "dayDate", "dayLunar", "dayIcon", "dayTitleA", "dayDataA", "dayTitleB", "dayDataB" };
			Rectangle[] lr_bounds = { new Rectangle(2, 2, 22, 16), new Rectangle(24, 2, 44, 16), new Rectangle(70, 4, 12, 12),
				new Rectangle(2, 22, 30, 16), new Rectangle(30, 22, 52, 16), new Rectangle(2, 41, 30, 16), new Rectangle(30, 41, 52, 16) };
			for (int i = 0; i < 37; i++)
			{
				Label lo_bg = newLabel("", 10 + (i % 7) * 86, 62 + (i / 7) * 64, 84, 62);
				lo_bg.BackColor = Color.White;
				lo_bg.ImageList = imageList1;
				lo_bg.ImageIndex = 0;
				GetType().GetField("dayBg" + i, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, lo_bg);
				wire(lo_bg, "dayBg" + i, "Click", "DoubleClick");
				for (int j = 0; j < las_family.Length; j++)
				{
					Control lo_cell = j == 2 ? (Control)new PictureBox() : newLabel("", 0, 0, 0, 0);
					lo_cell.Bounds = lr_bounds[j];
					if (j == 2) lo_cell.BackColor = Color.Orange;
					if (j == 4 || j == 6) ((Label)lo_cell).TextAlign = ContentAlignment.MiddleRight;
					if (j == 1) lo_cell.ForeColor = Color.Gray;
					GetType().GetField(las_family[j] + i, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, lo_cell);
					wire(lo_cell, las_family[j] + i, "Click");
					lo_bg.Controls.Add(lo_cell);
				}
				this.Controls.Add(lo_bg);
			}
			// handlers the designer had given other names
			dayTitleA0.Click += new EventHandler(label1_Click);
			dayTitleB0.Click += new EventHandler(label2_Click);
			dayDate0.Click += new EventHandler(label5_Click);
			dayLunar3.Click += new EventHandler(label5_Click_1);
			dayTitleA21.Click += new EventHandler(label71_Click);
			dayTitleB22.Click += new EventHandler(label63_Click);
			dayTitleB25.Click += new EventHandler(label227_Click);
			dayTitleA27.Click += new EventHandler(label213_Click);
			dayDataA33.Click += new EventHandler(label199_Click);
			dayTitleA34.Click += new EventHandler(label191_Click);
			dayDataB16.Click += new EventHandler(label88_Click);

			comboBoxYear = new ComboBox();
			comboBoxYear.SetBounds(10, 12, 70, 21);
			comboBoxYear.SelectedIndexChanged += new EventHandler(comboBoxYear_SelectedIndexChanged_1);
			comboBoxMonth = new ComboBox();
			comboBoxMonth.SetBounds(86, 12, 50, 21);
			for (int i = 1; i < 13; i++) comboBoxMonth.Items.Add(i);
			comboBoxMonth.SelectedIndex = DateTime.Now.Month - 1;	// the graph (comboBox1) reads it before Load picks the month
			comboBoxMonth.SelectedIndexChanged += new EventHandler(comboBoxMonth_SelectedIndexChanged);
			comboBoxYear.DropDownStyle = comboBoxMonth.DropDownStyle = ComboBoxStyle.DropDownList;
			checkBoxShowLunar = new CheckBox();
			checkBoxShowLunar.Text = "음력";
			checkBoxShowLunar.Checked = true;
			checkBoxShowLunar.SetBounds(146, 12, 60, 21);
			checkBoxShowLunar.CheckedChanged += new EventHandler(checkBoxShowLunar_CheckedChanged);
			buttonNoteInput = newLabel("가계부 입력", 210, 12, 130, 21);
			buttonNoteInput.Click += new EventHandler(buttonNoteInput_Click);
			labelSetDataType = newLabel("표현 자료", 344, 12, 70, 21);
			labelSetDataType.Click += new EventHandler(buttonSetDataType_Click);
			labelShowGraph = newLabel("그래프", 418, 12, 60, 21);
			labelShowGraph.Click += new EventHandler(buttonShowGraph_Click);
			labelShowHelp = newLabel("도움말", 482, 12, 56, 21);
			labelShowHelp.Click += new EventHandler(labelShowHelp_Click);
			labelPrint = newLabel("인쇄", 542, 12, 50, 21);
			labelPrint.Click += new EventHandler(labelPrint_Click);
			labelClose = newLabel("닫기", 760, 12, 50, 21);
			labelClose.Click += new EventHandler(labelClose_Click);
			label5 = newLabel("", 0, 0, 0, 0);
			foreach (Label lo_button in new Label[] { buttonNoteInput, labelSetDataType, labelShowGraph, labelShowHelp, labelPrint, labelClose })
			{
				lo_button.BorderStyle = BorderStyle.FixedSingle;
				lo_button.TextAlign = ContentAlignment.MiddleCenter;
				lo_button.Cursor = Cursors.Hand;
			}

			checkedListBox1 = new CheckedListBox();
			checkedListBox1.Items.AddRange(new object[] { "수입", "지출", "통장 입금", "통장 출금", "카드 사용", "카드 결제", "자산", "고정 지출" });
			checkedListBox1.SetItemChecked(0, true);
			checkedListBox1.SetItemChecked(1, true);
			checkedListBox1.CheckOnClick = true;
			checkedListBox1.SetBounds(344, 36, 120, 130);
			checkedListBox1.Visible = false;
			buttonSetOK = new Button();
			buttonSetOK.Text = "확인";
			buttonSetOK.SetBounds(344, 168, 120, 24);
			buttonSetOK.Visible = false;
			buttonSetOK.Click += new EventHandler(buttonSetOK_Click);

			// 오른쪽: 고른 날의 메모와 잔액
			labelMemoTitle = newLabel("1 일", 618, 44, 120, 18);
			textBoxMemo = new TextBox();
			textBoxMemo.Multiline = true;
			textBoxMemo.SetBounds(618, 64, 198, 200);
			labelSaveMemo = newLabel("메모 저장", 618, 268, 80, 21);
			labelSaveMemo.BorderStyle = BorderStyle.FixedSingle;
			labelSaveMemo.Click += new EventHandler(labelSaveMemo_Click);
			labelNowBank = newLabel("통장 잔액", 618, 300, 80, 18);
			labelNowBankData = newLabel("", 698, 300, 118, 18);
			labelNowCash = newLabel("현금 잔액", 618, 320, 80, 18);
			labelNowCashData = newLabel("", 698, 320, 118, 18);
			labelTitleATotal = newLabel("", 10, 450, 50, 18);
			labelTitleATotal.Click += new EventHandler(labelTitleATotal_Click);
			labelDataATotal = newLabel("", 60, 450, 120, 18);
			labelDataATotal.Click += new EventHandler(labelDataATotal_Click);
			labelTitleBTotal = newLabel("", 200, 450, 50, 18);
			labelTitleBTotal.Click += new EventHandler(labelTitleBTotal_Click);
			labelDataBTotal = newLabel("", 250, 450, 120, 18);
			labelDataBTotal.Click += new EventHandler(labelDataBTotal_Click);

			// 아래: 일별 그래프 (그래프 버튼으로 폼 높이를 늘려 보인다)
			comboBox1 = new ComboBox();
			comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox1.Items.AddRange(new object[] { "수입", "지출", "통입", "통출", "카출", "카결", "자산" });
			comboBox1.SetBounds(10, 480, 80, 21);
			comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
			dw_graph = new Sybase.DataWindow.DataWindowControl();
			dw_graph.SetBounds(100, 476, 716, 124);

			pictureBoxBg = new PictureBox();
			pictureBoxBg.Dock = DockStyle.Fill;
			pictureBoxBg.MouseDown += new MouseEventHandler(pictureBoxBg_MouseDown);
			pictureBoxBg.MouseMove += new MouseEventHandler(pictureBoxBg_MouseMove);

			oleDbConnection1 = new OleDbConnection();
			oleDbConnection2 = new OleDbConnection();
			oleDbConnection3 = new OleDbConnection();
			oleDbConnection4 = new OleDbConnection();
			printDocument1 = new System.Drawing.Printing.PrintDocument();
			printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printDocument1_PrintPage);
			printDialog1 = new PrintDialog();
			printDialog1.Document = printDocument1;
			printPreviewDialog1 = new PrintPreviewDialog();
			printPreviewDialog1.Document = printDocument1;

			this.Controls.AddRange(new Control[] { checkedListBox1, buttonSetOK, comboBoxYear, comboBoxMonth, checkBoxShowLunar, buttonNoteInput, labelSetDataType,
				labelShowGraph, labelShowHelp, labelPrint, labelClose, labelMemoTitle, textBoxMemo, labelSaveMemo, labelNowBank, labelNowBankData, labelNowCash,
				labelNowCashData, labelTitleATotal, labelDataATotal, labelTitleBTotal, labelDataBTotal, comboBox1, dw_graph, pictureBoxBg });
			checkedListBox1.BringToFront();
			buttonSetOK.BringToFront();
			this.BackColor = Color.White;
			this.ClientSize = new Size(826, 476);
			this.FormBorderStyle = FormBorderStyle.None;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "가계부 달력";
			this.Load += new EventHandler(FormNoteCalendar_Load);
			this.Closing += new CancelEventHandler(FormNoteCalendar_Closing);
			this.Closed += new EventHandler(FormNoteCalendar_Closed);
			this.ResumeLayout(false);
		}
	}
}
