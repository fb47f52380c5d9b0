using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;					// OleDbConnection, OleDbCommand, OleDbDataReader
using System.IO;							// StreamReader, StreamWriter, FileStream

namespace mideNix
{
	/// <summary>
	/// MiniNote에 대한 요약 설명입니다.
	/// </summary>
	public class FormMiniNote : System.Windows.Forms.Form
	{
		string		is_startDate					= "";			// 검색 시작일 변수
		string		is_toDate						= "";			// 검색 종료일 변수
		int			ii_noteID						= -1;			// 이동할 데이터값의 자동 증가 기본키
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Drawing.Point ipt_mousePoint;
		private int ii_type;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.PictureBox pictureBoxClose;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Label labelTitle;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.Data.OleDb.OleDbCommand oleDbCommand3;
		private System.Windows.Forms.Label labelNotice;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label labelExcel;
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Data.OleDb.OleDbConnection oleDbConnection3;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private System.Windows.Forms.Label labelRefresh;
		System.Collections.ArrayList ial_bank								= new System.Collections.ArrayList();		// 통장 전체 리스트
		System.Collections.ArrayList ial_card								= new System.Collections.ArrayList();		// 카드 전체 리스트
		System.Collections.ArrayList ial_deletedTree						= new System.Collections.ArrayList();		// deleteTreeID 로 뺀 항목
		int			ii_treeID						= 0;			// 21 번 목록의 항목 (0 = 전체 지출)
		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormMiniNote()
		{
			InitializeComponent();

			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_excel.SetRedrawOn();
		}

		public FormMiniNote(
			string		as_storageLocation,											// DB 경로
			int			ai_type,													// 목록 타입(1=수입, 2=현금 지출, 3=통장 지출, 4=카드 지출, 5=지출 예산 등)
			string		as_start,													// 기준 시작일
			string		as_to														// 기준 종료일
			)
		{
		//
		// Windows Form 디자이너 지원에 필요합니다.
		//
			InitializeComponent();
		
			string	ls_path;
			string	ls_dbPath				= "";
			
			ls_path								= Application.StartupPath;
			// "C" means the database sits next to the executable; any other value is taken as the
			// database folder itself.
			if(as_storageLocation == "C")
			{
				ls_dbPath						= ls_path;
			}
			else
			{
				ls_dbPath						= as_storageLocation;
			}

			dw_list.LibraryList					= ls_path + "\\yuritdw.pbl";
			dw_print.LibraryList				= ls_path + "\\yuritdw.pbl";
			dw_print.DataWindowObject			= "dw_mininote_print";
			dw_excel.LibraryList				= ls_path + "\\yuritdw.pbl";
			dw_excel.DataWindowObject			= "dw_mininote_excel";

			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_excel.SetRedrawOn();

			is_startDate						= as_start;
			is_toDate							= as_to;
			ii_type								= ai_type;

			// 수입 상세 내역인 경우 
			if(ai_type == 1)
			{
				dw_list.DataWindowObject		= "dw_mininote";
				// The start and end dates must be at least 8 characters (yyyyMMdd); shorter
				// strings throw in Substring.
				labelTitle.Text					= is_startDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(6, 2) + " 에서 ";
				labelTitle.Text					= labelTitle.Text + is_toDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_toDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_toDate.Substring(6, 2) + " 동안의 수입 목록";
			}
			
			if(ai_type == 2)
			{
				dw_list.DataWindowObject		= "dw_mininote";
				labelTitle.Text					= is_startDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(6, 2) + " 에서 ";
				labelTitle.Text					= labelTitle.Text + is_toDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_toDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_toDate.Substring(6, 2) + " 동안의 현금 지출 목록";
			}

			if(ai_type == 3)
			{
				dw_list.DataWindowObject		= "dw_mininote";
				labelTitle.Text					= is_startDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(6, 2) + " 에서 ";
				labelTitle.Text					= labelTitle.Text + is_toDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_toDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_toDate.Substring(6, 2) + " 동안의 통장 지출 목록";
			}

			if(ai_type == 4)
			{
				dw_list.DataWindowObject		= "dw_mininote";
				labelTitle.Text					= is_startDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(6, 2) + " 에서 ";
				labelTitle.Text					= labelTitle.Text + is_toDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_toDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_toDate.Substring(6, 2) + " 동안의 카드 지출 목록";
			}

			if(ai_type == 5)
			{
				dw_list.DataWindowObject		= "dw_mininote_budget";
				labelTitle.Text					= is_startDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(6, 2) + " 에서 ";
				labelTitle.Text					= labelTitle.Text + is_toDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_toDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_toDate.Substring(6, 2) + " 동안의 지출 예산 목록";
				// The budget list offers no print or Excel export.
				labelExcel.Visible				= false;
				labelPrint.Visible				= false;
			}

			if(ai_type == 6)
			{
				dw_list.DataWindowObject		= "dw_mininote";
				labelTitle.Text					= "각 예금 통장별 잔액 목록";
			}

			if(ai_type == 7)
			{
				dw_list.DataWindowObject		= "dw_mininote";
				labelTitle.Text					= "각 적금 통장별 잔액 목록";
			}
			if(ai_type == 8)
			{
				dw_list.DataWindowObject		= "dw_mininote";
				labelTitle.Text					= "각 대출별 현황 목록";
			}
			if(ai_type == 9)
			{
				dw_list.DataWindowObject		= "dw_mininote";
				labelTitle.Text					= "오늘(" + is_startDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(6, 2) + ")의 지출 목록";
			}
			
			if(ai_type == 10)
			{
				dw_list.DataWindowObject		= "dw_mininote";
				labelTitle.Text					= is_startDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(6, 2) + " 에서 ";
				labelTitle.Text					= labelTitle.Text + is_toDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_toDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_toDate.Substring(6, 2) + " 동안의 전체 지출 목록";
			}

			if(ai_type == 11)
			{
				dw_list.DataWindowObject		= "dw_mininote";
				labelTitle.Text					= is_startDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(6, 2) + " 의 수입 내역 ";
			}

			if(ai_type == 12)
			{
				dw_list.DataWindowObject		= "dw_mininote";
				labelTitle.Text					= is_startDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(6, 2) + " 의 지출 내역 ";
			}

			if(ai_type == 13)
			{
				dw_list.DataWindowObject		= "dw_mininote";
				labelTitle.Text					= is_startDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(6, 2) + " 의 통장 입금 ";
			}

			if(ai_type == 14)
			{
				dw_list.DataWindowObject		= "dw_mininote";
				labelTitle.Text					= is_startDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(6, 2) + " 의 통장 출금";
			}

			if(ai_type == 15)
			{
				dw_list.DataWindowObject		= "dw_mininote";
				labelTitle.Text					= is_startDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(6, 2) + " 의 카드 지출";
			}

			if(ai_type == 16)
			{
				dw_list.DataWindowObject		= "dw_mininote";
				labelTitle.Text					= is_startDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(6, 2) + " 의 카드 결제금";
			}

			if(ai_type == 17)
			{
				dw_list.DataWindowObject		= "dw_mininote";
				labelTitle.Text					= is_startDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(6, 2) + " 의 자산 내역";
			}
			if(ai_type == 19 || ai_type == 20)
			{
				dw_list.DataWindowObject		= "dw_mininote";
				labelTitle.Text					= is_startDate.Substring(0, 4) + "/" + is_startDate.Substring(4, 2) + "/" + is_startDate.Substring(6, 2) + " 에서 "
					+ is_toDate.Substring(0, 4) + "/" + is_toDate.Substring(4, 2) + "/" + is_toDate.Substring(6, 2) + (ai_type == 19 ? " 동안의 고정지출" : " 동안의 보험");
			}
			if(ai_type == 18)
			{
				dw_list.DataWindowObject		= "dw_mininote";
				labelTitle.Text					= is_startDate.Substring(0, 4) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(4, 2) + "/";
				labelTitle.Text					= labelTitle.Text + is_startDate.Substring(6, 2) + " 의 고정지출";
			}
			
			// ConnectionString 
			oleDbConnection1.ConnectionString	= "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
				+												ls_dbPath + "\\lanrerelData.mdb\";User ID=Admin";
			oleDbConnection2.ConnectionString	= "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
				+												ls_dbPath + "\\lanrerelData.mdb\";User ID=Admin";
			oleDbConnection3.ConnectionString	= "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
				+												ls_dbPath + "\\lanrerelData.mdb\";User ID=Admin";

			// The form is placed near the cursor, clamped to 60..600 horizontally and 60..300
			// vertically. FormMiniNote_Load places it again with a 400 cap on y.
			int	i_xpos							= Control.MousePosition.X - 400;
			int	i_ypos							= Control.MousePosition.Y - 20;
			if(i_xpos < 1)	i_xpos						= 60;
			if(i_ypos < 1)	i_ypos						= 60;
			if(i_xpos > 600)	i_xpos					= 600;
			if(i_ypos > 300)	i_ypos					= 300;

			this.SetDesktopLocation(i_xpos, i_ypos);
		}

