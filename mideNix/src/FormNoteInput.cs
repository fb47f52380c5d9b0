/*
 * Runs a small dialog that records one cash household-ledger entry for a single day given as a
 * "yyyyMMdd" string. The category comes from a FormItemTree dialog and is kept in il_treeID. The
 * memo and amount are typed in. Save checks both, then inserts one noteDetail row with payType 0
 * and payID 0. Memo and amount are then cleared so more entries can be added for the same day. The
 * caller reads checkSaved() after the dialog closes to learn whether anything was written.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace mideNix
{
	/// <summary>
	/// 달력에서 고른 날의 가계부 입력: 항목(FormItemTree), 내용, 금액을 받아 현금 내역(noteDetail)으로 저장한다.
	/// </summary>
	public class FormNoteInput : Form
	{
		private string is_date;
		/// <summary>
		/// Stays 0 until a category is applied, so the save check below refuses to save before a
		/// choice is made.
		/// </summary>
		private long il_treeID = 0;
		private bool ib_saved = false;
		private TextBox textBoxTree = new TextBox();
		private TextBox textBoxMemo = new TextBox();
		private TextBox textBoxMoney = new TextBox();
		private OleDbConnection oleDbConnection1 = new OleDbConnection();

		public FormNoteInput(string as_yyyyMMdd)
		{
			is_date = as_yyyyMMdd;
			oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + Application.StartupPath + "\\lanrerelData.mdb\";User ID=Admin";
			string[] las_label = { "항목", "내용", "금액(현금)" };
			TextBox[] lt_input = { textBoxTree, textBoxMemo, textBoxMoney };
			// Each row i puts a label and its input 28 pixels below the previous row, so the third
			// row sits at y = 66.
			for (int i = 0; i < 3; i++)
			{
				Label label = new Label();
				label.Text = las_label[i];
				label.SetBounds(10, 12 + i * 28, 70, 22);
				lt_input[i].SetBounds(84, 10 + i * 28, 200, 22);
				this.Controls.Add(label);
				this.Controls.Add(lt_input[i]);
			}
			textBoxTree.ReadOnly = true;
			textBoxTree.Text = "분류 항목을 선택해주십시오.";
			textBoxTree.MouseDown += new MouseEventHandler(textBoxTree_MouseDown);
			textBoxMoney.Text = "0";
			Button buttonSave = new Button();
			buttonSave.Text = "저장";
			buttonSave.SetBounds(128, 96, 75, 24);
			buttonSave.Click += new EventHandler(buttonSave_Click);
			Button buttonClose = new Button();
			buttonClose.Text = "닫기";
			buttonClose.SetBounds(209, 96, 75, 24);
			buttonClose.Click += delegate { this.Close(); };
			this.Controls.Add(buttonSave);
			this.Controls.Add(buttonClose);
			this.ClientSize = new Size(296, 130);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			// The title shows the date as yyyy/MM/dd, cutting the constructor argument by
			// position, so it must be at least eight characters in yyyyMMdd order.
			this.Text = is_date.Substring(0, 4) + "/" + is_date.Substring(4, 2) + "/" + is_date.Substring(6, 2) + " 가계부 입력";
		}

		private void textBoxTree_MouseDown(object sender, MouseEventArgs e)
		{
			FormItemTree lo_tree = new FormItemTree("C");
			lo_tree.ShowDialog();
			// If the tree dialog is closed without applying, the earlier category and its shown
			// name stay as they were.
			if (!lo_tree.getApplied()) return;
			il_treeID = lo_tree.getSelectedNode();
			textBoxTree.Text = lo_tree.getSelecetedNodeName();
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			int li_money;
			if (il_treeID < 1)
			{
				MessageBox.Show("분류 항목을 선택해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// Commas are removed before parsing, so "1,500" becomes 1500. Only non-numbers and
			// exactly zero are refused; a negative amount passes.
			if (!int.TryParse(textBoxMoney.Text.Replace(",", ""), out li_money) || li_money == 0)
			{
				MessageBox.Show("금액을 숫자로 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			oleDbConnection1.Open();
			OleDbCommand lo_command = new OleDbCommand("insert into noteDetail (nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, noteMemoAuto, acquaintance) values (?, ?, ?, ?, 0, 0, ?, 0, ?, ?, ?, 0, '')", oleDbConnection1);
			// The date is split into noteDate (first six characters, year and month) and
			// noteDateDay (last two, the day). The same values fill payDate and payDateDay.
			// noteWeek is DayOfWeek as an int, Sunday = 0 through Saturday = 6.
			object[] lo_values = { il_treeID, textBoxMemo.Text, is_date.Substring(0, 6), li_money, is_date.Substring(6, 2), is_date.Substring(0, 6), is_date.Substring(6, 2),
				(int)DateTime.ParseExact(is_date, "yyyyMMdd", null).DayOfWeek };
			// OleDb binds "?" placeholders by position, not by name, so this array must stay in
			// the column order of the insert.
			foreach (object lo_value in lo_values) lo_command.Parameters.AddWithValue("?", lo_value);
			lo_command.ExecuteNonQuery();
			oleDbConnection1.Close();
			ib_saved = true;
			// Memo and amount are reset, but the category is kept for the next entry.
			textBoxMemo.Text = "";
			textBoxMoney.Text = "0";
			MessageBox.Show("저장하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public bool checkSaved()
		{
			return ib_saved;
		}
	}
}
