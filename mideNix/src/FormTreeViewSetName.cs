/*
 * Collects a tree item's name, description, type and icon number for a caller. For a new item the
 * caller first calls setType with the parent's type. For an existing item it calls setItem. OK
 * closes the form only when the name is not blank and then sets the flag that checkModified()
 * returns. The caller reads the values through the getters after that. Cancel, Esc or closing the
 * window leaves the flag false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace mideNix
{
	/// <summary>
	/// 항목(treeTable) 이름, 설명, 유형과 아이콘 번호를 입력받는 창.
	/// 추가할 때는 setType(상위 항목의 유형), 고칠 때는 setItem(...)을 먼저 부른다.
	/// </summary>
	public class FormTreeViewSetName : Form
	{
		private TextBox textBoxName = new TextBox();
		private TextBox textBoxMemo = new TextBox();
		private ComboBox comboBoxType = new ComboBox();
		private NumericUpDown numericIcon = new NumericUpDown();
		private bool ib_modified = false;

		/// <param name="storageLocation">"C"(프로그램 폴더) 또는 저장 위치. 이 창은 읽지 않는다.</param>
		public FormTreeViewSetName(string storageLocation)
		{
			string[] las_label = { "항목 이름", "설명", "유형", "아이콘" };
			Control[] lc_input = { textBoxName, textBoxMemo, comboBoxType, numericIcon };
			for (int i = 0; i < 4; i++)
			{
				Label label = new Label();
				label.Text = las_label[i];
				label.SetBounds(10, 12 + i * 28, 70, 22);
				lc_input[i].SetBounds(84, 10 + i * 28, 200, 22);
				this.Controls.Add(label);
				this.Controls.Add(lc_input[i]);
			}
			// The first type is preselected, so a new item without setType gets the first entry.
			comboBoxType.Items.AddRange(new object[] { "지출", "수입", "자산", "통장", "예금" });
			comboBoxType.SelectedIndex = 0;
			// Minimum keeps its default of 0, so icon numbers run from 0 to 99.
			numericIcon.Maximum = 99;
			Button buttonOK = new Button();
			buttonOK.Text = "확인";
			buttonOK.SetBounds(128, 126, 75, 24);
			buttonOK.Click += new EventHandler(buttonOK_Click);
			Button buttonCancel = new Button();
			buttonCancel.Text = "취소";
			buttonCancel.SetBounds(209, 126, 75, 24);
			buttonCancel.Click += delegate { this.Close(); };
			this.Controls.Add(buttonOK);
			this.Controls.Add(buttonCancel);
			// Enter runs the OK check and Esc closes without setting the modified flag.
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(296, 160);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.Text = "항목 설정";
		}

		public void setType(string treeType)
		{
			// A type not among the five is added first so that it can be shown as the selection.
			if (!comboBoxType.Items.Contains(treeType)) comboBoxType.Items.Add(treeType);
			comboBoxType.SelectedItem = treeType;
		}

		public void setItem(string name, string memo, string treeType, int icon)
		{
			textBoxName.Text = name;
			textBoxMemo.Text = memo;
			setType(treeType);
			// NumericUpDown throws on values outside its range, so the icon is clamped first: 120
			// becomes 99 and -3 becomes 0.
			numericIcon.Value = Math.Max(0, Math.Min(icon, 99));
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// A name of only spaces counts as empty. The form stays open and the flag stays false.
			if (textBoxName.Text.Trim() == "")
			{
				MessageBox.Show("항목 이름을 입력해주십시오.", "알림");
				return;
			}
			ib_modified = true;
			this.Close();
		}

		public bool checkModified()
		{
			return ib_modified;
		}

		public string getName()
		{
			return textBoxName.Text.Trim();
		}

		public string getMemo()
		{
			return textBoxMemo.Text;
		}

		public string getTreeType()
		{
			// The combo keeps the default editable drop-down style, so this returns whatever text
			// is shown, whether chosen or typed.
			return comboBoxType.Text;
		}

		public int getIndex()
		{
			return (int)numericIcon.Value;
		}
	}
}