		// 트리에서 고른 지출 항목 하나(ai_treeid, 0 이면 전체)의 기간 상세 내역
		public FormMiniNote(string as_storageLocation, string as_treeName, int ai_treeid, string as_start, string as_to) : this(as_storageLocation, 21, as_start, as_to)
		{
			ii_treeID							= ai_treeid;
			dw_list.DataWindowObject			= "dw_mininote";
			labelTitle.Text						= as_start.Substring(0, 4) + "/" + as_start.Substring(4, 2) + "/" + as_start.Substring(6, 2) + " 에서 "
				+ as_to.Substring(0, 4) + "/" + as_to.Substring(4, 2) + "/" + as_to.Substring(6, 2) + " 동안의 [" + as_treeName + "] 상세 내용";
		}

		// 지출 1개의 정보에 대한 상세 내역을 보여주는 경우
		public FormMiniNote(
			string		as_storageLocation,											// DB 경로
			int			ai_noteID													// 이동할 데이터값의 자동 증가 기본키
			)
		{
		//
		// Windows Form 디자이너 지원에 필요합니다.
		//
			InitializeComponent();

			string	ls_path;
			string	ls_dbPath				= "";
			
			ls_path								= Application.StartupPath;
			if(as_storageLocation == "C")
			{
				ls_dbPath						= ls_path;
			}
			else
			{
				ls_dbPath						= as_storageLocation;
			}
			
			dw_list.LibraryList					= ls_path + "\\yuritdw.pbl";
			dw_list.DataWindowObject			= "dw_mininote";
			dw_print.LibraryList				= ls_path + "\\yuritdw.pbl";
			dw_print.DataWindowObject			= "dw_mininote_print";
			dw_excel.LibraryList				= ls_path + "\\yuritdw.pbl";
			dw_excel.DataWindowObject			= "dw_mininote_excel";

			labelTitle.Text						= "[그룹 설정 내역 상세 안내]";
			
			// ConnectionString 
			oleDbConnection1.ConnectionString	= "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
				+												ls_dbPath + "\\lanrerelData.mdb\";User ID=Admin";
			oleDbConnection2.ConnectionString	= "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
				+												ls_dbPath + "\\lanrerelData.mdb\";User ID=Admin";
			oleDbConnection3.ConnectionString	= "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
				+												ls_dbPath + "\\lanrerelData.mdb\";User ID=Admin";

			int	i_xpos							= Control.MousePosition.X - 400;
			int	i_ypos							= Control.MousePosition.Y - 20;
			if(i_xpos < 1)	i_xpos						= 60;
			if(i_ypos < 1)	i_ypos						= 60;
			if(i_xpos > 600)	i_xpos					= 600;
			if(i_ypos > 300)	i_ypos					= 300;

			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_excel.SetRedrawOn();

			this.SetDesktopLocation(i_xpos, i_ypos);

			ii_noteID							= ai_noteID;
			loadList();
		}

