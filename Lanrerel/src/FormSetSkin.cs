/*
 * Manages picture skins kept in skinTable of a Jet database and a skin folder beside the
 * executable, and saves which skin the program starts with plus four display flags in skinSetup.
 * On load it builds two parallel 12-slot lists of thumbnails and captions, reads the combo entries
 * and settings, then fills the first page of thumbnails. Clicking a thumbnail loads that skin into
 * the editor state (is_selectedSkin, is_selectedFile, ib_newSkin), which saveSkin then inserts or
 * updates while copying a newly picked image into the skin folder as skin_N.ext. The delete button
 * removes the row and resets the start skin if needed. Most database methods open the shared
 * connection only when it is closed and close it when done, and each builds a fresh oleDbCommand1.
 * The settings save writes skinSetup and sets the flag returned by getApplied.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Image = Lanrerel.ImageFile;

namespace Lanrerel
{
	/// <summary>
	/// FormSetSkin에 대한 요약 설명입니다.
	/// </summary>
	public class FormSetSkin : System.Windows.Forms.Form
	{
		/// <summary>
		/// Full-size background covering the whole client area; its mouse handlers drag the
		/// borderless form.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBoxSetUpSave;
		private System.Windows.Forms.PictureBox pictureBoxSkinSave;
		private System.Windows.Forms.PictureBox pictureBoxPreviousPage;
		private System.Windows.Forms.PictureBox pictureBoxNowSkin;
		private System.Windows.Forms.TextBox textBoxSkinTitle;
		private System.Windows.Forms.PictureBox pictureBoxSkinDelete;
		private System.Windows.Forms.PictureBox pictureBoxSkinNew;
		private System.Windows.Forms.PictureBox pictureBoxNextPage;
		/// <summary>
		/// Twelve thumbnail slots: 1 to 4 on the top row, 5 to 8 in the middle, 9 to 12 at the
		/// bottom. FormSetSkin_Load adds them to ial_skinImage in that order, so slot N is list
		/// index N-1.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBoxSkin1;
		private System.Windows.Forms.PictureBox pictureBoxSkin5;
		private System.Windows.Forms.PictureBox pictureBoxSkin9;
		private System.Windows.Forms.PictureBox pictureBoxSkin2;
		private System.Windows.Forms.PictureBox pictureBoxSkin3;
		private System.Windows.Forms.PictureBox pictureBoxSkin4;
		private System.Windows.Forms.PictureBox pictureBoxSkin6;
		private System.Windows.Forms.PictureBox pictureBoxSkin7;
		private System.Windows.Forms.PictureBox pictureBoxSkin8;
		private System.Windows.Forms.PictureBox pictureBoxSkin10;
		private System.Windows.Forms.PictureBox pictureBoxSkin11;
		private System.Windows.Forms.PictureBox pictureBoxSkin12;
		/// <summary>
		/// Captions under the thumbnails, kept in ial_skinText in the same index order; an empty
		/// caption marks an unused slot and makes that slot's click handler return at once.
		/// </summary>
		private System.Windows.Forms.Label labelSkin1;
		private System.Windows.Forms.Label labelSkin5;
		private System.Windows.Forms.Label labelSkin9;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.Label labelSkin2;
		private System.Windows.Forms.Label labelSkin4;
		private System.Windows.Forms.Label labelSkin6;
		private System.Windows.Forms.Label labelSkin7;
		private System.Windows.Forms.Label labelSkin8;
		private System.Windows.Forms.Label labelSkin10;
		private System.Windows.Forms.Label labelSkin11;
		private System.Windows.Forms.Label labelSkin12;
		/// <summary>
		/// The three hide boxes are stored inverted: checked writes 'N' to the matching show
		/// column. They start hidden, but their values still round-trip through loadSetup and the
		/// settings save.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxHideMenu;
		private System.Windows.Forms.CheckBox checkBoxHideMemo;
		private System.Windows.Forms.CheckBox checkBoxHidePhoto;
		private System.Windows.Forms.CheckBox checkBoxShowStatus;
		/// <summary>
		/// Entry 0 is the built-in default added by loadComboBox and later entries are skinTable
		/// names in reader order; the settings save maps index 0 to startSkin 0.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxSelectedSkin;
		private System.Windows.Forms.PictureBox pictureBoxClose;
		/// <summary>
		/// Shared by every database method; the constructor sets its connection string.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Replaced by a new command for each statement and disposed after it, so it carries
		/// nothing between calls.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Cursor offset inside pictureBox1 captured on mouse down and used while dragging.
		/// </summary>
		private System.Drawing.Point ipt_mousePoint;
		/// <summary>
		/// True makes saveSkin insert a new row; false makes it update the row named by
		/// is_selectedSkin.
		/// </summary>
		private bool ib_newSkin=true;
		/// <summary>
		/// 1-based page of thumbnails shown; the page buttons change it, and loadSkinPage hides
		/// them at the first and last page.
		/// </summary>
		private int ii_page=1;
		/// <summary>
		/// Row count from the last loadSkinPage count query, or 0 when that query fails.
		/// </summary>
		private int ii_totalCount=1;
		/// <summary>
		/// Name of the skin loaded into the editor and the key for update and delete; empty while a
		/// new skin is being entered.
		/// </summary>
		private string is_selectedSkin="";
		/// <summary>
		/// Either a full path picked in the file dialog or the bare stored file name read for a
		/// clicked thumbnail; saveSkin tells them apart by whether a path separator is present.
		/// </summary>
		private string is_selectedFile="";
		/// <summary>
		/// Thumbnail boxes in slot order, filled in FormSetSkin_Load before loadSkinPage first
		/// indexes them.
		/// </summary>
		private ArrayList ial_skinImage;
		/// <summary>
		/// Caption labels in the same slot order as ial_skinImage.
		/// </summary>
		private ArrayList ial_skinText;
		/// <summary>
		/// Rows skipped before slot 0; wherever it is set it equals (ii_page - 1) * 12, so page 3
		/// skips 24 rows. Its default 0 matches page 1.
		/// </summary>
		private int ii_skinNowIndex;
		/// <summary>
		/// Set once the settings save has run; returned by getApplied.
		/// </summary>
		private bool ib_applied;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Filtered to jpg, gif, bmp and png files; shared by the new-skin and preview handlers.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label labelSkin3;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// InitializeComponent must run first because it creates oleDbConnection1, whose connection
		/// string is assigned afterwards.
		/// </summary>
		public FormSetSkin()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			string is_path = Application.StartupPath;
			// The database file lanrerelSkin.mdb is expected in the executable's folder, opened
			// through Jet 4.0 with shared access.
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + is_path + "\\lanrerelSkin.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=1";
		}

		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns toolTip1, so disposing the container releases the tooltip; the base
			// call then disposes the form and its child controls.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSetSkin));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBoxSetUpSave = new System.Windows.Forms.PictureBox();
			this.pictureBoxSkinSave = new System.Windows.Forms.PictureBox();
			this.pictureBoxPreviousPage = new System.Windows.Forms.PictureBox();
			this.pictureBoxNowSkin = new System.Windows.Forms.PictureBox();
			this.textBoxSkinTitle = new System.Windows.Forms.TextBox();
			this.pictureBoxSkinDelete = new System.Windows.Forms.PictureBox();
			this.pictureBoxSkinNew = new System.Windows.Forms.PictureBox();
			this.pictureBoxNextPage = new System.Windows.Forms.PictureBox();
			this.pictureBoxSkin1 = new System.Windows.Forms.PictureBox();
			this.pictureBoxSkin5 = new System.Windows.Forms.PictureBox();
			this.pictureBoxSkin9 = new System.Windows.Forms.PictureBox();
			this.pictureBoxSkin2 = new System.Windows.Forms.PictureBox();
			this.pictureBoxSkin3 = new System.Windows.Forms.PictureBox();
			this.pictureBoxSkin4 = new System.Windows.Forms.PictureBox();
			this.pictureBoxSkin6 = new System.Windows.Forms.PictureBox();
			this.pictureBoxSkin7 = new System.Windows.Forms.PictureBox();
			this.pictureBoxSkin8 = new System.Windows.Forms.PictureBox();
			this.pictureBoxSkin10 = new System.Windows.Forms.PictureBox();
			this.pictureBoxSkin11 = new System.Windows.Forms.PictureBox();
			this.pictureBoxSkin12 = new System.Windows.Forms.PictureBox();
			this.labelSkin1 = new System.Windows.Forms.Label();
			this.labelSkin5 = new System.Windows.Forms.Label();
			this.labelSkin9 = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.labelSkin2 = new System.Windows.Forms.Label();
			this.labelSkin3 = new System.Windows.Forms.Label();
			this.labelSkin4 = new System.Windows.Forms.Label();
			this.labelSkin6 = new System.Windows.Forms.Label();
			this.labelSkin7 = new System.Windows.Forms.Label();
			this.labelSkin8 = new System.Windows.Forms.Label();
			this.labelSkin10 = new System.Windows.Forms.Label();
			this.labelSkin11 = new System.Windows.Forms.Label();
			this.labelSkin12 = new System.Windows.Forms.Label();
			this.checkBoxHideMenu = new System.Windows.Forms.CheckBox();
			this.checkBoxHideMemo = new System.Windows.Forms.CheckBox();
			this.checkBoxHidePhoto = new System.Windows.Forms.CheckBox();
			this.checkBoxShowStatus = new System.Windows.Forms.CheckBox();
			this.comboBoxSelectedSkin = new System.Windows.Forms.ComboBox();
			this.pictureBoxClose = new System.Windows.Forms.PictureBox();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(834, 456);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
			// 
			// pictureBoxSetUpSave
			// 
			this.pictureBoxSetUpSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxSetUpSave.BackgroundImage")));
			this.pictureBoxSetUpSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSetUpSave.Location = new System.Drawing.Point(203, 20);
			this.pictureBoxSetUpSave.Name = "pictureBoxSetUpSave";
			this.pictureBoxSetUpSave.Size = new System.Drawing.Size(59, 31);
			this.pictureBoxSetUpSave.TabIndex = 1;
			this.pictureBoxSetUpSave.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSetUpSave, "환경 설정을 변경후 꼭 저장 버튼을 클릭해주십시오");
			this.pictureBoxSetUpSave.Click += new System.EventHandler(this.pictureBoxSetUpSave_Click);
			// 
			// pictureBoxSkinSave
			// 
			this.pictureBoxSkinSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxSkinSave.BackgroundImage")));
			this.pictureBoxSkinSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSkinSave.Location = new System.Drawing.Point(135, 351);
			this.pictureBoxSkinSave.Name = "pictureBoxSkinSave";
			this.pictureBoxSkinSave.Size = new System.Drawing.Size(59, 31);
			this.pictureBoxSkinSave.TabIndex = 2;
			this.pictureBoxSkinSave.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSkinSave, "설정하신 스킨을 저장합니다");
			this.pictureBoxSkinSave.Click += new System.EventHandler(this.pictureBoxSkinSave_Click);
			// 
			// pictureBoxPreviousPage
			// 
			this.pictureBoxPreviousPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxPreviousPage.BackgroundImage")));
			this.pictureBoxPreviousPage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxPreviousPage.Location = new System.Drawing.Point(570, 400);
			this.pictureBoxPreviousPage.Name = "pictureBoxPreviousPage";
			this.pictureBoxPreviousPage.Size = new System.Drawing.Size(106, 35);
			this.pictureBoxPreviousPage.TabIndex = 3;
			this.pictureBoxPreviousPage.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxPreviousPage, "이전 페이지를 읽습니다");
			this.pictureBoxPreviousPage.Click += new System.EventHandler(this.pictureBoxPreviousPage_Click);
			// 
			// pictureBoxNowSkin
			// 
			this.pictureBoxNowSkin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxNowSkin.BackgroundImage")));
			this.pictureBoxNowSkin.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxNowSkin.Location = new System.Drawing.Point(22, 278);
			this.pictureBoxNowSkin.Name = "pictureBoxNowSkin";
			this.pictureBoxNowSkin.Size = new System.Drawing.Size(102, 70);
			this.pictureBoxNowSkin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxNowSkin.TabIndex = 4;
			this.pictureBoxNowSkin.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxNowSkin, "스킨 이미지를 등록해주십시오");
			this.pictureBoxNowSkin.Click += new System.EventHandler(this.pictureBoxNowSkin_Click);
			// 
			// textBoxSkinTitle
			// 
			this.textBoxSkinTitle.Location = new System.Drawing.Point(24, 358);
			this.textBoxSkinTitle.Name = "textBoxSkinTitle";
			this.textBoxSkinTitle.TabIndex = 5;
			this.textBoxSkinTitle.Text = "";
			this.toolTip1.SetToolTip(this.textBoxSkinTitle, "스킨 이름을 입력해주십시오");
			// 
			// pictureBoxSkinDelete
			// 
			this.pictureBoxSkinDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxSkinDelete.BackgroundImage")));
			this.pictureBoxSkinDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSkinDelete.Location = new System.Drawing.Point(135, 315);
			this.pictureBoxSkinDelete.Name = "pictureBoxSkinDelete";
			this.pictureBoxSkinDelete.Size = new System.Drawing.Size(131, 31);
			this.pictureBoxSkinDelete.TabIndex = 6;
			this.pictureBoxSkinDelete.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSkinDelete, "왼쪽에 선택된 스킨을 삭제합니다");
			this.pictureBoxSkinDelete.Click += new System.EventHandler(this.pictureBoxSkinDelete_Click);
			// 
			// pictureBoxSkinNew
			// 
			this.pictureBoxSkinNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxSkinNew.BackgroundImage")));
			this.pictureBoxSkinNew.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSkinNew.Location = new System.Drawing.Point(138, 289);
			this.pictureBoxSkinNew.Name = "pictureBoxSkinNew";
			this.pictureBoxSkinNew.Size = new System.Drawing.Size(115, 31);
			this.pictureBoxSkinNew.TabIndex = 7;
			this.pictureBoxSkinNew.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSkinNew, "새 스킨을 등록하기 위해 입력란을 초기화합니다");
			this.pictureBoxSkinNew.Click += new System.EventHandler(this.pictureBoxSkinNew_Click);
			// 
			// pictureBoxNextPage
			// 
			this.pictureBoxNextPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxNextPage.BackgroundImage")));
			this.pictureBoxNextPage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxNextPage.Location = new System.Drawing.Point(694, 403);
			this.pictureBoxNextPage.Name = "pictureBoxNextPage";
			this.pictureBoxNextPage.Size = new System.Drawing.Size(105, 23);
			this.pictureBoxNextPage.TabIndex = 8;
			this.pictureBoxNextPage.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxNextPage, "다음 페이지를 읽습니다");
			this.pictureBoxNextPage.Click += new System.EventHandler(this.pictureBoxNextPage_Click);
			// 
			// pictureBoxSkin1
			// 
			this.pictureBoxSkin1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSkin1.Location = new System.Drawing.Point(320, 32);
			this.pictureBoxSkin1.Name = "pictureBoxSkin1";
			this.pictureBoxSkin1.Size = new System.Drawing.Size(102, 70);
			this.pictureBoxSkin1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxSkin1.TabIndex = 9;
			this.pictureBoxSkin1.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSkin1, "스킨을 선택후 \'유리트 스킨 환경 설정\' 에서 \'저장\' 버튼을 누르셔야 적용이 됩니다");
			this.pictureBoxSkin1.Click += new System.EventHandler(this.pictureBoxSkin1_Click);
			// 
			// pictureBoxSkin5
			// 
			this.pictureBoxSkin5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSkin5.Location = new System.Drawing.Point(320, 156);
			this.pictureBoxSkin5.Name = "pictureBoxSkin5";
			this.pictureBoxSkin5.Size = new System.Drawing.Size(102, 70);
			this.pictureBoxSkin5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxSkin5.TabIndex = 10;
			this.pictureBoxSkin5.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSkin5, "스킨을 선택후 저장 버튼을 누르셔야 적용이 됩니다");
			this.pictureBoxSkin5.Click += new System.EventHandler(this.pictureBoxSkin5_Click);
			// 
			// pictureBoxSkin9
			// 
			this.pictureBoxSkin9.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSkin9.Location = new System.Drawing.Point(320, 277);
			this.pictureBoxSkin9.Name = "pictureBoxSkin9";
			this.pictureBoxSkin9.Size = new System.Drawing.Size(102, 70);
			this.pictureBoxSkin9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxSkin9.TabIndex = 11;
			this.pictureBoxSkin9.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSkin9, "스킨을 선택후 저장 버튼을 누르셔야 적용이 됩니다");
			this.pictureBoxSkin9.Click += new System.EventHandler(this.pictureBoxSkin9_Click);
			// 
			// pictureBoxSkin2
			// 
			this.pictureBoxSkin2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSkin2.Location = new System.Drawing.Point(447, 32);
			this.pictureBoxSkin2.Name = "pictureBoxSkin2";
			this.pictureBoxSkin2.Size = new System.Drawing.Size(102, 70);
			this.pictureBoxSkin2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxSkin2.TabIndex = 12;
			this.pictureBoxSkin2.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSkin2, "스킨을 선택후 저장 버튼을 누르셔야 적용이 됩니다");
			this.pictureBoxSkin2.Click += new System.EventHandler(this.pictureBoxSkin2_Click);
			// 
			// pictureBoxSkin3
			// 
			this.pictureBoxSkin3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSkin3.Location = new System.Drawing.Point(574, 32);
			this.pictureBoxSkin3.Name = "pictureBoxSkin3";
			this.pictureBoxSkin3.Size = new System.Drawing.Size(102, 70);
			this.pictureBoxSkin3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxSkin3.TabIndex = 13;
			this.pictureBoxSkin3.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSkin3, "스킨을 선택후 저장 버튼을 누르셔야 적용이 됩니다");
			this.pictureBoxSkin3.Click += new System.EventHandler(this.pictureBoxSkin3_Click);
			// 
			// pictureBoxSkin4
			// 
			this.pictureBoxSkin4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSkin4.Location = new System.Drawing.Point(701, 32);
			this.pictureBoxSkin4.Name = "pictureBoxSkin4";
			this.pictureBoxSkin4.Size = new System.Drawing.Size(102, 70);
			this.pictureBoxSkin4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxSkin4.TabIndex = 14;
			this.pictureBoxSkin4.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSkin4, "스킨을 선택후 저장 버튼을 누르셔야 적용이 됩니다");
			this.pictureBoxSkin4.Click += new System.EventHandler(this.pictureBoxSkin4_Click);
			// 
			// pictureBoxSkin6
			// 
			this.pictureBoxSkin6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSkin6.Location = new System.Drawing.Point(447, 156);
			this.pictureBoxSkin6.Name = "pictureBoxSkin6";
			this.pictureBoxSkin6.Size = new System.Drawing.Size(102, 70);
			this.pictureBoxSkin6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxSkin6.TabIndex = 15;
			this.pictureBoxSkin6.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSkin6, "스킨을 선택후 저장 버튼을 누르셔야 적용이 됩니다");
			this.pictureBoxSkin6.Click += new System.EventHandler(this.pictureBoxSkin6_Click);
			// 
			// pictureBoxSkin7
			// 
			this.pictureBoxSkin7.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSkin7.Location = new System.Drawing.Point(574, 156);
			this.pictureBoxSkin7.Name = "pictureBoxSkin7";
			this.pictureBoxSkin7.Size = new System.Drawing.Size(102, 70);
			this.pictureBoxSkin7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxSkin7.TabIndex = 16;
			this.pictureBoxSkin7.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSkin7, "스킨을 선택후 저장 버튼을 누르셔야 적용이 됩니다");
			this.pictureBoxSkin7.Click += new System.EventHandler(this.pictureBoxSkin7_Click);
			// 
			// pictureBoxSkin8
			// 
			this.pictureBoxSkin8.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSkin8.Location = new System.Drawing.Point(701, 156);
			this.pictureBoxSkin8.Name = "pictureBoxSkin8";
			this.pictureBoxSkin8.Size = new System.Drawing.Size(102, 70);
			this.pictureBoxSkin8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxSkin8.TabIndex = 17;
			this.pictureBoxSkin8.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSkin8, "스킨을 선택후 저장 버튼을 누르셔야 적용이 됩니다");
			this.pictureBoxSkin8.Click += new System.EventHandler(this.pictureBoxSkin8_Click);
			// 
			// pictureBoxSkin10
			// 
			this.pictureBoxSkin10.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSkin10.Location = new System.Drawing.Point(447, 277);
			this.pictureBoxSkin10.Name = "pictureBoxSkin10";
			this.pictureBoxSkin10.Size = new System.Drawing.Size(102, 70);
			this.pictureBoxSkin10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxSkin10.TabIndex = 18;
			this.pictureBoxSkin10.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSkin10, "스킨을 선택후 저장 버튼을 누르셔야 적용이 됩니다");
			this.pictureBoxSkin10.Click += new System.EventHandler(this.pictureBoxSkin10_Click);
			// 
			// pictureBoxSkin11
			// 
			this.pictureBoxSkin11.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSkin11.Location = new System.Drawing.Point(574, 277);
			this.pictureBoxSkin11.Name = "pictureBoxSkin11";
			this.pictureBoxSkin11.Size = new System.Drawing.Size(102, 70);
			this.pictureBoxSkin11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxSkin11.TabIndex = 19;
			this.pictureBoxSkin11.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSkin11, "스킨을 선택후 저장 버튼을 누르셔야 적용이 됩니다");
			this.pictureBoxSkin11.Click += new System.EventHandler(this.pictureBoxSkin11_Click);
			// 
			// pictureBoxSkin12
			// 
			this.pictureBoxSkin12.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxSkin12.Location = new System.Drawing.Point(701, 277);
			this.pictureBoxSkin12.Name = "pictureBoxSkin12";
			this.pictureBoxSkin12.Size = new System.Drawing.Size(102, 70);
			this.pictureBoxSkin12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxSkin12.TabIndex = 20;
			this.pictureBoxSkin12.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxSkin12, "스킨을 선택후 저장 버튼을 누르셔야 적용이 됩니다");
			this.pictureBoxSkin12.Click += new System.EventHandler(this.pictureBoxSkin12_Click);
			// 
			// labelSkin1
			// 
			this.labelSkin1.BackColor = System.Drawing.Color.White;
			this.labelSkin1.Location = new System.Drawing.Point(320, 110);
			this.labelSkin1.Name = "labelSkin1";
			this.labelSkin1.Size = new System.Drawing.Size(100, 25);
			this.labelSkin1.TabIndex = 21;
			// 
			// labelSkin5
			// 
			this.labelSkin5.BackColor = System.Drawing.Color.White;
			this.labelSkin5.Location = new System.Drawing.Point(320, 235);
			this.labelSkin5.Name = "labelSkin5";
			this.labelSkin5.Size = new System.Drawing.Size(100, 25);
			this.labelSkin5.TabIndex = 22;
			// 
			// labelSkin9
			// 
			this.labelSkin9.BackColor = System.Drawing.Color.White;
			this.labelSkin9.Location = new System.Drawing.Point(320, 359);
			this.labelSkin9.Name = "labelSkin9";
			this.labelSkin9.Size = new System.Drawing.Size(100, 25);
			this.labelSkin9.TabIndex = 23;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Location = new System.Drawing.Point(696, 151);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(102, 70);
			this.pictureBox2.TabIndex = 17;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Location = new System.Drawing.Point(569, 148);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(102, 70);
			this.pictureBox4.TabIndex = 16;
			this.pictureBox4.TabStop = false;
			// 
			// pictureBox5
			// 
			this.pictureBox5.Location = new System.Drawing.Point(442, 156);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(102, 70);
			this.pictureBox5.TabIndex = 15;
			this.pictureBox5.TabStop = false;
			// 
			// pictureBox6
			// 
			this.pictureBox6.Location = new System.Drawing.Point(315, 152);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(102, 70);
			this.pictureBox6.TabIndex = 10;
			this.pictureBox6.TabStop = false;
			// 
			// labelSkin2
			// 
			this.labelSkin2.BackColor = System.Drawing.Color.White;
			this.labelSkin2.Location = new System.Drawing.Point(447, 110);
			this.labelSkin2.Name = "labelSkin2";
			this.labelSkin2.Size = new System.Drawing.Size(100, 25);
			this.labelSkin2.TabIndex = 24;
			// 
			// labelSkin3
			// 
			this.labelSkin3.BackColor = System.Drawing.Color.White;
			this.labelSkin3.Location = new System.Drawing.Point(574, 110);
			this.labelSkin3.Name = "labelSkin3";
			this.labelSkin3.Size = new System.Drawing.Size(100, 25);
			this.labelSkin3.TabIndex = 25;
			// 
			// labelSkin4
			// 
			this.labelSkin4.BackColor = System.Drawing.Color.White;
			this.labelSkin4.Location = new System.Drawing.Point(701, 110);
			this.labelSkin4.Name = "labelSkin4";
			this.labelSkin4.Size = new System.Drawing.Size(100, 25);
			this.labelSkin4.TabIndex = 26;
			// 
			// labelSkin6
			// 
			this.labelSkin6.BackColor = System.Drawing.Color.White;
			this.labelSkin6.Location = new System.Drawing.Point(447, 235);
			this.labelSkin6.Name = "labelSkin6";
			this.labelSkin6.Size = new System.Drawing.Size(100, 25);
			this.labelSkin6.TabIndex = 27;
			// 
			// labelSkin7
			// 
			this.labelSkin7.BackColor = System.Drawing.Color.White;
			this.labelSkin7.Location = new System.Drawing.Point(574, 235);
			this.labelSkin7.Name = "labelSkin7";
			this.labelSkin7.Size = new System.Drawing.Size(100, 25);
			this.labelSkin7.TabIndex = 28;
			// 
			// labelSkin8
			// 
			this.labelSkin8.BackColor = System.Drawing.Color.White;
			this.labelSkin8.Location = new System.Drawing.Point(701, 235);
			this.labelSkin8.Name = "labelSkin8";
			this.labelSkin8.Size = new System.Drawing.Size(100, 25);
			this.labelSkin8.TabIndex = 29;
			// 
			// labelSkin10
			// 
			this.labelSkin10.BackColor = System.Drawing.Color.White;
			this.labelSkin10.Location = new System.Drawing.Point(447, 359);
			this.labelSkin10.Name = "labelSkin10";
			this.labelSkin10.Size = new System.Drawing.Size(100, 25);
			this.labelSkin10.TabIndex = 30;
			// 
			// labelSkin11
			// 
			this.labelSkin11.BackColor = System.Drawing.Color.White;
			this.labelSkin11.Location = new System.Drawing.Point(574, 359);
			this.labelSkin11.Name = "labelSkin11";
			this.labelSkin11.Size = new System.Drawing.Size(100, 25);
			this.labelSkin11.TabIndex = 31;
			// 
			// labelSkin12
			// 
			this.labelSkin12.BackColor = System.Drawing.Color.White;
			this.labelSkin12.Location = new System.Drawing.Point(701, 359);
			this.labelSkin12.Name = "labelSkin12";
			this.labelSkin12.Size = new System.Drawing.Size(100, 25);
			this.labelSkin12.TabIndex = 32;
			// 
			// checkBoxHideMenu
			// 
			this.checkBoxHideMenu.BackColor = System.Drawing.Color.White;
			this.checkBoxHideMenu.Cursor = System.Windows.Forms.Cursors.Hand;
			this.checkBoxHideMenu.Location = new System.Drawing.Point(404, 414);
			this.checkBoxHideMenu.Name = "checkBoxHideMenu";
			this.checkBoxHideMenu.Size = new System.Drawing.Size(23, 14);
			this.checkBoxHideMenu.TabIndex = 33;
			this.toolTip1.SetToolTip(this.checkBoxHideMenu, "유리트 실행시 [기본스킨] 이 아닐경우 메뉴를 처음부터 숨긴채 시작합니다");
			this.checkBoxHideMenu.Visible = false;
			// 
			// checkBoxHideMemo
			// 
			this.checkBoxHideMemo.BackColor = System.Drawing.Color.White;
			this.checkBoxHideMemo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.checkBoxHideMemo.Location = new System.Drawing.Point(368, 407);
			this.checkBoxHideMemo.Name = "checkBoxHideMemo";
			this.checkBoxHideMemo.Size = new System.Drawing.Size(23, 14);
			this.checkBoxHideMemo.TabIndex = 34;
			this.toolTip1.SetToolTip(this.checkBoxHideMemo, "환경설정에서 입력한 메모를 스킨에서는 숨깁니다");
			this.checkBoxHideMemo.Visible = false;
			// 
			// checkBoxHidePhoto
			// 
			this.checkBoxHidePhoto.BackColor = System.Drawing.Color.White;
			this.checkBoxHidePhoto.Cursor = System.Windows.Forms.Cursors.Hand;
			this.checkBoxHidePhoto.Location = new System.Drawing.Point(341, 410);
			this.checkBoxHidePhoto.Name = "checkBoxHidePhoto";
			this.checkBoxHidePhoto.Size = new System.Drawing.Size(23, 14);
			this.checkBoxHidePhoto.TabIndex = 35;
			this.toolTip1.SetToolTip(this.checkBoxHidePhoto, "환경설정에서 설정한 사진을 스킨에서는 숨깁니다");
			this.checkBoxHidePhoto.Visible = false;
			// 
			// checkBoxShowStatus
			// 
			this.checkBoxShowStatus.BackColor = System.Drawing.Color.White;
			this.checkBoxShowStatus.Cursor = System.Windows.Forms.Cursors.Hand;
			this.checkBoxShowStatus.Location = new System.Drawing.Point(220, 130);
			this.checkBoxShowStatus.Name = "checkBoxShowStatus";
			this.checkBoxShowStatus.Size = new System.Drawing.Size(23, 16);
			this.checkBoxShowStatus.TabIndex = 36;
			this.toolTip1.SetToolTip(this.checkBoxShowStatus, "스킨 모드일때 현황판을 출력합니다");
			// 
			// comboBoxSelectedSkin
			// 
			this.comboBoxSelectedSkin.Location = new System.Drawing.Point(31, 98);
			this.comboBoxSelectedSkin.Name = "comboBoxSelectedSkin";
			this.comboBoxSelectedSkin.Size = new System.Drawing.Size(206, 20);
			this.comboBoxSelectedSkin.TabIndex = 37;
			this.comboBoxSelectedSkin.Text = "[기본 스킨] 메인 현황판";
			this.toolTip1.SetToolTip(this.comboBoxSelectedSkin, "유리트에서 사용하실 스킨을 선택해주십시오");
			// 
			// pictureBoxClose
			// 
			this.pictureBoxClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.BackgroundImage")));
			this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxClose.Location = new System.Drawing.Point(803, 15);
			this.pictureBoxClose.Name = "pictureBoxClose";
			this.pictureBoxClose.Size = new System.Drawing.Size(14, 13);
			this.pictureBoxClose.TabIndex = 38;
			this.pictureBoxClose.TabStop = false;
			this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Jpeg 파일|*.jpg|GIF 파일|*.gif|Bitmap 파일|*.bmp|PNG 파일|*.png";
			// 
			// FormSetSkin
			// 
			this.ClientSize = new System.Drawing.Size(834, 456);
			this.Controls.Add(this.pictureBoxClose);
			this.Controls.Add(this.comboBoxSelectedSkin);
			this.Controls.Add(this.checkBoxShowStatus);
			this.Controls.Add(this.checkBoxHidePhoto);
			this.Controls.Add(this.checkBoxHideMemo);
			this.Controls.Add(this.checkBoxHideMenu);
			this.Controls.Add(this.labelSkin12);
			this.Controls.Add(this.labelSkin11);
			this.Controls.Add(this.labelSkin10);
			this.Controls.Add(this.labelSkin8);
			this.Controls.Add(this.labelSkin7);
			this.Controls.Add(this.labelSkin6);
			this.Controls.Add(this.labelSkin4);
			this.Controls.Add(this.labelSkin3);
			this.Controls.Add(this.labelSkin2);
			this.Controls.Add(this.labelSkin9);
			this.Controls.Add(this.labelSkin5);
			this.Controls.Add(this.labelSkin1);
			this.Controls.Add(this.pictureBoxSkin12);
			this.Controls.Add(this.pictureBoxSkin11);
			this.Controls.Add(this.pictureBoxSkin10);
			this.Controls.Add(this.pictureBoxSkin8);
			this.Controls.Add(this.pictureBoxSkin7);
			this.Controls.Add(this.pictureBoxSkin6);
			this.Controls.Add(this.pictureBoxSkin4);
			this.Controls.Add(this.pictureBoxSkin3);
			this.Controls.Add(this.pictureBoxSkin2);
			this.Controls.Add(this.pictureBoxSkin9);
			this.Controls.Add(this.pictureBoxSkin5);
			this.Controls.Add(this.pictureBoxSkin1);
			this.Controls.Add(this.pictureBoxNextPage);
			this.Controls.Add(this.pictureBoxSkinNew);
			this.Controls.Add(this.pictureBoxSkinDelete);
			this.Controls.Add(this.textBoxSkinTitle);
			this.Controls.Add(this.pictureBoxNowSkin);
			this.Controls.Add(this.pictureBoxPreviousPage);
			this.Controls.Add(this.pictureBoxSkinSave);
			this.Controls.Add(this.pictureBoxSetUpSave);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox4);
			this.Controls.Add(this.pictureBox5);
			this.Controls.Add(this.pictureBox6);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormSetSkin";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.FormSetSkin_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The form has no border, so this small picture is its close button.
		/// </summary>
		private void pictureBoxClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The slot lists must exist before loadSkinPage indexes them, and loadSetup runs before it
		/// so the combo already has its entries when the stored start skin is selected.
		/// </summary>
		private void FormSetSkin_Load(object sender, System.EventArgs e)
		{
			ial_skinImage = new ArrayList();
			ial_skinImage.Add(pictureBoxSkin1);
			ial_skinImage.Add(pictureBoxSkin2);
			ial_skinImage.Add(pictureBoxSkin3);
			ial_skinImage.Add(pictureBoxSkin4);

			ial_skinImage.Add(pictureBoxSkin5);
			ial_skinImage.Add(pictureBoxSkin6);
			ial_skinImage.Add(pictureBoxSkin7);
			ial_skinImage.Add(pictureBoxSkin8);

			ial_skinImage.Add(pictureBoxSkin9);
			ial_skinImage.Add(pictureBoxSkin10);
			ial_skinImage.Add(pictureBoxSkin11);
			ial_skinImage.Add(pictureBoxSkin12);

			ial_skinText = new ArrayList();
			ial_skinText.Add(labelSkin1);
			ial_skinText.Add(labelSkin2);
			ial_skinText.Add(labelSkin3);
			ial_skinText.Add(labelSkin4);

			ial_skinText.Add(labelSkin5);
			ial_skinText.Add(labelSkin6);
			ial_skinText.Add(labelSkin7);
			ial_skinText.Add(labelSkin8);

			ial_skinText.Add(labelSkin9);
			ial_skinText.Add(labelSkin10);
			ial_skinText.Add(labelSkin11);
			ial_skinText.Add(labelSkin12);

			loadSetup();
			loadSkinPage();
		}

		// 콤보박스 데이터를 불러옵니다.
		private void loadComboBox()
		{
			// Rebuilds the combo from skinTable. The connection is opened only if closed, but it
			// is closed at the end either way, so callers cannot expect it to stay open after this
			// call.
			string ls_sql;
			bool lb_open=false;
			
			if (oleDbConnection1.State.ToString() == "Closed")
			{
				lb_open = true;
			}

			if (lb_open) oleDbConnection1.Open();

			ls_sql  = " select ";
			ls_sql += "		skinName ";
			ls_sql += " from ";
			ls_sql += "		skinTable ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader oraReader_load = oleDbCommand1.ExecuteReader();

			// Clearing the items resets SelectedIndex to -1, so a caller that wants to keep its
			// selection must save and restore the index around this call, as saveSkin does.
			comboBoxSelectedSkin.Items.Clear();

			comboBoxSelectedSkin.Items.Add("[기본스킨] 메인 현황판");
			while(oraReader_load.Read()) 
			{
				// GetString requires skinName to be a text column.
				comboBoxSelectedSkin.Items.Add(oraReader_load.GetString(0));
			}
			oraReader_load.Close();
			oleDbCommand1.Dispose();			
			oleDbConnection1.Close();
		}

		// 설정상태를 읽어들입니다
		private void loadSetup()
		{
			string ls_sql="";
			bool lb_open=false;
			// Holds the stored startSkin; it stays 0 when skinSetup has no rows, which selects the
			// default entry.
			int ll_key=0;

			// The combo is filled first because the stored skin is selected by finding its name
			// among the items; loadComboBox closes the connection, so it is reopened below.
			loadComboBox();
			
			if (oleDbConnection1.State.ToString() == "Closed")
			{
				lb_open = true;
			}

			if (lb_open) oleDbConnection1.Open();

			ls_sql  = " select ";
			ls_sql += "		startSkin, statusShow, menuShow, memoShow, photoShow ";
			ls_sql += "	from ";
			ls_sql += "		skinSetup ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader oraReader_load = oleDbCommand1.ExecuteReader();

			// Every row is read and the last one wins. The typed getters need startSkin stored as
			// a 32-bit integer and the four flags as text, or they throw.
			while(oraReader_load.Read()) 
			{
				ll_key = oraReader_load.GetInt32(0);

				if (oraReader_load.GetString(1) == "Y")
				{
					checkBoxShowStatus.Checked = true;
				}
				else
				{
					checkBoxShowStatus.Checked = false;
				}

				// menuShow 'Y' leaves the hide box unchecked and any other value checks it; memo
				// and photo below follow the same inversion.
				if (oraReader_load.GetString(2) == "Y")
				{
					checkBoxHideMenu.Checked = false;
				}
				else
				{
					checkBoxHideMenu.Checked = true;
				}

				if (oraReader_load.GetString(3) == "Y")
				{
					checkBoxHideMemo.Checked = false;
				}
				else
				{
					checkBoxHideMemo.Checked = true;
				}

				if (oraReader_load.GetString(4) == "Y")
				{
					checkBoxHidePhoto.Checked = false;
				}
				else
				{
					checkBoxHidePhoto.Checked = true;
				}
			}
			oraReader_load.Close();
			oleDbCommand1.Dispose();	

			// 0 stands for the built-in default at combo index 0.
			if (ll_key == 0)
			{
				comboBoxSelectedSkin.SelectedIndex = 0;
			}
			else
			{
				ls_sql  = " select ";
				ls_sql += "		skinName ";
				ls_sql += "	from ";
				ls_sql += "		skinTable ";
				ls_sql += "	where ";
				ls_sql += "		skinIndex = " + ll_key;

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				try 
				{
					// ExecuteScalar returns null when no row has that index, and calling ToString
					// on null throws; the catch turns this into an empty name, so the combo
					// selection stays as it is.
					ls_sql = oleDbCommand1.ExecuteScalar().ToString();
				}
				catch(Exception e)
				{
					e.Message.ToString();
					ls_sql = "";
				}
				oleDbCommand1.Dispose();	

				if (ls_sql.Trim() != "")
				{
					// IndexOf returns -1 when the name is not among the items, and assigning -1
					// clears the selection.
					ll_key = comboBoxSelectedSkin.Items.IndexOf(ls_sql);
					comboBoxSelectedSkin.SelectedIndex = ll_key;
				}
			}
			oleDbConnection1.Close();
		}

		private void pictureBoxSetUpSave_Click(object sender, System.EventArgs e)
		{
			string ls_sql="";
			bool lb_open=false;
			int ll_key=0;

			if (oleDbConnection1.State.ToString() == "Closed")
			{
				lb_open = true;
			}

			if (lb_open) oleDbConnection1.Open();

			// Index 0 stores startSkin 0; any other index, including -1 when nothing is selected,
			// looks up the skinIndex for the combo text.
			if (comboBoxSelectedSkin.SelectedIndex == 0)
			{
				ll_key = 0;
			}
			else
			{
				ls_sql  = " select ";
				ls_sql += "		skinIndex ";
				ls_sql += "	from ";
				ls_sql += "		skinTable ";
				ls_sql += "	where ";
				ls_sql += "		skinName = ? ";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				// The lookup uses the combo's Text, so a name typed into the box is matched as
				// well. OleDb binds ? placeholders by position, so the parameter name is only a
				// label.
				oleDbCommand1.Parameters.AddWithValue("@skinName", comboBoxSelectedSkin.Text);

				try
				{
					// A missing name gives null from ExecuteScalar and the parse fails; either way
					// the catch falls back to 0, the default skin.
					ll_key = int.Parse(oleDbCommand1.ExecuteScalar().ToString());
				}
				catch(Exception ex)
				{
					ex.Message.ToString();
					ll_key = 0;
				}
				
				oleDbCommand1.Dispose();	
			}
			
			// There is no where clause, so every skinSetup row gets these values. Example: skin 7
			// with status checked and only the menu box unchecked gives startSkin = 7, statusShow
			// = 'Y', menuShow = 'Y', memoShow = 'N', photoShow = 'N'.
			ls_sql  = " update ";
			ls_sql += "		skinSetup";
			ls_sql += " set ";
			ls_sql += "		startSkin = " + ll_key + ", ";

			if (checkBoxShowStatus.Checked)
			{
				ls_sql += "		statusShow = 'Y', ";
			}
			else
			{
				ls_sql += "		statusShow = 'N', ";
			}

			// Hide boxes are written inverted, mirroring how loadSetup reads them.
			if (checkBoxHideMenu.Checked)
			{
				ls_sql += "		menuShow = 'N', ";
			}
			else
			{
				ls_sql += "		menuShow = 'Y', ";
			}

			if (checkBoxHideMemo.Checked)
			{
				ls_sql += "		memoShow = 'N', ";
			}
			else
			{
				ls_sql += "		memoShow = 'Y', ";
			}

			if (checkBoxHidePhoto.Checked)
			{
				ls_sql += "		photoShow = 'N' ";
			}
			else
			{
				ls_sql += "		photoShow = 'Y' ";
			}

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			MessageBox.Show("유리트 스킨 환경 설정을 저장하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			// Set only after the update has run, so getApplied stays false if an earlier statement
			// throws.
			ib_applied = true;
		}

		private void pictureBoxSkinNew_Click(object sender, System.EventArgs e)
		{
			// The editor is cleared into new-skin mode before the dialog opens, so cancelling
			// leaves an empty editor that saveSkin refuses until a title and a file are given.
			ib_newSkin = true;
			is_selectedSkin = "";
			textBoxSkinTitle.Text = "";
			is_selectedFile = "";
			pictureBoxNowSkin.Image = null;

			string ls_path = Application.StartupPath;
			if (openFileDialog1.ShowDialog() != DialogResult.OK) 
			{
				return;
			}

			// The full dialog path is kept. saveSkin finds its separator and copies the file into
			// the skin folder.
			is_selectedFile = openFileDialog1.FileName.ToString();
			pictureBoxNowSkin.Image = Image.FromFile(is_selectedFile);

			if (is_selectedSkin.Trim() != "")
			{
				ib_newSkin = false;
			}
		}

		/// <summary>
		/// True once the settings save has run on this instance; nothing resets it to false.
		/// </summary>
		public bool getApplied()
		{
			return ib_applied;
		}

		private void pictureBoxSkinDelete_Click(object sender, System.EventArgs e)
		{
			string ls_sql="";
			bool lb_open=false;
			string ls_path=Application.StartupPath + "\\skin\\";

			// Answering No returns before any database work.
			if (MessageBox.Show("정말로 삭제하시겠습니까 ?","알림",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No) return;

			if (oleDbConnection1.State.ToString() == "Closed")
			{
				lb_open = true;
			}

			if (lb_open) oleDbConnection1.Open();

			// The join counts rows where the selected name's skinIndex equals startSkin; a nonzero
			// count means the skin being deleted is the one in use.
			ls_sql  = " select ";
			ls_sql += "		count(skinData.skinIndex) ";
			ls_sql += "	from ";
			ls_sql += "		skinTable skinData, skinSetUp skinSetUpData";
			ls_sql += " where ";
			ls_sql += "		skinData.skinName = ? ";
			ls_sql += "		and skinSetUpData.startSkin = skinData.skinIndex ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@skinName", is_selectedSkin);
			try
			{
				// A failed query leaves an empty string, which is handled like 0 and skips the
				// reset.
				ls_sql = oleDbCommand1.ExecuteScalar().ToString().Trim();
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
				ls_sql = "";
			}
			oleDbCommand1.Dispose();	

			if (ls_sql != "" && ls_sql != "0")
			{
				MessageBox.Show("삭제하려는 스킨이 현재 적용중인 스킨입니다.\r\n\r\n스킨을 삭제하면 기본 스킨으로 설정됩니다.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				
				// startSkin goes back to 0 for every settings row, and the combo moves to the
				// default entry to match.
				ls_sql  = " update ";
				ls_sql += "		skinSetUp ";
				ls_sql += "	set ";
				ls_sql += "		startSkin = 0 ";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();

				comboBoxSelectedSkin.SelectedIndex = 0;
			}

			ls_sql  = " select ";
			ls_sql += "		skinFile ";
			ls_sql += "	from ";
			ls_sql += "		skinTable ";
			ls_sql += " where ";
			ls_sql += "		skinName = ? ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@skinName", is_selectedSkin);
			ls_path += Convert.ToString(oleDbCommand1.ExecuteScalar());
			oleDbCommand1.Dispose();	

			// Every row with this name is deleted, since skinName is the only key the editor
			// keeps.
			ls_sql  = " delete ";
			ls_sql += "		from skinTable ";
			ls_sql += " where ";
			ls_sql += "		skinName = ? ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@skinName", is_selectedSkin);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();	

			oleDbConnection1.Close();

			// The combo and the current page are rebuilt. ii_page is kept, so removing the only
			// skin on the last page leaves that page with empty slots and the next button hidden.
			loadComboBox();

			ii_skinNowIndex = (ii_page -1) * 12;
			loadSkinPage();

			ib_newSkin = true;
			textBoxSkinTitle.Text = "";
			is_selectedSkin = "";
			// The preview falls back to skinDefault.PNG in the skin folder, the same placeholder
			// used for empty slots.
			pictureBoxNowSkin.Image = Image.FromFile(Application.StartupPath + "\\skin\\skinDefault.PNG");			
		}
		
		// 화면에 출력될 이미지를 불러옵니다
		private void loadSkinPage()
		{
			// Fills the slots with rows ii_skinNowIndex + 1 through ii_skinNowIndex + 12 and shows
			// or hides the page buttons.
			string ls_sql;
			bool lb_open=false;
			int 

				i=0, 
				ll_row=0;

			string ls_path=Application.StartupPath + "\\skin\\";

			if (oleDbConnection1.State.ToString() == "Closed")
			{
				lb_open = true;
			}

			if (lb_open) oleDbConnection1.Open();

			ls_sql  = " select ";
			ls_sql += "		count (skinName) ";
			ls_sql += "	from ";
			ls_sql += "	skinTable ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			try
			{
				// A failed count leaves 0, which hides both page buttons while on page 1.
				ii_totalCount = int.Parse(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch(Exception e)
			{
				e.Message.ToString();
				ii_totalCount = 0;
			}

			oleDbCommand1.Dispose();	

			if (ii_totalCount == 0)
			{
				i = 0;
			}
			else
			{
				// i becomes the page count, the total divided by 12 and rounded up. Example: 25
				// skins give 24 / 12 + 1 = 3 pages, 12 give 1, and 13 give 2.
				i = (ii_totalCount - 1) / 12 + 1;
			}
			
			if (ii_page < i)
			{
				pictureBoxNextPage.Visible = true;
			}
			else
			{
				pictureBoxNextPage.Visible = false;
			}

			if (ii_page > 1)
			{
				pictureBoxPreviousPage.Visible = true;
			}
			else
			{
				pictureBoxPreviousPage.Visible = false;
			}

			// Every slot is reset first, so slots past the last row show the placeholder and an
			// empty caption, which the click handlers treat as unused.
			for(i=0;i<12;i++)
			{
				((Label)ial_skinText[i]).Text = "";
				((PictureBox)ial_skinImage[i]).Image = Image.FromFile(ls_path + "skinDefault.PNG");
			}

			// There is no order by, so rows come in the provider's order; paging relies on that
			// order being the same on each read.
			ls_sql  = " select ";
			ls_sql += "		skinName, skinFile, skinIndex ";
			ls_sql += "	from ";
			ls_sql += "		skinTable ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			OleDbDataReader oraReader_load = oleDbCommand1.ExecuteReader();

			ll_row = 0;
			while(oraReader_load.Read()) 
			{
				ll_row ++;
				// Rows up to ii_skinNowIndex are skipped and row r fills slot r - ii_skinNowIndex
				// - 1. Example: with offset 12, row 13 goes to slot 0 and row 24 to slot 11.
				if (ll_row > ii_skinNowIndex)
				{
					((Label)ial_skinText[ll_row - ii_skinNowIndex-1]).Text = oraReader_load.GetString(0);
					try
					{
						((PictureBox)ial_skinImage[ll_row - ii_skinNowIndex-1]).Image = Image.FromFile(ls_path + oraReader_load.GetString(1));
					}
					catch(Exception)
					{
						// The caption is already set, but the slot keeps the placeholder; one
						// message appears for each skin on the page whose file cannot be loaded.
						MessageBox.Show("스킨 설정에서 스킨으로 지정한 파일이 삭제 또는 경로가 이동되었습니다.\r\n\r\n스킨을 확인후 이미지가 나오지않은 스킨을 목록에서 삭제해주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					}
				}

				// Stops once row ii_skinNowIndex + 12 has been placed, keeping the slot index at
				// most 11; with offset 12 the loop breaks after row 24.
				if (ll_row > ii_skinNowIndex + 11)
				{
					break;
				}
			}			
			oraReader_load.Close();
			oleDbCommand1.Dispose();	
			oleDbConnection1.Close();
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void pictureBoxSkinSave_Click(object sender, System.EventArgs e)
		{
			saveSkin();			
		}

		private void saveSkin()
		{
			// Checks the title, file and name uniqueness, then inserts or updates skinTable and
			// copies the image to skin_N.ext, where N is the first free number starting at
			// max(skinIncrement) + 1.
			string ls_sql;
			bool lb_open=false;

			string 
				ls_fileName="", 
				ls_path, 
				ls_extentDot="";

			int 
				ll_len, 
				ll_extentLast, 
				ll_key=0;

			bool lb_loop = true;

			ls_path = Application.StartupPath;

			// Both checks return before the connection is opened.
			if (textBoxSkinTitle.Text.Trim() == "")
			{
				MessageBox.Show("스킨 이름을 입력하지 않으셨습니다.\r\n\r\n확인 후 저장해주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			if (is_selectedFile.Trim() == "")
			{
				MessageBox.Show("스킨 파일을 추가하지 않으셨습니다.\r\n\r\n확인 후 저장해주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			// ll_extentLast holds the combo index for the duplicate test here and is reused below
			// for separator and dot positions.
			ll_extentLast = comboBoxSelectedSkin.SelectedIndex;
			// A duplicate name is refused when it matches a combo entry, unless an existing skin
			// is being updated and the entry is the currently selected one. Renaming a skin to its
			// own name passes this check. Index 0
			// is the built-in default entry, so a title equal to that text is also refused unless
			// the default entry is selected.
			if (comboBoxSelectedSkin.Items.IndexOf(textBoxSkinTitle.Text.Trim()) >= 0 && (ib_newSkin || ll_extentLast != comboBoxSelectedSkin.Items.IndexOf(textBoxSkinTitle.Text.Trim()))) 
			{
				MessageBox.Show("동일한 스킨 이름이 존재합니다.\r\n\r\n확인 후 저장해주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			if (oleDbConnection1.State.ToString() == "Closed")
			{
				lb_open = true;
			}

			if (lb_open) oleDbConnection1.Open();                   

			// The file name is cut after the last backslash or slash, and the extension is taken after the
			// first dot in that name. Example: "C:\pics\sea.day.jpg" gives the extension
			// "day.jpg". If the path has no separator past index 0, ls_extentDot stays empty and
			// the copy target ends in "skin_N.".
			ll_len = is_selectedFile.Length;
			ll_extentLast = is_selectedFile.LastIndexOfAny(new char[] { '\\', '/' });
			if (ll_extentLast > 0)
			{
				ls_fileName = is_selectedFile.Substring(ll_extentLast+1, ll_len-ll_extentLast-1);
				ll_extentLast = ls_fileName.IndexOf(".");
				ll_len = ls_fileName.Length;
				ls_extentDot = ls_fileName.Substring(ll_extentLast+1, ll_len-ll_extentLast-1);
			}

			ls_sql  = " select ";
			ls_sql += "		max (skinIncrement) ";
			ls_sql += " from ";
			ls_sql += "		skinTable ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			try
			{
				// On an empty table max yields DBNull, whose text is empty, so the conversion
				// throws and the catch starts at 1. Example: max 5 gives 6.
				ll_key = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString()) + 1;
			}
			catch(Exception e)
			{
				e.Message.ToString();
				ll_key = 1;
			}
			oleDbCommand1.Dispose();	

			string ls_target;
			ls_target = ls_path + "\\skin\\";

			// Probes the skin folder until a free name turns up; if skin_6.jpg exists, skin_7.jpg
			// is tried next. ll_key ends as that number and is stored as skinIncrement.
			while (lb_loop)
			{
				ls_fileName = "skin_" + ll_key + "." + ls_extentDot;
				ls_path = ls_target + ls_fileName;

				if (System.IO.File.Exists(ls_path))
				{
					ll_key ++;
				}
				else
				{
					lb_loop = false;
				}
			}

			if (ib_newSkin)
			{
				ls_sql  = " insert ";
				ls_sql += " into skinTable ";
				ls_sql += "		(skinName, skinFile, skinIncrement) ";
				ls_sql += " values ";
				// ll_key is concatenated into the text, while name and file go through positional
				// ? parameters added in that order.
				ls_sql += "		(?, ?, " + ll_key +") ";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDbCommand1.Parameters.AddWithValue("@skinName", textBoxSkinTitle.Text);
				oleDbCommand1.Parameters.AddWithValue("@skinFile", ls_fileName);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();	

				// The row is inserted before the copy, with overwrite allowed for the name the
				// probe loop chose.
				System.IO.File.Copy(is_selectedFile, ls_path, true);
				MessageBox.Show("스킨이 추가되었습니다.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
			else
			{
				ls_sql  = " update ";
				ls_sql += "		skinTable ";
				ls_sql += "	set ";
				
				// ll_extentLast now holds the dot position in the picked file name, or at most 0
				// when is_selectedFile has no separator after index 0. A stored name from a
				// thumbnail click, such as skin_3.png, has no separator, so the file column stays
				// and nothing is copied; a dialog path whose name has a dot after its first
				// character replaces the file.
				if(ll_extentLast > 0)
				{
					ls_sql += "		skinFile = ?, ";
					System.IO.File.Copy(is_selectedFile, ls_path, true);
				}

				ls_sql += "		skinName = ?, ";
				ls_sql += "		skinIncrement = " + ll_key;
				ls_sql += " where ";
				ls_sql += "		skinName = ? ";

				// Parameters must follow the ? order in the text: the optional file first, then
				// the new name, then the old name used by the where clause.
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				if(ll_extentLast > 0)
				{
					oleDbCommand1.Parameters.AddWithValue("@skinFile", ls_fileName);
				}
				oleDbCommand1.Parameters.AddWithValue("@skinName", textBoxSkinTitle.Text);
				oleDbCommand1.Parameters.AddWithValue("@oldSkinName", is_selectedSkin);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();	

				MessageBox.Show("스킨이 정정되었습니다.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}

			oleDbConnection1.Close();

			// The saved title becomes the selected skin and edit mode stays on, so a second save
			// updates this row instead of inserting another.
			is_selectedSkin = textBoxSkinTitle.Text;
			ib_newSkin = false;

			// The combo index is saved by position before loadComboBox clears the items and is
			// restored afterwards; the page is then reloaded at the same offset.
			ll_extentLast = comboBoxSelectedSkin.SelectedIndex;

			loadComboBox();

			comboBoxSelectedSkin.SelectedIndex = ll_extentLast;
			ii_skinNowIndex = (ii_page -1) * 12;

			loadSkinPage();
		}

		/// <summary>
		/// Replaces the picture for the skin in the editor. The full path goes into is_selectedFile
		/// so saveSkin copies it; when a skin is loaded, edit mode is kept so the save updates that
		/// row.
		/// </summary>
		private void pictureBoxNowSkin_Click(object sender, System.EventArgs e)
		{
			string ls_path = Application.StartupPath;
			if (openFileDialog1.ShowDialog() != DialogResult.OK) 
			{
				return;
			}

			is_selectedFile = openFileDialog1.FileName.ToString();
			pictureBoxNowSkin.Image = Image.FromFile(is_selectedFile);

			if (is_selectedSkin.Trim() != "")
			{
				ib_newSkin = false;
			}
		}

		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// pictureBox1 sits at the client origin, so this point is also the cursor's offset
			// from the form's corner.
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) 
			{
				// Screen cursor minus the grab offset keeps the grabbed point under the cursor.
				// Example: grabbed at (40, 10) with the cursor at (500, 300), the form moves to
				// (460, 290).
				int x = Control.MousePosition.X - this.ipt_mousePoint.X;
				int y = Control.MousePosition.Y - this.ipt_mousePoint.Y;
				this.SetDesktopLocation(x,y);
			}
		}

		private void pictureBoxPreviousPage_Click(object sender, System.EventArgs e)
		{
			// The button is visible only while ii_page > 1, so the page never drops below 1.
			ii_page --;
			ii_skinNowIndex = (ii_page -1) * 12;
			
			loadSkinPage();
		}

		private void pictureBoxNextPage_Click(object sender, System.EventArgs e)
		{
			// The button is visible only while ii_page is below the page count from the last
			// loadSkinPage.
			ii_page ++;
			ii_skinNowIndex = (ii_page -1) * 12;
			
			loadSkinPage();
		}

		private void pictureBoxSkin1_Click(object sender, System.EventArgs e)
		{
			// Loads slot 1 into the editor: selects it in the combo, switches to edit mode and
			// reads its stored file name. An empty caption means an unused slot, so there is
			// nothing to load.
			if (labelSkin1.Text.Trim() == "")
			{
				return;
			}
			string ls_sql;

			// The trimmed caption is matched against the combo items; -1 clears the selection.
			int ll_pos = comboBoxSelectedSkin.Items.IndexOf(labelSkin1.Text.Trim());
			comboBoxSelectedSkin.SelectedIndex = ll_pos;

			// The untrimmed caption becomes the key for later updates and deletes.
			is_selectedSkin = labelSkin1.Text;
			ib_newSkin = false;
			textBoxSkinTitle.Text = is_selectedSkin;

			ls_sql  = " select ";
			ls_sql += "		skinFile ";
			ls_sql += "	from ";
			ls_sql += "		skinTable ";
			ls_sql += "	where ";
			ls_sql += "		skinName = ? ";

			// The connection is opened directly here, without the closed-state check used
			// elsewhere.
			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@skinName", is_selectedSkin);
			// is_selectedFile gets the bare stored name relative to the skin folder, which is how
			// saveSkin knows to keep the existing file unless a new one is picked.
			is_selectedFile = oleDbCommand1.ExecuteScalar().ToString();
			string ls_file = Application.StartupPath + "\\skin\\" + is_selectedFile;
			oleDbCommand1.Dispose();	
			oleDbConnection1.Close();
			
			// If the file cannot be loaded, the previous preview stays and only a message is
			// shown; the editor still holds this skin.
			try
			{
				pictureBoxNowSkin.Image = Image.FromFile(ls_file);
			}
			catch(Exception)
			{
				MessageBox.Show("선택하신 스킨은 파일이 존재하지않습니다.\r\n\r\n삭제 버튼을 클릭하여 스킨을 삭제하여주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}

		private void pictureBoxSkin2_Click(object sender, System.EventArgs e)
		{
			// Same steps as the slot 1 handler, for slot 2 (top row, second column, list index 1).
			if (labelSkin2.Text.Trim() == "")
			{
				return;
			}
			string ls_sql;

			int ll_pos = comboBoxSelectedSkin.Items.IndexOf(labelSkin2.Text.Trim());
			comboBoxSelectedSkin.SelectedIndex = ll_pos;

			is_selectedSkin = labelSkin2.Text;
			ib_newSkin = false;
			textBoxSkinTitle.Text = is_selectedSkin;

			ls_sql  = " select ";
			ls_sql += "		skinFile ";
			ls_sql += "	from ";
			ls_sql += "		skinTable ";
			ls_sql += "	where ";
			ls_sql += "		skinName = ? ";

			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@skinName", is_selectedSkin);
			is_selectedFile = oleDbCommand1.ExecuteScalar().ToString();
			string ls_file = Application.StartupPath + "\\skin\\" + is_selectedFile;
			oleDbCommand1.Dispose();	
			oleDbConnection1.Close();
			
			try
			{
				pictureBoxNowSkin.Image = Image.FromFile(ls_file);
			}
			catch(Exception)
			{
				MessageBox.Show("선택하신 스킨은 파일이 존재하지않습니다.\r\n\r\n삭제 버튼을 클릭하여 스킨을 삭제하여주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}

		private void pictureBoxSkin3_Click(object sender, System.EventArgs e)
		{
			// Same steps as the slot 1 handler, for slot 3 (top row, third column, list index 2).
			if (labelSkin3.Text.Trim() == "")
			{
				return;
			}
			string ls_sql;

			int ll_pos = comboBoxSelectedSkin.Items.IndexOf(labelSkin3.Text.Trim());
			comboBoxSelectedSkin.SelectedIndex = ll_pos;

			is_selectedSkin = labelSkin3.Text;
			ib_newSkin = false;
			textBoxSkinTitle.Text = is_selectedSkin;

			ls_sql  = " select ";
			ls_sql += "		skinFile ";
			ls_sql += "	from ";
			ls_sql += "		skinTable ";
			ls_sql += "	where ";
			ls_sql += "		skinName = ? ";

			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@skinName", is_selectedSkin);
			is_selectedFile = oleDbCommand1.ExecuteScalar().ToString();
			string ls_file = Application.StartupPath + "\\skin\\" + is_selectedFile;
			oleDbCommand1.Dispose();	
			oleDbConnection1.Close();
			
			try
			{
				pictureBoxNowSkin.Image = Image.FromFile(ls_file);
			}
			catch(Exception)
			{
				MessageBox.Show("선택하신 스킨은 파일이 존재하지않습니다.\r\n\r\n삭제 버튼을 클릭하여 스킨을 삭제하여주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}

		private void pictureBoxSkin4_Click(object sender, System.EventArgs e)
		{
			// Same steps as the slot 1 handler, for slot 4 (top row, last column, list index 3).
			if (labelSkin4.Text.Trim() == "")
			{
				return;
			}
			string ls_sql;

			int ll_pos = comboBoxSelectedSkin.Items.IndexOf(labelSkin4.Text.Trim());
			comboBoxSelectedSkin.SelectedIndex = ll_pos;

			is_selectedSkin = labelSkin4.Text;
			ib_newSkin = false;
			textBoxSkinTitle.Text = is_selectedSkin;

			ls_sql  = " select ";
			ls_sql += "		skinFile ";
			ls_sql += "	from ";
			ls_sql += "		skinTable ";
			ls_sql += "	where ";
			ls_sql += "		skinName = ? ";

			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@skinName", is_selectedSkin);
			is_selectedFile = oleDbCommand1.ExecuteScalar().ToString();
			string ls_file = Application.StartupPath + "\\skin\\" + is_selectedFile;
			oleDbCommand1.Dispose();	
			oleDbConnection1.Close();
			
			try
			{
				pictureBoxNowSkin.Image = Image.FromFile(ls_file);
			}
			catch(Exception)
			{
				MessageBox.Show("선택하신 스킨은 파일이 존재하지않습니다.\r\n\r\n삭제 버튼을 클릭하여 스킨을 삭제하여주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}

		private void pictureBoxSkin5_Click(object sender, System.EventArgs e)
		{
			// Same steps as the slot 1 handler, for slot 5 (middle row, first column, list index
			// 4).
			if (labelSkin5.Text.Trim() == "")
			{
				return;
			}
			string ls_sql;

			int ll_pos = comboBoxSelectedSkin.Items.IndexOf(labelSkin5.Text.Trim());
			comboBoxSelectedSkin.SelectedIndex = ll_pos;

			is_selectedSkin = labelSkin5.Text;
			ib_newSkin = false;
			textBoxSkinTitle.Text = is_selectedSkin;

			ls_sql  = " select ";
			ls_sql += "		skinFile ";
			ls_sql += "	from ";
			ls_sql += "		skinTable ";
			ls_sql += "	where ";
			ls_sql += "		skinName = ? ";

			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@skinName", is_selectedSkin);
			is_selectedFile = oleDbCommand1.ExecuteScalar().ToString();
			string ls_file = Application.StartupPath + "\\skin\\" + is_selectedFile;
			oleDbCommand1.Dispose();	
			oleDbConnection1.Close();
			
			try
			{
				pictureBoxNowSkin.Image = Image.FromFile(ls_file);
			}
			catch(Exception)
			{
				MessageBox.Show("선택하신 스킨은 파일이 존재하지않습니다.\r\n\r\n삭제 버튼을 클릭하여 스킨을 삭제하여주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}
		
		private void pictureBoxSkin6_Click(object sender, System.EventArgs e)
		{
			// Same steps as the slot 1 handler, for slot 6 (middle row, second column, list index
			// 5).
			if (labelSkin6.Text.Trim() == "")
			{
				return;
			}
			string ls_sql;

			int ll_pos = comboBoxSelectedSkin.Items.IndexOf(labelSkin6.Text.Trim());
			comboBoxSelectedSkin.SelectedIndex = ll_pos;

			is_selectedSkin = labelSkin6.Text;
			ib_newSkin = false;
			textBoxSkinTitle.Text = is_selectedSkin;

			ls_sql  = " select ";
			ls_sql += "		skinFile ";
			ls_sql += "	from ";
			ls_sql += "		skinTable ";
			ls_sql += "	where ";
			ls_sql += "		skinName = ? ";

			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@skinName", is_selectedSkin);
			is_selectedFile = oleDbCommand1.ExecuteScalar().ToString();
			string ls_file = Application.StartupPath + "\\skin\\" + is_selectedFile;
			oleDbCommand1.Dispose();	
			oleDbConnection1.Close();
			
			try
			{
				pictureBoxNowSkin.Image = Image.FromFile(ls_file);
			}
			catch(Exception)
			{
				MessageBox.Show("선택하신 스킨은 파일이 존재하지않습니다.\r\n\r\n삭제 버튼을 클릭하여 스킨을 삭제하여주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}

		private void pictureBoxSkin7_Click(object sender, System.EventArgs e)
		{
			// Same steps as the slot 1 handler, for slot 7 (middle row, third column, list index
			// 6).
			if (labelSkin7.Text.Trim() == "")
			{
				return;
			}
			string ls_sql;

			int ll_pos = comboBoxSelectedSkin.Items.IndexOf(labelSkin7.Text.Trim());
			comboBoxSelectedSkin.SelectedIndex = ll_pos;

			is_selectedSkin = labelSkin7.Text;
			ib_newSkin = false;
			textBoxSkinTitle.Text = is_selectedSkin;

			ls_sql  = " select ";
			ls_sql += "		skinFile ";
			ls_sql += "	from ";
			ls_sql += "		skinTable ";
			ls_sql += "	where ";
			ls_sql += "		skinName = ? ";

			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@skinName", is_selectedSkin);
			is_selectedFile = oleDbCommand1.ExecuteScalar().ToString();
			string ls_file = Application.StartupPath + "\\skin\\" + is_selectedFile;
			oleDbCommand1.Dispose();	
			oleDbConnection1.Close();
			
			try
			{
				pictureBoxNowSkin.Image = Image.FromFile(ls_file);
			}
			catch(Exception)
			{
				MessageBox.Show("선택하신 스킨은 파일이 존재하지않습니다.\r\n\r\n삭제 버튼을 클릭하여 스킨을 삭제하여주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}

		private void pictureBoxSkin8_Click(object sender, System.EventArgs e)
		{
			// Same steps as the slot 1 handler, for slot 8 (middle row, last column, list index
			// 7).
			if (labelSkin8.Text.Trim() == "")
			{
				return;
			}
			string ls_sql;

			int ll_pos = comboBoxSelectedSkin.Items.IndexOf(labelSkin8.Text.Trim());
			comboBoxSelectedSkin.SelectedIndex = ll_pos;

			is_selectedSkin = labelSkin8.Text;
			ib_newSkin = false;
			textBoxSkinTitle.Text = is_selectedSkin;

			ls_sql  = " select ";
			ls_sql += "		skinFile ";
			ls_sql += "	from ";
			ls_sql += "		skinTable ";
			ls_sql += "	where ";
			ls_sql += "		skinName = ? ";

			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@skinName", is_selectedSkin);
			is_selectedFile = oleDbCommand1.ExecuteScalar().ToString();
			string ls_file = Application.StartupPath + "\\skin\\" + is_selectedFile;
			oleDbCommand1.Dispose();	
			oleDbConnection1.Close();
			
			try
			{
				pictureBoxNowSkin.Image = Image.FromFile(ls_file);
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
				MessageBox.Show("선택하신 스킨은 파일이 존재하지않습니다.\r\n\r\n삭제 버튼을 클릭하여 스킨을 삭제하여주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}

		private void pictureBoxSkin9_Click(object sender, System.EventArgs e)
		{
			// Same steps as the slot 1 handler, for slot 9 (bottom row, first column, list index
			// 8).
			if (labelSkin9.Text.Trim() == "")
			{
				return;
			}
			string ls_sql;

			int ll_pos = comboBoxSelectedSkin.Items.IndexOf(labelSkin9.Text.Trim());
			comboBoxSelectedSkin.SelectedIndex = ll_pos;

			is_selectedSkin = labelSkin9.Text;
			ib_newSkin = false;
			textBoxSkinTitle.Text = is_selectedSkin;

			ls_sql  = " select ";
			ls_sql += "		skinFile ";
			ls_sql += "	from ";
			ls_sql += "		skinTable ";
			ls_sql += "	where ";
			ls_sql += "		skinName = ? ";

			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@skinName", is_selectedSkin);
			is_selectedFile = oleDbCommand1.ExecuteScalar().ToString();
			string ls_file = Application.StartupPath + "\\skin\\" + is_selectedFile;
			oleDbCommand1.Dispose();	
			oleDbConnection1.Close();
			
			try
			{
				pictureBoxNowSkin.Image = Image.FromFile(ls_file);
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
				MessageBox.Show("선택하신 스킨은 파일이 존재하지않습니다.\r\n\r\n삭제 버튼을 클릭하여 스킨을 삭제하여주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}

		private void pictureBoxSkin10_Click(object sender, System.EventArgs e)
		{
			// Same steps as the slot 1 handler, for slot 10 (bottom row, second column, list index
			// 9).
			if (labelSkin10.Text.Trim() == "")
			{
				return;
			}
			string ls_sql;

			int ll_pos = comboBoxSelectedSkin.Items.IndexOf(labelSkin10.Text.Trim());
			comboBoxSelectedSkin.SelectedIndex = ll_pos;

			is_selectedSkin = labelSkin10.Text;
			ib_newSkin = false;
			textBoxSkinTitle.Text = is_selectedSkin;

			ls_sql  = " select ";
			ls_sql += "		skinFile ";
			ls_sql += "	from ";
			ls_sql += "		skinTable ";
			ls_sql += "	where ";
			ls_sql += "		skinName = ? ";

			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@skinName", is_selectedSkin);
			is_selectedFile = oleDbCommand1.ExecuteScalar().ToString();
			string ls_file = Application.StartupPath + "\\skin\\" + is_selectedFile;
			oleDbCommand1.Dispose();	
			oleDbConnection1.Close();
			
			try
			{
				pictureBoxNowSkin.Image = Image.FromFile(ls_file);
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
				MessageBox.Show("선택하신 스킨은 파일이 존재하지않습니다.\r\n\r\n삭제 버튼을 클릭하여 스킨을 삭제하여주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}

		private void pictureBoxSkin11_Click(object sender, System.EventArgs e)
		{
			// Same steps as the slot 1 handler, for slot 11 (bottom row, third column, list index
			// 10).
			if (labelSkin11.Text.Trim() == "")
			{
				return;
			}
			string ls_sql;

			int ll_pos = comboBoxSelectedSkin.Items.IndexOf(labelSkin11.Text.Trim());
			comboBoxSelectedSkin.SelectedIndex = ll_pos;

			is_selectedSkin = labelSkin11.Text;
			ib_newSkin = false;
			textBoxSkinTitle.Text = is_selectedSkin;

			ls_sql  = " select ";
			ls_sql += "		skinFile ";
			ls_sql += "	from ";
			ls_sql += "		skinTable ";
			ls_sql += "	where ";
			ls_sql += "		skinName = ? ";

			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@skinName", is_selectedSkin);
			is_selectedFile = oleDbCommand1.ExecuteScalar().ToString();
			string ls_file = Application.StartupPath + "\\skin\\" + is_selectedFile;
			oleDbCommand1.Dispose();	
			oleDbConnection1.Close();
			
			try
			{
				pictureBoxNowSkin.Image = Image.FromFile(ls_file);
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
				MessageBox.Show("선택하신 스킨은 파일이 존재하지않습니다.\r\n\r\n삭제 버튼을 클릭하여 스킨을 삭제하여주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}

		private void pictureBoxSkin12_Click(object sender, System.EventArgs e)
		{
			// Same steps as the slot 1 handler, for slot 12 (bottom row, last column, list index
			// 11), the last row of the page.
			if (labelSkin12.Text.Trim() == "")
			{
				return;
			}
			string ls_sql;

			int ll_pos = comboBoxSelectedSkin.Items.IndexOf(labelSkin12.Text.Trim());
			comboBoxSelectedSkin.SelectedIndex = ll_pos;

			is_selectedSkin = labelSkin12.Text;
			ib_newSkin = false;
			textBoxSkinTitle.Text = is_selectedSkin;

			ls_sql  = " select ";
			ls_sql += "		skinFile ";
			ls_sql += "	from ";
			ls_sql += "		skinTable ";
			ls_sql += "	where ";
			ls_sql += "		skinName = ? ";

			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@skinName", is_selectedSkin);
			is_selectedFile = oleDbCommand1.ExecuteScalar().ToString();
			string ls_file = Application.StartupPath + "\\skin\\" + is_selectedFile;
			oleDbCommand1.Dispose();	
			oleDbConnection1.Close();
			
			try
			{
				pictureBoxNowSkin.Image = Image.FromFile(ls_file);
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
				MessageBox.Show("선택하신 스킨은 파일이 존재하지않습니다.\r\n\r\n삭제 버튼을 클릭하여 스킨을 삭제하여주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}

		}
	}
}
