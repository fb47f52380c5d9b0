/*
 * Fetches recent bank transactions through an HTTPCApp client and loads them into the dw_list
 * DataWindow, one row per transaction. GatherPS pages through "BS" responses with a continuation
 * key, lets getPSData fill five parallel lists, then clears dw_list and appends a row per entry.
 * GatherNH fetches one "NH_NEW" response, cuts its transaction table into an HTML file, reads it
 * back through the Jet OLE DB HTML import and inserts each row at the top. Both also write the
 * date, amount and memo into o_bankdate, o_bankmoney and o_bankmemo, which deletePreviousBankData
 * matches against bankHistory rows from the last three months to remove rows already stored.
 * Progress is reported by appending lines to listBoxStatus.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;


using Sybase.DataWindow;
using System.Data.Common;

using System.Collections;


namespace garreDex
{
    public partial class uc_main : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Returns the number of rows placed in dw_list, which is the number of collected dates.
        /// The account, password and card value sent to GetTradeList come from the fields
        /// is_bankAccount, is_bankPassword and is_sn.
        /// </summary>
        public int GatherPS(string strbankno, string strpwd, string strreg, string strwebid, string strwebpwd, int ninq, int ndat)
        {

           string s_card_num_12 = "";
            is_sn = is_sn.Trim();
            // The card value is cut from the trimmed is_sn according to its length. Longer than 10
            // takes 7 characters from index 6, so an 11-character value gives its 7th to 13th
            // characters. Exactly 7 is used whole, exactly 5 leaves it empty, and any other length
            // takes 5 characters from index 5.
            if (is_sn.Length > 10)
            {
                s_card_num_12 = is_sn.Substring(6, 7);
            }
            else if (is_sn.Length == 7)
            {
                s_card_num_12 = is_sn.Substring(0, 7);
            }
            else if (is_sn.Length == 5)
            {
                s_card_num_12 = s_card_num_12;
            }
            else
            {
                s_card_num_12 = is_sn.Substring(5, 5);
            }


            // One HTTP client serves every page request of the loop below and is closed only after
            // the last page.
            HTTPCApp.HTTPCAppClass httpc = new HTTPCApp.HTTPCAppClass();
            httpc.SetTitle("유리트");
            httpc.SetMsg("부산 은행 준비중...");


            DateTime dt_from = System.DateTime.Now;;

            int ni_year = dt_from.Year;
            int ni_month = dt_from.Month;
            int ni_day = dt_from.Day;

            // The start date is the same day one month earlier, and January wraps to December of
            // the previous year. The day is then clamped to that month's length, so a run on day
            // 31 after a 30-day month starts on day 30.
            int i_month_from = ni_month - 1;
            int i_day_from = ni_day;
            int i_year_from = ni_year;
            if (i_month_from == 0) { i_year_from = i_year_from - 1; i_month_from = 12; }


            if (DateTime.DaysInMonth(i_year_from, i_month_from) < i_day_from) { i_day_from = DateTime.DaysInMonth(i_year_from, i_month_from); }




            // Both ends of the range are passed as separate strings: a year, a two-digit month and
            // a two-digit day.
            string to_year = ni_year.ToString();  string to_day = ni_day.ToString(); 
            if (to_day.Length == 1) { to_day = "0" + ni_day.ToString(); }
            string to_mon = ni_month.ToString(); if (to_mon.Length == 1) { to_mon = "0" + ni_month.ToString(); }
            string from_year = i_year_from.ToString(); string from_day = i_day_from.ToString(); if (from_day.Length == 1) { from_day = "0" + i_day_from.ToString(); }
            string from_mon = i_month_from.ToString(); if (from_mon.Length == 1) { from_mon = "0" + i_month_from.ToString(); }

            // If the start day still does not fit its month, the start moves to the 1st of the
            // current month. The year string is left unchanged.
            if (DateTime.DaysInMonth(Convert.ToInt32(from_year), Convert.ToInt32(from_mon)) < Convert.ToInt32(from_day))
            {

                from_mon = to_mon; 
                from_day = "01"; 
            }
           // getPSData appends to these five lists in step. The row loop below reads them by the
           // same index, bounded by the count of tradeDate.
           ArrayList tradeDate = new ArrayList(); 
           ArrayList memo = new ArrayList(); 
           ArrayList moneyout = new ArrayList(); 
           ArrayList moneyin = new ArrayList(); 
           ArrayList restMoney = new ArrayList();
            // "-" marks the first request and is replaced by an empty key on entry. After that,
            // sResult holds the next page's key, and the loop ends once a response yields no key.
            string sResult = "-";
            string sResult1 = "";
            int nStart = 0;
            int nEnd = 0;
            string strgbn = "";
            listBoxStatus.Items.Add(" ");
            listBoxStatus.Items.Add("은행 거래 내역 분석중"); 
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
            while (sResult != "")
            {
                // The first request goes out with strgbn and the key both empty. Every later
                // request sends strgbn "2" with the key read from the previous response.
                if (sResult == "-") { sResult = ""; }
                else  strgbn = "2";

                // The request carries bank code "BS", the card value computed above and the six
                // date strings.
                string sData = httpc.GetTradeList("BS", is_bankAccount, is_bankPassword, s_card_num_12, from_year, from_mon, from_day, to_year, to_mon, to_day, strgbn, sResult);


                // The continuation key is taken as the 18 characters after the 27-character
                // prefix; a semicolon in them, or a page without the marker (an error or login
                // page), means there is no next page.
                nStart = sData.IndexOf("parent.frm.ioysjb.value");
                sResult = nStart > -1 ? sData.Substring(nStart + 27, 18) : "";
                if (sResult.IndexOf(";") > -1) 
                { sResult = ""; }

                nStart = sData.IndexOf("parent.sendData");
                nEnd = nStart > -1 ? sData.IndexOf("\");", nStart) : -1;
                // The payload sits between the 17-character "parent.sendData" prefix and the
                // closing quote; it is parsed only when it holds an "N|" record. A page without
                // it gives no records.
                sResult1 = nEnd > -1 ? sData.Substring(nStart + 17, nEnd - nStart - 17) : "";
                // A page without an "N|" record adds nothing, but paging still follows the key
                // read from that same page.
                nStart = sResult1.IndexOf("N|");
                if (nStart > -1)
                { getPSData(sResult1, tradeDate, memo, moneyout, moneyin, restMoney); }
            } 
            httpc.Close();
            listBoxStatus.Items.Add(" ");
            listBoxStatus.Items.Add("목록 생성중"); 
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
            int nrow = 0;
            int nCount = 0;
            // Drawing is paused while dw_list is cleared and refilled, so rows from an earlier
            // import are dropped.
            dw_list.SetRedrawOff();
            dw_list.Reset();
            for (int i = 0; i < tradeDate.Count; i++)
            {
                // InsertRow(0) appends after the last row, keeping the order in which getPSData
                // collected the entries.
                nrow = dw_list.InsertRow(0);
                dw_list.SetItemDouble(nrow, "bankID", ii_bankID);
                dw_list.SetItemString(nrow, "bankName", is_bankName);

                nCount++;

                dw_list.SetItemString(nrow, "noteDate", tradeDate[i].ToString());
                dw_list.SetItemString(nrow, "o_bankdate", tradeDate[i].ToString());

                // A nonzero moneyin sets notetype "2". A nonzero moneyout is checked second,
                // overwrites the amount and sets notetype "1", so an entry with both ends up as
                // type "1". An entry with both zero gets no amount or type.
                if (Convert.ToInt32(moneyin[i].ToString()) != 0)  
                {
                    dw_list.SetItemDouble(nrow, "noteMoney", Convert.ToInt32(moneyin[i].ToString()));
                    dw_list.SetItemDouble(nrow, "o_bankmoney", Convert.ToInt32(moneyin[i].ToString()));
                    dw_list.SetItemString(nrow, "notetype", "2");
                }
                if (Convert.ToInt32(moneyout[i].ToString()) != 0) 
                {
                    dw_list.SetItemDouble(nrow, "noteMoney", Convert.ToInt32(moneyout[i].ToString()));
                    dw_list.SetItemDouble(nrow, "o_bankmoney", Convert.ToInt32(moneyout[i].ToString()));
                    dw_list.SetItemString(nrow, "notetype", "1");
                }
                // The balance is parsed as a 64-bit value, while the in and out amounts above go
                // through Convert.ToInt32.
                dw_list.SetItemDouble(nrow, "bankremain", Convert.ToInt64(restMoney[i].ToString()));

                // radioButton1 decides whether the memo goes to acquaintance or notememo.
                // o_bankmemo gets it either way, for the match in deletePreviousBankData.
                if (radioButton1.Checked)
                { dw_list.SetItemString(nrow, "acquaintance", memo[i].ToString()); }
                else  
                { dw_list.SetItemString(nrow, "notememo", memo[i].ToString()); }
                dw_list.SetItemString(nrow, "o_bankmemo", memo[i].ToString());
            }
            dw_list.SetRedrawOn();
            dw_list.Refresh();
            listBoxStatus.Items.Add(" ");
            listBoxStatus.Items.Add("은행 거래 가져오기 완료");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            // The count shown is memo's, which equals the returned nCount while the lists stay in
            // step.
            if (memo.Count > 0)
            { MessageBox.Show(memo.Count.ToString() + " 건의 자료를 가져왔습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
            else { MessageBox.Show("은행 거래 자료가 없습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
            return nCount;
        }

        /// <summary>
        /// Returns the number of rows inserted, or -1 when the saved table cannot be opened or
        /// read. Rows are added to whatever dw_list already holds, since it is not reset here.
        /// </summary>
        public int GatherNH(string strbankno, string strpwd, string strreg, int ninq, int ndat)
        {
            string currRoot = Application.StartupPath;

            ib_ieLoaded = true;

            string now_year;
            string now_mon;
            string now_day;

            DateTime dt_from = System.DateTime.Now; ;

            int ni_year = dt_from.Year;
            int ni_month = dt_from.Month;
            int ni_day = dt_from.Day;

            now_year = ni_year.ToString();
            now_mon = ni_month.ToString();
            now_day = ni_day.ToString();

            if (now_day.Length == 1) { now_day = "0" + now_day; }
            if (now_mon.Length == 1) { now_mon = "0" + now_mon; }

            int to_year = System.DateTime.Now.Year;
            int to_month = System.DateTime.Now.Month;
            int to_day = System.DateTime.Now.Day;
            int nCount = 0;

            // On the month's last day, the start date becomes the 1st of the current month.
            // Otherwise it is the same day one month earlier, with January wrapping to December of
            // the previous year, so a run on day 15 starts on day 15 of the month before.
            if (to_day == DateTime.DaysInMonth(to_year, to_month))
            {
                to_day = 1;
            }
            else
            {
                to_month = to_month - 1;
                if (to_month == 0)  { to_month = 12; to_year--; }
            }

            string to_year1 = to_year.ToString();
            string to_mon1 = to_month.ToString();
            string to_day1 = to_day.ToString();
            if (to_mon1.Length == 1) { to_mon1 = "0" + to_mon1; }
            if (to_day1.Length == 1) { to_day1 = "0" + to_day1; }
            
            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 계좌정보 설정");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            // A start day that does not exist in the earlier month, such as day 30 after February,
            // moves the start to the 1st of the current month.
            if (DateTime.DaysInMonth(Convert.ToInt32(to_year1), Convert.ToInt32(to_mon1)) < Convert.ToInt32(to_day1))
            {

                to_mon1 = now_mon; 
                to_day1 = "01"; 
            }
            HTTPCApp.HTTPCAppClass httpc = new HTTPCApp.HTTPCAppClass();
            // The start date comes first and today's date second, and the last two arguments are
            // empty. The whole response arrives as one string.
            String sData = httpc.GetTradeList("NH_NEW", strbankno, strpwd, strreg, to_year1, to_mon1, to_day1, now_year, now_mon, now_day, "", "");
            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 가져오기 시작"); 
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
            httpc.Close();


            StringBuilder sbData = new StringBuilder();

            sbData.Append(sData);
            // The response is saved in UTF-16 to dataTmp.xls in the application folder and read
            // back line by line below. The filtered copy is written to data.xls.
            FileStream fs = new FileStream(currRoot + "\\dataTmp.xls", FileMode.Create, FileAccess.Write);
            StreamWriter bw = new StreamWriter(fs, Encoding.Unicode);
            string strData = sbData.ToString();
            bw.Write(strData);
            bw.Close();
            fs.Close();

            string fileRead = currRoot + "\\dataTmp.xls";
            string fileWrite = currRoot + "\\data.xls";

            FileStream fRead = new FileStream(fileRead, FileMode.OpenOrCreate, FileAccess.Read);
            FileStream fWrite = new FileStream(fileWrite, FileMode.OpenOrCreate, FileAccess.Write);

            StreamReader sr = new StreamReader(fRead, Encoding.Unicode);
            StreamWriter sw = new StreamWriter(fWrite, Encoding.Unicode);

            sr.BaseStream.Seek(0, SeekOrigin.Begin);
            sw.BaseStream.Seek(0, SeekOrigin.Begin);

            string sLine = "", tStr = "";
            bool isRow = false;
            int nStart = 0;
            // Lines are skipped until the one holding the divTrList opening tag, which is replaced
            // by "<table>". From then on, each line is filtered and written until the first line
            // containing "</div>".
            while (sr.Peek() > -1)
            {
                sLine = sr.ReadLine();
                

                if (sLine.IndexOf("<div id=\"divTrList\">") > -1)
                {
                    sLine = "<table>";
                    isRow = true;
                }
                if (isRow)
                {
                    // Script tag lines and the marker comments are dropped. Because of continue,
                    // these lines also skip the closing-tag check below.
                    if (sLine.StartsWith("<script language=") || sLine.StartsWith("</script>") || sLine.StartsWith("<!--추가-->") || sLine.StartsWith("<!--추가끝-->"))
                    {
                        continue;
                    }
                    else if (sLine.StartsWith("document.write("))
                    {
                        // Only the 10 characters after ");'>" are kept, wrapped in a single cell.
                        // If that text is missing, the index is -1 and the cut starts at index 3.
                        nStart = sLine.IndexOf(");'>");
                        tStr = sLine.Substring(nStart + 4, 10);
                        sw.WriteLine("<td>" + tStr + "</td>");
                    }
                    else
                    {
                        // Money cells lose their leading non-breaking space and the numbered
                        // column-label comments are removed, so each cell holds only its value for
                        // the import.
                        sLine = sLine.Replace("<td class=\"money\">&nbsp;", "<td>");
                        sLine = sLine.Replace("<!--1.구분-->", "");
                        sLine = sLine.Replace("<!--2.거래일자-->", "");
                        sLine = sLine.Replace("<!--3.출금금액-->", "");
                        sLine = sLine.Replace("<!--4.입금금액-->", "");
                        sLine = sLine.Replace("<!--5.거래후잔액-->", "");
                        sLine = sLine.Replace("<!--6.거래내용-->", "");
                        sLine = sLine.Replace("<!--7.거래기록사항-->", "");
                        sLine = sLine.Replace("<!--8.거래점-->", "");

                        sw.WriteLine(sLine);
                    }
                }

                // The first "</div>" after the table starts closes it with "</table>" and ends the
                // scan, leaving the rest of the page unread.
                if (sLine.IndexOf("</div>") > -1)
                {
                    if (isRow)
                    {
                        sLine = "</table>";
                        sw.WriteLine(sLine);
                    }
                    if (isRow) break;
                }
            }

            sr.Close();
            sw.Close();
            fRead.Close();
            fWrite.Close();


            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 가져오는 중");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 분석중");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            // Jet reads data.xls as an HTML table. HDR=NO keeps the header row as data, and IMEX=1
            // reads mixed columns as text.
            oleDbConnection3.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + fileWrite + "\";Extended Properties=\"HTML Import;HDR=NO;IMEX=1\"";

            // If the connection fails to open, both files are deleted, the user is told, and -1 is
            // returned before anything is added to dw_list.
            try
            {
                oleDbConnection3.Open();
            }
            catch (Exception)
            {
                File.Delete(fileRead);
                File.Delete(fileWrite);
                MessageBox.Show("농협 거래 내역을 가져오는데 원활하지 않습니다.\r\n\r\n고객센터로 문의주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);  
                return -1;
            }
            // The query targets the first table listed in the provider's schema.
            string sheetName = oleDbConnection3.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows[0]["Table_Name"].ToString();
            string selQuery = " select * from [" + sheetName + "] ";

            oleDbCommand1 = new  System.Data.OleDb.OleDbCommand(selQuery, oleDbConnection3 );
            DataSet dataSet = new DataSet();

            // A fill failure cleans up the same way and also closes the connection.
            using (System.Data.OleDb.OleDbDataAdapter dataAdapter = new System.Data.OleDb.OleDbDataAdapter(selQuery, oleDbConnection3))
            {
                try
                {
                    dataAdapter.Fill(dataSet);
                }
                catch (Exception)
                {
                    File.Delete(fileRead);
                    File.Delete(fileWrite);
                    MessageBox.Show("농협 거래 내역을 가져오는데 원활하지 않습니다.\r\n\r\n고객센터로 문의주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    oleDbConnection3.Close();
                    return -1;
                }
            }

            DataTable dt = dataSet.Tables[0];

            int row_count = 0;
            to_year = System.DateTime.Now.Year;
            sLine = "";
            oleDbCommand1.Dispose();
            oleDbConnection3.Close();

            isRow = false;
            tStr = "";


            dw_list.SetRedrawOff();
            string bankRemainMoney = "";
            long intMaminJan = 0;
            string tmpDate = "";
            string tmpMemo = "";

            // ib_retrieve stays true while rows are being inserted and is cleared afterwards.
            ib_retrieve = true;
            try
            {
                foreach (DataRow oR in dt.Rows)
                {
                   
                        // Rows are skipped when column 1 is empty or holds the header label
                        // itself, which arrives as data because of HDR=NO.
                        if (oR[1].ToString().Trim() != "" && oR[1].ToString().Trim() != "거래일자")
                        {
                            // InsertRow(1) puts each row at the top, so dw_list ends up in the
                            // reverse of the table's order. row_count holds the new row's number.
                            row_count = dw_list.InsertRow(1);
                            dw_list.SetItemDouble(row_count, "bankID", ii_bankID);
                            dw_list.SetItemString(row_count, "bankName", is_bankName);

                            nCount++;

                            // Dots are removed from the date text and its first 8 characters are
                            // kept.
                            tmpDate = oR[1].ToString().Trim().Replace(".", "");
                            dw_list.SetItemString(row_count, "noteDate", tmpDate.Substring(0, 8));
                            dw_list.SetItemString(row_count, "o_bankdate", tmpDate.Substring(0, 8));

                            // Commas, spaces and the "원" unit are stripped before parsing, so
                            // "1,500 원" becomes "1500". Text that still fails to parse counts as
                            // 0.
                            bankRemainMoney = oR[2].ToString().Trim().Replace(",", ""); 
                            bankRemainMoney = bankRemainMoney.Replace(" ", "");
                            bankRemainMoney = bankRemainMoney.Replace("원", "");
                            try { intMaminJan = Convert.ToInt32(bankRemainMoney); }
                            catch (Exception) { intMaminJan = 0; }
                            // Column 2 is the withdrawal (type "2") and column 3 the deposit (type
                            // "1"), and only a positive deposit is applied. When both are set, the
                            // deposit overwrites the withdrawal and the type becomes "1".
                            if (intMaminJan != 0)  
                            {
                                dw_list.SetItemDouble(row_count, "noteMoney", Convert.ToInt32(bankRemainMoney));
                                dw_list.SetItemDouble(row_count, "o_bankmoney", Convert.ToInt32(bankRemainMoney));
                                dw_list.SetItemString(row_count, "notetype", "2");
                            }

                            bankRemainMoney = oR[3].ToString().Trim().Replace(",", ""); 
                            bankRemainMoney = bankRemainMoney.Replace(" ", "");
                            bankRemainMoney = bankRemainMoney.Replace("원", "");
                            try { intMaminJan = Convert.ToInt32(bankRemainMoney); }
                            catch (Exception) { intMaminJan = 0; }
                            if (intMaminJan > 0) 
                            {
                                dw_list.SetItemDouble(row_count, "noteMoney", Convert.ToInt32(bankRemainMoney));
                                dw_list.SetItemDouble(row_count, "o_bankmoney", Convert.ToInt32(bankRemainMoney));
                                dw_list.SetItemString(row_count, "notetype", "1");
                            }

                            // Column 4 goes to bankremain. It is parsed as a 64-bit value and
                            // stored even when it is 0.
                            bankRemainMoney = oR[4].ToString().Trim().Replace(",", "");
                            bankRemainMoney = bankRemainMoney.Replace(" ", "");
                            bankRemainMoney = bankRemainMoney.Replace("원", "");
                            try { intMaminJan = Convert.ToInt64(bankRemainMoney); }
                            catch (Exception) { intMaminJan = 0; }
                            dw_list.SetItemDouble(row_count, "bankremain", intMaminJan);

                            // Column 6 becomes the memo, and a blank memo is stored as a single
                            // space.
                            tmpMemo = oR[6].ToString().Trim();

                            if (tmpMemo.Trim() == "") { tmpMemo = " "; }

                            if (radioButton1.Checked)
                            { dw_list.SetItemString(row_count, "acquaintance", tmpMemo); }
                            else 
                            { dw_list.SetItemString(row_count, "notememo", tmpMemo); }
                            dw_list.SetItemString(row_count, "o_bankmemo", tmpMemo);
                        }
                    
                }
     
            }
            catch (Exception)
            {

                // An error on any row deletes the row inserted last and abandons the remaining
                // rows. Rows inserted before it stay in dw_list.
                dw_list.DeleteRow(row_count);
            }
            ib_retrieve = false;
            listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 완료"); 
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            // ib_ready is set on this path whether or not any rows were found.
            ib_ready = true;

            if (nCount == 0)
            {
                ib_retrieve = false;
                listBoxStatus.Items.Add("[" + is_bankName + "] 통장에 새로 생성된 자료 없음"); 
                listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

                ib_ready = true;
            }

            return nCount;
        }




        /// <summary>
        /// Removes from dw_list each row that matches a record already stored in bankHistory for a
        /// bank in ial_bankList during the last three months. Rows are matched on o_bankdate,
        /// o_bankmoney and o_bankmemo, the columns GatherPS and GatherNH fill.
        /// </summary>
        private void deletePreviousBankData()
        {

            // AcceptText commits any pending edit in dw_list before rows are searched and deleted.
            dw_list.AcceptText();

            string str = "";
            string f_dt = System.DateTime.Now.Year.ToString();
            string t_dt = f_dt;
            int n = 0;


            int to_year = System.DateTime.Now.Year;
            int to_month = System.DateTime.Now.Month;
            int to_day = System.DateTime.Now.Day;

            int from_year = System.DateTime.Now.Year;
            int from_month = System.DateTime.Now.Month;
            int from_day = System.DateTime.Now.Day;


            // The window starts three months back and wraps into the previous year when the month
            // drops to 0 or below, so month 2 becomes month 11 of the year before. The day is then
            // clamped to that month's length.
            from_month -= 3;
            if (from_month <= 0)
            {
                from_month = from_month + 12;
                from_year = from_year - 1;
            }


            if (DateTime.DaysInMonth(from_year, from_month) < from_day)
            {
                from_day = DateTime.DaysInMonth(from_year, from_month);
            }


            // Both ends are built as yyyymmdd strings for the between test on bankDate.
            f_dt = from_year.ToString();
            if (from_month < 10)
                f_dt = f_dt + "0" + from_month.ToString();
            else
                f_dt = f_dt + from_month.ToString();

            if (from_day < 10)
                f_dt = f_dt + "0" + from_day.ToString();
            else
                f_dt = f_dt + from_day.ToString();



            t_dt = to_year.ToString();
            if (to_month < 10)
                t_dt = t_dt + "0" + to_month.ToString();
            else
                t_dt = t_dt + to_month.ToString();

            if (to_day < 10)
                t_dt = t_dt + "0" + to_day.ToString();
            else
                t_dt = t_dt + to_day.ToString();


            // Each bank id runs its own query. An error anywhere for one bank skips the rest of
            // that bank and moves on to the next.
            for (int i = 0; i < ial_bankList.Count; i++)
            {
                try
                {
                    // OLE DB binds ? placeholders by position, not by name, so the three
                    // parameters must be added in this order.
                    str = " select ";
                    str = str + "\t\tbankDate ,bankMoney, bankMemo ";
                    str = str + "\tfrom ";
                    str = str + "\t\tbankHistory ";
                    str = str + "\twhere ";
                    str = str + "\t\tbankid = ?";
                    str = str + "\t\tand (bankDate between ? and ?)";

                    oleDbCommand2 = new System.Data.OleDb.OleDbCommand(str, oleDbConnection2);
                    oleDbCommand2.Parameters.AddWithValue("@bankid", ial_bankList[i].ToString());
                    oleDbCommand2.Parameters.AddWithValue("@f_dt", f_dt);
                    oleDbCommand2.Parameters.AddWithValue("@t_dt", t_dt);
                    // ExecuteReader needs oleDbConnection2 to be open already, and this method
                    // does not open it.
                    System.Data.OleDb.OleDbDataReader sqlDatas = oleDbCommand2.ExecuteReader();

                    while (sqlDatas.Read())
                    {
                        // Reading stops early once every row of dw_list is gone.
                        if (dw_list.RowCount == 0)  
                            break;

                        try
                        {
                            // Only the first matching row is removed per stored record, so two
                            // identical imported rows need two stored records before both go. A
                            // record whose values break the filter expression is skipped.
                            n = dw_list.FindRow("o_bankdate = '" + sqlDatas.GetString(0) + "' and o_bankmoney = " + sqlDatas.GetInt32(1).ToString() + " and o_bankmemo = '" + sqlDatas.GetString(2).Trim() + "'", 1, dw_list.RowCount + 1);
                            if (n > 0) { dw_list.DeleteRow(n); }
                        }
                        catch (Exception) { }
                    }

                    sqlDatas.Close();
                    oleDbCommand2.Dispose();
                }
                catch (Exception) { }

            }
        }
    }
}
