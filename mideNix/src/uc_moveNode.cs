/*
 * A user control for reorganising the category tree stored in treeTable of lanrerelData.mdb. The
 * left tree picks a source category and the right tree a target; one button moves a leaf's
 * noteDetail rows to another leaf, and another re-parents the leaf under the target. Three more
 * buttons add, rename or delete categories in the right tree. Both trees load lazily: a node with
 * children gets a dummy child, and BeforeExpand replaces it with the rows whose treeParent is the
 * id resolved from the node's FullPath. Database steps share oleDbConnection1 and oleDbCommand1,
 * and each successful change sets ib_moved, which the host reads through checkMoved and clears
 * through setMoved.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace mideNix
{
	/// <summary>
	/// The control keeps no category ids in its nodes; each node's id is looked up again from its
	/// displayed path when needed, so node text must match treeName exactly.
	/// </summary>
	public class uc_moveNode : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

		/// <summary>
		/// Set true after a data move, node move, add, edit or delete succeeds; the owner polls it
		/// with checkMoved and clears it with setMoved.
		/// </summary>
		private bool ib_moved = false;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.Data.OleDb.OleDbConnection oleDbConnection3;
		private System.Data.OleDb.OleDbCommand oleDbCommand3;
		private System.Windows.Forms.TreeView treeView2;
		private System.Windows.Forms.Label labelMoveData;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label labelMoveNode;
		/// <summary>
		/// True once treeView1's top level has been loaded; treeSelect reloads only while it is
		/// false, and makeTrees sets it before loading so selection events raised during loading
		/// don't start a second load.
		/// </summary>
		private bool ib_isExpanded = false;
		private int il_selectedNode = 0;
		/// <summary>
		/// Holds the treeChild of the row matched by getSelectedNodeID; it is reset to 0 before
		/// each segment lookup, so after a walk it reads 0 when the last segment had no match.
		/// </summary>
		private int ii_treeChild = 0;

		private bool ib_isExpanded2 = false;
		private int il_selectedNode2 = 0;
		/// <summary>
		/// getSelectedNodeID2 sets this to 1 at the start and overwrites it with the treeChild of
		/// each matched row, so it keeps the value from the last segment that matched.
		/// </summary>
		private int ii_treeChild2 = 0;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelEdit;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.TreeView treeView1;
        private IContainer components;

		public uc_moveNode()
		{
			// InitializeComponent has to run before the connection string is set, because it is
			// what creates oleDbConnection1.
			InitializeComponent();

			string AppPath = Application.StartupPath;

			// The data file is found next to the executable, so the application's folder must hold
			// lanrerelData.mdb.
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + AppPath + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// disposing is true for an explicit Dispose call; components then disposes imageList1,
			// the only component registered with that container.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region 구성 요소 디자이너에서 생성한 코드 
		/// <summary> 
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_moveNode));
            this.pictureBoxBg = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
            this.oleDbConnection3 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand3 = new System.Data.OleDb.OleDbCommand();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.treeView2 = new System.Windows.Forms.TreeView();
            this.labelMoveData = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelMoveNode = new System.Windows.Forms.Label();
            this.labelAdd = new System.Windows.Forms.Label();
            this.labelEdit = new System.Windows.Forms.Label();
            this.labelDelete = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxBg
            // 
            this.pictureBoxBg.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.Image")));
            this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxBg.Name = "pictureBoxBg";
            this.pictureBoxBg.Size = new System.Drawing.Size(820, 550);
            this.pictureBoxBg.TabIndex = 55;
            this.pictureBoxBg.TabStop = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new System.Drawing.Point(31, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(228, 14);
            this.label1.TabIndex = 57;
            this.label1.Text = "▶ 이동할 분류 항목";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label2.Location = new System.Drawing.Point(523, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(156, 14);
            this.label2.TabIndex = 58;
            this.label2.Text = "▶ 이동될 분류 항목 위치 위치";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label4.Location = new System.Drawing.Point(18, 34);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(739, 14);
            this.label4.TabIndex = 60;
            this.label4.Text = "▷ [자료만 이동] 을 클릭하시면 [이동할 분류 항목] 의 자료들을 [이동될 분류 항목" +
                " 위치] 에 선택된 항목으로 모두 이동시킵니다.";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label7.Location = new System.Drawing.Point(18, 64);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(728, 36);
            this.label7.TabIndex = 63;
            this.label7.Text = "▷ [분류 항목을 이동] 을 클릭하시면 [이동할 분류 항목] 에 선택된 분류 항목을 [" +
                "이동될 분류 항목 위치] 에 선택된 분류 항목의 하위 항목으로 이동시킵니다. 이때 자료 파일들도 모두 이동됩니다.";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // treeView2
            // 
            this.treeView2.ForeColor = System.Drawing.Color.Black;
            this.treeView2.HideSelection = false;
            this.treeView2.ImageList = this.imageList1;
            this.treeView2.ItemHeight = 16;
            this.treeView2.Location = new System.Drawing.Point(526, 49);
            this.treeView2.Name = "treeView2";
            this.treeView2.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            new System.Windows.Forms.TreeNode("obsatec 가계부")});
            this.treeView2.Size = new System.Drawing.Size(265, 322);
            this.treeView2.TabIndex = 70;
            this.treeView2.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterSelect);
            this.treeView2.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView2_BeforeExpand);
            // 
            // labelMoveData
            // 
            this.labelMoveData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelMoveData.Image = ((System.Drawing.Image)(resources.GetObject("labelMoveData.Image")));
            this.labelMoveData.Location = new System.Drawing.Point(347, 186);
            this.labelMoveData.Name = "labelMoveData";
            this.labelMoveData.Size = new System.Drawing.Size(120, 20);
            this.labelMoveData.TabIndex = 71;
            this.labelMoveData.Text = "자료만 이동";
            this.labelMoveData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelMoveData.Click += new System.EventHandler(this.labelMoveData_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Location = new System.Drawing.Point(32, 412);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(759, 111);
            this.groupBox1.TabIndex = 72;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " 안내 ";
            // 
            // labelMoveNode
            // 
            this.labelMoveNode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelMoveNode.Image = ((System.Drawing.Image)(resources.GetObject("labelMoveNode.Image")));
            this.labelMoveNode.Location = new System.Drawing.Point(347, 218);
            this.labelMoveNode.Name = "labelMoveNode";
            this.labelMoveNode.Size = new System.Drawing.Size(120, 20);
            this.labelMoveNode.TabIndex = 73;
            this.labelMoveNode.Text = "분류 항목을 이동";
            this.labelMoveNode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelMoveNode.Click += new System.EventHandler(this.labelMoveNode_Click);
            // 
            // labelAdd
            // 
            this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
            this.labelAdd.Location = new System.Drawing.Point(526, 378);
            this.labelAdd.Name = "labelAdd";
            this.labelAdd.Size = new System.Drawing.Size(76, 20);
            this.labelAdd.TabIndex = 77;
            this.labelAdd.Text = "항목 생성";
            this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
            // 
            // labelEdit
            // 
            this.labelEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelEdit.Image = ((System.Drawing.Image)(resources.GetObject("labelEdit.Image")));
            this.labelEdit.Location = new System.Drawing.Point(632, 378);
            this.labelEdit.Name = "labelEdit";
            this.labelEdit.Size = new System.Drawing.Size(76, 20);
            this.labelEdit.TabIndex = 78;
            this.labelEdit.Text = "항목 정정";
            this.labelEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEdit.Click += new System.EventHandler(this.labelEdit_Click);
            // 
            // labelDelete
            // 
            this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
            this.labelDelete.Location = new System.Drawing.Point(714, 378);
            this.labelDelete.Name = "labelDelete";
            this.labelDelete.Size = new System.Drawing.Size(76, 20);
            this.labelDelete.TabIndex = 79;
            this.labelDelete.Text = "항목 삭제";
            this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
            // 
            // treeView1
            // 
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(32, 49);
            this.treeView1.Name = "treeView1";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            new System.Windows.Forms.TreeNode("obsatec 가계부")});
            this.treeView1.Size = new System.Drawing.Size(265, 349);
            this.treeView1.TabIndex = 80;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
            // 
            // uc_moveNode
            // 
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.labelDelete);
            this.Controls.Add(this.labelEdit);
            this.Controls.Add(this.labelAdd);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelMoveNode);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.labelMoveData);
            this.Controls.Add(this.treeView2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBoxBg);
            this.Name = "uc_moveNode";
            this.Size = new System.Drawing.Size(820, 550);
            this.Load += new System.EventHandler(this.uc_moveNode_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills both trees when the control is first loaded; later reloads go through resetTrees.
		/// </summary>
		private void uc_moveNode_Load(object sender, System.EventArgs e)
		{
			makeTrees();
		}

		/// <summary>
		/// Brings both trees back to a lone root node with the designer's root text, then rebuilds
		/// their top level. labelAdd and labelEdit compare against that root text, so it has to
		/// stay identical.
		/// </summary>
		public void resetTrees()
		{
			treeView1.Nodes.Clear();
			treeView1.Nodes.Add("obsatec 가계부");
			treeView2.Nodes.Clear();
			treeView2.Nodes.Add("obsatec 가계부");
			makeTrees();
		}

		/// <summary>
		/// Both flags are set first so that treeSelect and treeSelect2 don't load the trees again
		/// when the Expand calls inside makeTree and makeTree2 raise selection events.
		/// </summary>
		public void makeTrees()
		{
			ib_isExpanded = true;
			ib_isExpanded2 = true;
			makeTree();
			makeTree2();
		}

		/// <summary>
		/// Tells the host whether a category or data change has been made since the flag was last
		/// cleared.
		/// </summary>
		public bool checkMoved()
		{
			return ib_moved;
		}
		public void setMoved(bool as_check)
		{
			ib_moved = as_check;
		}
		/// <summary>
		/// Loads treeView1's top level. It reads the rows whose treeParent is 0, in treeOrder, and
		/// adds them under the root with treeIcon as both image indexes.
		/// </summary>
		private void makeTree()
		{
			string StrSql = "";
			TreeNode tn;
			bool abnormal = false;
			int nodeIndex = 0;

			StrSql	= " select ";
			StrSql += "\t\ttreeName, treeIcon, treeChild ";
			StrSql += "\tfrom ";
			StrSql += "\t\ttreeTable ";
			StrSql += " where ";
			StrSql += "\t\ttreeParent = 0";
			StrSql += "\torder by ";
			StrSql += "\t\ttreeOrder asc ";

			// The connection is opened only if it is closed, but it is closed unconditionally at
			// the end.
			if (oleDbConnection1.State == ConnectionState.Closed)
				abnormal = true;

			if(abnormal)
				oleDbConnection1.Open();

			oleDbCommand1 = new OleDbCommand(StrSql, oleDbConnection1);

			try
			{
				OleDbDataReader reader;
				reader = oleDbCommand1.ExecuteReader();

				while(reader.Read())
				{
					// treeChild (column 2) counts a row's children. A node that has any children
					// gets a dummy child so the tree draws an expand button, and treeExpand
					// replaces the dummy on first expand. For example, a row with treeChild 3 read
					// first gets the dummy "add0".
					if(reader.GetInt32(2) > 0)
					{
						tn = new TreeNode(reader.GetString(0), reader.GetInt32(1), reader.GetInt32(1));
						tn.Nodes.Add("add" + nodeIndex.ToString());
					}
					else
					{
						tn = new TreeNode(reader.GetString(0), reader.GetInt32(1), reader.GetInt32(1));
					}
					
					treeView1.Nodes[0].Nodes.Add(tn);
					nodeIndex ++;
				}

				reader.Close();
			}
			catch(Exception e)
			{
				string ss = e.Message.ToString();
			}
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// For a collapsed root, Expand raises BeforeExpand, so treeView1_BeforeExpand selects
			// the root and treeExpand reloads its children from treeParent 0.
			treeView1.Nodes[0].Expand();
		}
		/// <summary>
		/// Same top-level load as makeTree, filling treeView2; labelMoveNode also calls it to
		/// rebuild treeView2 after re-parenting.
		/// </summary>
		private void makeTree2()
		{
			string StrSql = "";
			TreeNode tn;
			bool abnormal = false;
			int nodeIndex = 0;

			StrSql	= " select ";
			StrSql += "\t\ttreeName, treeIcon, treeChild ";
			StrSql += "\tfrom ";
			StrSql += "\t\ttreeTable ";
			StrSql += " where ";
			StrSql += "\t\ttreeParent = 0";
			StrSql += "\torder by ";
			StrSql += "\t\ttreeOrder asc ";

			if (oleDbConnection1.State == ConnectionState.Closed)
				abnormal = true;

			if(abnormal)
				oleDbConnection1.Open();

			oleDbCommand1 = new OleDbCommand(StrSql, oleDbConnection1);

			try
			{
				OleDbDataReader reader;
				reader = oleDbCommand1.ExecuteReader();

				while(reader.Read())
				{
					if(reader.GetInt32(2) > 0)
					{
						tn = new TreeNode(reader.GetString(0), reader.GetInt32(1), reader.GetInt32(1));
						tn.Nodes.Add("add" + nodeIndex.ToString());
					}
					else
					{
						tn = new TreeNode(reader.GetString(0), reader.GetInt32(1), reader.GetInt32(1));
					}
					
					treeView2.Nodes[0].Nodes.Add(tn);
					nodeIndex ++;
				}

				reader.Close();
			}
			catch(Exception e)
			{
				string ss = e.Message.ToString();
			}
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			treeView2.Nodes[0].Expand();
		}
		/// <summary>
		/// Resolves treeView2's selected node to its treeTable id. treeView2 must have a selected
		/// node, since SelectedNode is read without a null check.
		/// </summary>
		private long getSelectedNodeID2()
		{						
			string strsql, nodename = "";
			int str_pos1 = 0, path_pos = 0, nodeid = 0, nodecount = 0;
			bool abnormal = false;

			if(oleDbConnection1.State == ConnectionState.Closed)
			{				
				abnormal = true;							
			}		
	
			if(abnormal)											
				oleDbConnection1.Open();				
			
			ii_treeChild2 = 1;
			do{
				// Walks the selected node's FullPath one segment at a time, looking each name up
				// under the id found for the previous segment, starting from parent 0. For
				// "obsatec 가계부\지출\식비" this runs three lookups, and the id of "식비" is returned.
				// The root selected alone returns 0, which callers treat as "no category
				// selected".
				str_pos1 = treeView2.SelectedNode.FullPath.IndexOf("\\", str_pos1);
				// After the last separator, IndexOf returns -1, so the segment runs to the end of
				// the path and str_pos1 then passes Length, which ends the loop. Trace for "A\B":
				// the first pass yields "A" with str_pos1 at 2, and the second yields "B" with
				// str_pos1 at 4, past length 3.
				if(str_pos1 < 0) str_pos1 = treeView2.SelectedNode.FullPath.Length;
				nodename = treeView2.SelectedNode.FullPath.Substring(path_pos, str_pos1 - path_pos);
				str_pos1++;
				path_pos = str_pos1;

				strsql = " select ";
				strsql += "\t\ttreeID, treeChild, treePath ";
				strsql += " from ";
				strsql += "\t\ttreeTable ";
				strsql += "\twhere ";
				// The parent id is the one found in the previous pass. A segment with no matching
				// row leaves nodecount unchanged, so the next name is looked up under the last id
				// that did match.
				strsql += "\t\ttreeParent = " + nodecount.ToString();
				strsql += "\t\tand treeName = ?";

				oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
				// OleDb binds ? markers by position, not by the @ name. Passing the name as a
				// parameter lets names containing quotes match as written.
				oleDbCommand1.Parameters.AddWithValue("@treeName", nodename);

				OleDbDataReader reader;

				reader = oleDbCommand1.ExecuteReader();

				ii_treeChild = 0;

				// If several siblings share the name, the last row read wins.
				while(reader.Read())
				{
					nodecount = reader.GetInt32(0);
					ii_treeChild2 = reader.GetInt32(1);
				}

				reader.Close();
				oleDbCommand1.Dispose();

			}while(str_pos1 < treeView2.SelectedNode.FullPath.Length);

			// Closes only a connection this method opened itself, so a caller that already holds
			// oleDbConnection1 open keeps it open.
			if(abnormal)											
				oleDbConnection1.Close();				

			return nodecount;
		}

		/// <summary>
		/// Same FullPath walk as getSelectedNodeID2, but over treeView1, and it fills ii_treeChild;
		/// treeView1 must have a selected node.
		/// </summary>
		private long getSelectedNodeID()
		{						
			string strsql, nodename = "";
			int str_pos1 = 0, path_pos = 0, nodeid = 0, nodecount = 0;
			bool abnormal = false;

			if(oleDbConnection1.State == ConnectionState.Closed)
			{				
				abnormal = true;							
			}		
	
			if(abnormal)											
				oleDbConnection1.Open();				

			ii_treeChild = 1;
			// Runs one query per path segment, so a node three levels down costs three lookups
			// every time its id is needed.
			do{
				str_pos1 = treeView1.SelectedNode.FullPath.IndexOf("\\", str_pos1);
				if(str_pos1 < 0) str_pos1 = treeView1.SelectedNode.FullPath.Length;
				nodename = treeView1.SelectedNode.FullPath.Substring(path_pos, str_pos1 - path_pos);
				str_pos1++;
				path_pos = str_pos1;

				strsql = " select ";
				strsql += "\t\ttreeID, treeChild, treePath ";
				strsql += " from ";
				strsql += "\t\ttreeTable ";
				strsql += "\twhere ";
				strsql += "\t\ttreeParent = " + nodecount.ToString();
				strsql += "\t\tand treeName = ?";

				oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
				oleDbCommand1.Parameters.AddWithValue("@treeName", nodename);

				OleDbDataReader reader;

				reader = oleDbCommand1.ExecuteReader();

				// ii_treeChild is reset for every segment, so after the loop it reflects only the
				// final segment: the matched row's treeChild, or 0 if that name was not found.
				ii_treeChild = 0;

				while(reader.Read())
				{
					nodecount = reader.GetInt32(0);
					ii_treeChild = reader.GetInt32(1);
				}

				reader.Close();
				oleDbCommand1.Dispose();

			}while(str_pos1 < treeView1.SelectedNode.FullPath.Length);

			if(abnormal)											
				oleDbConnection1.Close();				

			return nodecount;
		}

		/// <summary>
		/// Reloads the children of treeView2's selected node from treeTable. With ab_expand false,
		/// a node that is already expanded is skipped, so only collapsed nodes are queried.
		/// </summary>
		private void treeExpand2(bool ab_expand)
		{
			if(treeView2.SelectedNode.IsExpanded && !ab_expand) return;

			long nodeid;
			string strsql;
			TreeNode tn;
			double tot = 0.0, total = 0.0, count = 0;
			bool abnormal = false;
			
			// The parent id is resolved before the connection is opened here, so
			// getSelectedNodeID2 opens and closes its own connection.
			nodeid = getSelectedNodeID2();

			strsql = " select ";
			strsql += "\t\ttreeName, treeIcon, treeChild, treeID ";
			strsql += "\tfrom ";
			strsql += "\t\ttreeTable ";
			strsql += " where ";
			strsql += "\t\ttreeParent = " + nodeid.ToString();
			strsql += "\torder by ";
			strsql += "\t\ttreeOrder asc ";

			if(oleDbConnection1.State == ConnectionState.Closed)
				abnormal = true;

			if(abnormal)
				oleDbConnection1.Open();

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			OleDbDataReader reader;
			reader = oleDbCommand1.ExecuteReader();

			// Existing children, including the "add" dummy, are cleared before rows are added, so
			// repeated expansions don't duplicate nodes.
			treeView2.SelectedNode.Nodes.Clear();
			while(reader.Read())
			{
				int leng;
				double val = Convert.ToInt64(tot.ToString());
				string temp = val.ToString("n");
				leng = temp.Length;
				temp.Trim();
				tn = new TreeNode(reader.GetString(0), reader.GetInt32(1), reader.GetInt32(1));
				// Grandchildren load lazily too: a child whose treeChild is above 0 gets a dummy
				// named "add~" plus its own name.
				if(reader.GetInt32(2) > 0) tn.Nodes.Add("add~" + reader.GetString(0)); 

				treeView2.SelectedNode.Nodes.Add(tn);												

			}
			reader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}
		/// <summary>
		/// treeView1 counterpart of treeExpand2; it resolves the parent id through
		/// getSelectedNodeID.
		/// </summary>
		private void treeExpand(bool ab_expand)
		{
			if(treeView1.SelectedNode.IsExpanded && !ab_expand) return;

			long nodeid;
			string strsql;
			TreeNode tn;
			double tot = 0.0, total = 0.0, count = 0;
			bool abnormal = false;
			
			nodeid = getSelectedNodeID();

			strsql = " select ";
			strsql += "\t\ttreeName, treeIcon, treeChild, treeID ";
			strsql += "\tfrom ";
			strsql += "\t\ttreeTable ";
			strsql += " where ";
			strsql += "\t\ttreeParent = " + nodeid.ToString();
			strsql += "\torder by ";
			strsql += "\t\ttreeOrder asc ";

			if(oleDbConnection1.State == ConnectionState.Closed)
				abnormal = true;

			if(abnormal)
				oleDbConnection1.Open();

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			OleDbDataReader reader;
			reader = oleDbCommand1.ExecuteReader();

			treeView1.SelectedNode.Nodes.Clear();
			while(reader.Read())
			{
				int leng;
				double val = Convert.ToInt64(tot.ToString());
				string temp = val.ToString("n");
				leng = temp.Length;
				temp.Trim();
				tn = new TreeNode(reader.GetString(0), reader.GetInt32(1), reader.GetInt32(1));
				if(reader.GetInt32(2) > 0) tn.Nodes.Add("add~" + reader.GetString(0)); 

				treeView1.SelectedNode.Nodes.Add(tn);												

			}
			reader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		/// <summary>
		/// makeTree runs here only if makeTrees has not built the tree yet. Later calls do nothing
		/// until ib_isExpanded is reset.
		/// </summary>
		private void treeSelect()
		{
			if(!ib_isExpanded)
			{
				ib_isExpanded = true;
				makeTree();
			}
		}

		/// <summary>
		/// makeTree2 runs here only if makeTrees has not built the tree yet. After add, edit or
		/// delete, treeSelect2 therefore reloads nothing.
		/// </summary>
		private void treeSelect2()
		{
			if(!ib_isExpanded2)
			{
				ib_isExpanded2 = true;
				makeTree2();
			}
		}
		/// <summary>
		/// Selecting a node expands it, which raises BeforeExpand and loads its children.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			treeSelect();
			treeView1.SelectedNode.Expand();
		}

		/// <summary>
		/// BeforeExpand can fire for a node other than the selected one, for example from its
		/// expand button. The node is selected first because treeExpand and getSelectedNodeID work
		/// only on SelectedNode.
		/// </summary>
		private void treeView1_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			treeView1.SelectedNode = e.Node;
			treeExpand(false);

		}

		private void treeView2_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			treeSelect2();
			treeView2.SelectedNode.Expand();
		}

		/// <summary>
		/// Same as treeView1_BeforeExpand, but for the target tree.
		/// </summary>
		private void treeView2_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			treeView2.SelectedNode = e.Node;
			treeExpand2(false);
		}

		/// <summary>
		/// Moves every noteDetail row from the category chosen in treeView1 to the one chosen in
		/// treeView2; the categories themselves stay where they are.
		/// </summary>
		private void labelMoveData_Click(object sender, System.EventArgs e)
		{
			// Nodes.Count also counts the dummy child of an unexpanded node, so any node known to
			// have children is refused, whether or not it is expanded.
			if(treeView1.SelectedNode.Nodes.Count > 0)
			{
				MessageBox.Show("[이동할 분류 항목] 에서 현재 선택된 항목에 하위 항목이 존재합니다.\r\n\r\n최하위 항목을 선택해주십시오.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				return;
			}
			
			if(treeView2.SelectedNode.Nodes.Count > 0)
			{
				MessageBox.Show("[이동될 분류 항목 위치] 에서 현재 선택된 항목에 하위 항목이 존재합니다.\r\n\r\n최하위 항목을 선택해주십시오.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			long nodeid = getSelectedNodeID();
			long nodeid2 = getSelectedNodeID2();

			// An id of 0 means the root is selected, or a path whose names were not found.
			if(nodeid == 0)
			{
				MessageBox.Show("[이동할 분류 항목] 에서 이동을 시킬 분류 항목을 선택해주십시오.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				return;
			}

			if(nodeid2 == 0)
			{
				MessageBox.Show("[이동될 분류 항목 위치] 에서 이동될 분류 항목 위치을 선택해주십시오.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;

			}

			string strsql = "";

			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			string nodetype = "";
			string nodetype2 = "";

			strsql  = " select ";
			strsql += "\t\ttreeType ";
			strsql += "\tfrom ";
			strsql += "\t\ttreeTable ";
			strsql += "\twhere ";
			strsql += "\t\ttreeid = " + nodeid;

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			// ExecuteScalar returns the first column of the first row; with no row it returns null
			// and ToString throws, so both ids must exist in treeTable.
			nodetype = oleDbCommand1.ExecuteScalar().ToString();

			oleDbCommand1.Dispose();

			strsql  = " select ";
			strsql += "\t\ttreeType ";
			strsql += "\tfrom ";
			strsql += "\t\ttreeTable ";
			strsql += "\twhere ";
			strsql += "\t\ttreeid = " + nodeid2;

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			nodetype2 = oleDbCommand1.ExecuteScalar().ToString();

			oleDbCommand1.Dispose();
			
			// Categories of different treeType can't exchange data; the two types are compared as
			// text.
			if(nodetype != nodetype2)
			{
				MessageBox.Show("[" + nodetype + "] 과 [" + nodetype2 + "] 는 유형이 다르기때문에 이동을 할 수 없습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				oleDbConnection1.Close();
				return;
			}

			// Example: with nodeid 12 and nodeid2 30, every noteDetail row with nodeID 12 becomes
			// nodeID 30. The trees are not reloaded because no node changed.
			strsql  = " update ";
			strsql += "\t\tnoteDetail ";
			strsql += "\tset ";
			strsql += "\t\tnodeID = " + nodeid2.ToString();
			strsql += "\twhere ";
			strsql += "\t\tnodeID = " + nodeid.ToString();

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			MessageBox.Show("선택하신 분류 항목으로 자료들을 모두 이동하였습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

			ib_moved = true;

		}

		/// <summary>
		/// Re-parents the category selected in treeView1 under the one selected in treeView2. It
		/// fixes both parents' treeChild counts, then rewrites the moved row's treeParent and
		/// treePath. Only the source must be a leaf; the target may already have children.
		/// </summary>
		private void labelMoveNode_Click(object sender, System.EventArgs e)
		{
			if(treeView1.SelectedNode.Nodes.Count > 0)
			{
				MessageBox.Show("[이동할 분류 항목] 에서 현재 선택된 항목에 하위 항목이 존재합니다.\r\n\r\n최하위 항목을 선택해주십시오.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				return;
			}
			long nodeid = getSelectedNodeID();
			long nodeid2 = getSelectedNodeID2();

			if(nodeid == 0)
			{
				MessageBox.Show("[이동할 분류 항목] 에서 이동을 시킬 분류 항목을 선택해주십시오.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				return;
			}

			if(nodeid2 == 0)
			{
				MessageBox.Show("[이동될 분류 항목 위치] 에서 이동될 분류 항목 위치을 선택해주십시오.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;

			}

			string strsql = "";

			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			string nodetype = "";
			string nodetype2 = "";

			strsql  = " select ";
			strsql += "\t\ttreeType ";
			strsql += "\tfrom ";
			strsql += "\t\ttreeTable ";
			strsql += "\twhere ";
			strsql += "\t\ttreeid = " + nodeid;

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			nodetype = oleDbCommand1.ExecuteScalar().ToString();

			oleDbCommand1.Dispose();

			strsql  = " select ";
			strsql += "\t\ttreeType ";
			strsql += "\tfrom ";
			strsql += "\t\ttreeTable ";
			strsql += "\twhere ";
			strsql += "\t\ttreeid = " + nodeid2;

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			nodetype2 = oleDbCommand1.ExecuteScalar().ToString();

			oleDbCommand1.Dispose();
			
			if(nodetype != nodetype2)
			{
				MessageBox.Show("[" + nodetype + "] 과 [" + nodetype2 + "] 는 유형이 다르기때문에 이동을 할 수 없습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				oleDbConnection1.Close();
				return;
			}

			// Moving a node under itself is refused; matching types were already checked above.
			if(nodeid == nodeid2)
			{
				MessageBox.Show("같은 분류 항목의 하위로는 이동할 수 없습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				oleDbConnection1.Close();
				return;
			}

			int i_pos = 0;
			string treepath1 = "", treepath2 = "", chgpath = "";

			strsql  = " select ";
			strsql += "\t\ttreePath ";
			strsql += "\tfrom ";
			strsql += "\t\ttreeTable ";
			strsql += "\twhere ";
			strsql += "\t\ttreeid = " + nodeid;

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			treepath1 = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();

			// treePath lists ancestor ids joined by "_" and ends with the parent's id, as labelAdd
			// builds it, so the text after the last "_" is the old parent. For example, "0_5_12"
			// yields "12", whose treeChild is decremented.
			i_pos = treepath1.LastIndexOf("_");

			chgpath = treepath1.Substring(0, i_pos);

			i_pos = treepath1.LastIndexOf("_");

			chgpath = treepath1.Substring(i_pos + 1, treepath1.Length - i_pos - 1);

			strsql  = " update ";
			strsql += "\t\ttreeTable ";
			strsql += "\tset ";
			strsql += "\t\ttreeChild = treeChild - 1 ";
			strsql += "\twhere ";
			strsql += "\t\ttreeid = " + chgpath;

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			strsql  = " select ";
			strsql += "\t\ttreePath ";
			strsql += "\tfrom ";
			strsql += "\t\ttreeTable ";
			strsql += "\twhere ";
			strsql += "\t\ttreeid = " + nodeid2;

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			treepath2 = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();

			// The new parent gains a child before the moved row's path is extended with its id.
			strsql  = " update ";
			strsql += "\t\ttreeTable ";
			strsql += "\tset ";
			strsql += "\t\ttreeChild = treeChild + 1 ";
			strsql += "\twhere ";
			strsql += "\t\ttreeid = " + nodeid2;

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			// The moved row's path becomes the target's path plus the target id: target 30 with
			// path "0_5" gives "0_5_30".
			treepath2 = treepath2 + "_" + nodeid2.ToString();

			strsql  = " update ";
			strsql += "\t\ttreeTable ";
			strsql += "\tset ";
			strsql += "\t\ttreeParent = " + nodeid2.ToString() + ", ";
			strsql += "\t\ttreePath = '"+ treepath2.ToString() +"'";
			strsql += "\twhere ";
			strsql += "\t\ttreeid = " + nodeid;

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			// The names are captured before the trees change, for the message below.
			string moveNodeName = treeView1.SelectedNode.Text;
			string moveNodeName2 = treeView2.SelectedNode.Text;

			// treeView1 only loses the moved node. treeView2 is rebuilt from its top level, which
			// collapses whatever was expanded there.
			treeView2.Nodes.Clear();
			treeView1.Nodes.Remove(treeView1.SelectedNode);
			treeView2.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																		  new System.Windows.Forms.TreeNode("obsatec 가계부")});
			makeTree2();

			MessageBox.Show("[" + moveNodeName + "] 항목을 [" + moveNodeName2 + "] 항목의 하위로 이동하였습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

			ib_moved = true;

		}

		/// <summary>
		/// Adds a child category under treeView2's selection. It runs a series of checks, shows a
		/// name dialog, and can then move the parent's data rows to the new child.
		/// </summary>
		private void labelAdd_Click(object sender, System.EventArgs e)
		{			
			if(treeView2.SelectedNode == null)
				{
					MessageBox.Show("추가할 상위 노드를 우선 선택하십시오.", "알림");
					return;
				}
				else
				{
					if(!treeView2.SelectedNode.IsSelected)
						{
							MessageBox.Show("추가할 상위 노드를 우선 선택하십시오.", "알림");
							return;
						}
				}
						

				// These categories take no children; the check compares the node's display text.
				if(treeView2.SelectedNode.Text == "자산 설정")
				{
					MessageBox.Show("[자산 설정] 항목에는 하위 항목을 추가할 수 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				if(treeView2.SelectedNode.Text == "현금 입출금")
				{
					MessageBox.Show("[현금 입출금] 항목에는 하위 항목을 추가할 수 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				if(treeView2.SelectedNode.Text == "적금")
				{
					MessageBox.Show("[적금] 항목에는 하위 항목을 추가할 수 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				if(treeView2.SelectedNode.Text == "펀드")
				{
					MessageBox.Show("[펀드] 항목에는 하위 항목을 추가할 수 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}


				long nodeid = getSelectedNodeID2();
				string strsql ="", pathnodeid;
				bool abnormal = false;
				bool bovalue = false;

				if(oleDbConnection1.State == ConnectionState.Closed)
					abnormal = true;

				if(abnormal)
					oleDbConnection1.Open();							

				// The dialog is created before the parent's type is read so the type can be handed
				// to it through setType before it is shown.
				FormTreeViewSetName fv = new FormTreeViewSetName("C");

				string ntype;

				// Children can't be added directly under the root; under any other node the new
				// category takes the parent's treeType.
				if(treeView2.SelectedNode.Text != "obsatec 가계부")
				{
					strsql  = "\tselect ";
					strsql += "\t\ttreeType ";
					strsql += "\tfrom ";
					strsql += "\t\ttreeTable ";
					strsql += " where ";
					strsql += "\t\ttreeID = " + nodeid.ToString();
			
					oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
					ntype = oleDbCommand1.ExecuteScalar().ToString();
					fv.setType(ntype);
					oleDbCommand1.Dispose();
				}
				else
				{
					MessageBox.Show("최상위 항목에는 하위 항목을 추가할 수 없습니다.\r\n\r\n자산 관리, 수입, 지출중에서 하위 항목을 추가하십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return;

				}

				bool bonoteDetail = false;

				strsql = " select ";
				strsql += "\t\tcount (noteid) ";
				strsql += "\tfrom ";
				strsql += "\t\tnoteDetail ";
				strsql += "\twhere ";
				strsql += "\t\tnodeid = " + nodeid.ToString();

				oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);

				string bcount = "";

				// A failing count is taken as 0, so the add goes on without the data-move prompt.
				try
				{
					bcount = oleDbCommand1.ExecuteScalar().ToString();
				}
				catch(Exception ex)
				{
					ex.Message.ToString();
					bcount = "0";
				}
				oleDbCommand1.Dispose();

				// bonoteDetail records that the parent already holds noteDetail rows, so moving
				// them can be offered after the insert.
				if(bcount != "0")
				{
					bonoteDetail = true;

					if(MessageBox.Show("항목을 추가하시려는 현재 항목에 가계 자료가 있습니다.\r\n\r\n하위 항목을 추가하시게되면 기존의 자료가 자동으로 \r\n새로 추가된 하위 항목으로 이동을 하게 되거나\r\n사용자가 직접 가계부 검색에서 이동을 시킬 수 있습니다.\r\n\r\n관련된 자세한 내용은 고객센터의 자주 묻는 질문에서\r\n'하위 항목 확장' 에 대한 글을 참고해주십시오.\r\n\r\n\n하위 항목을 확장하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						oleDbConnection1.Close();
						return;
					}
				}

				fv.ShowDialog();

				// checkModified false means the dialog closed without a change, so nothing is
				// written.
				if(!fv.checkModified())
				{
					oleDbConnection1.Close();
					return;
				}

				// A backslash in a name would split it into two segments in the FullPath walk,
				// which cuts paths at "\\".
				if(fv.getName().IndexOf("\\") > -1)
				{
					MessageBox.Show("항목명에 \\ 문자를 입력할 수 없습니다.", "알림");
					oleDbConnection1.Close();
					return;
				}
			
				TreeNode a = new TreeNode();
			
				// The node appears in treeView2 before the row is written; its image index and the
				// row's treeIcon both come from fv.getIndex.
				TreeNode ChildNode = new TreeNode(fv.getName(), fv.getIndex(), fv.getIndex());
				TreeNode SelectedNode = treeView2.SelectedNode;
				SelectedNode.Nodes.Add(ChildNode);

				// The new row's treePath is the parent's treePath plus "_" plus the parent id, so
				// parent 12 with path "0_5" gives "0_5_12".
				if(nodeid == 0)
					pathnodeid = "0";
				else
				{
					strsql  = " select ";
					strsql += "\t\ttreePath ";
					strsql += "\tfrom ";
					strsql += "\t\ttreeTable ";
					strsql += "\twhere ";
					strsql += "\t\ttreeID = " + nodeid.ToString();
					oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
					pathnodeid = (string)oleDbCommand1.ExecuteScalar();
					pathnodeid = pathnodeid +"_" + nodeid.ToString();
					oleDbCommand1.Dispose();
				}

				// The new row is placed before its siblings at the minimum treeOrder minus 1;
				// siblings with orders 3 and 5 give 2.
				int newOrder = 0;
				strsql  = " select ";
				strsql += "\t\tmin (treeOrder) ";
				strsql += "\tfrom ";
				strsql += "\t\ttreeTable ";
				strsql += "\twhere ";
				strsql += "\t\ttreeParent = " + nodeid.ToString();

				oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
				try
				{
					newOrder = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
				}
				catch(Exception ex)
				{
					string m = ex.Message.ToString();
					
					oleDbCommand1.Dispose();
					strsql  = " select ";
					strsql += "\t\tmax (treeid) ";
					strsql += "\tfrom ";
					strsql += "\t\ttreeTable ";

					oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
					newOrder = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString()) + 2;	
				}

				oleDbCommand1.Dispose();

				newOrder --;

				// Name, memo, type and path go as positional parameters, so the Add calls must
				// follow the order of the ? marks; icon, parent and order are numbers written into
				// the text.
				strsql  = " insert ";
				strsql += " into treeTable ";
				strsql += "\t\t(treeName, treeMemo, treeIcon, treeType, treeParent, treePath, treeOrder) ";
				strsql += " values ";
				strsql += "\t\t(?, ?";
				strsql += "\t\t ," + fv.getIndex().ToString() + ", ?";
				strsql += "\t\t ," + nodeid.ToString() + ", ?, " + newOrder.ToString() + ")";

				oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
				oleDbCommand1.Parameters.AddWithValue("@treeName", fv.getName());
				oleDbCommand1.Parameters.AddWithValue("@treeMemo", fv.getMemo());
				oleDbCommand1.Parameters.AddWithValue("@treeType", fv.getTreeType());
				oleDbCommand1.Parameters.AddWithValue("@treePath", pathnodeid);
				oleDbCommand1.ExecuteNonQuery();

				// Keeps the parent's treeChild in step, which is what gives it an expand button in
				// makeTree and treeExpand.
				strsql  = " update ";
				strsql += "\t\ttreeTable ";
				strsql += "\tset ";
				strsql += "\t\ttreeChild = treeChild + 1";
				strsql += " where ";
				strsql += "\t\ttreeID = " + nodeid.ToString();

				oleDbCommand1.Dispose();
				oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();

				// The move is offered only when the parent had noteDetail rows and the user chose
				// to add anyway.
				if(bonoteDetail)
				{
					if(MessageBox.Show("가계 자료가 있는 분류 항목에 새로 하위 항목을 추가하셨습니다.\r\n\r\n기존의 자료를 새로 추가한 항목으로 지금 모두 옮기시겠습니까 ? (권장) \r\n\r\n\r\n자동으로 옮기지 않으실 경우 가계부 검색에서 직접 옮기셔야합니다.\r\n\r\n자세한 내용은 '고객센터' 의 '자주묻는질문' 에서 '하위 항목 확장'\r\n글을 참고해주시기 바랍니다.", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
					{
						string newnodeid = "";

						strsql  = " select ";
						strsql += "\t\tmax (treeid) ";
						strsql += "\tfrom ";
						strsql += "\t\ttreeTable ";


						// max(treeid) is taken as the id of the row inserted above.
						oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
						newnodeid = oleDbCommand1.ExecuteScalar().ToString();
						oleDbCommand1.Dispose();
						
						pathnodeid = pathnodeid + "_" + nodeid.ToString();

						// Example: with parent 12 and new id 41, every noteDetail row with nodeid
						// 12 becomes 41.
						strsql  = " update ";
						strsql += "\t\tnoteDetail ";
						strsql += "\tset ";
						strsql += "\t\tnodeid = " + newnodeid.ToString();
						strsql += "\twhere ";
						strsql += "\t\tnodeid = " + nodeid.ToString();
						oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
				}

				oleDbConnection1.Close();

				treeSelect2();
				ib_moved = true;
		}

		/// <summary>
		/// Appends a 70-character dummy node to treeView1's root and removes it at once.
		/// GetNodeCount(false) counts direct children only, so tindex is the index the dummy takes.
		/// </summary>
		private void clearTreeScroll()
		{
			if(treeView1.Nodes[0].Nodes.Count > 0)
			{
				int tindex = treeView1.Nodes[0].GetNodeCount(false);
			
				treeView1.Nodes[0].Nodes.Add("1234567890123456789012345678901234567890123456789012345678901234567890");
				treeView1.Nodes[0].Nodes.RemoveAt(tindex);
			}
		}
		/// <summary>
		/// Same add-and-remove of a wide dummy node as clearTreeScroll, on treeView2's root.
		/// </summary>
		private void clearTreeScroll2()
		{
			if(treeView2.Nodes[0].Nodes.Count > 0)
			{
				int tindex = treeView2.Nodes[0].GetNodeCount(false);
			
				treeView2.Nodes[0].Nodes.Add("1234567890123456789012345678901234567890123456789012345678901234567890");
				treeView2.Nodes[0].Nodes.RemoveAt(tindex);
			}
		}

		/// <summary>
		/// Renames treeView2's selected category and updates its memo, type and icon through the
		/// same dialog. It refuses the root and the fixed categories by their text.
		/// </summary>
		private void labelEdit_Click(object sender, System.EventArgs e)
		{
			string strsql;
			string nodememo = "";
			string nodetype = "";
			int nodeindex = 0;
			long nodeid = 0;
			bool abnormal = false;
			
			if(treeView2.SelectedNode.Text == "obsatec 가계부")
			{
				MessageBox.Show("현재 선택된 항목은 최상위 항목입니다.\r\n\r\n최상위 항목의 이름은 변경할 수 없습니다.", "알림");
				return;
			}
			if(treeView2.SelectedNode.Text == "수입")
			{
				MessageBox.Show("수입 항목의 이름은 변경할 수 없습니다.", "알림");
				return;
			}
			if(treeView2.SelectedNode.Text == "지출")
			{
				MessageBox.Show("지출 항목의 이름은 변경할 수 없습니다.", "알림");
				return;
			}
			if(treeView2.SelectedNode.Text == "현금 입출금")
			{
				MessageBox.Show("현금 입출금 항목의 이름은 변경할 수 없습니다.", "알림");
				return;
			}
			if(treeView2.SelectedNode.Text == "자산 관리")
			{
				MessageBox.Show("[자산 관리] 항목의 이름은 변경할 수 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if(treeView2.SelectedNode.Text == "자산 설정")
			{
				MessageBox.Show("[자산 설정] 항목의 이름은 변경할 수 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if(treeView2.SelectedNode.Text == "적금")
			{
				MessageBox.Show("[적금] 항목의 이름은 변경할 수 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if(treeView2.SelectedNode.Text == "펀드")
			{
				MessageBox.Show("[펀드] 항목의 이름은 변경할 수 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			FormTreeViewSetName fv = new FormTreeViewSetName("C");


			nodeid = getSelectedNodeID2();

			if(oleDbConnection1.State == ConnectionState.Closed)
				abnormal = true;

			if(abnormal)
				oleDbConnection1.Open();				

			strsql = " select ";
			strsql += "\t\ttreeMemo, treeType, treeIcon ";
			strsql += "\tfrom ";
			strsql += "\t\ttreeTable ";
			strsql += " where ";
			strsql += "\t\ttreeId = " + nodeid.ToString();

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);

			OleDbDataReader reader;

			reader = oleDbCommand1.ExecuteReader();

			// Reads the current values to prefill the dialog; with no row found they stay "", ""
			// and 0.
			while(reader.Read())
			{
				nodememo = reader.GetString(0);
				nodetype = reader.GetString(1);
				nodeindex = reader.GetInt32(2);
			}

			reader.Close();
			oleDbCommand1.Dispose();

			fv.setItem(treeView2.SelectedNode.Text, nodememo, nodetype, nodeindex);

			fv.ShowDialog();

			if(!fv.checkModified())	return;

			// A new name may not equal the name of another category marked treeFavorite 'Y'; the
			// edited row itself is excluded by its id.
			strsql = "	select ";
			strsql += "\t\tcount (treeID) ";
			strsql += "\tfrom ";
			strsql += "\t\ttreeTable ";
			strsql += "\twhere ";
			strsql += "\t\ttreeFavorite = 'Y' ";
			strsql += "\t\tand treeName = ?";
			strsql += "\t\tand treeID <> " + nodeid.ToString();

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@treeName", fv.getName());

			reader = oleDbCommand1.ExecuteReader();


			while(reader.Read())
			{
				if(reader.GetInt32(0) > 0)
				{
					MessageBox.Show("변경하려는 이름이 자주 사용하는 항목에 설정된 다른 항목과 이름이 중복됩니다.\r\n\r\n다른 이름으로 설정해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					reader.Close();
					oleDbCommand1.Dispose();
					oleDbConnection1.Close();
					return;
				}
			}

			reader.Close();
			oleDbCommand1.Dispose();

			// The tree node is updated before the row. treeView1 is rebuilt below because it holds
			// its own node for the same category.
			treeView2.SelectedNode.Text = fv.getName();
			treeView2.SelectedNode.ImageIndex = fv.getIndex();
			treeView2.SelectedNode.SelectedImageIndex = fv.getIndex();
			
			new TreeNode(fv.getName(), fv.getIndex(), fv.getIndex());

			strsql = " update ";
			strsql += "\t\ttreeTable ";
			strsql += "\tset ";
			strsql += "\t\ttreeName = ?,";
			strsql += "\t\ttreeType = ?,";
			strsql += "\t\ttreeMemo = ?,";
			strsql += "\t\ttreeIcon = " + fv.getIndex();
			strsql += " where ";
			strsql += "\t\ttreeID = " + nodeid.ToString();
			
			// Parameters follow the ? order: name, type, memo; the icon is written into the text.
			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@treeName", fv.getName());
			oleDbCommand1.Parameters.AddWithValue("@treeType", fv.getTreeType());
			oleDbCommand1.Parameters.AddWithValue("@treeMemo", fv.getMemo());
			oleDbCommand1.ExecuteScalar();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			treeSelect2();

			treeView1.Nodes.Clear();
			treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																		  new System.Windows.Forms.TreeNode("obsatec 가계부")});
			makeTree();
			ib_moved = true;
		}

		/// <summary>
		/// Deletes treeView2's selected leaf category after checks, in this order: not the root, no
		/// children, not a fixed category, user confirms, not top-level. It must also not be
		/// referenced in fixedOutput, insuretable, the loan database's loanList, or noteDetail.
		/// </summary>
		private void labelDelete_Click(object sender, System.EventArgs e)
		{
			string strsql;
			long nodeid = 0, parent = 0;
			bool abnormal = false;

			nodeid = getSelectedNodeID2();

			// An id of 0 means the root, or a path whose names were not found.
			if(nodeid == 0)
			{
				MessageBox.Show("현재 선택된 항목은 최상위 항목입니다.\r\n\r\n최상위 항목은 삭제할 수 없는 항목입니다.\r\n\r\n최하위 항목부터 삭제해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if(treeView2.SelectedNode.Nodes.Count > 0)
			{
				MessageBox.Show("삭제 하려는 항목에 하위 항목이 존재합니다.\r\n\r\n하위 항목을 우선 삭제하십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if(treeView2.SelectedNode.Text == "자산 관리")
			{
				MessageBox.Show("[자산 관리] 항목은 삭제할 수 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if(treeView2.SelectedNode.Text == "자산 설정")
			{
				MessageBox.Show("[자산 설정] 항목은 삭제할 수 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if(treeView2.SelectedNode.Text == "적금")
			{
				MessageBox.Show("[적금] 항목은 삭제할 수 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if(treeView2.SelectedNode.Text == "펀드")
			{
				MessageBox.Show("[펀드] 항목은 삭제할 수 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if(MessageBox.Show("현재 선택된 분류 항목인 [" + treeView2.SelectedNode.Text + "] 항목을 정말로 삭제하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				return;

			if(oleDbConnection1.State == ConnectionState.Closed)
				abnormal = true;

			if(abnormal)
				oleDbConnection1.Open();			

			strsql  = " select ";
			strsql += "\t\ttreeParent ";
			strsql += "\tfrom ";
			strsql += "\t\ttreeTable ";
			strsql += " where ";
			strsql += "\t\ttreeID = " + nodeid.ToString();

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);

			// treeParent 0 marks a top-level category; these can't be deleted even when they have
			// no children.
			if(oleDbCommand1.ExecuteScalar().ToString() == "0")
			{
				MessageBox.Show("최상위 항목인 현금 입출금, 수입, 지출은 삭제할 수 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
				return;
			}
			oleDbCommand1.Dispose();


			strsql  = " select ";
			strsql += "\t\tcount (*) ";
			strsql += "\tfrom ";
			strsql += "\t\tfixedOutput ";
			strsql += "\twhere ";
			strsql += "\t\ttreeid = " + nodeid.ToString();

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			string count1 = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();

			// Any nonzero count of fixedOutput rows for this id blocks the delete.
			if(count1.Trim() != "0" && count1.Trim() != "")
			{
				MessageBox.Show("삭제 하려는 항목이 [고정 지출 관리] 에서 사용되고 있습니다.\n\r\n[고정 지출 관리] 에서 먼저 정정해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
				return;
			}

			strsql  = " select ";
			strsql += "\t\tcount (*) ";
			strsql += "\tfrom ";
			strsql += "\t\tinsuretable ";
			strsql += "\twhere ";
			strsql += "\t\titreeid = " + nodeid.ToString();

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			count1 = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();

			if(count1.Trim() != "0" && count1.Trim() != "")
			{
				MessageBox.Show("삭제 하려는 항목이 [보험 관리] 에서 사용되고 있습니다.\n\r\n[보험 관리] 에서 먼저 정정해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
				return;
			}

			// Loans live in a separate database file next to the executable, opened on its own
			// connection only for this count.
			OleDbConnection oleDbConnection4 = new OleDbConnection();
			string AppPath2 = Application.StartupPath;

			oleDbConnection4.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + AppPath2 + "\\lanrerelLoan.mdb\";" + "User ID=Admin;Jet OLEDB:DataBase Password=YOUR_LOAN_DB_PASSWORD";
			oleDbConnection4.Open();

			strsql  = " select ";
			strsql += "\t\tcount (*) ";
			strsql += "\tfrom ";
			strsql += "\t\tloanList ";
			strsql += "\twhere ";
			strsql += "\t\tloanTree = " + nodeid.ToString();

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection4);
			count1 = oleDbCommand1.ExecuteScalar().ToString();

			oleDbCommand1.Dispose();
			oleDbConnection4.Close();

			if(count1.Trim() != "0" && count1.Trim() != "")
			{
				MessageBox.Show("삭제 하려는 항목이 [대출 관리] 에서 사용되고 있습니다.\n\r\n[대출 관리] 에서 먼저 정정해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
				return;
			}

			strsql  = " select ";
			strsql += "\t\tcount (noteValue) ";
			strsql += "\tfrom ";
			strsql += "\t\tnoteDetail ";
			strsql += "\twhere ";
			strsql += "\t\tnodeID = " + nodeid.ToString();

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			count1 = oleDbCommand1.ExecuteScalar().ToString();

			if(count1.Trim() != "" && Convert.ToInt32(count1) > 0)
			{
				MessageBox.Show("삭제 하려는 항목에 가계부 입력 자료들이 존재합니다.\r\n\r\n가계부 자료를 먼저 삭제해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
				return;
			}

			oleDbCommand1.Dispose();

			strsql  = " delete ";
			strsql += "\t\tfrom noteDetail ";
			strsql += "\twhere ";
			strsql += "\t\tnodeID = " + nodeid.ToString();

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			strsql  = "select ";
			strsql += "\t\ttreeParent ";
			strsql += "from ";
			strsql += "\t\ttreeTable ";
			strsql += "where ";
			strsql += "\t\ttreeID = " + nodeid.ToString();

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			// The cast needs treeParent to come back as Int32; the row is known to exist from the
			// top-level check above.
			parent = (int)oleDbCommand1.ExecuteScalar();
			oleDbCommand1.Dispose();

			// The parent's child count drops before the row is deleted; budgetTable, budgetList
			// and bankDetail rows keyed by the same treeID are then removed.
			strsql  = " update ";
			strsql += "\t\ttreeTable ";
			strsql += "\tset ";
			strsql += "\t\ttreeChild = treeChild - 1";
			strsql += " where ";
			strsql += "\t\ttreeID = " + parent.ToString();

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			strsql  = " delete ";
			strsql += "\t\tfrom treeTable ";
			strsql += "\twhere ";
			strsql += "\t\ttreeID = " + nodeid.ToString();

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			

			//예산 자료 삭제
			strsql  = " delete ";
			strsql += "\t\tfrom budgetTable ";
			strsql += "\twhere ";
			strsql += "\t\ttreeID = " + nodeid.ToString();

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			strsql  = " delete ";
			strsql += "\t\tfrom budgetList ";
			strsql += "\twhere ";
			strsql += "\t\ttreeID = " + nodeid.ToString();

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			strsql  = " delete ";
			strsql += "\t\tfrom bankDetail ";
			strsql += "\twhere ";
			strsql += "\t\ttreeID = " + nodeid.ToString();

			oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			treeView2.Nodes.Remove(treeView2.SelectedNode);
			// The cast that follows requires this control's Parent to be a uc_main; any other
			// parent makes it throw InvalidCastException.
			treeSelect2();
			((uc_main)this.Parent).setStatus();

			// treeView1 is rebuilt from its top level because it may still show the deleted
			// category.
			treeView1.Nodes.Clear();
			treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																		  new System.Windows.Forms.TreeNode("obsatec 가계부")});
			makeTree();
			ib_moved = true;
		}

	}
}
