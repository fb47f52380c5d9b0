/*
 * Wires a month grid's clickable labels to two actions and charts daily totals for the chosen
 * month. Date labels, lunar labels and one background label pass their grid slot to selectDay.
 * Title and data labels build a year-month-day key from is_year, is_month and the slot's date
 * label, and pass it with a row title to showMiniNote. The settings panel requires exactly two
 * ticked data kinds, then resets is_year, is_month, is_day and is_week and rebuilds the grid
 * through makeCalendar. showGraph fills dw_graph with one row per day and writes each day's
 * positive sum from an OleDb query picked by comboBox1 and is_noteName.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;

using WBHelper.Common;
using WBHelper.Office;
using System.Drawing.Imaging;
using System.Data.OleDb;


namespace mideNix
{
	public partial class FormNoteCalendar : System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds the note key for grid slot 17 in year, month, day order. is_year is used as is,
		/// then is_month and the slot's day label are each left-padded to two characters. For
		/// example, month text "3" and day text "7" give the year text followed by "0307". The year
		/// is never padded, so the key has eight characters only when the year text has four.
		/// </summary>
		private void dayDataB17_Click(object sender, EventArgs e)
		{
			// The day comes from the slot's date label text, not from the slot index. Slot numbers
			// run from 0 to 36 while days run from 1 to 31, so a slot's position is not its day of
			// month.
			string iss_selectDay = dayDate17.Text;
			string iss_selectDate = is_year;
			// A one-character month gets a leading zero, so months 1-9 compare as text in the same
			// width as 10-12. A two-character month is appended unchanged.
			if (is_month.Length == 1)
			{
				iss_selectDate = iss_selectDate + "0" + is_month;
			}
			else
			{
				iss_selectDate = iss_selectDate + is_month;
			}
			// The day gets the same padding. An empty day label falls into the else branch and
			// adds nothing, so the key then ends after the month.
			if (iss_selectDay.Length == 1)
			{
				iss_selectDate = iss_selectDate + "0" + iss_selectDay;
			}
			else
			{
				iss_selectDate = iss_selectDate + iss_selectDay;
			}
			// The second argument is the B-row title text of the same slot, not the text of the
			// data label that was clicked.
			showMiniNote (iss_selectDate, dayTitleB17.Text);
		}

		/// <summary>
		/// The lunar and date labels of slot 17 both route to the same selectDay call, so either
		/// one selects the slot.
		/// </summary>
		private void dayLunar17_Click(object sender, EventArgs e)
		{
			selectDay (17);
		}

		private void dayDate17_Click(object sender, EventArgs e)
		{
			selectDay (17);
		}

		/// <summary>
		/// Slot 16, row B title: same key construction as for slot 17, with the day read from
		/// dayDate16 and this label's own text as the caption.
		/// </summary>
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

		/// <summary>
		/// Row A title for slot 16. The A and B rows differ only in which title text is passed; the
		/// date key is identical for both.
		/// </summary>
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

		/// <summary>
		/// Clicking the A-row data label passes the same arguments as clicking the A-row title,
		/// because both read dayDate16 and dayTitleA16.
		/// </summary>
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

		/// <summary>
		/// The slot number passed matches the numeric suffix of the label name. A label renamed or
		/// re-wired without changing this argument would select a different slot.
		/// </summary>
		private void dayLunar16_Click(object sender, EventArgs e)
		{
			selectDay (16);
		}

		private void dayDate16_Click(object sender, EventArgs e)
		{
			selectDay (16);
		}

		/// <summary>
		/// B-row title of slot 15. is_month is read at click time, so the key follows whatever
		/// month was last stored in the field, for example by buttonSetOK_Click.
		/// </summary>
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

		/// <summary>
		/// A-row title of slot 15, passing dayTitleA15's text as the caption and dayDate15's text
		/// as the day.
		/// </summary>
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

		/// <summary>
		/// The lunar label of slot 15 selects the slot exactly like its date label.
		/// </summary>
		private void dayLunar15_Click(object sender, EventArgs e)
		{
			selectDay (15);
		}

		private void dayDate15_Click(object sender, EventArgs e)
		{
			selectDay (15);
		}

		/// <summary>
		/// Slot 14 has four note handlers, a title and a data label for each of rows A and B. Each
		/// one passes its own row's title text.
		/// </summary>
		private void dayTitleB14_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate14.Text;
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
			showMiniNote (iss_selectDate, dayTitleB14.Text);
		}

		/// <summary>
		/// Row A title of slot 14; the same key as the B row, with the caption from dayTitleA14.
		/// </summary>
		private void dayTitleA14_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate14.Text;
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
			showMiniNote (iss_selectDate, dayTitleA14.Text);
		}

		/// <summary>
		/// The A-row data label of slot 14 resolves to the same key and caption as the A-row title
		/// above.
		/// </summary>
		private void dayDataA14_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate14.Text;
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
			showMiniNote (iss_selectDate, dayTitleA14.Text);
		}

		/// <summary>
		/// The B-row data label of slot 14 uses dayTitleB14's text, so it matches the B-row title
		/// handler.
		/// </summary>
		private void dayDataB14_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate14.Text;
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
			showMiniNote (iss_selectDate, dayTitleB14.Text);
		}

		private void dayLunar14_Click(object sender, EventArgs e)
		{
			selectDay (14);
		}

		private void dayDate14_Click(object sender, EventArgs e)
		{
			selectDay (14);
		}

		/// <summary>
		/// Slot 20 A-row title. The day comes from dayDate20, so a slot whose date label shows "31"
		/// yields a key ending in "31".
		/// </summary>
		private void dayTitleA20_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate20.Text;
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
			showMiniNote (iss_selectDate, dayTitleA20.Text);
		}

		/// <summary>
		/// Selects slot 20. The lunar label of this slot is wired further down to the same index.
		/// </summary>
		private void dayDate20_Click(object sender, EventArgs e)
		{
			selectDay (20);
		}

		/// <summary>
		/// Slot 19 B-row title; a two-character day label such as "19" is appended without padding.
		/// </summary>
		private void dayTitleB19_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate19.Text;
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
			showMiniNote (iss_selectDate, dayTitleB19.Text);
		}

		/// <summary>
		/// Slot 19 A-row title; the caption is dayTitleA19's current text at the moment of the
		/// click.
		/// </summary>
		private void dayTitleA19_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate19.Text;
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
			showMiniNote (iss_selectDate, dayTitleA19.Text);
		}

		/// <summary>
		/// The A-row data label of slot 19 gives the same arguments as its A-row title.
		/// </summary>
		private void dayDataA19_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate19.Text;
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
			showMiniNote (iss_selectDate, dayTitleA19.Text);
		}

		/// <summary>
		/// The B-row data label of slot 19 passes dayTitleB19's text as the caption.
		/// </summary>
		private void dayDataB19_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate19.Text;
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
			showMiniNote (iss_selectDate, dayTitleB19.Text);
		}

		/// <summary>
		/// Either header label of slot 19 selects it through selectDay.
		/// </summary>
		private void dayLunar19_Click(object sender, EventArgs e)
		{
			selectDay (19);
		}

		private void dayDate19_Click(object sender, EventArgs e)
		{
			selectDay (19);
		}

		/// <summary>
		/// Slot 18 B-row title. Key: year text, padded month, then dayDate18's text padded to two
		/// characters.
		/// </summary>
		private void dayTitleB18_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate18.Text;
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
			showMiniNote (iss_selectDate, dayTitleB18.Text);
		}

		/// <summary>
		/// Slot 18 A-row title, captioned by dayTitleA18.
		/// </summary>
		private void dayTitleA18_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate18.Text;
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
			showMiniNote (iss_selectDate, dayTitleA18.Text);
		}

		/// <summary>
		/// The A-row data label of slot 18 mirrors the A-row title's arguments.
		/// </summary>
		private void dayDataA18_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate18.Text;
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
			showMiniNote (iss_selectDate, dayTitleA18.Text);
		}

		/// <summary>
		/// The B-row data label of slot 18 mirrors the B-row title's arguments.
		/// </summary>
		private void dayDataB18_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate18.Text;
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
			showMiniNote (iss_selectDate, dayTitleB18.Text);
		}

		/// <summary>
		/// The lunar and date labels of slot 18 both select index 18.
		/// </summary>
		private void dayLunar18_Click(object sender, EventArgs e)
		{
			selectDay (18);
		}

		private void dayDate18_Click(object sender, EventArgs e)
		{
			selectDay (18);
		}

		/// <summary>
		/// Each selection handler below forwards a fixed slot number. selectDay alone decides what
		/// selecting a slot does.
		/// </summary>
		private void dayDate1_Click (object sender, EventArgs e)
		{
			selectDay (1);
		}

		/// <summary>
		/// Slot 0 is the first grid slot; its lunar label selects it.
		/// </summary>
		private void dayLunar0_Click(object sender, EventArgs e)
		{
			selectDay (0);
		}

		private void dayLunar1_Click(object sender, EventArgs e)
		{
			selectDay (1);
		}

		private void dayDate2_Click(object sender, EventArgs e)
		{
			selectDay (2);
		}

		private void dayLunar2_Click(object sender, EventArgs e)
		{
			selectDay (2);
		}

		private void dayDate3_Click(object sender, EventArgs e)
		{
			selectDay (3);
		}

		private void dayDate4_Click(object sender, EventArgs e)
		{
			selectDay (4);
		}

		private void dayLunar4_Click(object sender, EventArgs e)
		{
			selectDay (4);
		}

		private void dayDate5_Click(object sender, EventArgs e)
		{
			selectDay (5);
		}

		private void dayLunar5_Click(object sender, EventArgs e)
		{
			selectDay (5);
		}

		private void dayDate6_Click(object sender, EventArgs e)
		{
			selectDay (6);
		}

		private void dayLunar6_Click(object sender, EventArgs e)
		{
			selectDay (6);
		}

		private void dayDate7_Click(object sender, EventArgs e)
		{
			selectDay (7);
		}

		private void dayLunar7_Click(object sender, EventArgs e)
		{
			selectDay (7);
		}

		private void dayDate8_Click(object sender, EventArgs e)
		{
			selectDay (8);
		}

		private void dayLunar8_Click(object sender, EventArgs e)
		{
			selectDay (8);
		}

		private void dayDate9_Click(object sender, EventArgs e)
		{
			selectDay (9);
		}

		private void dayLunar9_Click(object sender, EventArgs e)
		{
			selectDay (9);
		}

		private void dayDate10_Click(object sender, EventArgs e)
		{
			selectDay (10);
		}

		private void dayLunar10_Click(object sender, EventArgs e)
		{
			selectDay (10);
		}

		private void dayDate11_Click(object sender, EventArgs e)
		{
			selectDay (11);
		}

		private void dayLunar11_Click(object sender, EventArgs e)
		{
			selectDay (11);
		}

		private void dayDate12_Click(object sender, EventArgs e)
		{
			selectDay (12);
		}

		private void dayLunar12_Click(object sender, EventArgs e)
		{
			selectDay (12);
		}

		private void dayDate13_Click(object sender, EventArgs e)
		{
			selectDay (13);
		}

		private void dayLunar13_Click(object sender, EventArgs e)
		{
			selectDay (13);
		}

		private void dayLunar20_Click(object sender, EventArgs e)
		{
			selectDay (20);
		}

		private void dayDate21_Click(object sender, EventArgs e)
		{
			selectDay (21);
		}

		private void dayLunar21_Click(object sender, EventArgs e)
		{
			selectDay (21);
		}

		private void dayDate22_Click(object sender, EventArgs e)
		{
			selectDay (22);
		}

		private void dayLunar22_Click(object sender, EventArgs e)
		{
			selectDay (22);
		}

		private void dayDate23_Click(object sender, EventArgs e)
		{
			selectDay (23);
		}

		private void dayLunar23_Click(object sender, EventArgs e)
		{
			selectDay (23);
		}

		private void dayDate24_Click(object sender, EventArgs e)
		{
			selectDay (24);
		}

		private void dayLunar24_Click(object sender, EventArgs e)
		{
			selectDay (24);
		}

		private void dayDate25_Click(object sender, EventArgs e)
		{
			selectDay (25);
		}

		private void dayLunar25_Click(object sender, EventArgs e)
		{
			selectDay (25);
		}

		private void dayDate26_Click(object sender, EventArgs e)
		{
			selectDay (26);
		}

		private void dayLunar26_Click(object sender, EventArgs e)
		{
			selectDay (26);
		}

		private void dayDate27_Click(object sender, EventArgs e)
		{
			selectDay (27);
		}

		private void dayLunar27_Click(object sender, EventArgs e)
		{
			selectDay (27);
		}

		private void dayDate28_Click(object sender, EventArgs e)
		{
			selectDay (28);
		}

		private void dayLunar28_Click(object sender, EventArgs e)
		{
			selectDay (28);
		}

		private void dayDate29_Click(object sender, EventArgs e)
		{
			selectDay (29);
		}

		private void dayLunar29_Click(object sender, EventArgs e)
		{
			selectDay (29);
		}

		private void dayDate30_Click(object sender, EventArgs e)
		{
			selectDay (30);
		}

		private void dayLunar30_Click(object sender, EventArgs e)
		{
			selectDay (30);
		}

		private void dayDate31_Click(object sender, EventArgs e)
		{
			selectDay (31);
		}

		/// <summary>
		/// The background label of slot 31 also selects the slot, so a click on it behaves like a
		/// click on the slot's date or lunar label.
		/// </summary>
		private void dayBg31_Click(object sender, EventArgs e)
		{
			selectDay (31);
		}

		private void dayLunar31_Click(object sender, EventArgs e)
		{
			selectDay (31);
		}

		/// <summary>
		/// The grid has 37 slots, indices 0-36, against at most 31 days in a month. A slot number
		/// therefore cannot stand in for a day number; slots 32-36 follow the same pattern.
		/// </summary>
		private void dayDate32_Click(object sender, EventArgs e)
		{
			selectDay (32);
		}

		private void dayLunar32_Click(object sender, EventArgs e)
		{
			selectDay (32);
		}

		private void dayDate33_Click(object sender, EventArgs e)
		{
			selectDay (33);
		}

		private void dayLunar33_Click(object sender, EventArgs e)
		{
			selectDay (33);
		}

		private void dayDate34_Click(object sender, EventArgs e)
		{
			selectDay (34);
		}

		private void dayLunar34_Click(object sender, EventArgs e)
		{
			selectDay (34);
		}

		private void dayDate35_Click(object sender, EventArgs e)
		{
			selectDay (35);
		}

		private void dayLunar35_Click(object sender, EventArgs e)
		{
			selectDay (35);
		}

		private void dayDate36_Click(object sender, EventArgs e)
		{
			selectDay (36);
		}

		private void dayLunar36_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Validates the data-kind selection, then rebuilds the calendar. It counts ticks among the
		/// first seven items of checkedListBox1 and accepts exactly two. The list must have at
		/// least seven items, or GetItemChecked throws.
		/// </summary>
		private void buttonSetOK_Click(object sender, EventArgs e)
		{
			int iss_count = 0;
			string iss_set = "";
			for (int iii = 0; iii < 7; iii++)
			{
				if (checkedListBox1.GetItemChecked (iii))
				{
					iss_count = iss_count + 1;
				}
			}
			// Any count other than two returns here after the warning. buttonSetOK and the list
			// stay visible so the user can change the ticks and confirm again.
			if (iss_count != 2)
			{
				MessageBox.Show("표현 자료는 2 개를 지정하셔야합니다." + "\r\n\r\n" + "표현 자료 영역을 설정후 다시 확인 버튼을 클릭해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			else
			{
				// Collects the ticked indices as digits in ascending order; for example, items 1
				// and 4 give "14".
				for (int iii = 0; iii < 7; iii++)
				{
					if (checkedListBox1.GetItemChecked (iii))
					{
						iss_set = iss_set + iii.ToString ();
					}
				}
				// The panel is hidden only after validation passes.
				buttonSetOK.Visible = false;
				checkedListBox1.Visible = false;
				// comboBoxYear index k stands for year 2005 + k, and comboBoxMonth index k for
				// month k + 1.
				int ici_year = comboBoxYear.SelectedIndex + 2005;
				int ici_month = comboBoxMonth.SelectedIndex + 1;
				// The first day of the month gives the weekday. DayOfWeek.ToString() returns the
				// English enum name, such as "Sunday", and makeCalendar receives that text.
				DateTime isd_date = new DateTime (ici_year, ici_month, 1);
				string iss_week =  isd_date.DayOfWeek.ToString ();
				// The shared fields are stored unpadded, for example month 3 as "3". The note
				// handlers add the leading zeros when they build keys.
				is_year = ici_year.ToString ();
				is_month = ici_month.ToString ();
				is_day = "1";
				is_week = isd_date.DayOfWeek.ToString ();
				// Rebuilds the grid for the chosen month, passing the weekday name of the first
				// day as the third argument.
				makeCalendar (ici_year, ici_month, iss_week);
			}
		}

		/// <summary>
		/// Shows the data-kind panel. BringToFront is called first, so once the button and list are
		/// visible they are drawn above sibling controls.
		/// </summary>
		private void buttonSetDataType_Click(object sender, EventArgs e)
		{
			buttonSetOK.BringToFront();
			checkedListBox1.BringToFront();
			buttonSetOK.Visible = true;
			checkedListBox1.Visible = true;
		}

		/// <summary>
		/// Fills dw_graph with one row per day of the month chosen in the combo boxes. It writes
		/// into column dayValue2 the per-day sums from a query that comboBox1's item text selects.
		/// The query range is the whole month as text bounds; for example, a 30-day month runs from
		/// year + month + "01" to year + month + "30".
		/// </summary>
		private void showGraph()
		{
			string iss_sql = "";
			string iss_from = "";
			string iss_to = "";
			int ici_maxFields = 0;
			// Year and month come from the combo boxes, not from is_year and is_month, so the
			// chart follows the combos even before the settings panel is confirmed.
			int ici_year = comboBoxYear.SelectedIndex + 2005;
			int ici_month = comboBoxMonth.SelectedIndex + 1;
			int ici_day = 1;
			int ici_lastDay, ici_row;
			iss_from = ici_year.ToString ();
			// Lower bound: year, two-digit month, then the day. ici_day is fixed at 1, so the day
			// always comes out as "01".
			if (ici_month < 10)
			{
				iss_from = iss_from + "0" + ici_month.ToString ();
			}
			else
			{
				iss_from = iss_from + ici_month.ToString ();
			}
			if (ici_day < 10)
			{
				iss_from = iss_from + "0" + ici_day.ToString ();
			}
			else
			{
				iss_from = iss_from + ici_day.ToString ();
			}

			// The upper bound uses DaysInMonth, so February ends at "28" or "29" depending on the
			// leap year. Other months end at "30" or "31".
			iss_to = ici_year.ToString ();
			if (ici_month < 10)
			{
				iss_to = iss_to + "0" + ici_month.ToString ();
			}
			else
			{
				iss_to = iss_to + ici_month.ToString ();
			}
			ici_lastDay = DateTime.DaysInMonth (ici_year, ici_month);
			if (ici_lastDay < 10)
			{
				iss_to = iss_to + "0" + ici_lastDay.ToString ();
			}
			else
			{
				iss_to = iss_to + ici_lastDay.ToString ();
			}
			// ici_maxFields equals the month's day count, which gives rows 1 through that count.
			ici_maxFields = DateTime.DaysInMonth (ici_year, ici_month);
			// Redraw is suspended while rows are reset and rebuilt. SetRedrawOn sits after the
			// try/catch, so redraw resumes even after a query error.
			dw_graph.SetRedrawOff();
			// Sets the chart values' display format to whole numbers with thousands separators.
			dw_graph.Modify ("gr_1.Values.Dispattr.Format='#,##0  '");
			dw_graph.Reset();
			// Row i gets dayName " i", with a leading space and no zero padding (e.g. " 7"), and
			// both value columns start at 0. The lookup below rebuilds the same form from the
			// query's day text.
			for (ici_row = 1; ici_row < ici_maxFields + 1; ici_row ++)
			{
				dw_graph.InsertRow (ici_row);
				dw_graph.SetItemString (ici_row, "dayName", " " + ici_row.ToString ());
				dw_graph.SetItemDouble (ici_row, "dayValue", 0);
				dw_graph.SetItemDouble (ici_row, "dayValue2", 0);
			}
			// The connection is opened only when closed, so an already open one is reused. It is
			// closed at the end of the method on every path that reaches it.
			if (oleDbConnection2.State == ConnectionState.Closed) oleDbConnection2.Open();
			// Each branch picks a table and filter from comboBox1's item text. The first two kinds
			// use a single-table query on noteType when is_noteName is "richNote". Otherwise they
			// join treeTable on nodeID = treeID and filter by treeType.
			if (comboBox1.SelectedItem.ToString () == "수입")
			{
				if (is_noteName == "richNote")
				{
					iss_sql = " select ";
					iss_sql = iss_sql + "\t\tnoteDateDay, sum (noteValue) ";
					iss_sql = iss_sql + "\tfrom ";
					iss_sql = iss_sql + "\t\tnoteDetail";
					iss_sql = iss_sql + "\twhere ";
					iss_sql = iss_sql + "\t\tnoteType = '수입' ";
					// The stored date part and day part are concatenated and compared as text
					// against the eight-character bounds. This orders correctly only when both
					// parts are zero-padded like the bounds.
					iss_sql = iss_sql + "\t\tand noteDate + noteDateDay between ? and ?";
					iss_sql = iss_sql + "\tgroup by noteDateDay ";
				}
				else
				{
					iss_sql = " select ";
					iss_sql = iss_sql + "\t\tnoteData.noteDateDay, sum (noteData.noteValue) ";
					iss_sql = iss_sql + "\tfrom ";
					iss_sql = iss_sql + "\t\tnoteDetail noteData, treeTable treeData";
					iss_sql = iss_sql + "\twhere ";
					iss_sql = iss_sql + "\t\tnoteData.nodeID = treeData.treeID ";
					iss_sql = iss_sql + "\t\tand treeData.treeType = '수입' ";
					iss_sql = iss_sql + "\t\tand noteData.noteDate + noteData.noteDateDay between ? and ?";
					iss_sql = iss_sql + "\tgroup by noteData.noteDateDay ";
				}
			}
			else if (comboBox1.SelectedItem.ToString () == "지출")
			{
				if (is_noteName == "richNote")
				{
					iss_sql = " select ";
					iss_sql = iss_sql + "\t\tnoteDateDay, sum (noteValue) ";
					iss_sql = iss_sql + "\tfrom ";
					iss_sql = iss_sql + "\t\tnoteDetail";
					iss_sql = iss_sql + "\twhere ";
					iss_sql = iss_sql + "\t\tnoteType = '지출' ";
					iss_sql = iss_sql + "\t\tand noteDate + noteDateDay between ? and ?";
					iss_sql = iss_sql + "\tgroup by noteDateDay ";
				}
				else
				{
					iss_sql = " select ";
					iss_sql = iss_sql + "\t\tnoteData.noteDateDay, sum (noteData.noteValue) ";
					iss_sql = iss_sql + "\tfrom ";
					iss_sql = iss_sql + "\t\tnoteDetail noteData, treeTable treeData";
					iss_sql = iss_sql + "\twhere ";
					iss_sql = iss_sql + "\t\tnoteData.nodeID = treeData.treeID ";
					iss_sql = iss_sql + "\t\tand treeData.treeType = '지출' ";
					iss_sql = iss_sql + "\t\tand noteData.noteDate + noteData.noteDateDay between ? and ?";
					iss_sql = iss_sql + "\tgroup by noteData.noteDateDay ";
				}
			}
			else if (comboBox1.SelectedItem.ToString () == "자산")
			{
				// This kind always uses the treeTable join, whatever the value of is_noteName.
				iss_sql = " select ";
				iss_sql = iss_sql + "\t\tnoteData.noteDateDay, sum (noteData.noteValue) ";
				iss_sql = iss_sql + "\tfrom ";
				iss_sql = iss_sql + "\t\tnoteDetail noteData, treeTable treeData";
				iss_sql = iss_sql + "\twhere ";
				iss_sql = iss_sql + "\t\tnoteData.nodeID = treeData.treeID ";
				iss_sql = iss_sql + "\t\tand treeData.treeType = '자산' ";
				iss_sql = iss_sql + "\t\tand noteData.noteDate + noteData.noteDateDay between ? and ?";
				iss_sql = iss_sql + "\tgroup by noteData.noteDateDay ";
			}
			else if (comboBox1.SelectedItem.ToString () == "통입")
			{
				// The two bank-table kinds share one query shape and differ only by bankType, 1
				// here and 2 in the next branch.
				iss_sql = " select ";
				iss_sql = iss_sql + "\t\tbankDateDay, sum (bankMoney) ";
				iss_sql = iss_sql + "\tfrom ";
				iss_sql = iss_sql + "\t\tbankDetail";
				iss_sql = iss_sql + "\twhere ";
				iss_sql = iss_sql + "\t\tbankDate + bankDateDay  between ? and ?";
				// The bankType filter comes after the date range in the WHERE text. Parameter
				// order is unaffected, because both ? markers stay in the one between clause.
				iss_sql = iss_sql + "\t\tand bankType = 1 ";
				iss_sql = iss_sql + "\tgroup by bankDateDay ";
			}
			else if (comboBox1.SelectedItem.ToString () == "통출")
			{
				iss_sql = " select ";
				iss_sql = iss_sql + "\t\tbankDateDay, sum (bankMoney) ";
				iss_sql = iss_sql + "\tfrom ";
				iss_sql = iss_sql + "\t\tbankDetail";
				iss_sql = iss_sql + "\twhere ";
				iss_sql = iss_sql + "\t\tbankDate + bankDateDay  between ? and ?";
				iss_sql = iss_sql + "\t\tand bankType = 2 ";
				iss_sql = iss_sql + "\tgroup by bankDateDay ";
			}
			else if (comboBox1.SelectedItem.ToString () == "카출")
			{
				// Rows with paytype 3 through 5 are summed by note date. The next kind sums the
				// same rows by payDate and payDateDay instead.
				iss_sql = " select ";
				iss_sql = iss_sql + "\t\tnoteData.noteDateDay, sum (noteData.noteValue) ";
				iss_sql = iss_sql + "\tfrom ";
				iss_sql = iss_sql + "\t\tnoteDetail noteData ";
				iss_sql = iss_sql + "\twhere ";
				iss_sql = iss_sql + "\t\tnoteData.paytype between 3 and 5 ";
				iss_sql = iss_sql + "\t\tand (noteData.noteDate + noteData.noteDateDay between ? and ?)";
				iss_sql = iss_sql + "\tgroup by noteData.noteDateDay ";
			}
			else if (comboBox1.SelectedItem.ToString () == "카결")
			{
				// Grouped and bounded by payment date, so an entry counts in the month of its
				// payDate even when its note date falls in another month.
				iss_sql = " select ";
				iss_sql = iss_sql + "\t\tnoteData.payDateDay, sum (noteData.noteValue) ";
				iss_sql = iss_sql + "\tfrom ";
				iss_sql = iss_sql + "\t\tnoteDetail noteData ";
				iss_sql = iss_sql + "\twhere ";
				iss_sql = iss_sql + "\t\tnoteData.paytype between 3 and 5 ";
				iss_sql = iss_sql + "\t\tand (noteData.payDate + noteData.payDateDay between ? and ?)";
				iss_sql = iss_sql + "\tgroup by noteData.payDateDay ";
			}
			// If no item text matched, iss_sql is still empty. Executing it then fails inside this
			// try, and the catch shows the error message.
			try
			{
				oleDbCommand2 = new OleDbCommand (iss_sql, oleDbConnection2);
				// OleDb binds ? markers by position, not by name. @from must therefore be added
				// before @to to land on the first ? of the between.
				oleDbCommand2.Parameters.AddWithValue ("@from", iss_from);
				oleDbCommand2.Parameters.AddWithValue ("@to", iss_to);
				OleDbDataReader oleDbReader = oleDbCommand2.ExecuteReader ();
				while (oleDbReader.Read ())
				{
					// Only positive sums are written. Days with a zero or negative total keep the
					// 0 set when the rows were built.
					if (oleDbReader.GetDouble (1) > 0)
					{
						// The grouped day text, such as "07", is converted to an int and back to
						// "7" so it matches the unpadded dayName form " 7". A non-numeric day text
						// makes Convert throw, and the catch reports it.
						ici_row = dw_graph.FindRow ("dayName = ' " + Convert.ToInt32 (oleDbReader.GetString (0)).ToString () + "'", 1, dw_graph.RowCount);
						// A FindRow result below 1 means no row matched. Instead of writing a
						// value, the message box shows the search expression and that return
						// value.
						if (ici_row < 1)
						{
							MessageBox.Show ("dayName = ' " + Convert.ToInt32 (oleDbReader.GetString (0)).ToString () + "'", ici_row.ToString ());
						}
						else
						{
							dw_graph.SetItemDouble (ici_row, "dayValue2", oleDbReader.GetDouble (1));
						}
					}
				}
				oleDbReader.Close ();
			}
			catch (Exception er)
			{
				MessageBox.Show (er.Message);
			}
			// Cleanup runs after the try/catch on both paths. oleDbCommand2 is a field, so it
			// keeps pointing at the disposed command until the next call replaces it.
			oleDbCommand2.Dispose ();
			oleDbConnection2.Close ();
			// Redraw resumes and the chart repaints with whatever rows were filled before any
			// failure.
			dw_graph.SetRedrawOn();
			dw_graph.Refresh ();
		}

		/// <summary>
		/// Applies the lunar checkbox to all 37 slots, indices 0-36. Slots whose background label
		/// is hidden are skipped, so their lunar labels keep their current visibility. Entries of
		/// ial_dayBg and ial_dayLunar are cast to Label, so each entry must be a Label.
		/// </summary>
		private void checkBoxShowLunar_CheckedChanged(object sender, EventArgs e)
		{
			int ici_row;
			for (ici_row = 0; ici_row < 37; ici_row++)
			{
				if (((Label)ial_dayBg[ici_row]).Visible)
				{
					if (checkBoxShowLunar.Checked)
					{
						((Label)ial_dayLunar[ici_row]).Visible = true;
					}
					else
					{
						((Label)ial_dayLunar[ici_row]).Visible = false;
					}
				}
			}
		}

		/// <summary>
		/// When is_noteName is "richNote", choosing any item after the first two asks a Yes/No
		/// question instead of drawing. Only Yes starts an external process, and neither answer
		/// redraws the chart. Every other selection redraws through showGraph.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ((is_noteName == "richNote") && (comboBox1.SelectedIndex > 1))
			{
				if (MessageBox.Show ("수입, 지출 외의 그래프는 노트하우스에서 그래프로 확인하실 수 있습니다." + "\r\n\r\n" + "노트하우스 홈페이지로 이동하시겠습니까 ?", "부자 가계부", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The start info sets the file name, the argument and CreateNoWindow. The
					// process is launched without waiting for it to exit.
					Process iprc_process = new Process ();
					iprc_process.StartInfo.FileName = "iexplore";
					iprc_process.StartInfo.Arguments = "http://www.notehouse.example";
					iprc_process.StartInfo.CreateNoWindow = true;
					iprc_process.Start ();
				}
			}
			else
			{
				showGraph ();
			}
		}

		/// <summary>
		/// Toggles the form between heights 608 and 476 at width 826. Any height other than 608,
		/// such as one left by a manual resize, switches to 608 first.
		/// </summary>
		private void buttonShowGraph_Click(object sender, EventArgs e)
		{
			if (Size.Height != 608)
			{
				Size = new Size(826, 608);
			}
			else
			{
				Size = new Size(826, 476);
			}
		}

		/// <summary>
		/// Slot 7 A-row title. Unlike slot 7's selection handlers, this reads dayDate7's text, so
		/// the key carries the displayed day rather than the number 7.
		/// </summary>
		private void dayTitleA7_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate7.Text;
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
			showMiniNote (iss_selectDate, dayTitleA7.Text);
		}

		/// <summary>
		/// Slot 0's A-row data label opens the note under dayTitleA0's text, with the day taken
		/// from dayDate0.
		/// </summary>
		private void dayDataA0_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate0.Text;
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
			showMiniNote (iss_selectDate, dayTitleA0.Text);
		}

		/// <summary>
		/// Slot 1 A-row title. A one-character day label such as "5" becomes "05" in the key.
		/// </summary>
		private void dayTitleA1_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate1.Text;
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
			showMiniNote (iss_selectDate, dayTitleA1.Text);
		}

		/// <summary>
		/// The A-row data label of slot 1 passes the same key and caption as its title.
		/// </summary>
		private void dayDataA1_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate1.Text;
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
			showMiniNote (iss_selectDate, dayTitleA1.Text);
		}

		/// <summary>
		/// Slot 2 A-row title, keyed by dayDate2's text.
		/// </summary>
		private void dayTitleA2_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate2.Text;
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
			showMiniNote (iss_selectDate, dayTitleA2.Text);
		}

		/// <summary>
		/// The A-row data label of slot 2 mirrors the A-row title's arguments.
		/// </summary>
		private void dayDataA2_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate2.Text;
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
			showMiniNote (iss_selectDate, dayTitleA2.Text);
		}

		/// <summary>
		/// Slot 3 A-row title, captioned by dayTitleA3.
		/// </summary>
		private void dayTitleA3_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate3.Text;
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
			showMiniNote (iss_selectDate, dayTitleA3.Text);
		}

		/// <summary>
		/// The A-row data label of slot 3 resolves to the same arguments as the slot 3 title.
		/// </summary>
		private void dayDataA3_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate3.Text;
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
			showMiniNote (iss_selectDate, dayTitleA3.Text);
		}

		/// <summary>
		/// Slot 4 A-row title, keyed by dayDate4's text.
		/// </summary>
		private void dayTitleA4_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate4.Text;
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
			showMiniNote (iss_selectDate, dayTitleA4.Text);
		}

		/// <summary>
		/// The A-row data label of slot 4 mirrors the slot 4 title.
		/// </summary>
		private void dayDataA4_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate4.Text;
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
			showMiniNote (iss_selectDate, dayTitleA4.Text);
		}

		/// <summary>
		/// Slot 5 A-row title, captioned by dayTitleA5.
		/// </summary>
		private void dayTitleA5_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate5.Text;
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
			showMiniNote (iss_selectDate, dayTitleA5.Text);
		}

		/// <summary>
		/// The A-row data label of slot 5 passes the same key and caption as the slot 5 title.
		/// </summary>
		private void dayDataA5_Click(object sender, EventArgs e)
		{
			string iss_selectDay = dayDate5.Text;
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
			showMiniNote (iss_selectDate, dayTitleA5.Text);
		}
	}
}
