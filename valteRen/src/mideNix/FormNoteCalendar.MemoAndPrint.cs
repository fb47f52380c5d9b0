/*
 * Turns clicks on the calendar grid into date keys and acts on them. Day cells build a yyyyMMdd
 * string from is_year, is_month and the day label's text, and pass it with a caption to
 * showMiniNote. The total labels pass a first-to-last-day range to showMiniNoteTotal. Memos are
 * stored in calendarNoteMemoTable under that same key: readMemo fills textBoxMemo, and
 * labelSaveMemo_Click inserts, updates or deletes a row and shows or hides the matching icon in
 * ial_dayIcon. getRemainedMoney nets bank rows up to a date, and the print path captures the
 * form's client area into ibitmap_print and previews it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

namespace mideNix
{
	/// <summary>
	/// Calendar에 대한 요약 설명입니다.
	/// </summary>
	public partial class FormNoteCalendar : System.Windows.Forms.Form
	{
		//---->
		private void dayTitleB24_Click(object sender, System.EventArgs e)
		{
			// Builds the yyyyMMdd key by padding month and day to two digits. With is_year "2024",
			// is_month "3" and day text "7", the result is "20240307". If the day text is empty,
			// nothing is appended for the day, which leaves only year and month.
			string ls_day = dayDate24.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			// The title label's text goes along as the caption, next to the date key.
			showMiniNote(ls_dayDate, dayTitleB24.Text);
		}

		/// <summary>
		/// Clicking the data label under a cell does the same as clicking its title, so both give
		/// the same key and the same dayTitleB24 caption.
		/// </summary>
		private void dayDataB24_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate24.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB24.Text);
		}

		/// <summary>
		/// Cell 25 data label. The padding rules are the same as for cell 24; only the labels read
		/// differ.
		/// </summary>
		private void dayDataB25_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate25.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB25.Text);
		}

		/// <summary>
		/// Cell 26 title. The day comes from dayDate26, which must hold plain digits for the key to
		/// stay in yyyyMMdd form.
		/// </summary>
		private void dayTitleB26_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate26.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			// A two-digit day is appended unchanged: month "11" and day "12" give "2024" + "11" +
			// "12" = "20241112".
			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB26.Text);
		}

		private void dayDataB26_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate26.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB26.Text);
		}

		/// <summary>
		/// Cell 27 title. The key is built from is_year and is_month as they are at click time, so
		/// the same cell yields a different key after those fields change.
		/// </summary>
		private void dayTitleB27_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate27.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB27.Text);
		}

		private void dayDataB27_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate27.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB27.Text);
		}

		/// <summary>
		/// Cell 28 title, with the same steps and dayTitleB28 as the caption.
		/// </summary>
		private void dayTitleB28_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate28.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB28.Text);
		}

		private void dayDataB28_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate28.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB28.Text);
		}

		/// <summary>
		/// Cell 29 title. Its data-label twin below sends the identical key and caption.
		/// </summary>
		private void dayTitleB29_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate29.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB29.Text);
		}

		private void dayDataB29_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate29.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB29.Text);
		}

		/// <summary>
		/// Cell 30 title. A month already two characters long, such as "10", is appended as is.
		/// </summary>
		private void dayTitleB30_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate30.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB30.Text);
		}

		private void dayDataB30_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate30.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB30.Text);
		}

		/// <summary>
		/// Cell 31 title, with dayDate31 as the day source.
		/// </summary>
		private void dayTitleB31_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate31.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB31.Text);
		}

		private void dayDataB31_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate31.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB31.Text);
		}

		/// <summary>
		/// Cell 32 title. Cells past the month's last day still build a key from whatever dayDate32
		/// shows.
		/// </summary>
		private void dayTitleB32_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate32.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB32.Text);
		}

		private void dayDataB32_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate32.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB32.Text);
		}

		/// <summary>
		/// Cell 33 title, with the same padding and caption rules.
		/// </summary>
		private void dayTitleB33_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate33.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB33.Text);
		}

		private void dayDataB33_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate33.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB33.Text);
		}

		/// <summary>
		/// Cell 34 title. dayDataB34_Click and dayDataB34_Click_1 both produce this same key and
		/// caption.
		/// </summary>
		private void dayTitleB34_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate34.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB34.Text);
		}

		private void dayDataB34_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate34.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB34.Text);
		}

		/// <summary>
		/// Cell 35 title, with dayDate35 as the day source.
		/// </summary>
		private void dayTitleB35_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate35.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB35.Text);
		}

		private void dayDataB35_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate35.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB35.Text);
		}

		/// <summary>
		/// Cell 36 title, the last cell with these handlers.
		/// </summary>
		private void dayTitleB36_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate36.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB36.Text);
		}

		/// <summary>
		/// Cell 36 data label, sharing its title's key and caption.
		/// </summary>
		private void dayDataB36_Click(object sender, System.EventArgs e)
		{
			string ls_day = dayDate36.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB36.Text);
		}
		//---->
		private void labelTitleATotal_Click(object sender, System.EventArgs e)
		{
			// 해당 월의 1일 ~ 말일
			string ls_fromDate = is_year;

			// is_month may be one or two characters. It is padded so that both range ends match
			// the yyyyMMdd form the day cells use.
			if(is_month.Length == 1)
			{
				ls_fromDate += "0" + is_month;
			}
			else
				ls_fromDate += is_month;

			string ls_toDate = ls_fromDate;
			ls_fromDate += "01";

			// DaysInMonth accounts for leap years: year "2024" and month "2" give 29, so the range
			// runs from "20240201" to "20240229". The result is always 28 to 31, so it needs no
			// padding. If is_year or is_month is not numeric, Convert.ToInt32 throws.
			int li_lastDay = DateTime.DaysInMonth(Convert.ToInt32(is_year), Convert.ToInt32(is_month));
			ls_toDate += li_lastDay.ToString();

			showMiniNoteTotal(ls_fromDate, ls_toDate, labelTitleATotal.Text);
		}

		private void labelDataATotal_Click(object sender, System.EventArgs e)
		{
			// 해당 월의 1일 ~ 말일
			string ls_fromDate = is_year;

			if(is_month.Length == 1)
			{
				ls_fromDate += "0" + is_month;
			}
			else
				ls_fromDate += is_month;

			string ls_toDate = ls_fromDate;
			ls_fromDate += "01";

			int li_lastDay = DateTime.DaysInMonth(Convert.ToInt32(is_year), Convert.ToInt32(is_month));
			ls_toDate += li_lastDay.ToString();

			// The data label reuses the A title label's text as the caption, so both A labels open
			// the same view.
			showMiniNoteTotal(ls_fromDate, ls_toDate, labelTitleATotal.Text);
		}

		private void labelTitleBTotal_Click(object sender, System.EventArgs e)
		{
			// 해당 월의 1일 ~ 말일
			string ls_fromDate = is_year;

			if(is_month.Length == 1)
			{
				ls_fromDate += "0" + is_month;
			}
			else
				ls_fromDate += is_month;

			string ls_toDate = ls_fromDate;
			ls_fromDate += "01";

			int li_lastDay = DateTime.DaysInMonth(Convert.ToInt32(is_year), Convert.ToInt32(is_month));
			ls_toDate += li_lastDay.ToString();

			// The same range as the A labels, but with labelTitleBTotal's text as the caption.
			showMiniNoteTotal(ls_fromDate, ls_toDate, labelTitleBTotal.Text);
		}

		private void labelDataBTotal_Click(object sender, System.EventArgs e)
		{
			// 해당 월의 1일 ~ 말일
			string ls_fromDate = is_year;

			if(is_month.Length == 1)
			{
				ls_fromDate += "0" + is_month;
			}
			else
				ls_fromDate += is_month;

			string ls_toDate = ls_fromDate;
			ls_fromDate += "01";

			int li_lastDay = DateTime.DaysInMonth(Convert.ToInt32(is_year), Convert.ToInt32(is_month));
			ls_toDate += li_lastDay.ToString();

			// Data label B also uses the B title label's text.
			showMiniNoteTotal(ls_fromDate, ls_toDate, labelTitleBTotal.Text);
		}
		//---->
		private void readMemo()
		{
			
			// 레이블에서 Mouse Click으로 선택된 날짜 읽기
			int li_length = 0;
			string ls_day;
			string ls_dayDate = "";
			string ls_memo = "";
			string ls_readMemo = "";

			// The day number is the text before the first space of labelMemoTitle. With no space,
			// IndexOf returns -1 and Substring throws ArgumentOutOfRangeException, so the title
			// must start with the day and a space.
			li_length = labelMemoTitle.Text.IndexOf(" ", 0);
			ls_day = labelMemoTitle.Text.Substring(0, li_length);

			ls_dayDate = is_year;

			//년월, 일
			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			// The connection is opened only when it is closed, and it is closed again once the
			// memo has been read.
			if(oleDbConnection2.State == ConnectionState.Closed) // 커넥션 오픈
			{
				oleDbConnection2.Open();
			}

			// 쿼리 메모 테이블에서 데이터를 불러온다.
			ls_readMemo = " select ";
			ls_readMemo += "\t\tmemoData ";
			ls_readMemo += " from ";
			ls_readMemo += "\t\tcalendarNoteMemoTable ";
			ls_readMemo += " where ";
			ls_readMemo += "\t\tmemoDate = ?";

			// OLE DB binds each ? by position, not by name. The "@memoDate" name is only a label;
			// the order of the AddWithValue calls is what counts.
			oleDbCommand2 = new OleDbCommand(ls_readMemo, oleDbConnection2);
			oleDbCommand2.Parameters.AddWithValue("@memoDate", ls_dayDate);
			try
			{
				// When no row matches, ExecuteScalar returns null and ToString throws. The catch
				// turns that into a single space, so a day without a memo shows " " in the text
				// box.
				ls_memo = oleDbCommand2.ExecuteScalar().ToString();
			}
			catch(Exception err)
			{
				string ls_err = err.Message;
				ls_memo = " ";
			}
			oleDbCommand2.Dispose();
			oleDbConnection2.Close();

			// 이전에 저장한 데이터 불러오기
			textBoxMemo.Text = ls_memo;
		}
		//---->
		private long getRemainedMoney(int ai_bank, string as_toDate)
		{
			// Nets one bank's amounts up to a date. Each bankDetail row with bankType 1 adds
			// bankMoney, and every other type subtracts it. Rows of 1000 (type 1), 300 (type 2)
			// and 200 (type 1) give 1000 - 300 + 200 = 900. The total is a long, while each amount
			// is read as Int32.
			string ls_from;
			long ll_return_val = 0;
			
			if(oleDbConnection4.State == ConnectionState.Closed) // 커넥션 오픈
			{
				oleDbConnection4.Open();
			}

			ll_return_val = 0;

			ls_from =		" select ";
			ls_from +=		"\t\tbankMoney, bankType ";
			ls_from +=		"\tfrom ";
			ls_from +=		"\t\tbankDetail ";
			ls_from +=		"\twhere ";
			ls_from = ls_from + "\t\tbankID = ?";
			// The filter compares the concatenated text of bankDate and bankDateDay, so it is a
			// string comparison. as_toDate must use the same fixed-width digit form for the upper
			// bound to cut at the right row, and '00000000' as the lower end admits any such
			// value.
			ls_from = ls_from + "\t\tand bankDate+bankDateDay between '00000000' and ?";
			// The ordering does not change the sum; only the filter decides which rows count.
			ls_from += 		"\torder by bankDate+bankDateDay asc";

			oleDbCommand2 = new OleDbCommand(ls_from, oleDbConnection4);
			// The parameters are added in the order of the placeholders: bankID for the first ?
			// and the date for the second.
			oleDbCommand2.Parameters.AddWithValue("@bankID", ai_bank);
			oleDbCommand2.Parameters.AddWithValue("@toDate", as_toDate);
			OleDbDataReader readerSosok = oleDbCommand2.ExecuteReader();
			while(readerSosok.Read()) 
			{
				// GetInt32 needs both columns to hold 32-bit integers, and the reader throws on
				// any other stored type.
				if(readerSosok.GetInt32(1) == 1)
				{
					ll_return_val += readerSosok.GetInt32(0);
				}
				else
				{
					ll_return_val -= readerSosok.GetInt32(0);
				}
			}
			readerSosok.Close();
			oleDbCommand2.Dispose();
			oleDbConnection4.Close();
			
			return ll_return_val;
		}
		//---->
		private void labelSaveMemo_Click(object sender, System.EventArgs e) 
		{
			int li_length = 0;
			string ls_day = "";
			string ls_dayDate = "";
			string ls_memo = "";
			string ls_checkQuery = "";
			string ls_checkMemo = "";
			bool lb_insert = true;

			// Takes the day the same way readMemo does: the text before the first space of
			// labelMemoTitle.
			li_length = labelMemoTitle.Text.IndexOf(" ", 0);
			ls_day = labelMemoTitle.Text.Substring(0, li_length);

			ls_dayDate = is_year;

			//년월, 일
			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			// 쿼리 메모 테이블 저장
			if(oleDbConnection2.State == ConnectionState.Closed) // 커넥션 오픈
			{
				oleDbConnection2.Open();
			}


			// First checks whether a row for this date exists. A missing row makes ExecuteScalar
			// return null and ToString throw, and the catch leaves ls_checkMemo empty, which
			// selects the insert branch.
			ls_checkQuery = " select ";
			ls_checkQuery += "\t\tmemoDate ";
			ls_checkQuery += "\tfrom ";
			ls_checkQuery += "\t\tcalendarNoteMemoTable ";
			ls_checkQuery += "\twhere ";
			ls_checkQuery += "\t\tmemoDate = ?";

			oleDbCommand2 = new OleDbCommand(ls_checkQuery, oleDbConnection2);
			oleDbCommand2.Parameters.AddWithValue("@memoDate", ls_dayDate);
			try
			{
				ls_checkMemo = oleDbCommand2.ExecuteScalar().ToString();
			}
			catch(Exception err)
			{
				string ls_aa = err.Message;
				ls_checkMemo = "";
			}
			oleDbCommand2.Dispose();


			// An empty result or "0" counts as no existing memo. Any other value means a row is
			// present, and the update or delete branch runs.
			if(ls_checkMemo == "" || ls_checkMemo == "0")
			{	// 저장할 메모 데이터
				ls_memo = textBoxMemo.Text;
				
				// A blank memo is inserted as " ", so a row is still created. lb_insert stays
				// true, so the icon is shown even for this blank memo.
				if(ls_memo == "")
				{
					ls_memo = " ";
				}

				// 첫 메모
				ls_checkQuery = " insert into calendarNoteMemoTable ";
				ls_checkQuery += "\t\t(memoDate, memoData) ";
				ls_checkQuery += " values ";
				ls_checkQuery += "\t\t(?, ?) ";

				oleDbCommand2 = new OleDbCommand(ls_checkQuery, oleDbConnection2);
				oleDbCommand2.Parameters.AddWithValue("@memoDate", ls_dayDate);
				oleDbCommand2.Parameters.AddWithValue("@memoData", ls_memo);
				oleDbCommand2.ExecuteNonQuery();
				oleDbCommand2.Dispose();
			}
			else
			{	// 메모 데이터 저장 삭제
				ls_memo = textBoxMemo.Text;

				oleDbCommand2 = new OleDbCommand();
				oleDbCommand2.Connection = oleDbConnection2;

				// When a row exists, a blank box deletes it instead of updating it. A blank box
				// means empty, or the single space readMemo puts there. This is the only path that
				// sets lb_insert to false.
				if(ls_memo == "" || ls_memo == " ") 
				{
					// 메모를 삭제함
					ls_checkQuery = " delete ";
					ls_checkQuery += "\t\tfrom calendarNoteMemoTable ";
					ls_checkQuery += " where ";
					ls_checkQuery += "\t\tmemoDate = ?";

					oleDbCommand2.Parameters.AddWithValue("@memoDate", ls_dayDate);

					// 삭제 플래그
					lb_insert = false;
				}
				else
				{
					// 메모를 저장함
					ls_checkQuery = " update ";
					ls_checkQuery += "\t\tcalendarNoteMemoTable ";
					ls_checkQuery += "\tset ";
					ls_checkQuery += "\t\tmemoData = ? ";
					ls_checkQuery += " where ";
					ls_checkQuery += "\t\tmemoDate = ?";

					// The order matters: memoData fills the first ?, in the set clause, and
					// memoDate the second ?, in the where clause.
					oleDbCommand2.Parameters.AddWithValue("@memoData", ls_memo);
					oleDbCommand2.Parameters.AddWithValue("@memoDate", ls_dayDate);
				}

				// CommandText is set only after the branch has chosen delete or update. The
				// parameters added above already match that query's placeholders.
				oleDbCommand2.CommandText = ls_checkQuery;
				oleDbCommand2.ExecuteNonQuery();
				oleDbCommand2.Dispose();
			}

			oleDbConnection1.Close();

			// 해당 달력항목의 Calendar Label에 메모가 있다는 icon 표시
			int li_day = Convert.ToInt32(ls_day) + getWeek(is_week) - 1;
			// li_day maps the day number to a slot in ial_dayIcon by adding getWeek(is_week) - 1;
			// for example, if getWeek returns 3, day 7 uses slot 9. Insert and update both take
			// the visible branch, and only delete hides the icon.
			if(lb_insert)
			{	// icon을 화면에 visible시킨다.
				((PictureBox)ial_dayIcon[li_day]).Visible = true;
				
				MessageBox.Show(ls_day +  " 일의 메모를 저장하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{	// icon을 화면에 visible하지 않게 한다. (안보이게)
				((PictureBox)ial_dayIcon[li_day]).Visible = false;
				
				MessageBox.Show(ls_day +  " 일의 메모를 삭제하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void dayTitleB9_Click_1(object sender, System.EventArgs e)
		{
		
		}


		//---->
		private void labelShowHelp_Click(object sender, System.EventArgs e)
		{
		}

		private void dayIcon33_Click(object sender, System.EventArgs e)
		{
		
		}

		private void dayIcon26_Click(object sender, System.EventArgs e)
		{
		
		}

		private void dayIcon12_Click(object sender, System.EventArgs e)
		{
		
		}

		private void dayIcon5_Click(object sender, System.EventArgs e)
		{
		
		}

		private void dayIcon19_Click(object sender, System.EventArgs e)
		{
		
		}

		private void pictureBoxBg_Click(object sender, System.EventArgs e)
		{
		
		}

		private void dayTitleA18_Click_1(object sender, System.EventArgs e)
		{
			// Uses the same key building as the B-row cells, for cell 18, with dayTitleA18's text
			// as the caption.
			string ls_day = dayDate18.Text;
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleA18.Text);
		}

		private void dayDataB34_Click_1(object sender, System.EventArgs e)
		{
			//dayDateB34
			string ls_day = dayDate34.Text;
			// Repeats dayDataB34_Click step for step: the same day label, the same key and the
			// same dayTitleB34 caption.
			string ls_dayDate = is_year;

			if(is_month.Length == 1)
			{
				ls_dayDate += "0" + is_month;
			}
			else
				ls_dayDate += is_month;

			if(ls_day.Length == 1)
			{
				ls_dayDate += "0" + ls_day;
			}
			else
				ls_dayDate += ls_day;

			showMiniNote(ls_dayDate, dayTitleB34.Text);
		}

		private void dayBg5_Click(object sender, System.EventArgs e)
		{
			// A single click on a cell background only selects that cell, passing its grid index
			// as a literal.
			selectDay(5);
		}

		private void dayBg1_Click(object sender, System.EventArgs e)
		{
			selectDay(1);
		}

		private void dayBg2_Click(object sender, System.EventArgs e)
		{
			selectDay(2);
		}

		private void dayBg3_Click(object sender, System.EventArgs e)
		{
			selectDay(3);
		}

		private void dayBg4_Click(object sender, System.EventArgs e)
		{
			selectDay(4);
		}

		private void dayBg6_Click(object sender, System.EventArgs e)
		{
			selectDay(6);
		}

		private void dayBg7_Click(object sender, System.EventArgs e)
		{
			selectDay(7);
		}

		private void dayBg8_Click(object sender, System.EventArgs e)
		{
			selectDay(8);
		}

		private void FormNoteCalendar_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void FormNoteCalendar_Closed(object sender, System.EventArgs e)
		{
			
		}

		private void dayBg9_Click(object sender, System.EventArgs e)
		{
			selectDay(9);
		}

		private void dayBg11_Click(object sender, System.EventArgs e)
		{
			selectDay(11);
		}

		private void dayBg12_Click(object sender, System.EventArgs e)
		{
			selectDay(12);
		}

		private void dayBg13_Click(object sender, System.EventArgs e)
		{
			selectDay(13);
		}

		private void dayBg14_Click(object sender, System.EventArgs e)
		{
			selectDay(14);
		}

		private void dayBg15_Click(object sender, System.EventArgs e)
		{
			selectDay(15);
		}

		private void dayBg16_Click(object sender, System.EventArgs e)
		{
			selectDay(16);
		}

		private void dayBg17_Click(object sender, System.EventArgs e)
		{
			selectDay(17);
		}

		private void dayBg18_Click(object sender, System.EventArgs e)
		{
			selectDay(18);
		}

		private void dayBg19_Click(object sender, System.EventArgs e)
		{
			selectDay(19);
		}

		private void dayBg20_Click(object sender, System.EventArgs e)
		{
			selectDay(20);
		}

		private void dayBg21_Click(object sender, System.EventArgs e)
		{
			selectDay(21);
		}

		private void dayBg22_Click(object sender, System.EventArgs e)
		{
			selectDay(22);
		}

		private void dayBg23_Click(object sender, System.EventArgs e)
		{
			selectDay(23);
		}

		private void dayBg24_Click(object sender, System.EventArgs e)
		{
			selectDay(24);
		}

		private void dayBg25_Click(object sender, System.EventArgs e)
		{
			selectDay(25);
		}

		private void dayBg26_Click(object sender, System.EventArgs e)
		{
			selectDay(26);
		}

		private void dayBg27_Click(object sender, System.EventArgs e)
		{
			selectDay(27);
		}

		private void dayBg28_Click(object sender, System.EventArgs e)
		{
			selectDay(28);
		}

		private void dayBg29_Click(object sender, System.EventArgs e)
		{
			selectDay(29);
		}

		private void dayBg30_Click(object sender, System.EventArgs e)
		{
			selectDay(30);
		}

		private void dayBg32_Click(object sender, System.EventArgs e)
		{
			selectDay(32);
		}

		private void dayBg33_Click(object sender, System.EventArgs e)
		{
			selectDay(33);
		}

		private void dayBg34_Click(object sender, System.EventArgs e)
		{
			selectDay(34);
		}

		private void dayBg35_Click(object sender, System.EventArgs e)
		{
			selectDay(35);
		}

		private void dayBg36_Click(object sender, System.EventArgs e)
		{
			selectDay(36);
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			// 인쇄 화면에서 버튼들을 뒤로 보낸다.
			checkBoxShowLunar.SendToBack();
			label5.SendToBack();
			buttonNoteInput.SendToBack();
			labelShowGraph.SendToBack();
			labelSetDataType.SendToBack();
			labelShowHelp.SendToBack();
			labelPrint.SendToBack();
			labelClose.SendToBack();

			// The combo boxes are switched to Simple style for the capture. printScreen sets them
			// back to DropDown after the preview.
			comboBoxYear.DropDownStyle = ComboBoxStyle.Simple;
			comboBoxMonth.DropDownStyle = ComboBoxStyle.Simple;
			
			Application.DoEvents(); // 화면 갱신을 위해 추가
			// printScreen copies what is on screen, so the z-order and style changes above must be
			// painted first. That is why DoEvents runs before it.
			printScreen(sender, e);
		}
		// IBITMAP_PRINT
		private void printScreen(object sender, System.EventArgs e) 
		{
			//
			// message  : 현재 화면을 프린터로 인쇄한다.
			//

			Graphics formGraphic = this.CreateGraphics();
			
			// Copies the form's client area pixel for pixel into a bitmap of the same size through
			// two device contexts, keeps it in ibitmap_print, then opens the print preview, which
			// raises PrintPage to draw that bitmap.
			Image myImage;
			Graphics myGraphics; 
			System.IntPtr hInput; 
			System.IntPtr hOutput;
			
			// 이미지 크기에 Form 크기 할당
			myImage = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height, formGraphic);
			myGraphics = System.Drawing.Graphics.FromImage(myImage);
			
			// Both device contexts are released right after the copy. A Graphics object throws on
			// drawing calls while its HDC is held.
			hInput = formGraphic.GetHdc();
			hOutput = myGraphics.GetHdc();
			
			BitBlt(hOutput, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height, hInput, 0, 0, 0x00CC0020); // SRCCOPY
			formGraphic.ReleaseHdc(hInput);
			myGraphics.ReleaseHdc(hOutput);
			
			// 비트맵
			ibitmap_print = (Bitmap) myImage;
			// DrawImage without a size scales the bitmap by its resolution. At 95 dpi, an
			// 800-pixel-wide capture prints about 800 / 95 = 8.42 inches wide.
			ibitmap_print.SetResolution(95,95);  // 프린트용의 해상도재설 x=95 y=95 (width, height)
			
			// 프린트 미리보기
			try
			{
				printDocument1.PrintPage += new PrintPageEventHandler(prnDoc_PrintPage);
				printDocument1.DefaultPageSettings.Landscape = true;
				// Margins are in hundredths of an inch, so 200 sets two inches on the left and top
				// of the landscape page.
				printDocument1.DefaultPageSettings.Margins.Left=200;
				printDocument1.DefaultPageSettings.Margins.Top=200;
				// The preview renders the document, which raises PrintPage. Errors while showing
				// it, such as when no printer can be found, go to the catch, which shows the
				// warning instead.
				printPreviewDialog1.ShowDialog();
			}
			catch(Exception err)
			{	//예외, 프린터가 없거나 에러일 때
				string ls_dp_err = err.Message;
				MessageBox.Show("현재 연결되어있는 프린터를 찾을 수 없습니다.\r\n\r\n프린터의 전원 또는 연결 상태를 확인해주십시오.","부자 가계부 알림",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}

			// Restores the controls sent back for the capture and the combo box style. This runs
			// whether or not the preview succeeded.
			checkBoxShowLunar.BringToFront();	//음력
			label5.BringToFront();				// 지출
			buttonNoteInput.BringToFront();		// 항목설정
			labelShowGraph.BringToFront();		// 총계표
			labelSetDataType.BringToFront();	// 해외금액설정
			labelShowHelp.BringToFront();		// 도움말
			labelClose.BringToFront();			// 종료
			labelPrint.BringToFront();			// PRINT

			comboBoxYear.DropDownStyle = ComboBoxStyle.DropDown;
			comboBoxMonth.DropDownStyle = ComboBoxStyle.DropDown;
		}
		//---->
		private void prnDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e) 
		{
			// Draws the captured bitmap at (150, 160) in page units, which are hundredths of an
			// inch by default. HasMorePages is left false, so the document is a single page.
			e.Graphics.DrawImage(ibitmap_print,150,160);
		}
		//---->
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
		
		}

		private void dayBg0_DoubleClick(object sender, System.EventArgs e)
		{
			// A double click first makes this cell the selection and then runs the note input
			// handler, so buttonNoteInput_Click runs after selectDay(0) has finished.
			selectDay(0);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg1_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(1);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg2_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(2);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg3_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(3);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg4_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(4);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg5_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(5);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg6_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(6);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg7_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(7);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg8_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(8);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg9_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(9);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg10_DoubleClick(object sender, System.EventArgs e)
		{
			// Cell 10 follows the same order: select, then open the note input.
			selectDay(10);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg11_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(11);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg12_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(12);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg13_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(13);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg14_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(14);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg15_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(15);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg16_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(16);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg17_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(17);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg18_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(18);
			
			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg19_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(19);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg20_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(20);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg21_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(21);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg22_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(22);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg23_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(23);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg24_DoubleClick(object sender, System.EventArgs e) 
		{
			selectDay(24);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg25_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(25);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg26_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(26);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg27_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(27);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);

		}

		private void dayBg28_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(28);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg29_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(29);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg30_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(30);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg31_DoubleClick(object sender, System.EventArgs e)
		{
			// Cell 31 follows the same select-then-open order as the other cells.
			selectDay(31);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg32_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(32);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg33_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(33);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg34_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(34);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg35_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(35);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

		private void dayBg36_DoubleClick(object sender, System.EventArgs e)
		{
			// The last grid cell, index 36, makes the same two calls in the same order.
			selectDay(36);

			// 해당 Day의 메모 보여주기
			buttonNoteInput_Click(sender, e);
		}

	}
}
