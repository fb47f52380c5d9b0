/*
 * Shows a category tree stored in treeTable of a Jet database next to a list of the rows flagged
 * treeFavorite = 'Y', and lets the user pick one item and confirm it. The tree loads lazily:
 * expandRootNode fills the top level under the single display root, each row whose treeChild count
 * is above zero gets a marker child, and BeforeExpand replaces those markers with real rows
 * through treeExpand. Nodes carry no database ids, so getSelectedNodeID recovers an id by walking
 * the selected node's FullPath one name at a time. Tree and list selections both write
 * il_selectedNode, and the Apply label hides the control with ib_applied set so callers can read
 * getApplied, getSelectedNode and getSelecetedNodeName.
 */
using System;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.ComponentModel;

namespace mideNix
{
	public class uc_itemTree : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.PictureBox pictureBoxListViewList;
		private System.Windows.Forms.PictureBox pictureBoxListViewSmall;
		private System.Windows.Forms.PictureBox pictureBoxListViewLarge;
		private System.Windows.Forms.MenuItem menuItemFavorite;
		private System.Windows.Forms.Label labelApply;
		private System.Windows.Forms.Label labelCancel;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ImageList imageList2;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Records which control last received a mouse-up: 0 for the tree, 1 for the list;
		/// getSelecetedNodeName reads the name from that control.
		/// </summary>
		private int ii_selectChk = 0;

		/// <summary>
		/// Set to true only by Apply and to false by Cancel, and read through getApplied after the
		/// control has hidden itself.
		/// </summary>
		private bool ib_applied = false;

