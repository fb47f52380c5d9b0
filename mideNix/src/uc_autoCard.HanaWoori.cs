using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace mideNix
{
    public partial class uc_autoCard : UserControl
    {
        /// <summary>
        /// 하나카드
        /// </summary>
        /// <param name="as_file"></param>
        /// <returns></returns>
        private bool getFromHana_Company(string as_file)
        {
            string file = as_file;
            string SQL = "";
            string name = "";

            // comboBoxCardID is a list parallel to comboBoxCard, and the id for the selected card
            // sits at the same index. With no card selected, SelectedIndex is -1 and the indexer
            // throws before the file is touched. An id that is not numeric makes Convert.ToInt32
            // throw.
            int card_id = Convert.ToInt32(this.comboBoxCardID.Items[this.comboBoxCard.SelectedIndex].ToString());
            string card_name = this.comboBoxCard.SelectedItem.ToString();

            // HTML Import makes Jet read the file as HTML and list each HTML table as a schema
            // table. HDR=YES takes each table's first row as column names, so the DataRows below
            // start at the first data row. IMEX=1 reads mixed-type columns as text, so the
            // ToString calls see the cell text.
            this.oleDbConnection1.ConnectionString =
                "Provider=Microsoft.Jet.OLEDB.4.0;" +
                "Data Source=\"" + file + "\";" +
                "Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

            try
            {
                this.oleDbConnection1.Open();
            }
            catch (Exception ex)
            {
                // The grid has not been reset yet, so a failed open leaves the previous rows in
                // place and only moves the card choice back to the first entry.
                this.comboBoxCard.SelectedIndex = 0;
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다." + "\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            DataSet ds = new DataSet();
            // The grid is cleared once, before the table loop, so rows from every table read below
            // collect into one list.
            this.dw_list.Reset();
            int row = 0;
            DataTable dtSample, dtExcelSchema;
            double notemoney = 0;
            string sn = "";
            string sn2 = "";
            int seq = 0;

            // Redraw stays off while rows are inserted and is turned back on only after
            // calculPayDate has run.
            this.dw_list.SetRedrawOff();
            // lt_row is the count shown in the final message. It is incremented only for rows that
            // got past the amount parse.
            int lt_row = 0;
            dtExcelSchema = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

            // The loop starts at schema index 5, so the first five listed tables are never
            // queried. Every later table is read with the same column layout. With five or fewer
            // tables the loop body never runs, and the method still reports 0 rows and returns
            // true.
            for (int i = 5; i < dtExcelSchema.Rows.Count; i++)
            {
                name = dtExcelSchema.Rows[i]["Table_Name"].ToString();
                // The table name is wrapped in brackets so that names containing spaces or symbols
                // still form a valid query.
                SQL = " select * from [" + name + "]";
                oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection1);

                // A new DataSet for each table keeps ds.Tables[0] pointing at the table just
                // filled rather than an earlier one.
                ds = new DataSet();

                using (OleDbDataAdapter ad1 = new OleDbDataAdapter(SQL, this.oleDbConnection1))
                {
                    try
                    {
                        ad1.Fill(ds);
                    }
                    catch (Exception ex)
                    {
                        this.comboBoxCard.SelectedIndex = 0;
                        MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다." + "\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // The connection is still open at this point because it serves every table
                        // in the loop, so it must be closed before returning.
                        this.oleDbConnection1.Close();
                        return false;
                    }
                } 

                dtSample = ds.Tables[0];
                this.oleDbCommand1.Dispose();

                try
                {
                    foreach (DataRow dr in dtSample.Rows)
                    {
                        seq++;
                        // A failure on one row, such as an amount that does not parse, shows its
                        // message and moves on to the next row. A grid row already inserted for it
                        // stays, with only the fields set before the failure.
                        try
                        {
                            //사용일 (체크)
                            sn = dr[1].ToString().Replace(".", "").Replace("/", "").Replace("-", "").Trim();
                            // Column 1 holds the date. sn strips dots, slashes and dashes, so
                            // "2020.03.05" or "2020-03-05" both become "20200305". sn2 keeps the
                            // untouched date, giving for example "2020.03.05_StoreA", and the
                            // amount is appended to it below.
                            sn2 = dr[1].ToString().Trim() + "_" + dr[2].ToString(); // 사용일 + 사용점명칭(가맹점명칭)

                            // Summary rows carry 합계 in the date column and are skipped before any
                            // grid row is inserted, so they add nothing to lt_row.
                            if (sn.IndexOf("합계") > -1)
                                continue;

                            row = this.dw_list.InsertRow(0);

                            this.dw_list.SetItemString(row, "notedate", sn);

                            // Column 5 equal to 일반 gives notetype 3 with monthChk Y. Any other
                            // text, empty included, gives notetype 4 with monthChk N.
                            if (dr[5].ToString().Trim() == "일반")
                            {
                                this.dw_list.SetItemDouble(row, "notetype", 3);
                                this.dw_list.SetItemString(row, "monthChk", "Y");
                            }
                            else
                            {
                                this.dw_list.SetItemDouble(row, "notetype", 4);
                                this.dw_list.SetItemString(row, "monthChk", "N");
                            }

                            this.dw_list.SetItemString(row, "acquaintance", dr[2].ToString().Trim());

                            notemoney = Convert.ToDouble(dr[3].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));

                            // The parsed double is appended rather than the raw cell text, so
                            // "12,000원" contributes "12000" to the key.
                            sn2 += "_" + notemoney.ToString();

                            this.dw_list.SetItemDouble(row, "notemoney", notemoney);

                            lt_row++;
                         
                            // paytype and payposition are 0 in both branches. Only paymonthtext
                            // follows column 5: 일시불 for 일반 rows and "0/0" otherwise.
                            if (dr[5].ToString().Trim() != "일반")
                            {
                                this.dw_list.SetItemDouble(row, "paytype", 0);
                                this.dw_list.SetItemDouble(row, "payposition", 0);
                                this.dw_list.SetItemString(row, "paymonthtext", "0/0");
                            }
                            else
                            {
                                this.dw_list.SetItemDouble(row, "paytype", 0);
                                this.dw_list.SetItemDouble(row, "payposition", 0);
                                this.dw_list.SetItemString(row, "paymonthtext", "일시불");
                            }

                            this.dw_list.SetItemString(row, "cardname", card_name);
                            this.dw_list.SetItemDouble(row, "cardid", card_id);
                            // sn joins the card id to sn2. Card 7 with the example row gives
                            // "7_2020.03.05_StoreA_12000", so the same purchase read twice for the
                            // same card yields the same key.
                            this.dw_list.SetItemString(row, "sn", Convert.ToString(card_id) + "_" + sn2);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "확인");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This handler is reached only by failures outside the per-row catch, such as
                    // enumerating dtSample. DeleteRow removes the most recently inserted row, and
                    // redraw is restored and the connection closed before false is returned.
                    this.comboBoxCard.SelectedIndex = 0;
                    this.dw_list.DeleteRow(row);
                    this.dw_list.SetRedrawOn();
                    this.oleDbConnection1.Close();
                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다3." + "\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            // The card choice returns to the first entry on success as well as on failure, so the
            // next import needs a fresh selection.
            this.comboBoxCard.SelectedIndex = 0;
            // The connection is closed here, once, after every table has been read.
            this.oleDbConnection1.Close();

            // 이전 카드대금 자료 삭제
            if (this.checkBoxDuplicate.Checked)
            {
                // deletePreviousCardData is called only when checkBoxDuplicate is checked. It runs
                // after the grid is filled and before calculPayDate.
                deletePreviousCardData();
            }

            // calculPayDate runs once over the whole grid, after all import rows exist and while
            // redraw is still off.
            calculPayDate();

            this.dw_list.SetRedrawOn();
            this.dw_list.Refresh();
            this.dw_list.Invalidate();

            // The reported count is lt_row. Rows skipped as summaries are not included.
            MessageBox.Show(Convert.ToString(lt_row) + " 건의 자료를 엑셀 파일에서 불러왔습니다." + "\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            return true;
        }

        /// <summary>
        /// 하나카드 (개인)
        /// </summary>
        /// <param name="as_file"></param>
        /// <returns></returns>
        private bool getFromHana_Person(string as_file)
        {
            string file = as_file;
            string SQL = "";
            string name = "";

            // The same parallel-list precondition applies: a card must be selected and its id must
            // be numeric.
            int card_id = Convert.ToInt32(this.comboBoxCardID.Items[this.comboBoxCard.SelectedIndex].ToString());
            string card_name = this.comboBoxCard.SelectedItem.ToString();

            int lt_row = 0;

            // Opening is tried up to three times. The first try uses Jet with Excel 8.0 for .xls
            // files and omits IMEX=1. The second uses ACE 12.0 with IMEX=1. The third, with Excel
            // 12.0 Xml for .xlsx files, happens only when the second fails with the
            // external-table-format message.
            this.oleDbConnection1.ConnectionString =
                  "Provider=Microsoft.Jet.OLEDB.4.0;" +
                  "Data Source=\"" + file + "\";" +
                  "Extended Properties=\"Excel 8.0;HDR=YES\"";

            try
            {
                this.oleDbConnection1.Open();
            }
            catch (Exception ex)
            {
                this.oleDbConnection1.ConnectionString =
                  "Provider=Microsoft.ACE.OLEDB.12.0;" +
                  "Data Source=\"" + file + "\";" +
                  "Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

                try
                {
                    this.oleDbConnection1.Open();
                }
                catch (Exception ex2)
                {
                    // The text matched is the Korean wording of the provider's
                    // external-table-format error. A failure of the third try is swallowed, and
                    // the State check below decides the outcome.
                    if (ex2.Message.IndexOf("외부 테이블 형식") > -1)
                    {
                        this.oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + file + "\";Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=YES;\"";

                        try
                        {
                            this.oleDbConnection1.Open();
                        }
                        catch (Exception ex3)
                        {
                        }
                    }
                    else if (ex2.Message.IndexOf("12.0") > -1)
                    {
                        oleDbConnection1.Close();
                        // Any other ACE error whose text mentions 12.0 starts
                        // AccessDatabaseEngine.exe from the application folder. A failed start is
                        // ignored, the update message is shown anyway, and the method then returns
                        // false because the connection is closed.
                        string filePath = Application.StartupPath + @"\AccessDatabaseEngine.exe";

                        try
                        {
                            System.Diagnostics.Process.Start(filePath);
                        }
                        catch (Exception ex44) { }

                        DialogResult dialog = MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다." + "\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }

                    // Every fallback path ends here. If no attempt left the connection open, the
                    // card choice resets and false is returned with the grid untouched. When
                    // neither message test matched, no message is shown on this path.
                    if (this.oleDbConnection1.State != ConnectionState.Open)
                    {
                        this.comboBoxCard.SelectedIndex = 0;
                        return false;
                    }
                }
            }

            DataTable dtExcelSchema;
            dtExcelSchema = this.oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

            // Only the first table in the schema is read. Any further sheets in the workbook are
            // ignored.
            name = dtExcelSchema.Rows[0]["Table_Name"].ToString();

            bool lb_test = true;
            SQL = " select * from [" + name + "] ";

            this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection1);

            DataSet ds = new DataSet();

            using (OleDbDataAdapter ad1 = new OleDbDataAdapter(SQL, this.oleDbConnection1))
            {
                try
                {
                    // A failed fill shows the general warning, closes the connection and returns
                    // false before the grid is reset.
                    ad1.Fill(ds);
                }
                catch (Exception ex)
                {
                    this.comboBoxCard.SelectedIndex = 0;
                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다." + "\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.oleDbConnection1.Close();
                    return false;
                }
            }

            this.oleDbCommand1.Dispose();

            DataTable dtSample;
            dtSample = ds.Tables[0];

            // The grid is cleared only after the data has been read into dtSample, so a file that
            // cannot be read leaves the earlier rows intact.
            this.dw_list.Reset();

            int row = 0;
            int cnt = 0;
            double notemoney = 0;
            string sn = "";
            string sn2 = "";
            this.oleDbCommand1.Dispose();
            // All data now sits in dtSample, so the connection is closed before row processing and
            // the row loops run disconnected.
            this.oleDbConnection1.Close();

            int seq = 0;
            this.dw_list.SetRedrawOff();

            if (lb_test == false)
            {
                try
                {
                    foreach (DataRow dr in dtSample.Rows)
                    {
                        seq++;
                        if (seq >= 4 && dr[8].ToString().Replace(" ", "") != "")
                        {
                            try
                            {
                                cnt = getNumbersOnly(dr[0].ToString());
                                sn = "";
                                sn = cnt.ToString().Substring(0, 8);

                                if (sn.Trim() == "")
                                    continue;

                                row = this.dw_list.InsertRow(0);
                                sn2 = dr[0].ToString().Trim() + "_" + dr[2].ToString();

                                this.dw_list.SetItemString(row, "notedate", sn);

                                if (dr[8].ToString().Trim() == "-")
                                {
                                    this.dw_list.SetItemDouble(row, "notetype", 3);
                                    this.dw_list.SetItemString(row, "monthChk", "Y");
                                }
                                else
                                {
                                    this.dw_list.SetItemDouble(row, "notetype", 4);
                                }

                                if (this.radioButtonAcquaintance.Checked || this.radioButtonBoth.Checked)
                                {
                                    this.dw_list.SetItemString(row, "acquaintance", dr[4].ToString().Trim());
                                }

                                if (this.radioButtonNoteMemo.Checked || this.radioButtonBoth.Checked)
                                {
                                    this.dw_list.SetItemString(row, "noteMemo", dr[4].ToString().Trim());
                                }

                                lt_row++;

                                notemoney = Convert.ToDouble(this.getNumbersOnly(dr[5].ToString()));
                                sn2 += "_" + notemoney.ToString();

                                this.dw_list.SetItemDouble(row, "notemoney", notemoney);

                                if (dr[8].ToString().Trim() != "-")
                                {
                                    try
                                    {
                                        this.dw_list.SetItemDouble(row, "paytype", Convert.ToInt32(dr[8]));
                                        this.dw_list.SetItemDouble(row, "payposition", 0);
                                        this.dw_list.SetItemString(row, "paymonthtext", "0/" + Convert.ToInt32(dr[8]));
                                    }
                                    catch (Exception ex)
                                    {
                                        this.dw_list.SetItemDouble(row, "paytype", 0);
                                        this.dw_list.SetItemDouble(row, "payposition", 0);
                                        this.dw_list.SetItemString(row, "paymonthtext", "일시불");
                                    }
                                }

                                this.dw_list.SetItemString(row, "cardname", card_name);
                                this.dw_list.SetItemDouble(row, "cardid", card_id);
                                this.dw_list.SetItemString(row, "sn", Convert.ToString(card_id) + "_" + sn2);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "확인");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.comboBoxCard.SelectedIndex = 0;
                    this.dw_list.DeleteRow(row);
                    this.dw_list.SetRedrawOn();
                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다3." + "\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            else
            {
                try
                {
                    foreach (DataRow dr in dtSample.Rows)
                    {
                        seq++;
                        // seq counts data rows, because the header row is already consumed by
                        // HDR=YES, and the first three of them are skipped. Rows whose column 3 is
                        // empty are also skipped before any parsing.
                        if (seq >= 4 && dr[3].ToString() != "")
                        {
                            try
                            {
                                // Column 0 holds the date and loses its dots, slashes and dashes,
                                // so "2020.03.05" becomes "20200305". The length check below
                                // rejects anything that does not come out at eight characters.
                                sn = dr[0].ToString().Replace(".", "").Replace("/", "").Replace("-", "").Trim();
                                // sn2 starts from the untrimmed date text and column 2, and the
                                // parsed amount is added to it further down.
                                sn2 = dr[0].ToString().Trim() + "_" + dr[2].ToString(); // 사용일 + 사용점명칭(가맹점명칭)

                                if (sn.IndexOf("합계") > -1)
                                    continue;

                                // Rows whose column 13 reads 취소 are left out entirely: no grid row
                                // is inserted and lt_row is unchanged.
                                if (dr[13].ToString().Trim() == "취소")
                                    continue;

                                // 카드사에서 준 yyyymmdd 일자가 명백히 잘못되어 있다. 
                                //   => 0031 일 때가 있고, 02025-01 일 때도 있다.
                                if (sn.Length != 8)
                                    continue;

                                row = this.dw_list.InsertRow(1);

                                this.dw_list.SetItemString(row, "notedate", sn);
                                
                                // Column 8 holds the installment count. "0" or "-" means a single
                                // payment, giving notetype 3 and monthChk Y. Any other value gives
                                // notetype 4 and monthChk N.
                                if (dr[8].ToString().Trim() == "0" ||
                                    dr[8].ToString().Trim() == "-")
                                {
                                    this.dw_list.SetItemDouble(row, "notetype", 3);
                                    this.dw_list.SetItemString(row, "monthChk", "Y");
                                }
                                else
                                {
                                    this.dw_list.SetItemDouble(row, "notetype", 4);
                                    this.dw_list.SetItemString(row, "monthChk", "N");
                                }

                                // The counter is incremented before the amount is parsed, so a row
                                // whose amount then fails is still counted in the final message.
                                lt_row++;

                                // The merchant from column 4 always goes to acquaintance. The
                                // radio-button choice between acquaintance and noteMemo is not
                                // consulted here.
                                this.dw_list.SetItemString(row, "acquaintance", dr[4].ToString().Trim());

                                // Column 5 is cleaned the same way as the other amounts, removing
                                // commas, 원 and backslashes, so "8,500원" becomes 8500.
                                notemoney = Convert.ToDouble(dr[5].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
                                sn2 += "_" + notemoney.ToString();

                                this.dw_list.SetItemDouble(row, "notemoney", notemoney);
                                
                                // A numeric count such as 3 gives paytype 3, payposition 0 and
                                // paymonthtext "0/3". A value that Convert.ToInt32 cannot read
                                // falls back to paytype 0 with 일시불.
                                if (dr[8].ToString().Trim() != "0" && dr[8].ToString().Trim() != "-")
                                {
                                    try
                                    {
                                        this.dw_list.SetItemDouble(row, "paytype", Convert.ToInt32(dr[8]));
                                        this.dw_list.SetItemDouble(row, "payposition", 0);
                                        this.dw_list.SetItemString(row, "paymonthtext", "0/" + Convert.ToInt32(dr[8]));
                                    }
                                    catch (Exception ex)
                                    {
                                        this.dw_list.SetItemDouble(row, "paytype", 0);
                                        this.dw_list.SetItemDouble(row, "payposition", 0);
                                        this.dw_list.SetItemString(row, "paymonthtext", "일시불");
                                    }
                                }
                                else
                                { 
                                    // Single-payment rows get only paymonthtext. paytype and
                                    // payposition keep whatever the grid row starts with.
                                    this.dw_list.SetItemString(row, "paymonthtext", "일시불");
                                }
                                this.dw_list.SetItemString(row, "cardname", card_name);
                                this.dw_list.SetItemDouble(row, "cardid", card_id);
                                this.dw_list.SetItemString(row, "sn", Convert.ToString(card_id) + "_" + sn2);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "확인");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception text is shown with the title e2 before the general warning.
                    // The connection is already closed at this point, so only the grid and the
                    // combo are restored.
                    this.comboBoxCard.SelectedIndex = 0;
                    this.dw_list.DeleteRow(row);
                    this.dw_list.SetRedrawOn();
                    MessageBox.Show(ex.Message, "e2");
                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다3." + "\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            // The tail is the same as in the other loaders: the combo is reset, then the optional
            // delete, calculPayDate and the redraw follow in that order.
            this.comboBoxCard.SelectedIndex = 0;

            // 이전 카드대금 자료 삭제
            if (this.checkBoxDuplicate.Checked)
            {
                deletePreviousCardData();
            }

            calculPayDate();

            this.dw_list.SetRedrawOn();
            this.dw_list.Refresh();
            this.dw_list.Invalidate();

            MessageBox.Show(Convert.ToString(lt_row) + " 건의 자료를 엑셀 파일에서 불러왔습니다." + "\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            return true;
        }

        /// <summary>
        /// 우리은행
        /// </summary>
        /// <returns></returns>
        private bool getFromWoori()
        {
            // Cancelling the file dialog returns false before any file, connection or grid state
            // is touched.
            if (this.openFileDialog1.ShowDialog() == DialogResult.Cancel)
                return false;

            string file = this.openFileDialog1.FileName;
            string SQL = "";
            string name = "";

            // Same precondition: a card must be selected in comboBoxCard, with a numeric id at the
            // same index in comboBoxCardID.
            int card_id = Convert.ToInt32(this.comboBoxCardID.Items[this.comboBoxCard.SelectedIndex].ToString());
            string card_name = this.comboBoxCard.SelectedItem.ToString();

            int lt_row = 0;
            // 1. 파일명이 [신한카드전표].xls 일 때 문제가 있다.
            //    파일명에서 [ ] 대괄호를 삭제해 주어야 한다.
            // 2. *.htm 파일만 지우면 된다
            String lt_fileName = System.Text.RegularExpressions.Regex.Replace(file, "xls", "htm", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Replace("[", "((").Replace("]", "))");
                        
            // 엑셀파일명에 대괄호가 포함되어 있는 경우
            //    삭제해 주어야 excel 을 읽는데 문제가 없다.
           if (System.IO.File.Exists(lt_fileName))
           { 
              // lt_fileName turns every "xls" in the path, ignoring case, into "htm" and turns
              // brackets into doubled parentheses, so "C:\data\[card].xls" gives
              // "C:\data\((card)).htm". Any existing file at that path is removed before opening.
              // It is deleted again when the row loop fails and after a successful import.
              System.IO.File.Delete(lt_fileName);
           }

            // This uses the same fallback chain as the single-sheet loader, except that IMEX=1 is
            // already set on the first Jet attempt.
            this.oleDbConnection1.ConnectionString =
                "Provider=Microsoft.Jet.OLEDB.4.0;" +
                "Data Source=\"" + file + "\";" +
                "Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

          try
            {
                this.oleDbConnection1.Open();
            }
            catch (Exception ex)
            {
                this.oleDbConnection1.ConnectionString =
                "Provider=Microsoft.ACE.OLEDB.12.0;" +
                "Data Source=\"" + file + "\";" +
                "Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

                try
                {
                    this.oleDbConnection1.Open();
                }
                catch (Exception ex2)
                {
                    // Only the external-table-format error moves on to the Excel 12.0 Xml attempt.
                    // A failure there is swallowed and left to the State check.
                    if (ex2.Message.IndexOf("외부 테이블 형식") > -1)
                    {
                        this.oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + file + "\";Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=YES;\"";

                        try
                        {
                            this.oleDbConnection1.Open();
                        }
                        catch (Exception ex3)
                        {
                        }
                    }
                    else if (ex2.Message.IndexOf("12.0") > -1)
                    {
                        // Other ACE errors mentioning 12.0 lead to the driver installer being
                        // started and the user being told to retry after updating.
                        oleDbConnection1.Close();
                        string filePath = Application.StartupPath + @"\AccessDatabaseEngine.exe";

                        try
                        {
                            System.Diagnostics.Process.Start(filePath);
                        }
                        catch (Exception ex44) { }

                        DialogResult dialog = MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다." + "\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }

                    // If the connection is still not open after the fallbacks, the method ends
                    // here with false. The .htm path was deleted before opening, so nothing else
                    // needs cleaning up.
                    if (this.oleDbConnection1.State != ConnectionState.Open)
                    {
                        this.comboBoxCard.SelectedIndex = 0;
                        return false;
                    }
                }
            }

            DataTable dtExcelSchema;
            dtExcelSchema = this.oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

            // Only the first schema table is queried, whichever of the two bank layouts the file
            // turns out to have.
            name = dtExcelSchema.Rows[0]["Table_Name"].ToString();

            SQL = " select *  from [" + name + "] ";


            this.oleDbCommand1 = new OleDbCommand(SQL, this.oleDbConnection1);

            DataSet ds = new DataSet();
            using (OleDbDataAdapter ad1 = new OleDbDataAdapter(SQL, this.oleDbConnection1))
            {
                try
                {
                    ad1.Fill(ds);
                }
                catch (Exception ex)
                {
                    // A failed fill shows the raw exception text, disposes the command, closes the
                    // connection and resets the card choice. The grid has not been reset yet and
                    // keeps its earlier rows.
                    MessageBox.Show(ex.Message);
                    this.oleDbCommand1.Dispose();
                    this.oleDbConnection1.Close();
                    this.comboBoxCard.SelectedIndex = 0;
                    return false;
                }
            }

            int lb_test = 1;

            DataTable dtSample;
            dtSample = ds.Tables[0];

            // The grid is cleared only after the read has succeeded.
            this.dw_list.Reset();

            int row = 0;
            int cnt = 0;
            // year is the current year and completes dates that carry only month and day. A
            // month and day later than today is taken to belong to the previous year.
            DateTime dt1 = DateTime.Now;
            int year = dt1.Year;
            double notemoney = 0;
            string sn = "";
            string sn2 = "";
            this.oleDbCommand1.Dispose();
            // dtSample holds all the rows, so the connection can close before parsing begins.
            this.oleDbConnection1.Close();


            int seq = 0;
            string ls_unitprice = "";

            // Redraw is off from here until the tail, or until the outer catch turns it back on.
            this.dw_list.SetRedrawOff();
            if (lb_test == 0)
            {
                try
                {
                    foreach (DataRow dr in dtSample.Rows)
                    {
                        seq++;
                        if (seq >= 4)
                        {
                            try
                            {
                                cnt = dr[0].ToString().IndexOf(".");

                                if (cnt < 0) continue;

                                row = this.dw_list.InsertRow(0);

                                sn = dr[0].ToString().Substring(0, cnt);

                                if (sn.Length == 1)
                                    sn = "0" + sn;

                                ls_unitprice = dr[0].ToString().Substring(cnt + 1, dr[0].ToString().Length - cnt - 1);

                                if (ls_unitprice.Length == 1)
                                    ls_unitprice = ls_unitprice + "0";

                                sn += ls_unitprice;
                                sn = year.ToString() + sn;
                                sn2 = dr[0].ToString().Trim();
                                
                                // 사용일
                                this.dw_list.SetItemString(row, "notedate", sn);
                              
                                if (dr[11].ToString().Trim() == "일시불")
                                {
                                    this.dw_list.SetItemDouble(row, "notetype", 3);
                                    this.dw_list.SetItemString(row, "monthChk", "Y");
                                }
                                else if (dr[11].ToString().Trim() == "할부")
                                {
                                    this.dw_list.SetItemDouble(row, "notetype", 4);
                                    this.dw_list.SetItemString(row, "monthChk", "Y");
                                }

                                lt_row++;

                                if (this.radioButtonAcquaintance.Checked || this.radioButtonBoth.Checked)
                                {
                                    this.dw_list.SetItemString(row, "acquaintance", dr[8].ToString().Trim());
                                }

                                if (this.radioButtonNoteMemo.Checked || this.radioButtonBoth.Checked)
                                {
                                    this.dw_list.SetItemString(row, "noteMemo", dr[8].ToString().Trim());
                                }

                                notemoney = Convert.ToDouble(dr[14].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));

                                //  승인 금액이 0원이거나 카드사용 지출건수가 1건을  초과할 시 승인액
                                //   승인액이 있으면
                                if ((notemoney == 0) ||
                                    (Convert.ToInt32(dr[10]) > 0))
                                    notemoney = Convert.ToDouble(dr[14].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));

                                sn2 = sn2 + "_" + dr[4].ToString() + "_" + notemoney.ToString();

                                this.dw_list.SetItemDouble(row, "notemoney", notemoney);
                               
                                if (Convert.ToInt32(dr[13]) > 0)
                                {
                                    this.dw_list.SetItemDouble(row, "paytype", Convert.ToInt32(dr[13]));
                                    this.dw_list.SetItemDouble(row, "payposition", 0);
                                    this.dw_list.SetItemString(row, "paymonthtext", "0/" + Convert.ToInt32(dr[13]));
                                    this.dw_list.SetItemString(row, "monthChk", "Y");
                                   
                                }

                                this.dw_list.SetItemString(row, "cardname", card_name);
                                this.dw_list.SetItemDouble(row, "cardid", card_id);
                                this.dw_list.SetItemString(row, "sn", Convert.ToString(card_id) + "_" + sn2);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "확인");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.comboBoxCard.SelectedIndex = 0;
                    this.dw_list.DeleteRow(row);
                    this.dw_list.SetRedrawOn();
                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다." + "\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    System.IO.File.Delete(lt_fileName);
                    return false;
                }
            }
            else
            {
                int ll_company = 1;  // 1 : 개인카드, 2 : 첫 행에 "대상카드" 가 있는 양식
                try
                {
                    foreach (DataRow dr in dtSample.Rows)
                    {
                        seq++;

                        // The layout is decided from the first data row only: a column 10 reading
                        // 대상카드 switches to layout 2. A first row with fewer than eleven columns
                        // throws inside the empty catch, and layout 1 stays.
                        if (seq == 1)
                        {
                            try
                            {
                                if (dr[10].ToString().Trim() == "대상카드")  
                                {
                                    ll_company = 2;
                                }      
                            }
                            catch (Exception ex)
                            {

                            }

                        }

                        // In layout 1, every row with an empty column 0 is skipped.
                        if (ll_company == 1)
                        {
                            if (seq < 1) continue;
                            if (dr[0].ToString().Trim() == "")
                                continue;
                        }
                        else
                        {
                            // In layout 2, the first eighteen data rows are skipped. After that, a
                            // row is skipped when column 9 is empty or repeats the 사업자번호 heading.
                            if (seq < 19) continue;
                            if (dr[9].ToString().Trim() == "" || dr[9].ToString().Trim() == "사업자번호")
                                continue;
                        }

                        // For layout 2, this check also skips rows that passed the column 9 test
                        // but have no date in column 0.
                        if (dr[0].ToString().Trim() != "")
                        {
                           
                            try
                            {
                                // The grid row is inserted before any parsing. A date or amount
                                // that fails below leaves this partly filled row in the grid while
                                // the per-row catch shows the error.
                                row = this.dw_list.InsertRow(0);

                                if (ll_company == 1)
                                {
                                    // In layout 1, dots are removed from the date and the first
                                    // eight characters kept, so "2020.03.05 14:20" becomes
                                    // "20200305". A cell shorter than eight characters after
                                    // removal throws and is reported by the per-row catch.
                                    sn = dr[0].ToString().Replace(".", "").Substring(0, 8);
                                    sn2 = dr[0].ToString().Trim();
                                }
                                else
                                {
                                    // The layout 2 date has only a month and a day: characters 0-1
                                    // and 3-4 are joined, so "03/05" becomes "0305". Cells shorter
                                    // than five characters throw.
                                    sn = dr[0].ToString().Substring(0, 2);
                                    ls_unitprice = dr[0].ToString().Substring(3, 2);
                                    sn += ls_unitprice;
                                    // The year is chosen by an ordinal string comparison with
                                    // today's MMdd. If today is "0110", a row of "1228" sorts
                                    // after it and gets the previous year, while "0105" gets the
                                    // current year. Equal strings count as the current year.
                                    sn = (String.CompareOrdinal(sn, dt1.ToString("MMdd")) > 0 ? year - 1 : year).ToString() + sn;
                                    sn2 = dr[0].ToString().Trim();
                                }

                                // 사용일
                                this.dw_list.SetItemString(row, "notedate", sn);

                                if (ll_company == 1)
                                {
                                    // In layout 1, column 7 reading 일시 gives notetype 3 with
                                    // monthChk Y. 할부 gives notetype 4 and leaves monthChk unset.
                                    // Any other text leaves both unset.
                                    if (dr[7].ToString().Trim() == "일시")
                                    {
                                        this.dw_list.SetItemDouble(row, "notetype", 3);
                                        this.dw_list.SetItemString(row, "monthChk", "Y");
                                    }
                                    else if (dr[7].ToString().Trim() == "할부")
                                    {
                                        this.dw_list.SetItemDouble(row, "notetype", 4);
                                    }
                                }
                                else
                                {
                                    // A row matching neither test leaves notetype unset. Both
                                    // tests read column 12.
                                    if (dr[12].ToString().Trim() == "일시불")
                                    {
                                        this.dw_list.SetItemDouble(row, "notetype", 3);
                                        this.dw_list.SetItemString(row, "monthChk", "Y");
                                    }
                                    else if (dr[12].ToString().Trim() == "할부")
                                    {
                                        this.dw_list.SetItemDouble(row, "notetype", 4);
                                    }
                                }

                                if (ll_company == 1)
                                {
                                    // Layout 1 takes the merchant from column 4 and layout 2 from
                                    // column 5. The radio buttons are not consulted in either
                                    // layout.
                                    this.dw_list.SetItemString(row, "acquaintance", dr[4].ToString().Trim());
                                }
                                else
                                {
                                    this.dw_list.SetItemString(row, "acquaintance", dr[5].ToString().Trim());
                                }

                                // The counter is incremented before the amount is parsed, so a row
                                // whose amount fails is still counted.
                                lt_row++;

                                if (ll_company == 1)
                                {
                                    // The layout 1 amount is read from column 5 and cleaned of
                                    // commas, 원 and backslashes before conversion.
                                    notemoney = Convert.ToDouble(dr[5].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));

                                    // The layout 1 key appends the raw amount cell, commas
                                    // included, and no merchant. A date of "2020.03.05" with
                                    // "12,000" gives sn2 "2020.03.05_12,000".
                                    sn2 = sn2 + "_" + dr[5].ToString();

                                    this.dw_list.SetItemDouble(row, "notemoney", notemoney);
                                }
                                else
                                {
                                    int ai_monthnum = 0;

                                    if (dr[14].ToString().Trim() != "")
                                    {
                                        try
                                        {
                                            // Column 14 holds the installment count. An empty
                                            // cell, or one Convert.ToInt32 rejects, leaves
                                            // ai_monthnum at 0, which means a single payment.
                                            ai_monthnum = Convert.ToInt32(dr[14]);
                                        }
                                        catch (Exception ex11)
                                        { }
                                    }

                                    // The layout 2 amount is read from column 16.
                                    notemoney = Convert.ToDouble(dr[16].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));

                                    // Layout 2 appends both the raw cell and the parsed value, so
                                    // "03/05" with "12,000" gives "03/05_12,000_12000". Because
                                    // the date has no year, the same day in different years shares
                                    // a key.
                                    sn2 = sn2 + "_" + dr[16].ToString() + "_" + notemoney.ToString();

                                    this.dw_list.SetItemDouble(row, "notemoney", notemoney);

                                    // A count above 0, such as 3, sets paytype 3 and paymonthtext
                                    // "0/3". It also sets monthChk to N, replacing any Y set for
                                    // an 일시불 row.
                                    if (ai_monthnum > 0)
                                    {
                                        this.dw_list.SetItemDouble(row, "paytype", ai_monthnum);
                                        this.dw_list.SetItemDouble(row, "payposition", 0);
                                        this.dw_list.SetItemString(row, "paymonthtext", "0/" + ai_monthnum.ToString());
                                        this.dw_list.SetItemString(row, "monthChk", "N");
                                    }
                                }

                                this.dw_list.SetItemString(row, "cardname", card_name);
                                this.dw_list.SetItemDouble(row, "cardid", card_id);
                                // The final key is the card id, an underscore, then sn2. Card 7
                                // with the layout 2 example gives "7_03/05_12,000_12000".
                                this.dw_list.SetItemString(row, "sn", Convert.ToString(card_id) + "_" + sn2);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "확인");
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    // This outer catch removes no row. It restores redraw, shows the general
                    // warning and deletes the .htm path before returning false.
                    this.comboBoxCard.SelectedIndex = 0;
                    this.dw_list.SetRedrawOn();
                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다." + "\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    System.IO.File.Delete(lt_fileName);
                    return false;
                }
            }

            // From here the order is: reset the combo, run the optional delete, then
            // calculPayDate, then redraw.
            this.comboBoxCard.SelectedIndex = 0;

            // 이전 카드대금 자료 삭제
            if (this.checkBoxDuplicate.Checked)
            {
                deletePreviousCardData();
            }

            calculPayDate();

            this.dw_list.SetRedrawOn();
            this.dw_list.Refresh();
            this.dw_list.Invalidate();

            // The .htm path derived at the start is removed once the grid is complete, whether or
            // not a file exists there.
            System.IO.File.Delete(lt_fileName);

            // The reported count is lt_row, which includes any row whose amount failed after the
            // counter was incremented.
            MessageBox.Show(Convert.ToString(lt_row) + " 건의 자료를 엑셀 파일에서 불러왔습니다." + "\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            return true;
        }
    }
}
