/*
 * Lets the user edit a category tree kept in treeTable of a Jet database next to the executable,
 * and keep a favourites list built from rows with treeFavorite = 'Y'. The tree loads lazily. Each
 * level is read by treeParent and sorted by treeOrder, and rows with a positive treeChild get a
 * placeholder child. BeforeExpand then swaps that placeholder for the real rows. Each button
 * handler first turns the selected node's FullPath into a row ID through getSelectedNodeID2, then
 * runs its SQL on the shared oleDbConnection1, opening it when closed and closing it when done.
 * Add, edit and delete keep treeChild, treePath and treeOrder consistent, and the move handlers
 * rewrite treeOrder; the favourite, add, edit and delete handlers set ib_moved, which the host
 * reads through checkMoved and clears with setMoved.
 */
#pragma warning disable 1591
using System;

namespace mideNix
{
    public class uc_nodeManager : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Builds the controls first, because oleDbConnection1 only exists after
        /// InitializeComponent has run; the connection string is then set, so no query may run
        /// before construction has finished.
        /// </summary>
        public uc_nodeManager()
        {
            InitializeComponent();

            // The database is expected next to the executable, at lanrerelData.mdb in the startup
            // path.
            string strExePath = System.Windows.Forms.Application.StartupPath;

            // Jet 4.0 OLE DB connection opened with Mode=Share Deny None, so other connections may
            // open the same file at the same time; the data source is quoted, so a startup folder
            // whose path contains spaces still works.
            this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + strExePath + "\\lanrerelData.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
        }

