/*
 * Imports BC card and KEB Hana card export files into dw_list so the user can edit them before
 * saving. getFromBC and getFromKEB let the user pick a file and scan its text for a marker line to
 * choose a reader. Each reader opens the file through oleDbConnection1, fills a DataSet from the
 * first schema table and closes the connection, then adds one dw_list row per data row with date,
 * note type, memo text, amount, installment fields, card name, card id and an "sn" key. The card
 * id and name come from the current comboBoxCard selection, so a card must be selected before
 * import; each reader resets that selection to index 0 once it finishes. A successful reader then
 * calls deletePreviousCardData when checkBoxDuplicate is checked, then calculPayDate, and finally
 * turns redraw back on and reports how many rows it read.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace mideNix {
    public partial class uc_autoCard : UserControl {

        #region 비씨카드 가져오기

        /// <summary>
        /// Returns false only when the dialog is cancelled; otherwise it returns true whatever the
        /// chosen reader returns, because the reader's result is discarded.
        /// </summary>
        private bool getFromBC() {
            if(openFileDialog1.ShowDialog() == DialogResult.Cancel)
                return false;

            string is_file = openFileDialog1.FileName;
            string is_string = "";
            // The two flags pick the reader: isCompany goes to getFromBC_Company, isCorp to
            // getFromBC_Bill, and when neither is set getFromBC_Pay is used.
            bool isCorp = false;
            bool isCompany = false;
            try {
                // Any read error is swallowed by the empty catch below, so the flags stay false
                // and the file goes to getFromBC_Pay.
                FileStream fs = new FileStream(is_file, FileMode.OpenOrCreate, FileAccess.Read);
                StreamReader sr = new StreamReader(fs, Encoding.Default);
                sr.BaseStream.Seek(0, SeekOrigin.Begin);
                while(sr.Peek() > -1) {
                    is_string = sr.ReadLine();
                    // The scan stops at the first line holding either marker, and "v2.3.1" is
                    // tested first, so a line holding both markers selects the company reader.
                    if(is_string.IndexOf("v2.3.1") > -1) {
                        isCompany = true;
                        break;
                    }
                    else if(is_string.IndexOf(">청구금액<") > -1) {
                        isCorp = true;
                        break;
                    } 
                }
                sr.Close();
                fs.Close();
            }
            catch(Exception) {
            }
            if(isCompany) {
                getFromBC_Company(is_file);
            } else if(isCorp) {
                getFromBC_Bill(is_file);
            } else {
                getFromBC_Pay(is_file);
            }
            return true;
        }


        #endregion

        #region 비씨 사업자카드 가져오기

        /// <summary>
        /// Reads a company-card export. SaveAsExcelFile is called on the chosen file, and the data
        /// is then read from the same path with ".xls" appended; that temporary file is deleted on
        /// every exit after the open is attempted.
        /// </summary>
        private bool getFromBC_Company(string as_file) {
            string is_file = as_file;
            string is_string = "";
            string is_sql = "";
            string is_table = "";

            // comboBoxCardID.Items is indexed by comboBoxCard's selected index, so the two lists
            // must stay in the same order; both values are read here because comboBoxCard is reset
            // to index 0 before the method ends.
            int ii_cardID = Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());
            string is_cardName = comboBoxCard.SelectedItem.ToString();

            // Built as the chosen path plus ".xls"; for example "a.htm" becomes "a.htm.xls".
            string is_tempFile = is_file;
            SaveAsExcelFile(is_file);
            is_tempFile += ".xls";

            int il_row = 0;
            // HDR=YES makes the first sheet row the column names rather than data, and IMEX=1 asks
            // the driver to read mixed-type columns as text; that is why every cell below is
            // handled through ToString.
            oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + is_tempFile + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

            try {
                oleDbConnection1.Open();
            } catch (System.Exception emm) {
                MessageBox.Show(emm.Message);
                comboBoxCard.SelectedIndex = 0;
                File.Delete(is_tempFile);
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }


            // Only the first entry of the schema's table list is read; any other sheets in the
            // workbook are ignored.
            is_table = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows[0]["Table_Name"].ToString();

            is_sql = " select * from [" + is_table + "] ";
            oleDbCommand1 = new OleDbCommand(is_sql, oleDbConnection1);

            DataSet ds = new DataSet();
            // The adapter opens its own command from the SQL text; oleDbCommand1 is created above
            // but is only disposed, never executed.
            using (OleDbDataAdapter da = new OleDbDataAdapter(is_sql, oleDbConnection1)) {
                try {
                    da.Fill(ds);
                }
                catch (System.Exception e1) {
                    comboBoxCard.SelectedIndex = 0;
                    MessageBox.Show(e1.Message);
                    File.Delete(is_tempFile);
                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oleDbConnection1.Close();
                    return false;
                }
            }

            DataTable dt = ds.Tables[0];

            // dw_list is cleared only after the file has been read without error, so a failed open
            // or fill leaves the previous list untouched.
            dw_list.Reset();
            int ll_row = 0;
            int i = DateTime.Now.Year;
            double lm_money = 0;
            string ls_date = "";

            // The command is disposed and the connection closed before rows are walked, because dt
            // is a disconnected copy of the data.
            oleDbCommand1.Dispose();

            oleDbConnection1.Close();

            il_row = 0;
            string asn = "";
            // Redraw stays off while rows are inserted one by one and is turned back on at either
            // exit.
            dw_list.SetRedrawOff();
            int li_cnt = 0;

            try {

                // A throw anywhere in this loop ends the whole import; rows already filled stay in
                // dw_list, and only the row being written is removed in the catch.
                foreach (DataRow row in dt.Rows) {
                    il_row += 1;
                    // il_row is already at least 1 here, so a row is kept exactly when column 5 is
                    // non-blank.
                    if (il_row >= 1 && row[5].ToString().Trim() != "") {
                        ll_row = dw_list.InsertRow(0);

                        asn = row[9].ToString();
                        // Column 9 is normalized to digits by removing spaces, "-", "/" and ".",
                        // then cut to eight characters; for example "YYYY-MM-DD hh:mm" becomes
                        // "YYYYMMDDhh:mm" and then "YYYYMMDD".
                        ls_date = row[9].ToString().Trim().Replace(" ", "");
                        ls_date = ls_date.Replace("-", "").Trim();
                        ls_date = ls_date.Replace("/", "").Trim();
                        ls_date = ls_date.Replace(".", "").Trim();
                        // A value shorter than eight characters makes Substring throw, which
                        // aborts the import through the outer catch.
                        ls_date = ls_date.Substring(0, 8);
                        dw_list.SetItemString(ll_row, "notedate", ls_date);
                        li_cnt++;
                        // Column 8 decides the note type: exactly "0" gives type 3 with monthChk
                        // "Y", text containing "현금" gives type 5, and anything else gives type 4.
                        if (row[8].ToString().Trim() == "0") {
                            dw_list.SetItemDouble(ll_row, "notetype", 3);
                            dw_list.SetItemString(ll_row, "monthChk", "Y");
                        } else {
                            if (row[8].ToString().Trim().IndexOf("현금") > -1)
                                dw_list.SetItemDouble(ll_row, "notetype", 5);
                            else
                                dw_list.SetItemDouble(ll_row, "notetype", 4);
                        }

                        // The "Both" radio button sends column 12 to both acquaintance and
                        // noteMemo; the other two buttons each send it to one field.
                        if (radioButtonAcquaintance.Checked || radioButtonBoth.Checked)
                            dw_list.SetItemString(ll_row, "acquaintance", row[12].ToString().Trim());
                        if (radioButtonNoteMemo.Checked || radioButtonBoth.Checked)
                            dw_list.SetItemString(ll_row, "noteMemo", row[12].ToString().Trim());

                        if (row[8].ToString().Trim().IndexOf("현금") > -1) {
                            // Both branches parse column 13 the same way, dropping commas, "원" and
                            // backslashes; for example "12,500원" becomes 12500. Blank or other
                            // non-numeric text throws and ends the import.
                            lm_money = Convert.ToDouble(row[13].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
                        } else {
                            lm_money = Convert.ToDouble(row[13].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
                        }
                        asn = asn + "_" + lm_money.ToString();

                        dw_list.SetItemDouble(ll_row, "notemoney", lm_money);

                        // Cash rows get paytype 0, payposition 0 and a pay date taken from the
                        // same column as the note date. Non-cash rows whose column 8 is exactly
                        // "0" get no pay fields at all.
                        if (row[8].ToString().Trim().IndexOf("현금") > -1) {
                            dw_list.SetItemDouble(ll_row, "paytype", 0);
                            dw_list.SetItemDouble(ll_row, "payposition", 0);
                            dw_list.SetItemString(ll_row, "paymonthtext", "현금");
                            ls_date = row[9].ToString().Trim().Replace(" ", "");
                            ls_date = ls_date.Replace("-", "").Trim();
                            ls_date = ls_date.Replace("/", "").Trim();
                            ls_date = ls_date.Replace(".", "").Trim();
                            // Unlike the note date, a short value here does not throw; it becomes
                            // an empty pay date.
                            if (ls_date.Length >= 8)
                                ls_date = ls_date.Substring(0, 8);
                            else
                                ls_date = "";
                            dw_list.SetItemString(ll_row, "paydate", ls_date);
                        } else if (row[8].ToString().Trim() != "0") {
                            // Column 8 with "P" removed is read as the installment count; for
                            // example "3P" gives paytype 3 and the text "0/3".
                            try {
                                dw_list.SetItemDouble(ll_row, "paytype", Convert.ToInt32(row[8].ToString().Replace("P", "")));
                                dw_list.SetItemDouble(ll_row, "payposition", 0);
                                dw_list.SetItemString(ll_row, "paymonthtext", "0/" + Convert.ToInt32(row[8].ToString().Replace("P", "")));
                            } catch (System.Exception) {
                                // Text that is not a number after "P" is removed falls back to
                                // paytype 0 and the text "일시불".
                                dw_list.SetItemDouble(ll_row, "paytype", 0);
                                dw_list.SetItemDouble(ll_row, "payposition", 0);
                                dw_list.SetItemString(ll_row, "paymonthtext", "일시불");
                            }
                        }

                        dw_list.SetItemString(ll_row, "cardname", is_cardName);
                        dw_list.SetItemDouble(ll_row, "cardid", ii_cardID);
                        dw_list.SetItemString(ll_row, "sn", ii_cardID.ToString() + "_" + asn);
                    }
                }

            } catch (System.Exception) {
                // The catch deletes the half-filled row, restores redraw, deletes the temporary
                // file and warns; rows added before it stay in the list.
                comboBoxCard.SelectedIndex = 0;
                dw_list.DeleteRow(ll_row);
                dw_list.SetRedrawOn();
                dw_list.Refresh();
                dw_list.Invalidate();
                File.Delete(is_tempFile);
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다3.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Reset only after the loop, because ii_cardID and is_cardName were read from the
            // selection at the start.
            comboBoxCard.SelectedIndex = 0;

            // The duplicate cleanup and calculPayDate run only after all rows are in dw_list and
            // while redraw is still off.
            if (checkBoxDuplicate.Checked) {
                deletePreviousCardData();
            }

            calculPayDate();

            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate();
            File.Delete(is_tempFile);
            MessageBox.Show(li_cnt.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "누리셈", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            return true;
        }

        #region 청구서

        /// <summary>
        /// Reads a bill export as an HTML table. The original path goes straight to the Jet
        /// provider, and no temporary file is created or deleted here.
        /// </summary>
        private bool getFromBC_Bill(string as_file) {
            string is_file = as_file;
            string is_string = "";
            string is_sql = "";
            string is_table = "";

            int ii_cardID = Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());
            string is_cardName = comboBoxCard.SelectedItem.ToString();

            string is_tempFile = is_file.Replace("xls", "htm").Replace("[", "((").Replace("]", "))");

            // "HTML Import" has Jet read the file as an HTML table, and HDR=YES again uses the
            // first row as column names.
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                                               "Data Source=\"" + is_file + "\";" +
                           "Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

            try {
                oleDbConnection1.Open();
            } catch (System.Exception) {
                comboBoxCard.SelectedIndex = 0;
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // As in the company reader, only the first table listed in the schema is read.
            is_table = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows[0]["Table_Name"].ToString();

            is_sql = " select * from [" + is_table + "] ";
            oleDbCommand1 = new OleDbCommand(is_sql, oleDbConnection1);

            DataSet ds = new DataSet();
            using (OleDbDataAdapter da = new OleDbDataAdapter(is_sql, oleDbConnection1)) {
                try {
                    da.Fill(ds);
                }
                catch (System.Exception) {
                    comboBoxCard.SelectedIndex = 0;
                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oleDbConnection1.Close();
                    return false;
                }
            }

            DataTable dt = ds.Tables[0];

            // Cleared only after a successful fill, so an unreadable bill leaves the existing rows
            // unchanged.
            dw_list.Reset();
            int ll_row = 0;
            int i = DateTime.Now.Year;
            double lm_money = 0;
            string ls_date = "";

            oleDbCommand1.Dispose();

            oleDbConnection1.Close();

            string asn = "";
            int il_row = 0;
            dw_list.SetRedrawOff();
            int li_cnt = 0;
            try {

                // Rows are kept only from the second DataRow on, so the first data row after the
                // header row is skipped.
                foreach (DataRow row in dt.Rows) {
                    il_row += 1;
                    if (il_row >= 2) {
                        ll_row = dw_list.InsertRow(0);

                        asn = row[0].ToString();
                        ls_date = row[0].ToString().Trim().Replace(" ", "");
                        ls_date = ls_date.Replace("-", "").Trim();
                        ls_date = ls_date.Replace("/", "").Trim();
                        ls_date = ls_date.Replace(".", "").Trim();
                        // Rows whose normalized column 0 is "합계" or "이용일자" are summary or repeated
                        // header lines; they are inserted and then removed at once and are not
                        // counted.
                        if (ls_date.Trim() == "합계" || ls_date.Trim() == "이용일자") {
                            dw_list.DeleteRow(ll_row);
                        } else {
                            // A date shorter than eight characters is stored as it is instead of
                            // throwing.
                            if (ls_date.Length >= 8)
                                ls_date = ls_date.Substring(0, 8);
                            dw_list.SetItemString(ll_row, "notedate", ls_date);
                            li_cnt++;
                            // Column 4 equal to "0" gives type 3, and any other value gives type
                            // 4; both set monthChk to "Y".
                            if (row[4].ToString().Trim() == "0") { // 일시불
                                dw_list.SetItemDouble(ll_row, "notetype", 3);
                                dw_list.SetItemString(ll_row, "monthChk", "Y");
                            } else {
                                dw_list.SetItemDouble(ll_row, "notetype", 4);
                                dw_list.SetItemString(ll_row, "monthChk", "Y");
                            }

                            if (radioButtonAcquaintance.Checked || radioButtonBoth.Checked)
                                dw_list.SetItemString(ll_row, "acquaintance", row[2].ToString().Trim());
                            if (radioButtonNoteMemo.Checked || radioButtonBoth.Checked)
                                dw_list.SetItemString(ll_row, "noteMemo", row[2].ToString().Trim());

                            //금액
                            if (row[9].ToString().Trim() != "할부") { // 일시불 - 금액
                                // Both branches read column 6, and a blank cell gives an amount of
                                // 0 instead of a parse error; for example "1,000원" gives 1000.
                                if (row[6].ToString().Trim() == "") {
                                    lm_money = 0;
                                } else {
                                    lm_money = Convert.ToDouble(row[6].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
                                }
                            } else { // 할부 - 원금
                                if (row[6].ToString().Trim() == "") {
                                    lm_money = 0;
                                } else {
                                    lm_money = Convert.ToDouble(row[6].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
                                }
                            }
                            asn = asn + "_" + lm_money.ToString();
                            dw_list.SetItemDouble(ll_row, "notemoney", lm_money);

                            // Column 4 is the installment count and column 5 the position; for
                            // example 2 and 6 give paytype 6, payposition 2 and the text "2/6". A
                            // cell that cannot be converted to an integer throws and ends the
                            // import.
                            if (row[4].ToString().Trim() != "0") {
                                dw_list.SetItemDouble(ll_row, "paytype", Convert.ToInt32(row[4]));
                                dw_list.SetItemDouble(ll_row, "payposition", Convert.ToInt32(row[5]));
                                dw_list.SetItemString(ll_row, "paymonthtext", Convert.ToInt32(row[5]).ToString() + "/" + Convert.ToInt32(row[4]).ToString());
                            }

                            dw_list.SetItemString(ll_row, "cardname", is_cardName);
                            dw_list.SetItemDouble(ll_row, "cardid", ii_cardID);
                            // sn is the card id, the raw column 0 text and the amount joined with
                            // "_".
                            dw_list.SetItemString(ll_row, "sn", ii_cardID.ToString() + "_" + asn );
                        }
                    }
                }

            } catch (System.Exception) {
                // This catch restores redraw and warns; it removes no row from dw_list.
                comboBoxCard.SelectedIndex = 0;
                dw_list.SetRedrawOn();
                dw_list.Refresh();
                dw_list.Invalidate();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            comboBoxCard.SelectedIndex = 0;

            if (checkBoxDuplicate.Checked) {
                deletePreviousCardData();
            }

            calculPayDate();

            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate();
            MessageBox.Show(li_cnt.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "누리셈", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            return true;
        }

        #endregion


        #region 개인카드 내역서(구()
        /// <summary>
        /// Reads a personal card statement. Every DataRow is treated as data, and the connection is
        /// tried with up to three driver settings before giving up.
        /// </summary>
        private bool getFromBC_Pay(string as_file) {
            string is_file = as_file;
            string is_string = "";
            string is_sql = "";
            string is_table = "";

            int ii_cardID = Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());
            string is_cardName = comboBoxCard.SelectedItem.ToString();

            string is_tempFile = is_file.Replace("xls", "htm").Replace("[", "((").Replace("]", "))");

            // The first attempt uses the Jet 4.0 Excel 8.0 driver.
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                                               "Data Source=\"" + is_file + "\";" +
                           "Extended Properties=\"Excel 8.0;Imex=1;HDR=YES\"";

            // If Jet fails, the same Excel 8.0 format is retried with the ACE 12.0 provider.
            try {
                oleDbConnection1.Open();
            } catch (System.Exception) {
                oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + is_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
                try {
                    oleDbConnection1.Open();
                } catch (System.Exception chk) {
                    bool lb_opened = false;
                    // If the ACE error text contains "외부 테이블 형식", a third attempt uses "Excel 12.0
                    // Xml", the workbook format; lb_opened records whether that attempt succeeded.
                    if(chk.Message.IndexOf("외부 테이블 형식") > -1) {
                        oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + is_file + "\";Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=YES;\"";
                        try {
                            oleDbConnection1.Open();
                            lb_opened = true;
                        } catch (System.Exception) {
                        }
                    } else {
                        // An error text that contains "12.0" leads to launching
                        // AccessDatabaseEngine.exe from the application folder; a failed launch is
                        // ignored, the user is told to retry after the update, and the method
                        // still returns false below.
                        if (chk.Message.IndexOf("12.0") > -1) {
                            oleDbConnection1.Close();
                            string f1 = Application.StartupPath + "\\AccessDatabaseEngine.exe";
                            try
                            {
                                System.Diagnostics.Process.Start(f1);
                            }
                            catch(Exception)
                            {}
                            MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }

                    // Every failed path except a successful third attempt ends here with false,
                    // and dw_list is left untouched.
                    if (!lb_opened) {
                        comboBoxCard.SelectedIndex = 0;
                        return false;
                    }
                }
            }
            // Reached with an open connection from whichever attempt succeeded; only the first
            // listed table is read.
            is_table = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows[0]["Table_Name"].ToString();

            is_sql = " select * from [" + is_table + "] ";
            oleDbCommand1 = new OleDbCommand(is_sql, oleDbConnection1);

            DataSet ds = new DataSet();
            using (OleDbDataAdapter da = new OleDbDataAdapter(is_sql, oleDbConnection1)) {
                try {
                    da.Fill(ds);
                }
                catch (System.Exception) {
                    comboBoxCard.SelectedIndex = 0;
                    if (is_tempFile != is_file)
                        File.Delete(is_tempFile);
                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oleDbConnection1.Close();
                    return false;
                }
            }

            // All three connection attempts use HDR=YES, so the header row is already consumed and
            // every row of dt is read as data.
            DataTable dt = ds.Tables[0];

            dw_list.Reset();
            int ll_row = 0;
            int i = DateTime.Now.Year;
            double lm_money = 0;
            string ls_date = "";

            oleDbCommand1.Dispose();

            oleDbConnection1.Close();

            string asn = "";

            dw_list.SetRedrawOff();
            int li_cnt = 0;
            try {

                // A throw on any row ends the import, removes only that row and leaves the earlier
                // rows in dw_list.
                foreach (DataRow row in dt.Rows) {
                    // Unlike the other two readers, this one inserts each row with InsertRow(1)
                    // rather than InsertRow(0).
                    ll_row = dw_list.InsertRow(1);

                    asn = row[0].ToString();
                    ls_date = row[0].ToString().Trim().Replace(" ", "");
                    ls_date = ls_date.Replace("-", "").Trim();
                    ls_date = ls_date.Replace("/", "").Trim();
                    ls_date = ls_date.Replace(".", "").Trim();
                    // There is no length check here, so a row whose column 0 gives fewer than
                    // eight characters after cleanup throws and ends the import.
                    ls_date = ls_date.Substring(0, 8);
                    dw_list.SetItemString(ll_row, "notedate", ls_date);
                    li_cnt++;
                    // Column 6 gives the type: "일시" gives 3 with monthChk "Y", "할부" gives 4, and
                    // any other text, cash included, gives 5.
                    if (row[6].ToString().Trim() == "일시") {
                        dw_list.SetItemDouble(ll_row, "notetype", 3);
                        dw_list.SetItemString(ll_row, "monthChk", "Y");
                    } else if (row[6].ToString().Trim() == "할부") {
                        dw_list.SetItemDouble(ll_row, "notetype", 4);
                    } else {
                        dw_list.SetItemDouble(ll_row, "notetype", 5);
                    }

                    if (radioButtonAcquaintance.Checked || radioButtonBoth.Checked)
                        dw_list.SetItemString(ll_row, "acquaintance", row[4].ToString().Trim());
                    if (radioButtonNoteMemo.Checked || radioButtonBoth.Checked)
                        dw_list.SetItemString(ll_row, "noteMemo", row[4].ToString().Trim());

                    if (row[6].ToString().Trim() == "현금") {
                        lm_money = Convert.ToDouble(row[5].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
                    } else {
                        lm_money = Convert.ToDouble(row[5].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
                    }
                    asn = asn + "_" + lm_money.ToString();
                    dw_list.SetItemDouble(ll_row, "notemoney", lm_money);

                    // Cash rows take their pay date from column 8, cleaned the same way as the
                    // note date; a value under eight characters becomes an empty pay date.
                    if (row[6].ToString().Trim() == "현금") {
                        dw_list.SetItemDouble(ll_row, "paytype", 0);
                        dw_list.SetItemDouble(ll_row, "payposition", 0);
                        dw_list.SetItemString(ll_row, "paymonthtext", "현금");
                        ls_date = row[8].ToString().Trim().Replace(" ", "");
                        ls_date = ls_date.Replace("-", "").Trim();
                        ls_date = ls_date.Replace("/", "").Trim();
                        ls_date = ls_date.Replace(".", "").Trim();
                        if (ls_date.Length >= 8)
                            ls_date = ls_date.Substring(0, 8);
                        else
                            ls_date = "";
                        dw_list.SetItemString(ll_row, "paydate", ls_date);
                    } else if (row[6].ToString().Trim() != "일시") {
                        try {
                            // Reached for every value of column 6 other than "일시" and "현금".
                            string atx = row[6].ToString().Replace("P", "");
                            int iii = 0;
                            try
                            {
                                // A value that is not numeric, "할부" for example, sets iii to 0
                                // here instead of throwing.
                                iii = Convert.ToInt32(atx);
                            }
                            catch (Exception)
                            {
                                iii = 0;
                            }
                            dw_list.SetItemDouble(ll_row, "paytype", iii);
                            dw_list.SetItemDouble(ll_row, "payposition", 0);
                            // This second conversion throws on the same non-numeric text, so "할부"
                            // ends up in the catch below; "3P" instead gives paytype 3 and the
                            // text "0/3".
                            dw_list.SetItemString(ll_row, "paymonthtext", "0/" + Convert.ToInt32(row[6].ToString().Replace("P", "")));
                        } catch (System.Exception) {
                            // For "할부" and any other non-numeric value, the row ends with paytype
                            // 0 and the text "일시불".
                            dw_list.SetItemDouble(ll_row, "paytype", 0);
                            dw_list.SetItemDouble(ll_row, "payposition", 0);
                            dw_list.SetItemString(ll_row, "paymonthtext", "일시불");
                        }
                    }

                    dw_list.SetItemString(ll_row, "cardname", is_cardName);
                    dw_list.SetItemDouble(ll_row, "cardid", ii_cardID);
                    // sn joins the card id, the raw column 0 text and the amount with "_".
                    dw_list.SetItemString(ll_row, "sn", ii_cardID.ToString() + "_" + asn);
                }

            } catch (System.Exception eh) {
                comboBoxCard.SelectedIndex = 0;
                dw_list.DeleteRow(ll_row);
                dw_list.SetRedrawOn();
                dw_list.Refresh();
                dw_list.Invalidate();
                if (is_tempFile != is_file)
                    File.Delete(is_tempFile);
                // The raw exception text is shown before the general warning.
                MessageBox.Show(eh.Message);
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다3.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            comboBoxCard.SelectedIndex = 0;

            if (checkBoxDuplicate.Checked) {
                deletePreviousCardData();
            }

            calculPayDate();

            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate();
            if (is_tempFile != is_file)
                File.Delete(is_tempFile);
            MessageBox.Show(li_cnt.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "누리셈", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            return true;
        }

        #endregion
        #endregion

        #region KEB 하나카드 가져오기

        /// <summary>
        /// Same flow as getFromBC, but it returns the chosen reader's result, and a read error
        /// stops the import instead of falling through to a default reader.
        /// </summary>
        private bool getFromKEB() {
            if(openFileDialog1.ShowDialog() == DialogResult.Cancel)
                return false;

            string is_file = openFileDialog1.FileName;
            string is_string = "";
            bool isPay = false;
            bool isPay_company = false;
            try {

                // If opening or reading the file throws, the catch below tells the user the file
                // is open and returns false before any reader is called.
                FileStream fs = new FileStream(is_file, FileMode.OpenOrCreate, FileAccess.Read);
                StreamReader sr = new StreamReader(fs, Encoding.Default);
                sr.BaseStream.Seek(0, SeekOrigin.Begin);

                while (sr.Peek() > -1) {
                    is_string = sr.ReadLine();
                    // The first line holding either marker decides: "카드사용내역조회" leads to
                    // getFromKEB_Pay, "총건수(국내)" to getFromKEB_Pay2, and a file with neither goes
                    // to getFromKEB_Bill.
                    if (is_string.IndexOf("카드사용내역조회") > -1) {
                        isPay = true;
                        break;
                    } else if (is_string.IndexOf("총건수(국내)") > -1) {
                        isPay_company = true;
                        break;
                    }
                }
                sr.Close();
                fs.Close();
            }
            catch (Exception) {
                MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            string is_tempFile = is_file.Replace("xls", "htm").Replace("[", "((").Replace("]", "))");
            if(isPay) {
                return getFromKEB_Pay(is_file);
            } else if(isPay_company) {
                return getFromKEB_Pay2(is_file);
            } else {
                return getFromKEB_Bill(is_file);
            }
        }
        #endregion

    }
}
