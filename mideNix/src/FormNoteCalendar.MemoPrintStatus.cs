/*
 * Implements the calendar form's day-cell clicks, memo saving, screen printing and balance
 * summary. Most click handlers build a yyyyMMdd key from the shared is_year and is_month strings
 * plus a day number, then pass it to showMiniNote, showMiniNoteTotal or selectDay. The memo
 * methods read and write calendarNoteMemoTable over oleDbConnection2 with positional parameters.
 * makeStatus reads accounts over oleDbConnection2 while nested per-account queries run on
 * oleDbConnection3 and oleDbConnection4, because an open data reader occupies its connection.
 * Printing captures the client area into ibitmap_print, which prnDoc_PrintPage later draws.
 */
namespace mideNix
{
	using System;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.OleDb ;

	public partial class FormNoteCalendar : System.Windows.Forms.Form 
	{
		private static uint SPI_SETDESKWALLPAPER = 20;
		private static uint SPIF_UPDATEINIFILE = 1;
		private static uint SPIF_SENDWININICHANGE = 2;

		/// <summary>
		/// Days per month indexed 0 to 11; February's slot holds 0 instead of a day count, so it
		/// cannot be read like the other months.
		/// </summary>
		private static int[] _info_month = new int[] {31, 0, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31};

		/// <summary>
		/// Plain data holder with public fields and an empty constructor, so every int starts at 0,
		/// every bool at false and every string at null until a caller fills them.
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

			public lunar_t()
			{
			}
		}

		/// <summary>
		/// Plain data holder for a solar date and its weekday; like lunar_t, all fields start at
		/// their defaults.
		/// </summary>
		public class solar_t
		{
			public int		year;
			public int		month;
			public int		day;
			public int		dayofweek;

			public solar_t()
			{
			}
		}

		/// <summary>
		/// Builds an eight-character key by appending the zero-padded month and day to is_year,
		/// e.g. is_year "2024", is_month "3", day "7" gives "20240307". is_year is appended as is,
		/// so it must already be four digits for the key to line up.
		/// </summary>
		private void dayDataB33_Click(object sender, System.EventArgs e)
		{
			string		ls_day;
			string		ls_date;

			ls_day = dayDate33.Text;

			ls_date = is_year;


			if (is_month.Length == 1)
			{
				ls_date += "0" + is_month;
			}
			else
			{
				ls_date += is_month;
			}

			// The day text comes from the cell's date label, so a one-digit day such as "7" is
			// padded to "07".
			if (ls_day.Length == 1)
			{
				ls_date += "0" + ls_day;
			}
			else
			{
				ls_date += ls_day;
			}

			// The key goes to showMiniNote along with this cell's title label text, so the clicked
			// data label and its title label open the same note.
			showMiniNote(ls_date, dayTitleB33.Text);
		}

		/// <summary>
		/// Same key construction as the data-label handler, driven by cell 34's date label.
		/// </summary>
		private void dayTitleB34_Click(object sender, System.EventArgs e)
		{
			string		ls_day;
			string		ls_date;

			ls_day = dayDate34.Text;

			ls_date = is_year;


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

			showMiniNote(ls_date, dayTitleB34.Text);
		}

		private void dayDataB34_Click(object sender, System.EventArgs e)
		{
			string		ls_day;
			string		ls_date;

			ls_day = dayDate34.Text;

			ls_date = is_year;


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

			showMiniNote(ls_date, dayTitleB34.Text);
		}

		private void dayTitleB35_Click(object sender, System.EventArgs e)
		{
			string		ls_day;
			string		ls_date;

			ls_day = dayDate35.Text;

			ls_date = is_year;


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

			showMiniNote(ls_date, dayTitleB35.Text);
		}

		private void dayDataB35_Click(object sender, System.EventArgs e)
		{
			string		ls_day;
			string		ls_date;

			ls_day = dayDate35.Text;

			ls_date = is_year;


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

			showMiniNote(ls_date, dayTitleB35.Text);
		}

		private void dayTitleB36_Click(object sender, System.EventArgs e)
		{
			string		ls_day;
			string		ls_date;

			ls_day = dayDate36.Text;

			ls_date = is_year;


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

			showMiniNote(ls_date, dayTitleB36.Text);
		}

