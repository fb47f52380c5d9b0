/*
 * Borderless dialog asking for the date from which card payments move to a newly set payment
 * account. labelApply sets the apply flag and closes. labelClose asks for confirmation and, if
 * confirmed, shows a notice and closes with the flag left false. The caller reads checkApply and,
 * when it is true, reads getDate for the chosen day as a year-month-day digit string. Mouse
 * handlers on the form and the title label let the window be dragged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace mideNix
{
	/// <summary>
	/// Summary description for FormSetCardChangeBank.
	/// </summary>
	public class FormSetCardChangeBank : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelClose;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Label labelApply;
		private System.Drawing.Point ipt_mousePoint;
		/// <summary>
		/// Defaults to false, so any close other than labelApply reports no apply.
		/// </summary>
		private bool ib_apply;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormSetCardChangeBank()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSetCardChangeBank));
			this.labelClose = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.labelApply = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelClose
			// 
			this.labelClose.BackColor = System.Drawing.Color.Transparent;
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Location = new System.Drawing.Point(326, 10);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(15, 12);
			this.labelClose.TabIndex = 0;
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(54, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(252, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "결제 통장이 바뀌었습니다";
			this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormSetCardChangeBank_MouseMove);
			this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormSetCardChangeBank_MouseDown);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(28, 49);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(306, 34);
			this.label2.TabIndex = 2;
			this.label2.Text = "이전 통장으로 등록된 결제금들이 바뀐 결제 통장으로 옮겨지는 기준 일자를 지정해주십시오.";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(27, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(52, 16);
			this.label3.TabIndex = 3;
			this.label3.Text = "기준일 :";
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.dateTimePicker1.Location = new System.Drawing.Point(83, 93);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(160, 21);
			this.dateTimePicker1.TabIndex = 4;
			// 
			// labelApply
			// 
			this.labelApply.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelApply.Image = ((System.Drawing.Image)(resources.GetObject("labelApply.Image")));
			this.labelApply.Location = new System.Drawing.Point(254, 92);
			this.labelApply.Name = "labelApply";
			this.labelApply.Size = new System.Drawing.Size(65, 20);
			this.labelApply.TabIndex = 5;
			this.labelApply.Text = "적용";
			this.labelApply.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelApply.Click += new System.EventHandler(this.labelApply_Click);
			// 
			// FormSetCardChangeBank
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(350, 130);
			this.Controls.Add(this.labelApply);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormSetCardChangeBank";
			this.Text = "FormSetCardChangeBank";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormSetCardChangeBank_MouseDown);
			this.Load += new System.EventHandler(this.FormSetCardChangeBank_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormSetCardChangeBank_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion


		private void labelClose_Click(object sender, System.EventArgs e) {
			if (MessageBox.Show("결제 통장을 변경하셨는데, 결제금은 이전 통장으로 정보를 그대로 남기시는 경우는 가계부에서 수기로 직접 조정을 하셔야합니다.\r\n\r\n정말로 결제 통장 변경에 맞춰서 결제금을 조정하는 것을 취소하시겠습니까 ?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
				// Answering No leaves the dialog open with nothing changed.
				return;
			}

			MessageBox.Show("기존의 저장된 카드의 결제 은행의 정보 변경을 요청하셨는데 결제금에 대한 정정을 하지 않았습니다.\r\n\r\n결제 은행을 변경하시고 저장하시면 다음 가계 내역부터 해당 카드는\r\n변경하신 은행으로 바로 반영됩니다.\r\n\r\n은행을 변경하시게되면 카드사 그리고 상황에 따라 결제 관련 \r\n카드 금액의 실제 결제와 관련해서는 꼭 카드사에 결제 관련을 확인하시고\r\n유리트의 카드와 통장 관련 정보를 꼭 확인해주시기 바랍니다.\r\n\r\n카드사별로 처리가 틀리오니 결제 은행을 바꾸게되면 결제 관련해서\r\n어떻게되는지 카드사에 꼭 확인하시기 바랍니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			this.Close();
		}

		private void labelApply_Click(object sender, System.EventArgs e) {
			ib_apply = true;
			this.Close();
		}

		public bool checkApply() {
			return ib_apply;
		}

		public string getDate() {
			string ls_return = "";
			// With a four-digit year, a length of 5 means a one-digit month, which is then padded;
			// for example, month 3 and day 5 give the year followed by "03" and "05".
			ls_return = this.dateTimePicker1.Value.Year.ToString() + this.dateTimePicker1.Value.Month.ToString();
			if (ls_return.Length == 5) {
				ls_return = this.dateTimePicker1.Value.Year.ToString() + "0" + this.dateTimePicker1.Value.Month.ToString();
			}
			if (this.dateTimePicker1.Value.Day < 10) {
				ls_return += "0" + this.dateTimePicker1.Value.Day.ToString();
			} else {
				ls_return += this.dateTimePicker1.Value.Day.ToString();
			}

			return ls_return;
		}

		private void FormSetCardChangeBank_Load(object sender, System.EventArgs e) {
			int li_x = Control.MousePosition.X-50;
			// Keeps the right edge 10 px inside the primary working area: with a width of 1280, a
			// 350 px form and cursor X 1100, 1050+350 exceeds 1280, so X becomes 920. Y is not
			// clamped.
			if (li_x+this.Width > Screen.PrimaryScreen.WorkingArea.Width) {
				li_x = Screen.PrimaryScreen.WorkingArea.Width-this.Width-10;
			}
			this.SetDesktopLocation(li_x, Control.MousePosition.Y-100);
		}

		private void FormSetCardChangeBank_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			// Records the press point relative to the control that raised the event, for use as
			// the drag offset.
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void FormSetCardChangeBank_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (e.Button == MouseButtons.Left) {
				// Subtracting that offset from the screen cursor keeps the grabbed point under the
				// cursor while the left button is held.
				int li_x = Control.MousePosition.X - ipt_mousePoint.X;
				int li_y = Control.MousePosition.Y - ipt_mousePoint.Y;
				this.SetDesktopLocation(li_x, li_y);
			}
		}
	}
}
