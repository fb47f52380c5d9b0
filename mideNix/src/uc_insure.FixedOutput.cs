/*
 * Loads insurance records and their payment history into two grids and keeps a matching "fixed
 * output" (recurring expense) row in step with the selected insurance. readInsureList fills
 * dw_list from insureTable and, for the first row, fills dw_detail from noteDetail through
 * readDetail. getFullTreePath builds each row's category path on a second connection.
 * textBoxDate_Enter turns the chosen cycle and day into the next registration date, held in
 * is_nextRegisterDay and ii_nextRegisterWeek. saveFixedCheck then writes that date with the form
 * values into fixedOutput. The flags ib_retrieveChk, ib_resetChk and ib_detailResetChk are raised
 * around programmatic grid and checkbox changes so that event handlers can tell those changes
 * apart from user actions.
 */
using System;
using System.Data;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;

namespace mideNix
{
    public partial class uc_insure : UserControl
    {
        /// <summary>
        /// Rebuilds dw_detail from the noteDetail rows of the insurance on dw_list's current row,
        /// newest first, and always closes oleDbConnection1 afterwards.
        /// </summary>
        private void readDetail()
        {
            String ls_sql;
            Int32 li_iid = 0, li_rrow = 0;

            // The flag stays true while dw_detail is cleared and filled, and is lowered again on
            // every exit path, including the early return below.
            ib_detailResetChk = true;
            dw_detail.Reset();
            // Unsaved rows (row_status "I") and rows with iid 0 have no stored detail yet, so the
            // grid is left empty.
            if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I" || dw_list.GetItemDouble(dw_list.CurrentRow, "iid") == 0) { ib_detailResetChk = false; return; }

            if (oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();
            li_iid = Convert.ToInt32(dw_list.GetItemDouble(dw_list.CurrentRow, "iid"));

            ls_sql = " select ";
            ls_sql += "\t\tnoteid, noteDate, noteDateDay, noteMemo, noteValue, bankid, payType, payDate, cardid, payDateDay ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tnoteDetail ";
            ls_sql += "\twhere ";
            ls_sql += "\t\tinsureID = " + li_iid.ToString();
            // Rows come back ordered by noteDate, then noteDateDay, both descending.
            ls_sql += "\torder by noteDate desc, noteDateDay desc ";

            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            try
            {
                OleDbDataReader dr = oleDbCommand1.ExecuteReader();

                while (dr.Read())
                {
                    li_rrow = dw_detail.InsertRow(0);
                    // The displayed date joins two text columns, noteDate followed by noteDateDay.
                    // payDate is built the same way from payDate and payDateDay.
                    dw_detail.SetItemString(li_rrow, "detaildate", dr.GetString(1) + dr.GetString(2));
                    dw_detail.SetItemDouble(li_rrow, "noteid", dr.GetInt32(0));
                    dw_detail.SetItemString(li_rrow, "detailmemo", dr.GetString(3));
                    dw_detail.SetItemDouble(li_rrow, "detailmoney", dr.GetInt32(4));

                    dw_detail.SetItemDouble(li_rrow, "bankid", dr.GetInt32(5));
                    dw_detail.SetItemDouble(li_rrow, "paytype", dr.GetInt32(6));
                    // The o_ columns receive the same values as paytype, payDate and detailmoney,
                    // so each loaded row keeps a copy of its values as they were read.
                    dw_detail.SetItemDouble(li_rrow, "o_paytype", dr.GetInt32(6));
                    dw_detail.SetItemString(li_rrow, "o_payDate", dr.GetString(7) + dr.GetString(9));

                    dw_detail.SetItemString(li_rrow, "payDate", dr.GetString(7) + dr.GetString(9));
                    dw_detail.SetItemDouble(li_rrow, "cardid", dr.GetInt32(8));
                    dw_detail.SetItemDouble(li_rrow, "o_detailmoney", dr.GetInt32(4));
                }
                dr.Close();
            }
            catch (Exception err)
            {
                // A read or conversion failure (for example a NULL column read with GetString)
                // shows the message and keeps the rows inserted up to that point.
                MessageBox.Show(err.Message, "e2chk2");
            }

            dw_detail.Refresh();
            dw_detail.Invalidate();

            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            ib_detailResetChk = false;
        }

        /// <summary>
        /// Reloads dw_list with every insureTable row whose insureStatus matches the radio
        /// selection, adds each row's category path, and then selects and loads the first row.
        /// </summary>
        public void readInsureList()
        {
            String ls_sql;
            String ls_treeFullName = "";
            Int32 li_row = 0;

            // ib_retrieveChk stays up for the whole reload, so checkbox changes made here are
            // ignored by checkBoxFixedOutput_CheckedChanged. ib_resetChk only covers the Reset
            // call.
            ib_retrieveChk = true;
            ib_resetChk = true;
            dw_list.Reset();
            ib_resetChk = false;

            ls_sql = " select ";
            ls_sql += "\t\tiid, iname, icompany, fixed, itreeid, ";
            ls_sql += "\t\titotal, imonth, insureStatus, insuretype ";
            ls_sql += " from ";
            ls_sql += "\t\tinsureTable ";
            ls_sql += " where ";

            // radioButton1 selects insureStatus 1, and any other state selects 0.
            if (radioButton1.Checked) ls_sql += "\t\tinsureStatus = 1 ";
            else ls_sql += "\t\tinsureStatus = 0 ";

            if (oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            OleDbDataReader dr = oleDbCommand1.ExecuteReader();

            while (dr.Read())
            {
                li_row = dw_list.InsertRow(0);
                dw_list.SetItemDouble(li_row, "iid", dr.GetInt32(0));
                dw_list.SetItemString(li_row, "iname", dr.GetString(1));
                dw_list.SetItemString(li_row, "icompany", dr.GetString(2));

                dw_list.SetItemString(li_row, "fixed", dr.GetString(3));
                dw_list.SetItemDouble(li_row, "itreeid", dr.GetInt32(4));
                dw_list.SetItemDouble(li_row, "itotal", dr.GetInt32(5));
                dw_list.SetItemDouble(li_row, "imonth", dr.GetInt32(6));
                dw_list.SetItemDouble(li_row, "insureStatus", dr.GetInt32(7));
                dw_list.SetItemDouble(li_row, "insuretype", dr.GetInt32(8));
                // The path lookup runs on oleDbConnection2 because dr is still reading on
                // oleDbConnection1.
                ls_treeFullName = getFullTreePath(dr.GetInt32(4));
                dw_list.SetItemString(li_row, "itreename", ls_treeFullName);
            }
            dr.Close();

            oleDbCommand1.Dispose();
            oleDbConnection1.Close();


            oleDbConnection1.Close();


            // With at least one row, row 1 becomes current and selected, and its fixed flag ("Y"
            // or anything else) sets the checkbox before its details are read.
            if (dw_list.RowCount > 0)
            {
                dw_list.SetRow(1);
                dw_list.SelectRow(1, true);
                if (dw_list.GetItemString(1, "fixed") == "Y") checkBoxFixedOutput.Checked = true;
                else checkBoxFixedOutput.Checked = false;

                readDetail();
                readFixedOutput();
            }

            ib_retrieveChk = false;
        }

        /// <summary>
        /// Walks treeTable from ai_treeID up through treeParent until a parent of 0 and joins the
        /// names root-first with "⇒". It returns "" for id 0. If an id in the chain has no row, it
        /// returns a fixed notice text in place of the path.
        /// </summary>
        private String getFullTreePath(Int64 ai_treeID)
        {
            String ls_sql;
            String ls_fullTree = "", as_Tree = "";
            Int32 li_num = -99, ai_pos = 0;
            Int32 ll_parent = 0;

            if (oleDbConnection2.State == System.Data.ConnectionState.Closed) oleDbConnection2.Open();

            as_Tree = ai_treeID.ToString();

            li_num = System.Convert.ToInt32(as_Tree);
            ls_fullTree = "";

            while (li_num != 0)
            {
                ls_sql = " select ";
                ls_sql += "\t\ttreeParent, treeName, treeType ";
                ls_sql += "\tfrom ";
                ls_sql += "\t\ttreeTable ";
                ls_sql += " where ";
                ls_sql += "\t\ttreeID = " + li_num.ToString();

                oleDbCommand2 = new OleDbCommand(ls_sql, oleDbConnection2);
                OleDbDataReader dr = oleDbCommand2.ExecuteReader();

                // A missing tree row ends the walk and replaces anything built so far with the
                // notice string.
                if (!dr.HasRows)
                {
                    li_num = 0;
                    dr.Close();
                    ls_fullTree = " [삭제된 항목] 항목 정리가 필요합니다!";
                }
                else
                {
                    while (dr.Read())
                    {
                        // Each ancestor's name is placed in front, so the result reads from the
                        // root down to the starting node.
                        if (ls_fullTree.Trim().Length > 0) ls_fullTree = dr.GetString(1) + "⇒" + ls_fullTree;
                        else ls_fullTree = dr.GetString(1);
                        ll_parent = dr.GetInt32(0);
                        dr.GetString(2);
                    }
                    // The next lookup uses the parent read from this row. A parent of 0 ends the
                    // loop.
                    li_num = ll_parent;
                    dr.Close();
                }
            }

            oleDbCommand2.Dispose();
            oleDbConnection2.Close();

            // Drops the topmost segment. "A⇒B⇒C" has its first "⇒" at index 1, so Substring(2)
            // gives "B⇒C". A single name with no arrow, and the notice text, are returned
            // unchanged.
            ai_pos = ls_fullTree.IndexOf("⇒", 0);
            if (ai_pos > 0)
            {
                ls_fullTree = ls_fullTree.Substring(ai_pos + 1, ls_fullTree.Length - ai_pos - 1);
            }

            return ls_fullTree;
        }

        /// <summary>
        /// Maps DayOfWeek.ToString() names onto a Sunday-based scale from 0 to 6, and returns -1
        /// for any other text. Enum names do not depend on culture, so the match holds in any
        /// locale.
        /// </summary>
        private int getWeek(String as_str)
        {
            //Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday

            switch (as_str)
            {
                case "Sunday":
                    return 0;
                case "Monday":
                    return 1;
                case "Tuesday":
                    return 2;
                case "Wednesday":
                    return 3;
                case "Thursday":
                    return 4;
                case "Friday":
                    return 5;
                case "Saturday":
                    return 6;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Reacts to the user ticking or clearing the fixed-output checkbox. Ticking shows the
        /// fixed-output panel. Clearing it deletes the linked fixedOutput rows after confirmation
        /// and sets the insurance's fixed flag to 'N'.
        /// </summary>
        private void checkBoxFixedOutput_CheckedChanged(object sender, EventArgs e)
        {
            String ls_sql;
            Int32 li_temp = 0;


            // Programmatic changes made while ib_retrieveChk is set, such as during readInsureList
            // or the reverts below, end here.
            if (ib_retrieveChk) return;

            // An unsaved row has no iid to link to, so the tick is undone with the flag raised,
            // which stops this handler from running again.
            if (checkBoxFixedOutput.Checked && dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I")
            {
                ib_retrieveChk = true;
                checkBoxFixedOutput.Checked = false;
                ib_retrieveChk = false;

                MessageBox.Show("상단의 목록에서 작성중인 보험 정보를 우선 저장 후 고정 지출로 연동해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Ticking only shows and loads the panel. Nothing is written until saveFixedCheck
            // runs.
            if (checkBoxFixedOutput.Checked)
            {
                groupBoxFixedOutput.Visible = true;

                readFixedOutput();

                return;
            }

            if (ib_retrieveChk)
            {
                groupBoxFixedOutput.Visible = false;
                return;
            }

            // From here on the box has just been cleared. A row with a null iid has nothing stored
            // to remove.
            if (dw_list.IsItemNull(dw_list.CurrentRow, "iid"))
            {
                return;
            }
            if (oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();

            ls_sql = " select ";
            ls_sql += "\t\tcount (insureid) ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tfixedOutput ";
            ls_sql += "\twhere ";
            ls_sql += "\t\tinsureid = " + dw_list.GetItemDouble(dw_list.CurrentRow, "iid").ToString();
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

            try
            {
                // Counts the fixedOutput rows linked to this insurance. Any failure is treated as
                // a count of 0, which leads to the plain hide branch.
                li_temp = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
            }
            catch (Exception err)
            {
                String err_msg = err.Message;
                li_temp = 0;
            }

            oleDbCommand1.Dispose();

            if (li_temp > 0)
            {
                // Choosing No restores the tick with ib_retrieveChk raised, so this handler does
                // not run a second time. The fixedOutput rows are kept.
                if (MessageBox.Show("[고정 수입/지출 관리] 에 등록된 고정 지출도 함께 삭제됩니다.\r\n\r\n기존 자료들은 계속 유지되고, 앞으로 고정 지출로 관리되지 않게 됩니다.\r\n\r\n계속 진행하시겠습니까 ?", "유리트", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    oleDbConnection1.Close();
                    ib_retrieveChk = true;
                    checkBoxFixedOutput.Checked = true;
                    ib_retrieveChk = false;
                    return;
                }

                // Removes every fixedOutput row for this insure id. Exceptions are caught, so the
                // insureTable update below still runs.
                ls_sql = " delete ";
                ls_sql += "\tfrom ";
                ls_sql += "\t\tfixedOutput ";
                ls_sql += "\twhere ";
                ls_sql += "\t\tinsureid = " + dw_list.GetItemDouble(dw_list.CurrentRow, "iid").ToString();
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                try
                {
                    li_temp = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                }
                catch (Exception err)
                {
                    String err_msg = err.Message;
                    li_temp = 0;
                }
                oleDbCommand1.Dispose();


                // Clears the stored fixed flag, then mirrors 'N' into the grid row so that the
                // grid matches the database without a reload.
                ls_sql = " update ";
                ls_sql += "\t\tinsureTable ";
                ls_sql += " set ";
                ls_sql += "\t\tfixed = 'N' ";
                ls_sql += "\twhere ";
                ls_sql += "\t\tiid = " + dw_list.GetItemDouble(dw_list.CurrentRow, "iid").ToString();
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.ExecuteNonQuery();
                oleDbCommand1.Dispose();

                dw_list.SetItemString(dw_list.CurrentRow, "fixed", "N");

                oleDbConnection1.Close();
                groupBoxFixedOutput.Visible = false;
                MessageBox.Show("고정 지출을 삭제하였습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // No linked rows exist, so the panel is only hidden.
                groupBoxFixedOutput.Visible = false;
                oleDbConnection1.Close();
            }
        }

        /// <summary>
        /// Entering the amount box opens the calculator dialog. If the result is applied, it is
        /// written as a whole number with group separators. Focus then moves to the memo box, so
        /// the amount box cannot be typed into directly.
        /// </summary>
        private void textBoxMoney_Enter(object sender, EventArgs e)
        {
            Int32 li_l;
            String ls_result;

            Lanrerel.FormCalculator form = new Lanrerel.FormCalculator();

            form.ShowDialog();
            if (form.getApplyChecked())
            {
                // Format "n" adds group separators and decimals, and the last three characters are
                // cut off. With two decimal digits, 12345 becomes "12,345.00" and then "12,345".
                ls_result = Convert.ToInt64(form.getCalculatedData().ToString()).ToString("n");
                li_l = ls_result.Length - 3;
                textBoxMoney.Text = ls_result.Substring(0, li_l);
            }
            textBoxMemo.Focus();
        }

        private void comboBoxBank_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Opens FormSetFixedDay preset from the current date text and the cycle combo. When
        /// applied, it rewrites textBoxDate in that cycle's format and computes the next
        /// registration date as yyyyMMdd into is_nextRegisterDay, together with its weekday.
        /// </summary>
        private void textBoxDate_Enter(object sender, EventArgs e)
        {
            String ls_temp = "";

            int li_sDay = 1;
            int li_sMonth = 0;
            int li_day = 0;
            int li_month = 0;
            int li_type = 0;

            int li_year, li_ml, li_nextWeek, li_myWeek;

            FormSetFixedDay form = new FormSetFixedDay("C");

            ls_temp = textBoxDate.Text;

            // The placeholder "클릭" and blank text become "0 ". That later parses as 0, becomes -1
            // after subtracting 1, and is clamped to 0.
            if (ls_temp == "클릭" || ls_temp.Trim() == "") ls_temp = "0 ";

            if (ls_temp == "분기") li_day = 0;
            else if (ls_temp == "격주") li_day = 0;
            else if (ls_temp.Length == 5)
            {
                // Five-character text such as "05/03" is yearly text. Its parts become zero-based
                // indexes: li_day 4 and li_month 2.
                li_day = (Convert.ToInt32(ls_temp.Substring(0, 2))) - 1;
                li_month = (Convert.ToInt32(ls_temp.Substring(3, 2))) - 1;
            }
            else
            {
                // Weekday text ending in 요일 maps to a Monday-based index, from 월요일 = 0 to 일요일 = 6.
                if (ls_temp.EndsWith("요일"))
                {
                    switch (ls_temp)
                    {
                        case "월요일":
                            li_day = 0;
                            break;
                        case "화요일":
                            li_day = 1;
                            break;
                        case "수요일":
                            li_day = 2;
                            break;
                        case "목요일":
                            li_day = 3;
                            break;
                        case "금요일":
                            li_day = 4;
                            break;
                        case "토요일":
                            li_day = 5;
                            break;
                        case "일요일":
                            li_day = 6;
                            break;
                    }
                }
                else
                {
                    // 월말 (month end) maps to index 31, which is the item after day 31. The monthly
                    // branch reads that item back as 32.
                    if (ls_temp == "월말") li_day = 31;
                    else
                    {
                        // Monthly text such as "7 일" or "15 일" is reduced to its first two
                        // characters, "7 " or "15", and then to the zero-based indexes 6 or 14.
                        ls_temp = ls_temp.Substring(0, 2);
                        li_day = (Convert.ToInt32(ls_temp)) - 1;
                    }
                }
            }
            if (li_day < 0) li_day = 0;


            // Without a selected cycle the dialog is not shown and nothing changes.
            if (comboBoxDateType.SelectedItem == null) return;
            // Cycle codes: 매년 (yearly) 0, 매월 (monthly) 1, 매주 (weekly) 2, 분기 (quarterly) 3, 격주
            // (biweekly) 4. saveFixedCheck stores these same codes as dateType.
            if (comboBoxDateType.SelectedItem.ToString() == "매년") li_type = 0;
            else if (comboBoxDateType.SelectedItem.ToString() == "분기") li_type = 3;
            else if (comboBoxDateType.SelectedItem.ToString() == "매월") li_type = 1;
            else if (comboBoxDateType.SelectedItem.ToString() == "격주") li_type = 4;
            else if (comboBoxDateType.SelectedItem.ToString() == "매주") li_type = 2;

            form.setUp(li_type, li_day, li_month);

            form.ShowDialog();
            // A cancelled dialog leaves the date text and is_nextRegisterDay as they were.
            if (!form.getApplied()) return;


            String as_date = "", dateNow;
            // The dialog's date string is read as yyyyMMdd, so li_year, li_month and li_day now
            // hold the base date, not the earlier indexes.
            dateNow = form.getNowDate();
            li_year = Convert.ToInt32(dateNow.Substring(0, 4));
            li_month = Convert.ToInt32(dateNow.Substring(4, 2));
            li_day = Convert.ToInt32(dateNow.Substring(6, 2));



            // Yearly: the text is written as li_sDay + "/" + li_sMonth. As the code below shows,
            // li_sDay is compared with and stored into li_month, and li_sMonth into li_day.
            if (li_type == 0)
            {
                li_sDay = form.getComboBox1() + 1;
                li_sMonth = form.getCOmboBox2() + 1;

                if (li_sDay < 10) ls_temp = "0" + li_sDay.ToString() + "/";
                else ls_temp = li_sDay.ToString() + "/";

                if (li_sMonth < 10) ls_temp += "0" + li_sMonth.ToString();
                else ls_temp += li_sMonth.ToString();

                textBoxDate.Text = ls_temp;


                // A later month stays in this year. The same month stays only if the chosen day is
                // on or after the base day. Otherwise the date moves to next year. For example,
                // base 3/10 with choice 3/5 gives next year's 3/5.
                if (li_sDay > li_month)
                {
                    li_month = li_sDay;
                    li_day = li_sMonth;

                }
                else if (li_sDay == li_month)
                {
                    if (li_sMonth < li_day)
                    {
                        li_year++;
                        li_month = li_sDay;
                        li_day = li_sMonth;
                    }
                    else
                    {
                        li_month = li_sDay;
                        li_day = li_sMonth;
                    }
                }
                else
                {
                    li_year++;
                    li_month = li_sDay;
                    li_day = li_sMonth;
                }



                // Days past the month's end are clamped, so 02/30 becomes the 28th or the 29th.
                if (DateTime.DaysInMonth(li_year, li_month) < li_day) li_day = DateTime.DaysInMonth(li_year, li_month);

                as_date = li_year.ToString();

                if (li_month < 10) as_date = as_date + "0" + li_month.ToString();
                else as_date += li_month.ToString();

                if (li_day < 10) as_date = as_date + "0" + li_day.ToString();
                else as_date += li_day.ToString();
            }
            else if (li_type == 1)
            {
                // Monthly: li_sDay runs from 1 to 32, and 32 is shown as 월말 (month end).
                li_sDay = form.getComboBox1() + 1;
                if (li_sDay == 32) textBoxDate.Text = "월말";
                else textBoxDate.Text = li_sDay.ToString() + " 일";

                // A day earlier than the base day moves to next month, and December wraps to
                // January of the next year. An equal day keeps the base date itself.
                if (li_sDay < li_day)
                {
                    li_month++;
                    if (li_month > 12)
                    {
                        li_month = 1;
                        li_year++;
                    }
                }
                li_day = li_sDay;
                // This clamp makes 32, or 31 in a short month, fall on the month's last day, for
                // example 30 in April.
                if (DateTime.DaysInMonth(li_year, li_month) < li_day) li_day = DateTime.DaysInMonth(li_year, li_month);

                as_date = li_year.ToString();
                if (li_month < 10) as_date = as_date + "0" + li_month.ToString();
                else as_date += li_month.ToString();

                if (li_day < 10) as_date = as_date + "0" + li_day.ToString();
                else as_date += li_day.ToString();
            }
            else if (li_type == 3)
            {
                // Quarterly: three months are added to the base date. For example, month 11 day 30
                // becomes month 2 of the next year, with the day clamped to 28 or 29.
                textBoxDate.Text = "분기";
                li_month += 3;

                if (li_month > 12)
                {
                    li_month -= 12;
                    li_year++;
                }

                if (DateTime.DaysInMonth(li_year, li_month) < li_day) li_day = DateTime.DaysInMonth(li_year, li_month);

                as_date = li_year.ToString();
                if (li_month < 10) as_date = as_date + "0" + li_month.ToString();
                else as_date += li_month.ToString();

                if (li_day < 10) as_date = as_date + "0" + li_day.ToString();
                else as_date += li_day.ToString();
            }
            else if (li_type == 2)
            {
                // Weekly: the combo index is Monday-based and matches the 요일 text written below.
                li_nextWeek = form.getComboBox1();

                switch (li_nextWeek)
                {
                    case 0:
                        textBoxDate.Text = "월요일";
                        break;
                    case 1:
                        textBoxDate.Text = "화요일";
                        break;
                    case 2:
                        textBoxDate.Text = "수요일";
                        break;
                    case 3:
                        textBoxDate.Text = "목요일";
                        break;
                    case 4:
                        textBoxDate.Text = "금요일";
                        break;
                    case 5:
                        textBoxDate.Text = "토요일";
                        break;
                    case 6:
                        textBoxDate.Text = "일요일";
                        break;
                }

                // Adding 1 and wrapping 7 to 0 converts the index to getWeek's Sunday-based scale,
                // so Sunday (6) becomes 0.
                li_nextWeek += 1;

                if (li_nextWeek == 7) li_nextWeek = 0;


                li_myWeek = getWeek(DateTime.Now.DayOfWeek.ToString());

                // li_ml is the number of days to the chosen weekday, from 1 to 7, and the same
                // weekday means one full week. For example, Wednesday (3) seen from Friday (5)
                // gives -2, plus 7, which is 5 days. The count is taken from the system clock's
                // weekday but added to the dialog's base day.
                li_ml = li_nextWeek - li_myWeek;
                if (li_ml < 0) li_ml += 7;
                if (li_ml == 0) li_ml = 7;

                if (DateTime.DaysInMonth(li_year, li_month) < li_day) li_day = DateTime.DaysInMonth(li_year, li_month);

                li_day += li_ml;

                // Only one month overflow is handled. The day carries into the next month, and the
                // year advances after December.
                if (DateTime.DaysInMonth(li_year, li_month) < li_day)
                {
                    li_day -= DateTime.DaysInMonth(li_year, li_month);
                    li_month++;
                    if (li_month > 12)
                    {
                        li_month = 1;
                        li_year++;
                    }
                }

                as_date = li_year.ToString();
                if (li_month < 10) as_date = as_date + "0" + li_month.ToString();
                else as_date += li_month.ToString();

                if (li_day < 10) as_date = as_date + "0" + li_day.ToString();
                else as_date += li_day.ToString();
            }
            else if (li_type == 4)
            {

                // Biweekly: the base day plus 14. For example, day 25 of a 30-day month becomes
                // day 9 of the next month.
                li_day += 14;

                textBoxDate.Text = "격주";

                if (DateTime.DaysInMonth(li_year, li_month) < li_day)
                {
                    li_day -= DateTime.DaysInMonth(li_year, li_month);
                    li_month++;
                    if (li_month > 12)
                    {
                        li_month = 1;
                        li_year++;
                    }
                }

                as_date = li_year.ToString();
                if (li_month < 10) as_date = as_date + "0" + li_month.ToString();
                else as_date += li_month.ToString();

                if (li_day < 10) as_date = as_date + "0" + li_day.ToString();
                else as_date += li_day.ToString();
            }


            // Kept for saveFixedCheck. Every branch builds an eight-digit yyyyMMdd string, which
            // is parsed again here to get its Sunday-based weekday.
            is_nextRegisterDay = as_date;

            DateTime nextDate = new DateTime(Convert.ToInt32(as_date.Substring(0, 4)), Convert.ToInt32(as_date.Substring(4, 2)), Convert.ToInt32(as_date.Substring(6, 2)));
            ii_nextRegisterWeek = getWeek(nextDate.DayOfWeek.ToString());

            textBoxMemo.Focus();
        }

        private void labelFixedOutputSave_Click(object sender, EventArgs e)
        {
            saveFixedCheck();
        }

        /// <summary>
        /// Validates the fixed-output form, marks the current insurance as fixed = 'Y', and then
        /// inserts its fixedOutput row or updates the existing one, chosen by a count on insureid.
        /// The connection is closed and a confirmation is shown at the end.
        /// </summary>
        private void saveFixedCheck()
        {
            String ls_sql;
            Double ld_temp = 0.0;
            Int32 li_temp = 0;

            if (dw_list.RowCount == 0)
            {
                MessageBox.Show("우측 상단의 [추가] 버튼을 클릭하여 우선 보험 정보를 작성해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I")
            {
                MessageBox.Show("고정 지출을 저장하기전에 우선 현재 작성중인 보험 정보를 저장을 해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Pay type 1 (bank account) and 2 (card) both take their selection from comboBoxBank.
            // After these checks, either type always has a selected item.
            if (comboBoxPayType.SelectedIndex == 1 && comboBoxBank.SelectedIndex < 0)
            {
                MessageBox.Show("유형이 통장인데 은행(통장) 을 선택하지 않으셨습니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (comboBoxPayType.SelectedIndex == 2 && comboBoxBank.SelectedIndex < 0)
            {
                MessageBox.Show("유형이 카드인데 카드 목록에서 카드를 선택하지 않으셨습니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (comboBoxDateType.SelectedIndex < 0)
            {
                MessageBox.Show("주기를 선택하지 않으셨습니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (textBoxDate.Text.Trim() == "" || textBoxDate.Text == "클릭")
            {
                MessageBox.Show("일자를 선택하지 않으셨습니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                // The amount must parse as Int32 once commas are removed, so "12,345" passes and
                // "12.5" or an empty box is rejected.
                li_temp = Convert.ToInt32(textBoxMoney.Text.Replace(",", ""));
            }
            catch (Exception err)
            {
                String as_err = err.Message;
                MessageBox.Show("금액의 입력 형식이 올바르지 않습니다.\r\n\r\n금액은 숫자 와 , 로만 구성되어야합니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }


            if (oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();


            // The fixed flag is written, and mirrored into the grid, before the fixedOutput write
            // is attempted.
            ls_sql = " update ";
            ls_sql += "\t\tinsureTable ";
            ls_sql += " set ";
            ls_sql += "\t\tfixed = 'Y' ";
            ls_sql += "\twhere ";
            ls_sql += "\t\tiid = " + dw_list.GetItemDouble(dw_list.CurrentRow, "iid").ToString();
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();

            dw_list.SetItemString(dw_list.CurrentRow, "fixed", "Y");


            // A count of 0, or any failure while counting, leads to an insert. Any other count
            // leads to an update.
            ls_sql = " select ";
            ls_sql += "\t\tcount (insureid) ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tfixedOutput ";
            ls_sql += "\twhere ";
            ls_sql += "\t\tinsureid = " + dw_list.GetItemDouble(dw_list.CurrentRow, "iid").ToString();
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

            try
            {
                li_temp = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
            }
            catch (Exception err)
            {
                String as_err = err.Message;
                li_temp = 0;
            }

            oleDbCommand1.Dispose();


            if (li_temp == 0)
            {
                try
                {
                    li_temp = 0;
                    ls_sql = " insert into fixedOutput ";
                    ls_sql += "\t\t(dateType, fixedDay, treeid, noteMemo, noteValue, notePay, ";
                    ls_sql += "\t\t bankID, cardID, registerType, nextRegister, t_bankid, insureid, acquaintance) ";
                    ls_sql += "\tvalues ";
                    ls_sql += "\t\t(@dateType, @fixedDay, @treeid, @noteMemo, @noteValue, @notePay, ";
                    ls_sql += "\t\t @bankID, @cardID, @registerType, @nextRegister, @t_bankid, @insureid, @acquaintance) ";
                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

                    //주기
                    if (comboBoxDateType.SelectedItem.ToString() == "매년") li_temp = 0;
                    else if (comboBoxDateType.SelectedItem.ToString() == "분기") li_temp = 3;
                    else if (comboBoxDateType.SelectedItem.ToString() == "매월") li_temp = 1;
                    else if (comboBoxDateType.SelectedItem.ToString() == "격주") li_temp = 4;
                    else if (comboBoxDateType.SelectedItem.ToString() == "매주") li_temp = 2;

                    // OleDb binds these parameters by their position, not by name, so the Add
                    // calls must follow the order of the placeholders in the values list.
                    oleDbCommand1.Parameters.Add("@dateType", li_temp);

                    //일
                    oleDbCommand1.Parameters.Add("@fixedDay", textBoxDate.Text);

                    //tree id
                    oleDbCommand1.Parameters.Add("@treeid", dw_list.GetItemDouble(dw_list.CurrentRow, "itreeid"));

                    //메모
                    if (textBoxMemo.Text.Trim() == "") oleDbCommand1.Parameters.Add("@noteMemo", " ");
                    else oleDbCommand1.Parameters.Add("@noteMemo", textBoxMemo.Text);

                    //금액
                    oleDbCommand1.Parameters.Add("@noteValue", Convert.ToInt32(textBoxMoney.Text.Replace(",", "")));

                    //결제수단
                    if (comboBoxPayType.SelectedIndex == 0) ld_temp = 0;
                    else if (comboBoxPayType.SelectedIndex == 1) ld_temp = 2;
                    else if (comboBoxPayType.SelectedIndex == 2) ld_temp = 3;

                    // The pay type index becomes the stored code: index 0 gives 0, index 1 gives
                    // 2, and index 2 gives 3.
                    oleDbCommand1.Parameters.Add("@notePay", ld_temp);

                    //은행
                    ld_temp = 0;
                    // comboBoxBankID is read at the same index as comboBoxBank's selection, so the
                    // two lists must stay in the same order.
                    if (comboBoxPayType.SelectedIndex == 1)
                    {
                        if (comboBoxBank.SelectedIndex > -1) oleDbCommand1.Parameters.Add("@bankID", Convert.ToInt32(comboBoxBankID.Items[comboBoxBank.SelectedIndex].ToString()));
                        else oleDbCommand1.Parameters.Add("@bankID", ld_temp);
                    }
                    else oleDbCommand1.Parameters.Add("@bankID", ld_temp);


                    //카드
                    if (comboBoxPayType.SelectedIndex == 2)
                    {
                        if (comboBoxBank.SelectedIndex > -1) oleDbCommand1.Parameters.Add("@cardID", Convert.ToInt32(comboBoxBankID.Items[comboBoxBank.SelectedIndex].ToString()));
                        else oleDbCommand1.Parameters.Add("@cardID", ld_temp);
                    }
                    else oleDbCommand1.Parameters.Add("@cardID", ld_temp);


                    //등록위치
                    ld_temp = 3;
                    // registerType is always 3 for rows written here.
                    oleDbCommand1.Parameters.Add("@registerType", ld_temp);
                    //다음 등록일
                    ld_temp = 0;
                    // is_nextRegisterDay is the yyyyMMdd set by textBoxDate_Enter.
                    oleDbCommand1.Parameters.Add("@nextRegister", is_nextRegisterDay);

                    //t_bankid
                    if (comboBoxBank.SelectedIndex > -1) oleDbCommand1.Parameters.Add("@t_bankid", Convert.ToInt32(comboBoxBankID.Items[comboBoxBank.SelectedIndex].ToString()));
                    else oleDbCommand1.Parameters.Add("@t_bankid", ld_temp);


                    // insureid links this fixedOutput row back to insureTable.iid. That link is
                    // what the count and delete queries match on.
                    oleDbCommand1.Parameters.Add("@insureid", dw_list.GetItemDouble(dw_list.CurrentRow, "iid"));

                    //거래처
                    if (dw_list.GetItemString(dw_list.CurrentRow, "icompany").Trim() == "") oleDbCommand1.Parameters.Add("@acquaintance", " ");
                    else oleDbCommand1.Parameters.Add("@acquaintance", dw_list.GetItemString(dw_list.CurrentRow, "icompany"));


                    oleDbCommand1.ExecuteNonQuery();
                    oleDbCommand1.Dispose();
                }
                catch (Exception err)
                {
                    // The failed SQL text is shown as the message, with the error text as the
                    // caption.
                    MessageBox.Show(ls_sql, err.Message);
                }
            }
            else
            {
                // The update builds most values into the SQL text. Only fixedDay, and noteMemo and
                // acquaintance when they are non-blank, are passed as parameters.
                ls_sql = " update ";
                ls_sql += "\t\tfixedOutput ";
                ls_sql += "\tset ";

                //주기
                if (comboBoxDateType.SelectedItem.ToString() == "매년") li_temp = 0;
                else if (comboBoxDateType.SelectedItem.ToString() == "분기") li_temp = 3;
                else if (comboBoxDateType.SelectedItem.ToString() == "매월") li_temp = 1;
                else if (comboBoxDateType.SelectedItem.ToString() == "격주") li_temp = 4;
                else if (comboBoxDateType.SelectedItem.ToString() == "매주") li_temp = 2;

                // The dateType code is the same mapping used on insert.
                ls_sql += "\t\tdateType = " + li_temp.ToString() + ", ";

                //일
                ls_sql += "\t\tfixedDay = @fixedDay, ";

                //트리
                ls_sql += "\t\ttreeid = " + dw_list.GetItemDouble(dw_list.CurrentRow, "itreeid").ToString() + ", ";

                //메모
                if (textBoxMemo.Text.Trim() == "") ls_sql += "\t\t noteMemo = ' ', ";
                else ls_sql += "\t\tnoteMemo = @noteMemo, ";

                //거래처
                if (dw_list.GetItemString(dw_list.CurrentRow, "icompany").Trim() == "") ls_sql += "\t\t acquaintance = ' ', ";
                else ls_sql += "\t\t acquaintance = @acquaintance, ";


                //금액
                if (textBoxMoney.Text.Trim() == "") ls_sql += "\t\tnoteValue = 0,";
                else ls_sql += "\t\tnoteValue = " + textBoxMoney.Text.Replace(",", "") + ", ";

                //결제수단
                if (comboBoxPayType.SelectedIndex == 0) ld_temp = 0;
                else if (comboBoxPayType.SelectedIndex == 1) ld_temp = 2;
                else if (comboBoxPayType.SelectedIndex == 2) ld_temp = 3;

                // The same pay type code mapping as on insert.
                ls_sql += "\t\tnotePay = " + ld_temp.ToString() + ", ";


                //은행 id
                if (comboBoxPayType.SelectedIndex == 1)
                {
                    // Only pay type 1 writes a bank id, and t_bankid gets the same id. Other types
                    // reset both to 0.
                    if (comboBoxBank.SelectedIndex > -1) ls_sql += "\t\tbankID = " + comboBoxBankID.Items[comboBoxBank.SelectedIndex].ToString() + ", ";

                    //t_bankid
                    if (comboBoxBank.SelectedIndex > -1) ls_sql += "\t\tt_bankid = " + comboBoxBankID.Items[comboBoxBank.SelectedIndex].ToString() + ", ";
                }
                else
                {
                    ls_sql += "\t\tbankID = 0, ";

                    //t_bankid
                    ls_sql += "\t\tt_bankid = 0, ";
                }

                //카드 ID
                if (comboBoxPayType.SelectedIndex == 2)
                {
                    if (comboBoxBank.SelectedIndex > -1) ls_sql += "\t\tcardID = " + comboBoxBankID.Items[comboBoxBank.SelectedIndex].ToString() + " ";
                }
                else ls_sql += "\t\tcardID = 0 ";


                // A blank next date leaves nextRegister unchanged. This text starts with a comma
                // because it follows the cardID assignment.
                if (is_nextRegisterDay.Trim() != "")
                {
                    ls_sql += "\t\t, nextRegister = '" + is_nextRegisterDay + "'";
                }

                ls_sql += "\twhere ";
                ls_sql += "\t\tinsureID = " + dw_list.GetItemDouble(dw_list.CurrentRow, "iid").ToString();
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                // The parameters are added in the order their placeholders appear in the SQL. A
                // blank memo or company is embedded as ' ' and its parameter is skipped, which
                // keeps the positions aligned.
                oleDbCommand1.Parameters.AddWithValue("@fixedDay", textBoxDate.Text);
                if (textBoxMemo.Text.Trim() != "") oleDbCommand1.Parameters.AddWithValue("@noteMemo", textBoxMemo.Text);
                if (dw_list.GetItemString(dw_list.CurrentRow, "icompany").Trim() != "") oleDbCommand1.Parameters.AddWithValue("@acquaintance", dw_list.GetItemString(dw_list.CurrentRow, "icompany"));
                oleDbCommand1.ExecuteNonQuery();
                oleDbCommand1.Dispose();
            }

            // oleDbConnection1 is closed on both the insert and the update path, once the write
            // has run or its error has been caught.
            oleDbConnection1.Close();
            MessageBox.Show("선택하신 보험의 납입 고정 지출을 저장하였습니다.\r\n\r\n고정 지출 관리에서 확인해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
