/*
 * Imports bank transaction spreadsheets into the dw_list DataWindow, with one parser for each bank
 * statement layout. Each importer gets a file path from openFileDialog1 and opens it through the
 * shared oleDbConnection3, trying the Jet provider first and then the ACE provider. It reads the
 * first listed sheet into an in-memory DataSet and closes the connection. It then clears dw_list
 * and inserts one grid row per transaction, with the date, memo, amount, in/out type and balance,
 * tagged with ii_bankID and is_bank. The Shinhan entry point inspects the file's bytes to choose
 * the company or personal layout, and the personal parser falls back to the company parser when a
 * row fails. SaveAsNewFile re-saves a tab-delimited text file through Excel under a "_t" suffix,
 * which is the name the Hana importer deletes.
 */
using Sybase.DataWindow;
using System;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace garreDex
{
    public partial class uc_main : UserControl
    {
        /// <summary>
        /// 하나 엑셀파일 불러오기
        /// </summary>
        /// <returns></returns>
        private bool getExcelFromHana()
        {
            // Returns false on cancel, on any connection or Fill failure, and when a row throws;
            // it returns true only after the whole sheet has been loaded. Cancelling here leaves
            // dw_list as it was.
            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }

            string as_file = openFileDialog1.FileName;
            string strSQL = "";
            string part1 = "" , part2, part3 = "";
            int nindex = 0;
            string cont = "";
            // ril_index counts the inserted grid rows and is the number shown in the closing
            // message. cont holds the memo text of the current row.
            int ril_index = 0;
            // This is the same path SaveAsNewFile writes (source name plus "_t"). Every return
            // after a file is chosen deletes it first, and File.Delete does nothing when the file
            // does not exist.
            string filename = as_file + "_t";

            // With HDR=NO the sheet's first row comes back as data, so the row counter below
            // matches sheet row numbers starting at 1. IMEX=1 makes the provider read columns with
            // mixed content as text.
            oleDbConnection3.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + as_file + "\";" +
                                          "Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";
            try
            {
                oleDbConnection3.Open();
            }
            catch (Exception ex)
            {
                // This is the second attempt: the same Excel 8.0 properties, but through the ACE
                // 12.0 provider. Each failure is shown to the user under its own caption (Hana1 to
                // Hana3) before the next attempt.
                MessageBox.Show(ex.Message, "Hana1");
                oleDbConnection3.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + as_file + "\";" +
                                          "Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";
                try
                {
                    oleDbConnection3.Open();
                }
                catch (Exception ex2)
                {
                    MessageBox.Show(ex2.Message, "Hana2");
                    // When the ACE error text contains the provider's Korean external-table-format
                    // message, the file is retried as the Excel 12.0 format. Matching on message
                    // text only works with a Korean-language provider message.
                    if ( ex2.Message.IndexOf("외부 테이블 형식") > -1)
                    {
                        oleDbConnection3.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + as_file + "\";" +
                          "Extended Properties=\"Excel 12.0;IMEX=1;HDR=NO;\"";
                        try
                        {
                            oleDbConnection3.Open();
                        } catch (Exception ex3)
                        {
                            MessageBox.Show(ex3.Message, "Hana3");
                        }
                    } 
                    else if ( ex2.Message.IndexOf("12.0") > -1)
                    {
                        // An error mentioning "12.0" sends the user to AccessDatabaseEngine.exe,
                        // launched from the application folder. If the launch fails, that is only
                        // reported. The user is told to import again after the install, and this
                        // call then ends at the state check below because the connection is still
                        // closed.
                        oleDbConnection3.Close();
                        string filepath = Application.StartupPath + "\\AccessDatabaseEngine.exe";
                        try
                        {
                            Process proc = Process.Start(filepath);
                        }
                        catch ( Exception ex4)
                        {
                            MessageBox.Show(ex4.Message, "Hana4");
                        }

                        MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }

                    System.IO.File.Delete(filename);
                    
                    // The import continues only if one of the retries actually opened the
                    // connection; otherwise it returns false.
                    if (oleDbConnection3.State != ConnectionState.Open)
                        return false;

                }
            }
            
            // With the restriction "TABLE", the schema rowset lists the workbook's sheets, and
            // only the name in its first row is used, so later sheets are never read. The name is
            // wrapped in brackets because sheet names such as Sheet1$ are not plain identifiers.
            strSQL = oleDbConnection3.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows[0]["Table_Name"].ToString();
            
            strSQL = " select * from [" + strSQL + "] ";
            oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection3);
            
            DataSet dsexcel = new DataSet();
            
            using ( OleDbDataAdapter oleDbAdapter = new OleDbDataAdapter(strSQL, oleDbConnection3))
            {
                try
                {
                    // Fill uses the already open connection and leaves it open. On failure the
                    // user sees Hana5 and the method returns false before dw_list is touched.
                    oleDbAdapter.Fill(dsexcel);
                    
                }
                catch (Exception ex3)
                {
                    MessageBox.Show(ex3.Message, "Hana5");
                    oleDbConnection3.Close();
                    System.IO.File.Delete(filename);
                    return false;
                }
            }

            // With HDR=NO the columns have generated names, which is why every cell below is read
            // by index.
            DataTable dtTest = dsexcel.Tables[0];

            // Existing grid rows are cleared only now, after the sheet was read, so a failed open
            // keeps the previous contents.
            this.dw_list.Reset();

            int ll_row = 0;
            int li_year = System.DateTime.Now.Year;

            oleDbCommand1.Dispose();
            // The connection is closed before the loop, because every row is read from the
            // in-memory DataTable.
            oleDbConnection3.Close();

            // nblankcnt is the 1-based sheet row of the current DataRow. cancelslow selects
            // between the two column layouts handled in the loop.
            int nblankcnt = 0;
            bool cancelslow = false;

            // Redraw stays off during the loop so the DataWindow does not repaint after every
            // inserted row. It is turned back on after the loop and when a row fails.
            this.dw_list.SetRedrawOff();

            try
            {
                foreach (DataRow dr in dtTest.Rows)
                {
                    nblankcnt++;
                    
                    // If the first cell of sheet row 2 is the "거래일시" header, every row is parsed
                    // with the second layout in the else branch. The flag is only ever set here
                    // and is never cleared.
                    if( nblankcnt == 2 && dr[0].ToString() == "거래일시")
                    {
                        cancelslow = true;
                    }

                    if ( cancelslow == false)
                    {
                    
                        // First layout: sheet rows 7 and below are imported when column 1 is
                        // non-blank and column 2 is not "합계". Spaces are removed before both
                        // comparisons, so a spaced-out totals label is still skipped.
                        if (nblankcnt >= 7 && dr[1].ToString().Replace(" ", "") != "" && dr[2].ToString().Replace(" ", "") != "합계")
                        {
                            // InsertRow(1) inserts before the current first row, so ll_row is the
                            // top row. The grid therefore ends up in reverse sheet order, with the
                            // sheet's last transaction at the top.
                            ll_row = this.dw_list.InsertRow(1);
                            ril_index++;
                            this.dw_list.SetItemDouble(ll_row, "bankID", ii_bankID);
                            this.dw_list.SetItemString(ll_row, "bankName", is_bank);
                            // Removing "/" and "-" and taking 8 characters turns "YYYY/MM/DD
                            // hh:mm" into "YYYYMMDD". A first cell shorter than 8 characters after
                            // removal makes Substring throw, which aborts the import through the
                            // outer catch.
                            this.dw_list.SetItemString(ll_row, "noteDate", dr[0].ToString().Replace("/", "").Replace("-", "").Substring(0, 8));
                            this.dw_list.SetItemString(ll_row, "o_bankdate", dr[0].ToString().Replace("/", "").Replace("-", "").Substring(0, 8));
                            cont = dr[2].ToString();
                            // The memo goes to acquaintance, notememo or both, depending on the
                            // radio buttons. If none is checked, only o_bankmemo receives it.
                            if (radioButtonAcquaintance.Checked)
                            {
                                this.dw_list.SetItemString(ll_row, "acquaintance", cont);
                            }
                            else if (radioButtonNoteMemo.Checked)
                            {
                                this.dw_list.SetItemString(ll_row, "notememo", cont);
                            }
                            else if (radioButtonBoth.Checked)
                            {
                                this.dw_list.SetItemString(ll_row, "acquaintance", cont);
                                this.dw_list.SetItemString(ll_row, "notememo", cont);
                            }
                            this.dw_list.SetItemString(ll_row, "o_bankmemo", cont);
                            try
                            {
                                // Column 3 is the first amount. For example, "12,000 원" loses its
                                // commas, spaces and "원" to give "12000", which parses to 12000
                                // and sets notetype "2".
                                strSQL = dr[3].ToString().Replace(",", "");
                                strSQL = strSQL.Replace(" ", "");
                                strSQL = strSQL.Replace("원", "");
                            }
                            catch (Exception ex)
                            {
                                part3 = ex.Message;
                                strSQL = "0";
                            }
                            try
                            {
                                // Empty text, decimals such as "10.5", and values beyond the Int32
                                // range fail to parse and become 0. Zero or negative amounts leave
                                // noteMoney unset.
                                nindex = Convert.ToInt32(strSQL);
                            }
                            catch(Exception ex)
                            {
                                part3 = ex.Message;
                                nindex = 0;
                            }
                            if(nindex > 0)
                            {
                                this.dw_list.SetItemDouble(ll_row, "noteMoney", nindex );
                                this.dw_list.SetItemString(ll_row, "notetype", "2");
                                this.dw_list.SetItemDouble(ll_row, "o_bankmoney", nindex); 
                            }
                            // nindex is cleared so that column 3's value cannot carry over into
                            // the column 4 check.
                            nindex = 0;
                            try
                            {
                                // Column 4 is the second amount and sets notetype "1". When both
                                // columns hold a positive value, this one overwrites the values
                                // written from column 3.
                                strSQL = dr[4].ToString().Replace(",", "");
                                strSQL = strSQL.Replace(" ", "");
                                strSQL = strSQL.Replace("원", "");
                            }
                            catch (Exception ex)
                            {
                                part3 = ex.Message;
                                strSQL = "0";
                            }

                            try
                            {
                                nindex = Convert.ToInt32(strSQL);
                            }
                            catch (Exception ex)
                            {
                                part3 = ex.Message;
                                nindex = 0;
                            }
                            if (nindex > 0)
                            {
                                this.dw_list.SetItemDouble(ll_row, "noteMoney", nindex);
                                this.dw_list.SetItemString(ll_row, "notetype", "1");
                                this.dw_list.SetItemDouble(ll_row, "o_bankmoney", nindex);
                            }
                            // The balance comes from column 5 and is not guarded by a try, so a
                            // non-integer balance reaches the outer catch and stops the whole
                            // import.
                            strSQL = dr[5].ToString().Replace(",", "");
                            strSQL = strSQL.Replace(" ", "");
                            strSQL = strSQL.Replace("원", "");

                            if (strSQL.Trim() == "")
                            {
                                strSQL = "0";
                            }

                            if ( strSQL.Trim() == "-")
                            {
                                strSQL = "0";
                            }

                            // Any single remaining character, including a single digit, becomes
                            // "0". This also covers the blank and "-" cases above; for example, a
                            // balance of "7" is stored as 0.
                            if ( strSQL.Trim().Length == 1)
                            {
                                strSQL = "0";
                            }

                            this.dw_list.SetItemDouble(ll_row, "bankremain", Convert.ToInt64(strSQL));
                        
                        }

                    } else {

                        // Second layout: every sheet row from 7 down with a non-blank first cell
                        // is imported. There is no check for a totals label.
                        if ( nblankcnt >= 7 && dr[0].ToString().Trim() != "")
                        {
                            ll_row = this.dw_list.InsertRow(1);
                            ril_index++;
                            this.dw_list.SetItemDouble(ll_row, "bankID", ii_bankID);
                            this.dw_list.SetItemString(ll_row, "bankName", is_bank);
                            this.dw_list.SetItemString(ll_row, "noteDate", dr[0].ToString().Replace("/", "").Replace("-", "").Substring(0, 8));
                            this.dw_list.SetItemString(ll_row, "o_bankdate", dr[0].ToString().Replace("/", "").Replace("-", "").Substring(0, 8));
                            cont = dr[2].ToString();

                            if (radioButtonAcquaintance.Checked)
                            {
                                this.dw_list.SetItemString(ll_row, "acquaintance", cont);
                            }
                            else if (radioButtonNoteMemo.Checked)
                            {
                                this.dw_list.SetItemString(ll_row, "notememo", cont);
                            }
                            else if (radioButtonBoth.Checked)
                            {
                                this.dw_list.SetItemString(ll_row, "acquaintance", cont);
                                this.dw_list.SetItemString(ll_row, "notememo", cont);
                            }
                            this.dw_list.SetItemString(ll_row, "o_bankmemo", cont);
                            try
                            {
                                strSQL = dr[3].ToString().Replace(",", "");
                                strSQL = strSQL.Replace(" ", "");
                                strSQL = strSQL.Replace("원", "");
                            }
                            catch (Exception ex)
                            {
                                part3 = ex.Message;
                                strSQL = "0";
                            }
                            try
                            {
                                nindex = Convert.ToInt32(strSQL);
                            }
                            catch (Exception ex)
                            {
                                part3 = ex.Message;
                                nindex = 0;
                            }
                            if (nindex > 0)
                            {
                                this.dw_list.SetItemDouble(ll_row, "noteMoney", nindex);
                                this.dw_list.SetItemString(ll_row, "notetype", "2");
                                this.dw_list.SetItemDouble(ll_row, "o_bankmoney", nindex);
                            }
                            nindex = 0;
                            try
                            {
                                strSQL = dr[4].ToString().Replace(",", "");
                                strSQL = strSQL.Replace(" ", "");
                                strSQL = strSQL.Replace("원", "");
                            }
                            catch (Exception ex)
                            {
                                part3 = ex.Message;
                                strSQL = "0";
                            }

                            try
                            {
                                nindex = Convert.ToInt32(strSQL);
                            }
                            catch (Exception ex)
                            {
                                part3 = ex.Message;
                                nindex = 0;
                            }
                            if (nindex > 0)
                            {
                                this.dw_list.SetItemDouble(ll_row, "noteMoney", nindex);
                                this.dw_list.SetItemString(ll_row, "notetype", "1");
                                this.dw_list.SetItemDouble(ll_row, "o_bankmoney", nindex);
                            }
                            // Here only commas are stripped from the balance. Leftover spaces or
                            // "원" make Convert.ToInt64 fail, and the try below stores 0 instead of
                            // aborting the import.
                            strSQL = dr[5].ToString().Replace(",", "");
                            if (strSQL.Trim() == "-")
                            {
                                strSQL = "0";
                            }
                            if (strSQL.Trim() == "")
                            {
                                strSQL = "0";
                            }
                            if (strSQL.Trim().Length == 1)
                            {
                                strSQL = "0";
                            }

                            long nremain = 0;

                            try
                            {
                                nremain = Convert.ToInt64(strSQL);
                            } 
                            catch ( Exception ex) {
                                part3 = ex.Message;
                                nremain = 0;
                            }

                            this.dw_list.SetItemDouble(ll_row, "bankremain", nremain );
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // strSQL still holds the last amount or balance text that was parsed, so it and
                // its length are shown. The caption carries nblankcnt, which identifies the
                // failing sheet row.
                MessageBox.Show("data:" + strSQL  + "&length:" + strSQL.Length.ToString() );
                MessageBox.Show("[" + strSQL + "]" + ex.Message, "Hana_chk" + nblankcnt.ToString() ); 
                // Only row ll_row is deleted. Rows inserted for earlier sheet rows stay in
                // dw_list.
                this.dw_list.DeleteRow(ll_row);
                this.dw_list.SetRedrawOn();
                System.IO.File.Delete(filename);
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "오토노트"
, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            System.IO.File.Delete(filename);

            // Redraw is switched back on, and Refresh and Invalidate then repaint the grid once
            // with all inserted rows.
            this.dw_list.SetRedrawOn();
            this.dw_list.Refresh();
            this.dw_list.Invalidate(false);

            // ril_index reports how many grid rows were inserted.
            MessageBox.Show(ril_index.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "오토노트"
            , MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
         
        }
        /// <summary>
        /// 엑셀 SaveAs로 재저장
        /// </summary>
        /// <param name="ExcelFile"></param>
        public static void SaveAsNewFile( string ExcelFile )
        {
            // Missing.Value is passed for every optional interop argument, so Excel uses its
            // default for each.
            object Nothing = System.Reflection.Missing.Value;

            // Open the Workbook containing the file as text. 
            Microsoft.Office.Interop.Excel.ApplicationClass Excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
            // In order, the arguments are: Windows origin, start at row 1, delimited parsing,
            // double-quote qualifier, consecutive delimiters off, tab on, and semicolon, comma,
            // space and other off. The text is therefore split on tabs only.
            Excel.Workbooks.OpenText(ExcelFile,
            Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, 1, Microsoft.Office.Interop.Excel.XlTextParsingType.xlDelimited,
            Microsoft.Office.Interop.Excel.XlTextQualifier.xlTextQualifierDoubleQuote, false, true, false, false,
            false, false, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing);
            // OpenText makes the opened workbook the active one, which is how it is reached here.
            var book = Excel.ActiveWorkbook;
            // The copy is written next to the source with "_t" appended, in the xlWorkbookNormal
            // binary workbook format. The source file itself is not changed.
            book.SaveAs(ExcelFile + "_t", Microsoft.Office.Interop.Excel.XlFileFormat.xlWorkbookNormal, Nothing, Nothing, Nothing, Nothing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Nothing, Nothing, Nothing, Nothing, Nothing);
            book.Close(false, Nothing, Nothing); // Close(SaveChanges, Filename, RouteWorkbook)
            // Quit ends the Excel instance created above once the copy has been written and the
            // book closed.
            Excel.Quit();
        }

        
        /// <summary>
        /// 신한 엑셀파일 불러오기 (파일 형식에 따라 기업용/개인용 구분)
        /// </summary>
        /// <returns></returns>
        private bool getExcelFromSH()
        {
            // The Shinhan entry point returns false on cancel or when the file cannot be read.
            // Otherwise it returns true after dispatching to a layout importer, whatever that
            // importer returns.
            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }

            string as_file = openFileDialog1.FileName;

            bool compchk = false;

            //파일형 확인하여 구분.
            try
            {
                // The file is opened read-only and decoded as big-endian UTF-16 text, then scanned
                // line by line. The scan stops at the first line containing the spaced
                // "SummaryInformation" marker.
                FileStream fs = new FileStream(as_file, FileMode.OpenOrCreate, FileAccess.Read);
                StreamReader r = new StreamReader(fs, System.Text.Encoding.BigEndianUnicode);

                r.BaseStream.Seek(0, SeekOrigin.Begin);
                while (r.Peek() > -1)
                {
                    string line = r.ReadLine();
                    if (line.IndexOf("S u m m a r y I n f o r m a t i o n") > -1)
                    {
                        compchk = true;
                        break;
                    }
                }

                r.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                // Any exception while scanning is reported as the file being open in another
                // program, and nothing is imported.
                MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오."
                        , "오토노트"
                        , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The marker selects the company layout. Otherwise the personal layout is used, which
            // itself falls back to the company layout when a row fails.
            if (compchk == true)
            {
                this.getExcelFromSH_Company(as_file);
            }
            else
            {
                this.getExcelFromSH_Person(as_file);
            }

            return true;
        }
        /// <summary>
        /// 개인용 엑셀 불러오기
        /// </summary>
        /// <param name="as_file"></param>
        /// <returns></returns>
        private bool getExcelFromSH_Person(string as_file)
        {
            string excelFileName = as_file;
            string strSQL = "";
            string as_bank_name = "";
            string part3 = "";
            int ril_index = 0;
            // With HDR=YES the first sheet row becomes the column names and is not returned in
            // Rows, so Rows[0] is sheet row 2.
            oleDbConnection3.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + excelFileName + "\";" +
                                          "Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
            try
            {
                oleDbConnection3.Open();
            }
            catch (Exception ex)
            {
                // The same provider retry sequence as the Hana importer, but without showing
                // intermediate errors.
                oleDbConnection3.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + excelFileName + "\";" +
                                          "Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
                try
                {
                    oleDbConnection3.Open();
                }
                catch (Exception ex2)
                {
                    // On the external-table-format message the file is retried with "Excel 12.0
                    // Xml", the properties for the XML-based workbook format. A failure there is
                    // silent.
                    if (ex2.Message.IndexOf("외부 테이블 형식") > -1)
                    {
                        oleDbConnection3.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + excelFileName + "\";" +
                          "Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=YES;\"";
                        try
                        {
                            oleDbConnection3.Open();
                        }
                        catch (Exception ex3)
                        {
                        }
                    }
                    else if (ex2.Message.IndexOf("12.0") > -1)
                    {
                        // When the ACE error mentions "12.0", the bundled AccessDatabaseEngine.exe
                        // is launched and the user is asked to import again afterwards.
                        oleDbConnection3.Close();
                        string filepath = Application.StartupPath + "\\AccessDatabaseEngine.exe";
                        try
                        {
                            Process proc = Process.Start(filepath);
                        }
                        catch (Exception ex4)
                        {
                        }

                        MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }


                    // Returns false unless one of the retries opened the connection.
                    if (oleDbConnection3.State != ConnectionState.Open)
                        return false;
                }
            }

            // Only the first sheet listed by the schema rowset is read.
            strSQL = oleDbConnection3.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows[0]["Table_Name"].ToString();

            strSQL = " select * from [" + strSQL + "] ";
            oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection3);

            DataSet dsexcel = new DataSet();
            
            
            using (OleDbDataAdapter oleDbAdapter = new OleDbDataAdapter(strSQL, oleDbConnection3))
            {
                try
                {
                    // Fill errors are swallowed here, and the table-count check below turns them
                    // into a false return.
                    oleDbAdapter.Fill(dsexcel);

                }
                catch (Exception ex3)
                {
                }
            }
            

             // If Fill failed above, the DataSet has no table, so the connection is closed and
             // false is returned.
             if (dsexcel.Tables.Count == 0)
             {
                 oleDbConnection3.Close();
                 return false;
             }
             DataTable dtTest = dsexcel.Tables[0];

            // Earlier grid contents are cleared only after the sheet has been read successfully.
            this.dw_list.Reset();

            int ll_row = 0;
            int li_year = System.DateTime.Now.Year;

            oleDbCommand1.Dispose();
            oleDbConnection3.Close();


          
            int lo = 0;
            string value1 = "";

            this.dw_list.SetRedrawOff();

            try
            {

                foreach (DataRow dr in dtTest.Rows)
                {
                    // lo counts returned data rows, so lo >= 7 starts at sheet row 8 because the
                    // header row is excluded. Rows with a blank first cell, or one repeating the
                    // "거래일자" header, are skipped.
                    lo++;
                    if (lo >= 7 && dr[0].ToString().Trim() != "" && dr[0].ToString().Trim() != "거래일자")
                    {
                        ll_row = this.dw_list.InsertRow(1);
                        this.dw_list.SetItemDouble(ll_row, "bankID", ii_bankID);
                        this.dw_list.SetItemString(ll_row, "bankName", is_bank);
                        ril_index++;
                        // Trimming and removing "-", "/" and "." turns "YYYY.MM.DD hh:mm" into
                        // "YYYYMMDD". A shorter cell throws and triggers the fallback in the catch
                        // below.
                        value1 = dr[0].ToString().Trim().Replace("-", "").Trim().Replace("/", "").Trim().Replace(".", "").Trim().Substring(0, 8);
                        this.dw_list.SetItemString(ll_row, "noteDate", value1);
                        this.dw_list.SetItemString(ll_row, "o_bankdate", value1);

                        // In this layout the memo is column 5, routed by the radio buttons as in
                        // the other importers.
                        string cont = dr[5].ToString();
                        if (radioButtonAcquaintance.Checked)
                        {
                            this.dw_list.SetItemString(ll_row, "acquaintance", cont);
                        }
                        else if (radioButtonNoteMemo.Checked)
                        {
                            this.dw_list.SetItemString(ll_row, "notememo", cont);
                        }
                        else if (radioButtonBoth.Checked)
                        {
                            this.dw_list.SetItemString(ll_row, "acquaintance", cont);
                            this.dw_list.SetItemString(ll_row, "notememo", cont);
                        }
                        this.dw_list.SetItemString(ll_row, "o_bankmemo", cont);
                        try
                        {
                            // Column 3 sets notetype "2" and column 4 sets notetype "1", after
                            // removing commas, spaces and "원". Parse failures become 0, and when
                            // both are positive column 4 wins.
                            as_bank_name = dr[3].ToString().Replace(",", "");
                            as_bank_name = as_bank_name.Replace(" ", "");
                            as_bank_name = as_bank_name.Replace("원", "");
                        } 
                        catch ( Exception ex)
                        {
                            part3 = ex.Message;
                            as_bank_name = "0";
                        }

                        int nindex = 0;
                        try
                        {
                            nindex = Convert.ToInt32(as_bank_name);
                        } catch(Exception ex)
                        {
                            part3 = ex.Message;
                            nindex = 0;
                        }

                        if ( nindex > 0 )
                        {
                            this.dw_list.SetItemDouble(ll_row, "noteMoney", nindex );
                            this.dw_list.SetItemString(ll_row, "notetype", "2");
                            this.dw_list.SetItemDouble(ll_row, "o_bankmoney", nindex );
                        }

                        try
                        {
                            as_bank_name = dr[4].ToString().Replace(",", "");
                            as_bank_name = as_bank_name.Replace(" ", "");
                            as_bank_name = as_bank_name.Replace("원", "");
                        }
                        catch (Exception ex)
                        {
                            part3 = ex.Message;
                            as_bank_name = "0";
                        }

                        try
                        {
                            nindex = Convert.ToInt32(as_bank_name);
                        }
                        catch (Exception ex)
                        {
                            part3 = ex.Message;
                            nindex = 0;
                        }

                        if (nindex > 0)
                        {
                            this.dw_list.SetItemDouble(ll_row, "noteMoney", nindex );
                            this.dw_list.SetItemString(ll_row, "notetype", "1");
                            this.dw_list.SetItemDouble(ll_row, "o_bankmoney", nindex );
                        }

                        // The balance comes from column 6, and blank becomes 0. A non-integer
                        // balance is not caught here and triggers the fallback.
                        as_bank_name = dr[6].ToString().Replace(",", "");
                        as_bank_name = as_bank_name.Replace(" ", "");
                        as_bank_name = as_bank_name.Replace("원", "");

                        if ( as_bank_name.Trim() == "")
                        {
                            as_bank_name = "0";
                        }
                        this.dw_list.SetItemDouble(ll_row, "bankremain", Convert.ToInt64(as_bank_name));

                    }
                }
            } catch ( Exception ex)
            {
                // After deleting row ll_row, the whole file is parsed again by the company
                // importer, which resets dw_list and shows its own messages. This method still
                // returns false even if that retry succeeds.
                this.dw_list.DeleteRow(ll_row);
                getExcelFromSH_Company(as_file);

                return false;
            }
            // Redraw is restored and the grid repainted only on this success path.
            this.dw_list.SetRedrawOn();
            this.dw_list.Refresh();
            this.dw_list.Invalidate(false);

            // ril_index is the number of rows inserted from the personal layout.
            MessageBox.Show(ril_index.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "오토노트"
            , MessageBoxButtons.OK, MessageBoxIcon.Warning);

            return true;
        }
        /// <summary>
        /// 기업용 엑셀 불러오기
        /// </summary>
        /// <param name="as_file"></param>
        /// <returns></returns>
        private bool getExcelFromSH_Company(string as_file)
        {
            // Returns false when the connection cannot be opened, when Fill yields no table, or
            // when a row throws. Otherwise it returns true after loading every dated row.
            string excelFileName = as_file;
            string strSQL = "";
            string as_bank_name = "";
            string part3 = "";
            int ril_index = 0;
            // The same Jet, then ACE, then "Excel 12.0 Xml" sequence with HDR=YES as the personal
            // importer.
            oleDbConnection3.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + excelFileName + "\";" +
                                          "Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
            try
            {
                oleDbConnection3.Open();
            }
            catch (Exception ex)
            {
                oleDbConnection3.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + excelFileName + "\";" +
                                          "Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
                try
                {
                    oleDbConnection3.Open();
                }
                catch (Exception ex2)
                {
                    if (ex2.Message.IndexOf("외부 테이블 형식") > -1)
                    {
                        oleDbConnection3.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + excelFileName + "\";" +
                          "Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=YES;\"";
                        try
                        {
                            oleDbConnection3.Open();
                        }
                        catch (Exception ex3)
                        {
                        }
                    }
                    else if (ex2.Message.IndexOf("12.0") > -1)
                    {
                        oleDbConnection3.Close();
                        string filepath = Application.StartupPath + "\\AccessDatabaseEngine.exe";
                        try
                        {
                            Process proc = Process.Start(filepath);
                        }
                        catch (Exception ex4)
                        {
                        }

                        MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }


                    if (oleDbConnection3.State != ConnectionState.Open)
                        return false;
                }
            }

            strSQL = oleDbConnection3.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows[0]["Table_Name"].ToString();

            strSQL = " select * from [" + strSQL + "] ";
            oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection3);

            DataSet dsexcel = new DataSet();


            using (OleDbDataAdapter oleDbAdapter = new OleDbDataAdapter(strSQL, oleDbConnection3))
            {
                try
                {
                    oleDbAdapter.Fill(dsexcel);

                }
                catch (Exception ex3)
                {
                }
            }


            if (dsexcel.Tables.Count == 0)
            {
                oleDbConnection3.Close();
                return false;
            }
            DataTable dtTest = dsexcel.Tables[0];

            // dw_list is cleared here, so this importer replaces whatever a failed personal
            // attempt left behind.
            this.dw_list.Reset();

            int ll_row = 0;
            int li_year = System.DateTime.Now.Year;

            oleDbCommand1.Dispose();
            oleDbConnection3.Close();



            int lo = 0;
            string value1 = "";


            this.dw_list.SetRedrawOff();

            try
            {

                // Every data row below the header row is imported, except a row whose first cell
                // has fewer than 8 characters once dashes, slashes and dots are removed, such as a
                // blank, title or totals row.
                foreach (DataRow dr in dtTest.Rows)
                {
                    if (dr[0].ToString().Trim().Replace("-", "").Trim().Replace("/", "").Trim().Replace(".", "").Trim().Length < 8)
                    {
                        continue;
                    }
                    // lo counts imported rows but is not read again.
                    lo++;

                        ll_row = this.dw_list.InsertRow(1);
                        this.dw_list.SetItemDouble(ll_row, "bankID", ii_bankID);
                        this.dw_list.SetItemString(ll_row, "bankName", is_bank);
                        ril_index++;
                        // The filter above guarantees at least 8 characters after removing
                        // separators, so Substring(0, 8) cannot fail here.
                        value1 = dr[0].ToString().Trim().Replace("-", "").Trim().Replace("/", "").Trim().Replace(".", "").Trim().Substring(0, 8);
                        this.dw_list.SetItemString(ll_row, "noteDate", value1);
                        this.dw_list.SetItemString(ll_row, "o_bankdate", value1);

                        // In this layout the memo is column 4. Column 3 is read next with notetype
                        // "2", then column 2 with notetype "1", so column 2 overwrites when both
                        // are positive.
                        string cont = dr[4].ToString();
                        if (radioButtonAcquaintance.Checked)
                        {
                            this.dw_list.SetItemString(ll_row, "acquaintance", cont);
                        }
                        else if (radioButtonNoteMemo.Checked)
                        {
                            this.dw_list.SetItemString(ll_row, "notememo", cont);
                        }
                        else if (radioButtonBoth.Checked)
                        {
                            this.dw_list.SetItemString(ll_row, "acquaintance", cont);
                            this.dw_list.SetItemString(ll_row, "notememo", cont);
                        }
                        this.dw_list.SetItemString(ll_row, "o_bankmemo", cont);
                        try
                        {
                            as_bank_name = dr[3].ToString().Replace(",", "");
                            as_bank_name = as_bank_name.Replace(" ", "");
                            as_bank_name = as_bank_name.Replace("원", "");
                        }
                        catch (Exception ex)
                        {
                            part3 = ex.Message;
                            as_bank_name = "0";
                        }

                        int nindex = 0;
                        try
                        {
                            nindex = Convert.ToInt32(as_bank_name);
                        }
                        catch (Exception ex)
                        {
                            part3 = ex.Message;
                            nindex = 0;
                        }

                        if (nindex > 0)
                        {
                            this.dw_list.SetItemDouble(ll_row, "noteMoney", nindex);
                            this.dw_list.SetItemString(ll_row, "notetype", "2");
                            this.dw_list.SetItemDouble(ll_row, "o_bankmoney", nindex);
                        }

                        try
                        {
                            as_bank_name = dr[2].ToString().Replace(",", "");
                            as_bank_name = as_bank_name.Replace(" ", "");
                            as_bank_name = as_bank_name.Replace("원", "");
                        }
                        catch (Exception ex)
                        {
                            part3 = ex.Message;
                            as_bank_name = "0";
                        }

                        try
                        {
                            nindex = Convert.ToInt32(as_bank_name);
                        }
                        catch (Exception ex)
                        {
                            part3 = ex.Message;
                            nindex = 0;
                        }

                        if (nindex > 0)
                        {
                            this.dw_list.SetItemDouble(ll_row, "noteMoney", nindex);
                            this.dw_list.SetItemString(ll_row, "notetype", "1");
                            this.dw_list.SetItemDouble(ll_row, "o_bankmoney", nindex);
                        }

                        // The balance comes from column 5, and blank becomes 0. Any other
                        // non-integer text throws into the catch below and ends the import.
                        as_bank_name = dr[5].ToString().Replace(",", "");
                        as_bank_name = as_bank_name.Replace(" ", "");
                        as_bank_name = as_bank_name.Replace("원", "");

                        if (as_bank_name.Trim() == "")
                        {
                            as_bank_name = "0";
                        }
                        this.dw_list.SetItemDouble(ll_row, "bankremain", Convert.ToInt64(as_bank_name));

                    
                }
            }
            catch (Exception ex)
            {
                // Only the last inserted row is removed. Redraw is restored before the warning is
                // shown.
                this.dw_list.DeleteRow(ll_row);
                this.dw_list.SetRedrawOn();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "오토노트"
, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            this.dw_list.SetRedrawOn();
            this.dw_list.Refresh();
            this.dw_list.Invalidate(false);

            // ril_index counts the rows imported by this call only.
            MessageBox.Show(ril_index.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "오토노트"
            , MessageBoxButtons.OK, MessageBoxIcon.Warning);

            return true;
        }
        /// <summary>
        /// NH 쪽 엑셀 불러오기
        /// </summary>
        /// <returns></returns>
        private bool getExcelFromNH()
        {
            // Asks for a file and hands its path to getExcelFromNH_Person. That call's result is
            // ignored, so every choice other than cancel returns true.
            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }

            string as_file = openFileDialog1.FileName;

            getExcelFromNH_Person(as_file);
            return true;
        }
    }
}
