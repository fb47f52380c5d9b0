/*
 * Refreshes the control's note and lists when its visibility changes, asks the user whether to
 * save pending grid edits, and maps English weekday names to numbers.
 */
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using Sybase.DataWindow;
using System.Data.OleDb;
using mshtml;

namespace valteRen
{
	public partial class uc_treeInput : System.Windows.Forms.UserControl
	{
		#region method

		private void button3_Click(object sender, System.EventArgs e)
		{
		}

		private void uc_treeInput_Leave(object sender, System.EventArgs e)
		{
			
		}


		/// <summary>
		/// Runs on both showing and hiding; the card or bank lists reload only when the grid has
		/// rows.
		/// </summary>
		private void uc_treeInput_VisibleChanged(object sender, EventArgs e)
		{
			if (ib_firstView)
			{
				ib_firstView = false;
			}

			if (il_selectedNode > 0)
				readNote();

			if (dw_list.RowCount > 0)
			{
				if (dw_list.DataWindowObject == "dw_noteinput" || dw_list.DataWindowObject == "dw_noteinput2")
				{
					loadCardList();
				}

				if (dw_list.DataWindowObject == "dw_bankinput" || is_selectedItem == "적금" || is_selectedItem == "펀드")
				{
					loadBankList();
					loadDWBankList();
				}
			}
		}

		public void checkSave()
		{
			// Commits any edit still in the active cell, so it counts before the flag is read.
			dw_list.AcceptText();
			if ( ib_dwSave )
			{
				// Answering No clears the flag without saving, so the next check won't prompt
				// unless it is set again.
				if (MessageBox.Show("가계 내역에 추가 또는 변경, 삭제된 내용이 있습니다.\r\n\r\n현재 내용을 저장하고 진행하시겠습니까 ?", "알림",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						saveDW();
				else
					ib_dwSave = false;
			}
	
		}

		public void saveDW()
		{
			saveDW1();
		}

		/// <summary>
		/// Matches case-sensitively, giving 0 for "Sunday" through 6 for "Saturday", as DayOfWeek
		/// numbers them; "monday" gives -1.
		/// </summary>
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

				default :
					return -1;
			}
		}

		#endregion
	}
}
