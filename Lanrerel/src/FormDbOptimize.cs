#region "# 프로그램 개요 #"

	/*
	'///////////////////////////////////////////////////////////////////////////////////////////////////////////////////
	'프로그램  명 : FormDbOptimize.cs
	'프로그램개요 : 최적화창
	'///////////////////////////////////////////////////////////////////////////////////////////////////////////////////
	*/
#endregion

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using mideNix;

namespace Lanrerel
{

	/// <summary>
	/// Runs the closing step of a ledger program. On load it reads settings from lanrerelData.mdb
	/// through OleDb and fills one DataWindow with fixed payments due within about a month and
	/// another with progress toward active savings goals. It also shows the month memo and the
	/// transfer and sync choices. Pressing labelClose saves those choices, copies the mdb files to
	/// a dated folder under BackUp and, in USB mode, to a drive with a LanrerelData folder; it can
	/// then upload them through ftpCtrl1 and push unsynced rows to web endpoints by HTTP POST.
	/// oleDbConnection1 serves the load, read, backup and sync methods, while oleDbConnection3 runs
	/// the per-row updates and deletes that must execute while a reader is still open on
	/// oleDbConnection1. The outcome is kept in is_chk, read by the owner through getButton and
	/// checked again in FormDbOptimize_Closing.
	/// </summary>
	public class FormDbOptimize : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Main connection to lanrerelData.mdb. The methods here usually test State before opening
		/// it and close it when they finish, so a method that needs the connection must not assume
		/// it is still open after calling another method.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Connection to yuritftp.mdb; it receives its connection string in the constructor.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		/// <summary>
		/// Reused command slot: each query builds a new OleDbCommand into this field and disposes
		/// it before the next one is built, so it holds no state between queries.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Second command slot, used by getRemainedMoney and for the per-row update and delete
		/// statements that run on oleDbConnection3 while a reader on oleDbConnection1 is still
		/// open.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		
		/// <summary>
		/// Result code read through getButton. It starts as "CloseOK", labelCancel_Click and
		/// labelNo_Click replace it with "CloseNo", and labelClose_Click and
		/// labelCloseByNotShareWithServer_Click append "OK", giving "CloseOKOK".
		/// FormDbOptimize_Closing skips its USB confirmation only for the exact value "CloseNo".
		/// </summary>
		private string is_chk = "CloseOK";
		/// <summary>
		/// Guard for checkBoxShowFixed_CheckedChanged: while it is true, changes to that check box
		/// are not written back to lanrerelSetupTable.
		/// </summary>
		private bool ib_load = false;
		/// <summary>
		/// Set by usbCopy after all ten mdb files have been copied to a drive;
		/// FormDbOptimize_Closing then opens FormConfirmUSBBackUp with the backed-up folder instead
		/// of the "NO" variant.
		/// </summary>
		private bool ib_exitWithUSBGuide = false;
		/// <summary>
		/// Cursor position inside pictureBox1 when the left button went down; pictureBox1_MouseMove
		/// subtracts it from the screen position so the form keeps the same offset under the cursor
		/// while it is dragged.
		/// </summary>
		private Point ipt_mousePoint;
		private System.Windows.Forms.Label labelFTP;
		private System.Windows.Forms.CheckBox checkBoxMinimize;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelClose;
		private System.Windows.Forms.Label labelCancel;
        private System.Windows.Forms.Label label3;
        private FtpCtrl.FtpCtrl ftpCtrl1;
		private System.Windows.Forms.TextBox textBoxBackUp;
		private System.Windows.Forms.Label labelSelectBackUp;
		private System.Windows.Forms.Label labelBackUp;
		private System.Data.OleDb.OleDbConnection oleDbConnection3;
		private System.Windows.Forms.Panel panelNShare;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelNCount;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label labelNTime;
		private System.Windows.Forms.CheckBox checkBoxShowFixed;
		private System.Windows.Forms.Label labelAboutMobile;
		private System.Windows.Forms.Label labelAboutUSB;

		//  사용자 정보
		private string is_userNumber = "";
		/// <summary>
		/// Captured once when the form is built; every POST method sends it as user_id, and
		/// transferFTP reads getUserID again separately for the file names and the "_offline_"
		/// check.
		/// </summary>
		private string is_userID = FormLanrerelMain.getUserID();
		private Sybase.DataWindow.DataWindowControl dw_fixedList;
		private Sybase.DataWindow.DataWindowControl dw_hopePurpose;
		private System.Windows.Forms.TextBox textBoxMonthPurpose;
		private System.Windows.Forms.Label labelShareTitle;
		private System.Windows.Forms.RadioButton radioButtonShareMobile;
		private System.Windows.Forms.RadioButton radioButtonShareNo;
		private System.Windows.Forms.RadioButton radioButtonShareIPhone;
		private System.Windows.Forms.CheckBox checkBoxTransferToServer;
		private System.Windows.Forms.Label labelCloseByNotShareWithServer;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panelLock;
		/// <summary>
		/// Target folder of the last successful USB copy, passed to FormConfirmUSBBackUp when the
		/// form closes.
		/// </summary>
		private string usbFolderBackuped = "";
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// The argument is stored in is_userNumber, and transferFTP takes its last two characters
        /// as the remote subfolder. All database, library and data-file paths are built from
        /// StartupPath, so the mdb and pbl files must sit beside the executable.
        /// </summary>
        public FormDbOptimize(string as_userName)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//생성자
			this.is_userNumber = as_userName;
			String appPath = System.Windows.Forms.Application.StartupPath;

			labelClose.Focus();
			// SQLCA를 재설정 한다.
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + appPath + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			this.oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + appPath + "\\yuritftp.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=<DB_PASSWORD>; Jet OLEDB:Global Bulk Transactions=1";
			// Second connection to the same lanrerelData.mdb file. The sync methods keep a reader
			// open on oleDbConnection1, and ADO.NET does not allow another command on a connection
			// while its reader is open, so updates go through this one.
			this.oleDbConnection3.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + appPath + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

			// Replaces the absolute library path that InitializeComponent assigned, so the
			// DataWindow objects are loaded from yuritdw.pbl in the startup folder; the object
			// name is set again after the library list.
			dw_fixedList.LibraryList = appPath+"\\"+"yuritdw.pbl";
			dw_fixedList.DataWindowObject = "dw_cs_fixedoutputmonthlist";

			dw_hopePurpose.LibraryList = appPath+"\\"+"yuritdw.pbl";
			dw_hopePurpose.DataWindowObject = "dw_cs_hope_purpose_status";

