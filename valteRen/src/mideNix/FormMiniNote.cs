using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace mideNix
{
	/// <summary>
	/// Summary description for FormMiniNote.
	/// </summary>
	public class FormMiniNote : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private string is_startDate = "";
		private string is_toDate = "";
		private System.Drawing.Point ipt_mousePoint;
		private int ii_type;
		private int ii_treeID;
		private int ii_noteID = -1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private  System.Collections.ArrayList ial_bank = new ArrayList();
		private  System.Collections.ArrayList ial_card = new ArrayList();
		private System.Windows.Forms.PictureBox pictureBoxClose;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelNotice;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.Data.OleDb.OleDbCommand oleDbCommand3;
		private System.Data.OleDb.OleDbConnection oleDbConnection3;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label labelExcel;
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private Sybase.DataWindow.DataWindowControl dw_excel;

		public FormMiniNote()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			dw_excel.SetRedrawOn();
			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
		}

		/// <summary>
		/// ai_type picks the list and its title. as_start and as_to are yyyyMMdd strings. Every
		/// date title below cuts them at 0-4, 4-6 and 6-8, so they need at least eight characters.
		/// Types 6 to 8 do not read the dates.
		/// </summary>
		public FormMiniNote(string as_storageLocation , int ai_type ,  string as_start , string as_to)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			string ls_storage="";
			string ls_path = System.Windows.Forms.Application.StartupPath;
			
			// "C" means the database lives next to the executable. Any other value is taken as the
			// folder holding lanrerelData.mdb.
			if (as_storageLocation =="C")
			{
				ls_storage = ls_path;
			}
			else
			{
				ls_storage = as_storageLocation;
			}

			dw_list.LibraryList = ls_path + "\\yuritdw.pbl";
			dw_print.LibraryList = ls_path + "\\yuritdw.pbl";
			dw_print.DataWindowObject = "dw_mininote_print";
			dw_excel.LibraryList = ls_path + "\\yuritdw.pbl";
			dw_excel.DataWindowObject = "dw_mininote_excel";
			
			dw_excel.SetRedrawOn();
			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();

			is_startDate = as_start ;
			is_toDate =as_to;
			ii_type = ai_type;

			if (ai_type == 1)
			{
				dw_list.DataWindowObject = "dw_mininote";
				labelTitle.Text = is_startDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(6 , 2) + " 에서 ";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(6 , 2) + " 동안의 수입 목록" ;
			}
			if (ai_type == 2)
			{
				dw_list.DataWindowObject = "dw_mininote";
				labelTitle.Text = is_startDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(6 , 2) + " 에서 ";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(6 , 2) + " 동안의 현금 지출 목록" ;
			}
			if (ai_type == 3)
			{
				dw_list.DataWindowObject = "dw_mininote";
				labelTitle.Text = is_startDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(6 , 2) + " 에서 ";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(6 , 2) + " 동안의 통장 지출 목록" ;
			}

			if (ai_type == 4)
			{
				dw_list.DataWindowObject = "dw_mininote";
				labelTitle.Text = is_startDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(6 , 2) + " 에서 ";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(6 , 2) + " 동안의 카드 지출 목록" ;
			}

			if (ai_type == 5)
			{
				// The budget list uses its own DataWindow object. Its print and export buttons are
				// hidden because dw_mininote_print and dw_mininote_excel are set up for the note
				// layout.
				dw_list.DataWindowObject = "dw_mininote_budget";
				labelTitle.Text = is_startDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(6 , 2) + " 에서 ";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(6 , 2) + " 동안의 지출 예산 목록" ;
				labelExcel.Visible = false;
				labelPrint.Visible = false;
			}

			if (ai_type == 6)
			{
				dw_list.DataWindowObject = "dw_mininote";
				labelTitle.Text = "각 예금 통장별 잔액 목록";
			}

			if (ai_type == 7)
			{
				dw_list.DataWindowObject = "dw_mininote";
				labelTitle.Text = "각 적금 통장별 잔액 목록";
			}

			if (ai_type == 8)
			{
				dw_list.DataWindowObject = "dw_mininote";
				labelTitle.Text = "각 대출별 현황 목록";
			}

			if (ai_type == 9)
			{
				dw_list.DataWindowObject = "dw_mininote";
				labelTitle.Text = "오늘(" + is_startDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(6 , 2) + ")의 지출 목록" ;
			}

			if (ai_type == 10)
			{
				dw_list.DataWindowObject = "dw_mininote";
				labelTitle.Text = is_startDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(6 , 2) + " 에서 ";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(6 , 2) + " 동안의 전체 지출 목록" ;
			}

			if (ai_type == 11)
			{
				dw_list.DataWindowObject = "dw_mininote";
				labelTitle.Text = is_startDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(6 , 2) + " 의 수입 내역 " ;
			}

			if (ai_type == 12)
			{
				dw_list.DataWindowObject = "dw_mininote";
				labelTitle.Text = is_startDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(6 , 2) + " 의 지출 내역 " ;
			}

			if (ai_type == 13)
			{
				dw_list.DataWindowObject = "dw_mininote";
				labelTitle.Text = is_startDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(6 , 2) + " 의 통장 입금 " ;
			}

			if (ai_type == 14)
			{
				dw_list.DataWindowObject = "dw_mininote";
				labelTitle.Text = is_startDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(6 , 2) + " 의 통장 출금" ;
			}

			if (ai_type == 15)
			{
				dw_list.DataWindowObject = "dw_mininote";
				labelTitle.Text = is_startDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(6 , 2) + " 의 카드 지출" ;
			}

			if (ai_type == 16)
			{
				dw_list.DataWindowObject = "dw_mininote";
				labelTitle.Text = is_startDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(6 , 2) + " 의 카드 결제금" ;
			}

			if (ai_type == 17)
			{
				dw_list.DataWindowObject = "dw_mininote";
				labelTitle.Text = is_startDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(6 , 2) + " 의 자산 내역" ;
			}
			if (ai_type == 19)
			{
				dw_list.DataWindowObject = "dw_mininote";
				labelTitle.Text = is_startDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(6 , 2) + " 에서 ";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(6 , 2) + " 동안의 고정지출" ;
			}
			if (ai_type == 20)
			{
				dw_list.DataWindowObject = "dw_mininote";
				labelTitle.Text = is_startDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(6 , 2) + " 에서 ";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(6 , 2) + " 동안의 보험" ;
			}
			if (ai_type == 21)
			{
				dw_list.DataWindowObject = "dw_mininote";
				labelTitle.Text = is_startDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_startDate.Substring(6 , 2) + " 에서 ";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(0 , 4) + "/";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(4 , 2) + "/";
				labelTitle.Text = labelTitle.Text + is_toDate.Substring(6 , 2) + " 동안의 적금과 저축성보험" ;
			}
			oleDbConnection1.ConnectionString = 
				"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_storage +
				"\\lanrerelData.mdb\";User ID=Admin";
			oleDbConnection2.ConnectionString = 
				"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" 
				+ ls_storage + "\\lanrerelData.mdb\";User ID=Admin";
			oleDbConnection3.ConnectionString = 
				"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" 
				+ ls_storage + "\\lanrerelData.mdb\";User ID=Admin";

			// Places the window left of and just below the cursor. Each coordinate is clamped:
			// below 1 becomes 60, and x above 600 or y above 300 is cut back. For example, a
			// cursor at (1300, 900) gives (600, 300).
			int li_x , li_y ;
			li_x = System.Windows.Forms.Control.MousePosition.X - 400;
			li_y = System.Windows.Forms.Control.MousePosition.Y - 20;

			if (li_x < 1)
			{
				li_x = 60;
			}

			if (li_y < 1)
			{
				li_y = 60;
			}

			if (li_x > 600)
			{
				li_x = 600;
			}

			if (li_y > 300)
			{
				li_y = 300;
			}

			this.SetDesktopLocation(li_x , li_y);

			// Loading runs last, after the connection strings are set, because loadList opens the
			// connections.
			loadList();
			
		}

		/// <summary>
		/// Detail list of one category chosen in a tree. It is always type 18, and as_treeName
		/// appears only in the title.
		/// </summary>
		public FormMiniNote(string as_storageLocation, string as_treeName , int ai_treeid , string as_start , string as_to)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			string ls_storage="";
			string ls_path = System.Windows.Forms.Application.StartupPath;
			
			if (as_storageLocation =="C")
			{
				ls_storage = ls_path;
			}
			else
			{
				ls_storage = as_storageLocation;
			}

			ii_treeID = ai_treeid;

			dw_list.LibraryList = ls_path + "\\yuritdw.pbl";
			dw_print.LibraryList = ls_path + "\\yuritdw.pbl";
			dw_print.DataWindowObject = "dw_mininote_print";
			dw_excel.LibraryList = ls_path + "\\yuritdw.pbl";
			dw_excel.DataWindowObject = "dw_mininote_excel";
			
			dw_excel.SetRedrawOn();
			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();

			is_startDate = as_start ;
			is_toDate =as_to;
			ii_type = 18;

			dw_list.DataWindowObject = "dw_mininote";
			labelTitle.Text = is_startDate.Substring(0 , 4) + "/";
			labelTitle.Text = labelTitle.Text + is_startDate.Substring(4 , 2) + "/";
			labelTitle.Text = labelTitle.Text + is_startDate.Substring(6 , 2) + " 에서 ";
			labelTitle.Text = labelTitle.Text + is_toDate.Substring(0 , 4) + "/";
			labelTitle.Text = labelTitle.Text + is_toDate.Substring(4 , 2) + "/";
			labelTitle.Text = labelTitle.Text + is_toDate.Substring(6 , 2) + 
				" 동안의 [" + as_treeName + "] 상세 내용";

			oleDbConnection1.ConnectionString = 
				"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_storage +
				"\\lanrerelData.mdb\";User ID=Admin";
			oleDbConnection2.ConnectionString = 
				"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" 
				+ ls_storage + "\\lanrerelData.mdb\";User ID=Admin";
			oleDbConnection3.ConnectionString = 
				"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" 
				+ ls_storage + "\\lanrerelData.mdb\";User ID=Admin";

			int li_x , li_y ;
			li_x = System.Windows.Forms.Control.MousePosition.X - 400;
			li_y = System.Windows.Forms.Control.MousePosition.Y - 20;

			if (li_x < 1)
			{
				li_x = 60;
			}

			if (li_y < 1)
			{
				li_y = 60;
			}

			if (li_x > 600)
			{
				li_x = 600;
			}

			if (li_y > 300)
			{
				li_y = 300;
			}

			this.SetDesktopLocation(li_x , li_y);

			loadList();
			
		}

		/// <summary>
		/// Lists the card spendings tied to one note. The dates and ii_type keep their defaults.
		/// </summary>
		public FormMiniNote(string as_storageLocation ,  int ai_noteID)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			string ls_storage="";
			string ls_path = System.Windows.Forms.Application.StartupPath;
			
			if (as_storageLocation =="C")
			{
				ls_storage = ls_path;
			}
			else
			{
				ls_storage = as_storageLocation;
			}

			dw_list.LibraryList = ls_path + "\\yuritdw.pbl";
			dw_list.DataWindowObject = "dw_mininote";
			dw_print.LibraryList = ls_path + "\\yuritdw.pbl";
			dw_print.DataWindowObject = "dw_mininote_print";
			dw_excel.LibraryList = ls_path + "\\yuritdw.pbl";
			dw_excel.DataWindowObject = "dw_mininote_excel";
			labelTitle.Text = "[그룹 설정 내역 상세 안내]";

			oleDbConnection1.ConnectionString = 
				"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_storage +
				"\\lanrerelData.mdb\";User ID=Admin";
			oleDbConnection2.ConnectionString = 
				"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" 
				+ ls_storage + "\\lanrerelData.mdb\";User ID=Admin";
			oleDbConnection3.ConnectionString = 
				"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" 
				+ ls_storage + "\\lanrerelData.mdb\";User ID=Admin";

			int li_x , li_y ;
			li_x = System.Windows.Forms.Control.MousePosition.X - 400;
			li_y = System.Windows.Forms.Control.MousePosition.Y - 20;

			if (li_x < 1)
			{
				li_x = 60;
			}

			if (li_y < 1)
			{
				li_y = 60;
			}

			if (li_x > 600)
			{
				li_x = 600;
			}

			if (li_y > 300)
			{
				li_y = 300;
			}

			this.SetDesktopLocation(li_x , li_y);

			// Must be set before loadList, which checks it against -1 to switch to the note query.
			ii_noteID = ai_noteID;
			loadList();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof( FormMiniNote ));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.pictureBoxClose = new System.Windows.Forms.PictureBox();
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
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			// 
			// dw_list
			// 
			this.dw_list.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_list.DataWindowObject = "dw_mininote";
			this.dw_list.LibraryList = "E:\\Project\\새봄 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_list.Location = new System.Drawing.Point(7, 62);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(483, 384);
			this.dw_list.TabIndex = 18;
			this.dw_list.Text = "dataWindowControl1";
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
			// labelTitle
			// 
			this.labelTitle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
			this.labelTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.labelTitle.Location = new System.Drawing.Point(51, 10);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(396, 16);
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
			this.labelNotice.Location = new System.Drawing.Point(63, 238);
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
			this.labelExcel.Location = new System.Drawing.Point(334, 35);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 23);
			this.labelExcel.TabIndex = 28;
			this.labelExcel.Text = "엑셀저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// dw_print
			// 
			this.dw_print.AllowDrop = true;
			this.dw_print.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_print.DataWindowObject = "dw_mininote";
			this.dw_print.LibraryList = "E:\\Project\\새봄 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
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
			this.saveFileDialog1.FileName = "새봄 가계부";
			this.saveFileDialog1.Filter = "엑셀파일|*.xls|텍스트 파일|*.txt";
			this.saveFileDialog1.Title = "저장할 파일을 지정해주십시오";
			// 
			// dw_excel
			// 
			this.dw_excel.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_excel.DataWindowObject = "dw_mininote";
			this.dw_excel.LibraryList = "E:\\Project\\새봄 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_excel.Location = new System.Drawing.Point(151, 152);
			this.dw_excel.Name = "dw_excel";
			this.dw_excel.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_excel.Size = new System.Drawing.Size(205, 134);
			this.dw_excel.TabIndex = 31;
			this.dw_excel.Text = "dataWindowControl1";
			this.dw_excel.Visible = false;
			// 
			// FormMiniNote
			// 
			this.ClientSize = new System.Drawing.Size(492, 450);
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
			this.TopMost = true;
			this.TransparencyKey = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(128)));
			this.Load += new System.EventHandler(this.FormMiniNote_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Remembers where inside the control the button went down. Dragging keeps that point
			// under the cursor.
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				int li_x , li_y;

				// Subtracting the grab offset from the screen cursor position moves the borderless
				// window with the mouse.
				li_x = System.Windows.Forms.Control.MousePosition.X - ipt_mousePoint.X;
				li_y = System.Windows.Forms.Control.MousePosition.Y - ipt_mousePoint.Y;
				this.SetDesktopLocation(li_x , li_y);
			}
		}

		private void pictureBoxClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Appends an id/name pair per bank to ial_bank. The list is not cleared first, so each
		/// call adds the rows again. IndexOf still finds the first pair.
		/// </summary>
		private void loadBankList()
		{

			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			string ls_vansi = " select ";
			ls_vansi = ls_vansi + 	"\t\tbankID, bankName ";
			ls_vansi = ls_vansi +	"\tfrom ";
			ls_vansi = ls_vansi +	"\t\tbankTable ";


			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_vansi , oleDbConnection1);
			
			System.Data.OleDb.OleDbDataReader dr_temp;

			dr_temp = oleDbCommand1.ExecuteReader();
			while (dr_temp.Read())
			{
				ial_bank.Add(dr_temp.GetInt32(0).ToString());
				ial_bank.Add(dr_temp.GetString(1));
			}
			dr_temp.Close();

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		private void loadCardList()
		{
			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			string ls_vansi = " select ";
			ls_vansi = ls_vansi + 	"\t\tcardID, cardMemo ";
			ls_vansi = ls_vansi +	"\tfrom ";
			ls_vansi = ls_vansi +	"\t\tcardTable ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_vansi , oleDbConnection1);
			
			System.Data.OleDb.OleDbDataReader dr_temp;

			dr_temp = oleDbCommand1.ExecuteReader();
			// The card list is emptied before refilling so each load holds one pair per card.
			ial_card.Clear();
			while (dr_temp.Read())
			{
				ial_card.Add(dr_temp.GetInt32(0).ToString());
				ial_card.Add(dr_temp.GetString(1));
			}
			dr_temp.Close();

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		/// <summary>
		/// 리스트를 가져오는 함수
		/// </summary>
		private void loadList()
		{
			// Fills dw_list according to ii_type: type 5 builds the budget list, all other types
			// list notes or bank entries. Shows the empty notice when no row results. InsertRow(0)
			// appends at the end of the DataWindow.
			int li_row , li_paytype , li_index ;

			string ls_vansi = "";
			string ls_paytype = "";

			loadBankList();
			loadCardList();
		
			dw_list.Reset();

			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			if (ii_type == 5)
			{
				// Three reader levels each need their own connection because an outer reader stays
				// open while the next level is queried. This handles a budget tree at most three
				// levels deep under the top 지출 category. Rows with children get a "+ " prefix and
				// the middleTree flag. Leaves get "- ". Each deeper level is indented by two more
				// spaces.
				System.Data.OleDb.OleDbDataReader dr_level1 , dr_level2 , dr_level3 ;

				ls_vansi = " select ";
				ls_vansi = ls_vansi + 	"\t\ttreeid ";
				ls_vansi = ls_vansi +	"\tfrom ";
				ls_vansi = ls_vansi +	"\t\ttreeTable ";
				ls_vansi = ls_vansi +	"\twhere ";
				ls_vansi = ls_vansi +	"\t\ttreeName = '지출'";


				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_vansi , oleDbConnection1);

				string ls_treeid = "";

				try
				{
					// A missing 지출 top category falls back to parent id "0".
					ls_treeid = oleDbCommand1.ExecuteScalar().ToString();
				}
				catch (Exception ex)
				{
					string message="";
					message = ex.Message;
					ls_treeid = "0";
				}

				ls_vansi = " select ";
				ls_vansi = ls_vansi + 	"\t\tbudgetData.treeid, budgetData.budgetAmount, treeData.treeName, treeData.treeChild ";
				ls_vansi = ls_vansi +	"\tfrom ";
				ls_vansi = ls_vansi +	"\t\tbudgetTable budgetData, treeTable treeData";
				ls_vansi = ls_vansi +	"\twhere ";
				ls_vansi = ls_vansi +	"\t\tbudgetData.treeID = treeData.treeID ";
				ls_vansi = ls_vansi +	"\t\tand treeData.treeParent = " + ls_treeid ;

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_vansi , oleDbConnection1);

				dr_level1 = oleDbCommand1.ExecuteReader();
				dw_list.SetRedrawOff();
				if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed)
				{
					oleDbConnection2.Open();
				}
				while (dr_level1.Read())
				{
					li_row = dw_list.InsertRow(0);					
					dw_list.SetItemString(li_row , "notedate" , "월예산");
					dw_list.SetItemDouble(li_row , "treeid" , dr_level1.GetInt32(0));
					dw_list.SetItemDouble(li_row , "notebudget" , dr_level1.GetInt32(1));

					if (dr_level1.GetInt32(3) > 0)
					{
						dw_list.SetItemString(li_row , "notememo" , "+ " + dr_level1.GetString(2));
						dw_list.SetItemDouble(li_row , "middleTree" , 1);
						ls_vansi = " select ";
						ls_vansi = ls_vansi + 	"\t\tbudgetData.treeid, budgetData.budgetAmount, treeData.treeName, treeData.treeChild ";
						ls_vansi = ls_vansi +	"\tfrom ";
						ls_vansi = ls_vansi +	"\t\tbudgetTable budgetData, treeTable treeData";
						ls_vansi = ls_vansi +	"\twhere ";
						ls_vansi = ls_vansi +	"\t\tbudgetData.treeID = treeData.treeID ";
						ls_vansi = ls_vansi +	"\t\tand treeData.treeParent = " + dr_level1.GetInt32(0).ToString();

						oleDbCommand2 = new System.Data.OleDb.OleDbCommand(ls_vansi , oleDbConnection2);

						dr_level2 = oleDbCommand2.ExecuteReader();
						if (this.oleDbConnection3.State == System.Data.ConnectionState.Closed)
						{
							oleDbConnection3.Open();
						}
						while (dr_level2.Read())
						{
							li_row = dw_list.InsertRow(0);					
							dw_list.SetItemString(li_row , "notedate" , "월예산");
							dw_list.SetItemDouble(li_row , "treeid" , dr_level2.GetInt32(0));
							dw_list.SetItemDouble(li_row , "notebudget" , dr_level2.GetInt32(1));
							if (dr_level2.GetInt32(3) > 0)
							{
								dw_list.SetItemDouble(li_row , "middleTree" , 1);								
								dw_list.SetItemString(li_row , "notememo" , "  + " + dr_level2.GetString(2));
								ls_vansi = " select ";
								ls_vansi = ls_vansi + 	"\t\tbudgetData.treeid, budgetData.budgetAmount, treeData.treeName, treeData.treeChild ";
								ls_vansi = ls_vansi +	"\tfrom ";
								ls_vansi = ls_vansi +	"\t\tbudgetTable budgetData, treeTable treeData";
								ls_vansi = ls_vansi +	"\twhere ";
								ls_vansi = ls_vansi +	"\t\tbudgetData.treeID = treeData.treeID ";
								ls_vansi = ls_vansi +	"\t\tand treeData.treeParent = " + dr_level2.GetInt32(0).ToString();

								oleDbCommand3 = new System.Data.OleDb.OleDbCommand(ls_vansi , oleDbConnection3);

								dr_level3 = oleDbCommand3.ExecuteReader();
								while (dr_level3.Read())
								{
									li_row = dw_list.InsertRow(0);					
									dw_list.SetItemString(li_row , "notedate" , "월예산");
									dw_list.SetItemDouble(li_row , "treeid" , dr_level3.GetInt32(0));
									dw_list.SetItemDouble(li_row , "notebudget" , dr_level3.GetInt32(1));
									if (dr_level3.GetInt32(3) > 0)
									{								
										dw_list.SetItemString(li_row , "notememo" , "    + " + dr_level3.GetString(2));																	
									}
									else
									{
										dw_list.SetItemString(li_row , "notememo" , "    - " + dr_level3.GetString(2));									
									}
								}
								dr_level3.Close();
							   oleDbCommand3.Dispose();		
							}
							else
							{
								dw_list.SetItemString(li_row , "notememo" , "  - " + dr_level2.GetString(2));									

							}
						}
						oleDbConnection3.Close();
						dr_level2.Close();
						oleDbCommand2.Dispose();					
					}
					else
					{
						dw_list.SetItemString(li_row , "notememo" , "- " + dr_level1.GetString(2));						
					}
				}

				oleDbConnection2.Close();
				dr_level1.Close();
				oleDbCommand1.Dispose();

				ls_vansi = " select ";
				ls_vansi = ls_vansi + 	"\t\tbudgetData.ybtreeid, budgetData.ybmoney, budgetData.ybdate, treeData.treeName ";
				ls_vansi = ls_vansi +	"\tfrom ";
				ls_vansi = ls_vansi +	"\t\tyearBudgetTable budgetData, treeTable treeData";
				ls_vansi = ls_vansi +	"\twhere ";
				ls_vansi = ls_vansi +	"\t\tbudgetData.ybTreeID = treeData.treeID ";
				ls_vansi = ls_vansi +	"\t\tand treeData.treeType = '지출' ";

				// The budget dates hold only month and day (MMdd), so the period's month-day span
				// is compared. When start is earlier in the year than end, a plain between works.
				// Otherwise the span wraps past the new year, e.g. 20231201..20240131 gives "1201"
				// and "0131", matched as ybdate >= '1201' or ybdate <= '0131'.
				if (System.Convert.ToInt32(is_startDate.Substring(4 , 4)) < System.Convert.ToInt32(is_toDate.Substring(4 , 4)))
				{
					ls_vansi = ls_vansi +	"\t\tand budgetData.ybdate between ? and ?";
				}
				else
				{
					ls_vansi = ls_vansi +	"\t\tand (budgetData.ybdate >= ?";
					ls_vansi = ls_vansi +	"\t\tor budgetData.ybdate <= ?)";

				}

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_vansi , oleDbConnection1);
				// OLE DB binds '?' markers by position, not by name. These two must be added in
				// the same order as the markers in the query above.
				oleDbCommand1.Parameters.AddWithValue("@startMonthDay", is_startDate.Substring(4 , 4));
				oleDbCommand1.Parameters.AddWithValue("@toMonthDay", is_toDate.Substring(4 , 4));

				try
				{

					dr_level1 = oleDbCommand1.ExecuteReader();
					dw_list.SetRedrawOff();
					while (dr_level1.Read())
					{
						li_row = dw_list.InsertRow(0);					
						// ybdate holds MMdd, shown as MM/dd.
						dw_list.SetItemString(li_row , "notedate" , dr_level1.GetString(2).Substring(0,2) + "/" +  dr_level1.GetString(2).Substring(2,2));
						dw_list.SetItemDouble(li_row , "treeid" , dr_level1.GetInt32(0));
						dw_list.SetItemDouble(li_row , "notebudget" , dr_level1.GetInt32(1));
						dw_list.SetItemString(li_row , "notememo" , "- " + dr_level1.GetString(3));					
					}
				}
				catch (System.Exception error)
				{
					System.Windows.Forms.MessageBox.Show(error.Message);
				}
				dr_level1.Close();
				oleDbCommand1.Dispose();

				int li_moneyValue=0;
				string ls_path = "";
				// Second pass over every budget row fills in actual spending. It sums the notes
				// booked on this category or on any category whose treePath starts with this
				// category's own path.
				for (li_row = 1 ; li_row < dw_list.RowCount + 1 ; li_row++)
				{

				
					ls_vansi = " select ";
					ls_vansi = ls_vansi +	"\t\ttreePath ";
					ls_vansi = ls_vansi +	"\tfrom ";
					ls_vansi = ls_vansi +	"\t\ttreeTable ";
					ls_vansi = ls_vansi +	"\twhere ";
					ls_vansi = ls_vansi +	"\t\ttreeID = " + dw_list.GetItemDouble(li_row , "treeid").ToString();	

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_vansi , oleDbConnection1);

					// Path of descendants is the parent's treePath, "_" and this id. For example
					// treePath "3_7" on id 12 gives "3_7_12"; that path, or one that begins with
					// "3_7_12_", is a category below it.
					ls_path =  oleDbCommand1.ExecuteScalar().ToString() + "_" + 
						dw_list.GetItemDouble(li_row , "treeid").ToString();

					oleDbCommand1.Dispose();

					ls_vansi = " select ";
					ls_vansi = ls_vansi +	"\t\tsum (noteData.noteValue) ";
					ls_vansi = ls_vansi +	"\tfrom ";
					ls_vansi = ls_vansi +	"\t\tnoteDetail noteData, treeTable treeData ";
					ls_vansi = ls_vansi +	"\twhere ";
					ls_vansi = ls_vansi +	"\t\tnoteData.nodeID = treeData.treeid ";
					ls_vansi = ls_vansi +	"\t\tand treeData.treeType = '지출' ";
					ls_vansi = ls_vansi +	"\t\tand (treeData.treePath = ? or instr(treeData.treePath, ?) = 1 " ;
					ls_vansi = ls_vansi +	"\t\t\t or treeData.treeid = " + dw_list.GetItemDouble(li_row , "treeid").ToString() + ") " ;
					ls_vansi = ls_vansi +	"\t\tand noteData.noteDate + noteData.noteDateDay between ? and ?" ;

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_vansi , oleDbConnection1);
					oleDbCommand1.Parameters.AddWithValue("@treePath", ls_path);
					oleDbCommand1.Parameters.AddWithValue("@treePathBelow", ls_path + "_");
					oleDbCommand1.Parameters.AddWithValue("@startDate", is_startDate);
					oleDbCommand1.Parameters.AddWithValue("@toDate", is_toDate);
					try
					{
						// When nothing matches, sum returns a database null. Its text is empty, so
						// the conversion throws and the catch records 0 spent.
						li_moneyValue = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString().Trim());
					}
					catch (Exception ex)
					{
						string message="";
						message = ex.Message;
						li_moneyValue = 0;
					}
					dw_list.SetItemDouble(li_row , "notemoney" , li_moneyValue);	
					dw_list.SetRedrawOn();
					dw_list.Refresh();

				}


			}
			else
			{
				System.Data.OleDb.OleDbDataReader dr_temp;
				bool lb_byDate = true;

				// 5는 예산부분
				// 1 수입
				if (ii_type == 1)
				{
					ls_vansi = " select ";
					ls_vansi = ls_vansi + 	"\t\tnoteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, noteData.acquaintance ";
					ls_vansi = ls_vansi +	"\tfrom ";
					ls_vansi = ls_vansi +	"\t\tnoteDetail noteData, treeTable treeData";
					ls_vansi = ls_vansi +	"\twhere ";
					ls_vansi = ls_vansi +	"\t\tnoteData.nodeID = treeData.treeID ";
					ls_vansi = ls_vansi +	"\t\tand treeData.treeType = '수입' ";
					// Concatenating noteDate and noteDateDay gives a fixed-width yyyyMMdd string,
					// so the between test and the ordering work by plain string comparison against
					// is_startDate and is_toDate.
					ls_vansi = ls_vansi +	"\t\tand noteDate + noteDateDay between ? and ?" ;
					ls_vansi = ls_vansi +	" order by " ;
					ls_vansi = ls_vansi +	"\t\tnoteData.noteDate + noteData.noteDateDay asc " ;
				}
				else if (ii_type == 11)
				{
					ls_vansi = " select ";
					ls_vansi = ls_vansi + 	"\t\tnoteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, noteData.acquaintance ";
					ls_vansi = ls_vansi +	"\tfrom ";
					ls_vansi = ls_vansi +	"\t\tnoteDetail noteData, treeTable treeData";
					ls_vansi = ls_vansi +	"\twhere ";
					ls_vansi = ls_vansi +	"\t\tnoteData.nodeID = treeData.treeID ";
					ls_vansi = ls_vansi +	"\t\tand treeData.treeType = '수입' ";
					ls_vansi = ls_vansi +	"\t\tand noteDate + noteDateDay between ? and ?" ;
					ls_vansi = ls_vansi +	" order by " ;
					ls_vansi = ls_vansi +	"\t\tnoteData.noteDate + noteData.noteDateDay asc " ;
				}
				else if (ii_type == 2)
				{
					ls_vansi = " select ";
					ls_vansi = ls_vansi + 	"\t\tnoteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, noteData.acquaintance ";
					ls_vansi = ls_vansi +	"\tfrom ";
					ls_vansi = ls_vansi +	"\t\tnoteDetail noteData, treeTable treeData";
					ls_vansi = ls_vansi +	"\twhere ";
					ls_vansi = ls_vansi +	"\t\tnoteData.nodeID = treeData.treeID ";
					ls_vansi = ls_vansi +	"\t\tand treeData.treeType = '지출' ";
					ls_vansi = ls_vansi +	"\t\tand noteData.payType = 0 ";
					ls_vansi = ls_vansi +	"\t\tand noteDate + noteDateDay between ? and ?" ;
					ls_vansi = ls_vansi +	" order by " ;
					ls_vansi = ls_vansi +	"\t\tnoteData.noteDate + noteData.noteDateDay asc " ;
				}
				// 3은 통장 지출
				else if (ii_type == 3)
				{
					ls_vansi = " select ";
					ls_vansi = ls_vansi + 	"\t\tnoteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, noteData.acquaintance ";
					ls_vansi = ls_vansi +	"\tfrom ";
					ls_vansi = ls_vansi +	"\t\tnoteDetail noteData, treeTable treeData";
					ls_vansi = ls_vansi +	"\twhere ";
					ls_vansi = ls_vansi +	"\t\tnoteData.nodeID = treeData.treeID ";
					ls_vansi = ls_vansi +	"\t\tand treeData.treeType = '지출' ";
					ls_vansi = ls_vansi +	"\t\tand noteData.payType = 2 ";
					ls_vansi = ls_vansi +	"\t\tand noteDate + noteDateDay between ? and ?" ;
					ls_vansi = ls_vansi +	" order by " ;
					ls_vansi = ls_vansi +	"\t\tnoteData.noteDate + noteData.noteDateDay asc " ;
				}
				// 4는 카드 지출
				else if ((ii_type == 4) || (ii_type == 15))
				{
					ls_vansi = " select ";
					ls_vansi = ls_vansi + 	"\t\tnoteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, noteData.acquaintance ";
					ls_vansi = ls_vansi +	"\tfrom ";
					ls_vansi = ls_vansi +	"\t\tnoteDetail noteData, treeTable treeData";
					ls_vansi = ls_vansi +	"\twhere ";
					ls_vansi = ls_vansi +	"\t\tnoteData.nodeID = treeData.treeID ";
					ls_vansi = ls_vansi +	"\t\tand treeData.treeType = '지출' ";
					ls_vansi = ls_vansi +	"\t\tand noteData.cardid > 0 ";
					ls_vansi = ls_vansi +	"\t\tand noteDate + noteDateDay between ? and ?" ;
					ls_vansi = ls_vansi +	" order by " ;
					ls_vansi = ls_vansi +	"\t\tnoteData.noteDate + noteData.noteDateDay asc " ;
				}
				else if (ii_type == 9)
				{
					ls_vansi = " select ";
					ls_vansi = ls_vansi + 	"\t\tnoteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, noteData.acquaintance ";
					ls_vansi = ls_vansi +	"\tfrom ";
					ls_vansi = ls_vansi +	"\t\tnoteDetail noteData, treeTable treeData";
					ls_vansi = ls_vansi +	"\twhere ";
					ls_vansi = ls_vansi +	"\t\tnoteData.nodeID = treeData.treeID ";
					ls_vansi = ls_vansi +	"\t\tand treeData.treeType = '지출' ";
					// Type 9 covers a single day, so only the start date is bound.
					ls_vansi = ls_vansi +	"\t\tand noteDate + noteDateDay = ?" ;
					ls_vansi = ls_vansi +	" order by " ;
					ls_vansi = ls_vansi +	"\t\tnoteData.noteDate + noteData.noteDateDay asc " ;
				}
				else if (ii_type == 10 || ii_type==12)
				{
					ls_vansi = " select ";
					ls_vansi = ls_vansi + 	"\t\tnoteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, noteData.acquaintance ";
					ls_vansi = ls_vansi +	"\tfrom ";
					ls_vansi = ls_vansi +	"\t\tnoteDetail noteData, treeTable treeData";
					ls_vansi = ls_vansi +	"\twhere ";
					ls_vansi = ls_vansi +	"\t\tnoteData.nodeID = treeData.treeID ";
					ls_vansi = ls_vansi +	"\t\tand treeData.treeType = '지출' ";
					ls_vansi = ls_vansi +	"\t\tand noteDate + noteDateDay between ? and ?" ;
					ls_vansi = ls_vansi +	" order by " ;
					ls_vansi = ls_vansi +	"\t\tnoteData.noteDate + noteData.noteDateDay asc " ;
				}
				// 13은 통장 입예금
				else if (ii_type == 13)
				{
					ls_vansi = " select ";
					ls_vansi = ls_vansi + 	"\t\tbankDate, bankDateDay, bankMemo, bankMoney, bankType, bankID, 0 ";
					ls_vansi = ls_vansi +	"\tfrom ";
					ls_vansi = ls_vansi +	"\t\tbankDetail ";
					ls_vansi = ls_vansi +	"\twhere ";
					ls_vansi = ls_vansi +	"\t\t(bankDate + bankDateDay between ? and ?) ";
					ls_vansi = ls_vansi +	"\t\tand bankType = 1 ";
					ls_vansi = ls_vansi +	"\torder by " ;
					ls_vansi = ls_vansi +	"\t\tbankDate + bankDateDay asc " ;
				}
				// 14은 통장 출예금
				else if (ii_type == 14)
				{
					ls_vansi = " select ";
					ls_vansi = ls_vansi + 	"\t\tbankDate, bankDateDay, bankMemo, bankMoney, bankType, bankID, 0 ";
					ls_vansi = ls_vansi +	"\tfrom ";
					ls_vansi = ls_vansi +	"\t\tbankDetail ";
					ls_vansi = ls_vansi +	"\twhere ";
					ls_vansi = ls_vansi +	"\t\t(bankDate + bankDateDay between ? and ?) ";
					ls_vansi = ls_vansi +	"\t\tand bankType = 2 ";
					ls_vansi = ls_vansi +	"\torder by " ;
					ls_vansi = ls_vansi +	"\t\tbankDate + bankDateDay asc " ;
				}
				// 16은 카드 결제
				else if (ii_type == 16)
				{
					ls_vansi = " select ";
					ls_vansi = ls_vansi + 	"\t\tnoteData.payDate, noteData.payDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID ";
					ls_vansi = ls_vansi +	"\tfrom ";
					ls_vansi = ls_vansi +	"\t\tnoteDetail noteData, treeTable treeData";
					ls_vansi = ls_vansi +	"\twhere ";
					ls_vansi = ls_vansi +	"\t\tnoteData.nodeID = treeData.treeID ";
					ls_vansi = ls_vansi +	"\t\tand treeData.treeType = '지출' ";
					ls_vansi = ls_vansi +	"\t\tand noteData.cardid > 0 ";
					// Card payments are selected and ordered by their payment date, not the
					// spending date.
					ls_vansi = ls_vansi +	"\t\tand noteData.payDate + noteData.payDateDay between ? and ?" ;
					ls_vansi = ls_vansi +	" order by " ;
					ls_vansi = ls_vansi +	"\t\tnoteData.payDate + noteData.payDateDay asc " ;
				}
				// 17은 자산
				else if (ii_type == 17)
				{
					ls_vansi = " select ";
					ls_vansi = ls_vansi + 	"\t\tnoteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID ";
					ls_vansi = ls_vansi +	"\tfrom ";
					ls_vansi = ls_vansi +	"\t\tnoteDetail noteData, treeTable treeData";
					ls_vansi = ls_vansi +	"\twhere ";
					ls_vansi = ls_vansi +	"\t\tnoteData.nodeID = treeData.treeID ";
					ls_vansi = ls_vansi +	"\t\tand treeData.treeType = '자산' ";
					ls_vansi = ls_vansi +	"\t\tand noteDate + noteDateDay between ? and ?" ;
					ls_vansi = ls_vansi +	" order by " ;
					ls_vansi = ls_vansi +	"\t\tnoteData.noteDate + noteData.noteDateDay asc " ;
				}

				// 18은 사용자가 트리에서 선택한 지출항목에 대한 상세 조회
				else if (ii_type == 18)
				{
					ls_vansi = " select ";
					ls_vansi = ls_vansi + 	"\t\tnoteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, treeData.treeid, noteData.acquaintance ";
					ls_vansi = ls_vansi +	"\tfrom ";
					ls_vansi = ls_vansi +	"\t\tnoteDetail noteData, treeTable treeData";
					ls_vansi = ls_vansi +	"\twhere ";
					ls_vansi = ls_vansi +	"\t\tnoteData.nodeID = treeData.treeID ";
					ls_vansi = ls_vansi +	"\t\tand treeData.treeType = '지출' ";
					
					// A tree id of 0 lists every spending category in the period.
					if (ii_treeID != 0)
					{
						ls_vansi = ls_vansi +	"\t\tand treeData.treeID = " + ii_treeID.ToString();
					}
					ls_vansi = ls_vansi +	"\t\tand noteDate + noteDateDay between ? and ?" ;
					ls_vansi = ls_vansi +	" order by " ;
					ls_vansi = ls_vansi +	"\t\tnoteData.noteDate + noteData.noteDateDay asc " ;
				}
				// 19은 고정 지출
				else if (ii_type == 19)
				{
					ls_vansi = " select ";
					ls_vansi = ls_vansi + 	"\t\tnoteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, noteData.acquaintance ";
					ls_vansi = ls_vansi +	"\tfrom ";
					ls_vansi = ls_vansi +	"\t\tnoteDetail noteData, treeTable treeData";
					ls_vansi = ls_vansi +	"\twhere ";
					ls_vansi = ls_vansi +	"\t\tnoteData.nodeID = treeData.treeID ";
					ls_vansi = ls_vansi +	"\t\tand treeData.treeType = '지출' ";
					ls_vansi = ls_vansi +	"\t\tand fixed > 0 ";
					ls_vansi = ls_vansi +	"\t\tand noteDate + noteDateDay between ? and ?" ;
					ls_vansi = ls_vansi +	" order by " ;
					ls_vansi = ls_vansi +	"\t\tnoteData.noteDate + noteData.noteDateDay asc " ;
				}
				// 20은 보험
				else if (ii_type == 20)
				{
					ls_vansi = " select ";
					ls_vansi = ls_vansi + 	"\t\tnoteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, noteData.acquaintance ";
					ls_vansi = ls_vansi +	"\tfrom ";
					ls_vansi = ls_vansi +	"\t\tnoteDetail noteData, treeTable treeData, insureTable it";
					ls_vansi = ls_vansi +	"\twhere ";
					ls_vansi = ls_vansi +	"\t\tnoteData.nodeID = treeData.treeID ";
					ls_vansi = ls_vansi +	"\t\tand noteData.insureid = it.iid ";
					ls_vansi = ls_vansi +	"\t\tand it.insureType = 0 ";
					ls_vansi = ls_vansi +	"\t\tand treeData.treeType = '지출' ";
					ls_vansi = ls_vansi +	"\t\tand insureid > 0 ";
					ls_vansi = ls_vansi +	"\t\tand noteDate + noteDateDay between ? and ?" ;
					ls_vansi = ls_vansi +	" order by " ;
					ls_vansi = ls_vansi +	"\t\tnoteData.noteDate + noteData.noteDateDay asc " ;
				}


				// When a note id was given, this query replaces whatever the type branches built.
				// It also turns off the date parameters.
				if (ii_noteID != -1)
				{
					lb_byDate = false;
					ls_vansi = " select ";
					ls_vansi = ls_vansi + 	"\t\tnoteData.noteDate, noteData.noteDateDay, noteData.noteMemo, noteData.noteValue, noteData.payType, noteData.bankID, noteData.cardID, noteData.acquaintance ";
					ls_vansi = ls_vansi +	"\tfrom ";
					ls_vansi = ls_vansi +	"\t\tnoteDetail noteData, treeTable treeData";
					ls_vansi = ls_vansi +	"\twhere ";
					ls_vansi = ls_vansi +	"\t\tnoteData.nodeID = treeData.treeID ";
					ls_vansi = ls_vansi +	"\t\tand treeData.treeType = '지출' ";
					ls_vansi = ls_vansi +	"\t\tand noteData.cardid > 0 ";
					// The note id is negated before it is compared with payID, so the rows listed
					// are the card spendings whose payID holds the negative of the given id.
					// The field itself keeps the given id, so FormMiniNote_Load still sees it.
					ls_vansi = ls_vansi +	"\t\tand noteData.payID = " + (-ii_noteID).ToString();
					ls_vansi = ls_vansi +	" order by " ;
					ls_vansi = ls_vansi +	"\t\tnoteData.noteDate + noteData.noteDateDay asc " ;
				}


				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_vansi , oleDbConnection1);
				// Parameters must match the '?' markers in count and order: start then end for
				// range queries. Type 9 uses one marker, and the noteID query uses none.
				if (lb_byDate)
				{
					oleDbCommand1.Parameters.AddWithValue("@startDate", is_startDate);
					if (ii_type != 9)
					{
						oleDbCommand1.Parameters.AddWithValue("@toDate", is_toDate);
					}
				}

				if (ls_vansi.Length == 0)
				{
					oleDbCommand1.Dispose();
					oleDbConnection1.Close();
					labelNotice.Visible = true;
					return;
				}

				dr_temp = oleDbCommand1.ExecuteReader();
				dw_list.SetRedrawOff();
				while (dr_temp.Read())
				{
					li_row = dw_list.InsertRow(0);					
					// Rows are filled only for types outside 5 to 8. An inserted row for those
					// types stays empty.
					if ((ii_type < 5) || (ii_type > 8))
					{
						// noteDate is stored as a year-month string and noteDateDay as the day.
						// Characters 4-5 plus the day give an MMdd display value, e.g. "202403"
						// and "15" give "0315".
						dw_list.SetItemString(li_row , "notedate" , dr_temp.GetString(0).Substring(4,2) + dr_temp.GetString(1));
						dw_list.SetItemString(li_row , "notememo" , dr_temp.GetString(2));
						dw_list.SetItemDouble(li_row , "notemoney" , dr_temp.GetInt32(3));
						li_paytype = dr_temp.GetInt32(4);

						if (ii_type == 18)
						{
							dw_list.SetItemDouble(li_row , "treeid" , dr_temp.GetInt32(7));
						}
						if (li_paytype == 0)
						{
							ls_paytype = "현금";
						}
						else if ((li_paytype == 1) || (li_paytype == 2))
						{
							// ial_bank and ial_card hold flat pairs of id text followed by name,
							// so the name sits right after the id, at index + 1.
							li_index = ial_bank.IndexOf(dr_temp.GetInt32(5).ToString());
							ls_paytype = ial_bank[(li_index + 1)].ToString();
						}
						else if ((li_paytype == 3) || (li_paytype == 4) || (li_paytype == 5))
						{
							li_index = ial_card.IndexOf(dr_temp.GetInt32(6).ToString());
							ls_paytype = (String) ial_card[(li_index + 1)];
						}
						else if (li_paytype == 6)
						{
							li_index = ial_card.IndexOf(dr_temp.GetInt32(6).ToString());
							ls_paytype = (String) ial_card[(li_index + 1)];
						}
						dw_list.SetItemString(li_row , "paytype" , ls_paytype);
						// Only the note queries for types below 13 select acquaintance as their
						// eighth column. The bank queries (13, 14) and the payment and asset
						// queries (16, 17) return seven columns. Type 18 puts treeid at 7 and
						// acquaintance at 8.
						if (ii_type < 13)
						{
							dw_list.SetItemString(li_row , "acquaintance" , dr_temp.GetString(7));
						}

						if (ii_type == 18)
						{
							dw_list.SetItemString(li_row , "acquaintance" , dr_temp.GetString(8));
						}
					}
				}
				dw_list.SetRedrawOn();
				dw_list.Refresh();
				dr_temp.Close();
				oleDbCommand1.Dispose();
			}
			oleDbConnection1.Close();

			// The empty notice is only ever turned on in loadList. A form instance loads its list once,
			// from its constructor.
			if (dw_list.RowCount == 0)
			{
				labelNotice.Visible = true;
			}
		}

		/// <summary>
		/// 지출 항목 트리 풀 경로
		/// </summary>
		/// <param name="ai_treeID">항목 id</param>
		/// <returns>수입 / 급여</returns>
		private string getFullTreePath(int ai_treeID)
		{
			string ls_vansi;

			int li_pos;

			string ls_result = "";
			string ls_treeid = ai_treeID.ToString();
			int li_noteid;

			bool lb_temp = false;

			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				lb_temp = true;
			}

			if (lb_temp)
			{
				oleDbConnection1.Open();
			}
		

			li_noteid = System.Convert.ToInt32(ls_treeid);
			ls_result = "";

			while(li_noteid != 0)
			{
				
				ls_vansi = " select ";
				ls_vansi = ls_vansi +	"\t\ttreeParent, treeName, treeType ";
				ls_vansi = ls_vansi +	"\tfrom ";
				ls_vansi = ls_vansi +	"\t\ttreeTable ";
				ls_vansi = ls_vansi +	" where ";
				ls_vansi = ls_vansi +	"\t\ttreeID = " + li_noteid.ToString();

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_vansi , oleDbConnection1);				
				System.Data.OleDb.OleDbDataReader dr_temp ;

				dr_temp = oleDbCommand1.ExecuteReader();

				// A missing id ends the walk and replaces the built path with a notice that the
				// category was deleted.
				if (!dr_temp.HasRows)
				{
					li_noteid = 0;
					dr_temp.Close();
					ls_result = " [삭제된 항목] 항목 정리가 필요합니다!" ;
				}
				while(dr_temp.Read())
				{
					if (ls_result.Trim().Length != 0)
					{
						ls_result = dr_temp.GetString(1) + "⇒" + ls_result;
					}
					else
					{
						ls_result = dr_temp.GetString(1);
					}
					li_noteid = dr_temp.GetInt32(0);
					ls_treeid = dr_temp.GetString(2);
				}				
			
				dr_temp.Close();
			}

			oleDbCommand1.Dispose();

			if (lb_temp)
			{
				oleDbConnection1.Close();
			}

			li_pos = ls_result.IndexOf("⇒", 0) ;
			if (li_pos > 0)
			{
				// "⇒" is a single character, so li_pos + 1 is the first character after the
				// separator.
				ls_result = ls_result.Substring(li_pos + 1 , ls_result.Length - li_pos - 1);
			}

			return ls_result;
		}

		/// <summary>
		/// Repositions once the form is shown. The noteID branch sits higher (cursor y - 100). Both
		/// branches allow y up to 400, not 300 as in the constructors.
		/// </summary>
		private void FormMiniNote_Load(object sender, System.EventArgs e)
		{
			int li_x , li_y;

			if (ii_noteID > 0)
			{
				li_x = System.Windows.Forms.Control.MousePosition.X - 400;
				li_y = System.Windows.Forms.Control.MousePosition.Y - 100;

				if (li_x < 1)
				{
					li_x = 60;
				}

				if (li_y < 1)
				{
					li_y = 60;
				}

				if (li_x > 600)
				{
					li_x = 600;
				}

				if (li_y > 400)
				{
					li_y = 400;
				}

				this.SetDesktopLocation(li_x , li_y);

				return ;
			}

			li_x = System.Windows.Forms.Control.MousePosition.X - 400;
			li_y = System.Windows.Forms.Control.MousePosition.Y - 20;

			if (li_x < 1)
			{
				li_x = 60;
			}

			if (li_y < 1)
			{
				li_y = 60;
			}

			if (li_x > 600)
			{
				li_x = 600;
			}

			if (li_y > 400)
			{
				li_y = 400;
			}

			this.SetDesktopLocation(li_x , li_y);

		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			string ls_temp;

			ls_temp = System.DateTime.Now.Year.ToString() + " 년 " + 
				System.DateTime.Now.Month.ToString() + " 월 " +
				System.DateTime.Now.Day.ToString() + " 일";

			if (dw_list.RowCount == 0)
			{
				System.Windows.Forms.MessageBox.Show("프린트할 내용이 없습니다." , "확인" , System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
				return ;
			}

			// Shared data makes dw_print show the same rows as dw_list without a second query. The
			// print date and the on-screen title are then written into its text objects.
			this.dw_list.ShareData(dw_print);
			dw_print.Modify("t_date.text = '출력일 : " + ls_temp + "'");
			// The title is inserted between single quotes in the Modify expression, so a quote
			// inside the title text would end the string early.
			dw_print.Modify("t_title.text = '" + this.labelTitle.Text + "'");

			dw_print.PrintDialog();
		}

		/// <summary>
		/// Removes every row whose treeid equals the given id. After a delete, the rows below shift
		/// up, so i is stepped back to check the row that moved into place.
		/// </summary>
		public void deleteTreeID(double adb_id)
		{
			for (int i = 1 ; i < dw_list.RowCount + 1 ; i++)
			{
				if (dw_list.GetItemDouble(i , "treeid") == adb_id)
				{
					dw_list.DeleteRow(i);
					i -- ;
				}
			}
		}

		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			if (dw_list.RowCount == 0)
			{
				System.Windows.Forms.MessageBox.Show("저장할 내용이 없습니다." , "확인" , System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
				return ;
			}

			if (saveFileDialog1.ShowDialog() != DialogResult.OK)
			{
				return ;
			}

			string ls_filename ;
			ls_filename = saveFileDialog1.FileName.ToString();

			// The chosen name's ending picks the format: a name ending in "xls" is saved as Excel,
			// anything else as text.
			if (ls_filename.EndsWith("xls"))
			{
				try
				{
					dw_list.SaveAs(ls_filename , Sybase.DataWindow.FileSaveAsType.Excel , false , Sybase.DataWindow.FileSaveAsEncoding.UTF8);
				}
				catch (Exception err)
				{
					string ls_temp = err.Message;
					System.Windows.Forms.MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오." , "새봄 간편장부" , System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
				}
			}
			else
			{
				try
				{
					dw_list.SaveAs(ls_filename , Sybase.DataWindow.FileSaveAsType.Text , false , Sybase.DataWindow.FileSaveAsEncoding.UTF8);
				}
				catch (Exception err)
				{
					string ls_temp = err.Message;
					System.Windows.Forms.MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오." , "새봄 간편장부" , System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
				}
			}
		}
	}
}
