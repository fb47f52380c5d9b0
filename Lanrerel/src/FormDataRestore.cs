/*
 * Shows a borderless dialog that restores the application's local Access databases from a dated
 * folder under BackUp, and reports when data was last sent to the server. On load it lists the
 * BackUp subfolders as dates in a combo box. It then posts the constructor's id and password to a
 * web endpoint to get a user number. Only when that succeeds does it read FTP credentials from a
 * local database, download "<id>.smv" and show the text before its first "|". The local-restore
 * button copies a fixed list of .mdb files over those in the startup folder, and the mouse
 * handlers let the user drag the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Net;
using System.IO;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using mideNix;

namespace Lanrerel
{
	/// <summary>
	/// DataBase Restore 화면
	/// </summary>
	public class FormDataRestore : System.Windows.Forms.Form
	{
		// mouse 
		private Point ipt_mousePoint;
		/// <summary>
		/// Offset of the cursor inside the form, recorded on mouse down. MouseMove subtracts it
		/// from the screen cursor position, so the point the user grabbed stays under the cursor.
		/// </summary>
		private Point ipt_desktopLocation;
		
		/// <summary>
		/// Created afresh in requestDateTime, then disposed and set to null on every path that
		/// follows its creation.
		/// </summary>
		private FtpCtrl.FtpCtrl ftpCtrl1;
		
		private System.Windows.Forms.PictureBox pictureBoxClose;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button buttonHDDRestore;
		private System.Windows.Forms.Button buttonRestore;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.Windows.Forms.Label labelDataTime;
		private System.Windows.Forms.Label labelServerTime;
		/// <summary>
		/// Sized 1 by 1 pixel and given focus at the end of Load, so keyboard focus sits on a
		/// control the user effectively cannot see.
		/// </summary>
		private System.Windows.Forms.Button buttonTmp;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// A DropDownList whose items are built from BackUp folder names as "abcd 년 ef 월 gh 일".
		/// buttonHDDRestore_Click strips the spaces and those three words to get the folder name
		/// back.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxHddTime;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox1;
		
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Leaves is_id and is_pw empty, so Load posts empty credentials to the web endpoint.
		/// </summary>
		public FormDataRestore()
		{
			//
			// Windows Form Designer support
			//
			InitializeComponent();
			
			string	ls_startPath		= Application.StartupPath;

			// Both connections point at .mdb files in the startup folder, so the databases must
			// sit beside the executable.
			oleDbConnection1.ConnectionString	= "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_startPath + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			oleDbConnection2.ConnectionString	= "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_startPath + "\\yuritftp.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=1";
		}
		
		private string is_id	= "";
		private string is_pw	= "";
		/// <summary>
		/// Load sets this to "-1" before calling requestWeb, which replaces it only when the reply
		/// carries a number. It still holds "-1" after the call when authentication did not
		/// succeed, and requestDateTime uses it to pick the server folder.
		/// </summary>
		private string	is_userNumber = "";
		/// <summary>
		/// Stores the credentials that Load posts to the web endpoint; the file name downloaded
		/// later is also built from as_id.
		/// </summary>
		public FormDataRestore(string as_id, string as_pw)
		{
			//
			// Windows Form Designer support
			//
			InitializeComponent();
			
			string	ls_startPath		= Application.StartupPath;

			oleDbConnection1.ConnectionString	= "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_startPath + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			oleDbConnection2.ConnectionString	= "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_startPath + "\\yuritftp.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=1";

			is_id	= as_id;
			is_pw	= as_pw;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDataRestore));
			this.pictureBoxClose = new System.Windows.Forms.PictureBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.buttonHDDRestore = new System.Windows.Forms.Button();
			this.buttonRestore = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.labelDataTime = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.labelServerTime = new System.Windows.Forms.Label();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.buttonTmp = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.comboBoxHddTime = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBoxClose
			// 
			this.pictureBoxClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.BackgroundImage")));
			this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxClose.Location = new System.Drawing.Point(256, 9);
			this.pictureBoxClose.Name = "pictureBoxClose";
			this.pictureBoxClose.Size = new System.Drawing.Size(14, 13);
			this.pictureBoxClose.TabIndex = 0;
			this.pictureBoxClose.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxClose, "자료 복원을 종료합니다");
			this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
			// 
			// buttonHDDRestore
			// 
			this.buttonHDDRestore.BackColor = System.Drawing.Color.Lavender;
			this.buttonHDDRestore.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonHDDRestore.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonHDDRestore.ForeColor = System.Drawing.Color.DimGray;
			this.buttonHDDRestore.Location = new System.Drawing.Point(46, 252);
			this.buttonHDDRestore.Name = "buttonHDDRestore";
			this.buttonHDDRestore.Size = new System.Drawing.Size(197, 23);
			this.buttonHDDRestore.TabIndex = 9;
			this.buttonHDDRestore.Text = "내 컴퓨터 백업 자료로 복원 시작";
			this.toolTip1.SetToolTip(this.buttonHDDRestore, "내 컴퓨터에 백업해둔 자료로 복원을 시작합니다");
			this.buttonHDDRestore.UseVisualStyleBackColor = false;
			this.buttonHDDRestore.Click += new System.EventHandler(this.buttonHDDRestore_Click);
			// 
			// buttonRestore
			// 
			this.buttonRestore.BackColor = System.Drawing.Color.Lavender;
			this.buttonRestore.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonRestore.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonRestore.ForeColor = System.Drawing.Color.DimGray;
			this.buttonRestore.Location = new System.Drawing.Point(11, 287);
			this.buttonRestore.Name = "buttonRestore";
			this.buttonRestore.Size = new System.Drawing.Size(197, 23);
			this.buttonRestore.TabIndex = 10;
			this.buttonRestore.Text = "서버에  전송된 자료로 복원 시작";
			this.toolTip1.SetToolTip(this.buttonRestore, "다온 서버에 전송해둔 자료로 복원을 시작합니다");
			this.buttonRestore.UseVisualStyleBackColor = false;
			this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label1.Location = new System.Drawing.Point(21, 124);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(194, 21);
			this.label1.TabIndex = 1;
			this.label1.Text = "     가장 최근 백업 일자";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// labelDataTime
			// 
			this.labelDataTime.BackColor = System.Drawing.Color.White;
			this.labelDataTime.Font = new System.Drawing.Font("돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.labelDataTime.Location = new System.Drawing.Point(43, 151);
			this.labelDataTime.Name = "labelDataTime";
			this.labelDataTime.Size = new System.Drawing.Size(157, 16);
			this.labelDataTime.TabIndex = 2;
			this.labelDataTime.Text = "고객 센터에 문의주세요";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label3.Location = new System.Drawing.Point(22, 170);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(194, 21);
			this.label3.TabIndex = 3;
			this.label3.Text = "     복원 시점 선택";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.White;
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label4.Location = new System.Drawing.Point(15, 335);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(194, 21);
			this.label4.TabIndex = 4;
			this.label4.Text = "     서버에 전송 완료한 시간";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// labelServerTime
			// 
			this.labelServerTime.BackColor = System.Drawing.Color.White;
			this.labelServerTime.Font = new System.Drawing.Font("돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.labelServerTime.Location = new System.Drawing.Point(35, 359);
			this.labelServerTime.Name = "labelServerTime";
			this.labelServerTime.Size = new System.Drawing.Size(169, 12);
			this.labelServerTime.TabIndex = 8;
			this.labelServerTime.Text = "전송된 파일이 없습니다";
			// 
			// buttonTmp
			// 
			this.buttonTmp.Location = new System.Drawing.Point(9, 36);
			this.buttonTmp.Name = "buttonTmp";
			this.buttonTmp.Size = new System.Drawing.Size(1, 1);
			this.buttonTmp.TabIndex = 1;
			this.buttonTmp.Text = "button1";
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(209)), ((System.Byte)(254)), ((System.Byte)(211)));
			this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button1.ForeColor = System.Drawing.Color.DimGray;
			this.button1.Location = new System.Drawing.Point(137, 217);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(106, 23);
			this.button1.TabIndex = 11;
			this.button1.Text = "자료 복원이란 ?";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// comboBoxHddTime
			// 
			this.comboBoxHddTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxHddTime.Location = new System.Drawing.Point(49, 192);
			this.comboBoxHddTime.Name = "comboBoxHddTime";
			this.comboBoxHddTime.Size = new System.Drawing.Size(194, 20);
			this.comboBoxHddTime.TabIndex = 12;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(13, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(157, 16);
			this.label2.TabIndex = 13;
			this.label2.Text = "다온 자료 복원 마법사";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Font = new System.Drawing.Font("돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label5.ForeColor = System.Drawing.Color.Black;
			this.label5.Location = new System.Drawing.Point(13, 28);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(216, 33);
			this.label5.TabIndex = 14;
			this.label5.Text = "하드디스크 자동 백업된 6 개월내의 자료중에서 즉시 복원합니다";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Location = new System.Drawing.Point(23, 51);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(234, 69);
			this.groupBox1.TabIndex = 15;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " 자료 복원 안내 ";
			// 
			// FormDataRestore
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(276, 288);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBoxHddTime);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.buttonTmp);
			this.Controls.Add(this.buttonRestore);
			this.Controls.Add(this.buttonHDDRestore);
			this.Controls.Add(this.labelServerTime);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.labelDataTime);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBoxClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormDataRestore";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormDataRestore";
			this.TransparencyKey = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(128)));
			this.Load += new System.EventHandler(this.FormDataRestore_Load);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormDataRestore_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormDataRestore_MouseMove);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills the combo box, authenticates, then fetches the server time. The BackUp folder must
		/// exist, because Directory.GetDirectories throws when it is missing and nothing here
		/// catches that.
		/// </summary>
		private void FormDataRestore_Load(object sender, System.EventArgs e)
		{
			string	ls_parameter			= "";
			string[]	ls_backUpDir;
			string		ls_tmp = "";
			int		i, li_tmp;
			
			// 백업 디렉토리 목록 읽기
			ls_backUpDir	= Directory.GetDirectories(Application.StartupPath + "\\BackUp");
			
			// 백업 받은 파일 일자 출력
			li_tmp				= 0;
			comboBoxHddTime.Items.Clear();
			for (i = 0; i < ls_backUpDir.Length; i++)
			{
				// Finds the last path separator so that only the folder's own name is kept, for
				// example "...\BackUp\12345678" gives "12345678".
				li_tmp = ls_backUpDir[i].LastIndexOf(Path.DirectorySeparatorChar);
				ls_tmp = ls_backUpDir[i].Substring(li_tmp+1, ls_backUpDir[i].Length - li_tmp - 1);
				// Each folder name must have at least eight characters, since a shorter one makes
				// Substring throw. "12345678" becomes "1234 년 56 월 78 일".
				comboBoxHddTime.Items.Add(ls_tmp.Substring(0,4)	+ " 년 " +
										  ls_tmp.Substring(4,2)	+ " 월 " +
										  ls_tmp.Substring(6,2)	+ " 일");
			}
			// No subfolders leaves the combo box empty, which is the case buttonHDDRestore_Click
			// rejects first.
			if (ls_backUpDir.Length == 0)
			{
				comboBoxHddTime.Text	= "백업 파일이 없습니다.";
				labelDataTime.Text		= "백업 파일이 없습니다";
			}
			else
			{
				comboBoxHddTime.Text	= "복원 시점을 선택해주십시오.";
				// Shows the raw name of the last folder in the array GetDirectories returned, not
				// the formatted text.
				labelDataTime.Text		= ls_tmp;
			}

			// 웹 서버에 접속해서 마지막으로 작성했던 파일의 시간 읽기
			ls_parameter = "user_id=" + is_id + "&user_pw=" + System.Web.HttpUtility.UrlEncode(is_pw, Encoding.Default);

			// Sentinel value: if requestWeb fails, answers "no_id" or "no_pw", or throws, this
			// value stays unchanged.
			is_userNumber = "-1";
			this.requestWeb(ls_parameter);
			if(is_userNumber == "-1")
			{
				MessageBox.Show("로그인 화면에서 ID 와 암호를 입력후 자료 복원 마법사를 실행해주십시오."
					, "알림"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Warning);
				// Returning right after Close keeps requestDateTime from running without a user
				// number.
				Close();
				return;
			}

			// Must run after requestWeb, because it derives the FTP folder from is_userNumber.
			this.requestDateTime();
			
			buttonTmp.Focus();
		}
		/// <summary>
		/// Reads FTP credentials from the local database, derives a two-character folder from the
		/// user number, downloads "&lt;id&gt;.smv" and shows the text before its first "|" in
		/// labelServerTime. Any failure sets that label or shows a message and stops.
		/// </summary>
		private void requestDateTime()
		{
			string	ls_userNumber			= "";
			string	ls_id					= "";
			string	ls_pw					= "";

			string	ls_startPath			= Application.StartupPath;

			string	ls_data;

			// Uses a connection of its own with a shorter connection string, opened and closed
			// within this method.
			OleDbConnection	loc_ftpConnection	= new OleDbConnection();

			////////////////////////////////////////////////   yuritftp.mdb 에서 id, pw 읽기
			loc_ftpConnection.ConnectionString	= "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_startPath + "\\yuritftp.mdb\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER";
			ls_data = " select ";
			ls_data = ls_data	+ "		ftpID, ftpPW ";
			ls_data = ls_data	+ "	from ";
			ls_data = ls_data	+ "		lanrerelFtp ";
			try
			{
				loc_ftpConnection.Open();
				oleDbCommand1			= new OleDbCommand(ls_data, loc_ftpConnection);
				OleDbDataReader odr		= oleDbCommand1.ExecuteReader();
				// Every row of lanrerelFtp is read, so when several exist the values of the last
				// one are used.
				while(odr.Read())
				{
					ls_id	=  odr.GetString(0);
					ls_pw	=  odr.GetString(1);
				}
				odr.Close();
				oleDbCommand1.Dispose();
			}
			catch (Exception ee)
			{
				// After a failure the id and password stay empty, and the FTP connection below is
				// still attempted with them.
				MessageBox.Show(ee.Message);
			}
			loc_ftpConnection.Close();

			ls_userNumber = is_userNumber; 

			string ls_userDir;
			int li_len = ls_userNumber.Length;
			ls_userDir = "";
			// Takes the last two characters of the user number, so "1234" gives "34". A single
			// character is padded, so "7" gives "07", and an empty number gives "0".
			if(li_len > 1)
			{
				ls_userDir = ls_userNumber.Substring(li_len - 2, 2);
			}
			else
			{
				ls_userDir = "0" + ls_userNumber;
			}

			// ftp 로 놓고 온 서버에 연결
			ftpCtrl1 = new FtpCtrl.FtpCtrl();
			try
			{
				// Connects on port 21 with the credentials read above. A failure disposes the
				// control, sets the label and returns before any download.
				ftpCtrl1.ConnectToServer("http://www.dataserver.example", 21, ls_id, ls_pw);
			}
			catch (Exception ee)
			{
				string	ls_tmp = ee.Message;
				ftpCtrl1.Dispose();
				ftpCtrl1 = null;
				labelServerTime.Text = "FTP 연결에 문제가 있습니다.";
				return;
			}
			
			System.Collections.ArrayList lal_downLoadFile = new System.Collections.ArrayList();
			
			// 다운로드할 파일이름.확장자 형태로 삽입한다.
			ls_data = is_id + ".smv";
			// downloadFiles takes a list of plain "name.extension" entries; only the user's own
			// .smv file is requested here.
			lal_downLoadFile.Add(ls_data);

			try
			{
				// Downloads from the two-character folder on the server into the startup folder,
				// where the file is opened below.
				ftpCtrl1.downloadFiles("/home/mdbftp/" + ls_userDir + "/", ls_startPath + "\\", lal_downLoadFile);
			}
			catch (Exception ee)
			{
				string	ls_tmp = ee.Message;
				ftpCtrl1.Dispose();
				ftpCtrl1 = null;
				labelServerTime.Text = "전송된 파일이 없습니다.";
				return;
			}
			
			ftpCtrl1.Dispose();
			ftpCtrl1 = null;

			// 내려받은 <id>.smv 에서 마지막 전송 시간 읽기
			string ls_filename = ls_startPath + "\\" + is_id + ".smv";

			// Only the first line of the downloaded file is read; the reader and stream are closed
			// right after it.
			FileStream ifs = new FileStream(					ls_filename
				, FileMode.OpenOrCreate
				, FileAccess.Read);
			StreamReader sr = new StreamReader(ifs, Encoding.Default);
			
			// datetime|ismysql
			ls_data = sr.ReadLine();
			sr.Close();
			ifs.Close();

			// ReadLine returns null for an empty file. Replacing null with "" lets IndexOf run and
			// fall into the "no separator" branch.
			if(ls_data == null)
			{
				ls_data = "";
			}

			int		li_pos;
			li_pos			= ls_data.IndexOf("|");
			// A line without "|" is treated as a broken file. With "abc|1" the label shows "abc".
			if(li_pos < 0)
			{
				labelServerTime.Text = "전송 파일에 문제가 있습니다.";
				MessageBox.Show("고객 센터에 알려주십시오."
					, "알림"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Warning);
				return;
			}
			else
			{
				labelServerTime.Text = ls_data.Substring(0, li_pos);
			}
		}
		
		/// <summary>
		/// POSTs the parameter string as a form body and reads the reply in chunks of up to 256
		/// characters. "no_id" or "no_pw" shows a message and leaves is_userNumber unchanged. Any
		/// other chunk sets is_userNumber to its text before "#", and any exception shows a general
		/// failure message.
		/// </summary>
		private void requestWeb(string as_parameter)
		{
			// using System.Net 을 추가 해야 한다.
			WebResponse response = null;
			string	ls_url 				= "http://www.dataserver.example/getUserNumber.php";
			// These characters split the input during the copy loop below, and each one is
			// appended back, so the body equals the input.
			char[]  separators 			= new char[]{'?', '=', '&'};	// 문자셋중에 파라메터가 들어 있지 않은것.			
			byte[]	post_as_bytes		= null;
			int		i 					= 0;

			try
			{
				// url 에 대한 요청 객체를 생성한다.
				System.Net.WebRequest request =  System.Net.WebRequest.Create(ls_url);

				// post 로 request object 설정
			    request.Method 			= "POST";
 
				// 속성 설정 : Content type 
			    request.ContentType		= "application/x-www-form-urlencoded";
			    
				StringBuilder parameter = new StringBuilder();

				if(as_parameter != null)
				{
					// With "a=b&c" the pieces appended are "a", "=", "b", "&", "c", so the string
					// is copied through unchanged.
					while (i < as_parameter.Length)
					{
						int separator = as_parameter.IndexOfAny(separators, i);

						if (separator == -1)
						{
							parameter.Append(as_parameter.Substring(i, as_parameter.Length - i));
							break;
						}

						parameter.Append(as_parameter.Substring(i, separator - i));
						parameter.Append(as_parameter.Substring(separator, 1));
						i = separator + 1;
					}

					// The body is encoded with Encoding.Default, and ContentLength is set from
					// this byte count so the two agree.
					post_as_bytes		= Encoding.Default.GetBytes(parameter.ToString());

					// Content Length 설정
					request.ContentLength = post_as_bytes.Length;
					
					// Request Stream 에 데이터를 써서 server에 송신한다.
					Stream req_stream = request.GetRequestStream();
					
					// 파라메터 설정한다.
					req_stream.Write(post_as_bytes, 0, post_as_bytes.Length);
					req_stream.Close();
				}
				else
				{
					// A null parameter sends a POST with an empty body.
					request.ContentLength = 0;
				}
			    
				// response를 읽어서 stream 이 내용으로 한다.
			    response = request.GetResponse();
			    Stream resp_stream		= response.GetResponseStream();
				Encoding encode			= System.Text.Encoding.Default;
				
			    StreamReader resp_stmReader	= new StreamReader(resp_stream, encode);
				
				char []buff     		= new char[256];
				// The next chunk is read before the current one is checked. Each chunk is trimmed
				// and compared on its own, so a reply longer than 256 characters is handled piece
				// by piece.
				int count 				= resp_stmReader.Read( buff, 0, 256 );
				while (count > 0)
				{
				    String resp_text 	= new String(buff, 0, count);
				    count 				= resp_stmReader.Read(buff, 0, 256);
				    if(resp_text.Trim() == "no_id")
					{
						MessageBox.Show("존재하지 않는 ID 입니다." + "\r\n\r\n" + "다온 ID 를 확인해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
				    if(resp_text.Trim() == "no_pw")
				    {
						MessageBox.Show("암호가 틀렸습니다." + "\r\n\r\n" + "암호를 확인해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

						// 사용자번호#덧붙임내용
					string ls_tmp = resp_text.Trim();
					// With "1234#x" the user number becomes "1234". With no "#", IndexOf gives -1,
					// Substring throws and the catch shows the failure message, leaving
					// is_userNumber as it was.
					int i_tmp = ls_tmp.IndexOf("#");
					is_userNumber = ls_tmp.Substring(0, i_tmp);
				}
			    
				// 닫는다.
				resp_stream.Close();
			}
			catch(Exception ee)
			{
				string	ls_temp = ee.Message;
				MessageBox.Show("다온 서버에서 사용자 인증을 얻지 못했습니다." + "\r\n\r\n"
								+ "다온 홈페이지 관리중에 로그인으로 인한 일시적인 현상일수 있으며" + "\r\n\r\n"
								+ "사용자가 순간적으로 접속 요청을 많이 해서 일시적으로 그럴수 있는데" + "\r\n\r\n"
								+ "이런 경우는 잠시 후에 다시 접속을 해주시기 바랍니다. " + "\r\n\r\n"
								+ "또는 사용자 인터넷 환경에 문제가 있을 수 있습니다."
					, "알림"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Exclamation);
				// A failure only shows a message; Load sees the sentinel still in place and closes
				// the form.
				return;
			}
			finally
			{
				// response나 stream 을 닫지 않으면 exception이 발생하고 수행이 중단된다.
				// http 로 연결을 위해서 연 프로토콜을 닫지 않으면 exception이 발생해서 수행이 안된다.
				if(response != null) response.Close();
			}
			return;
		}
		// mouse drag
		private void FormDataRestore_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Stores client coordinates of the press. With no border, the client origin is the
			// window's top-left corner.
			ipt_desktopLocation = new Point(e.X, e.Y);
		}
		
		private void FormDataRestore_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Cursor at screen (500, 300) after a press at (40, 10) places the form at (460,
				// 290).
				int	li_x = (Control.MousePosition.X - ipt_desktopLocation.X);
				int	li_y = (Control.MousePosition.Y - ipt_desktopLocation.Y);
						
				this.SetDesktopLocation(li_x, li_y);
			}
		}

		// 화면 Close
		private void pictureBoxClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Asks for confirmation, checks that a backup date was chosen, then overwrites the live
		/// databases one file at a time.
		/// </summary>
		private void buttonHDDRestore_Click(object sender, System.EventArgs e)
		{
			// Only Yes and No are offered, so anything other than No goes on to the restore.
			if (MessageBox.Show(	"정말로 내 컴퓨터에 백업된 자료로 복원을 하시겠습니까 ?" + "\r\n\r" +
									"'예'를 선택하시면 현재 모든 자료가 백업된 자료로 대체됩니다."
									, "알림"
									, MessageBoxButtons.YesNo
									, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}
			string	ls_startPath	= Application.StartupPath;
			string	ls_backUpPath	= ls_startPath + "\\BackUp";

			string	ls_SourceDir ;		// backup dir

			// 백업된 유무 검사
			if(comboBoxHddTime.Items.Count == 0)
			{
				// Load leaves the list empty when BackUp has no subfolders.
				MessageBox.Show("백업되어있는 자료가 없습니다."
					, "알림"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Exclamation);
				return;
			}

			// 복원 시점 선택 유무 검사
			if(comboBoxHddTime.SelectedIndex < 0)
			{
				MessageBox.Show("복원 시점을 우선 선택해주십시오."
					, "알림"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Exclamation);
				return;
			}
			
			// 백업 디렉토리 목록 읽기
			string[]	ls_backUpDir	= Directory.GetDirectories(ls_backUpPath);
			
			// Turns the selected text back into the folder name: "1234 년 56 월 78 일" becomes
			// "12345678".
			ls_SourceDir = comboBoxHddTime.SelectedItem.ToString().Replace(" ", "").Replace("년", "").Replace("월", "").Replace("일", "");
			ls_SourceDir = ls_backUpPath + "\\" + ls_SourceDir;

			// A missing folder is created empty. The first File.Copy then finds no source file,
			// and its error message is shown.
			if(!System.IO.Directory.Exists(ls_SourceDir))
			{
				System.IO.Directory.CreateDirectory(ls_SourceDir);
			}

			try
			{
				// Copies overwrite the live files in a fixed order. Each failure returns at once,
				// so files copied earlier stay restored and later ones stay untouched.
				System.IO.File.Copy(ls_SourceDir + "\\lanrerelData.mdb"  ,  ls_startPath + "\\lanrerelData.mdb" , true);
			}
			catch(Exception ee)
			{
				string	ls_temp = ee.Message;
				MessageBox.Show("lanrerelData.mdb 를 복사하는데 문제가 발생했습니다." + "\r\n\r\n"
								+ "하드 디스크의 여유공간 또는 상태를 확인해주십시오." + "\r\n\r\n"
								+ "다른 문제가 없다면 고객센터에 꼭 알려주십시오."
					, "알림"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Warning);
				return;
			}
			try
			{
				// A failure here, for example, leaves lanrerelData.mdb already restored while the
				// remaining six files keep their current contents.
				System.IO.File.Copy(ls_SourceDir + "\\lanrerelLoan.mdb"  ,  ls_startPath + "\\lanrerelLoan.mdb" , true);
			}
			catch(Exception ee)
			{
				string	ls_temp = ee.Message;
				MessageBox.Show("lanrerelLoan.mdb 를 복사하는데 문제가 발생했습니다." + "\r\n\r\n"
								+ "하드 디스크의 여유공간 또는 상태를 확인해주십시오." + "\r\n\r\n"
								+ "다른 문제가 없다면 고객센터에 꼭 알려주십시오."
					, "알림"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Warning);
				return;
			}
			try
			{
				System.IO.File.Copy(ls_SourceDir + "\\soldaNixNote.mdb"  ,  ls_startPath + "\\soldaNixNote.mdb" , true);
			}
			catch(Exception ee)
			{
				string	ls_temp = ee.Message;
				MessageBox.Show("soldaNixNote.mdb 를 복사하는데 문제가 발생했습니다." + "\r\n\r\n"
								+ "하드 디스크의 여유공간 또는 상태를 확인해주십시오." + "\r\n\r\n"
								+ "다른 문제가 없다면 고객센터에 꼭 알려주십시오."
					, "알림"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Warning);
				return;
			}
			try
			{
				System.IO.File.Copy(ls_SourceDir + "\\lanrerel.mdb"  ,  ls_startPath + "\\lanrerel.mdb" , true);
			}
			catch(Exception ee)
			{
				string	ls_temp = ee.Message;
				MessageBox.Show("lanrerel.mdb 를 복사하는데 문제가 발생했습니다." + "\r\n\r\n"
								+ "하드 디스크의 여유공간 또는 상태를 확인해주십시오." + "\r\n\r\n"
								+ "다른 문제가 없다면 고객센터에 꼭 알려주십시오."
					, "알림"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Warning);
				return;
			}
			try
			{
				System.IO.File.Copy(ls_SourceDir + "\\lanrerelDiary.mdb"  ,  ls_startPath + "\\lanrerelDiary.mdb" , true);
			}
			catch(Exception ee)
			{
				string	ls_temp = ee.Message;
				MessageBox.Show("lanrerelDiary.mdb 를 복사하는데 문제가 발생했습니다." + "\r\n\r\n"
								+ "하드 디스크의 여유공간 또는 상태를 확인해주십시오." + "\r\n\r\n"
								+ "다른 문제가 없다면 고객센터에 꼭 알려주십시오."
					, "알림"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Warning);
				return;
			}
			try
			{
				System.IO.File.Copy(ls_SourceDir + "\\lanrerelCalendar.mdb"  ,  ls_startPath + "\\lanrerelCalendar.mdb" , true);
			}
			catch(Exception ee)
			{
				string	ls_temp = ee.Message;
				MessageBox.Show("lanrerelCalendar.mdb 를 복사하는데 문제가 발생했습니다." + "\r\n\r\n"
								+ "하드 디스크의 여유공간 또는 상태를 확인해주십시오." + "\r\n\r\n"
								+ "다른 문제가 없다면 고객센터에 꼭 알려주십시오."
					, "알림"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Warning);
				return;
			}
			try
			{
				System.IO.File.Copy(ls_SourceDir + "\\lanrerelBook.mdb"  ,  ls_startPath + "\\lanrerelBook.mdb" , true);
			}
			catch(Exception ee)
			{
				string	ls_temp = ee.Message;
				MessageBox.Show("lanrerelBook.mdb 를 복사하는데 문제가 발생했습니다." + "\r\n\r\n"
								+ "하드 디스크의 여유공간 또는 상태를 확인해주십시오." + "\r\n\r\n"
								+ "다른 문제가 없다면 고객센터에 꼭 알려주십시오."
					, "알림"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Warning);
				return;
			}
			try
			{
				System.IO.File.Copy(ls_SourceDir + "\\lanrerelPostIt.mdb"  ,  ls_startPath + "\\lanrerelPostIt.mdb" , true);
			}
			catch(Exception ee)
			{
				string	ls_temp = ee.Message;
				MessageBox.Show("lanrerelPostIt.mdb 를 복사하는데 문제가 발생했습니다." + "\r\n\r\n"
								+ "하드 디스크의 여유공간 또는 상태를 확인해주십시오." + "\r\n\r\n"
								+ "다른 문제가 없다면 고객센터에 꼭 알려주십시오."
					, "알림"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Warning);
				return;
			}

			// labelDataTime 출력			
			DateTime	ldt_lastModify	= System.IO.File.GetLastWriteTime(System.Windows.Forms.Application.StartupPath + "\\lanrerelData.mdb");
			// Shows the last-write time of the lanrerelData.mdb file now in place, in short date
			// and time form.
			labelDataTime.Text		= ldt_lastModify.ToShortDateString() + " " + ldt_lastModify.ToShortTimeString();

			MessageBox.Show("내 컴퓨터에 백업된 자료로 복원이 완료되었습니다."
				, "알림"
				, MessageBoxButtons.OK
				, MessageBoxIcon.Warning);
		}
		private void buttonRestore_Click(object sender, System.EventArgs e)
		{
			// No restore happens here; the message only tells the user to restore from the server
			// through the login screen.
			MessageBox.Show("보안을 위해 서버에서의 자료 복원은 로그인후에 진행됩니다." + "\r\n\r\n" +
							"로그인 화면에서 '서버에서 내려받기' 에 체크후 '로그인' 을 클릭하시면 전송이 시작됩니다."
				, "알림"
				, MessageBoxButtons.OK
				, MessageBoxIcon.Warning);
			return;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// The help window opens only when getRead on the new instance returns true.
			FormShowHelpMemo details = new FormShowHelpMemo(11);
			if (details.getRead())
				details.ShowDialog();
		}
	}
}
