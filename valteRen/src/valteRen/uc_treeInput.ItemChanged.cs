/*
 * Handles the ItemChanged event of the dw_list DataWindow and reacts to edits of three columns:
 * notepay, cardname and bankname. For a bank withdrawal, a transfer between accounts or a card
 * cash service, it opens a modal dialog, writes noteDetail and bankDetail rows straight to the
 * database through oleDbConnection1, and reads each new key back with a max() query. For other
 * payment types and for card or bank picks, it only fills dependent grid columns such as paytype,
 * paydate and payposition. It shares the ib_itemChanged, ib_resetChk, ib_retrieveChk and ib_dwSave
 * flags with the rest of the control to stop re-entrant events and track unsaved work. When an
 * edit reaches the end, the current row is flagged 'U' unless it is still a new 'I' row.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Windows.Forms;
using mideNix;

namespace valteRen {
    public partial class uc_treeInput : System.Windows.Forms.UserControl {
        /// <summary>
        /// Card and bank names map to ids through parallel lists: a name's index in
        /// ial_cardNameList or ial_bankNameList is used to read the id at the same index in
        /// ial_cardIDList or ial_bankIDList. The lists must stay the same length and order. A name
        /// or id that is missing gives index -1, and the list indexer then throws. Most of the work
        /// here is done on row 1, where new rows sit, not on e.RowNumber.
        /// </summary>
        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e) {
            int cardLimitPayDay = 0;
            int limitToValue = 0;
            int cardType = 0;
            string sqlData, tmpstr, cardFromDate, cardname;
            string noteDate = "";
            string dayName = "";
            // limitTo has two roles. In the card-date code it holds the cut-off day of the month.
            // In the cash-service save it holds an amount, the cash plus the fee.
            long limitTo = 0;
            long limitFrom;
            long iAccountID = 0;
            // Holds the key of an existing bankDetail payment row for the card on the pay date, or
            // -99 when there is none.
            long total;
            int iTreeID = 0;
            int nYear = 0;
            int nMonth = 0;
            int nDay = 0;
            int weekNum = 0;
            double money = 0;
            bool flgData = false;
            OleDbDataReader oleDbDataReader1;

            //ib_itemChanged : 프로그램에서 setitem 을 했는지, 아니면 사용자가 데이터원도우에서 데이타를 입력했는지를 구별해주는 변수. 이것으로 리쿨시브 이벤트발생에 대해 대처
            if (ib_itemChanged) {
                // The flag is cleared as soon as it is seen, so only the one event raised by the
                // program's own SetItem is skipped. The next edit by the user is handled normally.
                ib_itemChanged = false;
                return;
            }
            //ib_resetChk : 채크모드를 설정하면서 setitem 을 하기 전에 미리 체크를 시켜놓고 setitem을 하면 시작과 동시에 체크박스 변화로 
            //ib_itemchanged 이벤트가 발생하게 되고, 채크모드 이벤트가 일어나게 됩니다. 채크모드가 일어나면서 결과적으로 데이타원도우가 리셋됩니다. 
            //ib_resetChk 는 체크모드 이벤트를 무시…… 무한히 이벤트가 일어나는 것을 막아줍니다.
            if (ib_resetChk) {
                // Unlike ib_itemChanged, this flag is not cleared here. Whoever raises it lowers
                // it after its SetItem calls, as the branches below do around their row_status
                // writes.
                return;
            }
            // While ib_retrieveChk is set, every edit is ignored. This method only reads the flag
            // and never changes it.
            if (ib_retrieveChk) {
                return;
            }
            // Marks the grid as having unsaved work. The branches that write to the database
            // themselves recompute this flag later from the row_status values.
            ib_dwSave = true;

            //은행 출금
            if (e.ColumnName == "notepay") {
                // Choosing a new payment type clears any bank picked earlier. -1 is the "no bank"
                // id. This runs unless the grid is the bank view and the item is neither 적금 nor
                // 펀드.
                if (dw_list.DataWindowObject != "dw_bankinput" || is_selectedItem == "적금" || is_selectedItem == "펀드") {
                    dw_list.SetItemNull(dw_list.CurrentRow, "bankname");
                    dw_list.SetItemDouble(dw_list.CurrentRow, "bankid", -1);
                }

                // In the three note-entry views, a stale card choice is cleared the same way, with
                // cardid -1.
                if (dw_list.DataWindowObject == "dw_noteinput" || dw_list.DataWindowObject == "dw_noteinput2" || dw_list.DataWindowObject == "dw_noteinput_auto") {
                    dw_list.SetItemNull(dw_list.CurrentRow, "cardname");
                    dw_list.SetItemDouble(dw_list.CurrentRow, "cardid", -1);
                }

                // In the bank view, and for 적금 or 펀드, only two notepay values are handled: "2" is
                // a withdrawal and "3" is a transfer. Any other value only falls through to the
                // row_status update at the end.
                if (dw_list.DataWindowObject == "dw_bankinput" || is_selectedItem == "적금" || is_selectedItem == "펀드") {
                    if (e.Data == "2") {
                        // The dialog is modal, so its getters are read only after the user closes
                        // it.
                        FormBankOutput fbo = new FormBankOutput(is_storageLocation);
                        fbo.ShowDialog();

                        // A cash amount above zero counts as a confirmed withdrawal. With zero or
                        // less, the else branch deletes the new row 1 and leaves.
                        if (fbo.getCashMoney() > 0) {
                            // noteDate is an eight-character year-month-day string. Substring(0,
                            // 6) is the year and month stored in noteDate, bankDate and payDate.
                            // Substring(6, 2) is the day. Substring(4, 4) is the month and day
                            // shown in noteDate_short. A shorter string makes Substring throw.
                            noteDate = dw_list.GetItemString(1, "noteDate");

                            //서버연결상태
                            if (oleDbConnection1.State == ConnectionState.Closed) {
                                oleDbConnection1.Open();
                            }

                            nMonth = Convert.ToInt32(noteDate.Substring(4, 2));
                            nDay = Convert.ToInt32(noteDate.Substring(6, 2));

                            // Building the DateTime checks the date: a month or day out of range
                            // throws ArgumentOutOfRangeException before anything is written.
                            DateTime dt = new DateTime(Convert.ToInt32(noteDate.Substring(0, 4)), nMonth, nDay);

                            dayName = dt.DayOfWeek.ToString();
                            // DayOfWeek.ToString() gives the English day name. The value getWeek
                            // returns for it is stored as noteWeek and bankWeek.
                            weekNum = getWeek(dayName);

                            // iTreeID is reused as a scratch value. Here 2 is the bankType used
                            // for an outgoing bankDetail row.
                            iTreeID = 2;
                            // feeDetailID starts at 1, so when no fee is entered, the withdrawal
                            // row's cardid becomes -1. With a fee row whose key is 57, it becomes
                            // -57.
                            int feeDetailID = 1;

                            // A fee above zero adds two rows before the withdrawal. The first is a
                            // noteDetail expense (payType 2, noteMemoAuto 1) under the node the
                            // dialog returned. The second is a bankDetail debit (bankType 2) whose
                            // treeID holds that note's key.
                            if (fbo.getPayMoney() > 0) {
                                //수납부
                                sqlData = " insert ";
                                // Fixed values sit in the SQL text. The other values are bound by
                                // position, because OleDb takes the parameters in the order they
                                // are added, not by their names.
                                sqlData += "	into noteDetail ";
                                sqlData += "		(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, noteMemoAuto, bankid) ";
                                sqlData += "	values ";
                                sqlData += "		(@nodeID, @noteMemo, @noteDate, @noteValue, 2, 0, @noteDateDay, 0, @payDate, @payDateDay, @noteWeek, 1, @bankid)";

                                oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                                oleDbCommand1.Parameters.Add("@nodeID", fbo.getTreeID());
                                oleDbCommand1.Parameters.Add("@noteMemo", "<" + fbo.getBankName() + "> 계좌이체수수료");
                                oleDbCommand1.Parameters.Add("@noteDate", noteDate.Substring(0, 6));
                                oleDbCommand1.Parameters.Add("@noteValue", fbo.getPayMoney());
                                oleDbCommand1.Parameters.Add("@noteDateDay", noteDate.Substring(6, 2));
                                oleDbCommand1.Parameters.Add("@payDate", noteDate.Substring(0, 6));
                                oleDbCommand1.Parameters.Add("@payDateDay", noteDate.Substring(6, 2));
                                oleDbCommand1.Parameters.Add("@noteWeek", weekNum);
                                oleDbCommand1.Parameters.Add("@bankid", fbo.getBankID());
                                oleDbCommand1.ExecuteNonQuery();
                                oleDbCommand1.Dispose();

                                // Right after the insert, the highest noteID is taken as the key
                                // of the note just written. It then links the matching bankDetail
                                // row through treeID.
                                sqlData = " select ";
                                sqlData += "		max(noteID) ";
                                sqlData += "	from ";
                                sqlData += "		noteDetail";
                                oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                                iTreeID = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                                oleDbCommand1.Dispose();

                                //통장부
                                sqlData = " insert ";
                                // The fee's bank row goes on the same day as the note. Its treeID
                                // is the note key read just above.
                                sqlData += "	into bankDetail ";
                                sqlData += "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID) ";
                                sqlData += "	values ";
                                sqlData += "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID) ";

                                oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                                oleDbCommand1.Parameters.Add("@bankID", fbo.getBankID());
                                oleDbCommand1.Parameters.Add("@bankDate", noteDate.Substring(0, 6));
                                oleDbCommand1.Parameters.Add("@bankWeek", weekNum.ToString());
                                oleDbCommand1.Parameters.Add("@bankMoney", fbo.getPayMoney());
                                // money is a double, so bankType is bound as a double here.
                                // Elsewhere an int is bound. Add(string, object) infers the
                                // parameter type from the value.
                                money = 2;
                                oleDbCommand1.Parameters.Add("@bankType", money);
                                oleDbCommand1.Parameters.Add("@bankMemo", "<" + fbo.getBankName() + "> 계좌이체수수료");
                                oleDbCommand1.Parameters.Add("@bankDateDay", noteDate.Substring(6, 2));
                                oleDbCommand1.Parameters.Add("@treeID", iTreeID);

                                oleDbCommand1.ExecuteNonQuery();

                                oleDbCommand1.Dispose();

                                sqlData = " select ";
                                sqlData += "		max(bankDetailID) ";
                                sqlData += "	from ";
                                sqlData += "		bankDetail";
                                oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                                // The fee row's bankDetail key is kept, so the withdrawal row
                                // below can point to it through its cardid.
                                feeDetailID = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                                oleDbCommand1.Dispose();
                            }

                            // This resets iTreeID to 2, because the fee branch overwrote it with a
                            // note key. The value is used as bankType for the withdrawal row.
                            iTreeID = 2;
                            //통장부
                            sqlData = " insert ";
                            // The withdrawal row records the cash amount as a debit (bankType 2).
                            // Its cardid holds the negated key of the fee row, or -1 when there is
                            // no fee.
                            sqlData += "	into bankDetail ";
                            sqlData += "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, cardid) ";
                            sqlData += "	values ";
                            sqlData += "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @cardid) ";

                            oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                            oleDbCommand1.Parameters.Add("@bankID", fbo.getBankID());
                            oleDbCommand1.Parameters.Add("@bankDate", noteDate.Substring(0, 6));
                            oleDbCommand1.Parameters.Add("@bankWeek", weekNum.ToString());
                            oleDbCommand1.Parameters.Add("@bankMoney", fbo.getCashMoney());
                            oleDbCommand1.Parameters.Add("@bankType", iTreeID);
                            oleDbCommand1.Parameters.Add("@bankMemo", "<" + fbo.getBankName() + "> 계좌에서 현금 출금");
                            oleDbCommand1.Parameters.Add("@bankDateDay", noteDate.Substring(6, 2));
                            oleDbCommand1.Parameters.Add("@cardid", -1 * feeDetailID);

                            oleDbCommand1.ExecuteNonQuery();

                            oleDbCommand1.Dispose();

                            sqlData = " select ";
                            sqlData += "		max (bankDetailID) ";
                            sqlData += "	from ";
                            sqlData += "		bankDetail ";
                            oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                            // The new withdrawal row's key goes into row 1's bankdetailid column,
                            // tying the grid line to the stored row.
                            iTreeID = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                            oleDbCommand1.Dispose();
                            oleDbConnection1.Close();

                            // Row 1 is filled with what was saved, so the grid shows the stored
                            // withdrawal without a reload.
                            dw_list.SetItemDouble(1, "bankid", fbo.getBankID());

                            // IndexOf compares boxed values with Equals, so the id must have the
                            // same numeric type as the list's elements. Otherwise the result is -1
                            // and the list indexer on the next line throws.
                            int index = ial_bankIDList.IndexOf(fbo.getBankID(), 0);
                            string bankName = (string)ial_bankNameList[index];

                            dw_list.SetItemString(1, "bankname", bankName);
                            dw_list.SetItemDouble(1, "notevalue", fbo.getCashMoney());
                            money = 2;
                            dw_list.SetItemDouble(1, "notepay", money);
                            dw_list.SetItemString(1, "noteDate", noteDate);
                            dw_list.SetItemString(1, "payDate", noteDate);
                            dw_list.SetItemString(1, "noteDate_short", noteDate.Substring(4, 4));
                            dw_list.SetItemString(1, "noteMemo", "<" + fbo.getBankName() + "> 계좌에서 현금 출금");
                            // 'N' marks the row as already stored. The save code then does not
                            // count it among the 'I' or 'U' rows.
                            dw_list.SetItemString(1, "row_status", "N");
                            dw_list.SetItemDouble(1, "bankdetailid", iTreeID);
                            dw_list.SetColumn("noteMemo");

                            // AcceptText commits any pending edit in the DataWindow. The Parent is
                            // then cast to uc_easyNote to raise its status event, and that cast
                            // throws if the control sits in any other container.
                            dw_list.AcceptText();
                            ((uc_easyNote)(this.Parent)).fireMakeUCmainStatusEvent();
                            // The flag is raised around this SetItem, so any ItemChanged event it
                            // raises returns at the guard at the top.
                            ib_resetChk = true;
                            dw_list.SetItemString(1, "row_status", "N");
                            ib_resetChk = false;

                            System.Windows.Forms.MessageBox.Show("통장 출금 내역을 저장했습니다.\r\n\r\n적금/펀드 자료는 [자산관리->적금] 또는 [자산관리->펀드] 항목에서 나오게됩니다.",
                                "알림", System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Asterisk);

                            // ib_dwSave is recomputed: it stays true only if some row still has
                            // status 'I' or 'U'. FindRow returns 0 when no row matches.
                            ib_dwSave = false;
                            if (dw_list.FindRow("row_status = 'I' or row_status = 'U'", 1, dw_list.RowCount) > 0) {
                                ib_dwSave = true;
                            }
                        }
                        else {
                            // If the dialog was cancelled or gave no amount, the new row is
                            // removed and the handler ends.
                            dw_list.DeleteRow(1);
                            return;
                        }
                    }
                    //계좌이체
                    else if (e.Data == "3") {
                        // A transfer writes up to four bankDetail rows: an optional fee, the
                        // outgoing debit, and the incoming credit. The outgoing and incoming rows
                        // are then linked to each other.
                        FormBankMove fbm = new FormBankMove(is_storageLocation);
                        fbm.ShowDialog();
                        // -1 means no source account was chosen, which is treated as a cancel and
                        // deletes row 1.
                        if (fbm.getSelectedOutputBank() > -1) {
                            noteDate = dw_list.GetItemString(1, "noteDate");
                            nMonth = Convert.ToInt32(noteDate.Substring(4, 2));
                            nDay = Convert.ToInt32(noteDate.Substring(6, 2));

                            //서버연결상태
                            if (oleDbConnection1.State == ConnectionState.Closed) {
                                oleDbConnection1.Open();
                            }

                            DateTime dt = new DateTime(Convert.ToInt32(noteDate.Substring(0, 4)), nMonth, nDay);

                            dayName = dt.DayOfWeek.ToString();
                            weekNum = getWeek(dayName);

                            iTreeID = 2;
                            int feeDetailID = 1;

                            // The fee for a transfer comes from getCheckMoney(). It is charged to
                            // the source account, with the same noteDetail plus bankDetail pair as
                            // the withdrawal fee.
                            if (fbm.getCheckMoney() > 0) {
                                //수납부
                                sqlData = " insert ";
                                sqlData += "	into noteDetail ";
                                sqlData += "		(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, noteMemoAuto, bankid) ";
                                sqlData += "	values ";
                                sqlData += "		(@nodeID, @noteMemo, @noteDate, @noteValue, 2, 0, @noteDateDay, 0, @payDate, @payDateDay, @noteWeek, 1, @bankid)";

                                oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                                oleDbCommand1.Parameters.Add("@nodeID", fbm.getTreeID());
                                oleDbCommand1.Parameters.Add("@noteMemo", "<" + fbm.getOutputBankName() + "> 계좌이체수수료");
                                oleDbCommand1.Parameters.Add("@noteDate", noteDate.Substring(0, 6));
                                oleDbCommand1.Parameters.Add("@noteValue", fbm.getCheckMoney());
                                oleDbCommand1.Parameters.Add("@noteDateDay", noteDate.Substring(6, 2));
                                oleDbCommand1.Parameters.Add("@payDate", noteDate.Substring(0, 6));
                                oleDbCommand1.Parameters.Add("@payDateDay", noteDate.Substring(6, 2));
                                oleDbCommand1.Parameters.Add("@noteWeek", weekNum);
                                oleDbCommand1.Parameters.Add("@bankid", fbm.getSelectedOutputBank());
                                oleDbCommand1.ExecuteNonQuery();
                                oleDbCommand1.Dispose();

                                sqlData = " select ";
                                sqlData += "		max(noteID) ";
                                sqlData += "	from ";
                                sqlData += "		noteDetail";
                                oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                                iTreeID = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                                oleDbCommand1.Dispose();

                                //통장부
                                sqlData = " insert ";
                                // The fee's bankDetail row is a debit (bankType 2) on the source
                                // account, with treeID set to the fee note's key.
                                sqlData += "	into bankDetail ";
                                sqlData += "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID) ";
                                sqlData += "	values ";
                                sqlData += "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID) ";
                                oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                                oleDbCommand1.Parameters.Add("@bankID", fbm.getSelectedOutputBank());
                                oleDbCommand1.Parameters.Add("@bankDate", noteDate.Substring(0, 6));
                                oleDbCommand1.Parameters.Add("@bankWeek", weekNum.ToString());
                                oleDbCommand1.Parameters.Add("@bankMoney", fbm.getCheckMoney());
                                money = 2;
                                oleDbCommand1.Parameters.Add("@bankType", money);
                                oleDbCommand1.Parameters.Add("@bankMemo", "<" + fbm.getOutputBankName() + "> 계좌 이체 수수료");
                                oleDbCommand1.Parameters.Add("@bankDateDay", noteDate.Substring(6, 2));
                                oleDbCommand1.Parameters.Add("@treeID", iTreeID);

                                oleDbCommand1.ExecuteNonQuery();

                                oleDbCommand1.Dispose();

                                sqlData = " select ";
                                sqlData += "		max(bankDetailID) ";
                                sqlData += "	from ";
                                sqlData += "		bankDetail";
                                oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                                feeDetailID = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                                oleDbCommand1.Dispose();
                            }

                            //통장부
                            sqlData = " insert ";
                            sqlData += "	into bankDetail ";
                            sqlData += "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, cardid) ";
                            sqlData += "	values ";
                            sqlData += "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @cardid) ";

                            // The outgoing row debits the source account for the transfer amount.
                            // Its memo names the target account, and its cardid holds the negated
                            // fee key.
                            oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                            oleDbCommand1.Parameters.Add("@bankID", fbm.getSelectedOutputBank());
                            oleDbCommand1.Parameters.Add("@bankDate", noteDate.Substring(0, 6));
                            oleDbCommand1.Parameters.Add("@bankWeek", weekNum.ToString());
                            oleDbCommand1.Parameters.Add("@bankMoney", fbm.getMoney());
                            iTreeID = 2;
                            oleDbCommand1.Parameters.Add("@bankType", iTreeID);
                            oleDbCommand1.Parameters.Add("@bankMemo", "<" + fbm.getInputBankName() + "> 계좌로 이체");
                            oleDbCommand1.Parameters.Add("@bankDateDay", noteDate.Substring(6, 2));
                            oleDbCommand1.Parameters.Add("@cardid", -1 * feeDetailID);

                            oleDbCommand1.ExecuteNonQuery();

                            oleDbCommand1.Dispose();

                            sqlData = " select ";
                            sqlData += "		max (bankDetailID) ";
                            sqlData += "	from ";
                            sqlData += "		bankDetail ";
                            oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                            iTreeID = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                            oleDbCommand1.Dispose();

                            // The outgoing row's key is saved in its own variable, because iTreeID
                            // is reused for the incoming row's key below.
                            int outputDetailNum = iTreeID;

                            dw_list.SetItemDouble(1, "bankid", fbm.getSelectedOutputBank());

                            int index = -1;
                            index = ial_bankIDList.IndexOf(fbm.getSelectedOutputBank(), 0);
                            string bankName = (string)ial_bankNameList[index];

                            dw_list.SetItemString(1, "bankname", bankName);
                            dw_list.SetItemDouble(1, "notevalue", fbm.getMoney());
                            money = 2;
                            dw_list.SetItemDouble(1, "notepay", money);
                            dw_list.SetItemString(1, "noteDate", noteDate);
                            dw_list.SetItemString(1, "payDate", noteDate);
                            dw_list.SetItemString(1, "noteDate_short", noteDate.Substring(4, 4));
                            dw_list.SetItemString(1, "noteMemo", "<" + fbm.getInputBankName() + "> 계좌로 이체");

                            ib_resetChk = true;
                            dw_list.SetItemString(1, "row_status", "N");
                            ib_resetChk = false;

                            // Row 1 now stands for the outgoing half of the transfer and carries
                            // its bankDetail key.
                            dw_list.SetItemDouble(1, "bankdetailid", iTreeID);

                            //들어간 계좌 입력
                            sqlData = " insert ";
                            // The incoming row credits the target account (bankType 1). Its
                            // refBankDetailID already points to the outgoing row.
                            sqlData += "	into bankDetail ";
                            sqlData += "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, cardid, refBankDetailID) ";
                            sqlData += "	values ";
                            sqlData += "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @cardid, @refBankDetailID) ";

                            oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                            oleDbCommand1.Parameters.Add("@bankID", fbm.getSelectedInputBank());
                            oleDbCommand1.Parameters.Add("@bankDate", noteDate.Substring(0, 6));
                            oleDbCommand1.Parameters.Add("@bankWeek", weekNum.ToString());
                            oleDbCommand1.Parameters.Add("@bankMoney", fbm.getMoney());
                            iTreeID = 1;
                            oleDbCommand1.Parameters.Add("@bankType", iTreeID);
                            oleDbCommand1.Parameters.Add("@bankMemo", "<" + fbm.getOutputBankName() + "> 계좌에서 이체");
                            oleDbCommand1.Parameters.Add("@bankDateDay", noteDate.Substring(6, 2));
                            oleDbCommand1.Parameters.Add("@cardid", -1 * feeDetailID);
                            oleDbCommand1.Parameters.Add("@refBankDetailID", outputDetailNum);

                            oleDbCommand1.ExecuteNonQuery();

                            oleDbCommand1.Dispose();

                            sqlData = " select ";
                            sqlData += "		max (bankDetailID) ";
                            sqlData += "	from ";
                            sqlData += "		bankDetail ";
                            oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                            iTreeID = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                            oleDbCommand1.Dispose();

                            // The outgoing row is updated to point back at the incoming row, so
                            // each half references the other. For example, if outgoing is 101 and
                            // incoming is 102, then 101 refers to 102 and 102 refers to 101. The
                            // keys are joined into the SQL text as integers.
                            sqlData = " update ";
                            sqlData += "		bankDetail ";
                            sqlData += "	set ";
                            sqlData += "		refBankDetailID = " + iTreeID.ToString();
                            sqlData += " where ";
                            sqlData += "		bankDetailID = " + outputDetailNum.ToString();

                            oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                            oleDbCommand1.ExecuteNonQuery();
                            oleDbCommand1.Dispose();

                            // Inserting at row 1 moves the outgoing line down to row 2. The new
                            // row 1 shows the incoming side, with notepay 1 and its own
                            // bankdetailid.
                            dw_list.InsertRow(1);

                            dw_list.SetItemDouble(1, "bankid", fbm.getSelectedInputBank());

                            index = ial_bankIDList.IndexOf(fbm.getSelectedInputBank(), 0);
                            bankName = (string)ial_bankNameList[index];

                            dw_list.SetItemString(1, "bankname", bankName);
                            dw_list.SetItemDouble(1, "notevalue", fbm.getMoney());
                            money = 1;
                            dw_list.SetItemDouble(1, "notepay", money);
                            dw_list.SetItemString(1, "noteDate", noteDate);
                            dw_list.SetItemString(1, "payDate", noteDate);
                            dw_list.SetItemString(1, "noteDate_short", noteDate.Substring(4, 4));
                            dw_list.SetItemString(1, "noteMemo", "<" + fbm.getOutputBankName() + "> 계좌에서 이체");

                            ib_resetChk = true;
                            dw_list.SetItemString(1, "row_status", "N");
                            ib_resetChk = false;
                            dw_list.SetItemDouble(1, "bankdetailid", iTreeID);

                            oleDbConnection1.Close();
                            dw_list.SetColumn("noteMemo");

                            dw_list.AcceptText();

                            ((uc_easyNote)(this.Parent)).fireMakeUCmainStatusEvent();
                            System.Windows.Forms.MessageBox.Show("통장 계좌 이체 내역을 저장했습니다.\r\n\r\n적금/펀드 자료는 [자산관리->적금] 또는 [자산관리->펀드] 에서 관리됩니다.\r\n\r\n현재 화면의 적금 내역은 임시로 출력된 내역입니다.",
                                "알림", System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Asterisk);
                            // Clears any row selection left on the new top row.
                            dw_list.SelectRow(1, false);

                            ib_dwSave = false;
                            if (dw_list.FindRow("row_status = 'I' or row_status = 'U'", 1, dw_list.RowCount) > 0) {
                                ib_dwSave = true;
                            }
                        }
                        else {
                            // Transfer cancelled: the pending row is dropped.
                            dw_list.DeleteRow(1);
                        }
                    }
                }
                else {
                    // Outside the bank views, notepay "5" is a card cash service. It is saved at
                    // once, then the handler returns early so the final block does not touch
                    // row_status.
                    if (e.Data == "5") {
                        // A cash service may only be recorded on a fresh row. For any other row
                        // the edit is rejected, which keeps the old notepay value.
                        if (dw_list.GetItemString(1, "row_status") != "I") {
                            System.Windows.Forms.MessageBox.Show("현금 서비스는 추가 버튼을 눌러서 새 내역 작성일때만 작성가능합니다.",
                                "알림", System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Warning);
                            e.Action = Sybase.DataWindow.ItemChangedAction.Reject;
                            return;
                        }

                        FormCardCash2 fcc = new FormCardCash2(is_storageLocation);
                        fcc.ShowDialog();

                        // checkSave() reports whether the user confirmed the dialog. If not, row 1
                        // is deleted.
                        if (fcc.checkSave()) {
                            //서버연결상태
                            if (oleDbConnection1.State == ConnectionState.Closed) {
                                oleDbConnection1.Open();
                            }

                            limitFrom = Convert.ToInt64(fcc.getCardID());

                            // cardid and cardname are set under ib_resetChk, so the events they
                            // raise are ignored by the guard at the top.
                            ib_resetChk = true;
                            dw_list.SetItemDouble(1, "cardid", limitFrom);
                            int oindex = 0;
                            // IndexOf returns -1 rather than throwing when the card is not in the
                            // list. The real failure shows up in the second try, where index -1
                            // makes the indexer throw.
                            try {
                                oindex = ial_cardIDList.IndexOf(Convert.ToInt32(limitFrom), 0);
                            }
                            catch (Exception) {
                                MessageBox.Show("메시지1");
                            }
                            tmpstr = "";
                            try {
                                tmpstr = (string)ial_cardNameList[oindex];
                            }
                            catch (Exception) {
                                MessageBox.Show("메시지2");
                                ib_resetChk = false;
                                oleDbConnection1.Close();
                                e.Action = Sybase.DataWindow.ItemChangedAction.Reject;
                                return;
                            }

                            dw_list.SetItemString(1, "cardname", tmpstr);
                            ib_resetChk = false;

                            // The card's settings are read to work out when the cash service is
                            // charged. Only the last matching row's values survive the loop.
                            sqlData = " select ";
                            sqlData += "		cardType, bankID, cardPayDay, cardCashFrom, cardCashTo, cardCompany ";
                            sqlData += "	from ";
                            sqlData += "		cardTable ";
                            sqlData += "	where ";
                            sqlData += "		cardid = " + limitFrom.ToString();
                            oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                            oleDbDataReader1 = oleDbCommand1.ExecuteReader();

                            //카드 출력일 산출하는 부분
                            while (oleDbDataReader1.Read()) {
                                // cardType 2 is treated as a credit card with a later pay date.
                                // Other types are charged on the note date.
                                cardType = oleDbDataReader1.GetInt32(0);
                                oleDbDataReader1.GetInt32(1);

                                if (cardType == 2) {
                                    // For cardCompany other than 2, the pay day comes from
                                    // cardPayDay. The cut-off day is characters 1–2 of
                                    // cardCashFrom, and the month offset code is the first
                                    // character of cardCashTo.
                                    if (oleDbDataReader1.GetInt32(5) != 2) {
                                        cardLimitPayDay = Convert.ToInt32(oleDbDataReader1.GetString(2));
                                        limitTo = Convert.ToInt64(oleDbDataReader1.GetString(3).Substring(1, 2));
                                        Convert.ToInt64(oleDbDataReader1.GetString(4).Substring(1, 2));
                                        limitToValue = Convert.ToInt32(oleDbDataReader1.GetString(4).Substring(0, 1));
                                    }
                                    else {
                                        // For cardCompany 2, the cut-off is derived from the pay
                                        // day. It is two days after the pay day, counted in the
                                        // month two before the current one, and limitToValue is
                                        // fixed at 1.
                                        cardLimitPayDay = Convert.ToInt32(oleDbDataReader1.GetString(2));

                                        nYear = DateTime.Now.Year;
                                        nMonth = DateTime.Now.Month - 2;
                                        nDay = cardLimitPayDay + 2;

                                        // Current month 1 gives -1, which maps to November of the
                                        // previous year. Current month 2 gives 0, which maps to
                                        // December.
                                        if (nMonth == -1) {
                                            nYear--;
                                            nMonth = 11;
                                        }

                                        if (nMonth == 0) {
                                            nMonth = 12;
                                            nYear--;
                                        }

                                        // A day past the month's end wraps into the next month.
                                        // For example, pay day 30 gives day 32, and if that month
                                        // has 28 days the cut-off becomes 32 - 28 = 4.
                                        if (DateTime.DaysInMonth(nYear, nMonth) < nDay) {
                                            nDay = nDay - DateTime.DaysInMonth(nYear, nMonth);
                                        }

                                        limitTo = nDay;

                                        nYear = DateTime.Now.Year;
                                        nMonth = DateTime.Now.Month - 1;
                                        nDay = cardLimitPayDay + 2 - 1;

                                        if (nMonth == 0) {
                                            nYear--;
                                            nMonth = 12;
                                        }

                                        if (DateTime.DaysInMonth(nYear, nMonth) < nDay) {
                                            nDay = nDay - DateTime.DaysInMonth(nYear, nMonth);
                                        }

                                        limitToValue = 1;
                                    }
                                }
                            }

                            oleDbDataReader1.Close();
                            oleDbCommand1.Dispose();

                            oleDbConnection1.Close();

                            // Non-credit cards pay on the note date. paytype is -1 with label 직불
                            // for type 0, and -2 with label 체크 for any other non-credit type.
                            if (cardType != 2) {
                                if (dw_list.DataWindowObject != "dw_bankinput" && is_selectedItem != "적금" && is_selectedItem != "펀드") {
                                    dw_list.SetItemDouble(1, "payposition", 1);
                                }

                                if (cardType == 0) {
                                    dw_list.SetItemDouble(1, "paytype", -1);
                                    dw_list.SetItemString(1, "paymonthtext", "직불");
                                }
                                else {
                                    dw_list.SetItemDouble(1, "paytype", -2);
                                    dw_list.SetItemString(1, "paymonthtext", "체크");
                                }

                                // paydate copies notedate. The short form is only kept in views
                                // that have a paydate_short column in use.
                                dw_list.SetItemString(1, "paydate", dw_list.GetItemString(1, "notedate"));
                                if (dw_list.DataWindowObject != "dw_bankinput" && is_selectedItem != "적금" && is_selectedItem != "펀드") {
                                    dw_list.SetItemString(1, "paydate_short", dw_list.GetItemString(1, "notedate_short"));
                                }
                            }
                            else {
                                // The pay date is built from the note's year, month and day. The
                                // year comes from notedate and the month and day from
                                // notedate_short.
                                nYear = Convert.ToInt32(dw_list.GetItemString(1, "notedate").Substring(0, 4));
                                nMonth = Convert.ToInt32(dw_list.GetItemString(1, "notedate_short").Substring(0, 2));
                                nDay = Convert.ToInt32(dw_list.GetItemString(1, "notedate_short").Substring(2, 2));

                                // Month offset rule. If the cut-off is above 1 and the note day is
                                // on or after it, offset code 0 or 1 adds two months and any other
                                // code adds one. If the note day is before the cut-off, code 0
                                // adds two, code 1 adds one and other codes add none. A cut-off of
                                // 1 or less uses the before-cut-off rule. Example: cut-off 15,
                                // code 1, note day 20 in month 11 gives month 13.
                                if (limitTo > 1) {
                                    if (nDay >= limitTo) {
                                        if (limitToValue == 0) {
                                            nMonth = nMonth + 2;
                                        }
                                        else if (limitToValue == 1) {
                                            nMonth = nMonth + 2;
                                        }
                                        else {
                                            nMonth += 1;
                                        }
                                    }
                                    else {
                                        if (limitToValue == 0) {
                                            nMonth = nMonth + 2;
                                        }
                                        else if (limitToValue == 1) {
                                            nMonth += 1;
                                        }
                                    }
                                }
                                else {
                                    if (limitToValue == 0) {
                                        nMonth = nMonth + 2;
                                    }
                                    else if (limitToValue == 1) {
                                        nMonth += 1;
                                    }
                                }

                                // At most two months are added to a month of 12 or less, so only
                                // 13 and 14 can overflow. They wrap to 1 and 2 of the next year,
                                // so month 13 above becomes month 1 of the next year.
                                if (nMonth == 13) {
                                    nMonth = 1;
                                    nYear++;
                                }
                                else if (nMonth == 14) {
                                    nMonth = 2;
                                    nYear++;
                                }

                                // The date is built as a four-digit year, a two-digit month and a
                                // two-digit pay day. Month 1 with pay day 5 gives year + "01" +
                                // "05".
                                cardFromDate = nYear.ToString();

                                if (nMonth < 10) {
                                    cardFromDate = cardFromDate + "0" + nMonth.ToString();
                                }
                                else {
                                    cardFromDate += nMonth.ToString();
                                }

                                if (cardLimitPayDay < 10) {
                                    cardFromDate = cardFromDate + "0" + cardLimitPayDay.ToString();
                                }
                                else {
                                    cardFromDate += cardLimitPayDay.ToString();
                                }

                                // The built date is passed through checkDateByHoliday, and its
                                // result becomes the stored pay date.
                                cardFromDate = checkDateByHoliday(cardFromDate);

                                dw_list.SetItemString(1, "paydate", cardFromDate);
                                if (dw_list.DataWindowObject != "dw_bankinput" && is_selectedItem != "적금" && is_selectedItem != "펀드") {
                                    dw_list.SetItemString(1, "paydate_short", cardFromDate.Substring(4, 4));
                                }
                                if (dw_list.DataWindowObject != "dw_bankinput" && is_selectedItem != "적금" && is_selectedItem != "펀드") {
                                    dw_list.SetItemDouble(1, "payposition", 1);
                                }
                                dw_list.SetItemDouble(1, "paytype", 1);
                            }

                            // noteDate is read again from the grid because nMonth and nDay were
                            // overwritten by the pay-date calculation.
                            noteDate = dw_list.GetItemString(1, "noteDate");
                            nMonth = Convert.ToInt32(noteDate.Substring(4, 2));
                            nDay = Convert.ToInt32(noteDate.Substring(6, 2));

                            //서버연결상태
                            if (oleDbConnection1.State == ConnectionState.Closed) {
                                // The card query closed the connection, so it is reopened for the
                                // inserts that follow.
                                oleDbConnection1.Open();
                            }

                            DateTime dt = new DateTime(Convert.ToInt32(noteDate.Substring(0, 4)), nMonth, nDay);

                            dayName = dt.DayOfWeek.ToString();
                            weekNum = getWeek(dayName);

                            // A fee above zero is recorded as its own noteDetail expense with a
                            // fixed memo, payType 0 and noteMemoAuto 1, on the note date.
                            if (fcc.getCarCashPayMoneyI() > 0) {
                                //수납부
                                sqlData = " insert ";
                                sqlData += "	into noteDetail ";
                                sqlData += "		(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, noteMemoAuto) ";
                                sqlData += "	values ";
                                sqlData += "		(@nodeID, '현금 서비스 수수료', @noteDate, @noteValue, 0, 0, @noteDateDay, 0, @payDate, @payDateDay, @noteWeek, 1)";

                                oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                                oleDbCommand1.Parameters.Add("@nodeID", fcc.getTreeID());
                                oleDbCommand1.Parameters.Add("@noteDate", noteDate.Substring(0, 6));
                                oleDbCommand1.Parameters.Add("@noteValue", fcc.getCarCashPayMoneyI());
                                oleDbCommand1.Parameters.Add("@noteDateDay", noteDate.Substring(6, 2));
                                oleDbCommand1.Parameters.Add("@payDate", noteDate.Substring(0, 6));
                                oleDbCommand1.Parameters.Add("@payDateDay", noteDate.Substring(6, 2));
                                oleDbCommand1.Parameters.Add("@noteWeek", weekNum);
                                oleDbCommand1.ExecuteNonQuery();
                                oleDbCommand1.Dispose();
                            }

                            //자산설정 검색
                            sqlData = " select ";
                            // The asset node is found by its tree name. If no such node exists,
                            // ExecuteScalar returns null and the ToString call throws.
                            sqlData += "		treeID ";
                            sqlData += " from ";
                            sqlData += "		treeTable ";
                            sqlData += "	where ";
                            sqlData += "		treeName = '자산 설정'";
                            oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                            iTreeID = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                            oleDbCommand1.Dispose();

                            // Service type 0 records only a noteDetail entry under the asset node
                            // for cash plus fee, with payType, bankID and noteMemoAuto all 0.
                            if (fcc.getCardServiceType() == 0) {
                                sqlData = " insert ";
                                sqlData += "	into noteDetail ";
                                sqlData += "		(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, bankID, noteMemoAuto) ";
                                sqlData += "	values ";
                                sqlData += "		(@nodeID, @noteMemo, @noteDate, @noteValue, @payType, @payID, @noteDateDay, @noteEval, @payDate, @payDateDay, @noteWeek, @bankID, @noteMemoAuto) ";
                                money = 0;

                                oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                                oleDbCommand1.Parameters.Add("@nodeID", iTreeID);
                                oleDbCommand1.Parameters.Add("@noteMemo", "카드 현금 서비스의 현금 인출 내역");
                                oleDbCommand1.Parameters.Add("@noteDate", noteDate.Substring(0, 6));
                                oleDbCommand1.Parameters.Add("@noteValue", fcc.getCardCashMoney() + fcc.getCarCashPayMoneyI());
                                money = 0;
                                oleDbCommand1.Parameters.Add("@payType", money);
                                oleDbCommand1.Parameters.Add("@payID", money);
                                oleDbCommand1.Parameters.Add("@noteDateDay", noteDate.Substring(6, 2));
                                oleDbCommand1.Parameters.Add("@noteEval", money);
                                oleDbCommand1.Parameters.Add("@payDate", noteDate.Substring(0, 6));
                                oleDbCommand1.Parameters.Add("@payDateDay", noteDate.Substring(6, 2));
                                oleDbCommand1.Parameters.Add("@noteWeek", weekNum.ToString());
                                oleDbCommand1.Parameters.Add("@bankID", money);
                                oleDbCommand1.Parameters.Add("@noteMemoAuto", money);

                                oleDbCommand1.ExecuteNonQuery();
                                oleDbCommand1.Dispose();
                            }
                            else {
                                //수납부
                                sqlData = " insert ";
                                // Any other service type records the money as paid into a bank. It
                                // writes a noteDetail row with payType 1 and the dialog's bankID,
                                // plus a bankDetail credit (bankType 1) whose treeID is that
                                // note's key.
                                sqlData += "	into noteDetail ";
                                sqlData += "		(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, bankID, noteMemoAuto) ";
                                sqlData += "	values ";
                                sqlData += "		(@nodeID, @noteMemo, @noteDate, @noteValue, @payType, @payID, @noteDateDay, @noteEval, @payDate, @payDateDay, @noteWeek, @bankID, @noteMemoAuto) ";
                                money = 0;

                                oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                                oleDbCommand1.Parameters.Add("@nodeID", iTreeID);
                                oleDbCommand1.Parameters.Add("@noteMemo", "카드 현금 서비스의 현금 서비스 입금");
                                oleDbCommand1.Parameters.Add("@noteDate", noteDate.Substring(0, 6));
                                oleDbCommand1.Parameters.Add("@noteValue", fcc.getCardCashMoney() + fcc.getCarCashPayMoneyI());
                                money = 1;
                                oleDbCommand1.Parameters.Add("@payType", money);
                                money = 0;
                                oleDbCommand1.Parameters.Add("@payID", money);
                                oleDbCommand1.Parameters.Add("@noteDateDay", noteDate.Substring(6, 2));
                                oleDbCommand1.Parameters.Add("@noteEval", money);
                                oleDbCommand1.Parameters.Add("@payDate", noteDate.Substring(0, 6));
                                oleDbCommand1.Parameters.Add("@payDateDay", noteDate.Substring(6, 2));
                                oleDbCommand1.Parameters.Add("@noteWeek", weekNum.ToString());
                                oleDbCommand1.Parameters.Add("@bankID", fcc.getBankID());
                                oleDbCommand1.Parameters.Add("@noteMemoAuto", money);

                                oleDbCommand1.ExecuteNonQuery();
                                oleDbCommand1.Dispose();

                                sqlData = " select ";
                                sqlData += "		max(noteID) ";
                                sqlData += "	from ";
                                sqlData += "		noteDetail";
                                oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                                iAccountID = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
                                oleDbCommand1.Dispose();

                                //통장부
                                sqlData = " insert ";
                                sqlData += "	into bankDetail ";
                                sqlData += "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID) ";
                                sqlData += "	values ";
                                sqlData += "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID) ";

                                oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                                oleDbCommand1.Parameters.Add("@bankID", fcc.getBankID());
                                oleDbCommand1.Parameters.Add("@bankDate", noteDate.Substring(0, 6));
                                oleDbCommand1.Parameters.Add("@bankWeek", weekNum.ToString());
                                oleDbCommand1.Parameters.Add("@bankMoney", fcc.getCardCashMoney() + fcc.getCarCashPayMoneyI());
                                money = 1;
                                oleDbCommand1.Parameters.Add("@bankType", money);
                                oleDbCommand1.Parameters.Add("@bankMemo", "카드 현금 서비스 입금");
                                oleDbCommand1.Parameters.Add("@bankDateDay", noteDate.Substring(6, 2));
                                oleDbCommand1.Parameters.Add("@treeID", iAccountID);

                                oleDbCommand1.ExecuteNonQuery();

                                oleDbCommand1.Dispose();
                            }

                            // Row 1 is set to show a credit-card cash service: paytype 1, notepay
                            // 5, label 카드현금 and payposition 0.
                            dw_list.SetItemDouble(1, "paytype", 1);
                            dw_list.SetItemDouble(1, "notepay", 5);
                            dw_list.SetItemString(1, "noteMemo", "신용 카드 현금 서비스");
                            if (dw_list.DataWindowObject != "dw_bankinput" && is_selectedItem != "적금" && is_selectedItem != "펀드") {
                                dw_list.SetItemDouble(1, "payposition", 0);
                            }
                            dw_list.SetItemString(1, "paymonthtext", "카드현금");

                            // The main note row goes under the selected tree node
                            // (il_selectedNode). It stores cash plus fee as noteValue, with
                            // payType 5, payMonth 1 and payPosition 0, and takes its dates from
                            // the grid.
                            sqlData = " insert ";
                            sqlData += "	into noteDetail ";
                            sqlData += "		(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, cardID, payMonth, payPosition, noteMemoAuto) ";
                            sqlData += "	values ";
                            sqlData += "		(@nodeID, @noteMemo, @noteDate, @noteValue, @payType, @payID, @noteDateDay, @noteEval, @payDate, @payDateDay, @noteWeek, @cardID, @payMonth, @payPosition, @noteMemoAuto) ";

                            oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                            oleDbCommand1.Parameters.Add("@nodeID", il_selectedNode);
                            tmpstr = " ";
                            oleDbCommand1.Parameters.Add("@noteMemo", dw_list.GetItemString(1, "noteMemo"));
                            oleDbCommand1.Parameters.Add("@noteDate", dw_list.GetItemString(1, "noteDate").Substring(0, 6));
                            oleDbCommand1.Parameters.Add("@noteValue", fcc.getCardCashMoney() + fcc.getCarCashPayMoneyI());

                            // The grid shows only the cash amount, while the stored noteValue
                            // above also includes the fee.
                            dw_list.SetItemDouble(1, "noteValue", fcc.getCardCashMoney());
                            money = 5;
                            oleDbCommand1.Parameters.Add("@payType", money);
                            money = 0;
                            oleDbCommand1.Parameters.Add("@payID", money);
                            oleDbCommand1.Parameters.Add("@noteDateDay", dw_list.GetItemString(1, "noteDate").Substring(6, 2));
                            oleDbCommand1.Parameters.Add("@noteEval", dw_list.GetItemDouble(1, "noteEval"));
                            oleDbCommand1.Parameters.Add("@payDate", dw_list.GetItemString(1, "payDate").Substring(0, 6));
                            oleDbCommand1.Parameters.Add("@payDateDay", dw_list.GetItemString(1, "payDate").Substring(6, 2));
                            oleDbCommand1.Parameters.Add("@noteWeek", weekNum.ToString());
                            oleDbCommand1.Parameters.Add("@cardID", dw_list.GetItemDouble(1, "cardid").ToString());
                            money = 1;
                            oleDbCommand1.Parameters.Add("@payMonth", money);
                            money = 0;
                            oleDbCommand1.Parameters.Add("@payPosition", money);
                            dw_list.SetItemDouble(1, "payposition", money);
                            oleDbCommand1.Parameters.Add("@noteMemoAuto", money);

                            // If this insert fails, the provider's message is shown, the command
                            // is disposed, the connection is closed and the handler returns.
                            try {
                                oleDbCommand1.ExecuteNonQuery();
                            }
                            catch (Exception e33) {
                                MessageBox.Show(e33.Message);
                                oleDbCommand1.Dispose();
                                oleDbConnection1.Close();
                                return;
                            }

                            oleDbCommand1.Dispose();

                            sqlData = " select ";
                            sqlData += "		max(noteID) ";
                            sqlData += "	from ";
                            sqlData += "		noteDetail";
                            oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                            // The new note's key is written into row 1, and the row is marked 'N'
                            // as already stored.
                            iAccountID = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
                            dw_list.SetItemDouble(1, "noteid", iAccountID);
                            dw_list.SetItemString(1, "row_status", "N");
                            oleDbCommand1.Dispose();

                            // This is the bank account the card is settled from. It becomes the
                            // bankID of the payment row if one has to be created.
                            sqlData = " select ";
                            sqlData += "		bankid ";
                            sqlData += "	from ";
                            sqlData += "		cardTable ";
                            sqlData += "	where ";
                            sqlData += "		cardid = " + dw_list.GetItemDouble(1, "cardid").ToString();
                            oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                            long cardBankID = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
                            oleDbCommand1.Dispose();

                            // Looks for a bankDetail row already recorded for this card on the
                            // same pay date. If several match, the last one read is used.
                            sqlData = " select ";
                            sqlData += "		bankDetailID ";
                            sqlData += "	from ";
                            sqlData += "		bankDetail ";
                            sqlData += "	where ";
                            sqlData += "		cardid = " + dw_list.GetItemDouble(1, "cardid").ToString();
                            sqlData += "		and bankDateDay = @bankDateDay";
                            sqlData += "		and bankDate = @bankDate";
                            oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                            oleDbCommand1.Parameters.Add("@bankDateDay", dw_list.GetItemString(1, "payDate").Substring(6, 2));
                            oleDbCommand1.Parameters.Add("@bankDate", dw_list.GetItemString(1, "payDate").Substring(0, 6));
                            oleDbDataReader1 = oleDbCommand1.ExecuteReader();
                            tmpstr = "";
                            total = 0;
                            while (oleDbDataReader1.Read()) {
                                oindex = oleDbDataReader1.GetInt32(0);
                                tmpstr = oindex.ToString();
                            }
                            oleDbDataReader1.Close();
                            oleDbCommand1.Dispose();

                            // An empty result means there is no existing payment row, and -99
                            // stands for that case below.
                            if (tmpstr.Trim().Equals("")) {
                                total = -99;
                            }
                            else {
                                total = Convert.ToInt64(tmpstr);
                            }

                            sqlData = " select ";
                            sqlData += "		cardMemo ";
                            sqlData += "	from ";
                            sqlData += "		cardTable ";
                            sqlData += "	where ";
                            sqlData += "		cardid = " + dw_list.GetItemDouble(1, "cardid").ToString();
                            oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                            // cardMemo is used as the card's display name in the payment memo.
                            cardname = oleDbCommand1.ExecuteScalar().ToString();
                            oleDbCommand1.Dispose();

                            nYear = Convert.ToInt32(dw_list.GetItemString(1, "paydate").Substring(0, 4));
                            nMonth = Convert.ToInt32(dw_list.GetItemString(1, "paydate").Substring(4, 2));
                            nDay = Convert.ToInt32(dw_list.GetItemString(1, "paydate").Substring(6, 2));
                            // The pay date is parsed again so its weekday can supply bankWeek for
                            // the payment row.
                            DateTime tmptime = new DateTime(nYear, nMonth, nDay);

                            // With no payment row yet, a new debit (bankType 2) is added on the
                            // pay date for cash plus fee.
                            if (total < 0) {
                                limitTo = fcc.getCardCashMoney() + fcc.getCarCashPayMoneyI();

                                //통장 출력
                                sqlData = " insert ";
                                sqlData += "	into bankDetail ";
                                sqlData += "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID, cardid) ";
                                sqlData += "	values ";
                                sqlData += "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID, cardid) ";

                                oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                                oleDbCommand1.Parameters.Add("@bankID", cardBankID);
                                oleDbCommand1.Parameters.Add("@bankDate", dw_list.GetItemString(1, "payDate").Substring(0, 6));
                                oleDbCommand1.Parameters.Add("@bankWeek", getWeek(tmptime.DayOfWeek.ToString()).ToString());
                                oleDbCommand1.Parameters.Add("@bankMoney", limitTo);
                                oleDbCommand1.Parameters.Add("@bankType", 2);
                                // The memo prefix depends on paytype. In this path paytype was set
                                // to 1 above, so the prefix is [신용카드] and treeID is -1.
                                if (dw_list.GetItemDouble(1, "paytype") == -1) {
                                    tmpstr = "[직불카드]";
                                }
                                else if (dw_list.GetItemDouble(1, "paytype") == -2) {
                                    tmpstr = "[체크카드]";
                                }
                                else {
                                    tmpstr = "[신용카드]";
                                }

                                tmpstr = tmpstr + " <" + cardname + "> 결제금";

                                oleDbCommand1.Parameters.Add("@bankMemo", tmpstr);
                                oleDbCommand1.Parameters.Add("@bankDateDay", dw_list.GetItemString(1, "payDate").Substring(6, 2));
                                if (dw_list.GetItemDouble(1, "paytype") == -1 || dw_list.GetItemDouble(1, "paytype") == -2) {
                                    oleDbCommand1.Parameters.Add("@treeID", iAccountID);
                                }
                                else {
                                    oleDbCommand1.Parameters.Add("@treeID", -1);
                                }
                                oleDbCommand1.Parameters.Add("@cardid", dw_list.GetItemDouble(1, "cardid"));

                                oleDbCommand1.ExecuteNonQuery();

                                oleDbCommand1.Dispose();
                            }
                            else {
                                // An existing payment row for the same card and pay date gets cash
                                // plus fee added to its bankMoney, and its n_share is set to 'U'.
                                limitTo = fcc.getCardCashMoney() + fcc.getCarCashPayMoneyI();
                                sqlData = " update ";
                                sqlData += "		bankDetail ";
                                sqlData += " set ";
                                sqlData += "		n_share = 'U', ";
                                sqlData += "		bankMoney = bankMoney + " + limitTo.ToString();
                                sqlData += "	where ";
                                sqlData += "		bankDetailID = " + total.ToString();
                                oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                                oleDbCommand1.ExecuteNonQuery();
                                oleDbCommand1.Dispose();
                            }

                            money = 3;

                            // The card id and name are written again under ib_resetChk, so their
                            // events are ignored and row 1 keeps the chosen card.
                            ib_resetChk = true;
                            dw_list.SetItemDouble(1, "cardid", limitFrom);
                            oindex = ial_cardIDList.IndexOf(Convert.ToInt32(limitFrom), 0);
                            tmpstr = (string)ial_cardNameList[oindex];
                            dw_list.SetItemString(1, "cardname", tmpstr);

                            ib_resetChk = true;
                            dw_list.SetItemString(1, "row_status", "N");
                            ib_resetChk = false;

                            dw_list.SetColumn("noteMemo");
                            dw_list.AcceptText();
                            // Refresh redraws the grid after all the row 1 changes.
                            dw_list.Refresh();

                            ib_resetChk = false;
                            ((uc_easyNote)(this.Parent)).fireMakeUCmainStatusEvent();
                            System.Windows.Forms.MessageBox.Show("현금 서비스 내역을 저장했습니다.",
                                "알림", System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Asterisk);

                            // As in the bank branches, the unsaved-work flag is left true only if
                            // some row is still 'I' or 'U'.
                            ib_dwSave = false;
                            if (dw_list.FindRow("row_status = 'I' or row_status = 'U'", 1, dw_list.RowCount) > 0) {
                                ib_dwSave = true;
                            }
                        }
                        else {
                            // Cancelled cash service: the pending row is removed.
                            dw_list.DeleteRow(1);
                        }
                        oleDbConnection1.Close();
                        // 현금 서비스는 이미 저장되어 'N' 이다. 아래에서 'U' 가 되면 저장시 결제금에 다시 더해진다.
                        return;
                    }

                    // Payment types 0, 1 and 2 settle on the note date, with paytype 0.
                    // payposition is cleared except in the income view, the bank view and the 적금
                    // and 펀드 items.
                    if (e.Data == "0" || e.Data == "1" || e.Data == "2") {
                        if (dw_list.DataWindowObject != "dw_bankinput" && is_selectedItem != "적금" && is_selectedItem != "펀드") {
                            dw_list.SetItemString(e.RowNumber, "paydate_short", dw_list.GetItemString(e.RowNumber, "notedate_short"));
                        }
                        dw_list.SetItemString(e.RowNumber, "paydate", dw_list.GetItemString(e.RowNumber, "notedate"));
                        dw_list.SetItemDouble(e.RowNumber, "paytype", 0);
                        if (dw_list.DataWindowObject != "dw_noteincomeinput" && dw_list.DataWindowObject != "dw_bankinput" && is_selectedItem != "적금" && is_selectedItem != "펀드") {
                            dw_list.SetItemDouble(e.RowNumber, "payposition", 0);
                        }
                    }

                    // Type 6 sets paytype 1 and the 충전 label, then moves focus to cardname. The
                    // cardname branch below then checks that the chosen card is rechargeable.
                    if (e.Data == "6") {
                        dw_list.SetItemDouble(e.RowNumber, "paytype", 1);
                        if (dw_list.DataWindowObject != "dw_bankinput" && is_selectedItem != "적금" && is_selectedItem != "펀드") {
                            dw_list.SetItemDouble(e.RowNumber, "payposition", 0);
                        }
                        dw_list.SetItemString(e.RowNumber, "paymonthtext", "충전");
                        dw_list.SetColumn("cardname");
                    }

                    // Type 3 starts as a lump-sum card payment. Picking a card later replaces
                    // paytype and the pay date with values based on that card.
                    if (e.Data == "3") {
                        dw_list.SetItemDouble(e.RowNumber, "paytype", 1);
                        if (dw_list.DataWindowObject != "dw_bankinput" && is_selectedItem != "적금" && is_selectedItem != "펀드") {
                            dw_list.SetItemDouble(e.RowNumber, "payposition", 0);
                        }
                        dw_list.SetItemString(e.RowNumber, "paymonthtext", "일시불");
                    }

                    // Type 4 only changes payposition and the 클릭 label, and only in views where
                    // those columns are in use.
                    if (e.Data == "4") {
                        if (dw_list.DataWindowObject != "dw_bankinput" && is_selectedItem != "적금" && is_selectedItem != "펀드") {
                            dw_list.SetItemDouble(e.RowNumber, "payposition", 0);
                            dw_list.SetItemString(e.RowNumber, "paymonthtext", "클릭");
                        }
                    }
                }
            }
            // Picking a card by name stores its id. What happens next depends on the row's
            // notepay: 6 requires a rechargeable card, and 3 works out the card's pay date. Other
            // notepay values only get the id.
            if (e.ColumnName == "cardname") {
                ib_dwSave = true;
                int findIndex = -1;
                int cardid = -1;

                findIndex = ial_cardNameList.IndexOf(e.Data, 0);
                // The cast to int requires the list to hold int values. A name that is not found
                // gives index -1, and the indexer throws.
                cardid = (int)ial_cardIDList[findIndex];

                dw_list.SetItemDouble(e.RowNumber, "cardid", cardid);
                if (dw_list.GetItemDouble(e.RowNumber, "notepay") == 6) {
                    limitFrom = cardid;

                    // flgData records whether this branch has to open the connection. The
                    // connection is closed after the query either way.
                    if (oleDbConnection1.State == ConnectionState.Closed) {
                        flgData = true;
                    }

                    if (flgData) {
                        oleDbConnection1.Open();
                    }

                    sqlData = " select ";
                    sqlData += "		cardType ";
                    sqlData += "	from ";
                    sqlData += "		cardTable ";
                    sqlData += "	where ";
                    sqlData += "		cardid = " + limitFrom.ToString();
                    oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                    tmpstr = oleDbCommand1.ExecuteScalar().ToString();
                    oleDbCommand1.Dispose();
                    oleDbConnection1.Close();
                    // Only card type 9 counts as rechargeable. Any other type rejects the pick,
                    // clears cardname and cardid back to null and -1, and returns focus to
                    // cardname.
                    if (tmpstr != "9") {
                        System.Windows.Forms.MessageBox.Show("충전식 카드 유형을 설정하셨는데\r\n\r\n선택하신 카드는 충전식 카드가 아닙니다.\r\n\r\n카드를 다시 선택해주십시오.",
                            "알림", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                        e.Action = Sybase.DataWindow.ItemChangedAction.RejectAndAllowFocusChange;
                        dw_list.SetColumn("notevalue");
                        dw_list.SetItemNull(dw_list.CurrentRow, "cardname");
                        dw_list.SetItemDouble(dw_list.CurrentRow, "cardid", -1);
                        dw_list.SetColumn("cardname");
                        return;
                    }
                    if (dw_list.DataWindowObject != "dw_bankinput" && is_selectedItem != "적금" && is_selectedItem != "펀드") {
                        dw_list.SetItemDouble(e.RowNumber, "payposition", 1);
                    }
                    // A rechargeable card is charged on the note date, with paytype -3 and the 충전
                    // label.
                    dw_list.SetItemDouble(e.RowNumber, "paytype", -3);
                    dw_list.SetItemString(e.RowNumber, "paymonthtext", "충전");
                    dw_list.SetItemString(e.RowNumber, "paydate", dw_list.GetItemString(e.RowNumber, "notedate"));
                    if (dw_list.DataWindowObject != "dw_bankinput" && is_selectedItem != "적금" && is_selectedItem != "펀드") {
                        dw_list.SetItemString(e.RowNumber, "paydate_short", dw_list.GetItemString(e.RowNumber, "notedate_short"));
                    }
                }
                else if (dw_list.GetItemDouble(e.RowNumber, "notepay") == 3) {
                    limitFrom = cardid;

                    if (oleDbConnection1.State == ConnectionState.Closed) {
                        flgData = true;
                    }

                    if (flgData) {
                        oleDbConnection1.Open();
                    }

                    sqlData = " select ";
                    sqlData += "		cardType ";
                    sqlData += "	from ";
                    sqlData += "		cardTable ";
                    sqlData += "	where ";
                    sqlData += "		cardid = " + limitFrom.ToString();
                    oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                    tmpstr = oleDbCommand1.ExecuteScalar().ToString();
                    oleDbCommand1.Dispose();
                    // A rechargeable card (type 9) is refused for a normal card payment. The user
                    // is told to choose the recharge type instead.
                    if (tmpstr.Equals("9")) {
                        System.Windows.Forms.MessageBox.Show("선택하신 카드가 충전 카드입니다.\r\n\r\n충전 카드를 사용하시려면 [유형] 에서 [충전카드] 를 선택해주십시오.",
                            "알림", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                        e.Action = Sybase.DataWindow.ItemChangedAction.RejectAndAllowFocusChange;
                        dw_list.SetColumn("notevalue");
                        dw_list.SetItemNull(dw_list.CurrentRow, "cardname");
                        dw_list.SetItemDouble(dw_list.CurrentRow, "cardid", -1);
                        dw_list.SetColumn("cardname");
                        oleDbConnection1.Close();
                        return;
                    }

                    sqlData = " select ";
                    // The settings come from cardDateFrom and cardDateTo here, while the cash
                    // service uses cardCashFrom and cardCashTo. The cut-off is characters 1–2 of
                    // the first, and the offset code is the first character of the second.
                    sqlData += "		cardType, bankID, cardPayDay, cardDateFrom, cardDateTo, cardCompany ";
                    sqlData += "	from ";
                    sqlData += "		cardTable ";
                    sqlData += "	where ";
                    sqlData += "		cardid = " + limitFrom.ToString();
                    oleDbCommand1 = new OleDbCommand(sqlData, oleDbConnection1);
                    oleDbDataReader1 = oleDbCommand1.ExecuteReader();

                    while (oleDbDataReader1.Read()) {
                        cardType = oleDbDataReader1.GetInt32(0);
                        oleDbDataReader1.GetInt32(1);

                        if (cardType == 2) {
                            cardLimitPayDay = Convert.ToInt32(oleDbDataReader1.GetString(2));
                            limitTo = Convert.ToInt64(oleDbDataReader1.GetString(3).Substring(1, 2));
                            Convert.ToInt64(oleDbDataReader1.GetString(4).Substring(1, 2));
                            limitToValue = Convert.ToInt32(oleDbDataReader1.GetString(4).Substring(0, 1));
                        }
                    }
                    oleDbDataReader1.Close();
                    oleDbCommand1.Dispose();

                    oleDbConnection1.Close();

                    // Debit and check cards settle on the note date, with the same paytype and
                    // label values as in the cash-service branch.
                    if (cardType != 2) {
                        if (dw_list.DataWindowObject != "dw_bankinput" && is_selectedItem != "적금" && is_selectedItem != "펀드") {
                            dw_list.SetItemDouble(e.RowNumber, "payposition", 1);
                        }
                        if (cardType == 0) {
                            dw_list.SetItemDouble(e.RowNumber, "paytype", -1);
                            dw_list.SetItemString(e.RowNumber, "paymonthtext", "직불");
                        }
                        else {
                            dw_list.SetItemDouble(e.RowNumber, "paytype", -2);
                            dw_list.SetItemString(e.RowNumber, "paymonthtext", "체크");
                        }

                        dw_list.SetItemString(e.RowNumber, "paydate", dw_list.GetItemString(e.RowNumber, "notedate"));
                        if (dw_list.DataWindowObject != "dw_bankinput" && is_selectedItem != "적금" && is_selectedItem != "펀드") {
                            dw_list.SetItemString(e.RowNumber, "paydate_short", dw_list.GetItemString(e.RowNumber, "notedate_short"));
                        }
                    }
                    else {
                        // Credit cards get paytype 1 and the 일시불 label. The pay date then follows
                        // the cut-off and month-offset rule shown for the cash service.
                        dw_list.SetItemDouble(e.RowNumber, "paytype", 1);
                        if (dw_list.DataWindowObject != "dw_bankinput" && is_selectedItem != "적금" && is_selectedItem != "펀드") {
                            dw_list.SetItemDouble(e.RowNumber, "payposition", 0);
                        }
                        dw_list.SetItemString(e.RowNumber, "paymonthtext", "일시불");

                        nYear = Convert.ToInt32(dw_list.GetItemString(e.RowNumber, "notedate").Substring(0, 4));
                        nMonth = Convert.ToInt32(dw_list.GetItemString(e.RowNumber, "notedate_short").Substring(0, 2));
                        nDay = Convert.ToInt32(dw_list.GetItemString(e.RowNumber, "notedate_short").Substring(2, 2));

                        // Example: cut-off 25, code 0, note day 10 gives two months added. With
                        // code 1 the same note gives one month added.
                        if (limitTo > 1) {
                            if (nDay >= limitTo) {
                                if (limitToValue == 0) {
                                    nMonth = nMonth + 2;
                                }
                                else if (limitToValue == 1) {
                                    nMonth = nMonth + 2;
                                }
                                else {
                                    nMonth += 1;
                                }
                            }
                            else {
                                if (limitToValue == 0) {
                                    nMonth = nMonth + 2;
                                }
                                else if (limitToValue == 1) {
                                    nMonth += 1;
                                }
                            }
                        }
                        else {
                            if (limitToValue == 0) {
                                nMonth = nMonth + 2;
                            }
                            else if (limitToValue == 1) {
                                nMonth += 1;
                            }
                        }
                        if (nMonth == 13) {
                            nMonth = 1;
                            nYear++;
                        }
                        else if (nMonth == 14) {
                            nMonth = 2;
                            nYear++;
                        }

                        cardFromDate = nYear.ToString();

                        if (nMonth < 10) {
                            cardFromDate = cardFromDate + "0" + nMonth.ToString();
                        }
                        else {
                            cardFromDate += nMonth.ToString();
                        }

                        if (cardLimitPayDay < 10) {
                            cardFromDate = cardFromDate + "0" + cardLimitPayDay.ToString();
                        }
                        else {
                            cardFromDate += cardLimitPayDay.ToString();
                        }
                        // The built pay date is passed through checkDateByHoliday before it is
                        // stored in paydate and, where used, paydate_short.
                        cardFromDate = checkDateByHoliday(cardFromDate);

                        dw_list.SetItemString(e.RowNumber, "paydate", cardFromDate);
                        if (dw_list.DataWindowObject != "dw_bankinput" && is_selectedItem != "적금" && is_selectedItem != "펀드") {
                            dw_list.SetItemString(e.RowNumber, "paydate_short", cardFromDate.Substring(4, 4));
                        }
                        if (dw_list.DataWindowObject != "dw_bankinput" && is_selectedItem != "적금" && is_selectedItem != "펀드") {
                            dw_list.SetItemDouble(e.RowNumber, "payposition", 1);
                        }
                        dw_list.SetItemDouble(e.RowNumber, "paytype", 1);
                    }
                }
            }

            int iindex = -1, ibankid = -1;
            // A bank picked by name stores its id from the matching position in ial_bankIDList. A
            // name not in the list makes the indexer throw.
            if (e.ColumnName == "bankname") {
                iindex = ial_bankNameList.IndexOf(e.Data, 0);
                ibankid = (int)ial_bankIDList[iindex];

                dw_list.SetItemDouble(e.RowNumber, "bankid", ibankid);
            }

            // Any edit that gets this far marks the current row 'U' so the save logic treats it as
            // changed. New 'I' rows keep their status. The first two checks keep GetItemString
            // from running when the grid is empty or has no current row.
            if (dw_list.RowCount > 0 && dw_list.CurrentRow > 0 && dw_list.GetItemString(dw_list.CurrentRow, "row_status") != "I") {
                dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
            }
        }
    }
}
