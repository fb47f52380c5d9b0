/*
 * Creates, positions and wires the screen's controls: a category tree, an entry list, and status,
 * evaluation and graph panels.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Threading;
using System.Diagnostics;
using Microsoft.Win32;

namespace valteRen
{
	public partial class uc_treeInput : System.Windows.Forms.UserControl
	{
	    /// <summary>
	    /// Layout is suspended until every child is added, then resumed once.
	    /// </summary>
	    private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_treeInput));
			this.dw_graph = new Sybase.DataWindow.DataWindowControl();
			this.radioButtonPreviousMonth = new System.Windows.Forms.RadioButton();
			this.radioButtonThisMonth = new System.Windows.Forms.RadioButton();
			this.labelGraphTitle = new System.Windows.Forms.Label();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.contextMenu2 = new System.Windows.Forms.ContextMenu();
			this.menuItemNoteAdd = new System.Windows.Forms.MenuItem();
			this.menuItemNoteDelete = new System.Windows.Forms.MenuItem();
			this.menuItemNoteSave = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItemSortMoney = new System.Windows.Forms.MenuItem();
			this.menuItemSortBank = new System.Windows.Forms.MenuItem();
			this.menuItemSortCard = new System.Windows.Forms.MenuItem();
			this.menuItemSortNoteDate = new System.Windows.Forms.MenuItem();
			this.menuItemSortPayDate = new System.Windows.Forms.MenuItem();
			this.menuItemSortEval = new System.Windows.Forms.MenuItem();
			this.menuItemSortMemo = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemSortA = new System.Windows.Forms.MenuItem();
			this.menuItemSortD = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.pictureBoxListViewLarge = new System.Windows.Forms.PictureBox();
			this.pictureBoxListViewSmall = new System.Windows.Forms.PictureBox();
			this.pictureBoxListViewList = new System.Windows.Forms.PictureBox();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemAdd = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItemModify = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemMoveTop = new System.Windows.Forms.MenuItem();
			this.menuItemMoveUp = new System.Windows.Forms.MenuItem();
			this.menuItemMoveDown = new System.Windows.Forms.MenuItem();
			this.menuIteMoveBottom = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItemFavorite = new System.Windows.Forms.MenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.labelStandard = new System.Windows.Forms.Label();
			this.pictureBoxTreeDown = new System.Windows.Forms.PictureBox();
			this.pictureBoxTreeUp = new System.Windows.Forms.PictureBox();
			this.labelNoteSelected = new System.Windows.Forms.Label();
			this.imageListTop1 = new System.Windows.Forms.ImageList(this.components);
			this.labelBankSelected = new System.Windows.Forms.Label();
			this.imageListTop2 = new System.Windows.Forms.ImageList(this.components);
			this.labelCardSelected = new System.Windows.Forms.Label();
			this.imageListTop3 = new System.Windows.Forms.ImageList(this.components);
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.labelMonthTotal = new System.Windows.Forms.Label();
			this.labelBudgetOverflow = new System.Windows.Forms.Label();
			this.labelBudget = new System.Windows.Forms.Label();
			this.labelTotal = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.labelStatus = new System.Windows.Forms.Label();
			this.labelGraphRed = new System.Windows.Forms.Label();
			this.labelGraphBlue = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.labelNotice = new System.Windows.Forms.Label();
			this.labelSubNotice = new System.Windows.Forms.Label();
			this.labelEvalDayText = new System.Windows.Forms.Label();
			this.labelEvalDay = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxMonth = new System.Windows.Forms.ComboBox();
			this.labelEvalGroupTitle = new System.Windows.Forms.Label();
			this.labelType = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.radioButtonBig = new System.Windows.Forms.RadioButton();
			this.radioButtonSmall = new System.Windows.Forms.RadioButton();
			this.label8 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.labelAverage = new System.Windows.Forms.Label();
			this.labelFrequency = new System.Windows.Forms.Label();
			this.labelEvalTotal = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelAverageText = new System.Windows.Forms.Label();
			this.checkBoxGraph = new System.Windows.Forms.CheckBox();
			this.dw_bankList = new Sybase.DataWindow.DataWindowControl();
			this.panelStatus = new System.Windows.Forms.Panel();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.labelTreeDelete = new System.Windows.Forms.Label();
			this.labelTreeModify = new System.Windows.Forms.Label();
			this.labelTreeAdd = new System.Windows.Forms.Label();
			this.panelEval = new System.Windows.Forms.Panel();
			this.label22 = new System.Windows.Forms.Label();
			this.panelGraph = new System.Windows.Forms.Panel();
			this.uc_itemTree1 = new valteRen.uc_itemTree();
			this.pictureBoxGuide2_2 = new System.Windows.Forms.PictureBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.imageListGuide1 = new System.Windows.Forms.ImageList(this.components);
			this.pictureBoxGuide1_2 = new System.Windows.Forms.Label();
			this.imageListGuide2 = new System.Windows.Forms.ImageList(this.components);
			this.imageListAuto = new System.Windows.Forms.ImageList(this.components);
			this.dw_client_mini = new Sybase.DataWindow.DataWindowControl();
			this.pictureBoxBg = new System.Windows.Forms.PictureBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.labelSave = new System.Windows.Forms.Label();
			this.labelAdd = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
			this.labelSetUp = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.panelStatus.SuspendLayout();
			this.panelEval.SuspendLayout();
			this.panelGraph.SuspendLayout();
			this.SuspendLayout();
			// 
			// dw_graph
			// 
			this.dw_graph.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
			this.dw_graph.DataWindowObject = "dw_month_stastics";
			this.dw_graph.LibraryList = "C:\\Program Files\\Contoso\\lanrerel\\yuritdw.pbl";
			this.dw_graph.Location = new System.Drawing.Point(8, 34);
			this.dw_graph.Name = "dw_graph";
			this.dw_graph.Size = new System.Drawing.Size(594, 100);
			this.dw_graph.TabIndex = 28;
			this.dw_graph.Text = "dataWindowControl2";
			// 
			// radioButtonPreviousMonth
			// 
			this.radioButtonPreviousMonth.BackColor = System.Drawing.Color.White;
			this.radioButtonPreviousMonth.ForeColor = System.Drawing.Color.Black;
			this.radioButtonPreviousMonth.Location = new System.Drawing.Point(538, 16);
			this.radioButtonPreviousMonth.Name = "radioButtonPreviousMonth";
			this.radioButtonPreviousMonth.Size = new System.Drawing.Size(60, 18);
			this.radioButtonPreviousMonth.TabIndex = 0;
			this.radioButtonPreviousMonth.Text = "저번달";
			this.radioButtonPreviousMonth.CheckedChanged += new System.EventHandler(this.radioButtonPreviousMonth_CheckedChanged);
			// 
			// radioButtonThisMonth
			// 
			this.radioButtonThisMonth.BackColor = System.Drawing.Color.White;
			this.radioButtonThisMonth.Checked = true;
			this.radioButtonThisMonth.ForeColor = System.Drawing.Color.Black;
			this.radioButtonThisMonth.Location = new System.Drawing.Point(471, 16);
			this.radioButtonThisMonth.Name = "radioButtonThisMonth";
			this.radioButtonThisMonth.Size = new System.Drawing.Size(61, 18);
			this.radioButtonThisMonth.TabIndex = 1;
			this.radioButtonThisMonth.TabStop = true;
			this.radioButtonThisMonth.Text = "이번달";
			this.radioButtonThisMonth.CheckedChanged += new System.EventHandler(this.radioButtonThisMonth_CheckedChanged);
			// 
			// labelGraphTitle
			// 
			this.labelGraphTitle.BackColor = System.Drawing.Color.White;
			this.labelGraphTitle.ForeColor = System.Drawing.Color.Black;
			this.labelGraphTitle.Location = new System.Drawing.Point(14, 16);
			this.labelGraphTitle.Name = "labelGraphTitle";
			this.labelGraphTitle.Size = new System.Drawing.Size(423, 14);
			this.labelGraphTitle.TabIndex = 52;
			this.labelGraphTitle.Text = "월 현황 그래프";
			// 
			// dw_list
			// 
			this.dw_list.ContextMenu = this.contextMenu2;
			this.dw_list.DataWindowObject = "dw_noteinput";
			this.dw_list.LibraryList = "E:\\Project\\유리트 가계부\\Lanrerel\\bin\\Debug\\yuritdw.pbl";
			this.dw_list.Location = new System.Drawing.Point(223, 109);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_list.Size = new System.Drawing.Size(606, 441);
			this.dw_list.TabIndex = 22;
			this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
			this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
			this.dw_list.EditChanged += new Sybase.DataWindow.EditChangedEventHandler(this.dw_list_EditChanged);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_KeyDown);
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.Click += new System.EventHandler(this.dw_list_Click);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			this.dw_list.Leave += new System.EventHandler(this.dw_list_Leave);
			this.dw_list.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dw_list_KeyUp);
			// 
			// contextMenu2
			// 
			this.contextMenu2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemNoteAdd,
            this.menuItemNoteDelete,
            this.menuItemNoteSave,
            this.menuItem7,
            this.menuItem8,
            this.menuItem3,
            this.menuItem10});
			this.contextMenu2.Popup += new System.EventHandler(this.contextMenu2_Popup);
			// 
			// menuItemNoteAdd
			// 
			this.menuItemNoteAdd.Index = 0;
			this.menuItemNoteAdd.Text = "추가";
			this.menuItemNoteAdd.Click += new System.EventHandler(this.menuItemNoteAdd_Click);
			// 
			// menuItemNoteDelete
			// 
			this.menuItemNoteDelete.Index = 1;
			this.menuItemNoteDelete.Text = "삭제";
			this.menuItemNoteDelete.Click += new System.EventHandler(this.menuItemNoteDelete_Click);
			// 
			// menuItemNoteSave
			// 
			this.menuItemNoteSave.Index = 2;
			this.menuItemNoteSave.Text = "저장";
			this.menuItemNoteSave.Click += new System.EventHandler(this.menuItemNoteSave_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 3;
			this.menuItem7.Text = "-";
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 4;
			this.menuItem8.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemSortMoney,
            this.menuItemSortBank,
            this.menuItemSortCard,
            this.menuItemSortNoteDate,
            this.menuItemSortPayDate,
            this.menuItemSortEval,
            this.menuItemSortMemo});
			this.menuItem8.Text = "정렬 대상";
			// 
			// menuItemSortMoney
			// 
			this.menuItemSortMoney.Index = 0;
			this.menuItemSortMoney.RadioCheck = true;
			this.menuItemSortMoney.Text = "금액";
			this.menuItemSortMoney.Click += new System.EventHandler(this.menuItemSortMoney_Click);
			// 
			// menuItemSortBank
			// 
			this.menuItemSortBank.Index = 1;
			this.menuItemSortBank.RadioCheck = true;
			this.menuItemSortBank.Text = "통장";
			this.menuItemSortBank.Click += new System.EventHandler(this.menuItemSortBank_Click);
			// 
			// menuItemSortCard
			// 
			this.menuItemSortCard.Index = 2;
			this.menuItemSortCard.RadioCheck = true;
			this.menuItemSortCard.Text = "카드";
			this.menuItemSortCard.Click += new System.EventHandler(this.menuItemSortCard_Click);
			// 
			// menuItemSortNoteDate
			// 
			this.menuItemSortNoteDate.Checked = true;
			this.menuItemSortNoteDate.Index = 3;
			this.menuItemSortNoteDate.RadioCheck = true;
			this.menuItemSortNoteDate.Text = "내역일자";
			this.menuItemSortNoteDate.Click += new System.EventHandler(this.menuItemSortNoteDate_Click);
			// 
			// menuItemSortPayDate
			// 
			this.menuItemSortPayDate.Index = 4;
			this.menuItemSortPayDate.RadioCheck = true;
			this.menuItemSortPayDate.Text = "결제일자";
			this.menuItemSortPayDate.Click += new System.EventHandler(this.menuItemSortPayDate_Click);
			// 
			// menuItemSortEval
			// 
			this.menuItemSortEval.Index = 5;
			this.menuItemSortEval.RadioCheck = true;
			this.menuItemSortEval.Text = "평가지수";
			this.menuItemSortEval.Click += new System.EventHandler(this.menuItemSortEval_Click);
			// 
			// menuItemSortMemo
			// 
			this.menuItemSortMemo.Index = 6;
			this.menuItemSortMemo.RadioCheck = true;
			this.menuItemSortMemo.Text = "상세설명";
			this.menuItemSortMemo.Click += new System.EventHandler(this.menuItemSortMemo_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 5;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemSortA,
            this.menuItemSortD});
			this.menuItem3.Text = "정렬 순서";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItemSortA
			// 
			this.menuItemSortA.Index = 0;
			this.menuItemSortA.RadioCheck = true;
			this.menuItemSortA.Text = "낮은 자료 우선";
			this.menuItemSortA.Click += new System.EventHandler(this.menuItemSortA_Click);
			// 
			// menuItemSortD
			// 
			this.menuItemSortD.Checked = true;
			this.menuItemSortD.Index = 1;
			this.menuItemSortD.RadioCheck = true;
			this.menuItemSortD.Text = "높은 자료 우선";
			this.menuItemSortD.Click += new System.EventHandler(this.menuItemSortD_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 6;
			this.menuItem10.Text = "-";
			// 
			// pictureBoxListViewLarge
			// 
			this.pictureBoxListViewLarge.BackColor = System.Drawing.Color.Tomato;
			this.pictureBoxListViewLarge.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxListViewLarge.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxListViewLarge.Image")));
			this.pictureBoxListViewLarge.Location = new System.Drawing.Point(300, 75);
			this.pictureBoxListViewLarge.Name = "pictureBoxListViewLarge";
			this.pictureBoxListViewLarge.Size = new System.Drawing.Size(30, 30);
			this.pictureBoxListViewLarge.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxListViewLarge.TabIndex = 25;
			this.pictureBoxListViewLarge.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxListViewLarge, "자주 사용하는 항목 아이콘을 리스트 방식으로 나타냅니다");
			this.pictureBoxListViewLarge.Click += new System.EventHandler(this.pictureBoxListViewLarge_Click);
			// 
			// pictureBoxListViewSmall
			// 
			this.pictureBoxListViewSmall.BackColor = System.Drawing.Color.SpringGreen;
			this.pictureBoxListViewSmall.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxListViewSmall.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxListViewSmall.Image")));
			this.pictureBoxListViewSmall.Location = new System.Drawing.Point(266, 75);
			this.pictureBoxListViewSmall.Name = "pictureBoxListViewSmall";
			this.pictureBoxListViewSmall.Size = new System.Drawing.Size(30, 30);
			this.pictureBoxListViewSmall.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxListViewSmall.TabIndex = 24;
			this.pictureBoxListViewSmall.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxListViewSmall, "자주 사용하는 항목 아이콘을 작은 아이콘 방식으로 나타냅니다");
			this.pictureBoxListViewSmall.Click += new System.EventHandler(this.pictureBoxListViewSmall_Click);
			// 
			// pictureBoxListViewList
			// 
			this.pictureBoxListViewList.BackColor = System.Drawing.Color.Gold;
			this.pictureBoxListViewList.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxListViewList.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxListViewList.Image")));
			this.pictureBoxListViewList.Location = new System.Drawing.Point(230, 75);
			this.pictureBoxListViewList.Name = "pictureBoxListViewList";
			this.pictureBoxListViewList.Size = new System.Drawing.Size(30, 30);
			this.pictureBoxListViewList.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxListViewList.TabIndex = 23;
			this.pictureBoxListViewList.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxListViewList, "자주 사용하는 항목 아이콘을 큰 아이콘 방식으로 나타냅니다");
			this.pictureBoxListViewList.Click += new System.EventHandler(this.pictureBoxListViewList_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 10;
			this.toolTip1.ReshowDelay = 10;
			// 
			// treeView1
			// 
			this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeView1.ContextMenu = this.contextMenu1;
			this.treeView1.ForeColor = System.Drawing.Color.Black;
			this.treeView1.HideSelection = false;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.ItemHeight = 16;
			this.treeView1.Location = new System.Drawing.Point(6, 34);
			this.treeView1.Name = "treeView1";
			this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            new System.Windows.Forms.TreeNode("유리트 가계부")});
			this.treeView1.SelectedImageIndex = 4;
			this.treeView1.Size = new System.Drawing.Size(212, 354);
			this.treeView1.TabIndex = 37;
			this.toolTip1.SetToolTip(this.treeView1, "마우스 오른쪽 버튼을 클릭하시면 가계부에서 사용할 항목들을 관리하실 수 있습니다.");
			this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
			this.treeView1.Enter += new System.EventHandler(this.treeView1_Enter);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemAdd,
            this.menuItem6,
            this.menuItemModify,
            this.menuItemDelete,
            this.menuItem1,
            this.menuItemMoveTop,
            this.menuItemMoveUp,
            this.menuItemMoveDown,
            this.menuIteMoveBottom,
            this.menuItem4,
            this.menuItemFavorite});
			// 
			// menuItemAdd
			// 
			this.menuItemAdd.Index = 0;
			this.menuItemAdd.Text = "분류 항목 추가";
			this.menuItemAdd.Click += new System.EventHandler(this.menuItemAdd_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.Text = "-";
			// 
			// menuItemModify
			// 
			this.menuItemModify.Index = 2;
			this.menuItemModify.Text = "분류 항목 속성 변경";
			this.menuItemModify.Click += new System.EventHandler(this.menuItemModify_Click);
			// 
			// menuItemDelete
			// 
			this.menuItemDelete.Index = 3;
			this.menuItemDelete.Text = "분류 항목 삭제";
			this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 4;
			this.menuItem1.Text = "-";
			// 
			// menuItemMoveTop
			// 
			this.menuItemMoveTop.Index = 5;
			this.menuItemMoveTop.Text = "제일 위로 이동";
			this.menuItemMoveTop.Click += new System.EventHandler(this.menuItemMoveTop_Click);
			// 
			// menuItemMoveUp
			// 
			this.menuItemMoveUp.Index = 6;
			this.menuItemMoveUp.Text = "한칸 위로 이동";
			this.menuItemMoveUp.Click += new System.EventHandler(this.menuItemMoveUp_Click);
			// 
			// menuItemMoveDown
			// 
			this.menuItemMoveDown.Index = 7;
			this.menuItemMoveDown.Text = "한칸 아래로 이동";
			this.menuItemMoveDown.Click += new System.EventHandler(this.menuItemMoveDown_Click);
			// 
			// menuIteMoveBottom
			// 
			this.menuIteMoveBottom.Index = 8;
			this.menuIteMoveBottom.Text = "제일 아래로 이동";
			this.menuIteMoveBottom.Click += new System.EventHandler(this.menuIteMoveBottom_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 9;
			this.menuItem4.Text = "-";
			// 
			// menuItemFavorite
			// 
			this.menuItemFavorite.Index = 10;
			this.menuItemFavorite.Text = "자주 사용하는 항목 설정";
			this.menuItemFavorite.Popup += new System.EventHandler(this.menuItemFavorite_Popup);
			this.menuItemFavorite.Click += new System.EventHandler(this.menuItemFavorite_Click);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// labelStandard
			// 
			this.labelStandard.BackColor = System.Drawing.Color.White;
			this.labelStandard.ForeColor = System.Drawing.Color.Black;
			this.labelStandard.Location = new System.Drawing.Point(10, 23);
			this.labelStandard.Name = "labelStandard";
			this.labelStandard.Size = new System.Drawing.Size(198, 21);
			this.labelStandard.TabIndex = 60;
			this.labelStandard.Text = "지출 현황 (기준 : 결제일)";
			this.labelStandard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.labelStandard, "아래의 \'환경 설정\' 버튼을 클릭하셔서 내역일, 결제일을 설정하실 수 있습니다");
			this.labelStandard.Click += new System.EventHandler(this.labelStandard_Click);
			// 
			// pictureBoxTreeDown
			// 
			this.pictureBoxTreeDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxTreeDown.BackgroundImage")));
			this.pictureBoxTreeDown.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxTreeDown.Location = new System.Drawing.Point(197, 529);
			this.pictureBoxTreeDown.Name = "pictureBoxTreeDown";
			this.pictureBoxTreeDown.Size = new System.Drawing.Size(15, 15);
			this.pictureBoxTreeDown.TabIndex = 73;
			this.pictureBoxTreeDown.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxTreeDown, "분류 항목 크기를 최대화합니다");
			this.pictureBoxTreeDown.Visible = false;
			this.pictureBoxTreeDown.Click += new System.EventHandler(this.pictureBoxTreeDown_Click);
			// 
			// pictureBoxTreeUp
			// 
			this.pictureBoxTreeUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxTreeUp.BackgroundImage")));
			this.pictureBoxTreeUp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxTreeUp.Location = new System.Drawing.Point(179, 529);
			this.pictureBoxTreeUp.Name = "pictureBoxTreeUp";
			this.pictureBoxTreeUp.Size = new System.Drawing.Size(15, 15);
			this.pictureBoxTreeUp.TabIndex = 74;
			this.pictureBoxTreeUp.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxTreeUp, "분류 항목 크기를 최적화합니다");
			this.pictureBoxTreeUp.Visible = false;
			this.pictureBoxTreeUp.Click += new System.EventHandler(this.pictureBoxTreeUp_Click);
			// 
			// labelNoteSelected
			// 
			this.labelNoteSelected.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelNoteSelected.ImageIndex = 0;
			this.labelNoteSelected.ImageList = this.imageListTop1;
			this.labelNoteSelected.Location = new System.Drawing.Point(5, 5);
			this.labelNoteSelected.Name = "labelNoteSelected";
			this.labelNoteSelected.Size = new System.Drawing.Size(67, 25);
			this.labelNoteSelected.TabIndex = 81;
			this.toolTip1.SetToolTip(this.labelNoteSelected, "가계부를 입력합니다");
			this.labelNoteSelected.Click += new System.EventHandler(this.labelNoteSelected_Click);
			// 
			// imageListTop1
			// 
			this.imageListTop1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageListTop1.ImageSize = new System.Drawing.Size(67, 25);
			this.imageListTop1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTop1.ImageStream")));
			this.imageListTop1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// labelBankSelected
			// 
			this.labelBankSelected.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelBankSelected.ImageIndex = 1;
			this.labelBankSelected.ImageList = this.imageListTop2;
			this.labelBankSelected.Location = new System.Drawing.Point(72, 5);
			this.labelBankSelected.Name = "labelBankSelected";
			this.labelBankSelected.Size = new System.Drawing.Size(72, 25);
			this.labelBankSelected.TabIndex = 83;
			this.toolTip1.SetToolTip(this.labelBankSelected, "분류 항목별로 통계를 확인하며 가계부를 관리하실 수 있습니다");
			// 
			// imageListTop2
			// 
			this.imageListTop2.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageListTop2.ImageSize = new System.Drawing.Size(72, 25);
			this.imageListTop2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTop2.ImageStream")));
			this.imageListTop2.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// labelCardSelected
			// 
			this.labelCardSelected.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCardSelected.ImageIndex = 0;
			this.labelCardSelected.ImageList = this.imageListTop3;
			this.labelCardSelected.Location = new System.Drawing.Point(326, 8);
			this.labelCardSelected.Name = "labelCardSelected";
			this.labelCardSelected.Size = new System.Drawing.Size(75, 25);
			this.labelCardSelected.TabIndex = 82;
			this.toolTip1.SetToolTip(this.labelCardSelected, "신용 카드 결제금을 관리합니다");
			this.labelCardSelected.Visible = false;
			// 
			// imageListTop3
			// 
			this.imageListTop3.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageListTop3.ImageSize = new System.Drawing.Size(75, 25);
			this.imageListTop3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTop3.ImageStream")));
			this.imageListTop3.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// labelMonthTotal
			// 
			this.labelMonthTotal.Location = new System.Drawing.Point(10, 63);
			this.labelMonthTotal.Name = "labelMonthTotal";
			this.labelMonthTotal.Size = new System.Drawing.Size(82, 15);
			this.labelMonthTotal.TabIndex = 0;
			this.labelMonthTotal.Text = "이번 달 결산";
			// 
			// labelBudgetOverflow
			// 
			this.labelBudgetOverflow.BackColor = System.Drawing.Color.Transparent;
			this.labelBudgetOverflow.Font = new System.Drawing.Font("굴림체", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.labelBudgetOverflow.ForeColor = System.Drawing.Color.Red;
			this.labelBudgetOverflow.Location = new System.Drawing.Point(114, 77);
			this.labelBudgetOverflow.Name = "labelBudgetOverflow";
			this.labelBudgetOverflow.Size = new System.Drawing.Size(87, 19);
			this.labelBudgetOverflow.TabIndex = 9;
			this.labelBudgetOverflow.Text = "[ 예산 초과 ]";
			this.labelBudgetOverflow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelBudgetOverflow.Visible = false;
			// 
			// labelBudget
			// 
			this.labelBudget.Location = new System.Drawing.Point(79, 44);
			this.labelBudget.Name = "labelBudget";
			this.labelBudget.Size = new System.Drawing.Size(115, 12);
			this.labelBudget.TabIndex = 6;
			this.labelBudget.Text = "0 원";
			this.labelBudget.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.labelBudget.Click += new System.EventHandler(this.labelBudget_Click);
			// 
			// labelTotal
			// 
			this.labelTotal.Location = new System.Drawing.Point(79, 61);
			this.labelTotal.Name = "labelTotal";
			this.labelTotal.Size = new System.Drawing.Size(115, 13);
			this.labelTotal.TabIndex = 2;
			this.labelTotal.Text = "0 원";
			this.labelTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(10, 44);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(87, 16);
			this.label7.TabIndex = 1;
			this.label7.Text = "이번 달 예산";
			this.label7.Click += new System.EventHandler(this.label7_Click);
			// 
			// labelStatus
			// 
			this.labelStatus.BackColor = System.Drawing.Color.White;
			this.labelStatus.ForeColor = System.Drawing.Color.Black;
			this.labelStatus.Location = new System.Drawing.Point(12, 7);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(188, 15);
			this.labelStatus.TabIndex = 57;
			this.labelStatus.Text = "label15";
			this.labelStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelGraphRed
			// 
			this.labelGraphRed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(102)))));
			this.labelGraphRed.Location = new System.Drawing.Point(118, 78);
			this.labelGraphRed.Name = "labelGraphRed";
			this.labelGraphRed.Size = new System.Drawing.Size(76, 15);
			this.labelGraphRed.TabIndex = 4;
			// 
			// labelGraphBlue
			// 
			this.labelGraphBlue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(255)))), ((int)(((byte)(102)))));
			this.labelGraphBlue.Location = new System.Drawing.Point(118, 78);
			this.labelGraphBlue.Name = "labelGraphBlue";
			this.labelGraphBlue.Size = new System.Drawing.Size(76, 15);
			this.labelGraphBlue.TabIndex = 5;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(10, 81);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(117, 16);
			this.label10.TabIndex = 3;
			this.label10.Text = "예산 그래프";
			// 
			// labelNotice
			// 
			this.labelNotice.BackColor = System.Drawing.Color.White;
			this.labelNotice.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.labelNotice.Location = new System.Drawing.Point(911, -4);
			this.labelNotice.Name = "labelNotice";
			this.labelNotice.Size = new System.Drawing.Size(373, 23);
			this.labelNotice.TabIndex = 43;
			this.labelNotice.Text = "최하위 분류 항목 또는 자주 사용하는 분류 항목을 선택해주세요.";
			this.labelNotice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelSubNotice
			// 
			this.labelSubNotice.BackColor = System.Drawing.Color.White;
			this.labelSubNotice.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.labelSubNotice.ImageList = this.imageList1;
			this.labelSubNotice.Location = new System.Drawing.Point(323, 283);
			this.labelSubNotice.Name = "labelSubNotice";
			this.labelSubNotice.Size = new System.Drawing.Size(0, 0);
			this.labelSubNotice.TabIndex = 44;
			this.labelSubNotice.Text = "      가계부를 작성해주십시오.";
			this.labelSubNotice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelEvalDayText
			// 
			this.labelEvalDayText.BackColor = System.Drawing.Color.White;
			this.labelEvalDayText.Location = new System.Drawing.Point(8, 47);
			this.labelEvalDayText.Name = "labelEvalDayText";
			this.labelEvalDayText.Size = new System.Drawing.Size(45, 14);
			this.labelEvalDayText.TabIndex = 58;
			this.labelEvalDayText.Text = "기준일 0000/00/00 ~ 0000/00/00";
			// 
			// labelEvalDay
			// 
			this.labelEvalDay.BackColor = System.Drawing.Color.White;
			this.labelEvalDay.Location = new System.Drawing.Point(37, 47);
			this.labelEvalDay.Name = "labelEvalDay";
			this.labelEvalDay.Size = new System.Drawing.Size(163, 14);
			this.labelEvalDay.TabIndex = 59;
			this.labelEvalDay.Text = "0000/00/00 ~ 0000/00/00";
			this.labelEvalDay.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Gray;
			this.label3.Location = new System.Drawing.Point(12, 65);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(192, 1);
			this.label3.TabIndex = 6;
			// 
			// comboBoxMonth
			// 
			this.comboBoxMonth.BackColor = System.Drawing.Color.White;
			this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMonth.DropDownWidth = 38;
			this.comboBoxMonth.ForeColor = System.Drawing.Color.Black;
			this.comboBoxMonth.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
			this.comboBoxMonth.Location = new System.Drawing.Point(39, 19);
			this.comboBoxMonth.MaxDropDownItems = 12;
			this.comboBoxMonth.Name = "comboBoxMonth";
			this.comboBoxMonth.Size = new System.Drawing.Size(38, 20);
			this.comboBoxMonth.TabIndex = 10;
			this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
			// 
			// labelEvalGroupTitle
			// 
			this.labelEvalGroupTitle.BackColor = System.Drawing.Color.White;
			this.labelEvalGroupTitle.ForeColor = System.Drawing.Color.Black;
			this.labelEvalGroupTitle.Location = new System.Drawing.Point(10, 22);
			this.labelEvalGroupTitle.Name = "labelEvalGroupTitle";
			this.labelEvalGroupTitle.Size = new System.Drawing.Size(188, 16);
			this.labelEvalGroupTitle.TabIndex = 48;
			this.labelEvalGroupTitle.Text = "현황";
			// 
			// labelType
			// 
			this.labelType.BackColor = System.Drawing.Color.White;
			this.labelType.Location = new System.Drawing.Point(8, 74);
			this.labelType.Name = "labelType";
			this.labelType.Size = new System.Drawing.Size(58, 14);
			this.labelType.TabIndex = 3;
			this.labelType.Text = "평균 지출";
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Gray;
			this.label14.Location = new System.Drawing.Point(11, 112);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(192, 1);
			this.label14.TabIndex = 52;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(8, 164);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(63, 14);
			this.label4.TabIndex = 1;
			this.label4.Text = "평가분석";
			this.label4.Click += new System.EventHandler(this.label4_Click);
			// 
			// radioButtonBig
			// 
			this.radioButtonBig.BackColor = System.Drawing.Color.White;
			this.radioButtonBig.Location = new System.Drawing.Point(159, 120);
			this.radioButtonBig.Name = "radioButtonBig";
			this.radioButtonBig.Size = new System.Drawing.Size(47, 18);
			this.radioButtonBig.TabIndex = 51;
			this.radioButtonBig.Text = "늘림";
			// 
			// radioButtonSmall
			// 
			this.radioButtonSmall.BackColor = System.Drawing.Color.White;
			this.radioButtonSmall.Checked = true;
			this.radioButtonSmall.Location = new System.Drawing.Point(111, 120);
			this.radioButtonSmall.Name = "radioButtonSmall";
			this.radioButtonSmall.Size = new System.Drawing.Size(50, 18);
			this.radioButtonSmall.TabIndex = 50;
			this.radioButtonSmall.TabStop = true;
			this.radioButtonSmall.Text = "줄임";
			this.radioButtonSmall.CheckedChanged += new System.EventHandler(this.radioButtonSmall_CheckedChanged);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.White;
			this.label8.Location = new System.Drawing.Point(8, 122);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(100, 11);
			this.label8.TabIndex = 49;
			this.label8.Text = "평가합 순위 기준";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(8, 143);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(51, 16);
			this.label5.TabIndex = 2;
			this.label5.Text = "평가 합";
			// 
			// labelAverage
			// 
			this.labelAverage.BackColor = System.Drawing.Color.White;
			this.labelAverage.Location = new System.Drawing.Point(79, 74);
			this.labelAverage.Name = "labelAverage";
			this.labelAverage.Size = new System.Drawing.Size(121, 13);
			this.labelAverage.TabIndex = 9;
			this.labelAverage.Text = "00";
			this.labelAverage.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelFrequency
			// 
			this.labelFrequency.BackColor = System.Drawing.Color.White;
			this.labelFrequency.Location = new System.Drawing.Point(90, 90);
			this.labelFrequency.Name = "labelFrequency";
			this.labelFrequency.Size = new System.Drawing.Size(109, 11);
			this.labelFrequency.TabIndex = 8;
			this.labelFrequency.Text = "00";
			this.labelFrequency.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelEvalTotal
			// 
			this.labelEvalTotal.BackColor = System.Drawing.Color.White;
			this.labelEvalTotal.Location = new System.Drawing.Point(49, 142);
			this.labelEvalTotal.Name = "labelEvalTotal";
			this.labelEvalTotal.Size = new System.Drawing.Size(112, 16);
			this.labelEvalTotal.TabIndex = 7;
			this.labelEvalTotal.Text = "00";
			this.labelEvalTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(8, 94);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "평가 빈도";
			// 
			// labelAverageText
			// 
			this.labelAverageText.BackColor = System.Drawing.Color.White;
			this.labelAverageText.Location = new System.Drawing.Point(73, 163);
			this.labelAverageText.Name = "labelAverageText";
			this.labelAverageText.Size = new System.Drawing.Size(126, 14);
			this.labelAverageText.TabIndex = 4;
			this.labelAverageText.Text = "00";
			this.labelAverageText.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// checkBoxGraph
			// 
			this.checkBoxGraph.Checked = true;
			this.checkBoxGraph.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxGraph.Location = new System.Drawing.Point(14, 527);
			this.checkBoxGraph.Name = "checkBoxGraph";
			this.checkBoxGraph.Size = new System.Drawing.Size(147, 21);
			this.checkBoxGraph.TabIndex = 2;
			this.checkBoxGraph.Text = "일일 합계 현황 그래프";
			this.checkBoxGraph.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
			// 
			// dw_bankList
			// 
			this.dw_bankList.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.FixedSingle;
			this.dw_bankList.DataWindowObject = "dw_bankmoneylist";
			this.dw_bankList.LibraryList = "C:\\Program Files\\Contoso\\lanrerel\\yuritdw.pbl";
			this.dw_bankList.Location = new System.Drawing.Point(870, 20);
			this.dw_bankList.Name = "dw_bankList";
			this.dw_bankList.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_bankList.Size = new System.Drawing.Size(213, 170);
			this.dw_bankList.TabIndex = 57;
			this.dw_bankList.Text = "dataWindowControl1";
			this.dw_bankList.Visible = false;
			this.dw_bankList.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_bankList_RowFocusChanging);
			// 
			// panelStatus
			// 
			this.panelStatus.Controls.Add(this.labelTotal);
			this.panelStatus.Controls.Add(this.labelBudget);
			this.panelStatus.Controls.Add(this.labelBudgetOverflow);
			this.panelStatus.Controls.Add(this.labelGraphRed);
			this.panelStatus.Controls.Add(this.label7);
			this.panelStatus.Controls.Add(this.labelMonthTotal);
			this.panelStatus.Controls.Add(this.labelGraphBlue);
			this.panelStatus.Controls.Add(this.label10);
			this.panelStatus.Controls.Add(this.labelStatus);
			this.panelStatus.Controls.Add(this.labelStandard);
			this.panelStatus.Location = new System.Drawing.Point(7, 421);
			this.panelStatus.Name = "panelStatus";
			this.panelStatus.Size = new System.Drawing.Size(210, 95);
			this.panelStatus.TabIndex = 61;
			// 
			// imageList2
			// 
			this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList2.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// labelTreeDelete
			// 
			this.labelTreeDelete.BackColor = System.Drawing.Color.White;
			this.labelTreeDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelTreeDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelTreeDelete.Image")));
			this.labelTreeDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelTreeDelete.Location = new System.Drawing.Point(162, 393);
			this.labelTreeDelete.Name = "labelTreeDelete";
			this.labelTreeDelete.Size = new System.Drawing.Size(50, 16);
			this.labelTreeDelete.TabIndex = 64;
			this.labelTreeDelete.Text = "     삭제";
			this.labelTreeDelete.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.labelTreeDelete.Click += new System.EventHandler(this.labelTreeDelete_Click);
			// 
			// labelTreeModify
			// 
			this.labelTreeModify.BackColor = System.Drawing.Color.White;
			this.labelTreeModify.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelTreeModify.Image = ((System.Drawing.Image)(resources.GetObject("labelTreeModify.Image")));
			this.labelTreeModify.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelTreeModify.Location = new System.Drawing.Point(85, 393);
			this.labelTreeModify.Name = "labelTreeModify";
			this.labelTreeModify.Size = new System.Drawing.Size(74, 16);
			this.labelTreeModify.TabIndex = 63;
			this.labelTreeModify.Text = "     항목정정";
			this.labelTreeModify.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.labelTreeModify.Click += new System.EventHandler(this.label21_Click);
			// 
			// labelTreeAdd
			// 
			this.labelTreeAdd.BackColor = System.Drawing.Color.White;
			this.labelTreeAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelTreeAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelTreeAdd.Image")));
			this.labelTreeAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelTreeAdd.Location = new System.Drawing.Point(10, 393);
			this.labelTreeAdd.Name = "labelTreeAdd";
			this.labelTreeAdd.Size = new System.Drawing.Size(74, 16);
			this.labelTreeAdd.TabIndex = 62;
			this.labelTreeAdd.Text = "     항목추가";
			this.labelTreeAdd.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.labelTreeAdd.Click += new System.EventHandler(this.labelTreeAdd_Click);
			// 
			// panelEval
			// 
			this.panelEval.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEval.BackgroundImage")));
			this.panelEval.Controls.Add(this.labelEvalDayText);
			this.panelEval.Controls.Add(this.labelEvalDay);
			this.panelEval.Controls.Add(this.label5);
			this.panelEval.Controls.Add(this.labelEvalTotal);
			this.panelEval.Controls.Add(this.label22);
			this.panelEval.Controls.Add(this.comboBoxMonth);
			this.panelEval.Controls.Add(this.labelEvalGroupTitle);
			this.panelEval.Controls.Add(this.label3);
			this.panelEval.Controls.Add(this.labelType);
			this.panelEval.Controls.Add(this.label14);
			this.panelEval.Controls.Add(this.label4);
			this.panelEval.Controls.Add(this.label8);
			this.panelEval.Controls.Add(this.labelAverage);
			this.panelEval.Controls.Add(this.labelFrequency);
			this.panelEval.Controls.Add(this.label1);
			this.panelEval.Controls.Add(this.labelAverageText);
			this.panelEval.Controls.Add(this.radioButtonBig);
			this.panelEval.Controls.Add(this.radioButtonSmall);
			this.panelEval.Location = new System.Drawing.Point(869, 351);
			this.panelEval.Name = "panelEval";
			this.panelEval.Size = new System.Drawing.Size(215, 188);
			this.panelEval.TabIndex = 67;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(162, 143);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(42, 15);
			this.label22.TabIndex = 61;
			this.label22.Text = "포인트";
			// 
			// panelGraph
			// 
			this.panelGraph.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelGraph.BackgroundImage")));
			this.panelGraph.Controls.Add(this.labelGraphTitle);
			this.panelGraph.Controls.Add(this.radioButtonThisMonth);
			this.panelGraph.Controls.Add(this.radioButtonPreviousMonth);
			this.panelGraph.Controls.Add(this.dw_graph);
			this.panelGraph.Location = new System.Drawing.Point(221, 414);
			this.panelGraph.Name = "panelGraph";
			this.panelGraph.Size = new System.Drawing.Size(610, 136);
			this.panelGraph.TabIndex = 68;
			this.panelGraph.Visible = false;
			// 
			// uc_itemTree1
			// 
			this.uc_itemTree1.BackColor = System.Drawing.Color.White;
			this.uc_itemTree1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uc_itemTree1.BackgroundImage")));
			this.uc_itemTree1.Location = new System.Drawing.Point(886, 552);
			this.uc_itemTree1.Name = "uc_itemTree1";
			this.uc_itemTree1.Size = new System.Drawing.Size(277, 439);
			this.uc_itemTree1.TabIndex = 70;
			this.uc_itemTree1.Visible = false;
			this.uc_itemTree1.Load += new System.EventHandler(this.uc_itemTree1_Load_1);
			this.uc_itemTree1.VisibleChanged += new System.EventHandler(this.uc_itemTree2_VisibleChanged);
			this.uc_itemTree1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.uc_itemTree2_MouseMove);
			this.uc_itemTree1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.uc_itemTree2_MouseDown);
			// 
			// pictureBoxGuide2_2
			// 
			this.pictureBoxGuide2_2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxGuide2_2.Image")));
			this.pictureBoxGuide2_2.Location = new System.Drawing.Point(880, 150);
			this.pictureBoxGuide2_2.Name = "pictureBoxGuide2_2";
			this.pictureBoxGuide2_2.Size = new System.Drawing.Size(362, 131);
			this.pictureBoxGuide2_2.TabIndex = 76;
			this.pictureBoxGuide2_2.TabStop = false;
			this.pictureBoxGuide2_2.Visible = false;
			this.pictureBoxGuide2_2.Click += new System.EventHandler(this.pictureBoxGuide2_2_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// imageListGuide1
			// 
			this.imageListGuide1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListGuide1.ImageSize = new System.Drawing.Size(145, 193);
			this.imageListGuide1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListGuide1.ImageStream")));
			this.imageListGuide1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pictureBoxGuide1_2
			// 
			this.pictureBoxGuide1_2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxGuide1_2.Image")));
			this.pictureBoxGuide1_2.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.pictureBoxGuide1_2.Location = new System.Drawing.Point(910, 388);
			this.pictureBoxGuide1_2.Name = "pictureBoxGuide1_2";
			this.pictureBoxGuide1_2.Size = new System.Drawing.Size(419, 122);
			this.pictureBoxGuide1_2.TabIndex = 78;
			this.pictureBoxGuide1_2.Visible = false;
			// 
			// imageListGuide2
			// 
			this.imageListGuide2.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListGuide2.ImageSize = new System.Drawing.Size(100, 144);
			this.imageListGuide2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListGuide2.ImageStream")));
			this.imageListGuide2.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageListAuto
			// 
			this.imageListAuto.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListAuto.ImageSize = new System.Drawing.Size(137, 245);
			this.imageListAuto.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAuto.ImageStream")));
			this.imageListAuto.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// dw_client_mini
			// 
			this.dw_client_mini.DataWindowObject = "";
			this.dw_client_mini.LibraryList = "";
			this.dw_client_mini.Location = new System.Drawing.Point(863, 275);
			this.dw_client_mini.Name = "dw_client_mini";
			this.dw_client_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_client_mini.Size = new System.Drawing.Size(332, 221);
			this.dw_client_mini.TabIndex = 79;
			this.dw_client_mini.Text = "dataWindowControl1";
			this.dw_client_mini.Visible = false;
			this.dw_client_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_client_mini_DataWindowKeyDown);
			this.dw_client_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_client_mini_MouseUp);
			// 
			// pictureBoxBg
			// 
			this.pictureBoxBg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.BackgroundImage")));
			this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxBg.Name = "pictureBoxBg";
			this.pictureBoxBg.Size = new System.Drawing.Size(834, 555);
			this.pictureBoxBg.TabIndex = 80;
			this.pictureBoxBg.TabStop = false;
			// 
			// listView1
			// 
			this.listView1.ForeColor = System.Drawing.Color.Black;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listView1.HideSelection = false;
			this.listView1.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem("테스트 분류항목", 283)});
			this.listView1.LargeImageList = this.imageList2;
			this.listView1.Location = new System.Drawing.Point(336, 32);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(492, 75);
			this.listView1.SmallImageList = this.imageList1;
			this.listView1.StateImageList = this.imageList1;
			this.listView1.TabIndex = 27;
			this.listView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDown);
			this.listView1.ItemActivate += new System.EventHandler(this.listView1_ItemActivate);
			this.listView1.Enter += new System.EventHandler(this.listView1_Enter);
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(738, 5);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(45, 25);
			this.labelSave.TabIndex = 61;
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.pictureBoxSave_Click);
			// 
			// labelAdd
			// 
			this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
			this.labelAdd.Location = new System.Drawing.Point(636, 5);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(102, 25);
			this.labelAdd.TabIndex = 86;
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.pictureBoxAdd_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(783, 5);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(46, 25);
			this.labelDelete.TabIndex = 87;
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.pictureBoxDelete_Click);
			// 
			// labelSetUp
			// 
			this.labelSetUp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSetUp.Image = ((System.Drawing.Image)(resources.GetObject("labelSetUp.Image")));
			this.labelSetUp.Location = new System.Drawing.Point(572, 5);
			this.labelSetUp.Name = "labelSetUp";
			this.labelSetUp.Size = new System.Drawing.Size(64, 25);
			this.labelSetUp.TabIndex = 88;
			this.labelSetUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSetUp.Click += new System.EventHandler(this.pictureBoxManage_Click);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label6.Image = ((System.Drawing.Image)(resources.GetObject("label6.Image")));
			this.label6.Location = new System.Drawing.Point(222, 32);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(115, 38);
			this.label6.TabIndex = 62;
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.Location = new System.Drawing.Point(144, 5);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(428, 25);
			this.label2.TabIndex = 156;
			// 
			// uc_treeInput
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.pictureBoxListViewSmall);
			this.Controls.Add(this.labelSetUp);
			this.Controls.Add(this.labelDelete);
			this.Controls.Add(this.labelAdd);
			this.Controls.Add(this.labelSave);
			this.Controls.Add(this.labelNotice);
			this.Controls.Add(this.labelNoteSelected);
			this.Controls.Add(this.labelBankSelected);
			this.Controls.Add(this.labelCardSelected);
			this.Controls.Add(this.pictureBoxListViewLarge);
			this.Controls.Add(this.pictureBoxListViewList);
			this.Controls.Add(this.panelEval);
			this.Controls.Add(this.labelTreeDelete);
			this.Controls.Add(this.labelTreeModify);
			this.Controls.Add(this.labelTreeAdd);
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.pictureBoxGuide2_2);
			this.Controls.Add(this.pictureBoxGuide1_2);
			this.Controls.Add(this.dw_client_mini);
			this.Controls.Add(this.pictureBoxTreeUp);
			this.Controls.Add(this.pictureBoxTreeDown);
			this.Controls.Add(this.uc_itemTree1);
			this.Controls.Add(this.labelSubNotice);
			this.Controls.Add(this.checkBoxGraph);
			this.Controls.Add(this.panelStatus);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.panelGraph);
			this.Controls.Add(this.dw_bankList);
			this.Controls.Add(this.pictureBoxBg);
			this.Name = "uc_treeInput";
			this.Size = new System.Drawing.Size(1037, 570);
			this.VisibleChanged += new System.EventHandler(this.uc_treeInput_VisibleChanged);
			this.Load += new System.EventHandler(this.uc_treeInput_Load);
			this.Enter += new System.EventHandler(this.uc_treeInput_Enter);
			this.Leave += new System.EventHandler(this.uc_treeInput_Leave);
			this.panelStatus.ResumeLayout(false);
			this.panelEval.ResumeLayout(false);
			this.panelGraph.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
