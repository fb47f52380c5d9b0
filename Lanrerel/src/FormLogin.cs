/*
 * Implements a borderless login window that checks an ID and password against a web endpoint,
 * records the result in local Jet databases and, depending on the chosen data source, replaces
 * local database files with copies from a removable drive or an FTP server before closing. A login
 * runs through labelLogin_Click (or Enter) into runTypeCheck, userLoginClick, requestWeb and
 * userLogin, and userLogin then calls setOwner, the drive copy and downloadMDB in that order. Form
 * fields carry state between these steps: requestWeb fills is_code, is_userNumber and
 * is_userClass, downloadMDB reads is_userNumber and is_userID, and ib_serverChk reports a failed
 * download back to userLogin. FormLogin_Load runs first; it adds missing columns, prefills saved
 * credentials, may log in automatically and shows the last-modified times of the local and
 * removable-drive data. Other code reads the outcome through checkLogin and the getter methods.
 */
namespace Lanrerel
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.OleDb;
	using System.Diagnostics;
	using System.IO;
	using System.Net;
	using System.Text;
	using System.Runtime.InteropServices;
	using System.Reflection;
	using System.Threading;

	/// <summary>
	/// Uses two Jet connections: oleDbConnection1 to lanrerel.mdb for the lanrerelUser table, and
	/// oleDbConnection2 to lanrerelData.mdb for lanrerelSetupTable and noteDetail. Each step opens
	/// its connection only if its State text is "Closed" and closes it afterwards. oleDbCommand1 is
	/// replaced by every statement and disposed after use, so the field only ever holds the latest
	/// command.
	/// </summary>
	public class FormLogin : System.Windows.Forms.Form
	{
		#region "변수 선언 영역" -----------------------------------------------------------
		/// <summary>
		/// When checked at login, the typed password is stored in lanrerelUser.userPassword and
		/// autoPassword is set to 'Y'; FormLogin_Load then refills both boxes from the table on the
		/// next start.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox1;
		private string is_userName = "";
		private string is_lastLogin = "";
		/// <summary>
		/// Filled by requestWeb or requestServerDateTime from the text between ':' and '#' in the
		/// server reply; its last two characters choose the FTP folder.
		/// </summary>
		private string is_userNumber = "";
		/// <summary>
		/// Copied from textBoxID just before requestWeb is called; downloadMDB uses it untrimmed to
		/// build the .smv index name and the per-file names on the server.
		/// </summary>
		private string is_userID = "";
		/// <summary>
		/// Set to true by userLogin once the lastLogin update has run, and reset to false when
		/// ownership is declined or a server download is incomplete; checkLogin exposes it.
		/// </summary>
		private bool ib_loginChk = false;
		/// <summary>
		/// Set by FormLogin_Load when the stored autoLogin value is "1". It makes userLogin run the
		/// removable-drive search even when radioButtonUSB is not selected, and it suppresses the
		/// "no drive found" message.
		/// </summary>
		private bool ib_autoLogin = false;
		/// <summary>
		/// Holds the text between the two-character class prefix and ':' of the login reply;
		/// getCode returns it.
		/// </summary>
		private string is_code = "";
		/// <summary>
		/// Holds 'B' or 'P', taken from the reply prefix. requestWeb writes 'B' before testing the
		/// prefix, so a reply with another prefix leaves 'B' here while the login still fails.
		/// </summary>
		private string is_userClass = "";
		/// <summary>
		/// Copy of lanrerelSetupTable.startFlag read in FormLogin_Load, or 0 if that read fails. A
		/// value of 1 makes the USB and server radio handlers ask for confirmation before local
		/// data would be replaced.
		/// </summary>
		private int ii_startFlag=0;
		/// <summary>
		/// Cleared at the start of downloadMDB and set when any listed file is missing after the
		/// download, which tells userLogin to stop without closing the form.
		/// </summary>
		private bool ib_serverChk = false;
		/// <summary>
		/// Client-area point where the left button went down; FormLogin_MouseMove uses it to keep
		/// that point under the pointer while the window is dragged.
		/// </summary>
		private System.Drawing.Point ipt_mousePoint;
		/// <summary>
		/// Set when lanrerelUser has no ownerID at login time, so that userLogin calls setOwner to
		/// offer the typed ID as owner. Nothing in this form resets it to false.
		/// </summary>
		private bool ib_setOwner = false;

		/// <summary>
		/// Set to 1 by userLogin after the lastLogin update and returned by getUserClass2; it is 0
		/// before that.
		/// </summary>
		private int ii_userClass = 0;
		
		#endregion ------------------------------------------------------------------------

		/// <summary>
		/// Connection to lanrerel.mdb; the constructor replaces the designer's relative Data Source
		/// with a full path.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.TextBox textBoxID;
		private System.Windows.Forms.TextBox textBoxPw;
		private System.Windows.Forms.Label labelLogin;
		private System.Windows.Forms.Label labelClose;
		private System.Windows.Forms.Label labelHomepage;
		private System.Windows.Forms.CheckBox checkBoxFTP;
		private System.Windows.Forms.Label labelFTP;
		private System.Windows.Forms.Label labelMember;
		private System.Windows.Forms.Label labelDateRestore;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Connection to lanrerelData.mdb, used for startFlag and for the noteDetail count in
		/// runTypeCheck.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Windows.Forms.RadioButton radioButtonRunType;
		private System.Windows.Forms.RadioButton radioButtonRunType2;
		/// <summary>
		/// FTP control used by downloadMDB and requestServerDateTime; it is hidden except during
		/// the second download pass, when it overlays the input area as a progress display.
		/// </summary>
		private FtpCtrl.FtpCtrl ftpCtrl1;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.Label labelDateHDD;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton radioButtonHDD;
		private System.Windows.Forms.RadioButton radioButtonUSB;
		private System.Windows.Forms.RadioButton radioButtonServer;
		private System.Windows.Forms.Label labelDateUSB;
		private System.Windows.Forms.Label labelDateServer;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;


		/// <summary>
		/// InitializeComponent must run first, because it creates both connections and gives them
		/// relative connection strings that are overwritten at the end of this constructor.
		/// </summary>
		public FormLogin()
		{
			InitializeComponent ();
			// Uses the same key as the designer: pixels of color (0,64,128) are drawn see-through,
			// which gives the borderless window the outline of its background image.
			this.TransparencyKey = Color.FromArgb(0,64,128);
			string ls_tmp = Application.StartupPath;

			string[] lstr_drives = Directory.GetLogicalDrives();
			
			bool lb_find = false;
			// Turns off font-based scaling, so controls keep their designer pixel positions
			// whatever the system font is.
			this.AutoScale = false;
			// With ls_tmp fixed to "C", the first branch runs, and both databases are opened from
			// the application's startup folder.
			ls_tmp = "C";

			if ( ls_tmp == "C" )
			{
				ls_tmp = Application.StartupPath;
			}
			else
			{
				for(int i=0; i < lstr_drives.Length; i++)
				{
					ls_tmp = lstr_drives[i];
					if ( lstr_drives[i].StartsWith("A") || lstr_drives[i].StartsWith("B") || lstr_drives[i].StartsWith("C")  )
					{
					}
					else
					{
						if ( File.Exists(ls_tmp + "\\lanrerelMDB\\lanrerel.mdb") )
						{
							lb_find = true;
							i = 100;
							ls_tmp = ls_tmp + "\\lanrerelMDB"; 
						}
					}
				}
				
				if ( !lb_find )
				{
					MessageBox.Show("유리트가 이동형 저장 매체에 저장 하는 방식으로 설정되어있는데\r\n\r\n현재 컴퓨터에 유리트의 자료가 보관된 이동형 저장 매체가 인식되어있지않습니다.\r\n\r\n이동형 저장 매체를 확인후 다시 실행해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.Close();
				}
			}			
			
			// Both strings put ls_tmp in front of the file name. Share Deny None lets other
			// connections open the same file at the same time. Only lanrerel.mdb is opened with a
			// database password.
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_tmp + "\\lanrerel.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Database Password = DB_PASSWORD; Jet OLEDB:Global Bulk Transactions=1";
			this.oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_tmp + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin; Jet OLEDB:Global Bulk Transactions=1";


		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components only holds designer items created with it, such as toolTip1; the base
			// class disposes the controls.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormLogin));
      this.textBoxID = new System.Windows.Forms.TextBox();
      this.textBoxPw = new System.Windows.Forms.TextBox();
      this.checkBox1 = new System.Windows.Forms.CheckBox();
      this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
      this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
      this.labelLogin = new System.Windows.Forms.Label();
      this.labelClose = new System.Windows.Forms.Label();
      this.labelHomepage = new System.Windows.Forms.Label();
      this.checkBoxFTP = new System.Windows.Forms.CheckBox();
      this.labelFTP = new System.Windows.Forms.Label();
      this.labelMember = new System.Windows.Forms.Label();
      this.labelDateRestore = new System.Windows.Forms.Label();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.checkBox2 = new System.Windows.Forms.CheckBox();
      this.checkBox3 = new System.Windows.Forms.CheckBox();
      this.labelDateHDD = new System.Windows.Forms.Label();
      this.radioButtonHDD = new System.Windows.Forms.RadioButton();
      this.radioButtonUSB = new System.Windows.Forms.RadioButton();
      this.radioButtonServer = new System.Windows.Forms.RadioButton();
      this.labelDateUSB = new System.Windows.Forms.Label();
      this.labelDateServer = new System.Windows.Forms.Label();
      this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
      this.radioButtonRunType = new System.Windows.Forms.RadioButton();
      this.radioButtonRunType2 = new System.Windows.Forms.RadioButton();
      this.ftpCtrl1 = new FtpCtrl.FtpCtrl();
      this.panel1 = new System.Windows.Forms.Panel();
      // Layout is suspended while controls are configured and resumed at the end, so the form lays
      // out once instead of after every property change.
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // textBoxID
      // 
      this.textBoxID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.textBoxID.Location = new System.Drawing.Point(86, 142);
      this.textBoxID.Name = "textBoxID";
      this.textBoxID.Size = new System.Drawing.Size(161, 21);
      this.textBoxID.TabIndex = 1;
      this.textBoxID.Text = "";
      // Enter in either text box starts a login through the KeyDown handlers.
      this.textBoxID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxID_KeyDown);
      this.textBoxID.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxID_KeyUp);
      // 
      // textBoxPw
      // 
      this.textBoxPw.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.textBoxPw.Location = new System.Drawing.Point(86, 164);
      this.textBoxPw.Name = "textBoxPw";
      this.textBoxPw.PasswordChar = '*';
      this.textBoxPw.Size = new System.Drawing.Size(161, 21);
      this.textBoxPw.TabIndex = 2;
      this.textBoxPw.Text = "";
      this.textBoxPw.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPw_KeyDown);
      this.textBoxPw.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxPw_KeyUp);
      // 
      // checkBox1
      // 
      this.checkBox1.BackColor = System.Drawing.Color.Transparent;
      this.checkBox1.Location = new System.Drawing.Point(86, 199);
      this.checkBox1.Name = "checkBox1";
      this.checkBox1.Size = new System.Drawing.Size(84, 18);
      this.checkBox1.TabIndex = 10;
      this.checkBox1.Text = "암호 저장";
      this.toolTip1.SetToolTip(this.checkBox1, "아이디와 비밀번호를 저장해둡니다");
      // 
      // oleDbConnection1
      // 
      this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database" +
        " Locking Mode=1;Data Source=\"lanrerel.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Ty" +
        "pe=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP" +
        "=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Witho" +
        "ut Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System" +
        " Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin;Jet OL" +
        "EDB:Database Password = DB_PASSWORD; Jet OLEDB:Global Bulk Transactions=1";
      // 
      // labelLogin
      // 
      this.labelLogin.BackColor = System.Drawing.Color.Transparent;
      this.labelLogin.Cursor = System.Windows.Forms.Cursors.Hand;
      this.labelLogin.Location = new System.Drawing.Point(258, 141);
      this.labelLogin.Name = "labelLogin";
      this.labelLogin.Size = new System.Drawing.Size(80, 44);
      this.labelLogin.TabIndex = 11;
      this.toolTip1.SetToolTip(this.labelLogin, "유리트 로그인을 합니다");
      // A transparent label over the background image serves as the login button; clicking it goes
      // through runTypeCheck before userLoginClick.
      this.labelLogin.Click += new System.EventHandler(this.labelLogin_Click);
      // 
      // labelClose
      // 
      this.labelClose.BackColor = System.Drawing.Color.Transparent;
      this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
      this.labelClose.Location = new System.Drawing.Point(372, 4);
      this.labelClose.Name = "labelClose";
      this.labelClose.Size = new System.Drawing.Size(20, 20);
      this.labelClose.TabIndex = 12;
      this.toolTip1.SetToolTip(this.labelClose, "로그인 화면을 닫습니다");
      this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
      // 
      // labelHomepage
      // 
      this.labelHomepage.BackColor = System.Drawing.Color.Transparent;
      this.labelHomepage.Cursor = System.Windows.Forms.Cursors.Hand;
      this.labelHomepage.Location = new System.Drawing.Point(58, 4);
      this.labelHomepage.Name = "labelHomepage";
      this.labelHomepage.Size = new System.Drawing.Size(282, 111);
      this.labelHomepage.TabIndex = 14;
      this.toolTip1.SetToolTip(this.labelHomepage, "유리트 홈페이지로 이동합니다");
      this.labelHomepage.Click += new System.EventHandler(this.labelHomepage_Click);
      // 
      // checkBoxFTP
      // 
      this.checkBoxFTP.BackColor = System.Drawing.Color.Transparent;
      this.checkBoxFTP.ForeColor = System.Drawing.Color.DimGray;
      this.checkBoxFTP.Location = new System.Drawing.Point(560, 241);
      this.checkBoxFTP.Name = "checkBoxFTP";
      this.checkBoxFTP.Size = new System.Drawing.Size(151, 18);
      this.checkBoxFTP.TabIndex = 15;
      this.checkBoxFTP.Text = "서어베 전송해둔 자료 사용";
      this.toolTip1.SetToolTip(this.checkBoxFTP, "서버에 올려둔 자료를 로그인시에 내려받을 수 있습니다");
      // 
      // labelFTP
      // 
      this.labelFTP.BackColor = System.Drawing.Color.Lavender;
      this.labelFTP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.labelFTP.Location = new System.Drawing.Point(56, 131);
      this.labelFTP.Name = "labelFTP";
      this.labelFTP.Size = new System.Drawing.Size(278, 94);
      this.labelFTP.TabIndex = 16;
      this.labelFTP.Text = "서버에서 자료를 내려받는 중입니다.";
      this.labelFTP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // Hidden until downloadMDB shows it as a status banner; userLogin hides it again when a
      // download is incomplete.
      this.labelFTP.Visible = false;
      // 
      // labelMember
      // 
      this.labelMember.BackColor = System.Drawing.Color.Transparent;
      this.labelMember.Cursor = System.Windows.Forms.Cursors.Hand;
      this.labelMember.Location = new System.Drawing.Point(190, 196);
      this.labelMember.Name = "labelMember";
      this.labelMember.Size = new System.Drawing.Size(60, 23);
      this.labelMember.TabIndex = 18;
      this.toolTip1.SetToolTip(this.labelMember, "유리트 회원 가입 페이지로 이동합니다");
      this.labelMember.Click += new System.EventHandler(this.labelMember_Click);
      // 
      // labelDateRestore
      // 
      this.labelDateRestore.BackColor = System.Drawing.Color.Transparent;
      this.labelDateRestore.Cursor = System.Windows.Forms.Cursors.Hand;
      this.labelDateRestore.Location = new System.Drawing.Point(254, 197);
      this.labelDateRestore.Name = "labelDateRestore";
      this.labelDateRestore.Size = new System.Drawing.Size(79, 21);
      this.labelDateRestore.TabIndex = 19;
      this.toolTip1.SetToolTip(this.labelDateRestore, "백업해둔 자료의 현황을 살펴보고 복원을 합니다");
      this.labelDateRestore.Click += new System.EventHandler(this.labelDateRestore_Click);
      // 
      // toolTip1
      // 
      this.toolTip1.AutoPopDelay = 5000;
      this.toolTip1.InitialDelay = 10;
      this.toolTip1.ReshowDelay = 100;
      // 
      // checkBox2
      // 
      this.checkBox2.BackColor = System.Drawing.Color.Transparent;
      this.checkBox2.Location = new System.Drawing.Point(552, 214);
      this.checkBox2.Name = "checkBox2";
      this.checkBox2.Size = new System.Drawing.Size(141, 18);
      this.checkBox2.TabIndex = 27;
      this.checkBox2.Text = "내 컴퓨터 자료 사용";
      this.toolTip1.SetToolTip(this.checkBox2, "아이디와 비밀번호를 저장해둡니다");
      // 
      // checkBox3
      // 
      this.checkBox3.BackColor = System.Drawing.Color.Transparent;
      this.checkBox3.Location = new System.Drawing.Point(454, 239);
      this.checkBox3.Name = "checkBox3";
      this.checkBox3.Size = new System.Drawing.Size(150, 18);
      this.checkBox3.TabIndex = 28;
      this.checkBox3.Text = "USB 메모리 자료 사용";
      this.toolTip1.SetToolTip(this.checkBox3, "아이디와 비밀번호를 저장해둡니다");
      // 
      // labelDateHDD
      // 
      this.labelDateHDD.Location = new System.Drawing.Point(120, 16);
      this.labelDateHDD.Name = "labelDateHDD";
      this.labelDateHDD.Size = new System.Drawing.Size(157, 14);
      this.labelDateHDD.TabIndex = 30;
      this.toolTip1.SetToolTip(this.labelDateHDD, "내 컴퓨터의 자료에 가장 마지막으로 접근된 시간입니다");
      // 
      // radioButtonHDD
      // 
      this.radioButtonHDD.Checked = true;
      this.radioButtonHDD.Location = new System.Drawing.Point(2, 11);
      this.radioButtonHDD.Name = "radioButtonHDD";
      this.radioButtonHDD.Size = new System.Drawing.Size(119, 24);
      this.radioButtonHDD.TabIndex = 0;
      this.radioButtonHDD.TabStop = true;
      this.radioButtonHDD.Text = "내 컴퓨터의 자료";
      this.toolTip1.SetToolTip(this.radioButtonHDD, "내 컴퓨터의 자료를 사용하여 가계부를 관리합니다");
      // 
      // radioButtonUSB
      // 
      this.radioButtonUSB.Location = new System.Drawing.Point(2, 32);
      this.radioButtonUSB.Name = "radioButtonUSB";
      this.radioButtonUSB.Size = new System.Drawing.Size(121, 24);
      this.radioButtonUSB.TabIndex = 1;
      this.radioButtonUSB.Text = "USB 메모리 자료";
      this.toolTip1.SetToolTip(this.radioButtonUSB, "USB 메모리에 저장해둔 자료를 사용하여 가계부를 관리합니다.");
      // Only the USB and Server choices have handlers; they may switch the choice back to HDD when
      // ii_startFlag is 1.
      this.radioButtonUSB.CheckedChanged += new System.EventHandler(this.radioButtonUSB_CheckedChanged);
      // 
      // radioButtonServer
      // 
      this.radioButtonServer.Location = new System.Drawing.Point(2, 51);
      this.radioButtonServer.Name = "radioButtonServer";
      this.radioButtonServer.Size = new System.Drawing.Size(119, 24);
      this.radioButtonServer.TabIndex = 2;
      this.radioButtonServer.Text = "서버 전송된 자료";
      this.toolTip1.SetToolTip(this.radioButtonServer, "서버에 올려둔 자료를 내려받아 가계부를 관리합니다");
      this.radioButtonServer.CheckedChanged += new System.EventHandler(this.radioButtonServer_CheckedChanged);
      // 
      // labelDateUSB
      // 
      this.labelDateUSB.Location = new System.Drawing.Point(120, 36);
      this.labelDateUSB.Name = "labelDateUSB";
      this.labelDateUSB.Size = new System.Drawing.Size(157, 14);
      this.labelDateUSB.TabIndex = 31;
      this.toolTip1.SetToolTip(this.labelDateUSB, "자료가 USB 메모리에 가장 최근에 복사된 시간입니다");
      // 
      // labelDateServer
      // 
      this.labelDateServer.Cursor = System.Windows.Forms.Cursors.Hand;
      this.labelDateServer.Location = new System.Drawing.Point(120, 55);
      this.labelDateServer.Name = "labelDateServer";
      this.labelDateServer.Size = new System.Drawing.Size(157, 23);
      this.labelDateServer.TabIndex = 32;
      // The server time is fetched only on click, through requestServerDateTime, which needs an ID
      // in textBoxID.
      this.labelDateServer.Text = "(클릭시 서버 시간 확인)";
      this.toolTip1.SetToolTip(this.labelDateServer, "서버로 자료를 전송 완료한 시간입니다");
      this.labelDateServer.Click += new System.EventHandler(this.labelDateServer_Click);
      // 
      // oleDbConnection2
      // 
      this.oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database" +
        " Locking Mode=1;Data Source=\"lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine" +
        " Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:" +
        "SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Wit" +
        "hout Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create Syst" +
        "em Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin; Jet " +
        "OLEDB:Global Bulk Transactions=1";
      // 
      // radioButtonRunType
      // 
      this.radioButtonRunType.BackColor = System.Drawing.Color.Transparent;
      // The two run-type buttons sit directly on the form, so they form one exclusive pair,
      // separate from the three data-source buttons in panel1; getRunType reports the first one.
      this.radioButtonRunType.Checked = true;
      this.radioButtonRunType.Location = new System.Drawing.Point(212, 374);
      this.radioButtonRunType.Name = "radioButtonRunType";
      this.radioButtonRunType.Size = new System.Drawing.Size(43, 18);
      this.radioButtonRunType.TabIndex = 24;
      this.radioButtonRunType.TabStop = true;
      // 
      // radioButtonRunType2
      // 
      this.radioButtonRunType2.BackColor = System.Drawing.Color.Transparent;
      this.radioButtonRunType2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
      this.radioButtonRunType2.ForeColor = System.Drawing.Color.Black;
      this.radioButtonRunType2.Location = new System.Drawing.Point(268, 374);
      this.radioButtonRunType2.Name = "radioButtonRunType2";
      this.radioButtonRunType2.Size = new System.Drawing.Size(76, 18);
      this.radioButtonRunType2.TabIndex = 25;
      // 
      // ftpCtrl1
      // 
      this.ftpCtrl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ftpCtrl1.BackgroundImage")));
      this.ftpCtrl1.Location = new System.Drawing.Point(63, 137);
      this.ftpCtrl1.Name = "ftpCtrl1";
      this.ftpCtrl1.Size = new System.Drawing.Size(264, 81);
      this.ftpCtrl1.TabIndex = 26;
      this.ftpCtrl1.Visible = false;
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.Transparent;
      // Placing the three data-source radio buttons in panel1 makes them exclusive only among
      // themselves.
      this.panel1.Controls.Add(this.labelDateServer);
      this.panel1.Controls.Add(this.labelDateUSB);
      this.panel1.Controls.Add(this.labelDateHDD);
      this.panel1.Controls.Add(this.radioButtonServer);
      this.panel1.Controls.Add(this.radioButtonUSB);
      this.panel1.Controls.Add(this.radioButtonHDD);
      this.panel1.Location = new System.Drawing.Point(62, 233);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(282, 86);
      this.panel1.TabIndex = 31;
      // 
      // FormLogin
      // 
      this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(224)), ((System.Byte)(232)));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.ClientSize = new System.Drawing.Size(391, 344);
      // Controls added earlier sit higher in z-order, so ftpCtrl1 and labelFTP cover the text
      // boxes and login label when they are made visible.
      this.Controls.Add(this.ftpCtrl1);
      this.Controls.Add(this.labelFTP);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.checkBox3);
      this.Controls.Add(this.checkBox2);
      this.Controls.Add(this.radioButtonRunType2);
      this.Controls.Add(this.radioButtonRunType);
      this.Controls.Add(this.textBoxPw);
      this.Controls.Add(this.textBoxID);
      this.Controls.Add(this.labelDateRestore);
      this.Controls.Add(this.labelMember);
      this.Controls.Add(this.checkBoxFTP);
      this.Controls.Add(this.labelHomepage);
      this.Controls.Add(this.labelClose);
      this.Controls.Add(this.labelLogin);
      this.Controls.Add(this.checkBox1);
      // The form has no border or title bar, so the MouseDown and MouseMove handlers wired below
      // are what let the user move it.
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "FormLogin";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "유리트 로그인";
      this.TransparencyKey = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(128)));
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormLogin_MouseDown);
      this.Closing += new System.ComponentModel.CancelEventHandler(this.FormLogin_Closing);
      this.Load += new System.EventHandler(this.FormLogin_Load);
      this.Activated += new System.EventHandler(this.FormLogin_Activated);
      this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormLogin_MouseMove);
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);

		}
		#endregion

		private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{

		}

		/// <summary>
		/// Returns the code that requestWeb parsed; it stays empty until a reply has been parsed.
		/// </summary>
		public string getCode()
		{
			return is_code;

		}
		private void button2_Click(object sender, System.EventArgs e)
		{
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
		
		}
		/// <summary>
		/// 유리트 사용자 이름을 넘겨주는 것
		/// </summary>
		/// <returns> DB 에 저장는 유리트 사용자 이름 </returns>
		public string getUserName()
		{
			return is_userName;
		}
		/// <summary>
		/// 유리트 사용자 번호를 넘겨주는 것
		/// </summary>
		/// <returns> 유리트 사용자 번호 </returns>
		public string getUserNumber()
		{
			return is_userNumber;
		}

		/// <summary>
		/// 마지막으로 로그인한 시간을 넘겨주는 것
		/// </summary>
		/// <returns> 마지막 로그인 시간</returns>
		public string getLastLogin()
		{
			return is_lastLogin;
		}
		/// <summary>
		/// 사용자 ID 를 넘겨주는 것
		/// </summary>
		/// <returns> 사용자 ID </returns>
		public string getUserID()
		{
			return is_userID;
		}

		/// <summary>
		/// 사용자 비밀번호를 넘겨주는 것
		/// </summary>
		/// <returns> 사용자 비밀번호 </returns>
		public string getUserPW()
		{
			// Reads the text box directly, trimmed, rather than a stored copy, so the result
			// reflects whatever is typed at the time of the call.
			return this.textBoxPw.Text.Trim();
		}

		public int getUserClass2()
		{
			return ii_userClass;
		}

		public bool checkLogin()
		{
			return ib_loginChk;
		}

		/// <summary>
		/// Finishes a login that requestWeb has accepted. It stamps lastLogin, makes sure the
		/// serverFTP column exists, optionally claims ownership, then pulls data from a removable
		/// drive and/or the server before closing the form. It returns early, with the form open
		/// and ib_loginChk false, when ownership is declined or a server file is missing.
		/// </summary>
		private void userLogin()
		{
			// State is compared as text, and only a Closed connection is opened, so a connection
			// that is already open is reused.
			if ( this.oleDbConnection1.State.ToString() == "Closed" )
			{
				this.oleDbConnection1.Open();
			}

			string ls_sql = null;
			// There is no WHERE clause, so every row of lanrerelUser gets the time; every query in
			// this form treats the table as holding the single local account.
			ls_sql = " update lanrerelUser " +
					 "		set lastLogin = @lastLogin ";

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			// The value is the current date and time as text in the system's short date and time
			// formats. Jet binds parameters by position, so the name is only a label.
			this.oleDbCommand1.Parameters.Add("@lastLogin", DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
			this.oleDbCommand1.ExecuteNonQuery();
			
			ii_userClass = 1;
			
			this.oleDbCommand1.Dispose();
			this.ib_loginChk = true;

			// count(serverFTP) fails when the column does not exist. The catch maps that failure
			// to "0", the same result as a column with no non-null values.
			ls_sql = " select " +
				" 		count (serverFTP) " +
				"	from " +
				"		lanrerelUser ";

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			string memLevel = "";
			try
			{
				memLevel = this.oleDbCommand1.ExecuteScalar().ToString().Trim();
			}
			catch(Exception lo_e)
			{
				string error = lo_e.Message;
				memLevel = "0";
			}
			this.oleDbCommand1.Dispose();
			// For "0" or an empty result, the user is told that the current checkbox state will be
			// saved. The column is then added with default 'Y' and set from checkBoxFTP.
			if ( memLevel == "0" || memLevel == "" )
			{
				string memString = "[서버에서 내려받기] 체크를 최초로 지정합니다.\r\n\r\n";
				if ( this.checkBoxFTP.Checked ) memString += "현재 방식은 체크된 상태입니다.\r\n" ;
				else memString += "현재 방식은 체크되어있지 않은 상태입니다.\r\n" ;
				memString += "현재 체크된 방식을 저장후 계속 진행하겠습니다.\r\n\r\n" ;

				memString += "[서버에서 내려받기] 를 체크하시려면 다음 로그인시에 설정해주십시오.\r\n" ;
				memString += "[자동 로그인] 을 사용하시는 분들은 [환경설정] 에서\r\n" ;
				memString += "자동 로그인을 해제후 다시 로그인하셔서 체크해주시기 바랍니다." ;

				MessageBox.Show(memString, "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				ls_sql = " alter " +
				" 		table lanrerelUser " +
				"	add " +
				"		serverFTP varchar (1) default 'Y'";
				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
				this.oleDbCommand1.ExecuteNonQuery();
				this.oleDbCommand1.Dispose();

				ls_sql = " update " +
				" 		lanrerelUser " +
				"	set " ;
				if ( this.checkBoxFTP.Checked )
				{
					ls_sql += "		serverFTP = 'Y'" ;
				}
				else
				{
					ls_sql += "		serverFTP = 'N'" ;
				}

				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
				this.oleDbCommand1.ExecuteNonQuery();
				this.oleDbCommand1.Dispose();
			}
			oleDbConnection1.Close();
			if ( ib_loginChk )
			{
				// setOwner runs before any data is copied, so declining ownership leaves local
				// files untouched and keeps the form open.
				if ( ib_setOwner )
				{
					if ( !this.setOwner() )
					{
						ib_loginChk = false;
						return;
					}
				}

				// The drive search also runs for automatic logins, where no radio button was
				// chosen by hand.
				if ( this.radioButtonUSB.Checked || ib_autoLogin )
				{
					// li_retry is declared outside the drive loop, so its count carries over from
					// one drive to the next.
					int li_retry = 0;
					// USB 의 파일들을 먼저 updateFile 에 모두 받은 뒤에 컴퓨터의 자료를 바꿉니다 (중간에 실패하면 컴퓨터의 자료는 그대로)
					string ls_lanrerelDataPath = Application.StartupPath + "\\updateFile";
					string[] lstr_drives = Directory.GetLogicalDrives();

					string ls_checkPath = "";
					string ls_usbData = "";
					string ls_error = "";
					bool lb_copyok = false;

					// Every drive that has a LanrerelData folder is offered in turn, each with its
					// own Yes/No prompt.
					for(int i=0; i < lstr_drives.Length; i++)
					{
						ls_checkPath = lstr_drives[i];
						if( Directory.Exists(ls_checkPath + "\\LanrerelData") )
						{
							if ( MessageBox.Show(ls_checkPath.Replace(":\\", ":") + "\\LanrerelData 에서 유리트 자료가 보관된 폴더를 발견하였습니다.\r\n\r\n해당 위치에서 자료를 불러와서 사용하시겠습니까 ?\r\n\r\n[아니오] 를 하시면 컴퓨터의 자료를 사용합니다.", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes )
							{
								ls_usbData = ls_checkPath + "\\LanrerelData";

								// Allows up to six attempts; a success sets li_retry to 10 to
								// leave the loop. Each attempt deletes and recreates updateFile
								// first, so a partial copy from a failed attempt is discarded.
								while ( li_retry < 6 )
								{
									li_retry++;
									try
									{		  
										if ( Directory.Exists ( ls_lanrerelDataPath ) ) Directory.Delete ( ls_lanrerelDataPath, true );
										Directory.CreateDirectory ( ls_lanrerelDataPath );
										// These files must exist on the drive: a missing one
										// throws, ends the attempt and records its message in
										// ls_error. Only lanrerelBankData.mdb is optional.
										File.Copy ( ls_usbData + "\\lanrerelData.mdb", ls_lanrerelDataPath + "\\lanrerelData.mdb", true);
										File.Copy ( ls_usbData + "\\lanrerelLoan.mdb", ls_lanrerelDataPath + "\\lanrerelLoan.mdb", true);

										if ( File.Exists ( ls_usbData + "\\lanrerelBankData.mdb") )
										{
											File.Copy ( ls_usbData + "\\lanrerelBankData.mdb", ls_lanrerelDataPath + "\\lanrerelBankData.mdb", true);
										}

										File.Copy ( ls_usbData + "\\soldaNixNote.mdb", ls_lanrerelDataPath + "\\soldaNixNote.mdb", true);
										File.Copy ( ls_usbData + "\\lanrerel.mdb", ls_lanrerelDataPath + "\\lanrerel.mdb", true);
										File.Copy ( ls_usbData + "\\lanrerelDiary.mdb", ls_lanrerelDataPath + "\\lanrerelDiary.mdb", true);
										File.Copy ( ls_usbData + "\\lanrerelCalendar.mdb", ls_lanrerelDataPath + "\\lanrerelCalendar.mdb", true);
										File.Copy ( ls_usbData + "\\lanrerelBook.mdb", ls_lanrerelDataPath + "\\lanrerelBook.mdb", true);
										File.Copy ( ls_usbData + "\\lanrerelPostIt.mdb", ls_lanrerelDataPath + "\\lanrerelPostIt.mdb", true);
										File.Copy ( ls_usbData + "\\lanrerelKart.mdb", ls_lanrerelDataPath + "\\lanrerelKart.mdb", true);
										// Files are copied over the startup folder only after all
										// required files have reached updateFile; existing files
										// are overwritten.
										foreach ( string ls_file in Directory.GetFiles ( ls_lanrerelDataPath ) )
										{
											File.Copy ( ls_file, Application.StartupPath + "\\" + Path.GetFileName ( ls_file ), true);
										}

										lb_copyok = true;
										li_retry = 10;
									}
									catch(Exception lo_e)
									{
										ls_error = lo_e.Message;
									}
								}
							}
						}
					}

					// If a drive was accepted but no attempt succeeded, the last error is shown.
					// If no drive was accepted, a general notice is shown unless the login is
					// automatic. In both cases the computer's files stay as they were.
					if ( ! lb_copyok && ls_usbData != "" )
					{
						MessageBox.Show(ls_usbData + " 의 자료를 불러오지 못했습니다.\r\n\r\n" + ls_error + "\r\n\r\n컴퓨터의 자료를 사용합니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else if ( ! lb_copyok && !ib_autoLogin )
					{
						MessageBox.Show("유리트의 자료가 보관된 USB 메모리가 발견되지 않았습니다.\r\n\r\n컴퓨터의 자료를 사용합니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}

				// The server download follows the drive step. If downloadMDB reports a missing
				// file, the banner is hidden and the form stays open for another attempt.
				if ( this.radioButtonServer.Checked )
				{
					this.downloadMDB();
					if ( this.ib_serverChk )
					{
						this.labelFTP.Visible = false;
						ib_loginChk = false;
						return;
					}


				}
			}

			// Reached only when no step above returned early; closing the form completes the
			// login.
			this.Close();
		}
		/// <summary>
		/// Returns true when the first run-type button is checked; the designer starts it checked.
		/// </summary>
		public bool getRunType()
		{
			if ( radioButtonRunType.Checked )
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		private long GetFileByte(string as_filePath)
		{
			System.IO.FileInfo lo_file = new System.IO.FileInfo(as_filePath);
			
			return lo_file.Length;
		}

		/// <summary>
		/// Downloads in two passes. The first fetches the user's .smv index file, whose first line
		/// lists which databases were uploaded; the second fetches those databases into updateFile.
		/// Local files are replaced only when every listed file arrived; otherwise ib_serverChk is
		/// set and nothing is overwritten.
		/// </summary>
		private void downloadMDB()
		{
			string ls_folder = "00";
			string ls_userID = this.is_userID;
			string ls_fileName = "";
			string ls_lanrerelDataPath = Application.StartupPath + "\\";
			string ls_ftpIP = "";
			string ls_ftpPW = "";
			string ls_sql = "";

			this.labelFTP.Visible = true;
			this.labelFTP.Text = "서버에 올려둔 파일들을 내려받습니다.";
			this.labelFTP.Refresh();
			// updateFile is emptied at the start, so leftovers from an earlier run cannot be taken
			// for fresh downloads.
			if ( !Directory.Exists (ls_lanrerelDataPath + "\\updateFile") )
			{
				Directory.CreateDirectory ( ls_lanrerelDataPath + "\\updateFile" );
			}
			else
			{
				Directory.Delete ( ls_lanrerelDataPath + "\\updateFile", true);
				Directory.CreateDirectory ( ls_lanrerelDataPath + "\\updateFile" );
			}

			// The folder is the last two characters of the user number, padded with "0" when
			// shorter: "12345" gives "45" and "7" gives "07".
			int li_sartPoint = this.is_userNumber.Length;
			if ( li_sartPoint > 1 )
			{
				ls_folder = this.is_userNumber.Substring(li_sartPoint - 2,  2);
			}
			else
			{
				ls_folder = "0" + this.is_userNumber ;
			}


			// Reset here so a failure flag from an earlier attempt does not carry over into this
			// one.
			this.ib_serverChk = false;

			OleDbConnection loleDbConnection1 = new OleDbConnection();
			// The FTP account name and password come from the lanrerelFtp table of a separate
			// local database in the startup folder.
			loleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_lanrerelDataPath + "yuritftp.mdb\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD" ;
							
			ls_sql = " select " +
				"		ftpID, ftpPW " +
				"	from " +
				"		lanrerelFtp ";

			loleDbConnection1.Open();
			this.oleDbCommand1 = new OleDbCommand(ls_sql, loleDbConnection1);
			OleDbDataReader dr = this.oleDbCommand1.ExecuteReader();

			// If the table has several rows, the last row read wins; with no rows, both values
			// stay empty.
			while(dr.Read()) 
			{						
				ls_ftpIP = dr.GetString(0);
				ls_ftpPW = dr.GetString(1);
			}

			dr.Close();
			this.oleDbCommand1.Dispose();
			loleDbConnection1.Close();          		

			this.ftpCtrl1.SetPassiveMode(true);	
			this.ftpCtrl1.ConnectToServer("www.homeledger.example", 21, ls_ftpIP, ls_ftpPW);        	
			this.ftpCtrl1.SetPassiveMode(true);	
			string ls_localVerTotal = "";			
			ArrayList arrTemp = new ArrayList();
			string ls_allDataFile = this.is_userID + "_yuritdata.mdb" ;

			this.Cursor = Cursors.WaitCursor;

			ls_fileName = ls_userID + ".smv";
			arrTemp = new ArrayList();
			arrTemp.Add(ls_fileName);
			// The remote path is the per-user folder written with forward slashes; the local
			// target is updateFile.
			this.ftpCtrl1.downloadFiles("home/mdbftp/" + ls_folder + "/", ls_lanrerelDataPath + "\\updateFile\\", arrTemp);			
			
			// Waits on the UI thread, polling every 100 ms until the control's status reads 100,
			// then waits another second before reading the file. The form cannot process input
			// while it waits.
			do
			{	
				Thread.Sleep(100);
			}while ( this.ftpCtrl1.getStatus() != 100 );

			Thread.Sleep(1000);

			try
			{	
				// Only the first line of the .smv file is read, using the system ANSI code page;
				// any failure to open it, such as a file that was not downloaded, yields "n".
				FileStream fs2 = new FileStream ( ls_lanrerelDataPath + "\\updateFile\\" + ls_fileName, FileMode.Open );
				StreamReader sr2 = new StreamReader(fs2, Encoding.Default);							
				ls_localVerTotal = sr2.ReadLine();
				sr2.Close();
				fs2.Close();
			}
			catch(Exception lo_e)
			{
				string error = lo_e.Message;
				ls_localVerTotal = "n";				
			}

			try
			{				
				// ReadLine returns null for an empty file, so Trim throws, and this catch treats
				// that the same as an absent upload.
				ls_localVerTotal = ls_localVerTotal.Trim();
			}
			catch(Exception)
			{
				MessageBox.Show(this.is_userID + "님은 서버에 자료를 아직 전송한 적이 없습니다.\r\n\r\n유리트 실행 후 [설정] -> [환경설정] 에서 전송 목록을 체크 후\r\n\r\n유리트 종료시 [서버 전송] 버튼을 클릭해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);					
				this.ftpCtrl1.Visible = false;
				this.ftpCtrl1.Disconnect();
				
				Directory.Delete(ls_lanrerelDataPath + "\\updateFile", true );
				Directory.CreateDirectory(ls_lanrerelDataPath + "\\updateFile");		
				this.Cursor = Cursors.Default;
				return;
			}
			int li_print = -1;
			// The index line must contain '|' to count. "n", an empty line and a line without '|'
			// all mean nothing was uploaded, and the user is told to upload first.
			if ( ls_localVerTotal != "n" && ls_localVerTotal != "" )
			{
				li_print = ls_localVerTotal.IndexOf("|");
			}			

			if ( ls_localVerTotal == "n" || ls_localVerTotal == "" || li_print < 0 )
			{
				MessageBox.Show(this.is_userID + "님은 서버에 자료를 아직 전송한 적이 없습니다.\r\n\r\n유리트 실행 후 [설정] -> [환경설정] 에서 전송 목록을 체크 후\r\n\r\n유리트 종료시 [서버 전송] 버튼을 클릭해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);					
				this.ftpCtrl1.Visible = false;
				this.ftpCtrl1.Disconnect();
				
				Directory.Delete(ls_lanrerelDataPath + "\\updateFile", true );
				Directory.CreateDirectory(ls_lanrerelDataPath + "\\updateFile");		
				this.Cursor = Cursors.Default;
				return;
			}
			#region 업데이트 할 파일 다운로드		
			arrTemp = new ArrayList();
			// Each flag "#1" to "#7" is tested with IndexOf > 0, so a flag at position 0 is
			// ignored. For a first line "v|#1#3", "#1" is at 2 and "#3" at 4, so the data and loan
			// files plus the book file are queued, each named userID_file on the server.
			if ( ls_localVerTotal.IndexOf("#1", 0) > 0 )
			{
				ls_fileName = "yuritdata.mdb";
				ls_allDataFile = this.is_userID + "_" + ls_fileName;
				arrTemp.Add ( ls_allDataFile);
				ls_fileName = "lanrerelLoan.mdb";
				ls_allDataFile = this.is_userID + "_" + ls_fileName;
				arrTemp.Add ( ls_allDataFile);				
			}
			if ( ls_localVerTotal.IndexOf("#2", 0) > 0 )
			{
				ls_fileName = "lanrerelCalendar.mdb";
				ls_allDataFile = this.is_userID + "_" + ls_fileName;
				arrTemp.Add ( ls_allDataFile);
			}
			if ( ls_localVerTotal.IndexOf("#3", 0) > 0 )
			{
				ls_fileName = "lanrerelBook.mdb";
				ls_allDataFile = this.is_userID + "_" + ls_fileName;
				arrTemp.Add ( ls_allDataFile);
			}
			if ( ls_localVerTotal.IndexOf("#4", 0) > 0 )
			{
				ls_fileName = "lanrerelDiary.mdb";
				ls_allDataFile = this.is_userID + "_" + ls_fileName;
				arrTemp.Add ( ls_allDataFile);
			}
			if ( ls_localVerTotal.IndexOf("#5", 0) > 0 )
			{
				ls_fileName = "soldaNixNote.mdb";
				ls_allDataFile = this.is_userID + "_" + ls_fileName;
				arrTemp.Add ( ls_allDataFile);
			}
			if ( ls_localVerTotal.IndexOf("#6", 0) > 0 )
			{
				ls_fileName = "lanrerelPostIt.mdb";
				ls_allDataFile = this.is_userID + "_" + ls_fileName;
				arrTemp.Add ( ls_allDataFile);
			}
			if ( ls_localVerTotal.IndexOf("#7", 0) > 0 )
			{
				ls_fileName = "lanrerelKart.mdb";
				ls_allDataFile = this.is_userID + "_" + ls_fileName;
				arrTemp.Add ( ls_allDataFile);
			}

			// The connection is dropped and reopened before the second pass, and the control is
			// shown as the progress display while it runs.
			this.ftpCtrl1.Disconnect();
			
			this.ftpCtrl1.SetPassiveMode(true);	
			this.ftpCtrl1.ConnectToServer("www.homeledger.example", 21, ls_ftpIP, ls_ftpPW);        						
			this.ftpCtrl1.SetPassiveMode(true);	
			this.ftpCtrl1.Visible = true;
			this.ftpCtrl1.downloadFiles("home/mdbftp/" + ls_folder + "/", ls_lanrerelDataPath + "\\updateFile\\", arrTemp);			

			do
			{	
				Thread.Sleep(100);
			}while ( this.ftpCtrl1.getStatus() != 100 );

			Thread.Sleep(1000);			
			this.Cursor = Cursors.Default;
			this.ftpCtrl1.Visible = false;
			this.ftpCtrl1.Disconnect();
			
			#endregion			
			      
			// 내려받지 못한 파일이 있으면 컴퓨터의 자료는 그대로 두고 로그인을 멈춥니다 (userLogin 의 ib_serverChk)
			foreach ( string ls_file in arrTemp )
			{
				if ( !File.Exists ( ls_lanrerelDataPath + "\\updateFile\\" + ls_file ) )
				{
					MessageBox.Show("서버에서 " + ls_file + " 파일을 내려받지 못했습니다.\r\n\r\n잠시 후에 다시 로그인해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.ib_serverChk = true;
					return;
				}
			}

			// The flags are tested again with the same rule, so the set of files copied matches
			// the download list exactly.
			if ( ls_localVerTotal.IndexOf("#1", 0) > 0 )
			{
				// Flag #1 is the only case where the server name differs from the local one: the
				// server's main data file is saved as lanrerelData.mdb, alongside the loan
				// database.
				File.Copy ( ls_lanrerelDataPath + "\\updateFile\\" + this.is_userID + "_yuritdata.mdb", ls_lanrerelDataPath + "\\lanrerelData.mdb", true);	
				File.Copy ( ls_lanrerelDataPath + "\\updateFile\\" + this.is_userID + "_lanrerelLoan.mdb", ls_lanrerelDataPath + "\\lanrerelLoan.mdb", true);	
			}
			if ( ls_localVerTotal.IndexOf("#2", 0) > 0 )
			{
				File.Copy ( ls_lanrerelDataPath + "\\updateFile\\" + this.is_userID + "_lanrerelCalendar.mdb", ls_lanrerelDataPath + "\\lanrerelCalendar.mdb", true);	
			}
			if ( ls_localVerTotal.IndexOf("#3", 0) > 0 )
			{
				File.Copy ( ls_lanrerelDataPath + "\\updateFile\\" + this.is_userID + "_lanrerelBook.mdb", ls_lanrerelDataPath + "\\lanrerelBook.mdb", true);	
			}
			if ( ls_localVerTotal.IndexOf("#4", 0) > 0 )
			{
				File.Copy ( ls_lanrerelDataPath + "\\updateFile\\" + this.is_userID + "_lanrerelDiary.mdb", ls_lanrerelDataPath + "\\lanrerelDiary.mdb", true);	
			}
			if ( ls_localVerTotal.IndexOf("#5", 0) > 0 )
			{
				File.Copy ( ls_lanrerelDataPath + "\\updateFile\\" + this.is_userID + "_soldaNixNote.mdb", ls_lanrerelDataPath + "\\soldaNixNote.mdb", true);	
			}
			if ( ls_localVerTotal.IndexOf("#6", 0) > 0 )
			{
				File.Copy ( ls_lanrerelDataPath + "\\updateFile\\" + this.is_userID + "_lanrerelPostIt.mdb", ls_lanrerelDataPath + "\\lanrerelPostIt.mdb", true);	
			}
			if ( ls_localVerTotal.IndexOf("#7", 0) > 0 )
			{
				File.Copy ( ls_lanrerelDataPath + "\\updateFile\\" + this.is_userID + "_lanrerelKart.mdb", ls_lanrerelDataPath + "\\lanrerelKart.mdb", true);	
			}

			// Clearing updateFile after the copy leaves it empty for the next run.
			Directory.Delete(ls_lanrerelDataPath + "\\updateFile", true );
			Directory.CreateDirectory(ls_lanrerelDataPath + "\\updateFile");
		}

		/// <summary>
		/// Asks whether the typed ID should become the owner of this installation and writes it to
		/// ownerID. Returns false when the user declines or the update throws, which makes
		/// userLogin abort. Returns true without asking when ib_loginChk is false.
		/// </summary>
		private bool setOwner()
		{
			string ls_sql = "";

			if ( ! this.ib_loginChk ) return true;


			if ( MessageBox.Show("로그인 하시려는 ID 인 [" + this.textBoxID.Text + "] 를 현재 설치된 유리트의 소유자 ID 로 설정하시겠습니까 ?\r\n\r\n소유자를 설정하게되면 해당 ID 로만 사용할 수 있게됩니다.", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No )
			{
				MessageBox.Show("소유자 ID 로 설정할 ID 를 확인후 다시 로그인을 해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);					
				return false;
			}

			ls_sql = " update " +
					 "		lanrerelUser " +
					 "	set ";
			// '?' is a positional placeholder; the name passed to AddWithValue is not matched
			// against the SQL text. The update has no WHERE, so every row gets the owner.
			ls_sql = ls_sql + "		ownerID  = ?";

			if ( this.oleDbConnection1.State.ToString() == "Closed" )
			{
				this.oleDbConnection1.Open();
			}

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			// Stores the ID exactly as typed; later owner checks trim both the stored and the
			// typed value before comparing.
			this.oleDbCommand1.Parameters.AddWithValue("@ownerID", this.textBoxID.Text);

			try
			{
				this.oleDbCommand1.ExecuteNonQuery();
			}
			catch(Exception lo_e)
			{
				string error = lo_e.Message;
				MessageBox.Show("소유자 ID 설정에 문제가 있습니다.\r\n\r\n고객 센터에 알려주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);					
				this.oleDbCommand1.Dispose();
				this.oleDbConnection1.Close();
				return false;
			}

			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			return true;
		}

		/// <summary>
		/// Keys other than Enter do nothing here.
		/// </summary>
		private void textBoxID_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter 도 [로그인] 단추와 같은 길로 (시작 유형 확인, serverFTP 저장, startFlag = 1)
			if ( e.KeyCode == Keys.Return ) { this.labelLogin_Click(sender, e); return; }
			if ( e.KeyCode == Keys.Return )
			{
				if ( this.textBoxID.Text.Trim() == "" )
				{
					MessageBox.Show("아이디를 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				if ( this.textBoxPw.Text.Trim() == "" )
				{
					MessageBox.Show("암호를 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				string ls_ownerID = this.getOwnerID();
				if ( ls_ownerID.Trim() != "" )
				{
					if ( this.textBoxID.Text != "yuritadmin" && ls_ownerID.Trim() != this.textBoxID.Text.Trim() )
					{
						MessageBox.Show("현재 사용하시려는 유리트의 소유자 ID 와 로그인 ID 가 틀립니다.\r\n\r\n소유자 ID 로만 유리트를 실행할 수 있습니다.\r\n\r\n소유자 ID 를 최초 설정시 잘못 입력하신 경우라면 꼭 고객센터에 문의바랍니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);					
						return;
					}
				}
				else
				{
					this.ib_setOwner = true;
				}

				string ls_parameter = "";
				ls_parameter = "user_id=" + this.textBoxID.Text + "&user_pw=" + System.Web.HttpUtility.UrlEncode(this.textBoxPw.Text, Encoding.Default);

				this.is_userID = this.textBoxID.Text;

				if ( this.requestWeb(ls_parameter) )
				{
					if ( this.oleDbConnection1.State.ToString() == "Closed" )
					{
						this.oleDbConnection1.Open();
					}

					string ls_sql = "";

					ls_sql = " update " +
						"		lanrerelUser " +
						"	set " ;

					ls_sql = ls_sql + "		userID = ?, ";
					ls_sql = ls_sql + "		userPassword = ?, ";

					if ( this.checkBox1.Checked )
					{
						ls_sql = ls_sql + "		autoPassword = 'Y'" ;
					}
					else
					{
						ls_sql = ls_sql + "		autoPassword = 'N'" ;
					}
					
					this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
					this.oleDbCommand1.Parameters.AddWithValue("@userID", this.textBoxID.Text);
					this.oleDbCommand1.Parameters.AddWithValue("@userPassword", this.checkBox1.Checked ? this.textBoxPw.Text : " ");
					this.oleDbCommand1.ExecuteNonQuery();
					this.oleDbCommand1.Dispose();
					this.oleDbConnection1.Close();

					this.userLogin();
				}
			}
		}

		/// <summary>
		/// Keys other than Enter do nothing here.
		/// </summary>
		private void textBoxPw_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter 도 [로그인] 단추와 같은 길로 (시작 유형 확인, serverFTP 저장, startFlag = 1)
			if ( e.KeyCode == Keys.Return ) { this.labelLogin_Click(sender, e); return; }
			if ( e.KeyCode == Keys.Return )
			{
				if ( this.textBoxID.Text.Trim() == "" )
				{
					MessageBox.Show("아이디를 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				if ( this.textBoxPw.Text.Trim() == "" )
				{
					MessageBox.Show("암호를 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				
				string ls_ownerID = this.getOwnerID();
				if ( ls_ownerID.Trim() != "" )
				{
					if ( this.textBoxID.Text != "yuritadmin" && ls_ownerID.Trim() != this.textBoxID.Text.Trim() )
					{
						MessageBox.Show("현재 사용하시려는 유리트의 소유자 ID 와 로그인 ID 가 틀립니다.\r\n\r\n소유자 ID 로만 유리트를 실행할 수 있습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);					
						return;
					}
				}
				else
				{
					this.ib_setOwner = true;
				}
				
				string ls_parameter = "";
				ls_parameter = "user_id=" + this.textBoxID.Text + "&user_pw=" + System.Web.HttpUtility.UrlEncode(this.textBoxPw.Text, Encoding.Default);

				this.is_userID = this.textBoxID.Text;

				if ( this.requestWeb(ls_parameter) )
				{
					if ( this.oleDbConnection1.State.ToString() == "Closed" )
					{
						this.oleDbConnection1.Open();
					}

					string ls_sql = "";

					ls_sql = " update " +
						"		lanrerelUser " +
						"	set " ;

					ls_sql = ls_sql + "		userID = ?, ";
					ls_sql = ls_sql + "		userPassword = ?, ";

					if ( this.checkBox1.Checked )
					{
						ls_sql = ls_sql + "		autoPassword = 'Y'" ;
					}
					else
					{
						ls_sql = ls_sql + "		autoPassword = 'N'" ;
					}

					this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
					this.oleDbCommand1.Parameters.AddWithValue("@userID", this.textBoxID.Text);
					this.oleDbCommand1.Parameters.AddWithValue("@userPassword", this.checkBox1.Checked ? this.textBoxPw.Text : " ");
					this.oleDbCommand1.ExecuteNonQuery();
					this.oleDbCommand1.Dispose();
					this.oleDbConnection1.Close();

					this.userLogin();
				}
			}
		}

		private void textBoxID_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void textBoxPw_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private static bool EnablePreAuthentication(Uri uri, string authenticationType)
		{
			IEnumerator list = AuthenticationManager.RegisteredModules;
			while (list.MoveNext())
			{
				IAuthenticationModule auth = list.Current as IAuthenticationModule;
				if (String.Compare(auth.AuthenticationType, authenticationType, true) == 0)
				{
					typeof (AuthenticationManager)
						.GetMethod("BindModule", BindingFlags.NonPublic | BindingFlags.Static)
						.Invoke(null, new Object[] {uri, new Authorization(null), auth});

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Posts the form-encoded ID and password to the login endpoint and parses the reply.
		/// Returns true only for a reply that starts with "B_" or "P_", after filling is_code,
		/// is_userNumber and is_userClass. The replies "no_id" and "no_pw", as well as any
		/// exception, each show a message and return false.
		/// </summary>
		private bool requestWeb(string as_parameter)
		{
			WebResponse response = null;
			string ls_siteAdress = "http://www.homeledger.example/requestLogin.php";

			// The loop below copies as_parameter into sb piece by piece, splitting at '?', '=' and
			// '&' and appending each delimiter back, so the body equals the input string.
			char[] charParams = new char[] {'?', '=', '&'};
			byte[] bytes = null;
			int index = 0;
			int foundIndex = 0;
			System.Text.StringBuilder sb = new StringBuilder();
			HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(ls_siteAdress);
			httpWReq.Method = "POST";
			httpWReq.ContentType = "application/x-www-form-urlencoded";
			httpWReq.UnsafeAuthenticatedConnectionSharing = true;
			httpWReq.PreAuthenticate = true;
			
			httpWReq.ContentLength = 0;
			try
			{
				if ( as_parameter != null) 
				{ 
					while (index < as_parameter.Length)
					{
						foundIndex = as_parameter.IndexOfAny (charParams, index);
						if (foundIndex == -1)      
						{
							sb.Append(as_parameter.Substring(index, as_parameter.Length - index));
							break;
						}           

						sb.Append (as_parameter.Substring (index, foundIndex-index));
						sb.Append (as_parameter.Substring (foundIndex, 1));
						index = foundIndex+1;    
					}

					// Encoding.Default is the system ANSI code page, the same code page the
					// callers use to URL-encode the password.
					bytes = Encoding.Default.GetBytes(sb.ToString());
					httpWReq.ContentLength = bytes.Length; 
					
					System.IO.Stream os = httpWReq.GetRequestStream();
					os.Write (bytes, 0, bytes.Length);     
					os.Close();
				}
				else
				{
					httpWReq.ContentLength = 0;
				}


				// GetResponse sends the request; HTTP error statuses raise a WebException, which
				// reaches the catch below.
				response = httpWReq.GetResponse();
				System.IO.Stream stream = response.GetResponseStream();
				Encoding enc = System.Text.Encoding.Default;
				System.IO.StreamReader loResponseStream = new System.IO.StreamReader (stream, enc);
				
				// The reply is read in chunks of 256 characters and each chunk is parsed on its
				// own, so a longer reply is split across iterations.
				char[] read = new char[256];
				int count = loResponseStream.Read (read, 0, 256);
	
				while (count > 0)
				{
					String str = new String (read, 0, count);
					count = loResponseStream.Read (read, 0, 256);

					if ( str.Trim() == "no_id" )
					{
						MessageBox.Show("존재하지 않는 ID 입니다.\r\n\r\n유리트 ID 를 확인해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return false;
					}

					if ( str.Trim() == "no_pw" )
					{
						MessageBox.Show("암호가 틀렸습니다.\r\n\r\n암호를 확인해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return false;
					}

					// Trace for the reply "B_ab12:345#x": ':' is at 6 and '#' at 10, so is_code =
					// Substring(2, 4) = "ab12" and is_userNumber = Substring(7, 3) = "345". A
					// chunk without ':' or '#' makes Substring throw, and the catch reports it as
					// a server failure.
					string ls_index = "";
					ls_index = str.Trim();
					int li_value = ls_index.IndexOf(":");
					int li_plus = ls_index.IndexOf("#");
					this.is_code = ls_index.Substring(2, li_value - 2);
					this.is_userNumber = ls_index.Substring(li_value + 1,  li_plus - li_value - 1);

					// A chunk with another prefix does not return, so reading continues; if no
					// later chunk matches, the method falls through to return false.
					this.is_userClass = "B";

					if ( str.Trim().StartsWith("B_") )
					{
						this.is_userClass = "B";
						return true;
					}
					else
					if ( str.Trim().StartsWith("P_") )
					{
						this.is_userClass = "P";
						return true;
					}
				}
			}			
			catch(Exception lo_e)
			{
				// Shows the raw exception text first, then the general server-failure notice;
				// parse errors from the Substring calls above also end up here.
				MessageBox.Show(lo_e.Message);
				MessageBox.Show("유리트 서버에서 사용자 인증을 얻지 못했습니다.\r\n\r\n유리트 홈페이지 관리중에 로그인으로 인한 일시적인 현상일수 있으며\r\n\r\n사용자가 순간적으로 접속 요청을 많이 해서 일시적으로 그럴수 있는데\r\n\r\n이런 경우는 잠시 후에 다시 접속을 해주시기 바랍니다. \r\n\r\n또는 사용자 인터넷 환경에 문제가 있을 수 있습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			finally
			{
				// The response is closed on every path, including the early returns inside the
				// loop.
				if ( response != null ) response.Close();
			}


			
			return false;


		}

		/// <summary>
		/// The button and Enter both go through runTypeCheck first; the automatic login in
		/// FormLogin_Load calls userLoginClick directly.
		/// </summary>
		private void labelLogin_Click(object sender, System.EventArgs e)
		{
			if ( this.runTypeCheck() )
			{
				this.userLoginClick();
			}
		}

		/// <summary>
		/// Refuses the login only when lanrerelData.mdb has no noteDetail rows, or the count fails,
		/// while the second run type is selected; in every other case it returns true.
		/// </summary>
		private bool runTypeCheck()
		{
			string ls_sql;
			string li_count = "";

			if ( this.oleDbConnection2.State.ToString() == "Closed" )
			{
				this.oleDbConnection2.Open();
			}

			ls_sql = " select " +
				"		count(*) " +
				" from " +
				"		noteDetail ";
					
			// noteDetail is in lanrerelData.mdb, so the count uses oleDbConnection2; a failing
			// query counts as "0".
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection2);
			try
			{
				li_count = this.oleDbCommand1.ExecuteScalar().ToString();
			}
			catch(Exception lo_e)
			{
				string error = lo_e.Message;
				li_count = "0";
			}
			this.oleDbCommand1.Dispose();
			this.oleDbConnection2.Close();

			if ( li_count == "0" || li_count == ""  )
			{
				if ( this.radioButtonRunType2.Checked )
				{
					MessageBox.Show("최초 사용자는 우선 유리트를 실행하신후에\r\n\r\n간편 자산 설정을 우선 해주셔야합니다.\r\n\r\n시작 유형을 유리트로 하신후에 로그인을 해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Validates input, enforces the stored owner ID, authenticates with requestWeb, then saves
		/// the credentials and flags before handing over to userLogin. Each early return leaves the
		/// form open with no database change.
		/// </summary>
		private void userLoginClick()
		{

			// The owner is read before the empty-field checks, so lanrerel.mdb is opened and
			// closed even when input is missing.
			string ls_ownerID = this.getOwnerID();
				
			if ( this.textBoxID.Text.Trim() == "" )
			{
				MessageBox.Show("아이디를 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if ( this.textBoxPw.Text.Trim() == "" )
			{
				MessageBox.Show("암호를 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if ( ls_ownerID.Trim() != "" )
			{
				// One hard-coded ID literal skips the owner check; any other ID must match the
				// stored owner after both are trimmed.
				if ( this.textBoxID.Text != "yuritadmin" && ls_ownerID.Trim() != this.textBoxID.Text.Trim() )
				{
					MessageBox.Show("현재 사용하시려는 유리트의 소유자 ID 와 로그인 ID 가 틀립니다.\r\n\r\n소유자 ID 로만 유리트를 실행할 수 있습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);					
					return;
				}
			}
			else
			{
				// No owner is stored yet, so userLogin will offer to make this ID the owner after
				// a successful login.
				this.ib_setOwner = true;
			}

			string ls_parameter = "";
			// Only the password is URL-encoded, using the system ANSI code page; the ID is
			// inserted as typed.
			ls_parameter = "user_id=" + this.textBoxID.Text + "&user_pw=" + System.Web.HttpUtility.UrlEncode(this.textBoxPw.Text, Encoding.Default);

			this.is_userID = this.textBoxID.Text;

			if ( this.requestWeb(ls_parameter) )
			{
				if ( this.oleDbConnection1.State.ToString() == "Closed" )
				{
					this.oleDbConnection1.Open();
				}
				
				string ls_sql = "";
				ls_sql = " update " +
					"		lanrerelUser " +
					"	set " ;

				// With checkBox1 cleared, a single space is stored in userPassword instead of the
				// password and autoPassword becomes 'N', so FormLogin_Load later refills only the
				// ID.
				ls_sql = ls_sql + "		userID = ?, ";
				ls_sql = ls_sql + "		userPassword = ?, ";

				if ( this.checkBox1.Checked )
				{
					ls_sql = ls_sql + "		autoPassword = 'Y'" ;
				}
				else
				{
					ls_sql = ls_sql + "		autoPassword = 'N'" ;
				}
				
				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
				this.oleDbCommand1.Parameters.AddWithValue("@userID", this.textBoxID.Text);
				this.oleDbCommand1.Parameters.AddWithValue("@userPassword", this.checkBox1.Checked ? this.textBoxPw.Text : " ");
				this.oleDbCommand1.ExecuteNonQuery();
				this.oleDbCommand1.Dispose();

				// This update sits in a try because the serverFTP column may not exist yet;
				// userLogin adds the column when its count probe fails.
				try
				{
					string memString = "";
					memString = " update " +
						" 		lanrerelUser " +
						"	set " ;
					
					if ( this.checkBoxFTP.Checked )
					{
						memString += "		serverFTP = 'Y'" ;
					}
					else
					{
						memString += "		serverFTP = 'N'" ;
					}

					this.oleDbCommand1 = new OleDbCommand(memString, this.oleDbConnection1);
					this.oleDbCommand1.ExecuteNonQuery();
					this.oleDbCommand1.Dispose();
				}
				catch (Exception lo_e)
				{
					string ls_err = lo_e.Message;
				}

				// startFlag lives in lanrerelData.mdb, so the second connection is used.
				if ( this.oleDbConnection2.State.ToString() == "Closed" )
				{
					this.oleDbConnection2.Open();
				}

				string ls_sql1;
				
				ls_sql1 = " update " +
					"		lanrerelSetupTable " +
					"	set " ;
				
				// startFlag = 1 is written at every login; FormLogin_Load reads it into
				// ii_startFlag on the next start, where the radio handlers check it.
				ls_sql1 += "		startFlag = 1 " ;
				
				
				this.oleDbCommand1 = new OleDbCommand(ls_sql1, this.oleDbConnection2);
				try
				{
					this.oleDbCommand1.ExecuteNonQuery();
				}
				catch(Exception)
				{
				}

				this.oleDbCommand1.Dispose();
				this.oleDbConnection2.Close();

				this.userLogin();
			}
		}
		
		/// <summary>
		/// Returns the trimmed ownerID of the first lanrerelUser row, or "" when the value is null,
		/// the table is empty (ToString on a null scalar throws) or the query fails. It closes
		/// oleDbConnection1 afterwards, so callers must reopen it.
		/// </summary>
		private string getOwnerID()
		{
			string ls_sql = "";
			string ls_ownerID = "";

			ls_sql = " select " +
				"		ownerID " +
				"	from " +
				"		lanrerelUser ";
			
			if ( this.oleDbConnection1.State.ToString() == "Closed" )
			{
				this.oleDbConnection1.Open();
			}

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			try
			{
				ls_ownerID = this.oleDbCommand1.ExecuteScalar().ToString();
			}
			catch(Exception lo_e)
			{
				string error = lo_e.Message;
				ls_ownerID = "";
			}
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			return ls_ownerID.Trim();
		}
		

		private void labelClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Starts the browser executable named in FileName with the site address as its argument;
		/// nothing here catches an exception from Start.
		/// </summary>
		private void labelHomepage_Click(object sender, System.EventArgs e)
		{
			ProcessStartInfo lops_info = new ProcessStartInfo();
			lops_info.FileName = "iexplore";
			lops_info.Arguments = "http://www.homeledger.example";
			lops_info.CreateNoWindow = true;

			Process loPC = new Process();
			loPC.StartInfo = lops_info;
			loPC.Start();
		}

		private void labelJoin_Click(object sender, System.EventArgs e)
		{
		
		}
		
		public string getUserClass()
		{
			return this.is_userClass;
		}

		/// <summary>
		/// Runs once before the form is shown: upgrades the user table, loads startFlag, prefills
		/// saved credentials, may log in automatically, sets focus and fills the HDD and USB date
		/// labels. ii_startFlag is loaded before the USB radio may be selected at the end, so the
		/// USB handler sees the stored value.
		/// </summary>
		private void FormLogin_Load(object sender, System.EventArgs e)
		{
			this.TransparencyKey = Color.FromArgb(0,64,128);
			if ( this.oleDbConnection1.State.ToString() == "Closed" )
			{
				this.oleDbConnection1.Open();
			}

			string ls_sql;
			string memTestString;

			// count(autoLogin) works as a test for whether the column exists: a failure sets the
			// "check" marker, and the column is then added and set to 0.
			ls_sql = " select " +
				"		count (autoLogin) " +
				"	from " +
				"		lanrerelUser " ;
						
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			try
			{
				memTestString = this.oleDbCommand1.ExecuteScalar().ToString();
			}
			catch(Exception lo_e)
			{
				string error = lo_e.Message;
				memTestString = "check";
			}
			this.oleDbCommand1.Dispose();

			if ( this.oleDbConnection2.State.ToString() == "Closed" )
			{
				this.oleDbConnection2.Open();
			}

			ls_sql = " select " +
				"		startFlag " +
				"	from " +
				"		lanrerelSetupTable ";
			
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection2);
			try
			{
				// A failed read or conversion leaves ii_startFlag at 0, which disables the
				// confirmation prompts in the radio handlers.
				this.ii_startFlag = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
			}
			catch(Exception)
			{
			}
			this.oleDbCommand1.Dispose();
			this.oleDbConnection2.Close();

			if ( memTestString == "check" )
			{
				ls_sql = " alter " +
					"		table lanrerelUser " +
					"	add " +
					"		autoLogin number " ;
				
				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
				this.oleDbCommand1.ExecuteNonQuery();
				this.oleDbCommand1.Dispose();

				ls_sql = " update " +
					"		lanrerelUser " +
					"	set " +
					"		autoLogin = 0 " ;
				
				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
				this.oleDbCommand1.ExecuteNonQuery();
				this.oleDbCommand1.Dispose();
			}

			ls_sql = " select " +
				"		autoPassword " +
				" from " +
				"		lanrerelUser " ;

			bool lb_autoCheck = false;
			try
			{
				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
				// ExecuteScalar returns the first column of the first row. With no row, ToString
				// throws; the message is shown and lb_autoCheck stays false.
				if ( this.oleDbCommand1.ExecuteScalar().ToString() == "Y" )
				{
					lb_autoCheck = true;
				}
			}
			catch (Exception lo_e)
			{
				MessageBox.Show(lo_e.Message);
			}
			this.oleDbCommand1.Dispose();

			ls_sql = " select " +
				"		userID, userPassword " +
				"	from " +
				"		lanrerelUser " ;
			
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			try
			{
				// ExecuteScalar takes only the first column, so only the ID is prefilled here; the
				// password is filled below only when autoPassword is 'Y'.
				this.textBoxID.Text = this.oleDbCommand1.ExecuteScalar().ToString();

			}
			catch(Exception)
			{
				this.textBoxID.Text = "";
				
			}
			this.oleDbCommand1.Dispose();

			if ( lb_autoCheck )
			{
				ls_sql = " select " +
					" 		count(serverFTP) " +
					"	from " +
					"		lanrerelUser ";

				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
				string memLevel = "";
				try
				{
					memLevel = this.oleDbCommand1.ExecuteScalar().ToString().Trim();
				}
				catch(Exception lo_e)
				{
					string error = lo_e.Message;
					memLevel = "0";
				}
				this.oleDbCommand1.Dispose();

				ls_sql = " select " ;
				
				// serverFTP is selected only when the probe counted at least one non-null value;
				// otherwise the column may not exist and the select would fail.
				if ( memLevel == "0" || memLevel == "" )
				{
					ls_sql = ls_sql + "		userID, userPassword " ;
				}
				else
				{
					ls_sql = ls_sql + "		userID, userPassword, serverFTP " ;
				}
				ls_sql = ls_sql + "	from " +
					"		lanrerelUser " ;
		            
				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
				

				OleDbDataReader dr = this.oleDbCommand1.ExecuteReader();
				// Each row overwrites the boxes, so the values of the last row remain.
				while(dr.Read()) 
				{
					this.textBoxID.Text = dr.GetString(0);					
					this.textBoxPw.Text = dr.GetString(1);
					if ( memLevel != "0" && memLevel != "" )
					{
						if ( dr.GetString(2) == "Y" )
						{
							this.checkBoxFTP.Checked = true;
						}
						else
						{
							this.checkBoxFTP.Checked = false;
						}
					}
				}
				dr.Close();

				this.oleDbCommand1.Dispose();
				// The saved state is mirrored in the UI: the save-password box starts checked.
				checkBox1.Checked = true;
			}


			ls_sql = " select " +
				"		autoLogin " +
				"	from " +
				"		lanrerelUser " ;
						
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			memTestString = "0";
			try
			{
				memTestString = this.oleDbCommand1.ExecuteScalar().ToString();
			}
			catch(Exception lo_e)
			{
				string error = lo_e.Message;
				memTestString = "0";
			}

			// autoLogin "1" logs in at once with the prefilled values and skips runTypeCheck; a
			// successful login closes the form from inside Load.
			if ( memTestString == "1" )
			{
				this.ib_autoLogin = true;
				this.userLoginClick();
			}

			this.oleDbConnection1.Close();

			// Focus goes to the password box with the caret after its text when an ID is known;
			// otherwise focus goes to the ID box.
			if ( this.textBoxID.Text.Length > 0 )
			{
				this.textBoxPw.Focus();
				this.textBoxPw.SelectionStart = (int) (this.textBoxPw.Text.Length);              
			}
			else
			{
				this.textBoxID.Focus();
				this.textBoxID.SelectionStart = (int) 0;
			}

			string[] lstr_drives;
			
			// Formats the local data file's last write time as year/MM/dd HH:mm:ss, padding each
			// part below 10 with "0"; for example, month 3 becomes "03" and hour 7 becomes " 07".
			DateTime lo_curDate = System.IO.File.GetLastWriteTime(Application.StartupPath + "\\lanrerelData.mdb");	
			
			String lsdate = lo_curDate.Year.ToString() + "/";
			if ( lo_curDate.Month < 10 )
			{
				lsdate = lsdate + "0" + lo_curDate.Month.ToString() + "/";
			}
			else
			{
				lsdate = lsdate + lo_curDate.Month.ToString() + "/";
			}

			if ( lo_curDate.Day < 10 )
			{
				lsdate = lsdate + "0" + lo_curDate.Day.ToString() + "";
			}
			else
			{
				lsdate = lsdate + lo_curDate.Day.ToString() + "";
			}
			
			if ( lo_curDate.Hour < 10 )
			{
				lsdate = lsdate + " 0" + lo_curDate.Hour.ToString() + ":";
			}
			else
			{
				lsdate = lsdate + " " + lo_curDate.Hour.ToString() + ":";
			}
			
			if ( lo_curDate.Minute < 10 )
			{
				lsdate = lsdate + "0" + lo_curDate.Minute.ToString() + ":";
			}
			else
			{
				lsdate = lsdate + lo_curDate.Minute.ToString() + ":";
			}
			
			if ( lo_curDate.Second < 10 )
			{
				lsdate = lsdate + "0" + lo_curDate.Second.ToString();
			}
			else
			{
				lsdate = lsdate + lo_curDate.Second.ToString();
			}
			
			this.labelDateHDD.Text = "(" + lsdate  + ")";
			
			string ls_usbPath = "";
			
			lstr_drives = Directory.GetLogicalDrives();
			string ls_checkPath = "";
			bool lb_usb = false;

			// Only the first drive with a LanrerelData folder is used (break). If that folder
			// lacks lanrerelData.mdb, the USB label says so and Load returns at once.
			for(int i=0; i < lstr_drives.Length; i++)
			{
				ls_checkPath = lstr_drives[i];
				if( Directory.Exists(ls_checkPath + "\\LanrerelData") )
				{
					lb_usb = true;
					ls_usbPath = ls_checkPath + "\\LanrerelData\\lanrerelData.mdb";
					if ( !File.Exists(ls_usbPath) )
					{
						this.labelDateUSB.Text = "(USB 메모리 자료 없음)";
						return ;
					}

					lo_curDate = System.IO.File.GetLastWriteTime(ls_usbPath);	

					lsdate = lo_curDate.Year.ToString() + "/";
					if ( lo_curDate.Month < 10 )
					{
						lsdate = lsdate + "0" + lo_curDate.Month.ToString() + "/";
					}
					else
					{
						lsdate = lsdate + lo_curDate.Month.ToString() + "/";
					}

					if ( lo_curDate.Day < 10 )
					{
						lsdate = lsdate + "0" + lo_curDate.Day.ToString() + "";
					}
					else
					{
						lsdate = lsdate + lo_curDate.Day.ToString() + "";
					}
			
					if ( lo_curDate.Hour < 10 )
					{
						lsdate = lsdate + " 0" + lo_curDate.Hour.ToString() + ":";
					}
					else
					{
						lsdate = lsdate + " " + lo_curDate.Hour.ToString() + ":";
					}
			
					if ( lo_curDate.Minute < 10 )
					{
						lsdate = lsdate + "0" + lo_curDate.Minute.ToString() + ":";
					}
					else
					{
						lsdate = lsdate + lo_curDate.Minute.ToString() + ":";
					}
			
					if ( lo_curDate.Second < 10 )
					{
						lsdate = lsdate + "0" + lo_curDate.Second.ToString();
					}
					else
					{
						lsdate = lsdate + lo_curDate.Second.ToString();
					}

					break;
				}

			}
			
			// With no such folder on any drive, the label says so and HDD stays selected.
			if ( lb_usb )
			{
				this.labelDateUSB.Text = "(" + lsdate  + ")";
				// Both labels use the same fixed-width format inside parentheses, so comparing the
				// text orders them by time. A newer USB copy preselects the USB source, which
				// fires radioButtonUSB_CheckedChanged.
				if ( string.Compare(this.labelDateHDD.Text, this.labelDateUSB.Text) < 0  )
				{
					this.radioButtonUSB.Checked = true;
				}
			}
			else
			{
				this.labelDateUSB.Text = "(USB 메모리 자료 없음)";
			}
		}

		private void FormLogin_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint = new Point(e.X,  e.Y);

		}

		private void FormLogin_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Worked example: pressing at client (30, 10) and moving the pointer to screen (500,
			// 300) places the form at (470, 290), which keeps the grabbed point under the cursor.
			if (e.Button == MouseButtons.Left )
			{
				// 마우스 포인터의 스크린에 대한 X 좌표에 폼의 X 좌표에 폼의 X 좌표를 뺀다
				int li_x = Control.MousePosition.X - ipt_mousePoint.X;
				int li_y = Control.MousePosition.Y - ipt_mousePoint.Y;
				this.SetDesktopLocation(li_x, li_y);
			}
		}

		private void FormLogin_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void buttonData_Click(object sender, System.EventArgs e)
		{
			FormDataRestore lo_dr = new FormDataRestore(this.textBoxID.Text, this.textBoxPw.Text);
			lo_dr.ShowDialog();
		}

		/// <summary>
		/// Opens the restore dialog modally, passing the ID and password as typed; the login state
		/// does not change.
		/// </summary>
		private void labelDateRestore_Click(object sender, System.EventArgs e)
		{
			FormDataRestore lo_dr = new FormDataRestore(this.textBoxID.Text, this.textBoxPw.Text);
			lo_dr.ShowDialog();
		}

		/// <summary>
		/// Opens the sign-up page the same way labelHomepage_Click opens the home page.
		/// </summary>
		private void labelMember_Click(object sender, System.EventArgs e)
		{
			ProcessStartInfo lops_info = new ProcessStartInfo();
			lops_info.FileName = "iexplore";
			lops_info.Arguments = "http://homeledger.example/member/join.html";
			lops_info.CreateNoWindow = true;

			Process loPC = new Process();
			loPC.StartInfo = lops_info;
			loPC.Start();
		}

		private void comboBoxRunType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Each time the window is activated, focus returns to the password box when an ID is
		/// present.
		/// </summary>
		private void FormLogin_Activated(object sender, System.EventArgs e)
		{
			if ( this.textBoxID.Text.Length > 0 )
			{
				this.textBoxPw.Focus();
			}
		}

		private void labelDateServer_Click(object sender, System.EventArgs e)
		{
			this.requestServerDateTime();
		}

		/// <summary>
		/// Posts only the ID to a second endpoint to learn the user number, derives the same
		/// two-character folder as downloadMDB, and asks the FTP control for the time of the user's
		/// .smv file, showing it in labelDateServer. It changes is_userNumber but no files.
		/// </summary>
		private void requestServerDateTime()
		{
			if ( this.textBoxID.Text.Trim() == "" )
			{
				MessageBox.Show("아이디를 우선 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			WebResponse response = null;

			string as_parameter = "user_id=" + this.textBoxID.Text;

			string ls_siteAdress = "http://www.homeledger.example/requestID.php";

			char[] charParams = new char[] {'?', '=', '&'};
			byte[] bytes = null;
			int index = 0;
			int foundIndex = 0;
			System.Text.StringBuilder sb = new StringBuilder();
			HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(ls_siteAdress);
			httpWReq.Method = "POST";
			httpWReq.ContentType = "application/x-www-form-urlencoded";
			httpWReq.UnsafeAuthenticatedConnectionSharing = true;
			httpWReq.PreAuthenticate = true;
			
			httpWReq.ContentLength = 0;
			try
			{
				if ( as_parameter != null) 
				{ 
					while (index < as_parameter.Length)
					{
						foundIndex = as_parameter.IndexOfAny (charParams, index);
						if (foundIndex == -1)      
						{
							sb.Append(as_parameter.Substring(index, as_parameter.Length - index));
							break;
						}           

						sb.Append (as_parameter.Substring (index, foundIndex-index));
						sb.Append (as_parameter.Substring (foundIndex, 1));
						index = foundIndex+1;    
					}

					bytes = Encoding.Default.GetBytes(sb.ToString());
					httpWReq.ContentLength = bytes.Length; 
					
					System.IO.Stream os = httpWReq.GetRequestStream();
					os.Write (bytes, 0, bytes.Length);     
					os.Close();
				}
				else
				{
					httpWReq.ContentLength = 0;
				}


				response = httpWReq.GetResponse();
				System.IO.Stream stream = response.GetResponseStream();
				Encoding enc = System.Text.Encoding.Default;
				System.IO.StreamReader loResponseStream = new System.IO.StreamReader (stream, enc);
				
				char[] read = new char[256];
				int count = loResponseStream.Read (read, 0, 256);
	
				while (count > 0)
				{
					String str = new String (read, 0, count);
					count = loResponseStream.Read (read, 0, 256);

					// Only "no_id" is treated as a rejection. Any other chunk is parsed for the
					// number between ':' and '#', as in requestWeb, and a malformed chunk throws
					// into the catch.
					if ( str.Trim() == "no_id" )
					{
						MessageBox.Show("존재하지 않는 ID 입니다.\r\n\r\n유리트 ID 를 확인해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}


					string ls_index = "";
					ls_index = str.Trim();
					int li_value = ls_index.IndexOf(":");
					int li_plus = ls_index.IndexOf("#");
					this.is_userNumber = ls_index.Substring(li_value + 1,  li_plus - li_value - 1);

				}
			}			
			catch(Exception lo_e)
			{
				string ls_checkError = lo_e.Message;
				MessageBox.Show("유리트 서버에서 관련 정보를 얻지 못했습니다.\r\n\r\n잠시 후에 다시 요청을 해주시기 바랍니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			finally
			{
				if ( response != null ) response.Close();
			}

			string ls_folder = "00";
			string ls_fileName = "";
			string ls_lanrerelDataPath = Application.StartupPath + "\\";
			string ls_ftpIP = "";
			string ls_ftpPW = "";
			string ls_sql = "";
			

			// Uses the same folder rule as downloadMDB: the last two characters of the number, or
			// "0" followed by a shorter number.
			int li_sartPoint = this.is_userNumber.Length;
			if ( li_sartPoint > 1 )
			{
				ls_folder = this.is_userNumber.Substring(li_sartPoint - 2,  2);
			}
			else
			{
				ls_folder = "0" + this.is_userNumber ;
			}

			OleDbConnection loleDbConnection1 = new OleDbConnection();
			loleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_lanrerelDataPath + "yuritftp.mdb\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD" ;
							
			ls_sql = " select " +
				"		ftpID, ftpPW " +
				"	from " +
				"		lanrerelFtp ";

			loleDbConnection1.Open();
			this.oleDbCommand1 = new OleDbCommand(ls_sql, loleDbConnection1);
			OleDbDataReader dr = this.oleDbCommand1.ExecuteReader();

			while(dr.Read()) 
			{						
				ls_ftpIP = dr.GetString(0);
				ls_ftpPW = dr.GetString(1);
			}

			dr.Close();
			this.oleDbCommand1.Dispose();
			loleDbConnection1.Close();          		

			this.ftpCtrl1.SetPassiveMode(true);	
			this.ftpCtrl1.ConnectToServer("www.homeledger.example", 21, ls_ftpIP, ls_ftpPW);        	
			this.ftpCtrl1.SetPassiveMode(true);	
			
			string ls_serverDate = "";
			// The file name here is built from the trimmed text box value, not from is_userID.
			ls_fileName = this.textBoxID.Text.Trim() + ".smv";	
			Boolean lb_check = false;
			try
			{
				ls_serverDate = "";
				// An exception from the time lookup or from the formatting lands in the catch,
				// which disconnects and leaves the label showing that no uploaded data exists.
				DateTime lo_curDate = ftpCtrl1.getFileTime("home/mdbftp/" + ls_folder + "/", ls_fileName);
				this.ftpCtrl1.Disconnect();
				
				ls_serverDate = lo_curDate.Year.ToString() + "/";
				
				if ( lo_curDate.Month < 10 )
				{
					ls_serverDate = ls_serverDate + "0" + lo_curDate.Month.ToString() + "/";
				}
				else
				{
					ls_serverDate = ls_serverDate + lo_curDate.Month.ToString() + "/";
				}

				if ( lo_curDate.Day < 10 )
				{
					ls_serverDate = ls_serverDate + "0" + lo_curDate.Day.ToString() + "";
				}
				else
				{
					ls_serverDate = ls_serverDate + lo_curDate.Day.ToString() + "";
				}
			
				if ( lo_curDate.Hour < 10 )
				{
					ls_serverDate = ls_serverDate + " 0" + lo_curDate.Hour.ToString() + ":";
				}
				else
				{
					ls_serverDate = ls_serverDate + " " + lo_curDate.Hour.ToString() + ":";
				}
			
				if ( lo_curDate.Minute < 10 )
				{
					ls_serverDate = ls_serverDate + "0" + lo_curDate.Minute.ToString() + ":";
				}
				else
				{
					ls_serverDate = ls_serverDate + lo_curDate.Minute.ToString() + ":";
				}
			
				if ( lo_curDate.Second < 10 )
				{
					ls_serverDate = ls_serverDate + "0" + lo_curDate.Second.ToString();
				}
				else
				{
					ls_serverDate = ls_serverDate + lo_curDate.Second.ToString();
				}

				lb_check = true;
			}
			catch (Exception)
			{
				lb_check = false;
				this.ftpCtrl1.Disconnect();
			}
			

			if ( lb_check )
			{
				this.labelDateServer.Text = "(" + ls_serverDate + ")";
			}
			else
			{
				this.labelDateServer.Text = "(서버에 전송된 자료 없음)";
			}
		}

		/// <summary>
		/// Acts only when USB becomes checked while ii_startFlag is 1. Two Yes/No prompts follow,
		/// and Yes to either switches back to HDD, so the USB choice stays only after answering No
		/// twice. Switching to HDD raises this handler again with Checked false, which does
		/// nothing.
		/// </summary>
		private void radioButtonUSB_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( this.radioButtonUSB.Checked )
			{
				if ( this.ii_startFlag == 1 )
				{
					if ( MessageBox.Show("바로 이전 사용시 정상 종료가 되지 않았던 것이 확인되었습니다.\r\n\r\n비정상 종료된 상태에서 바로 직전에 사용하셨던 자료를 이어서 사용하시려면 [USB 메모리 자료] 를 선택하지 마시고 바로 [로그인] 버튼을 클릭하시면 됩니다.\r\n\r\n비정상종료 상태인 경우에도 컴퓨터에 자료가 남아있기 때문에 바로 로그인을 하시면 이전 사용시의 자료가 그대로 나옵니다. USB 메모리에서 자료를 가져오시면 이전 자료를 USB 메모리의 자료로 덮어씌우게 됩니다.\r\n\r\nUSB 가져오기를 하지 않으시겠습니까 ?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes )
					{
						this.radioButtonHDD.Checked = true;
						return ;
					}
					
					if ( MessageBox.Show("정말로 USB 의 자료를 가져오시겠습니까 ?\r\n\r\n바로 이전 사용시 정상 종료가 되지 않았던 것이 확인되었습니다.\r\n\r\n비정상 종료된 상태에서 바로 직전에 사용하셨던 자료를 이어서 사용하시려면 [USB 메모리 자료] 를 선택하지 마시고 바로 [로그인] 버튼을 클릭하시면 됩니다.\r\n\r\n비정상종료 상태인 경우에도 컴퓨터에 자료가 남아있기 때문에 바로 로그인을 하시면 이전 사용시의 자료가 그대로 나옵니다. USB 메모리에서 자료를 가져오시면 이전 자료를 USB 메모리의 자료로 덮어씌우게 됩니다.\r\n\r\nUSB 가져오기를 하지 않으시겠습니까 ?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes )
					{
						this.radioButtonHDD.Checked = true;
						return ;
					}
				}
			}
		}

		/// <summary>
		/// Applies the same two-prompt rule as radioButtonUSB_CheckedChanged to the server source:
		/// Yes to either prompt selects HDD again.
		/// </summary>
		private void radioButtonServer_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( this.radioButtonServer.Checked )
			{
				if ( this.ii_startFlag == 1 )
				{
					if ( MessageBox.Show("바로 이전 사용시 정상 종료가 되지 않았던 것이 확인되었습니다.\r\n\r\n비정상 종료된 상태에서 바로 직전에 사용하셨던 자료를 이어서 사용하시려면 [서버 전송된 자료] 를 선택하지 마시고 바로 [로그인] 버튼을 클릭하시면 됩니다.\r\n\r\n비정상종료 상태인 경우에도 컴퓨터에 자료가 남아있기 때문에 바로 로그인을 하시면 이전 사용시의 자료가 그대로 나옵니다. 서버에서 자료를 가져오시면 이전 자료를 서버의 자료로 덮어씌우게 됩니다.\r\n\r\n서버에서 자료 가져오기를 하지 않으시겠습니까 ?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes )
					{
						this.radioButtonHDD.Checked = true;
						return ;
					}
					
					if ( MessageBox.Show("정말로 [서버 전송된 자료] 를 사용하시겠습니까 ?\r\n\r\n바로 이전 사용시 정상 종료가 되지 않았던 것이 확인되었습니다.\r\n\r\n비정상 종료된 상태에서 바로 직전에 사용하셨던 자료를 이어서 사용하시려면 [서버 전송된 자료] 를 선택하지 마시고 바로 [로그인] 버튼을 클릭하시면 됩니다.\r\n\r\n비정상종료 상태인 경우에도 컴퓨터에 자료가 남아있기 때문에 바로 로그인을 하시면 이전 사용시의 자료가 그대로 나옵니다. 서버에서 자료를 가져오시면 이전 자료를 서버의 자료로 덮어씌우게 됩니다.\r\n\r\n서버에서 자료 가져오기를 하지 않으시겠습니까 ?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes )
					{
						this.radioButtonHDD.Checked = true;
						return ;
					}
				}
			}
		}

	}
}
