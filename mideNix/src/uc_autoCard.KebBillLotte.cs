/*
 * Imports card-statement files from two card issuers into the dw_list DataWindow as editable
 * entries, for the card selected in comboBoxCard, whose id sits at the same index in
 * comboBoxCardID. getFromLotte scans the chosen file's text for marker strings and passes the path
 * to one of three loaders; getFromKEB_Bill receives its path directly. getFromKEB_Bill,
 * getFromLotte_PayRecent and getFromLotte_Bill each open the file through the shared
 * oleDbConnection1, fill a DataTable and close the connection. They then map columns to DataWindow
 * fields and build an "sn" key from card id, date and amount. Each finishes by optionally calling
 * deletePreviousCardData and then calculPayDate, while SaveAsExcelFile and GetExcelSheetNames
 * stand apart as helpers built on Excel interop and the Jet provider.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Sybase.DataWindow;
using SHDocVw;
using mshtml;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Win32;

namespace mideNix {
    public partial class uc_autoCard : UserControl {

        /// <summary>
        /// Loads a workbook whose rows carry month/day but no year. It tries up to three provider
        /// settings, asks the user which year to prefix and imports only rows whose first column is
        /// one of two kind words. It returns true only when every kept row converted without an
        /// exception. comboBoxCard must have a selection on entry, because its index is used to
        /// look up the card id.
        /// </summary>
        private bool getFromKEB_Bill(string as_file) {
            string ls_file = as_file;

            string ls_sql = "";
            string ls_table = "";
            // Card ids live in comboBoxCardID at the same index as the names in comboBoxCard; a
            // SelectedIndex of -1 throws here, before any file is opened.
            int li_cardid = System.Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());
            string ls_cardname = comboBoxCard.SelectedItem.ToString();
            int li_count = 0;

            // First attempt uses the Jet 4.0 provider for legacy .xls workbooks; HDR=YES turns the
            // first sheet row into column names.
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_file + "\";" + "Extended Properties=\"Excel 8.0;HDR=YES\"";

            try {
                oleDbConnection1.Open();
            } catch (Exception e1) {
                // Second attempt uses the ACE 12.0 provider; IMEX=1 makes the provider read
                // mixed-type columns as text.
                oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";" + "Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

                try {
                    oleDbConnection1.Open();
                } catch (Exception e2) {
                    // A provider message containing this phrase triggers a third attempt with the
                    // "Excel 12.0 Xml" setting used for .xlsx workbooks; a failure there is
                    // swallowed and caught by the State check below.
                    if (e2.Message.IndexOf("외부 테이블 형식") > -1) {
                        oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";" + "Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=YES;\"";
                        try {
                            oleDbConnection1.Open();
                        } catch (Exception e3) { }
                    } else if (e2.Message.IndexOf("12.0") > -1) {
                        // Any other message mentioning "12.0" is treated as the ACE provider being
                        // absent. AccessDatabaseEngine.exe in the application folder is started (a
                        // failure to start it is ignored), and the user is told to retry once it
                        // finishes.
                        oleDbConnection1.Close();
                        string fileExeName = Application.StartupPath + "\\AccessDatabaseEngine.exe";
                        try {
                            Process.Start(fileExeName);
                        } catch (Exception e3) { }
                        MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Every open failure ends here and returns false. A successful .xlsx retry
                    // carries on. The card choice is put back to index 0, as on every
                    // other exit.
                    if (oleDbConnection1.State != ConnectionState.Open) {
                        comboBoxCard.SelectedIndex = 0;
                        return false;
                    }
                }
            }

            // Takes the first object of type TABLE that the provider lists; a file with none
            // throws here, outside any try block.
            ls_table = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows[0]["Table_Name"].ToString();

            // With HDR=YES the first column is addressed by its header text and the unnamed
            // columns by the provider's default names F2..F12. A sheet whose first header cell
            // differs fails in Fill and lands in the catch below.
            ls_sql = " select [▶ 카드이용내역], [F2],[F3],[F4],[F5],[F6],[F7],[F8],[F9],[F10],[F11],[F12]  " +
                        " from [" + ls_table + "] ";
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

            DataSet lda_data = new DataSet();
            // The adapter runs the query on the connection opened above; on failure the user sees
            // the wrong-file/file-open message and the method returns false after closing the
            // connection.
            using (OleDbDataAdapter da = new OleDbDataAdapter(ls_sql, oleDbConnection1)) {
                try {
                    da.Fill(lda_data);
                } catch (Exception e) {
                    comboBoxCard.SelectedIndex = 0;
                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    oleDbConnection1.Close();
                    return false;
                }
            }

            DataTable excelTable = lda_data.Tables[0];

            // The list is cleared before any row is added, so it ends up holding only this file's
            // entries.
            dw_list.Reset();
            int ll_row = 0;
            int ll_year = DateTime.Now.Year;
            int ll_year_excel = 0;
            double ll_price = 0;
            string ls_notedate = "";
            string sn_calcul = "";
            // The connection is closed as soon as the data is in memory, before the year prompts,
            // so the file is not held by the provider while the user answers.
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            // Because the sheet has no year, the user picks one: Yes keeps the current year; No
            // offers the previous year, and a second No returns false before any row is inserted.
            if (MessageBox.Show("외환 카드의 엑셀 파일에 년도 표기가 되어있지 않습니다.\r\n\r\n" + ll_year.ToString() + " 년으로 일괄 설정하시겠습니까 ?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                // Both variables take the previous year, so if the current year is Y, the second
                // prompt shows Y-1 and accepted dates start with Y-1; the else branch below
                // assigns the same value again.
                ll_year_excel = ll_year = ll_year - 1;
                if (MessageBox.Show("외환 카드의 엑셀 파일에 년도 표기가 되어있지 않습니다.\r\n\r\n" + ll_year_excel.ToString() + " 년으로 일괄 설정하시겠습니까 ?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                    comboBoxCard.SelectedIndex = 0;
                    MessageBox.Show("지정하신 엑셀 파일에 년도가 표기되어 있지 않고, 일괄 지정도 설정하지 않아 엑셀 파일을 읽지 않습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                } else ll_year = ll_year_excel;
            }

            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            int li_excel_row = 0;
            // Redraw stays off while rows are inserted and is turned back on at either exit.
            dw_list.SetRedrawOff();
            try {
                foreach (DataRow dr in excelTable.Rows) {
                    li_excel_row = li_excel_row + 1;
                    // The first six table rows after the header are skipped unconditionally; data
                    // is looked for from the seventh row on.
                    if (li_excel_row >= 7) {
                        // Only rows whose trimmed first column is exactly one of the two kind
                        // words are imported; any other text, including an empty cell, falls into
                        // the empty branch.
                        if (dr[0].ToString().Trim() != "일반" && dr[0].ToString().Trim() != "할부") {
                            // 역헤딩 문구 넘기기.
                        } else {
                            // InsertRow(0) appends a new last row, so entries keep the sheet's
                            // order; ll_row is kept so the catch can delete a half-filled row.
                            ll_row = dw_list.InsertRow(0);

                            // Column 1 holds month/day. The year is prefixed, then spaces and
                            // slashes are dropped: " 03/15 " with year Y becomes Y + "0315".
                            ls_notedate = ll_year.ToString() + dr[1].ToString().Replace("/", "");
                            ls_notedate = ls_notedate.Trim().Replace(" ", "");
                            dw_list.SetItemString(ll_row, "notedate", ls_notedate);
                            // sn_calcul starts from the date and gets the amount appended below to
                            // form the sn key.
                            sn_calcul = ls_notedate;

                            dw_list.SetItemString(ll_row, "notedate", ls_notedate);
                            li_count++;

                            // The first kind word maps to notetype 3 and the other to 4; both set
                            // monthChk to "Y".
                            if (dr[0].ToString().Trim() == "일반") {
                                dw_list.SetItemDouble(ll_row, "notetype", 3);
                                dw_list.SetItemString(ll_row, "monthChk", "Y");
                            } else {
                                dw_list.SetItemDouble(ll_row, "notetype", 4);
                                dw_list.SetItemString(ll_row, "monthChk", "Y");
                            }

                            // Column 2, the description, goes to acquaintance, noteMemo or both
                            // according to the radio buttons; when none of these three is checked,
                            // it is stored nowhere.
                            if (radioButtonAcquaintance.Checked || radioButtonBoth.Checked) {
                                dw_list.SetItemString(ll_row, "acquaintance", dr[2].ToString().Trim());
                            }
                            if (radioButtonNoteMemo.Checked || radioButtonBoth.Checked) {
                                dw_list.SetItemString(ll_row, "noteMemo", dr[2].ToString().Trim());
                            }

                            ll_price = System.Convert.ToDouble(dr[8].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
                            sn_calcul = sn_calcul + "_" + ll_price.ToString();
                            dw_list.SetItemDouble(ll_row, "notemoney", ll_price);

                            // For the second kind word, column 6 goes to paytype and column 7 to
                            // payposition, and paymonthtext shows them as column7/column6, e.g. 3
                            // and 1 give "1/3". Non-integer cells throw and end the import.
                            if (dr[0].ToString().Trim() == "할부") {
                                dw_list.SetItemDouble(ll_row, "paytype", System.Convert.ToInt32(dr[6].ToString().Trim()));
                                dw_list.SetItemDouble(ll_row, "payposition", System.Convert.ToInt32(dr[7].ToString().Trim()));
                                dw_list.SetItemString(ll_row, "paymonthtext", dr[7].ToString().Trim() + "/" + dr[6].ToString().Trim());
                            }

                            dw_list.SetItemString(ll_row, "cardname", ls_cardname);
                            dw_list.SetItemDouble(ll_row, "cardid", li_cardid);
                            // The key joins card id, date and amount with underscores, e.g. id 5,
                            // date Y0315, amount 12000 gives "5_Y0315_12000".
                            dw_list.SetItemString(ll_row, "sn", li_cardid + "_" + sn_calcul);
                        }
                    }
                }
            } catch (Exception e) {
                // Any exception in the loop lands here: the row being filled is deleted and redraw
                // restored. The raw exception text is shown before the general message.
                comboBoxCard.SelectedIndex = 0;
                dw_list.DeleteRow(ll_row);
                dw_list.SetRedrawOn();
                MessageBox.Show(e.Message);

                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // On success the card choice is reset first; deletePreviousCardData runs only when
            // checkBoxDuplicate is ticked, and always before calculPayDate, after every row is in
            // place.
            comboBoxCard.SelectedIndex = 0;
            if (checkBoxDuplicate.Checked) {
                deletePreviousCardData();
            }
            calculPayDate();

            // Redraw comes back only after calculPayDate, so the list is painted once with its
            // final values.
            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate();

            MessageBox.Show(li_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
        }

        /// <summary>
        /// Asks for a statement file, reads it as plain text to tell which of three layouts it has,
        /// and passes the path to the matching loader. It returns false on cancel or when the file
        /// cannot be read, and true otherwise, whatever the chosen loader returns.
        /// </summary>
        private bool getFromLotte() {
            if (openFileDialog1.ShowDialog() == DialogResult.Cancel) {
                return false; // 아무것도 하지 않고 해당 이벤트 종료
            }

            string ls_file = openFileDialog1.FileName;
            string ls_line = "";

            // The file is scanned as HTML text; these flags record which marker line was met
            // first.
            bool lb_nation = false;
            bool lb_foreign = false;

            // 엑셀파일에서 html 데이터를 읽어들인다.
            try {
                // Lines are decoded with the system default code page and read until a marker is
                // found or the file ends; the first marker found wins and stops the scan.
                FileStream fs_excel = new FileStream(ls_file, FileMode.OpenOrCreate, FileAccess.Read);
                StreamReader sr_html = new StreamReader(fs_excel, Encoding.Default);
                sr_html.BaseStream.Seek(0, SeekOrigin.Begin);

                while (sr_html.Peek() > -1) {
                    ls_line = sr_html.ReadLine();
                    // A marker ending in a closing title tag sends the file to getFromLotte_Bill.
                    if (ls_line.IndexOf("청구상세내역</title>") > -1) {
                        lb_nation = true;
                        break;
                    }
                    // This text marker sends the file to getFromLotte_Pay.
                    if (ls_line.IndexOf("국내이용내역 상세") > -1) {
                        lb_foreign = true;
                        break;
                    }
                }

                sr_html.Close();
                fs_excel.Close();
            } catch (Exception e) {
                // Any I/O error here, including a sharing violation while the file is open in
                // another program, shows the message asking the user to close the file.
                MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // A file with neither marker goes to getFromLotte_PayRecent, including a file that is
            // not HTML at all.
            if (lb_nation) {
                getFromLotte_Bill(ls_file);
            } else if (lb_foreign) {
                getFromLotte_Pay(ls_file);
            } else {
                getFromLotte_PayRecent(ls_file);
            }

            return true;
        }

        /// <summary>
        /// Turns a tab-delimited text file into a legacy .xls beside it by driving a new Excel
        /// instance through COM interop, so Excel must be installed.
        /// </summary>
        public void SaveAsExcelFile(string TextFile) {
            object missing = System.Reflection.Missing.Value;

            Excel.ApplicationClass oExcel = new Excel.ApplicationClass();
            // OpenText arguments: start row 1, delimited, double-quote qualifier, consecutive
            // delimiters not merged, tab as the only delimiter (semicolon, comma, space and other
            // all off).
            oExcel.Workbooks.OpenText(TextFile, Excel.XlPlatform.xlWindows, 1, Excel.XlTextParsingType.xlDelimited, Excel.XlTextQualifier.xlTextQualifierDoubleQuote, false, true, false, false, false, false, missing, missing, missing, missing, missing, missing, missing);
            Excel.Workbook oWB = oExcel.ActiveWorkbook;
            // The output name appends ".xls" to the full input name, e.g. "list.txt" becomes
            // "list.txt.xls"; xlWorkbookNormal is Excel's legacy binary workbook format.
            oWB.SaveAs(TextFile + ".xls", Excel.XlFileFormat.xlWorkbookNormal, missing, missing, missing, missing, Excel.XlSaveAsAccessMode.xlNoChange, missing, missing, missing, missing, missing);
            // The workbook is closed without saving further changes, then Excel is told to quit.
            oWB.Close(false, missing, missing);
            oExcel.Quit();
        }

        /// <summary>
        /// Loads the layout with neither marker: the chosen file is read as an HTML table through
        /// Jet's "HTML Import" driver, with workbook fallbacks. Rows not flagged "Y" in column 9
        /// become entries, and each return path deletes the file at ls_excelPathFrom.
        /// </summary>
        private bool getFromLotte_PayRecent(string as_file) {
            string ls_file = as_file;

            string ls_sql = "";
            string ls_excel_table = "";

            int li_cardid = System.Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());
            string ls_cardname = comboBoxCard.SelectedItem.ToString();

            // Fixed path deleted on each return path below.
            string ls_excelPathFrom = @"C:\CyraRia\data.xls";

            int li_count = 0;
            int li_excel_row = 0;

            // HDR=NO keeps the first HTML row as data, which is why the loop skips row 1 itself.
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_file + "\";" + "Extended Properties=\"HTML Import;HDR=NO;IMEX=1\"";

            try {
                oleDbConnection1.Open();
            } catch (Exception e1) {
                // The fallbacks mirror getFromKEB_Bill, but from here on the file is treated as a
                // workbook rather than HTML.
                oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";" + "Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

                try {
                    oleDbConnection1.Open();
                } catch (Exception e2) {
                    if (e2.Message.IndexOf("외부 테이블 형식") > -1) {
                        oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";" + "Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=YES;\"";
                        try {
                            oleDbConnection1.Open();
                        } catch (Exception e3) { }
                    } else if (e2.Message.IndexOf("12.0") > -1) {
                        oleDbConnection1.Close();
                        string fileExeName = Application.StartupPath + "\\AccessDatabaseEngine.exe";
                        try {
                            Process.Start(fileExeName);
                        } catch (Exception e3) { }
                        MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // A failed open also deletes the fixed file before returning false.
                    if (oleDbConnection1.State != ConnectionState.Open) {
                        comboBoxCard.SelectedIndex = 0;
                        File.Delete(ls_excelPathFrom);
                        return false;
                    }
                }
            }

            // Takes the second table the provider lists (Rows[1]); a file exposing fewer than two
            // tables throws here, outside any try block.
            ls_excel_table = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows[1]["Table_Name"].ToString();

            // select * keeps columns by position: 0 date, 3 description, 5 amount, 7 a month count
            // or "-", 9 the exclusion flag.
            ls_sql = " select * from [" + ls_excel_table + "] ";
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

            DataSet lda_data = new DataSet();
            using (OleDbDataAdapter da = new OleDbDataAdapter(ls_sql, oleDbConnection1)) {
                try {
                    da.Fill(lda_data);
                } catch (Exception e) {
                    comboBoxCard.SelectedIndex = 0;
                    oleDbCommand1.Dispose();
                    oleDbConnection1.Close();
                    File.Delete(ls_excelPathFrom);

                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다3.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    oleDbConnection1.Close();
                    return false;
                }
            }

            DataTable excelTable = lda_data.Tables[0];

            dw_list.Reset();
            int ll_row = 0;
            double ll_price = 0;
            string sn_calcul = "";
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            li_excel_row = 0;
            string ls_date_check = "";
            dw_list.SetRedrawOff();

            try {
                foreach (DataRow dr in excelTable.Rows) {
                    li_excel_row = li_excel_row + 1;
                    // Row 1 is the header under HDR=NO and is skipped.
                    if (li_excel_row >= 2) {
                        // Rows whose column 9 reads "Y" are left out; any other value, including
                        // an empty cell, is imported.
                        if (dr[9].ToString().Trim() != "Y") {
                            // Spaces, dashes, slashes and dots are stripped, e.g. "YYYY-MM-DD
                            // hh:mm" becomes "YYYYMMDDhhmm".
                            ls_date_check = dr[0].ToString().Trim().Replace(" ", "");

                            // 날짜 처리
                            ls_date_check = ls_date_check.Replace("-", "").Trim();
                            ls_date_check = ls_date_check.Replace("/", "").Trim();
                            ls_date_check = ls_date_check.Replace(".", "").Trim();

                            // InsertRow(1) puts each new row before row 1, so dw_list ends up in
                            // reverse sheet order. The row exists before the date is cut, so the
                            // catch can delete it.
                            ll_row = dw_list.InsertRow(1);
                            // Keeps the first eight characters, "YYYYMMDD"; fewer than eight left
                            // makes Substring throw and ends the import.
                            ls_date_check = ls_date_check.Substring(0, 8);
                            dw_list.SetItemString(ll_row, "notedate", ls_date_check);
                            sn_calcul = ls_date_check;
                            li_count++;

                            // 항목 체크
                            if (dr[7].ToString().Trim() == "-") {   // 일시불 , 일반 체크
                                // "-" in column 7 gives notetype 3 with monthChk "Y"; any other
                                // value gives notetype 4 and leaves monthChk unset, unlike the
                                // other loaders.
                                dw_list.SetItemDouble(ll_row, "notetype", 3);
                                dw_list.SetItemString(ll_row, "monthChk", "Y");
                            } else {
                                dw_list.SetItemDouble(ll_row, "notetype", 4);
                            }

                            // 내용처리
                            if (dr[3].ToString().Trim().Length > 10) {
                                // Either branch stores the trimmed column 3 text in acquaintance,
                                // noteMemo or both, per the radio buttons.
                                ls_date_check = dr[3].ToString().Trim();
                                if (radioButtonAcquaintance.Checked || radioButtonBoth.Checked) {
                                    dw_list.SetItemString(ll_row, "acquaintance", ls_date_check);
                                }
                                if (radioButtonNoteMemo.Checked || radioButtonBoth.Checked) {
                                    dw_list.SetItemString(ll_row, "noteMemo", ls_date_check);
                                }
                            } else {
                                if (radioButtonAcquaintance.Checked || radioButtonBoth.Checked) {
                                    dw_list.SetItemString(ll_row, "acquaintance", dr[3].ToString().Trim());
                                }
                                if (radioButtonNoteMemo.Checked || radioButtonBoth.Checked) {
                                    dw_list.SetItemString(ll_row, "noteMemo", dr[3].ToString().Trim());
                                }
                            }

                            // 금액처리
                            ll_price = System.Convert.ToDouble(getNumbersOnly(dr[5].ToString()));
                            // The amount comes from getNumbersOnly on column 5 and must parse as a
                            // double, or the whole import stops in the outer catch; sn_calcul
                            // becomes date + "_" + amount.
                            sn_calcul = sn_calcul + "_" + ll_price.ToString();

                            dw_list.SetItemDouble(ll_row, "notemoney", ll_price);

                            // 할부 처리
                            if (dr[7].ToString().Trim() != "-") {
                                // A numeric column 7 becomes paytype with payposition 0 and text
                                // "0/N", e.g. "3" gives "0/3". A value that is not an integer
                                // falls back to 0, 0 and the "일시불" label instead of stopping the
                                // import.
                                try {
                                    dw_list.SetItemDouble(ll_row, "paytype", System.Convert.ToInt32(dr[7]));
                                    dw_list.SetItemDouble(ll_row, "payposition", 0);
                                    dw_list.SetItemString(ll_row, "paymonthtext", "0/" + System.Convert.ToInt32(dr[7]).ToString());
                                } catch (Exception e) {
                                    dw_list.SetItemDouble(ll_row, "paytype", 0);
                                    dw_list.SetItemDouble(ll_row, "payposition", 0);
                                    dw_list.SetItemString(ll_row, "paymonthtext", "일시불");
                                }
                            }

                            dw_list.SetItemString(ll_row, "cardname", ls_cardname);
                            dw_list.SetItemDouble(ll_row, "cardid", li_cardid);
                            // Key format is id, date and amount, e.g. "5_YYYYMMDD_12000".
                            dw_list.SetItemString(ll_row, "sn", li_cardid + "_" + sn_calcul);
                        }
                    }
                }
            } catch (Exception e) {
                // Errors in the loop delete the current row, restore redraw and remove the fixed
                // file before the message.
                comboBoxCard.SelectedIndex = 0;
                dw_list.DeleteRow(ll_row);
                dw_list.SetRedrawOn();
                File.Delete(ls_excelPathFrom);

                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다4.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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

            File.Delete(ls_excelPathFrom);
            MessageBox.Show(li_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
        }

        /// <summary>
        /// Handles the bill layout. It copies the second table of the HTML-format statement into a
        /// sibling .htm file, reads that copy with Jet's HTML Import driver and turns each row with
        /// a date and an amount into an entry. The copy is deleted on each return path after it is
        /// created.
        /// </summary>
        private bool getFromLotte_Bill(string as_file) {
            string ls_file = as_file;

            string ls_sql = "";
            string ls_line = "";
            string ls_table = "";

            // Needs a valid comboBoxCard selection, as in getFromKEB_Bill.
            int li_cardid = System.Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());
            string ls_cardname = comboBoxCard.SelectedItem.ToString();

            bool lb_loaded = false;
            // Every "xls" in the path becomes "htm" and square brackets become double parentheses,
            // e.g. "bill[1].xls" becomes "bill((1)).htm"; the replacement also applies to folder
            // names.
            string ls_htmlPath = ls_file.Replace("xls", "htm").Replace("[", "((").Replace("]", "))");
            // When nothing was replaced, ".htm" is appended, e.g. "bill.html" becomes
            // "bill.html.htm".
            if (ls_htmlPath == ls_file) ls_htmlPath = ls_file + ".htm";

            // 엑셀파일에서 html 데이터를 읽어들인다.
            int li_count = 0;
            // Counts the "<table border=" lines seen so far; the second one switches copying on.
            int li_table_status = 0;

            try {
                // The source is opened read-only and decoded with the system default code page;
                // the copy is written in UTF-16 (Encoding.Unicode).
                FileStream fs_excel = new FileStream(ls_file, FileMode.OpenOrCreate, FileAccess.Read);
                FileStream fs_html = new FileStream(ls_htmlPath, FileMode.OpenOrCreate, FileAccess.Write);
                StreamReader sr_html = new StreamReader(fs_excel, Encoding.Default);
                StreamWriter sw_html = new StreamWriter(fs_html, Encoding.Unicode);
                sr_html.BaseStream.Seek(0, SeekOrigin.Begin);
                sw_html.BaseStream.Seek(0, SeekOrigin.Begin);

                while (sr_html.Peek() > -1) {
                    ls_line = sr_html.ReadLine();

                    // 엑셀파일에서 필요없는 부분 삭제
                    if (ls_line.IndexOf("<col width") <= -1) {
                        // Lines containing "<col width" are dropped. Every other line from the
                        // second table's opening line through the first "</table>" line after it
                        // is written to the copy.
                        if (ls_line.IndexOf("<table border=") > -1) {
                            if (li_table_status == 1)
                                lb_loaded = true;
                            li_table_status++;
                        }

                        if (lb_loaded) {
                            sw_html.WriteLine(ls_line);
                        }

                        // Closing tags met before copying starts are ignored, so the first table
                        // is skipped rather than ending the scan.
                        if (ls_line.IndexOf("</table>") > -1) {
                            if (lb_loaded == true)
                                break;
                        }
                    }
                }
                sr_html.Close();
                sw_html.Close();
                fs_excel.Close();
                fs_html.Close();
            } catch (Exception e) {
                // Any I/O error removes the partial copy and asks the user to close the file.
                File.Delete(ls_htmlPath);
                MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Jet reads the extracted copy as an HTML table; with HDR=NO every row reaches the
            // loop, where rows without a date or amount are dropped.
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_htmlPath + "\";" + "Extended Properties=\"HTML Import;HDR=NO;IMEX=1\"";
            try {
                oleDbConnection1.Open();
            } catch (Exception e) {
                comboBoxCard.SelectedIndex = 0;
                File.Delete(ls_htmlPath);
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // The copy holds one table, taken as the first listed.
            ls_table = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows[0]["Table_Name"].ToString();

            ls_sql = " select * from [" + ls_table + "] ";
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

            DataSet lda_data = new DataSet();
            using (OleDbDataAdapter da = new OleDbDataAdapter(ls_sql, oleDbConnection1)) {
                try {
                    da.Fill(lda_data);
                } catch (Exception e) {
                    comboBoxCard.SelectedIndex = 0;
                    File.Delete(ls_htmlPath);

                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    oleDbConnection1.Close();
                    return false;
                }
            }

            DataTable excelTable = lda_data.Tables[0];

            dw_list.Reset();
            int ll_row = 0;
            double ll_price = 0;
            string ls_notedate = "";
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
            lb_loaded = false;
            li_table_status = 0;
            string ls_split = "";

            dw_list.SetRedrawOff();
            try {
                foreach (DataRow dr in excelTable.Rows) {
                    // Each row is appended first and deleted again, via continue, when its date or
                    // amount cell is empty.
                    ll_row = dw_list.InsertRow(0);

                    // 날짜 처리
                    try {
                        ls_notedate = dr[0].ToString().Trim().Replace(" ", "");
                    } catch (Exception e) {
                        dw_list.DeleteRow(ll_row);
                        continue;
                    }
                    // Dashes and slashes are removed; a date cell that is empty after cleanup
                    // drops the row.
                    ls_notedate = ls_notedate.Replace("-", "").Trim();
                    ls_notedate = ls_notedate.Replace("/", "").Trim();
                    if (ls_notedate.Trim() == "") {
                        dw_list.DeleteRow(ll_row);
                        continue;
                    }

                    // The date has a two-digit year: "aa-bb-cc" becomes "aabbcc" and notedate
                    // "20aabbcc" from its first six characters, while ls_split keeps the whole
                    // cleaned cell after "20" plus an underscore. Fewer than six characters makes
                    // Substring throw and ends the import.
                    ls_split = "20" + ls_notedate + "_";
                    ls_notedate = "20" + ls_notedate.Substring(0, 6);
                    dw_list.SetItemString(ll_row, "notedate", ls_notedate);
                    li_count++;

                    // 항목 체크
                    if (dr[5].ToString().Trim() == "") {   // 일시불 , 일반 체크
                        // An empty column 5 gives notetype 3, otherwise 4; both set monthChk "Y".
                        dw_list.SetItemDouble(ll_row, "notetype", 3);
                        dw_list.SetItemString(ll_row, "monthChk", "Y");
                    } else {
                        dw_list.SetItemDouble(ll_row, "notetype", 4);
                        dw_list.SetItemString(ll_row, "monthChk", "Y");
                    }

                    // 내용처리
                    if (radioButtonAcquaintance.Checked || radioButtonBoth.Checked) {
                        dw_list.SetItemString(ll_row, "acquaintance", dr[2].ToString().Trim());
                    }
                    if (radioButtonNoteMemo.Checked || radioButtonBoth.Checked) {
                        dw_list.SetItemString(ll_row, "noteMemo", dr[2].ToString().Trim());
                    }

                    // 금액처리
                    if (dr[6].ToString().Trim() == "") {
                        // A row with an empty column 6 is dropped even though date, type and
                        // description were already written to it.
                        dw_list.DeleteRow(ll_row);
                        continue;
                    }

                    try {
                        // Column 6 is cleaned like the KEB amount; if it still is not a number,
                        // column 7 is tried the same way, and a failure there ends the import in
                        // the outer catch.
                        ll_price = System.Convert.ToDouble(dr[6].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
                    } catch (Exception e) {
                        ll_price = System.Convert.ToDouble(dr[7].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
                    }

                    // ls_split already ends in "_", so the key gets a double underscore, e.g. id
                    // 5, date "aabbcc", amount 12000 gives "5_20aabbcc__12000".
                    ls_split = ls_split + "_" + ll_price.ToString();
                    dw_list.SetItemDouble(ll_row, "notemoney", ll_price);

                    // 할부 처리
                    if (dr[5].ToString().Trim() != "") {
                        try {
                            // Column 4 goes to paytype and column 5 to payposition, shown as
                            // column5/column4, e.g. 6 and 2 give "2/6"; non-integer cells fall
                            // back to 0, 0 and the "일시불" label.
                            dw_list.SetItemDouble(ll_row, "paytype", System.Convert.ToInt32(dr[4]));
                            dw_list.SetItemDouble(ll_row, "payposition", System.Convert.ToInt32(dr[5]));
                            dw_list.SetItemString(ll_row, "paymonthtext", System.Convert.ToInt32(dr[5]).ToString() + "/" + System.Convert.ToInt32(dr[4]).ToString());
                        } catch (Exception e) {
                            dw_list.SetItemDouble(ll_row, "paytype", 0);
                            dw_list.SetItemDouble(ll_row, "payposition", 0);
                            dw_list.SetItemString(ll_row, "paymonthtext", "일시불");
                        }
                    }

                    dw_list.SetItemString(ll_row, "cardname", ls_cardname);
                    dw_list.SetItemDouble(ll_row, "cardid", li_cardid);
                    dw_list.SetItemString(ll_row, "sn", li_cardid + "_" + ls_split);
                }
            } catch (Exception e) {
                // Loop errors delete the current row, restore redraw and remove the copy before
                // the message.
                comboBoxCard.SelectedIndex = 0;
                dw_list.DeleteRow(ll_row);
                dw_list.SetRedrawOn();
                File.Delete(ls_htmlPath);

                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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

            File.Delete(ls_htmlPath);
            MessageBox.Show(li_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
        }

        /// <summary>
        /// Returns the table names the Jet provider reports for an .xls workbook, or null when the
        /// schema is null or anything throws; each name is also shown in a message box as it is
        /// collected.
        /// </summary>
        private string[] GetExcelSheetNames(string excelFile) {
            OleDbConnection objConn = null;
            DataTable dt = null;

            try {
                // 연결 문자열   
                string connString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + excelFile + ";Extended Properties=Excel 8.0;";

                // Connection 객체 생성   
                objConn = new OleDbConnection(connString);

                // 연결   
                objConn.Open();

                // 엑셀 파일의 Schema 정보 가져오기   
                dt = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                if (dt == null) {
                    return null;
                }

                // One slot per schema row; with no restriction, every object the provider reports,
                // such as sheets and named ranges, is included.
                String[] excelSheets = new String[dt.Rows.Count];
                int i = 0;

                // 시트 이름 출력   
                foreach (DataRow row in dt.Rows) {
                    excelSheets[i] = row["TABLE_NAME"].ToString();
                    MessageBox.Show(row["TABLE_NAME"].ToString());
                    i++;
                }

                return excelSheets;
            } catch (Exception ex) {
                // Any error, such as a missing file or provider, returns null without a message to
                // the user.
                return null;
            } finally {
                // The finally block runs on every return, closing and disposing the connection and
                // disposing the schema table after the names were copied out as strings.
                if (objConn != null) {
                    objConn.Close();
                    objConn.Dispose();
                }

                if (dt != null) {
                    dt.Dispose();
                }
            }
        }
    }
}
