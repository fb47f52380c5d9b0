/*
 * A borderless settings dialog that loads note display options and a start-up mode from one table
 * in an Access database beside the executable, lets the user change them, and writes them back. On
 * Load, loadSetup fills the check boxes and radio buttons from the table. The OK label turns those
 * controls into an UPDATE, then adds or removes a Run entry under the local machine registry key
 * to match the start-up choice. Each database step opens and closes the shared connection itself.
 * Dragging the form or its caption label moves the window, and checkSaved reports whether OK
 * finished.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Microsoft.Win32;

namespace PostIt
{
	/// <summary>
	/// Summary description for FormSetUp.
	/// </summary>
	public class FormSetUp : System.Windows.Forms.Form
	{
		
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.CheckBox checkBoxTitle;
		private System.Windows.Forms.CheckBox checkBoxImage;
		private System.Windows.Forms.CheckBox checkBoxWordwrap;
		private System.Windows.Forms.CheckBox checkBoxScrollBar;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label labelCancel;
		private System.Windows.Forms.Label labelOK;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Form position and screen cursor position captured at mouse down; MouseMove adds the
		/// cursor's travel since then to the saved form position.
		/// </summary>
		private System.Drawing.Point ipt_formLocation;
		private System.Drawing.Point ipt_mousePoint;

		/// <summary>
		/// Set only at the end of a successful OK; stays false if the dialog is cancelled or
		/// closed.
		/// </summary>
		private bool ib_saved;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label labelClose;
		

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormSetUp()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The database path is built from the executable's folder at run time, so the file is
			// found wherever the program is installed.
			String ls_curPath = System.Windows.Forms.Application.StartupPath;
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_curPath + "\\\\lanrerelPostIt.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=<DB_PASSWORD>; Jet OLEDB:Global Bulk Transactions=1";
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSetUp));
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.checkBoxTitle = new System.Windows.Forms.CheckBox();
			this.checkBoxImage = new System.Windows.Forms.CheckBox();
			this.checkBoxWordwrap = new System.Windows.Forms.CheckBox();
			this.checkBoxScrollBar = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelOK = new System.Windows.Forms.Label();
			this.labelCancel = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.labelClose = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioButton1
			// 
			this.radioButton1.BackColor = System.Drawing.Color.Transparent;
			this.radioButton1.Location = new System.Drawing.Point(47, 62);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(158, 24);
			this.radioButton1.TabIndex = 16;
			this.radioButton1.Text = "윈도우 시작시 자동 실행";
			// 
			// radioButton2
			// 
			this.radioButton2.BackColor = System.Drawing.Color.Transparent;
			this.radioButton2.Location = new System.Drawing.Point(47, 93);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(158, 24);
			this.radioButton2.TabIndex = 18;
			this.radioButton2.Text = "유리트 시작시 자동 실행";
			// 
			// radioButton3
			// 
			this.radioButton3.BackColor = System.Drawing.Color.Transparent;
			this.radioButton3.Location = new System.Drawing.Point(47, 125);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(138, 23);
			this.radioButton3.TabIndex = 19;
			this.radioButton3.Text = "자동 실행 사용 안함";
			// 
			// checkBoxTitle
			// 
			this.checkBoxTitle.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxTitle.Location = new System.Drawing.Point(21, 24);
			this.checkBoxTitle.Name = "checkBoxTitle";
			this.checkBoxTitle.Size = new System.Drawing.Size(221, 24);
			this.checkBoxTitle.TabIndex = 13;
			this.checkBoxTitle.Text = "타이틀바 출력";
			// 
			// checkBoxImage
			// 
			this.checkBoxImage.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxImage.Location = new System.Drawing.Point(21, 48);
			this.checkBoxImage.Name = "checkBoxImage";
			this.checkBoxImage.Size = new System.Drawing.Size(221, 20);
			this.checkBoxImage.TabIndex = 14;
			this.checkBoxImage.Text = "리사이즈 이미지 출력";
			// 
			// checkBoxWordwrap
			// 
			this.checkBoxWordwrap.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxWordwrap.Location = new System.Drawing.Point(21, 68);
			this.checkBoxWordwrap.Name = "checkBoxWordwrap";
			this.checkBoxWordwrap.Size = new System.Drawing.Size(221, 20);
			this.checkBoxWordwrap.TabIndex = 15;
			this.checkBoxWordwrap.Text = "워드랩 설정";
			// 
			// checkBoxScrollBar
			// 
			this.checkBoxScrollBar.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxScrollBar.Location = new System.Drawing.Point(21, 88);
			this.checkBoxScrollBar.Name = "checkBoxScrollBar";
			this.checkBoxScrollBar.Size = new System.Drawing.Size(221, 20);
			this.checkBoxScrollBar.TabIndex = 17;
			this.checkBoxScrollBar.Text = "스크롤바 항상 미출력";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.checkBoxScrollBar);
			this.groupBox1.Controls.Add(this.checkBoxTitle);
			this.groupBox1.Controls.Add(this.checkBoxImage);
			this.groupBox1.Controls.Add(this.checkBoxWordwrap);
			this.groupBox1.Location = new System.Drawing.Point(321, 176);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(232, 121);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " 포스트잇 환경설정";
			// 
			// labelOK
			// 
			this.labelOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelOK.Image = ((System.Drawing.Image)(resources.GetObject("labelOK.Image")));
			this.labelOK.Location = new System.Drawing.Point(109, 170);
			this.labelOK.Name = "labelOK";
			this.labelOK.Size = new System.Drawing.Size(48, 20);
			this.labelOK.TabIndex = 22;
			this.labelOK.Text = "확 인";
			this.labelOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelOK.Click += new System.EventHandler(this.labelOK_Click);
			// 
			// labelCancel
			// 
			this.labelCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCancel.Image = ((System.Drawing.Image)(resources.GetObject("labelCancel.Image")));
			this.labelCancel.Location = new System.Drawing.Point(160, 170);
			this.labelCancel.Name = "labelCancel";
			this.labelCancel.Size = new System.Drawing.Size(48, 20);
			this.labelCancel.TabIndex = 23;
			this.labelCancel.Text = "취 소";
			this.labelCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelCancel.Click += new System.EventHandler(this.labelCancel_Click);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(378, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(207, 23);
			this.label3.TabIndex = 25;
			this.label3.Text = "포스트잇 환경을 설정합니다.";
			this.label3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormSetUp_MouseMove);
			this.label3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormSetUp_MouseDown);
			// 
			// labelClose
			// 
			this.labelClose.BackColor = System.Drawing.Color.Transparent;
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Image = ((System.Drawing.Image)(resources.GetObject("labelClose.Image")));
			this.labelClose.Location = new System.Drawing.Point(221, 16);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(13, 13);
			this.labelClose.TabIndex = 27;
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// FormSetUp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(251, 228);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.labelCancel);
			this.Controls.Add(this.labelOK);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.radioButton3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormSetUp";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormSetUp";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormSetUp_MouseDown);
			this.Load += new System.EventHandler(this.FormSetUp_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormSetUp_MouseMove);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		
		private void FormSetUp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint = new Point(Control.MousePosition.X, Control.MousePosition.Y);
			ipt_formLocation = new Point(DesktopLocation.X, DesktopLocation.Y);
		}

		private void FormSetUp_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// Screen coordinates are used, not e.Location, so the label and the form give the
				// same result. Example: form at (100,100), press at (150,120), cursor now at
				// (160,130) gives (110,110).
				int lx_x = ipt_formLocation.X + Control.MousePosition.X - ipt_mousePoint.X;
				int lx_y = ipt_formLocation.Y + Control.MousePosition.Y - ipt_mousePoint.Y;
				DesktopLocation = new Point(lx_x, lx_y);
			}
		}

		private void labelOK_Click(object sender, System.EventArgs e)
		{
			oleDbConnection1.Open();
			
			// The statement has no WHERE clause, so every row of postItSetup gets the same values.
			// A checked box stores '1' and an unchecked one stores '2'.
			String ls_sql = " update ";
			ls_sql += "		postItSetup ";
			ls_sql += "	set ";
			if( checkBoxTitle.Checked == true)
			{
				ls_sql += "		titleBarChk = '1', ";
			}
			else
			{
				ls_sql += "		titleBarChk = '2', ";
			}

			if( checkBoxImage.Checked == true)
			{
				ls_sql += "		resizeImageChk = '1', ";
			}
			else
			{
				ls_sql += "		resizeImageChk = '2', ";
			}

			if( checkBoxWordwrap.Checked == true)
			{
				ls_sql += "		wordwrapChk = '1', ";
			}
			else
			{
				ls_sql += "		wordwrapChk = '2', ";
			}			
			
			if( checkBoxScrollBar.Checked == true)
			{
				ls_sql += "		scrollBarChk = '1', ";
			}
			else
			{
				ls_sql += "		scrollBarChk = '2', ";
			}
			
			// startType is '1', '2' or '3' for the first, second or third radio button.
			if( radioButton1.Checked == true)
			{
				ls_sql += "		startType = '1'";
			}
			else if( radioButton2.Checked == true)
			{
				ls_sql += "		startType = '2'";
			}
			else if( radioButton3.Checked == true)
			{
				ls_sql += "		startType = '3'";
			}

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			// Only the first option writes the executable path into the Run key. Any other choice
			// deletes that value, and the empty catch ignores the error raised when no such value
			// exists.
			RegistryKey rdKey = Registry.LocalMachine;
			RegistryKey subKey = rdKey.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
			//Application.StartupPath -> 현재 경로			

			if( radioButton1.Checked == true)
			{
				String ls_path = Application.StartupPath + "\\postIt.exe";
				subKey.SetValue("lanrerelPostIt", ls_path);
			}
			else
			{
				try
				{
					subKey.DeleteValue("lanrerelPostIt");
				}
				catch
				{
						
				}
			}

			MessageBox.Show("저장하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
			ib_saved = true;
			this.Close();
		}
		
		private void labelCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		private void labelClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void loadSetup()
		{
			oleDbConnection1.Open();
			
			String ls_sql = "select * from postItSetup";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			System.Data.OleDb.OleDbDataReader odr_rdr;
			odr_rdr = oleDbCommand1.ExecuteReader();
			while(odr_rdr.Read())
			{
				// Columns are read by position, so select * must return titleBarChk,
				// resizeImageChk, wordwrapChk, scrollBarChk and startType in that order. Only '1'
				// counts as checked. If several rows come back, the last one read sets the
				// controls.
				if( odr_rdr.GetString(0) == "1")
				{
					checkBoxTitle.Checked = true;
				}
				else
				{
					checkBoxTitle.Checked = false;
				}

				if( odr_rdr.GetString(1) == "1")
				{
					checkBoxImage.Checked = true;
				}
				else
				{
					checkBoxImage.Checked = false;
				}

				if( odr_rdr.GetString(2) == "1")
				{
					checkBoxWordwrap.Checked = true;
				}
				else
				{
					checkBoxWordwrap.Checked = false;
				}

				if( odr_rdr.GetString(3) == "1")
				{
					checkBoxScrollBar.Checked = true;
				}
				else
				{
					checkBoxScrollBar.Checked = false;
				}

				// A startType other than '1', '2' or '3' leaves the radio buttons as they were.
				if( odr_rdr.GetString(4) == "1")
				{
					radioButton1.Checked = true;
				}
				else if( odr_rdr.GetString(4) == "2")
				{
					radioButton2.Checked = true;
				}
				else if( odr_rdr.GetString(4) == "3")
				{
					radioButton3.Checked = true;
				}
			}

			odr_rdr.Close();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();
		}

		private void FormSetUp_Load(object sender, System.EventArgs e)
		{
			loadSetup();
		}

		/// <summary>
		/// Meant to be read after the dialog closes, so the caller can tell a save from a cancel.
		/// </summary>
		public Boolean checkSaved()
		{
			return ib_saved;
		}




	}
}
