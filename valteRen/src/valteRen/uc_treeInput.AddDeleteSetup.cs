/*
 * Handles the add, delete and settings actions of the tree-based ledger input control, along with
 * dragging the floating item tree and reordering tree nodes. Deleting works in one of two ways.
 * For bank-style lists, a saved row is removed from bankDetail right away, along with any linked
 * transfer or fee rows, and the list is then reloaded. In every other case the change stays in the
 * dw_list buffers until a later save. Adding inserts a dated row at the top of dw_list, taking its
 * defaults from the current row. All database work goes through the shared oleDbConnection1 and
 * oleDbCommand1 fields: the connection is opened only when closed and closed again afterwards, and
 * ib_dwSave is set whenever the grid holds unsaved changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Web;
using Sybase.DataWindow;

namespace valteRen
{
	public partial class uc_treeInput : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Deletes the current dw_list row after an empty-list check and a Yes/No confirmation.
		/// Rows whose row_status is "U" (saved rows edited since they were read) are refused
		/// outright. A notePay of 5 only adds a warning, and the deletion still goes ahead.
		/// </summary>
		private void pictureBoxDelete_Click(object sender, System.EventArgs e)
		{
			string ls_sql;
			string ls_bankDetailID;

			bool lb_close = false;
			bool lb_test = false;

			// Pushes any value still being typed into the buffer, so the row_status and item
			// values read below match what is on screen.
			dw_list.AcceptText();

			if(dw_list.RowCount < 1)
			{
				MessageBox.Show("목록에 삭제할 내역이 없습니다.","알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if(MessageBox.Show("정말로 삭제하시겠습니까 ?","알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
				== DialogResult.No)
			{				
				return;
			}

			if(dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "U")
			{
				MessageBox.Show("저장되어 있는 내역을 정정했을 경우는 삭제가 안됩니다.\r\n\r\n목록을 새로 읽은후 또는 저장후 삭제해주십시오.","알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}					

			if(dw_list.GetItemDouble(dw_list.CurrentRow, "notePay") == 5)
			{
				MessageBox.Show("현금 서비스 삭제 후에는 [자산관리->자산설정] 에서 현금 설정 내역을 삭제해주십시오.\r\n\r\n수수료를 입력한 부분이 있다면 수수료도 삭제해주십시오.","알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}

			// 통장 거래내역
			if(dw_list.DataWindowObject == "dw_bankinput"
				 || is_selectedItem == "적금"
				 || is_selectedItem == "펀드"
				)
			{
				// 현재 필드가 새로추가한 부분인지 아닌지 확인하면 된다.
				if(dw_list.GetItemString(dw_list.CurrentRow, "row_status") != "I")
				{	
					if(oleDbConnection1.State == ConnectionState.Closed)
					{
						lb_close = true;
					}
					if(lb_close)
					{
						oleDbConnection1.Open();
					}

					// Finds the smallest bankDetailID of this bank among rows with treeid 0,
					// cardid -1 and banktype 1, which is treated as the account's opening-balance
					// record. If bank 7's smallest such id is 120 and the current row's
					// bankdetailid is also 120, the deletion stops here.
					ls_sql = " select ";
					ls_sql += "		min (bankDetailID) ";
					ls_sql += "	from ";
					ls_sql += "		bankDetail ";
					ls_sql += "	where ";
					ls_sql += "		bankid = " + dw_list.GetItemDouble(dw_list.CurrentRow, "bankid").ToString();
					ls_sql += "		and treeid = 0 ";
					ls_sql += "		and cardid = -1 ";
					ls_sql += "		and banktype = 1 ";
					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
          ls_bankDetailID = oleDbCommand1.ExecuteScalar().ToString();
					oleDbCommand1.Dispose();

					// Both sides are compared as strings. A whole double such as 120 formats as
					// "120", so the text matches the scalar returned by ExecuteScalar.
					if(ls_bankDetailID == dw_list.GetItemDouble(dw_list.CurrentRow, "bankdetailid").ToString())
					{
						MessageBox.Show("삭제하시려는 내역이 통장 생성시의 최초 잔액입니다.\r\n\r\n통장 최초 잔액 삭제는 권장하지 않습니다.\r\n\r\n최초 잔액을 꼭 삭제하고 싶으시다면 금액을 0 으로 정정후 저장하시면 됩니다.","알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						oleDbConnection1.Close();
		 
						return;
					}


					// 삭제하려는 내역이 사실상 입금 또는 출금 형식을 띄고있는지 확인한다.
					// 계좌 이체인지 확인
					ls_sql = " select ";
					ls_sql += "		refBankDetailID ";
					ls_sql += "	from ";
					ls_sql += "		bankDetail ";
					ls_sql += " where ";
					ls_sql += "		bankDetailID = " + dw_list.GetItemDouble(dw_list.CurrentRow, "bankdetailid").ToString();

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					int li_refBankDetailID = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();

					// 계좌 이체 수수료
					ls_sql = " select ";
					ls_sql += "		cardid ";
					ls_sql += "	from ";
					ls_sql += "		bankDetail ";
					ls_sql += " where ";
					ls_sql += "		bankDetailID = " + dw_list.GetItemDouble(dw_list.CurrentRow, "bankdetailid").ToString();

          oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					int li_cardID = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();

					// cardid is stored negated, so negating it again gives the bankDetailID of the
					// fee row. For example, -345 becomes 345. A cardid of 0 or -1 gives 0 or 1,
					// which the check below treats as having no fee.
					li_cardID = -li_cardID;


					// 삭제를 수행한다.
					ls_sql = " delete ";
					ls_sql += "		from bankDetail ";
					ls_sql += " where ";
					ls_sql += "		bankDetailID = " + dw_list.GetItemDouble(dw_list.CurrentRow, "bankdetailid").ToString();

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

					// Any error from the delete is swallowed, and the deletedNoteID insert below
					// still runs for the same id.
					try
					{
						oleDbCommand1.ExecuteNonQuery();
					}
					catch(Exception)
					{
					}
					oleDbCommand1.Dispose();

					// 삭제 id 기록
					ls_sql = " insert into deletedNoteID ";
					ls_sql += "		(noteID, chk) ";
					ls_sql += "	values ";
					ls_sql += "		(" + dw_list.GetItemDouble(dw_list.CurrentRow, "bankdetailid").ToString() + ", 'bankDetail') ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();

					// Only asks about the paired transfer row when one is linked. Answering No
					// leaves that row in bankDetail.
					if(li_refBankDetailID > 0)
					{
						// 계좌이체 입금/출금도 삭제할지?
						if(MessageBox.Show("계좌 이체를 생성시에는 입금/출금이 쌍으로 생성되어 등록됩니다.\r\n\r\n계좌 이체 자료를 삭제하시면 쌍으로 생성된 다른 자료도 함께 삭제됩니다."
							+ "\r\n\r\n" + "함께 삭제하시겠습니까 ?","유리트", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
							== DialogResult.Yes)
						{
							// 삭제를 수행한다.
							ls_sql = " delete ";
							ls_sql += "		from bankDetail ";
							ls_sql += " where ";
							ls_sql += "		bankDetailID = " + li_refBankDetailID.ToString();

							oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

							try
							{
								oleDbCommand1.ExecuteNonQuery();
							}
							catch(Exception)
							{
							}
							oleDbCommand1.Dispose();

							// 삭제 id 기록
							ls_sql = " insert into deletedNoteID ";
							ls_sql += "		(noteID, chk) ";
							ls_sql += "	values ";
							ls_sql += "		(" + li_refBankDetailID.ToString() + ", 'bankDetail') ";

							oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();
						}
					}

					// Only runs for ids of 2 or more, which excludes the 0 and 1 that come from
					// cardid 0 and -1.
					if(li_cardID > 1)
					{
						// '이체수수료'도 함께 삭제할지?
						if(MessageBox.Show("이체시 작성하신 이체 수수료도 함께 삭제하시겠습니까 ?"
							,"확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							// The fee row's treeid points at a noteDetail entry. It is read before
							// the fee row is deleted, and any failure (for example no row) falls
							// back to 0, which skips the noteDetail removal.
							int li_treeID = 0;

							// tree id 읽기
							ls_sql = " select ";
							ls_sql += "		treeid ";
							ls_sql += "	from ";
							ls_sql += "		bankDetail ";
							ls_sql += "	where ";
							ls_sql += "		bankDetailID = " + li_cardID.ToString();

							oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

							try
							{
								li_treeID = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
							}
							catch(Exception)
							{
								li_treeID = 0;
							}

							oleDbCommand1.Dispose();
							
							// 삭제를 수행한다.
							ls_sql = " delete ";
							ls_sql += "		from bankDetail ";
							ls_sql += " where ";
							ls_sql += "		bankDetailID = " + li_cardID;

							oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

							try
							{
								oleDbCommand1.ExecuteNonQuery();
							}
							catch(Exception)
							{
							}
							oleDbCommand1.Dispose();

							// 삭제 id 기록
							ls_sql = " insert into deletedNoteID ";
							ls_sql += "		(noteID, chk) ";
							ls_sql += "	values ";
							ls_sql += "		(" + li_cardID.ToString() + ", 'bankDetail') ";

							oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();
							
							// Removes the noteDetail entry linked to the fee and records it under
							// the tag 'note' rather than 'bankDetail'.
							if(li_treeID > 0)
							{
								// 삭제를 수행한다.
								ls_sql = " delete ";
								ls_sql += "		from noteDetail ";
								ls_sql += " where ";
								ls_sql += "		noteID = " + li_treeID.ToString();

								oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

								try
								{
									oleDbCommand1.ExecuteNonQuery();
								}
								catch(Exception)
								{
								}
								oleDbCommand1.Dispose();

								// 삭제 id 기록
								ls_sql = " insert into deletedNoteID ";
								ls_sql += "		(noteID, chk) ";
								ls_sql += "	values ";
								ls_sql += "		(" + li_treeID.ToString() + ", 'note') ";

								oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
								oleDbCommand1.ExecuteNonQuery();
								oleDbCommand1.Dispose();
							}
						}
					}

					// Because the database has already been changed, the list is reloaded from it
					// with readNote. The return keeps the grid-only deletion below from also
					// running on this row.
					oleDbConnection1.Close();

					readNote();

					return;
				}
			}
				
			// Rows with status "I" were added in the grid and never saved, so they are simply
			// dropped from the Primary buffer with nothing left to record.
			if(dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I")
			{
				dw_list.DeleteRow(dw_list.CurrentRow);

				if(dw_list.RowCount > 0)
				{
					dw_list.SelectRow(dw_list.CurrentRow, true);
				}

				return;
			}


			// A saved row is flagged "D" and then moved from dw_list's Primary buffer into its own
			// Delete buffer, where it waits until the next save. ib_dwSave marks this as a pending
			// change.
			dw_list.SetItemString(dw_list.CurrentRow, "row_status", "D");
			dw_list.RowsMove(dw_list.CurrentRow, dw_list.CurrentRow,Sybase.DataWindow.DataBuffer.Primary, dw_list, 1, Sybase.DataWindow.DataBuffer.Delete);

			// When exactly one row is left, it is highlighted, unless that row also carries the
			// "D" flag.
			if(dw_list.RowCount == 1)
			{
				if(dw_list.GetItemString(1, "row_status") != "D")
				{
					dw_list.SelectRow(1, true);
				}
			}

			ib_dwSave = true;

			if(lb_test)
			{
				MessageBox.Show("입출금 내용을 함께 삭제하였습니다.","알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				MessageBox.Show("화면상으로만 삭제하였습니다.\r\n*********************************\r\n\r\n[항목별 입력] 에서는 삭제 후 [저장] 을 클릭시 실제 자료에서도 삭제가 됩니다.","유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

			}
		}

		/// <summary>
		/// Adds a new row at the top of dw_list. This is only allowed for a selected tree node that
		/// has no children, shown by ii_treeChild being 0 and il_selectedNode being non-zero.
		/// </summary>
		private void pictureBoxAdd_Click(object sender, System.EventArgs e)
		{
			string ls_today;
			string ls_bankName = "";

			int li_month;
			int li_day;

			int li_noteThing = 0;
			int li_bankID = 0;

			if(ii_treeChild != 0)
			{
				MessageBox.Show("선택하신 항목에는 하위 항목이 존재합니다.\r\n\r\n하위 항목에서만 가계 내력 입력이 가능합니다.\r\n\r\n하위 항목을 선택후 [추가] 를 클릭해주십시오.","알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				return;
			}

			if(il_selectedNode == 0)
			{
				MessageBox.Show("가계부를 입력하실 항목을 우선 선택해주십시오.","알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				return;
			}

			pictureBoxGuide2_2.Visible = false;
			labelSubNotice.Visible = false;

			// getNowDay is read as year in characters 0-3, month in 4-5 and day in 6-7. The month
			// and day are parsed and then padded back to two digits each, so a month of 3 becomes
			// "03" and a day of 12 stays "12", giving an 8-character string.
			ls_today = getNowDay();

			li_month = Convert.ToInt32(ls_today.Substring(4, 2));
			li_day = Convert.ToInt32(ls_today.Substring(6, 2));

			if(li_month > 9)
			{
				ls_today = ls_today.Substring(0, 4) + li_month.ToString();
			}
			else
			{
				ls_today = ls_today.Substring(0, 4) + "0" + li_month.ToString();
			}

			if(li_day > 9)
			{
				ls_today += li_day.ToString();
			}
			else
			{
				ls_today = ls_today + "0" + li_day.ToString();
			}

			// 건수 확인후
			// 선택행의 내역구분 확인
			if(dw_list.CurrentRow > 0)
			{
				// The new row takes the notePay type of the current row. Type 5 is turned into 0
				// so it is not copied. With no rows at all, dw_bankinput starts at 1 and every
				// other grid starts at 0.
				li_noteThing = (int) dw_list.GetItemDouble(dw_list.CurrentRow, "notePay");

				if(li_noteThing == 5)
				{
					// 현금서비스이면 정상출금으로 변경하여 줌
					li_noteThing = 0;
				}
			}
			else
			{
				if(dw_list.DataWindowObject == "dw_bankinput")
				{
					li_noteThing = 1;
				}
				else
				{
					li_noteThing = 0;
				}
			}

			// 정상출금/입금이면 언제나 입력이 가능 anycase ok
			if(li_noteThing == 1 || li_noteThing == 2)
			{
				// 이전 값이 있는지 먼저 확인 함
				li_bankID = -1;

				if(dw_list.CurrentRow > 0)
				{
					if(!dw_list.IsItemNull(dw_list.CurrentRow, "bankname"))
					{
						li_bankID = Convert.ToInt32(dw_list.GetItemDouble(dw_list.CurrentRow, "bankID"));
						ls_bankName = dw_list.GetItemString(dw_list.CurrentRow, "bankname");
					}
				}
			}

			ib_focusChk = true;

			// InsertRow(1) puts the new row first, which is why every SetItem call below writes to
			// row 1.
			dw_list.InsertRow(1);

			dw_list.SetRow(1);

			if(dw_list.DataWindowObject == "dw_bankinput")
			{
				dw_list.SetColumn("noteValue");
			}
			else if(dw_list.DataWindowObject == "dw_noteinput_auto")
			{
				dw_list.SetColumn("noteMemo");
			}

			dw_list.SetItemString(1, "noteDate", ls_today);
			dw_list.SetItemString(1, "payDate", ls_today);
			// The short date fields hold characters 4-7 of the padded date, which is the MMDD
			// part.
			dw_list.SetItemString(1, "noteDate_short", ls_today.Substring(4, 4));

			if(dw_list.DataWindowObject == "dw_noteinput" 
				|| dw_list.DataWindowObject == "dw_noteinput2" 
				|| dw_list.DataWindowObject == "dw_noteinput_auto")
			{
				dw_list.SetItemString(1, "payDate_short", ls_today.Substring(4, 4));
			}

			// In the bank grid every new row is forced to type 1, overriding the type copied
			// above.
			if(dw_list.DataWindowObject == "dw_bankinput")
			{
				li_noteThing = 1;
				dw_list.SetItemDouble(1, "notePay", li_noteThing);
			}
			else
			{		
				dw_list.SetItemDouble(1, "notePay", li_noteThing);
			}

			// noteThing = 0 : 정상출금
			// 1 : 정상입금
			// 2 : 이체
			// 3 : 사용계정
			// 4 : 사용계정취소
			// 5 : 현금서비스

			dw_list.Focus();
			
			// 바로 이전 은행명하고 같게 입력해줌
			if(li_noteThing == 1 || li_noteThing == 2)
			{
				// The copied bank is written only into the note grids; dw_bankinput never receives
				// it.
				if(li_bankID != -1)
				{
					if(dw_list.DataWindowObject == "dw_noteinput" 
						|| dw_list.DataWindowObject == "dw_noteinput2" 
						|| dw_list.DataWindowObject == "dw_noteinput_auto")
					{
						dw_list.SetItemDouble(1, "bankid", li_bankID);
						dw_list.SetItemString(1, "bankname", ls_bankName);
					}
				}
			}

			// The "I" status is what lets pictureBoxDelete_Click drop this row without touching
			// the database.
			dw_list.SetItemString(1, "row_status", "I");

			if(dw_list.DataWindowObject == "dw_noteinput" 
				|| dw_list.DataWindowObject == "dw_noteincomeinput")
			{
				dw_list.SetColumn("acquaintance");
			}
			else
			{
				dw_list.SetColumn("noteMemo");
			}

			ib_focusChk = false;
			ib_dwSave = true;
		}

		/// <summary>
		/// Opens the settings dialog in modal mode "C". Only when the dialog reports a save are the
		/// settings reloaded and the notes read again. loadSetUpMini runs first so that ii_standard
		/// and ii_readMonth are refreshed before readNote is called.
		/// </summary>
		private void pictureBoxManage_Click(object sender, System.EventArgs e)
		{
			mideNix.FormSetNoteInput ffSNI = new mideNix.FormSetNoteInput("C");

			ffSNI.ShowDialog();

			// 설정을 다시 읽어준다.
			if(ffSNI.checkSave())
			{
				loadSetUpMini();

				readNote();
			}
		}

		/// <summary>
		/// Reads the same settings as loadSetUp but does less with them. It does not expand the
		/// output node, does not pad the settle days, and does not call readNote. It also invokes a
		/// list-view button handler after setting the view.
		/// </summary>
		private void loadSetUpMini()
		{
			string ls_sql;
			int li_alwaysShowGraph = 0, li_alwaysExpandOutput = 0, li_alwaysAuto = 0, li_alwaysListType = 0;
			int li_evalMonth = 0;
			int li_iconType = 0;

			bool lb_close = false;

			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				lb_close = true;
			}

			if(lb_close)
			{
				oleDbConnection1.Open();
			}

			// 다음부터 내역을 읽을때 이 설정부분 참고해서 읽어줌
			ls_sql = " select ";
			ls_sql += "		alwaysShowGraph, alwaysExpandOutput, alwaysAuto, alwaysEvalType, ";
			ls_sql += "		evalMonth, noteInputStandard, iconType, thisMonth ";
			ls_sql += "	from ";
			ls_sql += "		lanrerelSetUpTable ";
			
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			
			System.Data.OleDb.OleDbDataReader oR_lanrerelLogin2;			
			oR_lanrerelLogin2 = oleDbCommand1.ExecuteReader();

			// Each row read overwrites the values from the row before, so the last row wins. If
			// the table is empty, the locals stay 0 while ii_standard and ii_readMonth keep their
			// earlier values.
			while(oR_lanrerelLogin2.Read())
			{
				li_alwaysShowGraph = oR_lanrerelLogin2.GetInt32(0);
					
				li_alwaysExpandOutput = oR_lanrerelLogin2.GetInt32(1);

				li_alwaysAuto = oR_lanrerelLogin2.GetInt32(2);
					
				li_alwaysListType = oR_lanrerelLogin2.GetInt32(3);

				li_evalMonth = oR_lanrerelLogin2.GetInt32(4);

				ii_standard = oR_lanrerelLogin2.GetInt32(5);

				li_iconType = oR_lanrerelLogin2.GetInt32(6);

				ii_readMonth = oR_lanrerelLogin2.GetInt32(7);
			}

			oR_lanrerelLogin2.Close();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();


			// 그래프 출력 여부
			if(li_alwaysShowGraph == 1)
			{
				checkBoxGraph.Checked = true;
				checkBoxGraph_CheckedChanged(this, null);
			}
			else
			{
				checkBoxGraph.Checked = false;	
			}

			// 쟁개비 출력개수 0 : big / 1 : small
			if(li_alwaysListType == 1)
			{
				radioButtonSmall.Checked = true;
			}
			else
			{
				radioButtonBig.Checked = true;
			}

			// 자동 조회 월
			comboBoxMonth.SelectedIndex = li_evalMonth - 1;

			// 내역일 / 결제일 기준
			if(ii_standard == 0)
			{
				ii_noteInputStandard = 0;

				// is_settleStartDay and is_settleToDay must be at least 8 characters long here,
				// because characters 4-5 and 6-7 are shown as MM/DD and this method does not pad
				// them.
				labelStandard.Text = "[내역일 기준] " 
					+ is_settleStartDay.Substring(4, 2) + "/" + is_settleStartDay.Substring(6, 2) 
					+ " ~ " + is_settleToDay.Substring(4, 2) + "/" + is_settleToDay.Substring(6, 2);
			}
			else
			{
				ii_noteInputStandard = 1;

				labelStandard.Text = "[결제일 기준] " 
					+ is_settleStartDay.Substring(4, 2) + "/" + is_settleStartDay.Substring(6, 2) 
					+ " ~ " + is_settleToDay.Substring(4, 2) + "/" + is_settleToDay.Substring(6, 2);
			}
			
			// 쟁개비 출력 형태
			if(li_iconType == 0)
			{
				listView1.View = View.LargeIcon;
				pictureBoxListViewList_Click(null, null);
			}
			else if(li_iconType == 1)
			{
				listView1.View = View.SmallIcon;
				pictureBoxListViewSmall_Click(null, null);
			}
			else
			{
				listView1.View = View.List;
				pictureBoxListViewLarge_Click(null, null);
			}

			// When alwaysAuto is 1, the evaluation panel is hidden and dw_list is shown in place
			// of dw_bankList. Both branches set ib_loadAlready.
			if(li_alwaysAuto == 1)
			{
				// 항목별 조회로 출력함.
				panelEval.Visible = false;

				ib_loadAlready = true;

				dw_bankList.Visible = false;
				dw_list.Visible = true;

				labelNotice.SendToBack();
			}
			else
			{			
				// 통합 조회로 출력함.
				ib_loadAlready = true;
			}
		}

		/// <summary>
		/// The full settings load. It applies the graph, list type, month, output-node expansion,
		/// date basis label and icon view, then reads the notes, and only after that switches the
		/// layout.
		/// </summary>
		private void loadSetUp()
		{
			string ls_sql;
			int li_alwaysShowGraph = 0, li_alwaysExpandOutput = 0, li_alwaysAuto = 0, li_alwaysListType = 0;
			int li_evalMonth = 0;
			int li_iconType = 0;

			bool lb_close = false;

			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				lb_close = true;
			}

			if(lb_close)
			{
				oleDbConnection1.Open();
			}

			// 다음부터 내역을 읽을때 이 설정부분 참고해서 읽어줌
			ls_sql = " select ";
			ls_sql += "		alwaysShowGraph, alwaysExpandOutput, alwaysAuto, alwaysEvalType, ";
			ls_sql += "		evalMonth, noteInputStandard, iconType, thisMonth ";
			ls_sql += "	from ";
			ls_sql += "		lanrerelSetUpTable ";
			
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			
			System.Data.OleDb.OleDbDataReader oR_lanrerelLogin2;			
			oR_lanrerelLogin2 = oleDbCommand1.ExecuteReader();

			while(oR_lanrerelLogin2.Read())
			{
				li_alwaysShowGraph = oR_lanrerelLogin2.GetInt32(0);
					
				li_alwaysExpandOutput = oR_lanrerelLogin2.GetInt32(1);

				li_alwaysAuto = oR_lanrerelLogin2.GetInt32(2);
					
				li_alwaysListType = oR_lanrerelLogin2.GetInt32(3);

				li_evalMonth = oR_lanrerelLogin2.GetInt32(4);

				ii_standard = oR_lanrerelLogin2.GetInt32(5);

				li_iconType = oR_lanrerelLogin2.GetInt32(6);

				ii_readMonth = oR_lanrerelLogin2.GetInt32(7);
			}

			oR_lanrerelLogin2.Close();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();


			// 그래프 출력 여부
			if(li_alwaysShowGraph == 1)
			{
				checkBoxGraph.Checked = true;
				checkBoxGraph_CheckedChanged(this, null);
			}
			else
			{
				checkBoxGraph.Checked = false;	
			}

			// 쟁개비 출력개수 0 : big / 1 : small
			if(li_alwaysListType == 1)
			{
				radioButtonSmall.Checked = true;
			}
			else
			{
				radioButtonBig.Checked = true;
			}

			// 자동 조회 월
			comboBoxMonth.SelectedIndex = li_evalMonth - 1;

			// 수입 항목 항상 펼침
			if(li_alwaysExpandOutput == 1)
			{
				expandOutputNode();
			}

			// 내역일 / 결제일 기준
			if(is_settleStartDay.Length < 8)
			{
				is_settleStartDay = "00000000";
			}

			if(is_settleToDay.Length < 8)
			{
				is_settleToDay = "00000000";
			}

			if(ii_standard == 0)
			{
				ii_noteInputStandard = 0;

				labelStandard.Text = "[내역일 기준] " 
					+ is_settleStartDay.Substring(4, 2) + "/" + is_settleStartDay.Substring(6, 2) 
					+ " ~ " + is_settleToDay.Substring(4, 2) + "/" + is_settleToDay.Substring(6, 2);
			}
			else
			{
				ii_noteInputStandard = 1;

				labelStandard.Text = "[결제일 기준] " 
					+ is_settleStartDay.Substring(4, 2) + "/" + is_settleStartDay.Substring(6, 2) 
					+ " ~ " + is_settleToDay.Substring(4, 2) + "/" + is_settleToDay.Substring(6, 2);
			}
			
			// 쟁개비 출력 형태
			if(li_iconType == 0)
			{
				listView1.View = View.LargeIcon;
			}
			else if(li_iconType == 1)
			{
				listView1.View = View.SmallIcon;
			}
			else
			{
				listView1.View = View.List;
			}

			// 노트 읽는다
			readNote();

			if(li_alwaysAuto == 1)
			{
				// 항목별 조회로 출력함.
				panelEval.Visible = false;

				ib_loadAlready = true;

				dw_bankList.Visible = false;
				dw_list.Visible = true;

				labelNotice.SendToBack();
			}
			else
			{			
				// 통합 조회로 출력함.
				ib_loadAlready = true;
			}
		}

		/// <summary>
		/// Moves the selection highlight along with the focused row of dw_bankList. A row number of
		/// 0 means there is no row on that side, so nothing is selected or deselected for it. All
		/// of this is skipped while ib_bankReset is set.
		/// </summary>
		private void dw_bankList_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{			
			if(ib_bankReset)
			{
				return;
			}

			if(e.CurrentRowNumber > 0)
			{
				dw_bankList.SelectRow(e.CurrentRowNumber, false);
			}

			if(e.NewRowNumber > 0)
			{
				dw_bankList.SelectRow(e.NewRowNumber, true);
			}
		}

		private void uc_itemTree1_Load(object sender, System.EventArgs e)
		{
		
		}

		private void labelStandard_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("설정 버튼을 클릭하셔서 기준일을 결제일 또는 내역일로 지정하실 수 있습니다.","알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Clears the selection state and rebuilds the tree from a single root node. The root is
		/// expanded before loadListView and expandOutputNode run.
		/// </summary>
		public void resetTree()
		{
			ii_treeChild = 0;
			il_selectedNode = 0;
			ib_isExpanded = false;

			treeView1.Nodes.Clear();
			treeView1.Nodes.Add("유리트 가계부");

			expandRootNode();

			loadListView();
			expandOutputNode();
		}

		public bool getRootExpand()
		{
			return ib_isExpanded;
		}

		private void labelBudget_Click(object sender, System.EventArgs e)
		{
		
		}

		private void label7_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Stores the screen position of the mouse and the tree's location when the button goes
		/// down. The move handler below measures its offset from these two stored values.
		/// </summary>
		private void uc_itemTree2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint = new Point(Control.MousePosition.X, Control.MousePosition.Y);
			ipt_formLocation = uc_itemTree1.Location;
		}

		private void uc_itemTree2_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{    
				// The new location is the starting location plus how far the mouse has travelled.
				// If the tree starts at (100,50) and the mouse goes from (400,300) to (420,290),
				// the tree moves to (120,40).
				int deltaX = ipt_formLocation.X + Control.MousePosition.X - ipt_mousePoint.X;
				int deltaY = ipt_formLocation.Y + Control.MousePosition.Y - ipt_mousePoint.Y;
				uc_itemTree1.Location = new Point(deltaX, deltaY);
			}
		}

		/// <summary>
		/// When the floating item tree is hidden with a selection applied, that node's path and id
		/// are written into the current dw_list row. When the tree becomes visible, it is rebuilt
		/// with resetTree.
		/// </summary>
		private void uc_itemTree2_VisibleChanged(object sender, System.EventArgs e)
		{
			long ll_selected = 0;
			string ls_path;

			if(uc_itemTree1.Visible == false)
			{
				if(uc_itemTree1.getApplied() == false)
				{
					// 아무 일도 하지 않음.
					return;
				}

				// 적용된 내역으로 dw_list 변경
				ll_selected = uc_itemTree1.getSelectedNode();

				// ~ 첫문자에 +,- 기호까지 붙어서 나옴
				ls_path = getFullTreePath(ll_selected);

				// 자동 분류에 사용할 수 없는 항목 선택 확인
				// 어떤 항목이든 {수입/지출 항목}, {통장 항목} 은 분류로 사용할 수 없음.
				// 수입 항목의 첫 문자는 +, 지출은 - 이다.
				if(ls_path.Substring(0, 1) == "+")
				{
					MessageBox.Show("수입, 통장 항목은 자동 분류로 설정하지 않습니다."
						+ "\r\n\r\n지출 항목만 자동 분류로 추가할 수 있습니다.",
						"알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

					dw_list.SetItemString(dw_list.CurrentRow, "treeFullPath", "[관련항목없음] 여기를 클릭하십시오.");
					dw_list.SetItemNull(dw_list.CurrentRow, "treeid");

					return;
				}

				// Drops the leading sign character, so "-A/B" is stored as "A/B".
				ls_path = ls_path.Substring(1, ls_path.Length - 1);

				dw_list.SetItemString(dw_list.CurrentRow, "treeFullPath", ls_path);

				dw_list.SetItemDouble(dw_list.CurrentRow, "treeid", ll_selected);

				// 저장 여부 true로 바꾸어줌.
				ib_dwSave = true;
			}
			else
			{
				uc_itemTree1.resetTree();
			}
		}

		/// <summary>
		/// Moves the selected node ahead of all its siblings. It reads the node's parent, takes the
		/// first sibling in treeOrder order, and sets the node's treeOrder to that sibling's order
		/// minus one. For siblings with orders 3, 5 and 8, moving the node with order 8 sets it to
		/// 2.
		/// </summary>
		private void menuItemMoveTop_Click(object sender, System.EventArgs e)
		{
			string ls_sql;

			long ll_selected = 0, ll_parent = 0;
			
			int li_treeOrder = 0, li_refTreeOrder = 0;
			int li_tempOrder;

			bool lb_close = false;

			ll_selected = getSelectedNodeID();

			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				lb_close = true;
			}

			if(lb_close)
			{
				oleDbConnection1.Open();

			}


			// 대상 node의 parent node 값 읽어서 같은 parent 찾아 순서 읽기
			ls_sql = "select ";
			ls_sql += "		treeParent ";
			ls_sql += "from ";
			ls_sql += "		treeTable ";
			ls_sql += "where ";
			ls_sql += "		treeID = " + ll_selected.ToString();
			
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			// This cast needs treeParent to come back boxed as an Int32, otherwise unboxing
			// throws.
			ll_parent = (int) oleDbCommand1.ExecuteScalar();
			oleDbCommand1.Dispose();

			// 이 부분에 현재 변경할 아이템의 treeOrder 구해 넣기
			ls_sql = " select ";
			ls_sql += "		treeOrder ";
			ls_sql += "	from ";
			ls_sql += "		treeTable ";
			ls_sql += "	where ";
			ls_sql += "		treeID = " + ll_selected.ToString();
			
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			li_treeOrder = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			
			oleDbCommand1.Dispose();


            ls_sql = " select ";
			ls_sql += "		treeOrder, treeID ";
			ls_sql += "	from ";
			ls_sql += "		treeTable ";
			ls_sql += "	where ";
			ls_sql += "		treeParent = " + ll_parent.ToString();
			ls_sql += "	order by ";
			ls_sql += "		treeOrder asc";


			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			System.Data.OleDb.OleDbDataReader oR_itemTree;
			oR_itemTree = oleDbCommand1.ExecuteReader();

			// The selected node is itself one of the siblings, so at least one row is read. If the
			// first row is the selected node, li_tempOrder equals ll_selected and nothing is
			// updated.
			li_tempOrder = Convert.ToInt32(ll_selected);

			while(oR_itemTree.Read())
			{
				li_tempOrder = oR_itemTree.GetInt32(1);
				// The reader expects treeID as a 32-bit integer and treeOrder as a double, in that
				// column order.
				li_refTreeOrder = Convert.ToInt32(oR_itemTree.GetDouble(0));

				break;
			}

			oR_itemTree.Close();
			oleDbCommand1.Dispose();

			// 현재 노드의 order을 참조 order - 1 값으로 대체
			if(li_tempOrder != ll_selected)
			{
				li_refTreeOrder--;

				ls_sql = " update ";
				ls_sql += "		treeTable ";
				ls_sql += "	set ";
				ls_sql += "		treeOrder = " + li_refTreeOrder.ToString();
				ls_sql += "	where ";
				ls_sql += "		treeID = " + ll_selected.ToString();

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}
			else
			{
				MessageBox.Show("[" + is_selectedItem + "] 항목은 현재 제일 하위에 위치하고 있습니다.","알림", MessageBoxButtons.OK, MessageBoxIcon.Information);

				oleDbConnection1.Close();
				return;
			}

			oleDbConnection1.Close();

			// 재 조회
			treeView1.SelectedNode.Parent.Toggle();
			treeView1.SelectedNode.Expand();
		}
	}
}
