/*
 * Event handlers for the uc_treeInput control, sharing one OleDb connection and the oleDbCommand1
 * field, which each handler replaces with a new command. The three picture-box handlers change the
 * list view's display mode and store a matching iconType in lanrerelSetUpTable. The dw_list
 * handlers guard row focus, open editors on double-click (calculator, acquaintance list, photo
 * dialog) and act by column on focus change: memo suggestions, splitting a card expense into
 * monthly installments, and calendar pickers. menuItemAdd creates a child category under the
 * selected tree node in treeView1 and treeTable. Flags such as ib_retrieveChk, ib_resetChk,
 * ib_copyChk, ib_focusChk and ib_moveChk pass state between these handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using System.Data.OleDb;
using Sybase.DataWindow;

namespace valteRen
{
	public partial class uc_treeInput : System.Windows.Forms.UserControl
	{
		private void groupBox3_Enter(object sender, System.EventArgs e)
		{}

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{}

		private void button4_Click(object sender, System.EventArgs e)
		{}

		private void label4_Click(object sender, System.EventArgs e)
		{}

		/// <summary>
		/// Sets LargeIcon and stores iconType 0. The statement has no where clause, so it writes to
		/// every row of lanrerelSetUpTable.
		/// </summary>
		private void pictureBoxListViewList_Click(object sender, System.EventArgs e)
		{
			this.listView1.View = System.Windows.Forms.View.LargeIcon;
			bool wasClosed = false;
			string sql="";

			// wasClosed records whether this handler opened the connection, so that it closes only
			// a connection it opened itself and leaves an already open one as it found it.
			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
				wasClosed = true;

			if (wasClosed)
				this.oleDbConnection1.Open();

			sql = " update ";
			sql += "		lanrerelSetUpTable ";
			sql += "	set ";
			sql += "		iconType = 0 ";

			// The new command replaces whatever oleDbCommand1 held and is disposed straight after
			// it runs.
			this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			if (wasClosed)
				this.oleDbConnection1.Close();
		}

		/// <summary>
		/// Same steps as the large-icon handler, but with SmallIcon stored as iconType 1.
		/// </summary>
		private void pictureBoxListViewSmall_Click(object sender, System.EventArgs e)
		{
			this.listView1.View = System.Windows.Forms.View.SmallIcon;

			bool wasClosed = false;
			string sql="";

			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
				wasClosed = true;

			if (wasClosed)
				this.oleDbConnection1.Open();

			sql = " update ";
			sql += "		lanrerelSetUpTable ";
			sql += "	set ";
			sql += "		iconType = 1 ";

			this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			if (wasClosed)
				this.oleDbConnection1.Close();
		}

		/// <summary>
		/// Same steps, with View.List stored as iconType 2.
		/// </summary>
		private void pictureBoxListViewLarge_Click(object sender, System.EventArgs e)
		{
			this.listView1.View = System.Windows.Forms.View.List;

			bool wasClosed = false;
			string sql="";

			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
				wasClosed = true;

			if (wasClosed)
				this.oleDbConnection1.Open();

			sql = " update ";
			sql += "		lanrerelSetUpTable ";
			sql += "	set ";
			sql += "		iconType = 2 ";

			this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			if (wasClosed)
				this.oleDbConnection1.Close();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{}

		/// <summary>
		/// The checks run in a fixed order. If the item tree picker is open, the handler warns and
		/// cancels the move. If ib_resetChk is set, it allows the move and changes no selection. If
		/// the mini client list is visible, it cancels silently. Only after these checks does the
		/// highlight move.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(this.uc_itemTree1.Visible == true){
				System.Windows.Forms.MessageBox.Show("우선 항목 탐색기에서 원하시는 항목을 지정해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				e.Cancel = true;
				return;
			}
			if(this.ib_resetChk)
				return;
			if(this.dw_client_mini.Visible){
				e.Cancel = true;
				return;
			}
			// Rows are 1-based. The bounds test skips the deselect when the current row is 0 or
			// lies past RowCount.
			if(e.CurrentRowNumber < this.dw_list.RowCount+1 && e.CurrentRowNumber > 0 && this.dw_list.RowCount > 0){
				this.dw_list.SelectRow(e.CurrentRowNumber, false);
			}
			if(e.NewRowNumber > 0 && this.dw_list.RowCount > 0){
				this.dw_list.SelectRow(e.NewRowNumber, true);
			}
		}

		/// <summary>
		/// The action depends on the current column; an empty list or no current row only shows a
		/// warning.
		/// </summary>
		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			if(this.dw_list.RowCount < 1)
			{
				System.Windows.Forms.MessageBox.Show("편집할 가계 내역이 없습니다.\r\n\r\n우선 추가 버튼을 눌러주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}
			if(this.dw_list.CurrentRow < 1)
			{
				System.Windows.Forms.MessageBox.Show("편집할 행을 우선 선택해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}
			// AcceptText commits the cell being edited into the row buffer before the column name
			// and item values are read below.
			this.dw_list.AcceptText();
			if(this.dw_list.DataWindowObject == "dw_noteinput" || this.dw_list.DataWindowObject == "dw_noteinput_auto" || this.dw_list.DataWindowObject == "dw_noteincomeinput")
			{
				if(this.dw_list.GetColumnName() == "acquaintance")
				{
					this.dw_client_mini.Visible = true;
					loadAcquaintance();
					searchCompany();
				}
			}
			// If the calculator result is applied, it goes into noteValue and ib_dwSave is set.
			// The row is marked "U" unless it is already "I", so a new row stays an insert. The
			// return keeps the photo branch below from running.
			if(this.dw_list.GetColumnName() == "notevalue")
			{
				Lanrerel.FormCalculator formCalculator1 = new Lanrerel.FormCalculator();
				formCalculator1.ShowDialog();

				if(formCalculator1.getApplyChecked())
				{
					this.dw_list.SetItemDouble(this.dw_list.CurrentRow, "noteValue", formCalculator1.getCalculatedData());
					ib_dwSave = true;
					if(this.dw_list.GetItemString(this.dw_list.CurrentRow, "row_status") != "I")
						this.dw_list.SetItemString(this.dw_list.CurrentRow, "row_status", "U");
				}

				return;
			}
			// 사진 칸: 이 가계 내역의 사진 창(notePhotoTable)을 열고, 새로 저장하거나 지운 사진 번호를 noteDetail 에 적는다. 지운 사진은 그 파일도 photo 폴더에서 지운다.
			if(this.dw_list.GetColumnName() == "notephotono")
			{
				// The value is passed as an int, so fractions are dropped. Unlike the other edits,
				// the new photo number is written straight to noteDetail by noteid rather than
				// through row_status. The connection is closed afterwards whatever its earlier
				// state.
				FormNotePhoto formNotePhoto1 = new FormNotePhoto((int)this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "notephotono"), this.dw_list.GetItemString(this.dw_list.CurrentRow, "notedate"), this.dw_list.GetItemString(this.dw_list.CurrentRow, "notememo"), (int)this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "notevalue"));
				formNotePhoto1.ShowDialog();
				if(formNotePhoto1.getNotePhotoNo() < 0) return;
				if(formNotePhoto1.getDelFile() != "") System.IO.File.Delete(formNotePhoto1.getDelFile());
				this.dw_list.SetItemDouble(this.dw_list.CurrentRow, "notephotono", formNotePhoto1.getNotePhotoNo());
				if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed) this.oleDbConnection1.Open();
				this.oleDbCommand1 = new OleDbCommand(" update noteDetail set notePhotoNo = ? where noteID = ? ", this.oleDbConnection1);
				this.oleDbCommand1.Parameters.AddWithValue("@notePhotoNo", formNotePhoto1.getNotePhotoNo());
				this.oleDbCommand1.Parameters.AddWithValue("@noteID", (int)this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteid"));
				this.oleDbCommand1.ExecuteNonQuery();
				this.oleDbCommand1.Dispose();
				this.oleDbConnection1.Close();
			}
		}

		/// <summary>
		/// Every column change hides the mini client list. While ib_retrieveChk is set, as it is
		/// during the installment split below, the handler stops at once, so the SetColumn and
		/// SetRow calls made inside the split do nothing here.
		/// </summary>
		private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			int monthCount, position, newRow, month, day;
			int year=0, closingType=0, payDay=0;
			long monthlyValue;
			long closingDay=0;
			long cardkey=0;
			long rowValue=0;
			string sql, payDate;
			bool wasClosed=false;

			this.dw_client_mini.Visible = false;
			if(this.ib_retrieveChk)
				return;

			// The Hangul input mode is set each time a column gains focus.
			this.dw_list.ImeMode = System.Windows.Forms.ImeMode.Hangul;

			if(e.ColumnName == "acquaintance"){
				this.loadAcquaintance();
			}
			// The early returns in the card and bank checks skip the protect changes and the
			// ib_mouseChk reset at the end of the handler.
			if(e.ColumnName == "cardname"){
				this.loadCardList();
				if(this.ii_cardCount == 0){
					System.Windows.Forms.MessageBox.Show("[자산등록] -> [카드 관리] 메뉴에서 우선 카드를 등록해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					return;
				}
			}
			if(e.ColumnName == "bankname"){
				if(this.ii_bankCount == 0){
					System.Windows.Forms.MessageBox.Show("[자산등록] -> [통장 관리] 메뉴에서 우선 통장을 등록해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					return;
				}
			}

			// Only in the dw_noteinput_auto layout: fills the notememo drop-down with the distinct
			// memos of '지출' tree entries whose noteMemoAuto is 1.
			if(e.ColumnName == "notememo" && this.dw_list.DataWindowObject == "dw_noteinput_auto"){
				if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
					wasClosed = true;
				if(wasClosed)
					this.oleDbConnection1.Open();

				sql = " select ";
				sql += "		distinct noteData.noteMemo ";
				sql += "	from ";
				sql += "		treeTable treeData, noteDetail noteData ";
				sql += "	where ";
				sql += "		treeData.treeid = noteData.nodeid ";
				sql += "		and treeData.treeType = '지출' ";
				sql += "		and noteData.noteMemoAuto = 1 ";
				sql += "	order by";
				sql += "		noteData.noteMemo ";

				this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
				OleDbDataReader dataReader = this.oleDbCommand1.ExecuteReader();
				DataWindowChild dwChild = this.dw_list.GetChild("notememo");

				dwChild.Reset();
				while(dataReader.Read()){
					if(dataReader.GetString(0).Trim() != ""){
						// InsertRow(0) appends, so the drop-down keeps the query's order by
						// noteMemo; blank memos are skipped.
						newRow = dwChild.InsertRow(0);
						dwChild.SetItemString(newRow, "notememo", dataReader.GetString(0));
					}
				}
				dataReader.Close();
				this.oleDbCommand1.Dispose();
				this.oleDbConnection1.Close();
			}

			// 할부 지출
			wasClosed = false;
			// Installment split. It is skipped while rows are being copied (ib_copyChk) and when a
			// card is set but notepay is below 4, which only moves focus to noteMemo. A card must
			// be chosen, and its cardType must read "2".
			if (e.ColumnName == "paymonthtext")
			{
				if(ib_copyChk)
					return;
				if(!this.dw_list.IsItemNull(e.RowNumber, "cardname") && this.dw_list.GetItemDouble(e.RowNumber, "notepay") < 4){
					this.dw_list.SetColumn("noteMemo");
					return;
				}

				if(this.dw_list.IsItemNull(e.RowNumber, "cardname"))
				{
					System.Windows.Forms.MessageBox.Show("'카드' 목록 에서 카드를 우선 선택하시고 설정을 하여야합니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					this.dw_list.SetColumn("cardname");
					return;
				}

				if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
					wasClosed = true;
				if(wasClosed)
					this.oleDbConnection1.Open();

				cardkey = Convert.ToInt64(this.dw_list.GetItemDouble(e.RowNumber, "cardid"));
				sql = " select ";
				sql += "		cardType ";
				sql += "	from ";
				sql += "		cardTable ";
				sql += "	where ";
				sql += "		cardid = " + cardkey.ToString();

				this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
				if(this.oleDbCommand1.ExecuteScalar().ToString() != "2")
				{
					this.oleDbCommand1.Dispose();
					this.oleDbConnection1.Close();
					System.Windows.Forms.MessageBox.Show("할부는 신용카드만 지원합니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					this.dw_list.SetColumn("cardname");
					return;
				}
				this.oleDbCommand1.Dispose();

				mideNix.FormGetMonth2 formGetMonth1 = new mideNix.FormGetMonth2();
				formGetMonth1.ShowDialog();
				// A month count of 0 or less skips the split, and the interest loop below then
				// runs zero times.
				monthCount = formGetMonth1.getMonth();

				// The interest base is taken from e.RowNumber and is read before the row is split.
				long orgValue = Convert.ToInt64(this.dw_list.GetItemDouble(e.RowNumber, "notevalue"));
				double iPercent = formGetMonth1.getPercent();
				double calculatedValue = orgValue;
				double totalValue =0;

				if(monthCount > 0)
				{
					this.ib_retrieveChk= true;

					rowValue = Convert.ToInt64(this.dw_list.GetItemDouble(e.RowNumber, "notevalue"));
					// Integer division spreads the amount over the months. Example: 100000 over 3
					// months gives 33333 for each row, and the remainder is corrected after the
					// copies are made.
					monthlyValue = Convert.ToInt64(rowValue/monthCount);
					this.dw_list.SetItemDouble(e.RowNumber, "notevalue", monthlyValue);
					this.dw_list.SetItemDouble(e.RowNumber, "payposition", 1);
					this.dw_list.SetItemDouble(e.RowNumber, "paytype", monthCount);
					this.dw_list.SetItemString(e.RowNumber, "paymonthtext", "1 / " + monthCount.ToString());

					sql = " select ";
					sql += "		cardPayDay, cardDateFrom, cardDateTo, cardCompany ";
					sql += "	from ";
					sql += "		cardTable ";
					sql += "	where ";
					sql += "		cardid = " + cardkey.ToString();

					// payDay comes from cardPayDay. closingDay comes from the two characters after
					// the first in cardDateFrom, and closingType from the first character of
					// cardDateTo. If there are several rows, the last one wins; if there are none,
					// all three stay 0.
					this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
					OleDbDataReader dataReader = this.oleDbCommand1.ExecuteReader();
					while(dataReader.Read()){
						payDay = System.Convert.ToInt32(dataReader.GetString(0));
						closingDay = Convert.ToInt64(dataReader.GetString(1).Substring(1, 2));
						Convert.ToInt64(dataReader.GetString(2).Substring(1, 2));
						closingType = Convert.ToInt32(dataReader.GetString(2).Substring(0, 1));
					}
					dataReader.Close();
					this.oleDbCommand1.Dispose();
					this.oleDbConnection1.Close();

					// The year comes from notedate; the month and day come from notedate_short as
					// MMdd.
					year = System.Convert.ToInt32(this.dw_list.GetItemString(e.RowNumber, "notedate").Substring(0, 4));
					month = System.Convert.ToInt32(this.dw_list.GetItemString(e.RowNumber, "notedate_short").Substring(0, 2));
					day = System.Convert.ToInt32(this.dw_list.GetItemString(e.RowNumber, "notedate_short").Substring(2, 2));
					// Works out the first payment month. With closingDay > 1 and day on or after
					// it, type 0 or 1 adds 2 and any other type adds 1. Before the closing day, or
					// when closingDay ≤ 1, type 0 adds 2, type 1 adds 1 and other types add
					// nothing. Example: day 15, closingDay 10, type 1 moves month 3 to 5.
					if(closingDay > 1){
						if(day >=closingDay){
							if(closingType == 0){
								month += 2;
							}else if(closingType == 1){
								month += 2;
							}else{
								month += 1;
							}
						}else{
							if(closingType == 0){
								month += 2;
							}else if(closingType == 1){
								month += 1;
							}
						}
					}else{
						if(closingType == 0){
							month += 2;
						}else if(closingType == 1){
							month += 1;
						}
					}

					// At most 2 is added to month 12, so only 13 and 14 need to roll into the next
					// year.
					if(month == 13){
						month = 1;
						year++;
					}
					if(month == 14){
						month = 2;
						year++;
					}
					// payDate is built as yyyyMMdd with zero padding; for example month 5 and
					// payDay 7 add "05" and "07" after the year. checkDateByHoliday may then
					// replace the date.
					payDate = year.ToString();
					if(month < 10)
						payDate = payDate + "0" + month.ToString();
					else
						payDate += month.ToString();
					if(payDay < 10)
						payDate = payDate + "0" + payDay.ToString();
					else
						payDate += payDay.ToString();
					payDate = this.checkDateByHoliday(payDate);
					this.dw_list.SetItemString(e.RowNumber, "paydate", payDate);
					if(this.dw_list.DataWindowObject != "dw_bankinput")
						this.dw_list.SetItemString(e.RowNumber, "paydate_short", payDate.Substring(4, 4));

					// ib_copyChk stops this branch from starting again, and ib_resetChk stops the
					// row-focus handler from changing the selection while rows are copied.
					this.ib_copyChk = true;
					this.ib_resetChk= true;
					int istart = e.RowNumber;
					for(position=2;position<monthCount+1;position++)
					{
						// Each copy is inserted before row 1, which shifts the original row down
						// by one. The source index istart+(position-2) therefore always points
						// back at the original row. When the loop ends, row 1 holds position
						// monthCount and the original sits at e.RowNumber+monthCount-1.
						this.dw_list.RowsCopy(istart+(position-2), istart+(position-2), DataBuffer.Primary, this.dw_list, 1, DataBuffer.Primary);
						this.dw_list.SetItemDouble(1, "payposition", position);
						this.dw_list.SetItemDouble(1, "paytype", monthCount);
						this.dw_list.SetItemString(1, "paymonthtext", position.ToString() + " / " + monthCount.ToString());
						this.dw_list.SetItemString(1, "row_status", "I");
						// Each copy's payment month is one month after the previous one, rolling
						// over the year the same way.
						month++;
						if(month == 13){
							month = 1;
							year++;
						}
						if(month == 14){
							month = 2;
							year++;
						}
						payDate = year.ToString();
						if(month < 10)
							payDate = payDate + "0" + month.ToString();
						else
							payDate += month.ToString();
						if(payDay < 10)
							payDate = payDate + "0" + payDay.ToString();
						else
							payDate += payDay.ToString();
						payDate = this.checkDateByHoliday(payDate);
						this.dw_list.SetItemString(1, "paydate", payDate);
						if(this.dw_list.DataWindowObject != "dw_bankinput")
							this.dw_list.SetItemString(1, "paydate_short", payDate.Substring(4, 4));
						this.dw_list.SetColumn("noteMemo");
					}
					// The leftover amount goes to row 1, the last installment. In the example,
					// 100000 - 33333×2 = 33334.
					if(monthlyValue*monthCount != rowValue)
					{
						monthlyValue = rowValue - monthlyValue*(monthCount-1);
						this.dw_list.SetItemDouble(1, "notevalue", monthlyValue);
					}
					// Focus moves to the newest row before the flags are cleared, so the focus
					// events raised by these calls are still ignored.
					this.dw_list.SetRow(1);
					ib_copyChk = false;
					ib_resetChk = false;
					this.ib_retrieveChk = false;
				}
				// Walks position down from monthCount. The first pass handles row
				// e.RowNumber+monthCount-1; later passes handle the row numbered position. Each
				// row gets the remaining balance × iPercent/100/12 added to its amount, and the
				// balance drops by that amount. Example: 120000 at 12% over 3 months, 40000 each:
				// 41200, then 40800, then 40400.
				calculatedValue = orgValue;
				totalValue =0;
				for(position=monthCount;position>0;position--)
				{
					int instRow = (position == monthCount) ? e.RowNumber + monthCount - 1 : position;
					totalValue = calculatedValue*iPercent/100/12;
					calculatedValue -= this.dw_list.GetItemDouble(instRow, "notevalue");
					totalValue +=  this.dw_list.GetItemDouble(instRow, "noteValue");
					this.dw_list.SetItemDouble(instRow, "notevalue", totalValue);

				}

				// This notice appears after every attempt that passes the card checks, including
				// one with a month count of 0.
				System.Windows.Forms.MessageBox.Show("할부 지정으로 자동 추가된 내역의 유형, 카드, 개월수는 편집되지 않습니다.\r\n"
					+ "할부로 생성된 각 내역들의 결제 일자와 금액을 확인후 저장해주십시오.\r\n\r\n"
					+ "현재 이번달 결제 기준일 외의 내역 일자를 가지는 할부 거래들은\r\n"
					+ "가계부 검색에서 찾으실수 있습니다.\r\n\r\n\r\n"
					+ "할부 생성시 이미 결제된 이전 할부 내역은 삭제후 저장해주십시오.\r\n\r\n"
					+"'고객센터' 의 '자주묻는질문' 에서 '할부 구입시 유의점' 을 꼭 읽어주시기 바랍니다."
					, "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				this.dw_list.SetColumn("noteMemo");
			}

			// Focus goes to noteValue; the tree picker opens only when ib_moveChk is set, and
			// MouseDown clears that flag.
			if(e.ColumnName == "treefullpath")
			{
				this.dw_list.Focus();
				this.dw_list.SetColumn("noteValue");

				if(!this.ib_moveChk){
					return;
				}
				this.uc_itemTree1.Visible = true;
				this.dw_list.Focus();
				this.dw_list.SetColumn("noteValue");
			}
			// The calendar is skipped once KeyDown has set ib_focusChk.
			if(e.ColumnName == "notedate")
			{
				if(this.ib_focusChk)
					return;

				Lanrerel.FormCalendar formCalendar1 = new Lanrerel.FormCalendar(this.is_storageLocation, this.getNowDay());
				formCalendar1.ShowDialog();
				if(formCalendar1.getApplyChecked())
				{
					// Characters 4–7 of the chosen date go into the _short columns. Outside
					// dw_bankinput, payDate follows noteDate only when notePay is below 3.
					// Changing the date also clears the card, setting cardid to -1; any exception
					// from those two calls is caught and ignored.
					this.dw_list.SetItemString(this.dw_list.CurrentRow, "noteDate", formCalendar1.getSelectedDateShortForm());
					if(this.dw_list.DataWindowObject != "dw_bankinput")
					{
						if(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "notePay") < 3)
							this.dw_list.SetItemString(this.dw_list.CurrentRow, "payDate", formCalendar1.getSelectedDateShortForm());
						this.dw_list.SetItemString(this.dw_list.CurrentRow, "payDate_short", formCalendar1.getSelectedDateShortForm().Substring(4, 4));
					}
					this.dw_list.SetItemString(this.dw_list.CurrentRow, "noteDate_short", formCalendar1.getSelectedDateShortForm().Substring(4, 4));
					this.ib_dwSave = true;
					if(this.dw_list.GetItemString(this.dw_list.CurrentRow, "row_status") != "I")
						this.dw_list.SetItemString(this.dw_list.CurrentRow, "row_status", "U");
					try{
						this.dw_list.SetItemNull(this.dw_list.CurrentRow, "cardname");
						this.dw_list.SetItemDouble(this.dw_list.CurrentRow, "cardid", -1d);
					}catch(Exception exception1){
						exception1.Message.ToString();
					}
				}
				this.dw_list.Focus();
				this.dw_list.SetColumn("noteMemo");
			}
			// Same calendar flow as for notedate, but only payDate and payDate_short are changed.
			if(e.ColumnName == "paydate")
			{
				if(this.ib_focusChk)
					return;

				Lanrerel.FormCalendar formCalendar1 = new Lanrerel.FormCalendar(this.is_storageLocation, this.getNowDay());
				formCalendar1.ShowDialog();
				if(formCalendar1.getApplyChecked())
				{
					this.dw_list.SetItemString(this.dw_list.CurrentRow, "payDate", formCalendar1.getSelectedDateShortForm());
					if(this.dw_list.DataWindowObject != "dw_bankinput")
					{
						this.dw_list.SetItemString(this.dw_list.CurrentRow, "payDate_short", formCalendar1.getSelectedDateShortForm().Substring(4, 4));
					}
					this.ib_dwSave = true;
					if(this.dw_list.GetItemString(this.dw_list.CurrentRow, "row_status") != "I")
						this.dw_list.SetItemString(this.dw_list.CurrentRow, "row_status", "U");
				}
				this.dw_list.Focus();
				this.dw_list.SetColumn("noteMemo");
			}

			// Once a column's handling is done, notedate is protected from typing, and in
			// dw_noteinput and dw_noteinput2 paydate is protected too, so these dates change only
			// through the calendar branches.
			this.dw_list.Modify("notedate.protect = '1'");
			if(this.dw_list.DataWindowObject == "dw_noteinput" || this.dw_list.DataWindowObject == "dw_noteinput2"){
				this.dw_list.Modify("paydate.protect = '1'");
			}

			this.ib_mouseChk = false;
		}

		private void dw_list_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// A key press sets ib_focusChk, which turns off the calendar pop-ups above.
		/// </summary>
		private void dw_list_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.ib_focusChk = true;
		}

		/// <summary>
		/// The mini list is hidden only if ib_moveChk was set. ib_moveChk is then cleared, and the
		/// press location is stored in ip_nowMousePosition.
		/// </summary>
		private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(this.dw_client_mini.Visible && this.ib_moveChk){
				this.dw_client_mini.Visible = false;
			}
			this.ib_moveChk = false;
			this.ip_nowMousePosition = e.Location;
		}
		/// <summary>
		/// Before anything is written, a node must be selected. It must not be one of the four
		/// fixed nodes, must have a non-zero ID, and il_selectedNode must be non-zero. The parent's
		/// treeType is then passed to the name dialog.
		/// </summary>
		private void menuItemAdd_Click(object sender, System.EventArgs e)
		{
			long parentId;
			string sql, treePath, treeTypex;
			bool wasClosed = false;

			if(this.treeView1.SelectedNode == null)
			{
				System.Windows.Forms.MessageBox.Show("추가할 상위 노드를 우선 선택하십시오.", "알림");
				return;
			}
			if(this.treeView1.SelectedNode.IsSelected == false)
			{
				System.Windows.Forms.MessageBox.Show("추가할 상위 노드를 우선 선택하십시오.", "알림");
				return;
			}

			if(this.treeView1.SelectedNode.Text == "자산 설정")
			{
				System.Windows.Forms.MessageBox.Show("[자산 설정] 항목에는 하위 항목을 추가할 수 없습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}
			if(this.treeView1.SelectedNode.Text == "현금 입출금")
			{
				System.Windows.Forms.MessageBox.Show("[현금 입출금] 항목에는 하위 항목을 추가할 수 없습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}
			if(this.treeView1.SelectedNode.Text == "적금")
			{
				System.Windows.Forms.MessageBox.Show("[적금] 항목에는 하위 항목을 추가할 수 없습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}
			if(this.treeView1.SelectedNode.Text == "펀드")
			{
				System.Windows.Forms.MessageBox.Show("[펀드] 항목에는 하위 항목을 추가할 수 없습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}

			// Set Parent
			parentId = this.getSelectedNodeID();
			if(parentId == 0)
			{
				System.Windows.Forms.MessageBox.Show("왼쪽의 분류 항목에서 추가를 원하시는 위치를 선택해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}

			if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
				wasClosed = true;

			if(wasClosed)
				this.oleDbConnection1.Open();

			mideNix.FormTreeViewSetName formTreeViewSetName1 = new mideNix.FormTreeViewSetName(this.is_storageLocation);
			if(this.il_selectedNode != 0)
			{
				sql = "	select ";
				sql += "		treeType ";
				sql += "	from ";
				sql += "		treeTable ";
				sql += " where ";
				sql += "		treeID = " + parentId.ToString();

				this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
				treeTypex = this.oleDbCommand1.ExecuteScalar().ToString();
				formTreeViewSetName1.setType(treeTypex);
				this.oleDbCommand1.Dispose();
			}else{
				System.Windows.Forms.MessageBox.Show("최상위 항목에는 하위 항목을 추가할 수 없습니다.\r\n\r\n자산 관리, 수입, 지출중에서 하위 항목을 추가하십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				this.oleDbConnection1.Close();
				return;
			}

			// Counts the notes filed under the parent, treating a failed count as "0". If notes
			// exist, the user must agree before the child is added.
			bool childs = false;
			sql = " select ";
			sql += "		count (noteid) ";
			sql += "	from ";
			sql += "		noteDetail ";
			sql += "	where ";
			sql += "		nodeid = " + parentId.ToString();
			this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
			string mucount = "";

			try{
				mucount = this.oleDbCommand1.ExecuteScalar().ToString();
			}catch(Exception excep2){
				excep2.Message.ToString();
				mucount = "0";
			}
			this.oleDbCommand1.Dispose();
			if(mucount != "0")
			{
				childs = true;
				if(System.Windows.Forms.MessageBox.Show("항목을 추가하시려는 현재 항목에 가계 자료가 있습니다.\r\n"
					+ "\r\n"
					+ "하위 항목을 추가하시게되면 기존의 자료가 자동으로 \r\n"
					+ "새로 추가된 하위 항목으로 이동을 하게 되거나\r\n"
					+ "사용자가 직접 가계부 검색에서 이동을 시킬 수 있습니다.\r\n"
					+ "\r\n"
					+ "관련된 자세한 내용은 고객센터의 자주 묻는 질문에서\r\n"
					+ "'하위 항목 확장' 에 대한 글을 참고해주십시오.\r\n"
					+ "\r\n"
					+ "\n하위 항목을 확장하시겠습니까 ?"
					, "알림"
					, MessageBoxButtons.YesNo, MessageBoxIcon.Question
					) == DialogResult.No)
				{
					this.oleDbConnection1.Close();
					return;
				}

			}

			formTreeViewSetName1.ShowDialog();
			if(formTreeViewSetName1.checkModified() == false)
			{
				this.oleDbConnection1.Close();
				return;
			}

			// A name containing a backslash is rejected before the tree or the database is
			// changed.
			if(formTreeViewSetName1.getName().IndexOf("\\") > -1){
				System.Windows.Forms.MessageBox.Show("항목명에 \\ 문자를 입력할 수 없습니다.", "알림");
				this.oleDbConnection1.Close();
				return;
			}

			// treeNode2 becomes the selected node itself. The new child is added to the on-screen
			// tree before the database insert.
			TreeNode treeNode2 = new TreeNode();
			treeNode2 = this.treeView1.SelectedNode;
			TreeNode treeNode3 = new TreeNode(formTreeViewSetName1.getName(),formTreeViewSetName1.getIndex(),formTreeViewSetName1.getIndex());
			treeNode2.Nodes.Add(treeNode3);

			if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
				this.oleDbConnection1.Open();

			// The child's path is the parent's treePath plus "_" plus the parent ID; for example,
			// path "0_1" and parent 5 give "0_1_5".
			if(parentId == 0)
				treePath = "0";
			else{
				sql = " select ";
				sql += "		treePath ";
				sql += "	from ";
				sql += "		treeTable ";
				sql += "	where ";
				sql += "		treeID = " + parentId.ToString();
				this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
				treePath = (string)this.oleDbCommand1.ExecuteScalar();
				treePath = treePath + "_" + parentId.ToString();
				this.oleDbCommand1.Dispose();
			}
			// The new child gets treeOrder one below the smallest sibling order, so it sorts
			// first; siblings 3 and 4 give 2. With no siblings, min returns null and the
			// conversion throws, so the value becomes max(treeid)+2−1.
			int iminsort = 0;
			sql = " select ";
			sql += "		min (treeOrder) ";
			sql += "	from ";
			sql += "		treeTable ";
			sql += "	where ";
			sql += "		treeParent = " + parentId.ToString();

			this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
			try{
				iminsort = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
			}catch(Exception exp){
				exp.Message.ToString();
				this.oleDbCommand1.Dispose();
				sql = " select ";
				sql += "		max (treeid) ";
				sql += "	from ";
				sql += "		treeTable ";
				this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
				iminsort = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
				iminsort += 2;
			}
			this.oleDbCommand1.Dispose();
			iminsort--;

			// Name, memo, type and path are bound as parameters, with null replaced by "". The
			// icon index, parent ID and order are concatenated into the SQL as numbers.
			sql = " insert ";
			sql += " into treeTable ";
			sql += "		(treeName, treeMemo, treeIcon, treeType, treeParent, treePath, treeOrder) ";
			sql += " values ";
			sql += "		(?, ?"
				+ "		 ," + formTreeViewSetName1.getIndex() + ", ?"
				+ "		 ," + parentId.ToString() + ", ?, " + iminsort + ")";
			this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
			this.oleDbCommand1.Parameters.AddWithValue("@treeName", formTreeViewSetName1.getName());
			this.oleDbCommand1.Parameters.AddWithValue("@treeMemo", formTreeViewSetName1.getMemo() ?? "");
			this.oleDbCommand1.Parameters.AddWithValue("@treeType", formTreeViewSetName1.getTreeType() ?? "");
			this.oleDbCommand1.Parameters.AddWithValue("@treePath", treePath ?? "");
			this.oleDbCommand1.ExecuteNonQuery();

			// The parent's treeChild count is raised by one to reflect the new child.
			sql = " update ";
			sql += "		treeTable ";
			sql += "	set ";
			sql += "		treeChild = treeChild + 1";
			sql += " where ";
			sql += "		treeID = " + parentId.ToString();
			this.oleDbCommand1.Dispose();
			this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
			this.oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose();

			// If the user agrees, the largest treeid is taken as the new node's ID, and every note
			// filed under the parent is moved to it.
			if(childs && System.Windows.Forms.MessageBox.Show("가계 자료가 있는 분류 항목에 새로 하위 항목을 추가하셨습니다.\r\n"
				+ "\r\n"
				+ "기존의 자료를 새로 추가한 항목으로 지금 모두 옮기시겠습니까 ? (권장) \r\n"
				+ "\r\n"
				+ "\r\n"
				+ "자동으로 옮기지 않으실 경우 가계부 검색에서 직접 옮기셔야합니다.\r\n"
				+ "\r\n"
				+ "자세한 내용은 '고객센터' 의 '자주묻는질문' 에서 '하위 항목 확장'\r\n"
				+ "글을 참고해주시기 바랍니다."
				, "알림"
				, MessageBoxButtons.YesNo, MessageBoxIcon.Information
				) == DialogResult.Yes)
			{
				treeTypex = "";
				sql = " select ";
				sql += "		max (treeid) ";
				sql += "	from ";
				sql += "		treeTable ";
				this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
				treeTypex = this.oleDbCommand1.ExecuteScalar().ToString();
				this.oleDbCommand1.Dispose();

				treePath = treePath + "_" + parentId.ToString();
				sql = " update ";
				sql += "		noteDetail ";
				sql += "	set ";
				sql += "		nodeid = " + treeTypex.ToString();
				sql += "	where ";
				sql += "		nodeid = " + parentId.ToString();
				this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
				this.oleDbCommand1.ExecuteNonQuery();
				this.oleDbCommand1.Dispose();
			}
			// After the connection closes, the tree and note list are reloaded; Toggle followed by
			// Expand leaves the parent expanded.
			this.oleDbConnection1.Close();

			this.treeSelect();
			this.readNote();
			treeNode2.Toggle();
			treeNode2.Expand();
		}
	}
}
