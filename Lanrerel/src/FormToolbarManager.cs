/*
 * Lets the user edit a toolbar list stored in the Access table toolbarTable: a borderless form
 * shows each record as a row of the dw_list DataWindow, where a dropdown column picks a menu entry
 * and the name column can be edited. On Load, loadDDDW fills the dropdown with fixed menu names
 * before loadList reads the table ordered by tOrder, so the choices exist when rows are shown.
 * Picking a menu copies it into the row's name through dw_list_ItemChanged, which ib_retrieve
 * silences while rows load. The save label writes grid rows back by tNo, sets ib_save and closes
 * the form, and callers then ask checkSaved whether that happened.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Sybase.DataWindow;

namespace Lanrerel
{
	public class FormToolbarManager : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;

		/// <summary>
		/// Cursor offset inside pictureBox1 at the last mouse press; the drag handler subtracts it
		/// from the screen cursor position to place the form.
		/// </summary>
		private Point		ipt_mousePoint;

		private string	is_startDate	= "";		
		private string	is_toDate		= "";		
		private int		ii_type;
		private int		ii_noteID		= -1;

		private ArrayList ial_bank		= new ArrayList();
		private ArrayList ial_card		= new ArrayList();
		/// <summary>
		/// True only while loadList fills the grid; dw_list_ItemChanged returns at once while it is
		/// set.
		/// </summary>
		private bool ib_retrieve;
		/// <summary>
		/// Set by labelSave_Click just before it closes the form and returned by checkSaved; stays
		/// false if the form is closed any other way.
		/// </summary>
		private bool ib_save;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
        private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.PictureBox pictureBoxClose;
		private Sybase.DataWindow.DataWindowControl dw_print;
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private Label labelSave;

		private System.ComponentModel.Container components = null;

		public FormToolbarManager()
		{
			InitializeComponent();

			// The designer sets an absolute library path; it is replaced here so the DataWindow
			// library is looked up next to the executable.
			this.dw_list.LibraryList = Application.StartupPath+"\\yuritdw.pbl";
			this.dw_list.DataWindowObject = "dw_toolbar";
			this.dw_list.SetRedrawOn();				

			// Opens the Jet 4.0 Access file in the application folder with Share Deny None, so
			// this connection does not deny other opens of the same file.
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + Application.StartupPath +"\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

		}

		/// <summary>
		/// Does the same setup as the parameterless constructor except for SetRedrawOn; loadList
		/// turns redraw on anyway when the form loads.
		/// </summary>
		public FormToolbarManager(string as_storageLocation, int ai_type, string as_start, string as_to)
		{
			InitializeComponent();

			this.dw_list.LibraryList = Application.StartupPath+"\\yuritdw.pbl";
			this.dw_list.DataWindowObject = "dw_toolbar";

			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + Application.StartupPath +"\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

		}

		public FormToolbarManager(string as_storageLocation, int ai_noteID)
		{
			InitializeComponent();

			this.dw_list.LibraryList = Application.StartupPath+"\\yuritdw.pbl";
			this.dw_list.DataWindowObject = "dw_toolbar";

			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + Application.StartupPath +"\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
		}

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

		#region Windows Form 디자이너 생성 코드
		/// <summary>
		/// The background picture covers the whole 429 by 350 client area and doubles as the drag
		/// handle; the form has no border or taskbar entry, and pixels in the TransparencyKey color
		/// are drawn transparent. The Load event wired here is what triggers the dropdown and list
		/// loading.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormToolbarManager));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.labelSave = new System.Windows.Forms.Label();
            this.dw_print = new Sybase.DataWindow.DataWindowControl();
            this.dw_excel = new Sybase.DataWindow.DataWindowControl();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(429, 350);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_toolbar";
            this.dw_list.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_list.Location = new System.Drawing.Point(11, 70);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.VerticalHorizontal;
            this.dw_list.Size = new System.Drawing.Size(408, 266);
            this.dw_list.TabIndex = 18;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.BackgroundImage")));
            this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxClose.Location = new System.Drawing.Point(402, 8);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new System.Drawing.Size(14, 13);
            this.pictureBoxClose.TabIndex = 19;
            this.pictureBoxClose.TabStop = false;
            this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
            // 
            // labelSave
            // 
            this.labelSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(222)))), ((int)(((byte)(211)))));
            this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
            this.labelSave.Location = new System.Drawing.Point(347, 34);
            this.labelSave.Name = "labelSave";
            this.labelSave.Size = new System.Drawing.Size(70, 20);
            this.labelSave.TabIndex = 29;
            this.labelSave.Text = "저 장";
            this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
            // 
            // dw_print
            // 
            this.dw_print.AllowDrop = true;
            this.dw_print.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.NONE;
            this.dw_print.DataWindowObject = "dw_mininote";
            this.dw_print.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_print.Location = new System.Drawing.Point(75, 115);
            this.dw_print.Name = "dw_print";
            this.dw_print.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.VerticalHorizontal;
            this.dw_print.Size = new System.Drawing.Size(213, 158);
            this.dw_print.TabIndex = 30;
            this.dw_print.Text = "dataWindowControl1";
            this.dw_print.Visible = false;
            // 
            // dw_excel
            // 
            this.dw_excel.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.NONE;
            this.dw_excel.DataWindowObject = "dw_mininote";
            this.dw_excel.LibraryList = "E:\\Project\\obsatec 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_excel.Location = new System.Drawing.Point(151, 152);
            this.dw_excel.Name = "dw_excel";
            this.dw_excel.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.VerticalHorizontal;
            this.dw_excel.Size = new System.Drawing.Size(205, 134);
            this.dw_excel.TabIndex = 31;
            this.dw_excel.Text = "dataWindowControl1";
            this.dw_excel.Visible = false;
            // 
            // FormToolbarManager
            // 
            this.ClientSize = new System.Drawing.Size(429, 350);
            this.Controls.Add(this.labelSave);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.pictureBoxClose);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.dw_print);
            this.Controls.Add(this.dw_excel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormToolbarManager";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MiniNote";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(128)))));
            this.Load += new System.EventHandler(this.FormToolbarManager_Load);
            this.Activated += new System.EventHandler(this.FormToolbarManager_Activated);
            this.ResumeLayout(false);
        }
		#endregion

		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// pictureBox1 sits at the form's top-left and the form has no border, so this offset
			// is also the cursor's offset from the form's desktop location.
			this.ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only left-button drags move the form. Example: pressed at (20, 10); when the cursor
			// reaches screen (500, 300) the form moves to (480, 290), keeping the grabbed point
			// under the cursor.
			if( e.Button == MouseButtons.Left ) {
				int li_x = MousePosition.X - ipt_mousePoint.X; // 마우스 쓰래그 할 때 폼 위치 조정
				int li_y = MousePosition.Y - ipt_mousePoint.Y;
				this.SetDesktopLocation(li_x, li_y);
			}
		}

		private void pictureBoxClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Rebuilds the grid from toolbarTable: clears dw_list with redraw off, appends one row per
		/// record in tOrder order, then restores redraw and focuses the name column. The connection
		/// is opened only if closed and is closed again at the end, so the save handler finds it
		/// closed.
		/// </summary>
		private void loadList()
		{
			int li_row = 0;

			string ls_sql = "";

			this.ib_retrieve = true;

			// Redraw stays off while rows are added so the grid repaints once at the end instead
			// of once per row.
			dw_list.SetRedrawOff();
			dw_list.Reset();

			if( this.oleDbConnection1.State == System.Data.ConnectionState.Closed ) {
				this.oleDbConnection1.Open();
			}

			ls_sql += " select ";
			ls_sql += "		tNo, tMenu, tName, tOrder ";
			ls_sql += "	from ";
			ls_sql += "		toolbarTable ";
			ls_sql += " order by ";
			ls_sql += "		tOrder asc ";
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
				
			System.Data.OleDb.OleDbDataReader oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
			while( oleDbDataReader1.Read() ) {
				// InsertRow(0) appends at the end, so grid order follows the query's tOrder
				// ordering and row 1 holds the lowest tOrder.
				li_row = dw_list.InsertRow(0);

				// GetInt32 and GetString read typed values, so tNo and tOrder are read as integers
				// and tMenu and tName as text; the DataWindow holds the numbers as double.
				dw_list.SetItemDouble(li_row, "tNo", (double)oleDbDataReader1.GetInt32(0));
				dw_list.SetItemString(li_row, "tMenu", oleDbDataReader1.GetString(1));
				dw_list.SetItemString(li_row, "tName", oleDbDataReader1.GetString(2));
				dw_list.SetItemDouble(li_row, "tOrder", (double)oleDbDataReader1.GetInt32(3));
			}

		
			// The reader is closed before the connection it reads from.
			oleDbDataReader1.Close();
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			dw_list.SetRedrawOn();
			dw_list.Refresh();
			dw_list.Focus();
			// Puts the edit cursor in the name column so typing starts there.
			dw_list.SetColumn("tName");

			this.ib_retrieve = false;
		}

		private void FormToolbarManager_Load(object sender, System.EventArgs e)
		{
			// Dropdown choices are filled before the rows arrive, so each row's tMenu value can be
			// shown against the list.
			this.loadDDDW();
			this.loadList();
		}

		private void FormToolbarManager_Activated(object sender, System.EventArgs e)
		{
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Writes grid rows 1 through 10 back to toolbarTable, one UPDATE per row matched on tNo,
		/// then marks the form saved and closes it. On the first failing row a message box shows
		/// the error and the loop stops; rows written before it stay written, and ib_save is still
		/// set.
		/// </summary>
		private void labelSave_Click(object sender, System.EventArgs e)
		{
			string	ls_sql			= "";			

			// Commits any value still being edited into the buffer, so the reads below see the
			// user's last entry.
			dw_list.AcceptText();

			if( this.oleDbConnection1.State == System.Data.ConnectionState.Closed ) {
				this.oleDbConnection1.Open();
			}

			for( int i = 1; i < 11; i++ ) {
				try {
					ls_sql  = " update ";
					ls_sql += "		toolbarTable ";
					ls_sql += "	set ";
					ls_sql += "		tMenu = ?, ";
					ls_sql += "		tName = ?, ";
					// tOrder and tNo go into the statement text as numbers; a grid value of 3
					// becomes 3 in the SQL.
					ls_sql += "		tOrder = "		+ dw_list.GetItemDouble(i, "tOrder") ;						
					ls_sql += "	where ";
					ls_sql += "		tNo = "	+ dw_list.GetItemDouble(i, "tno") ;
					this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
					// OleDb binds ? placeholders by position, not by name, so these two parameters
					// must be added in the same order as tMenu and tName appear in the statement.
					// An empty tMenu cell is sent as an empty string.
					this.oleDbCommand1.Parameters.AddWithValue("@tMenu", (object)dw_list.GetItemString(i, "tMenu") ?? "");
					// Single quotes are removed and surrounding spaces trimmed before the name is
					// stored; for example " My Tab's " is saved as "My Tabs".
					this.oleDbCommand1.Parameters.AddWithValue("@tName", dw_list.GetItemString(i, "tName").Replace("'","").Trim());
					this.oleDbCommand1.ExecuteNonQuery();
					this.oleDbCommand1.Dispose();
				}
				catch( Exception ex ) {
					System.Windows.Forms.MessageBox.Show(ex.Message, "툴바 설정에 문제가 있습니다.");
					break;
				}
			}

			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			this.ib_save = true;

			this.Close();
		}

		/// <summary>
		/// Lets the caller ask, after the form closes, whether the save label was used; a form
		/// closed with the close picture returns false.
		/// </summary>
		public bool checkSaved()
		{
			return ib_save;
		}

		/// <summary>
		/// Fills the dropdown child of the tmenu column with a fixed list of names in its menuname
		/// column. Reset empties the child first, so a second call doesn't duplicate entries, and
		/// each InsertRow(0) appends, so the list shows in the order written here.
		/// </summary>
		private void loadDDDW()
		{
			DataWindowChild ldwc_temp;

			ldwc_temp = dw_list.GetChild("tmenu");
			ldwc_temp.Reset();
			int li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "툴바사용안함");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "가계부 입력");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "가계 재무 현황");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "가계부 검색");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "가계부 결산");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "가계부 분석");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "가계부 통계");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "거래처 관리");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "거래처별 분석");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "거래처별 현황");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "건의사항");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "고정 지출 관리");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "공개 가계부");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "공지사항");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "교통/충전 카드");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "년 수입 지출 통계");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "대차대조표");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "대출 관리");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "모든 내용 검색");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "목적 자금 관리");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "보험 관리");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "분류 항목 관리");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "분류 항목간 자료 이동");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "분류 항목별 비교");
			
			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "신용 카드 결제금");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "신용/체크/직불 카드");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "생활 정보");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "스킨 공유실");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "이번 년도 검색");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "이번 결산월 검색");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "오늘 가계부 검색");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "예금/적금");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "예산 관리");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "예산 지출 비교");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "엑셀 파일 가져오기");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "은행 거래 가져오기");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "우리 사는 이야기");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "obsatec 경험담");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "obsatec 앨범");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "obsatec 장터");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "예산 수입 통계");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "월 수입 지출 통계");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "월 순이익 통계");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "자주 묻는 질문");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "질문과 답변");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "전체 자산 현황");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "출석부");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "카드 거래 가져오기");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "카드 지출 분석");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "커뮤니티 홈");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "통장 카드 간편관리");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "펀드/주식 수익율 관리");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "펀드 통장 관리");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "환경 가계부");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "현금 잔액 맞추기");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "희망 목표");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "휴대 전화 문자 보고");

			li_row = ldwc_temp.InsertRow(0);
			ldwc_temp.SetItemString(li_row, "menuname", "현금 통계");

			// Refresh repaints the grid so it shows the newly filled dropdown list.
			dw_list.AcceptText();
			dw_list.Refresh();
		}

		/// <summary>
		/// Keeps a row's name in step with its menu: when the user picks an entry in the tmenu
		/// dropdown, that entry's text replaces tName, which the user can still edit afterwards.
		/// Changes raised during loadList are ignored.
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if( ib_retrieve )
				return;

			// The column name is compared in lower case, as it is passed to GetChild in loadDDDW.
			// The new dropdown value is not yet in the buffer, so the choice just made is read
			// from the event data rather than the previous one.
			if( e.ColumnName == "tmenu" ) {
                // e.RowNumber is the edited row, so only that row's name is overwritten.
                dw_list.SetItemString(e.RowNumber, "tName" , e.Data);
			}
		}
	}
}
