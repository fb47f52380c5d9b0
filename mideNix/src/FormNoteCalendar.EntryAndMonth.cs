/*
 * Click handlers for the month grid, the year and month combo handlers, and the entry button of
 * the calendar form. Handlers on a cell's title or data labels build a yyyyMMdd key from is_year,
 * is_month and that cell's dayDate text, then pass it to showMiniNote with a title label's text.
 * Handlers on date, lunar or background labels pass a cell index to selectDay. The combo handlers
 * redraw through makeCalendar and select the cell holding day 1. The entry button opens
 * FormNoteInput for the chosen day and latches ib_saved once that form reports a save.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace mideNix
{
	// The handlers and members that only the 004 half of FormNoteCalendar had (valteRen/src/mideNix/
	// FormNoteCalendar.LoadAndEntry.cs and .CellsAndGraph.cs), moved here so the one built FormNoteCalendar has both halves.
	public partial class FormNoteCalendar : System.Windows.Forms.Form
	{
		/// <summary>
		/// Re-runs the month combo handler with null arguments, which redraws the month now chosen
		/// in the combos and reselects day 1; it does nothing while ib_comboBoxChk is true.
		/// </summary>
		public void checkThisDayNote()
		{
			comboBoxMonth_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// The argument is a cell index in the 37-cell grid, not a day number.
		/// </summary>
		private void dayBg0_Click(object sender, System.EventArgs e)
		{
			selectDay(0);
		}

		/// <summary>
		/// Wired in InitializeComponent to dayLunar3, so it selects cell 3.
		/// </summary>
		private void label5_Click_1(object sender, System.EventArgs e)
		{
			selectDay(3);
		}

		private void label71_Click(object sender, System.EventArgs e)
		{
			// The day comes from the cell's date label, which makeCalendar sets to the day drawn
			// in that cell, so the key follows the month on screen.
			string ls_day = this.dayDate21.Text;
			string ls_date = this.is_year;

			// is_month and the day label hold unpadded numbers; padding keeps the key at eight
			// digits, so month "3" and day "7" give yyyy0307.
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
			// Wired to dayTitleA21, so the mini note opens under cell 21's A title, the name of
			// the first data type shown.
			showMiniNote(ls_date, this.dayTitleA21.Text);
		}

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
		/// Wired to dayTitleB22; builds cell 22's key the same way and uses its B title.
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
		/// Wired to dayDataB16, so a click on the data label opens the note under that row's B
		/// title.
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

		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Returning here also skips the day-1 reset, so is_day and the selection keep their
			// earlier values.
			if (ib_comboBoxChk)
			{
				return;
			}
			// Year items are counted from 2005, so year index 3 means 2008, and month index 1
			// means month 2.
			int li_year = this.comboBoxYear.SelectedIndex + 2005;
			int li_month = this.comboBoxMonth.SelectedIndex + 1;
			
			DateTime dt_key = new DateTime(li_year, li_month, 1);
			string ls_week = dt_key.DayOfWeek.ToString();

			// is_year and is_month feed the cell handlers' keys and is_day feeds the entry
			// button's key; setting them before the redraw keeps later clicks in step with the
			// month drawn.
			is_day = "1";
			is_week = dt_key.DayOfWeek.ToString();
			is_year = li_year.ToString();
			is_month = li_month.ToString();

			//실행...
			makeCalendar(li_year,li_month,ls_week);
			string ls_day = "1";
			// Day 1 sits in cell getWeek(is_week), matching makeCalendar's day = cell - first + 1;
			// a first weekday mapped to 3 puts day 1 in cell 3.
			int li_point = Convert.ToInt32(ls_day) + getWeek(is_week) - 1;
			selectDay(li_point);
		}

		/// <summary>
		/// Same steps as the month handler, with the four fields assigned in a different order.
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

		private void buttonNoteInput_Click(object sender, System.EventArgs e)
		{
			// Only users of class "P" may open the entry form; others get a prompt that can open a
			// web page, and the method returns either way.
			if (is_userClass != "P")
			{
				if (MessageBox.Show("[베리노 가계부] 는 프리미엄 서비스를 신청하셔야합니다.\r\n\r\n프리미엄 서비스는 포인트로 저렴하게 신청하실 수 있습니다.\r\n\r\n프리미엄 서비스 신청과 안내를 위해 베리노 홈페이지로 이동하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					Process browser = new Process();
					browser.StartInfo.FileName = "iexplore";
					browser.StartInfo.Arguments = "http://www.lanrerel.example";
					browser.StartInfo.CreateNoWindow = true;
					browser.Start();
				}
				return;
			}

			// The key joins the year combo's item text, the zero-padded month index + 1 and the
			// padded is_day, so month index 8 gives "09" and is_day "5" gives "05".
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

			// The entry form is modal with this form as owner, so the next line runs only after it
			// closes.
			FormNoteInput f2 = new FormNoteInput(ls_today);
			f2.Owner = this;
			f2.ShowDialog();
			// ib_saved only moves from false to true: once any entry form reports a save, later
			// forms that save nothing cannot clear it.
			if (ib_saved == false)
			{
				ib_saved = f2.checkSaved();
			}

		}

		/// <summary>
		/// Returns the latched flag so the code that opened this calendar can tell whether anything
		/// was saved through it.
		/// </summary>
		public bool checkSaved()
		{
			return ib_saved;
		}

		public void makeMainStatusRefresh()
		{
		}

		/// <summary>
		/// Cell 15's A data label opens the mini note under the same cell's A title, like its title
		/// label does.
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

		/// <summary>
		/// Same key building with differently named locals; opens the mini note for cell 17 under
		/// its B title.
		/// </summary>
		private void dayDataB17_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate17.Text;
			string iss_selectDate = is_year;
			if (is_month.Length == 1)
			{
				iss_selectDate = iss_selectDate + "0" + is_month;
			}
			else
			{
				iss_selectDate = iss_selectDate + is_month;
			}
			if (iss_selectDay.Length == 1)
			{
				iss_selectDate = iss_selectDate + "0" + iss_selectDay;
			}
			else
			{
				iss_selectDate = iss_selectDate + iss_selectDay;
			}
			showMiniNote (iss_selectDate, dayTitleB17.Text);
		}

		private void dayLunar17_Click(object sender, EventArgs e)
		{
			selectDay (17);
		}

		/// <summary>
		/// 17 is a cell index here, so the day it holds depends on the month's first weekday.
		/// </summary>
		private void dayDate17_Click(object sender, EventArgs e)
		{
			selectDay (17);
		}

		private void dayTitleB16_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate16.Text;
			string iss_selectDate = is_year;
			if (is_month.Length == 1)
			{
				iss_selectDate = iss_selectDate + "0" + is_month;
			}
			else
			{
				iss_selectDate = iss_selectDate + is_month;
			}
			if (iss_selectDay.Length == 1)
			{
				iss_selectDate = iss_selectDate + "0" + iss_selectDay;
			}
			else
			{
				iss_selectDate = iss_selectDate + iss_selectDay;
			}
			showMiniNote (iss_selectDate, dayTitleB16.Text);
		}

		private void dayTitleA16_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate16.Text;
			string iss_selectDate = is_year;
			if (is_month.Length == 1)
			{
				iss_selectDate = iss_selectDate + "0" + is_month;
			}
			else
			{
				iss_selectDate = iss_selectDate + is_month;
			}
			if (iss_selectDay.Length == 1)
			{
				iss_selectDate = iss_selectDate + "0" + iss_selectDay;
			}
			else
			{
				iss_selectDate = iss_selectDate + iss_selectDay;
			}
			showMiniNote (iss_selectDate, dayTitleA16.Text);
		}

		private void dayDataA16_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate16.Text;
			string iss_selectDate = is_year;
			if (is_month.Length == 1)
			{
				iss_selectDate = iss_selectDate + "0" + is_month;
			}
			else
			{
				iss_selectDate = iss_selectDate + is_month;
			}
			if (iss_selectDay.Length == 1)
			{
				iss_selectDate = iss_selectDate + "0" + iss_selectDay;
			}
			else
			{
				iss_selectDate = iss_selectDate + iss_selectDay;
			}
			showMiniNote (iss_selectDate, dayTitleA16.Text);
		}

		private void dayLunar16_Click(object sender, EventArgs e)
		{
			selectDay (16);
		}

		private void dayDate16_Click(object sender, EventArgs e)
		{
			selectDay (16);
		}

		private void dayTitleB15_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate15.Text;
			string iss_selectDate = is_year;
			if (is_month.Length == 1)
			{
				iss_selectDate = iss_selectDate + "0" + is_month;
			}
			else
			{
				iss_selectDate = iss_selectDate + is_month;
			}
			if (iss_selectDay.Length == 1)
			{
				iss_selectDate = iss_selectDate + "0" + iss_selectDay;
			}
			else
			{
				iss_selectDate = iss_selectDate + iss_selectDay;
			}
			showMiniNote (iss_selectDate, dayTitleB15.Text);
		}

		private void dayTitleA15_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate15.Text;
			string iss_selectDate = is_year;
			if (is_month.Length == 1)
			{
				iss_selectDate = iss_selectDate + "0" + is_month;
			}
			else
			{
				iss_selectDate = iss_selectDate + is_month;
			}
			if (iss_selectDay.Length == 1)
			{
				iss_selectDate = iss_selectDate + "0" + iss_selectDay;
			}
			else
			{
				iss_selectDate = iss_selectDate + iss_selectDay;
			}
			showMiniNote (iss_selectDate, dayTitleA15.Text);
		}

		private void dayLunar15_Click(object sender, EventArgs e)
		{
			selectDay (15);
		}

		/// <summary>
		/// In this group, date and lunar labels select their cell, while title and data labels open
		/// the mini note.
		/// </summary>
		private void dayDate15_Click(object sender, EventArgs e)
		{
			selectDay (15);
		}
	}
}
