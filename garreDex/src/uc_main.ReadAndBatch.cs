/*
 * Reads a bank statement into dw_list and edits its rows before saving. labelReadExcel_Click picks
 * the bank-specific reader from the chosen account's name. Either of two batch panels calls
 * applyBatch to write a counterparty, category or memo into every ticked row. The two memo radio
 * buttons move each row's text between acquaintance and notememo, and they save the mode to
 * lanrerelSetupTable unless ib_retrieve is set.
 */
using System;
using System.Windows.Forms;

namespace garreDex
{
	public partial class uc_main : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// [엑셀 읽기]: takes is_bank and ii_bankID from the chosen account and reads its statement
		/// file with the reader of the bank its name names.
		/// </summary>
		private void labelReadExcel_Click(object sender, EventArgs e)
		{
			bool loadChk = true;
			int li_index = comboBoxBank.SelectedIndex;

			dw_client_mini.Visible = false;
			// Index 0 counts as no account chosen; only entries from index 1 on are accounts.
			if (li_index < 1)
			{
				MessageBox.Show("가져올 통장을 우선 선택해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			is_bank = comboBoxBank.Items[li_index].ToString();
			// comboBoxBankID is a parallel list read at the same index. A non-numeric entry makes
			// Convert.ToInt32 throw a FormatException.
			ii_bankID = Convert.ToInt32(comboBoxBankID.Items[li_index].ToString());

			// The first matching test wins, so the order matters: a name containing both "하나" and
			// "외환" goes to the Hana reader, because "하나" is tested first.
			if (is_bank.IndexOf("국민") > -1 || is_bank.IndexOf("KB") > -1) loadChk = getExcelFromKB();
			else if (is_bank.IndexOf("신한") > -1) loadChk = getExcelFromSH();
			else if (is_bank.IndexOf("농협") > -1 || is_bank.IndexOf("NH") > -1) loadChk = getExcelFromNH();
			else if (is_bank.IndexOf("우리") > -1) loadChk = getExcelFromWoori();
			else if (is_bank.IndexOf("하나") > -1) loadChk = getExcelFromHana();
			else if (is_bank.IndexOf("외환") > -1) loadChk = getExcelFromKEB();
			else if (is_bank.IndexOf("기업") > -1 || is_bank.IndexOf("IBK") > -1) loadChk = getExcelFromIBK();
			else if (is_bank.IndexOf("씨티") > -1 || is_bank.IndexOf("시티") > -1) loadChk = getExcelFromCiti();
			else if (is_bank.IndexOf("제일") > -1 || is_bank.IndexOf("SC") > -1)
			{
				// This reader alone gets its file from openFileDialog1 here. Cancel gives false,
				// and the && then skips the read.
				loadChk = openFileDialog1.ShowDialog() != DialogResult.Cancel && getExcelFromSCFirst_nowExcel(openFileDialog1.FileName);
			}
			else if (is_bank.IndexOf("대구") > -1) loadChk = getExcelFromDGB();
			else if (is_bank.IndexOf("우체국") > -1) loadChk = getExcelFromEPost();
			else if (is_bank.IndexOf("신협") > -1 || is_bank.IndexOf("수협") > -1) loadChk = getExcelFromCU();
			else if (is_bank.IndexOf("광주") > -1) loadChk = getExcelFromKJ();
			else if (is_bank.IndexOf("산업") > -1) loadChk = getExcelFromKDB();
			else if (is_bank.IndexOf("부산") > -1) loadChk = getExcelFromPS();
			else if (is_bank.IndexOf("전북") > -1) loadChk = getExcelFromJB();
			else if (is_bank.IndexOf("경남") > -1) loadChk = getExcelFromKN();
			else if (is_bank.IndexOf("새마을") > -1) loadChk = getExcelFromKFCC();
			else if (is_bank.IndexOf("동양") > -1 || is_bank.IndexOf("CMA") > -1) loadChk = getExcelFromDYCMA();
			else
			{
				MessageBox.Show("[" + is_bank + "] 통장의 은행을 알 수 없습니다.\r\n\r\n통장 이름에 은행 이름(예: 국민, 신한, 농협)을 넣어주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// The empty-file warning appears only when the reader returned true; a failed or
			// cancelled read shows nothing here.
			if (loadChk && dw_list.RowCount == 0)
			{
				MessageBox.Show("엑셀 파일에 자료가 없습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Writes the batch value of the given type into every ticked row: 0 counterparty,
		/// 1 category (the tree pick in textBoxBatchDataID/Type), 2 memo.
		/// </summary>
		private void applyBatch(int ai_type, string as_data)
		{
			// Commits any cell still being edited, so the loop reads the current savechk values.
			dw_list.AcceptText();
			if (dw_list.RowCount == 0)
			{
				MessageBox.Show("[엑셀 읽기] 를 클릭하여 거래 내역을 우선 가져오십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// Category mode also needs the tree id in textBoxBatchDataID, because that id is
			// written to treeid below.
			if (as_data.Trim() == "" || (ai_type == 1 && textBoxBatchDataID.Text.Trim() == ""))
			{
				MessageBox.Show("일괄 지정을 하려는 내용을 우선 입력해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			int li_result = 0;
			// Rows are numbered from 1, so the loop runs from 1 to RowCount inclusive.
			for (int i = 1; i < dw_list.RowCount + 1; i++)
			{
				// Only "N" skips a row; any other value, including an empty string, counts as
				// ticked.
				if (dw_list.GetItemString(i, "savechk") == "N") continue;
				if (ai_type == 0) dw_list.SetItemString(i, "acquaintance", as_data);
				else if (ai_type == 2) dw_list.SetItemString(i, "notememo", as_data);
				else
				{
					// As with a single pick: no income category on a withdrawal, no expense one on a deposit.
					if ((textBoxBatchDataType.Text == "수입" && dw_list.GetItemString(i, "notetype") == "2")
						|| (textBoxBatchDataType.Text == "지출" && dw_list.GetItemString(i, "notetype") == "1")) continue;
					dw_list.SetItemString(i, "notetree", as_data);
					// A non-numeric textBoxBatchDataID throws a FormatException here, after
					// earlier rows have already been changed.
					dw_list.SetItemDouble(i, "treeid", Convert.ToInt32(textBoxBatchDataID.Text));
				}
				// Rows skipped because their income or expense type does not match are not
				// counted. If every ticked row is skipped that way, the message below asks the
				// user to tick rows.
				li_result++;
			}

			if (li_result == 0)
			{
				MessageBox.Show("일괄 지정을 원하시는 자료들의 등록란을 우선 체크해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			MessageBox.Show(li_result.ToString() + " 건의 자료가 일괄 지정되었습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void labelApplyBatch_Click(object sender, EventArgs e)
		{
			dw_client_mini.Visible = false;
			// Both batch panels share applyBatch. The combo index is the batch type, so -1 (no
			// selection) falls into the category branch.
			applyBatch(comboBoxBatchType2.SelectedIndex, textBoxBatchData2.Text);
		}

		private void labelBatchApply_Click(object sender, EventArgs e)
		{
			dw_client_mini.Visible = false;
			applyBatch(comboBoxBatchType.SelectedIndex, textBoxBatchData.Text);
		}

		private void comboBoxBatchType2_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A change of batch type clears the value and the tree id together, so a category id
			// cannot be carried into another batch type.
			textBoxBatchData2.Text = "";
			textBoxBatchDataID.Text = "";
			textBoxBatchDataType.Text = "";
		}

		private void textBoxBatchData2_Enter(object sender, EventArgs e)
		{
			// For batch type 1 the text box opens the item tree instead of taking typed input.
			if (comboBoxBatchType2.SelectedIndex == 1)
			{
				ib_textBoxTree = true;
				uc_itemTree1.Visible = true;
				// Focus goes back to the combo box, so the text box never keeps the caret and
				// takes no typing in category mode. The next click enters it again and raises
				// Enter.
				comboBoxBatchType2.Focus();
			}
		}

		private void textBoxBatchData2_MouseDown(object sender, MouseEventArgs e)
		{
			// A click while the box already has focus raises no Enter, so MouseDown repeats the
			// same check.
			textBoxBatchData2_Enter(sender, e);
		}

		/// <summary>
		/// Memo mode "거래처로" (bankToNoteSetMemo = 0): the memo text of every row moves into
		/// acquaintance; "상세설명으로" (= 1) moves it back. Stored only on a user click.
		/// </summary>
		private void radioButtonAcquaintance_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires on both radio buttons when the choice changes; the one being
			// unchecked returns here, so each move runs once.
			if (!radioButtonAcquaintance.Checked) return;
			dw_list.AcceptText();
			for (int i = 1; i < dw_list.RowCount + 1; i++)
			{
				dw_list.SetItemString(i, "acquaintance", dw_list.GetItemString(i, "notememo"));
				// The source column is set to a single space, not an empty string.
				dw_list.SetItemString(i, "notememo", " ");
			}
			if (!ib_retrieve) saveMemoSetting(0);
		}

		private void radioButtonNoteMemo_CheckedChanged(object sender, EventArgs e)
		{
			if (!radioButtonNoteMemo.Checked) return;
			dw_list.AcceptText();
			for (int i = 1; i < dw_list.RowCount + 1; i++)
			{
				dw_list.SetItemString(i, "notememo", dw_list.GetItemString(i, "acquaintance"));
				dw_list.SetItemString(i, "acquaintance", " ");
			}
			if (!ib_retrieve) saveMemoSetting(1);
		}

		/// <summary>
		/// Opens the connection only if it is closed and always closes it afterwards. The update
		/// has no WHERE clause, so it writes the mode to every row of lanrerelSetupTable.
		/// </summary>
		private void saveMemoSetting(int ai_memo)
		{
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();
			// The field oleDbCommand1 is replaced by this new command and disposed after use.
			// OleDb binds parameters by position, so "@memo" is filled by the single parameter
			// added next.
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(" update lanrerelSetupTable set bankToNoteSetMemo = @memo ", oleDbConnection1);
			oleDbCommand1.Parameters.Add("@memo", ai_memo);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		private void radioButtonTypeOnline_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void panel2_Paint(object sender, PaintEventArgs e)
		{
		}
	}
}