		/// <summary> 
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMiniNote));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.pictureBoxClose = new System.Windows.Forms.PictureBox();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelNotice = new System.Windows.Forms.Label();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbCommand3 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection3 = new System.Data.OleDb.OleDbConnection();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelExcel = new System.Windows.Forms.Label();
			this.dw_print = new Sybase.DataWindow.DataWindowControl();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.dw_excel = new Sybase.DataWindow.DataWindowControl();
			this.labelRefresh = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(492, 450);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			// 
			// pictureBoxClose
			// 
			this.pictureBoxClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.BackgroundImage")));
			this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxClose.Location = new System.Drawing.Point(467, 11);
			this.pictureBoxClose.Name = "pictureBoxClose";
			this.pictureBoxClose.Size = new System.Drawing.Size(14, 13);
			this.pictureBoxClose.TabIndex = 19;
			this.pictureBoxClose.TabStop = false;
			this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
			// 
			// dw_list
			// 
			this.dw_list.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_list.DataWindowObject = "dw_mininote";
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\유리트 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_list.Location = new System.Drawing.Point(7, 62);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(483, 384);
			this.dw_list.TabIndex = 18;
			this.dw_list.Text = "dataWindowControl1";
			// 
			// labelTitle
			// 
			this.labelTitle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
			this.labelTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.labelTitle.Location = new System.Drawing.Point(51, 10);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(310, 16);
			this.labelTitle.TabIndex = 20;
			this.labelTitle.Text = "0000/00/00 에서 0000/00/00 동안의 수입 목록";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
			this.labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			// 
			// labelNotice
			// 
			this.labelNotice.BackColor = System.Drawing.Color.Lavender;
			this.labelNotice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelNotice.Location = new System.Drawing.Point(10, 197);
			this.labelNotice.Name = "labelNotice";
			this.labelNotice.Size = new System.Drawing.Size(379, 21);
			this.labelNotice.TabIndex = 21;
			this.labelNotice.Text = "검색된 내용이 없습니다";
			this.labelNotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelNotice.Visible = false;
			// 
			// labelPrint
			// 
			this.labelPrint.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(222)), ((System.Byte)(211)));
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.labelPrint.Location = new System.Drawing.Point(418, 35);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(63, 23);
			this.labelPrint.TabIndex = 29;
			this.labelPrint.Text = "프린트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// labelExcel
			// 
			this.labelExcel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(222)), ((System.Byte)(211)));
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.labelExcel.Location = new System.Drawing.Point(332, 35);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(78, 23);
			this.labelExcel.TabIndex = 28;
			this.labelExcel.Text = "엑셀 저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// dw_print
			// 
			this.dw_print.AllowDrop = true;
			this.dw_print.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_print.DataWindowObject = "dw_mininote";
			this.dw_print.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_print.Icon")));
			this.dw_print.LibraryList = "E:\\Project\\유리트 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_print.Location = new System.Drawing.Point(75, 115);
			this.dw_print.Name = "dw_print";
			this.dw_print.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_print.Size = new System.Drawing.Size(213, 158);
			this.dw_print.TabIndex = 30;
			this.dw_print.Text = "dataWindowControl1";
			this.dw_print.Visible = false;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트 가계부";
			this.saveFileDialog1.Filter = "엑셀파일|*.xls|텍스트 파일|*.txt";
			this.saveFileDialog1.Title = "저장할 파일을 지정해주십시오";
			// 
			// dw_excel
			// 
			this.dw_excel.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_excel.DataWindowObject = "dw_mininote";
			this.dw_excel.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_excel.Icon")));
			this.dw_excel.LibraryList = "E:\\Project\\유리트 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_excel.Location = new System.Drawing.Point(151, 152);
			this.dw_excel.Name = "dw_excel";
			this.dw_excel.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_excel.Size = new System.Drawing.Size(205, 134);
			this.dw_excel.TabIndex = 31;
			this.dw_excel.Text = "dataWindowControl1";
			this.dw_excel.Visible = false;
			// 
			// labelRefresh
			// 
			this.labelRefresh.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(222)), ((System.Byte)(211)));
			this.labelRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelRefresh.Image = ((System.Drawing.Image)(resources.GetObject("labelRefresh.Image")));
			this.labelRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelRefresh.Location = new System.Drawing.Point(248, 35);
			this.labelRefresh.Name = "labelRefresh";
			this.labelRefresh.Size = new System.Drawing.Size(76, 22);
			this.labelRefresh.TabIndex = 32;
			this.labelRefresh.Text = "새로 고침";
			this.labelRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelRefresh.Click += new System.EventHandler(this.labelRefresh_Click);
			// 
			// FormMiniNote
			// 
			this.ClientSize = new System.Drawing.Size(492, 450);
			this.Controls.Add(this.labelRefresh);
			this.Controls.Add(this.labelPrint);
			this.Controls.Add(this.labelExcel);
			this.Controls.Add(this.labelNotice);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.pictureBoxClose);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.dw_print);
			this.Controls.Add(this.dw_excel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormMiniNote";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MiniNote";
			this.TransparencyKey = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(128)));
			this.Load += new System.EventHandler(this.FormMiniNote_Load);
			this.Activated += new System.EventHandler(this.FormMiniNote_Activated);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).EndInit();
			this.ResumeLayout(false);

		}

		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint							= new Point(e.X, e.Y);
		}

		private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				// Moves the borderless form so the point first grabbed stays under the cursor.
				int	i_xpos							= Control.MousePosition.X - ipt_mousePoint.X;
				int	i_ypos							= Control.MousePosition.Y - ipt_mousePoint.Y;
				SetDesktopLocation(i_xpos, i_ypos);
			}
		}

		private void pictureBoxClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void loadBankList() {
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) {
				oleDbConnection1.Open();
			}
			string	ls_sql					= " select ";
			ls_sql							+= "		bankID, bankName ";
			ls_sql							+= "	from ";
			ls_sql							+= "		bankTable ";
			oleDbCommand1					= new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader	oledbReader_note	= oleDbCommand1.ExecuteReader();

			ial_bank.Clear();

			while(oledbReader_note.Read()) {
				ial_bank.Add(oledbReader_note.GetInt32(0).ToString());
				ial_bank.Add(oledbReader_note.GetString(1));
			}
			oledbReader_note.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		private void loadCardList() {
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) {
				oleDbConnection1.Open();
			}
			string	ls_sql					= " select ";
			ls_sql							+= "		cardID, cardMemo ";
			ls_sql							+= "	from ";
			ls_sql							+= "		cardTable ";
			oleDbCommand1					= new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader	oledbReader_note	= oleDbCommand1.ExecuteReader();

			ial_card.Clear();

			while(oledbReader_note.Read()) {
				ial_card.Add(oledbReader_note.GetInt32(0).ToString());
				ial_card.Add(oledbReader_note.GetString(1));
			}
			oledbReader_note.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		// 데이터 읽어오기
		private void loadList() {
			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_excel.SetRedrawOn();

			int		li_row					= 0;
			int		li_payType				= 0;
			int		li_index				= 0;
			int		li_dateParams			= 0;
			string	ls_sql					= "";
			string	ls_paytype				= "";
			
			// DB 읽어오기 전에 통장, 카드 리스트를 읽어온다
			loadBankList();
			loadCardList();

			// DW의 내용을 초기화
			dw_list.SetRedrawOff();
			dw_list.SetRedrawOn();
			dw_list.Reset();
			
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) {
				oleDbConnection1.Open();
			}

			if(ii_type != 5) {
				// 수입인 경우
				if(ii_type == 1) {
					ls_sql				= " select ";
					ls_sql				+= "		noteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, noteData.acquaintance ";		
					ls_sql				+= "	from ";
					ls_sql				+= "		noteDetail noteData, treeTable treeData";		//수입내역 테이블
					ls_sql				+= "	where ";
					ls_sql				+= "		noteData.nodeID = treeData.treeID ";
					ls_sql				+= "		and treeData.treeType = '수입' ";
					// Dates are kept as a month-level string (at least 6 characters, e.g.
					// "202403") plus a day string ("15"). Concatenated they give "20240315", which
					// is compared against the yyyyMMdd bounds as text.
					ls_sql				+= "		and noteDate + noteDateDay between ? and ?";
					ls_sql				+= " order by ";
					ls_sql				+= "		noteData.noteDate + noteData.noteDateDay asc ";
					li_dateParams		= 2;
				}

				// 수입 내역인 경우
				if(ii_type == 11) {
					ls_sql				= " select ";
					ls_sql				+= "		noteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, noteData.acquaintance ";		
					ls_sql				+= "	from ";
					ls_sql				+= "		noteDetail noteData, treeTable treeData";		//수입내역 테이블
					ls_sql				+= "	where ";
					ls_sql				+= "		noteData.nodeID = treeData.treeID ";
					ls_sql				+= "		and treeData.treeType = '수입' ";
					ls_sql				+= "		and noteDate + noteDateDay between ? and ?";
					ls_sql				+= " order by ";
					ls_sql				+= "		noteData.noteDate + noteData.noteDateDay asc ";
					li_dateParams		= 2;
				}

				// 지출인 경우
				if(ii_type == 2) {
					ls_sql				= " select ";
					ls_sql				+= "		noteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, noteData.acquaintance ";
					ls_sql				+= "	from ";
					ls_sql				+= "		noteDetail noteData, treeTable treeData";
					ls_sql				+= "	where ";
					ls_sql				+= "		noteData.nodeID = treeData.treeID ";
					ls_sql				+= "		and treeData.treeType = '지출' ";
					// payType 0 is cash, 2 is bank withdrawal; the card branch instead filters on
					// cardid above 0.
					ls_sql				+= "		and noteData.payType = 0 ";
					ls_sql				+= "		and noteDate + noteDateDay between ? and ?";
					ls_sql				+= " order by ";
					ls_sql				+= "		noteData.noteDate + noteData.noteDateDay asc ";
					li_dateParams		= 2;
				}

				// 통장지출인 경우
				if(ii_type == 3) {
					ls_sql				= " select ";
					ls_sql				+= "		noteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, noteData.acquaintance ";
					ls_sql				+= "	from ";
					ls_sql				+= "		noteDetail noteData, treeTable treeData";
					ls_sql				+= "	where ";
					ls_sql				+= "		noteData.nodeID = treeData.treeID ";
					ls_sql				+= "		and treeData.treeType = '지출' ";
					ls_sql				+= "		and noteData.payType = 2 ";
					ls_sql				+= "		and noteDate + noteDateDay between ? and ?";
					ls_sql				+= " order by ";
					ls_sql				+= "		noteData.noteDate + noteData.noteDateDay asc ";
					li_dateParams		= 2;
				}

				if(ii_type == 4 || ii_type == 15) {
					ls_sql				= " select ";
					ls_sql				+= "		noteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, noteData.acquaintance ";
					ls_sql				+= "	from ";
					ls_sql				+= "		noteDetail noteData, treeTable treeData";
					ls_sql				+= "	where ";
					ls_sql				+= "		noteData.nodeID = treeData.treeID ";
					ls_sql				+= "		and treeData.treeType = '지출' ";
					ls_sql				+= "		and noteData.cardid > 0 ";
					ls_sql				+= "		and noteDate + noteDateDay between ? and ?";
					ls_sql				+= " order by ";
					ls_sql				+= "		noteData.noteDate + noteData.noteDateDay asc ";
					li_dateParams		= 2;
				}

				// 일간 상세 내역인 경우
				if(ii_type == 9) {
					ls_sql				= " select ";
					ls_sql				+= "		noteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, noteData.acquaintance ";
					ls_sql				+= "	from ";
					ls_sql				+= "		noteDetail noteData, treeTable treeData";
					ls_sql				+= "	where ";
					ls_sql				+= "		noteData.nodeID = treeData.treeID ";
					ls_sql				+= "		and treeData.treeType = '지출' ";
					ls_sql				+= "		and noteDate + noteDateDay = ?";
					ls_sql				+= " order by ";
					ls_sql				+= "		noteData.noteDate + noteData.noteDateDay asc ";
					li_dateParams		= 1;
				}

				// 전체 지출 내역인 경우
				if(ii_type == 10 || ii_type == 12) {
					ls_sql				= " select ";
					ls_sql				+= "		noteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, noteData.acquaintance ";
					ls_sql				+= "	from ";
					ls_sql				+= "		noteDetail noteData, treeTable treeData";
					ls_sql				+= "	where ";
					ls_sql				+= "		noteData.nodeID = treeData.treeID ";
					ls_sql				+= "		and treeData.treeType = '지출' ";
					ls_sql				+= "		and noteDate + noteDateDay between ? and ?";
					ls_sql				+= " order by ";
					ls_sql				+= "		noteData.noteDate + noteData.noteDateDay asc ";
					li_dateParams		= 2;
				}

				//통장입금인 경우
				if(ii_type == 13) {
					ls_sql				= " select ";
					ls_sql				+= "		bankDate, bankDateDay, bankMemo, bankMoney, bankType, bankID, 0 ";
					ls_sql				+= "	from ";
					ls_sql				+= "		bankDetail ";
					ls_sql				+= "	where ";
					ls_sql				+= "		(bankDate + bankDateDay between ? and ?) ";
					ls_sql				+= "		and bankType = 1 ";
					ls_sql				+= "	order by ";
					ls_sql				+= "		bankDate + bankDateDay asc ";
					li_dateParams		= 2;
				}

				// 통장출금인 경우
				if(ii_type == 14) {
					ls_sql				= " select ";
					ls_sql				+= "		bankDate, bankDateDay, bankMemo, bankMoney, bankType, bankID, 0 ";
					ls_sql				+= "	from ";
					ls_sql				+= "		bankDetail ";
					ls_sql				+= "	where ";
					ls_sql				+= "		(bankDate + bankDateDay between ? and ?) ";
					ls_sql				+= "		and bankType = 2 ";
					ls_sql				+= "	order by ";
					ls_sql				+= "		bankDate + bankDateDay asc ";
					li_dateParams		= 2;
				}

				// 카드결제 내역인 경우
				if(ii_type == 16) {
					// Card payments filter on the pay date rather than the spending date.
					ls_sql				= " select ";
					ls_sql				+= "		noteData.payDate, noteData.payDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID ";
					ls_sql				+= "	from ";
					ls_sql				+= "		noteDetail noteData, treeTable treeData";
					ls_sql				+= "	where ";
					ls_sql				+= "		noteData.nodeID = treeData.treeID ";
					ls_sql				+= "		and treeData.treeType = '지출' ";
					ls_sql				+= "		and noteData.cardid > 0 ";
					ls_sql				+= "		and noteData.payDate + noteData.payDateDay between ? and ?";
					ls_sql				+= " order by ";
					ls_sql				+= "		noteData.payDate + noteData.payDateDay asc ";
					li_dateParams		= 2;
				}

				//자산내역인 경우
				if(ii_type == 17) {
					ls_sql				= " select ";
					ls_sql				+= "		noteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID ";
					ls_sql				+= "	from ";
					ls_sql				+= "		noteDetail noteData, treeTable treeData";
					ls_sql				+= "	where ";
					ls_sql				+= "		noteData.nodeID = treeData.treeID ";
					ls_sql				+= "		and treeData.treeType = '자산' ";
					ls_sql				+= "		and noteDate + noteDateDay between ? and ?";
					ls_sql				+= " order by ";
					ls_sql				+= "		noteData.noteDate + noteData.noteDateDay asc ";
					li_dateParams		= 2;
				}

				//고정지출내역인 경우
				if(ii_type == 18) {
					ls_sql				= " select ";
					// nextRegister fills both date columns, but only column 0 is used when rows
					// are filled.
					ls_sql				+= "		nextRegister, nextRegister, noteMemo, noteValue, notePay, bankID, cardID ";
					ls_sql				+= "	from ";
					ls_sql				+= "		fixedOutput";
					ls_sql				+= "	where ";
					ls_sql				+= "		nextRegister between ? and ?";
					li_dateParams		= 2;
				}

				// 19 = 고정 지출, 20 = 보험, 21 = 한 항목(ii_treeID, 0 이면 전체 지출)의 상세 내역
				if(ii_type == 19 || ii_type == 20 || ii_type == 21) {
					ls_sql				= " select ";
					ls_sql				+= "		noteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, treeData.treeid, noteData.acquaintance ";
					ls_sql				+= "	from ";
					ls_sql				+= "		noteDetail noteData, treeTable treeData" + (ii_type == 20 ? ", insureTable it" : "");
					ls_sql				+= "	where ";
					ls_sql				+= "		noteData.nodeID = treeData.treeID ";
					ls_sql				+= "		and treeData.treeType = '지출' ";
					if(ii_type == 19)	ls_sql	+= "		and fixed > 0 ";
					if(ii_type == 20)	ls_sql	+= "		and noteData.insureid = it.iid and it.insureType = 0 and insureid > 0 ";
					if(ii_type == 21 && ii_treeID != 0)	ls_sql	+= "		and treeData.treeID = " + ii_treeID.ToString();
					ls_sql				+= "		and noteDate + noteDateDay between ? and ?";
					ls_sql				+= " order by ";
					ls_sql				+= "		noteData.noteDate + noteData.noteDateDay asc ";
					li_dateParams		= 2;
				}

				// This branch comes after the type branches and replaces whatever SQL they built.
				// With li_dateParams at 0, no date parameters are added.
				if(ii_noteID != -1) {					// 해당 항목의 상세 내역을 보여주는 경우
					ls_sql				= " select ";
					ls_sql				+= "		noteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, noteData.acquaintance ";
					ls_sql				+= "	from ";
					ls_sql				+= "		noteDetail noteData, treeTable treeData";
					ls_sql				+= "	where ";
					ls_sql				+= "		noteData.nodeID = treeData.treeID ";
					ls_sql				+= "		and treeData.treeType = '지출' ";
					ls_sql				+= "		and noteData.cardid > 0 ";
					// The key arrives as a positive number and is matched against payID as its
					// negative, so the negation must stay in step with how payID is stored.
					ls_sql				+= "		and noteData.payID = " + (0 - ii_noteID).ToString();
					ls_sql				+= " order by ";
					ls_sql				+= "		noteData.noteDate + noteData.noteDateDay asc ";
					li_dateParams		= 0;
				}

				// Types 6–8 build no query of their own: without a note key their list stays empty.
				if(ls_sql.Length == 0) {
					oleDbConnection1.Close();
					labelNotice.Visible		= true;
					return;
				}

				oleDbCommand1					= new OleDbCommand(ls_sql, oleDbConnection1);
				// OleDb binds '?' placeholders by position, not by name. The start date must be
				// added before the end date, and the count must match the '?' marks in ls_sql.
				if(li_dateParams > 0) {
					oleDbCommand1.Parameters.AddWithValue("@startDate", is_startDate);
				}
				if(li_dateParams > 1) {
					oleDbCommand1.Parameters.AddWithValue("@toDate", is_toDate);
				}
				OleDbDataReader	oledbReader_note	= oleDbCommand1.ExecuteReader();
				dw_list.SetRedrawOff();
	
				while(oledbReader_note.Read()) {
					li_row			= dw_list.InsertRow(0);

					// Types 6–8 build no query of their own, so unless a note key is set, ls_sql
					// stays empty. Rows are filled only for types outside 5–8.
					if(ii_type < 5 || ii_type > 8) {
						if(ii_type == 18) {
							// For fixed spending, column 0 is nextRegister. Characters 4–7 are
							// taken as MMdd, so the value must be at least 8 characters long.
							dw_list.SetItemString(li_row, "notedate", oledbReader_note.GetString(0).Substring(4, 4));
						}
						else {
							// Column 0 is the month-level date; characters 4–5 (the month) are
							// joined with the day column. For example, "202403" and "15" become
							// "0315". A column shorter than 6 characters throws here.
							dw_list.SetItemString(li_row, "notedate", oledbReader_note.GetString(0).Substring(4, 2) + oledbReader_note.GetString(1));
						}
						dw_list.SetItemString(li_row, "notememo", oledbReader_note.GetString(2));
						dw_list.SetItemDouble(li_row, "notemoney", oledbReader_note.GetInt32(3));
				
						li_payType	= oledbReader_note.GetInt32(4);
						if(li_payType == 0) {							// 현금인 경우
							ls_paytype						= "현금";
						}
						else if(li_payType == 1 || li_payType == 2) {	// 통장 입 출금인 경우
							// ial_bank holds id and name pairs in a flat list, so the name sits at
							// index+1. An id not found gives -1 and picks element 0, which is an
							// id rather than a name.
							li_index						= ial_bank.IndexOf(oledbReader_note.GetInt32(5).ToString());
							ls_paytype						= ial_bank[li_index + 1].ToString();
						}
						else if(li_payType == 3 || li_payType == 4 || li_payType == 5) {		// 카드인 경우
							// ial_card uses the same id/name pairing as ial_bank. Card pay types
							// 3–6 all read the name from column 6.
							li_index						= ial_card.IndexOf(oledbReader_note.GetInt32(6).ToString());
							ls_paytype						= (string)ial_card[li_index + 1];
						}
						else if(li_payType == 6) {						// 카드 결제금인 경우
							li_index						= ial_card.IndexOf(oledbReader_note.GetInt32(6).ToString());
							ls_paytype						= (string)ial_card[li_index + 1];
						}

						dw_list.SetItemString(li_row, "paytype", ls_paytype);

						// Types 13 and above select only 7 columns, so column 7 (acquaintance) may
						// only be read for types below 13.
						if(ii_type < 13) {
							dw_list.SetItemString(li_row, "acquaintance", oledbReader_note.GetString(7));
						}
						if(ii_type == 21) {
							dw_list.SetItemDouble(li_row, "treeid", oledbReader_note.GetInt32(7));
							dw_list.SetItemString(li_row, "acquaintance", oledbReader_note.GetString(8));
						}
					}
				}
				// 목록을 다시 읽어도 deleteTreeID 로 뺀 항목은 빠진 채로 둔다
				foreach(double ldb_id in ial_deletedTree) {
					deleteTreeID(ldb_id);
				}
				
				dw_list.SetRedrawOn();
				dw_list.Refresh();
				oledbReader_note.Close();
				oleDbCommand1.Dispose();
			}
			else {								// 지출 예산인 경우
				// 지출 treeID를 읽어온다
				ls_sql				= " select ";
				ls_sql				+= "		treeid ";
				ls_sql				+= "	from ";
				ls_sql				+= "		treeTable ";
				ls_sql				+= "	where ";
				ls_sql				+= "		treeName = '지출'";
				oleDbCommand1		= new OleDbCommand(ls_sql, oleDbConnection1);
				string	ls_budget	= "";
				try {
					ls_budget		= oleDbCommand1.ExecuteScalar().ToString();
				}
				catch(System.Exception e) {
					string	error	= e.Message;
					// If no root row is found, the parent id falls back to "0" so the following
					// query still parses.
					ls_budget		= "0";
				}

				// 지출 하위항목을 전부 읽어와 지출예산을 보여준다
				ls_sql				= " select ";
				ls_sql				+= "		budgetData.treeid, budgetData.budgetAmount, treeData.treeName, treeData.treeChild ";
				ls_sql				+= "	from ";
				ls_sql				+= "		budgetTable budgetData, treeTable treeData";

				ls_sql				+= "	where ";
				ls_sql				+= "		budgetData.treeID = treeData.treeID ";
				ls_sql				+= "		and treeData.treeParent = " + ls_budget;
				oleDbCommand1		= new OleDbCommand(ls_sql, oleDbConnection1);
				OleDbDataReader	oledbReader_note	= oleDbCommand1.ExecuteReader();

				dw_list.SetRedrawOff();
				if(oleDbConnection2.State == System.Data.ConnectionState.Closed) {
					oleDbConnection2.Open();
				}
			
				while(oledbReader_note.Read()) {
					li_row			= dw_list.InsertRow(0);
					dw_list.SetItemString(li_row, "notedate", "월예산");
					dw_list.SetItemDouble(li_row, "treeid", oledbReader_note.GetInt32(0));
					dw_list.SetItemDouble(li_row, "notebudget", oledbReader_note.GetInt32(1));
					if(oledbReader_note.GetInt32(3) > 0) {
						dw_list.SetItemString(li_row, "notememo", "+ " + oledbReader_note.GetString(2));
						dw_list.SetItemDouble(li_row, "middleTree", 1);			// DW 이벤트 구분 위한 값 추가

						ls_sql				= " select ";
						ls_sql				+= "		budgetData.treeid, budgetData.budgetAmount, treeData.treeName, treeData.treeChild ";
						ls_sql				+= "	from ";
						ls_sql				+= "		budgetTable budgetData, treeTable treeData";
						ls_sql				+= "	where ";
						ls_sql				+= "		budgetData.treeID = treeData.treeID ";
						ls_sql				+= "		and treeData.treeParent = " + oledbReader_note.GetInt32(0).ToString();
						oleDbCommand2		= new OleDbCommand(ls_sql, oleDbConnection2);
						OleDbDataReader	oledbReader_note2	= oleDbCommand2.ExecuteReader();

						if(oleDbConnection3.State == System.Data.ConnectionState.Closed) {
							oleDbConnection3.Open();
						}

						while(oledbReader_note2.Read()) {
							li_row			= dw_list.InsertRow(0);
							dw_list.SetItemString(li_row, "notedate", "월예산");
							dw_list.SetItemDouble(li_row, "treeid", oledbReader_note2.GetInt32(0));
							dw_list.SetItemDouble(li_row, "notebudget", oledbReader_note2.GetInt32(1));
							if(oledbReader_note2.GetInt32(3) > 0) {
								dw_list.SetItemDouble(li_row, "middleTree", 1);
								dw_list.SetItemString(li_row, "notememo",  "  + " + oledbReader_note2.GetString(2));

								ls_sql				= " select ";
								ls_sql				+= "		budgetData.treeid, budgetData.budgetAmount, treeData.treeName, treeData.treeChild ";
								ls_sql				+= "	from ";
								ls_sql				+= "		budgetTable budgetData, treeTable treeData";
								ls_sql				+= "	where ";
								ls_sql				+= "		budgetData.treeID = treeData.treeID ";
								ls_sql				+= "		and treeData.treeParent = " + oledbReader_note2.GetInt32(0).ToString();
								oleDbCommand3		= new OleDbCommand(ls_sql, oleDbConnection3);
								OleDbDataReader	oledbReader_note3	= oleDbCommand3.ExecuteReader();
								
								while(oledbReader_note3.Read()) {
									
									li_row			= dw_list.InsertRow(0);
									dw_list.SetItemString(li_row, "notedate", "월예산");
									dw_list.SetItemDouble(li_row, "treeid", oledbReader_note3.GetInt32(0));
									dw_list.SetItemDouble(li_row, "notebudget", oledbReader_note3.GetInt32(1));
									if(oledbReader_note3.GetInt32(3) > 0) {
										dw_list.SetItemString(li_row, "notememo",  "    + " + oledbReader_note3.GetString(2));
									}
									else {
										dw_list.SetItemString(li_row, "notememo",  "    - " + oledbReader_note3.GetString(2));
									}
								}
								oledbReader_note3.Close();
								oleDbCommand3.Dispose();
							} else {
								dw_list.SetItemString(li_row, "notememo",  "  - " + oledbReader_note2.GetString(2));
							}

							
						}
				
						oleDbConnection3.Close();
						oledbReader_note2.Close();
						oleDbCommand2.Dispose();
					}
					else {
						dw_list.SetItemString(li_row, "notememo", "- " + oledbReader_note.GetString(2));
					}
				}

				oleDbConnection2.Close();
				oledbReader_note.Close();
				oleDbCommand1.Dispose();

				// 연간 지출예산 가져오기
				ls_sql				= " select ";
				ls_sql				+= "		budgetData.ybtreeid, budgetData.ybmoney, budgetData.ybdate, treeData.treeName ";
				ls_sql				+= "	from ";
				ls_sql				+= "		yearBudgetTable budgetData, treeTable treeData";
				ls_sql				+= "	where ";
				ls_sql				+= "		budgetData.ybTreeID = treeData.treeID ";
				ls_sql				+= "		and treeData.treeType = '지출' ";
				// ybdate holds MMdd. When the period's start MMdd is below the end MMdd, a plain
				// range is used. Otherwise the period wraps the year end, so a date qualifies if
				// it is on or after the start or on or before the end. For example, 1201–0131
				// keeps 1215 and 0110.
				if(Convert.ToInt32(is_startDate.Substring(4, 4)) < Convert.ToInt32(is_toDate.Substring(4, 4))) {
					ls_sql				+= "		and budgetData.ybdate between ? and ?";
				} else {
					ls_sql				+= "		and (budgetData.ybdate >= ?";
					ls_sql				+= "		or budgetData.ybdate <= ?)";
				}

				oleDbCommand1		= new OleDbCommand(ls_sql, oleDbConnection1);
				// Both branches above have exactly two '?' marks, filled in this order: start
				// MMdd, then end MMdd.
				oleDbCommand1.Parameters.AddWithValue("@startDay", is_startDate.Substring(4, 4));
				oleDbCommand1.Parameters.AddWithValue("@toDay", is_toDate.Substring(4, 4));
				try {
					oledbReader_note	= oleDbCommand1.ExecuteReader();
					dw_list.SetRedrawOff();
				
					while(oledbReader_note.Read()) {
						li_row			= dw_list.InsertRow(0);
						// ybdate "0315" is shown as "03/15"; values shorter than 4 characters
						// throw inside the try.
						dw_list.SetItemString(li_row, "notedate", oledbReader_note.GetString(2).Substring(0, 2) + "/" + oledbReader_note.GetString(2).Substring(2, 2));
						dw_list.SetItemDouble(li_row, "treeid", oledbReader_note.GetInt32(0));
						dw_list.SetItemDouble(li_row, "notebudget", oledbReader_note.GetInt32(1));
						dw_list.SetItemString(li_row, "notememo", "- " + oledbReader_note.GetString(3));
					}
				} catch(System.Exception e) {
					MessageBox.Show(e.Message);
				}
				
				oledbReader_note.Close();
				oleDbCommand1.Dispose();

				// 지출항목을 전부 읽어와 지출분을 보여준다
				int		li_sum					= 0;
				string	ls_treePath				= "";
				// DataWindow rows are 1-based, hence the loop runs from 1 to RowCount inclusive.
				for(int i=1;i<dw_list.RowCount+1;i++) {
					ls_sql				= " select ";
					ls_sql				+= "		treePath ";
					ls_sql				+= "	from ";
					ls_sql				+= "		treeTable ";
					ls_sql				+= "	where ";
					ls_sql				+= "		treeID = " + dw_list.GetItemDouble(i, "treeid").ToString();
					oleDbCommand1		= new OleDbCommand(ls_sql, oleDbConnection1);
					// A category's descendants carry a treePath that begins with the parent's
					// path, "_" and the parent's id. That path, or a path that begins with it and
					// "_", sums the whole subtree, and the OR adds the category's own notes.
					ls_treePath			= oleDbCommand1.ExecuteScalar().ToString() + "_" +
						dw_list.GetItemDouble(i, "treeid").ToString();
					oleDbCommand1.Dispose();

					ls_sql				= " select ";
					ls_sql				+= "		sum (noteData.noteValue) ";
					ls_sql				+= "	from ";
					ls_sql				+= "		noteDetail noteData, treeTable treeData ";
					ls_sql				+= "	where ";
					ls_sql				+= "		noteData.nodeID = treeData.treeid ";
					ls_sql				+= "		and treeData.treeType = '지출' ";
					ls_sql				+= "		and (treeData.treePath = ? or instr(treeData.treePath, ?) = 1 ";
					ls_sql				+= "			 or treeData.treeid = " + dw_list.GetItemDouble(i, "treeid").ToString() + ") ";
					ls_sql				+= "		and noteData.noteDate + noteData.noteDateDay between ? and ?";
					oleDbCommand1		= new OleDbCommand(ls_sql, oleDbConnection1);
					// The parameter order must match the '?' marks: the path and the path with "_"
					// first, then start date, then end date.
					oleDbCommand1.Parameters.AddWithValue("@treePath", ls_treePath);
					oleDbCommand1.Parameters.AddWithValue("@treePathBelow", ls_treePath + "_");
					oleDbCommand1.Parameters.AddWithValue("@startDate", is_startDate);
					oleDbCommand1.Parameters.AddWithValue("@toDate", is_toDate);
					try {
						// SUM over no rows returns DBNull, which converts to an empty string and
						// fails Convert; the catch turns that into 0.
						li_sum			= Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString().Trim());
					}
					catch(System.Exception e) {
						string	error	= e.Message;
						li_sum			= 0;
					}

					dw_list.SetItemDouble(i, "notemoney", li_sum);
					dw_list.SetRedrawOn();
					dw_list.Refresh();
				}
			}

			oleDbConnection1.Close();

			// The notice is only ever shown, never hidden again, so a later reload that finds rows
			// leaves it visible.
			if(dw_list.RowCount == 0) {
				labelNotice.Visible		= true;
			}
		}

		private string getFullTreePath(int ai_treeID) {
			string	ls_sql;
			string	ls_result						= "";
			string	ls_treeID;
			int		li_index							= -99;
			int		li_child;					// 현재 항목ID
			bool	lb_isClose							= false;

			ls_treeID								= ai_treeID.ToString();

			// The connection is closed at the end only if this method opened it, so a caller's
			// open connection stays open.
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) {
				lb_isClose								= true;
			}

			if(lb_isClose) {
				oleDbConnection1.Open();
			}
			
			li_child								= Convert.ToInt32(ls_treeID);
			ls_result								= "";

			// This walks from the item up through treeParent until it reaches 0, prepending each
			// name with "⇒" so the result reads root-first. A missing row stops the walk and
			// returns the placeholder text instead.
			while(li_child != 0) {
				ls_sql								= " select ";
				ls_sql								+= "		treeParent, treeName, treeType ";
				ls_sql								+= "	from ";
				ls_sql								+= "		treeTable ";
				ls_sql								+= " where ";
				ls_sql								+= "		treeID = " + li_child.ToString();
				oleDbCommand1						= new OleDbCommand(ls_sql, oleDbConnection1);
				OleDbDataReader	oledbReader_note	= oleDbCommand1.ExecuteReader();

				if(oledbReader_note.HasRows == false) {		// 뭔가 에러가 있는 경우
					li_child							= 0;
					oledbReader_note.Close();
					ls_result							= " [삭제된 항목] 항목 정리가 필요합니다!";
				}
				else {
					while(oledbReader_note.Read()) {
						if(ls_result.Trim().Length != 0) {
							ls_result					= oledbReader_note.GetString(1) + "⇒" + ls_result;
						}
						else {
							ls_result					= oledbReader_note.GetString(1);
						}
						li_child						= oledbReader_note.GetInt32(0);
						oledbReader_note.GetString(2);
					}
				}
				
				oledbReader_note.Close();
			}

			oleDbCommand1.Dispose();

			if(lb_isClose) {
				oleDbConnection1.Close();
			}

			// This strips the first segment, normally the root, including its one-character "⇒".
			// For example, "지출⇒식비⇒외식" becomes "식비⇒외식".
			li_index									= ls_result.IndexOf("⇒", 0);
			if(li_index > 0) {
				ls_result								= ls_result.Substring(li_index + 1, ls_result.Length - li_index - 1);
			}

			return ls_result;
		}

		private void FormMiniNote_Load(object sender, System.EventArgs e) {
			// A note key sets the form 100 pixels above the cursor instead of 20.
			if(ii_noteID > 0) {								// 해당 항목에 대한 상세 내역을 보여줌
				int	i_xpos							= Control.MousePosition.X - 400;
				int	i_ypos							= Control.MousePosition.Y - 100;
				if(i_xpos < 1)	i_xpos						= 60;
				if(i_ypos < 1)	i_ypos						= 60;
				if(i_xpos > 600)	i_xpos					= 600;
				if(i_ypos > 400)	i_ypos					= 400;

				this.SetDesktopLocation(i_xpos, i_ypos);
			}
			else {
				int	i_xpos							= Control.MousePosition.X - 400;
				int	i_ypos							= Control.MousePosition.Y - 20;
				if(i_xpos < 1)	i_xpos						= 60;
				if(i_ypos < 1)	i_ypos						= 60;
				if(i_xpos > 600)	i_xpos					= 600;
				if(i_ypos > 400)	i_ypos					= 400;

				this.SetDesktopLocation(i_xpos, i_ypos);
			}

			loadList();
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			// Print date in Korean year/month/day form, shown in the t_date text of the print
			// layout.
			string	ls_test						= DateTime.Now.Year.ToString() + " 년 " + DateTime.Now.Month.ToString() + " 월 " + DateTime.Now.Day.ToString() + " 일";

			if(dw_list.RowCount == 0) {
				MessageBox.Show("프린트할 내용이 없습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// dw_print shows dw_list's rows through ShareData rather than a copy, so it must be
			// called after loadList has filled them.
			dw_list.ShareData(dw_print);

			dw_print.Modify("t_date.text = '출력일 : " + ls_test + "'");
			// The title is inserted into the Modify expression inside single quotes, so a quote in
			// labelTitle.Text would break the expression.
			dw_print.Modify("t_title.text = '" + labelTitle.Text + "'");

			dw_print.PrintDialog();
		}

		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			string	ls_filePath			;

			if(dw_list.RowCount == 0) {
				MessageBox.Show("저장할 내용이 없습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if(saveFileDialog1.ShowDialog() != DialogResult.OK) {
				return;
			}
			
			ls_filePath			= saveFileDialog1.FileName;

			// The extension picks the format; any name not ending in "xls", including .txt, is
			// saved as text.
			if(ls_filePath.EndsWith("xls")) {
				try {
				
					dw_list.SaveAs(ls_filePath, Sybase.DataWindow.FileSaveAsType.Excel
						, false, Sybase.DataWindow.FileSaveAsEncoding.Utf8Bom);
				}
				catch(System.Exception e1) {
					string	error					= e1.Message;
					// Every save failure is reported as the file already being open, whatever the
					// real cause.
					MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "유리트 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else {
				try {
					dw_list.SaveAs(ls_filePath, Sybase.DataWindow.FileSaveAsType.Text
					, false, Sybase.DataWindow.FileSaveAsEncoding.Utf8Bom);
				}
				catch(System.Exception e1) {
					string	error					= e1.Message;
					MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "유리트 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// treeid 가 adb_id 인 줄을 목록에서 뺀다 ([그외] 항목에서 이미 따로 보인 항목을 빼는 데 쓴다).
		/// </summary>
		public void deleteTreeID(double adb_id) {
			if(!ial_deletedTree.Contains(adb_id))	ial_deletedTree.Add(adb_id);
			for(int i = dw_list.RowCount; i > 0; i--) {
				if(dw_list.GetItemDouble(i, "treeid") == adb_id)	dw_list.DeleteRow(i);
			}
		}

		private void FormMiniNote_Activated(object sender, System.EventArgs e) {
			this.loadList();
		}

		private void labelRefresh_Click(object sender, System.EventArgs e) {
			this.loadList();
		}

		private void pictureBox1_Click(object sender, System.EventArgs e) {
		
		}
	}
}
