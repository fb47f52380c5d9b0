/*
 * Shows a fixed, centred password prompt whose masked text goes back through getPassword; pressing
 * Enter or the OK button closes it with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace TeltaRex
{
	/// <summary>
	/// 다이어리 암호 입력창. Main 이 getPassword() 를 저장된 암호와 비교한다.
	/// </summary>
	public class FormCheckPassword : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Button buttonOK;

		public FormCheckPassword()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.Text = "다이어리 암호를 입력하십시오.";
			this.label1.SetBounds(12, 12, 220, 18);
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.SetBounds(12, 36, 150, 21);
			this.buttonOK.Text = "확인";
			this.buttonOK.SetBounds(170, 35, 60, 23);
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.AcceptButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(244, 70);
			this.Controls.AddRange(new Control[] {this.label1, this.textBoxPassword, this.buttonOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "다이어리 암호 확인";
			this.ResumeLayout(false);
		}

		public string getPassword()
		{
			return textBoxPassword.Text;
		}
	}
}
