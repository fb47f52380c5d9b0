/*
 * Provides a panel for entering one day's household entries line by line and listing that day's
 * saved entries. The category and payment combos are each backed by ArrayLists kept at the same
 * positions as the combo items. setDate must come before loading, because the queries and inserts
 * cut is_date (yyyyMMdd) into a yyyyMM month and a dd day. Saving and deleting open and close the
 * one shared connection, reload the day's list, and ask the parent uc_easyNote to refresh its
 * status.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;

namespace valteRen
{
	/// <summary>
	/// 간편 입력: 하루치 가계 내역을 한 줄씩 적는 화면 (uc_easyNote 의 1번 화면).
	/// 분류(treeTable 의 수입/지출 최하위 항목), 내용, 금액, 결제(현금 또는 통장)를 적고 [저장]하면
	/// noteDetail 에 넣고, 통장이면 bankDetail 에도 입금(1)/출금(2)으로 넣는다. 아래 목록은 그날의 내역이다.
	/// </summary>
	public class uc_noteInput : System.Windows.Forms.UserControl
	{
		private OleDbConnection oleDbConnection1 = new OleDbConnection();
		private Label labelPrevDay, labelDay, labelNextDay, labelDaySelected, labelTreeInput, labelFirstStatus, labelGraph, labelSync;
		private ComboBox comboBoxTree, comboBoxPay;
		private TextBox textBoxNoteMemo, textBoxMoney;
		private Label labelSave, labelDelete;
		private ListView listViewNote;
		private FormNoticeSave formNoticeSave1;

		/// <summary>
		/// is_date is yyyyMMdd and stays empty until setDate; the list load returns early while it
		/// is shorter than 8.
		/// </summary>
		private string is_date = "", is_userClass = "";
		/// <summary>
		/// Item i of comboBoxTree maps to ial_treeID[i] and ial_treeType[i]. Item i of comboBoxPay
		/// maps to ial_bankID[i], with 0 at index 0 for cash.
		/// </summary>
		private ArrayList ial_treeID = new ArrayList(), ial_treeType = new ArrayList(), ial_bankID = new ArrayList();

		public uc_noteInput()
		{
			InitializeComponent();
			// Share Deny None lets other connections open the same file while this one is open.
			oleDbConnection1.ConnectionString = "Jet OLEDB:Database Locking Mode=1;Data Source=\"" + Application.StartupPath + "\\lanrerelData.mdb\";Mode=Share Deny None;Provider=\"Microsoft.Jet.OLEDB.4.0\";User ID=Admin";
		}

		private void InitializeComponent()
		{
			labelPrevDay = makeLabel("◀", 8, 8, 24); labelDay = makeLabel("", 34, 8, 170); labelNextDay = makeLabel("▶", 206, 8, 24);
			labelDaySelected = makeLabel("새로 읽기", 240, 8, 80);
			labelTreeInput = makeLabel("분류별 입력", 330, 8, 90); labelFirstStatus = makeLabel("이번달 현황", 430, 8, 90);
			labelGraph = makeLabel("이번달 그래프", 530, 8, 100);
			labelSync = makeLabel("동기화 관리", 640, 8, 90);
			comboBoxTree = new ComboBox(); comboBoxTree.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxTree.Location = new Point(8, 40); comboBoxTree.Size = new Size(160, 20);
			textBoxNoteMemo = new TextBox(); textBoxNoteMemo.Location = new Point(176, 40); textBoxNoteMemo.Size = new Size(260, 21);
			textBoxMoney = new TextBox(); textBoxMoney.Location = new Point(444, 40); textBoxMoney.Size = new Size(100, 21);
			textBoxMoney.TextAlign = HorizontalAlignment.Right;
			comboBoxPay = new ComboBox(); comboBoxPay.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxPay.Location = new Point(552, 40); comboBoxPay.Size = new Size(140, 20);
			labelSave = makeLabel("저장", 700, 40, 50); labelDelete = makeLabel("삭제", 756, 40, 50);
			listViewNote = new ListView(); listViewNote.View = View.Details; listViewNote.FullRowSelect = true;
			listViewNote.Location = new Point(8, 72); listViewNote.Size = new Size(798, 440);
			listViewNote.Columns.Add("분류", 160); listViewNote.Columns.Add("내용", 300);
			listViewNote.Columns.Add("금액", 110, HorizontalAlignment.Right); listViewNote.Columns.Add("결제", 140);
			labelPrevDay.Click += new EventHandler(labelPrevDay_Click);
			labelNextDay.Click += new EventHandler(labelNextDay_Click);
			labelDaySelected.Click += new EventHandler(labelDaySelected_Click);
			labelTreeInput.Click += new EventHandler(labelTreeInput_Click);
			labelFirstStatus.Click += new EventHandler(labelFirstStatus_Click);
			labelGraph.Click += new EventHandler(labelGraph_Click);
			labelSync.Click += new EventHandler(labelSync_Click);
			labelSave.Click += new EventHandler(labelSave_Click);
			labelDelete.Click += new EventHandler(labelDelete_Click);
			textBoxMoney.KeyDown += new KeyEventHandler(textBoxMoney_KeyDown);
			this.Controls.AddRange(new Control[] { comboBoxTree, textBoxNoteMemo, textBoxMoney, comboBoxPay, listViewNote });
			this.BackColor = Color.White;
			this.Name = "uc_noteInput";
			this.Size = new Size(1187, 555);
		}

		/// <summary>
		/// Makes a bordered, clickable label 22 pixels high and adds it to this control, so the
		/// callers only position it.
		/// </summary>
		private Label makeLabel(string as_text, int x, int y, int w)
		{
			Label l = new Label();
			l.Text = as_text; l.Location = new Point(x, y); l.Size = new Size(w, 22);
			l.TextAlign = ContentAlignment.MiddleCenter; l.BorderStyle = BorderStyle.FixedSingle; l.Cursor = Cursors.Hand;
			this.Controls.Add(l);
			return l;
		}

		public void setUserClass(string as_class)
		{
			is_userClass = as_class;
		}

		/// <summary>
		/// 분류 목록: 수입과 지출의 최하위 분류 (treeChild = 0)
		/// </summary>
		public void loadSetUp()
		{
			// Items and lists are cleared together so that positions stay aligned.
			comboBoxTree.Items.Clear(); ial_treeID.Clear(); ial_treeType.Clear();
			oleDbConnection1.Open();
			// treeChild = 0 keeps only items with no children. The rows come grouped by type, then
			// by path, order and id.
			OleDbCommand cmd = new OleDbCommand("select treeID, treeName, treeType from treeTable where treeType in ('지출', '수입') and treeChild = 0 order by treeType, treePath, treeOrder, treeID", oleDbConnection1);
			OleDbDataReader dr = cmd.ExecuteReader();
			while(dr.Read())
			{
				ial_treeID.Add(dr.GetInt32(0));
				ial_treeType.Add(dr.GetString(2));
				comboBoxTree.Items.Add("[" + dr.GetString(2) + "] " + dr.GetString(1));
			}
			dr.Close();
			cmd.Dispose();
			oleDbConnection1.Close();
			// With no categories the combo stays unselected, and saveNote then refuses with a
			// message.
			if(comboBoxTree.Items.Count > 0) comboBoxTree.SelectedIndex = 0;
		}

		/// <summary>
		/// 결제 목록: 현금과 사용 중인 통장 (bankVisible = 1)
		/// </summary>
		public void loadBankAndCard()
		{
			comboBoxPay.Items.Clear(); ial_bankID.Clear();
			// Cash is item 0 with bank id 0, which saveNote reads as no bank.
			comboBoxPay.Items.Add("현금"); ial_bankID.Add(0);
			oleDbConnection1.Open();
			OleDbCommand cmd = new OleDbCommand("select bankID, bankName from bankTable where bankVisible = 1 order by bankOrder, bankID", oleDbConnection1);
			OleDbDataReader dr = cmd.ExecuteReader();
			while(dr.Read())
			{
				ial_bankID.Add(dr.GetInt32(0));
				comboBoxPay.Items.Add(dr.GetString(1));
			}
			dr.Close();
			cmd.Dispose();
			oleDbConnection1.Close();
			comboBoxPay.SelectedIndex = 0;
		}

		public void setDate(string as_date)
		{
			is_date = as_date;
			DateTime dt = toDate(is_date);
			// DayOfWeek counts from Sunday = 0 and picks one character of the seven: a Saturday
			// (6) gives 토.
			labelDay.Text = dt.ToString("yyyy년 M월 d일") + " (" + "일월화수목금토"[(int)dt.DayOfWeek] + ")";
		}

		private static DateTime toDate(string as_date)
		{
			// Expects at least eight digits, yyyyMMdd; a shorter or non-numeric string throws.
			return new DateTime(Convert.ToInt32(as_date.Substring(0, 4)), Convert.ToInt32(as_date.Substring(4, 2)), Convert.ToInt32(as_date.Substring(6, 2)));
		}

		/// <summary>
		/// 새 줄을 적을 수 있게 내용과 금액을 비운다.
		/// </summary>
		public void setReady()
		{
			textBoxNoteMemo.Text = "";
			textBoxMoney.Text = "";
		}

		public void setInputMode()
		{
			loadSetUp();
		}

		public void loadDw()
		{
			labelDaySelected_Click(this, null);
		}

		public void setFocusOnNoteMemo()
		{
			textBoxNoteMemo.Focus();
		}

		/// <summary>
		/// 적다 만 내용이 있으면 저장할지 묻는다. 저장했으면 참.
		/// </summary>
		public bool checkNoteSave()
		{
			// Only a non-blank amount counts as unsaved input; a memo on its own is ignored.
			if(textBoxMoney.Text.Trim() == "") return false;
			if(MessageBox.Show("저장하지 않은 가계 내역이 있습니다.\r\n\r\n저장하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return false;
			// Returns saveNote's result, so a refused save also returns false.
			return saveNote();
		}

		/// <summary>
		/// 선택한 날의 내역을 목록에 읽는다.
		/// </summary>
		public void labelDaySelected_Click(object sender, System.EventArgs e)
		{
			if(is_date.Length < 8) return;
			listViewNote.Items.Clear();
			oleDbConnection1.Open();
			// The inner join drops notes whose category is no longer in treeTable, and the left
			// join keeps notes without a bank row. The two ? are bound in order: the yyyyMM month,
			// then the dd day.
			OleDbCommand cmd = new OleDbCommand("select nd.noteID, tt.treeName, nd.noteMemo, nd.noteValue, nd.payType, bt.bankName from (noteDetail nd inner join treeTable tt on nd.nodeID = tt.treeID) left join bankTable bt on nd.bankID = bt.bankID where nd.noteDate = ? and nd.noteDateDay = ? order by nd.noteID", oleDbConnection1);
			cmd.Parameters.Add("@p1", is_date.Substring(0, 6));
			cmd.Parameters.Add("@p2", is_date.Substring(6, 2));
			OleDbDataReader dr = cmd.ExecuteReader();
			while(dr.Read())
			{
				// payType 0 shows 현금. Otherwise the bank name is shown, or a blank if the bank row
				// is missing. The amount gets thousands separators, so 12000 shows as 12,000.
				ListViewItem item = new ListViewItem(new string[] { dr.GetString(1), dr.GetString(2).Trim(), dr.GetInt32(3).ToString("#,##0"),
					dr.GetInt32(4) == 0 ? "현금" : (dr.IsDBNull(5) ? "" : dr.GetString(5)) });
				// noteID is kept in the Tag for labelDelete_Click.
				item.Tag = dr.GetInt32(0);
				listViewNote.Items.Add(item);
			}
			dr.Close();
			cmd.Dispose();
			oleDbConnection1.Close();
		}

		private void labelPrevDay_Click(object sender, System.EventArgs e)
		{
			moveDay(-1);
		}

		private void labelNextDay_Click(object sender, System.EventArgs e)
		{
			moveDay(1);
		}

		private void moveDay(int ai_days)
		{
			// AddDays crosses month and year ends: moving forward from the last day of a month
			// gives the 1st of the next month, and the list is then reloaded.
			setDate(toDate(is_date).AddDays(ai_days).ToString("yyyyMMdd"));
			labelDaySelected_Click(this, null);
		}

		/// <summary>
		/// These menu labels cast Parent directly, so they need a uc_easyNote parent, whereas
		/// saveNote and the delete check with is first.
		/// </summary>
		private void labelTreeInput_Click(object sender, System.EventArgs e)
		{
			((uc_easyNote)this.Parent).setMenuView(2);
		}

		private void labelFirstStatus_Click(object sender, System.EventArgs e)
		{
			((uc_easyNote)this.Parent).setMenuView(3);
		}

		private void labelSync_Click(object sender, System.EventArgs e)
		{
			((uc_easyNote)this.Parent).setMenuView(99);
		}

		/// <summary>
		/// 보이는 날이 든 달의 분류별 지출 그래프를 크게 본다.
		/// </summary>
		private void labelGraph_Click(object sender, System.EventArgs e)
		{
			// Year, month and day are passed separately, cut from is_date.
			new FormGraphZoom(1, is_date.Substring(0, 4), is_date.Substring(4, 2), is_date.Substring(6, 2), "지출").Show();
		}

		private void textBoxMoney_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter in the amount box saves the same way the 저장 label does.
			if(e.KeyCode == Keys.Enter) labelSave_Click(sender, e);
		}

		private void labelSave_Click(object sender, System.EventArgs e)
		{
			if(saveNote())
			{
				// The notice is created once as a child window centred in this panel; later saves
				// restart its timer instead of adding another.
				if(formNoticeSave1 == null)
				{
					formNoticeSave1 = new FormNoticeSave();
					formNoticeSave1.TopLevel = false;
					formNoticeSave1.Location = new Point((this.Width - formNoticeSave1.Width) / 2, (this.Height - formNoticeSave1.Height) / 2);
					this.Controls.Add(formNoticeSave1);
				}
				else
				{
					formNoticeSave1.startTimer();
				}
				formNoticeSave1.Show();
				formNoticeSave1.BringToFront();
			}
		}

		/// <summary>
		/// 적은 한 줄을 noteDetail 에 넣는다. 통장 결제는 bankDetail 에도 넣는다 (수입 = 입금 1, 지출 = 출금 2).
		/// </summary>
		private bool saveNote()
		{
			long ll_money;
			if(comboBoxTree.SelectedIndex < 0)
			{
				MessageBox.Show("분류를 선택해주세요.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			// Commas are removed first, so 12,000 parses as 12000; anything else that is not a
			// whole number is refused.
			if(!long.TryParse(textBoxMoney.Text.Replace(",", "").Trim(), out ll_money))
			{
				MessageBox.Show("금액을 숫자로 입력해주세요.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				textBoxMoney.Focus();
				return false;
			}
			int li_tree = (int)ial_treeID[comboBoxTree.SelectedIndex];
			// No payment selection is treated as cash.
			int li_bank = comboBoxPay.SelectedIndex < 0 ? 0 : (int)ial_bankID[comboBoxPay.SelectedIndex];
			// Cash gives 0; a bank with a 수입 category gives 1, and a bank with any other category
			// gives 2.
			int li_payType = li_bank == 0 ? 0 : ((string)ial_treeType[comboBoxTree.SelectedIndex] == "수입" ? 1 : 2);
			// A blank memo is stored as a single space.
			string ls_memo = textBoxNoteMemo.Text.Trim() == "" ? " " : textBoxNoteMemo.Text.Trim();
			int li_week = (int)toDate(is_date).DayOfWeek;

			oleDbConnection1.Open();
			// payID 0, noteEval 0 and noteMemoAuto 1 are fixed in the SQL, and the pay date
			// repeats the note date. The ? are bound by position, so the Add calls must follow the
			// order of the values list.
			OleDbCommand cmd = new OleDbCommand("insert into noteDetail (nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, bankID, noteMemoAuto) values (?, ?, ?, ?, ?, 0, ?, 0, ?, ?, ?, ?, 1)", oleDbConnection1);
			cmd.Parameters.Add("@nodeID", li_tree);
			cmd.Parameters.Add("@noteMemo", ls_memo);
			cmd.Parameters.Add("@noteDate", is_date.Substring(0, 6));
			cmd.Parameters.Add("@noteValue", ll_money);
			cmd.Parameters.Add("@payType", li_payType);
			cmd.Parameters.Add("@noteDateDay", is_date.Substring(6, 2));
			cmd.Parameters.Add("@payDate", is_date.Substring(0, 6));
			cmd.Parameters.Add("@payDateDay", is_date.Substring(6, 2));
			cmd.Parameters.Add("@noteWeek", li_week);
			cmd.Parameters.Add("@bankID", li_bank);
			cmd.ExecuteNonQuery();
			cmd.Dispose();
			if(li_bank != 0)
			{
				// Read on the same connection right after the insert, max(noteID) is taken as the
				// new note's id. It is stored in bankDetail.treeID, the column labelDelete_Click
				// matches on.
				cmd = new OleDbCommand("select max(noteID) from noteDetail", oleDbConnection1);
				// Going through ToString gives a long whatever numeric type the scalar comes back
				// as.
				long ll_noteID = Convert.ToInt64(cmd.ExecuteScalar().ToString());
				cmd.Dispose();
				cmd = new OleDbCommand("insert into bankDetail (bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID) values (?, ?, ?, ?, ?, ?, ?, ?)", oleDbConnection1);
				cmd.Parameters.Add("@bankID", li_bank);
				cmd.Parameters.Add("@bankDate", is_date.Substring(0, 6));
				cmd.Parameters.Add("@bankWeek", li_week);
				cmd.Parameters.Add("@bankMoney", ll_money);
				// bankType repeats li_payType, which is 1 or 2 here because li_bank is not 0.
				cmd.Parameters.Add("@bankType", li_payType);
				cmd.Parameters.Add("@bankMemo", ls_memo);
				cmd.Parameters.Add("@bankDateDay", is_date.Substring(6, 2));
				cmd.Parameters.Add("@treeID", ll_noteID);
				cmd.ExecuteNonQuery();
				cmd.Dispose();
			}
			oleDbConnection1.Close();

			// Clearing the amount means checkNoteSave no longer sees unsaved input.
			setReady();
			labelDaySelected_Click(this, null);
			if(this.Parent is uc_easyNote) ((uc_easyNote)this.Parent).fireMakeUCmainStatusEvent();
			return true;
		}

		/// <summary>
		/// 목록에서 고른 내역을 지운다 (통장 내역도 함께). 지운 번호는 deletedNoteID 에 남긴다.
		/// </summary>
		private void labelDelete_Click(object sender, System.EventArgs e)
		{
			if(listViewNote.SelectedItems.Count == 0) return;
			if(MessageBox.Show("선택한 내역을 삭제하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
			oleDbConnection1.Open();
			foreach(ListViewItem item in listViewNote.SelectedItems)
			{
				// Three statements run for each selected note, in this order: its bank rows of
				// types 1 and 2 by treeID, then the note itself, then its id recorded in
				// deletedNoteID with chk 'note'.
				foreach(string ls_sql in new string[] { "delete from bankDetail where treeID = ? and bankType in (1, 2)", "delete from noteDetail where noteID = ?", "insert into deletedNoteID (chk, noteID) values ('note', ?)" })
				{
					OleDbCommand cmd = new OleDbCommand(ls_sql, oleDbConnection1);
					// Each statement has a single ?, so the one noteID parameter fits all three.
					cmd.Parameters.Add("@noteID", (int)item.Tag);
					cmd.ExecuteNonQuery();
					cmd.Dispose();
				}
			}
			oleDbConnection1.Close();
			// The list is reloaded after the connection closes, since labelDaySelected_Click opens
			// it again itself.
			labelDaySelected_Click(this, null);
			if(this.Parent is uc_easyNote) ((uc_easyNote)this.Parent).fireMakeUCmainStatusEvent();
		}
	}
}
