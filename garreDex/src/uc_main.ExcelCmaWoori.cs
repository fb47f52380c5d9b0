/*
 * Loads a bank transaction spreadsheet picked in openFileDialog1 into the dw_list DataWindow and
 * handles the grid's selection, memo and save controls. Each loader opens the workbook through OLE
 * DB on oleDbConnection3, reads the first table the provider lists into a DataSet, and closes the
 * connection before it touches the grid. Each sheet row past the skipped ones is then inserted at
 * the top of dw_list with the bank id and name, a digits-only date, a memo routed by the radio
 * buttons, and an amount typed by the column it came from. While rows load, ib_retrieve is true,
 * so dw_list_ItemChanged and the memo-mode save in radioButtonBoth_CheckedChanged do nothing.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Sybase.DataWindow;

namespace garreDex
{
    public partial class uc_main : System.Windows.Forms.UserControl
    {
        #region 1)DYCMA 엑셀 불러오기
        /// <summary>
        /// Returns true only when the sheet was read and every row loaded; a cancelled dialog, a
        /// failed open or a failed read returns false and leaves the grid as it was, because Reset
        /// runs only after the data is in memory.
        /// </summary>
        private bool getExcelFromDYCMA() {

            if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) {
                return false;
            }

            string excelPath = this.openFileDialog1.FileName;
            string sql = "";
            string tableName = "";
            string temp = "";
            Int32 num = 0;
            string memo = "";
            Int32 cnt = 0;

            //OLEDB를 이용해 엑셀 불러오기
            this.oleDbConnection3.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + excelPath + "\"" + ";Extended Properties=\"Excel 8.0;HDR=YES" + "\"";
            // Tries Jet 4.0 first, then ACE 12.0 with IMEX=1, which reads mixed-type columns as
            // text, and then the Excel 12.0 Xml format when the ACE error has the matched text.
            try {
                this.oleDbConnection3.Open();
            } catch (Exception e1) {
                try {
                    this.oleDbConnection3.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + excelPath + "\"" + ";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1" + "\"";
                    this.oleDbConnection3.Open();
                } catch (Exception e2) {
                    // This text is matched in the provider's error message, so the check depends
                    // on the message being in that language. On this path the method goes on to
                    // read the file when the Excel 12.0 Xml open succeeds.
                    if (e2.Message.IndexOf("외부 테이블 형식") > -1) {
                        this.oleDbConnection3.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + excelPath + "\"" + ";Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=YES;\"";
                        try {
                            this.oleDbConnection3.Open();
                        } catch (Exception e3) { }
                        if (this.oleDbConnection3.State != System.Data.ConnectionState.Open) {
                            return false;
                        }
                    } else {

                    // If the ACE error text contains "12.0", the installer
                    // AccessDatabaseEngine.exe is started from the program folder; a failed start
                    // is ignored, and the user is told to load the file again afterwards.
                    if (e2.Message.IndexOf("12.0") > -1) {
                        this.oleDbConnection3.Close();
                        string msExcelPath = Application.StartupPath + "\\" + "AccessDatabaseEngine.exe";
                        try {
                            System.Diagnostics.Process.Start(msExcelPath);
                        } catch (System.Exception ee) { }
                        MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }

                    return false;
                    }
                }

            }

            // Takes the first table listed in the schema, so a workbook is read from whichever
            // sheet the provider lists first.
            tableName = this.oleDbConnection3.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" }).Rows[0]["Table_Name"].ToString();
            sql = " select * from [" + tableName + "] ";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection3);
            System.Data.DataSet dataset1 = new System.Data.DataSet();

            // The adapter reads through the open connection; on failure the connection is closed
            // here, because the Close further down is never reached.
            using (OleDbDataAdapter adpt = new OleDbDataAdapter(sql, this.oleDbConnection3)) {
                try {
                    adpt.Fill(dataset1);
                } catch (System.Exception) {
                    this.oleDbConnection3.Close();
                    return false;
                }
            }

            System.Data.DataTable dt1;
            // A failed Fill has already closed the connection and returned false, so the
            // DataSet holds a table here.
            dt1 = dataset1.Tables[0];

            dw_list.Reset();

            Int32 i = 0;
            Int32 curYear = DateTime.Now.Year;
            // The data now sits in dt1, so the command and connection are released before the
            // slower grid work starts.
            this.oleDbCommand1.Dispose();
            this.oleDbConnection3.Close();

            //로딩
            Int32 irowcnt = 0;
            // Redraw stays off while rows are inserted, and both the success and the error path
            // turn it back on.
            dw_list.SetRedrawOff();
            ib_retrieve = true;

            try {
                foreach (System.Data.DataRow rows in dt1.Rows) {

                    irowcnt++;
                    // HDR=YES already takes the sheet's first row as column names, so this skips
                    // the first three data rows as well.
                    if (irowcnt < 4) {
                        continue;
                    }
                    // InsertRow(1) puts each new row above the others, so the grid lists the sheet
                    // rows in reverse order.
                    i = dw_list.InsertRow(1);

                    dw_list.SetItemDouble(i, "bankID", ii_bankID);
                    dw_list.SetItemString(i, "bankName", is_bank);

                    // Only the separators are stripped, so a date cell "YYYY-MM-DD" becomes
                    // "YYYYMMDD"; any time text in the cell stays.
                    dw_list.SetItemString(i, "noteDate", rows[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace("-", ""));
                    dw_list.SetItemString(i, "o_bankdate", rows[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace("-", ""));

                    cnt++;
                    memo = rows[1].ToString();
                    // When none of the three radio buttons is checked, the memo is kept only in
                    // o_bankmemo.
                    if (this.radioButtonAcquaintance.Checked) {
                        dw_list.SetItemString(i, "acquaintance", memo);
                    } else if (this.radioButtonNoteMemo.Checked) {
                        dw_list.SetItemString(i, "notememo", memo);
                    } else if (this.radioButtonBoth.Checked) {
                        dw_list.SetItemString(i, "acquaintance", memo);
                        dw_list.SetItemString(i, "notememo", memo);
                    }
                    dw_list.SetItemString(i, "o_bankmemo", memo);

                    // Column 4 is an amount with notetype "2"; commas, spaces and the currency
                    // sign are removed, so "1,500 원" becomes "1500".
                    try {
                        temp = rows[4].ToString().Replace(",", "");
                        temp = temp.Replace(" ", "");
                        temp = temp.Replace("원", "");
                    } catch (System.Exception ee) {
                        temp = ee.Message;
                        temp = "0";
                    }
                    // An empty cell, a decimal such as "12.5" or a value beyond Int32 fails to
                    // convert and counts as 0, so no money is set for that column.
                    try {
                        num = Convert.ToInt32(temp);
                    } catch (System.Exception ee) {
                        temp = ee.Message;
                        num = 0;
                    }
                    if (num > 0) {
                        dw_list.SetItemDouble(i, "noteMoney", Convert.ToInt32(temp));
                        dw_list.SetItemString(i, "notetype", "2");
                        dw_list.SetItemDouble(i, "o_bankmoney", Convert.ToInt32(temp));
                    }

                    try {
                        temp = rows[5].ToString().Replace(",", "");
                        temp = temp.Replace(" ", "");
                        temp = temp.Replace("원", "");
                    } catch (System.Exception ee) {
                        temp = ee.Message;
                        temp = "0";
                    }
                    try {
                        num = Convert.ToInt32(temp);
                    } catch (System.Exception ee) {
                        temp = ee.Message;
                        num = 0;
                    }
                    // Column 5 is checked after column 4, so when both are positive, column 5's
                    // amount and notetype "1" are the values left on the row.
                    if (num > 0) {
                        dw_list.SetItemDouble(i, "noteMoney", Convert.ToInt32(temp));
                        dw_list.SetItemString(i, "notetype", "1");
                        dw_list.SetItemDouble(i, "o_bankmoney", Convert.ToInt32(temp));
                    }


                }//end foreach

            } catch (System.Exception) {
                // Only the row being filled when the error happened is deleted. Rows inserted
                // before it stay in the grid.
                dw_list.DeleteRow(i);
                ib_retrieve = false;
                dw_list.SetRedrawOn();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + this.is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            //데이터윈도우 리셋 및 refresh
            ib_retrieve = false;
            dw_list.SetRedrawOn();
            ((Control)dw_list).Refresh();
            ((Control)dw_list).Invalidate(false);

            MessageBox.Show(cnt.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            return true;


        }
        #endregion


        #region 2)WOORI 엑셀 불러오기
        /// <summary>
        /// Same flow as getExcelFromDYCMA, but with a single Jet open attempt, the date in column
        /// 1, the memo in column 3 and a balance in column 6.
        /// </summary>
        private bool getExcelFromWoori() {

            if (openFileDialog1.ShowDialog() == DialogResult.Cancel) {
                return false;
            }

            string excelPath = this.openFileDialog1.FileName;
            string sql = "";
            string tableName = "";
            string temp = "";
            Int32 num = 0;
            string memo = "";
            string tmpPath = "tmpFile.htm";
            Int32 cnt = 0;

            //OLEDB를 이용해 엑셀 불러오기
            this.oleDbConnection3.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + excelPath + "\"" + ";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1" + "\"";
            try {
                this.oleDbConnection3.Open();
            } catch (System.Exception) {
                // A failed open deletes "tmpFile.htm" from the current working directory before
                // the message is shown.
                System.IO.File.Delete(tmpPath);
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + this.is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            tableName = this.oleDbConnection3.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" }).Rows[0]["Table_Name"].ToString();
            sql = " select * from [" + tableName + "] ";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection3);


            System.Data.DataSet dataset1 = new System.Data.DataSet();

            using (OleDbDataAdapter adpt = new OleDbDataAdapter(sql, this.oleDbConnection3)) {
                try {
                    adpt.Fill(dataset1);
                } catch (System.Exception) {
                    this.oleDbConnection3.Close();
                    return false;
                }
            }

            System.Data.DataTable dt1;
            dt1 = dataset1.Tables[0];

            dw_list.Reset();

            Int32 i = 0;
            Int32 curYear = DateTime.Now.Year;
            this.oleDbCommand1.Dispose();
            this.oleDbConnection3.Close();


            //로딩
            Int32 irowcnt = 0;
            dw_list.SetRedrawOff();
            ib_retrieve = true;

            try {
                foreach (System.Data.DataRow rows in dt1.Rows) {

                    irowcnt++;
                    // Besides the first three data rows, any row with a blank date cell is skipped
                    // and not counted.
                    if (irowcnt < 4 || rows[1].ToString().Trim() == "") {
                        continue;
                    }
                    i = dw_list.InsertRow(1);

                    dw_list.SetItemDouble(i, "bankID", ii_bankID);
                    dw_list.SetItemString(i, "bankName", is_bank);

                    // After the separators are removed the first eight characters are kept, so
                    // "YYYY.MM.DD hh:mm" gives "YYYYMMDD"; a date shorter than eight characters
                    // throws and ends the whole load through the catch below.
                    dw_list.SetItemString(i, "noteDate", rows[1].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Substring(0, 8));
                    dw_list.SetItemString(i, "o_bankdate", rows[1].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Substring(0, 8));

                    cnt++;
                    memo = rows[3].ToString();
                    if (this.radioButtonAcquaintance.Checked)//내용
                    {
                        dw_list.SetItemString(i, "acquaintance", memo);
                    }
                    else if (this.radioButtonNoteMemo.Checked)//메모
                    {
                        dw_list.SetItemString(i, "notememo", memo);
                    }
                    else if (this.radioButtonBoth.Checked)//둘다
                    {
                        dw_list.SetItemString(i, "acquaintance", memo);
                        dw_list.SetItemString(i, "notememo", memo);
                    }
                    dw_list.SetItemString(i, "o_bankmemo", memo);

                    try
                    {
                        temp = rows[4].ToString().Replace(",", "");
                        temp = temp.Replace(" ", "");
                        temp = temp.Replace("원", "");
                    }
                    catch (System.Exception ee)
                    {
                        temp = ee.Message;
                        temp = "0";
                    }
                    try
                    {
                        num = Convert.ToInt32(temp);
                    }
                    catch (System.Exception ee)
                    {
                        temp = ee.Message;
                        num = 0;
                    }
                    if (num > 0)
                    {
                        dw_list.SetItemDouble(i, "noteMoney", Convert.ToInt32(temp));
                        dw_list.SetItemString(i, "notetype", "2");
                        dw_list.SetItemDouble(i, "o_bankmoney", Convert.ToInt32(temp));
                    }

                    try
                    {
                        temp = rows[5].ToString().Replace(",", "");
                        temp = temp.Replace(" ", "");
                        temp = temp.Replace("원", "");
                    }
                    catch (System.Exception ee)
                    {
                        temp = ee.Message;
                        temp = "0";
                    }
                    try
                    {
                        num = Convert.ToInt32(temp);
                    }
                    catch (System.Exception ee)
                    {
                        temp = ee.Message;
                        num = 0;
                    }
                    if (num > 0)
                    {
                        dw_list.SetItemDouble(i, "noteMoney", Convert.ToInt32(temp));
                        dw_list.SetItemString(i, "notetype", "1");
                        dw_list.SetItemDouble(i, "o_bankmoney", Convert.ToInt32(temp));
                    }

                    //잔액
                    temp = rows[6].ToString().Replace(",", "");
                    temp = temp.Replace(" ", "");
                    temp = temp.Replace("원", "");
                    if (temp.Trim() == "")
                    {
                        temp = "0";
                    }
                    dw_list.SetItemDouble(i, "bankremain", Convert.ToInt64(temp));

                }//end foreach

            } catch (System.Exception) {
                // Only row i, the one being filled when the error happened, is removed; rows
                // inserted before it stay in the grid.
                dw_list.DeleteRow(i);
                ib_retrieve = false;
                dw_list.SetRedrawOn();
                System.IO.File.Delete(tmpPath);
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + this.is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            //데이터윈도우 리셋 및 refresh
            ib_retrieve = false;
            dw_list.SetRedrawOn();
            ((Control)dw_list).Refresh();
            ((Control)dw_list).Invalidate(false);

            MessageBox.Show(cnt.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            return true;


        }
        #endregion



        /// <summary>
        /// Hides the client mini list first; with an empty grid the user is asked to load a bank
        /// spreadsheet, otherwise saveNote runs.
        /// </summary>
        private void labelSave2_Click(object sender, EventArgs e)
        {
            dw_client_mini.Visible = false;
            if (dw_list.RowCount == 0) {
                MessageBox.Show("은행의 '거래 내역 조회' 페이지에서 저장하신 엑셀 파일을 [엑셀 읽기] 를 클릭하여 유리트로 불러주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            saveNote();
        }

		private void radioButtonTypeExcel_CheckedChanged(object sender, EventArgs e) {
        }

		/// <summary>
		/// Ignored while a loader fills the grid; AcceptText commits the pending edit before
		/// savechk is read or written.
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e) {
            if (ib_retrieve) return;
            dw_list.AcceptText();
            // Row highlighting follows savechk: "N" clears the selection and any other value
            // selects the row.
            if (e.ColumnName == "savechk") {
                if (e.Data == "N") {
                    dw_list.SelectRow(e.RowNumber, false);
                } else {
                    dw_list.SelectRow(e.RowNumber, true);
                }
            }
            // Changing t_bankid marks the row for saving and highlights it.
            if (e.ColumnName == "t_bankid") {
                dw_list.SetItemString(e.RowNumber, "savechk", "Y");
                dw_list.SelectRow(e.RowNumber, true);
            }
        }

		/// <summary>
		/// Toggles every row: if all rows already have savechk "Y", all are cleared; otherwise all
		/// are set to "Y". DataWindow rows are numbered from 1, hence the loop bounds.
		/// </summary>
		private void labelSelectAll_Click(object sender, EventArgs e)
		{

            Int32 ii_chkAll = 0;
            for (Int32 i = 1; i < dw_list.RowCount+1; i++) {
                if (dw_list.GetItemString(i, "savechk") == "Y") {
                    ii_chkAll++;
                }
            }
            // With an empty grid the count is 0 and equals RowCount, so the clearing loop runs
            // zero times.
            if (ii_chkAll == dw_list.RowCount) {
                for (Int32 i = 1; i < dw_list.RowCount+1; i++) {
                    dw_list.SetItemString(i, "savechk", "N");
                    dw_list.SelectRow(i, false);
                }
            } else {
                for (Int32 i = 1; i < dw_list.RowCount+1; i++) {
                    dw_list.SetItemString(i, "savechk", "Y");
                    dw_list.SelectRow(i, true);
                }
            }

        }

		/// <summary>
		/// Runs on both check and uncheck; only the checked case acts, copying acquaintance into
		/// notememo, or notememo into acquaintance when acquaintance is blank.
		/// </summary>
		private void radioButtonBoth_CheckedChanged(object sender, EventArgs e) {
            dw_list.AcceptText();
            if (radioButtonBoth.Checked) {
                for (Int32 i = 1; i < dw_list.RowCount+1; i++) {
                    if (dw_list.GetItemString(i, "acquaintance").Trim() != "") {
                        dw_list.SetItemString(i, "notememo", dw_list.GetItemString(i, "acquaintance"));
                    } else {
                        dw_list.SetItemString(i, "acquaintance", dw_list.GetItemString(i, "notememo"));
                    }
                }
            }
            

            // The memo copy above runs even during a load, but saving the mode to the database is
            // skipped while ib_retrieve is set.
            if (ib_retrieve) return;
            if (this.radioButtonBoth.Checked) {
                // The connection is opened only when it is closed and is closed again after the
                // update.
                if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) {
                    this.oleDbConnection1.Open();
                }

                // There is no WHERE clause, so every row of lanrerelSetupTable gets memo mode 2.
                string sql = " update ";
                       sql += "		lanrerelSetupTable ";
                       sql += "	set ";
                       sql += "		bankToNoteSetMemo = 2 ";

                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                this.oleDbCommand1.ExecuteNonQuery();
                this.oleDbCommand1.Dispose();
                this.oleDbConnection1.Close();
            }
        }

		private void uc_itemTree1_MouseMove_1(object sender, MouseEventArgs e) {

        }
		/// <summary>
		/// Escape hides the item tree.
		/// </summary>
		private void uc_itemTree1_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                this.uc_itemTree1.Visible = false;
            }
        }

		/// <summary>
		/// A click on the grid object named t_chkall acts as the select-all label; the null event
		/// args are not read by that handler.
		/// </summary>
		private void dw_list_MouseUp(object sender, MouseEventArgs e) {
            dw_list.AcceptText();
            if (dw_list.ObjectUnderMouse.Gob.Name.Trim() == "t_chkall") {
                this.labelSelectAll_Click(sender, null);
            }
        }
    }
}
