/*
 * Computes the two balance figures in the form's status area and declares the calendar support
 * data used by the form. makeStatus builds today's date as a yyyyMMdd string and uses it as the
 * upper bound for every query. First it sums getRemainedMoney over the visible type-0 accounts to
 * fill labelNowBankData. It then adds up income, expense, asset and per-bank movement sums to fill
 * labelNowCashData. getRemainedMoney2 supplies each bank's signed running balance for that second
 * figure.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using DataWindow;
using WBHelper;

namespace mideNix
{
	public partial class FormNoteCalendar : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns the net of the bank's bankDetail rows that have treeid 0, cardid -1 and a
		/// bankDate+bankDateDay no later than as_toDate. Rows with bankType 1 add their amount and
		/// every other type subtracts it, so amounts 1000 (type 1) and 300 (type 2) give 700. It
		/// opens oleDbConnection4 if needed and closes it before returning.
		/// </summary>
		private long getRemainedMoney2(int ai_bank, string as_toDate)
		{
			string ls_value;
			long ll_total = 0;

			if ((int)oleDbConnection4.State == (int)ConnectionState.Closed)
				oleDbConnection4.Open();

			ll_total = 0;
			
			ls_value  = " select ";
			ls_value += "		bankMoney, bankType ";
			ls_value += "	from ";
			ls_value += "		bankDetail ";
			ls_value += "	where ";
			ls_value += "		bankID = " + ai_bank.ToString();
			ls_value += "		and treeid = 0 ";
			ls_value += "		and cardid = -1 ";
			// The date columns are compared as concatenated strings, so as_toDate must use the
			// same zero-padded yyyyMMdd layout for the range to order correctly.
			ls_value += "		and bankDate+bankDateDay between '00000000' and '" + as_toDate + "'";
			ls_value += "	order by bankDate+bankDateDay asc";

			oleDbCommand2 = new OleDbCommand(ls_value,oleDbConnection4);
			OleDbDataReader orp = oleDbCommand2.ExecuteReader();

			while(orp.Read())
			{
				if (orp.GetInt32(1) == 1)
					ll_total += orp.GetInt32(0);
				else 
					ll_total -= orp.GetInt32(0);
			}
			orp.Close();
			oleDbCommand2.Dispose();
			oleDbConnection4.Close();

			return ll_total;
		}

		public void makeStatus()
		{
			string ls_value;
			string ls_temp;

			int ll_length;

			long ll_banktotal, ll_tempbanktotla;
			long ll_incometotal, ll_expensetotal, ll_capitaltotal;
			long ll_test, ll_test2;
			
			long ll_bankDetail_id, ll_bank_money;

			OleDbDataReader orp;
			string ls_year;
			System.DateTime currentTime = new System.DateTime();
			
			// 날짜 스트링 만들기
			currentTime=System.DateTime.Now;
			ls_year = currentTime.Year.ToString();

			currentTime=System.DateTime.Now;
			if (currentTime.Month > 9)
				ls_year = ls_year + (System.DateTime.Now.Month).ToString();
			else
				ls_year = ls_year + "0" + (System.DateTime.Now.Month).ToString();
			
			currentTime=System.DateTime.Now;
			if (currentTime.Day > 9)
				ls_year = ls_year + (System.DateTime.Now.Day).ToString();
			else
				ls_year = ls_year + "0" + (System.DateTime.Now.Day).ToString();

			if ((int)oleDbConnection2.State == (int)ConnectionState.Closed)
				oleDbConnection2.Open();
			
			ls_value  =	" select ";
			ls_value += "		bankID ";
			ls_value += "	from ";
			ls_value += "		bankTable ";	
			ls_value += " where ";
			ls_value += "		accountType = 0";
			ls_value += "		and bankVisible = 1 ";
			ll_test = 0;

			try 
			{				
				oleDbCommand1	= new OleDbCommand(ls_value, oleDbConnection2);
				orp			= oleDbCommand1.ExecuteReader();
				
				ll_test = 0;
				while (orp.Read())
				{
					// Accumulates getRemainedMoney for each visible bank with accountType 0, up to
					// today.
					ll_test += getRemainedMoney(orp.GetInt32(0), ls_year);
				}

				orp.Close();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message,"알림 [Msg:005]");
			}

			oleDbCommand1.Dispose();
			
			// 보유좌 표시
			ll_banktotal = ll_test;

			long l_value_long;
			l_value_long = System.Convert.ToInt64(ll_banktotal.ToString());
			// The "n" format adds group separators and two decimals, so 1234567 becomes
			// "1,234,567.00"; the next lines drop the last three characters to show "1,234,567".
			ls_value = l_value_long.ToString("n");

			ll_length = ls_value.Length -3;
			labelNowBankData.Text = ls_value.Substring(0, ll_length);
						
			//-- 수입 / 지출 / 순자산( 자산증가/감소) 표시 ------------------
			ll_incometotal = 0;
			ll_expensetotal = 0;
			ll_capitaltotal = 0;

			// 수입
			ls_value  =	" select ";
			ls_value += "		sum(t1.noteValue) ";
			ls_value += "	from ";
			ls_value += "		noteDetail t1, treeTable t2";
			ls_value += "	where ";
			ls_value += "		t2.treeType = '수입' ";
			ls_value += "		and t1.payType = 0 ";
			ls_value += "		and t1.nodeID = t2.treeID ";
			ls_value += "		and t1.payDate + t1.payDateDay <= '" + ls_year + "'";
			
			oleDbCommand1		= new OleDbCommand(ls_value, oleDbConnection2);
			ll_incometotal		= 0;
			// SUM over no rows returns DBNull, whose ToString is empty, so that case falls back to
			// 0 below.
			ls_temp				= oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();

			if (ls_temp.Trim() == "")
				ll_incometotal	= 0;
			else 
				ll_incometotal	= System.Convert.ToInt64(ls_temp);

			// 지출
			ls_value  =	" select ";
			ls_value += "		sum(t1.noteValue) ";
			ls_value += "	from ";
			ls_value += "		noteDetail t1, treeTable t2";
			ls_value += "	where ";
			ls_value += "		t2.treeType = '지출' ";
			ls_value += "		and t1.payType = 0 ";
			ls_value += "		and t1.nodeID = t2.treeID ";
			ls_value += "		and t1.payDate + t1.payDateDay <= '" + ls_year + "'";

			oleDbCommand1		= new OleDbCommand(ls_value, oleDbConnection2);
			ll_expensetotal		= 0;
			ls_temp				= oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();

			if (ls_temp.Trim() == "")
				ll_expensetotal	= 0;
			else 
				ll_expensetotal	= System.Convert.ToInt64(ls_temp);
			
			// 은행 체크
			ls_value  =	" select ";
			ls_value += "		bankID, bankMoney ";
			ls_value += "	from ";
			ls_value += "		bankTable ";
			
			// This pass covers every bank in bankTable, with no visibility or type filter. For
			// each bank it takes the balance up to today and subtracts the amount of the bank's
			// first detail row.
			oleDbCommand1			= new OleDbCommand(ls_value, oleDbConnection2);
			ll_tempbanktotla		= 0;

			try
			{
				orp = oleDbCommand1.ExecuteReader();
				ll_test = 0;

				// The nested per-bank queries run on oleDbConnection3, because oleDbConnection2 is
				// busy with the open reader.
				oleDbConnection3.Open();

				while (orp.Read())
				{
					ls_value  =	" select ";
					ls_value += "		min (bankdetailid) ";
					ls_value += "	from ";
					ls_value += "		bankDetail ";
					ls_value += "	where ";
					ls_value += "		bankid = " + orp.GetInt32(0).ToString();

					oleDbCommand2		= new OleDbCommand(ls_value, oleDbConnection3);
					try 
					{
						// If the bank has no detail rows, ExecuteScalar yields null or DBNull, the
						// conversion throws, and the id becomes -1. The next query then finds
						// nothing and the bank's starting amount becomes 0.
						ll_bankDetail_id	= System.Convert.ToInt32(oleDbCommand2.ExecuteScalar().ToString());
					}
					catch(Exception e1)
					{
						string s_msg = e1.Message;
						ll_bankDetail_id	= -1;
					}
					oleDbCommand2.Dispose();

					ls_value = "	select ";
					ls_value += "		bankMoney ";
					ls_value += "	from ";
					ls_value += "		bankDetail ";
					ls_value += "	where ";
					ls_value += "		bankdetailid = " + ll_bankDetail_id.ToString();
					ls_value += "		and treeid = 0 ";
					ls_value += "		and cardid = -1 ";
					ls_value += "		and bankDate + bankDateDay <= '" + ls_year + "'";

					try 
					{
						oleDbCommand2		= new OleDbCommand(ls_value, oleDbConnection3);
						// The starting amount counts only when that first row also has treeid 0,
						// cardid -1 and a date up to today; otherwise the conversion fails and 0
						// is used.
						ll_bank_money		= System.Convert.ToInt32(oleDbCommand2.ExecuteScalar().ToString());
					}
					catch(Exception e1)
					{
						string s_msg = e1.Message;
						ll_bank_money		= 0;
					}

					oleDbCommand2.Dispose();

					ll_tempbanktotla	= getRemainedMoney2(orp.GetInt32(0), ls_year) - ll_bank_money;


					ll_test				+= ll_tempbanktotla;
				}

				orp.Close();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message,"알림 [Msg:006]");
			}
			
			oleDbConnection3.Close();
			oleDbCommand1.Dispose();

			// The net bank movement is negated, so money put into banks lowers the cash figure.
			// For example, income 5000, expense 2000, bank movement 1000 and assets 500 give 5000
			// - 2000 - 1000 + 500 = 2500.
			ll_capitaltotal			= -ll_test;

			ll_test					= ll_incometotal - ll_expensetotal + ll_capitaltotal;

			// 자산
			ls_value  =	" select ";
			ls_value += "		sum(t1.noteValue) ";
			ls_value += "	from ";
			ls_value += "		noteDetail t1, treeTable t2";
			ls_value += "	where ";
			ls_value += "		t2.treeType = '자산' ";
			ls_value += "		and t1.payType = 0 ";
			ls_value += "		and t1.nodeID = t2.treeID ";
			ls_value += "		and t1.payDate + t1.payDateDay <= '" + ls_year + "'";

			oleDbCommand1		= new OleDbCommand(ls_value, oleDbConnection2);

			try 
			{
				// An empty asset sum fails to convert and is treated as 0.
				ll_test2		= System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch(Exception e1)
			{
				string s_msg = e1.Message;
				ll_test2		= 0;
			}
			oleDbCommand1.Dispose();

			ll_test				+= ll_test2;
									
			// 수입과 지출의 차액을 콤마 찍어서 라벨에 보여줌
			ls_value	= System.Convert.ToInt64(ll_test.ToString()).ToString("n");
			ll_length	= ls_value.Length -3;
			labelNowCashData.Text	= ls_value.Substring(0,ll_length);
			
			oleDbConnection2.Close();
		}

		/// <summary>
		/// SPI_SETDESKWALLPAPER
		/// </summary>
		private static uint SPI_SETDESKWALLPAPER = 20;
		/// <summary>
		/// SPIF_UPDATEINIFILE
		/// </summary>
		private static uint SPIF_UPDATEINIFILE = 0x01;
		/// <summary>
		/// SPIF_SENDWININICHANGE
		/// </summary>
		private static uint SPIF_SENDWININICHANGE = 0x02;
		
		/// <summary>
		/// Days per month for January to December at indexes 0 to 11; the February slot holds 0.
		/// </summary>
		private static int[] _info_month = {31, 0,	31,	30,	31,	30,	31,	31,	30,	31,	30,	31};
		
		/// <summary>
		/// A container for one date's parts: numeric year, month, day and weekday values, plus
		/// display strings in hanja and lunar form.
		/// </summary>
		public class lunar_t
		{
			// 양력
			public int  year_lunar;			// 년_양력
			public int  year_dangi;			// 단기년도
			public int  month;				// 월
			public int  day;				// 일
			public int  dayofweek;			// 요일
			public bool isyoondal;			// 윤달

			// 한자표시
			public string h_year;			// 년
			public string h_day1;			// 월일
			public string h_day2;			// 갑자일
			public string h_ddi;			// 띠

			// 음력
			public string c_year;			// 년
			public string c_day1;			// 월일, (월 1일은 '초하루'로 출력, 월의 마지막 날은 '그믐'으로 출력)
			public string c_day2;			// 갑자년

		}
		
		/// <summary>
		/// Plain numeric year, month, day and weekday fields for a solar-calendar date.
		/// </summary>
		public class solar_t
		{
			public int year;
			public int month;
			public int day;
			public int dayofweek;
		}

	}
}
