/*
 * Imports card transactions from three kinds of exported card-statement files into the dw_list
 * grid, one row per transaction. Each importer follows the same sequence. It picks the file, opens
 * it through a Jet or ACE OLE DB connection, and reads the first table into a DataSet. Then it
 * closes the connection and walks the rows with redraw off, filling date, type, merchant, amount,
 * installment and sn columns. On success it resets comboBoxCard to index 0, optionally calls
 * deletePreviousCardData, calls calculPayDate and reports the count. On a failure it resets the
 * combo, clears or trims the grid and returns false.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;

namespace mideNix {
   public partial class uc_autoCard : System.Windows.Forms.UserControl {

      /// <summary>
      /// Reads an NH-style sheet positionally. Column 1 is the date, 18 the payment kind, 14 the
      /// merchant, 10 the amount, 21 the months and 3 goes into sn. Data is taken only from the
      /// 15th DataRow onward. Returns false on cancel or when no connection or fill succeeds.
      /// </summary>
      private bool getFromNH() {

			if ( openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel ) {
				return false;
			}
			
			string ls_file = openFileDialog1.FileName;
			string ls_sql = "";
			string ls_table = "";
			
			// comboBoxCardID is indexed with comboBoxCard's selection, so the two lists must stay
			// parallel. Both values must be read here, before SelectedIndex is reset to 0.
			int li_cardid = Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());
			string ls_cardname = comboBoxCard.SelectedItem.ToString();
			int li_i = 0;

			// When the path holds no "xls" and no brackets this equals ls_file, and the guard
			// keeps the chosen file itself from being deleted.
			string ls_new_xls = ls_file.Replace("xls","htm").Replace("[","((").Replace("]","))");

			if (ls_new_xls != ls_file && File.Exists(ls_new_xls)) {
				File.Delete(ls_new_xls);
			}

			// The name is rebuilt as the source path plus ".xls". File.Delete at the end does
			// nothing if that file does not exist.
			ls_new_xls = ls_file + ".xls"; 

			// The providers are tried in order: Jet 4.0 with Excel 8.0, then ACE 12.0 with Excel
			// 8.0, then ACE 12.0 with Excel 12.0 Xml when ACE reports the external-table-format
			// text. The connection state check below decides the outcome, because the innermost
			// failure is swallowed.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +  
				@"Data Source=""" + ls_file +@""";" + @"Extended Properties=""Excel 8.0;HDR=NO;IMEX=1""";

			try {
				oleDbConnection1.Open();
			} catch ( System.Exception ){
				
				oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;" +  
					@"Data Source=""" + ls_file +@""";" + @"Extended Properties=""Excel 8.0;HDR=NO;IMEX=1""";
				
				try {
					oleDbConnection1.Open();
				} catch ( System.Exception ex ){

					// The third attempt uses HDR=YES, so the first sheet row becomes column names
					// and every later DataRow sits one sheet row lower than with HDR=NO.
					if ( ex.Message.IndexOf("외부 테이블 형식") > -1 ) {
						oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;" +  
							@"Data Source=""" + ls_file +@""";" + @"Extended Properties=""Excel 12.0 Xml;IMEX=1;HDR=YES;""";
						try {
							oleDbConnection1.Open();
						} catch ( System.Exception ){
						}

					} else  if ( ex.Message.IndexOf("12.0") > -1 ) {
						// A message containing "12.0" is taken to mean the ACE provider is
						// missing. AccessDatabaseEngine.exe is launched from the startup folder,
						// and the user must repeat the import afterwards.
						oleDbConnection1.Close();
						string as_path = Application.StartupPath+@"\AccessDatabaseEngine.exe";
						
						try {
							System.Diagnostics.Process.Start(as_path);
						} catch ( System.Exception ){
						}
						MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.","엑셀 업데이트",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					}
					// This runs after either branch, and also when the message matched neither, so
					// every path that leaves the connection closed ends here with false.
					if ( oleDbConnection1.State != ConnectionState.Open ) {
						comboBoxCard.SelectedIndex = 0;
						return false;
					}
				}
			}

			// Only the first entry of the schema table (TABLE type) is read, so any later sheets
			// are ignored.
			ls_table = oleDbConnection1.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[]{null, null, null, "TABLE"}).Rows[0]["Table_Name"].ToString();

			ls_sql = 
				" select *  "   + 
				"   from [" + ls_table + "] ";
			
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
			System.Data.DataSet oDSet = new System.Data.DataSet();
			using ( System.Data.OleDb.OleDbDataAdapter odda = new System.Data.OleDb.OleDbDataAdapter(ls_sql, oleDbConnection1) ) {
				try {
					odda.Fill(oDSet);
				} catch (System.Exception ){
					comboBoxCard.SelectedIndex = 0;
					MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card +
						"] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오."
						,"알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return false;
				}
			}
    
			System.Data.DataTable oDTable = oDSet.Tables[0];
			
			dw_list.Reset();
			int li_r=0;

			double ldb_amt = 0;
			string ls_date = "";
			string ls_sn_text = "";
			
			// The rows are already in oDTable, so the connection can close before the grid is
			// filled.
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			int li_y = 0;
			dw_list.SetRedrawOff();

			try {
				foreach(System.Data.DataRow oDRow in oDTable.Rows) {
					li_y++;
					// li_y counts every DataRow, including skipped ones, so the first 14 rows are
					// never read.
					if ( li_y >= 15 ) {
						try {
    
							if ( oDRow[1].ToString().Trim() == "" ) {
								continue;
							}
							
							// A value shaped like yyyy.MM.dd HH:mm loses its dots, dashes, slashes
							// and spaces, and the first 8 characters are kept. Anything that ends
							// up other than 8 characters, such as a title line, is skipped before
							// a grid row is created.
							ls_date = oDRow[1].ToString().Replace(".",""); 
							ls_date = ls_date.Replace("-","").Replace("/","").Replace(".","").Replace(" ","");
							
							if ( ls_date.Length  > 8 ) {
								ls_date = ls_date.Substring(0,8);
							}
							
							if ( ls_date.Length != 8 ) {
								continue;
							}
							
							// The returned index li_r is the target of every SetItem call for this
							// transaction.
							li_r = dw_list.InsertRow(1);
							dw_list.SetItemString(li_r, "notedate", ls_date);
								
							// The lump-sum marker gives notetype 3, the installment marker 4, and
							// anything else 5.
							if ( oDRow[18].ToString().Trim() == "일시불" ) {
								dw_list.SetItemDouble(li_r, "notetype", 3);
								dw_list.SetItemString(li_r, "monthChk", "Y");
							} else if ( oDRow[18].ToString().Trim() == "할부" ) {
								dw_list.SetItemDouble(li_r, "notetype", 4);
							} else {
								dw_list.SetItemDouble(li_r, "notetype", 5);
							}
							
							dw_list.SetItemString(li_r, "acquaintance", oDRow[14].ToString().Trim());
								
							// li_i counts only rows that reached this point, and it is the count
							// shown in the closing message.
							li_i++;

							int li_paytype = 0;
							try {
								// The unit text, spaces and dashes are removed before parsing. A
								// blank or "-" cell throws, becomes 0 and then 1, so the division
								// below never divides by zero.
								li_paytype = Convert.ToInt32(oDRow[21].ToString().Replace("원","").Replace(" ","").Replace("개월","").Replace("-",""));
							} catch ( System.Exception ){
								li_paytype = 0;
							}
							if ( li_paytype <= 0 ) {
								li_paytype = 1;
							}

							ls_date = oDRow[10].ToString().Trim().Replace(",","").Replace("원","").Replace(@"\",""); 
							// The amount is split evenly over the months. For example, if
							// getNumbersOnly returns 1200000 and the cell reads 3 months,
							// notemoney is 400000, paytype is 3 and paymonthtext is "0/3".
							ldb_amt = getNumbersOnly(ls_date) / li_paytype;

							// sn is the column-3 value and amount of this row: with card id 7 and
							// rows ("A", 100) then ("B", 200), sn becomes "7__A_100" and then
							// "7__B_200".
							ls_sn_text = "_" + oDRow[3].ToString()+ "_" + ldb_amt.ToString();

							dw_list.SetItemDouble(li_r, "notemoney", ldb_amt);
							
							// monthChk is set again here, so a lump-sum row with more than one
							// month ends as "N".
							if ( li_paytype > 1 ) {
								dw_list.SetItemDouble(li_r, "paytype", li_paytype);
								dw_list.SetItemDouble(li_r, "payposition", 0);
								dw_list.SetItemString(li_r, "paymonthtext", "0/" + li_paytype.ToString());
								dw_list.SetItemString(li_r, "monthChk", "N");
								
							} else {
								dw_list.SetItemString(li_r, "monthChk", "Y");
							}
							
							dw_list.SetItemString(li_r, "cardname", ls_cardname);
							dw_list.SetItemDouble(li_r, "cardid", li_cardid);
							dw_list.SetItemString(li_r, "sn", li_cardid.ToString() +"_" + ls_sn_text);
							
						} catch ( Exception ex) {
							MessageBox.Show(ex.Message,"확인");
						}
					}
				}
			} catch ( Exception ) {

				// Errors inside a row are caught per row, so this outer handler only sees failures
				// of the loop itself. It deletes the last inserted row and turns redraw back on.
				comboBoxCard.SelectedIndex = 0;
				dw_list.DeleteRow(li_r);
				dw_list.SetRedrawOn();
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + 
					"] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오."
					,"알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				File.Delete(ls_new_xls);
				return false;
			}

			// Everything after this point assumes the grid now holds the imported rows. The
			// duplicate removal and calculPayDate run over them before redraw returns.
			comboBoxCard.SelectedIndex = 0;
			
			// 기존 카드 중복 자료 제거
			if ( checkBoxDuplicate.Checked ) {
				deletePreviousCardData();
			}
			
			calculPayDate();

			dw_list.SetRedrawOn();
			dw_list.Refresh();
			dw_list.Invalidate();
			
			File.Delete(ls_new_xls);

			MessageBox.Show(li_i.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오."
				,"샘플회계",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);

			return true;
			
		}

		/// <summary>
		/// Looks for the text 입금하실 금액 to tell a bill file from an approval-history file. Any read
		/// error is swallowed, so the file is then treated as approval history. Returns true
		/// whenever a file was chosen, whatever the branch returns.
		/// </summary>
		private bool getFromSamsung() {
			
			if ( openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel ) {
				return false;
			}

			string ls_file = openFileDialog1.FileName;

			bool lb_bill_chk = false;

			try {

				// The file is scanned as text in the system default encoding, line by line. The
				// scan stops at the first match.
				FileStream fs = new FileStream(ls_file, FileMode.OpenOrCreate, FileAccess.Read);
				StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
				sr.BaseStream.Seek(0, SeekOrigin.Begin);
				while (sr.Peek() > -1) {
					string ls_line = sr.ReadLine();

					if ( ls_line.IndexOf("입금하실 금액") > -1 ) {
						lb_bill_chk = true;
						break;
					}
				}
				sr.Close();
				fs.Close();
			} catch ( Exception ) {
			}

			if ( lb_bill_chk ) {
				getFromSamsung_Bill(ls_file);
			} else {
				getFromSamsung_Pay(ls_file);
			}

			return true;

		}

		/// <summary>
		/// Imports nothing. It only asks the user to choose the approval-history file instead.
		/// </summary>
		private bool getFromSamsung_Bill(string as_file) {

			MessageBox.Show("승인 내역(국내 이용 내역) 엑셀 파일을 지정해주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			return false;

		}

		/// <summary>
		/// Reads the Samsung approval sheet with HDR=YES, so the header row is consumed. Column 2
		/// is the date, 3 goes into sn, 4 is the merchant, 5 the amount, 6 the payment kind and 7
		/// the months.
		/// </summary>
		private bool getFromSamsung_Pay(string as_file) {

			string ls_file = as_file;
			string ls_sql = "";
			string ls_date = "";
			string ls_table = "";
			
			int li_cardid = Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());
			string ls_cardname = comboBoxCard.SelectedItem.ToString();

			// This file is never written here. The ls_new_xls != ls_file guards on its deletes
			// keep the chosen file from being removed when the name has no "xls" or brackets.
			string ls_new_xls = ls_file.Replace("xls","htm").Replace("[","((").Replace("]","))");

			int li_i = 0;

			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +  
				@"Data Source=""" + ls_file +@""";" + @"Extended Properties=""Excel 8.0;Imex=1;HDR=YES""";

			try {
				oleDbConnection1.Open();
			} catch ( System.Exception e){
				MessageBox.Show(e.Message);

				comboBoxCard.SelectedIndex = 0;
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_card + 
					"] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오."
					,"알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				if ( ls_new_xls != ls_file ) File.Delete(ls_new_xls);
				return false;

			}

			// As in the NH import, only the first table in the schema list is read.
			ls_table = oleDbConnection1.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[]{null, null, null, "TABLE"}).Rows[0]["Table_Name"].ToString();

			ls_sql = 
				" select * "   + 
				"   from [" + ls_table + "] ";
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
			System.Data.DataSet oDSet = new System.Data.DataSet();
			using ( System.Data.OleDb.OleDbDataAdapter odda = new System.Data.OleDb.OleDbDataAdapter(ls_sql, oleDbConnection1) ) {
				try {
					odda.Fill(oDSet);
				} catch (System.Exception ){
					comboBoxCard.SelectedIndex = 0;
					MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_card + 
						"] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오."
						,"알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					if ( ls_new_xls != ls_file ) File.Delete(ls_new_xls);
					return false;

				}
			}
    
			System.Data.DataTable oDTable = oDSet.Tables[0];
			
			dw_list.Reset();
			int li_r=0;

			double ldb_amt = 0;

			ls_date = "";
			
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			string ls_sn_text = "";

			dw_list.SetRedrawOff();
			try {
				foreach(System.Data.DataRow oDRow in oDTable.Rows) {
					// Rows with an empty date cell are skipped without counting. Any non-empty
					// date inserts a row before it is validated.
					if ( oDRow[2].ToString() != "" ) {
						li_r = dw_list.InsertRow(1);

						ls_date = oDRow[2].ToString().Trim().Replace(" ","").Replace(".",""); 
						ls_date = ls_date.Replace("-","").Trim();

						li_i++;

						// A date shorter than 8 characters throws here and ends the whole import
						// through the outer catch, which clears every row inserted so far.
						ls_date = ls_date.Substring(0,8);

						// sn becomes card id, "_", the 8-character date, the column-3 text, "_"
						// and the amount. For card 7 and amount 12000 that is "7_" + date + column
						// 3 + "_12000".
						ls_sn_text = ls_date + oDRow[3].ToString();

	    				dw_list.SetItemString(li_r, "notedate", ls_date);

						if ( oDRow[6].ToString().Trim() == "일시불" ) {
							dw_list.SetItemDouble(li_r, "notetype", 3);
							dw_list.SetItemString(li_r, "monthChk", "Y");
						} else {
							dw_list.SetItemDouble(li_r, "notetype", 4);
						}
	    				
						// The radio buttons decide whether the column-4 text goes to acquaintance,
						// noteMemo or both.
						if ( radioButtonAcquaintance.Checked || radioButtonBoth.Checked ) {
							dw_list.SetItemString(li_r, "acquaintance", oDRow[4].ToString().Trim());
						}
						
						if ( radioButtonNoteMemo.Checked || radioButtonBoth.Checked ) {
							dw_list.SetItemString(li_r, "noteMemo", oDRow[4].ToString().Trim());
						}

						// Separators and the currency text are removed, then everything from "("
						// on is cut. For example, "12,000원 (x)" becomes "12000 ", then "12000"
						// once the spaces go. A non-numeric result throws and ends the whole
						// import.
						ls_date = oDRow[5].ToString().Trim().Replace(",","").Replace("원","").Replace(@"\",""); 
						int ai = ls_date.IndexOf("(");
						if ( ai > -1 ) {
							ls_date = ls_date.Substring(0,ai);
						}
						ls_date = ls_date.Replace(" ","");
						ldb_amt = Convert.ToDouble(ls_date);

						ls_sn_text += "_" + ldb_amt.ToString();

						dw_list.SetItemDouble(li_r, "notemoney", ldb_amt);
	    				
						// Installment rows take their months from column 7 after 개월 is removed. A
						// value that is not an integer throws into the outer handler.
						if ( oDRow[6].ToString().Trim() != "일시불" ) {
							dw_list.SetItemDouble(li_r, "paytype", Convert.ToInt32(oDRow[7].ToString().Replace("개월","")));
							dw_list.SetItemDouble(li_r, "payposition", 0);
							dw_list.SetItemString(li_r, "paymonthtext", "0/" + Convert.ToInt32(oDRow[7].ToString().Replace("개월","")).ToString());
						} 
						
						dw_list.SetItemString(li_r, "cardname", ls_cardname);
						dw_list.SetItemDouble(li_r, "cardid", li_cardid);
						dw_list.SetItemString(li_r, "sn", li_cardid.ToString() +"_" + ls_sn_text);
					}
				}
			} catch ( Exception ) {
				// Reset empties the grid, so a failure on any row discards every row imported in
				// this run.
				comboBoxCard.SelectedIndex = 0;
				dw_list.DeleteRow(li_r);
				dw_list.Reset();
				dw_list.SetRedrawOn();
				if ( ls_new_xls != ls_file ) File.Delete(ls_new_xls);
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + 
					"] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오."
					,"알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return false;
			}

			comboBoxCard.SelectedIndex = 0;
			
			// 기존 카드 중복 자료 제거
			if ( checkBoxDuplicate.Checked ) {
				deletePreviousCardData();
			}
			
			calculPayDate();

			dw_list.SetRedrawOn();
			dw_list.Refresh();
			dw_list.Invalidate();
			
			if ( ls_new_xls != ls_file ) File.Delete(ls_new_xls);

			MessageBox.Show(li_i.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오."
				,"샘플회계",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);

			return true;

		}

      /// <summary>
      /// Looks for the text 결제하실 금액 to choose between the Citi bill importer and getFromCity_Pay.
      /// If the scan cannot read the file, it reports the file as open and returns false.
      /// </summary>
      private bool getFromCity() {
			
			if ( openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel ) {
				return false;
			}

			string ls_file = openFileDialog1.FileName;


			bool lb_bill_chk = false;

			try {

				FileStream fs = new FileStream(ls_file, FileMode.OpenOrCreate, FileAccess.Read);
				StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
				sr.BaseStream.Seek(0, SeekOrigin.Begin);
				while (sr.Peek() > -1) {
					string ls_line = sr.ReadLine();

					if ( ls_line.IndexOf("결제하실 금액") > -1 ) {
						lb_bill_chk = true;
						break;
					}
				}
				sr.Close();
				fs.Close();
			} catch ( Exception ) {
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return false;
			}

			if ( lb_bill_chk ) {
				getFromCity_Bill(ls_file);
			} else {
				getFromCity_Pay(ls_file);
			}

			return true;

		}

		/// <summary>
		/// Extracts one HTML table from a Citi bill file into a temporary .htm and reads it with
		/// Jet's HTML Import. Each kept row becomes a grid row dated "20" plus six date digits.
		/// </summary>
		private bool getFromCity_Bill(string as_file) {

			string ls_file = as_file;
			string ls_sql = "";
			string ls_line = "";
			string ls_table = "";
			
			int li_cardid = Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());
			string ls_cardname = comboBoxCard.SelectedItem.ToString();

			// Both temporary paths are derived from the source path. When replacing "xls" and the
			// brackets changes nothing, ".tmp" and ".htm" are appended instead, so neither
			// temporary path can equal the chosen file.
			string ls_bak = ls_file.Replace("xls","tmp").Replace("[","((").Replace("]","))");
			FileStream fs = null, fs2 = null, fs3 = null, fs4 = null;
			string ls_new_xls = ls_file.Replace("xls","htm").Replace("[","((").Replace("]","))");
			if ( ls_new_xls == ls_file ) { ls_bak = ls_file + ".tmp"; ls_new_xls = ls_file + ".htm"; }

			int li_i = 0;

			try {

				// All four streams are declared outside the try, so the handler can close
				// whichever ones were opened before a failure.
				fs = new FileStream(ls_file, FileMode.OpenOrCreate, FileAccess.Read);
				fs2 = new FileStream(ls_bak, FileMode.OpenOrCreate, FileAccess.Write);
				fs3 = new FileStream(ls_new_xls, FileMode.OpenOrCreate, FileAccess.Write);
				StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
				StreamWriter wr = new StreamWriter(fs2, System.Text.Encoding.Unicode);
				StreamWriter wr3 = new StreamWriter(fs3, System.Text.Encoding.Unicode);
				sr.BaseStream.Seek(0, SeekOrigin.Begin);
				wr.BaseStream.Seek(0, SeekOrigin.Begin);
				wr3.BaseStream.Seek(0, SeekOrigin.Begin);
				while (sr.Peek() > -1) {
					ls_line = sr.ReadLine();

					// Every ">" is followed by a newline, so each tag ends on its own line when
					// the .tmp file is read back.
					ls_line = ls_line.Replace(">",">\n");

					wr.WriteLine(ls_line);
				}
				sr.Close();
				wr.Close();
				fs.Close();
				fs2.Close();

				fs4 = new FileStream(ls_bak, FileMode.OpenOrCreate, FileAccess.Read);
				// The .tmp file was written as UTF-16 with a byte-order mark. This StreamReader
				// constructor detects the mark, so the Default encoding argument does not apply to
				// it.
				StreamReader sr4 = new StreamReader(fs4, System.Text.Encoding.Default);
				sr4.BaseStream.Seek(0, SeekOrigin.Begin);
				while (sr4.Peek() > -1) {
					ls_line = sr4.ReadLine();

					ls_line = ls_line.Replace("</BODY>","");
					ls_line = ls_line.Replace("</HTML>","");
					
					ls_line = ls_line.Replace("class='header'","");
					ls_line = ls_line.Replace("class='text'","");
					ls_line = ls_line.Replace("class='num'","");

					// li_i counts lines containing "<table". Nonblank lines are copied only once
					// the 12th such line has been seen. Copying stops at the first "</table>" line
					// after that, so only that one table reaches the .htm file.
					if ( ls_line.IndexOf("<table") > -1 ) {
						li_i++;
					}

					if ( li_i > 11 && ls_line.Trim() != "" ) { 
						wr3.WriteLine(ls_line);
					}
					
					if ( li_i > 11 && ls_line.IndexOf("</table>") > -1 ) {
						break;
					}
				}

				sr4.Close();
				wr3.Close();
				fs4.Close();
				fs3.Close();

			} catch ( Exception ) {
				
				if ( fs != null ) fs.Close();
				if ( fs2 != null ) fs2.Close();
				if ( fs3 != null ) fs3.Close();
				if ( fs4 != null ) fs4.Close();
				if ( ls_bak != ls_file ) File.Delete(ls_bak);
				if ( ls_new_xls != ls_file ) File.Delete(ls_new_xls);

				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return false;
			}

			// HDR=NO keeps every table row as data, so headings and totals reach the loop and are
			// filtered there.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +  
				@"Data Source=""" + ls_new_xls +@""";" + @"Extended Properties=""HTML Import;HDR=NO;IMEX=1""";

			try {
				oleDbConnection1.Open();
			} catch ( System.Exception ){
				comboBoxCard.SelectedIndex = 0;
				File.Delete(ls_bak);
				File.Delete(ls_new_xls);
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + 
					"] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오."
					,"알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return false;
			}

			ls_table = oleDbConnection1.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[]{null, null, null, "TABLE"}).Rows[0]["Table_Name"].ToString();
			ls_sql = 
				" select *  "   + 
				"   from [" + ls_table + "] ";
			
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
			System.Data.DataSet oDSet = new System.Data.DataSet();
			using ( System.Data.OleDb.OleDbDataAdapter odda = new System.Data.OleDb.OleDbDataAdapter(ls_sql, oleDbConnection1) ) {
				try {
					odda.Fill(oDSet);
				} catch (System.Exception ){
					comboBoxCard.SelectedIndex = 0;
					File.Delete(ls_bak);
					File.Delete(ls_new_xls);
					MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + 
						"] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오."
						,"알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return false;
				}
			}
    
			System.Data.DataTable oDTable = oDSet.Tables[0];
			
			dw_list.Reset();
			int li_r=0;

			double ldb_amt = 0;
			string ls_date = "";
			
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			string ls_sn_text = "";

			dw_list.SetRedrawOff();

			int li_y = 0;
			try {
				foreach(System.Data.DataRow oDRow in oDTable.Rows) {
					// Row labels starting with the full-width asterisk, 합 or 전, blank labels and
					// labels containing 카 after position 0 are skipped. 카 at position 0 is still
					// allowed.
					if (  !oDRow[0].ToString().StartsWith("＊") && 
						oDRow[0].ToString().Trim() != "" && 
						!oDRow[0].ToString().Trim().StartsWith("합") && 
						!oDRow[0].ToString().Trim().StartsWith("전") && 
						oDRow[0].ToString().Trim().IndexOf("카") <= 0 ) {

						ls_sn_text = oDRow[1].ToString().Trim();

						ls_date = oDRow[1].ToString().Trim().Replace(" ",""); 
						ls_date = ls_date.Replace("-","").Trim();
						ls_date = ls_date.Replace("/","").Trim();
						ls_date = ls_date.Replace(".","").Trim();

						// The same filters are applied to the cleaned date text. Here 카 anywhere
						// rejects the row.
						if ( !ls_date.StartsWith("＊") && 
							 ls_date.Trim() != "" && 
							 !ls_date.Trim().StartsWith("합계") && 
							 !ls_date.Trim().StartsWith("전월") && 
							 ls_date.IndexOf("카") <= -1 ) {


							// Six characters are taken, such as yy.MM.dd becoming yyMMdd, and
							// prefixed with "20". A shorter value throws and discards the whole
							// import.
							ls_date = ls_date.Substring(0,6);
							li_r = dw_list.InsertRow(0);

							dw_list.SetItemString(li_r, "notedate", "20" + ls_date);
							
							if ( oDRow[2].ToString().Trim() == "일시불" ) {
								dw_list.SetItemDouble(li_r, "notetype", 3);
								dw_list.SetItemString(li_r, "monthChk", "Y");
							} else {
								dw_list.SetItemDouble(li_r, "notetype", 4);
							}
							
							// li_y, not li_i, counts inserted rows here, because li_i was used
							// above as the table counter.
							li_y++;

							if ( radioButtonAcquaintance.Checked || radioButtonBoth.Checked ) {
								dw_list.SetItemString(li_r, "acquaintance", oDRow[3].ToString().Trim());
							}

							if ( radioButtonNoteMemo.Checked || radioButtonBoth.Checked ) {
								dw_list.SetItemString(li_r, "noteMemo", oDRow[3].ToString().Trim());
							}

							// The amount is cleaned of separators, spaces and both backslash and
							// full-width won signs. It is cut before "[", then cleaned again,
							// since the cut can leave a trailing space.
							ls_date = oDRow[6].ToString().Trim().Replace(",","").Replace("원","").Replace(@"\",""); 
							ls_date = ls_date.Replace(" ","");
							ls_date = ls_date.Replace("￦","");
							
							int ai = ls_date.IndexOf("[");
							if ( ai > -1 ) {
								ls_date = ls_date.Substring(0,ai);
							}

							ls_date = ls_date.ToString().Trim().Replace(",","").Replace("원","").Replace(@"\",""); 
							ls_date = ls_date.Replace(" ","");
							ls_date = ls_date.Replace("￦","");
							
							// An amount that will not parse is shown and stored as 0, and the row
							// is still kept.
							try {
								ldb_amt = Convert.ToDouble(ls_date);
							} catch ( System.Exception e){
								MessageBox.Show(e.Message);
								ldb_amt = 0;
							}

							ls_sn_text += "_" + ldb_amt.ToString();

							dw_list.SetItemDouble(li_r, "notemoney", ldb_amt);
							
							if ( oDRow[2].ToString().Trim() != "일시불" ) {
								try {
									dw_list.SetItemDouble(li_r, "paytype", 0);
									// Column 5 fills payposition and the text "N/0", with paytype
									// 0. A non-numeric column 5 falls back to 0 and the lump-sum
									// text.
									dw_list.SetItemDouble(li_r, "payposition", Convert.ToInt32(oDRow[5]));
									dw_list.SetItemString(li_r, "paymonthtext", Convert.ToInt32(oDRow[5]).ToString() + "/0");
								} catch ( Exception ) {
									dw_list.SetItemDouble(li_r, "paytype", 0);
									dw_list.SetItemDouble(li_r, "payposition", 0);
									dw_list.SetItemString(li_r, "paymonthtext", "일시불");
								}
							} 
							
							dw_list.SetItemString(li_r, "cardname", ls_cardname);
							dw_list.SetItemDouble(li_r, "cardid", li_cardid);
							// sn here is card id, "_", the original column-1 text and "_" followed
							// by the amount.
							dw_list.SetItemString(li_r, "sn", li_cardid.ToString() +"_" + ls_sn_text);
						}
					}
				}
			} catch ( Exception ) {
				
				comboBoxCard.SelectedIndex = 0;
				dw_list.DeleteRow(li_r);
				dw_list.Reset();
				dw_list.SetRedrawOn();
				File.Delete(ls_bak);
				File.Delete(ls_new_xls);
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + 
					"] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오."
					,"알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return false;
			}

			comboBoxCard.SelectedIndex = 0;
			
			// 기존 카드 중복 자료 제거
			if ( checkBoxDuplicate.Checked ) {
				deletePreviousCardData();
			}
			
			calculPayDate();

			dw_list.SetRedrawOn();
			dw_list.Refresh();
			dw_list.Invalidate();
			
			// Both temporary files are removed on success as well as on each failure path after
			// they were created.
			File.Delete(ls_bak);
			File.Delete(ls_new_xls);

			MessageBox.Show(li_y.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오."
				,"샘플회계",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);

			return true;

		}

	}
}
