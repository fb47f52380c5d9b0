/*
 * Handles the vehicle check-item grid (dw_check) and the expense grid (dw_output) on the main
 * form, moving rows between these DataWindows and an OLE DB database. Each database routine first
 * looks up the selected car's carid in carInformationTable by the name in comboBoxCar, then reads
 * or writes rows for that id. Grid rows carry a row_status column: "I" marks rows added on screen
 * and not yet stored, and "U" marks stored rows that were edited. saveCheck writes only those
 * rows. The flags ib_checkRetrieve and ib_outputRetrieve are raised while a grid is filled so its
 * focus handlers stay quiet. currentKm is set when checks are loaded or an expense is added, and
 * it feeds the remaining-km math and the check history form.
 */
#region Imports

using System;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using Sybase.DataWindow;

#endregion

namespace SoldaNix
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Deletes the current check item after confirmation. A stored row is removed from
		/// checkTable, along with all of its checkHistoryTable entries, by c_no. An unsaved "I" row
		/// is only dropped from the grid.
		/// </summary>
		private void labelCheckDelete_Click(object sender, System.EventArgs e)
		{
			// Nothing to delete when the grid is empty or no row has focus (CurrentRow below 1).
			if(dw_check.RowCount == 0 || dw_check.CurrentRow < 1) return;
			if(MessageBox.Show("정말로 삭제하시겠습니까 ?" + "\r\n\r\n" + "점검 정보와 점검 일지 기록이 모두 모두 지워집니다.", "누리 차계부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
			
			if(dw_check.GetItemString(dw_check.CurrentRow, "row_status") != "I")
			{ //새 행이 아니고 이미 저장된 내용이면.
				// The connection may already be open from another routine, so it is opened only
				// when closed.
				if(oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open(); 
				string ssql = " delete ";
					ssql += "		from checkTable ";
					ssql += " where ";
					ssql += "		c_no = " + dw_check.GetItemDouble(dw_check.CurrentRow, "c_no").ToString();
				oleDbCommand1 = new OleDbCommand(ssql, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
				ssql = " delete ";
					ssql += "		from checkHistoryTable ";
					ssql += " where ";
					ssql += "		c_no = " + dw_check.GetItemDouble(dw_check.CurrentRow, "c_no").ToString();
				oleDbCommand1 = new OleDbCommand(ssql, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
			}
			// The row leaves the grid in both cases; an "I" row never reached the database, so no
			// SQL is needed for it.
			dw_check.DeleteRow(dw_check.CurrentRow);
			MessageBox.Show("해당 점검 관련 정보가 삭제되었습니다.", "누리 차계부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Save button for check items; all the work is in saveCheck.
		/// </summary>
		private void labelCheckSave_Click(object sender, System.EventArgs e)
		{
			saveCheck();
		} 
    
		/// <summary>
		/// Validates every grid row, then writes inserted ("I") and edited ("U") rows to checkTable
		/// and reloads the grid from the database.
		/// </summary>
		private void saveCheck()
		{
			string ssql = "";
			int i, ii_count = 0;
			string ls_carid = "";
			
			// Commits the value still being typed in the focused cell into the row buffer so the
			// checks below see it.
			dw_check.AcceptText();
			
			//저장할 것이 있나 체크.
			for(i=1; i<=dw_check.RowCount; i++)
			{
				// Validation stops at the first incomplete row, so nothing is written if any row
				// lacks a name or has a period of 0.
				if(dw_check.GetItemString(i, "c_name").Trim() == "")
				{
					MessageBox.Show("부품 이름을 입력하지않은 점검 항목이 있습니다." + "\r\n\r\n" + "확인 후 저장해주십시오.", "누리 차계부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				if(dw_check.GetItemDouble(i, "c_amount") == 0)
				{
					MessageBox.Show("주기를 입력하지않은 점검 항목이 있습니다." + "\r\n\r\n" + "확인 후 저장해주십시오.", "누리 차계부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				// Counts rows whose status is other than "N"; if none are found, the method
				// returns before touching the database.
				if(dw_check.GetItemString(i, "row_status") != "N") ii_count++;
			}
			if(ii_count == 0)
			{
				MessageBox.Show("추가 또는 정정된 내용이 없습니다.", "누리 차계부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();
			ssql = " select ";
				ssql += "		carid ";
				ssql += " from ";
				ssql += "		carInformationTable ";
				ssql += "	where ";
				ssql += "		carName = @carName ";
			oleDbCommand1 = new OleDbCommand(ssql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@carName", comboBoxCar.SelectedItem.ToString().Trim());
			// carid is fetched once and reused as the owning car for every row inserted below.
			ls_carid = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();
			// Rows with a status other than "I" or "U" fall through both branches and produce no
			// SQL.
			for(i=1; i<=dw_check.RowCount; i++)
			{
				if(dw_check.GetItemString(i, "row_status") == "I")
				{
					ssql = " insert into checkTable ";
						ssql += "		(c_type, c_name, c_amount, c_each, carid) ";
						ssql += "	values ";
						ssql += "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
					oleDbCommand1 = new OleDbCommand(ssql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@c_type", dw_check.GetItemString(i, "c_type"));
						oleDbCommand1.Parameters.Add("@c_name", dw_check.GetItemString(i, "c_name"));
						oleDbCommand1.Parameters.Add("@c_amount", dw_check.GetItemDouble(i, "c_amount"));
						oleDbCommand1.Parameters.Add("@c_each", dw_check.GetItemString(i, "c_each"));
						oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(ls_carid));
						oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose(); 
				}
				else if(dw_check.GetItemString(i, "row_status") == "U")
				{
					ssql = " update ";
						ssql += "		checkTable ";
						ssql += "	set ";
						ssql += "		c_type = @c_type, ";
						ssql += "		c_name = @c_name, ";
						ssql += "		c_amount = @c_amount, ";
						ssql += "		c_each = @c_each ";
						ssql += "	where ";
						ssql += "		c_no = @c_no ";
					oleDbCommand1 = new OleDbCommand(ssql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@c_type", dw_check.GetItemString(i, "c_type"));
						oleDbCommand1.Parameters.Add("@c_name", dw_check.GetItemString(i, "c_name"));
						oleDbCommand1.Parameters.Add("@c_amount", dw_check.GetItemDouble(i, "c_amount"));
						oleDbCommand1.Parameters.Add("@c_each", dw_check.GetItemString(i, "c_each"));
						// c_no is held as a double in the grid and picks which stored row the
						// update changes.
						oleDbCommand1.Parameters.Add("@c_no", dw_check.GetItemDouble(i, "c_no"));
						oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();			
				}
			}
			oleDbConnection1.Close();
			// Rebuilding the grid from checkTable gives newly inserted items their database c_no,
			// which the history form and later updates rely on.
			readCheckList();
			MessageBox.Show("저장하였습니다.", "누리 차계부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		
		/// <summary>
		/// Loads the selected car's check items into dw_check and fills the derived columns: last
		/// check date, last check km and km remaining until the next check.
		/// </summary>
		public void readCheckList()
		{
			string ssql = "";
			string ls_carid = "";
			int ii_maxkm = 0, ii_row = 0, i = 0;
			string ls_maxkm = "";
			System.Data.OleDb.OleDbDataReader reader;
			double li_remain_km = 0;
			
			// Raised so the row-focus and item-focus handlers ignore the events fired while rows
			// are inserted and sorted.
			ib_checkRetrieve = true;
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();
			ssql = " select ";
				ssql += "		carid ";
				ssql += " from ";
				ssql += "		carInformationTable ";
				ssql += "	where ";
				ssql += "		carName = @carName ";
			oleDbCommand1 = new OleDbCommand(ssql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@carName", comboBoxCar.SelectedItem.ToString().Trim());
			ls_carid = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();
			
			// Counts fuel records that have a km reading first; max() is queried only when at
			// least one exists.
			ssql = " select ";
				ssql += "		count(carkm) ";
				ssql += "	from ";
				ssql += "		oilTable ";
				ssql += " where ";
				ssql += "		carid = " + ls_carid;
			oleDbCommand1 = new OleDbCommand(ssql, oleDbConnection1);
			try
			{
				ii_maxkm = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch(Exception)
			{
				// Any failure in the query or conversion leaves the reading at 0, which leads to
				// the fallback below.
				ii_maxkm = 0;
			}
			
			oleDbCommand1.Dispose();
			if(ii_maxkm > 0)
			{
				ssql = " select ";
					ssql += "		max(carkm) ";
					ssql += "	from ";
					ssql += "		oilTable ";
					ssql += " where ";
					ssql += "		carid = " + ls_carid;
				oleDbCommand1 = new OleDbCommand(ssql, oleDbConnection1);
				try
				{
					ii_maxkm = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
				}
				catch (Exception)
				{
					ii_maxkm = 0;
				}
				oleDbCommand1.Dispose();
			}	
			
			currentKm = ii_maxkm;
			// With a two-decimal number format, 12345 becomes "12,345.00" and cutting the last
			// three characters leaves "12,345"; 0 gives "0.00" and then "0".
			ls_maxkm = String.Format("{0:n}", ii_maxkm);
			ls_maxkm = ls_maxkm.Substring(0, ls_maxkm.Length - 3);

			// When there is no fuel reading, or it is 0, the car's starting km from
			// carInformationTable becomes the current km instead.
			if(ls_maxkm == "0")
			{
				ssql = " select ";
					ssql += "		carFirstKM ";
					ssql += "	from ";
					ssql += "		carInformationTable ";
					ssql += "	where ";
					ssql += "		carName = @carName ";
				oleDbCommand1 = new OleDbCommand(ssql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@carName", comboBoxCar.SelectedItem.ToString());
				try
				{
					ii_maxkm = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
				}
				catch (Exception)
				{
					ii_maxkm = 0;
				}
				oleDbCommand1.Dispose();
				currentKm = ii_maxkm;
				ls_maxkm = String.Format("{0:n}", ii_maxkm);
				ls_maxkm = ls_maxkm.Substring(0, ls_maxkm.Length - 3);
			}
			labelCheckRemainKM.Text = "현재 : " + ls_maxkm + " km";

			ssql = " select ";
				ssql += "		c_no, c_type, c_name, c_amount, c_each ";
				ssql += "	from ";
				ssql += "		checkTable ";
				ssql += "	where ";
				ssql += "		carid = " + ls_carid;
			oleDbCommand1 = new OleDbCommand(ssql, oleDbConnection1);
			reader = oleDbCommand1.ExecuteReader();
			
			dw_check.SetRedrawOff();
			dw_check.Reset();
			while (reader.Read())
			{
				// InsertRow(0) appends after the last row, so items keep the reader's order until
				// sortCheck runs.
				ii_row = dw_check.InsertRow(0);				
				dw_check.SetItemDouble(ii_row, "c_no", reader.GetInt32(0));
				dw_check.SetItemString(ii_row, "c_type", reader.GetString(1));
				dw_check.SetItemString(ii_row, "c_name", reader.GetString(2));
				dw_check.SetItemDouble(ii_row, "c_amount", reader.GetInt32(3));
				dw_check.SetItemString(ii_row, "c_each", reader.GetString(4));
			}
			reader.Close();
			oleDbCommand1.Dispose();
			
			// For each item, history lookups by c_no fill the three derived columns.
			for(i=1; i<=dw_check.RowCount; i++)
			{		
				ssql = " select ";
					ssql += "		max(h_date) ";
					ssql += "	from ";
					ssql += "		checkHistoryTable ";
					ssql += "	where ";
					ssql += "		c_no = " + dw_check.GetItemDouble(i, "c_no").ToString();
				oleDbCommand1 = new OleDbCommand(ssql, oleDbConnection1);
				try
				{
					// With no history, max() yields a null that prints as an empty string; a query
					// failure stores a single space instead.
					dw_check.SetItemString(i, "c_last_date", oleDbCommand1.ExecuteScalar().ToString());
				}
				catch(Exception)
				{
					dw_check.SetItemString(i, "c_last_date", " ");
				}			
				
				ssql = " select ";
					ssql += "		max(h_km) ";
					ssql += "	from ";
					ssql += "		checkHistoryTable ";
					ssql += "	where ";
					ssql += "		c_no = " + dw_check.GetItemDouble(i, "c_no").ToString();
				oleDbCommand1 = new OleDbCommand(ssql, oleDbConnection1);
				reader = oleDbCommand1.ExecuteReader();
				// Reset for each row so a value from the previous item never carries over; a null
				// max (no history) also leaves 0.
				li_remain_km = 0;
				while(reader.Read())
				{
					if(reader.IsDBNull(0)) li_remain_km = 0;
					else li_remain_km = reader.GetInt32(0);
				}
				reader.Close();
				oleDbCommand1.Dispose();
				dw_check.SetItemDouble(i, "c_last_km", li_remain_km);
				
				// Only km-based items get a computed remainder.
				if(dw_check.GetItemString(i, "c_each") == "km")
				{
					// Example: a last check at 40,000 km with a 5,000 km period and a current
					// reading of 43,000 km leaves 2,000; at 46,000 km the result of -1,000 is
					// clamped to 0.
					li_remain_km = dw_check.GetItemDouble(i, "c_last_km") + dw_check.GetItemDouble(i, "c_amount") - currentKm;
					if(li_remain_km < 0) li_remain_km = 0;
				}
				dw_check.SetItemDouble(i, "c_remain_km", li_remain_km);
			}
			oleDbConnection1.Close();
			// Sorting runs before the flag is cleared, which keeps the focus handlers quiet while
			// rows move.
			sortCheck();			

			ib_checkRetrieve = false;
			
			// Redraw was switched off for the bulk fill; switching it back on and refreshing
			// repaints the grid once.
			dw_check.SetRedrawOn();
			dw_check.Invalidate();
			dw_check.Refresh();
		}

		/// <summary>
		/// A change in either sort combo reapplies the combined sort at once.
		/// </summary>
		private void comboBoxCheckSort_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			sortCheck();	
		}

		private void comboBoxCheckSort2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			sortCheck();		
		}
		
		/// <summary>
		/// Sorts dw_check by the column chosen in comboBoxCheckSort, ascending when
		/// comboBoxCheckSort2 is at index 0 and descending otherwise. c_name breaks ties, except
		/// when the sort is by name itself.
		/// </summary>
		private void sortCheck()
		{
			if(dw_check.RowCount > 0)
			{
				// Index mapping: 0 type, 1 name, 2 period, 3 unit, 4 last date, 5 last km, 6
				// remaining km. Any other index sets no new sort string, so Sort reuses the
				// previous criteria.
				if(comboBoxCheckSort.SelectedIndex == 0)
				{
					if(comboBoxCheckSort2.SelectedIndex == 0) dw_check.SetSort("c_type a, c_name a");
					else dw_check.SetSort("c_type d, c_name a");
				}
				else if(comboBoxCheckSort.SelectedIndex == 1)
				{
					if(comboBoxCheckSort2.SelectedIndex == 0) dw_check.SetSort("c_name a");
					else dw_check.SetSort("c_name d");
				}
				if(comboBoxCheckSort.SelectedIndex == 2)
				{
					if(comboBoxCheckSort2.SelectedIndex == 0) dw_check.SetSort("c_amount a, c_name a");
					else dw_check.SetSort("c_amount d, c_name a");
				}
				if(comboBoxCheckSort.SelectedIndex == 3)
				{
					if(comboBoxCheckSort2.SelectedIndex == 0) dw_check.SetSort("c_each a, c_name a");
					else dw_check.SetSort("c_each d, c_name a");
				}
				if(comboBoxCheckSort.SelectedIndex == 4)
				{
					if(comboBoxCheckSort2.SelectedIndex == 0) dw_check.SetSort("c_last_date a, c_name a");
					else dw_check.SetSort("c_last_date d, c_name a");
				}
				if(comboBoxCheckSort.SelectedIndex == 5)
				{
					if(comboBoxCheckSort2.SelectedIndex == 0) dw_check.SetSort("c_last_km a, c_name a");
					else dw_check.SetSort("c_last_km d, c_name a");
				}
				if(comboBoxCheckSort.SelectedIndex == 6)
				{
					if(comboBoxCheckSort2.SelectedIndex == 0) dw_check.SetSort("c_remain_km a, c_name a");
					else dw_check.SetSort("c_remain_km d, c_name a");
				}
				dw_check.Sort();		
			}
		}

		/// <summary>
		/// Marks an edited stored row as "U" so saveCheck updates it; a new "I" row keeps its
		/// status so it is still inserted rather than updated.
		/// </summary>
		private void dw_check_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if(dw_check.GetItemString(dw_check.CurrentRow, "row_status") != "I")
			dw_check.SetItemString(dw_check.CurrentRow, "row_status", "U");
		}

		/// <summary>
		/// Keeps one highlighted row: the row being left is deselected and the row gaining focus is
		/// selected.
		/// </summary>
		private void dw_check_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(ib_checkRetrieve) return;
			
			// The old row number is used only when it lies within 1..RowCount, so SelectRow is
			// never given a row that does not exist.
			if(e.CurrentRowNumber < (dw_check.RowCount + 1) && e.CurrentRowNumber > 0 && dw_check.RowCount > 0)
				dw_check.SelectRow(e.CurrentRowNumber, false);
			
			if(e.NewRowNumber > 0 && dw_check.RowCount > 0) 
				dw_check.SelectRow(e.NewRowNumber, true);
		}

		/// <summary>
		/// Handles focus entering the non-editable columns. c_check opens the history form, and the
		/// three derived columns show a hint and send focus back to c_name.
		/// </summary>
		private void dw_check_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			if(ib_checkRetrieve) return;
			
			if (e.ColumnName == "c_check")
			{
				// An "I" row has no c_no in checkTable yet, so its history cannot be opened until
				// it is saved.
				if(dw_check.GetItemString(e.RowNumber, "row_status") == "I") 
				{
					MessageBox.Show("저장을 먼저 하셔야 점검 일지를 관리할 수 있습니다." + "\r\n\r\n" + "저장 버튼을 우선 클릭해주십시오.", "누리 차계부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				// The history form gets the item's c_no, its name and the currentKm from the last
				// readCheckList. It is shown modeless with this form as owner.
				FormCheckHistory ls_frame = new FormCheckHistory(Convert.ToInt32(dw_check.GetItemDouble(e.RowNumber, "c_no")), dw_check.GetItemString(e.RowNumber, "c_name"), currentKm);
				ls_frame.Owner = this;	
				ls_frame.Show();
				// Moving focus off c_check lets a later click on the same cell raise this event
				// again.
				dw_check.SetColumn("c_name");
			}
			if (e.ColumnName == "c_last_date")
			{
				MessageBox.Show("오른쪽의 [점검] 을 클릭하셔서 점검 상세 일지를 작성하시면" + "\r\n\r\n" 
								+ "최근 점검일이 자동 설정됩니다.", "누리 차계부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				dw_check.SetColumn("c_name");
				return;
			}
			if (e.ColumnName == "c_last_km")
			{
				MessageBox.Show("오른쪽의 [점검] 을 클릭하셔서 점검 상세 일지를 작성하시면" + "\r\n\r\n" 
								+ "최금 점검 km 가자동 설정됩니다.", "누리 차계부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				dw_check.SetColumn("c_name");
				return;
			}
			if (e.ColumnName == "c_remain_km")
			{
				MessageBox.Show("주행 일지를 작성하셔서 현재 주행한 km 를 입력하시고" + "\r\n\r\n"
								+ "오른쪽의 [점검] 을 클릭하셔서 점검 상세 일지를 작성하시면" + "\r\n\r\n"
								+ "남은 점검 km 가자동 설정됩니다.", "누리 차계부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				dw_check.SetColumn("c_name");
			}
		}

		/// <summary>
		/// Mouse movement unprotects the four display columns so a click can focus them and reach
		/// dw_check_ItemFocusChanged.
		/// </summary>
		private void dw_check_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			dw_check.Modify("c_last_date.protect = '0'");
			dw_check.Modify("c_last_km.protect = '0'");
			dw_check.Modify("c_remain_km.protect = '0'");
			dw_check.Modify("c_check.protect = '0'");
		}

		/// <summary>
		/// Any key press protects them again, so keyboard navigation skips these columns instead of
		/// triggering their messages or the history form.
		/// </summary>
		private void dw_check_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			dw_check.Modify("c_last_date.protect = '1'");
			dw_check.Modify("c_last_km.protect = '1'");
			dw_check.Modify("c_remain_km.protect = '1'");
			dw_check.Modify("c_check.protect = '1'");
		}

		/// <summary>
		/// Same status rule as dw_check_ItemChanged, applied to the expense grid.
		/// </summary>
		private void dw_output_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if(dw_output.GetItemString(dw_output.CurrentRow, "row_status") != "I")
				dw_output.SetItemString(dw_output.CurrentRow, "row_status", "U");
		}

		/// <summary>
		/// Same highlight logic as dw_check_RowFocusChanging, muted by ib_outputRetrieve.
		/// </summary>
		private void dw_output_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(ib_outputRetrieve) return;
			
			if(e.CurrentRowNumber < (dw_output.RowCount + 1) && e.CurrentRowNumber > 0 && dw_output.RowCount > 0)
				dw_output.SelectRow(e.CurrentRowNumber, false);
			
			if(e.NewRowNumber > 0 && dw_output.RowCount > 0) 
				dw_output.SelectRow(e.NewRowNumber, true);		
		}

		/// <summary>
		/// Inserts a new expense row at the top of dw_output, prefilled with today's date and the
		/// car's highest driving-log km.
		/// </summary>
		private void labelOutputAdd_Click(object sender, System.EventArgs e)
		{
			string ssql = "";
			string s_date, ls_carid;
			int ll_row;

			// Builds a yyyyMMdd string by zero-padding month and day, so month 3 and day 7 add
			// "0307". This matches the b_date text that readOutputList compares.
			s_date = DateTime.Now.Year.ToString();
			if(DateTime.Now.Month < 10) s_date += "0" + DateTime.Now.Month.ToString();
			else s_date += DateTime.Now.Month.ToString();
			if(DateTime.Now.Day < 10) s_date += "0" + DateTime.Now.Day.ToString();
			else s_date += DateTime.Now.Day.ToString();
			
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();
			ssql = " select ";
				ssql += "		carid ";
				ssql += " from ";
				ssql += "		carInformationTable ";
				ssql += "	where ";
				ssql += "		carName = @carName ";
			oleDbCommand1 = new OleDbCommand(ssql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@carName", comboBoxCar.SelectedItem.ToString().Trim());
			ls_carid = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();
			ssql = " select ";
				ssql += "		max(drivekm) ";
				ssql += "	from ";
				ssql += "		carDriveNote ";
				ssql += " where ";
				ssql += "		carid = " + ls_carid;
			oleDbCommand1 = new OleDbCommand(ssql, oleDbConnection1);

			try
			{
				// With no driving-log entry, max() returns a null whose empty string fails
				// Convert.ToInt32, and the catch sets 0.
				currentKm = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch (Exception)
			{
				currentKm = 0;
			}
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			// Raised so the selection changes below are not also handled by
			// dw_output_RowFocusChanging.
			ib_outputRetrieve = true;
			// The old highlight is cleared here because the focus handler is muted.
			if(dw_output.CurrentRow > 0) dw_output.SelectRow(dw_output.CurrentRow, false);
			// InsertRow(1) places the row before the current first row, so it appears at the top.
			ll_row = dw_output.InsertRow(1);
			dw_output.SetItemString(ll_row, "row_status", "I");
			dw_output.SelectRow(ll_row, true);
			dw_output.SetRow(ll_row);
			dw_output.ScrollToRow(ll_row);
			dw_output.SetItemString(ll_row, "b_date", s_date);
			dw_output.SetItemDouble(ll_row, "b_km", currentKm);
			ib_outputRetrieve = false;
		}

		/// <summary>
		/// Deletes the focused expense after confirmation. A stored row is removed from
		/// carOutputTable by b_no; an unsaved "I" row leaves only the grid.
		/// </summary>
		private void labelOutputDelete_Click(object sender, System.EventArgs e)
		{
			if(dw_output.RowCount == 0 || dw_output.CurrentRow < 1) return;
			if(MessageBox.Show("정말로 삭제하시겠습니까 ?","누리 차계부",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No) return;
			
			if(dw_output.GetItemString(dw_output.CurrentRow, "row_status") != "I")
			{ //새 행이 아니고 이미 저장된 내용이면.
				oleDbConnection1.Open();
				string ssql = " delete ";
					ssql += "		from carOutputTable ";
					ssql += " where ";
					ssql += "		b_no = " + dw_output.GetItemDouble(dw_output.CurrentRow, "b_no").ToString();
				oleDbCommand1 = new OleDbCommand(ssql, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
			}
			dw_output.DeleteRow(dw_output.CurrentRow);
			MessageBox.Show("해당 지출이 삭제되었습니다.", "누리 차계부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		
		/// <summary>
		/// Reloads dw_output with the selected car's expenses whose b_date falls between the two
		/// date pickers, optionally narrowed to one expense type.
		/// </summary>
		private void readOutputList()
		{
			string ssql = "";
			string ls_carid;
			int ll_row;
			string s_fromdate;
			string s_todate;
			System.Data.OleDb.OleDbDataReader reader;
			
			// Both bounds use zero-padded yyyyMMdd text, so the string comparison in BETWEEN
			// orders them like dates and includes both end days.
			s_fromdate = dateTimePickerFrom.Value.Year.ToString();
			if(dateTimePickerFrom.Value.Month < 10) s_fromdate += "0" + dateTimePickerFrom.Value.Month.ToString();
			else s_fromdate += dateTimePickerFrom.Value.Month.ToString();
			if(dateTimePickerFrom.Value.Day < 10) s_fromdate += "0" + dateTimePickerFrom.Value.Day.ToString();
			else s_fromdate += dateTimePickerFrom.Value.Day.ToString();
			s_todate = dateTimePickerTo.Value.Year.ToString();
			if(dateTimePickerTo.Value.Month < 10) s_todate += "0" + dateTimePickerTo.Value.Month.ToString();
			else s_todate += dateTimePickerTo.Value.Month.ToString();
			if(dateTimePickerTo.Value.Day < 10) s_todate += "0" + dateTimePickerTo.Value.Day.ToString();
			else s_todate += dateTimePickerTo.Value.Day.ToString();

			ib_outputRetrieve = true;
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();
			ssql = " select ";
				ssql += "		carid ";
				ssql += " from ";
				ssql += "		carInformationTable ";
				ssql += "	where ";
				ssql += "		carName = @carName ";
			oleDbCommand1 = new OleDbCommand(ssql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@carName", comboBoxCar.SelectedItem.ToString().Trim());
			ls_carid = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();
			ssql = " select ";
				ssql += "		b_no, b_date, b_type, b_note, b_money, b_km, b_memo ";
				ssql += "	from ";
				ssql += "		carOutputTable ";
				ssql += "	where ";
				ssql += "		carid = " + ls_carid;
				// Indexes 0 and 1 of comboBoxOutputSort show every type; higher indexes filter on
				// the selected item's text as b_type.
				if(comboBoxOutputSort.SelectedIndex > 1) 
					ssql += "		and b_type = @b_type ";
				ssql += "		and b_date between '" + s_fromdate + "' and '" + s_todate + "'";
			oleDbCommand1 = new OleDbCommand(ssql, oleDbConnection1);
			// The parameter is added under the same condition as the clause above, so the command
			// is never left with an unmatched parameter.
			if(comboBoxOutputSort.SelectedIndex > 1)
				oleDbCommand1.Parameters.Add("@b_type", comboBoxOutputSort.SelectedItem.ToString());
			reader = oleDbCommand1.ExecuteReader();

			dw_output.SetRedrawOff();
			dw_output.Reset();
			while (reader.Read())
			{
				ll_row = dw_output.InsertRow(0);				
				dw_output.SetItemDouble(ll_row, "b_no", reader.GetInt32(0));
				dw_output.SetItemString(ll_row, "b_date", reader.GetString(1));
				dw_output.SetItemString(ll_row, "b_type", reader.GetString(2));
				dw_output.SetItemString(ll_row, "b_note", reader.GetString(3));
				dw_output.SetItemDouble(ll_row, "b_money", reader.GetInt32(4));
				dw_output.SetItemDouble(ll_row, "b_km", reader.GetInt32(5));
				dw_output.SetItemString(ll_row, "b_memo", reader.GetString(6));
			}
			reader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			
			// Newest first: date descending, then km descending for entries on the same day.
			if(dw_output.RowCount > 0)
			{
				dw_output.SetSort("b_date d, b_km d");
				dw_output.Sort();
			}
			
			ib_outputRetrieve = false;
			
			dw_output.SetRedrawOn();
			dw_output.Invalidate();
			dw_output.Refresh();
		}

		/// <summary>
		/// Save button for expenses; the writing is done by saveOutput.
		/// </summary>
		private void labelOutputSave_Click(object sender, System.EventArgs e)
		{
			saveOutput();
		}
	}
}
