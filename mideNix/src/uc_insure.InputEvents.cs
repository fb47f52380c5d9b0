/*
 * Loads and edits the recurring-payment details tied to the selected insurance row, and fills the
 * bank or card picker with names and IDs from the database. readFixedOutput reads the fixedOutput
 * row for the current dw_list row into the group box and reuses comboBoxBank_Enter to fill the
 * account list before choosing an entry. The pay-type combo decides which picker is shown and
 * empties it, so comboBoxBank_Enter fills it again on the next focus. comboBoxBank and
 * comboBoxBankID are parallel lists: the same index holds a name and its ID. The file also handles
 * printing the list and sends F9 whenever the mouse moves over either grid.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;						//  프로세스  정보 확인

namespace mideNix
{
	/// <summary>
	/// Summary description for uc_insure.
	/// </summary>
	public partial class uc_insure : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Resets the fields first, so any early return leaves them blank. Lookup happens only for
		/// a saved row (status not "I") that is marked fixed and has a non-null iID.
		/// </summary>
		private void readFixedOutput()
		{
			textBoxDate.Text = "클릭";
			textBoxMemo.Text = " ";
			textBoxMoney.Text = "0";
			is_nextRegisterDay = "";
			ii_nextRegisterWeek = 0;

			if (dw_list.RowCount < 1)
				return;

			if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I")
				return;

			if (dw_list.GetItemString(dw_list.CurrentRow, "fixed") == "N")
				return;

			if ( dw_list.IsItemNull(dw_list.CurrentRow, "iID") )
				return;

			string ls_SQL;
			int li_cnt = 0, li_2 = 0;
			string ls_1 = "";
			bool lb_chk = false;
			ls_SQL = " select ";
			ls_SQL += "		dateType, fixedDay, noteMemo, noteValue, notePay, ";
			ls_SQL += "		bankID, nextRegister, cardID ";
			ls_SQL += "	from ";
			ls_SQL += "		fixedOutput ";
			ls_SQL += "	where ";
			ls_SQL += "		insureID = ?";

			if (oleDbConnection1.State == ConnectionState.Closed)
				oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_SQL, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@insureID", dw_list.GetItemDouble(dw_list.CurrentRow, "iID"));
			try
			{
				OleDbDataReader reader = oleDbCommand1.ExecuteReader();
				while (reader.Read())
				{
					lb_chk = true;
					comboBoxDateType.SelectedIndex = reader.GetInt32(0);
					textBoxDate.Text = reader.GetString(1);
					textBoxMemo.Text = reader.GetString(2);
					// Uses "n" formatting with group separators and, in a two-decimal culture,
					// 1500000 becomes "1,500,000.00". Dropping the last three characters gives
					// "1,500,000".
					ls_1 = System.Convert.ToInt64(reader.GetInt32(3).ToString()).ToString("n");
					li_cnt = ls_1.Length - 3;
					textBoxMoney.Text = ls_1.Substring(0, li_cnt);
					// 지출결제방법
					if (reader.GetInt32(4) == 0)		//  현금
					{
						comboBoxPayType.SelectedIndex = 0;
					}
					else if (reader.GetInt32(4) == 2)	//  통장
					{
						comboBoxPayType.SelectedIndex = 1;
					}
					else if (reader.GetInt32(4) == 3)	//  카드
					{
						comboBoxPayType.SelectedIndex = 2;
					}
					// 출금통장 or 출금카드
					if (comboBoxPayType.SelectedIndex > 0)
					{
						// Refills the emptied picker for the new pay type. The stored bank ID
						// (code 2) or card ID (code 3) is then found in the parallel ID list, and
						// its position selects the name; an ID not in the list gives -1, which
						// clears the selection.
						comboBoxBank_Enter(this, null);
						if (reader.GetInt32(4) == 2)
							li_2 = comboBoxBankID.Items.IndexOf(reader.GetInt32(5));
						else
							li_2 = comboBoxBankID.Items.IndexOf(reader.GetInt32(7));
						comboBoxBank.SelectedIndex = li_2;
					}
					is_nextRegisterDay = reader.GetString(6);
					groupBoxFixedOutput.Visible = true;
				}
				reader.Close();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "e2chk1");
			}
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// When no fixedOutput row exists, ib_retrieveChk is raised only while the checkbox is
			// cleared. The row is then marked "N" so later calls return at the fixed check.
			if (lb_chk == false)
			{
				ib_retrieveChk = true;
				checkBoxFixedOutput.Checked = false;
				groupBoxFixedOutput.Visible = false;
				ib_retrieveChk = false;
				dw_list.SetItemString(dw_list.CurrentRow, "fixed", "N");
			}
		}

		public class lunar_t{
			public int year_lunar,year_dangi,month,day;
			public int dayofweek; /*sun=0*/
			public bool isyoondal;
			public string h_year,h_day1,h_day2,h_ddi,c_year,c_day1,c_day2;
		};
		public class solar_t{
			public  int year,month,day;
			public int dayofweek; /*sun=0*/
		};
		/// <summary>
		/// Days in January to December; February holds 0 instead of a fixed length.
		/// </summary>
		static int [] _info_month = new int [] {31,0,31,30,31,30,31,31,30,31,30,31};

		private void uc_insure_Load(object sender, System.EventArgs e)
		{
			comboBoxBank_MouseDown(sender, null);
		}

		/// <summary>
		/// Puts back the same prompt text that readFixedOutput uses for an empty date.
		/// </summary>
		private void comboBoxDateType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			textBoxDate.Text = "클릭";
		}

		private void comboBoxBank_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Index 0 (cash) hides the picker. The other indexes relabel it and empty both parallel
		/// lists so the next focus reloads the correct table.
		/// </summary>
		private void comboBoxPayType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (comboBoxPayType.SelectedIndex == 0)
			{
				labelBank.Visible = false;
				comboBoxBank.Visible = false;
			}
			else if (comboBoxPayType.SelectedIndex == 1)
			{
				labelBank.Visible = true;
				comboBoxBank.Visible = true;
				labelBank.Text = "출금통장";
				comboBoxBank.Items.Clear();
				comboBoxBankID.Items.Clear();
			}
			else if (comboBoxPayType.SelectedIndex == 2)
			{
				labelBank.Visible = true;
				comboBoxBank.Visible = true;
				labelBank.Text = "출금카드";
				comboBoxBank.Items.Clear();
				comboBoxBankID.Items.Clear();
			}
		}

		/// <summary>
		/// Returns with empty lists for cash or no selection. Otherwise it loads visible banks or
		/// cards in their stored order, adding each name and its ID at the same index.
		/// </summary>
		private void comboBoxBank_Enter(object sender, System.EventArgs e)
		{
			comboBoxBank.Items.Clear();
			comboBoxBankID.Items.Clear();

			if (comboBoxPayType.SelectedIndex < 1)
				return;		

			string ls_SQL = "";
			bool lb_chk = false;
			if (oleDbConnection2.State == ConnectionState.Closed)
				lb_chk = true;

			if (lb_chk == true)
				oleDbConnection2.Open();
			

			if(comboBoxPayType.SelectedIndex == 1)
			{
				ls_SQL = " select ";
				ls_SQL += "		bankID, bankName ";
				ls_SQL += "	from ";
				ls_SQL += "		bankTable ";
				ls_SQL += " where ";
				ls_SQL += "		bankVisible = 1 ";
				ls_SQL += " order by ";
				ls_SQL += "		bankOrder asc";
			}
			else if(comboBoxPayType.SelectedIndex == 2)
			{
				ls_SQL = " select ";
				ls_SQL += "		cardID, cardMemo ";
				ls_SQL += "	from ";
				ls_SQL += "		cardTable ";
				ls_SQL += " where ";
				ls_SQL += "		cardVisible = 1 ";
				ls_SQL += " order by ";
				ls_SQL += "		cardOrder asc";		
			}

			oleDbCommand2 = new OleDbCommand(ls_SQL, oleDbConnection2);
			OleDbDataReader reader = oleDbCommand2.ExecuteReader();
			while (reader.Read())
			{
				comboBoxBank.Items.Add(reader.GetString(1));
				comboBoxBankID.Items.Add(reader.GetInt32(0));
			}
			reader.Close();
			oleDbCommand2.Dispose();
			oleDbConnection2.Close();
		}

		/// <summary>
		/// Clears the detail grid and the fixed-output checkbox before the list is reloaded.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			dw_detail.Reset();
			checkBoxFixedOutput.Checked = false;
			readInsureList();
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			if ( dw_list.RowCount == 0 )
			{
				MessageBox.Show("프린트할 자료가 없습니다.", "확인",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// The print DataWindow shows the list's rows, printed at 90 percent zoom.
			dw_list.ShareData(dw_print);
			dw_print.Modify("datawindow.zoom = '90'");

			try
			{
				dw_print.PrintDialog();
			}
			catch (Exception)
			{
				MessageBox.Show("프린터 전원 또는 케이블 연결에 문제가 있습니다.\r\n\r\n확인 후 다시 프린트를 해주십시오.", "알림",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
		}

		private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ip_nowMousePosition = e.Location;
		}
		private void dw_detail_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ip_nowMousePosition = e.Location;
		}

		/// <summary>
		/// MouseMove can fire with no change in position. Comparing against the position stored by
		/// either grid's MouseDown or MouseMove sends F9 only on a real move.
		/// </summary>
		private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (ip_nowMousePosition == e.Location)
				return;

			ip_nowMousePosition = e.Location;
			SendKeys.Send("{F9}");
		}

		private void dw_detail_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (ip_nowMousePosition == e.Location)
				return;

			ip_nowMousePosition = e.Location;
			SendKeys.Send("{F9}");
		}
	}
}