			// Turns drawing back on for both lists; readHopePurpose later switches redraw off and
			// on around its own row inserts.
			dw_fixedList.SetRedrawOn();
			dw_hopePurpose.SetRedrawOn();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormDbOptimize));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label2 = new System.Windows.Forms.Label();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.labelFTP = new System.Windows.Forms.Label();
			this.checkBoxMinimize = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.labelClose = new System.Windows.Forms.Label();
			this.labelCancel = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.ftpCtrl1 = new FtpCtrl.FtpCtrl();
			this.textBoxBackUp = new System.Windows.Forms.TextBox();
			this.labelSelectBackUp = new System.Windows.Forms.Label();
			this.labelBackUp = new System.Windows.Forms.Label();
			this.oleDbConnection3 = new System.Data.OleDb.OleDbConnection();
			this.panelNShare = new System.Windows.Forms.Panel();
			this.labelCloseByNotShareWithServer = new System.Windows.Forms.Label();
			this.labelNTime = new System.Windows.Forms.Label();
			this.labelShareTitle = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.labelNCount = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.checkBoxShowFixed = new System.Windows.Forms.CheckBox();
			this.labelAboutMobile = new System.Windows.Forms.Label();
			this.labelAboutUSB = new System.Windows.Forms.Label();
			this.dw_fixedList = new Sybase.DataWindow.DataWindowControl();
			this.dw_hopePurpose = new Sybase.DataWindow.DataWindowControl();
			this.textBoxMonthPurpose = new System.Windows.Forms.TextBox();
			this.radioButtonShareMobile = new System.Windows.Forms.RadioButton();
			this.checkBoxTransferToServer = new System.Windows.Forms.CheckBox();
			this.radioButtonShareNo = new System.Windows.Forms.RadioButton();
			this.radioButtonShareIPhone = new System.Windows.Forms.RadioButton();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label5 = new System.Windows.Forms.Label();
			this.panelLock = new System.Windows.Forms.Panel();
			this.panelNShare.SuspendLayout();
			this.panelLock.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(621, 459);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(-32, -34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(476, 345);
			this.label2.TabIndex = 2;
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// oleDbConnection1
			// 
			this.oleDbConnection1.InfoMessage += new System.Data.OleDb.OleDbInfoMessageEventHandler(this.oleDbConnection1_InfoMessage);

			// 
			// oleDbConnection2
			// 
			this.oleDbConnection2.InfoMessage += new System.Data.OleDb.OleDbInfoMessageEventHandler(this.oleDbConnection2_InfoMessage);
			// 
			// labelFTP
			// 
			this.labelFTP.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(20)), ((System.Byte)(20)), ((System.Byte)(20)));
			this.labelFTP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelFTP.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.labelFTP.Location = new System.Drawing.Point(639, 225);
			this.labelFTP.Name = "labelFTP";
			this.labelFTP.Size = new System.Drawing.Size(335, 23);
			this.labelFTP.TabIndex = 13;
			this.labelFTP.Text = "서버로 파일을 전송합니다";
			this.labelFTP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelFTP.Visible = false;
			this.labelFTP.Click += new System.EventHandler(this.labelFTP_Click);
			// 
			// checkBoxMinimize
			// 
			this.checkBoxMinimize.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.checkBoxMinimize.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.checkBoxMinimize.ForeColor = System.Drawing.Color.Black;
			this.checkBoxMinimize.Location = new System.Drawing.Point(461, 284);
			this.checkBoxMinimize.Name = "checkBoxMinimize";
			this.checkBoxMinimize.Size = new System.Drawing.Size(175, 16);
			this.checkBoxMinimize.TabIndex = 14;
			this.checkBoxMinimize.Text = "서버 전송시 화면 최소화";
			this.checkBoxMinimize.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.checkBoxMinimize.Visible = false;
			this.checkBoxMinimize.CheckedChanged += new System.EventHandler(this.checkBoxMinimize_CheckedChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(151, 305);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(440, 14);
			this.label1.TabIndex = 15;
			this.label1.Text = "유리트는 컴퓨터에 저장되고 백업을 하기에 주기적인 외부 백업을 권장합니다.";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// labelClose
			// 
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Image = ((System.Drawing.Image)(resources.GetObject("labelClose.Image")));
			this.labelClose.Location = new System.Drawing.Point(488, 398);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(56, 31);
			this.labelClose.TabIndex = 16;
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// labelCancel
			// 
			this.labelCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCancel.Image = ((System.Drawing.Image)(resources.GetObject("labelCancel.Image")));
			this.labelCancel.Location = new System.Drawing.Point(545, 398);
			this.labelCancel.Name = "labelCancel";
			this.labelCancel.Size = new System.Drawing.Size(56, 31);
			this.labelCancel.TabIndex = 17;
			this.labelCancel.Click += new System.EventHandler(this.labelCancel_Click);
			// 
			// label3
			// 
			this.label3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.Location = new System.Drawing.Point(19, 333);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(124, 20);
			this.label3.TabIndex = 18;
			this.label3.Click += new System.EventHandler(this.label3_Click);
			// 
			// ftpCtrl1
			// 
			this.ftpCtrl1.BackColor = System.Drawing.SystemColors.Control;
			this.ftpCtrl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ftpCtrl1.BackgroundImage")));
			this.ftpCtrl1.Location = new System.Drawing.Point(191, 125);
			this.ftpCtrl1.Name = "ftpCtrl1";
			this.ftpCtrl1.Size = new System.Drawing.Size(255, 110);
			this.ftpCtrl1.TabIndex = 19;
			this.ftpCtrl1.Visible = false;
			// 
			// textBoxBackUp
			// 
			this.textBoxBackUp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.textBoxBackUp.Location = new System.Drawing.Point(647, 403);
			this.textBoxBackUp.Name = "textBoxBackUp";
			this.textBoxBackUp.Size = new System.Drawing.Size(252, 21);
			this.textBoxBackUp.TabIndex = 20;
			this.textBoxBackUp.Text = "textBox1";
			this.textBoxBackUp.Visible = false;
			// 
			// labelSelectBackUp
			// 
			this.labelSelectBackUp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSelectBackUp.Image = ((System.Drawing.Image)(resources.GetObject("labelSelectBackUp.Image")));
			this.labelSelectBackUp.Location = new System.Drawing.Point(905, 406);
			this.labelSelectBackUp.Name = "labelSelectBackUp";
			this.labelSelectBackUp.Size = new System.Drawing.Size(13, 16);
			this.labelSelectBackUp.TabIndex = 21;
			this.labelSelectBackUp.Visible = false;
			// 
			// labelBackUp
			// 
			this.labelBackUp.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(210)), ((System.Byte)(210)), ((System.Byte)(210)));
			this.labelBackUp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelBackUp.ForeColor = System.Drawing.Color.Black;
			this.labelBackUp.Location = new System.Drawing.Point(419, 500);
			this.labelBackUp.Name = "labelBackUp";
			this.labelBackUp.Size = new System.Drawing.Size(69, 21);
			this.labelBackUp.TabIndex = 22;
			this.labelBackUp.Text = "백업 위치";
			this.labelBackUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelBackUp.Visible = false;
			// 
			// panelNShare
			// 
			this.panelNShare.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelNShare.BackgroundImage")));
			this.panelNShare.Controls.Add(this.labelCloseByNotShareWithServer);
			this.panelNShare.Controls.Add(this.labelNTime);
			this.panelNShare.Controls.Add(this.labelShareTitle);
			this.panelNShare.Controls.Add(this.label6);
			this.panelNShare.Controls.Add(this.labelNCount);
			this.panelNShare.Controls.Add(this.label4);
			this.panelNShare.Controls.Add(this.progressBar1);
			this.panelNShare.Location = new System.Drawing.Point(177, 104);
			this.panelNShare.Name = "panelNShare";
			this.panelNShare.Size = new System.Drawing.Size(290, 120);
			this.panelNShare.TabIndex = 23;
			this.panelNShare.Visible = false;
			// 
			// labelCloseByNotShareWithServer
			// 
			this.labelCloseByNotShareWithServer.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCloseByNotShareWithServer.Image = ((System.Drawing.Image)(resources.GetObject("labelCloseByNotShareWithServer.Image")));
			this.labelCloseByNotShareWithServer.Location = new System.Drawing.Point(274, 1);
			this.labelCloseByNotShareWithServer.Name = "labelCloseByNotShareWithServer";
			this.labelCloseByNotShareWithServer.Size = new System.Drawing.Size(13, 13);
			this.labelCloseByNotShareWithServer.TabIndex = 6;
			this.labelCloseByNotShareWithServer.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.labelCloseByNotShareWithServer.Visible = false;
			this.labelCloseByNotShareWithServer.Click += new System.EventHandler(this.labelCloseByNotShareWithServer_Click);
			// 
			// labelNTime
			// 
			this.labelNTime.Location = new System.Drawing.Point(232, 58);
			this.labelNTime.Name = "labelNTime";
			this.labelNTime.Size = new System.Drawing.Size(44, 15);
			this.labelNTime.TabIndex = 4;
			this.labelNTime.Text = "999 초";
			this.labelNTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelShareTitle
			// 
			this.labelShareTitle.Location = new System.Drawing.Point(15, 33);
			this.labelShareTitle.Name = "labelShareTitle";
			this.labelShareTitle.Size = new System.Drawing.Size(274, 15);
			this.labelShareTitle.TabIndex = 5;
			this.labelShareTitle.Text = "컴퓨터의 정정된 자료를 서버와 동기화중입니다.";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(175, 58);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(67, 19);
			this.label6.TabIndex = 3;
			this.label6.Text = "남은시간 :";
			// 
			// labelNCount
			// 
			this.labelNCount.Location = new System.Drawing.Point(95, 58);
			this.labelNCount.Name = "labelNCount";
			this.labelNCount.Size = new System.Drawing.Size(72, 17);
			this.labelNCount.TabIndex = 2;
			this.labelNCount.Text = "10,000 건";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(15, 58);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(82, 15);
			this.label4.TabIndex = 1;
			this.label4.Text = "동기화 자료 :";
			this.label4.Click += new System.EventHandler(this.label4_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(17, 84);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(258, 14);
			this.progressBar1.TabIndex = 0;
			// 
			// checkBoxShowFixed
			// 
			this.checkBoxShowFixed.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(215)), ((System.Byte)(215)), ((System.Byte)(215)));
			this.checkBoxShowFixed.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.checkBoxShowFixed.Checked = true;
			this.checkBoxShowFixed.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxShowFixed.ForeColor = System.Drawing.Color.Black;
			this.checkBoxShowFixed.Location = new System.Drawing.Point(387, 500);
			this.checkBoxShowFixed.Name = "checkBoxShowFixed";
			this.checkBoxShowFixed.Size = new System.Drawing.Size(226, 16);
			this.checkBoxShowFixed.TabIndex = 25;
			this.checkBoxShowFixed.Text = "종료시 한달이내 예상 지출 출력";
			this.checkBoxShowFixed.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.checkBoxShowFixed.Visible = false;
			this.checkBoxShowFixed.CheckedChanged += new System.EventHandler(this.checkBoxShowFixed_CheckedChanged);
			// 
			// labelAboutMobile
			// 
			this.labelAboutMobile.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAboutMobile.Image = ((System.Drawing.Image)(resources.GetObject("labelAboutMobile.Image")));
			this.labelAboutMobile.Location = new System.Drawing.Point(19, 365);
			this.labelAboutMobile.Name = "labelAboutMobile";
			this.labelAboutMobile.Size = new System.Drawing.Size(124, 20);
			this.labelAboutMobile.TabIndex = 26;
			this.labelAboutMobile.Click += new System.EventHandler(this.labelAboutMobile_Click);
			// 
			// labelAboutUSB
			// 
			this.labelAboutUSB.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAboutUSB.Image = ((System.Drawing.Image)(resources.GetObject("labelAboutUSB.Image")));
			this.labelAboutUSB.Location = new System.Drawing.Point(19, 301);
			this.labelAboutUSB.Name = "labelAboutUSB";
			this.labelAboutUSB.Size = new System.Drawing.Size(124, 20);
			this.labelAboutUSB.TabIndex = 27;
			this.labelAboutUSB.Click += new System.EventHandler(this.labelAboutUSB_Click);
			// 
			// dw_fixedList
			// 
			this.dw_fixedList.DataWindowObject = "dw_cs_fixedoutputmonthlist";
			this.dw_fixedList.LibraryList = "E:\\Project\\유리트 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_fixedList.Location = new System.Drawing.Point(19, 67);
			this.dw_fixedList.Name = "dw_fixedList";
			this.dw_fixedList.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.VerticalOnly;
			this.dw_fixedList.Size = new System.Drawing.Size(283, 211);
			this.dw_fixedList.TabIndex = 28;
			this.dw_fixedList.Text = "dataWindowControl1";
			// 
			// dw_hopePurpose
			// 
			this.dw_hopePurpose.DataWindowObject = "dw_cs_hope_purpose_status";
			this.dw_hopePurpose.LibraryList = "E:\\Project\\유리트 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_hopePurpose.Location = new System.Drawing.Point(317, 67);
			this.dw_hopePurpose.Name = "dw_hopePurpose";
			this.dw_hopePurpose.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_hopePurpose.Size = new System.Drawing.Size(283, 113);
			this.dw_hopePurpose.TabIndex = 29;
			this.dw_hopePurpose.Text = "dataWindowControl2";
			// 
			// textBoxMonthPurpose
			// 
			this.textBoxMonthPurpose.BackColor = System.Drawing.Color.White;
			this.textBoxMonthPurpose.Location = new System.Drawing.Point(318, 215);
			this.textBoxMonthPurpose.Multiline = true;
			this.textBoxMonthPurpose.Name = "textBoxMonthPurpose";
			this.textBoxMonthPurpose.Size = new System.Drawing.Size(283, 64);
			this.textBoxMonthPurpose.TabIndex = 30;
			this.textBoxMonthPurpose.Text = "";
			// 
			// radioButtonShareMobile
			// 
			this.radioButtonShareMobile.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(222)), ((System.Byte)(222)));
			this.radioButtonShareMobile.Location = new System.Drawing.Point(277, 363);
			this.radioButtonShareMobile.Name = "radioButtonShareMobile";
			this.radioButtonShareMobile.Size = new System.Drawing.Size(101, 24);
			this.radioButtonShareMobile.TabIndex = 31;
			this.radioButtonShareMobile.Text = "모바일 동기화";
			this.radioButtonShareMobile.MouseUp += new System.Windows.Forms.MouseEventHandler(this.radioButtonShareMobile_MouseUp);
			// 
			// checkBoxTransferToServer
			// 
			this.checkBoxTransferToServer.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.checkBoxTransferToServer.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.checkBoxTransferToServer.ForeColor = System.Drawing.Color.Black;
			this.checkBoxTransferToServer.Location = new System.Drawing.Point(155, 334);
			this.checkBoxTransferToServer.Name = "checkBoxTransferToServer";
			this.checkBoxTransferToServer.Size = new System.Drawing.Size(454, 16);
			this.checkBoxTransferToServer.TabIndex = 32;
			this.checkBoxTransferToServer.Text = "서버에 자료 파일 백업 (최소한 1 주일에 1 번 정도 서버 백업을 권장합니다)";
			this.checkBoxTransferToServer.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.checkBoxTransferToServer.CheckedChanged += new System.EventHandler(this.checkBoxTransferToServer_CheckedChanged);
			// 
			// radioButtonShareNo
			// 
			this.radioButtonShareNo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(222)), ((System.Byte)(222)));
			this.radioButtonShareNo.Location = new System.Drawing.Point(154, 363);
			this.radioButtonShareNo.Name = "radioButtonShareNo";
			this.radioButtonShareNo.Size = new System.Drawing.Size(117, 24);
			this.radioButtonShareNo.TabIndex = 33;
			this.radioButtonShareNo.Text = "동기화하지 않음";
			this.radioButtonShareNo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.radioButtonShareNo_MouseUp);
			// 
			// radioButtonShareIPhone
			// 
			this.radioButtonShareIPhone.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(222)), ((System.Byte)(222)));
			this.radioButtonShareIPhone.Location = new System.Drawing.Point(389, 363);
			this.radioButtonShareIPhone.Name = "radioButtonShareIPhone";
			this.radioButtonShareIPhone.Size = new System.Drawing.Size(110, 24);
			this.radioButtonShareIPhone.TabIndex = 34;
			this.radioButtonShareIPhone.Text = "아이폰 동기화";
			this.radioButtonShareIPhone.MouseUp += new System.Windows.Forms.MouseEventHandler(this.radioButtonShareIPhone_MouseUp);
			this.radioButtonShareIPhone.CheckedChanged += new System.EventHandler(this.radioButtonShareIPhone_CheckedChanged);
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage")));
			this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox2.Location = new System.Drawing.Point(0, 0);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(581, 226);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 35;
			this.pictureBox2.TabStop = false;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Gainsboro;
			this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label5.Location = new System.Drawing.Point(65, 94);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(467, 32);
			this.label5.TabIndex = 36;
			this.label5.Text = "일정 시간 미사용으로 화면이 잠겨 있습니다.";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelLock
			// 
			this.panelLock.Controls.Add(this.label5);
			this.panelLock.Controls.Add(this.pictureBox2);
			this.panelLock.Location = new System.Drawing.Point(19, 66);
			this.panelLock.Name = "panelLock";
			this.panelLock.Size = new System.Drawing.Size(581, 226);
			this.panelLock.TabIndex = 37;
			this.panelLock.Visible = false;
			// 
			// FormDbOptimize
			// 
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(621, 459);
			this.Controls.Add(this.panelLock);
			this.Controls.Add(this.ftpCtrl1);
			this.Controls.Add(this.checkBoxMinimize);
			this.Controls.Add(this.radioButtonShareMobile);
			this.Controls.Add(this.radioButtonShareIPhone);
			this.Controls.Add(this.radioButtonShareNo);
			this.Controls.Add(this.checkBoxTransferToServer);
			this.Controls.Add(this.panelNShare);
			this.Controls.Add(this.textBoxMonthPurpose);
			this.Controls.Add(this.textBoxBackUp);
			this.Controls.Add(this.dw_hopePurpose);
			this.Controls.Add(this.dw_fixedList);
			this.Controls.Add(this.labelAboutUSB);
			this.Controls.Add(this.labelAboutMobile);
			this.Controls.Add(this.checkBoxShowFixed);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelBackUp);
			this.Controls.Add(this.labelSelectBackUp);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.labelCancel);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.labelFTP);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormDbOptimize";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormDbOptimize";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormDbOptimize_Closing);
			this.Load += new System.EventHandler(this.FormDbOptimize_Load);
			this.panelNShare.ResumeLayout(false);
			this.panelLock.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void labelYes_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Marks the form as cancelled before closing, so FormDbOptimize_Closing shows no USB
		/// confirmation and getButton returns "CloseNo".
		/// </summary>
		private void labelNo_Click(object sender, System.EventArgs e)
		{
			this.is_chk = "CloseNo";
			this.Close();
		}

		/// <summary>
		/// Owner must be a FormLanrerelMain, because the cast below fails for any other owner or
		/// for none. The method reads setup values, sets the controls from them, closes the
		/// connection and then loads the three display areas.
		/// </summary>
		private void FormDbOptimize_Load(object sender, System.EventArgs e)
		{
            // parent의 lock상태를 참조하여 lockpanel의 상태를 설정해준다.
            if (((FormLanrerelMain) this.Owner).isLock()){
                // panelLock sits over the area of the two DataWindows and hides them while the
                // main window reports the locked state.
                panelLock.Visible = true;
            }
            else{
                panelLock.Visible = false;
            }
			
            // Opened only when closed; at this point no other method holds it.
            if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
				this.oleDbConnection1.Open();

			string	ls_sql = "";
			string	lstr_data="";
			string	lstr_type="";
			ls_sql = " select ";
			ls_sql += "		updateDate ";
			ls_sql += " from ";
			ls_sql += "		lanrerelSetUpTable ";

			// ExecuteScalar returns the first column of the first row, so lanrerelSetUpTable must
			// hold at least one row with a non-null updateDate; otherwise ToString on the null
			// result throws.
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

			lstr_type = this.oleDbCommand1.ExecuteScalar().ToString();
			this.oleDbCommand1.Dispose();

			// The label text doubles as a flag. usbCopy runs only when label1.Text starts with
			// "USB", and FormDbOptimize_Closing compares the whole text, so changing this wording
			// changes both behaviours.
			if (lstr_type == "Y")
				this.label1.Text = "USB 를 연결후 종료하시면 자동 백업됩니다";

			ls_sql = " select ";
			ls_sql += "		showFixedMonth, serverSyncType, transferToServer ";
			ls_sql += " from ";
			ls_sql += "		lanrerelSetUpTable ";

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			OleDbDataReader reader1;
			reader1 = this.oleDbCommand1.ExecuteReader();
			// Stays 0 when the table has no rows, which selects radioButtonShareNo below.
			Int32 li_shareType = 0;
			while( reader1.Read() )
			{
				lstr_data = reader1.GetString(0);
				// serverSyncType is stored as an integer that labelClose_Click writes as 0, 1 or
				// 2; GetInt32 throws if the column holds null.
				li_shareType = reader1.GetInt32(1);
				// Only 0 clears the box; any other stored value, including 2 or -1, checks it.
				if (reader1.GetInt32(2) == 0)
				{
					this.checkBoxTransferToServer.Checked = false;
				}
				else
				{
					this.checkBoxTransferToServer.Checked = true;
				}
			}
			reader1.Close();
			this.oleDbCommand1.Dispose();
			// Only "Y" checks the box. With an empty table lstr_data stays "" and the box is
			// cleared.
			if (lstr_data == "Y")
			{
				this.checkBoxShowFixed.Checked = true;
			}
			else
			{
				this.checkBoxShowFixed.Checked = false;
			}
			// 0 selects no sync and 1 mobile sync; every other value, including 2 or an unexpected
			// 5, falls to iPhone sync.
			switch (li_shareType)
			{
				case 0:
					this.radioButtonShareNo.Checked = true;
					break;
				case 1:
					this.radioButtonShareMobile.Checked = true;
					break;
				default:
					this.radioButtonShareIPhone.Checked = true;
					break;
			}

			// Cleared before the read methods run.
			this.ib_load = false;
			// Must be closed here because readFixedList calls Open without checking State, and
			// opening an already open OleDbConnection throws.
			this.oleDbConnection1.Close();
			// Order does not matter among these three; each opens oleDbConnection1 itself and
			// closes it before returning.
			this.readFixedList();
			this.readHopePurpose();
			this.readMonthPurpose();
		}

		/// <summary>
		/// Puts photoMemo into textBoxMonthPurpose. With several rows the last one read wins; with
		/// no rows the box is emptied. GetString throws if either column is null, so both must hold
		/// text.
		/// </summary>
		public void readMonthPurpose()
		{
			// read month purpose
			string ls_sql = "";
			string lstr_data="";
			string lstr_file="";
			ls_sql = " select ";
			ls_sql += "		photoMemo, photoLocation ";
			ls_sql += "	from ";
			ls_sql += "		lanrerelSetupTable ";
			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
				this.oleDbConnection1.Open();
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			OleDbDataReader lreader;
			lreader = this.oleDbCommand1.ExecuteReader();
			// HasRows is false for an empty table, which leads to the empty string assigned below.
			if (lreader.HasRows)
			{
				while( lreader.Read() )
				{
					lstr_file = lreader.GetString(1);
					lstr_data = lreader.GetString(0);
				}
			}
			else
			{
				lstr_data = "";
			}
			// labelClose_Click saves this text back as photoMemo, storing a single space when it
			// is blank, so a saved blank memo comes back as " ".
			this.textBoxMonthPurpose.Text = lstr_data;
			lreader.Close();
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
		}
		/// <summary>
		/// Builds today's date as an eight-digit yyyyMMdd string. For 7 March 2024: "2024" + "3" is
		/// "20243", five characters, so it is rebuilt as "202403", and day 7 gives "20240307". The
		/// length test assumes a four-digit year.
		/// </summary>
		private string getNowDay()
		{
			string ls_date = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString();
			// A length of 5 means a one-digit month (1 to 9); months 10 to 12 already give six
			// characters and are kept.
			if (ls_date.Length == 5)
				ls_date = System.DateTime.Now.Year.ToString() + "0" + System.DateTime.Now.Month.ToString();
			if (System.DateTime.Now.Day < 10)
				ls_date = ls_date + "0" + System.DateTime.Now.Day.ToString();
			else
				ls_date = ls_date + System.DateTime.Now.Day.ToString();
			return ls_date;
		}
		/// <summary>
		/// Returns the balance of bank ai_bank up to and including as_toDate by adding bankMoney
		/// for bankType 1 and subtracting it for every other type. With rows (5000, 1) and (2000,
		/// 2) the result is 3000. It opens the connection only if closed and closes only what it
		/// opened, so readHopePurpose's open connection survives the call.
		/// </summary>
		private long getRemainedMoney(int ai_bank, string as_toDate)
		{
			string ls_sql;
			long ll_bankData = 0;

			bool lb_open = false;
			// lb_open records whether this call opened the connection, so the close below leaves a
			// caller's connection open.
			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
				lb_open = true;
			}
			// 순차적으로 조회하며 총 잔액을 계산한다
			ll_bankData =0;
			ls_sql = " select ";
			ls_sql += "		bankMoney, bankType ";
			ls_sql += "	from ";
			ls_sql += "		bankDetail ";
			ls_sql += "	where ";
			ls_sql += "		bankID = " + ai_bank.ToString();
			// The date is compared as text, so it orders correctly only when bankDate +
			// bankDateDay and as_toDate are both zero-padded eight-digit strings.
			ls_sql += "		and bankDate+bankDateDay between '00000000' and ?";
			ls_sql += "	order by bankDate+bankDateDay asc";
			this.oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			// OleDb binds "?" placeholders by position, so the parameter name has no effect; only
			// the order of AddWithValue calls matters.
			this.oleDbCommand2.Parameters.AddWithValue("@toDate", as_toDate);
			OleDbDataReader ld_reader;
			ld_reader = this.oleDbCommand2.ExecuteReader();
			// Values are read as Int32 and added into a long, so the running sum can exceed the
			// Int32 range without overflowing.
			while( ld_reader.Read() )
			{
				if (ld_reader.GetInt32(1) == 1)
					ll_bankData += ld_reader.GetInt32(0);
				else
					ll_bankData -= ld_reader.GetInt32(0);
			}

			ld_reader.Close();
			this.oleDbCommand2.Dispose();

			// Closes only a connection this method opened.
			if (lb_open) 
				this.oleDbConnection1.Close();

			return ll_bankData;
		}
		/// <summary>
		/// Fills dw_hopePurpose with goals whose hpStatus is 'P' and computes their progress. For
		/// each row hpnow is hpStartMoney, plus the sum of noteValue on node hpTree between hpFrom
		/// and hpTo, plus the balance of bank hpBank up to the earlier of today and hpTo; hppercent
		/// is hpnow divided by hpMoney, clamped to 0..1. Rows are finally sorted by hpnow, largest
		/// first.
		/// </summary>
		public void readHopePurpose()
		{
			// read hope purpose
			string ls_sql = "";
			int row = 0;
			// Redraw stays off while rows are inserted and edited and is switched back on at the
			// end.
			this.dw_hopePurpose.SetRedrawOff();
			this.dw_hopePurpose.Reset();
			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
				this.oleDbConnection1.Open();
			ls_sql = " select ";
			ls_sql += "		hpName, hpMoney, hpStartMoney, hpBank, hpTree, hpFrom, hpTo ";
			ls_sql += "	from ";
			ls_sql += "		hopePurposeTable ";
			ls_sql += " where ";
			ls_sql += "		hpStatus = 'P' ";
			ls_sql += "	order by hpName asc ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			OleDbDataReader lreader;
			lreader = this.oleDbCommand1.ExecuteReader();
			while( lreader.Read() )
			{
				// read hope purpose list
				row = this.dw_hopePurpose.InsertRow(0);
				// InsertRow(0) appends a row and returns its 1-based number, which the SetItem
				// calls use. GetString and GetInt32 throw on null, so all seven columns must be
				// filled.
				this.dw_hopePurpose.SetItemString(row, "hpName", lreader.GetString(0));
				this.dw_hopePurpose.SetItemDouble(row, "hpMoney",	lreader.GetInt32(1));
				this.dw_hopePurpose.SetItemDouble(row, "hpStartMoney", lreader.GetInt32(2));
				this.dw_hopePurpose.SetItemDouble(row, "hpBank", lreader.GetInt32(3));
				this.dw_hopePurpose.SetItemDouble(row, "hpTree", lreader.GetInt32(4));
				this.dw_hopePurpose.SetItemString(row, "hpFrom", lreader.GetString(5));
				this.dw_hopePurpose.SetItemString(row, "hpTo", lreader.GetString(6));
			}

			lreader.Close();
			this.oleDbCommand1.Dispose();
			double ld_now = 0;
			double ld_perc = 0;
			string ls_edate="";
            int maxWidth = 0;

            // Each row gets 280 in its maxwidth column when there are fewer than three goals and
            // 261 otherwise.
            if (dw_hopePurpose.RowCount < 3)
            {
                maxWidth = 280;
            }
            else
            {
                maxWidth = 261;
            }


			// DataWindow rows are numbered from 1, so the loop runs from 1 to RowCount inclusive.
			for (int i = 1; i < this.dw_hopePurpose.RowCount + 1; i++)
			{
				this.dw_hopePurpose.SetItemDouble(i,"maxwidth",maxWidth);
				ld_now = this.dw_hopePurpose.GetItemDouble(i, "hpStartMoney");

				ls_sql = " select ";
				ls_sql += "		count(*) ";
				ls_sql += "	from ";
				ls_sql += "		noteDetail ";
				ls_sql += "	where ";
				ls_sql += "		nodeid = " + this.dw_hopePurpose.GetItemDouble(i, "hpTree").ToString();
				ls_sql += "		and noteDate + noteDateDay between ? and ?";
				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
				this.oleDbCommand1.Parameters.AddWithValue("@fromDate", this.dw_hopePurpose.GetItemString(i, "hpFrom"));
				this.oleDbCommand1.Parameters.AddWithValue("@toDate", this.dw_hopePurpose.GetItemString(i, "hpTo"));
				// The count uses the same positional parameters, hpFrom then hpTo, as the sum
				// below.
				Int32 li_count = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar());
				this.oleDbCommand1.Dispose();
				if (li_count > 0)
				{
					ls_sql = " select ";
					ls_sql += "		sum(noteValue) ";
					ls_sql += "	from ";
					ls_sql += "		noteDetail ";
					ls_sql += "	where ";
					ls_sql += "		nodeid = " + this.dw_hopePurpose.GetItemDouble(i, "hpTree").ToString();
					ls_sql += "		and noteDate + noteDateDay between ? and ?";
					this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
					this.oleDbCommand1.Parameters.AddWithValue("@fromDate", this.dw_hopePurpose.GetItemString(i, "hpFrom"));
					this.oleDbCommand1.Parameters.AddWithValue("@toDate", this.dw_hopePurpose.GetItemString(i, "hpTo"));
					ld_now = ld_now + Convert.ToDouble(this.oleDbCommand1.ExecuteScalar());
					this.oleDbCommand1.Dispose();
				}

				ls_edate = this.dw_hopePurpose.GetItemString(i, "hpTo");
				// Caps the end date at today: with hpTo "20251231" and today "20240307", the
				// balance is taken up to 20240307. If hpTo is not numeric, Convert throws, a
				// message tagged "_e22" shows both dates, and hpTo is used unchanged.
				try
				{
					if (Convert.ToInt32(this.getNowDay()) < Convert.ToInt32(ls_edate))
						ls_edate = this.getNowDay();
				}
				catch (System.Exception e5)
				{
					System.Windows.Forms.MessageBox.Show(e5.Message, getNowDay() + "_" + ls_edate + "_e22");
				}
				
				// hpBank is stored as a double in the DataWindow and converted back to an int for
				// the bank ID.
				ld_now = ld_now + Convert.ToDouble(this.getRemainedMoney(Convert.ToInt32(this.dw_hopePurpose.GetItemDouble(i, "hpBank")), ls_edate));

				this.dw_hopePurpose.SetItemDouble(i, "hpnow", ld_now);
				// Example: hpMoney 1,000,000 and hpnow 250,000 give 0.25; hpnow of 1,200,000 gives
				// 1; hpnow of -50,000 gives 0.
				if (ld_now >= this.dw_hopePurpose.GetItemDouble(i, "hpmoney"))
				{
					ld_perc = 1;
				}
				else if (ld_now <= 0)
				{
					ld_perc = 0;
				}
				else
				{
					if (this.dw_hopePurpose.GetItemDouble(i, "hpmoney") == 0)
						ld_perc = 0;
					else
						ld_perc = ld_now / this.dw_hopePurpose.GetItemDouble(i, "hpmoney");
				}
				this.dw_hopePurpose.SetItemDouble(i, "hppercent", ld_perc);
			}
			// The connection is closed before sorting because the remaining steps work only on the
			// DataWindow.
			this.oleDbConnection1.Close();
			if (this.dw_hopePurpose.RowCount > 0)
			{
				// "hpnow d" sorts by current amount descending; an empty list is left unsorted.
				this.dw_hopePurpose.SetSort("hpnow d");
				this.dw_hopePurpose.Sort();
			}
			this.dw_hopePurpose.SetRedrawOn();
			this.dw_hopePurpose.Refresh();
		}
		/// <summary>
		/// Lists fixed payments and card charges due up to the same day next month. For 31 January
		/// 2024 the next month is February, which has 29 days, so the end date becomes "20240229";
		/// for 15 December 2024 the month rolls to January 2025, giving "20250115". Rows are
		/// finally sorted by data type and then date.
		/// </summary>
		private void readFixedList()
		{
			string ls_sql;
			string ls_insertDate="";
			string ls_date="";

			// li_year, li_month and li_day first describe the end date, then are overwritten in
			// the read loops.
			Int32 li_year = System.DateTime.Now.Year;
			Int32 li_month = System.DateTime.Now.Month + 1;
			Int32 li_day = System.DateTime.Now.Day;
			Int32 ll_row = 0;

			// 이번달 부터 다음달까지 조회하여 오늘을 지난 후의 고정지출을 체크한다
			// 이번달 날짜 먼저 조회
			string ls_nowDate = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString();

			if (ls_nowDate.Length == 5)
				ls_nowDate = System.DateTime.Now.Year.ToString() + "0" + System.DateTime.Now.Month.ToString();
			if (li_day < 10)
				ls_nowDate = ls_nowDate + "0" + li_day.ToString();
			else
				ls_nowDate = ls_nowDate + li_day.ToString();
			
			// 그 다음으로 다음달 날짜 조회
			if (li_month > 12)
			{
				// Month 13 wraps to January of the next year.
				li_month = 1;
				li_year += 1;
			}

			// 2월 31 과 같은 강제 날짜 표기시 조정한다
			if (System.DateTime.DaysInMonth(li_year,li_month) < li_day)
			{
				// Clamps the day so that DaysInMonth is respected, for example 31 becomes 30 for
				// April.
				li_day = System.DateTime.DaysInMonth(li_year,li_month);
			}
			ls_date = li_year.ToString();
			if (li_month > 9)
				ls_date = ls_date + li_month.ToString();
			else
				ls_date = ls_date + "0" + li_month.ToString();
			if (li_day > 9)
				ls_date = ls_date + li_day.ToString();
			else
				ls_date = ls_date + "0" + li_day.ToString();
			
			// Opened without checking State, so the caller must leave oleDbConnection1 closed;
			// FormDbOptimize_Load closes it before calling here.
			this.oleDbConnection1.Open();

			ls_sql = " select ";
			ls_sql += "		noteMemo, noteValue, nextRegister, treeType ";
			ls_sql += "	from ";
			ls_sql += "		fixedOutput ";
			ls_sql += "	where ";
			// There is no lower bound, so fixed payments whose nextRegister is already past are
			// listed too. The comparison is textual and needs an eight-digit nextRegister.
			ls_sql += "		nextRegister <= '" + ls_date + "'";
			ls_sql += " order by ";
			ls_sql += "		nextRegister asc ";
			
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			OleDbDataReader lreader;
			lreader = this.oleDbCommand1.ExecuteReader();
			// The list is cleared only after the query has succeeded, so a failing query leaves
			// the previous rows in place.
			this.dw_fixedList.Reset();
			while( lreader.Read() )
			{
				ll_row = this.dw_fixedList.InsertRow(0);
				// nextRegister must hold at least eight characters in yyyyMMdd form; "20240315" is
				// shown as "03/15", and a shorter value makes Substring throw.
				ls_insertDate = lreader.GetString(2).Substring(4, 2) + "/" + lreader.GetString(2).Substring(6, 2);
				li_year = System.Convert.ToInt32(lreader.GetString(2).Substring(0, 4));
				li_month = System.Convert.ToInt32(lreader.GetString(2).Substring(4, 2));
				li_day = System.Convert.ToInt32(lreader.GetString(2).Substring(6, 2));
				this.dw_fixedList.SetItemString(ll_row, "outputDate", ls_insertDate);
				this.dw_fixedList.SetItemString(ll_row, "noteMemo", lreader.GetString(0));
				this.dw_fixedList.SetItemDouble(ll_row, "outputMoney",	lreader.GetInt32(1));
				this.dw_fixedList.SetItemString(ll_row, "datatype",	lreader.GetString(3));
			}

			lreader.Close();
			this.oleDbCommand1.Dispose();

			// bankdetail의 카드 결재대금과 관리비를 조회할 수 있도록 sql을 작성하여 실행한다
			ls_sql = " select ";
			ls_sql += "		bankMoney, bankDate + bankDateDay, bankMemo ";
			ls_sql += "	from ";
			ls_sql += "		bankDetail ";
			ls_sql += "	where ";
			// Only bankDetail rows with treeid -1 dated from today up to the end date are added,
			// with their memo stripped of the "[신용카드]" marker and the data type set to the fixed
			// text "카드".
			ls_sql += "		treeid = -1 ";
			ls_sql += "		and bankDate + bankDateDay between '" + ls_nowDate + "' and '" + ls_date + "' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			lreader = this.oleDbCommand1.ExecuteReader();
			while( lreader.Read() )
			{
				ll_row = this.dw_fixedList.InsertRow(0);
				ls_insertDate = lreader.GetString(1).Substring(4, 2) + "/" + lreader.GetString(1).Substring(6, 2);
				li_year = System.Convert.ToInt32(lreader.GetString(1).Substring(0, 4));
				li_month = System.Convert.ToInt32(lreader.GetString(1).Substring(4, 2));
				li_day = System.Convert.ToInt32(lreader.GetString(1).Substring(6, 2));
				this.dw_fixedList.SetItemString(ll_row, "outputDate", ls_insertDate);
				// Replace removes every occurrence of the marker, not just a leading one.
				this.dw_fixedList.SetItemString(ll_row, "noteMemo", lreader.GetString(2).Replace("[신용카드]",""));
				this.dw_fixedList.SetItemDouble(ll_row, "outputMoney",	lreader.GetInt32(0));
				this.dw_fixedList.SetItemString(ll_row, "datatype", "카드");
			}
			lreader.Close();
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
			// Sorting and group calculation run only when at least one row was added.
			if (this.dw_fixedList.RowCount > 0)
			{
				// Sorting by datatype first keeps fixed payments and card charges together;
				// CalculateGroups rebuilds the group breaks to match the new order.
				this.dw_fixedList.SetSort("datatype a, outputDate a");
				this.dw_fixedList.Sort();
				this.dw_fixedList.CalculateGroups();
			}
		}

		/// <summary>
		/// Returns "CloseNo" after cancel, "CloseOKOK" after labelClose or
		/// labelCloseByNotShareWithServer, and "CloseOK" if the form was closed any other way.
		/// </summary>
		public string getButton()
		{
			return this.is_chk;
		}

		private void label1_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void buttonYes_Click(object sender, System.EventArgs e)
		{
		
		}

		private void buttonNo_Click(object sender, System.EventArgs e)
		{
		
		}
		/// <summary>
		/// Copies ten mdb files to a LanrerelData folder at the root of a drive, retrying up to six
		/// times with a 500 ms pause after each failure. It then compares the sizes of nine of
		/// those files, all but lanrerelKart.mdb, and offers to start again on a mismatch. It does
		/// nothing unless label1 was switched to the USB text by FormDbOptimize_Load.
		/// </summary>
		private void usbCopy()
		{
			// label1.Text is set to the USB text only when updateDate is 'Y', so this test is the
			// USB-mode switch.
			if (this.label1.Text.StartsWith("USB"))
			{
				String appPath = System.Windows.Forms.Application.StartupPath;

				// 드라이브 리스트를 가져온다.
				Int32 li_tryCount = 0;
				// GetLogicalDrives returns roots such as "E:\", and every drive, including the
				// system drive, is checked for a LanrerelData folder.
				string[] as_source = System.IO.Directory.GetLogicalDrives();
				string ls_data="";
				string as_target="";
				// li_tryCount is declared outside this loop and not reset, so once one drive has
				// succeeded (value 10) or used up six attempts, later drives with a LanrerelData
				// folder skip the copy loop.
				for (int j = 0; j < as_source.Length; ++j)
				{
					ls_data = (System.Convert.ToString(as_source[j]));

					if (System.IO.Directory.Exists(ls_data + "\\LanrerelData"))
					{
						as_target = ls_data + "\\LanrerelData";
						// Each pass copies all ten files; a failure on any one of them restarts
						// the whole set on the next pass.
						while (li_tryCount < 6)
						{
							li_tryCount += 1;
							try
							{	
								System.IO.File.Copy(appPath + "\\lanrerelData.mdb", as_target + "\\lanrerelData.mdb", true);
								System.IO.File.Copy(appPath + "\\lanrerelLoan.mdb", as_target + "\\lanrerelLoan.mdb", true);
								System.IO.File.Copy(appPath + "\\lanrerelBankData.mdb", as_target + "\\lanrerelBankData.mdb", true);
								System.IO.File.Copy(appPath + "\\soldaNixNote.mdb", as_target + "\\soldaNixNote.mdb", true);
								System.IO.File.Copy(appPath + "\\lanrerel.mdb", as_target + "\\lanrerel.mdb", true);
								System.IO.File.Copy(appPath + "\\lanrerelDiary.mdb", as_target + "\\lanrerelDiary.mdb", true);
								System.IO.File.Copy(appPath + "\\lanrerelCalendar.mdb", as_target + "\\lanrerelCalendar.mdb", true);
								System.IO.File.Copy(appPath + "\\lanrerelBook.mdb", as_target + "\\lanrerelBook.mdb", true);
								System.IO.File.Copy(appPath + "\\lanrerelPostIt.mdb", as_target + "\\lanrerelPostIt.mdb", true);
								System.IO.File.Copy(appPath + "\\lanrerelKart.mdb", as_target + "\\lanrerelKart.mdb", true);
								// 10 is above the loop limit of 6 and also tells the later check
								// that something was attempted.
								li_tryCount = 10;
								this.ib_exitWithUSBGuide = true;
                                this.usbFolderBackuped = as_target;
							}
							catch (System.Exception e)
							{
								System.Windows.Forms.MessageBox.Show("USB 에 백업 파일을 복사하는데 문제가 발생했습니다.\r\n\r\n하드 디스크의 여유공간 또는 상태를 확인해주십시오.\r\n\r\n다른 문제가 없다면 고객센터에 꼭 알려주십시오.","유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
								// A message box is shown on every failed attempt, so six failures
								// mean six boxes.
								System.Threading.Thread.Sleep(500);
								continue;
							}
							break;
						}
					}
				}
				// 0 means no drive had a LanrerelData folder, so the method returns with no
				// message and ib_exitWithUSBGuide stays false.
				if (li_tryCount == 0)
					return;

				// 저장여부를 다시 판단한다.
				if (as_target.Trim() != "")
				{
					// mdb 파일 사이즈로 복사상태를 판별한다

					long ll_size1 = 0;
					long ll_size2 = 0;
					bool lb_tryCopy = true;

					// Copies are judged only by byte length; equal lengths count as a good copy.
					// GetFileByte throws if either file is missing.
					ll_size1 = this.GetFileByte(appPath + "\\lanrerelData.mdb");
					ll_size2 = this.GetFileByte(as_target + "\\lanrerelData.mdb");
					if (ll_size1 != ll_size2)
						lb_tryCopy = false;

					ll_size1 = this.GetFileByte(appPath + "\\lanrerelLoan.mdb");
					ll_size2 = this.GetFileByte(as_target + "\\lanrerelLoan.mdb");
					if (ll_size1 != ll_size2)
						lb_tryCopy = false;

					ll_size1 = this.GetFileByte(appPath + "\\lanrerelBankData.mdb");
					ll_size2 = this.GetFileByte(as_target + "\\lanrerelBankData.mdb");
					if (ll_size1 != ll_size2)
						lb_tryCopy = false;

					ll_size1 = this.GetFileByte(appPath + "\\soldaNixNote.mdb");
					ll_size2 = this.GetFileByte(as_target + "\\soldaNixNote.mdb");
					if (ll_size1 != ll_size2)
						lb_tryCopy = false;

					ll_size1 = this.GetFileByte(appPath + "\\lanrerel.mdb");
					ll_size2 = this.GetFileByte(as_target + "\\lanrerel.mdb");
					if (ll_size1 != ll_size2)
						lb_tryCopy = false;

					ll_size1 = this.GetFileByte(appPath + "\\lanrerelDiary.mdb");
					ll_size2 = this.GetFileByte(as_target + "\\lanrerelDiary.mdb");
					if (ll_size1 != ll_size2)
						lb_tryCopy = false;

					ll_size1 = this.GetFileByte(appPath + "\\lanrerelCalendar.mdb");
					ll_size2 = this.GetFileByte(as_target + "\\lanrerelCalendar.mdb");
					if (ll_size1 != ll_size2)
						lb_tryCopy = false;

					ll_size1 = this.GetFileByte(appPath + "\\lanrerelBook.mdb");
					ll_size2 = this.GetFileByte(as_target + "\\lanrerelBook.mdb");
					if (ll_size1 != ll_size2)
						lb_tryCopy = false;

					ll_size1 = this.GetFileByte(appPath + "\\lanrerelPostIt.mdb");
					ll_size2 = this.GetFileByte(as_target + "\\lanrerelPostIt.mdb");
					if (ll_size1 != ll_size2)
						lb_tryCopy = false;

					// lb_tryCopy is true only when all nine compared pairs have equal sizes.
					if (!lb_tryCopy)
					{
						if (MessageBox.Show("USB 메모리로 복사 과정에 문제가 발생하였습니다.\r\n\r\nUSB 메모리와의 연결 또는 남은 용량을 확인해주십시오.\r\n\r\nUSB 메모리 복사를 다시 하시겠습니까 ?","유리트", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							// Yes repeats the whole drive scan and copy; each further No ends the
							// chain, so the repeats last as long as the user keeps answering Yes.
							this.usbCopy();
						}
							
					}
				}

			}

		}
		#region "# hdd back-up에 관한 기능을 수행한다 #"
		private void button1_Click(object sender, System.EventArgs e)
		{
		}

		private void buttonBackUp_Click(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Shows FormHowToMobile modally.
		/// </summary>
		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			FormHowToMobile	lw_sub;
			lw_sub = new FormHowToMobile();
			lw_sub.ShowDialog();
		}

		/// <summary>
		/// The help window is shown only when its getRead reports true; otherwise it is created and
		/// discarded.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			FormShowHelpMemo lw_sub;
			lw_sub = new FormShowHelpMemo(10);
			if (lw_sub.getRead())
			{
				lw_sub.ShowDialog();
			}

		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void checkBox3_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Copies nine mdb files into BackUp\yyyyMMdd under the startup folder, after deleting
		/// backup folders dated more than six months back. Every copy must succeed, and the first
		/// failure shows a message and returns before the size check and the lastBackup update. A
		/// size mismatch offers to rerun the whole method, after which lastBackup is written with
		/// the current date and time.
		/// </summary>
		private void setHddBackUp()
		{
			// backup 폴더 날짜를 알아본다
			string appPath = System.Windows.Forms.Application.StartupPath;
			string ls_source = appPath + "\\BackUp";
			// Unpadded time stamp such as "2024/3/7 9:5" for 7 March 2024 at 09:05, written to
			// lastBackup at the end.
			string ls_insertDate = System.DateTime.Now.Year.ToString() + "/" + System.DateTime.Now.Month.ToString() + "/" + System.DateTime.Now.Day.ToString() + " " + System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString();
			string ls_folderDate = System.DateTime.Now.Year.ToString();
			// The BackUp folder must already exist; GetDirectories throws otherwise.
			string[] ls_subDir = System.IO.Directory.GetDirectories(ls_source);
			string ls_data="";
			Int64 ll_thisMonth = 0;
			// Length of the BackUp path; adding 1 skips the separator so the next eight characters
			// are the folder's date. Every subfolder name must start with eight digits, or the
			// conversion in the loop throws.
			Int32 li_subDirLength = ls_source.Length;
			Int64 ld_date = Convert.ToInt64(ls_folderDate);
			if (System.DateTime.Now.Month < 10)
			{
				ls_folderDate = ls_folderDate + "0" + System.DateTime.Now.Month.ToString();
			}
			else
			{
				ls_folderDate = ls_folderDate + System.DateTime.Now.Month.ToString();
			}

			if (System.DateTime.Now.Day < 10)
			{
				ls_folderDate = ls_folderDate + "0" + System.DateTime.Now.Day.ToString();
			}
			else
			{
				ls_folderDate = ls_folderDate + System.DateTime.Now.Day.ToString();
			}

			// 날짜순 폴더 YYYYMMDD
			ls_source = ls_source + "\\" +  ls_folderDate;
			Int32	li_dateYear;
			Int32	li_dateMonth;
			Int32	li_dateDay;
			li_dateYear = Convert.ToInt32(ls_folderDate.Substring(0, 4));
			li_dateMonth = Convert.ToInt32 (ls_folderDate.Substring(4, 2));
			// Example for 7 March 2024: month 3 - 6 = -3, which wraps to 9 of 2023, so the cutoff
			// is 20230907. The day is not clamped, so 31 August 2024 gives 20240231, which still
			// works as a number for the comparison.
			li_dateMonth -= 6;
			li_dateDay = Convert.ToInt32(ls_folderDate.Substring(6, 2));
			// 예를들어 10월 12일이라면 4월 12일 부터의 폴더가 있는지를 조회
			if (li_dateMonth < 1)
			{
				li_dateMonth += 12;
				li_dateYear -= 1;
			}
			ls_data = li_dateYear.ToString();

			if (li_dateMonth < 10)
				ls_data += "0" + li_dateMonth.ToString();
			else
				ls_data += li_dateMonth.ToString();
			if (li_dateDay < 10)
				ls_data += "0" + li_dateDay.ToString();
			else
				ls_data += li_dateDay.ToString();

			// The cutoff date is compared as a number with each folder's eight-digit prefix.
			ll_thisMonth = Convert.ToInt32(ls_data);

			for(Int32 li_count = 0;li_count <ls_subDir.Length;li_count++)
			{
				// 하위 폴더를 조회하여 6개월 이전의 폴더는 제거
				ls_data = ls_subDir[li_count].Substring(li_subDirLength + 1, 8);
				// Only folders strictly older than the cutoff are removed, recursively with all
				// their files; the cutoff day itself is kept.
				if (Convert.ToInt64(ls_data) < ll_thisMonth)
				{
					System.IO.Directory.Delete(ls_subDir[li_count],true);
				}
			}

			// Several runs on one day reuse the same folder and overwrite its files.
			if(!System.IO.Directory.Exists(ls_source))
				System.IO.Directory.CreateDirectory(ls_source);

			// Each file has its own try block, so the message names the file that failed; the
			// return skips verification and leaves lastBackup unchanged.
			try
			{
				System.IO.File.Copy(appPath + "\\lanrerelData.mdb",ls_source + "\\lanrerelData.mdb",true);
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show("lanrerelData.mdb 를 복사하는데 문제가 발생했습니다.\r\n\r\n하드 디스크의 여유공간 또는 상태를 확인해주십시오.\r\n\r\n다른 문제가 없다면 고객센터에 꼭 알려주십시오.","유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			try
			{
				System.IO.File.Copy( appPath + "\\lanrerelLoan.mdb",ls_source + "\\lanrerelLoan.mdb",true);
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show("lanrerelLoan.mdb 를 복사하는데 문제가 발생했습니다.\r\n\r\n하드 디스크의 여유공간 또는 상태를 확인해주십시오.\r\n\r\n다른 문제가 없다면 고객센터에 꼭 알려주십시오.","유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			try
			{
				System.IO.File.Copy( appPath + "\\lanrerelBankData.mdb",ls_source + "\\lanrerelBankData.mdb",true);
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show("lanrerelBankData.mdb 를 복사하는데 문제가 발생했습니다.\r\n\r\n하드 디스크의 여유공간 또는 상태를 확인해주십시오.\r\n\r\n다른 문제가 없다면 고객센터에 꼭 알려주십시오.","유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			try
			{
				System.IO.File.Copy( appPath + "\\soldaNixNote.mdb",ls_source + "\\soldaNixNote.mdb",true);
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show("soldaNixNote.mdb 를 복사하는데 문제가 발생했습니다.\r\n\r\n하드 디스크의 여유공간 또는 상태를 확인해주십시오.\r\n\r\n다른 문제가 없다면 고객센터에 꼭 알려주십시오.","유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			try
			{
				System.IO.File.Copy( appPath + "\\lanrerel.mdb",ls_source + "\\lanrerel.mdb",true);
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show("lanrerel.mdb 를 복사하는데 문제가 발생했습니다.\r\n\r\n하드 디스크의 여유공간 또는 상태를 확인해주십시오.\r\n\r\n다른 문제가 없다면 고객센터에 꼭 알려주십시오.","유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			try
			{
				System.IO.File.Copy( appPath + "\\lanrerelDiary.mdb",ls_source + "\\lanrerelDiary.mdb",true);
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show("lanrerelDiary.mdb 를 복사하는데 문제가 발생했습니다.\r\n\r\n하드 디스크의 여유공간 또는 상태를 확인해주십시오.\r\n\r\n다른 문제가 없다면 고객센터에 꼭 알려주십시오.","유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			try
			{
				System.IO.File.Copy( appPath + "\\lanrerelCalendar.mdb",ls_source + "\\lanrerelCalendar.mdb",true);
			}
			catch(System.Exception e2)
			{
				System.Windows.Forms.MessageBox.Show("lanrerelCalendar.mdb 를 복사하는데 문제가 발생했습니다.\r\n\r\n하드 디스크의 여유공간 또는 상태를 확인해주십시오.\r\n\r\n다른 문제가 없다면 고객센터에 꼭 알려주십시오.","유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			try
			{
				System.IO.File.Copy( appPath + "\\lanrerelBook.mdb",ls_source + "\\lanrerelBook.mdb",true);
			}
			catch(System.Exception e2)
			{
				System.Windows.Forms.MessageBox.Show("lanrerelBook.mdb 를 복사하는데 문제가 발생했습니다.\r\n\r\n하드 디스크의 여유공간 또는 상태를 확인해주십시오.\r\n\r\n다른 문제가 없다면 고객센터에 꼭 알려주십시오.","유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			try
			{
				System.IO.File.Copy( appPath + "\\lanrerelPostIt.mdb",ls_source + "\\lanrerelPostIt.mdb",true);
			}
			catch(System.Exception e2)
			{
				System.Windows.Forms.MessageBox.Show("lanrerelPostIt.mdb 를 복사하는데 문제가 발생했습니다.\r\n\r\n하드 디스크의 여유공간 또는 상태를 확인해주십시오.\r\n\r\n다른 문제가 없다면 고객센터에 꼭 알려주십시오.","유리트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			// mdb파일 용량으로 복사 체크
			long ll_size1 = 0;
			long ll_size2 = 0;
			bool lb_copy = true;
			ll_size1 = this.GetFileByte(appPath + "\\lanrerelData.mdb");
			ll_size2 = this.GetFileByte(ls_source + "\\lanrerelData.mdb");
			if (ll_size1 != ll_size2)
				lb_copy = false;

			ll_size1 = this.GetFileByte(appPath + "\\lanrerelLoan.mdb");
			ll_size2 = this.GetFileByte(ls_source + "\\lanrerelLoan.mdb");
			if (ll_size1 != ll_size2)
				lb_copy = false;

			ll_size1 = this.GetFileByte(appPath + "\\lanrerelBankData.mdb");
			ll_size2 = this.GetFileByte(ls_source + "\\lanrerelBankData.mdb");
			if (ll_size1 != ll_size2)
				lb_copy = false;

			ll_size1 = this.GetFileByte(appPath + "\\soldaNixNote.mdb");
			ll_size2 = this.GetFileByte(ls_source + "\\soldaNixNote.mdb");
			if (ll_size1 != ll_size2)
				lb_copy = false;

			ll_size1 = this.GetFileByte(appPath + "\\lanrerel.mdb");
			ll_size2 = this.GetFileByte(ls_source + "\\lanrerel.mdb");
			if (ll_size1 != ll_size2)
				lb_copy = false;

			ll_size1 = this.GetFileByte(appPath + "\\lanrerelDiary.mdb");
			ll_size2 = this.GetFileByte(ls_source + "\\lanrerelDiary.mdb");
			if (ll_size1 != ll_size2)
				lb_copy = false;

			ll_size1 = this.GetFileByte(appPath + "\\lanrerelCalendar.mdb");
			ll_size2 = this.GetFileByte(ls_source + "\\lanrerelCalendar.mdb");
			if (ll_size1 != ll_size2)
				lb_copy = false;

			ll_size1 = this.GetFileByte(appPath + "\\lanrerelBook.mdb");
			ll_size2 = this.GetFileByte(ls_source + "\\lanrerelBook.mdb");
			if (ll_size1 != ll_size2)
				lb_copy = false;

			ll_size1 = this.GetFileByte(appPath + "\\lanrerelPostIt.mdb");
			ll_size2 = this.GetFileByte(ls_source + "\\lanrerelPostIt.mdb");
			if (ll_size1 != ll_size2)
				lb_copy = false;

			// lb_copy is true only when all nine source and copy pairs have equal byte lengths.
			if (!lb_copy)
			{
				if (MessageBox.Show("백업 과정에 문제가 발생하였습니다.\r\n\r\n백업은 자료 복원시 필요하며 권장 사항입니다.\r\n\r\n백업을 다시 하시겠습니까 ?","유리트", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// After the rerun returns, this call continues and writes lastBackup too, and
					// the same write happens when the user answers No.
					this.setHddBackUp();
				}
			}

			// 설정을 추가해준다
			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
				this.oleDbConnection1.Open();

			System.Data.OleDb.OleDbCommand loledb_cmd;
			string ls_sql = "";

			ls_sql = " update ";
			ls_sql += "		lanrerelSetUpTable ";
			ls_sql += "	set ";
			// The update has no WHERE clause, so every row of lanrerelSetUpTable gets the same
			// value. The string is built into the SQL, which is possible because it holds only
			// digits, '/', ' ' and ':'.
			ls_sql += "		lastBackup = '" + ls_insertDate + "'";
			loledb_cmd = new OleDbCommand(ls_sql, this.oleDbConnection1);
			loledb_cmd.ExecuteNonQuery();
			loledb_cmd.Dispose();
			this.oleDbConnection1.Close();
		}
		#endregion

		/// <summary>
		/// Returns the file size in kilobytes, rounded down, except that any non-empty file under
		/// 1024 bytes counts as 1: 0 bytes give 0, 500 give 1, 5000 give 4. FileInfo.Length throws
		/// if the file does not exist.
		/// </summary>
		private long GetFileSize(string as_filePath)
		{
			long ll_return = 0;
			long ll_fileSize = 0;
			System.IO.FileInfo lfi_file =new System.IO.FileInfo(as_filePath);
			ll_fileSize = lfi_file.Length;
			if (ll_fileSize < 1024)
			{
				if (ll_fileSize == 0)
					ll_return = 0;
				else
					ll_return = 1;
			}
			else
			{
				ll_return = ll_fileSize / 1024;
			}
			return ll_return;
		}
		/// <summary>
		/// Reads the FTP login and seven upload flags from yuritftp.mdb, estimates the upload size,
		/// writes a marker file, copies the selected mdb files with user-ID prefixes into
		/// updateFile and, after the user confirms, uploads them through ftpCtrl1. The marker line
		/// is the date, a '|' and a '#n' tag for each selected group. The method returns early when
		/// the user is offline or the FTP connection fails.
		/// </summary>
		private void transferFTP()
		{
			// 데이터 파일들을 서버로 전송한다.
			string ls_date = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
			string ls_sql;
			String appPath = System.Windows.Forms.Application.StartupPath;
			string ls_id ="";
			string ls_pw ="";
			// A separate connection opened only for this method; oleDbConnection2 is not used
			// here.
			System.Data.OleDb.OleDbConnection oleDbConnectionTemp = new OleDbConnection();
			bool lb_ftp1 = true;
			bool lb_ftp2 = true;
			bool lb_ftp3 = true;
			bool lb_ftp4 = true;
			bool lb_ftp5 = true;
			bool lb_ftp6 = true;
			bool lb_ftp7 = true;
			this.labelFTP.Visible = true;
			System.Collections.ArrayList ar_file = new ArrayList();

		
			oleDbConnectionTemp.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + appPath + "\\yuritftp.mdb\";User ID=Admin;Jet OLEDB:DataBase Password=<DB_PASSWORD>";
			// lastFtp is stamped at the start, before the offline check, the connection test and
			// the user's confirmation.
			ls_sql = " update ";
			ls_sql += "		lanrerelFtp ";
			ls_sql += "	set ";
			ls_sql += "		lastFtp = '" + ls_date + "'";
			oleDbConnectionTemp.Open();
			this.oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnectionTemp);
			this.oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose();

			ls_sql = " select ";
			ls_sql += "		ftpID, ftpPW ";
			ls_sql += "	from ";
			ls_sql += "		lanrerelFtp ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnectionTemp);
			OleDbDataReader lreader;
			lreader = this.oleDbCommand1.ExecuteReader();
			// With several rows the last row's login wins; with none both stay empty.
			while( lreader.Read() )
			{
				ls_id = lreader.GetString(0);
				ls_pw = lreader.GetString(1);
			}
			lreader.Close();
			this.oleDbCommand1.Dispose();
			ls_sql = " select ";
			ls_sql += "		ftp1, ftp2, ftp3, ftp4, ftp5, ftp6, ftp7 ";
			ls_sql += "	from ";
			ls_sql += "		lanrerelFtp ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnectionTemp);
			lreader = this.oleDbCommand1.ExecuteReader();
			// Each flag becomes true only for "Y". If the table has no rows, all seven keep their
			// initial true.
			while( lreader.Read() )
			{
				if (lreader.GetString(0) == "Y")
				{
					lb_ftp1 = true;
				}
				else
				{
					lb_ftp1 = false;
				}
				if (lreader.GetString(1) == "Y")
				{
					lb_ftp2 = true;
				}
				else
				{
					lb_ftp2 = false;
				}
				if (lreader.GetString(2) == "Y")
				{
					lb_ftp3 = true;
				}
				else
				{
					lb_ftp3 = false;
				}
				if (lreader.GetString(3) == "Y")
				{
					lb_ftp4 = true;
				}
				else
				{
					lb_ftp4 = false;
				}
				if (lreader.GetString(4) == "Y")
				{
					lb_ftp5 = true;
				}
				else
				{
					lb_ftp5 = false;
				}
				if (lreader.GetString(5) == "Y")
				{
					lb_ftp6 = true;
				}
				else
				{
					lb_ftp6 = false;
				}
				if (lreader.GetString(6) == "Y")
				{
					lb_ftp7 = true;
				}
				else
				{
					lb_ftp7 = false;
				}
			}
			lreader.Close();
			this.oleDbCommand1.Dispose();
			oleDbConnectionTemp.Close();


			this.Cursor = Cursors.WaitCursor;

			// Sizes are summed in kilobytes from GetFileSize.
			double lg_size = 0;
			ls_date = ls_date + "|";
			// Group 1 bundles three files (lanrerel, lanrerelData and lanrerelLoan); groups 2 to 7
			// each map to one file.
			if (lb_ftp1)
			{
				ls_date += "#1";
				lg_size += this.GetFileSize(appPath + "\\lanrerel.mdb");
				lg_size += this.GetFileSize(appPath + "\\lanrerelData.mdb");
				lg_size += this.GetFileSize(appPath + "\\lanrerelLoan.mdb");
			}
			
			if (lb_ftp2)
			{
				ls_date += "#2";
				lg_size += this.GetFileSize(appPath + "\\lanrerelCalendar.mdb");
			}
			if (lb_ftp3)
			{
				ls_date += "#3";
				lg_size += this.GetFileSize(appPath + "\\lanrerelBook.mdb");
			}
			if (lb_ftp4)
			{
				ls_date += "#4";
				lg_size += this.GetFileSize(appPath + "\\lanrerelDiary.mdb");
			}
			if (lb_ftp5)
			{
				ls_date += "#5";
				lg_size += this.GetFileSize(appPath + "\\soldaNixNote.mdb");
			}
			if (lb_ftp6)
			{
				ls_date += "#6";
				lg_size += this.GetFileSize(appPath + "\\lanrerelPostIt.mdb");
			}
			if (lb_ftp7)
			{
				ls_date += "#7";
				lg_size += this.GetFileSize(appPath + "\\lanrerelKart.mdb");
			}
			
			// Converts kilobytes to megabytes with a floor of 1: 5500 KB become 5.3711 after the
			// rounding below, while anything under 1024 KB, including 0, shows as 1.
			if (lg_size < 1024)
				lg_size = 1;
			else
				lg_size = lg_size / 1024;

			lg_size = System.Math.Round(lg_size,3);
			Int32 li_fileSize = 0;
			
			// Time estimate shown in the prompt: for 5.371 MB, 5.371 * 1000 / 6000 is about 0.895,
			// times 50 gives about 44.76, which Convert.ToInt32 rounds to 45.
			if (lg_size != 0)
				li_fileSize = System.Convert.ToInt32(System.Convert.ToDouble(lg_size * 1000 / 6000) * 50);

			// 서버에 접속해야만한다.
			
			string ls_userID = FormLanrerelMain.getUserID();
			// The offline user ID stops the transfer here, after the lastFtp stamp has been
			// written.
			if (ls_userID == "_offline_")
			{
				System.Windows.Forms.MessageBox.Show("온라인 연결시에만 서버 전송을 할 수 있습니다.","유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
				this.oleDbConnection1.Open();
			this.oleDbConnection1.Close();
			// 동시에 여러 컴퓨터에서 저장시 서버에 정상 저장되지 않는 경우가 발생되어 임시파일에 날짜를 저장한 데이터를 생성하도록하며
			// 본파일은 이동완료 후 날짜 비교를 통해 날짜에 충분한 간격이 생겼을 경우에만 본파일을 덮어씌우도록 한다

			String ls_tempFile = appPath + "\\" + ls_userID + ".smv";

			System.IO.FileStream lfs_stream = new System.IO.FileStream(ls_tempFile, System.IO.FileMode.Create);
			
			System.IO.StreamWriter lsw_writer = new System.IO.StreamWriter(lfs_stream, System.Text.Encoding.Default);
		
			lsw_writer.WriteLine(ls_date);
			
			lsw_writer.Close();
			lfs_stream.Close();

			// Remote subfolder from the last two characters of is_userNumber: "12345" gives "45",
			// "7" gives "07", and an empty string gives "0".
			String ls_dir = "00";
			Int32 li_userLength = is_userNumber.Length;
			if (li_userLength > 1)
				ls_dir = is_userNumber.Substring(li_userLength - 2, 2);
			else
				ls_dir = "0" + is_userNumber;

			
			// Remote path without a leading slash; uploadFiles receives it with a trailing slash
			// added.
			string as_targetDir =  "home/mdbftp/" + ls_dir;
			System.Collections.ArrayList as_sourceList = new System.Collections.ArrayList();
			System.Collections.ArrayList as_targetList = new System.Collections.ArrayList();
	
			
			// Writes one line in the form "remote/userID.smv::local path", naming the marker file
			// and its destination.
			System.IO.FileStream lfs_stream1 = new System.IO.FileStream(appPath + "\\ftpFile.dat", System.IO.FileMode.Create);
			
			System.IO.StreamWriter lsw_writer1 = new System.IO.StreamWriter(lfs_stream1, System.Text.Encoding.Default);
		
			lsw_writer1.WriteLine(as_targetDir + "/" + ls_userID + ".smv::" + ls_tempFile);
			// 전송하고자 하는 파일과 옮길 위치를 저장한다
			
			lsw_writer1.Close();
			lfs_stream1.Close();

			// Passive mode is set both before and after connecting.
			ftpCtrl1.SetPassiveMode(true);
			ftpCtrl1.ConnectToServer("www.household.example",21, ls_id, ls_pw);

			ftpCtrl1.SetPassiveMode(true);
			// On a failed connection the control is hidden and the method returns, leaving the
			// marker and ftpFile.dat files in the startup folder.
			if (!ftpCtrl1.IsConnect())
			{
				System.Windows.Forms.MessageBox.Show("유리트 FTP 서버에 연결할 수 없습니다.\r\n\r\n방화벽 또는 보안 프로그램을 확인하여주십시오.");
				this.ftpCtrl1.Visible = false;
				return;
			}

			this.Cursor = Cursors.WaitCursor;
			// updateFile 폴더를 초기화 시킨다.
			if (!(System.IO.Directory.Exists(appPath + "\\updateFile"))) 
				System.IO.Directory.CreateDirectory(appPath + "\\updateFile");
			else
			{
				// Deleting and recreating the folder ensures that only this run's files are
				// present when it is uploaded.
				System.IO.Directory.Delete(appPath + "\\updateFile", true);
				System.IO.Directory.CreateDirectory(appPath + "\\updateFile");
			}
			
			// updateFile 폴더에 전송할 mdb 파일을 복사한다
			System.Collections.ArrayList as_sourceList1 = new System.Collections.ArrayList();
			System.Collections.ArrayList as_targetFileName = new System.Collections.ArrayList();

			as_sourceList1.Clear();
			as_targetFileName.Clear();
			// ar_file lists the names, relative to updateFile, that uploadFiles sends; the marker
			// file is added first and is always included.
			ar_file.Add(ls_userID + ".smv");
			System.IO.File.Copy( appPath + "\\" + ls_userID + ".smv",appPath + "\\updateFile\\" + ls_userID + ".smv",true);
			if (lb_ftp1)
			{
				ar_file.Add(ls_userID + "_yuritdata.mdb");
				as_sourceList1.Add("lanrerelData.mdb");
				as_targetFileName.Add(ls_userID + "_yuritdata.mdb");
				System.IO.File.Copy( appPath + "\\lanrerelData.mdb",appPath + "\\updateFile\\" + ls_userID + "_yuritdata.mdb",true);

				ar_file.Add(ls_userID + "_lanrerelLoan.mdb");
				as_sourceList1.Add("lanrerelLoan.mdb");
				as_targetFileName.Add(ls_userID + "_lanrerelLoan.mdb");
				System.IO.File.Copy( appPath + "\\lanrerelLoan.mdb",appPath + "\\updateFile\\" + ls_userID + "_lanrerelLoan.mdb",true);
			}

			if (lb_ftp2)
			{
				ar_file.Add(ls_userID + "_lanrerelCalendar.mdb");
				as_sourceList1.Add("lanrerelCalendar.mdb");
				as_targetFileName.Add(ls_userID + "_lanrerelCalendar.mdb");
				System.IO.File.Copy( appPath + "\\lanrerelCalendar.mdb",appPath + "\\updateFile\\" + ls_userID + "_lanrerelCalendar.mdb",true);
			}

			if (lb_ftp3)
			{
				ar_file.Add(ls_userID + "_lanrerelBook.mdb");
				as_sourceList1.Add("lanrerelBook.mdb");
				as_targetFileName.Add(ls_userID + "_lanrerelBook.mdb");
				System.IO.File.Copy( appPath + "\\lanrerelBook.mdb",appPath + "\\updateFile\\" + ls_userID + "_lanrerelBook.mdb",true);
			}

			if (lb_ftp4)
			{
				ar_file.Add(ls_userID + "_lanrerelDiary.mdb");
				as_sourceList1.Add("lanrerelDiary.mdb");
				as_targetFileName.Add(ls_userID + "_lanrerelDiary.mdb");
				System.IO.File.Copy( appPath + "\\lanrerelDiary.mdb",appPath + "\\updateFile\\" + ls_userID + "_lanrerelDiary.mdb",true);
			}

			if (lb_ftp5)
			{
				ar_file.Add(ls_userID + "_soldaNixNote.mdb");
				as_sourceList1.Add("soldaNixNote.mdb");
				as_targetFileName.Add(ls_userID + "_soldaNixNote.mdb");
				System.IO.File.Copy( appPath + "\\soldaNixNote.mdb",appPath + "\\updateFile\\" + ls_userID + "_soldaNixNote.mdb",true);
			}

			if (lb_ftp6)
			{
				ar_file.Add(ls_userID + "_lanrerelPostIt.mdb");
				as_sourceList1.Add("lanrerelPostIt.mdb");
				as_targetFileName.Add(ls_userID + "_lanrerelPostIt.mdb");
				System.IO.File.Copy( appPath + "\\lanrerelPostIt.mdb",appPath + "\\updateFile\\" + ls_userID + "_lanrerelPostIt.mdb",true);
			}

			if (lb_ftp7)
			{
				ar_file.Add(ls_userID + "_lanrerelKart.mdb");
				as_sourceList1.Add("lanrerelKart.mdb");
				as_targetFileName.Add(ls_userID + "_lanrerelKart.mdb");
				System.IO.File.Copy( appPath + "\\lanrerelKart.mdb",appPath + "\\updateFile\\" + ls_userID + "_lanrerelKart.mdb",true);
			}

			// 설정된게 있을경우 업로드
			if (ls_date.IndexOf("#") > 0 )
			{
				// The marker starts with the date, so "#" can only appear after index 0, and
				// IndexOf is above 0 exactly when at least one group flag was set.
				if (MessageBox.Show("유리트의 자료는 설치된 컴퓨터에 저장됩니다. 회사, 집 등을 오가며 사용하시거나 수리, 재설치, 포맷시에는 USB 메모리 또는 서버 전송을 통해 자료를 옮길 수 있습니다.\r\n\r\n금융감독원의 방침에 따라 개인 금융 정보가 담겨있는 파일은 서버에 올리지않으며 서버 전송을 통해 다른 컴퓨터에서 자료를 받을 시 계좌 정보는 재입력하셔야합니다.\r\n\r\n서버 전송 용량 : " + lg_size.ToString() + " MB\r\n예상 소요 시간 : " + li_fileSize.ToString() + " 초\r\n\r\n서버로 파일을 전송하시겠습니까 ?","유리트", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
				{
					this.ftpCtrl1.Visible = false;
					this.Cursor = Cursors.Default;
				}
				else
				{
                    // When the minimize box is checked, usbCopy runs again here, in addition to
                    // the call made by labelClose_Click.
                    if (this.checkBoxMinimize.Checked)
                    {
                        this.WindowState = FormWindowState.Minimized;
                        this.Owner.WindowState = FormWindowState.Minimized;
						// USB 복사 명령을 내린다
						this.usbCopy();

                    }
                    this.Invalidate(true);
					this.Refresh();
					// Remote directory first, then the local folder, then the file names to send
					// from it.
					ftpCtrl1.uploadFiles(as_targetDir + "/", appPath + "\\updateFile\\", ar_file);
					// Polls every 100 ms on the UI thread until getStatus reports 100. There is no
					// timeout, so the loop ends only when that value is reached.
					do
					{
						System.Threading.Thread.Sleep(100);
					}
					while (this.ftpCtrl1.getStatus() != 100);
					// A further one-second pause follows before the folder is emptied and the
					// connection closed.
					System.Threading.Thread.Sleep(1000);
					this.Cursor = Cursors.Default;
					// 다 사용한 폴더는 초기화시킨다
					System.IO.Directory.Delete(appPath + "\\updateFile", true);
					System.IO.Directory.CreateDirectory(appPath + "\\updateFile");
				
					ftpCtrl1.Disconnect();
					this.ftpCtrl1.Visible = false;
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("[다이어리] -> [환경설정] 에서 서버로 전송할 파일을 설정하지 않으셧습니다.\r\n\r\n서버로 파일을 전송하지 않습니다.","유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.ftpCtrl1.Visible = false;
			}

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Exact byte length, used by usbCopy and setHddBackUp to compare originals with copies;
		/// throws if the file is missing.
		/// </summary>
		private long GetFileByte(string as_filePath)
		{
			System.IO.FileInfo lfi_file =new System.IO.FileInfo(as_filePath);
			return lfi_file.Length;
		}

		private void labelFTP_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Runs on every close. Unless the form was cancelled, it shows the USB confirmation: with
		/// the folder after a successful USB copy, or with "NO" when USB mode is on but nothing was
		/// copied.
		/// </summary>
		private void FormDbOptimize_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Exact comparison, so "CloseOK" and "CloseOKOK" both pass.
			if (this.is_chk != "CloseNo")
            {
                // Checked before the label text, so a successful copy always shows the folder
                // variant.
                if (this.ib_exitWithUSBGuide)
                {
                    FormConfirmUSBBackUp lw_sub = new FormConfirmUSBBackUp(usbFolderBackuped);
                    lw_sub.ShowDialog();
                }
                else if (this.label1.Text == "USB 를 연결후 종료하시면 자동 백업됩니다")
                {
                    // The text must match the one set in FormDbOptimize_Load character for
                    // character.
                    FormConfirmUSBBackUp lw_sub = new FormConfirmUSBBackUp("NO");
                    lw_sub.ShowDialog();
                }
            }
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void oleDbConnection2_InfoMessage(object sender, System.Data.OleDb.OleDbInfoMessageEventArgs e)
		{
		
		}

		private void checkBoxMinimize_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void label2_Click(object sender, System.EventArgs e)
		{
		
		}

		private void oleDbConnection1_InfoMessage(object sender, System.Data.OleDb.OleDbInfoMessageEventArgs e)
		{
		
		}
		/// <summary>
		/// Mobile sync. It first counts pending income and expense notes, unsent deletions and
		/// unsent budget rows, and stops with a message when the total is 0. Each note and budget
		/// row is then posted with up to four attempts and marked n_share = 'N' only after success;
		/// each deletion is posted once and its entry removed. The first row that still fails stops
		/// the remaining steps of its group, leaves those rows pending for the next run and sets
		/// lb_share.
		/// </summary>
		private void shareServer()
		{
			string ls_sql = "";
			// Failure flag: true means at least one row could not be sent, which selects the
			// warning message at the end.
			bool lb_share = false;
			string ls_status = "";
			double ld_total = 0;

			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
				this.oleDbConnection1.Open();

			// Counts only notes whose tree type is '수입' or '지출' (income or expense), matching the
			// later select, so the progress total covers the rows that can be sent.
			ls_sql = " select ";
			ls_sql += "		count(*) ";
			ls_sql += " from ";
			ls_sql += "		noteDetail nd, treeTable tt ";
			ls_sql += "	where ";
			ls_sql += "		nd.nodeID = tt.treeid ";
			ls_sql += "		and nd.n_share <> 'N' ";
			ls_sql += "		and (tt.treeType = '수입' or tt.treeType = '지출') ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

			// A failing count query adds 0 instead of stopping the sync.
			try
			{
				ld_total = System.Convert.ToDouble(this.oleDbCommand1.ExecuteScalar());
			}
			catch (System.Exception e)
			{
				ld_total = 0;
			}
			this.oleDbCommand1.Dispose();

			ls_sql = " select ";
			ls_sql += "		count(*) ";
			ls_sql += "	from ";
			ls_sql += "		deletedNoteID ";
			ls_sql += "	where ";
			ls_sql += "		chk = 'N' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			try
			{
				ld_total += System.Convert.ToDouble(this.oleDbCommand1.ExecuteScalar());
			}
			catch (System.Exception e)
			{
				ld_total += 0;
			}
			this.oleDbCommand1.Dispose();

			ls_sql = " select ";
			ls_sql += "		count(*) ";
			ls_sql += " from ";
			ls_sql += "		budgetList ";
			ls_sql += "	where ";
			ls_sql += "		n_share <> 'N' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			try
			{
				ld_total += System.Convert.ToDouble(this.oleDbCommand1.ExecuteScalar());
			}
			catch (System.Exception e)
			{
				ld_total += 0;
			}
			this.oleDbCommand1.Dispose();
			
			// 전송할 건수가 없으면 그대로 리턴
			if (ld_total == 0)
			{
				// The connection is closed before the message so nothing stays open while the user
				// reads it.
				this.oleDbConnection1.Close();
				MessageBox.Show("서버와 동기화를 할 새로 생성된 또는 정정된 자료가 없습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// 건당 0.027 초 전송
			this.panelNShare.Visible = true;
			// One step per row; Maximum is the total of all three counts.
			this.progressBar1.Step = 1;
			this.progressBar1.Value = 0;
			this.progressBar1.Maximum = System.Convert.ToInt32(ld_total);

			// 0.027 s per row: 1000 rows give 27 seconds.
			Int32 li_time =	System.Convert.ToInt32(ld_total * 0.027);

			this.labelNCount.Text = ld_total.ToString();
			this.labelNTime.Text = li_time.ToString();
			Int32	li_payType = 0;

			// OLDB에 연결
			if (this.oleDbConnection3.State == System.Data.ConnectionState.Closed)
				this.oleDbConnection3.Open();

			// Reads on oleDbConnection1 while the updates below run on oleDbConnection3, because a
			// connection cannot run another command while its reader is open.
			ls_sql = " select ";
			ls_sql += "		nd.noteID, nd.noteDate + nd.noteDateDay, nd.noteMemo, nd.noteValue, tt.treeType, tt.treeName, nd.n_share, nd.payType";
			ls_sql += " from ";
			ls_sql += "		noteDetail nd, treeTable tt ";
			ls_sql += "	where ";
			ls_sql += "		nd.nodeID = tt.treeid ";
			ls_sql += "		and nd.n_share <> 'N' ";
			ls_sql += "		and (tt.treeType = '수입' or tt.treeType = '지출') ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			OleDbDataReader lreader;
			lreader = this.oleDbCommand1.ExecuteReader();
			// payType is reduced to three values: 0 stays 0, 1 and 2 become 1, and 3 or more
			// become 2.
			while( lreader.Read() )
			{
				// paytype => 단일(0), 총계(1), 일부(2)의 형태로 전송시킨다
				if (lreader.GetInt32(7) == 0)
				{
					li_payType = 0;
				}
				else if (lreader.GetInt32(7) < 3)
				{
					li_payType = 1;
				}
				else
				{
					li_payType = 2;
				}

				// 전송 실패시 재시도한다
				if ( !this.sendToServer(lreader.GetInt32(0), lreader.GetString(1), lreader.GetString(2), lreader.GetInt32(3), lreader.GetString(4), lreader.GetString(5), lreader.GetString(6), li_payType) )
				{
					// Retries after 200 ms, then twice after 1 second, so four attempts in all
					// before giving up.
					System.Threading.Thread.Sleep(200);
					if ( !this.sendToServer(lreader.GetInt32(0), lreader.GetString(1), lreader.GetString(2), lreader.GetInt32(3), lreader.GetString(4), lreader.GetString(5), lreader.GetString(6), li_payType) )
					{
						System.Threading.Thread.Sleep(1000);
						if ( !this.sendToServer(lreader.GetInt32(0), lreader.GetString(1), lreader.GetString(2), lreader.GetInt32(3), lreader.GetString(4), lreader.GetString(5), lreader.GetString(6), li_payType) )
						{
							System.Threading.Thread.Sleep(1000);
							if ( !this.sendToServer(lreader.GetInt32(0), lreader.GetString(1), lreader.GetString(2), lreader.GetInt32(3), lreader.GetString(4), lreader.GetString(5), lreader.GetString(6), li_payType))
							{
								// After the fourth failure the loop ends; this row and the rest
								// stay unmarked for the next run.
								lb_share = true;
								break;
							}
						}
					}
				}
				// ToString("n") gives grouped digits with two decimals, for example 1234 gives
				// "1,234.00"; dropping the last three characters leaves "1,234". This assumes the
				// culture uses two decimal digits and a one-character separator.
				ls_status = ld_total.ToString("n");
				this.labelNCount.Text = ls_status.Substring(0, ls_status.Length - 3) + " 건";
				this.labelNTime.Text = li_time.ToString() + " 초";

				// 업데이트
				ls_sql = " update ";
				ls_sql += "		noteDetail ";
				ls_sql += "	set ";
				ls_sql += "		n_share = 'N' ";
				ls_sql += "	where ";
				// Runs on oleDbConnection3 because the reader is still open on oleDbConnection1.
				// The ID is built into the SQL from an int.
				ls_sql += "		noteID = " + lreader.GetInt32(0).ToString();
				this.oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection3);
				this.oleDbCommand2.ExecuteNonQuery();
				this.oleDbCommand2.Dispose();

				// Refresh repaints at once, because the loop runs on the UI thread and gives
				// normal painting no chance to run.
				this.progressBar1.PerformStep();
				this.panelNShare.Refresh();
				this.progressBar1.Refresh();
				ld_total --;
				li_time = Convert.ToInt32(ld_total * 0.027);
			}
			lreader.Close();
			this.oleDbCommand1.Dispose();
			
			ls_sql = " select ";
			ls_sql += "		noteID ";
			ls_sql += " from ";
			ls_sql += "		deletedNoteID ";
			ls_sql += "	where ";
			ls_sql += "		chk = 'N' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			OleDbDataReader lreader1;
			lreader1 = this.oleDbCommand1.ExecuteReader();
			this.labelShareTitle.Text = "컴퓨터의 삭제된 자료를 서버와 동기화중입니다.";
			while( lreader1.Read() )
			{
				// Deletions get a single attempt, with no retry.
				if ( !this.sendToServerDelete(lreader1.GetInt32(0)) )
				{
					lb_share = true;
					break;
				}
				ls_status = ld_total.ToString("n");
				this.labelNCount.Text = ls_status.Substring(0, ls_status.Length - 3) + " 건";
				this.labelNTime.Text = li_time.ToString() + " 초";

				this.progressBar1.PerformStep();
				this.panelNShare.Refresh();
				this.progressBar1.Refresh();
				ld_total --;
				li_time = System.Convert.ToInt32(ld_total * 0.027);
				// Removes every deletedNoteID row with this noteID, whatever its chk value.
				ls_sql = " delete from ";
				ls_sql += "		deletedNoteID ";
				ls_sql += "	where ";
				ls_sql += "		noteID = " + lreader1.GetInt32(0).ToString();
				this.oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection3);
				this.oleDbCommand2.ExecuteNonQuery();
				this.oleDbCommand2.Dispose();
			}
			lreader1.Close();
			this.oleDbCommand1.Dispose();

			ls_sql = " select ";
			ls_sql += "		tt.treeName, bd.bmonth1, bd.bmonth2, bd.bmonth3, bd.bmonth4, bd.bmonth5, bd.bmonth6, bd.bmonth7, bd.bmonth8, bd.bmonth9, bd.bmonth10, bd.bmonth11, bd.bmonth12, bd.bid, bd.byear, tt.treeType";
			ls_sql += " from ";
			ls_sql += "		budgetList bd, treeTable tt ";
			ls_sql += "	where ";
			ls_sql += "		bd.treeID = tt.treeid ";
			ls_sql += "		and bd.n_share <> 'N' ";
			ls_sql += "		and (tt.treeType = '수입' or tt.treeType = '지출') ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			lreader = this.oleDbCommand1.ExecuteReader();
			// 'I' for income ('수입'); every other tree type becomes 'O'.
			string ls_type = "I";
			this.labelShareTitle.Text = "컴퓨터의 예산 자료를 서버와 동기화중입니다.";
			while( lreader.Read() )
			{
				if (lreader.GetString(15) == "수입")
					ls_type = "I";
				else
					ls_type = "O";
				// 전송 실패시 재시도한다
				if ( !this.sendBudgetToServer(lreader.GetString(0), lreader.GetInt32(1), lreader.GetInt32(2), lreader.GetInt32(3), lreader.GetInt32(4), lreader.GetInt32(5), lreader.GetInt32(6), lreader.GetInt32(7), lreader.GetInt32(8), lreader.GetInt32(9), lreader.GetInt32(10), lreader.GetInt32(11), lreader.GetInt32(12), lreader.GetInt32(14), ls_type) )
				{
					// Same four-attempt pattern as for notes. The fields passed are column 0 (tree
					// name), columns 1 to 12 (months), column 14 (year) and the type; column 13,
					// the bid, keys the update below.
					System.Threading.Thread.Sleep(200);
					if ( !this.sendBudgetToServer(lreader.GetString(0), lreader.GetInt32(1), lreader.GetInt32(2), lreader.GetInt32(3), lreader.GetInt32(4), lreader.GetInt32(5), lreader.GetInt32(6), lreader.GetInt32(7), lreader.GetInt32(8), lreader.GetInt32(9), lreader.GetInt32(10), lreader.GetInt32(11), lreader.GetInt32(12), lreader.GetInt32(14), ls_type) )
					{
						System.Threading.Thread.Sleep(1000);
						if ( !this.sendBudgetToServer(lreader.GetString(0), lreader.GetInt32(1), lreader.GetInt32(2), lreader.GetInt32(3), lreader.GetInt32(4), lreader.GetInt32(5), lreader.GetInt32(6), lreader.GetInt32(7), lreader.GetInt32(8), lreader.GetInt32(9), lreader.GetInt32(10), lreader.GetInt32(11), lreader.GetInt32(12), lreader.GetInt32(14), ls_type) )
						{
							System.Threading.Thread.Sleep(1000);
							if ( !this.sendBudgetToServer(lreader.GetString(0), lreader.GetInt32(1), lreader.GetInt32(2), lreader.GetInt32(3), lreader.GetInt32(4), lreader.GetInt32(5), lreader.GetInt32(6), lreader.GetInt32(7), lreader.GetInt32(8), lreader.GetInt32(9), lreader.GetInt32(10), lreader.GetInt32(11), lreader.GetInt32(12), lreader.GetInt32(14), ls_type) )
							{
								lb_share = true;
								break;
							}
						}
					}
				}
				ls_status = ld_total.ToString("n");
				this.labelNCount.Text = ls_status.Substring(0, ls_status.Length - 3) + " 건";
				this.labelNTime.Text = li_time.ToString() + " 초";

				// 업데이트
				ls_sql = " update ";
				ls_sql += "		budgetList ";
				ls_sql += "	set ";
				ls_sql += "		n_share = 'N' ";
				ls_sql += "	where ";
				// Marks the budget row as shared only after one of the attempts succeeded.
				ls_sql += "		bid = " + lreader.GetInt32(13).ToString();
				this.oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection3);
				this.oleDbCommand2.ExecuteNonQuery();
				this.oleDbCommand2.Dispose();

				this.progressBar1.PerformStep();
				this.panelNShare.Refresh();
				this.progressBar1.Refresh();
				ld_total --;
				li_time = Convert.ToInt32(ld_total * 0.027);
			}
			lreader.Close();
			oleDbCommand1.Dispose();

			this.oleDbConnection1.Close();
			this.oleDbConnection3.Close();
			labelNCount.Text = "완료";
			// One message covers all three groups; success is reported only when no row in any
			// group failed.
			if (lb_share)
			{
				System.Windows.Forms.MessageBox.Show("서버 연결이 원활하지 않아 서버와 자료 동기화가 되지 않았습니다.","유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("서버와 자료 동기화가 완료되었습니다.","유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			this.panelNShare.Visible = false;

		}

		/// <summary>
		/// Posts a deletion marker (n_share=D) for one note to the mobile endpoint. Returns true
		/// when any response arrives and false when an exception is thrown; for HTTP requests
		/// GetResponse throws WebException on error status codes, so those also count as failures.
		/// The response body is not read.
		/// </summary>
		private bool sendToServerDelete(Int32 ai_noteID)
		{
			System.Net.WebResponse objResponse = null;
			string URLFORPOSTING = "http://household.example/mobile/control/writeToServer.php";
			// The loop below copies ls_data segment by segment and delimiter by delimiter, so sb
			// ends equal to ls_data: "a=1&b=2" is appended as "a", "=", "1", "&", "b", "=", "2".
			char[] ary = {'?', '=', '&'};
			byte[] postBytes = null;
			Int32 li_readCount = 0;
			Int32 nIdx;
			// Only user_id and the note ID vary here; both are sent unencoded.
			string ls_data = "user_id=" + this.is_userID;
				ls_data += "&n_noteID=" + ai_noteID.ToString();
				ls_data += "&n_share=D";

			try
			{
				// HttpWebRequest 생성
				System.Net.WebRequest objRequest = System.Net.WebRequest.Create(URLFORPOSTING);
				// 요청 방식을 POST로
				objRequest.Method = "POST";
               
				// x-www-form-urlencoded 방식으로 폼 데이타를 서버에 보낸다.
				objRequest.ContentType = "application/x-www-form-urlencoded";
 
				//------ 요청 스트림에 데이타 삽입 --------------
 
				// 데이타를 바이트 배열로 얻는다.
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
 
				if(ls_data != null) // 내용이 있을 때만
				{
					while (li_readCount < ls_data.Length)
					{
						nIdx  = ls_data.IndexOfAny(ary, li_readCount);
 
						if (nIdx == -1)
						{
							sb.Append(ls_data.Substring(li_readCount, ls_data.Length-li_readCount));
							break;
						}
						else
						{
							sb.Append(ls_data.Substring(li_readCount, nIdx-li_readCount));
							sb.Append(ls_data.Substring(nIdx, 1));
							li_readCount = (nIdx+1);
						}
					}           
					// Encoding.Default is the system ANSI code page, the same encoding the other
					// builders pass to UrlEncode, so encoded values and the body agree.
					postBytes = System.Text.Encoding.Default.GetBytes(sb.ToString());
					objRequest.ContentLength = postBytes.Length;
					System.IO.Stream reqStream = objRequest.GetRequestStream();
					reqStream.Write(postBytes, 0, postBytes.Length);
					reqStream.Close();
				}
				else   objRequest.ContentLength = 0;
 
				// 요청		
				objResponse = objRequest.GetResponse();
				System.IO.Stream ReceiveStream = objResponse.GetResponseStream();
				System.Text.Encoding encode = System.Text.Encoding.Default;
 
				// The reader is created but not read; closing objResponse in finally releases the
				// connection.
				System.IO.StreamReader sr = new System.IO.StreamReader(ReceiveStream, encode);
			}
			catch(System.Exception ie)
			{
				// The error text is discarded; callers see only false.
				string ls_error = ie.Message;
				return false;
			}
			finally
			{
				// objResponse stays null when the failure happened before a response arrived.
				if(objResponse != null) 
					objResponse.Close();
			}
			return true;
		}

		/// <summary>
		/// Posts a deletion marker for one row of the named table to that table's iPhone endpoint.
		/// "treeTable", "bankTable", "cardTable", "bankDetail" and "fixedTable" select their own
		/// endpoints; any other name, including "noteDetail", uses the note detail one. Returns
		/// false on any exception.
		/// </summary>
		private bool sendToIPhoneServerDelete(Int32 ai_noteID, string as_tableName)
		{
			System.Net.WebResponse objResponse = null;
			string URLFORPOSTING = "http://household.example/mobile/control/p_writeNoteDetailToServer.php";
			if (as_tableName == "treeTable")
				URLFORPOSTING = "http://household.example/mobile/control/p_writeTreeToServer.php";
			else if (as_tableName == "bankTable")
				URLFORPOSTING = "http://household.example/mobile/control/p_writeBankToServer.php";
			else if (as_tableName == "cardTable")
				URLFORPOSTING = "http://household.example/mobile/control/p_writeCardToServer.php";
			else if (as_tableName == "bankDetail")
				URLFORPOSTING = "http://household.example/mobile/control/p_writeBankDetailToServer.php";
			else if (as_tableName == "fixedTable")
				URLFORPOSTING = "http://household.example/mobile/control/p_writeFixedToServer.php";

			char[] ary = {'?', '=', '&'};
			byte[] postBytes = null;
			Int32 li_readCount = 0;
			Int32 nIdx;

			// The row key is always sent as noteID, whichever table it belongs to.
			string ls_data = "user_id=" + this.is_userID;
				ls_data += "&noteID=" + ai_noteID.ToString();
				ls_data += "&n_share=D";

			try
			{
				// HttpWebRequest 생성
				System.Net.WebRequest objRequest = System.Net.WebRequest.Create(URLFORPOSTING);
				// 요청 방식을 POST로
				objRequest.Method = "POST";
               
				// x-www-form-urlencoded 방식으로 폼 데이타를 서버에 보낸다.
				objRequest.ContentType = "application/x-www-form-urlencoded";
 
				//------ 요청 스트림에 데이타 삽입 --------------
 
				// 데이타를 바이트 배열로 얻는다.
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
 
				if(ls_data != null) // 내용이 있을 때만
				{
					while (li_readCount < ls_data.Length)
					{
						nIdx  = ls_data.IndexOfAny(ary, li_readCount);
 
						if (nIdx == -1)
						{
							sb.Append(ls_data.Substring(li_readCount, ls_data.Length-li_readCount));
							break;
						}
						else
						{
							sb.Append(ls_data.Substring(li_readCount, nIdx-li_readCount));
							sb.Append(ls_data.Substring(nIdx, 1));
							li_readCount = (nIdx+1);
						}
					}           
					postBytes = System.Text.Encoding.Default.GetBytes(sb.ToString());
					objRequest.ContentLength = postBytes.Length;
					System.IO.Stream reqStream = objRequest.GetRequestStream();
					reqStream.Write(postBytes, 0, postBytes.Length);
					reqStream.Close();
				}
				else   objRequest.ContentLength = 0;
 
				// 요청		
				objResponse = objRequest.GetResponse();
				System.IO.Stream ReceiveStream = objResponse.GetResponseStream();
				System.Text.Encoding encode = System.Text.Encoding.Default;
 
				System.IO.StreamReader sr = new System.IO.StreamReader(ReceiveStream, encode);
			}
			catch(System.Exception ie)
			{
				string ls_error = ie.Message;
				return false;
			}
			finally
			{
				if(objResponse != null) 
					objResponse.Close();
			}
			return true;
		}

		/// <summary>
		/// Posts one budget row: year, URL-encoded tree name, twelve monthly amounts and the type
		/// ('I' or 'O'). Returns false on any exception, which lets shareServer retry.
		/// </summary>
		private bool sendBudgetToServer(string as_treeName, Int32 ai_m1, Int32 ai_m2, Int32 ai_m3, Int32 ai_m4, Int32 ai_m5, Int32 ai_m6, Int32 ai_m7, Int32 ai_m8, Int32 ai_m9, Int32 ai_m10, Int32 ai_m11, Int32 ai_m12, Int32 ai_year, string as_treeType)
		{
			System.Net.WebResponse objResponse = null;
			string URLFORPOSTING = "http://household.example/mobile/control/writeBudgetToServer.php";
			char[] ary = {'?', '=', '&'};
			byte[] postBytes = null;
			Int32 li_readCount = 0;
			Int32 nIdx;
			string ls_data = "user_id=" + this.is_userID;
			ls_data += "&b_year=" + ai_year.ToString();
			// UrlEncode with the ANSI code page keeps characters such as '&' or '=' in the name
			// from breaking the form fields.
			ls_data += "&b_tree=" + System.Web.HttpUtility.UrlEncode(as_treeName, System.Text.Encoding.Default);
			ls_data += "&m1=" + ai_m1;
			ls_data += "&m2=" + ai_m2;
			ls_data += "&m3=" + ai_m3;
			ls_data += "&m4=" + ai_m4;
			ls_data += "&m5=" + ai_m5;
			ls_data += "&m6=" + ai_m6;
			ls_data += "&m7=" + ai_m7;
			ls_data += "&m8=" + ai_m8;
			ls_data += "&m9=" + ai_m9;
			ls_data += "&m10=" + ai_m10;
			ls_data += "&m11=" + ai_m11;
			ls_data += "&m12=" + ai_m12;
			ls_data += "&b_treeType=" + as_treeType;
			try
			{
				// HttpWebRequest 생성
				System.Net.WebRequest objRequest = System.Net.WebRequest.Create(URLFORPOSTING);
				// 요청 방식을 POST로
				objRequest.Method = "POST";
               
				// x-www-form-urlencoded 방식으로 폼 데이타를 서버에 보낸다.
				objRequest.ContentType = "application/x-www-form-urlencoded";
 
				//------ 요청 스트림에 데이타 삽입 --------------
 
				// 데이타를 바이트 배열로 얻는다.
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
 
				if(ls_data != null) // 내용이 있을 때만
				{
					while (li_readCount < ls_data.Length)
					{
						nIdx  = ls_data.IndexOfAny(ary, li_readCount);
 
						if (nIdx == -1)
						{
							sb.Append(ls_data.Substring(li_readCount, ls_data.Length-li_readCount));
							break;
						}
						else
						{
							sb.Append(ls_data.Substring(li_readCount, nIdx-li_readCount));
							sb.Append(ls_data.Substring(nIdx, 1));
							li_readCount = (nIdx+1);
						}
					}           
					postBytes = System.Text.Encoding.Default.GetBytes(sb.ToString());
					objRequest.ContentLength = postBytes.Length;
					System.IO.Stream reqStream = objRequest.GetRequestStream();
					reqStream.Write(postBytes, 0, postBytes.Length);
					reqStream.Close();
				}
				else   objRequest.ContentLength = 0;
 
				// 요청		
				objResponse = objRequest.GetResponse();
				System.IO.Stream ReceiveStream = objResponse.GetResponseStream();
				System.Text.Encoding encode = System.Text.Encoding.Default;
 
				System.IO.StreamReader sr = new System.IO.StreamReader(ReceiveStream, encode);
			}
			catch(System.Exception ie)
			{
				string ls_error = ie.Message;
				return false;
			}
			finally
			{
				if(objResponse != null) 
					objResponse.Close();
			}
			return true;
		}
		/// <summary>
		/// Posts one note to the mobile endpoint with its date, memo, amount, ID, tree name, share
		/// state and reduced pay type. Returns false on any exception.
		/// </summary>
		private bool sendToServer(Int32 ai_noteID, string as_date, string as_memo, Int32 ai_money, string as_type, string as_treeName, string as_n_share, Int32 ai_payType)
		{
			System.Net.WebResponse objResponse = null;
			string URLFORPOSTING = "http://household.example/mobile/control/writeToServer.php";
			char[] ary = {'?', '=', '&'};
			byte[] postBytes = null;
			Int32 li_readCount = 0;
			Int32 nIdx;
			// Only '지출' (expense) becomes 'O'; every other type is sent as 'I'.
			string ls_type = "I";
			if (as_type == "지출")
				ls_type = "O";
			string ls_data = "user_id=" + this.is_userID;
			ls_data += "&n_date=" + as_date;
			ls_data += "&n_memo=" + System.Web.HttpUtility.UrlEncode(as_memo, System.Text.Encoding.Default);
			ls_data += "&n_money=" + ai_money.ToString();
			ls_data += "&n_noteID=" + ai_noteID.ToString();
			ls_data += "&n_tree=" + System.Web.HttpUtility.UrlEncode(as_treeName, System.Text.Encoding.Default);
			ls_data += "&n_type=" + ls_type;
			ls_data += "&n_share=" + as_n_share;
			ls_data += "&n_payType=" + ai_payType.ToString();
			try
			{
				// HttpWebRequest 생성
				System.Net.WebRequest objRequest = System.Net.WebRequest.Create(URLFORPOSTING);
				// 요청 방식을 POST로
				objRequest.Method = "POST";
               
				// x-www-form-urlencoded 방식으로 폼 데이타를 서버에 보낸다.
				objRequest.ContentType = "application/x-www-form-urlencoded";
 
				//------ 요청 스트림에 데이타 삽입 --------------
 
				// 데이타를 바이트 배열로 얻는다.
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
 
				if(ls_data != null) // 내용이 있을 때만
				{
					while (li_readCount < ls_data.Length)
					{
						nIdx  = ls_data.IndexOfAny(ary, li_readCount);
 
						if (nIdx == -1)
						{
							sb.Append(ls_data.Substring(li_readCount, ls_data.Length-li_readCount));
							break;
						}
						else
						{
							sb.Append(ls_data.Substring(li_readCount, nIdx-li_readCount));
							sb.Append(ls_data.Substring(nIdx, 1));
							li_readCount = (nIdx+1);
						}
					}           
					postBytes = System.Text.Encoding.Default.GetBytes(sb.ToString());
					objRequest.ContentLength = postBytes.Length;
					System.IO.Stream reqStream = objRequest.GetRequestStream();
					reqStream.Write(postBytes, 0, postBytes.Length);
					reqStream.Close();
				}
				else   objRequest.ContentLength = 0;
 
				// 요청		
				objResponse = objRequest.GetResponse();
				System.IO.Stream ReceiveStream = objResponse.GetResponseStream();
				System.Text.Encoding encode = System.Text.Encoding.Default;
 
				System.IO.StreamReader sr = new System.IO.StreamReader(ReceiveStream, encode);
			}
			catch(System.Exception ie)
			{
				string ls_error = ie.Message;
				return false;
			}
			finally
			{
				if(objResponse != null) 
					objResponse.Close();
			}
			return true;
		}
		/// <summary>
		/// Posts one noteDetail row with all its columns to the iPhone endpoint; memo and
		/// acquaintance are URL-encoded, the rest sent as text. Returns false on any exception.
		/// </summary>
		private bool sendToIPhoneServer(Int32 ai_noteID, string as_noteDate, string as_noteMemo, Int32 ai_noteValue, Int32 ai_treeID, Int32 ai_noteWeek, string as_share, Int32 ai_payType, Int32 ai_bankID, Int32 ai_cardID, Int32 ai_fixedID, string as_acquaintance, Int32 ai_noteType)
		{
			System.Net.WebResponse objResponse = null;
			string URLFORPOSTING = "http://household.example/mobile/control/p_writeNoteDetailToServer.php";
			char[] ary = {'?', '=', '&'};
			byte[] postBytes = null;
			Int32 li_readCount = 0;
			Int32 nIdx;
			
			string ls_data = "user_id=" + this.is_userID;
			ls_data += "&noteDate=" + as_noteDate;
			ls_data += "&noteMemo=" + System.Web.HttpUtility.UrlEncode(as_noteMemo, System.Text.Encoding.Default);
			ls_data += "&noteValue=" + ai_noteValue.ToString();
			ls_data += "&noteID=" + ai_noteID.ToString();
			ls_data += "&treeID=" + ai_treeID;
			ls_data += "&payType=" + ai_payType.ToString();
			ls_data += "&n_share=" + as_share;
			ls_data += "&noteWeek=" + ai_noteWeek.ToString();
			ls_data += "&bankID=" + ai_bankID.ToString();
			ls_data += "&cardID=" + ai_cardID.ToString();
			ls_data += "&fixedID=" + ai_fixedID.ToString();
			ls_data += "&acquaintance=" + System.Web.HttpUtility.UrlEncode(as_acquaintance, System.Text.Encoding.Default);
			ls_data += "&noteType=" + ai_noteType.ToString();

			try
			{
				// HttpWebRequest 생성
				System.Net.WebRequest objRequest = System.Net.WebRequest.Create(URLFORPOSTING);
				// 요청 방식을 POST로
				objRequest.Method = "POST";
               
				// x-www-form-urlencoded 방식으로 폼 데이타를 서버에 보낸다.
				objRequest.ContentType = "application/x-www-form-urlencoded";
 
				//------ 요청 스트림에 데이타 삽입 --------------
 
				// 데이타를 바이트 배열로 얻는다.
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
 
				if(ls_data != null) // 내용이 있을 때만
				{
					while (li_readCount < ls_data.Length)
					{
						nIdx  = ls_data.IndexOfAny(ary, li_readCount);
 
						if (nIdx == -1)
						{
							sb.Append(ls_data.Substring(li_readCount, ls_data.Length-li_readCount));
							break;
						}
						else
						{
							sb.Append(ls_data.Substring(li_readCount, nIdx-li_readCount));
							sb.Append(ls_data.Substring(nIdx, 1));
							li_readCount = (nIdx+1);
						}
					}           
					postBytes = System.Text.Encoding.Default.GetBytes(sb.ToString());
					objRequest.ContentLength = postBytes.Length;
					System.IO.Stream reqStream = objRequest.GetRequestStream();
					reqStream.Write(postBytes, 0, postBytes.Length);
					reqStream.Close();
				}
				else   objRequest.ContentLength = 0;
 
				// 요청		
				objResponse = objRequest.GetResponse();
				System.IO.Stream ReceiveStream = objResponse.GetResponseStream();
				System.Text.Encoding encode = System.Text.Encoding.Default;
 
				System.IO.StreamReader sr = new System.IO.StreamReader(ReceiveStream, encode);
			}
			catch(System.Exception ie)
			{
				string ls_error = ie.Message;
				return false;
			}
			finally
			{
				if(objResponse != null) 
					objResponse.Close();
			}
			return true;
		}
		/// <summary>
		/// Posts one bankDetail row to the iPhone endpoint, with the memo URL-encoded and the row
		/// ID sent as noteID. Returns false on any exception.
		/// </summary>
		private bool sendBankDetailToIPhoneServer(Int32 ai_bankDetailID, string as_share, Int32 ai_bankID, string as_bankDate, Int32 ai_bankWeek, Int32 ai_bankMoney, Int32 ai_treeID, string as_bankMemo, string as_bankDateDay, Int32 ai_bankType, Int32 ai_cardID)
		{
			System.Net.WebResponse objResponse = null;
			string URLFORPOSTING = "http://household.example/mobile/control/p_writeBankDetailToServer.php";
			char[] ary = {'?', '=', '&'};
			byte[] postBytes = null;
			Int32 li_readCount = 0;
			Int32 nIdx;
			string ls_data = "user_id=" + this.is_userID;
			ls_data += "&noteID=" + ai_bankDetailID.ToString();
			ls_data += "&n_share=" + as_share;
			ls_data += "&bankID=" + ai_bankID.ToString();
			ls_data += "&bankDate=" + as_bankDate;
			ls_data += "&bankWeek=" + ai_bankWeek.ToString();
			ls_data += "&bankMoney=" + ai_bankMoney.ToString();
			ls_data += "&treeID=" + ai_treeID.ToString();
			ls_data += "&bankMemo=" + System.Web.HttpUtility.UrlEncode(as_bankMemo, System.Text.Encoding.Default);
			ls_data += "&bankDateDay=" + as_bankDateDay;
			ls_data += "&bankType=" + ai_bankType.ToString();
			ls_data += "&cardID=" + ai_cardID.ToString();

			try
			{
				// HttpWebRequest 생성
				System.Net.WebRequest objRequest = System.Net.WebRequest.Create(URLFORPOSTING);
				// 요청 방식을 POST로
				objRequest.Method = "POST";
               
				// x-www-form-urlencoded 방식으로 폼 데이타를 서버에 보낸다.
				objRequest.ContentType = "application/x-www-form-urlencoded";
 
				//------ 요청 스트림에 데이타 삽입 --------------
 
				// 데이타를 바이트 배열로 얻는다.
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
 
				if(ls_data != null) // 내용이 있을 때만
				{
					while (li_readCount < ls_data.Length)
					{
						nIdx  = ls_data.IndexOfAny(ary, li_readCount);
 
						if (nIdx == -1)
						{
							sb.Append(ls_data.Substring(li_readCount, ls_data.Length-li_readCount));
							break;
						}
						else
						{
							sb.Append(ls_data.Substring(li_readCount, nIdx-li_readCount));
							sb.Append(ls_data.Substring(nIdx, 1));
							li_readCount = (nIdx+1);
						}
					}           
					postBytes = System.Text.Encoding.Default.GetBytes(sb.ToString());
					objRequest.ContentLength = postBytes.Length;
					System.IO.Stream reqStream = objRequest.GetRequestStream();
					reqStream.Write(postBytes, 0, postBytes.Length);
					reqStream.Close();
				}
				else   objRequest.ContentLength = 0;
 
				// 요청		
				objResponse = objRequest.GetResponse();
				System.IO.Stream ReceiveStream = objResponse.GetResponseStream();
				System.Text.Encoding encode = System.Text.Encoding.Default;
 
				System.IO.StreamReader sr = new System.IO.StreamReader(ReceiveStream, encode);
			}
			catch(System.Exception ie)
			{
				string ls_error = ie.Message;
				return false;
			}
			finally
			{
				if(objResponse != null) 
					objResponse.Close();
			}
			return true;
		}

		/// <summary>
		/// Posts one bankTable row to the iPhone endpoint, with name and memo URL-encoded and
		/// bankID sent as noteID. Returns false on any exception.
		/// </summary>
		private bool sendBankTableToIPhoneServer(Int32 ai_bankID, string as_share, string as_bankName, Int32 ai_bankMoney, string as_bankMemo, Int32 ai_accountType, Int32 ai_bankVisible, Int32 ai_bankOrder, string as_bankDate, string as_bankStatus)
		{
			System.Net.WebResponse objResponse = null;
			string URLFORPOSTING = "http://household.example/mobile/control/p_writeBankToServer.php";
			char[] ary = {'?', '=', '&'};
			byte[] postBytes = null;
			Int32 li_readCount = 0;
			Int32 nIdx;
			
			string ls_data = "user_id=" + this.is_userID;
			ls_data += "&noteID=" + ai_bankID.ToString();
			ls_data += "&n_share=" + as_share;
			ls_data += "&bankName=" + System.Web.HttpUtility.UrlEncode(as_bankName.ToString(), System.Text.Encoding.Default);
			ls_data += "&bankMoney=" + ai_bankMoney.ToString();
			ls_data += "&bankMemo=" + System.Web.HttpUtility.UrlEncode(as_bankMemo, System.Text.Encoding.Default);
			ls_data += "&accountType=" + ai_accountType.ToString();
			ls_data += "&bankVisible=" + ai_bankVisible.ToString();
			ls_data += "&bankOrder=" + ai_bankOrder.ToString();
			ls_data += "&bankDate=" + as_bankDate;
			ls_data += "&bankStatus=" + as_bankStatus;

			try
			{
				// HttpWebRequest 생성
				System.Net.WebRequest objRequest = System.Net.WebRequest.Create(URLFORPOSTING);
				// 요청 방식을 POST로
				objRequest.Method = "POST";
               
				// x-www-form-urlencoded 방식으로 폼 데이타를 서버에 보낸다.
				objRequest.ContentType = "application/x-www-form-urlencoded";
 
				//------ 요청 스트림에 데이타 삽입 --------------
 
				// 데이타를 바이트 배열로 얻는다.
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
 
				if(ls_data != null) // 내용이 있을 때만
				{
					while (li_readCount < ls_data.Length)
					{
						nIdx  = ls_data.IndexOfAny(ary, li_readCount);
 
						if (nIdx == -1)
						{
							sb.Append(ls_data.Substring(li_readCount, ls_data.Length-li_readCount));
							break;
						}
						else
						{
							sb.Append(ls_data.Substring(li_readCount, nIdx-li_readCount));
							sb.Append(ls_data.Substring(nIdx, 1));
							li_readCount = (nIdx+1);
						}
					}           
					postBytes = System.Text.Encoding.Default.GetBytes(sb.ToString());
					objRequest.ContentLength = postBytes.Length;
					System.IO.Stream reqStream = objRequest.GetRequestStream();
					reqStream.Write(postBytes, 0, postBytes.Length);
					reqStream.Close();
				}
				else   objRequest.ContentLength = 0;
 
				// 요청		
				objResponse = objRequest.GetResponse();
				System.IO.Stream ReceiveStream = objResponse.GetResponseStream();
				System.Text.Encoding encode = System.Text.Encoding.Default;
 
				System.IO.StreamReader sr = new System.IO.StreamReader(ReceiveStream, encode);
			}
			catch(System.Exception ie)
			{
				string ls_error = ie.Message;
				return false;
			}
			finally
			{
				if(objResponse != null) 
					objResponse.Close();
			}
			return true;
		}
		
		/// <summary>
		/// Posts one cardTable row to the iPhone endpoint. The caller passes the n_share column as
		/// as_share and has already replaced null text columns with a single space. Returns false
		/// on any exception.
		/// </summary>
		private bool sendCardTableToIPhoneServer(Int32 ai_cardID, string as_share, Int32 ai_bankID, string as_cardName, Int32 ai_cardCompany, string as_cardCashFrom, string as_cardCashTo, string as_cardDateFrom, string as_cardDateTo, string as_cardPayDay, string as_cardExpireDate, Int32 ai_cardType, string as_cardMemo, Int32 ai_cardVisible, Int32 ai_cardOrder, string as_cardStatus)
		{
			System.Net.WebResponse objResponse = null;
			string URLFORPOSTING = "http://household.example/mobile/control/p_writeCardToServer.php";
			char[] ary = {'?', '=', '&'};
			byte[] postBytes = null;
			Int32 li_readCount = 0;
			Int32 nIdx;
			
			string ls_data = "user_id=" + this.is_userID;
			ls_data += "&noteID=" + ai_cardID.ToString();
			ls_data += "&n_share=" + as_share;
			ls_data += "&bankID=" + ai_bankID.ToString();
			ls_data += "&cardName=" + System.Web.HttpUtility.UrlEncode(as_cardName, System.Text.Encoding.Default);
			ls_data += "&cardCompany=" + ai_cardCompany.ToString();
			ls_data += "&cardCashFrom=" + as_cardCashFrom;
			ls_data += "&cardCashTo=" + as_cardCashTo;
			ls_data += "&cardDateFrom=" + as_cardDateFrom;
			ls_data += "&cardDateTo=" + as_cardDateTo;
			ls_data += "&cardPayDay=" + as_cardPayDay;
			ls_data += "&cardExpireDate=" + as_cardExpireDate;
			ls_data += "&cardType=" + ai_cardType.ToString();
			ls_data += "&cardMemo=" + System.Web.HttpUtility.UrlEncode(as_cardMemo, System.Text.Encoding.Default);
			ls_data += "&cardVisible=" + ai_cardVisible.ToString();
			ls_data += "&cardOrder=" + ai_cardOrder.ToString();
			ls_data += "&cardStatus=" + as_cardStatus;

			try
			{
				// HttpWebRequest 생성
				System.Net.WebRequest objRequest = System.Net.WebRequest.Create(URLFORPOSTING);
				// 요청 방식을 POST로
				objRequest.Method = "POST";
               
				// x-www-form-urlencoded 방식으로 폼 데이타를 서버에 보낸다.
				objRequest.ContentType = "application/x-www-form-urlencoded";
 
				//------ 요청 스트림에 데이타 삽입 --------------
 
				// 데이타를 바이트 배열로 얻는다.
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
 
				if(ls_data != null) // 내용이 있을 때만
				{
					while (li_readCount < ls_data.Length)
					{
						nIdx  = ls_data.IndexOfAny(ary, li_readCount);
 
						if (nIdx == -1)
						{
							sb.Append(ls_data.Substring(li_readCount, ls_data.Length-li_readCount));
							break;
						}
						else
						{
							sb.Append(ls_data.Substring(li_readCount, nIdx-li_readCount));
							sb.Append(ls_data.Substring(nIdx, 1));
							li_readCount = (nIdx+1);
						}
					}           
					postBytes = System.Text.Encoding.Default.GetBytes(sb.ToString());
					objRequest.ContentLength = postBytes.Length;
					System.IO.Stream reqStream = objRequest.GetRequestStream();
					reqStream.Write(postBytes, 0, postBytes.Length);
					reqStream.Close();
				}
				else   objRequest.ContentLength = 0;
 
				// 요청		
				objResponse = objRequest.GetResponse();
				System.IO.Stream ReceiveStream = objResponse.GetResponseStream();
				System.Text.Encoding encode = System.Text.Encoding.Default;
 
				System.IO.StreamReader sr = new System.IO.StreamReader(ReceiveStream, encode);
			}
			catch(System.Exception ie)
			{
				string ls_error = ie.Message;
				return false;
			}
			finally
			{
				if(objResponse != null) 
					objResponse.Close();
			}
			return true;
		}
		
		/// <summary>
		/// Posts one treeTable row to the iPhone endpoint; shareIPhone passes 1 as the order when
		/// treeOrder is null. Returns false on any exception.
		/// </summary>
		private bool sendTreeTableToIPhoneServer(Int32 ai_treeID, string as_treeName, string as_treeMemo, Int32 ai_treeParent, Int32 ai_treeIcon, Int32 ai_treeChild, string as_treeType, string as_treeFavorite, string as_treePath, double ai_treeOrder, string as_share)
		{
			System.Net.WebResponse objResponse = null;
			string URLFORPOSTING = "http://household.example/mobile/control/p_writeTreeToServer.php";
			char[] ary = {'?', '=', '&'};
			byte[] postBytes = null;
			Int32 li_readCount = 0;
			Int32 nIdx;
			
			string ls_data = "user_id=" + this.is_userID;
			ls_data += "&noteID=" + ai_treeID.ToString();
			ls_data += "&treeName=" + System.Web.HttpUtility.UrlEncode(as_treeName, System.Text.Encoding.Default);
			ls_data += "&treeMemo=" + System.Web.HttpUtility.UrlEncode(as_treeMemo, System.Text.Encoding.Default);
			ls_data += "&treeParent=" + ai_treeParent.ToString();
			ls_data += "&treeIcon=" + ai_treeIcon.ToString();
			ls_data += "&treeChild=" + ai_treeChild.ToString();
			ls_data += "&treeType=" + as_treeType;
			ls_data += "&treeFavorite=" + as_treeFavorite;
			ls_data += "&treePath=" + as_treePath;
			ls_data += "&treeOrder=" + ai_treeOrder.ToString();
			ls_data += "&n_share=" + as_share;

			try
			{
				// HttpWebRequest 생성
				System.Net.WebRequest objRequest = System.Net.WebRequest.Create(URLFORPOSTING);
				// 요청 방식을 POST로
				objRequest.Method = "POST";
               
				// x-www-form-urlencoded 방식으로 폼 데이타를 서버에 보낸다.
				objRequest.ContentType = "application/x-www-form-urlencoded";
 
				//------ 요청 스트림에 데이타 삽입 --------------
 
				// 데이타를 바이트 배열로 얻는다.
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
 
				if(ls_data != null) // 내용이 있을 때만
				{
					while (li_readCount < ls_data.Length)
					{
						nIdx  = ls_data.IndexOfAny(ary, li_readCount);
 
						if (nIdx == -1)
						{
							sb.Append(ls_data.Substring(li_readCount, ls_data.Length-li_readCount));
							break;
						}
						else
						{
							sb.Append(ls_data.Substring(li_readCount, nIdx-li_readCount));
							sb.Append(ls_data.Substring(nIdx, 1));
							li_readCount = (nIdx+1);
						}
					}           
					postBytes = System.Text.Encoding.Default.GetBytes(sb.ToString());
					objRequest.ContentLength = postBytes.Length;
					System.IO.Stream reqStream = objRequest.GetRequestStream();
					reqStream.Write(postBytes, 0, postBytes.Length);
					reqStream.Close();
				}
				else   objRequest.ContentLength = 0;
 
				// 요청		
				objResponse = objRequest.GetResponse();
				System.IO.Stream ReceiveStream = objResponse.GetResponseStream();
				System.Text.Encoding encode = System.Text.Encoding.Default;
 
				System.IO.StreamReader sr = new System.IO.StreamReader(ReceiveStream, encode);
			}
			catch(System.Exception ie)
			{
				string ls_error = ie.Message;
				return false;
			}
			finally
			{
				if(objResponse != null) 
					objResponse.Close();
			}
			return true;
		}

		/// <summary>
		/// Posts one fixedOutput row with its eighteen columns to the iPhone endpoint, with memo
		/// and acquaintance URL-encoded. Returns false on any exception.
		/// </summary>
		private bool sendFixedOutputToIPhoneServer(Int32 ai_fixedID, string as_share, Int32 as_dateType, string as_fixedDay, Int32 ai_treeID, string as_noteMemo, Int32 ai_noteValue, Int32 ai_notePay, Int32 ai_cardID, Int32 ai_bankID, Int32 ai_registerType, string as_lastRegistered, string as_nextRegister, double ai_t_bankid, Int32 ai_loanID, Int32 ai_insureID, string as_acquaintance, string as_treeType)
		{
			System.Net.WebResponse objResponse = null;
			string URLFORPOSTING = "http://household.example/mobile/control/p_writeFixedToServer.php";
			char[] ary = {'?', '=', '&'};
			byte[] postBytes = null;
			Int32 li_readCount = 0;
			Int32 nIdx;
			string ls_data = "user_id=" + this.is_userID;
			ls_data += "&noteID=" + ai_fixedID.ToString();
			ls_data += "&n_share=" + as_share;
			ls_data += "&dateType=" + as_dateType.ToString();
			ls_data += "&fixedDay=" + as_fixedDay.ToString();
			ls_data += "&treeID=" + ai_treeID.ToString();
			ls_data += "&noteMemo=" + System.Web.HttpUtility.UrlEncode(as_noteMemo.ToString(), System.Text.Encoding.Default);
			ls_data += "&noteValue=" + ai_noteValue.ToString();
			ls_data += "&notePay=" + ai_notePay.ToString();
			ls_data += "&cardID=" + ai_cardID.ToString();
			ls_data += "&bankID=" + ai_bankID.ToString();
			ls_data += "&registerType=" + ai_registerType.ToString();
			ls_data += "&lastRegistered=" + as_lastRegistered;
			ls_data += "&nextRegister=" + as_nextRegister;
			ls_data += "&t_bankid=" + ai_t_bankid.ToString();
			ls_data += "&loanID=" + ai_loanID.ToString();
			ls_data += "&insureID=" + ai_insureID.ToString();
			ls_data += "&acquaintance=" + System.Web.HttpUtility.UrlEncode(as_acquaintance, System.Text.Encoding.Default);
			ls_data += "&treeType=" + as_treeType;
			try
			{
				// HttpWebRequest 생성
				System.Net.WebRequest objRequest = System.Net.WebRequest.Create(URLFORPOSTING);
				// 요청 방식을 POST로
				objRequest.Method = "POST";
               
				// x-www-form-urlencoded 방식으로 폼 데이타를 서버에 보낸다.
				objRequest.ContentType = "application/x-www-form-urlencoded";
 
				//------ 요청 스트림에 데이타 삽입 --------------
 
				// 데이타를 바이트 배열로 얻는다.
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
 
				if(ls_data != null) // 내용이 있을 때만
				{
					while (li_readCount < ls_data.Length)
					{
						nIdx  = ls_data.IndexOfAny(ary, li_readCount);
 
						if (nIdx == -1)
						{
							sb.Append(ls_data.Substring(li_readCount, ls_data.Length-li_readCount));
							break;
						}
						else
						{
							sb.Append(ls_data.Substring(li_readCount, nIdx-li_readCount));
							sb.Append(ls_data.Substring(nIdx, 1));
							li_readCount = (nIdx+1);
						}
					}           
					postBytes = System.Text.Encoding.Default.GetBytes(sb.ToString());
					objRequest.ContentLength = postBytes.Length;
					System.IO.Stream reqStream = objRequest.GetRequestStream();
					reqStream.Write(postBytes, 0, postBytes.Length);
					reqStream.Close();
				}
				else   objRequest.ContentLength = 0;
 
				// 요청		
				objResponse = objRequest.GetResponse();
				System.IO.Stream ReceiveStream = objResponse.GetResponseStream();
				System.Text.Encoding encode = System.Text.Encoding.Default;
 
				System.IO.StreamReader sr = new System.IO.StreamReader(ReceiveStream, encode);
			}
			catch(System.Exception ie)
			{
				string ls_error = ie.Message;
				return false;
			}
			finally
			{
				if(objResponse != null) 
					objResponse.Close();
			}
			return true;
		}
		/// <summary>
		/// Saves the memo, transfer and sync settings first, so the backups made next already
		/// contain them. It then runs the disk backup, the USB copy, the optional FTP upload and
		/// the chosen sync in that order before closing. Each step runs even if an earlier one
		/// reported a problem.
		/// </summary>
		private void labelClose_Click(object sender, System.EventArgs e)
		{
			// Opened only when closed, though the read methods called during load have already
			// closed it.
			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
				this.oleDbConnection1.Open();

			string ls_sql;
			ls_sql = " update ";
			ls_sql += "		lanrerelSetupTable ";
			ls_sql += "	set ";
			// A blank or whitespace-only memo is stored as a literal single space, and only
			// non-blank text goes through the "?" parameter.
			if (this.textBoxMonthPurpose.Text.Trim() == "")
			{
				ls_sql += "		photoMemo = ' ',";
			}
			else
			{
				ls_sql += "		photoMemo = ?,";
			}
			// The trailing commas keep the SET list valid whichever branches are taken.
			if (this.checkBoxTransferToServer.Checked)
			{
				ls_sql += "		transferToServer = 1, ";
			}
			else
			{
				ls_sql += "		transferToServer = 0, ";
			}
			// Writes 0, 1 or 2, the values FormDbOptimize_Load maps back to the three radio
			// buttons.
			if (this.radioButtonShareNo.Checked)
			{
				ls_sql += "		serverSyncType = 0 ";
			}
			else if (this.radioButtonShareMobile.Checked)
			{
				ls_sql += "		serverSyncType = 1 ";
			}
			else
			{
				ls_sql += "		serverSyncType = 2 ";
			}

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			// The parameter is added under the same condition that put the "?" into the SQL, so
			// the placeholder count and the parameter count always match.
			if (this.textBoxMonthPurpose.Text.Trim() != "")
				this.oleDbCommand1.Parameters.AddWithValue("@photoMemo", this.textBoxMonthPurpose.Text);
			this.oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose();
			
			// setHddBackUp reopens the connection itself for its final update.
			this.oleDbConnection1.Close();
			// hdd에 백업 실행
			this.setHddBackUp();

			// usb에 백업 실행
			this.usbCopy();
			// FTP상에 백업 실행
            
			if (this.checkBoxTransferToServer.Checked)
			{
				// The help window is shown only when its getRead reports true.
				FormShowHelpMemo lw_sub;
				lw_sub = new FormShowHelpMemo(19);
				if (lw_sub.getRead())
				{
					lw_sub.ShowDialog();
				}
				// ftpCtrl1 is shown and label1 hidden during the upload, since they share the
				// lower part of the form.
				this.ftpCtrl1.Visible = true;
				this.label1.Visible = false;
				this.transferFTP();
				this.label1.Visible = true;
				this.labelFTP.Visible = false;
			}
			
			// 서버에 동기화
			if (this.radioButtonShareMobile.Checked)
			{
				// Mobile and iPhone sync exclude each other; with no sync selected, neither runs.
				this.shareServer();				
			}
			else if (this.radioButtonShareIPhone.Checked)
			{
				this.shareIPhone();
			}
			// Appending gives "CloseOKOK", which FormDbOptimize_Closing treats as a normal close.
			this.is_chk = this.is_chk + "OK";
			Close();
		}

		/// <summary>
		/// iPhone sync. It counts pending rows across noteDetail, deletedNoteID, treeTable,
		/// fixedOutput, bankTable, cardTable and two kinds of bankDetail rows, and returns silently
		/// when the total is 0. It then sends each table's changed rows and its deletions in turn,
		/// with a single attempt per row. A successful row is marked 'N' or its deletion entry
		/// removed; the first failure in a group stops that group and sets lb_share.
		/// </summary>
		private void shareIPhone()
		{
			string ls_sql = "";
			bool lb_share = false;
			string ls_status = "";
			double ld_total = 0;

			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
				this.oleDbConnection1.Open();

			ls_sql = " select ";
			ls_sql += "		count(*) ";
			ls_sql += " from ";
			ls_sql += "		noteDetail nd, treeTable tt ";
			ls_sql += "	where ";
			ls_sql += "		nd.nodeID = tt.treeid ";
			ls_sql += "		and nd.n_share <> 'N' ";
			ls_sql += "		and (tt.treeType = '수입' or tt.treeType = '지출') ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			try
			{
				ld_total = System.Convert.ToDouble(this.oleDbCommand1.ExecuteScalar());
			}
			catch (System.Exception e)
			{
				ld_total = 0;
			}
			this.oleDbCommand1.Dispose();

			// This count is taken over every deletedNoteID row, whatever its chk value.
			ls_sql = " select ";
			ls_sql += "		count(*) ";
			ls_sql += "	from ";
			ls_sql += "		deletedNoteID ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			try
			{
				ld_total += System.Convert.ToDouble(this.oleDbCommand1.ExecuteScalar());
			}
			catch (System.Exception e)
			{
				ld_total += 0;
			}
			this.oleDbCommand1.Dispose();

			ls_sql = " select ";
			ls_sql += "		count(*) ";
			ls_sql += " from ";
			ls_sql += "		treeTable ";
			ls_sql += "	where ";
			ls_sql += "		n_share <> 'N' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			try
			{
				ld_total += System.Convert.ToDouble(this.oleDbCommand1.ExecuteScalar());
			}
			catch (System.Exception e)
			{
				ld_total += 0;
			}
			this.oleDbCommand1.Dispose();
			
			ls_sql = " select ";
			ls_sql += "		count(*) ";
			ls_sql += " from ";
			ls_sql += "		fixedOutput ";
			ls_sql += "	where ";
			ls_sql += "		n_share <> 'N' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			try
			{
				ld_total += System.Convert.ToDouble(this.oleDbCommand1.ExecuteScalar());
			}
			catch (System.Exception e)
			{
				ld_total += 0;
			}
			this.oleDbCommand1.Dispose();

			ls_sql = " select ";
			ls_sql += "		count(*) ";
			ls_sql += " from ";
			ls_sql += "		bankTable ";
			ls_sql += "	where ";
			ls_sql += "		n_share <> 'N' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			try
			{
				ld_total += System.Convert.ToDouble(this.oleDbCommand1.ExecuteScalar());
			}
			catch (System.Exception e)
			{
				ld_total += 0;
			}
			this.oleDbCommand1.Dispose();

			ls_sql = " select ";
			ls_sql += "		count(*) ";
			ls_sql += " from ";
			ls_sql += "		cardTable ";
			ls_sql += "	where ";
			ls_sql += "		n_share <> 'N' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			try
			{
				ld_total += System.Convert.ToDouble(this.oleDbCommand1.ExecuteScalar());
			}
			catch (System.Exception e)
			{
				ld_total += 0;
			}
			this.oleDbCommand1.Dispose();


			ls_sql = " select ";
			ls_sql += "		count(*) ";
			ls_sql += " from ";
			ls_sql += "		fixedOutput ";
			ls_sql += "	where ";
			ls_sql += "		n_share <> 'N' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			try
			{
				ld_total += System.Convert.ToDouble(this.oleDbCommand1.ExecuteScalar());
			}
			catch (System.Exception e)
			{
				ld_total += 0;
			}
			this.oleDbCommand1.Dispose();

			// 통장 최초 잔액을 제외한 은행 거래 내역을 전송한다
			ls_sql = " select ";
			ls_sql += "		count(*) ";
			ls_sql += " from ";
			ls_sql += "		bankDetail ";
			ls_sql += "	where ";
			ls_sql += "		n_share <> 'N' ";
			// Only plain account transactions (treeID 0) are counted, excluding rows with the
			// opening-balance memo; card-paid rows are counted separately below.
			ls_sql += "		and treeID = 0 ";
			ls_sql += "		and bankMemo <> '통장 최초 잔액' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			try
			{
				ld_total += System.Convert.ToDouble(this.oleDbCommand1.ExecuteScalar());
			}
			catch (System.Exception e)
			{
				ld_total += 0;
			}
			this.oleDbCommand1.Dispose();

			ls_sql = " select ";
			ls_sql += "		count(*) ";
			ls_sql += " from ";
			ls_sql += "		bankDetail ";
			ls_sql += "	where ";
			ls_sql += "		n_share <> 'N' ";
			ls_sql += "		and treeid = -1 and cardid > 0 ";
			ls_sql += "		and bankMemo <> '통장 최초 잔액' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			try
			{
				ld_total += System.Convert.ToDouble(this.oleDbCommand1.ExecuteScalar());
			}
			catch (System.Exception e)
			{
				ld_total += 0;
			}
			this.oleDbCommand1.Dispose();

			// 전송할 건수가 없으면 그대로 리턴
			if (ld_total == 0)
			{
				// With nothing pending the method returns without showing a message.
				this.oleDbConnection1.Close();
				return;
			}

			// 건당 0.027 초 전송
			this.panelNShare.Visible = true;
			this.progressBar1.Step = 1;
			this.progressBar1.Value = 0;
			this.progressBar1.Maximum = System.Convert.ToInt32(ld_total);

			Int32 li_time =	System.Convert.ToInt32(ld_total * 0.027);

			this.labelNCount.Text = ld_total.ToString();
			this.labelNTime.Text = li_time.ToString();
			Int32 li_noteType = 0;
			// OLDB에 연결
			if (this.oleDbConnection3.State == System.Data.ConnectionState.Closed)
				this.oleDbConnection3.Open();

			// The title changes before each group so the panel shows which table is being sent.
			this.labelShareTitle.Text = "가계부의 자료를 동기화중입니다.";

			//  가계부 전송
			ls_sql = " select ";
			ls_sql += "		nd.noteID, nd.noteDate + nd.noteDateDay, nd.noteMemo, nd.noteValue, nd.nodeID, nd.noteweek, nd.n_share, nd.payType, nd.bankid, nd.cardid, nd.fixed, nd.acquaintance, tt.treeType";
			ls_sql += " from ";
			ls_sql += "		noteDetail nd, treeTable tt ";
			ls_sql += "	where ";
			ls_sql += "		nd.nodeID = tt.treeID ";
			ls_sql += "		and nd.n_share <> 'N' ";
			ls_sql += "		and (tt.treeType = '수입' or tt.treeType = '지출') ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			OleDbDataReader lreader;
			lreader = this.oleDbCommand1.ExecuteReader();
			// Column order here must match the argument order of sendToIPhoneServer; GetString and
			// GetInt32 throw on null, so these columns must be filled.
			while( lreader.Read() )
			{
				// '수입' (income) is sent as note type 1 and every other type as 2.
				if (lreader.GetString(12) == "수입")
				{
					li_noteType = 1;
				}
				else
				{
					li_noteType = 2;
				}

				// A single attempt; a failure ends this group and leaves the row unmarked.
				if ( !this.sendToIPhoneServer(lreader.GetInt32(0), lreader.GetString(1), lreader.GetString(2), lreader.GetInt32(3), lreader.GetInt32(4), lreader.GetInt32(5), lreader.GetString(6), lreader.GetInt32(7), lreader.GetInt32(8), lreader.GetInt32(9), lreader.GetInt32(10), lreader.GetString(11), li_noteType))
				{
					lb_share = true;
					break;
				}
				ls_status = ld_total.ToString("n");
				this.labelNCount.Text = ls_status.Substring(0, ls_status.Length - 3) + " 건";
				this.labelNTime.Text = li_time.ToString() + " 초";

				// 업데이트
				ls_sql = " update ";
				// Updates run on oleDbConnection3 because the reader on oleDbConnection1 is still
				// open.
				ls_sql += "		noteDetail ";
				ls_sql += "	set ";
				ls_sql += "		n_share = 'N' ";
				ls_sql += "	where ";
				ls_sql += "		noteID = " + lreader.GetInt32(0).ToString();
				this.oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection3);
				this.oleDbCommand2.ExecuteNonQuery();
				this.oleDbCommand2.Dispose();

				this.progressBar1.PerformStep();
				this.panelNShare.Refresh();
				this.progressBar1.Refresh();
				ld_total --;
				// This group estimates the remaining time as ld_total / 4.4, so 44 pending rows
				// give 10 seconds; the other groups use ld_total * 0.027.
				li_time = Convert.ToInt32(ld_total / 4.4);
			}
			lreader.Close();
			this.oleDbCommand1.Dispose();
			
			ls_sql = " select ";
			ls_sql += "		noteID ";
			ls_sql += " from ";
			ls_sql += "		deletedNoteID ";
			ls_sql += "	where ";
			// The chk column holds the source table name, so each deletion group reads only its
			// own entries and later deletes them with the same chk filter.
			ls_sql += "		chk = 'noteDetail' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			lreader = this.oleDbCommand1.ExecuteReader();
			this.labelShareTitle.Text = "가계부의 삭제된 자료를 동기화중입니다.";
			while( lreader.Read() )
			{
				if ( !this.sendToIPhoneServerDelete(lreader.GetInt32(0), "noteDetail") )
				{
					lb_share = true;
					break;
				}
				ls_status = ld_total.ToString("n");
				this.labelNCount.Text = ls_status.Substring(0, ls_status.Length - 3) + " 건";
				this.labelNTime.Text = li_time.ToString() + " 초";

				this.progressBar1.PerformStep();
				this.panelNShare.Refresh();
				this.progressBar1.Refresh();
				ld_total --;
				li_time = System.Convert.ToInt32(ld_total * 0.027);
				ls_sql = " delete from ";
				ls_sql += "		deletedNoteID ";
				ls_sql += "	where ";
				// Filtering on chk as well as noteID keeps entries with the same ID from other
				// tables.
				ls_sql += "		noteID = " + lreader.GetInt32(0).ToString() + " and chk = 'noteDetail' ";
				this.oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection3);
				this.oleDbCommand2.ExecuteNonQuery();
				this.oleDbCommand2.Dispose();
			}
			lreader.Close();
			this.oleDbCommand1.Dispose();

			// 카테고리 자료 송신
			ls_sql = " select ";
			ls_sql += "		treeID, treeName, treeMemo, treeParent, treeIcon, treeChild, treeType, treeFavorite, treePath, treeOrder, n_share ";
			ls_sql += " from ";
			ls_sql += "		treeTable ";
			ls_sql += "	where ";
			ls_sql += "		n_share <> 'N' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			lreader = this.oleDbCommand1.ExecuteReader();
			this.labelShareTitle.Text = "분류 항목 자료를 동기화중입니다.";
			while( lreader.Read() )
			{
				// A null treeOrder is sent as 1; otherwise the stored double is passed.
				if (lreader.IsDBNull(9))
				{
					if ( !this.sendTreeTableToIPhoneServer(lreader.GetInt32(0), lreader.GetString(1), lreader.GetString(2), lreader.GetInt32(3), lreader.GetInt32(4), lreader.GetInt32(5), lreader.GetString(6), lreader.GetString(7), lreader.GetString(8), 1, lreader.GetString(10)))
					{
						lb_share = true;
						break;
					}
				}
				else
				{
					if ( !this.sendTreeTableToIPhoneServer(lreader.GetInt32(0), lreader.GetString(1), lreader.GetString(2), lreader.GetInt32(3), lreader.GetInt32(4), lreader.GetInt32(5), lreader.GetString(6), lreader.GetString(7), lreader.GetString(8), lreader.GetDouble(9), lreader.GetString(10)))
					{
						lb_share = true;
						break;
					}
				}
				ls_status = ld_total.ToString("n");
				this.labelNCount.Text = ls_status.Substring(0, ls_status.Length - 3) + " 건";
				this.labelNTime.Text = li_time.ToString() + " 초";

				// 업데이트
				ls_sql = " update ";
				ls_sql += "		treeTable ";
				ls_sql += "	set ";
				ls_sql += "		n_share = 'N' ";
				ls_sql += "	where ";
				ls_sql += "		treeID = " + lreader.GetInt32(0).ToString();
				this.oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection3);
				this.oleDbCommand2.ExecuteNonQuery();
				this.oleDbCommand2.Dispose();

				this.progressBar1.PerformStep();
				this.panelNShare.Refresh();
				this.progressBar1.Refresh();
				ld_total --;
				li_time = Convert.ToInt32(ld_total * 0.027);
			}
			lreader.Close();
			this.oleDbCommand1.Dispose();

			ls_sql = " select ";
			ls_sql += "		noteID ";
			ls_sql += " from ";
			ls_sql += "		deletedNoteID ";
			ls_sql += "	where ";
			ls_sql += "		chk = 'treeTable' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			lreader = this.oleDbCommand1.ExecuteReader();
			this.labelShareTitle.Text = "분류 항목의 삭제된 자료를 동기화중입니다.";
			while( lreader.Read() )
			{
				if ( !this.sendToIPhoneServerDelete(lreader.GetInt32(0), "treeTable") )
				{
					lb_share = true;
					break;
				}
				ls_status = ld_total.ToString("n");
				this.labelNCount.Text = ls_status.Substring(0, ls_status.Length - 3) + " 건";
				this.labelNTime.Text = li_time.ToString() + " 초";

				this.progressBar1.PerformStep();
				this.panelNShare.Refresh();
				this.progressBar1.Refresh();
				ld_total --;
				li_time = System.Convert.ToInt32(ld_total * 0.027);
				ls_sql = " delete from ";
				ls_sql += "		deletedNoteID ";
				ls_sql += "	where ";
				ls_sql += "		noteID = " + lreader.GetInt32(0).ToString() + " and chk = 'treeTable' ";
				this.oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection3);
				this.oleDbCommand2.ExecuteNonQuery();
				this.oleDbCommand2.Dispose();
			}
			lreader.Close();
			this.oleDbCommand1.Dispose();

			// 고정 지출 자료 송신
			ls_sql = " select ";
			// Column order must match sendFixedOutputToIPhoneServer; t_bankid is read as a double
			// and the rest as int or text.
			ls_sql += "		fixedID, n_share, dateType, fixedDay, treeID, noteMemo, noteValue, notePay, cardID, bankID, registerType, lastRegistered, nextRegister, t_bankid, loanID, insureID, acquaintance, treeType ";
			ls_sql += " from ";
			ls_sql += "		fixedOutput ";
			ls_sql += "	where ";
			ls_sql += "		n_share <> 'N' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			lreader = this.oleDbCommand1.ExecuteReader();
			this.labelShareTitle.Text = "고정 지출 자료를 동기화중입니다.";
			while( lreader.Read() )
			{
				if ( !this.sendFixedOutputToIPhoneServer(lreader.GetInt32(0), lreader.GetString(1), lreader.GetInt32(2), lreader.GetString(3), lreader.GetInt32(4), lreader.GetString(5), lreader.GetInt32(6), lreader.GetInt32(7), lreader.GetInt32(8), lreader.GetInt32(9), lreader.GetInt32(10), lreader.GetString(11), lreader.GetString(12), lreader.GetDouble(13), lreader.GetInt32(14), lreader.GetInt32(15), lreader.GetString(16), lreader.GetString(17)))
				{
					lb_share = true;
					break;
				}
				ls_status = ld_total.ToString("n");
				this.labelNCount.Text = ls_status.Substring(0, ls_status.Length - 3) + " 건";
				this.labelNTime.Text = li_time.ToString() + " 초";

				// 업데이트
				ls_sql = " update ";
				ls_sql += "		fixedOutput ";
				ls_sql += "	set ";
				ls_sql += "		n_share = 'N' ";
				ls_sql += "	where ";
				ls_sql += "		fixedID = " + lreader.GetInt32(0).ToString();
				this.oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection3);
				this.oleDbCommand2.ExecuteNonQuery();
				this.oleDbCommand2.Dispose();

				this.progressBar1.PerformStep();
				this.panelNShare.Refresh();
				this.progressBar1.Refresh();
				ld_total --;
				li_time = Convert.ToInt32(ld_total * 0.027);
			}
			lreader.Close();
			this.oleDbCommand1.Dispose();

			ls_sql = " select ";
			ls_sql += "		noteID ";
			ls_sql += " from ";
			ls_sql += "		deletedNoteID ";
			ls_sql += "	where ";
			ls_sql += "		chk = 'fixedOutput' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			lreader = this.oleDbCommand1.ExecuteReader();
			this.labelShareTitle.Text = "고정 지출의 삭제된 자료를 동기화중입니다.";
			while( lreader.Read() )
			{
				// "fixedTable" selects the fixed-output endpoint, while the local entries are
				// tagged 'fixedOutput'.
				if ( !this.sendToIPhoneServerDelete(lreader.GetInt32(0), "fixedTable") )
				{
					lb_share = true;
					break;
				}
				ls_status = ld_total.ToString("n");
				this.labelNCount.Text = ls_status.Substring(0, ls_status.Length - 3) + " 건";
				this.labelNTime.Text = li_time.ToString() + " 초";

				this.progressBar1.PerformStep();
				this.panelNShare.Refresh();
				this.progressBar1.Refresh();
				ld_total --;
				li_time = System.Convert.ToInt32(ld_total * 0.027);
				ls_sql = " delete from ";
				ls_sql += "		deletedNoteID ";
				ls_sql += "	where ";
				// The local delete uses the 'fixedOutput' tag that the select above filtered on.
				ls_sql += "		noteID = " + lreader.GetInt32(0).ToString() + " and chk = 'fixedOutput' ";
				this.oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection3);
				this.oleDbCommand2.ExecuteNonQuery();
				this.oleDbCommand2.Dispose();
			}
			lreader.Close();
			this.oleDbCommand1.Dispose();

			// 통장 자료 송신
			ls_sql = " select ";
			ls_sql += "		bankID, n_share, bankName, bankMoney, bankMemo, accountType, bankVisible, bankOrder, bankdate, bankStatus ";
			ls_sql += " from ";
			ls_sql += "		bankTable ";
			ls_sql += "	where ";
			ls_sql += "		n_share <> 'N' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			lreader = this.oleDbCommand1.ExecuteReader();
			this.labelShareTitle.Text = "통장 자료를 동기화중입니다.";
			while( lreader.Read() )
			{
				if ( !this.sendBankTableToIPhoneServer(lreader.GetInt32(0), lreader.GetString(1), lreader.GetString(2), lreader.GetInt32(3), lreader.GetString(4), lreader.GetInt32(5), lreader.GetInt32(6), lreader.GetInt32(7), lreader.GetString(8), lreader.GetString(9)))
				{
					lb_share = true;
					break;
				}
				ls_status = ld_total.ToString("n");
				this.labelNCount.Text = ls_status.Substring(0, ls_status.Length - 3) + " 건";
				this.labelNTime.Text = li_time.ToString() + " 초";

				// 업데이트
				ls_sql = " update ";
				ls_sql += "		bankTable ";
				ls_sql += "	set ";
				ls_sql += "		n_share = 'N' ";
				ls_sql += "	where ";
				ls_sql += "		bankID = " + lreader.GetInt32(0).ToString();
				this.oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection3);
				this.oleDbCommand2.ExecuteNonQuery();
				this.oleDbCommand2.Dispose();

				this.progressBar1.PerformStep();
				this.panelNShare.Refresh();
				this.progressBar1.Refresh();
				ld_total --;
				li_time = Convert.ToInt32(ld_total * 0.027);
			}
			lreader.Close();
			this.oleDbCommand1.Dispose();

			ls_sql = " select ";
			ls_sql += "		noteID ";
			ls_sql += " from ";
			ls_sql += "		deletedNoteID ";
			ls_sql += "	where ";
			ls_sql += "		chk = 'bankTable' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			lreader = this.oleDbCommand1.ExecuteReader();
			this.labelShareTitle.Text = "통장의 삭제된 자료를 동기화중입니다.";
			while( lreader.Read() )
			{
				if ( !this.sendToIPhoneServerDelete(lreader.GetInt32(0), "bankTable") )
				{
					lb_share = true;
					break;
				}
				ls_status = ld_total.ToString("n");
				this.labelNCount.Text = ls_status.Substring(0, ls_status.Length - 3) + " 건";
				this.labelNTime.Text = li_time.ToString() + " 초";

				this.progressBar1.PerformStep();
				this.panelNShare.Refresh();
				this.progressBar1.Refresh();
				ld_total --;
				li_time = System.Convert.ToInt32(ld_total * 0.027);
				ls_sql = " delete from ";
				ls_sql += "		deletedNoteID ";
				ls_sql += "	where ";
				ls_sql += "		noteID = " + lreader.GetInt32(0).ToString() + " and chk = 'bankTable' ";
				this.oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection3);
				this.oleDbCommand2.ExecuteNonQuery();
				this.oleDbCommand2.Dispose();
			}
			lreader.Close();
			this.oleDbCommand1.Dispose();

			// 카드 자료 송신
			ls_sql = " select ";
			ls_sql += "		cardID, n_share, bankID, cardName, cardCompany, cardCashFrom, cardCashTo, cardDateFrom, cardDateTo, cardPayDay, cardExpireDate, cardType, cardMemo, cardVisible, cardOrder, cardStatus ";
			ls_sql += " from ";
			ls_sql += "		cardTable ";
			ls_sql += "	where ";
			ls_sql += "		n_share <> 'N' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			lreader = this.oleDbCommand1.ExecuteReader();
			this.labelShareTitle.Text = "카드 자료를 동기화중입니다.";
			while( lreader.Read() )
			{
				// The send is wrapped in try so a bad column does not stop the group. After the
				// catch, execution continues to the update below, so the row is marked 'N' whether
				// or not the exception occurred.
				try
				{
					string ls_noteMemo = "";
					string cardName = "";

					string cardCashFrom = "";
					string cardCashTo = "";
					string cardDateFrom = "";
					string cardDateTo = "";
					string cardPayday = "";
					string cardExpireDate = "";
					string cardMemo = "";
					string cardStatus = "";
					// Column 1 is n_share; a null there is sent as a single space.
					if (lreader.IsDBNull(1))
					{
						ls_noteMemo = " ";
					}
					else
					{
						ls_noteMemo = lreader.GetString(1);
					}
					if (lreader.IsDBNull(3))
					{
						cardName = " ";
					}
					else
					{
						cardName = lreader.GetString(3);
					}
					if (lreader.IsDBNull(5))
					{
						cardCashFrom = " ";
					}
					else
					{
						cardCashFrom = lreader.GetString(5);
					}
					if (lreader.IsDBNull(6))
					{
						cardCashTo = " ";
					}
					else
					{
						cardCashTo = lreader.GetString(6);
					}
					if (lreader.IsDBNull(7))
					{
						cardDateFrom = " ";
					}
					else
					{
						cardDateFrom = lreader.GetString(7);
					}
					if (lreader.IsDBNull(8))
					{
						cardDateTo = " ";
					}
					else
					{
						cardDateTo = lreader.GetString(8);
					}
					if (lreader.IsDBNull(9))
					{
						cardPayday = " ";
					}
					else
					{
						cardPayday = lreader.GetString(9);
					}
					if (lreader.IsDBNull(10))
					{
						cardExpireDate = " ";
					}
					else
					{
						cardExpireDate = lreader.GetString(10);
					}
					if (lreader.IsDBNull(12))
					{
						cardMemo = " ";
					}
					else
					{
						cardMemo = lreader.GetString(12);
					}
					if (lreader.IsDBNull(15))
					{
						cardStatus = " ";
					}
					else
					{
						cardStatus = lreader.GetString(15);
					}

					// Text columns use the null-checked values prepared above, and integer columns
					// are read directly and must not be null.
					if ( !this.sendCardTableToIPhoneServer(lreader.GetInt32(0), ls_noteMemo, lreader.GetInt32(2), cardName, lreader.GetInt32(4), cardCashFrom, cardCashTo, cardDateFrom, cardDateTo, cardPayday, cardExpireDate, lreader.GetInt32(11), cardMemo, lreader.GetInt32(13), lreader.GetInt32(14), cardStatus))
					{
						lb_share = true;
						break;
					}
				}
				catch (System.Exception e)
				{
					// Shows the card ID under the tag "ise_c1"; GetInt32(0) is read again here, so
					// column 0 must itself be readable.
					System.Windows.Forms.MessageBox.Show(lreader.GetInt32(0).ToString(),"ise_c1");
				}
				ls_status = ld_total.ToString("n");
				this.labelNCount.Text = ls_status.Substring(0, ls_status.Length - 3) + " 건";
				this.labelNTime.Text = li_time.ToString() + " 초";

				// 업데이트
				ls_sql = " update ";
				ls_sql += "		cardTable ";
				ls_sql += "	set ";
				ls_sql += "		n_share = 'N' ";
				ls_sql += "	where ";
				ls_sql += "		cardID = " + lreader.GetInt32(0).ToString();
				this.oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection3);
				this.oleDbCommand2.ExecuteNonQuery();
				this.oleDbCommand2.Dispose();

				this.progressBar1.PerformStep();
				this.panelNShare.Refresh();
				this.progressBar1.Refresh();
				ld_total --;
				li_time = Convert.ToInt32(ld_total * 0.027);
			}
			lreader.Close();
			this.oleDbCommand1.Dispose();

			ls_sql = " select ";
			ls_sql += "		noteID ";
			ls_sql += " from ";
			ls_sql += "		deletedNoteID ";
			ls_sql += "	where ";
			ls_sql += "		chk = 'cardTable' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			lreader = this.oleDbCommand1.ExecuteReader();
			this.labelShareTitle.Text = "카드의 삭제된 자료를 동기화중입니다.";
			while( lreader.Read() )
			{
				if ( !this.sendToIPhoneServerDelete(lreader.GetInt32(0), "cardTable") )
				{
					lb_share = true;
					break;
				}
				ls_status = ld_total.ToString("n");
				this.labelNCount.Text = ls_status.Substring(0, ls_status.Length - 3) + " 건";
				this.labelNTime.Text = li_time.ToString() + " 초";

				this.progressBar1.PerformStep();
				this.panelNShare.Refresh();
				this.progressBar1.Refresh();
				ld_total --;
				li_time = System.Convert.ToInt32(ld_total * 0.027);
				ls_sql = " delete from ";
				ls_sql += "		deletedNoteID ";
				ls_sql += "	where ";
				ls_sql += "		noteID = " + lreader.GetInt32(0).ToString() + " and chk = 'cardTable' ";
				this.oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection3);
				this.oleDbCommand2.ExecuteNonQuery();
				this.oleDbCommand2.Dispose();
			}
			lreader.Close();
			this.oleDbCommand1.Dispose();

			// 은행 거래 내역
			ls_sql = " select ";
			// Same column order as sendBankDetailToIPhoneServer; only rows with treeID 0 other
			// than the opening-balance entry are read.
			ls_sql += "		bankDetailID, n_share, bankID, bankDate, bankWeek, bankMoney, treeID, bankMemo, bankDateDay, bankType, cardid ";
			ls_sql += " from ";
			ls_sql += "		bankDetail ";
			ls_sql += "	where ";
			ls_sql += "		n_share <> 'N' ";
			ls_sql += "		and treeID = 0 ";
			ls_sql += "		and bankMemo <> '통장 최초 잔액' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			lreader = this.oleDbCommand1.ExecuteReader();
			this.labelShareTitle.Text = "카드 자료를 동기화중입니다.";
			while( lreader.Read() )
			{
				if ( !this.sendBankDetailToIPhoneServer(lreader.GetInt32(0), lreader.GetString(1), lreader.GetInt32(2), lreader.GetString(3), lreader.GetInt32(4), lreader.GetInt32(5), lreader.GetInt32(6), lreader.GetString(7), lreader.GetString(8), lreader.GetInt32(9), lreader.GetInt32(10)))
				{
					lb_share = true;
					break;
				}
				ls_status = ld_total.ToString("n");
				this.labelNCount.Text = ls_status.Substring(0, ls_status.Length - 3) + " 건";
				this.labelNTime.Text = li_time.ToString() + " 초";

				// 업데이트
				ls_sql = " update ";
				ls_sql += "		bankDetail ";
				ls_sql += "	set ";
				ls_sql += "		n_share = 'N' ";
				ls_sql += "	where ";
				ls_sql += "		bankDetailID = " + lreader.GetInt32(0).ToString();
				this.oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection3);
				this.oleDbCommand2.ExecuteNonQuery();
				this.oleDbCommand2.Dispose();

				this.progressBar1.PerformStep();
				this.panelNShare.Refresh();
				this.progressBar1.Refresh();
				ld_total --;
				li_time = Convert.ToInt32(ld_total * 0.027);
			}
			lreader.Close();
			this.oleDbCommand1.Dispose();

            // 신용카드로 지불한 은행 거래 내역
			ls_sql = " select ";
			// Second bankDetail pass, for card-paid rows (treeid -1 with a positive cardid), sent
			// to the same endpoint.
			ls_sql += "		bankDetailID, n_share, bankID, bankDate, bankWeek, bankMoney, treeID, bankMemo, bankDateDay, bankType, cardid ";
			ls_sql += " from ";
			ls_sql += "		bankDetail ";
			ls_sql += "	where ";
			ls_sql += "		n_share <> 'N' ";
			ls_sql += "		and treeid = -1 and cardid > 0 ";
			ls_sql += "		and bankMemo <> '통장 최초 잔액' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			lreader = this.oleDbCommand1.ExecuteReader();
			this.labelShareTitle.Text = "카드 자료를 동기화중입니다.";
			while (lreader.Read())
			{
				if (!this.sendBankDetailToIPhoneServer(lreader.GetInt32(0), lreader.GetString(1), lreader.GetInt32(2), lreader.GetString(3), lreader.GetInt32(4), lreader.GetInt32(5), lreader.GetInt32(6), lreader.GetString(7), lreader.GetString(8), lreader.GetInt32(9), lreader.GetInt32(10)))
				{
					lb_share = true;
					break;
				}
				ls_status = ld_total.ToString("n");
				this.labelNCount.Text = ls_status.Substring(0, ls_status.Length - 3) + " 건";
				this.labelNTime.Text = li_time.ToString() + " 초";

				// 업데이트
				ls_sql = " update ";
				ls_sql += "		bankDetail ";
				ls_sql += "	set ";
				ls_sql += "		n_share = 'N' ";
				ls_sql += "	where ";
				ls_sql += "		bankDetailID = " + lreader.GetInt32(0).ToString();
				this.oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection3);
				this.oleDbCommand2.ExecuteNonQuery();
				this.oleDbCommand2.Dispose();

				this.progressBar1.PerformStep();
				this.panelNShare.Refresh();
				this.progressBar1.Refresh();
				ld_total--;
				li_time = Convert.ToInt32(ld_total * 0.027);
			}
			lreader.Close();
			this.oleDbCommand1.Dispose();

			ls_sql = " select ";
			ls_sql += "		noteID ";
			ls_sql += " from ";
			ls_sql += "		deletedNoteID ";
			ls_sql += "	where ";
			ls_sql += "		chk = 'bankDetail' ";
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			lreader = this.oleDbCommand1.ExecuteReader();
			this.labelShareTitle.Text = "은행 거래 내역의 삭제된 자료를 동기화중입니다.";
			while( lreader.Read() )
			{
				if ( !this.sendToIPhoneServerDelete(lreader.GetInt32(0), "bankDetail") )
				{
					lb_share = true;
					break;
				}
				ls_status = ld_total.ToString("n");
				this.labelNCount.Text = ls_status.Substring(0, ls_status.Length - 3) + " 건";
				this.labelNTime.Text = li_time.ToString() + " 초";

				this.progressBar1.PerformStep();
				this.panelNShare.Refresh();
				this.progressBar1.Refresh();
				ld_total --;
				li_time = System.Convert.ToInt32(ld_total * 0.027);
				ls_sql = " delete from ";
				ls_sql += "		deletedNoteID ";
				ls_sql += "	where ";
				ls_sql += "		noteID = " + lreader.GetInt32(0).ToString() + " and chk = 'bankDetail' ";
				this.oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection3);
				this.oleDbCommand2.ExecuteNonQuery();
				this.oleDbCommand2.Dispose();
			}
			lreader.Close();
			this.oleDbCommand1.Dispose();

			this.labelShareTitle.Text = "아이폰 동기화가 완료되었습니다.";
			
			this.oleDbConnection1.Close();
			this.oleDbConnection3.Close();
			labelNCount.Text = "완료";
			// lb_share set by any group selects the failure message; otherwise the user is asked
			// to start the sync on the phone.
			if (lb_share)
			{
				System.Windows.Forms.MessageBox.Show("동기화를 위한 서버 연결이 원활하지 않아 동기화가 되지 않았습니다.","유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("자료 동기화가 완료되었습니다.\r\n\r\n아이폰에서 유리트 앱을 실행하여 동기화 시작을 터치해주십시오.","유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			this.panelNShare.Visible = false;

		}
		/// <summary>
		/// Closes without saving settings, backing up or syncing; "CloseNo" also suppresses the USB
		/// confirmation in FormDbOptimize_Closing.
		/// </summary>
		private void labelCancel_Click(object sender, System.EventArgs e)
		{
			this.is_chk = "CloseNo";
			Close();
		}

		/// <summary>
		/// The help window is shown only when its getRead reports true.
		/// </summary>
		private void label3_Click(object sender, System.EventArgs e)
		{
			FormShowHelpMemo lw_sub;
			lw_sub = new FormShowHelpMemo(26);
			if (lw_sub.getRead())
			{
				lw_sub.ShowDialog();
			}
		}

		private void checkBoxNShare_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void label4_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Writes showFixedMonth ('Y' or 'N') as soon as the box changes, unless ib_load is set.
		/// FormDbOptimize_Load sets Checked from the stored value, which also fires this handler
		/// and writes that same value back.
		/// </summary>
		private void checkBoxShowFixed_CheckedChanged(object sender, System.EventArgs e)
		{
			// When the guard is set, the change is not stored.
			if (this.ib_load)
				return;
			string ls_sql = "";
			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
				this.oleDbConnection1.Open();
			ls_sql = " update ";
			ls_sql += "		lanrerelSetupTable ";
			ls_sql += " set ";
			if (this.checkBoxShowFixed.Checked)
			{
				ls_sql += "		showFixedMonth = 'Y' ";
			}
			else
			{
				ls_sql += "		showFixedMonth = 'N' ";
			}
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
		}

		private void labelAboutMobile_Click(object sender, System.EventArgs e)
		{
			FormShowHelpMemo lw_sub;
			lw_sub = new FormShowHelpMemo(27);
			if (lw_sub.getRead())
			{
				lw_sub.ShowDialog();
			}
		}

		/// <summary>
		/// pictureBox1 is at (0, 0) of a borderless form, so this position is also the cursor's
		/// offset from the form's top-left corner.
		/// </summary>
		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            ipt_mousePoint = new Point(e.X, e.Y);
        }

		/// <summary>
		/// Moves the form only while the left button is held. Pressed at (100, 20) with the cursor
		/// at screen (600, 400), the form is placed at (500, 380).
		/// </summary>
		private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            if (e.Button == MouseButtons.Left)
            {
                Int32 li_x = Control.MousePosition.X - ipt_mousePoint.X;
                Int32 li_y = Control.MousePosition.Y - ipt_mousePoint.Y;
                SetDesktopLocation(li_x, li_y);
            }
		}

		private void labelAboutUSB_Click(object sender, System.EventArgs e)
		{
			FormShowHelpMemo lw_sub;
			lw_sub = new FormShowHelpMemo(25);
			if (lw_sub.getRead())
			{
				lw_sub.ShowDialog();
			}
		}

		private void checkBoxTransferToServer_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void radioButtonShareIPhone_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Shown on every mouse-up over the button, even when it is already selected; choosing the
		/// option with the keyboard shows no message.
		/// </summary>
		private void radioButtonShareIPhone_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("동기화는 한가지 방식으로만 하시는 것을 권장드립니다.\r\n\r\n동기화 방식을 모바일과 아이폰을 오가시거나, 동기화하지 않음과 동기화하는 것을 오가며 동기화하시게 되면 자료가 일치되지 않는 경우가 생길 수 있습니다.\r\n\r\n한가지 동기화 방식을 정하셨다면 특별한 이유가 없는 한은 같은 방식으로 계속 동기화를 해주십시오.\r\n\r\n\r\n동기화는 실행 후 종료까지 새롭게 생성, 정정, 삭제된 자료들을 골라내어 동기화 매체로 동기화 설정을 합니다.\r\n\r\n\r\n초기화 후 전체를 새로 동기화를 하시려면 [설정] -> [아이폰 동기화 관리] 메뉴에서 하실 수 있습니다." , "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
		}

		private void radioButtonShareMobile_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("동기화는 한가지 방식으로만 하시는 것을 권장드립니다.\r\n\r\n동기화 방식을 모바일과 아이폰을 오가시거나, 동기화하지 않음과 동기화하는 것을 오가며 동기화하시게 되면 자료가 일치되지 않는 경우가 생길 수 있습니다.\r\n\r\n한가지 동기화 방식을 정하셨다면 특별한 이유가 없는 한은 같은 방식으로 계속 동기화를 해주십시오.\r\n\r\n\r\n동기화는 실행 후 종료까지 새롭게 생성, 정정, 삭제된 자료들을 골라내어 동기화 매체로 동기화 설정을 합니다.\r\n\r\n\r\n초기화 후 전체를 새로 동기화를 하시려면 [설정] -> [아이폰 동기화 관리] 메뉴에서 하실 수 있습니다." , "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
		}

		private void radioButtonShareNo_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("동기화는 한가지 방식으로만 하시는 것을 권장드립니다.\r\n\r\n동기화 방식을 모바일과 아이폰을 오가시거나, 동기화하지 않음과 동기화하는 것을 오가며 동기화하시게 되면 자료가 일치되지 않는 경우가 생길 수 있습니다.\r\n\r\n한가지 동기화 방식을 정하셨다면 특별한 이유가 없는 한은 같은 방식으로 계속 동기화를 해주십시오.\r\n\r\n\r\n동기화는 실행 후 종료까지 새롭게 생성, 정정, 삭제된 자료들을 골라내어 동기화 매체로 동기화 설정을 합니다.\r\n\r\n\r\n초기화 후 전체를 새로 동기화를 하시려면 [설정] -> [아이폰 동기화 관리] 메뉴에서 하실 수 있습니다." , "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Closes as a normal close ("CloseOKOK") without running the save, backup and sync steps
		/// of labelClose_Click; the button starts hidden inside panelNShare.
		/// </summary>
		private void labelCloseByNotShareWithServer_Click(object sender, System.EventArgs e)
		{
            System.Windows.Forms.MessageBox.Show( "1");
            this.is_chk = this.is_chk + "OK";
			this.Close();
		}
	}
}
