/*
 * A borderless sticky-note window that edits rich text and keeps it, with its position, size,
 * background colour, opacity step and always-on-top choice, in a postIt table of an Access
 * database reached through OleDb. One constructor makes a fresh note that is flagged as new. The
 * other rebuilds a stored note from its saved values. Load then places the note, puts in its RTF,
 * clears the change flag and points the connection at the owner's directory. Edits set ib_saveChk,
 * and savePostIt or saveAutoByMain insert or update the whole row; for a new row they read the key
 * back as the highest postItID. The owner must be a FormPostItMain, since new-note, save, delete
 * and close paths call into it, and several handlers reach menu items by index, so the item order
 * in InitializeComponent must not change.
 */
namespace PostIt {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.OleDb;

	/// <summary>
	/// Summary description for FormPostIt.
	/// </summary>
	public class FormPostIt : System.Windows.Forms.Form
	{
		/// <summary>
		/// Screen position of the cursor at the last mouse-down; dragging and resizing measure the
		/// cursor's offset from it, and the resize handler moves it forward after each step.
		/// </summary>
		private Point	ipt_mousePoint;				// form에서 mouse mdown시 mouse 좌표
		/// <summary>
		/// Window position at the drag's mouse-down; the new position is this plus the cursor's
		/// displacement.
		/// </summary>
		private Point	ipt_formLocation;			// form에서 mouse down 시 form 좌표
		private Size	isz_size;					// form size 저장

		/// <summary>
		/// Change flag, set by text changes, key presses, colour and opacity choices; cleared in
		/// Load and after a delete. Both full saves return at once while it is false.
		/// </summary>
		private bool	ib_saveChk;					// 저장해야할지 체크
		/// <summary>
		/// Position captured at the start of each full save and written as locationX and locationY.
		/// </summary>
		private int		ii_desktopX;				// windows X 화면 위치
		private int		ii_desktopY;				// windows Y 화면 위치
		/// <summary>
		/// True only between a mouse-down on an embedded object and the next mouse-up in the text
		/// box.
		/// </summary>
		private bool	ib_mouseDown;				// mousedown 실행하고 안하고에 대한 var

		/// <summary>
		/// Row key in postIt; stays 0 for a new note until its first full save reads it back.
		/// </summary>
		private long	il_postItID;				// ID
		/// <summary>
		/// RTF given to the stored-note constructor and put into the text box in Load.
		/// </summary>
		private string	is_memo;					// DB에서 가져온 rtf data
		/// <summary>
		/// Stored position, applied to Location in Load for stored notes only.
		/// </summary>
		private int		ii_locationX;				// form x 원래 위치
		private int		ii_locationY;				// form y 원래 위치
		/// <summary>
		/// Current form size, set by the constructors and by each resize step; setDisplay lays the
		/// text box out from it.
		/// </summary>
		private int		ii_sizeWidth;				// 가로크기 원래 size
		private int		ii_sizeHeight;				// 세로크기 원래 size
		private Image	iimg_labelResize;			// image 저장
	
		/// <summary>
		/// Opacity step 0–9. The window's Opacity is (10 - step) * 0.1, so step 3 gives 0.7, and
		/// the step doubles as the index of its item in menuItemOpacity.
		/// </summary>
		private int		ii_opacity;					// opacity 저장
		private float	ift_zoomFactor = 1;			// zoom 사이즈
		/// <summary>
		/// Set to "2" when the note is hidden or deleted; setDisplay does nothing for a note in any
		/// state but "1", and the owner reads it through getPostState.
		/// </summary>
		private string	is_postState = "1";			// 메모화면 상태 1 : 활성화, 2 : 비활성화

		/// <summary>
		/// Chooses insert over update in the full saves, and makes the drag and resize handlers
		/// skip their database writes. The stored-note constructor clears it, and so does the end
		/// of a successful savePostIt.
		/// </summary>
		private bool	ib_isNew = true;			// 새로운 postIt 인지 아닌지 체크
		private RichTextBoxRtf richTextBox1;
		/// <summary>
		/// Written only by the insert statements; updates leave the stored skin type alone.
		/// </summary>
		private string	is_skinType = "1";			// 스킨 타입 1 : 기본
		/// <summary>
		/// "Y" or "N"; kept in step with TopMost and with the check mark on context-menu item 25.
		/// </summary>
		private string	is_topMost = "N";			// 항상 화면 제일 위에 체크

		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuDelete;
		private System.Windows.Forms.MenuItem menuFont;
		private System.Windows.Forms.MenuItem menuColor;
		private System.Windows.Forms.MenuItem menuImage;
		private System.Windows.Forms.MenuItem menuClear;
		private System.Windows.Forms.MenuItem menuCopy;
		private System.Windows.Forms.MenuItem menuCut;
		private System.Windows.Forms.MenuItem menuPaste;
		private System.Windows.Forms.MenuItem menuNew;
		private System.Windows.Forms.MenuItem menuSave;
		private System.Windows.Forms.MenuItem menuHide;
		private System.Windows.Forms.MenuItem menuClose;
		private System.Windows.Forms.ImageList imageList1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.MenuItem menuBold;
		private System.Windows.Forms.MenuItem menuRedo;
		private System.Windows.Forms.MenuItem menuUndo;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuUnderline;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItalic;
		private System.Windows.Forms.MenuItem menuMiddle;
		private System.Windows.Forms.Label labelResize;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItemScreenTop;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.MenuItem menuItemFontBg;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItemOpacity;
		private System.Windows.Forms.MenuItem menuItemO_10;
		private System.Windows.Forms.MenuItem menuItemO_20;
		private System.Windows.Forms.MenuItem menuItemO_30;
		private System.Windows.Forms.MenuItem menuItemO_40;
		private System.Windows.Forms.MenuItem menuItemO_50;
		private System.Windows.Forms.MenuItem menuItemO_60;
		private System.Windows.Forms.MenuItem menuItemO_70;
		private System.Windows.Forms.MenuItem menuItemO_80;
		private System.Windows.Forms.MenuItem menuItemO_90;
		private System.Windows.Forms.MenuItem menuItemO_0;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 새 POST IT
		/// </summary>
		public FormPostIt()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// 초기화			
			string ls_dir = Application.StartupPath;
			string ls_path = "";

			string ls_currentPath = Application.StartupPath;

			// A new note starts fully opaque, with the 0 % item as the checked choice.
			ii_opacity = 0;
			menuItemO_0.Checked = true;

			// A new note's stored size is its designer size until it is resized; setDisplay lays
			// the text box out from it.
			ii_sizeWidth = this.Size.Width;
			ii_sizeHeight = this.Size.Height;

			if(ls_path == "C")	{
				ls_path = ls_currentPath;
			}

			// Built from ls_path; Load replaces this string with one based on the owner's
			// directory before the user can reach any save.
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_path + "\\\\lanrerelPostIt.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD; Jet OLEDB:Global Bulk Transactions=1";			
		}


		/// <summary>
		/// OLD POST IT
		/// </summary>
		public FormPostIt(long al_postItID,  string aob_memo, string as_skinType, int al_x, int al_y, int ai_sizeWidth, int ai_sizeHeight, string as_topMost, string as_color, string as_opacity)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// A stored note keeps its row key, so every save on it is an update.
			il_postItID = al_postItID;

			// DB에서 가져온 rtf data : Load 에서 set (Mono의 RichTextBox는 창이 없을 때 받은 Rtf의 서식을 버림)
			is_memo = aob_memo;

			ii_locationX = al_x;			
			ii_locationY = al_y;

			ii_sizeWidth = ai_sizeWidth;
			ii_sizeHeight = ai_sizeHeight;

