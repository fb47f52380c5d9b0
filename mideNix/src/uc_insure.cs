/*
 * Manages a list of insurance policies (dw_list) and the payment rows of the selected policy
 * (dw_detail), two DataWindow grids, and writes their changes through oleDbConnection1 with SQL
 * built for each action. Grid rows carry a row_status of "I" for rows not yet in the database and
 * "U" for edited ones. The item-change handlers set these marks and the ib_saveChk and
 * ib_detailSaveChk flags, and saveInsure turns the list marks into INSERT or UPDATE statements.
 * The ib_resetChk, ib_retrieveChk and ib_detailResetChk flags are raised around inserts, deletes
 * and resets done in code, so the grid event handlers return at once instead of marking rows or
 * prompting. Deleting a saved payment also reverses its amount in bankDetail and in the policy's
 * itotal.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Drawing2D;
using System.Text;
using Sybase.DataWindow;
namespace mideNix
{
    public partial class uc_insure : UserControl
    {

        /// <summary>
        /// Removes the selected payment row. A row still marked "I" exists only in the grid and is
        /// just dropped. A saved row is deleted from noteDetail, and for pay types 2 and 3 its
        /// linked bankDetail entry is removed or reduced; its amount comes off the policy's itotal,
        /// and then the grid row is removed.
        /// </summary>
        private void labelLoanDetailDelete_Click(object sender, EventArgs e)
        {
            int row = dw_detail.CurrentRow;

            // CurrentRow is below 1 when the grid has no rows, so this catches an empty payment
            // list.
            if (row < 1)
            {
                MessageBox.Show("삭제할 자료가 없습니다.", "알림", MessageBoxButtons.OK,
                                                              MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "알림", MessageBoxButtons.YesNo,
                                                              MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            // A row not yet saved has no database rows to undo, so removing it from the grid is
            // enough; the highlight then moves to whichever row the grid made current.
            if (dw_detail.GetItemString(row, "row_status") == "I")
            {
                dw_detail.DeleteRow(row);

                if (dw_detail.CurrentRow > 0)
                {
                    dw_detail.SetRow(dw_detail.CurrentRow);

                    dw_detail.SelectRow(dw_detail.CurrentRow, true);

                }

                return;
            }

            // noteid keys the noteDetail row. For pay type 2 and for non-credit cards it is also
            // the treeID/treeid of the linked bankDetail row. GetItemDouble returns a double,
            // hence the cast.
            Int64 noteid = (Int64)dw_detail.GetItemDouble(dw_detail.CurrentRow, "noteid");



            string s = null;

            // The connection is opened here only if it is closed, and it is closed once near the
            // end, so all statements below share one open connection.
            if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            // li_balMoney holds the card payment amount for pay type 3. li_detailaccountid holds
            // the bankDetailID found for it, or -99 when none is found.
            int li_balMoney = 0;
            int li_detailaccountid = 0;

            /*현재 bankdetail 테이블의 금액 가져옴*/

            s = " select ";

            s += "		noteValue ";

            s += "	from ";

            s += "		noteDetail ";

            s += "	where ";

            s += "		noteid = " + noteid;

            // Each statement in this handler gets a new OleDbCommand in the shared oleDbCommand1
            // field, which is disposed right after it runs.
            oleDbCommand1 = new OleDbCommand(s, oleDbConnection1);

            // The amount is read before any delete, because every pay-type branch below removes
            // the noteDetail row it comes from.
            string ls_curBankMoney = oleDbCommand1.ExecuteScalar().ToString();

            oleDbCommand1.Dispose();

            // altBalMoney starts as this payment's own amount. It is later subtracted from the
            // policy's itotal. For card payments it is set again below, to the same amount.
            int altBalMoney = Convert.ToInt32(ls_curBankMoney);



            //증감금액

            if (dw_detail.GetItemDouble(dw_detail.CurrentRow, "payType") == 0)
            {
                // Pay type 0 has no bank or card link, so only the noteDetail row is removed.
                s = " delete ";

                s += "		from noteDetail ";

                s += "	where ";

                s += "		noteid = " + noteid;

                oleDbCommand1 = new OleDbCommand(s, oleDbConnection1);

                oleDbCommand1.ExecuteNonQuery();

                oleDbCommand1.Dispose();

            }

            else if (dw_detail.GetItemDouble(dw_detail.CurrentRow, "payType") == 2)
            {

                // Pay type 2 is tied to a bankDetail row whose treeID equals this noteid. That row
                // is removed first, then the noteDetail row.
                s = " delete ";

                s += "		from bankDetail ";

                s += "	where ";

                s += "		treeID = " + noteid;

                oleDbCommand1 = new OleDbCommand(s, oleDbConnection1);

                oleDbCommand1.ExecuteNonQuery();

                oleDbCommand1.Dispose();



                s = " delete ";

                s += "		from noteDetail ";

                s += "	where ";

                s += "		noteID = " + noteid;

                oleDbCommand1 = new OleDbCommand(s, oleDbConnection1);

                oleDbCommand1.ExecuteNonQuery();

                oleDbCommand1.Dispose();

            }

            else if (dw_detail.GetItemDouble(dw_detail.CurrentRow, "payType") == 3)
            {

                // Starts at -99 so the not-found check further down holds unless a bankDetail row
                // is actually read.
                li_detailaccountid = -99;

                s = " select ";

                s += "		noteValue ";

                s += "	from ";

                s += "		noteDetail ";

                s += "	where ";

                s += "		noteID = " + noteid;

                oleDbCommand1 = new OleDbCommand(s, oleDbConnection1);

                // Same value as the one already read into ls_curBankMoney. It is kept in
                // li_balMoney because ls_curBankMoney is reused below to hold a bankDetailID.
                li_balMoney = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

                oleDbCommand1.Dispose();


                s = " delete ";

                s += "		from noteDetail ";

                s += "	where ";

                s += "		noteID = " + noteid;

                oleDbCommand1 = new OleDbCommand(s, oleDbConnection1);

                oleDbCommand1.ExecuteNonQuery();

                oleDbCommand1.Dispose();



                /*카드번호가 신용카드인딕을 불러옴*/

                s = " select ";

                // The card's type decides how its bankDetail entry is found. Credit cards share a
                // pooled entry; other cards have one entry per payment.
                s += "		cardType ";

                s += " from ";

                s += "		cardTable ";

                s += " where ";

                s += "		cardid = " + dw_detail.GetItemDouble(dw_detail.CurrentRow, "cardid");

                oleDbCommand1 = new OleDbCommand(s, oleDbConnection1);

                int li_cardType = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

                oleDbCommand1.Dispose();



                // Credit-card charges (cardType 2) are pooled into one bank entry per card, day
                // and yyyyMM month of the pay date the charge was filed under, o_payDate
                // characters 6-7 and 0-5. Other cards link by treeid = noteid.
                if (li_cardType == 2)
                    /*신용카드*/
                {

                    s = " select ";

                    s += "		bankDetailID ";

                    s += "	from ";

                    s += "		bankDetail ";

                    s += "	where ";

                    s += "		cardid = " + dw_detail.GetItemDouble(dw_detail.CurrentRow, "cardid");

                    s += "		and bankDateDay = ?";

                    s += "		and bankDate = ?";

                }

                else
                {

                    s = " select ";

                    s += "		bankDetailID ";

                    s += "	from ";

                    s += "		bankDetail ";

                    s += "	where ";

                    s += "		treeid = " + noteid;

                }

                oleDbCommand1 = new OleDbCommand(s, oleDbConnection1);

                // OleDb binds parameters by position, so the day value must be added before the
                // month value to match the order of the two ? placeholders.
                if (li_cardType == 2)
                {
                    oleDbCommand1.Parameters.Add("@bankDateDay", dw_detail.GetItemString(dw_detail.CurrentRow, "o_payDate").Substring(6, 2));

                    oleDbCommand1.Parameters.Add("@bankDate", dw_detail.GetItemString(dw_detail.CurrentRow, "o_payDate").Substring(0, 6));
                }

                OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();

                ls_curBankMoney = "";

                // If several bankDetail rows match, only the last one read is kept. An empty
                // string after the loop means none matched.
                while (oleDbDataReader1.Read())
                {
                    ls_curBankMoney = oleDbDataReader1.GetInt32(0).ToString();

                }

                oleDbDataReader1.Close();

                oleDbCommand1.Dispose();



                // No matching row leaves "" and gives -99. The user is then told to check the
                // paying account, and no bankDetail row is changed.
                if (ls_curBankMoney.Trim() == "")
                {
                    li_detailaccountid = -99;

                }

                else
                {
                    li_detailaccountid = Convert.ToInt32(ls_curBankMoney);

                }



                if (li_detailaccountid == -99)
                {
                    MessageBox.Show("카드 내역 삭제중 문제가 발생했습니다.\r\n\r\n" + "결제 통장에 생성된 카드 결제금을 확인해주십시오.", "알림",

                                                                                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                }

                else
                {

                    // Subtracting instead of deleting keeps any other charges pooled in the same
                    // entry.
                    s = " update ";

                    s += "		bankDetail ";

                    s += " set ";

                    s += "		bankMoney = bankMoney - " + li_balMoney;

                    s += "	where ";

                    s += "		bankDetailID = " + li_detailaccountid;

                    oleDbCommand1 = new OleDbCommand(s, oleDbConnection1);

                    oleDbCommand1.ExecuteNonQuery();

                    oleDbCommand1.Dispose();





                    /*bankMoney의 0 체크*/

                    s = " select ";

                    s += "		bankMoney ";

                    s += "	from ";

                    s += "		bankDetail ";

                    s += "	where ";

                    s += "		bankDetailID = " + li_detailaccountid;

                    oleDbCommand1 = new OleDbCommand(s, oleDbConnection1);

                    int li_bankMoney = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

                    oleDbCommand1.Dispose();



                    // An entry brought to exactly 0 holds nothing else and is removed; any
                    // remainder is kept. Example: 20000 minus a 20000 charge deletes the entry,
                    // while 50000 minus 20000 leaves 30000.
                    if (li_bankMoney == 0)
                    {

                        s = " delete ";

                        s += "		from bankDetail ";

                        s += "	where ";

                        s += "		bankDetailID = " + li_detailaccountid;

                        oleDbCommand1 = new OleDbCommand(s, oleDbConnection1);

                        oleDbCommand1.ExecuteNonQuery();

                        oleDbCommand1.Dispose();

                    }

                    // li_balMoney still holds the deleted payment's amount, read before its row
                    // was deleted; that is what comes off itotal.
                    altBalMoney = li_balMoney;

                }

            }


            // The policy comes from dw_list's current row, so the list selection must still be on
            // the policy whose payments dw_detail shows.
            int iid = Convert.ToInt32(dw_list.GetItemDouble(dw_list.CurrentRow, "iid"));

            s = " update ";

            s += "		insureTable ";

            s += " set ";

            // Example: an itotal of 120000 and a deleted payment of 10000 leave 110000.
            s += "		itotal = itotal - " + altBalMoney;

            s += " where ";

            s += "		iid = " + iid;

            oleDbCommand1 = new OleDbCommand(s, oleDbConnection1);

            oleDbCommand1.ExecuteNonQuery();

            oleDbCommand1.Dispose();

            oleDbConnection1.Close();
            // The flag makes dw_detail's handlers return at once while the row is removed, so they
            // neither reselect rows nor open the calendar.
            ib_detailResetChk = true;
                dw_detail.DeleteRow(dw_detail.CurrentRow);
                ib_detailResetChk = false;
            /* 열이 하나만 남았을 경우 줄을 선택해주는 모듈 */

            if (dw_detail.RowCount == 1)
            {
                // With one row left, that row is highlighted directly, unless its row_status is
                // "D".
                if (dw_detail.GetItemString(1, "row_status") != "D")
                {
                    dw_detail.SelectRow(1, true);
                    

                }

            }



            // Re-applies the highlight to the row the grid made current after the delete, since
            // the focus handlers were skipped.
            if (dw_detail.CurrentRow > 0)
            {
                dw_detail.SetRow(dw_detail.CurrentRow);

                dw_detail.SelectRow(dw_detail.CurrentRow, true);

            }

        }

        private void dw_list_Click(Object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Adds an empty policy row at the top of dw_list, marked "I" so saveInsure will INSERT it,
        /// and moves the selection highlight to it.
        /// </summary>
        private void labelLoanAdd_Click(object sender, EventArgs e)
        {
            int li_row = 0;



            /*  DW_INSURE Row 추가 */

            try
            {

                // Raised so dw_list's ItemChanged and row-focus handlers ignore the insert and the
                // row_status write.
                ib_retrieveChk = true;



                li_row = dw_list.InsertRow(1);

                // Hidden, as dw_list_RowFocusChanged does on each row change, because those
                // handlers are muted during this insert.
                this.groupBoxFixedOutput.Visible = false;

                dw_list.SetItemString(li_row, "row_status", "I");



                // Clears the highlight on the row that was current before the insert, so only the
                // new row stays highlighted.
                if (dw_list.CurrentRow > 0)
                {
                    dw_list.SelectRow(dw_list.CurrentRow, false);

                }

                dw_list.SetRow(li_row);

                dw_list.SelectRow(li_row, true);

                ib_retrieveChk = false;

            }

            catch (Exception e2)
            {

                MessageBox.Show(e2.Message, "e2msg3");

            }

        }



        /// <summary>
        /// Deletes the current policy. An unsaved "I" row is only removed from the grid. A saved
        /// one is deleted from insureTable by iid, after a second warning if it still has payment
        /// rows, which this delete does not remove.
        /// </summary>
        private void labelLoanDelete_Click(object sender, EventArgs e)
        {
            /*  DW_INSURE 삭제         */

            if (dw_list.RowCount == 0)
            {
                MessageBox.Show("삭제할 자료가 없습니다.", "확인", MessageBoxButtons.OK,
                                                                MessageBoxIcon.Warning);
                return;
            }

            int li_row = dw_list.CurrentRow;



            if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "알림", MessageBoxButtons.YesNo,
                                                             MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            /* row_status 값이 insert면 지우고, 아니면 삭제로 변경하고 update로 */

            if (dw_list.GetItemString(li_row, "row_status") == "I")
            {
                // The payment grid belongs to the row being removed, so it is cleared with its
                // handlers muted before the list row goes.
                ib_detailResetChk = true;
                dw_detail.Reset();
                ib_detailResetChk = false;
                try
                {

                    ib_resetChk = true;

                    dw_list.DeleteRow(li_row);

                    ib_resetChk = false;

                }

                catch (Exception e2)
                {

                    MessageBox.Show(e2.Message, "e2msg4");

                }
                try
                {

                    // Picks the row to select next. Example: with 3 rows, deleting row 3 leaves 2,
                    // so li_row drops to 2. Deleting row 1 keeps li_row at 1, which is now the
                    // former row 2.
                    if (dw_list.RowCount > 0)
                    {

                        if (li_row > dw_list.RowCount)
                        {

                            li_row--;

                        }

                        try
                        {

                            dw_list.SetRow(li_row);

                            dw_list.SelectRow(li_row, true);

                            this.readDetail();

                        }

                        catch (Exception e3)
                        {

                            // Errors while selecting the next row or reading its payments are
                            // swallowed, and the list is left as it is.
                            e3.ToString();

                        }

                    }

                }

                catch (Exception)
                {

                    // If the row-count step itself fails, the whole list is cleared with its
                    // handlers muted.
                    ib_resetChk = true;

                    dw_list.Reset();

                    ib_resetChk = false;

                }

                return;
            }

            // iid is the insureTable key; the grid holds it as a double.
            Int32 iid = Convert.ToInt32(dw_list.GetItemDouble(li_row, "iid"));

            // Payment rows live in noteDetail and bankDetail and are untouched by the DELETE
            // below, so the user is asked once more.
            if (dw_detail.RowCount > 0)
            {
                if (MessageBox.Show("삭제하려는 보험에는 납입 내역이 존재합니다.\r\n\r\n" +

                                    "보험 납입 내역을 먼저 지우지않고 삭제시 납입 내역은 함께 지워지지않고, " +

                                    "선택하신 보험 정보만 지워집니다.\r\n\r\n" +

                                    "보험 정보를 지우시겠습니까 ?", "알림",

                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

            }



            string s = "";
            s = " delete ";

            s += "		from insureTable ";

            s += "	where ";

            s += "		iid = " + iid;

            if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }



            oleDbCommand1 = new OleDbCommand(s, oleDbConnection1);

            oleDbCommand1.ExecuteNonQuery();

            oleDbCommand1.Dispose();

            oleDbConnection1.Close();


            // The grid row is removed with ib_retrieveChk raised, so the row-focus handlers
            // neither prompt nor read payments in between. readDetail is called explicitly
            // afterwards for the row that becomes current.
            ib_retrieveChk = true;
            dw_list.DeleteRow(dw_list.CurrentRow);

            ib_retrieveChk = false;

            ib_detailResetChk = true;
            dw_detail.Reset();
            ib_detailResetChk = false;
            ib_saveChk = true;

            if (dw_list.RowCount > 0)
            {
                this.readDetail();

            }

        }

        /// <summary>
        /// Marks an edited list row as changed. An "I" row stays "I" so it is still inserted, and
        /// any other row becomes "U" for an UPDATE. The handler does nothing while the list is
        /// being reset or filled in code.
        /// </summary>
        private void dw_list_ItemChanged(Object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            if (ib_resetChk == true)
                return;
            if (ib_retrieveChk == true)
                return;

            if (dw_list.GetItemString(e.RowNumber, "row_status") != "I")
            {
                dw_list.SetItemString(e.RowNumber, "row_status", "U");
            }

            ib_saveChk = true;

        }

        /// <summary>
        /// Opens the item tree picker when focus enters the itreename column, and writes the chosen
        /// node's id and full path into the row. A FormItemTree is constructed on every focus
        /// change but shown only for that column.
        /// </summary>
        private void dw_list_ItemFocusChanged(Object sender, ItemFocusChangedEventArgs e)
        {

            string ls_fulltreec = "";

            int li_itreeid = 0;

            FormItemTree itemTree = new FormItemTree("C");

            if (e.ColumnName == "itreename")
            {
                itemTree.ShowDialog();

                // On cancel, focus moves to iname and the row is left unchanged.
                if (itemTree.getApplied() == false)
                {
                    dw_list.SetColumn("iname");
                    return;
                }

                // The selected node converts to the integer id and is also passed to
                // getFullTreePath for the text shown in the grid.
                li_itreeid = System.Convert.ToInt32(itemTree.getSelectedNode());
                ls_fulltreec = getFullTreePath(itemTree.getSelectedNode());
                dw_list.SetItemDouble(e.RowNumber, "itreeid", li_itreeid);
                dw_list.SetItemString(e.RowNumber, "itreename", ls_fulltreec);

                if (dw_list.GetItemString(e.RowNumber, "row_status") != "I")
                {
                    dw_list.SetItemString(e.RowNumber, "row_status", "U");
                }

                // As on cancel, focus leaves itreename for iname once the choice is stored.
                dw_list.SetColumn("iname");
                ib_saveChk = true;
            }
        }

        /// <summary>
        /// Runs before dw_list moves to another row. Pending payment edits are saved on Yes, or
        /// dropped on No by clearing ib_detailSaveChk. The highlight then moves from the old row to
        /// the new one.
        /// </summary>
        private void dw_list_RowFocusChanging(Object sender, RowFocusChangingEventArgs e)
        {
            if (ib_resetChk == true)
                return;
            if (ib_retrieveChk == true)
                return;

            if (ib_detailSaveChk)
            {
                if (System.Windows.Forms.MessageBox.Show("보험 납입 내역에 추가, 정정, 삭제된 내역이 있습니다.\r\n\r\n" +

                                       "저장을 하고 진행하시겠습니까 ?", "알림",

                                       MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.saveDetail();

                }
                else
                {
                    ib_detailSaveChk = false;
                }

            }
            if (dw_list.RowCount > 0 && e.NewRowNumber > 0)
            {
                dw_list.SelectRow(e.NewRowNumber, true);

            }

            //DW_list <Key>

            if (e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_list.RowCount + 1)

            {
                // Only a row number within 1 to RowCount is unhighlighted, since the old row may
                // no longer exist after a delete.
                dw_list.SelectRow(e.CurrentRowNumber, false);

            }

        }

        /// <summary>
        /// After the list row changes, refreshes the payment grid, the fixed-output checkbox and,
        /// when checked, the fixed-output data for the new policy.
        /// </summary>
        private void dw_list_RowFocusChanged(Object sender, RowFocusChangedEventArgs e)
        {
            if (ib_retrieveChk == true)
                return;
            if (ib_resetChk == true)
                return;


            if (ib_detailSaveChk)
            {
                if (System.Windows.Forms.MessageBox.Show("보험 납입 내역에 변경된 내용이 있습니다.\r\n\r\n" +

                                       "납입 내역 목록을 저장하고 진행하시겠습니까 ?", "알림",

                                       MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {

                    this.saveDetail();
                }
            }

            // Nothing below applies to an empty list.
            if (dw_list.RowCount == 0)
            {
                return;
            }

            this.groupBoxFixedOutput.Visible = false;

            // The checkbox mirrors the policy's "fixed" column; only "Y" checks it.
            if (dw_list.GetItemString(e.RowNumber, "fixed") == "Y")
            {

                this.checkBoxFixedOutput.Checked = true;

            }

            else
            {
                this.checkBoxFixedOutput.Checked = false;

            }


            this.readDetail();

            if (this.checkBoxFixedOutput.Checked)
            {
                // ib_retrieveChk is raised so dw_list's handlers return at once while
                // readFixedOutput runs.
                ib_retrieveChk = true;
                this.readFixedOutput();
                ib_retrieveChk = false;
            }

        }





        private void labelLoanSave_Click(object sender, EventArgs e)
        {
            /*  DW_INSURE 자료 저장 */
            saveInsure();
        }

        /// <summary>
        /// Validates every list row, then writes each "I" row as an INSERT and each "U" row as an
        /// UPDATE over one connection. It then reloads the list and refreshes the parent's status.
        /// Rows with any other row_status are not written.
        /// </summary>
        private void saveInsure()
        {
            // AcceptText commits the value still being edited, so the checks see it and its
            // ItemChanged can set ib_saveChk first.
            dw_list.AcceptText();

            if (ib_saveChk == false)
            {
                MessageBox.Show("저장할 자료가 없습니다.", "알림", MessageBoxButtons.OK,
                                                                MessageBoxIcon.Warning);
                return;
            }

            string stemp = "";

            // A failing row stops the save before the connection is opened, so nothing is written.
            // Each row needs a non-blank iname, a chosen itreename, and an iname that no other row
            // shares after trimming.
            for (int itr = 1; itr < dw_list.RowCount + 1; itr++)
            {
                if (dw_list.GetItemString(itr, "iname").Trim() == "")
                {
                    MessageBox.Show("[보험 이름] 을 입력하지 않은 보험이 있습니다.\r\n\r\n" +

                                   "확인후 저장해주십시오.", "알림",

                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;

                }

                if (dw_list.IsItemNull(itr, "itreename"))
                {
                    MessageBox.Show("[납입금을 입력할 항목] 을 지정하지 않은 보험이 있습니다.\r\n\r\n" +

                                    "확인후 저장해주십시오.", "알림",

                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;

                }



                // Each row is compared only with the rows after it, so each pair is checked once.
                // Example: with names A, B, A, row 1 matches row 3 and the save stops.
                for (int i = itr + 1; i < dw_list.RowCount + 1; i++)
                {

                    if (dw_list.GetItemString(itr, "iname").Trim() == dw_list.GetItemString(i, "iname").Trim())
                    {
                        MessageBox.Show("[보험 이름] 이 똑같이 입력된 자료가 있습니다.\r\n\r\n" +

                                        "확인후 저장해주십시오.", "알림",

                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;

                    }

                }

            }



            if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            // Rows are written from last to first. labelLoanAdd_Click inserts new rows at position
            // 1, so the earliest-added new row is written first.
            for (int itr = dw_list.RowCount; itr > 0; itr--)
            {

                /*  DW_INSURE 저장  */

                if (dw_list.GetItemString(itr, "row_status") == "I")
                {

                    stemp = " insert ";

                    stemp += "	into insureTable ";

                    stemp += "		(iname, icompany, fixed, itreeid, ";

                    stemp += "		itotal, imonth,insuretype ) ";

                    stemp += "	values ";

                    stemp += "		(@iname, @icompany, @fixed, @itreeid, ";

                    stemp += "		@itotal, @imonth, @insuretype) ";



                    // OleDb binds these by position, so the Add order must follow the order of the
                    // placeholders in the SQL text.
                    oleDbCommand1 = new OleDbCommand(stemp, oleDbConnection1);

                    oleDbCommand1.Parameters.Add("@iname", dw_list.GetItemString(itr, "iname"));

                    oleDbCommand1.Parameters.Add("@icompany", dw_list.GetItemString(itr, "icompany"));

                    // A new policy is always stored with fixed = "N", whatever the grid holds.
                    oleDbCommand1.Parameters.Add("@fixed", "N");

                    oleDbCommand1.Parameters.Add("@itreeid", dw_list.GetItemDouble(itr, "itreeid"));

                    oleDbCommand1.Parameters.Add("@itotal", dw_list.GetItemDouble(itr, "itotal"));

                    oleDbCommand1.Parameters.Add("@imonth", dw_list.GetItemDouble(itr, "imonth"));

                    oleDbCommand1.Parameters.Add("@insuretype", dw_list.GetItemDouble(itr, "insuretype"));



                    oleDbCommand1.ExecuteNonQuery();

                    oleDbCommand1.Dispose();



                }

                else if (dw_list.GetItemString(itr, "row_status") == "U")
                {

                    // The UPDATE sets insureStatus but not fixed, and keys on iid. The Add calls
                    // below follow the placeholder order, with @iid last.
                    stemp = " update ";

                    stemp += "		insureTable ";

                    stemp += "	set ";

                    stemp += "		iname = @iname, ";

                    stemp += "		icompany = @icompany, ";

                    stemp += "		itreeid = @itreeid, ";

                    stemp += "		itotal = @itotal, ";

                    stemp += "		imonth = @imonth, ";

                    stemp += "		insureStatus = @insureStatus, ";

                    stemp += "		insuretype = @insuretype ";

                    stemp += "	where ";

                    stemp += "		iid = @iid ";



                    oleDbCommand1 = new OleDbCommand(stemp, oleDbConnection1);

                    oleDbCommand1.Parameters.Add("@iname", dw_list.GetItemString(itr, "iname"));

                    oleDbCommand1.Parameters.Add("@icompany", dw_list.GetItemString(itr, "icompany"));

                    oleDbCommand1.Parameters.Add("@itreeid", dw_list.GetItemDouble(itr, "itreeid"));

                    oleDbCommand1.Parameters.Add("@itotal", dw_list.GetItemDouble(itr, "itotal"));

                    oleDbCommand1.Parameters.Add("@imonth", dw_list.GetItemDouble(itr, "imonth"));

                    oleDbCommand1.Parameters.Add("@insureStatus", dw_list.GetItemDouble(itr, "insureStatus"));

                    oleDbCommand1.Parameters.Add("@insuretype", dw_list.GetItemDouble(itr, "insuretype"));

                    oleDbCommand1.Parameters.Add("@iid", dw_list.GetItemDouble(itr, "iid"));



                    oleDbCommand1.ExecuteNonQuery();

                    oleDbCommand1.Dispose();

                }



            }



            oleDbConnection1.Close();



            // Cleared before the reload so the fresh list starts with no pending changes. The cast
            // below needs this control's Parent to be a uc_main.
            ib_saveChk = false;

            readInsureList();
            ((uc_main)this.Parent).setStatus();

            MessageBox.Show("저장이 완료되었습니다.", "알림", MessageBoxButtons.OK,
                                                            MessageBoxIcon.Information);

        }

        /// <summary>
        /// Keeps a payment row consistent while it is edited. Changing paytype clears whichever of
        /// bankid and cardid that type does not use, and changing detaildate clears the card.
        /// Picking a card computes paydate from the card's billing settings. Every change not
        /// rejected marks the row "U" (unless it is "I") and sets ib_detailSaveChk.
        /// </summary>
        private void dw_detail_ItemChanged(Object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            string s;
            if (ib_detailResetChk == true)
                return;

            if (e.ColumnName == "paytype")
            {
                // Type 0 keeps neither link, 2 keeps bankid only, and 3 keeps cardid only.
                if (e.Data.ToString() == "0")
                {
                    dw_detail.SetItemNull(e.RowNumber, "bankid");

                    dw_detail.SetItemNull(e.RowNumber, "cardid");

                }
                else if (e.Data.ToString() == "2")
                {

                    dw_detail.SetItemNull(e.RowNumber, "cardid");

                }

                else if (e.Data.ToString() == "3")
                {

                    dw_detail.SetItemNull(e.RowNumber, "bankid");

                }

            }

            // paydate is computed from detaildate when a card is chosen, so a new date drops the
            // card and it must be picked again.
            if (e.ColumnName == "detaildate")
            {
                if (!dw_detail.IsItemNull(e.RowNumber, "cardid"))
                {
                    dw_detail.SetItemNull(e.RowNumber, "cardid");

                }

            }

            if (e.ColumnName == "cardid")
            {

                int li_cardid = Convert.ToInt32(e.Data);

                if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
                {
                    oleDbConnection1.Open();
                }



                s = " select ";

                s += "		cardType ";

                s += "	from ";

                s += "		cardTable ";

                s += "	where ";

                s += "		cardid = " + li_cardid;

                oleDbCommand1 = new OleDbCommand(s, oleDbConnection1);

                string ls_cardType = oleDbCommand1.ExecuteScalar().ToString();

                oleDbCommand1.Dispose();



                // A card of type "9" is refused. The edit is rejected, cardid is nulled, focus
                // goes to paytype, and the handler returns before the row is marked changed.
                if (ls_cardType == "9")
                {
                    MessageBox.Show("선택하신 카드는 충전카드입니다\r\n\r\n" +

                                    "확인 후 다시 선택해주십시오.", "알림", MessageBoxButtons.OK,
                                                                            MessageBoxIcon.Warning);

                    e.Action = ItemChangedAction.RejectAndAllowFocusChange;

                    dw_detail.SetItemNull(dw_detail.CurrentRow, "cardid");

                    dw_detail.SetColumn("paytype");

                    oleDbConnection1.Close();

                    return;

                }



                // Columns are read by ordinal below: 0 cardType, 1 bankID, 2 cardPayDay, 3
                // cardDateFrom, 4 cardDateTo, 5 cardCompany.
                s = " select ";

                s += "		cardType, bankID, cardPayDay, cardDateFrom, cardDateTo, cardCompany ";

                s += "	from ";

                s += "		cardTable ";

                s += "	where ";

                s += "		cardid = " + li_cardid;

                oleDbCommand1 = new OleDbCommand(s, oleDbConnection1);



                OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();



                // All start at 0. If no card row is read, cd_type stays 0 and the card is handled
                // as type 0 below.
                int cd_type = 0;

                int sday = 0;

                int sDate = 0;

                int pday = 0;

                int add1 = 0;

                int curYear = 0;

                int curMonth = 0;

                int bank_tree = 0;

                while (oleDbDataReader1.Read())
                {

                    cd_type = oleDbDataReader1.GetInt32(0);

                    bank_tree = oleDbDataReader1.GetInt32(1);

                    // Only type 2 cards fill the billing values. sday comes from cardPayDay, pday
                    // from characters 1-2 of cardDateFrom, and add1 from character 0 of
                    // cardDateTo. pday and add1 choose the month step below, and sday becomes the
                    // day of paydate.
                    if (cd_type == 2)
                    {

                        // When cardCompany is not 10, every value is taken from the stored
                        // strings. For cardCompany 10, the same happens only when sday is over 15.
                        if (oleDbDataReader1.GetInt32(5) != 10)
                        {

                            sday = Convert.ToInt32(oleDbDataReader1.GetString(2));

                            pday = Convert.ToInt32(oleDbDataReader1.GetString(3).Substring(1, 2));

                            sDate = Convert.ToInt32(oleDbDataReader1.GetString(4).Substring(1, 2));

                            add1 = Convert.ToInt32(oleDbDataReader1.GetString(4).Substring(0, 1));

                        }
                        else
                        {
                            sday = Convert.ToInt32(oleDbDataReader1.GetString(2));
                            if (sday > 15)
                            {
                                pday = Convert.ToInt32(oleDbDataReader1.GetString(3).Substring(1, 2));

                                sDate = Convert.ToInt32(oleDbDataReader1.GetString(4).Substring(1, 2));

                                add1 = Convert.ToInt32(oleDbDataReader1.GetString(4).Substring(0, 1));
                            }
                            else
                            {
                                // For cardCompany 10 with sday of 15 or less, pday is counted from
                                // the month two before the current one. Example: sday 14 and a
                                // 31-day month give pday = 31 + (14 - 16) = 29.
                                sDate = Convert.ToInt32(sday) - 16;

                                curYear = System.DateTime.Now.Year;

                                // Month minus 2 gives -1 in January and 0 in February; these wrap
                                // to November and December of the year before.
                                curMonth = System.DateTime.Now.Month - 2;
                                if (curMonth == -1)
                                {
                                    curYear--;
                                    curMonth = 11;
                                }

                                if (curMonth == 0)
                                {
                                    curMonth = 12;

                                    curYear--;

                                }

                                pday = System.DateTime.DaysInMonth(curYear, curMonth) + sDate;

                                // sDate is recomputed from the previous month. With sday 14 and a
                                // 30-day month, it is 30 + (14 - 17) = 27. add1 is then set to 1.
                                sDate = Convert.ToInt32(sday) - 17;

                                curYear = System.DateTime.Now.Year;

                                curMonth = System.DateTime.Now.Month - 1;

                                if (curMonth == 0)
                                {

                                    curYear--;

                                    curMonth = 12;

                                }

                                sDate = System.DateTime.DaysInMonth(curYear, curMonth) + sDate;

                                add1 = 1;
                            }
                        }
                    }

                }



                oleDbDataReader1.Close();

                oleDbCommand1.Dispose();

                // The connection is closed here; no further query runs in this handler.
                oleDbConnection1.Close(); 



                // Non-credit cards take paydate straight from detaildate, with paytype2 -1 for
                // type 0 and -2 for any other type.
                if (cd_type != 2) //일반 체카

                {

                    dw_detail.SetItemDouble(e.RowNumber, "payposition", 1);

                    if (cd_type == 0)
                    {
                        dw_detail.SetItemDouble(e.RowNumber, "paytype2", -1);

                        dw_detail.SetItemString(e.RowNumber, "paymonthtext", "직불");

                    }

                    else
                    {
                        dw_detail.SetItemDouble(e.RowNumber, "paytype2", -2);

                        dw_detail.SetItemString(e.RowNumber, "paymonthtext", "체크");

                    }

                    dw_detail.SetItemString(e.RowNumber, "paydate", dw_detail.GetItemString(e.RowNumber, "detaildate"));

                }

                else //카드

                {

                    // For a credit card, the paydate month is detaildate's month plus a step
                    // chosen from pday and add1, and its day is sday.
                    dw_detail.SetItemDouble(e.RowNumber, "paytype2", 1);

                    dw_detail.SetItemDouble(e.RowNumber, "payposition", 0);

                    dw_detail.SetItemString(e.RowNumber, "paymonthtext", "일시불");



                    //결제일 계산



                    int tyyyy = Convert.ToInt32(dw_detail.GetItemString(e.RowNumber, "detaildate").Substring(0, 4));

                    // detaildate is read as yyyyMMdd: characters 0-3 are the year, 4-5 the month,
                    // 6-7 the day.
                    int tmm = Convert.ToInt32(dw_detail.GetItemString(e.RowNumber, "detaildate").Substring(4, 2));

                    int tdd = Convert.ToInt32(dw_detail.GetItemString(e.RowNumber, "detaildate").Substring(6, 2));



                    // Example: detail day 20, pday 15 and add1 1 give month + 2, while detail day
                    // 10 with the same card gives month + 1. With pday of 1 or less, the day is
                    // ignored and add1 alone decides. An add1 other than 0 or 1 adds a month only
                    // when pday > 1 and the day is at least pday.
                    if (pday > 1)
                    {

                        if (tdd >= pday)
                        {

                            if (add1 == 0)
                            {
                                tmm = tmm + 2;
                            }
                            else if (add1 == 1)
                            {
                                tmm = tmm + 2;
                            }
                            else
                            {
                                tmm = tmm + 1;
                            }
                        }

                        else
                        {

                            if (add1 == 0)
                            {

                                tmm = tmm + 2;

                            }
                            else if (add1 == 1)
                            {
                                tmm = tmm + 1;
                            }
                        }

                    }

                    else
                    {

                        if (add1 == 0)
                        {

                            tmm = tmm + 2;

                        }

                        else if (add1 == 1)
                        {

                            tmm = tmm + 1;

                        }

                    }

                    // The step is at most 2 on a month of 1 to 12, so the result is at most 14 and
                    // these two checks cover every overflow. Example: month 12 + 2 = 14 becomes
                    // month 2 of the next year.
                    if (tmm == 13)
                    {
                        tmm = 1;

                        tyyyy = tyyyy + 1;

                    }

                    if (tmm == 14)
                    {

                        tmm = 2;

                        tyyyy = tyyyy + 1;

                    }



                    // Builds yyyyMMdd with the month and sday each zero-padded to two digits.
                    // Example: month 3 and sday 5 append "0305" to the year.
                    string stemp = tyyyy.ToString();

                    if (tmm < 10)
                    {
                        stemp = stemp + "0" + tmm.ToString();

                    }

                    else
                    {
                        stemp += tmm;
                    }

                    if (sday < 10)
                    {

                        stemp = stemp + "0" + sday.ToString();

                    }

                    else
                    {

                        stemp += sday;
                    }


                    // The built date goes through checkDateByHoliday, and its return value is what
                    // is stored as paydate.
                    stemp = checkDateByHoliday(stemp);

                    dw_detail.SetItemString(e.RowNumber, "paydate", stemp);

                    // These overwrite the payposition of 0 set at the start of this branch, so a
                    // credit card row ends with payposition 1 and paytype2 1.
                    dw_detail.SetItemDouble(e.RowNumber, "payposition", 1);

                    dw_detail.SetItemDouble(e.RowNumber, "paytype2", 1);

                }

            }



            // Reached for every change not rejected above, including paytype and detaildate edits.
            if (dw_detail.GetItemString(e.RowNumber, "row_status") != "I")
            {

                dw_detail.SetItemString(e.RowNumber, "row_status", "U");

            }

            ib_detailSaveChk = true;

        }

        /// <summary>
        /// Moves the selection highlight within dw_detail like dw_list_RowFocusChanging, but
        /// without the save prompt. It is skipped while the grid is changed in code.
        /// </summary>
        private void dw_detail_RowFocusChanging(Object sender, RowFocusChangingEventArgs e)
        {
            if (ib_detailResetChk == true)
                return;


            /*  dw_detail <Key1> */

            if (dw_detail.RowCount > 0 && e.NewRowNumber > 0)
            {
                dw_detail.SelectRow(e.NewRowNumber, true);

            }



            /*  DW_list <Key>       */

            if (e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_detail.RowCount + 1)
            {
                dw_detail.SelectRow(e.CurrentRowNumber, false);

            }

        }

        private void dw_detail_RowFocusChanged(Object sender, RowFocusChangedEventArgs e)
        {

        }

        /// <summary>
        /// Opens a calendar when focus enters detaildate and writes the chosen date in its short
        /// form into the row.
        /// </summary>
        private void dw_detail_ItemFocusChanged(Object sender, ItemFocusChangedEventArgs e)
        {
            if (ib_retrieveChk == true)
                return;
            if (ib_detailResetChk == true)
                return;


            if (e.ColumnName == "detaildate")
            {

                Lanrerel.FormCalendar fc = new Lanrerel.FormCalendar("C");
                fc.ShowDialog();

                // Cancelling leaves the row and the flags unchanged. A chosen date sets
                // ib_detailSaveChk and marks the row "U" unless it is "I".
                if (fc.getApplyChecked())
                {

                    dw_detail.SetItemString(dw_detail.CurrentRow, "detailDate", fc.getSelectedDateShortForm());

                    ib_detailSaveChk = true;

                    if (dw_detail.GetItemString(dw_detail.CurrentRow, "row_status") != "I")
                    {
                        dw_detail.SetItemString(dw_detail.CurrentRow, "row_status", "U");
                    }

                }
                // Focus always moves on to detailmemo after the dialog closes, whether or not a
                // date was chosen.
                dw_detail.Focus();
                dw_detail.SetColumn("detailmemo");

            }

        }

    }

}
