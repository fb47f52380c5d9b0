/*
 * Two DataWindows work together here: dw_list holds card transaction rows, and the pop-up
 * dw_client_mini lists acquaintance names for filling dw_list's "acquaintance" column.
 * Double-clicking that column loads the pop-up from acquaintanceTable, places it beside the
 * current row and selects the first name matching the typed text. Further typing re-runs only the
 * search, arrow and page keys in dw_list move the pop-up's highlight, and Enter or a click copies
 * the chosen name back and hides the pop-up. The batch controls write one value into every row
 * whose "savechk" is not "N". The radio buttons move text between the "acquaintance" and
 * "notememo" columns, and the select-all controls toggle "savechk".
 */
#region Using Directives
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Sybase.DataWindow;

#endregion

namespace mideNix
{
    public partial class uc_autoCard : System.Windows.Forms.UserControl
    {

        #region 음력, 양력

        /// <summary>
        /// Holds a lunar date together with its weekday, leap-month flag and text fields.
        /// </summary>
        public class lunar_t
        {
            public int year_lunar;	// 원래 년도
            public int year_dangi;	// 단기년도
            public int month;
            public int day;
            public int dayofweek;
            public Boolean isyoondal;

            public String h_year;
            public String h_day1;
            public String h_day2;
            public String h_ddi;
            public String c_year;
            public String c_day1;
            public String c_day2;
        };

        /// <summary>
        /// Holds a solar date and its weekday as plain integers.
        /// </summary>
        public class solar_t
        {
            public int year;
            public int month;
            public int day;
            public int dayofweek;
        };

        /// <summary>
        /// Month lengths from January to December, with the February entry left at 0.
        /// </summary>
        static int[] _info_month = {
                31, 0, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31
        };

        #endregion

        #region 최근 및 신규 거래처 리스트 선택 시 이벤트


        /// <summary>
        /// Enter hides the pop-up before checking for rows, so it closes even when empty. It then
        /// copies the highlighted name into dw_list's current row. dw_list_DataWindowKeyDown also
        /// calls this directly.
        /// </summary>
        private void dw_client_mini_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                dw_client_mini.Visible = false;

                if (dw_client_mini.RowCount == 0)
                    return;

                string ls_client;
                ls_client = dw_client_mini.GetItemString(dw_client_mini.CurrentRow, "acquaintance");

