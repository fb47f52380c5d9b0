/*
 * Handles context-menu and label actions for a tree-and-list input control. Tree items are
 * reordered by rewriting treeOrder values in treeTable over the shared oleDbConnection1, with the
 * oleDbCommand1 field reused for every statement. The sort menu items sort the dw_list DataWindow;
 * their check marks, ii_sortType and the is_sortType direction together remember the active sort
 * so the A/D items can re-run it. A holiday helper checks dates against weekends and a separate
 * Access calendar database. An acquaintance popup (dw_client_mini) is filled from
 * acquaintanceTable, positioned under the current list row, searched by name prefix, and copies
 * the picked name back into dw_list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Imaging;
using Microsoft.Win32;
using Sybase.DataWindow;
using AxSHDocVw;



namespace valteRen
{
	/// <summary>
	/// uc_treeInput에 대한 요약 설명입니다.
	/// </summary>
	public partial class uc_treeInput : System.Windows.Forms.UserControl
	{
		// 선택된 노드를 한단계 상위로 이동시킴.
		private void menuItemMoveUp_Click(object sender, System.EventArgs e)
		{
			string ls_execSql;

			// ll_treeOrder ends up holding the parent's treeID, not an order; li_treeOrder holds
			// the selected item's own order, and li_treeOrder2 with ll_criOrder hold the
			// neighbour's ID and order once the sibling scan finds one.
			long ll_treeID = 0;
			long ll_treeOrder = 0;
			int	li_treeOrder = 0;
			int	li_treeOrder2 = 0;

			bool lb_AlreadyOpen = false;

			long ll_criOrder = 0;

			// getSelectedNodeID supplies the treeTable key of the node the menu acts on; every
			// query below is keyed on it.
			ll_treeID = getSelectedNodeID();
			
			// 기존 연결을 저장한다.
			if (oleDbConnection1.State == 0)
			{
				lb_AlreadyOpen = true;
			}

			// The flag is set when the connection is closed (State 0), so the connection is opened
			// only if needed; both exit paths below close it whatever state it started in.
			if (lb_AlreadyOpen)
			{
				oleDbConnection1.Open();
			}


			// parent값 검색.
			ls_execSql = "select ";
			ls_execSql = ls_execSql + "		treeParent ";
			ls_execSql = ls_execSql + "from ";
			ls_execSql = ls_execSql + "		treeTable ";
			ls_execSql = ls_execSql + "where ";
			ls_execSql = ls_execSql + "		treeID = " + ll_treeID.ToString();
			oleDbCommand1 = new OleDbCommand(ls_execSql, oleDbConnection1);
			// Unboxing with (int) requires treeParent to come back as a 32-bit integer; any other
			// provider type throws InvalidCastException here.
			ll_treeOrder = (int) oleDbCommand1.ExecuteScalar();
			oleDbCommand1.Dispose();



			// 선택된 아이템의 treeOrder값 검색
			ls_execSql = " select ";
			ls_execSql = ls_execSql + "		treeOrder ";
			ls_execSql = ls_execSql + "	from ";
			ls_execSql = ls_execSql + "		treeTable ";
			ls_execSql = ls_execSql + "	where ";
			ls_execSql = ls_execSql + "		treeID = " + ll_treeID.ToString();

			oleDbCommand1 = new OleDbCommand(ls_execSql, oleDbConnection1);
			// Going through ToString and Convert accepts whatever numeric type treeOrder has, such
			// as the double that the sibling reader reads with GetDouble.
			li_treeOrder = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			oleDbCommand1.Dispose();

			
			// 같은 treeParent 비교구문.
			ls_execSql = " select ";
			ls_execSql = ls_execSql + "		treeOrder, treeID ";
			ls_execSql = ls_execSql + "	from ";
			ls_execSql = ls_execSql + "		treeTable ";
			ls_execSql = ls_execSql + "	where ";
			ls_execSql = ls_execSql + "		treeParent = " + ll_treeOrder.ToString();
			ls_execSql = ls_execSql + "	order by ";
			ls_execSql = ls_execSql + "		treeOrder asc";

			oleDbCommand1 = new OleDbCommand(ls_execSql, oleDbConnection1);
			OleDbDataReader odr2 = oleDbCommand1.ExecuteReader();
			// Seeding with the selected ID means the value stays unchanged when no sibling comes
			// before it, which is how the top position is detected below.
			li_treeOrder2 = System.Convert.ToInt32(ll_treeID);

			// Walking the siblings in ascending order, each row before the selected one overwrites
			// the remembered neighbour, so at the break it holds the immediate predecessor.
			// Example: orders 1 (ID 10), 2 (ID 11), 3 (ID 12) with ID 12 selected: rows 1 and 2
			// are remembered in turn, row 3 breaks, leaving ID 11 with order 2.
			while(odr2.Read())
			{
				if (System.Convert.ToInt32(odr2.GetDouble(0)) == li_treeOrder)
				{
					break;
				}
				else
				{
					li_treeOrder2 = odr2.GetInt32(1);
					ll_criOrder = System.Convert.ToInt32(odr2.GetDouble(0));
				}
			}


			odr2.Close();
			oleDbCommand1.Dispose();

			// 값을 교체한다. -----------------------------------------------------------
			if (li_treeOrder2 != ll_treeID)
			{
				ls_execSql = " update ";
				ls_execSql = ls_execSql + "		treeTable ";
				ls_execSql = ls_execSql + "	set ";
				ls_execSql = ls_execSql + "		treeOrder = " + ll_criOrder.ToString();
				ls_execSql = ls_execSql + "	where ";
				ls_execSql = ls_execSql + "		treeID = " + ll_treeID.ToString();

				oleDbCommand1 = new OleDbCommand(ls_execSql, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();

				ls_execSql = " update ";
				ls_execSql = ls_execSql + "		treeTable ";
				ls_execSql = ls_execSql + "	set ";
				ls_execSql = ls_execSql + "		treeOrder = " + li_treeOrder.ToString();
				ls_execSql = ls_execSql + "	where ";
				ls_execSql = ls_execSql + "		treeID = " + li_treeOrder2.ToString();

				oleDbCommand1 = new OleDbCommand(ls_execSql, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}
			else
			{
				MessageBox.Show("[" + is_selectedItem + "] 항목은 현재 제일 상위에 위치하고 있습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				oleDbConnection1.Close();
				return;
			}

			oleDbConnection1.Close();

			// After the database change the parent's expanded state is toggled and the selected
			// node expanded; this method does not reorder the TreeNode objects itself.
			treeView1.SelectedNode.Parent.Toggle();
			treeView1.SelectedNode.Expand();
		}

		
		// 선택된 노드를 한단계 하위로 이동시킴.
		private void menuItemMoveDown_Click(object sender, System.EventArgs e)
		{
			string ls_execSql;

			long ll_treeID = 0;
			long ll_treeOrder = 0;
			int	li_treeOrder = 0;
			int	li_treeOrder2 = 0;
			bool lb_AlreadyOpen = false;

			long ll_criOrder = 0;
			
			ll_treeID = getSelectedNodeID();

			// 기존 연결을 저장한다.
			if (oleDbConnection1.State == 0)
			{
				lb_AlreadyOpen = true;
			}


			// Same open-if-closed rule as the move-up path; the connection is closed again on both
			// exits.
			if (lb_AlreadyOpen)
			{
				oleDbConnection1.Open();
			}


			// parent값 검색.
			ls_execSql = "select ";
			ls_execSql = ls_execSql + "		treeParent ";
			ls_execSql = ls_execSql + "from ";
			ls_execSql = ls_execSql + "		treeTable ";
			ls_execSql = ls_execSql + "where ";
			ls_execSql = ls_execSql + "		treeID = " + ll_treeID.ToString();
			oleDbCommand1 = new OleDbCommand(ls_execSql, oleDbConnection1);
			// Same unboxing rule: treeParent must be a 32-bit integer.
			ll_treeOrder = (int) oleDbCommand1.ExecuteScalar();
			oleDbCommand1.Dispose();



			// 선택된 아이템의 treeOrder값 검색
			ls_execSql = " select ";
			ls_execSql = ls_execSql + "		treeOrder ";
			ls_execSql = ls_execSql + "	from ";
			ls_execSql = ls_execSql + "		treeTable ";
			ls_execSql = ls_execSql + "	where ";
			ls_execSql = ls_execSql + "		treeID = " + ll_treeID.ToString();

			oleDbCommand1 = new OleDbCommand(ls_execSql, oleDbConnection1);
			li_treeOrder = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			oleDbCommand1.Dispose();


			
			// 같은 treeParent 비교구문.
			ls_execSql = " select ";
			ls_execSql = ls_execSql + "		treeOrder, treeID ";
			ls_execSql = ls_execSql + "	from ";
			ls_execSql = ls_execSql + "		treeTable ";
			ls_execSql = ls_execSql + "	where ";
			ls_execSql = ls_execSql + "		treeParent = " + ll_treeOrder.ToString();
			ls_execSql = ls_execSql + "	order by ";
			// Descending order makes the scan below stop at the selected item with the sibling of
			// next higher order remembered.
			ls_execSql = ls_execSql + "		treeOrder desc ";

			oleDbCommand1 = new OleDbCommand(ls_execSql, oleDbConnection1);
			OleDbDataReader odr3 = oleDbCommand1.ExecuteReader();
			li_treeOrder2 = System.Convert.ToInt32(ll_treeID);

			// Example: orders 1 (ID 10), 2 (ID 11), 3 (ID 12) with ID 10 selected: rows 3 and 2
			// are remembered in turn and row 1 breaks, leaving ID 11 with order 2.
			while(odr3.Read())
			{
				if (System.Convert.ToInt32(odr3.GetDouble(0)) == li_treeOrder)
				{
					break;
				}
				else
				{
					li_treeOrder2 = odr3.GetInt32(1);
					ll_criOrder = System.Convert.ToInt32(odr3.GetDouble(0));
				}
			}


			odr3.Close();
			oleDbCommand1.Dispose();


			// 값을 교체한다. -----------------------------------------------------------
			if (li_treeOrder2 != ll_treeID)
			{
				ls_execSql = " update ";
				ls_execSql = ls_execSql + "		treeTable ";
				ls_execSql = ls_execSql + "	set ";
				ls_execSql = ls_execSql + "		treeOrder = " + ll_criOrder.ToString();
				ls_execSql = ls_execSql + "	where ";
				ls_execSql = ls_execSql + "		treeID = " + ll_treeID.ToString();

				oleDbCommand1 = new OleDbCommand(ls_execSql, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();

				ls_execSql = " update ";
				ls_execSql = ls_execSql + "		treeTable ";
				ls_execSql = ls_execSql + "	set ";
				ls_execSql = ls_execSql + "		treeOrder = " + li_treeOrder.ToString();
				ls_execSql = ls_execSql + "	where ";
				ls_execSql = ls_execSql + "		treeID = " + li_treeOrder2.ToString();

				oleDbCommand1 = new OleDbCommand(ls_execSql, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}
			else
			{
				MessageBox.Show("[" + is_selectedItem + "] 항목은 현재 제일 하위에 위치하고 있습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				oleDbConnection1.Close();
				return;
			}

			oleDbConnection1.Close();

			treeView1.SelectedNode.Parent.Toggle();
			treeView1.SelectedNode.Expand();
		}

		
		// 선택된 아이템을 가장 맨 하위 order로 옮김
		private void menuIteMoveBottom_Click(object sender, System.EventArgs e)
		{
			string ls_execSql;

			long ll_treeID = 0;
			long ll_treeOrder = 0;
			int	li_treeOrder = 0;
			int	li_treeOrder2 = 0;
			bool lb_AlreadyOpen = false;

			ll_treeID = getSelectedNodeID();

			
			// 기존 연결을 저장한다.
			if (oleDbConnection1.State == 0)
			{
				lb_AlreadyOpen = true;
			}


			if (lb_AlreadyOpen)
			{
				oleDbConnection1.Open();
			}


			// parent값 검색.
			ls_execSql = "select ";
			ls_execSql = ls_execSql + "		treeParent ";
			ls_execSql = ls_execSql + "from ";
			ls_execSql = ls_execSql + "		treeTable ";
			ls_execSql = ls_execSql + "where ";
			ls_execSql = ls_execSql + "		treeID = " + ll_treeID.ToString();
			oleDbCommand1 = new OleDbCommand(ls_execSql, oleDbConnection1);
			ll_treeOrder = (int) oleDbCommand1.ExecuteScalar();
			oleDbCommand1.Dispose();



			// 선택된 아이템의 treeOrder값 검색
			ls_execSql = " select ";
			ls_execSql = ls_execSql + "		treeOrder ";
			ls_execSql = ls_execSql + "	from ";
			ls_execSql = ls_execSql + "		treeTable ";
			ls_execSql = ls_execSql + "	where ";
			ls_execSql = ls_execSql + "		treeID = " + ll_treeID.ToString();

			oleDbCommand1 = new OleDbCommand(ls_execSql, oleDbConnection1);
			li_treeOrder = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			oleDbCommand1.Dispose();


			// 추가된 아이템의 최상위 treeOrder값 검색
			ls_execSql = " select ";
			ls_execSql = ls_execSql + "		treeOrder, treeID ";
			ls_execSql = ls_execSql + "	from ";
			ls_execSql = ls_execSql + "		treeTable ";
			ls_execSql = ls_execSql + "	where ";
			ls_execSql = ls_execSql + "		treeParent = " + ll_treeOrder.ToString();
			ls_execSql = ls_execSql + "	order by ";
			// Descending order puts the sibling with the highest treeOrder first.
			ls_execSql = ls_execSql + "		treeOrder desc";

			oleDbCommand1 = new OleDbCommand(ls_execSql, oleDbConnection1);
			OleDbDataReader odr4 = oleDbCommand1.ExecuteReader();
			// Seeded with the selected ID so that an empty result also counts as already last.
			li_treeOrder2 = System.Convert.ToInt32(ll_treeID);
			// Only the first row is read: it gives the highest-ordered sibling's ID and replaces
			// li_treeOrder with that highest order.
			while(odr4.Read())
			{
				li_treeOrder2 = odr4.GetInt32(1);
				li_treeOrder = System.Convert.ToInt32(odr4.GetDouble(0));
				break;
			}

			odr4.Close();
			oleDbCommand1.Dispose();

			// If the highest sibling is the selected item itself it is already last. Otherwise it
			// gets the highest order plus one, e.g. sibling orders 1, 2, 5 give the moved item 6;
			// no other sibling is renumbered.
			if (li_treeOrder2 != ll_treeID)
			{
				li_treeOrder++;
				ls_execSql = " update ";
				ls_execSql = ls_execSql + "		treeTable ";
				ls_execSql = ls_execSql + "	set ";
				ls_execSql = ls_execSql + "		treeOrder = " + li_treeOrder.ToString();
				ls_execSql = ls_execSql + "	where ";
				ls_execSql = ls_execSql + "		treeID = " + ll_treeID.ToString();

				oleDbCommand1 = new OleDbCommand(ls_execSql, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}
			else
			{
				MessageBox.Show("[" + is_selectedItem + "] 항목은 현재 제일 하위에 위치하고 있습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				oleDbConnection1.Close();
				return;
			}

			oleDbConnection1.Close();

			treeView1.SelectedNode.Parent.Toggle();
			treeView1.SelectedNode.Expand();
		}



		// 선택된 트리의 하위 트리 삭제.
		private void removeChildNodes(System.Windows.Forms.TreeNode anode_tmp)
		{
			// The count is read once before the loop and index 0 is removed each pass, because
			// every removal shifts the remaining nodes down; the loop ends with all top-level
			// nodes of treeView1 removed.
			for (int i = 0, i_cnt = treeView1.Nodes.Count; i < i_cnt; i++)
			{
				// 서브노드들을 지운다.
				this.treeView1.Nodes.RemoveAt(0);
			}
		}

		private void dataWindowControl1_Click(object sender, System.EventArgs e)
		{
		}

		private void uc_itemTree1_Load_1(object sender, System.EventArgs e)
		{
		}

		private void menuItemNoteAdd_Click(object sender, System.EventArgs e)
		{
			// Runs the same handler as the add picture box, so the menu and the picture box behave
			// identically.
			pictureBoxAdd_Click(sender, e);
		}

		private void menuItemNoteDelete_Click(object sender, System.EventArgs e)
		{
			pictureBoxDelete_Click(sender, e);
		}

		private void menuItemNoteSave_Click(object sender, System.EventArgs e)
		{
			pictureBoxSave_Click(sender, e);
		}

		/// <summary>
		/// 금액정렬 시킨다.
		/// </summary>
		private void menuItemSortMoney_Click(object sender, System.EventArgs e)
		{
			// Sorting needs at least one row; with none, the check marks and ii_sortType are left
			// as they were, so the previous sort choice stays active.
			if (dw_list.RowCount > 0)
			{
				// Exactly one sort item is left checked; menuItemSortA and menuItemSortD read
				// these marks to re-run the chosen sort.
				menuItemSortBank.Checked = false;
				menuItemSortCard.Checked = false;
				menuItemSortEval.Checked = false;
				menuItemSortMemo.Checked = false;
				menuItemSortMoney.Checked = true;
				menuItemSortNoteDate.Checked = false;
				menuItemSortPayDate.Checked = false;
				// ii_sortType records the chosen sort as a code: 1 noteValue here, 2 bankid, 3
				// cardid, 4 noteDate, 5 payDate, 6 noteEval, 7 noteMemo.
				ii_sortType = 1;

				// A single row needs no reordering, so only the check mark and the code change.
				if (dw_list.RowCount > 1)
				{
					dw_list.SelectRow(dw_list.CurrentRow, false);
					// Both flags are held true only while Sort runs and are reset right after, so
					// any code that checks them during the sort sees them set.
					ib_retrieveChk = true;
					ib_resetChk = true;

					// The spec is the key column plus a unique ID as tie-breaker, both in the
					// is_sortType direction; with is_sortType "d" it reads "noteValue d, noteid
					// d". dw_bankinput rows use bankdetailid as the tie-breaker instead of noteid.
					if (dw_list.DataWindowObject == "dw_bankinput")
					{
						dw_list.SetSort("noteValue " + this.is_sortType + ", bankdetailid " + is_sortType);
					}
					else
					{
						dw_list.SetSort("noteValue " + this.is_sortType + ", noteid " + is_sortType);
					}
					dw_list.Sort();

					ib_retrieveChk = false;
					ib_resetChk = false;

					// Focus returns to the noteMemo column and the current row is highlighted
					// again after the reorder.
					dw_list.SetColumn("noteMemo");
					dw_list.SelectRow(dw_list.CurrentRow, true);
				}					
			}
		}

		/// <summary>
		/// 은행정렬
		/// </summary>
		private void menuItemSortBank_Click(object sender, System.EventArgs e)
		{
			if (dw_list.RowCount > 0)
			{
				menuItemSortBank.Checked = true;
				menuItemSortCard.Checked = false;
				menuItemSortEval.Checked = false;
				menuItemSortMemo.Checked = false;
				menuItemSortMoney.Checked = false;
				menuItemSortNoteDate.Checked = false;
				menuItemSortPayDate.Checked = false;
				ii_sortType = 2;

				if (dw_list.RowCount > 1)
				{
					dw_list.SelectRow(dw_list.CurrentRow, false);
					ib_retrieveChk = true;
					ib_resetChk = true;

					// Same tie-breaker choice: bankdetailid for dw_bankinput, noteid otherwise.
					if (dw_list.DataWindowObject == "dw_bankinput")
					{
						dw_list.SetSort("bankid " + is_sortType + ", bankdetailid " + is_sortType);
					}
					else
					{
						dw_list.SetSort("bankid " + is_sortType + ", noteid " + is_sortType);
					}
					dw_list.Sort();

					ib_retrieveChk = false;
					ib_resetChk = false;

					dw_list.SetColumn("noteMemo");
					dw_list.SelectRow(dw_list.CurrentRow, true);
				}
			}
		}

		/// <summary>
		/// 카드정렬
		/// </summary>
		private void menuItemSortCard_Click(object sender, System.EventArgs e)
		{
			if (dw_list.RowCount > 0)
			{
				// Card sort applies only to the three note-input DataWindow objects; for any other
				// object nothing changes, including the check marks.
				if (dw_list.DataWindowObject == "dw_noteinput" || dw_list.DataWindowObject == "dw_noteinput2" || dw_list.DataWindowObject == "dw_noteinput_auto")
				{
					menuItemSortBank.Checked = false;
					menuItemSortCard.Checked = true;
					menuItemSortEval.Checked = false;
					menuItemSortMemo.Checked = false;
					menuItemSortMoney.Checked = false;
					menuItemSortNoteDate.Checked = false;
					menuItemSortPayDate.Checked = false;
					ii_sortType = 3;

					if (dw_list.RowCount > 1)
					{
						dw_list.SelectRow(dw_list.CurrentRow, false);
						ib_retrieveChk = true;
						ib_resetChk = true;

						dw_list.SetSort("cardid " + is_sortType + ", noteid " + is_sortType);

						dw_list.Sort();
						ib_resetChk = false;
						ib_retrieveChk = false;

						dw_list.SetColumn("noteMemo");
						dw_list.SelectRow(dw_list.CurrentRow, true);
					}
				}
			}
		}

		/// <summary>
		/// 작성일순 정렬
		/// </summary>
		private void menuItemSortNoteDate_Click(object sender, System.EventArgs e)
		{
			if (dw_list.RowCount > 0)
			{
				menuItemSortBank.Checked = false;
				menuItemSortCard.Checked = false;
				menuItemSortEval.Checked = false;
				menuItemSortMemo.Checked = false;
				menuItemSortMoney.Checked = false;
				menuItemSortNoteDate.Checked = true;
				menuItemSortPayDate.Checked = false;

				if (dw_list.RowCount > 1)
				{
					// Unlike the other sorts, the code is set only when there are at least two
					// rows, so with a single row the check mark moves while ii_sortType keeps its
					// previous value.
					ii_sortType = 4;

					dw_list.SelectRow(dw_list.CurrentRow, false);
					ib_retrieveChk = true;
					ib_resetChk = true;
					
					if (dw_list.DataWindowObject == "dw_bankinput")
					{
						dw_list.SetSort("noteDate " + is_sortType + ", bankdetailid " + is_sortType);
					}
					else
					{
						dw_list.SetSort("noteDate " + is_sortType + ", noteid " + is_sortType);
					}
					dw_list.Sort();
					ib_resetChk = false;
					ib_retrieveChk = false;

					dw_list.SetColumn("noteMemo");
					dw_list.SelectRow(dw_list.CurrentRow, true);
				}
			}
		}

		/// <summary>
		/// 만기일순 정렬
		/// </summary>
		private void menuItemSortPayDate_Click(object sender, System.EventArgs e)
		{
			if (dw_list.RowCount > 0)
			{
				menuItemSortBank.Checked = false;
				menuItemSortCard.Checked = false;
				menuItemSortEval.Checked = false;
				menuItemSortMemo.Checked = false;
				menuItemSortMoney.Checked = false;
				menuItemSortNoteDate.Checked = false;
				menuItemSortPayDate.Checked = true;
				ii_sortType = 5;


				if (dw_list.RowCount > 1)
				{
					dw_list.SelectRow(dw_list.CurrentRow, false);
					ib_retrieveChk = true;
					ib_resetChk = true;

					// Same tie-breaker choice as the other sorts, keyed on payDate.
					if (dw_list.DataWindowObject == "dw_bankinput")
					{
						dw_list.SetSort("payDate " + is_sortType + ", bankdetailid " + is_sortType);
					}
					else
					{
						dw_list.SetSort("payDate " + is_sortType + ", noteid " + is_sortType);
					}
					dw_list.Sort();
					ib_resetChk = false;
					ib_retrieveChk = false;

					dw_list.SetColumn("noteMemo");
					dw_list.SelectRow(dw_list.CurrentRow, true);
				}
			}
		}

		/// <summary>
		/// 평가정렬
		/// </summary>
		private void menuItemSortEval_Click(object sender, System.EventArgs e)
		{
			// Evaluation sort is refused for dw_bankinput, so that object never gets this item
			// checked; the tie-breaker is always noteid.
			if (dw_list.RowCount > 0 && dw_list.DataWindowObject != "dw_bankinput")
			{
				menuItemSortBank.Checked = false;
				menuItemSortCard.Checked = false;
				menuItemSortEval.Checked = true;
				menuItemSortMemo.Checked = false;
				menuItemSortMoney.Checked = false;
				menuItemSortNoteDate.Checked = false;
				menuItemSortPayDate.Checked = false;
				ii_sortType = 6;

				if (dw_list.RowCount > 1)
				{
					dw_list.SelectRow(dw_list.CurrentRow, false);
					ib_retrieveChk = true;
					ib_resetChk = true;
					dw_list.SetSort("noteEval " + is_sortType + ", noteid " + is_sortType);
					dw_list.Sort();
					ib_resetChk = false;
					ib_retrieveChk = false;

					dw_list.SetColumn("noteMemo");
					dw_list.SelectRow(dw_list.CurrentRow, true);
				}
			}
		}

		/// <summary>
		/// 메모순 정렬
		/// </summary>
		private void menuItemSortMemo_Click(object sender, System.EventArgs e)
		{
			if (dw_list.RowCount > 0)
			{
				menuItemSortBank.Checked = false;
				menuItemSortCard.Checked = false;
				menuItemSortEval.Checked = false;
				menuItemSortMemo.Checked = true;
				menuItemSortMoney.Checked = false;
				menuItemSortNoteDate.Checked = false;
				menuItemSortPayDate.Checked = false;
				ii_sortType = 7;

				if (dw_list.RowCount > 1)
				{
					dw_list.SelectRow(dw_list.CurrentRow, false);
					ib_retrieveChk = true;
					ib_resetChk = true;
					// Memo sort keeps the usual tie-breaker choice and leaves focus on noteMemo
					// like the others.
					if (dw_list.DataWindowObject == "dw_bankinput")
					{
						dw_list.SetSort("noteMemo " + is_sortType + ", bankdetailid " + is_sortType);
					}
					else
					{
						dw_list.SetSort("noteMemo " + is_sortType + ", noteid " + is_sortType);
					}
					dw_list.Sort();
					ib_resetChk = false;
					ib_retrieveChk = false;

					dw_list.SetColumn("noteMemo");
					dw_list.SelectRow(dw_list.CurrentRow, true);
				}
			}
		}
		
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			
		}

		private void menuItemSortA_Click(object sender, System.EventArgs e)
		{
			// is_sortType is the direction suffix every SetSort spec appends; "a" gives ascending.
			is_sortType = "a";
			menuItemSortD.Checked = false;
			menuItemSortA.Checked = true;
			
			// Each sort item that is currently checked is re-run so the list is re-sorted in the
			// new direction; since the sort handlers leave a single mark, this normally re-runs
			// that one sort.
			if (menuItemSortBank.Checked == true)
			{
				menuItemSortBank_Click(sender, e);
			}
			if (menuItemSortCard.Checked == true)
			{
				menuItemSortCard_Click(sender, e);
			}
			if (menuItemSortEval.Checked == true)
			{
				menuItemSortEval_Click(sender, e);
			}
			if (menuItemSortMemo.Checked == true)
			{
				menuItemSortMemo_Click(sender, e);
			}
			if (menuItemSortMoney.Checked == true)
			{
				menuItemSortMoney_Click(sender, e);
			}
			if (menuItemSortNoteDate.Checked == true)
			{
				menuItemSortNoteDate_Click(sender, e);
			}
			if (menuItemSortPayDate.Checked == true)
			{
				menuItemSortPayDate_Click(sender, e);
			}
		}

		private void menuItemSortD_Click(object sender, System.EventArgs e)
		{
			// "d" gives descending in every SetSort spec; the checked sort is then re-run exactly
			// as in the ascending handler.
			is_sortType = "d";
			menuItemSortD.Checked = true;
			menuItemSortA.Checked = false;
			
			if (menuItemSortBank.Checked == true)
			{
				menuItemSortBank_Click(sender, e);
			}
			if (menuItemSortCard.Checked == true)
			{
				menuItemSortCard_Click(sender, e);
			}
			if (menuItemSortEval.Checked == true)
			{
				menuItemSortEval_Click(sender, e);
			}
			if (menuItemSortMemo.Checked == true)
			{
				menuItemSortMemo_Click(sender, e);
			}
			if (menuItemSortMoney.Checked == true)
			{
				menuItemSortMoney_Click(sender, e);
			}
			if (menuItemSortNoteDate.Checked == true)
			{
				menuItemSortNoteDate_Click(sender, e);
			}
			if (menuItemSortPayDate.Checked == true)
			{
				menuItemSortPayDate_Click(sender, e);
			}
		}

		private void pictureBoxTreeDown_Click(object sender, System.EventArgs e)
		{
			// Hides the bank list and evaluation panel; the matching up handler shows both again.
			this.dw_bankList.Visible = false;
			this.panelEval.Visible = false;
		}

		private void pictureBoxTreeUp_Click(object sender, System.EventArgs e)
		{
			this.dw_bankList.Visible = true;
			this.panelEval.Visible = true;
		}

		private void label9_Click(object sender, System.EventArgs e)
		{
		
		}

		private string checkDateByHoliday(string as_date)
		{
			bool lb_check = true;
			// as_date must be yyyyMMdd; Substring and Convert throw on short or non-numeric text,
			// and the DateTime constructor throws on an impossible date.
			DateTime ldt_chkDay = new DateTime(System.Convert.ToInt32(as_date.Substring(0,4)), System.Convert.ToInt32(as_date.Substring(4,2)), System.Convert.ToInt32(as_date.Substring(6,2)));
			string ls_chkDate = "";
			int li_tmp = 999999;

			// Each pass rebuilds the yyyyMMdd text of the candidate day with zero-padded month and
			// day, asks isHoliday, and moves one day forward on a holiday. Example: a Saturday
			// input checks Saturday, then Sunday, then Monday, and returns Monday's text if Monday
			// is not a calendar holiday.
			while(lb_check)
			{
				li_tmp = ldt_chkDay.Year;
				ls_chkDate = li_tmp.ToString();
				
				li_tmp = ldt_chkDay.Month;
				if (li_tmp < 10)
				{
					ls_chkDate = ls_chkDate + "0" + li_tmp.ToString();
				}
				else
				{
					ls_chkDate = ls_chkDate + li_tmp.ToString();
				}

				li_tmp = ldt_chkDay.Day;
				if (li_tmp < 10)
				{
					ls_chkDate = ls_chkDate + "0" + li_tmp.ToString();
				}
				else
				{
					ls_chkDate = ls_chkDate + li_tmp.ToString();
				}

				if (isHoliday(ls_chkDate))
				{
					ldt_chkDay = ldt_chkDay.AddDays(1);
				}
				else
				{
					break;
				}
			}
			// When the input day is not a holiday the result is the same date re-formatted.
			return ls_chkDate;		
		}

		private bool isHoliday(string as_date)
		{
			string ls_execSql = "";
			string ls_executeReturn = "";
			string ls_tmpDate = "";
			lunar_t	l_t = new lunar_t();
			
			bool lb_existFlag = false;

			DateTime ldt_orgDate = new DateTime(System.Convert.ToInt32(as_date.Substring(0,4)), System.Convert.ToInt32(as_date.Substring(4,2)), System.Convert.ToInt32(as_date.Substring(6,2)));
	
			// 해당 체크날짜의 요일이 토요일 또는 일요일이면 공휴일 처리함.
			ls_executeReturn = ldt_orgDate.DayOfWeek.ToString();
			
			if (ls_executeReturn == "Sunday" || ls_executeReturn == "Saturday")
			{
				return true;
			}
				
			
			// A separate Jet connection to the calendar .mdb in the application folder is created
			// on each call; being new, it is closed at this point, so the flag below is set and
			// the connection is opened, then closed before each return that follows.
			OleDbConnection oleDbConnection_Calendar = new OleDbConnection();
			string calendarPath = Application.StartupPath;
			oleDbConnection_Calendar.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
				+ "Data Source=\"" + calendarPath + "\\lanrerelCalendar.mdb\";"
				+ "User ID=Admin;"
				+ "Jet OLEDB:DataBase Password=<calendar-db-password>";

			// 기존 연결을 저장한다.
			if (oleDbConnection_Calendar.State == 0)
			{
				lb_existFlag = true;
			}

			if (lb_existFlag)
			{
				oleDbConnection_Calendar.Open();
			}

			// 양력 휴일 확인
			ls_execSql = " select ";
			ls_execSql = ls_execSql + "		calHoliday ";
			ls_execSql = ls_execSql + "	from ";
			ls_execSql = ls_execSql + "		calendar ";
			ls_execSql = ls_execSql + "	where ";
			// Only rows of the four listed calType categories whose calKind is 양력 count here; the
			// 음력 rows are checked later against the lunar date.
			ls_execSql = ls_execSql + "		(calType = '국경일' or ";
			ls_execSql = ls_execSql + "		calType = '국가기념일' or ";
			ls_execSql = ls_execSql + "		calType = '절기' or ";
			ls_execSql = ls_execSql + "		calType = '명절' ) and";
			ls_execSql = ls_execSql + "		calKind = '양력' and ";
			ls_execSql = ls_execSql + "		caldate = ?";

			oleDbCommand1 = new OleDbCommand(ls_execSql, oleDbConnection_Calendar);
			// The year is replaced by 9999, so holidays are keyed by month and day only: an input
			// with month 03 and day 01 is looked up as 99990301. OLE DB binds the ? placeholder by
			// position, so the parameter name plays no part in matching.
			oleDbCommand1.Parameters.AddWithValue("@caldate", "9999" + as_date.Substring(4,4));
			
			try
			{
				// When no row matches, ExecuteScalar returns null and ToString throws; the catch
				// turns that, and any query error, into an empty result that counts as not a
				// holiday.
				ls_executeReturn = oleDbCommand1.ExecuteScalar().ToString();
			}
			catch(Exception e)
			{
				string ls_msg = e.Message;
				ls_executeReturn = "";
			}

			// Only the value Y marks a holiday; any other calHoliday value falls through to the
			// lunar check.
			if (ls_executeReturn == "Y")
			{
				if (lb_existFlag)
				{
					oleDbConnection_Calendar.Close();
				}
				return true;
			}

			// 음력 휴일 확인
			SolarToLunar(
				System.Convert.ToInt32(as_date.Substring(0,4)), 
				System.Convert.ToInt32(as_date.Substring(4,2)), 
				System.Convert.ToInt32(as_date.Substring(6,2)), ref l_t);

			// SolarToLunar has filled l_t with the lunar month and day of the same date; they are
			// zero-padded into MMdd here and looked up below with the same 9999 prefix among the
			// 음력 rows.
			if (l_t.month > 9)
			{
				ls_tmpDate = l_t.month.ToString();
			}
			else
			{
				ls_tmpDate = "0" + l_t.month.ToString();
			}
			if (l_t.day > 9)
			{
				ls_tmpDate = ls_tmpDate + l_t.day.ToString();
			}
			else
			{
				ls_tmpDate = ls_tmpDate + "0" + l_t.day.ToString();
			}

			ls_execSql = " select ";
			ls_execSql = ls_execSql + "		calHoliday ";
			ls_execSql = ls_execSql + "	from ";
			ls_execSql = ls_execSql + "		calendar ";
			ls_execSql = ls_execSql + "	where ";
			ls_execSql = ls_execSql + "		(calType = '국경일' or ";
			ls_execSql = ls_execSql + "		calType = '국가기념일' or ";
			ls_execSql = ls_execSql + "		calType = '절기' or ";
			ls_execSql = ls_execSql + "		calType = '명절' ) and";
			ls_execSql = ls_execSql + "		calKind = '음력' and ";
			ls_execSql = ls_execSql + "		caldate = ? ";

			oleDbCommand1 = new OleDbCommand(ls_execSql, oleDbConnection_Calendar);
			oleDbCommand1.Parameters.AddWithValue("@caldate", "9999" + ls_tmpDate);
			
			try
			{
				ls_executeReturn = oleDbCommand1.ExecuteScalar().ToString();
			}
			catch(Exception e)
			{
				string ls_msg = e.Message;
				ls_executeReturn = "";
			}

			if (ls_executeReturn == "Y")
			{
				if (lb_existFlag)
				{
					oleDbConnection_Calendar.Close();
				}
				return true;
			}
			
			// Neither the solar nor the lunar lookup matched, so the day is reported as a working
			// day.
			if (lb_existFlag)
			{
				oleDbConnection_Calendar.Close();
			}
			return false;
		}

		private void labelGuide1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
		
		}

		private void labelAboutAuto2_Click(object sender, System.EventArgs e)
		{
		
		}

		private void pictureBoxGuide2_2_Click(object sender, System.EventArgs e)
		{
		
		}

		private void pictureBoxGuide2_Click(object sender, System.EventArgs e)
		{
		
		}

		private void labelGuide2_Click(object sender, System.EventArgs e)
		{
		
		}

		// 트리 수정메뉴
		private void label21_Click(object sender, System.EventArgs e)
		{
			// Label shortcut that runs the tree modify menu handler.
			menuItemModify_Click(sender, e);
		}

		// 트리 삭제
		private void labelTreeDelete_Click(object sender, System.EventArgs e)
		{
			menuItemDelete_Click(sender, e);
		}

		private void contextMenu2_Popup(object sender, System.EventArgs e)
		{
		
		}

		// 트리 추가
		private void labelTreeAdd_Click(object sender, System.EventArgs e)
		{
			menuItemAdd_Click(sender, e);
		}

		/// <summary>
		/// 상호명을 선택했을 때 보여주는 데이터윈도우에서 엔터키 입력
		/// </summary>
		private void dw_client_mini_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The name popup only applies to the three DataWindow objects with an acquaintance
			// column; Enter hides it first, then copies the popup's current name into the current
			// list row.
			if(dw_list.DataWindowObject == "dw_noteinput" || dw_list.DataWindowObject == "dw_noteinput_auto" || dw_list.DataWindowObject == "dw_noteincomeinput")
			{
				if(e.KeyCode == Keys.Return)
				{
					dw_client_mini.Visible = false;	
				
					if(dw_client_mini.RowCount == 0)
					{
						return;
					}

					string ls_ref_desc = dw_client_mini.GetItemString(dw_client_mini.CurrentRow, "acquaintance");
					dw_list.SetItemString(dw_list.CurrentRow, "acquaintance", ls_ref_desc);
					// Status N becomes U so the row is treated as modified; any other status is
					// left untouched.
					if(dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
					{
						dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
					}				
				}
			}
		}

		/// <summary>
		/// 상호명을 선택했을 때 보여주는 데이터윈도우에서 클릭
		/// </summary>
		private void dw_client_mini_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(dw_list.DataWindowObject == "dw_noteinput" || dw_list.DataWindowObject == "dw_noteinput_auto" || dw_list.DataWindowObject == "dw_noteincomeinput")
			{
				dw_client_mini.Visible = false;	
				
				// CurrentRow below 1 means the popup has no current row; it is already hidden, so
				// the click only closes it.
				if (dw_client_mini.CurrentRow < 1)
				{
					return;
				}

				string ls_ref_desc = dw_client_mini.GetItemString(dw_client_mini.CurrentRow, "acquaintance");
				dw_list.SetItemString(dw_list.CurrentRow, "acquaintance", ls_ref_desc);

				if(dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
				{
					dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
				}
			}
		}

		/// <summary>
		/// 아는사람 리스트를 가져옴.
		/// </summary>
		private void loadAcquaintance()
		{
			string ls_execSql = "";
			int curRow;
			OleDbDataReader odr = null;

			
			// Opened only if closed, but closed unconditionally after the query.
			if (oleDbConnection1.State == 0)
			{
				oleDbConnection1.Open();		
			}


			// Reset clears earlier rows so repeated calls do not stack duplicates.
			this.dw_client_mini.Reset();

			try
			{
				ls_execSql = " select ";
				ls_execSql = ls_execSql + "		a_id, acquaintance, a_address, a_tel, a_memo ";
				ls_execSql = ls_execSql + "	from ";
				ls_execSql = ls_execSql + "		acquaintanceTable ";
				ls_execSql = ls_execSql + " order by ";
				ls_execSql = ls_execSql + "		acquaintance asc";

				oleDbCommand1 = new OleDbCommand(ls_execSql, oleDbConnection1);
				odr = oleDbCommand1.ExecuteReader();

				while(odr.Read())
				{
					// InsertRow(0) appends after the last row, so the popup keeps the query's
					// ascending-name order.
					curRow = this.dw_client_mini.InsertRow(0);
					// a_id is read as a 32-bit integer and stored as a DataWindow number.
					this.dw_client_mini.SetItemDouble(curRow, "a_id", Convert.ToDouble(odr.GetInt32(0)));
					this.dw_client_mini.SetItemString(curRow, "acquaintance", odr.GetString(1));
					// Address, phone and memo may be null and are left empty when they are; the
					// name column is read without such a check.
					if (!odr.IsDBNull(2)) this.dw_client_mini.SetItemString(curRow, "a_address", odr.GetString(2));
					if (!odr.IsDBNull(3)) this.dw_client_mini.SetItemString(curRow, "a_tel", odr.GetString(3));
					if (!odr.IsDBNull(4)) this.dw_client_mini.SetItemString(curRow, "a_memo", odr.GetString(4));
				}

				odr.Close();
				oleDbCommand1.Dispose();
			}
			catch(Exception e)
			{
				// On failure the reader and command are cleaned up and the message shown; rows
				// inserted before the failure stay in the popup.
				string ls_errorMsg = e.Message;
				if (odr != null && !odr.IsClosed)
				{
					odr.Close();
				}
				oleDbCommand1.Dispose();
				MessageBox.Show(ls_errorMsg, "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			
			oleDbConnection1.Close();

			// Aligns the popup's left edge with the list's acquaintance column, 2 units further
			// left.
			int xpos = System.Convert.ToInt32(this.dw_list.Describe("acquaintance.x")) + this.dw_list.Location.X - 2;
			int li_firstRowOnPage = System.Convert.ToInt32(this.dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
			// Assumes a 25-unit header and 24-unit rows and puts the popup just below the current
			// row: with list Y 100, first visible row 1 and current row 3, ypos = 100 + 25 + 3 ×
			// 24 − 1 = 196.
			int ypos = this.dw_list.Location.Y + 25 + (this.dw_list.CurrentRow - li_firstRowOnPage + 1) * 24 - 1;
			// Past row 7 the popup goes above the current row instead, its bottom at the row's top
			// edge: current row 8, first row 1, height 150 gives 100 + 25 + 7 × 24 − 150 = 143.
			// The test uses the absolute row number, not the position on the page.
			if (this.dw_list.CurrentRow > 07)
			{
				ypos = this.dw_list.Location.Y + 25 + (this.dw_list.CurrentRow - li_firstRowOnPage) * 24 - this.dw_client_mini.Height;
			}
			this.dw_client_mini.Location = new Point(xpos, ypos);
		}

		/// <summary>
		/// 회사명 검색
		/// </summary>
		private void searchCompany()
		{
			// AcceptText commits text still in the edit box so the acquaintance read below is what
			// was typed.
			this.dw_list.AcceptText();

			string ls_compName = " ";

			if (!this.dw_list.IsItemNull(this.dw_list.CurrentRow, "acquaintance"))
			{
				ls_compName = this.dw_list.GetItemString(this.dw_list.CurrentRow, "acquaintance");
			}
			else
			{
				return;
			}

			if (this.dw_client_mini.RowCount == 0)
			{
				return;
			}

			// 회사명으로 검색 -------------
			int selectedRow = 1;
			// All popup rows are deselected first so only the match ends up highlighted.
			for ( int i = 1; i < this.dw_client_mini.RowCount + 1; i++)
			{
				this.dw_client_mini.SelectRow(i,false);
			}
			// The first row whose trimmed name starts with the trimmed input wins; with the popup
			// in ascending order from loadAcquaintance this is the alphabetically first prefix
			// match. A blank input trims to empty and matches row 1.
			for ( int i = 1; i < this.dw_client_mini.RowCount + 1; i++)
			{
				if (this.dw_client_mini.GetItemString(i, "acquaintance").Trim().StartsWith(ls_compName.Trim()))
				{
					selectedRow = i;
					break;
				}
			}

			if ( selectedRow > this.dw_client_mini.RowCount )	// 검색 없음
			{
				selectedRow = 1;
			}
			
			if (this.dw_client_mini.RowCount > 0)
			{
				// With no match selectedRow stays 1, so the first row is made current, highlighted
				// and scrolled into view.
				this.dw_client_mini.SetRow(selectedRow);		// selectedRow 위치로 이동
				this.dw_client_mini.SelectRow(selectedRow,true);	// 검색한 로우 선택
				this.dw_client_mini.ScrollToRow(selectedRow);		// 검색한 로우 포커스
			}
		}
	}
}