		public uc_itemTree()
		{
			InitializeComponent();
			//lanrerelData.mdb에 대한 경로를 동적으로 할당
			string app_path = System.Windows.Forms.Application.StartupPath;
			// Replaces the connection string that InitializeComponent assigned, so the database is
			// read from the startup folder; it must run after InitializeComponent or the fixed
			// path would win.
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + app_path + @"\lanrerelData.mdb"";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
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

		#region 구성 요소 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 이 메서드의 내용을
		/// 코드 편집기로 수정하지 마십시오.
		/// </summary>
		string is_selectedItem = ""; // ListView상에서 선택한 아이템명
		string is_treeType = "";	// Tree상에서 선택한 Type;
		string is_storageLocation =""; // 저장위치

		/// <summary>
		/// The single root node added here becomes Nodes[0], under which expandRootNode places the
		/// top-level rows; the connection string set here is overwritten by the constructor.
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
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locki" +
				"ng Mode=1;Data Source=\"C:\\Program Files\\CyraRia\\lanrerel\\lanrerelData.mdb\";Mode=Share Deny" +
				" None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System" +
				" database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;" +
				"Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;" +
				"Jet OLEDB:Create System Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=Fal" +
				"se;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			// 
			// treeView1
			// 
			this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeView1.ContextMenu = this.contextMenu1;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.ItemHeight = 16;
			this.treeView1.Location = new System.Drawing.Point(16, 6);
			this.treeView1.Name = "treeView1";
			this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																				  new System.Windows.Forms.TreeNode("사용자이름 가계부")});
			this.treeView1.SelectedImageIndex = 4;
			this.treeView1.Size = new System.Drawing.Size(250, 223);
			this.treeView1.TabIndex = 0;
			this.toolTip1.SetToolTip(this.treeView1, "자주 사용하는 항목은 [가계부 수동 분류] 에서 관리합니다");
			this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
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
			this.listView1.Location = new System.Drawing.Point(3, 265);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(270, 138);
			this.listView1.SmallImageList = this.imageList1;
			this.listView1.TabIndex = 1;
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
			this.pictureBoxListViewList.Location = new System.Drawing.Point(244, 241);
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
			this.pictureBoxListViewSmall.Location = new System.Drawing.Point(220, 241);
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
			this.pictureBoxListViewLarge.Location = new System.Drawing.Point(198, 241);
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
			this.labelApply.Location = new System.Drawing.Point(124, 410);
			this.labelApply.Name = "labelApply";
			this.labelApply.Size = new System.Drawing.Size(69, 23);
			this.labelApply.TabIndex = 12;
			this.labelApply.Click += new System.EventHandler(this.labelApply_Click);
			// 
			// labelCancel
			// 
			this.labelCancel.BackColor = System.Drawing.Color.Transparent;
			this.labelCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCancel.Location = new System.Drawing.Point(204, 410);
			this.labelCancel.Name = "labelCancel";
			this.labelCancel.Size = new System.Drawing.Size(69, 23);
			this.labelCancel.TabIndex = 13;
			this.labelCancel.Click += new System.EventHandler(this.labelCancel_Click);
			// 
			// uc_itemTree
			// 
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.labelCancel);
			this.Controls.Add(this.labelApply);
			this.Controls.Add(this.pictureBoxListViewLarge);
			this.Controls.Add(this.pictureBoxListViewSmall);
			this.Controls.Add(this.pictureBoxListViewList);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.treeView1);
			this.Name = "uc_itemTree";
			this.Size = new System.Drawing.Size(277, 439);
			this.Load += new System.EventHandler(this.uc_itemTree_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The three picture boxes only switch the list's view; LargeIcon draws from the 32-pixel
		/// imageList2, while SmallIcon and List use the 16-pixel imageList1 shared with the tree.
		/// </summary>
		private void pictureBoxListViewLarge_Click(object sender, System.EventArgs e)
		{
			listView1.View = View.LargeIcon;
		}
		/// <summary>
		/// When true, Apply refuses a tree selection that still has child nodes while the tree
		/// holds focus, so only leaf categories are accepted.
		/// </summary>
		public  void setNoteChk(bool ab_chk)
		{
			ib_nodeChk = ab_chk;
			
		}

		/// <summary>
		/// resetTree sets this back to false; expandRootNode sets it to true, and treeSelect loads
		/// the top level only while it is false.
		/// </summary>
		private bool ib_isExpanded=false; // 최초 실행 시 루트 노드 로드 여부;
		private bool ib_nodeChk = false;   // 지출/입금 double Click 시 리프트 노드만 적용
		private void pictureBoxListViewSmall_Click(object sender, System.EventArgs e)
		{
			listView1.View = View.SmallIcon;
		}

		private void pictureBoxListViewList_Click(object sender, System.EventArgs e)
		{
			listView1.View = View.List;
		}

		/// <summary>
		/// Recomputes il_selectedNode, keeps the node's text when it resolves to a row, then calls
		/// Expand so BeforeExpand loads the children. The event argument is not used, which is why
		/// treeView1_Enter can pass null.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			treeSelect();

			if (getSelectedNodeID() != 0)   //탐색기에서 선택한 폴더명을 보관, 모두적용시 사용함;
				is_selectedItem = treeView1.SelectedNode.Text;

			//node 선택시 하부 node를 펼쳐서 보여줌;
			treeView1.SelectedNode.Expand();
		}


		private void button2_Click(object sender, System.EventArgs e)
		{
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
		}
		
		/// <summary>
		/// Lets the caller see whether the control was closed with Apply (true) or Cancel (false).
		/// </summary>
		public bool getApplied()
		{
			return ib_applied;
		}

		/// <summary>
		/// treeExpand and getSelectedNodeID work only from SelectedNode, so the expanding node is
		/// selected first; a change of selection also raises AfterSelect, which updates
		/// il_selectedNode. The favourites list is reloaded on every expand.
		/// </summary>
		private void treeView1_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			treeView1.BeginUpdate();
			treeView1.SelectedNode = e.Node;
			// Passing false makes treeExpand return early for a node that is already expanded, so
			// its children are not queried again.
			treeExpand(false);
			treeView1.EndUpdate ();
			loadListView();
		}
		/// <summary>
		/// Entering the tree replays AfterSelect so il_selectedNode follows the tree again after a
		/// list selection may have changed it.
		/// </summary>
		private void treeView1_Enter(object sender, System.EventArgs e)
		{
			if(treeView1.SelectedNode != null)
				treeView1_AfterSelect(sender,null);
		}

		
		/// <summary>
		/// A right-click selects the node under the pointer before the context menu opens, so every
		/// menu handler acts on that node, and sets the favourite check from its treeFavorite
		/// value. A right-click on empty space leaves both the selection and the check as they
		/// were.
		/// </summary>
		private void treeView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				if(treeView1.GetNodeAt(e.X, e.Y)==null)
				{
					return;
				}
				treeView1.BeginUpdate();
				treeView1.SelectedNode = treeView1.GetNodeAt(e.X, e.Y);
				treeView1.EndUpdate();

				string ls_sql;
				long ll_nodeID;

				ll_nodeID = getSelectedNodeID();
				oleDbConnection1.Open();
				ls_sql =  " select ";
				ls_sql += "		treeFavorite ";
				ls_sql += "	from ";
				ls_sql += "		treeTable ";
				ls_sql += "	where ";
				ls_sql += "		treeID = " + ll_nodeID.ToString();
										
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

				// A null or non-string result does not equal "Y", so a row with no value shows as
				// unchecked.
				if((oleDbCommand1.ExecuteScalar() as string) == "Y")
				{
					menuItemFavorite.Checked = true;
				}
				else
				{
					menuItemFavorite.Checked = false;
				}
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
			}
		}

		/// <summary>
		/// Loads the top level on first use, then stores the selected node's id in il_selectedNode,
		/// which Apply and getSelectedNode rely on.
		/// </summary>
		private void treeSelect()
		{
			treeView1.BeginUpdate();

			// The root level is loaded once per session; expandRootNode sets this flag, so a root
			// level already loaded by Load or resetTree is not loaded again.
			if(ib_isExpanded == false)
			{
				ib_isExpanded = true;
				expandRootNode();
			}
			long ll_selectedNode;
			ll_selectedNode = getSelectedNodeID();
			il_selectedNode = ll_selectedNode;

			treeView1.EndUpdate();
		}
		/// <summary>
		/// Appends one node per row with treeParent = 0 under Nodes[0], ordered by treeOrder. Each
		/// call appends, so a second call without clearing Nodes[0] would list the level twice;
		/// setting ib_isExpanded here keeps treeSelect from calling it again.
		/// </summary>
		private void expandRootNode()
		{
			ib_isExpanded = true;
			string ls_sql;
			TreeNode objNewNode;
			Int32 li_i=0;

			ls_sql =  " select ";
			ls_sql += "		treeName, treeIcon, treeChild ";			
			ls_sql += "	from ";
			ls_sql += "		treeTable ";
			ls_sql += " where ";
			ls_sql += "		treeParent = 0";
			ls_sql += "	order by ";
			ls_sql += "		treeOrder asc ";

			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader objDataReader = oleDbCommand1.ExecuteReader();
			treeView1.BeginUpdate();

			while(objDataReader.Read() == true)
			{
				if(objDataReader.GetInt32(2) > 0)
				{
					// treeIcon supplies both the normal and the selected image index; a row with
					// children gets a marker child so the tree draws an expand button before its
					// children are loaded.
					objNewNode = new TreeNode(objDataReader.GetString(0),objDataReader.GetInt32(1) ,objDataReader.GetInt32(1) );
					objNewNode.Nodes.Add("add"+li_i.ToString());
				}
				else
				{
					objNewNode = new TreeNode(objDataReader.GetString(0),objDataReader.GetInt32(1) ,objDataReader.GetInt32(1) );
				}
				treeView1.Nodes[0].Nodes.Add(objNewNode);
				li_i++;
			}
			objDataReader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			treeView1.Nodes[0].Expand();
			treeView1.EndUpdate();
		}
		/// <summary>
		/// Walks FullPath one backslash-separated name at a time, each time querying the row with
		/// that name under the id found so far, starting from parent 0. Example: for
		/// "Root\Expense\Food", "Root" is looked up under 0 and, if nothing matches, the id stays
		/// 0; "Expense" under 0 gives, say, 5, and "Food" under 5 gives 12, which is returned. A
		/// name that matches nothing keeps the previous id, and when several rows match, the last
		/// one read wins.
		/// </summary>
		private long getSelectedNodeID()
		{
			string ls_sql,ls_parent;
			int li_start=0, li_end=0, li_parent=0;

			oleDbConnection1.Open();
			do
			{
				// For "A\B" (length 3): the first pass finds the separator at 1, takes
				// Substring(0,1) = "A" and moves to 2; the second finds none, jumps to 3, takes
				// Substring(2,1) = "B" and moves to 4, which ends the loop.
				li_start = treeView1.SelectedNode.FullPath.IndexOf("\\",li_start); 
				if(li_start<0) li_start = treeView1.SelectedNode.FullPath.Length; 
				ls_parent = treeView1.SelectedNode.FullPath.Substring(li_end, li_start - li_end);

				li_start ++;
				li_end = li_start;

				ls_sql =  " select ";
				ls_sql += "		treeID ";
				ls_sql += " from ";
				ls_sql += "		treeTable ";
				ls_sql += "	where ";
				ls_sql += "		treeParent = " + li_parent.ToString();
				ls_sql += "		and treeName = ?";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				// The name is bound as a parameter, so quotes in item names do not break the
				// query.
				oleDbCommand1.Parameters.AddWithValue("@treeName", ls_parent);
				OleDbDataReader objDataReader = oleDbCommand1.ExecuteReader();
	

				while(objDataReader.Read() == true)
				{
					li_parent = objDataReader.GetInt32(0);
				}
				objDataReader.Close();
				oleDbCommand1.Dispose();
			}while(li_start < treeView1.SelectedNode.FullPath.Length);
			oleDbConnection1.Close();
			return li_parent;
		}

		/// <summary>
		/// Replaces the selected node's children with its rows from treeTable, ordered by
		/// treeOrder, and gives a marker child to each row whose treeChild is above zero. With
		/// ab_expand false, an already expanded node is left alone; with true, it is always
		/// reloaded.
		/// </summary>
		private void treeExpand(bool ab_expand)
		{
			if(treeView1.SelectedNode.IsExpanded == true && ab_expand == false)
				return;
			

			long ll_selected;
			string ls_sql;
			TreeNode objNewNode;
			double ld_totalSum=0;

			ll_selected = getSelectedNodeID();
			ls_sql =  " select ";
			ls_sql += "		treeName, treeIcon, treeChild, treeID ";			
			ls_sql += "	from ";
			ls_sql += "		treeTable ";
			ls_sql += " where ";
			ls_sql += "		treeParent = " + ll_selected.ToString();
			ls_sql += "	order by ";
			ls_sql += "		treeOrder asc ";

			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader objDataReader = oleDbCommand1.ExecuteReader();
			treeView1.BeginUpdate();
			// Clearing first removes the marker child left by expandRootNode or an earlier
			// treeExpand, along with any children already shown, so nothing is listed twice.
			treeView1.SelectedNode.Nodes.Clear();

			while(objDataReader.Read() == true)
			{
				
				string ls_temp = System.Convert.ToInt64(ld_totalSum.ToString()).ToString("n");
				int li_temp = ls_temp.Length;
				string ls_temp2 = ls_temp.Trim();

				objNewNode = new TreeNode(objDataReader.GetString(0),objDataReader.GetInt32(1), objDataReader.GetInt32(1) );
				if(objDataReader.GetInt32(2) > 0)
				{				
					objNewNode.Nodes.Add("add~"+objDataReader.GetString(0));
				}
				treeView1.SelectedNode.Nodes.Add(objNewNode);
			}
			treeView1.EndUpdate();
			objDataReader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		/// <summary>
		/// Fills the top level when the control loads; this sets ib_isExpanded, so the first
		/// selection does not load it again.
		/// </summary>
		private void uc_itemTree_Load(object sender, System.EventArgs e)
		{
			expandRootNode();
		}

		/// <summary>
		/// Discards every node, recreates the single root under a fixed title and reloads the top
		/// level; zeroing il_selectedNode makes Apply refuse until a new choice is made.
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
		/// Entering the list resolves the selected favourite again so il_selectedNode follows the
		/// list instead of the tree.
		/// </summary>
		private void listView1_Enter(object sender, System.EventArgs e)
		{
			listView1_SelectedIndexChanged(sender, e);
		}
		/// <summary>
		/// Id of the row the user picked last, from either the tree or the list; 0 means nothing
		/// resolved yet.
		/// </summary>
		private long il_selectedNode;
		/// <summary>
		/// Favourites are matched by name, so a name must be unique among them; menuItem2_Click and
		/// menuItemFavorite_Click refuse duplicates to keep this lookup unambiguous. If no row
		/// matches, il_selectedNode keeps its previous value.
		/// </summary>
		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(listView1.SelectedItems.Count < 1)
				return;
			is_selectedItem = listView1.SelectedItems[0].Text;
			oleDbConnection1.Open();
			string ls_sql =  " select ";
			ls_sql += "		treeID ";
			ls_sql += "	from ";
			ls_sql += "		treeTable ";
			ls_sql += "	where ";
			ls_sql += "		treeFavorite = 'Y'";
			ls_sql += "		and treeName = ?";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@treeName", listView1.SelectedItems[0].Text);
			OleDbDataReader objDataReader = oleDbCommand1.ExecuteReader();
			while(objDataReader.Read() == true)
				il_selectedNode = objDataReader.GetInt32(0);
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		/// <summary>
		/// Adds a child under the selected node: the dialog supplies name, memo, type and icon, the
		/// node is shown at once, the row is inserted and the parent's treeChild count goes up so
		/// later loads give the parent an expand button.
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			if(treeView1.SelectedNode == null)
			{
				MessageBox.Show("추가할 상위 노드를 우선 선택하십시오.", "알림");
				return;
			}
			if(treeView1.SelectedNode.IsSelected == false)
			{
				MessageBox.Show("추가할 상위 노드를 우선 선택하십시오.", "알림");
				return;
			}
			long ll_selectedNode;
			ll_selectedNode = getSelectedNodeID();

			oleDbConnection1.Open();

			string ls_sql;
			string ls_path;
			string ls_type;

			TreeNode objNewNode;
			FormTreeViewSetName objSetName = new FormTreeViewSetName("C");
			// When a row is selected, its treeType is read and handed to the dialog before it is
			// shown.
			if(il_selectedNode != 0)
			{
				ls_sql =  "	select ";
				ls_sql += "		treeType ";
				ls_sql += "	from ";
				ls_sql += "		treeTable ";
				ls_sql += " where ";
				ls_sql += "		treeID = " + ll_selectedNode.ToString();
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				ls_type = oleDbCommand1.ExecuteScalar().ToString();	
				objSetName.setType(ls_type);
				oleDbCommand1.Dispose();
			}
			objSetName.ShowDialog();

			if(objSetName.checkModified() == false)
			{
				oleDbConnection1.Close();
				return;
			}
			// getSelectedNodeID splits FullPath on backslashes, so a name containing one could
			// never be resolved back to its id.
			if(objSetName.getName().IndexOf("\\")>-1)
			{
				MessageBox.Show("항목명에 \\ 문자를 입력할 수 없습니다.","알림");
				oleDbConnection1.Close();
				return;
			}
			objNewNode = new TreeNode();
			objNewNode = treeView1.SelectedNode;

			TreeNode objChildNode = new TreeNode(objSetName.getName(), objSetName.getIndex(), objSetName.getIndex());
			objNewNode.Nodes.Add( objChildNode );

			// treePath lists the ancestor ids joined by underscores: a top-level item gets "0",
			// and a child of id 12 whose own treePath is "0_5" gets "0_5_12".
			if(ll_selectedNode == 0)
			{
				ls_path = "0";
			}
			else
			{
				ls_sql =  " select ";
				ls_sql += "		treePath ";
				ls_sql += "	from ";
				ls_sql += "		treeTable ";
				ls_sql += "	where ";
				ls_sql += "		treeID = " + ll_selectedNode.ToString();

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				ls_path = (string)oleDbCommand1.ExecuteScalar();
				ls_path = ls_path + "_" + ll_selectedNode.ToString();

				oleDbCommand1.Dispose();
			}

			
			// OLE DB placeholders bind by position, so the parameters below must be added in the
			// order of the ? marks: name, memo, type, path.
			ls_sql =  " insert ";
			ls_sql +=  " into treeTable ";
			ls_sql +=  "		(treeName, treeMemo, treeIcon, treeType, treeParent, treePath) ";
			ls_sql +=  " values ";
			ls_sql +=  "		(?,?";
			ls_sql +=  "		 ," + objSetName.getIndex().ToString() + ",?";
			ls_sql +=  "		 ," + ll_selectedNode.ToString() + ", ?)";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@treeName", objSetName.getName());
			oleDbCommand1.Parameters.AddWithValue("@treeMemo", objSetName.getMemo());
			oleDbCommand1.Parameters.AddWithValue("@treeType", objSetName.getTreeType());
			oleDbCommand1.Parameters.AddWithValue("@treePath", ls_path);
			oleDbCommand1.ExecuteNonQuery();

			// Keeps the parent's treeChild equal to its number of children; menuItem4_Click lowers
			// it again on delete.
			ls_sql =  " update ";
			ls_sql +=  "		treeTable ";
			ls_sql +=  "	set ";
			ls_sql +=  "		treeChild = treeChild + 1";
			ls_sql +=  " where ";
			ls_sql +=  "		treeID = " + ll_selectedNode.ToString();

			oleDbCommand1.Dispose();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
	
			// Refreshes il_selectedNode for the parent, which is still the selected node.
			treeSelect();
		}

		/// <summary>
		/// Edits the selected item: the dialog is prefilled from the row's memo, type and icon, and
		/// on confirmation the node and the row are updated together. A new name that another
		/// favourite already uses is refused before anything changes, since the favourites list
		/// finds rows by name.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			string ls_sql;
			string ls_memo = "";
			string ls_type = "";
			int li_icon = 0;			
			long ll_nodeID = 0;
			FormTreeViewSetName objSetName = new FormTreeViewSetName(is_storageLocation);
			ll_nodeID = getSelectedNodeID();
			oleDbConnection1.Open();

			ls_sql =  " select ";
			ls_sql += "		treeMemo, treeType, treeIcon ";
			ls_sql += "	from ";
			ls_sql += "		treeTable ";
			ls_sql += " where ";
			ls_sql += "		treeId = " + ll_nodeID.ToString();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader objDataRead = oleDbCommand1.ExecuteReader();

			while(objDataRead.Read() == true)
			{	
				ls_memo = objDataRead.GetString(0);
				ls_type = objDataRead.GetString(1);
				li_icon = objDataRead.GetInt32(2);
			}

			objDataRead.Close();
			oleDbCommand1.Dispose();
			
			objSetName.setItem(treeView1.SelectedNode.Text, ls_memo, ls_type, li_icon);
			objSetName.ShowDialog();
			if(objSetName.checkModified() == false)
			{
				oleDbConnection1.Close();
				return;
			}

			ls_sql = "	select ";
			ls_sql += "		count (treeID) ";
			ls_sql += "	from ";
			ls_sql += "		treeTable ";
			ls_sql += "	where ";
			ls_sql += "		treeFavorite = 'Y' ";
			ls_sql += "		and treeID <> ?";
			ls_sql += "		and treeName = ?";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			// The ? marks bind by position, so the id parameter must be added before the name.
			oleDbCommand1.Parameters.AddWithValue("@treeID", ll_nodeID);
			oleDbCommand1.Parameters.AddWithValue("@treeName", objSetName.getName());
			objDataRead = oleDbCommand1.ExecuteReader();
			while(objDataRead.Read() == true)
			{	
				if(objDataRead.GetInt32(0)>0)
				{
					MessageBox.Show( "변경하려는 이름이 자주 사용하는 항목에 설정된 다른 항목과 이름이 중복됩니다.\r\n\r\n" +
						"다른 이름으로 설정해주십시오.", "알림"
						, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
					objDataRead.Close();
					oleDbCommand1.Dispose();
					oleDbConnection1.Close();
					return;
				}
			}
			objDataRead.Close();
			oleDbCommand1.Dispose();


			// The node is renamed only after the duplicate check passes, so a refused name leaves
			// the tree unchanged.
			treeView1.SelectedNode.Text = objSetName.getName();
			treeView1.SelectedNode.ImageIndex = objSetName.getIndex();
			
			ls_sql =  " update ";
			ls_sql +=  "		treeTable ";
			ls_sql +=  "	set ";
			ls_sql +=  "		treeName = ?,";
			ls_sql +=  "		treeType = ?,";
			ls_sql +=  "		treeMemo = ?,";
			ls_sql +=  "		treeIcon = " + objSetName.getIndex();
			ls_sql +=  " where ";
			ls_sql +=  "		treeID = " + ll_nodeID.ToString();

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			// Parameter order follows the ? marks: name, type, memo; the icon and id are written
			// into the text.
			oleDbCommand1.Parameters.AddWithValue("@treeName", objSetName.getName());
			oleDbCommand1.Parameters.AddWithValue("@treeType", objSetName.getTreeType());
			oleDbCommand1.Parameters.AddWithValue("@treeMemo", objSetName.getMemo());
			oleDbCommand1.ExecuteScalar();

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			treeSelect();
		}

		/// <summary>
		/// Deletes the selected item together with its noteDetail rows after confirmation. An id of
		/// 0 and a node with children are refused; the child test also counts the marker child, so
		/// a collapsed node whose children were never loaded is refused as well.
		/// </summary>
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			string ls_sql;
			long ll_nodeID = 0;
			long ll_parentNode = 0;
			ll_nodeID = getSelectedNodeID();

			if(ll_nodeID == 0)
			{
				MessageBox.Show("해당 항목은 삭제할 수 없습니다.", "알림"
					, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if(treeView1.SelectedNode.Nodes.Count > 0)
			{
				MessageBox.Show("삭제 하려는 항목에 하위 항목이 존재합니다.\r\n\r\n" +
						"하위 항목을 우선 삭제하십시오.", "알림"
						, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			oleDbConnection1.Open();
			ls_sql =  " select ";
			ls_sql +=  "		count (noteValue) ";
			ls_sql +=  "	from ";
			ls_sql +=  "		noteDetail ";
			ls_sql +=  "	where ";
			ls_sql +=  "		nodeID = " + ll_nodeID.ToString();

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			if((int)oleDbCommand1.ExecuteScalar() > 0 )
			{
				if(MessageBox.Show("삭제 하려는 항목에 가계부 입력 자료들이 존재합니다.\r\n" +
					"항목과 함께 자료들도 모두 삭제됩니다.\r\n\r\n" +
					"계속 진행하시겠습니까?", "알림"
					, System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					oleDbCommand1.Dispose();
					oleDbConnection1.Close();
					return;
				}
			}
			oleDbCommand1.Dispose();

			ls_sql =  " delete ";
			ls_sql +=  "		from noteDetail ";
			ls_sql +=  "	where ";
			ls_sql +=  "		nodeID = " + ll_nodeID.ToString();			
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			
			oleDbCommand1.Dispose();

			// The parent id has to be read before the row is deleted; lowering its treeChild by
			// one means later loads stop giving it a marker child once the count reaches zero.
			ls_sql = "select ";
			ls_sql +=  "		treeParent ";
			ls_sql +=  "from ";
			ls_sql +=  "		treeTable ";
			ls_sql +=  "where ";
			ls_sql +=  "		treeID = " + ll_nodeID.ToString();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			ll_parentNode = (int)oleDbCommand1.ExecuteScalar();
			oleDbCommand1.Dispose();

			ls_sql =  " update ";
			ls_sql +=  "		treeTable ";
			ls_sql +=  "	set ";
			ls_sql +=  "		treeChild = treeChild - 1";
			ls_sql +=  " where ";
			ls_sql +=  "		treeID = " + ll_parentNode.ToString();
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();

			oleDbCommand1.Dispose();
			ls_sql =  " delete ";
			ls_sql +=  "		from treeTable ";
			ls_sql +=  "	where ";
			ls_sql +=  "		treeID = " + ll_nodeID.ToString();			
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			treeView1.Nodes.Remove(treeView1.SelectedNode);
			// Records the id for whatever node the tree now has selected.
			treeSelect();
		}

		/// <summary>
		/// Toggles treeFavorite for the selected row based on the check that was set when the menu
		/// was opened by right-click, then rebuilds the list from the table.
		/// </summary>
		private void menuItemFavorite_Click(object sender, System.EventArgs e)
		{
			// 자주 사용하는 항목에 같은 이름이 있으면 오류
			string ls_name = treeView1.SelectedNode.Text;
			// When marking, the favourites list is searched by item text, so a name already shown
			// there is refused.
			if(menuItemFavorite.Checked == false && favoriteNameExists(ls_name))
			{
				MessageBox.Show( "자주 사용하는 항목에 같은 이름이 존재합니다.\r\n\r\n" +
								"탐색기에서 다른 이름으로 변경후 자주 사용하는 항목으로 설정하십시오.", "알림"
					, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			long ll_nodeID;
			ll_nodeID = getSelectedNodeID();
			oleDbConnection1.Open();

			string ls_sql;
			if(menuItemFavorite.Checked == true)
			{
				menuItemFavorite.Checked = false;
				ls_sql =  " update ";
				ls_sql +=  "		treeTable ";
				ls_sql +=  " set ";
				ls_sql +=  "		treeFavorite = 'N' ";
				ls_sql +=  " where ";
				ls_sql +=  "		treeID = " + ll_nodeID.ToString();
			}
			else
			{
				menuItemFavorite.Checked = true;
				ls_sql =  " update ";
				ls_sql +=  "		treeTable ";
				ls_sql +=  " set ";
				ls_sql +=  "		treeFavorite = 'Y' ";
				ls_sql +=  " where ";
				ls_sql +=  "		treeID = " + ll_nodeID.ToString();
			}
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			loadListView();
			
		}

		/// <summary>
		/// Compares against the list as it was last loaded by loadListView, not against the table.
		/// </summary>
		private bool favoriteNameExists(string as_name)
		{
			foreach(ListViewItem objItem in listView1.Items)
				if(objItem.Text == as_name)
					return true;
			return false;
		}

		/// <summary>
		/// Returns the id last picked in the tree or the list; Apply requires it to be at least 1.
		/// </summary>
		public long getSelectedNode()
		{
			return il_selectedNode;
		}
		/// <summary>
		/// Rebuilds the favourites list from every row with treeFavorite = 'Y', in whatever order
		/// the database returns them.
		/// </summary>
		private void loadListView()
		{
			listView1.Items.Clear();
			oleDbConnection1.Open();
			string ls_sql;
			ls_sql =  " select ";
			ls_sql +=  "		treeName, treeIcon ";
			ls_sql +=  " from ";
			ls_sql +=  "		treeTable ";
			ls_sql +=  " where ";
			ls_sql +=  "		treeFavorite = 'Y'";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader objDataReader = oleDbCommand1.ExecuteReader();

			while(objDataReader.Read() == true)
			{
				if(objDataReader.GetInt32(1) == -1)
				{
					listView1.Items.Add(objDataReader.GetString(0), 0);		// 꺾쇠(Icon==-1)대신 폴더(0) 그림으로 지정함
				}
				else
				{
					listView1.Items.Add(objDataReader.GetString(0), objDataReader.GetInt32(1));
				}
			}
			objDataReader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}
		/// <summary>
		/// Cancel hides the control with ib_applied false, so a caller that checks getApplied sees
		/// that nothing was chosen.
		/// </summary>
		private void labelCancel_Click(object sender, System.EventArgs e)
		{
			ib_applied=false;
			this.Visible =false;
		}

		/// <summary>
		/// With ib_nodeChk on and focus in the tree, a node with any descendants, including a
		/// marker child, is refused; next, a choice with no row id is refused. Otherwise the
		/// control hides with ib_applied true.
		/// </summary>
		private void labelApply_Click(object sender, System.EventArgs e)
		{
			
			if(ib_nodeChk==true && treeView1.ContainsFocus==true && treeView1.SelectedNode.GetNodeCount(true) >0)
			{
				MessageBox.Show("선택하신 분류 항목에 하위 항목이 존재합니다.\r\n\r\n최하위 분류 항목을 선택하셔야합니다.\r\n\r\n예) [지출->생활용품->생필품] 에서 [생필품] 이 최하위 항목입니다.", "알림"
					, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}			

			if(getSelectedNode()<1)
			{
				MessageBox.Show("분류 항목을 선택 후 [적용] 을 클릭해주십시오.","확인"
					, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
			ib_applied=true;
			this.Visible = false;

		}

		/// <summary>
		/// Takes the text from the tree's selected node or the list's first selected item,
		/// depending on which control last got a mouse-up. Any exception, such as an empty
		/// selection, returns a fixed default name instead.
		/// </summary>
		public string getSelecetedNodeName()
		{
			string ls_name;
			try
			{
				if(ii_selectChk == 0)
				{
					ls_name = treeView1.SelectedNode.Text;
					return ls_name;
				}
				else
				{
					ls_name=listView1.SelectedItems[0].Text;
					return ls_name;
				}
			}
			catch(Exception)
			{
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
		/// Applies only on a node with no children; a node whose children are not loaded yet still
		/// holds a marker child, so it does not count as a leaf here.
		/// </summary>
		private void treeView1_DoubleClick(object sender, System.EventArgs e)
		{
			if(treeView1.SelectedNode != null && treeView1.SelectedNode.Nodes.Count==0)
				labelApply_Click(sender,e);
		}

		/// <summary>
		/// A list double-click applies at once, because selecting the favourite already resolved it
		/// to an id.
		/// </summary>
		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			labelApply_Click(sender,e);
		}
	}
}
