/*
 * Writes the fuel log held in the dw_fuel grid to an OLE DB database and keeps each fueling's
 * driven distance up to date. saveFuel checks the grid first. It then walks the rows from the last
 * up to the first. Rows whose row_status is "I" are inserted, and rows marked "U" are updated.
 * When a gas station is set, a linked expense row in carOutputTable is added or updated too.
 * recalculFuel makes the same bottom-up pass after marking every row "U", and it computes the
 * expense amount as liters times price. Every statement goes through the shared oleDbCommand1
 * field on oleDbConnection1, and a new command is built and disposed for each query.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Sybase.DataWindow;

namespace SoldaNix
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Recomputes driven distances and rewrites every grid row to the database. It calls
		/// readFuel first, so the pass works on whatever rows that leaves in dw_fuel.
		/// </summary>
		private void recalculFuel()
		{
			this.readFuel();

			String ls_MaxKey = "";

			int i;
			int ll_KMDistance = 0;
			int ll_selectRow = 0;
			long ll_carid = 0;
			long ll_NewRecordKey = 0;
			
			
			String ls_sql;
			String ls_date;
			double ld_payment;
			double ld_bno;
			DateTime time = DateTime.Now;
			// Builds today's date as yyyymmdd text: the four-digit year, then the month and day
			// each padded to two digits. For example, month 5 and day 3 append "05" and "03".
			ls_date = time.Year.ToString();
			ld_payment = 0;
			ld_bno = 0;

			

			if (System.DateTime.Now.Month < 10)
			{
				ls_date += "0" + System.DateTime.Now.Month.ToString();
			}
			else
			{
				ls_date += System.DateTime.Now.Month.ToString();
			}

			if (System.DateTime.Now.Day < 10)
			{
				ls_date += "0" + System.DateTime.Now.Day.ToString();
			}
			else
			{
				ls_date += System.DateTime.Now.Day.ToString();
			}
			// AcceptText commits any cell still being edited so the loop and the queries read the
			// typed values. Every row is then marked "U", so each row takes the update branch
			// further down.
			dw_fuel.AcceptText();
			for (i = 1; i < dw_fuel.RowCount + 1; i++)
			{
				dw_fuel.SetItemString(i, "row_status", "U");
			}

			

			// 간편장부에 사용할 데이터베이스 연결하기
			bool isDBopen = false;
			// isDBopen records whether the connection was already open, so the method closes it at
			// the end only when it opened it here.
			if (oleDbConnection1.State == ConnectionState.Open)  //연결 파일이 열려있는 경우
			{
				isDBopen = true;
			}
			if (!isDBopen)
			{
				oleDbConnection1.Open();
			}

			ls_sql = " select ";
			ls_sql += "		carid ";
			ls_sql += "	from ";
			ls_sql += "		carInformationTable ";
			ls_sql += "	where ";
			ls_sql += "		carName = @carName ";

			// The selected car name must match a row in carInformationTable. If it doesn't,
			// ExecuteScalar returns null and the conversion throws before any row is written.
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@carName", comboBoxCar.SelectedItem.ToString());
			ll_carid = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			oleDbCommand1.Dispose();

			// Walks from the last row up to row 1. When the grid is sorted by date descending, as
			// sortFuelList does, this goes from the earliest fueling to the latest. ll_selectRow
			// holds the nearest row below that has a gas station.
			for (i = dw_fuel.RowCount; i > 0; i--)
			{
				// The last row starts the chain: it has no earlier fueling to measure from, so its
				// distance stays 0 and it becomes the first reference row.
				if (i == dw_fuel.RowCount)
				{
					ll_KMDistance = 0;
					ll_selectRow = dw_fuel.RowCount;
				}
				else
				{
					// Distance is this row's odometer minus the reference row's. For example, if
					// row 2 reads 1200 and reference row 3 reads 1000, the distance is 200.
					ll_KMDistance = Convert.ToInt32(dw_fuel.GetItemDouble(i, "fuelkm") - dw_fuel.GetItemDouble(ll_selectRow, "fuelkm"));
					if (dw_fuel.GetItemDouble(i, "oilbank") > 0)
					{
						// The distance is stored on the reference row's record, not on row i, so
						// each fueling records how far the car went until the next one. Row i then
						// becomes the new reference. Row 1 therefore never receives a distance in
						// this pass.
						ls_sql = " update ";
						ls_sql += "		oilTable ";
						ls_sql += "	set ";
						ls_sql += "		carKMDistance = " + ll_KMDistance.ToString();
						ls_sql += "	where ";
						ls_sql += "		oilID = " + dw_fuel.GetItemDouble(ll_selectRow, "fuelid").ToString();


						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
						ll_selectRow = i;
					}
					else
					{
						// A row without a gas station (oilbank 0 or less) does not start a new
						// reference. Its own record gets distance 0 and amount 0.
						ls_sql = " update ";
						ls_sql += "		oilTable ";
						ls_sql += "	set ";
						ls_sql += "		carKMDistance = 0, ";
						ls_sql += "		oilAmount = 0 ";
						ls_sql += "	where ";
						ls_sql += "		oilID = " + dw_fuel.GetItemDouble(i, "fuelid").ToString();

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
						// Clears the grid's amount as well, because the row update further down
						// writes oilamount from the grid and would otherwise put the old amount
						// back.
						dw_fuel.SetItemDouble(i, "oilamount", 0);
					}
				}

				if (dw_fuel.GetItemString(i, "row_status") == "I")
				{

					//1.지출증명 추가하기
					ld_bno = 0;
					ls_MaxKey = "";
					if (dw_fuel.GetItemDouble(i, "oilbank") > 0)
					{
						ld_payment = dw_fuel.GetItemDouble(i, "oilamount") * dw_fuel.GetItemDouble(i, "payperliter");


						ls_sql = " select ";
						ls_sql += "		oilbankname ";
						ls_sql += "	from ";
						ls_sql += "		oilBankTable ";
						ls_sql += "	where ";
						ls_sql += "		oilbankid = " + dw_fuel.GetItemDouble(i, "oilbank").ToString();

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						try
						{
							ls_MaxKey = oleDbCommand1.ExecuteScalar().ToString();
						}
						catch (Exception er)
						{
							MessageBox.Show(ls_sql, er.Message);
						}
						oleDbCommand1.Dispose();

						ls_sql = " insert into carOutputTable ";
						ls_sql += "		(b_date, b_type, b_note, b_money, b_km, b_memo, carid) ";
						ls_sql += "	values ";
						ls_sql += "		(@b_date, @b_type, @b_note, @b_money, b_km, @b_memo, @carid) ";

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@b_date", dw_fuel.GetItemString(i, "fueldate"));
						oleDbCommand1.Parameters.Add("@b_type", "주유비");
						oleDbCommand1.Parameters.Add("@b_note", ls_MaxKey + " 주유");
						oleDbCommand1.Parameters.Add("@b_money", ld_payment);
						oleDbCommand1.Parameters.Add("@b_km", dw_fuel.GetItemDouble(i, "fuelkm"));
						if (dw_fuel.GetItemString(i, "oilmemo").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@b_memo", " ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@b_memo", dw_fuel.GetItemString(i, "oilmemo"));
						}
						oleDbCommand1.Parameters.Add("@carid", ll_carid);

						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();

						//생성된 지출테이블의 번호 가져오기
						ls_sql = " select ";
						ls_sql += "		max (b_no) ";
						ls_sql += "	from ";
						ls_sql += "		carOutputTable ";

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						try
						{
							ld_bno = Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
						}
						catch (Exception err)
						{
							ld_bno = 0;
						}
						oleDbCommand1.Dispose();
					}

					ll_KMDistance = 0;

					ls_sql = " insert ";
					ls_sql += "	into oilTable ";
					ls_sql += "		(carid, oilDate, oilBankID, oilAmount, moneyPerLiter, carKM, carKMDistance, oilmemo, b_no) ";
					ls_sql += "	values ";
					ls_sql += "		(@carid, @oilDate, @oilBankID, @oilAmount, @moneyPerLiter,@carKM,@carKMDistance, @oilmemo, @b_no) ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@carid", ll_carid);
					oleDbCommand1.Parameters.Add("@oilDate", dw_fuel.GetItemString(i, "fueldate"));
					oleDbCommand1.Parameters.Add("@oilBankID", dw_fuel.GetItemDouble(i, "oilbank"));
					oleDbCommand1.Parameters.Add("@oilAmount", dw_fuel.GetItemDouble(i, "oilamount"));
					oleDbCommand1.Parameters.Add("@moneyPerLiter", dw_fuel.GetItemDouble(i, "payperliter"));
					oleDbCommand1.Parameters.Add("@carKM", dw_fuel.GetItemDouble(i, "fuelkm"));
					oleDbCommand1.Parameters.Add("@carKMDistance", ll_KMDistance);
					if (dw_fuel.GetItemString(i, "oilmemo").Trim() == "")
					{
						oleDbCommand1.Parameters.Add("@oilmemo", " ");
					}
					else
					{
						oleDbCommand1.Parameters.Add("@oilmemo", dw_fuel.GetItemString(i, "oilmemo"));
					}
					oleDbCommand1.Parameters.Add("@b_no", ld_bno);
					try
					{
						oleDbCommand1.ExecuteNonQuery();
					}
					catch (Exception er)
					{
						MessageBox.Show(er.Message);
					}
					oleDbCommand1.Dispose();

					ls_sql = " select ";
					ls_sql += "		max (oilID) ";
					ls_sql += "	from ";
					ls_sql += "		oilTable ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					ll_NewRecordKey = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();
					dw_fuel.SetItemDouble(i, "fuelid", ll_NewRecordKey);

				}
				else if (dw_fuel.GetItemString(i, "row_status") == "U")  //db 수정하면 됨
				{
					if (dw_fuel.GetItemDouble(i, "oilbank") > 0)
					{
						// The expense amount is liters times the price per liter, for example 40 ×
						// 1600 = 64000.
						ld_payment = dw_fuel.GetItemDouble(i, "oilamount") * dw_fuel.GetItemDouble(i, "payperliter");

						ls_sql = " update ";
						ls_sql += "		carOutputTable ";
						ls_sql += "	set ";
						ls_sql += "		b_money = @b_money, ";
						ls_sql += "		b_date = @b_date, ";
						ls_sql += "		b_memo = @b_memo ";
						ls_sql += " where ";
						ls_sql += "		b_no = @b_no ";

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@b_money", ld_payment);
						oleDbCommand1.Parameters.Add("@b_date", dw_fuel.GetItemString(i, "fueldate"));
						if (dw_fuel.GetItemString(i, "oilmemo").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@b_memo", " ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@b_memo", dw_fuel.GetItemString(i, "oilmemo"));
						}
						// b_no read from the grid picks out the expense row linked to this
						// fueling.
						oleDbCommand1.Parameters.Add("@b_no", dw_fuel.GetItemDouble(i, "b_no"));

						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
						
					}

					// carKMDistance is left out here because the distance pass above already wrote
					// it.
					ls_sql = " update ";
					ls_sql += "		oilTable ";
					ls_sql += "	set ";
					ls_sql += "		oilDate = @oilDate, ";
					ls_sql += "		oilBankID = @oilBankID, ";
					ls_sql += "		oilAmount = @oilAmount, ";
					ls_sql += "		moneyPerLiter = @moneyPerLiter, ";
					ls_sql += "		carKM = @carKM, ";
					ls_sql += "		oilmemo = @oilmemo ";
					ls_sql += "	where ";
					ls_sql += "		oilid = @fuelid ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@oilDate", dw_fuel.GetItemString(i, "fueldate"));
					oleDbCommand1.Parameters.Add("@oilBankID", dw_fuel.GetItemDouble(i, "oilbank"));
					oleDbCommand1.Parameters.Add("@oilAmount", dw_fuel.GetItemDouble(i, "oilamount"));
					oleDbCommand1.Parameters.Add("@moneyPerLiter", dw_fuel.GetItemDouble(i, "payperliter"));
					oleDbCommand1.Parameters.Add("@carKM", dw_fuel.GetItemDouble(i, "fuelkm"));
					if (dw_fuel.GetItemString(i, "oilmemo").Trim() == "")
					{
						oleDbCommand1.Parameters.Add("@oilmemo", " ");
					}
					else
					{
						oleDbCommand1.Parameters.Add("@oilmemo", dw_fuel.GetItemString(i, "oilmemo"));
					}
					oleDbCommand1.Parameters.Add("@fuelid", dw_fuel.GetItemDouble(i, "fuelid"));
					try
					{
						oleDbCommand1.ExecuteNonQuery();
					}
					catch (Exception er)
					{
						MessageBox.Show(er.Message);
					}
					oleDbCommand1.Dispose();
				}
			}
			// Restores the earlier connection state: the connection is closed only if this method
			// opened it.
			if (!isDBopen)
			{
				oleDbConnection1.Close();
			}
			ib_fuelRetrieve = true;







		}
		/// <summary>
		/// Checks the grid, then inserts new rows and updates changed ones, links expense records
		/// and refreshes distances. It reloads the grid afterwards.
		/// </summary>
		private void saveFuel()
		{
			String ls_MaxKey = "";

			int i;
			int ll_KMDistance = 0;
			int ll_selectRow = 0;
			long ll_carid = 0;
			long ll_NewRecordKey = 0;
			
			
			String ls_sql;
			String ls_date;
			double ld_bno;
			DateTime time = DateTime.Now;
			ls_date = time.Year.ToString();
			ld_bno = 0;
			
			

			if (System.DateTime.Now.Month < 10)
			{
				ls_date += "0" + System.DateTime.Now.Month.ToString();
			}
			else
			{
				ls_date += System.DateTime.Now.Month.ToString();
			}

			if (System.DateTime.Now.Day < 10)
			{
				ls_date += "0" + System.DateTime.Now.Day.ToString();
			}
			else
			{
				ls_date += System.DateTime.Now.Day.ToString();
			}
			dw_fuel.AcceptText();

			int ll_rowcnt = 0;

			// Counts rows marked "I" or "U". If there are none, a warning is shown and nothing is
			// written.
			for (i = 1; i < dw_fuel.RowCount + 1; i++)
			{
				if (dw_fuel.GetItemString(i, "row_status") == "I" || dw_fuel.GetItemString(i, "row_status") == "U" ) //추가거나 수정인 경우만 카운트
				{
					ll_rowcnt += 1;
				}
			}
			if (ll_rowcnt == 0)
			{
				MessageBox.Show("저장할 내용이 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// FindRow scans all rows, including unchanged ones, so any row with odometer 0 blocks
			// the whole save before the database is touched.
			if (dw_fuel.FindRow("fuelkm = 0", 1, dw_fuel.RowCount) > 0)
			{
				MessageBox.Show("주행거리가 입력되지 않은 내용이 있습니다.\r\n\r\n확인후 저장하십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Every date must be exactly 8 characters with no space. "20200510" passes, while an
			// 8-character value with a blank in it fails the second check. All checks finish
			// before any write, so a bad row stops the save without writing anything.
			for (i=1; i<dw_fuel.RowCount+1; i++)
			{
				if(dw_fuel.GetItemString(i, "fueldate").Length != 8)
				{
					MessageBox.Show("주행일자가 올바르게 입력되지 않은 내용이 있습니다.\r\n\r\n확인후 저장하십시오.\r\n\r\n예) 2020/05/10", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if(dw_fuel.GetItemString(i,"fueldate").IndexOf(" ") > -1)
				{
					MessageBox.Show("주행일자가 올바르게 입력되지 않은 내용이 있습니다.\r\n\r\n확인후 저장하십시오.\r\n\r\n예) 2020/05/10", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}

			

			dw_fuel.AcceptText();

			// 간편장부에 사용할 데이터베이스 연결하기
			if (oleDbConnection1.State == ConnectionState.Closed)
			{
				// The connection is opened here only if it is closed, but it is closed
				// unconditionally at the end of the method.
				oleDbConnection1.Open();
			}

			ls_sql = " select ";
			ls_sql += "		carid ";
			ls_sql += "	from ";
			ls_sql += "		carInformationTable ";
			ls_sql += "	where ";
			ls_sql += "		carName = @carName ";

			// Same car lookup as recalculFuel. The selected name must exist in
			// carInformationTable, or the conversion throws.
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@carName", comboBoxCar.SelectedItem.ToString());
			ll_carid = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			oleDbCommand1.Dispose();

			// Same bottom-up distance pass as recalculFuel. For a row inserted in an earlier
			// iteration, the reference row's fuelid was already filled in by the insert branch
			// below. Because the reference row always lies below row i, that iteration has already
			// run.
			for (i = dw_fuel.RowCount; i > 0; i--)
			{
				if (i == dw_fuel.RowCount)
				{
					ll_KMDistance = 0;
					ll_selectRow = dw_fuel.RowCount;
				}
				else
				{
					ll_KMDistance = Convert.ToInt32(dw_fuel.GetItemDouble(i, "fuelkm") - dw_fuel.GetItemDouble(ll_selectRow, "fuelkm"));
					if (dw_fuel.GetItemDouble(i, "oilbank") > 0)
					{
						ls_sql = " update ";
						ls_sql += "		oilTable ";
						ls_sql += "	set ";
						ls_sql += "		carKMDistance = " + ll_KMDistance.ToString();
						ls_sql += "	where ";
						ls_sql += "		oilID = " + dw_fuel.GetItemDouble(ll_selectRow, "fuelid").ToString();

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();

						ll_selectRow = i;
					}
					else
					{

						// Unlike recalculFuel, a station-less row 1 is not zeroed, and the grid's
						// amount is left unchanged.
						if (i > 1)
						{
							ls_sql = " update ";
							ls_sql += "		oilTable ";
							ls_sql += "	set ";
							ls_sql += "		carKMDistance = 0, ";
							ls_sql += "		oilAmount = 0 ";
							ls_sql += "	where ";
							ls_sql += "		oilID = " + dw_fuel.GetItemDouble(i, "fuelid").ToString();

							oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();
						}
					}
				}
				
				// New row. When a station is set, an expense row is created first so its number
				// can be stored on the fuel record.
				if (dw_fuel.GetItemString(i, "row_status") == "I") 
				{
					//1.지출증명 추가하기
					ld_bno = 0;
					ls_MaxKey = "";
					if (dw_fuel.GetItemDouble(i, "oilbank") > 0)
					{
				
						// Fetches the station name for the expense note. On failure the error is
						// shown and ls_MaxKey stays empty, so the note holds only the suffix.
						ls_sql = " select ";
						ls_sql += "		oilbankname ";
						ls_sql += "	from ";
						ls_sql += "		oilBankTable ";
						ls_sql += "	where ";
						ls_sql += "		oilbankid = " + dw_fuel.GetItemDouble(i, "oilbank").ToString();

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						try
						{
							ls_MaxKey = oleDbCommand1.ExecuteScalar().ToString();
						}
						catch (Exception er)
						{
							MessageBox.Show(ls_sql, er.Message);
						}
						oleDbCommand1.Dispose();

						ls_sql = " insert into carOutputTable ";
						ls_sql += "		(b_date, b_type, b_note, b_money, b_km, b_memo, carid) ";
						ls_sql += "	values ";
						ls_sql += "		(@b_date, @b_type, @b_note, @b_money, b_km, @b_memo, @carid) ";

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@b_date", dw_fuel.GetItemString(i, "fueldate"));
						oleDbCommand1.Parameters.Add("@b_type", "주유비");
						oleDbCommand1.Parameters.Add("@b_note", ls_MaxKey + " 주유");
						// Here the expense amount comes from the oil_money column, not from a
						// liters-times-price product.
						oleDbCommand1.Parameters.Add("@b_money", dw_fuel.GetItemString(i, "oil_money"));
						oleDbCommand1.Parameters.Add("@b_km", dw_fuel.GetItemDouble(i, "fuelkm"));
						if (dw_fuel.GetItemString(i, "oilmemo").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@b_memo", " ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@b_memo", dw_fuel.GetItemString(i, "oilmemo"));
						}
						oleDbCommand1.Parameters.Add("@carid", ll_carid);

						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();

						// The largest b_no is taken as the number of the expense row just added.
						// If the query fails, ld_bno is 0, and the "U" branch later reads that as
						// a fueling with no linked expense.
						ls_sql = " select ";
						ls_sql += "		max (b_no) ";
						ls_sql += "	from ";
						ls_sql += "		carOutputTable ";

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						try
						{
							ld_bno = Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
						}
						catch (Exception er)
						{
							ld_bno = 0;
						}
						oleDbCommand1.Dispose();
					}

					// A new record starts with distance 0. Its real distance is written when the
					// next row above with a station is processed.
					ll_KMDistance = 0;

					ls_sql = " insert ";
					ls_sql += "	into oilTable ";
					ls_sql += "		(carid, oilDate, oilBankID, oilAmount, moneyPerLiter, carKM, carKMDistance, oilmemo, b_no) ";
					ls_sql += "	values ";
					ls_sql += "		(@carid, @oilDate, @oilBankID, @oilAmount, @moneyPerLiter,@carKM,@carKMDistance, @oilmemo, @b_no) ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@carid", ll_carid);
					oleDbCommand1.Parameters.Add("@oilDate", dw_fuel.GetItemString(i, "fueldate"));
					oleDbCommand1.Parameters.Add("@oilBankID", dw_fuel.GetItemDouble(i, "oilbank"));
					oleDbCommand1.Parameters.Add("@oilAmount", dw_fuel.GetItemDouble(i, "oilamount"));
					oleDbCommand1.Parameters.Add("@moneyPerLiter", dw_fuel.GetItemDouble(i, "payperliter"));
					oleDbCommand1.Parameters.Add("@carKM", dw_fuel.GetItemDouble(i, "fuelkm"));
					oleDbCommand1.Parameters.Add("@carKMDistance", ll_KMDistance);
					if (dw_fuel.GetItemString(i, "oilmemo").Trim() == "")
					{
						oleDbCommand1.Parameters.Add("@oilmemo", " ");
					}
					else
					{
						oleDbCommand1.Parameters.Add("@oilmemo", dw_fuel.GetItemString(i, "oilmemo"));
					}
					oleDbCommand1.Parameters.Add("@b_no", ld_bno);
					try
					{
						oleDbCommand1.ExecuteNonQuery();
					}
					catch (Exception er)
					{
						MessageBox.Show(er.Message);
					}
					oleDbCommand1.Dispose();

					// The largest oilID is written back to the grid's fuelid. The distance update
					// for the row above needs it when this row is its reference.
					ls_sql = " select ";
					ls_sql += "		max (oilID) ";
					ls_sql += "	from ";
					ls_sql += "		oilTable ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					ll_NewRecordKey = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();
					dw_fuel.SetItemDouble(i, "fuelid", ll_NewRecordKey);

				}
				else if (dw_fuel.GetItemString(i, "row_status") == "U") 
				{
					if (dw_fuel.GetItemDouble(i, "oilbank") > 0)
					{
						
						// A positive b_no means an expense row is already linked, so it is updated
						// in place.
						if(dw_fuel.GetItemDouble(i, "b_no") >0)
                        {
												
							ls_sql = " update ";
							ls_sql += "		carOutputTable ";
							ls_sql += "	set ";
							ls_sql += "		b_money = @b_money, ";
							ls_sql += "		b_date = @b_date, ";
							ls_sql += "		b_memo = @b_memo ";
							ls_sql += " where ";
							ls_sql += "		b_no = @b_no ";

							oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
							oleDbCommand1.Parameters.Add("@b_money", dw_fuel.GetItemString(i, "oil_money"));
							oleDbCommand1.Parameters.Add("@b_date", dw_fuel.GetItemString(i, "fueldate"));
							if (dw_fuel.GetItemString(i, "oilmemo").Trim() == "")
							{
								oleDbCommand1.Parameters.Add("@b_memo", " ");
							}
							else
							{
								oleDbCommand1.Parameters.Add("@b_memo", dw_fuel.GetItemString(i, "oilmemo"));
							}
							oleDbCommand1.Parameters.Add("@b_no", dw_fuel.GetItemDouble(i, "b_no"));

							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();
						}
						else //기존에 주유비(-1) 인 상태를 주유소로 변경하는경우
                        {

							// No linked expense yet: one is created the same way as for a new row.
							// Its new b_no is then written onto this fuel record.
							ls_sql = " select ";
							ls_sql += "		oilbankname ";
							ls_sql += "	from ";
							ls_sql += "		oilBankTable ";
							ls_sql += "	where ";
							ls_sql += "		oilbankid = " + dw_fuel.GetItemDouble(i, "oilbank").ToString();

							oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
							try
							{
								ls_MaxKey = oleDbCommand1.ExecuteScalar().ToString();
							}
							catch (Exception er)
							{
								MessageBox.Show(ls_sql, er.Message);
							}
							oleDbCommand1.Dispose();

							ls_sql = " insert into carOutputTable ";
							ls_sql += "		(b_date, b_type, b_note, b_money, b_km, b_memo, carid) ";
							ls_sql += "	values ";
							ls_sql += "		(@b_date, @b_type, @b_note, @b_money, b_km, @b_memo, @carid) ";

							oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
							oleDbCommand1.Parameters.Add("@b_date", dw_fuel.GetItemString(i, "fueldate"));
							oleDbCommand1.Parameters.Add("@b_type", "주유비");
							oleDbCommand1.Parameters.Add("@b_note", ls_MaxKey + " 주유");
							oleDbCommand1.Parameters.Add("@b_money", dw_fuel.GetItemString(i, "oil_money"));
							oleDbCommand1.Parameters.Add("@b_km", dw_fuel.GetItemDouble(i, "fuelkm"));
							if (dw_fuel.GetItemString(i, "oilmemo").Trim() == "")
							{
								oleDbCommand1.Parameters.Add("@b_memo", " ");
							}
							else
							{
								oleDbCommand1.Parameters.Add("@b_memo", dw_fuel.GetItemString(i, "oilmemo"));
							}
							oleDbCommand1.Parameters.Add("@carid", ll_carid);

							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();

							ls_sql = " select ";
							ls_sql += "		max (b_no) ";
							ls_sql += "	from ";
							ls_sql += "		carOutputTable ";

							oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
							try
							{
								ld_bno = Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
							}
							catch (Exception er)
							{
								ld_bno = 0;
							}
							oleDbCommand1.Dispose();

							//2.지출증명 추가한 뒤 추가된 지출증명 번호를 지출증명번호에 넣어주기
							ls_sql = " update ";
							ls_sql += "		oilTable ";
							ls_sql += "	set ";
							ls_sql += "		b_no = " + ld_bno.ToString();
							ls_sql += "	where ";
							ls_sql += "		oilid = @fuelid ";

							oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
							oleDbCommand1.Parameters.Add("@fuelid", dw_fuel.GetItemDouble(i, "fuelid"));
							try
							{
								oleDbCommand1.ExecuteNonQuery();
							}
							catch (Exception er)
							{
								MessageBox.Show(er.Message);
							}
							oleDbCommand1.Dispose();

						}
						
					}

					// Rewrites the editable fields of the changed row. carKMDistance and b_no are
					// handled by the steps above.
					ls_sql = " update ";
					ls_sql += "		oilTable ";
					ls_sql += "	set ";
					ls_sql += "		oilDate = @oilDate, ";
					ls_sql += "		oilBankID = @oilBankID, ";
					ls_sql += "		oilAmount = @oilAmount, ";
					ls_sql += "		moneyPerLiter = @moneyPerLiter, ";
					ls_sql += "		carKM = @carKM, ";
					ls_sql += "		oilmemo = @oilmemo ";
					ls_sql += "	where ";
					ls_sql += "		oilid = @fuelid ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@oilDate", dw_fuel.GetItemString(i, "fueldate"));
					oleDbCommand1.Parameters.Add("@oilBankID", dw_fuel.GetItemDouble(i, "oilbank"));
					oleDbCommand1.Parameters.Add("@oilAmount", dw_fuel.GetItemDouble(i, "oilamount"));
					oleDbCommand1.Parameters.Add("@moneyPerLiter", dw_fuel.GetItemDouble(i, "payperliter"));
					oleDbCommand1.Parameters.Add("@carKM", dw_fuel.GetItemDouble(i, "fuelkm"));
					if (dw_fuel.GetItemString(i, "oilmemo").Trim() == "")
					{
						oleDbCommand1.Parameters.Add("@oilmemo", " ");
					}
					else
					{
						oleDbCommand1.Parameters.Add("@oilmemo", dw_fuel.GetItemString(i, "oilmemo"));
					}
					oleDbCommand1.Parameters.Add("@fuelid", dw_fuel.GetItemDouble(i, "fuelid"));
					try
					{
						oleDbCommand1.ExecuteNonQuery();
					}
					catch (Exception er)
					{
						MessageBox.Show(er.Message);
					}
					oleDbCommand1.Dispose();
				}

			}
			// Closes the connection and reloads the grid with readFuel, so values written straight
			// to the database, such as distances and b_no, show up on screen.
			oleDbConnection1.Close();

			readFuel();
			MessageBox.Show("저장되었습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Both sort combo boxes call the same routine.
		/// </summary>
		private void comboBoxFuelSort_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			sortFuelList();
		}
		private void comboBoxFuelSort2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			sortFuelList();
		}

		/// <summary>
		/// Sorts by date, then fuelid, both descending, with the newest first. The combo boxes'
		/// selected values are not read, and an empty grid is left as is.
		/// </summary>
		private void sortFuelList()
		{
			if (dw_fuel.RowCount > 0)
			{
				dw_fuel.SetSort("fueldate d, fuelid d");
				dw_fuel.Sort();
			}
		}


		/// <summary>
		/// Switches the form to the fuel panel once a car is chosen.
		/// </summary>
		private void pictureBoxBt2_Click(object sender, System.EventArgs e)
		{
			// Indices 0 to 3 count as no car chosen, so the panel is not shown.
			if (comboBoxCar.SelectedIndex < 4)
			{
				MessageBox.Show("[차량 선택] 목록에서 차량을 우선 선택해주십시오.", "obsatec 차계부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				ii_selectedPanel = 2;
				this.SuspendLayout();

				// The other panels are hidden and shrunk to 1×1 at small offsets so that only
				// panel2 occupies the content area. Layout is suspended to apply these changes
				// together.
				panel1.Visible = false;
				panel3.Visible = false;
				panel4.Visible = false;
				panel5.Visible = false;
				panel6.Visible = false;
				panel1.Location = new System.Drawing.Point(1, 1);
				panel1.Size = new System.Drawing.Size(1, 1);
				panel3.Location = new System.Drawing.Point(3, 3);
				panel3.Size = new System.Drawing.Size(1, 1);
				panel4.Location = new System.Drawing.Point(4, 4);
				panel4.Size = new System.Drawing.Size(1, 1);
				panel5.Location = new System.Drawing.Point(5, 5);
				panel5.Size = new System.Drawing.Size(1, 1);
				panel6.Location = new System.Drawing.Point(6, 6);
				panel6.Size = new System.Drawing.Size(1, 1);


				panel2.Location = new System.Drawing.Point(112, 26);
				panel2.Size = new System.Drawing.Size(687, 407);
				panel2.Visible = true;
				
				// Setting SelectedIndex raises SelectedIndexChanged when the index actually
				// changes, which runs sortFuelList. It sorts only if the grid already has rows.
				loadOilBankComboBox();
				comboBoxFuelSort.SelectedIndex = 0;
				comboBoxFuelSort2.SelectedIndex = 1;

				this.ResumeLayout();
				// Loads the fuel rows after layout resumes and the sort combos are set.
				readFuel();
			}
		}
	}
}