			// The text box is 2 narrower and 12 shorter than the form: a stored size of 200x180
			// gives a 198x168 text box.
			this.Size = new System.Drawing.Size(ai_sizeWidth, ai_sizeHeight);
			int li_width = ai_sizeWidth - 2;
			int li_height = ai_sizeHeight - 12;
			this.richTextBox1.Size = new System.Drawing.Size(li_width, li_height);
			li_width = ai_sizeWidth - 19;
			li_height = ai_sizeHeight - 15;

			// 항상 화면 제일 위에 ?
			is_topMost = as_topMost;
			// Item 25 of the context menu is menuItemScreenTop; the check mark and TopMost follow
			// the stored "Y" or "N".
			if(is_topMost == "Y")	{
				contextMenu1.MenuItems[25].Checked = true;
				this.TopMost = true;
			}
			else{
				contextMenu1.MenuItems[25].Checked = false;
				this.TopMost = false;
			}

			// 투명도   0 - 9
			ii_opacity = Convert.ToInt32(as_opacity);
			// as_opacity must parse to 0–9: "3" gives Opacity 0.7 and checks submenu item 3 (30
			// %). A value outside that range fails at the submenu lookup below.
			this.Opacity = (10-ii_opacity) * 0.1;

			menuItemOpacity.MenuItems[ii_opacity].Checked = true;

			// 배경 색상
			richTextBox1.BackColor = Color.FromArgb(Convert.ToInt32(as_color));

