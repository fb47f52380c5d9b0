/*
 * Shows one card's approval lines, meaning the noteDetail rows whose cardID is that card, dated
 * from the first of the current month to today. The constructor builds the controls and waits for
 * Load to query. readData fills a fresh DataTable and rebinds the grid each time the range changes
 * or a row is deleted. The save handler writes edited memo and amount cells back by noteID, and
 * the delete handler removes the current row and records its id. Both then raise saveAndLoad so
 * the opener can refresh its own view.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace mideNix
{
	/// <summary>
	/// 카드 하나의 승인(사용) 내역: 기간의 noteDetail 중 cardID 가 그 카드인 줄.
	/// 내용과 금액을 고쳐 저장하거나 지울 수 있고, 저장/삭제 뒤 saveAndLoad 를 알린다 (FormAPBankDetail 의 카드판).
	/// </summary>
	public class FormAPCardDetail : Form
	{
		/// <summary>
		/// Raised with null EventArgs after a save that wrote at least one row, and after each
		/// confirmed delete; a save with nothing edited raises nothing.
		/// </summary>
		public event EventHandler saveAndLoad;

		private int ii_cardID;
		private string is_dateFrom;
		private string is_dateTo;
		private OleDbConnection oleDbConnection1 = new OleDbConnection();
		private DataGridView dw_detail = new DataGridView();
		private DataTable idt_detail;
		private TextBox textBoxDateFrom = new TextBox();
		private TextBox textBoxDateTo = new TextBox();
		private Label labelTitle = new Label();

		/// <param name="ai_creditCard">신용/체크 카드 id (충전 카드이면 0)</param>
		/// <param name="ai_rechargeCard">충전 카드 id (신용/체크 카드이면 0)</param>
		public FormAPCardDetail(int ai_creditCard, string as_cardName, int ai_rechargeCard)
		{
			// Only one of the two ids is expected to be set, and a nonzero credit card id wins, so
			// (0, name, 7) filters on card 7.
			ii_cardID = ai_creditCard != 0 ? ai_creditCard : ai_rechargeCard;
			oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + Application.StartupPath + "\\lanrerelData.mdb\";User ID=Admin";
			is_dateTo = DateTime.Today.ToString("yyyyMMdd");
			// The range starts on day 01 of today's month, so a today of yyyyMM15 gives a start of
			// yyyyMM01; both bounds stay as yyyyMMdd text for the query parameters.
			is_dateFrom = is_dateTo.Substring(0, 6) + "01";

			labelTitle.Text = "[" + as_cardName + "] 카드의 승인 내역";
			labelTitle.SetBounds(10, 8, 400, 20);
			textBoxDateFrom.SetBounds(10, 32, 90, 21);
			textBoxDateTo.SetBounds(110, 32, 90, 21);
			textBoxDateFrom.ReadOnly = textBoxDateTo.ReadOnly = true;
			textBoxDateFrom.MouseDown += new MouseEventHandler(textBoxDate_MouseDown);
			textBoxDateTo.MouseDown += new MouseEventHandler(textBoxDate_MouseDown);
			dw_detail.SetBounds(10, 60, 560, 300);
			dw_detail.AllowUserToAddRows = false;
			dw_detail.AllowUserToDeleteRows = false;
			dw_detail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dw_detail.MultiSelect = false;
			this.Controls.AddRange(new Control[] { labelTitle, textBoxDateFrom, textBoxDateTo, dw_detail });
			string[] las_button = { "저장", "삭제", "닫기" };
			EventHandler[] lh_click = { labelSave_Click, labelDelete_Click, delegate { this.Close(); } };
			for (int i = 0; i < 3; i++)
			{
				Label label = new Label();
				label.Text = las_button[i];
				label.SetBounds(370 + i * 68, 32, 62, 22);
				label.TextAlign = ContentAlignment.MiddleCenter;
				label.BorderStyle = BorderStyle.FixedSingle;
				label.Cursor = Cursors.Hand;
				label.Click += lh_click[i];
				this.Controls.Add(label);
			}
			this.ClientSize = new Size(580, 370);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = labelTitle.Text;
			this.Load += delegate { readData(); };
		}

		private void readData()
		{
			// The read-only boxes show the yyyyMMdd bounds as yyyy/MM/dd and change only through
			// the calendar opened on mouse down.
			textBoxDateFrom.Text = is_dateFrom.Substring(0, 4) + "/" + is_dateFrom.Substring(4, 2) + "/" + is_dateFrom.Substring(6, 2);
			textBoxDateTo.Text = is_dateTo.Substring(0, 4) + "/" + is_dateTo.Substring(4, 2) + "/" + is_dateTo.Substring(6, 2);

			string ls_sql = " select ";
			ls_sql += "		noteData.noteID, noteData.noteDate, noteData.noteDateDay, treeData.treeName, noteData.noteMemo, noteData.noteValue, noteData.payDate, noteData.payDateDay, noteData.payMonth ";
			ls_sql += "	from ";
			ls_sql += "		noteDetail noteData, treeTable treeData ";
			ls_sql += "	where ";
			ls_sql += "		noteData.nodeID = treeData.treeID ";
			ls_sql += "		and noteData.cardID = ? ";
			// The month and day columns are joined and compared as text against the yyyyMMdd
			// bounds, so both ends of the range are included.
			ls_sql += "		and noteData.noteDate + noteData.noteDateDay between ? and ? ";
			ls_sql += "	order by noteData.noteDate + noteData.noteDateDay asc, noteData.noteID asc";

			OleDbCommand lo_command = new OleDbCommand(ls_sql, oleDbConnection1);
			// OleDb binds ? markers by position, so these parameters must be added in the order
			// cardID, from, to.
			lo_command.Parameters.AddWithValue("@cardID", ii_cardID);
			lo_command.Parameters.AddWithValue("@dateFrom", is_dateFrom);
			lo_command.Parameters.AddWithValue("@dateTo", is_dateTo);
			idt_detail = new DataTable();
			foreach (string ls_column in new string[] { "noteID", "일자", "항목", "내용", "금액", "결제일", "할부" })
				idt_detail.Columns.Add(ls_column, ls_column == "noteID" || ls_column == "금액" || ls_column == "할부" ? typeof(int) : typeof(string));
			oleDbConnection1.Open();
			OleDbDataReader lo_reader = lo_command.ExecuteReader();
			// The date is noteDate plus noteDateDay, and the payment date is payDate plus
			// payDateDay, where nulls give empty text; a null payMonth becomes 0.
			while (lo_reader.Read())
				idt_detail.Rows.Add(lo_reader.GetInt32(0), lo_reader.GetString(1) + lo_reader.GetString(2), lo_reader.GetString(3), lo_reader.GetValue(4).ToString(),
					lo_reader.GetInt32(5), lo_reader.GetValue(6).ToString() + lo_reader.GetValue(7).ToString(), lo_reader.IsDBNull(8) ? 0 : lo_reader.GetInt32(8));
			lo_reader.Close();
			oleDbConnection1.Close();
			// Marks the loaded rows Unchanged; without this they stay Added, and
			// GetChanges(Modified) in the save handler would find no edits.
			idt_detail.AcceptChanges();
			dw_detail.DataSource = idt_detail;
			dw_detail.Columns["noteID"].Visible = false;
			foreach (DataGridViewColumn lo_column in dw_detail.Columns)
				lo_column.ReadOnly = lo_column.Name != "내용" && lo_column.Name != "금액";
		}

		private void textBoxDate_MouseDown(object sender, MouseEventArgs e)
		{
			Lanrerel.FormCalendar lo_calendar = new Lanrerel.FormCalendar("C", sender == textBoxDateFrom ? is_dateFrom : is_dateTo);
			lo_calendar.ShowDialog();
			// Closing the calendar without applying leaves the range and grid as they were.
			if (!lo_calendar.getApplyChecked()) return;
			if (sender == textBoxDateFrom) is_dateFrom = lo_calendar.getSelectedDateShortForm();
			else is_dateTo = lo_calendar.getSelectedDateShortForm();
			readData();
		}

		/// <summary>
		/// 고친 줄의 내용과 금액을 noteDetail 에 쓴다.
		/// </summary>
		private void labelSave_Click(object sender, EventArgs e)
		{
			// Both calls push a cell still being edited into the DataTable; otherwise the last
			// value typed would be missing from GetChanges.
			dw_detail.EndEdit();
			this.BindingContext[idt_detail].EndCurrentEdit();
			// GetChanges returns a table of only the modified rows, or null when none were edited;
			// in that case nothing is written and no message or event follows.
			DataTable ldt_changed = idt_detail.GetChanges(DataRowState.Modified);
			if (ldt_changed == null) return;
			oleDbConnection1.Open();
			foreach (DataRow lo_row in ldt_changed.Rows)
			{
				OleDbCommand lo_command = new OleDbCommand("update noteDetail set noteMemo = ?, noteValue = ? where noteID = ?", oleDbConnection1);
				lo_command.Parameters.AddWithValue("@noteMemo", lo_row["내용"].ToString());
				lo_command.Parameters.AddWithValue("@noteValue", Convert.ToInt32(lo_row["금액"]));
				lo_command.Parameters.AddWithValue("@noteID", Convert.ToInt32(lo_row["noteID"]));
				lo_command.ExecuteNonQuery();
				lo_command.Dispose();
			}
			oleDbConnection1.Close();
			// Accepting after the writes keeps the same rows from being sent again on the next
			// save.
			idt_detail.AcceptChanges();
			MessageBox.Show("저장하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
			if (saveAndLoad != null) saveAndLoad(this, null);
		}

		/// <summary>
		/// 고른 승인 내역을 지우고 삭제 id 를 deletedNoteID 에 남긴다.
		/// </summary>
		private void labelDelete_Click(object sender, EventArgs e)
		{
			if (dw_detail.CurrentRow == null)
			{
				MessageBox.Show("삭제할 승인 내역을 선택해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (MessageBox.Show("선택한 승인 내역을 삭제하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
			int li_noteID = Convert.ToInt32(dw_detail.CurrentRow.Cells["noteID"].Value);
			oleDbConnection1.Open();
			// Both statements take the one noteID parameter: the row is deleted, then its id is
			// recorded in deletedNoteID with chk 'note'.
			foreach (string ls_sql in new string[] { "delete from noteDetail where noteID = ?", "insert into deletedNoteID (noteID, chk) values (?, 'note')" })
			{
				OleDbCommand lo_command = new OleDbCommand(ls_sql, oleDbConnection1);
				lo_command.Parameters.AddWithValue("@noteID", li_noteID);
				lo_command.ExecuteNonQuery();
				lo_command.Dispose();
			}
			oleDbConnection1.Close();
			readData();
			if (saveAndLoad != null) saveAndLoad(this, null);
		}
	}
}
