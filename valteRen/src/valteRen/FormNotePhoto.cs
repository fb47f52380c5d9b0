/*
 * Shows and edits one photo note tied to an account-book entry whose date and amount the caller
 * passes in. The note's title, memo and photo file name are kept in notePhotoTable in an .mdb file
 * in the startup folder. A chosen image is copied into the photo subfolder under a new,
 * non-clashing name. On save, the note can also be written as that date's diary entry in a second
 * database, with a resized copy of the image embedded in RTF. The note can be posted to a web
 * board through an off-screen browser control: it fills the page's form fields and types the
 * upload path with SendKeys. ii_notePhotoNo, is_fileName and is_date carry state between the
 * handlers, and the caller reads getNotePhotoNo and getDelFile once the form has closed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Net;
using garreDex.WBHlpr;
using mshtml;

namespace valteRen
{
  public class FormNotePhoto : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label labelDelete;
    private System.Windows.Forms.Label labelSave;
    private System.Windows.Forms.PictureBox pictureBoxBg;
    private System.Data.OleDb.OleDbConnection oleDbConnection1;
    private System.Data.OleDb.OleDbCommand oleDbCommand1;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.PictureBox pictureBoxClose;
    private System.Windows.Forms.Label labelOpenPhoto;
    private System.Windows.Forms.Label labelBBS;
    /// <summary>
    /// Row key of the note in notePhotoTable, where 0 means no row exists yet. labelSave_Click sets
    /// it after an insert, and labelDelete_Click resets it to 0.
    /// </summary>
    private int    ii_notePhotoNo    = 0;
    /// <summary>
    /// Offset of the mouse press inside the control that received it, which FormNotePhoto_MouseMove
    /// subtracts to place the borderless form.
    /// </summary>
    private Point  ipt_mousePoint;
    /// <summary>
    /// Set to true after an insert or a delete, so getNotePhotoNo reports a number only when the
    /// row set has changed.
    /// </summary>
    private Boolean ib_new = false;
    private System.Windows.Forms.PictureBox pictureBoxPhoto;
    private System.Windows.Forms.TextBox textBoxMemo;
    private System.Windows.Forms.TextBox textBoxTitle;
    private System.Windows.Forms.CheckBox checkBoxDiary;
    private System.Windows.Forms.Label labelGuide1;
    private System.Windows.Forms.Label labelGuide2;
    private System.Data.OleDb.OleDbConnection oleDbConnection2;
    private System.Windows.Forms.RichTextBox richTextBox1;
    private System.Windows.Forms.Label labelTitle;
    private System.Windows.Forms.Label labelDateTitle;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label labelDate;
    private System.Windows.Forms.Label labelNote;
    private System.Windows.Forms.Label labelCheckBox;
    private System.Windows.Forms.Label labelClose;
    private System.Windows.Forms.ToolTip toolTip1;
    /// <summary>
    /// Web browser control placed at (2000, 2000), outside the 470x624 client area, and used only
    /// to fill in and submit the board form.
    /// </summary>
    private AxSHDocVw.AxWebBrowser axWebBrowser1;
    private System.Windows.Forms.ProgressBar progressBar1;
    private System.Windows.Forms.Panel panelProgress;
    private System.Windows.Forms.Timer timer1;
    /// <summary>
    /// Helper that waits for a page to load and reads or sets form inputs in the browser's
    /// document.
    /// </summary>
    private garreDex.WBHlpr.WBHlpr Htmlhandle = new garreDex.WBHlpr.WBHlpr();
    /// <summary>
    /// Bare file name inside the photo folder. An empty string means no photo has been set, and
    /// both saving and board posting refuse to run.
    /// </summary>
    private string is_fileName = "";
    /// <summary>
    /// Entry date as an eight-digit yyyyMMdd string, from which the date label, the weekday and the
    /// diary key are all built.
    /// </summary>
    private string is_date = "";
    /// <summary>
    /// Full path of the photo that belonged to a deleted note. Nothing here deletes the file; the
    /// caller reads the path through getDelFile.
    /// </summary>
    private string is_delFile = "";

    private System.ComponentModel.IContainer components;

    public FormNotePhoto()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public FormNotePhoto ( int ai_no, string as_date, string as_memo, int ai_money )
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      // Only this constructor sets the two connection strings. The parameterless constructor
      // leaves them empty, so loadPhoto, which runs on Load, needs this one.
      string ls_path = System.Windows.Forms.Application.StartupPath;

      oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_path + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
      oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_path + "\\lanrerelDiary.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin; Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=1";


      // ai_no is the existing note's key, or 0 for a note that has not been saved yet.
      ii_notePhotoNo =  ai_no;
      is_date        =  as_date;

      string ls_str = "";
      // For "20081026" this builds "2008 년 10 월 26 일 (". Convert.ToInt32 drops the leading zero,
      // so "05" is shown as 5.
      ls_str = as_date.Substring(0, 4) + " 년 " + Convert.ToInt32(as_date.Substring(4, 2)).ToString() + " 월 " + Convert.ToInt32(as_date.Substring(6, 2)).ToString() + " 일 (";

      // Builds a DateTime only to get the weekday, which getWeekKor turns into its one-character
      // Korean name.
      DateTime ldt_chk = new DateTime(Convert.ToInt32(is_date.Substring(0, 4)), Convert.ToInt32(is_date.Substring(4, 2)), Convert.ToInt32(is_date.Substring(6, 2)));
      ls_str += getWeekKor(ldt_chk.DayOfWeek.ToString()) + "요일)";
      labelDate.Text = ls_str;

      labelNote.Text = as_memo + " (";

      // Format "n" adds group separators and, in a culture with two decimal digits, ".00". Cutting
      // the last three characters turns 100000 into "100,000".
      string ls_money = ai_money.ToString ( "n" );
      labelNote.Text += ls_money.Substring ( 0, ls_money.Length - 3 ) + " 원)";
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Standard designer disposal: the components container owns the tool tip and the timer.
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }


    /// <summary>
    /// Designer-built layout. The photo box and both guide labels share labelOpenPhoto_Click, so
    /// clicking the empty picture area opens the file dialog. The background, title and caption
    /// labels share the MouseDown and MouseMove handlers so the borderless form can be dragged.
    /// timer1 ticks every 500 ms and moves progressBar1 by a step of 4. panelProgress stays hidden
    /// behind other controls until a board post brings it to the front.
    /// </summary>
    private void InitializeComponent() {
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
               this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseDown);
               this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseMove);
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
               this.labelOpenPhoto.Image = (System.Drawing.Image)(resources.GetObject("labelOpenPhoto.Image"));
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
               this.labelBBS.Image = (System.Drawing.Image)(resources.GetObject("labelBBS.Image"));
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
               this.labelDelete.Image = (System.Drawing.Image)(resources.GetObject("labelDelete.Image"));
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
               this.labelSave.Image = (System.Drawing.Image)(resources.GetObject("labelSave.Image"));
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
               this.pictureBoxBg.BackgroundImage = (System.Drawing.Image)(resources.GetObject("pictureBoxBg.BackgroundImage"));
               this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
               this.pictureBoxBg.Name = "pictureBoxBg";
               this.pictureBoxBg.Size = new System.Drawing.Size(470, 624);
               this.pictureBoxBg.TabIndex = 9;
               this.pictureBoxBg.TabStop = false;
               this.pictureBoxBg.Click += new System.EventHandler(this.pictureBoxBg_Click);
               this.pictureBoxBg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseDown);
               this.pictureBoxBg.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseMove);
               //
               // openFileDialog1
               //
               this.openFileDialog1.Filter = "이미지 파일(JPG,PNG)|*.jpg;*.png;";
               this.openFileDialog1.Title = "사진 파일을 선택해주십시오. (파일 제목은 20 글자로 제한됩니다)";
               //
               // pictureBoxClose
               //
               this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
               this.pictureBoxClose.Image = (System.Drawing.Image)(resources.GetObject("pictureBoxClose.Image"));
               this.pictureBoxClose.Location = new System.Drawing.Point(448, 7);
               this.pictureBoxClose.Name = "pictureBoxClose";
               this.pictureBoxClose.Size = new System.Drawing.Size(13, 13);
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
               this.labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseDown);
               this.labelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseMove);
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
               this.labelDateTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseDown);
               this.labelDateTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseMove);
               //
               // label3
               //
               this.label3.BackColor = System.Drawing.Color.White;
               this.label3.Location = new System.Drawing.Point(40, 83);
               this.label3.Name = "label3";
               this.label3.Size = new System.Drawing.Size(52, 16);
               this.label3.TabIndex = 21;
               this.label3.Text = "가계부 :";
               this.label3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseDown);
               this.label3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseMove);
               //
               // labelDate
               //
               this.labelDate.BackColor = System.Drawing.Color.White;
               this.labelDate.Location = new System.Drawing.Point(94, 61);
               this.labelDate.Name = "labelDate";
               this.labelDate.Size = new System.Drawing.Size(185, 16);
               this.labelDate.TabIndex = 22;
               this.labelDate.Text = "2008 년 10 월 26 일 (일요일)";
               this.labelDate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseDown);
               this.labelDate.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseMove);
               //
               // labelNote
               //
               this.labelNote.BackColor = System.Drawing.Color.White;
               this.labelNote.Location = new System.Drawing.Point(94, 83);
               this.labelNote.Name = "labelNote";
               this.labelNote.Size = new System.Drawing.Size(343, 16);
               this.labelNote.TabIndex = 23;
               this.labelNote.Text = "옷 구입 (100,000 원)";
               this.labelNote.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseDown);
               this.labelNote.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseMove);
               //
               // labelClose
               //
               this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
               this.labelClose.Image = (System.Drawing.Image)(resources.GetObject("labelClose.Image"));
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
               this.panelProgress.BackgroundImage = (System.Drawing.Image)(resources.GetObject("panelProgress.BackgroundImage"));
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
               this.BackgroundImage = (System.Drawing.Image)(resources.GetObject("$this.BackgroundImage"));
               this.ClientSize = new System.Drawing.Size(470, 624);
               this.Controls.Add(this.axWebBrowser1);
               this.Controls.Add(this.labelClose);
               this.Controls.Add(this.textBoxMemo);
               this.Controls.Add(this.textBoxTitle);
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
               this.Closed += new System.EventHandler(this.FormNotePhoto_Closed);
               this.Closing += new System.ComponentModel.CancelEventHandler(this.FormNotePhoto_Closing);
               this.Load += new System.EventHandler(this.FormNotePhoto_Load);
               this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseDown);
               this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormNotePhoto_MouseMove);
               this.LocationChanged += new System.EventHandler(this.FormNotePhoto_LocationChanged);
               ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
               this.panelProgress.ResumeLayout(false);
               this.ResumeLayout(false);

           }


    /// <summary>
    /// Closes the form, which runs FormNotePhoto_Closing.
    /// </summary>
    private void pictureBoxClose_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    private void FormNotePhoto_LocationChanged(object sender, System.EventArgs e)
    {

    }

    /// <summary>
    /// Points the browser at a blank page so the control holds a document before labelBBS_Click
    /// navigates it, then fills the form from the database.
    /// </summary>
    private void FormNotePhoto_Load(object sender, System.EventArgs e)
    {
      object obj = null;
      axWebBrowser1.Navigate("about:blank", ref obj, ref obj, ref obj, ref obj );

      loadPhoto();
    }

    /// <summary>
    /// Reads the note whose key is ii_notePhotoNo into the title, the memo and the picture box. If
    /// no row matches, the controls keep their designer text and is_fileName is left unchanged.
    /// </summary>
    private void loadPhoto()
    {
      /*
       * 사진 내용을 로딩합니다
       */
      string ls_sql = "";
      string ls_path = System.Windows.Forms.Application.StartupPath;

      // The connection is opened here and closed at the end, so every call, including the reload
      // after a save, works on a fresh open.
      if ( oleDbConnection1.State == ConnectionState.Closed )
        oleDbConnection1.Open();

      ls_sql =  " select ";
      ls_sql += "		    photoTitle, photoMemo, photoFileName ";
      ls_sql += " from ";
      ls_sql += "		    notePhotoTable ";
      ls_sql += "	where ";
      // The key is an int, so it is appended directly into the SQL text.
      ls_sql += "		    notePhotoNo = " + ii_notePhotoNo.ToString();

      oleDbCommand1 = new System.Data.OleDb.OleDbCommand ( ls_sql, oleDbConnection1 );
      System.Data.OleDb.OleDbDataReader dr = oleDbCommand1.ExecuteReader();

      // Each matching row overwrites the controls, so if several rows matched, the last one read
      // would win.
      while ( dr.Read() )
      {
        textBoxTitle.Text    =  dr.GetString(0).Trim();
        textBoxMemo.Text     =  dr.GetString(1).Trim();

        // Image.FromFile keeps the file locked until the image is disposed; FormNotePhoto_Closing
        // releases it.
        try
        {
          // 파일로부터 이미지 로드
          pictureBoxPhoto.Image = Image.FromFile ( ls_path + "\\photo\\" + dr.GetString(2) );
          // is_fileName is set only after the image has loaded. If the file is missing, the name
          // stays empty and saving stays blocked until a new photo is chosen.
          is_fileName        =  dr.GetString(2);
          labelGuide1.Visible = false;
          labelGuide2.Visible = false;
        }
        catch(System.Exception)
        {
          // The catch handles a file that is missing or not readable as an image. It warns the
          // user and continues with the next row.
          MessageBox.Show ( "등록된 사진 파일이 삭제되었습니다.\r\n\r\n사진 파일을 다시 등록해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning );
        }
      }

      dr.Close();
      oleDbCommand1.Dispose();
      oleDbConnection1.Close();

    }

    // 화면 이동시 마우스 DOWN
    private void FormNotePhoto_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // e.X and e.Y are relative to the control that got the press, not to the screen.
      ipt_mousePoint = new Point ( e.X, e.Y );
    }

    // 화면 이동시 마우스 DRAG
    private void FormNotePhoto_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Moves the form only while the left button is held down.
      if ( e.Button == MouseButtons.Left )
      {
        int x, y;

        Point pt = Control.MousePosition;
        // New form position equals the screen cursor minus the grab offset. A press at (30, 10)
        // with the cursor at (500, 300) puts the form at (470, 290).
        x = pt.X - ipt_mousePoint.X;
        y = (int)Control.MousePosition.Y - ipt_mousePoint.Y;
        this.SetDesktopLocation ( x, y );
      }
    }

    // 유리트앨범 게시판에 등록합니다
    private void labelBBS_Click(object sender, System.EventArgs e)
    {
      // Posts the note to the web board in the off-screen browser: it validates the fields, fills
      // the board page, uploads a temporary copy of the photo, and waits for the result page.
      object obj = null;
      string ls_webPath = System.Windows.Forms.Application.StartupPath;
      string ls_parameter = "";

      // 폼 체크
      if ( textBoxTitle.Text.Length < 2 )
      {
        // A title shorter than two characters fails here. The trimmed check below also rejects a
        // title made only of spaces.
        MessageBox.Show ( "제목을 2 글자 이상으로 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information );
        return;
      }

      if ( textBoxTitle.Text.Trim() == "" )
      {
        MessageBox.Show ( "제목을 2 글자 이상으로 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information );
        return;
      }

      // The untouched memo prompt text is not blank, so it passes this check.
      if ( textBoxMemo.Text.Trim() == "" )
      {
        MessageBox.Show ( "메모를 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information );
        return;
      }

      if ( is_fileName == "" )
      {
        MessageBox.Show ( "[사진 등록] 을 클릭하여 사진을 우선 등록해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information );
        return;
      }

      // Choosing No leaves everything unchanged.
      if ( MessageBox.Show ( "현재 내용을 [유리트앨범] 게시판에 등록하시겠습니까 ?\r\n\r\n사진 파일 용량에 따라 2~10 초 정도의 시간이 소요됩니다.", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No )
        return;
      axWebBrowser1.Navigate ( "http://board.example/bbs/myNote.htm", ref obj, ref obj, ref obj, ref obj );

      bool lb_tmp = false;
      // If the helper does not report myNote.htm as loaded, the post stops before anything is
      // filled in.
      lb_tmp = Htmlhandle.WaitTillLoaded ( (mshtml.IHTMLDocument2)axWebBrowser1.Document, "myNote.htm", 2000 );
      if ( lb_tmp == false )
      {
        MessageBox.Show ( "게시판 연결에 문제가 있습니다.\r\n\r\n고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      // GetFileSize returns kilobytes, and that figure sets the progress bar's length.
      long ll_fileSize = GetFileSize ( ls_webPath + "\\photo\\" + is_fileName );

      // For a 700 KB photo: 700 / 1400 = 0.5, times 100 gives 50, so Maximum is 50. At a step of 4
      // every 500 ms, the bar fills after 13 ticks, about 6.5 seconds.
      double ld_percent = Convert.ToDouble(ll_fileSize) / 1400;
      double ld_dd      = ld_percent * 100;
      int    ii_cnt     = Convert.ToInt32 ( ld_dd );

      // 프로그레스 비주티
      progressBar1.Maximum = ii_cnt;
      // 경과시간 체크
      timer1.Start();
      // The bar restarts from 0 for every post.
      progressBar1.Value = 0;
      // 프로그레스바를 앞으로 이동합니다
      panelProgress.BringToFront();

      // The post body is HTML. Memo line breaks become <BR>, and &nbsp; spaces align the labels.
      ls_parameter =  "▶ 일&nbsp;&nbsp;&nbsp;자 : " + labelDate.Text;
      // labelNote.Text already holds the memo and the amount formatted by the constructor.
      ls_parameter += "<BR><BR>▶ 가계부 : " + labelNote.Text;
      ls_parameter += "<BR><br>▶ 메&nbsp;&nbsp;&nbsp;모 : <BR><BR>" + textBoxMemo.Text.Replace ( "\n", "<BR>");

      string ls_title = textBoxTitle.Text;

      mshtml.IHTMLDocument2 oDoc   = (IHTMLDocument2)axWebBrowser1.Document;
      // Fills the page's subject and content inputs by element name.
      Htmlhandle.SetInputbox ( oDoc, "subject", ls_title );
      Htmlhandle.SetInputbox ( oDoc, "content", ls_parameter );

      mshtml.HTMLDocument oDoc2 = new mshtml.HTMLDocument();
      oDoc2 = (mshtml.HTMLDocument)axWebBrowser1.Document;
      // The file input on the board page, found by its id.
      mshtml.HTMLInputElement inputElement = Htmlhandle.GetInputByid ( oDoc, "upfile" );

      // The first character of the startup path is used as the drive letter, so "C:\App" gives
      // "C", and the temporary folder sits at that drive's root.
      string ls_drive = ls_webPath.Substring ( 0, 1 );
      try
      {
        // 임시폴더가 있는지 체크합니다. 있으면 전체 삭제 후 다시 생성합니다
        if ( Directory.Exists ( ls_drive + ":\\LanrerelPhotoTmp" ) )
        {
          // Deleting and recreating the folder leaves it holding only this post's copy. The 200 ms
          // pauses come between the filesystem steps.
          Directory.Delete ( ls_drive + ":\\LanrerelPhotoTmp", true );
          System.Threading.Thread.Sleep ( 200 );
          Directory.CreateDirectory ( ls_drive + ":\\LanrerelPhotoTmp" );
        }
        else
        {
          Directory.CreateDirectory ( ls_drive + ":\\LanrerelPhotoTmp" );
        }
        // Any exception from the folder steps is swallowed. If the folder is missing, the
        // File.Copy below throws instead.
        System.Threading.Thread.Sleep ( 200 );
      }
      catch ( System.Exception)
      {
      }

      // 현재 포토폴더에있는 실제 사진파일을 임시폴더로 COPY 해둡니다
      File.Copy ( ls_webPath + "\\photo\\" + is_fileName, ls_drive + ":\\LanrerelPhotoTmp\\" + is_fileName, true );
      // Copies with overwrite set, so a file of the same name in the temporary folder is replaced.
      System.Threading.Thread.Sleep ( 200 );

      // SENDKEY 를 실행합니다
      inputElement.focus();

      // 파일경로를 입력합니다
      SendKeys.SendWait ( ls_drive + ":\\LanrerelPhotoTmp\\" + is_fileName );

      // 전송버튼을 누릅니다
      mshtml.HTMLInputElement submitButton = Htmlhandle.GetInputByid ( oDoc, "subm" );
      // Submitting navigates the browser, and success is judged by the next page's name.
      submitButton.click();

      // The same stop-timer and hide-panel steps run on both the failure and the success path.
      lb_tmp = Htmlhandle.WaitTillLoaded ( (mshtml.IHTMLDocument2)axWebBrowser1.Document, "write_ok3.php", 10000 );

      if ( lb_tmp == false )
      {
        timer1.Stop();
        panelProgress.SendToBack();
        MessageBox.Show ( "게시판 연결에 문제가 있습니다.\r\n\r\n고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      timer1.Stop();
      panelProgress.SendToBack();
      MessageBox.Show ( "[이야기] -> [유리트 앨범] 게시판에 등록하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// 첨부된 파일의 용량을 계산합니다
    /// </summary>
    private long GetFileSize ( string as_filePath )
    {
      // Returns a file's size in kilobytes, rounded down, except that any non-empty file under
      // 1024 bytes counts as 1.
      long   ll_value      = 0;
      long   ll_return     = 0;

      // 파일정보를 읽어옵니다.
      System.IO.FileInfo fi = new System.IO.FileInfo ( as_filePath );

      // 파일의 바이트를 구합니다.
      ll_value = fi.Length;

      // 1024 미만이면 1 KB로 리턴합니다.
      if ( ll_value < 1024 )
      {
        // Examples: 0 bytes gives 0, 500 bytes gives 1, 2500 bytes gives 2.
        if ( ll_value == 0 ) // 바이트가 0 이면 0KB로 리턴
          ll_return = 0;
        else
          ll_return = 1;
      }
      else
      {
        // 1024 바이트 이상이면 KBytes로 환산하여 리턴
        ll_return = ll_value / 1024;
      }

      return ll_return;
    }

    /// <summary>
    /// Sends as_parameter as a form-urlencoded POST to the board's write page. It returns false
    /// with a warning if any step throws, and true with a success message otherwise.
    /// </summary>
    private bool requestWeb ( string as_parameter )
    {
      /*
       * 게시판에 등록한 후, 결과를 리턴합니다
       */
      WebResponse wr = null;
      string url = "http://board.example/bbs/write_ok2.php";
      // The loop splits at '?', '=' and '&' but appends each separator back in place, so the
      // rebuilt text equals the input.
      char[] separator = new char[] { '?', '=', '&' };
      // 보낼 데이터를 바이트 배열로 가져온다.
      byte[] param = null;
      int startIndex = 0;

      try
      {
        // HTTP 통신으로 WEB Sevrer 와 연동, (WebRequest type, 겍체 생성, URL은 필수, FTP, HTTP 가능)
        WebRequest webReq = WebRequest.Create ( url );

        webReq.Method = "POST";
        webReq.ContentType = "application/x-www-form-urlencoded";

        StringBuilder sb = new StringBuilder();

        if ( as_parameter != null )
        {
          while ( startIndex < as_parameter.Length )
          {
            int index = as_parameter.IndexOfAny ( separator, startIndex );

            if ( index == -1 )
            {
              sb.Append ( as_parameter.Substring ( startIndex,
                  as_parameter.Length - startIndex ) );

              break;
            }

            sb.Append ( as_parameter.Substring ( startIndex, index - startIndex ) );
            sb.Append ( as_parameter.Substring ( index, 1 ) );
            startIndex = index + 1;
          }

          // Encoding.Default is the system ANSI code page, and ContentLength must be set before
          // the request stream is opened.
          param = Encoding.Default.GetBytes ( sb.ToString() );
          webReq.ContentLength = param.Length;
          System.IO.Stream oStream = webReq.GetRequestStream();

          oStream.Write ( param, 0, param.Length );
          oStream.Close();
        }
        else
        {
          // With a null parameter, an empty POST body is sent.
          webReq.ContentLength = 0;
        }

        // RESPONSE , getResponse 겍체를 이용, 요청의 응답값을 메세지로 보낸다
        wr = webReq.GetResponse();

        // StreamReader 겍체를 이용, 응답받은 데이터를 String 형태로 읽어드림
        // 응답받은 데이터를 Codeing(응답받은 데이터가 어떤 형태인지 정의해줌)
        System.IO.Stream ReceiveStream = wr.GetResponseStream();
        // The response stream is wrapped in a reader, but its text is not read. Success means only
        // that GetResponse did not throw.
        Encoding encode = System.Text.Encoding.Default;

        // Stream 을 Encoding 으로 읽어드림
        StreamReader sr = new StreamReader ( ReceiveStream, encode );
      }
      catch (Exception e)
      {
        string ls_msg = e.Message;
        MessageBox.Show ( "게시판 등록에 문제가 있습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning );
        return false;
      }
      finally
      {
        // The finally block closes the response on both the success and the failure path.
        if ( wr != null ) wr.Close();
      }

      MessageBox.Show ( "[유리트 앨범] 게시판에 등록하였습니다.\r\n\r\n[이야기] 의 [유리트 앨범] 게시판을 확인바랍니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information );

      return true;
    }

    /// <summary>
    /// Returns a new Width x Height bitmap filled with white, with O_Image centred on it. The scale
    /// comes from the longer side: width when the image is wider than tall, height otherwise,
    /// including square images.
    /// </summary>
    public Bitmap getResizePhoto ( Bitmap O_Image, int Height, int Width )
    {
      double ne_percent      = 0;

      // For 800x600 into Height 196, Width 262: ne_percent is 262/800 = 0.3275, giving a 262x196
      // scaled image.
      if ( O_Image.Height < O_Image.Width )
        ne_percent = (double)Width / (double)O_Image.Width;
      else
        ne_percent = (double)Height / (double)O_Image.Height;

      int ii_height = (int)(ne_percent * O_Image.Height);
      int ii_width = (int)(ne_percent * O_Image.Width);

      // Clamped to at least 1 pixel so that new Bitmap never gets a zero size.
      if ( ii_height <= 0 ) ii_height = 1;
      if ( ii_width <= 0 ) ii_width = 1;

      // 캔버스 그리기
      Bitmap Canvas = new Bitmap ( Width, Height );
      Graphics OGraphics = Graphics.FromImage ( Canvas );
      OGraphics.FillRectangle ( new SolidBrush ( Color.White ), new Rectangle ( 0, 0, Width, Height ) );

      OGraphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;

      // 원본이미지가 캔버스보다 작으면 가운데에 그대로 붙임
      if ( ne_percent >= 1 )
      {
        // Integer halves can make the offsets negative when the image is larger on the axis that
        // was not scaled, and the excess is then cut off by the canvas.
        int li_x = (Width / 2) - (O_Image.Width / 2);
        int li_y = (Height / 2) - (O_Image.Height / 2);

        Rectangle tRec = new Rectangle ( li_x, li_y, O_Image.Width, O_Image.Height );
        OGraphics.DrawImage ( O_Image, tRec, 0, 0, O_Image.Width, O_Image.Height, GraphicsUnit.Pixel );
      }
      else
      {
        // new Bitmap(image, w, h) does the scaling before the copy is centred.
        Image nimgOrgSmall = new Bitmap ( O_Image, ii_width, ii_height );
        int li_x = (Width / 2) - (nimgOrgSmall.Width / 2);
        int li_y = (Height / 2) - (nimgOrgSmall.Height / 2);

        Rectangle tRec = new Rectangle ( li_x, li_y, nimgOrgSmall.Width, nimgOrgSmall.Height );
        OGraphics.DrawImage ( nimgOrgSmall, tRec, 0, 0, nimgOrgSmall.Width, nimgOrgSmall.Height, GraphicsUnit.Pixel );
      }

      return Canvas;
    }

    /// <summary>
    /// Takes the text after the last backslash, or the whole string if there is none. It returns
    /// false as soon as any character falls outside the ordinal range '-' to 'z'.
    /// </summary>
    private bool checkHangul ( string as_chk )
    {
      /*
       * 파일명에 한글이나 특수문자가 있는지 체크합니다
       */

      int li_temp = as_chk.LastIndexOf ( "\\" );
      string ls_str = as_chk.Substring ( li_temp + 1, as_chk.Length - li_temp - 1 );
      char[] convert = ls_str.ToCharArray();

      foreach ( char ch in convert )
      {
        // That range covers digits, ASCII letters, '.', '_' and some punctuation. A space, Hangul,
        // '{' or '~' makes it fail, so "my_photo1.jpg" passes and "my photo.jpg" does not.
        if (( ch > 'z') || ( ch < '-' ))
          return false;
      }

      return true;
    }

    /// <summary>
    /// Copies the chosen image into the photo folder under a new name, then shows it. The database
    /// is written only when Save is pressed.
    /// </summary>
    private void labelOpenPhoto_Click(object sender, System.EventArgs e)
    {
      /*
       * 이미지파일을 지정하여, photo 폴더로 복사합니다
       */
      if ( openFileDialog1.ShowDialog() == DialogResult.Cancel )
        return;

      string ls_temp = openFileDialog1.FileName;
      // The index of the last backslash splits the directory from the file name; below 0 means no
      // directory part was found.
      int li_sub     = ls_temp.LastIndexOf ( "\\" );

      if ( checkHangul ( ls_temp ) == false )
      {
        MessageBox.Show ( "이미지 파일 이름은 영문 또는 숫자로만 구성해주십시오.\r\n\r\n한글, 특수문자로로 구성된 파일 이름은 특정 환경에서는 이미지 출력에 문제될 수 있습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning );
        return;
      }

      if ( li_sub < 0 )
      {
        MessageBox.Show ( "이미지 파일 지정에 문제가 있습니다.\r\n\r\n확인 후 다시 지정해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning );
        return;
      }
      // 소스경로, 파일명을 구합니다
      string ls_source = ls_temp.Substring ( li_sub + 1, ls_temp.Length - li_sub - 1 );
      string ls_dirpath = System.Windows.Forms.Application.StartupPath;

      // 디렉토리가 존재하지 않으면 생성합니다
      if ( !Directory.Exists ( ls_dirpath + "\\photo" ))
        Directory.CreateDirectory ( ls_dirpath + "\\photo" );

      // 최종 파일명을 생성합니다
      string ls_ext    = ls_source.Substring ( ls_source.Length -3, 3 );
      string ls_newfilename = "";

      // Names longer than 15 characters keep only their first 10 characters. Shorter names lose
      // everything from the first dot, so "beach.jpg" becomes "beach".
      if ( ls_source.Length > 15 )
        ls_source = ls_source.Substring ( 0, 10 );
      else
      {
        int li_sub1 = ls_source.IndexOf ( "." );
        ls_source = ls_source.Substring ( 0, li_sub1 );
      }
      // 현재 공간칸이 있으면 지운다
      ls_source = ls_source.Replace ( " ", "" );

      ls_newfilename = ls_source;

      // Appends 1, 2, … up to 9999 until the name is free, so "beach" becomes "beach1.jpg", or
      // "beach2.jpg" if that already exists. "summer_vacation.jpg" becomes "summer_vac1.jpg".
      for ( int li_cnt = 1; li_cnt < 10000; li_cnt++ )
      {
        ls_newfilename = ls_source + li_cnt.ToString() + "." + ls_ext;

        if ( File.Exists ( ls_dirpath + "\\photo\\" + ls_newfilename ) == false )
          break;
      }

      ls_source = ls_newfilename;
      // 파일을 복사합니다
      File.Copy ( ls_temp , ls_dirpath + "\\photo\\" + ls_source );
      is_fileName = ls_source;
      labelGuide1.Visible = false;
      labelGuide2.Visible = false;
      // The previous picture is replaced, and the new file stays locked while it is shown.
      this.pictureBoxPhoto.Image = Image.FromFile ( ls_dirpath + "\\photo\\" + is_fileName );
    }

    /*
     * 삭제버튼 클릭
     */
    private void labelDelete_Click(object sender, System.EventArgs e)
    {
      // Removes the saved row, if any, and closes the form. An unsaved note just closes.
      string ls_str  = "";
      string ls_path = System.Windows.Forms.Application.StartupPath;

      // 등록되어 있는 내용을 삭제합니다
      if ( ii_notePhotoNo > 0 )
      {
        // 데이터 커넥션
        if ( oleDbConnection1.State == ConnectionState.Closed )  oleDbConnection1.Open();

        //일단 내용을 삭제합니다
        ls_str = " delete ";
        ls_str += "		from notePhotoTable ";
        ls_str += "	where ";
        ls_str += "		notePhotoNo = " + ii_notePhotoNo.ToString();

        oleDbCommand1 = new System.Data.OleDb.OleDbCommand ( ls_str, oleDbConnection1 );
        oleDbCommand1.ExecuteNonQuery();
        oleDbCommand1.Dispose();

        // Records the file to delete and marks the note as gone, so the caller sees 0 from
        // getNotePhotoNo and the path from getDelFile.
        is_delFile    = ls_path + "\\photo\\" + is_fileName;
        ii_notePhotoNo = 0;
        ib_new = true;

        // 데이터 커넥션 닫음
        oleDbConnection1.Close();
      }

      // The message and the close happen whether or not a row existed.
      MessageBox.Show ( "삭제하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning );
      this.Close();
    }

    /*
     * 사진 노트번호를 구한다
     */
    public int getNotePhotoNo()
    {
      // Returns the new key after an insert, 0 after a delete, and -1 when the form only updated a
      // row or changed nothing.
      if ( ib_new == true ) return ii_notePhotoNo;
      return -1;
    }

    /*
     * 저장버튼 클릭
     */
    private void labelSave_Click(object sender, System.EventArgs e)
    {
      // Inserts or updates the note, optionally writes the diary entry, and then reloads the form
      // from the database.
      string ls_str  = "";

      if ( is_fileName == "" )
      {
        MessageBox.Show ( "[사진 등록] 버튼을 클릭하여 사진을 우선 등록해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning );
        return;
      }

      // 데이터 커넥션
      if ( oleDbConnection1.State == ConnectionState.Closed )  oleDbConnection1.Open();

      // A key of 0 means no row exists yet, so this is an insert.
      if ( ii_notePhotoNo == 0 )
      {
        // 신규저장의 경우
        ls_str = " insert into  notePhotoTable ";
        ls_str += "		        (photoTitle, photoMemo, photoFileName) ";
        ls_str += "	values ";
        ls_str += "          (@photoTitle, @photoMemo, @photoFileName) ";

        oleDbCommand1 = new System.Data.OleDb.OleDbCommand ( ls_str, oleDbConnection1 );

        // A blank title or memo is stored as a single space, and the untouched memo prompt is
        // stored as written.
        if ( textBoxTitle.Text.Trim() == "" )
          oleDbCommand1.Parameters.Add ( "@photoTitle", " " );
        else
          oleDbCommand1.Parameters.Add ( "@photoTitle", textBoxTitle.Text );

        if ( textBoxMemo.Text.Trim() == "" )
          oleDbCommand1.Parameters.Add ( "@photoMemo", " " );
        else
          oleDbCommand1.Parameters.Add ( "@photoMemo", textBoxMemo.Text );

        // OleDb binds parameters by position, not by name, so the order of these Add calls must
        // match the order of the placeholders.
        oleDbCommand1.Parameters.Add ( "@photoFileName", is_fileName );

        oleDbCommand1.ExecuteNonQuery();
        oleDbCommand1.Dispose();

        // 현재 최대 noteno 를 구합니다
        ls_str = " select ";
        ls_str += "	    max (notePhotoNo) ";
        ls_str += " from ";
        ls_str += "	    notePhotoTable ";

        oleDbCommand1 = new System.Data.OleDb.OleDbCommand ( ls_str, oleDbConnection1 );
        // The new key is read as the largest key right after the insert, on the same open
        // connection.
        ii_notePhotoNo = Convert.ToInt32 ( oleDbCommand1.ExecuteScalar().ToString() );
        oleDbCommand1.Dispose();

        ib_new = true;
      }
      else
      {
        // 보정의 경우
        ls_str = " update ";
        ls_str += "		    notePhotoTable ";
        ls_str += "	set ";
        ls_str += "		    photoTitle = @photoTitle, ";
        ls_str += "		    photoMemo = @photoMemo, ";
        ls_str += "		    photoFileName = @photoFileName ";
        ls_str += "	where ";
        ls_str += "		    notePhotoNo = @notePhotoNo ";

        oleDbCommand1 = new System.Data.OleDb.OleDbCommand ( ls_str, oleDbConnection1 );

        if ( textBoxTitle.Text.Trim() == "" )
          oleDbCommand1.Parameters.Add ( "@photoTitle", " " );
        else
          oleDbCommand1.Parameters.Add ( "@photoTitle", textBoxTitle.Text );

        if ( textBoxMemo.Text.Trim() == "" )
          oleDbCommand1.Parameters.Add ( "@photoMemo", " " );
        else
          oleDbCommand1.Parameters.Add ( "@photoMemo", textBoxMemo.Text );

        oleDbCommand1.Parameters.Add ( "@photoFileName", is_fileName );

        // The key is added last because @notePhotoNo is the last placeholder.
        oleDbCommand1.Parameters.Add ( "@notePhotoNo", ii_notePhotoNo );
        oleDbCommand1.ExecuteNonQuery();
        oleDbCommand1.Dispose();
      }

      oleDbConnection1.Close();

      // Runs only when the diary box is ticked; the note row has already been saved.
      if ( this.checkBoxDiary.Checked )
      {
        // 유리트 다이어리에 등록합니다
        saveDiary();
      }

      MessageBox.Show ( "저장하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning );

      // The reload reopens the connection, and a missing photo file gives the same warning as on
      // Load.
      loadPhoto();
    }

    /*
     *  유리트 다이어리에 등록합니다
     */
    private void saveDiary()
    {
      // Builds the diary text in richTextBox1 as the resized photo, centred and followed by blank
      // lines, then the memo. It then inserts or replaces the diary row for is_date in the second
      // database.
      string ls_sql = "";
      string ls_time = "";
      string is_temp = "";
      int    ii_cnt = 0;
      bool   lb_new = true;
      double ld_weather = 0;

      // 현재 텍스트
      richTextBox1.Text = "";
      richTextBox1.Rtf  = "";

      // 크기 계산
      int li_height = 0;
      int li_width  = 0;
      // 262 is the width of the target box; the height is computed from the aspect ratio.
      int li_maxHeight = 262;
      int li_maxWidth  = 262;
      double ld_tmp;

      // 이미지 크기 조절
      string ls_path = System.Windows.Forms.Application.StartupPath;
      Bitmap newResizeImageA = new Bitmap ( Image.FromFile ( ls_path + "\\photo\\" + is_fileName ) );
      Image nimgOrg = Image.FromFile ( ls_path + "\\photo\\" + is_fileName );

      li_width = nimgOrg.Size.Width;
      li_height = nimgOrg.Size.Height;
      int temp = li_maxWidth;

      // 가로 세로 계산
      li_maxWidth  = temp;
      // For 800x600: 600 × 262 / 800 = 196.5, which Convert.ToInt32 rounds to even, giving 196.
      // The result is a 262-wide by 196-high canvas.
      ld_tmp   = Convert.ToDouble(li_height) * Convert.ToDouble(li_maxWidth) / Convert.ToDouble(li_width);
      li_maxHeight  = Convert.ToInt32(ld_tmp);

      // For a portrait 600x800, the height comes out as 349, which exceeds 262. The height is then
      // capped at 262 and the width becomes 262 × 262 / 349 ≈ 196.7, rounded to 197.
      if ( li_maxHeight > li_maxWidth )
      {
        li_width = li_maxHeight;
        li_height = li_maxWidth;
        li_maxHeight = li_maxWidth;

        ld_tmp = Convert.ToDouble(li_height) * Convert.ToDouble(li_maxWidth) / Convert.ToDouble(li_width);
        li_maxWidth = Convert.ToInt32(ld_tmp);
      }

      // getResizePhoto takes the height before the width.
      Bitmap newResizeImage = getResizePhoto ( newResizeImageA, li_maxHeight, li_maxWidth );

      // 이미지를 붙여넣습니다
      System.Windows.Forms.Clipboard.SetDataObject ( newResizeImage );
      richTextBox1.Paste();
      nimgOrg.Dispose();
      // 가운데 정렬해서 줄을 바꿉니다
      System.Windows.Forms.HorizontalAlignment hAlign = richTextBox1.SelectionAlignment;
      richTextBox1.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Center;
      richTextBox1.AppendText ( "\n\n" );
      // 원래 정렬로 돌아갑니다
      richTextBox1.SelectionAlignment = hAlign;

      // 메모를 덧붙입니다
      richTextBox1.AppendText ( textBoxMemo.Text );

      // 다이어리 내용을 저장합니다
      if ( oleDbConnection2.State == ConnectionState.Closed )  oleDbConnection2.Open();

      // 해당 일자의 등록여부를 체크합니다
      ls_sql = " select ";
      ls_sql += "		    count(*) ";
      ls_sql += " from ";
      ls_sql += "		    diary ";
      ls_sql += "	where ";
      // A count above 0 means a diary row already exists for this date, and it will be replaced.
      ls_sql += "		    diaryDate = @diaryDate";

      oleDbCommand1 = new System.Data.OleDb.OleDbCommand ( ls_sql, oleDbConnection2 );
      oleDbCommand1.Parameters.Add ( "@diaryDate", is_date );

      try
      {
        // If the count query throws, its message is shown and lb_new stays true, so an insert is
        // tried.
        if ( Convert.ToInt32 ( oleDbCommand1.ExecuteScalar().ToString() ) > 0 ) lb_new = false;
      }
      catch (System.Exception e1)
      {
        MessageBox.Show ( e1.Message );
      }
      oleDbCommand1.Dispose();

      // 신규등록인 경우
      if ( lb_new )
      {
        // 몇시에 등록했는지
        ls_time = System.DateTime.Now.Year.ToString();
        if ( System.DateTime.Now.Month < 10 )
          ls_time += "0" + System.DateTime.Now.Month.ToString();
        else
          ls_time += System.DateTime.Now.Month.ToString();

        if ( System.DateTime.Now.Day < 10 )
          ls_time += "0" + System.DateTime.Now.Day.ToString();
        else
          ls_time += System.DateTime.Now.Day.ToString();

        // Converts the hour to a 12-hour value: hour 0 or 12 gives 0, hour 9 gives 9, hour 13
        // gives 1, and hour 23 gives 11.
        ii_cnt = System.DateTime.Now.Hour - 12;
        if ( ii_cnt < 0 ) ii_cnt += 12;
        // Values up to 9 get a space and a zero in front, as " 09", while 10 and 11 are used as
        // they are.
        if ( ii_cnt > 9 ) is_temp = ii_cnt.ToString();
        else              is_temp = " 0" + ii_cnt.ToString();


        // 신규등록인 경우 insert 합니다
        ls_sql  = "insert into diary ";
        ls_sql += " (diaryDate, diaryText, diaryTextRtf, diaryWeather, diaryEmotion, diaryTime, diaryWeek, diaryHour, diaryMonth)";
        ls_sql += " values ";
        ls_sql += " (@diaryDate, @diaryText, @diaryTextRtf, @diaryWeather, @diaryEmotion, @diaryTime, @diaryWeek, @diaryHour, @diaryMonth)";

        oleDbCommand1 = new System.Data.OleDb.OleDbCommand ( ls_sql, oleDbConnection2 );

        // Parameters bind by position, so this order must match the column list of the insert.
        oleDbCommand1.Parameters.Add ( "@diaryDate", is_date );

        if ( richTextBox1.Text.Trim() == "" )
          oleDbCommand1.Parameters.Add ( "@diaryText", " " );
        else
          oleDbCommand1.Parameters.Add ( "@diaryText", richTextBox1.Text );

        if ( richTextBox1.Rtf.Trim() == "" )
          oleDbCommand1.Parameters.Add ( "@diaryTextRtf", " " );
        else
          oleDbCommand1.Parameters.Add ( "@diaryTextRtf", richTextBox1.Rtf );

        // Weather and emotion are both stored as 0.
        oleDbCommand1.Parameters.Add ( "@diaryWeather", ld_weather );
        oleDbCommand1.Parameters.Add ( "@diaryEmotion", ld_weather );
        oleDbCommand1.Parameters.Add ( "@diaryTime", ls_time );

        DateTime ldt_chk = new DateTime(Convert.ToInt32(is_date.Substring(0, 4)), Convert.ToInt32(is_date.Substring(4, 2)), Convert.ToInt32(is_date.Substring(6, 2)));
        oleDbCommand1.Parameters.Add ( "@diaryWeek", getWeekKor(ldt_chk.DayOfWeek.ToString()) );

        oleDbCommand1.Parameters.Add ( "@diaryHour", is_temp );
        // The value is Substring(4, 2) of the date string, which is the month.
        oleDbCommand1.Parameters.Add ( "@diaryMonth", Convert.ToInt32(is_date.Substring(4, 2)) );
      }
      else
      {
        // 수정등록인 경우 update 합니다
        ls_sql =  "update diary ";
        ls_sql += "set ";
        ls_sql += "		diaryText = @diaryText, ";
        ls_sql += "     diaryTextRtf = @diaryTextRtf, ";
        ls_sql += "     diaryWeather = @diaryWeather, ";
        ls_sql += "     diaryEmotion = @diaryEmotion ";
        ls_sql += "where ";
        ls_sql += "		diaryDate = @diaryDate";

        oleDbCommand1 = new System.Data.OleDb.OleDbCommand ( ls_sql, oleDbConnection2 );

        if ( richTextBox1.Text.Trim() == "" )
          oleDbCommand1.Parameters.Add ( "@diaryText", " " );
        else
          oleDbCommand1.Parameters.Add ( "@diaryText", richTextBox1.Text );

        if ( richTextBox1.Rtf.Trim() == "" )
          oleDbCommand1.Parameters.Add ( "@diaryTextRtf", " " );
        else
          oleDbCommand1.Parameters.Add ( "@diaryTextRtf", richTextBox1.Rtf );

        oleDbCommand1.Parameters.Add ( "@diaryWeather", ld_weather );
        oleDbCommand1.Parameters.Add ( "@diaryEmotion", ld_weather );

        // @diaryDate is added last to match its place in the WHERE clause.
        oleDbCommand1.Parameters.Add ( "@diaryDate", is_date );
      }

      try
      {
        // If the insert or update fails, its message is shown and the method continues, closing
        // the connection.
        oleDbCommand1.ExecuteNonQuery();
      }
      catch ( System.Exception e  )
      {
        MessageBox.Show ( e.Message );
      }
      oleDbCommand1.Dispose();

      // 데이터 커넥션
      oleDbConnection2.Close();
    }

    /*
     * 요일을 한글로 바꾼다
     */
    private string getWeekKor ( string as_str )
    {
      // DayOfWeek.ToString gives the English enum name whatever the culture. Any other input
      // returns an empty string.
      switch ( as_str )
      {
          case "Sunday"    : return "일";
          case "Monday"    : return "월";
          case "Tuesday"   : return "화";
          case "Wednesday" : return "수";
          case "Thursday"  : return "목";
          case "Friday"    : return "금";
          case "Saturday"  : return "토";
          default          : break;
      }
      return "";
    }

    private void pictureBoxBg_Click(object sender, System.EventArgs e)
    {

    }

    private void textBoxMemo_Enter(object sender, System.EventArgs e)
    {
      // Clears the memo only while it still holds the exact prompt text, so the user's own text is
      // kept.
      if ( textBoxMemo.Text == "메모를 입력해주십시오" )
        textBoxMemo.Text = "";
    }

    private void labelCheckBox_Click(object sender, System.EventArgs e)
    {
      // Lets the explanatory label next to the check box toggle it as well.
      if ( checkBoxDiary.Checked )
        checkBoxDiary.Checked = false;
      else
        checkBoxDiary.Checked = true;
    }

    private void labelClose_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// Runs on every close, including the one that follows a delete.
    /// </summary>
    private void FormNotePhoto_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // 현재 드라이브가 어느건지 체크
      string ls_path = System.Windows.Forms.Application.StartupPath;
      string ls_drive = ls_path.Substring ( 0, 1 );
      // Removes the temporary upload folder that labelBBS_Click created at the drive root, along
      // with its contents.
      if ( Directory.Exists ( ls_drive + ":\\LanrerelPhotoTmp" ))
        Directory.Delete ( ls_drive + ":\\LanrerelPhotoTmp", true );
      // 이미지를 사용했으면 해제해줍니다
      Image limg_old = pictureBoxPhoto.Image;
      pictureBoxPhoto.Image = null;
      if ( limg_old != null ) limg_old.Dispose();
    }

    private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {

    }

    private void timer1_Tick(object sender, System.EventArgs e)
    {
      // 타이머 작동에 의해 프로그래스바를 PERFORM 합니다
      progressBar1.PerformStep();
    }

    /*
     * 지울 파일명을 구한다
     */
    public string getDelFile()
    {
      // The value is empty unless a saved note was deleted in this form.
      return is_delFile;
    }

    private void FormNotePhoto_Closed(object sender, System.EventArgs e)
    {
    }



  }
}
