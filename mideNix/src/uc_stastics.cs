/*
 * A Windows Forms user control that computes four ranked statistics per category node from a Jet
 * database through OleDb and shows each in its own DataWindow list: summed note values, note
 * counts, eval-weighted value sums and counts of evaluated notes. Each list is filled by a set
 * method that builds SQL from the filter controls, then re-sorted and ranked by the matching sort
 * method. The filter state shared by all queries lives in the placeholder texts of the date boxes,
 * the combo boxes, the top-N spinner and il_treeID, which the draggable item-tree popup sets. A
 * list clicked by the user becomes the export target, which is written as tab text or an HTML
 * table with a header block added in front.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Data.OleDb;


namespace mideNix
{
	/// <summary>
	/// uc_stastics에 대한 요약 설명입니다.
	/// </summary>
	public class uc_stastics : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.CheckBox checkBoxSubTree;
		private System.Windows.Forms.TextBox textBoxTreePath;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox textBoxPayDateTo;
		private System.Windows.Forms.TextBox textBoxPayDateFrom;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBoxDateTo;
		private System.Windows.Forms.TextBox textBoxDateFrom;
		private Sybase.DataWindow.DataWindowControl dw_valueList;
		private Sybase.DataWindow.DataWindowControl dw_treeList;
		private System.Windows.Forms.PictureBox pictureBoxReset;
		private System.Windows.Forms.PictureBox pictureBoxSet;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.GroupBox groupBox11;
		private Sybase.DataWindow.DataWindowControl dw_graph;
		private System.Windows.Forms.ComboBox comboBoxPayType;
		private System.Windows.Forms.ComboBox comboBoxType;
		private System.Windows.Forms.RadioButton radioButtonValueTop;
		private System.Windows.Forms.RadioButton radioButtonValueBottom;
		private System.Windows.Forms.RadioButton radioButtonTreePath;
		private System.Windows.Forms.RadioButton radioButtonTreeName;
		private System.Windows.Forms.NumericUpDown numericUpDownNumber;
		private System.Windows.Forms.RadioButton radioButtonPercent;
		private System.Windows.Forms.RadioButton radioButtonCount;
		private Sybase.DataWindow.DataWindowControl dw_amountList;
		private System.Windows.Forms.RadioButton radioButtonAmountTop;
		private System.Windows.Forms.RadioButton radioButtonAmountBottom;
		private System.Windows.Forms.RadioButton radioButtonFrequencyTop;
		private System.Windows.Forms.RadioButton radioButtonFrequencyBottom;
		private Sybase.DataWindow.DataWindowControl dw_frequencyList;
		private System.Windows.Forms.RadioButton radioButtonCountBottom;
        private RadioButton radioButtonCountTop;
        private IContainer components;
        private OleDbConnection oleDbConnection1;
        private OleDbCommand oleDbCommand1;
		private Label labelGraphTitle;
		/// <summary>
		/// Screen position of the mouse when a drag on the item-tree popup starts; the move
		/// handlers measure the drag offset from this point.
		/// </summary>
		private Point ipt_mousePoint;
		/// <summary>
		/// Location of the item-tree popup when the drag started; the move handlers add the mouse
		/// offset to it.
		/// </summary>
		private Point ipt_formLocation;
		/// <summary>
		/// Category node that every query filters on; 0 means no node was picked and the queries
		/// cover every category under the root.
		/// </summary>
		private long il_treeID = 0;
		private System.Windows.Forms.PictureBox pictureBoxAll ;
		private OleDbConnection oleDbConnection2;
		private OleDbCommand oleDbCommand2;
		/// <summary>
		/// Raised only while dw_valueList.Reset runs, so its RowFocusChanging handler ignores the
		/// focus events that clearing the rows raises.
		/// </summary>
		private bool ib_valueResetChk = false;
		private bool ib_treeResetChk = false;
		private bool ib_amountResetChk = false;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private Label label19;
		private Label labelBudget;
		private Label labelBudgetAmount;
		private Label label3;
		private Label label14;
		private Label label22;
		private Label labelOutputAverage;
		private Label labelOutputMin;
		private Label labelOutputMax;
		private System.Windows.Forms.PictureBox pictureBoxExcel;
		private SaveFileDialog saveFileDialog1;
		/// <summary>
		/// Same reset guard as the other ResetChk flags, for dw_frequencyList.
		/// </summary>
		private bool ib_frequencyResetChk = false;
        private Label labelDwName;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        private PictureBox pictureBox6;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private PictureBox pictureBox7;
        private PictureBox pictureBox8;
        private Panel panel4;
        private PictureBox pictureBox9;
        private Panel panel5;
        private PictureBox pictureBox10;
        private Panel panel6;
        private uc_itemTree uc_itemTree1;
        /// <summary>
        /// Export target chosen by clicking a list: 0 none, 1 eval amount, 2 value, 3 frequency, 4
        /// item count, 5 the graph, which cannot be saved.
        /// </summary>
        private int ii_selectedDW = 0;
        /// <summary>
        /// Raw storage location as returned by uc_main, kept before "C" is turned into the startup
        /// path; it is what the calendar dialogs receive.
        /// </summary>
        private string is_storageLocation;
        public uc_stastics()
		{
			// Windows Form 디자이너 지원에 필요합니다.
			InitializeComponent();

            // The value "C" means the database sits next to the executable; any other value is
            // used as the folder path itself.
            string gs_dbLocation;
            gs_dbLocation = uc_main.getStorageLocation();
            is_storageLocation = gs_dbLocation;
            if ( gs_dbLocation == "C")
            {
                gs_dbLocation = Application.StartupPath;
            }

            String gs_sLocation = Application.StartupPath;
            // Both connections point at the same lanrerelData.mdb file in the chosen folder,
            // replacing the path written by the designer; the path is wrapped in quotes so folders
            // with spaces still work.
            oleDbConnection1.ConnectionString = @"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=""" + gs_dbLocation + @"\" + "lanrerelData.mdb" + @""";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

            // A second connection to the same file lets getFullTreePath run its lookups while a
            // reader on oleDbConnection1 is still open inside the set methods.
            oleDbConnection2.ConnectionString = @"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=""" + gs_dbLocation + @"\" + "lanrerelData.mdb" + @""";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

            // The DataWindow library is loaded from the executable folder, not from the fixed
            // folder that InitializeComponent writes.
            dw_valueList.LibraryList = gs_sLocation + "\\yuritdw.pbl";
			dw_frequencyList.LibraryList = gs_sLocation + "\\yuritdw.pbl";
			dw_amountList.LibraryList = gs_sLocation + "\\yuritdw.pbl";
			dw_treeList.LibraryList = gs_sLocation + "\\yuritdw.pbl";
			dw_graph.LibraryList = gs_sLocation + "\\yuritdw.pbl";

			// The four lists share one DataWindow object with datatitle, datavalue and dataorder
			// columns; the graph uses its own object with monthname, i_month, o_month and s_month.
			dw_valueList.DataWindowObject = "dw_notestastics";
			dw_amountList.DataWindowObject = "dw_notestastics";
			dw_frequencyList.DataWindowObject = "dw_notestastics";
			dw_treeList.DataWindowObject = "dw_notestastics";
			dw_graph.DataWindowObject = "dw_year_stastics_small";

			dw_valueList.SetRedrawOn() ;
			dw_amountList.SetRedrawOn() ;
			dw_frequencyList.SetRedrawOn() ;
			dw_treeList.SetRedrawOn() ;
			dw_graph.SetRedrawOn() ;
		}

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
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_stastics));
            this.comboBoxPayType = new System.Windows.Forms.ComboBox();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.radioButtonValueTop = new System.Windows.Forms.RadioButton();
            this.radioButtonValueBottom = new System.Windows.Forms.RadioButton();
            this.dw_valueList = new Sybase.DataWindow.DataWindowControl();
            this.radioButtonTreePath = new System.Windows.Forms.RadioButton();
            this.radioButtonTreeName = new System.Windows.Forms.RadioButton();
            this.numericUpDownNumber = new System.Windows.Forms.NumericUpDown();
            this.textBoxDateFrom = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxDateTo = new System.Windows.Forms.TextBox();
            this.checkBoxSubTree = new System.Windows.Forms.CheckBox();
            this.textBoxTreePath = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxPayDateTo = new System.Windows.Forms.TextBox();
            this.textBoxPayDateFrom = new System.Windows.Forms.TextBox();
            this.radioButtonPercent = new System.Windows.Forms.RadioButton();
            this.radioButtonCount = new System.Windows.Forms.RadioButton();
            this.dw_amountList = new Sybase.DataWindow.DataWindowControl();
            this.radioButtonAmountTop = new System.Windows.Forms.RadioButton();
            this.radioButtonAmountBottom = new System.Windows.Forms.RadioButton();
            this.radioButtonFrequencyTop = new System.Windows.Forms.RadioButton();
            this.radioButtonFrequencyBottom = new System.Windows.Forms.RadioButton();
            this.dw_frequencyList = new Sybase.DataWindow.DataWindowControl();
            this.pictureBoxReset = new System.Windows.Forms.PictureBox();
            this.pictureBoxSet = new System.Windows.Forms.PictureBox();
            this.radioButtonCountBottom = new System.Windows.Forms.RadioButton();
            this.radioButtonCountTop = new System.Windows.Forms.RadioButton();
            this.dw_treeList = new Sybase.DataWindow.DataWindowControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxAll = new System.Windows.Forms.PictureBox();
            this.pictureBoxExcel = new System.Windows.Forms.PictureBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.dw_graph = new Sybase.DataWindow.DataWindowControl();
            this.labelGraphTitle = new System.Windows.Forms.Label();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.labelOutputAverage = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.labelOutputMin = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.labelBudgetAmount = new System.Windows.Forms.Label();
            this.labelOutputMax = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.labelBudget = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.labelDwName = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.uc_itemTree1 = new mideNix.uc_itemTree();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumber)).BeginInit();
            this.groupBox11.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxPayType
            // 
            this.comboBoxPayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPayType.Items.AddRange(new object[] {
            "전체",
            "현금",
            "통장 - 입금",
            "통장 - 출금",
            "카드 - 일시불",
            "카드 - 할부"});
            this.comboBoxPayType.Location = new System.Drawing.Point(644, 188);
            this.comboBoxPayType.Name = "comboBoxPayType";
            this.comboBoxPayType.Size = new System.Drawing.Size(160, 20);
            this.comboBoxPayType.TabIndex = 102;
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.Items.AddRange(new object[] {
            "전체",
            "지출",
            "수입",
            "예산"});
            this.comboBoxType.Location = new System.Drawing.Point(339, 70);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(53, 20);
            this.comboBoxType.TabIndex = 7;
            this.comboBoxType.Visible = false;
            // 
            // radioButtonValueTop
            // 
            this.radioButtonValueTop.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonValueTop.Checked = true;
            this.radioButtonValueTop.Location = new System.Drawing.Point(5, 7);
            this.radioButtonValueTop.Name = "radioButtonValueTop";
            this.radioButtonValueTop.Size = new System.Drawing.Size(88, 20);
            this.radioButtonValueTop.TabIndex = 1;
            this.radioButtonValueTop.TabStop = true;
            this.radioButtonValueTop.Text = "높은 금액순";
            this.radioButtonValueTop.CheckedChanged += new System.EventHandler(this.radioButtonValueTop_CheckedChanged);
            // 
            // radioButtonValueBottom
            // 
            this.radioButtonValueBottom.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonValueBottom.Location = new System.Drawing.Point(92, 8);
            this.radioButtonValueBottom.Name = "radioButtonValueBottom";
            this.radioButtonValueBottom.Size = new System.Drawing.Size(88, 18);
            this.radioButtonValueBottom.TabIndex = 2;
            this.radioButtonValueBottom.Text = "낮은 금액순";
            this.radioButtonValueBottom.CheckedChanged += new System.EventHandler(this.radioButtonValueBottom_CheckedChanged);
            // 
            // dw_valueList
            // 
            this.dw_valueList.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_valueList.DataWindowObject = "dw_notestastics";
            this.dw_valueList.LibraryList = "C:\\Program Files\\CyraRia\\lanrerel\\yuritdw.pbl";
            this.dw_valueList.Location = new System.Drawing.Point(323, 43);
            this.dw_valueList.Name = "dw_valueList";
            this.dw_valueList.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_valueList.Size = new System.Drawing.Size(294, 222);
            this.dw_valueList.TabIndex = 0;
            this.dw_valueList.Text = "dataWindowControl1";
            this.dw_valueList.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_valueList_RowFocusChanging);
            this.dw_valueList.Click += new System.EventHandler(this.dw_valueList_Click);
            // 
            // radioButtonTreePath
            // 
            this.radioButtonTreePath.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonTreePath.Location = new System.Drawing.Point(5, 29);
            this.radioButtonTreePath.Name = "radioButtonTreePath";
            this.radioButtonTreePath.Size = new System.Drawing.Size(135, 18);
            this.radioButtonTreePath.TabIndex = 1;
            this.radioButtonTreePath.Text = "분류 항목 전체 경로";
            // 
            // radioButtonTreeName
            // 
            this.radioButtonTreeName.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonTreeName.Checked = true;
            this.radioButtonTreeName.Location = new System.Drawing.Point(5, 4);
            this.radioButtonTreeName.Name = "radioButtonTreeName";
            this.radioButtonTreeName.Size = new System.Drawing.Size(120, 24);
            this.radioButtonTreeName.TabIndex = 0;
            this.radioButtonTreeName.TabStop = true;
            this.radioButtonTreeName.Text = "분류 항목 이름만";
            // 
            // numericUpDownNumber
            // 
            this.numericUpDownNumber.Location = new System.Drawing.Point(643, 334);
            this.numericUpDownNumber.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNumber.Name = "numericUpDownNumber";
            this.numericUpDownNumber.Size = new System.Drawing.Size(48, 21);
            this.numericUpDownNumber.TabIndex = 9;
            this.numericUpDownNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownNumber.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // textBoxDateFrom
            // 
            this.textBoxDateFrom.Location = new System.Drawing.Point(641, 111);
            this.textBoxDateFrom.Name = "textBoxDateFrom";
            this.textBoxDateFrom.Size = new System.Drawing.Size(72, 21);
            this.textBoxDateFrom.TabIndex = 81;
            this.textBoxDateFrom.Text = "최소 내역일";
            this.textBoxDateFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxDateFrom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxDateFrom_MouseDown);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(712, 116);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(12, 8);
            this.label10.TabIndex = 83;
            this.label10.Text = "~";
            // 
            // textBoxDateTo
            // 
            this.textBoxDateTo.Location = new System.Drawing.Point(729, 111);
            this.textBoxDateTo.Name = "textBoxDateTo";
            this.textBoxDateTo.Size = new System.Drawing.Size(72, 21);
            this.textBoxDateTo.TabIndex = 82;
            this.textBoxDateTo.Text = "최대 내역일";
            this.textBoxDateTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxDateTo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxDateTo_MouseDown);
            // 
            // checkBoxSubTree
            // 
            this.checkBoxSubTree.Checked = true;
            this.checkBoxSubTree.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSubTree.Location = new System.Drawing.Point(779, 160);
            this.checkBoxSubTree.Name = "checkBoxSubTree";
            this.checkBoxSubTree.Size = new System.Drawing.Size(36, 17);
            this.checkBoxSubTree.TabIndex = 99;
            this.checkBoxSubTree.Text = "하위 항목도 모두 검색";
            this.checkBoxSubTree.Visible = false;
            // 
            // textBoxTreePath
            // 
            this.textBoxTreePath.Location = new System.Drawing.Point(643, 259);
            this.textBoxTreePath.Name = "textBoxTreePath";
            this.textBoxTreePath.Size = new System.Drawing.Size(159, 21);
            this.textBoxTreePath.TabIndex = 88;
            this.textBoxTreePath.Text = "모든 수입, 지출";
            this.textBoxTreePath.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxTreePath_MouseDown);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(712, 43);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(16, 8);
            this.label13.TabIndex = 86;
            this.label13.Text = "~";
            // 
            // textBoxPayDateTo
            // 
            this.textBoxPayDateTo.Location = new System.Drawing.Point(729, 40);
            this.textBoxPayDateTo.Name = "textBoxPayDateTo";
            this.textBoxPayDateTo.Size = new System.Drawing.Size(72, 21);
            this.textBoxPayDateTo.TabIndex = 85;
            this.textBoxPayDateTo.Text = "최대 결제일";
            this.textBoxPayDateTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxPayDateTo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxPayDateTo_MouseDown);
            // 
            // textBoxPayDateFrom
            // 
            this.textBoxPayDateFrom.Location = new System.Drawing.Point(638, 40);
            this.textBoxPayDateFrom.Name = "textBoxPayDateFrom";
            this.textBoxPayDateFrom.Size = new System.Drawing.Size(72, 21);
            this.textBoxPayDateFrom.TabIndex = 84;
            this.textBoxPayDateFrom.Text = "최소 결제일";
            this.textBoxPayDateFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxPayDateFrom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxPayDateFrom_MouseDown);
            this.textBoxPayDateFrom.TextChanged += new System.EventHandler(this.textBoxPayDateFrom_TextChanged);
            // 
            // radioButtonPercent
            // 
            this.radioButtonPercent.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonPercent.Checked = true;
            this.radioButtonPercent.Location = new System.Drawing.Point(46, 5);
            this.radioButtonPercent.Name = "radioButtonPercent";
            this.radioButtonPercent.Size = new System.Drawing.Size(64, 24);
            this.radioButtonPercent.TabIndex = 1;
            this.radioButtonPercent.TabStop = true;
            this.radioButtonPercent.Text = "퍼센트";
            // 
            // radioButtonCount
            // 
            this.radioButtonCount.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonCount.Location = new System.Drawing.Point(2, 6);
            this.radioButtonCount.Name = "radioButtonCount";
            this.radioButtonCount.Size = new System.Drawing.Size(56, 24);
            this.radioButtonCount.TabIndex = 0;
            this.radioButtonCount.Text = "개수";
            // 
            // dw_amountList
            // 
            this.dw_amountList.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_amountList.DataWindowObject = "dw_notestastics";
            this.dw_amountList.LibraryList = "C:\\Program Files\\CyraRia\\lanrerel\\yuritdw.pbl";
            this.dw_amountList.Location = new System.Drawing.Point(9, 43);
            this.dw_amountList.Name = "dw_amountList";
            this.dw_amountList.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_amountList.Size = new System.Drawing.Size(297, 221);
            this.dw_amountList.TabIndex = 9;
            this.dw_amountList.Text = "dataWindowControl2";
            this.dw_amountList.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_amountList_RowFocusChanging);
            this.dw_amountList.Click += new System.EventHandler(this.dw_amountList_Click);
            // 
            // radioButtonAmountTop
            // 
            this.radioButtonAmountTop.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonAmountTop.Checked = true;
            this.radioButtonAmountTop.Location = new System.Drawing.Point(5, 6);
            this.radioButtonAmountTop.Name = "radioButtonAmountTop";
            this.radioButtonAmountTop.Size = new System.Drawing.Size(77, 18);
            this.radioButtonAmountTop.TabIndex = 1;
            this.radioButtonAmountTop.TabStop = true;
            this.radioButtonAmountTop.Text = "줄임 순위";
            this.radioButtonAmountTop.CheckedChanged += new System.EventHandler(this.radioButtonAmountTop_CheckedChanged);
            // 
            // radioButtonAmountBottom
            // 
            this.radioButtonAmountBottom.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonAmountBottom.Location = new System.Drawing.Point(87, 6);
            this.radioButtonAmountBottom.Name = "radioButtonAmountBottom";
            this.radioButtonAmountBottom.Size = new System.Drawing.Size(88, 18);
            this.radioButtonAmountBottom.TabIndex = 2;
            this.radioButtonAmountBottom.Text = "늘림 순위";
            // 
            // radioButtonFrequencyTop
            // 
            this.radioButtonFrequencyTop.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonFrequencyTop.Checked = true;
            this.radioButtonFrequencyTop.Location = new System.Drawing.Point(5, 3);
            this.radioButtonFrequencyTop.Name = "radioButtonFrequencyTop";
            this.radioButtonFrequencyTop.Size = new System.Drawing.Size(88, 19);
            this.radioButtonFrequencyTop.TabIndex = 102;
            this.radioButtonFrequencyTop.TabStop = true;
            this.radioButtonFrequencyTop.Text = "높은 빈도순";
            this.radioButtonFrequencyTop.CheckedChanged += new System.EventHandler(this.radioButtonFrequencyTop_CheckedChanged);
            // 
            // radioButtonFrequencyBottom
            // 
            this.radioButtonFrequencyBottom.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonFrequencyBottom.Location = new System.Drawing.Point(95, 3);
            this.radioButtonFrequencyBottom.Name = "radioButtonFrequencyBottom";
            this.radioButtonFrequencyBottom.Size = new System.Drawing.Size(88, 18);
            this.radioButtonFrequencyBottom.TabIndex = 103;
            this.radioButtonFrequencyBottom.Text = "낮은 빈도순";
            // 
            // dw_frequencyList
            // 
            this.dw_frequencyList.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_frequencyList.DataWindowObject = "dw_notestastics";
            this.dw_frequencyList.LibraryList = "C:\\Program Files\\CyraRia\\lanrerel\\yuritdw.pbl";
            this.dw_frequencyList.Location = new System.Drawing.Point(9, 311);
            this.dw_frequencyList.Name = "dw_frequencyList";
            this.dw_frequencyList.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_frequencyList.Size = new System.Drawing.Size(297, 219);
            this.dw_frequencyList.TabIndex = 10;
            this.dw_frequencyList.Text = "dataWindowControl3";
            this.dw_frequencyList.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_frequencyList_RowFocusChanging);
            this.dw_frequencyList.Click += new System.EventHandler(this.dw_frequencyList_Click);
            // 
            // pictureBoxReset
            // 
            this.pictureBoxReset.BackColor = System.Drawing.Color.RoyalBlue;
            this.pictureBoxReset.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxReset.BackgroundImage")));
            this.pictureBoxReset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxReset.Location = new System.Drawing.Point(638, 493);
            this.pictureBoxReset.Name = "pictureBoxReset";
            this.pictureBoxReset.Size = new System.Drawing.Size(33, 35);
            this.pictureBoxReset.TabIndex = 99;
            this.pictureBoxReset.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxReset, "통계 조건 초기화하기");
            this.pictureBoxReset.Click += new System.EventHandler(this.pictureBoxReset_Click);
            // 
            // pictureBoxSet
            // 
            this.pictureBoxSet.BackColor = System.Drawing.Color.Pink;
            this.pictureBoxSet.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxSet.BackgroundImage")));
            this.pictureBoxSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxSet.Location = new System.Drawing.Point(733, 493);
            this.pictureBoxSet.Name = "pictureBoxSet";
            this.pictureBoxSet.Size = new System.Drawing.Size(33, 35);
            this.pictureBoxSet.TabIndex = 100;
            this.pictureBoxSet.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxSet, "통계 확인하기");
            this.pictureBoxSet.Click += new System.EventHandler(this.pictureBoxSet_Click);
            // 
            // radioButtonCountBottom
            // 
            this.radioButtonCountBottom.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonCountBottom.Location = new System.Drawing.Point(94, 2);
            this.radioButtonCountBottom.Name = "radioButtonCountBottom";
            this.radioButtonCountBottom.Size = new System.Drawing.Size(88, 20);
            this.radioButtonCountBottom.TabIndex = 105;
            this.radioButtonCountBottom.Text = "최소 개수순";
            // 
            // radioButtonCountTop
            // 
            this.radioButtonCountTop.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonCountTop.Checked = true;
            this.radioButtonCountTop.Location = new System.Drawing.Point(4, 3);
            this.radioButtonCountTop.Name = "radioButtonCountTop";
            this.radioButtonCountTop.Size = new System.Drawing.Size(88, 18);
            this.radioButtonCountTop.TabIndex = 104;
            this.radioButtonCountTop.TabStop = true;
            this.radioButtonCountTop.Text = "최다 개수순";
            this.radioButtonCountTop.CheckedChanged += new System.EventHandler(this.radioButtonCountTop_CheckedChanged);
            // 
            // dw_treeList
            // 
            this.dw_treeList.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_treeList.DataWindowObject = "dw_notestastics";
            this.dw_treeList.LibraryList = "C:\\Program Files\\CyraRia\\lanrerel\\yuritdw.pbl";
            this.dw_treeList.Location = new System.Drawing.Point(323, 311);
            this.dw_treeList.Name = "dw_treeList";
            this.dw_treeList.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_treeList.Size = new System.Drawing.Size(297, 219);
            this.dw_treeList.TabIndex = 103;
            this.dw_treeList.Text = "dataWindowControl4";
            this.dw_treeList.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_treeList_RowFocusChanging);
            this.dw_treeList.Click += new System.EventHandler(this.dw_treeList_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 50;
            this.toolTip1.ReshowDelay = 100;
            // 
            // pictureBoxAll
            // 
            this.pictureBoxAll.BackColor = System.Drawing.Color.Pink;
            this.pictureBoxAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxAll.BackgroundImage")));
            this.pictureBoxAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxAll.Location = new System.Drawing.Point(678, 493);
            this.pictureBoxAll.Name = "pictureBoxAll";
            this.pictureBoxAll.Size = new System.Drawing.Size(33, 35);
            this.pictureBoxAll.TabIndex = 103;
            this.pictureBoxAll.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxAll, "모든 내역 집계 설정");
            this.pictureBoxAll.Click += new System.EventHandler(this.pictureBoxAll_Click);
            // 
            // pictureBoxExcel
            // 
            this.pictureBoxExcel.BackColor = System.Drawing.Color.Green;
            this.pictureBoxExcel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxExcel.BackgroundImage")));
            this.pictureBoxExcel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxExcel.Location = new System.Drawing.Point(775, 493);
            this.pictureBoxExcel.Name = "pictureBoxExcel";
            this.pictureBoxExcel.Size = new System.Drawing.Size(33, 35);
            this.pictureBoxExcel.TabIndex = 107;
            this.pictureBoxExcel.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxExcel, "Excel 또는 텍스트 파일로 저장하기");
            this.pictureBoxExcel.Click += new System.EventHandler(this.pictureBoxExcel_Click);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.dw_graph);
            this.groupBox11.Location = new System.Drawing.Point(17, 545);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(518, 131);
            this.groupBox11.TabIndex = 102;
            this.groupBox11.TabStop = false;
            this.groupBox11.Visible = false;
            // 
            // dw_graph
            // 
            this.dw_graph.DataWindowObject = "dw_year_stastics_small";
            this.dw_graph.LibraryList = "C:\\Program Files\\CyraRia\\lanrerel\\yuritdw.pbl";
            this.dw_graph.Location = new System.Drawing.Point(8, 24);
            this.dw_graph.Name = "dw_graph";
            this.dw_graph.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Horizontal;
            this.dw_graph.Size = new System.Drawing.Size(496, 120);
            this.dw_graph.TabIndex = 103;
            this.dw_graph.Text = "dataWindowControl1";
            this.dw_graph.Click += new System.EventHandler(this.dw_graph_Click);
            // 
            // labelGraphTitle
            // 
            this.labelGraphTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(129)))), ((int)(((byte)(241)))));
            this.labelGraphTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelGraphTitle.ForeColor = System.Drawing.Color.White;
            this.labelGraphTitle.Location = new System.Drawing.Point(118, 187);
            this.labelGraphTitle.Name = "labelGraphTitle";
            this.labelGraphTitle.Size = new System.Drawing.Size(504, 23);
            this.labelGraphTitle.TabIndex = 102;
            this.labelGraphTitle.Text = "예산 : 지출 월별 그래프";
            this.labelGraphTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelGraphTitle.Visible = false;
            // 
            // oleDbConnection1
            // 
            this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database L" +
    "ocking Mode=1;Data Source=\"C:\\Program Files\\CyraRia\\lanrerel\\lanrerelData.mdb\";Mode=Sh" +
    "are Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLED" +
    "B:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Prop" +
    "erties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Databas" +
    "e=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don\'t Copy Locale on Co" +
    "mpact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
            // 
            // oleDbConnection2
            // 
            this.oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database L" +
    "ocking Mode=1;Data Source=\"C:\\Program Files\\CyraRia\\lanrerel\\lanrerelData.mdb\";Mode=Sh" +
    "are Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLED" +
    "B:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Prop" +
    "erties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Databas" +
    "e=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don\'t Copy Locale on Co" +
    "mpact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(107, 28);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(128, 46);
            this.label11.TabIndex = 95;
            this.label11.Text = "지정 분류 항목에 따른 예산중 지출 유형 예산 총 합계";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.label22);
            this.groupBox13.Controls.Add(this.labelOutputAverage);
            this.groupBox13.Controls.Add(this.label14);
            this.groupBox13.Controls.Add(this.label3);
            this.groupBox13.Controls.Add(this.label16);
            this.groupBox13.Controls.Add(this.labelOutputMin);
            this.groupBox13.Controls.Add(this.label19);
            this.groupBox13.Controls.Add(this.labelBudgetAmount);
            this.groupBox13.Controls.Add(this.labelOutputMax);
            this.groupBox13.Controls.Add(this.label15);
            this.groupBox13.Controls.Add(this.label12);
            this.groupBox13.Controls.Add(this.labelBudget);
            this.groupBox13.Controls.Add(this.label11);
            this.groupBox13.Location = new System.Drawing.Point(534, 535);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(243, 1);
            this.groupBox13.TabIndex = 106;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "groupBox13";
            this.groupBox13.Visible = false;
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.Red;
            this.label22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label22.Location = new System.Drawing.Point(7, 46);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(92, 18);
            this.label22.TabIndex = 105;
            this.label22.Text = "예산 초과 지출";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelOutputAverage
            // 
            this.labelOutputAverage.Font = new System.Drawing.Font("굴림체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelOutputAverage.ForeColor = System.Drawing.Color.Red;
            this.labelOutputAverage.Location = new System.Drawing.Point(86, 105);
            this.labelOutputAverage.Name = "labelOutputAverage";
            this.labelOutputAverage.Size = new System.Drawing.Size(145, 12);
            this.labelOutputAverage.TabIndex = 102;
            this.labelOutputAverage.Text = "통계 영역을 지정하시고";
            this.labelOutputAverage.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Lime;
            this.label14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label14.Location = new System.Drawing.Point(7, 26);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(92, 18);
            this.label14.TabIndex = 104;
            this.label14.Text = "지출 월 그래프";
            this.label14.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Blue;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new System.Drawing.Point(7, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 18);
            this.label3.TabIndex = 103;
            this.label3.Text = "지정 분류 예산";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(6, 91);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(225, 28);
            this.label16.TabIndex = 97;
            this.label16.Text = "결제일자 (2005/01/01 ~ 2005/01/01) 월 평균 지출";
            // 
            // labelOutputMin
            // 
            this.labelOutputMin.Font = new System.Drawing.Font("굴림체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelOutputMin.ForeColor = System.Drawing.Color.Red;
            this.labelOutputMin.Location = new System.Drawing.Point(73, 135);
            this.labelOutputMin.Name = "labelOutputMin";
            this.labelOutputMin.Size = new System.Drawing.Size(158, 12);
            this.labelOutputMin.TabIndex = 101;
            this.labelOutputMin.Text = "예산:지출 그래프입니다";
            this.labelOutputMin.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Silver;
            this.label19.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label19.Location = new System.Drawing.Point(10, 86);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(220, 3);
            this.label19.TabIndex = 100;
            // 
            // labelBudgetAmount
            // 
            this.labelBudgetAmount.Font = new System.Drawing.Font("굴림체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelBudgetAmount.ForeColor = System.Drawing.Color.Red;
            this.labelBudgetAmount.Location = new System.Drawing.Point(120, 72);
            this.labelBudgetAmount.Name = "labelBudgetAmount";
            this.labelBudgetAmount.Size = new System.Drawing.Size(105, 12);
            this.labelBudgetAmount.TabIndex = 99;
            this.labelBudgetAmount.Text = "[ 통계 안내 ]";
            this.labelBudgetAmount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelOutputMax
            // 
            this.labelOutputMax.Font = new System.Drawing.Font("굴림체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelOutputMax.ForeColor = System.Drawing.Color.Red;
            this.labelOutputMax.Location = new System.Drawing.Point(75, 120);
            this.labelOutputMax.Name = "labelOutputMax";
            this.labelOutputMax.Size = new System.Drawing.Size(156, 12);
            this.labelOutputMax.TabIndex = 98;
            this.labelOutputMax.Text = "통계 버튼을 클릭하십시오.";
            this.labelOutputMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(7, 134);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(64, 12);
            this.label15.TabIndex = 96;
            this.label15.Text = "최저 지출";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(7, 120);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(61, 12);
            this.label12.TabIndex = 95;
            this.label12.Text = "최고 지출";
            // 
            // labelBudget
            // 
            this.labelBudget.BackColor = System.Drawing.Color.ForestGreen;
            this.labelBudget.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelBudget.ForeColor = System.Drawing.Color.White;
            this.labelBudget.Location = new System.Drawing.Point(6, 0);
            this.labelBudget.Name = "labelBudget";
            this.labelBudget.Size = new System.Drawing.Size(230, 21);
            this.labelBudget.TabIndex = 94;
            this.labelBudget.Text = "예산 : 지출 ";
            this.labelBudget.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileName = "유리트통계_0";
            this.saveFileDialog1.Filter = "엑셀 파일 (*.xls)|*.xls|텍스트 파일 (*.txt)|*.txt|HTML 테이블 파일 (*.htm)|*.htm";
            // 
            // labelDwName
            // 
            this.labelDwName.BackColor = System.Drawing.Color.Transparent;
            this.labelDwName.ForeColor = System.Drawing.Color.Black;
            this.labelDwName.Location = new System.Drawing.Point(641, 463);
            this.labelDwName.Name = "labelDwName";
            this.labelDwName.Size = new System.Drawing.Size(161, 21);
            this.labelDwName.TabIndex = 95;
            this.labelDwName.Text = "파일저장 : 대상 미지정";
            this.labelDwName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Location = new System.Drawing.Point(634, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(177, 25);
            this.pictureBox1.TabIndex = 108;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage")));
            this.pictureBox2.Location = new System.Drawing.Point(634, 81);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(177, 25);
            this.pictureBox2.TabIndex = 109;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
            this.pictureBox3.Location = new System.Drawing.Point(634, 154);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(177, 25);
            this.pictureBox3.TabIndex = 110;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox4.BackgroundImage")));
            this.pictureBox4.Location = new System.Drawing.Point(634, 228);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(177, 25);
            this.pictureBox4.TabIndex = 111;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox5.BackgroundImage")));
            this.pictureBox5.Location = new System.Drawing.Point(634, 299);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(177, 25);
            this.pictureBox5.TabIndex = 112;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox6.BackgroundImage")));
            this.pictureBox6.Location = new System.Drawing.Point(634, 372);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(177, 25);
            this.pictureBox6.TabIndex = 113;
            this.pictureBox6.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.radioButtonPercent);
            this.panel1.Controls.Add(this.radioButtonCount);
            this.panel1.Location = new System.Drawing.Point(696, 328);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(114, 32);
            this.panel1.TabIndex = 114;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.radioButtonTreePath);
            this.panel2.Controls.Add(this.radioButtonTreeName);
            this.panel2.Location = new System.Drawing.Point(638, 398);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(143, 50);
            this.panel2.TabIndex = 106;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.radioButtonValueTop);
            this.panel3.Controls.Add(this.radioButtonValueBottom);
            this.panel3.Location = new System.Drawing.Point(429, 11);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(183, 28);
            this.panel3.TabIndex = 115;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
            this.pictureBox7.Location = new System.Drawing.Point(356, 16);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(36, 20);
            this.pictureBox7.TabIndex = 116;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox8.BackgroundImage")));
            this.pictureBox8.Location = new System.Drawing.Point(24, 16);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(76, 20);
            this.pictureBox8.TabIndex = 117;
            this.pictureBox8.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.radioButtonAmountTop);
            this.panel4.Controls.Add(this.radioButtonAmountBottom);
            this.panel4.Location = new System.Drawing.Point(115, 13);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(176, 28);
            this.panel4.TabIndex = 116;
            // 
            // pictureBox9
            // 
            this.pictureBox9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox9.BackgroundImage")));
            this.pictureBox9.Location = new System.Drawing.Point(20, 284);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(80, 20);
            this.pictureBox9.TabIndex = 118;
            this.pictureBox9.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.radioButtonFrequencyTop);
            this.panel5.Controls.Add(this.radioButtonFrequencyBottom);
            this.panel5.Location = new System.Drawing.Point(114, 284);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(189, 24);
            this.panel5.TabIndex = 117;
            // 
            // pictureBox10
            // 
            this.pictureBox10.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox10.BackgroundImage")));
            this.pictureBox10.Location = new System.Drawing.Point(332, 283);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(88, 20);
            this.pictureBox10.TabIndex = 119;
            this.pictureBox10.TabStop = false;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            this.panel6.Controls.Add(this.radioButtonCountBottom);
            this.panel6.Controls.Add(this.radioButtonCountTop);
            this.panel6.Location = new System.Drawing.Point(427, 285);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(189, 24);
            this.panel6.TabIndex = 118;
            // 
            // uc_itemTree1
            // 
            this.uc_itemTree1.BackColor = System.Drawing.Color.White;
            this.uc_itemTree1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uc_itemTree1.BackgroundImage")));
            this.uc_itemTree1.Location = new System.Drawing.Point(227, 12);
            this.uc_itemTree1.Name = "uc_itemTree1";
            this.uc_itemTree1.Size = new System.Drawing.Size(277, 439);
            this.uc_itemTree1.TabIndex = 120;
            this.uc_itemTree1.Visible = false;
            this.uc_itemTree1.VisibleChanged += new System.EventHandler(this.uc_itemTree2_VisibleChanged);
            this.uc_itemTree1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.uc_itemTree2_MouseMove);
            this.uc_itemTree1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.uc_itemTree2_MouseDown);
            // 
            // uc_stastics
            // 
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.uc_itemTree1);
            this.Controls.Add(this.pictureBox10);
            this.Controls.Add(this.pictureBox9);
            this.Controls.Add(this.pictureBox8);
            this.Controls.Add(this.dw_valueList);
            this.Controls.Add(this.pictureBox7);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBox6);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBoxExcel);
            this.Controls.Add(this.pictureBoxAll);
            this.Controls.Add(this.pictureBoxSet);
            this.Controls.Add(this.pictureBoxReset);
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox13);
            this.Controls.Add(this.labelDwName);
            this.Controls.Add(this.textBoxPayDateFrom);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.textBoxPayDateTo);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.textBoxDateTo);
            this.Controls.Add(this.textBoxDateFrom);
            this.Controls.Add(this.comboBoxPayType);
            this.Controls.Add(this.textBoxTreePath);
            this.Controls.Add(this.checkBoxSubTree);
            this.Controls.Add(this.numericUpDownNumber);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.dw_amountList);
            this.Controls.Add(this.labelGraphTitle);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.dw_frequencyList);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.dw_treeList);
            this.Name = "uc_stastics";
            this.Size = new System.Drawing.Size(820, 550);
            this.Load += new System.EventHandler(this.uc_stastics_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumber)).EndInit();
            this.groupBox11.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// On first display, restores the default filters and then runs the full statistics load
		/// once, so the lists are filled without a click.
		/// </summary>
		private void uc_stastics_Load(object sender, System.EventArgs e)
		{
            String gs_sLocation;
            gs_sLocation = Application.StartupPath;
            			
			dw_valueList.DataWindowObject = "dw_notestastics";
			dw_amountList.DataWindowObject = "dw_notestastics";
			dw_frequencyList.DataWindowObject = "dw_notestastics";
			dw_treeList.DataWindowObject = "dw_notestastics";
			dw_graph.DataWindowObject = "dw_year_stastics_small";

			// resetSearch must run before the load because the set methods parse the date boxes
			// and expect either a placeholder text or a date in yyyy/MM/dd form.
			resetSearch();
			pictureBoxSet_Click(sender, e);
		}

		/// <summary>
		/// Runs all four statistics in a fixed order; each set method opens and closes
		/// oleDbConnection1 itself, so the calls must not overlap.
		/// </summary>
		private void pictureBoxSet_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only checks that the top-N value converts to an int; if the conversion throws, a
				// warning is shown and no list is reloaded.
				Convert.ToInt32(numericUpDownNumber.Value);
			}
			catch (Exception e1)
			{
				string ls_strErr = e1.Message;
				MessageBox.Show("상위 집계에는 숫자만 입력할 수 있습니다.\r\n\r\n확인 후 재설정하시길 바랍니다."
					, "알림",  MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			//LOAD Value Total
			setValueTotal();
			// Each sort runs right after its set method because InsertRow(0) appends rows in
			// reader order and the rank column is only filled during sorting.
			sortValueTotal();
			//LOAD Item Count
			setItemCount();
			sortItemCount();
			//LOAD Eval Total
			setEvalAmount();
			sortEvalAmount();
			//LOAD Eval Frequency
			setEvalFrequency();
			sortEvalFrequency();
		}

		/// <summary>
		/// Sorts dw_valueList by datavalue in the direction chosen by the radio pair, then writes a
		/// dense rank into dataorder, so equal values share a rank and the next distinct value gets
		/// the next number: values 500, 500, 300 become ranks 1, 1, 2.
		/// </summary>
		private void sortValueTotal()
		{
			dw_valueList.SetRedrawOff();

			int li_rank = 1;

			// With no rows nothing is sorted or selected, and the ranking loop below is skipped as
			// well.
			if (dw_valueList.RowCount > 0)
			{
				if (radioButtonValueTop.Checked == true)
				{
					dw_valueList.SetSort("datavalue d");

				}
				else
				{
					dw_valueList.SetSort("datavalue a");					
				}
				// The highlight is cleared before sorting because the sort moves rows, and the old
				// highlighted row would otherwise end up in a different place.
				dw_valueList.SelectRow(dw_valueList.CurrentRow, false);
				dw_valueList.Sort();
				// After sorting, focus and highlight move to the first row, which always gets rank
				// 1.
				dw_valueList.SetRow(1);
				dw_valueList.SelectRow(1, true);
				dw_valueList.SetItemDouble(1, "dataorder", li_rank);
			}

			if (dw_valueList.RowCount > 1)
			{
				for (int i = 2 ; i <= dw_valueList.RowCount ; i++)
				{
					// Rank goes up only when a value differs from the row above, which gives the
					// dense ranking described above.
					if (dw_valueList.GetItemDouble(i-1, "datavalue") != dw_valueList.GetItemDouble(i, "datavalue")) li_rank++;
					dw_valueList.SetItemDouble(i, "dataorder", li_rank);
				}
			}

			dw_valueList.SetRedrawOn();
			dw_valueList.Refresh();
		}

		/// <summary>
		/// Fills dw_valueList with the summed noteValue per category node that passes the date,
		/// type, node and pay-type filters, keeping the top N rows or top N percent.
		/// </summary>
		private void setValueTotal()
		{
			string				ls_SQL, ls_dateFrom, ls_dateTo, ls_treePath, ls_SQL1, ls_day1, ls_day2, ls_noteFrom, ls_noteTo ;
			string				ls_ParentPath = "0";
			int					li_rowNum, li_payType = 0;

			oleDbConnection1.Open() ;

			if (numericUpDownNumber.Value == 0)
			{
				return ;
			}


			ls_SQL  = " select " ;
			// Count mode gives "select top 10 ..."; percent mode gives "select top 10 percent
			// ...", both taken from the spinner value.
			if (radioButtonCount.Checked == true) ls_SQL = ls_SQL + " top " +  numericUpDownNumber.Value.ToString();
			else 	 ls_SQL = ls_SQL + " top " +  numericUpDownNumber.Value.ToString() + " percent " ;


			ls_SQL +="		treeData.treeID, treeData.treeName, sum(noteData.noteValue) " ;
			ls_SQL += "	from " ;
			ls_SQL += "		treeTable treeData, noteDetail noteData " ;
			ls_SQL += "	where " ;

			// Placeholder text means the bound is open: the lower bound becomes "00000000" and the
			// upper bound "99999999", which sort below and above any eight-digit date string.
			if (textBoxDateFrom.Text == "최소 내역일")
			{
				ls_dateFrom = "000000";
				ls_day1 = "00";
			}
			else
			{
				// A picked date in yyyy/MM/dd form loses its slashes; the first six digits are
				// year and month and the next two are the day, matching the noteDate and
				// noteDateDay columns.
				ls_dateFrom = textBoxDateFrom.Text.Replace("/","").Substring(0, 6);
				ls_day1 = textBoxDateFrom.Text.Replace("/","").Substring(6,2);
			}

			if (textBoxDateTo.Text == "최대 내역일")
			{
				ls_dateTo = "999999";
				ls_day2 = "99";
			}
			else
			{	
				ls_dateTo = textBoxDateTo.Text.Replace("/","").Substring(0, 6);
				ls_day2 = textBoxDateTo.Text.Replace("/","").Substring(6,2);
			}
			// The two note-date columns are joined as strings and compared against eight-digit
			// strings, which works because every part has a fixed width.
			ls_SQL = ls_SQL + "		(noteData.noteDate + noteData.noteDateDay between ? and ?) " ;
			ls_noteFrom = ls_dateFrom + ls_day1;
			ls_noteTo = ls_dateTo + ls_day2;

			if (textBoxPayDateFrom.Text == "최소 결제일")
			{
				ls_dateFrom = "000000";
				ls_day1 = "00";
			}
			else
			{
				ls_dateFrom = textBoxPayDateFrom.Text.Replace("/","").Substring(0, 6);
				ls_day1 = textBoxPayDateFrom.Text.Replace("/","").Substring(6,2);
			}

			if (textBoxPayDateTo.Text == "최대 결제일")
			{
				ls_dateTo = "999999";
				ls_day2 = "99";
			}
			else
			{	
				ls_dateTo = textBoxPayDateTo.Text.Replace("/","").Substring(0, 6);
				ls_day2 = textBoxPayDateTo.Text.Replace("/","").Substring(6,2);
			}
			// The pay-date bounds are worked out with the same rules and variables, after the
			// note-date bounds were saved in ls_noteFrom and ls_noteTo.
			ls_SQL = ls_SQL + "		and (noteData.payDate + noteData.payDateDay between ? and ?) " ;
			ls_SQL += "		and treeData.treeType <> '자산' " ;
			// comboBoxType index 0 adds no type filter; indexes 1 to 3 each add one treeType
			// literal.
			if (comboBoxType.SelectedIndex == 1)	ls_SQL += "		and treeData.treeType = '지출' " ;
			if (comboBoxType.SelectedIndex == 2)	ls_SQL += "		and treeData.treeType = '수입' " ;
			if (comboBoxType.SelectedIndex == 3)	ls_SQL += "		and treeData.treeType = '예금' " ;
			// With the subtree box checked the query covers the node and all nodes below it;
			// unchecked, it covers only the node itself.
			if (checkBoxSubTree.Checked == true)
			{
				// With no node picked, every node whose treePath is "0" or starts with "0"
				// followed by more text is included, which is every node under the root.
				if (il_treeID == 0)
				{
					ls_ParentPath = "0";
					ls_SQL = ls_SQL + "	and (treeData.treePath like '" + ls_ParentPath + "_%'";
					ls_SQL = ls_SQL + "	or treeData.treePath = '" + ls_ParentPath + "')";
				}
				else
				{
					// Looks up the picked node's own treePath and appends "_" and its id to form
					// the path its children carry: node 7 with treePath "0_3" gives the prefix
					// "0_3_7".
					ls_SQL1 = " select " ;
					ls_SQL1 +=  "	treePath " ;
					ls_SQL1 +=  " from " ;
					ls_SQL1 +=  "	treeTable " ;		
					ls_SQL1 +=  " where " ;
					ls_SQL1 = ls_SQL1 + "	treeID = " + il_treeID.ToString() ;
					oleDbCommand1 = new OleDbCommand(ls_SQL1, oleDbConnection1);
					try
					{
						ls_ParentPath = oleDbCommand1.ExecuteScalar().ToString();
						ls_ParentPath = ls_ParentPath + "_" + il_treeID.ToString();
					}
					catch(Exception ex0)
					{
						// If the lookup fails, its message is shown and ls_ParentPath keeps its
						// value of "0" for the filter below.
						MessageBox.Show(ex0.Message);
					}				
					
					// Matches the node itself, its direct children (path equals the prefix), and
					// deeper descendants (path starts with the prefix and an underscore).
					ls_SQL = ls_SQL + "		and (treeData.treeID = " + il_treeID.ToString() + " or treeData.treePath = '" + ls_ParentPath +  "' or instr(treeData.treePath, '" + ls_ParentPath + "_') = 1)";
					oleDbCommand1.Dispose() ;				
				}
	
			}
			else
			{
				ls_SQL = ls_SQL + "		and treeData.treeID = " + il_treeID.ToString();
			}

			if (comboBoxPayType.SelectedIndex > 0 )
			{
				// Pay types are stored as the combo index minus one because index 0 means all
				// types: index 3 is stored as payType 2.
				li_payType = comboBoxPayType.SelectedIndex -1 ;
				ls_SQL = ls_SQL + "		and noteData.payType = " + li_payType.ToString();
			}
								
			ls_SQL += "	     	and noteData.nodeID = treeData.treeID " ;
			ls_SQL += "	group by treeData.treeID, treeData.treeName " ;
			// Sorting by the sum in descending order makes top N keep the largest totals;
			// sortValueTotal later applies the order the user picked.
			ls_SQL += " order by sum(noteData.noteValue) desc" ;

			oleDbCommand1 = new OleDbCommand(ls_SQL, oleDbConnection1);
			// OleDb parameters are bound by position, not by name, so these four values must be
			// added in the order of the ? marks: note from, note to, pay from, pay to.
			oleDbCommand1.Parameters.AddWithValue("@noteFrom", ls_noteFrom);
			oleDbCommand1.Parameters.AddWithValue("@noteTo", ls_noteTo);
			oleDbCommand1.Parameters.AddWithValue("@payFrom", ls_dateFrom + ls_day1);
			oleDbCommand1.Parameters.AddWithValue("@payTo", ls_dateTo + ls_day2);
				OleDbDataReader dRdr = oleDbCommand1.ExecuteReader();
		
			
			dw_valueList.SetRedrawOff();
			// The flag is raised around Reset so dw_valueList_RowFocusChanging returns at once
			// instead of selecting rows while they are being cleared.
			ib_valueResetChk = true;
			dw_valueList.Reset();
			ib_valueResetChk = false;
		
			while(dRdr.Read()==true)
			{
				// InsertRow(0) appends a row at the end, so rows arrive in reader order until
				// sortValueTotal reorders them.
				li_rowNum = dw_valueList.InsertRow(0);
				if (radioButtonTreeName.Checked == true)
				{
					dw_valueList.SetItemString(li_rowNum, "datatitle", dRdr.GetString(1));
				}
				else
				{
					// In path mode each row's title comes from getFullTreePath, which runs one
					// query per ancestor on oleDbConnection2 while this reader stays open.
					ls_treePath = getFullTreePath(dRdr.GetInt32(0));
					dw_valueList.SetItemString(li_rowNum, "datatitle", ls_treePath);
				}
				dw_valueList.SetItemDouble(li_rowNum, "datavalue", dRdr.GetDouble(2));
			}
			
			dw_valueList.SetRedrawOn();
			dw_valueList.Refresh();
			dRdr.Close();
			oleDbCommand1.Dispose() ;
			oleDbConnection1.Close() ;

		}

		private void pictureBoxReset_Click(object sender, System.EventArgs e)
		{
			resetSearch();
		}

		/// <summary>
		/// Restores every filter to its default; the placeholder texts written here must match the
		/// ones the set methods compare against, or those methods will try to parse them as dates.
		/// </summary>
		private void resetSearch()
		{
		    textBoxPayDateFrom.Text = "최소 결제일";
			textBoxPayDateTo.Text = "최대 결제일";
			textBoxDateFrom.Text = "최소 내역일";
			textBoxDateTo.Text = "최대 내역일";
			comboBoxType.SelectedIndex = 0;
			comboBoxPayType.SelectedIndex = 0;
			radioButtonTreeName.Checked = true;
			textBoxTreePath.Text = "모든 수입, 지출";
			il_treeID = 0;
			checkBoxSubTree.Checked = true;
			// The default is top 10 rows in count mode; pictureBoxAll_Click instead sets 100
			// percent.
			numericUpDownNumber.Value = 10;
			radioButtonCount.Checked = true;
		}

		/// <summary>
		/// Builds the monthly budget-versus-expense graph and the summary labels for the selected
		/// node and pay-date range, using oleDbConnection1 for the budget, path and monthly
		/// queries.
		/// </summary>
		private void setGraph()
		{
			string				ls_SQL,  ls_SQL1, ls_FromDate, ls_ToDate, ls_parentId, l_Title, ls_Value ;
			
			
			int					li_Row;
			int					li_BudgetAmount = 0;
			int					li_MaxValue = 0, li_MinValue = 999999999, li_TotalValue = 0, li_Width;
			string				ls_MaxDate = "자료없음", ls_MinDate = "자료없음";

			l_Title = textBoxTreePath.Text;
			if (checkBoxSubTree.Checked)
			{
				l_Title = l_Title + " (모든 하위 항목 포함) ";
			}
			l_Title += "예산 : 지출 지정 결제월별 그래프";
			labelGraphTitle.Text = l_Title;

			labelBudget.Text = "예산:지출 (";
			labelBudget.Text = labelBudget.Text + textBoxPayDateFrom.Text + "~" + textBoxPayDateTo.Text + ")";

			// Here the bounds are kept as whole eight-digit strings, without the month and day
			// split used in the set methods.
			if (textBoxPayDateFrom.Text == "최소 결제일")
			{
				ls_FromDate = "00000000";
			}
			else
			{
				ls_FromDate = textBoxPayDateFrom.Text.Replace("/","");
			}

			if (textBoxPayDateTo.Text == "최대 결제일")
			{
				ls_ToDate = "99999999";
			}
			else
			{	
				ls_ToDate = textBoxPayDateTo.Text.Replace("/","");
			}
			// Month span between the bounds is (toYear − fromYear) × 12 + (toMonth − fromMonth);
			// with both placeholders it is 9999 × 12 + 99 = 120087.
			int li_MonthCell = ((Convert.ToInt32(ls_ToDate.Substring(0,4)) - Convert.ToInt32(ls_FromDate.Substring(0,4))) * 12 ) + (Convert.ToInt32(ls_ToDate.Substring(4,2)) - Convert.ToInt32(ls_FromDate.Substring(4,2)));
  

			oleDbConnection1.Open() ;

			// With a node picked, the budget is the sum of that node's budgets if it is of the
			// expense type; with no node, it is the sum over the expense-type nodes whose
			// treeParent is 0.
			if (il_treeID != 0 )
			{
				ls_SQL  = " select " ;
				ls_SQL +=  "		sum(budgetData.budgetAmount) " ;
				ls_SQL +=  "	from " ;
				ls_SQL +=  "		budgetTable budgetData, treeTable treeData " ;		
				ls_SQL +=  "	where " ;
				ls_SQL = ls_SQL + "		budgetData.treeID = " + il_treeID.ToString() ;			
				ls_SQL +=  "		and treeData.treeType = '지출' " ;
				ls_SQL +=  "		and budgetData.treeID = treeData.treeID " ;
				oleDbCommand1 = new OleDbCommand(ls_SQL, oleDbConnection1);
				ls_Value = "";
				try
				{
					ls_Value = oleDbCommand1.ExecuteScalar().ToString();
				}
				catch(Exception ex0)
				{
					MessageBox.Show(ex0.Message);
				}

				// A sum over no rows comes back as DBNull, whose ToString is empty, so this case
				// is treated as a budget of 0.
				if (ls_Value.Trim() == "")
				{
					li_BudgetAmount = 0;
				}
				else
				{
					li_BudgetAmount = Convert.ToInt32(ls_Value);
				}
			}
			else
			{
				ls_SQL  = " select " ;
				ls_SQL +=  "		sum(budgetData.budgetAmount) " ;
				ls_SQL +=  "	from " ;
				ls_SQL +=  "		budgetTable budgetData, treeTable treeData " ;		
				ls_SQL +=  "	where " ;
				ls_SQL = ls_SQL + "		treeData.treeParent = " + il_treeID.ToString() ;	
				ls_SQL +=  "		and treeData.treeID = budgetData.treeID " ;
				ls_SQL +=  "		and treeData.treeType = '지출' " ;
				oleDbCommand1 = new OleDbCommand(ls_SQL, oleDbConnection1);
				ls_Value = oleDbCommand1.ExecuteScalar().ToString();

				if (ls_Value.Trim() == "")
				{
					li_BudgetAmount = 0;
				}
				else
				{
					li_BudgetAmount = Convert.ToInt32(ls_Value);
				}
			}

			// The "n" format adds group separators and two decimals, and the last three characters
			// are cut off: 1234567 becomes "1,234,567.00" and then "1,234,567", as long as the
			// culture uses two decimals.
			ls_Value = Convert.ToInt64(li_BudgetAmount.ToString()).ToString("n");
			int li_Leng = ls_Value.Length - 3;
			if (li_BudgetAmount != 0)
			{
				labelBudgetAmount.Text = ls_Value.Substring(0,li_Leng);
			}
			else
			{
                labelBudgetAmount.Text = "예산 미설정";
			}
            oleDbCommand1.Dispose();

			ls_SQL  = " select " ;
			ls_SQL +=  "		noteData.noteDate, sum(noteData.noteValue) " ;
			ls_SQL +=  "	from " ;
			ls_SQL +=  "		noteDetail noteData, treeTable treeData " ;		
			ls_SQL +=  " where " ;

			if (checkBoxSubTree.Checked == true)
			{
				// With no node picked, the prefix is "0", so the filter below covers node 0, nodes
				// with treePath "0" and every path starting with "0_".
				if (il_treeID == 0)
				{
					ls_parentId = "0";
				}
				else
				{
					ls_SQL1 = " select " ;
					ls_SQL1 +=  "	treePath " ;
					ls_SQL1 +=  " from " ;
					ls_SQL1 +=  "	treeTable " ;		
					ls_SQL1 +=  " where " ;
					ls_SQL1 = ls_SQL1 + "	treeID = " + il_treeID.ToString() ;
					oleDbCommand1 = new OleDbCommand(ls_SQL1, oleDbConnection1);
					ls_parentId = "0";
					try
					{
						ls_parentId = oleDbCommand1.ExecuteScalar().ToString();
						ls_parentId = ls_parentId + "_" + il_treeID.ToString();
					}
					catch(Exception ex0)
					{
						MessageBox.Show(ex0.Message);
					}				
					oleDbCommand1.Dispose() ;				
				}
				
				ls_SQL = ls_SQL + "		(treeData.treeID = " + il_treeID.ToString() + " or treeData.treePath = '" + ls_parentId +  "' or instr(treeData.treePath, '" + ls_parentId + "_') = 1)";
	
			}
			else
			{
				ls_SQL = ls_SQL + "		and treeData.treeID = " + il_treeID.ToString();
			}
								
			ls_SQL += "	     	and treeData.treeID = noteData.nodeID " ;
			ls_SQL += "	     	and treeData.treeType = '지출' " ;
			// Only the note date is filtered here, with the eight-digit pay-date bounds bound to
			// the two ? marks in that order.
			ls_SQL = ls_SQL + "		and noteData.noteDate + noteData.noteDateDay between ? and ?" ;
			ls_SQL += "	group by noteData.noteDate " ;

			oleDbCommand1 = new OleDbCommand(ls_SQL, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@fromDate", ls_FromDate);
			oleDbCommand1.Parameters.AddWithValue("@toDate", ls_ToDate);
			try
			{
				OleDbDataReader dRdr = oleDbCommand1.ExecuteReader();
			
				
				dw_graph.SetRedrawOff();
				dw_graph.Reset();
				dw_graph.Modify("gr_1.Values.Dispattr.Format='#,##0'");

				while (dRdr.Read() == true)
				{
					li_Row = dw_graph.InsertRow(0);
					int li_noteDate = Convert.ToInt32(dRdr.GetString(0));
					dw_graph.SetItemDouble(li_Row, "monthname",li_noteDate);
					// Each month is split into bars: below a nonzero budget the amount goes to
					// o_month, at or above it to i_month. With a budget of 300000, a month of
					// 250000 fills o_month and a month of 350000 fills i_month; with no budget
					// every month goes to o_month.
					if (Convert.ToDouble(li_BudgetAmount) > dRdr.GetDouble(1))
					{
						dw_graph.SetItemDouble(li_Row, "i_month",0);
						dw_graph.SetItemDouble(li_Row, "o_month",dRdr.GetDouble(1));
					}
					else
					{
						if (li_BudgetAmount != 0)
						{
							dw_graph.SetItemDouble(li_Row, "i_month",dRdr.GetDouble(1));
							dw_graph.SetItemDouble(li_Row, "o_month",0);
						}
						else
						{
							dw_graph.SetItemDouble(li_Row, "i_month",0);
							dw_graph.SetItemDouble(li_Row, "o_month",dRdr.GetDouble(1));
						}
					}
					// s_month holds the same budget on every row, so the graph can draw it next to
					// each month's spending.
					dw_graph.SetItemDouble(li_Row, "s_month",Convert.ToDouble(li_BudgetAmount));
					li_TotalValue = li_TotalValue + (int)dRdr.GetDouble(1);
					// The maximum starts at 0 and the minimum at 999999999, so the first month
					// always replaces both; the dates kept are the yyyymm noteDate strings.
					if (li_MaxValue < dRdr.GetDouble(1))
					{
						li_MaxValue = (int)dRdr.GetDouble(1);
						ls_MaxDate = dRdr.GetString(0);
					}
					if (li_MinValue > dRdr.GetDouble(1))
					{
						li_MinValue = (int)dRdr.GetDouble(1);
						ls_MinDate = dRdr.GetString(0);
					}
				}
				dRdr.Close();
			}
			catch(Exception ex0)
			{
				MessageBox.Show(ex0.Message);
			}

			// The graph widens by 40 units per month on top of a base of 100: 12 months give 580.
			li_Width = 100 + (dw_graph.RowCount * 40);
			dw_graph.Modify("gr_1.width = '" + li_Width.ToString() + "'");

			oleDbCommand1.Dispose() ;
			dw_graph.SetRedrawOn();
			dw_graph.Refresh();

			// The average uses integer division over the month rows and stays 0 when no month was
			// read.
			if (dw_graph.RowCount > 0) li_TotalValue = li_TotalValue / dw_graph.RowCount;
			ls_Value = li_TotalValue.ToString("n");
			li_Leng = ls_Value.Length - 3;
			if (li_TotalValue != 0)
			{
				labelOutputAverage.Text = ls_Value.Substring(0,li_Leng);
			}
			else
			{
                labelOutputAverage.Text = "지출 내역 없음";				
			}

			if (dw_graph.RowCount > 0)
			{
				ls_Value = li_MaxValue.ToString("n");
                li_Leng = ls_Value.Length - 3;
				// The yyyymm date string is shown as yyyy/mm after the amount.
				labelOutputMax.Text = ls_Value.Substring(0, li_Leng) + " (" + ls_MaxDate.Substring(0, 4) + "/" + ls_MaxDate.Substring(4, 2) + ")";
			}
			else
			{
                labelOutputMax.Text = "지출 내역 없음";								
			}

			if (dw_graph.RowCount > 0)
			{
				ls_Value = li_MinValue.ToString("n");
                li_Leng = ls_Value.Length - 3;
				labelOutputMin.Text = ls_Value.Substring(0, li_Leng) + " (" + ls_MinDate.Substring(0, 4) + "/" + ls_MinDate.Substring(4, 2) + ")";
			}
			else
			{
                labelOutputMin.Text = "지출 내역 없음";								
			}
			oleDbConnection1.Close() ;
			
		}

		/// <summary>
		/// Moves the selection highlight with the focused row; numbers of 0 or an empty list are
		/// skipped, and nothing happens while the reset flag is raised.
		/// </summary>
		private void dw_valueList_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if (ib_valueResetChk) return ;
			if (e.CurrentRowNumber > 0 &&  dw_valueList.RowCount > 0) dw_valueList.SelectRow(e.CurrentRowNumber, false);
			if (e.NewRowNumber  > 0 &&  dw_valueList.RowCount > 0) dw_valueList.SelectRow(e.NewRowNumber, true);
		}

		/// <summary>
		/// CheckedChanged fires on the button that becomes checked and on the one that becomes
		/// unchecked, so this single handler on the top button also covers a switch to the bottom
		/// button.
		/// </summary>
		private void radioButtonValueTop_CheckedChanged(object sender, System.EventArgs e)
		{
			sortValueTotal();	
		}


		/// <summary>
		/// Sets the filters for all categories at 100 percent but does not reload; the set button
		/// still has to be clicked.
		/// </summary>
		private void pictureBoxAll_Click(object sender, System.EventArgs e)
		{
			radioButtonPercent.Checked = true;
			numericUpDownNumber.Value = 100;
			il_treeID = 0;
			textBoxTreePath.Text = "모든 수입, 지출";
			checkBoxSubTree.Checked = true;
			comboBoxType.SelectedIndex = 0;
			comboBoxPayType.SelectedIndex = 0;
		}

		private void textBoxPayDateFrom_TextChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Opens the calendar dialog; only when the user applies a date is the yyyyMMdd result
		/// written back as yyyy/MM/dd, the form the set methods split again.
		/// </summary>
		private void textBoxPayDateTo_MouseDown(object sender, MouseEventArgs e)
		{
            Lanrerel.FormCalendar calForm = new Lanrerel.FormCalendar(is_storageLocation);
            calForm.ShowDialog();
			if (calForm.getApplyChecked() == true)
			{
				textBoxPayDateTo.Text = calForm.getSelectedDateShortForm().Substring(0,4) + "/" + calForm.getSelectedDateShortForm().Substring(4,2) + "/" + calForm.getSelectedDateShortForm().Substring(6,2);
			}
			// Focus then moves to the set button, away from the date box.
			pictureBoxSet.Focus();
		}

		private void textBoxPayDateFrom_MouseDown(object sender, MouseEventArgs e)
		{
			Lanrerel.FormCalendar calForm = new Lanrerel.FormCalendar(is_storageLocation);
			calForm.ShowDialog();
			if (calForm.getApplyChecked() == true)
			{
				textBoxPayDateFrom.Text = calForm.getSelectedDateShortForm().Substring(0,4) + "/" + calForm.getSelectedDateShortForm().Substring(4,2) + "/" + calForm.getSelectedDateShortForm().Substring(6,2);
			}
			pictureBoxSet.Focus();
		}

		private void textBoxDateFrom_MouseDown(object sender, MouseEventArgs e)
		{
			Lanrerel.FormCalendar calForm = new Lanrerel.FormCalendar(is_storageLocation);
			calForm.ShowDialog();
			if (calForm.getApplyChecked() == true)
			{
				textBoxDateFrom.Text = calForm.getSelectedDateShortForm().Substring(0,4) + "/" + calForm.getSelectedDateShortForm().Substring(4,2) + "/" + calForm.getSelectedDateShortForm().Substring(6,2);
			}
			pictureBoxSet.Focus();
		}

		private void textBoxDateTo_MouseDown(object sender, MouseEventArgs e)
		{
			Lanrerel.FormCalendar calForm = new Lanrerel.FormCalendar(is_storageLocation);
			calForm.ShowDialog();
			if (calForm.getApplyChecked() == true)
			{
				textBoxDateTo.Text = calForm.getSelectedDateShortForm().Substring(0,4) + "/" + calForm.getSelectedDateShortForm().Substring(4,2) + "/" + calForm.getSelectedDateShortForm().Substring(6,2);
			}
			pictureBoxSet.Focus();
		}

		private void uc_itemTree1_VisibleChanged(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Builds a readable path by following treeParent links from the node up to the root and
		/// putting each ancestor's name in front: node 12 named Food under node 3 named Living,
		/// whose parent is 0, gives "Living ⇒ Food".
		/// </summary>
		private string getFullTreePath(long ai_treeID)
		{
			string ls_sql;
			string ls_treePath = "" ;
			int li_treeID = Convert.ToInt32(ai_treeID);

			// Uses oleDbConnection2 so callers can keep a reader open on oleDbConnection1 while
			// this runs.
			oleDbConnection2.Open();

			ls_treePath = "";
			while (li_treeID != 0)
			{
				ls_sql  = " select " ;
				ls_sql +=  "		treeParent, treeName " ;
				ls_sql +=  "	from " ;
				ls_sql +=  "		treeTable " ;		
				ls_sql +=  " where " ;
				ls_sql = ls_sql + "		treeID = " + li_treeID.ToString() ;

				oleDbCommand2 = new OleDbCommand(ls_sql, oleDbConnection2);
				// li_treeID is set to 0 before the query, so if the query throws or reads no row
				// the loop ends instead of asking for the same node again.
				li_treeID = 0;

				try
				{
					OleDbDataReader dRdr = oleDbCommand2.ExecuteReader();
					// A missing node anywhere in the chain replaces the whole path with a warning
					// text and stops the walk.
					if (dRdr.HasRows == false)
					{
						li_treeID = 0;
						dRdr.Close() ;
						ls_treePath = " [삭제된 항목] 항목 정리가 필요합니다!";
						break ;
					}

					while(dRdr.Read()==true)
					{
						if (ls_treePath.Trim().Length == 0)
						{
							ls_treePath = dRdr.GetString(1);
						}
						else
						{
							ls_treePath = dRdr.GetString(1) + " ⇒ " + ls_treePath;
						}

						li_treeID = dRdr.GetInt32(0);
					}
					dRdr.Close() ;

				}
				catch(Exception ex0)
				{
					MessageBox.Show(ex0.Message);
				}				
			}

			oleDbCommand2.Dispose() ;
			oleDbConnection2.Close();
		
			return ls_treePath ;
		}

		/// <summary>
		/// Only shows the item-tree popup; the node choice is read back in
		/// uc_itemTree2_VisibleChanged when the popup hides.
		/// </summary>
		private void textBoxTreePath_MouseDown(object sender, MouseEventArgs e)
		{
			uc_itemTree1.Visible = true;
		}

		private void radioButtonCountTop_CheckedChanged(object sender, EventArgs e)
		{
			sortItemCount();
		}
		/// <summary>
		/// Same sort and dense ranking as sortValueTotal, applied to dw_treeList, the note-count
		/// list, and steered by the count radio pair.
		/// </summary>
		private void sortItemCount()
		{
			dw_treeList.SetRedrawOff();

			int li_rank = 1;

			if (dw_treeList.RowCount > 0)
			{
				if (radioButtonCountTop.Checked == true)
				{
					dw_treeList.SetSort("datavalue d");

				}
				else
				{
					dw_treeList.SetSort("datavalue a");					
				}
				dw_treeList.SelectRow(dw_treeList.CurrentRow, false);
				dw_treeList.Sort();
				dw_treeList.SetRow(1);
				dw_treeList.SelectRow(1, true);
				dw_treeList.SetItemDouble(1, "dataorder", li_rank);
			}

			if (dw_treeList.RowCount > 1)
			{
				for (int i = 2 ; i <= dw_treeList.RowCount ; i++)
				{
					if (dw_treeList.GetItemDouble(i-1, "datavalue") != dw_treeList.GetItemDouble(i, "datavalue")) li_rank++;
					dw_treeList.SetItemDouble(i, "dataorder", li_rank);
				}
			}

			dw_treeList.SetRedrawOn();
			dw_treeList.Refresh();
		}

		/// <summary>
		/// Fills dw_treeList with the number of notes per category node, using the same filters,
		/// placeholder bounds and parameter order as setValueTotal.
		/// </summary>
		private void setItemCount()
		{
			string				ls_SQL, ls_dateFrom, ls_dateTo, ls_treePath, ls_SQL1, ls_day1, ls_day2, ls_noteFrom, ls_noteTo ;
			string				ls_ParentPath = "0";
			int					li_rowNum, li_payType = 0;

			oleDbConnection1.Open() ;

			if (numericUpDownNumber.Value == 0)
			{
				return ;
			}


			ls_SQL  = " select " ;
			if (radioButtonCount.Checked == true) ls_SQL = ls_SQL + " top " +  numericUpDownNumber.Value.ToString();
			else 	 ls_SQL = ls_SQL + " top " +  numericUpDownNumber.Value.ToString() + " percent " ;


			ls_SQL +="		treeData.treeID, treeData.treeName, count(noteData.noteid) " ;
			ls_SQL += "	from " ;
			ls_SQL += "		treeTable treeData, noteDetail noteData " ;
			
			ls_SQL += "	where " ;

			if (textBoxDateFrom.Text == "최소 내역일")
			{
				ls_dateFrom = "000000";
				ls_day1 = "00";
			}
			else
			{
				ls_dateFrom = textBoxDateFrom.Text.Replace("/","").Substring(0, 6);
				ls_day1 = textBoxDateFrom.Text.Replace("/","").Substring(6,2);
			}

			if (textBoxDateTo.Text == "최대 내역일")
			{
				ls_dateTo = "999999";
				ls_day2 = "99";
			}
			else
			{	
				ls_dateTo = textBoxDateTo.Text.Replace("/","").Substring(0, 6);
				ls_day2 = textBoxDateTo.Text.Replace("/","").Substring(6,2);
			}
			ls_SQL = ls_SQL + "		(noteData.noteDate + noteData.noteDateDay between ? and ?) " ;
			ls_noteFrom = ls_dateFrom + ls_day1;
			ls_noteTo = ls_dateTo + ls_day2;

			if (textBoxPayDateFrom.Text == "최소 결제일")
			{
				ls_dateFrom = "000000";
				ls_day1 = "00";
			}
			else
			{
				ls_dateFrom = textBoxPayDateFrom.Text.Replace("/","").Substring(0, 6);
				ls_day1 = textBoxPayDateFrom.Text.Replace("/","").Substring(6,2);
			}

			if (textBoxPayDateTo.Text == "최대 결제일")
			{
				ls_dateTo = "999999";
				ls_day2 = "99";
			}
			else
			{	
				ls_dateTo = textBoxPayDateTo.Text.Replace("/","").Substring(0, 6);
				ls_day2 = textBoxPayDateTo.Text.Replace("/","").Substring(6,2);
			}
			ls_SQL = ls_SQL + "		and (noteData.payDate + noteData.payDateDay between ? and ?) " ;
			ls_SQL += "		and treeData.treeType <> '자산' " ;
			if (comboBoxType.SelectedIndex == 1)	ls_SQL += "		and treeData.treeType = '지출' " ;
			if (comboBoxType.SelectedIndex == 2)	ls_SQL += "		and treeData.treeType = '수입' " ;
			if (comboBoxType.SelectedIndex == 3)	ls_SQL += "		and treeData.treeType = '예금' " ;
			if (checkBoxSubTree.Checked == true)
			{
				if (il_treeID == 0)
				{
					ls_ParentPath = "0";
					ls_SQL = ls_SQL + "	and (treeData.treePath like '" + ls_ParentPath + "_%'";
					ls_SQL = ls_SQL + "	or treeData.treePath = '" + ls_ParentPath + "')";
				}
				else
				{
					ls_SQL1 = " select " ;
					ls_SQL1 +=  "	treePath " ;
					ls_SQL1 +=  " from " ;
					ls_SQL1 +=  "	treeTable " ;		
					ls_SQL1 +=  " where " ;
					ls_SQL1 = ls_SQL1 + "	treeID = " + il_treeID.ToString() ;
					oleDbCommand1 = new OleDbCommand(ls_SQL1, oleDbConnection1);
					try
					{
						ls_ParentPath = oleDbCommand1.ExecuteScalar().ToString();
						ls_ParentPath = ls_ParentPath + "_" + il_treeID.ToString();
					}
					catch(Exception ex0)
					{
						MessageBox.Show(ex0.Message);
					}				
					
					ls_SQL = ls_SQL + "		and (treeData.treeID = " + il_treeID.ToString() + " or treeData.treePath = '" + ls_ParentPath +  "' or instr(treeData.treePath, '" + ls_ParentPath + "_') = 1)";
					oleDbCommand1.Dispose() ;				
				}
	
			}
			else
			{
				ls_SQL = ls_SQL + "		and treeData.treeID = " + il_treeID.ToString();
			}

			if (comboBoxPayType.SelectedIndex > 0 )
			{
				li_payType = comboBoxPayType.SelectedIndex -1 ;
				ls_SQL = ls_SQL + "		and noteData.payType = " + li_payType.ToString();
			}
								
			ls_SQL += "	     	and noteData.nodeID = treeData.treeID " ;
			ls_SQL += "	group by treeData.treeID, treeData.treeName " ;
			ls_SQL += " order by count(noteData.noteID) desc " ;

			oleDbCommand1 = new OleDbCommand(ls_SQL, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@noteFrom", ls_noteFrom);
			oleDbCommand1.Parameters.AddWithValue("@noteTo", ls_noteTo);
			oleDbCommand1.Parameters.AddWithValue("@payFrom", ls_dateFrom + ls_day1);
			oleDbCommand1.Parameters.AddWithValue("@payTo", ls_dateTo + ls_day2);
				OleDbDataReader dRdr = oleDbCommand1.ExecuteReader();
		
			
			dw_treeList.SetRedrawOff();
			ib_treeResetChk = true;
			dw_treeList.Reset();
			ib_treeResetChk = false;
		
			while(dRdr.Read()==true)
			{
				li_rowNum = dw_treeList.InsertRow(0);
				if (radioButtonTreeName.Checked == true)
				{
					dw_treeList.SetItemString(li_rowNum, "datatitle", dRdr.GetString(1));
				}
				else
				{
					ls_treePath = getFullTreePath(dRdr.GetInt32(0));
					dw_treeList.SetItemString(li_rowNum, "datatitle", ls_treePath);
				}
				// The count is read as Int32 and stored in the double datavalue column, so the
				// shared sort and rank code can treat it like the other lists.
				dw_treeList.SetItemDouble(li_rowNum, "datavalue", dRdr.GetInt32(2));
			}
			
			dw_treeList.SetRedrawOn();
			dw_treeList.Refresh();
			dRdr.Close();
			oleDbCommand1.Dispose() ;
			oleDbConnection1.Close() ;

		}

		/// <summary>
		/// Same highlight-follows-focus rule as dw_valueList, skipped while dw_treeList is being
		/// reset.
		/// </summary>
		private void dw_treeList_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if (ib_treeResetChk) return ;
			if (e.CurrentRowNumber > 0 &&  dw_treeList.RowCount > 0) dw_treeList.SelectRow(e.CurrentRowNumber, false);
			if (e.NewRowNumber  > 0 &&  dw_treeList.RowCount > 0) dw_treeList.SelectRow(e.NewRowNumber, true);

		}

		private void dw_amountList_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if (ib_amountResetChk) return ;
			if (e.CurrentRowNumber > 0 &&  dw_amountList.RowCount > 0) dw_amountList.SelectRow(e.CurrentRowNumber, false);
			if (e.NewRowNumber  > 0 &&  dw_amountList.RowCount > 0) dw_amountList.SelectRow(e.NewRowNumber, true);

		}

		private void dw_frequencyList_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if (ib_frequencyResetChk) return ;
			if (e.CurrentRowNumber > 0 &&  dw_frequencyList.RowCount > 0) dw_frequencyList.SelectRow(e.CurrentRowNumber, false);
			if (e.NewRowNumber  > 0 &&  dw_frequencyList.RowCount > 0) dw_frequencyList.SelectRow(e.NewRowNumber, true);

		}

		/// <summary>
		/// Same sort and dense ranking as sortValueTotal, applied to dw_amountList and steered by
		/// the amount radio pair.
		/// </summary>
		private void sortEvalAmount()
		{
			dw_amountList.SetRedrawOff();

			int li_rank = 1;

			if (dw_amountList.RowCount > 0)
			{
				if (radioButtonAmountTop.Checked == true)
				{
					dw_amountList.SetSort("datavalue d");

				}
				else
				{
					dw_amountList.SetSort("datavalue a");					
				}
				dw_amountList.SelectRow(dw_amountList.CurrentRow, false);
				dw_amountList.Sort();
				dw_amountList.SetRow(1);
				dw_amountList.SelectRow(1, true);
				dw_amountList.SetItemDouble(1, "dataorder", li_rank);
			}

			if (dw_amountList.RowCount > 1)
			{
				for (int i = 2 ; i <= dw_amountList.RowCount ; i++)
				{
					if (dw_amountList.GetItemDouble(i-1, "datavalue") != dw_amountList.GetItemDouble(i, "datavalue")) li_rank++;
					dw_amountList.SetItemDouble(i, "dataorder", li_rank);
				}
			}

			dw_amountList.SetRedrawOn();
			dw_amountList.Refresh();
		}

		/// <summary>
		/// Fills dw_amountList with the sum of noteEval × noteValue × 0.01 per node, so noteEval
		/// acts as a percentage: an eval of 20 on a value of 50000 adds 10000.
		/// </summary>
		private void setEvalAmount()
		{
			string				ls_SQL, ls_dateFrom, ls_dateTo, ls_treePath, ls_SQL1, ls_day1, ls_day2, ls_noteFrom, ls_noteTo ;
			string				ls_ParentPath = "0";
			int					li_rowNum, li_payType = 0;

			oleDbConnection1.Open() ;

			if (numericUpDownNumber.Value == 0)
			{
				return ;
			}


			ls_SQL  = " select " ;
			if (radioButtonCount.Checked == true) ls_SQL = ls_SQL + " top " +  numericUpDownNumber.Value.ToString();
			else 	 ls_SQL = ls_SQL + " top " +  numericUpDownNumber.Value.ToString() + " percent " ;


            ls_SQL +="		treeData.treeID, treeData.treeName, sum(noteData.noteEval * noteData.noteValue * 0.01) " ;
			ls_SQL += "	from " ;
            ls_SQL += "		treeTable treeData, noteDetail noteData " ;
			ls_SQL += "	where " ;
			// This clause ends in "and" so the note-date condition added next joins it directly.
			ls_SQL += "		treeData.treeType <> '자산' and " ;

			if (textBoxDateFrom.Text == "최소 내역일")
			{
				ls_dateFrom = "000000";
				ls_day1 = "00";
			}
			else
			{
				ls_dateFrom = textBoxDateFrom.Text.Replace("/","").Substring(0, 6);
				ls_day1 = textBoxDateFrom.Text.Replace("/","").Substring(6,2);
			}

			if (textBoxDateTo.Text == "최대 내역일")
			{
				ls_dateTo = "999999";
				ls_day2 = "99";
			}
			else
			{	
				ls_dateTo = textBoxDateTo.Text.Replace("/","").Substring(0, 6);
				ls_day2 = textBoxDateTo.Text.Replace("/","").Substring(6,2);
			}
			ls_SQL = ls_SQL + "		(noteData.noteDate + noteData.noteDateDay between ? and ?) " ;
			ls_noteFrom = ls_dateFrom + ls_day1;
			ls_noteTo = ls_dateTo + ls_day2;

			if (textBoxPayDateFrom.Text == "최소 결제일")
			{
				ls_dateFrom = "000000";
				ls_day1 = "00";
			}
			else
			{
				ls_dateFrom = textBoxPayDateFrom.Text.Replace("/","").Substring(0, 6);
				ls_day1 = textBoxPayDateFrom.Text.Replace("/","").Substring(6,2);
			}

			if (textBoxPayDateTo.Text == "최대 결제일")
			{
				ls_dateTo = "999999";
				ls_day2 = "99";
			}
			else
			{	
				ls_dateTo = textBoxPayDateTo.Text.Replace("/","").Substring(0, 6);
				ls_day2 = textBoxPayDateTo.Text.Replace("/","").Substring(6,2);
			}
			ls_SQL = ls_SQL + "		and (noteData.payDate + noteData.payDateDay between ? and ?) " ;
			if (comboBoxType.SelectedIndex == 1)	ls_SQL += "		and treeData.treeType = '지출' " ;
			if (comboBoxType.SelectedIndex == 2)	ls_SQL += "		and treeData.treeType = '수입' " ;
			if (comboBoxType.SelectedIndex == 3)	ls_SQL += "		and treeData.treeType = '예금' " ;
			if (checkBoxSubTree.Checked == true)
			{
				if (il_treeID == 0)
				{
					ls_ParentPath = "0";
					ls_SQL = ls_SQL + "	and (treeData.treePath like '" + ls_ParentPath + "_%'";
					ls_SQL = ls_SQL + "	or treeData.treePath = '" + ls_ParentPath + "')";
				}
				else
				{
					ls_SQL1 = " select " ;
					ls_SQL1 +=  "	treePath " ;
					ls_SQL1 +=  " from " ;
					ls_SQL1 +=  "	treeTable " ;		
					ls_SQL1 +=  " where " ;
					ls_SQL1 = ls_SQL1 + "	treeID = " + il_treeID.ToString() ;
					oleDbCommand1 = new OleDbCommand(ls_SQL1, oleDbConnection1);
					try
					{
						ls_ParentPath = oleDbCommand1.ExecuteScalar().ToString();
						ls_ParentPath = ls_ParentPath + "_" + il_treeID.ToString();
					}
					catch(Exception ex0)
					{
						MessageBox.Show(ex0.Message);
					}				
					
					ls_SQL = ls_SQL + "		and (treeData.treeID = " + il_treeID.ToString() + " or treeData.treePath = '" + ls_ParentPath +  "' or instr(treeData.treePath, '" + ls_ParentPath + "_') = 1)";
					oleDbCommand1.Dispose() ;				
				}
	
			}
			else
			{
				ls_SQL = ls_SQL + "		and treeData.treeID = " + il_treeID.ToString();
			}

			if (comboBoxPayType.SelectedIndex > 0 )
			{
				li_payType = comboBoxPayType.SelectedIndex -1 ;
				ls_SQL = ls_SQL + "		and noteData.payType = " + li_payType.ToString();
			}
								
			ls_SQL += "	     	and noteData.nodeID = treeData.treeID " ;
			ls_SQL += "	group by treeData.treeID, treeData.treeName " ;
			ls_SQL += " order by sum(noteData.noteEval * noteData.noteValue * 0.01) desc " ;

			oleDbCommand1 = new OleDbCommand(ls_SQL, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@noteFrom", ls_noteFrom);
			oleDbCommand1.Parameters.AddWithValue("@noteTo", ls_noteTo);
			oleDbCommand1.Parameters.AddWithValue("@payFrom", ls_dateFrom + ls_day1);
			oleDbCommand1.Parameters.AddWithValue("@payTo", ls_dateTo + ls_day2);
			try
			{
				OleDbDataReader dRdr = oleDbCommand1.ExecuteReader();
			
				
				dw_amountList.SetRedrawOff();
				ib_amountResetChk = true;
				dw_amountList.Reset();
				ib_amountResetChk = false;
			
				while(dRdr.Read()==true)
				{
					// Each sum is converted through its string form so it is read the same way
					// whatever numeric type the provider returns; sums of exactly 0 are skipped.
					if (Convert.ToDouble(dRdr.GetValue(2).ToString()) != 0)
					{
						// In top mode only sums of at least 1 are kept; in bottom mode only sums
						// of −1 or less, stored negated, so a sum of −300 is listed as 300 and the
						// largest cut ranks first. Sums strictly between −1 and 1 are dropped in
						// both modes.
						if (radioButtonAmountTop.Checked == true)
						{
							if (Convert.ToDouble(dRdr.GetValue(2).ToString()) >= 1)
							{
								li_rowNum = dw_amountList.InsertRow(0);
								if (radioButtonTreeName.Checked == true)
								{
									dw_amountList.SetItemString(li_rowNum, "datatitle", dRdr.GetString(1));
								}
								else
								{
									ls_treePath = getFullTreePath(dRdr.GetInt32(0));
									dw_amountList.SetItemString(li_rowNum, "datatitle", ls_treePath);
								}
								dw_amountList.SetItemDouble(li_rowNum, "datavalue", Convert.ToDouble(dRdr.GetValue(2).ToString()));
							}
						}
						else
						{
							if (Convert.ToDouble(dRdr.GetValue(2).ToString()) <= -1)
							{
								li_rowNum = dw_amountList.InsertRow(0);
								if (radioButtonTreeName.Checked == true)
								{
									dw_amountList.SetItemString(li_rowNum, "datatitle", dRdr.GetString(1));
								}
								else
								{
									ls_treePath = getFullTreePath(dRdr.GetInt32(0));
									dw_amountList.SetItemString(li_rowNum, "datatitle", ls_treePath);
								}
								dw_amountList.SetItemDouble(li_rowNum, "datavalue", -Convert.ToDouble(dRdr.GetValue(2).ToString()));
							}
						}
					}
				}
			
				dw_amountList.SetRedrawOn();
				dw_amountList.Refresh();
				dRdr.Close();
			}
			catch(Exception ex0)
			{
				MessageBox.Show(ex0.Message);
			}
			oleDbCommand1.Dispose() ;
			oleDbConnection1.Close() ;

		}

		/// <summary>
		/// Same sort and dense ranking as sortValueTotal, applied to dw_frequencyList and steered
		/// by the frequency radio pair.
		/// </summary>
		private void sortEvalFrequency()
		{
			dw_frequencyList.SetRedrawOff();

			int li_rank = 1;

			if (dw_frequencyList.RowCount > 0)
			{
				if (radioButtonFrequencyTop.Checked == true)
				{
					dw_frequencyList.SetSort("datavalue d");

				}
				else
				{
					dw_frequencyList.SetSort("datavalue a");					
				}
				dw_frequencyList.SelectRow(dw_frequencyList.CurrentRow, false);
				dw_frequencyList.Sort();
				dw_frequencyList.SetRow(1);
				dw_frequencyList.SelectRow(1, true);
				dw_frequencyList.SetItemDouble(1, "dataorder", li_rank);
			}

			if (dw_frequencyList.RowCount > 1)
			{
				for (int i = 2 ; i <= dw_frequencyList.RowCount ; i++)
				{
					if (dw_frequencyList.GetItemDouble(i-1, "datavalue") != dw_frequencyList.GetItemDouble(i, "datavalue")) li_rank++;
					dw_frequencyList.SetItemDouble(i, "dataorder", li_rank);
				}
			}

			dw_frequencyList.SetRedrawOn();
			dw_frequencyList.Refresh();
		}

		/// <summary>
		/// Fills dw_frequencyList with the number of notes per node whose noteEval is not 0, with
		/// the same filters and parameter order as the other set methods.
		/// </summary>
		private void setEvalFrequency()
		{
			string				ls_SQL, ls_dateFrom, ls_dateTo, ls_treePath, ls_SQL1, ls_day1, ls_day2, ls_noteFrom, ls_noteTo ;
			string				ls_ParentPath = "0";
			int					li_rowNum, li_payType = 0;

			oleDbConnection1.Open() ;

			if (numericUpDownNumber.Value == 0)
			{
				return ;
			}


			ls_SQL  = " select " ;
			if (radioButtonCount.Checked == true) ls_SQL = ls_SQL + " top " +  numericUpDownNumber.Value.ToString();
			else 	 ls_SQL = ls_SQL + " top " +  numericUpDownNumber.Value.ToString() + " percent " ;


			ls_SQL +="		treeData.treeID, treeData.treeName, count(noteData.noteEval) " ;
			ls_SQL += "	from " ;
			ls_SQL += "		treeTable treeData, noteDetail noteData " ;
			ls_SQL += "	where " ;

			if (textBoxDateFrom.Text == "최소 내역일")
			{
				ls_dateFrom = "000000";
				ls_day1 = "00";
			}
			else
			{
				ls_dateFrom = textBoxDateFrom.Text.Replace("/","").Substring(0, 6);
				ls_day1 = textBoxDateFrom.Text.Replace("/","").Substring(6,2);
			}

			if (textBoxDateTo.Text == "최대 내역일")
			{
				ls_dateTo = "999999";
				ls_day2 = "99";
			}
			else
			{	
				ls_dateTo = textBoxDateTo.Text.Replace("/","").Substring(0, 6);
				ls_day2 = textBoxDateTo.Text.Replace("/","").Substring(6,2);
			}
			ls_SQL = ls_SQL + "		(noteData.noteDate + noteData.noteDateDay between ? and ?) " ;
			ls_noteFrom = ls_dateFrom + ls_day1;
			ls_noteTo = ls_dateTo + ls_day2;

			if (textBoxPayDateFrom.Text == "최소 결제일")
			{
				ls_dateFrom = "000000";
				ls_day1 = "00";
			}
			else
			{
				ls_dateFrom = textBoxPayDateFrom.Text.Replace("/","").Substring(0, 6);
				ls_day1 = textBoxPayDateFrom.Text.Replace("/","").Substring(6,2);
			}

			if (textBoxPayDateTo.Text == "최대 결제일")
			{
				ls_dateTo = "999999";
				ls_day2 = "99";
			}
			else
			{	
				ls_dateTo = textBoxPayDateTo.Text.Replace("/","").Substring(0, 6);
				ls_day2 = textBoxPayDateTo.Text.Replace("/","").Substring(6,2);
			}
			ls_SQL = ls_SQL + "		and (noteData.payDate + noteData.payDateDay between ? and ?) " ;
			if (comboBoxType.SelectedIndex == 1)	ls_SQL += "		and treeData.treeType = '지출' " ;
			if (comboBoxType.SelectedIndex == 2)	ls_SQL += "		and treeData.treeType = '수입' " ;
			if (comboBoxType.SelectedIndex == 3)	ls_SQL += "		and treeData.treeType = '예금' " ;
			if (checkBoxSubTree.Checked == true)
			{
				if (il_treeID == 0)
				{
					ls_ParentPath = "0";
					ls_SQL = ls_SQL + " and	(treeData.treePath like '" + ls_ParentPath + "_%'";
					ls_SQL = ls_SQL + "	or treeData.treePath = '" + ls_ParentPath + "')";
				}
				else
				{
					ls_SQL1 = " select " ;
					ls_SQL1 +=  "	treePath " ;
					ls_SQL1 +=  " from " ;
					ls_SQL1 +=  "	treeTable " ;		
					ls_SQL1 +=  " where " ;
					ls_SQL1 = ls_SQL1 + "	treeID = " + il_treeID.ToString() ;
					oleDbCommand1 = new OleDbCommand(ls_SQL1, oleDbConnection1);
					try
					{
						ls_ParentPath = oleDbCommand1.ExecuteScalar().ToString();
						ls_ParentPath = ls_ParentPath + "_" + il_treeID.ToString();
					}
					catch(Exception ex0)
					{
						MessageBox.Show(ex0.Message);
					}				
					
					ls_SQL = ls_SQL + "		and (treeData.treeID = " + il_treeID.ToString() + " or treeData.treePath = '" + ls_ParentPath +  "' or instr(treeData.treePath, '" + ls_ParentPath + "_') = 1)";
					oleDbCommand1.Dispose() ;				
				}
	
			}
			else
			{
				ls_SQL = ls_SQL + "		and treeData.treeID = " + il_treeID.ToString();
			}

			if (comboBoxPayType.SelectedIndex > 0 )
			{
				li_payType = comboBoxPayType.SelectedIndex -1 ;
				ls_SQL = ls_SQL + "		and noteData.payType = " + li_payType.ToString();
			}
								
			// The noteEval filter means count(noteEval) counts only evaluated notes, not all notes
			// of the node.
			ls_SQL += "		and noteData.noteEval <> 0 " ;
			ls_SQL += "		and treeData.treeType <> '자산' " ;
			ls_SQL += "		and noteData.nodeID = treeData.treeID " ;
			ls_SQL += "	group by treeData.treeID, treeData.treeName " ;
			ls_SQL += " order by count(noteData.noteEval) desc " ;

			oleDbCommand1 = new OleDbCommand(ls_SQL, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@noteFrom", ls_noteFrom);
			oleDbCommand1.Parameters.AddWithValue("@noteTo", ls_noteTo);
			oleDbCommand1.Parameters.AddWithValue("@payFrom", ls_dateFrom + ls_day1);
			oleDbCommand1.Parameters.AddWithValue("@payTo", ls_dateTo + ls_day2);
			try
			{
				OleDbDataReader dRdr = oleDbCommand1.ExecuteReader();
			
				
				dw_frequencyList.SetRedrawOff();
				ib_frequencyResetChk = true;
				dw_frequencyList.Reset();
				ib_frequencyResetChk = false;
			
				while(dRdr.Read()==true)
				{
					li_rowNum = dw_frequencyList.InsertRow(0);
					if (radioButtonTreeName.Checked == true)
					{
						dw_frequencyList.SetItemString(li_rowNum, "datatitle", dRdr.GetString(1));
					}
					else
					{
						ls_treePath = getFullTreePath(dRdr.GetInt32(0));
						dw_frequencyList.SetItemString(li_rowNum, "datatitle", ls_treePath);
					}
					dw_frequencyList.SetItemDouble(li_rowNum, "datavalue", dRdr.GetInt32(2));
				}
				dRdr.Close();
			}
			catch(Exception ex0)
			{
				MessageBox.Show(ex0.Message);
			}
			
			dw_frequencyList.SetRedrawOn();
			dw_frequencyList.Refresh();
			oleDbCommand1.Dispose() ;
			oleDbConnection1.Close() ;
		}

		private void radioButtonValueBottom_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void radioButtonFrequencyTop_CheckedChanged(object sender, EventArgs e)
		{
			sortEvalFrequency();
		}

		/// <summary>
		/// Unlike the other radio handlers, this one reruns the query as well as the sort, because
		/// the row filter and the sign of the stored values in setEvalAmount depend on the selected
		/// mode.
		/// </summary>
		private void radioButtonAmountTop_CheckedChanged(object sender, EventArgs e)
		{
			setEvalAmount();
			sortEvalAmount();
		}

		/// <summary>
		/// Appends one graph row built from its own row number: row 3 gets monthname 3, o_month 36
		/// and s_month 30.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			
			int li_row = dw_graph.InsertRow(0);
			dw_graph.SetItemDouble(li_row, "monthname", li_row);
			dw_graph.SetItemDouble(li_row, "i_month", 0);
			dw_graph.SetItemDouble(li_row, "o_month", li_row * 12);
			dw_graph.SetItemDouble(li_row, "s_month", li_row * 10);

		}

		/// <summary>
		/// Saves the list chosen by the last click: the DataWindow writes its rows first, then the
		/// file is read back and written again with a header block and rewritten table widths.
		/// </summary>
		private void pictureBoxExcel_Click(object sender, EventArgs e)
		{
			String ls_Filepath = "";
			String ls_str = "";
			if (ii_selectedDW == 0)
			{
				MessageBox.Show("파일 저장 대상이 지정되지 않았습니다.\r\n\r\n" +
					"파일로 저장하시려는 통계표를 우선 클릭해주십시면 대상 지정이 설정됩니다.\r\n\r\n" +
					"저장 대상 통계표를 설정하신후 저장 버튼을 클릭하십시오.",
					"알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

				return;
			}
			if (ii_selectedDW == 5)
			{
				MessageBox.Show("그래프는 저장을 지원하지 않습니다.",
					"알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

				return;
			}


			if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;

			ls_Filepath = saveFileDialog1.FileName;

			// An empty file name is not saved.
			if (ls_Filepath.Trim() == "") return ;
			try
			{
				if (ii_selectedDW == 1) // Amount
				{
					if (ls_Filepath.EndsWith("xls"))
					{
						// Both .xls and .txt files are written as tab-separated text; only .htm
						// gets the HTML table format.
						dw_amountList.SaveAs(ls_Filepath, Sybase.DataWindow.FileSaveAsType.Text, false);
					}
					if (ls_Filepath.EndsWith("txt"))	dw_amountList.SaveAs(ls_Filepath, Sybase.DataWindow.FileSaveAsType.Text, false);
					if (ls_Filepath.EndsWith("htm"))	dw_amountList.SaveAs(ls_Filepath, Sybase.DataWindow.FileSaveAsType.HTMLTable, false);
				}
				else if (ii_selectedDW == 2) // Value
				{
					if (ls_Filepath.EndsWith("xls"))	dw_valueList.SaveAs(ls_Filepath, Sybase.DataWindow.FileSaveAsType.Text, false);
					if (ls_Filepath.EndsWith("txt"))	dw_valueList.SaveAs(ls_Filepath, Sybase.DataWindow.FileSaveAsType.Text, false);
					if (ls_Filepath.EndsWith("htm"))	dw_valueList.SaveAs(ls_Filepath, Sybase.DataWindow.FileSaveAsType.HTMLTable, false);
				}
				else if (ii_selectedDW == 3) // Frequency
				{
					if (ls_Filepath.EndsWith("xls"))	dw_frequencyList.SaveAs(ls_Filepath, Sybase.DataWindow.FileSaveAsType.Text, false);
					if (ls_Filepath.EndsWith("txt"))	dw_frequencyList.SaveAs(ls_Filepath, Sybase.DataWindow.FileSaveAsType.Text, false);
					if (ls_Filepath.EndsWith("htm"))	dw_frequencyList.SaveAs(ls_Filepath, Sybase.DataWindow.FileSaveAsType.HTMLTable, false);
				}
				else if (ii_selectedDW == 4) // Tree
				{
					if (ls_Filepath.EndsWith("xls"))	dw_treeList.SaveAs(ls_Filepath, Sybase.DataWindow.FileSaveAsType.Text, false);
					if (ls_Filepath.EndsWith("txt"))	dw_treeList.SaveAs(ls_Filepath, Sybase.DataWindow.FileSaveAsType.Text, false);
					if (ls_Filepath.EndsWith("htm"))	dw_treeList.SaveAs(ls_Filepath, Sybase.DataWindow.FileSaveAsType.HTMLTable, false);
				}
			}
			catch(Exception ex0)
			{
				string ls_ErrMsg = ex0.Message;
				MessageBox.Show("저장하려는 파일이 이미 열려있는 상태입니다.\r\n\r\n" +
					"해당 파일을 닫고 다시 파일 저장을 하십시오.\r\n\r\n" +
					"또는 저장시 파일 이름을 바꿔서 저장하십시오.",
					"알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}

			// The saved rows are read into memory line by line in the system default encoding
			// before the file is recreated with FileMode.Create, which empties it.
			FileStream fr = new FileStream(ls_Filepath,FileMode.OpenOrCreate, FileAccess.Read);

			StreamReader sr = new StreamReader(fr, Encoding.Default);

			ArrayList al_Filedata = new ArrayList();
			sr.BaseStream.Seek(0, SeekOrigin.Begin);
				
			while (sr.Peek() > -1)
			{
				al_Filedata.Add(sr.ReadLine());
			}
			sr.Close() ;
			fr.Close();

			FileStream fs = new FileStream(ls_Filepath, FileMode.Create);

			StreamWriter sw = new StreamWriter(fs, Encoding.Default);

			// Text and .xls output get a tab-laid header listing the chosen list and each filter;
			// .htm output gets the same lines wrapped in nested list tags and line breaks.
			if (ls_Filepath.EndsWith("txt") || ls_Filepath.EndsWith("xls"))
			{

				sw.WriteLine("");
				sw.WriteLine("	[ 유리트 가계부 통계 ]			유리트 (http://www.homebook.example)");
				sw.WriteLine("");
				if (ii_selectedDW == 1)
				{
					sw.WriteLine("		. 통계표 : 평가 지수 합계");
				}
				else if (ii_selectedDW == 2)
				{
					sw.WriteLine("		. 통계표 : 금액");
				}
				else if (ii_selectedDW == 3)
				{
					sw.WriteLine("		. 통계표 : 평가 지수 빈도");
				}
				else if (ii_selectedDW == 4)
				{
					sw.WriteLine("		. 통계표 : 분류 항목");
				}
				if (textBoxDateFrom.Text.StartsWith("최소"))
				{
					ls_str = "최소 내역일 ~ 최대 내역일";
				}
				else
				{
					ls_str = textBoxDateFrom.Text + " ~ " + textBoxDateTo.Text;
				}
				sw.WriteLine("		. 내역일자 : " + ls_str);
				if (textBoxPayDateFrom.Text.StartsWith("최소"))
				{
					ls_str = "최소 결제일 ~ 최대 결제일";
				}
				else
				{
					ls_str = textBoxPayDateFrom.Text + " ~ " + textBoxPayDateTo.Text;
				}
				sw.WriteLine("		. 결제일자 : " + ls_str);
				// SelectedItem is set by resetSearch at load, so the pay-type combo always has an
				// item to print here.
				sw.WriteLine("		. 지불방식 : " + comboBoxPayType.SelectedItem.ToString());
				sw.WriteLine("		. 분류항목 : " + textBoxTreePath.Text);
				if (radioButtonCount.Checked)
				{
					sw.WriteLine("		. 상위집계 : " + numericUpDownNumber.Value.ToString() + " 개");
				}
				else
				{
					sw.WriteLine("		. 상위집계 : " + numericUpDownNumber.Value.ToString() + " 퍼센트");
				}
				sw.WriteLine("");
				sw.WriteLine("");
				sw.WriteLine("");
				sw.WriteLine("순위	분류항목	합계");
				sw.WriteLine("");
			}
			else
			{
				sw.WriteLine("<br><ul><ul><ul><ul>");
				sw.WriteLine("[ 유리트 가계부 통계 ]<ul><ul><ul><ul><a href='http://www.homebook.example' target='_blank'>유리트 (http://www.homebook.example)</a></ul></ul></ul></ul>");
				sw.WriteLine("</ul></ul></ul></ul><ul><ul>");
				if (ii_selectedDW == 1)
				{
					sw.WriteLine("<br>		. 통계표 : 평가 지수 합계");
				}
				else if (ii_selectedDW == 2)
				{
					sw.WriteLine("<br>		. 통계표 : 금액");
				}
				else if (ii_selectedDW == 3)
				{
					sw.WriteLine("<br>		. 통계표 : 평가 지수 빈도");
				}
				else if (ii_selectedDW == 4)
				{
					sw.WriteLine("<br>		. 통계표 : 분류 항목");
				}
				if (textBoxDateFrom.Text.StartsWith("최소"))
				{
					ls_str = "최소 내역일 ~ 최대 내역일";
				}
				else
				{
					ls_str = textBoxDateFrom.Text + " ~ " + textBoxDateTo.Text;
				}
				sw.WriteLine("<br>		. 내역일자 : " + ls_str);
				if (textBoxPayDateFrom.Text.StartsWith("최소"))
				{
					ls_str = "최소 결제일 ~ 최대 결제일";
				}
				else
				{
					ls_str = textBoxPayDateFrom.Text + " ~ " + textBoxPayDateTo.Text;
				}
				sw.WriteLine("<br>		. 결제일자 : " + ls_str);
				sw.WriteLine("<br>		. 지불방식 : " + comboBoxPayType.SelectedItem.ToString());
				sw.WriteLine("<br>		. 분류항목 : " + textBoxTreePath.Text);
				if (radioButtonCount.Checked)
				{
					sw.WriteLine("<br>		. 상위집계 : " + numericUpDownNumber.Value.ToString() + " 개");
				}
				else
				{
					sw.WriteLine("<br>		. 상위집계 : " + numericUpDownNumber.Value.ToString() + " 퍼센트");
				}
				sw.WriteLine("</ul></ul><br>");
			}


			for (int i = 0; i < al_Filedata.Count; i++)
			{
				ls_str = (string)al_Filedata[i] ;
				// Each saved line is rewritten to shrink the table and column widths the
				// DataWindow wrote, and each occurrence of "right" in the line becomes "center".
				ls_str =  ls_str.Replace("<TABLE BORDER WIDTH=2893>", "<TABLE BORDER=0 WIDTH=400>");
				ls_str =  ls_str.Replace("WIDTH=22", "WIDTH=2");
				ls_str =  ls_str.Replace("WIDTH=363", "WIDTH=50");
				ls_str =  ls_str.Replace("WIDTH=880", "WIDTH=200");
				ls_str =  ls_str.Replace("WIDTH=1045", "WIDTH=60");
				ls_str =  ls_str.Replace("WIDTH=517", "WIDTH=60");
				ls_str =  ls_str.Replace("right", "center");

				sw.WriteLine(ls_str);
			}

			sw.Close() ;
			fs.Close() ;
			// The current directory is set back to the executable folder after the save dialog,
			// since that dialog can change it.
			Environment.CurrentDirectory = Application.StartupPath;


		}

		/// <summary>
		/// Clicking a list marks it as the export target and shows the choice in labelDwName; the
		/// graph handler sets only the number 5.
		/// </summary>
		private void dw_amountList_Click(object sender, EventArgs e)
		{
			ii_selectedDW = 1;
			labelDwName.Text = "파일저장 : 평가지수합계";
		}

		private void dw_valueList_Click(object sender, EventArgs e)
		{
			ii_selectedDW = 2;
			labelDwName.Text = "파일저장 : 금액";
		}

		private void dw_frequencyList_Click(object sender, EventArgs e)
		{
			ii_selectedDW = 3;
			labelDwName.Text = "파일저장 : 평가지수빈도";
		}

		private void dw_treeList_Click(object sender, EventArgs e)
		{
			ii_selectedDW = 4;
			labelDwName.Text = "파일저장 : 분류항목";
		}

		private void dw_graph_Click(object sender, EventArgs e)
		{
			ii_selectedDW = 5;
		}

		private void label8_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Label click handlers map to the same target numbers and texts as the list clicks: 1 eval
		/// amount, 2 value, 3 frequency, 4 item count.
		/// </summary>
		private void label2_Click(object sender, EventArgs e)
		{
			this.ii_selectedDW = 1;
			labelDwName.Text = "파일저장 : 평가지수합계";
		}

		private void labelValue_Click(object sender, EventArgs e)
		{
			this.ii_selectedDW = 2;
			labelDwName.Text = "파일저장 : 금액";
		}

		private void label6_Click(object sender, EventArgs e)
		{
			this.ii_selectedDW = 3;
			labelDwName.Text = "파일저장 : 평가지수빈도";
		}

		private void label9_Click(object sender, EventArgs e)
		{
			this.ii_selectedDW = 4;
			labelDwName.Text = "파일저장 : 분류항목";
		}

		private void uc_itemTree1_MouseDown(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// While the left button is held, the popup moves by the mouse offset since the press: from
		/// (227, 12) with the mouse moved 30 right and 5 up, it goes to (257, 7).
		/// </summary>
		private void uc_itemTree1_MouseMove(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left) 
			{
				int li_NewX = ipt_formLocation.X + Control.MousePosition.X - ipt_mousePoint.X;
				int li_NewY = ipt_formLocation.Y + Control.MousePosition.Y - ipt_mousePoint.Y;
				uc_itemTree1.Location = new System.Drawing.Point(li_NewX,li_NewY);
			}
		}

		/// <summary>
		/// Records the screen mouse position and the popup's location at the press; screen
		/// coordinates keep the offset right even while the popup itself moves.
		/// </summary>
		private void uc_itemTree2_MouseDown(object sender, MouseEventArgs e)
		{
			ipt_mousePoint = new Point(Control.MousePosition.X, Control.MousePosition.Y);
			ipt_formLocation = uc_itemTree1.Location;
		}

		private void uc_itemTree2_MouseMove(object sender, MouseEventArgs e)
		{
            if(e.Button == MouseButtons.Left) 
            {
                int li_NewX = ipt_formLocation.X + Control.MousePosition.X - ipt_mousePoint.X;
                int li_NewY = ipt_formLocation.Y + Control.MousePosition.Y - ipt_mousePoint.Y;
                uc_itemTree1.Location = new System.Drawing.Point(li_NewX,li_NewY);
            }
        }

		/// <summary>
		/// When the popup hides with a choice applied, its selected node becomes the shared
		/// il_treeID and the path box shows that node's full path; when it opens, the tree is reset
		/// first.
		/// </summary>
		private void uc_itemTree2_VisibleChanged(object sender, EventArgs e)
		{
			if (uc_itemTree1.Visible == false)
            {
				if (uc_itemTree1.getApplied() == false) return;
				il_treeID = uc_itemTree1.getSelectedNode();
                // For node 0 getFullTreePath runs no query and returns an empty string, so the
                // all-categories text is shown instead.
                string ls_treePath = getFullTreePath(il_treeID);
                if (il_treeID == 0)
                {
                    textBoxTreePath.Text = "모든 수입, 지출";
                }
                else
                {
                    textBoxTreePath.Text = ls_treePath;
                }
            }
            else
            {
                uc_itemTree1.resetTree();
            }
        }
	}
}
