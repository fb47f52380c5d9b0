/*
 * Loads the ledger rows for the category selected in the tree into the dw_list DataWindow and sets
 * up the panels around it. readNote first calls checkSave and makeSettleDays, then stops unless
 * is_settleStartDay and is_settleToDay are full eight-character day keys. It then asks treeTable
 * for the node's type and picks a DataWindow layout. The card and bank ID/name tables are loaded
 * to label each row, and the node's noteDetail rows (or, for 통장/적금/펀드, bankDetail rows plus linked
 * noteDetail rows) are read for the period chosen by ii_readMonth. Rows are sorted by ii_sortType.
 * The field connection oleDbConnection1 and command oleDbCommand1 are shared across these steps.
 * getWeekKor and febdays are small date helpers.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Data.OleDb;
using System.Text;

using Sybase.DataWindow;
using System.Net.Mail;
using System.Net.Security;

using System.Security.Cryptography;


using Microsoft.Win32;
using System.Net.NetworkInformation;


namespace valteRen
{
    /// <summary>
    /// treeInput에 대한 요약 설명입니다.
    /// </summary>
    public partial class uc_treeInput : System.Windows.Forms.UserControl
    {
        private void setToday()
        {
        }
        /// <summary>
        /// Maps an English day name, such as the text of DayOfWeek.ToString(), to a one-character
        /// Korean label. The match is exact and case-sensitive, so a localized or lower-case name
        /// falls through to the empty string.
        /// </summary>
        private string getWeekKor(String as_str)
        {
            switch(as_str)
            {
                case "Sunday" :
                    return "일";
                case "Monday" :
                    return "월";
                case "Tuesday" :
                    return "화";
                case "Wednesday" :
                    return "수";
                case "Thursday" :
                    return "목";
                case "Friday" :
                    return "금";
                case "Saturday" :
                    return "토";
            }

            // Any text not listed above, including null or an empty string, ends here.
            return "";
        }
        //읽어들인 필드의 순사를 정렬
        public void readNote()
        {
            // ls_nodeType stays empty when no node is selected or the type lookup fails, so none
            // of the type branches below match it.
            string	ls_sql = "";
            string	ls_nodeType="";
            int		li_rtn;
            // These stay null unless a branch needs bound parameters; a null ls_fromDay later
            // means the query carries no '?' placeholders and nothing is bound.
            string	ls_fromDay = null;			//기간 조건의 시작일
            string	ls_toDay = null;			//기간 조건의 끝일

            // Lookup results for the row loops: the index of an ID in the ID list gives the
            // position of its name in the matching name list.
            int					li_acind=-1;
            string				li_acname="";

            int					li_caind=-1;
            string				ls_caname="";

            // Parallel lists filled from bankTable and cardTable: entry i of each ID list belongs
            // with entry i of its name list.
            System.Collections.ArrayList ArrlistAccount = new System.Collections.ArrayList();
            System.Collections.ArrayList ArrlistAccountName = new System.Collections.ArrayList();

            System.Collections.ArrayList ArrlistCard = new System.Collections.ArrayList();
            System.Collections.ArrayList ArrlistCardName = new System.Collections.ArrayList();

            // Order matters: the settle-day fields tested on the next line come from
            // makeSettleDays, so it runs before the check.
            checkSave();
            makeSettleDays();							//정산일 가계부에서 검색하기 위해 시작하는 날과 끝나는 날 설정

            // Both bounds are yyyyMMdd-style keys, and later code takes Substring(0, 4), (4, 2)
            // and (6, 2) of the start day. A shorter value ends the method before any UI or
            // database work.
            if(this.is_settleStartDay.Length < 8 || this.is_settleToDay.Length < 8)
            { return;}												//친구설정한 페이지는 자료 불러오지 않는다

            #region 밀린표시
            //밀린표시
            string		ls_thisMonth="";

            //2009-09-07 밀린표시를 이번달것만 보이게 한다.
            try { this.getNowDay().Substring(0, 6); }
            catch(Exception ee)
            {String as_str= ee.Message;}

            // Despite its name, ls_thisMonth holds a full day key and is used below as the upper
            // bound when bank rows are read for any period other than the settle period.
            try
            {ls_thisMonth = this.getNowDay();	 }
            catch(Exception ee)
            {
                // The exception text is kept in a local and not shown. Instead the key is rebuilt
                // from the clock.
                String as_str= ee.Message;
                // Builds year, two-digit month and two-digit day. For example, month 7 and day 5
                // give year + "07" + "05".
                int li_y = DateTime.Now.Year; ls_thisMonth = li_y.ToString();
                if(DateTime.Now.Month > 9)	ls_thisMonth += DateTime.Now.Month.ToString();
                else											ls_thisMonth += "0"+DateTime.Now.Month.ToString();
                if(DateTime.Now.Day > 9)	ls_thisMonth += DateTime.Now.Day.ToString();
                else											ls_thisMonth += "0"+DateTime.Now.Day.ToString();
            }

            #endregion

            //그래프를 보일껀지 설정후 처리하라
            if(this.checkBoxGraph.Checked)
                this.panelGraph.Visible = true;
            else
                panelGraph.Visible = false;

            // Zero means no usable category is selected. That case skips all loading and only
            // shows the selection notice in the else branch.
            if(il_selectedNode != 0)
            {
                dw_list.Visible = true;
                this.labelNotice.SendToBack();
                //////////////////////////////////////
                //2009-03-21 DB 접속
                OleDbConnection lole_Con = null;
                // The shared connection is opened only if it is closed. lole_Con is just a local
                // handle to the same object.
                if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
                {	lole_Con = oleDbConnection1;
                    lole_Con.Open();
                }

                //////////////////////////////////////
                //선택한 분류항목이 은행/저축예금 인지 체크
                if(il_selectedNode != 0)
                {
                    // Reads the node's type text, which selects the DataWindow layout below. The
                    // ID is concatenated into the SQL, not bound.
                    ls_sql = " select ";
                    ls_sql += "		treeType ";
                    ls_sql += "	from ";
                    ls_sql += "		treeTable ";
                    ls_sql += "	where ";
                    ls_sql += "		treeID = "+ il_selectedNode.ToString();

                    oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                    // ExecuteScalar returns null when no treeTable row matches. Calling ToString
                    // on that throws, the message is shown, and ls_nodeType stays empty.
                    try{ ls_nodeType = oleDbCommand1.ExecuteScalar().ToString();}
                    catch(Exception e) {MessageBox.Show(e.Message);}
                    oleDbCommand1.Dispose();

                    string accountType = "";

                    // Every category under the asset-management path is reduced to one marker
                    // value. The expense and income branches below test for it so that they do not
                    // replace the dw_noteinput2 layout.
                    accountType = getFullTreePath2(getSelectedNodeID());
                    if (accountType.StartsWith("자산 관리⇒"))
                        accountType = "자산분류항목확인";

                    if (accountType == "자산분류항목확인")
                    { // 2010-01-02 추가 - 자산예산

                        // Asset categories get the dw_noteinput2 layout. The 적금/펀드 and 통장 branches
                        // below run afterwards and can still replace this layout.
                        this.dw_list.DataWindowObject = "dw_noteinput2";
                        dw_list.ContextMenu = contextMenu2;
                        dw_list.Visible = true;
                        this.labelNotice.SendToBack();
                        dw_list.SetRedrawOn();
                        dw_list.Refresh();
                        //은행과 카드사 정보를 읽는다.
                        loadBankList();
                        this.panelStatus.Visible = true;
                        this.panelStatus.BringToFront();
                    }



                    // The item-name test comes before the node-type tests, so a 적금 or 펀드 item
                    // always gets dw_bankinput whatever its tree type is.
                    if(this.is_selectedItem == "적금" || this.is_selectedItem == "펀드")
                    {
                        this.dw_list.DataWindowObject = "dw_bankinput";
                        dw_list.ContextMenu = contextMenu2;
                        dw_list.Visible = true;
                        this.labelNotice.SendToBack();
                        dw_list.SetRedrawOn();
                        dw_list.Refresh();
                        //은행과 카드사 정보를 읽는다.
                        loadBankList();

                        // The shared connection is closed while loadDWBankList runs and is
                        // reopened afterwards. The card and bank queries below need
                        // oleDbConnection1 to be open.
                        oleDbConnection1.Close();
                        lole_Con = null;

                        this.loadDWBankList();

                        if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
                        {	lole_Con = oleDbConnection1;
                            lole_Con.Open();
                        }
                    }
                    else if(ls_nodeType == "지출" && accountType != "자산분류항목확인")
                    {
                        // Expense nodes outside the asset path use dw_noteinput and are the only
                        // layout that also loads the card list.
                        this.dw_list.DataWindowObject = "dw_noteinput";
                        dw_list.ContextMenu = contextMenu2;
                        dw_list.Visible = true;
                        this.labelNotice.SendToBack();
                        dw_list.SetRedrawOn();
                        dw_list.Refresh();
                        //은행과 카드사 정보를 읽는다.
                        loadBankList();
                        loadCardList();
                        this.panelStatus.Visible = true;
                        this.panelStatus.BringToFront();
                    }
                    else if(ls_nodeType == "수입" && accountType != "자산분류항목확인")
                    {
                        this.dw_list.DataWindowObject = "dw_noteincomeinput";
                        dw_list.ContextMenu = contextMenu2;
                        dw_list.Visible = true;
                        this.labelNotice.SendToBack();
                        dw_list.SetRedrawOn();
                        dw_list.Refresh();
                        //은행과 카드사 정보를 읽는다.
                        loadBankList();
                        this.panelStatus.Visible = true;
                        this.panelStatus.BringToFront();
                    }
                    else if(ls_nodeType == "통장")
                    {
                        // A 통장 node gets the bank layout even when it lies under the asset path,
                        // because this test does not check accountType.
                        this.dw_list.DataWindowObject = "dw_bankinput";
                        dw_list.ContextMenu = contextMenu2;
                        dw_list.Visible = true;
                        this.labelNotice.SendToBack();
                        dw_list.SetRedrawOn();
                        dw_list.Refresh();
                        //은행과 카드사 정보를 읽는다.
                        loadBankList();
                        oleDbConnection1.Close();
                        lole_Con = null;

                        this.loadDWBankList();

                        if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
                        {	lole_Con = oleDbConnection1;
                            lole_Con.Open();
                        }
                    }


                    // Runs even when no branch matched, in which case dw_list keeps whatever
                    // layout it already had.
                    dw_list.SetRedrawOn();
                    dw_list.Refresh();

                }






                //2009-11-23
                dw_list.ContextMenu = contextMenu2;

                //////////////////////////////////////
                //은행과 카드사 정보를 읽는다.
                if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
                {	lole_Con = oleDbConnection1;
                    // Makes sure the connection is open whichever branch ran above, because every
                    // later query uses oleDbConnection1.
                    lole_Con.Open();
                }


                //////////////////////////////////////
                //카드사 테이블을 읽어들인다.
                ls_sql = " select ";
                // Card IDs and memos fill ArrlistCard/ArrlistCardName in reader order. GetInt32
                // and GetString require those column types, or the read throws.
                ls_sql += "		cardID, cardMemo ";
                ls_sql += " from ";
                ls_sql += "		cardTable ";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);

                OleDbDataReader	lole_Rs;
                lole_Rs = oleDbCommand1.ExecuteReader();
                while(lole_Rs.Read())
                {
                    ArrlistCard.Add(lole_Rs.GetInt32(0));
                    ArrlistCardName.Add(lole_Rs.GetString(1));
                }
                lole_Rs.Close();
                oleDbCommand1.Dispose();

                //은행 테이블을 읽어들인다.
                ls_sql = " select ";
                // Fills the bank ID and name lists the same way. Both lists are built before any
                // rows are loaded, so each row loop can resolve names.
                ls_sql += "		bankID, bankName ";
                ls_sql += " from ";
                ls_sql += "		bankTable ";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                lole_Rs = oleDbCommand1.ExecuteReader();
                while(lole_Rs.Read())
                {
                    ArrlistAccount.Add(lole_Rs.GetInt32(0));
                    ArrlistAccountName.Add(lole_Rs.GetString(1));
                }
                lole_Rs.Close();
                oleDbCommand1.Dispose();


                //2009-03-21 월말 정산을 위해 쿼리를 수정
                //월말정산부분은 dw_list.SetFilter된 df_retrieve에서 직접 다시 검색하기로한다
                //선택한 분류항목 목록
                if(ls_nodeType != "통장" && this.is_selectedItem != "적금" && this.is_selectedItem != "펀드")
                {
                    // The 16 columns are read by position (0 to 15) in the loop below, so a change
                    // to this list must keep the GetXxx indexes in step.
                    ls_sql = " select ";
                    ls_sql += "		noteDate, noteDateDay, noteMemo, noteValue, payType, noteEval, noteID, payDate, payDateDay, bankID, payMonth, payPosition, cardID, acquaintance, n_share, notePhotoNo ";
                    ls_sql += "	from ";
                    ls_sql += "		noteDetail ";
                    ls_sql += "	where ";
                    ls_sql += "		nodeID = "+ il_selectedNode.ToString();

                    // The asset layout excludes rows whose payid is above zero.
                    if (dw_list.DataWindowObject == "dw_noteinput2")
                    { ls_sql += "		and payid <= 0 ";}


                    //읽을 기간이 정산일단위일경우
                    if(ii_readMonth == 1)
                    {
                        // ii_noteInputStandard 0 filters on the entry day, any other value on the
                        // pay day. Month and day strings are concatenated in SQL and compared as
                        // text against the yyyyMMdd bounds.
                        if(this.ii_noteInputStandard == 0)
                        {
                            ls_sql += "		and noteDate + noteDateDay between ? and ?";
                        }
                        else //10.09.06.추가
                        {
                            ls_sql += "		and payDate + payDateDay between ? and ?";
                        }
                        ls_fromDay = this.is_settleStartDay;
                        ls_toDay = this.is_settleToDay;
                    }
                    //지난 달 단위일경우
                    else if(ii_readMonth == 2)
                    {

                        // Moves the settle start back one month and clamps the day to that month's
                        // length. Month 1 becomes month 12 of the year before, and a start on day
                        // 31 of month 3 becomes the last day of month 2 (28 or 29). The end stays
                        // is_settleToDay, so this period covers about two settle periods.
                        int li_y		=System.Convert.ToInt32(is_settleStartDay.Substring(0, 4));
                        int li_m 	=System.Convert.ToInt32(is_settleStartDay.Substring(4, 2));
                        int li_d		=System.Convert.ToInt32(is_settleStartDay.Substring(6, 2));


                        li_m--;
                        if(li_m==0)	{ li_m=12; li_y--;}

                        if(DateTime.DaysInMonth(li_y, li_m) < li_d) li_d = DateTime.DaysInMonth(li_y, li_m);

                        string		ls_Y = li_y.ToString();
                        string		ls_M="";
                        string		ls_D="";
                        if(li_m > 9) ls_M = li_m.ToString();
                        else		 ls_M = "0"+li_m.ToString();

                        if(li_d > 9) ls_D = li_d.ToString();
                        else		 ls_D = "0"+li_d.ToString();

                        string ls_gDay = ls_Y + ls_M + ls_D;

                        if(this.ii_noteInputStandard == 0)
                        {
                            ls_sql += "		and noteDate + noteDateDay between ? and ?";
                        }
                        else
                        {
                            ls_sql += "		and payDate + payDateDay between ? and ?";
                        }
                        ls_fromDay = ls_gDay;
                        ls_toDay = this.is_settleToDay;
                    }
                    //최근 1년 단위일경우
                    else if(ii_readMonth == 3)
                    {
                        // The current calendar year is written into the SQL as literals. A year
                        // followed by "0000" and by "9999" brackets every day key of that year in
                        // text order. No parameters are used, so ls_fromDay stays null.
                        int li_y = DateTime.Now.Year;

                        if(this.ii_noteInputStandard == 0)
                        {
                            ls_sql += "		and noteDate + noteDateDay between '"+li_y.ToString()+"0000' and '"+li_y.ToString()+"9999'";
                        }
                        else
                        {
                            ls_sql += "		and payDate + payDateDay between '"+li_y.ToString()+"0000' and '"+li_y.ToString()+"9999'";
                        }




                    }


                    // Any other ii_readMonth value adds no date condition and loads every row of
                    // the node.
                    oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                    if(ls_fromDay != null)
                    {
                        // OleDb binds '?' placeholders by position, not by name, so the from day
                        // must be added before the to day.
                        oleDbCommand1.Parameters.AddWithValue("@fromDay", ls_fromDay);
                        oleDbCommand1.Parameters.AddWithValue("@toDay", ls_toDay);
                    }
                    OleDbDataReader	lole_Rs2;
                    lole_Rs2 = oleDbCommand1.ExecuteReader();

                    // ib_resetChk is true only while Reset runs. ib_retrieveChk stays true until
                    // loading and sorting end near the bottom of the method. Redraw stays off
                    // until then.
                    this.dw_list.SetRedrawOff();
                    this.ib_retrieveChk = true;
                    this.ib_resetChk = true;
                    dw_list.Reset();
                    this.ib_resetChk = false;

                    while(lole_Rs2.Read())
                    {
                        // InsertRow(0) appends a row after the last one and returns its row
                        // number, which every SetItem call below uses.
                        li_rtn = dw_list.InsertRow(0);
                        dw_list.SetItemString(li_rtn, "noteDate", lole_Rs2.GetString(0)+lole_Rs2.GetString(1));
                        // Characters 4–5 of noteDate are the month, so noteDate_short is month
                        // plus day. noteDate must therefore be at least six characters long.
                        dw_list.SetItemString(li_rtn, "noteDate_short", lole_Rs2.GetString(0).Substring(4, 2)+lole_Rs2.GetString(1));
                        dw_list.SetItemString(li_rtn, "noteMemo", lole_Rs2.GetString(2));
                        dw_list.SetItemDouble(li_rtn, "noteValue", lole_Rs2.GetInt32(3));

                        //2012-11-12 추가
                        if(dw_list.DataWindowObject == "dw_noteinput2")
                        {
                            // In the asset layout, pay types 2 and above count as outflow. For
                            // example, amount 5000 with pay type 3 gives realnotevalue -5000, and
                            // pay type 1 keeps 5000.
                            if(lole_Rs2.GetInt32(4) == 2 || lole_Rs2.GetInt32(4) > 2)	{
                                dw_list.SetItemDouble(li_rtn, "realnotevalue", -lole_Rs2.GetInt32(3));

                            }
                            else { dw_list.SetItemDouble(li_rtn, "realnotevalue", lole_Rs2.GetInt32(3));}



                        }






                        // The loaded amount, pay day and pay type are also stored in
                        // noteValue_original, o_payDate and o_notepay, next to the editable
                        // columns.
                        if(dw_list.DataWindowObject == "dw_noteinput" || dw_list.DataWindowObject == "dw_noteinput2")
                            dw_list.SetItemDouble(li_rtn, "noteValue_original", lole_Rs2.GetInt32(3));

                        dw_list.SetItemDouble(li_rtn, "noteEval", lole_Rs2.GetInt32(5));
                        dw_list.SetItemDouble(li_rtn, "notePay", lole_Rs2.GetInt32(4));
                        dw_list.SetItemDouble(li_rtn, "noteID", lole_Rs2.GetInt32(6));
                        // Every row loaded from the database starts with row_status "N".
                        dw_list.SetItemString(li_rtn, "row_status", "N");


                        //2008-07-23
                        //ii_noteInputStandard로 1이면 지불일 기준
                        //0이면 입력일 기준
                        dw_list.SetItemDouble(li_rtn, "bankID", lole_Rs2.GetInt32(9));
                        // A bankID of zero or less leaves bankname unset. A positive ID is looked
                        // up in ArrlistAccount, and the name comes from the same index in
                        // ArrlistAccountName.
                        if(lole_Rs2.GetInt32(9) > 0)
                        {
                            li_acind	=ArrlistAccount.IndexOf(lole_Rs2.GetInt32(9), 0);
                            li_acname = ArrlistAccountName[li_acind].ToString();
                            dw_list.SetItemString(li_rtn, "bankname", li_acname);
                        }

                        dw_list.SetItemString(li_rtn, "payDate", lole_Rs2.GetString(7)+lole_Rs2.GetString(8));
                        dw_list.SetItemString(li_rtn, "o_payDate", lole_Rs2.GetString(7)+lole_Rs2.GetString(8));

                        if(dw_list.DataWindowObject != "dw_bankinput")
                            dw_list.SetItemDouble(li_rtn, "o_notepay", lole_Rs2.GetInt32(4));

                        if(dw_list.DataWindowObject == "dw_noteinput" || dw_list.DataWindowObject == "dw_noteinput2")
                        {
                            // Same month-plus-day shortening as noteDate_short, applied to the pay
                            // day.
                            dw_list.SetItemString(li_rtn, "payDate_short", lole_Rs2.GetString(7).Substring(4, 2) + lole_Rs2.GetString(8));



                            dw_list.SetItemDouble(li_rtn, "cardid", lole_Rs2.GetInt32(12));
                            // A positive card ID is resolved to its cardMemo text through the
                            // parallel card lists.
                            if(lole_Rs2.GetInt32(12) > 0)
                            {
                                li_caind	=ArrlistCard.IndexOf(lole_Rs2.GetInt32(12), 0);
                                ls_caname = ArrlistCardName[li_caind].ToString();
                                dw_list.SetItemString(li_rtn, "cardname", ls_caname);
                            }
                        }


                        // Only pay types above 2 get a payMonthText label. The special payMonth
                        // codes -2, -1, -3 and 1 are tested first. Otherwise a positive
                        // payPosition gives "position / months" (position 3 of 12 shows "3 / 12"),
                        // and a position of zero gives the month count with "개월" (6 shows "6개월").
                        if(lole_Rs2.GetInt32(4) > 2)
                        {
                            if(lole_Rs2.GetInt32(10) == -2)
                            { dw_list.SetItemString(li_rtn, "payMonthText", "체크");}
                            else if(lole_Rs2.GetInt32(10) == -1)
                            { dw_list.SetItemString(li_rtn, "payMonthText", "직불");}
                            else if(lole_Rs2.GetInt32(10) == -3)
                            { dw_list.SetItemString(li_rtn, "payMonthText", "충전");}
                            else if(lole_Rs2.GetInt32(10) == 1)
                            { dw_list.SetItemString(li_rtn, "payMonthText", "일시불");}
                            //분할납부일경우
                            else if(lole_Rs2.GetInt32(11) > 0)
                            { dw_list.SetItemString(li_rtn, "payMonthText", lole_Rs2.GetInt32(11).ToString()+" / "+lole_Rs2.GetInt32(10));}
                            //할부일경우
                            else
                            {dw_list.SetItemString(li_rtn, "payMonthText", lole_Rs2.GetInt32(10)+"개월");}

                            // Pay type 5 overrides whichever label was chosen above.
                            if(lole_Rs2.GetInt32(4) == 5)
                            { dw_list.SetItemString(li_rtn, "payMonthText", "카드현금");}

                            //2009-11-12
                            //분할납부일경우의 순번을 저장.
                            if(dw_list.DataWindowObject != "dw_bankinput")
                                dw_list.SetItemDouble(li_rtn, "payPosition", lole_Rs2.GetInt32(11));

                            // The DataWindow column payType receives payMonth (reader column 10).
                            // The reader's payType column went to notePay above.
                            dw_list.SetItemDouble(li_rtn, "payType", lole_Rs2.GetInt32(10));
                        }



                        // For dw_noteinput both this block and the next one run, so acquaintance
                        // and notephotono are set twice. dw_noteinput2 gets no n_share, and
                        // dw_noteincomeinput gets no settle days.
                        if(dw_list.DataWindowObject == "dw_noteinput" || dw_list.DataWindowObject == "dw_noteinput2")
                        {
                            //2009-02-10 정산일 체크
                            //자신의 정산일에 따라서 지출/수입 가계부와 통장에 반영하도록
                            //2009-02-10 dw_list에 변수를 설정하고 데이터윈도우의 색상표시항목에 표시하면된다.
                            dw_list.SetItemString(li_rtn, "settleStartDay", is_settleStartDay);
                            dw_list.SetItemString(li_rtn, "settleToDay", is_settleToDay);

                            dw_list.SetItemDouble(li_rtn, "notephotono", lole_Rs2.GetInt32(15));
                            dw_list.SetItemString(li_rtn, "acquaintance", lole_Rs2.GetString(13));
                        }

                        if(dw_list.DataWindowObject == "dw_noteinput" || dw_list.DataWindowObject == "dw_noteincomeinput")
                        {
                            dw_list.SetItemString(li_rtn, "acquaintance",lole_Rs2.GetString(13));
                            dw_list.SetItemString(li_rtn, "n_share", lole_Rs2.GetString(14));
                            dw_list.SetItemDouble(li_rtn, "notephotono", lole_Rs2.GetInt32(15));
                        }

                    }
                    lole_Rs2.Close();
                }

                //적금이나 펀드인 경우 통장내역 읽어들이기
                else
                {
                    //2007-06-20
                    //개인은행저금관련설정을 코딩
                    //적금 항목을 읽는다.
                    ls_sql = " select ";
                    // The bank-side query reads bankDetail joined to its bankTable row, and the
                    // nine columns are read by position in the loop below.
                    ls_sql += "		detailData.bankID, detailData.bankDetailID, detailData.bankMemo, detailData.bankDate, detailData.bankWeek, detailData.bankMoney, detailData.bankDateDay, detailData.bankType, detailData.treeid ";
                    ls_sql += "	from ";
                    ls_sql += "		bankDetail detailData, bankTable bankData ";
                    ls_sql += "	where ";
                    ls_sql += "		detailData.bankid = bankData.bankid ";

                    // 적금 reads accounts of type 1 and 펀드 type 3. Anything else, which here means a
                    // 통장 node, reads types 0 and 2.
                    if(is_selectedItem == "적금")
                        ls_sql += "	and bankData.accountType = 1 ";
                    else if(is_selectedItem == "펀드")
                        ls_sql += "	and bankData.accountType = 3 ";
                    else
                        ls_sql += "	and (bankData.accountType = 0 or bankData.accountType = 2) ";

                    // Leaves out bank entries tied to a card or to a ledger row. For 적금/펀드, the
                    // ledger-linked ones are added from noteDetail further down.
                    ls_sql += "	and detailData.cardid < 1 ";
                    ls_sql += "	and detailData.treeid < 1 ";

                    ls_sql += "		and detailData.bankDate + detailData.bankDateDay between ? and ?";
                    // The settle period applies only when ii_readMonth is 1. Every other mode
                    // reads from the lowest possible key up to today's key in ls_thisMonth.
                    if(ii_readMonth == 1)
                    {
                        ls_fromDay = this.is_settleStartDay;
                        ls_toDay = this.is_settleToDay;
                    }
                    else
                    {
                        ls_fromDay = "00000000";
                        ls_toDay = ls_thisMonth;
                    }


                    oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                    oleDbCommand1.Parameters.AddWithValue("@fromDay", ls_fromDay);
                    oleDbCommand1.Parameters.AddWithValue("@toDay", ls_toDay);
                    OleDbDataReader	lole_Rs2;
                    lole_Rs2 = oleDbCommand1.ExecuteReader();

                    this.dw_list.SetRedrawOff();
                    this.ib_retrieveChk = true;
                    this.ib_resetChk = true;
                    dw_list.Reset();
                    this.ib_resetChk = false;

                    while(lole_Rs2.Read())
                    {
                        li_rtn = dw_list.InsertRow(0);
                        // Bank columns are mapped onto the ledger column names: bankDate +
                        // bankDateDay fill noteDate, bankMoney fills noteValue, and bankType fills
                        // notePay.
                        dw_list.SetItemString(li_rtn, "noteDate", lole_Rs2.GetString(3)+lole_Rs2.GetString(6));
                        dw_list.SetItemString(li_rtn, "noteDate_short", lole_Rs2.GetString(3).Substring(4, 2)+lole_Rs2.GetString(6));
                        dw_list.SetItemString(li_rtn, "noteMemo", lole_Rs2.GetString(2));
                        dw_list.SetItemDouble(li_rtn, "noteValue", lole_Rs2.GetInt32(5));
                        dw_list.SetItemDouble(li_rtn, "notePay", lole_Rs2.GetInt32(7));
                        dw_list.SetItemDouble(li_rtn, "bankdetailid", lole_Rs2.GetInt32(1));

                        dw_list.SetItemDouble(li_rtn, "bankid", lole_Rs2.GetInt32(0));
                        if(lole_Rs2.GetInt32(0) > 0)
                        {
                            li_acind	=ArrlistAccount.IndexOf(lole_Rs2.GetInt32(0), 0);
                            li_acname = ArrlistAccountName[li_acind].ToString();
                            dw_list.SetItemString(li_rtn, "bankname", li_acname);
                        }

                        // noteid takes bankDetail.treeid, which is below 1 for every row of this
                        // query.
                        dw_list.SetItemDouble(li_rtn, "noteid", lole_Rs2.GetInt32(8));
                        dw_list.SetItemString(li_rtn, "row_status", "N");
                    }
                    lole_Rs2.Close();
                }
                oleDbCommand1.Dispose();

                //적금이나 펀드인 경우 가계부에서 통장과 연결된 내역을 덧붙인다.
                if(this.is_selectedItem == "적금" || this.is_selectedItem == "펀드")
                {
                    // Adds the node's noteDetail rows that a bankDetail row points to through
                    // treeid. dw_list is not reset here, so these rows come after the bank rows.
                    ls_sql = " select ";
                    ls_sql += "		nd.noteDate, nd.noteDateDay, nd.noteMemo, nd.noteValue, nd.payType, nd.noteEval, nd.noteID, nd.payDate, nd.payDateDay, nd.bankID, nd.payMonth, nd.payPosition, nd.cardID, bd.bankdetailid ";
                    ls_sql += "	from ";
                    ls_sql += "		noteDetail nd, bankDetail bd ";
                    ls_sql += "	where ";
                    ls_sql += "		nd.nodeID = "+ il_selectedNode.ToString();
                    ls_sql += "		and nd.noteid = bd.treeid ";

                    // Cleared so that ii_readMonth values other than 1 and 2 run without a date
                    // filter or parameters.
                    ls_fromDay = null;
                    ls_toDay = null;

                    //읽을 기간이 정산일단위일경우
                    if(ii_readMonth == 1)
                    {
                        // This mode always filters on the entry day, whatever ii_noteInputStandard
                        // is set to.
                        ls_sql += "		and nd.noteDate + nd.noteDateDay between ? and ?";
                        ls_fromDay = this.is_settleStartDay;
                        ls_toDay = this.is_settleToDay;
                    }
                    //지난 달 단위일경우
                    else if(ii_readMonth == 2)
                    {
                        // Same one-month step back with day clamping as in the main note query
                        // above.
                        int li_y		=System.Convert.ToInt32(is_settleStartDay.Substring(0, 4));
                        int li_m 	=System.Convert.ToInt32(is_settleStartDay.Substring(4, 2));
                        int li_d		=System.Convert.ToInt32(is_settleStartDay.Substring(6, 2));

                        li_m--;
                        if(li_m==0)	{ li_m=12; li_y--;}

                        if(DateTime.DaysInMonth(li_y, li_m) < li_d) li_d = DateTime.DaysInMonth(li_y, li_m);

                        string ls_gDay = li_y.ToString();
                        if(li_m > 9) ls_gDay += li_m.ToString();
                        else		 ls_gDay += "0"+li_m.ToString();

                        if(li_d > 9) ls_gDay += li_d.ToString();
                        else		 ls_gDay += "0"+li_d.ToString();

                        if(this.ii_noteInputStandard == 0)
                            ls_sql += "		and nd.noteDate + nd.noteDateDay between ? and ?";
                        else
                            ls_sql += "		and nd.payDate + nd.payDateDay between ? and ?";
                        ls_fromDay = ls_gDay;
                        ls_toDay = this.is_settleToDay;
                    }

                    // Positional binding again: from day first, then to day.
                    oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                    if(ls_fromDay != null)
                    {
                        oleDbCommand1.Parameters.AddWithValue("@fromDay", ls_fromDay);
                        oleDbCommand1.Parameters.AddWithValue("@toDay", ls_toDay);
                    }
                    OleDbDataReader	lole_Rs3;
                    lole_Rs3 = oleDbCommand1.ExecuteReader();

                    this.dw_list.SetRedrawOff();
                    this.ib_retrieveChk = true;

                    while(lole_Rs3.Read())
                    {
                        li_rtn = dw_list.InsertRow(0);
                        dw_list.SetItemString(li_rtn, "noteDate", lole_Rs3.GetString(0)+lole_Rs3.GetString(1));
                        dw_list.SetItemString(li_rtn, "noteDate_short", lole_Rs3.GetString(0).Substring(4, 2)+lole_Rs3.GetString(1));
                        dw_list.SetItemString(li_rtn, "noteMemo", lole_Rs3.GetString(2));
                        dw_list.SetItemDouble(li_rtn, "noteValue", lole_Rs3.GetInt32(3));
                        dw_list.SetItemDouble(li_rtn, "notePay", lole_Rs3.GetInt32(4));
                        // bankdetailid comes from the joined bankDetail row, so the bank tie-break
                        // sort below also works for these rows.
                        dw_list.SetItemDouble(li_rtn, "bankdetailid", lole_Rs3.GetInt32(13));
                        dw_list.SetItemString(li_rtn, "row_status", "N");
                        dw_list.SetItemDouble(li_rtn, "noteID", lole_Rs3.GetInt32(6));

                        dw_list.SetItemDouble(li_rtn, "bankID", lole_Rs3.GetInt32(9));
                        if(lole_Rs3.GetInt32(9) > 0)
                        {
                            li_acind	=ArrlistAccount.IndexOf(lole_Rs3.GetInt32(9), 0);
                            li_acname = ArrlistAccountName[li_acind].ToString();
                            dw_list.SetItemString(li_rtn, "bankname", li_acname);
                        }
                    }
                    lole_Rs3.Close();
                }
                oleDbCommand1.Dispose();
                //////////////////////////////////////
                //2009-03-22 DB 연결해제
                oleDbConnection1.Close();
                lole_Con = null;




                // Row 1 is deselected before sorting and reselected after, so the highlight does
                // not stay on whatever row ends up elsewhere after the sort.
                if(dw_list.CurrentRow > 0)
                    dw_list.SelectRow(1, false);


                //2009-03-21 setSort()를 써서 처리하자
                //ii_sortType		을 체크해서 자료를 정렬한다.
                if(dw_list.RowCount > 0)
                {
                    //금액순
                    if(this.ii_sortType == 1)
                    {
                        // is_sortType is added after each column as its sort order, so both keys
                        // share one direction. Bank layouts and 적금/펀드 break ties on bankdetailid,
                        // the rest on noteid.
                        if(dw_list.DataWindowObject == "dw_bankinput"
                            || this.is_selectedItem == "적금"
                            || this.is_selectedItem == "펀드")
                            dw_list.SetSort("noteValue "+this.is_sortType+", bankdetailid "+this.is_sortType);
                        else
                            dw_list.SetSort("noteValue "+this.is_sortType+", noteid "+this.is_sortType);
                    }
                        //출처순
                    else if(this.ii_sortType == 2)
                    {
                        if(dw_list.DataWindowObject == "dw_bankinput"
                            || this.is_selectedItem == "적금"
                            || this.is_selectedItem == "펀드")
                            dw_list.SetSort("bankid "+this.is_sortType+", bankdetailid "+this.is_sortType);
                        else
                            dw_list.SetSort("bankid "+this.is_sortType+", noteid "+this.is_sortType);
                    }
                    //시간순
                    else if(this.ii_sortType == 3)
                    {
                        // This mode always breaks ties on noteid, even in the bank layouts.
                        dw_list.SetSort("noteDate "+this.is_sortType+", noteid "+this.is_sortType);
                    }
                    //역순
                    else if(this.ii_sortType == 4)
                    {
                        if(dw_list.DataWindowObject == "dw_bankinput"
                            || this.is_selectedItem == "적금"
                            || this.is_selectedItem == "펀드")
                            dw_list.SetSort("noteDate "+this.is_sortType+", bankdetailid "+this.is_sortType);
                        else
                            dw_list.SetSort("noteDate "+this.is_sortType+", noteid "+this.is_sortType);
                    }
                    //납부일순
                    else if(this.ii_sortType == 5)
                    {
                        //2007-06-20
                        //통장테이블에는 지불일에 대한 정보가 없다
                        if(dw_list.DataWindowObject == "dw_bankinput"
                            || this.is_selectedItem == "적금"
                            || this.is_selectedItem == "펀드")
                            dw_list.SetSort("payDate "+this.is_sortType+", bankdetailid "+this.is_sortType);
                        else
                            dw_list.SetSort("payDate "+this.is_sortType+", noteid "+this.is_sortType);
                    }
                    //내용순
                    else if(this.ii_sortType == 7)
                    {
                        if(dw_list.DataWindowObject == "dw_bankinput"
                            || this.is_selectedItem == "적금"
                            || this.is_selectedItem == "펀드")
                            dw_list.SetSort("noteMemo "+this.is_sortType+", bankdetailid "+this.is_sortType);
                        else
                            dw_list.SetSort("noteMemo "+this.is_sortType+", noteid "+this.is_sortType);
                    }
                    // For sort modes without a branch above, such as 6, no SetSort runs and Sort
                    // uses whatever criteria dw_list already has.
                    dw_list.Sort();

                    if(dw_list.CurrentRow > 0)
                    {
                        dw_list.SelectRow(1, true);
                        dw_list.SetRow(1);
                    }
                }

                dw_list.SetRedrawOn();
                dw_list.Refresh();
                ib_retrieveChk = false;
                // The notice view is hidden only when at least one row was loaded.
                if(dw_list.RowCount > 0) this.setDwNoticeView(false);
                else {
                    this.setDwNoticeView(true);
                }
                setToday();
                ib_retrieveChk = false;
            }
            //완료
            else
            {
                //2007-05-24
                //분류항목을 선택해 주세요. 부분 화면을 앞으로 가져온다.
                this.labelNotice.Text = "최하위 분류 항목 또는 자주 사용하는 분류 항목을 선택해주세요.";
                this.labelNotice.BringToFront();
            }


            dw_list.SetRedrawOn();
            dw_list.Refresh();

            // ls_nodeType is still empty when no node was selected, so that case also takes this
            // branch.
            if(ls_nodeType != "통장" && this.is_selectedItem != "적금" && this.is_selectedItem != "펀드")
            {
                this.showGraph();
                this.showStatus();

                this.showEvalGuide();

                // Whether panelEval is shown depends on the vertical position of
                // pictureBoxTreeDown. Below 400 pixels the panel is hidden.
                if(this.pictureBoxTreeDown.Location.Y < 400)
                    this.panelEval.Visible = true;
                else
                    this.panelEval.Visible = false;

                panelStatus.Visible = true;

                this.dw_bankList.Visible = false;
            }
            else
            {
                this.labelSubNotice.Visible = false;
                this.panelEval.Visible = false;
                this.panelStatus.Visible = false;

                // The bank list follows the same position rule that panelEval uses in the other
                // branch.
                if(this.pictureBoxTreeDown.Location.Y < 400)
                    this.dw_bankList.Visible = true;
                else
                    this.dw_bankList.Visible = false;
            }


            //메시지변경 처리
            if(this.ii_treeChild != 0)
            {
                this.labelNotice.Text = "최하위 분류 항목 또는 자주 사용하는 분류 항목을 선택해주세요.";
                this.labelNotice.BringToFront();

                this.setDwNoticeView(true);

                this.labelSubNotice.Text = "      ["+this.is_selectedItem+"] 의 하위 항목에서 입력이 가능합니다.";
                this.labelSubNotice.Visible = true;
                this.labelSubNotice.ImageIndex = this.treeView1.SelectedNode.SelectedImageIndex;

            }

            // Runs last, so with no rows this text replaces any notice set above, including the
            // ii_treeChild message.
            if(dw_list.RowCount > 0)
            {
                dw_list.SetColumn("notevalue");
            }
            //2013-02-18
            //읽어들인 자료가 없다면 자료없음 메시지를 보이도록 함.
            else
            {
                this.labelNotice.Text = "[새로운 자료 등록] 버튼을 클릭하여 자료를 입력해주십시오.";
                this.labelNotice.BringToFront();
            }







        }

        /// <summary>
        /// Sets the February entry (index 1) of the shared _info_month table for year y using the
        /// Gregorian rule. For example, 2023 is not divisible by 4 and 1900 is a century not
        /// divisible by 400, so both keep 28, while 2024 and 2000 get 29. The value changes state
        /// shared by every caller.
        /// </summary>
        private static void febdays(int y)
        {
            _info_month[1]=28;

            if ((y % 4)!=0 ||(((y % 100)==0) && ((y % 400)!=0)))
                return;
            _info_month[1]=29;
        }

    }

}
