/*
 * Handles clicks on the month calendar's day cells, the data-type picker and the daily amount
 * graph, all on one partial form. Clicking a cell's date, lunar or background label calls
 * selectDay with that cell's grid index. Clicking a cell's A or B title or data label builds a
 * yyyymmdd key from is_year, is_month and the cell's date label, then opens showMiniNote with that
 * row's title text. buttonSetOK_Click requires exactly two data types, resets is_year, is_month,
 * is_day and is_week from the year and month combos, and rebuilds the grid through makeCalendar.
 * showGraph fills dw_graph with one zero row per day of the selected month, sums amounts per day
 * from the OLE DB connection for the category picked in comboBox1, and writes each positive sum
 * into its day's row.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using System.Data.OleDb;
using System.Diagnostics;

namespace mideNix
{
	public partial class FormNoteCalendar : Form
	{
		/// <summary>
		/// Builds the yyyymmdd key for grid cell 14 and opens the mini note with the B title text.
		/// The B title label and the B data label of a cell both pass dayTitleB14.Text, so clicking
		/// either one shows the same note.
		/// </summary>
		private void dayTitleB14_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate14.Text;
			// is_year is used as the leading digits without change, so the key has eight
			// characters only when is_year holds four digits, as buttonSetOK_Click stores it.
			string is_tempdate = is_year;

			


			// is_month is stored unpadded by buttonSetOK_Click through iiMonth.ToString(), so a
			// one-digit month gets a leading zero here: "3" becomes "03", while "11" is appended
			// as it stands.
			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			// The day is read from the cell's visible date label, not from the cell index. Worked
			// example: is_year "2008", is_month "3" and dayDate14.Text "7" give "20080307". An
			// empty label has length 0 and adds nothing, which leaves a six-character key.
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			// The key and the title text are the only inputs showMiniNote receives from this
			// handler.
			showMiniNote(is_tempdate, dayTitleB14.Text);
		}

		/// <summary>
		/// Uses the same key as the B handler for cell 14 but passes the A title text, so the A row
		/// and the B row of one day open different notes.
		/// </summary>
		private void dayTitleA14_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate14.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			// Worked example: is_month "10" and dayDate14.Text "15" append unchanged, giving
			// "20081015" for year "2008".
			showMiniNote(is_tempdate, dayTitleA14.Text);
		}

		/// <summary>
		/// The A data label routes to dayTitleA14.Text, so a click on the data area acts exactly
		/// like a click on the A title above it.
		/// </summary>
		private void dayDataA14_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate14.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			// The data label's own text is not passed; only the title's text is.
			showMiniNote(is_tempdate, dayTitleA14.Text);
			
		}

		/// <summary>
		/// Counterpart of dayDataA14_Click for the B row; it passes dayTitleB14.Text.
		/// </summary>
		private void dayDataB14_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate14.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			// Matches dayTitleB14_Click, so both B labels of cell 14 lead to the same call.
			showMiniNote(is_tempdate, dayTitleB14.Text);
		}

		/// <summary>
		/// The lunar and date labels select the cell instead of opening a note. 14 is the cell's
		/// place in the 37-slot grid, named in the control names, and the day number comes from
		/// dayDate14.Text.
		/// </summary>
		private void dayLunar14_Click(object sender, EventArgs e)
		{
			selectDay(14);
		}

		private void dayDate14_Click(object sender, EventArgs e)
		{
			selectDay(14);
		}

		/// <summary>
		/// Key for cell 20 with the A title. Worked example for December: is_month "12" has length
		/// 2 and is appended as it stands, and day "25" gives "20081225".
		/// </summary>
		private void dayTitleA20_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate20.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA20.Text);
		}

		/// <summary>
		/// The date label of cell 20 selects the cell; its lunar label does the same in
		/// dayLunar20_Click.
		/// </summary>
		private void dayDate20_Click(object sender, EventArgs e)
		{
			selectDay(20);
		}

		/// <summary>
		/// Key for cell 19 with the B title. Both padding branches pad to two digits only; the code
		/// never adds more than one zero.
		/// </summary>
		private void dayTitleB19_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate19.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleB19.Text);
		}

		/// <summary>
		/// Key for cell 19 with the A title. Worked example: year "2009", month "1" and day "1"
		/// give "20090101".
		/// </summary>
		private void dayTitleA19_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate19.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA19.Text);
		}

		/// <summary>
		/// The A data label of cell 19 passes dayTitleA19.Text, the same as its title label.
		/// </summary>
		private void dayDataA19_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate19.Text;
			string is_tempdate = is_year;

			
			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA19.Text);
		}

		/// <summary>
		/// The B data label of cell 19 passes dayTitleB19.Text, the same as its title label.
		/// </summary>
		private void dayDataB19_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate19.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleB19.Text);
		}

		/// <summary>
		/// Lunar and date labels of cell 19 both map to selectDay(19).
		/// </summary>
		private void dayLunar19_Click(object sender, EventArgs e)
		{
			selectDay(19);
		}

		private void dayDate19_Click(object sender, EventArgs e)
		{
			selectDay(19);
		}

		/// <summary>
		/// Key for cell 18 with the B title. It is built from is_year and is_month as they are when
		/// clicked, so the cell must belong to the month that buttonSetOK_Click last set.
		/// </summary>
		private void dayTitleB18_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate18.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleB18.Text);
		}

		/// <summary>
		/// Key for cell 18 with the A title.
		/// </summary>
		private void dayTitleA18_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate18.Text;
			string is_tempdate = is_year;

			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA18.Text);
		}

		/// <summary>
		/// The A data label of cell 18 passes the A title text.
		/// </summary>
		private void dayDataA18_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate18.Text;
			string is_tempdate = is_year;

			
			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA18.Text);
		}

		/// <summary>
		/// The B data label of cell 18 passes the B title text.
		/// </summary>
		private void dayDataB18_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate18.Text;
			string is_tempdate = is_year;

			
			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleB18.Text);
		}

		/// <summary>
		/// Lunar and date labels of cell 18 select it.
		/// </summary>
		private void dayLunar18_Click(object sender, EventArgs e)
		{
			selectDay(18);
		}

		private void dayDate18_Click(object sender, EventArgs e)
		{
			selectDay(18);
		}

		/// <summary>
		/// From here on, the date and lunar label handlers only forward the cell index to
		/// selectDay, with no key building of their own.
		/// </summary>
		private void dayDate1_Click(object sender, EventArgs e)
		{
			selectDay(1);
		}

		/// <summary>
		/// Cell 0 is the first slot of the grid; only its lunar label handler appears among these.
		/// </summary>
		private void dayLunar0_Click(object sender, EventArgs e)
		{
			selectDay(0);
		}

		private void dayLunar1_Click(object sender, EventArgs e)
		{
			selectDay(1);
		}

		private void dayDate2_Click(object sender, EventArgs e)
		{
			selectDay(2);
		}

		private void dayLunar2_Click(object sender, EventArgs e)
		{
			selectDay(2);
		}

		/// <summary>
		/// Cell 3's date label selects the cell.
		/// </summary>
		private void dayDate3_Click(object sender, EventArgs e)
		{
			selectDay(3);
		}


		private void dayDate4_Click(object sender, EventArgs e)
		{
			selectDay(4);
		}

		private void dayLunar4_Click(object sender, EventArgs e)
		{
			selectDay(4);
		}

		private void dayDate5_Click(object sender, EventArgs e)
		{
			selectDay(5);
		}

		private void dayLunar5_Click(object sender, EventArgs e)
		{
			selectDay(5);
		}

		private void dayDate6_Click(object sender, EventArgs e)
		{
			selectDay(6);
		}

		private void dayLunar6_Click(object sender, EventArgs e)
		{
			selectDay(6);
		}

		private void dayDate7_Click(object sender, EventArgs e)
		{
			selectDay(7);
		}

		private void dayLunar7_Click(object sender, EventArgs e)
		{
			selectDay(7);
		}

		private void dayDate8_Click(object sender, EventArgs e)
		{
			selectDay(8);
		}

		private void dayLunar8_Click(object sender, EventArgs e)
		{
			selectDay(8);
		}

		private void dayDate9_Click(object sender, EventArgs e)
		{
			selectDay(9);
		}

		private void dayLunar9_Click(object sender, EventArgs e)
		{
			selectDay(9);
		}

		private void dayDate10_Click(object sender, EventArgs e)
		{
			selectDay(10);
		}

		private void dayLunar10_Click(object sender, EventArgs e)
		{
			selectDay(10);
		}

		private void dayDate11_Click(object sender, EventArgs e)
		{
			selectDay(11);
		}

		private void dayLunar11_Click(object sender, EventArgs e)
		{
			selectDay(11);
		}

		private void dayDate12_Click(object sender, EventArgs e)
		{
			selectDay(12);
		}

		private void dayLunar12_Click(object sender, EventArgs e)
		{
			selectDay(12);
		}

		private void dayDate13_Click(object sender, EventArgs e)
		{
			selectDay(13);
		}

		private void dayLunar13_Click(object sender, EventArgs e)
		{
			selectDay(13);
		}

		private void dayLunar20_Click(object sender, EventArgs e)
		{
			selectDay(20);
		}

		/// <summary>
		/// Cells 21 to 36 follow the same pattern: each date or lunar label passes its own index.
		/// </summary>
		private void dayDate21_Click(object sender, EventArgs e)
		{
			selectDay(21);
		}

		private void dayLunar21_Click(object sender, EventArgs e)
		{
			selectDay(21);
		}

		private void dayDate22_Click(object sender, EventArgs e)
		{
			selectDay(22);
		}

		private void dayLunar22_Click(object sender, EventArgs e)
		{
			selectDay(22);
		}

		private void dayDate23_Click(object sender, EventArgs e)
		{
			selectDay(23);
		}

		private void dayLunar23_Click(object sender, EventArgs e)
		{
			selectDay(23);
		}

		private void dayDate24_Click(object sender, EventArgs e)
		{
			selectDay(24);
		}

		private void dayLunar24_Click(object sender, EventArgs e)
		{
			selectDay(24);
		}

		private void dayDate25_Click(object sender, EventArgs e)
		{
			selectDay(25);
		}

		private void dayLunar25_Click(object sender, EventArgs e)
		{
			selectDay(25);
		}

		private void dayDate26_Click(object sender, EventArgs e)
		{
			selectDay(26);
		}

		private void dayLunar26_Click(object sender, EventArgs e)
		{
			selectDay(26);
		}

		private void dayDate27_Click(object sender, EventArgs e)
		{
			selectDay(27);
		}

		private void dayLunar27_Click(object sender, EventArgs e)
		{
			selectDay(27);
		}

		private void dayDate28_Click(object sender, EventArgs e)
		{
			selectDay(28);
		}

		private void dayLunar28_Click(object sender, EventArgs e)
		{
			selectDay(28);
		}

		private void dayDate29_Click(object sender, EventArgs e)
		{
			selectDay(29);
		}

		private void dayLunar29_Click(object sender, EventArgs e)
		{
			selectDay(29);
		}

		private void dayDate30_Click(object sender, EventArgs e)
		{
			selectDay(30);
		}

		private void dayLunar30_Click(object sender, EventArgs e)
		{
			selectDay(30);
		}

		private void dayDate31_Click(object sender, EventArgs e)
		{
			selectDay(31);
		}

		/// <summary>
		/// The background label of cell 31 also selects the cell, as dayBg10_Click does for cell
		/// 10.
		/// </summary>
		private void dayBg31_Click(object sender, EventArgs e)
		{
			selectDay(31);
		}

		private void dayLunar31_Click(object sender, EventArgs e)
		{
			selectDay(31);
		}

		private void dayDate32_Click(object sender, EventArgs e)
		{
			selectDay(32);
		}

		private void dayLunar32_Click(object sender, EventArgs e)
		{
			selectDay(32);
		}

		private void dayDate33_Click(object sender, EventArgs e)
		{
			selectDay(33);
		}

		private void dayLunar33_Click(object sender, EventArgs e)
		{
			selectDay(33);
		}

		private void dayDate34_Click(object sender, EventArgs e)
		{
			selectDay(34);
		}

		private void dayLunar34_Click(object sender, EventArgs e)
		{
			selectDay(34);
		}

		private void dayDate35_Click(object sender, EventArgs e)
		{
			selectDay(35);
		}

		private void dayLunar35_Click(object sender, EventArgs e)
		{
			selectDay(35);
		}

		/// <summary>
		/// 36 is the last index of the 37-slot grid that checkBoxShowLunar_CheckedChanged walks.
		/// </summary>
		private void dayDate36_Click(object sender, EventArgs e)
		{
			selectDay(36);
		}

		private void dayLunar36_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Confirms the data-type picker and rebuilds the calendar. It reads comboBoxYear and
		/// comboBoxMonth and rewrites the is_year, is_month, is_day and is_week fields that the
		/// day-cell handlers use for their keys.
		/// </summary>
		private void buttonSetOK_Click(object sender, EventArgs e)
		{
			// Counts the checked items among the first eight; the count decides whether the picker
			// may close.
			int checkDataCount = 0;
			string checkDataString = "";


			//체크 2개 여부 확인(필수)
			for(int i = 0 ; i < 8 ; i++)
			{
				// GetItemChecked is called for indexes 0 to 7, so checkedListBox1 must hold at
				// least eight items, or it throws ArgumentOutOfRangeException.
				if(checkedListBox1.GetItemChecked(i))
				{
					checkDataCount++;
				}
			}

			// Exactly two must be checked. One or three both show the warning and return, leaving
			// the picker visible and the calendar unchanged.
			if(checkDataCount != 2)
			{
				MessageBox.Show("표현 자료는 2 개를 지정하셔야합니다.\r\n\r\n표현 자료 영역을 설정후 다시 확인 버튼을 클릭해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			else
			{
				// Collects the checked indexes in ascending order as digits. Worked example: items
				// 1 and 4 checked give "14".
				for(int i =0 ; i < 8 ; i++)
				{
					if(checkedListBox1.GetItemChecked(i))
					{ 
						checkDataString = checkDataString + i.ToString();
					}
				}
			}


			//달력인자 설정
			buttonSetOK.Visible = false;
			// Hides the picker only after the count has passed.
			checkedListBox1.Visible = false;
			
			int iiYear, iiMonth;
			DateTime dtTemp;
			string  iiWeek;

			// The first year item maps to 2005. Worked example: SelectedIndex 3 gives 2008. With
			// no selection, the index -1 gives 2004.
			iiYear = comboBoxYear.SelectedIndex + 2005 ;
			// The month combo is zero-based: index 0 is January and index 11 is December.
			iiMonth  = comboBoxMonth.SelectedIndex + 1;
			// The first day of the month is built only to learn the weekday the month starts on.
			dtTemp = new DateTime(iiYear, iiMonth, 1);
			// DayOfWeek.ToString() gives the English enum name, such as "Tuesday", and that text
			// is what makeCalendar receives.
			iiWeek = dtTemp.DayOfWeek.ToString();

			// These fields must be set here, because every dayTitle and dayData handler builds its
			// key from is_year and is_month. is_month stays unpadded: 3 is stored as "3".
			is_year = iiYear.ToString();
			is_month = iiMonth.ToString();
			is_day = "1";
			is_week = dtTemp.DayOfWeek.ToString();
			
			//달력 생성
			makeCalendar(iiYear, iiMonth, iiWeek);
		}

		/// <summary>
		/// Reopens the picker over the calendar. BringToFront is called first so that overlapping
		/// day labels do not hide the list or its button.
		/// </summary>
		private void buttonSetDataType_Click(object sender, EventArgs e)
		{
			buttonSetOK.BringToFront();
			checkedListBox1.BringToFront();
			buttonSetOK.Visible = true;
			checkedListBox1.Visible = true;
		}

		/// <summary>
		/// Rebuilds the daily graph for the month chosen in the combos. It must run on the UI
		/// thread, since it touches dw_graph and shows message boxes; it opens and closes
		/// oleDbConnection2 itself.
		/// </summary>
		private void showGraph()
		{
			//기본정보 가져오기  
			string is_tempString = "";
			string is_startDate, is_endDate;
			int ii_maxDayCount = 0;

			// Uses the same mapping as buttonSetOK_Click: the first year item is 2005 and month
			// index 0 is January.
			int select_Year = comboBoxYear.SelectedIndex + 2005;
			int select_Month = comboBoxMonth.SelectedIndex + 1;

			int k;
			int iiStartDay = 1;
			int iiEndDay;

			int iiYear = select_Year;
			int iiMonth = select_Month;
			// DaysInMonth covers leap years: February 2008 gives 29, February 2009 gives 28.
			iiEndDay = DateTime.DaysInMonth(iiYear, iiMonth);
			is_startDate = iiYear.ToString();


			// Pads the month so the bound has the same fixed width as the stored dates.
			if(iiMonth < 10)
			{
				is_startDate = is_startDate + "0" + iiMonth.ToString();
			}
			else
			{
				is_startDate = is_startDate + iiMonth;
			}

			// iiStartDay is always 1, so this branch always appends "01".
			if(iiStartDay < 10)
			{
				is_startDate = is_startDate + "0" + iiStartDay.ToString();
			}
			else
			{
				is_startDate = is_startDate + iiStartDay;
			}

			// Worked example for February 2008: is_startDate is "20080201" and is_endDate is
			// "20080229".
			is_endDate = iiYear.ToString();
			if(iiMonth < 10)
			{
				is_endDate = is_endDate + "0" + iiMonth.ToString();
			}
			else
			{
				is_endDate = is_endDate + iiMonth;
			}

			// The end day is 28 or more, so the padding branch is never taken here.
			if(iiEndDay < 10)
			{
				is_endDate = is_endDate + "0" + iiEndDay.ToString();
			}
			else
			{
				is_endDate = is_endDate + iiEndDay;
			}

			// Gives the same value as iiEndDay. It sets how many rows the graph gets.
			ii_maxDayCount = DateTime.DaysInMonth(select_Year, select_Month);

			// Redraw stays off while rows are inserted, so the control is not repainted once per
			// row. SetRedrawOn near the end must follow.
			dw_graph.SetRedrawOff();
			// Sets the display format of the graph's values.
			dw_graph.Modify("gr_1.Values.Dispattr.Format='#,##0  '") ;

			// Reset clears the previous month's rows before the new month's rows are added.
			dw_graph.Reset();

			// One row per day, from 1 to ii_maxDayCount inclusive. dayName gets a leading space,
			// such as " 7", and the FindRow filter below must match that exact text.
			for(k = 1 ; k < ii_maxDayCount +1 ; k ++)
			{
				dw_graph.InsertRow(k);
				dw_graph.SetItemString(k, "dayName", " " + k.ToString());
				// Both values start at zero, so days with no data plot as zero rather than being
				// absent.
				dw_graph.SetItemDouble(k, "dayValue", 0);
				dw_graph.SetItemDouble(k, "dayValue2", 0);
			}
			
			// Opens the connection only when it is closed; it is closed again after the query.
			if(oleDbConnection2.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection2.Open();
			}

			// 수입
			if(comboBox1.SelectedItem.ToString() == "수입")
			{
				// With "richNote", noteDetail carries its own noteType column. Otherwise the
				// category comes from treeTable, joined on nodeID = treeID.
				if(is_noteName == "richNote")
				{
					//yyyymmdd로 저장됨
					is_tempString = " select ";
					is_tempString = is_tempString + "		noteDateDay, sum (noteValue) ";
					is_tempString = is_tempString + "	from ";
					is_tempString = is_tempString + "		noteDetail";
					is_tempString = is_tempString + "	where ";
					is_tempString = is_tempString + "		noteType = '수입' " ;
					// noteDate and noteDateDay are concatenated and compared as strings. BETWEEN
					// keeps the right order only while both sides are fixed-width digit strings,
					// so "20080215" lies between "20080201" and "20080229".
					is_tempString = is_tempString + "		and noteDate + noteDateDay between '" + is_startDate + "' and '" + is_endDate + "'";
					is_tempString = is_tempString + "	group by noteDateDay ";
				}
				else
				{
					is_tempString = " select ";
					is_tempString = is_tempString + "		noteData.noteDateDay, sum (noteData.noteValue) ";
					is_tempString = is_tempString + "	from ";
					is_tempString = is_tempString + "		noteDetail noteData, treeTable treeData";
					is_tempString = is_tempString + "	where ";
					is_tempString = is_tempString + "		noteData.nodeID = treeData.treeID ";
					is_tempString = is_tempString + "		and treeData.treeType = '수입' ";
					// This branch filters on treeData.treeType, while the "richNote" branch
					// filters on noteDetail.noteType.
					is_tempString = is_tempString + "		and noteData.noteDate + noteData.noteDateDay between '" + is_startDate + "' and '" + is_endDate + "'";
					is_tempString = is_tempString + "	group by noteData.noteDateDay ";
				}
			}
			else if(comboBox1.SelectedItem.ToString() == "지출")
			{
				//지출
				if(is_noteName == "richNote")
				{
					//yyyymmdd로 저장됨
					is_tempString = " select ";
					is_tempString = is_tempString + "		noteDateDay, sum (noteValue) ";
					is_tempString = is_tempString + "	from ";
					is_tempString = is_tempString + "		noteDetail";
					is_tempString = is_tempString + "	where ";
					// Same shape as the "수입" query, with only the type literal changed.
					is_tempString = is_tempString + "		noteType = '지출' " ;
					is_tempString = is_tempString + "		and noteDate + noteDateDay between '" + is_startDate + "' and '" + is_endDate + "'";
					is_tempString = is_tempString + "	group by noteDateDay ";
				}
				else
				{
					is_tempString = " select ";
					is_tempString = is_tempString + "		noteData.noteDateDay, sum (noteData.noteValue) ";
					is_tempString = is_tempString + "	from ";
					is_tempString = is_tempString + "		noteDetail noteData, treeTable treeData";
					is_tempString = is_tempString + "	where ";
					is_tempString = is_tempString + "		noteData.nodeID = treeData.treeID ";
					// Join form for the "지출" category, mirroring the "수입" join.
					is_tempString = is_tempString + "		and treeData.treeType = '지출' ";
					is_tempString = is_tempString + "		and noteData.noteDate + noteData.noteDateDay between '" + is_startDate + "' and '" + is_endDate + "'";
					is_tempString = is_tempString + "	group by noteData.noteDateDay ";
				}
			}
			else if(comboBox1.SelectedItem.ToString() == "자산")
			{
				//자산
				is_tempString = " select ";
				is_tempString = is_tempString + "		noteData.noteDateDay, sum (noteData.noteValue) ";
				is_tempString = is_tempString + "	from ";
				is_tempString = is_tempString + "		noteDetail noteData, treeTable treeData";
				is_tempString = is_tempString + "	where ";
				is_tempString = is_tempString + "		noteData.nodeID = treeData.treeID ";
				// "자산" has no "richNote" variant, so it always uses the treeTable join.
				is_tempString = is_tempString + "		and treeData.treeType = '자산' ";
				is_tempString = is_tempString + "		and noteData.noteDate + noteData.noteDateDay between '" + is_startDate + "' and '" + is_endDate + "'";
				is_tempString = is_tempString + "	group by noteData.noteDateDay ";
			}
			else if(comboBox1.SelectedItem.ToString() == "통입")
			{
				//통장입금
				//yyyymmdd로 저장됨
				is_tempString = " select ";
				// The bank queries read bankDetail and sum bankMoney per bankDateDay. "통입" selects
				// bankType 1.
				is_tempString = is_tempString + "		bankDateDay, sum (bankMoney) ";
				is_tempString = is_tempString + "	from ";
				is_tempString = is_tempString + "		bankDetail";
				is_tempString = is_tempString + "	where ";
				is_tempString = is_tempString + "		bankDate + bankDateDay  between '" + is_startDate + "' and '" + is_endDate + "'";
				is_tempString = is_tempString + "		and bankType = 1 ";
				is_tempString = is_tempString + "	group by bankDateDay ";
			}
			else if(comboBox1.SelectedItem.ToString() == "통출")
			{
				//통장출금
				//yyyymmdd로 저장됨
				is_tempString = " select ";
				is_tempString = is_tempString + "		bankDateDay, sum (bankMoney) ";
				is_tempString = is_tempString + "	from ";
				is_tempString = is_tempString + "		bankDetail";
				is_tempString = is_tempString + "	where ";
				is_tempString = is_tempString + "		bankDate + bankDateDay  between '" + is_startDate + "' and '" + is_endDate + "'";
				// "통출" differs from "통입" only in bankType 2.
				is_tempString = is_tempString + "		and bankType = 2 ";
				is_tempString = is_tempString + "	group by bankDateDay ";
			}
			else if(comboBox1.SelectedItem.ToString() == "카출")
			{
				//카드출금
				//yyyymmdd로 저장됨
				is_tempString = " select ";
				is_tempString = is_tempString + "		noteData.noteDateDay, sum (noteData.noteValue) ";
				is_tempString = is_tempString + "	from ";
				is_tempString = is_tempString + "		noteDetail noteData ";
				is_tempString = is_tempString + "	where ";
				// BETWEEN 3 AND 5 is inclusive, so paytype 3, 4 and 5 all count.
				is_tempString = is_tempString + "		noteData.paytype between 3 and 5 ";
				is_tempString = is_tempString + "		and (noteData.noteDate + noteData.noteDateDay between '" + is_startDate + "' and '" + is_endDate + "')";
				is_tempString = is_tempString + "	group by noteData.noteDateDay ";
			}
			else if(comboBox1.SelectedItem.ToString() == "카결")
			{
				//카드 결제
				//yyyymmdd로 저장됨
				is_tempString = " select ";
				// "카결" groups and filters on payDate and payDateDay instead of noteDate, so each
				// sum lands on the payment day rather than the entry day.
				is_tempString = is_tempString + "		noteData.payDateDay, sum (noteData.noteValue) ";
				is_tempString = is_tempString + "	from ";
				is_tempString = is_tempString + "		noteDetail noteData ";
				is_tempString = is_tempString + "	where ";
				is_tempString = is_tempString + "		noteData.paytype between 3 and 5 ";
				is_tempString = is_tempString + "		and (noteData.payDate + noteData.payDateDay between '" + is_startDate + "' and '" + is_endDate + "')";
				is_tempString = is_tempString + "	group by noteData.payDateDay ";
			}

			// If comboBox1's text matches none of the branches, is_tempString stays "".
			// ExecuteReader then throws, and the catch shows the message.
			try
			{
				// A new command replaces oleDbCommand2 on every call and is disposed after the try
				// block.
				oleDbCommand2 = new OleDbCommand(is_tempString, oleDbConnection2);
				OleDbDataReader oleDbDataReader2 = oleDbCommand2.ExecuteReader();

				while(oleDbDataReader2.Read())
				{
					// Only positive sums are written. A zero or negative sum leaves that day's row
					// at the 0 set earlier.
					if(oleDbDataReader2.GetDouble(1) > 0)
					{
						// The day column is read as a string and converted to an int, which drops
						// a leading zero: "07" becomes 7 and the filter becomes "dayName = ' 7'".
						// The search covers rows 1 to RowCount.
						k = dw_graph.FindRow("dayName = ' " + Convert.ToInt32(oleDbDataReader2.GetString(0)).ToString() + "'", 1, dw_graph.RowCount);
						// A result below 1 means no row matched. The filter text is shown with k
						// as the caption, and the loop goes on with the next row.
						if(k < 1)
						{
							MessageBox.Show("dayName = ' " + Convert.ToInt32(oleDbDataReader2.GetString(0)).ToString() + "'", k.ToString());
						}
						else
						{
							// Only dayValue2 is filled from the query. dayValue keeps the 0 set
							// when the rows were created.
							dw_graph.SetItemDouble(k, "dayValue2", oleDbDataReader2.GetDouble(1) );
						}
					}
				}
				// The reader is closed before the connection is closed below.
				oleDbDataReader2.Close();
			}
			catch(Exception errorMessage)
			{
				MessageBox.Show(errorMessage.Message);
			}

			// These run after both the success path and the catch.
			oleDbCommand2.Dispose();
			oleDbConnection2.Close();

			// Turns redraw back on, then Refresh makes the control repaint with the new values.
			dw_graph.SetRedrawOn();
			((Control)dw_graph).Refresh();
		}

		/// <summary>
		/// Shows or hides the lunar labels to match the checkbox, across the 37 grid slots held in
		/// ial_dayBg and ial_dayLunar.
		/// </summary>
		private void checkBoxShowLunar_CheckedChanged(object sender, EventArgs e)
		{
			for(int i = 0 ; i < 37 ; i++)
			{
				// Only cells whose background label is visible are changed. Hidden cells keep
				// their lunar label's state, so the checkbox cannot make lunar text appear in an
				// empty slot.
				if(((Label)ial_dayBg[i]).Visible)
				{
					if(checkBoxShowLunar.Checked)
					{
						((Label)ial_dayLunar[i]).Visible = true;
					}
					else
					{
						((Label)ial_dayLunar[i]).Visible = false;
					}
				}
			}
		}

		/// <summary>
		/// A category change redraws the graph, except that "richNote" only offers the first two
		/// items as graphs.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(is_noteName == "richNote")
			{
				// SelectedIndex above 1 means any item after the first two. For "richNote" it asks
				// a yes/no question instead of drawing, and the graph keeps its previous content
				// either way.
				if(comboBox1.SelectedIndex > 1)
				{
					if(MessageBox.Show("수입, 지출 외의 그래프는 한빛노트에서 그래프로 확인하실 수 있습니다.\r\n\r\n한빛노트 홈페이지로 이동하시겠습니까 ?", "부자 가계부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						// On Yes, starts "iexplore" with a web address as its argument. The new
						// process is not waited on.
						System.Diagnostics.Process run = new System.Diagnostics.Process();
			
						run.StartInfo.FileName = "iexplore";
						run.StartInfo.Arguments = "http://www.hanbitnote.example";
						run.StartInfo.CreateNoWindow = true;
						run.Start();
					}
				}
				else
				{
					// Items 0 and 1 with "richNote", and every item for other notes, go straight
					// to showGraph.
					showGraph();
				}
			}
			else
			{
				showGraph();
			}
		}

		/// <summary>
		/// Toggles the form between two heights at the fixed width 826. 608 shows the graph area
		/// and 476 hides it.
		/// </summary>
		private void buttonShowGraph_Click(object sender, EventArgs e)
		{
			// Any height other than 608, including one left by a manual resize, expands to 608;
			// only exactly 608 collapses.
			if(Size.Height != 608)
			{
				Size = new Size(826, 608);
			}
			else
			{
				Size = new Size(826, 476);

			}
		}

		/// <summary>
		/// Key for cell 7 with the A title. Worked example: is_year "2008", is_month "5" and
		/// dayDate7.Text "9" give "20080509".
		/// </summary>
		private void dayTitleA7_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate7.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA7.Text);
		}

		/// <summary>
		/// Cell 0 is the first slot of the grid. Its A data label reads dayDate0.Text and passes
		/// dayTitleA0.Text.
		/// </summary>
		private void dayDataA0_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate0.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA0.Text);
		}

		/// <summary>
		/// Key for cell 1 with the A title. Cells 1 to 13 below each have an A title handler and an
		/// A data handler that pass the same title text.
		/// </summary>
		private void dayTitleA1_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate1.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA1.Text);
		}

		/// <summary>
		/// The A data label of cell 1 gives the same call as dayTitleA1_Click.
		/// </summary>
		private void dayDataA1_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate1.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}
			
			showMiniNote(is_tempdate, dayTitleA1.Text);
		}

		/// <summary>
		/// Key for cell 2 with the A title.
		/// </summary>
		private void dayTitleA2_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate2.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA2.Text);
		}

		/// <summary>
		/// The A data label of cell 2 passes dayTitleA2.Text.
		/// </summary>
		private void dayDataA2_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate2.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA2.Text);
		}

		/// <summary>
		/// Key for cell 3 with the A title. Worked example: day "30" in month "6" of "2008" gives
		/// "20080630".
		/// </summary>
		private void dayTitleA3_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate3.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA3.Text);
		}

		/// <summary>
		/// The A data label of cell 3 passes dayTitleA3.Text.
		/// </summary>
		private void dayDataA3_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate3.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA3.Text);
		}

		/// <summary>
		/// Key for cell 4 with the A title.
		/// </summary>
		private void dayTitleA4_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate4.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA4.Text);
		}

		/// <summary>
		/// The A data label of cell 4 passes dayTitleA4.Text.
		/// </summary>
		private void dayDataA4_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate4.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA4.Text);
		}

		/// <summary>
		/// Key for cell 5 with the A title.
		/// </summary>
		private void dayTitleA5_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate5.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA5.Text);
		}

		/// <summary>
		/// The A data label of cell 5 passes dayTitleA5.Text.
		/// </summary>
		private void dayDataA5_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate5.Text;
			string is_tempdate = is_year;

			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA5.Text);
		}

		/// <summary>
		/// Key for cell 6 with the A title.
		/// </summary>
		private void dayTitleA6_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate6.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA6.Text);
		}

		/// <summary>
		/// The A data label of cell 6 passes dayTitleA6.Text.
		/// </summary>
		private void dayDataA6_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate6.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA6.Text);
		}

		/// <summary>
		/// The A data label of cell 7 gives the same call as dayTitleA7_Click.
		/// </summary>
		private void dayDataA7_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate7.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA7.Text);
		}

		/// <summary>
		/// Key for cell 8 with the A title.
		/// </summary>
		private void dayTitleA8_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate8.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA8.Text);
		}

		/// <summary>
		/// The A data label of cell 8 passes dayTitleA8.Text.
		/// </summary>
		private void dayDataA8_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate8.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA8.Text);
		}

		/// <summary>
		/// Key for cell 9 with the A title.
		/// </summary>
		private void dayTitleA9_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate9.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA9.Text);
		}

		/// <summary>
		/// The A data label of cell 9 passes dayTitleA9.Text.
		/// </summary>
		private void dayDataA9_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate9.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA9.Text);
		}

		/// <summary>
		/// Clicking the background of cell 10 selects it, the same as its date and lunar labels.
		/// </summary>
		private void dayBg10_Click(object sender, EventArgs e)
		{
			selectDay(10);
		}

		/// <summary>
		/// Key for cell 10 with the A title. Worked example: month "10" and day "10" need no
		/// padding and give "20081010".
		/// </summary>
		private void dayTitleA10_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate10.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA10.Text);
		
		}

		/// <summary>
		/// The A data label of cell 10 passes dayTitleA10.Text.
		/// </summary>
		private void dayDataA10_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate10.Text;
			string is_tempdate = is_year;

			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA10.Text);
		}

		
		/// <summary>
		/// Key for cell 11 with the A title.
		/// </summary>
		private void dayTitleA11_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate11.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA11.Text);
		}

		/// <summary>
		/// The A data label of cell 11 passes dayTitleA11.Text.
		/// </summary>
		private void dayDataA11_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate11.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA11.Text);
		}

		/// <summary>
		/// Key for cell 12 with the A title.
		/// </summary>
		private void dayTitleA12_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate12.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA12.Text);
		}

		/// <summary>
		/// The A data label of cell 12 passes dayTitleA12.Text.
		/// </summary>
		private void dayDataA12_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate12.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA12.Text);
		}

		/// <summary>
		/// Key for cell 13 with the A title. Like every key builder here, it relies on is_year and
		/// is_month from the last buttonSetOK_Click.
		/// </summary>
		private void dayTitleA13_Click(object sender, EventArgs e)
		{
			//달력 상세보기 
			string is_temp = dayDate13.Text;
			string is_tempdate = is_year;

			


			if(is_month.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_month;
			}
			else
			{
				is_tempdate = is_tempdate + is_month;
			}
			
			if(is_temp.Length == 1)
			{
				is_tempdate = is_tempdate + "0" + is_temp;
			}
			else
			{
				is_tempdate = is_tempdate + is_temp ;
			}

			showMiniNote(is_tempdate, dayTitleA13.Text);
		}
	}
}
