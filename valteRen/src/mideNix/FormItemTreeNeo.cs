namespace mideNix
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Linq;
    using System.Data;
    using System.Data.OleDb;
    using System.Resources;

	public class FormItemTree : System.Windows.Forms.Form
	{
		private ContextMenu contextMenu1;
		private MenuItem menuItem1;
		private MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ListView listView1;
        private ToolTip toolTip1;
        private PictureBox pictureBoxListViewList;
        private PictureBox pictureBoxListViewSmall;
        private PictureBox pictureBoxListViewLarge;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components;
		int ii_selectChk = 0;
        bool ib_clicked = false;
        bool ib_menuClicked = false;
        Point ipt_mousePoint;

		bool ib_applied;
		private System.Windows.Forms.MenuItem menuItemFavorite;
		long il_selectedNode;
		private System.Windows.Forms.Label labelApply;
		private System.Windows.Forms.Label labelCancel;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ImageList imageList2;
		bool ib_isExpanded;
		bool ib_nodeChk;
		private System.Windows.Forms.TextBox textBoxTreeName;
		private System.Windows.Forms.Label label1;
		string is_selectedItem = "";
		string is_treeType = "";
		string is_storageLocation = "";

		public FormItemTree(string storageLocation) : this()
		{
			is_storageLocation = storageLocation;
		}

		public FormItemTree()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			// Points the database at lanrerelData.mdb next to the executable, replacing the fixed
			// path set in InitializeComponent.
			string currentPath;
			currentPath = Application.StartupPath;
			this.oleDbConnection1.ConnectionString 
				= "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;"
				+ "Jet OLEDB:Database Locking Mode=1;"
				+ "Data Source=\"" + currentPath + "\\lanrerelData.mdb\";"
				+ "Mode=Share Deny None;Jet OLEDB:Engine Type=5;"
				+ "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
				+ "Jet OLEDB:System database=;Jet OLEDB:SFP=False;"
				+ "persist security info=False;Extended Properties=;"
				+ "Jet OLEDB:Compact Without Replica Repair=False;"
				+ "Jet OLEDB:Encrypt Database=False;"
				+ "Jet OLEDB:Create System Database=False;"
				+ "Jet OLEDB:Don't Copy Locale on Compact=False;"
				+ "User ID=Admin;"
				+ "Jet OLEDB:Global Bulk Transactions=1";
		}

		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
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

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메소드입니다. 
		/// 이 메소드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormItemTree));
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
            this.SuspendLayout();
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem6,
            this.menuItem2,
            this.menuItem4,
            this.menuItem5,
            this.menuItemFavorite});
            this.menuItem1.Index = 0;
            this.menuItem1.Text = "추가하기";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            this.menuItem6.Index = 1;
            this.menuItem6.Text = "-";
            this.menuItem2.Index = 2;
            this.menuItem2.Text = "속성 바꾸기";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            this.menuItem4.Index = 3;
            this.menuItem4.Text = "삭제하기";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            this.menuItem5.Index = 4;
            this.menuItem5.Text = "-";
            this.menuItemFavorite.Index = 5;
            this.menuItemFavorite.Text = "자주 사용하는 항목 설정";
            this.menuItemFavorite.Click += new System.EventHandler(this.menuItemFavorite_Click);
            this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database" +
                " Locking Mode=1;Data Source=\"C:\\Program Files\\Sample Works\\lanrerel\\lanrerelData.mdb\";Mode=S" +
                "hare Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet O" +
                "LEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended " +
                "Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Dat" +
                "abase=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don\'t Copy Locale o" +
                "n Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.ItemHeight = 16;
            this.treeView1.Location = new System.Drawing.Point(14, 63);
            this.treeView1.Name = "treeView1";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            new System.Windows.Forms.TreeNode("사용자이름 가계부")});
            this.treeView1.SelectedImageIndex = 4;
            this.treeView1.Size = new System.Drawing.Size(254, 328);
            this.treeView1.TabIndex = 2;
            this.toolTip1.SetToolTip(this.treeView1, "자주 사용하는 항목은 [가계부 수동 분류] 에서 관리합니다");
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            this.treeView1.Click += new System.EventHandler(this.treeView1_Click);
            this.treeView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseUp);
            this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
            this.treeView1.Enter += new System.EventHandler(this.treeView1_Enter);
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView1.LargeImageList = this.imageList2;
            this.listView1.Location = new System.Drawing.Point(292, 62);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(230, 333);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.TabIndex = 2;
            this.listView1.Click += new System.EventHandler(this.listView1_Click);
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            this.listView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseUp);
            this.listView1.Enter += new System.EventHandler(this.listView1_Enter);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList2.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.pictureBoxListViewList.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxListViewList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxListViewList.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxListViewList.Image")));
            this.pictureBoxListViewList.Location = new System.Drawing.Point(508, 30);
            this.pictureBoxListViewList.Name = "pictureBoxListViewList";
            this.pictureBoxListViewList.Size = new System.Drawing.Size(17, 17);
            this.pictureBoxListViewList.TabIndex = 6;
            this.pictureBoxListViewList.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxListViewList, "자주 사용하는 항목을 리스트 방식으로 정렬합니다.");
            this.pictureBoxListViewList.Click += new System.EventHandler(this.pictureBoxListViewList_Click);
            this.pictureBoxListViewSmall.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxListViewSmall.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxListViewSmall.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxListViewSmall.Image")));
            this.pictureBoxListViewSmall.Location = new System.Drawing.Point(484, 30);
            this.pictureBoxListViewSmall.Name = "pictureBoxListViewSmall";
            this.pictureBoxListViewSmall.Size = new System.Drawing.Size(17, 17);
            this.pictureBoxListViewSmall.TabIndex = 7;
            this.pictureBoxListViewSmall.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxListViewSmall, "자주 사용하는 항목을 작은 아이콘 방식으로 정렬합니다.");
            this.pictureBoxListViewSmall.Click += new System.EventHandler(this.pictureBoxListViewSmall_Click);
            this.pictureBoxListViewLarge.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxListViewLarge.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxListViewLarge.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxListViewLarge.Image")));
            this.pictureBoxListViewLarge.Location = new System.Drawing.Point(462, 30);
            this.pictureBoxListViewLarge.Name = "pictureBoxListViewLarge";
            this.pictureBoxListViewLarge.Size = new System.Drawing.Size(17, 17);
            this.pictureBoxListViewLarge.TabIndex = 8;
            this.pictureBoxListViewLarge.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxListViewLarge, "자주 사용하는 항목을 큰 아이콘 방식으로 정렬합니다.");
            this.pictureBoxListViewLarge.Click += new System.EventHandler(this.pictureBoxListViewLarge_Click);
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 10;
            this.toolTip1.ReshowDelay = 100;
            this.labelApply.BackColor = System.Drawing.Color.Transparent;
            this.labelApply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelApply.Location = new System.Drawing.Point(330, 412);
            this.labelApply.Name = "labelApply";
            this.labelApply.Size = new System.Drawing.Size(69, 23);
            this.labelApply.TabIndex = 12;
            this.labelApply.Text = "적용";
            this.labelApply.Visible = false;
            this.labelApply.Click += new System.EventHandler(this.labelApply_Click);
            this.labelCancel.BackColor = System.Drawing.Color.Transparent;
            this.labelCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelCancel.Image = ((System.Drawing.Image)(resources.GetObject("labelCancel.Image")));
            this.labelCancel.Location = new System.Drawing.Point(529, 1);
            this.labelCancel.Name = "labelCancel";
            this.labelCancel.Size = new System.Drawing.Size(13, 13);
            this.labelCancel.TabIndex = 13;
            this.labelCancel.Click += new System.EventHandler(this.labelCancel_Click);
            this.textBoxTreeName.Location = new System.Drawing.Point(91, 32);
            this.textBoxTreeName.Name = "textBoxTreeName";
            this.textBoxTreeName.Size = new System.Drawing.Size(168, 21);
            this.textBoxTreeName.TabIndex = 1;
            this.textBoxTreeName.Text = "";
            this.textBoxTreeName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTreeName_KeyDown);
            this.textBoxTreeName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTreeName_KeyPress);
            this.textBoxTreeName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxTreeName_KeyUp);
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(21, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "직접 입력 :";
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(549, 407);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxTreeName);
            this.Controls.Add(this.labelCancel);
            this.Controls.Add(this.labelApply);
            this.Controls.Add(this.pictureBoxListViewLarge);
            this.Controls.Add(this.pictureBoxListViewSmall);
            this.Controls.Add(this.pictureBoxListViewList);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.treeView1);
            this.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormItemTreeNeo";
            this.ShowInTaskbar = false;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormItemTreeNeo_MouseDown);
            this.Load += new System.EventHandler(this.FormItemTreeNeo_Load);
            this.Activated += new System.EventHandler(this.FormItemTreeNeo_Activated);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormItemTreeNeo_MouseMove);
            this.ResumeLayout(false);
        }
		#endregion

		private void pictureBoxListViewLarge_Click(object sender, EventArgs e)
		{
			this.listView1.View = View.LargeIcon;
		}

        public void setNoteChk(bool ab_chk)
        {
            this.ib_nodeChk = ab_chk;
        }

		private void pictureBoxListViewSmall_Click(object sender, EventArgs e)
		{
			this.listView1.View = View.SmallIcon;
		}

		private void pictureBoxListViewList_Click(object sender, EventArgs e)
		{
			this.listView1.View = View.List;

		}

		/// <summary>
		/// Also called from treeView1_Enter with e set to null. That path refreshes the selection
		/// state but returns before the auto-apply step.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			this.treeView1.Select();

			this.treeSelect();
			this.treeView1.SelectedNode.Expand();

            if (this.getSelectedNodeID() != 0)
            {
                this.is_selectedItem = this.treeView1.SelectedNode.Text;
            }
            
            if (e == null)
            {
                return;
            }

            // A right-click sets ib_menuClicked so that selecting a node to open the context menu
            // does not auto-apply a leaf. The flag is cleared at the end, whichever path is taken.
            if (!ib_menuClicked)
            {
                if (e.Action != TreeViewAction.Expand)
                {
				
                    // Auto-applies only when a leaf is chosen by a real selection, not by an
                    // expand.
                    if (this.treeView1.SelectedNode.Nodes.Count==0)
                    {
                        this.labelApply_Click(sender, e);
                    }
                }
            }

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
		/// BeforeExpand selects the node being expanded because treeExpand and getSelectedNodeID
		/// both work on SelectedNode rather than on e.Node.
		/// </summary>
		private void treeView1_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			this.treeView1.BeginUpdate();
			this.treeView1.SelectedNode = e.Node;
			this.treeExpand(false);
			this.treeView1.EndUpdate();
			this.loadListView();
		}

		private void treeView1_Enter(object sender, System.EventArgs e)
		{
			this.treeView1_AfterSelect(sender, null);
		}

		/// <summary>
		/// The favourite menu item's check mark is read fresh from the database for the node under
		/// the cursor before the menu opens.
		/// </summary>
		private void treeView1_MouseDown(object sender, MouseEventArgs e)
		{
			this.ii_selectChk = 0;
			this.ib_clicked = true;

			if(e.Button == MouseButtons.Right)
			{
				if (treeView1.GetNodeAt(e.X, e.Y) == null)
				{
					return;
				}

                ib_menuClicked = true;
                
				treeView1.BeginUpdate();
				treeView1.SelectedNode = treeView1.GetNodeAt(e.X, e.Y);
				treeView1.EndUpdate();

				
				string ls_sql;
				long ll_selectedNode=this.getSelectedNodeID();

				string currentPath;
				currentPath = Application.StartupPath;
				OleDbConnection dbconnect = new OleDbConnection();
				dbconnect.ConnectionString 
					= "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;"
					+ "Jet OLEDB:Database Locking Mode=1;"
					+ "Data Source=\"" + currentPath + "\\lanrerelData.mdb\";"
					+ "Mode=Share Deny None;Jet OLEDB:Engine Type=5;"
					+ "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
					+ "Jet OLEDB:System database=;Jet OLEDB:SFP=False;"
					+ "persist security info=False;Extended Properties=;"
					+ "Jet OLEDB:Compact Without Replica Repair=False;"
					+ "Jet OLEDB:Encrypt Database=False;"
					+ "Jet OLEDB:Create System Database=False;"
					+ "Jet OLEDB:Don't Copy Locale on Compact=False;"
					+ "User ID=Admin;"
					+ "Jet OLEDB:Global Bulk Transactions=1";

				
				dbconnect.Open();

                ls_sql = " select ";
                ls_sql += "		treeFavorite ";
                ls_sql += "	from ";
                ls_sql += "		treeTable ";
                ls_sql += "	where ";
                ls_sql += "		treeID = " + ll_selectedNode.ToString();

                this.oleDbCommand1 = new OleDbCommand(ls_sql, dbconnect);

                // A null treeFavorite (DBNull) is not "Y" and leaves the item unchecked.
                if ((this.oleDbCommand1.ExecuteScalar() as string) == "Y")
                {
                    this.menuItemFavorite.Checked = true;
                }
                else
                {
                    this.menuItemFavorite.Checked = false;
                }

                this.oleDbCommand1.Dispose();
                dbconnect.Close();
			}
			
		}
		

		private void treeSelect()
		{
			this.treeView1.BeginUpdate();

			if(!this.ib_isExpanded)
			{
				this.ib_isExpanded = true;
				this.expandRootNode();
			}
				
			long ll_id;
			ll_id = this.getSelectedNodeID();

			this.il_selectedNode = ll_id;
				
			this.treeView1.EndUpdate();
		}

		/// <summary>
		/// Loads the top-level categories (treeParent = 0) under the single root node, ordered by
		/// treeOrder. Runs once per tree, guarded by ib_isExpanded in treeSelect and reset by
		/// resetTree.
		/// </summary>
		private void expandRootNode()
		{
			string ls_sql;

			ls_sql = " select ";
			ls_sql += "		treeName, treeIcon, treeChild ";
			ls_sql += "	from ";
			ls_sql += "		treeTable ";
			ls_sql += " where ";
			ls_sql += "		treeParent = 0";
			ls_sql += "	order by ";
			ls_sql += "		treeOrder asc ";

			this.oleDbConnection1.Open();

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			OleDbDataReader odr = this.oleDbCommand1.ExecuteReader();

			TreeNode tn;

			int i = 0;

			this.treeView1.BeginUpdate();
			
			while(odr.Read()) 
			{
				// Rows with children get a placeholder child so the TreeView draws an expand
				// glyph. treeExpand replaces it with the real children on first expansion.
				if (odr.GetInt32(2) > 0)
				{
					tn = new TreeNode(odr.GetString(0), odr.GetInt32(1), odr.GetInt32(1));
					tn.Nodes.Add("add" + i.ToString());
				}
				else
				{
                    tn = new TreeNode(odr.GetString(0), odr.GetInt32(1), odr.GetInt32(1));
				}

				this.treeView1.Nodes[0].Nodes.Add(tn);
				i++;
			}

			odr.Close();

			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			this.treeView1.Nodes[0].Expand();
			
			this.treeView1.EndUpdate();
		}

		/// <summary>
		/// Returns 0 for the root label itself. Callers treat 0 as "no category" or "top level".
		/// </summary>
		private long getSelectedNodeID()
		{
			string ls_sql;
			int ii=0, j=0;
			int ll_parentId=0;
			string ls_nodeName;

			this.oleDbConnection1.Open();

			// Resolves the selected node to its treeID by walking its FullPath one segment at a
			// time from the root. Each segment is looked up by name under the previous segment's
			// ID, starting from parent 0. The first segment is the tree's own root label, so the
			// loop below only works if that label never matches a stored name under parent 0; then
			// the ID stays 0 and the next segment searches top-level rows. Example:
			// "root\Spending\Food" resolves "root" to 0, "Spending" to its ID, then "Food" under
			// that ID.
			do
			{	
				// Splits on the TreeView's default path separator, a backslash. That is why new
				// category names may not contain one.
				ii = treeView1.SelectedNode.FullPath.IndexOf("\\", ii);
					
				if(ii<0) 
				{
					ii = treeView1.SelectedNode.FullPath.Length;
				}
					
				ls_nodeName = treeView1.SelectedNode.FullPath.Substring(j, ii - j);
					
				ii++;	//슬래쉬 뒷 부분부터 탐색을 하기 위해서
				j = ii;

				ls_sql = " select ";
				ls_sql += "		treeID ";
				ls_sql += " from ";
				ls_sql += "		treeTable ";
				ls_sql += "	where ";
                ls_sql += "		treeParent = " + ll_parentId.ToString();
				ls_sql += "		and treeName = ?";

				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
				this.oleDbCommand1.Parameters.AddWithValue("@treeName", ls_nodeName);
				OleDbDataReader odr = this.oleDbCommand1.ExecuteReader();

				// If two siblings share a name, the last row read wins. If a name is not found,
				// the previous ID is kept, so an unknown segment resolves to its parent.
				while(odr.Read()) 
				{
					ll_parentId = odr.GetInt32(0);
				}

				odr.Close();
					
				this.oleDbCommand1.Dispose();
			}
			while(ii<treeView1.SelectedNode.FullPath.Length);

			this.oleDbConnection1.Close();

			return ll_parentId;
		}

		/// <summary>
		/// Lazily fills the selected node's children from the database. If the node is already
		/// expanded and ab_expand is false, it does nothing, so re-expanding does not reload.
		/// Clearing Nodes first removes the placeholder added at load time.
		/// </summary>
		private void treeExpand(bool ab_expand)
		{
			if(treeView1.SelectedNode.IsExpanded && !ab_expand)
			{
				return;
			}
				
			long ll_id;
			string ls_sql;
				
			ll_id = this.getSelectedNodeID();
						
			ls_sql = " select ";
			ls_sql += "		treeName, treeIcon, treeChild, treeID ";
			ls_sql += "	from ";
			ls_sql += "		treeTable ";
			ls_sql += " where ";
			ls_sql += "		treeParent = " + ll_id.ToString();
			ls_sql += "	order by ";
			ls_sql += "		treeOrder asc ";

			this.oleDbConnection1.Open();
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			
			OleDbDataReader odr = this.oleDbCommand1.ExecuteReader();
			
			TreeNode tn;
			
			String ls_siblingCount;
			double ld_siblingCount=0;

			this.treeView1.BeginUpdate();
			this.treeView1.SelectedNode.Nodes.Clear();

			while(odr.Read()) 
			{
				// ls_siblingCount is computed but never read, and ld_siblingCount is never
				// incremented.
				ls_siblingCount = System.Convert.ToInt64(ld_siblingCount.ToString()).ToString("n");
				int ii_length = ls_siblingCount.Length;
				ls_siblingCount = ls_siblingCount.Trim();

				tn = new TreeNode(odr.GetString(0), odr.GetInt32(1), odr.GetInt32(1));

				if(odr.GetInt32(2)>0)
				{
					tn.Nodes.Add("add~" + odr.GetString(0));
				}

				this.treeView1.SelectedNode.Nodes.Add(tn);
			}
			
			this.treeView1.EndUpdate();

			odr.Close();

			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
		}

		private void FormItemTreeNeo_Load(object sender, System.EventArgs e)
		{
			this.expandRootNode();

            this.setInputFocus();
		}

		public void resetTree()
		{
            this.treeView1.Nodes.Clear();
            this.ib_isExpanded = false;
            this.il_selectedNode = 0;
            this.treeView1.Nodes.Add("유리트 가계부");

            
			this.expandRootNode();
		}


		private void listView1_Enter(object sender, System.EventArgs e)
		{
			this.listView1_SelectedIndexChanged(sender, e);
		}

		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{	
			if(listView1.SelectedItems.Count<1)
			{
				return;
			}

            this.is_selectedItem = this.listView1.SelectedItems[0].Text;
				
				
			this.oleDbConnection1.Open();

			string ls_sql;
			ls_sql = " select ";
			ls_sql += "		treeID ";
			ls_sql += "	from ";
			ls_sql += "		treeTable ";
			ls_sql += "	where ";
			ls_sql += "		treeFavorite = 'Y'";
			ls_sql += "		and treeName = ?";
			
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.Parameters.AddWithValue("@treeName", listView1.SelectedItems[0].Text);
			OleDbDataReader odr = this.oleDbCommand1.ExecuteReader();

			while(odr.Read()) 
			{
				this.il_selectedNode = odr.GetInt32(0);
			}

			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
			
		}

		public void notSelect()
		{
			this.labelCancel_Click(this, null);
		}

		public void reexpandTree()
		{
			if(treeView1.SelectedNode.Text != "유리트 가계부")
			{
				treeView1.SelectedNode.Collapse();
				this.treeView1.SelectedNode.Expand();
			}

            this.setInputFocus();
		}

		/// <summary>
		/// Adds a child category under the selected node. A child of a top-level row inherits the
		/// parent's treeType through setType. The path stored is the parent's treePath plus "_"
		/// plus the parent's ID. Example: the parent has path "0_3" and ID 7, so the child gets
		/// "0_3_7". A child added at top level gets "0".
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{

			if(treeView1.SelectedNode == null)
			{
				MessageBox.Show("추가할 상위 노드를 우선 선택하십시오.", "알림");
				return;
			}
			else
			{
				if(treeView1.SelectedNode.IsSelected == false)
				{
					MessageBox.Show("추가할 상위 노드를 우선 선택하십시오.", "알림");
					return;
				}
			}
			
			long ll_selectedNode = this.getSelectedNodeID();
			this.oleDbConnection1.Open();

			string ls_sql, ls_path, ls_type;

			FormTreeViewSetName ef = new FormTreeViewSetName("C");

			// This is checked against il_selectedNode, while the query uses the freshly resolved
			// ll_selectedNode. Both come from getSelectedNodeID when treeSelect has run.
			if(this.il_selectedNode != 0)
			{
				ls_sql =  "	select ";
				ls_sql += "		treeType ";
				ls_sql += "	from ";
				ls_sql += "		treeTable ";
				ls_sql += " where ";
				ls_sql += "		treeID = " + ll_selectedNode.ToString();
				
				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
				ls_type = this.oleDbCommand1.ExecuteScalar().ToString();
				ef.setType(ls_type);

				this.oleDbCommand1.Dispose();
			}


			ef.ShowDialog();

			if(!ef.checkModified())
			{
				this.oleDbConnection1.Close();
				return;
			}
            
			if(ef.getName().IndexOf("\\") > -1)
			{
                MessageBox.Show("항목명에 \\ 문자를 입력할 수 없습니다.", "알림");
				this.oleDbConnection1.Close();
				return;
			}

			TreeNode tn = new TreeNode();
			tn = treeView1.SelectedNode;


			TreeNode ls_subTreeNode = new TreeNode(ef.getName(), ef.getIndex(), ef.getIndex());
			tn.Nodes.Add(ls_subTreeNode);


			if(ll_selectedNode == 0)
			{
				ls_path = "0";
			}
			else
			{
				//treepath 가져오기
				ls_sql = " select ";
				ls_sql += "		treePath ";
				ls_sql += "	from ";
				ls_sql += "		treeTable ";
				ls_sql += " where ";
				ls_sql += "		treeID = " + ll_selectedNode.ToString();

				
				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

                ls_path = (String)this.oleDbCommand1.ExecuteScalar();
                ls_path = ls_path + "_" + ll_selectedNode.ToString();

				this.oleDbCommand1.Dispose();

			}

			ls_sql = " insert ";
			ls_sql += " into treeTable ";
			ls_sql += "		(treeName, treeMemo, treeIcon, treeType, treeParent, treePath) ";
			ls_sql += " values ";
			ls_sql += "		(?, ?";
			ls_sql += "		 ," + ef.getIndex() + ", ?";
			ls_sql += "		 ," + ll_selectedNode.ToString() + ", '"  + ls_path + "')";			

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.Parameters.AddWithValue("@treeName", ef.getName() ?? "");
			this.oleDbCommand1.Parameters.AddWithValue("@treeMemo", ef.getMemo() ?? "");
			this.oleDbCommand1.Parameters.AddWithValue("@treeType", ef.getTreeType() ?? "");
			this.oleDbCommand1.ExecuteNonQuery();

			// Keeps the parent's treeChild count in step, since treeChild > 0 decides whether an
			// expand glyph is shown and selectByInput only matches rows where treeChild = 0.
			ls_sql = " update ";
			ls_sql += "		treeTable ";
			ls_sql += "	set ";
			ls_sql += "		treeChild = treeChild + 1";
			ls_sql += " where ";
			ls_sql += "		treeID = " + ll_selectedNode.ToString();

			this.oleDbCommand1.Dispose();
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.ExecuteNonQuery();

			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			this.treeSelect();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			string ls_sql;
			string ls_memo="", ls_type="";
			int ll_treeIcon=0;
			long ll_selectedNode = 0;

			FormTreeViewSetName ef = new FormTreeViewSetName(this.is_storageLocation);

			ll_selectedNode = this.getSelectedNodeID();
			this.oleDbConnection1.Open();

			ls_sql = "	select ";
			ls_sql += "		treeMemo, treeType, treeIcon ";
			ls_sql += "	from ";
			ls_sql += "		treeTable ";
			ls_sql += " where ";
			ls_sql += "		treeId = " + ll_selectedNode.ToString();

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			OleDbDataReader odr = this.oleDbCommand1.ExecuteReader();

			while(odr.Read()) 
			{
				ls_memo = odr.GetString(0);
				ls_type = odr.GetString(1);
				ll_treeIcon = odr.GetInt32(2);
			}

			odr.Close();

			this.oleDbCommand1.Dispose();

			ef.setItem(treeView1.SelectedNode.Text, ls_memo, ls_type, ll_treeIcon);
            ef.ShowDialog();

            if (!ef.checkModified())
            {
                this.oleDbConnection1.Close();
                return;
            }


            // Favourite names must be unique, because listView1_SelectedIndexChanged maps a
            // favourite back to its treeID by name alone.
            ls_sql = "	select ";
            ls_sql += "		count (treeID) ";
            ls_sql += "	from ";
            ls_sql += "		treeTable ";
            ls_sql += "	where ";
            ls_sql += "		treeFavorite = 'Y' ";
            ls_sql += "		and treeName = ?";
            ls_sql += "		and treeID <> " + ll_selectedNode.ToString();

            this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.Parameters.AddWithValue("@treeName", ef.getName() ?? "");
            odr = this.oleDbCommand1.ExecuteReader();
            while (odr.Read())
            {
                if (odr.GetInt32(0) > 0)
                {
                    MessageBox.Show("변경하려는 이름이 자주 사용하는 항목에 설정된 다른 항목과 이름이 중복됩니다.\r\n\r\n다른 이름으로 설정해주십시오.", "알림",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    odr.Close();
                    this.oleDbCommand1.Dispose();
                    oleDbConnection1.Close();
                    return;
                }
            }

            odr.Close();
            this.oleDbCommand1.Dispose();


			this.treeView1.SelectedNode.Text = ef.getName();
            this.treeView1.SelectedNode.ImageIndex = ef.getIndex();

			ls_sql = " update ";
			ls_sql += "		treeTable ";
			ls_sql += "	set ";
			ls_sql += "		treeName = ?,";
			ls_sql += "		treeType = ?,";
			ls_sql += "		treeMemo = ?,";
			ls_sql += "		treeIcon = " + ef.getIndex();
			ls_sql += " where ";
			ls_sql += "		treeID = " + ll_selectedNode.ToString();

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.Parameters.AddWithValue("@treeName", ef.getName() ?? "");
			this.oleDbCommand1.Parameters.AddWithValue("@treeType", ef.getTreeType() ?? "");
			this.oleDbCommand1.Parameters.AddWithValue("@treeMemo", ef.getMemo() ?? "");

			this.oleDbCommand1.ExecuteScalar();

			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			this.treeSelect();
		}

		/// <summary>
		/// Deletes a leaf category. Its noteDetail rows are deleted first, after a confirmation if
		/// any exist. Then the parent's treeChild is decremented, and finally the row itself is
		/// deleted. The root (ID 0) and nodes with loaded children are refused.
		/// </summary>
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			string ls_sql;
			long ll_noteId=0, ll_parentId=0;

			ll_noteId = this.getSelectedNodeID();

			if(ll_noteId==0)
			{
				MessageBox.Show("해당 항목은 삭제할 수 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// This checks only the loaded child nodes. An unexpanded node with children still has
			// its placeholder, so it is also refused.
			if(treeView1.SelectedNode.Nodes.Count>0)
			{
				MessageBox.Show("삭제 하려는 항목에 하위 항목이 존재합니다.\r\n\r\n하위 항목을 우선 삭제하십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			this.oleDbConnection1.Open();

			ls_sql = " select ";
			ls_sql += "		count (noteValue) ";
			ls_sql += "	from ";
			ls_sql += "		noteDetail ";
			ls_sql += "	where ";
			ls_sql += "		nodeID = " + ll_noteId.ToString();

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

			if((int)this.oleDbCommand1.ExecuteScalar()>0)
			{
				if(MessageBox.Show("삭제 하려는 항목에 가계부 입력 자료들이 존재합니다.\r\n항목과 함께 자료들도 모두 삭제됩니다.\r\n\r\n계속 진행하시겠습니까?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					this.oleDbCommand1.Dispose();
					this.oleDbConnection1.Close();
					return;
				}
			}

			this.oleDbCommand1.Dispose();

            ls_sql = " delete ";
            ls_sql += "		from noteDetail ";
            ls_sql += "	where ";
            ls_sql += "		nodeID = " + ll_noteId.ToString();

            this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.ExecuteNonQuery();

            this.oleDbCommand1.Dispose();


			ls_sql = "select ";
			ls_sql += "		treeParent ";
			ls_sql += "from ";
			ls_sql += "		treeTable ";
			ls_sql += "where ";
			ls_sql += "		treeID = " + ll_noteId.ToString();

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			ll_parentId = (int)this.oleDbCommand1.ExecuteScalar();

			this.oleDbCommand1.Dispose();

			ls_sql = " update ";
			ls_sql += "		treeTable ";
			ls_sql += "	set ";
			ls_sql += "		treeChild = treeChild - 1";
			ls_sql += " where ";
			ls_sql += "		treeID = " + ll_parentId.ToString();

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.ExecuteNonQuery();

			this.oleDbCommand1.Dispose();


			ls_sql = " delete ";
			ls_sql += "		from treeTable ";
			ls_sql += "	where ";
			ls_sql += "		treeID = " + ll_noteId.ToString();

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.ExecuteNonQuery();
									
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			this.treeView1.Nodes.Remove(treeView1.SelectedNode);

			this.treeSelect();
		}

		private void treeView1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.ii_selectChk = 0;
		}

		private void listView1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.ii_selectChk = 1;
		}

        private void menuItemFavorite_Click(object sender, EventArgs e)
        {
            string ls_sql;
            string ls_name;
            long ll_treeId;

            ls_name = this.treeView1.SelectedNode.Text;

            // A name already in the favourites list is refused when it is being added.
            if (!this.menuItemFavorite.Checked && this.listView1.Items.Cast<ListViewItem>().Any(li => li.Text == ls_name))
            {
                MessageBox.Show("자주 사용하는 항목에 같은 이름이 존재합니다.\r\n\r\n탐색기에서 다른 이름으로 변경후 자주 사용하는 항목으로 설정하십시오.", "알림",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            ll_treeId = this.getSelectedNodeID();

            this.oleDbConnection1.Open();

            if (this.menuItemFavorite.Checked)
            {
                this.menuItemFavorite.Checked = false;

                ls_sql = " update ";
                ls_sql += "		treeTable ";
                ls_sql += " set ";
                ls_sql += "		treeFavorite = 'N' ";
                ls_sql += " where ";
                ls_sql += "		treeID = " + ll_treeId.ToString();
            }
            else
            {
                this.menuItemFavorite.Checked = true;

                ls_sql = " update ";
                ls_sql += "		treeTable ";
                ls_sql += " set ";
                ls_sql += "		treeFavorite = 'Y' ";
                ls_sql += " where ";
                ls_sql += "		treeID = " + ll_treeId.ToString();
            }

            this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.ExecuteNonQuery();

            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();

            this.loadListView();
        }

        public long getSelectedNode()
        {
            return this.il_selectedNode;
        }

        public void loadListView()
        {
            this.listView1.Items.Clear();
            this.oleDbConnection1.Open();

            string ls_sql;
            ls_sql = " select ";
            ls_sql += "		treeName, treeIcon ";
            ls_sql += " from ";
            ls_sql += "		treeTable ";
            ls_sql += " where ";
            ls_sql += "		treeFavorite = 'Y'";

            this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            OleDbDataReader odr = this.oleDbCommand1.ExecuteReader();

            while (odr.Read())
            {
                // An icon index of -1 is shown with image 0.
                if (odr.GetInt32(1) == -1)
                {
                    listView1.Items.Add(odr.GetString(0), 0);
                }
                else
                {
                    listView1.Items.Add(odr.GetString(0), odr.GetInt32(1));
                }
            }

            odr.Close();

            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();
        }

		/// <summary>
		/// Hides the form rather than closing it, so callers can read getApplied as false and show
		/// the form again.
		/// </summary>
		private void labelCancel_Click(object sender, EventArgs e)
		{
			this.ib_applied = false;
			this.Visible = false;
		}

        /// <summary>
        /// With ib_nodeChk set and the tree focused, only leaves may be applied. A selection must
        /// always resolve to an ID of 1 or more, and on success the form closes with ib_applied set
        /// to true.
        /// </summary>
        private void labelApply_Click(object sender, EventArgs e)
        {
            if (this.ib_nodeChk == true)
            {
                if (this.treeView1.ContainsFocus == true)
                {
                    if (this.treeView1.SelectedNode.GetNodeCount(true) > 0)
                    {
                        MessageBox.Show("선택하신 분류 항목에 하위 항목이 존재합니다.\r\n\r\n최하위 분류 항목을 선택하셔야합니다.\r\n\r\n예) [지출->생활용품->생필품] 에서 [생필품] 이 최하위 항목입니다.", "알림",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        return;
                    }
                }
            }

            if (this.getSelectedNode() < 1)
            {
                MessageBox.Show("분류 항목을 선택 후 [적용] 을 클릭해주십시오.", "확인",
                  MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            this.ib_applied = true;
            this.Visible = false;
            this.Close();
        }

		/// <summary>
		/// ii_selectChk records where the last choice came from: 0 for the tree, 1 for the
		/// favourites list, 2 for typed input. Any exception, such as no selected list item, falls
		/// back to the fixed default name.
		/// </summary>
		public string getSelecetedNodeName()
		{
			try
			{
				if(this.ii_selectChk == 0)
				{
					return this.treeView1.SelectedNode.Text;
				}
                else if (this.ii_selectChk == 1)
                {
                    return this.listView1.SelectedItems[0].Text;
                }
                else
                {
                    return this.textBoxTreeName.Text.Trim();
                }
			}
			catch(Exception)
			{
			}

			return "지출";
		}

		private void treeView1_DoubleClick(object sender, System.EventArgs e)
		{
			if(this.treeView1.SelectedNode.Nodes.Count==0)
			{
				this.labelApply_Click(sender, e);
			}
		}

		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			this.labelApply_Click(sender, e);
		}

		private void listView1_Click(object sender, System.EventArgs e)
		{
			this.ii_selectChk = 1;

			this.labelApply_Click(sender, e);
		}

		private void treeView1_Click(object sender, System.EventArgs e)
		{
			this.ii_selectChk = 0;
		}

        private void textBoxTreeName_KeyUp(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Looks up a leaf by typed text. A single partial match is taken as is. With several
        /// partial matches, an exact name match is required, and if none exists the lookup is
        /// refused. If several rows match, the last row read sets the selection, and the textbox is
        /// overwritten with its full name.
        /// </summary>
        private void selectByInput()
        {
            if (this.textBoxTreeName.Text.Trim() == "")
            {
                return;
            }

            string ls_sql = "";
            int li_cnt = 0;

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            ls_sql = " select ";
            ls_sql += "		count(*) ";
            ls_sql += "	from ";
            ls_sql += "		treeTable ";
            ls_sql += " where ";
            ls_sql += "		treeChild = 0";
            ls_sql += "		and treeName like ?";

            this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.Parameters.AddWithValue("@treeName", "%" + this.textBoxTreeName.Text.Trim() + "%");
            li_cnt = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());

            if (li_cnt == 0)
            {
                MessageBox.Show("입력하신 분류 항목명은 존재하지 않습니다.\r\n\r\n최하위 항목명으로 확인 후 다시 입력해주십시오.", "확인",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.oleDbCommand1.Dispose();
                this.oleDbConnection1.Close();
                return;

            }
            else if (li_cnt > 1)
            {
                ls_sql = " select ";
                ls_sql += "		count(*) ";
                ls_sql += "	from ";
                ls_sql += "		treeTable ";
                ls_sql += " where ";
                ls_sql += "		treeChild = 0";
                ls_sql += "		and treeName = ?";

                this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                this.oleDbCommand1.Parameters.AddWithValue("@treeName", this.textBoxTreeName.Text.Trim());
                li_cnt = System.Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());

                this.oleDbCommand1.Dispose();

                if (li_cnt == 0)
                {
                    MessageBox.Show("입력하신 내용과 유사한 분류 항목이 2 개 이상 존재합니다.", "확인",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    
                    this.oleDbConnection1.Close();
                    return;
                }

                // A value of -1 marks that the final query must use exact equality rather than
                // LIKE.
                li_cnt = -1;
            }

            this.oleDbCommand1.Dispose();

            ls_sql = " select ";
            ls_sql += "		treeid, treeName ";
            ls_sql += "	from ";
            ls_sql += "		treeTable ";
            ls_sql += " where ";
            ls_sql += "		treeChild = 0";

            string ls_nameValue;

            if (li_cnt == -1)
            {
                ls_sql += "		and treeName = ?";
                ls_nameValue = this.textBoxTreeName.Text.Trim();
            }
            else
            {
                ls_sql += "		and treeName like ?";
                ls_nameValue = "%" + this.textBoxTreeName.Text.Trim() + "%";
            }

            this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.Parameters.AddWithValue("@treeName", ls_nameValue);
            OleDbDataReader odr = this.oleDbCommand1.ExecuteReader();

            while (odr.Read())
            {
                this.il_selectedNode = odr.GetInt32(0);
                this.textBoxTreeName.Text = odr.GetString(1);
            }

            odr.Close();

            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();

            this.ii_selectChk = 2;
            this.ib_applied = true;
            this.Close();
        }

        public void setInputFocus()
        {
            this.textBoxTreeName.Text = "";
            this.textBoxTreeName.Focus();
        }

        private void FormItemTreeNeo_MouseDown(object sender, MouseEventArgs e)
        {
            this.ipt_mousePoint = new Point(e.X, e.Y);

        }

        /// <summary>
        /// Drags the borderless form. The grab point from MouseDown is in client coordinates and is
        /// subtracted from the screen cursor position, so the window's top-left follows the cursor
        /// offset.
        /// </summary>
        private void FormItemTreeNeo_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int li_deltaX, li_deltaY;

                li_deltaX = Control.MousePosition.X - this.ipt_mousePoint.X;
                li_deltaY = Control.MousePosition.Y - this.ipt_mousePoint.Y;

                this.SetDesktopLocation(li_deltaX, li_deltaY);
            }
        }

        private void FormItemTreeNeo_Activated(object sender, EventArgs e)
        {
            this.textBoxTreeName.Focus();
        }

        private void textBoxTreeName_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }
        private void textBoxTreeName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.selectByInput();
            }
        }
        
        
	}
}
