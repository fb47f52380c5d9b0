/*
 * Shows a small borderless, draggable window that lists balances for one category chosen by a type
 * code: deposit, savings, savings plus insurance, fund/stock, loan, or spot holdings. The
 * constructor uses the code to pick the DataWindow layout and title, and it points two Jet
 * connections at the same data file. Load and the refresh button both call loadList, which fills
 * dw_list row by row and then works out each row's balance with further queries. Only the spot
 * list (type 9) can be edited: add, delete and cell edits tag rows in the row_status column, and
 * the save handler turns those tags into insert, update and delete statements before reloading.
 * checkSave tells the caller whether a save went through.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Sybase.DataWindow;

namespace mideNix
{
	/// <summary>
	/// Rows carry a row_status tag: "N" means loaded unchanged, "F" means a card row that edits
	/// ignore, "I" means newly added, "U" means edited and "D" means marked for deletion. The save
	/// handler reads only these tags to decide which SQL to run, so any new way of changing rows
	/// must set the tag too.
	/// </summary>
	public class FormMiniNoteBank : System.Windows.Forms.Form
	{
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Label labelNotice;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.PictureBox pictureBoxClose;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Cursor offset inside pictureBox1 at mouse-down. The drag handler subtracts it from the
		/// screen cursor position so the window keeps the same grip point while it moves.
		/// </summary>
		private Point ipt_mousePoint;
		/// <summary>
		/// The constructor and loadList also handle 72, 9 and 10. This one value chooses both the
		/// DataWindow layout and which branch of loadList runs.
		/// </summary>
		private int	ii_type;					// 1 : 수입,		2 : 투자,		3: 지출,		4 : 이체,		5 : 미니노트		
												// 6 : 예금,		7 : 적금		8 : 대출
		private bool ib_save = false;
		/// <summary>
		/// Cut-off date as text. The queries compare it as a string against the concatenated date
		/// and day columns, so it must use the same fixed-width digit format as those columns.
		/// </summary>
		private string is_nowDay = "";
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.Label labelSave;
		/// <summary>
		/// "C" or a folder path. The loan branch of loadList resolves it again to find the separate
		/// loan data file.
		/// </summary>
		private string is_storageLocation = "";
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button buttonRefresh;
		/// <summary>
		/// Second connection to the same file. getInsureTotal uses it so its query does not run on
		/// oleDbConnection1 while the insurance reader is still open there.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.ComponentModel.IContainer components;
	
		/// <summary>
		/// The designer constructor sets no type, connection string or date. It leaves ii_type at
		/// 0, so loadList fills nothing and only shows the empty notice.
		/// </summary>
		public FormMiniNoteBank()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// as_storageLocation "C" means the data file sits beside the executable; any other value
		/// is taken as the folder holding lanrerelData.mdb. as_nowDay is the cut-off date string the
		/// balance queries compare against.
		/// </summary>
		public FormMiniNoteBank(string as_storageLocation, int ai_type, string as_nowDay)
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
			// Resolves the folder that holds the data file.
			string ls_rootDir = "" ;
			string ls_curDir = Application.StartupPath;
			is_nowDay = as_nowDay;
			is_storageLocation = as_storageLocation;

			// DB 초기값설정
			// 저장 : DB에 접속 저장한다.
			if(as_storageLocation == "C") // C드라이브에 저장
			{
				ls_rootDir = ls_curDir;
			}
			else
			{
				ls_rootDir = as_storageLocation;
			}

			// Replaces the designer's absolute library path with the library file beside the
			// executable, so the DataWindow objects load wherever the program is installed.
			dw_list.LibraryList = Application.StartupPath + "\\yuritdw.pbl";

			dw_list.SetRedrawOn();

			// Each type sets both the layout and the title. Any type not matched below keeps the
			// designer defaults, "dw_mininote_bank" and the deposit title.
			ii_type= ai_type;
			if(ai_type==6)				
			{
				dw_list.DataWindowObject="dw_mininote_bank";
				labelTitle.Text = "각 예금 통장별 잔액 목록";
				
			}

			if(ai_type==7)
			{
				dw_list.DataWindowObject="dw_mininote_bank";
				labelTitle.Text = "각 적금 통장별 잔액 목록";
			}

			if(ai_type==72)
			{
				dw_list.DataWindowObject="dw_mininote_bank";
				labelTitle.Text = "적금 통장과 저축성 보험 목록";
			}

			if(ai_type==8)				
			{
				dw_list.DataWindowObject="dw_mininote_loan";
				labelTitle.Text = "각 대출별 현황 목록";
				
			}

			if(ai_type==9)				
			{
				dw_list.DataWindowObject="dw_mininote_spots";
				labelTitle.Text = "현물 목록";
				
			}

			if(ai_type==10)				
			{
				dw_list.DataWindowObject="dw_mininote_bank";
				labelTitle.Text = "펀드/주식 계좌별 잔액 목록";
				
			}

			// The add, delete and save labels stay visible only for the spot list, because the
			// save handler writes only to spotTable.
			if(ai_type != 9)
			{
				labelAdd.Visible = false;
				labelDelete.Visible = false;
				labelSave.Visible = false;
			}

			// Both connections open the same file. They are separate only so that two commands can
			// be active at the same time.
			oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_rootDir + "\\lanrerelData.mdb\";User ID=Admin";
			oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_rootDir + "\\lanrerelData.mdb\";User ID=Admin";
			// Opens the window just left of the cursor. For example, a cursor at (900, 300) places
			// the window's top-left corner at (500, 280).
			this.SetDesktopLocation(Control.MousePosition.X - 400 , Control.MousePosition.Y - 20 );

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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMiniNoteBank));
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.labelNotice = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.labelAdd = new System.Windows.Forms.Label();
            this.labelDelete = new System.Windows.Forms.Label();
            this.labelSave = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
            this.SuspendLayout();
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_mininote_bank";
            this.dw_list.LibraryList = "E:\\Project\\유리트 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
            this.dw_list.Location = new System.Drawing.Point(2, 64);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_list.Size = new System.Drawing.Size(272, 266);
            this.dw_list.TabIndex = 19;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_list_RowFocusChanged);
            this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            // 
            // labelNotice
            // 
            this.labelNotice.BackColor = System.Drawing.Color.Lavender;
            this.labelNotice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelNotice.Location = new System.Drawing.Point(26, 188);
            this.labelNotice.Name = "labelNotice";
            this.labelNotice.Size = new System.Drawing.Size(228, 21);
            this.labelNotice.TabIndex = 25;
            this.labelNotice.Text = "검색된 내용이 없습니다";
            this.labelNotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNotice.Visible = false;
            this.labelNotice.Click += new System.EventHandler(this.labelNotice_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.LightGray;
            this.labelTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelTitle.Location = new System.Drawing.Point(5, 37);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(197, 20);
            this.labelTitle.TabIndex = 24;
            this.labelTitle.Text = "예금 잔액 목록";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.BackgroundImage")));
            this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxClose.Location = new System.Drawing.Point(256, 7);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new System.Drawing.Size(13, 13);
            this.pictureBoxClose.TabIndex = 23;
            this.pictureBoxClose.TabStop = false;
            this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(276, 370);
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // labelAdd
            // 
            this.labelAdd.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelAdd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.labelAdd.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelAdd.Location = new System.Drawing.Point(5, 337);
            this.labelAdd.Name = "labelAdd";
            this.labelAdd.Size = new System.Drawing.Size(54, 22);
            this.labelAdd.TabIndex = 26;
            this.labelAdd.Text = "추 가";
            this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
            // 
            // labelDelete
            // 
            this.labelDelete.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelDelete.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.labelDelete.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelDelete.Location = new System.Drawing.Point(62, 337);
            this.labelDelete.Name = "labelDelete";
            this.labelDelete.Size = new System.Drawing.Size(54, 22);
            this.labelDelete.TabIndex = 27;
            this.labelDelete.Text = "삭 제";
            this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
            // 
            // labelSave
            // 
            this.labelSave.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelSave.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.labelSave.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelSave.Location = new System.Drawing.Point(216, 337);
            this.labelSave.Name = "labelSave";
            this.labelSave.Size = new System.Drawing.Size(54, 22);
            this.labelSave.TabIndex = 28;
            this.labelSave.Text = "저 장";
            this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.BackColor = System.Drawing.Color.LightGray;
            this.buttonRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonRefresh.Location = new System.Drawing.Point(205, 36);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(66, 22);
            this.buttonRefresh.TabIndex = 29;
            this.buttonRefresh.Text = "새로 고침";
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // FormMiniNoteBank
            // 
            this.ClientSize = new System.Drawing.Size(276, 370);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.labelNotice);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.labelSave);
            this.Controls.Add(this.labelDelete);
            this.Controls.Add(this.labelAdd);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.pictureBoxClose);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMiniNoteBank";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormMiniNoteBank";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(128)))));
            this.Load += new System.EventHandler(this.FormMiniNoteBank_Load);
            this.Activated += new System.EventHandler(this.FormMiniNoteBank_Activated);
            this.ResumeLayout(false);
        }
		#endregion


		private void labelNotice_Click(object sender, System.EventArgs e)
		{
		
		}


		/// <summary>
		/// Reports whether labelSave_Click finished a save at least once during this window's life.
		/// It is never reset to false.
		/// </summary>
		public bool checkSave()
		{
			return ib_save;	
		}

		#region 공통속성
		// ================================
		//
		//		공 통 속 성
		//
		
		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Stores the press point relative to pictureBox1. Because that picture sits at (0,0)
			// and fills the borderless form, the point is also the offset from the form's corner.
			this.ipt_mousePoint = new Point(e.X, e.Y);		
		}

		private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Moves the window only while the left button is held. For example, a grip at (30, 10)
			// with the cursor at screen (530, 210) places the form at (500, 200).
			if(e.Button == MouseButtons.Left)
			{
				int leftLoc = Control.MousePosition.X - ipt_mousePoint.X;
				int topLoc = Control.MousePosition.Y - ipt_mousePoint.Y ;

				this.SetDesktopLocation(leftLoc  , topLoc );
			}
		}

		private void pictureBoxClose_Click(object sender, System.EventArgs e)
		{
			this.Close();	
		
		}
		#endregion


		private void FormMiniNoteBank_Load(object sender, System.EventArgs e)
		{
			// Loads the list once when the form first appears. The refresh button and a successful
			// save call the same method again.
			loadList();	
		}


		/// <summary>
		/// 기준일 이전까지의 잔액을 구한다.
		/// </summary>
		private long getRemainedMoney(int ai_bank, string as_toDate)
		{
			// Adds each transaction with bankType 1 and subtracts every other type, for all rows
			// up to and including the cut-off. For example, a deposit of 5000 (type 1) and a
			// withdrawal of 2000 (type 2) give 3000.
			string ls_sql ;
			long ll_moneySum = 0;
			// Opens the connection only if it is closed, and closes it again before returning.
			// Callers must not rely on oleDbConnection1 staying open after this call.
			if(this.oleDbConnection1.State == ConnectionState.Closed)
				this.oleDbConnection1.Open(); 

			ll_moneySum = 0;
			ls_sql  = " select ";
			ls_sql += "		bankMoney, bankType ";
			ls_sql += "	from ";
			ls_sql += "		bankDetail ";
			ls_sql += "	where ";
			ls_sql += "		bankID = " + ai_bank.ToString();
			// Dates are compared as joined text. The '00000000' lower bound takes in every
			// well-formed date, and the upper bound includes the cut-off day itself.
			ls_sql += "		and bankDate+bankDateDay between '00000000' and @toDate";

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);    
			// A null cut-off is sent as an empty string.
			this.oleDbCommand1.Parameters.AddWithValue("@toDate", as_toDate ?? "");

			OleDbDataReader reader;
			reader = oleDbCommand1.ExecuteReader();
			while (reader.Read()) 
			{
				if(reader.GetInt32(1) == 1) // + : 예금, 보험 금액
					ll_moneySum +=  reader.GetInt32(0);
				else // - : 출금, 보험 금액
					ll_moneySum -=  reader.GetInt32(0);
			}
			reader.Close();
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();	
			return ll_moneySum;
		}


		/// <summary>
		/// 기준일 이전의 보험 납입금액을 구한다.
		/// </summary>
		private int getInsureTotal(int ai_iid, int ai_nowTotal, string as_date)
		{
			// Returns the total minus the payments dated after the cut-off, which leaves the
			// amount paid up to that date. For example, a total of 120000 with 20000 paid after
			// the cut-off returns 100000.
			string ls_sql ;
			int li_out = 0;
			string ls_noteValue ;

			if(this.oleDbConnection2.State == ConnectionState.Closed)
				this.oleDbConnection2.Open(); 

			ls_sql  = " select ";
			ls_sql += "		sum (noteValue) ";
			ls_sql += "	from ";
			ls_sql += "		noteDetail ";
			ls_sql += "	where ";
			ls_sql += "		insureID = " + ai_iid.ToString();
			ls_sql += "		and noteDate + noteDateDay > @date ";

			this.oleDbCommand2 = new OleDbCommand(ls_sql, this.oleDbConnection2);    
			this.oleDbCommand2.Parameters.AddWithValue("@date", as_date ?? "");

			// A failed query is treated as 0. When no rows match, the sum comes back as a database
			// null, whose string is empty, and the check below turns that into 0 as well.
			try {
				ls_noteValue = oleDbCommand2.ExecuteScalar().ToString().Trim();
			} catch (Exception) {
				ls_noteValue = "0";
			}
			oleDbCommand2.Dispose();
			this.oleDbConnection2.Close();	

			if(ls_noteValue.Trim()=="")
				ls_noteValue = "0";

			li_out = Convert.ToInt32(ls_noteValue);

			ai_nowTotal = ai_nowTotal - li_out;
		
			return ai_nowTotal;
		}


		/// <summary>
		/// Each branch follows the same pattern: read the names and ids from a list table into
		/// dw_list, close the reader, and then fill in each row's balance with per-row queries.
		/// Types 6, 7 and 10 use the first block; 72, 8 and 9 are handled by the chain that follows
		/// it.
		/// </summary>
		private void loadList()
		{
			// 초기값
			//		ii_type = 6 : 예금/ 적금목록
			string	ls_sql ;
			int		li_insertRow ;
			string	ls_nowDay ;
			int		i ;
			long	ll_noteMoney;

			// Stays true once set, so later steps in the same branch reopen the connection
			// whenever it is closed.
			bool bConnection = false;

			// 정기예금, 적금
			if ( ii_type == 6	||
				 ii_type == 7	||
				 ii_type == 10	)
			{
				ls_sql  = " select ";
				ls_sql += "		bankID, bankName ";
				ls_sql += "	from ";
				ls_sql += "		bankTable ";
				// The account type filter decides the category: 0 for deposit, 1 for savings, and
				// 3 or 4 for fund/stock accounts.
				if ( ii_type == 6 ) {
					ls_sql += " where ";
					ls_sql += "		accountType = 0 ";
				}	
				else if ( ii_type == 7 ) {
					ls_sql += " where ";
					ls_sql += "		accountType = 1 ";
				}
				else if ( ii_type == 10 )
				{
					ls_sql += " where ";
					ls_sql += "		(accountType = 3 or accountType = 4) ";
				}
				ls_sql += "		and bankVisible = 1 ";
				ls_sql += "		and bankStatus = 'Y' ";
				ls_sql += " order by ";
				ls_sql += "		bankOrder asc";

				if(this.oleDbConnection1.State == ConnectionState.Closed)
					bConnection = true ;

				if(bConnection)
					this.oleDbConnection1.Open(); 
                try
                {
                    this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

                    OleDbDataReader reader = oleDbCommand1.ExecuteReader();
					// The list is cleared only after the query succeeds. If the query fails, the
					// old rows stay and their balances are recomputed below.
					dw_list.Reset();
					dw_list.SetRedrawOff();

					while (reader.Read()) 
					{
						// InsertRow(0) appends at the end, so the rows keep the bankOrder sort
						// from the query.
						li_insertRow = dw_list.InsertRow(0);
						dw_list.SetItemDouble(li_insertRow, "bankid", reader.GetInt32(0));
						dw_list.SetItemString(li_insertRow, "bankName", reader.GetString(1));
					}
					reader.Close();
					this.oleDbCommand1.Dispose();
				} catch (Exception e1) {
                    string msg = e1.Message;
				}
				// Closed before the balance loop, because getRemainedMoney opens and closes the
				// connection itself on each call.
				this.oleDbConnection1.Close();	

	            // 잔액을 구한다.
				ls_nowDay = is_nowDay;
		
				// DataWindow rows are numbered from 1, so the loop runs from 1 to RowCount
				// inclusive.
				for(i = 1 ; i < dw_list.RowCount + 1; i ++)
				{
					ll_noteMoney = getRemainedMoney(Convert.ToInt32(dw_list.GetItemDouble(i, "bankID")), ls_nowDay);
					dw_list.SetItemDouble(i, "noteMoney", Convert.ToDouble(ll_noteMoney));
				}

				dw_list.SetRedrawOn();
				dw_list.Refresh();
			}

			// 적금통장 + 보험
			if(ii_type == 72)
			{
				// Renames the layout's column heading, because this list mixes savings accounts
				// with insurance policies.
				dw_list.Modify("t_1.text = '적금/보험'");

				ls_sql  = " select ";
				ls_sql += "		bankID, bankName ";
				ls_sql += "	from ";
				ls_sql += "		bankTable ";
				ls_sql += " where ";
				ls_sql += "		accountType = 1 ";
				ls_sql += "		and bankVisible = 1 ";
				ls_sql += "		and bankStatus = 'Y' ";
				ls_sql += " order by ";
				ls_sql += "		bankOrder asc";

				if(this.oleDbConnection1.State == ConnectionState.Closed)
					bConnection = true ;

				if(bConnection)
					this.oleDbConnection1.Open(); 
                try
                {
                    this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

                    OleDbDataReader reader = oleDbCommand1.ExecuteReader();
					dw_list.Reset();
					dw_list.SetRedrawOff();

					while (reader.Read()) 
					{
						li_insertRow = dw_list.InsertRow(0);
						dw_list.SetItemDouble(li_insertRow, "bankid", reader.GetInt32(0));
						dw_list.SetItemString(li_insertRow, "bankName", reader.GetString(1));
					}
					reader.Close();
					this.oleDbCommand1.Dispose();
				} catch (Exception e1) {
                    string msg = e1.Message;
				}
				this.oleDbConnection1.Close();	

	            // 잔액을 구한다.
				ls_nowDay = is_nowDay;
		
				for(i = 1 ; i < dw_list.RowCount + 1; i ++)
				{
					ll_noteMoney = getRemainedMoney(Convert.ToInt32(dw_list.GetItemDouble(i, "bankID")), ls_nowDay);
					dw_list.SetItemDouble(i, "noteMoney", Convert.ToDouble(ll_noteMoney));
				}

					// 보험
				ls_sql  = " select ";
				// Sums the policy totals for each active policy (insuretype 1, insureStatus 1).
				// The insurance rows are appended after the savings rows and have no bankid.
				ls_sql += "		iid, sum (itotal), iname ";
				ls_sql += " from ";
				ls_sql += "		insureTable ";
				ls_sql += " where ";
				ls_sql += "		insuretype = 1 ";
				ls_sql += "		and insureStatus = 1 ";
				ls_sql += "	group by ";
				ls_sql += "		iid, iname ";
				

				if(this.oleDbConnection1.State == ConnectionState.Closed)
					bConnection = true ;

				if(bConnection)
					this.oleDbConnection1.Open(); 

				try {
					this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
					OleDbDataReader reader = oleDbCommand1.ExecuteReader();

					while (reader.Read()) 
					{
						li_insertRow = dw_list.InsertRow(0);
						dw_list.SetItemString(li_insertRow, "bankName", reader.GetString(2));
						// getInsureTotal runs on oleDbConnection2 while this reader is still open
						// on oleDbConnection1. The sum is read as a double and truncated to an
						// int.
						dw_list.SetItemDouble(li_insertRow, "noteMoney", 
									getInsureTotal(reader.GetInt32(0), Convert.ToInt32(reader.GetDouble(1)), ls_nowDay));

					}
					reader.Close();
					this.oleDbCommand1.Dispose();
				} catch (Exception e1) {
                    string msg = e1.Message;
				}

				this.oleDbConnection1.Close();	
				dw_list.SetRedrawOn();
				dw_list.Refresh();
			}
			else if(ii_type == 8)
			{
				ls_sql  = " select ";
				ls_sql += "		bankID, bankName ";
				ls_sql += "	from ";
				ls_sql += "		bankTable ";
				ls_sql += " where ";
				ls_sql += "		accountType = 2 ";
				ls_sql += "		and bankVisible = 1 ";
				ls_sql += " order by ";
				ls_sql += "		bankOrder asc";

				if(this.oleDbConnection1.State == ConnectionState.Closed)
					bConnection = true ;

				if(bConnection)
					this.oleDbConnection1.Open();

				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);    

                OleDbDataReader reader;
                try
                {
                    reader = oleDbCommand1.ExecuteReader();
					dw_list.Reset();
					dw_list.SetRedrawOff();

					while (reader.Read()) 
					{
						li_insertRow = dw_list.InsertRow(0);
						dw_list.SetItemDouble(li_insertRow, "bankid", reader.GetInt32(0));
						// The layout for this branch shows loanName, so the bank account name is
						// written into that column.
						dw_list.SetItemString(li_insertRow, "loanName", reader.GetString(1));
					}
					reader.Close();
					this.oleDbCommand1.Dispose();
				} catch (Exception e1) {
                    string msg = e1.Message;
				}
				this.oleDbConnection1.Close();	

	            // 잔액을 구한다.
				ls_nowDay = is_nowDay;
		
				for(i = 1 ; i < dw_list.RowCount + 1; i ++)
				{
					ll_noteMoney = getRemainedMoney(Convert.ToInt32(dw_list.GetItemDouble(i, "bankID")), ls_nowDay);
					// Negated, so that an account whose transactions net to a debit shows as a
					// positive amount owed.
					dw_list.SetItemDouble(i, "noteMoney", -Convert.ToDouble(ll_noteMoney));
				}

				dw_list.SetRedrawOn();
				dw_list.Refresh();

				// 융자문서에서 읽기

				string	ls_rootDir = "" ;
				string	ls_curDir = Application.StartupPath;

				if(is_storageLocation == "C") // C드라이브에 저장
				{
					ls_rootDir = ls_curDir;
				}
				else
				{
					ls_rootDir = is_storageLocation ;
				}

				OleDbConnection loandbConnection= new OleDbConnection();
				// The loan records live in a separate password-protected data file in the same
				// folder as the main one.
				loandbConnection.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_rootDir + "\\lanrerelLoan.mdb\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD";


				if(loandbConnection.State == ConnectionState.Closed)
					loandbConnection.Open(); 

				ls_sql  = " select ";
				ls_sql += "		loanName, loanpaytotal, loanid, loanOriginal ";
				ls_sql += "	from ";
				ls_sql += "		loanList ";
				ls_sql += " where ";
				ls_sql += "		loanstatus = 1 ";


				this.oleDbCommand1 = new OleDbCommand(ls_sql, loandbConnection);    

				reader = oleDbCommand1.ExecuteReader();

				while (reader.Read()) 
				{
					li_insertRow = dw_list.InsertRow(0);
					dw_list.SetItemDouble(li_insertRow, "loanid", reader.GetInt32(2));
					dw_list.SetItemString(li_insertRow, "loanName", reader.GetString(0));
					// Starts each loan at loanpaytotal plus loanOriginal. The loop below subtracts
					// what has been repaid.
					dw_list.SetItemDouble(li_insertRow, "notemoney", reader.GetInt32(1) + reader.GetInt32(3));
				}
				reader.Close();
				this.oleDbCommand1.Dispose();

				int		li_noteMoney, li_loanValue ;

				// 잔금을 구해서 설정한다.
				for(i = 1 ; i < dw_list.RowCount + 1; i ++)
				{
					// Only rows appended from loanList have a loanid. Bank rows have 0 there, so
					// they keep the balance computed above.
					if(dw_list.GetItemDouble(i, "loanid") != 0)
					{
						// Balance = start − (loanTotal + sum of noteDetail payments). For example,
						// a start of 1,000,000 with a loanTotal of 200,000 and payments of 300,000
						// leaves 500,000. If either query fails, its part counts as 0.
						li_noteMoney = Convert.ToInt32(dw_list.GetItemDouble(i, "noteMoney"));
						ls_sql  = " select ";
						ls_sql += "		loanTotal ";
						ls_sql += "	from ";
						ls_sql += "		loanList ";
						ls_sql += " where ";
						ls_sql += "		loanID = " + dw_list.GetItemDouble(i, "loanID").ToString();

						this.oleDbCommand1 = new OleDbCommand(ls_sql, loandbConnection);    
						try {
							li_loanValue = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						} catch (Exception e1) {
                            string msg = e1.Message;
							li_loanValue = 0;
						} 
						this.oleDbCommand1.Dispose();


						ls_sql  = " select ";
						ls_sql += "		sum (noteValue) ";
						ls_sql += "	from ";
						ls_sql += "		noteDetail ";
						ls_sql += "	where ";
						ls_sql += "		loanID = " + dw_list.GetItemDouble(i, "loanid").ToString();

						if(this.oleDbConnection1.State == ConnectionState.Closed)
							this.oleDbConnection1.Open(); 

						this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);    

						try {
							li_loanValue += Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						} catch (Exception e1) {
                            string msg = e1.Message;
						} 
						this.oleDbCommand1.Dispose();
						this.oleDbConnection1.Close();	

						// This balance is an int. A loan whose start exceeds the int range would
						// overflow in Convert.ToInt32 above.
						li_noteMoney = li_noteMoney - li_loanValue;

						dw_list.SetItemDouble(i, "noteMoney",  li_noteMoney)	;

					}
				}

				// Drops loans that are fully repaid (balance below 1). Decrementing i after
				// DeleteRow checks the row that moved up into the freed position.
				for(i = 1 ; i < dw_list.RowCount + 1; i ++)
				{
					if(dw_list.GetItemDouble(i, "loanid") != 0  && dw_list.GetItemDouble(i, "noteMoney") < 1)
					{
						dw_list.DeleteRow(i);
						i--;
					}
				}

				loandbConnection.Close();	

			}
			else if(ii_type == 9) // 현물 계좌 목록
			{
				// Spot holdings come from spotTable and are tagged "N". Card-type asset accounts
				// are appended after them and tagged "F", so edits skip them and the save handler
				// neither inserts nor updates them.
				ls_sql  = " select ";
				ls_sql += "		spotName, spotMoney, spotid ";
				ls_sql += "	from ";
				ls_sql += "		spotTable ";

				if(this.oleDbConnection1.State == ConnectionState.Closed)
					bConnection = true ;

				if(bConnection)
					this.oleDbConnection1.Open();

				// For this branch the list is cleared before the query, so a failing query leaves
				// an empty list and shows the notice.
				dw_list.Reset();
				try {
                    this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

                    OleDbDataReader reader = oleDbCommand1.ExecuteReader();
					while (reader.Read()) 
					{
						li_insertRow = dw_list.InsertRow(0);
						dw_list.SetItemString(li_insertRow, "bankname", reader.GetString(0));
						dw_list.SetItemDouble(li_insertRow, "noteMoney", reader.GetInt32(1));
						dw_list.SetItemDouble(li_insertRow, "spotid", reader.GetInt32(2));	
						dw_list.SetItemString(li_insertRow, "row_status", "N");			}
					reader.Close();
				} catch (Exception e1) {
                    string msg = e1.Message;

					MessageBox.Show("현물 데이터베이스 관리가 필요합니다.\r\n\r\n고객센터로 문의주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				this.oleDbCommand1.Dispose();

				ls_nowDay = is_nowDay;

				ls_sql  = " select ";
				ls_sql += "		cardID, cardMemo, cardCompany, cardName, cardOrder, cardStatus ";
				ls_sql += "	from ";
				ls_sql += "		cardTable ";
				ls_sql += "	where ";
				ls_sql += "		cardType = 9 ";
				ls_sql += "		and cardVisible = 1 ";
				ls_sql += "		and cardStatus = 'Y' ";
				ls_sql += "	order by ";
				ls_sql += "		cardOrder asc ";

				this.oleDbCommand1  = new OleDbCommand(ls_sql, this.oleDbConnection1);

				try {
                    OleDbDataReader reader = oleDbCommand1.ExecuteReader();

                    while (reader.Read())
					{
						li_insertRow = dw_list.InsertRow(0);
						dw_list.SetItemDouble(li_insertRow, "cardid", reader.GetInt32(0));
						dw_list.SetItemString(li_insertRow, "bankname", reader.GetString(1));
						// The balance starts from the card row's third selected column. The loop
						// below turns this starting value into the current balance.
						dw_list.SetItemDouble(li_insertRow, "notemoney", reader.GetInt32(2));
						dw_list.SetItemString(li_insertRow, "row_status", "F");
					}
					reader.Close();
				} catch (Exception e1) {
					MessageBox.Show(e1.Message);
				}
				this.oleDbCommand1.Dispose();

				int		li_noteMoney;
				int		li_accountID;

				li_noteMoney = 0;

				ls_sql  = " select ";
				ls_sql += "		treeID ";
				ls_sql += " from ";
				ls_sql += "		treeTable ";
				ls_sql += "	where ";
				// Finds the tree node id that the per-account queries filter on. A missing node
				// would make ExecuteScalar return null.
				ls_sql += "		treeName = '"    +	"자산 설정"        + "'";

					this.oleDbCommand1  = new OleDbCommand(ls_sql, this.oleDbConnection1);

				li_accountID = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString()); 
				this.oleDbCommand1.Dispose();


				// 자산 계좌별로 잔액을 구한다.
				for(i = 1 ; i < dw_list.RowCount + 1; i ++)
				{
					// Only card rows (non-zero cardid) are recomputed. Spot rows keep the amount
					// stored in spotTable.
					if(dw_list.GetItemDouble(i, "cardid") != 0)
					{
						// The start value is negated so that adding the cardid < 0 sum and
						// negating again yields start minus that sum. The cardid > 0 sum is then
						// added and other-node card spending subtracted. For example, a start of
						// 1000, 200, 300 and 50 give 800, then 1100, then 1050.
						li_noteMoney = -Convert.ToInt32(dw_list.GetItemDouble(i, "notemoney"));

						#region "수입/지출 : 예금/현금계좌에서 넘어오는 경우"
						//----------------------------------------------------
						// 수입/지출 : 예금/현금계좌에서 넘어오는 경우
						//----------------------------------------------------
						ls_sql  = " select ";
						ls_sql += "		sum (noteValue) ";
						ls_sql += " from ";
						ls_sql += "		noteDetail ";
						ls_sql += "	where ";
						ls_sql += "		payid = " + dw_list.GetItemDouble(i, "cardid").ToString();
						ls_sql += "		and nodeid = " + li_accountID.ToString();
						ls_sql += "		and cardid < 0 ";
						ls_sql += "		and noteDate + noteDateDay <= @nowDay";

						this.oleDbCommand1  = new OleDbCommand(ls_sql, this.oleDbConnection1);
						this.oleDbCommand1.Parameters.AddWithValue("@nowDay", ls_nowDay ?? "");

						OleDbDataReader reader ;
						reader = oleDbCommand1.ExecuteReader();

						while (reader.Read()) 
						{
							if(reader.HasRows == false)
								return ;
							// A sum over no rows comes back as one row holding a database null.
							// Its string is empty, so nothing is added.
							if(reader.GetValue(0).ToString().Trim() != "")
							{
								li_noteMoney += Convert.ToInt32(reader.GetDouble(0));
							}
						}


						// 차감
						// 수입 : 예금/현금계좌에서 넘어오는 경우
						li_noteMoney = -(li_noteMoney);


						reader.Close();
						this.oleDbCommand1.Dispose();

						//----------------------------------------------------
						// 수입/지출 : 예금/현금계좌에서 넘어오는 경우
						//----------------------------------------------------
						ls_sql  = " select ";
						ls_sql += "		sum (noteValue), count(noteValue) ";
						ls_sql += " from ";
						ls_sql += "		noteDetail ";
						ls_sql += "	where ";
						ls_sql += "		payid = " + dw_list.GetItemDouble(i, "cardid").ToString();
						ls_sql += "		and nodeid = " + li_accountID.ToString();
						ls_sql += "		and cardid > 0 ";
						ls_sql += "		and noteDate + noteDateDay <= @nowDay";

						this.oleDbCommand1  = new OleDbCommand(ls_sql, this.oleDbConnection1);
						this.oleDbCommand1.Parameters.AddWithValue("@nowDay", ls_nowDay ?? "");

						reader = oleDbCommand1.ExecuteReader();

						while (reader.Read()) 
						{
							if(reader.HasRows == false)
								return ;

							if(reader.GetValue(0).ToString().Trim() != "")
							{
								li_noteMoney += Convert.ToInt32(reader.GetDouble(0));
							}
						}

						reader.Close();
						this.oleDbCommand1.Dispose();


					
						//----------------------------------------------------
						// 수입/지출/이체 : 신용카드에서 넘어오는 경우
						// 신용카드에서 넘어온 카드 합계액
						//----------------------------------------------------
						ls_sql  = " select ";
						ls_sql += "		sum (noteValue)  ";
						ls_sql += " from ";
						ls_sql += "		noteDetail ";
						ls_sql += "	where ";
						ls_sql += "		cardid = " + dw_list.GetItemDouble(i, "cardid").ToString();
						ls_sql += "		and nodeid <> " + li_accountID.ToString();
						ls_sql += "		and noteDate + noteDateDay <= @nowDay";

						this.oleDbCommand1  = new OleDbCommand(ls_sql, this.oleDbConnection1);
						this.oleDbCommand1.Parameters.AddWithValue("@nowDay", ls_nowDay ?? "");

						string	ls_result;
						try {
							ls_result = oleDbCommand1.ExecuteScalar().ToString();
						} catch (Exception e1) {
                            string msg = e1.Message;
							ls_result = "0";
						} 
						this.oleDbCommand1.Dispose();


						// A null or empty sum counts as 0 before it is subtracted.
						if(ls_result.Trim() == "")
							ls_result = "0";

						dw_list.SetItemDouble(i, "notemoney", li_noteMoney - Convert.ToInt32(ls_result)); 
						#endregion
					}
				}

				this.oleDbConnection1.Close();	

				ls_nowDay = is_nowDay;

				dw_list.SetRedrawOn();
				dw_list.Refresh();
				// Commits any pending cell edit so the freshly loaded values are what the grid
				// holds.
				dw_list.AcceptText();
			}

			// Shown whenever the list ends up empty, for any type, including when the branch
			// queries fail.
			if(dw_list.RowCount == 0)
				labelNotice.Visible = true;

		}

		private void labelAdd_Click(object sender, System.EventArgs e)
		{
			// Clears the highlight on the current row so only the new row's focus shows.
			if(dw_list.CurrentRow > 0)
				dw_list.SelectRow(dw_list.CurrentRow, false);
			// InsertRow(1) places the new row at the top. Its "I" tag makes the save handler
			// insert it instead of updating it.
			int li_newRow = dw_list.InsertRow(1);
			dw_list.SetItemString(li_newRow, "row_status", "I");
			labelNotice.Visible = false;
		}

		/// <summary>
		/// Keeps exactly one highlighted row. The old row is unhighlighted only if its number is
		/// still in range, since a delete can leave it past the end.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(e.CurrentRowNumber < dw_list.RowCount + 1 && e.CurrentRowNumber > 0 && dw_list.RowCount > 0)
				dw_list.SelectRow(e.CurrentRowNumber, false);
			
			if(e.NewRowNumber > 0 && dw_list.RowCount > 0)
				dw_list.SelectRow(e.NewRowNumber, true);		
		}

		private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
		{
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			// Card rows ("F") are never tagged, so the save handler leaves them alone.
			if(dw_list.GetItemString(e.RowNumber, "row_status") == "F")
				return;

			// 새로운 자료는 갱신표시를 하지 않는다.
			if(dw_list.GetItemString(e.RowNumber, "row_status") != "I")
				dw_list.SetItemString(e.RowNumber, "row_status", "U");

		}

		private void labelDelete_Click(object sender, System.EventArgs e)
		{
			if(dw_list.RowCount == 0)
			{
				MessageBox.Show("삭제할 자료가 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if(MessageBox.Show("정말로 삭제하시겠습니까 ?", "알림",MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}

			// A row that has never been saved is removed from the grid outright, because there is
			// nothing in spotTable to delete.
			if(dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I")
			{
				dw_list.DeleteRow(dw_list.CurrentRow);
				if(dw_list.RowCount > 0)
					dw_list.SelectRow(dw_list.CurrentRow, true);
				return;
			}

			// Saved rows are tagged "D" and moved to the deleted buffer. They leave the grid, but
			// the save handler still finds them there through DeletedCount.
			dw_list.SetItemString(dw_list.CurrentRow, "row_status", "D");
			dw_list.RowsMove(dw_list.CurrentRow, dw_list.CurrentRow, Sybase.DataWindow.DataBuffer.Primary, dw_list, 1 , Sybase.DataWindow.DataBuffer.Deleted);

			if (dw_list.RowCount == 1 && dw_list.GetItemString(1, "row_status") != "D") {
				dw_list.SelectRow(1, true);
			}

			MessageBox.Show("화면상으로 삭제가 되었습니다.\r\n\r\n[저장] 버튼 클릭시 실제로 자료에서 삭제됩니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 

		}

		private void labelSave_Click(object sender, System.EventArgs e)
		{

			int		i, j ;
			bool	lb_change = false;
			long	ll_spotId;
			string	ls_sql;

			// Pushes the cell being edited into the grid before checks, so the last keystrokes are
			// validated and saved.
			dw_list.AcceptText();

			if(dw_list.RowCount == 0 && dw_list.DeletedCount == 0)				// 내용없이 저장버튼을 누른 경우
				return ;												// 그냥 빠진다.

			for (i = 1; i < dw_list.RowCount + 1; i ++)
			{
				// Empty or blank names block the whole save, but only for non-card rows.
				if (dw_list.GetItemString(i, "row_status") != "F") {
					if (dw_list.GetItemString(i, "row_status") == "I" || dw_list.GetItemString(i, "row_status") == "U")
						lb_change = true;

					if (dw_list.IsItemNull(i, "bankname"))
					{
						MessageBox.Show("현물 이름을 적지 않은 내역이 있습니다.\r\n\r\n내역 확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}

					if (dw_list.GetItemString(i, "bankname").Trim() == "")
					{
						MessageBox.Show("현물 이름을 적지 않은 내역이 있습니다.\r\n\r\n내역 확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
				}
			}

			// The save goes ahead only if a row is new or edited, or a deleted-buffer row is
			// tagged "D".
			for(i = 1 ; i < dw_list.DeletedCount + 1; i ++)
			{
				if(dw_list.GetItemString(i, "row_status", DataBuffer.Deleted, true) == "D")
					lb_change = true ;
			}

			// 변경된 것이 없으면 종료
			if(lb_change == false)
			{
				MessageBox.Show("저장할 자료가 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return ;
			}

			// Names must be unique across every row, card rows included. The pairwise loop
			// compares each row with every later one, so any match stops the save.
			if(dw_list.RowCount > 1)
			{
				for(i = 1 ; i< dw_list.RowCount + 1; i ++)
				{
					for (j = i + 1; j < dw_list.RowCount + 1; j ++)
					{
						if(dw_list.GetItemString(i, "bankname")==dw_list.GetItemString(j, "bankname"))
						{
							MessageBox.Show("중복되는 현물 이름이 있습니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return ;
						}
					}
				}
			}

			if(this.oleDbConnection1.State == ConnectionState.Closed)
				this.oleDbConnection1.Open(); 

			// Deletes run first, by spotid taken from the deleted buffer.
			for (i = 1; i < dw_list.DeletedCount + 1; i ++)
			{
				ll_spotId =  (long)dw_list.GetItemDouble(i, "spotid", DataBuffer.Deleted, true); 

				ls_sql = " delete ";
				ls_sql += "		from spotTable ";
				ls_sql += "	where ";
				ls_sql += "		spotid = " + ll_spotId.ToString();

				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);    
				oleDbCommand1.ExecuteNonQuery();

				this.oleDbCommand1.Dispose();
			}

			for (i = 1; i < dw_list.RowCount + 1; i ++)
			{
				// insert
				if(dw_list.GetItemString(i, "row_status") == "I")  // 신규 insert 
				{
					ls_sql = " insert ";
					ls_sql += " into spotTable ";
					ls_sql += "		(spotName, spotMoney) ";
					ls_sql += "	values ";
					ls_sql += "		(@spotName, @spotMoney) ";

					this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);    

					// The parameters are filled in the order the SQL uses them. OleDb binds them
					// by position, so this order must match the placeholders.
					this.oleDbCommand1.Parameters.Add("@spotname", dw_list.GetItemString(i, "bankname"));
					this.oleDbCommand1.Parameters.Add("@spotMoney", dw_list.GetItemDouble(i, "notemoney"));


					oleDbCommand1.ExecuteNonQuery();

					this.oleDbCommand1.Dispose();
				}
				else if(dw_list.GetItemString(i, "row_status") == "U") // 기존 리스트 수정
				{
					// Edited rows are updated by their stored spotid. New rows rely on the table
					// to assign one, which the reload below picks up.
					ll_spotId = (long)dw_list.GetItemDouble(i, "spotid");

					ls_sql = " update ";
					ls_sql += "		spotTable ";
					ls_sql += " set ";
					ls_sql += "		spotName = @spotName, ";
					ls_sql += "		spotMoney = @spotMoney ";
					ls_sql += "	where ";
					ls_sql += "		spotid = @spotid ";


					this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);    

					this.oleDbCommand1.Parameters.Add("@spotname", dw_list.GetItemString(i, "bankname"));
					this.oleDbCommand1.Parameters.Add("@spotMoney", dw_list.GetItemDouble(i, "notemoney"));
					this.oleDbCommand1.Parameters.Add("@spotid", ll_spotId);


					oleDbCommand1.ExecuteNonQuery();

					this.oleDbCommand1.Dispose();
				}
			}

			// Resets the tags so the grid reads as unchanged, although loadList below replaces the
			// rows anyway.
			for (i = 1; i < dw_list.RowCount + 1; i ++)
			{
				dw_list.SetItemString(i, "row_status", "N");
			}
			MessageBox.Show("저장하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

			// Set before the reload, so checkSave reports the save even if the reload then hits a
			// failing query.
			ib_save = true;


			loadList();	

		}

		private void FormMiniNoteBank_Activated(object sender, System.EventArgs e)
		{

		}

		private void buttonRefresh_Click(object sender, System.EventArgs e)
		{
			// Reloads the current list with the same type and cut-off date, and discards any
			// unsaved edits.
			loadList();	

		}

	}
}
