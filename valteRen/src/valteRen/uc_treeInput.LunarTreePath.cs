/*
 * Converts dates between the solar calendar and a table-driven lunar calendar, toggles a notice
 * label over a list, and builds display paths for tree nodes by following parent links in an OLE
 * DB table. Both date conversions read _info_array, where row y-1841 and column m hold a code 1–6
 * for a lunar month: 1 is 29 days, 2 is 30 days, and 3–6 are a regular month followed by a leap
 * month (3: 29+29, 4: 29+30, 5: 30+29, 6: 30+30). The conversions also share the _info_month
 * month-length array: LunarToSolar overwrites its February entry, and SolarToLunar calls
 * febdays(Year) before it reads the array. The two path builders share oleDbConnection1 and the
 * oleDbCommand1 field, and both leave the connection closed.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;


namespace valteRen
{
	public partial class uc_treeInput:System.Windows.Forms.UserControl
	{
        #region function : 음력 구하는 함수

        /// <summary>
        /// Checks the solar date and turns it into a day offset td. It then takes off whole table
        /// years and then table months until td fits, and fills lunar with the year, month, day,
        /// leap flag and cyclic name strings. On bad input it shows a message box and returns
        /// false.
        /// </summary>
        bool SolarToLunar(int Year, int Month, int Day,  ref lunar_t lunar) {
            if (Year < 1841 || 2043 < Year) {
                MessageBox.Show("음력 관련 년도는 1841 ~ 2043 년까지만 지원합니다.", "알림");
                return false;
            }

            if (Month < 1 || 12 < Month) {
                MessageBox.Show("1 ~ 12 사이 월을 입력하세요.", "알림");
                return false;
            }

            // The upper bound for Day is read from _info_month, so febdays(Year) is called first;
            // the check depends on the February entry as it stands at that point, which
            // LunarToSolar also writes.
            febdays(Year);
            if (Day < 1 || _info_month[Month - 1] < Day) {
                MessageBox.Show("1 ~ " + _info_month[Month - 1].ToString() + " 사이의 날짜를 입력하십시오.", "알림");
                return false;
            }            

            int lunar_month, lunar_year, solar_day;
            int last_day = 0, current_day = 0, day;
            int year = Year, month = Month;
            int m, n, nday, nn = 0;
            long mstrd, td, xs;
            int[] su = new int[year - 1841 + 1];
            int nd, ns;
            bool yoondal = false;

            mstrd = 672069;
            // xs is an absolute day count: 365 per prior year plus the Gregorian leap days
            // (divisible by 4, minus those divisible by 100, plus those divisible by 400), plus
            // Day, plus the month lengths added below. For 1 January of year 1 it is 1.
            xs = (year - 1) * 365L + (year - 1) / 4 - (year - 1) / 100 + (year - 1) / 400 + Day;

            for (m = 0; m < month - 1; m++) {
                xs += _info_month[m];
            }

            // td is a 1-based offset from the day whose count is mstrd, so td == 1 when xs ==
            // 672069.
            td = xs - mstrd + 1;

            /* 월밀도 구하기 */
            for (m = 0; m <= year - 1841; m++) {
                su[m] = 0;
                for (n = 0; n < 12; n++) {
                    switch (_info_array[m, n]) {
                        case 1:
                            nn = 29;
                            break;
                        case 2:
                            nn = 30;
                            break;
                        case 3:
                            nn = 58;
                            break;
                        case 4:
                            nn = 59;
                            break;
                        case 5:
                            nn = 59;
                            break;
                        case 6:
                            nn = 60;
                            break;
                    }
                    su[m] += nn;
                }
            }

            /* 월수 */
            lunar_month = 0;
            // Here lunar_month counts table rows, that is, lunar years since 1841: whole-year
            // totals are taken off until td lies within one row. For example, with su[0] = 384 and
            // td = 400, td becomes 16 and the row is 1.
            while (true) {
                if (td <= su[lunar_month]) {
                    break;
                }
                td -= su[lunar_month];
                lunar_month++;
            }

            /* 일수 */
            lunar_year = 0;
            // lunar_year walks the months of that row. Codes 1 and 2 give one month of code+28
            // days; codes 3–6 give a regular month (last_day) followed by a leap month
            // (current_day), and a td that lands in the second part sets yoondal. For example,
            // with code 4 and td = 35, the 29-day month is passed and td = 6 falls inside the
            // 30-day leap month.
            while (true) {
                if (_info_array[lunar_month, lunar_year] <= 2) {
                    nn = _info_array[lunar_month, lunar_year] + 28;
                    if (td <= nn) {
                        break;
                    }
                    td -= nn;
                    lunar_year++;
                } else {
                    switch (_info_array[lunar_month, lunar_year]) {
                        case 3:
                            last_day = 29;
                            current_day = 29;
                            break;
                        case 4:
                            last_day = 29;
                            current_day = 30;
                            break;
                        case 5:
                            last_day = 30;
                            current_day = 29;
                            break;
                        case 6:
                            last_day = 30;
                            current_day = 30;
                            break;
                    }
                    if (td <= last_day) {
                        break;
                    }
                    td -= last_day;
                    if (td <= current_day) {
                        yoondal = true;
                        break;
                    }
                    td -= current_day;
                    lunar_year++;
                }
            }

            // Turns the zero-based row and column counters into the calendar year and a 1–12 month
            // number; td is now the day within that month.
            lunar_month += 1841;
            lunar_year += 1;

            // The condition is false only for years divisible by 100 but not by 400 (for example
            // 1900), and only then is the day reduced by one.
            if ((Year % 400 == 0) || (Year % 100 != 0) || (Year % 4 == 0)) {
                solar_day = (int)td;
            } else {
                solar_day = (int)td - 1;
            }

            // Cyclic indices come from the absolute day count: xs % 7 picks the weekday, and (xs +
            // 4) % 10 and (xs + 2) % 12 pick the day's entries in _info_gan and _info_gee. The
            // year's entries come from the lunar year instead, so 1841 gives ns = 7 and nd = 1.
            day = (int)(xs % 7);
            nday = (int)((xs + 4) % 10);
            nn = (int)((xs + 2) % 12);
            ns = (lunar_month + 6) % 10;
            nd = (lunar_month + 8) % 12;


            lunar.day = solar_day;
            // The h_ and c_ fields are built from parallel tables indexed the same way; h_ddi uses
            // nd, the same index as the second part of the year string.
            lunar.h_ddi = _info_ddi[nd].ToString();
            lunar.h_day1  = _info_week[day].ToString();
            lunar.h_day2  = _info_gan[nday].ToString();
            lunar.h_day2 += _info_gee[nn].ToString();
            lunar.h_year  = _info_gan[ns].ToString();
            lunar.h_year += _info_gee[nd].ToString();
            lunar.c_day1 = _info_week2[day].ToString();
            lunar.c_day2 = _info_gan2[nday].ToString();
            lunar.c_day2 += _info_gee2[nn].ToString();
            lunar.c_year = _info_gan2[ns].ToString();
            lunar.c_year += _info_gee2[nd].ToString();
            lunar.isyoondal = yoondal;
            // The names are swapped here: lunar.month takes lunar_year (the month number) and
            // year_lunar takes lunar_month (the year). year_dangi is the solar year plus 2333, so
            // 2000 gives 4333.
            lunar.month = lunar_year;
            lunar.year_dangi = year + 2333;
            lunar.year_lunar = lunar_month;
            lunar.dayofweek = day;

            return true;
        }

        /// <summary>
        /// Counts days from the table's first lunar day to the requested one, moves the count so it
        /// starts at solar year 1841, and then takes off solar years and months to get the solar
        /// date. Leaf selects the leap month when the month has one. On bad input it shows a
        /// message box and returns false.
        /// </summary>
        bool LunarToSolar(int Year, int Month, int Day, bool Leaf, ref solar_t solar) {
            if (Year < 1841 || 2043 < Year) {
                MessageBox.Show("음력 관련 년도는 1841 ~ 2043 년까지만 지원합니다.", "알림");
                return false;
            }

            if (Month < 1 || 12 < Month) {
                MessageBox.Show("1 ~ 12 사이의 월을 입력하세요.", "알림");
                return false;
            }
            
            int year = Year, month = Month;
            int m, n, lunar_day, mstrd, year2, month2, day, current_day, day2;
            long td;
            bool current_day_exist;

            year = Year;
            month = Month;
            year2 = year - 1841;
            month2 = month - 1;
            current_day = 0;
            current_day_exist = false;

            // Only codes 3–6 have a leap month; for codes 1 and 2, Leaf is ignored and the regular
            // month is used.
            if (_info_array[year2, month2] > 2) {
                if (Leaf) {
                    current_day_exist = true;
                } else {
                    current_day_exist = false;
                }
            }

            // Month length for the Day check: the leap part is 29 for codes 3 and 5 and 30 for 4
            // and 6; the regular part is 29 for 1, 3 and 4 and 30 for 2, 5 and 6. A code outside
            // 1–6 leaves current_day at 0, so every Day is rejected.
            if (current_day_exist == true) {
                switch (_info_array[year2, month2]) {
                    case 3:
                    case 5:
                        current_day = 29;
                        break;
                    case 4:
                    case 6:
                        current_day = 30;
                        break;
                }
            } else {
                switch (_info_array[year2, month2]) {
                    case 1:
                    case 3:
                    case 4:
                        current_day = 29;
                        break;
                    case 2:
                    case 5:
                    case 6:
                        current_day = 30;
                        break;
                }
            }

            if (Day < 1 || current_day < Day) {
                MessageBox.Show("1 ~ " + current_day.ToString() + " 사이의 날짜를 입력하십시오.", "알림");
                return false;
            }

            lunar_day = Day;
            td = 0;

            // Adds the days of every full table year before the requested one, using the same
            // code-to-days mapping as SolarToLunar's row totals.
            for (m = 0; m < year2; m++) {
                for (n = 0; n < 12; n++) {
                    switch (_info_array[m, n]) {
                        case 1:
                            td += 29;
                            break;
                        case 2:
                            td += 30;
                            break;
                        case 3:
                            td += 58;
                            break;
                        case 4:
                            td += 59;
                            break;
                        case 5:
                            td += 59;
                            break;
                        case 6:
                            td += 60;
                            break;
                    }
                }
            }

            // Then adds the earlier months of the same year, each together with its leap month if
            // it has one.
            for (n = 0; n < month2; n++) {
                switch (_info_array[year2, n]) {
                    case 1:
                        td = td + 29;
                        break;
                    case 2:
                        td = td + 30;
                        break;
                    case 3:
                        td = td + 58;
                        break;
                    case 4:
                        td = td + 59;
                        break;
                    case 5:
                        td = td + 59;
                        break;
                    case 6:
                        td = td + 60;
                        break;
                }
            }

            // For a leap date, the regular month before it is also counted: 29 days for codes 3
            // and 4, 30 for codes 5 and 6.
            if (current_day_exist == true) {
                switch (_info_array[year2, month2]) {
                    case 3:
                    case 4:
                        td = td + 29;
                        break;
                    case 5:
                    case 6:
                        td = td + 30;
                        break;
                }
            }

            // td is now the 1-based lunar day index plus 22, read as a day number within solar
            // years counted from 1841; the table's first day gives td = 23, which is day 23 of
            // solar year 1841.
            td = td + lunar_day + 22;
            day2 = 1840;

            // Takes off whole solar years, 366 days for Gregorian leap years and 365 otherwise,
            // until td fits; day keeps the length of the year that was found.
            while (true) {
                day2 += 1;
                if (((day2 % 400 == 0) || ((day2 % 100 != 0) && (day2 % 4 == 0)))) {
                    mstrd = 1;
                } else {
                    mstrd = 0;
                }
                if (mstrd > 0) {
                    day = 366;
                } else {
                    day = 365;
                }
                if (td <= day) {
                    break;
                } else {
                    td = td - day;
                }
            }

            year = day2;
            // Writes February's length into the shared _info_month array (366 - 337 = 29, 365 -
            // 337 = 28); the month loop below and later readers of the array see this value.
            _info_month[1] = day - 337;
            month = 0;

            // Takes off month lengths from January on until td falls within a month; month ends as
            // 1–12 and td as the day of that month.
            while (true) {
                month++;
                if (td <= _info_month[month - 1]) {
                    break;
                } else {
                    td = td - _info_month[month - 1];
                }
            }

            month2 = month;
            day2 = (int)td;
            // Recomputes the absolute day count the same way as xs in SolarToLunar, so the weekday
            // index from % 7 matches the one that method returns.
            td = year - 1;
            td = td * 365 + td / 4 - td / 100 + td / 400;

            for (m = 0; m < month2 - 1; m++) {
                td = td + _info_month[m];
            }

            td = td + day2;
            
            day = (int)td % 7;
            
            solar.year  = year;
            solar.month = month2;
            solar.day =day2;
            solar.dayofweek = day;
      

            return true;
        }
        #endregion


        /// <summary>
        /// When ii_treeChild is 0, the label change is wrapped in dw_list redraw off and on
        /// followed by a refresh; otherwise the label ends hidden whatever ab_view says.
        /// </summary>
        private void setDwNoticeView(bool ab_view)
        {
            if (ii_treeChild == 0)
            {
                dw_list.SetRedrawOff();
            }

            if (ab_view)
            {
                labelSubNotice.Visible = true;
            }
            else
            {
                labelSubNotice.Visible = false;
            }

            if (ii_treeChild == 0)
            {
                dw_list.SetRedrawOn();
                dw_list.Refresh();
            }
            else
            {
                labelSubNotice.Visible = false;
            }
        }

        private void listView1_ItemActivate(object sender, System.EventArgs e)
        {

        }

        private void button2_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Walks up from the given node through treeParent links, one query per level, joining
        /// names root-first with ⇒ until a parent of 0 is reached. It then drops the root's name
        /// and puts - in front of the rest when the last type read (the topmost node's) is 지출, and
        /// + otherwise.
        /// </summary>
        private string getFullTreePath(long ai_treeID)
        {
            string ls_sql = "";
            string ls_name = "";
            string ls_id = ai_treeID.ToString();
            string ls_type = "";
            int ii_haed = -99;
            int ai;
            bool ib_new_conn = false;

            // The connection is opened only if it was closed, but it is closed at the end either
            // way.
            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                ib_new_conn = true;
            }
            if (ib_new_conn) { this.oleDbConnection1.Open(); }

            // Convert.ToInt32 on the string form throws OverflowException for ids outside the int
            // range.
            ai = System.Convert.ToInt32(ls_id);

            ls_type = "지출";
            ls_name = "";

            while (ai != 0)
            {
                ls_sql =  " select ";
                ls_sql += "		treeParent, treeName, treeType ";
                ls_sql += "	from ";
                ls_sql += "		treeTable ";
                ls_sql += " where ";
                // OLE DB binds ? placeholders by position, so the parameter name @treeID plays no
                // part in matching.
                ls_sql +=  "		treeID = ?";
                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@treeID", ai);
                System.Data.OleDb.OleDbDataReader reader = oleDbCommand1.ExecuteReader();
               
                // A missing row ends the walk and replaces the whole path built so far with the
                // notice text.
                if (reader.HasRows == false)
                {
                    ai = 0;
                    reader.Close();
                    ls_name = " [삭제된 항목] 항목 정리가 필요합니다!";
                }
                else
                {   while(reader.Read())
                    {
                        // Each level's name goes in front, so walking C→B→A gives the string
                        // A⇒B⇒C.
                        if (ls_name.Trim().Length != 0)
                        {
                            ls_name = reader.GetString(1) + "⇒" + ls_name;
                        }
                        else
                        {
                            ls_name = reader.GetString(1);
                        }

                        ai = reader.GetInt32(0);
                        ls_type = reader.GetString(2);
                    }
                }

                reader.Close();
            }

            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            // The root is removed only when a separator exists, that is, when there are two or
            // more levels: A⇒B⇒C becomes B⇒C and then -B⇒C or +B⇒C. A single name or the notice
            // text is returned unchanged, with no sign.
            ii_haed = ls_name.IndexOf("⇒", 0);
            if (ii_haed > 0)
            {
                // ⇒ is one char, so ii_haed + 1 starts just after it.
                ls_name = ls_name.Substring(ii_haed + 1, ls_name.Length - ii_haed - 1);
                if (ls_type == "지출")
                {
                    ls_name = "-" + ls_name;
                }
                else
                {
                    ls_name = "+" + ls_name;
                }
            }

            return ls_name;
        }


        /// <summary>
        /// Uses the same upward walk as getFullTreePath but returns the whole chain, including the
        /// root, with no sign added.
        /// </summary>
        private string getFullTreePath2(long ai_treeID)
        {
            string ls_sql = "";

            string ls_name = "";

            string ls_id = ai_treeID.ToString();
            int ai;

            bool ib_new_conn = false;

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                ib_new_conn = true;
            }
            if (ib_new_conn) { this.oleDbConnection1.Open(); }
           
            ai = System.Convert.ToInt32(ls_id);

            ls_name = "";

            while (ai != 0)
            {
                ls_sql =  " select ";
                ls_sql += "		treeParent, treeName, treeType ";
                ls_sql += "	from ";
                ls_sql += "		treeTable ";
                ls_sql += " where ";
                ls_sql +=  "		treeID = ?";
                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@treeID", ai);
                System.Data.OleDb.OleDbDataReader reader = oleDbCommand1.ExecuteReader();
               
                if (reader.HasRows == false)
                {
                    ai = 0;
                    reader.Close();
                    ls_name = " [삭제된 항목] 항목 정리가 필요합니다!";
                }
                else
                {   while(reader.Read())
                    {
                        if (ls_name.Trim().Length != 0)
                        {
                            ls_name = reader.GetString(1) + "⇒" + ls_name;
                        }
                        else
                        {
                            ls_name = reader.GetString(1);
                        }

                        ai = reader.GetInt32(0);
                        string ls_type = reader.GetString(2);
                    }
                }

                reader.Close();
            }

            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            return ls_name;
        }
    }
}
