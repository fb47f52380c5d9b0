/*
 * Writes the rows edited in the dw_list grid back to the OLE DB database from a single method,
 * saveDW1. It first validates the rows and returns with a notice at the first bad one, then
 * replays the grid's Delete buffer, then walks the live rows from last to first and inserts or
 * updates each one according to its row_status code. A note lives in noteDetail; when it is paid
 * from a bank account it owns a bankDetail row whose treeID equals its noteID, and when it is a
 * card charge its amount is folded into a card payment row in bankDetail, found by card and pay
 * date or by treeID. Removals are logged in deletedNoteID, every bankDetail update sets n_share to
 * 'U', and noteDetail rows whose n_share was 'N' become 'U'. Each statement runs on its own
 * command with no enclosing transaction, so the order of statements inside a branch is what keeps
 * noteDetail and bankDetail consistent. At the end the connection is closed, every row_status is
 * reset to N and the grid is reloaded.
 */
namespace valteRen {
    
    
    public partial class uc_treeInput : System.Windows.Forms.UserControl {
        
        /// <summary>
        /// Takes no arguments and returns nothing. Every early return happens in the validation
        /// phase, before the connection is touched, so a rejected save leaves the database
        /// unchanged. The branch a row takes depends on dw_list.DataWindowObject, on
        /// is_selectedItem (dw_bankinput and the 적금 and 펀드 items share a bank-only path), on the
        /// row's notepay code and, for updates, on its o_notepay code. The control must sit inside
        /// a uc_easyNote, because the last steps cast Parent to that type; any other parent makes
        /// that cast throw after the data has already been written.
        /// </summary>
        private void saveDW1() {
            string sql;
            // Scratch text that later holds each row's row_status code, and on the card-reversal
            // update paths the stored payDate plus payDateDay read back from noteDetail.
            string sql_nodeid = "";
            // Starts each row as a single space that stands in for a blank memo, and is also
            // overwritten with the last bankDetailID text a reader returned and with the card
            // payment memo being built, so its value depends on how far into a row's branch the
            // code has run.
            string sql_illID = " ";
            string dateString = "";
            string photoFileName;
            string photoPath;
            int year;
            int i;
            int chkYear;
            int chkMonth;
            int chkDay;
            // Usually a payID read from noteDetail: a negative value ties an installment part to
            // the note whose noteID is its absolute value. On the card-reversal update paths it
            // holds the note's stored cardid instead.
            int tmp_monthCount = 0;
            int tmp_sum = 0;
            System.DateTime dt;
            System.DateTime dtPayDate;
            long tmp_count = 0;
            long tmp_count2 = 0;
            long tmp_count3 = 0;
            // chk_bankid is the bank account (cardTable.bankid) that pays the card being handled;
            // a newly inserted card payment row is booked to that account.
            long chk_bankid = 0;
            // chk_bankdetailid is the bankDetailID of the card payment row found for a charge, -99
            // when the lookup returns nothing, or -1/-2 forced for paytype -1/-2 on the insert
            // path; any negative value means a new payment row is inserted rather than an existing
            // one increased.
            long chk_bankdetailid = 0;
            long lngnoteid = 0;
            // chk_lngid is never reassigned in this method, so every noteDetail insert here passes
            // payID 0.
            long chk_lngid = 0;
            // d_chk is 0 between uses, and that 0 is the bankID stored for an income or cash row
            // with no bank chosen. Each insert sets it to 1 only for the noteMemoAuto parameter
            // and puts it back to 0 right after; that reset is what keeps the next row's bankID
            // fallback at 0.
            double d_chk = 0;
            bool bo_con = false;
            // bo_failed is set only when an installment-card noteDetail insert throws; it
            // suppresses the final success notice, while the other rows are still saved and the
            // grid is still reloaded.
            bool bo_failed = false;
            int int_chk;
            // Acquaintance text for the current row, with apostrophes removed and blank turned
            // into a single space, so it can sit inside quoted SQL and is never empty; it keeps
            // its empty initial value for grids that do not compute it.
            string acquaintance = "";
            // Commits the value still being edited in the active cell into the row buffer, so the
            // validation and the SQL below read what the user typed last instead of the previous
            // cell value.
            this.dw_list.AcceptText();
            // Income and cash grids: a row whose notepay is 1 must have a bank chosen (bankname
            // not null). The first offending row aborts the whole save with a notice, before any
            // database work has been done.
            if (((dw_list.DataWindowObject == "dw_noteincomeinput") 
                        || (dw_list.DataWindowObject == "dw_noteinput_cash"))) {
                // DataWindow rows are numbered from 1 to RowCount, hence the i < RowCount + 1
                // bound used by the forward row loops here.
                for (i = 1; (i < (dw_list.RowCount + 1)); i++) {
                    if ((((dw_list.GetItemDouble(i, "notepay") == 1) 
                                && dw_list.IsItemNull(i, "bankname")))) {
                        System.Windows.Forms.MessageBox.Show("유형이 통장인데 은행(통장)을\r\n선택하지않은 내역이 있습니다.\r\n\r\n확인후 다시 저장하십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                }
            }
            // Bank mode (dw_bankinput, or is_selectedItem 적금 or 펀드): every row needs a bank
            // whatever its notepay, because each row is written straight into bankDetail with its
            // bankid.
            if ((((dw_list.DataWindowObject == "dw_bankinput") 
                        || (((is_selectedItem == "적금") 
                            || (is_selectedItem == "펀드")))))) {
                for (i = 1; (i < (dw_list.RowCount + 1)); i++) {
                    if (dw_list.IsItemNull(i, "bankname")) {
                        System.Windows.Forms.MessageBox.Show("은행(통장)을 선택하지않은 내역이 있습니다.\r\n\r\n확인후 다시 저장하십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                }
            }
            // The update statements further down splice noteMemo into single-quoted SQL literals,
            // where an apostrophe would end the literal early; rejecting any memo that contains
            // one keeps those statements well formed. The check runs over all rows, not only
            // inserted or changed ones, so an untouched row with an apostrophe also blocks the
            // save.
            for (i = 1; (i < (dw_list.RowCount + 1)); i++) {
                if ((dw_list.GetItemString(i, "noteMemo").IndexOf("\'") > -1)) {
                    System.Windows.Forms.MessageBox.Show("상세 설명에는 작음 따옴표(\')를 입력하지마십시오.\r\n\r\n확인후 다시 저장하십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // Expense grids (dw_noteinput and dw_noteinput2) check each row against its notepay
            // code: 2 and 1 need a bank, any code above 2 needs a card, and code 4 also needs a
            // paytype of at least 2, so notepay 4 with paytype 1 is refused. The first failure
            // wins and the method returns without saving anything.
            if ((((dw_list.DataWindowObject == "dw_noteinput") 
                        || (dw_list.DataWindowObject == "dw_noteinput2")))) {
                for (i = 1; (i < (dw_list.RowCount + 1)); i++) {
                    if ((((dw_list.GetItemDouble(i, "notepay") == 2) 
                                && dw_list.IsItemNull(i, "bankname")))) {
                        // Selects and scrolls to the offending row before the modal notice
                        // appears, so the user can see which row the message is about.
                        dw_list.SetRow(i);
                        dw_list.ScrollToRow(i);
                        // The notice starts with the 1-based row number and the trimmed notedate
                        // and notememo of that row, followed by a fixed explanation, so the row
                        // can be found again after the box is closed.
                        System.Windows.Forms.MessageBox.Show((i 
                                        + ("번째 줄의 " 
                                        + (dw_list.GetItemString(i, "notedate").Trim() 
                                        + (" 일자 \'" 
                                        + (dw_list.GetItemString(i, "notememo").Trim() + "\' 자료에서 통장 출금인데 통장을 선택하지않은 내역이 있습니다." + '\r' + '\n' + '\r' + '\n' + "확인후 다시 저장하십시오."))))), "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                    // Same notice for a deposit row (notepay 1) with no bank chosen; the
                    // withdrawal check above runs first, so a row can only fail one of them.
                    if ((((dw_list.GetItemDouble(i, "notepay") == 1) 
                                && dw_list.IsItemNull(i, "bankname")))) {
                        dw_list.SetRow(i);
                        dw_list.ScrollToRow(i);
                        System.Windows.Forms.MessageBox.Show((i 
                                        + ("번째 줄의 " 
                                        + (dw_list.GetItemString(i, "notedate").Trim() 
                                        + (" 일자 \'" 
                                        + (dw_list.GetItemString(i, "notememo").Trim() + "\' 자료에서 통장 입금인데 통장을 선택하지않은 내역이 있습니다." + '\r' + '\n' + '\r' + '\n' + "확인후 다시 저장하십시오."))))), "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                    // Codes above 2 are card codes here, including 6, so a card (cardname) must be
                    // chosen; the card's id is what later ties the charge to its payment account.
                    if (((dw_list.GetItemDouble(i, "notepay") > 2) 
                                && dw_list.IsItemNull(i, "cardname"))) {
                        dw_list.SetRow(i);
                        dw_list.ScrollToRow(i);
                        System.Windows.Forms.MessageBox.Show((i 
                                        + ("번째 줄의 " 
                                        + (dw_list.GetItemString(i, "notedate").Trim() 
                                        + (" 일자 \'" 
                                        + (dw_list.GetItemString(i, "notememo").Trim() + "\' 자료에서 카드 유형인데 카드를 선택하지않은 내역이 있습니다." + '\r' + '\n' + '\r' + '\n' + "확인후 다시 저장하십시오."))))), "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                    // notepay 4 is rejected when paytype is below 2. paytype is stored as
                    // payMonth, and the values -1 and -2 are used further down as debit and check
                    // card markers, so those negatives also fail this test under code 4.
                    if (((dw_list.GetItemDouble(i, "notepay") == 4) 
                                && (dw_list.GetItemDouble(i, "paytype") < 2))) {
                        dw_list.SetRow(i);
                        dw_list.ScrollToRow(i);
                        System.Windows.Forms.MessageBox.Show((i 
                                        + ("번째 줄의 " 
                                        + (dw_list.GetItemString(i, "notedate").Trim() 
                                        + (" 일자 \'" 
                                        + (dw_list.GetItemString(i, "notememo").Trim() + "\' 자료에서 카드 할부인데 할부 기간을 설정하지않은 내역이 있습니다." + '\r' + '\n' + '\r' + '\n' + "확인후 다시 저장하십시오."))))), "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                }
            }
            // bo_con records whether the connection was closed on entry so that it is opened only
            // then; the close at the end of the method runs in either case.
            if ((this.oleDbConnection1.State == System.Data.ConnectionState.Closed)) {
                bo_con = true;
            }
            if (bo_con) {
                this.oleDbConnection1.Open();
            }
            // Deletions come first. Rows removed from the grid sit in the DataWindow Delete
            // buffer, numbered from 1 to DeletedCount, and every value in this loop is read from
            // that buffer with the last argument true, i.e. the value as first retrieved, so edits
            // made to a row before deleting it do not change which database rows are removed.
            for (i = 1; (i < (dw_list.DeletedCount + 1)); i++) {
                // noteID of the deleted row; in non-bank mode it names the noteDetail row, the
                // treeID of any linked bankDetail row and the id logged in deletedNoteID.
                tmp_count = ((long)(dw_list.GetItemDouble(i, "noteID", Sybase.DataWindow.DataBuffer.Delete, true)));
                // Non-bank mode: the deleted row is a note. Bank mode, handled in the else branch
                // further down, deletes by bankdetailid instead.
                if ((((dw_list.DataWindowObject != "dw_bankinput") 
                            && ((is_selectedItem != "적금") 
                            && (is_selectedItem != "펀드"))))) {
                    // For the expense grids the deleted row's notepay decides what else must go: 0
                    // and 6 own nothing outside noteDetail, 1 and 2 own a bankDetail row linked by
                    // treeID, and any other code is a card charge whose amount must be taken back
                    // out of its card payment row.
                    if (((dw_list.DataWindowObject == "dw_noteinput") 
                                || (dw_list.DataWindowObject == "dw_noteinput2"))) {
                        // Cash: the note row is all there is to remove.
                        if ((dw_list.GetItemDouble(i, "notepay", Sybase.DataWindow.DataBuffer.Delete, true) == 0)) {
                            tmp_count = ((long)(dw_list.GetItemDouble(i, "noteID", Sybase.DataWindow.DataBuffer.Delete, true)));
                            sql = " delete ";
                            sql = (sql + "		from noteDetail ");
                            sql = (sql + "	where ");
                            sql = (sql + ("		noteID = " + tmp_count + ""));
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                        }
                        else if ((dw_list.GetItemDouble(i, "notepay", Sybase.DataWindow.DataBuffer.Delete, true) == 6)) {
                            // Code 6 is removed like cash; the insert path below never creates a
                            // card payment row for code 6, so there is no amount to subtract here.
                            tmp_count = ((long)(dw_list.GetItemDouble(i, "noteID", Sybase.DataWindow.DataBuffer.Delete, true)));
                            sql = " delete ";
                            sql = (sql + "		from noteDetail ");
                            sql = (sql + "	where ");
                            sql = (sql + ("		noteID = " + tmp_count + ""));
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                        }
                        else if (((dw_list.GetItemDouble(i, "notepay", Sybase.DataWindow.DataBuffer.Delete, true) == 1) 
                                    || (dw_list.GetItemDouble(i, "notepay", Sybase.DataWindow.DataBuffer.Delete, true) == 2))) {
                            // 통장
                            sql = " delete ";
                            // Bank codes 1 and 2: the linked bankDetail row is removed first, then
                            // logged in deletedNoteID, and the note row last.
                            sql = (sql + "		from bankDetail ");
                            sql = (sql + "	where ");
                            sql = (sql + ("		treeID = " + tmp_count + ""));
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            // The logged id is the note's id, which is also the treeID of the
                            // bankDetail row just removed; chk 'bankDetail' tags it as a bank
                            // entry.
                            sql = " insert into deletedNoteID ";
                            sql = (sql + "		(noteID, chk) ");
                            sql = (sql + "	values ");
                            sql = (sql + ("		(" + tmp_count + ", \'bankDetail\') "));
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            // Note row goes last, after its bank row and the log entry.
                            sql = " delete ";
                            sql = (sql + "		from noteDetail ");
                            sql = (sql + "	where ");
                            sql = (sql + ("		noteID = " + tmp_count + ""));
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                        }
                        else {
                            // Card charge: the note's stored amount and payID are read before its
                            // row is deleted, because both are needed afterwards and cannot be
                            // read once it is gone. tmp_count3 starts at -99, the marker for 'no
                            // payment row found'.
                            tmp_count3 = -99;
                            sql = " select ";
                            sql = (sql + "		noteValue ");
                            sql = (sql + "	from ");
                            sql = (sql + "		noteDetail ");
                            sql = (sql + "	where ");
                            sql = (sql + ("		noteID = " + tmp_count + ""));
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            // tmp_count2 is the note's stored noteValue, the amount later taken
                            // out of the card payment row. The value goes through its text form,
                            // so the note must exist and hold a whole number within Int32 range.
                            tmp_count2 = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            tmp_count = System.Convert.ToInt64(dw_list.GetItemDouble(i, "noteid", Sybase.DataWindow.DataBuffer.Delete, true));
                            tmp_monthCount = 0;
                            // payID is read next, also before the delete below.
                            sql = " select ";
                            sql = (sql + "		payID ");
                            sql = (sql + "	from ");
                            sql = (sql + "		noteDetail ");
                            sql = (sql + "	where ");
                            sql = (sql + ("		noteID = " + tmp_count + ""));
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            // payID of the note; a negative value marks one part of an installment
                            // whose summary note has noteID equal to the absolute value.
                            tmp_monthCount = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString().Trim());
                            this.oleDbCommand1.Dispose();
                            // Deleting the note now means the sum below covers only the parts that
                            // remain.
                            sql = " delete ";
                            sql = (sql + "		from noteDetail ");
                            sql = (sql + "	where ");
                            sql = (sql + ("		noteID = " + tmp_count + ""));
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            // Installment part: the summary is recomputed from the remaining
                            // parts. Example: three parts of 30000 share payID -500; deleting one
                            // leaves a sum of 60000, written as the noteValue of note 500.
                            // Deleting the last part makes the sum NULL, whose ToString() is
                            // empty, so the conversion throws, the catch sets 0 and note 500 is
                            // deleted.
                            if ((tmp_monthCount < 0)) {
                                // 할부금
                                sql = " select ";
                                // Sums every row still carrying the same negative payID.
                                sql = (sql + "		sum (noteValue) ");
                                sql = (sql + "	from ");
                                sql = (sql + "		noteDetail ");
                                sql = (sql + "	where ");
                                sql = (sql + ("		payID = " + tmp_monthCount + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                // Any failure to read a number here, including the empty result of
                                // a sum over no rows, is treated as zero.
                                try {
                                    tmp_sum = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString().Trim());
                                }
                                catch (System.Exception ex) {
                                    string mm = ex.Message;
                                    tmp_sum = 0;
                                }
                                this.oleDbCommand1.Dispose();
                                // Turns the negative payID into the summary note's noteID, e.g.
                                // -500 becomes 500.
                                tmp_monthCount = (-1 * tmp_monthCount);
                                // A non-zero sum rewrites the summary note's noteValue; that note
                                // is found by noteID, not by payID.
                                if ((tmp_sum != 0)) {
                                    sql = " update ";
                                    sql = (sql + "		noteDetail ");
                                    sql = (sql + "	set ");
                                    sql = (sql + ("		noteValue = " + tmp_sum + ""));
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		noteID = " + tmp_monthCount + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                }
                                else {
                                    // No parts left: the summary note is removed. A failure of
                                    // this delete is shown to the user and the save carries on
                                    // with the next steps.
                                    sql = " delete ";
                                    sql = (sql + "		from noteDetail ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		noteID = " + tmp_monthCount + ""));
                                    try {
                                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                        this.oleDbCommand1.ExecuteNonQuery();
                                        this.oleDbCommand1.Dispose();
                                    }
                                    catch (System.Exception err) {
                                        System.Windows.Forms.MessageBox.Show(err.Message);
                                    }
                                }
                            }
                            // Reads cardType from cardTable for the deleted row's cardid. It
                            // decides how the payment row is looked up: by card and pay date for
                            // type 2, by treeid equal to the note id for any other type.
                            sql = " select ";
                            sql = (sql + "\t\tcardType ");
                            sql = (sql + " from ");
                            sql = (sql + "\t\tcardTable ");
                            sql = (sql + " where ");
                            sql = (sql + ("\t\tcardid = " 
                                        + (dw_list.GetItemDouble(i, "cardid", Sybase.DataWindow.DataBuffer.Delete, true).ToString() + "")));
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            tmp_count3 = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            // o_payDate is an eight-digit yyyyMMdd string: Substring(6, 2) is
                            // matched against bankDateDay and Substring(0, 6) against bankDate,
                            // both taken from the Delete buffer like the card id.
                            if ((tmp_count3 == 2)) {
                                sql = " select ";
                                sql = (sql + "		bankDetailID ");
                                sql = (sql + " 	 from ");
                                sql = (sql + "		bankDetail ");
                                sql = (sql + "	where ");
                                sql = (sql + ("		cardid = " 
                                            + (dw_list.GetItemDouble(i, "cardid", Sybase.DataWindow.DataBuffer.Delete, true).ToString() + "")));
                                sql = (sql + ("		and bankDateDay = \'" 
                                            + (dw_list.GetItemString(i, "o_payDate", Sybase.DataWindow.DataBuffer.Delete, true).Substring(6, 2) + ("\'" + ""))));
                                sql = (sql + ("		and bankDate = \'" 
                                            + (dw_list.GetItemString(i, "o_payDate", Sybase.DataWindow.DataBuffer.Delete, true).Substring(0, 6) + ("\'" + ""))));
                            }
                            else {
                                // Other card types: the payment row is the one whose treeid is the
                                // deleted note's id.
                                sql = " select ";
                                sql = (sql + "		bankDetailID ");
                                sql = (sql + " 	 from ");
                                sql = (sql + "		bankDetail ");
                                sql = (sql + "	where ");
                                sql = (sql + ("		treeid = " + tmp_count + ""));
                            }
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            // The reader loop keeps only the last bankDetailID returned; with no
                            // match sql_illID stays empty. GetInt32 requires the id column to be a
                            // 32-bit integer.
                            this.oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
                            sql_illID = "";
                            while (this.oleDbDataReader1.Read()) {
                                int_chk = this.oleDbDataReader1.GetInt32(0);
                                sql_illID = int_chk.ToString();
                            }
                            // The reader is closed before the next command runs on the same
                            // connection.
                            this.oleDbDataReader1.Close();
                            this.oleDbCommand1.Dispose();
                            // An empty result maps to -99, meaning no payment row was found.
                            if ((sql_illID.Trim() == "")) {
                                tmp_count3 = -99;
                            }
                            else {
                                tmp_count3 = System.Convert.ToInt64(sql_illID);
                            }
                            // No payment row: the user is told to check the card payment in the
                            // paying account, and the note stays deleted.
                            if ((tmp_count3 == -99)) {
                                System.Windows.Forms.MessageBox.Show("카드 내역 삭제중 문제가 발생했습니다.\r\n\r\n결제 통장에 생성된 카드 결제금을 확인해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            }
                            else {
                                // Subtracts the note's amount from the payment row and marks the
                                // row n_share 'U'. Example: a payment row of 80000 that holds this
                                // 30000 charge drops to 50000.
                                sql = " update ";
                                sql = (sql + "		bankDetail ");
                                sql = (sql + " set ");
                                sql = (sql + "		 n_share = \'U\', ");
                                sql = (sql + "		bankMoney = bankMoney - " + tmp_count2 + "");
                                sql = (sql + "	where ");
                                sql = (sql + ("		bankDetailID = " + tmp_count3 + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                                // The balance is read back after the subtraction to decide whether
                                // the payment row should go.
                                sql = " select ";
                                sql = (sql + "		bankMoney ");
                                sql = (sql + "	 from ");
                                sql = (sql + "		bankDetail ");
                                sql = (sql + "	where ");
                                sql = (sql + ("		bankDetailID = " + tmp_count3 + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                tmp_count2 = System.Convert.ToInt64(this.oleDbCommand1.ExecuteScalar().ToString());
                                this.oleDbCommand1.Dispose();
                                // Only an exact 0 deletes, e.g. 30000 minus 30000; any other
                                // balance, including a negative one, keeps the row.
                                if ((tmp_count2 == 0)) {
                                    sql = " delete ";
                                    sql = (sql + "		from bankDetail ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		bankDetailID = " + tmp_count3 + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    // The removed payment row is logged by its bankDetailID with
                                    // chk 'bankDetail'.
                                    sql = " insert into deletedNoteID ";
                                    sql = (sql + "		(noteID, chk) ");
                                    sql = (sql + "	values ");
                                    sql = (sql + ("		(" + tmp_count3 + ", \'bankDetail\') "));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                }
                            }
                        }
                    }
                    else {
                        // Other grids (dw_noteincomeinput, dw_noteinput_cash, dw_noteinput_auto
                        // and any other non-bank grid): only a deposit note (notepay 1) with a
                        // positive bankid owns a bank row; that row is removed and logged before
                        // the note.
                        tmp_count = ((long)(dw_list.GetItemDouble(i, "noteID", Sybase.DataWindow.DataBuffer.Delete, true)));
                        if ((dw_list.GetItemDouble(i, "notepay", Sybase.DataWindow.DataBuffer.Delete, true) == 1)) {
                            chk_bankid = System.Convert.ToInt64(dw_list.GetItemDouble(i, "bankid", Sybase.DataWindow.DataBuffer.Delete, true));
                            if ((chk_bankid > 0)) {
                                sql = " delete ";
                                sql = (sql + "		from bankDetail ");
                                sql = (sql + "	where ");
                                sql = (sql + ("		treeID = " + tmp_count + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                                sql = " insert into deletedNoteID ";
                                sql = (sql + "		(noteID, chk) ");
                                sql = (sql + "	values ");
                                sql = (sql + ("		(" + tmp_count + ", \'bankDetail\') "));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                            }
                        }
                        // The note row itself is deleted on this branch whether or not a bank row
                        // was removed.
                        sql = " delete ";
                        sql = (sql + "		from noteDetail ");
                        sql = (sql + "	where ");
                        sql = (sql + ("		noteID = " + tmp_count + ""));
                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                    }
                    // Each deleted note in non-bank mode is logged here by its noteID, with chk
                    // left unset, whichever branch handled it above.
                    sql = " insert into deletedNoteID ";
                    sql = (sql + "		(noteID) ");
                    sql = (sql + "	values ");
                    sql = (sql + ("		(" + tmp_count + ") "));
                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                    this.oleDbCommand1.ExecuteNonQuery();
                    this.oleDbCommand1.Dispose();
                    // 증빙자료
                    if ((dw_list.GetItemDouble(i, "notephotono", Sybase.DataWindow.DataBuffer.Delete, true) > 0)) {
                        // photo 파일 정보 가져와서 photo에 삭제
                        photoFileName = "";
                        // A note with notephotono above 0 has an attached image: its file name is
                        // read from notePhotoTable, the table row is deleted, and the file is
                        // removed from the photo folder beside the executable.
                        sql = " select ";
                        sql = (sql + "		photoFileName ");
                        sql = (sql + "	from ");
                        sql = (sql + "		notePhotoTable ");
                        sql = (sql + "	where ");
                        sql = (sql + ("		notePhotoNo = " 
                                    + (dw_list.GetItemDouble(i, "notephotono", Sybase.DataWindow.DataBuffer.Delete, true).ToString() + "")));
                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                        // A failed name lookup is not fatal; the name stays empty and the table
                        // row is still deleted.
                        try {
                            photoFileName = this.oleDbCommand1.ExecuteScalar().ToString();
                        }
                        catch (System.Exception ex) {
                            string mm = ex.Message;
                        }
                        this.oleDbCommand1.Dispose();
                        // The notePhotoTable row is deleted whether or not the name lookup
                        // succeeded.
                        sql = " delete ";
                        sql = (sql + "		from notePhotoTable ");
                        sql = (sql + "	where ");
                        sql = (sql + ("		notePhotoNo = " 
                                    + (dw_list.GetItemDouble(i, "notephotono", Sybase.DataWindow.DataBuffer.Delete, true).ToString() + "")));
                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                        // The path is Application.StartupPath plus \photo\ plus the stored file
                        // name. File.Delete does not treat a missing file as an error, and any
                        // other failure is caught and dropped, so the save goes on.
                        photoPath = System.Windows.Forms.Application.StartupPath;
                        try {
                            System.IO.File.Delete((photoPath + ("\\photo\\" + photoFileName)));
                        }
                        catch (System.Exception ex) {
                            string mm = ex.Message;
                        }
                    }
                }
                else {
                    // Bank mode: a row may or may not carry a note; a noteID above 0 means there
                    // is a noteDetail row to remove as well.
                    tmp_count = ((long)(dw_list.GetItemDouble(i, "noteID", Sybase.DataWindow.DataBuffer.Delete, true)));
                    // A row with noteID 0 or less has no note, so only its bankDetail row is
                    // removed.
                    if ((tmp_count > 0)) {
                        sql = " delete ";
                        sql = (sql + "		from noteDetail ");
                        sql = (sql + "	where ");
                        sql = (sql + ("		noteID = " + tmp_count + ""));
                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                    }
                    // tmp_count now switches to the bankdetailid, which is both the row deleted
                    // and the id logged.
                    tmp_count = ((long)(dw_list.GetItemDouble(i, "bankdetailid", Sybase.DataWindow.DataBuffer.Delete, true)));
                    sql = " delete ";
                    sql = (sql + "		from bankDetail ");
                    sql = (sql + "	where ");
                    sql = (sql + ("		bankDetailID = " + tmp_count + ""));
                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                    this.oleDbCommand1.ExecuteNonQuery();
                    this.oleDbCommand1.Dispose();
                    // Logged by bankDetailID with chk 'bankDetail', whereas the bank-code note
                    // deletion above logs the note id under the same tag.
                    sql = " insert into deletedNoteID ";
                    sql = (sql + "		(noteID, chk) ");
                    sql = (sql + "	values ");
                    sql = (sql + ("		(" + tmp_count + ", \'bankDetail\') "));
                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                    this.oleDbCommand1.ExecuteNonQuery();
                    this.oleDbCommand1.Dispose();
                }
            }

            dt = System.DateTime.Now;
            year = dt.Year;
            sql_nodeid = year.ToString();
            dt = System.DateTime.Now;
            if ((dt.Month < 10)) {
                sql_nodeid = (sql_nodeid + ("0" + System.DateTime.Now.Month.ToString()));
            }
            else {
                sql_nodeid = (sql_nodeid + System.DateTime.Now.Month.ToString());
            }
            // Live rows are processed from RowCount down to 1. row_status decides the work: 'I'
            // inserts, 'U' updates, and anything else goes straight to the acquaintance step at
            // the end of the loop body.
            for (i = dw_list.RowCount; (i > 0); i = (i - 1)) {
                // notedate is an eight-digit yyyyMMdd string: chars 0-3 are the year, 4-5 the
                // month, 6-7 the day. dt feeds the weekday value, and an impossible date makes the
                // DateTime constructor throw in the middle of the save, after earlier rows were
                // already written.
                chkYear = System.Convert.ToInt32(dw_list.GetItemString(i, "notedate").Substring(0, 4));
                chkMonth = System.Convert.ToInt32(dw_list.GetItemString(i, "notedate").Substring(4, 2));
                chkDay = System.Convert.ToInt32(dw_list.GetItemString(i, "notedate").Substring(6, 2));
                dt = new System.DateTime(chkYear, chkMonth, chkDay);
                // Reset for each row: a blank memo is stored as this single space. Later steps in
                // a row overwrite sql_illID, so this reset has to stay at the top of the loop
                // body.
                sql_illID = " ";
                // Grids that carry an acquaintance column; the value is cleaned here once per row
                // and reused by the inserts, the updates and the acquaintanceTable step.
                if (((dw_list.DataWindowObject.StartsWith("dw_noteinput") 
                            || ((dw_list.DataWindowObject == "dw_noteinput_auto") 
                            || (dw_list.DataWindowObject == "dw_noteincomeinput"))))) {
                    // A null acquaintance becomes a single space; otherwise apostrophes are
                    // removed so the value can be placed inside quoted SQL in the updates and in
                    // the count query.
                    if (dw_list.IsItemNull(i, "acquaintance")) {
                        acquaintance = " ";
                    }
                    else {
                        acquaintance = dw_list.GetItemString(i, "acquaintance").Replace("\'", "").Trim();
                    }
                    acquaintance = acquaintance.Replace("\'", "");
                    // An acquaintance that was only apostrophes or blanks is stored as a single
                    // space as well.
                    if ((acquaintance == "")) {
                        acquaintance = " ";
                    }
                }
                sql_nodeid = dw_list.GetItemString(i, "row_status");
                if ((sql_nodeid == "I")) {
                    // Non-bank inserts: a noteDetail row first, then a bankDetail row or a card
                    // payment where the notepay calls for one.
                    if ((((dw_list.DataWindowObject != "dw_bankinput") 
                                && ((is_selectedItem != "적금") 
                                && (is_selectedItem != "펀드"))))) {
                        // Income and cash grids use one insert for every notepay; only
                        // dw_noteincomeinput adds the acquaintance column.
                        if (((dw_list.DataWindowObject == "dw_noteincomeinput") 
                                    || (dw_list.DataWindowObject == "dw_noteinput_cash"))) {
                            sql = " insert ";
                            sql = (sql + "	into noteDetail ");
                            sql = (sql + "		(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, bankID, noteMemoAuto");
                            // The column list and the placeholder list are extended under the same
                            // condition, so both keep the same count.
                            if ((dw_list.DataWindowObject == "dw_noteincomeinput")) {
                                sql = (sql + ", acquaintance ");
                            }
                            sql = (sql + ") ");
                            sql = (sql + "	values ");
                            sql = (sql + "		(@nodeID, @noteMemo, @noteDate, @noteValue, @payType, @payID, @noteDateDay, @noteEval, @payDate, @payDateDay, @noteWeek, @bankID, @noteMemoAuto ");
                            if ((dw_list.DataWindowObject == "dw_noteincomeinput")) {
                                sql = sql + ", @acquaintance";
                            }
                            sql = (sql + ") ");
                            // OleDbCommand binds parameters by the order they are added, not by
                            // their names, so each Add below must follow the column order of the
                            // statement.
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            // il_selectedNode is the nodeID each new note is filed under.
                            this.oleDbCommand1.Parameters.Add("@nodeID", this.il_selectedNode);
                            // Blank memo: the single space in sql_illID is stored instead of an
                            // empty string.
                            if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                this.oleDbCommand1.Parameters.Add("@noteMemo", dw_list.GetItemString(i, "noteMemo"));
                            }
                            else {
                                this.oleDbCommand1.Parameters.Add("@noteMemo", sql_illID);
                            }
                            // noteDate keeps the yyyyMM part and noteDateDay the dd part of the
                            // eight-digit date; payDate and payDateDay split the grid's payDate
                            // the same way.
                            this.oleDbCommand1.Parameters.Add("@noteDate", dw_list.GetItemString(i, "noteDate").Substring(0, 6));
                            // noteValue is passed as the grid's double, unrounded.
                            this.oleDbCommand1.Parameters.Add("@noteValue", dw_list.GetItemDouble(i, "noteValue"));
                            // The table's payType column receives the grid's notepay code.
                            this.oleDbCommand1.Parameters.Add("@payType", dw_list.GetItemDouble(i, "notePay"));
                            // chk_lngid is 0 here, so new notes start with payID 0.
                            this.oleDbCommand1.Parameters.Add("@payID", chk_lngid);
                            this.oleDbCommand1.Parameters.Add("@noteDateDay", dw_list.GetItemString(i, "noteDate").Substring(6, 2));
                            this.oleDbCommand1.Parameters.Add("@noteEval", dw_list.GetItemDouble(i, "noteEval"));
                            this.oleDbCommand1.Parameters.Add("@payDate", dw_list.GetItemString(i, "payDate").Substring(0, 6));
                            this.oleDbCommand1.Parameters.Add("@payDateDay", dw_list.GetItemString(i, "payDate").Substring(6, 2));
                            // getWeek receives the English day name from DayOfWeek.ToString(), and
                            // its result is stored as text in noteWeek.
                            this.oleDbCommand1.Parameters.Add("@noteWeek", getWeek(dt.DayOfWeek.ToString()).ToString());
                            // No bank chosen: d_chk, which is 0 at this point, is stored as
                            // bankID.
                            if (dw_list.IsItemNull(i, "bankname")) {
                                this.oleDbCommand1.Parameters.Add("@bankID", d_chk);
                            }
                            else {
                                // A chosen bank is passed as the text of its numeric bankID.
                                this.oleDbCommand1.Parameters.Add("@bankID", dw_list.GetItemDouble(i, "bankID").ToString());
                            }
                            // noteMemoAuto is stored as 1; d_chk goes straight back to 0 so the
                            // next row's missing-bank fallback is still 0.
                            d_chk = 1;
                            this.oleDbCommand1.Parameters.Add("@noteMemoAuto", d_chk);
                            d_chk = 0;
                            // Added under the same condition as its placeholder, keeping the
                            // positional binding aligned.
                            if ((dw_list.DataWindowObject == "dw_noteincomeinput")) {
                                this.oleDbCommand1.Parameters.Add("@acquaintance", acquaintance);
                            }
                            // Errors from this insert are not caught; they leave the method with
                            // the rows before this one already saved.
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            // 유형이 통장일 경우나 입금일 경우나..
                            if ((dw_list.GetItemDouble(i, "notePay") == 1)) {
                                // A deposit with a bank (code 1) also needs a bankDetail row. The
                                // highest noteID is taken as the id of the note just inserted and
                                // stored as treeID, linking the two rows.
                                sql = " select ";
                                sql = (sql + "		max(noteID) ");
                                sql = (sql + "	from ");
                                sql = (sql + "		noteDetail");
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                tmp_count2 = System.Convert.ToInt64(this.oleDbCommand1.ExecuteScalar().ToString());
                                this.oleDbCommand1.Dispose();
                                // bankType repeats the notepay code and bankMoney the note's
                                // amount, so the bank row mirrors the note.
                                sql = " insert ";
                                sql = (sql + "	into bankDetail ");
                                sql = (sql + "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID) ");
                                sql = (sql + "	values ");
                                sql = (sql + "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID) ");
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                // The grid's bankid names the account the new bank row belongs to.
                                this.oleDbCommand1.Parameters.Add("@bankID", dw_list.GetItemDouble(i, "bankid"));
                                this.oleDbCommand1.Parameters.Add("@bankDate", dw_list.GetItemString(i, "noteDate").Substring(0, 6));
                                this.oleDbCommand1.Parameters.Add("@bankWeek", getWeek(dt.DayOfWeek.ToString()).ToString());
                                this.oleDbCommand1.Parameters.Add("@bankMoney", dw_list.GetItemDouble(i, "noteValue"));
                                this.oleDbCommand1.Parameters.Add("@bankType", dw_list.GetItemDouble(i, "notePay"));
                                // 공백 저장 오류가 있어서 공백일 경우 sql_chk 를 저장하도록 한다. 공백 + 자동 기록여부를 가지고 옴.
                                if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                    // bankMemo follows the note memo, with the same single-space
                                    // fallback.
                                    this.oleDbCommand1.Parameters.Add("@bankMemo", dw_list.GetItemString(i, "noteMemo"));
                                }
                                else {
                                    this.oleDbCommand1.Parameters.Add("@bankMemo", sql_illID);
                                }
                                this.oleDbCommand1.Parameters.Add("@bankDateDay", dw_list.GetItemString(i, "noteDate").Substring(6, 2));
                                // treeID is the link that later updates and deletes use to find
                                // this bank row from its note.
                                this.oleDbCommand1.Parameters.Add("@treeID", tmp_count2);
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                            }
                            // Code 2 gets the same linked bankDetail row as code 1; the two codes
                            // differ only in the bankType stored.
                            if ((dw_list.GetItemDouble(i, "notePay") == 2)) {
                                sql = " select ";
                                sql = (sql + "		max(noteID) ");
                                sql = (sql + "	from ");
                                sql = (sql + "		noteDetail");
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                tmp_count2 = System.Convert.ToInt64(this.oleDbCommand1.ExecuteScalar().ToString());
                                this.oleDbCommand1.Dispose();
                                sql = " insert ";
                                sql = (sql + "	into bankDetail ");
                                sql = (sql + "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID) ");
                                sql = (sql + "	values ");
                                sql = (sql + "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID) ");
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.Parameters.Add("@bankID", dw_list.GetItemDouble(i, "bankid"));
                                this.oleDbCommand1.Parameters.Add("@bankDate", dw_list.GetItemString(i, "noteDate").Substring(0, 6));
                                this.oleDbCommand1.Parameters.Add("@bankWeek", getWeek(dt.DayOfWeek.ToString()).ToString());
                                this.oleDbCommand1.Parameters.Add("@bankMoney", dw_list.GetItemDouble(i, "noteValue"));
                                this.oleDbCommand1.Parameters.Add("@bankType", dw_list.GetItemDouble(i, "notePay"));
                                // 공백 저장 오류가 있어서 공백일 경우 sql_chk 를 저장하도록 한다. 공백 + 자동 기록여부를 가지고 옴.
                                if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                    this.oleDbCommand1.Parameters.Add("@bankMemo", dw_list.GetItemString(i, "noteMemo"));
                                }
                                else {
                                    this.oleDbCommand1.Parameters.Add("@bankMemo", sql_illID);
                                }
                                this.oleDbCommand1.Parameters.Add("@bankDateDay", dw_list.GetItemString(i, "noteDate").Substring(6, 2));
                                this.oleDbCommand1.Parameters.Add("@treeID", tmp_count2);
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                            }
                        }
                        else if ((dw_list.GetItemDouble(i, "notepay") == 0)) {
                            // 현금
                            sql = " insert ";
                            // Expense grids, cash (code 0): the statement has no bankID column, so
                            // the note touches no bank row.
                            sql = (sql + "	into noteDetail ");
                            sql = (sql + "		(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, noteMemoAuto, acquaintance) ");
                            sql = (sql + "	values ");
                            sql = (sql + "		(@nodeID, @noteMemo, @noteDate, @noteValue, @payType, @payID, @noteDateDay, @noteEval, @payDate, @payDateDay, @noteWeek, @noteMemoAuto, @acquaintance) ");
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.Parameters.Add("@nodeID", this.il_selectedNode);
                            if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                this.oleDbCommand1.Parameters.Add("@noteMemo", dw_list.GetItemString(i, "noteMemo"));
                            }
                            else {
                                this.oleDbCommand1.Parameters.Add("@noteMemo", sql_illID);
                            }
                            this.oleDbCommand1.Parameters.Add("@noteDate", dw_list.GetItemString(i, "noteDate").Substring(0, 6));
                            this.oleDbCommand1.Parameters.Add("@noteValue", dw_list.GetItemDouble(i, "noteValue"));
                            this.oleDbCommand1.Parameters.Add("@payType", dw_list.GetItemDouble(i, "notePay"));
                            this.oleDbCommand1.Parameters.Add("@payID", chk_lngid);
                            this.oleDbCommand1.Parameters.Add("@noteDateDay", dw_list.GetItemString(i, "noteDate").Substring(6, 2));
                            this.oleDbCommand1.Parameters.Add("@noteEval", dw_list.GetItemDouble(i, "noteEval"));
                            this.oleDbCommand1.Parameters.Add("@payDate", dw_list.GetItemString(i, "payDate").Substring(0, 6));
                            this.oleDbCommand1.Parameters.Add("@payDateDay", dw_list.GetItemString(i, "payDate").Substring(6, 2));
                            this.oleDbCommand1.Parameters.Add("@noteWeek", getWeek(dt.DayOfWeek.ToString()).ToString());
                            d_chk = 1;
                            this.oleDbCommand1.Parameters.Add("@noteMemoAuto", d_chk);
                            d_chk = 0;
                            // acquaintance is the cleaned value from the top of the loop.
                            this.oleDbCommand1.Parameters.Add("@acquaintance", acquaintance);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                        }
                        else if ((dw_list.GetItemDouble(i, "notepay") == 6)) {
                            // 카드 최초분 입력
                            // payperiod 에 값을 한건뿐이긴 하지만 넣는다. 카드삭제할 때 이값을 참조하여 지워야 하기 때문에 넣음.
                            sql = " insert ";
                            // Code 6 stores its card fields but creates no card payment row. An
                            // insert error is only shown, and nothing else is done for the row.
                            sql = (sql + "	into noteDetail ");
                            sql = (sql + "		(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, cardID, payMonth, payPosition, noteMemoAuto, acquaintance) ");
                            sql = (sql + "	values ");
                            sql = (sql + "		(@nodeID, @noteMemo, @noteDate, @noteValue, @payType, @payID, @noteDateDay, @noteEval, @payDate, @payDateDay, @noteWeek, @cardID, @payMonth, @payPosition, @noteMemoAuto, @acquaintance) ");
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.Parameters.Add("@nodeID", this.il_selectedNode);
                            if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                this.oleDbCommand1.Parameters.Add("@noteMemo", dw_list.GetItemString(i, "noteMemo"));
                            }
                            else {
                                this.oleDbCommand1.Parameters.Add("@noteMemo", sql_illID);
                            }
                            this.oleDbCommand1.Parameters.Add("@noteDate", dw_list.GetItemString(i, "noteDate").Substring(0, 6));
                            this.oleDbCommand1.Parameters.Add("@noteValue", dw_list.GetItemDouble(i, "noteValue"));
                            this.oleDbCommand1.Parameters.Add("@payType", dw_list.GetItemDouble(i, "notePay"));
                            this.oleDbCommand1.Parameters.Add("@payID", chk_lngid);
                            this.oleDbCommand1.Parameters.Add("@noteDateDay", dw_list.GetItemString(i, "noteDate").Substring(6, 2));
                            this.oleDbCommand1.Parameters.Add("@noteEval", dw_list.GetItemDouble(i, "noteEval"));
                            this.oleDbCommand1.Parameters.Add("@payDate", dw_list.GetItemString(i, "payDate").Substring(0, 6));
                            this.oleDbCommand1.Parameters.Add("@payDateDay", dw_list.GetItemString(i, "payDate").Substring(6, 2));
                            this.oleDbCommand1.Parameters.Add("@noteWeek", getWeek(dt.DayOfWeek.ToString()).ToString());
                            // cardID is passed as the text of the grid's cardid.
                            this.oleDbCommand1.Parameters.Add("@cardID", dw_list.GetItemDouble(i, "cardid").ToString());
                            // The grid's paytype is stored as payMonth and payposition as
                            // payPosition; the table's payType column takes notepay instead.
                            this.oleDbCommand1.Parameters.Add("@payMonth", dw_list.GetItemDouble(i, "payType"));
                            this.oleDbCommand1.Parameters.Add("@payPosition", dw_list.GetItemDouble(i, "payposition"));
                            d_chk = 1;
                            this.oleDbCommand1.Parameters.Add("@noteMemoAuto", d_chk);
                            d_chk = 0;
                            this.oleDbCommand1.Parameters.Add("@acquaintance", acquaintance);
                            // Unlike the installment branch below, a failure here does not set
                            // bo_failed, so the final success notice still appears.
                            try {
                                this.oleDbCommand1.ExecuteNonQuery();
                            }
                            catch (System.Exception csj02) {
                                System.Windows.Forms.MessageBox.Show(csj02.Message);
                            }
                            this.oleDbCommand1.Dispose();
                        }
                        else if (((dw_list.GetItemDouble(i, "notepay") == 1) 
                                    || (dw_list.GetItemDouble(i, "notepay") == 2))) {
                            // Expense bank codes 1 and 2: the note is inserted with its bankID,
                            // then a bankDetail row mirroring it is linked through treeID.
                            sql = " insert ";
                            sql = (sql + "	into noteDetail ");
                            sql = (sql + "		(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, bankID, noteMemoAuto, acquaintance) ");
                            sql = (sql + "	values ");
                            sql = (sql + "		(@nodeID, @noteMemo, @noteDate, @noteValue, @payType, @payID, @noteDateDay, @noteEval, @payDate, @payDateDay, @noteWeek, @bankID, @noteMemoAuto, @acquaintance) ");
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.Parameters.Add("@nodeID", this.il_selectedNode);
                            if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                this.oleDbCommand1.Parameters.Add("@noteMemo", dw_list.GetItemString(i, "noteMemo"));
                            }
                            else {
                                this.oleDbCommand1.Parameters.Add("@noteMemo", sql_illID);
                            }
                            this.oleDbCommand1.Parameters.Add("@noteDate", dw_list.GetItemString(i, "noteDate").Substring(0, 6));
                            this.oleDbCommand1.Parameters.Add("@noteValue", dw_list.GetItemDouble(i, "noteValue"));
                            this.oleDbCommand1.Parameters.Add("@payType", dw_list.GetItemDouble(i, "notePay"));
                            this.oleDbCommand1.Parameters.Add("@payID", chk_lngid);
                            this.oleDbCommand1.Parameters.Add("@noteDateDay", dw_list.GetItemString(i, "noteDate").Substring(6, 2));
                            this.oleDbCommand1.Parameters.Add("@noteEval", dw_list.GetItemDouble(i, "noteEval"));
                            this.oleDbCommand1.Parameters.Add("@payDate", dw_list.GetItemString(i, "payDate").Substring(0, 6));
                            this.oleDbCommand1.Parameters.Add("@payDateDay", dw_list.GetItemString(i, "payDate").Substring(6, 2));
                            this.oleDbCommand1.Parameters.Add("@noteWeek", getWeek(dt.DayOfWeek.ToString()).ToString());
                            // bankID is the chosen bank, which the validation requires for codes 1
                            // and 2.
                            this.oleDbCommand1.Parameters.Add("@bankID", dw_list.GetItemDouble(i, "bankID").ToString());
                            d_chk = 1;
                            this.oleDbCommand1.Parameters.Add("@noteMemoAuto", d_chk);
                            d_chk = 0;
                            this.oleDbCommand1.Parameters.Add("@acquaintance", acquaintance);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            // The highest noteID is read right after the insert and used as the
                            // new note's id.
                            sql = " select ";
                            sql = (sql + "		max(noteID) ");
                            sql = (sql + "	from ");
                            sql = (sql + "		noteDetail");
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            tmp_count2 = System.Convert.ToInt64(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            // Bank row for the withdrawal or deposit, keyed back to the note by
                            // treeID.
                            sql = " insert ";
                            sql = (sql + "	into bankDetail ");
                            sql = (sql + "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID) ");
                            sql = (sql + "	values ");
                            sql = (sql + "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID) ");
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.Parameters.Add("@bankID", dw_list.GetItemDouble(i, "bankid"));
                            this.oleDbCommand1.Parameters.Add("@bankDate", dw_list.GetItemString(i, "noteDate").Substring(0, 6));
                            this.oleDbCommand1.Parameters.Add("@bankWeek", getWeek(dt.DayOfWeek.ToString()).ToString());
                            this.oleDbCommand1.Parameters.Add("@bankMoney", dw_list.GetItemDouble(i, "noteValue"));
                            this.oleDbCommand1.Parameters.Add("@bankType", dw_list.GetItemDouble(i, "notePay"));
                            // 공백 저장 오류가 있어서 공백일 경우 sql_chk 를 저장하도록 한다. 공백 + 자동 기록여부를 가지고 옴.
                            if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                this.oleDbCommand1.Parameters.Add("@bankMemo", dw_list.GetItemString(i, "noteMemo"));
                            }
                            else {
                                this.oleDbCommand1.Parameters.Add("@bankMemo", sql_illID);
                            }
                            this.oleDbCommand1.Parameters.Add("@bankDateDay", dw_list.GetItemString(i, "noteDate").Substring(6, 2));
                            this.oleDbCommand1.Parameters.Add("@treeID", tmp_count2);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                        }
                        else {
                            // 카드 할부건 입력
                            sql = " insert ";
                            // Remaining codes are card charges: insert the note, then add its
                            // amount to the card's payment row or create one.
                            sql = (sql + "	into noteDetail ");
                            sql = (sql + "		(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, cardID, payMonth, payPosition, noteMemoAuto, acquaintance) ");
                            sql = (sql + "	values ");
                            sql = (sql + "		(@nodeID, @noteMemo, @noteDate, @noteValue, @payType, @payID, @noteDateDay, @noteEval, @payDate, @payDateDay, @noteWeek, @cardID, @payMonth, @payPosition, @noteMemoAuto, @acquaintance) ");
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.Parameters.Add("@nodeID", this.il_selectedNode);
                            if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                this.oleDbCommand1.Parameters.Add("@noteMemo", dw_list.GetItemString(i, "noteMemo"));
                            }
                            else {
                                this.oleDbCommand1.Parameters.Add("@noteMemo", sql_illID);
                            }
                            this.oleDbCommand1.Parameters.Add("@noteDate", dw_list.GetItemString(i, "noteDate").Substring(0, 6));
                            this.oleDbCommand1.Parameters.Add("@noteValue", dw_list.GetItemDouble(i, "noteValue"));
                            this.oleDbCommand1.Parameters.Add("@payType", dw_list.GetItemDouble(i, "notePay"));
                            this.oleDbCommand1.Parameters.Add("@payID", chk_lngid);
                            this.oleDbCommand1.Parameters.Add("@noteDateDay", dw_list.GetItemString(i, "noteDate").Substring(6, 2));
                            this.oleDbCommand1.Parameters.Add("@noteEval", dw_list.GetItemDouble(i, "noteEval"));
                            this.oleDbCommand1.Parameters.Add("@payDate", dw_list.GetItemString(i, "payDate").Substring(0, 6));
                            this.oleDbCommand1.Parameters.Add("@payDateDay", dw_list.GetItemString(i, "payDate").Substring(6, 2));
                            this.oleDbCommand1.Parameters.Add("@noteWeek", getWeek(dt.DayOfWeek.ToString()).ToString());
                            this.oleDbCommand1.Parameters.Add("@cardID", dw_list.GetItemDouble(i, "cardid").ToString());
                            // paytype goes into payMonth and payposition into payPosition, as for
                            // code 6.
                            this.oleDbCommand1.Parameters.Add("@payMonth", dw_list.GetItemDouble(i, "payType"));
                            this.oleDbCommand1.Parameters.Add("@payPosition", dw_list.GetItemDouble(i, "payposition"));
                            d_chk = 1;
                            this.oleDbCommand1.Parameters.Add("@noteMemoAuto", d_chk);
                            d_chk = 0;
                            this.oleDbCommand1.Parameters.Add("@acquaintance", acquaintance);
                            // If the note insert throws, the error is shown, bo_failed is set and
                            // continue moves to the next row, so no payment is booked for a note
                            // that was not stored.
                            try {
                                this.oleDbCommand1.ExecuteNonQuery();
                            }
                            catch (System.Exception csj02) {
                                System.Windows.Forms.MessageBox.Show(csj02.Message);
                                this.oleDbCommand1.Dispose();
                                bo_failed = true;
                                continue;
                            }
                            this.oleDbCommand1.Dispose();
                            // 카드 결제금 입력
                            sql = " select ";
                            // The new note's id, taken as the highest noteID, becomes treeID for
                            // debit and check card payment rows.
                            sql = (sql + "		max(noteID) ");
                            sql = (sql + "	from ");
                            sql = (sql + "		noteDetail");
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            tmp_count2 = System.Convert.ToInt64(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            // The card's paying bank account from cardTable; a new payment row is
                            // booked to it.
                            sql = " select ";
                            sql = (sql + "		bankid ");
                            sql = (sql + "	from ");
                            sql = (sql + "		cardTable ");
                            sql = (sql + "	where ");
                            // cardid goes into the SQL text as the string form of the grid's
                            // double value.
                            sql = (sql + ("		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString() + ""));
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            chk_bankid = System.Convert.ToInt64(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            // Looks for an existing payment row for this card on this pay date,
                            // matching bankDate to the payDate's yyyyMM and bankDateDay to its dd.
                            sql = " select ";
                            sql = (sql + "		bankDetailID ");
                            sql = (sql + " 	 from ");
                            sql = (sql + "		bankDetail ");
                            sql = (sql + "	where ");
                            sql = (sql + ("		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString() + ""));
                            sql = (sql + ("		and bankDateDay = \'" + dw_list.GetItemString(i, "payDate").Substring(6, 2) + "\'"));
                            sql = (sql + ("		and bankDate = \'" + dw_list.GetItemString(i, "payDate").Substring(0, 6) + "\'"));
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            // Only the last bankDetailID returned is kept; no match leaves
                            // sql_illID empty.
                            this.oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
                            sql_illID = "";
                            while (this.oleDbDataReader1.Read()) {
                                int_chk = this.oleDbDataReader1.GetInt32(0);
                                sql_illID = int_chk.ToString();
                            }
                            this.oleDbDataReader1.Close();
                            this.oleDbCommand1.Dispose();
                            // -99 means no payment row exists yet for this card and date.
                            if ((sql_illID.Trim() == "")) {
                                chk_bankdetailid = -99;
                            }
                            else {
                                chk_bankdetailid = System.Convert.ToInt64(sql_illID);
                            }
                            // paytype -1 and -2 force a negative id, so debit and check card
                            // charges each get their own payment row even when one already exists
                            // for that card and date.
                            if ((dw_list.GetItemDouble(i, "paytype") == -1)) {
                                chk_bankdetailid = -1;
                            }
                            if ((dw_list.GetItemDouble(i, "paytype") == -2)) {
                                chk_bankdetailid = -2;
                            }
                            // cardMemo is read only to be embedded in the payment row's memo.
                            sql = " select ";
                            sql = (sql + "		cardMemo ");
                            sql = (sql + "	from ");
                            sql = (sql + "		cardTable ");
                            sql = (sql + "	where ");
                            sql = (sql + ("		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString() + ""));
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            // dateString here holds the card's cardMemo text.
                            dateString = this.oleDbCommand1.ExecuteScalar().ToString();
                            this.oleDbCommand1.Dispose();
                            // The pay date is parsed like notedate; its weekday, not the note
                            // date's, goes into bankWeek.
                            chkYear = System.Convert.ToInt32(dw_list.GetItemString(i, "paydate").Substring(0, 4));
                            chkMonth = System.Convert.ToInt32(dw_list.GetItemString(i, "paydate").Substring(4, 2));
                            chkDay = System.Convert.ToInt32(dw_list.GetItemString(i, "paydate").Substring(6, 2));
                            dtPayDate = new System.DateTime(chkYear, chkMonth, chkDay);
                            // Negative id: a new payment row is inserted; otherwise the charge is
                            // added to the row found. Example: a credit charge of 30000 with an
                            // existing payment row of 80000 leaves that row at 110000.
                            if ((chk_bankdetailid < 0)) {
                                sql = " insert ";
                                sql = (sql + "	into bankDetail ");
                                sql = (sql + "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID, cardid) ");
                                sql = (sql + "	values ");
                                sql = (sql + "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID, cardid) ");
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                // The payment row belongs to the card's bank account and is dated
                                // on the pay date.
                                this.oleDbCommand1.Parameters.Add("@bankID", chk_bankid);
                                this.oleDbCommand1.Parameters.Add("@bankDate", dw_list.GetItemString(i, "payDate").Substring(0, 6));
                                this.oleDbCommand1.Parameters.Add("@bankWeek", getWeek(dtPayDate.DayOfWeek.ToString()).ToString());
                                // bankMoney starts as this charge; later charges on the same card
                                // and date are added to it.
                                this.oleDbCommand1.Parameters.Add("@bankMoney", dw_list.GetItemDouble(i, "noteValue"));
                                // 체크카드와 직불카드를 결제완료나 대기중(신용카드)으로 상관없이 입력해야한다.
                                this.oleDbCommand1.Parameters.Add("@bankType", 2);
                                // Memo prefix by paytype: -1 gives the 직불카드 label, -2 the 체크카드
                                // label, anything else 신용카드.
                                if ((dw_list.GetItemDouble(i, "paytype") == -1)) {
                                    sql_illID = "[직불카드]";
                                }
                                else if ((dw_list.GetItemDouble(i, "paytype") == -2)) {
                                    sql_illID = "[체크카드]";
                                }
                                else {
                                    sql_illID = "[신용카드]";
                                }
                                // Appends the card memo in angle brackets and the 결제금 suffix, e.g.
                                // cardMemo X gives '[신용카드] <X> 결제금'.
                                sql_illID = (sql_illID + (" <" + (dateString + "> 결제금")));
                                this.oleDbCommand1.Parameters.Add("@bankMemo", sql_illID);
                                this.oleDbCommand1.Parameters.Add("@bankDateDay", dw_list.GetItemString(i, "payDate").Substring(6, 2));
                                // Debit and check card payment rows carry the note id as treeID,
                                // so they can be found from the note later; credit card rows get
                                // -1 because several charges are added into them and they are
                                // found by card and date.
                                if (((dw_list.GetItemDouble(i, "paytype") == -1) 
                                            || (dw_list.GetItemDouble(i, "paytype") == -2))) {
                                    this.oleDbCommand1.Parameters.Add("@treeID", tmp_count2);
                                }
                                else {
                                    this.oleDbCommand1.Parameters.Add("@treeID", -1);
                                }
                                this.oleDbCommand1.Parameters.Add("@cardid", dw_list.GetItemDouble(i, "cardid"));
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                            }
                            else {
                                // A row was found: the charge is added as a whole number, rounded
                                // by Convert.ToInt64, and the row is marked n_share 'U'.
                                tmp_count = System.Convert.ToInt64(dw_list.GetItemDouble(i, "notevalue"));
                                sql = " update ";
                                sql = (sql + "		bankDetail ");
                                sql = (sql + " set ");
                                sql = (sql + "		 n_share = \'U\', ");
                                sql = (sql + "		bankMoney = bankMoney + " + tmp_count + "");
                                sql = (sql + "	where ");
                                sql = (sql + ("		bankDetailID = " + chk_bankdetailid + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                            }
                        }
                    }
                    else {
                        // Bank mode insert: the row goes straight into bankDetail, with no
                        // noteDetail row and no treeID.
                        sql = " insert ";
                        sql = (sql + "	into bankDetail ");
                        sql = (sql + "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay) ");
                        sql = (sql + "	values ");
                        sql = (sql + "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay) ");
                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                        // Every field comes from the grid row: bankid, the note date split into
                        // bankDate and bankDateDay, the amount, and notepay as bankType.
                        this.oleDbCommand1.Parameters.Add("@bankID", dw_list.GetItemDouble(i, "bankid"));
                        this.oleDbCommand1.Parameters.Add("@bankDate", dw_list.GetItemString(i, "noteDate").Substring(0, 6));
                        this.oleDbCommand1.Parameters.Add("@bankWeek", getWeek(dt.DayOfWeek.ToString()).ToString());
                        this.oleDbCommand1.Parameters.Add("@bankMoney", dw_list.GetItemDouble(i, "noteValue"));
                        this.oleDbCommand1.Parameters.Add("@bankType", dw_list.GetItemDouble(i, "notePay"));
                        if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                            this.oleDbCommand1.Parameters.Add("@bankMemo", dw_list.GetItemString(i, "noteMemo"));
                        }
                        else {
                            // A blank memo again becomes the single space.
                            this.oleDbCommand1.Parameters.Add("@bankMemo", sql_illID);
                        }
                        this.oleDbCommand1.Parameters.Add("@bankDateDay", dw_list.GetItemString(i, "noteDate").Substring(6, 2));
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                    }
                }
                else if ((sql_nodeid == "U")) {
                    // begin 수정자료처리
                    if ((((dw_list.DataWindowObject != "dw_bankinput") 
                                && ((is_selectedItem != "적금") 
                                && (is_selectedItem != "펀드"))))) {
                        // Updates for income and cash grids: the noteDetail row is rewritten, then
                        // its bank row is brought in line with the change from o_notepay to
                        // notepay.
                        if (((dw_list.DataWindowObject == "dw_noteincomeinput") 
                                    || (dw_list.DataWindowObject == "dw_noteinput_cash"))) {
                            // 수입/현금 자료는 통장,날짜,날짜구분,금액,유형,나누기,상세,청구일,할부개월,개월구분
                            // 각 계좌별로 잔액이 결정되기 때문에 수정한다.
                            lngnoteid = ((long)(dw_list.GetItemDouble(i, "noteID")));
                            // Built as literal SQL; memo and acquaintance sit inside quotes, which
                            // the apostrophe check and the cleanup at the top of the loop allow. A
                            // row whose n_share is 'N' is switched to 'U'; other values are left
                            // as they are.
                            sql = " update ";
                            sql = (sql + "		noteDetail ");
                            sql = (sql + " set ");
                            // A non-blank memo is placed as typed, untrimmed; a blank one becomes
                            // a quoted single space.
                            if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                sql = (sql + ("		noteMemo = \'" + dw_list.GetItemString(i, "noteMemo") + "\', "));
                            }
                            else {
                                sql = (sql + ("		noteMemo = \' \', "));
                            }
                            // Only the income grid has an acquaintance column to write.
                            if (dw_list.DataWindowObject.StartsWith("dw_noteincomeinput")) {
                                sql = (sql + ("		acquaintance = \'" + acquaintance + "\', "));
                            }
                            // Dates and numbers are spliced as text: noteDate as yyyyMM, noteValue
                            // as the double's ToString().
                            sql = (sql + ("		noteDate = \'" + dw_list.GetItemString(i, "noteDate").Substring(0, 6) + "\', "));
                            sql = (sql + ("		noteValue = " + dw_list.GetItemDouble(i, "noteValue").ToString() + ", "));
                            sql = (sql + ("		payType = " + dw_list.GetItemDouble(i, "notePay").ToString() + ", "));
                            // payID is reset to 0 on every update of these rows.
                            sql = (sql + "		payID = 0 , ");
                            sql = (sql + ("		noteDateDay = \'" + dw_list.GetItemString(i, "noteDate").Substring(6, 2) + "\', "));
                            sql = (sql + ("		noteEval = " + dw_list.GetItemDouble(i, "noteEval").ToString() + ", "));
                            sql = (sql + ("		payDate = \'" + dw_list.GetItemString(i, "payDate").Substring(0, 6) + "\', "));
                            sql = (sql + ("		payDateDay = \'" + dw_list.GetItemString(i, "payDate").Substring(6, 2) + "\', "));
                            // 20131231 추가
                            sql = (sql + ("		noteWeek = " + getWeek(dt.DayOfWeek.ToString()).ToString() + ", "));
                            // 2014.03.04
                            if ((dw_list.GetItemString(i, "n_share") == "N")) {
                                // 공유데이타는 수정자료도 U(수정-업데이트) 외의 다른 문자로 구분해야겠다..
                                // 2013.07.13 - 업로드 에서 N으로 된 자료들이 수정시 U로 업데이트가 안되더라.. 그래서 추가함
                                sql = (sql + "		n_share = \'U\', ");
                            }
                            // Cash keeps bankID 0; other codes store the chosen bankid. This is
                            // the last assignment, so it carries no trailing comma, and any column
                            // added after it needs one.
                            if ((dw_list.GetItemDouble(i, "notepay") == 0)) {
                                sql = (sql + "		bankID = 0 ");
                            }
                            else {
                                sql = (sql + ("		bankID = " 
                                            + (dw_list.GetItemDouble(i, "bankid").ToString() + " ")));
                            }
                            sql = (sql + "	where ");
                            sql = (sql + ("		noteID = " + lngnoteid + ""));
                            // The update is keyed by noteID; a note that no longer exists is
                            // simply not updated.
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            // 수입/현금 유형이 통장일 경우(또는 수정하기전 통장이었을 경우) bankDetail을 수정한다.
                            if ((dw_list.GetItemDouble(i, "o_notepay") == 0)) {
                                // o_notepay 0: a move to code 1 or 2 needs a new bankDetail row,
                                // while staying at 0 needs nothing more.
                                if ((((dw_list.GetItemDouble(i, "notepay") == 1) 
                                            || (dw_list.GetItemDouble(i, "notepay") == 2)))) {
                                    sql = " insert ";
                                    sql = (sql + "	into bankDetail ");
                                    sql = (sql + "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID) ");
                                    sql = (sql + "	values ");
                                    sql = (sql + "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID) ");
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    // The new bank row takes the note's bank, date, weekday,
                                    // amount and code.
                                    this.oleDbCommand1.Parameters.Add("@bankID", dw_list.GetItemDouble(i, "bankid"));
                                    this.oleDbCommand1.Parameters.Add("@bankDate", dw_list.GetItemString(i, "noteDate").Substring(0, 6));
                                    this.oleDbCommand1.Parameters.Add("@bankWeek", getWeek(dt.DayOfWeek.ToString()).ToString());
                                    this.oleDbCommand1.Parameters.Add("@bankMoney", dw_list.GetItemDouble(i, "noteValue"));
                                    this.oleDbCommand1.Parameters.Add("@bankType", dw_list.GetItemDouble(i, "notePay"));
                                    // 공백 저장 오류가 있어서 공백일 경우 sql_chk 를 저장하도록 한다. 공백 + 자동 기록여부를 가지고 옴.
                                    if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                        this.oleDbCommand1.Parameters.Add("@bankMemo", dw_list.GetItemString(i, "noteMemo"));
                                    }
                                    else {
                                        // sql_illID is still the single space here, since nothing
                                        // on this path has overwritten it.
                                        this.oleDbCommand1.Parameters.Add("@bankMemo", sql_illID);
                                    }
                                    this.oleDbCommand1.Parameters.Add("@bankDateDay", dw_list.GetItemString(i, "noteDate").Substring(6, 2));
                                    // The note already has its id, so treeID is lngnoteid directly
                                    // rather than a max(noteID) lookup.
                                    this.oleDbCommand1.Parameters.Add("@treeID", lngnoteid);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                }
                            }
                            // 통장 -> 입금/현금 : 수정 외 사항에 대해서 update하고 treeid 삭제(delete)후  deletednoteid 입력
                            else {
                                // 입출금과 통장사이의 id 값은 동일하다. 하지만 구분은 불가능함
                                lngnoteid = System.Convert.ToInt64(dw_list.GetItemDouble(i, "noteid"));
                                // o_notepay other than 0: staying on a bank code rewrites the
                                // linked row in place, and any other code removes it and logs it.
                                if ((((dw_list.GetItemDouble(i, "notepay") == 1) 
                                            || (dw_list.GetItemDouble(i, "notepay") == 2)))) {
                                    // All mirrored fields are rewritten, including bankid, so a
                                    // change of account moves the bank row.
                                    sql = " update ";
                                    sql = (sql + "		bankDetail ");
                                    sql = (sql + " set ");
                                    sql = (sql + "		 n_share = \'U\', ");
                                    if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                        sql = (sql + ("		bankMemo = \'" + dw_list.GetItemString(i, "noteMemo") + "\', "));
                                    }
                                    else {
                                        sql = (sql + ("		bankMemo = \' \', "));
                                    }
                                    sql = (sql + ("		bankDate = \'" + dw_list.GetItemString(i, "noteDate").Substring(0, 6) + "\', "));
                                    sql = (sql + ("		bankMoney = " + dw_list.GetItemDouble(i, "noteValue").ToString() + ", "));
                                    sql = (sql + ("		bankType = " + dw_list.GetItemDouble(i, "notePay").ToString() + ", "));
                                    sql = (sql + ("		bankDateDay = \'" + dw_list.GetItemString(i, "noteDate").Substring(6, 2) + "\', "));
                                    // 20131231 추가
                                    sql = (sql + ("		bankWeek = " + getWeek(dt.DayOfWeek.ToString()).ToString() + ", "));
                                    // 2014.06.17
                                    sql = (sql + ("		bankid = " 
                                                + (dw_list.GetItemDouble(i, "bankid").ToString() + "")));
                                    sql = (sql + "	where ");
                                    // Matched by treeID, so every bank row linked to the note is
                                    // rewritten.
                                    sql = (sql + ("		treeID = " + lngnoteid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                }
                                else {
                                    // 디테일 정보 삭제
                                    sql = " delete ";
                                    // Removes the bankDetail rows whose treeID is this note.
                                    sql = (sql + "		from bankDetail ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		treeID = " + lngnoteid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    // Logs the note's id with chk 'bankDetail' for the removed
                                    // bank row.
                                    sql = " insert into deletedNoteID ";
                                    sql = (sql + "		(noteID, chk) ");
                                    sql = (sql + "	values ");
                                    sql = (sql + ("		(" + lngnoteid + ", \'bankDetail\') "));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                }
                            }
                        }
                        else {
                            // 출금 자료
                            lngnoteid = ((long)(dw_list.GetItemDouble(i, "noteID")));
                            // Expense grids branch on o_notepay and then on notepay. o_notepay 6:
                            // the note is rewritten with bankid 0 and the grid's card fields
                            // whatever the new code, and no bankDetail row is touched.
                            if ((dw_list.GetItemDouble(i, "o_notepay") == 6)) {
                                sql = " update ";
                                sql = (sql + "		noteDetail ");
                                sql = (sql + " set ");
                                if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                    sql = (sql + ("		noteMemo = \'" + dw_list.GetItemString(i, "noteMemo") + "\', "));
                                }
                                else {
                                    sql = (sql + ("		noteMemo = \' \', "));
                                }
                                // The cleaned acquaintance from the top of the loop.
                                sql = (sql + ("		acquaintance = \'" + acquaintance + "\', "));
                                sql = (sql + ("		noteDate = \'" + dw_list.GetItemString(i, "noteDate").Substring(0, 6) + "\', "));
                                sql = (sql + ("		noteValue = " + dw_list.GetItemDouble(i, "noteValue").ToString() + ", "));
                                sql = (sql + ("		payType = " + dw_list.GetItemDouble(i, "notePay").ToString() + ", "));
                                sql = (sql + "		payID = 0 , ");
                                sql = (sql + ("		noteDateDay = \'" + dw_list.GetItemString(i, "noteDate").Substring(6, 2) + "\', "));
                                sql = (sql + ("		noteEval = " + dw_list.GetItemDouble(i, "noteEval").ToString() + ", "));
                                sql = (sql + ("		payDate = \'" + dw_list.GetItemString(i, "payDate").Substring(0, 6) + "\', "));
                                sql = (sql + ("		payDateDay = \'" + dw_list.GetItemString(i, "payDate").Substring(6, 2) + "\', "));
                                // 20131231 추가
                                sql = (sql + ("		noteWeek = " + getWeek(dt.DayOfWeek.ToString()).ToString() + ", "));
                                sql = (sql + "		bankid = 0, ");
                                if ((dw_list.GetItemString(i, "n_share") == "N")) {
                                    sql = (sql + "		n_share = \'U\', ");
                                }
                                // Card fields from the grid: cardid, paytype stored as payMonth,
                                // and payPosition; payPosition is the last assignment.
                                sql = (sql + ("		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString() + ", "));
                                sql = (sql + ("		payMonth = " + dw_list.GetItemDouble(i, "payType").ToString() + ", "));
                                sql = (sql + ("		payPosition = " + dw_list.GetItemDouble(i, "payPosition").ToString() + ""));
                                sql = (sql + "	where ");
                                sql = (sql + ("		noteID = " + lngnoteid + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                            }
                            else if ((dw_list.GetItemDouble(i, "o_notepay") == 0)) {
                                // o_notepay 0 and still cash: only the note row changes.
                                if ((dw_list.GetItemDouble(i, "notepay") == 0)) {
                                    sql = " update ";
                                    sql = (sql + "		noteDetail ");
                                    sql = (sql + " set ");
                                    if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                        sql = (sql + ("		noteMemo = \'" + dw_list.GetItemString(i, "noteMemo") + "\', "));
                                    }
                                    else {
                                        sql = (sql + ("		noteMemo = \' \', "));
                                    }
                                    sql = (sql + ("		acquaintance = \'" + acquaintance + "\', "));
                                    sql = (sql + ("		noteDate = \'" + dw_list.GetItemString(i, "noteDate").Substring(0, 6) + "\', "));
                                    sql = (sql + ("		noteValue = " + dw_list.GetItemDouble(i, "noteValue").ToString() + ", "));
                                    sql = (sql + ("		payType = " + dw_list.GetItemDouble(i, "notePay").ToString() + ", "));
                                    sql = (sql + "		payID = 0 , ");
                                    sql = (sql + ("		noteDateDay = \'" + dw_list.GetItemString(i, "noteDate").Substring(6, 2) + "\', "));
                                    sql = (sql + ("		noteEval = " + dw_list.GetItemDouble(i, "noteEval").ToString() + ", "));
                                    sql = (sql + ("		payDate = \'" + dw_list.GetItemString(i, "payDate").Substring(0, 6) + "\', "));
                                    sql = (sql + ("		payDateDay = \'" + dw_list.GetItemString(i, "payDate").Substring(6, 2) + "\', "));
                                    // 2014.06.17
                                    if ((dw_list.GetItemString(i, "n_share") == "N")) {
                                        sql = (sql + "		n_share = \'U\', ");
                                    }
                                    // 20131231 추가
                                    sql = (sql + ("		noteWeek = " + getWeek(dt.DayOfWeek.ToString()).ToString() + ""));
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		noteID = " + lngnoteid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                }
                                else if ((dw_list.GetItemDouble(i, "notepay") == 2)) {
                                    // Cash to bank withdrawal (code 2): the note gets its bankID
                                    // and a linked bankDetail row is created with treeid equal to
                                    // the note id.
                                    sql = " update ";
                                    sql = (sql + "		noteDetail ");
                                    sql = (sql + " set ");
                                    if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                        sql = (sql + ("		noteMemo = \'" + dw_list.GetItemString(i, "noteMemo") + "\', "));
                                    }
                                    else {
                                        sql = (sql + ("		noteMemo = \' \', "));
                                    }
                                    sql = (sql + ("		acquaintance = \'" + acquaintance + "\', "));
                                    sql = (sql + ("		noteDate = \'" + dw_list.GetItemString(i, "noteDate").Substring(0, 6) + "\', "));
                                    sql = (sql + ("		noteValue = " + dw_list.GetItemDouble(i, "noteValue").ToString() + ", "));
                                    sql = (sql + ("		payType = " + dw_list.GetItemDouble(i, "notePay").ToString() + ", "));
                                    sql = (sql + "		payID = 0 , ");
                                    sql = (sql + ("		noteDateDay = \'" + dw_list.GetItemString(i, "noteDate").Substring(6, 2) + "\', "));
                                    sql = (sql + ("		noteEval = " + dw_list.GetItemDouble(i, "noteEval").ToString() + ", "));
                                    sql = (sql + ("		payDate = \'" + dw_list.GetItemString(i, "payDate").Substring(0, 6) + "\', "));
                                    sql = (sql + ("		payDateDay = \'" + dw_list.GetItemString(i, "payDate").Substring(6, 2) + "\', "));
                                    // 2014.06.17
                                    if ((dw_list.GetItemString(i, "n_share") == "N")) {
                                        sql = (sql + "		n_share = \'U\', ");
                                    }
                                    // 20131231 추가
                                    sql = (sql + ("		noteWeek = " + getWeek(dt.DayOfWeek.ToString()).ToString() + ", "));
                                    // bankID is the last assignment before where, so it has no
                                    // trailing comma.
                                    sql = (sql + ("		bankID = " + dw_list.GetItemDouble(i, "bankid").ToString() + ""));
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		noteID = " + lngnoteid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    // The inserted bank row mirrors the note, keyed by treeid.
                                    sql = " insert ";
                                    sql = (sql + "	into bankDetail ");
                                    sql = (sql + "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeid) ");
                                    sql = (sql + "	values ");
                                    sql = (sql + "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeid) ");
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.Parameters.Add("@bankID", dw_list.GetItemDouble(i, "bankid"));
                                    this.oleDbCommand1.Parameters.Add("@bankDate", dw_list.GetItemString(i, "noteDate").Substring(0, 6));
                                    this.oleDbCommand1.Parameters.Add("@bankWeek", getWeek(dt.DayOfWeek.ToString()).ToString());
                                    this.oleDbCommand1.Parameters.Add("@bankMoney", dw_list.GetItemDouble(i, "noteValue"));
                                    this.oleDbCommand1.Parameters.Add("@bankType", dw_list.GetItemDouble(i, "notePay"));
                                    // 공백 저장 오류가 있어서 공백일 경우 sql_chk 를 저장하도록 한다. 공백 + 자동 기록여부를 가지고 옴.
                                    if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                        this.oleDbCommand1.Parameters.Add("@bankMemo", dw_list.GetItemString(i, "noteMemo"));
                                    }
                                    else {
                                        this.oleDbCommand1.Parameters.Add("@bankMemo", sql_illID);
                                    }
                                    this.oleDbCommand1.Parameters.Add("@bankDateDay", dw_list.GetItemString(i, "noteDate").Substring(6, 2));
                                    this.oleDbCommand1.Parameters.Add("@treeid", lngnoteid.ToString());
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                }
                                else if ((dw_list.GetItemDouble(i, "notepay") > 2)) {
                                    // Cash to a card code: the note takes the card fields, leaving
                                    // payID as stored, then the charge is booked into a card
                                    // payment row the same way as on insert.
                                    sql = " update ";
                                    sql = (sql + "		noteDetail ");
                                    sql = (sql + " set ");
                                    if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                        sql = (sql + ("		noteMemo = \'" + dw_list.GetItemString(i, "noteMemo") + "\', "));
                                    }
                                    else {
                                        sql = (sql + ("		noteMemo = \' \', "));
                                    }
                                    sql = (sql + ("		acquaintance = \'" + acquaintance + "\', "));
                                    sql = (sql + ("		noteDate = \'" + dw_list.GetItemString(i, "noteDate").Substring(0, 6) + "\', "));
                                    sql = (sql + ("		noteValue = " + dw_list.GetItemDouble(i, "noteValue").ToString() + ", "));
                                    sql = (sql + ("		payType = " + dw_list.GetItemDouble(i, "notePay").ToString() + ", "));
                                    sql = (sql + ("		noteDateDay = \'" + dw_list.GetItemString(i, "noteDate").Substring(6, 2) + "\', "));
                                    sql = (sql + ("		noteEval = " + dw_list.GetItemDouble(i, "noteEval").ToString() + ", "));
                                    sql = (sql + ("		payDate = \'" + dw_list.GetItemString(i, "payDate").Substring(0, 6) + "\', "));
                                    sql = (sql + ("		payDateDay = \'" + dw_list.GetItemString(i, "payDate").Substring(6, 2) + "\', "));
                                    // 2014.06.17
                                    if ((dw_list.GetItemString(i, "n_share") == "N")) {
                                        sql = (sql + "		n_share = \'U\', ");
                                    }
                                    // 20131231 추가
                                    sql = (sql + ("		noteWeek = " + getWeek(dt.DayOfWeek.ToString()).ToString() + ", "));
                                    sql = (sql + ("		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString() + ", "));
                                    sql = (sql + ("		payMonth = " + dw_list.GetItemDouble(i, "payType").ToString() + ", "));
                                    sql = (sql + ("		payPosition = " + dw_list.GetItemDouble(i, "payPosition").ToString() + ""));
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		noteID = " + lngnoteid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    tmp_count = lngnoteid;
                                    sql = " select ";
                                    sql = (sql + "		bankid ");
                                    sql = (sql + "	from ");
                                    sql = (sql + "		cardTable ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString() + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    // Paying account of the card now chosen.
                                    chk_bankid = System.Convert.ToInt64(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();
                                    sql = " select ";
                                    sql = (sql + "		cardType ");
                                    sql = (sql + " from ");
                                    sql = (sql + "		cardTable ");
                                    sql = (sql + " where ");
                                    sql = (sql + ("		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString() + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    tmp_count3 = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();
                                    // cardType 2: the payment row is matched by card and the
                                    // grid's pay date; other types are matched by treeid equal to
                                    // the note id.
                                    if ((tmp_count3 == 2)) {
                                        sql = " select ";
                                        sql = (sql + "		bankDetailID ");
                                        sql = (sql + " 	 from ");
                                        sql = (sql + "		bankDetail ");
                                        sql = (sql + "	where ");
                                        sql = (sql + ("		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString() + ""));
                                        sql = (sql + ("		and bankDateDay = \'" + dw_list.GetItemString(i, "payDate").Substring(6, 2) + "\'"));
                                        sql = (sql + ("		and bankDate = \'" + dw_list.GetItemString(i, "payDate").Substring(0, 6) + "\'"));
                                    }
                                    else {
                                        sql = " select ";
                                        sql = (sql + "		bankDetailID ");
                                        sql = (sql + " 	 from ");
                                        sql = (sql + "		bankDetail ");
                                        sql = (sql + "	where ");
                                        sql = (sql + ("		treeid = " + lngnoteid + ""));
                                    }
                                    // Keeps the last bankDetailID found; none gives -99 below.
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
                                    sql_illID = "";
                                    while (this.oleDbDataReader1.Read()) {
                                        int_chk = this.oleDbDataReader1.GetInt32(0);
                                        sql_illID = int_chk.ToString();
                                    }
                                    this.oleDbDataReader1.Close();
                                    this.oleDbCommand1.Dispose();
                                    if ((sql_illID.Trim() == "")) {
                                        chk_bankdetailid = -99;
                                    }
                                    else {
                                        chk_bankdetailid = System.Convert.ToInt64(sql_illID);
                                    }
                                    sql = " select ";
                                    sql = (sql + "		cardMemo ");
                                    sql = (sql + "	from ");
                                    sql = (sql + "		cardTable ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString() + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    dateString = this.oleDbCommand1.ExecuteScalar().ToString();
                                    this.oleDbCommand1.Dispose();
                                    // Pay date parsed only for the weekday stored on a new payment
                                    // row.
                                    chkYear = System.Convert.ToInt32(dw_list.GetItemString(i, "paydate").Substring(0, 4));
                                    chkMonth = System.Convert.ToInt32(dw_list.GetItemString(i, "paydate").Substring(4, 2));
                                    chkDay = System.Convert.ToInt32(dw_list.GetItemString(i, "paydate").Substring(6, 2));
                                    dtPayDate = new System.DateTime(chkYear, chkMonth, chkDay);
                                    // No match: a payment row is inserted on the card's bank
                                    // account. There is no -1/-2 override on this path, so the
                                    // lookup alone decides between insert and add.
                                    if ((chk_bankdetailid < 0)) {
                                        sql = " insert ";
                                        sql = (sql + "	into bankDetail ");
                                        sql = (sql + "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID, cardid) ");
                                        sql = (sql + "	values ");
                                        sql = (sql + "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID, @cardid) ");
                                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                        this.oleDbCommand1.Parameters.Add("@bankID", chk_bankid);
                                        this.oleDbCommand1.Parameters.Add("@bankDate", dw_list.GetItemString(i, "payDate").Substring(0, 6));
                                        this.oleDbCommand1.Parameters.Add("@bankWeek", getWeek(dtPayDate.DayOfWeek.ToString()).ToString());
                                        this.oleDbCommand1.Parameters.Add("@bankMoney", dw_list.GetItemDouble(i, "noteValue"));
                                        // bankType 2 is stored for every card payment row inserted
                                        // in this method, whatever the card.
                                        this.oleDbCommand1.Parameters.Add("@bankType", 2);
                                        if ((dw_list.GetItemDouble(i, "paytype") == -1)) {
                                            sql_illID = "[직불카드]";
                                        }
                                        else if ((dw_list.GetItemDouble(i, "paytype") == -2)) {
                                            sql_illID = "[체크카드]";
                                        }
                                        else {
                                            sql_illID = "[신용카드]";
                                        }
                                        // Memo label chosen from paytype as on the insert path.
                                        sql_illID = (sql_illID + (" <" + (dateString + "> 결제금")));
                                        this.oleDbCommand1.Parameters.Add("@bankMemo", sql_illID);
                                        this.oleDbCommand1.Parameters.Add("@bankDateDay", dw_list.GetItemString(i, "payDate").Substring(6, 2));
                                        // Debit and check charges link the payment row to the note
                                        // through treeID; credit rows get -1.
                                        if (((dw_list.GetItemDouble(i, "paytype") == -1) 
                                                    || (dw_list.GetItemDouble(i, "paytype") == -2))) {
                                            this.oleDbCommand1.Parameters.Add("@treeID", lngnoteid);
                                        }
                                        else {
                                            this.oleDbCommand1.Parameters.Add("@treeID", -1);
                                        }
                                        this.oleDbCommand1.Parameters.Add("@cardid", dw_list.GetItemDouble(i, "cardid"));
                                        this.oleDbCommand1.ExecuteNonQuery();
                                        this.oleDbCommand1.Dispose();
                                    }
                                    else {
                                        // A row was found: the charge is added, e.g. 50000 plus
                                        // 20000 gives 70000.
                                        tmp_count = System.Convert.ToInt64(dw_list.GetItemDouble(i, "notevalue"));
                                        sql = " update ";
                                        sql = (sql + "		bankDetail ");
                                        sql = (sql + " set ");
                                        sql = (sql + "		 n_share = \'U\', ");
                                        sql = (sql + "		bankMoney = bankMoney + " + tmp_count + "");
                                        sql = (sql + "	where ");
                                        sql = (sql + ("		bankDetailID = " + chk_bankdetailid + ""));
                                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                        this.oleDbCommand1.ExecuteNonQuery();
                                        this.oleDbCommand1.Dispose();
                                    }
                                }
                            }
                            else if (((dw_list.GetItemDouble(i, "o_notepay") == 2) 
                                        || (dw_list.GetItemDouble(i, "o_notepay") == 1))) {
                                // o_notepay 1 or 2. To cash: the note is updated with bankID 0,
                                // then the linked bankDetail row is deleted and logged, in that
                                // order.
                                if ((dw_list.GetItemDouble(i, "notepay") == 0)) {
                                    // delete는 3가지 개체에 대해서 진행해야 한다.
                                    // 1. bankdetail, 2. notedetail, 3. deleted...
                                    sql = " update ";
                                    sql = (sql + "		noteDetail ");
                                    sql = (sql + " set ");
                                    if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                        sql = (sql + ("		noteMemo = \'" + dw_list.GetItemString(i, "noteMemo") + "\', "));
                                    }
                                    else {
                                        sql = (sql + ("		noteMemo = \' \', "));
                                    }
                                    sql = (sql + ("		acquaintance = \'" + acquaintance + "\', "));
                                    sql = (sql + ("		noteDate = \'" + dw_list.GetItemString(i, "noteDate").Substring(0, 6) + "\', "));
                                    sql = (sql + ("		noteValue = " + dw_list.GetItemDouble(i, "noteValue").ToString() + ", "));
                                    sql = (sql + ("		payType = " + dw_list.GetItemDouble(i, "notePay").ToString() + ", "));
                                    sql = (sql + "		payID = 0 , ");
                                    sql = (sql + ("		noteDateDay = \'" + dw_list.GetItemString(i, "noteDate").Substring(6, 2) + "\', "));
                                    sql = (sql + ("		noteEval = " + dw_list.GetItemDouble(i, "noteEval").ToString() + ", "));
                                    sql = (sql + ("		payDate = \'" + dw_list.GetItemString(i, "payDate").Substring(0, 6) + "\', "));
                                    // 2014.06.17
                                    if ((dw_list.GetItemString(i, "n_share") == "N")) {
                                        sql = (sql + "		n_share = \'U\', ");
                                    }
                                    sql = (sql + ("		payDateDay = \'" + dw_list.GetItemString(i, "payDate").Substring(6, 2) + "\', "));
                                    // 20131231 추가
                                    sql = (sql + ("		noteWeek = " + getWeek(dt.DayOfWeek.ToString()).ToString() + ", "));
                                    // bankID 0 marks the note as no longer tied to an account.
                                    sql = (sql + "		bankID = 0 ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		noteID = " + lngnoteid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    // The bank row linked by treeid is removed after the note
                                    // update.
                                    sql = " delete ";
                                    sql = (sql + "		from bankDetail ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		treeid = " + lngnoteid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    // Logged under the note id with chk 'bankDetail'.
                                    sql = " insert into deletedNoteID ";
                                    sql = (sql + "		(noteID, chk) ");
                                    sql = (sql + "	values ");
                                    sql = (sql + ("		(" + lngnoteid + ", \'bankDetail\') "));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                }
                                else if (((dw_list.GetItemDouble(i, "notepay") == 2) 
                                            || (dw_list.GetItemDouble(i, "notepay") == 1))) {
                                    // Bank code to bank code: the note and its linked bankDetail
                                    // row (treeid) are both rewritten, so account, date, amount
                                    // and memo stay in step.
                                    sql = " update ";
                                    sql = (sql + "		noteDetail ");
                                    sql = (sql + " set ");
                                    if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                        sql = (sql + ("		noteMemo = \'" + dw_list.GetItemString(i, "noteMemo") + "\', "));
                                    }
                                    else {
                                        sql = (sql + ("		noteMemo = \' \', "));
                                    }
                                    sql = (sql + ("		acquaintance = \'" + acquaintance + "\', "));
                                    sql = (sql + ("		noteDate = \'" + dw_list.GetItemString(i, "noteDate").Substring(0, 6) + "\', "));
                                    sql = (sql + ("		noteValue = " + dw_list.GetItemDouble(i, "noteValue").ToString() + ", "));
                                    sql = (sql + ("		payType = " + dw_list.GetItemDouble(i, "notePay").ToString() + ", "));
                                    sql = (sql + "		payID = 0 , ");
                                    sql = (sql + ("		noteDateDay = \'" + dw_list.GetItemString(i, "noteDate").Substring(6, 2) + "\', "));
                                    sql = (sql + ("		noteEval = " + dw_list.GetItemDouble(i, "noteEval").ToString() + ", "));
                                    sql = (sql + ("		payDate = \'" + dw_list.GetItemString(i, "payDate").Substring(0, 6) + "\', "));
                                    sql = (sql + ("		payDateDay = \'" + dw_list.GetItemString(i, "payDate").Substring(6, 2) + "\', "));
                                    // 2014.06.17
                                    if ((dw_list.GetItemString(i, "n_share") == "N")) {
                                        sql = (sql + "		n_share = \'U\', ");
                                    }
                                    // 20131231 추가
                                    sql = (sql + ("		noteWeek = " + getWeek(dt.DayOfWeek.ToString()).ToString() + ", "));
                                    sql = (sql + ("		bankID = " + dw_list.GetItemDouble(i, "bankid").ToString() + ""));
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		noteID = " + lngnoteid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    // The bank row mirrors the note again: memo, date, amount,
                                    // code, weekday and account.
                                    sql = " update ";
                                    sql = (sql + "		bankDetail ");
                                    sql = (sql + " set ");
                                    sql = (sql + "		 n_share = \'U\', ");
                                    if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                        sql = (sql + ("		bankMemo = \'" + dw_list.GetItemString(i, "noteMemo") + "\', "));
                                    }
                                    else {
                                        sql = (sql + ("		bankMemo = \' \', "));
                                    }
                                    sql = (sql + ("		bankDate = \'" + dw_list.GetItemString(i, "noteDate").Substring(0, 6) + "\', "));
                                    sql = (sql + ("		bankMoney = " + dw_list.GetItemDouble(i, "noteValue").ToString() + ", "));
                                    sql = (sql + ("		bankType = " + dw_list.GetItemDouble(i, "notePay").ToString() + ", "));
                                    sql = (sql + ("		bankDateDay = \'" + dw_list.GetItemString(i, "noteDate").Substring(6, 2) + "\', "));
                                    // 20131231 추가
                                    sql = (sql + ("		bankWeek = " + getWeek(dt.DayOfWeek.ToString()).ToString() + ","));
                                    // 2014.06.17
                                    sql = (sql + ("		bankid = " 
                                                + (dw_list.GetItemDouble(i, "bankid").ToString() + "")));
                                    sql = (sql + "	where ");
                                    // Matched by treeid, so every bank row linked to the note is
                                    // rewritten.
                                    sql = (sql + ("		treeid = " + lngnoteid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                }
                                else {
                                    // Bank code to a card code: the note takes the card fields,
                                    // its bank row is deleted and logged, and the amount is then
                                    // booked as a card payment.
                                    sql = " update ";
                                    sql = (sql + "		noteDetail ");
                                    sql = (sql + " set ");
                                    if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                        sql = (sql + ("		noteMemo = \'" + dw_list.GetItemString(i, "noteMemo") + "\', "));
                                    }
                                    else {
                                        sql = (sql + ("		noteMemo = \' \', "));
                                    }
                                    sql = (sql + ("		acquaintance = \'" + acquaintance + "\', "));
                                    sql = (sql + ("		noteDate = \'" + dw_list.GetItemString(i, "noteDate").Substring(0, 6) + "\', "));
                                    sql = (sql + ("		noteValue = " + dw_list.GetItemDouble(i, "noteValue").ToString() + ", "));
                                    sql = (sql + ("		payType = " + dw_list.GetItemDouble(i, "notePay").ToString() + ", "));
                                    sql = (sql + "		payID = 0 , ");
                                    sql = (sql + ("		noteDateDay = \'" + dw_list.GetItemString(i, "noteDate").Substring(6, 2) + "\', "));
                                    sql = (sql + ("		noteEval = " + dw_list.GetItemDouble(i, "noteEval").ToString() + ", "));
                                    sql = (sql + ("		payDate = \'" + dw_list.GetItemString(i, "payDate").Substring(0, 6) + "\', "));
                                    sql = (sql + ("		payDateDay = \'" + dw_list.GetItemString(i, "payDate").Substring(6, 2) + "\', "));
                                    // 20131231 추가
                                    sql = (sql + ("		noteWeek = " + getWeek(dt.DayOfWeek.ToString()).ToString() + ", "));
                                    // 2014.06.17
                                    sql = (sql + "		bankid = 0, ");
                                    if ((dw_list.GetItemString(i, "n_share") == "N")) {
                                        sql = (sql + "		n_share = \'U\', ");
                                    }
                                    // New card fields from the grid.
                                    sql = (sql + ("		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString() + ", "));
                                    sql = (sql + ("		payMonth = " + dw_list.GetItemDouble(i, "payType").ToString() + ", "));
                                    sql = (sql + ("		payPosition = " + dw_list.GetItemDouble(i, "payPosition").ToString() + ""));
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		noteID = " + lngnoteid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    // 디테일 정보 삭제
                                    sql = " delete ";
                                    // The old bank row goes before the card payment is booked.
                                    sql = (sql + "		from bankDetail ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		treeid = " + lngnoteid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    // Log with chk 'bankDetail' under the note id.
                                    sql = " insert into deletedNoteID ";
                                    sql = (sql + "		(noteID, chk) ");
                                    sql = (sql + "	values ");
                                    sql = (sql + ("		(" + lngnoteid + ", \'bankDetail\') "));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    // 카드 결제금 입력
                                    sql = " select ";
                                    // Paying account of the new card.
                                    sql = (sql + "		bankid ");
                                    sql = (sql + "	from ");
                                    sql = (sql + "		cardTable ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString() + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    chk_bankid = System.Convert.ToInt64(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();
                                    sql = " select ";
                                    sql = (sql + "		cardType ");
                                    sql = (sql + " from ");
                                    sql = (sql + "		cardTable ");
                                    sql = (sql + " where ");
                                    sql = (sql + ("		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString() + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    tmp_count3 = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();
                                    // The treeid row was deleted just above, so for a card whose
                                    // cardType is not 2 this lookup finds nothing and a new
                                    // payment row is inserted; type 2 cards are matched by card
                                    // and the grid's pay date.
                                    if ((tmp_count3 == 2)) {
                                        sql = " select ";
                                        sql = (sql + "		bankDetailID ");
                                        sql = (sql + " 	 from ");
                                        sql = (sql + "		bankDetail ");
                                        sql = (sql + "	where ");
                                        sql = (sql + ("		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString() + ""));
                                        sql = (sql + ("		and bankDateDay = \'" + dw_list.GetItemString(i, "payDate").Substring(6, 2) + "\'"));
                                        sql = (sql + ("		and bankDate = \'" + dw_list.GetItemString(i, "payDate").Substring(0, 6) + "\'"));
                                    }
                                    else {
                                        sql = " select ";
                                        sql = (sql + "		bankDetailID ");
                                        sql = (sql + " 	 from ");
                                        sql = (sql + "		bankDetail ");
                                        sql = (sql + "	where ");
                                        sql = (sql + ("		treeid = " + lngnoteid + ""));
                                    }
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
                                    sql_illID = "";
                                    while (this.oleDbDataReader1.Read()) {
                                        int_chk = this.oleDbDataReader1.GetInt32(0);
                                        sql_illID = int_chk.ToString();
                                    }
                                    this.oleDbDataReader1.Close();
                                    this.oleDbCommand1.Dispose();
                                    if ((sql_illID.Trim() == "")) {
                                        chk_bankdetailid = -99;
                                    }
                                    else {
                                        chk_bankdetailid = System.Convert.ToInt64(sql_illID);
                                    }
                                    sql = " select ";
                                    sql = (sql + "		cardMemo ");
                                    sql = (sql + "	from ");
                                    sql = (sql + "		cardTable ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString() + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    dateString = this.oleDbCommand1.ExecuteScalar().ToString();
                                    this.oleDbCommand1.Dispose();
                                    chkYear = System.Convert.ToInt32(dw_list.GetItemString(i, "paydate").Substring(0, 4));
                                    chkMonth = System.Convert.ToInt32(dw_list.GetItemString(i, "paydate").Substring(4, 2));
                                    chkDay = System.Convert.ToInt32(dw_list.GetItemString(i, "paydate").Substring(6, 2));
                                    dtPayDate = new System.DateTime(chkYear, chkMonth, chkDay);
                                    // Insert or add, exactly as on the other card paths.
                                    if ((chk_bankdetailid < 0)) {
                                        sql = " insert ";
                                        sql = (sql + "	into bankDetail ");
                                        sql = (sql + "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID, cardid) ");
                                        sql = (sql + "	values ");
                                        sql = (sql + "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID, @cardid) ");
                                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                        this.oleDbCommand1.Parameters.Add("@bankID", chk_bankid);
                                        this.oleDbCommand1.Parameters.Add("@bankDate", dw_list.GetItemString(i, "payDate").Substring(0, 6));
                                        this.oleDbCommand1.Parameters.Add("@bankWeek", getWeek(dtPayDate.DayOfWeek.ToString()).ToString());
                                        this.oleDbCommand1.Parameters.Add("@bankMoney", dw_list.GetItemDouble(i, "noteValue"));
                                        this.oleDbCommand1.Parameters.Add("@bankType", 2);
                                        if ((dw_list.GetItemDouble(i, "paytype") == -1)) {
                                            sql_illID = "[직불카드]";
                                        }
                                        else if ((dw_list.GetItemDouble(i, "paytype") == -2)) {
                                            sql_illID = "[체크카드]";
                                        }
                                        else {
                                            sql_illID = "[신용카드]";
                                        }
                                        sql_illID = (sql_illID + (" <" + (dateString + "> 결제금")));
                                        this.oleDbCommand1.Parameters.Add("@bankMemo", sql_illID);
                                        this.oleDbCommand1.Parameters.Add("@bankDateDay", dw_list.GetItemString(i, "payDate").Substring(6, 2));
                                        if (((dw_list.GetItemDouble(i, "paytype") == -1) 
                                                    || (dw_list.GetItemDouble(i, "paytype") == -2))) {
                                            this.oleDbCommand1.Parameters.Add("@treeID", lngnoteid);
                                        }
                                        else {
                                            this.oleDbCommand1.Parameters.Add("@treeID", -1);
                                        }
                                        this.oleDbCommand1.Parameters.Add("@cardid", dw_list.GetItemDouble(i, "cardid"));
                                        this.oleDbCommand1.ExecuteNonQuery();
                                        this.oleDbCommand1.Dispose();
                                    }
                                    else {
                                        // Adds the new charge to the existing payment row.
                                        tmp_count = System.Convert.ToInt64(dw_list.GetItemDouble(i, "notevalue"));
                                        sql = " update ";
                                        sql = (sql + "		bankDetail ");
                                        sql = (sql + " set ");
                                        sql = (sql + "		 n_share = \'U\', ");
                                        sql = (sql + "		bankMoney = bankMoney + " + tmp_count + "");
                                        sql = (sql + "	where ");
                                        sql = (sql + ("		bankDetailID = " + chk_bankdetailid + ""));
                                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                        this.oleDbCommand1.ExecuteNonQuery();
                                        this.oleDbCommand1.Dispose();
                                    }
                                }
                            }
                            else if ((dw_list.GetItemDouble(i, "notepay") == 0)) {
                                // 카드 -> 현금
                                tmp_count3 = ((long)(dw_list.GetItemDouble(i, "noteid")));
                                // 카드 결제금 계산
                                sql = " select ";
                                // o_notepay is some other code, and notepay is now cash. The old
                                // cardid and, further down, the old noteValue are read from
                                // noteDetail because the grid may already hold new values; both
                                // reads must run before the note update at the end of this branch
                                // overwrites them.
                                sql = (sql + "		cardid ");
                                sql = (sql + "	from ");
                                sql = (sql + "		noteDetail ");
                                sql = (sql + "	where ");
                                sql = (sql + ("		noteid = " + tmp_count3 + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                // tmp_monthCount holds the stored cardid on this path.
                                tmp_monthCount = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                this.oleDbCommand1.Dispose();
                                // 카드의 통장정보 검색
                                sql = " select ";
                                sql = (sql + "		bankid ");
                                sql = (sql + "	from ");
                                sql = (sql + "		cardTable ");
                                sql = (sql + "	where ");
                                sql = (sql + ("		cardid = " + tmp_monthCount + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                chk_bankid = System.Convert.ToInt64(this.oleDbCommand1.ExecuteScalar().ToString());
                                this.oleDbCommand1.Dispose();
                                sql = " select ";
                                sql = (sql + "		payDate + payDateDay ");
                                sql = (sql + " from ");
                                sql = (sql + "		noteDetail ");
                                sql = (sql + "	where ");
                                sql = (sql + ("		noteid = " + tmp_count3 + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                sql_nodeid = this.oleDbCommand1.ExecuteScalar().ToString().Trim();
                                this.oleDbCommand1.Dispose();
                                sql = " select ";
                                sql = (sql + "		cardType ");
                                sql = (sql + " from ");
                                sql = (sql + "		cardTable ");
                                sql = (sql + " where ");
                                sql = (sql + ("		cardid = " + tmp_monthCount + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                // The stored card's type decides the lookup: type 2 by that card
                                // plus o_payDate, other types by treeid equal to the note id.
                                tmp_count = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                this.oleDbCommand1.Dispose();
                                if ((tmp_count == 2)) {
                                    sql = " select ";
                                    sql = (sql + "		bankDetailID ");
                                    sql = (sql + " 	 from ");
                                    sql = (sql + "		bankDetail ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		cardid = " + tmp_monthCount + ""));
                                    // o_payDate splits into bankDateDay (chars 6-7) and bankDate
                                    // (chars 0-5) to find the payment row the charge went into.
                                    sql = (sql + ("		and bankDateDay = \'" + dw_list.GetItemString(i, "o_payDate").Substring(6, 2) + "\'"));
                                    sql = (sql + ("		and bankDate = \'" + dw_list.GetItemString(i, "o_payDate").Substring(0, 6) + "\'"));
                                }
                                else {
                                    sql = " select ";
                                    sql = (sql + "		bankDetailID ");
                                    sql = (sql + " 	 from ");
                                    sql = (sql + "		bankDetail ");
                                    sql = (sql + "	where ");
                                    // Other types: the row linked to this note by treeid.
                                    sql = (sql + ("		treeid = " + tmp_count3 + ""));
                                }
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
                                sql_illID = "";
                                while (this.oleDbDataReader1.Read()) {
                                    int_chk = this.oleDbDataReader1.GetInt32(0);
                                    sql_illID = int_chk.ToString();
                                }
                                this.oleDbDataReader1.Close();
                                this.oleDbCommand1.Dispose();
                                if ((sql_illID.Trim() == "")) {
                                    chk_bankdetailid = -99;
                                }
                                else {
                                    chk_bankdetailid = System.Convert.ToInt64(sql_illID);
                                }
                                // No payment row found: the user is warned and the note is still
                                // turned into cash below.
                                if ((chk_bankdetailid == -99)) {
                                    System.Windows.Forms.MessageBox.Show("카드에서 현금으로 재설정하는데 문제가 있습니다.\r\n\r\n결제 통장의 카드 결제금을 확인해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                }
                                else {
                                    // The stored amount is read from the database before the note
                                    // is updated.
                                    sql = " select ";
                                    sql = (sql + "		noteValue ");
                                    sql = (sql + "	from ");
                                    sql = (sql + "		noteDetail ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		noteID = " + lngnoteid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    tmp_count = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();
                                    sql = " update ";
                                    sql = (sql + "		bankDetail ");
                                    sql = (sql + " set ");
                                    sql = (sql + "		 n_share = \'U\', ");
                                    // Takes the stored charge out of the payment row and marks it
                                    // n_share 'U'.
                                    sql = (sql + "		bankMoney = bankMoney - " + tmp_count + "");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		bankDetailID = " + chk_bankdetailid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    sql = " select ";
                                    sql = (sql + "		bankMoney ");
                                    sql = (sql + "	 from ");
                                    sql = (sql + "		bankDetail ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		bankDetailID = " + chk_bankdetailid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    // The balance is read back; only an exact 0 deletes the row,
                                    // e.g. 30000 minus 30000.
                                    tmp_count = System.Convert.ToInt64(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();
                                    if ((tmp_count == 0)) {
                                        sql = " delete ";
                                        sql = (sql + "		from bankDetail ");
                                        sql = (sql + "	where ");
                                        sql = (sql + ("		bankDetailID = " + chk_bankdetailid + ""));
                                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                        this.oleDbCommand1.ExecuteNonQuery();
                                        this.oleDbCommand1.Dispose();
                                        // The deleted payment row is logged by its bankDetailID.
                                        sql = " insert into deletedNoteID ";
                                        sql = (sql + "		(noteID, chk) ");
                                        sql = (sql + "	values ");
                                        sql = (sql + ("		(" + chk_bankdetailid + ", \'bankDetail\') "));
                                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                        this.oleDbCommand1.ExecuteNonQuery();
                                        this.oleDbCommand1.Dispose();
                                    }
                                }
                                // Note rewritten as cash with cardid 0 and bankid 0; this runs
                                // whether or not the payment row was found.
                                sql = " update ";
                                sql = (sql + "		noteDetail ");
                                sql = (sql + " set ");
                                if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                    sql = (sql + ("		noteMemo = \'" + dw_list.GetItemString(i, "noteMemo") + "\', "));
                                }
                                else {
                                    sql = (sql + ("		noteMemo = \' \', "));
                                }
                                sql = (sql + ("		acquaintance = \'" + acquaintance + "\', "));
                                sql = (sql + ("		noteDate = \'" + dw_list.GetItemString(i, "noteDate").Substring(0, 6) + "\', "));
                                sql = (sql + ("		noteValue = " + dw_list.GetItemDouble(i, "noteValue").ToString() + ", "));
                                sql = (sql + ("		payType = " + dw_list.GetItemDouble(i, "notePay").ToString() + ", "));
                                sql = (sql + "		payID = 0 , ");
                                sql = (sql + ("		noteDateDay = \'" + dw_list.GetItemString(i, "noteDate").Substring(6, 2) + "\', "));
                                sql = (sql + ("		noteEval = " + dw_list.GetItemDouble(i, "noteEval").ToString() + ", "));
                                sql = (sql + ("		payDate = \'" + dw_list.GetItemString(i, "payDate").Substring(0, 6) + "\', "));
                                sql = (sql + ("		payDateDay = \'" + dw_list.GetItemString(i, "payDate").Substring(6, 2) + "\', "));
                                // 20131231 추가
                                sql = (sql + ("		noteWeek = " + getWeek(dt.DayOfWeek.ToString()).ToString() + ", "));
                                // 20140220
                                sql = (sql + "		cardid = 0,  ");
                                if ((dw_list.GetItemString(i, "n_share") == "N")) {
                                    sql = (sql + "		n_share = \'U\', ");
                                }
                                // bankid 0 is the last assignment, without a trailing comma.
                                sql = (sql + "		bankid = 0 ");
                                sql = (sql + "	where ");
                                sql = (sql + ("		noteID = " + lngnoteid + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                            }
                            else if ((dw_list.GetItemDouble(i, "notepay") == 2)) {
                                // 카드 -> 통장
                                tmp_count3 = ((long)(dw_list.GetItemDouble(i, "noteid")));
                                // 카드 결제금 계산
                                sql = " select ";
                                // Card to bank withdrawal: the same reversal as card to cash, then
                                // the note is rewritten with the new bankid and cardid 0, and a
                                // linked bankDetail row is created.
                                sql = (sql + "		cardid ");
                                sql = (sql + "	from ");
                                sql = (sql + "		noteDetail ");
                                sql = (sql + "	where ");
                                sql = (sql + ("		noteid = " + tmp_count3 + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                // Stored cardid, read before the note update.
                                tmp_monthCount = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                this.oleDbCommand1.Dispose();
                                // 카드의 통장정보 검색
                                sql = " select ";
                                sql = (sql + "		bankid ");
                                sql = (sql + "	from ");
                                sql = (sql + "		cardTable ");
                                sql = (sql + "	where ");
                                sql = (sql + ("		cardid = " + tmp_monthCount + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                chk_bankid = System.Convert.ToInt64(this.oleDbCommand1.ExecuteScalar().ToString());
                                this.oleDbCommand1.Dispose();
                                sql = " select ";
                                sql = (sql + "		payDate + payDateDay ");
                                sql = (sql + " from ");
                                sql = (sql + "		noteDetail ");
                                sql = (sql + "	where ");
                                sql = (sql + ("		noteid = " + tmp_count3 + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                sql_nodeid = this.oleDbCommand1.ExecuteScalar().ToString().Trim();
                                this.oleDbCommand1.Dispose();
                                sql = " select ";
                                sql = (sql + "		cardType ");
                                sql = (sql + " from ");
                                sql = (sql + "		cardTable ");
                                sql = (sql + " where ");
                                sql = (sql + ("		cardid = " + tmp_monthCount + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                // The stored card's type chooses the lookup.
                                tmp_count = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                this.oleDbCommand1.Dispose();
                                if ((tmp_count == 2)) {
                                    sql = " select ";
                                    sql = (sql + "		bankDetailID ");
                                    sql = (sql + " 	 from ");
                                    sql = (sql + "		bankDetail ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		cardid = " + tmp_monthCount + ""));
                                    // Matched by the stored card and o_payDate.
                                    sql = (sql + ("		and bankDateDay = \'" + dw_list.GetItemString(i, "o_payDate").Substring(6, 2) + "\'"));
                                    sql = (sql + ("		and bankDate = \'" + dw_list.GetItemString(i, "o_payDate").Substring(0, 6) + "\'"));
                                }
                                else {
                                    sql = " select ";
                                    sql = (sql + "		bankDetailID ");
                                    sql = (sql + " 	 from ");
                                    sql = (sql + "		bankDetail ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		treeid = " + tmp_count3 + ""));
                                }
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
                                sql_illID = "";
                                while (this.oleDbDataReader1.Read()) {
                                    int_chk = this.oleDbDataReader1.GetInt32(0);
                                    sql_illID = int_chk.ToString();
                                }
                                this.oleDbDataReader1.Close();
                                this.oleDbCommand1.Dispose();
                                if ((sql_illID.Trim() == "")) {
                                    chk_bankdetailid = -99;
                                }
                                else {
                                    chk_bankdetailid = System.Convert.ToInt64(sql_illID);
                                }
                                // No payment row found: a notice is shown and the conversion still
                                // carries on below.
                                if ((chk_bankdetailid == -99)) {
                                    System.Windows.Forms.MessageBox.Show("카드에서 통장으로 재설정하는데 문제가 있습니다.\r\n\r\n고객센터의 질문/답변 게시판에 글을 올려주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                }
                                else {
                                    // Stored amount, subtracted before the note is overwritten.
                                    sql = " select ";
                                    sql = (sql + "		noteValue ");
                                    sql = (sql + "	from ");
                                    sql = (sql + "		noteDetail ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		noteID = " + lngnoteid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    tmp_count = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();
                                    sql = " update ";
                                    sql = (sql + "		bankDetail ");
                                    sql = (sql + " set ");
                                    sql = (sql + "		 n_share = \'U\', ");
                                    sql = (sql + "		bankMoney = bankMoney - " + tmp_count + "");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		bankDetailID = " + chk_bankdetailid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    sql = " select ";
                                    sql = (sql + "		bankMoney ");
                                    sql = (sql + "	 from ");
                                    sql = (sql + "		bankDetail ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		bankDetailID = " + chk_bankdetailid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    // A zero balance removes the payment row and logs it.
                                    tmp_count = System.Convert.ToInt64(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();
                                    if ((tmp_count == 0)) {
                                        sql = " delete ";
                                        sql = (sql + "		from bankDetail ");
                                        sql = (sql + "	where ");
                                        sql = (sql + ("		bankDetailID = " + chk_bankdetailid + ""));
                                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                        this.oleDbCommand1.ExecuteNonQuery();
                                        this.oleDbCommand1.Dispose();
                                        sql = " insert into deletedNoteID ";
                                        sql = (sql + "		(noteID, chk) ");
                                        sql = (sql + "	values ");
                                        sql = (sql + ("		(" + chk_bankdetailid + ", \'bankDetail\') "));
                                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                        this.oleDbCommand1.ExecuteNonQuery();
                                        this.oleDbCommand1.Dispose();
                                    }
                                }
                                // The note becomes a bank withdrawal: cardid 0 and the chosen
                                // bankid.
                                sql = " update ";
                                sql = (sql + "		noteDetail ");
                                sql = (sql + " set ");
                                if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                    sql = (sql + ("		noteMemo = \'" + dw_list.GetItemString(i, "noteMemo") + "\', "));
                                }
                                else {
                                    sql = (sql + ("		noteMemo = \' \', "));
                                }
                                sql = (sql + ("		acquaintance = \'" + acquaintance + "\', "));
                                sql = (sql + ("		noteDate = \'" + dw_list.GetItemString(i, "noteDate").Substring(0, 6) + "\', "));
                                sql = (sql + ("		noteValue = " + dw_list.GetItemDouble(i, "noteValue").ToString() + ", "));
                                sql = (sql + ("		payType = " + dw_list.GetItemDouble(i, "notePay").ToString() + ", "));
                                sql = (sql + "		payID = 0 , ");
                                sql = (sql + ("		noteDateDay = \'" + dw_list.GetItemString(i, "noteDate").Substring(6, 2) + "\', "));
                                sql = (sql + ("		noteEval = " + dw_list.GetItemDouble(i, "noteEval").ToString() + ", "));
                                sql = (sql + ("		payDate = \'" + dw_list.GetItemString(i, "payDate").Substring(0, 6) + "\', "));
                                sql = (sql + ("		payDateDay = \'" + dw_list.GetItemString(i, "payDate").Substring(6, 2) + "\', "));
                                // 20131231 추가
                                sql = (sql + ("		noteWeek = " + getWeek(dt.DayOfWeek.ToString()).ToString() + ", "));
                                // 20140220
                                sql = (sql + "		cardid = 0,  ");
                                if ((dw_list.GetItemString(i, "n_share") == "N")) {
                                    sql = (sql + "		n_share = \'U\', ");
                                }
                                sql = (sql + ("		bankid = " + dw_list.GetItemDouble(i, "bankid").ToString() + ""));
                                sql = (sql + "	where ");
                                sql = (sql + ("		noteID = " + lngnoteid + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                                // The new bankDetail row is linked to the note through treeid
                                // equal to its noteID.
                                tmp_count = lngnoteid;
                                sql = " insert ";
                                sql = (sql + "	into bankDetail ");
                                sql = (sql + "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeid) ");
                                sql = (sql + "	values ");
                                sql = (sql + "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeid) ");
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.Parameters.Add("@bankID", dw_list.GetItemDouble(i, "bankid"));
                                this.oleDbCommand1.Parameters.Add("@bankDate", dw_list.GetItemString(i, "noteDate").Substring(0, 6));
                                this.oleDbCommand1.Parameters.Add("@bankWeek", getWeek(dt.DayOfWeek.ToString()).ToString());
                                this.oleDbCommand1.Parameters.Add("@bankMoney", dw_list.GetItemDouble(i, "noteValue"));
                                this.oleDbCommand1.Parameters.Add("@bankType", dw_list.GetItemDouble(i, "notePay"));
                                // 공백 저장 오류가 있어서 공백일 경우 sql_chk 를 저장하도록 한다. 공백 + 자동 기록여부를 가지고 옴.
                                if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                    this.oleDbCommand1.Parameters.Add("@bankMemo", dw_list.GetItemString(i, "noteMemo"));
                                }
                                else {
                                    this.oleDbCommand1.Parameters.Add("@bankMemo", sql_illID);
                                }
                                this.oleDbCommand1.Parameters.Add("@bankDateDay", dw_list.GetItemString(i, "noteDate").Substring(6, 2));
                                // treeid is passed as the text of the note id.
                                this.oleDbCommand1.Parameters.Add("@treeid", tmp_count.ToString());
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                            }
                            else {
                                // 카드 -> 카드
                                tmp_count3 = ((long)(dw_list.GetItemDouble(i, "noteid")));
                                // Card to card (every remaining case): the stored charge is taken
                                // out of the stored card's payment row, the note is rewritten with
                                // the new card fields, an installment summary is recomputed if
                                // payID is negative, then the new amount is booked as on insert.
                                sql = " select ";
                                sql = (sql + "		cardid ");
                                sql = (sql + "	from ");
                                sql = (sql + "		noteDetail ");
                                sql = (sql + "	where ");
                                sql = (sql + ("		noteid = " + tmp_count3 + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                // Stored cardid from noteDetail, read before the update.
                                tmp_monthCount = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                this.oleDbCommand1.Dispose();
                                // 카드의 통장정보 검색
                                sql = " select ";
                                sql = (sql + "		bankid ");
                                sql = (sql + "	from ");
                                sql = (sql + "		cardTable ");
                                sql = (sql + "	where ");
                                sql = (sql + ("		cardid = " + tmp_monthCount + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                chk_bankid = System.Convert.ToInt64(this.oleDbCommand1.ExecuteScalar().ToString());
                                this.oleDbCommand1.Dispose();
                                sql = " select ";
                                sql = (sql + "		payDate + payDateDay ");
                                sql = (sql + " from ");
                                sql = (sql + "		noteDetail ");
                                sql = (sql + "	where ");
                                sql = (sql + ("		noteid = " + tmp_count3 + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                sql_nodeid = this.oleDbCommand1.ExecuteScalar().ToString().Trim();
                                this.oleDbCommand1.Dispose();
                                sql = " select ";
                                sql = (sql + "		cardType ");
                                sql = (sql + " from ");
                                sql = (sql + "		cardTable ");
                                sql = (sql + " where ");
                                sql = (sql + ("		cardid = " + tmp_monthCount + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                tmp_count = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                this.oleDbCommand1.Dispose();
                                // Type 2 cards: matched by the stored card and o_payDate; other
                                // types by treeid.
                                if ((tmp_count == 2)) {
                                    sql = " select ";
                                    sql = (sql + "		bankDetailID ");
                                    sql = (sql + " 	 from ");
                                    sql = (sql + "		bankDetail ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		cardid = " + tmp_monthCount + ""));
                                    sql = (sql + ("		and bankDateDay = \'" + dw_list.GetItemString(i, "o_payDate").Substring(6, 2) + "\'"));
                                    sql = (sql + ("		and bankDate = \'" + dw_list.GetItemString(i, "o_payDate").Substring(0, 6) + "\'"));
                                }
                                else {
                                    sql = " select ";
                                    sql = (sql + "		bankDetailID ");
                                    sql = (sql + " 	 from ");
                                    sql = (sql + "		bankDetail ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		treeid = " + lngnoteid + ""));
                                }
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
                                sql_illID = "";
                                while (this.oleDbDataReader1.Read()) {
                                    int_chk = this.oleDbDataReader1.GetInt32(0);
                                    sql_illID = int_chk.ToString();
                                }
                                this.oleDbDataReader1.Close();
                                this.oleDbCommand1.Dispose();
                                if ((sql_illID.Trim() == "")) {
                                    chk_bankdetailid = -99;
                                }
                                else {
                                    chk_bankdetailid = System.Convert.ToInt64(sql_illID);
                                }
                                // No payment row found for the stored charge: a notice is shown
                                // and the steps below still run.
                                if ((chk_bankdetailid == -99)) {
                                    System.Windows.Forms.MessageBox.Show("카드 결제금을 재설정하는데 문제가 있습니다.\r\n\r\n고객센터의 질문/답변 게시판에 글을 올려주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                }
                                else {
                                    // Stored amount from the database, read before the note update
                                    // below.
                                    sql = " select ";
                                    sql = (sql + "		noteValue ");
                                    sql = (sql + "	from ");
                                    sql = (sql + "		noteDetail ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		noteID = " + lngnoteid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    tmp_count = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();
                                    sql = " update ";
                                    sql = (sql + "		bankDetail ");
                                    sql = (sql + " set ");
                                    sql = (sql + "		 n_share = \'U\', ");
                                    sql = (sql + "		bankMoney = bankMoney - " + tmp_count + "");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		bankDetailID = " + chk_bankdetailid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    sql = " select ";
                                    sql = (sql + "		bankMoney ");
                                    sql = (sql + "	 from ");
                                    sql = (sql + "		bankDetail ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		bankDetailID = " + chk_bankdetailid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    tmp_count = System.Convert.ToInt64(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();
                                    if ((tmp_count == 0)) {
                                        sql = " delete ";
                                        sql = (sql + "		from bankDetail ");
                                        sql = (sql + "	where ");
                                        sql = (sql + ("		bankDetailID = " + chk_bankdetailid + ""));
                                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                        this.oleDbCommand1.ExecuteNonQuery();
                                        this.oleDbCommand1.Dispose();
                                        sql = " insert into deletedNoteID ";
                                        sql = (sql + "		(noteID, chk) ");
                                        sql = (sql + "	values ");
                                        sql = (sql + ("		(" + chk_bankdetailid + ", \'bankDetail\') "));
                                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                        this.oleDbCommand1.ExecuteNonQuery();
                                        this.oleDbCommand1.Dispose();
                                    }
                                }
                                // payID is not touched here, because it is read back right after
                                // to find any installment summary.
                                sql = " update ";
                                sql = (sql + "		noteDetail ");
                                sql = (sql + " set ");
                                if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                    sql = (sql + ("		noteMemo = \'" + dw_list.GetItemString(i, "noteMemo") + "\', "));
                                }
                                else {
                                    sql = (sql + ("		noteMemo = \' \', "));
                                }
                                sql = (sql + ("		acquaintance = \'" + acquaintance + "\', "));
                                sql = (sql + ("		noteDate = \'" + dw_list.GetItemString(i, "noteDate").Substring(0, 6) + "\', "));
                                sql = (sql + ("		noteValue = " + dw_list.GetItemDouble(i, "noteValue").ToString() + ", "));
                                sql = (sql + ("		payType = " + dw_list.GetItemDouble(i, "notePay").ToString() + ", "));
                                sql = (sql + ("		noteDateDay = \'" + dw_list.GetItemString(i, "noteDate").Substring(6, 2) + "\', "));
                                sql = (sql + ("		noteEval = " + dw_list.GetItemDouble(i, "noteEval").ToString() + ", "));
                                sql = (sql + ("		payDate = \'" + dw_list.GetItemString(i, "payDate").Substring(0, 6) + "\', "));
                                sql = (sql + ("		payDateDay = \'" + dw_list.GetItemString(i, "payDate").Substring(6, 2) + "\', "));
                                // 20131231 추가
                                sql = (sql + ("		noteWeek = " + getWeek(dt.DayOfWeek.ToString()).ToString() + ", "));
                                // 20140220
                                sql = (sql + "		bankid = 0, ");
                                if ((dw_list.GetItemString(i, "n_share") == "N")) {
                                    sql = (sql + "		n_share = \'U\', ");
                                }
                                // New card fields from the grid.
                                sql = (sql + ("		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString() + ", "));
                                sql = (sql + ("		payMonth = " + dw_list.GetItemDouble(i, "payType").ToString() + ", "));
                                sql = (sql + ("		payPosition = " + dw_list.GetItemDouble(i, "payPosition").ToString() + ""));
                                sql = (sql + "	where ");
                                sql = (sql + ("		noteID = " + lngnoteid + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                                // payID of the updated note; a negative value marks an installment
                                // part.
                                tmp_monthCount = 0;
                                sql = " select ";
                                sql = (sql + "		payID ");
                                sql = (sql + "	from ");
                                sql = (sql + "		noteDetail ");
                                sql = (sql + "	where ");
                                sql = (sql + ("		noteID = " + lngnoteid + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                // Parsed from text, so the column must hold a whole number.
                                tmp_monthCount = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString().Trim());
                                this.oleDbCommand1.Dispose();
                                // The updated part is now included in the sum. Example: three
                                // parts of 30000 under payID -500, one changed to 40000, give
                                // 100000 as note 500's noteValue; a zero sum deletes note 500.
                                if ((tmp_monthCount < 0)) {
                                    // 할부금
                                    sql = " select ";
                                    sql = (sql + "		sum (noteValue) ");
                                    sql = (sql + "	from ");
                                    sql = (sql + "		noteDetail ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		payID = " + tmp_monthCount + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    tmp_sum = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString().Trim());
                                    this.oleDbCommand1.Dispose();
                                    // Negates the payID to get the summary's noteID, e.g. -500
                                    // becomes 500.
                                    tmp_monthCount = (-1 * tmp_monthCount);
                                    if ((tmp_sum != 0)) {
                                        sql = " update ";
                                        sql = (sql + "		noteDetail ");
                                        sql = (sql + "	set ");
                                        sql = (sql + ("		noteValue = " + tmp_sum + ""));
                                        sql = (sql + "	where ");
                                        sql = (sql + ("		noteID = " + tmp_monthCount + ""));
                                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                        this.oleDbCommand1.ExecuteNonQuery();
                                        this.oleDbCommand1.Dispose();
                                    }
                                    else {
                                        // Zero sum: the summary note is removed; a failure is
                                        // shown and the save continues.
                                        sql = " delete ";
                                        sql = (sql + "		from noteDetail ");
                                        sql = (sql + "	where ");
                                        sql = (sql + ("		noteID = " + tmp_monthCount + ""));
                                        try {
                                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                            this.oleDbCommand1.ExecuteNonQuery();
                                            this.oleDbCommand1.Dispose();
                                        }
                                        catch (System.Exception err) {
                                            System.Windows.Forms.MessageBox.Show(err.Message);
                                        }
                                    }
                                }
                                // 2014.03.04 - 이제부터 카드결제금에 대해서 직불/체크카드도 입력한다.
                                tmp_count = lngnoteid;
                                // 카드 결제금 계산
                                sql = " select ";
                                // Booking the new charge uses the grid's current cardid and
                                // payDate, where the reversal above used the stored cardid and
                                // o_payDate. Example: moving 30000 from one card to another takes
                                // 30000 off the first card's payment row and adds it to, or
                                // creates, the second card's row.
                                sql = (sql + "		bankid ");
                                sql = (sql + "	from ");
                                sql = (sql + "		cardTable ");
                                sql = (sql + "	where ");
                                sql = (sql + ("		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString() + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                // Paying account of the new card.
                                chk_bankid = System.Convert.ToInt64(this.oleDbCommand1.ExecuteScalar().ToString());
                                this.oleDbCommand1.Dispose();
                                sql = " select ";
                                sql = (sql + "		cardType ");
                                sql = (sql + " from ");
                                sql = (sql + "		cardTable ");
                                sql = (sql + " where ");
                                sql = (sql + ("		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString() + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                tmp_count3 = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                this.oleDbCommand1.Dispose();
                                if ((tmp_count3 == 2)) {
                                    sql = " select ";
                                    sql = (sql + "		bankDetailID ");
                                    sql = (sql + " 	 from ");
                                    sql = (sql + "		bankDetail ");
                                    sql = (sql + "	where ");
                                    // Matched by the new card and the grid's payDate.
                                    sql = (sql + ("		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString() + ""));
                                    sql = (sql + ("		and bankDateDay = \'" + dw_list.GetItemString(i, "payDate").Substring(6, 2) + "\'"));
                                    sql = (sql + ("		and bankDate = \'" + dw_list.GetItemString(i, "payDate").Substring(0, 6) + "\'"));
                                }
                                else {
                                    sql = " select ";
                                    sql = (sql + "		bankDetailID ");
                                    sql = (sql + " 	 from ");
                                    sql = (sql + "		bankDetail ");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		treeid = " + lngnoteid + ""));
                                }
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
                                sql_illID = "";
                                while (this.oleDbDataReader1.Read()) {
                                    int_chk = this.oleDbDataReader1.GetInt32(0);
                                    sql_illID = int_chk.ToString();
                                }
                                this.oleDbDataReader1.Close();
                                this.oleDbCommand1.Dispose();
                                if ((sql_illID.Trim() == "")) {
                                    chk_bankdetailid = -99;
                                }
                                else {
                                    chk_bankdetailid = System.Convert.ToInt64(sql_illID);
                                }
                                sql = " select ";
                                sql = (sql + "		cardMemo ");
                                sql = (sql + "	from ");
                                sql = (sql + "		cardTable ");
                                sql = (sql + "	where ");
                                sql = (sql + ("		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString() + ""));
                                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                // cardMemo of the new card, used in the payment memo.
                                dateString = this.oleDbCommand1.ExecuteScalar().ToString();
                                this.oleDbCommand1.Dispose();
                                chkYear = System.Convert.ToInt32(dw_list.GetItemString(i, "paydate").Substring(0, 4));
                                chkMonth = System.Convert.ToInt32(dw_list.GetItemString(i, "paydate").Substring(4, 2));
                                chkDay = System.Convert.ToInt32(dw_list.GetItemString(i, "paydate").Substring(6, 2));
                                dtPayDate = new System.DateTime(chkYear, chkMonth, chkDay);
                                // No row found: a new payment row on the new card's bank account,
                                // with treeID set as on the other paths.
                                if ((chk_bankdetailid < 0)) {
                                    sql = " insert ";
                                    sql = (sql + "	into bankDetail ");
                                    sql = (sql + "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID, cardid) ");
                                    sql = (sql + "	values ");
                                    sql = (sql + "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID, @cardid) ");
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.Parameters.Add("@bankID", chk_bankid);
                                    this.oleDbCommand1.Parameters.Add("@bankDate", dw_list.GetItemString(i, "payDate").Substring(0, 6));
                                    this.oleDbCommand1.Parameters.Add("@bankWeek", getWeek(dtPayDate.DayOfWeek.ToString()).ToString());
                                    this.oleDbCommand1.Parameters.Add("@bankMoney", dw_list.GetItemDouble(i, "noteValue"));
                                    this.oleDbCommand1.Parameters.Add("@bankType", 2);
                                    if ((dw_list.GetItemDouble(i, "paytype") == -1)) {
                                        sql_illID = "[직불카드]";
                                    }
                                    else if ((dw_list.GetItemDouble(i, "paytype") == -2)) {
                                        sql_illID = "[체크카드]";
                                    }
                                    else {
                                        sql_illID = "[신용카드]";
                                    }
                                    sql_illID = (sql_illID + (" <" + (dateString + "> 결제금")));
                                    this.oleDbCommand1.Parameters.Add("@bankMemo", sql_illID);
                                    this.oleDbCommand1.Parameters.Add("@bankDateDay", dw_list.GetItemString(i, "payDate").Substring(6, 2));
                                    // treeID is the note id for paytype -1 and -2, and -1
                                    // otherwise.
                                    if (((dw_list.GetItemDouble(i, "paytype") == -1) 
                                                || (dw_list.GetItemDouble(i, "paytype") == -2))) {
                                        this.oleDbCommand1.Parameters.Add("@treeID", lngnoteid);
                                    }
                                    else {
                                        this.oleDbCommand1.Parameters.Add("@treeID", -1);
                                    }
                                    this.oleDbCommand1.Parameters.Add("@cardid", dw_list.GetItemDouble(i, "cardid"));
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                }
                                else {
                                    tmp_count = System.Convert.ToInt64(dw_list.GetItemDouble(i, "notevalue"));
                                    sql = " update ";
                                    sql = (sql + "		bankDetail ");
                                    sql = (sql + " set ");
                                    sql = (sql + "		 n_share = \'U\', ");
                                    // Adds the full new amount, e.g. 40000 on an 80000 row gives
                                    // 120000.
                                    sql = (sql + "		bankMoney = bankMoney + " + tmp_count + "");
                                    sql = (sql + "	where ");
                                    sql = (sql + ("		bankDetailID = " + chk_bankdetailid + ""));
                                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                }
                            }
                        }
                    }
                    else {
                        // Bank mode update: if the row carries a note (noteID above 0), its date,
                        // memo, amount, payType and bankID are rewritten first.
                        lngnoteid = ((long)(dw_list.GetItemDouble(i, "noteID")));
                        if ((lngnoteid > 0)) {
                            sql = " update ";
                            sql = (sql + "		noteDetail ");
                            sql = (sql + " set ");
                            // Bank mode writes only these note columns: the split date, memo,
                            // amount, payType from notepay, and bankID.
                            sql = (sql + ("		noteDate = \'" + dw_list.GetItemString(i, "noteDate").Substring(0, 6) + "\', "));
                            sql = (sql + ("		noteDateDay = \'" + dw_list.GetItemString(i, "noteDate").Substring(6, 2) + "\', "));
                            if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                                sql = (sql + ("		noteMemo = \'" + dw_list.GetItemString(i, "noteMemo") + "\', "));
                            }
                            else {
                                sql = (sql + ("		noteMemo = \' \', "));
                            }
                            sql = (sql + ("		noteValue = " + dw_list.GetItemDouble(i, "noteValue").ToString() + ", "));
                            sql = (sql + ("		payType = " + dw_list.GetItemDouble(i, "notePay").ToString() + ", "));
                            sql = (sql + ("		bankID = " + dw_list.GetItemDouble(i, "bankid").ToString() + ""));
                            sql = (sql + "	where ");
                            sql = (sql + ("		noteID = " + lngnoteid + ""));
                            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                        }
                        // Then the bankDetail row named by the grid's bankDetailID is rewritten
                        // and marked n_share 'U'.
                        lngnoteid = ((long)(dw_list.GetItemDouble(i, "bankDetailID")));
                        sql = " update ";
                        sql = (sql + "		bankDetail ");
                        sql = (sql + " set ");
                        sql = (sql + "		 n_share = \'U\', ");
                        sql = (sql + ("		bankID = " + dw_list.GetItemDouble(i, "bankid").ToString() + ", "));
                        if ((dw_list.GetItemString(i, "noteMemo").Trim() != "")) {
                            sql = (sql + ("		bankMemo = \'" + dw_list.GetItemString(i, "noteMemo") + "\', "));
                        }
                        else {
                            sql = (sql + ("		bankMemo = \' \', "));
                        }
                        sql = (sql + ("		bankDate = \'" + dw_list.GetItemString(i, "noteDate").Substring(0, 6) + "\', "));
                        sql = (sql + ("		bankMoney = " + dw_list.GetItemDouble(i, "noteValue").ToString() + ", "));
                        sql = (sql + ("		bankType = " + dw_list.GetItemDouble(i, "notePay").ToString() + ", "));
                        sql = (sql + ("		bankDateDay = \'" + dw_list.GetItemString(i, "noteDate").Substring(6, 2) + "\', "));
                        // bankWeek from the note date's weekday is the last assignment, without a
                        // trailing comma.
                        sql = (sql + ("		bankWeek = " + getWeek(dt.DayOfWeek.ToString()).ToString() + ""));
                        sql = (sql + "	where ");
                        // Keyed by the grid's bankDetailID, written as the text of its double
                        // value.
                        sql = (sql + ("		bankDetailID = " + dw_list.GetItemDouble(i, "bankDetailID").ToString() + ""));
                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                    }
                }
                // For dw_noteinput, dw_noteinput_auto and dw_noteincomeinput, each row's
                // acquaintance, changed or not, is added to acquaintanceTable when no equal value
                // exists yet; a row with no acquaintance adds the single-space value once.
                if (((dw_list.DataWindowObject == "dw_noteinput") 
                            || (((dw_list.DataWindowObject == "dw_noteinput_auto") 
                            || (dw_list.DataWindowObject == "dw_noteincomeinput"))))) {
                    // Counts existing equal values; the value sits in quotes, which the apostrophe
                    // removal at the top of the loop allows.
                    sql = " select ";
                    sql = (sql + "		count(*) ");
                    sql = (sql + "	from ");
                    sql = (sql + "		acquaintanceTable ");
                    sql = (sql + "	where ");
                    sql = (sql + ("		acquaintance = \'" + acquaintance + "\' "));
                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                    int_chk = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString().Trim());
                    this.oleDbCommand1.Dispose();
                    // A count of 0 means the value is new; this check is the only thing that keeps
                    // duplicates out.
                    if ((int_chk == 0)) {
                        sql = " insert into acquaintanceTable ";
                        sql = (sql + "		(acquaintance) ");
                        sql = (sql + "	values ");
                        sql = (sql + "		(@acquaintance) ");
                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                        // Inserted through a parameter, so the cleaned text is stored exactly.
                        this.oleDbCommand1.Parameters.Add("@acquaintance", acquaintance);
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                    }
                }
            }
            // Closed even if it was already open on entry.
            this.oleDbConnection1.Close();
            // Clears ib_dwSave, then casts Parent to uc_easyNote to raise its status event; the
            // cast throws if the control has another parent.
            this.ib_dwSave = false;
            ((uc_easyNote)(Parent)).fireMakeUCmainStatusEvent();
            // Every row goes back to N, so a second save without new edits does not insert or
            // update the same rows again.
            for (i = 1; (i < (dw_list.RowCount + 1)); i++) {
                dw_list.SetItemString(i, "row_status", "N");
            }
            // Reloads the grid through readNote, and for dw_bankinput also through loadDWBankList.
            readNote();
            if ((dw_list.DataWindowObject == "dw_bankinput")) {
                loadDWBankList();
            }
            // The success notice is skipped when an installment card insert failed; the other rows
            // are saved either way.
            if (!bo_failed) {
                System.Windows.Forms.MessageBox.Show("저장되었습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }
    }
}
