using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;


namespace mideNix
{
	public partial class uc_autoCard : System.Windows.Forms.UserControl
	{
        private void aniMoveReset()
        {
            pictureBoxStep1.Visible = false;
            pictureBoxStep2.Visible = false;
            pictureBoxStep3.Visible = false;
            pictureBoxStep4.Visible = false;
            pictureBoxStep5.Visible = false;
            pictureBoxStep6.Visible = false;
            pictureBoxStep7.Visible = false;
            pictureBoxStep8.Visible = false;
            pictureBoxStep9.Visible = false;
            pictureBoxStep10.Visible = false;
            pictureBoxStep11.Visible = false;
            pictureBoxStep12.Visible = false;
            pictureBoxStep1.Visible = true;
        }

        private void aniMove(int ai_index)
        {
            pictureBoxStep1.Visible = false;
            pictureBoxStep2.Visible = false;
            pictureBoxStep3.Visible = false;
            pictureBoxStep4.Visible = false;
            pictureBoxStep5.Visible = false;
            pictureBoxStep6.Visible = false;
            pictureBoxStep7.Visible = false;
            pictureBoxStep8.Visible = false;
            pictureBoxStep9.Visible = false;
            pictureBoxStep10.Visible = false;
            pictureBoxStep11.Visible = false;
            pictureBoxStep12.Visible = false;

            switch(ai_index)
            {
                case 1 :
                    pictureBoxStep1.Visible = true;
                    break;
                case 2 :
                    pictureBoxStep2.Visible = true;
                    break;
                case 3 :
                    pictureBoxStep3.Visible = true;
                    break;
                case 4 :
                    pictureBoxStep4.Visible = true;
                    break;
                case 5 :
                    pictureBoxStep5.Visible = true;
                    break;
                case 6 :
                    pictureBoxStep6.Visible = true;
                    break;
                case 7 :
                    pictureBoxStep7.Visible = true;
                    break;
                case 8 :
                    pictureBoxStep8.Visible = true;
                    break;
                case 9 :
                    pictureBoxStep9.Visible = true;
                    break;
                case 10 :
                    pictureBoxStep10.Visible = true;
                    break;
                case 11 :
                    pictureBoxStep11.Visible = true;
                    break;
                case 12 :
                    pictureBoxStep12.Visible = true;
                    break;
                default :
                    break;
            }

        }

        private void labelSave_Click(object sender, System.EventArgs e)
        {
            saveNote();
        }

        private void deletePreviousCardData()
        {
            dw_list.AcceptText();

            string ls_sql = "";
            int li_cnt = 0;

            if (oleDbConnection2.State == ConnectionState.Closed)
            {
                oleDbConnection2.Open();
            }

            for (int ii_row = 1; ii_row < dw_list.RowCount + 1; ii_row++)
            {
                if ( !dw_list.IsItemNull(ii_row, "sn") && !dw_list.GetItemString(ii_row, "sn").Trim().Equals(""))
                {
                    ls_sql = " select ";
                    ls_sql += "		count(*) ";
                    ls_sql += "	from ";
                    ls_sql += "		cardHistoryTable ";
                    ls_sql += "	where ";
                    ls_sql += "		sn  = @sn";

                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);
                    oleDbCommand1.Parameters.Add("@sn", dw_list.GetItemString(ii_row, "sn"));

                    try
                    {
                        li_cnt = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString().Trim());
                    }
                    catch (System.Exception)
                    {
                        li_cnt = 0;
                    }

                    oleDbCommand1.Dispose();

                    if (li_cnt > 0)
                    {
                        dw_list.DeleteRow(ii_row);
                        ii_row--;
                    }
                }
            }

