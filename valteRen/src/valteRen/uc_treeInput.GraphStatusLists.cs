/*
 * Shows totals, budgets, per-day charts and bank and card lists for the node picked in the tree,
 * reading them from an OLE DB database through OleDbCommand objects. showGraph and showStatus both
 * take their scope from ii_treeChild, is_treePath and il_selectedNode. They take their dates from
 * is_settleStartDay and is_settleToDay, which are yyyyMMdd strings. The results go into the
 * dw_graph chart, the status labels and the proportional red bar. loadBankList and loadCardList
 * fill the drop-down children of dw_list and rebuild the parallel ID and name lists, and
 * loadDWBankList fills dw_bankList with one getRemainedMoney balance per bank. All of these
 * methods share the oleDbConnection1 and oleDbCommand1 fields, so each call replaces the command
 * the previous one left behind.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using Sybase.DataWindow;
using System.Runtime.InteropServices;
using System.Drawing.Printing;
using System.Text;

namespace valteRen
{
	/// <summary>
	/// Summary description for uc_treeInput.
	/// </summary>
	public partial class uc_treeInput : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// AcceptText moves the value being typed in the current cell into the DataWindow buffer
		/// when focus leaves, so later reads of that row see it.
		/// </summary>
		private void dw_list_Leave(object sender, System.EventArgs e)
		{
			dw_list.AcceptText();
		}

		/// <summary>
		/// Entering the list view runs the selection handler again, so its dependent display
		/// refreshes as if the selection had just changed.
		/// </summary>
		private void listView1_Enter(object sender, System.EventArgs e)
		{
			listView1_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// Runs the tree's selection handler when the tree gains focus, passing null for the event
		/// arguments.
		/// </summary>
		private void treeView1_Enter(object sender, System.EventArgs e)
		{
			treeView1_AfterSelect(sender, null);
		}

		/// <summary>
		/// Fills dw_graph with one row per day of the settlement period's start month, labelled by
		/// day of month, then writes each day's summed noteValue for the selected node (or its
		/// subtree) into dayValue2.
		/// </summary>
		private void showGraph()
		{
			string ls_sql = "";
			string ls_path = "";
			string ls_date1 = "";
			string ls_date2 = "";
			int li_GraphDays = 0;
			int li_Year1, li_Month1, li_Day1;
			int li_Year2, li_Month2, li_day2;
			int li_day3;
			int li_day = 0;
			int li_row = 0;
			bool lb_chked = false;

			// Both strings must hold at least yyyyMMdd; anything shorter leaves the graph as it
			// was.
			if (is_settleStartDay.Length < 8) return;
			if (is_settleToDay.Length < 8) return;
			li_Year1 = Convert.ToInt32(is_settleStartDay.Substring(0, 4));
			li_Month1 = Convert.ToInt32(is_settleStartDay.Substring(4, 2));
			li_Year2 = Convert.ToInt32(is_settleToDay.Substring(0, 4));
			li_Month2 = Convert.ToInt32(is_settleToDay.Substring(4, 2));
			// With the previous-month option both months step back by one, and month 0 wraps to
			// December of the year before, e.g. 20240115 becomes year 2023, month 12.
			if (radioButtonPreviousMonth.Checked)
			{
				li_Month1--;
				li_Month2--;
			}
			if (li_Month1 < 1)
			{
				li_Month1 = 12;
				li_Year1--;
			}
			if (li_Month2 < 1)
			{
				li_Month2 = 12;
				li_Year2--;
			}
			// The start day is clamped to the length of the possibly shifted month, e.g. start
			// 20240331 shown for the previous month gives February 2024, so the day becomes 29.
			li_Day1 = Convert.ToInt32(is_settleStartDay.Substring(6, 2));
			li_day = DateTime.DaysInMonth(li_Year1, li_Month1);
			if (li_Day1 > DateTime.DaysInMonth(li_Year1, li_Month1))
			{
				li_Day1 = DateTime.DaysInMonth(li_Year1, li_Month1);
				li_GraphDays = 1;
			}
			else
			{
				li_GraphDays = DateTime.DaysInMonth(li_Year1, li_Month1) - li_Day1;
			}
			li_day2 = Convert.ToInt32(is_settleToDay.Substring(6, 2));
			if (li_day2 > DateTime.DaysInMonth(li_Year2, li_Month2))
			{
				li_day2 = DateTime.DaysInMonth(li_Year2, li_Month2);
			}
			li_GraphDays = li_GraphDays + li_day2;

			// Rebuilds both bounds as zero-padded yyyyMMdd text, e.g. year 2024, month 3, day 5
			// gives "20240305"; the padding matters because the SQL compares them as strings.
			ls_date1 = li_Year1.ToString();
			if (li_Month1 < 10)
			{
				ls_date1 = ls_date1 + "0" + li_Month1.ToString();
			}
			else
			{
				ls_date1 = ls_date1+li_Month1.ToString();
			}
			if (li_Day1 < 10)
			{
				ls_date1 = ls_date1 + "0" + li_Day1.ToString();
			}
			else
			{
				ls_date1 = ls_date1+li_Day1.ToString();
			}

			ls_date2 = li_Year2.ToString();
			if (li_Month2 < 10)
			{
				ls_date2 = ls_date2 + "0" + li_Month2.ToString();
			}
			else
			{
				ls_date2 = ls_date2+li_Month2.ToString();
			}
			if (li_day2 < 10)
			{
				ls_date2 = ls_date2 + "0" + li_day2.ToString();
			}
			else
			{
				ls_date2 = ls_date2+li_day2.ToString();
			}
			// The title converts each part back to an int to drop leading zeros, so "03" is shown
			// as 3.
			labelGraphTitle.Text = "  " + ls_date1.Substring(0,4) + " 년 ";
			labelGraphTitle.Text = labelGraphTitle.Text + Convert.ToInt32(ls_date1.Substring(4,2)).ToString()+ " 월 ";
			labelGraphTitle.Text = labelGraphTitle.Text + Convert.ToInt32(ls_date1.Substring(6,2)).ToString()+ " 일 ~ ";
			labelGraphTitle.Text = labelGraphTitle.Text + ls_date2.Substring(0,4) + " 년 ";
			labelGraphTitle.Text = labelGraphTitle.Text + Convert.ToInt32(ls_date2.Substring(4,2)).ToString()+ " 월 ";
			labelGraphTitle.Text = labelGraphTitle.Text + Convert.ToInt32(ls_date2.Substring(6,2)).ToString()+ " 일 [";
			labelGraphTitle.Text = labelGraphTitle.Text + is_selectedItem + "] - 그래프";

			// The chart gets exactly one row for each day of the start month.
			li_GraphDays = DateTime.DaysInMonth(li_Year1, li_Month1);

			// Painting stays off while rows are rebuilt and is turned back on after the query.
			dw_graph.SetRedrawOff();

			dw_graph.Modify("gr_1.Values.Dispattr.Format='#,##0  '");

			dw_graph.Reset();

			// Labels start at the start day and wrap to 1 after the last day of the start month,
			// e.g. start day 25 in a 30-day month gives 25..30 then 1..24. Each label has a
			// leading space that the later FindRow must match.
			li_day3 = li_Day1;
			for(li_row = 1; li_row < (li_GraphDays + 1); li_row++)
			{
				dw_graph.InsertRow(li_row);
				dw_graph.SetItemString(li_row, "dayName", " " + li_day3.ToString());
				li_day3++;
				if (li_day3 >  li_day)
				{
					li_day3 = 1;
				}
				dw_graph.SetItemDouble(li_row, "dayValue", 0);
				dw_graph.SetItemDouble(li_row, "dayValue2", 0);
			}

			// The connection is opened only when it is currently closed.
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				lb_chked = true;
			}

			if (lb_chked)
			{
				oleDbConnection1.Open();
			}

			System.Data.OleDb.OleDbDataReader dr;
			// A node with children is filtered by tree path, built as is_treePath plus "_" and the
			// selected node ID when that ID is positive.
			if (ii_treeChild > 0)
			{
				ls_path = is_treePath;
				if (il_selectedNode > 0)
				{
					ls_path = ls_path + "_" + il_selectedNode.ToString();
				}

				ls_sql = " select ";
				// ii_noteInputStandard 0 groups and filters by the note date columns, and any
				// other value uses the pay date columns.
				if (ii_noteInputStandard == 0)
				{
					ls_sql = ls_sql + "		t1.noteDateDay, sum(t1.noteValue) ";
				}
				else
				{
					ls_sql = ls_sql + "		t1.payDateDay, sum(t1.noteValue) ";
				}
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		noteDetail t1, treeTable t2";
				ls_sql = ls_sql + "	where ";
				// Takes the chosen node and every node below it. instr matches the paths that begin
				// with the path plus "_", and the equality matches the node itself.
				ls_sql = ls_sql + "	(instr(t2.treePath, ?) = 1";
				ls_sql = ls_sql + "	or t2.treePath = ?)";
				ls_sql = ls_sql + "		and t1.nodeID = t2.treeID ";
				if (ii_noteInputStandard == 0)
				{
					// The date and day columns are concatenated and compared as text against the
					// two yyyyMMdd bounds.
					ls_sql = ls_sql + "		and t1.noteDate + t1.noteDateDay between '" + ls_date1 + "' and '" + ls_date2 + "'";
					ls_sql = ls_sql + "	group by t1.noteDateDay ";
				}
				else
				{
					ls_sql = ls_sql + "		and t1.payDate + t1.payDateDay between '" + ls_date1 + "' and '" + ls_date2 + "'";
					ls_sql = ls_sql + "	group by t1.payDateDay ";
				}
			}
			else
			{
				// A node without children takes only notes whose nodeID equals the selected node.
				ls_sql = " select ";
				if (ii_noteInputStandard == 0)
				{
					ls_sql = ls_sql + "		t1.noteDateDay, sum(t1.noteValue) ";
				}
				else
				{
					ls_sql = ls_sql + "		t1.payDateDay, sum(t1.noteValue) ";
				}
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		noteDetail t1";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		t1.nodeID = " + il_selectedNode.ToString();
				if (ii_noteInputStandard == 0)
				{
					ls_sql = ls_sql + "		and t1.noteDate + t1.noteDateDay between '" + ls_date1 + "' and '" + ls_date2 + "'";
					ls_sql = ls_sql + "	group by t1.noteDateDay ";
				}
				else
				{
					ls_sql = ls_sql + "		and t1.payDate + t1.payDateDay between '" + ls_date1 + "' and '" + ls_date2 + "'";
					ls_sql = ls_sql + "	group by t1.payDateDay ";
				}
			}
			

			try
			{
				// OLE DB parameters are positional, so the path plus "_" must be added first for
				// instr and the bare path second for the equality.
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				if (ii_treeChild > 0)
				{
					oleDbCommand1.Parameters.AddWithValue("?", ls_path + "_");
					oleDbCommand1.Parameters.AddWithValue("?", ls_path);
				}
				dr = oleDbCommand1.ExecuteReader();
				while(dr.Read())
				{
					// Only positive sums are written, and other days keep 0. The day text is
					// normalised through an int, e.g. "05" becomes " 5", to match the row label.
					if (dr.GetDouble(1) > 0)
					{
						li_row = dw_graph.FindRow("dayName = ' " + Convert.ToInt32(dr.GetString(0)).ToString() + "'", 1, dw_graph.RowCount);
						dw_graph.SetItemDouble(li_row, "dayValue2", dr.GetDouble(1));
					}
				}
				dr.Close();
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}

			oleDbCommand1.Dispose();
			
			oleDbConnection1.Close();

			dw_graph.SetRedrawOn();
			dw_graph.Refresh();
		}


		/// <summary>
		/// Redraws the chart when the this-month option changes; showGraph reads which month option
		/// is checked.
		/// </summary>
		private void radioButtonThisMonth_CheckedChanged(object sender, System.EventArgs e)
		{
			showGraph();
		}

		/// <summary>
		/// Shows the selected node's spending total over the settlement period, the budget for the
		/// matching month, a red bar scaled against a 76-pixel blue bar, and a warning when the
		/// budget is missing or exceeded.
		/// </summary>
		private void showStatus()
		{																									 
			string ls_sql = "";
			string ls_data = "";
			string ls_date1 = "";
			int li_length = 0;
			long li_data = 0;
			long ll_budgetValue = 0;
			double lf_data;
			bool lb_chked = false;
			int li_Year1, li_Month1 = 0;

			if (is_settleStartDay.Length < 8) return;
			if (is_settleStartDay.Length < 8) return;

			labelStatus.Text = "['" + is_selectedItem + "' 통계]";

			try
			{
				getNowDay();
			}
			catch (Exception e)
			{
				string lse = e.Message;
			}


			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				lb_chked = true;
			}

			if (lb_chked)
			{
				oleDbConnection1.Open();
			}

			// The subtree form joins treeTable and leaves out nodes whose treeType equals the
			// excluded literal. Its parameters bind in this order: path plus "_", path, start
			// date, end date. Unlike showGraph, the dates are the raw settlement strings with no
			// previous-month shift.
			if (ii_treeChild > 0)
			{
				ls_date1 = is_treePath;
				if (il_selectedNode > 0)
				{
					ls_date1 = ls_date1 + "_" + il_selectedNode.ToString();
				}

				ls_sql = " select ";
				ls_sql = ls_sql + "		sum(t1.noteValue) ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		noteDetail t1, treeTable t2";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		(instr(t2.treePath, ?) = 1";
				ls_sql = ls_sql + "		or t2.treePath = ?)";
				ls_sql = ls_sql + "		and t1.nodeID = t2.treeID ";
				ls_sql = ls_sql + "		and t2.treeType <> '자산' ";
				if (ii_noteInputStandard == 0)
				{
					ls_sql = ls_sql + "		and noteDate + noteDateDay between ? and ?";
				}
				else
				{
					ls_sql = ls_sql + "		and payDate + payDateDay between ? and ?";
				}
			}
			else
			{
				ls_sql = " select ";
				ls_sql = ls_sql + "		sum(t1.noteValue) ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		noteDetail t1";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		t1.nodeID = " + il_selectedNode.ToString();
				if (ii_noteInputStandard == 0)
				{
					ls_sql = ls_sql + "		and noteDate + noteDateDay between ? and ?";
				}
				else
				{
					ls_sql = ls_sql + "		and payDate + payDateDay between ? and ?";
				}
			}

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			if (ii_treeChild > 0)
			{
				oleDbCommand1.Parameters.AddWithValue("?", ls_date1 + "_");
				oleDbCommand1.Parameters.AddWithValue("?", ls_date1);
			}
			oleDbCommand1.Parameters.AddWithValue("?", is_settleStartDay);
			oleDbCommand1.Parameters.AddWithValue("?", is_settleToDay);
			// SUM over no rows returns DBNull, whose ToString is empty, so the empty case is
			// treated as zero.
			ls_data = oleDbCommand1.ExecuteScalar().ToString();
			if (ls_data.Trim() != "")
			{
				li_data = Convert.ToInt32(ls_data);
			}
			else
			{
				li_data = 0;
			}

			oleDbCommand1.Dispose();

			// The "n" format adds group separators and the current culture's two decimals, e.g.
			// 1234567 becomes "1,234,567.00". Cutting the last three characters leaves
			// "1,234,567".
			string ls_a = Convert.ToInt64(li_data.ToString()).ToString("n");
			li_length = ls_a.Length - 3;
			labelTotal.Text = ls_a.Substring(0, li_length) + " 원";


			// The budget month is the start month, or the next month when the start day is after
			// the 15th; December then wraps to January of the next year, e.g. 20241220 reads
			// bmonth1 for 2025.
			li_Year1 = Convert.ToInt32(is_settleStartDay.Substring(0,4));
			li_Month1 = Convert.ToInt32(is_settleStartDay.Substring(4,2));

			if (Convert.ToInt32(is_settleStartDay.Substring(6,2)) > 15)
			{
				li_Month1++;
				if (li_Month1 == 13)
				{
					li_Month1 = 1;
					li_Year1++;
				}
			}
																				
			ls_sql = " select ";
			// The column name is built from the month number, giving bmonth1 through bmonth12.
			ls_sql = ls_sql + "		sum(bmonth" + li_Month1.ToString() + ") ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		budgetList ";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		treeID = " + il_selectedNode.ToString();
			ls_sql = ls_sql + "		and byear = " + li_Year1.ToString();

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			// A failing budget query is treated as a budget of zero.
			try
			{
				ls_data = oleDbCommand1.ExecuteScalar().ToString();
			}
			catch (Exception e)
			{
				string lser = e.Message;
				ls_data = "0";
			}
			ll_budgetValue = 0;
			if (ls_data.Trim() != "")
			{
				ll_budgetValue = Convert.ToInt32(ls_data);
			}
			else
			{
				ll_budgetValue = 0;
			}

			oleDbCommand1.Dispose();

			ls_data = Convert.ToInt64(ll_budgetValue.ToString()).ToString("n");
			li_length = ls_data.Length - 3;
			labelBudget.Text = ls_data.Substring(0, li_length) + " 원";

			labelBudgetOverflow.Visible = false;
			// The blue bar is always the full 76 pixels. The red bar is spent divided by budget
			// times 76, capped at 76, e.g. spent 300000 against a budget of 400000 gives 57
			// pixels. With no budget both bars are full.
			if (ll_budgetValue == 0)
			{
				labelGraphBlue.Size = new Size(76,10);	// 파랑이 레이블
				labelGraphRed.Size = new Size(76,10);		// 빨강이 레이블
			}
			else
			{
				lf_data = (double)li_data / (double)ll_budgetValue * 76;
				li_length = Convert.ToInt32(lf_data);
				labelGraphBlue.Size = new Size(76,10);	// 파랑이 레이블
				if (li_length <= 76)
				{
					labelGraphRed.Size = new Size(li_length,10);	// 빨강이 레이블
				}
				else
				{
					labelGraphRed.Size = new Size(76,10);	// 빨강이 레이블
				}
			}

			// The overflow label shows the not-set text whenever the budget is zero. It shows the
			// exceeded text when spending passes a non-zero budget, and it stays hidden otherwise.
			if (ll_budgetValue == 0)
			{
				labelBudgetOverflow.Visible = true;
				labelBudgetOverflow.Text = "[예산 미설정]";
			}

			if (ll_budgetValue < li_data)
			{
				if (ll_budgetValue == 0)
				{
					labelBudgetOverflow.Text = "[예산 미설정]";
				}
				else
				{
					labelBudgetOverflow.Text = "[ 예산 초과 ]";
				}
				labelBudgetOverflow.Visible = true;
			}

			oleDbConnection1.Close();
		}


		private void showEvalGuide()
		{
		}

		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			showEvalGuide();
		}

		private void radioButtonSmall_CheckedChanged(object sender, System.EventArgs e)
		{
			showEvalGuide();
		}

		private void uc_itemTree1_VisibleChanged(object sender, System.EventArgs e)
		{
		}

		private void uc_itemTree1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void uc_itemTree1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void dw_list_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			
		}

		private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// 마우스 이동과 입력내역을 체크한다.
			// 마우스가 움직일때마다 변경 행을 수정해주기 때문에 처음 마우스가 이동할때만 포커스 설정을 비활성 상태로 설정해준다.
			ib_moveChk = true;
			ib_focusChk = false;

			// ib_mouseChk makes the unprotect step run once until something else clears the flag;
			// paydate is unprotected only for the two note-input objects.
			if (ib_mouseChk == false)
			{
				dw_list.Modify("notedate.protect = '0'");
				if ((dw_list.DataWindowObject == "dw_noteinput") || (dw_list.DataWindowObject == "dw_noteinput2"))
				{
					dw_list.Modify("paydate.protect = '0'");
				}
				ib_mouseChk = true;
			}

			// 마우스의 움직임이 없으면 아예 무시한다.( 최적화 시키기 위해서 )
			if (ip_nowMousePosition == e.Location)
			{
				return;
			}
			ip_nowMousePosition = e.Location;
			
			// 자동 저장/수정 부분										
			TimeSpan ldt_timeval = System.DateTime.Now.Subtract(idt_clickTime);

			// At most one automatic save per 500 ms since idt_clickTime: F8 is sent as a keystroke
			// to the focused control, the edit is committed and the timer restarts. For example,
			// moves at 200 and 600 ms after a reset trigger only at 600 ms.
			if (ldt_timeval.TotalMilliseconds > 500)
			{						 
				SendKeys.Send("{F8}");

				dw_list.AcceptText();
				idt_clickTime = System.DateTime.Now;
			}
		}

		private void labelBank_Click(object sender, System.EventArgs e)
		{                                                               
		}

		private void button5_Click(object sender, System.EventArgs e)
		{
			// 입출금 버튼 클릭시
			dw_list.DataWindowObject = "dw_bankInput";		// title : 입출금
			// Called after the DataWindow object is switched to the bank input layout, with false
			// as its argument.
			setDwNoticeView(false);
		}

		/// <summary>
		/// Fills the bankname drop-down with visible banks whose status is 'Y', in bankOrder. It
		/// rebuilds ial_bankIDList, ial_bankNameList and ii_bankCount together, so index i in both
		/// lists describes the same bank. InsertRow(0) appends, so the child keeps the query's
		/// order.
		/// </summary>
		private void loadBankList()
		{
			Sybase.DataWindow.DataWindowChild dwChild;
			string ls_sql = "";
			bool lb_chked = false;
			int ll_row = 0;

			dwChild = dw_list.GetChild("bankname");

			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				lb_chked = true;
			}

			if (lb_chked)
			{
				oleDbConnection1.Open();
			}

			try
			{	
				ls_sql = " select ";
				ls_sql = ls_sql + "		bankID, bankName ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		bankTable ";
				ls_sql = ls_sql + " where ";
				ls_sql = ls_sql + "		bankVisible = 1 ";
				ls_sql = ls_sql + "		and bankStatus = 'Y' ";
				ls_sql = ls_sql + " order by ";
				ls_sql = ls_sql + "		bankOrder asc";
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				OleDbDataReader dr = oleDbCommand1.ExecuteReader();
				dwChild.Reset();
				ii_bankCount = 0;
				ial_bankIDList.Clear();
				ial_bankNameList.Clear();
				while(dr.Read())
				{
					ll_row = dwChild.InsertRow(0);
					dwChild.SetItemDouble(ll_row, "bankID", dr.GetInt32(0) );
					dwChild.SetItemString(ll_row, "bankName", dr.GetString(1));

					ial_bankIDList.Add(dr.GetInt32(0));
					ial_bankNameList.Add(dr.GetString(1));
					ii_bankCount++;
				}

				// The first child row becomes current when any bank was loaded.
				if (dwChild.RowCount > 0)
				{
					dwChild.SetRow(1);
				}

				dr.Close();
				
				oleDbCommand1.Dispose();
			}
			catch (Exception e)
			{
				string lse = e.Message;
			}

			if (!lb_chked)
			{
				oleDbConnection1.Close();
			}

			dw_list.AcceptText();
			dw_list.Refresh();
		}

		/// <summary>
		/// Returns a bank's balance up to as_toDate by adding bankMoney for bankType 1 and
		/// subtracting it for any other type; the '00000000' lower bound takes every earlier
		/// record. Example: a deposit of 100000 (type 1) and a withdrawal of 30000 (type 2) give
		/// 70000. It opens the connection if needed and always closes it before returning.
		/// </summary>
		private long getRemainedMoney(int ai_bank, string as_toDate)
		{
			string ls_sql;
			long ll_moneyValue = 0;

			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			ll_moneyValue = 0;
			ls_sql = " select ";
			ls_sql = ls_sql + "		bankMoney, bankType ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		bankDetail ";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		bankID = " + ai_bank.ToString();
			ls_sql = ls_sql + "		and bankDate+bankDateDay between '00000000' and ?";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("?", as_toDate);
			OleDbDataReader dr = oleDbCommand1.ExecuteReader();
			while(dr.Read())
			{
				if (dr.GetInt32(1) == 1)
				{
					ll_moneyValue = ll_moneyValue + dr.GetInt32(0);
				}
				else
				{
					ll_moneyValue = ll_moneyValue - dr.GetInt32(0);
				}
			}
			dr.Close();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			return ll_moneyValue;
		}

		/// <summary>
		/// Lists every visible bank (with no status filter, unlike loadBankList) in dw_bankList
		/// using the dw_bankmoneylist layout, then fills bankMoney for each row with the balance as
		/// of today's date from getNowDay.
		/// </summary>
		private void loadDWBankList()
		{
			string ls_sql;
			string ls_toDay;
			int li_row = 0, li_bankID = 0;
			long ll_money = 0;
			bool lb_chked = false;

			ls_sql = " select ";
			ls_sql = ls_sql + "		bankID, bankName ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		bankTable ";
			ls_sql = ls_sql + " where ";
			ls_sql = ls_sql + "		bankVisible = 1 ";
			ls_sql = ls_sql + " order by ";
			ls_sql = ls_sql + "		bankOrder asc";

			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				lb_chked = true;
			}

			if (lb_chked)
			{
				oleDbConnection1.Open();
			}

			try
			{	
	
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				OleDbDataReader dr = oleDbCommand1.ExecuteReader();

				dw_bankList.DataWindowObject = "dw_bankmoneylist";
			
				// ib_bankReset is true only for the duration of Reset.
				ib_bankReset = true;
				dw_bankList.Reset();
				ib_bankReset = false;

				dw_bankList.SetRedrawOff();
				while(dr.Read())
				{
							li_row = dw_bankList.InsertRow(0);
							dw_bankList.SetItemDouble(li_row, "bankID", dr.GetInt32(0));
							dw_bankList.SetItemString(li_row, "bankName", dr.GetString(1));
				}
			
				dr.Close();
			
				oleDbCommand1.Dispose();
			}
			catch (Exception e)
			{
				string lse = e.Message;
			}

			// The connection is closed before the balance loop, because getRemainedMoney opens and
			// closes it itself on every call.
			oleDbConnection1.Close();

			try
			{	
				ls_toDay = getNowDay();
			}
			catch (Exception e)
			{
				string lse = e.Message;
				// With an empty date the upper bound '' sorts below '00000000', so the between
				// matches nothing and every balance comes out 0.
				ls_toDay = "";
			}

			for(li_row = 1 ; li_row < (dw_bankList.RowCount + 1) ; li_row++)
			{
				li_bankID = Convert.ToInt32(dw_bankList.GetItemDouble(li_row, "bankID"));
				ll_money = getRemainedMoney(li_bankID, ls_toDay);
				dw_bankList.SetItemDouble(li_row, "bankMoney", Convert.ToDouble(ll_money));
			}
			
			dw_bankList.SetRedrawOn();
			dw_bankList.Refresh();			
			
			// The first bank becomes the current row and is highlighted.
			if (dw_bankList.RowCount > 0)
			{
				dw_bankList.SetRow(1);
				dw_bankList.SelectRow(1, true);
			}
		}

		private void pictureBoxRefreshBankCard_Click(object sender, System.EventArgs e)
		{

		}

		private void uc_treeInput_Enter(object sender, System.EventArgs e)
		{

		}
		
		/// <summary>
		/// Mirrors loadBankList for cards: visible cards with status 'Y', in cardOrder. cardMemo
		/// fills the cardName column, and ial_cardIDList, ial_cardNameList and ii_cardCount are
		/// rebuilt in step.
		/// </summary>
		private void loadCardList()
		{
			Sybase.DataWindow.DataWindowChild dwChild;
			string ls_sql = "";
			bool lb_chked = false;
			int ll_row = 0;

			dwChild = dw_list.GetChild("cardname");

			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				lb_chked = true;
			}

			if (lb_chked)
			{
				oleDbConnection1.Open();
			}
			
			try
			{	
				ls_sql = " select ";
				ls_sql = ls_sql + "		cardID, cardMemo, cardType ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		cardTable ";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		cardVisible = 1 ";
				ls_sql = ls_sql + "		and cardStatus = 'Y' ";
				ls_sql = ls_sql + " order by ";
				ls_sql = ls_sql + "		cardOrder asc";
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				OleDbDataReader dr = oleDbCommand1.ExecuteReader();
				dwChild.Reset();
				ii_cardCount = 0;
				ial_cardNameList.Clear();
				ial_cardIDList.Clear();
				while(dr.Read())
				{
					ll_row = dwChild.InsertRow(0);
					dwChild.SetItemDouble(ll_row, "cardID", dr.GetInt32(0) );
					dwChild.SetItemString(ll_row, "cardName", dr.GetString(1));

					ial_cardIDList.Add(dr.GetInt32(0));
					ial_cardNameList.Add(dr.GetString(1));
					ii_cardCount++;
				}

				if (dwChild.RowCount > 0)
				{
					dwChild.SetRow(1);
				}

				dr.Close();
				
				oleDbCommand1.Dispose();
			}
			catch (Exception e)
			{
				string lse = e.Message;
			}

			if (!lb_chked)
			{
				oleDbConnection1.Close();
			}

			dw_list.AcceptText();
			dw_list.Refresh();
		}

		/// <summary>
		/// The graph panel and the list share the space: the list is 308 pixels tall while the
		/// graph shows and 441 when it is hidden, always 606 wide.
		/// </summary>
		private void checkBoxGraph_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBoxGraph.Checked)
			{
				panelGraph.Visible = true;
				dw_list.Size = new Size(606, 308);
			}
			else
			{
				panelGraph.Visible = false;
				dw_list.Size = new Size(606, 441);
			}
		}


		/// <summary>
		/// Commits the current edit first. When ib_dwSave is false nothing is saved, and a warning
		/// appears only if no row has row_status 'U' or 'I' (FindRow returns 0 when none match);
		/// saveDW runs only when ib_dwSave is true.
		/// </summary>
		private void pictureBoxSave_Click(object sender, System.EventArgs e)
		{
			dw_list.AcceptText();

			if (!ib_dwSave)
			{
				if (dw_list.FindRow("row_status = 'U' or row_status = 'I'", 1, dw_list.RowCount) == 0)
				{
					MessageBox.Show("저장할 자료가 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return;
			}
			saveDW();
		}

	}
}
