/*
 * Imports bank-statement spreadsheets into the dw_list DataWindow, with one method per sheet
 * layout (KJ, KDB, PS, JB). Each method gets a file from openFileDialog1 and opens it through
 * oleDbConnection3. It tries the Jet provider first, then the ACE provider for older and newer
 * workbook formats, and reads the first table the provider lists into a disconnected DataTable. It
 * then resets dw_list, skips a layout-specific header block, and inserts one DataWindow row per
 * transaction with date, memo, amount, direction and balance, tagged with ii_bankID and is_bank.
 * oleDbConnection3, oleDbCommand1 and dw_list are fields shared by every method, and each method
 * closes the connection before its row loop. Each returns true after reporting how many rows were
 * imported, and false on cancel or on an open or parse failure.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Data.OleDb;

namespace garreDex
{
    public partial class uc_main : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Reads the KJ layout. Entries normally start at data row 8, or at row 4 when row 3 holds
        /// the column-title text. Column 0 is the date, 2 the memo, 6 the deposit, 7 the withdrawal
        /// and 8 the balance.
        /// </summary>
        bool getExcelFromKJ()
        {
            // Cancelling returns before the connection or dw_list is touched, so the current list
            // stays as it is.
            if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return false;

            String tmpfile = openFileDialog1.FileName;
            //Excel 답성받는 sql 문
            String selectSql = "";
            String sheetName = "";
            String tmpStr = "";
            int tmpInt = 0;
            String tmpString = "";
            int ii_cnt = 0;

            // First attempt uses the Jet 4.0 provider for the older .xls format. HDR=YES turns the
            // first sheet row into column names, so DataTable row 1 is sheet row 2.
            oleDbConnection3.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + tmpfile + "\";Extended Properties=\"Excel 8.0;HDR=YES\"";
            try
            {
                oleDbConnection3.Open();
            }
            catch (Exception e)
            {
                // Second attempt uses the ACE 12.0 provider. IMEX=1 reads mixed-type columns as
                // text, so amounts with commas or a unit suffix arrive as strings for the cleanup
                // below.
                oleDbConnection3.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + tmpfile + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

                try
                {
                    oleDbConnection3.Open();
                }
                catch (Exception err)
                {
                    // An error message containing the external-table-format text means ACE loaded
                    // but the file is a newer XML workbook, so it retries with the Excel 12.0 Xml
                    // properties. If that retry also fails, the connection stays closed and the
                    // state check below returns false.
                    if (err.Message.IndexOf("외부 테이블 형식") > -1)
                    {
                        oleDbConnection3.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + tmpfile + "\";Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=YES;\"";
                        try
                        {
                            oleDbConnection3.Open();
                        }
                        catch (Exception e1)
                        {
                        }
                    }
                    else if (err.Message.IndexOf("12.0") > -1)
                    {
                        // An error mentioning 12.0 is handled as the ACE provider being
                        // unavailable. The connection is closed and the driver installer in the
                        // application folder is started. If Process.Start throws, the prompt to
                        // retry after updating is still shown.
                        oleDbConnection3.Close();
                        String fn = System.Windows.Forms.Application.StartupPath + "\\AccessDatabaseEngine.exe";
                        try
                        {
                            System.Diagnostics.Process.Start(fn);
                        }
                        catch (Exception err1)
                        {

                        }
                        MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    // Every failed second attempt reaches this check. Only a successful Excel 12.0
                    // Xml retry lets the method go on to read the sheet.
                    if (oleDbConnection3.State != ConnectionState.Open) return false;
                }
            }
            DataTable dataTable = null;
            try
            {
                // The TABLE restriction lists sheets and named ranges, and the first row returned
                // names the sheet that is read. Sheet names such as Sheet1$ need the brackets in
                // the query because of the trailing $ and any spaces.
                DataTable dt = oleDbConnection3.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                sheetName = dt.Rows[0]["Table_Name"].ToString();
                selectSql = " select * from [" + sheetName + "] ";
                oleDbCommand1 = new OleDbCommand(selectSql, oleDbConnection3);
                DataSet dataset = new DataSet();
                using (OleDbDataAdapter adapter = new OleDbDataAdapter(selectSql, oleDbConnection3))
                {
                    try
                    {
                        adapter.Fill(dataset);
                    }
                    catch (Exception e)
                    {
                    }
                }
                // If Fill threw above, the DataSet has no tables and Tables[0] throws into the
                // catch below. That catch closes the connection and shows the file-problem
                // message.
                dataTable = dataset.Tables[0];
            }
            catch (Exception e)
            {
                oleDbConnection3.Close();
                // The message includes is_bank, the same value written into bankName, so the user
                // can check which layout the file was expected to match.
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }
            // The list is cleared only after the sheet was read successfully, so a failed open or
            // read leaves the previous rows in place.
            dw_list.Reset();
            int iRow = 0, i_cnt = 0;
            oleDbCommand1.Dispose();
            // All rows are already in dataTable, so the connection can be closed before the loop.
            oleDbConnection3.Close();
            i_cnt = 0;
            // Redraw is suspended so each InsertRow doesn't repaint. Both the success path and the
            // catch turn it back on.
            dw_list.SetRedrawOff();
            // Default first entry row, counted from 1 after the header row that HDR=YES consumed.
            int ii_tmpStart = 8;
            try
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    // i_cnt counts every data row, skipped ones included. This keeps the start-row
                    // test tied to the position in the sheet.
                    i_cnt++;
                    // Example: i_cnt 3 is sheet row 4. If its column 0 holds the title text,
                    // entries start at i_cnt 4 (sheet row 5). Otherwise they start at i_cnt 8
                    // (sheet row 9).
                    if (row[0].ToString() == "거래일시" && i_cnt == 3)
                    {
                        ii_tmpStart = 4;
                    }
                    // Skips rows whose withdrawal or balance cell reads NaN and rows with an empty
                    // date. Because of short-circuiting, columns 7 and 8 are only indexed once
                    // i_cnt reaches the start row; a narrower sheet then throws into the outer
                    // catch.
                    if (i_cnt >= ii_tmpStart && row[7].ToString().Trim() != "NaN" && row[8].ToString().Trim() != "NaN" && row[0].ToString().Trim() != "")
                    {
                        // InsertRow(1) inserts before the first row, so the finished list is in
                        // reverse sheet order. The returned row number is the target of every
                        // SetItem call that follows for this entry.
                        iRow = dw_list.InsertRow(1);
                        dw_list.SetItemDouble(iRow, "bankID", ii_bankID);
                        dw_list.SetItemString(iRow, "bankName", is_bank);
                        // ii_cnt counts only inserted rows and feeds the final count message.
                        ii_cnt++;
                        // A value shaped like yyyy/MM/dd HH:mm loses its slashes and the first 8
                        // characters, yyyyMMdd, are kept. A value shorter than 8 characters throws
                        // ArgumentOutOfRangeException and ends the import in the outer catch.
                        dw_list.SetItemString(iRow, "noteDate", row[0].ToString().Replace("/", "").Substring(0, 8));

                        // o_bankdate gets the same yyyyMMdd value as noteDate.
                        dw_list.SetItemString(iRow, "o_bankdate", row[0].ToString().Replace("/", "").Substring(0, 8));

                        tmpString = row[2].ToString();
                        // The checked radio button decides whether the memo text goes to
                        // acquaintance, notememo or both. If none is checked, only o_bankmemo
                        // receives it.
                        if (radioButtonAcquaintance.Checked == true)
                        {
                            dw_list.SetItemString(iRow, "acquaintance", tmpString);
                        }
                        else if (radioButtonNoteMemo.Checked == true)
                        {
                            dw_list.SetItemString(iRow, "notememo", tmpString);
                        }
                        else if (radioButtonBoth.Checked == true)
                        {
                            dw_list.SetItemString(iRow, "acquaintance", tmpString);
                            dw_list.SetItemString(iRow, "notememo", tmpString);
                        }
                        // o_bankmemo always receives the raw memo text, whichever radio button is
                        // checked.
                        dw_list.SetItemString(iRow, "o_bankmemo", tmpString);
                        /* 입금액 */
                        try
                        {
                            // Commas, spaces and the won suffix are stripped, so "1,500 원" becomes
                            // "1500". If reading the cell throws, the value falls back to "0".
                            tmpStr = row[6].ToString().Replace(",", "");
                            tmpStr = tmpStr.Replace(" ", "");
                            tmpStr = tmpStr.Replace("원", "");
                        }
                        catch (Exception ex)
                        {
                            tmpStr = "0";
                        }
                        try
                        {
                            // Convert.ToInt32 throws on an empty string, on decimals such as
                            // "1500.5", and on values above 2,147,483,647. Each of these becomes
                            // 0, which the test below treats as no deposit.
                            tmpInt = Convert.ToInt32(tmpStr);
                        }
                        catch (Exception e)
                        {
                            tmpInt = 0;
                        }
                        // A positive deposit sets notetype "2". A zero or negative value leaves
                        // noteMoney, notetype and o_bankmoney unset for this row.
                        if (tmpInt > 0)
                        {
                            dw_list.SetItemDouble(iRow, "noteMoney", tmpInt);
                            dw_list.SetItemString(iRow, "notetype", "2");
                            dw_list.SetItemDouble(iRow, "o_bankmoney", tmpInt);
                        }
                        /* 출금액 */
                        tmpInt = 0;
                        try
                        {
                            tmpStr = row[7].ToString().Replace(",", "");
                            tmpStr = tmpStr.Replace(" ", "");
                            tmpStr = tmpStr.Replace("원", "");
                        }
                        catch (Exception ex)
                        {
                            tmpStr = "0";
                        }
                        try
                        {
                            tmpInt = Convert.ToInt32(tmpStr);
                        }
                        catch (Exception e)
                        {
                            tmpInt = 0;
                        }
                        // This check runs after the deposit one. Example: deposit 100 and
                        // withdrawal 50 leave noteMoney 50, o_bankmoney 50 and notetype "1".
                        if (tmpInt > 0)
                        {
                            dw_list.SetItemDouble(iRow, "noteMoney", tmpInt);
                            dw_list.SetItemString(iRow, "notetype", "1");
                            dw_list.SetItemDouble(iRow, "o_bankmoney", tmpInt);
                        }

                        //잔액
                        tmpStr = row[8].ToString().Replace(",", "");
                        // The balance uses the same stripping, but an empty result becomes "0"
                        // instead of going through a try.
                        tmpStr = tmpStr.Replace(" ", "");
                        tmpStr = tmpStr.Replace("원", "");
                        if (tmpStr.Trim() == "") tmpStr = "0";
                        // Convert.ToInt64 allows balances beyond the Int32 range. It is not
                        // guarded, so a value like "1500.5" throws into the outer catch and stops
                        // the import.
                        dw_list.SetItemDouble(iRow, "bankremain", Convert.ToInt64(tmpStr));
                    }
                }
            }
            catch (Exception e)
            {
                // Removes the row iRow last referred to, so an entry that failed partway is not
                // left half-filled. Rows completed before it stay in the list.
                dw_list.DeleteRow(iRow);
                dw_list.SetRedrawOn();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }

            // Redraw is turned back on, and Refresh plus Invalidate through the Control cast
            // repaint the list once after the bulk insert.
            dw_list.SetRedrawOn();

            ((Control)dw_list).Refresh();
            ((Control)dw_list).Invalidate(false);
            // Reports ii_cnt, the number of inserted rows, not the number of sheet rows read.
            MessageBox.Show(ii_cnt.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            return true;
        }

        /// <summary>
        /// Reads the KDB layout. Entries start at data row 9; column 0 is the date, 1 the memo, 4
        /// the deposit, 9 the withdrawal and 13 the balance.
        /// </summary>
        bool getExcelFromKDB()
        {
            // Cancelling leaves dw_list untouched and returns false.
            if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return false;

            String tmpfile = openFileDialog1.FileName;
            //Excel 답성받는 sql 문
            String selectSql = "";
            String sheetName = "";
            String tmpStr = "";
            int tmpInt = 0;
            String tmpString = "";
            int ii_cnt = 0;

            // Same provider fallback as getExcelFromKJ: Jet, then ACE with Excel 8.0, then ACE
            // with Excel 12.0 Xml on the external-table-format error.
            oleDbConnection3.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + tmpfile + "\";Extended Properties=\"Excel 8.0;HDR=YES\"";
            try
            {
                oleDbConnection3.Open();
            }
            catch (Exception e)
            {
                oleDbConnection3.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + tmpfile + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

                try
                {
                    oleDbConnection3.Open();
                }
                catch (Exception err)
                {
                    if (err.Message.IndexOf("외부 테이블 형식") > -1)
                    {
                        oleDbConnection3.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + tmpfile + "\";Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=YES;\"";
                        try
                        {
                            oleDbConnection3.Open();
                        }
                        catch (Exception e1)
                        {
                        }
                    }
                    else if (err.Message.IndexOf("12.0") > -1)
                    {
                        oleDbConnection3.Close();
                        String fn = System.Windows.Forms.Application.StartupPath + "\\AccessDatabaseEngine.exe";
                        try
                        {
                            System.Diagnostics.Process.Start(fn);
                        }
                        catch (Exception err1)
                        {

                        }
                        MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    // Only a successful Excel 12.0 Xml retry gets past this check.
                    if (oleDbConnection3.State != ConnectionState.Open) return false;
                }
            }
            // This lookup sits outside any try block, so an exception from the schema query or
            // from Rows[0] on a workbook without tables propagates to the caller.
            DataTable dt = oleDbConnection3.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            sheetName = dt.Rows[0]["Table_Name"].ToString();
            selectSql = " select * from [" + sheetName + "] ";
            oleDbCommand1 = new OleDbCommand(selectSql, oleDbConnection3);
            DataSet dataset = new DataSet();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(selectSql, oleDbConnection3))
            {
                try
                {
                    adapter.Fill(dataset);
                }
                catch (Exception e)
                {
                    // A failed Fill closes the connection and returns false without a message,
                    // before dw_list is reset.
                    oleDbConnection3.Close();
                    return false;
                }
            }
            DataTable dataTable = dataset.Tables[0];
            // The list is cleared only once the DataSet holds the sheet.
            dw_list.Reset();
            int iRow = 0, i_cnt = 0;
            oleDbCommand1.Dispose();
            oleDbConnection3.Close();
            i_cnt = 0;
            // Redraw is off during the insert loop; both exits below restore it.
            dw_list.SetRedrawOff();
            try
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    i_cnt++;
                    // i_cnt 9 is sheet row 10. There is no NaN filter in this layout, only the
                    // empty-date check on column 0.
                    if (i_cnt >= 9 && row[0].ToString().Trim() != "")
                    {
                        iRow = dw_list.InsertRow(1);
                        dw_list.SetItemDouble(iRow, "bankID", ii_bankID);
                        dw_list.SetItemString(iRow, "bankName", is_bank);
                        ii_cnt++;
                        // Both "/" and "-" are removed, so yyyy-MM-dd and yyyy/MM/dd both reduce
                        // to yyyyMMdd. Fewer than 8 remaining characters throws into the outer
                        // catch.
                        dw_list.SetItemString(iRow, "noteDate", row[0].ToString().Replace("/", "").Replace("-","").Substring(0, 8));

                        dw_list.SetItemString(iRow, "o_bankdate", row[0].ToString().Replace("/", "").Replace("-", "").Substring(0, 8));

                        // Memo comes from column 1 and is routed by the radio buttons as in the
                        // other layouts.
                        tmpString = row[1].ToString();
                        if (radioButtonAcquaintance.Checked == true)
                        {
                            dw_list.SetItemString(iRow, "acquaintance", tmpString);
                        }
                        else if (radioButtonNoteMemo.Checked == true)
                        {
                            dw_list.SetItemString(iRow, "notememo", tmpString);
                        }
                        else if (radioButtonBoth.Checked == true)
                        {
                            dw_list.SetItemString(iRow, "acquaintance", tmpString);
                            dw_list.SetItemString(iRow, "notememo", tmpString);
                        }
                        dw_list.SetItemString(iRow, "o_bankmemo", tmpString);
                        /* 입금액 */
                        try
                        {
                            // The deposit is read from column 4. A failed or non-integer parse
                            // becomes 0 and sets nothing.
                            tmpStr = row[4].ToString().Replace(",", "");
                            tmpStr = tmpStr.Replace(" ", "");
                            tmpStr = tmpStr.Replace("원", "");
                        }
                        catch (Exception ex)
                        {
                            tmpStr = "0";
                        }
                        try
                        {
                            tmpInt = Convert.ToInt32(tmpStr);
                        }
                        catch (Exception e)
                        {
                            tmpInt = 0;
                        }
                        if (tmpInt > 0)
                        {
                            dw_list.SetItemDouble(iRow, "noteMoney", tmpInt);
                            dw_list.SetItemString(iRow, "notetype", "2");
                            dw_list.SetItemDouble(iRow, "o_bankmoney", tmpInt);
                        }
                        /* 출금액 */
                        tmpInt = 0;
                        try
                        {
                            // The withdrawal is read from column 9. When positive, it overwrites
                            // any deposit already written and sets notetype "1".
                            tmpStr = row[9].ToString().Replace(",", "");
                            tmpStr = tmpStr.Replace(" ", "");
                            tmpStr = tmpStr.Replace("원", "");
                        }
                        catch (Exception ex)
                        {
                            tmpStr = "0";
                        }
                        try
                        {
                            tmpInt = Convert.ToInt32(tmpStr);
                        }
                        catch (Exception e)
                        {
                            tmpInt = 0;
                        }
                        if (tmpInt > 0)
                        {
                            dw_list.SetItemDouble(iRow, "noteMoney", tmpInt);
                            dw_list.SetItemString(iRow, "notetype", "1");
                            dw_list.SetItemDouble(iRow, "o_bankmoney", tmpInt);
                        }

                        //잔액
                        tmpStr = row[13].ToString().Replace(",", "");
                        // The balance comes from column 13. Empty becomes 0; a non-integer string
                        // throws into the outer catch.
                        tmpStr = tmpStr.Replace(" ", "");
                        tmpStr = tmpStr.Replace("원", "");
                        if (tmpStr.Trim() == "") tmpStr = "0";
                        dw_list.SetItemDouble(iRow, "bankremain", Convert.ToInt64(tmpStr));
                    }
                }
            }
            catch (Exception e)
            {
                // Removes the partly filled row and restores redraw before reporting the failure.
                dw_list.DeleteRow(iRow);
                dw_list.SetRedrawOn();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }

            dw_list.SetRedrawOn();

            ((Control)dw_list).Refresh();
            ((Control)dw_list).Invalidate(false);
            // Reports only the rows actually inserted.
            MessageBox.Show(ii_cnt.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            return true;
        }
        /// <summary>
        /// Reads the PS layout. Entries start at data row 6 and skip rows whose column 0 holds the
        /// total-row text. Column 1 is the date, 3 the memo, 5 the deposit, 4 the withdrawal and 6
        /// the balance. Two named files in the working directory are deleted on both the success
        /// and the parse-failure exit.
        /// </summary>
        bool getExcelFromPS()
        {
            if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return false;

            String tmpfile = openFileDialog1.FileName;
            //Excel 답성받는 sql 문
            String selectSql = "";
            String sheetName = "";
            String tmpStr = "";
            int tmpInt = 0;
            String tmpString = "";
            int ii_cnt = 0;
            // Relative names resolve against the current working directory when File.Delete runs
            // below. File.Delete does not throw if a file is absent.
            String tmpfname = "tmpFile.htm";
            String tmpfname1 = "tmpFile.htm2";

            // Unlike the other layouts, the first Jet attempt here already includes IMEX=1, so
            // mixed columns are read as text from the start.
            oleDbConnection3.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + tmpfile + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
            try
            {
                oleDbConnection3.Open();
            }
            catch (Exception e)
            {
                oleDbConnection3.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + tmpfile + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

                try
                {
                    oleDbConnection3.Open();
                }
                catch (Exception err)
                {
                    if (err.Message.IndexOf("외부 테이블 형식") > -1)
                    {
                        oleDbConnection3.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + tmpfile + "\";Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=YES;\"";
                        try
                        {
                            oleDbConnection3.Open();
                        }
                        catch (Exception e1)
                        {
                        }
                    }
                    else if (err.Message.IndexOf("12.0") > -1)
                    {
                        oleDbConnection3.Close();
                        String fn = System.Windows.Forms.Application.StartupPath + "\\AccessDatabaseEngine.exe";
                        try
                        {
                            System.Diagnostics.Process.Start(fn);
                        }
                        catch (Exception err1)
                        {

                        }
                        MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    // The method continues only when the Excel 12.0 Xml retry succeeded.
                    if (oleDbConnection3.State != ConnectionState.Open) return false;
                }
            }
            // Uses the first table the provider lists. An exception here propagates to the caller
            // because no try surrounds it.
            DataTable dt = oleDbConnection3.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            sheetName = dt.Rows[0]["Table_Name"].ToString();
            selectSql = " select * from [" + sheetName + "] ";
            oleDbCommand1 = new OleDbCommand(selectSql, oleDbConnection3);
            DataSet dataset = new DataSet();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(selectSql, oleDbConnection3))
            {
                try
                {
                    adapter.Fill(dataset);
                }
                catch (Exception e)
                {
                    // A failed Fill closes the connection and returns false with no message and no
                    // temp-file cleanup.
                    oleDbConnection3.Close();
                    return false;
                }
            }
            DataTable dataTable = dataset.Tables[0];
            // Clearing happens only after a successful read.
            dw_list.Reset();
            int iRow = 0, i_cnt = 0;
            oleDbCommand1.Dispose();
            oleDbConnection3.Close();
            i_cnt = 0;
            dw_list.SetRedrawOff();
            try
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    i_cnt++;
                    // i_cnt 6 is sheet row 7. IndexOf returning -1 means column 0 lacks the
                    // total-row text. Column 1, the date, must be non-empty.
                    if (i_cnt >= 6 && row[0].ToString().Trim().IndexOf("합계") <= -1 && row[1].ToString().Trim() != "")
                    {
                        iRow = dw_list.InsertRow(1);
                        dw_list.SetItemDouble(iRow, "bankID", ii_bankID);
                        dw_list.SetItemString(iRow, "bankName", is_bank);
                        ii_cnt++;
                        // Removes "/", "-" and ".", so yyyy.MM.dd is also reduced to yyyyMMdd
                        // before the first 8 characters are taken.
                        dw_list.SetItemString(iRow, "noteDate", row[1].ToString().Replace("/", "").Replace("-", "").Replace(".", "").Substring(0, 8));

                        dw_list.SetItemString(iRow, "o_bankdate", row[1].ToString().Replace("/", "").Replace("-", "").Replace(".", "").Substring(0, 8));

                        // Memo comes from column 3.
                        tmpString = row[3].ToString();
                        if (radioButtonAcquaintance.Checked == true)
                        {
                            dw_list.SetItemString(iRow, "acquaintance", tmpString);
                        }
                        else if (radioButtonNoteMemo.Checked == true)
                        {
                            dw_list.SetItemString(iRow, "notememo", tmpString);
                        }
                        else if (radioButtonBoth.Checked == true)
                        {
                            dw_list.SetItemString(iRow, "acquaintance", tmpString);
                            dw_list.SetItemString(iRow, "notememo", tmpString);
                        }
                        dw_list.SetItemString(iRow, "o_bankmemo", tmpString);
                        /* 입금액 */
                        try
                        {
                            // In this layout the deposit sits in column 5, to the right of the
                            // withdrawal column.
                            tmpStr = row[5].ToString().Replace(",", "");
                            tmpStr = tmpStr.Replace(" ", "");
                            tmpStr = tmpStr.Replace("원", "");
                        }
                        catch (Exception ex)
                        {
                            tmpStr = "0";
                        }
                        try
                        {
                            tmpInt = Convert.ToInt32(tmpStr);
                        }
                        catch (Exception e)
                        {
                            tmpInt = 0;
                        }
                        if (tmpInt > 0)
                        {
                            dw_list.SetItemDouble(iRow, "noteMoney", tmpInt);
                            dw_list.SetItemString(iRow, "notetype", "2");
                            dw_list.SetItemDouble(iRow, "o_bankmoney", tmpInt);
                        }
                        /* 출금액 */
                        tmpInt = 0;
                        try
                        {
                            // The withdrawal is read from column 4 and, when positive, overrides a
                            // positive deposit as in the other layouts.
                            tmpStr = row[4].ToString().Replace(",", "");
                            tmpStr = tmpStr.Replace(" ", "");
                            tmpStr = tmpStr.Replace("원", "");
                        }
                        catch (Exception ex)
                        {
                            tmpStr = "0";
                        }
                        try
                        {
                            tmpInt = Convert.ToInt32(tmpStr);
                        }
                        catch (Exception e)
                        {
                            tmpInt = 0;
                        }
                        if (tmpInt > 0)
                        {
                            dw_list.SetItemDouble(iRow, "noteMoney", tmpInt);
                            dw_list.SetItemString(iRow, "notetype", "1");
                            dw_list.SetItemDouble(iRow, "o_bankmoney", tmpInt);
                        }

                        //잔액
                        tmpStr = row[6].ToString().Replace(",", "");
                        tmpStr = tmpStr.Replace(" ", "");
                        tmpStr = tmpStr.Replace("원", "");
                        if (tmpStr.Trim() == "") tmpStr = "0";
                        dw_list.SetItemDouble(iRow, "bankremain", Convert.ToInt64(tmpStr));
                    }
                }
            }
            catch (Exception e)
            {
                dw_list.DeleteRow(iRow);
                dw_list.SetRedrawOn();
                // The temp files are deleted before the message, matching the cleanup on the
                // success path.
                File.Delete(tmpfname);
                File.Delete(tmpfname1);
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }

            dw_list.SetRedrawOn();
            // Same cleanup as the failure path, done before the final repaint and message.
            File.Delete(tmpfname);
            File.Delete(tmpfname1);
            ((Control)dw_list).Refresh();
            ((Control)dw_list).Invalidate(false);
            MessageBox.Show(ii_cnt.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            return true;
        }
        /// <summary>
        /// Reads the JB layout. Entries start at data row 5; column 1 is the date, 7 the memo, 4
        /// the deposit, 5 the withdrawal and 6 the balance.
        /// </summary>
        bool getExcelFromJB()
        {
            if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return false;

            String tmpfile = openFileDialog1.FileName;
            //Excel 답성받는 sql 문
            String selectSql = "";
            String sheetName = "";
            String tmpStr = "";
            int tmpInt = 0;
            String tmpString = "";
            int ii_cnt = 0;

            // Same three-step provider fallback as getExcelFromKJ, starting with Jet without IMEX.
            oleDbConnection3.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + tmpfile + "\";Extended Properties=\"Excel 8.0;HDR=YES\"";
            try
            {
                oleDbConnection3.Open();
            }
            catch (Exception e)
            {
                oleDbConnection3.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + tmpfile + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

                try
                {
                    oleDbConnection3.Open();
                }
                catch (Exception err)
                {
                    if (err.Message.IndexOf("외부 테이블 형식") > -1)
                    {
                        oleDbConnection3.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + tmpfile + "\";Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=YES;\"";
                        try
                        {
                            oleDbConnection3.Open();
                        }
                        catch (Exception e1)
                        {
                        }
                    }
                    else if (err.Message.IndexOf("12.0") > -1)
                    {
                        oleDbConnection3.Close();
                        String fn = System.Windows.Forms.Application.StartupPath + "\\AccessDatabaseEngine.exe";
                        try
                        {
                            System.Diagnostics.Process.Start(fn);
                        }
                        catch (Exception err1)
                        {

                        }
                        MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    // Only a successful Excel 12.0 Xml retry gets past this check.
                    if (oleDbConnection3.State != ConnectionState.Open) return false;
                }
            }
            // Reads the first table the provider lists. This step is outside any try, so its
            // exceptions reach the caller.
            DataTable dt = oleDbConnection3.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            sheetName = dt.Rows[0]["Table_Name"].ToString();
            selectSql = " select * from [" + sheetName + "] ";
            oleDbCommand1 = new OleDbCommand(selectSql, oleDbConnection3);
            DataSet dataset = new DataSet();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(selectSql, oleDbConnection3))
            {
                try
                {
                    adapter.Fill(dataset);
                }
                catch (Exception e)
                {
                    // A failed Fill closes the connection and returns false before the list is
                    // touched.
                    oleDbConnection3.Close();
                    return false;
                }
            }
            DataTable dataTable = dataset.Tables[0];
            // The list is reset only after the DataSet was filled.
            dw_list.Reset();
            int iRow = 0, i_cnt = 0;
            oleDbCommand1.Dispose();
            oleDbConnection3.Close();
            i_cnt = 0;
            dw_list.SetRedrawOff();
            try
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    i_cnt++;
                    // i_cnt 5 is sheet row 6. Rows with an empty date in column 1 are skipped, and
                    // no total-row or NaN filter applies here.
                    if (i_cnt >= 5 && row[1].ToString().Trim() != "")
                    {
                        iRow = dw_list.InsertRow(1);
                        dw_list.SetItemDouble(iRow, "bankID", ii_bankID);
                        dw_list.SetItemString(iRow, "bankName", is_bank);
                        ii_cnt++;
                        // Removes "/", "-" and "." before keeping the first 8 characters as
                        // yyyyMMdd.
                        dw_list.SetItemString(iRow, "noteDate", row[1].ToString().Replace("/", "").Replace("-", "").Replace(".", "").Substring(0, 8));

                        dw_list.SetItemString(iRow, "o_bankdate", row[1].ToString().Replace("/", "").Replace("-", "").Replace(".", "").Substring(0, 8));

                        // Memo comes from column 7, right of the amount and balance columns.
                        tmpString = row[7].ToString();
                        if (radioButtonAcquaintance.Checked == true)
                        {
                            dw_list.SetItemString(iRow, "acquaintance", tmpString);
                        }
                        else if (radioButtonNoteMemo.Checked == true)
                        {
                            dw_list.SetItemString(iRow, "notememo", tmpString);
                        }
                        else if (radioButtonBoth.Checked == true)
                        {
                            dw_list.SetItemString(iRow, "acquaintance", tmpString);
                            dw_list.SetItemString(iRow, "notememo", tmpString);
                        }
                        dw_list.SetItemString(iRow, "o_bankmemo", tmpString);
                        /* 입금액 */
                        try
                        {
                            // The deposit is read from column 4. Empty, decimal or out-of-range
                            // text parses to 0 and sets nothing.
                            tmpStr = row[4].ToString().Replace(",", "");
                            tmpStr = tmpStr.Replace(" ", "");
                            tmpStr = tmpStr.Replace("원", "");
                        }
                        catch (Exception ex)
                        {
                            tmpStr = "0";
                        }
                        try
                        {
                            tmpInt = Convert.ToInt32(tmpStr);
                        }
                        catch (Exception e)
                        {
                            tmpInt = 0;
                        }
                        if (tmpInt > 0)
                        {
                            dw_list.SetItemDouble(iRow, "noteMoney", tmpInt);
                            dw_list.SetItemString(iRow, "notetype", "2");
                            dw_list.SetItemDouble(iRow, "o_bankmoney", tmpInt);
                        }
                        /* 출금액 */
                        tmpInt = 0;
                        try
                        {
                            // The withdrawal is read from column 5 and takes precedence over a
                            // positive deposit on the same row.
                            tmpStr = row[5].ToString().Replace(",", "");
                            tmpStr = tmpStr.Replace(" ", "");
                            tmpStr = tmpStr.Replace("원", "");
                        }
                        catch (Exception ex)
                        {
                            tmpStr = "0";
                        }
                        try
                        {
                            tmpInt = Convert.ToInt32(tmpStr);
                        }
                        catch (Exception e)
                        {
                            tmpInt = 0;
                        }
                        if (tmpInt > 0)
                        {
                            dw_list.SetItemDouble(iRow, "noteMoney", tmpInt);
                            dw_list.SetItemString(iRow, "notetype", "1");
                            dw_list.SetItemDouble(iRow, "o_bankmoney", tmpInt);
                        }

                        //잔액
                        tmpStr = row[6].ToString().Replace(",", "");
                        // Balance from column 6; empty becomes 0, and any other non-integer text
                        // throws into the outer catch.
                        tmpStr = tmpStr.Replace(" ", "");
                        tmpStr = tmpStr.Replace("원", "");
                        if (tmpStr.Trim() == "") tmpStr = "0";
                        dw_list.SetItemDouble(iRow, "bankremain", Convert.ToInt64(tmpStr));
                    }
                }
            }
            catch (Exception e)
            {
                // Removes the row being filled at the failure and restores redraw; earlier rows
                // stay.
                dw_list.DeleteRow(iRow);
                dw_list.SetRedrawOn();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }

            dw_list.SetRedrawOn();

            ((Control)dw_list).Refresh();
            ((Control)dw_list).Invalidate(false);
            // Reports the inserted-row count and returns true.
            MessageBox.Show(ii_cnt.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            return true;
        }
    }
}