        private System.Windows.Forms.PictureBox pictureBoxBg;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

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
        /// Set to true after a favourite change, an add, an edit or a delete succeeds; the host
        /// reads it with checkMoved and resets it with setMoved.
        /// </summary>
        private bool ib_moved = false;
        private bool ib_isExpanded;
        private int il_selectedNode = 0;
        private int ii_treeChild = 0;
        /// <summary>
        /// Gate for treeSelect2: the top level is rebuilt only while this is false, and makeTrees
        /// sets it to true before building.
        /// </summary>
        private bool ib_isExpanded2;
        private int il_selectedNode2 = 0;
        /// <summary>
        /// Filled by getSelectedNodeID2 with the treeChild value of the last row it resolved; it is
        /// set to 1 before the first lookup, so a path that matches no row leaves it at 1.
        /// </summary>
        private int ii_treeChild2 = 0;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label labelAdd;
        private System.Windows.Forms.Label labelEdit;
        private System.Windows.Forms.Label labelDelete;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Label labelMoveUp;
        private System.Windows.Forms.Label labelMoveDown;
        private System.Windows.Forms.Label labelMoveTop;
        private System.Windows.Forms.Label labelMoveBottom;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the component container, which owns both image lists because they were created
        /// with it, and then lets the base control dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The tree starts with one root node; the handlers compare its text, and
        /// getSelectedNodeID2 resolves it to ID 0 when no row carries that name. AfterSelect,
        /// BeforeExpand, the Click of each action label and the control's Load are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_nodeManager));
            this.pictureBoxBg = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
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
            this.listView1 = new System.Windows.Forms.ListView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.labelMoveUp = new System.Windows.Forms.Label();
            this.labelMoveDown = new System.Windows.Forms.Label();
            this.labelMoveTop = new System.Windows.Forms.Label();
            this.labelMoveBottom = new System.Windows.Forms.Label();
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
            this.label1.Text = "▶ 가계부 분류 항목";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label2.Location = new System.Drawing.Point(523, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(168, 14);
            this.label2.TabIndex = 58;
            this.label2.Text = "▶ 자주 사용하는 분류 항목";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label7.Location = new System.Drawing.Point(16, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(448, 29);
            this.label7.TabIndex = 63;
            this.label7.Text = "▷ 분류 항목을 통채로 다른 분류로 옮기시는 것은 [분류 항목간 자료 이동] 에서 " +
                "하실 수 있습니다.";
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
            this.treeView2.Location = new System.Drawing.Point(31, 50);
            this.treeView2.Name = "treeView2";
            this.treeView2.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            new System.Windows.Forms.TreeNode("obsatec 가계부")});
            this.treeView2.Size = new System.Drawing.Size(265, 439);
            this.treeView2.TabIndex = 70;
            this.treeView2.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterSelect);
            this.treeView2.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView2_BeforeExpand);
            // 
            // labelMoveData
            // 
            this.labelMoveData.BackColor = System.Drawing.Color.White;
            this.labelMoveData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelMoveData.Image = ((System.Drawing.Image)(resources.GetObject("labelMoveData.Image")));
            this.labelMoveData.Location = new System.Drawing.Point(351, 87);
            this.labelMoveData.Name = "labelMoveData";
            this.labelMoveData.Size = new System.Drawing.Size(109, 30);
            this.labelMoveData.TabIndex = 71;
            this.labelMoveData.Text = "추  가";
            this.labelMoveData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelMoveData.Click += new System.EventHandler(this.labelMoveData_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Location = new System.Drawing.Point(320, 463);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(471, 64);
            this.groupBox1.TabIndex = 72;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " 안내 ";
            // 
            // labelMoveNode
            // 
            this.labelMoveNode.BackColor = System.Drawing.Color.White;
            this.labelMoveNode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelMoveNode.Image = ((System.Drawing.Image)(resources.GetObject("labelMoveNode.Image")));
            this.labelMoveNode.Location = new System.Drawing.Point(350, 130);
            this.labelMoveNode.Name = "labelMoveNode";
            this.labelMoveNode.Size = new System.Drawing.Size(109, 30);
            this.labelMoveNode.TabIndex = 73;
            this.labelMoveNode.Text = "제  거";
            this.labelMoveNode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelMoveNode.Click += new System.EventHandler(this.labelMoveNode_Click);
            // 
            // labelAdd
            // 
            this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
            this.labelAdd.Location = new System.Drawing.Point(31, 505);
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
            this.labelEdit.Location = new System.Drawing.Point(127, 505);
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
            this.labelDelete.Location = new System.Drawing.Point(220, 505);
            this.labelDelete.Name = "labelDelete";
            this.labelDelete.Size = new System.Drawing.Size(76, 20);
            this.labelDelete.TabIndex = 79;
            this.labelDelete.Text = "항목 삭제";
            this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
            // 
            // listView1
            // 
            this.listView1.LargeImageList = this.imageList2;
            this.listView1.Location = new System.Drawing.Point(523, 50);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(265, 410);
            this.listView1.TabIndex = 80;
            // 
            // imageList2
            // 
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList2.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // labelMoveUp
            // 
            this.labelMoveUp.BackColor = System.Drawing.Color.White;
            this.labelMoveUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("labelMoveUp.Image")));
            this.labelMoveUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelMoveUp.Location = new System.Drawing.Point(349, 293);
            this.labelMoveUp.Name = "labelMoveUp";
            this.labelMoveUp.Size = new System.Drawing.Size(134, 28);
            this.labelMoveUp.TabIndex = 81;
            this.labelMoveUp.Text = "         한칸 위로 이동";
            this.labelMoveUp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelMoveUp.Click += new System.EventHandler(this.labelMoveUp_Click);
            // 
            // labelMoveDown
            // 
            this.labelMoveDown.BackColor = System.Drawing.Color.White;
            this.labelMoveDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("labelMoveDown.Image")));
            this.labelMoveDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelMoveDown.Location = new System.Drawing.Point(349, 342);
            this.labelMoveDown.Name = "labelMoveDown";
            this.labelMoveDown.Size = new System.Drawing.Size(143, 28);
            this.labelMoveDown.TabIndex = 82;
            this.labelMoveDown.Text = "         한칸 아래로 이동";
            this.labelMoveDown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelMoveDown.Click += new System.EventHandler(this.labelMoveDown_Click);
            // 
            // labelMoveTop
            // 
            this.labelMoveTop.BackColor = System.Drawing.Color.White;
            this.labelMoveTop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelMoveTop.Image = ((System.Drawing.Image)(resources.GetObject("labelMoveTop.Image")));
            this.labelMoveTop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelMoveTop.Location = new System.Drawing.Point(349, 252);
            this.labelMoveTop.Name = "labelMoveTop";
            this.labelMoveTop.Size = new System.Drawing.Size(130, 28);
            this.labelMoveTop.TabIndex = 83;
            this.labelMoveTop.Text = "         제일 위로 이동";
            this.labelMoveTop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelMoveTop.Click += new System.EventHandler(this.labelMoveTop_Click);
            // 
            // labelMoveBottom
            // 
            this.labelMoveBottom.BackColor = System.Drawing.Color.White;
            this.labelMoveBottom.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelMoveBottom.Image = ((System.Drawing.Image)(resources.GetObject("labelMoveBottom.Image")));
            this.labelMoveBottom.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelMoveBottom.Location = new System.Drawing.Point(349, 388);
            this.labelMoveBottom.Name = "labelMoveBottom";
            this.labelMoveBottom.Size = new System.Drawing.Size(153, 28);
            this.labelMoveBottom.TabIndex = 84;
            this.labelMoveBottom.Text = "         제일 아래로 이동";
            this.labelMoveBottom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelMoveBottom.Click += new System.EventHandler(this.labelMoveBottom_Click);
            // 
            // uc_nodeManager
            // 
            this.Controls.Add(this.labelMoveBottom);
            this.Controls.Add(this.labelMoveTop);
            this.Controls.Add(this.labelMoveDown);
            this.Controls.Add(this.labelMoveUp);
            this.Controls.Add(this.listView1);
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
            this.Name = "uc_nodeManager";
            this.Size = new System.Drawing.Size(820, 550);
            this.Load += new System.EventHandler(this.uc_nodeManager_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Only the tree is filled on load; the favourites list stays empty until loadListView is
        /// called.
        /// </summary>
        private void uc_nodeManager_Load(object sender, System.EventArgs e)
        {
            makeTrees();
        }

        /// <summary>
        /// Rebuilds from scratch and re-creates the root with the same text the handlers compare
        /// against, because makeTree2 adds the top-level rows under Nodes[0] and would throw on an
        /// empty tree.
        /// </summary>
        public void resetTrees()
        {
            this.treeView2.Nodes.Clear();
            treeView2.Nodes.Add("obsatec 가계부");


            makeTrees();
        }

        /// <summary>
        /// Marks the top level as built so that treeSelect2 does not build it again, then fills it.
        /// </summary>
        public void makeTrees()
        {
            this.ib_isExpanded2 = true;
            makeTree2();
        }

        public bool checkMoved()
        {
            return ib_moved;
        }

        public void setMoved(bool as_check)
        {
            ib_moved = as_check;
        }

        /// <summary>
        /// Reads the top-level rows (treeParent = 0) in treeOrder and appends one node per row
        /// under the root, using treeIcon as both the normal and the selected image index.
        /// </summary>
        private void makeTree2()
        {
            #region 노드 형성
            // white form 상단의 tree를 형성한다.

            System.String strSql;
            System.Windows.Forms.TreeNode treeNode;
            bool ll_flag = false;
            int ll_cnt = 0;

            strSql = " select ";
            strSql += "\t\ttreeName, treeIcon, treeChild ";
            strSql += "\tfrom ";
            strSql += "\t\ttreeTable ";
            strSql += " where ";
            strSql += "\t\ttreeParent = 0";              //최상위 node
            strSql += "\torder by ";
            strSql += "\t\ttreeOrder asc ";
            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                ll_flag = true;
            }
            // The connection is opened only when it was closed, but it is closed unconditionally
            // below, so a caller that held it open finds it closed afterwards.
            if (ll_flag) { this.oleDbConnection1.Open(); }
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(strSql, this.oleDbConnection1);
            try
            {
                System.Data.OleDb.OleDbDataReader dataReader1 = this.oleDbCommand1.ExecuteReader();
                while (dataReader1.Read())
                {
                    // A positive treeChild gets a dummy child ("add" plus the row counter) so that
                    // the tree draws an expand box; treeExpand2 clears it and loads the real
                    // children the first time the node expands.
                    if (dataReader1.GetInt32(2) > 0)
                    {
                        treeNode = new System.Windows.Forms.TreeNode(dataReader1.GetString(0), dataReader1.GetInt32(1), dataReader1.GetInt32(1));
                        treeNode.Nodes.Add("add" + ll_cnt.ToString());
                    }
                    else
                    {
                        treeNode = new System.Windows.Forms.TreeNode(dataReader1.GetString(0), dataReader1.GetInt32(1), dataReader1.GetInt32(1));
                    }
                    // Nodes[0] is the root node, so every top-level row hangs directly under it.
                    this.treeView2.Nodes[0].Nodes.Add(treeNode);
                    ll_cnt++;
                }
                dataReader1.Close();
            }
            catch (System.Exception ex)
            {
                // Any failure while reading ends the loop; nodes already added stay in the tree,
                // and the message is only kept in a local variable.
                System.String strErrorMsg;
                strErrorMsg = ex.Message;
            }
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();

            // Expanding the root raises BeforeExpand, which selects the root and sends it through
            // treeExpand2. That replaces these nodes with a fresh read of the children of ID 0,
            // this time with "add~" placeholders.
            this.treeView2.Nodes[0].Expand();      // 최상위 노드를 expand 한다.

            #endregion
        }

        /// <summary>
        /// Returns the treeTable ID of the selected node, or 0 for the root. SelectedNode is
        /// dereferenced without a check, so a selection must exist. The connection is closed at the
        /// end only if this method opened it, so callers that already hold it open keep using it.
        /// </summary>
        private long getSelectedNodeID2()
        {
            string ls_sql;
            string ls_node;
            int start = 0;
            int pos = 0;
            long ll_id = 0;
            bool ll_flag = false;

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                ll_flag = true;
            }
            if (ll_flag) { this.oleDbConnection1.Open(); }
            this.ii_treeChild2 = 1;

            do
            {
                // Splits the selected node's FullPath on backslashes and resolves one level per
                // query, each looked up by parent ID and name. The root text matches no row, so
                // the ID stays 0 and the next level is looked up under parent 0. Example:
                // "obsatec 가계부\지출\식비" runs three queries, and the last one returns the ID of 식비
                // under the ID of 지출. This is why names may not contain a backslash.
                start = this.treeView2.SelectedNode.FullPath.IndexOf("\\", start);
                // With no further separator, the last segment runs to the end of the path.
                // Example: for "R\A", the first pass finds the separator at 1 and takes "R"; the
                // second finds none, sets start to 3 and takes "A" from index 2; start then
                // becomes 4, which ends the loop.
                if (start < 0)
                {
                    start = this.treeView2.SelectedNode.FullPath.Length;
                }
                ls_node = this.treeView2.SelectedNode.FullPath.Substring(pos, start - pos);
                start = start + 1;
                pos = start;
                ls_sql = " select ";
                ls_sql += "\t\ttreeID, treeChild, treePath ";
                ls_sql += " from ";
                ls_sql += "\t\ttreeTable ";
                ls_sql += "\twhere ";
                // Only the numeric parent ID is concatenated into the SQL; the name goes to the ?
                // placeholder, so quotes in names pass intact. OleDb binds placeholders by
                // position, not by the parameter name.
                ls_sql += "\t\ttreeParent = " + ll_id.ToString();
                ls_sql += "\t\tand treeName = ?";

                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
                this.oleDbCommand1.Parameters.AddWithValue("@treeName", ls_node);
                System.Data.OleDb.OleDbDataReader dataReader1 = this.oleDbCommand1.ExecuteReader();
                this.ii_treeChild = 0;
                // When a level matches no row, ll_id keeps its previous value. When sibling names
                // repeat, the last row read wins.
                while (dataReader1.Read())
                {
                    ll_id = dataReader1.GetInt32(0);
                    this.ii_treeChild2 = dataReader1.GetInt32(1);
                }
                dataReader1.Close();
                this.oleDbCommand1.Dispose();

            } while (start < this.treeView2.SelectedNode.FullPath.Length);


            if (ll_flag) { this.oleDbConnection1.Close(); }

            return ll_id;
        }

        /// <summary>
        /// Loads the selected node's children from treeTable in treeOrder and replaces whatever
        /// sits under the node, including a placeholder left by makeTree2 or by an earlier call
        /// here. With ab_expand false, a node that is already expanded is left untouched.
        /// </summary>
        private void treeExpand2(bool ab_expand)
        {
            // ab_expand true 이면 강제로 확장하고 false 일 경우 collapse 상태이면 확장한다.
            if (this.treeView2.SelectedNode.IsExpanded && !ab_expand)
            {
                return;
            }

            long ll_id;
            string ls_sql;
            System.Windows.Forms.TreeNode treeNode;
            bool ll_flag = false;

            ll_id = this.getSelectedNodeID2();

            ls_sql = " select ";
            ls_sql += "\t\ttreeName, treeIcon, treeChild, treeID ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\ttreeTable ";
            ls_sql += " where ";
            ls_sql += "\t\ttreeParent = " + ll_id.ToString();
            ls_sql += "\torder by ";
            ls_sql += "\t\ttreeOrder asc ";

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                ll_flag = true;
            }
            if (ll_flag) { this.oleDbConnection1.Open(); }
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            System.Data.OleDb.OleDbDataReader dataReader1 = this.oleDbCommand1.ExecuteReader();
            // The children are cleared only after the reader has opened, and they are re-created
            // as new nodes, so earlier child node objects drop out of the tree.
            this.treeView2.SelectedNode.Nodes.Clear();
            while (dataReader1.Read())
            {
                treeNode = new System.Windows.Forms.TreeNode(dataReader1.GetString(0), dataReader1.GetInt32(1), dataReader1.GetInt32(1));
                // The placeholder text carries the child's name, but only its presence matters: it
                // keeps the node expandable until treeExpand2 runs on it.
                if (dataReader1.GetInt32(2) > 0)            // 하위노드가 존재
                {
                    string ls_string = dataReader1.GetString(0);
                    treeNode.Nodes.Add("add~" + ls_string);
                }
                this.treeView2.SelectedNode.Nodes.Add(treeNode);
            }
            dataReader1.Close();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();
        }

        /// <summary>
        /// Rebuilds the top level only when ib_isExpanded2 is false and then sets the flag, so
        /// later calls do nothing. The add, edit and delete handlers call it after they change
        /// rows.
        /// </summary>
        private void treeSelect2()
        {
            if (this.ib_isExpanded2 == false)
            {
                this.ib_isExpanded2 = true;

                this.makeTree2();

            }
        }

        /// <summary>
        /// Selecting a node also expands it, so the first click on a node loads its children
        /// through BeforeExpand.
        /// </summary>
        private void treeView2_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            treeSelect2();

            this.treeView2.SelectedNode.Expand();
        }

        private void treeView2_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // treeExpand2 and getSelectedNodeID2 work only from SelectedNode, so the node being
            // expanded must become the selection first; clicking +/- on an unselected node
            // therefore also selects it.
            this.treeView2.SelectedNode = e.Node;

            //노드 확장
            //+, - 기호 클릭시
            this.treeExpand2(false);
        }

        /// <summary>
        /// Marks the selected leaf as a favourite by setting treeFavorite = 'Y' on its row, then
        /// reloads the list. A collapsed node that still carries a placeholder child counts as
        /// having children and is refused.
        /// </summary>
        private void labelMoveData_Click(object sender, System.EventArgs e)
        {
            if (this.treeView2.SelectedNode.Nodes.Count > 0)
            {
                System.Windows.Forms.MessageBox.Show("[obsatec 분류 항목] 에서 현재 선택된 항목에 하위 항목이 존재합니다.\r\n\r\n최하위 항목을 선택해주십시오.", "확인", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            string str;

            str = this.treeView2.SelectedNode.Text;
            if (this.listView1.Items.IndexOf(new System.Windows.Forms.ListViewItem(str)) > -1)
            {
                System.Windows.Forms.MessageBox.Show("[자주 사용하는 분류 항목] 에 이미 존재합니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // The ID is resolved from the full path, so the update touches only this node's row
            // even when another branch has an item with the same name.
            long ll_nodeid = getSelectedNodeID2();

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                // The connection is opened here without noting whether it was already open; it is
                // closed below in either case.
                this.oleDbConnection1.Open();
            }

            str = " update ";
            str += "\t\ttreeTable ";
            str += " set ";
            str += "\t\ttreeFavorite = 'Y' ";
            str += " where ";
            str += "\t\ttreeID = " + ll_nodeid.ToString();

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(str, this.oleDbConnection1);
            this.oleDbCommand1.ExecuteNonQuery();

            this.oleDbCommand1.Dispose();

            // Closed before loadListView, which opens and closes the connection itself.
            this.oleDbConnection1.Close();

            this.loadListView();

            ib_moved = true;
        }

        /// <summary>
        /// Clears the favourite flag by name: every row whose treeName equals the selected list
        /// item is set to 'N'. This is why labelEdit_Click keeps favourite names unique.
        /// </summary>
        private void labelMoveNode_Click(object sender, System.EventArgs e)
        {
            if (this.listView1.SelectedItems.Count < 1)
            {
                System.Windows.Forms.MessageBox.Show("[자주 사용하는 분류 항목] 에서 제거할 항목을 우선 선택해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            string str;
            string new_str;

            // Only the first selected item is used. The list holds names only, so the name is the
            // sole link back to treeTable.
            new_str = this.listView1.SelectedItems[0].Text;

            long ll_nodeid = getSelectedNodeID2();

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            str = " update ";
            str += "\t\ttreeTable ";
            str += " set ";
            str += "\t\ttreeFavorite = 'N' ";
            str += " where ";
            str += "\t\ttreeName = ?";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(str, this.oleDbConnection1);
            this.oleDbCommand1.Parameters.AddWithValue("@treeName", new_str);
            this.oleDbCommand1.ExecuteNonQuery();

            this.oleDbCommand1.Dispose();

            this.oleDbConnection1.Close();

            this.loadListView();

            ib_moved = true;
        }

        /// <summary>
        /// Adds a child under the selected node. It checks which parents may take children, asks
        /// for the new item's details, inserts the row, updates the parent's counter and can move
        /// the parent's existing entries to the new child.
        /// </summary>
        private void labelAdd_Click(object sender, System.EventArgs e)
        {
            long ll_id;
            string ls_sql, path, type;
            bool ll_flag = false;

            if (this.treeView2.SelectedNode == null)
            {
                System.Windows.Forms.MessageBox.Show("추가할 상위 노드를 우선 선택하십시오.", "알림");
                return;
            }

            if (!this.treeView2.SelectedNode.IsSelected)
            {
                System.Windows.Forms.MessageBox.Show("추가할 상위 노드를 우선 선택하십시오.", "알림");
                return;
            }

            // These fixed categories never take children; they are matched by display text.
            if (this.treeView2.SelectedNode.Text == "자산 설정")
            {
                System.Windows.Forms.MessageBox.Show("[자산 설정] 항목에는 하위 항목을 추가할 수 없습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            else if (this.treeView2.SelectedNode.Text == "현금 입출금")
            {
                System.Windows.Forms.MessageBox.Show("[현금 입출금] 항목에는 하위 항목을 추가할 수 없습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            else if (this.treeView2.SelectedNode.Text == "적금")
            {
                System.Windows.Forms.MessageBox.Show("[적금] 항목에는 하위 항목을 추가할 수 없습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            else if (this.treeView2.SelectedNode.Text == "펀드")
            {
                System.Windows.Forms.MessageBox.Show("[펀드] 항목에는 하위 항목을 추가할 수 없습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // ll_id is the parent's row ID. It is used for every query below and becomes the
            // treeParent of the new row.
            ll_id = this.getSelectedNodeID2();

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                ll_flag = true;
            }
            if (ll_flag) { this.oleDbConnection1.Open(); }

            FormTreeViewSetName frm_setName = new FormTreeViewSetName("C");

            // Any other node passes its treeType to the dialog through setType before the dialog
            // is shown. The root is refused, so new rows are never top-level.
            if (this.treeView2.SelectedNode.Text != "obsatec 가계부")
            {
                ls_sql = "	select ";
                ls_sql += "		treeType ";
                ls_sql += "	from ";
                ls_sql += "		treeTable ";
                ls_sql += " where ";
                ls_sql += "		treeID = " + ll_id.ToString();
                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
                type = this.oleDbCommand1.ExecuteScalar().ToString();
                frm_setName.setType(type);
                this.oleDbCommand1.Dispose();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("최상위 항목에는 하위 항목을 추가할 수 없습니다.\r\n\r\n자산 관리, 수입, 지출중에서 하위 항목을 추가하십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                this.oleDbConnection1.Close();
                return;
            }

            // isCheck records that the parent already owns noteDetail entries, which decides
            // whether moving them is offered after the insert. If the count query fails, the
            // parent is treated as having none.
            bool isCheck = false;
            ls_sql = " select ";
            ls_sql += "\t\tcount (noteid) ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tnoteDetail ";
            ls_sql += "\twhere ";
            ls_sql += "\t\tnodeid = " + ll_id.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            string ls_count = "";
            try
            {
                ls_count = this.oleDbCommand1.ExecuteScalar().ToString();
            }
            catch (System.Exception ex)
            {
                string str = ex.Message;
                ls_count = "0";
            }
            this.oleDbCommand1.Dispose();
            if (ls_count != "0")
            {
                isCheck = true;
                if (System.Windows.Forms.MessageBox.Show("항목을 추가하시려는 현재 항목에 가계 자료가 있습니다.\r\n\r\n하위 항목을 추가하시게되면 기존의 자료가 자동으로 \r\n새로 추가된 하위 항목으로 이동을 하게 되거나\r\n사용자가 직접 가계부 검색에서 이동을 시킬 수 있습니다.\r\n\r\n관련된 자세한 내용은 고객센터의 자주 묻는 질문에서\r\n'하위 항목 확장' 에 대한 글을 참고해주십시오.\r\n\r\n\n하위 항목을 확장하시겠습니까 ?", "알림", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    this.oleDbConnection1.Close();
                    return;
                }
            }
            // After the dialog, checkModified returning false means the user cancelled and nothing
            // is written; the connection is closed on each early exit.
            frm_setName.ShowDialog();

            if (!frm_setName.checkModified())
            {
                this.oleDbConnection1.Close();
                return;
            }

            // A backslash would break getSelectedNodeID2, which splits the node's FullPath on that
            // character.
            if (frm_setName.getName().IndexOf("\\") > -1)
            {
                System.Windows.Forms.MessageBox.Show("항목명에 \\ 문자를 입력할 수 없습니다.", "알림");
                this.oleDbConnection1.Close();
                return;
            }

            System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode();
            System.Windows.Forms.TreeNode stn = this.treeView2.SelectedNode;
            System.Windows.Forms.TreeNode newTreeNode = new System.Windows.Forms.TreeNode(frm_setName.getName(), frm_setName.getIndex(), frm_setName.getIndex());
            // The new node appears in the tree before its row is written.
            stn.Nodes.Add(newTreeNode);

            // treePath lists ancestor IDs joined by underscores, starting from "0". Example:
            // adding under a parent with ID 12 whose treePath is "0_3" stores "0_3_12".
            if (ll_id == 0)
            {
                path = "0";
            }
            else
            {
                ls_sql = " select ";
                ls_sql += "\t\ttreePath ";
                ls_sql += "\tfrom ";
                ls_sql += "\t\ttreeTable ";
                ls_sql += "\twhere ";
                ls_sql += "\t\ttreeID = " + ll_id.ToString();
                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
                path = (string)this.oleDbCommand1.ExecuteScalar();
                path = path + "_" + ll_id.ToString();
                this.oleDbCommand1.Dispose();
            }

            // The new row goes first among its siblings: its order is their smallest treeOrder
            // minus one, so siblings at 5 and 7 give 4. With no siblings, min returns null and
            // ExecuteScalar gives DBNull, whose empty text makes Convert.ToInt32 throw. The
            // fallback then uses the largest treeid plus two, so 40 becomes 42, and 41 after the
            // decrement.
            int order = 0;
            ls_sql = " select ";
            ls_sql += "\t\tmin (treeOrder) ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\ttreeTable ";
            ls_sql += "\twhere ";
            ls_sql += "\t\ttreeParent = " + ll_id.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            try
            {
                order = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
            }
            catch (System.Exception ex1)
            {
                string str = ex1.Message;
                this.oleDbCommand1.Dispose();
                ls_sql = " select ";
                ls_sql += "\t\tmax (treeid) ";
                ls_sql += "\tfrom ";
                ls_sql += "\t\ttreeTable ";
                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
                order = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString()) + 2;
            }
            this.oleDbCommand1.Dispose();

            order = order - 1;

            // Icon index, parent ID, path and order are concatenated. Name, memo and type fill the
            // three ? placeholders in that order, which matches the order in which the parameters
            // are added.
            ls_sql = " insert ";
            ls_sql += " into treeTable ";
            ls_sql += "\t\t(treeName, treeMemo, treeIcon, treeType, treeParent, treePath, treeOrder) ";
            ls_sql += " values ";
            ls_sql += "\t\t(?, ?";
            ls_sql += "\t\t ," + frm_setName.getIndex().ToString() + ", ?";
            ls_sql += "\t\t ," + ll_id.ToString() + ", '" + path + "', " + order.ToString() + ")";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.Parameters.AddWithValue("@treeName", frm_setName.getName());
            this.oleDbCommand1.Parameters.AddWithValue("@treeMemo", frm_setName.getMemo());
            this.oleDbCommand1.Parameters.AddWithValue("@treeType", frm_setName.getTreeType());
            this.oleDbCommand1.ExecuteNonQuery();

            // treeChild is what gives the parent an expand placeholder in makeTree2 and
            // treeExpand2, so it grows with each insert and shrinks with each delete.
            ls_sql = " update ";
            ls_sql += "\t\ttreeTable ";
            ls_sql += "\tset ";
            ls_sql += "\t\ttreeChild = treeChild + 1";
            ls_sql += " where ";
            ls_sql += "\t\ttreeID = " + ll_id.ToString();
            this.oleDbCommand1.Dispose();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();

            // Moving the parent's entries takes the largest treeid as the new row's ID, which
            // relies on the insert just made having the highest ID; every noteDetail row that
            // points at the parent is repointed to that ID.
            if (isCheck == true)
            {
                if (System.Windows.Forms.MessageBox.Show("가계 자료가 있는 분류 항목에 새로 하위 항목을 추가하셨습니다.\r\n\r\n기존의 자료를 새로 추가한 항목으로 지금 모두 옮기시겠습니까 ? (권장) \r\n\r\n\r\n자동으로 옮기지 않으실 경우 가계부 검색에서 직접 옮기셔야합니다.\r\n\r\n자세한 내용은 '고객센터' 의 '자주묻는질문' 에서 '하위 항목 확장'\r\n글을 참고해주시기 바랍니다.", "알림", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                {
                    string ls_treeid = "";
                    ls_sql = " select ";
                    ls_sql += "\t\tmax (treeid) ";
                    ls_sql += "\tfrom ";
                    ls_sql += "\t\ttreeTable ";
                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
                    ls_treeid = this.oleDbCommand1.ExecuteScalar().ToString();
                    this.oleDbCommand1.Dispose();
                    path = path + "_" + ll_id.ToString();

                    ls_sql = " update ";
                    ls_sql += "\t\tnoteDetail ";
                    ls_sql += "\tset ";
                    ls_sql += "\t\tnodeid = " + ls_treeid.ToString();
                    ls_sql += "\twhere ";
                    ls_sql += "\t\tnodeid = " + ll_id.ToString();
                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
                    this.oleDbCommand1.ExecuteNonQuery();
                    this.oleDbCommand1.Dispose();
                }
            }

            this.oleDbConnection1.Close();

            // treeSelect2 rebuilds the top level only when ib_isExpanded2 is false; otherwise the
            // new child shows only through the node added above.
            treeSelect2();
            ib_moved = true;
        }

        /// <summary>
        /// When the root has children, appends a node with long text at the end of its child list
        /// and removes it at once. insPos is the count before the add, which is exactly the index
        /// of the appended node, so the list ends unchanged.
        /// </summary>
        private void clearTreeScroll2()
        {
            if (this.treeView2.Nodes[0].Nodes.Count > 0)
            {
                int insPos = this.treeView2.Nodes[0].GetNodeCount(false);
                this.treeView2.Nodes[0].Nodes.Add("1234567890123456789012345678901234567890123456789012345678901234567890");
                this.treeView2.Nodes[0].Nodes.RemoveAt(insPos);
            }
        }

        /// <summary>
        /// Renames or re-describes the selected item. The root and the fixed categories are refused
        /// by display text, the dialog is pre-filled from the row, and the row is updated with the
        /// new name, type, memo and icon.
        /// </summary>
        private void labelEdit_Click(object sender, System.EventArgs e)
        {
            long ll_id;
            string ls_sql;
            string ls_memo = "";
            string ls_type = "";
            int ll_imgnumb = 0;
            bool isCheck = false;

            if (this.treeView2.SelectedNode.Text == "obsatec 가계부")
            {
                System.Windows.Forms.MessageBox.Show("현재 선택된 항목은 최상위 항목입니다.\r\n\r\n최상위 항목의 이름은 변경할 수 없습니다.", "알림");
                return;
            }
            if (this.treeView2.SelectedNode.Text == "수입")
            {
                System.Windows.Forms.MessageBox.Show("수입 항목의 이름은 변경할 수 없습니다.", "알림");
                return;
            }
            if (this.treeView2.SelectedNode.Text == "지출")
            {
                System.Windows.Forms.MessageBox.Show("지출 항목의 이름은 변경할 수 없습니다.", "알림");
                return;
            }
            if (this.treeView2.SelectedNode.Text == "현금 입출금")
            {
                System.Windows.Forms.MessageBox.Show("현금 입출금 항목의 이름은 변경할 수 없습니다.", "알림");
                return;
            }
            if (this.treeView2.SelectedNode.Text == "자산 관리")
            {
                System.Windows.Forms.MessageBox.Show("[자산 관리] 항목의 이름은 변경할 수 없습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            if (this.treeView2.SelectedNode.Text == "자산 설정")
            {
                System.Windows.Forms.MessageBox.Show("[자산 설정] 항목의 이름은 변경할 수 없습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            if (this.treeView2.SelectedNode.Text == "적금")
            {
                System.Windows.Forms.MessageBox.Show("[적금] 항목의 이름은 변경할 수 없습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            if (this.treeView2.SelectedNode.Text == "펀드")
            {
                System.Windows.Forms.MessageBox.Show("[펀드] 항목의 이름은 변경할 수 없습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            FormTreeViewSetName frm_setName = new FormTreeViewSetName("C");

            ll_id = this.getSelectedNodeID2();

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                isCheck = true;
            }

            if (isCheck) { this.oleDbConnection1.Open(); }
            ls_sql = " select ";
            ls_sql += "\t\ttreeMemo, treeType, treeIcon ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\ttreeTable ";
            ls_sql += " where ";
            ls_sql += "\t\ttreeId = " + ll_id.ToString();

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            System.Data.OleDb.OleDbDataReader dataReader1 = this.oleDbCommand1.ExecuteReader();

            // treeMemo and treeType are read with GetString, so both must hold text for this row.
            // If no row matches, the dialog gets an empty memo and type and icon 0.
            while (dataReader1.Read())
            {
                ls_memo = dataReader1.GetString(0);
                ls_type = dataReader1.GetString(1);
                ll_imgnumb = dataReader1.GetInt32(2);
            }
            dataReader1.Close();
            this.oleDbCommand1.Dispose();

            frm_setName.setItem(this.treeView2.SelectedNode.Text, ls_memo, ls_type, ll_imgnumb);
            frm_setName.ShowDialog();

            // Cancelling leaves both the row and the tree as they were.
            if (!frm_setName.checkModified())
            {
                return;
            }

            // 자주 사용하는 분류는 이름을 체크한다.
            ls_sql = "	select ";
            ls_sql += "		count (treeID) ";
            ls_sql += "	from ";
            ls_sql += "		treeTable ";
            ls_sql += "	where ";
            ls_sql += "		treeFavorite = 'Y' ";
            ls_sql += "		and treeName = ?";
            // The row being edited is excluded, so keeping its own name passes. Any other
            // favourite with the requested name blocks the change, because favourites are removed
            // by name.
            ls_sql += "		and treeID <> " + ll_id.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.Parameters.AddWithValue("@treeName", frm_setName.getName());
            dataReader1 = this.oleDbCommand1.ExecuteReader();
            while (dataReader1.Read())
            {
                if (dataReader1.GetInt32(0) > 0)
                {
                    System.Windows.Forms.MessageBox.Show("변경하려는 이름이 자주 사용하는 항목에 설정된 다른 항목과 이름이 중복됩니다.\r\n\r\n다른 이름으로 설정해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    dataReader1.Close();
                    this.oleDbCommand1.Dispose();
                    this.oleDbConnection1.Close();
                    return;
                }
            }
            dataReader1.Close();
            this.oleDbCommand1.Dispose();


            // The tree node is renamed before the row. From here on FullPath, and so every ID
            // lookup, uses the new name, so the row must be renamed in the same pass.
            this.treeView2.SelectedNode.Text = frm_setName.getName();

            this.treeView2.SelectedNode.ImageIndex = frm_setName.getIndex();
            this.treeView2.SelectedNode.SelectedImageIndex = frm_setName.getIndex();

            System.Windows.Forms.TreeNode treeNode = new System.Windows.Forms.TreeNode(frm_setName.getName(), frm_setName.getIndex(), frm_setName.getIndex());

            ls_sql = " update ";
            ls_sql += "\t\ttreeTable " ;
            ls_sql += "\tset " ;
            // Also sets n_share to 'U' along with the edited fields. Name, type and memo bind by
            // position to the three placeholders, so the AddWithValue calls must keep this order;
            // the icon index is concatenated.
            ls_sql += "\t\tn_share = 'U',";
            ls_sql += "\t\ttreeName = ?,";
            ls_sql += "\t\ttreeType = ?,";
            ls_sql += "\t\ttreeMemo = ?,";
            ls_sql += "\t\ttreeIcon = " + frm_setName.getIndex();
            ls_sql += " where ";
            ls_sql += "\t\ttreeID = " + ll_id.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.Parameters.AddWithValue("@treeName", frm_setName.getName());
            this.oleDbCommand1.Parameters.AddWithValue("@treeType", frm_setName.getTreeType());
            this.oleDbCommand1.Parameters.AddWithValue("@treeMemo", frm_setName.getMemo());

            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();

            this.oleDbConnection1.Close();

            treeSelect2();

            ib_moved = true;
        }

        /// <summary>
        /// Deletes the selected leaf. It refuses the root, nodes with children, fixed categories,
        /// top-level rows and items still referenced in fixedOutput, insuretable, loanList or
        /// noteDetail. It then removes the row and its budget and bank rows, decrements the
        /// parent's treeChild and logs the ID in deletedNoteID.
        /// </summary>
        private void labelDelete_Click(object sender, System.EventArgs e)
        {
            string ls_sql;
            long ll_id = 0;
            long ll_parentid = 0;
            bool isCheck = false;
            ll_id = this.getSelectedNodeID2();

            // ID 0 means the path resolved to no row, which is the case for the root.
            if (ll_id == 0)
            {
                System.Windows.Forms.MessageBox.Show("현재 선택된 항목은 최상위 항목입니다.\r\n\r\n최상위 항목은 삭제할 수 없는 항목입니다.\r\n\r\n최하위 항목부터 삭제해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // Unloaded children count too, because a collapsed node with treeChild > 0 carries a
            // placeholder.
            if (this.treeView2.SelectedNode.Nodes.Count > 0)
            {
                System.Windows.Forms.MessageBox.Show("삭제 하려는 항목에 하위 항목이 존재합니다.\r\n\r\n하위 항목을 우선 삭제하십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            if (this.treeView2.SelectedNode.Text == "자산 관리")
            {
                System.Windows.Forms.MessageBox.Show("[자산 관리] 항목은 삭제할 수 없습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            if (this.treeView2.SelectedNode.Text == "자산 설정")
            {
                System.Windows.Forms.MessageBox.Show("[자산 설정] 항목은 삭제할 수 없습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            if (this.treeView2.SelectedNode.Text == "적금")
            {
                System.Windows.Forms.MessageBox.Show("[적금] 항목은 삭제할 수 없습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            if (this.treeView2.SelectedNode.Text == "펀드")
            {
                System.Windows.Forms.MessageBox.Show("[펀드] 항목은 삭제할 수 없습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // From here on, each refusal closes the connection before returning, so a declined
            // delete leaves nothing open.
            if (System.Windows.Forms.MessageBox.Show("현재 선택된 분류 항목인 [" + this.treeView2.SelectedNode.Text + "] 항목을 정말로 삭제하시겠습니까 ?", "알림", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }
            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                isCheck = true;
            }
            if (isCheck) { this.oleDbConnection1.Open(); }
            ls_sql = " select ";
            ls_sql += "\t\ttreeParent ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\ttreeTable ";
            ls_sql += " where ";
            ls_sql += "\t\ttreeID = " + ll_id.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            // A treeParent of 0 marks a top-level row; such rows are refused even when their names
            // are not among the fixed categories above.
            if (this.oleDbCommand1.ExecuteScalar().ToString() == "0")
            {
                System.Windows.Forms.MessageBox.Show("최상위 항목인 현금 입출금, 수입, 지출은 삭제할 수 없습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                this.oleDbCommand1.Dispose();
                this.oleDbConnection1.Close();
                return;
            }
            this.oleDbCommand1.Dispose();

            // Each dependent table is checked in turn, and any nonzero count stops the delete
            // before anything is removed.
            ls_sql = " select ";
            ls_sql += "\t\tcount (*) ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tfixedOutput ";
            ls_sql += "\twhere ";
            ls_sql += "\t\ttreeid = " + ll_id.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            string count = this.oleDbCommand1.ExecuteScalar().ToString();
            this.oleDbCommand1.Dispose();
            if (count.Trim() != "0" && count.Trim() != "")
            {
                System.Windows.Forms.MessageBox.Show("삭제 하려는 항목이 [고정 지출 관리] 에서 사용되고 있습니다.\n\r\n[고정 지출 관리] 에서 먼저 정정해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                this.oleDbCommand1.Dispose();
                this.oleDbConnection1.Close();
                return;
            }

            ls_sql = " select ";
            ls_sql += "\t\tcount (*) ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tinsuretable ";
            ls_sql += "\twhere ";
            ls_sql += "\t\titreeid = " + ll_id.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            count = this.oleDbCommand1.ExecuteScalar().ToString();
            this.oleDbCommand1.Dispose();
            if (count.Trim() != "0" && count.Trim() != "")
            {
                System.Windows.Forms.MessageBox.Show("삭제 하려는 항목이 [보험 관리] 에서 사용되고 있습니다.\n\r\n[보험 관리] 에서 먼저 정정해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                this.oleDbCommand1.Dispose();
                this.oleDbConnection1.Close();
                return;
            }

            // 대출리스트를 확인하고 대출리스트가 존재하면 그것 부터 삭제하도록 유도.
            System.Data.OleDb.OleDbConnection oleDbConnection4 = new System.Data.OleDb.OleDbConnection();
            string strExePath = System.Windows.Forms.Application.StartupPath;
            oleDbConnection4.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + strExePath + "\\lanrerelLoan.mdb\";User ID=Admin;Jet OLEDB:DataBase Password=<LOAN_DB_PASSWORD>";
            oleDbConnection4.Open();
            
            ls_sql = " select ";
            ls_sql += "\t\tcount (*) ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tloanList ";
            ls_sql += "\twhere ";
            ls_sql += "\t\tloanTree = " + ll_id.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection4);
            count = this.oleDbCommand1.ExecuteScalar().ToString();
            this.oleDbCommand1.Dispose();
            oleDbConnection4.Close();

            if (count.Trim() != "0" && count.Trim() != "")
            {
                System.Windows.Forms.MessageBox.Show("삭제 하려는 항목이 [대출 관리] 에서 사용되고 있습니다.\n\r\n[대출 관리] 에서 먼저 정정해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                this.oleDbCommand1.Dispose();
                this.oleDbConnection1.Close();
                return;
            }

            ls_sql = " select ";
            ls_sql += "\t\tcount (noteValue) ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\tnoteDetail ";
            ls_sql += "\twhere ";
            ls_sql += "\t\tnodeID = " + ll_id.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            count = this.oleDbCommand1.ExecuteScalar().ToString();
            // count(noteValue) counts only rows whose noteValue is not null, so the delete below
            // can still remove entries whose noteValue is null.
            if (count.Trim() != "" && Convert.ToInt32(count) > 0)
            {
                System.Windows.Forms.MessageBox.Show("삭제 하려는 항목에 가계부 입력 자료들이 존재합니다.\r\n\r\n가계부 자료를 먼저 삭제해주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                this.oleDbCommand1.Dispose();
                this.oleDbConnection1.Close();
                return;
            }
            this.oleDbCommand1.Dispose();

            ls_sql = " delete ";
            ls_sql += "\t\tfrom noteDetail ";
            ls_sql += "\twhere ";
            ls_sql += "\t\tnodeID = " + ll_id.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();

            // treeParent must be read before the row is deleted further down, because it names the
            // row whose treeChild is decremented; the cast expects the value to come back as an
            // int.
            ls_sql = "select ";
            ls_sql += "\t\ttreeParent ";
            ls_sql += "from ";
            ls_sql += "\t\ttreeTable ";
            ls_sql += "where ";
            ls_sql += "\t\ttreeID = " + ll_id.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            ll_parentid = (int)this.oleDbCommand1.ExecuteScalar();
            this.oleDbCommand1.Dispose();


            // The parent's treeChild drops by one, so the parent loses its expand placeholder once
            // the count reaches zero.
            ls_sql = " update ";
            ls_sql += "\t\ttreeTable ";
            ls_sql += "\tset ";
            ls_sql += "\t\ttreeChild = treeChild - 1";
            ls_sql += " where ";
            ls_sql += "\t\ttreeID = " + ll_parentid.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();

            ls_sql = " delete ";
            ls_sql += "\t\tfrom treeTable ";
            ls_sql += "\twhere ";
            ls_sql += "\t\ttreeID = " + ll_id.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();

            // Budget and bank rows keyed by this treeID are removed with it without a prior count.
            ls_sql = " delete ";
            ls_sql += "\t\tfrom budgetTable ";
            ls_sql += "\twhere ";
            ls_sql += "\t\ttreeID = " + ll_id.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();

            ls_sql = " delete ";
            ls_sql += "\t\tfrom budgetList ";
            ls_sql += "\twhere ";
            ls_sql += "\t\ttreeID = " + ll_id.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();

            ls_sql = " delete ";
            ls_sql += "\t\tfrom bankDetail ";
            ls_sql += "\twhere ";
            ls_sql += "\t\ttreeID = " + ll_id.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();

            // Records the removed tree ID in deletedNoteID, with chk set to 'treeTable'.
            ls_sql = " insert into deletedNoteID ";
            ls_sql += "\t\t(noteID, chk) ";
            ls_sql += "\tvalues ";
            ls_sql += "\t\t(" + ll_id.ToString() + ", 'treeTable') ";
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();

            this.oleDbConnection1.Close();

            // The tree node is removed only after every SQL statement has run.
            this.treeView2.Nodes.Remove(this.treeView2.SelectedNode);

            treeSelect2();

            // The control must sit directly inside a uc_main, because Parent is cast to that type
            // before setStatus is called.
            uc_main ucm = (uc_main)this.Parent;
            ucm.setStatus();

            ib_moved = true;
        }

        /// <summary>
        /// Rebuilds the favourites list from every row with treeFavorite = 'Y', in the order the
        /// database returns them. A treeIcon of -1 is shown with image 0 from imageList2. The
        /// connection is opened only if closed, but it is always closed at the end.
        /// </summary>
        public void loadListView()
        {
            this.listView1.Items.Clear();
            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            string strSql = " select ";
            strSql += "\t\ttreeName, treeIcon ";
            strSql += " from ";
            strSql += "\t\ttreeTable ";
            strSql += " where ";
            strSql += "\t\ttreeFavorite = 'Y'";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(strSql, this.oleDbConnection1);
            System.Data.OleDb.OleDbDataReader dataReader1 = this.oleDbCommand1.ExecuteReader();

            while (dataReader1.Read())
            {
                if (dataReader1.GetInt32(1) == -1)
                {
                    this.listView1.Items.Add(dataReader1.GetString(0), 0);
                }
                else
                {
                    this.listView1.Items.Add(dataReader1.GetString(0), dataReader1.GetInt32(1));
                }
            }
            dataReader1.Close();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();

        }

        /// <summary>
        /// Moves the selected item ahead of all its siblings by giving it a treeOrder one below the
        /// smallest among them. Example: with siblings at 3, 5 and 8, moving the one at 8 stores 2.
        /// If the first sibling row is the item itself, the move is refused.
        /// </summary>
        private void labelMoveTop_Click(object sender, System.EventArgs e)
        {
            string ls_sql;
            long ll_id = 0;
            long parent = 0;
            int li_order = 0;
            bool isCheck = false;
            int li_tmp = 0;

            // A Label does not take focus, so this check passes only while the tree still holds
            // focus from the user's last click in it.
            if (!this.treeView2.Focused)
            {
                System.Windows.Forms.MessageBox.Show("왼쪽의 [가계부 분류 항목] 에서 이동을 원하시는 분류 항목을 우선 선택해주십시오.", "알리", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            ll_id = this.getSelectedNodeID2();

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                isCheck = true;
            }
            if (isCheck) { this.oleDbConnection1.Open(); }

            ls_sql = "select ";
            ls_sql += "\t\ttreeParent ";
            ls_sql += "from ";
            ls_sql += "\t\ttreeTable ";
            ls_sql += "where ";
            ls_sql += "\t\ttreeID = " + ll_id.ToString();

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            parent = (int)this.oleDbCommand1.ExecuteScalar();
            this.oleDbCommand1.Dispose();

            ls_sql = " select ";
            ls_sql += "\t\ttreeOrder ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\ttreeTable ";
            ls_sql += "\twhere ";
            ls_sql += "\t\ttreeID = " + ll_id.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            li_order = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
            this.oleDbCommand1.Dispose();

            ls_sql = " select ";
            ls_sql += "\t\ttreeOrder, treeID ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\ttreeTable ";
            ls_sql += "\twhere ";
            ls_sql += "\t\ttreeParent = " + parent.ToString();
            ls_sql += "\torder by ";
            ls_sql += "\t\ttreeOrder asc";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            System.Data.OleDb.OleDbDataReader dataReader1 = this.oleDbCommand1.ExecuteReader();
            // Starting from the item's own ID means that an empty result also reads as already
            // first.
            long ll_tmpID = Convert.ToInt32(ll_id);
            while (dataReader1.Read())
            {
                ll_tmpID = dataReader1.GetInt32(1);
                try
                {
                    // treeOrder is read as a double and rounded to int. If that read fails, the
                    // base becomes 0 and the item is stored at -1.
                    li_tmp = Convert.ToInt32(dataReader1.GetDouble(0));
                }
                catch (Exception ex)
                {
                    string str = ex.Message;
                    li_tmp = 0;
                }

                break;
            }
            dataReader1.Close();
            this.oleDbCommand1.Dispose();

            if (ll_tmpID != ll_id)
            {
                li_tmp = li_tmp - 1;
                ls_sql = " update ";
                ls_sql += "\t\ttreeTable ";
                ls_sql += "\tset ";
                ls_sql += "\t\ttreeOrder = " + li_tmp.ToString();
                ls_sql += "\twhere ";
                ls_sql += "\t\ttreeID = " + ll_id.ToString();
                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
                this.oleDbCommand1.ExecuteNonQuery();
                this.oleDbCommand1.Dispose();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("[" + this.treeView2.SelectedNode.Text + "] 항목은 현재 제일 상위에 위치하고 있습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                this.oleDbConnection1.Close();
                return;
            }

            this.oleDbConnection1.Close();

            // Collapsing the parent moves the selection onto it, so the Expand that follows raises
            // BeforeExpand on the parent, and treeExpand2 reloads its children in the new order.
            this.treeView2.SelectedNode.Parent.Toggle();
            this.treeView2.SelectedNode.Expand();
        }

        /// <summary>
        /// Swaps the item's treeOrder with that of the sibling just above it in ascending order.
        /// </summary>
        private void labelMoveUp_Click(object sender, System.EventArgs e)
        {
            if (!this.treeView2.Focused)
            {
                System.Windows.Forms.MessageBox.Show("왼쪽의 [가계부 분류 항목] 에서 이동을 원하시는 분류 항목을 우선 선택해주십시오.", "알리", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            string ls_sql;
            long ll_id = 0;
            long parent = 0;
            int li_order = 0;
            int ll_cnt = 0;
            bool isCheck = false;
            long ll_nxtOrder = 0;

            ll_id = this.getSelectedNodeID2();

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                isCheck = true;
            }
            if (isCheck) { this.oleDbConnection1.Open(); }

            ls_sql = "select ";
            ls_sql += "\t\ttreeParent ";
            ls_sql += "from ";
            ls_sql += "\t\ttreeTable ";
            ls_sql += "where ";
            ls_sql += "\t\ttreeID = " + ll_id.ToString();

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            parent = (int)this.oleDbCommand1.ExecuteScalar();
            this.oleDbCommand1.Dispose();

            ls_sql = " select ";
            ls_sql += "\t\ttreeOrder ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\ttreeTable ";
            ls_sql += "\twhere ";
            ls_sql += "\t\ttreeID = " + ll_id.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            li_order = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
            this.oleDbCommand1.Dispose();

            ls_sql = " select ";
            ls_sql += "\t\ttreeOrder, treeID ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\ttreeTable ";
            ls_sql += "\twhere ";
            ls_sql += "\t\ttreeParent = " + parent.ToString();
            ls_sql += "\torder by ";
            ls_sql += "\t\ttreeOrder asc";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            System.Data.OleDb.OleDbDataReader dataReader1 = this.oleDbCommand1.ExecuteReader();
            // ll_cnt starts as the item's own ID and takes the ID of each sibling read before the
            // item; if the item is the first row, ll_cnt never changes and the move is refused.
            // Example: with siblings at 2, 5 and 9, moving the one at 9 records the row at 5,
            // stops at 9, then stores 5 on the item and 9 on that sibling.
            ll_cnt = Convert.ToInt32(ll_id);
            while (dataReader1.Read())
            {
                // Matching is by order value, so when two siblings share the item's order, the
                // loop stops at whichever of them comes first.
                if (Convert.ToInt32(dataReader1.GetDouble(0)) == li_order)
                {
                    break;
                }
                ll_cnt = dataReader1.GetInt32(1);
                ll_nxtOrder = Convert.ToInt32(dataReader1.GetDouble(0));
            }
            dataReader1.Close();
            this.oleDbCommand1.Dispose();

            if (ll_cnt != ll_id)
            {
                ls_sql = " update ";
                ls_sql += "\t\ttreeTable ";
                ls_sql += "\tset ";
                ls_sql += "\t\ttreeOrder = " + ll_nxtOrder.ToString();
                ls_sql += "\twhere ";
                ls_sql += "\t\ttreeID = " + ll_id.ToString();
                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
                this.oleDbCommand1.ExecuteNonQuery();
                this.oleDbCommand1.Dispose();

                ls_sql = " update ";
                ls_sql += "\t\ttreeTable ";
                ls_sql += "\tset ";
                ls_sql += "\t\ttreeOrder = " + li_order.ToString();
                ls_sql += "\twhere ";
                ls_sql += "\t\ttreeID = " + ll_cnt.ToString();
                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
                this.oleDbCommand1.ExecuteNonQuery();
                this.oleDbCommand1.Dispose();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("[" + this.treeView2.SelectedNode.Text + "] 항목은 현재 제일 상위에 위치하고 있습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                this.oleDbConnection1.Close();
                return;
            }

            this.oleDbConnection1.Close();

            this.treeView2.SelectedNode.Parent.Toggle();
            this.treeView2.SelectedNode.Expand();
        }

        /// <summary>
        /// Same swap as labelMoveUp_Click, but the siblings are read in descending treeOrder, so
        /// the row recorded before the item is the one just below it.
        /// </summary>
        private void labelMoveDown_Click(object sender, System.EventArgs e)
        {
            if (!this.treeView2.Focused)
            {
                System.Windows.Forms.MessageBox.Show("왼쪽의 [가계부 분류 항목] 에서 이동을 원하시는 분류 항목을 우선 선택해주십시오.", "알리", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            string ls_sql;
            long ll_id = 0;
            long parent = 0;
            int li_order = 0;
            int ll_cnt = 0;
            bool isCheck = false;
            long ll_nxtOrder = 0;

            ll_id = this.getSelectedNodeID2();

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                isCheck = true;
            }
            if (isCheck) { this.oleDbConnection1.Open(); }

            ls_sql = "select ";
            ls_sql += "\t\ttreeParent ";
            ls_sql += "from ";
            ls_sql += "\t\ttreeTable ";
            ls_sql += "where ";
            ls_sql += "\t\ttreeID = " + ll_id.ToString();

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            parent = (int)this.oleDbCommand1.ExecuteScalar();
            this.oleDbCommand1.Dispose();

            ls_sql = " select ";
            ls_sql += "\t\ttreeOrder ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\ttreeTable ";
            ls_sql += "\twhere ";
            ls_sql += "\t\ttreeID = " + ll_id.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            li_order = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
            this.oleDbCommand1.Dispose();

            ls_sql = " select ";
            ls_sql += "\t\ttreeOrder, treeID ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\ttreeTable ";
            ls_sql += "\twhere ";
            ls_sql += "\t\ttreeParent = " + parent.ToString();
            ls_sql += "\torder by ";
            ls_sql += "\t\ttreeOrder desc ";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            System.Data.OleDb.OleDbDataReader dataReader1 = this.oleDbCommand1.ExecuteReader();
            ll_cnt = Convert.ToInt32(ll_id);
            // Example: orders 2, 5 and 9 are read as 9, 5, 2. Moving the one at 2 records 9 and
            // then 5, stops at 2, and swaps, leaving the item at 5 and that sibling at 2.
            while (dataReader1.Read())
            {
                if (Convert.ToInt32(dataReader1.GetDouble(0)) == li_order)
                {
                    break;
                }
                ll_cnt = dataReader1.GetInt32(1);
                ll_nxtOrder = Convert.ToInt32(dataReader1.GetDouble(0));
            }
            dataReader1.Close();
            this.oleDbCommand1.Dispose();

            if (ll_cnt != ll_id)
            {
                ls_sql = " update ";
                ls_sql += "\t\ttreeTable ";
                ls_sql += "\tset ";
                ls_sql += "\t\ttreeOrder = " + ll_nxtOrder.ToString();
                ls_sql += "\twhere ";
                ls_sql += "\t\ttreeID = " + ll_id.ToString();
                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
                this.oleDbCommand1.ExecuteNonQuery();
                this.oleDbCommand1.Dispose();

                ls_sql = " update ";
                ls_sql += "\t\ttreeTable ";
                ls_sql += "\tset ";
                ls_sql += "\t\ttreeOrder = " + li_order.ToString();
                ls_sql += "\twhere ";
                ls_sql += "\t\ttreeID = " + ll_cnt.ToString();
                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
                this.oleDbCommand1.ExecuteNonQuery();
                this.oleDbCommand1.Dispose();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("[" + this.treeView2.SelectedNode.Text + "] 항목은 현재 제일 하위에 위치하고 있습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                this.oleDbConnection1.Close();
                return;
            }

            this.oleDbConnection1.Close();

            this.treeView2.SelectedNode.Parent.Toggle();
            this.treeView2.SelectedNode.Expand();
        }

        /// <summary>
        /// Moves the item after all its siblings. The first row in descending order holds the
        /// largest treeOrder, and the item gets that value plus one, so a largest value of 8 gives
        /// 9. If that row is the item itself, it is already last and nothing changes.
        /// </summary>
        private void labelMoveBottom_Click(object sender, System.EventArgs e)
        {
            if (!this.treeView2.Focused)
            {
                System.Windows.Forms.MessageBox.Show("왼쪽의 [가계부 분류 항목] 에서 이동을 원하시는 분류 항목을 우선 선택해주십시오.", "알리", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            string ls_sql;
            long ll_id = 0;
            long parent = 0;
            int li_order = 0;
            bool isCheck = false;
            int ll_tmp = 0;

            ll_id = this.getSelectedNodeID2();

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                isCheck = true;
            }
            if (isCheck) { this.oleDbConnection1.Open(); }

            ls_sql = "select ";
            ls_sql += "\t\ttreeParent ";
            ls_sql += "from ";
            ls_sql += "\t\ttreeTable ";
            ls_sql += "where ";
            ls_sql += "\t\ttreeID = " + ll_id.ToString();

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            parent = (int)this.oleDbCommand1.ExecuteScalar();
            this.oleDbCommand1.Dispose();

            ls_sql = " select ";
            ls_sql += "\t\ttreeOrder ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\ttreeTable ";
            ls_sql += "\twhere ";
            ls_sql += "\t\ttreeID = " + ll_id.ToString();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            li_order = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
            this.oleDbCommand1.Dispose();

            ls_sql = " select ";
            ls_sql += "\t\ttreeOrder, treeID ";
            ls_sql += "\tfrom ";
            ls_sql += "\t\ttreeTable ";
            ls_sql += "\twhere ";
            ls_sql += "\t\ttreeParent = " + parent.ToString();
            ls_sql += "\torder by ";
            ls_sql += "\t\ttreeOrder desc";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            System.Data.OleDb.OleDbDataReader dataReader1 = this.oleDbCommand1.ExecuteReader();
            long ll_tmpID = Convert.ToInt32(ll_id);
            while (dataReader1.Read())
            {
                ll_tmpID = dataReader1.GetInt32(1);
                ll_tmp = Convert.ToInt32(dataReader1.GetDouble(0));

                break;
            }
            dataReader1.Close();
            this.oleDbCommand1.Dispose();

            if (ll_tmpID != ll_id)
            {
                ll_tmp = ll_tmp + 1;
                ls_sql = " update ";
                ls_sql += "\t\ttreeTable ";
                ls_sql += "\tset ";
                ls_sql += "\t\ttreeOrder = " + ll_tmp.ToString();
                ls_sql += "\twhere ";
                ls_sql += "\t\ttreeID = " + ll_id.ToString();
                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
                this.oleDbCommand1.ExecuteNonQuery();
                this.oleDbCommand1.Dispose();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("[" + this.treeView2.SelectedNode.Text + "] 항목은 현재 제일 하위에 위치하고 있습니다.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                this.oleDbConnection1.Close();
                return;
            }

            this.oleDbConnection1.Close();

            // Same collapse-and-expand refresh as the other move handlers, which reloads the
            // parent's children in their new order.
            this.treeView2.SelectedNode.Parent.Toggle();
            this.treeView2.SelectedNode.Expand();
        }


    }
}
#pragma warning restore 1591
