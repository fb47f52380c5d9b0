using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using Microsoft.Win32;
using System.Data.OleDb;

using Sybase.DataWindow ;

namespace SoldaNix
{
	/// <summary>
	/// Summary description for FormMain.
	/// </summary>
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Commits the edit first so GetItemDouble reads the new figure. When oil_money or
		/// payperliter changes, it recomputes oilamount as money divided by price per liter: 50000
		/// at 1600 gives 31.25. The payperliter check skips the division when the price is zero.
		/// Any edit then tags the current row U unless it is I.
		/// </summary>
		private void dw_fuel_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			dw_fuel.AcceptText();
			if (dw_fuel.GetItemDouble(e.RowNumber, "payperliter") != 0)
			{
				if (e.ColumnName == "oil_money")
				{
					dw_fuel.SetItemDouble(e.RowNumber, "oilamount", 
						dw_fuel.GetItemDouble(e.RowNumber, "oil_money") /
						dw_fuel.GetItemDouble(e.RowNumber, "payperliter"));
				}
				if (e.ColumnName == "payperliter")
				{
					dw_fuel.SetItemDouble(e.RowNumber, "oilamount", 
						dw_fuel.GetItemDouble(e.RowNumber, "oil_money") /
						dw_fuel.GetItemDouble(e.RowNumber, "payperliter"));
				}
			}

