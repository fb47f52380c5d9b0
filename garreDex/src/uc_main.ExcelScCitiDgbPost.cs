/*
 * Loads bank transaction exports saved as HTML tables into the dw_list grid, with one method per
 * export layout; each returns true only after rows were loaded and the count message was shown.
 * Each method points the shared oleDbConnection3 at an HTML file through the Jet HTML Import
 * provider, fills a DataSet from one listed table, closes the connection and then walks the rows
 * by position. getExcelFromSCFirst_nowExcel and getExcelFromEPost first rewrite the source into
 * tmpFile.htm in the working directory and delete that copy on their handled exits. Each inserted
 * row gets the bank id and name, a date stripped of separators, the memo, at most one positive
 * amount with its note type, and the balance.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;

namespace garreDex
{
	public partial class uc_main : System.Windows.Forms.UserControl
	{
		#region Functions
		
		/// <summary>
		/// Imports the export at as_file. Unlike the other three methods, it takes the path from
		/// the caller instead of openFileDialog1, and it cuts the HTML down to the transaction
		/// table before Jet reads it.
		/// </summary>
		private bool getExcelFromSCFirst_nowExcel(string as_file)
		{
			string lsFileName = as_file;
			
			string strConn = "";
			string strSql = "";
			string sheetName = "";
			int i = 0;
			string ls_memo = "";
			
			//-------------------
            string ls_tmpFile = "tmpFile.htm"; //.htm
			string ls_line = "";
	
			//////////////////////
			bool delete_mode = false;
			// Counts inserted rows for the closing message; rows dropped by the filters in the
			// loop are not counted.
			int li_count = 0;
			int li_row = 0;
			
			//------------------ file - read & write
            //파일 삭제
			try 
			{
                //mbs 접근을 막기 위해 html 변환
                System.IO.File.Delete(ls_tmpFile);
                // The temp file is deleted just before this because FileMode.OpenOrCreate does not
                // truncate. Without that delete, bytes from a longer earlier copy would remain
                // after the new content.
                System.IO.FileStream fsRead = new System.IO.FileStream(lsFileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
                System.IO.FileStream fsWrite = new System.IO.FileStream(ls_tmpFile, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);

                // The original is decoded as UTF-8 and the copy is written as UTF-16 through
                // Encoding.Unicode. getExcelFromEPost makes the same conversion but decodes with
                // Encoding.Default instead.
                System.IO.StreamReader rd = new System.IO.StreamReader(fsRead, Encoding.GetEncoding("utf-8"));
                System.IO.StreamWriter sr = new System.IO.StreamWriter(fsWrite, Encoding.Unicode);
                rd.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                sr.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);


                // Peek returns -1 only at end of stream, so every line is read, including a final
                // line with no trailing newline.
                while (rd.Peek() > -1)
                {
                    ls_line = rd.ReadLine();
                    //<tbody>  삭제
                    //<th scope="col">일자</th> 삭제

                    int item_sw = ls_line.IndexOf("<TH scope=col>거래일시</TH>");
                    
                    // item_sw was taken from the raw line before these rewrites. The date header
                    // row starts with <TH and is reduced to a single space here, yet it still
                    // opens the copied table below. Every <TR line becomes a bare <TR> tag,
                    // dropping its attributes.
                    if (ls_line.StartsWith("<TBODY")) ls_line = "";
                    if (ls_line.StartsWith("<TR")) ls_line = "<TR>";
                    if (ls_line.StartsWith("<TH")) ls_line = " ";

                    // Attributes are stripped so cells reach the parser as plain <TD> tags.
                    // Example: <TD data-label="잔액" class=r> loses class=r and then the label,
                    // leaving <TD  >, which a later replacement collapses to <TD>.
                    ls_line = ls_line.Replace("data-label=\"거래일시\"", "");
                    ls_line = ls_line.Replace("class=outAmt", "");
                    ls_line = ls_line.Replace("class=inAmt", "");
                    ls_line = ls_line.Replace("class=r", "");

                    
                    ls_line = ls_line.Replace("data-label=\"찾으신 금액\"", "");
                    ls_line = ls_line.Replace("data-label=\"맡기신 금액\"", "");
                    ls_line = ls_line.Replace("data-label=\"잔액\"", "");
                    ls_line = ls_line.Replace("data-label=\"내역\"", "");
                    ls_line = ls_line.Replace("data-label=\"적요\"", "");
                    ls_line = ls_line.Replace("data-label=\"거래점\"", "");

                    // Removes the HTML comment that emits the currency value; Replace already
                    // removes every occurrence on the line.
                    ls_line = ls_line.Replace("<!--obx:out select=\"$CONTENT_COMMON/currency/@value\"/-->", "");
                    ls_line = ls_line.Replace("<!--obx:out select=\"$CONTENT_COMMON/currency/@value\"/-->", "");
                    ls_line = ls_line.Replace("<!--obx:out select=\"$CONTENT_COMMON/currency/@value\"/-->", "");
                    
                    ls_line = ls_line.Replace("<TD  >", "<TD>");
                    ls_line = ls_line.Replace("<TD >", "<TD>");

                    // The closing tag is lower-cased so that the case-sensitive end test below can
                    // find it.
                    ls_line = ls_line.Replace("</TBODY></TABLE>", "</table>");

                    // Copying starts at the line that held the date header cell. <table> is
                    // prefixed there so the copy forms one table, and delete_mode set to true
                    // means lines are now written.
                    if (item_sw > -1)
                    {
                        ls_line = "<table>" + ls_line;
                        delete_mode = true;
                    }

                    // The end test runs after the write, so the line carrying </table> is copied
                    // before writing stops. Lines before the header and after the table are
                    // dropped. A later header line would switch copying on again.
                    if (delete_mode) sr.WriteLine(ls_line);
                    if (ls_line.IndexOf("</table>") > -1) delete_mode = false;
                   
                }
                // Closing the writer flushes its buffered text into tmpFile.htm. The Jet import
                // below reads that file, so the writer must be closed first.
                rd.Close();
                sr.Close();

                fsRead.Close();
                fsWrite.Close();
            }
			catch (Exception ) 
			{
                // Any failure in the copy step lands here and shows the file-is-open message. Any
                // partial temp copy is removed.
                System.IO.File.Delete(ls_tmpFile);
				
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				return false;
			}
			
			//-----------------

            strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_tmpFile + "\";Extended Properties=\"HTML Import;HDR=NO;IMEX=1\"";


            // HTML Import lets Jet read the copied table as a sheet. HDR=NO returns the first row
            // as data, so columns are addressed by position, and IMEX=1 reads mixed-type columns
            // as text.
            oleDbConnection3.ConnectionString = strConn;
			
			try
			{
				oleDbConnection3.Open();
			}
			catch (Exception )
			{
                System.IO.File.Delete(ls_tmpFile);

                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "자동전표",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				
				return false;
			}
			


			
			// Takes the first entry the provider lists among objects of type TABLE. The copy step
			// builds the temp file around a single table.
			sheetName = oleDbConnection3.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, 
				new object[] {null, null, null, "TABLE"}).Rows[0]["Table_Name"].ToString();
			
			strSql =  " select * from [" + sheetName + "] "; 
			oleDbCommand1 = new OleDbCommand(strSql, oleDbConnection3);
			
			DataSet ds = new DataSet();
			
			using (OleDbDataAdapter dataAdapter = new System.Data.OleDb.OleDbDataAdapter(strSql, oleDbConnection3))
			{
				try
				{
					// A Fill error is reported and ends the import before ds.Tables[0] is read.
					dataAdapter.Fill(ds);
				}
				catch (Exception)
				{
					oleDbConnection3.Close();
					System.IO.File.Delete(ls_tmpFile);

					MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "자동전표",
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

					return false;
				}
			}

			// From here the data lives in the disconnected DataTable, which is why the connection
			// can be closed before the rows are walked.
			DataTable dat = ds.Tables[0];
			
			
			//////////////////////
			dw_list.Reset();

			ls_line = "";
			li_row = 0;
			
			oleDbCommand1.Dispose();
			oleDbConnection3.Close();
			
			////
			int Seq = 0;
			string ls_tmp = "";
			// Redraw stays off while rows are inserted. It is switched back on both after the loop
			// and in the error path.
			dw_list.SetRedrawOff();
			
			try
			{
				foreach (DataRow row in dat.Rows)
				{
				
					Seq = Seq + 1;
				
					// Seq starts at 1, so no row is skipped by position, only a row with a blank
					// date cell. The header line was blanked during the copy step.
					if (Seq >= 1 && row[0].ToString().Trim() != "")
					{
						// A row whose two amount cells both read exactly 0 is skipped and not
						// counted. Cells such as 0원 or a blank cell do not match this test.
						if (row[1].ToString().Trim() == "0" && row[2].ToString().Trim() == "0") continue;		
						
						// InsertRow returns the new row number. Every SetItem call for this
						// transaction uses it, and the error path deletes it.
						li_row = dw_list.InsertRow(0);
						
						dw_list.SetItemDouble(li_row, "bankID", ii_bankID);
						dw_list.SetItemString(li_row, "bankName", is_bank);
						li_count = li_count + 1;
						
						
						//-- [0] 거래일시 : 2023.01.09 11:48:58
						ls_line = row[0].ToString().Trim();
						// Hyphen, slash and dot separators are removed one kind at a time, so all
						// three date styles end up as plain digits.
						ls_line = ls_line.Replace("-","").Trim();
						ls_line = ls_line.Replace("/","").Trim();
						ls_line = ls_line.Replace(".","").Trim();
						
						// Example: 2023.01.09 11:48:58 becomes 20230109 11:48:58; the space sits
						// at index 8, so 20230109 is kept. A six-digit value such as 230109 takes
						// the last branch and becomes 20230109. A value too short for Substring
						// throws and ends the import through the outer catch.
						ls_tmp = ls_line;
						if (ls_line.IndexOf(" ") > 7) ls_tmp = ls_line.Substring(0, 8);
						else if (ls_line.StartsWith("2")) ls_tmp = ls_line.Substring(0, 8);
						else ls_tmp = "20" + ls_line.Substring(0, 6);
						

						dw_list.SetItemString(li_row, "noteDate", ls_tmp);
                        dw_list.SetItemString(li_row, "o_bankdate", ls_tmp); //은행 자료 보관
						
						//////////////////////

						//-- [5] 내용(적요)
						ls_memo = row[5].ToString();
						// The memo cell goes to acquaintance, notememo or both, depending on the
						// checked radio button. With none checked, only o_bankmemo receives it.
						if (radioButtonAcquaintance.Checked == true) 
						{
							dw_list.SetItemString(li_row, "acquaintance", ls_memo);
						} 
						else if (radioButtonNoteMemo.Checked == true) 
						{ 
							dw_list.SetItemString(li_row, "notememo", ls_memo);
						} 
						else if (radioButtonBoth.Checked == true) 
						{
							dw_list.SetItemString(li_row, "acquaintance", ls_memo);
							dw_list.SetItemString(li_row, "notememo", ls_memo);
						}

                        dw_list.SetItemString(li_row, "o_bankmemo", ls_memo); //은행 자료 보관


                        //-- 찾으신금액 => 출금액
                        try
						{
							// Thousands separators, spaces and the won character are stripped, so
							// 1,234,000원 becomes 1234000.
							ls_line = row[1].ToString().Replace(",", "");
							ls_line = ls_line.Replace(" ", "");
							ls_line = ls_line.Replace("원", "");
						}
						catch (Exception err)
						{
                            ls_tmp = err.Message;
							ls_line = "0";
						}
						
						try 
						{
							// Convert.ToInt32 throws on an empty string, on a decimal such as
							// 1000.50 and on values above 2,147,483,647. Each case is caught and
							// the amount counts as 0, so nothing is written for it.
							i = Convert.ToInt32(ls_line);
						}
						catch (Exception err) 
						{
							ls_tmp = err.Message;
							i = 0;
						}

                        // Only a positive withdrawal writes noteMoney and note type 2. Zero or
                        // negative values leave the amount columns untouched.
                        if (i > 0)
                        {
                            dw_list.SetItemDouble(li_row, "noteMoney", i); //받을어음에 입금할 금액
                            dw_list.SetItemString(li_row, "notetype", "2"); //찾으신금액  2: 출금어음
                            dw_list.SetItemDouble(li_row, "o_bankmoney", i); //은행 자료 보관
                        }
                        


						//-- 맡기신금액
						try
						{
							ls_line = row[2].ToString().Replace(",", "");
							ls_line = ls_line.Replace(" ", "");
							ls_line = ls_line.Replace("원", "");
						}
						catch (Exception err) 
						{
                            ls_tmp = err.Message;
                            ls_line = "0";
						}
						
						try
						{
							i = Convert.ToInt32(ls_line);
						}
						catch (Exception err)
						{
                            ls_tmp = err.Message;
                            i = 0;
						}

                        // This check runs after the withdrawal check, so when both cells are
                        // positive the deposit amount and type 1 overwrite the withdrawal values.
                        if (i > 0)
                        {
                            dw_list.SetItemDouble(li_row, "noteMoney", i); //받을어음에 입금할 금액
                            dw_list.SetItemString(li_row, "notetype", "1"); //맡기신금액  1: 입금어음
                            dw_list.SetItemDouble(li_row, "o_bankmoney", i); //은행 자료 보관
                        }

                        //-- [3] 잔액
                        ls_line = row[3].ToString().Replace(",", "");
						ls_line = ls_line.Replace(" ", "");
						ls_line = ls_line.Replace("원", "");
						
						// A blank balance becomes 0. Any other text that is not a whole number
						// makes Convert.ToInt64 throw with no inner try, which aborts the import
						// through the outer catch. Int64 admits balances beyond the Int32 range
						// used for amounts.
						if (ls_line.Trim() == "")
						{
								ls_line = "0";
						}
						dw_list.SetItemDouble(li_row, "bankremain", Convert.ToInt64(ls_line));


                    }

                } // for
            }
			catch (Exception)
			{
                // The temp copy is removed on this path too, because the return skips the delete
                // at the end of the method.
                System.IO.File.Delete(ls_tmpFile);

                // DeleteRow removes only the row being filled when the error happened. Rows
                // completed before it stay in dw_list.
                dw_list.DeleteRow(li_row);
                dw_list.SetRedrawOn();

				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "자동전표",
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				
				
				return false;
			}
			
			// Redraw is restored before Refresh and Invalidate so the repaint shows the inserted
			// rows.
			dw_list.SetRedrawOn();
			
			dw_list.Refresh();
			dw_list.Invalidate();
			
			//------------------ file - read & write
            //파일 삭제
            System.IO.File.Delete(ls_tmpFile);
            // The temp file is removed once its data is held in the DataTable and the connection
            // is closed.
            MessageBox.Show(li_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "자동전표",
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			
			
			
			return true;
		}
		
						

		/// <summary>
		/// Asks for the file through openFileDialog1 and reads it directly, with no temp copy.
		/// Cancelling the dialog returns false without a message.
		/// </summary>
		private bool getExcelFromCiti()
		{
			if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return false;
				
			}
			
			string	lsFileName = openFileDialog1.FileName;
			string strSql = "";
			string ls_line = "";
			string ls_memo = "";
			int i = 0;
			int li_row = 0;
			int li_count = 0;
			
			// HDR=YES makes Jet take the first row as column names, so the row count in the loop
			// starts after that row.
			oleDbConnection3.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + lsFileName + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";
			
			try
			{
				oleDbConnection3.Open();
			}
			catch (Exception)
			{
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "자동전표",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				
				return false;
			}
			
			string sheetName = "";
			
			sheetName = oleDbConnection3.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, 
				new object[] {null, null, null, "TABLE"}).Rows[0]["Table_Name"].ToString();
			
			strSql = " select * from [" + sheetName + "] "; 
			oleDbCommand1 = new OleDbCommand(strSql, oleDbConnection3);
			
			DataSet ds = new DataSet();
			
			using (OleDbDataAdapter dataAdapter = new System.Data.OleDb.OleDbDataAdapter(strSql, oleDbConnection3)) 
			{
				try
				{
					dataAdapter.Fill(ds);
				}
				catch (Exception )
				{
					oleDbConnection3.Close();
					// A Fill failure here closes the connection and returns false without a
					// message, unlike the failure to open above.
					return false;
				}
			}
			

			DataTable dat = ds.Tables[0];
			
			
			//////////////////////
			dw_list.Reset();

			li_row = 0;
			
			oleDbCommand1.Dispose();
			oleDbConnection3.Close();
			
			////
			int Seq = 0;
			string ls_tmp = "";
			dw_list.SetRedrawOff();
			
			///////////------------------
			try
			{
				foreach (DataRow row in dat.Rows) //데이터 로우별 루프문 실행
				{
					Seq = Seq + 1;
					
					// The first six rows after the header are skipped by position. Every later row
					// is inserted and counted, with no blank-cell or zero-amount test.
					if (Seq >= 7)
					{
						// Inserts with InsertRow(1), where getExcelFromSCFirst_nowExcel and
						// getExcelFromDGB pass 0. The returned row number is what the SetItem
						// calls use.
						li_row = dw_list.InsertRow(1);
						
						dw_list.SetItemDouble(li_row, "bankID", ii_bankID);
						dw_list.SetItemString(li_row, "bankName", is_bank);
						
	
						//-- [0] 거래일자				
						ls_line = row[0].ToString().Trim().Replace("-","").Trim().Replace("/","").Trim().Replace(".","").Trim();
						// Only separators are stripped and the value is not cut to 8 characters.
						// For example, 2023-01-09 becomes 20230109, but a time part would stay in
						// noteDate and o_bankdate.
						dw_list.SetItemString(li_row, "noteDate", ls_line);
                        dw_list.SetItemString(li_row, "o_bankdate", ls_line); //은행 자료 보관
						li_count = li_count + 1;


                        ////////////////////

						//-- [3] 내용(적요)
						ls_memo = row[3].ToString();
						// This layout puts the memo in column 3, the withdrawal in 5, the deposit
						// in 6 and the balance in 7.
						if (radioButtonAcquaintance.Checked == true)
						{ 
							dw_list.SetItemString(li_row, "acquaintance", ls_memo);
						}
						else if (radioButtonNoteMemo.Checked == true) 
						{ 
							dw_list.SetItemString(li_row, "notememo", ls_memo);
						}
						else if (radioButtonBoth.Checked == true)
						{
							dw_list.SetItemString(li_row, "acquaintance", ls_memo);
							dw_list.SetItemString(li_row, "notememo", ls_memo);
						}


                        dw_list.SetItemString(li_row, "o_bankmemo", ls_memo); //은행 자료 보관
                        //----------------

                        //----------------
                        try
						{
							// The withdrawal is parsed the same way as in
							// getExcelFromSCFirst_nowExcel: stripped, converted to Int32, set to 0
							// on failure, and written only when positive.
							ls_line = row[5].ToString().Replace(",", "");
							ls_line = ls_line.Replace(" ", "");
							ls_line = ls_line.Replace("원", "");
						}
						catch (Exception err)
						{
                            ls_tmp = err.Message;
                            ls_line = "0";
						}
					
						try
						{
							i = Convert.ToInt32(ls_line);
						}
						catch (Exception err)
						{
							ls_tmp = err.Message;
							i = 0;
						}

                        if (i > 0)
                        {
                            dw_list.SetItemDouble(li_row, "noteMoney", i); //받을어음에 입금할 금액
                            dw_list.SetItemString(li_row, "notetype", "2"); //찾으신금액  2: 출금어음
                            dw_list.SetItemDouble(li_row, "o_bankmoney", i); //은행 자료 보관

                        }

                        try
						{
							ls_line = row[6].ToString().Replace(",", "");
							ls_line = ls_line.Replace(" ", "");
							ls_line = ls_line.Replace("원", "");
						}
						catch (Exception err)
						{
                            ls_tmp = err.Message;
                            ls_line = "0";
						}
													
						try
						{
							i = Convert.ToInt32(ls_line);
						}
						catch (Exception err)
						{
                            ls_tmp = err.Message;
                            i = 0;
						}

                        if (i > 0)
                        {
                            // Because the deposit comes second, a row with both amounts positive
                            // keeps the deposit and type 1.
                            dw_list.SetItemDouble(li_row, "noteMoney", i); //받을어음에 입금할 금액
                            dw_list.SetItemString(li_row, "notetype", "1"); //맡기신금액  1: 입금어음
                            dw_list.SetItemDouble(li_row, "o_bankmoney", i); //은행 자료 보관

                        }
                        //------------------
                        ls_line = row[7].ToString().Replace(",", "");
						ls_line = ls_line.Replace(" ", "");
						ls_line = ls_line.Replace("원", "");
					
						if (ls_line.Trim() == "")
						{
							ls_line = "0";
						}
						// As in the other layouts, a non-numeric balance throws here and ends the
						// import through the catch below.
						dw_list.SetItemDouble(li_row, "bankremain", Convert.ToInt64(ls_line));
						
					}
				}
			}
			catch (Exception)
			{
				// Only the row in progress is removed; rows inserted before the failure stay in
				// dw_list.
				dw_list.DeleteRow(li_row);
				dw_list.SetRedrawOn();
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "자동전표",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			
			dw_list.SetRedrawOn();
			
			dw_list.Refresh();
			dw_list.Invalidate();
			
			MessageBox.Show(li_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "자동전표",
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			
			return true;
		}


		/// <summary>
		/// Reads the chosen file directly, like getExcelFromCiti, but takes the second table the
		/// provider lists rather than the first.
		/// </summary>
		private bool getExcelFromDGB()
		{


			if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return false;
			}
			
			string	lsFileNameDGB = openFileDialog1.FileName;
			string strSql = "";
			string sheetName = "";
			int li_money = 0;
			int li_count = 0;

            // ls_tmpFile here is simply the chosen path. No copy is made, so nothing is deleted
            // afterwards.
            string ls_tmpFile = lsFileNameDGB;
            oleDbConnection3.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_tmpFile + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

            try
            {
                oleDbConnection3.Open();
            }
            catch (Exception)
            {
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "자동전표",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }

            // Rows[1] requires at least two tables in the file; with only one, the indexer throws
            // an IndexOutOfRangeException.
            sheetName = oleDbConnection3.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
                new object[] { null, null, null, "TABLE" }).Rows[1]["Table_Name"].ToString();
			
			strSql =  " select * from [" + sheetName + "] "; 
			oleDbCommand1 = new OleDbCommand(strSql, oleDbConnection3);
			
			DataSet ds = new DataSet();
			
			using (OleDbDataAdapter dataAdapter = new System.Data.OleDb.OleDbDataAdapter(strSql, oleDbConnection3))
			{
				try
				{
					dataAdapter.Fill(ds);
				}
				catch (Exception)
				{
					oleDbConnection3.Close();
					return false;
				}
			}

			DataTable dat = ds.Tables[0];
			
			
			//////////////////////
			dw_list.Reset();

			string ls_codatMemo = "";
			int Seq = 0;
			
			oleDbCommand1.Dispose();
			oleDbConnection3.Close();
			
			////
			
			int rtnvalue = 0;
			string ls_tmp= "";
			dw_list.SetRedrawOff();
			
			///////////------------------
			try
			{
				foreach (DataRow row in dat.Rows)
				{
				
					Seq = Seq + 1;
				
					// Seq >= 2 drops the first data row after the header, and rows with a blank
					// column 1 are skipped without being counted. There is no test for two zero
					// amounts in this layout.
					if (Seq >= 2 && row[1].ToString().Trim() != "")
					{
						rtnvalue = dw_list.InsertRow(0);

                        dw_list.SetItemDouble(rtnvalue, "bankID", ii_bankID);
						dw_list.SetItemString(rtnvalue, "bankName", is_bank);
						li_count = li_count + 1;

						
						//-- 거래일
						ls_codatMemo = row[1].ToString().Trim();
						// ls_codatMemo is reused in turn for the date, the memo, both amounts and
						// the balance. The date gets the same 8-character cut as in
						// getExcelFromSCFirst_nowExcel.
						ls_codatMemo = ls_codatMemo.Replace("-", "").Trim();
						ls_codatMemo = ls_codatMemo.Replace("/", "").Trim();
						ls_codatMemo = ls_codatMemo.Replace(".", "").Trim();
						ls_tmp = ls_codatMemo;
						
						if (ls_codatMemo.IndexOf(" ") > 7) ls_tmp = ls_codatMemo.Substring(0, 8);
						else if (ls_codatMemo.StartsWith("2")) ls_tmp = ls_codatMemo.Substring(0, 8);
						else ls_tmp = "20" + ls_codatMemo.Substring(0, 6);
						
						dw_list.SetItemString(rtnvalue, "noteDate", ls_tmp);
                        dw_list.SetItemString(rtnvalue, "o_bankdate", ls_tmp); //은행 자료 보관


                        ///////////////////
                        
						//-- 적요사항
						ls_codatMemo = row[6].ToString();
						// This layout puts the date in column 1, the withdrawal in 3, the deposit
						// in 4, the balance in 5 and the memo in 6.
						if (radioButtonAcquaintance.Checked == true)
						{ 
							dw_list.SetItemString(rtnvalue, "acquaintance", ls_codatMemo);  //요약내역
						}
						else if (radioButtonNoteMemo.Checked == true)
						{
							dw_list.SetItemString(rtnvalue, "notememo", ls_codatMemo);  //난적사항
						}
						else if (radioButtonBoth.Checked == true)
						{
							dw_list.SetItemString(rtnvalue, "acquaintance", ls_codatMemo);  //요약내역
							dw_list.SetItemString(rtnvalue, "notememo", ls_codatMemo);  //난적사항
						}

                        dw_list.SetItemString(rtnvalue, "o_bankmemo", ls_codatMemo);  //은행 자료 보관


                        //---------------
                        try
						{
							ls_codatMemo = row[3].ToString().Replace(",", "");
							ls_codatMemo = ls_codatMemo.Replace(" ", "");
							ls_codatMemo = ls_codatMemo.Replace("원", "");
						}
						catch (Exception err)
						{
                            ls_tmp = err.Message;
                            ls_codatMemo = "0";
						}
						
						try
						{
							li_money = Convert.ToInt32(ls_codatMemo);
						}
						catch (Exception err)
						{
                            ls_tmp = err.Message;
                            li_money = 0;
						}

                        if (li_money > 0)
                        {
                            dw_list.SetItemDouble(rtnvalue, "noteMoney", li_money); //받을어음에 입금할 금액
                            dw_list.SetItemString(rtnvalue, "notetype", "2"); //찾으신금액  2: 출금어음
                            dw_list.SetItemDouble(rtnvalue, "o_bankmoney", li_money); //은행 자료 보관

                        }
                        try
						{
							ls_codatMemo = row[4].ToString().Replace(",", "");
							ls_codatMemo = ls_codatMemo.Replace(" ", "");
							ls_codatMemo = ls_codatMemo.Replace("원", "");
						}
						catch (Exception err)
						{
                            ls_tmp = err.Message;
                            ls_codatMemo = "0";
						}
						
						try
						{
							li_money = Convert.ToInt32(ls_codatMemo);
						}
						catch (Exception err)
						{
                            ls_tmp = err.Message;
                            li_money = 0;
						}

                        // The deposit is checked after the withdrawal, so it overwrites the
                        // withdrawal when both are positive.
                        if (li_money > 0)
                        {
                            dw_list.SetItemDouble(rtnvalue, "noteMoney", li_money); //받을어음에 입금할 금액
                            dw_list.SetItemString(rtnvalue, "notetype", "1"); //맡기신금액  1: 입금어음
                            dw_list.SetItemDouble(rtnvalue, "o_bankmoney", li_money); //은행 자료 보관
                        }
                        ls_codatMemo = row[5].ToString().Replace(",", "");
						ls_codatMemo = ls_codatMemo.Replace(" ", "");
						ls_codatMemo = ls_codatMemo.Replace("원", "");
						if (ls_codatMemo.Trim() == "")
						{
							ls_codatMemo = "0";
						}
						// A blank balance becomes 0; other non-numeric text throws into the catch
						// below.
						dw_list.SetItemDouble(rtnvalue, "bankremain", Convert.ToInt64(ls_codatMemo));


                    }
                }
			}
			catch (Exception)
			{
				// rtnvalue holds the row in progress, as li_row does in the other methods.
				dw_list.DeleteRow(rtnvalue);
				dw_list.SetRedrawOn();
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "자동전표",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				
				
				return false;
			}
			
			dw_list.SetRedrawOn();
			dw_list.Refresh();
			dw_list.Invalidate();

			MessageBox.Show(li_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "자동전표",
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			
			return true;
		}

        /// <summary>
        /// Copies the chosen file into tmpFile.htm, decoding with Encoding.Default and writing
        /// UTF-16, and then imports the copy. Cancelling the dialog returns false.
        /// </summary>
        private bool getExcelFromEPost()
        {


            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }

            string lsFileNameEpost = openFileDialog1.FileName;

            string strSql = "";
            string sheetName = "";
            string ls_memo = "";
            string ls_tmpFile = "tmpFile.htm"; //.htm
            string ls_line = "";
            bool delete_mode = false;
            int li_count = 0;
            // delete_mode is set to true before the loop and never changed, so every line is
            // copied unchanged and only the encoding differs.
            delete_mode = true;
            //----------------- file - read & write
            try
            {
                // Deleted first for the same reason as in getExcelFromSCFirst_nowExcel:
                // OpenOrCreate would otherwise keep stale trailing bytes.
                System.IO.File.Delete(ls_tmpFile);
                System.IO.FileStream fsRead = new System.IO.FileStream(lsFileNameEpost, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);                            
                System.IO.FileStream fsWrite = new System.IO.FileStream(ls_tmpFile, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);

                System.IO.StreamReader rd = new System.IO.StreamReader(fsRead, Encoding.Default);
                System.IO.StreamWriter sr = new System.IO.StreamWriter(fsWrite, Encoding.Unicode);
                rd.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                sr.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

                while (rd.Peek() > -1)
                {
                    ls_line = rd.ReadLine();

                    //-------------------
                    if (delete_mode) sr.WriteLine(ls_line);
                }
                rd.Close();
                sr.Close();

                fsRead.Close();
                fsWrite.Close();
            }
            catch (Exception)
            {
                System.IO.File.Delete(ls_tmpFile);

                MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "자동전표",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }



            // HDR=YES makes the first row the column names, so the skip count in the loop starts
            // after it.
            oleDbConnection3.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_tmpFile + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";
                                
            try
            {
                oleDbConnection3.Open();
            }
            catch (Exception)
            {
                System.IO.File.Delete(ls_tmpFile);

                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "자동전표",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                
                return false;
            }



            sheetName = oleDbConnection3.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
                new object[] { null, null, null, "TABLE" }).Rows[0]["Table_Name"].ToString();

            strSql = " select * from [" + sheetName + "] ";
            oleDbCommand1 = new OleDbCommand(strSql, oleDbConnection3);

            DataSet ds = new DataSet();

            using (OleDbDataAdapter dataAdapter = new System.Data.OleDb.OleDbDataAdapter(strSql, oleDbConnection3))
            {
                try
                {
                    dataAdapter.Fill(ds);
                }
                catch (Exception)
                {
                    // A Fill failure removes the temp copy and returns false without a message.
                    oleDbConnection3.Close();
                    System.IO.File.Delete(ls_tmpFile);
                    return false;
                }
            }

            DataTable dat = ds.Tables[0];


            //////////////////////
            dw_list.Reset();

            ls_line = "";
            int Seq = 0;

            oleDbCommand1.Dispose();
            oleDbConnection3.Close();

            ////

            int i = 0;
            int li_row = 0;
            string ls_tmp = "";
            dw_list.SetRedrawOff();

            ///////////------------------
            try
            {
                foreach (DataRow row in dat.Rows)
                {
                    Seq = Seq + 1;
           
                    // Nine rows after the header are skipped by position. After that, a row needs
                    // a non-blank column 0, and rows whose two amount cells both read exactly 0
                    // are skipped.
                    if (Seq >= 10 && row[0].ToString().Trim() != "")
                    {
                        if (row[2].ToString().Trim() == "0" && row[3].ToString().Trim() == "0") continue;

                        li_row = dw_list.InsertRow(1);

                        dw_list.SetItemDouble(li_row, "bankID", ii_bankID);
                        dw_list.SetItemString(li_row, "bankName", is_bank);
                        li_count = li_count + 1;


                        //-- [0] 거래일자				
						ls_line = row[0].ToString().Trim().Replace("-","").Trim().Replace("/","").Trim().Replace(".","").Trim();
                        
                        ls_tmp = ls_line;
                        if (ls_line.IndexOf(" ") > 7) ls_tmp = ls_line.Substring(0, 8);
                        else if (ls_line.StartsWith("2")) ls_tmp = ls_line.Substring(0, 8);
                        else ls_tmp = "20" + ls_line.Substring(0, 6);


                        dw_list.SetItemString(li_row, "noteDate", ls_tmp);
                        dw_list.SetItemString(li_row, "o_bankdate", ls_tmp); //은행 자료 보관
                        ////////////////////

                        //-- [5] 내용(적요)
                        ls_memo = row[5].ToString();
                        // This layout puts the date in column 0, the deposit in 2, the withdrawal
                        // in 3, the balance in 4 and the memo in 5.
                        if (radioButtonAcquaintance.Checked == true) 
                        {
                            dw_list.SetItemString(li_row, "acquaintance", ls_memo);
                        } 
                        else if (radioButtonNoteMemo.Checked == true) 
                        { 
                            dw_list.SetItemString(li_row, "notememo", ls_memo);
                        } 
                        else if (radioButtonBoth.Checked == true) 
                        {
                            dw_list.SetItemString(li_row, "acquaintance", ls_memo);
                            dw_list.SetItemString(li_row, "notememo", ls_memo);
                        }

                        dw_list.SetItemString(li_row, "o_bankmemo", ls_memo); //은행 자료 보관


                        //-- 찾으신금액 => 출금액
                        try
						{
							// The withdrawal is read from column 3 before the deposit in column 2,
							// so a row with both amounts positive ends up with the deposit and
							// type 1.
							ls_line = row[3].ToString().Replace(",", "");
							ls_line = ls_line.Replace(" ", "");
							ls_line = ls_line.Replace("원", "");
						}
						catch (Exception err)
						{
                            ls_tmp = err.Message;
                            ls_line = "0";
						}
						
						try
						{
							i = Convert.ToInt32(ls_line);
						}
						catch (Exception err)
						{
                            ls_tmp = err.Message;
                            i = 0;
						}

                        if (i > 0)
                        {
                            dw_list.SetItemDouble(li_row, "noteMoney", i); //받을어음에 입금할 금액
                            dw_list.SetItemString(li_row, "notetype", "2"); //찾으신금액  2: 출금어음
                            dw_list.SetItemDouble(li_row, "o_bankmoney", i); //은행 자료 보관
                        }



                        //-- 맡기신금액
                        try
						{
							ls_line = row[2].ToString().Replace(",", "");
							ls_line = ls_line.Replace(" ", "");
							ls_line = ls_line.Replace("원", "");
						}
						catch (Exception err)
						{
                            ls_tmp = err.Message;
                            ls_line = "0";
						}
						
						try
						{
							i = Convert.ToInt32(ls_line);
						}
						catch (Exception err)
						{
                            ls_tmp = err.Message;
                            i = 0;
						}

                        if (i > 0)
                        {
                            dw_list.SetItemDouble(li_row, "noteMoney", i); //받을어음에 입금할 금액
                            dw_list.SetItemString(li_row, "notetype", "1"); //맡기신금액  1: 입금어음
                            dw_list.SetItemDouble(li_row, "o_bankmoney", i); //은행 자료 보관
                        }

                        //-- [4] 잔액
                        ls_line = row[4].ToString().Replace(",", "");
                        ls_line = ls_line.Replace(" ", "");
                        ls_line = ls_line.Replace("원", "");

                        // A blank balance becomes 0; any other non-numeric text makes
                        // Convert.ToInt64 throw into the outer catch.
                        if (ls_line.Trim() == "")
                        {
                            ls_line = "0";
                        }
                        dw_list.SetItemDouble(li_row, "bankremain", Convert.ToInt64(ls_line));


                    }

                } // for
            }
            catch (Exception)
            {
                // The temp copy is removed here because the return skips the delete that follows
                // the loop.
                System.IO.File.Delete(ls_tmpFile);

                dw_list.DeleteRow(li_row);
                dw_list.SetRedrawOn();

                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "자동전표",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }

            dw_list.SetRedrawOn();

            dw_list.Refresh();
            dw_list.Invalidate();

            //------------------ file - read & write
            //파일 삭제
            System.IO.File.Delete(ls_tmpFile);
            
            // li_count counts only rows that passed the position and blank-cell filters and the
            // zero-amount test.
            MessageBox.Show(li_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "자동전표",
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            return true;
        }

		#endregion		

	}
}
