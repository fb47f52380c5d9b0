/*
 * Reads transaction exports from spreadsheet or HTML files and loads them as rows into dw_list,
 * with one method per file layout. The NH methods get a file path from their caller, while
 * getExcelFromKN and getExcelFromKFCC ask the user through openFileDialog1. Each method opens the
 * shared oleDbConnection3 and fills a DataSet from the first or second table the provider lists.
 * It then closes the connection and walks the in-memory rows, writing date, memo, amount, amount
 * type and balance into dw_list. The radio buttons decide which memo columns are filled. Every
 * method returns true after showing the imported row count, and false on cancel or any read
 * failure.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

using System.Data.OleDb;
using System.Xml;

namespace garreDex
{
    public partial class uc_main : UserControl
    {
        /// <summary>
        /// Handles the layout where the date is in column 3, the memo in column 11 (or column 8
        /// when 11 is blank), the two amounts in columns 4 and 5 and the balance in column 6.
        /// Returns false if the file cannot be opened, has no table or cannot be filled, and also
        /// if any row throws while it is copied.
        /// </summary>
        private bool getExcelFromNH_Company(string as_file) 
        {
            string ls_file = as_file;
            string ls_query = "";
            string ls_tableName = "";
            string ls_one = "";

            string ls_memo = "";
            // Reused for both amount columns of a row, so the second parse always overwrites the
            // first before the second check.
            int ll_money=0;

            // Counts rows actually inserted into dw_list; only this number is reported in the
            // closing message, not the number of rows read.
            int ll_count = 0;

            // The first attempt uses the Jet 4.0 provider in Excel 8.0 mode; HDR=YES turns the
            // sheet's first row into column names, and IMEX=1 asks the provider to read mixed
            // columns as text.
            oleDbConnection3.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "\"" + ls_file + "\"" + ";Extended Properties=" + "\"" + "Excel 8.0;HDR=YES;IMEX=1" + "\"";     
            try
            {
                oleDbConnection3.Open();
            }
            catch (Exception)
            {
                // If Jet cannot open the file, the same Excel 8.0 settings are tried with the ACE
                // 12.0 provider.
                oleDbConnection3.ConnectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + "\"" + ls_file + "\"" + ";Extended Properties=" + "\"" + "Excel 8.0;HDR=YES;IMEX=1" + "\"";     
                try
                {
                    oleDbConnection3.Open();
                }
                catch (Exception ex)
                {
                    // The second failure is sorted by its message text: the quoted phrase leads to
                    // a retry in Excel 12.0 Xml mode, and any other message containing "12.0" is
                    // treated as the ACE driver being unavailable.
                    if (ex.Message.IndexOf("외부 테이블 형식") > -1)
                    {
                        // Only the Extended Properties change here; if this open also fails, the
                        // empty catch leaves the connection closed and the State check below
                        // returns false.
                        oleDbConnection3.ConnectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + "\"" + ls_file + "\"" + ";Extended Properties=" + "\"" + "Excel 12.0 Xml;IMEX=1;HDR=YES;" + "\"";     
                        try
                        {
                            oleDbConnection3.Open();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (ex.Message.IndexOf("12.0") > -1)
                    {
                        oleDbConnection3.Close();
                        // The installer is expected next to the running executable; the path is
                        // built from Application.StartupPath, not the current directory.
                        string ls_installFile = System.Windows.Forms.Application.StartupPath + @"\AccessDatabaseEngine.exe";
                        try
                        {
                            // A missing or blocked installer is ignored, so the message box that
                            // follows is shown whether or not the process started.
                            Process.Start(ls_installFile);
                        }
                        catch (Exception)
                        {
                        }
                        System.Windows.Forms.MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Every path through this catch returns false unless the Xml provider opened
                    // the file, so the user has to run the import again once the driver is in place.
                    if (oleDbConnection3.State != ConnectionState.Open)
                    {
                        return false;
                    }
                } 
            }
            // The restriction array filters the schema on its fourth column, TABLE_TYPE, so only
            // entries of type "TABLE" come back; the method reads the first one.
            DataTable TableSchema = oleDbConnection3.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" });
            try
            {
                // An empty schema table makes Rows[0] throw, and the catch turns that into a
                // closed connection and a false result.
                ls_tableName = TableSchema.Rows[0]["Table_Name"].ToString();
            }
            catch (Exception)
            {
                oleDbConnection3.Close();
                return false;
            }

            // The table name goes inside square brackets because sheet names from the schema can
            // contain characters such as '$' or spaces.
            ls_query = @" select * from [" + ls_tableName + "] ";
            oleDbCommand1 = new OleDbCommand(ls_query, oleDbConnection3);
               
            DataSet TableContent = new DataSet();
            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter(ls_query, oleDbConnection3))
            {
                try
                {
                    // A Fill error closes the connection and ends the import with false before
                    // Tables[0] below is read.
                    DataAdapter.Fill(TableContent);
                }
                catch (Exception)
                {
                    oleDbConnection3.Close();
                    return false;
                }  
            }
            // Fill put the query result into a single table, so Tables[0] holds every sheet row
            // below the header row.
            DataTable TableContent_1 = TableContent.Tables[0];

            ll_count = 0;

            // Reset runs only after the file has been read, so a failure to open or fill returns
            // before dw_list is touched.
            dw_list.Reset();
            int ll_row = 0;
            System.DateTime date1 = System.DateTime.Now;
            int ll_yea = date1.Year;
            oleDbCommand1.Dispose();
            // The DataSet keeps its own copy of the rows, so the command and connection are
            // released here, before the possibly long row loop.
            oleDbConnection3.Close();

            int ll_v = 0;

            // Drawing is suspended while the rows are inserted. SetRedrawOn is called on both the
            // success and the failure path.
            dw_list.SetRedrawOff();
            try
            {
                foreach (DataRow itemsRow in TableContent_1.Rows)
                {
                    ll_v += 1;

                    // The first seven rows below the header are skipped, so data starts on the
                    // ninth sheet row; after that, a row with a blank column 3 is passed over
                    // without counting.
                    if (ll_v >= 8 && itemsRow[3].ToString().Trim() != "")
                    {
                        // The row number InsertRow returns is the target of every SetItem call for
                        // this source row, and the outer catch uses it as well.
                        ll_row = dw_list.InsertRow(0);
                        dw_list.SetItemDouble(ll_row, "bankID", ii_bankID);
                        dw_list.SetItemString(ll_row, "bankName", is_bank);
                        ll_count++;

                        // Separators are stripped before the first eight characters are taken, so
                        // "yyyy-MM-dd hh:mm:ss" becomes "yyyyMMddhhmmss" and then "yyyyMMdd". A
                        // value with fewer than eight characters left makes Substring throw, which
                        // ends the whole import in the outer catch.
                        dw_list.SetItemString(ll_row, "noteDate", itemsRow[3].ToString().Replace("-", "").Replace(".", "").Replace(" ", "").Replace("/", "").Substring(0,8));
                        // The same normalized date goes into o_bankdate, so it keeps the value
                        // read from the file even if noteDate is edited later.
                        dw_list.SetItemString(ll_row, "o_bankdate", itemsRow[3].ToString().Replace("-", "").Replace(".", "").Replace(" ", "").Replace("/", "").Substring(0, 8));

                        // Column 11 is preferred; only when its trimmed text is empty does column
                        // 8 supply the memo.
                        ls_memo = itemsRow[11].ToString().Trim();
                        if (ls_memo == "")
                        {
                            ls_memo = itemsRow[8].ToString().Trim();
                        }
                        // The three radio buttons are checked in order and at most one branch
                        // runs; with none checked, the memo reaches only o_bankmemo.
                        if (radioButtonAcquaintance.Checked)
                        {
                            dw_list.SetItemString(ll_row, "acquaintance", ls_memo);
                        }
                        else if (radioButtonNoteMemo.Checked)
                        {
                            dw_list.SetItemString(ll_row, "notememo", ls_memo);
                        }
                        else if (radioButtonBoth.Checked)
                        {
                            dw_list.SetItemString(ll_row, "acquaintance", ls_memo);
                            dw_list.SetItemString(ll_row, "notememo", ls_memo);
                        }

                        // o_bankmemo gets the memo whichever radio button is set.
                        dw_list.SetItemString(ll_row, "o_bankmemo", ls_memo);

                        try
                        {
                            // Commas are removed and then every character except digits and '-' is
                            // dropped, so "1,234,500원" becomes "1234500". An empty result becomes
                            // "0".
                            ls_one = itemsRow[4].ToString().Replace(",", "");
                            ls_one = extractOnlyNumber(ls_one);
                            if (ls_one.Trim() == "")
                            {
                                ls_one = "0";
                            }
                        }
                        catch (Exception ex)
                        {
                            string q = ex.Message;
                            ls_one = "0";
                        }
                        try{
                            // Amounts beyond the Int32 range, or strings like "10-20" that keep an
                            // inner '-', make Convert throw; the catch turns them into 0, so the
                            // row gets no amount.
                            ll_money = Convert.ToInt32(ls_one);
                        }
                        catch(Exception ex){
                            string q = ex.Message;
                            ll_money = 0;
                        }

                        // Any nonzero value is kept, negative ones included, and column 4 is
                        // written with notetype "2".
                        if (ll_money != 0)
                        {
                            dw_list.SetItemDouble(ll_row, "noteMoney", ll_money);
                            dw_list.SetItemString(ll_row, "notetype", "2");
                            dw_list.SetItemDouble(ll_row, "o_bankmoney", ll_money);
                        }
                        try
                        {
                            // This column is not defaulted to "0" when empty; an empty string
                            // makes Convert.ToInt32 throw, and the catch below gives the same 0.
                            ls_one = itemsRow[5].ToString().Replace(",", "");
                            ls_one = extractOnlyNumber(ls_one);
                        }
                        catch (Exception ex)
                        {
                            string q = ex.Message;
                            ls_one = "0";
                        }
                        try
                        {
                            ll_money = Convert.ToInt32(ls_one);
                        }
                        catch(Exception ex)
                        {
                            string q = ex.Message;
                            ll_money = 0;
                        }

                        // Column 5 is written with notetype "1" after column 4. When both are
                        // nonzero, column 5's amount and type replace column 4's.
                        if (ll_money != 0)
                        {
                            dw_list.SetItemDouble(ll_row, "noteMoney", ll_money);
                            dw_list.SetItemString(ll_row, "notetype", "1");
                            dw_list.SetItemDouble(ll_row, "o_bankmoney", ll_money);
                        }
                        // The balance is parsed outside any inner try, so an exception from
                        // ToString or extractOnlyNumber here goes to the outer catch.
                        ls_one = itemsRow[6].ToString().Replace(",", "");
                        ls_one = extractOnlyNumber(ls_one);
                        if (ls_one.Trim() == "")
                        {
                            ls_one = "0";
                        }
                        try
                        {
                            // Int64 is used so balances above the Int32 range still convert. A
                            // value that will not convert shows the offending string and the loop
                            // goes on, keeping the row without a balance.
                            dw_list.SetItemDouble(ll_row, "bankremain", Convert.ToInt64(ls_one));
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("농협 엑셀 가져오기 문제 - " + ls_one);
                        }
                    } 
                }
            }
            catch (Exception)
            {
                // Only the row being filled when the exception hit is removed; rows inserted
                // earlier in the loop stay in dw_list. If the failure came before any insert,
                // ll_row still holds 0.
                dw_list.DeleteRow(ll_row);
                dw_list.SetRedrawOn();
                System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }          
            // Redraw is turned back on before the forced Refresh and Invalidate, so the inserted
            // rows are painted once.
            dw_list.SetRedrawOn();

            ((Control)dw_list).Refresh();
            ((Control)dw_list).Invalidate(false);
            // The count shown is ll_count, the number of rows inserted, which can be lower than
            // the number of sheet rows.
            MessageBox.Show(ll_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
        }
        /// <summary>
        /// Keeps only the characters '0' to '9' and '-', in their original order. For example,
        /// "-3,000원" gives "-3000", "12.50" gives "1250" because the point is dropped, and an empty
        /// or all-text input gives "". The NH methods run it on amount and balance text before
        /// Convert.
        /// </summary>
        private string extractOnlyNumber(string as_data)
        {
            string ls_return = "";
            for (int i = 0; i < as_data.Length; i++)
            {
                // Characters are compared as UTF-16 code units, so only ASCII digits pass;
                // full-width digits are dropped along with everything else.
                if (as_data[i] >= '0' && as_data[i] <= '9'){
                    ls_return += as_data[i];
                }else if (as_data[i] == '-'){
                    ls_return += as_data[i];
                }
            }
            return ls_return;
        }
        /// <summary>
        /// Same open, fill and insert steps as getExcelFromNH_Company, for a layout with the date
        /// in column 2, the memo in column 7, the amounts in columns 3 and 4 and the balance in
        /// column 5.
        /// </summary>
        private bool getExcelFromNH_Person(string as_file)
        {
            // 개인 < 엑셀
            string ls_file = as_file;
            string ls_query = "";
            string ls_tableName = "";
            string ls_one = "";

            string ls_memo = "";

            int ll_count = 0;

             // The provider fallback is the same three-step chain as in getExcelFromNH_Company:
             // Jet with Excel 8.0, then ACE with Excel 8.0, then ACE with Excel 12.0 Xml or the
             // driver installer.
             oleDbConnection3.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "\"" + ls_file + "\"" + ";Extended Properties=" + "\"" + "Excel 8.0;HDR=YES;IMEX=1" + "\"";     
            try
            {
                oleDbConnection3.Open();
            }
            catch (Exception)
            {
                oleDbConnection3.ConnectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + "\"" + ls_file + "\"" + ";Extended Properties=" + "\"" + "Excel 8.0;HDR=YES;IMEX=1" + "\"";     
                try
                {
                    oleDbConnection3.Open();
                }
                catch (Exception ex)
                {
                    if (ex.Message.IndexOf("외부 테이블 형식") > -1)
                    {
                        oleDbConnection3.ConnectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + "\"" + ls_file + "\"" + ";Extended Properties=" + "\"" + "Excel 12.0 Xml;IMEX=1;HDR=YES;" + "\"";     
                        try
                        {
                            oleDbConnection3.Open();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (ex.Message.IndexOf("12.0") > -1)
                    {
                        oleDbConnection3.Close();
                        string ls_installFile = System.Windows.Forms.Application.StartupPath + @"\AccessDatabaseEngine.exe";
                        try
                        {
                            Process.Start(ls_installFile);
                        }
                        catch (Exception)
                        {
                        }
                        System.Windows.Forms.MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    if (oleDbConnection3.State != ConnectionState.Open)
                    {
                        return false;
                    }
                }
              }
            DataTable TableSchema = oleDbConnection3.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" });
            // Only the first table the schema lists is read.
            ls_tableName = TableSchema.Rows[0]["Table_Name"].ToString();

            ls_query = @" select * from [" + ls_tableName + "] ";
            oleDbCommand1 = new OleDbCommand(ls_query, oleDbConnection3);
               
            DataSet TableContent = new DataSet();
            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter(ls_query, oleDbConnection3))
            {
                try
                {
                    DataAdapter.Fill(TableContent);
                }
                catch (Exception)
                {
                    oleDbConnection3.Close();
                    return false;
                }  
              }
            // From here on, all values come from the in-memory copy.
            DataTable TableContent_1 = TableContent.Tables[0];


            ll_count = 0;

            dw_list.Reset();

            int ll_row = 0;

            System.DateTime date1 = System.DateTime.Now;
            int ll_yea = date1.Year;
            oleDbCommand1.Dispose();
            // The connection is closed before rows are inserted, so nothing in the loop below
            // depends on it.
            oleDbConnection3.Close();

            int ll_v = 0;
            
            dw_list.SetRedrawOff();
            try
            {
                foreach (DataRow itemsRow in TableContent_1.Rows)
                {
                    ll_v += 1;

                    // As with the company layout, the first seven rows below the header are
                    // skipped; the blank test uses column 2, the date column here.
                    if (ll_v >= 8 && itemsRow[2].ToString().Trim() != "")
                    {
                        ll_row = dw_list.InsertRow(1);
                        dw_list.SetItemDouble(ll_row, "bankID", ii_bankID);
                        dw_list.SetItemString(ll_row, "bankName", is_bank);
                        ll_count++;

                        // Separators are removed but nothing is cut off. A plain "yyyy/MM/dd"
                        // gives eight characters, while a value that also holds a time keeps its
                        // digits after the date.
                        dw_list.SetItemString(ll_row, "noteDate", itemsRow[2].ToString().Replace("/", "").Replace("-", "").Replace(".", "").Replace(" ", ""));
                        dw_list.SetItemString(ll_row, "o_bankdate", itemsRow[2].ToString().Replace("/", "").Replace("-", "").Replace(".", "").Replace(" ", ""));

                        // The memo is taken as-is, without Trim and without a fallback column.
                        ls_memo = itemsRow[7].ToString();
                        if (radioButtonAcquaintance.Checked)
                        {
                            dw_list.SetItemString(ll_row, "acquaintance", ls_memo);
                        }
                        else if (radioButtonNoteMemo.Checked)
                        {
                            dw_list.SetItemString(ll_row, "notememo", ls_memo);
                        }
                        else if (radioButtonBoth.Checked)
                        {
                            dw_list.SetItemString(ll_row, "acquaintance", ls_memo);
                            dw_list.SetItemString(ll_row, "notememo", ls_memo);
                        }

                        dw_list.SetItemString(ll_row, "o_bankmemo", ls_memo);

                        // Declared inside the loop, so each row starts with its amount at 0.
                        int ll_money = 0;

                        try
                        {
                            ls_one = itemsRow[3].ToString().Replace(",", "");
                            ls_one = extractOnlyNumber(ls_one);
                            if (ls_one.Trim() == "")
                            {
                                ls_one = "0";
                            }
                        }
                        catch (Exception ex)
                        {
                            string q = ex.Message;
                            ls_one = "0";
                        }
                        try{
                            ll_money = Convert.ToInt32(ls_one);
                        }
                        catch(Exception ex){
                            string q = ex.Message;
                            ll_money = 0;
                        }

                        // Only positive amounts are kept here; zero and negative values leave
                        // noteMoney unset for column 3.
                        if (ll_money > 0)
                        {
                            dw_list.SetItemDouble(ll_row, "noteMoney", ll_money);
                            dw_list.SetItemString(ll_row, "notetype", "2");
                            dw_list.SetItemDouble(ll_row, "o_bankmoney", ll_money);
                        }
                        try
                        {
                            ls_one = itemsRow[4].ToString().Replace(",", "");
                            ls_one = extractOnlyNumber(ls_one);
                            if (ls_one.Trim() == "")
                            {
                                ls_one = "0";
                            }
                        }
                        catch (Exception ex)
                        {
                            string q = ex.Message;
                            ls_one = "0";
                        }
                        try
                        {                   
                            ll_money = Convert.ToInt32(ls_one);
                        }
                        catch(Exception ex)
                        {
                            string q = ex.Message;
                            ll_money = 0;
                        }

                        // Column 4 is checked after column 3, so when both are positive its amount
                        // and type "1" replace column 3's values.
                        if (ll_money > 0)
                        {
                            dw_list.SetItemDouble(ll_row, "noteMoney", ll_money);
                            dw_list.SetItemString(ll_row, "notetype", "1");
                            dw_list.SetItemDouble(ll_row, "o_bankmoney", ll_money);
                        }
                        ls_one = itemsRow[5].ToString().Replace(",", "");
                        ls_one = extractOnlyNumber(ls_one);
                        if (ls_one.Trim() == "")
                        {
                            ls_one = "0";
                        }
                            // Unlike the company layout, a balance that will not convert is not
                            // caught here; it ends the import in the outer catch, which removes
                            // the current row and returns false.
                            dw_list.SetItemDouble(ll_row, "bankremain", Convert.ToInt64(ls_one));
                    }
                }
            }
            catch (Exception)
            {
                // Only the row in progress is deleted; earlier imported rows remain in dw_list.
                dw_list.DeleteRow(ll_row);
                dw_list.SetRedrawOn();
                System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }          
            dw_list.SetRedrawOn();

            ((Control)dw_list).Refresh();
            ((Control)dw_list).Invalidate(false);
            // Reached only when every row was processed, and the count reflects inserted rows.
            MessageBox.Show(ll_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
        }

                /// <summary>
                /// Asks the user for a file and reads it through Jet's HTML Import mode, which
                /// parses HTML tables. The date is in column 0, the memo in column 5, the amounts
                /// in columns 3 and 2 and the balance in column 4; amounts are cleaned of commas,
                /// spaces and "원" rather than passed through extractOnlyNumber.
                /// </summary>
                private bool getExcelFromKN()
        {
            //국민은행
            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                // A cancelled dialog returns false before oleDbConnection3 is touched.
                return false;
            }

            string ls_file = openFileDialog1.FileName;
            string ls_query = "";
            string ls_tableName = "";
            string ls_one = "";

            string ls_memo = "";
            int ll_money = 0;

            int ll_count = 0;

            // There is a single provider attempt and no ACE fallback; any open failure shows the
            // message and returns false.
            oleDbConnection3.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "\"" + ls_file + "\"" + ";Extended Properties=" + "\"" + "HTML Import;HDR=YES;IMEX=1" + "\"";
            try
            {
                oleDbConnection3.Open();
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            DataTable TableSchema = oleDbConnection3.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" });
            // The second table in the schema list is read, not the first, so the file has to
            // expose at least two tables.
            ls_tableName = TableSchema.Rows[1]["Table_Name"].ToString();

            ls_query = @" select * from [" + ls_tableName + "] ";
            oleDbCommand1 = new OleDbCommand(ls_query, oleDbConnection3);
            DataSet TableContent = new DataSet();
            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter(ls_query, oleDbConnection3))
            {
                try
                {
                    DataAdapter.Fill(TableContent);
                }
                catch (Exception)
                {
                    oleDbConnection3.Close();
                    return false;
                }
            }
            // Fill placed the query result in a single table.
            DataTable TableContent_1 = TableContent.Tables[0];

            ll_count = 0;

            dw_list.Reset();

            int ll_row = 0;

            System.DateTime date1 = System.DateTime.Now;
            int ll_yea = date1.Year;
            oleDbCommand1.Dispose();
            // The command and connection are released before the loop, which uses only the
            // DataSet.
            oleDbConnection3.Close();

            int ll_v = 0;

            dw_list.SetRedrawOff();
            try
            {
                foreach (DataRow itemsRow in TableContent_1.Rows)
                {
                    ll_v += 1;

                    // The first data row is skipped, as is any row whose first cell contains "합계"
                    // or is shorter than a date once dots are removed, such as a blank row.
                    if (ll_v >= 2 && itemsRow[0].ToString().IndexOf("합계") <= -1 && itemsRow[0].ToString().Replace(".", "").Length >= 8)
                    {
                        // The inserted row number is also what the outer catch deletes if the row
                        // fails partway.
                        ll_row = dw_list.InsertRow(0);
						dw_list.SetItemDouble(ll_row, "bankID", ii_bankID);
                        dw_list.SetItemString(ll_row, "bankName", is_bank);
						// The length check above ensures at least eight characters once dots are
						// removed, so Substring cannot fail. A value such as "yyyy.MM.dd hh:mm:ss"
						// becomes "yyyyMMdd hh:mm:ss" and then "yyyyMMdd".
						dw_list.SetItemString(ll_row, "noteDate", itemsRow[0].ToString().Replace(".", "").Substring(0,8));
                        dw_list.SetItemString(ll_row, "o_bankdate", itemsRow[0].ToString().Replace(".", "").Substring(0, 8));
                        ll_count += 1;

                        // Column 5 is used untrimmed and without a fallback.
                        ls_memo = itemsRow[5].ToString();
                        if (radioButtonAcquaintance.Checked)
                        {
                            dw_list.SetItemString(ll_row, "acquaintance", ls_memo);
                        }
                        else if (radioButtonNoteMemo.Checked)
                        {
                            dw_list.SetItemString(ll_row, "notememo", ls_memo);
                        }
                        else if (radioButtonBoth.Checked)
                        {
                            dw_list.SetItemString(ll_row, "acquaintance", ls_memo);
                            dw_list.SetItemString(ll_row, "notememo", ls_memo);
                        }

                        dw_list.SetItemString(ll_row, "o_bankmemo", ls_memo);

                        try
                        {
                            // Commas, spaces and "원" are removed, so "1,234 원" becomes "1234"; any
                            // other character stays in the string.
                            ls_one = itemsRow[3].ToString().Replace(",", "");
                            ls_one = ls_one.Replace(" ", "");
                            ls_one = ls_one.Replace("원", "");
                        }
                        catch (Exception ex)
                        {
                            string q = ex.Message;
                            ls_one = "0";
                        }
                        try{
                            // A leftover decimal point or other symbol makes Convert.ToInt32
                            // throw, and the amount becomes 0, so no value is written.
                            ll_money = Convert.ToInt32(ls_one);
                        }catch(Exception ex){
                            string q = ex.Message;
                            ll_money = 0;
                        }

                        // A positive value in column 3 is stored as notetype "1".
                        if (ll_money > 0)
                        {
                            dw_list.SetItemDouble(ll_row, "noteMoney", ll_money);
                            dw_list.SetItemString(ll_row, "notetype", "1");
                            dw_list.SetItemDouble(ll_row, "o_bankmoney", ll_money);
                        }
                        try
                        {
                            // Column 2 is read second, so when both columns are positive its
                            // amount and type "2" replace column 3's values.
                            ls_one = itemsRow[2].ToString().Replace(",", "");
                            ls_one = ls_one.Replace(" ", "");
                            ls_one = ls_one.Replace("원", "");
                            if (ls_one.Trim() == "")
                            {
                                ls_one = "0";
                            }
                        }
                        catch (Exception ex)
                        {
                            string q = ex.Message;
                            ls_one = "0";
                        }
                        try{
                            ll_money = Convert.ToInt32(ls_one);
                        }catch(Exception ex){
                            string q = ex.Message;
                            ll_money = 0;
                        }
                        if (ll_money > 0)
                        {
                            dw_list.SetItemDouble(ll_row, "noteMoney", ll_money);
                            dw_list.SetItemString(ll_row, "notetype", "2");
                            dw_list.SetItemDouble(ll_row, "o_bankmoney", ll_money);
                        }
                        ls_one = itemsRow[4].ToString().Replace(",", "");
                        ls_one = ls_one.Replace(" ", "");
                        ls_one = ls_one.Replace("원", "");
                        if (ls_one.Trim() == "")
                        {
                            ls_one = "0";
                        }
                            // A balance that still holds non-digit text after cleaning makes
                            // Convert.ToInt64 throw; that goes to the outer catch and ends the
                            // import.
                            dw_list.SetItemDouble(ll_row, "bankremain", Convert.ToInt64(ls_one));
                    }
                }
            }
            catch (Exception)
            {
                // Only the row that was in progress is removed; rows inserted before it stay in
                // dw_list.
                dw_list.DeleteRow(ll_row);
                dw_list.SetRedrawOn();
                System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }          
            dw_list.SetRedrawOn();

            ((Control)dw_list).Refresh();
            ((Control)dw_list).Invalidate(false);
            // The count covers only rows that passed the date and total checks.
            MessageBox.Show(ll_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
        }

        /// <summary>
        /// Asks the user for a spreadsheet and opens it with the same provider fallback as the NH
        /// methods. The date is in column 0, the memo in column 2, the amounts in columns 4 and 3
        /// and the balance in column 5; amounts are cleaned the same way as in getExcelFromKN.
        /// </summary>
        private bool getExcelFromKFCC()

		{  
            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                // A cancelled dialog returns false before any connection attempt.
                return false;
            }

            string ls_file = openFileDialog1.FileName;
            string ls_query = "";
            string ls_tableName = "";
            string ls_one = "";

            string ls_memo = "";
            int ll_money =0;

            int ll_count = 0;

            // The same Jet, then ACE Excel 8.0, then ACE Excel 12.0 Xml or installer sequence as
            // the NH methods.
            oleDbConnection3.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "\"" + ls_file + "\"" + ";Extended Properties=" + "\"" + "Excel 8.0;HDR=YES;IMEX=1" + "\"";     
            try
            {
                oleDbConnection3.Open();
            }
            catch (Exception)
            {
                oleDbConnection3.ConnectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + "\"" + ls_file + "\"" + ";Extended Properties=" + "\"" + "Excel 8.0;HDR=YES;IMEX=1" + "\"";     
                try
                {
                    oleDbConnection3.Open();
                }
                catch (Exception ex)
                {
                    if (ex.Message.IndexOf("외부 테이블 형식") > -1)
                    {
                        oleDbConnection3.ConnectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + "\"" + ls_file + "\"" + ";Extended Properties=" + "\"" + "Excel 12.0 Xml;IMEX=1;HDR=YES;" + "\"";     
                        try
                        {
                            oleDbConnection3.Open();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (ex.Message.IndexOf("12.0") > -1)
                    {
                        oleDbConnection3.Close();
                        string ls_installFile = System.Windows.Forms.Application.StartupPath + @"\AccessDatabaseEngine.exe";
                        try
                        {
                            Process.Start(ls_installFile);
                        }
                        catch (Exception)
                        {
                        }
                        System.Windows.Forms.MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    if (oleDbConnection3.State != ConnectionState.Open)
                    {
                        return false;
                    }
                }  
        	}

			DataTable TableSchema = oleDbConnection3.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" });
            // The first table in the schema list is read.
            ls_tableName = TableSchema.Rows[0]["Table_Name"].ToString();

			ls_query = " select * from [" + ls_tableName + "] ";
            oleDbCommand1 = new OleDbCommand(ls_query, oleDbConnection3);
            DataSet TableContent = new DataSet();
            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter(ls_query, oleDbConnection3))
            {
                try
                {
                    DataAdapter.Fill(TableContent);
                }
                catch (Exception)
                {
                    oleDbConnection3.Close();
                    return false;
                }
            }
            // All row data below comes from this in-memory table.
            DataTable TableContent_1 = TableContent.Tables[0];

            ll_count = 0;

            dw_list.Reset();

            int ll_row = 0;

            System.DateTime date1 = System.DateTime.Now;
            int ll_yea = date1.Year;
            oleDbCommand1.Dispose();
            // The connection is closed here, before any row is inserted.
            oleDbConnection3.Close();

            int ll_v = 0;

            dw_list.SetRedrawOff();
            try
            {
                foreach (DataRow itemsRow in TableContent_1.Rows)
                {
                    ll_v += 1;

                    // The first three rows below the header are skipped. A row is kept only if its
                    // column 0 is non-blank, contains neither "합계" nor "계좌", and is exactly eight
                    // characters long once dots are removed. So "yyyy.MM.dd" passes, while a date
                    // carrying a time does not.
                    if (ll_v >= 4 && itemsRow[0].ToString().Trim() != "" && itemsRow[0].ToString().IndexOf("합계") <= -1 && itemsRow[0].ToString().Replace(".", "").Length == 8 && itemsRow[0].ToString().IndexOf("계좌") <= -1)
                    {
                        ll_row = dw_list.InsertRow(1);
                        ll_count += 1;
                        dw_list.SetItemDouble(ll_row, "bankID", ii_bankID);
                        dw_list.SetItemString(ll_row, "bankName", is_bank);
                        // The length test guarantees exactly eight characters, so Substring
                        // returns the whole dot-free date.
                        dw_list.SetItemString(ll_row, "noteDate", itemsRow[0].ToString().Replace(".", "").Substring(0, 8));
                        dw_list.SetItemString(ll_row, "o_bankdate", itemsRow[0].ToString().Replace(".", "").Substring(0, 8));

                        // The memo comes from column 2, untrimmed.
                        ls_memo = itemsRow[2].ToString();
                        if (radioButtonAcquaintance.Checked)
                        {
                            dw_list.SetItemString(ll_row, "acquaintance", ls_memo);
                        }
                        else if (radioButtonNoteMemo.Checked)
                        {
                            dw_list.SetItemString(ll_row, "notememo", ls_memo);
                        }
                        else if (radioButtonBoth.Checked)
                        {
                            dw_list.SetItemString(ll_row, "acquaintance", ls_memo);
                            dw_list.SetItemString(ll_row, "notememo", ls_memo);
                        }

                        dw_list.SetItemString(ll_row, "o_bankmemo", ls_memo);

                        try
                        {
                            // Commas, spaces and "원" are removed before conversion; a positive
                            // column 4 value is stored as notetype "1".
                            ls_one = itemsRow[4].ToString().Replace(",", "");
                            ls_one = ls_one.Replace(" ", "");
                            ls_one = ls_one.Replace("원", "");
                        }
                        catch (Exception ex)
                        {
                            string q = ex.Message;
                            ls_one = "0";
                        }
                        try{
                            ll_money = Convert.ToInt32(ls_one);
                        }catch(Exception ex){
                            string q = ex.Message;
                            ll_money = 0;
                        }

                        // Zero, negative or unparseable values leave the row without an amount
                        // from this column.
                        if (ll_money > 0)
                        {

                            dw_list.SetItemDouble(ll_row, "noteMoney", ll_money);
                            dw_list.SetItemString(ll_row, "notetype", "1");
                            dw_list.SetItemDouble(ll_row, "o_bankmoney", ll_money);
                        }
                        try
                        {
                            // Column 3 is read after column 4, so when both are positive its
                            // amount and type "2" win.
                            ls_one = itemsRow[3].ToString().Replace(",", "");
                            ls_one = ls_one.Replace(" ", "");
                            ls_one = ls_one.Replace("원", "");
                            if (ls_one.Trim() == "")
                            {
                                ls_one = "0";
                            }
                        }
                        catch (Exception ex)
                        {
                            string q = ex.Message;
                            ls_one = "0";
                        }
                        try{
                            ll_money = Convert.ToInt32(ls_one);
                        }catch(Exception ex){
                            string q = ex.Message;
                            ll_money = 0;
                        }           

                        if (ll_money > 0)
                        {
                            dw_list.SetItemDouble(ll_row, "noteMoney", ll_money);
                            dw_list.SetItemString(ll_row, "notetype", "2");
                            dw_list.SetItemDouble(ll_row, "o_bankmoney", ll_money);
                        }
                        ls_one = itemsRow[5].ToString().Replace(",", "");
                        ls_one = ls_one.Replace(" ", "");
                        ls_one = ls_one.Replace("원", "");
                        if (ls_one.Trim() == "")
                        {
                            ls_one = "0";
                        }
                            // An unconvertible balance is not caught here; it goes to the outer
                            // catch, which ends the import.
                            dw_list.SetItemDouble(ll_row, "bankremain", Convert.ToInt64(ls_one));
                    }
                }
            }
            catch (Exception)
            {
                // Deletes just the current row and restores drawing before the message, so the
                // rows already added stay visible.
                dw_list.DeleteRow(ll_row);
                dw_list.SetRedrawOn();
                System.Windows.Forms.MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }          
            dw_list.SetRedrawOn();

            ((Control)dw_list).Refresh();
            ((Control)dw_list).Invalidate(false);
            MessageBox.Show(ll_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            // Reached after every row was processed; the count message has already been shown.
            return true;
        }
    }
}
