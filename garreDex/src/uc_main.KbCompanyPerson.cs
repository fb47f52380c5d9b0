/*
 * Loads rows from an Excel workbook or a saved HTML page into the dw_list grid, with one method
 * per column layout. Each method opens the shared oleDbConnection2 through the Jet or ACE OLE DB
 * provider, reads the first table the schema reports into a DataSet, and closes the connection
 * before it resets and fills dw_list. For each kept source row it inserts a grid row and stamps it
 * with the ii_bankID and is_bank fields. It stores the first eight characters of the date cell
 * once separators are stripped, a positive amount from one of two columns with notetype "2" or
 * "1", a balance, and memo text routed by three radio buttons. The HTML variant first cuts one
 * table out of the file into temporary files and reads that copy instead. Each method returns true
 * after a completion message, or false after a message box on any handled failure.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace garreDex
{
    public partial class uc_main : UserControl
    {
        /// <summary>
        /// Reads as_file as a workbook with HDR=NO, so every sheet row, header rows included,
        /// arrives as a DataRow with positional columns: 1 date, 2 and 3 amounts, 4 balance, 6 memo
        /// with 5 as its fallback. Data is taken from the seventh DataRow on, and only where column
        /// 0 is not blank.
        /// </summary>
        private bool getFromKB_Company2(string as_file)
        {
            string file = as_file;
            string sQuery = "";
            string tableName = "";
            string strData = "";
            int n_Cnt = 0;
            string sMemo = "";
            // A relative name, so the File.Delete calls below act on tmpFile.htm in the current
            // directory; File.Delete does not throw when that file is absent.
            string ls_Tmp = "tmpFile.htm";

            // Jet 4.0 with Excel 8.0 targets the older binary workbook format; IMEX=1 makes
            // columns with mixed content come back as text, which the string clean-up below relies
            // on.
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\""
                       + file + "\";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";
            try
            {
                oleDbConnection2.Open();
            }
            catch (Exception)
            {
                // Reached only when Jet cannot open the file. ACE 12.0 is tried next with the same
                // Excel 8.0 format and HDR=NO, so the first sheet row is returned as data, as with
                // Jet.
                oleDbConnection2.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\""
                           + file + "\";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";
                try
                {
                    oleDbConnection2.Open();
                }
                catch (Exception ex)
                {
                    // Matching on the provider's message text means this branch depends on the
                    // wording of the localized error; when it matches, the file is retried as an
                    // Excel 12.0 Xml workbook with the same header and import settings.
                    if (ex.Message.IndexOf("외부 테이블 형식") > -1)
                    {
                        oleDbConnection2.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\""
                           + file + "\";Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=NO;\"";

                        try
                        {
                            // A failure here is swallowed on purpose: the connection stays closed
                            // and the State check below turns that into a false return.
                            oleDbConnection2.Open();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (ex.Message.IndexOf("12.0") > -1)
                    {
                        // Reached when the message mentions the ACE 12.0 provider; the installer
                        // expected beside the executable is launched, a launch failure is ignored,
                        // and the message box is shown either way.
                        oleDbConnection2.Close();
                        string strHelpFilePath = Application.StartupPath + "\\AccessDatabaseEngine.exe";
                        try
                        {
                            Process.Start(strHelpFilePath);
                        }
                        catch (Exception)
                        {
                        }
                        MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    // The import ends here with false unless the Excel 12.0 Xml reopen above
                    // succeeded.
                    if (oleDbConnection2.State != ConnectionState.Open)
                        return false;
                }
            }

            // The first table row the schema lists becomes the sheet to read; if the schema
            // reports no tables, Rows[0] throws and the exception leaves this method uncaught.
            tableName = oleDbConnection2.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows[0]["Table_Name"].ToString();
            // Square brackets are needed because Excel sheet table names end in "$" and may
            // contain spaces.
            sQuery = " select * from [" + tableName + "] ";

            oleDbCommand1 = new OleDbCommand(sQuery, oleDbConnection2);
            DataSet ds = new DataSet();
            // Fill runs on the connection that is already open, and the connection is still open
            // afterwards, so it is closed explicitly once the command is disposed.
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(sQuery, oleDbConnection2))
            {
                try
                {
                    // A Fill failure is shown to the user and ends the import with false before
                    // the Tables[0] read below.
                    adapter.Fill(ds);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    oleDbConnection2.Close();
                    return false;
                }

            }
            DataTable dt = ds.Tables[0];

            // The grid is reset only after the file has been read, so a failed open or Fill leaves
            // the rows already in dw_list untouched.
            dw_list.Reset();

            int n_cnt = 0;
            int n_year = DateTime.Now.Year;
            oleDbCommand1.Dispose();
            oleDbConnection2.Close();

            int n_Col = 0;
            string s_date = "";
            // Redraw stays off during the row loop and is switched back on in both the catch block
            // and the success path, so every exit after this point restores it.
            dw_list.SetRedrawOff();

            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // n_Col counts every DataRow, blank ones included; because HDR=NO also returns
                    // the sheet's top rows, the first six are skipped whatever they hold.
                    n_Col++;
                    if (n_Col >= 7 && dr[0].ToString().Trim() != "")
                    {
                        // n_cnt holds the row number InsertRow returns, and every SetItem call for
                        // this source row, plus the DeleteRow in the catch block, targets that
                        // number.
                        n_cnt = dw_list.InsertRow(1);
                        dw_list.SetItemDouble(n_cnt, "bankID", ii_bankID);
                        dw_list.SetItemString(n_cnt, "bankName", is_bank);
                        // Spaces, dashes and dots are removed, then slashes, and only the first
                        // eight characters are kept, so text shaped like "yyyy-MM-dd hh:mm"
                        // becomes "yyyyMMdd".
                        string s_temp = (dr[1].ToString().Trim()).Replace(" ", "").Replace("-", "").Replace(".", "").Replace("-", "").Trim();
                        s_temp = s_temp.Replace("/", "").Trim();
                        s_temp = s_temp.Replace(".", "").Trim();
                        int n_oh = s_temp.IndexOf("오");
                        // A cleaned value shorter than eight characters makes Substring throw
                        // ArgumentOutOfRangeException, which reaches the outer catch and ends the
                        // import.
                        s_temp = s_temp.Substring(0, (0 + 8));
                        s_date = s_temp;
                        dw_list.SetItemString(n_cnt, "noteDate", s_temp);
                        dw_list.SetItemString(n_cnt, "o_bankdate", s_temp);
                        // Memo comes from column 6, and column 5 is used when column 6 holds only
                        // spaces or nothing.
                        sMemo = dr[6].ToString();
                        if (sMemo.Replace(" ", "") == "")
                        {
                            sMemo = dr[5].ToString();
                        }
                        try
                        {
                            // Thousands separators, spaces and the currency suffix are stripped so
                            // that "1,234,000원" becomes "1234000".
                            strData = dr[2].ToString().Replace(",", "");
                            strData = strData.Replace(" ", "");
                            strData = strData.Replace("원", "");
                        }
                        catch (Exception exE)
                        {
                            string s_error = exE.Message;
                            strData = "0";
                        }
                        try
                        {
                            // Empty text, decimals and values above 2,147,483,647 all fail ToInt32
                            // and become 0, so that column then writes nothing to the row.
                            n_Cnt = Convert.ToInt32(strData);
                        }
                        catch (Exception exE)
                        {
                            string s_error = exE.Message;
                            n_Cnt = 0;
                        }
                        // Only a positive amount is written: column 2 sets notetype "2", and
                        // column 3, checked next, sets notetype "1" and overwrites noteMoney and
                        // o_bankmoney if both columns are positive.
                        if (n_Cnt > 0)
                        {
                            dw_list.SetItemDouble(n_cnt, "noteMoney", Convert.ToInt32(strData));
                            dw_list.SetItemString(n_cnt, "notetype", "2");
                            dw_list.SetItemDouble(n_cnt, "o_bankmoney", Convert.ToInt32(strData));
                        }
                        try
                        {
                            strData = dr[3].ToString().Replace(",", "");
                            strData = strData.Replace(" ", "");
                            strData = strData.Replace("원", "");
                        }
                        catch (Exception exE)
                        {
                            string s_error = exE.Message;
                            strData = "0";
                        }
                        try
                        {
                            n_Cnt = Convert.ToInt32(strData);
                        }
                        catch (Exception exE)
                        {
                            string s_error = exE.Message;
                            n_Cnt = 0;
                        }
                        if (n_Cnt > 0)
                        {
                            dw_list.SetItemDouble(n_cnt, "noteMoney", Convert.ToInt32(strData));
                            dw_list.SetItemString(n_cnt, "notetype", "1");
                            dw_list.SetItemDouble(n_cnt, "o_bankmoney", Convert.ToInt32(strData));
                        }
                        strData = dr[4].ToString().Replace(",", "");
                        strData = strData.Replace(" ", "");
                        strData = strData.Replace("원", "");
                        // An empty balance becomes 0. Other text that ToInt64 cannot parse throws
                        // here, with no local catch, and aborts the import.
                        if (strData.Trim() == "")
                            strData = "0";
                        // ToInt64 is used so that a balance above the Int32 range is still stored.
                        dw_list.SetItemDouble(n_cnt, "bankremain", Convert.ToInt64(strData));

                        // The three radio buttons are tested in order and only the first one
                        // checked applies; with none checked, the memo reaches only o_bankmemo.
                        if (this.radioButtonAcquaintance.Checked)
                        {
                            dw_list.SetItemString(n_cnt, "acquaintance", sMemo);
                        }
                        else if (this.radioButtonNoteMemo.Checked)
                        {
                            dw_list.SetItemString(n_cnt, "notememo", sMemo);
                        }
                        else if (this.radioButtonBoth.Checked)
                        {
                            dw_list.SetItemString(n_cnt, "acquaintance", sMemo);
                            dw_list.SetItemString(n_cnt, "notememo", sMemo);
                        }


                        dw_list.SetItemString(n_cnt, "o_bankmemo", sMemo);
                    }
                }
            }
            catch (Exception)
            {
                // Only the row being filled when the exception occurred is removed; rows completed
                // before it stay in the grid.
                dw_list.DeleteRow(n_cnt);
                dw_list.SetRedrawOn();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                File.Delete(ls_Tmp);
                return false;
            }


            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate();
            File.Delete(ls_Tmp);


            // The true result reaches the caller only after this modal message box is closed.
            MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            return true;


        }

        /// <summary>
        /// Reads as_file with HDR=YES, so the first sheet row is consumed as column names and is
        /// not one of the DataRows counted below. lb_next chooses between two column layouts. Each
        /// layout's date cell is column 1, which must be non-blank for the row to be used.
        /// </summary>
        private bool getFromKB_Company(string as_file)
        {
            string file = as_file;
            string sQuery = "";
            string tableName = "";
            string strData = "";
            int n_Cnt = 0;
            string sMemo = "";
            string ls_Tmp = "tmpFile.htm";

            // The path deleted at the end is the input path with "_t" appended, so "book.xls"
            // gives "book.xls_t" in the same folder.
            ls_Tmp = file + "_t";
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\""
                       + file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
            try
            {
                oleDbConnection2.Open();
            }
            catch (Exception)
            {
                oleDbConnection2.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\""
                           + file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
                try
                {
                    oleDbConnection2.Open();
                }
                catch (Exception ex)
                {
                    if (ex.Message.IndexOf("외부 테이블 형식") > -1)
                    {
                        oleDbConnection2.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\""
                           + file + "\";Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=YES;\"";

                        try
                        {
                            oleDbConnection2.Open();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (ex.Message.IndexOf("12.0") > -1)
                    {
                        oleDbConnection2.Close();
                        string strHelpFilePath = Application.StartupPath + "\\AccessDatabaseEngine.exe";
                        try
                        {
                            Process.Start(strHelpFilePath);
                        }
                        catch (Exception)
                        {
                        }
                        MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    if (oleDbConnection2.State != ConnectionState.Open)
                        return false;
                }
            }

            // The same first-listed-table rule as the HDR=NO reader applies here: no tables means
            // Rows[0] throws out of this method.
            tableName = oleDbConnection2.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows[0]["Table_Name"].ToString();
            sQuery = " select * from [" + tableName + "] ";

            oleDbCommand1 = new OleDbCommand(sQuery, oleDbConnection2);
            DataSet ds = new DataSet();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(sQuery, oleDbConnection2))
            {
                try
                {
                    adapter.Fill(ds);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    oleDbConnection2.Close();
                    return false;
                }

            }
            DataTable dt = ds.Tables[0];

            dw_list.Reset();

            int n_cnt = 0;
            int n_year = DateTime.Now.Year;
            oleDbCommand1.Dispose();
            oleDbConnection2.Close();

            int n_Col = 0;
            string s_date = "";
            dw_list.SetRedrawOff();
            // lb_next starts false and selects both how many leading DataRows are skipped and
            // which column layout is read.
            bool lb_next = false;
            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    n_Col++;

                    if (lb_next)
                    {
                        // With HDR=YES, n_Col 1 is sheet row 2, so skipping n_Col below 5 starts
                        // at sheet row 6, and skipping below 7, in the else branch, starts at
                        // sheet row 8.
                        if (n_Col < 5)
                            continue;
                    }
                    else
                    {
                        if (n_Col < 7)
                            continue;
                    }


                    // Rows whose column 1 is blank are passed over; only rows with a date cell
                    // insert a grid row.
                    if (dr[1].ToString().Trim() != "")
                    {
                        if (lb_next)
                        {
                            // This layout takes the date from column 1, amounts from columns 4
                            // (notetype "2") and 5 (notetype "1"), the balance from column 6, and
                            // the memo from column 7 with column 3 as fallback.
                            n_cnt = dw_list.InsertRow(1);
                            dw_list.SetItemDouble(n_cnt, "bankID", ii_bankID);
                            dw_list.SetItemString(n_cnt, "bankName", is_bank);
                            string s_temp = (dr[1].ToString().Trim()).Replace(" ", "").Replace("-", "").Trim();
                            s_temp = s_temp.Replace("/", "").Trim();
                            s_temp = s_temp.Replace(".", "").Trim();
                            int n_oh = s_temp.IndexOf("오");
                            // As in the other readers, a date cell shorter than eight characters
                            // after clean-up throws here and ends the import in the outer catch.
                            s_temp = s_temp.Substring(0, (0 + 8));
                            s_date = s_temp;
                            dw_list.SetItemString(n_cnt, "noteDate", s_temp);
                            dw_list.SetItemString(n_cnt, "o_bankdate", s_temp);
                            sMemo = dr[7].ToString();
                            if (sMemo.Replace(" ", "") == "")
                            {
                                sMemo = dr[3].ToString();
                            }

                            try
                            {
                                strData = dr[4].ToString().Replace(",", "");
                                strData = strData.Replace(" ", "");
                                strData = strData.Replace("원", "");
                            }
                            catch (Exception exE)
                            {
                                string s_error = exE.Message;
                                strData = "0";
                            }
                            try
                            {
                                n_Cnt = Convert.ToInt32(strData);
                            }
                            catch (Exception exE)
                            {
                                string s_error = exE.Message;
                                n_Cnt = 0;
                            }
                            // The same positive-only rule applies, so a positive column 5
                            // overrides a positive column 4.
                            if (n_Cnt > 0)
                            {
                                dw_list.SetItemDouble(n_cnt, "noteMoney", Convert.ToInt32(strData));
                                dw_list.SetItemString(n_cnt, "notetype", "2");
                                dw_list.SetItemDouble(n_cnt, "o_bankmoney", Convert.ToInt32(strData));
                            }
                            try
                            {
                                strData = dr[5].ToString().Replace(",", "");
                                strData = strData.Replace(" ", "");
                                strData = strData.Replace("원", "");
                            }
                            catch (Exception exE)
                            {
                                string s_error = exE.Message;
                                strData = "0";
                            }
                            try
                            {
                                n_Cnt = Convert.ToInt32(strData);
                            }
                            catch (Exception exE)
                            {
                                string s_error = exE.Message;
                                n_Cnt = 0;
                            }
                            if (n_Cnt > 0)
                            {
                                dw_list.SetItemDouble(n_cnt, "noteMoney", Convert.ToInt32(strData));
                                dw_list.SetItemString(n_cnt, "notetype", "1");
                                dw_list.SetItemDouble(n_cnt, "o_bankmoney", Convert.ToInt32(strData));
                            }
                            strData = dr[6].ToString().Replace(",", "");
                            strData = strData.Replace(" ", "");
                            strData = strData.Replace("원", "");
                            // An empty balance becomes 0, while other text ToInt64 cannot parse
                            // throws to the outer catch.
                            if (strData.Trim() == "")
                                strData = "0";
                            dw_list.SetItemDouble(n_cnt, "bankremain", Convert.ToInt64(strData));

                            if (this.radioButtonAcquaintance.Checked)
                            {
                                dw_list.SetItemString(n_cnt, "acquaintance", sMemo);
                            }
                            else if (this.radioButtonNoteMemo.Checked)
                            {
                                dw_list.SetItemString(n_cnt, "notememo", sMemo);
                            }
                            else if (this.radioButtonBoth.Checked)
                            {
                                dw_list.SetItemString(n_cnt, "acquaintance", sMemo);
                                dw_list.SetItemString(n_cnt, "notememo", sMemo);
                            }

                            dw_list.SetItemString(n_cnt, "o_bankmemo", sMemo);
                        }
                        else
                        {
                            // This layout takes the date from column 1, the memo from column 2,
                            // amounts from columns 3 (notetype "2") and 4 (notetype "1"), and the
                            // balance from column 5.
                            n_cnt = dw_list.InsertRow(1);
                            dw_list.SetItemDouble(n_cnt, "bankID", ii_bankID);
                            dw_list.SetItemString(n_cnt, "bankName", is_bank);
                            string s_temp = (dr[1].ToString().Trim()).Replace(" ", "").Replace("-", "").Trim();
                            s_temp = s_temp.Replace("/", "").Trim();
                            s_temp = s_temp.Replace(".", "").Trim();
                            int n_oh = s_temp.IndexOf("오");
                            s_temp = s_temp.Substring(0, (0 + 8));
                            s_date = s_temp;
                            dw_list.SetItemString(n_cnt, "noteDate", s_temp);
                            dw_list.SetItemString(n_cnt, "o_bankdate", s_temp);

                            // Memo text is taken from column 2 for this layout.
                            sMemo = dr[2].ToString();
                            if (sMemo.Replace(" ", "") == "")
                            {
                                sMemo = dr[2].ToString();
                            }
                            try
                            {
                                strData = dr[3].ToString().Replace(",", "");
                                strData = strData.Replace(" ", "");
                                strData = strData.Replace("원", "");
                            }
                            catch (Exception exE)
                            {
                                string s_error = exE.Message;
                                strData = "0";
                            }
                            try
                            {
                                n_Cnt = Convert.ToInt32(strData);
                            }
                            catch (Exception exE)
                            {
                                string s_error = exE.Message;
                                n_Cnt = 0;
                            }
                            if (n_Cnt > 0)
                            {
                                dw_list.SetItemDouble(n_cnt, "noteMoney", Convert.ToInt32(strData));
                                dw_list.SetItemString(n_cnt, "notetype", "2");
                                dw_list.SetItemDouble(n_cnt, "o_bankmoney", Convert.ToInt32(strData));
                            }
                            try
                            {
                                strData = dr[4].ToString().Replace(",", "");
                                strData = strData.Replace(" ", "");
                                strData = strData.Replace("원", "");
                            }
                            catch (Exception exE)
                            {
                                string s_error = exE.Message;
                                strData = "0";
                            }
                            try
                            {
                                n_Cnt = Convert.ToInt32(strData);
                            }
                            catch (Exception exE)
                            {
                                string s_error = exE.Message;
                                n_Cnt = 0;
                            }
                            // When both amount columns are positive, column 4 wins because it is
                            // written last.
                            if (n_Cnt > 0)
                            {
                                dw_list.SetItemDouble(n_cnt, "noteMoney", Convert.ToInt32(strData));
                                dw_list.SetItemString(n_cnt, "notetype", "1");
                                dw_list.SetItemDouble(n_cnt, "o_bankmoney", Convert.ToInt32(strData));
                            }
                            strData = dr[5].ToString().Replace(",", "");
                            strData = strData.Replace(" ", "");
                            strData = strData.Replace("원", "");
                            // A blank balance is stored as 0; any other unparsable value aborts
                            // the loop through the outer catch.
                            if (strData.Trim() == "")
                                strData = "0";
                            dw_list.SetItemDouble(n_cnt, "bankremain", Convert.ToInt64(strData));

                            if (this.radioButtonAcquaintance.Checked)
                            {
                                dw_list.SetItemString(n_cnt, "acquaintance", sMemo);
                            }
                            else if (this.radioButtonNoteMemo.Checked)
                            {
                                dw_list.SetItemString(n_cnt, "notememo", sMemo);
                            }
                            else if (this.radioButtonBoth.Checked)
                            {
                                dw_list.SetItemString(n_cnt, "acquaintance", sMemo);
                                dw_list.SetItemString(n_cnt, "notememo", sMemo);
                            }


                            dw_list.SetItemString(n_cnt, "o_bankmemo", sMemo);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Removes only the partly filled row; rows inserted earlier in this call remain in
                // the grid.
                dw_list.DeleteRow(n_cnt);
                dw_list.SetRedrawOn();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Deletes the "_t" sibling path built at the top of the method; no error is raised
                // when it does not exist.
                File.Delete(ls_Tmp);
                return false;
            }


            // Redraw is restored and the grid repainted only after every source row has been
            // processed.
            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate();
            File.Delete(ls_Tmp);


            MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            return true;


        }

        /// <summary>
        /// Reads as_file as HTML text rather than as a workbook. A first pass rewrites it into
        /// tmpFile.htm with a line break after every '&gt;'. A second pass copies one table into
        /// tmpFile2.htm, and Jet's HTML Import then reads that copy. Columns are positional: 0
        /// date, 3 memo with 2 as fallback, 4 and 5 amounts, 6 balance.
        /// </summary>
        private bool getFromKB_Person(string as_file)
        {
            string file = as_file;
            string sQuery = "";
            string tableName = "";
            string strData = "";
            int n_Cnt = 0;
            string sMemo = "";
            bool lb_sta = false;
            string ls_Tmp = "tmpFile.htm";
            string ls_Tmp2 = "tmpFile2.htm";
            string s_temp = "";

            // > 기호 다음을 개행처리 한다.
            // 해당 파일을 그대로 엑셀 파일 처럼 읽는다.

            try
            {
                // Both temporary files are deleted first because the writers below open them with
                // OpenOrCreate, which would otherwise leave the tail of an older, longer file
                // behind the new content.
                File.Delete(ls_Tmp);
                File.Delete(ls_Tmp2);
                // 오픈
                FileStream logEncode2 = new FileStream(file, FileMode.OpenOrCreate, FileAccess.Read);
                // The input is also opened with OpenOrCreate, so a missing path creates an empty
                // file and the loop below copies nothing.
                FileStream logEncode2_1 = new FileStream(ls_Tmp, FileMode.OpenOrCreate, FileAccess.Write);

                // The source is decoded as UTF-8 and written as UTF-16 with a byte-order mark,
                // which fixes the encoding the second pass reads.
                StreamReader sr = new StreamReader(logEncode2, System.Text.Encoding.UTF8);
                StreamWriter sw = new StreamWriter(logEncode2_1, System.Text.Encoding.Unicode); // code unicode

                sr.BaseStream.Seek(0, SeekOrigin.Begin);
                sw.BaseStream.Seek(0, SeekOrigin.Begin);

                while (sr.Peek() > -1)
                {
                    s_temp = sr.ReadLine();

                    // Putting a line break after every '>' leaves each tag at the end of its own
                    // line, so "<tr><td>1</td>" becomes "<tr>", "<td>" and "1</td>", and the line
                    // tests below can match single tags.
                    s_temp = s_temp.Replace(">", ">\r\n");

                    sw.WriteLine(s_temp);
                }
                // The writer and both streams must be closed before tmpFile.htm is opened again
                // for reading, or the second FileStream would be refused access to the file.
                sr.Close();
                sw.Close();
                logEncode2.Close();
                logEncode2_1.Close();

                File.Delete(ls_Tmp2);
                // 재오픈
                FileStream logEncode = new FileStream(ls_Tmp, FileMode.OpenOrCreate, FileAccess.Read);
                FileStream logEncode2_2 = new FileStream(ls_Tmp2, FileMode.OpenOrCreate, FileAccess.Write);

                // This StreamReader constructor still detects byte-order marks, so the UTF-16 mark
                // written above takes precedence over Encoding.Default.
                StreamReader sr2 = new StreamReader(logEncode, System.Text.Encoding.Default); // code ansi
                StreamWriter sw2 = new StreamWriter(logEncode2_2, System.Text.Encoding.Unicode); // code unicode

                sr2.BaseStream.Seek(0, SeekOrigin.Begin);
                sw2.BaseStream.Seek(0, SeekOrigin.Begin);

                // ln_table counts lines containing the exact, case-sensitive table tag; copying
                // starts on the line where the count reaches 2, so the first such table is left
                // out.
                int ln_table = 0;
                while (sr2.Peek() > -1)
                {
                    s_temp = sr2.ReadLine();
                    if (s_temp.IndexOf("<table width='605' border='1' cellspacing='1' cellpadding='4'>") > -1)
                    {
                        ln_table++;
                    }

                    if (ln_table == 2)
                        lb_sta = true;

                    // Once lb_sta is set it stays set, so every later line is copied, including
                    // the matching tag line itself, until the stop test below.
                    if (lb_sta)
                        sw2.WriteLine(s_temp);
                    if (lb_sta)
                    {
                        // Copying stops after writing the first line containing "</table", which
                        // may close a table nested inside the copied one; if fewer than two tag
                        // matches occur, tmpFile2.htm receives no lines.
                        if (s_temp.IndexOf("</table") > -1)
                            break;
                    }


                }

                sr2.Close();
                sw2.Close();
                logEncode.Close();
                logEncode2_2.Close();
            }
            catch (Exception)
            {
                // Any I/O failure in either pass lands here; only tmpFile.htm is removed before
                // the message and the false return.
                File.Delete(ls_Tmp);
                MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // HTML Import with HDR=YES treats the first row of the copied table as column names,
            // so the data rows below start at the table's second row.
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_Tmp2 + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";
            try
            {
                oleDbConnection2.Open();
            }
            catch (Exception)
            {
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;

            }

            // The first table listed in the imported HTML is read; a file with no table makes
            // Rows[0] throw out of this method.
            tableName = oleDbConnection2.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows[0]["Table_Name"].ToString();
            sQuery = " select * from [" + tableName + "] ";

            oleDbCommand1 = new OleDbCommand(sQuery, oleDbConnection2);
            DataSet ds = new DataSet();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(sQuery, oleDbConnection2))
            {
                try
                {
                    adapter.Fill(ds);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    oleDbConnection2.Close();
                    return false;
                }

            }
            DataTable dt = ds.Tables[0];

            // As in the workbook readers, the grid is cleared only after the temporary HTML has
            // been read successfully.
            dw_list.Reset();

            int n_cnt = 0;
            int n_year = DateTime.Now.Year;
            sMemo = "";
            oleDbCommand1.Dispose();
            oleDbConnection2.Close();

            lb_sta = false;
            string s_date = "";
            dw_list.SetRedrawOff();
            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // No leading rows are skipped here; every DataRow with a non-blank column 0
                    // inserts a grid row.
                    if (dr[0].ToString().Trim() != "")
                    {
                        n_cnt = dw_list.InsertRow(1);
                        dw_list.SetItemDouble(n_cnt, "bankID", ii_bankID);
                        dw_list.SetItemString(n_cnt, "bankName", is_bank);
                        // sMemo briefly holds the cleaned date, which is cut to eight characters
                        // and saved in s_date before sMemo is reused for the memo text.
                        sMemo = (dr[0].ToString().Trim()).Replace(" ", "");
                        sMemo = sMemo.Replace("-", "").Trim();
                        sMemo = sMemo.Replace("/", "").Trim();
                        sMemo = sMemo.Replace(".", "").Trim();
                        int n_oh = sMemo.IndexOf("오");
                        // A date cell shorter than eight characters after clean-up throws here and
                        // ends the import in the outer catch.
                        sMemo = sMemo.Substring(0, (0 + 8));
                        s_date = sMemo;
                        dw_list.SetItemString(n_cnt, "noteDate", s_date);
                        dw_list.SetItemString(n_cnt, "o_bankdate", s_date);
                        // The memo is trimmed, and column 2 replaces it when column 3 is blank
                        // after trimming.
                        sMemo = dr[3].ToString().Trim();
                        if (sMemo.Trim() == "")
                        {
                            sMemo = dr[2].ToString().Trim();
                        }

                        try
                        {
                            strData = dr[4].ToString().Replace(",", "");
                            strData = strData.Replace(" ", "");
                            strData = strData.Replace("원", "");
                        }
                        catch (Exception exE)
                        {
                            string s_error = exE.Message;
                            strData = "0";
                        }
                        try
                        {
                            n_Cnt = Convert.ToInt32(strData);
                        }
                        catch (Exception exE)
                        {
                            string s_error = exE.Message;
                            n_Cnt = 0;
                        }
                        // Column 4 writes notetype "2" when positive, and a positive column 5 then
                        // overwrites it with notetype "1".
                        if (n_Cnt > 0)
                        {
                            dw_list.SetItemDouble(n_cnt, "noteMoney", Convert.ToInt32(strData));
                            dw_list.SetItemString(n_cnt, "notetype", "2");
                            dw_list.SetItemDouble(n_cnt, "o_bankmoney", Convert.ToInt32(strData));
                        }
                        try
                        {
                            strData = dr[5].ToString().Replace(",", "");
                            strData = strData.Replace(" ", "");
                            strData = strData.Replace("원", "");
                        }
                        catch (Exception exE)
                        {
                            string s_error = exE.Message;
                            strData = "0";
                        }
                        try
                        {
                            n_Cnt = Convert.ToInt32(strData);
                        }
                        catch (Exception exE)
                        {
                            string s_error = exE.Message;
                            n_Cnt = 0;
                        }
                        if (n_Cnt > 0)
                        {
                            dw_list.SetItemDouble(n_cnt, "noteMoney", Convert.ToInt32(strData));
                            dw_list.SetItemString(n_cnt, "notetype", "1");
                            dw_list.SetItemDouble(n_cnt, "o_bankmoney", Convert.ToInt32(strData));
                        }
                        strData = dr[6].ToString().Replace(",", "");
                        strData = strData.Replace(" ", "");
                        strData = strData.Replace("원", "");
                        if (strData.Trim() == "")
                            strData = "0";
                        // Unlike the workbook readers, an unparsable balance here is stored as 0
                        // instead of ending the import.
                        try
                        {
                            dw_list.SetItemDouble(n_cnt, "bankremain", Convert.ToInt64(strData));
                        }
                        catch (Exception)
                        {

                            dw_list.SetItemDouble(n_cnt, "bankremain", 0);
                        }


                        if (this.radioButtonAcquaintance.Checked)
                        {
                            dw_list.SetItemString(n_cnt, "acquaintance", sMemo);
                        }
                        else if (this.radioButtonNoteMemo.Checked)
                        {
                            dw_list.SetItemString(n_cnt, "notememo", sMemo);
                        }
                        else if (this.radioButtonBoth.Checked)
                        {
                            dw_list.SetItemString(n_cnt, "acquaintance", sMemo);
                            dw_list.SetItemString(n_cnt, "notememo", sMemo);
                        }

                        dw_list.SetItemString(n_cnt, "o_bankmemo", sMemo);
                    }
                }
            }
            catch (Exception)
            {
                // The failure path leaves tmpFile.htm and tmpFile2.htm in place; the next call
                // deletes them at its start.
                dw_list.DeleteRow(n_cnt);
                dw_list.SetRedrawOn();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Redraw is restored and the grid repainted only after every row of the imported table
            // has been processed.
            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate();

            // As in the workbook readers, the caller receives true only once this modal box has
            // been closed.
            MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            return true;


        }

    }
}
