/*
 * Turns clicks on a calendar cell into a popup note window, and converts between solar and lunar
 * dates using the year-by-month table _info_array for 1841 to 2043. The label handlers build a
 * yyyymmdd string from is_year, is_month and the cell's day text, then pass it with the clicked
 * label's text to showMiniNote. showMiniNote maps that text to a code from 11 to 18 for
 * FormMiniNote. SolarToLunar and LunarToSolar both rewrite the February entry of the shared static
 * _info_month before reading it, so its value depends on the last conversion run.
 */
using System;
using System.Windows.Forms;
using System.Data.Sql;


namespace mideNix
{
    public partial class FormNoteCalendar : Form
    {
        #region

        private void label3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds the key from fields set elsewhere on the form, e.g. is_year "2024", is_month "3"
        /// and dayDate0 "7" give "20240307".
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            //일자 가져오기
            string li_day = dayDate0.Text;

            //월 가져오기.
            string s_today = is_year;
            // A one-character month or day gets a leading zero so each part takes two characters
            // and the string sorts and compares as a date.
            if (is_month.Length == 1) s_today = s_today + "0" + is_month;
            else s_today += is_month;

            if (li_day.Length == 1) s_today = s_today + "0" + li_day;
            else s_today += li_day;

            // The first title label of the cell decides which kind of note opens; label2_Click
            // does the same with the second title label.
            this.showMiniNote(s_today, dayTitleA0.Text);
        }

        /// <summary>
        /// Opens a one-day popup: as_today is passed as both the start and the end of the range,
        /// and the label text picks the code.
        /// </summary>
        private void showMiniNote(string as_today, string as_type)
        {

            FormMiniNote popMiniNote = null;
            // A label text that matches none of these (an empty cell) opens nothing.
            if (as_type == "수입") popMiniNote = new FormMiniNote("C", 11, as_today, as_today);
            else if (as_type == "지출") popMiniNote = new FormMiniNote("C", 12, as_today, as_today);
            else if (as_type == "통입") popMiniNote = new FormMiniNote("C", 13, as_today, as_today);
            else if (as_type == "통출") popMiniNote = new FormMiniNote("C", 14, as_today, as_today);
            else if (as_type == "카출") popMiniNote = new FormMiniNote("C", 15, as_today, as_today);
            else if (as_type == "카결") popMiniNote = new FormMiniNote("C", 16, as_today, as_today);
            else if (as_type == "자산") popMiniNote = new FormMiniNote("C", 17, as_today, as_today);
            else if (as_type == "고정") popMiniNote = new FormMiniNote("C", 18, as_today, as_today);
            if (popMiniNote == null) return;
            // The popup is made topmost, and pending window messages are processed before Show and
            // again before BringToFront.
            popMiniNote.TopMost = true;
            Application.DoEvents();
            popMiniNote.Show();
            Application.DoEvents();
            popMiniNote.BringToFront();
        }

        /// <summary>
        /// Same text-to-code mapping as showMiniNote, but for a span from as_start to as_to instead
        /// of a single day.
        /// </summary>
        private void showMiniNoteTotal(String as_start, String as_to, String as_type)
        {
            FormMiniNote popMiniNote = null;
            if (as_type == "수입") popMiniNote = new FormMiniNote("C", 11, as_start, as_to);
            else if (as_type == "지출") popMiniNote = new FormMiniNote("C", 12, as_start, as_to);
            else if (as_type == "통입") popMiniNote = new FormMiniNote("C", 13, as_start, as_to);
            else if (as_type == "통출") popMiniNote = new FormMiniNote("C", 14, as_start, as_to);
            else if (as_type == "카출") popMiniNote = new FormMiniNote("C", 15, as_start, as_to);
            else if (as_type == "카결") popMiniNote = new FormMiniNote("C", 16, as_start, as_to);
            else if (as_type == "자산") popMiniNote = new FormMiniNote("C", 17, as_start, as_to);
            else if (as_type == "고정") popMiniNote = new FormMiniNote("C", 18, as_start, as_to);
            if (popMiniNote == null) return;
            popMiniNote.TopMost = true;
            Application.DoEvents();
            popMiniNote.Show();
            Application.DoEvents();
            popMiniNote.BringToFront();
        }

