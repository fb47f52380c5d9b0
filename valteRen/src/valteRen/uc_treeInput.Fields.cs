/*
 * Sets up the uc_treeInput user control. The constructor runs the designer setup first. It then
 * points the Jet database connection and the four DataWindow controls at files in the program's
 * startup folder, and pads every image list with blank bitmaps. The fields hold the controls along
 * with the string, number, flag, list and mouse state that the control's handlers read and change.
 * Static fields share the lunar conversion tables, and Dispose releases the designer container
 * before the base control.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;

namespace valteRen
{
	// The constructor, Dispose and the fields that the other pieces of uc_treeInput use: the controls
	// that InitializeComponent (uc_treeInput.cs) creates and the state the handlers keep.
	public partial class uc_treeInput : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Holds the designer-created components; Dispose releases it only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Sybase.DataWindow.DataWindowControl dw_graph;
		private System.Windows.Forms.RadioButton radioButtonPreviousMonth;
		private System.Windows.Forms.RadioButton radioButtonThisMonth;
		private System.Windows.Forms.Label labelGraphTitle;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.ContextMenu contextMenu2;
		private System.Windows.Forms.MenuItem menuItemNoteAdd;
		private System.Windows.Forms.MenuItem menuItemNoteDelete;
		private System.Windows.Forms.MenuItem menuItemNoteSave;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItemSortMoney;
		private System.Windows.Forms.MenuItem menuItemSortBank;
		private System.Windows.Forms.MenuItem menuItemSortCard;
		private System.Windows.Forms.MenuItem menuItemSortNoteDate;
		private System.Windows.Forms.MenuItem menuItemSortPayDate;
		private System.Windows.Forms.MenuItem menuItemSortEval;
		private System.Windows.Forms.MenuItem menuItemSortMemo;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItemSortA;
		private System.Windows.Forms.MenuItem menuItemSortD;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.PictureBox pictureBoxListViewLarge;
		private System.Windows.Forms.PictureBox pictureBoxListViewSmall;
		private System.Windows.Forms.PictureBox pictureBoxListViewList;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItemAdd;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItemModify;
		private System.Windows.Forms.MenuItem menuItemDelete;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemMoveTop;
		private System.Windows.Forms.MenuItem menuItemMoveUp;
		private System.Windows.Forms.MenuItem menuItemMoveDown;
		private System.Windows.Forms.MenuItem menuIteMoveBottom;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItemFavorite;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label labelStandard;
		private System.Windows.Forms.PictureBox pictureBoxTreeDown;
		private System.Windows.Forms.PictureBox pictureBoxTreeUp;
		private System.Windows.Forms.Label labelNoteSelected;
		private System.Windows.Forms.ImageList imageListTop1;
		private System.Windows.Forms.Label labelBankSelected;
		private System.Windows.Forms.ImageList imageListTop2;
		private System.Windows.Forms.Label labelCardSelected;
		private System.Windows.Forms.ImageList imageListTop3;
		/// <summary>
		/// The constructor replaces this connection's ConnectionString after InitializeComponent,
		/// so any string the designer sets is overwritten.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Windows.Forms.Label labelMonthTotal;
		private System.Windows.Forms.Label labelBudgetOverflow;
		private System.Windows.Forms.Label labelBudget;
		private System.Windows.Forms.Label labelTotal;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.Label labelGraphRed;
		private System.Windows.Forms.Label labelGraphBlue;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label labelNotice;
		private System.Windows.Forms.Label labelSubNotice;
		private System.Windows.Forms.Label labelEvalDayText;
		private System.Windows.Forms.Label labelEvalDay;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxMonth;
		private System.Windows.Forms.Label labelEvalGroupTitle;
		private System.Windows.Forms.Label labelType;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.RadioButton radioButtonBig;
		private System.Windows.Forms.RadioButton radioButtonSmall;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label labelAverage;
		private System.Windows.Forms.Label labelFrequency;
		private System.Windows.Forms.Label labelEvalTotal;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelAverageText;
		private System.Windows.Forms.CheckBox checkBoxGraph;
		private Sybase.DataWindow.DataWindowControl dw_bankList;
		private System.Windows.Forms.Panel panelStatus;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.Label labelTreeDelete;
		private System.Windows.Forms.Label labelTreeModify;
		private System.Windows.Forms.Label labelTreeAdd;
		private System.Windows.Forms.Panel panelEval;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Panel panelGraph;
		private valteRen.uc_itemTree uc_itemTree1;
		private System.Windows.Forms.PictureBox pictureBoxGuide2_2;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ImageList imageListGuide1;
		private System.Windows.Forms.Label pictureBoxGuide1_2;
		private System.Windows.Forms.ImageList imageListGuide2;
		private System.Windows.Forms.ImageList imageListAuto;
		private Sybase.DataWindow.DataWindowControl dw_client_mini;
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.Label labelSetUp;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label2;
		private System.Data.OleDb.OleDbDataReader oleDbDataReader1;

		// 분류, 정산기간, 정렬
		private string is_selectedItem = "", is_treePath = "0", is_treeFullPath = "0", is_storageLocation = "C";
		/// <summary>
		/// These four strings start empty, while is_treePath and is_treeFullPath above start as "0"
		/// and is_storageLocation as "C"; code that reads them before they are assigned gets those
		/// starting values.
		/// </summary>
		private string is_settleStartDay = "", is_settleToDay = "", is_fromSettleDay = "", is_toSettleDay = "";
		private string is_sortType = "d";
		/// <summary>
		/// ii_sortType starts at 4 and is_sortType above at "d"; every other counter and index here
		/// starts at zero.
		/// </summary>
		private int ii_noteInputStandard = 0, ii_standard = 0, ii_readMonth = 0, ii_sortType = 4, ii_treeChild = 0;
		private int ii_bankCount = 0, ii_cardCount = 0;
		/// <summary>
		/// A long starting at zero, so it holds the same value as the int fields until something
		/// assigns it.
		/// </summary>
		private long il_selectedNode = 0;

		/// <summary>
		/// Every flag on this line and the next starts false; of the flags below, only ib_firstView
		/// starts true.
		/// </summary>
		private bool ib_resetChk = false, ib_retrieveChk = false, ib_dwSave = false, ib_loadAlready = false, ib_isExpanded = false;
		private bool ib_focusChk = false, ib_bankReset = false, ib_mouseChk = false, ib_listView = false, ib_itemChanged = false;
		private bool ib_firstView = true, ib_copyChk = false, ib_moveChk = false;

		// 통장, 카드 목록 (ID 와 이름)
		private ArrayList ial_bankIDList = new ArrayList(), ial_bankNameList = new ArrayList();
		/// <summary>
		/// Each ArrayList is created empty when the control is constructed, so readers see a Count
		/// of zero rather than null before anything is loaded.
		/// </summary>
		private ArrayList ial_cardIDList = new ArrayList(), ial_cardNameList = new ArrayList();

		/// <summary>
		/// Starts at the moment the control is constructed, not at DateTime.MinValue, so any
		/// interval measured from it before it is reassigned counts from construction.
		/// </summary>
		private DateTime idt_clickTime = DateTime.Now;
		/// <summary>
		/// Point is a struct, so all three start at (0, 0) without an initializer.
		/// </summary>
		private Point ipt_mousePoint, ipt_formLocation, ip_nowMousePosition;

		// 음력 변환표 (LunarTables.cs)
		static int[,] _info_array = mideNix.LunarTables._info_array;
		/// <summary>
		/// These static fields hold references to the arrays in mideNix.LunarTables, not copies.
		/// They are set once for the type, and a change made through either name is seen through
		/// both.
		/// </summary>
		static string[] _info_gan = mideNix.LunarTables._info_gan, _info_gan2 = mideNix.LunarTables._info_gan2, _info_gee = mideNix.LunarTables._info_gee, _info_gee2 = mideNix.LunarTables._info_gee2;
		static string[] _info_ddi = mideNix.LunarTables._info_ddi, _info_week = mideNix.LunarTables._info_week, _info_week2 = mideNix.LunarTables._info_week2;

		public uc_treeInput()
		{
			// InitializeComponent must run first because it creates oleDbConnection1 and the
			// DataWindow controls that the next lines configure; before it runs those fields are
			// still null.
			InitializeComponent();

			// StartupPath is the folder of the running executable, so the database and library
			// files are looked for beside the program rather than in the current working
			// directory.
			string ls_path = Application.StartupPath;

			// The Data Source path is wrapped in escaped quotes so that a startup folder
			// containing spaces still parses; the connection is only configured here and is not
			// opened in the constructor.
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_path + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

			// All four DataWindow controls read their objects from the same .pbl library in the
			// startup folder.
			this.dw_graph.LibraryList = ls_path + "\\yuritdw.pbl";
			this.dw_list.LibraryList = ls_path + "\\yuritdw.pbl";
			this.dw_bankList.LibraryList = ls_path + "\\yuritdw.pbl";
			this.dw_client_mini.LibraryList = ls_path + "\\yuritdw.pbl";

			// 그림 목록(ImageStream)의 그림은 없다: 라벨과 분류 아이콘이 고르는 번호마다 빈 그림을 둔다.
			foreach (ImageList il in new ImageList[] { imageList1, imageList2, imageListAuto, imageListGuide1, imageListGuide2, imageListTop1, imageListTop2, imageListTop3 })
				while (il.Images.Count < 256) il.Images.Add(new Bitmap(il.ImageSize.Width, il.ImageSize.Height));
		}

		protected override void Dispose( bool disposing )
		{
			// When disposing is false, as on the finalizer path, the managed components are left
			// alone; base.Dispose below runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
