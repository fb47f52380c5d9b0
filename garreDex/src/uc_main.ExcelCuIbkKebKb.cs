/*
 * Imports bank statement exports, saved as HTML-format spreadsheet files, into the dw_list
 * DataWindow, with one method per statement layout and each started from a file-open dialog. The
 * CU and IBK methods first rewrite the chosen file into tmpFile.htm as UTF-16 text, while the KEB
 * method reads the chosen file directly. All three then open their input through oleDbConnection3
 * with the Jet HTML Import provider, pick a table from the provider's schema list and fill a
 * DataSet. Each accepted row becomes a dw_list row carrying ii_bankID, is_bank, a normalized date,
 * a memo placed by the radio buttons, any positive amount with its note type, and a balance.
 * getExcelFromKB imports nothing itself: it sniffs the file and passes the path to
 * getFromKB_Person or getFromKB_Company. The connection, command field and temporary file name are
 * shared by every method and reused on each call.
 */
namespace garreDex
{
    using Sybase.DataWindow;
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    public partial class uc_main : UserControl
    {

        /// <summary>
        /// Copies only the second "&lt;table width=" table of the chosen file into tmpFile.htm,
        /// with styling attributes removed, then loads it through Jet and appends one dw_list row
        /// per usable record. Returns false when the dialog is cancelled or any stage fails, and
        /// true after the success message.
        /// </summary>
        private bool getExcelFromCU()
        {
            // Cancel ends the import before anything is touched, so the list and the temporary
            // file stay as they were.
            if (this.openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }
            string fileName = this.openFileDialog1.FileName;
            string selectCommandText = "";
            string tableName = "";
            string moneyText = "";
            int money = 0;
            string memo = "";
            // The name is relative, so the temporary copy lands in the process's current working
            // directory; the success path and most failure paths delete it again.
            string path = "tmpFile.htm";
            string text = "";
            int tableCount = 0;
            bool writing = false;
            try
            {
                // Removing any earlier copy matters because the writer below opens with
                // OpenOrCreate, which writes over an existing file from its start and would leave
                // the tail of a longer old file behind. File.Delete does nothing when the file is
                // absent.
                File.Delete(path);
                // In the first pass the file is read with the system default code page only to
                // learn whether any line mentions "utf-8", for example a charset declaration. The
                // scan stops at the first match.
                bool isUtf8 = false;
                FileStream stream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Read);
                StreamReader reader = new StreamReader(stream, Encoding.Default);
                reader.BaseStream.Seek(0L, SeekOrigin.Begin);
                tableCount = 0;
                while (reader.Peek() > -1)
                {
                    text = reader.ReadLine();
                    if (text.IndexOf("utf-8") > -1)
                    {
                        isUtf8 = true;
                        break;
                    }
                }
                reader.Close();
                stream.Close();
                stream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Read);
                FileStream stream2 = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);
                reader = new StreamReader(stream, Encoding.Default);
                // If the scan found "utf-8", the reader is replaced by a UTF-8 reader over the
                // reopened stream, so non-ASCII text such as the won sign is decoded correctly in
                // the copy.
                if (isUtf8)
                {
                    reader = new StreamReader(stream, Encoding.UTF8);
                }
                // The copy is written as UTF-16 with a byte-order mark, so the Jet HTML reader
                // sees one consistent encoding whatever the source used.
                StreamWriter writer = new StreamWriter(stream2, Encoding.Unicode);
                reader.BaseStream.Seek(0L, SeekOrigin.Begin);
                writer.BaseStream.Seek(0L, SeekOrigin.Begin);
                // tableCount counts lines containing "<table width=". Writing starts on the line
                // where the count reaches exactly 2, so the first such table is skipped and the
                // copy begins with the second table's opening line; a third table never switches
                // writing back on.
                tableCount = 0;
                while (reader.Peek() > -1)
                {
                    text = reader.ReadLine();
                    if (text.IndexOf("<table width=") > -1)
                    {
                        tableCount++;
                        if (tableCount == 2)
                        {
                            writing = true;
                        }
                    }
                    // These removals run on every line, whether or not it is written, and drop
                    // class and number-format attributes so the provider sees plain cells. Each
                    // Replace matches its exact substring only.
                    text = text.Replace("class=\"td_M3\"", "");
                    text = text.Replace("class=\"td_L1\"", "");
                    text = text.Replace("class=\"td_L6\"", "");
                    text = text.Replace("class=\"td_won\"", "");
                    text = text.Replace("class=\"td_M11\"", "");
                    text = text.Replace("class=\"td_M2\"", "");
                    text = text.Replace("style=\"mso-number-format:\\@\"", "");
                    text = text.Replace("class=\"td_M2\"", "");
                    text = text.Replace("class=\"header_first\"", "");
                    text = text.Replace("class=\"header\"", "");
                    text = text.Replace("class=\"header_last\"", "");
                    text = text.Replace("rowspan=\"1\"", "");
                    text = text.Replace("class=\"text_center_first\"", "");
                    text = text.Replace("class=\"text_center\"", "");
                    text = text.Replace("class=\"currency\"", "");
                    text = text.Replace("class=\"text\"", "");
                    text = text.Replace("class=\"text_last\"", "");
                    // Writing is checked before the "</table>" test, so the line that closes the
                    // copied table is itself written. Any line containing "</table>", including
                    // one of a table nested inside, ends the copying.
                    if (writing)
                    {
                        writer.WriteLine(text);
                    }
                    if (text.IndexOf("</table>") > -1)
                    {
                        writing = false;
                    }
                }
                // A closing tag is always appended after the loop, whether or not the copied
                // section ended with one of its own.
                writer.WriteLine("</table>");
                reader.Close();
                writer.Close();
                stream.Close();
                stream2.Close();
            }
            catch (Exception)
            {
                // Any I/O error in either pass lands here, typically a sharing violation while the
                // source is open in another program, which is what the notice tells the user. The
                // partial copy is deleted first.
                File.Delete(path);
                MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // HTML Import makes Jet read the tables in the copy. HDR=YES takes each table's first
            // row as column names, and IMEX=1 reads mixed-type columns as text, so dates and
            // amounts arrive as strings that the loop below parses itself.
            this.oleDbConnection3.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + path + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";
            try
            {
                // If the connection fails to open, the temporary copy is removed and false is
                // returned without a message.
                this.oleDbConnection3.Open();
            }
            catch (Exception)
            {
                File.Delete(path);
                this.oleDbConnection3.Close();
                return false;
            }
            // The restriction array filters the schema rowset on its fourth column, the table
            // type, so only TABLE entries are listed. The copy holds one HTML table, so the first
            // entry is used.
            DataTable oleDbSchemaTable = this.oleDbConnection3.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            try
            {
                // An empty schema list makes Rows[0] throw, and the method closes the connection
                // and returns false without a message.
                tableName = oleDbSchemaTable.Rows[0]["Table_Name"].ToString();
            }
            catch (Exception)
            {
                this.oleDbConnection3.Close();
                return false;
            }
            // The table name comes from the provider's own list and is bracketed, so names
            // containing spaces still work in the query.
            selectCommandText = " select * from [" + tableName + "] ";
            this.oleDbCommand1 = new OleDbCommand(selectCommandText, this.oleDbConnection3);
            DataSet dataSet = new DataSet();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(selectCommandText, this.oleDbConnection3))
            {
                try
                {
                    // Because the connection is already open, Fill runs on it and leaves it open.
                    // The connection is closed once the rows are in memory.
                    adapter.Fill(dataSet);
                }
                catch (Exception exception)
                {
                    // This stage is the only one in this method that shows the provider's own
                    // error text to the user.
                    MessageBox.Show(exception.Message);
                    this.oleDbConnection3.Close();
                    File.Delete(path);
                    return false;
                }
            }
            // From here on the rows live in dataTable, so closing the command and connection just
            // below does not affect the loop.
            DataTable dataTable = dataSet.Tables[0];
            tableCount = 0;
            text = "";
            int rowIndex = 0;
            this.oleDbCommand1.Dispose();
            this.oleDbConnection3.Close();
            int rowNumber = 0;
            string noteDate = "";
            int importedCount = 0;
            // Redraw stays off while rows are inserted one by one and is switched back on after
            // the loop, or when a row fails.
            this.dw_list.SetRedrawOff();
            try
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    rowNumber++;
                    // rowNumber counts every row the provider returns after its header row, so the
                    // first data row is skipped. A row also needs a non-blank column 1, the date,
                    // to be imported, so blank rows add nothing to importedCount.
                    if (rowNumber >= 2 && row[1].ToString().Trim() != "")
                    {
                        // In a DataWindow, InsertRow(0) appends at the end, so rows keep file
                        // order and follow whatever dw_list already holds. This method, unlike the
                        // IBK and KEB ones, does not Reset the list first.
                        rowIndex = this.dw_list.InsertRow(0);
                        this.dw_list.SetItemDouble(rowIndex, "bankID", (double)this.ii_bankID);
                        this.dw_list.SetItemString(rowIndex, "bankName", this.is_bank);
                        importedCount++;
                        // The column 1 date loses its "-", "/" and "." separators before the
                        // branches below pick eight characters. "2023-01-15 10:30" becomes
                        // "20230115 10:30", the space is at index 8 and "20230115" is kept.
                        // "2023/01/15" has no space but starts with "2", giving "20230115".
                        // "19.01.15" becomes "190115", which is prefixed to "20190115".
                        text = row[1].ToString().Trim();
                        text = text.Replace("-", "").Trim();
                        text = text.Replace("/", "").Trim();
                        text = text.Replace(".", "").Trim();
                        noteDate = text;
                        // Text shorter than the length its branch takes makes Substring throw, and
                        // the outer catch then ends the whole import.
                        if (text.IndexOf(" ") > 7)
                        {
                            noteDate = text.Substring(0, 8);
                        }
                        else if (text.StartsWith("2"))
                        {
                            noteDate = text.Substring(0, 8);
                        }
                        else
                        {
                            noteDate = "20" + text.Substring(0, 6);
                        }
                        // The same normalized date goes to the editable noteDate and to
                        // o_bankdate, which keeps the value as read from the file.
                        this.dw_list.SetItemString(rowIndex, "noteDate", noteDate);
                        this.dw_list.SetItemString(rowIndex, "o_bankdate", noteDate);
                        // In this layout the memo is column 7. The radio buttons decide whether it
                        // fills acquaintance, notememo or both, and with none checked neither is
                        // set. o_bankmemo receives it in every case.
                        memo = row[7].ToString();
                        if (this.radioButtonAcquaintance.Checked)
                        {
                            this.dw_list.SetItemString(rowIndex, "acquaintance", memo);
                        }
                        else if (this.radioButtonNoteMemo.Checked)
                        {
                            this.dw_list.SetItemString(rowIndex, "notememo", memo);
                        }
                        else if (this.radioButtonBoth.Checked)
                        {
                            this.dw_list.SetItemString(rowIndex, "acquaintance", memo);
                            this.dw_list.SetItemString(rowIndex, "notememo", memo);
                        }
                        this.dw_list.SetItemString(rowIndex, "o_bankmemo", memo);
                        // Column 2 holds the amount for note type "2". Commas, spaces and the won
                        // sign are stripped first, so "1,500원" becomes "1500". This try guards
                        // only the cell read: a missing column yields "0".
                        try
                        {
                            moneyText = row[2].ToString().Replace(",", "");
                            moneyText = moneyText.Replace(" ", "");
                            moneyText = moneyText.Replace("원", "");
                        }
                        catch (Exception)
                        {
                            moneyText = "0";
                        }
                        // Parse failures become 0 rather than stopping the import. That covers
                        // blank text, decimals such as "10.5", and values beyond the Int32 range.
                        try
                        {
                            money = Convert.ToInt32(moneyText);
                        }
                        catch (Exception)
                        {
                            money = 0;
                        }
                        // Only a positive amount is written. Zero or negative values leave
                        // noteMoney, notetype and o_bankmoney untouched for this column.
                        if (money > 0)
                        {
                            this.dw_list.SetItemDouble(rowIndex, "noteMoney", (double)money);
                            this.dw_list.SetItemString(rowIndex, "notetype", "2");
                            this.dw_list.SetItemDouble(rowIndex, "o_bankmoney", (double)money);
                        }
                        // Column 3 holds the amount for note type "1" and is parsed the same way.
                        // When both columns are positive, this one runs second and overwrites the
                        // noteMoney, notetype and o_bankmoney values set from column 2.
                        try
                        {
                            moneyText = row[3].ToString().Replace(",", "");
                            moneyText = moneyText.Replace(" ", "");
                            moneyText = moneyText.Replace("원", "");
                        }
                        catch (Exception)
                        {
                            moneyText = "0";
                        }
                        try
                        {
                            money = Convert.ToInt32(moneyText);
                        }
                        catch (Exception)
                        {
                            money = 0;
                        }
                        if (money > 0)
                        {
                            this.dw_list.SetItemDouble(rowIndex, "noteMoney", (double)money);
                            this.dw_list.SetItemString(rowIndex, "notetype", "1");
                            this.dw_list.SetItemDouble(rowIndex, "o_bankmoney", (double)money);
                        }
                        // Unlike the amount columns, the balance has no fallback. Blank text
                        // becomes "0", but anything else Convert.ToInt64 rejects throws to the
                        // outer catch and stops the import.
                        moneyText = row[4].ToString().Replace(",", "");
                        moneyText = moneyText.Replace(" ", "");
                        moneyText = moneyText.Replace("원", "");
                        if (moneyText.Trim() == "")
                        {
                            moneyText = "0";
                        }
                        // Convert.ToInt64 accepts balances past the Int32 range, which the amount
                        // columns above would turn into 0.
                        this.dw_list.SetItemDouble(rowIndex, "bankremain", (double)Convert.ToInt64(moneyText));
                    }
                }
            }
            catch (Exception)
            {
                // A failing row ends the whole loop. The catch removes the row inserted last,
                // which may be only half filled, while rows completed before it stay in dw_list.
                // Redraw is turned back on before the message so the list repaints.
                File.Delete(path);
                this.dw_list.DeleteRow(rowIndex);
                this.dw_list.SetRedrawOn();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + this.is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "예시소프트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // On success the list is repainted, the temporary copy is removed, and the number of
            // inserted rows is reported.
            this.dw_list.SetRedrawOn();
            this.dw_list.Refresh();
            this.dw_list.Invalidate(false);
            File.Delete(path);
            MessageBox.Show(importedCount.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "예시소프트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return true;
        }

        /// <summary>
        /// Copies the whole chosen file into tmpFile.htm re-encoded as UTF-16, loads the second
        /// table the provider lists, and replaces dw_list's contents with one row per record whose
        /// first column is filled.
        /// </summary>
        private bool getExcelFromIBK()
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }
            string fileName = this.openFileDialog1.FileName;
            string selectCommandText = "";
            string tableName = "";
            string moneyText = "";
            int money = 0;
            string memo = "";
            string path = "tmpFile.htm";
            string text = "";
            int importedCount = 0;
            try
            {
                File.Delete(path);
                // The source is read with the system default code page only, with no UTF-8 check
                // as in the CU method. The using blocks close both streams even when a read fails.
                using (FileStream stream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Read))
                using (FileStream stream2 = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write))
                using (StreamReader reader = new StreamReader(stream, Encoding.Default))
                {
                    StreamWriter writer = new StreamWriter(stream2, Encoding.Unicode);
                    reader.BaseStream.Seek(0L, SeekOrigin.Begin);
                    writer.BaseStream.Seek(0L, SeekOrigin.Begin);
                    // Every line is copied unchanged. The for header writes the line read by the
                    // body just before, so each ReadLine result is written once and in order.
                    for (; reader.Peek() > -1; writer.WriteLine(text))
                    {
                        text = reader.ReadLine();
                    }
                    // Closing the writer flushes its buffer into the temporary file before Jet
                    // opens it.
                    writer.Close();
                }
            }
            catch (Exception)
            {
                File.Delete(path);
                MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "예시소프트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            this.oleDbConnection3.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + path + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";
            try
            {
                this.oleDbConnection3.Open();
            }
            catch (Exception)
            {
                // Unlike in the CU method, an open failure here is reported to the user before the
                // copy is deleted.
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + this.is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "예시소프트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                File.Delete(path);
                return false;
            }
            DataTable oleDbSchemaTable = this.oleDbConnection3.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            // The second listed table is used. A file exposing fewer than two tables throws here;
            // that exits quietly with false.
            try
            {
                tableName = oleDbSchemaTable.Rows[1]["Table_Name"].ToString();
            }
            catch (Exception)
            {
                this.oleDbConnection3.Close();
                File.Delete(path);
                return false;
            }
            // The bracketed name comes from the second schema entry picked just above.
            selectCommandText = " select * from [" + tableName + "] ";
            this.oleDbCommand1 = new OleDbCommand(selectCommandText, this.oleDbConnection3);
            DataSet dataSet = new DataSet();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(selectCommandText, this.oleDbConnection3))
            {
                try
                {
                    adapter.Fill(dataSet);
                }
                catch (Exception)
                {
                    // A failed Fill closes the connection, deletes the copy and returns false
                    // without a message.
                    this.oleDbConnection3.Close();
                    File.Delete(path);
                    return false;
                }
            }
            DataTable dataTable = dataSet.Tables[0];
            // Reset clears every row already in dw_list, so this import replaces the list instead
            // of adding to it.
            this.dw_list.Reset();
            text = "";
            int index = 0;
            this.oleDbCommand1.Dispose();
            this.oleDbConnection3.Close();
            string noteDate = "";
            this.dw_list.SetRedrawOff();
            try
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    // Only column 0 decides whether a row is imported, and no leading rows are
                    // skipped. Every row after the provider's header row that has a non-blank
                    // first cell is taken.
                    if (row[0].ToString().Trim() != "")
                    {
                        // InsertRow(1) inserts before the current first row, so each new row goes
                        // to the top and the list ends up in the reverse of file order.
                        index = this.dw_list.InsertRow(1);
                        this.dw_list.SetItemDouble(index, "bankID", (double)this.ii_bankID);
                        this.dw_list.SetItemString(index, "bankName", this.is_bank);
                        importedCount++;
                        // The date is again read from column 1 and normalized as in the CU method:
                        // separators are removed, then either eight characters are kept or "20" is
                        // put before six.
                        text = row[1].ToString().Trim();
                        text = text.Replace("-", "").Trim();
                        text = text.Replace("/", "").Trim();
                        text = text.Replace(".", "").Trim();
                        noteDate = text;
                        if (text.IndexOf(" ") > 7)
                        {
                            noteDate = text.Substring(0, 8);
                        }
                        else if (text.StartsWith("2"))
                        {
                            noteDate = text.Substring(0, 8);
                        }
                        else
                        {
                            noteDate = "20" + text.Substring(0, 6);
                        }
                        this.dw_list.SetItemString(index, "noteDate", noteDate);
                        this.dw_list.SetItemString(index, "o_bankdate", noteDate);
                        // In this layout the memo is column 5. Placement by radio button, and the
                        // copy to o_bankmemo, work as in the CU method.
                        memo = row[5].ToString();
                        if (this.radioButtonAcquaintance.Checked)
                        {
                            this.dw_list.SetItemString(index, "acquaintance", memo);
                        }
                        else if (this.radioButtonNoteMemo.Checked)
                        {
                            this.dw_list.SetItemString(index, "notememo", memo);
                        }
                        else if (this.radioButtonBoth.Checked)
                        {
                            this.dw_list.SetItemString(index, "acquaintance", memo);
                            this.dw_list.SetItemString(index, "notememo", memo);
                        }
                        this.dw_list.SetItemString(index, "o_bankmemo", memo);
                        // Column 2 again feeds note type "2" and column 3 note type "1". The
                        // stripping, the zero fallback, and column 3 overwriting column 2 when
                        // both are positive are the same as before.
                        try
                        {
                            moneyText = row[2].ToString().Replace(",", "");
                            moneyText = moneyText.Replace(" ", "");
                            moneyText = moneyText.Replace("원", "");
                        }
                        catch (Exception)
                        {
                            moneyText = "0";
                        }
                        try
                        {
                            money = Convert.ToInt32(moneyText);
                        }
                        catch (Exception)
                        {
                            money = 0;
                        }
                        if (money > 0)
                        {
                            this.dw_list.SetItemDouble(index, "noteMoney", (double)money);
                            this.dw_list.SetItemString(index, "notetype", "2");
                            this.dw_list.SetItemDouble(index, "o_bankmoney", (double)money);
                        }
                        try
                        {
                            moneyText = row[3].ToString().Replace(",", "");
                            moneyText = moneyText.Replace(" ", "");
                            moneyText = moneyText.Replace("원", "");
                        }
                        catch (Exception)
                        {
                            moneyText = "0";
                        }
                        try
                        {
                            money = Convert.ToInt32(moneyText);
                        }
                        catch (Exception)
                        {
                            money = 0;
                        }
                        if (money > 0)
                        {
                            this.dw_list.SetItemDouble(index, "noteMoney", (double)money);
                            this.dw_list.SetItemString(index, "notetype", "1");
                            this.dw_list.SetItemDouble(index, "o_bankmoney", (double)money);
                        }
                        moneyText = row[4].ToString().Replace(",", "");
                        moneyText = moneyText.Replace(" ", "");
                        moneyText = moneyText.Replace("원", "");
                        if (moneyText.Trim() == "")
                        {
                            moneyText = "0";
                        }
                        // The balance goes through Int64 with a blank-to-"0" fallback. Any other
                        // unparsable text throws to the outer catch and stops the import.
                        this.dw_list.SetItemDouble(index, "bankremain", (double)Convert.ToInt64(moneyText));
                    }
                }
            }
            catch (Exception)
            {
                // On a failing row the partly filled row is removed, redraw restored and the copy
                // deleted. Rows added before it remain.
                this.dw_list.DeleteRow(index);
                this.dw_list.SetRedrawOn();
                File.Delete(path);
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + this.is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "예시소프트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            this.dw_list.SetRedrawOn();
            this.dw_list.Refresh();
            this.dw_list.Invalidate(false);
            File.Delete(path);
            MessageBox.Show(importedCount.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "예시소프트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return true;
        }

        /// <summary>
        /// Opens the chosen file directly through Jet with no temporary copy, loads the second
        /// listed table, and replaces dw_list with one row per detail record, skipping header and
        /// total rows.
        /// </summary>
        private bool getExcelFromKEB()
        {
            int money = 0;
            if (this.openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }
            string fileName = this.openFileDialog1.FileName;
            string selectCommandText = "";
            string tableName = "";
            string moneyText = "";
            int importedCount = 0;
            string memo = "";
            string path = "tmpFile.htm";
            string text = "";
            // The connection points at the selected file itself, so it must already be HTML the
            // provider can read.
            this.oleDbConnection3.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + fileName + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1;\"";
            try
            {
                this.oleDbConnection3.Open();
            }
            catch (Exception)
            {
                // This method writes no tmpFile.htm. The Delete calls here only remove a copy left
                // behind by another import.
                File.Delete(path);
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + this.is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "예시소프트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // The provider's table list is indexed directly. If there is no second table, the
            // connection is closed and false is returned.
            try
            {
                tableName = this.oleDbConnection3.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows[1]["Table_Name"].ToString();
            }
            catch (Exception)
            {
                this.oleDbConnection3.Close();
                return false;
            }
            selectCommandText = " select * from [" + tableName + "] ";
            this.oleDbCommand1 = new OleDbCommand(selectCommandText, this.oleDbConnection3);
            DataSet dataSet = new DataSet();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(selectCommandText, this.oleDbConnection3))
            {
                try
                {
                    adapter.Fill(dataSet);
                }
                catch (Exception)
                {
                    // A failed Fill closes the connection and returns false without a message.
                    this.oleDbConnection3.Close();
                    return false;
                }
            }
            DataTable dataTable = dataSet.Tables[0];
            // As in the IBK method, existing rows are cleared first. Here, though, InsertRow(0)
            // appends, so the rows keep file order.
            this.dw_list.Reset();
            text = "";
            int index = 0;
            this.oleDbCommand1.Dispose();
            this.oleDbConnection3.Close();
            int rowNumber = 0;
            string noteDate = "";
            this.dw_list.SetRedrawOff();
            try
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    rowNumber++;
                    // rowNumber counts rows after the header, so the first four data rows are
                    // skipped. A row whose first cell reads "합계" is left out, as is any row with a
                    // blank column 4, the balance. Rows that pass therefore always have balance
                    // text to parse.
                    if ((rowNumber >= 5) && ((row[0].ToString().Trim() != "합계") && (row[4].ToString().Trim() != "")))
                    {
                        index = this.dw_list.InsertRow(0);
                        importedCount++;
                        this.dw_list.SetItemDouble(index, "bankID", (double)this.ii_bankID);
                        this.dw_list.SetItemString(index, "bankName", this.is_bank);
                        // In this layout the date is in column 0, not column 1. "2023-01-15 09:30"
                        // becomes "20230115 09:30", and the space test keeps "20230115".
                        text = row[0].ToString().Trim();
                        text = text.Replace("-", "").Trim();
                        text = text.Replace("/", "").Trim();
                        text = text.Replace(".", "").Trim();
                        // A bare 8-digit "YYYYMMDD" is kept as is; other text without a space
                        // becomes "20" plus its first six digits.
                        if (text.IndexOf(" ") > 7)
                        {
                            noteDate = text.Substring(0, 8);
                        }
                        else if (text.Length == 8)
                        {
                            noteDate = text;
                        }
                        else
                        {
                            noteDate = "20" + text.Substring(0, 6);
                        }
                        this.dw_list.SetItemString(index, "noteDate", noteDate);
                        this.dw_list.SetItemString(index, "o_bankdate", noteDate);
                        // The memo is column 5 and is placed as in the other imports.
                        memo = row[5].ToString();
                        if (this.radioButtonAcquaintance.Checked)
                        {
                            this.dw_list.SetItemString(index, "acquaintance", memo);
                        }
                        else if (this.radioButtonNoteMemo.Checked)
                        {
                            this.dw_list.SetItemString(index, "notememo", memo);
                        }
                        else if (this.radioButtonBoth.Checked)
                        {
                            this.dw_list.SetItemString(index, "acquaintance", memo);
                            this.dw_list.SetItemString(index, "notememo", memo);
                        }
                        this.dw_list.SetItemString(index, "o_bankmemo", memo);
                        // Column 2 feeds note type "2" and column 3 note type "1", with the same
                        // stripping, zero fallback and overwrite rules.
                        try
                        {
                            moneyText = row[2].ToString().Replace(",", "");
                            moneyText = moneyText.Replace(" ", "");
                            moneyText = moneyText.Replace("원", "");
                        }
                        catch (Exception)
                        {
                            moneyText = "0";
                        }
                        try
                        {
                            money = Convert.ToInt32(moneyText);
                        }
                        catch (Exception)
                        {
                            money = 0;
                        }
                        if (money > 0)
                        {
                            this.dw_list.SetItemDouble(index, "noteMoney", (double)money);
                            this.dw_list.SetItemString(index, "notetype", "2");
                            this.dw_list.SetItemDouble(index, "o_bankmoney", (double)money);
                        }
                        try
                        {
                            moneyText = row[3].ToString().Replace(",", "");
                            moneyText = moneyText.Replace(" ", "");
                            moneyText = moneyText.Replace("원", "");
                        }
                        catch (Exception)
                        {
                            moneyText = "0";
                        }
                        try
                        {
                            money = Convert.ToInt32(moneyText);
                        }
                        catch (Exception)
                        {
                            money = 0;
                        }
                        if (money > 0)
                        {
                            this.dw_list.SetItemDouble(index, "noteMoney", (double)money);
                            this.dw_list.SetItemString(index, "notetype", "1");
                            this.dw_list.SetItemDouble(index, "o_bankmoney", (double)money);
                        }
                        moneyText = row[4].ToString().Replace(",", "");
                        moneyText = moneyText.Replace(" ", "");
                        moneyText = moneyText.Replace("원", "");
                        if (moneyText.Trim() == "")
                        {
                            moneyText = "0";
                        }
                        // The balance is parsed as Int64. Text that still fails after the
                        // stripping throws to the outer catch.
                        this.dw_list.SetItemDouble(index, "bankremain", (double)Convert.ToInt64(moneyText));
                    }
                }
            }
            catch (Exception)
            {
                // The partly filled row is removed and redraw restored, while rows added before it
                // remain. The Delete call clears only a leftover copy.
                this.dw_list.DeleteRow(index);
                this.dw_list.SetRedrawOn();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + this.is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오." + "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "예시소프트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                File.Delete(path);
                return false;
            }
            this.dw_list.SetRedrawOn();
            this.dw_list.Refresh();
            this.dw_list.Invalidate(false);
            File.Delete(path);
            MessageBox.Show(importedCount.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "예시소프트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return true;
        }

        /// <summary>
        /// Chooses between two layouts by sniffing the file. It reads the file as UTF-8 and, if any
        /// line contains "&lt;meta http", hands the path to getFromKB_Person; otherwise it hands
        /// the path to getFromKB_Company, which does the import.
        /// </summary>
        private bool getExcelFromKB()
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }
            string fileName = this.openFileDialog1.FileName;
            bool isPersonal = false;
            try
            {
                FileStream stream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Read);
                StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                reader.BaseStream.Seek(0L, SeekOrigin.Begin);
                // The loop stops at the first match. Each line read before that is also echoed to
                // the console output.
                while (reader.Peek() > -1)
                {
                    string line = reader.ReadLine();
                    Console.WriteLine(line);
                    if (line.IndexOf("<meta http") > -1)
                    {
                        isPersonal = true;
                        // On a match the reader and stream are closed before the break. The Close
                        // calls after the loop then run on objects already closed, which Close
                        // permits.
                        reader.Close();
                        stream.Close();
                        break;
                    }
                }
                reader.Close();
                stream.Close();
            }
            catch (Exception)
            {
                // A read error, such as the file being locked by another program, shows the
                // open-file notice and returns false before either handler runs.
                MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (isPersonal)
            {
                this.getFromKB_Person(fileName);
            }
            else
            {
                this.getFromKB_Company(fileName);
            }
            // true is returned once the chosen handler returns, whatever it did. Only an exception
            // it lets through would skip this line.
            return true;
        }
    }
}
