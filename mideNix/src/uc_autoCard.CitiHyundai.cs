/*
 * Imports card transactions from exported card-company spreadsheets into the dw_list grid of
 * uc_autoCard. getFromHyundai asks for a file and scans its text for the "이용대금명세서" (statement)
 * marker. With the marker it sends the file to getFromHyundai_Bill, which strips lines and reads
 * an .htm copy through Jet HTML Import. Without it the file goes to getFromHyundai_Pay, which has
 * SaveAsExcelFile convert it and reads the result through ACE. getFromCity_Pay reads its file
 * directly through HTML Import, and getFromKB hands its file to getFromKB_Pay. Every reader
 * follows one sequence: take the card id and name from the selected combo item, load the first
 * table, reset dw_list, insert one row per transaction, reset the combo to index 0, optionally
 * call deletePreviousCardData, call calculPayDate, delete temporary files and report the count.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.IO;
using System.Data;
using Microsoft.Office.Interop;

namespace mideNix
{
	public partial class uc_autoCard : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Reads an HTML-format card payment export row by row into dw_list, returning false after
		/// cleanup and a message on any open, fill or parse failure.
		/// </summary>
		private bool getFromCity_Pay(string as_file)
		{
			// 복합유통 결제내역 엑셀
			string file_name, strSQL, strtmp, strWorksheetName;
			int ii_card_id;
			string is_card_name;
			file_name = as_file;
			strSQL = "";
			strWorksheetName = "";
			strtmp = "";
			// comboBoxCardID is read at the same index as comboBoxCard, so the two lists must stay
			// aligned, and the item must parse as an integer or the method throws here. This must
			// run before SelectedIndex is reset to 0 further down.
			ii_card_id = Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());
			is_card_name = comboBoxCard.SelectedItem.ToString();

			// "xls" is replaced wherever it appears and brackets become double parentheses, so
			// "a[1].xls" gives "a((1)).tmp" and "a((1)).htm". These two paths are the ones every
			// exit below deletes.
			string tmp_path = file_name.Replace("xls", "tmp").Replace("[", "((").Replace("]", "))");
			string file_path = file_name.Replace("xls", "htm").Replace("[", "((").Replace("]", "))");
			// A name with no "xls" and no brackets is left unchanged by Replace, so ".tmp" and
			// ".htm" are appended instead so that the original file is never the one deleted.
			if (file_path == file_name) { tmp_path = file_name + ".tmp"; file_path = file_name + ".htm"; }

			int account = 0;

			// HTML Import reads the file's HTML table as a sheet. HDR=YES consumes the first row
			// as column names, and IMEX=1 makes mixed columns come back as text.
			oleDbConnection1.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=""" + file_name + @""";Extended Properties=""HTML Import;HDR=YES;IMEX=1""";

			try
			{
				oleDbConnection1.Open();
			}
			catch (System.Exception)
			{
				comboBoxCard.SelectedIndex = 0;

				System.IO.File.Delete(tmp_path);
				System.IO.File.Delete(file_path);

				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2." + "\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}


			System.Data.DataTable dbSchema = oleDbConnection1.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
			// Only the first table listed in the schema is imported.
			string sheet1 = dbSchema.Rows[0]["Table_Name"].ToString();
			
			strSQL = " select * from [" + sheet1 + "] ";


			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);

			DataSet ds = new DataSet();
			using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(strSQL, oleDbConnection1))
			{
				try
				{
					dataAdapter.Fill(ds);
				}
				catch (System.Exception)
				{
					comboBoxCard.SelectedIndex = 0;

					System.IO.File.Delete(tmp_path);
					System.IO.File.Delete(file_path);

					MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다3." + "\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					oleDbConnection1.Close();
					return false;
				}
			}

			
			System.Data.DataTable dataTable = ds.Tables[0];


			dw_list.Reset();

			int ii_row2 = 0;

			int pos = 0;
			int tmp_year = DateTime.Now.Year;
			double bamt;
			string tmp_date;
			tmp_date = "";
			oleDbCommand1.Dispose();
			// The data is fully copied into ds, so the connection can be closed before the rows
			// are walked.
			oleDbConnection1.Close();

			account = 0;

			string tmp_sn = "";

			// Set Redraw Off
			dw_list.SetRedrawOff();

			int valid_cnt = 0;

			// Column 5 serves both as the payment kind checked below and as the source of the
			// installment month count.
			int paymonth_row = 5;

			try
			{
				// 데이터를 반복한다.
				foreach (System.Data.DataRow dataRow in dataTable.Rows)
				{
					account++;
				
					// With the header row already taken by HDR=YES, this also skips the first data
					// row.
					if (account > 1)
					{

						ii_row2 = dw_list.InsertRow(0);

						tmp_sn = dataRow[0].ToString().Trim();

						// Spaces, '-', '/' and '.' are removed and the first 8 characters are
						// kept, so "YYYY.MM.DD hh:mm" becomes "YYYYMMDD". A shorter value makes
						// Substring throw, and the outer catch then aborts the whole import.
						tmp_date = dataRow[0].ToString().Trim().Replace(" ", "");
						tmp_date = tmp_date.Replace("-", "").Trim();
						tmp_date = tmp_date.Replace("/", "").Trim();
						tmp_date = tmp_date.Replace(".", "").Trim();

						//-- 지출일
						tmp_date = tmp_date.Substring(0, 8);
						dw_list.SetItemString(ii_row2, "notedate", tmp_date);

						// "일반" (general) and "해외일반" (overseas general) are lump-sum kinds stored
						// as notetype 3 with monthChk "Y". Anything else becomes notetype 4 and
						// goes through the installment parsing below.
						if (dataRow[5].ToString().Trim() == "일반" || dataRow[5].ToString().Trim() == "해외일반")
						{
							dw_list.SetItemDouble(ii_row2, "notetype", 3);
							dw_list.SetItemString(ii_row2, "monthChk", "Y");
						}
						else
						{
							dw_list.SetItemDouble(ii_row2, "notetype", 4);
						}


						// The radio buttons decide whether column 2 goes to acquaintance, to
						// noteMemo, or to both.
						if (radioButtonAcquaintance.Checked || radioButtonBoth.Checked)
							dw_list.SetItemString(ii_row2, "acquaintance", dataRow[2].ToString().Trim());
						if (radioButtonNoteMemo.Checked || radioButtonBoth.Checked)
							dw_list.SetItemString(ii_row2, "noteMemo", dataRow[2].ToString().Trim());

						valid_cnt++;

						//-- 지출금액
						tmp_date = dataRow[3].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", "").Replace(" ", "").Replace("￦", "");  // mod "￦"

						// 외환 (USD 관련)
						pos = tmp_date.IndexOf("[");
						// Foreign-currency amounts carry a bracketed part, so "12,000[USD 10.00]"
						// is cleaned to "12000[USD10.00]" and cut to "12000" before conversion.
						if (pos > -1)
						{
							tmp_date = tmp_date.Substring(0, pos);
						}

						tmp_date = tmp_date.ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", "").Replace(" ", "").Replace("￦", "");  // mod "￦"

						bamt = Convert.ToDouble(tmp_date);

						tmp_sn = tmp_sn + "_" + bamt.ToString();

						dw_list.SetItemDouble(ii_row2, "notemoney", bamt);

						if (dataRow[5].ToString().Trim() != "일반" && dataRow[5].ToString().Trim() != "해외일반")
						{
							try     // 할부라면.......
							{
								// Removing "개월", "할부", "/" and spaces turns "3개월" into 3, so
								// paytype is 3 and paymonthtext is "0/3". Text that still is not a
								// number falls to the lump-sum values in the catch.
								dw_list.SetItemDouble(ii_row2, "paytype", Convert.ToInt32(dataRow[paymonth_row].ToString().Replace("개월", "").Replace("할부", "").Replace("/", "").Replace(" ", "")));
								dw_list.SetItemDouble(ii_row2, "payposition", 0);
								dw_list.SetItemString(ii_row2, "paymonthtext", "0/" + Convert.ToInt32(dataRow[paymonth_row].ToString().Replace("개월", "").Replace("할부", "").Replace("/", "").Replace(" ", "")).ToString());
							}
							catch (System.Exception)
							{
								dw_list.SetItemDouble(ii_row2, "paytype", 0);
								dw_list.SetItemDouble(ii_row2, "payposition", 0);
								dw_list.SetItemString(ii_row2, "paymonthtext", "일시불");
							}
						}


						dw_list.SetItemString(ii_row2, "cardname", is_card_name);
						dw_list.SetItemDouble(ii_row2, "cardid", ii_card_id);

						dw_list.SetItemString(ii_row2, "sn", ii_card_id.ToString() + "_" + tmp_sn);

					}
				}


			}
			catch (System.Exception exc)
			{
				// The exception text is shown first, then the generic message.
				MessageBox.Show(exc.Message);
				comboBoxCard.SelectedIndex = 0;

				// ii_row2 holds the most recently inserted row, the one being filled when the
				// exception was raised.
				dw_list.DeleteRow(ii_row2);
				dw_list.SetRedrawOn();

				System.IO.File.Delete(tmp_path);
				System.IO.File.Delete(file_path);

				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다4." + "\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// The combo goes back to index 0 on success as well as on every failure path.
			comboBoxCard.SelectedIndex = 0;

			// When checkBoxDuplicate is checked, deletePreviousCardData runs on the newly filled
			// list before calculPayDate.
			if (checkBoxDuplicate.Checked == true)
			{
				deletePreviousCardData();
			}
			calculPayDate();

			// Set Redraw On
			dw_list.SetRedrawOn();
			dw_list.Refresh();
			dw_list.Invalidate();

			System.IO.File.Delete(tmp_path);
			System.IO.File.Delete(file_path);

			// 작업이 완료된 경우
			MessageBox.Show(valid_cnt.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Warning);

			return true;
		}

		/// <summary>
		/// Returns false only on dialog cancel or when the file cannot be scanned. Otherwise it
		/// returns true whatever the chosen importer returns.
		/// </summary>
		private bool getFromHyundai()
		{
			if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
			{
				return false;
			}
			string file_name;
			file_name = openFileDialog1.FileName;
			// 먼저 이용대금명세서 검색
			string line;
			bool as_date = false;
			// The file is read as UTF-8 lines until one contains "이용대금명세서". Reaching the end
			// without it leaves as_date false and selects the payment-history reader.
			try
			{
				// 파일스트림 선언
				FileStream fs = new FileStream(file_name, FileMode.OpenOrCreate, FileAccess.Read);

				// 스트림리더 선언
				StreamReader reader = new StreamReader(fs, Encoding.UTF8);

				// 스트림리더 위치 이동
				reader.BaseStream.Seek(0, SeekOrigin.Begin);

				// 데이터 반복문
				while (reader.Peek() > -1)
				{
					// 데이터 한줄 읽음
					line = reader.ReadLine();

					if (line.IndexOf("이용대금명세서") > -1)
					{
						as_date = true;
						break;
					}
				}

				// 스트림 리더/라이터 닫기
				reader.Close();
				// 파일 스트림  닫기
				fs.Close();

			}
			catch (System.Exception)
			{
				// Any exception while opening or reading the file lands here, including a file
				// held open by Excel.
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			if (as_date == true)
			{
				getFromHyundai_Bill(file_name);
			}
			else
			{
				getFromHyundai_Pay(file_name);
			}

			return true;
		}

		/// <summary>
		/// Reads a statement export by first copying it to an .htm file and loading that copy
		/// through Jet HTML Import.
		/// </summary>
		private bool getFromHyundai_Bill(string as_file) {
			//현대카드
			string file_name, strSQL, strtmp, strWorksheetName;
			int ii_card_id;
			string is_card_name;
			file_name = as_file;
			strSQL = "";
			strWorksheetName = "";
			strtmp = "";
			ii_card_id = Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());
			is_card_name = comboBoxCard.SelectedItem.ToString();

			string file_path = file_name.Replace("xls", "htm").Replace("[", "((").Replace("]", "))");
			// The fallback path keeps the original file from being overwritten when neither "xls"
			// nor brackets occur in the name.
			if (file_path == file_name) file_path = file_name + ".htm";

			int account = 0;

			// The copy keeps every line except those containing "<html xmlns=", and only that copy
			// is passed to OLE DB below.
			try
			{
				// 파일스트림 선언
				FileStream fs = new FileStream(file_name, FileMode.OpenOrCreate, FileAccess.Read);
				FileStream fs1 = new FileStream(file_path, FileMode.OpenOrCreate, FileAccess.Write);

				// 스트림리더와 스트림라이터 선언
				StreamReader reader = new StreamReader(fs, Encoding.UTF8);
				StreamWriter writer = new StreamWriter(fs1, Encoding.UTF8);

				// 스트림리더/라이터 위치 이동 - start
				reader.BaseStream.Seek(0, SeekOrigin.Begin);
				writer.BaseStream.Seek(0, SeekOrigin.Begin);

				// 데이터 반복문
				while (reader.Peek() > -1)
				{
					// 데이터 한줄 읽음
					strtmp = reader.ReadLine();

					if (strtmp.IndexOf("<html xmlns=") <= -1)
					{
						writer.WriteLine(strtmp);
					}

				}

				// 스트림 리더/라이터 닫기
				reader.Close();
				writer.Close();
				// 파일 스트림  닫기
				fs.Close();
				fs1.Close();
			}
			catch (System.Exception)
			{
				// The partial copy is removed before reporting failure.
				System.IO.File.Delete(file_path);
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			oleDbConnection1.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=""" + file_path + @""";Extended Properties=""HTML Import;HDR=YES;IMEX=1""";

			try
			{
				oleDbConnection1.Open();
			}
			catch (System.Exception)
			{
				comboBoxCard.SelectedIndex = 0;

				System.IO.File.Delete(file_path);

				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다." + "\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}


			System.Data.DataTable dbSchema = oleDbConnection1.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
			string sheet1 = dbSchema.Rows[0]["Table_Name"].ToString();

			strSQL = " select * from [" + sheet1 + "] ";
			
			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);

			DataSet ds = new DataSet();
			using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(strSQL, oleDbConnection1))
			{
				try
				{
					dataAdapter.Fill(ds);
				}
				catch (System.Exception)
				{
					comboBoxCard.SelectedIndex = 0;

					System.IO.File.Delete(file_path);

					MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다." + "\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					oleDbConnection1.Close();
					return false;
				}
			}


			System.Data.DataTable dataTable = ds.Tables[0];


			dw_list.Reset();

			int ii_row2 = 0;
			int tmp_year = DateTime.Now.Year;
			double bamt;
			string tmp_date;
			tmp_date = "";
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			account = 0;

			string tmp_sn = "";

			// Set Redraw Off
			dw_list.SetRedrawOff();

			int valid_cnt = 0;

			try
			{
				// 데이터를 반복한다.
				foreach (System.Data.DataRow dataRow in dataTable.Rows)
				{
					account++;

					// The first two rows are skipped, as is any row whose date is empty or "-" or
					// whose column 1 is empty. These rows still advance account.
					if (dataRow[0].ToString().Trim() == "-" ||
						dataRow[0].ToString().Trim() == "" ||
						dataRow[1].ToString().Trim() == "" ||
						account < 3 ) continue;

					ii_row2 = dw_list.InsertRow(0);

					tmp_sn = dataRow[0].ToString();

					// '년', '월' and '일' are also removed, so "YYYY년 MM월 DD일" becomes "YYYYMMDD".
					// Text shorter than 8 characters is stored as it is, without truncation.
					tmp_date = dataRow[0].ToString().Trim().Replace(" ", "");
					tmp_date = tmp_date.Replace("-", "").Trim();
					tmp_date = tmp_date.Replace("/", "").Trim();
					tmp_date = tmp_date.Replace(".", "").Trim();
					tmp_date = tmp_date.Replace("년", "").Trim();
					tmp_date = tmp_date.Replace("월", "").Trim();
					tmp_date = tmp_date.Replace("일", "").Trim();

					//-- 지출일
					if (tmp_date.Length >= 8)
						tmp_date = tmp_date.Substring(0, 8);

					dw_list.SetItemString(ii_row2, "notedate", tmp_date);
					// 일시불이면 지출(3) 할부이면 지출(4)
					if (dataRow[4].ToString().Trim() == "0/0")
					{
						dw_list.SetItemDouble(ii_row2, "notetype", 3);
						dw_list.SetItemString(ii_row2, "monthChk", "Y");
					}
					else
					{
						dw_list.SetItemDouble(ii_row2, "notetype", 4);
						dw_list.SetItemString(ii_row2, "monthChk", "Y");
					}

					valid_cnt++;

					if (radioButtonAcquaintance.Checked || radioButtonBoth.Checked)
						dw_list.SetItemString(ii_row2, "acquaintance", dataRow[2].ToString().Trim());
					if (radioButtonNoteMemo.Checked || radioButtonBoth.Checked)
						dw_list.SetItemString(ii_row2, "noteMemo", dataRow[2].ToString().Trim());

					//-- 지출금액
					bamt = Convert.ToDouble(dataRow[3].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
					tmp_sn = tmp_sn + "_" + bamt.ToString();

					dw_list.SetItemDouble(ii_row2, "notemoney", bamt);

					if (dataRow[4].ToString().Trim() != "0/0")
					{
						try
						{
							// The text after "/" becomes paytype, so "1/3" stores paytype
							// 3, payposition 0 and "0/3". Without a "/", IndexOf gives -1 and the
							// whole text is used.
							int i = dataRow[4].ToString().IndexOf("/");
							string rmonth = dataRow[4].ToString().Substring(i + 1);
							dw_list.SetItemDouble(ii_row2, "paytype", Convert.ToInt32(rmonth));
							dw_list.SetItemDouble(ii_row2, "payposition", 0);
							dw_list.SetItemString(ii_row2, "paymonthtext", "0/" + rmonth);
						}
						catch (System.Exception)
						{
							dw_list.SetItemDouble(ii_row2, "paytype", 0);
							dw_list.SetItemDouble(ii_row2, "payposition", 0);
							dw_list.SetItemString(ii_row2, "paymonthtext", "일시불");
						}
					}

					dw_list.SetItemString(ii_row2, "cardname", is_card_name);
					dw_list.SetItemDouble(ii_row2, "cardid", ii_card_id);

					dw_list.SetItemString(ii_row2, "sn", ii_card_id.ToString() + "_" + tmp_sn);
				}


			}
			catch (System.Exception)
			{
				// Failure resets the combo, drops the partly filled row, restores redraw and
				// removes the .htm copy before returning false.
				comboBoxCard.SelectedIndex = 0;

				dw_list.DeleteRow(ii_row2);
				dw_list.SetRedrawOn();

				System.IO.File.Delete(file_path);

				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다22." + "\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			comboBoxCard.SelectedIndex = 0;

			if (checkBoxDuplicate.Checked == true)
			{
				deletePreviousCardData();
			}
			calculPayDate();

			// Set Redraw On
			dw_list.SetRedrawOn();
			dw_list.Refresh();
			dw_list.Invalidate();

			System.IO.File.Delete(file_path);

			// 작업이 완료된 경우
			MessageBox.Show(valid_cnt.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Warning);

			return true;
		}
		/// <summary>
		/// Reads a payment-history export after converting it through SaveAsExcelFile and loads the
		/// converted workbook with the ACE provider.
		/// </summary>
		private bool getFromHyundai_Pay(string as_file)
		{
			string file_name = as_file;   // file name
			string strSQL, strtmp, sheet1;
			int ii_card_id;
			string is_card_name;
			strSQL = "";
			strtmp = "";
			ii_card_id = Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());
			is_card_name = comboBoxCard.SelectedItem.ToString();

			string file_path = file_name.Replace("xls", "htm").Replace("[", "((").Replace("]", "))");

			int account = 0;

			SaveAsExcelFile(file_name);
			// The converted workbook is expected at the original name plus ".xls", so "a.xls" is
			// read from "a.xls.xls". This path is the one deleted on every exit, and the original
			// file is left in place.
			file_path = file_name + ".xls";

			// The workbook is opened as an Excel 8.0 sheet, with the first row taken as column
			// names and mixed columns read as text.
			oleDbConnection1.ConnectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=""" + file_path + @""";Extended Properties=""Excel 8.0;HDR=YES;IMEX=1""";

			try
			{
				oleDbConnection1.Open();
			}
			catch (System.Exception)
			{
				comboBoxCard.SelectedIndex = 0;

				System.IO.File.Delete(file_path);

				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다." + "\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			System.Data.DataTable dbSchema = oleDbConnection1.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

			sheet1 = dbSchema.Rows[0]["Table_Name"].ToString();

			strSQL = " select * from [" + sheet1 + "] ";

			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);

			DataSet ds = new DataSet();
			using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(strSQL, oleDbConnection1))
			{
				try
				{
					dataAdapter.Fill(ds);
				}
				catch (System.Exception exc)
				{
					// The raw exception text is shown under the caption "chk!" before the generic
					// message.
					MessageBox.Show(exc.Message, "chk!");

					comboBoxCard.SelectedIndex = 0;

					System.IO.File.Delete(file_path);

					MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다." + "\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					oleDbConnection1.Close();
					return false;
				}
			}


			System.Data.DataTable dataTable = ds.Tables[0];


			dw_list.Reset();

			int ii_row2 = 0;
			int tmp_year = DateTime.Now.Year;
			double bamt;
			string tmp_date;
			tmp_date = "";
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			account = 0;

			string tmp_sn = "";

			// Set Redraw Off
			dw_list.SetRedrawOff();

			int valid_cnt = 0;

			try
			{
				// 데이터를 반복한다.
				foreach (System.Data.DataRow dataRow in dataTable.Rows)
				{
					account++;

					// Skips the first two data rows after the header.
					if (account < 3) continue;

					// 거래내역이 없으면 skip.
					if (dataRow[1].ToString().Trim() == "") continue;
					
					// 거래구분이 '취소' 이면 skip.
					try
					{
						// A sheet without a seventh column throws here, and the empty catch keeps
						// the row instead of skipping it.
						if (dataRow[6].ToString().Trim() == "취소") continue;
					}
					catch (Exception)
					{
					}

					tmp_sn = dataRow[0].ToString();

					tmp_date = dataRow[0].ToString().Trim().Replace(" ", "");

					ii_row2 = dw_list.InsertRow(1);
					tmp_date = tmp_date.Replace("-", "").Trim();
					tmp_date = tmp_date.Replace("/", "").Trim();
					tmp_date = tmp_date.Replace(".", "").Trim();
					//-- 지출일
					tmp_date = tmp_date.Replace("년", "").Replace("월", "").Replace("일", "");
					if (tmp_date.Length >= 8)
						tmp_date = tmp_date.Substring(0, 8);


					dw_list.SetItemString(ii_row2, "notedate", tmp_date);
					// Column 7 is the installment month count. Above 0 the row is notetype 4 with
					// that count as paytype, otherwise it is notetype 3 and lump sum. Non-numeric
					// text throws and aborts the import.
					if (Convert.ToInt32(dataRow[7].ToString()) > 0)
					{
						dw_list.SetItemDouble(ii_row2, "notetype", 4);
					}
					else
					{
						dw_list.SetItemDouble(ii_row2, "notetype", 3);
						dw_list.SetItemString(ii_row2, "monthChk", "Y");        // 일시불은 할부수수료 없음.
					}

					valid_cnt++;

					if (radioButtonAcquaintance.Checked == true ||
						radioButtonBoth.Checked == true)
					{
						// This export takes the memo text from column 4 rather than column 2.
						dw_list.SetItemString(ii_row2, "acquaintance", dataRow[4].ToString().Trim());
					}
					if (radioButtonNoteMemo.Checked == true ||
						radioButtonBoth.Checked == true)
					{
						dw_list.SetItemString(ii_row2, "noteMemo", dataRow[4].ToString().Trim());
					}

					//-- 지출금액
					bamt = Convert.ToDouble(dataRow[5].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
					tmp_sn = tmp_sn + "_" + bamt.ToString();

					dw_list.SetItemDouble(ii_row2, "notemoney", bamt);

					if (Convert.ToInt32(dataRow[7].ToString()) > 0)
					{
						// With 6 in column 7, paytype is 6 and paymonthtext is "0/6".
						dw_list.SetItemDouble(ii_row2, "paytype", Convert.ToInt32(dataRow[7]));
						dw_list.SetItemDouble(ii_row2, "payposition", 0);
						dw_list.SetItemString(ii_row2, "paymonthtext", "0/" + Convert.ToInt32(dataRow[7]).ToString());
					}
					else
					{
						dw_list.SetItemDouble(ii_row2, "paytype", 0);
						dw_list.SetItemDouble(ii_row2, "payposition", 0);
						dw_list.SetItemString(ii_row2, "paymonthtext", "일시불");
					}

					dw_list.SetItemString(ii_row2, "cardname", is_card_name);
					dw_list.SetItemDouble(ii_row2, "cardid", ii_card_id);

					dw_list.SetItemString(ii_row2, "sn", ii_card_id.ToString() + "_" + tmp_sn);
				}


			}
			catch (System.Exception)
			{
				comboBoxCard.SelectedIndex = 0;

				dw_list.DeleteRow(ii_row2);
				dw_list.SetRedrawOn();

				System.IO.File.Delete(file_path);

				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다22." + "\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

				return false;
			}

			// Success path: reset the combo, optionally remove earlier data, recalculate pay
			// dates, redraw, then delete the converted workbook.
			comboBoxCard.SelectedIndex = 0;

			if (checkBoxDuplicate.Checked == true)
			{
				deletePreviousCardData();
			}
			calculPayDate();

			// Set Redraw On
			dw_list.SetRedrawOn();
			dw_list.Refresh();
			dw_list.Invalidate();

			System.IO.File.Delete(file_path);

			// 작업이 완료된 경우
			MessageBox.Show(valid_cnt.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Warning);

			return true;
		}


		/// <summary>
		/// Returns false when the dialog is cancelled, and otherwise returns whatever getFromKB_Pay
		/// returns for the chosen file.
		/// </summary>
		private bool getFromKB()
		{
			if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
			{
				return false;
			}
			string file_name;
			file_name = openFileDialog1.FileName;

			return getFromKB_Pay(file_name);
		}

		/// <summary>
		/// Keeps only ASCII digits and '-' characters, in their original order, so "-1,234원" gives
		/// "-1234" and "12-34" stays "12-34". Empty input returns an empty string, and a null
		/// argument throws on Length.
		/// </summary>
		private string ExtractOnlyNumber(string as_data)
		{
			string rtn_value = "";

			for (int i = 0; i < as_data.Length; i++)
			{
				if (as_data[i] >= '0' && as_data[i] <= '9')
				{
					rtn_value += as_data[i];
				}
				else if (as_data[i] == '-')
				{
					rtn_value += as_data[i];
				}
			}

			return rtn_value;
		}
	}
}
