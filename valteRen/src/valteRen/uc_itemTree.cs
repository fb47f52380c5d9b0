/*
 * Lets the user pick a category from a hierarchy stored in treeTable of an Access database, and
 * edit that hierarchy through a context menu. A category can be picked by browsing a lazily loaded
 * tree, by clicking a favorites list, or by typing a name. Tree nodes carry no IDs: whenever an ID
 * is needed, getSelectedNodeID walks the selected node's FullPath, matching each segment's
 * treeName under the previous segment's treeParent. A pick ends by setting il_selectedNode,
 * ib_applied and ii_selectChk and hiding the control, and callers read them through
 * getSelectedNode, getApplied and getSelecetedNodeName. Most database methods open the shared
 * oleDbConnection1 and close it before returning, so callers resolve IDs before opening it
 * themselves.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.Data.OleDb;

namespace valteRen
{
	/// <summary>
	/// uc_itemTree에 대한 요약 설명입니다.
	/// </summary>
	public class uc_itemTree : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem4;
		/// <summary>
		/// Shared by most queries below; each method must find it closed and close it again,
		/// because OleDbConnection.Open throws on a connection that is already open.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Replaced by a new command for each query and disposed after it.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.PictureBox pictureBoxListViewList;
		private System.Windows.Forms.PictureBox pictureBoxListViewSmall;
		private System.Windows.Forms.PictureBox pictureBoxListViewLarge;
		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Source of the last pick: 0 is the tree, 1 the favorites list, 2 the typed name;
		/// getSelecetedNodeName reads the text from that source.
		/// </summary>
		int ii_selectChk;
		bool ib_clicked;
		/// <summary>
		/// Set by a right-click so that the AfterSelect it causes only selects the node and does
		/// not auto-apply a leaf.
		/// </summary>
		bool ib_menuClicked;
		/// <summary>
		/// True only after a pick is confirmed; cancelling clears it.
		/// </summary>
		bool ib_applied;
		private System.Windows.Forms.MenuItem menuItemFavorite;
		string is_selectedItem = "";
		/// <summary>
		/// treeID of the current pick; 0 means the fixed root or nothing picked, and
		/// labelApply_Click refuses any value below 1.
		/// </summary>
		long il_selectedNode;
		private System.Windows.Forms.Label labelApply;
		private System.Windows.Forms.Label labelCancel;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ImageList imageList2;
		string is_treeType = "";
		string is_storageLocation = "";
		/// <summary>
		/// Lets treeSelect load the top level at most once, until resetTree clears it.
		/// </summary>
		bool ib_isExpanded = false;
		/// <summary>
		/// When true, applying while the tree has focus requires a node with no descendants.
		/// </summary>
		bool ib_nodeChk = false;
		private System.Windows.Forms.TextBox textBoxTreeName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		
		/// <summary>
		/// 생성자
		/// </summary>
		public uc_itemTree()
		{
			// 런타임에 필요한 디자이너 지원.
			InitializeComponent();

			// 데이터베이스 접속을 위한 connection string 생성
			string strStart = Application.StartupPath;

			// Replaces the designer's fixed path so that the database file is read from the
			// application's startup folder.
			oleDbConnection1.ConnectionString =
				"Jet OLEDB:Global Partial Bulk Ops=2;"
				+ "Jet OLEDB:Registry Path=;"
				+ "Jet OLEDB:Database Locking Mode=1;"
				+ "Data Source=\"" + strStart + "\\lanrerelData.mdb\";"	// 접속하려는 mdb의 위치
				+ "Mode=Share Deny None;"
				+ "Jet OLEDB:Engine Type=5;"
				+ "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
				+ "Jet OLEDB:System database=;"
				+ "Jet OLEDB:SFP=False;"
				+ "persist security info=False;"
				+ "Extended Properties=;"
				+ "Jet OLEDB:Compact Without Replica Repair=False;"
				+ "Jet OLEDB:Encrypt Database=False;"
				+ "Jet OLEDB:Create System Database=False;"
				+ "Jet OLEDB:Don't Copy Locale on Compact=False;"
				+ "User ID=Admin;"
				+ "Jet OLEDB:Global Bulk Transactions=1"
			;

		}

		/// <summary> 
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region 컴포넌트 디자이너에서 생성한 코드입니다.
		/// <summary> 
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_itemTree));
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItemFavorite = new System.Windows.Forms.MenuItem();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.listView1 = new System.Windows.Forms.ListView();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.pictureBoxListViewList = new System.Windows.Forms.PictureBox();
			this.pictureBoxListViewSmall = new System.Windows.Forms.PictureBox();
			this.pictureBoxListViewLarge = new System.Windows.Forms.PictureBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.labelApply = new System.Windows.Forms.Label();
			this.labelCancel = new System.Windows.Forms.Label();
			this.textBoxTreeName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem1,
																						 this.menuItem6,
																						 this.menuItem2,
																						 this.menuItem4,
																						 this.menuItem5,
																						 this.menuItemFavorite});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "추가하기";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.Text = "-";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "속성 바꾸기";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 3;
			this.menuItem4.Text = "삭제하기";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 4;
			this.menuItem5.Text = "-";
			// 
			// menuItemFavorite
			// 
			this.menuItemFavorite.Index = 5;
			this.menuItemFavorite.Text = "자주 사용하는 항목 설정";
			this.menuItemFavorite.Click += new System.EventHandler(this.menuItemFavorite_Click);
			// 
			// oleDbConnection1
			// 
			this.oleDbConnection1.ConnectionString = @"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=""C:\Program Files\Example Vendor\lanrerel\lanrerelData.mdb"";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			// 
			// treeView1
			// 
			this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeView1.ContextMenu = this.contextMenu1;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.ItemHeight = 16;
			this.treeView1.Location = new System.Drawing.Point(14, 26);
			this.treeView1.Name = "treeView1";
			this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																				  new System.Windows.Forms.TreeNode("유리트 가계부")});
			this.treeView1.SelectedImageIndex = 4;
			this.treeView1.Size = new System.Drawing.Size(240, 365);
			this.treeView1.TabIndex = 1;
			this.toolTip1.SetToolTip(this.treeView1, "자주 사용하는 항목은 [가계부 수동 분류] 에서 관리합니다");
			this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
			this.treeView1.Click += new System.EventHandler(this.treeView1_Click);
			this.treeView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseUp);
			this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
			this.treeView1.Enter += new System.EventHandler(this.treeView1_Enter);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// listView1
			// 
			this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listView1.LargeImageList = this.imageList2;
			this.listView1.Location = new System.Drawing.Point(278, 62);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(227, 333);
			this.listView1.SmallImageList = this.imageList1;
			this.listView1.TabIndex = 2;
			this.listView1.Click += new System.EventHandler(this.listView1_Click);
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			this.listView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseUp);
			this.listView1.Enter += new System.EventHandler(this.listView1_Enter);
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			// 
			// imageList2
			// 
			this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList2.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pictureBoxListViewList
			// 
			this.pictureBoxListViewList.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxListViewList.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxListViewList.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxListViewList.Image")));
			this.pictureBoxListViewList.Location = new System.Drawing.Point(492, 30);
			this.pictureBoxListViewList.Name = "pictureBoxListViewList";
			this.pictureBoxListViewList.Size = new System.Drawing.Size(17, 17);
			this.pictureBoxListViewList.TabIndex = 6;
			this.pictureBoxListViewList.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxListViewList, "자주 사용하는 항목을 리스트 방식으로 정렬합니다.");
			this.pictureBoxListViewList.Click += new System.EventHandler(this.pictureBoxListViewList_Click);
			// 
			// pictureBoxListViewSmall
			// 
			this.pictureBoxListViewSmall.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxListViewSmall.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxListViewSmall.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxListViewSmall.Image")));
			this.pictureBoxListViewSmall.Location = new System.Drawing.Point(468, 30);
			this.pictureBoxListViewSmall.Name = "pictureBoxListViewSmall";
			this.pictureBoxListViewSmall.Size = new System.Drawing.Size(17, 17);
			this.pictureBoxListViewSmall.TabIndex = 7;
			this.pictureBoxListViewSmall.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxListViewSmall, "자주 사용하는 항목을 작은 아이콘 방식으로 정렬합니다.");
			this.pictureBoxListViewSmall.Click += new System.EventHandler(this.pictureBoxListViewSmall_Click);
			// 
			// pictureBoxListViewLarge
			// 
			this.pictureBoxListViewLarge.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxListViewLarge.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxListViewLarge.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxListViewLarge.Image")));
			this.pictureBoxListViewLarge.Location = new System.Drawing.Point(446, 30);
			this.pictureBoxListViewLarge.Name = "pictureBoxListViewLarge";
			this.pictureBoxListViewLarge.Size = new System.Drawing.Size(17, 17);
			this.pictureBoxListViewLarge.TabIndex = 8;
			this.pictureBoxListViewLarge.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxListViewLarge, "자주 사용하는 항목을 큰 아이콘 방식으로 정렬합니다.");
			this.pictureBoxListViewLarge.Click += new System.EventHandler(this.pictureBoxListViewLarge_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 10;
			this.toolTip1.ReshowDelay = 100;
			// 
			// labelApply
			// 
			this.labelApply.BackColor = System.Drawing.Color.Transparent;
			this.labelApply.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelApply.Location = new System.Drawing.Point(409, 463);
			this.labelApply.Name = "labelApply";
			this.labelApply.Size = new System.Drawing.Size(69, 23);
			this.labelApply.TabIndex = 12;
			this.labelApply.Text = "적용";
			this.labelApply.Visible = false;
			this.labelApply.Click += new System.EventHandler(this.labelApply_Click);
			// 
			// labelCancel
			// 
			this.labelCancel.BackColor = System.Drawing.Color.Transparent;
			this.labelCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCancel.Image = ((System.Drawing.Image)(resources.GetObject("labelCancel.Image")));
			this.labelCancel.Location = new System.Drawing.Point(456, 407);
			this.labelCancel.Name = "labelCancel";
			this.labelCancel.Size = new System.Drawing.Size(50, 20);
			this.labelCancel.TabIndex = 13;
			this.labelCancel.Text = "취 소";
			this.labelCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelCancel.Click += new System.EventHandler(this.labelCancel_Click);
			// 
			// textBoxTreeName
			// 
			this.textBoxTreeName.Location = new System.Drawing.Point(295, 405);
			this.textBoxTreeName.Name = "textBoxTreeName";
			this.textBoxTreeName.Size = new System.Drawing.Size(168, 21);
			this.textBoxTreeName.TabIndex = 0;
			this.textBoxTreeName.Text = "";
			this.textBoxTreeName.Visible = false;
			this.textBoxTreeName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxTreeName_KeyUp);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(225, 408);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(69, 13);
			this.label1.TabIndex = 15;
			this.label1.Text = "직접 입력 :";
			this.label1.Visible = false;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label2.Location = new System.Drawing.Point(10, 413);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(363, 17);
			this.label2.TabIndex = 16;
			this.label2.Text = "분류 항목 관리는 [설정] -> [분류 항목 관리] 에서 가능합니다.";
			// 
			// uc_itemTree
			// 
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxTreeName);
			this.Controls.Add(this.labelCancel);
			this.Controls.Add(this.labelApply);
			this.Controls.Add(this.pictureBoxListViewLarge);
			this.Controls.Add(this.pictureBoxListViewSmall);
			this.Controls.Add(this.pictureBoxListViewList);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.treeView1);
			this.Name = "uc_itemTree";
			this.Size = new System.Drawing.Size(523, 441);
			this.Load += new System.EventHandler(this.uc_itemTree_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region 메소드
		private void pictureBoxListViewLarge_Click(object sender, System.EventArgs e)
		{
			// 자주 사용하는 항목을 큰 아이콘 방식으로 출력하도록 한다
			listView1.View = View.LargeIcon;
		}

		/// <summary>
		/// Turns the leaf-only rule in labelApply_Click on or off.
		/// </summary>
		public void setNoteChk(bool ab_chk)
		{
			ib_nodeChk = ab_chk;
		}

		private void pictureBoxListViewSmall_Click(object sender, System.EventArgs e)
		{
			// 자주 사용하는 항목을 작은 아이콘 방식으로 출력하도록 한다
			listView1.View = View.SmallIcon;
			
		}

		private void pictureBoxListViewList_Click(object sender, System.EventArgs e)
		{
			// 자주 사용하는 항목을 리스트로 출력하도록 한다
			listView1.View = View.List;
		}
		/// <summary>
		/// Runs for real selections and, with e null, from treeView1_Enter; only real selections
		/// may auto-apply.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Under Mono, Select() raises Enter again even when the tree is already the active control, and Enter comes back here.
			if (ActiveControl != treeView1) treeView1.Select();
			// Loads the top level on first use and stores the node's ID in il_selectedNode.
			treeSelect();
			
			// Expanding raises BeforeExpand, which loads this node's children from the database
			// and refreshes the favorites list.
			treeView1.SelectedNode.Expand();

			// The fixed root resolves to 0, so its text is never recorded as a pick.
			if (getSelectedNodeID() != 0)
			{
				is_selectedItem = treeView1.SelectedNode.Text;
			}
			// The Enter path passes null and stops here, so focusing the tree never applies a
			// pick.
			if (e == null) return;

			// A leaf chosen by a normal click applies at once. A node with children holds at least
			// one child node, a placeholder or a real one, so it never auto-applies.
			if (ib_menuClicked == false && 
				e.Action != TreeViewAction.Expand && 
				treeView1.SelectedNode.Nodes.Count == 0)
			{
				labelApply_Click(sender, e);
			}
			// Cleared so that only the one selection caused by the right-click is exempt.
			ib_menuClicked = false;

		}

		private void button2_Click(object sender, System.EventArgs e)
		{
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
		}

		public bool getApplied()
		{
			return ib_applied;
		}

		/// <summary>
		/// Selects the expanding node first, because treeExpand and getSelectedNodeID only work on
		/// SelectedNode.
		/// </summary>
		private void treeView1_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			treeView1.BeginUpdate();
			treeView1.SelectedNode = e.Node;
			// With false, a node that is already expanded keeps its children instead of reloading
			// them.
			treeExpand(false);
			treeView1.EndUpdate();
			
			loadListView();
			
		}

		private void treeView1_Enter(object sender, System.EventArgs e)
		{
			treeView1_AfterSelect(sender, null);
		}

		/// <summary>
		/// A press resets the pick source to the tree; a right-click also prepares the context menu
		/// for the node under the cursor.
		/// </summary>
		private void treeView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ii_selectChk = 0;
			ib_clicked = true;

			if (e.Button == MouseButtons.Right)
			{
				
				// A right-click on empty space leaves the selection and menu state untouched.
				if (treeView1.GetNodeAt(e.X, e.Y) == null)	return;
				ib_menuClicked = true;

				treeView1.BeginUpdate();
				treeView1.SelectedNode = treeView1.GetNodeAt(e.X, e.Y);
				treeView1.EndUpdate();

				string strSQL;
				long ll_nodeID = getSelectedNodeID();

				string strStart = Application.StartupPath;
				// A separate connection to the same file, so oleDbConnection1 is not used here.
				OleDbConnection ad_connection = new OleDbConnection();

				ad_connection.ConnectionString =
					"Jet OLEDB:Global Partial Bulk Ops=2;"
					+ "Jet OLEDB:Registry Path=;"
					+ "Jet OLEDB:Database Locking Mode=1;"
					+ "Data Source=\"" + strStart + "\\lanrerelData.mdb\";"	// 접속하려는 mdb의 위치
					+ "Mode=Share Deny None;"
					+ "Jet OLEDB:Engine Type=5;"
					+ "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
					+ "Jet OLEDB:System database=;"
					+ "Jet OLEDB:SFP=False;"
					+ "persist security info=False;"
					+ "Extended Properties=;"
					+ "Jet OLEDB:Compact Without Replica Repair=False;"
					+ "Jet OLEDB:Encrypt Database=False;"
					+ "Jet OLEDB:Create System Database=False;"
					+ "Jet OLEDB:Don't Copy Locale on Compact=False;"
					+ "User ID=Admin;"
					+ "Jet OLEDB:Global Bulk Transactions=1"
				;

				// DB Open
				ad_connection.Open();

				
				strSQL = " select ";
				strSQL += "		treeFavorite ";
				strSQL += "	from ";
				strSQL += "		treeTable ";
				strSQL += "	where ";
				strSQL += "		treeID = " + ll_nodeID.ToString();
				
				oleDbCommand1 = new OleDbCommand(strSQL, ad_connection);

				// A missing row gives null and a non-string value fails the 'as' cast; both leave
				// the item unchecked. The checkmark is what menuItemFavorite_Click later toggles.
				if ((oleDbCommand1.ExecuteScalar() as string) == "Y")
				{
					menuItemFavorite.Checked = true;
				}
				else
				{
					menuItemFavorite.Checked = false;
				}
				oleDbCommand1.Dispose();
				ad_connection.Close();

			}
		}
		/// <summary>
		/// Ensures the top level is loaded, then refreshes il_selectedNode from the current
		/// selection.
		/// </summary>
		private void treeSelect()
		{
			treeView1.BeginUpdate();
			
			if (ib_isExpanded == false)		// 아직 expand 안했으면
			{	
				ib_isExpanded = true;
				expandRootNode();
			}

			long ll_nodeID = getSelectedNodeID();
			
			il_selectedNode = ll_nodeID;

			treeView1.EndUpdate();
		}

		/// <summary>
		/// Appends every row with treeParent 0 under the fixed root node, in treeOrder order. Rows
		/// with treeChild above 0 get a dummy child so that the tree draws an expand glyph.
		/// </summary>
		private void expandRootNode()
		{
			string strSQL;
			System.Windows.Forms.TreeNode myTreeNode;
			int li_cnt = 0;
		
			strSQL = " select ";
			strSQL += "		treeName, treeIcon, treeChild ";
			strSQL += "	from ";
			strSQL += "		treeTable ";
			strSQL += " where ";
			strSQL += "		treeParent = 0";
			strSQL += "	order by ";
			strSQL += "		treeOrder asc ";

			// DB Open
			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);
			OleDbDataReader myReader = oleDbCommand1.ExecuteReader();

			treeView1.BeginUpdate();

			while (myReader.Read())
			{
				if (myReader.GetInt32(2) > 0){
					myTreeNode = new TreeNode(myReader.GetString(0), myReader.GetInt32(1), myReader.GetInt32(1));
					myTreeNode.Nodes.Add("add" + li_cnt.ToString());

				} else {
					myTreeNode = new TreeNode(myReader.GetString(0), myReader.GetInt32(1), myReader.GetInt32(1));
				}
				treeView1.Nodes[0].Nodes.Add(myTreeNode);
				li_cnt++;
			}
			myReader.Close();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();
			
			treeView1.Nodes[0].Expand();
			treeView1.EndUpdate();

		}

		/// <summary>
		/// Resolves the selected node's treeID from its FullPath. For Root\Food\Snacks: if no
		/// top-level row is named Root, parent stays 0; Food under 0 gives, say, 5; Snacks under 5
		/// gives, say, 12, which is returned. A segment with no matching row keeps the previous ID,
		/// and when several rows match, the last row read wins.
		/// </summary>
		private long getSelectedNodeID()
		{
			string strNodeName, strSQL;
			int cur=0, last=0, parent=0;

			// DB Open
			oleDbConnection1.Open();
			do{
				// Searches from the start of the next segment; when no separator remains, cur
				// jumps to the path end so the last segment is taken.
				cur = treeView1.SelectedNode.FullPath.IndexOf("\\", cur);
				if (cur < 0){
					cur = treeView1.SelectedNode.FullPath.Length;
				}
				strNodeName = treeView1.SelectedNode.FullPath.Substring(last, cur - last);
				cur++;
				last = cur;

				strSQL = " select ";
				strSQL += "		treeID ";
				strSQL += " from ";
				strSQL += "		treeTable ";
				strSQL += "	where ";
				strSQL += "		treeParent = " + parent.ToString();
				// The name is bound as a parameter, so quotes in node text do not alter the query.
				strSQL += "		and treeName = ?";
                
				oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);
				oleDbCommand1.Parameters.AddWithValue("@treeName", strNodeName);
				OleDbDataReader myReader = oleDbCommand1.ExecuteReader();
		
				while (myReader.Read())
				{
					
					parent = myReader.GetInt32(0);

				}
				myReader.Close();
				oleDbCommand1.Dispose();

			}while (cur < treeView1.SelectedNode.FullPath.Length);

			oleDbConnection1.Close();

			return parent;
		}

		/// <summary>
		/// Rebuilds the selected node's children from rows whose treeParent is its ID. It returns
		/// without reloading when the node is already expanded and ab_expand is false, which is how
		/// BeforeExpand calls it.
		/// </summary>
		private void treeExpand(bool ab_expand)
		{
			if (treeView1.SelectedNode.IsExpanded && ab_expand == false){
				return;
			}
			
			long ll_nodeID;
			string strSQL, s;
			System.Windows.Forms.TreeNode myTreeNode;
			double value;

			// Resolved before Open, because getSelectedNodeID opens and closes oleDbConnection1
			// itself.
			ll_nodeID = getSelectedNodeID();
		
			value = 0;

			strSQL = " select ";
			strSQL += "		treeName, treeIcon, treeChild, treeID ";
			strSQL += "	from ";
			strSQL += "		treeTable ";
			strSQL += " where ";
			strSQL += "		treeParent = " + ll_nodeID.ToString();
			strSQL += "	order by ";
			strSQL += "		treeOrder asc ";

			// DB Open
			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);
			
			OleDbDataReader myReader = oleDbCommand1.ExecuteReader();

			treeView1.BeginUpdate();
			// Removes the placeholder added by expandRootNode or an earlier treeExpand, along with
			// any stale children.
			treeView1.SelectedNode.Nodes.Clear();

			while (myReader.Read())
			{
				s = System.Convert.ToInt64(value.ToString()).ToString("n");
				int i = s.Length;
				s = s.Trim();
				
				
				myTreeNode = new TreeNode(myReader.GetString(0), myReader.GetInt32(1), myReader.GetInt32(1));
				if (myReader.GetInt32(2) > 0){
					// A placeholder only, discarded by the Clear above when this node is expanded.
					myTreeNode.Nodes.Add("add~" + myReader.GetString(0));
				}
				treeView1.SelectedNode.Nodes.Add(myTreeNode);
			}
			treeView1.EndUpdate();

			myReader.Close();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();
			
		}

		private void uc_itemTree_Load(object sender, System.EventArgs e)
		{
			expandRootNode();         
		}

		/// <summary>
		/// Rebuilds the tree from scratch. The re-added root text must equal the designer's,
		/// because reexpandTree compares against it.
		/// </summary>
		public void resetTree()
		{
			treeView1.Nodes.Clear();
			ib_isExpanded = false;

			il_selectedNode = 0;
			treeView1.Nodes.Add("유리트 가계부");

			expandRootNode();
		}

		/// <summary>
		/// Entering the list re-reads its current selection as the pick.
		/// </summary>
		private void listView1_Enter(object sender, System.EventArgs e)
		{
			listView1_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// Favorites are looked up by name alone, which is why duplicate favorite names are refused
		/// elsewhere. If the name matches no favorite, il_selectedNode keeps its old value, and if
		/// several match, the last row read wins.
		/// </summary>
		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listView1.SelectedItems.Count < 1) return;

			is_selectedItem = listView1.SelectedItems[0].Text;

			oleDbConnection1.Open();

			string strSQL = " select ";
			strSQL += "		treeID ";
			strSQL += "	from ";
			strSQL += "		treeTable ";
			strSQL += "	where ";
			strSQL += "		treeFavorite = 'Y'";
			strSQL += "		and treeName = ?";

			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@treeName", listView1.SelectedItems[0].Text);
			
			OleDbDataReader myReader = oleDbCommand1.ExecuteReader();

			while (myReader.Read())
			{
				il_selectedNode = myReader.GetInt32(0);
			}
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

		}
		/// <summary>
		/// Ends the pick as a cancel, leaving ib_applied false.
		/// </summary>
		public void notSelect()
		{
			labelCancel_Click(this, null);
		}

		/// <summary>
		/// Collapse clears IsExpanded, so the following Expand makes treeExpand reload the children
		/// instead of returning early.
		/// </summary>
		public void reexpandTree()
		{
			if (treeView1.SelectedNode.Text != "유리트 가계부"){
				treeView1.SelectedNode.Collapse();
				treeView1.SelectedNode.Expand();
			}
			
		}

		/// <summary>
		/// Adds a child under the selected node, both in the tree and as a new treeTable row, then
		/// increments the parent's treeChild.
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			if (treeView1.SelectedNode == null)
			{
				MessageBox.Show("추가할 상위 노드를 우선 선택하십시오.", "알림");
				return;
			}
			
			if (treeView1.SelectedNode.IsSelected == false) 
			{
				MessageBox.Show("추가할 상위 노드를 우선 선택하십시오.", "알림");
				return;

			}
			
			// The selected node becomes the parent; 0 means the new row is top-level.
			long ll_parent = getSelectedNodeID();

			oleDbConnection1.Open();
			string strSQL;
			string treeType;
			mideNix.FormTreeViewSetName f = new mideNix.FormTreeViewSetName("C");

			// Presets the dialog with the parent row's treeType only when a nonzero pick exists.
			if (il_selectedNode != 0) {
				strSQL = "	select ";
				strSQL += "		treeType ";
				strSQL += "	from ";
				strSQL += "		treeTable ";
				strSQL += " where ";
				strSQL += "		treeID = " + ll_parent.ToString();
				
				oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);
				
				treeType = oleDbCommand1.ExecuteScalar().ToString();

				f.setType(treeType);

				oleDbCommand1.Dispose();
			}


			f.ShowDialog();
			
			if (f.checkModified() == false) {
				oleDbConnection1.Close();
				return;
			}

			// A backslash is the tree's path separator, so it would split the name into two
			// segments in getSelectedNodeID.
			if (f.getName().IndexOf("\\") > -1) {
				MessageBox.Show("항목명에 \\ 문자를 입력할 수 없습니다.", "알림");
				oleDbConnection1.Close();
				return;
			}

			TreeNode mySelectedNode = new TreeNode();
			mySelectedNode = treeView1.SelectedNode;
			
			System.Windows.Forms.TreeNode myTreeNode = new TreeNode(f.getName(), f.getIndex(), f.getIndex());
			mySelectedNode.Nodes.Add(myTreeNode);

			string ls_path;

			// A top-level row gets "0"; any other gets the parent's path plus "_" and the parent
			// ID, so under parent 12 with path "0_5" the new row gets "0_5_12".
			if (ll_parent == 0) {
				ls_path = "0";
			} else {
				strSQL = " select ";
				strSQL += "		treePath ";
				strSQL += "	from ";
				strSQL += "		treeTable ";
				strSQL += "	where ";
				strSQL += "		treeID = " + ll_parent.ToString();
				
				oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);
				
				ls_path = (string)oleDbCommand1.ExecuteScalar();
				ls_path = ls_path + "_" + ll_parent.ToString();

				oleDbCommand1.Dispose();
			}
			
			// DB Open
			strSQL = " insert ";
			strSQL += " into treeTable ";
			strSQL += "		(treeName, treeMemo, treeIcon, treeType, treeParent, treePath) ";
			strSQL += " values ";
			strSQL += "		(?, ?";
			strSQL += "		 ," + f.getIndex().ToString() + ", ?";
			strSQL += "		 ," + ll_parent.ToString() + ", ?)";
			
			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@treeName", f.getName());
			oleDbCommand1.Parameters.AddWithValue("@treeMemo", f.getMemo());
			oleDbCommand1.Parameters.AddWithValue("@treeType", f.getTreeType());
			oleDbCommand1.Parameters.AddWithValue("@treePath", ls_path);
			oleDbCommand1.ExecuteNonQuery();

			// 상위 노드 자식수 추가
			strSQL = " update ";
			strSQL += "		treeTable ";
			strSQL += "	set ";
			strSQL += "		treeChild = treeChild + 1";
			strSQL += " where ";
			strSQL += "		treeID = " + ll_parent.ToString();

			oleDbCommand1.Dispose();
			
			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			// Re-resolves the selection so that il_selectedNode matches the tree after the change.
			treeSelect();
		}

		/// <summary>
		/// Edits the selected node's name, type, memo and icon. originName receives treeMemo; the
		/// name the dialog shows is the node's text.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			string strSQL;
			string originName="", originType="";
			int originIcon=0;
			long ll_node = 0;
			mideNix.FormTreeViewSetName f = new mideNix.FormTreeViewSetName(is_storageLocation);

			ll_node = getSelectedNodeID();

			oleDbConnection1.Open();

			strSQL = " select ";
			strSQL += "		treeMemo, treeType, treeIcon ";
			strSQL += "	from ";
			strSQL += "		treeTable ";
			strSQL += " where ";
			strSQL += "		treeId = " + ll_node.ToString();

			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);
			OleDbDataReader myReader = oleDbCommand1.ExecuteReader();

			while (myReader.Read())
			{
				originName = myReader.GetString(0);
				originType = myReader.GetString(1);
				originIcon = myReader.GetInt32(2);
			}
			myReader.Close();
			oleDbCommand1.Dispose();

			f.setItem(treeView1.SelectedNode.Text, originName, originType, originIcon);
			
			f.ShowDialog();
			
			if (f.checkModified() == false) {
				oleDbConnection1.Close();
				return;
			}

			// A renamed node must not share its name with another favorite, because favorites are
			// matched by name.
			strSQL = "	select ";
			strSQL += "		count (treeID) ";
			strSQL += "	from ";
			strSQL += "		treeTable ";
			strSQL += "	where ";
			strSQL += "		treeFavorite = 'Y' ";
			strSQL += "		and treeName = ?";
			strSQL += "		and treeID <> " + ll_node.ToString();
			
			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@treeName", f.getName());

			myReader = oleDbCommand1.ExecuteReader();

			while (myReader.Read())
			{
				if (myReader.GetInt32(0) > 0) {
					MessageBox.Show("변경하려는 이름이 자주 사용하는 항목에 설정된 다른 항목과 이름이 중복됩니다.\r\n\r\n다른 이름으로 설정해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					myReader.Close();
					oleDbCommand1.Dispose();
					oleDbConnection1.Close();
					return;
				}
			}
			myReader.Close();
			oleDbCommand1.Dispose();

			// The tree node is updated before the row, and both take the dialog's values.
			treeView1.SelectedNode.Text = f.getName();
			treeView1.SelectedNode.ImageIndex = f.getIndex();
			strSQL = " update ";
			strSQL += "		treeTable ";
			strSQL += "	set ";
			strSQL += "		treeName = ?,";
			strSQL += "		treeType = ?,";
			strSQL += "		treeMemo = ?,";
			strSQL += "		treeIcon = " + f.getIndex();
			strSQL += " where ";
			strSQL += "		treeID = " + ll_node.ToString();
			
			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@treeName", f.getName());
			oleDbCommand1.Parameters.AddWithValue("@treeType", f.getTreeType());
			oleDbCommand1.Parameters.AddWithValue("@treeMemo", f.getMemo());
			oleDbCommand1.ExecuteScalar();
			
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();
			treeSelect();
		}

		/// <summary>
		/// Deletes a leaf node together with its noteDetail rows, then decrements its parent's
		/// treeChild.
		/// </summary>
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			string strSQL;
			long ll_node = 0;
			long ll_parent = 0;
			
			ll_node = getSelectedNodeID();
			// ID 0 is the fixed root node.
			if (ll_node == 0)
			{
				MessageBox.Show("해당 항목은 삭제할 수 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// An unexpanded node with children still holds its placeholder, so it is blocked too.
			if (treeView1.SelectedNode.Nodes.Count > 0)
			{
				MessageBox.Show("삭제 하려는 항목에 하위 항목이 존재합니다.\r\n\r\n하위 항목을 우선 삭제하십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			oleDbConnection1.Open();

			// noteDetail 에 해당 노드가 있는 자료를 확인한다
			strSQL = " select ";
			strSQL += "		count (noteValue) ";
			strSQL += "	from ";
			strSQL += "		noteDetail ";
			strSQL += "	where ";
			strSQL += "		nodeID = " + ll_node.ToString();
			
			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);

			// Asks only when noteDetail rows exist; answering No aborts before anything is
			// deleted.
			if ((int)oleDbCommand1.ExecuteScalar() > 0 &&
				MessageBox.Show(	"삭제 하려는 항목에 가계부 입력 자료들이 존재합니다.\r\n" +
				"항목과 함께 자료들도 모두 삭제됩니다.\r\n\r\n" +
				"계속 진행하시겠습니까?", "알림",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
			{
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
				return;
			}
			oleDbCommand1.Dispose();

			// noteDetail 에 해당 노드가 있는 자료를 모두 삭제
			strSQL = " delete ";
			strSQL += "		from noteDetail ";
			strSQL += "	where ";
			strSQL += "		nodeID = " + ll_node.ToString();
			
			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			strSQL = "select ";
			strSQL += "		treeParent ";
			strSQL += "from ";
			strSQL += "		treeTable ";
			strSQL += "where ";
			strSQL += "		treeID = " + ll_node.ToString();

			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);
			// Read before the row is deleted. treeChild must stay in step, because placeholders
			// are added only when it is above 0, and typed-name search treats 0 as a leaf.
			ll_parent = (int)oleDbCommand1.ExecuteScalar();
			oleDbCommand1.Dispose();

			// 상위 노드 자식수 감소
			strSQL = " update ";
			strSQL += "		treeTable ";
			strSQL += "	set ";
			strSQL += "		treeChild = treeChild - 1";
			strSQL += " where ";
			strSQL += "		treeID = " + ll_parent.ToString();

			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			
			oleDbCommand1.Dispose();

			// 해당 노드 삭제
			strSQL = " delete ";
			strSQL += "		from treeTable ";
			strSQL += "	where ";
			strSQL += "		treeID = " + ll_node.ToString();
			
			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// Removing the node moves the selection, and treeSelect then re-resolves
			// il_selectedNode.
			treeView1.Nodes.Remove(treeView1.SelectedNode);
			treeSelect();
			
		}

		/// <summary>
		/// Toggles treeFavorite between 'Y' and 'N' for the right-clicked node, using the Checked
		/// state set in treeView1_MouseDown.
		/// </summary>
		private void menuItemFavorite_Click(object sender, System.EventArgs e)
		{
			string strSQL;
			string strNodeName = treeView1.SelectedNode.Text;

			// Adding is refused when the favorites list already shows this name.
			if (!menuItemFavorite.Checked && listView1.Items.Cast<ListViewItem>().Any(li => li.Text == strNodeName)) {
				MessageBox.Show("자주 사용하는 항목에 같은 이름이 존재합니다.\r\n\r\n탐색기에서 다른 이름으로 변경후 자주 사용하는 항목으로 설정하십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			long ll_nodeID = getSelectedNodeID();

			oleDbConnection1.Open();
			if (menuItemFavorite.Checked == true) // 자주 사용 항목에 설정 되어 있으면
			{
				menuItemFavorite.Checked = false;	// 자주 사용 항목에서 삭제한다
				strSQL = " update ";
				strSQL += "		treeTable ";
				strSQL += " set ";
				strSQL += "		treeFavorite = 'N' ";
				strSQL += " where ";
				strSQL += "		treeID = " + ll_nodeID.ToString();
			} else {
				menuItemFavorite.Checked = true;
				strSQL = " update ";
				strSQL += "		treeTable ";
				strSQL += " set ";
				strSQL += "		treeFavorite = 'Y' ";
				strSQL += " where ";
				strSQL += "		treeID = " + ll_nodeID.ToString();
			}

			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			
			loadListView();

		}
		public long getSelectedNode()
		{
			return il_selectedNode;
		}

		/// <summary>
		/// Lists every favorite row; a treeIcon of -1 is shown with image 0.
		/// </summary>
		public void loadListView()
		{
			listView1.Items.Clear();

			oleDbConnection1.Open();

			string strSQL = " select ";
			strSQL += "		treeName, treeIcon ";
			strSQL += " from ";
			strSQL += "		treeTable ";
			strSQL += " where ";
			strSQL += "		treeFavorite = 'Y'";

			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);
			OleDbDataReader myReader = oleDbCommand1.ExecuteReader();
			
			while (myReader.Read())
			{
				if (myReader.GetInt32(1) == -1) {
					listView1.Items.Add(myReader.GetString(0), 0);
				} else {
					listView1.Items.Add(myReader.GetString(0), myReader.GetInt32(1));
				}
			}
			myReader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		private void labelCancel_Click(object sender, System.EventArgs e)
		{
			ib_applied = false;
			this.Visible = false;
		}

		/// <summary>
		/// Confirms the pick and hides the control, or shows a warning and keeps the control open.
		/// </summary>
		private void labelApply_Click(object sender, System.EventArgs e)
		{
			if (ib_nodeChk == true && treeView1.ContainsFocus == true) {
				// GetNodeCount(true) counts all descendants, placeholders included, so an
				// unexpanded parent is refused as well.
				if (treeView1.SelectedNode.GetNodeCount(true) > 0){
					MessageBox.Show("선택하신 분류 항목에 하위 항목이 존재합니다.\r\n\r\n" +
						"최하위 분류 항목을 선택하셔야합니다.\r\n\r\n" +
						"예) [지출->생활용품->생필품] 에서 [생필품] 이 최하위 항목입니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}

			if (getSelectedNode() < 1){
				MessageBox.Show("분류 항목을 선택 후 [적용] 을 클릭해주십시오.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			ib_applied = true; 
			this.Visible = false;
		}

		/// <summary>
		/// Any exception, such as no selected node or no selected list item, falls back to a fixed
		/// category text.
		/// </summary>
		public string getSelecetedNodeName()
		{
			try {
				if (ii_selectChk == 0) {
					return treeView1.SelectedNode.Text;
				} else if (ii_selectChk == 1) {
					return listView1.SelectedItems[0].Text;
				} else {
					return textBoxTreeName.Text.Trim();
				}
			} catch (Exception) {

				return "지출";
			}
		}

		private void treeView1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ii_selectChk = 0;
		}

		private void listView1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ii_selectChk = 1;
		}

		/// <summary>
		/// A double-click applies only on a node without children.
		/// </summary>
		private void treeView1_DoubleClick(object sender, System.EventArgs e)
		{
			if (treeView1.SelectedNode.Nodes.Count == 0){
				labelApply_Click(sender, e);
			}
		}

		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			labelApply_Click(sender, e);
		}

		/// <summary>
		/// A single click on a favorite confirms at once, using il_selectedNode as last set by
		/// listView1_SelectedIndexChanged.
		/// </summary>
		private void listView1_Click(object sender, System.EventArgs e)
		{
			ii_selectChk = 1;
			labelApply_Click(sender, e);
		}

		private void treeView1_Click(object sender, System.EventArgs e)
		{
			ii_selectChk = 0;
			
		}

		private void textBoxTreeName_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter) {
				selectByInput();
			}
		}

		/// <summary>
		/// Picks a leaf (treeChild 0) by typed name. One LIKE match is taken directly. With several
		/// LIKE matches, an exact match decides: typing food with leaves food and seafood finds
		/// two, then one exact match, so food is picked. Several matches and no exact match stop
		/// with a warning.
		/// </summary>
		private void selectByInput()
		{
			if (textBoxTreeName.Text.Trim() == "") return;

			string strSQL = "";
			int li_cnt=0;

			// Checked first so that Open never runs on an open connection.
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed) {
				oleDbConnection1.Open();
			}

			strSQL = " select ";
			strSQL += "		count(*) ";
			strSQL += "	from ";
			strSQL += "		treeTable ";
			strSQL += " where ";
			strSQL += "		treeChild = 0";
			strSQL += "		and treeName like ?";
			
			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@treeName", "%" + textBoxTreeName.Text.Trim() + "%");
			
			li_cnt = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

			if (li_cnt == 0)
			{
				MessageBox.Show("입력하신 분류 항목명은 존재하지 않습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();

				return ;
			}
			else if (li_cnt > 1)
			{
				// 정확히 같은 것이 있는지 검사해보자
				strSQL = " select ";
				strSQL += "		count(*) ";
				strSQL += "	from ";
				strSQL += "		treeTable ";
				strSQL += " where ";
				strSQL += "		treeChild = 0";
				strSQL += "		and treeName = ?";
			
				oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);
				oleDbCommand1.Parameters.AddWithValue("@treeName", textBoxTreeName.Text.Trim());
			
				li_cnt = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

				oleDbCommand1.Dispose();

				if (li_cnt == 0)
				{
					MessageBox.Show("입력하신 내용과 유사한 분류 항목이 2 개 이상 존재합니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					oleDbConnection1.Close();

					return ;
				}
				else li_cnt = -1;
			}
			
			oleDbCommand1.Dispose();
			strSQL = " select ";
			strSQL += "		treeid, treeName ";
			strSQL += "	from ";
			strSQL += "		treeTable ";
			strSQL += " where ";
			strSQL += "		treeChild = 0";

			string ls_param;
			// -1 marks that an exact match exists, which switches the final query from LIKE to
			// equality.
			if (li_cnt == -1) {
				strSQL += "		and treeName = ?";
				ls_param = textBoxTreeName.Text.Trim();
			} else {
				strSQL += "		and treeName like ?";
				ls_param = "%" + textBoxTreeName.Text.Trim() + "%";
			}

			oleDbCommand1 = new OleDbCommand(strSQL, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@treeName", ls_param);
			OleDbDataReader myReader = oleDbCommand1.ExecuteReader();
		
			// If several rows match, the last one read wins; the textbox is overwritten with the
			// stored name.
			while (myReader.Read())
			{
				il_selectedNode = myReader.GetInt32(0);
				textBoxTreeName.Text = myReader.GetString(1);

			}
			myReader.Close();
			oleDbCommand1.Dispose();
			
			oleDbConnection1.Close();

			ii_selectChk = 2;
			ib_applied = true;
			this.Visible = false;

		}
		/// <summary>
		/// Clears and focuses the typed-name box; the box starts hidden, and this method does not
		/// make it visible.
		/// </summary>
		public void setInputFocus()
		{
			textBoxTreeName.Text = "";
			textBoxTreeName.Focus();
		}
		#endregion



	}
}