            oleDbConnection2.Close();
        }


        private void calculPayDate()
        {
            string ls_sql = "";

            int li_year = 0;
            int li_month = 0;
            int li_day = 0;

            string ls_datetmp = "";
            string ls_datetmp2 = "";

            int li_moneyDay = 0;



            dw_list.AcceptText();

            if (oleDbConnection2.State == ConnectionState.Closed)
            {
                oleDbConnection2.Open();
            }

            ls_sql = " select ";
            ls_sql += "		cardType ";
            ls_sql += "	from ";
            ls_sql += "		cardTable ";
            ls_sql += "	where ";
            ls_sql += "		cardId = " + ii_cardID.ToString();

            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);
            string ls_cardType = oleDbCommand1.ExecuteScalar().ToString().Trim();
            oleDbCommand1.Dispose();

            int li_notetype = 0;

		    for (int ii_row = 1; ii_row < dw_list.RowCount + 1; ii_row++)
		    {
                if (dw_list.GetItemString(ii_row, "paydate").Trim() == "" || dw_list.GetItemString(ii_row, "paydate").Length != 8)
                {
                    li_notetype = System.Convert.ToInt32(dw_list.GetItemDouble(ii_row, "notetype"));

                    ls_datetmp = dw_list.GetItemString(ii_row, "notedate");

                    if (!ls_cardType.Equals("2"))
                    {
                        ls_datetmp = ls_datetmp;
                    }
                    else
                    {

                        ls_sql = " select ";
                        if (li_notetype < 5)
                        {
                            ls_sql += "		cardType, bankID, cardPayDay, cardDateFrom, cardDateTo, cardCompany ";
                        }
                        else
                        {
                            ls_sql += "		cardType, bankID, cardPayDay, cardCashFrom, cardCashTo, cardCompany ";
                        }
                        ls_sql += "	from ";
                        ls_sql += "		cardTable ";
                        ls_sql += "	where ";
                        ls_sql += "		cardid = " + ii_cardID.ToString();

                        oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);

                        OleDbDataReader dbReader = oleDbCommand1.ExecuteReader();
                        int li_tmpPayday = 0;
                        int li_tmpYear = 0;
                        int li_tmpMonth = 0;
                        int li_tmpIndex = 0;
                        int li_tmpToMonthFlag = 0;
                        long ll_dateEnd = 0;

                        while (dbReader.Read())
                        {
                            int li_cardType = dbReader.GetInt32(0);
                            int li_bankID = dbReader.GetInt32(1);

                            if (li_cardType == 2)
                            {
                                if (dbReader.GetInt32(5) != 10)
                                {
                                    li_tmpPayday = System.Convert.ToInt32(dbReader.GetString(2));

                                    ll_dateEnd = System.Convert.ToInt64(dbReader.GetString(3).Substring(1, 2));
                                    System.Convert.ToInt64(dbReader.GetString(4).Substring(1, 2));
                                    li_moneyDay = System.Convert.ToInt32(dbReader.GetString(4).Substring(0, 1));
                                }
                                else
                                {
                                    li_tmpPayday = System.Convert.ToInt32(dbReader.GetString(2));

                                    if (li_tmpPayday > 15)
                                    {
                                        ll_dateEnd = System.Convert.ToInt64(dbReader.GetString(3).Substring(1, 2));
                                        System.Convert.ToInt64(dbReader.GetString(4).Substring(1, 2));
                                        li_moneyDay = System.Convert.ToInt32(dbReader.GetString(4).Substring(0, 1));
                                    }
                                    else
                                    {
                                        //매월15일 이전
                                       li_tmpIndex = System.Convert.ToInt32(li_tmpPayday) - 16;

                                        li_tmpYear = System.DateTime.Now.Year;
                                        li_tmpMonth = System.DateTime.Now.Month - 2;

                                        if (li_tmpMonth == -1)
                                        {
                                            li_tmpYear = li_tmpYear - 1;
                                            li_tmpMonth = 11;
                                        }

                                        if (li_tmpMonth == 0)
                                        {
                                            li_tmpMonth = 12;
                                            li_tmpYear = li_tmpYear - 1;
                                        }

                                        ll_dateEnd = System.DateTime.DaysInMonth(li_tmpYear, li_tmpMonth);

                                        ll_dateEnd = ll_dateEnd + li_tmpIndex;

                                        //실제 터미널에서 사용되는거는 -2가 같은달, -1이 다음달이다.
                                        //여기서는 또... +1일 다음달, 0이 같은달이니.. 이점 착오가없도록 해야한다.
                                        li_tmpIndex = System.Convert.ToInt32(li_tmpPayday) - 17;
                                        li_tmpYear = System.DateTime.Now.Year;
                                        li_tmpMonth = System.DateTime.Now.Month - 1;

                                        if (li_tmpMonth == 0)
                                        {
                                            li_tmpYear = li_tmpYear - 1;
                                            li_tmpMonth = 12;
                                        }

                                        int li_test = System.DateTime.DaysInMonth(li_tmpYear, li_tmpMonth) + li_tmpIndex;

                                        li_moneyDay = 1;
                                    }
                                }
                            }
                        }

                        dbReader.Close();
                        oleDbCommand1.Dispose();

                        ls_datetmp = ls_datetmp.Replace("\"", "").Replace(" ", "").Trim();

                        try
                        {
                            li_year = System.Convert.ToInt32(ls_datetmp.Substring(0, 4));
                            li_month = System.Convert.ToInt32(ls_datetmp.Substring(4, 2));
                            li_day = System.Convert.ToInt32(ls_datetmp.Substring(6, 2));
                        }
                        catch (System.Exception)
                        {
                        }

                        if (ll_dateEnd > 1)
                        {
                            if (li_day >= ll_dateEnd)    //결재일이 월 마감일을 넘는다면...
                            {
                                if (li_moneyDay == 0)   //당월청구
                                {
                                    li_month = li_month + 2; //두 달 증가 (결재일은 마감일 +1)
                                }
                                else if (li_moneyDay == 1)  //익월청구
                                {
                                    li_month = li_month + 2; //두 달 증가
                                }
                                else    // 다다음달
                                {
                                    li_month = li_month + 1; //한 달 증가 (벌써 한달 증가되있으므로)
                                }
                            }
                            else
                            {
                                if (li_moneyDay == 0)   //당월청구
                                {
                                    li_month = li_month + 2; //두 달 증가 (결재일은 마감일 +1)
                                }
                                else if (li_moneyDay == 1)  //익월청구
                                {
                                    li_month = li_month + 1;    //한 달 증가
                                }
                            }
                        }
                        else
                        {
                            if (li_moneyDay == 0)   //당월청구
                            {
                                li_month = li_month + 2; //두 달 증가 (결재일은 마감일 +1)
                            }
                            else if (li_moneyDay == 1)  //익월청구
                            {
                                li_month = li_month + 1;    //한 달 증가
                            }
                        }

                        if (li_month == 13)
                        {
                            li_month = 1;
                            li_year++;
                        }

						if (li_month == 14)
						{
							li_month = 2;
							li_year = li_year + 1;
						}

                        ls_datetmp = li_year.ToString();

                        if (li_month < 10)
                        {
                            ls_datetmp = ls_datetmp + "0" + li_month.ToString();
                        }
                        else
                        {
                            ls_datetmp = ls_datetmp + li_month.ToString();
                        }

                        if (li_tmpPayday < 10)
                        {
                            ls_datetmp = ls_datetmp + "0" + li_tmpPayday.ToString();
                        }
                        else
                        {
                            ls_datetmp = ls_datetmp + li_tmpPayday.ToString();
                        }


                        ls_datetmp = this.checkDateByHoliday(ls_datetmp);
                    }

                    dw_list.SetItemString(ii_row, "paydate", ls_datetmp);
                }
            }

            oleDbConnection2.Close();
        }

		private void saveNote()
		{
            string ls_sql = "";
            int li_sn = 0;
            string ls_datetmp = "";
            double ld_datetmp = 0;
            double ld_datetmp2 = 0;
            long ll_noteID = 0;

            string ls_cardCompany = " ";

            string ls_cardMemo = "";

            DateTime ldt_date = new DateTime();
            DateTime ldt_date2;

            int li_year = 0;
            int li_month = 0;
            int li_day = 0;

            long ll_bankDetailId = 0;
            long ll_noteRealMoney = 0;
            long ll_bankID = 0;
            string ls_acquaintance = " ";

            dw_list.AcceptText();

            if (dw_list.RowCount == 0)
            {
                MessageBox.Show("저장할 자료가 없습니다.", "확인", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                return;
            }

            for (int ii_row = 1; ii_row < dw_list.RowCount + 1; ii_row++)
            {
                if (dw_list.GetItemString(ii_row, "savechk") != "N")
                {
                    li_sn++;

                    if (dw_list.IsItemNull(ii_row, "treeid"))
                    {
                        ls_datetmp = dw_list.GetItemString(ii_row, "notedate");
                        ls_datetmp = ls_datetmp.Substring(0,4) + "/" + ls_datetmp.Substring(4, 2) + "/" + ls_datetmp.Substring(6, 2);

                        MessageBox.Show("[" + ls_datetmp + "] 일자에 분류 항목을 설정하지않은 내역이 있습니다.", "확인", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (dw_list.GetItemString(ii_row, "acquaintance").IndexOf("'") > 0)
                    {
                        MessageBox.Show("구입처에는 작음 따옴표(')를 입력하지마십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (dw_list.GetItemString(ii_row, "notememo").IndexOf("'") > 0)
                    {
                        MessageBox.Show("상세설명에는 작음 따옴표(')를 입력하지마십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (dw_list.GetItemString(ii_row, "monthChk") == "N")
                    {
                        if (dw_list.GetItemDouble(ii_row, "paytype") == 0 || dw_list.GetItemDouble(ii_row, "payposition") == 0)
                        {
                            ls_datetmp = dw_list.GetItemString(ii_row, "notedate");
                            ls_datetmp = ls_datetmp.Substring(0, 4) + "/" + ls_datetmp.Substring(4, 2) + "/" + ls_datetmp.Substring(6, 2);

                             MessageBox.Show("[" + ls_datetmp + "] 일자에 할부 개월수가 올바르지 않게 입력된 내역이 있습니다." +
                                 "\r\n\r\n해당 카드사의 엑셀 파일에 할부 개월수에 대한 자료가 없습니다." +
                                 "\r\n\r\n해당 자료의 개월수를 클릭하여 할부 개월수를 설정해주십시오." + 
                                 "\r\n\r\n\r\n예) 3 개월 할부 중 1 회차 : 03/01 로 개월 수 설정", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                            return;
                        }
                    }
                }
            }


            if (li_sn == 0)
            {
                if (MessageBox.Show("등록 체크된 자료가 없습니다." +
                            "\r\n\r\n가계부에 등록없이 진행하시겠습니까 ?",
                            "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                {
                    return;
                }
            }


            if (oleDbConnection2.State == ConnectionState.Closed)
            {
                oleDbConnection2.Open();
            }



            ls_sql = " select ";
            ls_sql += "		cardType ";
            ls_sql += "	from ";
            ls_sql += "		cardTable ";
            ls_sql += "	where ";
            ls_sql += "		cardId = " + ii_cardID.ToString();

            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);
            string ls_cardType = oleDbCommand1.ExecuteScalar().ToString().Trim();
            oleDbCommand1.Dispose();


            for (int ii_row = 1; ii_row < dw_list.RowCount + 1; ii_row++)
            {
                if (dw_list.IsItemNull(ii_row, "acquaintance"))
                {
                    ls_acquaintance = " ";
                }
                else
                {
                    ls_acquaintance = dw_list.GetItemString(ii_row, "acquaintance").Replace("'", "").Trim();
                }

                if (ls_acquaintance == "")
                {
                    ls_acquaintance = " ";
                }

                ls_sql = " insert into cardHistoryTable ";
                ls_sql += "		(sn) ";
                ls_sql += " values ";
                ls_sql += "		(@sn) ";

                oleDbCommand2 = new OleDbCommand(ls_sql, oleDbConnection2);
                oleDbCommand2.Parameters.Add("@sn", dw_list.GetItemString(ii_row, "sn"));

                try
                {
                    oleDbCommand2.ExecuteNonQuery();
                }
                catch (System.Exception)
                {
                }

                oleDbCommand2.Dispose();

                if (dw_list.GetItemString(ii_row, "savechk") != "N")
                {
                    dw_list.GetItemString(ii_row, "notedate");
                    dw_list.GetItemString(ii_row, "payDate");

                    if (dw_list.GetItemDouble(ii_row, "notetype") < 6)
                    {
                        ls_sql = " insert ";
                        ls_sql += "	into noteDetail ";
                        ls_sql += "		(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, cardID, payMonth, payPosition, noteMemoAuto, acquaintance) ";
                        ls_sql += "	values ";
                        ls_sql += "		(@nodeID, @noteMemo, @noteDate, @noteValue, @payType, @payID, @noteDateDay, @noteEval, @payDate, @payDateDay, @noteWeek, @cardID, @payMonth, @payPosition, @noteMemoAuto, @acquaintance) ";

                        oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);

                        oleDbCommand1.Parameters.Add("@nodeID", dw_list.GetItemDouble(ii_row, "treeid"));

                        if (dw_list.GetItemString(ii_row, "noteMemo").Trim() != "")
                        {
                            oleDbCommand1.Parameters.Add("@noteMemo", dw_list.GetItemString(ii_row, "noteMemo"));
                        }
                        else
                        {
                            oleDbCommand1.Parameters.Add("@noteMemo", " ");
                        }

                        oleDbCommand1.Parameters.Add("@noteDate", dw_list.GetItemString(ii_row, "noteDate").Substring(0, 6));
                        oleDbCommand1.Parameters.Add("@noteValue", dw_list.GetItemDouble(ii_row, "notemoney"));

                        ld_datetmp = 3; //카드사용금
                        oleDbCommand1.Parameters.Add("@payType", dw_list.GetItemDouble(ii_row, "notetype"));
                        ld_datetmp = 0; //이체id는 그냥 바로넣질않음으로 0
                        oleDbCommand1.Parameters.Add("@payID", ld_datetmp);
                        oleDbCommand1.Parameters.Add("@noteDateDay", dw_list.GetItemString(ii_row, "noteDate").Substring(6, 2));
                        oleDbCommand1.Parameters.Add("@noteEval", dw_list.GetItemDouble(ii_row, "noteEval"));

                        oleDbCommand1.Parameters.Add("@payDate", dw_list.GetItemString(ii_row, "payDate").Substring(0, 6));
                        oleDbCommand1.Parameters.Add("@payDateDay", dw_list.GetItemString(ii_row, "payDate").Substring(6, 2));

                        oleDbCommand1.Parameters.Add("@noteWeek", this.getWeek(ldt_date.DayOfWeek.ToString()).ToString());
                        oleDbCommand1.Parameters.Add("@cardID", this.ii_cardID);

                        ld_datetmp = 1; //자동가계부입력여부

                        if (dw_list.GetItemDouble(ii_row, "payType") == 0 && dw_list.GetItemDouble(ii_row, "payposition") == 0)
                        {
                            oleDbCommand1.Parameters.Add("@payMonth", ld_datetmp);
                            oleDbCommand1.Parameters.Add("@payPosition", ld_datetmp);
                        }
                        else
                        {
                            oleDbCommand1.Parameters.Add("@payMonth", dw_list.GetItemDouble(ii_row, "payType"));
                            oleDbCommand1.Parameters.Add("@payPosition", dw_list.GetItemDouble(ii_row, "payposition"));
                        }

                        oleDbCommand1.Parameters.Add("@noteMemoAuto", ld_datetmp);
                        ld_datetmp = 0; 

                        oleDbCommand1.Parameters.Add("@acquaintance", ls_acquaintance);

                        try
                        {
                            oleDbCommand1.ExecuteNonQuery();
                        }
                        catch (System.Exception exp)
                        {
                            MessageBox.Show(exp.Message);
                        }

                        oleDbCommand1.Dispose();

                        ls_sql = " select ";
                        ls_sql += "		max(noteID) ";
                        ls_sql += "	from ";
                        ls_sql += "		noteDetail";



                        oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);
                        ll_noteID = System.Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
                        oleDbCommand1.Dispose();



                        ls_sql = " select ";
                        ls_sql += "		bankid ";
                        ls_sql += "	from ";
                        ls_sql += "		cardTable ";
                        ls_sql += "	where ";
                        ls_sql += "		cardid = " + ii_cardID.ToString();

                        oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);
                        ll_bankID = System.Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
                        oleDbCommand1.Dispose();


                        ls_sql = " select ";
                        ls_sql += "		bankDetailID ";
                        ls_sql += "	from ";
                        ls_sql += "		bankDetail ";
                        ls_sql += "	where ";
                        ls_sql += "		cardid = " + ii_cardID.ToString();
						ls_sql += "		and bankDateDay = @bankDateDay";
						ls_sql += "		and bankDate = @bankDate";


                        oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);
                        oleDbCommand1.Parameters.Add("@bankDateDay", dw_list.GetItemString(ii_row, "payDate").Substring(6, 2));
                        oleDbCommand1.Parameters.Add("@bankDate", dw_list.GetItemString(ii_row, "payDate").Substring(0, 6));

                        OleDbDataReader dbReader = oleDbCommand1.ExecuteReader();

                        ls_datetmp = "";

                        while (dbReader.Read())
                        {
                            ls_datetmp = dbReader.GetInt32(0).ToString();
                        }

						dbReader.Close();
                        oleDbCommand1.Dispose();
						

                        if (ls_datetmp.Trim() == "")
                        {
                            ll_bankDetailId = -99;
                        }
                        else
                        {
                            ll_bankDetailId = System.Convert.ToInt64(ls_datetmp);
                        }

                        if (ls_cardType == "1")
                        {
                            ll_bankDetailId = -1;
                        }

                        if (ls_cardType == "0")
                        {
                            ll_bankDetailId = -2;
                        }


                        ls_sql = " select ";
                        ls_sql += "		cardMemo ";
                        ls_sql += "	from ";
                        ls_sql += "		cardTable ";
                        ls_sql += "	where ";
                        ls_sql += "		cardid = " + ii_cardID.ToString();


                        oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);
                        ls_cardMemo = oleDbCommand1.ExecuteScalar().ToString();
                        oleDbCommand1.Dispose();

                        li_year = System.Convert.ToInt32(dw_list.GetItemString(ii_row, "paydate").Substring(0, 4));
                        li_month = System.Convert.ToInt32(dw_list.GetItemString(ii_row, "paydate").Substring(4, 2));
                        li_day = System.Convert.ToInt32(dw_list.GetItemString(ii_row, "paydate").Substring(6, 2));

                        ldt_date2 = new System.DateTime(li_year, li_month, li_day);


                        // 카드이체 처리
                        if (ll_bankDetailId < 0 )
                        {
                            ls_sql = " insert ";
                            ls_sql += "	into bankDetail ";
                            ls_sql += "		(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID, cardid) ";
                            ls_sql += "	values ";
                            ls_sql += "		(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID, cardid) ";

                            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);

                            oleDbCommand1.Parameters.Add("@bankID", ll_bankID);
                            oleDbCommand1.Parameters.Add("@bankDate", dw_list.GetItemString(ii_row, "payDate").Substring(0, 6));
                            oleDbCommand1.Parameters.Add("@bankWeek", this.getWeek(ldt_date2.DayOfWeek.ToString()).ToString());
                            oleDbCommand1.Parameters.Add("@bankMoney", dw_list.GetItemDouble(ii_row, "noteMoney"));

                            oleDbCommand1.Parameters.Add("@bankType", 2);

							if (ls_cardType == "0")	//직불카드
							{
                                ls_datetmp = "[직불카드]";
							}
							else if (ls_cardType == "1")	//체크카드
							{
                                ls_datetmp = "[체크카드]";
							}
							else
							{	//신용카드
                                ls_datetmp = "[신용카드]";
							}

							ls_datetmp = ls_datetmp + " <" + ls_cardMemo + "> 결제금";

                            oleDbCommand1.Parameters.Add("@bankMemo", ls_datetmp);
                            oleDbCommand1.Parameters.Add("@bankDateDay", dw_list.GetItemString(ii_row, "payDate").Substring(6, 2));
							if (ls_cardType != "2")
							{
								oleDbCommand1.Parameters.Add("@treeID", ll_noteID);
							}
							else
							{
								oleDbCommand1.Parameters.Add("@treeID", -1);
							}
                            oleDbCommand1.Parameters.Add("@cardid", this.ii_cardID);

                            oleDbCommand1.ExecuteNonQuery();
                            oleDbCommand1.Dispose();
                        }
                        else
                        {
                            // 같은 일자에 카드 결제한 값이 있다면...(ll_bankDetailId > 0)
                            ll_noteRealMoney = System.Convert.ToInt64(dw_list.GetItemDouble(ii_row, "noteMoney"));

                            ls_sql = " update ";
                            ls_sql += "		bankDetail ";
                            ls_sql += " set ";
                            ls_sql += "		bankMoney = bankMoney + " + ll_noteRealMoney.ToString();
                            ls_sql += "	where ";
                            ls_sql += "		bankDetailID = " + ll_bankDetailId.ToString();


                            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);

                            oleDbCommand1.ExecuteNonQuery();
                            oleDbCommand1.Dispose();
                        }



						// 구입처 데이터 넣기
						if (this.checkBoxSaveAcquaintance.Checked)
						{
							ls_sql = " select ";
							ls_sql += "		count(*) ";
							ls_sql += "	from ";
							ls_sql += "		acquaintanceTable ";
							ls_sql += "	where ";
							ls_sql += "		acquaintance = @acquaintance ";

							oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);
							oleDbCommand1.Parameters.Add("@acquaintance", ls_acquaintance);

							int li_test = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString().Trim());
							oleDbCommand1.Dispose();

							if (li_test == 0)
							{
								ls_sql = " insert into acquaintanceTable ";
								ls_sql += "		(acquaintance) ";
								ls_sql += "	values ";
								ls_sql += "		(@acquaintance) ";

								oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);
								oleDbCommand1.Parameters.Add("@acquaintance", ls_acquaintance);
								oleDbCommand1.ExecuteNonQuery();
								oleDbCommand1.Dispose();
							}
						}
                    }
                    else
                    {
                        ls_sql = " insert ";
                        ls_sql += "	into noteDetail ";
                        ls_sql += "		(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, cardID, payMonth, payPosition, noteMemoAuto, acquaintance) ";
                        ls_sql += "	values ";
                        ls_sql += "		(@nodeID, @noteMemo, @noteDate, @noteValue, @payType, @payID, @noteDateDay, @noteEval, @payDate, @payDateDay, @noteWeek, @cardID, @payMonth, @payPosition, @noteMemoAuto, @acquaintance) ";


                        oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);

                        oleDbCommand1.Parameters.Add("@nodeID", dw_list.GetItemDouble(ii_row, "treeid"));

                        if (dw_list.GetItemString(ii_row, "noteMemo").Trim() != "")
                        {
                            oleDbCommand1.Parameters.Add("@noteMemo", dw_list.GetItemString(ii_row, "noteMemo"));
                        }
                        else
                        {
                            oleDbCommand1.Parameters.Add("@noteMemo", ls_datetmp);
                        }

                        oleDbCommand1.Parameters.Add("@noteDate", dw_list.GetItemString(ii_row, "noteDate").Substring(0, 6));
                        oleDbCommand1.Parameters.Add("@noteValue", dw_list.GetItemDouble(ii_row, "notemoney"));
                        oleDbCommand1.Parameters.Add("@payType", dw_list.GetItemDouble(ii_row, "notetype"));
                        ld_datetmp = 0;
                        oleDbCommand1.Parameters.Add("@payID", ld_datetmp);

                        oleDbCommand1.Parameters.Add("@noteDateDay", dw_list.GetItemString(ii_row, "noteDate").Substring(6, 2));
                        oleDbCommand1.Parameters.Add("@noteEval", dw_list.GetItemDouble(ii_row, "noteEval"));

                        oleDbCommand1.Parameters.Add("@payDate", dw_list.GetItemString(ii_row, "payDate").Substring(0, 6));
                        oleDbCommand1.Parameters.Add("@payDateDay", dw_list.GetItemString(ii_row, "payDate").Substring(6, 2));

                        oleDbCommand1.Parameters.Add("@noteWeek", this.getWeek(ldt_date.DayOfWeek.ToString()).ToString());
                        oleDbCommand1.Parameters.Add("@cardID", this.ii_cardID);

                        ld_datetmp = -3;    //default 값

                        oleDbCommand1.Parameters.Add("@payMonth", ld_datetmp);
                        ld_datetmp = 1;    //default 값
                        oleDbCommand1.Parameters.Add("@payPosition", dw_list.GetItemDouble(ii_row, "payposition"));
                        ld_datetmp2 = 1;
                        oleDbCommand1.Parameters.Add("@noteMemoAuto", ld_datetmp2);
                        ld_datetmp2 = 0;
                        oleDbCommand1.Parameters.Add("@acquaintance", ls_acquaintance);

                        try
                        {
                            oleDbCommand1.ExecuteNonQuery();
                        }
                        catch (System.Exception exp)
                        {
                            MessageBox.Show(exp.Message);
                        }

                        oleDbCommand1.Dispose();
                    }
                }
            }

            oleDbConnection2.Close();

            if (makeUCmainStatus != null)
            {
                makeUCmainStatus(this, null);
            }

            if (li_sn == 0)
            {
                MessageBox.Show("가계부에 저장된 내용은 없으며, 중복 자료를 위한 체크 영역만 저장되었습니다." +
                    "\r\n\r\n[확인] 버튼을 누르시면 현재 화면을 초기화합니다." , "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                MessageBox.Show("등록 체크된 내용들을 가계부로 저장하였습니다." +
                    "\r\n\r\n[확인] 버튼을 누르시면 현재 화면을 초기화합니다." , "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }


            dw_list.Reset();    //창을 닫지말고, 그냥 화면만 리셋시키는 방식으로..
        }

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

        private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
            if (uc_itemTree1.Visible)
            {
                MessageBox.Show("바꾸시려는 분류 항목을 우선 지정해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                return;
            }

            if ((e.CurrentRowNumber < dw_list.RowCount + 1) && e.CurrentRowNumber > 0 && dw_list.RowCount > 0)
            {
                dw_list.SelectRow(e.CurrentRowNumber, false);
            }

            if ((e.NewRowNumber > 0) && (dw_list.RowCount > 0))
            {
                dw_list.SelectRow(e.NewRowNumber, true);
            }
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            ii_tick++;

            if (ii_tick > 12)
            {
                ii_tick = 1;
            }

            this.aniMove(ii_tick);	
        }

        private void pictureBoxStep1_Click(object sender, System.EventArgs e)
        {

        }

        private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
        {
                dw_client_mini.Visible = false;

            if (e.ColumnName == "acquaintance")
            {
                this.loadAcquaintance();				
            }

            if (e.ColumnName == "paymonthtext")
            {
                // 카드사 엑셀에서 설정이 안되어있는 부분은 클릭하더라도 무시하기...

                dw_list.Focus();

                dw_list.SetColumn("noteeval");
                
                if (dw_list.GetItemString(e.RowNumber, "monthChk") == "Y")
                {
                    return;
                }


                FormSetCardMonths setCardMonths = new FormSetCardMonths();

                setCardMonths.ShowDialog();

                if (setCardMonths.getApplied())
                {
                    dw_list.SetItemDouble(e.RowNumber, "payposition", setCardMonths.getNowMonth());
                    dw_list.SetItemDouble(e.RowNumber, "paytype", setCardMonths.getTotalMonth());

                    dw_list.SetItemString(e.RowNumber, "paymonthtext", setCardMonths.getNowMonth().ToString() + "/" + setCardMonths.getTotalMonth().ToString());

                }

                dw_list.Focus();

                dw_list.SetColumn("noteeval");
            }

            if (e.ColumnName == "paydate")
            {
                if (this.ib_focusChk == true)
                {
                    return;
                }


                Lanrerel.FormCalendar formCalendar1 = 
                    new Lanrerel.FormCalendar("C", dw_list.GetItemString(e.RowNumber, "paydate"));

                formCalendar1.ShowDialog();
	
                if (formCalendar1.getApplyChecked())
                {
                    dw_list.SetItemString(dw_list.CurrentRow, "paydate", formCalendar1.getSelectedDateShortForm());
                }

                //자신의 옆 칸으로 이동시킴
                dw_list.Focus();

                dw_list.SetColumn("noteMemo");

                dw_list.Modify("notedate.protect = '1'");
                dw_list.Modify("paydate.protect = '1'");
                dw_list.Modify("notetree.protect = '1'");
            }

            if (e.ColumnName == "notetree")
            {
                if (this.ib_focusChk == true)
                {
                    return;
                }


                uc_itemTree1.Visible = true;

                //자신의 옆 칸으로 이동시킴
                dw_list.Focus();

                dw_list.SetColumn("noteMemo");

                dw_list.Modify("notedate.protect = '1'");
                dw_list.Modify("paydate.protect = '1'");
                dw_list.Modify("notetree.protect = '1'");
            }
        }

        private void dw_list_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            ib_focusChk = true;

            dw_list.Modify("notedate.protect = '1'");
            dw_list.Modify("paydate.protect = '1'");
            dw_list.Modify("notetree.protect = '1'");
        }

    }
}