		private void dayDataB36_Click(object sender, System.EventArgs e)
		{
			string		ls_day;
			string		ls_date;

			ls_day = dayDate36.Text;

			ls_date = is_year;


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

			showMiniNote(ls_date, dayTitleB36.Text);
		}

		/// <summary>
		/// Builds the inclusive range for the whole displayed month and passes it to
		/// showMiniNoteTotal. Both bounds share the zero-padded yyyyMM prefix.
		/// </summary>
		private void labelTitleATotal_Click(object sender, System.EventArgs e)
		{
			string		ls_fromdate, ls_todate;
			int			li_lastday;

			ls_fromdate = is_year;

			if (is_month.Length == 1)
			{
				ls_fromdate += "0" + is_month;
			}
			else
			{
				ls_fromdate += is_month;
			}

			ls_todate = ls_fromdate;

			// The start day is fixed at "01", so the lower bound is always the first of the month.
			ls_fromdate += "01";

			// DaysInMonth throws if is_year or is_month is not a valid year or month number. For
			// 2024 and "2" it returns 29, so the range is "20240201" to "20240229". The result is
			// at least 28, so no padding is needed.
			li_lastday = System.DateTime.DaysInMonth(Convert.ToInt32(is_year), Convert.ToInt32(is_month));

			ls_todate += li_lastday.ToString();


			showMiniNoteTotal(ls_fromdate, ls_todate, labelTitleATotal.Text);
		}

		private void labelDataATotal_Click(object sender, System.EventArgs e)
		{
			string		ls_fromdate, ls_todate;
			int			li_lastday;


			ls_fromdate = is_year;


			if (is_month.Length == 1)
			{
				ls_fromdate += "0" + is_month;
			}
			else
			{
				ls_fromdate += is_month;
			}


			ls_todate = ls_fromdate;

			ls_fromdate += "01";

			li_lastday = System.DateTime.DaysInMonth(Convert.ToInt32(is_year), Convert.ToInt32(is_month));

			ls_todate += li_lastday.ToString();


			// Uses the A title label's text, so clicking the data label opens the same totals view
			// as clicking the title.
			showMiniNoteTotal(ls_fromdate, ls_todate, labelTitleATotal.Text);
		}

		private void labelTitleBTotal_Click(object sender, System.EventArgs e)
		{
			string		ls_fromdate, ls_todate;
			int			li_lastday;


			ls_fromdate = is_year;


			if (is_month.Length == 1)
			{
				ls_fromdate += "0" + is_month;
			}
			else
			{
				ls_fromdate += is_month;
			}


			ls_todate = ls_fromdate;

			ls_fromdate += "01";

			li_lastday = System.DateTime.DaysInMonth(Convert.ToInt32(is_year), Convert.ToInt32(is_month));

			ls_todate += li_lastday.ToString();


			showMiniNoteTotal(ls_fromdate, ls_todate, labelTitleBTotal.Text);
		}

		private void labelDataBTotal_Click(object sender, System.EventArgs e)
		{
			string		ls_fromdate, ls_todate;
			int			li_lastday;

			ls_fromdate = is_year;

			if (is_month.Length == 1)
			{
				ls_fromdate += "0" + is_month;
			}
			else
			{
				ls_fromdate += is_month;
			}


			ls_todate = ls_fromdate;

			ls_fromdate += "01";

			li_lastday = System.DateTime.DaysInMonth(Convert.ToInt32(is_year), Convert.ToInt32(is_month));

			ls_todate += li_lastday.ToString();


			showMiniNoteTotal(ls_fromdate, ls_todate, labelTitleBTotal.Text);
		}