			if(dw_fuel.GetItemString(dw_fuel.CurrentRow, "row_status") != "I")
			{
				dw_fuel.SetItemString(dw_fuel.CurrentRow, "row_status", "U");
			}
		}

		/// <summary>
		/// Opens a calendar dialog when focus lands on fueldate. If the user applied a date, it
		/// writes the short-form date into the current row and tags the row U unless it is I. It
		/// returns at once while ib_fuelRetrieve is set.
		/// </summary>
		private void dw_fuel_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			if(ib_fuelRetrieve)		return;
			if (e.ColumnName == "fueldate")
			{
				Lanrerel.FormCalendar calendar = new Lanrerel.FormCalendar();
				calendar.ShowDialog();
				if (calendar.getApplyChecked())
				{
					dw_fuel.SetItemString(dw_fuel.CurrentRow, "fuelDate", calendar.getSelectedDateShortForm());
					if(dw_fuel.GetItemString(dw_fuel.CurrentRow, "row_status") != "I")
					{
						dw_fuel.SetItemString(dw_fuel.CurrentRow, "row_status", "U");
					}
				}

				// Focus moves on to oilbank once the dialog closes, whether or not a date was
				// applied.
				dw_fuel.Focus();
				dw_fuel.SetColumn("oilbank");
			}
			// Runs on every focus change, not only for fueldate. dw_fuel_MouseMove sets protect
			// back to 0, so the column is unprotected again whenever the mouse moves over the
			// grid.
			dw_fuel.Modify("fueldate.protect = '1'");
		}

		/// <summary>
		/// Undoes the fueldate protection set by dw_fuel_ItemFocusChanged each time the mouse moves
		/// over the grid.
		/// </summary>
		private void dw_fuel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			dw_fuel.Modify("fueldate.protect = '0'");
		}

		/// <summary>
		/// Moves the row highlight. It deselects the row being left and selects the row being
		/// entered. Row number 0 means no row, so both checks require a positive number. It is
		/// skipped while ib_fuelRetrieve is set.
		/// </summary>
		private void dw_fuel_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(ib_fuelRetrieve)		return;
			// The upper bound covers an old row number that is past the end, for example 5 when
			// only 4 rows remain.
			if(e.CurrentRowNumber < dw_fuel.RowCount + 1 && e.CurrentRowNumber > 0 && dw_fuel.RowCount > 0)
			{
				dw_fuel.SelectRow(e.CurrentRowNumber, false);
			}

			if(e.NewRowNumber > 0 && dw_fuel.RowCount > 0)
			{
				dw_fuel.SelectRow(e.NewRowNumber, true);
			}
		}

		/// <summary>
		/// Inserts a new drive-log row before row 1 and tags it I. It fills driveDate with today's
		/// date as yyyyMMdd and driveWeek with that day's Korean weekday, then makes the row
		/// current, selected and scrolled into view.
		/// </summary>
		private void labelDriveAdd_Click(object sender, System.EventArgs e)
		{
			int i;
			string date;
			int year;
			int month;
			int day;
			DateTime temp;

			i = dw_driveNote.InsertRow(1);
			dw_driveNote.SetItemString(i, "row_status", "I");

			// 일자설정
			date = DateTime.Now.Year.ToString();
			// Month and day are zero-padded to two digits, so month 3 and day 7 become 03 and 07
			// and the string is always eight characters.
			if(DateTime.Now.Month < 10)	date += "0" + DateTime.Now.Month.ToString();
			else						date += DateTime.Now.Month.ToString();
			if(DateTime.Now.Day < 10)	date += "0" + DateTime.Now.Day.ToString();
			else						date += DateTime.Now.Day.ToString();
			dw_driveNote.SetItemString(i, "driveDate", date);

			// Parses the string just built back into a DateTime to find the weekday. Characters
			// 0-3 are the year, 4-5 the month and 6-7 the day, matching the yyyyMMdd layout.
			year = System.Convert.ToInt32(date.Substring(0, 4));
			month = System.Convert.ToInt32(date.Substring(4, 2));
			day = System.Convert.ToInt32(date.Substring(6, 2));
			temp = new DateTime(year, month, day);
			// DayOfWeek.ToString() yields the English enum name, which getWeekKor turns into a
			// single Korean character.
			dw_driveNote.SetItemString(i, "driveWeek", getWeekKor(temp.DayOfWeek.ToString()));
			dw_driveNote.SetRow(i);
			if(dw_driveNote.CurrentRow > 0)
			{
				dw_driveNote.SelectRow(dw_driveNote.CurrentRow, false);
			}
			dw_driveNote.SelectRow(i, true);
			dw_driveNote.ScrollToRow(i);
		}

		private void labelDriveDelete_Click(object sender, System.EventArgs e)
		{
			if(dw_driveNote.RowCount < 1)
			{
				MessageBox.Show(
					"주행 일지에 삭제할 자료가 없습니다.", 
					"나래 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				return;
			}

			if(MessageBox.Show(
				"정말로 삭제하시겠습니까 ?", 
				"나래 간편장부",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}

			if(dw_driveNote.GetItemString(dw_driveNote.CurrentRow, "row_status") == "I")
			{
				dw_driveNote.DeleteRow(dw_driveNote.CurrentRow);
				if(dw_driveNote.RowCount > 0)
				{
					dw_driveNote.SelectRow(dw_driveNote.CurrentRow, true);
				}
				return;
			}

			// The D tag is set before RowsMove so the row carries it into the Delete buffer.
			dw_driveNote.SetItemString(dw_driveNote.CurrentRow, "row_status", "D");

			// The same start and end row moves just the current row from the Primary buffer to
			// position 1 of this control's own Delete buffer.
			dw_driveNote.RowsMove(
				dw_driveNote.CurrentRow, 
				dw_driveNote.CurrentRow,
				Sybase.DataWindow.DataBuffer.Primary,
				dw_driveNote,
				1,
				Sybase.DataWindow.DataBuffer.Delete);
			// When exactly one row remains, it is highlighted.
			if(dw_driveNote.RowCount == 1	&&	dw_driveNote.GetItemString(1, "row_status") != "D")
			{
				dw_driveNote.SelectRow(1, true);
			}
		}

		private void labelDriveSave_Click(object sender, System.EventArgs e)
		{
			saveDriveNote();
		}
		
		private void saveDriveNote()
		{
			string as_temp;
			int i;
			long li_carid = 0;

			// AcceptText pushes a value still being typed into the buffer so FindRow and the tags
			// see it.
			dw_driveNote.AcceptText();
			if( dw_driveNote.FindRow("row_status = 'I'", 1, dw_driveNote.RowCount) < 1	 &&
				dw_driveNote.FindRow("row_status = 'U'", 1, dw_driveNote.RowCount) < 1	 &&
				dw_driveNote.DeletedCount < 1)
			{
				MessageBox.Show(
					"저장할 내용이 없습니다.", 
					"나래 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				return;
			}
			// FindRow returns the first matching row number or 0 when none match, so a result
			// above 0 means at least one row fails the check.
			if(dw_driveNote.FindRow("trim(drivedate) = '' or isnull(drivedate)", 1, dw_driveNote.RowCount) > 0)
			{
				MessageBox.Show(
					"일자가 입력되지 않은 주행 일지가 있습니다.\r\n\r\n확인후 저장하십시오.", 
					"나래 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				return;
			}
			if(dw_driveNote.FindRow("trim(drivefrom) = '' or isnull(drivefrom)", 1, dw_driveNote.RowCount) > 0)
			{
				MessageBox.Show(
					"출발지가 입력되지 않은 주행 일지가 있습니다.\r\n\r\n확인후 저장하십시오.", 
					"나래 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				return;
			}
			if(dw_driveNote.FindRow("trim(driveto) = '' or isnull(driveto)", 1, dw_driveNote.RowCount) > 0)
			{
				MessageBox.Show(
					"도착지가 입력되지 않은 주행 일지가 있습니다.\r\n\r\n확인후 저장하십시오.", 
					"나래 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				return;
			}
			// A distance of exactly 0 counts as missing, so a leg of 0 km cannot be saved.
			if(dw_driveNote.FindRow("drivedistance = 0", 1, dw_driveNote.RowCount) > 0)
			{
				MessageBox.Show(
					"구간 거리가 입력되지 않은 주행 일지가 있습니다.\r\n\r\n확인후 저장하십시오.", 
					"나래 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				return;
			}
			if(dw_driveNote.FindRow("drivedistancetotal = 0", 1, dw_driveNote.RowCount) > 0)
			{
				MessageBox.Show(
					"최종 주행 거리가 입력되지 않은 주행 일지가 있습니다.\r\n\r\n확인후 저장하십시오.", 
					"나래 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				return;
			}

			// One open connection serves the lookup, the deletes and the insert/update loop, and
			// is closed only after that loop.
			oleDbConnection1.Open();
			as_temp = " select ";
			as_temp += "		carid ";
			as_temp += "	from ";
			as_temp += "		carInformationTable ";
			as_temp += "	where ";
			as_temp += "		carName = @carName";

			oleDbCommand1 = new OleDbCommand(as_temp, oleDbConnection1);
			// The name selected in comboBoxCar is bound as a parameter. ExecuteScalar returns the
			// first matching carid, which every insert below reuses.
			oleDbCommand1.Parameters.Add("@carName", comboBoxCar.SelectedItem.ToString());
			li_carid = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			oleDbCommand1.Dispose();

			// 삭제 내역 처리
			for(i=1; i<dw_driveNote.DeletedCount+1; i++)
			{
				// Deletes run first, one command per row in the Delete buffer (rows 1 to
				// DeletedCount). The last GetItemDouble argument reads the row's original driveid,
				// which is concatenated into the SQL text.
				as_temp = " delete ";
				as_temp += "		from carDriveNote ";
				as_temp += "	where ";
				as_temp += "		driveid = " + dw_driveNote.GetItemDouble(i, "driveid", Sybase.DataWindow.DataBuffer.Delete, true).ToString();
				oleDbCommand1 = new OleDbCommand(as_temp, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}

			// 저장 내역 처리
			for(i=1; i<dw_driveNote.RowCount+1; i++)
			{
				// N rows were loaded and not changed since, so no command is built for them.
				if(dw_driveNote.GetItemString(i, "row_status") == "N")
				{
					continue;
				}
				else if(dw_driveNote.GetItemString(i, "row_status") == "I")
				{
					// New rows insert the looked-up carid plus the grid values. driveFrom is
					// stored in the driveStart column and drivedistancetotal in driveKM, and no
					// driveid is sent.
					as_temp = " insert ";
					as_temp += "	into carDriveNote ";
					as_temp += "		(carid, driveDate, driveWeek, driveStart, driveTo, driveDistance, driveKM) ";
					as_temp += "	values ";
					as_temp += "		(@carid, @driveDate, @driveWeek, @driveStart, @driveTo,@driveDistance,@driveKM) ";
					// System.Data.OleDb binds parameters by position, not by name, so the order of
					// the Parameters.Add calls must match the order of the placeholders in the SQL
					// text.
					oleDbCommand1 = new OleDbCommand(as_temp, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@carid", li_carid);
					oleDbCommand1.Parameters.Add("@driveDate", dw_driveNote.GetItemString(i, "driveDate"));
					oleDbCommand1.Parameters.Add("@driveWeek", dw_driveNote.GetItemString(i, "driveWeek"));
					oleDbCommand1.Parameters.Add("@driveStart", dw_driveNote.GetItemString(i, "driveFrom"));
					oleDbCommand1.Parameters.Add("@driveTo", dw_driveNote.GetItemString(i, "driveTo"));
					oleDbCommand1.Parameters.Add("@driveDistance", dw_driveNote.GetItemDouble(i, "driveDistance"));
					oleDbCommand1.Parameters.Add("@driveKM", dw_driveNote.GetItemDouble(i, "drivedistancetotal"));
				}
				else if(dw_driveNote.GetItemString(i, "row_status") == "U")
				{
					// Updates rewrite every editable column and match on driveid. driveid is added
					// last because it is the last placeholder.
					as_temp = " update ";
					as_temp += "		carDriveNote ";
					as_temp += "	set ";
					as_temp += "		driveDate = @driveDate, ";
					as_temp += "		driveWeek = @driveWeek, ";
					as_temp += "		driveStart = @driveStart, ";
					as_temp += "		driveTo = @driveTo, ";
					as_temp += "		driveDistance = @driveDistance, ";
					as_temp += "		driveKM = @driveKM ";
					as_temp += "	where ";
					as_temp += "		driveid = @driveid ";
					oleDbCommand1 = new OleDbCommand(as_temp, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@driveDate", dw_driveNote.GetItemString(i, "driveDate"));
					oleDbCommand1.Parameters.Add("@driveWeek", dw_driveNote.GetItemString(i, "driveWeek"));
					oleDbCommand1.Parameters.Add("@driveStart", dw_driveNote.GetItemString(i, "driveFrom"));
					oleDbCommand1.Parameters.Add("@driveTo", dw_driveNote.GetItemString(i, "driveTo"));
					oleDbCommand1.Parameters.Add("@driveDistance", dw_driveNote.GetItemDouble(i, "driveDistance"));
					oleDbCommand1.Parameters.Add("@driveKM", dw_driveNote.GetItemDouble(i, "drivedistancetotal"));
					oleDbCommand1.Parameters.Add("@driveid", dw_driveNote.GetItemDouble(i, "driveid"));
				}
				// A failing insert or update shows only the exception message, and the loop goes
				// on to the next row. Rows already written stay written.
				try
				{
					oleDbCommand1.ExecuteNonQuery();
				}
				catch(Exception e)
				{
					MessageBox.Show(e.Message);
				}
				oleDbCommand1.Dispose();
			}
			oleDbConnection1.Close();
			// Reloading rebuilds the grid from the database as N rows, which replaces the I, U and
			// D state left by the edits.
			readDriveNote();

			MessageBox.Show(
				"저장되었습니다.", 
				"나래 간편장부",
				MessageBoxButtons.OK,
				MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Commits the edit, then tags the current row U unless it is I. The AcceptText call runs
		/// even while ib_driveNoteRetrieve is set, but the tagging is skipped then.
		/// </summary>
		private void dw_driveNote_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			dw_driveNote.AcceptText();
			if(ib_driveNoteRetrieve)	return;

			if(dw_driveNote.GetItemString(dw_driveNote.CurrentRow, "row_status") != "I")
			{
				dw_driveNote.SetItemString(dw_driveNote.CurrentRow, "row_status", "U");
			}
		}

		/// <summary>
		/// Same calendar flow as the fuel grid, for drivedate. It also recomputes driveWeek from
		/// the chosen date and then moves focus to driveFrom.
		/// </summary>
		private void dw_driveNote_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			if(ib_driveNoteRetrieve)	return;

			if (e.ColumnName == "drivedate")
			{
				Lanrerel.FormCalendar calendar = new Lanrerel.FormCalendar();
				calendar.ShowDialog();
				if (calendar.getApplyChecked())
				{
					dw_driveNote.SetItemString(dw_driveNote.CurrentRow, "driveDate", calendar.getSelectedDateShortForm());
					if(dw_driveNote.GetItemString(dw_driveNote.CurrentRow, "row_status") != "I")
					{
						dw_driveNote.SetItemString(dw_driveNote.CurrentRow, "row_status", "U");
					}
					int year;
					int month;
					int day;
					DateTime temp;
					// The selected short-form date is read as yyyyMMdd. It must be at least eight
					// characters here or Substring throws.
					year = System.Convert.ToInt32(calendar.getSelectedDateShortForm().Substring(0, 4));
					month = System.Convert.ToInt32(calendar.getSelectedDateShortForm().Substring(4, 2));
					day = System.Convert.ToInt32(calendar.getSelectedDateShortForm().Substring(6, 2));
					temp = new DateTime(year, month, day);
					dw_driveNote.SetItemString(dw_driveNote.CurrentRow, "driveWeek", getWeekKor(temp.DayOfWeek.ToString()));
				}

				dw_driveNote.Focus();
				dw_driveNote.SetColumn("driveFrom");
			}

			// Protection is set again on every focus change, and dw_driveNote_MouseMove clears it
			// as the mouse moves.
			dw_driveNote.Modify("drivedate.protect = '1'");
		}

		/// <summary>
		/// Clears the drivedate protection set by dw_driveNote_ItemFocusChanged.
		/// </summary>
		private void dw_driveNote_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			dw_driveNote.Modify("drivedate.protect = '0'");
		}

		/// <summary>
		/// Same highlight logic as the fuel grid, suppressed while ib_driveNoteRetrieve is set.
		/// </summary>
		private void dw_driveNote_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(ib_driveNoteRetrieve)	return;
			if(e.CurrentRowNumber < dw_driveNote.RowCount + 1 && e.CurrentRowNumber > 0 && dw_driveNote.RowCount > 0)
			{
				dw_driveNote.SelectRow(e.CurrentRowNumber, false);
			}

			if(e.NewRowNumber > 0 && dw_driveNote.RowCount > 0)
			{
				dw_driveNote.SelectRow(e.NewRowNumber, true);
			}
		}

		/// <summary>
		/// Reloads the drive log for the car selected in comboBoxCar. It looks up the carid,
		/// selects that car's carDriveNote rows ordered by date and id, and appends each row tagged
		/// N. driveStart fills drivefrom and driveKM fills drivedistancetotal, the reverse of the
		/// mapping used when saving. The grid is then re-sorted by the chosen sort combos.
		/// </summary>
		private void readDriveNote()
		{
			string as_temp;
			long li_carid = 0;
			int i = 0;

			oleDbConnection1.Open();

			as_temp = " select ";
			as_temp += "		carid ";
			as_temp += "	from ";
			as_temp += "		carInformationTable ";
			as_temp += "	where ";
			as_temp += "		carName = @carName";
			oleDbCommand1 = new OleDbCommand(as_temp, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@carName", comboBoxCar.SelectedItem.ToString());
			li_carid = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			oleDbCommand1.Dispose();

			as_temp = " select ";
			as_temp += "		driveDate, driveWeek, driveStart, driveTo, driveDistance, driveKM, driveid ";
			as_temp += "	from ";
			as_temp += "		carDriveNote ";
			as_temp += "	where ";
			// carid is the number returned by the lookup above and is concatenated into the SQL
			// text.
			as_temp += "		carid = " + li_carid.ToString();
			as_temp += "	order by driveDate asc, driveid asc ";

			oleDbCommand1 = new OleDbCommand(as_temp, oleDbConnection1);
			OleDbDataReader myreader;
			myreader = oleDbCommand1.ExecuteReader();
			// The flag is raised before Reset so the handlers that check it return early while
			// rows are cleared and refilled. sortDriveList sets it false on its way out, and the
			// last line here does the same.
			ib_driveNoteRetrieve = true;
			dw_driveNote.Reset();
			while(myreader.Read())
			{
				// InsertRow(0) appends at the end, so rows keep the query's date and id order
				// until sortDriveList runs.
				i = dw_driveNote.InsertRow(0);
				dw_driveNote.SetItemString(i, "drivedate", myreader.GetString(0));
				dw_driveNote.SetItemString(i, "driveweek", myreader.GetString(1));
				dw_driveNote.SetItemString(i, "drivefrom", myreader.GetString(2));
				dw_driveNote.SetItemString(i, "driveto", myreader.GetString(3));
				// GetInt32 is used for the three numeric columns, so they must come back as 32-bit
				// integers or the reader throws.
				dw_driveNote.SetItemDouble(i, "drivedistance", myreader.GetInt32(4));
				dw_driveNote.SetItemDouble(i, "drivedistancetotal", myreader.GetInt32(5));
				dw_driveNote.SetItemDouble(i, "driveid", myreader.GetInt32(6));
				dw_driveNote.SetItemString(i, "row_status", "N");
			};
			myreader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			sortDriveList();
			ib_driveNoteRetrieve = false;
		}

		/// <summary>
		/// Maps an English day name to 0 for Sunday through 6 for Saturday, the same numbering as
		/// System.DayOfWeek. Any other string returns -1.
		/// </summary>
		private int getWeek(string as_str)
		{
			switch(as_str)
			{
				case "Sunday":		return 0;
				case "Monday":		return 1;
				case "Tuesday":		return 2;
				case "Wednesday":	return 3;
				case "Thursday":	return 4;
				case "Friday":		return 5;
				case "Saturday":	return 6;
			}
			return -1;

		}

		/// <summary>
		/// Maps an English day name to its one-character Korean weekday, or an empty string for
		/// anything else. Callers pass DayOfWeek.ToString(), whose names do not depend on culture.
		/// </summary>
		private string getWeekKor(string as_str)
		{
			switch(as_str)
			{
				case "Sunday":		return "일";
				case "Monday":		return "월";
				case "Tuesday":		return "화";
				case "Wednesday":	return "수";
				case "Thursday":	return "목";
				case "Friday":		return "금";
				case "Saturday":	return "토";
			}
			return "";
		}

		/// <summary>
		/// Shows the fuel panel, panel2, but only when comboBoxCar's index is 4 or above. It hides
		/// panel1 and panels 3 to 6 and shrinks panels 1, 4, 5 and 6 to 1x1. It then gives panel2
		/// the full content area, fills the oil-bank combo, sets default sort choices and loads
		/// fuel rows.
		/// </summary>
		private void pictureBoxBt3_Click(object sender, System.EventArgs e)
		{
			// Indexes below 4 are treated as no car chosen, and a warning is shown instead.
			if(comboBoxCar.SelectedIndex < 4)
			{
				MessageBox.Show(
					"[차량 선택] 목록에서 차량을 우선 선택해주십시오.", 
					"나래 차계부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				return;
			}
			ii_selectedPanel = 2;
			this.SuspendLayout();
			panel3.Visible = false;
			panel1.Visible = false;
			panel4.Visible = false;
			panel5.Visible = false;
			panel6.Visible = false;
			panel1.Location = new System.Drawing.Point(1, 1);
			panel1.Size = new System.Drawing.Size(1, 1);
			panel4.Location = new System.Drawing.Point(4, 4);
			panel4.Size = new System.Drawing.Size(1, 1);
			panel5.Location = new System.Drawing.Point(5, 5);
			panel5.Size = new System.Drawing.Size(1, 1);
			panel6.Location = new System.Drawing.Point(6, 6);
			panel6.Size = new System.Drawing.Size(1, 1);
			panel2.Location = new System.Drawing.Point(112, 31);
			panel2.Size = new System.Drawing.Size(687, 407);
			panel2.Visible = true; 

			loadOilBankComboBox();

			// Sort defaults are set before readFuel so its loaded rows use them.
			comboBoxFuelSort.SelectedIndex = 0;
			comboBoxFuelSort2.SelectedIndex = 1;
			this.ResumeLayout();
			readFuel();
		}

		/// <summary>
		/// Changing the sort column re-sorts the loaded drive log at once.
		/// </summary>
		private void comboBoxDriveSort_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			sortDriveList();
		}

		/// <summary>
		/// Changing the direction re-sorts the loaded drive log at once.
		/// </summary>
		private void comboBoxDriveSort2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			sortDriveList();
		}

		/// <summary>
		/// Builds a DataWindow sort string from two combos. comboBoxDriveSort picks the column: 0
		/// date, 1 weekday, 2 start point, 3 destination, 4 section distance, 5 final distance.
		/// comboBoxDriveSort2 picks the direction: 0 ascending, anything else descending. driveid
		/// is always added in the same direction as a tie-breaker, so index 3 with direction 1
		/// gives "driveto d, driveid d". An index outside 0-5 sets no new sort, but Sort still
		/// runs.
		/// </summary>
		private void sortDriveList()
		{
			ib_driveNoteRetrieve = true;
			// An empty grid skips sorting, but the flag is still reset below.
			if(dw_driveNote.RowCount > 0)
			{
				if(comboBoxDriveSort.SelectedIndex == 0)
				{
					if(comboBoxDriveSort2.SelectedIndex == 0)
					{
						dw_driveNote.SetSort("drivedate a, driveid a");
					}
					else
					{
						dw_driveNote.SetSort("drivedate d, driveid d");
					}
				}
				else if(comboBoxDriveSort.SelectedIndex == 1)
				{
					if(comboBoxDriveSort2.SelectedIndex == 0)
					{
						dw_driveNote.SetSort("driveweek a, driveid a");
					}
					else
					{
						dw_driveNote.SetSort("driveweek d, driveid d");
					}
				}
				else if(comboBoxDriveSort.SelectedIndex == 2)
				{
					if(comboBoxDriveSort2.SelectedIndex == 0)
					{
						dw_driveNote.SetSort("drivefrom a, driveid a");
					}
					else
					{
						dw_driveNote.SetSort("drivefrom d, driveid d");
					}
				}
				else if(comboBoxDriveSort.SelectedIndex == 3)
				{
					if(comboBoxDriveSort2.SelectedIndex == 0)
					{
						dw_driveNote.SetSort("driveto a, driveid a");
					}
					else
					{
						dw_driveNote.SetSort("driveto d, driveid d");
					}
				}
				else if(comboBoxDriveSort.SelectedIndex == 4)
				{
					if(comboBoxDriveSort2.SelectedIndex == 0)
					{
						dw_driveNote.SetSort("drivedistance a, driveid a");
					}
					else
					{
						dw_driveNote.SetSort("drivedistance d, driveid d");
					}
				}
				else if(comboBoxDriveSort.SelectedIndex == 5)
				{
					if(comboBoxDriveSort2.SelectedIndex == 0)
					{
						dw_driveNote.SetSort("drivedistancetotal a, driveid a");
					}
					else
					{
						dw_driveNote.SetSort("drivedistancetotal d, driveid d");
					}
				}

				dw_driveNote.Sort();
			}
			ib_driveNoteRetrieve = false;
		}


		private void labelCarDelete_Click(object sender, System.EventArgs e)
		{
			deleteCarInformation();
		}

		private void labelCarSave_Click(object sender, System.EventArgs e)
		{
			saveCarInformation();
		}

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void groupBox2_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void comboBoxOilBank_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void textBoxOilBankName_TextChanged(object sender, System.EventArgs e)
		{
	
		}

		private void panel3_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		/// <summary>
		/// Starts iexplore with a fixed web address as its argument. The process object is not kept
		/// after Start.
		/// </summary>
		private void pictureBoxBanner_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
			myProcess.StartInfo.FileName = "iexplore";
			myProcess.StartInfo.Arguments = @"http://www.narae.example";
			myProcess.StartInfo.CreateNoWindow = true;
			myProcess.Start();
		}

		/// <summary>
		/// Uses the same car check and panel switching as the other panel buttons. It hides and
		/// shrinks panels 1 to 5, shows panel6 at full size, then sets ib_stChk to true before
		/// calling readStastics.
		/// </summary>
		private void pictureBoxBt6_Click(object sender, System.EventArgs e)
		{
			if(comboBoxCar.SelectedIndex < 4)
			{
				MessageBox.Show(
					"[차량 선택] 목록에서 차량을 우선 선택해주십시오.", 
					"나래 차계부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				return;
			}
			ii_selectedPanel = 2;
			this.SuspendLayout();
			panel2.Visible = false;
			panel1.Visible = false;
			panel3.Visible = false;
			panel4.Visible = false;
			panel5.Visible = false;
			panel2.Location = new System.Drawing.Point(2, 2);
			panel2.Size = new System.Drawing.Size(1, 1);
			panel1.Location = new System.Drawing.Point(1, 1);
			panel1.Size = new System.Drawing.Size(1, 1);
			panel3.Location = new System.Drawing.Point(3, 3);
			panel3.Size = new System.Drawing.Size(1, 1);
			panel4.Location = new System.Drawing.Point(4, 4);
			panel4.Size = new System.Drawing.Size(1, 1);
			panel5.Location = new System.Drawing.Point(6, 6);
			panel5.Size = new System.Drawing.Size(1, 1);
			panel6.Location = new System.Drawing.Point(112, 31);
			panel6.Size = new System.Drawing.Size(687, 407);
			panel6.Visible = true; 
			this.ResumeLayout();

			ib_stChk = true;
			readStastics();
		}

		private void dataWindowControl1_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Uses the same car check, then shows panel4 at full size after hiding and shrinking the
		/// others. It sets both check-list sort combos to index 0 and loads the list with
		/// readCheckList.
		/// </summary>
		private void pictureBoxBt4_Click(object sender, System.EventArgs e)
		{
			if(comboBoxCar.SelectedIndex < 4)
			{
				MessageBox.Show(
					"[차량 선택] 목록에서 차량을 우선 선택해주십시오.", 
					"나래 차계부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				return;
			}
			ii_selectedPanel = 2;
			this.SuspendLayout();
			panel2.Visible = false;
			panel1.Visible = false;
			panel3.Visible = false;
			panel5.Visible = false;
			panel6.Visible = false;
			panel2.Location = new System.Drawing.Point(2, 2);
			panel2.Size = new System.Drawing.Size(1, 1);
			panel1.Location = new System.Drawing.Point(1, 1);
			panel1.Size = new System.Drawing.Size(1, 1);
			panel3.Location = new System.Drawing.Point(3, 3);
			panel3.Size = new System.Drawing.Size(1, 1);
			panel5.Location = new System.Drawing.Point(5, 5);
			panel5.Size = new System.Drawing.Size(1, 1);
			panel6.Location = new System.Drawing.Point(6, 6);
			panel6.Size = new System.Drawing.Size(1, 1);
			panel4.Location = new System.Drawing.Point(112, 31);
			panel4.Size = new System.Drawing.Size(687, 407);
			panel4.Visible = true; 
			comboBoxCheckSort.SelectedIndex = 0;
			comboBoxCheckSort2.SelectedIndex = 0;
			this.ResumeLayout();

			readCheckList();
		}

		/// <summary>
		/// Uses the same car check, then shows panel5 at full size. It sets the sort combos, resets
		/// dateTimePickerFrom to a fixed early start value and picks the first output sort before
		/// calling readOutputList.
		/// </summary>
		private void pictureBoxBt5_Click(object sender, System.EventArgs e)
		{
			if(comboBoxCar.SelectedIndex < 4)
			{
				MessageBox.Show(
					"[차량 선택] 목록에서 차량을 우선 선택해주십시오.", 
					"나래 차계부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				return;
			}
			ii_selectedPanel = 2;
			this.SuspendLayout();
			panel2.Visible = false;
			panel1.Visible = false;
			panel3.Visible = false;
			panel4.Visible = false;
			panel6.Visible = false;
			panel2.Location = new System.Drawing.Point(2, 2);
			panel2.Size = new System.Drawing.Size(1, 1);
			panel1.Location = new System.Drawing.Point(1, 1);
			panel1.Size = new System.Drawing.Size(1, 1);
			panel3.Location = new System.Drawing.Point(3, 3);
			panel3.Size = new System.Drawing.Size(1, 1);
			panel4.Location = new System.Drawing.Point(4, 4);
			panel4.Size = new System.Drawing.Size(1, 1);
			panel6.Location = new System.Drawing.Point(6, 6);
			panel6.Size = new System.Drawing.Size(1, 1);
			panel5.Location = new System.Drawing.Point(112, 31);
			panel5.Size = new System.Drawing.Size(687, 407);
			panel5.Visible = true; 
			comboBoxCheckSort.SelectedIndex = 0;
			comboBoxCheckSort2.SelectedIndex = 1;
			this.ResumeLayout();
			dateTimePickerFrom.Value = new System.DateTime(2000, 1, 1);
			comboBoxOutputSort.SelectedIndex = 0;
			readOutputList();
		}

		private void panel4_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void dw_driveNote_Click(object sender, System.EventArgs e)
		{
		}

		private void labelTitle_Click(object sender, System.EventArgs e)
		{
		}

		private void dw_car_information_Click(object sender, System.EventArgs e)
		{
		}

		private void pictureBoxBg_Click(object sender, System.EventArgs e)
		{
		}

		private void oleDbConnection1_InfoMessage(object sender, System.Data.OleDb.OleDbInfoMessageEventArgs e)
		{
		
		}

		private void dw_fuel_Click(object sender, System.EventArgs e)
		{
		
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void oleDbConnection2_InfoMessage(object sender, System.Data.OleDb.OleDbInfoMessageEventArgs e)
		{
		
		}

		private void label2_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Appends a new check-list row tagged I, then makes it selected, current and scrolled into
		/// view. The previous current row's highlight is cleared by hand first. ib_checkRetrieve is
		/// held true while the row is added and released at the end.
		/// </summary>
		private void labelCheckAdd_Click(object sender, System.EventArgs e)
		{
			ib_checkRetrieve = true;
			if(dw_check.CurrentRow > 0)
			{
				dw_check.SelectRow(dw_check.CurrentRow, false);
			}
			int i;
			i = dw_check.InsertRow(0);
			dw_check.SetItemString(i, "row_status", "I");
			dw_check.SelectRow(i, true);
			dw_check.SetRow(i);
			dw_check.ScrollToRow(i);
			ib_checkRetrieve = false;
		}
	}
}