                dw_list.SetItemString(dw_list.CurrentRow, "acquaintance", ls_client);
            }
        }

        #endregion

        /// <summary>
        /// Unlike the key handler, this guards on the pop-up having a current row (CurrentRow &lt;
        /// 1) rather than on RowCount.
        /// </summary>
        private void dw_client_mini_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            dw_client_mini.Visible = false;

            if (dw_client_mini.CurrentRow < 1)
                return;

            string ls_client;
            ls_client = dw_client_mini.GetItemString(dw_client_mini.CurrentRow, "acquaintance");

            dw_list.SetItemString(dw_list.CurrentRow, "acquaintance", ls_client);
        }

        private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            int rc;

            // Commits any pending edit first, so GetColumnName and later reads see the typed text.
            dw_list.AcceptText();
            if (dw_list.GetColumnName() == "acquaintance")
            {
                if (e.KeyCode == Keys.Enter)
                {
                    this.dw_client_mini_DataWindowKeyDown(sender, e);
                }
                // Focus stays in dw_list while the arrow keys move the pop-up's highlight. Each
                // move unselects the old row, clamps the new row to 1..RowCount, then sets,
                // scrolls and selects it, so only one row is highlighted. If the pop-up has no
                // current row (rc is 0), nothing moves.
                if (e.KeyCode == Keys.Down)
                {
                    rc = dw_client_mini.CurrentRow;
                    if (rc > 0)
                    {
                        dw_client_mini.SelectRow(rc, false);
                        rc = rc + 1;
                        if (rc > dw_client_mini.RowCount) rc = dw_client_mini.RowCount;
                        dw_client_mini.SetRow(rc);
                        dw_client_mini.ScrollToRow(rc);
                        dw_client_mini.SelectRow(rc, true);
                    }
                }
                // Keys.Next is Page Down and jumps 10 rows. With 100 rows and current row 95, rc
                // becomes 105 and is clamped to 100.
                if (e.KeyCode == Keys.Next)
                {
                    rc = dw_client_mini.CurrentRow;
                    if (rc > 0)
                    {
                        dw_client_mini.SelectRow(rc, false);
                        rc = rc + 10;
                        if (rc > dw_client_mini.RowCount) rc = dw_client_mini.RowCount;
                        dw_client_mini.SetRow(rc);
                        dw_client_mini.ScrollToRow(rc);
                        dw_client_mini.SelectRow(rc, true);
                    }
                }
                if (e.KeyCode == Keys.Up)
                {
                    rc = dw_client_mini.CurrentRow;
                    if (rc > 0)
                    {
                        dw_client_mini.SelectRow(rc, false);
                        rc = rc - 1;
                        if (rc < 1) rc = 1;
                        dw_client_mini.SetRow(rc);
                        dw_client_mini.ScrollToRow(rc);
                        dw_client_mini.SelectRow(rc, true);
                    }
                }
                // Keys.Prior is Page Up. With current row 4, rc becomes -6 and is clamped to 1.
                if (e.KeyCode == Keys.Prior)
                {
                    rc = dw_client_mini.CurrentRow;
                    if (rc > 0)
                    {
                        dw_client_mini.SelectRow(rc, false);
                        rc = rc - 10;
                        if (rc < 1) rc = 1;
                        dw_client_mini.SetRow(rc);
                        dw_client_mini.ScrollToRow(rc);
                        dw_client_mini.SelectRow(rc, true);
                    }
                }
            }
        }


        #region 최근 및 신규 거래처 리스트


        private void dw_list_DoubleClick(object sender, System.EventArgs e)
        {
            dw_list.AcceptText();
            if (dw_list.GetColumnName() == "acquaintance")
            {
                dw_client_mini.Visible = true;
                // The load must come before the search, because searchCompany only looks through
                // rows already in the pop-up.
                loadAcquaintance();
                searchCompany();
            }
        }

        private void dw_list_EditChanged(object sender, Sybase.DataWindow.EditChangedEventArgs e)
        {
            // ib_retrieve suppresses the pop-up while it is true.
            if (ib_retrieve == true)
                return;

            dw_list.AcceptText();
            if (dw_list.GetColumnName() == "acquaintance")
            {
                dw_client_mini.Visible = true;
                // Typing only re-searches the rows loaded by the last double-click; it does not
                // reload them.
                searchCompany();
            }
        }

        private void loadAcquaintance()
        {
            if (oleDbConnection2.State == ConnectionState.Closed)
                oleDbConnection2.Open();

            // Clears the previous list so each load starts empty.
            dw_client_mini.Reset();

            string ls_sql;
            try
            {
                // 거래처
                ls_sql = " select ";
                ls_sql = ls_sql + "\t\ta_id, acquaintance, a_address, a_tel, a_memo ";
                ls_sql = ls_sql + "\tfrom ";
                ls_sql = ls_sql + "\t\tacquaintanceTable ";
                ls_sql = ls_sql + " order by ";
                ls_sql = ls_sql + "\t\tacquaintance asc";


                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                System.Data.OleDb.OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();

                int rc;
                while (oleDbDataReader1.Read())
                {
                    // InsertRow(0) appends after the last row, so rows keep the query's ascending
                    // name order.
                    rc = dw_client_mini.InsertRow(0);

                    // The id column is read as Int32 and widened to double because the DataWindow
                    // setter takes a double.
                    dw_client_mini.SetItemDouble(rc, "a_id", (double)oleDbDataReader1.GetInt32(0));
                    dw_client_mini.SetItemString(rc, "acquaintance", oleDbDataReader1.GetString(1));
                    // Address, telephone and memo are set only when not NULL, leaving those cells
                    // empty otherwise. The name column is read without a NULL check.
                    if (!oleDbDataReader1.IsDBNull(2)) dw_client_mini.SetItemString(rc, "a_address", oleDbDataReader1.GetString(2));
                    if (!oleDbDataReader1.IsDBNull(3)) dw_client_mini.SetItemString(rc, "a_tel", oleDbDataReader1.GetString(3));
                    if (!oleDbDataReader1.IsDBNull(4)) dw_client_mini.SetItemString(rc, "a_memo", oleDbDataReader1.GetString(4));
                }

                oleDbDataReader1.Close();
                oleDbCommand1.Dispose();
            }
            catch (Exception exSql)
            {
                // A failed query only stores the message. Rows already inserted stay, and control
                // continues to closing the connection and positioning the pop-up.
                string tes = exSql.Message;
            }

            oleDbConnection2.Close();

            // The pop-up's x is the acquaintance column's x plus 8.
            int li_x = Convert.ToInt32(dw_list.Describe("acquaintance.x")) + 10 - 2;
            int li_fro = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
            // Places the pop-up just below the current row, counted from the first visible row.
            // With CurrentRow 3 and FirstRowOnPage 1, li_y = 153 + 3*24 - 1 = 224.
            int li_y = 153 + ((dw_list.CurrentRow - li_fro + 1) * 24)-1;

            int li_height = dw_client_mini.Height;

            // Past row 7 (absolute, not relative to the page) the pop-up goes above the row
            // instead. With CurrentRow 10, FirstRowOnPage 4 and height 200, li_y = 153 + 6*24 -
            // 200 = 97.
            if (dw_list.CurrentRow > 7)
            {
                li_y = 153 + ((dw_list.CurrentRow - li_fro) * 24) - dw_client_mini.Height;
            }

            dw_client_mini.Location = new Point(li_x, li_y);
        }

        private void searchCompany()
        {
            dw_list.AcceptText();
            string find_;
            find_ = " ";

            // A NULL name leaves the current pop-up selection untouched.
            if (dw_list.IsItemNull(dw_list.CurrentRow, "acquaintance") == false)
            {
                find_ = dw_list.GetItemString(dw_list.CurrentRow, "acquaintance").Trim();
            }
            else
            {
                return;
            }

            int i_s, li_look;
            if (dw_client_mini.RowCount == 0) return;

            i_s = 1;

            // Clears every highlight first, so only the match ends up selected.
            for (li_look = 1; li_look < dw_client_mini.RowCount + 1; li_look++)
            {
                dw_client_mini.SelectRow(li_look, false);
            }

            // Case-sensitive prefix match on trimmed names, taking the first hit in list order. If
            // there is no match, i_s stays 1, and an empty search text matches row 1 because every
            // string starts with "".
            for (li_look = 1; li_look < dw_client_mini.RowCount + 1; li_look++)
            {
                if (dw_client_mini.GetItemString(li_look, "acquaintance").Trim().StartsWith(find_))
                {
                    i_s = li_look;
                    break;
                }
            }

            if (i_s > dw_client_mini.RowCount) i_s = 1;
            if (dw_client_mini.RowCount > 0)
            {
                dw_client_mini.SetRow(i_s);
                dw_client_mini.SelectRow(i_s, true);
                dw_client_mini.ScrollToRow(i_s);
            }
        }

        #endregion

        private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            // A mouse-down hides the pop-up only when ib_moveChk is set. The flag is then cleared
            // either way, so it affects a single press.
            if (dw_client_mini.Visible == true && ib_moveChk == true)
            {
                dw_client_mini.Visible = false;
            }

            ib_moveChk = false;

        }

        private void comboBoxBatchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears the value, its id and its type so the next apply starts from an empty value
            // under the new batch type.
            textBoxBatchData.Text = "";
            textBoxBatchDataID.Text = "";
            textBoxBatchDataType.Text = "";
        }

        private void textBoxBatchData_Enter(object sender, EventArgs e)
        {
            // Index 1 picks the value from uc_itemTree1 instead of typing. Focus is moved to the
            // combo box so the text box is not edited directly.
            if (comboBoxBatchType.SelectedIndex == 1)
            {
                ib_textBoxTree = true;
                uc_itemTree1.Visible = true;
                comboBoxBatchType.Focus();
            }
        }

        private void labelBatchApply_Click(object sender, EventArgs e)
        {
            // Apply needs loaded rows and a non-blank value. The untrimmed text is what gets
            // written.
            if (dw_list.RowCount == 0)
            {
                MessageBox.Show("[카드 거래 내역 가져오기] 를 클릭하여 거래 내역을 우선 가져오십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (textBoxBatchData.Text.Trim() == "")
            {
                MessageBox.Show("일괄 지정을 하려는 내용을 우선 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int li_result = 0;

            if (comboBoxBatchType.SelectedIndex == 0)
            {
                // Counts and updates each row whose savechk is anything but "N", including NULL.
                // For example, with 10 rows and 3 marked "N", 7 rows are written and reported.
                for (int i = 1; i < dw_list.RowCount+1; i++)
                {
                    if (dw_list.GetItemString(i,"savechk") != "N")
                    {
                        li_result++;
                        dw_list.SetItemString(i,"acquaintance", textBoxBatchData.Text);
                    }
                }
            }
            else if (comboBoxBatchType.SelectedIndex == 1)
            {
                for (int i = 1; i < dw_list.RowCount + 1; i++)
                {
                    if (dw_list.GetItemString(i, "savechk") != "N")
                    {
                        li_result++;
                        dw_list.SetItemString(i, "notetree", textBoxBatchData.Text);
                        // Convert.ToInt32 throws if the id box is empty or not numeric.
                        dw_list.SetItemDouble(i, "treeid", Convert.ToInt32(textBoxBatchDataID.Text));
                    }
                }
            }
            else if (comboBoxBatchType.SelectedIndex == 2)
            {
                for (int i = 1; i < dw_list.RowCount + 1; i++)
                {
                    if (dw_list.GetItemString(i, "savechk") != "N")
                    {
                        li_result++;
                        dw_list.SetItemString(i, "notememo", textBoxBatchData.Text);
                    }
                }
            }

            // Zero also results when the selected index is not 0, 1 or 2, since no branch runs.
            if (li_result == 0)
            {
                MessageBox.Show("일괄 지정을 원하시는 자료들의 등록란을 우선 체크해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            MessageBox.Show(li_result.ToString() + " 건의 자료가 일괄 지정되었습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

        }

        private void textBoxBatchData_MouseDown(object sender, MouseEventArgs e)
        {
            if (comboBoxBatchType.SelectedIndex == 1)
            {
                ib_textBoxTree = true;
                uc_itemTree1.Visible = true;
                comboBoxBatchType.Focus();
            }
        }

        private void radioButtonAcquaintance_CheckedChanged(object sender, EventArgs e)
        {
            dw_list.AcceptText();

            // CheckedChanged fires on both check and uncheck, so only the newly checked button
            // acts. Each memo moves into the name column and the memo is left as a single space.
            if (radioButtonAcquaintance.Checked == true)
            {
                for (int i = 1; i < dw_list.RowCount+1; i++)
                {
                    dw_list.SetItemString(i, "acquaintance", dw_list.GetItemString(i, "notememo"));
                    dw_list.SetItemString(i, "notememo", " ");
                }
            }
        }

        private void radioButtonNoteMemo_CheckedChanged(object sender, EventArgs e)
        {
            dw_list.AcceptText();

            if (radioButtonNoteMemo.Checked == true)
            {
                for (int i = 1; i < dw_list.RowCount+1; i++)
                {
                    // Each name moves into the memo column, and the name is left as a single
                    // space.
                    dw_list.SetItemString(i, "notememo", dw_list.GetItemString(i, "acquaintance"));
                    dw_list.SetItemString(i, "acquaintance", " ");
                }
            }
        }

        private void radioButtonBoth_CheckedChanged(object sender, EventArgs e)
        {
            dw_list.AcceptText();

            if (radioButtonBoth.Checked == true)
            {
                for (int i = 1; i < dw_list.RowCount+1; i++)
                {
                    // Whichever column holds non-blank text is copied into the other, so both end
                    // up equal. A NULL name counts as blank.
                    if ((dw_list.GetItemString(i, "acquaintance") ?? "").Trim() != "")
                    {
                        dw_list.SetItemString(i, "notememo", dw_list.GetItemString(i, "acquaintance"));
                    }
                    else
                    {
                        dw_list.SetItemString(i, "acquaintance", dw_list.GetItemString(i, "notememo"));
                    }
                }
            }
        }

        private void dw_list_MouseUp(object sender, MouseEventArgs e)
        {
            dw_list.AcceptText();

            // Clicking the t_chkall object toggles all rows. If every row is "Y" they all become
            // "N"; otherwise all become "Y". With no rows, 0 equals RowCount and the loops do
            // nothing.
            if (dw_list.ObjectUnderMouse.Gob.Name.Trim() == "t_chkall")
            {
                int li_check = 0;

                for (int i = 1; i < dw_list.RowCount+1; i++)
                {
                    if (dw_list.GetItemString(i, "savechk") == "Y")
                    {
                        li_check++;
                    }
                }

                if (li_check == dw_list.RowCount)
                {
                    for (int i = 1; i < dw_list.RowCount + 1; i++)
                    {
                        dw_list.SetItemString(i, "savechk", "N");
                    }
                }
                else
                {
                    for (int i = 1; i < dw_list.RowCount + 1; i++)
                    {
                        dw_list.SetItemString(i, "savechk", "Y");
                    }
                }
            }

        }

        private void checkBoxSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Sets every row's savechk to match the check box, regardless of each row's previous
            // value.
            if (checkBoxSelectAll.Checked == true)
            {
                for (int i = 1; i < dw_list.RowCount+1; i++)
                {
                    dw_list.SetItemString(i, "savechk", "Y");
                }
            }
            else
            {
                for (int i = 1; i < dw_list.RowCount + 1; i++)
                {
                    dw_list.SetItemString(i, "savechk", "N");
                }
            }
        }
    }
}