		/// <summary>
		/// Loads the memo for the day shown in labelMemoTitle into textBoxMemo. The day number is
		/// the text before the first space of that label.
		/// </summary>
		private void readMemo()
		{
			// If the title has no space, IndexOf returns -1 and Substring throws, so the title
			// must start with the day followed by a space.
			int li_pos = labelMemoTitle.Text.IndexOf(" ", 0);
			string ls_day = labelMemoTitle.Text.Substring(0, li_pos);

			string ls_date = is_year;
			string ls_memo = "";

			string ls_sql = "";

			if (is_month.Length == 1)
			{
				ls_date +=  "0" + is_month;
			}
			else
			{
				ls_date +=  is_month;
			}

			if (ls_day.Length == 1)
			{
				ls_date += "0" + ls_day;
			}
			else
			{
				ls_date += ls_day;
			}


			// Opened only when closed, and closed again at the end of this method, so each call
			// leaves oleDbConnection2 closed.
			if(oleDbConnection2.State == ConnectionState.Closed)
			{
				oleDbConnection2.Open();
			}


			ls_sql =	" select ";
			ls_sql +=	"		memoData ";
			ls_sql +=	" from ";
			ls_sql +=	"		calendarNoteMemoTable ";
			ls_sql +=	" where ";
			ls_sql +=   "		memoDate = ?";

			oleDbCommand2 = new OleDbCommand(ls_sql, oleDbConnection2);
			// OLE DB binds "?" placeholders by position, not by name, so the parameter name is
			// only a label here.
			oleDbCommand2.Parameters.AddWithValue("@memoDate", ls_date);


			try
			{
				// With no matching row, ExecuteScalar yields null and ToString throws; the catch
				// turns that into a single space, so an absent memo shows " " in the text box.
				ls_memo =  oleDbCommand2.ExecuteScalar().ToString();
			}
			catch (Exception e)
			{
				e.ToString();
				ls_memo = " ";
			}
			
			oleDbCommand2.Dispose();


			oleDbConnection2.Close();


			textBoxMemo.Text =	ls_memo;
		}