			// From here on the note counts as stored: full saves update by il_postItID, and drag
			// and resize writes are allowed.
			ib_isNew = false;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container owns the tooltip and the image lists, so disposing it
			// releases them along with the form.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormPostIt));
			this.richTextBox1 = new RichTextBoxRtf();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuNew = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuDelete = new System.Windows.Forms.MenuItem();
			this.menuSave = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemFontBg = new System.Windows.Forms.MenuItem();
			this.menuColor = new System.Windows.Forms.MenuItem();
			this.menuItemOpacity = new System.Windows.Forms.MenuItem();
			this.menuItemO_0 = new System.Windows.Forms.MenuItem();
			this.menuItemO_10 = new System.Windows.Forms.MenuItem();
			this.menuItemO_20 = new System.Windows.Forms.MenuItem();
			this.menuItemO_30 = new System.Windows.Forms.MenuItem();
			this.menuItemO_40 = new System.Windows.Forms.MenuItem();
			this.menuItemO_50 = new System.Windows.Forms.MenuItem();
			this.menuItemO_60 = new System.Windows.Forms.MenuItem();
			this.menuItemO_70 = new System.Windows.Forms.MenuItem();
			this.menuItemO_80 = new System.Windows.Forms.MenuItem();
			this.menuItemO_90 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuUnderline = new System.Windows.Forms.MenuItem();
			this.menuBold = new System.Windows.Forms.MenuItem();
			this.menuItalic = new System.Windows.Forms.MenuItem();
			this.menuMiddle = new System.Windows.Forms.MenuItem();
			this.menuFont = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuImage = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuClear = new System.Windows.Forms.MenuItem();
			this.menuUndo = new System.Windows.Forms.MenuItem();
			this.menuRedo = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuCopy = new System.Windows.Forms.MenuItem();
			this.menuCut = new System.Windows.Forms.MenuItem();
			this.menuPaste = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemScreenTop = new System.Windows.Forms.MenuItem();
			this.menuHide = new System.Windows.Forms.MenuItem();
			this.menuClose = new System.Windows.Forms.MenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.labelResize = new System.Windows.Forms.Label();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// richTextBox1
			// 
			this.richTextBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.richTextBox1.AllowDrop = true;
			this.richTextBox1.AutoWordSelection = true;
			this.richTextBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(254)), ((System.Byte)(199)));
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox1.ContextMenu = this.contextMenu1;
			this.richTextBox1.HideSelection = false;
			this.richTextBox1.Location = new System.Drawing.Point(1, 9);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(191, 160);
			this.richTextBox1.TabIndex = 3;
			this.richTextBox1.Text = "";
			this.richTextBox1.WordWrap = false;
			this.richTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextBox1_KeyDown);
			this.richTextBox1.Resize += new System.EventHandler(this.richTextBox1_Resize);
			this.richTextBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseDown);
			this.richTextBox1.ContentsResized += new System.Windows.Forms.ContentsResizedEventHandler(this.richTextBox1_ContentsResized);
			this.richTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.richTextBox1_KeyPress);
			this.richTextBox1.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
			this.richTextBox1.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richTextBox1_LinkClicked);
			this.richTextBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseUp);
			this.richTextBox1.SelectionChanged += new System.EventHandler(this.richTextBox1_SelectionChanged);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuNew,
																						 this.menuItem7,
																						 this.menuDelete,
																						 this.menuSave,
																						 this.menuItem2,
																						 this.menuItemFontBg,
																						 this.menuColor,
																						 this.menuItemOpacity,
																						 this.menuItem5,
																						 this.menuUnderline,
																						 this.menuBold,
																						 this.menuItalic,
																						 this.menuMiddle,
																						 this.menuFont,
																						 this.menuItem1,
																						 this.menuImage,
																						 this.menuItem6,
																						 this.menuClear,
																						 this.menuUndo,
																						 this.menuRedo,
																						 this.menuItem8,
																						 this.menuCopy,
																						 this.menuCut,
																						 this.menuPaste,
																						 this.menuItem3,
																						 this.menuItemScreenTop,
																						 this.menuHide,
																						 this.menuClose});
			// 
			// menuNew
			// 
			this.menuNew.Index = 0;
			this.menuNew.Text = "새 포스트잇";
			this.menuNew.Click += new System.EventHandler(this.menuNew_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 1;
			this.menuItem7.Text = "-";
			// 
			// menuDelete
			// 
			this.menuDelete.Index = 2;
			this.menuDelete.Text = "삭제";
			this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
			// 
			// menuSave
			// 
			this.menuSave.Index = 3;
			this.menuSave.Text = "저장";
			this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 4;
			this.menuItem2.Text = "-";
			// 
			// menuItemFontBg
			// 
			this.menuItemFontBg.Index = 5;
			this.menuItemFontBg.Text = "배경 색상";
			this.menuItemFontBg.Click += new System.EventHandler(this.menuItemFontBg_Click);
			// 
			// menuColor
			// 
			this.menuColor.Index = 6;
			this.menuColor.Text = "글자 색상";
			this.menuColor.Click += new System.EventHandler(this.menuColor_Click);
			// 
			// menuItemOpacity
			// 
			this.menuItemOpacity.Index = 7;
			this.menuItemOpacity.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.menuItemO_0,
																							this.menuItemO_10,
																							this.menuItemO_20,
																							this.menuItemO_30,
																							this.menuItemO_40,
																							this.menuItemO_50,
																							this.menuItemO_60,
																							this.menuItemO_70,
																							this.menuItemO_80,
																							this.menuItemO_90});
			this.menuItemOpacity.Text = "투명도 설정";
			// 
			// menuItemO_0
			// 
			this.menuItemO_0.Index = 0;
			this.menuItemO_0.RadioCheck = true;
			this.menuItemO_0.Text = "0 %";
			this.menuItemO_0.Click += new System.EventHandler(this.menuItemO_0_Click);
			// 
			// menuItemO_10
			// 
			this.menuItemO_10.Index = 1;
			this.menuItemO_10.RadioCheck = true;
			this.menuItemO_10.Text = "10 %";
			this.menuItemO_10.Click += new System.EventHandler(this.menuItemO_10_Click);
			// 
			// menuItemO_20
			// 
			this.menuItemO_20.Index = 2;
			this.menuItemO_20.RadioCheck = true;
			this.menuItemO_20.Text = "20 %";
			this.menuItemO_20.Click += new System.EventHandler(this.menuItemO_20_Click);
			// 
			// menuItemO_30
			// 
			this.menuItemO_30.Index = 3;
			this.menuItemO_30.RadioCheck = true;
			this.menuItemO_30.Text = "30 %";
			this.menuItemO_30.Click += new System.EventHandler(this.menuItemO_30_Click);
			// 
			// menuItemO_40
			// 
			this.menuItemO_40.Index = 4;
			this.menuItemO_40.RadioCheck = true;
			this.menuItemO_40.Text = "40 %";
			this.menuItemO_40.Click += new System.EventHandler(this.menuItemO_40_Click);
			// 
			// menuItemO_50
			// 
			this.menuItemO_50.Index = 5;
			this.menuItemO_50.RadioCheck = true;
			this.menuItemO_50.Text = "50 %";
			this.menuItemO_50.Click += new System.EventHandler(this.menuItemO_50_Click);
			// 
			// menuItemO_60
			// 
			this.menuItemO_60.Index = 6;
			this.menuItemO_60.RadioCheck = true;
			this.menuItemO_60.Text = "60 %";
			this.menuItemO_60.Click += new System.EventHandler(this.menuItemO_60_Click);
			// 
			// menuItemO_70
			// 
			this.menuItemO_70.Index = 7;
			this.menuItemO_70.RadioCheck = true;
			this.menuItemO_70.Text = "70 %";
			this.menuItemO_70.Click += new System.EventHandler(this.menuItemO_70_Click);
			// 
			// menuItemO_80
			// 
			this.menuItemO_80.Index = 8;
			this.menuItemO_80.RadioCheck = true;
			this.menuItemO_80.Text = "80 %";
			this.menuItemO_80.Click += new System.EventHandler(this.menuItemO_80_Click);
			// 
			// menuItemO_90
			// 
			this.menuItemO_90.Index = 9;
			this.menuItemO_90.RadioCheck = true;
			this.menuItemO_90.Text = "90 %";
			this.menuItemO_90.Click += new System.EventHandler(this.menuItemO_90_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 8;
			this.menuItem5.Text = "-";
			// 
			// menuUnderline
			// 
			this.menuUnderline.Index = 9;
			this.menuUnderline.Text = "밑줄";
			this.menuUnderline.Click += new System.EventHandler(this.menuUnderline_Click);
			// 
			// menuBold
			// 
			this.menuBold.Index = 10;
			this.menuBold.Text = "진하게";
			this.menuBold.Click += new System.EventHandler(this.menuBold_Click);
			// 
			// menuItalic
			// 
			this.menuItalic.Index = 11;
			this.menuItalic.Text = "기울임";
			this.menuItalic.Click += new System.EventHandler(this.menuItalic_Click);
			// 
			// menuMiddle
			// 
			this.menuMiddle.Index = 12;
			this.menuMiddle.Text = "중간줄";
			this.menuMiddle.Click += new System.EventHandler(this.menuMiddle_Click);
			// 
			// menuFont
			// 
			this.menuFont.Index = 13;
			this.menuFont.Text = "폰트 설정";
			this.menuFont.Click += new System.EventHandler(this.menuFont_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 14;
			this.menuItem1.Text = "-";
			// 
			// menuImage
			// 
			this.menuImage.Index = 15;
			this.menuImage.Text = "이미지 추가";
			this.menuImage.Click += new System.EventHandler(this.menuImage_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 16;
			this.menuItem6.Text = "-";
			// 
			// menuClear
			// 
			this.menuClear.Index = 17;
			this.menuClear.Text = "전체 내용 지우기";
			this.menuClear.Popup += new System.EventHandler(this.menuClear_Popup);
			this.menuClear.Click += new System.EventHandler(this.menuClear_Click);
			// 
			// menuUndo
			// 
			this.menuUndo.Index = 18;
			this.menuUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			this.menuUndo.Text = "실행 취소";
			this.menuUndo.Click += new System.EventHandler(this.menuUndo_Click);
			// 
			// menuRedo
			// 
			this.menuRedo.Index = 19;
			this.menuRedo.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
			this.menuRedo.Text = "다시 실행";
			this.menuRedo.Click += new System.EventHandler(this.menuRedo_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 20;
			this.menuItem8.Text = "-";
			// 
			// menuCopy
			// 
			this.menuCopy.Enabled = false;
			this.menuCopy.Index = 21;
			this.menuCopy.Text = "복사하기";
			this.menuCopy.Popup += new System.EventHandler(this.menuCopy_Popup);
			this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
			// 
			// menuCut
			// 
			this.menuCut.Enabled = false;
			this.menuCut.Index = 22;
			this.menuCut.Text = "잘라내기";
			this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
			// 
			// menuPaste
			// 
			this.menuPaste.Index = 23;
			this.menuPaste.Text = "붙여넣기";
			this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 24;
			this.menuItem3.Text = "-";
			// 
			// menuItemScreenTop
			// 
			this.menuItemScreenTop.Index = 25;
			this.menuItemScreenTop.Text = "항상 화면 제일 위에";
			this.menuItemScreenTop.Click += new System.EventHandler(this.menuItemScreenTop_Click);
			// 
			// menuHide
			// 
			this.menuHide.Index = 26;
			this.menuHide.OwnerDraw = true;
			this.menuHide.Text = "숨기기";
			this.menuHide.Click += new System.EventHandler(this.menuHide_Click);
			// 
			// menuClose
			// 
			this.menuClose.Index = 27;
			this.menuClose.Text = "닫기";
			this.menuClose.Click += new System.EventHandler(this.menuClose_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "jpg";
			this.openFileDialog1.Filter = "JPG 파일|*.jpg|GIF 파일|*.gif|BMP 파일|*.bmp";
			this.openFileDialog1.Title = "포스트잇에 추가를 원하는 이미지 파일을 선택하십시오.";
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// oleDbConnection1
			// 
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database " +
				"Locking Mode=1;Data Source=\"lanrerelPostIt.mdb\";Mode=Share Deny None;Jet OLEDB:Eng" +
				"ine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLE" +
				"DB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact " +
				"Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create Sy" +
				"stem Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin;Je" +
				"t OLEDB:DataBase Password=DB_PASSWORD; Jet OLEDB:Global Bulk Transactions=1";
			// 
			// labelResize
			// 
			this.labelResize.BackColor = System.Drawing.Color.Transparent;
			this.labelResize.CausesValidation = false;
			this.labelResize.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
			this.labelResize.Image = ((System.Drawing.Image)(resources.GetObject("labelResize.Image")));
			this.labelResize.Location = new System.Drawing.Point(177, 174);
			this.labelResize.Name = "labelResize";
			this.labelResize.Size = new System.Drawing.Size(18, 18);
			this.labelResize.TabIndex = 4;
			this.labelResize.Click += new System.EventHandler(this.labelResize_Click);
			this.labelResize.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelResize_MouseUp);
			this.labelResize.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelResize_MouseMove);
			this.labelResize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelResize_MouseDown);
			// 
			// imageList2
			// 
			this.imageList2.ImageSize = new System.Drawing.Size(21, 16);
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(185, 2);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(8, 6);
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// FormPostIt
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.Gray;
			this.ClientSize = new System.Drawing.Size(193, 150);
			this.Controls.Add(this.labelResize);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.richTextBox1);
			this.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(1, 1);
			this.Name = "FormPostIt";
			this.ShowInTaskbar = false;
			this.Text = "FormPostIt";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormPostIt_MouseDown);
			this.Load += new System.EventHandler(this.FormPostIt_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormPostIt_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormPostIt_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonSave_Click(object sender, System.EventArgs e)
		{	
		}


		/// <summary>
		/// Records the cursor and window origin that FormPostIt_MouseMove measures the drag from.
		/// </summary>
		private void FormPostIt_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint = new Point(Control.MousePosition.X, Control.MousePosition.Y);
			ipt_formLocation = new Point(this.DesktopLocation.X, this.DesktopLocation.Y);
		}

		private void FormPostIt_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) 
			{
				int li_x, li_y;
				// The window moves by the cursor's displacement: window at (100,100), press at
				// (300,200), cursor now at (320,190) puts the window at (120,90).
				li_x = ipt_formLocation.X + (Control.MousePosition.X - ipt_mousePoint.X);
				li_y = ipt_formLocation.Y + (Control.MousePosition.Y - ipt_mousePoint.Y);
				this.DesktopLocation = new Point(li_x, li_y);
			}
		}


		/// <summary>
		/// Same drag bookkeeping as the form's own mouse handlers, using the same two origin
		/// fields.
		/// </summary>
		private void postItText_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint = new Point(Control.MousePosition.X, Control.MousePosition.Y);
			ipt_formLocation = new Point(this.DesktopLocation.X, this.DesktopLocation.Y);
		}

		private void postItText_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) 
			{
				int li_x, li_y;
				li_x = ipt_formLocation.X + (Control.MousePosition.X - ipt_mousePoint.X);
				li_y = ipt_formLocation.Y + (Control.MousePosition.Y - ipt_mousePoint.Y);
				this.DesktopLocation = new Point(li_x, li_y);
			}
		}

		private void menuFont_Click(object sender, System.EventArgs e)
		{
			// Cancelling the dialog leaves the selection's font as it was.
			if (fontDialog1.ShowDialog() != DialogResult.OK) return;
			richTextBox1.SelectionFont = fontDialog1.Font;
		}

		private void menuColor_Click(object sender, System.EventArgs e)
		{
			if (colorDialog1.ShowDialog() != DialogResult.OK) return;
			richTextBox1.SelectionColor = colorDialog1.Color;
			// A colour change counts as an edit, so the next save or close prompt includes it.
			ib_saveChk = true;
		}

		private void menuImage_Click(object sender, System.EventArgs e)
		{
			int li_imageWidth, li_imageHeight, li_walkingItemWidth, li_walkingItemHeight, li_resizeImageWidth;

			string ls_dir = Application.StartupPath;

			if (openFileDialog1.ShowDialog() != DialogResult.OK) {
				return;
			}
			Image image1 = Image.FromFile((String) openFileDialog1.FileName.ToString());
			li_walkingItemWidth  = image1.Size.Width;
			li_walkingItemHeight = image1.Size.Height;
			// The target width is 21 less than the text box width, and the height keeps the
			// image's aspect ratio. With a 198-wide box the target is 177, so a 400x300 image
			// becomes 177x132.
			li_resizeImageWidth = richTextBox1.Size.Width - 21;
			li_imageWidth = li_resizeImageWidth;
			li_imageHeight = li_walkingItemHeight * li_resizeImageWidth / li_walkingItemWidth;

			// A tall image is instead limited to the target in height, with its width scaled down.
			// For a 300x600 image, the first pass gives 177x354, and this branch turns that into
			// 88x177.
			if(li_imageHeight > li_resizeImageWidth)	{
				li_walkingItemHeight = li_imageHeight;
				li_walkingItemWidth = li_imageWidth;

				li_imageHeight = li_resizeImageWidth;
				li_imageWidth = li_walkingItemWidth * li_resizeImageWidth / li_walkingItemHeight;
			}
			// The thumbnail goes in through the clipboard and Paste, so whatever the clipboard
			// held before is replaced.
			Clipboard.SetDataObject(image1.GetThumbnailImage(li_imageWidth, li_imageHeight, null, IntPtr.Zero));
			richTextBox1.Paste();
			image1.Dispose();
			richTextBox1.AppendText("\n");
			richTextBox1.Focus();
			// Restores the working directory, which the file dialog may have moved.
			Environment.CurrentDirectory = ls_dir;
		}

		private void menuClear_Click(object sender, System.EventArgs e)
		{
			// Setting the text raises TextChanged, so clearing counts as a change.
			richTextBox1.Text = "";
		}

		private void menuCopy_Click(object sender, System.EventArgs e)
		{
			richTextBox1.Copy();
		}

		private void menuCut_Click(object sender, System.EventArgs e)
		{
			richTextBox1.Cut();
		}

		private void menuPaste_Click(object sender, System.EventArgs e)
		{
			richTextBox1.Paste();
		}

		/// <summary>
		/// 새 포스트잇
		/// </summary>
		private void menuNew_Click(object sender, System.EventArgs e)
		{
			((PostIt.FormPostItMain)this.Owner).newPostIt();
		}

		/// <summary>
		/// Any change to the text marks the note dirty. This includes RTF assigned in code, which
		/// is why Load clears the flag again afterwards.
		/// </summary>
		private void richTextBox1_TextChanged(object sender, System.EventArgs e)
		{
			this.ib_saveChk = true;
		}

		/// <summary>
		/// 포스트잇 저장
		/// </summary>
		private void menuSave_Click(object sender, System.EventArgs e)
		{
			savePostIt();
		}

		// 숨기기
		private void menuHide_Click(object sender, System.EventArgs e)
		{
			// With unsaved changes the user chooses first: Cancel stops the hide, Yes saves, and
			// No goes on without saving.
			if (ib_saveChk) {
				DialogResult li_result;
				li_result = MessageBox.Show("포스트잇 내용이 변경되었습니다.\r\n\r\n 저장하시겠습니까 ?", "알림", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

				if(li_result == DialogResult.Cancel)	{
					return;
				}
				if(li_result == DialogResult.Yes)	{
					savePostIt();
				}							
			}

			// On Yes the state becomes "2" and savePostIt runs, which writes only if the change
			// flag is set. The window is then minimized and hidden rather than closed, so the
			// owner keeps the form.
			if (MessageBox.Show("숨기기 설정 해제는 포스트잇 메인에서 할 수 있습니다. \r\n\r\n숨기기 설정을 하면 해당 포스트잇을 화면에서 보이지않게합니다. \r\n\r\n설정하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)	{
				is_postState = "2";
				savePostIt();
				WindowState = System.Windows.Forms.FormWindowState.Minimized;
				this.Hide();
			}
		}

		public long getID () {
			return il_postItID; 		
		}

		/// <summary>
		/// 포스트잇 저장 : PostIt 일반 저장
		/// </summary>
		private void savePostIt() {

			// No change flagged means nothing is written and no message is shown.
			if(!ib_saveChk)	{
				return;
			}

			oleDbConnection1.Open();

			ii_desktopX = this.DesktopLocation.X;
			ii_desktopY = this.DesktopLocation.Y;									
			
			String ls_query;
			// A new note gets an insert that includes skinType; a stored note gets an update keyed
			// by postItID that leaves skinType alone.
			if (ib_isNew)		{
				ls_query = "insert into postIt ";
				ls_query += "		(postMemo, postDate, skinType, postState, locationX, locationY, postMemoText, sizeWidth, sizeHeight, topMost) ";
				ls_query += "values ";
				ls_query += "		(@postMemo, @postDate, @skinType, @postState, @locationX, @locationY, @postMemoText, @sizeWidth, @sizeHeight, @topMost)";
				
				// OleDb binds parameters by position, not by name, so each Add must follow the
				// order of the placeholders in the query text.
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@postMemo", this.richTextBox1.Rtf.ToString());
				// The postDate column receives the background colour as ARGB text: the default
				// (254,254,199) is stored as "-65849".
				oleDbCommand1.Parameters.Add("@postDate", this.richTextBox1.BackColor.ToArgb().ToString());
				oleDbCommand1.Parameters.Add("@skinType", is_skinType);
				// The postState column receives the opacity step, not is_postState.
				oleDbCommand1.Parameters.Add("@postState", ii_opacity.ToString());
				oleDbCommand1.Parameters.Add("@locationX", ii_desktopX);
				oleDbCommand1.Parameters.Add("@locationY", ii_desktopY);
				oleDbCommand1.Parameters.Add("@postMemoText", this.richTextBox1.Text);
				oleDbCommand1.Parameters.Add("@sizeWidth", this.Size.Width);
				oleDbCommand1.Parameters.Add("@sizeHeight", this.Size.Height);
				oleDbCommand1.Parameters.Add("@topMost", is_topMost);
			} else {
				ls_query = "update postIt ";
				ls_query += "set ";
				ls_query += "		postMemo = @postMemo, ";
				ls_query += "		postDate = @postDate, ";
				ls_query += "		postState = @postState, ";
				ls_query += "		locationX = @locationX, ";
				ls_query += "		locationY = @locationY, ";
				ls_query += "		postMemoText = @postMemoText, ";
				ls_query += "		sizeWidth = @sizeWidth, ";
				ls_query += "		sizeHeight = @sizeHeight, ";
				ls_query += "		topMost = @topMost ";
				ls_query += "where ";
				ls_query += "		postItID = @id";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@postMemo", this.richTextBox1.Rtf.ToString());
				oleDbCommand1.Parameters.Add("@postDate", this.richTextBox1.BackColor.ToArgb().ToString());
				oleDbCommand1.Parameters.Add("@postState", ii_opacity.ToString());
				oleDbCommand1.Parameters.Add("@locationX", ii_desktopX);
				oleDbCommand1.Parameters.Add("@locationY", ii_desktopY);
				oleDbCommand1.Parameters.Add("@postMemoText", this.richTextBox1.Text);
				oleDbCommand1.Parameters.Add("@sizeWidth", this.Size.Width);
				oleDbCommand1.Parameters.Add("@sizeHeight", this.Size.Height);
				oleDbCommand1.Parameters.Add("@topMost", is_topMost);
				// @id is added last because it is the last placeholder, in the WHERE clause.
				oleDbCommand1.Parameters.Add("@id", il_postItID);
			}

			// A failed insert or update is shown to the user and ends the save: no ID lookup, no
			// list refresh and no success message, so a new note stays new.
			try
			{
				oleDbCommand1.ExecuteNonQuery();
			}
			catch(System.Exception e)
			{
				MessageBox.Show(e.Message);
				oleDbConnection1.Close();
				return;
			}
		
			// Reached only when the insert or update succeeded.
			oleDbCommand1.Dispose();


			// 새로운 POST IT 이면 ID를 참조한다.
			if (ib_isNew) {
				// The new row's key is read back as the table's highest postItID, on the same open
				// connection.
				ls_query = " select ";
				ls_query += "		max(postItID) ";
				ls_query += " from ";
				ls_query += "		postIt ";
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, oleDbConnection1);
				
				// The scalar is converted through its text form into an int and then stored in the
				// long field.
				il_postItID = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());		
				
				oleDbCommand1.Dispose();
			}
			oleDbConnection1.Close();

			
			// main.cs에 display
			((PostIt.FormPostItMain)this.Owner).loadPostItList();
			// 저장했습니다. 알려줌
			MessageBox.Show("저장하였습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
			// Only a fully successful save gets here; later saves of this note update the row just
			// inserted.
			ib_isNew = false;	// 새로운 POST IT가 더이상 아님
		}

		/// <summary>
		/// 포스트잇 저장 : Main 전용 함수.  PostIt에 대한 전체 저장 실행
		/// </summary>
		private void saveAutoByMain() {

			// The same write as savePostIt, but it does not refresh the owner's list, does not
			// show a message and does not change ib_isNew.
			if(!ib_saveChk)	{
				return;
			}

			oleDbConnection1.Open();

			ii_desktopX = this.DesktopLocation.X;
			ii_desktopY = this.DesktopLocation.Y;									
			
			String ls_query;
			if (ib_isNew)		{
				ls_query = "insert into postIt ";
				ls_query += "		(postMemo, postDate, skinType, postState, locationX, locationY, postMemoText, sizeWidth, sizeHeight, topMost) ";
				ls_query += "values ";
				ls_query += "		(@postMemo, @postDate, @skinType, @postState, @locationX, @locationY, @postMemoText, @sizeWidth, @sizeHeight, @topMost)";
				
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@postMemo", this.richTextBox1.Rtf.ToString());
				oleDbCommand1.Parameters.Add("@postDate", this.richTextBox1.BackColor.ToArgb().ToString());
				oleDbCommand1.Parameters.Add("@skinType", is_skinType);
				oleDbCommand1.Parameters.Add("@postState", ii_opacity.ToString());
				oleDbCommand1.Parameters.Add("@locationX", ii_desktopX);
				oleDbCommand1.Parameters.Add("@locationY", ii_desktopY);
				oleDbCommand1.Parameters.Add("@postMemoText", this.richTextBox1.Text);
				oleDbCommand1.Parameters.Add("@sizeWidth", this.Size.Width);
				oleDbCommand1.Parameters.Add("@sizeHeight", this.Size.Height);
				oleDbCommand1.Parameters.Add("@topMost", is_topMost);
			} else {
				ls_query = "update postIt ";
				ls_query += "set ";
				ls_query += "		postMemo = @postMemo, ";
				ls_query += "		postDate = @postDate, ";
				ls_query += "		postState = @postState, ";
				ls_query += "		locationX = @locationX, ";
				ls_query += "		locationY = @locationY, ";
				ls_query += "		postMemoText = @postMemoText, ";
				ls_query += "		sizeWidth = @sizeWidth, ";
				ls_query += "		sizeHeight = @sizeHeight, ";
				ls_query += "		topMost = @topMost ";
				ls_query += "where ";
				ls_query += "		postItID = @id";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@postMemo", this.richTextBox1.Rtf.ToString());
				oleDbCommand1.Parameters.Add("@postDate", this.richTextBox1.BackColor.ToArgb().ToString());
				oleDbCommand1.Parameters.Add("@postState", ii_opacity.ToString());
				oleDbCommand1.Parameters.Add("@locationX", ii_desktopX);
				oleDbCommand1.Parameters.Add("@locationY", ii_desktopY);
				oleDbCommand1.Parameters.Add("@postMemoText", this.richTextBox1.Text);
				oleDbCommand1.Parameters.Add("@sizeWidth", this.Size.Width);
				oleDbCommand1.Parameters.Add("@sizeHeight", this.Size.Height);
				oleDbCommand1.Parameters.Add("@topMost", is_topMost);
				oleDbCommand1.Parameters.Add("@id", il_postItID);
			}

			try
			{
				oleDbCommand1.ExecuteNonQuery();
			}
			catch(System.Exception e)
			{
				MessageBox.Show(e.Message);
				oleDbConnection1.Close();
				return;
			}
		
			oleDbCommand1.Dispose();


			// 새로운 POST IT 이면 ID를 참조한다.
			if (ib_isNew) {
				ls_query = " select ";
				ls_query += "		max(postItID) ";
				ls_query += " from ";
				ls_query += "		postIt ";
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, oleDbConnection1);
				
				il_postItID = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());		
				
				oleDbCommand1.Dispose();
			}
			oleDbConnection1.Close();
		}			
	
		/// <summary>
		/// 포스트잇 삭제
		/// </summary>
		private void deletePostIt() {

			// Removes the row by postItID. The form itself is left for the caller to close.
			oleDbConnection1.Open();

			String ls_query;
			ls_query = "delete from postIt ";
			ls_query += "where ";
			ls_query += "		postItID = @id";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@id", il_postItID);

			// ExecuteNonQuery returns the number of rows affected. Only a negative result shows
			// the error text, so zero rows counts as success and clears the change flag, and
			// closing then skips the save prompt.
			if (oleDbCommand1.ExecuteNonQuery()	< 0	)		{
				System.Windows.Forms.MessageBox.Show("자료 저장에 문제가 있습니다.\r\n\r\n고객 지원팀에 알려주시기 바랍니다.", "알림");
			} else {
				ib_saveChk = false;
			}
			oleDbConnection1.Close();
		}
		
		private void menuClose_Click(object sender, System.EventArgs e)
		{
			// closePostIT already hides the form; the window stays alive for the owner.
			closePostIT();
			this.Hide();			
		}

		/// <summary>
		/// 	main.cs/onClosetrue에서 발생시키는 함수
		/// </summary>
		public void closePostIT()		{
		
			// 포커스(Focus)를 줌
			this.Focus();

			// 변경사항 저장가능성이 있으면...
			if(ib_saveChk)	{
				
				((PostIt.FormPostItMain)this.Owner).uncheckPostItTopMost();

				// 변경 사항을 저장확인하는 메시지를 Display
				DialogResult li_result;
				// Unlike hiding, there is no Cancel here: No simply leaves the changes unsaved.
				// The owner's top-most handling is unchecked before this prompt only when there
				// are changes, and is checked again afterwards in every case.
				li_result = MessageBox.Show("포스트잇 내용이 변경되었습니다.\r\n\r\n 저장하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				
				if(li_result == DialogResult.Yes)	{
					savePostIt();
				}
			}
			((PostIt.FormPostItMain)this.Owner).checkPostItTopMostSub();
			// The form is hidden, not closed, so the owner can still reach it and its ID.
			this.Hide();
		}

		/// <summary>
		/// main.cs에서 발생시키는 함수
		/// </summary>
		public void savePostItByMain()		{			

			// The form is focused first, as closePostIT also does before its prompt.
			this.Focus();
			saveAutoByMain();
		}

		/// <summary>
		/// Lets the owner see whether the note has unsaved changes.
		/// </summary>
		public bool getSaveChk()		{			
			return ib_saveChk;
		}

		private void richTextBox1_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
		{
			// The link text goes to Process.Start, which opens it with the shell's associated
			// handler.
			System.Diagnostics.Process.Start(e.LinkText);
		}

		private void richTextBox1_ContentsResized(object sender, System.Windows.Forms.ContentsResizedEventArgs e)
		{
		}

		private void richTextBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The name is compared as text, so only a selection made up of an object alone
			// matches; a mix of text and object gives a combined name.
			if(richTextBox1.SelectionType.ToString() == "Object")		{			 /* OLE, 그림... */
				ib_mouseDown = true;
				ipt_mousePoint.X = Control.MousePosition.X;
				ipt_mousePoint.Y = Control.MousePosition.Y;
			}
		}

		private void richTextBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(ib_mouseDown)	{
				ib_mouseDown = false;
			}
			// Copy (item 21) and Cut (item 22) are enabled only while some text is selected.
			if(richTextBox1.SelectedText.Length > 0)		{		/* 선택된 문자열이 0 보다큰지 체크 */
				contextMenu1.MenuItems[21].Enabled = true;
				contextMenu1.MenuItems[22].Enabled = true;
			} else {
				contextMenu1.MenuItems[21].Enabled = false;
				contextMenu1.MenuItems[22].Enabled = false;
			}
		}

		private void richTextBox1_SelectionChanged(object sender, System.EventArgs e)
		{
			
		}

		private void richTextBox1_Resize(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// 포스트잇 상태 메소드
		/// </summary>
		public string getPostState () {
			return is_postState;
		}

		/// <summary>
		/// 포스트잇 삭제
		/// </summary>
		private void menuDelete_Click(object sender, System.EventArgs e)
		{		//** 포스트잇 Delete
			// A new note has no row yet, so it is only marked "2" and hidden. A stored note is
			// deleted from the database, and its row is removed from the owner's list by ID.
			if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)	{
				if (ib_isNew) {
					is_postState = "2";
					this.Hide();
				} else {
					deletePostIt();
					is_postState = "2";
					((PostIt.FormPostItMain)this.Owner).deleteRow(Convert.ToInt32(il_postItID));
				}
				// Either way the form is then closed.
				this.Close();
			}
		}

		private void menuClear_Popup(object sender, System.EventArgs e)
		{
		
		}

		private void menuCopy_Popup(object sender, System.EventArgs e)
		{
		
		}

		private void menuBold_Click(object sender, System.EventArgs e)
		{
			string ls_fontName;
			float lf_fontSize;

			System.Drawing.Font lo_font = richTextBox1.SelectionFont ?? richTextBox1.Font;
			System.Drawing.FontStyle lo_fontStyle = lo_font.Style;
			ls_fontName = lo_font.Name;
			lf_fontSize = lo_font.Size;

			// The check mark, not the selection's current style, decides whether the style is
			// removed or added. Indices 9–12 are underline, bold, italic and strikeout. A selection
			// that mixes fonts has no SelectionFont; the text box's font then stands in.
			if (contextMenu1.MenuItems[10].Checked) {
				lo_fontStyle ^= System.Drawing.FontStyle.Bold;
				contextMenu1.MenuItems[10].Checked = false;
			} else {
				lo_fontStyle |= System.Drawing.FontStyle.Bold;
				contextMenu1.MenuItems[10].Checked = true;
			}

			// The new font keeps the name, size and other styles of the selection's first font;
			// only bold changes.
			lo_font = new System.Drawing.Font(ls_fontName, lf_fontSize, lo_fontStyle);
			richTextBox1.SelectionFont = lo_font;
		}

		private void menuUndo_Click(object sender, System.EventArgs e)
		{
			this.richTextBox1.Undo();
		}

		private void menuRedo_Click(object sender, System.EventArgs e)
		{
			this.richTextBox1.Redo();
		}

		private void menuUnderline_Click(object sender, System.EventArgs e)
		{
			string ls_fontName;
			float lf_fontSize;

			System.Drawing.Font lo_font = richTextBox1.SelectionFont ?? richTextBox1.Font;
			System.Drawing.FontStyle lo_fontStyle = lo_font.Style;
			ls_fontName = lo_font.Name;
			lf_fontSize = lo_font.Size;

			// Same scheme as menuBold, using the check mark on item 9 and the Underline style.
			if (contextMenu1.MenuItems[9].Checked) {
				lo_fontStyle ^= System.Drawing.FontStyle.Underline;
				contextMenu1.MenuItems[9].Checked = false;
			} else {
				lo_fontStyle |= System.Drawing.FontStyle.Underline;
				contextMenu1.MenuItems[9].Checked = true;
			}

			lo_font = new System.Drawing.Font(ls_fontName, lf_fontSize, lo_fontStyle);
			richTextBox1.SelectionFont = lo_font;
		}
		
		private void menuItalic_Click(object sender, System.EventArgs e)
		{
			string ls_fontName;
			float lf_fontSize;

			System.Drawing.Font lo_font = richTextBox1.SelectionFont ?? richTextBox1.Font;
			System.Drawing.FontStyle lo_fontStyle = lo_font.Style;
			ls_fontName = lo_font.Name;
			lf_fontSize = lo_font.Size;

			// Same scheme as menuBold, using the check mark on item 11 and the Italic style.
			if (contextMenu1.MenuItems[11].Checked) {
				lo_fontStyle ^= System.Drawing.FontStyle.Italic;
				contextMenu1.MenuItems[11].Checked = false;
			} else {
				lo_fontStyle |= System.Drawing.FontStyle.Italic;
				contextMenu1.MenuItems[11].Checked = true;
			}

			lo_font = new System.Drawing.Font(ls_fontName, lf_fontSize, lo_fontStyle);
			richTextBox1.SelectionFont = lo_font;
		}

		private void menuMiddle_Click(object sender, System.EventArgs e)
		{
			string ls_fontName;
			float lf_fontSize;

			System.Drawing.Font lo_font = richTextBox1.SelectionFont ?? richTextBox1.Font;
			System.Drawing.FontStyle lo_fontStyle = lo_font.Style;
			ls_fontName = lo_font.Name;
			lf_fontSize = lo_font.Size;

			// Same scheme as menuBold, using the check mark on item 12 and the Strikeout style.
			if (contextMenu1.MenuItems[12].Checked) {
				lo_fontStyle ^= System.Drawing.FontStyle.Strikeout;
				contextMenu1.MenuItems[12].Checked = false;
			} else {
				lo_fontStyle |= System.Drawing.FontStyle.Strikeout;
				contextMenu1.MenuItems[12].Checked = true;
			}

			lo_font = new System.Drawing.Font(ls_fontName, lf_fontSize, lo_fontStyle);
			richTextBox1.SelectionFont = lo_font;
		}

		private void labelResize_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The resize origin; labelResize_MouseMove measures each step from here.
			ipt_mousePoint.X = Control.MousePosition.X;
			ipt_mousePoint.Y = Control.MousePosition.Y;
		}

		private void labelResize_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int li_imgX = 0, li_imgY = 0;

			if (e.Button == MouseButtons.Left) {
				int li_offsetX, li_offsetY;

				li_offsetX = Control.MousePosition.X - ipt_mousePoint.X;
				li_offsetY = Control.MousePosition.Y - ipt_mousePoint.Y;

				// No movement since the last step means nothing to do.
				if ((li_offsetX == 0) && (li_offsetY == 0))	{
					return;
				}
				// Each side has a minimum of 50 pixels. A step that would go below it is dropped
				// whole, and because the origin is not moved, the next event measures again from
				// the same point.
				if ((this.Size.Width + li_offsetX) < 50)	{
					return;
				}
				if ((this.Size.Height + li_offsetY) < 50)	{
					return;
				}
				ii_sizeWidth = (this.Size.Width + li_offsetX);
				ii_sizeHeight = (this.Size.Height + li_offsetY);

				Size size = new System.Drawing.Size(ii_sizeWidth, ii_sizeHeight);
				this.Size = size;
				// The text box grows by the same offset as the form; if that makes it taller than
				// the form, it is cut back by 6.
				System.Drawing.Size tempSize = new System.Drawing.Size((richTextBox1.Size.Width + li_offsetX), (richTextBox1.Size.Height + li_offsetY));
				if(tempSize.Height > ii_sizeHeight)	{
					tempSize.Height = tempSize.Height - 6;
				}
				richTextBox1.Size = tempSize;
				
				// The grip label moves with the corner, so it stays at the bottom-right.
				Point labelLocation = labelResize.Location;
				labelLocation.X = labelLocation.X + li_offsetX;
				labelLocation.Y = labelLocation.Y + li_offsetY;
				this.labelResize.Location = labelLocation;

				// 새로운 원점 정의
				ipt_mousePoint.X = Control.MousePosition.X;
				ipt_mousePoint.Y = Control.MousePosition.Y;

				// 새로 display
				this.Refresh();

			}
			// Runs on every mouse move over the grip, button or not, and keeps the close picture 8
			// pixels right of the grip.
			li_imgX = labelResize.Location.X + 8;
			li_imgY = pictureBox1.Location.Y;
			pictureBox1.Location = new Point(li_imgX, li_imgY);
		}

		/// <summary>
		/// 	size 설정변경 함수
		/// </summary>
		private void saveSize()
		{
			// Writes only the size columns. The change flag is left as it is: text or colour
			// edits still wait for the note's own save.
			oleDbConnection1.Open();
			String ls_query;

			ls_query = "update postIt ";
			ls_query += "set ";
			ls_query += "		sizeWidth = @sizeWidth, ";
			ls_query += "		sizeHeight = @sizeHeight ";
			ls_query += "where ";
			ls_query += "		postItID = @id";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@sizeWidth", this.Size.Width);
			oleDbCommand1.Parameters.Add("@sizeHeight", this.Size.Height);
			oleDbCommand1.Parameters.Add("@id", il_postItID);

			// A negative affected-row count shows the error text; zero rows is not reported.
			if (oleDbCommand1.ExecuteNonQuery()	< 0	)		{
				System.Windows.Forms.MessageBox.Show("자료 저장에 문제가 있습니다.\r\n\r\n고객 지원팀에 알려주시기 바랍니다.", "알림");
			}
			oleDbConnection1.Close();
		
		}

		/// <summary>
		/// location 설정 변경 함수
		/// </summary>
		private void saveLocation()
		{
			// Writes only the position columns, taken from DesktopLocation when the mouse is
			// released. The change flag is left as it is, as in saveSize.
			oleDbConnection1.Open();
			String ls_query;

			ls_query = "update postIt ";
			ls_query += "set ";
			ls_query += "		locationX = @locationX, ";
			ls_query += "		locationY = @locationY ";
			ls_query += "where ";
			ls_query += "		postItID = @id";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@locationX", this.DesktopLocation.X);
			oleDbCommand1.Parameters.Add("@locationY", this.DesktopLocation.Y);
			oleDbCommand1.Parameters.Add("@id", il_postItID);

			if (oleDbCommand1.ExecuteNonQuery()	< 0	)		{
				System.Windows.Forms.MessageBox.Show("자료 저장에 문제가 있습니다.\r\n\r\n고객 지원팀에 알려주시기 바랍니다.", "알림");
			}
			oleDbConnection1.Close();
		}

		private void labelResize_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A new note has no row to update; its size goes in with its first full save.
			if (ib_isNew) {
				return;
			}

			saveSize();
		}

		private void FormPostIt_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Fires after any mouse release on the form, so a plain click also rewrites the stored
			// position of a saved note.
			if (ib_isNew) {
				return;
			}
			saveLocation();
		}

		/// <summary>
		/// Form Load
		/// </summary>
		private void FormPostIt_Load(object sender, System.EventArgs e)
		{
			int li_resizeX = 0, li_resizeY = 0, li_width = 0, li_height = 0, li_imgY;
			String ls_dir;

			/// diplay resize image
			li_resizeX = labelResize.Location.X;
			li_resizeY = labelResize.Location.Y;
			li_imgY = pictureBox1.Location.Y;

			if (!ib_isNew) {
				// Saved notes are placed at their stored position and get their saved text; new notes
				// keep the default placement.
				this.Location = new System.Drawing.Point(ii_locationX, ii_locationY);
				this.richTextBox1.Rtf = is_memo;
			}

			iimg_labelResize = labelResize.Image;
			// Setting Rtf above raises TextChanged, which sets the flag. It is
			// cleared here so a freshly opened note starts unchanged.
			ib_saveChk = false;
			// The grip and close picture move by how much the form exceeds the 193x190 base. For a
			// 250x220 note, with the grip designed at (177,174), the grip goes to (233,203) and
			// the picture to x=242.
			li_width = this.Size.Width;
			li_width = li_width - 193;
			li_resizeX = li_resizeX + li_width;

			li_height = this.Size.Height - 190;
			li_resizeY = li_resizeY + li_height;
			labelResize.Location = new Point(li_resizeX - 1, li_resizeY - 1);
			pictureBox1.Location = new Point(li_resizeX + 8, li_imgY);

			ls_dir = ((PostIt.FormPostItMain)this.Owner).getNowDir();
			// Requires Owner to be a FormPostItMain before the form loads. The database path comes from its
			// getNowDir and replaces whatever connection string the constructor set.
			this.oleDbConnection1.ConnectionString = @"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=""" + ls_dir + @"\\lanrerelPostIt.mdb"";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD; Jet OLEDB:Global Bulk Transactions=1";
		}

		/// <summary>
		/// 환경 설정에서 Display 변경 설정되면 변경 적용
		/// </summary>
		/// <param name="as_title"></param>
		/// <param name="as_resize"></param>
		/// <param name="as_wordwrap"></param>
		/// <param name="as_scroll"></param>
		public void setDisplay(string as_title, string as_resize, string as_wordwrap, string as_scroll)
		{
			int li_richHeight;

			// The RTF is kept aside and put back at the end, so the layout changes below do not
			// lose the content.
			string ls_richTxt = this.richTextBox1.Rtf;

			// 포스트잇 상태가 비활성 일때 display하지 않는다.	// 화면 설정 변경 시 가끔 오류 발생 -2005/08/12
			if(is_postState != "1")	{
				return;	
			}
		
			/* 제목 Display */
			if(as_title == "2")		{
				richTextBox1.Location = new System.Drawing.Point(1, 1);
				li_richHeight = this.richTextBox1.Height + 6;
				richTextBox1.Size = new System.Drawing.Size(richTextBox1.Size.Width, li_richHeight);
				pictureBox1.Visible = false;
			} else {
				richTextBox1.Location = new System.Drawing.Point(1, 9);
				richTextBox1.Size = new System.Drawing.Size(ii_sizeWidth - 2, ii_sizeHeight - 10);
				pictureBox1.Visible = true;
			}

			if(as_title == "2")	{
				// Without the title strip, a text box taller than the stored form height is cut
				// back by 6.
				if(richTextBox1.Height > ii_sizeHeight)	{
					richTextBox1.Height = richTextBox1.Height - 6;
				}
			}
			

			//* Word wrap */
			if(as_wordwrap == "1")		{
				richTextBox1.WordWrap = true;		// wordwrap = 1 = 자동으로 줄 넘김
			}
			else {
				richTextBox1.WordWrap = false;		// wordwrap = 2 = 줄 넘김
			}
			
			// scroll display
			if(as_scroll == "1")	{				// scroll = 1 = 숨김
				richTextBox1.ScrollBars = RichTextBoxScrollBars.None;
			} else {								// scroll = 2 = 보여줌
				richTextBox1.ScrollBars = RichTextBoxScrollBars.Both;
			}

			// resize display
			if(as_resize == "1")	{
				labelResize.BringToFront();
			} else {
				labelResize.SendToBack();
			}

			// Putting the RTF back raises TextChanged, so after this call the note counts as
			// changed.
			this.richTextBox1.Rtf = ls_richTxt;
		}

		private void labelResize_Click(object sender, System.EventArgs e)
		{
		
		}

		public long getPostItID()	{
			return this.il_postItID;
		}

		private void richTextBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Key presses mark the note changed even before the text itself changes.
			ib_saveChk = true;
		}

		public string getTopMost()	{
			return is_topMost;
		}

		private void menuItemScreenTop_Click(object sender, System.EventArgs e)
		{
			// DB 및 IS 설정
			if(is_topMost == "Y")	{
				is_topMost = "N";

				contextMenu1.MenuItems[25].Checked = false;
				this.TopMost = false;				
			} else {
				is_topMost = "Y";

				contextMenu1.MenuItems[25].Checked = true;
				this.TopMost = true;
			}

			// 설정 내용 Database 저장
			String ls_query = @"update postIt ";
			ls_query += @"set ";
			ls_query += @"		topMost = @topMost ";
			ls_query += @"where ";
			ls_query += @"		postItID = @id";
			oleDbConnection1.Open();
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_query, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@topMost", is_topMost);
			oleDbCommand1.Parameters.Add("@id", il_postItID);
			// The update runs without a try block, so a database error is not caught here.
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			// The small picture at the top-right acts as a close button, with the same prompt as
			// the menu's close.
			this.closePostIT();
			this.Hide();
		}

		/// <summary>
		/// Lets the owner close the note with the same save prompt and hiding as the user's close.
		/// </summary>
		public void checkClose()	{
			this.closePostIT();
			this.Hide();
		}

		private void menuItemFontBg_Click(object sender, System.EventArgs e) {
			if (colorDialog1.ShowDialog() != DialogResult.OK) return;
			// The background colour is saved as ARGB text in the postDate column by the next full
			// save.
			richTextBox1.BackColor = colorDialog1.Color;
			ib_saveChk = true;
		}

	
		// opacity 설정
		private void menuItemO_0_Click(object sender, System.EventArgs e) {
			// Each opacity handler sets its step, applies Opacity = (10 - step) * 0.1 (step 0
			// gives 1.0, step 4 gives 0.6), unchecks every item and then checks its own. The check
			// must come after the reset, or it would be cleared.
			ii_opacity = 0;
			Opacity = (10-ii_opacity) * 0.1;
			resetMenuItemOpacities();
			this.ib_saveChk = true;
			menuItemO_0.Checked = true;
		}

		private void menuItemO_10_Click(object sender, System.EventArgs e) {
			ii_opacity = 1;
			Opacity = (10-ii_opacity) * 0.1;
			resetMenuItemOpacities();
			this.ib_saveChk = true;
			menuItemO_10.Checked = true;
		}

		private void menuItemO_20_Click(object sender, System.EventArgs e) {
			ii_opacity = 2;
			Opacity = (10-ii_opacity) * 0.1;
			resetMenuItemOpacities();
			this.ib_saveChk = true;
			menuItemO_20.Checked = true;
		}

		private void menuItemO_30_Click(object sender, System.EventArgs e) {
			ii_opacity = 3;
			Opacity = (10-ii_opacity) * 0.1;
			resetMenuItemOpacities();
			this.ib_saveChk = true;
			menuItemO_30.Checked = true;
		}

		private void menuItemO_40_Click(object sender, System.EventArgs e) {
			ii_opacity = 4;
			Opacity = (10-ii_opacity) * 0.1;
			resetMenuItemOpacities();
			this.ib_saveChk = true;
			menuItemO_40.Checked = true;
		}

		private void menuItemO_50_Click(object sender, System.EventArgs e) {
			ii_opacity = 5;
			Opacity = (10-ii_opacity) * 0.1;
			resetMenuItemOpacities();
			this.ib_saveChk = true;
			menuItemO_50.Checked = true;
		}

		private void menuItemO_60_Click(object sender, System.EventArgs e) {
			ii_opacity = 6;
			Opacity = (10-ii_opacity) * 0.1;
			resetMenuItemOpacities();
			this.ib_saveChk = true;
			menuItemO_60.Checked = true;
		}

		private void menuItemO_70_Click(object sender, System.EventArgs e) {
			ii_opacity = 7;
			Opacity = (10-ii_opacity) * 0.1;
			resetMenuItemOpacities();
			this.ib_saveChk = true;
			menuItemO_70.Checked = true;
		}

		private void menuItemO_80_Click(object sender, System.EventArgs e) {
			ii_opacity = 8;
			Opacity = (10-ii_opacity) * 0.1;
			// Here the flag is set before the reset; the menu state ends up the same either way.
			this.ib_saveChk = true;
			resetMenuItemOpacities();
			menuItemO_80.Checked = true;
		}

		private void menuItemO_90_Click(object sender, System.EventArgs e) {
			ii_opacity = 9;
			this.Opacity = (10-ii_opacity) * 0.1;
			resetMenuItemOpacities();
			this.ib_saveChk = true;
			menuItemO_90.Checked = true;
		}

		/**
		 * 사용자가 선택한 메뉴 이외의 투명도 초기화
		 **/
		private void resetMenuItemOpacities() {
			// Unchecks all ten opacity items; each caller then checks the one it chose.
			menuItemO_0.Checked = false;
			menuItemO_10.Checked = false;
			menuItemO_20.Checked = false;
			menuItemO_30.Checked = false;
			menuItemO_40.Checked = false;
			menuItemO_50.Checked = false;
			menuItemO_60.Checked = false;
			menuItemO_70.Checked = false;
			menuItemO_80.Checked = false;
			menuItemO_90.Checked = false;
		}

		private void richTextBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// Any key down marks the note changed, including keys that do not edit the text.
			ib_saveChk = true;
		}

		
	}
}
