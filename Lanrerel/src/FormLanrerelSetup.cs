/*
 * Builds a borderless settings window of grouped controls and wires their events to handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using Microsoft.Win32;

namespace Lanrerel
{
	public partial class FormLanrerelSetup : System.Windows.Forms.Form
	{
		/// <summary>
		/// Layout stays suspended until every group is filled, then resumes once per container.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormLanrerelSetup));
			this.checkBoxLanrerelTree = new System.Windows.Forms.CheckBox();
			this.checkBoxScheduler = new System.Windows.Forms.CheckBox();
			this.checkBoxCycleOutput = new System.Windows.Forms.CheckBox();
			this.checkBoxPostIt = new System.Windows.Forms.CheckBox();
			this.checkBoxGoods = new System.Windows.Forms.CheckBox();
			this.checkBoxDiary = new System.Windows.Forms.CheckBox();
			this.checkBoxCard = new System.Windows.Forms.CheckBox();
			this.checkBoxBank = new System.Windows.Forms.CheckBox();
			this.checkBoxValteRen = new System.Windows.Forms.CheckBox();
			this.checkBoxLanrerelBudget = new System.Windows.Forms.CheckBox();
			this.pictureBoxReset = new System.Windows.Forms.PictureBox();
			this.pictureBoxTreeDefault = new System.Windows.Forms.PictureBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBoxPhoto = new System.Windows.Forms.TextBox();
			this.textBoxMemo = new System.Windows.Forms.TextBox();
			this.pictureBoxPhoto = new System.Windows.Forms.PictureBox();
			this.pictureBoxPhotoText = new System.Windows.Forms.PictureBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.textBoxNewPasswordConfirm = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.textBoxPreviousPassword = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBoxNewPassword = new System.Windows.Forms.TextBox();
			this.pictureBoxDiaryPassword = new System.Windows.Forms.PictureBox();
			this.pictureBoxClose = new System.Windows.Forms.PictureBox();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.checkBoxAutoLogin = new System.Windows.Forms.CheckBox();
			this.pictureBoxDelete = new System.Windows.Forms.PictureBox();
			this.pictureBoxSetSkin = new System.Windows.Forms.PictureBox();
			this.pictureBoxSetUSB = new System.Windows.Forms.PictureBox();
			this.pictureBoxBackUp = new System.Windows.Forms.PictureBox();
			this.pictureBoxCheckHelp = new System.Windows.Forms.PictureBox();
			this.pictureBoxProperty = new System.Windows.Forms.PictureBox();
			this.pictureBoxSetProperty = new System.Windows.Forms.PictureBox();
			this.checkBoxAutoRun = new System.Windows.Forms.CheckBox();
			this.pictureBoxShowGuide = new System.Windows.Forms.PictureBox();
			this.pictureBoxSetReadyNewCount = new System.Windows.Forms.PictureBox();
			this.pictureBoxResetTree = new System.Windows.Forms.PictureBox();
			this.pictureBoxSetLoadingTitle = new System.Windows.Forms.PictureBox();
			this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
			this.oleDbConnection3 = new System.Data.OleDb.OleDbConnection();
			this.oleDbConnection4 = new System.Data.OleDb.OleDbConnection();
			this.oleDbConnection5 = new System.Data.OleDb.OleDbConnection();
			this.oleDbConnection6 = new System.Data.OleDb.OleDbConnection();
			this.oleDbConnection7 = new System.Data.OleDb.OleDbConnection();
			this.textBoxSkinName = new System.Windows.Forms.TextBox();
			this.oleDbConnection8 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.labelUSB = new System.Windows.Forms.Label();
			this.textBoxUSB = new System.Windows.Forms.TextBox();
			this.oleDbConnection9 = new System.Data.OleDb.OleDbConnection();
			this.textBoxBackUp = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxFtp1 = new System.Windows.Forms.CheckBox();
			this.checkBoxFtp4 = new System.Windows.Forms.CheckBox();
			this.checkBoxFtp2 = new System.Windows.Forms.CheckBox();
			this.checkBoxFtp6 = new System.Windows.Forms.CheckBox();
			this.checkBoxFtp5 = new System.Windows.Forms.CheckBox();
			this.checkBoxFtp3 = new System.Windows.Forms.CheckBox();
			this.checkBoxFtp7 = new System.Windows.Forms.CheckBox();
			this.oleDbConnection10 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand3 = new System.Data.OleDb.OleDbCommand();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.checkBoxProperty1 = new System.Windows.Forms.CheckBox();
			this.checkBoxProperty2 = new System.Windows.Forms.CheckBox();
			this.checkBoxProperty3 = new System.Windows.Forms.CheckBox();
			this.checkBoxProperty4 = new System.Windows.Forms.CheckBox();
			this.checkBoxProperty5 = new System.Windows.Forms.CheckBox();
			this.oleDbConnection11 = new System.Data.OleDb.OleDbConnection();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.labelSetProperty = new System.Windows.Forms.Label();
			this.comboBoxSetUSB = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.checkBoxProperty6 = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.textBoxReadyNewCount = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label14 = new System.Windows.Forms.Label();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelBackUpCancel = new System.Windows.Forms.Label();
			this.labelBackUpApply = new System.Windows.Forms.Label();
			this.listBoxBackUpList = new System.Windows.Forms.ListBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.textBoxLoadingTitle = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.textBoxLockTime = new System.Windows.Forms.TextBox();
			this.pictureBoxSetLockTime = new System.Windows.Forms.PictureBox();
			this.pictureBoxSetLockBgImage = new System.Windows.Forms.PictureBox();
			this.label21 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBoxLanrerelTree
			// 
			this.checkBoxLanrerelTree.BackColor = System.Drawing.Color.White;
			this.checkBoxLanrerelTree.Location = new System.Drawing.Point(18, 31);
			this.checkBoxLanrerelTree.Name = "checkBoxLanrerelTree";
			this.checkBoxLanrerelTree.Size = new System.Drawing.Size(120, 24);
			this.checkBoxLanrerelTree.TabIndex = 21;
			this.checkBoxLanrerelTree.Text = "가계부 분류 항목";
			this.checkBoxLanrerelTree.CheckedChanged += new System.EventHandler(this.checkBoxLanrerelTree_CheckedChanged);
			// 
			// checkBoxScheduler
			// 
			this.checkBoxScheduler.BackColor = System.Drawing.Color.White;
			this.checkBoxScheduler.Location = new System.Drawing.Point(20, 73);
			this.checkBoxScheduler.Name = "checkBoxScheduler";
			this.checkBoxScheduler.Size = new System.Drawing.Size(89, 24);
			this.checkBoxScheduler.TabIndex = 19;
			this.checkBoxScheduler.Text = "일정/메모";
			// 
			// checkBoxCycleOutput
			// 
			this.checkBoxCycleOutput.BackColor = System.Drawing.Color.White;
			this.checkBoxCycleOutput.Location = new System.Drawing.Point(141, 73);
			this.checkBoxCycleOutput.Name = "checkBoxCycleOutput";
			this.checkBoxCycleOutput.Size = new System.Drawing.Size(78, 24);
			this.checkBoxCycleOutput.TabIndex = 18;
			this.checkBoxCycleOutput.Text = "고정 지출";
			// 
			// checkBoxPostIt
			// 
			this.checkBoxPostIt.BackColor = System.Drawing.Color.White;
			this.checkBoxPostIt.Location = new System.Drawing.Point(141, 97);
			this.checkBoxPostIt.Name = "checkBoxPostIt";
			this.checkBoxPostIt.Size = new System.Drawing.Size(78, 24);
			this.checkBoxPostIt.TabIndex = 17;
			this.checkBoxPostIt.Text = "포스트잇";
			// 
			// checkBoxGoods
			// 
			this.checkBoxGoods.BackColor = System.Drawing.Color.White;
			this.checkBoxGoods.Location = new System.Drawing.Point(20, 121);
			this.checkBoxGoods.Name = "checkBoxGoods";
			this.checkBoxGoods.Size = new System.Drawing.Size(89, 24);
			this.checkBoxGoods.TabIndex = 16;
			this.checkBoxGoods.Text = "물품 관리";
			// 
			// checkBoxDiary
			// 
			this.checkBoxDiary.BackColor = System.Drawing.Color.White;
			this.checkBoxDiary.Location = new System.Drawing.Point(20, 97);
			this.checkBoxDiary.Name = "checkBoxDiary";
			this.checkBoxDiary.Size = new System.Drawing.Size(89, 24);
			this.checkBoxDiary.TabIndex = 15;
			this.checkBoxDiary.Text = "다이어리";
			// 
			// checkBoxCard
			// 
			this.checkBoxCard.BackColor = System.Drawing.Color.White;
			this.checkBoxCard.Location = new System.Drawing.Point(141, 25);
			this.checkBoxCard.Name = "checkBoxCard";
			this.checkBoxCard.Size = new System.Drawing.Size(78, 24);
			this.checkBoxCard.TabIndex = 14;
			this.checkBoxCard.Text = "카드 정보";
			// 
			// checkBoxBank
			// 
			this.checkBoxBank.BackColor = System.Drawing.Color.White;
			this.checkBoxBank.Location = new System.Drawing.Point(141, 48);
			this.checkBoxBank.Name = "checkBoxBank";
			this.checkBoxBank.Size = new System.Drawing.Size(78, 24);
			this.checkBoxBank.TabIndex = 13;
			this.checkBoxBank.Text = "통장 정보";
			// 
			// checkBoxValteRen
			// 
			this.checkBoxValteRen.BackColor = System.Drawing.Color.White;
			this.checkBoxValteRen.Location = new System.Drawing.Point(20, 48);
			this.checkBoxValteRen.Name = "checkBoxValteRen";
			this.checkBoxValteRen.Size = new System.Drawing.Size(128, 24);
			this.checkBoxValteRen.TabIndex = 12;
			this.checkBoxValteRen.Text = "가계부 입력한 것";
			// 
			// checkBoxLanrerelBudget
			// 
			this.checkBoxLanrerelBudget.BackColor = System.Drawing.Color.White;
			this.checkBoxLanrerelBudget.Location = new System.Drawing.Point(20, 25);
			this.checkBoxLanrerelBudget.Name = "checkBoxLanrerelBudget";
			this.checkBoxLanrerelBudget.Size = new System.Drawing.Size(118, 24);
			this.checkBoxLanrerelBudget.TabIndex = 11;
			this.checkBoxLanrerelBudget.Text = "가계부 예산 짠거";
			// 
			// pictureBoxReset
			// 
			this.pictureBoxReset.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxReset.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxReset.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxReset.Image")));
			this.pictureBoxReset.Location = new System.Drawing.Point(141, 125);
			this.pictureBoxReset.Name = "pictureBoxReset";
			this.pictureBoxReset.Size = new System.Drawing.Size(68, 26);
			this.pictureBoxReset.TabIndex = 20;
			this.pictureBoxReset.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxReset, "체크된 항목들을 초기화합니다.");
			this.pictureBoxReset.Click += new System.EventHandler(this.pictureBoxReset_Click);
			// 
			// pictureBoxTreeDefault
			// 
			this.pictureBoxTreeDefault.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxTreeDefault.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxTreeDefault.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTreeDefault.Image")));
			this.pictureBoxTreeDefault.Location = new System.Drawing.Point(157, 98);
			this.pictureBoxTreeDefault.Name = "pictureBoxTreeDefault";
			this.pictureBoxTreeDefault.Size = new System.Drawing.Size(60, 24);
			this.pictureBoxTreeDefault.TabIndex = 25;
			this.pictureBoxTreeDefault.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxTreeDefault, "기본 가계부 분류 항목을 생성합니다.");
			this.pictureBoxTreeDefault.Click += new System.EventHandler(this.pictureBoxTreeDefault_Click);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(399, 9);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(38, 16);
			this.label6.TabIndex = 29;
			this.label6.Text = "사진";
			this.label6.Visible = false;
			// 
			// textBoxPhoto
			// 
			this.textBoxPhoto.Location = new System.Drawing.Point(432, 5);
			this.textBoxPhoto.MaxLength = 255;
			this.textBoxPhoto.Multiline = true;
			this.textBoxPhoto.Name = "textBoxPhoto";
			this.textBoxPhoto.Size = new System.Drawing.Size(205, 21);
			this.textBoxPhoto.TabIndex = 28;
			this.textBoxPhoto.Text = "";
			this.textBoxPhoto.Visible = false;
			// 
			// textBoxMemo
			// 
			this.textBoxMemo.Location = new System.Drawing.Point(18, 25);
			this.textBoxMemo.MaxLength = 40;
			this.textBoxMemo.Multiline = true;
			this.textBoxMemo.Name = "textBoxMemo";
			this.textBoxMemo.Size = new System.Drawing.Size(177, 48);
			this.textBoxMemo.TabIndex = 23;
			this.textBoxMemo.Text = "";
			// 
			// pictureBoxPhoto
			// 
			this.pictureBoxPhoto.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxPhoto.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxPhoto.Location = new System.Drawing.Point(638, 4);
			this.pictureBoxPhoto.Name = "pictureBoxPhoto";
			this.pictureBoxPhoto.Size = new System.Drawing.Size(22, 19);
			this.pictureBoxPhoto.TabIndex = 24;
			this.pictureBoxPhoto.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxPhoto, "새 사진 파일을 등록합니다");
			this.pictureBoxPhoto.Visible = false;
			this.pictureBoxPhoto.Click += new System.EventHandler(this.pictureBoxPhoto_Click);
			// 
			// pictureBoxPhotoText
			// 
			this.pictureBoxPhotoText.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxPhotoText.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxPhotoText.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPhotoText.Image")));
			this.pictureBoxPhotoText.Location = new System.Drawing.Point(705, 231);
			this.pictureBoxPhotoText.Name = "pictureBoxPhotoText";
			this.pictureBoxPhotoText.Size = new System.Drawing.Size(58, 23);
			this.pictureBoxPhotoText.TabIndex = 26;
			this.pictureBoxPhotoText.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxPhotoText, "입력하신 메모로 설정합니다.");
			this.pictureBoxPhotoText.Click += new System.EventHandler(this.pictureBoxPhotoText_Click);
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(641, 457);
			this.textBox2.MaxLength = 255;
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(102, 21);
			this.textBox2.TabIndex = 33;
			this.textBox2.Text = "";
			this.textBox2.Visible = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox1.Location = new System.Drawing.Point(107, 85);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(50, 21);
			this.pictureBox1.TabIndex = 30;
			this.pictureBox1.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox1, "소유자 ID 를 설정합니다.");
			this.pictureBox1.Visible = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// textBoxNewPasswordConfirm
			// 
			this.textBoxNewPasswordConfirm.Location = new System.Drawing.Point(97, 122);
			this.textBoxNewPasswordConfirm.MaxLength = 50;
			this.textBoxNewPasswordConfirm.Multiline = false;
			this.textBoxNewPasswordConfirm.Name = "textBoxNewPasswordConfirm";
			this.textBoxNewPasswordConfirm.PasswordChar = '*';
			this.textBoxNewPasswordConfirm.TabIndex = 42;
			this.textBoxNewPasswordConfirm.Text = "";
			this.textBoxNewPasswordConfirm.TextChanged += new System.EventHandler(this.textBoxNewPasswordConfirm_TextChanged);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(14, 127);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(80, 16);
			this.label10.TabIndex = 37;
			this.label10.Text = "새 암호 확인";
			this.label10.Click += new System.EventHandler(this.label10_Click);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(14, 71);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(82, 14);
			this.label7.TabIndex = 36;
			this.label7.Text = "현재암호확인";
			// 
			// textBoxPreviousPassword
			// 
			this.textBoxPreviousPassword.Location = new System.Drawing.Point(97, 67);
			this.textBoxPreviousPassword.MaxLength = 255;
			this.textBoxPreviousPassword.Multiline = false;
			this.textBoxPreviousPassword.Name = "textBoxPreviousPassword";
			this.textBoxPreviousPassword.PasswordChar = '*';
			this.textBoxPreviousPassword.TabIndex = 40;
			this.textBoxPreviousPassword.Text = "";
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(14, 101);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 16);
			this.label8.TabIndex = 35;
			this.label8.Text = "새 암호 설정";
			// 
			// textBoxNewPassword
			// 
			this.textBoxNewPassword.Location = new System.Drawing.Point(97, 97);
			this.textBoxNewPassword.MaxLength = 50;
			this.textBoxNewPassword.Multiline = false;
			this.textBoxNewPassword.Name = "textBoxNewPassword";
			this.textBoxNewPassword.PasswordChar = '*';
			this.textBoxNewPassword.TabIndex = 41;
			this.textBoxNewPassword.Text = "";
			// 
			// pictureBoxDiaryPassword
			// 
			this.pictureBoxDiaryPassword.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxDiaryPassword.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxDiaryPassword.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDiaryPassword.Image")));
			this.pictureBoxDiaryPassword.Location = new System.Drawing.Point(705, 51);
			this.pictureBoxDiaryPassword.Name = "pictureBoxDiaryPassword";
			this.pictureBoxDiaryPassword.Size = new System.Drawing.Size(58, 23);
			this.pictureBoxDiaryPassword.TabIndex = 34;
			this.pictureBoxDiaryPassword.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxDiaryPassword, "다이어리 비밀 번호를 설정합니다.");
			this.pictureBoxDiaryPassword.Click += new System.EventHandler(this.pictureBoxDiaryPassword_Click);
			// 
			// pictureBoxClose
			// 
			this.pictureBoxClose.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxClose.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.Image")));
			this.pictureBoxClose.Location = new System.Drawing.Point(778, 7);
			this.pictureBoxClose.Name = "pictureBoxClose";
			this.pictureBoxClose.Size = new System.Drawing.Size(13, 13);
			this.pictureBoxClose.TabIndex = 43;
			this.pictureBoxClose.TabStop = false;
			this.toolTip2.SetToolTip(this.pictureBoxClose, "환경 설정을 닫습니다");
			this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
			// 
			// oleDbConnection1
			// 
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database " +
				"Locking Mode=1;Data Source=\"lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine" +
				" Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLED" +
				"B:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact W" +
				"ithout Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create Sy" +
				"stem Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin;J" +
				"et OLEDB:Global Bulk Transactions=1";
			// 
			// oleDbConnection2
			// 
			this.oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Lo" +
				"cking Mode=1;Data Source=\"lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine T" +
				"ype=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SF" +
				"P=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Witho" +
				"ut Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System" +
				" Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin;Jet OL" +
				"EDB:Global Bulk Transactions=1";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Jpeg 파일|*.jpg|GIF 파일|*.gif|Bitmap 파일|*.bmp|PNG 파일|*.png";
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 10;
			this.toolTip1.ReshowDelay = 100;
			// 
			// checkBoxAutoLogin
			// 
			this.checkBoxAutoLogin.BackColor = System.Drawing.Color.White;
			this.checkBoxAutoLogin.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxAutoLogin.Location = new System.Drawing.Point(14, 140);
			this.checkBoxAutoLogin.Name = "checkBoxAutoLogin";
			this.checkBoxAutoLogin.Size = new System.Drawing.Size(252, 24);
			this.checkBoxAutoLogin.TabIndex = 44;
			this.checkBoxAutoLogin.Text = "obsatec 실행시 자동으로 로그인";
			this.toolTip1.SetToolTip(this.checkBoxAutoLogin, "obsatec 실행시 ID 와 암호가 저장되어 있으면 로그인을 자동으로 실행합니다.");
			this.checkBoxAutoLogin.Click += new System.EventHandler(this.checkBoxAutoLogin_Click);
			this.checkBoxAutoLogin.CheckedChanged += new System.EventHandler(this.checkBoxAutoLogin_CheckedChanged);
			// 
			// pictureBoxDelete
			// 
			this.pictureBoxDelete.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxDelete.Location = new System.Drawing.Point(667, 6);
			this.pictureBoxDelete.Name = "pictureBoxDelete";
			this.pictureBoxDelete.Size = new System.Drawing.Size(54, 19);
			this.pictureBoxDelete.TabIndex = 45;
			this.pictureBoxDelete.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxDelete, "새 사진 파일을 등록합니다");
			this.pictureBoxDelete.Visible = false;
			this.pictureBoxDelete.Click += new System.EventHandler(this.pictureBoxDelete_Click);
			// 
			// pictureBoxSetSkin
			// 
			this.pictureBoxSetSkin.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxSetSkin.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSetSkin.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSetSkin.Image")));
			this.pictureBoxSetSkin.Location = new System.Drawing.Point(200, 292);
			this.pictureBoxSetSkin.Name = "pictureBoxSetSkin";
			this.pictureBoxSetSkin.Size = new System.Drawing.Size(68, 26);
			this.pictureBoxSetSkin.TabIndex = 49;
			this.pictureBoxSetSkin.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSetSkin, "스킨을 설정합니다");
			this.pictureBoxSetSkin.Visible = false;
			this.pictureBoxSetSkin.Click += new System.EventHandler(this.pictureBoxSetSkin_Click);
			// 
			// pictureBoxSetUSB
			// 
			this.pictureBoxSetUSB.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxSetUSB.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSetUSB.Location = new System.Drawing.Point(149, 103);
			this.pictureBoxSetUSB.Name = "pictureBoxSetUSB";
			this.pictureBoxSetUSB.Size = new System.Drawing.Size(53, 21);
			this.pictureBoxSetUSB.TabIndex = 51;
			this.pictureBoxSetUSB.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSetUSB, "하드 디스크에 백업합니다");
			this.pictureBoxSetUSB.Click += new System.EventHandler(this.pictureBoxSetUSB_Click);
			// 
			// pictureBoxBackUp
			// 
			this.pictureBoxBackUp.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxBackUp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxBackUp.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBackUp.Image")));
			this.pictureBoxBackUp.Location = new System.Drawing.Point(436, 53);
			this.pictureBoxBackUp.Name = "pictureBoxBackUp";
			this.pictureBoxBackUp.Size = new System.Drawing.Size(68, 26);
			this.pictureBoxBackUp.TabIndex = 54;
			this.pictureBoxBackUp.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxBackUp, "obsatec 자료를 서버로 전송합니다");
			this.pictureBoxBackUp.Click += new System.EventHandler(this.pictureBoxBackUp_Click);
			// 
			// pictureBoxCheckHelp
			// 
			this.pictureBoxCheckHelp.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxCheckHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxCheckHelp.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCheckHelp.Image")));
			this.pictureBoxCheckHelp.Location = new System.Drawing.Point(211, 30);
			this.pictureBoxCheckHelp.Name = "pictureBoxCheckHelp";
			this.pictureBoxCheckHelp.Size = new System.Drawing.Size(68, 26);
			this.pictureBoxCheckHelp.TabIndex = 55;
			this.pictureBoxCheckHelp.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxCheckHelp, "팝업 도움말을 모두 출력 가능 상태로 설정합니다");
			this.pictureBoxCheckHelp.Click += new System.EventHandler(this.pictureBoxCheckHelp_Click);
			// 
			// pictureBoxProperty
			// 
			this.pictureBoxProperty.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxProperty.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxProperty.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxProperty.Image")));
			this.pictureBoxProperty.Location = new System.Drawing.Point(156, 82);
			this.pictureBoxProperty.Name = "pictureBoxProperty";
			this.pictureBoxProperty.Size = new System.Drawing.Size(68, 26);
			this.pictureBoxProperty.TabIndex = 71;
			this.pictureBoxProperty.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxProperty, "총 자산 합계 방식을 설정합니다");
			this.pictureBoxProperty.Click += new System.EventHandler(this.pictureBoxProperty_Click);
			// 
			// pictureBoxSetProperty
			// 
			this.pictureBoxSetProperty.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxSetProperty.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSetProperty.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSetProperty.Image")));
			this.pictureBoxSetProperty.Location = new System.Drawing.Point(211, 57);
			this.pictureBoxSetProperty.Name = "pictureBoxSetProperty";
			this.pictureBoxSetProperty.Size = new System.Drawing.Size(68, 26);
			this.pictureBoxSetProperty.TabIndex = 77;
			this.pictureBoxSetProperty.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSetProperty, "유리트를 처음 실행하셨을때 나오는 간편 자산 설정 메뉴입니다");
			this.pictureBoxSetProperty.Click += new System.EventHandler(this.pictureBoxSetProperty_Click);
			// 
			// checkBoxAutoRun
			// 
			this.checkBoxAutoRun.BackColor = System.Drawing.Color.White;
			this.checkBoxAutoRun.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxAutoRun.Location = new System.Drawing.Point(14, 112);
			this.checkBoxAutoRun.Name = "checkBoxAutoRun";
			this.checkBoxAutoRun.Size = new System.Drawing.Size(252, 24);
			this.checkBoxAutoRun.TabIndex = 79;
			this.checkBoxAutoRun.Text = "윈도우 시작시 obsatec 자동 실행";
			this.toolTip1.SetToolTip(this.checkBoxAutoRun, "윈도우 시작시 유리트를 자동 실행합니다");
			this.checkBoxAutoRun.CheckedChanged += new System.EventHandler(this.checkBoxAutoRun_CheckedChanged);
			// 
			// pictureBoxShowGuide
			// 
			this.pictureBoxShowGuide.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxShowGuide.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxShowGuide.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxShowGuide.Image")));
			this.pictureBoxShowGuide.Location = new System.Drawing.Point(211, 173);
			this.pictureBoxShowGuide.Name = "pictureBoxShowGuide";
			this.pictureBoxShowGuide.Size = new System.Drawing.Size(58, 20);
			this.pictureBoxShowGuide.TabIndex = 81;
			this.pictureBoxShowGuide.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxShowGuide, "팝업 도움말을 모두 출력 가능 상태로 설정합니다");
			this.pictureBoxShowGuide.Click += new System.EventHandler(this.pictureBoxShowGuide_Click);
			// 
			// pictureBoxSetReadyNewCount
			// 
			this.pictureBoxSetReadyNewCount.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxSetReadyNewCount.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSetReadyNewCount.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSetReadyNewCount.Image")));
			this.pictureBoxSetReadyNewCount.Location = new System.Drawing.Point(211, 277);
			this.pictureBoxSetReadyNewCount.Name = "pictureBoxSetReadyNewCount";
			this.pictureBoxSetReadyNewCount.Size = new System.Drawing.Size(58, 20);
			this.pictureBoxSetReadyNewCount.TabIndex = 83;
			this.pictureBoxSetReadyNewCount.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSetReadyNewCount, "팝업 도움말을 모두 출력 가능 상태로 설정합니다");
			this.pictureBoxSetReadyNewCount.Visible = false;
			this.pictureBoxSetReadyNewCount.Click += new System.EventHandler(this.pictureBoxSetReadyNewCount_Click);
			// 
			// pictureBoxResetTree
			// 
			this.pictureBoxResetTree.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxResetTree.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxResetTree.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxResetTree.Image")));
			this.pictureBoxResetTree.Location = new System.Drawing.Point(144, 33);
			this.pictureBoxResetTree.Name = "pictureBoxResetTree";
			this.pictureBoxResetTree.Size = new System.Drawing.Size(68, 26);
			this.pictureBoxResetTree.TabIndex = 22;
			this.pictureBoxResetTree.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxResetTree, "체크된 항목들을 초기화합니다.");
			this.pictureBoxResetTree.Click += new System.EventHandler(this.pictureBoxResetTree_Click);
			// 
			// pictureBoxSetLoadingTitle
			// 
			this.pictureBoxSetLoadingTitle.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxSetLoadingTitle.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSetLoadingTitle.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSetLoadingTitle.Image")));
			this.pictureBoxSetLoadingTitle.Location = new System.Drawing.Point(707, 441);
			this.pictureBoxSetLoadingTitle.Name = "pictureBoxSetLoadingTitle";
			this.pictureBoxSetLoadingTitle.Size = new System.Drawing.Size(58, 19);
			this.pictureBoxSetLoadingTitle.TabIndex = 45;
			this.pictureBoxSetLoadingTitle.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSetLoadingTitle, "다이어리 비밀 번호를 설정합니다.");
			this.pictureBoxSetLoadingTitle.Click += new System.EventHandler(this.pictureBoxSetLoadingTitle_Click);
			// 
			// oleDbConnection3
			// 
			this.oleDbConnection3.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database " +
				"Locking Mode=1;Data Source=\"lanrerelPostIt.mdb\";Mode=Share Deny None;Jet OLEDB:Eng" +
				"ine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet O" +
				"LEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compac" +
				"t Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create" +
				" System Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admi" +
				"n; Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactio" +
				"ns=1";
			// 
			// oleDbConnection4
			// 
			this.oleDbConnection4.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database " +
				"Locking Mode=1;Data Source=\"lanrerelCalendar.mdb\";Mode=Share Deny None;Jet OLEDB:En" +
				"gine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet " +
				"OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compa" +
				"ct Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Creat" +
				"e System Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Adm" +
				"in;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactio" +
				"ns=1";
			// 
			// oleDbConnection5
			// 
			this.oleDbConnection5.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database " +
				"Locking Mode=1;Data Source=\"lanrerelDiary.mdb\";Mode=Share Deny None;Jet OLEDB:Engine" +
				" Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLED" +
				"B:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact W" +
				"ithout Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create Sy" +
				"stem Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin;Je" +
				"t OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;Jet OLEDB:Global Bulk Transactions=1";
			// 
			// oleDbConnection6
			// 
			this.oleDbConnection6.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database " +
				"Locking Mode=1;Data Source=\"lanrerelBook.mdb\";Mode=Share Deny None;Jet OLEDB:Engine" +
				" Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLED" +
				"B:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact W" +
				"ithout Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create Sy" +
				"stem Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin;Je" +
				"t OLEDB:Global Bulk Transactions=1";
			// 
			// oleDbConnection7
			// 
			this.oleDbConnection7.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database " +
				"Locking Mode=1;Data Source=\"lanrerel.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Typ" +
				"e=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP" +
				"=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Withou" +
				"t Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System " +
				"Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin;Jet OLE" +
				"DB:DataBase Password=DB_PASSWORD_PLACEHOLDER;Jet OLEDB:Global Bulk Transactions=1";
			// 
			// textBoxSkinName
			// 
			this.textBoxSkinName.Location = new System.Drawing.Point(37, 292);
			this.textBoxSkinName.MaxLength = 2;
			this.textBoxSkinName.Name = "textBoxSkinName";
			this.textBoxSkinName.Size = new System.Drawing.Size(154, 21);
			this.textBoxSkinName.TabIndex = 47;
			this.textBoxSkinName.Text = "[기본스킨] 메인 현황판";
			this.textBoxSkinName.Visible = false;
			this.textBoxSkinName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxSkinName_MouseDown);
			this.textBoxSkinName.TextChanged += new System.EventHandler(this.textBoxSkinName_TextChanged);
			// 
			// labelUSB
			// 
			this.labelUSB.BackColor = System.Drawing.Color.White;
			this.labelUSB.Location = new System.Drawing.Point(14, 91);
			this.labelUSB.Name = "labelUSB";
			this.labelUSB.Size = new System.Drawing.Size(123, 17);
			this.labelUSB.TabIndex = 50;
			this.labelUSB.Text = "USB 자동 백업 사용";
			// 
			// textBoxUSB
			// 
			this.textBoxUSB.Location = new System.Drawing.Point(686, 428);
			this.textBoxUSB.MaxLength = 2;
			this.textBoxUSB.Name = "textBoxUSB";
			this.textBoxUSB.Size = new System.Drawing.Size(140, 21);
			this.textBoxUSB.TabIndex = 52;
			this.textBoxUSB.Text = "최근 백업 없음";
			this.textBoxUSB.Visible = false;
			this.textBoxUSB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxUSB_MouseDown);
			// 
			// textBoxBackUp
			// 
			this.textBoxBackUp.Location = new System.Drawing.Point(260, 53);
			this.textBoxBackUp.MaxLength = 2;
			this.textBoxBackUp.Name = "textBoxBackUp";
			this.textBoxBackUp.Size = new System.Drawing.Size(161, 21);
			this.textBoxBackUp.TabIndex = 53;
			this.textBoxBackUp.Text = "최근 서버 전송 없음";
			this.textBoxBackUp.TextChanged += new System.EventHandler(this.textBoxBackUp_TextChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(179, 57);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(83, 17);
			this.label1.TabIndex = 56;
			this.label1.Text = "최근 전송일 :";
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// checkBoxFtp1
			// 
			this.checkBoxFtp1.BackColor = System.Drawing.Color.White;
			this.checkBoxFtp1.Checked = true;
			this.checkBoxFtp1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxFtp1.Enabled = false;
			this.checkBoxFtp1.Location = new System.Drawing.Point(14, 28);
			this.checkBoxFtp1.Name = "checkBoxFtp1";
			this.checkBoxFtp1.Size = new System.Drawing.Size(61, 19);
			this.checkBoxFtp1.TabIndex = 57;
			this.checkBoxFtp1.Text = "가계부 (";
			// 
			// checkBoxFtp4
			// 
			this.checkBoxFtp4.BackColor = System.Drawing.Color.White;
			this.checkBoxFtp4.Location = new System.Drawing.Point(14, 53);
			this.checkBoxFtp4.Name = "checkBoxFtp4";
			this.checkBoxFtp4.Size = new System.Drawing.Size(73, 19);
			this.checkBoxFtp4.TabIndex = 58;
			this.checkBoxFtp4.Text = "다이어리";
			// 
			// checkBoxFtp2
			// 
			this.checkBoxFtp2.BackColor = System.Drawing.Color.White;
			this.checkBoxFtp2.Location = new System.Drawing.Point(96, 28);
			this.checkBoxFtp2.Name = "checkBoxFtp2";
			this.checkBoxFtp2.Size = new System.Drawing.Size(73, 19);
			this.checkBoxFtp2.TabIndex = 59;
			this.checkBoxFtp2.Text = "스케쥴러";
			// 
			// checkBoxFtp6
			// 
			this.checkBoxFtp6.BackColor = System.Drawing.Color.White;
			this.checkBoxFtp6.Location = new System.Drawing.Point(340, 28);
			this.checkBoxFtp6.Name = "checkBoxFtp6";
			this.checkBoxFtp6.Size = new System.Drawing.Size(73, 19);
			this.checkBoxFtp6.TabIndex = 60;
			this.checkBoxFtp6.Text = "포스트잇";
			// 
			// checkBoxFtp5
			// 
			this.checkBoxFtp5.BackColor = System.Drawing.Color.White;
			this.checkBoxFtp5.Location = new System.Drawing.Point(262, 28);
			this.checkBoxFtp5.Name = "checkBoxFtp5";
			this.checkBoxFtp5.Size = new System.Drawing.Size(61, 19);
			this.checkBoxFtp5.TabIndex = 61;
			this.checkBoxFtp5.Text = "차계부";
			// 
			// checkBoxFtp3
			// 
			this.checkBoxFtp3.BackColor = System.Drawing.Color.White;
			this.checkBoxFtp3.Location = new System.Drawing.Point(181, 28);
			this.checkBoxFtp3.Name = "checkBoxFtp3";
			this.checkBoxFtp3.Size = new System.Drawing.Size(73, 19);
			this.checkBoxFtp3.TabIndex = 62;
			this.checkBoxFtp3.Text = "물품관리";
			// 
			// checkBoxFtp7
			// 
			this.checkBoxFtp7.BackColor = System.Drawing.Color.White;
			this.checkBoxFtp7.Location = new System.Drawing.Point(424, 28);
			this.checkBoxFtp7.Name = "checkBoxFtp7";
			this.checkBoxFtp7.Size = new System.Drawing.Size(73, 19);
			this.checkBoxFtp7.TabIndex = 63;
			this.checkBoxFtp7.Text = "장바구니";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(749, 460);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 17);
			this.label2.TabIndex = 64;
			this.label2.Text = "스킨 설정";
			this.label2.Visible = false;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(659, 439);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 17);
			this.label3.TabIndex = 65;
			this.label3.Text = "소유자 ID";
			this.label3.Visible = false;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(14, 33);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(204, 27);
			this.label4.TabIndex = 66;
			this.label4.Text = "팝업 도움말을 모두 출력으로 설정";
			this.label4.Click += new System.EventHandler(this.label4_Click);
			// 
			// checkBoxProperty1
			// 
			this.checkBoxProperty1.BackColor = System.Drawing.Color.White;
			this.checkBoxProperty1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.checkBoxProperty1.Location = new System.Drawing.Point(19, 29);
			this.checkBoxProperty1.Name = "checkBoxProperty1";
			this.checkBoxProperty1.Size = new System.Drawing.Size(50, 18);
			this.checkBoxProperty1.TabIndex = 67;
			this.checkBoxProperty1.Text = "현금";
			// 
			// checkBoxProperty2
			// 
			this.checkBoxProperty2.BackColor = System.Drawing.Color.White;
			this.checkBoxProperty2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.checkBoxProperty2.Location = new System.Drawing.Point(86, 29);
			this.checkBoxProperty2.Name = "checkBoxProperty2";
			this.checkBoxProperty2.Size = new System.Drawing.Size(50, 18);
			this.checkBoxProperty2.TabIndex = 68;
			this.checkBoxProperty2.Text = "예금";
			this.checkBoxProperty2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
			// 
			// checkBoxProperty3
			// 
			this.checkBoxProperty3.BackColor = System.Drawing.Color.White;
			this.checkBoxProperty3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.checkBoxProperty3.Location = new System.Drawing.Point(153, 29);
			this.checkBoxProperty3.Name = "checkBoxProperty3";
			this.checkBoxProperty3.Size = new System.Drawing.Size(48, 18);
			this.checkBoxProperty3.TabIndex = 69;
			this.checkBoxProperty3.Text = "적금";
			this.checkBoxProperty3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
			// 
			// checkBoxProperty4
			// 
			this.checkBoxProperty4.BackColor = System.Drawing.Color.White;
			this.checkBoxProperty4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.checkBoxProperty4.Location = new System.Drawing.Point(19, 53);
			this.checkBoxProperty4.Name = "checkBoxProperty4";
			this.checkBoxProperty4.Size = new System.Drawing.Size(48, 22);
			this.checkBoxProperty4.TabIndex = 70;
			this.checkBoxProperty4.Text = "대출";
			this.checkBoxProperty4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
			// 
			// checkBoxProperty5
			// 
			this.checkBoxProperty5.BackColor = System.Drawing.Color.White;
			this.checkBoxProperty5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.checkBoxProperty5.Location = new System.Drawing.Point(86, 53);
			this.checkBoxProperty5.Name = "checkBoxProperty5";
			this.checkBoxProperty5.Size = new System.Drawing.Size(48, 22);
			this.checkBoxProperty5.TabIndex = 72;
			this.checkBoxProperty5.Text = "현물";
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.White;
			this.label11.Location = new System.Drawing.Point(3, 296);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(86, 20);
			this.label11.TabIndex = 74;
			this.label11.Text = "스킨";
			this.label11.Visible = false;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.White;
			this.label12.Location = new System.Drawing.Point(132, 99);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(63, 30);
			this.label12.TabIndex = 75;
			// 
			// labelSetProperty
			// 
			this.labelSetProperty.BackColor = System.Drawing.Color.White;
			this.labelSetProperty.Location = new System.Drawing.Point(14, 60);
			this.labelSetProperty.Name = "labelSetProperty";
			this.labelSetProperty.Size = new System.Drawing.Size(202, 20);
			this.labelSetProperty.TabIndex = 76;
			this.labelSetProperty.Text = "obsatec 첫 실행시 나오는 자산 설정";
			// 
			// comboBoxSetUSB
			// 
			this.comboBoxSetUSB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSetUSB.Items.AddRange(new object[] {
															"사용함",
															"사용안함"});
			this.comboBoxSetUSB.Location = new System.Drawing.Point(194, 86);
			this.comboBoxSetUSB.Name = "comboBoxSetUSB";
			this.comboBoxSetUSB.Size = new System.Drawing.Size(73, 20);
			this.comboBoxSetUSB.TabIndex = 78;
			this.comboBoxSetUSB.SelectedIndexChanged += new System.EventHandler(this.comboBoxSetUSB_SelectedIndexChanged);
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.White;
			this.label13.Location = new System.Drawing.Point(223, 17);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(42, 22);
			this.label13.TabIndex = 79;
			// 
			// checkBoxProperty6
			// 
			this.checkBoxProperty6.BackColor = System.Drawing.Color.White;
			this.checkBoxProperty6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.checkBoxProperty6.Location = new System.Drawing.Point(153, 53);
			this.checkBoxProperty6.Name = "checkBoxProperty6";
			this.checkBoxProperty6.Size = new System.Drawing.Size(48, 18);
			this.checkBoxProperty6.TabIndex = 80;
			this.checkBoxProperty6.Text = "투자";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.checkBoxPostIt);
			this.groupBox1.Controls.Add(this.checkBoxCard);
			this.groupBox1.Controls.Add(this.checkBoxBank);
			this.groupBox1.Controls.Add(this.checkBoxValteRen);
			this.groupBox1.Controls.Add(this.checkBoxLanrerelBudget);
			this.groupBox1.Controls.Add(this.pictureBoxReset);
			this.groupBox1.Controls.Add(this.checkBoxScheduler);
			this.groupBox1.Controls.Add(this.checkBoxGoods);
			this.groupBox1.Controls.Add(this.checkBoxCycleOutput);
			this.groupBox1.Controls.Add(this.checkBoxDiary);
			this.groupBox1.Location = new System.Drawing.Point(22, 55);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(234, 167);
			this.groupBox1.TabIndex = 81;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " obsatec 자료 초기화";
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.Transparent;
			this.groupBox2.Controls.Add(this.pictureBoxSetLockBgImage);
			this.groupBox2.Controls.Add(this.label21);
			this.groupBox2.Controls.Add(this.pictureBoxSetLockTime);
			this.groupBox2.Controls.Add(this.textBoxLockTime);
			this.groupBox2.Controls.Add(this.label20);
			this.groupBox2.Controls.Add(this.textBoxReadyNewCount);
			this.groupBox2.Controls.Add(this.pictureBoxSetReadyNewCount);
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Controls.Add(this.pictureBoxShowGuide);
			this.groupBox2.Controls.Add(this.label17);
			this.groupBox2.Controls.Add(this.checkBoxAutoRun);
			this.groupBox2.Controls.Add(this.comboBoxSetUSB);
			this.groupBox2.Controls.Add(this.pictureBoxSetSkin);
			this.groupBox2.Controls.Add(this.pictureBoxSetProperty);
			this.groupBox2.Controls.Add(this.textBoxSkinName);
			this.groupBox2.Controls.Add(this.labelSetProperty);
			this.groupBox2.Controls.Add(this.pictureBoxCheckHelp);
			this.groupBox2.Controls.Add(this.checkBoxAutoLogin);
			this.groupBox2.Controls.Add(this.pictureBoxSetUSB);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.labelUSB);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Location = new System.Drawing.Point(272, 55);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(278, 271);
			this.groupBox2.TabIndex = 82;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = " 편의 기능 설정";
			this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
			// 
			// textBoxReadyNewCount
			// 
			this.textBoxReadyNewCount.Location = new System.Drawing.Point(108, 277);
			this.textBoxReadyNewCount.Name = "textBoxReadyNewCount";
			this.textBoxReadyNewCount.Size = new System.Drawing.Size(99, 21);
			this.textBoxReadyNewCount.TabIndex = 84;
			this.textBoxReadyNewCount.Text = "7";
			this.textBoxReadyNewCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxReadyNewCount.Visible = false;
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.White;
			this.label18.Location = new System.Drawing.Point(14, 255);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(204, 19);
			this.label18.TabIndex = 82;
			this.label18.Text = "간편입력 신규 자동 생성 개수";
			this.label18.Visible = false;
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.White;
			this.label17.Location = new System.Drawing.Point(14, 177);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(204, 19);
			this.label17.TabIndex = 80;
			this.label17.Text = "미니 동영상 가이드 출력으로 설정";
			// 
			// groupBox3
			// 
			this.groupBox3.BackColor = System.Drawing.Color.Transparent;
			this.groupBox3.Controls.Add(this.textBoxMemo);
			this.groupBox3.Controls.Add(this.label13);
			this.groupBox3.Location = new System.Drawing.Point(566, 235);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(215, 91);
			this.groupBox3.TabIndex = 83;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = " 이번달 목표                 .";
			// 
			// groupBox4
			// 
			this.groupBox4.BackColor = System.Drawing.Color.Transparent;
			this.groupBox4.Controls.Add(this.pictureBoxTreeDefault);
			this.groupBox4.Controls.Add(this.label5);
			this.groupBox4.Controls.Add(this.pictureBoxResetTree);
			this.groupBox4.Controls.Add(this.checkBoxLanrerelTree);
			this.groupBox4.Location = new System.Drawing.Point(22, 239);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(234, 135);
			this.groupBox4.TabIndex = 84;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = " 분류 항목  관리";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(14, 69);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(212, 38);
			this.label5.TabIndex = 0;
			this.label5.Text = "분류 항목을 초기화한 경우 기본 분류 항목을 재생성합니다.";
			// 
			// groupBox5
			// 
			this.groupBox5.BackColor = System.Drawing.Color.Transparent;
			this.groupBox5.Controls.Add(this.textBoxBackUp);
			this.groupBox5.Controls.Add(this.pictureBoxBackUp);
			this.groupBox5.Controls.Add(this.label1);
			this.groupBox5.Controls.Add(this.checkBoxFtp1);
			this.groupBox5.Controls.Add(this.checkBoxFtp4);
			this.groupBox5.Controls.Add(this.checkBoxFtp2);
			this.groupBox5.Controls.Add(this.checkBoxFtp6);
			this.groupBox5.Controls.Add(this.checkBoxFtp5);
			this.groupBox5.Controls.Add(this.checkBoxFtp3);
			this.groupBox5.Controls.Add(this.checkBoxFtp7);
			this.groupBox5.Location = new System.Drawing.Point(272, 339);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(510, 92);
			this.groupBox5.TabIndex = 85;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = " 서버 전송 설정";
			// 
			// groupBox6
			// 
			this.groupBox6.BackColor = System.Drawing.Color.Transparent;
			this.groupBox6.Controls.Add(this.textBoxNewPasswordConfirm);
			this.groupBox6.Controls.Add(this.textBoxNewPassword);
			this.groupBox6.Controls.Add(this.textBoxPreviousPassword);
			this.groupBox6.Controls.Add(this.label14);
			this.groupBox6.Controls.Add(this.label10);
			this.groupBox6.Controls.Add(this.label8);
			this.groupBox6.Controls.Add(this.label7);
			this.groupBox6.Location = new System.Drawing.Point(566, 55);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(215, 163);
			this.groupBox6.TabIndex = 86;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = " 다이어리 비밀번호         .";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(14, 26);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(199, 25);
			this.label14.TabIndex = 43;
			this.label14.Text = "최초 설정시 현재 암호는 공백으로, 비번 해제시 새 암호가 공백입니다.";
			// 
			// groupBox7
			// 
			this.groupBox7.BackColor = System.Drawing.Color.Transparent;
			this.groupBox7.Controls.Add(this.checkBoxProperty6);
			this.groupBox7.Controls.Add(this.pictureBoxProperty);
			this.groupBox7.Controls.Add(this.pictureBox1);
			this.groupBox7.Controls.Add(this.checkBoxProperty3);
			this.groupBox7.Controls.Add(this.checkBoxProperty4);
			this.groupBox7.Controls.Add(this.checkBoxProperty5);
			this.groupBox7.Controls.Add(this.checkBoxProperty1);
			this.groupBox7.Controls.Add(this.checkBoxProperty2);
			this.groupBox7.Location = new System.Drawing.Point(22, 382);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(234, 137);
			this.groupBox7.TabIndex = 87;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = " 메인 현황판 총자산 합계";
			this.groupBox7.Enter += new System.EventHandler(this.groupBox7_Enter);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.ForeColor = System.Drawing.Color.White;
			this.label9.Location = new System.Drawing.Point(12, 10);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(161, 23);
			this.label9.TabIndex = 88;
			this.label9.Text = "obsatec 가계부 환경설정";
			this.label9.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormLanrerelSetup_MouseMove);
			this.label9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormLanrerelSetup_MouseDown);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.labelBackUpCancel);
			this.panel1.Controls.Add(this.labelBackUpApply);
			this.panel1.Controls.Add(this.listBoxBackUpList);
			this.panel1.Controls.Add(this.label16);
			this.panel1.Controls.Add(this.label15);
			this.panel1.Location = new System.Drawing.Point(529, 152);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(241, 203);
			this.panel1.TabIndex = 89;
			this.panel1.Visible = false;
			// 
			// labelBackUpCancel
			// 
			this.labelBackUpCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelBackUpCancel.Image = ((System.Drawing.Image)(resources.GetObject("labelBackUpCancel.Image")));
			this.labelBackUpCancel.Location = new System.Drawing.Point(178, 172);
			this.labelBackUpCancel.Name = "labelBackUpCancel";
			this.labelBackUpCancel.Size = new System.Drawing.Size(48, 20);
			this.labelBackUpCancel.TabIndex = 4;
			this.labelBackUpCancel.Text = "취 소";
			this.labelBackUpCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelBackUpCancel.Click += new System.EventHandler(this.labelBackUpCancel_Click);
			// 
			// labelBackUpApply
			// 
			this.labelBackUpApply.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelBackUpApply.Image = ((System.Drawing.Image)(resources.GetObject("labelBackUpApply.Image")));
			this.labelBackUpApply.Location = new System.Drawing.Point(127, 172);
			this.labelBackUpApply.Name = "labelBackUpApply";
			this.labelBackUpApply.Size = new System.Drawing.Size(48, 20);
			this.labelBackUpApply.TabIndex = 3;
			this.labelBackUpApply.Text = "적 용";
			this.labelBackUpApply.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelBackUpApply.Click += new System.EventHandler(this.labelBackUpApply_Click);
			// 
			// listBoxBackUpList
			// 
			this.listBoxBackUpList.Cursor = System.Windows.Forms.Cursors.Hand;
			this.listBoxBackUpList.ItemHeight = 12;
			this.listBoxBackUpList.Location = new System.Drawing.Point(12, 65);
			this.listBoxBackUpList.Name = "listBoxBackUpList";
			this.listBoxBackUpList.Size = new System.Drawing.Size(216, 100);
			this.listBoxBackUpList.TabIndex = 2;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(7, 31);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(222, 29);
			this.label16.TabIndex = 1;
			this.label16.Text = "선택된 저장 장치에 LanrerelData 폴더를 생성하고 종료시 자동 백업합니다.";
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Black;
			this.label15.ForeColor = System.Drawing.Color.White;
			this.label15.Location = new System.Drawing.Point(0, 0);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(239, 22);
			this.label15.TabIndex = 0;
			this.label15.Text = "백업될 저장 장치를 선택해주십시오.";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox8
			// 
			this.groupBox8.BackColor = System.Drawing.Color.Transparent;
			this.groupBox8.Controls.Add(this.textBoxLoadingTitle);
			this.groupBox8.Controls.Add(this.label19);
			this.groupBox8.Location = new System.Drawing.Point(272, 445);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(510, 74);
			this.groupBox8.TabIndex = 90;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = " 로딩 문장 설정 (유리트가 로딩시에 나오는 문장을 설정하실 수 있습니다)        .";
			// 
			// textBoxLoadingTitle
			// 
			this.textBoxLoadingTitle.BackColor = System.Drawing.Color.White;
			this.textBoxLoadingTitle.ImeMode = System.Windows.Forms.ImeMode.Hangul;
			this.textBoxLoadingTitle.Location = new System.Drawing.Point(14, 31);
			this.textBoxLoadingTitle.MaxLength = 50;
			this.textBoxLoadingTitle.Name = "textBoxLoadingTitle";
			this.textBoxLoadingTitle.Size = new System.Drawing.Size(287, 21);
			this.textBoxLoadingTitle.TabIndex = 44;
			this.textBoxLoadingTitle.Text = "";
			this.textBoxLoadingTitle.WordWrap = false;
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.White;
			this.label19.Location = new System.Drawing.Point(308, 36);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(200, 19);
			this.label19.TabIndex = 85;
			this.label19.Text = "공백시 기본 안내문이 출력됩니다.";
			// 
			// label20
			// 
			this.label20.BackColor = System.Drawing.Color.White;
			this.label20.Location = new System.Drawing.Point(45, 212);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(157, 16);
			this.label20.TabIndex = 85;
			this.label20.Text = "분 이상 미사용시 화면 잠굼";
			// 
			// textBoxLockTime
			// 
			this.textBoxLockTime.BackColor = System.Drawing.Color.White;
			this.textBoxLockTime.ImeMode = System.Windows.Forms.ImeMode.Hangul;
			this.textBoxLockTime.Location = new System.Drawing.Point(16, 206);
			this.textBoxLockTime.MaxLength = 50;
			this.textBoxLockTime.Name = "textBoxLockTime";
			this.textBoxLockTime.Size = new System.Drawing.Size(26, 21);
			this.textBoxLockTime.TabIndex = 86;
			this.textBoxLockTime.Text = "";
			this.textBoxLockTime.WordWrap = false;
			// 
			// pictureBoxSetLockTime
			// 
			this.pictureBoxSetLockTime.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxSetLockTime.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSetLockTime.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSetLockTime.Image")));
			this.pictureBoxSetLockTime.Location = new System.Drawing.Point(211, 208);
			this.pictureBoxSetLockTime.Name = "pictureBoxSetLockTime";
			this.pictureBoxSetLockTime.Size = new System.Drawing.Size(58, 20);
			this.pictureBoxSetLockTime.TabIndex = 87;
			this.pictureBoxSetLockTime.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSetLockTime, "자동으로 화면을 잠구는 시간을 설정합니다");
			this.pictureBoxSetLockTime.Click += new System.EventHandler(this.pictureBoxSetLockTime_Click);
			// 
			// pictureBoxSetLockBgImage
			// 
			this.pictureBoxSetLockBgImage.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxSetLockBgImage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSetLockBgImage.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSetLockBgImage.Image")));
			this.pictureBoxSetLockBgImage.Location = new System.Drawing.Point(212, 236);
			this.pictureBoxSetLockBgImage.Name = "pictureBoxSetLockBgImage";
			this.pictureBoxSetLockBgImage.Size = new System.Drawing.Size(58, 20);
			this.pictureBoxSetLockBgImage.TabIndex = 88;
			this.pictureBoxSetLockBgImage.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSetLockBgImage, "잠굼 화면의 배경 이미지를 설정합니다");
			this.pictureBoxSetLockBgImage.Click += new System.EventHandler(this.pictureBoxSetLockBgImage_Click);
			// 
			// label21
			// 
			this.label21.BackColor = System.Drawing.Color.White;
			this.label21.Location = new System.Drawing.Point(17, 239);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(199, 17);
			this.label21.TabIndex = 89;
			this.label21.Text = "화면을 잠굴 때 배경 이미지";
			// 
			// FormLanrerelSetup
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(802, 550);
			this.Controls.Add(this.pictureBoxSetLoadingTitle);
			this.Controls.Add(this.pictureBoxDiaryPassword);
			this.Controls.Add(this.pictureBoxPhotoText);
			this.Controls.Add(this.groupBox8);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxUSB);
			this.Controls.Add(this.textBoxPhoto);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.pictureBoxDelete);
			this.Controls.Add(this.pictureBoxClose);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.pictureBoxPhoto);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormLanrerelSetup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormLanrerelSetup";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormLanrerelSetup_MouseDown);
			this.Load += new System.EventHandler(this.FormLanrerelSetup_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormLanrerelSetup_MouseMove);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.ResumeLayout(false);

		} 
	}
}