		/// <summary>
		/// Inserts, updates or deletes the memo for the titled day, depending on whether a row
		/// exists and whether the text box is blank. It then shows or hides that day's icon and
		/// reports the outcome.
		/// </summary>
		private void labelSaveMemo_Click(object sender, System.EventArgs e)
		{
			int li_pos = labelMemoTitle.Text.IndexOf(" ", 0);
			string ls_day = labelMemoTitle.Text.Substring(0, li_pos);

			string ls_date = is_year;
			string ls_memo ="";
			string ls_sql = "";
			bool	lb_uniton_flag = true;


			if (is_month.Length == 1)
			{
				ls_date +=  "0" + is_month;
			}
			else
			{
				ls_date +=  is_month;
			}

			if (ls_day.Length == 1)
			{
				ls_date += "0" + ls_day;
			}
			else
			{
				ls_date += ls_day;
			}

			if(oleDbConnection2.State == ConnectionState.Closed)
			{
				oleDbConnection2.Open();
			}


			ls_sql =	" select ";
			ls_sql +=	"		memoDate ";
			ls_sql +=	"	from ";
			ls_sql +=	"		calendarNoteMemoTable ";
			ls_sql +=	"	where ";
			ls_sql +=   "		memoDate = ?";

			oleDbCommand2 = new OleDbCommand(ls_sql, oleDbConnection2);
			oleDbCommand2.Parameters.AddWithValue("@memoDate", ls_date);

			// Existence check: a found row returns its memoDate key, and a missing row throws on
			// null and falls to "".
			try
			{
				ls_memo =  oleDbCommand2.ExecuteScalar().ToString();
			}
			catch (Exception ex)
			{
				ex.ToString();
				ls_memo =  "";
			}

			oleDbCommand2.Dispose();


			// An empty result means no stored row, so the memo is inserted rather than updated.
			if (ls_memo == "" || ls_memo == "0")
			{
				ls_memo = textBoxMemo.Text;

				// A blank memo is stored as a single space, the same value readMemo shows for an
				// absent memo.
				if (ls_memo == "")
				{
					ls_memo = " ";
				}


				ls_sql = " insert into calendarNoteMemoTable ";
				ls_sql += "		(memoDate, memoData) ";
				ls_sql += " values ";
				ls_sql += "		(?, ?) ";


				oleDbCommand2 = new OleDbCommand(ls_sql, oleDbConnection2);
				oleDbCommand2.Parameters.AddWithValue("@memoDate", ls_date);
				oleDbCommand2.Parameters.AddWithValue("@memoData", ls_memo);
				oleDbCommand2.ExecuteNonQuery();

				oleDbCommand2.Dispose();

			}
			else
			{
				ls_memo = textBoxMemo.Text;

				// For an existing row, clearing the text (empty or one space) deletes the row
				// instead of saving blank text.
				if (ls_memo == "" || ls_memo == " ")
				{
					ls_sql = " delete ";
					ls_sql += "		from calendarNoteMemoTable ";
					ls_sql += " where ";
					ls_sql += "		memoDate = ?";

					oleDbCommand2 = new OleDbCommand(ls_sql, oleDbConnection2);
					oleDbCommand2.Parameters.AddWithValue("@memoDate", ls_date);

					// A false flag later hides the day icon and shows the deletion notice instead
					// of the saved notice.
					lb_uniton_flag = false;
				}
				else
				{
					ls_sql = " update ";
					ls_sql += "		calendarNoteMemoTable ";
					ls_sql += "	set ";
					ls_sql += "		memoData = ? ";
					ls_sql += " where ";
					ls_sql += "		memoDate = ?";

					// The parameters are added in the order of the placeholders, memoData first,
					// because binding is positional.
					oleDbCommand2 = new OleDbCommand(ls_sql, oleDbConnection2);
					oleDbCommand2.Parameters.AddWithValue("@memoData", ls_memo);
					oleDbCommand2.Parameters.AddWithValue("@memoDate", ls_date);
				}


				oleDbCommand2.ExecuteNonQuery();

				oleDbCommand2.Dispose();
			}

			oleDbConnection1.Close ();

			// Turns the day of the month into an index into ial_dayIcon by adding getWeek(is_week)
			// and subtracting 1. For example, day "5" with getWeek returning 2 gives index 6.
			int li_day = Convert.ToInt32(ls_day) + getWeek(is_week) - 1;

			// The icon marks days that have a memo: it is shown after an insert or update and
			// hidden after a delete.
			if (lb_uniton_flag)
			{
				((PictureBox)ial_dayIcon[li_day]).Visible = true;

				MessageBox.Show(  ls_day + " 일의 메모를 저장하였습니다." , "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				((PictureBox)ial_dayIcon[li_day]).Visible = false;

				MessageBox.Show(  ls_day + " 일의 메모를 삭제하였습니다." , "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void dayTitleB9_Click_1(object sender, System.EventArgs e)
		{
		
		}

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

		/// <summary>
		/// Same key construction as the other cell handlers, using cell 18's date label and its
		/// A-row title.
		/// </summary>
		private void dayTitleA18_Click_1(object sender, System.EventArgs e)
		{
			string		ls_day;
			string		ls_date;

			ls_day = dayDate18.Text;

			ls_date = is_year;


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

			showMiniNote(ls_date, dayTitleA18.Text);
		}



		private void dayDataB34_Click_1(object sender, System.EventArgs e)
		{
			string		ls_day;
			string		ls_date;

			ls_day = dayDate34.Text;

			ls_date = is_year;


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

			showMiniNote(ls_date, dayTitleB34.Text);
		}

		/// <summary>
		/// Each background cell passes its own fixed grid index to selectDay, not a day of the
		/// month.
		/// </summary>
		private void dayBg5_Click(object sender, System.EventArgs e)
		{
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

		/// <summary>
		/// Prepares the form for capture: it sends the toolbar controls behind and switches the
		/// year and month boxes to the Simple style, then captures and prints.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{

			checkBoxShowLunar.SendToBack();
			label5.SendToBack();
			buttonNoteInput.SendToBack();
			labelShowGraph.SendToBack();
			labelSetDataType.SendToBack();
			labelShowHelp.SendToBack();
			labelPrint.SendToBack();
			labelClose.SendToBack();
			comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			// Processes pending paint messages so the hidden controls and restyled combo boxes are
			// redrawn before the screen is copied; without it, the capture could still show them.
			System.Windows.Forms.Application.DoEvents();		   

			this.printScreen(sender, e);		
		}


		/// <summary>
		/// Copies the form's client area into a bitmap and opens the print preview for it.
		/// Afterwards it restores the controls that labelPrint_Click moved and restyled.
		/// </summary>
		private void printScreen(object sender, System.EventArgs e)	
		{

			Graphics		graphics;
			Image			memoryImage;
			Graphics		memoryGraphics;
			IntPtr			dc;
			IntPtr			dc1;


			graphics = this.CreateGraphics();
			
			

			// The bitmap is created from the window's Graphics at the size of the client area, so
			// the copy covers exactly the visible client region.
			memoryImage = new Bitmap(this.ClientRectangle.Width, 
				this.ClientRectangle.Height, graphics);

			memoryGraphics = Graphics.FromImage(memoryImage);

			

			dc= graphics.GetHdc();
			dc1 = memoryGraphics.GetHdc();



			// Copies pixels from the on-screen device context into the bitmap's device context,
			// starting at (0,0) in both.
			BitBlt(dc1, 0, 0, this.ClientRectangle.Width, 
				this.ClientRectangle.Height, dc, 

				0, 0, 13369376);
	

			// Each handle from GetHdc must be released before its Graphics or the bitmap is used
			// again.
			graphics.ReleaseHdc(dc);
			memoryGraphics.ReleaseHdc(dc1);


			

			ibitmap_print = (Bitmap) memoryImage;

			// Setting 95 dpi controls how large the bitmap prints, because DrawImage scales an
			// image by its stored resolution.
			ibitmap_print.SetResolution(95.0F, 95.0F);

			
			try
			{
				// Attaches the handler that draws ibitmap_print, then sets landscape and the left
				// and top margins before the preview renders the page.
				printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.prnDoc_PrintPage);						
				printDocument1.DefaultPageSettings.Landscape=true;						
				printDocument1.DefaultPageSettings.Margins.Left=200;
				printDocument1.DefaultPageSettings.Margins.Top=200;
				// The preview dialog runs the print document, which raises PrintPage. A failure
				// there lands in the catch, which shows a message that no printer was found.
				printPreviewDialog1.ShowDialog();	
			}
			catch(Exception err)
			{
				err.ToString();
					MessageBox.Show("현재 연결되어있는 프린터를 찾을 수 없습니다.\r\n\r\n프린터의 전원 또는 연결 상태를 확인해주십시오.", "부자 가계부 알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

				
			// Restores the z-order and DropDown style after the preview closes, whether or not the
			// catch ran.
			checkBoxShowLunar.BringToFront();
			label5.BringToFront();
			buttonNoteInput.BringToFront();
			labelShowGraph.BringToFront();
			labelSetDataType.BringToFront();
			labelShowHelp.BringToFront();
			labelClose.BringToFront();
			labelPrint.BringToFront();
			comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
		}

		/// <summary>
		/// Draws the captured bitmap at a fixed (150,160) offset in the page's default units,
		/// regardless of the margins set in printScreen.
		/// </summary>
		private void prnDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			e.Graphics.DrawImage(ibitmap_print, 150, 160);
		}

		/// <summary>
		/// 출력
		/// </summary>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{			
		}

		/// <summary>
		/// A double-click first selects the cell, so the note input handler that runs next acts on
		/// this cell.
		/// </summary>
		private void dayBg0_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(0);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg1_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(1);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg2_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(2);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg3_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(3);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg4_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(4);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg5_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(5);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg6_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(6);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg7_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(7);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg8_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(8);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg9_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(9);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg10_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(10);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg11_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(11);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg12_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(12);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg13_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(13);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg14_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(14);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg15_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(15);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg16_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(16);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg17_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(17);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg18_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(18);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg19_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(19);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg20_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(20);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg21_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(21);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg22_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(22);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg23_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(23);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg24_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(24);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg25_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(25);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg26_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(26);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg27_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(27);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg28_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(28);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg29_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(29);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg30_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(30);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg31_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(31);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg32_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(32);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg33_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(33);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg34_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(34);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg35_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(35);
		
			this.buttonNoteInput_Click(sender, e);
		}

		private void dayBg36_DoubleClick(object sender, System.EventArgs e)
		{
			selectDay(36);
		
			this.buttonNoteInput_Click(sender, e);
		}


		/// <summary>
		/// Returns an account's running balance up to as_toDate inclusive by scanning its
		/// bankDetail rows. Rows with bankType 1 add their amount and all others subtract it. For
		/// example, 1000 of type 1 and 300 of type 2 give 700.
		/// </summary>
		private long getRemainedMoney(int ai_bank, string as_toDate)
		{
			string		ls_sql;
			long		li_money;



			// Uses oleDbConnection4, so it can run while a caller's reader is still open on
			// another connection.
			if(oleDbConnection4.State == ConnectionState.Closed)
			{
				oleDbConnection4.Open();
			}

			
			li_money = 0;


			ls_sql =	" select ";
			ls_sql +=   "		bankMoney, bankType ";
			ls_sql +=   "	from ";
			ls_sql +=   "		bankDetail ";
			ls_sql +=	"	where ";
			ls_sql +=	"		bankID = " + ai_bank.ToString();
			// The range works by string comparison, so the concatenated date and as_toDate must be
			// fixed-width digit strings such as "20240307". The ordering has no effect on the sum.
			ls_sql +=	"		and bankDate+bankDateDay between '00000000' and '" + as_toDate + "'";
			ls_sql +=	"	order by bankDate+bankDateDay asc";



			oleDbCommand2 = new OleDbCommand(ls_sql, oleDbConnection4);	
			// The command is built into the shared oleDbCommand2 field, replacing any earlier
			// command held there.
			OleDbDataReader dataReader2 = oleDbCommand2.ExecuteReader();	

			
			
			while (dataReader2.Read())
			{				

				// GetInt32 requires both columns to hold 32-bit integers; the total is kept in a
				// long.
				if (dataReader2.GetInt32(1) == 1)
				{
					li_money += dataReader2.GetInt32(0);
				}
				else
				{
					li_money -= dataReader2.GetInt32(0);
				}				
				
			}

			dataReader2.Close();
			oleDbCommand2.Dispose();
			// Closes connection 4 before returning, so each call reopens it.
			oleDbConnection4.Close();

			return li_money;

		}


		/// <summary>
		/// Same running sum as getRemainedMoney, but restricted to the rows matched by the extra
		/// filters below.
		/// </summary>
		private long getRemainedMoney2(int ai_bank, string as_toDate)
		{
			string		ls_sql;
			long		li_money;



			if(oleDbConnection4.State == ConnectionState.Closed)
			{
				oleDbConnection4.Open();
			}

			
			li_money = 0;


			ls_sql =	" select ";
			ls_sql +=   "		bankMoney, bankType ";
			ls_sql +=   "	from ";
			ls_sql +=   "		bankDetail ";
			ls_sql +=	"	where ";
			ls_sql +=	"		bankID = " + ai_bank.ToString();
			// Only rows with treeid 0 and a negative cardid count toward this balance.
			ls_sql +=	"		and treeid = 0 ";
			ls_sql +=	"		and cardid < 0 ";
			ls_sql +=	"		and bankDate+bankDateDay between '00000000' and '" + as_toDate + "'";
			ls_sql +=	"	order by bankDate+bankDateDay asc";



			oleDbCommand2 = new OleDbCommand(ls_sql, oleDbConnection4);	
			OleDbDataReader dataReader2 = oleDbCommand2.ExecuteReader();	

			
			
			while (dataReader2.Read())
			{				

				if (dataReader2.GetInt32(1) == 1)
				{
					li_money += dataReader2.GetInt32(0);
				}
				else
				{
					li_money -= dataReader2.GetInt32(0);
				}				
				
			}

			dataReader2.Close();
			oleDbCommand2.Dispose();
			oleDbConnection4.Close();

			return li_money;

		}


		/// <summary>
		/// Fills labelNowBankData with the summed balances of visible accounts of type 0. It then
		/// fills labelNowCashData with income minus expense, minus an adjusted per-account balance,
		/// plus the asset sum, all counted up to today.
		/// </summary>
		public void makeStatus()
		{
			string		ls_sql, ls_temp;							
			int			li_length;	
						
			long		li_Num = 0;						
			long		li_bankNum = 0;			
			long		li_minid = 0;											

			OleDbDataReader	dataReader;	

			string today = "";
			
			// Builds today as yyyyMMdd with the month and day zero-padded, e.g. 2024-03-07 gives
			// "20240307", to match the stored date strings.
			today = System.DateTime.Now.Year.ToString();


			if (System.DateTime.Now.Month > 9)
			{
				today += System.DateTime.Now.Month.ToString();
			}
			else
			{
				today += "0" + System.DateTime.Now.Month.ToString();
			}


			if (System.DateTime.Now.Day > 9)
			{
				today += System.DateTime.Now.Day.ToString();
			}
			else
			{
				today += "0" + System.DateTime.Now.Day.ToString();
			}


			if(oleDbConnection2.State == ConnectionState.Closed)
			{
				oleDbConnection2.Open();
			}
			
			ls_sql =	" select ";
			ls_sql +=	"		bankID ";
			ls_sql +=	"	from ";
			ls_sql +=	"		bankTable ";
			ls_sql +=	" where ";
			ls_sql +=	"		accountType = 0";
			ls_sql +=	"		and bankVisible = 1 ";
			

			li_bankNum = 0;


			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);	

			try 
			{
				// While this reader is open on oleDbConnection2, each getRemainedMoney call
				// queries on oleDbConnection4. A failure anywhere in the loop shows the error and
				// leaves li_bankNum at the total reached so far.
				dataReader = oleDbCommand1.ExecuteReader();	
			

				li_bankNum = 0;
			
			
				while (dataReader.Read())
				{				
					li_bankNum += getRemainedMoney(dataReader.GetInt32(0), today);
				}

				dataReader.Close();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "알림 [Msg:005]");
			}

			oleDbCommand1.Dispose();
			

			

			
			li_Num = System.Convert.ToInt64(li_bankNum);
			// The "n" format adds group separators and two decimals. Cutting the last three
			// characters removes the separator and decimals, e.g. 1234567 becomes "1,234,567.00"
			// and then "1,234,567".
			ls_temp = Convert.ToInt64(li_Num).ToString("n");					
			li_length = ls_temp.Length; 
			labelNowBankData.Text = ls_temp.Substring(0, li_length-3);
						
			
					long		li_income, li_expense, li_L;
					


					// Sums noteValue for payType 0 entries whose tree type is '수입' (the value
					// stored as li_income), dated up to today.
					ls_sql =	" select ";
					ls_sql +=	"		sum(t1.noteValue) ";
					ls_sql +=	"	from ";
					ls_sql +=	"		noteDetail t1, treeTable t2";
					ls_sql +=	"	where ";				
					ls_sql +=	"		t2.treeType = '수입' ";
					ls_sql +=	"		and t1.payType = 0 ";
					ls_sql +=	"		and t1.nodeID = t2.treeID ";
					ls_sql +=   "		and t1.payDate + t1.payDateDay <= '" + today + "'";


					
					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);	
					li_income = 0;
					
