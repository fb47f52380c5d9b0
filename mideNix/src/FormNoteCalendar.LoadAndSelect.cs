/*
 * Sets up the calendar form and keeps track of which day is selected. The load handler puts the 37
 * cell controls of each kind into index-addressed lists and fills the year list. It works out the
 * month to show, either today's month or the year and month in ii_year and ii_month. It then draws
 * the grid and selects a day. Shared state lives in strings: is_year, is_month and is_day hold the
 * date, and is_week holds the English name of the weekday of the month's first day. A day maps to
 * a grid cell as day + weekday offset - 1, and selectDay reverses that mapping. The two mouse
 * handlers let the user drag the form by its background picture.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;

namespace mideNix
{
	/// <summary>
	/// FormNoteCalendar에 대한 요약 설명입니다.
	/// </summary>
	public partial class FormNoteCalendar : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs once when the form loads. Order matters here: the cell lists must exist before
		/// setToday or selectDay index into them, and the date strings must be set before the first
		/// setToday. The grid is drawn near the end from the month and year combo boxes, then
		/// selected again.
		/// </summary>
		private void FormNoteCalendar_Load(object sender, System.EventArgs e)
		{

			// Each of the eight lists below holds 37 controls, indices 0 to 36, added in order, so
			// the same index means the same grid cell in every list. The highest index used is 36:
			// day 31 in a month that starts on Saturday gives 31 + 6 - 1 = 36.
			this.ial_dayDate = new ArrayList();
			this.ial_dayDate.Add(this.dayDate0);
			this.ial_dayDate.Add(this.dayDate1);
			this.ial_dayDate.Add(this.dayDate2);
			this.ial_dayDate.Add(this.dayDate3);
			this.ial_dayDate.Add(this.dayDate4);
			this.ial_dayDate.Add(this.dayDate5);
			this.ial_dayDate.Add(this.dayDate6);
			this.ial_dayDate.Add(this.dayDate7);
			this.ial_dayDate.Add(this.dayDate8);
			this.ial_dayDate.Add(this.dayDate9);
			this.ial_dayDate.Add(this.dayDate10);
			this.ial_dayDate.Add(this.dayDate11);
			this.ial_dayDate.Add(this.dayDate12);
			this.ial_dayDate.Add(this.dayDate13);
			this.ial_dayDate.Add(this.dayDate14);
			this.ial_dayDate.Add(this.dayDate15);
			this.ial_dayDate.Add(this.dayDate16);
			this.ial_dayDate.Add(this.dayDate17);
			this.ial_dayDate.Add(this.dayDate18);
			this.ial_dayDate.Add(this.dayDate19);
			this.ial_dayDate.Add(this.dayDate20);
			this.ial_dayDate.Add(this.dayDate21);
			this.ial_dayDate.Add(this.dayDate22);
			this.ial_dayDate.Add(this.dayDate23);
			this.ial_dayDate.Add(this.dayDate24);
			this.ial_dayDate.Add(this.dayDate25);
			this.ial_dayDate.Add(this.dayDate26);
			this.ial_dayDate.Add(this.dayDate27);
			this.ial_dayDate.Add(this.dayDate28);
			this.ial_dayDate.Add(this.dayDate29);
			this.ial_dayDate.Add(this.dayDate30);
			this.ial_dayDate.Add(this.dayDate31);
			this.ial_dayDate.Add(this.dayDate32);
			this.ial_dayDate.Add(this.dayDate33);
			this.ial_dayDate.Add(this.dayDate34);
			this.ial_dayDate.Add(this.dayDate35);
			this.ial_dayDate.Add(this.dayDate36);


			//일별 Bg
			this.ial_dayBg = new ArrayList();
			// selectDay switches these background labels between ImageIndex 0 (normal) and 1
			// (selected).
			this.ial_dayBg.Add(this.dayBg0);
			this.ial_dayBg.Add(this.dayBg1);
			this.ial_dayBg.Add(this.dayBg2);
			this.ial_dayBg.Add(this.dayBg3);
			this.ial_dayBg.Add(this.dayBg4);
			this.ial_dayBg.Add(this.dayBg5);
			this.ial_dayBg.Add(this.dayBg6);
			this.ial_dayBg.Add(this.dayBg7);
			this.ial_dayBg.Add(this.dayBg8);
			this.ial_dayBg.Add(this.dayBg9);
			this.ial_dayBg.Add(this.dayBg10);
			this.ial_dayBg.Add(this.dayBg11);
			this.ial_dayBg.Add(this.dayBg12);
			this.ial_dayBg.Add(this.dayBg13);
			this.ial_dayBg.Add(this.dayBg14);
			this.ial_dayBg.Add(this.dayBg15);
			this.ial_dayBg.Add(this.dayBg16);
			this.ial_dayBg.Add(this.dayBg17);
			this.ial_dayBg.Add(this.dayBg18);
			this.ial_dayBg.Add(this.dayBg19);
			this.ial_dayBg.Add(this.dayBg20);
			this.ial_dayBg.Add(this.dayBg21);
			this.ial_dayBg.Add(this.dayBg22);
			this.ial_dayBg.Add(this.dayBg23);
			this.ial_dayBg.Add(this.dayBg24);
			this.ial_dayBg.Add(this.dayBg25);
			this.ial_dayBg.Add(this.dayBg26);
			this.ial_dayBg.Add(this.dayBg27);
			this.ial_dayBg.Add(this.dayBg28);
			this.ial_dayBg.Add(this.dayBg29);
			this.ial_dayBg.Add(this.dayBg30);
			this.ial_dayBg.Add(this.dayBg31);
			this.ial_dayBg.Add(this.dayBg32);
			this.ial_dayBg.Add(this.dayBg33);
			this.ial_dayBg.Add(this.dayBg34);
			this.ial_dayBg.Add(this.dayBg35);
			this.ial_dayBg.Add(this.dayBg36);

			//일별 Icon
			this.ial_dayIcon = new ArrayList();
			this.ial_dayIcon.Add(this.dayIcon0);
			this.ial_dayIcon.Add(this.dayIcon1);
			this.ial_dayIcon.Add(this.dayIcon2);
			this.ial_dayIcon.Add(this.dayIcon3);
			this.ial_dayIcon.Add(this.dayIcon4);
			this.ial_dayIcon.Add(this.dayIcon5);
			this.ial_dayIcon.Add(this.dayIcon6);
			this.ial_dayIcon.Add(this.dayIcon7);
			this.ial_dayIcon.Add(this.dayIcon8);
			this.ial_dayIcon.Add(this.dayIcon9);
			this.ial_dayIcon.Add(this.dayIcon10);
			this.ial_dayIcon.Add(this.dayIcon11);
			this.ial_dayIcon.Add(this.dayIcon12);
			this.ial_dayIcon.Add(this.dayIcon13);
			this.ial_dayIcon.Add(this.dayIcon14);
			this.ial_dayIcon.Add(this.dayIcon15);
			this.ial_dayIcon.Add(this.dayIcon16);
			this.ial_dayIcon.Add(this.dayIcon17);
			this.ial_dayIcon.Add(this.dayIcon18);
			this.ial_dayIcon.Add(this.dayIcon19);
			this.ial_dayIcon.Add(this.dayIcon20);
			this.ial_dayIcon.Add(this.dayIcon21);
			this.ial_dayIcon.Add(this.dayIcon22);
			this.ial_dayIcon.Add(this.dayIcon23);
			this.ial_dayIcon.Add(this.dayIcon24);
			this.ial_dayIcon.Add(this.dayIcon25);
			this.ial_dayIcon.Add(this.dayIcon26);
			this.ial_dayIcon.Add(this.dayIcon27);
			this.ial_dayIcon.Add(this.dayIcon28);
			this.ial_dayIcon.Add(this.dayIcon29);
			this.ial_dayIcon.Add(this.dayIcon30);
			this.ial_dayIcon.Add(this.dayIcon31);
			this.ial_dayIcon.Add(this.dayIcon32);
			this.ial_dayIcon.Add(this.dayIcon33);
			this.ial_dayIcon.Add(this.dayIcon34);
			this.ial_dayIcon.Add(this.dayIcon35);
			this.ial_dayIcon.Add(this.dayIcon36);

			//일별 음력
			this.ial_dayLunar = new ArrayList();
			this.ial_dayLunar.Add(this.dayLunar0);
			this.ial_dayLunar.Add(this.dayLunar1);
			this.ial_dayLunar.Add(this.dayLunar2);
			this.ial_dayLunar.Add(this.dayLunar3);
			this.ial_dayLunar.Add(this.dayLunar4);
			this.ial_dayLunar.Add(this.dayLunar5);
			this.ial_dayLunar.Add(this.dayLunar6);
			this.ial_dayLunar.Add(this.dayLunar7);
			this.ial_dayLunar.Add(this.dayLunar8);
			this.ial_dayLunar.Add(this.dayLunar9);
			this.ial_dayLunar.Add(this.dayLunar10);
			this.ial_dayLunar.Add(this.dayLunar11);
			this.ial_dayLunar.Add(this.dayLunar12);
			this.ial_dayLunar.Add(this.dayLunar13);
			this.ial_dayLunar.Add(this.dayLunar14);
			this.ial_dayLunar.Add(this.dayLunar15);
			this.ial_dayLunar.Add(this.dayLunar16);
			this.ial_dayLunar.Add(this.dayLunar17);
			this.ial_dayLunar.Add(this.dayLunar18);
			this.ial_dayLunar.Add(this.dayLunar19);
			this.ial_dayLunar.Add(this.dayLunar20);
			this.ial_dayLunar.Add(this.dayLunar21);
			this.ial_dayLunar.Add(this.dayLunar22);
			this.ial_dayLunar.Add(this.dayLunar23);
			this.ial_dayLunar.Add(this.dayLunar24);
			this.ial_dayLunar.Add(this.dayLunar25);
			this.ial_dayLunar.Add(this.dayLunar26);
			this.ial_dayLunar.Add(this.dayLunar27);
			this.ial_dayLunar.Add(this.dayLunar28);
			this.ial_dayLunar.Add(this.dayLunar29);
			this.ial_dayLunar.Add(this.dayLunar30);
			this.ial_dayLunar.Add(this.dayLunar31);
			this.ial_dayLunar.Add(this.dayLunar32);
			this.ial_dayLunar.Add(this.dayLunar33);
			this.ial_dayLunar.Add(this.dayLunar34);
			this.ial_dayLunar.Add(this.dayLunar35);
			this.ial_dayLunar.Add(this.dayLunar36);

			//일별 타이틀A
			this.ial_dayTitleA = new ArrayList();
			this.ial_dayTitleA.Add(this.dayTitleA0);
			this.ial_dayTitleA.Add(this.dayTitleA1);
			this.ial_dayTitleA.Add(this.dayTitleA2);
			this.ial_dayTitleA.Add(this.dayTitleA3);
			this.ial_dayTitleA.Add(this.dayTitleA4);
			this.ial_dayTitleA.Add(this.dayTitleA5);
			this.ial_dayTitleA.Add(this.dayTitleA6);
			this.ial_dayTitleA.Add(this.dayTitleA7);
			this.ial_dayTitleA.Add(this.dayTitleA8);
			this.ial_dayTitleA.Add(this.dayTitleA9);
			this.ial_dayTitleA.Add(this.dayTitleA10);
			this.ial_dayTitleA.Add(this.dayTitleA11);
			this.ial_dayTitleA.Add(this.dayTitleA12);
			this.ial_dayTitleA.Add(this.dayTitleA13);
			this.ial_dayTitleA.Add(this.dayTitleA14);
			this.ial_dayTitleA.Add(this.dayTitleA15);
			this.ial_dayTitleA.Add(this.dayTitleA16);
			this.ial_dayTitleA.Add(this.dayTitleA17);
			this.ial_dayTitleA.Add(this.dayTitleA18);
			this.ial_dayTitleA.Add(this.dayTitleA19);
			this.ial_dayTitleA.Add(this.dayTitleA20);
			this.ial_dayTitleA.Add(this.dayTitleA21);
			this.ial_dayTitleA.Add(this.dayTitleA22);
			this.ial_dayTitleA.Add(this.dayTitleA23);
			this.ial_dayTitleA.Add(this.dayTitleA24);
			this.ial_dayTitleA.Add(this.dayTitleA25);
			this.ial_dayTitleA.Add(this.dayTitleA26);
			this.ial_dayTitleA.Add(this.dayTitleA27);
			this.ial_dayTitleA.Add(this.dayTitleA28);
			this.ial_dayTitleA.Add(this.dayTitleA29);
			this.ial_dayTitleA.Add(this.dayTitleA30);
			this.ial_dayTitleA.Add(this.dayTitleA31);
			this.ial_dayTitleA.Add(this.dayTitleA32);
			this.ial_dayTitleA.Add(this.dayTitleA33);
			this.ial_dayTitleA.Add(this.dayTitleA34);
			this.ial_dayTitleA.Add(this.dayTitleA35);
			this.ial_dayTitleA.Add(this.dayTitleA36);

			//일별 타이틀B
			this.ial_dayTitleB = new ArrayList();
			this.ial_dayTitleB.Add(this.dayTitleB0);
			this.ial_dayTitleB.Add(this.dayTitleB1);
			this.ial_dayTitleB.Add(this.dayTitleB2);
			this.ial_dayTitleB.Add(this.dayTitleB3);
			this.ial_dayTitleB.Add(this.dayTitleB4);
			this.ial_dayTitleB.Add(this.dayTitleB5);
			this.ial_dayTitleB.Add(this.dayTitleB6);
			this.ial_dayTitleB.Add(this.dayTitleB7);
			this.ial_dayTitleB.Add(this.dayTitleB8);
			this.ial_dayTitleB.Add(this.dayTitleB9);
			this.ial_dayTitleB.Add(this.dayTitleB10);
			this.ial_dayTitleB.Add(this.dayTitleB11);
			this.ial_dayTitleB.Add(this.dayTitleB12);
			this.ial_dayTitleB.Add(this.dayTitleB13);
			this.ial_dayTitleB.Add(this.dayTitleB14);
			this.ial_dayTitleB.Add(this.dayTitleB15);
			this.ial_dayTitleB.Add(this.dayTitleB16);
			this.ial_dayTitleB.Add(this.dayTitleB17);
			this.ial_dayTitleB.Add(this.dayTitleB18);
			this.ial_dayTitleB.Add(this.dayTitleB19);
			this.ial_dayTitleB.Add(this.dayTitleB20);
			this.ial_dayTitleB.Add(this.dayTitleB21);
			this.ial_dayTitleB.Add(this.dayTitleB22);
			this.ial_dayTitleB.Add(this.dayTitleB23);
			this.ial_dayTitleB.Add(this.dayTitleB24);
			this.ial_dayTitleB.Add(this.dayTitleB25);
			this.ial_dayTitleB.Add(this.dayTitleB26);
			this.ial_dayTitleB.Add(this.dayTitleB27);
			this.ial_dayTitleB.Add(this.dayTitleB28);
			this.ial_dayTitleB.Add(this.dayTitleB29);
			this.ial_dayTitleB.Add(this.dayTitleB30);
			this.ial_dayTitleB.Add(this.dayTitleB31);
			this.ial_dayTitleB.Add(this.dayTitleB32);
			this.ial_dayTitleB.Add(this.dayTitleB33);
			this.ial_dayTitleB.Add(this.dayTitleB34);
			this.ial_dayTitleB.Add(this.dayTitleB35);
			this.ial_dayTitleB.Add(this.dayTitleB36);

			//Data에 시간
			this.ial_dayDataA = new ArrayList();
			this.ial_dayDataA.Add(this.dayDataA0);
			this.ial_dayDataA.Add(this.dayDataA1);
			this.ial_dayDataA.Add(this.dayDataA2);
			this.ial_dayDataA.Add(this.dayDataA3);
			this.ial_dayDataA.Add(this.dayDataA4);
			this.ial_dayDataA.Add(this.dayDataA5);
			this.ial_dayDataA.Add(this.dayDataA6);
			this.ial_dayDataA.Add(this.dayDataA7);
			this.ial_dayDataA.Add(this.dayDataA8);
			this.ial_dayDataA.Add(this.dayDataA9);
			this.ial_dayDataA.Add(this.dayDataA10);
			this.ial_dayDataA.Add(this.dayDataA11);
			this.ial_dayDataA.Add(this.dayDataA12);
			this.ial_dayDataA.Add(this.dayDataA13);
			this.ial_dayDataA.Add(this.dayDataA14);
			this.ial_dayDataA.Add(this.dayDataA15);
			this.ial_dayDataA.Add(this.dayDataA16);
			this.ial_dayDataA.Add(this.dayDataA17);
			this.ial_dayDataA.Add(this.dayDataA18);
			this.ial_dayDataA.Add(this.dayDataA19);
			this.ial_dayDataA.Add(this.dayDataA20);
			this.ial_dayDataA.Add(this.dayDataA21);
			this.ial_dayDataA.Add(this.dayDataA22);
			this.ial_dayDataA.Add(this.dayDataA23);
			this.ial_dayDataA.Add(this.dayDataA24);
			this.ial_dayDataA.Add(this.dayDataA25);
			this.ial_dayDataA.Add(this.dayDataA26);
			this.ial_dayDataA.Add(this.dayDataA27);
			this.ial_dayDataA.Add(this.dayDataA28);
			this.ial_dayDataA.Add(this.dayDataA29);
			this.ial_dayDataA.Add(this.dayDataA30);
			this.ial_dayDataA.Add(this.dayDataA31);
			this.ial_dayDataA.Add(this.dayDataA32);
			this.ial_dayDataA.Add(this.dayDataA33);
			this.ial_dayDataA.Add(this.dayDataA34);
			this.ial_dayDataA.Add(this.dayDataA35);
			this.ial_dayDataA.Add(this.dayDataA36);

			//Data에 내용
			this.ial_dayDataB = new ArrayList();
			this.ial_dayDataB.Add(this.dayDataB0);
			this.ial_dayDataB.Add(this.dayDataB1);
			this.ial_dayDataB.Add(this.dayDataB2);
			this.ial_dayDataB.Add(this.dayDataB3);
			this.ial_dayDataB.Add(this.dayDataB4);
			this.ial_dayDataB.Add(this.dayDataB5);
			this.ial_dayDataB.Add(this.dayDataB6);
			this.ial_dayDataB.Add(this.dayDataB7);
			this.ial_dayDataB.Add(this.dayDataB8);
			this.ial_dayDataB.Add(this.dayDataB9);
			this.ial_dayDataB.Add(this.dayDataB10);
			this.ial_dayDataB.Add(this.dayDataB11);
			this.ial_dayDataB.Add(this.dayDataB12);
			this.ial_dayDataB.Add(this.dayDataB13);
			this.ial_dayDataB.Add(this.dayDataB14);
			this.ial_dayDataB.Add(this.dayDataB15);
			this.ial_dayDataB.Add(this.dayDataB16);
			this.ial_dayDataB.Add(this.dayDataB17);
			this.ial_dayDataB.Add(this.dayDataB18);
			this.ial_dayDataB.Add(this.dayDataB19);
			this.ial_dayDataB.Add(this.dayDataB20);
			this.ial_dayDataB.Add(this.dayDataB21);
			this.ial_dayDataB.Add(this.dayDataB22);
			this.ial_dayDataB.Add(this.dayDataB23);
			this.ial_dayDataB.Add(this.dayDataB24);
			this.ial_dayDataB.Add(this.dayDataB25);
			this.ial_dayDataB.Add(this.dayDataB26);
			this.ial_dayDataB.Add(this.dayDataB27);
			this.ial_dayDataB.Add(this.dayDataB28);
			this.ial_dayDataB.Add(this.dayDataB29);
			this.ial_dayDataB.Add(this.dayDataB30);
			this.ial_dayDataB.Add(this.dayDataB31);
			this.ial_dayDataB.Add(this.dayDataB32);
			this.ial_dayDataB.Add(this.dayDataB33);
			this.ial_dayDataB.Add(this.dayDataB34);
			this.ial_dayDataB.Add(this.dayDataB35);
			this.ial_dayDataB.Add(this.dayDataB36);

			// Sized for one entry per possible day of a month, 31 at most.
			this.is_lunarDay = new String[31];


			// Adds the years 2005 to 2040, 36 entries. Item index is year - 2005, so any year
			// outside this range gives an invalid SelectedIndex further down.
			for(int i=2005;i<2041;i++)
			{
				this.comboBoxYear.Items.Add(i);
			}

			// An ii_year of 1 means "open on today's date". Any other value is taken as an
			// explicit year, paired with ii_month.
			if(this.ii_year == 1)
			{
				// Builds a yyyyMMdd string with zero-padded month and day, for example "20240305",
				// and then slices it back into parts.
				is_today = DateTime.Now.Year.ToString();
				if(DateTime.Now.Month < 10)
					is_today = is_today + "0" + DateTime.Now.Month.ToString();
				else
					is_today = is_today + DateTime.Now.Month.ToString();

				if(DateTime.Now.Day < 10)
					is_today = is_today + "0" + DateTime.Now.Day.ToString();
				else
					is_today = is_today + DateTime.Now.Day.ToString();

				is_year = is_today.Substring(0,4);
				// Converting through int removes the leading zero, so "03" is stored as "3". The
				// day on the next line is handled the same way.
				is_month = Convert.ToInt32(is_today.Substring(4,2)).ToString();
				is_day = Convert.ToInt32(is_today.Substring(6,2)).ToString();

				// Only the first of the month is needed: its weekday sets the column where day 1
				// sits in the grid.
				DateTime tempDay = new DateTime(Convert.ToInt32(is_year),Convert.ToInt32(is_month),1);;

				is_week = tempDay.DayOfWeek.ToString();

				comboBoxYear.SelectedIndex = DateTime.Now.Year - 2005;
			}
			else
			{
				// Uses the explicit year and month and always starts on day 1. is_day holds "01"
				// here, which Convert.ToInt32 later reads as 1.
				is_today = ii_year.ToString();
				if(ii_month < 10)
					is_today = is_today + "0" + ii_month.ToString();
				else
					is_today = is_today + ii_month.ToString();

				is_today = is_today + "01";

				is_year = is_today.Substring(0,4);

				is_month = Convert.ToInt32(is_today.Substring(4,2)).ToString();

				is_day = "01";

				DateTime tempDay = new DateTime(ii_year,ii_month,1);;

				is_week = tempDay.DayOfWeek.ToString();

				this.comboBoxYear.SelectedIndex = ii_year-2005;
			}
			
			

			// The connection is opened only if it is closed, and it is closed again after the
			// query.
			if(this.oleDbConnection2.State == ConnectionState.Closed)
				this.oleDbConnection2.Open();

			String ls_sql;

			ls_sql = " select ";
			ls_sql = ls_sql + "		updateDate ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		lanrerelSetUpTable ";

			this.oleDbCommand1 = new OleDbCommand(ls_sql,this.oleDbConnection2);

			try
			{
				// Reads updateDate from lanrerelSetUpTable, but the value is converted to text and
				// then dropped. Nothing from it is kept in this method.
				this.oleDbCommand1.ExecuteScalar().ToString();
			}
			catch(Exception ex)
			{
				// Any exception from the query is shown in a message box, and loading carries on.
				MessageBox.Show(ex.Message);
			}

			this.oleDbCommand1.Dispose();
			this.oleDbConnection2.Close();
			


			// Highlights the cell for is_day on the grid as it is before makeCalendar runs.
			this.setToday();

			ib_comboBoxChk = false;
			// ib_comboBoxChk is cleared just before comboBox1's index is set.
			this.comboBox1.SelectedIndex = 1;

			

			makeStatus();


			// Moves the form 20 pixels up from where it currently sits.
			this.SetDesktopLocation(Location.X,Location.Y-20);

			
			// Picks month index ii_month - 1, or the current month's index when ii_year is 1 or
			// less.
			if(ii_year > 1)
				comboBoxMonth.SelectedIndex = ii_month - 1;
			else
				comboBoxMonth.SelectedIndex = DateTime.Now.Month - 1;

			if(ii_year > 1)
				comboBoxMonth.SelectedIndex = ii_month - 1;
			else
				comboBoxMonth.SelectedIndex = DateTime.Now.Month - 1;

			// The grid is drawn from the combo boxes, not from is_today, so the values shown in
			// the controls are what decide the month. Example: index 19 in the year box and index
			// 2 in the month box give 2024 and 3.
			int vYear = comboBoxYear.SelectedIndex + 2005;
			int vMonth = comboBoxMonth.SelectedIndex + 1;

			DateTime vWeek = new DateTime(vYear,vMonth,1);;

			
			// The date state is reset to day 1 of the chosen month, so the setToday call below
			// highlights the 1st.
			is_day = "1";
			is_week = vWeek.DayOfWeek.ToString();
			is_year = vYear.ToString();
			is_month = vMonth.ToString();

			// is_week is passed as an English weekday name, such as "Friday", because makeCalendar
			// and getWeek read it in that form.
			this.makeCalendar(vYear,vMonth,is_week);
			this.setToday();
			
		}




		/// <summary>
		/// Redraws the current month and then selects is_day on it.
		/// </summary>
		public void setDayClick()
		{
			String ls_day = is_day;
			// The cell index is found before the redraw. Example: a month starting on Wednesday
			// (offset 3) with day 15 selected gives cell 15 + 3 - 1 = 17.
			int li_point = Convert.ToInt32(is_day) + getWeek(is_week)-1;
			this.makeCalendar(Convert.ToInt32(is_year),Convert.ToInt32(is_month),is_week);
			// Puts back the day that was saved before makeCalendar, so the selection uses the day
			// chosen before the redraw.
			is_day = ls_day;
			this.selectDay(li_point);
		}

		/// <summary>
		/// Selects is_day on the grid as it stands, without redrawing. It is not limited to the
		/// current date: it picks whatever day is_day holds.
		/// </summary>
		public void setToday()
		{
			String ls_day = is_day;
			// Same mapping as in setDayClick: day + first-weekday offset - 1.
			int li_point = Convert.ToInt32(is_day) + getWeek(is_week)-1;
			is_day = ls_day;
			this.selectDay(li_point);
		}

		/// <summary>
		/// Takes a grid cell index in 0 to 36 and makes it the selected cell. It then turns the
		/// index back into a day of the month, updates the memo title and button text, records that
		/// day's weekday, and loads the memo for it.
		/// </summary>
		private void selectDay(int ai_point)
		{
			this.textBoxMemo.ScrollBars = ScrollBars.None;
			// A value of -1 means no cell has been selected yet, so there is no old highlight to
			// clear.
			if(ii_oldPoint != -1)
			{
				((Label)ial_dayBg[ii_oldPoint]).ImageIndex = 0;
			}
			((Label)ial_dayBg[ai_point]).ImageIndex = 1;
			ii_oldPoint = ai_point;

			// Reverses the mapping used by setToday and setDayClick. Example: cell 17 with a
			// Wednesday first day gives 17 - 3 + 1 = 15. The resulting day must exist in the
			// month, otherwise the DateTime below throws.
			int temp = ai_point - getWeek(this.is_week) + 1;

			is_day = temp.ToString();
			labelMemoTitle.Text = is_day + " 일";
			buttonNoteInput.Text = "   "+is_day + " 일 가계부 입력";

			// Works out the weekday of the selected date itself, which is different from is_week,
			// the weekday of the 1st.
			DateTime DTddd = new DateTime(Convert.ToInt32(is_year),Convert.ToInt32(is_month),Convert.ToInt32(is_day));
			is_selectedWeek = DTddd.DayOfWeek.ToString();

			// Marks that a day has been selected before readMemo runs.
			ib_selectChk = true;

			this.readMemo();
		}

		/// <summary>
		/// Turns an English DayOfWeek name into a Sunday-first column, where Sunday is 0 and
		/// Saturday is 6. Any other string returns -1.
		/// </summary>
		private int getWeek(String as_str)
		{
			switch(as_str)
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
		/// Turns an English DayOfWeek name into its one-letter Korean weekday name. Unknown input
		/// returns an empty string.
		/// </summary>
		private String getWeekKor(String as_str)
		{
			switch(as_str)
			{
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
		/// Gives the Sunday-first index (0 to 6) of the selected date's weekday. It returns -1 if
		/// selectDay has not yet set is_selectedWeek.
		/// </summary>
		public int getSelectedWeek()
		{
			switch(is_selectedWeek)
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
		/// Stores where the cursor was pressed, in the picture box's own coordinates. This is the
		/// grab offset used while dragging.
		/// </summary>
		private void pictureBoxBg_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint = new Point(e.X,e.Y);
		}

		/// <summary>
		/// While the left button is held, moves the form so the grab point stays under the cursor.
		/// </summary>
		private void pictureBoxBg_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				// Screen cursor minus grab offset gives the new form position. Example: grabbed at
				// (30,10) with the cursor at screen point (500,300), the form moves to (470,290).
				int li_x = Control.MousePosition.X - ipt_mousePoint.X;
				int li_y = Control.MousePosition.Y - ipt_mousePoint.Y ;

				this.SetDesktopLocation(li_x,li_y);
			}
		}

		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}

	}
}
