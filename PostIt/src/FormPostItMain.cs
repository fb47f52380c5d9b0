/*
 * Runs a borderless main window with a tray icon that lists sticky notes stored in a Jet database
 * and opens a FormPostIt window for each note. On load, loadPostIt reads every postIt row into the
 * DataWindow list, creates owned note windows for rows whose skinType is "1", applies the
 * postItSetup display options to them and brings them to the front. Clicking a memo in the list
 * reopens or loads that note, and editing the chk column writes the new value back to skinType.
 * The ib_retrieve flag suppresses those writes while a load fills the list, and ib_closeChk
 * decides whether closing really exits or only hides the window to the tray.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using System.Threading;

namespace PostIt
{
	/// <summary>
	/// FormPostItMain에 대한 요약 설명입니다.
	/// </summary>
	public class FormPostItMain : System.Windows.Forms.Form {
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuNew;
		private System.Windows.Forms.MenuItem menuHomepage;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuMain;
		private System.Windows.Forms.MenuItem menuClose;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.MenuItem menuScreen;
		private System.Windows.Forms.Label labelClose;
		private System.Windows.Forms.Label labelAllPostIt;
		private System.Windows.Forms.Label labelNew;
		private System.Windows.Forms.Label labelHomepage;
		private System.Windows.Forms.Label labelSaveSetup;
		private System.Windows.Forms.Label labelHideSetup;
		/// <summary>
		/// List of notes; each row carries postitid, chk (mirrors skinType) and postmemo, the memo
		/// text with line breaks flattened to spaces.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Set when Windows asks to end the session, so other code can tell a shutdown from a user
		/// close.
		/// </summary>
		public static bool bEndSession;

		public FormPostItMain() {
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();			
			// Kept for getNowDir so callers can find the startup directory.
			is_nowDir = Application.StartupPath;

			string LS_NewHomePath = "";
			string LS_StartDir = Application.StartupPath;

			string[] str_getdrive = System.IO.Directory.GetLogicalDrives();
			// The comparison below is then always true, so the database path is always the
			// application's startup directory.
			LS_NewHomePath = "C";

			if ("C" == LS_NewHomePath)
			{
				LS_NewHomePath = LS_StartDir;
			}

			// Replaces the designer's relative Data Source with an absolute path to
			// lanrerelPostIt.mdb in the startup directory, so the database no longer depends on
			// the current working directory.
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + LS_NewHomePath + "\\\\lanrerelPostIt.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=1";

			// Points the DataWindow at yuritdw.pbl beside the executable instead of the designer's
			// build path; the DataWindow object is set again after the library so it is resolved
			// from that library.
			dw_list.LibraryList = LS_StartDir + "\\yuritdw.pbl";
			dw_list.DataWindowObject = "dw_postit_main";
			
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				if( notifyIcon1 != null )
				{
					// 팝업 메뉴가 메모리에서 지워지지 않도록 합니다.
					notifyIcon1.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		#region Windows Form Designer generated code
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormPostItMain));
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuNew = new System.Windows.Forms.MenuItem();
			this.menuMain = new System.Windows.Forms.MenuItem();
			this.menuScreen = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuHomepage = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuClose = new System.Windows.Forms.MenuItem();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.labelClose = new System.Windows.Forms.Label();
			this.labelAllPostIt = new System.Windows.Forms.Label();
			this.labelNew = new System.Windows.Forms.Label();
			this.labelHomepage = new System.Windows.Forms.Label();
			this.labelSaveSetup = new System.Windows.Forms.Label();
			this.labelHideSetup = new System.Windows.Forms.Label();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.ContextMenu = this.contextMenu1;
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Text = "Lanrerel - 포스트잇";
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuNew,
																						 this.menuMain,
																						 this.menuScreen,
																						 this.menuItem2,
																						 this.menuHelp,
																						 this.menuHomepage,
																						 this.menuItem3,
																						 this.menuClose});
			// 
			// menuNew
			// 
			this.menuNew.Index = 0;
			this.menuNew.Text = "새 포스트잇 작성";
			this.menuNew.Click += new System.EventHandler(this.menuNew_Click);
			// 
			// menuMain
			// 
			this.menuMain.Index = 1;
			this.menuMain.Text = "포스트잇 환경설정";
			this.menuMain.Click += new System.EventHandler(this.menuMain_Click);
			// 
			// menuScreen
			// 
			this.menuScreen.Index = 2;
			this.menuScreen.Text = "모든 실행 포스트잇 화면 위로";
			this.menuScreen.Click += new System.EventHandler(this.menuScreen_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 3;
			this.menuItem2.Text = "-";
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 4;
			this.menuHelp.Text = "도움말";
			this.menuHelp.Click += new System.EventHandler(this.menuHelp_Click);
			// 
			// menuHomepage
			// 
			this.menuHomepage.Index = 5;
			this.menuHomepage.Text = "Lanrerel 홈페이지";
			this.menuHomepage.Click += new System.EventHandler(this.menuHomepage_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 6;
			this.menuItem3.Text = "-";
			// 
			// menuClose
			// 
			this.menuClose.Index = 7;
			this.menuClose.Text = "종료";
			this.menuClose.Click += new System.EventHandler(this.menuClose_Click);
			// 
			// oleDbConnection1
			// 
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"lanrerelPostIt.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=1";
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 50;
			this.toolTip1.ReshowDelay = 100;
			// 
			// labelClose
			// 
			this.labelClose.BackColor = System.Drawing.Color.Transparent;
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Image = ((System.Drawing.Image)(resources.GetObject("labelClose.Image")));
			this.labelClose.Location = new System.Drawing.Point(216, 16);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(13, 13);
			this.labelClose.TabIndex = 16;
			this.toolTip1.SetToolTip(this.labelClose, "포스트잇을 종료합니다");
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// labelAllPostIt
			// 
			this.labelAllPostIt.BackColor = System.Drawing.Color.Transparent;
			this.labelAllPostIt.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAllPostIt.Image = ((System.Drawing.Image)(resources.GetObject("labelAllPostIt.Image")));
			this.labelAllPostIt.Location = new System.Drawing.Point(47, 280);
			this.labelAllPostIt.Name = "labelAllPostIt";
			this.labelAllPostIt.Size = new System.Drawing.Size(19, 21);
			this.labelAllPostIt.TabIndex = 17;
			this.toolTip1.SetToolTip(this.labelAllPostIt, "모든 실행중인 포스트잇을 화면위로 띄웁니다");
			this.labelAllPostIt.Click += new System.EventHandler(this.labelAllPostIt_Click);
			// 
			// labelNew
			// 
			this.labelNew.BackColor = System.Drawing.Color.Transparent;
			this.labelNew.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelNew.Image = ((System.Drawing.Image)(resources.GetObject("labelNew.Image")));
			this.labelNew.Location = new System.Drawing.Point(22, 280);
			this.labelNew.Name = "labelNew";
			this.labelNew.Size = new System.Drawing.Size(17, 21);
			this.labelNew.TabIndex = 18;
			this.toolTip1.SetToolTip(this.labelNew, "새 포스트잇을 작성합니다");
			this.labelNew.Click += new System.EventHandler(this.labelNew_Click);
			// 
			// labelHomepage
			// 
			this.labelHomepage.BackColor = System.Drawing.Color.Transparent;
			this.labelHomepage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelHomepage.Image = ((System.Drawing.Image)(resources.GetObject("labelHomepage.Image")));
			this.labelHomepage.Location = new System.Drawing.Point(99, 280);
			this.labelHomepage.Name = "labelHomepage";
			this.labelHomepage.Size = new System.Drawing.Size(18, 20);
			this.labelHomepage.TabIndex = 19;
			this.toolTip1.SetToolTip(this.labelHomepage, "Lanrerel 홈페이지로 접속합니다");
			this.labelHomepage.Click += new System.EventHandler(this.labelHomepage_Click);
			// 
			// labelSaveSetup
			// 
			this.labelSaveSetup.BackColor = System.Drawing.Color.Transparent;
			this.labelSaveSetup.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSaveSetup.Image = ((System.Drawing.Image)(resources.GetObject("labelSaveSetup.Image")));
			this.labelSaveSetup.Location = new System.Drawing.Point(73, 280);
			this.labelSaveSetup.Name = "labelSaveSetup";
			this.labelSaveSetup.Size = new System.Drawing.Size(21, 23);
			this.labelSaveSetup.TabIndex = 20;
			this.toolTip1.SetToolTip(this.labelSaveSetup, "포스트잇 환경을 설정합니다");
			this.labelSaveSetup.Click += new System.EventHandler(this.labelSaveSetup_Click);
			// 
			// labelHideSetup
			// 
			this.labelHideSetup.BackColor = System.Drawing.Color.Transparent;
			this.labelHideSetup.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelHideSetup.Image = ((System.Drawing.Image)(resources.GetObject("labelHideSetup.Image")));
			this.labelHideSetup.Location = new System.Drawing.Point(200, 17);
			this.labelHideSetup.Name = "labelHideSetup";
			this.labelHideSetup.Size = new System.Drawing.Size(13, 13);
			this.labelHideSetup.TabIndex = 21;
			this.toolTip1.SetToolTip(this.labelHideSetup, "포스트잇 메인 화면을 최소화합니다");
			this.labelHideSetup.Click += new System.EventHandler(this.labelHideSetup_Click);
			// 
			// dw_list
			// 
			this.dw_list.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_list.DataWindowObject = "dw_postit_main";
			this.dw_list.LibraryList = "E:\\Project\\Lanrerel 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_list.Location = new System.Drawing.Point(23, 37);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(206, 231);
			this.dw_list.TabIndex = 23;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseUp);
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.Click += new System.EventHandler(this.dw_list_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label1.ForeColor = System.Drawing.Color.Gray;
			this.label1.Location = new System.Drawing.Point(144, 287);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(95, 19);
			this.label1.TabIndex = 24;
			this.label1.Text = "www.lanrerel.example";
			this.toolTip1.SetToolTip(this.label1, "Lanrerel 홈페이지로 이동합니다");
			this.label1.Click += new System.EventHandler(this.labelHomepage_Click);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label2.Location = new System.Drawing.Point(15, 9);
			this.label2.Name = "label2";
			this.label2.TabIndex = 25;
			this.toolTip1.SetToolTip(this.label2, "Lanrerel 홈페이지로 이동합니다");
			this.label2.Click += new System.EventHandler(this.labelHomepage_Click);
			// 
			// FormPostItMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(252, 321);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelAllPostIt);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.labelHideSetup);
			this.Controls.Add(this.labelSaveSetup);
			this.Controls.Add(this.labelHomepage);
			this.Controls.Add(this.labelNew);
			this.Controls.Add(this.labelClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormPostItMain";
			this.Text = "Lanrerel 포스트잇";
			this.TransparencyKey = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(253)), ((System.Byte)(230)));
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 해당 응용 프로그램의 주 진입점입니다.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new FormPostItMain());
		}

		protected override void WndProc(ref Message m) {
			const int WM_CLOSE = 0x10;
			const int WM_QUERYENDSESSION = 0x11; //시스템 종료 메세지
			const int WM_ENDSESSION = 0x16;
			const int WM_SYSCOMMAND = 0x112;

			switch (m.Msg) {
				case WM_QUERYENDSESSION:
					// A query-end-session message sets ib_closeChk, so the Closing handler lets
					// the window close instead of cancelling and hiding it, which would block the
					// shutdown.
					bEndSession = true;
					ib_closeChk = true;
					break;
				case WM_CLOSE:
					break;
				case WM_ENDSESSION:
					break;
				case WM_SYSCOMMAND:
					break;
			}
			// Every message, including the four named ones, still goes to the base handler; the
			// switch only records state.
			base.WndProc(ref m);
		}

		private void button2_Click(object sender, System.EventArgs e) {
			Close();
		}

		private void button1_Click(object sender, System.EventArgs e) {
		}

		#region 초기화 작업

		/// <summary>
		/// Set once in the constructor from Application.StartupPath.
		/// </summary>
		String is_nowDir = "";

		public string getNowDir() 
		{
			return is_nowDir;
		}

		public void loadPostItList() 
		{
			string LS_Sql;
			string LS_date;
			string LS_chk;
			long   LL_id = 0;
			int    LI_row;
			// Blocks dw_list_ItemChanged from writing to the database while rows are filled in.
			ib_retrieve = true;

			oleDbConnection1.Open();
			LS_Sql = "select ";
			LS_Sql += "\t\tpostItID, postMemo, postDate, skinType, postState, locationX, locationY, postMemoText, sizeWidth, sizeHeight, topMost ";
			LS_Sql += "from postIt ";
			oleDbCommand1 = new OleDbCommand( LS_Sql, oleDbConnection1);
			OleDbDataReader LR_data = oleDbCommand1.ExecuteReader();

			dw_list.Reset();

			while(LR_data.Read()){
				LL_id = LR_data.GetInt32(0);
				// Columns read only to step through the row are discarded; only id, skinType and
				// postMemoText reach the list.
				LR_data.GetString(1);   // memo

				LS_date = LR_data.GetString(2);
				// A date containing ':' after its first character is passed on as "-128" instead.
				if (LS_date.IndexOf(":") > 0)
				{
					LS_date = "-128";
				}

				LS_chk  = LR_data.GetString(3); // chk
				LR_data.GetString(4);
				LR_data.GetInt32(5);
				LR_data.GetInt32(6);
				string LS_memoText  = LR_data.GetString(7); // textmemo

				LR_data.GetInt32(8);
				LR_data.GetInt32(9);
				LR_data.GetString(10);

				// InsertRow(0) appends after the last row, so list order follows the reader's
				// order.
				LI_row = dw_list.InsertRow(0);
				dw_list.SetItemDouble(LI_row, "postitid",  LL_id);
				dw_list.SetItemString(LI_row, "chk",  LS_chk);
				dw_list.SetItemString(LI_row, "postmemo",  LS_memoText.Replace("\n"," "));
				
			}

			LR_data.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			ib_retrieve = false;
		}

		public void loadPostIt() {
			string LS_Sql;
			string LS_memo = "";
			string LS_date;
			string LS_chk;
			string LS_state;
			string LS_memoText;
			string LS_topmost;
			int LI_X;
			int LI_Y;
			int LI_Width;
			int LI_Height;
			long LL_id = 0;
			int LI_row;
			int LI_cnt = 0;
			ib_retrieve = true;

			//-- OleDb Connection
			oleDbConnection1.Open();
			LS_Sql = "select ";
			LS_Sql += "\t\tpostItID, postMemo, postDate, skinType, postState, locationX, locationY, postMemoText, sizeWidth, sizeHeight, topMost ";
			LS_Sql += "from postIt ";
			oleDbCommand1 = new OleDbCommand( LS_Sql, oleDbConnection1);
			OleDbDataReader LR_data = oleDbCommand1.ExecuteReader();
			// Each call starts a new list; only the note windows created by this call are then
			// updated by applySetup.
			ia_list = new ArrayList();
			dw_list.Reset();

			while(LR_data.Read()){
				LL_id = LR_data.GetInt32(0);
				LS_memo = LR_data.GetString(1);
				
				LS_date = LR_data.GetString(2);
				if (LS_date.IndexOf(":") > 0)
				{
					LS_date = "-128";
				}

				LS_chk  = LR_data.GetString(3);
				LS_state  = LR_data.GetString(4);
				LI_X = LR_data.GetInt32(5);
				LI_Y = LR_data.GetInt32(6);
				LS_memoText  = LR_data.GetString(7);
				LI_Width = LR_data.GetInt32(8);
				LI_Height = LR_data.GetInt32(9);
				LS_topmost = LR_data.GetString(10);

				LI_row = dw_list.InsertRow(0);
				dw_list.SetItemDouble(LI_row, "postitid",  LL_id);
				dw_list.SetItemString(LI_row, "chk",  LS_chk);
				dw_list.SetItemString(LI_row, "postmemo",  LS_memoText.Replace("\n"," "));

				// Only notes whose skinType is "1" get a window; the others appear in the list
				// only, and clicking them later loads them by id.
				if (LR_data.GetString(3)=="1") {
					FormPostIt f1 = new FormPostIt(LL_id, LS_memo, LS_chk, LI_X, LI_Y, LI_Width, LI_Height, LS_topmost, LS_date, LS_state );
					f1.Owner = this;
					ia_list.Add(f1);
					LI_cnt++;
				}
			}

			LR_data.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// Setup values are read and pushed to the new windows before postItScreen shows them.
			applySetup();

			postItScreen();

			ib_retrieve = false;
		}

		private void dw_list_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e){
			// Commits any pending edit so GetColumnName and CurrentRow reflect the click.
			dw_list.AcceptText();
			
			if (dw_list.GetColumnName()=="postmemo") {
				int LI_row = dw_list.CurrentRow;
				// Row numbers start at 1; a click with no current row does nothing.
				if (LI_row < 1) return;
				int LI_id = Convert.ToInt32(dw_list.GetItemDouble(LI_row, "postitid"));
				int LI_id_owner = 0;
				bool LB_chk = false;
				
				
				//-- 포스트잇 폼이 OwnedForms에 포함되어 있는지 체크
				foreach (System.Windows.Forms.Form f in this.OwnedForms) {
					LI_id_owner = Convert.ToInt32(((FormPostIt)f).getID());
					if (LI_id_owner == LI_id) 
					{
						f.Show();
						f.Focus();
						f.Visible = true;
						f.BringToFront();
						LB_chk = true;
						return;
					}
				}
				
				//-- 포스트잇 폼에 포함되지 않았을 경우 loadPostIt
				if (LB_chk == false) 
				{
					// No open window matched, so the single note is read by id and opened whatever
					// its skinType.
					loadPostIt(LI_id);
				}
			}
		}

		#endregion

		#region 폼 이벤트 처리

		private void Form1_Load(object sender, System.EventArgs e) {
			loadPostIt();

			// 0.0.0.8 - 시작하면 포스트잇이 오른쪽 상단에 올 수 있도록 조정
			DesktopLocation = new Point(Screen.PrimaryScreen.WorkingArea.Width - this.Size.Width, 0);
			
		}

		private void dw_list_Click(object sender, System.EventArgs e) {
		}

		private void menuNew_Click(object sender, System.EventArgs e) {
			newPostIt();
		}

		public void newPostIt() 
		{
			FormPostIt f1 = new FormPostIt();
			f1.Owner = this;
			f1.Show();
			ia_list.Add(f1);
		}

		#endregion

		#region 종료 
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			// Only menu or label exits and session end set ib_closeChk; any other close request
			// minimizes, hides and cancels, leaving the tray icon running.
			if (ib_closeChk){
				e.Cancel = false;
			} else {
				//-- 0.0.0.24 - x버튼 최소화로 대체
				WindowState = FormWindowState.Minimized;
				this.Hide();
				e.Cancel=true;
			}

		}

		private void buttonExit_Click(object sender, System.EventArgs e) {
		}

		private void menuClose_Click(object sender, System.EventArgs e) {
			ib_closeChk = true;
			closePostIt();
		}
		private void buttonClose_Click(object sender, System.EventArgs e) {
		}
		#endregion

		private void menuMain_Click(object sender, System.EventArgs e) {
			this.Show();
			this.Focus();
			WindowState = FormWindowState.Normal;
		}

		private void menuScreen_Click(object sender, System.EventArgs e) {
			postItScreen();
		}

		private void notifyIcon1_DoubleClick(object sender, System.EventArgs e) {
			// 0.0.0.14 - 2개의 실행영역의 프로그램에서 운영자 프로그램을 화면위로 표시
			this.TopMost = true;
			this.Show();
			this.Focus();
			this.BringToFront();
			this.TopMost = false;
			WindowState = FormWindowState.Normal;

			// 0.0.0.13 - 운영자 프로그램에서 ALT+tab으로 포스트잇을 안보이스게 할수 있기 때문에 
			//            포스트잇 활성화 시(Load,Activated) 포스트포스트잇 TopMost로 다시 셋팅
			checkPostItTopMost();
		}

		#region 포스트잇 전체 보이 보이지 않게

		// Mono의 MessageBox는 Owner 없이 띄워도 메인 폼(FormPostItMain)을 Owner로 잡고, 닫힌 뒤에도 OwnedForms에 남습니다.
		// OwnedForms를 도는 곳들이 포스트잇(FormPostIt)만 보도록 합니다.
		public new System.Windows.Forms.Form[] OwnedForms {
			// Hides the base property so every loop in this class sees only FormPostIt windows,
			// which makes the (FormPostIt) casts in those loops valid.
			get { return Array.FindAll(base.OwnedForms, f => f is FormPostIt); }
		}

		private void postItScreen() 
		{
			foreach (System.Windows.Forms.Form f in this.OwnedForms) {
				f.Visible = true;
				f.Show();
				f.BringToFront();
			}  

			// 0.0.0.13 - 운영자 프로그램에서 ALT+tab으로 포스트잇을 안보이스게 할수 있기 때문에 
			//            포스트잇 활성화 시(Load,Activated) 포스트포스트잇 TopMost로 다시 셋팅
			checkPostItTopMost();
		}

		public void uncheckPostItTopMost() 
		{
			foreach (System.Windows.Forms.Form f in this.OwnedForms) {
				((FormPostIt)f).TopMost  = false;
			}  
		}

		/// <summary>
		/// Same as checkPostItTopMost but without showing or focusing the windows.
		/// </summary>
		public void checkPostItTopMostSub() 
		{
			foreach (System.Windows.Forms.Form f in this.OwnedForms) {
				if (((FormPostIt)f).getTopMost() == "Y")
				{
					((FormPostIt)f).TopMost = true;
				}
			}  
		}

		public void checkPostItTopMost() 
		{
			//-- 0.0.0.26 - 항상 위 표시 오류 수정
			foreach (System.Windows.Forms.Form f in this.OwnedForms) {
				f.Show();
				if (((FormPostIt)f).getTopMost() == "Y") 
				{
					((FormPostIt)f).TopMost = true;
				}
				f.Focus();
			}  
		}


		#endregion

		#region 마우스 폼 이동

		/// <summary>
		/// Form position and cursor position captured at mouse down; MouseMove offsets the form by
		/// how far the cursor has moved since then.
		/// </summary>
		Point ipt_formLocation;
		Point ipt_mousePoint;

		private void Form1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			//-- "마우스 버튼이 눌러졌는가"를 판정하기 위한 if문  
			if (e.Button == MouseButtons.Left) {
				//-- Form의 새로운 표시 위치를 계산. 
				int ii_X = ipt_formLocation.X + Control.MousePosition.X - ipt_mousePoint.X;
				int ii_Y = ipt_formLocation.Y + Control.MousePosition.Y - ipt_mousePoint.Y; 

				DesktopLocation = new System.Drawing.Point(ii_X, ii_Y);  	 
			}

		}

		private void Form1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			// 마우스 커서의 위치를 저장.
			this.ipt_mousePoint     = new Point(Control.MousePosition.X, Control.MousePosition.Y);
			// Form의 표시 위치를 저장.
			this.ipt_formLocation  = new Point(DesktopLocation.X, DesktopLocation.Y);
		}
		#endregion

		private void buttonApply_Click(object sender, System.EventArgs e) {
		}

		#region 설정값 적용

		 /// <summary>
		 /// False until an explicit exit or session end; read by Form1_Closing.
		 /// </summary>
		 Boolean ib_closeChk = false;
		 String is_titleChk;
		 String is_resizeChk;
		 String is_wordwrapChk;
		 String is_scrollChk;
		 String is_startType;
		 /// <summary>
		 /// Note windows created by the load methods and the new-note actions; applySetup and
		 /// closePostIt work on this list, not on OwnedForms.
		 /// </summary>
		 ArrayList ia_list;

		private void applySetup() 
		{
			// Settings are read from the database on every apply, and only the load methods call
			// this, so changes from the setup dialog reach open notes on the next load.
			loadSetUp();

			for (int x=0;x<ia_list.Count;x++) 
			{
				((FormPostIt)ia_list[x]).setDisplay(is_titleChk, is_resizeChk, is_wordwrapChk, is_scrollChk);
			}
		}

		private void loadSetUp()
		{
			//-- OleDb Connection
			string LS_Sql;

			oleDbConnection1.Open();

			LS_Sql = "select * from postItSetup";

			oleDbCommand1 = new OleDbCommand( LS_Sql, oleDbConnection1);
			OleDbDataReader LR_data = oleDbCommand1.ExecuteReader();

			// If postItSetup has several rows the last one wins; if it has none the fields keep
			// their previous values.
			while(LR_data.Read()){
				is_titleChk    = LR_data.GetString(0);
				is_resizeChk   = LR_data.GetString(1);
				is_wordwrapChk = LR_data.GetString(2);
				is_scrollChk   = LR_data.GetString(3);
				is_startType   = LR_data.GetString(4);
			}

			LR_data.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}
		#endregion

		private void buttonDelete_Click(object sender, System.EventArgs e) {
		}
		#region Homepage 이동
				
		private void buttonHomepage_Click(object sender, System.EventArgs e) {
		}
		
		private void menuHomepage_Click(object sender, System.EventArgs e) {
			Process process = new Process();
			// Opens the address in Internet Explorer through the process search path.
			process.StartInfo.FileName = "iexplore";
			process.StartInfo.Arguments = "http://www.lanrerel.example";
			
			// 도스 창을 띄우고 싶지 않은 경우 true
			// 띄우고 싶으면 false
			process.StartInfo.CreateNoWindow = true;
			
			// 프로세스와 같은 이름의 명령어를 호출한다. 만약 path 설정이 되어 있지 않다면
			// 전체 경로를 써준다.
			process.Start();
		}
		#endregion

		#region 포스트잇 종료
		public void closePostIt()
		{
			for(int i=0; i<ia_list.Count;i++)
			{
				// Only notes whose getPostState() is "1" and whose getSaveChk() is true are saved.
				if (((FormPostIt)ia_list[i]).getPostState() == "1"
					&& ((FormPostIt)ia_list[i]).getSaveChk()) 
				{
					// 0.0.0.24 - 타이틀 바가 보이지 않는 오류 수정 (0.0.0.25 수정 버전)
					((FormPostIt)ia_list[i]).Show();
					// The show, hide, show sequence with 200 ms pauses blocks the UI thread about
					// 400 ms per saved note, so three such notes take about 1.2 seconds.
					System.Threading.Thread.Sleep (200);
					((FormPostIt)ia_list[i]).Hide();
					System.Threading.Thread.Sleep (200);
					((FormPostIt)ia_list[i]).Show();
					((FormPostIt)ia_list[i]).Focus();

					((FormPostIt)ia_list[i]).savePostItByMain();
				}
			}

			// Set before Close so Form1_Closing lets the window close rather than hiding it.
			ib_closeChk = true;
			Close();
		}
		#endregion

		#region Click Event(글씨 Tip)

		private void labelClose_Click(object sender, System.EventArgs e) {
			// Goes through closePostIt, which sets ib_closeChk itself, so this label exits the
			// program without the menu.
			closePostIt();	
		}

		private void labelAllPostIt_Click(object sender, System.EventArgs e) {
			postItScreen();			
		}

		private void labelHomepage_Click(object sender, System.EventArgs e) {
			Process process = new Process();
			process.StartInfo.FileName = "iexplore";
			process.StartInfo.Arguments = "http://www.lanrerel.example";
			
			// 도스 창을 띄우고 싶지 않은 경우 true
			// 띄우고 싶으면 false
			process.StartInfo.CreateNoWindow = true;
			
			// 프로세스와 같은 이름의 명령어를 호출한다. 만약 path 설정이 되어 있지 않다면
			// 전체 경로를 써준다.
			process.Start();
		}

		private void labelNew_Click(object sender, System.EventArgs e) {
			// Same as newPostIt except that the window is added to ia_list before it is shown.
			FormPostIt f1 = new FormPostIt();
			f1.Owner = this;
			ia_list.Add(f1);
			f1.Show();
		}

		private void labelHideSetup_Click(object sender, System.EventArgs e) {
			this.Hide();
		}

		private void labelSaveSetup_Click(object sender, System.EventArgs e) {
			FormSetUp LF_SetUp = new FormSetUp();
			// Modal; the main window waits until the setup dialog closes.
			LF_SetUp.ShowDialog();	
		}

		#endregion

		#region 도움말

		private void menuHelp_Click(object sender, System.EventArgs e) {
			Process process = new Process();
			process.StartInfo.FileName = "iexplore";
			process.StartInfo.Arguments = "http://lanrerel.example/lanrerelHelp/help12.htm";
			
			process.StartInfo.CreateNoWindow = true;
			
			// 프로세스와 같은 이름의 명령어를 호출한다. 만약 path 설정이 되어 있지 않다면
			// 전체 경로를 써준다.
			process.Start();		
		}

		#endregion

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e) 
		{
			string LS_Sql = "";
			
			// 0.0.0.17 - 불러 올 경우 데이터 중복입력 방지
			if (ib_retrieve) {
				return;
			}

			if (e.ColumnName == "chk"){
				
				
				// Opened only when closed, so an already open connection is reused; it is closed
				// after the update either way.
				if (oleDbConnection1.State == System.Data.ConnectionState.Closed) {
					oleDbConnection1.Open();
				}

				LS_Sql = " update ";
				LS_Sql += "		postit ";
				LS_Sql += "	set ";
				LS_Sql += "		skinType = ?";
				LS_Sql += "	where ";
				// The row's postitid goes straight into the SQL text; the new chk value goes in
				// through the single positional ? parameter.
				LS_Sql += "		postItID = " + dw_list.GetItemDouble(((Sybase.DataWindow.ItemEventArgs)(e)).RowNumber, "postitid");

				oleDbCommand1 = new OleDbCommand( LS_Sql, oleDbConnection1);
				// OleDb binds parameters by position, not by name; a null value is stored as an
				// empty string.
				oleDbCommand1.Parameters.AddWithValue("@skinType", e.Data == null ? "" : e.Data);
				oleDbCommand1.ExecuteNonQuery(); 

				oleDbCommand1.Dispose();
				oleDbConnection1.Close();

			}
		}

		#region 포스트잇 리스트 불러오기

		 Boolean ib_retrieve = false;

		public void loadPostIt(int ai_id) {
			string LS_Sql;
			string LS_memo = "";
			string LS_date;
			string LS_chk;
			string LS_state;
			string LS_memoText;
			string LS_topmost;
			int LI_X;
			int LI_Y;
			int LI_Width;
			int LI_Height;
			long LL_id = 0;
			int LI_cnt = 0;
			ib_retrieve = true;
			
			//-- OleDb Connection
			oleDbConnection1.Open();

			//-- 해당 포스트잇 index 조회
			LS_Sql = " select ";
			LS_Sql += "\t\tpostItID, postMemo, postDate, skinType, postState, locationX, locationY, postMemoText, sizeWidth, sizeHeight, topMost ";
			LS_Sql += " from postIt ";
			LS_Sql += "\twhere ";
			// At most one row is expected, but each matching row would get its own window.
			LS_Sql += "\t\tpostItID = " + ai_id.ToString();

			oleDbCommand1 = new OleDbCommand( LS_Sql, oleDbConnection1);
			OleDbDataReader LR_data = oleDbCommand1.ExecuteReader();

			while(LR_data.Read()){
				LL_id = LR_data.GetInt32(0);
				LS_memo = LR_data.GetString(1);

				LS_date = LR_data.GetString(2);
				if (LS_date.IndexOf(":") > 0)
				{
					LS_date = "-128";
				}

				LS_chk  = LR_data.GetString(3);
				LS_state  = LR_data.GetString(4);
				LI_X = LR_data.GetInt32(5);
				LI_Y = LR_data.GetInt32(6);
				LS_memoText  = LR_data.GetString(7);
				LI_Width = LR_data.GetInt32(8);
				LI_Height = LR_data.GetInt32(9);
				LS_topmost = LR_data.GetString(10);

				FormPostIt f1 = new FormPostIt(LL_id, LS_memo, LS_chk, LI_X, LI_Y, LI_Width, LI_Height, LS_topmost, LS_date, LS_state );
				f1.Owner = this;
				ia_list.Add(f1);
				LI_cnt++;
			}

			LR_data.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			applySetup();
			postItScreen();

			ib_retrieve = false;
		}

		public void deleteRow(int ai_id) 
		{
			int LL_row;
			// Searches from row 1 to one past the last row for the row whose postitid equals the
			// given id, then removes that row from the list only, not from the database.
			LL_row = dw_list.FindRow("postitid = " + ai_id.ToString(),1,(dw_list.RowCount+1));
			dw_list.DeleteRow(LL_row);
		}
		#endregion

	}
}