        private void label2_Click(object sender, EventArgs e)
        {
            //일자 가져오기
            string li_day = dayDate0.Text;

            //월 가져오기.
            string s_today = is_year;
            if (is_month.Length == 1) s_today = s_today + "0" + is_month;
            else s_today += is_month;

            if (li_day.Length == 1) s_today = s_today + "0" + li_day;
            else s_today += li_day;

            this.showMiniNote(s_today, dayTitleB0.Text);

        }

        private void label8_Click(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {
            selectDay(0);
        }

        private void label28_Click(object sender, EventArgs e)
        {

        }

        private void label27_Click(object sender, EventArgs e)
        {

        }

        private void label26_Click(object sender, EventArgs e)
        {

        }

        private void label25_Click(object sender, EventArgs e)
        {

        }

        private void label24_Click(object sender, EventArgs e)
        {

        }

        private void label51_Click(object sender, EventArgs e)
        {

        }

        private void labelClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region 음력달력 가져오기

        /// <summary>
        /// Sets February in the shared _info_month by the Gregorian rule, e.g. 1900 gives 28, 2000
        /// gives 29 and 2023 gives 28.
        /// </summary>
        private static void febdays(int y)
        {
            _info_month[1] = 28;
            if (y % 4 != 0) return;
            if (y % 100 == 0 && y % 400 != 0) return;
            _info_month[1] = 29;
        }

        /// <summary>
        /// Counts days from a fixed start, then walks lunar years and months through _info_array
        /// until the count fits. It fills lunar with the lunar date, leap flag, weekday and
        /// stem-branch texts. It returns false after a message box on bad input, leaving lunar
        /// unchanged.
        /// </summary>
        private bool SolarToLunar(int Year, int Month, int Day, ref lunar_t lunar)
        {
            int ly = 0, lm = 0, ld = 0;
            int yoondal = 0;
            int d = 0;
            int dday = 0;
            int tday = 0;
            int y = Year;
            int m = Month;
            int md = Day;
            long s, e, t;
            // One running-total slot per table year, 203 in all for 1841 through 2043.
            int[] syear = new int[2043 - 1841 + 1];
            int gan, gee;
            bool _bYoonDal = false;

            if (Year < 1841 || Year > 2043)
            {
                MessageBox.Show("음력 관련 년도는 1841 ~ 2043 년까지만 지원합니다.", "알림");
                return false;
            }
            if (Month < 1 || Month > 12)
            {
                MessageBox.Show("1 ~ 12 사이 월을 입력하세요.", "알림");
                return false;
            }
            // Must run before the day check and before the month sum below, since both read
            // _info_month[1].
            febdays(Year);
            if (Day < 1 || Day > _info_month[Month - 1])
            {
                MessageBox.Show("1 ~ " + _info_month[Month - 1].ToString() + " 사이의 날짜를 입력하십시오.", "알림" + Day.ToString());
                return false;
            }

            e = 672069L;
            // Counts days through the given date, e.g. 2000-03-01 gives 729635 + 499 - 19 + 4 + 1
            // = 730120 before months, then 730180 after adding January and February.
            t = (y - 1) * 365L + ((y - 1) / 4) - ((y - 1) / 100) + ((y - 1) / 400) + md;

            for (int i = 0; i < (m - 1); i++) t += _info_month[i];

            // Subtracting e and adding 1 makes s a 1-based day count measured from the first row
            // of _info_array.
            s = t - e + 1;

            // Month codes 1 and 2 are single months of 29 and 30 days. Codes 3 to 6 hold a month
            // plus its leap month: 29+29, 29+30, 30+29 and 30+30. Only years up to the target are
            // summed.
            for (int i = 0; i <= (y - 1841); i++)
            {
                syear[i] = 0;
                for (int j = 0; j < 12; j++)
                {
                    switch (_info_array[i, j])
                    {
                        case 1:
                            dday = 29;
                            break;
                        case 2:
                            dday = 30;
                            break;
                        case 3:
                            dday = 58;
                            break;
                        case 4:
                            dday = 59;
                            break;
                        case 5:
                            dday = 59;
                            break;
                        case 6:
                            dday = 60;
                            break;
                    }
                    syear[i] += dday;
                }
            }

            ly = 0;
            // Removes whole lunar years until the remainder fits inside year ly.
            while (true)
            {
                if (s <= syear[ly]) break;
                s -= syear[ly];
                ly += 1;
            }

            lm = 0;
            while (true)
            {
                if (_info_array[ly, lm] <= 2)
                {
                    // Codes 1 and 2 give 29 or 30 days directly.
                    dday = _info_array[ly, lm] + 28;
                    if (s <= dday) break;
                    s -= dday;
                    lm += 1;
                    continue;
                }
                switch (_info_array[ly, lm])
                {
                    case 3: d = 29; yoondal = 29; break;
                    case 4: d = 29; yoondal = 30; break;
                    case 5: d = 30; yoondal = 29; break;
                    case 6: d = 30; yoondal = 30; break;
                }
                // For a leap-bearing month the regular part is tried first; only a remainder past
                // it and within yoondal lands in the leap month.
                if (s <= d) break;
                s -= d;
                if (s <= yoondal) { _bYoonDal = true; break; }
                s -= yoondal;
                lm += 1;
            }

            // Converts the zero-based row and column into a calendar year and a 1-based month.
            ly += 1841;//1841년부터 시작
            lm += 1;

            ld = ((y % 400 == 0) || (y % 100 != 0) || (y % 4 == 0)) ? (int)s : (int)(s - 1);
            // d and dday are reused here as the day's stem and branch indexes. With t = 730180,
            // tday is 3, d is 4 and dday is 2.
            tday = (int)(t % 7);
            d = (int)(t + 4) % 10;
            dday = (int)(t + 2) % 12;
            // Year indexes come from the lunar year, e.g. 2000 gives gan 6 and gee 4.
            gan = (ly + 6) % 10;
            gee = (ly + 8) % 12;

            lunar.day = ld;
            lunar.h_ddi = _info_ddi[gee].ToString();
            lunar.h_day1 = _info_week[tday].ToString();
            lunar.h_day2 = _info_gan[d].ToString();
            lunar.h_day2 += _info_gee[dday].ToString();
            lunar.h_year = _info_gan[gan].ToString();
            lunar.h_year += _info_gee[gee].ToString();
            lunar.c_day1 = _info_week2[tday].ToString();
            lunar.c_day2 = _info_gan2[d].ToString();
            lunar.c_day2 += _info_gee2[dday].ToString();
            lunar.c_year = _info_gan2[gan].ToString();
            lunar.c_year += _info_gee2[gee].ToString();
            lunar.isyoondal = _bYoonDal == true ? true : false;
            lunar.month = lm;
            // Taken from the solar year, not the lunar one: 2000 gives 4333.
            lunar.year_dangi = y + 2333;
            lunar.year_lunar = ly;
            lunar.dayofweek = tday;
            return true;
        }

        /// <summary>
        /// Sums lunar days from 1841 up to the given date, then peels off solar years and months.
        /// It fills solar with the date and weekday, and returns false after a message box on bad
        /// input.
        /// </summary>
        private bool LunarToSolar(int Year, int Month, int Day, bool Leaf, ref solar_t solar)
        {
            int y = 0, m = 0;
            int leap = 0, leap2 = 0;
            int lpos, mpos, lday;
            long total;
            int wday;
            int add, day;
            long s;
            int dy, dm, dd;


            if (Year < 1841 || Year > 2043)
            {
                MessageBox.Show("음력 관련 년도는 1841 ~ 2043 년까지만 지원합니다.", "알림");
                return false;
            }
            if (Month < 1 || Month > 12)
            {
                MessageBox.Show("1 ~ 12 사이의 월을 입력하세요.", "알림");
                return false;
            }

            y = Year;
            m = Month;

            lpos = y - 1841;
            mpos = m - 1;

            day = 0;
            // Leaf only counts when the month has a leap part (code above 2); otherwise the
            // regular month is used.
            if (_info_array[lpos, mpos] > 2)//윤달
            {
                if (Leaf) leap = 1;
                else leap = 0;
            }
            else leap = 0;

            // The leap month's length is the second half of the code, while the regular month's
            // length is the first half.
            if (leap == 1)
            {
                switch (_info_array[lpos, mpos])
                {
                    case 3:
                    case 5:
                        day = 29;
                        break;
                    case 4:
                    case 6:
                        day = 30;
                        break;
                }
            }
            else
            {
                switch (_info_array[lpos, mpos])
                {
                    case 1:
                    case 3:
                    case 4:
                        day = 29;
                        break;
                    case 2:
                    case 5:
                    case 6:
                        day = 30;
                        break;
                }

            }

            if (Day < 1 || Day > day)
            {
                MessageBox.Show("1 ~ " + day.ToString() + " 사이의 날짜를 입력하십시오.", "알림");
                return false;
            }
            lday = Day;

            // Whole prior years, then the earlier months of this year with their leap parts, use
            // the same lengths as the syear totals in SolarToLunar.
            total = 0;
            for (int i = 0; i < lpos; i++)
            {
                for (int j = 0; j < 12; j++)
                {
                    switch (_info_array[i, j])
                    {
                        case 1: total += 29; break;
                        case 2: total += 30; break;
                        case 3: total += 58; break;
                        case 4: total += 59; break;
                        case 5: total += 59; break;
                        case 6: total += 60; break;
                    }
                }
            }
            for (int j = 0; j < mpos; j++)
            {
                switch (_info_array[lpos, j])
                {
                    case 1: total += 29; break;
                    case 2: total += 30; break;
                    case 3: total += 58; break;
                    case 4: total += 59; break;
                    case 5: total += 59; break;
                    case 6: total += 60; break;
                }
            }
            // Choosing the leap month first skips over the whole regular month of the same number.
            if (leap == 1)
            {
                switch (_info_array[lpos, mpos])
                {
                    case 3:
                    case 4:
                        total += 29;
                        break;
                    case 5:
                    case 6:
                        total += 30;
                        break;
                }
            }

            // The constant is added before the count is walked through solar years starting at
            // 1841.
            total += lday + 22;

            // Subtracts 365 or 366 per year until the remainder is a day of year y; add keeps that
            // year's length.
            for (y = 1840; ;)
            {
                y += 1;//1841년부터

                leap2 = ((y % 400 == 0) || ((y % 100 != 0) && (y % 4 == 0))) ? 1 : 0;

                if (leap2 == 1) add = 366;//윤년 
                else add = 365;

                if (total <= add) break;//365 or 366

                total -= add;
            }
            dy = y;

            // The other eleven months total 337 days, so February becomes 29 in a 366-day year and
            // 28 otherwise.
            _info_month[1] = add - (31 + 31 + 30 + 31 + 30 + 31 + 31 + 30 + 31 + 30 + 31);

            for (m = 0; m < 12; m++)
            {
                // Breaking here turns the zero-based index into a 1-based month; the remainder
                // left is the day of that month.
                if (total <= _info_month[m])
                {
                    m += 1;
                    break;
                }
                total -= _info_month[m];
            }
            dm = m;

            dd = (int)total;


            s = dy - 1;
            // Uses the same day count as t in SolarToLunar, so dayofweek matches the tday
            // numbering there.
            total = s * 365 + s / 4 - s / 100 + s / 400;
            for (int i = 0; i < dm - 1; i++)
                total += _info_month[i];
            total += dd;

            wday = (int)(total % 7);

            solar.year = dy;
            solar.month = dm;
            solar.day = dd;
            solar.dayofweek = wday;
            return true;
        }

        /// <summary>
        /// Maps the English DayOfWeek names to 0 for Sunday through 6 for Saturday; any other text
        /// gives -1.
        /// </summary>
        private int getWeekInt(string as_weekName)
        {
            switch (as_weekName)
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

        #endregion
    }
}
