/*
 * Builds the borderless diary window and draws one month into a 7-column, 37-cell grid.
 * InitializeComponent creates five labels per cell through makeCell, and makeCell stores each
 * label in the field of the same name by reflection. makeCalendar then shows, hides and fills the
 * cells through the ial_day* lists for ii_year and ii_month. It asks SolarToLunar for each day's
 * lunar date and writes the result to the lunar labels.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TeltaRex
{
	/// <summary>
	/// 다이어리 달력: 생성자, 컨트롤 배치(InitializeComponent), 달력 그리기(makeCalendar)와 음력표.
	/// </summary>
	public partial class FormDiaryMain : System.Windows.Forms.Form
	{
		private int ii_day;

		private static int[] _info_month = {31, 0, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31};
		private static int[,] _info_array = mideNix.LunarTables._info_array;
		private static string[] _info_gan = mideNix.LunarTables._info_gan;
		private static string[] _info_gan2 = mideNix.LunarTables._info_gan2;
		private static string[] _info_gee = mideNix.LunarTables._info_gee;
		private static string[] _info_gee2 = mideNix.LunarTables._info_gee2;
		private static string[] _info_ddi = mideNix.LunarTables._info_ddi;
		private static string[] _info_week = mideNix.LunarTables._info_week;
		private static string[] _info_week2 = mideNix.LunarTables._info_week2;

		/// <summary>
		/// Only month, day and isyoondal are read in makeCalendar; SolarToLunar fills the object in
		/// place, and one instance is reused for every day.
		/// </summary>
		public class lunar_t
		{
			public int		year_lunar;
			public int		year_dangi;
			public int		month;
			public int		day;
			public int		dayofweek;
			public bool		isyoondal;
			public string	h_year;
			public string	h_day1;
			public string	h_day2;
			public string	h_ddi;
			public string	c_year;
			public string	c_day1;
			public string	c_day2;
		}

		public class solar_t
		{
			public int		year;
			public int		month;
			public int		day;
			public int		dayofweek;
		}

		public FormDiaryMain()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 37칸 달력: 칸 번호 = 날짜 + 1일의 요일 - 1, 한 줄에 7칸(일요일부터).
		/// 칸마다 dayBg(바탕), dayTitle(날짜), labelLunar(음력), labelIcon2_, labelMemo1_~3_ 를 만든다.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panelDiary = new System.Windows.Forms.Panel();
			this.textBoxMemo = new System.Windows.Forms.TextBox();
			this.textBoxTmp = new System.Windows.Forms.TextBox();
			this.labelSetCalendar = new System.Windows.Forms.Label();
			this.labelTitleYear = new System.Windows.Forms.Label();
			this.labelTitleMonth = new System.Windows.Forms.Label();
			this.labelPrevMonth = new System.Windows.Forms.Label();
			this.labelNextMonth = new System.Windows.Forms.Label();
			this.labelAllDiary = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxShowLunar = new System.Windows.Forms.CheckBox();
			this.pictureBoxBg = new System.Windows.Forms.PictureBox();
			this.pictureBoxClose = new System.Windows.Forms.PictureBox();
			this.pictureBoxBanner = new System.Windows.Forms.PictureBox();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.SuspendLayout();

			Font small = new System.Drawing.Font("굴림", 8F);
			Font bold = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold);
			Font big = new System.Drawing.Font("굴림", 16F, System.Drawing.FontStyle.Bold);

			this.label1.Text = "다이어리";
			this.label1.Font = big;
			this.label1.SetBounds(12, 10, 120, 28);
			this.labelPrevMonth.Text = "◀";
			this.labelPrevMonth.SetBounds(190, 14, 20, 20);
			this.labelPrevMonth.Cursor = Cursors.Hand;
			this.labelPrevMonth.Click += new System.EventHandler(this.labelPrevMonth_Click);
			this.labelTitleYear.Font = big;
			this.labelTitleYear.TextAlign = ContentAlignment.MiddleRight;
			this.labelTitleYear.SetBounds(212, 8, 70, 30);
			this.labelTitleMonth.Font = big;
			this.labelTitleMonth.SetBounds(286, 8, 40, 30);
			this.labelNextMonth.Text = "▶";
			this.labelNextMonth.SetBounds(330, 14, 20, 20);
			this.labelNextMonth.Cursor = Cursors.Hand;
			this.labelNextMonth.Click += new System.EventHandler(this.labelNextMonth_Click);
			this.labelSetCalendar.Text = "월 설정";
			this.labelSetCalendar.SetBounds(370, 16, 60, 18);
			this.labelSetCalendar.Cursor = Cursors.Hand;
			this.labelSetCalendar.Click += new System.EventHandler(this.labelSetCalendar_Click);
			this.checkBoxShowLunar.Text = "음력 보기";
			this.checkBoxShowLunar.SetBounds(440, 13, 90, 22);
			this.checkBoxShowLunar.CheckedChanged += new System.EventHandler(this.checkBoxShowLunar_CheckedChanged);
			this.labelAllDiary.Text = "전체 일기";
			this.labelAllDiary.SetBounds(540, 16, 70, 18);
			this.pictureBoxClose.BackColor = Color.IndianRed;
			this.pictureBoxClose.SetBounds(694, 10, 18, 18);
			this.pictureBoxClose.Cursor = Cursors.Hand;
			this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
			this.toolTip1.SetToolTip(this.pictureBoxClose, "닫기");

			this.panelDiary.SetBounds(12, 44, 701, 477);
			this.panelDiary.BackColor = Color.Gainsboro;
			this.panelDiary.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDiary_Paint);
			for(int i = 0; i < 7; i++)
			{
				Label week = new Label();
				week.Text = _info_week[i];
				week.TextAlign = ContentAlignment.MiddleCenter;
				week.ForeColor = i == 0 ? Color.Red : (i == 6 ? Color.Blue : Color.Black);
				week.SetBounds(i * 100, 0, 100, 20);
				this.panelDiary.Controls.Add(week);
			}
			for(int i = 0; i <= 36; i++)
			{
				int x = i % 7 * 100 + 1, y = i / 7 * 76 + 21;
				makeCell("dayTitle" + i, x + 2, y + 2, 28, 16).Font = bold;
				makeCell("labelLunar" + i, x + 32, y + 3, 48, 14).Font = small;
				makeCell("labelIcon2_" + i, x + 80, y + 2, 17, 16);
				for(int k = 1; k <= 3; k++)
					makeCell("labelMemo" + k + "_" + i, x + 2, y + 3 + k * 17, 95, 16).Font = small;
				makeCell("dayBg" + i, x, y, 99, 75);
			}

			this.textBoxMemo.Multiline = true;
			this.textBoxMemo.SetBounds(12, 528, 600, 60);
			this.pictureBoxBanner.SetBounds(620, 528, 93, 60);
			this.textBoxTmp.Visible = false;
			this.pictureBoxBg.BackColor = Color.FromArgb(250, 245, 230);
			this.pictureBoxBg.Dock = DockStyle.Fill;
			this.pictureBoxBg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseDown);
			this.pictureBoxBg.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseMove);
			this.printDialog1.Document = this.printDocument1;

			this.ClientSize = new System.Drawing.Size(725, 600);
			this.BackColor = this.pictureBoxBg.BackColor;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "다이어리";
			this.Controls.AddRange(new Control[] {this.label1, this.labelPrevMonth, this.labelTitleYear, this.labelTitleMonth,
				this.labelNextMonth, this.labelSetCalendar, this.checkBoxShowLunar, this.labelAllDiary, this.pictureBoxClose,
				this.panelDiary, this.textBoxMemo, this.textBoxTmp, this.pictureBoxBanner, this.pictureBoxBg});
			this.Load += new System.EventHandler(this.FormDiaryMain_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 이름이 name 인 칸 필드에 새 Label 을 넣고 panelDiary 에 올린다. 먼저 올린 것이 위에 보인다.
		/// </summary>
		private Label makeCell(string name, int x, int y, int w, int h)
		{
			Label label = new Label();
			label.Name = name;
			label.BackColor = Color.White;
			label.SetBounds(x, y, w, h);
			// GetField returns null when no private instance field has this name, so SetValue
			// would throw; every name built in InitializeComponent needs a matching field.
			GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this, label);
			this.panelDiary.Controls.Add(label);
			return label;
		}

		private void pictureBoxClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// ii_year/ii_month 의 달력을 그린다. 1일의 요일 칸부터 날짜를 넣고, 일요일·음력 명절은 빨강, 토요일은 파랑,
		/// 오늘은 노랑 바탕. 음력은 is_lunarDay[날짜-1] 에 "MM/dd" 로 두고 "음력 보기"가 켜졌을 때만 보인다.
		/// </summary>
		private void makeCalendar()
		{
			int li_week = getWeek(new DateTime(ii_year, ii_month, 1).DayOfWeek.ToString());
			int li_days = DateTime.DaysInMonth(ii_year, ii_month);
			bool lb_lunar = true;
			lunar_t lunar = new lunar_t();

			for(int i = 0; i <= 36; i++)
			{
				// Maps the cell to a day of the month; if the 1st falls in column 3, cell 3 is day
				// 1 and cell 2 is day 0 (hidden). The 1st in column 6 of a 31-day month puts day
				// 31 in cell 36, the last cell.
				int li_day = i - li_week + 1;
				bool lb_show = li_day >= 1 && li_day <= li_days;
				Label title = (Label)ial_dayDate[i];
				Label lunarLabel = (Label)ial_dayLunar[i];
				((Label)ial_dayBg[i]).Visible = lb_show;
				title.Visible = lb_show;
				((Label)ial_dayIcon[i]).Visible = lb_show;
				((Label)ial_dayMemo1[i]).Visible = lb_show;
				((Label)ial_dayMemo2[i]).Visible = lb_show;
				((Label)ial_dayMemo3[i]).Visible = lb_show;
				// Each lunar label is cleared and hidden on every redraw, so hidden cells and
				// failed conversions never keep text from the month shown before.
				lunarLabel.Visible = false;
				lunarLabel.Text = "";
				if(!lb_show) continue;

				title.Text = li_day.ToString();
				title.ForeColor = i % 7 == 0 ? Color.Red : (i % 7 == 6 ? Color.Blue : Color.Black);
				title.BackColor = (ii_year == DateTime.Now.Year && ii_month == DateTime.Now.Month && li_day == DateTime.Now.Day) ? Color.Yellow : Color.White;

				// SolarToLunar 가 지원 범위를 벗어나면 한 번 알리고 그 달의 음력은 비워 둔다.
				lb_lunar = lb_lunar && SolarToLunar(ii_year, ii_month, li_day, ref lunar);
				// Because of the && above, SolarToLunar is not called again after its first
				// failure, and the remaining days of the month get no lunar text.
				if(!lb_lunar) continue;
				// For example, lunar month 1 day 15 gives "01/15", the same form as the entries
				// looked up in is_lunarDay.
				string ls_lunar = lunar.month.ToString("00") + "/" + lunar.day.ToString("00");
				// A lunar date in a leap month is never coloured red, even if it matches a holiday
				// entry.
				if(!lunar.isyoondal && Array.IndexOf(is_lunarDay, ls_lunar) >= 0) title.ForeColor = Color.Red;
				lunarLabel.Text = (lunar.isyoondal ? "윤" : "") + ls_lunar;
				lunarLabel.Visible = checkBoxShowLunar.Checked;
			}
		}
	}
}
