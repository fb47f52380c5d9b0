/*
 * Records top-ups of one stored-value card and lists its past top-ups, newest first. On load,
 * visible banks fill comboBoxBank and the parallel list ial_bankID, and the history is read.
 * Clicking the charge label checks the input and inserts a noteDetail row holding the negated
 * amount. For a bank top-up it also inserts a bankDetail row tied to that note through treeid, on
 * the same open connection. After each top-up the amount is reset and the history is reloaded.
 * checkSaved() tells the caller whether at least one top-up was written.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace mideNix
{
	/// <summary>
	/// 충전 카드에 충전하기: 날짜, 충전 방법(현금/통장), 통장, 금액을 받아 충전 내역을 남긴다.
	/// 내역은 FormRechargeCardManager 가 보여주고 고치는 모양 그대로다: noteDetail(payID = 카드, payType 0/2,
	/// noteValue = -금액, cardID = -1, 항목 '자산 설정'), 통장 충전이면 bankDetail(treeid = noteID, 출금).
	/// </summary>
	public class FormRechargeManager : Form
	{
		private int ii_cardID;
		private string is_cardName;
		private bool ib_save = false;
		/// <summary>
		/// The top-up date starts as today in yyyyMMdd form and changes only through the calendar
		/// dialog.
		/// </summary>
		private string is_date = DateTime.Today.ToString("yyyyMMdd");
		private OleDbConnection oleDbConnection1 = new OleDbConnection();
		private TextBox textBoxDate = new TextBox();
		private ComboBox comboBoxType = new ComboBox();
		private ComboBox comboBoxBank = new ComboBox();
		private TextBox textBoxMoney = new TextBox();
		private ListBox listBoxCharge = new ListBox();
		/// <summary>
		/// Holds bankIDs at the same index as the names in comboBoxBank. Both are filled in one
		/// loop, so the combo's SelectedIndex can be used directly as an index into this list.
		/// </summary>
		private System.Collections.ArrayList ial_bankID = new System.Collections.ArrayList();

		public FormRechargeManager(string as_cardName, int ai_cardID)
		{
			ii_cardID = ai_cardID;
			is_cardName = as_cardName;
			oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + Application.StartupPath + "\\lanrerelData.mdb\";User ID=Admin";

			string[] las_label = { "충전일", "충전 방법", "통장", "충전 금액" };
			Control[] lc_input = { textBoxDate, comboBoxType, comboBoxBank, textBoxMoney };
			for (int i = 0; i < 4; i++)
			{
				Label label = new Label();
				label.Text = las_label[i];
				label.SetBounds(10, 12 + i * 28, 70, 22);
				lc_input[i].SetBounds(84, 10 + i * 28, 160, 22);
				this.Controls.Add(label);
				this.Controls.Add(lc_input[i]);
			}
			textBoxDate.ReadOnly = true;
			textBoxDate.MouseDown += new MouseEventHandler(textBoxDate_MouseDown);
			// DropDownList allows only listed items. The bank combo has no selection (index -1)
			// until the user picks one, which the bank check relies on.
			comboBoxType.DropDownStyle = comboBoxBank.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxType.Items.AddRange(new object[] { "현금으로 충전", "통장에서 충전" });
			// The method starts as cash, so the bank combo matters only after switching to the
			// second item.
			comboBoxType.SelectedIndex = 0;
			textBoxMoney.Text = "0";
			Label labelCharge = new Label();
			labelCharge.Text = "충전";
			labelCharge.SetBounds(254, 94, 60, 22);
			labelCharge.TextAlign = ContentAlignment.MiddleCenter;
			labelCharge.BorderStyle = BorderStyle.FixedSingle;
			labelCharge.Cursor = Cursors.Hand;
			labelCharge.Click += new EventHandler(labelCharge_Click);
			listBoxCharge.SetBounds(10, 126, 304, 140);
			this.Controls.Add(labelCharge);
			this.Controls.Add(listBoxCharge);
			this.ClientSize = new Size(324, 276);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ShowInTaskbar = false;
			this.Text = "[" + as_cardName + "] 충전 관리";
			this.Load += new EventHandler(FormRechargeManager_Load);
		}

		private void FormRechargeManager_Load(object sender, EventArgs e)
		{
			textBoxDate.Text = is_date.Substring(0, 4) + "/" + is_date.Substring(4, 2) + "/" + is_date.Substring(6, 2);
			oleDbConnection1.Open();
			// Only banks with bankVisible = 1 are offered, in bankOrder order.
			OleDbDataReader lo_reader = new OleDbCommand("select bankID, bankName from bankTable where bankVisible = 1 order by bankOrder asc", oleDbConnection1).ExecuteReader();
			while (lo_reader.Read())
			{
				ial_bankID.Add(lo_reader.GetInt32(0));
				comboBoxBank.Items.Add(lo_reader.GetString(1));
			}
			lo_reader.Close();
			oleDbConnection1.Close();
			readCharge();
		}

		// 이 카드의 충전 내역 (최근 것부터)
		private void readCharge()
		{
			listBoxCharge.Items.Clear();
			oleDbConnection1.Open();
			// noteDate is "yyyyMM" and noteDateDay is two digits, so descending text order is also
			// newest-date-first. Types 0, 2 and 3 are listed.
			OleDbCommand lo_command = new OleDbCommand("select noteDate, noteDateDay, noteValue, payType from noteDetail where payID = ? and payType in (0, 2, 3) order by noteDate desc, noteDateDay desc", oleDbConnection1);
			lo_command.Parameters.AddWithValue("@payID", ii_cardID);
			OleDbDataReader lo_reader = lo_command.ExecuteReader();
			while (lo_reader.Read())
			{
				// 현금/통장 충전(0, 2)은 음수로, 카드 충전(3)은 양수로 들어 있다
				int li_money = lo_reader.GetInt32(3) < 3 ? -lo_reader.GetInt32(2) : lo_reader.GetInt32(2);
				// Each line reads yyyy/MM/dd, the amount with thousands separators, then the
				// source. Type 0 shows as cash, 2 as bank, and any other listed type as card.
				listBoxCharge.Items.Add(lo_reader.GetString(0).Substring(0, 4) + "/" + lo_reader.GetString(0).Substring(4, 2) + "/" + lo_reader.GetString(1)
					+ "  " + li_money.ToString("#,##0") + " 원  " + (lo_reader.GetInt32(3) == 0 ? "현금" : lo_reader.GetInt32(3) == 2 ? "통장" : "카드"));
			}
			lo_reader.Close();
			oleDbConnection1.Close();
		}

		private void textBoxDate_MouseDown(object sender, MouseEventArgs e)
		{
			// The calendar opens on the current top-up date. If the user cancels, is_date and the
			// shown text stay unchanged.
			Lanrerel.FormCalendar lo_calendar = new Lanrerel.FormCalendar("C", is_date);
			lo_calendar.ShowDialog();
			if (!lo_calendar.getApplyChecked()) return;
			is_date = lo_calendar.getSelectedDateShortForm();
			textBoxDate.Text = is_date.Substring(0, 4) + "/" + is_date.Substring(4, 2) + "/" + is_date.Substring(6, 2);
		}

		private void labelCharge_Click(object sender, EventArgs e)
		{
			int li_money;
			// Commas are stripped before parsing. Zero, negatives and non-numbers are refused.
			if (!int.TryParse(textBoxMoney.Text.Replace(",", ""), out li_money) || li_money <= 0)
			{
				MessageBox.Show("충전 금액을 숫자로 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// Combo item 0 maps to payType 0 (cash) and item 1 maps to payType 2 (bank).
			int li_payType = comboBoxType.SelectedIndex == 0 ? 0 : 2;
			if (li_payType == 2 && comboBoxBank.SelectedIndex < 0)
			{
				MessageBox.Show("충전할 돈이 나갈 통장을 선택해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// A bank top-up uses the bankID at the combo's index. A cash top-up stores bankID 0.
			int li_bankID = li_payType == 2 ? (int)ial_bankID[comboBoxBank.SelectedIndex] : 0;
			int li_week = (int)DateTime.ParseExact(is_date, "yyyyMMdd", null).DayOfWeek;
			string ls_memo = "[" + is_cardName + "] 충전";

			oleDbConnection1.Open();
			// The row's category is the treeTable entry named '자산 설정'. Convert.ToInt32 turns a
			// null scalar into 0 when no such row exists.
			int li_asset = Convert.ToInt32(new OleDbCommand("select treeID from treeTable where treeName = '자산 설정'", oleDbConnection1).ExecuteScalar());
			OleDbCommand lo_command = new OleDbCommand("insert into noteDetail (nodeID, noteMemo, noteDate, noteDateDay, noteValue, payType, payID, bankID, noteEval, payDate, payDateDay, noteWeek, noteMemoAuto, acquaintance, cardID) values (?, ?, ?, ?, ?, ?, ?, ?, 0, ?, ?, ?, 1, '', ?)", oleDbConnection1);
			// This list follows the "?" order of the insert. noteValue and cardID are -li_money
			// and -1. The amount is negated, and readCharge flips it back for payTypes 0 and 2.
			object[] lo_values = { li_asset, ls_memo, is_date.Substring(0, 6), is_date.Substring(6, 2), -li_money, li_payType, ii_cardID, li_bankID, is_date.Substring(0, 6), is_date.Substring(6, 2), li_week, -1 };
			foreach (object lo_value in lo_values) lo_command.Parameters.AddWithValue("?", lo_value);
			lo_command.ExecuteNonQuery();
			if (li_payType == 2)
			{
				// The highest noteID, read right after the insert on the same connection, is taken
				// as the new note's id. It links the bankDetail row through treeid.
				int li_noteID = Convert.ToInt32(new OleDbCommand("select max(noteID) from noteDetail", oleDbConnection1).ExecuteScalar());
				lo_command = new OleDbCommand("insert into bankDetail (bankID, bankMemo, bankDate, bankDateDay, bankMoney, bankType, bankWeek, treeid) values (?, ?, ?, ?, ?, 2, ?, ?)", oleDbConnection1);
				// bankMoney is the positive amount with bankType 2, the withdrawal the class
				// summary describes. Memo, date and weekday match the note row.
				lo_values = new object[] { li_bankID, ls_memo, is_date.Substring(0, 6), is_date.Substring(6, 2), li_money, li_week, li_noteID };
				foreach (object lo_value in lo_values) lo_command.Parameters.AddWithValue("?", lo_value);
				lo_command.ExecuteNonQuery();
			}
			oleDbConnection1.Close();
			ib_save = true;
			textBoxMoney.Text = "0";
			// Reloading puts the new top-up into the list at its date's position.
			readCharge();
		}

		/// <summary>
		/// 이 창에서 충전을 한 번이라도 저장했으면 참
		/// </summary>
		public bool checkSaved()
		{
			return ib_save;
		}
	}
}
