/*
 * Lets the user edit the household-book input settings through a small tool window built in code.
 * The constructor sets the connection from the storage location, lays out the controls, then fills
 * them from the table. Save writes the controls back in the same encoding (index + 1 for the eval
 * month, raw indices for the combos, 0 or 1 for the flags). It then sets a flag and closes, so the
 * caller can read checkSave() after the window is gone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;

namespace mideNix
{
	/// <summary>
	/// 가계부 입력(트리 입력) 화면의 설정: lanrerelSetUpTable 의 alwaysShowGraph, alwaysExpandOutput, alwaysAuto,
	/// alwaysEvalType, evalMonth, noteInputStandard, iconType, thisMonth 를 읽고 [저장]하면 모든 줄에 쓴다.
	/// 저장했으면 checkSave() 가 참이다.
	/// </summary>
	public class FormSetNoteInput : Form
	{
		private OleDbConnection oleDbConnection1 = new OleDbConnection();
		private CheckBox checkBoxGraph, checkBoxExpand, checkBoxAuto;
		private RadioButton radioButtonBig, radioButtonSmall, radioButtonNoteDate, radioButtonPayDate;
		private ComboBox comboBoxEvalMonth, comboBoxIconType, comboBoxReadMonth;
		private Label labelSave, labelClose;
		private bool ib_save = false;

		public FormSetNoteInput(string as_storageLocation)
		{
			// "C" means the program folder; any other value is used as a folder path.
			string ls_path = as_storageLocation == "C" ? Application.StartupPath : as_storageLocation;
			oleDbConnection1.ConnectionString = "Data Source=\"" + ls_path + "\\lanrerelData.mdb\";Provider=\"Microsoft.Jet.OLEDB.4.0\";User ID=Admin";
			// InitializeComponent must come first, because loadSetUp writes into the controls it
			// creates.
			InitializeComponent();
			loadSetUp();
		}

		private void InitializeComponent()
		{
			int y = 12;
			comboBoxReadMonth = addCombo("조회 기간", ref y, "전체", "이번 정산 기간", "지난달부터", "올해");
			radioButtonNoteDate = addRadio("내역일 기준", 12, y); radioButtonPayDate = addRadio("결제일 기준", 150, y); y += 28;
			Panel panel1 = new Panel(); panel1.Location = new Point(0, y); panel1.Size = new Size(300, 28); y += 28;
			radioButtonBig = new RadioButton(); radioButtonSmall = new RadioButton();
			radioButtonBig.Text = "목록 크게"; radioButtonBig.Location = new Point(12, 0); radioButtonBig.Size = new Size(130, 24);
			radioButtonSmall.Text = "목록 작게"; radioButtonSmall.Location = new Point(150, 0); radioButtonSmall.Size = new Size(130, 24);
			panel1.Controls.AddRange(new Control[] { radioButtonBig, radioButtonSmall });
			this.Controls.Add(panel1);
			checkBoxGraph = addCheck("그래프 항상 보기", ref y);
			checkBoxExpand = addCheck("지출 항목 항상 펼치기", ref y);
			checkBoxAuto = addCheck("항목별 조회로 보기", ref y);
			comboBoxEvalMonth = addCombo("자동 조회 월", ref y, "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12");
			comboBoxIconType = addCombo("자주 쓰는 항목", ref y, "큰 아이콘", "작은 아이콘", "목록");
			labelSave = addButton("저장", 150, y); labelClose = addButton("닫기", 222, y);
			labelSave.Click += new EventHandler(labelSave_Click);
			labelClose.Click += new EventHandler(labelClose_Click);
			this.BackColor = Color.White;
			this.ClientSize = new Size(300, y + 36);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ShowInTaskbar = false;
			this.Text = "가계부 입력 설정";
		}

		/// <summary>
		/// Places a caption at x 12 and a drop-down list at x 150 on the same row, then moves y
		/// down by 28 for the next row. DropDownList lets only the listed items be chosen.
		/// </summary>
		private ComboBox addCombo(string as_title, ref int y, params string[] items)
		{
			Label l = new Label(); l.Text = as_title; l.Location = new Point(12, y + 3); l.Size = new Size(130, 20);
			ComboBox c = new ComboBox(); c.DropDownStyle = ComboBoxStyle.DropDownList; c.Items.AddRange(items);
			c.Location = new Point(150, y); c.Size = new Size(138, 20);
			this.Controls.AddRange(new Control[] { l, c });
			y += 28;
			return c;
		}

		/// <summary>
		/// Unlike the other helpers, this does not move y, so two radios can share a row and the
		/// caller advances y.
		/// </summary>
		private RadioButton addRadio(string as_title, int x, int y)
		{
			RadioButton r = new RadioButton(); r.Text = as_title; r.Location = new Point(x, y); r.Size = new Size(130, 24);
			this.Controls.Add(r);
			return r;
		}

		private CheckBox addCheck(string as_title, ref int y)
		{
			CheckBox c = new CheckBox(); c.Text = as_title; c.Location = new Point(12, y); c.Size = new Size(276, 24);
			this.Controls.Add(c);
			y += 28;
			return c;
		}

		private Label addButton(string as_title, int x, int y)
		{
			Label l = new Label(); l.Text = as_title; l.Location = new Point(x, y); l.Size = new Size(66, 24);
			l.TextAlign = ContentAlignment.MiddleCenter; l.BorderStyle = BorderStyle.FixedSingle; l.Cursor = Cursors.Hand;
			this.Controls.Add(l);
			return l;
		}

		private void loadSetUp()
		{
			oleDbConnection1.Open();
			OleDbCommand cmd = new OleDbCommand("select alwaysShowGraph, alwaysExpandOutput, alwaysAuto, alwaysEvalType, evalMonth, noteInputStandard, iconType, thisMonth from lanrerelSetUpTable", oleDbConnection1);
			OleDbDataReader dr = cmd.ExecuteReader();
			// Each row read overwrites the controls, so with several rows the last one wins; with
			// none, the controls keep their initial state.
			while(dr.Read())
			{
				checkBoxGraph.Checked = dr.GetInt32(0) == 1;
				checkBoxExpand.Checked = dr.GetInt32(1) == 1;
				checkBoxAuto.Checked = dr.GetInt32(2) == 1;
				radioButtonSmall.Checked = dr.GetInt32(3) == 1;
				radioButtonBig.Checked = !radioButtonSmall.Checked;
				// evalMonth is stored 1-based: 3 selects index 2, and 0 or less is raised to 1 and
				// selects index 0.
				comboBoxEvalMonth.SelectedIndex = Math.Max(dr.GetInt32(4), 1) - 1;
				radioButtonPayDate.Checked = dr.GetInt32(5) == 1;
				radioButtonNoteDate.Checked = !radioButtonPayDate.Checked;
				// Values past the last item are clamped to it: an iconType of 5 selects index 2,
				// and a thisMonth of 7 selects index 3.
				comboBoxIconType.SelectedIndex = Math.Min(dr.GetInt32(6), 2);
				comboBoxReadMonth.SelectedIndex = Math.Min(dr.GetInt32(7), 3);
			}
			dr.Close();
			cmd.Dispose();
			oleDbConnection1.Close();
		}

		private void labelSave_Click(object sender, EventArgs e)
		{
			oleDbConnection1.Open();
			OleDbCommand cmd = new OleDbCommand("update lanrerelSetUpTable set alwaysShowGraph = ?, alwaysExpandOutput = ?, alwaysAuto = ?, alwaysEvalType = ?, evalMonth = ?, noteInputStandard = ?, iconType = ?, thisMonth = ?", oleDbConnection1);
			cmd.Parameters.Add("@p1", checkBoxGraph.Checked ? 1 : 0);
			cmd.Parameters.Add("@p2", checkBoxExpand.Checked ? 1 : 0);
			cmd.Parameters.Add("@p3", checkBoxAuto.Checked ? 1 : 0);
			cmd.Parameters.Add("@p4", radioButtonSmall.Checked ? 1 : 0);
			// Stored as index + 1, the reverse of the load.
			cmd.Parameters.Add("@p5", comboBoxEvalMonth.SelectedIndex + 1);
			cmd.Parameters.Add("@p6", radioButtonPayDate.Checked ? 1 : 0);
			cmd.Parameters.Add("@p7", comboBoxIconType.SelectedIndex);
			cmd.Parameters.Add("@p8", comboBoxReadMonth.SelectedIndex);
			cmd.ExecuteNonQuery();
			cmd.Dispose();
			oleDbConnection1.Close();
			// Set only after the update has run, so closing by 닫기 or an exception leaves it false.
			ib_save = true;
			this.Close();
		}

		private void labelClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		public bool checkSave()
		{
			return ib_save;
		}
	}
}
