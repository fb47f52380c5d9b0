/*
 * Saves the rows of the dw_list grid into local Jet databases and handles the grid, category tree
 * and setup events around that save. saveNote first checks every row marked for saving and only
 * then opens the two connections. In online mode it copies every row into bankHistory in the
 * second database. For checked rows it writes a noteDetail row, one bankDetail row (two for
 * transfers) and, if enabled, an acquaintanceTable entry in the first database. A category is
 * chosen through uc_itemTree1: focusing notetree shows it, and hiding it runs
 * uc_itemTree1_VisibleChanged, which resolves the path with getFullTreePath and writes the choice
 * back to the current row or to the batch text boxes. The flags ib_focusChk, ib_retrieve and
 * ib_textBoxTree are shared between handlers to decide whether pickers open, whether row changes
 * are allowed and where a picked category goes.
 */
using Sybase.DataWindow;
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using valteRen;

namespace garreDex
{
    public partial class uc_main : UserControl
    {
        /// <summary>
        /// Works in two passes over the grid. The first pass validates and touches no database. The
        /// second writes the rows. A row whose savechk is "N" only reaches bankHistory, in online
        /// mode. Every other savechk value, such as the "Y" set by the tree picker, counts as
        /// checked.
        /// </summary>
        private void saveNote()
        {
            string startupPath = Application.StartupPath;
            // Main database file in the application folder. The connection string is reassigned on
            // every save.
            oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + startupPath + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
            // Second database file. This connection is used only for the bankHistory inserts
            // below.
            oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + startupPath + "\\lanrerelBankData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=1";
            string sqlCommand = "";
            // Counts the checked rows. It decides whether the user is asked to confirm and which
            // closing message is shown.
            int num = 0;
            double noteEval = 0;
            // Constant written as noteMemoAuto on every noteDetail insert.
            double noteMemoAuto = 1.0;
            // Never changes from 0. It is the treeID written for transfer rows and for rows whose
            // notetree is the fixed label tested below.
            double treeID = 0;
            // Stays 0 and is bound as payID on every noteDetail insert.
            long num2 = 0L;
            // Holds the noteID read back after the noteDetail step. It becomes bankDetail.treeID
            // for ordinary category rows.
            long num3 = 0L;
            string acquaintance = " ";
            // Commits the cell being edited, so the reads below see the value the user just typed.
            dw_list.AcceptText();
            if (dw_list.RowCount == 0)
            {
                MessageBox.Show("저장할 자료가 없습니다.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // DataWindow rows are 1-based, so the loop covers 1 to RowCount inclusive.
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                if (!(dw_list.GetItemString(i, "savechk") == "N"))
                {
                    num++;
                    // A checked row needs either a transfer target (a nonzero t_bankid) or a
                    // category (treeid). If it has neither, the cursor moves to that row's memo
                    // and the save stops before any connection is opened.
                    if (dw_list.GetItemDouble(i, "t_bankid") == 0.0 && dw_list.IsItemNull(i, "treeid"))
                    {
                        dw_list.Focus();
                        dw_list.SetRow(i);
                        dw_list.SetColumn("notememo");
                        dw_list.ScrollToRow(i);
                        // Expects notedate to hold at least 8 digits as year, month, day.
                        // Characters 0–3, 4–5 and 6–7 are joined with slashes for the message.
                        MessageBox.Show("[" + dw_list.GetItemString(i, "notedate").Substring(0, 4) + "/" + dw_list.GetItemString(i, "notedate").Substring(4, 2) + "/" + dw_list.GetItemString(i, "notedate").Substring(6, 2) + "] 일의 자료 중 분류 항목란을 지정하지않은 자료가 있습니다.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
            }
            // When no row is checked, answering Yes still continues, so in online mode the rows
            // still reach bankHistory even though nothing goes to the note tables.
            if (num == 0 && MessageBox.Show("등록 체크된 자료가 없습니다.\r\n\r\n가계부에 등록없이 진행하시겠습니까 ?", "obsatec", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
            {
                return;
            }
            // Opens a connection only when it is closed. Both connections are closed after the
            // loop.
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            if (oleDbConnection2.State == ConnectionState.Closed)
            {
                oleDbConnection2.Open();
            }
            // Second pass. Every row is visited, because bankHistory receives all rows whatever
            // their savechk.
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                if (dw_list.IsItemNull(i, "acquaintance"))
                {
                    acquaintance = " ";
                }
                else
                {
                    // Single quotes are removed and the value is trimmed. Null or empty becomes a
                    // single space, so a non-empty string is always bound later.
                    acquaintance = dw_list.GetItemString(i, "acquaintance").Replace("'", "").Trim();
                }
                if (acquaintance == "")
                {
                    acquaintance = " ";
                }
                // Online mode copies the row's o_ columns into bankHistory in the second database
                // before the note tables are handled.
                if (radioButtonTypeOnline.Checked)
                {
                    sqlCommand = " insert into bankHistory ";
                    sqlCommand += "\t\t(bankDate, bankMemo, bankMoney, bankid) ";
                    sqlCommand += " values ";
                    sqlCommand += "\t\t(@bankDate, @bankMemo, @bankMoney, @bankid) ";
                    // OleDb binds parameters by position, not by name. Each Parameters.Add order
                    // must match the order of the placeholders in the VALUES list.
                    oleDbCommand2 = new OleDbCommand(sqlCommand, oleDbConnection2);
                    // Only the first 8 characters of o_bankdate are stored.
                    oleDbCommand2.Parameters.Add("@bankDate", dw_list.GetItemString(i, "o_bankdate").Substring(0, 8));
                    if (dw_list.IsItemNull(i, "o_bankmemo"))
                    {
                        // A null or blank memo is stored as a single space.
                        oleDbCommand2.Parameters.Add("@bankMemo", " ");
                    }
                    else if (dw_list.GetItemString(i, "o_bankmemo").Trim() == "")
                    {
                        oleDbCommand2.Parameters.Add("@bankMemo", " ");
                    }
                    else
                    {
                        oleDbCommand2.Parameters.Add("@bankMemo", dw_list.GetItemString(i, "o_bankmemo"));
                    }
                    oleDbCommand2.Parameters.Add("@bankMoney", dw_list.GetItemDouble(i, "o_bankmoney"));
                    oleDbCommand2.Parameters.Add("@bankid", dw_list.GetItemDouble(i, "bankid"));
                    // A failed bankHistory insert is reported and the row still goes on to the
                    // note-table steps.
                    try
                    {
                        oleDbCommand2.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "확인1");
                    }
                    oleDbCommand2.Dispose();
                }
                // Only checked rows are written to noteDetail, bankDetail and acquaintanceTable.
                if (!(dw_list.GetItemString(i, "savechk") == "N"))
                {
                    // Convert.ToInt32 and the DateTime constructor throw on non-numeric or
                    // out-of-range date parts. The date is built only to get the weekday.
                    int year = Convert.ToInt32(dw_list.GetItemString(i, "notedate").Substring(0, 4));
                    int month = Convert.ToInt32(dw_list.GetItemString(i, "notedate").Substring(4, 2));
                    int day = Convert.ToInt32(dw_list.GetItemString(i, "notedate").Substring(6, 2));
                    DateTime dateTime = new DateTime(year, month, day);
                    // A t_bankid of 0 means the row is not a transfer. Only these rows can create
                    // a noteDetail row and read back a noteID. Transfer rows use num3 = 0.
                    if (dw_list.GetItemDouble(i, "t_bankid") == 0.0)
                    {
                        // A row whose notetree equals this fixed label skips the noteDetail insert
                        // but still runs the max(noteID) query below.
                        if (dw_list.GetItemString(i, "notetree") != "현금 입출금")
                        {
                            sqlCommand = " insert ";
                            sqlCommand += "\tinto noteDetail ";
                            sqlCommand += "\t\t(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, bankID, noteMemoAuto, acquaintance) ";
                            sqlCommand += "\tvalues ";
                            sqlCommand += "\t\t(@nodeID, @noteMemo, @noteDate, @noteValue, @payType, @payID, @noteDateDay, @noteEval, @payDate, @payDateDay, @noteWeek, @bankID, @noteMemoAuto, @acquaintance) ";
                            oleDbCommand1 = new OleDbCommand(sqlCommand, oleDbConnection1);
                            oleDbCommand1.Parameters.Add("@nodeID", dw_list.GetItemDouble(i, "treeid"));
                            if (dw_list.IsItemNull(i, "notememo"))
                            {
                                oleDbCommand1.Parameters.Add("@noteMemo", " ");
                            }
                            else if (dw_list.GetItemString(i, "notememo").Replace("'", "").Trim() == "")
                            {
                                oleDbCommand1.Parameters.Add("@noteMemo", " ");
                            }
                            else
                            {
                                oleDbCommand1.Parameters.Add("@noteMemo", dw_list.GetItemString(i, "notememo").Replace("'", "").Trim());
                            }
                            // noteDate holds only the first six characters (year and month). The
                            // day goes separately into noteDateDay. payDate and payDateDay get the
                            // same two values.
                            oleDbCommand1.Parameters.Add("@noteDate", dw_list.GetItemString(i, "notedate").Substring(0, 6));
                            oleDbCommand1.Parameters.Add("@noteValue", dw_list.GetItemDouble(i, "notemoney"));
                            oleDbCommand1.Parameters.Add("@payType", Convert.ToInt32(dw_list.GetItemString(i, "notetype")));
                            oleDbCommand1.Parameters.Add("@payID", num2);
                            oleDbCommand1.Parameters.Add("@noteDateDay", dw_list.GetItemString(i, "notedate").Substring(6, 2));
                            noteEval = 0;
                            oleDbCommand1.Parameters.Add("@noteEval", noteEval);
                            oleDbCommand1.Parameters.Add("@payDate", dw_list.GetItemString(i, "notedate").Substring(0, 6));
                            oleDbCommand1.Parameters.Add("@payDateDay", dw_list.GetItemString(i, "notedate").Substring(6, 2));
                            // DayOfWeek.ToString always gives the English enum name, which getWeek
                            // turns into 0–6. For example, Wednesday is stored as "3".
                            oleDbCommand1.Parameters.Add("@noteWeek", getWeek(dateTime.DayOfWeek.ToString()).ToString());
                            oleDbCommand1.Parameters.Add("@bankID", dw_list.GetItemDouble(i, "bankid"));
                            oleDbCommand1.Parameters.Add("@noteMemoAuto", noteMemoAuto);
                            if (acquaintance.Trim() == "")
                            {
                                oleDbCommand1.Parameters.Add("@acquaintance", " ");
                            }
                            else
                            {
                                oleDbCommand1.Parameters.Add("@acquaintance", acquaintance);
                            }
                            try
                            {
                                oleDbCommand1.ExecuteNonQuery();
                            }
                            catch (Exception ex2)
                            {
                                // On failure the command is released and continue skips the
                                // bankDetail and acquaintance steps for this row only.
                                MessageBox.Show(ex2.Message, "확인2");
                                oleDbCommand1.Dispose();
                                continue;
                            }
                            oleDbCommand1.Dispose();
                        }
                        // Reads the largest noteID in noteDetail. For rows that skipped the
                        // insert, num3 is still set but is not used, because the treeID choice
                        // below gives those rows 0.
                        sqlCommand = " select ";
                        sqlCommand += "\t\tmax(noteID) ";
                        sqlCommand += "\tfrom ";
                        sqlCommand += "\t\tnoteDetail";
                        oleDbCommand1 = new OleDbCommand(sqlCommand, oleDbConnection1);
                        // On an empty noteDetail the scalar is DBNull, which turns into an empty
                        // string, and Convert.ToInt64 throws on that.
                        num3 = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
                        oleDbCommand1.Dispose();
                    }
                    else
                    {
                        num3 = 0L;
                    }
                    // First bankDetail row, for the row's own account bankid. bankType is taken
                    // straight from notetype.
                    sqlCommand = " insert ";
                    sqlCommand += "\tinto bankDetail ";
                    sqlCommand += "\t\t(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID) ";
                    sqlCommand += "\tvalues ";
                    sqlCommand += "\t\t(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID) ";
                    oleDbCommand1 = new OleDbCommand(sqlCommand, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@bankID", dw_list.GetItemDouble(i, "bankid"));
                    oleDbCommand1.Parameters.Add("@bankDate", dw_list.GetItemString(i, "notedate").Substring(0, 6));
                    oleDbCommand1.Parameters.Add("@bankWeek", getWeek(dateTime.DayOfWeek.ToString()).ToString());
                    oleDbCommand1.Parameters.Add("@bankMoney", dw_list.GetItemDouble(i, "notemoney"));
                    oleDbCommand1.Parameters.Add("@bankType", Convert.ToInt32(dw_list.GetItemString(i, "notetype")));
                    if (dw_list.GetItemDouble(i, "t_bankid") > 0.0)
                    {
                        // Transfer rows get a fixed prefix on the memo. The ?? turns a null memo
                        // into an empty string before Replace.
                        oleDbCommand1.Parameters.Add("@bankMemo", "[이체] " + (dw_list.GetItemString(i, "notememo") ?? "").Replace("'", ""));
                    }
                    else if (dw_list.IsItemNull(i, "notememo") || dw_list.GetItemString(i, "notememo").Replace("'", "").Trim() == "")
                    {
                        oleDbCommand1.Parameters.Add("@bankMemo", " ");
                    }
                    else
                    {
                        oleDbCommand1.Parameters.Add("@bankMemo", dw_list.GetItemString(i, "notememo").Replace("'", ""));
                    }
                    oleDbCommand1.Parameters.Add("@bankDateDay", dw_list.GetItemString(i, "notedate").Substring(6, 2));
                    // Choice of treeID: transfers get 0, ordinary category rows get the noteID
                    // read above, and fixed-label rows get 0.
                    if (dw_list.GetItemDouble(i, "t_bankid") > 0.0)
                    {
                        oleDbCommand1.Parameters.Add("@treeID", treeID);
                    }
                    else if (dw_list.GetItemString(i, "notetree") != "현금 입출금")
                    {
                        oleDbCommand1.Parameters.Add("@treeID", num3);
                    }
                    else
                    {
                        oleDbCommand1.Parameters.Add("@treeID", treeID);
                    }
                    // No try/catch here, so a failure ends saveNote with the connections still
                    // open.
                    oleDbCommand1.ExecuteNonQuery();
                    oleDbCommand1.Dispose();
                    // A transfer adds a mirror bankDetail row for the target account t_bankid. It
                    // has the same amount and date, with the type flipped: notetype 1 gives 2 and
                    // any other notetype gives 1.
                    if (dw_list.GetItemDouble(i, "t_bankid") > 0.0)
                    {
                        sqlCommand = " insert ";
                        sqlCommand += "\tinto bankDetail ";
                        sqlCommand += "\t\t(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID) ";
                        sqlCommand += "\tvalues ";
                        sqlCommand += "\t\t(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID) ";
                        oleDbCommand1 = new OleDbCommand(sqlCommand, oleDbConnection1);
                        oleDbCommand1.Parameters.Add("@bankID", dw_list.GetItemDouble(i, "t_bankid"));
                        oleDbCommand1.Parameters.Add("@bankDate", dw_list.GetItemString(i, "notedate").Substring(0, 6));
                        oleDbCommand1.Parameters.Add("@bankWeek", getWeek(dateTime.DayOfWeek.ToString()).ToString());
                        oleDbCommand1.Parameters.Add("@bankMoney", dw_list.GetItemDouble(i, "notemoney"));
                        if (Convert.ToInt32(dw_list.GetItemString(i, "notetype")) == 1)
                        {
                            oleDbCommand1.Parameters.Add("@bankType", 2);
                        }
                        else
                        {
                            oleDbCommand1.Parameters.Add("@bankType", 1);
                        }
                        if (dw_list.GetItemDouble(i, "t_bankid") > 0.0)
                        {
                            oleDbCommand1.Parameters.Add("@bankMemo", "[이체] " + (dw_list.GetItemString(i, "notememo") ?? "").Replace("'", ""));
                        }
                        else if (dw_list.GetItemString(i, "notememo").Replace("'", "").Trim() == "")
                        {
                            oleDbCommand1.Parameters.Add("@bankMemo", " ");
                        }
                        else
                        {
                            oleDbCommand1.Parameters.Add("@bankMemo", dw_list.GetItemString(i, "notememo").Replace("'", ""));
                        }
                        oleDbCommand1.Parameters.Add("@bankDateDay", dw_list.GetItemString(i, "notedate").Substring(6, 2));
                        oleDbCommand1.Parameters.Add("@treeID", treeID);
                        oleDbCommand1.ExecuteNonQuery();
                        oleDbCommand1.Dispose();
                    }
                    // When the checkbox is on, a non-transfer row's acquaintance is counted first
                    // and inserted only if the count is 0. This prevents duplicate names in
                    // acquaintanceTable.
                    if (checkBoxAcquaintance2.Checked && dw_list.GetItemDouble(i, "t_bankid") == 0.0)
                    {
                        sqlCommand = " select ";
                        sqlCommand += "\t\tcount(*) ";
                        sqlCommand += "\tfrom ";
                        sqlCommand += "\t\tacquaintanceTable ";
                        sqlCommand += "\twhere ";
                        sqlCommand += "\t\tacquaintance = @acquaintance ";
                        oleDbCommand1 = new OleDbCommand(sqlCommand, oleDbConnection1);
                        oleDbCommand1.Parameters.Add("@acquaintance", acquaintance);
                        int num4 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString().Trim());
                        oleDbCommand1.Dispose();
                        if (num4 == 0)
                        {
                            sqlCommand = " insert into acquaintanceTable ";
                            sqlCommand += "\t\t(acquaintance) ";
                            sqlCommand += "\tvalues ";
                            sqlCommand += "\t\t(@acquaintance) ";
                            oleDbCommand1 = new OleDbCommand(sqlCommand, oleDbConnection1);
                            oleDbCommand1.Parameters.Add("@acquaintance", acquaintance);
                            oleDbCommand1.ExecuteNonQuery();
                            oleDbCommand1.Dispose();
                        }
                    }
                }
            }
            // Both connections are closed before the status event fires and before the messages
            // are shown.
            oleDbConnection1.Close();
            oleDbConnection2.Close();
            // Raised with null event args only when a handler is attached, so the host can react
            // to the save.
            if (makeUCmainStatus != null)
            {
                makeUCmainStatus(this, null);
            }
            if (num == 0)
            {
                MessageBox.Show("현재 은행 현황만 확인하였으며 가계부에는 저장하지않았습니다.\r\n\r\n[확인] 버튼을 누르시면 현재 화면을 초기화합니다.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                MessageBox.Show("등록 체크된 내용들을 가계부로 저장하였습니다.\r\n\r\n[확인] 버튼을 누르시면 현재 화면을 초기화합니다.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Clears every row from the grid after the user closes the message, whether or not
            // anything was saved to the note tables.
            dw_list.Reset();
        }

        /// <summary>
        /// Maps the English day names from DayOfWeek.ToString to 0 for Sunday through 6 for
        /// Saturday. Any other string gives -1.
        /// </summary>
        private int getWeek(string as_str)
        {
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
        /// Maps the same English day names to one-character Korean day labels. Any other string
        /// gives an empty string.
        /// </summary>
        private string getWeekKor(string as_str)
        {
            switch (as_str)
            {
                case "Sunday":
                    return "일";
                case "Monday":
                    return "월";
                case "Tuesday":
                    return "화";
                case "Wednesday":
                    return "수";
                case "Thursday":
                    return "목";
                case "Friday":
                    return "금";
                case "Saturday":
                    return "토";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Blocks a row change while the tree picker is open. This matters because the picker
        /// writes its result to CurrentRow when it closes. While ib_retrieve is set, row changes
        /// are allowed. Otherwise an open dw_client_mini also blocks the change.
        /// </summary>
        private void dw_list_RowFocusChanging(object sender, RowFocusChangingEventArgs e)
        {
            if (uc_itemTree1.Visible)
            {
                MessageBox.Show("바꾸시려는 분류 항목을 우선 지정해주십시오.", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
                return;
            }
            if (ib_retrieve)
            {
                return;
            }
            if (dw_client_mini.Visible)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Counts ii_tick through 1–12 and wraps 13 back to 1. For example, 12 becomes 13, is reset
        /// to 1, and aniMove gets 1.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            ii_tick++;
            if (ii_tick > 12)
            {
                ii_tick = 1;
            }
            aniMove(ii_tick);
        }

        private void pictureBoxStep1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each focus change hides dw_client_mini and switches input to Hangul. Entering notedate
        /// or notetree opens a picker unless ib_focusChk shows the move came from the keyboard.
        /// </summary>
        private void dw_list_ItemFocusChanged(object sender, ItemFocusChangedEventArgs e)
        {
            dw_client_mini.Visible = false;
            dw_list.ImeMode = ImeMode.Hangul;
            if (e.ColumnName == "acquaintance")
            {
                loadAcquaintance();
            }
            if (e.ColumnName == "notedate")
            {
                if (ib_focusChk)
                {
                    return;
                }
                // Opens the calendar modally with the row's current date. The value is written
                // back only when the dialog reports it was applied.
                Lanrerel.FormCalendar formCalendar = new Lanrerel.FormCalendar("C", dw_list.GetItemString(e.RowNumber, "notedate"));
                formCalendar.ShowDialog();
                if (formCalendar.getApplyChecked())
                {
                    dw_list.SetItemString(dw_list.CurrentRow, "notedate", formCalendar.getSelectedDateShortForm());
                }
                // Moves to the memo column and protects both picker columns, so landing on them
                // again does not reopen a picker until a mouse move unprotects them.
                dw_list.Focus();
                dw_list.SetColumn("noteMemo");
                dw_list.Modify("notedate.protect = '1'");
                dw_list.Modify("notetree.protect = '1'");
            }
            if (e.ColumnName == "notetree")
            {
                if (ib_focusChk)
                {
                    return;
                }
                // Only shows the tree. Applying the choice happens in uc_itemTree1_VisibleChanged
                // when the tree hides.
                uc_itemTree1.Visible = true;
                dw_list.Focus();
                dw_list.SetColumn("noteMemo");
                dw_list.Modify("notedate.protect = '1'");
                dw_list.Modify("notetree.protect = '1'");
            }
        }

        /// <summary>
        /// A key press marks navigation as keyboard-driven and protects notedate and notetree, so
        /// tabbing through them does not pop up the calendar or the tree.
        /// </summary>
        private void dw_list_KeyDown(object sender, KeyEventArgs e)
        {
            ib_focusChk = true;
            dw_list.Modify("notedate.protect = '1'");
            dw_list.Modify("notetree.protect = '1'");
        }

        /// <summary>
        /// Any mouse movement re-enables the pickers. Only a real change of position, at most once
        /// per 500 ms, sends F8 and commits the cell. For example, two moves 300 ms apart after a
        /// send trigger nothing the second time.
        /// </summary>
        private void dw_list_MouseMove(object sender, MouseEventArgs e)
        {
            ib_moveChk = true;
            ib_focusChk = false;
            dw_list.Modify("notedate.protect = '0'");
            dw_list.Modify("notetree.protect = '0'");
            if (!(ip_nowMousePosition == e.Location))
            {
                ip_nowMousePosition = e.Location;
                TimeSpan timeSpan = DateTime.Now.Subtract(idt_clickTime);
                if (timeSpan.TotalMilliseconds > 500.0)
                {
                    SendKeys.Send("{F8}");
                    dw_list.AcceptText();
                    idt_clickTime = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Walks up treeTable from the given id, following treeParent until it reaches 0. Each
        /// treeName is put in front of the text joined with "⇒", so ids 7→3→1 named C, B, A give
        /// "A⇒B⇒C". A missing id replaces the whole text with a deleted-item message and stops. An
        /// exception is shown and also stops the walk.
        /// </summary>
        private string getFullTreePath(long ai_treeID)
        {
            string sqlCommand;
            string text = "";
            string value = ai_treeID.ToString();
            bool flag = false;
            // Opens the connection only if it is closed. It is closed at the end whether or not
            // this method opened it.
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                flag = true;
            }
            if (flag)
            {
                oleDbConnection1.Open();
            }
            int num = Convert.ToInt32(value);
            text = "";
            while (num != 0)
            {
                sqlCommand = " select ";
                sqlCommand += "\t\ttreeParent, treeName, treeType ";
                sqlCommand += "\tfrom ";
                sqlCommand += "\t\ttreeTable ";
                sqlCommand += " where ";
                // The numeric id is placed directly into the SQL text.
                sqlCommand = sqlCommand + "\t\ttreeID = " + num.ToString();
                oleDbCommand1 = new OleDbCommand(sqlCommand, oleDbConnection1);
                try
                {
                    OleDbDataReader oleDbDataReader = oleDbCommand1.ExecuteReader();
                    if (!oleDbDataReader.HasRows)
                    {
                        num = 0;
                        oleDbDataReader.Close();
                        text = " [삭제된 항목] 항목 정리가 필요합니다!";
                    }
                    else
                    {
                        while (oleDbDataReader.Read())
                        {
                            // The first name found starts the text. Each parent name found after
                            // it goes in front, separated by "⇒".
                            if (text.Trim().Length > 0)
                            {
                                text = oleDbDataReader.GetString(1) + "⇒" + text;
                            }
                            else
                            {
                                text = oleDbDataReader.GetString(1);
                            }
                            // treeParent becomes the next id to look up. A parent of 0 ends the
                            // outer loop.
                            num = oleDbDataReader.GetInt32(0);
                            oleDbDataReader.GetString(2);
                        }
                    }
                    oleDbDataReader.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    num = 0;
                }
            }
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
            return text;
        }

        /// <summary>
        /// Showing the tree resets it. Hiding it applies the chosen node only when the tree reports
        /// it was applied. Otherwise ib_textBoxTree is cleared so the next pick goes to the grid
        /// again.
        /// </summary>
        private void uc_itemTree1_VisibleChanged(object sender, EventArgs e)
        {
            string text = "";
            int num = 0;
            string text2 = "";
            string text3 = "";
            if (uc_itemTree1.Visible)
            {
                uc_itemTree1.resetTree();
                return;
            }
            if (!uc_itemTree1.getApplied())
            {
                ib_textBoxTree = false;
                return;
            }
            num = Convert.ToInt32(uc_itemTree1.getSelectedNode());
            text = getFullTreePath(num);
            text2 = uc_itemTree1.getSelecetedNodeName();
            // Keeps the top-level name before the first "⇒". "A⇒B" gives "A", and a path with no
            // arrow is kept whole.
            int num2 = text.IndexOf("⇒", 0);
            if (num2 < 0)
            {
                num2 = text.Length;
            }
            text3 = text.Substring(0, num2);
            // A pick started from the batch area fills the batch text boxes instead of the grid.
            // The radio mode decides which name box is used.
            if (ib_textBoxTree)
            {
                if (radioButtonTypeOnline.Checked)
                {
                    textBoxBatchData.Text = text2;
                }
                else
                {
                    textBoxBatchData2.Text = text2;
                }
                textBoxBatchDataID.Text = num.ToString();
                textBoxBatchDataType.Text = text3;
                ib_textBoxTree = false;
                return;
            }
            // Rejects a category whose top-level name conflicts with the row's notetype: the first
            // name with notetype "2", the second with notetype "1". The row is left unchanged.
            if (text3 == "수입")
            {
                if (dw_list.GetItemString(dw_list.CurrentRow, "notetype") == "2")
                {
                    MessageBox.Show("[통장 출금] 유형일떄 [수입] 분류 항목으로 설정할 수 없습니다", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            else if (text3 == "지출" && dw_list.GetItemString(dw_list.CurrentRow, "notetype") == "1")
            {
                MessageBox.Show("[통장 입금] 유형일떄 [지출] 분류 항목으로 설정할 수 없습니다", "obsatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Picking a category also sets savechk to "Y", which marks the row for saving, and
            // highlights the row.
            dw_list.SetItemDouble(dw_list.CurrentRow, "treeid", num);
            dw_list.SetItemString(dw_list.CurrentRow, "notetree", text2);
            dw_list.SetItemString(dw_list.CurrentRow, "savechk", "Y");
            dw_list.SelectRow(dw_list.CurrentRow, true);
            dw_list.Focus();
            // Commits the new values and leaves focus on the notememo column.
            dw_list.AcceptText();
            dw_list.SetColumn("notememo");
            dw_list.AcceptText();
            dw_list.SetColumn("notememo");
        }

        /// <summary>
        /// Stores the press point in the tree control's own coordinates, to use as the drag anchor.
        /// </summary>
        private void uc_itemTree1_MouseDown(object sender, MouseEventArgs e)
        {
            ipt_mousePoint = new Point(e.X, e.Y);
        }

        /// <summary>
        /// While the left button is held, the tree moves by the pointer's offset from the anchor.
        /// Because e.X and e.Y are relative to the control being moved, the same anchor stays valid
        /// for the whole drag.
        /// </summary>
        private void uc_itemTree1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int num = e.X - ipt_mousePoint.X;
                int num2 = e.Y - ipt_mousePoint.Y;
                uc_itemTree1.Location = new Point(uc_itemTree1.Location.X + num, uc_itemTree1.Location.Y + num2);
            }
        }

        /// <summary>
        /// Sets default combo selections and restores saved options from lanrerelSetupTable.
        /// ExecuteScalar returns the first column of the first row.
        /// </summary>
        private void uc_main_Load(object sender, EventArgs e)
        {
            comboBoxBatchType.SelectedIndex = 0;
            comboBoxBatchType2.SelectedIndex = 0;
            string sqlCommand = "";
            string startupPath = Application.StartupPath;
            oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + startupPath + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            sqlCommand = " select ";
            sqlCommand += "\t\tgetBankType ";
            sqlCommand += "\tfrom ";
            sqlCommand += "\t\tlanrerelSetupTable ";
            oleDbCommand1 = new OleDbCommand(sqlCommand, oleDbConnection1);
            // Setup value "1" selects Excel mode, and any other value selects online mode.
            if (oleDbCommand1.ExecuteScalar().ToString() == "1")
            {
                radioButtonTypeExcel.Checked = true;
            }
            else
            {
                radioButtonTypeOnline.Checked = true;
            }
            oleDbCommand1.Dispose();
            // The connection is still open from the previous query, so this check only reopens it
            // if it was closed in between.
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            sqlCommand = " select ";
            sqlCommand += "\t\tbankToNoteSetMemo ";
            sqlCommand += "\tfrom ";
            sqlCommand += "\t\tlanrerelSetupTable ";
            oleDbCommand1 = new OleDbCommand(sqlCommand, oleDbConnection1);
            string text = oleDbCommand1.ExecuteScalar().ToString();
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
            // ib_retrieve is held true while the radio buttons are set. It is the same flag that
            // lets dw_list_RowFocusChanging return early. A setup value other than "0", "1" or "2"
            // leaves the radios as they were.
            ib_retrieve = true;
            if (text == "0")
            {
                radioButton1.Checked = true;
                radioButtonAcquaintance.Checked = true;
            }
            else if (text == "1")
            {
                radioButton2.Checked = true;
                radioButtonNoteMemo.Checked = true;
            }
            else if (text == "2")
            {
                radioButton1.Checked = true;
                radioButtonBoth.Checked = true;
            }
            ib_retrieve = false;
            startupPath = Application.StartupPath + "\\";
            // Runs after the settings are applied and the connection is closed.
            loadNoteEval();
        }

        private void axWebBrowser1_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
        {
            e.uRL.ToString();
        }
    }
}
