/*
 * Attaches a photo, a title and a memo to one ledger entry. The data is stored as a row in
 * notePhotoTable of a Jet database in the startup folder, and the image files are copied into its
 * photo subfolder. The constructor takes the entry number, a yyyyMMdd date, a memo and an amount,
 * and builds the header labels; Load then calls loadPhoto to fill the fields. Saving inserts or
 * updates the row and, when the checkbox is ticked, saveDiary writes a picture-plus-memo RTF into
 * the diary table of a second database for the same date. Posting to the web board drives an
 * off-screen browser control: fill inputs, type the upload path, submit and wait, while a timer
 * moves a progress bar. After the dialog closes, the caller reads getNotePhotoNo and getDelFile.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Net;

namespace valteRen
{
	public class FormNotePhoto : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.PictureBox pictureBoxPhoto;
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Helper used to wait for a page to finish loading and to find and fill inputs in the
		/// browser document.
		/// </summary>
		private garreDex.WBHlpr.WBHlpr Htmlhandle =new garreDex.WBHlpr.WBHlpr();

		/// <summary>
		/// Bare file name inside the photo folder, not a full path; empty means no photo yet, which
		/// blocks both saving and board posting.
		/// </summary>
		private string is_fileName = "";
		/// <summary>
		/// Ledger date as yyyyMMdd; it is cut with Substring at 0, 4 and 6, so it must hold at
		/// least eight digits forming a valid date.
		/// </summary>
		private string is_date = "";
		private OpenFileDialog openFileDialog1;
		private System.Windows.Forms.TextBox textBoxMemo;
		private System.Windows.Forms.TextBox textBoxTitle;
		private System.Windows.Forms.Label labelOpenPhoto;
		private System.Windows.Forms.Label labelBBS;
		private System.Windows.Forms.PictureBox pictureBoxClose;
		/// <summary>
		/// Full path of the deleted entry's photo, set only by labelDelete_Click; the form never
		/// deletes the file itself, the caller reads it through getDelFile.
		/// </summary>
		private string is_delFile = "";

		private System.Windows.Forms.CheckBox checkBoxDiary;
		private System.Windows.Forms.Label labelGuide1;
		private System.Windows.Forms.Label labelGuide2;
		/// <summary>
		/// Zero means no row exists yet: save inserts when zero and updates otherwise, and delete
		/// touches the database only when it is above zero.
		/// </summary>
		private int ii_notePhotoNo = 0;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelDateTitle;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelDate;
		private System.Windows.Forms.Label labelNote;
		/// <summary>
		/// Cursor offset inside the clicked control, recorded on mouse down and subtracted during
		/// drags.
		/// </summary>
		private System.Drawing.Point ipt_mousePoint;
		private System.Windows.Forms.Label labelCheckBox;
		private System.Windows.Forms.Label labelClose;
		private System.Windows.Forms.ToolTip toolTip1;
		private AxSHDocVw.AxWebBrowser axWebBrowser1;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Panel panelProgress;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set after an insert or a delete so getNotePhotoNo reports the change to the caller.
		/// </summary>
		private bool	ib_new = false;

		/// <summary>
		/// Builds the controls only; connection strings, entry number and date keep their defaults.
		/// </summary>
		public FormNotePhoto()
		{
			InitializeComponent();
		}

		public FormNotePhoto(int ai_no, string as_date, string as_memo, int ai_money)
		{
			InitializeComponent();

			string ls_root		= Application.StartupPath;
			// Both connection strings point at database files in the startup folder, one for
			// ledger photos and one for the diary.
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_root + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_root + "\\lanrerelDiary.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin; Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=1";
			ii_notePhotoNo = ai_no;
			is_date = as_date;
			string	ls_str = "";

			// Builds the date heading; Convert.ToInt32 drops leading zeros, so "20081026" becomes
			// "2008 년 10 월 26 일 (" and month "03" shows as 3.
			ls_str	= as_date.Substring(0,4) + " 년 " + Convert.ToInt32(as_date.Substring(4,2)).ToString() + " 월 " + Convert.ToInt32(as_date.Substring(6,2)).ToString() + " 일 (";
			// The date is parsed again into a DateTime only to get its weekday, which getWeekKor
			// turns into a single Korean syllable.
			DateTime dt				= new DateTime(Convert.ToInt32(is_date.Substring(0,4)), Convert.ToInt32(is_date.Substring(4,2)), Convert.ToInt32(is_date.Substring(6,2)));
			ls_str					= ls_str + this.getWeekKor(dt.DayOfWeek.ToString()) + "요일)";

			this.labelDate.Text		= ls_str;

			this.labelNote.Text		= as_memo + " (";
			// The "n" format adds group separators and decimals; the next line cuts the last three
			// characters, so 100000 gives "100,000.00" and then "100,000", which relies on the
			// format ending in a separator and two digits.
			string	ls_money		= ai_money.ToString("n");
			
			this.labelNote.Text		= this.labelNote.Text + ls_money.Substring(0,ls_money.Length - 3) + " 원)";



		}
		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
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

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormNotePhoto));
			this.pictureBoxPhoto = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxMemo = new System.Windows.Forms.TextBox();
			this.textBoxTitle = new System.Windows.Forms.TextBox();
			this.labelOpenPhoto = new System.Windows.Forms.Label();
			this.labelBBS = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.pictureBoxBg = new System.Windows.Forms.PictureBox();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.pictureBoxClose = new System.Windows.Forms.PictureBox();
			this.checkBoxDiary = new System.Windows.Forms.CheckBox();
			this.labelCheckBox = new System.Windows.Forms.Label();
			this.labelGuide1 = new System.Windows.Forms.Label();
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelGuide2 = new System.Windows.Forms.Label();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.labelDateTitle = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelDate = new System.Windows.Forms.Label();
			this.labelNote = new System.Windows.Forms.Label();
			this.labelClose = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.panelProgress = new System.Windows.Forms.Panel();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit();
			this.panelProgress.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBoxPhoto
			// 
			this.pictureBoxPhoto.BackColor = System.Drawing.Color.White;
			this.pictureBoxPhoto.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBoxPhoto.Location = new System.Drawing.Point(41, 127);
			this.pictureBoxPhoto.Name = "pictureBoxPhoto";
			this.pictureBoxPhoto.Size = new System.Drawing.Size(400, 300);
			this.pictureBoxPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxPhoto.TabIndex = 0;
			this.pictureBoxPhoto.TabStop = false;
			this.pictureBoxPhoto.Click += new System.EventHandler(this.labelOpenPhoto_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(40, 106);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(52, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "제   목 :";
			this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseMove);
			this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseDown);
			// 
			// textBoxMemo
			// 
			this.textBoxMemo.Location = new System.Drawing.Point(41, 429);
			this.textBoxMemo.Multiline = true;
			this.textBoxMemo.Name = "textBoxMemo";
			this.textBoxMemo.Size = new System.Drawing.Size(399, 133);
			this.textBoxMemo.TabIndex = 5;
			this.textBoxMemo.Text = "메모를 입력해주십시오";
			this.textBoxMemo.Enter += new System.EventHandler(this.textBoxMemo_Enter);
			// 
			// textBoxTitle
			// 
			this.textBoxTitle.Location = new System.Drawing.Point(94, 103);
			this.textBoxTitle.Name = "textBoxTitle";
			this.textBoxTitle.Size = new System.Drawing.Size(221, 21);
			this.textBoxTitle.TabIndex = 4;
			this.textBoxTitle.Text = "";
			// 
			// labelOpenPhoto
			// 
			this.labelOpenPhoto.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelOpenPhoto.Image = ((System.Drawing.Image)(resources.GetObject("labelOpenPhoto.Image")));
			this.labelOpenPhoto.Location = new System.Drawing.Point(40, 568);
			this.labelOpenPhoto.Name = "labelOpenPhoto";
			this.labelOpenPhoto.Size = new System.Drawing.Size(70, 20);
			this.labelOpenPhoto.TabIndex = 5;
			this.labelOpenPhoto.Text = "사진등록";
			this.labelOpenPhoto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.labelOpenPhoto, "선택된 사진은 유리트 설치 폴더의 하위에 있는 photo 폴더에 저장됩니다");
			this.labelOpenPhoto.Click += new System.EventHandler(this.labelOpenPhoto_Click);
			// 
			// labelBBS
			// 
			this.labelBBS.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelBBS.Image = ((System.Drawing.Image)(resources.GetObject("labelBBS.Image")));
			this.labelBBS.Location = new System.Drawing.Point(318, 103);
			this.labelBBS.Name = "labelBBS";
			this.labelBBS.Size = new System.Drawing.Size(120, 20);
			this.labelBBS.TabIndex = 6;
			this.labelBBS.Text = "게시판에 공개";
			this.labelBBS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.labelBBS, "유리트의 게시판에 등록하여 함께 이야기 나누시거나 내 블로그로 가져가실 수 있습니다");
			this.labelBBS.Click += new System.EventHandler(this.labelBBS_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(112, 568);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(70, 20);
			this.labelDelete.TabIndex = 7;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.labelDelete, "현재 내용을 삭제하며 사진 파일도 함께 삭제합니다");
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(297, 568);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(70, 20);
			this.labelSave.TabIndex = 8;
			this.labelSave.Text = "저  장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.labelSave, "현재 내용을 저장합니다");
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// pictureBoxBg
			// 
			this.pictureBoxBg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.BackgroundImage")));
			this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxBg.Name = "pictureBoxBg";
			this.pictureBoxBg.Size = new System.Drawing.Size(470, 624);
			this.pictureBoxBg.TabIndex = 9;
			this.pictureBoxBg.TabStop = false;
			this.pictureBoxBg.Click += new System.EventHandler(this.pictureBoxBg_Click);
			this.pictureBoxBg.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseMove);
			this.pictureBoxBg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseDown);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "이미지 파일(JPG,PNG)|*.jpg;*.png;";
			this.openFileDialog1.Title = "사진 파일을 선택해주십시오. (파일 제목은 20 글자로 제한됩니다)";
			// 
			// pictureBoxClose
			// 
			this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxClose.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.Image")));
			this.pictureBoxClose.Location = new System.Drawing.Point(448, 10);
			this.pictureBoxClose.Name = "pictureBoxClose";
			this.pictureBoxClose.Size = new System.Drawing.Size(14, 13);
			this.pictureBoxClose.TabIndex = 10;
			this.pictureBoxClose.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxClose, "현재 화면을 닫습니다");
			this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
			// 
			// checkBoxDiary
			// 
			this.checkBoxDiary.BackColor = System.Drawing.Color.White;
			this.checkBoxDiary.Location = new System.Drawing.Point(41, 543);
			this.checkBoxDiary.Name = "checkBoxDiary";
			this.checkBoxDiary.Size = new System.Drawing.Size(161, 19);
			this.checkBoxDiary.TabIndex = 12;
			this.checkBoxDiary.Text = "유리트 다이어리에 등록";
			// 
			// labelCheckBox
			// 
			this.labelCheckBox.BackColor = System.Drawing.Color.White;
			this.labelCheckBox.Location = new System.Drawing.Point(187, 545);
			this.labelCheckBox.Name = "labelCheckBox";
			this.labelCheckBox.Size = new System.Drawing.Size(263, 12);
			this.labelCheckBox.TabIndex = 13;
			this.labelCheckBox.Text = " (같은 날짜의 기존 다이어리 내용 대체됨)";
			this.labelCheckBox.Click += new System.EventHandler(this.labelCheckBox_Click);
			// 
			// labelGuide1
			// 
			this.labelGuide1.BackColor = System.Drawing.Color.White;
			this.labelGuide1.Location = new System.Drawing.Point(46, 255);
			this.labelGuide1.Name = "labelGuide1";
			this.labelGuide1.Size = new System.Drawing.Size(389, 16);
			this.labelGuide1.TabIndex = 14;
			this.labelGuide1.Text = "사진을 등록해 주십시오.";
			this.labelGuide1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelGuide1.Click += new System.EventHandler(this.labelOpenPhoto_Click);
			// 
			// labelTitle
			// 
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.ForeColor = System.Drawing.Color.White;
			this.labelTitle.Location = new System.Drawing.Point(31, 10);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(425, 16);
			this.labelTitle.TabIndex = 15;
			this.labelTitle.Text = "여행지, 옷, 영수증, 외식 등의 사진을 등록하여 추억을 유리트에 담아보세요";
			this.labelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseMove);
			this.labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseDown);
			// 
			// labelGuide2
			// 
			this.labelGuide2.BackColor = System.Drawing.Color.White;
			this.labelGuide2.Location = new System.Drawing.Point(46, 282);
			this.labelGuide2.Name = "labelGuide2";
			this.labelGuide2.Size = new System.Drawing.Size(389, 16);
			this.labelGuide2.TabIndex = 17;
			this.labelGuide2.Text = "(사진 사이즈 : 가로 4 x 세로 3 비율 권장)";
			this.labelGuide2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelGuide2.Click += new System.EventHandler(this.labelOpenPhoto_Click);
			// 
			// richTextBox1
			// 
			this.richTextBox1.Location = new System.Drawing.Point(120, 142);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(298, 221);
			this.richTextBox1.TabIndex = 19;
			this.richTextBox1.Text = "";
			// 
			// labelDateTitle
			// 
			this.labelDateTitle.BackColor = System.Drawing.Color.White;
			this.labelDateTitle.Location = new System.Drawing.Point(40, 61);
			this.labelDateTitle.Name = "labelDateTitle";
			this.labelDateTitle.Size = new System.Drawing.Size(52, 16);
			this.labelDateTitle.TabIndex = 20;
			this.labelDateTitle.Text = "일   자 :";
			this.labelDateTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseMove);
			this.labelDateTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseDown);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(40, 83);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(52, 16);
			this.label3.TabIndex = 21;
			this.label3.Text = "가계부 :";
			this.label3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseMove);
			this.label3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseDown);
			// 
			// labelDate
			// 
			this.labelDate.BackColor = System.Drawing.Color.White;
			this.labelDate.Location = new System.Drawing.Point(94, 61);
			this.labelDate.Name = "labelDate";
			this.labelDate.Size = new System.Drawing.Size(185, 16);
			this.labelDate.TabIndex = 22;
			this.labelDate.Text = "2008 년 10 월 26 일 (일요일)";
			this.labelDate.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseMove);
			this.labelDate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseDown);
			// 
			// labelNote
			// 
			this.labelNote.BackColor = System.Drawing.Color.White;
			this.labelNote.Location = new System.Drawing.Point(94, 83);
			this.labelNote.Name = "labelNote";
			this.labelNote.Size = new System.Drawing.Size(343, 16);
			this.labelNote.TabIndex = 23;
			this.labelNote.Text = "옷 구입 (100,000 원)";
			this.labelNote.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseMove);
			this.labelNote.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseDown);
			// 
			// labelClose
			// 
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Image = ((System.Drawing.Image)(resources.GetObject("labelClose.Image")));
			this.labelClose.Location = new System.Drawing.Point(370, 568);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(70, 20);
			this.labelClose.TabIndex = 24;
			this.labelClose.Text = "닫  기";
			this.labelClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.labelClose, "현재 화면을 닫습니다");
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 10000;
			this.toolTip1.InitialDelay = 50;
			this.toolTip1.ReshowDelay = 100;
			// 
			// axWebBrowser1
			// 
			this.axWebBrowser1.Enabled = true;
			this.axWebBrowser1.Location = new System.Drawing.Point(2000, 2000);
			this.axWebBrowser1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser1.OcxState")));
			this.axWebBrowser1.Size = new System.Drawing.Size(424, 457);
			this.axWebBrowser1.TabIndex = 25;
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(15, 55);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(261, 14);
			this.progressBar1.Step = 4;
			this.progressBar1.TabIndex = 26;
			// 
			// panelProgress
			// 
			this.panelProgress.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelProgress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelProgress.BackgroundImage")));
			this.panelProgress.Controls.Add(this.progressBar1);
			this.panelProgress.Location = new System.Drawing.Point(101, 239);
			this.panelProgress.Name = "panelProgress";
			this.panelProgress.Size = new System.Drawing.Size(290, 90);
			this.panelProgress.TabIndex = 27;
			this.panelProgress.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// FormNotePhoto
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(470, 624);
			this.Controls.Add(this.axWebBrowser1);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.textBoxMemo);
			this.Controls.Add(this.labelNote);
			this.Controls.Add(this.labelDate);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.labelDateTitle);
			this.Controls.Add(this.pictureBoxClose);
			this.Controls.Add(this.labelGuide2);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.labelGuide1);
			this.Controls.Add(this.labelCheckBox);
			this.Controls.Add(this.checkBoxDiary);
			this.Controls.Add(this.labelSave);
			this.Controls.Add(this.labelDelete);
			this.Controls.Add(this.labelBBS);
			this.Controls.Add(this.labelOpenPhoto);
			this.Controls.Add(this.textBoxTitle);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBoxPhoto);
			this.Controls.Add(this.pictureBoxBg);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.panelProgress);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormNotePhoto";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormNotePhoto";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormNotePhoto_Closing);
			this.Load += new System.EventHandler(this.FormNotePhoto_Load);
			this.LocationChanged += new System.EventHandler(this.FormNotePhoto_LocationChanged);
			this.Closed += new System.EventHandler(this.FormNotePhoto_Closed);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseMove);
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
			this.panelProgress.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void pictureBoxClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void FormNotePhoto_LocationChanged(object sender, System.EventArgs e)
		{
			
		}


		private void FormNotePhoto_Load(object sender, System.EventArgs e)
		{
			object lo_empty =null;
			
			// Gives the off-screen browser a blank page before the stored row is loaded into the
			// fields.
			axWebBrowser1.Navigate("about:blank", ref lo_empty, ref lo_empty, ref lo_empty, ref lo_empty);
			this.loadPhoto();
		}

		/// <summary>
		/// Reads the row for ii_notePhotoNo; for a new entry (number zero) no row matches and the
		/// fields keep their defaults.
		/// </summary>
		private void loadPhoto()
		{
			string	ls_str			= "";
			string ls_root			= Application.StartupPath;

			// The connection is opened only if closed and is closed again at the end, so every
			// caller can find it in either state.
			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();

			ls_str	=  " select ";
			ls_str	+= "\t\tphotoTitle, photoMemo, photoFileName ";
			ls_str	+= " from ";
			ls_str	+= "\t\tnotePhotoTable ";
			ls_str	+= "\twhere ";
			ls_str	+= "\t\tnotePhotoNo = @notePhotoNo";

			oleDbCommand1		= new OleDbCommand(ls_str, this.oleDbConnection1);
			oleDbCommand1.Parameters.Add("@notePhotoNo",	ii_notePhotoNo);
			OleDbDataReader dr	= oleDbCommand1.ExecuteReader();

			while (dr.Read())
			{
				textBoxTitle.Text	= dr.GetString(0).Trim();
				textBoxMemo.Text	= dr.GetString(1).Trim();
				
				try
				{
					// is_fileName is assigned only after the image opens, so a missing file shows
					// the warning and leaves the previous name in place, which on first load is
					// empty.
					pictureBoxPhoto.Image = Image.FromStream(File.OpenRead(ls_root + "\\photo\\" + dr.GetString(2)));
					is_fileName	= dr.GetString(2);

					labelGuide1.Visible	= false;
					labelGuide2.Visible	= false;
				}catch(Exception)
				{
					MessageBox.Show("등록된 사진 파일이 삭제되었습니다.\r\n\r\n사진 파일을 다시 등록해주십시오.", "알림", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				}

			}
		
			dr.Close();
			oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
		}

		private void FormNotePhoto_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Offset is in the coordinates of whichever control got the click, because the labels
			// and background share this handler.
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void FormNotePhoto_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left) 
			{
				// Screen cursor minus grab offset keeps the grabbed point under the cursor;
				// grabbed at (30,5) with the cursor at (500,300) puts the form at (470,295).
				int		li_x		= System.Windows.Forms.Control.MousePosition.X - ipt_mousePoint.X;
				int		li_y		= System.Windows.Forms.Control.MousePosition.Y - ipt_mousePoint.Y;
	
				this.SetDesktopLocation(li_x, li_y);
			}		
		}

		/// <summary>
		/// Posts the current entry to the web board: validate, load the board page, fill subject
		/// and content, type the upload path, submit, then wait for the result page.
		/// </summary>
		private void labelBBS_Click(object sender, System.EventArgs e)
		{
			object lo_empty =null;

			string	ls_root			= Application.StartupPath;
			string	ls_memo			= "";

			//-- 입력 내용 검사

			if (textBoxTitle.Text.Length <2)
			{
				MessageBox.Show("제목을 2 글자 이상으로 입력해주십시오.", "알림", MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return;
			}

			if (textBoxTitle.Text.Trim() == "")
			{
				MessageBox.Show("제목을 2 글자 이상으로 입력해주십시오.", "알림", MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return;
			}

			if (textBoxMemo.Text.Trim() == "")
			{
				MessageBox.Show("메모를 입력해주십시오.", "알림", MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return;
			}

			if (is_fileName == "")
			{
				MessageBox.Show("[사진 등록] 을 클릭하여 사진을 우선 등록해주십시오.", "알림", MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return;
			}

			if (MessageBox.Show("현재 내용을 [유리트앨범] 게시판에 등록하시겠습니까 ?\r\n\r\n사진 파일 용량에 따라 2~10 초 정도의 시간이 소요됩니다.", "알림", MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No) return;

			axWebBrowser1.Navigate("http://board.example/board/myNote.htm", ref lo_empty, ref lo_empty, ref lo_empty, ref lo_empty);

			// Gives up with a warning if the form page does not finish loading within the helper's
			// 2000 limit.
			if (!Htmlhandle.WaitTillLoaded((mshtml.IHTMLDocument2)this.axWebBrowser1.Document, "myNote.htm", 2000))
			{
				MessageBox.Show("게시판 연결에 문제가 있습니다.\r\n\r\n고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			// Progress maximum scales with file size in KB: a 700 KB photo gives 700/1400 = 0.5,
			// so a maximum of 50, reached in 13 ticks of step 4, about 6.5 seconds at the 500
			// interval.
			double	ld_leftKbyte	= Convert.ToDouble(this.GetFileSize(ls_root + "\\photo\\" +  this.is_fileName))/1400;
			int		li_leftKbyte	= Convert.ToInt32(100* ld_leftKbyte);
	
			progressBar1.Maximum	= li_leftKbyte;
			timer1.Start();
			progressBar1.Value		= 0;
			panelProgress.BringToFront();

			// Content is sent as HTML, so memo newlines become <BR> and &nbsp; pads the field
			// labels.
			ls_memo					=  "▶ 일&nbsp;&nbsp;&nbsp;자 : " + labelDate.Text;
			ls_memo					+= "<BR><BR>▶ 가계부 : " + labelNote.Text;
			ls_memo					+= "<BR><br>▶ 메&nbsp;&nbsp;&nbsp;모 : <BR><BR>" + textBoxMemo.Text.Replace("\n", "<BR>");

			string			ls_subject		= textBoxTitle.Text;
			mshtml.IHTMLDocument2 doc		= (mshtml.IHTMLDocument2) this.axWebBrowser1.Document;

			Htmlhandle.SetInputbox(doc, "subject", ls_subject);
			Htmlhandle.SetInputbox(doc, "content", ls_memo);

			mshtml.HTMLDocumentClass dom =new mshtml.HTMLDocumentClass();
			mshtml.HTMLDocument  domrealDocument= ((mshtml.HTMLDocument) this.axWebBrowser1.Document);


			mshtml.HTMLInputElement element =(mshtml.HTMLInputElement) Htmlhandle.GetInputByid(doc, "upfile");

			// The temporary upload folder sits at the root of the drive holding the program; it is
			// deleted and recreated empty on each post, and any error in that step is ignored.
			string	ls_drive		= ls_root.Substring(0,1);

			try
			{
				if (Directory.Exists(ls_drive + ":\\LanrerelPhotoTmp"))
				{
					Directory.Delete(ls_drive + ":\\LanrerelPhotoTmp" , true);
					System.Threading.Thread.Sleep(200);
					Directory.CreateDirectory(ls_drive + ":\\LanrerelPhotoTmp");
				}
				else
				{
					Directory.CreateDirectory(ls_drive + ":\\LanrerelPhotoTmp");
				}
				System.Threading.Thread.Sleep(200);

			}catch (Exception)
			{

			}

			// Copies the photo with overwrite into the temporary folder so the path typed below
			// names an existing file.
			System.IO.File.Copy(ls_root + "\\photo\\" + this.is_fileName, ls_drive + ":\\LanrerelPhotoTmp\\" + this.is_fileName, true);
			System.Threading.Thread.Sleep(200);

			// The upload field is filled by keystrokes into the focused element, not through the
			// DOM; SendKeys treats characters such as +, ^, %, ~ and parentheses as commands, so
			// the path must not contain them.
			element.focus();
			SendKeys.SendWait(ls_drive + ":\\LanrerelPhotoTmp\\" + this.is_fileName);

			mshtml.HTMLInputElement element1 =(mshtml.HTMLInputElement) Htmlhandle.GetInputByid(doc, "subm");
			element1.click();

			// Waits for the result page; on both timeout and success the timer stops and the
			// progress panel goes back behind the other controls.
			if (!Htmlhandle.WaitTillLoaded((mshtml.IHTMLDocument2)this.axWebBrowser1.Document, "write_ok3.php", 10000))
			{
				this.timer1.Stop();

				this.panelProgress.SendToBack();

				MessageBox.Show("게시판 연결에 문제가 있습니다.\r\n\r\n고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			this.timer1.Stop();
			this.panelProgress.SendToBack();



			MessageBox.Show("[이야기] -> [유리트 앨범] 게시판에 등록하였습니다.", "알림", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Returns size in whole KB rounded down, except that 1 to 1023 bytes count as 1 and an
		/// empty file as 0; 3000 bytes gives 2.
		/// </summary>
		private long  GetFileSize(string as_filePath)
		{
			long	ll_return	= 0;
			long	ll_return1	= 0;

			System.IO.FileInfo fi	= new FileInfo(as_filePath);
			ll_return				= fi.Length;

			if (ll_return < 1024)
			{
				if (ll_return == 0)
				{
					ll_return1	= 0;
				}else
				{
					ll_return1	= 1;
				}
			}
			else
			{
				ll_return1	= ll_return/1024;
			}
			return ll_return1;
		}
		/// <summary>
		/// Sends as_parameter as a form-encoded POST body in the system default code page; the
		/// response stream is opened but not read.
		/// </summary>
		private bool requestWeb(string as_parameter)
		{
			WebResponse		response	= null;

			string serverUrl			= "http://www.board.example/board/write_ok2.php";
			char[] charParam			= new char[] { '?', '=', '&' };

			byte[] buffer				= null;
			int i						= 0;

			try
			{
				int j;
				HttpWebRequest request = (HttpWebRequest) WebRequest.Create(serverUrl);
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";

				StringBuilder dataStr = new StringBuilder();

				if (as_parameter != null)
				{
					// Copies the text up to each '?', '=' or '&' and then the delimiter itself, so
					// the body holds the same characters as the input.
					while (i < as_parameter.Length)
					{
						j = as_parameter.IndexOfAny(charParam, i);
						if (j == -1)
						{
							dataStr.Append(as_parameter.Substring(i, as_parameter.Length - i));
							break;
						}
						dataStr.Append(as_parameter.Substring(i, j - i));
						dataStr.Append(as_parameter.Substring(j, 1));
						i = j + 1;
					}
					buffer = System.Text.Encoding.Default.GetBytes(dataStr.ToString());	
					request.ContentLength = buffer.Length;

					Stream sw = request.GetRequestStream();

					sw.Write(buffer,0,buffer.Length);
					sw.Close();
				}
				else
				{
					// A null parameter sends an empty body with length zero.
					request.ContentLength = 0;
				}
				
				response				= request.GetResponse();
				Stream resStream		= response.GetResponseStream();

			}
			catch ( Exception ee)
			{
				string	ls_mess	= ee.Message;
				MessageBox.Show("게시판 등록에 문제가 있습니다.", "알림", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);

				return false;
			}
			finally
			{
				if (response		!= null)  response.Close();
			}
			MessageBox.Show("[유리트 앨범] 게시판에 등록하였습니다.\r\n\r\n[이야기] 의 [유리트 앨범] 게시판을 확인바랍니다.", "알림", MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			return true;
		}
		/// <summary>
		/// Draws the image centred on a white Width x Height canvas, scaled by the factor that fits
		/// its longer side (height for squares); images already small enough are drawn at their own
		/// size.
		/// </summary>
		public Bitmap getResizePhoto(System.Drawing.Bitmap O_Image, int Height, int Width)
		{
			double multi		= 0;

			if (O_Image.Height < O_Image.Width) 
			{
				multi		= Width/(double)O_Image.Width;
			}
			else
			{
				multi		= Height/(double)O_Image.Height;
			}

			// The names are crossed but the Bitmap call below takes them as width then height, so
			// an 800x600 image fitted to 262 wide uses 0.3275 and becomes 262x196.
			int width			= (int)(multi * O_Image.Height);
			int height			= (int)(multi * O_Image.Width);

			// Keeps both sizes at least one pixel, since a Bitmap cannot have a zero dimension.
			if (width <= 0) width		= 1;
			if (height <= 0) height	= 1;

			System.Drawing.Bitmap N_Image = new System.Drawing.Bitmap(Width, Height); 
		
			Graphics graph	= Graphics.FromImage(N_Image);

			graph.FillRectangle(new SolidBrush(Color.White), new Rectangle(0, 0, Width, Height));
			graph.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;

			if (multi >= 1)
			{
				int		ll_x1	= Width/2 - O_Image.Width/2;
				int		ll_y1	= Height/2 - O_Image.Height/2;
				Rectangle	rect1	= new Rectangle(ll_x1,ll_y1, O_Image.Width, O_Image.Height);

				graph.DrawImage(O_Image, rect1, 0, 0, O_Image.Width, O_Image.Height, GraphicsUnit.Pixel); 
			
				return	N_Image;
			}

			Image	image		= new Bitmap(O_Image, height, width); //Source 에 실제 정보를 담는다. 
			
			int		ll_x		= Width/2 - image.Width/2;
			int		ll_y		= Height/2 - image.Height/2;
			Rectangle	rect		= new Rectangle(ll_x,ll_y, image.Width, image.Height);

			graph.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel); 

			return N_Image;
		}

	
	/// <summary>
	/// Checks only the part after the last backslash and returns false if any character is above
	/// code 128, so any Hangul in the name fails.
	/// </summary>
	private bool checkHangul(string as_chk)
	{
		int	li_poi	= as_chk.LastIndexOf("\\") ;
		foreach ( char c in as_chk.Substring(li_poi + 1, as_chk.Length - li_poi - 1).ToCharArray())
		{
			if (c >128) return false;
		}

		return true;
	}
		/// <summary>
		/// Copies the chosen image into the photo folder under a shortened, numbered name, then
		/// shows it; the copy happens before any save.
		/// </summary>
		private void labelOpenPhoto_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.Cancel) return;

			string	ls_chk		= openFileDialog1.FileName;

			int		li_poi		= openFileDialog1.FileName.LastIndexOfAny(new char[] { '\\', '/' }) ;
			
			if (!checkHangul(ls_chk))
			{
				MessageBox.Show("이미지 파일 이름은 영문 또는 숫자로만 구성해주십시오.\r\n\r\n한글, 특수문자로 구성된 파일 이름은 특정 환경에서는 이미지 출력에 문제될 수 있습니다.", "알림", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			if (li_poi < 0)
			{
				MessageBox.Show("이미지 파일 지정에 문제가 있습니다.\r\n\r\n확인 후 다시 지정해주십시오.", "알림", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			string	ls_fileName	= openFileDialog1.FileName.Substring(li_poi + 1, openFileDialog1.FileName.Length - li_poi - 1) ;
			string	ls_root		= Application.StartupPath;

			if (!System.IO.Directory.Exists(ls_root + "\\photo"))
			{
				System.IO.Directory.CreateDirectory(ls_root + "\\photo");
			}

			// The extension is taken as the last three characters, matching the jpg and png
			// filter.
			string	ls_file1	= ls_fileName.Substring(ls_fileName.Length - 3 , 3);
			string	ls_file2;

			// Names over 15 characters keep their first 10, so "abcdefghijklmnop.jpg" becomes
			// "abcdefghij"; shorter ones are cut at the first dot, so "cat.jpg" becomes "cat".
			if (ls_fileName.Length > 15)
			{
				ls_fileName = ls_fileName.Substring(0,10);
			}else
			{
				int		ll_poi		= ls_fileName.IndexOf(".");
				ls_fileName			= ls_fileName.Substring(0,ll_poi);
			}

			ls_fileName	= ls_fileName.Replace(" ", "");
			ls_file2		= ls_fileName;
			
			// Appends the first free number from 1: "cat1.jpg", then "cat2.jpg" if that exists; if
			// all 9999 are taken the last candidate is kept and File.Copy without overwrite
			// throws.
			for (int i = 1; i < 10000; i++)
			{
				ls_file2	= ls_fileName + i.ToString() + "." + ls_file1;

				if (!File.Exists(ls_root + "\\photo\\" +  ls_file2))
				{
					break;
				}
			}

			ls_fileName	=	ls_file2;

			System.IO.File.Copy(openFileDialog1.FileName, ls_root + "\\photo\\" + ls_fileName);
			this.is_fileName	= ls_fileName;
			
			if (is_fileName != "")
			{
				this.labelGuide1.Visible	= false;
				this.labelGuide2.Visible	= false;
			}

			pictureBoxPhoto.Image = Image.FromStream(File.OpenRead(ls_root + "\\photo\\" + this.is_fileName));

		}

		/// <summary>
		/// Deletes the row only for a saved entry, stores the photo path for the caller, and resets
		/// the number to zero with ib_new set; the message and close happen even for an unsaved
		/// entry.
		/// </summary>
		private void labelDelete_Click(object sender, System.EventArgs e)
		{
			string	ls_sql			= "";			
			string ls_root			= Application.StartupPath;

			if (ii_notePhotoNo > 0)
			{
				if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();

				ls_sql			=  " delete ";			
				ls_sql			+= "\t\tfrom notePhotoTable ";
				ls_sql			+= "\twhere ";
				ls_sql			+= "\t\tnotePhotoNo = @notePhotoNo";

				oleDbCommand1		= new OleDbCommand(ls_sql, this.oleDbConnection1);
				oleDbCommand1.Parameters.Add("@notePhotoNo",	ii_notePhotoNo);
				oleDbCommand1.ExecuteNonQuery();
			
				oleDbCommand1.Dispose();
				this.oleDbConnection1.Close();

				is_delFile			= ls_root + "\\photo\\" + this.is_fileName;
				ii_notePhotoNo		= 0;
				ib_new				= true;
			}

			MessageBox.Show("삭제하였습니다.", "알림", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);

			this.Close();
		}

		/// <summary>
		/// Returns the new number after an insert, zero after a delete, and -1 when neither
		/// happened.
		/// </summary>
		public int getNotePhotoNo()
		{
			if (ib_new) 
				return ii_notePhotoNo;
			else
				return -1;
		}

		/// <summary>
		/// Saves the row, then optionally the diary entry, then reloads the fields from the
		/// database.
		/// </summary>
		private void labelSave_Click(object sender, System.EventArgs e)
		{
			string	ls_sql			= "";

			if (is_fileName == "")
			{
				MessageBox.Show("[사진 등록] 버튼을 클릭하여 사진을 우선 등록해주십시오.","알림", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			// OleDb binds parameters by position, so each Add below must follow the order of the @
			// names in its SQL text.
			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();

			if (this.ii_notePhotoNo == 0)
			{
				ls_sql	=  " insert into  notePhotoTable ";
				ls_sql	+= "\t\t(photoTitle, photoMemo, photoFileName) ";
				ls_sql	+= "\tvalues ";
				ls_sql	+= "\t\t(@photoTitle, @photoMemo, @photoFileName) ";

				oleDbCommand1		= new OleDbCommand(ls_sql, this.oleDbConnection1);

				// Blank title or memo is stored as a single space rather than an empty string.
				if (textBoxTitle.Text.Trim()== "")
				{
					oleDbCommand1.Parameters.Add("@photoTitle",	" ");
				}else
				{
					oleDbCommand1.Parameters.Add("@photoTitle",	textBoxTitle.Text);
				}

				if (textBoxMemo.Text.Trim()== "")
				{
					oleDbCommand1.Parameters.Add("@photoMemo",	" ");
				}else
				{
					oleDbCommand1.Parameters.Add("@photoMemo",	textBoxMemo.Text);
				}

				oleDbCommand1.Parameters.Add("@photoFileName",	is_fileName);

				oleDbCommand1.ExecuteNonQuery();
			
				oleDbCommand1.Dispose();

				// Takes the new row's number as the table's largest notePhotoNo, assuming no other
				// insert happened in between.
				ls_sql				= " select ";
				ls_sql				+= "\t\tmax (notePhotoNo) ";
				ls_sql				+= "\tfrom ";
				ls_sql				+= "\t\tnotePhotoTable ";

				oleDbCommand1		= new OleDbCommand(ls_sql, this.oleDbConnection1);
				ii_notePhotoNo		= Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
				oleDbCommand1.Dispose();

				ib_new			= true;
			}
			else
			{
				ls_sql				=  " update ";			
				ls_sql				+= "\t\tnotePhotoTable ";			
				ls_sql				+= "\tset ";
				ls_sql				+= "\t\tphotoTitle = @photoTitle, ";
				ls_sql				+= "\t\tphotoMemo = @photoMemo, ";
				ls_sql				+= "\t\tphotoFileName = @photoFileName ";
				ls_sql				+= "\twhere ";
				ls_sql				+= "\t\tnotePhotoNo = @notePhotoNo ";

				oleDbCommand1		= new OleDbCommand(ls_sql, this.oleDbConnection1);

				if (textBoxTitle.Text.Trim()== "")
				{
					oleDbCommand1.Parameters.Add("@photoTitle",	" ");
				}else
				{
					oleDbCommand1.Parameters.Add("@photoTitle",	textBoxTitle.Text);
				}

				if (textBoxMemo.Text.Trim()== "")
				{
					oleDbCommand1.Parameters.Add("@photoMemo",	" ");
				}else
				{
					oleDbCommand1.Parameters.Add("@photoMemo",	textBoxMemo.Text);
				}

				oleDbCommand1.Parameters.Add("@photoFileName",	is_fileName);
				oleDbCommand1.Parameters.Add("@notePhotoNo",	ii_notePhotoNo);

				oleDbCommand1.ExecuteNonQuery();
			
				oleDbCommand1.Dispose();
			}

			this.oleDbConnection1.Close();

			if (this.checkBoxDiary.Checked) this.saveDiary();

			MessageBox.Show("저장하였습니다.", "알림", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			
			loadPhoto();
		}

		/// <summary>
		/// Builds an RTF of the resized photo followed by the memo and inserts or updates the diary
		/// row for is_date.
		/// </summary>
		private void saveDiary()
		{
			string	ls_sql			= "";
			
			string	ls_time			= "";

			string	ls_hour			= "";

			int		li_hour; 

			bool		lb_isNew			= true;

			double	dd_weather		= 0;

			// 내용에 사진 넣기
			richTextBox1.Text	= "";
			richTextBox1.Rtf	= "";

			string ls_root				= Application.StartupPath;
			int	li_width;
			int	li_height; 
			int	li_maxWidth;

			int	li_maxHeight;
			int	li_min;

			Bitmap image = new Bitmap(Image.FromStream(File.OpenRead(ls_root + "\\" + "photo\\"+ this.is_fileName)));

			
			Image limage = Image.FromStream(File.OpenRead(ls_root + "\\"+ "photo\\" +this.is_fileName)); 
			li_width = limage.Size.Width; 
			li_height = limage.Size.Height; 
			// Fits the photo into a 262 box: 800x600 gives 262x196 (196.5 rounded to even), while
			// 600x800 first gives height 349, then width 262*262/349 = 197, so 197x262.
			li_min = 262;

			li_maxWidth = li_min;
			li_maxHeight = Convert.ToInt32(Convert.ToDouble(li_height) * Convert.ToDouble(li_min)/Convert.ToDouble(li_width));

			if (li_maxHeight > li_min)
			{
				li_height		= li_maxHeight; 
				li_width		= li_maxWidth;

				li_maxHeight	= li_min;
				li_maxWidth		= Convert.ToInt32(Convert.ToDouble(li_width) * Convert.ToDouble(li_min)/Convert.ToDouble(li_height));
			}

			// The resized bitmap reaches the rich text box through the system clipboard, replacing
			// whatever the clipboard held.
			Clipboard.SetDataObject(getResizePhoto(image, li_maxHeight, li_maxWidth));

			richTextBox1.Paste();
			limage.Dispose();

			// Saves the alignment, centres the blank lines after the picture, then restores it
			// before the memo is appended.
			HorizontalAlignment	halign	= richTextBox1.SelectionAlignment;
			richTextBox1.SelectionAlignment	= System.Windows.Forms.HorizontalAlignment.Center;
			richTextBox1.AppendText("\n\n");
			richTextBox1.SelectionAlignment	= halign;

			richTextBox1.AppendText(textBoxMemo.Text);

			
			// 일기 내용 저장하기
			if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed) oleDbConnection2.Open();

			ls_sql	= " select ";
			ls_sql	+= "\t\tcount(*) ";
			ls_sql	+= " from ";
			ls_sql	+= "\t\tdiary ";
			ls_sql	+= "\twhere ";
			ls_sql	+= "\t\tdiaryDate = @diaryDate";

			oleDbCommand1			= new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection2);
			oleDbCommand1.Parameters.Add("@diaryDate",	 is_date);

			// Counts existing diary rows for the date; on error the message is shown and the entry
			// is treated as new.
			try
			{
				if (Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString()) > 0)  
				{
					lb_isNew		= false;
				}
			}catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
			
			oleDbCommand1.Dispose();

			if (lb_isNew)
			{
				// diaryTime is today's date as yyyyMMdd with zero-padded month and day, separate
				// from the ledger date is_date.
				ls_time			=  System.DateTime.Now.Year.ToString();

				if (System.DateTime.Now.Month < 10)
				{
					ls_time		= ls_time + "0" + System.DateTime.Now.Month.ToString();
				}else
				{
					ls_time		+= System.DateTime.Now.Month.ToString();
				}

				if (System.DateTime.Now.Day < 10)
				{
					ls_time		= ls_time + "0" + System.DateTime.Now.Day.ToString();
				}else
				{
					ls_time		+= System.DateTime.Now.Day.ToString();
				}

				// Converts to a 12-hour value: 15 gives 3 and then " 03", 0 and 12 both give "
				// 00", 22 gives "10".
				li_hour			= System.DateTime.Now.Hour - 12;

				if (li_hour < 0)
				{
					li_hour		+= 12;		
				}
				if (li_hour > 9)
				{
					ls_hour		= li_hour.ToString();
				}else
				{
					ls_hour		= " 0" + li_hour.ToString();
				}

				ls_sql			= "insert into diary ";
				ls_sql			+= " (diaryDate, diaryText, diaryTextRtf, diaryWeather, diaryEmotion, diaryTime, diaryWeek, diaryHour, diaryMonth)";
				ls_sql			+= " values ";
				ls_sql			+= " (@diaryDate, @diaryText, @diaryTextRtf, @diaryWeather, @diaryEmotion, @diaryTime, @diaryWeek, @diaryHour, @diaryMonth)";

				oleDbCommand1				= new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection2);

				oleDbCommand1.Parameters.Add("@diaryDate",	 is_date);

				if (richTextBox1.Text.Trim() =="")
				{
					oleDbCommand1.Parameters.Add("@diaryText",	" ");

				}else
				{
					oleDbCommand1.Parameters.Add("@diaryText",	richTextBox1.Text);					
				}

				if (richTextBox1.Rtf.Trim() =="")
				{
					oleDbCommand1.Parameters.Add("@diaryTextRtf",	" ");
				}else
				{
					oleDbCommand1.Parameters.Add("@diaryTextRtf",	richTextBox1.Rtf);
				}
				// Weather and emotion are both written as zero.
				oleDbCommand1.Parameters.Add("@diaryWeather",	 dd_weather);
				oleDbCommand1.Parameters.Add("@diaryEmotion",	 dd_weather);
				oleDbCommand1.Parameters.Add("@diaryTime",	 ls_time);

				DateTime dt				= new DateTime(Convert.ToInt32(is_date.Substring(0,4)), Convert.ToInt32(is_date.Substring(4,2)), Convert.ToInt32(is_date.Substring(6,2)));

				oleDbCommand1.Parameters.Add("@diaryWeek",	 getWeekKor( dt.DayOfWeek.ToString()));
				oleDbCommand1.Parameters.Add("@diaryHour",	 ls_hour);
				// The month field is filled from characters 4-5 of is_date, which is the month:
				// "20081026" gives 10.
				oleDbCommand1.Parameters.Add("@diaryMonth",	 Convert.ToInt32(is_date.Substring(4,2)));


			}else
			{
				// An existing row keeps its date, time, week, hour and month fields; only text,
				// RTF, weather and emotion are replaced.
				ls_sql					=  "update diary ";
				ls_sql					+= "set ";
				ls_sql					+= "\t\tdiaryText = @diaryText, ";
				ls_sql					+= "     diaryTextRtf = @diaryTextRtf, ";
				ls_sql					+= "     diaryWeather = @diaryWeather, ";
				ls_sql					+= "     diaryEmotion = @diaryEmotion ";
				ls_sql					+= "where ";
				ls_sql					+= "\t\tdiaryDate = @diaryDate";

				oleDbCommand1				= new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection2);
				if (richTextBox1.Text.Trim() =="")
				{
					oleDbCommand1.Parameters.Add("@diaryText",	" ");
				}else
				{
					oleDbCommand1.Parameters.Add("@diaryText",	richTextBox1.Text);					
				}

				if (richTextBox1.Rtf.Trim() =="")
				{
					oleDbCommand1.Parameters.Add("@diaryTextRtf",	" ");
				}else
				{
					oleDbCommand1.Parameters.Add("@diaryTextRtf",	richTextBox1.Rtf);
				}
				oleDbCommand1.Parameters.Add("@diaryWeather",	 dd_weather);
				oleDbCommand1.Parameters.Add("@diaryEmotion",	 dd_weather);
				oleDbCommand1.Parameters.Add("@diaryDate",		 is_date);
			}

			
			// Write errors are shown and not rethrown, and the connection is closed afterwards
			// either way.
			try
			{
				oleDbCommand1.ExecuteNonQuery();			
			}catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
			
			oleDbCommand1.Dispose();
			this.oleDbConnection2.Close();
		}

		/// <summary>
		/// Maps English DayOfWeek names to one Korean syllable; any other string gives an empty
		/// string.
		/// </summary>
		private string getWeekKor(string as_str)
		{
			switch (as_str)
			{
					
				case "Sunday":
					return "일";
				case "Monday":
					return "월";
				case "Tuesday":
					return "화";
				case "Wednesday":
					return "수";
				case "Thursday":
					return "목";
				case "Friday":
					return "금";
				case "Saturday":
					return "토";
				default:
					return "";
			}
		}

	private void pictureBoxBg_Click(object sender, System.EventArgs e)
	{
		
	}

		private void textBoxMemo_Enter(object sender, System.EventArgs e)
		{
			// Clears the memo only while it still holds the default prompt, so typed text survives
			// later focus changes.
			if (this.textBoxMemo.Text == "메모를 입력해주십시오") this.textBoxMemo.Text = "";
		}

		/// <summary>
		/// Clicking the explanatory label toggles the diary checkbox.
		/// </summary>
		private void labelCheckBox_Click(object sender, System.EventArgs e)
		{
			if (this.checkBoxDiary.Checked) 
			{
				this.checkBoxDiary.Checked	= false;
			}
			else
			{
				this.checkBoxDiary.Checked	= true;
			}
		}

		private void labelClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Removes the temporary upload folder on the program's drive if present and detaches the
		/// displayed image.
		/// </summary>
		private void FormNotePhoto_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string	l_str	= Application.StartupPath.Substring(0,1);
			if (Directory.Exists(l_str	+ ":\\LanrerelPhotoTmp"))
			{
				Directory.Delete(l_str + ":\\LanrerelPhotoTmp" , true);
			}

			pictureBoxPhoto.Image = null;
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Each tick adds the bar's step of 4; PerformStep stops at Maximum.
			this.progressBar1.PerformStep();
		}

		public string getDelFile()
		{
			// Empty unless a saved entry was deleted.
			return is_delFile;
		}

		private void FormNotePhoto_Closed(object sender, System.EventArgs e)
		{
			
		}
	}
}
