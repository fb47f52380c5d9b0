/*
 * Drives a month calendar form laid out as a grid of 37 cells, each built from parallel controls
 * for date, background, icon, lunar text, two titles and two data labels. The load handler gathers
 * those controls into lists ordered by cell. It then works out the year, the month and the weekday
 * of the month's first day, and highlights a cell. Throughout this code a day maps to a cell index
 * as the day number plus the first day's Sunday-based weekday minus one. The year and month combo
 * boxes rebuild the grid through makeCalendar and reselect day 1, while selectDay moves the
 * highlight, records the chosen day and weekday, and reloads the memo. Per-cell click handlers
 * turn a cell's date into an eight-digit yyyymmdd key for showMiniNote, and the entry button opens
 * a modal FormNoteInput for the selected day.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Net.Sockets;
using System.Security.Cryptography;
namespace mideNix
{
	/// <summary>
	/// Summary description for FormNoteCalendar.
	/// </summary>
	public partial class FormNoteCalendar : System.Windows.Forms.Form
	{

		/// <summary>
		/// Runs when the form loads. The 37-entry lists built first must exist before setToday or
		/// any combo box change reaches selectDay, because selectDay indexes ial_dayBg by cell
		/// position; entry k of every list is the control for grid cell k.
		/// </summary>
		void FormNoteCalendar_Load(object sender, System.EventArgs e)
		{
            // Controls are added in cell order 0 to 36, so list position equals cell index;
            // reordering an entry would put that day's content and highlight on the wrong control.
            ial_dayDate = new System.Collections.ArrayList();
            ial_dayDate.Add(this.dayDate0);
            ial_dayDate.Add(this.dayDate1);
            ial_dayDate.Add(this.dayDate2);
            ial_dayDate.Add(this.dayDate3);
            ial_dayDate.Add(this.dayDate4);
            ial_dayDate.Add(this.dayDate5);
            ial_dayDate.Add(this.dayDate6);
            ial_dayDate.Add(this.dayDate7);
            ial_dayDate.Add(this.dayDate8);
            ial_dayDate.Add(this.dayDate9);
            ial_dayDate.Add(this.dayDate10);
            ial_dayDate.Add(this.dayDate11);
            ial_dayDate.Add(this.dayDate12);
            ial_dayDate.Add(this.dayDate13);
            ial_dayDate.Add(this.dayDate14);
            ial_dayDate.Add(this.dayDate15);
            ial_dayDate.Add(this.dayDate16);
            ial_dayDate.Add(this.dayDate17);
            ial_dayDate.Add(this.dayDate18);
            ial_dayDate.Add(this.dayDate19);
            ial_dayDate.Add(this.dayDate20);
            ial_dayDate.Add(this.dayDate21);
            ial_dayDate.Add(this.dayDate22);
            ial_dayDate.Add(this.dayDate23);
            ial_dayDate.Add(this.dayDate24);
            ial_dayDate.Add(this.dayDate25);
            ial_dayDate.Add(this.dayDate26);
            ial_dayDate.Add(this.dayDate27);
            ial_dayDate.Add(this.dayDate28);
            ial_dayDate.Add(this.dayDate29);
            ial_dayDate.Add(this.dayDate30);
            ial_dayDate.Add(this.dayDate31);
            ial_dayDate.Add(this.dayDate32);
            ial_dayDate.Add(this.dayDate33);
            ial_dayDate.Add(this.dayDate34);
            ial_dayDate.Add(this.dayDate35);
            ial_dayDate.Add(this.dayDate36);

            // selectDay casts these entries to Label and sets ImageIndex 0 on the previously
            // selected cell and 1 on the newly selected one, so each dayBg control must be a
            // Label.
            ial_dayBg = new System.Collections.ArrayList();
            ial_dayBg.Add(this.dayBg0);
            ial_dayBg.Add(this.dayBg1);
            ial_dayBg.Add(this.dayBg2);
            ial_dayBg.Add(this.dayBg3);
            ial_dayBg.Add(this.dayBg4);
            ial_dayBg.Add(this.dayBg5);
            ial_dayBg.Add(this.dayBg6);
            ial_dayBg.Add(this.dayBg7);
            ial_dayBg.Add(this.dayBg8);
            ial_dayBg.Add(this.dayBg9);
            ial_dayBg.Add(this.dayBg10);
            ial_dayBg.Add(this.dayBg11);
            ial_dayBg.Add(this.dayBg12);
            ial_dayBg.Add(this.dayBg13);
            ial_dayBg.Add(this.dayBg14);
            ial_dayBg.Add(this.dayBg15);
            ial_dayBg.Add(this.dayBg16);
            ial_dayBg.Add(this.dayBg17);
            ial_dayBg.Add(this.dayBg18);
            ial_dayBg.Add(this.dayBg19);
            ial_dayBg.Add(this.dayBg20);
            ial_dayBg.Add(this.dayBg21);
            ial_dayBg.Add(this.dayBg22);
            ial_dayBg.Add(this.dayBg23);
            ial_dayBg.Add(this.dayBg24);
            ial_dayBg.Add(this.dayBg25);
            ial_dayBg.Add(this.dayBg26);
            ial_dayBg.Add(this.dayBg27);
            ial_dayBg.Add(this.dayBg28);
            ial_dayBg.Add(this.dayBg29);
            ial_dayBg.Add(this.dayBg30);
            ial_dayBg.Add(this.dayBg31);
            ial_dayBg.Add(this.dayBg32);
            ial_dayBg.Add(this.dayBg33);
            ial_dayBg.Add(this.dayBg34);
            ial_dayBg.Add(this.dayBg35);
            ial_dayBg.Add(this.dayBg36);

            ial_dayIcon = new System.Collections.ArrayList();
            ial_dayIcon.Add(this.dayIcon0);
            ial_dayIcon.Add(this.dayIcon1);
            ial_dayIcon.Add(this.dayIcon2);
            ial_dayIcon.Add(this.dayIcon3);
            ial_dayIcon.Add(this.dayIcon4);
            ial_dayIcon.Add(this.dayIcon5);
            ial_dayIcon.Add(this.dayIcon6);
            ial_dayIcon.Add(this.dayIcon7);
            ial_dayIcon.Add(this.dayIcon8);
            ial_dayIcon.Add(this.dayIcon9);
            ial_dayIcon.Add(this.dayIcon10);
            ial_dayIcon.Add(this.dayIcon11);
            ial_dayIcon.Add(this.dayIcon12);
            ial_dayIcon.Add(this.dayIcon13);
            ial_dayIcon.Add(this.dayIcon14);
            ial_dayIcon.Add(this.dayIcon15);
            ial_dayIcon.Add(this.dayIcon16);
            ial_dayIcon.Add(this.dayIcon17);
            ial_dayIcon.Add(this.dayIcon18);
            ial_dayIcon.Add(this.dayIcon19);
            ial_dayIcon.Add(this.dayIcon20);
            ial_dayIcon.Add(this.dayIcon21);
            ial_dayIcon.Add(this.dayIcon22);
            ial_dayIcon.Add(this.dayIcon23);
            ial_dayIcon.Add(this.dayIcon24);
            ial_dayIcon.Add(this.dayIcon25);
            ial_dayIcon.Add(this.dayIcon26);
            ial_dayIcon.Add(this.dayIcon27);
            ial_dayIcon.Add(this.dayIcon28);
            ial_dayIcon.Add(this.dayIcon29);
            ial_dayIcon.Add(this.dayIcon30);
            ial_dayIcon.Add(this.dayIcon31);
            ial_dayIcon.Add(this.dayIcon32);
            ial_dayIcon.Add(this.dayIcon33);
            ial_dayIcon.Add(this.dayIcon34);
            ial_dayIcon.Add(this.dayIcon35);
            ial_dayIcon.Add(this.dayIcon36);

            ial_dayLunar = new System.Collections.ArrayList();
            ial_dayLunar.Add(this.dayLunar0);
            ial_dayLunar.Add(this.dayLunar1);
            ial_dayLunar.Add(this.dayLunar2);
            ial_dayLunar.Add(this.dayLunar3);
            ial_dayLunar.Add(this.dayLunar4);
            ial_dayLunar.Add(this.dayLunar5);
            ial_dayLunar.Add(this.dayLunar6);
            ial_dayLunar.Add(this.dayLunar7);
            ial_dayLunar.Add(this.dayLunar8);
            ial_dayLunar.Add(this.dayLunar9);
            ial_dayLunar.Add(this.dayLunar10);
            ial_dayLunar.Add(this.dayLunar11);
            ial_dayLunar.Add(this.dayLunar12);
            ial_dayLunar.Add(this.dayLunar13);
            ial_dayLunar.Add(this.dayLunar14);
            ial_dayLunar.Add(this.dayLunar15);
            ial_dayLunar.Add(this.dayLunar16);
            ial_dayLunar.Add(this.dayLunar17);
            ial_dayLunar.Add(this.dayLunar18);
            ial_dayLunar.Add(this.dayLunar19);
            ial_dayLunar.Add(this.dayLunar20);
            ial_dayLunar.Add(this.dayLunar21);
            ial_dayLunar.Add(this.dayLunar22);
            ial_dayLunar.Add(this.dayLunar23);
            ial_dayLunar.Add(this.dayLunar24);
            ial_dayLunar.Add(this.dayLunar25);
            ial_dayLunar.Add(this.dayLunar26);
            ial_dayLunar.Add(this.dayLunar27);
            ial_dayLunar.Add(this.dayLunar28);
            ial_dayLunar.Add(this.dayLunar29);
            ial_dayLunar.Add(this.dayLunar30);
            ial_dayLunar.Add(this.dayLunar31);
            ial_dayLunar.Add(this.dayLunar32);
            ial_dayLunar.Add(this.dayLunar33);
            ial_dayLunar.Add(this.dayLunar34);
            ial_dayLunar.Add(this.dayLunar35);
            ial_dayLunar.Add(this.dayLunar36);

            ial_dayTitleA = new System.Collections.ArrayList();
            ial_dayTitleA.Add(this.dayTitleA0);
            ial_dayTitleA.Add(this.dayTitleA1);
            ial_dayTitleA.Add(this.dayTitleA2);
            ial_dayTitleA.Add(this.dayTitleA3);
            ial_dayTitleA.Add(this.dayTitleA4);
            ial_dayTitleA.Add(this.dayTitleA5);
            ial_dayTitleA.Add(this.dayTitleA6);
            ial_dayTitleA.Add(this.dayTitleA7);
            ial_dayTitleA.Add(this.dayTitleA8);
            ial_dayTitleA.Add(this.dayTitleA9);
            ial_dayTitleA.Add(this.dayTitleA10);
            ial_dayTitleA.Add(this.dayTitleA11);
            ial_dayTitleA.Add(this.dayTitleA12);
            ial_dayTitleA.Add(this.dayTitleA13);
            ial_dayTitleA.Add(this.dayTitleA14);
            ial_dayTitleA.Add(this.dayTitleA15);
            ial_dayTitleA.Add(this.dayTitleA16);
            ial_dayTitleA.Add(this.dayTitleA17);
            ial_dayTitleA.Add(this.dayTitleA18);
            ial_dayTitleA.Add(this.dayTitleA19);
            ial_dayTitleA.Add(this.dayTitleA20);
            ial_dayTitleA.Add(this.dayTitleA21);
            ial_dayTitleA.Add(this.dayTitleA22);
            ial_dayTitleA.Add(this.dayTitleA23);
            ial_dayTitleA.Add(this.dayTitleA24);
            ial_dayTitleA.Add(this.dayTitleA25);
            ial_dayTitleA.Add(this.dayTitleA26);
            ial_dayTitleA.Add(this.dayTitleA27);
            ial_dayTitleA.Add(this.dayTitleA28);
            ial_dayTitleA.Add(this.dayTitleA29);
            ial_dayTitleA.Add(this.dayTitleA30);
            ial_dayTitleA.Add(this.dayTitleA31);
            ial_dayTitleA.Add(this.dayTitleA32);
            ial_dayTitleA.Add(this.dayTitleA33);
            ial_dayTitleA.Add(this.dayTitleA34);
            ial_dayTitleA.Add(this.dayTitleA35);
            ial_dayTitleA.Add(this.dayTitleA36);

            ial_dayTitleB = new System.Collections.ArrayList();
            ial_dayTitleB.Add(this.dayTitleB0);
            ial_dayTitleB.Add(this.dayTitleB1);
            ial_dayTitleB.Add(this.dayTitleB2);
            ial_dayTitleB.Add(this.dayTitleB3);
            ial_dayTitleB.Add(this.dayTitleB4);
            ial_dayTitleB.Add(this.dayTitleB5);
            ial_dayTitleB.Add(this.dayTitleB6);
            ial_dayTitleB.Add(this.dayTitleB7);
            ial_dayTitleB.Add(this.dayTitleB8);
            ial_dayTitleB.Add(this.dayTitleB9);
            ial_dayTitleB.Add(this.dayTitleB10);
            ial_dayTitleB.Add(this.dayTitleB11);
            ial_dayTitleB.Add(this.dayTitleB12);
            ial_dayTitleB.Add(this.dayTitleB13);
            ial_dayTitleB.Add(this.dayTitleB14);
            ial_dayTitleB.Add(this.dayTitleB15);
            ial_dayTitleB.Add(this.dayTitleB16);
            ial_dayTitleB.Add(this.dayTitleB17);
            ial_dayTitleB.Add(this.dayTitleB18);
            ial_dayTitleB.Add(this.dayTitleB19);
            ial_dayTitleB.Add(this.dayTitleB20);
            ial_dayTitleB.Add(this.dayTitleB21);
            ial_dayTitleB.Add(this.dayTitleB22);
            ial_dayTitleB.Add(this.dayTitleB23);
            ial_dayTitleB.Add(this.dayTitleB24);
            ial_dayTitleB.Add(this.dayTitleB25);
            ial_dayTitleB.Add(this.dayTitleB26);
            ial_dayTitleB.Add(this.dayTitleB27);
            ial_dayTitleB.Add(this.dayTitleB28);
            ial_dayTitleB.Add(this.dayTitleB29);
            ial_dayTitleB.Add(this.dayTitleB30);
            ial_dayTitleB.Add(this.dayTitleB31);
            ial_dayTitleB.Add(this.dayTitleB32);
            ial_dayTitleB.Add(this.dayTitleB33);
            ial_dayTitleB.Add(this.dayTitleB34);
            ial_dayTitleB.Add(this.dayTitleB35);
            ial_dayTitleB.Add(this.dayTitleB36);

            ial_dayDataA = new System.Collections.ArrayList();
            ial_dayDataA.Add(this.dayDataA0);
            ial_dayDataA.Add(this.dayDataA1);
            ial_dayDataA.Add(this.dayDataA2);
            ial_dayDataA.Add(this.dayDataA3);
            ial_dayDataA.Add(this.dayDataA4);
            ial_dayDataA.Add(this.dayDataA5);
            ial_dayDataA.Add(this.dayDataA6);
            ial_dayDataA.Add(this.dayDataA7);
            ial_dayDataA.Add(this.dayDataA8);
            ial_dayDataA.Add(this.dayDataA9);
            ial_dayDataA.Add(this.dayDataA10);
            ial_dayDataA.Add(this.dayDataA11);
            ial_dayDataA.Add(this.dayDataA12);
            ial_dayDataA.Add(this.dayDataA13);
            ial_dayDataA.Add(this.dayDataA14);
            ial_dayDataA.Add(this.dayDataA15);
            ial_dayDataA.Add(this.dayDataA16);
            ial_dayDataA.Add(this.dayDataA17);
            ial_dayDataA.Add(this.dayDataA18);
            ial_dayDataA.Add(this.dayDataA19);
            ial_dayDataA.Add(this.dayDataA20);
            ial_dayDataA.Add(this.dayDataA21);
            ial_dayDataA.Add(this.dayDataA22);
            ial_dayDataA.Add(this.dayDataA23);
            ial_dayDataA.Add(this.dayDataA24);
            ial_dayDataA.Add(this.dayDataA25);
            ial_dayDataA.Add(this.dayDataA26);
            ial_dayDataA.Add(this.dayDataA27);
            ial_dayDataA.Add(this.dayDataA28);
            ial_dayDataA.Add(this.dayDataA29);
            ial_dayDataA.Add(this.dayDataA30);
            ial_dayDataA.Add(this.dayDataA31);
            ial_dayDataA.Add(this.dayDataA32);
            ial_dayDataA.Add(this.dayDataA33);
            ial_dayDataA.Add(this.dayDataA34);
            ial_dayDataA.Add(this.dayDataA35);
            ial_dayDataA.Add(this.dayDataA36);

            ial_dayDataB = new System.Collections.ArrayList();
            ial_dayDataB.Add(this.dayDataB0);
            ial_dayDataB.Add(this.dayDataB1);
            ial_dayDataB.Add(this.dayDataB2);
            ial_dayDataB.Add(this.dayDataB3);
            ial_dayDataB.Add(this.dayDataB4);
            ial_dayDataB.Add(this.dayDataB5);
            ial_dayDataB.Add(this.dayDataB6);
            ial_dayDataB.Add(this.dayDataB7);
            ial_dayDataB.Add(this.dayDataB8);
            ial_dayDataB.Add(this.dayDataB9);
            ial_dayDataB.Add(this.dayDataB10);
            ial_dayDataB.Add(this.dayDataB11);
            ial_dayDataB.Add(this.dayDataB12);
            ial_dayDataB.Add(this.dayDataB13);
            ial_dayDataB.Add(this.dayDataB14);
            ial_dayDataB.Add(this.dayDataB15);
            ial_dayDataB.Add(this.dayDataB16);
            ial_dayDataB.Add(this.dayDataB17);
            ial_dayDataB.Add(this.dayDataB18);
            ial_dayDataB.Add(this.dayDataB19);
            ial_dayDataB.Add(this.dayDataB20);
            ial_dayDataB.Add(this.dayDataB21);
            ial_dayDataB.Add(this.dayDataB22);
            ial_dayDataB.Add(this.dayDataB23);
            ial_dayDataB.Add(this.dayDataB24);
            ial_dayDataB.Add(this.dayDataB25);
            ial_dayDataB.Add(this.dayDataB26);
            ial_dayDataB.Add(this.dayDataB27);
            ial_dayDataB.Add(this.dayDataB28);
            ial_dayDataB.Add(this.dayDataB29);
            ial_dayDataB.Add(this.dayDataB30);
            ial_dayDataB.Add(this.dayDataB31);
            ial_dayDataB.Add(this.dayDataB32);
            ial_dayDataB.Add(this.dayDataB33);
            ial_dayDataB.Add(this.dayDataB34);
            ial_dayDataB.Add(this.dayDataB35);
            ial_dayDataB.Add(this.dayDataB36);


            is_lunarDay = new string[31];

            // Year choices run from 2005 to 2040 inclusive, 36 items, so a year's item index is
            // the year minus 2005; both handlers and both SelectedIndex assignments rely on that
            // offset, and a year outside the range gives an index the combo box rejects with
            // ArgumentOutOfRangeException.
            for (int i = 2005; i < 2041; i++)
            {
                this.comboBoxYear.Items.Add(i);
            }

            if (ii_year == 1) // 처음 시작 시...
            {
                // Builds today's date as an eight-digit yyyymmdd string by zero-padding month and
                // day, e.g. 7 March 2024 becomes "20240307".
                is_today = System.DateTime.Now.Year.ToString();
                if (System.DateTime.Now.Month < 10)
                {
                    is_today += "0" + System.DateTime.Now.Month.ToString();
                }
                else
                {
                    is_today += System.DateTime.Now.Month.ToString();
                }
                if (System.DateTime.Now.Day < 10)
                {
                    is_today += "0" + System.DateTime.Now.Day.ToString();
                }
                else
                {
                    is_today += System.DateTime.Now.Day.ToString();
                }
                // Splitting the string back up through Convert.ToInt32 drops the leading zeros, so
                // the example gives is_month "3" and is_day "7"; the click handlers later re-pad
                // such one-character values.
                is_year = is_today.Substring(0, 4);
                is_month = Convert.ToInt32(is_today.Substring(4, 2)).ToString();
                is_day = Convert.ToInt32(is_today.Substring(6, 2)).ToString();
                // is_week holds the English DayOfWeek name of the month's first day, not of today;
                // getWeek turns it into the column offset used for every cell index. For March
                // 2024 it is "Friday", offset 5.
                System.DateTime dtest = new System.DateTime(Convert.ToInt32(is_year), Convert.ToInt32(is_month), 1);
                is_week = dtest.DayOfWeek.ToString();

                // Selects this year's item, e.g. 2024 gives index 19.
                this.comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2005; 
            }
            else
            {
                // Any other ii_year value, together with ii_month, names the month to open on; the
                // key is built the same way but always for day 1. ii_month must be 1 to 12, or the
                // DateTime constructor throws.
                is_today = ii_year.ToString();
                if (ii_month < 10)
                {
                    is_today += "0" + ii_month.ToString();
                }
                else
                {
                    is_today += ii_month.ToString();
                }
                is_today += "01";
                is_year = is_today.Substring(0, 4);
                is_month = Convert.ToInt32(is_today.Substring(4, 2)).ToString();
                // Here is_day keeps its leading zero ("01"); Convert.ToInt32 in setToday still
                // reads it as 1.
                is_day = "01";
                DateTime dtest = new System.DateTime(ii_year, ii_month, 1);
                is_week = dtest.DayOfWeek.ToString();

                this.comboBoxYear.SelectedIndex = ii_year - 2005;
            }

            // An already open connection is used as it is. Open is outside the try block, so a
            // failure to open leaves the load handler with an exception.
            if (oleDbConnection2.State == System.Data.ConnectionState.Closed)
            {
                oleDbConnection2.Open();
            }


            //현재 사용자 수정일 확인...
            string type_select = " select ";
            type_select += "		updateDate ";
            type_select += "	from ";
            type_select += "		lanrerelSetUpTable ";

            // Reads updateDate from lanrerelSetUpTable as a single scalar; the value is converted
            // to a string and not stored.
            oleDbCommand1 = new OleDbCommand(type_select, oleDbConnection2);

            // Any failure is shown in a message box and loading continues. This includes an empty
            // table, where ExecuteScalar returns null and ToString then throws
            // NullReferenceException.
            try
            {
                oleDbCommand1.ExecuteScalar().ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Command and connection are released after the try block, so the connection is closed
            // whether the query succeeded or not.
            oleDbCommand1.Dispose();
            oleDbConnection2.Close();



			// Highlights the cell for is_day using is_week; unlike setDayClick it does not rebuild
			// the grid through makeCalendar first.
			setToday();

            // Clears the guard so the month and year handlers stop ignoring changes. If
            // comboBoxMonth_SelectedIndexChanged is attached to comboBoxMonth and the index
            // actually changes, the assignment at the end of this method rebuilds the calendar and
            // moves the selection to day 1.
            ib_comboBoxChk = false; 
            comboBox1.SelectedIndex = 1;
            makeStatus();

            // Moves the form 20 pixels up from where it currently sits, keeping X.
            this.SetDesktopLocation(this.Location.X, this.Location.Y - 20);

            // ii_year above 1 means a month was given; otherwise today's month is chosen. A
            // month's item index is the month minus 1, e.g. March is index 2.
            if (ii_year > 1)
            {
                comboBoxMonth.SelectedIndex = ii_month - 1;
            }
            else
            {
                comboBoxMonth.SelectedIndex = System.DateTime.Now.Month - 1;
            }
				
		}

        /// <summary>
        /// Rebuilds the grid for the stored year, month and first weekday, then highlights the
        /// stored day. Both the cell index and a copy of is_day are taken before makeCalendar runs,
        /// and is_day is written back afterwards, so the day shown is the one in force before the
        /// rebuild whatever that call does to is_day. Example: day 15 of a month starting Wednesday
        /// (3) gives cell 15 + 3 - 1 = 17.
        /// </summary>
        public void setDayClick()
        {
            string ls_day = is_day;
            int li_point = Convert.ToInt32(is_day) + getWeek(is_week) - 1;
            makeCalendar(Convert.ToInt32(is_year), Convert.ToInt32(is_month), is_week);
            is_day = ls_day;
            selectDay(li_point);
            
        }

		/// <summary>
		/// Highlights the cell of is_day without rebuilding the grid; with is_day "7" and is_week
		/// "Friday" the cell is 7 + 5 - 1 = 11. is_day must hold a number, or Convert.ToInt32
		/// throws.
		/// </summary>
		public void setToday()
		{
            string ls_day = is_day;
            int li_point = Convert.ToInt32(is_day) + getWeek(is_week) - 1;
            is_day = ls_day;
            selectDay(li_point);
		}

		/// <summary>
		/// Selection routine used by load, the combo handlers and cell clicks. ai_point must be 0
		/// to 36, or indexing ial_dayBg throws ArgumentOutOfRangeException. It must also map back
		/// to a real day of the current month, or the DateTime constructor throws.
		/// </summary>
		private void selectDay(int ai_point)
		{
            // Scroll bars are cleared first; readMemo, which fills the memo for the new day, runs
            // last.
            this.textBoxMemo.ScrollBars = ScrollBars.None;

            // ii_oldPoint of -1 means no cell is highlighted yet. Otherwise the previous cell's
            // image is reset before the new one is set, so selections made through this method
            // leave one highlighted cell.
            if (ii_oldPoint != -1)
			{
                ((Label)(ial_dayBg[ii_oldPoint])).ImageIndex = 0;
			}
            ((Label)(ial_dayBg[ai_point])).ImageIndex = 1;
			// Kept so the next call can clear this cell's highlight.
			ii_oldPoint = ai_point;
			
			int li_day;
            // Inverts the day-to-cell formula: cell 11 with a Friday start (5) gives day 11 - 5 +
            // 1 = 7.
            li_day = ai_point - getWeek(is_week) + 1;

			// is_day is stored without a leading zero, e.g. "7", which buttonNoteInput_Click pads
			// again when it builds its key.
			is_day = li_day.ToString();

			// Both captions use the unpadded day number followed by the Korean unit for day.
			labelMemoTitle.Text = is_day+" 일";
            this.buttonNoteInput.Text = "   " + is_day + " 일 가계부 입력";

            DateTime dt_key;

			//월,일,주 저장
            dt_key = new DateTime(Convert.ToInt32(this.is_year), Convert.ToInt32(this.is_month), Convert.ToInt32(this.is_day));
            // The selected date's English weekday name goes to is_selectedWeek for
            // getSelectedWeek, and ib_selectChk records that a day has been selected.
            is_selectedWeek = dt_key.DayOfWeek.ToString();
            ib_selectChk = true;

            //텍스트 메모 읽기...
            readMemo();
		}

		/// <summary>
		/// Maps an English DayOfWeek name to the Sunday-based column 0 to 6, the same numbering as
		/// the DayOfWeek enum. Any other string, including null, gives -1; callers add the result
		/// to a day number, so with -1 day 1 maps to cell -1, which ial_dayBg rejects.
		/// </summary>
		private int getWeek(string as_str)
		{
			switch(as_str)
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
        /// Same mapping as getWeek, but to the one-character Korean weekday name, with an empty
        /// string for unknown input.
        /// </summary>
        private string getWeekKor(string as_str)
        {
            switch (as_str)
            {
                case "Sunday": return "일";

                case "Monday": return "월";

                case "Tuesday": return "화";

                case "Wednesday": return "수";

                case "Thursday": return "목";

                case "Friday": return "금";

                case "Saturday": return "토";
                default: return "";

            }
        }

        /// <summary>
        /// Same numbering as getWeek, applied to is_selectedWeek, so it reflects the day last
        /// chosen in selectDay rather than the first day of the month.
        /// </summary>
        public int getSelectedWeek()
        {
            switch (is_selectedWeek)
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

        #region 윈도우 이동...

        /// <summary>
        /// Records the press position in the picture box's own coordinates (e.X, e.Y); the move
        /// handler below treats it as the cursor's offset from the form's top-left corner.
        /// </summary>
        private void pictureBoxBg_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ipt_mousePoint = new Point(e.X, e.Y);
        }

        /// <summary>
        /// While the left button is held, places the form so the recorded offset stays under the
        /// cursor: with the press at (30, 10) and the cursor now at screen (500, 300), the form
        /// moves to (470, 290).
        /// </summary>
        private void pictureBoxBg_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int ws;
                int hs;

                ws = (Control.MousePosition.X - ipt_mousePoint.X);
                hs = (Control.MousePosition.Y - ipt_mousePoint.Y);

                this.SetDesktopLocation(ws, hs);
            }
        }
        #endregion

		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

        /// <summary>
        /// Reruns the month handler with null arguments, which that handler never reads. This
        /// rebuilds the grid for the year and month in the combo boxes and selects day 1, unless
        /// ib_comboBoxChk is true, in which case nothing happens.
        /// </summary>
        public void checkThisDayNote()
        {
            comboBoxMonth_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Cell 0 holds a date only when the month starts on Sunday (offset 0); for any other start
        /// it lies before day 1, so the click is ignored.
        /// </summary>
        private void dayBg0_Click(object sender, System.EventArgs e)
        {
            if (getWeek(is_week) == 0)
            {
                selectDay(0);
            }
        }

        /// <summary>
        /// Selects cell 3 whatever the first weekday is; the day it stands for is 4 minus that
        /// offset, e.g. day 4 when the month starts on Sunday.
        /// </summary>
        private void label5_Click_1(object sender, System.EventArgs e)
        {
            selectDay(3);
        }

        /// <summary>
        /// Builds an eight-digit yyyymmdd key from is_year, the zero-padded is_month and the text
        /// of cell 21's date label, then passes it with cell 21's first title to showMiniNote.
        /// Example: year "2024", month "3" and date text "9" give "20240309". The key is a date
        /// only when the label holds a day number of one or two digits.
        /// </summary>
        private void label71_Click(object sender, System.EventArgs e)
        {
            string ls_day = this.dayDate21.Text;
            string ls_date = this.is_year;

            // is_month is kept unpadded, so a one-character month gets a leading zero.
            if (is_month.Length == 1)
            {
                ls_date += "0" + is_month;
            }
            else
            {
                ls_date += is_month;
            }

            // Same padding for the day; empty label text or text longer than two characters yields
            // a key of a different length.
            if (ls_day.Length == 1)
            {
                ls_date += "0" + ls_day;
            }
            else
            {
                ls_date += ls_day;
            }
            showMiniNote(ls_date, this.dayTitleA21.Text);
        }

        /// <summary>
        /// Same key building as label71_Click, for cell 27 and its first title.
        /// </summary>
        private void label213_Click(object sender, System.EventArgs e)
        {
            string ls_day = this.dayDate27.Text;
            string ls_date = this.is_year;

            if (is_month.Length == 1)
            {
                ls_date += "0" + is_month;
            }
            else
            {
                ls_date += is_month;
            }

            if (ls_day.Length == 1)
            {
                ls_date += "0" + ls_day;
            }
            else
            {
                ls_date += ls_day;
            }
            showMiniNote(ls_date, this.dayTitleA27.Text);
        }

        /// <summary>
        /// Same for cell 34 with its first title.
        /// </summary>
        private void label191_Click(object sender, System.EventArgs e)
        {
            string ls_day = this.dayDate34.Text;
            string ls_date = this.is_year;

            if (is_month.Length == 1)
            {
                ls_date += "0" + is_month;
            }
            else
            {
                ls_date += is_month;
            }

            if (ls_day.Length == 1)
            {
                ls_date += "0" + ls_day;
            }
            else
            {
                ls_date += ls_day;
            }
            showMiniNote(ls_date, this.dayTitleA34.Text);
        }

        /// <summary>
        /// Same key building for cell 22, but the second title (dayTitleB22) goes to showMiniNote.
        /// </summary>
        private void label63_Click(object sender, System.EventArgs e)
        {
            string ls_day = this.dayDate22.Text;
            string ls_date = this.is_year;

            if (is_month.Length == 1)
            {
                ls_date += "0" + is_month;
            }
            else
            {
                ls_date += is_month;
            }

            if (ls_day.Length == 1)
            {
                ls_date += "0" + ls_day;
            }
            else
            {
                ls_date += ls_day;
            }
            showMiniNote(ls_date, this.dayTitleB22.Text);
        }

        /// <summary>
        /// Cell 25 with its second title.
        /// </summary>
        private void label227_Click(object sender, System.EventArgs e)
        {
            string ls_day = this.dayDate25.Text;
            string ls_date = this.is_year;

            if (is_month.Length == 1)
            {
                ls_date += "0" + is_month;
            }
            else
            {
                ls_date += is_month;
            }

            if (ls_day.Length == 1)
            {
                ls_date += "0" + ls_day;
            }
            else
            {
                ls_date += ls_day;
            }
            showMiniNote(ls_date, this.dayTitleB25.Text);
        }

        /// <summary>
        /// Cell 33 with its first title.
        /// </summary>
        private void label199_Click(object sender, System.EventArgs e)
        {
            string ls_day = this.dayDate33.Text;
            string ls_date = this.is_year;

            if (is_month.Length == 1)
            {
                ls_date += "0" + is_month;
            }
            else
            {
                ls_date += is_month;
            }

            if (ls_day.Length == 1)
            {
                ls_date += "0" + ls_day;
            }
            else
            {
                ls_date += ls_day;
            }
            showMiniNote(ls_date, this.dayTitleA33.Text);
        }

        /// <summary>
        /// Cell 16 with its second title.
        /// </summary>
        private void label88_Click(object sender, System.EventArgs e)
        {
            string ls_day = this.dayDate16.Text;
            string ls_date = this.is_year;

            if (is_month.Length == 1)
            {
                ls_date += "0" + is_month;
            }
            else
            {
                ls_date += is_month;
            }

            if (ls_day.Length == 1)
            {
                ls_date += "0" + ls_day;
            }
            else
            {
                ls_date += ls_day;
            }
            showMiniNote(ls_date, this.dayTitleB16.Text);
        }

        private void dayIcon0_Click(object sender, System.EventArgs e)
        {

        }

        private void label52_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the grid for the year and month chosen in the combo boxes and selects day 1;
        /// while ib_comboBoxChk is true, selection changes do nothing here.
        /// </summary>
        private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ib_comboBoxChk)
            {
                return;
            }
            // Adding 2005 and 1 undoes the combo box offsets. With no month selected the index is
            // -1, the month becomes 0, and the DateTime constructor throws
            // ArgumentOutOfRangeException.
            int li_year = this.comboBoxYear.SelectedIndex + 2005;
            int li_month = this.comboBoxMonth.SelectedIndex + 1;
            
            DateTime dt_key = new DateTime(li_year, li_month, 1);
            string ls_week = dt_key.DayOfWeek.ToString();

            // The shared fields are written before makeCalendar and selectDay run, because
            // selectDay reads is_year, is_month and is_week; is_day is set to "1" here and again
            // inside selectDay.
            is_day = "1";
            is_week = dt_key.DayOfWeek.ToString();
            is_year = li_year.ToString();
            is_month = li_month.ToString();

            //실행...
            makeCalendar(li_year,li_month,ls_week);
            // Day 1 always lands in the first weekday's column: September 2024 starts on Sunday,
            // so the cell is 1 + 0 - 1 = 0.
            string ls_day = "1";
            int li_point = Convert.ToInt32(ls_day) + getWeek(is_week) - 1;
            selectDay(li_point);
        }

        /// <summary>
        /// Same rebuild as the month handler, triggered by the year combo box. Both handlers read
        /// both combo boxes, so either change shows day 1 of the chosen year and month.
        /// </summary>
        private void comboBoxYear_SelectedIndexChanged_1(object sender, System.EventArgs e)
        {
            if (ib_comboBoxChk)
            {
                return;
            }
            int li_year = this.comboBoxYear.SelectedIndex + 2005;
            int li_month = this.comboBoxMonth.SelectedIndex + 1;

            DateTime dt_key = new DateTime(li_year, li_month, 1);
            string ls_week = dt_key.DayOfWeek.ToString();

            is_year = li_year.ToString();
            is_month = li_month.ToString();
            is_day = "1";
            is_week = dt_key.DayOfWeek.ToString();

            //실행...
            makeCalendar(li_year, li_month, ls_week);
            string ls_day = "1";
            int li_point = Convert.ToInt32(ls_day) + getWeek(is_week) - 1;
            selectDay(li_point);
        }

        /// <summary>
        /// Opens the entry dialog for the selected day only when is_userClass is exactly "P". Any
        /// other value, including null, shows a Yes/No prompt instead and returns without opening
        /// the dialog.
        /// </summary>
        private void buttonNoteInput_Click(object sender, System.EventArgs e)
        {
            if (is_userClass != "P")
            {
                if (MessageBox.Show("[베리노 가계부] 는 프리미엄 서비스를 신청하셔야합니다.\r\n\r\n프리미엄 서비스는 포인트로 저렴하게 신청하실 수 있습니다.\r\n\r\n프리미엄 서비스 신청과 안내를 위해 베리노 홈페이지로 이동하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Answering Yes starts an external browser process with a web address as its
                    // argument; either answer ends the handler at the return below.
                    Process browser = new Process();
                    browser.StartInfo.FileName = "iexplore";
                    browser.StartInfo.Arguments = "http://www.lanrerel.example";
                    browser.StartInfo.CreateNoWindow = true;
                    browser.Start();
                }
                return;
            }

            // The key is the year item's text, the month index plus 1 padded to two digits and
            // is_day padded to two digits, e.g. 2024, index 2 and "7" give "20240307". A year must
            // be selected, as SelectedItem is dereferenced.
            string ls_today = this.comboBoxYear.SelectedItem.ToString();

            int li_month = this.comboBoxMonth.SelectedIndex+1;
            if (li_month < 10)
            {
                ls_today += "0" + li_month.ToString();
            }
            else
            {
                ls_today += li_month.ToString();
            }

            if (is_day.Length == 1)
            {
                ls_today += "0" + is_day;
            }
            else
            {
                ls_today += is_day;
            }

            // ShowDialog blocks until the dialog closes, so checkSaved below reads its final
            // state.
            FormNoteInput f2 = new FormNoteInput(ls_today);
            f2.Owner = this;
            f2.ShowDialog();
            // ib_saved latches: once any dialog reports a save it stays true, and later dialogs
            // that save nothing cannot reset it.
            if (ib_saved == false)
            {
                ib_saved = f2.checkSaved();
            }

        }

        /// <summary>
        /// Returns the latched flag; in this file it becomes true only through
        /// buttonNoteInput_Click.
        /// </summary>
        public bool checkSaved()
        {
            return ib_saved;
        }

        public void makeMainStatusRefresh()
        {
        }

        /// <summary>
        /// Same key building as label71_Click, for cell 15 with its first title.
        /// </summary>
        private void dayDataA15_Click(object sender, System.EventArgs e)
        {
            string ls_day = this.dayDate15.Text;
            string ls_date = this.is_year;

            if (is_month.Length == 1)
            {
                ls_date += "0" + is_month;
            }
            else
            {
                ls_date += is_month;
            }

            if (ls_day.Length == 1)
            {
                ls_date += "0" + ls_day;
            }
            else
            {
                ls_date += ls_day;
            }
            showMiniNote(ls_date, this.dayTitleA15.Text);
        }

        /// <summary>
        /// Cell 15 again, with its second title; both data labels of a cell share that cell's date.
        /// </summary>
        private void dayDataB15_Click(object sender, System.EventArgs e)
        {
            string ls_day = this.dayDate15.Text;
            string ls_date = this.is_year;

            if (is_month.Length == 1)
            {
                ls_date += "0" + is_month;
            }
            else
            {
                ls_date += is_month;
            }

            if (ls_day.Length == 1)
            {
                ls_date += "0" + ls_day;
            }
            else
            {
                ls_date += ls_day;
            }
            showMiniNote(ls_date, this.dayTitleB15.Text);
        }

        /// <summary>
        /// Cell 17 with its second title.
        /// </summary>
        private void dayTitleB17_Click(object sender, System.EventArgs e)
        {
            string ls_day = this.dayDate17.Text;
            string ls_date = this.is_year;

            if (is_month.Length == 1)
            {
                ls_date += "0" + is_month;
            }
            else
            {
                ls_date += is_month;
            }

            if (ls_day.Length == 1)
            {
                ls_date += "0" + ls_day;
            }
            else
            {
                ls_date += ls_day;
            }
            showMiniNote(ls_date, this.dayTitleB17.Text);
        }

        /// <summary>
        /// Cell 17 with its first title; dayDataA17_Click below does the same, so the first title
        /// and the first data label of that cell open the same note.
        /// </summary>
        private void dayTitleA17_Click(object sender, System.EventArgs e)
        {
            string ls_day = this.dayDate17.Text;
            string ls_date = this.is_year;

            if (is_month.Length == 1)
            {
                ls_date += "0" + is_month;
            }
            else
            {
                ls_date += is_month;
            }

            if (ls_day.Length == 1)
            {
                ls_date += "0" + ls_day;
            }
            else
            {
                ls_date += ls_day;
            }
            showMiniNote(ls_date, this.dayTitleA17.Text);
        }

        private void dayDataA17_Click(object sender, System.EventArgs e)
        {
            string ls_day = this.dayDate17.Text;
            string ls_date = this.is_year;

            if (is_month.Length == 1)
            {
                ls_date += "0" + is_month;
            }
            else
            {
                ls_date += is_month;
            }

            if (ls_day.Length == 1)
            {
                ls_date += "0" + ls_day;
            }
            else
            {
                ls_date += ls_day;
            }
            showMiniNote(ls_date, this.dayTitleA17.Text);
        }
	}

}
