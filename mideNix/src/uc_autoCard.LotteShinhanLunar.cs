/*
 * Imports card statement exports into the dw_list DataWindow and converts dates between the solar
 * and lunar calendars. Each import method builds a connection string for the shared
 * oleDbConnection1, opens it (retrying with other providers, or reading a .htm copy through HTML
 * Import), reads the first table into a DataSet and closes the connection before any rows are
 * written. It then maps each spreadsheet row to a dw_list row holding date, note type, memo or
 * acquaintance text, amount, installment fields, card name and id, and an "sn" string. Every
 * successful import resets comboBoxCard to its first item, optionally calls
 * deletePreviousCardData, then calls calculPayDate before redrawing. The lunar converters read the
 * static _info_array month-code table and overwrite the February entry of the shared _info_month
 * array for the year they handle.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using Sybase.DataWindow;

namespace mideNix
{
    public partial class uc_autoCard
    {	

        #region [카드 부분]
        /// <summary>
        /// Loads a spreadsheet from the path as_file + "_t". That file is deleted after a
        /// successful load and after a read or row failure. Returns true once rows are loaded.
        /// Returns false when the file cannot be opened, filled or parsed, and each of those paths
        /// resets comboBoxCard to index 0.
        /// </summary>
        private bool getFromLotte_Pay(string as_file)
        {
            string ls_file = as_file;
            string h = "";
            string i = "";
            string j = "";
            // comboBoxCardID is read at the index selected in comboBoxCard, so the two lists must
            // stay parallel. With no selection the index is -1 and this line throws before
            // anything is opened.
            int reg_card_id = Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());
            string card_name = comboBoxCard.SelectedItem.ToString();

            // For example, "card.xls" becomes "card.htm" and "[a].xls" becomes "((a)).htm". Every
            // "xls" in the path is replaced, including any in folder names. A path that has no
            // "xls" and no brackets would map to itself, so ".htm" is appended instead.
            string html_file = ls_file.Replace("xls", "htm").Replace("[", "((").Replace("]", "))");
            if (html_file == ls_file) html_file = ls_file + ".htm";


            int row = 0;
            int row_count = 0;

            ls_file += "_t";
            // With HDR=NO, every sheet row arrives as a data row, header lines included. Columns
            // are then addressed only by position, which is what the loop below relies on.
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;Imex=1;HDR=NO\"";
            try
            {
                oleDbConnection1.Open();
            }
            catch (System.Exception taa) 
            {
                // Second attempt: the ACE 12.0 provider with the same Excel 8.0 format. If this
                // also fails, the branch taken depends on the error message text.
                oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
                try { oleDbConnection1.Open(); }
                catch (System.Exception tae)
                {
                    // This test matches a Korean phrase in the provider's error message. In that
                    // case the file is retried as Excel 12.0 Xml, and any failure of that retry is
                    // swallowed; the open-state check below decides the result.
                    if (tae.Message.IndexOf("외부 테이블 형식") > -1)
                    {
                        oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=YES;\"";

                        try { oleDbConnection1.Open(); }
                        catch (System.Exception taee) { }
                    }
                    else if (tae.Message.IndexOf("12.0") > -1)
                    {
                        oleDbConnection1.Close();
                        // The engine installer is launched from the application's startup folder,
                        // and a failure to launch is ignored. The connection stays closed, so the
                        // state check below returns false and the user has to run the import
                        // again.
                        string as_excel_driver = Application.StartupPath + "\\AccessDatabaseEngine.exe";

                        try { System.Diagnostics.Process.Start(as_excel_driver); }
                        catch (System.Exception ex_1) { }
                        MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }

                    // The inner catches swallow their errors, so this state check is the only
                    // thing that decides whether any of the fallback opens succeeded.
                    if (oleDbConnection1.State != ConnectionState.Open)
                    {
                        comboBoxCard.SelectedIndex = 0;
                        return false;
                    }
                } //오피스 12.0 드라이버 에러 체크
            }

            DataTable _Schema = oleDbConnection1.GetOleDbSchemaTable(
                OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

            // Only the first table listed in the schema (the first sheet) is read. Any other
            // sheets are ignored.
            j = _Schema.Rows[0]["Table_Name"].ToString();
            h = " select * from [" + j + "] ";
            oleDbCommand1 = new OleDbCommand(h, oleDbConnection1);
            DataSet ds_excel = new DataSet();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(h, oleDbConnection1))
            {
                adapter.FillSchema(_Schema, SchemaType.Mapped);
                try
                {
                    // If Fill fails, both the .htm name and the "_t" file are deleted before
                    // returning false.
                    adapter.Fill(ds_excel);
                }
                catch (System.Exception taa)
                {
                    comboBoxCard.SelectedIndex = 0;
                    File.Delete(html_file);
                    File.Delete(ls_file);
                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다3.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    oleDbConnection1.Close();
                    return false;
                }
            }

            DataTable dt_excel = ds_excel.Tables[0];

            dw_list.Reset();
            row = 0;
            int i_year = DateTime.Now.Year;
            double ldb_notemoney = 0;
            i = "";

            // The connection is closed before the row loop; from here on, all data comes from
            // dt_excel in memory.
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            String sn_data = "";

            // Redraw stays off until SetRedrawOn, which is called both in the catch block and on
            // the success path.
            dw_list.SetRedrawOff();

            int excel_check_num = 0;

            try
            {
                foreach (DataRow row3 in dt_excel.Rows)
                {
                    excel_check_num++;
                    // Rows before the ninth are skipped. The counter is incremented several more
                    // times inside this block, but that only pushes it further past 9, so every
                    // later row is processed.
                    if (excel_check_num >= 9)
                    {

                        i = row3[0].ToString().Trim().Replace(" ", "");
                        i = i.Replace("-", "").Trim();
                        i = i.Replace(".", "").Trim();
                        i = i.Replace("/", "").Trim();

                        // sn_data begins as "20" plus the cleaned date text plus the raw text of
                        // amount column 6. The parsed amount is appended later.
                        sn_data = "20" + i + "_" + row3[6].ToString();

                        // InsertRow(1) puts each new row above the current first row, so dw_list
                        // ends up in the reverse of the file's row order.
                        row = dw_list.InsertRow(1);


                        // Cleaned text shorter than eight characters makes Substring throw. That
                        // sends the whole import to the catch block below.
                        i = i.Substring(0, 8);
                        dw_list.SetItemString(row, "notedate", i);

                        excel_check_num++;

                        row_count++;

                        // Entries labelled 일시불 in the months column (4) are stored as notetype 3
                        // with monthChk "Y". All others are stored as notetype 4.
                        if (row3[4].ToString().Trim() == "일시불")
                        {
                            dw_list.SetItemDouble(row, "notetype", 3);
                            dw_list.SetItemString(row, "monthChk", "Y");
                        }
                        else
                        {
                            dw_list.SetItemDouble(row, "notetype", 4);
                        }

                        excel_check_num++;

                        // Column 3 goes to acquaintance, to noteMemo, or to both, depending on
                        // which radio button is checked.
                        if (radioButtonAcquaintance.Checked || radioButtonBoth.Checked)
                        {
                            dw_list.SetItemString(row, "acquaintance", row3[3].ToString().Trim());
                        }
                        if (radioButtonNoteMemo.Checked || radioButtonBoth.Checked)
                        {
                            dw_list.SetItemString(row, "noteMemo", row3[3].ToString().Trim());
                        }

                        excel_check_num++;

                        // Commas, "원" and backslashes are stripped before parsing, so "12,300원"
                        // becomes 12300. Any other non-numeric text throws and aborts the import.
                        ldb_notemoney = Convert.ToDouble(row3[6].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));

                        sn_data = sn_data + "_" + ldb_notemoney.ToString();

                        excel_check_num++;

                        dw_list.SetItemDouble(row, "notemoney", ldb_notemoney);

                        excel_check_num++;
                        // When column 7 is "-", the installment fields (paytype, payposition,
                        // paymonthtext) are left unset.
                        if (row3[7].ToString().Trim() != "-")
                        {
                            try
                            {
                                // Worked example: "3 개월" parses to 3, which gives paytype 3 and
                                // paymonthtext "0/3". "일시불" fails to parse, so the catch stores
                                // paytype 0 and the text "일시불" instead.
                                dw_list.SetItemDouble(row, "paytype", Convert.ToInt32(row3[4].ToString().Replace(" ", "").Replace("개월", "")));
                                dw_list.SetItemDouble(row, "payposition", 0);
                                dw_list.SetItemString(row, "paymonthtext", "0/" + Convert.ToInt32(row3[4].ToString().Replace(" ", "").Replace("개월", "")).ToString());
                            }
                            catch (System.Exception ee)
                            {
                                dw_list.SetItemDouble(row, "paytype", 0);
                                dw_list.SetItemDouble(row, "payposition", 0);
                                dw_list.SetItemString(row, "paymonthtext", "일시불");
                            }
                        }

                        excel_check_num++;

                        dw_list.SetItemString(row, "cardname", card_name);
                        dw_list.SetItemDouble(row, "cardid", reg_card_id);
                        // For card id 5, the sn looks like "5_20" + cleaned date + "_" + raw
                        // amount + "_" + parsed amount.
                        dw_list.SetItemString(row, "sn", reg_card_id.ToString() + "_" + sn_data);
                    }
                }
            }
            catch (System.Exception tte)
            {
                comboBoxCard.SelectedIndex = 0;
                // Only the row being filled when the error occurred is removed. Rows completed
                // earlier stay in dw_list.
                dw_list.DeleteRow(row);
                dw_list.SetRedrawOn();
                File.Delete(ls_file);

                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다4.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }


            // Success path: delete the "_t" file, reset the card selection, optionally remove
            // previous data, then compute pay dates on the filled list.
            File.Delete(ls_file);

            comboBoxCard.SelectedIndex = 0;

            if (checkBoxDuplicate.Checked)
            {
                // Runs only when checkBoxDuplicate is checked, and always before calculPayDate,
                // against the newly filled dw_list.
                deletePreviousCardData();
            }


            calculPayDate();

            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate();

            File.Delete(html_file);

            // row_count counts every row inserted from the ninth sheet row onward.
            MessageBox.Show(row_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "머니노트",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);


            return true;
        }



        /// <summary>
        /// Shows the file dialog. Cancel returns false without touching dw_list; otherwise the
        /// chosen path goes to getFromShinhan_Pay.
        /// </summary>
        private bool getFromShinhan()
        {
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return false;
            }
            string ls_file = openFileDialog1.FileName;
            return getFromShinhan_Pay(ls_file);
        }
        /// <summary>
        /// Reads an HTML-format export through a .htm copy of as_file. The copy is deleted on every
        /// exit after it is made, and the original file is never modified.
        /// </summary>
        private bool getFromShinhan_Bill(string as_file)
        {
            string ls_file = as_file;
            string h = "";
            string i = "";
            int reg_card_id = Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());
            string card_name = comboBoxCard.SelectedItem.ToString();

            string html_file = ls_file.Replace("xls", "htm").Replace("[", "((").Replace("]", "))");
            if (html_file == ls_file) html_file = ls_file + ".htm";

            int row = 0;
            int row_count = 0;

            // The old copy is deleted first because File.Copy without an overwrite flag throws
            // when the target already exists.
            File.Delete(html_file);
            File.Copy(ls_file, html_file);
            // HTML Import with HDR=YES treats the first table row as the header, so data rows
            // start at the second row.
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + html_file + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";
            try
            {
                oleDbConnection1.Open();
            }
            catch (System.Exception taa)
            {
                comboBoxCard.SelectedIndex = 0;
                File.Delete(html_file);
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            DataTable _Schema = oleDbConnection1.GetOleDbSchemaTable(
                OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

            // Only the first table found in the HTML is read.
            i = _Schema.Rows[0]["Table_Name"].ToString();
            h = " select * from [" + i + "] ";
            oleDbCommand1 = new OleDbCommand(h, oleDbConnection1);
            DataSet ds_excel = new DataSet();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(h, oleDbConnection1))
            {
                try
                {
                    adapter.Fill(ds_excel);
                }
                catch (System.Exception taa)
                {
                    comboBoxCard.SelectedIndex = 0;
                    File.Delete(html_file);
                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    oleDbConnection1.Close();
                    File.Delete(html_file);
                    return false;
                }
            }

            DataTable dt_excel = ds_excel.Tables[0];

            // Reset clears all existing rows, so the list ends up holding only this import.
            dw_list.Reset();
            row = 0;
            int i_year = DateTime.Now.Year;
            double ldb_notemoney = 0;
            h = "";

            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            String sn_data = "";
            int pos = 0;

            dw_list.SetRedrawOff();

            try
            {
                foreach (DataRow row2 in dt_excel.Rows)
                {
                    // InsertRow(0) appends at the end, keeping file order. The row is inserted
                    // before validation and deleted again for skipped lines.
                    row = dw_list.InsertRow(0);
                    sn_data = row2[0].ToString().Trim();

                    // h holds the date column with spaces, dashes, slashes and dots removed. pos
                    // is where "오" first appears, or -1 if it does not appear.
                    h = row2[0].ToString().Trim().Replace(" ", "");
                    h = h.Replace("-", "").Trim();
                    h = h.Replace("/", "").Trim();
                    h = h.Replace(".", "").Trim();
                    pos = h.IndexOf("오");

                    // Header lines ("이용일자"), blank lines and lines containing "합계" are removed and
                    // not counted.
                    if (h.Trim() == "이용일자" || h.Trim() == "" || h.IndexOf("합계") > -1)
                    {
                        dw_list.DeleteRow(row);
                    }
                    else
                    {
                        // Two worked examples. "2023.05.01 오후 3:00" cleans to "20230501오후3:00";
                        // pos is 8, so the result is "20230501". "23.05.01" has pos -1, so the
                        // result is "20" + "230501". Text shorter than the substring length throws
                        // into the catch.
                        if (pos > 7) { h = h.Substring(0, 8); }
                        else
                            h = "20" + h.Substring(0, 6);


                        dw_list.SetItemString(row, "notedate", h);

                        // An empty column 5 means a lump-sum entry (notetype 3). A non-empty
                        // column 5 is treated as an installment row.
                        if (row2[5].ToString().Trim() == "") //일시불인 경우
                        {
                            dw_list.SetItemDouble(row, "notetype", 3);
                            dw_list.SetItemString(row, "monthChk", "Y");
                        }
                        else 
                        {
                            // Rows whose column 5 is "P" are dropped and not counted in row_count.
                            if (row2[5].ToString().Trim() == "P") 
                            {
                                dw_list.DeleteRow(row);
                                continue;
                            } 
                            dw_list.SetItemDouble(row, "notetype", 4);
                            dw_list.SetItemString(row, "monthChk", "Y");
                        }

                        // row_count counts only the rows that survive the filters above.
                        row_count++;

                        if (radioButtonAcquaintance.Checked || radioButtonBoth.Checked)
                        {
                            dw_list.SetItemString(row, "acquaintance", row2[2].ToString().Trim());
                        }
                        if (radioButtonNoteMemo.Checked || radioButtonBoth.Checked)
                        {
                            dw_list.SetItemString(row, "noteMemo", row2[2].ToString().Trim());
                        }

                        // The amount comes from column 7 after stripping commas, "원" and
                        // backslashes. Non-numeric text throws into the catch.
                        ldb_notemoney = Convert.ToDouble(row2[7].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));

                        sn_data = sn_data + "_" + ldb_notemoney.ToString();

                        dw_list.SetItemDouble(row, "notemoney", ldb_notemoney);

                        if (row2[5].ToString().Trim() != "")
                        {
                            // Column 5 is the month count and column 6 the position. For example,
                            // 5 = "3" and 6 = "1" gives paytype 3, payposition 1 and paymonthtext
                            // "1/3". Non-numeric cells make Convert.ToInt32 throw.
                            dw_list.SetItemDouble(row, "paytype", Convert.ToInt32(row2[5]));
                            dw_list.SetItemDouble(row, "payposition", Convert.ToInt32(row2[6]));
                            dw_list.SetItemString(row, "paymonthtext",
                                Convert.ToInt32(row2[6]).ToString() + "/" + Convert.ToInt32(row2[5]).ToString());
                        }

                        dw_list.SetItemString(row, "cardname", card_name);
                        dw_list.SetItemDouble(row, "cardid", reg_card_id);
                        // Here sn_data starts from the raw, untrimmed-of-separators text of column
                        // 0, followed by "_" and the parsed amount.
                        dw_list.SetItemString(row, "sn", reg_card_id.ToString() + "_" + sn_data);
                    }
                }
            }
            catch (System.Exception tte)
            {
                // Only the row currently being built is removed; earlier rows remain. The .htm
                // copy is still deleted before returning false.
                dw_list.DeleteRow(row);
                dw_list.SetRedrawOn();
                comboBoxCard.SelectedIndex = 0;
                File.Delete(html_file);
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Success tail. It follows the same order as the other importers, and the .htm copy is
            // deleted only after the list is redrawn.
            comboBoxCard.SelectedIndex = 0;

            if (checkBoxDuplicate.Checked)
            {
                deletePreviousCardData();
            }

            calculPayDate();

            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate();


            File.Delete(html_file);

            MessageBox.Show(row_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "머니노트",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);


            return true;
        }

        /// <summary>
        /// Opens as_file directly, with no copy or temp file, so no file is deleted on any path.
        /// Returns false on open, fill or row failure after resetting comboBoxCard.
        /// </summary>
        private bool getFromShinhan_Pay(string as_file)
        {
            string ls_file = as_file;
            string h = "";
            string i = "";
            string j = "";
            int reg_card_id = Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());
            string card_name = comboBoxCard.SelectedItem.ToString();

            int row = 0;
            int row_count = 0;
            int paytype = 0;
            

            // This uses the same provider fallback chain as the Lotte import, with HDR=YES, so the
            // first sheet row is treated as the header.
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;Imex=1;HDR=YES;IMEX=1\"";

            try
            {
                oleDbConnection1.Open();
            }
            catch (System.Exception taa)
            {
                oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
                try { oleDbConnection1.Open(); }
                catch (System.Exception tae)
                    {
                        if (tae.Message.IndexOf("외부 테이블 형식") > -1)
                        {
                            oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=YES;\"";

                        try { oleDbConnection1.Open(); }
                            catch (System.Exception taee) { }
                        }
                        else if (tae.Message.IndexOf("12.0") > -1)
                        {
                            oleDbConnection1.Close();
                            string as_excel_driver = Application.StartupPath + "\\AccessDatabaseEngine.exe";

                            try { System.Diagnostics.Process.Start(as_excel_driver); }
                            catch (System.Exception ex_1) { }
                            MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }

                        // As in the Lotte path, the swallowed inner errors make this state check
                        // the single decision point.
                        if (oleDbConnection1.State != ConnectionState.Open)
                        {
                            comboBoxCard.SelectedIndex = 0;
                            return false;
                        }
                    } //오피스 12.0 드라이버 에러 체크
            }

            DataTable _Schema = oleDbConnection1.GetOleDbSchemaTable(
                OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

            // Only the first table listed in the schema is imported.
            j = _Schema.Rows[0]["Table_Name"].ToString();
            h = " select * from [" + j + "] ";
            oleDbCommand1 = new OleDbCommand(h, oleDbConnection1);
            DataSet ds_excel = new DataSet();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(h, oleDbConnection1))
            {
                try
                {
                    adapter.Fill(ds_excel);
                }
                catch (System.Exception taa)
                {
                    comboBoxCard.SelectedIndex = 0;
                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    oleDbConnection1.Close();
                    return false;
                }
            }

            DataTable dt_excel = ds_excel.Tables[0];

            dw_list.Reset();
            row = 0;
            int i_year = DateTime.Now.Year;
            double ldb_notemoney = 0;
            i = "";

            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
            paytype = 0;
            String sn_data = "";

            dw_list.SetRedrawOff();
            
            try
            {
                foreach (DataRow row2 in dt_excel.Rows)
                {
                    // Rows whose column 8 contains "취소" are skipped without inserting anything.
                    if (row2[8].ToString().Trim().IndexOf("취소") <= -1)
                    {
                        // The first row whose column 0 is shorter than eight characters ends the
                        // import. Any rows after it are ignored, even valid ones.
                        if (row2[0] == null || row2[0].ToString().Length < 8)
                        {
                            break;
                        }
                        // InsertRow(1) puts each row on top, so dw_list is in reverse file order.
                        row = dw_list.InsertRow(1);                       

                        sn_data = row2[0].ToString().Trim();
                        i = row2[0].ToString().Trim().Replace(" ", "");
                        // A dot in the third position marks a two-digit year, so "23.05.01"
                        // becomes "2023.05.01" before cleaning.
                        if (i.Substring(2, 1) == ".") { i = "20" + i; }
                        i = i.Replace("-", "").Trim();
                        i = i.Replace("/", "").Trim();
                        i = i.Replace(".", "").Trim();
                        // Worked example: "2023.05.01 14:20" cleans to "2023050114:20" and is cut
                        // to "20230501".
                        i = i.Substring(0, 8);

                        dw_list.SetItemString(row, "notedate", i);

                        // Column 7 starting with any of these four prefixes marks a lump-sum entry
                        // (notetype 3, monthChk "Y"). Any other text is treated as an installment.
                        if (row2[7].ToString().Trim().StartsWith("일시불") || row2[7].ToString().Trim().StartsWith("P") || row2[7].ToString().Trim().StartsWith("체크") || row2[7].ToString().Trim().StartsWith("HiSave"))
                        {
                            dw_list.SetItemDouble(row, "notetype", 3);
                            dw_list.SetItemString(row, "monthChk", "Y");

                        }
                        else
                        {
                            dw_list.SetItemDouble(row, "notetype", 4);
                        }

                        row_count++;

                        if (radioButtonAcquaintance.Checked || radioButtonBoth.Checked)
                        {
                            dw_list.SetItemString(row, "acquaintance", row2[3].ToString().Trim());
                        }
                        if (radioButtonNoteMemo.Checked || radioButtonBoth.Checked)
                        {
                            dw_list.SetItemString(row, "noteMemo", row2[3].ToString().Trim());
                        }

                        // The amount keeps only the digits of column 5, so "12,300원" becomes
                        // 12300.
                        ldb_notemoney = getNumbersOnly(row2[5].ToString().Trim());

                        sn_data = sn_data + "_" + ldb_notemoney.ToString();

                        dw_list.SetItemDouble(row, "notemoney", ldb_notemoney);
                        // The same prefix test is repeated here. Lump-sum rows leave paytype,
                        // payposition and paymonthtext unset.
                        if (row2[7].ToString().Trim().StartsWith("일시불") || row2[7].ToString().Trim().StartsWith("P") || row2[7].ToString().Trim().StartsWith("체크") || row2[7].ToString().Trim().StartsWith("HiSave"))
                        {

                        }
                        else
                        {
                            // Worked example: "3개월" gives 3 and paymonthtext "0/3". Text with no
                            // digits gives 0 and "0/0".
                            paytype = getNumbersOnly(row2[7].ToString());
                            dw_list.SetItemDouble(row, "paytype", paytype);
                            dw_list.SetItemDouble(row, "payposition", 0);
                            dw_list.SetItemString(row, "paymonthtext", "0/" + paytype.ToString());
                        }
                        dw_list.SetItemString(row, "cardname", card_name);
                        dw_list.SetItemDouble(row, "cardid", reg_card_id);
                        dw_list.SetItemString(row, "sn", reg_card_id.ToString() + "_" + sn_data);
                    }
                }
            }
            catch (System.Exception tte)
            {
                // row is still 0 when no row has been inserted yet, and this guard skips deletion
                // in that case.
                if (row > 0) { dw_list.DeleteRow(row); }
                dw_list.SetRedrawOn();
                
                comboBoxCard.SelectedIndex = 0;
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다3.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }


            // Success tail, in the same order as the other importers.
            comboBoxCard.SelectedIndex = 0;

            if (checkBoxDuplicate.Checked)
            {
                deletePreviousCardData();
            }

            calculPayDate();

            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate();


            MessageBox.Show(row_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "머니노트",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);


            return true;
        }

        /// <summary>
        /// Builds a string from the characters '0' through '9' only and parses it. Signs and
        /// decimal points are discarded, so "-1,234.5원" becomes 12345. Input with no digits returns
        /// 0. More digits than int can hold make Convert.ToInt32 throw OverflowException.
        /// </summary>
        int getNumbersOnly(string as_data)
        {
            string s = "";
            for (int i = 0; i < as_data.Length; i++)
            {
                if (as_data[i] >= 48 && as_data[i] <= 57)
                {
                    s += as_data[i].ToString();
                }
            }
            if (s == "") { return 0; }
            return Convert.ToInt32(s);
        }

        /// <summary>
        /// Opens FormHowToCard modally and returns when it closes.
        /// </summary>
        private void labelHowTo_Click(object sender, EventArgs e)
        {
            FormHowToCard f = new FormHowToCard();
            f.ShowDialog();
        }


        #endregion

        #region [음력 변환]
        /// <summary>
        /// Sets February in the shared static _info_month using the Gregorian rule. For example,
        /// 1900 gives 28, 2000 gives 29 and 2024 gives 29. Every later read of _info_month[1] sees
        /// the year passed here.
        /// </summary>
        private static void febdays(int y)
        {
            _info_month[1] = 28;

            if (y % 4 == 0)
            {
                if ((y % 100) == 0)
                    if (y % 400 == 0) { }
                    else
                        return;
            }
            else return;

            _info_month[1] = 29;
        }

        /// <summary>
        /// Converts a solar date to the lunar date in lunar, plus weekday and cycle names. It walks
        /// lunar year totals and then month codes from _info_array. On a bad year, month or day it
        /// shows a message box and returns false, leaving lunar unchanged.
        /// </summary>
        bool SolarToLunar(int Year, int Month, int Day, ref lunar_t lunar)
        {
            int i, j, k, loc, count_year, count_month;
            int t, d, m;
            long Prev_Days, Solar_Days;
            // One total per table year, indexed by year minus 1841, matching the accepted range
            // below.
            int[] _info_count = new int[2043 - 1841 + 1];

            if (Year < 1841 || Year > 2043)
            {
                MessageBox.Show("음력 관련 년도는 1841 ~ 2043 년까지만 지원합니다.", "알림");
                return false;
            }

            if (Month < 1 || Month > 12)
            {
                MessageBox.Show("1 ~ 12 사이 월을 입력하세요.", "알림");
                return false;

            }

            // febdays must run before the day check and before the month sum below, because both
            // read _info_month[1].
            febdays(Year);
            if (Day < 1 || Day > _info_month[Month - 1])
            {
                MessageBox.Show("1 ~ " + _info_month[Month - 1] + " 사이의 날짜를 입력하십시오.", "알림");
                return false;
            }

            int lyear = Year;
            int lmonth = Month;
            int lday = Day;
            int yy = 0, leap = 0;
            bool yun = false;

            t = 672069;
            // This is a running day count: whole years before lyear with Gregorian leap days, plus
            // the day, plus the months added next. Traced: 1841-01-23 gives Solar_Days 672069 and
            // Prev_Days 1.
            Solar_Days = (lyear - 1) * 365 + (lyear - 1) / 4 - (lyear - 1) / 100 +
                          (lyear - 1) / 400 + lday;
            for (m = 0; m < (lmonth - 1); m++)
                Solar_Days = Solar_Days + _info_month[m];

            Prev_Days = Solar_Days - t + 1;
            // Year length in days from the month codes. Codes 1 and 2 are single months of 29 and
            // 30 days. Codes 3 to 6 are a month plus a leap month, totalling 58, 59, 59 and 60.
            // All years up to the requested one are recomputed on every call.
            for (i = 0; i <= (lyear - 1841); i++)
            {
                count_year = 0;

                for (j = 0; j <= 11; j++)
                {
                    switch (_info_array[i, j])
                    {
                        case (1):
                        {
                            leap = 29;
                            break;
                        }
                        case (2):
                        {
                            leap = 30;
                            break;
                        }
                        case (3):
                        {
                            leap = 58;
                            break;
                        }
                        case (4):
                        {
                            leap = 59;
                            break;
                        }
                        case (5):
                        {
                            leap = 59;
                            break;
                        }
                        case (6):
                        {
                            leap = 60;
                            break;
                        }
                    }

                    count_year = count_year + leap;
                }

                _info_count[i] = count_year;
            }

            i = 0;
            // Whole lunar years are subtracted while the remainder exceeds them. i then indexes
            // the lunar year, which for early-January dates is the year before the solar one.
            while (Prev_Days > _info_count[i])
            {
                Prev_Days = Prev_Days - _info_count[i];
                i++;
            }

            // Walks month codes. A code of 2 or less is one month of 28 + code days. Codes 3 to 6
            // are a regular month of leap days followed by a leap month of yy days. If the
            // remainder falls inside the leap part, yun is set.
            for (j = 0; ; j++)
            {
                if (_info_array[i, j] <= 2)
                {
                    leap = _info_array[i, j] + 28;
                    if (Prev_Days <= leap)
                        break;
                    else
                        Prev_Days -= leap;
                }
                else
                {
                    switch (_info_array[i, j])
                    {
                        case (3):
                        {
                            leap = 29;
                            yy = 29;
                            break;
                        }

                        case (4):
                        {
                            leap = 29;
                            yy = 30;
                            break;
                        }

                        case (5):
                        {
                            leap = 30;
                            yy = 29;
                            break;
                        }

                        case (6):
                        {
                            leap = 30;
                            yy = 30;
                            break;
                        }
                    }

                    if (Prev_Days <= leap)
                        break;
                    else
                        Prev_Days -= leap;

                    if (Prev_Days <= yy)
                    {
                        yun = true;
                        break;
                    }
                    else
                        Prev_Days -= yy;
                }
            }

            i += 1841;
            // j is zero-based, so it becomes the month number 1 to 12. A leap month keeps its
            // regular month's number and is flagged by yun.
            j = j + 1;
            if ((Year % 400 == 0) || (Year % 100 != 0) || (Year % 4 == 0))
                k = (int)Prev_Days;
            else
                k = (int)Prev_Days - 1;

            // loc, m and d come from the same day count taken modulo 7, 10 and 12. They pick the
            // weekday entry and the _info_gan and _info_gee entries for the day.
            loc = (int)(Solar_Days % 7);
            m = (int)(Solar_Days + 4) % 10;
            d = (int)(Solar_Days + 2) % 12;
            // Year indexes for the 10 and 12 cycles. For example, lunar year 1841 gives (1847 %
            // 10) = 7 and (1849 % 12) = 1.
            count_year = (i + 6) % 10;
            count_month = (i + 8) % 12;

            lunar.day = k;
            // count_month is derived from the year (modulo 12), not the month. It selects both
            // _info_ddi and the _info_gee half of the year name.
            lunar.h_ddi = _info_ddi[count_month].ToString();
            lunar.h_day1 = _info_week[loc].ToString();
            lunar.h_day2 = _info_gan[m].ToString();
            lunar.h_day2 += _info_gee[d].ToString();
            lunar.h_year = _info_gan[count_year].ToString();
            lunar.h_year += _info_gee[count_month].ToString();

            // The c_ fields use the parallel arrays with exactly the same indexes as the h_ fields
            // above.
            lunar.c_day1 = _info_week2[loc].ToString();
            lunar.c_day2 = _info_gan2[m].ToString();
            lunar.c_day2 += _info_gee2[d].ToString();
            lunar.c_year = _info_gan2[count_year].ToString();
            lunar.c_year += _info_gee2[count_month].ToString();

            lunar.isyoondal = yun;
            lunar.month = j;
            lunar.year_dangi = (Year + 2333);
            lunar.year_lunar = i;
            lunar.dayofweek = loc;

            return true;
        }

        /// <summary>
        /// Converts a lunar date, with an optional leap-month flag, to a solar date in solar. It
        /// sums lunar days from the table start, then walks solar years and months. Invalid input
        /// shows a message box and returns false.
        /// </summary>
        bool LunarToSolar(int Year, int Month, int Day, bool Leaf, ref solar_t solar)
        {
            int i, j, k, l, m, n = 0, loc, yr, y, m2, d;
            int lCount;
            long Solar_Days;

            if (Year < 1841 || Year > 2043)
            {
                MessageBox.Show("음력 관련 년도는 1841 ~ 2043 년까지만 지원합니다.", "알림");
                return false;
            }

            if (Month < 1 || Month > 12)
            {
                MessageBox.Show("1 ~ 12 사이의 월을 입력하세요.", "알림");
                return false;
            }

            y = Year;
            m2 = Month;
            yr = y - 1841;
            n = 0;

            m = m2 - 1;


            j = 0;
            // Leaf only matters when the month's code is above 2, meaning the month has a leap
            // month. Otherwise the regular month is always used.
            if (_info_array[yr, m] > 2)
            {
                if (Leaf == true)
                    j = 1;
                else
                    j = 0;
            }


            // n is the length of the chosen month. The leap part is 29 days for codes 3 and 5 and
            // 30 for 4 and 6. The regular part is 29 for codes 1, 3 and 4 and 30 for 2, 5 and 6,
            // matching SolarToLunar's pairs.
            if (j == 1)
            {
                switch (_info_array[yr, m])
                {
                    case (3):
                    case (5):
                    {
                        n = 29;
                        break;
                    }
                    case (4):
                    case (6):
                    {
                        n = 30;
                        break;
                    }
                }
            }
            else
            {
                switch (_info_array[yr, m])
                {
                    case (1):
                    case (3):
                    case (4):
                    {
                        n = 29;
                        break;
                    }
                    case (2):
                    case (5):
                    case (6):
                    {
                        n = 30;
                        break;
                    }
                }
            }


            // An unknown month code leaves n at 0, so every day is rejected.
            if (Day < 1 || Day > n)
            {
                MessageBox.Show("1 ~ " + n + " 사이의 날짜를 입력하십시오.", "알림");
                return false;
            }


            d = Day;

            lCount = 0;


            Solar_Days =
                0; //음력 1841.1.1 이 양력 1841.1.23 이기에 양력으로 23 일 차를 음력으로 바꾸면 음력 1841.1.1

            // Full lunar years before the requested one are summed with the same per-code totals
            // used by SolarToLunar.
            for (i = 0; i <= (yr - 1); i++)
            {
                for (k = 0; k <= 11; k++)
                {
                    switch (_info_array[i, k])
                    {
                        case (1):
                        {
                            Solar_Days = Solar_Days + 29;
                            break;
                        }
                        case (2):
                        {
                            Solar_Days += 30;
                            break;
                        }
                        case (3):
                        {
                            Solar_Days += 58;
                            break;
                        }
                        case (4):
                        {
                            Solar_Days += 59;
                            break;
                        }
                        case (5):
                        {
                            Solar_Days += 59;
                            break;
                        }
                        case (6):
                        {
                            Solar_Days += 60;
                            break;
                        }
                    }
                }
            }

            // Adds every month of the requested year before month m, each leap pair counted in
            // full.
            for (k = 0; k <= (m - 1); k++)
            {
                switch (_info_array[yr, k])
                {
                    case (1):
                    {
                        Solar_Days = Solar_Days + 29;
                        break;
                    }
                    case (2):
                    {
                        Solar_Days += 30;
                        break;
                    }
                    case (3):
                    {
                        Solar_Days += 58;
                        break;
                    }
                    case (4):
                    {
                        Solar_Days += 59;
                        break;
                    }
                    case (5):
                    {
                        Solar_Days += 59;
                        break;
                    }
                    case (6):
                    {
                        Solar_Days += 60;
                        break;
                    }
                }
            }


            // A leap month follows the regular month of the same number, so the regular month's
            // length is added first.
            if (j == 1)
            {
                switch (_info_array[yr, m])
                {
                    case (3):
                    case (4):
                    {
                        Solar_Days += 29;
                        break;
                    }
                    case (5):
                    case (6):
                    {
                        Solar_Days += 30;
                        break;
                    }
                }
            }

            // lCount is still 0 at this point, so the offset is d + 22. Traced: lunar 1841-1-1
            // (regular) gives Solar_Days 23.
            Solar_Days += d + 22 - lCount;

            y = 1840;
            // Subtracts 365 or 366 per solar year from 1841 onward, leaving a day within year y.
            // For 23, the loop stops at 1841 immediately.
            do
            {
                y = y + 1;
                if ((y % 400 == 0) || ((y % 100 != 0) && (y % 4 == 0)))
                {
                    lCount = 1;
                }
                else
                {
                    lCount = 0;
                }

                if (lCount != 0)
                    k = 366;
                else
                    k = 365;

                if (Solar_Days <= k)
                    break;

                Solar_Days = Solar_Days - k;
            } while (true);

            // k is 366 or 365 here, so February becomes 29 or 28 for year y in the shared array.
            _info_month[1] = k - 337;


            m = 0;
            // Walks months using _info_month until the remainder fits. d becomes the month and l
            // the day; 23 ends in January, giving 1841-01-23.
            do
            {
                m++;

                if (Solar_Days <= _info_month[m - 1])
                    break;

                Solar_Days = Solar_Days - _info_month[m - 1];
            } while (true);
            d = m;


            l = (int)Solar_Days;


            // This is the same day-count formula as SolarToLunar, so dayofweek uses the same index
            // basis as that method's loc.
            Solar_Days = (y - 1) * 365 + (y - 1) / 4 - (y - 1) / 100 + (y - 1) / 400;

            for (j = 0; j < (d - 1); j++)
                Solar_Days += _info_month[j];

            Solar_Days += l;

            loc = (int)(Solar_Days % 7);

            solar.year = y;
            solar.month = d;
            solar.day = l;
            solar.dayofweek = loc;

            return true;
        }

        #endregion
    }
}
