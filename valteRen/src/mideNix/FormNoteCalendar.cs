/*
 * Form-side helpers for a calendar window. The date-label click handlers build an eight-character
 * year-month-day string from is_year, is_month and dayDate0, then open a non-modal FormMiniNote
 * whose category code (11 to 17) is picked by the clicked title label's text. SolarToLunar and
 * LunarToSolar convert between calendars by counting days against _info_array, a table of lunar
 * month codes with one row per year starting at 1841. Both methods share the static _info_month
 * array and rewrite its February entry, so each call must set February for its own year before
 * reading month lengths. getWeekInt turns English weekday names into the same 0 to 6 numbering the
 * converters return.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using WBHelper;									// Wb에서 <a href=...>를 여기서 가로챈다.
using System.IO;								// excel COM Object 이용에 필요함


#endregion

namespace mideNix {
	public partial class FormNoteCalendar : System.Windows.Forms.Form  {

		/// <summary>
		/// Solar month lengths shared by every instance; index 1 (February) is overwritten by
		/// febdays and by LunarToSolar, so it always reflects the last year either one handled.
		/// </summary>
		private static int[]		_info_month	;

		//----------------------------------------------------------------------------------------
		private void label3_Click(object sender, System.EventArgs e)
		{
		
		}
		//----------------------------------------------------------------------------------------
		private void label1_Click(object sender, System.EventArgs e)
		{
			// Month and day are padded to two digits, so month 3 and day 7 append "03" and "07" to
			// is_year, giving a year-month-day string for FormMiniNote.
			string as_date = dayDate0.Text;

			//-- 가운데 숫자 1, 2, 3, 을 01, 02, 03로 바꾸기
			string as_today         = is_year;
			if (is_month.Length == 1)
				 as_today         += "0" + is_month;
			else as_today         += is_month;
	
			if (as_date.Length == 1)
				 as_today         += "0" + as_date;
			else as_today         += as_date;

			showMiniNote(as_today, dayTitleA0.Text);
		}
		//----------------------------------------------------------------------------------------
		private void showMiniNote(string as_today, string as_type) {

			// Falls back to the parameterless form when as_type matches none of the seven labels;
			// otherwise the same date is passed as both start and end of the range.
			FormMiniNote w_FormMiniNote = new FormMiniNote();
			if (as_type == "수입") {
				w_FormMiniNote = new FormMiniNote("C", 11,  as_today, as_today);
			} else if (as_type == "지출") {
				w_FormMiniNote = new FormMiniNote("C", 12,  as_today, as_today);
			} else if (as_type == "통입") {
				w_FormMiniNote = new FormMiniNote("C", 13,  as_today, as_today);
			} else if (as_type == "통출") {
				w_FormMiniNote = new FormMiniNote("C", 14,  as_today, as_today);
			} else if (as_type == "카출") {
				w_FormMiniNote = new FormMiniNote("C", 15,  as_today, as_today);
			} else if (as_type == "카결") {
				w_FormMiniNote = new FormMiniNote("C", 16,  as_today, as_today);
			} else if (as_type == "자산") {
				w_FormMiniNote = new FormMiniNote("C", 17,  as_today, as_today);
			}

			// TopMost plus the DoEvents calls around Show let pending window messages run before
			// and after the form appears, so it ends up above this calendar without blocking it.
			w_FormMiniNote.TopMost = true;
			Application.DoEvents();
			w_FormMiniNote.Show();									// no-modal로 띄우기
			Application.DoEvents();
			w_FormMiniNote.BringToFront();							// 최상단에 보이길
		}
		//----------------------------------------------------------------------------------------
		private void showMiniNoteTotal(string as_start, string as_to, string as_type) {

			// Same category mapping as showMiniNote, but with a separate start and end date for a
			// range.
			FormMiniNote w_FormMiniNote = new FormMiniNote();
			if (as_type == "수입") {
				w_FormMiniNote = new FormMiniNote("C", 11,  as_start, as_to);
			} else if (as_type == "지출") {
				w_FormMiniNote = new FormMiniNote("C", 12,  as_start, as_to);
			} else if (as_type == "통입") {
				w_FormMiniNote = new FormMiniNote("C", 13,  as_start, as_to);
			} else if (as_type == "통출") {
				w_FormMiniNote = new FormMiniNote("C", 14,  as_start, as_to);
			} else if (as_type == "카출") {
				w_FormMiniNote = new FormMiniNote("C", 15,  as_start, as_to);
			} else if (as_type == "카결") {
				w_FormMiniNote = new FormMiniNote("C", 16,  as_start, as_to);
			} else if (as_type == "자산") {
				w_FormMiniNote = new FormMiniNote("C", 17,  as_start, as_to);
			}

			w_FormMiniNote.TopMost = true;
			Application.DoEvents();
			w_FormMiniNote.Show();									// no-modal로 띄우기
			Application.DoEvents();
			w_FormMiniNote.BringToFront();							// 최상단에 보이길
		}
		//----------------------------------------------------------------------------------------
		private void label2_Click(object sender, System.EventArgs e) {
			// Same date building as label1_Click; only the label whose text selects the category
			// differs.
			string as_date = dayDate0.Text;

			//-- 가운데 숫자 1, 2, 3, 을 01, 02, 03로 바꾸기
			string as_today         = is_year;
			if (is_month.Length == 1)
				 as_today         += "0" + is_month;
			else as_today         += is_month;
	
			if (as_date.Length == 1)
				 as_today         += "0" + as_date;
			else as_today         += as_date;

			showMiniNote(as_today, dayTitleB0.Text);			
		}
		//----------------------------------------------------------------------------------------
		private void label8_Click(object sender, System.EventArgs e)
		{
		
		}
		//----------------------------------------------------------------------------------------
		private void label5_Click(object sender, System.EventArgs e)
		{
			selectDay(0);
		}
		//----------------------------------------------------------------------------------------
		private void label28_Click(object sender, System.EventArgs e)
		{
		
		}
		//----------------------------------------------------------------------------------------
		private void label27_Click(object sender, System.EventArgs e)
		{
		
		}
		//----------------------------------------------------------------------------------------
		private void label26_Click(object sender, System.EventArgs e)
		{
		
		}
		//----------------------------------------------------------------------------------------
		private void label25_Click(object sender, System.EventArgs e)
		{
		
		}
		//----------------------------------------------------------------------------------------
		private void label24_Click(object sender, System.EventArgs e)
		{
		
		}
		//----------------------------------------------------------------------------------------
		private void label51_Click(object sender, System.EventArgs e)
		{
		
		}
		//----------------------------------------------------------------------------------------
		private void labelClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		//----------------------------------------------------------------------------------------
		private void button1_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Gregorian leap rule: 1900 gives 28 days (divisible by 100, not 400), 2000 gives 29.
		/// </summary>
		private static void febdays(int y)
		{
			/*Calculate february days*/
			_info_month[1] = 28;

			if ((y % 4 == 0) && ((y % 100 != 0) || (y % 400 == 0))) 
				_info_month[1] = 29;
		}

		/// <summary>
		/// Returns false after showing a message on bad input; on success it fills every field of
		/// lunar from a single day count.
		/// </summary>
		private bool SolarToLunar(int Year,int Month,int Day,ref lunar_t lunar)
		{
			/*Is this Year supported?*/
			if (Year < 1841 || Year > 2043)
			{
				MessageBox.Show( "음력 관련 년도는 1841 ~ 2043 년까지만 지원합니다.","알림");
				return false;
			}

			/*Check input*/
			if (Month < 1 || Month > 12)
			{
				MessageBox.Show("1 ~ 12 사이 월을 입력하세요.","알림");
				return false;
			}
			/*query February days*/
			febdays(Year);
			// febdays must run first so February's bound matches this year.
			if (Day < 1 || Day > _info_month[Month - 1])
			{
				MessageBox.Show("1 ~ " + _info_month[Month - 1].ToString() + " 사이의 날짜를 입력하십시오.","알림" + Day.ToString());
				return false;
			}
	
			/*function variable*/
			int month=0;
			int day=0;
			int oper_month=0;
			int i;
			int l_year = Year;
			int l_month = Month;
			int l_day = Day;

			long cnt1=0;
			long cnt2;
			long abs_day;
			// One entry per lunar year from 1841 through the input year, holding that year's total
			// length in days.
			int[] sum_day=new int[l_year - 1841 + 1];
	
			
			int year_index,mon_index;
			int leaf=0;
	
	
			// For 1841-01-01, cnt2 comes to 672047, so abs_day is -21; the 22-day gap is the same
			// offset LunarToSolar adds back at its end.
			cnt1 = 672069L;  /* 1841년 1월 1일의 절대일수*/
			// Days in all whole years before l_year by the Gregorian rule, plus the day of the
			// month; the loop below adds the full months before l_month.
			cnt2 = (l_year - 1) * 365L + (l_year - 1) / 4L 
				- (l_year - 1) / 100L + (l_year - 1) / 400L + l_day;
	
			for (i= 0  ;  i< l_month - 1;   i++)
			{
				cnt2 += _info_month[i];
			}
			abs_day = cnt2 - cnt1 + 1;
	
			/*음력 한해 29.5 * 12 = 354일을 기준으로 총 절대일수를 더해 나감.*/
			for (i = 0; i <= l_year - 1841; i++)
			{
				sum_day[i] = 0;
				for (int j = 0; j < 12; j++)
				{
					// Codes 1 and 2 are single months of 29 and 30 days; codes 3 to 6 cover a
					// month plus its leap month, hence 58 to 60 days.
					switch (_info_array[i,j])
					{
						case 1 : oper_month = 29; break;
						case 2 : oper_month = 30; break;
						case 3 : oper_month = 58; break;
						case 4 : oper_month = 59; break;
						case 5 : oper_month = 59; break;
						case 6 : oper_month = 60; break;
					}
					sum_day[i] += oper_month;
				}
			}
	
			// Subtracts whole lunar years until abs_day fits inside one; year_index ends as the
			// offset from 1841.
			year_index = 0;
			while (true)
			{
				if (abs_day <= sum_day[year_index]) break;
				abs_day -= sum_day[year_index];
				year_index++;
			}
	
			mon_index = 0;
			while (true)
			{
				// For codes 1 and 2, code + 28 gives the month length (29 or 30).
				if (_info_array[year_index,mon_index] <= 2)
				{
					oper_month = _info_array[year_index,mon_index] + 28;
					if (abs_day <= oper_month) break; 
					else
					{
						abs_day -= oper_month;
					}
				}
				else
				{
					// day is the regular month's length and month is the leap month's length that
					// follows it, e.g. code 5 is 30 then 29.
					switch (_info_array[year_index,mon_index])
					{
						case 3 : 
							day   = 29;
							month = 29;
						break;
						case 4 : 
							day   = 29;
							month = 30;
							break;
						case 5 : 
							day   = 30;
							month = 29;
							break;
						case 6 : 
							day   = 30;
							month = 30;
							break;
					}
					if (abs_day <= day) break;
					else 
					{
						abs_day -= day;
						// A remainder that falls past the regular month but within the leap month
						// marks the result as a leap month.
						if (abs_day <= month) 
						{
							leaf = 1;
							break;
						}
						else abs_day -= month;
					}
				}
				mon_index++;
			}
			// Converts the row offset back to a calendar year and the zero-based month index to 1
			// to 12.
			year_index += 1841;
			mon_index++;
	
			int l_day_ret = ((Year % 400 == 0) 
				|| (Year % 100 != 0) || (Year % 4 == 0)) ? (int)abs_day :(int)abs_day-1;
	
			//--- 음력 일자의 요일 c#의 시간에서는 구할 수 없다.
			int indt__day1 = (int)cnt2 % 7;
			int indt__day2 = (int)(cnt2 + 4) % 10;
			int indt__day3 = (int)(cnt2 + 2) % 12;
	
			//--- 음력 년도의 간지 
			int indt_year_day2 = (year_index + 6) % 10;
			int indt_year_day3 = (year_index + 8) % 12;
			// ----------------------------------------------
			lunar.day = l_day_ret;
			lunar.h_ddi		= _info_ddi [	indt_year_day3		].ToString();	//-- 양력의 띠 // 
			lunar.h_day1	= _info_week[	indt__day1			].ToString();	//-- 양력 요일 
			lunar.h_day2	= _info_gan	[	indt__day2			].ToString();	//-- 양력 일자 간지			
			lunar.h_day2	+= _info_gee	[	indt__day3			].ToString();	//-- 양력 일자 지지 
			lunar.h_year	= _info_gan	[	indt_year_day2		].ToString();	//-- 양력 년도 간지 
			lunar.h_year	+= _info_gee	[	indt_year_day3		].ToString();	//-- 양력 년도 지지 

			lunar.c_day1	= _info_week2	 [		indt__day1		   ].ToString();	//-- 양력 요일 
			lunar.c_day2	= _info_gan2[		indt__day2			].ToString();	//-- 음력 일자 간지 
			lunar.c_day2	+= _info_gee2[		indt__day3			].ToString();	//-- 음력 일자 지지 
			lunar.c_year	= _info_gan2[		indt_year_day2		].ToString();	//-- 음력 년도 간지 
			lunar.c_year	+= _info_gee2[		indt_year_day3		].ToString();	//-- 음력 년도 지지 
			lunar.isyoondal = (leaf == 1);										//-- 윤달
			lunar.month		= mon_index;											//-- 음력 월		
			// The Dangi year is the input solar year plus 2333.
			lunar.year_dangi= l_year + 2333;									//-- 단군력 년도    
			lunar.year_lunar= year_index;											//-- 음력 년도 
			lunar.dayofweek	= indt__day1;											//-- 음력 일자의 양력 요일
			return true;
		}

		private bool LunarToSolar(int Year,int Month,int Day,bool Leaf,ref solar_t solar)
		{

			/*Is this Year supported?*/
			if (Year < 1841 || Year > 2043)
			{
				MessageBox.Show("음력 관련 년도는 1841 ~ 2043 년까지만 지원합니다.","알림");
				return false;
			}

			/*Check input*/
			if (Month < 1 || Month > 12)
			{
				MessageBox.Show("1 ~ 12 사이의 월을 입력하세요.","알림");
				return false;
			}

			/*Set key parameter*/
			int l_year = Year;
			int l_month = Month;
			// Row and column into _info_array for the requested lunar month; Year range checks
			// above keep the row inside 1841 to 2043.
			int year_index=l_year-1841;

			int mon_index=l_month-1;
			int leaf=0;
			// A leap request is honored only when this month's code (3 to 6) has a leap month;
			// otherwise Leaf is ignored.
			if (_info_array[year_index,mon_index] > 2)
			{
				if (Leaf) leaf = 1;
				else leaf = 0;
			}

			/*Query day omidx*/
			int day_month=0;
			// The leap month's length is the second half of the pair: 29 for codes 3 and 5, 30 for
			// codes 4 and 6.
			if (leaf == 1)
			{
				switch (_info_array[year_index,mon_index])
				{
					case 3:
					case 5:
						day_month = 29; break;
					case 4:
					case 6:
						day_month = 30;break;
				}
			}
			else
			{
				// The regular month is 29 days for codes 1, 3 and 4 and 30 for codes 2, 5 and 6.
				switch (_info_array[year_index,mon_index])
				{
					case 1:
					case 3:
					case 4:
						day_month = 29; break;
					case 2:
					case 5:
					case 6:
						day_month = 30; break;
				}
			}
			

			if (Day < 1 || Day > day_month)
			{
				MessageBox.Show( "1 ~ " + day_month.ToString() + " 사이의 날짜를 입력하십시오.","알림");
				return false;
			}
	
			/*Calculate abs_day*/
			int l_day=Day;
			long abs_day=0;
			// Counts days in all lunar years before the requested one, then in its earlier months,
			// using the same code lengths as SolarToLunar.
			for (int i = 0; i < year_index; i++)
			{
				for (int j = 0; j < 12; j++)
				{
					switch (_info_array[i,j])
					{
						case 1 : abs_day += 29; break;
						case 2 : abs_day += 30; break;
						case 3 : abs_day += 58; break;
						case 4 : abs_day += 59; break;
						case 5 : abs_day += 59; break;
						case 6 : abs_day += 60; break;
					}
				}
			}
			for (int j = 0; j < mon_index; j++)
			{
				switch (_info_array[year_index,j])
				{
					case 1 : abs_day += 29; break;
					case 2 : abs_day += 30; break;
					case 3 : abs_day += 58; break;
					case 4 : abs_day += 59; break;
					case 5 : abs_day += 59; break;
					case 6 : abs_day += 60; break;
				}
			}
			// Reaching the leap month means skipping the regular month of the same number first,
			// 29 days for codes 3 and 4 and 30 for 5 and 6.
			if (leaf == 1)
			{
				switch (_info_array[year_index,mon_index])
				{
					case 3:
					case 4:
						abs_day += 29; break;
					case 5:
					case 6:
						abs_day += 30; break;
				}
			}
			// The added 22 turns a count from the start of the first lunar table year into a count
			// from 1841-01-01, where day 1 is that date.
			abs_day += l_day + 22;
	
			/*Calculate solar calendar*/
			int l2_year,l2_month,l2_day;
			int i_s;
			long cnt3;
			int day3;
			// Subtracts whole solar years from 1841 on until the remainder fits in one year.
			year_index = 1840;
			while (true)
			{
				year_index ++;
				if (year_index % 400 == 0 || (year_index % 100 != 0 && year_index % 4 == 0))
					i_s = 1;
				else i_s = 0;
	
				if (i_s == 1) day_month = 366;
				else day_month = 365;
	
				if (abs_day <= day_month) break;
				abs_day -= day_month;
			}
			l2_year = year_index;
			// Sets February from the found year's length: 366 - 337 = 29, 365 - 337 = 28.
			_info_month[1] = day_month - 337;
	
			// Walks solar months, leaving the 1-based month and the day within it.
			mon_index = 0;
			while (true)
			{
				mon_index ++;
				if (abs_day <= _info_month[mon_index-1]) break;
				abs_day -= _info_month[mon_index-1];
			}
			l2_month = mon_index;
			l2_day   = (int)abs_day;
	
			/*Calculate week*/
			cnt3 = (l2_year - 1) * 365L + (l2_year - 1) / 4L 
				- (l2_year - 1) / 100L + (l2_year - 1) / 400L;
			for (int i = 0; i < l2_month - 1; i++)
			{
				cnt3 += _info_month[i];
			}
			cnt3 += l2_day;

			// Same day count as SolarToLunar's cnt2, so dayofweek values agree between the two.
			day3 = (int)cnt3 % 7;

			solar.year = l2_year;
			solar.month = l2_month;
			solar.day = l2_day;
			solar.dayofweek = day3;
			return true;
		}
		
		//--------------------------- xp에서 지원하지 않음..=------------------
		private int getWeekInt(string as_weekName) {

			// Returns 0 for Sunday through 6 for Saturday, matching the dayofweek numbering above;
			// any other text gives -1.
			switch (as_weekName) {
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

	}
}
