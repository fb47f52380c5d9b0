/*
 * Picks the year and month for the calendar: the year box allows only 1841 to 2043 and starts at
 * the current date. checkApply is true only after OK.
 */
using System;
using System.Windows.Forms;

namespace TeltaRex
{
	/// <summary>
	/// 달력에 보일 년, 월 선택창. 확인을 누르면 checkApply() 가 true.
	/// </summary>
	public class FormSetCalendar : System.Windows.Forms.Form
	{
		private System.Windows.Forms.NumericUpDown numericUpDownYear;
		private System.Windows.Forms.ComboBox comboBoxMonth;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Stays false when the dialog is closed by Cancel, Escape or the close box; buttonOK_Click
		/// is the only code that sets it.
		/// </summary>
		private bool ib_apply = false;

		public FormSetCalendar()
		{
			InitializeComponent();
			for(int i = 1; i <= 12; i++) comboBoxMonth.Items.Add(i);
			numericUpDownYear.Value = DateTime.Now.Year;
			// The combo holds the numbers 1 to 12, so index = month - 1; getMonth reverses this.
			comboBoxMonth.SelectedIndex = DateTime.Now.Month - 1;
		}

		private void InitializeComponent()
		{
			this.numericUpDownYear = new System.Windows.Forms.NumericUpDown();
			this.comboBoxMonth = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 음력표가 있는 해(1841 ~ 2043)만 고른다.
			this.numericUpDownYear.Minimum = 1841;
			this.numericUpDownYear.Maximum = 2043;
			this.numericUpDownYear.SetBounds(12, 12, 70, 21);
			this.label1.Text = "년";
			this.label1.SetBounds(86, 16, 20, 18);
			this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMonth.SetBounds(110, 12, 50, 21);
			this.label2.Text = "월";
			this.label2.SetBounds(164, 16, 20, 18);
			this.buttonOK.Text = "확인";
			this.buttonOK.SetBounds(40, 46, 60, 23);
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			this.buttonCancel.Text = "취소";
			this.buttonCancel.SetBounds(106, 46, 60, 23);
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(200, 80);
			this.Controls.AddRange(new Control[] {this.numericUpDownYear, this.label1, this.comboBoxMonth, this.label2, this.buttonOK, this.buttonCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "월 설정";
			this.ResumeLayout(false);
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			ib_apply = true;
			Close();
		}

		public bool checkApply()
		{
			return ib_apply;
		}

		public int getYear()
		{
			return (int)numericUpDownYear.Value;
		}

		public int getMonth()
		{
			return comboBoxMonth.SelectedIndex + 1;
		}
	}
}
