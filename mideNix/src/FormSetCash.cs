/*
 * Runs a borderless two-step dialog that resets the recorded cash balance to an amount the user
 * enters for a chosen date. The first panel shows RTF guidance, and the Next button swaps it for a
 * second panel with a date picker and an amount box. On the set button, saveCash computes the book
 * cash as of that date through getNowCash, which combines note sums with per-account balances from
 * getRemainedMoney2, and then inserts one noteDetail row holding the difference. getNowCash and
 * getRemainedMoney2 share oleDbConnection2, so saveCash must assign the connection strings before
 * either runs. After the dialog closes, callers read checkSave to learn whether a row was written.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace mideNix
{
	public class FormSetCash : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ImageList imageListAuto;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelGuideCharacter;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label labelGuideText;
		private System.Windows.Forms.ImageList imageListText;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Panel panelStep1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panelStep2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxCash;
		private System.Windows.Forms.Button buttonSetCash;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Book cash as of the chosen date; saveCash overwrites it with getNowCash's result before
		/// using it, so the constructor's value is only a starting value.
		/// </summary>
		private int ii_nowCash;
		/// <summary>
		/// Set only after the insert succeeds; exposed through checkSave.
		/// </summary>
		private bool ib_save = false;
		/// <summary>
		/// Used for the note and tree queries and for the final insert; its connection string is
		/// assigned in saveCash.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		/// <summary>
		/// Used for the bankDetail queries; getNowCash opens it around its per-account loop, and
		/// getRemainedMoney2 reuses it while it is open.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.Data.OleDb.OleDbConnection oleDbConnection3;
		private System.Data.OleDb.OleDbCommand oleDbCommand3;

		public FormSetCash()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Parses a comma-grouped amount, so "12,345" becomes 12345; any other non-numeric text
		/// makes Convert.ToInt32 throw and the form is not created.
		/// </summary>
		public FormSetCash(string as_nowCash)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			string sTemp = as_nowCash.Replace(",", "");
			ii_nowCash = Convert.ToInt32(sTemp);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSetCash));
            this.imageListAuto = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.labelGuideCharacter = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelGuideText = new System.Windows.Forms.Label();
            this.imageListText = new System.Windows.Forms.ImageList(this.components);
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.panelStep1 = new System.Windows.Forms.Panel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelStep2 = new System.Windows.Forms.Panel();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxCash = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonSetCash = new System.Windows.Forms.Button();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
            this.oleDbConnection3 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand3 = new System.Data.OleDb.OleDbCommand();
            this.panelStep1.SuspendLayout();
            this.panelStep2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListAuto
            // 
            this.imageListAuto.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListAuto.ImageSize = new System.Drawing.Size(137, 245);
            this.imageListAuto.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAuto.ImageStream")));
            this.imageListAuto.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // labelGuideCharacter
            // 
            this.labelGuideCharacter.BackColor = System.Drawing.Color.White;
            this.labelGuideCharacter.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelGuideCharacter.ImageIndex = 0;
            this.labelGuideCharacter.ImageList = this.imageListAuto;
            this.labelGuideCharacter.Location = new System.Drawing.Point(23, 62);
            this.labelGuideCharacter.Name = "labelGuideCharacter";
            this.labelGuideCharacter.Size = new System.Drawing.Size(131, 240);
            this.labelGuideCharacter.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(566, 332);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // labelGuideText
            // 
            this.labelGuideText.BackColor = System.Drawing.Color.White;
            this.labelGuideText.ImageIndex = 0;
            this.labelGuideText.ImageList = this.imageListText;
            this.labelGuideText.Location = new System.Drawing.Point(24, 39);
            this.labelGuideText.Name = "labelGuideText";
            this.labelGuideText.Size = new System.Drawing.Size(145, 108);
            this.labelGuideText.TabIndex = 2;
            // 
            // imageListText
            // 
            this.imageListText.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListText.ImageSize = new System.Drawing.Size(145, 108);
            this.imageListText.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListText.ImageStream")));
            this.imageListText.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // buttonClose
            // 
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonClose.Location = new System.Drawing.Point(490, 288);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(53, 24);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "닫기";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonNext.Location = new System.Drawing.Point(426, 288);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(53, 24);
            this.buttonNext.TabIndex = 4;
            this.buttonNext.Text = "다음";
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // panelStep1
            // 
            this.panelStep1.BackColor = System.Drawing.Color.White;
            this.panelStep1.Controls.Add(this.richTextBox1);
            this.panelStep1.Controls.Add(this.label2);
            this.panelStep1.Controls.Add(this.label1);
            this.panelStep1.Location = new System.Drawing.Point(221, 22);
            this.panelStep1.Name = "panelStep1";
            this.panelStep1.Size = new System.Drawing.Size(318, 238);
            this.panelStep1.TabIndex = 5;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BulletIndent = 5;
            this.richTextBox1.Location = new System.Drawing.Point(11, 46);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.richTextBox1.Size = new System.Drawing.Size(296, 138);
            this.richTextBox1.TabIndex = 4;
            this.richTextBox1.Text = "";
            this.richTextBox1.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(9, 197);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(296, 28);
            this.label2.TabIndex = 1;
            this.label2.Text = "특별히 문제되는 부분이 없거나, 현금 잔액을 직접 재조정하시려면 [다음] 버튼을 클릭해주십시오.";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(306, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "현금 잔액이 실제와 틀리게 나오는 경우는 다음 2 가지 경우가 주원인 입니다";
            // 
            // panelStep2
            // 
            this.panelStep2.BackColor = System.Drawing.Color.White;
            this.panelStep2.Controls.Add(this.dateTimePicker1);
            this.panelStep2.Controls.Add(this.label7);
            this.panelStep2.Controls.Add(this.label6);
            this.panelStep2.Controls.Add(this.label5);
            this.panelStep2.Controls.Add(this.textBoxCash);
            this.panelStep2.Controls.Add(this.label4);
            this.panelStep2.Controls.Add(this.label3);
            this.panelStep2.Controls.Add(this.buttonSetCash);
            this.panelStep2.Location = new System.Drawing.Point(19, 86);
            this.panelStep2.Name = "panelStep2";
            this.panelStep2.Size = new System.Drawing.Size(318, 238);
            this.panelStep2.TabIndex = 6;
            this.panelStep2.Visible = false;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(170, 102);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(133, 21);
            this.dateTimePicker1.TabIndex = 10;
            this.dateTimePicker1.DropDown += new System.EventHandler(this.dateTimePicker1_DropDown);
            this.dateTimePicker1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dateTimePicker1_MouseUp);
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(20, 106);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(145, 12);
            this.label7.TabIndex = 9;
            this.label7.Text = "잔액을 설정하려는 일자 :";
            // 
            // label6
            // 
            this.label6.Image = ((System.Drawing.Image)(resources.GetObject("label6.Image")));
            this.label6.Location = new System.Drawing.Point(13, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 38);
            this.label6.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(270, 132);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(28, 17);
            this.label5.TabIndex = 3;
            this.label5.Text = "원";
            // 
            // textBoxCash
            // 
            this.textBoxCash.Location = new System.Drawing.Point(170, 128);
            this.textBoxCash.Name = "textBoxCash";
            this.textBoxCash.Size = new System.Drawing.Size(97, 21);
            this.textBoxCash.TabIndex = 0;
            this.textBoxCash.Text = "0";
            this.textBoxCash.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxCash.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCash_KeyPress);
            this.textBoxCash.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxCash_KeyUp);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(68, 132);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 38);
            this.label4.TabIndex = 2;
            this.label4.Text = "실제 현금 잔액 :";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(74, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(241, 46);
            this.label3.TabIndex = 1;
            this.label3.Text = "실제 현금 잔액을 입력후 [현금 잔액 설정] 버튼을 클릭하시면 총자산의 현금 잔액이 조정됩니다.";
            // 
            // buttonSetCash
            // 
            this.buttonSetCash.BackColor = System.Drawing.Color.AliceBlue;
            this.buttonSetCash.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonSetCash.Location = new System.Drawing.Point(170, 169);
            this.buttonSetCash.Name = "buttonSetCash";
            this.buttonSetCash.Size = new System.Drawing.Size(110, 24);
            this.buttonSetCash.TabIndex = 7;
            this.buttonSetCash.Text = "현금 잔액 설정";
            this.buttonSetCash.Click += new System.EventHandler(this.buttonSetCash_Click);
            // 
            // FormSetCash
            // 
            this.ClientSize = new System.Drawing.Size(566, 332);
            this.Controls.Add(this.panelStep2);
            this.Controls.Add(this.panelStep1);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelGuideText);
            this.Controls.Add(this.labelGuideCharacter);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSetCash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormSetCash";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(64)), ((byte)(128)));
            this.Load += new System.EventHandler(this.FormSetCash_Load);
            this.panelStep1.ResumeLayout(false);
            this.panelStep2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Started in FormSetCash_Load and fired every 500 ms, this flips the guide character
		/// between images 0 and 1 to animate it.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if(labelGuideCharacter.ImageIndex == 0)
			{
				labelGuideCharacter.ImageIndex = 1;
			}
			else
			{
				labelGuideCharacter.ImageIndex = 0;
			}
		}

		private void FormSetCash_Load(object sender, System.EventArgs e)
		{
			// Fixed RTF content for the first panel, set at load time rather than in the designer
			// code.
			richTextBox1.Rtf = @"{\rtf1\ansi\ansicpg949\deff0\deflang1033\deflangfe1042{\fonttbl{\f0\fnil\fcharset129 \'b1\'bc\'b8\'b2;}}
{\colortbl ;\red255\green0\blue128;\red0\green0\blue255;\red128\green128\blue255;}
\viewkind4\uc1\pard\cf1\lang1042\b\f0\fs24 1.\cf0  \cf2\b0\fs18\'c7\'f6\'b1\'dd \'c1\'f5\'b0\'a1 \'b3\'bb\'bf\'aa\'c0\'bb \'c0\'d4\'b7\'c2\'c7\'cf\'c1\'f6 \'be\'ca\'c0\'ba \'bb\'f3\'c5\'c2\'bf\'a1\'bc\'ad \'c7\'f6\'b1\'dd \'c1\'f6\'c3\'e2\'c0\'bb \'c0\'d4\'b7\'c2\'c7\'df\'c0\'bb\'b6\'a7\cf3  \cf0\'c7\'f6\'b1\'dd\'c0\'cc \'c1\'f5\'b0\'a1\'ba\'b8\'b4\'d9 \'b0\'a8\'bc\'d2\'b0\'a1 \'b4\'f5 \'b8\'b9\'be\'c6 \'c7\'f6\'b1\'dd\'c0\'cc - \'b0\'a1 \'b5\'c7\'b0\'d4\'b5\'cb\'b4\'cf\'b4\'d9.\par
\par
\cf1\b\fs24 2.\cf0\b0\fs18  \'c0\'ba\'c7\'e0(\'c7\'f6\'b1\'dd \'c0\'ce\'c3\'e2\'b1\'e2)\'b8\'a6 \'c5\'eb\'c7\'d8\'bc\'ad \'c5\'eb\'c0\'e5(\'c7\'f6\'b1\'dd\'c4\'ab\'b5\'e5) \'b7\'ce \'c7\'f6\'b1\'dd\'c0\'bb \'c3\'a3\'c0\'bb\'b6\'a7\'b4\'c2 \cf2 [\'b0\'a1\'b0\'e8\'ba\'ce \'c0\'d4\'b7\'c2] \'c0\'c7 [\'c7\'f6\'b1\'dd \'c0\'d4\'c3\'e2\'b1\'dd] \'bf\'a1\'bc\'ad [\'c3\'e2\'b1\'dd] \'c0\'b8\'b7\'ce \'c0\'d4\'b7\'c2\'c7\'d8\'be\'df\'c7\'cf\'b4\'c2\'b5\'a5 [\'c1\'f6\'c3\'e2] \'bf\'a1\'bc\'ad [\'c5\'eb\'c0\'e5 \'c3\'e2\'b1\'dd] \'c0\'b8\'b7\'ce \'c0\'d4\'b7\'c2\'c7\'d1 \'b0\'e6\'bf\'ec \cf0\'c7\'f6\'b1\'dd \'c0\'dc\'be\'d7\'c0\'cc \'c6\'b2\'b7\'c1\'c1\'f6\'b0\'d4\'b5\'cb\'b4\'cf\'b4\'d9. (\'c0\'d4\'b1\'dd\'c0\'c7 \'b0\'e6\'bf\'ec\'b5\'b5 \'b8\'b6\'c2\'f9\'b0\'a1\'c1\'f6\'c0\'d4\'b4\'cf\'b4\'d9. [\'c7\'f6\'b1\'dd \'c0\'d4\'c3\'e2\'b1\'dd] \'c7\'d7\'b8\'f1\'c0\'ba \'c7\'f6\'b1\'dd\'c0\'bb \'c0\'d4\'c3\'e2\'b1\'dd\'c7\'d1 \'b3\'bb\'bf\'aa\'c0\'bb \'b0\'fc\'b8\'ae\'c7\'d5\'b4\'cf\'b4\'d9.)\par
\par
\par
}";
			timer1.Start();
		}

		/// <summary>
		/// The form has no border, so the picture box doubles as a drag handle; this records where
		/// inside it the press happened.
		/// </summary>
		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint = new Point(e.X, e.Y);
		}
		private Point ipt_mousePoint;

		/// <summary>
		/// Because the picture box sits at the form's origin, screen mouse position minus the press
		/// offset is the form's new corner: pressing at (30,10) with the mouse at screen (530,410)
		/// moves the form to (500,400).
		/// </summary>
		private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				int left = Control.MousePosition.X - ipt_mousePoint.X;
				int top = Control.MousePosition.Y - ipt_mousePoint.Y;
				this.SetDesktopLocation(left, top);
			}
		}

		/// <summary>
		/// The button's caption is the only record of which step is shown, so both branches must
		/// set the caption that the other branch tests for.
		/// </summary>
		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			if(buttonNext.Text == "다음")
			{
				buttonNext.Text = "이전";

				labelGuideText.ImageIndex = 1;
				// The hidden panel is also shrunk to zero size and moved aside, and the shown one
				// is given its working size and position.
				panelStep1.Size = new Size(0, 0);
				panelStep1.Location = new Point(1, 1);
				panelStep1.Visible = false;
				panelStep2.Location = new Point(222, 20);
				panelStep2.Size = new Size(318,230);
				panelStep2.Visible = true;
			}
			else
			{
				buttonNext.Text = "다음";

				labelGuideText.ImageIndex = 0;
				panelStep2.Size = new Size(0, 0);
				panelStep2.Location = new Point(2, 2);
				panelStep2.Visible = false;
				panelStep1.Location = new Point(222, 20);
				panelStep1.Size = new Size(318,230);
				panelStep1.Visible = true;
			}
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
 
		}

		private void richTextBox1_TextChanged(object sender, System.EventArgs e)
		{
 
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Lets through only digits and backspace (char 8), so commas are never typed; they are
		/// inserted by textBoxCash_KeyUp.
		/// </summary>
		private void textBoxCash_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)8)
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Reformats the amount with thousands separators after each key and keeps the caret in
		/// place. Typing 1234 with the caret at 4 gives "1,234", which is one character longer, so
		/// the caret moves to 5.
		/// </summary>
		private void textBoxCash_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				int iTemp = 0;
				try
				{
					// Empty text or a value beyond the int range fails here and falls back to 0,
					// so the box then shows "0".
					iTemp = Convert.ToInt32(textBoxCash.Text.Replace(",", ""));
				}
				catch(Exception ee)
				{
					string strMsg = ee.Message;
					iTemp = 0;
				}
				int iPos = textBoxCash.SelectionStart;
				int iLen = textBoxCash.Text.Length;
				textBoxCash.Text = string.Format("{0:#,##0}", iTemp );
				// Only a lengthening is compensated; when a separator disappears, the caret is
				// left at its old index.
				if(iLen < textBoxCash.Text.Length)
				{
					iPos++;
				}
				textBoxCash.SelectionStart = iPos;
			}
			catch(Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		/// <summary>
		/// Does all the work in saveCash, which closes the form on success.
		/// </summary>
		private void buttonSetCash_Click(object sender, System.EventArgs e)
		{
			saveCash();
		}
		/// <summary>
		/// Maps DayOfWeek names to 0 for Sunday through 6 for Saturday, and anything else to -1;
		/// saveCash stores the result as the note's weekday.
		/// </summary>
		private int getWeek(string as_str)
		{
			switch( as_str)
			{
				case "Sunday":
					return 0;
				case "Monday":
					return 1;
				case "Tuesday":
					return 2;
				case "Wednesday":
					return 3;
				case "Thursday":
					return 4;
				case "Friday":
					return 5;
				case "Saturday":
					return 6;
				default:
					return -1;
			}
		}
		/// <summary>
		/// Returns one account's running balance up to as_toDate: rows with bankType 1 add
		/// bankMoney and all other rows subtract it. The connection is closed only if this method
		/// opened it, so a caller that already holds it open keeps it open.
		/// </summary>
		private long getRemainedMoney2(int ai_bank, string as_toDate)
		{
			string sql = "";
			long ll_cnt = 0;
			bool conopen = false;

			if(oleDbConnection2.State == ConnectionState.Closed)
			{
				oleDbConnection2.Open();
				conopen = true;
			}
			ll_cnt = 0;
			sql = " select ";
			sql += "		bankMoney, bankType ";
			sql += "	from ";
			sql += "		bankDetail ";
			sql += "	where ";
			sql += "		bankID = @bankID";
			sql += "		and treeid = 0 ";
			sql += "		and cardid < 0 ";
			// Dates are stored as text pieces whose concatenation is compared as a string, so
			// "00000000" is the lower bound and as_toDate must be in the same yyyymmdd form.
			sql += "		and bankDate+bankDateDay between '00000000' and @toDate";
			sql += "	order by bankDate+bankDateDay asc";
			oleDbCommand2 = new OleDbCommand(sql, oleDbConnection2);
			// OleDb binds parameters by position, so they must be added in the same order as the @
			// placeholders appear in the SQL.
			oleDbCommand2.Parameters.AddWithValue("@bankID", ai_bank);
			oleDbCommand2.Parameters.AddWithValue("@toDate", as_toDate);
			OleDbDataReader dr2 = oleDbCommand2.ExecuteReader();
			while(dr2.Read())
			{
				if(dr2.GetInt32(1) == 1)
				{
					ll_cnt += dr2.GetInt32(0);
				}
				else
				{
					ll_cnt -= dr2.GetInt32(0);
				}
			}
			dr2.Close();
			oleDbCommand2.Dispose();
			if(conopen)
			{
				oleDbConnection2.Close();
			}
			return ll_cnt;
		}
		/// <summary>
		/// Subtracts the sum of noteValue for the given insureID dated after as_date from
		/// ai_nowTotal. A null or failed sum counts as 0, and the connection is closed on every
		/// path.
		/// </summary>
		private int getInsureTotal(int ai_iid, int ai_nowTotal, string as_date)
		{
			string sql = "";
			int iSum = 0;
			string sRet = "";

			if(oleDbConnection3.State == ConnectionState.Closed)
			{
				oleDbConnection3.Open();
			}
			sql = " select ";
			sql += "		sum (noteValue) ";
			sql += "	from ";
			sql += "		noteDetail ";
			sql += "	where ";
			sql += "		insureID = @insureID";
			sql += "		and noteDate + noteDateDay > @date ";
			oleDbCommand3 = new OleDbCommand(sql, oleDbConnection3);
			oleDbCommand3.Parameters.AddWithValue("@insureID", ai_iid);
			oleDbCommand3.Parameters.AddWithValue("@date", as_date);
			try
			{
				sRet = oleDbCommand3.ExecuteScalar().ToString().Trim();
			}
			catch(Exception ee)
			{
				ee.Message.ToString();
				sRet = "0";
			}
			oleDbCommand3.Dispose();
			oleDbConnection3.Close();
			if(sRet.Trim() == "")
			{
				sRet = "0";
			}
			iSum = Convert.ToInt32(sRet);
			ai_nowTotal = ai_nowTotal - iSum;
			return ai_nowTotal;
		}

		/// <summary>
		/// Computes book cash as of as_date. It takes the payType 0 income sum minus the expense
		/// sum, subtracts each account's movement (its balance minus its opening amount), and adds
		/// the asset-type sum. For example, income 500, expense 200, account movement 100 and
		/// assets 50 give 250.
		/// </summary>
		private int getNowCash(string as_date)
		{
			long li_remained = 0;
			long li_inMoney = 0;
			long li_money = 0;
			long li_in = 0;
			string sq = "";
			long li_out = 0;
			string sRet = "";
			long li_tempBI = 0;
			long li_eval = 0;

			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			// 수입 합계 구하기
			sq = " select ";
			// An empty SUM returns DBNull, whose ToString is "", which the check below turns into
			// 0.
			sq += "		sum(t1.noteValue) ";
			sq += "	from ";
			sq += "		noteDetail t1, treeTable t2";
			sq += "	where ";
			sq += "		t2.treeType = '수입' ";
			sq += "		and t1.payType = 0 ";
			sq += "		and t1.nodeID = t2.treeID ";
			sq += "		and t1.noteDate + t1.noteDateDay <= @date";
			oleDbCommand1 = new OleDbCommand(sq, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@date", as_date);
			li_in = 0;
			sRet = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();
			if(sRet.Trim() == "")
			{
				li_in = 0;
			}
			else
			{
				li_in = Convert.ToInt64(sRet);
			}

			// 지출 합계 구하기
			sq = " select ";
			sq += "		sum(t1.noteValue) ";
			sq += "	from ";
			sq += "		noteDetail t1, treeTable t2";
			sq += "	where ";
			sq += "		t2.treeType = '지출' ";
			sq += "		and t1.payType = 0 ";
			sq += "		and t1.nodeID = t2.treeID ";
			sq += "		and t1.noteDate + t1.noteDateDay <= @date";
			oleDbCommand1 = new OleDbCommand(sq, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@date", as_date);
			li_out = 0;
			sRet = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();
			if(sRet.Trim() == "")
			{
				li_out = 0;
			}
			else
			{
				li_out = Convert.ToInt64(sRet);
			}

			// 현재 등록된 다른 계좌들과의 관계 구하기
			sq = " select ";
			// For each registered account, its balance less its opening row is accumulated in
			// li_remained.
			sq += "		bankID, bankMoney ";
			sq += "	from ";
			sq += "		bankTable ";
			oleDbCommand1 = new OleDbCommand(sq, oleDbConnection1);
			li_money = 0;
			try
			{
				OleDbDataReader dr1 = oleDbCommand1.ExecuteReader();
				li_remained = 0;
				if(oleDbConnection2.State == ConnectionState.Closed)
				{
					oleDbConnection2.Open();
				}
				while(dr1.Read())
				{
					sq = " select ";
					// The earliest bankDetail row of an account is treated as its opening entry;
					// with no rows, the null result fails conversion and -1 is used, which matches
					// no row below.
					sq += "		min (bankdetailid) ";
					sq += "	from ";
					sq += "		bankDetail ";
					sq += "	where ";
					sq += "		bankid = @bankID";
					oleDbCommand2 = new OleDbCommand(sq, oleDbConnection2);
					oleDbCommand2.Parameters.AddWithValue("@bankID", dr1.GetInt32(0));
					try
					{
						li_tempBI = Convert.ToInt32(oleDbCommand2.ExecuteScalar().ToString());
					}
					catch(Exception ee)
					{
						ee.Message.ToString();
						li_tempBI = -1;
					}
					oleDbCommand2.Dispose();

					// 1-1. 시작 잔액
					sq = "	select ";
					sq += "		bankMoney ";
					sq += "	from ";
					sq += "		bankDetail ";
					sq += "	where ";
					sq += "		bankdetailid = @bankDetailID";
					sq += "		and treeid = 0 ";
					sq += "		and cardid = -1 ";
					sq += "		and bankDate + bankDateDay <= @date";
					try
					{
						oleDbCommand2 = new OleDbCommand(sq, oleDbConnection2);
						oleDbCommand2.Parameters.AddWithValue("@bankDetailID", Convert.ToInt32(li_tempBI));
						oleDbCommand2.Parameters.AddWithValue("@date", as_date);
						li_tempBI = Convert.ToInt32(oleDbCommand2.ExecuteScalar().ToString());
					}
					catch(Exception ee)
					{
						ee.Message.ToString();
						li_tempBI = 0;
					}
					oleDbCommand2.Dispose();

					// 1. 계좌별 잔액 구하기
					li_tempBI = getRemainedMoney2(dr1.GetInt32(0),as_date)- li_tempBI;
					li_remained += li_tempBI;
				}
				dr1.Close();
			}
			catch( Exception e)
			{
				// Any failure stops the loop, shows the message and continues with whatever total
				// had been accumulated so far.
				MessageBox.Show(e.Message, "알림 [Msg:006]" );	
			}
			oleDbConnection2.Close();
			oleDbCommand1.Dispose();

			// Money moved into accounts is cash that left the wallet, hence the negation before it
			// is added.
			li_inMoney = -li_remained;
			li_money = li_in - li_out + li_inMoney;
			//-----------------------------------------------------------------------------
			// 자산 부분 추가 (2003.06.25)
			sq = " select ";
			sq += "		sum(t1.noteValue) ";
			sq += "	from ";
			sq += "		noteDetail t1, treeTable t2";
			sq += "	where ";
			sq += "		t2.treeType = '자산' ";
			sq += "		and t1.payType = 0 ";
			sq += "		and t1.nodeID = t2.treeID ";
			sq += "		and t1.noteDate + t1.noteDateDay <= @date";
			oleDbCommand1 = new OleDbCommand(sq, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@date", as_date);
			try
			{
				// An empty sum gives "", which Convert.ToInt32 rejects, so no asset rows means 0
				// here.
				li_eval = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch(Exception ee)
			{
				ee.Message.ToString();
				li_eval = 0;
			}
			oleDbCommand1.Dispose();
			li_money += li_eval;
			//-----------------------------------------------------------------------------	
			oleDbConnection1.Close();
			// Convert.ToInt32 throws if the long total exceeds the int range.
			return Convert.ToInt32(li_money);
		}
		/// <summary>
		/// Builds the date key, computes book cash, asks for confirmation, then inserts one
		/// noteDetail row whose value is the entered amount minus the book cash; entering 1,000
		/// against a book cash of 700 inserts 300.
		/// </summary>
		private void saveCash()
		{
			//현금 맞추기
			string appPath = Application.StartupPath;

			// Both connections point at the same Access file in the application's startup folder
			// and must be set here, before getNowCash opens them.
			oleDbConnection1.ConnectionString = @"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=""" + appPath + "\\lanrerelData.mdb" + @""";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			oleDbConnection2.ConnectionString = @"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=""" + appPath + "\\lanrerelData.mdb" + @""";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

			// Builds a yyyymmdd key with zero-padded month and day; month 3 and day 5 of year Y
			// give Y + "03" + "05".
			String Temp = dateTimePicker1.Value.Year.ToString();

			if (dateTimePicker1.Value.Month < 10)
			{
				Temp = Temp + "0" + dateTimePicker1.Value.Month.ToString();
			}
			else
			{
				Temp = Temp + dateTimePicker1.Value.Month.ToString();
			}

			if (dateTimePicker1.Value.Day < 10)
			{
				Temp = Temp + "0" + dateTimePicker1.Value.Day.ToString();
			}
			else
			{
				Temp = Temp + dateTimePicker1.Value.Day.ToString();
			}
			// This runs before the confirmation prompt, so the database is queried even when the
			// user answers No.
			ii_nowCash = getNowCash(Temp);
			string sq = "";
			// The difference is written as the note's value, so adding it to the book cash yields
			// the entered amount.
			int temp = Convert.ToInt32(textBoxCash.Text.Replace(",", "")) - ii_nowCash;

			string Week = dateTimePicker1.Value.DayOfWeek.ToString();
			int iTempWeek = getWeek( Week );
			if(MessageBox.Show(textBoxCash.Text + " 원을 총자산의 현금 잔액으로 맞추시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			// 자산 설정 항목 ID 구하기
			sq = " select ";
			// The adjustment is filed under the tree item with this exact name; if none exists,
			// the null scalar makes ToString throw and nothing is inserted.
			sq += "		treeID ";
			sq += " from ";
			sq += "		treeTable ";
			sq += "	where ";
			sq += "		treeName = '자산 설정'";
			oleDbCommand1 = new OleDbCommand(sq, oleDbConnection1);
			int iTreeID = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			oleDbCommand1.Dispose();
			// 년월만 있음 
			sq =  " insert ";
			sq += "	into noteDetail ";
			sq += "		(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, bankID, noteMemoAuto) ";
			sq += "	values ";
			sq += "		(@nodeID, @noteMemo, @noteDate, @noteValue, @payType, @payID, @noteDateDay, @noteEval, @payDate, @payDateDay, @noteWeek, @bankID, @noteMemoAuto) ";
			double tempNumber = 0;
			oleDbCommand1 = new OleDbCommand(sq, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@nodeID", iTreeID);
			oleDbCommand1.Parameters.Add("@noteMemo", "[현금 맞추기] 실행으로 현금 설정");
			// Date fields are stored split: the first six characters are year and month, the last
			// two the day.
			oleDbCommand1.Parameters.Add("@noteDate", Temp.Substring(0,6));
			oleDbCommand1.Parameters.Add("@noteValue", temp);
			tempNumber = 0;
			oleDbCommand1.Parameters.Add("@payType", tempNumber);
			oleDbCommand1.Parameters.Add("@payID", tempNumber);
			oleDbCommand1.Parameters.Add("@noteDateDay", Temp.Substring(6,2));
			oleDbCommand1.Parameters.Add("@noteEval", tempNumber );
			oleDbCommand1.Parameters.Add("@payDate", Temp.Substring(0,6));
			oleDbCommand1.Parameters.Add("@payDateDay", Temp.Substring(6,2));
			oleDbCommand1.Parameters.Add("@noteWeek", iTempWeek.ToString() );
			oleDbCommand1.Parameters.Add("@bankID", tempNumber );
			oleDbCommand1.Parameters.Add("@noteMemoAuto", tempNumber );
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// checkSave reports this flag once the form has closed.
			ib_save = true;
			MessageBox.Show("현금 잔액을 설정하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			this.Close();
		}
		public bool checkSave()
		{
			return ib_save;
		}

		private void dateTimePicker1_ValueChanged(object sender, System.EventArgs e)
		{
 
		}

		private void dateTimePicker1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
 
		}

		private void dateTimePicker1_DropDown(object sender, System.EventArgs e)
		{
			// Shown every time the calendar drops down, as a warning that back-dating an
			// adjustment also changes today's balance.
			MessageBox.Show("현금 잔액을 오늘 말고 과거 일자로 조정하시는 경우에는 과거의 조정된 현금 잔액이 현재에까지 영향을 미쳐 오늘 날짜의 현금 잔액도 달라지게 됩니다.\r\n\r\n과거 일자의 현금 잔액을 조정 후 현재 일자의 현금 잔액도 재조정을 해야합니다.", "가온솔", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

		}
	}
}
