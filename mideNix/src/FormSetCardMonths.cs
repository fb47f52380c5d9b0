/*
 * Borderless dialog asking for the current installment number and the total number of installment
 * months for a card entry. Three buttons close it. labelOK copies both spinner values into
 * ii_nowMonth and ii_totalMonth, labelNotSet stores 0 and 0, and labelCancel leaves them
 * untouched. OK and not-set both mark the result applied, so the caller checks getApplied, then
 * reads getNowMonth and getTotalMonth. The window opens near the cursor and can be dragged by its
 * body or its title label.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace mideNix
{
	/// <summary>
	/// Summary description for FormSetCardMonths.
	/// </summary>
	public class FormSetCardMonths : System.Windows.Forms.Form
	{
		string is_today = "";
		string is_storageLocation = "";
		/// <summary>
		/// True only after labelOK or labelNotSet; false after cancel or any other close.
		/// </summary>
		private bool ib_return;
		private System.Drawing.Point ipt_mousePoint;
		/// <summary>
		/// Public, so these can also be read directly; they hold 0 until OK or not-set assigns
		/// them.
		/// </summary>
		public int ii_nowMonth;
		public int ii_totalMonth;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelDateType;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelOK;
		private System.Windows.Forms.NumericUpDown numericUpDownNowMonth;
		private System.Windows.Forms.NumericUpDown numericUpDownTotalMonth;
		private System.Windows.Forms.Label labelNotSet;
		private System.Windows.Forms.Label labelCancel;


		public FormSetCardMonths() {
			InitializeComponent();

		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSetCardMonths));
			this.labelDateType = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelNotSet = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.labelOK = new System.Windows.Forms.Label();
			this.numericUpDownNowMonth = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownTotalMonth = new System.Windows.Forms.NumericUpDown();
			this.labelCancel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNowMonth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTotalMonth)).BeginInit();
			this.SuspendLayout();
			// 
			// labelDateType
			// 
			this.labelDateType.Location = new System.Drawing.Point(19, 103);
			this.labelDateType.Name = "labelDateType";
			this.labelDateType.Size = new System.Drawing.Size(93, 14);
			this.labelDateType.TabIndex = 8;
			this.labelDateType.Text = "현재 할부차수 :";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(19, 46);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(216, 44);
			this.label2.TabIndex = 7;
			this.label2.Text = "카드 할부를 [미설정] 하더라도 지출, 결제금 관리에는 문제가 없으며 할부 개월수 " +
				"안내에 '0/0' 으로 출력됩니다.";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(14, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(226, 14);
			this.label1.TabIndex = 4;
			this.label1.Text = "엑셀 파일에 할부 정보가 없습니다";
			this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormSetCardMonths_MouseMove);
			this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormSetCardMonths_MouseDown);
			// 
			// labelNotSet
			// 
			this.labelNotSet.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelNotSet.Image = ((System.Drawing.Image)(resources.GetObject("labelNotSet.Image")));
			this.labelNotSet.Location = new System.Drawing.Point(129, 159);
			this.labelNotSet.Name = "labelNotSet";
			this.labelNotSet.Size = new System.Drawing.Size(48, 20);
			this.labelNotSet.TabIndex = 9;
			this.labelNotSet.Text = "미설정";
			this.labelNotSet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelNotSet.Click += new System.EventHandler(this.labelNotSet_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(19, 127);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 14);
			this.label4.TabIndex = 10;
			this.label4.Text = "총 할부개월수 :";
			// 
			// labelOK
			// 
			this.labelOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelOK.Image = ((System.Drawing.Image)(resources.GetObject("labelOK.Image")));
			this.labelOK.Location = new System.Drawing.Point(78, 159);
			this.labelOK.Name = "labelOK";
			this.labelOK.Size = new System.Drawing.Size(48, 20);
			this.labelOK.TabIndex = 11;
			this.labelOK.Text = "설 정";
			this.labelOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelOK.Click += new System.EventHandler(this.labelOK_Click);
			// 
			// numericUpDownNowMonth
			// 
			this.numericUpDownNowMonth.Location = new System.Drawing.Point(112, 99);
			this.numericUpDownNowMonth.Name = "numericUpDownNowMonth";
			this.numericUpDownNowMonth.Size = new System.Drawing.Size(119, 21);
			this.numericUpDownNowMonth.TabIndex = 12;
			this.numericUpDownNowMonth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownTotalMonth
			// 
			this.numericUpDownTotalMonth.Location = new System.Drawing.Point(112, 123);
			this.numericUpDownTotalMonth.Name = "numericUpDownTotalMonth";
			this.numericUpDownTotalMonth.Size = new System.Drawing.Size(119, 21);
			this.numericUpDownTotalMonth.TabIndex = 13;
			this.numericUpDownTotalMonth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// labelCancel
			// 
			this.labelCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCancel.Image = ((System.Drawing.Image)(resources.GetObject("labelCancel.Image")));
			this.labelCancel.Location = new System.Drawing.Point(180, 159);
			this.labelCancel.Name = "labelCancel";
			this.labelCancel.Size = new System.Drawing.Size(48, 20);
			this.labelCancel.TabIndex = 14;
			this.labelCancel.Text = "취 소";
			this.labelCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelCancel.Click += new System.EventHandler(this.labelCancel_Click);
			// 
			// FormSetCardMonths
			// 
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(245, 200);
			this.Controls.Add(this.labelCancel);
			this.Controls.Add(this.numericUpDownTotalMonth);
			this.Controls.Add(this.numericUpDownNowMonth);
			this.Controls.Add(this.labelOK);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.labelNotSet);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.labelDateType);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormSetCardMonths";
			this.ShowInTaskbar = false;
			this.Text = "FormSetCardMonths";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormSetCardMonths_MouseDown);
			this.Load += new System.EventHandler(this.FormSetCardMonths_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormSetCardMonths_MouseMove);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNowMonth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTotalMonth)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void pictureBoxOK_Click(object sender, System.EventArgs e) {

		}

		public bool getApplied() {
			return ib_return;
		}


		private void pictureBoxCancel_Click(object sender, System.EventArgs e) {

		}

		private void FormSetCardMonths_Load(object sender, System.EventArgs e) {
			int li_x = Control.MousePosition.X-50;
			// Keeps the right edge 10 px inside the primary working area; the form opens 50 px
			// left of and 50 px above the cursor.
			if (li_x+this.Width > Screen.PrimaryScreen.WorkingArea.Width) {
				li_x = Screen.PrimaryScreen.WorkingArea.Width-this.Width-10;
			}
			this.SetDesktopLocation(li_x, Control.MousePosition.Y-50);
		}

		private void FormSetCardMonths_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			// Stores the press point relative to the control that raised the event; MouseMove
			// subtracts it from the screen cursor to drag the form.
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void FormSetCardMonths_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (e.Button == MouseButtons.Left) {
				int li_x = Control.MousePosition.X - ipt_mousePoint.X;
				int li_y = Control.MousePosition.Y - ipt_mousePoint.Y;
				this.SetDesktopLocation(li_x, li_y);
			}
		}

		private void labelOK_Click(object sender, System.EventArgs e) {
			ib_return = true;
			// Convert.ToInt32 turns the spinners' decimal values into ints; neither spinner sets
			// Minimum or Maximum, so both keep the default range of 0 to 100.
			ii_nowMonth = Convert.ToInt32(this.numericUpDownNowMonth.Value);
			ii_totalMonth = Convert.ToInt32(this.numericUpDownTotalMonth.Value);
			this.Close();
		}

		public int getTotalMonth() {
			return ii_totalMonth;
		}

		public int getNowMonth() {
			return ii_nowMonth;
		}

		private void labelCancel_Click(object sender, System.EventArgs e) {
			ib_return = false;
			this.Close();
		}

		private void labelNotSet_Click(object sender, System.EventArgs e) {
			ib_return = true;
			// 0 and 0 are the not-set values, which label2 says are shown as '0/0'.
			ii_nowMonth = 0;
			ii_totalMonth = 0;
			this.Close();
		}




	}
}