					ls_temp = oleDbCommand1.ExecuteScalar().ToString();
						
						
					oleDbCommand1.Dispose();


					// SUM over no rows yields a database null whose text is empty, which is
					// treated as 0.
					if (ls_temp.Trim() == "")
					{
						li_income = 0;
					}
					else
					{
						li_income = System.Convert.ToInt64(ls_temp);
					}
				

					ls_sql =	" select ";
					ls_sql +=	"		sum(t1.noteValue) ";
					ls_sql +=	"	from ";
					ls_sql +=	"		noteDetail t1, treeTable t2";
					ls_sql +=	"	where ";				
					ls_sql +=	"		t2.treeType = '지출' ";
					ls_sql +=	"		and t1.payType = 0 ";
					ls_sql +=	"		and t1.nodeID = t2.treeID ";
					ls_sql +=   "		and t1.payDate + t1.payDateDay <= '" + today + "'";
					
					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);	
					li_expense = 0;
								
					ls_temp = oleDbCommand1.ExecuteScalar().ToString();
						
						
					oleDbCommand1.Dispose();

					if (ls_temp.Trim() == "")
					{
						li_expense = 0;					
					}
					else
					{
						li_expense = System.Convert.ToInt64(ls_temp);					
					}

	


					// Unlike the first query, this one reads every bankTable row, with no account
					// type or visibility filter.
					ls_sql =	" select ";
					ls_sql +=	"		bankID, bankMoney ";
					ls_sql +=	"	from ";
					ls_sql +=	"		bankTable ";

			

			

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);	

					li_Num = 0;
			
					try 
					{
						dataReader = oleDbCommand1.ExecuteReader();	
							
	
						li_bankNum = 0;
						// The per-account queries use oleDbConnection3 because the outer reader
						// still holds oleDbConnection2.
						oleDbConnection3.Open();
		
						while (dataReader.Read())
						{				

							// Finds the account's lowest bankdetailid, taken as its first detail
							// row.
							ls_sql =	" select ";

							ls_sql +=	"		min (bankdetailid) ";
							ls_sql +=	"	from ";
							ls_sql +=	"		bankDetail ";
							ls_sql +=	"	where ";
						
							ls_sql +=	"		bankid = " + dataReader.GetInt32(0).ToString();

							
							oleDbCommand2 = new OleDbCommand(ls_sql, oleDbConnection3);

							try
							{
								li_minid = Convert.ToInt32(oleDbCommand2.ExecuteScalar().ToString());
							}
							catch (Exception e)
							{
								e.ToString();
								// With no detail rows, MIN returns a database null whose empty
								// text fails to convert. -1 is then used as the id.
								li_minid = -1;
							}

							
							oleDbCommand2.Dispose();

							// Reads that first row's amount only if it has treeid 0, cardid -1 and
							// a date up to today. Such a row also meets getRemainedMoney2's
							// filter, so with bankType 1 its added amount is cancelled below.
							ls_sql =	"	select ";
							ls_sql +=	"		bankMoney ";
							ls_sql +=	"	from ";
							ls_sql +=	"		bankDetail ";
							ls_sql +=	"	where ";
						
							ls_sql +=	"		bankdetailid = " + li_minid.ToString();
							ls_sql +=	"		and treeid = 0 ";
							ls_sql +=	"		and cardid = -1 ";

							ls_sql +=	"		and bankDate + bankDateDay <= '" + today + "'";

							try
							{
							oleDbCommand2 = new OleDbCommand(ls_sql, oleDbConnection3);

			
							li_Num = Convert.ToInt32(oleDbCommand2.ExecuteScalar().ToString());
							}
							catch (Exception e)
							{
								e.ToString();
								// No matching first row leaves nothing to subtract, so 0 is used.
								li_Num = 0;
							}

							oleDbCommand2.Dispose();
			
						
							
							// For example, a getRemainedMoney2 result of 70000 with a first-row
							// amount of 50000 contributes 20000 to li_bankNum.
							li_Num = this.getRemainedMoney2(dataReader.GetInt32(0), today) - li_Num;


						

							li_bankNum = li_bankNum + li_Num;

						
						
						}

						dataReader.Close();
					}
					catch (Exception e)
					{
						MessageBox.Show(e.Message, "알림 [Msg:006]");
					}

					oleDbConnection3.Close();
					oleDbCommand1.Dispose();

					

					// The summed account amount is negated so that it reduces the cash figure.
					li_L = -li_bankNum;



					
					// For example, income 500000, expense 200000 and li_bankNum 100000 give 200000
					// before the asset sum is added.
					li_Num = li_income-li_expense+li_L;
						
					// Sums payType 0 entries whose tree type is '자산', dated up to today, and adds
					// them to the cash figure.
					ls_sql =	" select ";
					ls_sql +=	"		sum(t1.noteValue) ";
					ls_sql +=	"	from ";
					ls_sql +=	"		noteDetail t1, treeTable t2";
					ls_sql +=	"	where ";				
					ls_sql +=	"		t2.treeType = '자산' ";
					ls_sql +=	"		and t1.payType = 0 ";
					ls_sql +=	"		and t1.nodeID = t2.treeID ";
					ls_sql +=   "		and t1.payDate + t1.payDateDay <= '" + today + "'";
					
					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);	
								
					try
					{
						ls_temp = oleDbCommand1.ExecuteScalar().ToString();

						// An empty SUM fails to convert, and the catch leaves li_Num unchanged, so
						// a missing asset total adds nothing.
						li_Num = li_Num + Convert.ToInt32(ls_temp);
					}
					catch (Exception e)
					{
						e.ToString();
					}
							
					oleDbCommand1.Dispose();


	

					// Same separator formatting and three-character trim as the bank total.
					ls_temp = Convert.ToInt64(li_Num).ToString("n");					
					li_length = ls_temp.Length; 
					labelNowCashData.Text = ls_temp.Substring(0, li_length-3);
			
	
					oleDbConnection2.Close();
	}
	}
}
