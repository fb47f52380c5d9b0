/*
 * Keeps a car logbook's expense list, its statistics, its printouts and its database backup.
 * saveOutput checks and writes the rows of the dw_output grid to carOutputTable. readFuelStastics
 * and readStastics fill the mileage label, the per-station fuel-efficiency grid and the average
 * label, and readStastics also fills a monthly expense table. Every database routine shares the
 * oleDbConnection1 and oleDbCommand1 fields: it opens the connection only when it is closed, finds
 * the car id from the name selected in comboBoxCar, and closes the connection when done. The ib_*
 * flags make event handlers return early while other code is changing a grid, and closing the form
 * copies the database into a dated backup folder.
 */
#region NameSpace
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using Sybase.DataWindow;
using System.IO;
#endregion

namespace SoldaNix
{
	/// <summary>
	/// FormMain에 대한 요약 설명입니다.
	/// </summary>
	/// 
	public partial class FormMain : System.Windows.Forms.Form
	{
		static string is_version = "1.64.20120608";
		
		// 지출 내역 저장하기
		private void saveOutput() {
			string ls_query = "";

			int li_modified_cnt = 0;

			string ls_carid = "";

			// Commits the value still being edited in the grid, so the checks and the saved values
			// include it.
			dw_output.AcceptText();

			// modified, deleted 여부 파악
			for (int li_i=1; li_i<=dw_output.RowCount; li_i++) {
				// A b_date is accepted only if it is non-empty after trimming, exactly 8
				// characters long and has no inner space. For example, "2020 510" is rejected by
				// the third check even though its length is 8.
				if (dw_output.GetItemString(li_i, "b_date").Trim() == "") {
					MessageBox.Show("지출 일자를 입력하지않은 점검 항목이 있습니다." + "\r\n"
						+ "\r\n" + "확인 후 저장해주십시오.", "유리트 차계부", 
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				if ( dw_output.GetItemString(li_i, "b_date").Trim().Length != 8 ) {
					MessageBox.Show("지출 일자가 올바르게 입력되지않은 점검 항목이 있습니다." + "\r\n"
						+ "\r\n"
						+ "입력예) 2020/05/10"
						+ "\r\n" + "\r\n" + "\r\n" + "확인 후 저장해주십시오.", "유리트 차계부", 
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				if ( dw_output.GetItemString(li_i, "b_date").Trim().IndexOf(" ") > -1 ) {
					MessageBox.Show("지출 일자가 올바르게 입력되지않은 점검 항목이 있습니다." + "\r\n"
						+ "\r\n"
						+ "입력예) 2020/05/10"
						+ "\r\n" + "\r\n" + "\r\n" + "확인 후 저장해주십시오.", "유리트 차계부", 
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				// Any status other than "N" counts as a change. This is only used to decide
				// whether there is anything to save.
				if (dw_output.GetItemString(li_i, "row_status") != "N")
					li_modified_cnt++;
			}

			// If every row is "N", the user is told and no connection is opened.
			if (li_modified_cnt == 0) {
				// you not modified, if you click save button
				MessageBox.Show("추가 또는 정정된 내용이 없습니다.", "유리트 차계부", 
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// 저장할 내역이 존재한다면 여기서 저장 시작
			if (oleDbConnection1.State == 0)
				oleDbConnection1.Open();

			// Looks up the numeric car id from the car name shown in comboBoxCar. ExecuteScalar
			// returns only the first column of the first row, so if two cars shared a name, only
			// one id would be used.
			ls_query = " select ";
			ls_query = ls_query + "		carid ";
			ls_query = ls_query + " from ";
			ls_query = ls_query + "		carInformationTable ";
			ls_query = ls_query + "	where ";
			ls_query = ls_query + "		carName = @carName ";
			oleDbCommand1 = new OleDbCommand(ls_query, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@carName", comboBoxCar.SelectedItem.ToString().Trim());
			ls_carid = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();

			// 이제 저장하자
			for (int li_i=1; li_i<=dw_output.RowCount; li_i++) {
				// New rows become INSERTs that carry the car id looked up above. Updated rows are
				// matched by b_no, so their car id is not rewritten.
				if (dw_output.GetItemString(li_i, "row_status") == "I") {
					ls_query = " insert into carOutputTable ";
					ls_query = ls_query + "		(b_date, b_type, b_note, b_money, b_km, b_memo, carid) ";
					ls_query = ls_query + "	values ";
					ls_query = ls_query + "		(@b_date, @b_type, @b_note, @b_money, b_km, @b_memo, @carid) ";
					oleDbCommand1 = new OleDbCommand(ls_query, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@b_date", dw_output.GetItemString(li_i, "b_date"));
					oleDbCommand1.Parameters.Add("@b_type", dw_output.GetItemString(li_i, "b_type"));
					// A blank note is stored as a single space rather than as an empty string. The
					// memo below follows the same rule, and so does the update branch.
					if (dw_output.GetItemString(li_i, "b_note").Trim() == "") {
						oleDbCommand1.Parameters.Add("@b_note", " ");
					} else {
						oleDbCommand1.Parameters.Add("@b_note", dw_output.GetItemString(li_i, "b_note"));
					}
					oleDbCommand1.Parameters.Add("@b_money", dw_output.GetItemDouble(li_i, "b_money"));
					oleDbCommand1.Parameters.Add("@b_km", dw_output.GetItemDouble(li_i, "b_km"));
					if (dw_output.GetItemString(li_i, "b_memo").Trim() == "") {
						oleDbCommand1.Parameters.Add("@b_memo", " ");
					} else {
						oleDbCommand1.Parameters.Add("@b_memo", dw_output.GetItemString(li_i, "b_memo"));
					}
					// ls_carid holds the ExecuteScalar result as text, so it is converted back to
					// an integer for the parameter.
					oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(ls_carid));
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}

				// OleDb binds parameters by position, not by name. They are added in the same
				// order as the SET list, followed by @b_no for the WHERE clause, and reordering
				// either one would put values into the wrong columns.
				if (dw_output.GetItemString(li_i, "row_status") == "U") {
					ls_query = " update ";
					ls_query = ls_query + "		carOutputTable ";
					ls_query = ls_query + "	set ";
					ls_query = ls_query + "		b_date = @b_date, ";
					ls_query = ls_query + "		b_type = @b_type, ";
					ls_query = ls_query + "		b_note = @b_note, ";
					ls_query = ls_query + "		b_money = @b_money, ";
					ls_query = ls_query + "		b_km = @b_km, ";
					ls_query = ls_query + "		b_memo = @b_memo ";
					ls_query = ls_query + "	where ";
					ls_query = ls_query + "		b_no = @b_no ";

				oleDbCommand1 = new OleDbCommand(ls_query, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@b_date", dw_output.GetItemString(li_i, "b_date"));
				oleDbCommand1.Parameters.Add("@b_type", dw_output.GetItemString(li_i, "b_type"));
				if (dw_output.GetItemString(li_i, "b_note").Trim() == "") {
					oleDbCommand1.Parameters.Add("@b_note", " ");
				} else {
					oleDbCommand1.Parameters.Add("@b_note", dw_output.GetItemString(li_i, "b_note"));
				}
				oleDbCommand1.Parameters.Add("@b_money", dw_output.GetItemDouble(li_i, "b_money"));
				oleDbCommand1.Parameters.Add("@b_km", dw_output.GetItemDouble(li_i, "b_km"));
				if (dw_output.GetItemString(li_i, "b_memo").Trim() == "") {
					oleDbCommand1.Parameters.Add("@b_memo", " ");
				} else {
					oleDbCommand1.Parameters.Add("@b_memo", dw_output.GetItemString(li_i, "b_memo"));
				}
				// b_no is read as a double from the grid and identifies the single stored row to
				// overwrite.
				oleDbCommand1.Parameters.Add("@b_no", dw_output.GetItemDouble(li_i, "b_no"));
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
			}

			// The grid is reloaded only after every statement has run and the connection is
			// closed. The success message comes last.
			oleDbConnection1.Close();

			readOutputList();

			MessageBox.Show("저장하였습니다.", "유리트 차계부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

		}
		
		/// <summary>
		/// Handles focus entering a cell of the expense grid. The date is picked from a calendar
		/// dialog rather than typed. While ib_outputRetrieve is set, for example during printing,
		/// nothing happens.
		/// </summary>
		private void dw_output_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			if (ib_outputRetrieve)
				return;

			if (e.ColumnName == "b_date") {
				Lanrerel.FormCalendar fc = new Lanrerel.FormCalendar();
				fc.ShowDialog();
				// A date is written only if the dialog was confirmed. A cancelled dialog leaves
				// both the cell and the row status unchanged.
				if (fc.getApplyChecked()) {
					dw_output.SetItemString(dw_output.CurrentRow, "b_date", fc.getSelectedDateShortForm());
					// A new row keeps "I" so that saveOutput still inserts it; any other row
					// becomes "U" so that it will be updated.
					if ( dw_output.GetItemString(dw_output.CurrentRow, "row_status") != "I")
						dw_output.SetItemString(dw_output.CurrentRow, "row_status", "U");
				}
				// Focus moves on to b_note, so the grid does not stay on b_date, where the dialog
				// would open again.
				dw_output.Focus();
				dw_output.SetColumn("b_note");
			}
		}

		private void dw_output_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

		}

		/// <summary>
		/// After a key press, b_date is protected, so typing cannot change the date directly. The
		/// MouseMove handler below removes the protection so the column can be clicked again.
		/// </summary>
		private void dw_output_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			/* 일자가의 버튼 눌렀을때 수정가능해지는 이벤트 like Reload Mode */
			dw_output.Modify("b_date.protect = '1'");
		}

		private void dw_output_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			/* 일자가의 버튼 눌렀을때 수정가능해지는 이벤트 like Reload Mode */
			dw_output.Modify("b_date.protect = '0'");
		}

		/// <summary>
		/// Selecting index 1 leaves the list as it is; any other index reloads it.
		/// </summary>
		private void comboBoxOutputSort_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (comboBoxOutputSort.SelectedIndex == 1) {
				return;
			}

			readOutputList();
		}

		/// <summary>
		/// Both date pickers reload the expense list on each change, with no readiness check.
		/// </summary>
		private void dateTimePicker1_ValueChanged(object sender, System.EventArgs e)
		{
			readOutputList();
		}

		private void dateTimePicker2_ValueChanged(object sender, System.EventArgs e)
		{
			readOutputList();
		}

		/// <summary>
		/// Fills labelNowKm with the highest odometer value for the car, fills dw_st_fuel with the
		/// km per litre for each fuel station within the fuel date range, and fills labelAvgFuel
		/// with the overall km per litre. This is the same sequence readStastics starts with,
		/// without the monthly expense table.
		/// </summary>
		private void readFuelStastics() {
			string ls_query = "";
			string ls_data = "";
			string ls_avg = "";
			string ls_carid = "";
			
			double ld_data = 0, ld_avg = 0, ld_sum = 0;

			int li_len = 0;

			int li_kk = 0;	// 사용 용도의 개수



			// State 0 is ConnectionState.Closed. An already open connection is reused.
			if (oleDbConnection1.State == 0)
				oleDbConnection1.Open();
			// 전체 이동거리 불러오기
			ls_query = " select ";
			ls_query = ls_query + "		carid ";
			ls_query = ls_query + " from ";
			ls_query = ls_query + "		carInformationTable ";
			ls_query = ls_query + "	where ";
			ls_query = ls_query + "		carName = @carName ";
			oleDbCommand1 = new OleDbCommand(ls_query, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@carName", comboBoxCar.SelectedItem.ToString().Trim());
			ls_carid = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();
			
			ls_query = " select ";
			ls_query = ls_query + "		max(carkm) ";
			ls_query = ls_query + "	from ";
			ls_query = ls_query + "		oiltable ";
			ls_query = ls_query + " where ";
			ls_query = ls_query + "		carid = @carid ";

			oleDbCommand1 = new OleDbCommand(ls_query, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(ls_carid));
			try {
				// If there are no fuel records, max() yields DBNull, which becomes "" through
				// ToString(). A thrown error also falls back to "0".
				ls_data = oleDbCommand1.ExecuteScalar().ToString();
			} catch (Exception e) {
				ls_data = "0";
			}
			oleDbCommand1.Dispose();	
			if (ls_data.Trim() == "")
				ls_data = "0";

			// The "n" format adds thousands separators and decimals, and the last three characters
			// are then cut off. For example, 12345 becomes "12,345.00" and then "12,345". This
			// relies on the format ending in a separator and two digits.
			ld_data = Convert.ToInt32(ls_data);
			ls_data = ld_data.ToString("n");
			li_len = ls_data.Length;
			ls_data = ls_data.Substring(0, li_len - 3);

			labelNowKm.Text = ls_data + " km";

			// 주유통계
			dw_st_fuel.Reset();

			// 주유별 통계
			string ls_from, ls_to;
			OleDbDataReader odataReader;

			// Builds yyyyMMdd strings from the pickers, for example 2012-06-08 gives "20120608".
			// This lets the BETWEEN test on oilDate work as a plain string comparison.
			ls_from = dateTimePickerFuelFrom.Value.Year.ToString();
			if (dateTimePickerFuelFrom.Value.Month < 10) {
				ls_from = ls_from + "0" + dateTimePickerFuelFrom.Value.Month.ToString();
			} else {
				ls_from = ls_from + dateTimePickerFuelFrom.Value.Month.ToString();
			}
			if (dateTimePickerFuelFrom.Value.Day < 10) {
				ls_from = ls_from + "0" + dateTimePickerFuelFrom.Value.Day.ToString();
			} else {
				ls_from = ls_from + dateTimePickerFuelFrom.Value.Day.ToString();
			}

			ls_to = dateTimePickerFuelTo.Value.Year.ToString();
			if (dateTimePickerFuelTo.Value.Month < 10) {
				ls_to = ls_to + "0" + dateTimePickerFuelTo.Value.Month.ToString();
			} else {
				ls_to = ls_to + dateTimePickerFuelTo.Value.Month.ToString();
			}
			if (dateTimePickerFuelTo.Value.Day < 10) {
				ls_to = ls_to + "0" + dateTimePickerFuelTo.Value.Day.ToString();
			} else {
				ls_to = ls_to + dateTimePickerFuelTo.Value.Day.ToString();
			}

			// For each station, the efficiency is total distance over total fuel. Records with
			// carKMDistance = 0 are skipped, and only records that join to a station row are
			// counted.
			ls_query = " select ";
			ls_query = ls_query + "		oilBankData.oilBankName, sum (oilData.carKMDistance) / sum (oilData.oilAmount)";
			ls_query = ls_query + "	from ";
			ls_query = ls_query + "		oilBankTable oilBankData, oilTable oilData ";
			ls_query = ls_query + " where ";
			ls_query = ls_query + "		oilBankData.oilBankID = oilData.oilBankID ";
			ls_query = ls_query + "		and oilData.carid = @carid ";
			ls_query = ls_query + "		and oilData.carKMDistance > 0 ";
			ls_query = ls_query + "		and oilData.oilDate between @fromDate and @toDate ";
			ls_query = ls_query + "	group by ";
			ls_query = ls_query + "		oilBankData.oilBankName ";
			ls_query = ls_query + " order by ";
			ls_query = ls_query + "		sum (oilData.carKMDistance) / sum (oilData.oilAmount) desc";

			oleDbCommand1 = new OleDbCommand(ls_query, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(ls_carid));
			oleDbCommand1.Parameters.Add("@fromDate", ls_from);
			oleDbCommand1.Parameters.Add("@toDate", ls_to);
			odataReader = oleDbCommand1.ExecuteReader();
			if (odataReader.HasRows) {				
				while (odataReader.Read()) {
					// Each row is inserted at position 1, so the descending order from the query
					// ends up ascending in the grid. For example, station A at 15 and station B at
					// 12 are shown as B then A.
					dw_st_fuel.InsertRow(1);
					li_kk++;
					dw_st_fuel.SetItemString(1, "sname", odataReader.GetString(0));
					dw_st_fuel.SetItemDouble(1, "sdata", odataReader.GetDouble(1));
					ld_sum = ld_sum + odataReader.GetDouble(1);
				}
			}
			odataReader.Close();
			oleDbCommand1.Dispose();	

			// 평균 연비
			ls_query = " select ";
			// The average uses every fuel record of the car that has a distance. It has no date
			// filter, so it does not follow the date pickers.
			ls_query = ls_query + "		sum (oilData.carKMDistance) / sum (oilData.oilAmount)";
			ls_query = ls_query + "	from ";
			ls_query = ls_query + "		oilBankTable oilBankData, oilTable oilData ";
			ls_query = ls_query + " where ";
			ls_query = ls_query + "		oilBankData.oilBankID = oilData.oilBankID ";
			ls_query = ls_query + "		and oilData.carid = @carid ";
			ls_query = ls_query + "		and oilData.carKMDistance > 0 ";
			oleDbCommand1 = new OleDbCommand(ls_query, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(ls_carid));
			try {
				ls_avg = oleDbCommand1.ExecuteScalar().ToString();
			} catch (Exception e) {
				ls_avg = "0";
			}
			oleDbCommand1.Dispose();	
			// An empty result, or one that failed, is shown as 0. Otherwise the value is rounded
			// to one decimal, for example 12.46 is shown as "12.5 km / L".
			if (ls_avg.Trim() == "")
				ls_avg = "0";
			ld_avg = Convert.ToDouble(ls_avg);
			ld_avg = Math.Round(ld_avg, 1);
			
			labelAvgFuel.Text = ld_avg.ToString() + " km / L";

			oleDbConnection1.Close();
		}

		/* 통계 관련 */
		private void readStastics() {
			// Repeats the mileage, per-station fuel and average-efficiency steps of
			// readFuelStastics. Then it fills dw_st_output_total with one row per expense type and
			// one column per month of the chosen year.
			string ls_query = "";
			string ls_data = "";
			string ls_avg = "";
			string ls_carid = "";

			string ls_from, ls_to;
			
			double ld_data = 0, ld_data_km = 0, ld_avg = 0, ld_sum = 0;

			int li_len = 0;
			int li_row;

			int li_kk = 0;	// 사용 용도의 개수

			OleDbDataReader odataReader;

			// 전체 이동거리 불러오기
			if (oleDbConnection1.State == 0)
				oleDbConnection1.Open();

			ls_query = " select ";
			ls_query = ls_query + "		carid ";
			ls_query = ls_query + " from ";
			ls_query = ls_query + "		carInformationTable ";
			ls_query = ls_query + "	where ";
			ls_query = ls_query + "		carName = @carName ";
			oleDbCommand1 = new OleDbCommand(ls_query, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@carName", comboBoxCar.SelectedItem.ToString().Trim());
			ls_carid = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();
			
			ls_query = " select ";
			ls_query = ls_query + "		max(carkm) ";
			ls_query = ls_query + "	from ";
			ls_query = ls_query + "		oiltable ";
			ls_query = ls_query + " where ";
			ls_query = ls_query + "		carid = @carid ";

			oleDbCommand1 = new OleDbCommand(ls_query, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(ls_carid));
			try {
				ls_data = oleDbCommand1.ExecuteScalar().ToString();
			} catch (Exception e) {
				ls_data = "0";
			}
			oleDbCommand1.Dispose();	
			if (ls_data.Trim() == "")
				ls_data = "0";

			ld_data_km = Convert.ToInt32(ls_data);
			ls_data = ld_data_km.ToString("n");
			li_len = ls_data.Length;
			ls_data = ls_data.Substring(0, li_len - 3);

			labelNowKm.Text = ls_data + " km";

			// 주유통계
			dw_st_fuel.Reset();

			// 주유별 통계
			ls_from = dateTimePickerFuelFrom.Value.Year.ToString();
			// Months and days below 10 get a leading zero, so the string always has 8 characters.
			if (dateTimePickerFuelFrom.Value.Month < 10) {
				ls_from = ls_from + "0" + dateTimePickerFuelFrom.Value.Month.ToString();
			} else {
				ls_from = ls_from + dateTimePickerFuelFrom.Value.Month.ToString();
			}
			if (dateTimePickerFuelFrom.Value.Day < 10) {
				ls_from = ls_from + "0" + dateTimePickerFuelFrom.Value.Day.ToString();
			} else {
				ls_from = ls_from + dateTimePickerFuelFrom.Value.Day.ToString();
			}

			ls_to = dateTimePickerFuelTo.Value.Year.ToString();
			if (dateTimePickerFuelTo.Value.Month < 10) {
				ls_to = ls_to + "0" + dateTimePickerFuelTo.Value.Month.ToString();
			} else {
				ls_to = ls_to + dateTimePickerFuelTo.Value.Month.ToString();
			}
			if (dateTimePickerFuelTo.Value.Day < 10) {
				ls_to = ls_to + "0" + dateTimePickerFuelTo.Value.Day.ToString();
			} else {
				ls_to = ls_to + dateTimePickerFuelTo.Value.Day.ToString();
			}

			ls_query = " select ";
			ls_query = ls_query + "		oilBankData.oilBankName, sum (oilData.carKMDistance) / sum (oilData.oilAmount)";
			ls_query = ls_query + "	from ";
			ls_query = ls_query + "		oilBankTable oilBankData, oilTable oilData ";
			ls_query = ls_query + " where ";
			ls_query = ls_query + "		oilBankData.oilBankID = oilData.oilBankID ";
			ls_query = ls_query + "		and oilData.carid = @carid ";
			ls_query = ls_query + "		and oilData.carKMDistance > 0 ";
			ls_query = ls_query + "		and oilData.oilDate between @fromDate and @toDate ";
			ls_query = ls_query + "	group by ";
			ls_query = ls_query + "		oilBankData.oilBankName ";
			ls_query = ls_query + " order by ";
			ls_query = ls_query + "		sum (oilData.carKMDistance) / sum (oilData.oilAmount) desc";

			oleDbCommand1 = new OleDbCommand(ls_query, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(ls_carid));
			oleDbCommand1.Parameters.Add("@fromDate", ls_from);
			oleDbCommand1.Parameters.Add("@toDate", ls_to);
			odataReader = oleDbCommand1.ExecuteReader();
			if (odataReader.HasRows) {				
				while (odataReader.Read()) {
					dw_st_fuel.InsertRow(1);
					li_kk++;
					dw_st_fuel.SetItemString(1, "sname", odataReader.GetString(0));
					dw_st_fuel.SetItemDouble(1, "sdata", odataReader.GetDouble(1));
					ld_sum = ld_sum + odataReader.GetDouble(1);
				}
			}
			odataReader.Close();
			oleDbCommand1.Dispose();	

			// 평균 연비
			ls_query = " select ";
			ls_query = ls_query + "		sum (oilData.carKMDistance) / sum (oilData.oilAmount)";
			ls_query = ls_query + "	from ";
			ls_query = ls_query + "		oilBankTable oilBankData, oilTable oilData ";
			ls_query = ls_query + " where ";
			ls_query = ls_query + "		oilBankData.oilBankID = oilData.oilBankID ";
			ls_query = ls_query + "		and oilData.carid = @carid ";
			ls_query = ls_query + "		and oilData.carKMDistance > 0 ";
			oleDbCommand1 = new OleDbCommand(ls_query, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(ls_carid));
			try {
				ls_avg = oleDbCommand1.ExecuteScalar().ToString();
			} catch (Exception e) {
				ls_avg = "0";
			}
			oleDbCommand1.Dispose();	
			if (ls_avg.Trim() == "")
				ls_avg = "0";
			ld_avg = Convert.ToDouble(ls_avg);
			ld_avg = Math.Round(ld_avg, 1);
			
			labelAvgFuel.Text = ld_avg.ToString() + " km / L";

			/* 지출 통계 : 월 통계 */
			int li_mon, li_search_year;

			// The order of the inserts below decides the final row order. Rows 1 to 14 are added
			// first. InsertRow(6) then pushes 세차비 and every row after it down by one, and
			// InsertRow(15) goes in before 기타. The result is 16 rows with 수리비 at 6, 합의금 at 15 and
			// 기타 last at 16.
			dw_st_output_total.Reset();
			// 월 별 지출 화면 초기 설정
			dw_st_output_total.InsertRow(1);
			dw_st_output_total.SetItemString(1, "sname", "검사비");
			dw_st_output_total.InsertRow(2);	// 견인료
			dw_st_output_total.SetItemString(2, "sname", "견인료");
			dw_st_output_total.InsertRow(3);	// 범칙금
			dw_st_output_total.SetItemString(3, "sname", "범칙금");
			dw_st_output_total.InsertRow(4);	// 보험료
			dw_st_output_total.SetItemString(4, "sname", "보험료");
			dw_st_output_total.InsertRow(5);	// 소모품
			dw_st_output_total.SetItemString(5, "sname", "소모품");
			dw_st_output_total.InsertRow(6);	// 세차비
			dw_st_output_total.SetItemString(6, "sname", "세차비");
			dw_st_output_total.InsertRow(7);	// 세금
			dw_st_output_total.SetItemString(7, "sname", "세금");
			dw_st_output_total.InsertRow(8);	// 장식품
			dw_st_output_total.SetItemString(8, "sname", "장식품");
			dw_st_output_total.InsertRow(9);	// 정비비
			dw_st_output_total.SetItemString(9, "sname", "정비비");
			dw_st_output_total.InsertRow(10);	// 주유비
			dw_st_output_total.SetItemString(10, "sname", "주유비");
			dw_st_output_total.InsertRow(11);	// 주차비
			dw_st_output_total.SetItemString(11, "sname", "주차비");
			dw_st_output_total.InsertRow(12);	// 통행료
			dw_st_output_total.SetItemString(12, "sname", "통행료");
			dw_st_output_total.InsertRow(13);	// 할부금
			dw_st_output_total.SetItemString(13, "sname", "할부금");
			dw_st_output_total.InsertRow(14);	// 기타
			dw_st_output_total.SetItemString(14, "sname", "기타");
			dw_st_output_total.InsertRow(6);	// 수리비
			dw_st_output_total.SetItemString(6, "sname", "수리비");
			dw_st_output_total.InsertRow(15);	// 합의금
			dw_st_output_total.SetItemString(15, "sname", "합의금");

			// The year is the combo index plus 2000, so index 12 gives 2012.
			li_search_year = comboBoxStYear.SelectedIndex + 2000;

			// Runs one query per month, 12 queries in total, and fills columns sdt1 to sdt12.
			for (li_mon = 1; li_mon<13; li_mon++) {
				// 검색 시작일 끝날 세팅
				ls_from = li_search_year.ToString();
				if (li_mon<10) {
					ls_from = ls_from + "0" + li_mon.ToString();
				} else {
					ls_from = ls_from + li_mon.ToString();
				}
				// For each month, the range goes from day 00 to day 99, so every 8-character
				// yyyyMMdd b_date in that month falls inside it as a string. For example, March
				// 2012 uses "20120300" to "20120399".
				ls_to = ls_from + "99";
				ls_from = ls_from + "00";

				// Data Window 각 항목별로..
				ls_query = " select ";
				ls_query = ls_query + "		b_type, sum(b_money) ";
				ls_query = ls_query + "	from ";
				ls_query = ls_query + "		carOutputTable ";
				ls_query = ls_query + "	where ";
				ls_query = ls_query + "		carid = @carid ";
				ls_query = ls_query + "		and b_date between @fromDate and @toDate ";
				ls_query = ls_query + "	group by ";
				ls_query = ls_query + "		b_type ";
				oleDbCommand1 = new OleDbCommand(ls_query, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(ls_carid));
				oleDbCommand1.Parameters.Add("@fromDate", ls_from);
				oleDbCommand1.Parameters.Add("@toDate", ls_to);
				odataReader = oleDbCommand1.ExecuteReader();
				while (odataReader.Read()) {
					// Every type offered in comboBoxOutputSort has a row above, in the same order.
					li_row = dw_st_output_total.FindRow("sname = '" + odataReader.GetString(0) + "'", 1, dw_st_output_total.RowCount+1);
					// Amounts are shown in thousands, with a minimum of 1. For example, 45000 is
					// shown as 45 and 350 as 1, so a month with any spending never shows a value
					// below 1.
					ld_data = odataReader.GetDouble(1) / 1000;
					if (ld_data < 1)
						ld_data = 1;
					// The row is chosen by matching the b_type text to sname. The column name
					// comes from the month number, so month 7 writes to "sdt7".
					dw_st_output_total.SetItemDouble(li_row, "sdt" + li_mon.ToString(), ld_data);
				}
				odataReader.Close();
				oleDbCommand1.Dispose();
			}

			oleDbConnection1.Close();
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			FormAboutSoldaNix faboutsoldanix = new FormAboutSoldaNix();
			faboutsoldanix.ShowDialog();
		}

		private void comboBoxStYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// 이벤트 순서때문에 comboBoxCar_SelectedIndexChanged 이벤트가타고오다가
			// false가 됨..
			// 강제로 가져와서 사용해야 할 듯 해서 변수 선언 추가함, true됨으로 무조건 시작
			if (ib_stChk != true)
				return;

			readStastics();
		}

		private void dw_fuel_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			/* 일자가의 버튼 눌렀을때 수정가능해지는 이벤트 like Reload Mode */
			dw_fuel.Modify("fueldate.protect = '1'");
		}

		/// <summary>
		/// When the form closes, this deletes dated backup folders more than six months old and
		/// then copies soldaNixNote.mdb into a folder named with today's yyyyMMdd. The copy
		/// overwrites an earlier backup made the same day.
		/// </summary>
		private void FormMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// 종료 버튼을 누르면 백업및 종료
			string ls_original_path = Application.StartupPath;
			string ls_backup_path = ls_original_path + "\\BackUp";

			if (!Directory.Exists(ls_backup_path)) {	// 디렉토리가 없다면
				Directory.CreateDirectory(ls_backup_path);
			}

			string ls_year;

			string ls_today = System.DateTime.Now.Year.ToString() + "/" + System.DateTime.Now.Month.ToString() + "/"
				+ System.DateTime.Now.Day.ToString() + " " + System.DateTime.Now.Hour.ToString() + ":"
				+ System.DateTime.Now.Minute.ToString();

			/*----- 백업 세팅 전 구간 시작 ------*/
			string[] ls_files;
			string ls_date;
			long li_limit, li_today, li_foldName;
			int li_len;

			ls_year = System.DateTime.Now.Year.ToString();

			// The folder list is read before today's folder is created, so a folder created in
			// this call is never considered for deletion.
			ls_files = Directory.GetDirectories(ls_backup_path);
			ls_date = "";
			li_limit = 0;
			// The length is taken before the date is added to ls_backup_path. Substring relies on
			// it to find where each subfolder name starts.
			li_len = ls_backup_path.Length;
			li_today = Convert.ToInt64(ls_year);
			li_foldName = 0;

			if (System.DateTime.Now.Month < 10) {
				ls_year = ls_year + "0" + System.DateTime.Now.Month.ToString();
			} else {
				ls_year = ls_year + System.DateTime.Now.Month.ToString();
			}
			if (System.DateTime.Now.Day < 10) {
				ls_year = ls_year + "0" + System.DateTime.Now.Day.ToString();
			} else {
				ls_year = ls_year + System.DateTime.Now.Day.ToString();
			}
			ls_backup_path = ls_backup_path + "\\" + ls_year;

			int li_y, li_m, li_d;
			
			// The cutoff is six months before today, with the same day number. For example,
			// 20120608 gives month 0, which becomes month 12 of 2011, so the cutoff is 20111208.
			// The day is not adjusted, so 20120831 gives 20120231; the cutoff is only compared as
			// a number.
			li_y = Convert.ToInt32(ls_year.Substring(0, 4)); // 6개월 전 날짜 계산
			li_m = Convert.ToInt32(ls_year.Substring(4, 2)) - 6;	// 연,월,일의 간단한 값 계산을 위함
			li_d = Convert.ToInt32(ls_year.Substring(6, 2));

			if (li_m < 1) { // 연도와 월의 계산을 의해 달과 일을 고려해서 연도와 월을 재조정함
				li_m = li_m + 12;
				li_y--;
			}

			ls_date = li_y.ToString();
			if (li_m < 10) {
				ls_date = ls_date + "0" + li_m.ToString();
			} else {
				ls_date = ls_date + li_m.ToString();
			}
			if (li_d < 10) {
				ls_date = ls_date + "0" + li_d.ToString();
			} else {
				ls_date = ls_date + li_d.ToString();
			}
			
			// 후에 기준이 되는 날짜
			li_limit = Convert.ToInt32(ls_date);

			// Each subfolder name must start with eight digits. Any other name makes Substring or
			// Convert.ToInt64 throw.
			for (int li_i = 0; li_i<ls_files.Length; li_i++) {	// 폴더명만 있는 상태에서 시작 2007/10/10 : 이런 포맷이어야 작동
				ls_date = ls_files[li_i].Substring(li_len+1, 8);	// 폴더 날싸만 추출가능
				li_foldName = Convert.ToInt64(ls_date);	// 비교를 위해 8자 -> 숫자화
				
				// Folders dated strictly before the cutoff are deleted with everything inside
				// them. The folder from the cutoff day itself is kept.
				if (li_foldName < li_limit) {
					Directory.Delete(ls_files[li_i], true);
				}
			}


			/*----- 백업 세팅 전 구간 끝 ------*/
			
			if (!Directory.Exists(ls_backup_path))
				Directory.CreateDirectory(ls_backup_path);
			// A failed copy is only reported. The close is not cancelled, so the application still
			// exits.
			try {
				System.IO.File.Copy(ls_original_path + "\\soldaNixNote.mdb", ls_backup_path + "\\soldaNixNote.mdb", true);
			} catch (Exception ex) {
				string s = ex.Message;
				MessageBox.Show("soldaNixNote.mdb 를 복사하는데 문제가 발생했습니다." + "\r\n" + "\r\n"
					+ "하드 디스크의 여유공간 또는 상태를 확인해주십시오." + "\r\n" + "\r\n"
					+ "다른 문제가 없다면 고객센터에 꼭 알려주십시오.", "알림"
					, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}

		}

		/// <summary>
		/// Prints the fuel grid. The car name and today's date are put into its t_car and t_date
		/// header texts.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			string ls_today;

			ls_today = System.DateTime.Now.Year.ToString() + "/" + System.DateTime.Now.Month.ToString();
			// A length of 6 means the month has one digit, for example "2012/6", so it is rebuilt
			// as "2012/06". With the padded day, the result is always yyyy/MM/dd, for example
			// "2012/06/08".
			if (ls_today.Length == 6) {
				ls_today = System.DateTime.Now.Year.ToString() + "/0" + System.DateTime.Now.Month.ToString();
			}
			if (System.DateTime.Now.Day < 10) {
				ls_today = ls_today + "/0" + System.DateTime.Now.Day.ToString();
			} else {
				ls_today = ls_today + "/" + System.DateTime.Now.Day.ToString();
			}

			string ls_selected_car;

			ls_selected_car = comboBoxCar.SelectedItem.ToString();

			dw_fuel.Modify("t_car.text = '" + ls_selected_car + "'");
			dw_fuel.Modify("t_date.text = '" + ls_today + "'");

			ib_fuelRetrieve = true;	// Modify는 resetUpdate 를 false로 만들어 버리기 때문에...
			// The summary band is given a height only for the print dialog and is set back to 0
			// afterwards, so it appears only on the printout.
			dw_fuel.Modify("datawindow.summary.height = '24'");
			dw_fuel.PrintDialog();
			dw_fuel.Modify("datawindow.summary.height = '0'");
			ib_fuelRetrieve = false;
		}

		/// <summary>
		/// Prints the inspection grid in the same way as labelPrint_Click: the same header texts,
		/// the same date format and a summary band shown only for printing. The flag used is
		/// ib_checkRetrieve.
		/// </summary>
		private void label11_Click(object sender, System.EventArgs e)
		{
			string ls_today;
			ls_today = System.DateTime.Now.Year.ToString() + "/" + System.DateTime.Now.Month.ToString();
			if (ls_today.Length == 6) {
				ls_today = System.DateTime.Now.Year.ToString() + "/0" + System.DateTime.Now.Month.ToString();
			}
			if (System.DateTime.Now.Day < 10) {
				ls_today = ls_today + "/0" + System.DateTime.Now.Day.ToString();
			} else {
				ls_today = ls_today + "/" + System.DateTime.Now.Day.ToString();
			}

			string ls_selected_car;

			ls_selected_car = comboBoxCar.SelectedItem.ToString();

			dw_check.Modify("t_car.text = '" + ls_selected_car + "'");
			dw_check.Modify("t_date.text = '" + ls_today + "'");

			ib_checkRetrieve = true;	// Modify는 resetUpdate 를 false로 만들어 버리기 때문에...
			dw_check.Modify("datawindow.summary.height = '24'");
			dw_check.PrintDialog();
			dw_check.Modify("datawindow.summary.height = '0'");
			ib_checkRetrieve = false;

		}

		private void labelPrint5_Click(object sender, System.EventArgs e)
		{
			string ls_today;
			ls_today = System.DateTime.Now.Year.ToString() + "/" + System.DateTime.Now.Month.ToString();
			if (ls_today.Length == 6) {
				ls_today = System.DateTime.Now.Year.ToString() + "/0" + System.DateTime.Now.Month.ToString();
			}
			if (System.DateTime.Now.Day < 10) {
				ls_today = ls_today + "/0" + System.DateTime.Now.Day.ToString();
			} else {
				ls_today = ls_today + "/" + System.DateTime.Now.Day.ToString();
			}

			string ls_selected_car;

			ls_selected_car = comboBoxCar.SelectedItem.ToString();

			dw_output.Modify("t_car.text = '" + ls_selected_car + "'");
			dw_output.Modify("t_date.text = '" + ls_today + "'");

			ib_outputRetrieve = true;	// Modify는 resetUpdate 를 false로 만들어 버리기 때문에...
			// This grid shows a footer band during printing instead of a summary band.
			// ib_outputRetrieve keeps dw_output_ItemFocusChanged from opening the calendar while
			// the grid is being modified.
			dw_output.Modify("datawindow.footer.height = '24'");
			dw_output.PrintDialog();
			dw_output.Modify("datawindow.footer.height = '0'");
			ib_outputRetrieve = false;
		}

		/// <summary>
		/// Prints the monthly expense table. t_date is set to the current year only, not to the
		/// year chosen in comboBoxStYear, and no retrieve flag is set.
		/// </summary>
		private void labelPrint6_Click(object sender, System.EventArgs e)
		{
			string ls_today;
			ls_today = System.DateTime.Now.Year.ToString();

			string ls_selected_car;

			ls_selected_car = comboBoxCar.SelectedItem.ToString();

			dw_st_output_total.Modify("t_car.text = '" + ls_selected_car + "'");
			dw_st_output_total.Modify("t_date.text = '" + ls_today + "'");
			dw_st_output_total.Modify("datawindow.footer.height = '24'");
			dw_st_output_total.PrintDialog();
			dw_st_output_total.Modify("datawindow.footer.height = '0'");
		}

		/// <summary>
		/// Both fuel date pickers recalculate the fuel statistics only once ib_ready is true.
		/// Changes made while the form is being prepared are ignored.
		/// </summary>
		private void dateTimePickerFuelFrom_ValueChanged(object sender, System.EventArgs e)
		{
			/* 날짜 체인지 이벤트 무조건 실행으로 인한 조건 */
			if (ib_ready != true)
				return;	// 준비 중에는 아무것도 실행안함!

			readFuelStastics();
		}

		private void dateTimePickerFuelTo_ValueChanged(object sender, System.EventArgs e)
		{
			/* 날짜 체인지 이벤트 무조건 실행으로 인한 조건 */
			if (ib_ready != true)
				return;	// 준비 중에는 아무것도 실행안함!

			readFuelStastics();
		}

		/// <summary>
		/// Starts the iexplore program with a fixed web address as its argument. CreateNoWindow is
		/// set on the start info, and the Process object is not kept after Start.
		/// </summary>
		private void pictureBox2_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process myProcess = new System.Diagnostics.Process();

			myProcess.StartInfo.FileName = "iexplore";
			myProcess.StartInfo.Arguments="http://www.carnote-maker.example";
			myProcess.StartInfo.CreateNoWindow = true;
			myProcess.Start();
		}

	}
}
