/*
 * Asks for an installment month count from 2 to 99 and a non-negative interest percentage, placing
 * the borderless window near the cursor when it loads. The OK picture validates the percentage
 * with checkPercent, stores the month count in is_return and closes. The cancel picture stores "0"
 * instead. The caller reads getMonth and getPercent afterwards.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace mideNix
{
	/// <summary>
	/// FormGetMonth에 대한 요약 설명입니다.
	/// </summary>
	public class FormGetMonth : System.Windows.Forms.Form
	{
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		/// <summary>
		/// Stays empty until a picture is clicked. getMonth turns empty into 0, so closing any
		/// other way also reads as 0 months.
		/// </summary>
		string is_return = "";
		private System.Windows.Forms.PictureBox pictureBoxOK;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxPercent;
		/// <summary>
		/// Holds -1.0 until checkPercent first parses the text box.
		/// </summary>
		double idb_percent = -1.0;
		public FormGetMonth()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			// Background pixels of this color are drawn transparent.
			TransparencyKey = Color.FromArgb(0, 64, 128);
		}

		/// <summary>
		/// 사용되고 있는 모든 리소스를 정리합니다.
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

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGetMonth));
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.pictureBoxOK = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxPercent = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(108, 18);
			this.numericUpDown1.Maximum = new System.Decimal(new int[] {
																		   99,
																		   0,
																		   0,
																		   0});
			this.numericUpDown1.Minimum = new System.Decimal(new int[] {
																		   2,
																		   0,
																		   0,
																		   0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(50, 21);
			this.numericUpDown1.TabIndex = 4;
			this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDown1.Value = new System.Decimal(new int[] {
																		 2,
																		 0,
																		 0,
																		 0});
			// 
			// pictureBoxOK
			// 
			this.pictureBoxOK.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxOK.Location = new System.Drawing.Point(168, 33);
			this.pictureBoxOK.Name = "pictureBoxOK";
			this.pictureBoxOK.Size = new System.Drawing.Size(33, 32);
			this.pictureBoxOK.TabIndex = 5;
			this.pictureBoxOK.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxOK, "할부 개월수와 이자율을 설정합니다");
			this.pictureBoxOK.Click += new System.EventHandler(this.pictureBoxOK_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox1.Location = new System.Drawing.Point(208, 34);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(27, 32);
			this.pictureBox1.TabIndex = 6;
			this.pictureBox1.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox1, "할부 개월수와 이자율 설정을 취소합니다");
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(144, 49);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(12, 23);
			this.label3.TabIndex = 52;
			this.label3.Text = "%";
			// 
			// textBoxPercent
			// 
			this.textBoxPercent.Location = new System.Drawing.Point(107, 43);
			this.textBoxPercent.Name = "textBoxPercent";
			this.textBoxPercent.Size = new System.Drawing.Size(34, 21);
			this.textBoxPercent.TabIndex = 51;
			this.textBoxPercent.Text = "0";
			this.textBoxPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// FormGetMonth
			// 
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(266, 153);
			this.Controls.Add(this.pictureBoxOK);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.textBoxPercent);
			this.Controls.Add(this.label3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormGetMonth";
			this.ShowInTaskbar = false;
			this.Text = "obsatec";
			this.Load += new System.EventHandler(this.FormGetMonth_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			this.is_return = "0";
			this.Close();
		}

		/// <summary>
		/// Returns true when the input is rejected, so pictureBoxOK_Click stays open. A parse
		/// failure keeps the earlier idb_percent, while a negative number is stored before being
		/// rejected.
		/// </summary>
		bool checkPercent()
		{
			try
			{
				idb_percent = Convert.ToDouble(textBoxPercent.Text);
			}
			catch (Exception e)
			{
				_ = e.Message;

				System.Windows.Forms.MessageBox.Show("이자율은 숫자로 입력해주십시오.\r\n\r\n예) 12 % 또는 12.2 %"
					,"알림"
					,System.Windows.Forms.MessageBoxButtons.OK
					,System.Windows.Forms.MessageBoxIcon.Exclamation);

				return true;
			}

			if(idb_percent < 0.0)
			{
				System.Windows.Forms.MessageBox.Show("0 보다 작은 이자율이 입력되었습니다.\r\n\r\n확인후 다시 입력해주십시오."
					,"알림"
					,System.Windows.Forms.MessageBoxButtons.OK
					,System.Windows.Forms.MessageBoxIcon.Exclamation);

				return true;
			}
			return false;
		}

		private void pictureBoxOK_Click(object sender, System.EventArgs e)
		{
			if(checkPercent()) return;
			
			this.is_return = this.numericUpDown1.Value.ToString();
			this.Close();
		}

		public int getMonth()
		{
			if(is_return == "") return 0;
			return Convert.ToInt32(is_return);
		}
		public double getPercent()
		{
			return idb_percent;
		}

		private void FormGetMonth_Load(object sender, System.EventArgs e)
		{
			// Places the form 50 pixels up and left of the cursor, pulled back from the right edge
			// of the primary working area. With a working width of 1920, a form width of 266 and
			// the cursor at x 1800, x becomes 1920 - 266 - 10 = 1644.
			int ipt_posX = Control.MousePosition.X - 50;

			if(ipt_posX + this.Width > Screen.PrimaryScreen.WorkingArea.Width)
			{
				ipt_posX = Screen.PrimaryScreen.WorkingArea.Width - this.Width - 10;
			}

			this.SetDesktopLocation(ipt_posX, Control.MousePosition.Y - 50);
		}

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
		}
	}
}
